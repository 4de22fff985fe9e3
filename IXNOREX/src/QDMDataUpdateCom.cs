namespace IXNOREX
{
    /// <summary>
    /// Stands for the second serial link that sends new firmware to a QDM (TaskMgr.DataUpdateCom,
    /// used by ComCheck.DataUpdateSendDT). Nothing in the program sends firmware yet, so this
    /// link never opens: PortOpen returns false and RWComm returns "" (no reply), which the
    /// callers treat as "port not available".
    /// </summary>
    public class QDMDataUpdateCom
    {
        private int _nTimeOut;

        /// <summary>Reply timeout in milliseconds; kept, but unused while the link is closed.</summary>
        public int TimeOut
        {
            set { _nTimeOut = value; }
        }

        public QDMDataUpdateCom(TaskMgr task)
        {
        }

        /// <summary>The link cannot be opened, so this always returns false.</summary>
        public bool PortOpen()
        {
            return false;
        }

        public void PortClose()
        {
        }

        public void RecvBufClear()
        {
        }

        public void SendBufClear()
        {
        }

        /// <summary>Sends nothing and returns "" (no reply).</summary>
        public string RWComm(string Header, string ByteNo, string szAddr, string szData, string szOther, string szSum, short sRtry)
        {
            return string.Empty;
        }
    }
}
