using System;
using System.Windows.Forms;

namespace IXNOREX
{
    /// <summary>
    /// Progress window of a read or write run. ThreadRead and ThreadWrite create, show, update
    /// and close it on their own worker thread, which pumps its messages with
    /// Application.DoEvents, so every member is used on the thread that created the form.
    /// </summary>
    public partial class formReadDisp : Form
    {
        /// <summary>Set by the Cancel button; the worker reads it between frames and stops.</summary>
        private volatile bool _bCancel;

        public formReadDisp(TaskMgr task)
        {
            InitializeComponent();
            _bCancel = false;
            this.Text = Properties.Resources.ReadDisp_000_formReadDisp;
            this.btnCancel.Text = Properties.Resources.ReadDisp_001_btnCancel;
        }

        /// <summary>Text shown above the progress bar (what is being read or written).</summary>
        public string Message
        {
            set { lblMessage.Text = value; }
        }

        /// <summary>True once the operator has clicked Cancel.</summary>
        public bool CancelFlag
        {
            get { return _bCancel; }
        }

        /// <summary>Progress in percent, 0 to 100.</summary>
        public double ProgressValue
        {
            set { prgProgress.Value = (int)value; }
        }

        /// <summary>Shows the window without blocking the calling worker thread.</summary>
        public void ShowScreen()
        {
            if (!this.Visible)
            {
                this.Show();
            }
            this.Refresh();
        }

        /// <summary>Closes (and disposes) the window.</summary>
        public void CloseScreen()
        {
            if (!this.IsDisposed)
            {
                this.Close();
                this.Dispose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _bCancel = true;
            btnCancel.Enabled = false;
        }
    }
}
