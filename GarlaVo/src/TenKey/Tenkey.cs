/*
 * テンキー入力ダイアログ.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GarlaVo.TenKey
{
    /// <summary>
    /// Numeric keypad. Edits dataInfor.CurrentValue within LowLimit..HighLimit; on OK the value
    /// is stored in NewValue and SettingChanged is raised with ResultOk = true. CANCEL raises
    /// nothing.
    /// </summary>
    public partial class Tenkey : Form
    {
        public delegate void SettingEventHandler(object sender, SettingChangeEventArgs e);
        public event SettingEventHandler SettingChanged;

        /// <summary>
        /// The same object the caller passed in; TryCommit writes NewValue into it and hands it to
        /// SettingChanged, so the caller reads the result from its own instance.
        /// </summary>
        private readonly TenKeyDataInfor dataInfor;
        private readonly Control ownerControl;     // センタリング用（Control 以外は無視）
        /// <summary>
        /// While true, a digit, point or minus key starts from empty text instead of the shown
        /// value, so the first entry replaces the value; Delete and Clear ignore this flag but
        /// still reset it through EditText.
        /// </summary>
        private bool firstInput = true;             // 最初のキーで表示値を置き換える

        /// <summary>
        /// owner: a Control to centre on, or any other object (ignored).
        /// </summary>
        public Tenkey(object owner, TenKeyDataInfor data)
        {
            InitializeComponent();

            this.ownerControl = owner as Control;
            this.dataInfor = data;

            this.Text = string.IsNullOrEmpty(this.dataInfor.Title) ? Properties.Resources.tenKeyTittle : this.dataInfor.Title;
            this.labelLine1.Text = Properties.Resources.tenKeyLabelLine1;
            // The range text uses the same decimal count as the value box, e.g. limits 0 and 100
            // with DecimalPoint 1 give "0.0 … 100.0" around the tenKeyLabeTo word.
            this.labelRange.Text = MakeText(this.dataInfor.LowLimit) + " " + Properties.Resources.tenKeyLabeTo + " " + MakeText(this.dataInfor.HighLimit);
            this.labelLine2.Text = "";
            this.labelUnit.Text = this.dataInfor.Unit;
            this.buttonDelete.Text = Properties.Resources.tenKeyButtonDelete;
            this.buttonClear.Text = Properties.Resources.tenKeyButtonClear;
            this.buttonOK.Text = Properties.Resources.tenKeyButtonOK;
            this.buttonCancel.Text = Properties.Resources.tenKeyButtonCancel;

            // The Enabled states of these two buttons also gate the '.' and '-' keyboard keys in
            // textBoxValue_KeyPress, so Integer mode or a non-negative LowLimit blocks them both
            // ways.
            this.buttonPoint.Enabled = (GetDecimals() > 0);
            this.buttonMinus.Enabled = (this.dataInfor.LowLimit < 0);

            this.textBoxValue.Text = MakeText(this.dataInfor.CurrentValue);
        }

        /// <summary>
        /// What OK does, with the given text: a non-number or a value outside LowLimit..HighLimit
        /// shows tenKeyMsg00 on the form and returns false (the dialog stays open). Otherwise the
        /// value (rounded to the shown decimals) goes to NewValue, SettingChanged is raised with
        /// ResultOk = true, DialogResult becomes OK (which closes a modal dialog) and true is
        /// returned.
        /// </summary>
        public bool TryCommit(string text)
        {
            double value;
            // InvariantCulture matches MakeText, so '.' is the separator in any locale; NaN is
            // rejected here because IsBelow returns false for NaN and would let it pass the range
            // check.
            if (double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) == false
                || double.IsNaN(value) || double.IsInfinity(value))
            {
                this.labelLine2.Text = Properties.Resources.tenKeyMsg00;
                return (false);
            }
            // Rounding happens before the range check, e.g. with 0 decimals and HighLimit 2, "2.4"
            // becomes 2 and is accepted while "2.5" becomes 3 and is rejected.
            value = Math.Round(value, GetDecimals(), MidpointRounding.AwayFromZero);
            if (IsBelow(value, this.dataInfor.LowLimit) || IsBelow(this.dataInfor.HighLimit, value))
            {
                this.labelLine2.Text = Properties.Resources.tenKeyMsg00;
                return (false);
            }

            this.labelLine2.Text = "";
            this.dataInfor.NewValue = value;
            SettingEventHandler handler = SettingChanged;
            if (handler != null)
            {
                handler(this, new SettingChangeEventArgs(true, this.dataInfor));
            }
            // Set after the handlers run, so they see the dialog still open.
            this.DialogResult = DialogResult.OK;
            return (true);
        }

        // a < b, ignoring rounding noise of the limits (e.g. 100 + MakeValue(-1)).
        private static bool IsBelow(double a, double b)
        {
            // The tolerance scales with the larger magnitude but is at least 1e-12, e.g. a = 99, b
            // = 99 gives eps = 9.9e-11, so equal values are not "below".
            double eps = Math.Max(1.0, Math.Max(Math.Abs(a), Math.Abs(b))) * 1e-12;
            return (a < b - eps);
        }

        private int GetDecimals()
        {
            if (this.dataInfor.DispMpde == EDispMode.Integer)
            {
                return (0);
            }
            return (this.dataInfor.DecimalPoint);
        }

        private string MakeText(double value)
        {
            // Fixed-point format, e.g. 2 decimals turn 3.5 into "3.50"; 0 decimals turn 3.5 into
            // "4".
            return (value.ToString("F" + GetDecimals(), CultureInfo.InvariantCulture));
        }

        private void Tenkey_Load(object sender, EventArgs e)
        {
            // Centre on the owner control when it is on screen; otherwise CenterScreen applies.
            if (this.ownerControl != null && this.ownerControl.IsHandleCreated && this.ownerControl.Visible)
            {
                // The owner's client area in screen coordinates; if the dialog is larger than the
                // owner, x or y falls left of or above it.
                Rectangle owner = this.ownerControl.RectangleToScreen(this.ownerControl.ClientRectangle);
                int x = owner.Left + (owner.Width - this.Width) / 2;
                int y = owner.Top + (owner.Height - this.Height) / 2;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(x, y);
            }
            // Selecting the value shows that the first key replaces it, in step with firstInput.
            this.textBoxValue.SelectAll();
            this.ActiveControl = this.textBoxValue;
        }

        private void EditText(string text)
        {
            this.firstInput = false;
            this.labelLine2.Text = "";
            this.textBoxValue.Text = text;
            // Moves the caret to the end so typing after a button press appends instead of
            // inserting.
            this.textBoxValue.SelectionStart = this.textBoxValue.Text.Length;
            this.textBoxValue.SelectionLength = 0;
        }

        // 0-9 と '.'
        private void buttonKey_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            string text = this.firstInput ? "" : this.textBoxValue.Text;
            if (key == ".")
            {
                if (text.Contains("."))
                {
                    return;
                }
                // A point on empty text or a lone sign becomes "0." or "-0.".
                if (text == "" || text == "-")
                {
                    text += "0";
                }
            }
            EditText(text + key);
        }

        // 符号反転
        private void buttonMinus_Click(object sender, EventArgs e)
        {
            string text = this.firstInput ? "" : this.textBoxValue.Text;
            // Toggles the leading sign, e.g. "12" gives "-12" and "-12" gives "12"; on the first
            // input the result is just "-".
            EditText(text.StartsWith("-") ? text.Substring(1) : "-" + text);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string text = this.textBoxValue.Text;
            // On empty text this stays empty.
            EditText(text.Length > 0 ? text.Substring(0, text.Length - 1) : "");
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            EditText("");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            TryCommit(this.textBoxValue.Text);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // No event is raised and NewValue is left as it was.
            this.DialogResult = DialogResult.Cancel;
        }

        // キーボード入力：数字・'.'・'-'・編集キーのみ
        private void textBoxValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (char.IsControl(c))
            {
                // Control characters such as Backspace pass through to the TextBox and count as
                // the first edit.
                this.firstInput = false;
                return;
            }
            // Only single characters are checked here, so a misplaced '-' or a second '.' can
            // still be typed; TryCommit rejects such text on OK.
            if (char.IsDigit(c) || (c == '.' && this.buttonPoint.Enabled) || (c == '-' && this.buttonMinus.Enabled))
            {
                this.firstInput = false;
                this.labelLine2.Text = "";
                return;
            }
            // Marking the character handled keeps it out of the TextBox.
            e.Handled = true;
        }
    }
}
