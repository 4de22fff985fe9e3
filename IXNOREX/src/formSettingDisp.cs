using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using IXNOREX.Properties;

namespace IXNOREX
{
    /// <summary>
    /// Dialog that sets one item of one device (opened by TaskMgr.SettingProc). It shows the
    /// item's name, its current value and its range (Com_Min / Com_Max of DadrQDM.dat). OK
    /// accepts a whole number inside the range, writes it to device EqNo with
    /// ThreadWriteOneItem (which reads it back into TaskMgr.DataRD) and closes with
    /// DialogResult.OK; anything else is refused with a message on the form, which stays open.
    /// Cancel closes with DialogResult.Cancel and writes nothing.
    /// </summary>
    public partial class formSettingDisp : Form
    {
        /// <summary>What the dialog edits; only a plain value is used.</summary>
        public enum EDispMode
        {
            VALUE,
        }

        private TaskMgr _task;

        /// <summary>True while a write runs; the dialog cannot be closed then.</summary>
        private bool _bWriting;

        /// <summary>Set by the writer's completion notice: the write has ended.</summary>
        private ManualResetEvent _writeDone;

        /// <summary>The writer's error flags, taken in its completion notice.</summary>
        private bool _bWriteError;
        private bool _bComError;

        private EDispMode _eDispMode;
        private int _nEqNo;
        private ushort _nCom;
        private short _sCurrentValue;

        /// <summary>How the value is edited.</summary>
        public EDispMode DispMode
        {
            set { _eDispMode = value; }
        }

        /// <summary>Device number, 1-based (the address on the link).</summary>
        public int EqNo
        {
            get { return _nEqNo; }
            set { _nEqNo = value; }
        }

        /// <summary>Item number (row of DadrQDM.dat).</summary>
        public ushort nCom
        {
            get { return _nCom; }
            set { _nCom = value; }
        }

        /// <summary>Value shown as the current one (TaskMgr.DataRD of the item).</summary>
        public short CurrentValue
        {
            get { return _sCurrentValue; }
            set { _sCurrentValue = value; }
        }

        /// <summary>Lowest value accepted (Com_Min of the item).</summary>
        public int MinValue
        {
            get { return _task.Com_Min[nCom]; }
        }

        /// <summary>Highest value accepted (Com_Max of the item).</summary>
        public int MaxValue
        {
            get { return _task.Com_Max[nCom]; }
        }

        public formSettingDisp(TaskMgr task)
        {
            InitializeComponent();
            _task = task;
            this.Text = Resources.SettingDisp_000_formSettingDisp;
            this.btnOK.Text = Resources.SettingDisp_001_btnOK;
            this.btnCancel.Text = Resources.SettingDisp_002_btnCancel;
        }

        /// <summary>
        /// The OK rule. Returns false, with the reason in lblMessage, when the text is not a whole
        /// number, lies outside MinValue..MaxValue or the write fails. Otherwise writes the value
        /// to device EqNo, waits until the write and its read-back have finished (so DataRD
        /// already holds the value read back), sets DialogResult = OK and returns true.
        /// </summary>
        internal bool Apply(string text)
        {
            lblMessage.Text = string.Empty;

            int nValue;
            if (!int.TryParse(text ?? string.Empty, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
            {
                lblMessage.Text = Resources.SettingDisp_005_msgNotNumber;
                return false;
            }
            if (nValue < MinValue || nValue > MaxValue)
            {
                lblMessage.Text = Resources.SettingDisp_004_msgOutOfRange;
                return false;
            }

            string szError = WriteValue(nValue);
            if (szError != null)
            {
                lblMessage.Text = szError;
                return false;
            }

            this.DialogResult = DialogResult.OK;
            return true;
        }

        /// <summary>
        /// Writes one register through ThreadWriteOneItem and waits for it. Returns null on
        /// success, otherwise the message to show.
        /// </summary>
        private string WriteValue(int nValue)
        {
            if (_task.QDMCom == null)
            {
                return Resources.msg144;
            }

            int nEqNo = EqNo;

            // The register takes 16 bits: negative values go as two's complement ("FFFF" = -1).
            ComWriteInf writeInf = new ComWriteInf();
            writeInf.nCom = nCom;
            writeInf.hundredsDigit = 0;
            writeInf.DataNo = 1;
            writeInf.TimeOut = _task.GetItemList(EListType._OneKmk, nCom)[0].TimeOut;
            writeInf.szData = (nValue & 0xFFFF).ToString("X4");

            // The writer raises these flags on a failure and clears them itself after its
            // completion notice, so they are cleared here first and read in that notice.
            _task.Download_WriteError = false;
            _task.ComunicationError[nEqNo] = false;

            using (_writeDone = new ManualResetEvent(false))
            {
                ThreadWriteOneItem writer = new ThreadWriteOneItem(_task);
                writer.SetParameter(nEqNo, new List<ComWriteInf> { writeInf });
                writer.OnComplete += new EventHandler(writer_OnComplete);

                SetWriting(true);
                try
                {
                    writer.WriteStart();
                    while (!_writeDone.WaitOne(50))
                    {
                        Application.DoEvents();
                    }
                    // The write is over; this only joins the writer until its last clean-up.
                    writer.WriteAbort();

                    // A write of an item that belongs to a read list starts a reload of that list
                    // (ComCheck.OneItemWrite); it is waited for too, so DataRD is settled.
                    while (_task.ThreadReadState == EThreadState.Processing)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                }
                finally
                {
                    SetWriting(false);
                }
            }

            if (_bComError)
            {
                return Resources.msg144;
            }
            if (_bWriteError)
            {
                return Resources.msg150;
            }
            return null;
        }

        private void writer_OnComplete(object sender, EventArgs e)
        {
            _bWriteError = _task.Download_WriteError;
            _bComError = _task.ComunicationError[_nEqNo];
            _writeDone.Set();
        }

        private void SetWriting(bool bWriting)
        {
            _bWriting = bWriting;
            btnOK.Enabled = !bWriting;
            btnCancel.Enabled = !bWriting;
            txtValue.Enabled = !bWriting;
        }

        /// <summary>Name of the item: its resource text Com_NNNN, else field 0 of DadrQDM.dat.</summary>
        private string GetItemName()
        {
            string szName = Resources.ResourceManager.GetString("Com_" + nCom.ToString("0000"));
            if (string.IsNullOrEmpty(szName))
            {
                szName = _task.Com_Mno[nCom];
            }
            return szName ?? string.Empty;
        }

        /// <summary>
        /// The stored value as the range reads it: an item whose range has no negative values
        /// shows the stored 16 bits unsigned (e.g. -1 as 65535).
        /// </summary>
        private int GetDisplayValue(short sValue)
        {
            if (sValue < 0 && MinValue >= 0)
            {
                return sValue & 0xFFFF;
            }
            return sValue;
        }

        private void formSettingDisp_Load(object sender, EventArgs e)
        {
            string szCurrent = GetDisplayValue(CurrentValue).ToString(CultureInfo.InvariantCulture);
            lblItemName.Text = GetItemName();
            lblCurrentValue.Text = szCurrent;
            lblRange.Text = string.Format(CultureInfo.InvariantCulture, "{0}: {1} ~ {2}", Resources.SettingDisp_003_lblRange, MinValue, MaxValue);
            lblMessage.Text = string.Empty;
            txtValue.Text = szCurrent;
            txtValue.SelectAll();
            this.ActiveControl = txtValue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!Apply(txtValue.Text))
            {
                txtValue.Focus();
                txtValue.SelectAll();
            }
        }

        private void formSettingDisp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing in the middle of a write would let SettingProc restore the old values over
            // the ones read back.
            if (_bWriting)
            {
                e.Cancel = true;
            }
        }
    }
}
