/*
 * Connects to a chain of up to 16 devices over a serial port and shows their values in a grid,
 * with one row per item of the selected node and one column per connected device. The constructor
 * builds the shared TaskMgr and its communication object, fills the 16-slot device table, and
 * loads the port and device count from the system parameters. Connect saves the port and device
 * count, reapplies the serial settings and checks the devices. It restarts periodic reading when
 * any device answered, then rebuilds the grid. A timer refreshes the grid and locks the main
 * controls while MainDispEnable is false. The transfer and output-setting windows are created on
 * first use and reused, and periodic reading pauses while the transfer window is shown.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using TalvilioComm_V205;
using IXNOREX.Properties;

namespace IXNOREX
{
    public partial class formMain : Form
    {
        /// <summary>
        /// Shared state and communication manager; the same instance is handed to every sub window
        /// and dialog opened from here.
        /// </summary>
        internal TaskMgr _task;
        internal formSubDisp_TRS _formTRS;
        internal formOutputSetting _formOutputSetting;

        void InitLang_formMain()
        {
            this.Text = Resources.Main_000_formMain;
            lblPort.Text = Resources.Main_001_lblPort;
            lblDevices.Text = Resources.Main_002_lblDevices;
            btnConnect.Text = Resources.Main_003_btnConnect;
            mnuFile.Text = Resources.Main_004_mnuFile;
            mnuSave.Text = Resources.Main_005_mnuSave;
            mnuPrint.Text = Resources.Main_006_mnuPrint;
            mnuExit.Text = Resources.Main_007_mnuExit;
            mnuSetting.Text = Resources.Main_008_mnuSetting;
            mnuOnlineOffline.Text = Resources.Main_033_onlineoffline;
            mnuOutputSetting.Text = Resources.formOutputSetting_00;
            mnuHelp.Text = Resources.Main_009_mnuHelp;
            mnuAbout.Text = Resources.SubDisp_About_000_formSubDisp_About;
        }

        public formMain()
        {
            InitializeComponent();
            InitLang_formMain();

            // タスク・通信の生成
            _task = new TaskMgr();
            _task.QDMCom = new STDComm();
            _task.CreateDictionary();
            _task.Protocol_Update();
            // Slot i holds device index i, so grid column n maps to device Connectdevice[n-1]+1,
            // e.g. column 1 to device 1.
            _task.OCK.Connectdevice = new int[16];
            _task.OCK.Connectstatusdevice = new bool[16];
            for (int i = 0; i < 16; i++)
            {
                _task.OCK.Connectdevice[i] = i;
            }
            _task.OCK.ConnectNo = 1;
            // Must be set before LoadComSet below, which passes this timeout on to
            // TaskMgr.LoadComSet.
            _task.OCK.Com.TimeOut = 500;
            _task.MonitorVer = "V" + typeof(formMain).Assembly.GetName().Version.ToString(3);
            _task.Live = true;

            SystemXML.SystemParamater para = _task.SystemXML.Paramater;
            LoadComSet(para.CommPort);

            // ポート・台数
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbPort.Text = para.CommPort;
            nudDevices.Maximum = para.MaxConnect;
            // Clamped into 1..MaxConnect, e.g. a stored DisplayNumber of 0 shows 1, and 20 with
            // MaxConnect 16 shows 16.
            nudDevices.Value = Math.Max(1, Math.Min(para.MaxConnect, para.DisplayNumber));

            // ノード一覧
            for (int i = 0; i < _task.GroupNodekmkNo.Length; i++)
            {
                // Resource names are built from the index, e.g. i = 0 looks up "Main_020_Node".
                lstNode.Items.Add(Resources.ResourceManager.GetString("Main_02" + i + "_Node"));
            }
            lstNode.SelectedIndex = 0;
        }

        /// <summary>
        /// System.xmlの通信設定を通信クラスへ設定
        /// </summary>
        private void LoadComSet(string szPort)
        {
            SystemXML.SystemParamater para = _task.SystemXML.Paramater;
            // "Modbus RTU" = プロトコル3, "8 even" = データビット8・偶数パリティ
            short protocol = (short)(para.CommProtocol == "Modbus RTU" ? 3 : 0);
            // "8 even" splits into "8" and "even": the first word is the data-bit count and the
            // last is parsed case-insensitively as a Parity name, so an unknown word makes
            // Enum.Parse throw.
            string[] databitParity = para.CommDatabitParity.Split(' ');
            Parity parity = (Parity)Enum.Parse(typeof(Parity), databitParity[databitParity.Length - 1], true);
            // Only the text "2" gives two stop bits; anything else gives one.
            StopBits stopbit = para.CommStopbit == "2" ? StopBits.Two : StopBits.One;
            _task.LoadComSet(protocol, szPort, para.CommSpeed, parity, databitParity[0], stopbit, _task.OCK.Com.TimeOut, 0);
        }

        /// <summary>
        /// 接続：台数分の機器を確認して定期読込を開始
        /// </summary>
        internal void Connect(string szPort, int nDevices)
        {
            // On a bad port nothing is changed, so any reading already running keeps going.
            if (!_task.ComHandleChk(szPort))
            {
                MessageBox.Show(Resources.Main_010_msgNoPort, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reading is stopped before the serial settings and the device list are changed
            // underneath it.
            _task.ThreadRegularReadingEnd();
            // Port and count are stored before the device check, so they are kept even when the
            // check fails.
            _task.SystemXML.Paramater.CommPort = szPort;
            _task.SystemXML.Paramater.DisplayNumber = nDevices;
            LoadComSet(szPort);
            _task.OCK.DisplayNumber = nDevices;
            _task.OCK.ConnectCnt = nDevices;

            // Any result other than 2 is an error: 0 reports no reply, any other value a wrong
            // device. The device named is RunItemArr.Count + 1, e.g. with two entries it names
            // device 3.
            short ret = _task.Sendcomm.ConnectAllChk();
            if (ret != 2)
            {
                string msg = (ret == 0) ? Resources.Main_011_msgNoReply : Resources.Main_012_msgWrongDevice;
                MessageBox.Show(msg + "\n" + Resources.Main_014_Device + " " + (_task.RunItemArr.Count + 1), Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reading starts whenever at least one device is in RunItemArr, even after an error
            // message.
            if (_task.RunItemArr.Count > 0)
            {
                // 表示データは機器から読んだ値
                _task.RDFStat = ERDFs._QDMFile;
                // The version check is made on the first entry of RunItemArr only.
                _task.Sendcomm.QDM1VersionChk(_task.RunItemArr[0]);
                _task.ThreadRegularReadingStart();
            }
            // The grid is rebuilt even when no device answered; it then has only the item column.
            CreateGrid();
        }

        /// <summary>
        /// グリッド作成：行＝項目、列＝機器
        /// </summary>
        private void CreateGrid()
        {
            dgvMain.Columns.Clear();
            dgvMain.Columns.Add("colItem", Resources.Main_013_Item);
            foreach (short nEqNo in _task.RunItemArr)
            {
                // Headers are named after RunItemArr entries, while UpdateGrid picks each column's
                // device through Connectdevice.
                dgvMain.Columns.Add("colDevice" + nEqNo, Resources.Main_014_Device + " " + nEqNo);
            }
            foreach (DataGridViewColumn column in dgvMain.Columns)
            {
                // Sorting stays off because rows are matched to items by their position nRow.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            int nRows = _task.GroupNodekmkNo[_task.SelectedNodeNo];
            for (int nRow = 0; nRow < nRows; nRow++)
            {
                ushort nCom = (ushort)_task.GetComNoFromDatagridviewcell(_task.SelectedNodeNo, nRow, 0);
                // Row title comes from the resource Com_NNNN, e.g. item 12 uses "Com_0012".
                dgvMain.Rows.Add(Resources.ResourceManager.GetString("Com_" + nCom.ToString("0000")));
            }
            UpdateGrid();
        }

        /// <summary>
        /// グリッドの値を更新
        /// </summary>
        internal void UpdateGrid()
        {
            for (int nRow = 0; nRow < dgvMain.Rows.Count; nRow++)
            {
                ushort nCom = (ushort)_task.GetComNoFromDatagridviewcell(_task.SelectedNodeNo, nRow, 0);
                for (int nCol = 1; nCol < dgvMain.Columns.Count; nCol++)
                {
                    // Column 0 holds the item names, so device columns start at 1.
                    int nEqNo = _task.OCK.Connectdevice[nCol - 1] + 1;
                    string szText = _task.MakeText(0, nCom, 0, nEqNo);
                    string szSelect = _task.GetResourceSelectTextFromComNo(nCom);
                    // For items with a selection list, the resource named by the prefix plus the
                    // stored value in two digits replaces the text, e.g. value 3 with prefix P
                    // looks up "P03". The number text is kept when no such resource exists.
                    if (szSelect != "")
                    {
                        szText = Resources.ResourceManager.GetString(szSelect + _task.DataRD[Common.GetDicKey(nCom, 0, nEqNo)].ToString("00")) ?? szText;
                    }
                    dgvMain[nCol, nRow].Value = szText + _task.MakeUnit(nEqNo, 0, nCom);
                }
            }
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            Connect(cmbPort.Text, (int)nudDevices.Value);
        }

        private void lstNode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 (nothing selected) falls back to node 0.
            _task.SelectedNodeNo = (short)Math.Max(0, lstNode.SelectedIndex);
            CreateGrid();
        }

        private void dgvMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header row (-1) and on the item-name column (0) open no setting.
            if (e.RowIndex < 0 || e.ColumnIndex < 1)
            {
                return;
            }
            // The device number is derived the same way as in UpdateGrid; the grid is refreshed
            // afterwards so a changed value shows at once.
            _task.SettingProc(_task.OCK.Connectdevice[e.ColumnIndex - 1] + 1, e.RowIndex, e.ColumnIndex, this);
            UpdateGrid();
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            // 取り込み直後のオフライン：読込が終われば通常のオフラインへ
            if (_task.OnlineStat == OnlineStatus._OfflineToOnlineDuring && _task.ThreadReadState != EThreadState.Processing)
            {
                _task.OnlineStat = OnlineStatus._Offline;
            }
            // 転送中はメイン画面を操作不可にする
            menuStrip1.Enabled = _task.MainDispEnable;
            cmbPort.Enabled = _task.MainDispEnable;
            nudDevices.Enabled = _task.MainDispEnable;
            btnConnect.Enabled = _task.MainDispEnable;
            lstNode.Enabled = _task.MainDispEnable;
            dgvMain.Enabled = _task.MainDispEnable;
            UpdateGrid();
        }

        private void mnuOnlineOffline_Click(object sender, EventArgs e)
        {
            // The window and its VisibleChanged handler are created only once, so repeated opening
            // adds no extra handlers.
            if (_formTRS == null)
            {
                _formTRS = new formSubDisp_TRS(_task);
                _formTRS.VisibleChanged += new EventHandler(_formTRS_VisibleChanged);
            }
            // 送信の計器確認はRunItemArrを作り直すので、転送中は定期読込を止める
            _task.ThreadRegularReadingEnd();
            _formTRS.Show(this);
        }

        /// <summary>
        /// 転送画面が隠れたら定期読込を再開
        /// </summary>
        private void _formTRS_VisibleChanged(object sender, EventArgs e)
        {
            // Checked and started after the hide, not inside it: the restart waits for a reading
            // that a failed transfer has already started, and Mono's hide holds the lock that the
            // reading's DoEvents needs.
            BeginInvoke(new MethodInvoker(delegate
            {
                // VisibleChanged is also raised on showing, so reading restarts only when the
                // window is hidden, communication exists and a device is connected.
                if (!_formTRS.Visible && _task.QDMCom != null && _task.RunItemArr.Count > 0)
                {
                    _task.ThreadRegularReadingStart();
                }
            }));
        }

        private void mnuOutputSetting_Click(object sender, EventArgs e)
        {
            // 出力設定の行は接続済み機器から作る
            if (_task.RunItemArr.Count == 0)
            {
                return;
            }
            if (_formOutputSetting == null)
            {
                // The window is created once, but InitializeProc and LoadProc run on every opening
                // so it reflects the current devices.
                _formOutputSetting = new formOutputSetting(_task, _task.Output_StateFlag);
            }
            _formOutputSetting.InitializeProc(_task);
            _formOutputSetting.LoadProc();
            _formOutputSetting.Show(this);
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Resources.Main_016_SaveFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    SaveData(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// 読込データの保存
        /// </summary>
        internal bool SaveData(string szFileName)
        {
            // Errors are reported here with a message box and turned into false; the exception is
            // not rethrown.
            try
            {
                _task.DatFileSaveProc(szFileName);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.Main_015_msgSaveError + "\n" + ex.Message, Resources.msg000, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            _task.Printset(this);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            // The last argument is true only when a device version text has been read.
            using (formSubDisp_About form = new formSubDisp_About(_task.MonitorVer, _task.RD_VER_number_text, _task.RD_VER_number_text != null))
            {
                form.ShowDialog(this);
            }
        }

        private void formMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so no tick refreshes the grid while reading and
            // monitoring are being shut down.
            tmRefresh.Stop();
            _task.ThreadReadEnd();
            _task.Monitor_end();
            // 隠しているサブ画面を本当に閉じる
            if (_formTRS != null)
            {
                _formTRS.EndFlag = true;
                _formTRS.Close();
            }
            if (_formOutputSetting != null)
            {
                _formOutputSetting.EndFlag = true;
                _formOutputSetting.Close();
            }
            // 隠しているサブ画面が先に取り消した終了を戻す
            e.Cancel = false;
        }
    }
}
