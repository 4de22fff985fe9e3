/*
 * Keeps the working state of a configuration and monitoring tool for up to 16 devices with up to
 * four channels each, and turns raw item values into display text, units and setting ranges.
 * CreateDictionary must run first. It loads the item-definition CSV into the parallel Com_* arrays
 * and seeds every value dictionary with defaults, so later Common.GetDicKey lookups find their
 * keys. Reads go through ThreadReadStart with a list from GetItemList, and the completion handler
 * re-enables the display and may close the port. ParaCheck copies per-channel sensor settings into
 * OCK.UDS, which GetDigit, MakeUnit and MakeRange then read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TalvilioComm_V205;
using GarlaVo;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.FileIO;
using GarlaVo.TenKey;
using IXNOREX.Properties;

namespace IXNOREX
{
    public class TaskMgr
    {
        /// <summary>
        /// 印刷用のImageと印刷ページを保持します
        /// </summary>
        private Image _printScreen;
        /// <summary>
        /// Page counter that doc_PrintPage advances between PrintPage calls, paired with the copy
        /// counter below. Printset sets both before the preview opens, so each print job starts
        /// from fresh values.
        /// </summary>
        private int _pageNumber;
        private int _copyNumber;
        /// <summary>
        /// 最大ページ数
        /// </summary>
        const int MAX_PAGE_COUNT = 1;
        /// <summary>
        /// Backing field for ForceEnd. Setting it has no side effects inside this class.
        /// </summary>
        private bool _bForceEnd = false;

        public bool ForceEnd
        {
            get { return _bForceEnd;}
            set { _bForceEnd = value; }
        }

        /// <summary>測定値監視スレッド</summary>
        private ThreadRead _threadRead;
        /// <summary>
        /// Abort result copied from the read thread when it completes. ThreadReadState reports
        /// Abort only while _threadRead is null and this is true, and ThreadReadStart clears it for
        /// each new run.
        /// </summary>
        private bool _bReadAbort;

        /// <summary>
        /// Holds the periodic reading worker. ThreadRegularReadingEnd stops it but keeps the
        /// reference, and ThreadRegularReadingStart replaces it after telling the old one to end.
        /// </summary>
        private ThreadRegularReading _threadRegularReading = null;

        public bool Live;
        /// <summary>
        /// ComPortOpen is cleared by the read completion handler after it closes QDMCom.
        /// ComPortHandle is set by LoadComSet and cleared by ComHandleChk when the configured port
        /// is not present.
        /// </summary>
        public bool ComPortOpen;
        public bool ComPortHandle;
        /* Conection */

        public short SelectedNodeNo = 0;
        /// <summary>
        /// Serial communication object used by LoadComSet, ComErrMk, the read completion handler
        /// and Monitor_end. ComErrMk reads its SelectProtocol, so it must be assigned before any
        /// reply is checked.
        /// </summary>
        public STDComm QDMCom;
        public bool UploadComunicationError = false;
        public bool DownloadComunicationError = false;
        public GraphSystemInfor _graphSystemInfor;
        public StateMgr Option_InforFlag = null;

        public StateMgr CheckOption_InforFlag = null;

        public Dictionary<String, ItemCommonInfo> ItemCommon;

        public int HeaterTypeFlag = 0;
        /// <summary>
        /// Status words in 17 slots, index 0 through 16, all created by the constructor, so no slot
        /// is null. UpdateStateFlag fills the Mon1, Input and Output slots by device number, while
        /// ATEndCheck and the control-allow check test Mon1 slots by channel index.
        /// </summary>
        public StateMgr[] Mon1_StateFlag = new StateMgr[17];
        public StateMgr[] Mon2_StateFlag = new StateMgr[17];
        public StateMgr[] Output_StateFlag = new StateMgr[17];
        public StateMgr[] Input_StateFlag = new StateMgr[17];
        public StateMgr[] CommunnicationFlag = new StateMgr[17];
        public StateMgr[] OptionFlag = new StateMgr[17];
        /// <summary>
        /// Per-device error flags indexed by device number. ThreadReadStart clears the entry of
        /// each device it is about to read.
        /// </summary>
        public bool[] ComunicationError = new bool[17];
        public bool[] ReadOptionError = new bool[17];
        /// <summary>
        /// Output and input type per channel, index 0 to 3. MakeRange compares OutPutTypeFlag
        /// against the band 4..9 to raise some upper limits to 1050 and lower limits to -50.
        /// </summary>
        public int[] OutPutTypeFlag = new int[4];
        public int[] InPutTypeFlag = new int[4];
        public StateMgr EventOptionFlag;

        public bool QDM1SpecFlg;
        public bool QDM1CH4Flg = true;

        public bool ReadError = false;
        public bool WriteError = false;
        public bool Download_WriteError = false;

        public SystemXML _systemXML;
        public double _dProgressValue;

        public SystemXML SystemXML
        {
            get { return _systemXML; }
        }

        public bool FormErrorUpdateReq = false;
        public bool UpdateDatagridViewReq = false;
        public string MonitorVer = "";

        public QDMDataUpdateCom DataUpdateCom = null;
        public short ReadPRSNo = 0;
        public bool UpdateSetValueInMonitorGroupFlg = false;
        public bool UpdateSIFModuleNoFlg = false;

        /// <summary>画面表示の状態保持：メニュー表示</summary>
        public bool QDMSameVerUpdateFlg = false;


        /// <summary>ステータス読み込み状態</summary>
        public bool StatusReadedFlg = false;
        /// <summary>ステータス読み込み状態：USBモード表示</summary>
        public bool USBModeConfirmedFlg = false;
        /// <summary>ステータス読み込み状態：USBモード表示状態</summary>
        public bool USBModeDisplayedFlg = false;
        public bool ComUpdate_ComPortOpen;

        public string RD_VER_number_text;

        /// <summary>
        /// 測定値読込スレッドの状態
        /// </summary>
        public EThreadState ThreadReadState
        {
            // The state is derived from two fields rather than stored. A live _threadRead means
            // Processing; otherwise the abort result saved by the completion handler picks Abort
            // or End. ReadCancel polls this to wait for a read to finish.
            get
            {
                if (_threadRead != null)
                {
                    return EThreadState.Processing;
                }
                if (_bReadAbort)
                {
                    return EThreadState.Abort;
                }
                return EThreadState.End;
            }
        }

        /// <summary>
        /// Runs when the read thread reports completion. It is the only place that copies the
        /// thread's abort result into _bReadAbort. It detaches itself and drops the thread
        /// reference, so ThreadReadState leaves Processing.
        /// </summary>
        private void _threadRead_OnComplete(object sender, EventArgs e)
        {
            // This must be read before the reference is cleared two steps later, otherwise the
            // abort result is lost and ThreadReadState would report End.
            _bReadAbort = _threadRead.Abort;
            _threadRead.OnComplete -= new EventHandler(_threadRead_OnComplete);
            _threadRead = null;
            // These flags ask the screens to redraw and re-enable the main display that
            // ThreadReadStart disabled.
            SubDispUpdateReq = true;
            DispUpdateReq_CH2or4_TorD = true;
            MainDispEnable = true;
            //お取り込みが中断していて、キー操作したら・・・カウントを消す。
            if (_nKeyOpeClearEqNo >= 0)
            {
                // -1 means no pending key-operation count. It is reset here and in ThreadReadEnd
                // whenever a read finishes or is stopped.
                _nKeyOpeClearEqNo = -1;
            }
            // Outside offline mode the port is closed after every completed read and ComPortOpen
            // is cleared to match, so the port is not left open between reads.
            if (OnlineStat != OnlineStatus._Offline)
            {
                if (QDMCom != null && ComPortOpen == true)
                {
                    QDMCom.PortClose();
                    ComPortOpen = false;
                }
            }
        }

        /// <summary>
        /// Device names, sized like the other per-device arrays with slots 0..16.
        /// </summary>
        public string[] EqNames = new string[17];
        /// <summary>
        /// 選択メニューの資源名称を先頭部から辞書で保持
        /// </summary>
        public string[] CmbSelectDeviceIndex = new string[16];

        /// <summary>
        /// お取り込み中に中断した場合に参照で使用するQDM
        /// </summary>
        private int _nKeyOpeClearEqNo = -1;

        /// <summary>
        /// Chart range settings, one entry per channel index 0..3.
        /// </summary>
        public short[] Chart_Range_No = new short[4];
        public bool[] Chart_Range_Tani = new bool[4];
        public bool[] Chart_Range_DC = new bool[4];
        public double[] Chart_DnShow = new double[4];
        public double[] Chart_UpShow = new double[4];

        /// <summary>
        /// Row count per grid node. It matches GetComNoFromDatagridviewcell: node 0 maps rows 0..2,
        /// node 1 one row, node 2 rows 0..1, node 3 row 0 and node 4 rows 0..6.
        /// </summary>
        public ushort[] GroupNodekmkNo = { 3, 1, 2, 1, 7 };
        /// <summary>
        /// Working values keyed by Common.GetDicKey(item, hundreds digit, device). CreateDictionary
        /// adds every key for devices 1..16 with the item's table default. Most display, unit and
        /// range code reads from here.
        /// </summary>
        public Dictionary<String, Int16> DataRD = new Dictionary<string, Int16>();
        /// <summary>
        /// Untouched table defaults. SettingProc copies them into DataRD when RDFStat is _NoneFile.
        /// </summary>
        public Dictionary<String, Int16> DataDefaut = new Dictionary<string, Int16>();
        /// <summary>
        /// Display set with the same keys as DataRD, seeded with the same defaults by
        /// CreateDictionary.
        /// </summary>
        public Dictionary<String, Int16> DataSetDisplay = new Dictionary<string, Int16>();
        /// <summary>
        /// Values edited on screen. GetDataOffline rewrites entries here and mirrors each into
        /// DataRD and DataTemporary. SettingProc loads DataRD from here when RDFStat is
        /// _ScreenSettingValue.
        /// </summary>
        public Dictionary<String, Int16> DataScreenSetting = new Dictionary<String, Int16>();
        /// <summary>
        /// Snapshot of DataRD that SettingProc takes before opening its dialog and restores on
        /// Cancel. CopyFromDataScreenSettingToDataRD also writes here, so a later restore keeps
        /// offline resets.
        /// </summary>
        public Dictionary<String, Int16> DataTemporary = new Dictionary<string, Int16>();

        public Dictionary<String, Int16> DataTemporary1 = new Dictionary<string, Int16>();
        /// <summary>
        /// Per-key flag. When it is true, the MakeText family returns a single space instead of
        /// formatting the stored value. CreateDictionary starts every key at false.
        /// </summary>
        public Dictionary<String, bool> DataEmpty = new Dictionary<string, bool>();
        /// <summary>
        /// Source for DataRD in SettingProc when RDFStat is _CopyData.
        /// </summary>
        public Dictionary<String, Int16> DataCopy = new Dictionary<string, Int16>();
        /// <summary>
        /// Source for DataRD in SettingProc when RDFStat is _ReadFile.
        /// </summary>
        public Dictionary<String, Int16> DataRead = new Dictionary<string, Int16>();
        public bool ReReadQDM1_2or4CH_Flg = false;
        public bool ReReadQDM1_SpecOrStandard_Flg = false;

        /// <summary>
        /// One-based channel numbers. MakeRange types 25 and 26 compare against them to treat
        /// channels 1 and 3 differently from 2 and 4.
        /// </summary>
        const int CH1No = 1;
        const int CH2No = 2;
        const int CH3No = 3;
        const int CH4No = 4;

        private string _szLoggingDir = string.Empty;
        public string LoggingDir
        {
            get { return _szLoggingDir; }
            set { _szLoggingDir = value; }
        }

        private string _szSetDataDir = string.Empty;
        public string SetDataDir
        {
            get { return _szSetDataDir; }
            set { _szSetDataDir = value; }
        }

        private string _szSIFDataDir = string.Empty;
        public string SIFDataDir
        {
            get { return _szSIFDataDir; }
            set { _szSIFDataDir = value; }
        }

        public bool MainDispEnable = true;
        public bool SubDispUpdateReq = true;
        public bool DispUpdateReq_CH2or4_TorD = true;
        public int HexStartWriteAddrNo = 0x8080;
        public short QDMPRSNo = 2031;
        public short QDMPRSNo_Spec = 2031;
        public short QDMPRSNoBootDuring = 1770;
        public string QDMPRSNoBootDuring_Hex = "06EA";
        public string QDMPRSNoBoot_Hex = "3470";
        public short QDMPRSNo_USB = -30796;
        public short QDMPRSNo_USB_Spec = -30757;
        public short DeviceTimeout = 10;
        /// <summary>
        /// Item read and write helper created with this instance. UpdateStateFlag and
        /// tenkey_SettingChanged send their requests through it.
        /// </summary>
        internal ComCheck Sendcomm;
        internal OCKTYPE OCK;
        internal ComErrorList ComErrorLst;
        internal List<Int16> RunItemArr = new List<Int16>();
        /// <summary>
        /// Per-sensor table holding four Int16 values per sensor, in the order DnRate, UpRate,
        /// DnShow, UpShow, as ParaCheck reads them at sSensor * 4. It has twelve rows, so only
        /// sensor codes 0 to 11 have entries. ParaCheck sends codes 12..14 down the DC path and
        /// never reads this table for them.
        /// </summary>
        internal Int16[] inpSens_C =
        {
            //低入力   高入力         
            -200,1370,  -250,1420,
            -2000,4000, -2060,4500,
            -200,1000,  -250,1050,
            0,1760,     -50,1810,
            0,1760,     -50,1810,
            0,1820,     -50,1870,
            -200,800,   -250,850,
            -2000,4000, -2060,4500,
            -200,1300,  -250,1350,
            0,1390,     -50,1440,
            0,2315,     -50,2365,
            -2000,8500, -2105,9000,           
        };

        /// <summary>
        /// Same layout as inpSens_C, chosen by ParaCheck when item 0x002B is nonzero. Row N of each
        /// table is the same sensor code, so both tables must keep the same order.
        /// </summary>
        internal Int16[] inpSens_F =
        {
            //低入力   高入力         
            -328,2498, -418,2588,
            -3280,7520, -3388,8420,
            -328,1832, -418,1922,
            32,3200,   -58,3290,
            32,3200,   -58,3290,
            32,3308,   -58,3398,
            -328,1472, -418,1562,
            -3280,7520, -3388,8420,
            -328,2372, -418,2462,
            32,2534,   -58,2624,
            32,4199,   -58,4289,
            -3280,15620, -3469,16520,
        };

        /// <summary>
        /// DC input limits. Only the first two values are read, as DnRate and UpRate. The displayed
        /// limits of a DC channel come from its own scale items instead.
        /// </summary>
        internal Int16[] inpSens_DC = new Int16[]
        {
            -2000,10000, -2120,11200
        };

        /// <summary>
        /// Parallel arrays indexed by item number, one row per line of the dat file. Column 0 goes
        /// to Com_Mno and column 1 is the name used as the ItemCommon key. Columns 2 and 3 are hex
        /// bit fields. Columns 4 to 7 go to Com_Min, Com_Max, Com_Skc and Com_Wrn. The size 172 is
        /// the highest item the online read list covers, 0x00ab or 171, plus one.
        /// </summary>
        public string[] Com_Mno = new string[172];
        public string[] Com_Kmk = new string[172];
        /// <summary>
        /// Bit field per item. Bits 0..2 choose the decimal rule in GetDigit, and bits 3..7 give
        /// the range type used by MakeRange and GetDigit. Bits 8..12 together with BIT.B13 select
        /// the minute:second format in MakeText.
        /// </summary>
        public int[] Com_Sbt = new int[172];
        /// <summary>
        /// Unit bit field per item. MakeUnit reads bits 0..2 as the unit kind and bits 3..6 as the
        /// unit number.
        /// </summary>
        public int[] Com_Tbt = new int[172];
        public Int16[] Com_Min = new Int16[172];
        public UInt16[] Com_Max = new UInt16[172];
        public Int16[] Com_Skc = new Int16[172];
        public Int16[] Com_Wrn = new Int16[172];
        /// <summary>
        /// CreateDictionary sets this to true for all 172 items.
        /// </summary>
        public bool[] Com_Visible = new bool[172];

        public String NewVersionStr = null;

        internal String UpdateVerNoStr = null;
        internal String UpdateVerHexFile = null;

        internal Boolean ReadStat;
        internal Boolean DataConnect;
        /// <summary>
        /// Decides whether the read completion handler closes the port. ReadCancel forces it to
        /// _Offline after a failed read.
        /// </summary>
        internal OnlineStatus OnlineStat;
        /// <summary>
        /// Which data set the values came from. It picks the source dictionary in SettingProc and
        /// gates ten-key writes to _QDMFile. It also turns several GetEListType results into
        /// single-item reads.
        /// </summary>
        internal ERDFs RDFStat;

        /// <summary>
        /// Per-channel memory of the AT status bit, so ATEndCheck can detect the moment AT turns
        /// off.
        /// </summary>
        private bool [] _bATFlag = new bool[4] {false,false,false,false};
        /// <summary>
        /// Edge detector on one channel's AT status bit. While the bit is on, the flag is
        /// remembered; once the bit drops, one read of the PID item list starts. If a read is
        /// already running, the remembered flag stays set and the next call retries.
        /// </summary>
        public void ATEndCheck(int nCHNo)
        {
            // The device for the re-read is taken from OCK.ConnectCnt, not from a parameter.
            int nEqNo = OCK.ConnectCnt;

            if(Mon1_StateFlag[nCHNo].BitONCheck((int)EStateBit.AT) == true)
            {
                _bATFlag[nCHNo] = true;
            }
            else
            {
                if (_bATFlag[nCHNo] == true)
                {
                    // The flag is cleared only when the read can actually start, because
                    // ThreadReadStart would otherwise abort the read already in progress.
                    if (_threadRead == null)
                    {
                        _bATFlag[nCHNo] = false;
                        //AT終了後、PID関連項目を読み直す
                        ThreadReadStart(new List<short> { (short)nEqNo }, GetItemList(EListType._PID));
                    }
                }
            }
        }

        /// <summary>
        /// 自動制御設定切替、遠隔入力モード時、制御許可禁止切替
        /// </summary>
        /// <param name="nCHNo">CHNo</param>
        public void ControlAllowed_ProhibitedStatusChagedInEventInputMode_Check(int nCHNo)
        {
            // Compares each channel's ControlAllowed_Prohibited bit with
            // _ControlAllow_ProhibiteFlag and reacts only to changes. The key Common.GetDicKey(56,
            // CH + 1, 1) is item 0x0038, the event input setting. With EventOptionFlag at 1 and no
            // read running, value 2 re-reads item 0x0004 and resyncs all four channel flags, and
            // value 1 re-reads and flips only this channel. Any other value leaves the flag as it
            // was, so the change is seen again on the next call.
            int nEqNo = OCK.ConnectCnt;
            bool flg;

            // flg is the current bit, and the stored flag is the value seen last time, so the
            // branches below run only on a rising or falling edge.
            if (Mon1_StateFlag[nCHNo].BitONCheck((int)EStateBit.ControlAllowed_Prohibited) == true)
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            //制御許可禁止
            //遠隔入力モード時

            if (flg == true)
            {
                if (_ControlAllow_ProhibiteFlag[nCHNo] == false)
                {
                    // Without the event option the stored flag simply follows the bit, with no
                    // read.
                    if (EventOptionFlag.IntData == 1)
                    {
                        // This branch is skipped while another read runs, leaving the stored flag
                        // unchanged so the edge is handled on a later call.
                        if (_threadRead == null)
                        {
                            // Value 2 of item 56 (0x0038) for this channel.
                            if (DataRD[Common.GetDicKey(56, nCHNo + 1, 1)] == 2)
                            {
                                _ControlAllow_ProhibiteFlag[nCHNo] = true;
                                ThreadReadStart(new List<short> { (short)nEqNo }, GetItemList(EListType._ControlAllowProbihite));
                                //遠隔入力の「リードオール」で４CHを１CHを読み込む場合、
                                //１CHだけフラグを切り替えると、他CHがリセットされている場合が
                                //あるので、その対策として、入力1～4をリードした後、
                                //Mon1_StateFlag[nCHNo].BitONCheck((int)EStateBit.ControlAllowed_Prohibitedが
                                //TrueのCHのフラグを立てるようにする。
                                for (int id =0; id < 4; id++)
                                {
                                    if (Mon1_StateFlag[id].BitONCheck((int)EStateBit.ControlAllowed_Prohibited) == true)
                                    {
                                        _ControlAllow_ProhibiteFlag[id] = true;
                                    }
                                    else
                                    {
                                        _ControlAllow_ProhibiteFlag[id] = false;
                                    }
                                }
                            }
                            else if(DataRD[Common.GetDicKey(56, nCHNo + 1, 1)] == 1)
                            {
                                // Value 1 changes only this channel's flag; the other channel
                                // flags keep their values.
                                _ControlAllow_ProhibiteFlag[nCHNo] = true;
                                ThreadReadStart(new List<short> { (short)nEqNo }, GetItemList(EListType._ControlAllowProbihite));
                            }
                        }
                    }
                    else
                    {
                        _ControlAllow_ProhibiteFlag[nCHNo] = true;
                    }
                }
            }
            else
            {
                // Falling edge. It uses the same decision tree as the rising edge, with the stored
                // flag cleared instead of set.
                if(_ControlAllow_ProhibiteFlag[nCHNo] == true)
                {
                    if (EventOptionFlag.IntData == 1)
                    {
                        if (_threadRead == null)
                        {
                            if (DataRD[Common.GetDicKey(56, nCHNo + 1, 1)] == 2)
                            {
                                _ControlAllow_ProhibiteFlag[nCHNo] = false;
                                ThreadReadStart(new List<short> { (short)nEqNo }, GetItemList(EListType._ControlAllowProbihite));
                                // Resync loop for value 2, identical to the one on the rising
                                // edge.
                                for (int id = 0; id < 4; id++)
                                {
                                    if (Mon1_StateFlag[id].BitONCheck((int)EStateBit.ControlAllowed_Prohibited) == true)
                                    {
                                        _ControlAllow_ProhibiteFlag[id] = true;
                                    }
                                    else
                                    {
                                        _ControlAllow_ProhibiteFlag[id] = false;
                                    }
                                }
                            }
                            else if (DataRD[Common.GetDicKey(56, nCHNo + 1, 1)] == 1)
                            {
                                _ControlAllow_ProhibiteFlag[nCHNo] = false;
                                ThreadReadStart(new List<short> { (short)nEqNo }, GetItemList(EListType._ControlAllowProbihite));

                            }
                        }
                    }
                    else
                    {
                        // Without the event option the flag drops with the bit and no read is
                        // started.
                        _ControlAllow_ProhibiteFlag[nCHNo] = false;
                    }
                }
            }
        }

        public bool SynchronizationSetFlg = false;
        public bool ComboxUpdateDataFlg = false;

        /// <summary>
        /// Last seen ControlAllowed_Prohibited bit per channel 0..3, used for the edge check.
        /// </summary>
        private bool[] _ControlAllow_ProhibiteFlag = new bool[4] { false, false, false, false };

        public ushort ComErrorNo = 0;
        //ファイル名定義

        public string DatFilePath;
        public string DatPath;
        public string VersionDatFilePath;
        public string VersionDatPath;

        /// <summary>
        /// Allocates every per-device StateMgr for slots 0..16 and the four-channel arrays inside
        /// OCK.UDS before anything reads them. Sendcomm and DataUpdateCom are created last and
        /// receive this instance. The value dictionaries stay empty until CreateDictionary runs.
        /// </summary>
        public TaskMgr()
        {
            for (int i = 0; i <= 16; i++)
            {
                Mon1_StateFlag[i] = new StateMgr();
                Mon2_StateFlag[i] = new StateMgr();
                Input_StateFlag[i] = new StateMgr();
                Output_StateFlag[i] = new StateMgr();
            }

            for (int i = 0; i <= 16; i++)
            {
                CommunnicationFlag[i] = new StateMgr();
                OptionFlag[i] = new StateMgr();
            }

            Option_InforFlag = new StateMgr();
            CheckOption_InforFlag = new StateMgr();
            //
            OCK.UDS.Sensor = new Int16[4];
            // OCK is a struct field, so these assignments write into the field itself. Each UDS
            // array holds one entry per channel, index 0..3, which ParaCheck and the range code
            // index with CH - 1.
            OCK.UDS.DnRate = new Single[4];
            OCK.UDS.UpRate = new Single[4];
            OCK.UDS.DnShow = new Single[4];
            OCK.UDS.UpShow = new Single[4];
            OCK.UDS.InSpan = new Single[4];
            OCK.UDS.Digit = new Int16[4];

            //
            OCK.UDS.Sensor = new Int16[4];
            OCK.UDS.IsDCInput = new Boolean[4];
            OCK.UDS.IDTen = new Int16[4];

            OCK.UDS.IDTen = new Int16[4];
            OCK.UDS.IsCorFInput = new Boolean[4];
            EventOptionFlag = new StateMgr();

            // SystemXML is created here and written back by Monitor_end.
            _systemXML = new SystemXML();
            Sendcomm = new ComCheck(this);
            DataUpdateCom = new QDMDataUpdateCom(this);

        }

        /// <summary>
        /// QDMの測定値モード
        /// </summary>
        /// <param name="nEqNo"></param>
        public void UpdateStateFlag(Int32 nEqNo)
        {
            // Each OneItemRead is followed by a DataRD lookup of the same item, so the read must
            // have stored its result before returning. Items 103, 106 and 107 (0x0067, 0x006A,
            // 0x006B) become the Mon1, Input and Output words of the device.
            Sendcomm.OneItemRead(nEqNo, 103, 0, 1, false);

            //監視1
            string Key = Common.GetDicKey(103, 0, nEqNo);
            Mon1_StateFlag[nEqNo].IntData = DataRD[Key];

            Sendcomm.OneItemRead(nEqNo, 106, 0, 1, false);

            //入力
            Key = Common.GetDicKey(106, 0, nEqNo);
            Input_StateFlag[nEqNo].IntData = DataRD[Key];

            Sendcomm.OneItemRead(nEqNo, 107, 0, 1, false);

            //出力
            Key = Common.GetDicKey(107, 0, nEqNo);
            Output_StateFlag[nEqNo].IntData = DataRD[Key];
        }


        /// <summary>
        /// 機器番号を2桁の16進文字列にする
        /// </summary>
        /// <param name="nNo"></param>
        /// <returns></returns>
        public string GetEqAddr(int nNo)
        {
            // Gives lower-case hex padded to at least two digits: 10 becomes "0a", 255 becomes
            // "ff", and 256 becomes the three-digit "100".
            return String.Format("{0:x2}", nNo);
        }

        /// <summary>
        /// 辞書の作成
        /// </summary>
        public void CreateDictionary()
        {
            // The dat file is ensured first and copied from the application folder when missing,
            // so the existence check below fails only if that copy failed.
            CreateDatFile();
            if (File.Exists(DatFilePath))
            {
                int id = 0;
                // Each CSV row fills one index of the Com_* arrays in file order, so row N defines
                // item N. The file must hold exactly 172 rows: more overruns the arrays, and fewer
                // leave null names that the ItemCommon loop cannot add.
                using (TextFieldParser parser = new TextFieldParser(DatFilePath))
                {
                    parser.Delimiters = new string[] { "," };
                    while (!parser.EndOfData)
                    {
                        string[] fields = parser.ReadFields();
                        Com_Mno[id] = fields[0];
                        Com_Kmk[id] = fields[1];
                        // Columns 2 and 3 are parsed as hex through API.ConvHexToInt, and columns
                        // 4 to 7 as decimal numbers.
                        Com_Sbt[id] = API.ConvHexToInt(fields[2]);
                        Com_Tbt[id] = API.ConvHexToInt(fields[3]);
                        Com_Min[id] = Int16.Parse(fields[4]);
                        Com_Max[id] = UInt16.Parse(fields[5]);
                        Com_Skc[id] = Int16.Parse(fields[6]);
                        Com_Wrn[id] = Int16.Parse(fields[7]);
                        id++;
                    }
                }
            }
            else
            {
                // A missing table ends the process after the message, since later code indexes the
                // Com_* arrays without checks.
                MessageBox.Show(IXNOREX.Properties.Resources.msg014,IXNOREX.Properties.Resources.msg000);
                Environment.Exit(0);
            }

            CreateVersionDatFile();
            //VersionInfor.datファイルの読み込み
            try
            {
 
                // Only the first row of the version file is used; its three fields become
                // NewVersionStr, UpdateVerNoStr and UpdateVerHexFile, and later rows are read and
                // ignored. Any error, including a first row with fewer than three fields, shows
                // the same message as a missing table and exits.
                if (File.Exists(VersionDatFilePath))
                {
                    int id1 = 0;
                    TextFieldParser parser1 = new TextFieldParser(VersionDatFilePath);
                    parser1.Delimiters = new string[] { "," };
                    while (!parser1.EndOfData)
                    {
                        string[] fields = parser1.ReadFields();
                        if (id1 == 0)
                        {
                            NewVersionStr = fields[0];
                            UpdateVerNoStr = fields[1];
                            UpdateVerHexFile = fields[2];
                        }
                        id1++;
                    }
                    parser1.Dispose();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(IXNOREX.Properties.Resources.msg014, IXNOREX.Properties.Resources.msg000);
                Environment.Exit(0);
            }
            // Uses the two version fields just read, so it must run after the version file is
            // parsed.
            VersionHexFileReset();

            // ItemCommon is keyed by the item name from column 1, so duplicate names in the table
            // make Add throw.
            ItemCommon = new Dictionary<string, ItemCommonInfo>();
            ItemCommon.Clear();

            for (UInt16 i = 0; i < 172; i++)
            {
                ItemCommon.Add(Com_Kmk[i], new ItemCommonInfo(i, Com_Sbt[i], Com_Tbt[i],Com_Min[i], Com_Max[i], Com_Skc[i]));
                Com_Visible[i] = true;
            }

            // Seeds the value dictionaries with the keys of the online read list for devices
            // 1..16, each item starting at its table default Com_Skc. The entry 0x0000 with DataNo
            // 4 adds items 0..3, and 0x009a with DataNo 17 adds 0x009a..0x00aa. Calling this
            // method twice throws, since Add rejects existing keys.
            List<ComRWInf> lstReadItems = GetItemList(EListType._OnlineRD);

            for (int icount = 1; icount < 17; icount++)
            {
                foreach (ComRWInf comInf in lstReadItems)
                {
                    // DataNo is a count of consecutive item numbers starting at nCom, so an entry
                    // with DataNo 0 adds nothing.
                    for (int i = 0; i < comInf.DataNo; i++)
                    {
                        UInt16 uCom = (UInt16)(comInf.nCom + i);
                        string Key = Common.GetDicKey(uCom, comInf.hundredsDigit, icount);

                        // All nine dictionaries get the same key set here. DictionaryCopy relies
                        // on this when it copies between them using the _AllRD list.
                        DataRD.Add(Key, Com_Skc[uCom]);
                        DataDefaut.Add(Key, Com_Skc[uCom]);
                        DataTemporary.Add(Key, Com_Skc[uCom]);
                        DataTemporary1.Add(Key, Com_Skc[uCom]);
                        DataCopy.Add(Key, Com_Skc[uCom]);
                        DataScreenSetting.Add(Key, Com_Skc[uCom]);
                        DataSetDisplay.Add(Key, Com_Skc[uCom]);
                        DataRead.Add(Key, Com_Skc[uCom]);
                        DataEmpty.Add(Key, false);
                    }
                }
            }
        }

        /// <summary>
        /// DADRQDM.DATの作成
        /// </summary>
        public void CreateDatFile()
        {
            //データファイルのパスを取得
            string Verstr = ("V" + "101");

            // The path is rebuilt from the roaming application-data folder on every call, so
            // DatPath and DatFilePath are valid afterwards even when the file already exists.
            string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ApplicationAppDataPath = Path.Combine(AppDataPath, "TALVILIO LORBEVIO");
            DatPath = Path.Combine(ApplicationAppDataPath, "TELRELOR-QDM101M_" + Verstr);
            DatFilePath = Path.Combine(DatPath, "DadrQDM.dat");

            // An existing user copy is kept as it is; only a missing file triggers the copy from
            // the start-up folder.
            if (File.Exists(DatFilePath))
            {
                return;
            }

            // Copies the shipped default. On failure DataFileReset only shows the error, and
            // CreateDictionary then finds no file and exits.
            DataFileReset();
        }

        /// <summary>
        /// VersionInfor.datファイルの作成
        /// </summary>
        public void CreateVersionDatFile()
        {
            //データファイルのパスを取得
            string Verstr = ("V" + "101");

            // Same folder as the dat file, computed independently, so VersionDatPath ends up equal
            // to DatPath.
            string AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string ApplicationAppDataPath = Path.Combine(AppDataPath, "TALVILIO LORBEVIO");
            VersionDatPath = Path.Combine(ApplicationAppDataPath, "TELRELOR-QDM101M_" + Verstr);
            VersionDatFilePath = Path.Combine(VersionDatPath, "VersionInforQDM1.dat");

           // The reset runs only when the file is missing, so an existing copy in the user folder
           // takes precedence over the shipped one.
           if (File.Exists(VersionDatFilePath))
            {
                return;
            }
            else
            {
                VersionDataFileReset();
            }
        }

        /// <summary>
        /// DataFileの再設定
        /// </summary>
        public void DataFileReset()
        {
            // Overwrites the user copy with the dat file from the application's start-up folder,
            // creating the folder first. Errors are shown in a message box with the full exception
            // text and are not rethrown.
            try
            {
                if (!Directory.Exists(DatPath))
                {
                    Directory.CreateDirectory(DatPath);
                }

                //パス指定してdataファイルを開く
                string defaultPath = Path.Combine(Application.StartupPath, "DadrQDM.dat");

                // The overwrite flag lets this replace an existing copy, which is how a reset
                // discards local changes.
                File.Copy(defaultPath, DatFilePath, true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        /// <summary>
        /// データファイルの取得
        /// </summary>
        public void VersionDataFileReset()
        {
            // Same copy pattern as DataFileReset, applied to the version file. Errors are shown
            // and not rethrown.
            try
            {
                if (!Directory.Exists(VersionDatPath))
                {
                    Directory.CreateDirectory(VersionDatPath);
                }

                //パス指定してdataファイルを開く
                string defaultPath = Path.Combine(Application.StartupPath, "VersionInforQDM1.dat");

                File.Copy(defaultPath, VersionDatFilePath, true);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

        /// <summary>
        /// HEXファイルの取得
        /// </summary>
        public void VersionHexFileReset()
        {
            // Copies the update hex file named in the version file from the start-up folder into a
            // per-version subfolder of the user data folder. Both version fields must be set,
            // which happens only when the version file had at least one row. Every error,
            // including a missing source file, is silently ignored.
            try
            {
                //更新用HEXファイルを「%UserProfile%\AppData\Roaming\TALVILIO LORBEVIO\TELRELOR-QDM101M_V101\QDM1 Software\」に保存
                string Softdir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                string Maindir = Path.Combine(Softdir, "TALVILIO LORBEVIO");
                // The base folder is spelled out literally here and equals DatPath only while
                // CreateDatFile builds the same version text.
                string Datdir = Path.Combine(Maindir, "TELRELOR-QDM101M_V101");
                string Hexdir = Path.Combine(Datdir, "QDM1 Software");

                if (!Directory.Exists(Hexdir))
                {
                    Directory.CreateDirectory(Hexdir);
                }

                if ((UpdateVerNoStr != null) && (UpdateVerHexFile != null))
                {
                    string VerHexdir = Path.Combine(Hexdir, UpdateVerNoStr);
                    if (!Directory.Exists(VerHexdir))
                    {
                        Directory.CreateDirectory(VerHexdir);
                    }

                    if (UpdateVerHexFile != null)
                    {
                        string SrcHexFile = Path.Combine(Application.StartupPath, "QDM1 Software");
                        SrcHexFile = Path.Combine(SrcHexFile, UpdateVerNoStr);
                        SrcHexFile = Path.Combine(SrcHexFile, UpdateVerHexFile);               
                        string DestHexFile = Path.Combine(VerHexdir, UpdateVerHexFile);           
                        // Overwrites any earlier copy of the same file.
                        File.Copy(SrcHexFile, DestHexFile, true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// COM設定情報
        /// </summary>
        [Serializable]
        public struct COMSET
        {
            /// <summary>
            /// Serial port settings. Speed and Databit are kept as text, matching the string
            /// parameters LoadComSet passes on to QDMCom.
            /// </summary>
            public Int16 Protocol;
            public String Port;
            public String Speed;
            public String Databit;
            public StopBits Stopbit;
            public Parity Parity;
            public Int16 TimeOut;
            public Int16 Sendwait;
        }

        /// <summary>
        /// Per-channel input scaling, with every array four long as allocated in the constructor
        /// and filled by ParaCheck. It holds the rate limits, display limits, rate span, decimals,
        /// sensor code, DC flag, IDTen value and ℃/℉ flag.
        /// </summary>
        public struct PARASET
        {
            public Single[] DnRate;
            public Single[] UpRate;
            public Single[] DnShow;
            public Single[] UpShow;
            public Single[] InSpan;
            public Int16[] Digit;
            public Int16[] Sensor;
            public bool[] IsDCInput;
            public Int16[] IDTen;
            public bool[] IsCorFInput;
        }

        /// <summary>
        /// Connection state shared across the tool. It is a struct held in the field OCK, so code
        /// writes through OCK directly; a copy taken into a local would not change it.
        /// </summary>
        public struct OCKTYPE
        {
            public COMSET Com;
            public ProtocolParameter Protocol;
            public EPID PID;
            public PARASET UDS;
            /// <summary>
            /// ConnectCnt serves both as the repeat count in ParaCheck and as the device number for
            /// the re-reads in ATEndCheck and the control-allow check.
            /// </summary>
            public int ConnectCnt;
            public int DisplayNumber;
            public int ConnectNo;
            public int MainSelectEqNo;
            public OUTTYPE OutputType;
            public HEATERTYPE HeaterType;
            public INPUTTYPE INputType;
            /// <summary>
            /// Connectdevice maps a grid column minus one to a device index, and SettingProc adds
            /// one to get the device number.
            /// </summary>
            public int[] Connectdevice;
            public bool[] Connectstatusdevice;
        }

        /// <summary>
        /// Parallel arrays describing communication errors by item, channel, device, error kind and
        /// message index.
        /// </summary>
        public struct ComErrorList
        {
            public ushort[] KmkIndex;
            public ushort[] CHIndex;
            public ushort[] neqNoIndex;
            public Ecst[] ErrorIndex;
            public ushort[] MemoStrIndex;
        }

        /// <summary>
        /// Protocol code strings, filled with fixed values by Protocol_Update.
        /// </summary>
        public struct ProtocolParameter
        {
            public string SubCode;      //サブコード
            public string ReadCode;     //リードコード
            public string WriteCode;    //ライトコード
            public string BlkReadCode;  //複数リードコード
            public string BlkWriteCode; //複数ライトコード
            public string Datanum;      //データ数
            public string Bytenum;      //バイト数
            public string FWUpdateReadCode;     //ファームウェア送信リードコード
            public string FWUpdateWriteCode;    //ファームウェア送信ライトコード
            public string BlkFWUpdateWriteCode; //ファームウェア複数送信コード

        }

        /// <summary>
        /// 測定値並び監視スレッド処理開始
        /// </summary>
        public void ThreadReadStart(List<short> RunnEqNoArr, List<ComRWInf> lstReadItems, bool bReadDisp = true, bool ReloadAfterWriteFlg = false)
        {
            // Any running read is aborted first, so at most one read thread is referenced at a
            // time. The old thread's completion handler is detached before it can fire.
            ThreadReadEnd();
            // The main display stays disabled until the completion handler or ThreadReadEnd sets
            // it back.
            MainDispEnable = false;

            _threadRead = new ThreadRead(this);
            // Clearing the abort result makes ThreadReadState report Processing, then End unless
            // this run aborts.
            _bReadAbort = false;
            _threadRead.LoadingDisp = bReadDisp;
            // The device list, item list and reload flag are handed over before the thread is
            // started.
            _threadRead.SetParameter(RunnEqNoArr, lstReadItems, ReloadAfterWriteFlg);
            _threadRead.OnComplete += new EventHandler(_threadRead_OnComplete);
            // Device numbers index the 17-slot error array, so each must be 0..16.
            foreach (short dNo in RunnEqNoArr)
            {
                ComunicationError[dNo] = false;
            }
            _threadRead.ReadStart();
        }

        /// <summary>
        /// 測定値並び監視スレッド処理終わり
        /// </summary>
        public void ThreadReadEnd()
        {
            // Stops a running read without going through the completion handler. The handler is
            // detached before the abort, so _bReadAbort keeps the false set at start and the port
            // is not closed. ThreadReadState therefore reports End, not Abort, after this call.
            if (_threadRead != null)
            {
                _threadRead.OnComplete -= new EventHandler(_threadRead_OnComplete);
                _threadRead.ReadAbort();
                _threadRead = null;
                SubDispUpdateReq = true;
                DispUpdateReq_CH2or4_TorD = true;
                MainDispEnable = true;
                //お取り込みが中断していて、キー操作したら・・・カウントを消す。
                if (_nKeyOpeClearEqNo >= 0)
                {
                    _nKeyOpeClearEqNo = -1;
                }
            }
        }

        /// <summary>
        /// 項目番号から読込リストの種類を取得
        /// </summary>
        /// <param name="sznCom">項目番号</param>
        /// <returns>読込リストの種類</returns>
        public EListType GetEListType(ushort sznCom)
        {
            // Maps an edited item number to the list type that GetItemList expands. Any number not
            // listed gives _OneKmk, a read of that item alone, so the _AllRD set first is always
            // replaced by the switch.
            EListType type = EListType._AllRD;
            switch (sznCom)
            {
                case 0x0004:
                    type = EListType._SeigyoONOFF;
                    break;
                case 0x0007:
                    type = EListType._AutoManuChange;
                    break;
                case 0x0011:
                    type = EListType._Alm1RD;
                    break;
                case 0x0012:
                    type = EListType._Alm2RD;
                    break;
                case 0x0013:
                    type = EListType._Alm3RD;
                    break;
                case 0x0014:
                    type = EListType._Alm4RD;
                    break;
                case 0x002A:
                    type = EListType._InputRD;
                    break;
                case 0x002B:
                    type = EListType._TaniCFRD;
                    break;
                case 0x002C:
                    type = EListType._UpSclRD;
                    break;
                case 0x002D:
                    type = EListType._DnSclRD;
                    break;
                case 0x0038:
                    // For 0x0038, 0x003B, 0x0048 and 0x0059 the grouped type applies unless
                    // RDFStat is _QDMFile, where a single-item read is used. GetItemList has no
                    // case for these four grouped types and returns an empty list for them;
                    // GetDataOffline handles them.
                    type = (RDFStat != ERDFs._QDMFile) ? EListType._EventInType : EListType._OneKmk;
                    break;
                case 0x003B:
                    type = (RDFStat != ERDFs._QDMFile) ? EListType._InputFunc : EListType._OneKmk;
                    break;
                case 0x003E:
                    type = EListType._SeigyoDousa;
                    break;
                case 0x0046:
                    type = EListType._IDTen;
                    break;
                case 0x0048:
                    type = (RDFStat != ERDFs._QDMFile) ? EListType._OutFunc : EListType._OneKmk;
                    break;
                case 0x0059:
                    type = (RDFStat != ERDFs._QDMFile) ? EListType._Expansion : EListType._OneKmk;
                    break;
                default:
                    type = EListType._OneKmk;
                    break;
            }
            return type;
        }

        /// <summary>
        /// Builds the read or write list for a type. Each entry gives a start item nCom, a hundreds
        /// digit, a count DataNo, a timeout and Ch24Flg. CreateDictionary and DictionaryCopy expand
        /// DataNo as consecutive item numbers. One ComRWInf value is reused and added after each
        /// change. Types without a case, such as _EventInType, give an empty list, and only _OneKmk
        /// uses sznCom.
        /// </summary>
        public List<ComRWInf> GetItemList(EListType type, ushort sznCom = 0)
        {
            List<ComRWInf> lstReadItems = new List<ComRWInf>();

            lstReadItems.Clear();
            ComRWInf sReadItems = new ComRWInf();

            switch (type)
            {
                // _AllRD and _OnlineRD share one list of 11 entries. CreateDictionary,
                // DictionaryCopy and DatFileSaveProc all iterate it, so an item added here also
                // gets keys in every value dictionary, and its item numbers must stay below 172.
                case EListType._AllRD:
                case EListType._OnlineRD:
                    sReadItems.nCom = 0x0000;      //測定値モード～#5
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0006;      //自動手動切替コード
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0058;      //通信スタートASW
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 2;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x00ab;      //リード専用通信フラグ
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0062;      //SIFステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0067;      //QDM-ステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x006a;      //入力ステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 2;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0084;      //トレンド用下位
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0089;      //トレンド用温度特性演算
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 3;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x008e;      //トレンド用温度特性演算
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 3;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x009a;      //未接続ステータス
                    sReadItems.hundredsDigit = 0;
                    // 17 consecutive items from 0x009a up to 0x00aa.
                    sReadItems.DataNo = 17;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // Subset of the online list used during download: the same blocks without 0x0006,
                // 0x0058, 0x0062 and 0x009a.
                case EListType._RDWhenDownload:
                    sReadItems.nCom = 0x0000;      //測定値モード～#5
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x00ab;      //リード専用通信フラグ
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0067;      //QDM-ステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x006a;      //入力ステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 2;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0084;      //トレンド用下位
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0089;      //トレンド用温度特性演算
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 3;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x008e;      //トレンド用温度特性演算
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 3;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    break;

                // Three blocks: 0x0006, 0x0058..0x0059 and 0x0062.
                case EListType._WRITEALL:
                    sReadItems.nCom = 0x0006;      //自動手動切替コード
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0058;      //通信スタートASW
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 2;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0062;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    break;

                // Per-item list for a two-channel write. Every entry has DataNo 0, and most items
                // are added once for hundreds digit 1 and once for digit 2, with timeouts of 300
                // or 500. Because DataNo is 0, DictionaryCopy copies nothing for this list.
                case EListType._WRITEALL_QDM1_2CH:
                    // Items 0x002A..0x002C, each for digits 1 and 2, come first and use the longer
                    // 500 timeout.
                    for (ushort bnCom = 0; bnCom < 3; bnCom++)
                    {
                        for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x002A + bnCom));
                            sReadItems.hundredsDigit = iHundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 500;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0004;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0006;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 4; bnCom++)
                    {
                        for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0011 + bnCom));
                            sReadItems.hundredsDigit = iHundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0037;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0038;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 8; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0009 + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort bnCom = 0; bnCom < 21; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0015 + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort bnCom = 0; bnCom < 9; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x002E + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort bnCom = 0; bnCom < 2; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0039 + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    sReadItems.nCom = 0x003B;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 300;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    for (ushort bnCom = 0; bnCom < 2; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x003C + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                    {
                        sReadItems.nCom = 0x003E;
                        sReadItems.hundredsDigit = HundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                    {
                        sReadItems.nCom = 0x003F;
                        sReadItems.hundredsDigit = HundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 8; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0040 + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                    {
                        sReadItems.nCom = 0x0048;
                        sReadItems.hundredsDigit = HundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    // Items 0x0049..0x004C and then 0x004D..0x0051 are added for digit 1 only.
                    for (ushort bnCom = 0; bnCom < 4; bnCom++)
                    {
                        sReadItems.nCom = ((ushort)(0x0049 + bnCom));
                        sReadItems.hundredsDigit = 1;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 5; bnCom++)
                    {
                        sReadItems.nCom = ((ushort)(0x004D + bnCom));
                        sReadItems.hundredsDigit = 1;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    // This loop and the next each add the same entry four times, for 0x0052 and
                    // then 0x0053.
                    for (ushort iCount = 1; iCount <= 4; iCount++)
                    {
                        sReadItems.nCom = 0x0052;
                        sReadItems.hundredsDigit = 1;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort iCount = 1; iCount <= 4; iCount++)
                    {
                        sReadItems.nCom = 0x0053;
                        sReadItems.hundredsDigit = 1;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 4; bnCom++)
                    {
                        for (ushort HundredsDigit = 1; HundredsDigit <= 2; HundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x0054 + bnCom));
                            sReadItems.hundredsDigit = HundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    // The entries with hundreds digit 0 (0x0059, 0x005A, 0x005C..0x005E, 0x0062,
                    // 0x0063 and 0x0058) use the longer 500 timeout.
                    sReadItems.nCom = 0x0059;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 500;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x005A;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 500;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x005B;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 3; bnCom++)
                    {
                        sReadItems.nCom = ((ushort)(0x005C + bnCom));
                        sReadItems.hundredsDigit = 0;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 500;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort bnCom = 0; bnCom < 3; bnCom++)
                    {
                        for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                        {
                            sReadItems.nCom = ((ushort)(0x005F + bnCom));
                            sReadItems.hundredsDigit = iHundredsDigit;
                            sReadItems.DataNo = 0;
                            sReadItems.TimeOut = 300;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }

                    sReadItems.nCom = 0x0062;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 500;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0063;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 500;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0058;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 500;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    // The list ends with 0x0007, 0x0008 and 0x0005 for both digits.
                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0007;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0008;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    for (ushort iHundredsDigit = 1; iHundredsDigit <= 2; iHundredsDigit++)
                    {
                        sReadItems.nCom = 0x0005;
                        sReadItems.hundredsDigit = iHundredsDigit;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 300;
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                // Most keys use digit 1 with DataNo 4 and Ch24Flg false. 0x0049, 0x004d, 0x0052
                // and 0x0053 are instead added twice with DataNo 0 and Ch24Flg true, once for
                // digit 1 and once for digit 3. The same split appears in the scale, unit and
                // IDTen lists.
                case EListType._InputRD:
                    ushort[] InputRD_keys = new ushort[]{0x0004, 0x002a, 0x002c, 0x002d, 0x0052,
                                                         0x0053, 0x0009, 0x000a, 0x000e, 0x0015,
                                                         0x0019, 0x001a, 0x0016, 0x001b, 0x001c,
                                                         0x0017, 0x001d, 0x001e, 0x0018, 0x001f,
                                                         0x0020, 0x0022, 0x0023, 0x0024, 0x0025,
                                                         0x0027, 0x0028, 0x0031, 0x003d, 0x0049,
                                                         0x0061, 0x004d};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < InputRD_keys.Length; i++)
                    {
                        sReadItems.nCom = InputRD_keys[i];
                        if (InputRD_keys[i] == 0x0049 || InputRD_keys[i] == 0x004d
                           || InputRD_keys[i] == 0x0052 || InputRD_keys[i] == 0x0053)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Refresh list for a change of the upper scale 0x002c. _DnSclRD differs only in
                // its first key, 0x002d.
                case EListType._UpSclRD:
                    ushort[] UpSclRD_keys = new ushort[]{
                                                        0x002c,
                                                        0x0022,
                                                        0x0023,
                                                        0x0019,
                                                        0x001a,
                                                        0x001b,
                                                        0x001c,
                                                        0x001d,
                                                        0x001e,
                                                        0x001f,
                                                        0x0020,
                                                        0x0031,
                                                        0x000a,
                                                        0x0049};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < UpSclRD_keys.Length; i++)
                    {
                        sReadItems.nCom = UpSclRD_keys[i];
                        if (UpSclRD_keys[i] == 0x0049)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                case EListType._DnSclRD:
                    ushort[] DnSclRD_keys = new ushort[]{
                                                        0x002d,
                                                        0x0022,
                                                        0x0023,
                                                        0x0019,
                                                        0x001a,
                                                        0x001b,
                                                        0x001c,
                                                        0x001d,
                                                        0x001e,
                                                        0x001f,
                                                        0x0020,
                                                        0x0031,
                                                        0x000a,
                                                        0x0049};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < DnSclRD_keys.Length; i++)
                    {
                        sReadItems.nCom = DnSclRD_keys[i];
                        if (DnSclRD_keys[i] == 0x0049)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                case EListType._TaniCFRD:
                    ushort[] TaniCFRD_keys = new ushort[]{0x002b, 0x002c, 0x002d, 0x0052, 0x0053,
                                                         0x0009, 0x000a, 0x000e, 0x0015, 0x0019,
                                                         0x001a, 0x0016, 0x001b, 0x001c, 0x0017,
                                                         0x001d, 0x001e, 0x0018, 0x001f, 0x0020,
                                                         0x0022, 0x0023, 0x0024, 0x0025, 0x0027,
                                                         0x0028, 0x0031, 0x003d, 0x0049, 0x0061,
                                                         0x004d};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < TaniCFRD_keys.Length; i++)
                    {
                        sReadItems.nCom = TaniCFRD_keys[i];
                        if (TaniCFRD_keys[i] == 0x0049 || TaniCFRD_keys[i] == 0x004d
                            || TaniCFRD_keys[i] == 0x0052 || TaniCFRD_keys[i] == 0x0053)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Each alarm list is the alarm's own item followed by three related items, all at
                // digit 1 with DataNo 4. Alm2 to Alm4 follow with the next item numbers in each
                // group.
                case EListType._Alm1RD:
                    ushort[] Alm1RD_keys = new ushort[]{0x0011, 0x0015, 0x0019, 0x001a};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm1RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm1RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm2RD:
                    ushort[] Alm2RD_keys = new ushort[]{0x0012, 0x0016, 0x001b, 0x001c};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm2RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm2RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm3RD:
                    ushort[] Alm3RD_keys = new ushort[]{0x0013, 0x0017, 0x001d, 0x001e};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm3RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm3RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm4RD:
                    ushort[] Alm4RD_keys = new ushort[]{0x0014, 0x0018, 0x001f, 0x0020};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm4RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm4RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._SeigyoDousa:
                    ushort[] SeigyoDousa_keys = new ushort[]{0x003e, 0x003f, 0x0040, 0x0041, 0x0042};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < SeigyoDousa_keys.Length; i++)
                    {
                        sReadItems.nCom = SeigyoDousa_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                // 0x0046, 0x000b and 0x000c use DataNo 4 at digit 1. 0x004a and 0x004b are added
                // for digits 1 and 3 with Ch24Flg set.
                case EListType._IDTen:
                    ushort[] IDTen_keys = new ushort[] { 0x0046, 0x000b, 0x000c, 0x004a, 0x004b};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < IDTen_keys.Length; i++)
                    {
                        sReadItems.nCom = IDTen_keys[i];
                        if (IDTen_keys[i] == 0x004a || IDTen_keys[i] == 0x004b)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Requested by ATEndCheck when the AT bit drops. 0x000a with DataNo 12 spans
                // 0x000a..0x0015, then 0x0049..0x004b follow for digits 1 and 3, then 0x0005 with
                // DataNo 4.
                case EListType._PID:
                    sReadItems.nCom = 0x000a;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 12;
                    sReadItems.TimeOut = 2000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    for (ushort icount = 0; icount <= 2; icount++)
                    {
                        sReadItems.nCom = (ushort)(0x0049 + icount);
                        sReadItems.hundredsDigit = 1;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 2000;
                        sReadItems.Ch24Flg = true;
                        lstReadItems.Add(sReadItems);
                        sReadItems.nCom = (ushort)(0x0049 + icount);
                        sReadItems.hundredsDigit = 3;
                        sReadItems.DataNo = 0;
                        sReadItems.TimeOut = 2000;
                        sReadItems.Ch24Flg = true;
                        lstReadItems.Add(sReadItems);
                    }

                    sReadItems.nCom = 0x0005;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // _SIF adds the 0x0062 status in front of the 17-item block that _SIFSlave reads
                // on its own.
                case EListType._SIF:
                    sReadItems.nCom = 0x0062;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 1;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x009a;
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 17;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                case EListType._SIFSlave:
                    sReadItems.nCom = 0x009a;      //未接続ステータス
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 17;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // After an auto/manual change, items 0x0008 and 0x0005 are re-read with DataNo 4.
                case EListType._AutoManuChange:
                    sReadItems.nCom = 0x0008;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);

                    sReadItems.nCom = 0x0005;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                case EListType._SeigyoONOFF:
                    sReadItems.nCom = 0x0005;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // A single block, 0x0004 at digit 1 with DataNo 4, read by the control-allow
                // check.
                case EListType._ControlAllowProbihite:
                    sReadItems.nCom = 0x0004;
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 1000;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // The only type that uses sznCom; with the default of 0 it reads item 0x0000.
                case EListType._OneKmk:
                    sReadItems.hundredsDigit = 0;
                    sReadItems.DataNo = 0;
                    sReadItems.TimeOut = 250;
                    sReadItems.nCom = sznCom;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;
            }
            return lstReadItems;
        }

        /// <summary>
        /// Prints a hard copy of the form passed as sender. The form is forced topmost, repainted
        /// and captured with Alt+PrintScreen, and the image is taken from the clipboard. An A4
        /// landscape document is then offered in a print dialog and a preview. Any exception is
        /// reported in a message box titled with the method name.
        /// </summary>
        public void Printset(object sender)
        {
            try
            {
                // Anything other than a Form returns without doing anything.
                var form = sender as Form;
                if (form == null)
                {
                    return;
                }
                bool bTopMost = form.TopMost;
                form.TopMost = true;//←なぜか True にしないとハードコピーできない

                //アクティブウィンドウのハードコピー
                form.Refresh();
                // The short pause gives the repaint time to finish before the keystroke captures
                // the window.
                System.Threading.Thread.Sleep(40);
                // Alt plus PrintScreen copies only the active window to the clipboard, replacing
                // whatever it held.
                SendKeys.SendWait(@"%{PRTSC}");

                form.TopMost = bTopMost;
                System.Threading.Thread.Sleep(100);

                // Cleared first so an image from an earlier call is never printed when this
                // capture fails. Without a clipboard bitmap the method ends silently.
                _printScreen = null;

                if (Clipboard.ContainsImage())
                {
                    _printScreen = Clipboard.GetData(DataFormats.Bitmap) as Image;
                }
                if (_printScreen == null)
                {
                    return;
                }

                //プリンタドキュメントを作る
                using (PrintDocument doc = new PrintDocument())
                {

                    // The A4 size is applied only if the printer lists one; otherwise the
                    // printer's default paper stays.
                    doc.DefaultPageSettings.Landscape = true;
                    foreach (PaperSize ps in doc.PrinterSettings.PaperSizes)
                    {
                        if (ps.Kind == PaperKind.A4)
                        {
                            doc.PrinterSettings.DefaultPageSettings.PaperSize = ps;
                            break;
                        }
                    }

                    //ドキュメントの余白を設定
                    doc.DefaultPageSettings.Margins.Top = 20;
                    // Margins are in hundredths of an inch, so 20 is 0.2 inch and the left margin
                    // of 30 is 0.3 inch.
                    doc.DefaultPageSettings.Margins.Bottom = 20;
                    doc.DefaultPageSettings.Margins.Left = 30;
                    doc.DefaultPageSettings.Margins.Right = 20;

                    // The dialog offers only all pages. Current page, page ranges and selection
                    // are switched off, and the range is pinned to page 1 through MAX_PAGE_COUNT.
                    using (PrintDialog dlg = new PrintDialog())
                    {
                        dlg.Document = doc;
                        dlg.AllowCurrentPage = false;
                        dlg.AllowSomePages = false;
                        dlg.AllowSelection = false;
                        dlg.PrinterSettings.MinimumPage = 1;
                        dlg.PrinterSettings.MaximumPage = MAX_PAGE_COUNT;
                        dlg.PrinterSettings.FromPage = 1;
                        dlg.PrinterSettings.ToPage = 1;

                        dlg.UseEXDialog = true;

                        // Cancel ends the job before any page counter is set or the preview opens.
                        if (dlg.ShowDialog(form) != DialogResult.OK)
                        {
                            return;
                        }

                        // Sets the starting page for doc_PrintPage. With all pages chosen this is
                        // page 1, and the document range is 1 to 1.
                        switch (dlg.PrinterSettings.PrintRange)
                        {
                            case PrintRange.AllPages:
                                _pageNumber = 1;
                                doc.PrinterSettings.FromPage = 1;
                                doc.PrinterSettings.ToPage = 1;
                                break;

                            case PrintRange.CurrentPage:
                                _pageNumber = 1;
                                doc.PrinterSettings.FromPage = 1;
                                doc.PrinterSettings.ToPage = 1;
                                break;

                            case PrintRange.Selection:
                                _pageNumber = 2;
                                doc.PrinterSettings.FromPage = 2;
                                doc.PrinterSettings.ToPage = 3;
                                break;

                            case PrintRange.SomePages:
                                _pageNumber = dlg.PrinterSettings.FromPage;
                                break;
                        }
                    }

                    // Copy counting restarts at 1 for each job.
                    _copyNumber = 1;

                    //PrintPageイベントハンドラを追加
                    //Graphics.DrawImageで印刷画像を描画
                    doc.PrintPage += new PrintPageEventHandler(doc_PrintPage);

                    //印刷プレビューダイアログを開く
                    using (PrintPreviewDialog preview = new PrintPreviewDialog())
                    {
                        preview.Document = doc;
                        preview.StartPosition = FormStartPosition.CenterScreen;
                        preview.Size = new System.Drawing.Size(40, 60);
                        preview.ShowIcon = false;
                        // The preview renders pages by raising PrintPage, so the handler must
                        // already be attached when ShowDialog runs; it is detached after the
                        // dialog closes.
                        preview.ShowDialog(form);
                    }

                    //PrintPageイベントハンドラを削除
                    doc.PrintPage -= new PrintPageEventHandler(doc_PrintPage);
                }
            }
            catch (Exception ex)
            {
                string sMes = ex.Message;
                MessageBox.Show(sMes, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Draws the whole captured image scaled into a 1024 by 768 area placed 80 units right and
        /// 30 units down, then decides whether another page follows. DrawImage takes the
        /// destination first, so the rectangle named src is where the image goes, and
        /// DistRectangle, the full image size in pixels, is the source area.
        /// </summary>
        void doc_PrintPage(object sender, PrintPageEventArgs e)
        {
            System.Drawing.Rectangle DistRectangle = new System.Drawing.Rectangle(0, 0, _printScreen.Width, _printScreen.Height);

            //1024 x 768 に自動で貼り付けてくれる
            System.Drawing.Rectangle src = new System.Drawing.Rectangle(80, 30, 1024, 768);

            // High-quality bilinear filtering smooths the scaling from screen size to the fixed
            // print area.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            e.Graphics.DrawImage(_printScreen, src, DistRectangle, GraphicsUnit.Pixel);

            // Collated output finishes every page of a copy before starting the next copy;
            // uncollated output prints every copy of a page before moving on. With one page and
            // Copies = 2, both branches draw twice: the first call sets HasMorePages and counts
            // copy 2, and the second call ends the job.
            if (e.PageSettings.PrinterSettings.Collate == true)
            {
                if (_pageNumber < e.PageSettings.PrinterSettings.ToPage)
                {
                    e.HasMorePages = true;
                    _pageNumber++;
                }
                else
                {
                    if (_copyNumber < e.PageSettings.PrinterSettings.Copies)
                    {
                        e.HasMorePages = true;
                        _pageNumber = e.PageSettings.PrinterSettings.FromPage;
                        _copyNumber++;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
            }
            else
            {

                // Uncollated: repeat the current page until all copies are done, then reset the
                // copy count and move to the next page.
                if (_copyNumber < e.PageSettings.PrinterSettings.Copies)
                {
                    e.HasMorePages = true;
                    _copyNumber++;
                }
                else
                {
                    if (_pageNumber < e.PageSettings.PrinterSettings.ToPage)
                    {
                        e.HasMorePages = true;
                        _copyNumber = 1;
                        _pageNumber++;
                    }
                    else
                    {
                        e.HasMorePages = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shutdown sequence: settings are saved first, then periodic reading is stopped, then both
        /// communication objects are closed and dropped. An exception at any step skips the
        /// remaining steps and is shown in a message box.
        /// </summary>
        public void Monitor_end()
        {
            try
            {
                this.SystemXML.Write();

                ThreadRegularReadingEnd();

                // Each object is set to null after closing, so a second call skips it.
                if (QDMCom != null)
                {
                    QDMCom.PortClose();
                    QDMCom = null;
                }

                if (DataUpdateCom != null)
                {
                    DataUpdateCom.PortClose();
                    DataUpdateCom = null;
                }
            }
            catch (Exception ex)
            {
                string sMes = ex.Message;
                MessageBox.Show(sMes, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 入力パラメータの確認
        /// </summary>
        /// <param name="nCHNo">CHNo（0始まり）</param>
        public void ParaCheck(int nCHNo)
        {
            // Rebuilds OCK.UDS for one zero-based channel from DataRD. It takes the sensor code
            // from 0x002A and the ℃/℉ flag from 0x002B, decides decimals and DC input from the
            // code or item 0x0088, then sets rate and display limits. Keys use nCHNo + 1 as the
            // hundreds digit and device 1. The body repeats per OCK.ConnectCnt, so with a count of
            // zero nothing is updated. Errors are shown in a message box.
            try
            {
                bool bDCInput = false;
                string Key = string.Empty;
                string KeyUpScale = string.Empty;
                string KeyDnScale = string.Empty;
                short sDigit = 0;

                for (int i = 0; i < OCK.ConnectCnt; i++)
                {
                    //入力種類
                    Key = Common.GetDicKey(0x002A, nCHNo + 1, 1);
                    short sSensor = DataRD[Key];
                    OCK.UDS.Sensor[nCHNo] = sSensor;

                    //℃/℉
                    Key = Common.GetDicKey(0x002B, nCHNo + 1, 1);
                    short sTani = DataRD[Key];
                    if (sTani == 0)
                    {
                        OCK.UDS.IsCorFInput[nCHNo] = false;
                    }
                    else
                    {
                        OCK.UDS.IsCorFInput[nCHNo] = true;
                    }

                    KeyUpScale = Common.GetDicKey(0x002C, nCHNo + 1, 1);
                    KeyDnScale = Common.GetDicKey(0x002D, nCHNo + 1, 1);

                    Key = Common.GetDicKey(0x0088, nCHNo + 1, 1);
                    // When item 0x0088 is 0 the sensor code decides: codes 1, 7 and 11 get one
                    // decimal, 12 to 14 count as DC input, and the others get none. Any nonzero
                    // 0x0088 forces DC input with no decimals.
                    if (DataRD[Key] == 0)
                    {
                        switch (sSensor)
                        {
                            case 1:
                            case 7:
                            case 11:
                                sDigit = 1;
                                bDCInput = false;
                                break;
                            case 12:
                            case 13:
                            case 14:
                                sDigit = 0;
                                bDCInput = true;
                                break;
                            default:
                                sDigit = 0;
                                bDCInput = false;
                                break;
                        }
                    }
                    else
                    {
                        sDigit = 0;
                        bDCInput = true;
                    }

                    // Non-DC channels take four table values starting at sSensor * 4. For sensor 1
                    // in ℃ that is entries 4..7 of inpSens_C: DnRate -2000, UpRate 4000, DnShow
                    // -2060, UpShow 4500, giving an InSpan of 6000. A non-DC code above 11 indexes
                    // past the 48-entry tables, and the catch shows that as a message.
                    if (!bDCInput)
                    {
                        if (sTani == 0)
                        {
                            OCK.UDS.DnRate[nCHNo] = inpSens_C[sSensor * 4];
                            OCK.UDS.UpRate[nCHNo] = inpSens_C[sSensor * 4 + 1];
                            OCK.UDS.DnShow[nCHNo] = inpSens_C[sSensor * 4 + 2];
                            OCK.UDS.UpShow[nCHNo] = inpSens_C[sSensor * 4 + 3];
                        }
                        else
                        {
                            OCK.UDS.DnRate[nCHNo] = inpSens_F[sSensor * 4];
                            OCK.UDS.UpRate[nCHNo] = inpSens_F[sSensor * 4 + 1];
                            OCK.UDS.DnShow[nCHNo] = inpSens_F[sSensor * 4 + 2];
                            OCK.UDS.UpShow[nCHNo] = inpSens_F[sSensor * 4 + 3];
                        }
                    }
                    else
                    {
                        // DC channels use the fixed DC rates and widen the channel's own scale.
                        // With upper scale 1000 and lower scale 0 the span is 1000, so DnShow
                        // becomes 0 - 1000/100 = -10 and UpShow 1000 + 1000/10 = 1100. Both
                        // divisions are integer divisions.
                        OCK.UDS.DnRate[nCHNo] = inpSens_DC[0];
                        OCK.UDS.UpRate[nCHNo] = inpSens_DC[1];
                        short sUpScale = DataRD[KeyUpScale];
                        short sDnScale = DataRD[KeyDnScale];
                        // The difference is cast back to short, so scales more than 32767 apart
                        // wrap around.
                        short sSpan = (short)(sUpScale - sDnScale);
                        OCK.UDS.DnShow[nCHNo] = sDnScale - sSpan / 100;
                        OCK.UDS.UpShow[nCHNo] = sUpScale + sSpan / 10;
                    }

                    OCK.UDS.IsDCInput[nCHNo] = bDCInput;
                    OCK.UDS.Digit[nCHNo] = sDigit;
                    // InSpan is the rate span, which MakeRange and GetEVTRange use as the limit
                    // for deviation-type settings.
                    OCK.UDS.InSpan[nCHNo] = OCK.UDS.UpRate[nCHNo] - OCK.UDS.DnRate[nCHNo];

                    Key = Common.GetDicKey(0x0046, nCHNo + 1, 1);
                    OCK.UDS.IDTen[nCHNo] = DataRD[Key];
                }
            }
            catch (Exception ex)
            {
                string sMes = ex.Message;
                MessageBox.Show(sMes, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 定期読込スレッド開始
        /// </summary>
        public void ThreadRegularReadingStart()
        {
            // The previous reader is told to end before the new one is created and started.
            ThreadRegularReadingEnd();
            _threadRegularReading = new ThreadRegularReading(this);
            _threadRegularReading.ProcStart();
        }

        /// <summary>
        /// 定期読込スレッド終了
        /// </summary>
        public void ThreadRegularReadingEnd()
        {
            // The reference is kept after ProcEnd, so a second call runs ProcEnd again on the same
            // object.
            if (_threadRegularReading != null)
            {
                _threadRegularReading.ProcEnd();
            }
        }

        /// <summary>
        /// Parses a string of 0 and 1 digits as a base-2 number; any other character throws
        /// FormatException.
        /// </summary>
        public long BinToDec(string Value)
        {
            return Convert.ToInt64(Value, 2);
        }

        /// <summary>
        /// Returns base-2 text without leading zeros. Zero gives "0", and a negative value gives
        /// its 64-digit two's-complement form.
        /// </summary>
        public string DecToBin(long Value)
        {
            return Convert.ToString(Value, 2);
        }

        /// <summary>
        /// Builds a new binary string from the digits API.Mid returns from position n + 1 and
        /// appends n zeros. When the binary text has n + 1 digits or fewer, the result is 0.
        /// </summary>
        public long RollLeft(long Value, byte n)
        {
            string szBin = null;
            long lResult = 0L;
            szBin = DecToBin(Value);
            if (n + 1 < szBin.Length)
            {
                szBin = API.Mid(szBin, n + 1) + new string('0', n);
                lResult = BinToDec(szBin);
            }
            return lResult;
        }

        /// <summary>
        /// A right shift done on binary text: the last n digits are cut off and the rest is parsed
        /// back. For 0x0300, "1100000000" loses 8 digits and leaves "11", which is 3. When n is at
        /// least the digit count the result is 0, and n = 0 returns the value unchanged.
        /// </summary>
        public long RollRight(long Value, byte n)
        {
            string szBin = null;
            long lResult = 0L;
            szBin = DecToBin(Value);
            if (n < szBin.Length)
            {
                szBin = szBin.Substring(0, szBin.Length - n);
                lResult = BinToDec(szBin);
            }
            return lResult;
        }

        /// <summary>
        /// 表示用文字列の作成
        /// </summary>
        public string MakeText(int nCHNo, ushort nCom, int szhundredsDigit, int nEqNo = 1)
        {
            // Formats one stored value for display. Keys flagged empty show a single space. Items
            // whose bits 8..12 are zero and that carry BIT.B13 show minutes and seconds.
            // Everything else is scaled by the decimal count from GetDigit.
            string szText = null;
            short sDigit = 0;
            string Key = Common.GetDicKey(nCom, szhundredsDigit, nEqNo);
            short sValue = DataRD[Key];
            if (DataEmpty[Key])
            {
                return " ";
            }

            // Bits 8..12 of the item's Com_Sbt word; any nonzero value skips the time format.
            long lRangeType = RollRight(Com_Sbt[nCom] & 0x1F00, 8);
            if (lRangeType == 0 && (Com_Sbt[nCom] & BIT.B13) == BIT.B13)
            {
                //時間表示（分：秒）
                if (sValue < 0)
                {
                    szText = "----";
                }
                else
                {
                    // A value of 125 becomes "02:05", and a negative value shows "----".
                    szText = string.Format("{0:00}:{1:00}", sValue / 60, sValue % 60);
                }
                return szText;
            }

            // nCHNo is a one-based channel, and GetDigit indexes OCK.UDS with nCHNo - 1 for its
            // channel-dependent rules.
            sDigit = GetDigit(nEqNo, nCHNo, nCom);
            szText = MakeDigit(sValue, sDigit);
            return szText;
        }

        /// <summary>
        /// 上位・下位ワードから表示用文字列の作成
        /// </summary>
        public string MakeTextForHighLowByte(int nCHNo, ushort nCom_high, ushort nCom_low, int szhundredsDigit, int neqNo)
        {
            // Joins two stored 16-bit words into one unsigned 32-bit number. Only the high word's
            // empty flag is checked.
            string KeyHigh = Common.GetDicKey(nCom_high, szhundredsDigit, neqNo);
            string KeyLow = Common.GetDicKey(nCom_low, szhundredsDigit, neqNo);
            if (DataEmpty[KeyHigh])
            {
                return " ";
            }
            ushort uHigh = (ushort)DataRD[KeyHigh];
            ushort uLow = (ushort)DataRD[KeyLow];
            // Both words are reinterpreted as unsigned first, so high 1 and low -1 (65535) give
            // 131071.
            return (uHigh * 65536u + uLow).ToString();
        }

        /// <summary>
        /// バージョン表示用文字列の作成
        /// </summary>
        public string MakeTextToHexVersion(ushort nCom, int neqNo)
        {
            // Formats a version word as one digit, a point and two digits, based on the
            // four-character hex text of the value. The character API.Mid picks at position 2
            // becomes the leading digit. The last two hex characters, converted to a number and
            // padded to two places, follow the point.
            string Key = Common.GetDicKey(nCom, 0, neqNo);
            if (DataEmpty[Key])
            {
                return " ";
            }
            short sValue = DataRD[Key];
            string szHex = API.ShortToHex(sValue, 4);
            szHex = API.Right("0" + API.ConvHexToInt(API.Mid(szHex, 2, 1)), 1) + "." + API.Right("00" + API.ConvHexToInt(API.Right(szHex, 2)), 2);
            return szHex;
        }

        /// <summary>
        /// 年月表示用文字列の作成
        /// </summary>
        public string MakeTextToHexYearMonth(ushort nCom, int neqNo)
        {
            string Key = Common.GetDicKey(nCom, 0, neqNo);
            if (DataEmpty[Key])
            {
                return " ";
            }
            short sValue = DataRD[Key];
            // Year and month are shown as the raw four-character hex text of the stored word,
            // without conversion.
            return API.ShortToHex(sValue, 4);
        }

        /// <summary>
        /// 小数点位置に合わせた文字列の作成
        /// </summary>
        public string MakeDigit(short sValue, short sDigit)
        {
            // Divides by 10 to the power of sDigit and formats with exactly that many decimals in
            // the current culture: 1234 with 1 gives "123.4", and -5 with 2 gives "-0.05". Digit
            // counts outside 0..4 return an empty string.
            string szText = string.Empty;
            double dValue = sValue / Math.Pow(10d, sDigit);
            switch (sDigit)
            {
                case 0:
                    szText = string.Format("{0:F0}", dValue);
                    break;
                case 1:
                    szText = string.Format("{0:F1}", dValue);
                    break;
                case 2:
                    szText = string.Format("{0:F2}", dValue);
                    break;
                case 3:
                    szText = string.Format("{0:F3}", dValue);
                    break;
                case 4:
                    szText = string.Format("{0:F4}", dValue);
                    break;
            }
            return szText;
        }

        /// <summary>
        /// 小数点位置の取得
        /// </summary>
        public short GetDigit(int nEqNo, int nCHNo, int nCom)
        {
            // Decides the number of decimals for an item on a one-based channel. The low three
            // bits of Com_Sbt give 1, 2 or 3 directly, and 5 follows the channel's IDTen. 4
            // combines the range type in bits 3..7 with the channel's sensor code and DC flag. Any
            // other value gives 0.
            short sDigit = 0;
            // A RollRight by 0 returns the masked value unchanged, so this is simply bits 0..2.
            long lDigitType = RollRight(Com_Sbt[nCom] & 0x0007, 0);
            switch (lDigitType)
            {
                case 1:
                    sDigit = 1;
                    break;
                case 2:
                    sDigit = 2;
                    break;
                case 3:
                    sDigit = 3;
                    break;
                case 4:
                    {
                        // These are the same range-type bits that MakeRange switches on.
                        long lRangeType = RollRight(Com_Sbt[nCom] & 0x00F8, 3);
                        short sSensor;
                        switch (lRangeType)
                        {
                            case 3:
                            case 23:
                                // Range types 3 and 23: DC input always shows two decimals.
                                // Otherwise sensors 1, 7 and 11 show one, 12..14 show two, and the
                                // rest none.
                                if (OCK.UDS.IsDCInput[nCHNo - 1])
                                {
                                    sDigit = 2;
                                    break;
                                }
                                sSensor = OCK.UDS.Sensor[nCHNo - 1];
                                if (sSensor == 1 || sSensor == 7 || sSensor == 11)
                                {
                                    sDigit = 1;
                                }
                                else if (sSensor >= 12 && sSensor <= 14)
                                {
                                    sDigit = 2;
                                }
                                else
                                {
                                    sDigit = 0;
                                }
                                break;
                            // Type 9 shows one decimal only for sensors 1, 7 and 11 on non-DC
                            // channels.
                            case 9:
                                if (OCK.UDS.IsDCInput[nCHNo - 1])
                                {
                                    sDigit = 0;
                                    break;
                                }
                                sSensor = OCK.UDS.Sensor[nCHNo - 1];
                                if (sSensor == 1 || sSensor == 7 || sSensor == 11)
                                {
                                    sDigit = 1;
                                }
                                else
                                {
                                    sDigit = 0;
                                }
                                break;
                            // Types 6 and 24 use the channel's own Digit for DC input and sensors
                            // 12..14, and one decimal otherwise. Type 16 gives 0 for DC and
                            // sensors 12..14 and 1 otherwise.
                            case 6:
                            case 24:
                                if (OCK.UDS.IsDCInput[nCHNo - 1])
                                {
                                    sDigit = OCK.UDS.Digit[nCHNo - 1];
                                    break;
                                }
                                sSensor = OCK.UDS.Sensor[nCHNo - 1];
                                if (sSensor >= 12 && sSensor <= 14)
                                {
                                    sDigit = OCK.UDS.Digit[nCHNo - 1];
                                }
                                else
                                {
                                    sDigit = 1;
                                }
                                break;
                            case 16:
                                if (OCK.UDS.IsDCInput[nCHNo - 1])
                                {
                                    sDigit = 0;
                                    break;
                                }
                                sSensor = OCK.UDS.Sensor[nCHNo - 1];
                                if (sSensor >= 12 && sSensor <= 14)
                                {
                                    sDigit = 0;
                                }
                                else
                                {
                                    sDigit = 1;
                                }
                                break;
                            // Other range types take the channel's Digit, which ParaCheck set to 1
                            // for sensors 1, 7 and 11 and to 0 otherwise.
                            default:
                                sDigit = OCK.UDS.Digit[nCHNo - 1];
                                break;
                        }
                    }
                    break;
                // IDTen 0 gives whole numbers; any other value gives one decimal.
                case 5:
                    if (OCK.UDS.IDTen[nCHNo - 1] == 0)
                    {
                        sDigit = 0;
                    }
                    else
                    {
                        sDigit = 1;
                    }
                    break;
                default:
                    sDigit = 0;
                    break;
            }
            return sDigit;
        }

        /// <summary>
        /// 単位文字列の作成
        /// </summary>
        public string MakeUnit(int nEqNo, int nCHNo, ushort nCom)
        {
            // Chooses the unit text from the item's Com_Tbt. Kind 0 has no unit, kind 1 depends on
            // the channel's input, and kind 3 picks by unit number; any other kind returns an
            // empty string. The ℃/℉ choice reads item 0x002B of the one-based channel nCHNo on
            // device 1.
            string szUnit = string.Empty;
            // Unit number from bits 3..6: for example 0x0038 masks to 0x0038 and shifts right by 3
            // to 7.
            long lUnitNo = RollRight(Com_Tbt[nCom] & 0x0078, 3);
            int nUnitKind = Com_Tbt[nCom] & 0x0007;
            short sSensor;

            switch (nUnitKind)
            {
                case 0:
                    szUnit = string.Empty;
                    break;
                // Kind 1: DC input and sensors 12..14 show tani000 only for unit number 1. Sensors
                // 0..11 show tani008 or tani009 depending on item 0x002B. Other sensor codes leave
                // the unit empty.
                case 1:
                    if (OCK.UDS.IsDCInput[nCHNo - 1])
                    {
                        szUnit = (lUnitNo == 1) ? Resources.tani000 : "";
                        break;
                    }
                    sSensor = OCK.UDS.Sensor[nCHNo - 1];
                    if (sSensor >= 0 && sSensor <= 11)
                    {
                        if (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0)
                        {
                            szUnit = Resources.tani008;
                        }
                        else
                        {
                            szUnit = Resources.tani009;
                        }
                    }
                    else if (sSensor >= 12 && sSensor <= 14)
                    {
                        szUnit = (lUnitNo == 1) ? Resources.tani000 : "";
                    }
                    break;
                // Kind 3 maps unit numbers 1..6, 9, 10, 12 and 13 to fixed resources, and 7 to an
                // input-dependent pair. Unlisted numbers give an empty string.
                case 3:
                    switch (lUnitNo)
                    {
                        case 1:
                            szUnit = Resources.tani000;
                            break;
                        case 2:
                            szUnit = Resources.tani001;
                            break;
                        case 3:
                            szUnit = Resources.tani002;
                            break;
                        case 4:
                            szUnit = Resources.tani003;
                            break;
                        case 5:
                            szUnit = Resources.tani004;
                            break;
                        case 6:
                            szUnit = Resources.tani005;
                            break;
                        // Unit 7 uses tani015 for DC input and sensors 12..14, and tani006 or
                        // tani007 for sensors 0..11 depending on item 0x002B.
                        case 7:
                            if (OCK.UDS.IsDCInput[nCHNo - 1])
                            {
                                szUnit = Resources.tani015;
                                break;
                            }
                            sSensor = OCK.UDS.Sensor[nCHNo - 1];
                            if (sSensor >= 0 && sSensor <= 11)
                            {
                                if (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0)
                                {
                                    szUnit = Resources.tani006;
                                }
                                else
                                {
                                    szUnit = Resources.tani007;
                                }
                            }
                            else if (sSensor >= 12 && sSensor <= 14)
                            {
                                szUnit = Resources.tani015;
                            }
                            break;
                        case 9:
                            szUnit = Resources.tani008;
                            break;
                        case 10:
                            szUnit = Resources.tani009;
                            break;
                        case 12:
                            szUnit = Resources.tani011;
                            break;
                        case 13:
                            szUnit = Resources.tani016;
                            break;
                    }
                    break;
            }
            return szUnit;
        }

        /// <summary>
        /// 設定範囲の作成
        /// </summary>
        public RANGE MakeRange(int nEqNo, int nCHNo, ushort nCom)
        {
            // Builds the allowed Upper and Lower for an item on a one-based channel from its range
            // type (bits 3..7 of Com_Sbt), and fills Digit from GetDigit. Limits come from the
            // item table, from live DataRD values of related items, or from OCK.UDS, so ParaCheck
            // must have run for the channel. Types 10..13 are handed to GetEVTRange, and types
            // without a case keep 0 for both limits.
            RANGE range = default(RANGE);
            float fUpper = 0f;
            float fLower = 0f;
            short sSensor;
            long lRangeType = RollRight(Com_Sbt[nCom] & 0x00F8, 3);

            switch (lRangeType)
            {
                // Types 0 and 1 use the table minimum and maximum from the dat file.
                case 0:
                case 1:
                    fUpper = Com_Max[nCom];
                    fLower = Com_Min[nCom];
                    break;
                // Type 2 is bounded by the channel's current upper and lower scale items, 0x002C
                // and 0x002D.
                case 2:
                    fUpper = DataRD[Common.GetDicKey(0x002C, nCHNo, 1)];
                    fLower = DataRD[Common.GetDicKey(0x002D, nCHNo, 1)];
                    break;
                // Type 3: DC input or sensor codes above 11 allow 10..10000. Otherwise the range
                // is 1 up to the channel's rate span, for example 1..6000 for the ℃ sensor-1 case
                // traced in ParaCheck.
                case 3:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = 10000f;
                        fLower = 10f;
                    }
                    else
                    {
                        fUpper = OCK.UDS.InSpan[nCHNo - 1];
                        fLower = 1f;
                    }
                    break;
                // Types 4 and 5 allow up to 3600 when item 0x0046 is 0 and up to 20000 otherwise.
                // For type 4 the lower limit becomes 1 when item 0x003E is 2, the same condition
                // under which GetDataOffline raises zero values of 0x000B and 0x004A to 1.
                case 4:
                    fUpper = (DataRD[Common.GetDicKey(0x0046, nCHNo, 1)] == 0) ? 3600f : 20000f;
                    fLower = (DataRD[Common.GetDicKey(0x003E, nCHNo, 1)] == 2) ? 1f : 0f;
                    break;
                case 5:
                    fUpper = (DataRD[Common.GetDicKey(0x0046, nCHNo, 1)] == 0) ? 3600f : 20000f;
                    fLower = 0f;
                    break;
                // Types 6 and 9 share the upper limit: 10000 for DC input, sensors above 11 or ℃,
                // and 18000 only for sensors 0..11 in ℉. Type 6 starts at 1 and type 9 at 0.
                case 6:
                case 9:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11
                        || DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0)
                    {
                        fUpper = 10000f;
                    }
                    else
                    {
                        fUpper = 18000f;
                    }
                    fLower = (lRangeType == 6) ? 1f : 0f;
                    break;
                // Type 7 runs from the current value of item 0x0010 up to 1000, or 1050 when the
                // channel's output type is 4..9. Type 8 takes its upper limit from item 0x000F and
                // its lower limit from the same band test, -50 or 0.
                case 7:
                    if (OutPutTypeFlag[nCHNo - 1] >= 4 && OutPutTypeFlag[nCHNo - 1] <= 9)
                    {
                        fUpper = 1050f;
                    }
                    else
                    {
                        fUpper = 1000f;
                    }
                    fLower = DataRD[Common.GetDicKey(0x0010, nCHNo, 1)];
                    break;
                case 8:
                    fUpper = DataRD[Common.GetDicKey(0x000F, nCHNo, 1)];
                    if (OutPutTypeFlag[nCHNo - 1] >= 4 && OutPutTypeFlag[nCHNo - 1] <= 9)
                    {
                        fLower = -50f;
                    }
                    else
                    {
                        fLower = 0f;
                    }
                    break;
                // Types 10..13 take their limits from the event type stored in items
                // 0x0011..0x0014 of the channel and return at once, so their Digit comes from
                // OCK.UDS rather than GetDigit.
                case 10:
                    return GetEVTRange(nEqNo, nCHNo, DataRD[Common.GetDicKey(0x0011, nCHNo, 1)]);
                case 11:
                    return GetEVTRange(nEqNo, nCHNo, DataRD[Common.GetDicKey(0x0012, nCHNo, 1)]);
                case 12:
                    return GetEVTRange(nEqNo, nCHNo, DataRD[Common.GetDicKey(0x0013, nCHNo, 1)]);
                case 13:
                    return GetEVTRange(nEqNo, nCHNo, DataRD[Common.GetDicKey(0x0014, nCHNo, 1)]);
                // Type 14 depends only on HeaterTypeFlag: 2 or 4 allow 0..1000, anything else
                // 0..200.
                case 14:
                    if (HeaterTypeFlag == 2 || HeaterTypeFlag == 4)
                    {
                        fUpper = 1000f;
                    }
                    else
                    {
                        fUpper = 200f;
                    }
                    fLower = 0f;
                    break;
                // Type 15 allows 0..1500 for DC input and sensors 12..14. Sensors 1, 7 and 11 get
                // 1500 in ℃ or 2700 in ℉, and the others 150 or 270.
                case 15:
                    if (OCK.UDS.IsDCInput[nCHNo - 1])
                    {
                        fUpper = 1500f;
                    }
                    else
                    {
                        sSensor = OCK.UDS.Sensor[nCHNo - 1];
                        if (sSensor >= 12 && sSensor <= 14)
                        {
                            fUpper = 1500f;
                        }
                        else if (sSensor == 1 || sSensor == 7 || sSensor == 11)
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 1500f : 2700f;
                        }
                        else
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 150f : 270f;
                        }
                    }
                    fLower = 0f;
                    break;
                // Types 16 and 24 are symmetric at ±1000, widened to ±1800 only for non-DC sensors
                // 0..11 in ℉.
                case 16:
                case 24:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11
                        || DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0)
                    {
                        fUpper = 1000f;
                        fLower = -1000f;
                    }
                    else
                    {
                        fUpper = 1800f;
                        fLower = -1800f;
                    }
                    break;
                // Type 19 runs from the current lower scale 0x002D up to the channel's UpRate, and
                // type 20 from DnRate up to the current upper scale 0x002C.
                case 19:
                    fUpper = OCK.UDS.UpRate[nCHNo - 1];
                    fLower = DataRD[Common.GetDicKey(0x002D, nCHNo, 1)];
                    break;
                case 20:
                    fUpper = DataRD[Common.GetDicKey(0x002C, nCHNo, 1)];
                    fLower = OCK.UDS.DnRate[nCHNo - 1];
                    break;
                // Type 21 allows 0..50 for DC input. Sensors 1, 7 and 11 get 500 or 900, and the
                // others 50 or 90, depending on item 0x002B.
                case 21:
                    if (OCK.UDS.IsDCInput[nCHNo - 1])
                    {
                        fUpper = 50f;
                    }
                    else
                    {
                        sSensor = OCK.UDS.Sensor[nCHNo - 1];
                        if (sSensor == 1 || sSensor == 7 || sSensor == 11)
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 500f : 900f;
                        }
                        else
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 50f : 90f;
                        }
                    }
                    fLower = 0f;
                    break;
                // Type 22 starts at 1. Its upper limit is 10000 for DC input and sensors above 11.
                // Sensors 1, 7 and 11 get 10000 in ℃ or 18000 in ℉, and the others 1000 or 1800.
                case 22:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = 10000f;
                    }
                    else
                    {
                        sSensor = OCK.UDS.Sensor[nCHNo - 1];
                        if (sSensor == 1 || sSensor == 7 || sSensor == 11)
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 10000f : 18000f;
                        }
                        else
                        {
                            fUpper = (DataRD[Common.GetDicKey(0x002B, nCHNo, 1)] == 0) ? 1000f : 1800f;
                        }
                    }
                    fLower = 1f;
                    break;
                // Type 23 matches type 3 except that the lower limit is 0 in both branches.
                case 23:
                    fLower = 0f;
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = 10000f;
                    }
                    else
                    {
                        fUpper = OCK.UDS.InSpan[nCHNo - 1];
                    }
                    break;
                case 25:
                    // Type 25 on channel 1 or 3 looks at the following channel's output type.
                    // OutPutTypeFlag is zero-based, so index nCHNo is the next channel: channel 1
                    // reads entry 1, which belongs to channel 2. Channels 2 and 4 always get 1000,
                    // and the lower limit is item 0x0050. A channel number outside 1..4 leaves the
                    // upper limit at 0.
                    if (nCHNo == CH2No || nCHNo == CH4No)
                    {
                        fUpper = 1000f;
                    }
                    else if (nCHNo == CH1No || nCHNo == CH3No)
                    {
                        //対になるCHの出力種類で判定
                        if (OutPutTypeFlag[nCHNo] >= 4 && OutPutTypeFlag[nCHNo] <= 9)
                        {
                            fUpper = 1050f;
                        }
                        else
                        {
                            fUpper = 1000f;
                        }
                    }
                    fLower = DataRD[Common.GetDicKey(0x0050, nCHNo, 1)];
                    break;
                // Type 26 takes its upper limit from item 0x004F. It allows -50 only on channels 1
                // and 3 whose following channel has an output type of 4..9.
                case 26:
                    fUpper = DataRD[Common.GetDicKey(0x004F, nCHNo, 1)];
                    if ((nCHNo == CH1No || nCHNo == CH3No) && OutPutTypeFlag[nCHNo] >= 4 && OutPutTypeFlag[nCHNo] <= 9)
                    {
                        fLower = -50f;
                    }
                    else
                    {
                        fLower = 0f;
                    }
                    break;
                // Types 27 and 28 work like 19 and 20 but pair with items 0x0053 and 0x0052.
                case 27:
                    fUpper = OCK.UDS.UpRate[nCHNo - 1];
                    fLower = DataRD[Common.GetDicKey(0x0053, nCHNo, 1)];
                    break;
                case 28:
                    fUpper = DataRD[Common.GetDicKey(0x0052, nCHNo, 1)];
                    fLower = OCK.UDS.DnRate[nCHNo - 1];
                    break;
                // Type 29 allows up to 10 percent of the rate span, so a span of 6000 gives
                // 0..600.
                case 29:
                    fUpper = OCK.UDS.InSpan[nCHNo - 1] * 10f / 100f;
                    fLower = 0f;
                    break;
            }

            range.Upper = fUpper;
            range.Lower = fLower;
            range.Digit = GetDigit(nEqNo, nCHNo, nCom);
            return range;
        }

        /// <summary>
        /// イベント種類による設定範囲の作成
        /// </summary>
        private RANGE GetEVTRange(int nEqNo, int nCHNo, short sEVTType)
        {
            // Gives limits for event settings by event type, read from the channel's alarm type
            // item. DC input and sensors above 11 use the current scale items 0x002C and 0x002D;
            // other inputs use the rate values in OCK.UDS. Event types without a case give 0..0.
            RANGE range = default(RANGE);
            float fUpper = 0f;
            float fLower = 0f;
            float fUpScale = DataRD[Common.GetDicKey(0x002C, nCHNo, 1)];
            float fDnScale = DataRD[Common.GetDicKey(0x002D, nCHNo, 1)];

            switch (sEVTType)
            {
                // Types 0, 1, 2, 7 and 8 are symmetric around zero. Scales 0..1000 give
                // -1000..1000, and a rate span of 6000 gives -6000..6000.
                case 0:
                case 1:
                case 2:
                case 7:
                case 8:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = fUpScale - fDnScale;
                        fLower = -(fUpScale - fDnScale);
                    }
                    else
                    {
                        fUpper = OCK.UDS.InSpan[nCHNo - 1];
                        fLower = -OCK.UDS.InSpan[nCHNo - 1];
                    }
                    break;
                // Types 3, 4 and 9..12 run from 0 up to the same span.
                case 3:
                case 4:
                case 9:
                case 10:
                case 11:
                case 12:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = fUpScale - fDnScale;
                    }
                    else
                    {
                        fUpper = OCK.UDS.InSpan[nCHNo - 1];
                    }
                    fLower = 0f;
                    break;
                // Types 5 and 6 are absolute values bounded by the scale itself or by the sensor's
                // rate limits.
                case 5:
                case 6:
                    if (OCK.UDS.IsDCInput[nCHNo - 1] || OCK.UDS.Sensor[nCHNo - 1] > 11)
                    {
                        fUpper = fUpScale;
                        fLower = fDnScale;
                    }
                    else
                    {
                        fUpper = OCK.UDS.UpRate[nCHNo - 1];
                        fLower = OCK.UDS.DnRate[nCHNo - 1];
                    }
                    break;
            }

            range.Upper = fUpper;
            range.Lower = fLower;
            // Digit is the channel's display decimals, not the per-item rule from GetDigit.
            range.Digit = OCK.UDS.Digit[nCHNo - 1];
            return range;
        }

        /// <summary>
        /// 上位・下位ワードの32bit値をテンキーで設定
        /// </summary>
        public void SettingProcHighLowUnit32Value(ushort nCom, int CHNo, Control owner)
        {
            // Opens the ten-key dialog for a 32-bit value stored as two items: the high word at
            // nCom and the low word at nCom + 1, with the channel as hundreds digit on device 1.
            // The item and channel travel in Tag1 and Tag2 so tenkey_SettingChanged can write them
            // back. The dialog is modal and is disposed once it closes.
            GarlaVo.TenKey.Tenkey tenkey;
            GarlaVo.TenKey.Tenkey.SettingEventHandler handler = new GarlaVo.TenKey.Tenkey.SettingEventHandler(tenkey_SettingChanged);
            GarlaVo.TenKey.TenKeyDataInfor dataInfor = new GarlaVo.TenKey.TenKeyDataInfor();
            dataInfor.Title = Resources.SettingDisp_000_formSettingDisp;
            dataInfor.DispMpde = GarlaVo.TenKey.EDispMode.Integer;
            dataInfor.DecimalPoint = 0;

            string KeyHigh = Common.GetDicKey(nCom, CHNo, 1);
            string KeyLow = Common.GetDicKey((ushort)(nCom + 1), CHNo, 1);
            ushort uHigh = (ushort)DataRD[KeyHigh];
            ushort uLow = (ushort)DataRD[KeyLow];
            // High 1 and low 4464 are shown as 70000.
            uint uValue = uHigh * 65536u + uLow;

            dataInfor.Tag1 = nCom;
            dataInfor.Tag2 = CHNo;
            dataInfor.CurrentValue = uValue;
            // The limits span the whole unsigned 32-bit range.
            dataInfor.HighLimit = uint.MaxValue;
            dataInfor.LowLimit = 0d;

            tenkey = new GarlaVo.TenKey.Tenkey(this, dataInfor);
            tenkey.SettingChanged += handler;
            tenkey.ShowDialog();
            tenkey.Dispose();
        }

        /// <summary>
        /// Writes the value entered in the ten-key dialog back as two words, high first. It writes
        /// only when the value changed, the data set is _QDMFile and the item is 0x0094 or 0x0096;
        /// otherwise nothing happens. Exceptions are swallowed.
        /// </summary>
        private void tenkey_SettingChanged(object sender, GarlaVo.TenKey.SettingChangeEventArgs e)
        {
            try
            {
                if (e.ResultOk)
                {
                    uint uNewValue = (uint)e.dataInfor.NewValue;
                    ushort nCom = (ushort)e.dataInfor.Tag1;
                    ushort nCHNo = (ushort)e.dataInfor.Tag2;
                    ushort nDataNo = 1;
                    // The device number comes from OCK.ConnectNo, not from the dialog tags.
                    int nEqNo = OCK.ConnectNo;

                    if ((uint)e.dataInfor.CurrentValue != uNewValue && RDFStat == ERDFs._QDMFile)
                    {
                        if (nCom == 0x0094 || nCom == 0x0096)
                        {
                            // For 70000 the high word is 1 and the low word is 4464, which is
                            // 0x1170.
                            uint uHigh = uNewValue / 65536u;
                            uint uLow = uNewValue % 65536u;

                            //上位ワード
                            string szData = API.Right("0000" + API.ToHex(uHigh, 4), 4);
                            Sendcomm.OneItemWrite(nEqNo, nCom, nDataNo, nCHNo, 0, szData, true);

                            //下位ワード
                            szData = API.Right("0000" + API.ToHex(uLow, 4), 4);
                            // The low word goes to the next item number, mirroring how
                            // SettingProcHighLowUnit32Value read it.
                            Sendcomm.OneItemWrite(nEqNo, (ushort)(nCom + 1), nDataNo, nCHNo, 0, szData, true);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// グリッドセルの設定値の変更
        /// </summary>
        public void SettingProc(int nEqNo, int RowNo, int ColNo, Control owner)
        {
            // Opens the value dialog for a grid cell; the item number comes from the selected node
            // and the row. DataRD is snapshotted into DataTemporary, then replaced from the
            // dictionary matching RDFStat, so the dialog works on that data set. With _QDMFile no
            // source is copied. Cancel restores the snapshot, and OK keeps DataRD as the dialog
            // left it. Either way the sub display is flagged for redraw.
            ushort nCom = (ushort)GetComNoFromDatagridviewcell(SelectedNodeNo, RowNo, ColNo);
            string Key = Common.GetDicKey(nCom, 0, nEqNo);

            formSettingDisp form = new formSettingDisp(this);
            form.DispMode = formSettingDisp.EDispMode.VALUE;
            // Connectdevice is indexed by column minus one, so column 0 is not valid here.
            form.EqNo = OCK.Connectdevice[ColNo - 1] + 1;
            form.nCom = nCom;

            // The copies use the _AllRD list, so only its items are saved and restored, and each
            // key must exist in both dictionaries.
            DictionaryCopy(DataRD, DataTemporary, GetItemList(EListType._AllRD));
            switch (RDFStat)
            {
                case ERDFs._CopyData:
                    DictionaryCopy(DataCopy, DataRD, GetItemList(EListType._AllRD));
                    break;
                case ERDFs._ReadFile:
                    DictionaryCopy(DataRead, DataRD, GetItemList(EListType._AllRD));
                    break;
                case ERDFs._ScreenSettingValue:
                    DictionaryCopy(DataScreenSetting, DataRD, GetItemList(EListType._AllRD));
                    break;
                case ERDFs._NoneFile:
                    DictionaryCopy(DataDefaut, DataRD, GetItemList(EListType._AllRD));
                    break;
            }

            form.CurrentValue = DataRD[Key];
            DialogResult result = form.ShowDialog(owner);
            if (result == DialogResult.Cancel)
            {
                DictionaryCopy(DataTemporary, DataRD, GetItemList(EListType._AllRD));
                SubDispUpdateReq = true;
                return;
            }
            SubDispUpdateReq = true;
        }

        /// <summary>
        /// COM設定情報の読込
        /// </summary>
        public void LoadComSet(short protocol, string Port, string Speed, Parity Parity, string Databit, StopBits Stopbit, short Timeout, short Sendwait)
        {
            // Applies serial settings to QDMCom, assigning only the values that differ. A port
            // change closes the port first. The port is always closed at the end, and
            // ComPortHandle is set true.
            try
            {
                if (QDMCom.SelectProtocol != protocol)
                    QDMCom.SelectProtocol = protocol;

                if (QDMCom.Parity != Parity)
                    QDMCom.Parity = Parity;

                if (QDMCom.BaudRate != Speed)
                    QDMCom.BaudRate = Speed;

                if (QDMCom.DataBit != Databit)
                    QDMCom.DataBit = Databit;

                if (QDMCom.StopBit != Stopbit)
                    QDMCom.StopBit = Stopbit;

                QDMCom.TimeOut = Timeout;

                QDMCom.Sendwait = Sendwait;

                if (QDMCom.Port != Port)
                {
                    QDMCom.PortClose();
                    QDMCom.Port = Port;
                }
                QDMCom.PortClose();
                ComPortHandle = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
                // On error the Visual Basic error number is checked. For 8012 the port is opened
                // and closed once before ComPortHandle is set true again. Other errors are
                // swallowed and leave ComPortHandle as it was.
                if (Information.Err().Number == 8012)
                {
                    ComPortHandle = false;

                    QDMCom.PortOpen();
                    QDMCom.PortClose();
                    ComPortHandle = true;
                }
            }
        }

        public void Protocol_Update(bool USBFlg = false)
        {
            // Sets every protocol code string to a fixed value. Read, write and block write use
            // 03, 06 and 10, the same function codes ComErrMk accepts in replies.
            OCK.Protocol.SubCode = "";
            OCK.Protocol.ReadCode = "03";
            OCK.Protocol.WriteCode = "06";
            OCK.Protocol.BlkReadCode = "03";
            OCK.Protocol.BlkWriteCode = "10";
            OCK.Protocol.Datanum = "0001";
            OCK.Protocol.Bytenum = "02";
            OCK.Protocol.FWUpdateReadCode = "20";
            OCK.Protocol.FWUpdateWriteCode = "50";
            OCK.Protocol.BlkFWUpdateWriteCode = "54";
        }


        /// <summary>
        /// Mon1 リードキャンセル
        /// </summary>
        /// <param name="nEqNo">QDM機器No</param>
        public void ReadCancel(Int32 nEqNo, EListType itemlist = EListType._OnlineRD)
        {
            // Runs one read while blocking the caller. It starts the read, then sleeps 100 ms and
            // pumps window messages until the thread leaves Processing. If the read aborted or an
            // upload error was flagged, the tool drops back to offline with no data set.
            UploadComunicationError = false;
            ThreadReadStart(new List<Int16> { (Int16)nEqNo }, GetItemList(itemlist));
            while (ThreadReadState == EThreadState.Processing)
            {
                Thread.Sleep(100);
                Application.DoEvents();

            }
            if (ThreadReadState == EThreadState.Abort || UploadComunicationError == true)
            {
                UploadComunicationError = false;
                ReadStat = false;
                RDFStat = ERDFs._NoneFile;
                OnlineStat = OnlineStatus._Offline;
            }
        }

        /// <summary>
        /// COMポートのハンドル状態を取得
        /// </summary>
        /// <returns>true:COMポートあり</returns>
        public bool ComHandleChk(string szSetPort)
        {
            // Makes an exact, case-sensitive match against the port names the system reports. A
            // found port returns true without touching ComPortHandle; a missing one clears it.
            string[] szPort = SerialPort.GetPortNames();           //＋＋COMポートの存在チェック 

            foreach (string port in szPort)
            {
                if (szSetPort == port)
                {
                    return true;
                }
            }

            ComPortHandle = false;
            return false;	//	COMポート未登録
        }

        /// <summary>
        /// エラーチェックリターン用
        /// </summary>
        /// <param name="nEqNo">機器No</param>
        /// <param name="szRecv">返信データ</param>
        /// <returns>エラーメッセージ</returns>
        public Ecst ComErrMk(Int32 nEqNo, String szRecv)
        {
            nEqNo = Math.Max(1, nEqNo);
            // Five two-character reply codes packed into one string, so IndexOf gives 0, 2, 4, 6
            // or 8 and (index + 2) / 2 maps them to 1..5. A code not found gives -1, which maps to
            // 0 and falls to the default.
            const string sCheckitem = "01" + "02" + "03" + "11" + "12";
            String sRecvHex = null;             //仮設定用
            String sErrCode = null;             //機器アドレス
            String sFuncCode = null;             //機能コード
            // The checks apply only when SelectProtocol is 3; for any other protocol the result
            // stays _OK.
            Ecst bReturn = Ecst._OK;

            //-- ERROR CHK -----------------//
            if (QDMCom.SelectProtocol == 3)
            {
                if (szRecv == null || szRecv == "")		//通信エラーが発生した場合
                {
                    bReturn = Ecst._NonRespon;
                }
                else if (szRecv.Length < 5)           //フォーマット
                {
                    bReturn = Ecst._NG;
                }
                else
                {
                    // Each character becomes two upper-case hex digits, so byte n of the reply
                    // sits at hex offset 2n, and the function code is the second byte at offset 2.
                    sRecvHex = "";
                    char[] chars = szRecv.ToCharArray();
                    foreach (char c in chars)
                    {
                        int intValue = Convert.ToInt32(c);
                        sRecvHex += String.Format("{0:X2}", intValue);
                    }

                    sFuncCode = sRecvHex.Substring(2, 2);
                    switch (sFuncCode)
                    {
                        case "":
                        case " ":
                            bReturn = Ecst._NonRespon;
                            break;
                        // 03 for reads and 06 or 10 for writes are normal replies.
                        case "03":                   //Read
                            bReturn = Ecst._OK;
                            break;

                        case "06":
                        case "10":                  //Write
                            bReturn = Ecst._OK;
                            break;
                        //ERROR
                        case "83":
                        // An error reply carries the request code with 0x80 added (0x83, 0x86 or
                        // 0x90) and the error code in the third byte. For example 02 is found at
                        // index 2, and (2 + 2) / 2 = 2 gives _NonItem.
                        case "86":
                        case "90":
                            sErrCode = sRecvHex.Substring(4, 2);
                            switch ((sCheckitem.IndexOf(sErrCode) + 2) / 2)
                            {
                                case 1: bReturn = Ecst._NonCmd;                //未定義機能
                                    break;
                                case 2: bReturn = Ecst._NonItem;               //アドレス不良
                                    break;
                                case 3: bReturn = Ecst._OutRange;
                                    break;
                                case 4: bReturn = Ecst._ATStat;
                                    break;
                                case 5: bReturn = Ecst._KeyStat;
                                    break;
                                default: bReturn = Ecst._NG;
                                    break;
                            }
                            break;
                        default:
                            bReturn = Ecst._NG;
                            break;

                    }
                }
            }

            // The key-state error is announced to the user with a beep and a message before the
            // value is returned.
            if (bReturn == Ecst._KeyStat)
            {
                System.Media.SystemSounds.Beep.Play();
                MessageBox.Show(Resources.msg039, Resources.msg000, MessageBoxButtons.OK);
            }

            return bReturn;
        }
       
        /// <summary>
        /// 項目番号から百の位の番号の取得
        /// </summary>
        /// <param name="ComNo">項目番号</param>
        /// <param name="ColNo">列番号</param>
        /// <returns>百の位の番号</returns>
        public int GetHundredDigitFromDatagridviewcell(UInt16 ComNo, int ColNo)
        {
            // Items with per-channel values return the column number as hundreds digit, and
            // device-wide items return 0. Numbers above 0x0099 match no range and return 0.
            int hundredsDigit = 0;
            if (ComNo <= 0x0003)
            {
                hundredsDigit = 0;
            }
            else if ((0x0004 <= ComNo) && (ComNo <= 0x0057))
            {
                hundredsDigit = ColNo;
            }
            else if ((0x0058 <= ComNo) && (ComNo <= 0x005a))
            {
                hundredsDigit = 0;
            }
            else if (ComNo == 0x005b)
            {
                hundredsDigit = ColNo;
            }
            else if ((0x005c <= ComNo) && (ComNo <= 0x005e))
            {
                hundredsDigit = 0;
            }
            else if ((0x005f <= ComNo) && (ComNo <= 0x0061))
            {
                hundredsDigit = ColNo;
            }
            else if ((0x0062 <= ComNo) && (ComNo <= 0x0063))
            {
                hundredsDigit = 0;
            }
            else if ((0x0064 <= ComNo) && (ComNo <= 0x0088))
            {
                hundredsDigit = ColNo;
            }
            else if ((0x0089 <= ComNo) && (ComNo <= 0x0091))
            {
                hundredsDigit = 0;
            }
            else if ((0x0092 <= ComNo) && (ComNo <= 0x0097))
            {
                hundredsDigit = ColNo;
            }
            else if ((0x0098 <= ComNo) && (ComNo <= 0x0099))
            {
                hundredsDigit = 0;
            }
            return hundredsDigit;
        }

        /// <summary>
        /// 項目番号から選択項目の辞書キー用の文字列の２行目部分の文字列を取得
        /// </summary>
        /// <param name="nCom">項目番号</param>
        /// <returns></returns>
        public string GetResourceSelectTextFromComNo(ushort nCom)
        {
            // Resource key prefixes for items shown as selection lists; any other item returns an
            // empty string.
            string strOut = "";
            switch (nCom)
            {
                case 0x0005:    //AT動作
                    strOut = "Select_Main_AT_";
                    break;
                case 0x0007:    //AUTO/MANU切り替え
                    strOut = "Select_Main_AutoManu_";
                    break;
                case 0x0038:    //EV入力設定(全CH共通)
                    strOut = "Select_Main_EventInType_";
                    break;
                case 0x003b:    //入力機能(全CH共通)
                    strOut = "Select_Main_InputFunc_";
                    break;
                case 0x003e:    //PIDタイプ
                    strOut = "Select_Main_PIDType_";
                    break;
                case 0x0048:    //出力機能
                    strOut = "Select_Main_OutFunc_";
                    break;
                case 0x0059:    //拡張通信機器
                    strOut = "Select_Main_Expansion_";
                    break;

            }

            return strOut;
        }

        /// <summary>
        /// グリッドセルから、項目番号の取得
        /// </summary>
        /// <param name="NodeNo">ノード番号</param>
        /// <param name="RowNo">行番号</param>
        /// <param name="ColNo">列番号</param>
        /// <returns>項目番号</returns>
        public int GetComNoFromDatagridviewcell(int NodeNo, int RowNo, int ColNo)
        {
            // Maps a grid node and row to an item number; node 1 ignores the row. Unknown
            // combinations return 0. GroupNodekmkNo holds the row count of each node.
            int nCom = 0;
            switch (NodeNo)
            {
                case 0:
                    switch (RowNo)
                    {
                        case 0:         //測定値モードOperation mode
                            nCom = 0x0067;
                            break;
                        case 1:         //入力 Input 1
                            nCom = 0x006A;
                            break;
                        case 2:         //出力 Control output
                            nCom = 0x006B;
                            break;
                    }
                    break;
                case 1:                 //自動手動切替コードAutomatic/manual switching code
                    nCom = 0x0006;
                    break;
                case 2:
                    switch (RowNo)
                    {
                        case 0:
                            nCom = 0x0059;
                            break;
                        case 1:
                            nCom = 0x0062;
                            break;
                    }
                    break;
                case 3: //リード専用通信フラグRead only communication flag
                    switch (RowNo)
                    {
                        case 0:     
                            nCom = 0x0058;//専用通信フラグ
                            break;
                    }
                    break;
                case 4:
                    switch (RowNo)
                    {

                        case 0:         //トレンド用下位CHトレンド用下位
                            nCom = 0x0084;
                            break;
                        case 1:         //モニタ用トレンド演算データ
                            nCom = 0x0089;
                            break;
                        case 2:         //未使用通信エリア#1
                            nCom = 0x008A;
                            break;
                        case 3:         //未使用通信エリア#2
                            nCom = 0x008B;
                            break;
                        case 4:         //モニタ用トレンド演算データ
                            nCom = 0x008e;
                            break;
                        case 5:         //未使用通信エリア#1
                            nCom = 0x008f;
                            break;
                        case 6:         //未使用通信エリア#2
                            nCom = 0x0090;
                            break;
                    }
                    break;
            }
            return nCom;
        }

        /// <summary>
        /// QDMからデータ全てOffLine取込 WriteRAMへの書込み処理
        /// </summary>
        public void GetDataOffline(EListType type, int nCHNo, ushort sznCom = 0)
        {
            // Resets one channel's on-screen values after a change of the item named by the list
            // type. Defaults and derived limits go into DataScreenSetting, and each is mirrored
            // into DataRD and DataTemporary. nCHNo is one-based: it is the hundreds digit of the
            // keys, and nCHNo - 1 indexes OCK.UDS.
            List<ComRWInf> lstReadItems = new List<ComRWInf>();

            lstReadItems.Clear();
            ComRWInf sReadItems = new ComRWInf();

            switch (type)
            {
                // After an input type change, the control item 0x0004 and the alarm items return
                // to table defaults. The scale pairs 0x002C/0x002D and 0x0052/0x0053 take the
                // channel's UpRate and DnRate, so ParaCheck must already reflect the new input.
                case EListType._InputRD:
                    DataScreenSetting[Common.GetDicKey(0x0004, nCHNo, 1)] = Com_Skc[0x0004];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0004, nCHNo, 1));

                    // The float rates are cast to Int16, dropping any fraction.
                    DataScreenSetting[Common.GetDicKey(0x002C, nCHNo, 1)] = (Int16)OCK.UDS.UpRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x002C, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x002D, nCHNo, 1)] = (Int16)OCK.UDS.DnRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x002D, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0052, nCHNo, 1)] = (Int16)OCK.UDS.UpRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0052, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0053, nCHNo, 1)] = (Int16)OCK.UDS.DnRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0053, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0009, nCHNo, 1)] = Com_Skc[0x0009];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0009, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0019, nCHNo, 1)] = Com_Skc[0x0019];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0019, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001a, nCHNo, 1)] = Com_Skc[0x001a];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001a, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001b, nCHNo, 1)] = Com_Skc[0x001b];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001b, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001c, nCHNo, 1)] = Com_Skc[0x001c];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001c, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001d, nCHNo, 1)] = Com_Skc[0x001d];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001d, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001e, nCHNo, 1)] = Com_Skc[0x001e];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001e, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001f, nCHNo, 1)] = Com_Skc[0x001f];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001f, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0020, nCHNo, 1)] = Com_Skc[0x0020];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0020, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0022, nCHNo, 1)] = Com_Skc[0x0022];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0022, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0023, nCHNo, 1)] = Com_Skc[0x0023];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0023, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0024, nCHNo, 1)] = Com_Skc[0x0024];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0024, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0025, nCHNo, 1)] = Com_Skc[0x0025];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0025, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0027, nCHNo, 1)] = Com_Skc[0x0027];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0027, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0028, nCHNo, 1)] = Com_Skc[0x0028];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0028, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x003d, nCHNo, 1)] = Com_Skc[0x003d];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x003d, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0061, nCHNo, 1)] = Com_Skc[0x0061];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0061, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000A, nCHNo, 1)] = (Int16)250;
                        DataScreenSetting[Common.GetDicKey(0x0049, nCHNo, 1)] = (Int16)250;
                    }
                    // For DC input, 0x000A and 0x0049 are set to 250 first; for other inputs the
                    // copy carries whatever DataScreenSetting already held.
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000A, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0049, nCHNo, 1));

                    // 0x000E, 0x004D and 0x0015..0x0018 become 10 for DC input, 18 when item
                    // 0x002B is 1, and 10 otherwise.
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)10;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)10;
                    }
                    else if (DataScreenSetting[Common.GetDicKey(0x002B, nCHNo, 1)] == 1)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)18;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)18;
                    }
                    else
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)10;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)10;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000E, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x004D, nCHNo, 1));

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0015, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0016, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0017, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0018, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        // 0x0031 is set to 20 only for DC input, and its current value is mirrored
                        // either way.
                        DataScreenSetting[Common.GetDicKey(0x0031, nCHNo, 1)] = (Int16)20;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0031, nCHNo, 1));

                    ushort[] InputRD_keys = new ushort[]{0x002a, 0x002c, 0x002d, 0x0052, 0x0053,
                                                         0x0009, 0x000a, 0x000e, 0x004d, 0x0015,
                                                         0x0019, 0x001a, 0x0016, 0x001b, 0x001c,
                                                         0x0017, 0x001d, 0x001e, 0x0018, 0x001f,
                                                         0x0020, 0x0022, 0x0023, 0x0024, 0x0025,
                                                         0x0027, 0x0028, 0x0031, 0x003d, 0x0049,
                                                         0x0061};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < InputRD_keys.Length; i++)
                    {
                        sReadItems.nCom = InputRD_keys[i];
                        if (InputRD_keys[i] == 0x0049 || InputRD_keys[i] == 0x004d
                           || InputRD_keys[i] == 0x0052 || InputRD_keys[i] == 0x0053)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Upper and lower scale changes reset the related items 0x0019..0x0020 and
                // 0x0022..0x0023 to defaults. They then apply the same DC-only overrides for
                // 0x000A, 0x0049 and 0x0031.
                case EListType._UpSclRD:

                    DataScreenSetting[Common.GetDicKey(0x0022, nCHNo, 1)] = Com_Skc[0x0022];
                    DataScreenSetting[Common.GetDicKey(0x0023, nCHNo, 1)] = Com_Skc[0x0023];

                    DataScreenSetting[Common.GetDicKey(0x0019, nCHNo, 1)] = Com_Skc[0x0019];
                    DataScreenSetting[Common.GetDicKey(0x001a, nCHNo, 1)] = Com_Skc[0x001a];
                    DataScreenSetting[Common.GetDicKey(0x001b, nCHNo, 1)] = Com_Skc[0x001b];
                    DataScreenSetting[Common.GetDicKey(0x001c, nCHNo, 1)] = Com_Skc[0x001c];
                    DataScreenSetting[Common.GetDicKey(0x001d, nCHNo, 1)] = Com_Skc[0x001d];
                    DataScreenSetting[Common.GetDicKey(0x001e, nCHNo, 1)] = Com_Skc[0x001e];
                    DataScreenSetting[Common.GetDicKey(0x001f, nCHNo, 1)] = Com_Skc[0x001f];
                    DataScreenSetting[Common.GetDicKey(0x0020, nCHNo, 1)] = Com_Skc[0x0020];

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0022, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0023, nCHNo, 1));

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0019, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001a, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001b, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001c, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001d, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001e, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001f, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0020, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000A, nCHNo, 1)] = (Int16)250;
                        DataScreenSetting[Common.GetDicKey(0x0049, nCHNo, 1)] = (Int16)250;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000A, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0049, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x0031, nCHNo, 1)] = (Int16)20;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0031, nCHNo, 1));

                    ushort[] UpSclRD_keys = new ushort[]{0x002c,
                                                        0x0022,
                                                        0x0023,
                                                        0x0019,
                                                        0x001a,
                                                        0x001b,
                                                        0x001c,
                                                        0x001d,
                                                        0x001e,
                                                        0x001f,
                                                        0x0020,
                                                        0x0031,
                                                        0x000a,
                                                        0x0049};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < UpSclRD_keys.Length; i++)
                    {
                        sReadItems.nCom = UpSclRD_keys[i];
                        if (UpSclRD_keys[i] == 0x0049)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Same resets as the upper-scale case.
                case EListType._DnSclRD:
                    DataScreenSetting[Common.GetDicKey(0x0022, nCHNo, 1)] = Com_Skc[0x0022];
                    DataScreenSetting[Common.GetDicKey(0x0023, nCHNo, 1)] = Com_Skc[0x0023];

                    DataScreenSetting[Common.GetDicKey(0x0019, nCHNo, 1)] = Com_Skc[0x0019];
                    DataScreenSetting[Common.GetDicKey(0x001a, nCHNo, 1)] = Com_Skc[0x001a];
                    DataScreenSetting[Common.GetDicKey(0x001b, nCHNo, 1)] = Com_Skc[0x001b];
                    DataScreenSetting[Common.GetDicKey(0x001c, nCHNo, 1)] = Com_Skc[0x001c];
                    DataScreenSetting[Common.GetDicKey(0x001d, nCHNo, 1)] = Com_Skc[0x001d];
                    DataScreenSetting[Common.GetDicKey(0x001e, nCHNo, 1)] = Com_Skc[0x001e];
                    DataScreenSetting[Common.GetDicKey(0x001f, nCHNo, 1)] = Com_Skc[0x001f];
                    DataScreenSetting[Common.GetDicKey(0x0020, nCHNo, 1)] = Com_Skc[0x0020];

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0022, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0023, nCHNo, 1));

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0019, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001a, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001b, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001c, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001d, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001e, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001f, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0020, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000A, nCHNo, 1)] = (Int16)250;
                        DataScreenSetting[Common.GetDicKey(0x0049, nCHNo, 1)] = (Int16)250;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000A, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0049, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x0031, nCHNo, 1)] = (Int16)20;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0031, nCHNo, 1));

                    ushort[] DnSclRD_keys = new ushort[]{0x002d,
                                                        0x0022,
                                                        0x0023,
                                                        0x0019,
                                                        0x001a,
                                                        0x001b,
                                                        0x001c,
                                                        0x001d,
                                                        0x001e,
                                                        0x001f,
                                                        0x0020,
                                                        0x0031,
                                                        0x000a,
                                                        0x0049};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < DnSclRD_keys.Length; i++)
                    {
                        sReadItems.nCom = DnSclRD_keys[i];
                        if (DnSclRD_keys[i] == 0x0049)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // A unit change combines the input-type reset with a default for 0x0049, which DC
                // input then overrides with 250.
                case EListType._TaniCFRD:
                    DataScreenSetting[Common.GetDicKey(0x002C, nCHNo, 1)] = (Int16)OCK.UDS.UpRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x002C, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x002D, nCHNo, 1)] = (Int16)OCK.UDS.DnRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x002D, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0052, nCHNo, 1)] = (Int16)OCK.UDS.UpRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0052, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0053, nCHNo, 1)] = (Int16)OCK.UDS.DnRate[nCHNo - 1];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0053, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0009, nCHNo, 1)] = Com_Skc[0x0009];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0009, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0019, nCHNo, 1)] = Com_Skc[0x0019];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0019, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001a, nCHNo, 1)] = Com_Skc[0x001a];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001a, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001b, nCHNo, 1)] = Com_Skc[0x001b];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001b, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001c, nCHNo, 1)] = Com_Skc[0x001c];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001c, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001d, nCHNo, 1)] = Com_Skc[0x001d];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001d, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001e, nCHNo, 1)] = Com_Skc[0x001e];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001e, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x001f, nCHNo, 1)] = Com_Skc[0x001f];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001f, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0020, nCHNo, 1)] = Com_Skc[0x0020];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0020, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0022, nCHNo, 1)] = Com_Skc[0x0022];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0022, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0023, nCHNo, 1)] = Com_Skc[0x0023];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0023, nCHNo, 1));

                    DataScreenSetting[Common.GetDicKey(0x0024, nCHNo, 1)] = Com_Skc[0x0024];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0024, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0025, nCHNo, 1)] = Com_Skc[0x0025];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0025, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0027, nCHNo, 1)] = Com_Skc[0x0027];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0027, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0028, nCHNo, 1)] = Com_Skc[0x0028];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0028, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x003d, nCHNo, 1)] = Com_Skc[0x003d];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x003d, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0049, nCHNo, 1)] = Com_Skc[0x0049];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0049, nCHNo, 1));
                    DataScreenSetting[Common.GetDicKey(0x0061, nCHNo, 1)] = Com_Skc[0x0061];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0061, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000A, nCHNo, 1)] = (Int16)250;
                        DataScreenSetting[Common.GetDicKey(0x0049, nCHNo, 1)] = (Int16)250;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000A, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0049, nCHNo, 1));

                    // Unlike the input-type case, 18 is used only for sensors 0..11 in ℉, and
                    // sensors above 11 get 10.
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)10;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)10;
                    }
                    else if (OCK.UDS.Sensor[nCHNo - 1] <= 11 && DataScreenSetting[Common.GetDicKey(0x002B, nCHNo, 1)] == 1)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)18;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)18;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)18;
                    }
                    else
                    {
                        DataScreenSetting[Common.GetDicKey(0x000E, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x004D, nCHNo, 1)] = (Int16)10;

                        DataScreenSetting[Common.GetDicKey(0x0015, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0016, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0017, nCHNo, 1)] = (Int16)10;
                        DataScreenSetting[Common.GetDicKey(0x0018, nCHNo, 1)] = (Int16)10;
                    }

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000E, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x004D, nCHNo, 1));

                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0015, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0016, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0017, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0018, nCHNo, 1));

                    //DC入力時は入力タイプ、入力下限、入力上限をリフレッシュしないように
                    if (OCK.UDS.IsDCInput[nCHNo - 1] == true)
                    {
                        DataScreenSetting[Common.GetDicKey(0x0031, nCHNo, 1)] = (Int16)20;
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0031, nCHNo, 1));

                    ushort[] TaniCFRD_keys = new ushort[]{0x002a, 0x002c, 0x002d, 0x0052, 0x0053,
                                                         0x0009, 0x000a, 0x000e, 0x004d, 0x0015, 0x0019,
                                                         0x001a, 0x0016, 0x001b, 0x001c, 0x0017,
                                                         0x001d, 0x001e, 0x0018, 0x001f, 0x0020,
                                                         0x0022, 0x0023, 0x0024, 0x0025, 0x0027,
                                                         0x0028, 0x0031, 0x003d, 0x0049, 0x0061};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < TaniCFRD_keys.Length; i++)
                    {
                        sReadItems.nCom = TaniCFRD_keys[i];
                        if (TaniCFRD_keys[i] == 0x0049 || TaniCFRD_keys[i] == 0x004d
                            || TaniCFRD_keys[i] == 0x0052 || TaniCFRD_keys[i] == 0x0053)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;

                // Each alarm case resets only that alarm's two setting items to defaults; Alm2 to
                // Alm4 use the next pairs 0x001b/0x001c, 0x001d/0x001e and 0x001f/0x0020.
                case EListType._Alm1RD:
                    DataScreenSetting[Common.GetDicKey(0x0019, nCHNo, 1)] = Com_Skc[0x0019];
                    DataScreenSetting[Common.GetDicKey(0x001a, nCHNo, 1)] = Com_Skc[0x001a];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0019, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001a, nCHNo, 1));

                    ushort[] Alm1RD_keys = new ushort[]{0x0011, 0x0019, 0x001a};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm1RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm1RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm2RD:
                    DataScreenSetting[Common.GetDicKey(0x001b, nCHNo, 1)] = Com_Skc[0x001b];
                    DataScreenSetting[Common.GetDicKey(0x001c, nCHNo, 1)] = Com_Skc[0x001c];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001b, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001c, nCHNo, 1));

                    ushort[] Alm2RD_keys = new ushort[]{0x0012, 0x001b, 0x001c};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 250;
                    for (int i = 0; i < Alm2RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm2RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm3RD:
                    DataScreenSetting[Common.GetDicKey(0x001d, nCHNo, 1)] = Com_Skc[0x001d];
                    DataScreenSetting[Common.GetDicKey(0x001e, nCHNo, 1)] = Com_Skc[0x001e];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001d, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001e, nCHNo, 1));

                    ushort[] Alm3RD_keys = new ushort[]{0x0013, 0x001d, 0x001e};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm3RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm3RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                case EListType._Alm4RD:
                    DataScreenSetting[Common.GetDicKey(0x001f, nCHNo, 1)] = Com_Skc[0x001f];
                    DataScreenSetting[Common.GetDicKey(0x0020, nCHNo, 1)] = Com_Skc[0x0020];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x001f, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0020, nCHNo, 1));

                    ushort[] Alm4RD_keys = new ushort[]{0x0014, 0x001f, 0x0020};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < Alm4RD_keys.Length; i++)
                    {
                        sReadItems.nCom = Alm4RD_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }
                    break;

                // A control-action change resets 0x003f..0x0042 and also 0x0004 to their defaults.
                case EListType._SeigyoDousa:
                    DataScreenSetting[Common.GetDicKey(0x003f, nCHNo, 1)] = Com_Skc[0x003f];
                    DataScreenSetting[Common.GetDicKey(0x0040, nCHNo, 1)] = Com_Skc[0x0040];
                    DataScreenSetting[Common.GetDicKey(0x0041, nCHNo, 1)] = Com_Skc[0x0041];
                    DataScreenSetting[Common.GetDicKey(0x0042, nCHNo, 1)] = Com_Skc[0x0042];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x003f, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0040, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0041, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0042, nCHNo, 1));

                    ushort[] SeigyoDousa_keys = new ushort[]{0x003e, 0x003f, 0x0040, 0x0041, 0x0042};
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < SeigyoDousa_keys.Length; i++)
                    {
                        sReadItems.nCom = SeigyoDousa_keys[i];
                        sReadItems.Ch24Flg = false;
                        lstReadItems.Add(sReadItems);
                    }

                    DataScreenSetting[Common.GetDicKey(0x0004, nCHNo, 1)] = Com_Skc[0x0004];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0004, nCHNo, 1));
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    sReadItems.nCom = 0x0004;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // These three types reset only item 0x0004 of the channel.
                case EListType._EventInType:
                case EListType._InputFunc:
                case EListType._OutFunc:
                    DataScreenSetting[Common.GetDicKey(0x0004, nCHNo, 1)] = Com_Skc[0x0004];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0004, nCHNo, 1));
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    sReadItems.nCom = 0x0004;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                case EListType._Expansion:
                    short shundredsDigit;
                    // Channel 0 is treated as channel 1 for the key here; the other cases do not
                    // remap 0.
                    if (nCHNo == 0)
                    {
                        shundredsDigit = 1;
                    }
                    else
                    {
                        shundredsDigit = (short)nCHNo;
                    }
                    DataScreenSetting[Common.GetDicKey(0x0004, shundredsDigit, 1)] = Com_Skc[0x0004];
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x0004, shundredsDigit, 1));
                    sReadItems.hundredsDigit = 1;
                    sReadItems.DataNo = 4;
                    sReadItems.TimeOut = 300;
                    sReadItems.nCom = 0x0004;
                    sReadItems.Ch24Flg = false;
                    lstReadItems.Add(sReadItems);
                    break;

                // Converts four items between the two IDTen scales. When 0x0046 is 0 each is
                // divided by 10 with truncation, so 125 becomes 12. Otherwise each is multiplied
                // by 10 and capped at 20000, so 1500 becomes 15000 and 2500 becomes 20000.
                case EListType._IDTen:
                    if (DataScreenSetting[Common.GetDicKey(0x0046, nCHNo, 1)] == 0)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] / 10);
                        DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] / 10);
                        DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] / 10);
                        DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] / 10);
                    }

                    else
                    {
                        // The product is cast to Int16 before the cap is checked, so only inputs
                        // up to 3276 reach the cap as positive values.
                        DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] * 10);
                        DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] * 10);
                        DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] * 10);
                        DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] = (Int16)(DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] * 10);
                        if (DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] > 20000)
                        {
                            DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] = (Int16)20000;
                        }
                        if (DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] > 20000)
                        {
                            DataScreenSetting[Common.GetDicKey(0x000C, nCHNo, 1)] = (Int16)20000;
                        }
                        if (DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] > 20000)
                        {
                            DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] = (Int16)20000;
                        }
                        if (DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] > 20000)
                        {
                            DataScreenSetting[Common.GetDicKey(0x004B, nCHNo, 1)] = (Int16)20000;
                        }
                    }
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000B, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000C, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x004A, nCHNo, 1));
                    CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x004B, nCHNo, 1));

                    // After a division, 0x000B or 0x004A left at 0 is raised to 1 when item 0x003E
                    // is 2. This matches the lower limit MakeRange type 4 uses in that case.
                    if (DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] == 0 && DataScreenSetting[Common.GetDicKey(0x003E, nCHNo, 1)] == 2)
                    {
                        DataScreenSetting[Common.GetDicKey(0x000B, nCHNo, 1)] = (Int16)1;
                        CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x000B, nCHNo, 1));
                    }

                    if (DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] == 0 && DataScreenSetting[Common.GetDicKey(0x003E, nCHNo, 1)] == 2)
                    {
                        DataScreenSetting[Common.GetDicKey(0x004A, nCHNo, 1)] = (Int16)1;
                        CopyFromDataScreenSettingToDataRD(Common.GetDicKey(0x004A, nCHNo, 1));
                    }

                    ushort[] IDTen_keys = new ushort[]{0x0046,
                                                        0x000b,
                                                        0x000c,
                                                        0x004a,
                                                        0x004b};
                    sReadItems.TimeOut = 300;
                    for (int i = 0; i < IDTen_keys.Length; i++)
                    {
                        sReadItems.nCom = IDTen_keys[i];
                        if (IDTen_keys[i] == 0x004a || IDTen_keys[i] == 0x004b)
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                            sReadItems.hundredsDigit = 3;
                            sReadItems.DataNo = 0;
                            sReadItems.Ch24Flg = true;
                            lstReadItems.Add(sReadItems);
                        }
                        else
                        {
                            sReadItems.hundredsDigit = 1;
                            sReadItems.DataNo = 4;
                            sReadItems.Ch24Flg = false;
                            lstReadItems.Add(sReadItems);
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Keeps DataRD and the DataTemporary snapshot in step with one DataScreenSetting entry.
        /// The key must exist in DataScreenSetting; if it is missing from the other two, it is
        /// added there.
        /// </summary>
        private void CopyFromDataScreenSettingToDataRD(String _szkey)
        {
            DataRD[_szkey] = DataScreenSetting[_szkey];
            DataTemporary[_szkey] = DataScreenSetting[_szkey];
        }

        /// <summary>
        /// Copies every key an item list covers from one dictionary to another. For each entry that
        /// is DataNo consecutive item numbers from nCom, at the entry's hundreds digit, for devices
        /// 1..16. The online entry 0x0000 with DataNo 4 copies 4 × 16 = 64 keys. A missing source
        /// key throws, and entries with DataNo 0 copy nothing.
        /// </summary>
        public void DictionaryCopy(Dictionary<string, Int16> DictionarySource, Dictionary<string, Int16> DictionaryTarget, List<ComRWInf> lstItems)
        {
            int max;
            ushort sCom = 0;

            string Key = "";

            {
                ushort sHundredsDigit = 0;
                for (int i = 0; i < lstItems.Count; i++)
                {
                    sCom = lstItems[i].nCom;
                    sHundredsDigit = lstItems[i].hundredsDigit;
                    max = lstItems[i].DataNo;
                    ushort j = 0;

                    {
                        // max is an int, so DataNo 0 makes max - 1 equal -1 and the loop body
                        // never runs.
                        for (j = 0; j <= max - 1; j++)
                        {
                            for (int k = 1; k <= 16; k++)
                            {
                                Key = Common.GetDicKey((ushort)(sCom + j), sHundredsDigit, (ushort)k);
                                // The target indexer adds keys it lacks, so only the source must
                                // already hold every key.
                                DictionaryTarget[Key] = DictionarySource[Key];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks a reply by the two characters at offset 4: "00" is OK, "0F" asks for a resend,
        /// "F0" is an error end, and anything else counts as no response. A null or empty reply is
        /// no response, while replies of one to three characters keep the initial _OK.
        /// </summary>
        public Ecst DataUpdate_ComErrMk(String szRecv)
        {
            Ecst bReturn = Ecst._OK;
            string sRespCode;

            if ((szRecv == "") || (szRecv == null))
            {
                bReturn = Ecst._NonRespon;
            }
            else if (szRecv.Length >= 4)
            {
                // Length 4 gives an empty code and length 5 a one-character code, and both count
                // as no response.
                sRespCode = szRecv.Substring(4, Math.Min(2, szRecv.Length - 4));
                switch (sRespCode)
                {
                    case "":
                    case " ":
                        bReturn = Ecst._NonRespon;
                        break;
                    case "00":
                        bReturn = Ecst._OK;
                        break;
                    case "0F":
                        bReturn = Ecst._ReSendRequest;
                        break;
                    case "F0":
                        bReturn = Ecst._ErrorEnd;
                        break;
                    default:
                        bReturn = Ecst._NonRespon;
                        break;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// 読込データをファイルに保存
        /// </summary>
        /// <param name="szFileName">保存ファイル名</param>
        public void DatFileSaveProc(string szFileName)
        {
            // Writes the online-read values of all 16 devices to a text file. It writes the
            // monitor version, then an empty line, then one line per device and item holding name,
            // key and value. The file is made writable first and read-only after writing.
            List<int> lstEqNo = new List<int>();
            List<string> lstLines = new List<string>();
            StringBuilder sbLine = new StringBuilder();

            //先頭行：モニタバージョン
            sbLine.Clear();
            sbLine.Append(MonitorVer);
            lstLines.Add(sbLine.ToString());
            sbLine.Clear();

            lstEqNo.Clear();
            for (int nEqNo = 1; nEqNo <= 16; nEqNo++)
            {
                lstEqNo.Add(nEqNo);
            }
            // The second line is always empty, since the builder was cleared after the version
            // line.
            lstLines.Add(sbLine.ToString());

            List<ComRWInf> lstReadItems = GetItemList(EListType._OnlineRD);
            foreach (int nEqNo in lstEqNo)
            {
                foreach (ComRWInf comInf in lstReadItems)
                {
                    for (ushort i = 0; i < comInf.DataNo; i++)
                    {
                        ushort uCom = (ushort)(comInf.nCom + i);
                        // Keys use hundreds digit 0, so these are the device-wide values
                        // CreateDictionary created.
                        string Key = Common.GetDicKey(uCom, 0, nEqNo);
                        // The resource name uses the decimal item number with four digits, so item
                        // 0x0067 looks up "Com_0103". A missing resource leaves the name field
                        // empty.
                        string szItemName = Resources.ResourceManager.GetString("Com_" + uCom.ToString("0000"));
                        sbLine.Clear();
                        sbLine.Append(string.Format("{0},{1},{2}", szItemName, Key, DataRD[Key]));
                        lstLines.Add(sbLine.ToString());
                    }
                }
            }

            if (File.Exists(szFileName))
            {
                // A read-only file left by an earlier save is made writable first, since
                // WriteAllLines cannot overwrite a read-only file.
                File.SetAttributes(szFileName, FileAttributes.Normal);
            }
            // Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllLines(szFileName, lstLines.ToArray(), Encoding.UTF8);
            File.SetAttributes(szFileName, FileAttributes.ReadOnly);
        }
    }
}
