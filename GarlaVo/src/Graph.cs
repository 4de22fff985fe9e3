/*
 * Shows logged channel values as a grid and a chart, samples the devices into one CSV file per day
 * and reads those files back to draw the chart. The host fills MyGraphSystemInfor and the
 * properties, then calls Start. Start builds one grid row per GraphChanelInfor, fills the setting
 * panels, raises the redraw flags, starts timer1 and then the reader and logging threads. On each
 * sample boundary the logging thread goes through WriteLogData, LoggingProc and LogWriteData.
 * readlogdata rebuilds chartLogData and maxMinData from the files inside the chart window. Both
 * worker threads report only through volatile flags; Stop halts the timer first and then both
 * threads.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace GarlaVo
{
    /// <summary>
    /// 変更履歴
    /// V102-0:2015年8月27日
    /// 　・機能向上；①Xmlファイルの保存と読込み機能　②印刷機能
    ///　V102-1:平成27年8月31日
　　///　　　・新規作成:csvファイルを取込みを可能にする
　　///　　　　
    /// </summary>
    public partial class Graph : UserControl
    {
        #region プロパティ（ホストが設定）
        /// <summary>
        /// Devices, channels, traces and chart settings. The host fills it before Start().
        /// </summary>
        public GraphSystemInfor MyGraphSystemInfor { get; set; }
        /// <summary>
        /// Icon of the keypad dialog (UserControl has none of its own).
        /// </summary>
        public Icon Icon { get; set; }
        /// <summary>
        /// When left Empty, InitializeButtonColor changes nothing and the buttons keep their
        /// designer colours; any other value is applied to the five setting and close buttons.
        /// </summary>
        public Color ButtonDefaultColor { get; set; }           // Empty：既定の色
        public bool DebugMode { get; set; }
        public bool DerectInput { get; set; }                   // TRUE：セルへ直接入力
        public bool DirectInputAndTenki { get; set; }           // DerectInput時もテンキーを出す
        /// <summary>
        /// InitializeUIasChartTimeSettings reads these three flags. Each set flag leaves its mode
        /// out of comboBoxChartMode and moves a saved ChartMode of that kind to another mode.
        /// </summary>
        public bool DisableAutoMode { get; set; }
        public bool DisableHoursMode { get; set; }
        public bool DisableDateMode { get; set; }
        /// <summary>
        /// Start sets the visibility of grid column 4 from this flag. When it is set,
        /// UpdateDataToDgv copies the channel text of column 3 into column 4 on every refresh.
        /// </summary>
        public bool DisplayChannelTextbox { get; set; }         // TRUE：チャネル名の列(4)を表示
        /// <summary>
        /// When set, the first header row names every channel cell of device i with the
        /// logDeviceName resource followed by i + 1. The third device, for example, gets that text
        /// plus "3" in each of its ChanelNoMax cells. Otherwise each cell holds the device's
        /// DeviceName.
        /// </summary>
        public bool HeaderDeviceNameFix { get; set; }           // TRUE：CSVヘッダーのデバイス名をLOGnにする
        public bool ValueUpdateCycle { get; set; }              // TRUE：現在値はサンプリング値
        /// <summary>
        /// ResizeDgvColumns uses 1 for an equal share with some columns widened, 2 for
        /// DgvColomnsWidth, and 3 for an equal share of visible columns + 2 with per-column
        /// factors. Any other value selects the weighted table in the default branch.
        /// </summary>
        public int DgvWitdhDispMode { get; set; }               // 列幅モード 1,2,3 その他：固定比率
        /// <summary>
        /// The constructor allocates one entry per grid column (13). In mode 2, an entry of 150 on
        /// an 800-pixel-wide control gives 150 * 800 / 1000 = 120 px. Zero or negative entries fall
        /// back to 120 per mille.
        /// </summary>
        public int[] DgvColomnsWidth { get; set; }              // 列幅 0.1%単位（モード2）
        public LimitMode GraphLimitMode { get; set; }
        public double LowCustomLimit { get; set; }
        public double HighCustomLimit { get; set; }
        #endregion

        #region 内部状態
        // ThreadReadLogData reads and writes these from its own thread.
        internal volatile bool chart_dis = false;
        /// <summary>
        /// When set, the next LogWriteData first writes a row of empty cells, which readlogdata
        /// turns into a break in every line. LoggingProc clears the flag when it starts a new file,
        /// because a fresh file has no earlier row to break from.
        /// </summary>
        internal volatile bool run_restartflg = false;
        internal volatile bool flgFileReload = false;
        /// <summary>
        /// Raised for the whole of readlogdata and cleared in its finally block, so the flag drops
        /// again even when reading throws.
        /// </summary>
        internal volatile bool flgFileLoading = false;

        // 描画要求
        private volatile bool flgChartReLoad = false;
        private bool flgPaintimageRunning = false;
        /// <summary>
        /// Raised by the logging thread after each row it writes. The new sample is already counted
        /// in maxMinData by then.
        /// </summary>
        private volatile bool flgOnlinePaintChart = false;
        private bool ChartOnlinePainting = false;
        /// <summary>
        /// True only while LogWriteHeader or LogWriteData is writing the file. A finally block
        /// resets it, so an IO exception cannot leave it set.
        /// </summary>
        private bool ChartOnlineWriting = false;
        private bool flgTimerUpdateRunning = false;
        /// <summary>
        /// Start raises all three label flags. In AUTO mode the logging thread raises the X flag
        /// again on every sample, because ResetAutoTime has moved the time window.
        /// </summary>
        private volatile bool flgLeftAxisLabelUpdate = false;
        private volatile bool flgRightAxisLabelUpdate = false;
        private volatile bool flgXAxisLabelUpdate = false;
        private bool flgGraphDataChanged = false;
        private bool flgXMLFileSave = false;
        // TRUE while Start() fills the controls, so their change events do not write back.
        private bool flgUIInitializing = true;
        // TRUE while UpdateDataToDgv fills the grid, so its cell changes are not applied back.
        private bool flgDgvUpdating = false;

        // カーソル
        private bool cursor_dis = false;
        /// <summary>
        /// cursor_dis mirrors ChartInfor.CursorsVisible, which InitializeUIasCursorsSettings forces
        /// to false on every Start.
        /// </summary>
        private int cursorX = 0;
        private int cursorY = 0;

        // 軸ラベル（実行時に生成）
        private int rightAxisAutoDisplay = -1;                  // 右軸のグラフチャネル 負：右軸なし
        private List<Label> labelLeftAxisGrids = null;
        private List<Label> labelRightAxisGrids = null;
        private List<Label> labelXAxisGrids = null;

        /// <summary>
        /// Start creates bmap1 at the picture box's size at that moment and bmap2 at a fixed 80 x 5
        /// pixels. Both are replaced on every Start.
        /// </summary>
        private Bitmap bmap1;
        private Bitmap bmap2;

        // 最大・最小・平均 [device, chanel]
        private MaxMinData maxMinData = new MaxMinData();

        // Chart points read from the logs plus the online samples, [device, chanel]. An empty
        // cell is a NaN point, which breaks the line.
        private List<KeyValuePair<DateTime, double>>[,] chartLogData = null;
        /// <summary>
        /// readlogdata takes this lock only to swap the chartLogData reference. The arrays are
        /// built outside the lock and never changed after the swap.
        /// </summary>
        private readonly object chartLogDataLock = new object();

        // ログ
        private string LogSaveFilePath = "";
        /// <summary>
        /// Empty means the application's startup folder; both WriteLogData and readlogdata fall
        /// back to it.
        /// </summary>
        private string loggingFolderPath = "";
        /// <summary>
        /// Set only by SetXmlSaveFolderPath, and only when AFile.CheckFolderPath accepts the
        /// folder.
        /// </summary>
        private string xmlFolderSavePath = "";
        private int Logging_Count = 0;
        /// <summary>
        /// True when the day file already existed before this sample. False makes LoggingProc write
        /// the two header rows first.
        /// </summary>
        private bool _bLogContinousFileFlag = false;
        /// <summary>
        /// Set after a failed row so that only the first failure of a run shows a message box; the
        /// next successful row clears it.
        /// </summary>
        private bool _bLogErrorFlag = false;

        // Time written in the first cell of each log row; seconds are kept for sample times in
        // seconds.
        private const string LogTimeFormat = "yyyy/M/d H:mm:ss";

        // スレッド
        private ThreadReadLogData threadReadLogData = null;
        /// <summary>
        /// Null whenever the logging thread is not running. ThreadChartLogStart and
        /// ThreadChartLogEnd use that to stay idempotent.
        /// </summary>
        private System.Threading.Thread threadChartLog = null;
        private volatile bool chartLog_bAbort = false;
        /// <summary>
        /// Set after every row written, to the time that went into the row's first cell.
        /// </summary>
        private DateTime lastLoggingTime;                       // 最後にログを書いた時刻
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Sets the defaults before the host overrides them. Grid, panels and threads are left to
        /// Start, because they need the host's MyGraphSystemInfor.
        /// </summary>
        public Graph()
        {
            InitializeComponent();

            MyGraphSystemInfor = new GraphSystemInfor();
            ButtonDefaultColor = Color.Empty;
            ValueUpdateCycle = true;
            DgvWitdhDispMode = 0;
            DgvColomnsWidth = new int[13];
            GraphLimitMode = LimitMode.GraphAxis;
            LowCustomLimit = -99999;
            HighCustomLimit = 99999;

            // The headers come from resources, so they follow the UI culture. Columns 3 and 4
            // share one header text.
            InitializeDgvHeader();

            // AUTO期間 item i = i+1 hours
            cbxAutoModeOfHours.Items.Clear();
            // The items are the integers 1 to 24. Item index i stands for i + 1 hours, and
            // InitializeUIasChartTimeSettings selects AutoModeAsPeriod in hours minus 1.
            for (int i = 1; i <= 24; i++)
            {
                cbxAutoModeOfHours.Items.Add(i);
            }
        }
        #endregion
        #region InitializeDgvHeader
        /// <summary>
        /// 列見出し
        /// </summary>
        private void InitializeDgvHeader()
        {
            // The grid must have at least 13 columns; a smaller column collection makes the
            // indexer throw ArgumentOutOfRangeException here in the constructor.
            DataGridView1.Columns[0].HeaderText = Properties.Resources.uiTxtDgvDispplay;
            DataGridView1.Columns[1].HeaderText = Properties.Resources.uiTxtDgvColor;
            DataGridView1.Columns[2].HeaderText = Properties.Resources.uiTxtDgvDevice;
            DataGridView1.Columns[3].HeaderText = Properties.Resources.uiTxtDgvChanel;
            DataGridView1.Columns[4].HeaderText = Properties.Resources.uiTxtDgvChanel;
            DataGridView1.Columns[5].HeaderText = Properties.Resources.uiTxtDgvLowLimit;
            DataGridView1.Columns[6].HeaderText = Properties.Resources.uiTxtDgvHighLimit;
            DataGridView1.Columns[7].HeaderText = Properties.Resources.uiTxtDgvValue;
            DataGridView1.Columns[8].HeaderText = Properties.Resources.uiTxtDgvMaxValue;
            DataGridView1.Columns[9].HeaderText = Properties.Resources.uiTxtDgvMinValue;
            DataGridView1.Columns[10].HeaderText = Properties.Resources.uiTxtDgvAverageValue;
            DataGridView1.Columns[11].HeaderText = Properties.Resources.uiTxtDgvCursors;
            DataGridView1.Columns[12].HeaderText = Properties.Resources.uiTxtDgvUnit;
        }
        #endregion
        #region ResizeDgvColumns
        private void ResizeDgvColumns()
        {
            // Any exception is only written to the console, so a layout failure leaves the old
            // widths and never reaches the caller. A case with no visible column divides by zero
            // and ends here as well.
            try
            {
                // DataGridViewの幅を取得   

                Int32 width = DataGridView1.Width - DataGridView1.RowHeadersWidth;

                // 垂直スクロールバーがあれば、その幅を減らす   
                foreach (var ctl in DataGridView1.Controls.OfType<VScrollBar>())
                {
                    // Only the first VScrollBar child is checked, and both branches leave the
                    // loop. The ScrollBars setting decides, not whether the bar is showing. After
                    // the first call it is Both, so later calls always subtract the bar width.
                    var scbt = DataGridView1.ScrollBars;
                    //表示されていないときはTOP
                    if (scbt != ScrollBars.Vertical && scbt != ScrollBars.Both)
                    {
                        break;
                    }

                    width -= SystemInformation.VerticalScrollBarWidth;
                    break;
                }
                // In modes 1 and 3 index counts the visible columns; in the default branch it sums
                // their weights.
                int index = 0;
                switch (DgvWitdhDispMode)
                {
                    // With a width of 1000 and 10 visible columns, every column, hidden ones
                    // included, gets 100 px. Column 10 then gets 135 and columns 2, 3 and 4 get
                    // 200 each, so the total exceeds the width and the horizontal scroll bar set
                    // at the end takes up the rest.
                    case 1:
                        //全ての幅を平等に相手する
                        //見える列の数を数える
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DataGridView1.Columns[i].Visible == true)
                            {
                                index++;
                            }
                        }
                        //
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            // Integer division drops the remainder, so the columns can fall a few
                            // pixels short of the width before the widening below.
                            DataGridView1.Columns[i].Width = width/index;
                        }
                        //Unit unitの幅を大きくする
                        if (DataGridView1.Columns.Count > 10)
                        {
                            float ev = 1.35f;
                            ev *= DataGridView1.Columns[10].Width;
                            DataGridView1.Columns[10].Width = (int)ev;
                        }
                        //Name
                        if (DataGridView1.Columns.Count > 2)
                        {
                            DataGridView1.Columns[2].Width *= 2;
                        }
                        //Channel DataGridViewComboBoxCell
                        if (DataGridView1.Columns.Count > 3)
                        {
                            DataGridView1.Columns[3].Width *= 2;
                        }
                        //Displayed DataGridViewTextBoxCell
                        if (DataGridView1.Columns.Count > 4)
                        {
                            DataGridView1.Columns[4].Width *= 2;
                        }
                        break;
                    //Type3
                    case 2:
                        // The share is taken from the control's own width (this.Size.Width), not
                        // from the grid's width less its row headers. DgvColomnsWidth needs at
                        // least as many entries as there are columns.
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DgvColomnsWidth[i] > 0)  // 0.1%単位
                            {
                                DataGridView1.Columns[i].Width = DgvColomnsWidth[i] * this.Size.Width / 1000;
                            }
                            else
                            {
                                DataGridView1.Columns[i].Width = 120 * this.Size.Width / 1000;
                            }
                        }
                        break;
                    //Type2
                    case 3:
                        //全ての幅を平等に相手する
                        //見える列の数を数える
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            if (DataGridView1.Columns[i].Visible == true)
                            {
                                index++;
                            }
                        }
                        //
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {
                            // Dividing by visible + 2 leaves room for the factors below. With a
                            // width of 1000 and 13 visible columns each column starts at 66.
                            // Column 0 becomes 49 and column 1 becomes 42. Columns 2 and 4 become
                            // 132, column 3 becomes 194, columns 8 and 9 become 75 and column 10
                            // becomes 89.
                            DataGridView1.Columns[i].Width = width / (index + 2);
                        }
                        //Graph Color
                        if (DataGridView1.Columns.Count > 0)
                        {
                            // The float products are truncated by the int cast, as in 0.75 * 66 =
                            // 49.5, which gives 49.
                            float ev = 0.75f;
                            ev *= DataGridView1.Columns[0].Width;
                            DataGridView1.Columns[0].Width = (int)ev;
                        }
                        //Channel Color
                        if (DataGridView1.Columns.Count > 1)
                        {
                            float ev = 0.65f;
                            ev *= DataGridView1.Columns[1].Width;
                            DataGridView1.Columns[1].Width = (int)ev;
                        }
                        //Unit unitの幅を大きくする
                        if (DataGridView1.Columns.Count > 10)
                        {
                            float ev = 1.35f;
                            ev *= DataGridView1.Columns[10].Width;
                            DataGridView1.Columns[10].Width = (int)ev;
                        }
                        //Name
                        if (DataGridView1.Columns.Count > 2)
                        {
                            DataGridView1.Columns[2].Width *= 2;
                        }
                        if (DataGridView1.Columns.Count > 3)
                        {
                            float ev = 2.95f;
                            ev *= DataGridView1.Columns[3].Width;
                            DataGridView1.Columns[3].Width = (int)ev;
                        }
                        //HighAxix LowAxis
                        if (DataGridView1.Columns.Count > 8)
                        {
                            float ev = 1.15f;
                            ev *= DataGridView1.Columns[8].Width;
                            DataGridView1.Columns[8].Width = (int)ev;
                        }
                        //Displayed DataGridViewTextBoxCell
                        if (DataGridView1.Columns.Count > 9)
                        {
                            float ev = 1.15f;
                            ev *= DataGridView1.Columns[9].Width;
                            DataGridView1.Columns[9].Width = (int)ev;
                        }
                        //Displayed DataGridViewTextBoxCell
                        if (DataGridView1.Columns.Count > 4)
                        {
                            DataGridView1.Columns[4].Width *= 2;
                        }

                        break;
                    // The weights of all 13 columns add up to 147. With column 4 hidden the sum is
                    // 135, and at a width of 1350 column 2 gets 1350 * 18 / 135 = 180 px. Hidden
                    // columns also get a width but do not count in the sum.
                    default:
                        //全ての幅を平等に相手する MAX:100
                        //見える列の数を数える
                        int[] witdhok = { 8, 6, 18, 12, 12, 12, 12, 10, 12, 12, 15, 10, 8 };

                        // The weight table has 13 entries, so a grid with more columns throws here
                        // and the catch below leaves the widths as they were.
                        for (int i = 0; i < DataGridView1.Columns.Count; i++)
                        {

                            if (DataGridView1.Columns[i].Visible == true)
                            {
                                index += witdhok[i];
                            }
                        }
                        //
                        if (index > 0)
                        {
                            for (int i = 0; i < DataGridView1.Columns.Count; i++)
                            {
                                // Each column gets width times weight divided by the visible
                                // weight sum, so the visible columns together fill the width,
                                // apart from integer truncation.
                                DataGridView1.Columns[i].Width = (width * witdhok[i]) / index;
                            }
                        }

                        break;
                }
                // Both bars are enabled after sizing so that the widened modes can scroll
                // sideways. The next call's scroll-bar check also sees this value.
                DataGridView1.ScrollBars = ScrollBars.Both;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        #endregion
        #region UpdateDataToDgv

        /// <summary>
        /// DataGridViewにデータを書込み
        /// </summary>
        /// <returns></returns>
        public bool UpdateDataToDgv()
        {
            // Tries every row even after a failure and returns false if any row failed. The grid
            // must already have one row per GraphChanelInforList entry, which Start provides.
            bool ret = true;
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; i++)
            {
                GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[i];
                if (UpdateDataToDgv(graphChanelInfor,i) == false)
                {
                    ret =false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Rebuilds one row from the model and may write corrected DeviceSelected and
        /// ChanelSelected values back into graphChanelInfor. Returns false when index has no entry
        /// or an exception occurs. flgDgvUpdating is cleared after the try, so an exception does
        /// not leave it set.
        /// </summary>
        private bool UpdateDataToDgv(GraphChanelInfor graphChanelInfor ,int index)
        {
            bool ret = true;
            flgDgvUpdating = true;

            if (index < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
            {
                try
                {
                    // deviceInfor follows DeviceSelected, also when it is corrected below.
                    DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected];

                    // CheckBox 
                    DataGridViewCheckBoxCell displayCell = (DataGridViewCheckBoxCell)DataGridView1[0, index];
                    // An exception from a cell cast or from an out-of-range DeviceSelected jumps
                    // to the catch below, and the rest of the row keeps its old values.
                    displayCell.Value = graphChanelInfor.DisplayEnable;

                    // PanelColor
                    DataGridViewTextBoxCell colorCell = (DataGridViewTextBoxCell)DataGridView1[1, index];
                    colorCell.Style.BackColor = graphChanelInfor.GetRBGColor();
                    // Setting the selection colour to the same value keeps the trace colour
                    // visible while the row is selected.
                    colorCell.Style.SelectionBackColor = colorCell.Style.BackColor;

                    //DeviceName
                    DataGridViewComboBoxCell deviceCell = (DataGridViewComboBoxCell)DataGridView1[2, index];
                    // Value is cleared before Items, so the old value is never left pointing at an
                    // item that is no longer in the list.
                    deviceCell.Value = null;
                    deviceCell.Items.Clear();
                    deviceCell.FlatStyle = FlatStyle.System;
                    // Only visible devices are listed, and the list stops once it holds
                    // DeviceConnect items. With DeviceConnect 2, device 0 hidden and devices 1, 2
                    // and 3 visible, the list is devices 1 and 2.
                    foreach (var c in MyGraphSystemInfor.MySystemParamater.DeviceInforList)
                    {
                        // 上限を超えたらAddしない 
                        if (deviceCell.Items.Count >= MyGraphSystemInfor.MySystemParamater.DeviceConnect)
                        {
                            break;
                        }
                        if (c.Visible == true)  // 非表示は除く 
                        {
                            deviceCell.Items.Add(c.MyDeviceNameInfor);
                        }
                    }
                    // The cell shows each item's Name property and uses the item's Self property
                    // as the cell value.
                    deviceCell.DisplayMember = "Name";
                    deviceCell.ValueMember = "Self";
                    deviceCell.Sorted = false; // 見つからないときのため(ソートは無いと思います)

                    // A saved device that is hidden or past the DeviceConnect limit is not in the
                    // list. The first item is then selected and DeviceSelected is rewritten to
                    // that item's Index, so the model changes as well. With an empty list, both
                    // the value and DeviceSelected stay as they are.
                    if (deviceCell.Items.IndexOf(MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].MyDeviceNameInfor) >= 0)
                    {
                        deviceCell.Value = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].MyDeviceNameInfor;
                    }
                    else  // 見つからないときは、先頭のItemに変更する
                    {
                        if (deviceCell.Items.Count > 0)
                        {
                            DeviceInfor.DeviceNameInfor c = deviceCell.Items[0] as DeviceInfor.DeviceNameInfor;
                            deviceCell.Value = c;
                            graphChanelInfor.DeviceSelected = c.Index;
                            deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[c.Index];
                        }
                    }

                    //Chanel DataGridViewComboBoxCell
                    DataGridViewComboBoxCell chanelCell = (DataGridViewComboBoxCell)DataGridView1[3, index];
                    chanelCell.Value = null;
                    chanelCell.Items.Clear();
                    // The items come from ChanelNameDispList, while the saved selection is looked
                    // up through ChanelNameList. The two lists are matched by text.
                    foreach (var c in deviceInfor.ChanelNameDispList())
                    {
                        chanelCell.Items.Add(c);
                    }
                    if (chanelCell.Items.Count > 0)
                    {
                        List<string> ChanelNameList = deviceInfor.ChanelNameList();
                        // A saved index outside the device's channels falls back to the first listed name.
                        string selected_CH = (graphChanelInfor.ChanelSelected >= 0 && graphChanelInfor.ChanelSelected < ChanelNameList.Count) ? ChanelNameList[graphChanelInfor.ChanelSelected] : null;
                        if (chanelCell.Items.IndexOf(selected_CH) >= 0)//element検索
                        {
                            chanelCell.Value = selected_CH;
                        }
                        else
                        {
                            // ChanelSelected becomes the position of the first item's text in
                            // ChanelNameList, or -1 when that list does not hold it. With -1 the
                            // axis, value and unit cells below are left as they were.
                            chanelCell.Value = chanelCell.Items[0];
                            selected_CH = chanelCell.Value as string;
                            graphChanelInfor.ChanelSelected = ChanelNameList.IndexOf(selected_CH);
                        }
                    }
                    // DisplayChannel(設定：据置表示)
                    if (DisplayChannelTextbox == true)
                    {
                        DataGridView1[4, index].Value = DataGridView1[3, index].Value;
                    }

                    // Only a channel index inside the device's ChanelInforList fills the axis and
                    // unit cells. MakeText formats the axis limits the way that channel formats
                    // its values.
                    if (graphChanelInfor.ChanelSelected >= 0 && graphChanelInfor.ChanelSelected < deviceInfor.ChanelInforList.Count)
                    {

                        ChanelInfor NowChanelInfor = deviceInfor.ChanelInforList[graphChanelInfor.ChanelSelected];
                        // LowAxis
                        DataGridView1[(int)GraphConfig.CellName.colLowaxis, index].Value = NowChanelInfor.MakeText(graphChanelInfor.LowAxis);
                        // HighAxis
                        DataGridView1[(int)GraphConfig.CellName.colHighaxis, index].Value = NowChanelInfor.MakeText(graphChanelInfor.HighAxis);
                        // Latest : Max : Min : Average
                        DataGridView1[(int)GraphConfig.CellName.colValue, index].Value = "";
                        // The value, maximum, minimum and average cells are blanked on every
                        // rebuild and filled again later from new samples.
                        DataGridView1[(int)GraphConfig.CellName.colMaxCell, index].Value = "";
                        DataGridView1[(int)GraphConfig.CellName.colMinCell, index].Value = "";
                        DataGridView1[(int)GraphConfig.CellName.colAverage, index].Value = "";
                        // Unit
                        DataGridView1[(int)GraphConfig.CellName.colUnit, index].Value = NowChanelInfor.Unit;
                    }

                }
                catch
                {
                    // DebugMode only adds a message box naming the row; the false result is the
                    // same either way.
                    ret = false;
                    if (DebugMode)
                    {
                        MessageBox.Show("UpdateDataToDgvエラー発生しました。Index = " + index.ToString());
                    }
                }
            }
            else
            {
                ret = false;
            }

            // Cleared only here, after the try and catch, so every path leaves the flag false.
            flgDgvUpdating = false;
            return ret;
        }
        #endregion
        #region InitializeUIasChartTimeSettings

        /// <summary>
        /// チャート表示設定
        /// </summary>
        private void InitializeUIasChartTimeSettings()
        {
            // Runs from Start while flgUIInitializing is set. It fills the time-setting panel and
            // corrects the stored ChartInfor wherever a saved value is outside what the controls
            // offer. The corrected values are written back to the model, not only shown.
            ChartInfor MySetChart = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            //
            groupBoxChartTimeSetting.Text = Properties.Resources.uiTxtGroupBoxChartTimeSetting;

            buttonChartTimeSettings.Text = Properties.Resources.uiTxtButtonChartTimeSetting;
            labelChartMode.Text = Properties.Resources.uiTxtLabelChartMode;

            //PanelofHours
            groupBoxChartTimeSettingsHours.Text = Properties.Resources.uiTxtGroupBoxChartTimeSettingOfHours;
            labelChartTimeSettingDay.Text = Properties.Resources.uiTxtLableChartTimeSettingDay;

            labelChartTimeSettingHoursUnit.Text = Properties.Resources.uiTxtlabelChartTimeSettingHoursUnit;
            labelChartTimeSettingHours.Text = Properties.Resources.uiTxtLabelHours;
            //
            //PanelofDay
            groupBoxChartTimeSettingsDay.Text = Properties.Resources.uiTxtGroupBoxChartTimeSettingOfDay;

            labelChartTimeSettingStartDay.Text = Properties.Resources.uiTxtLableChartTimeSettingStartDay;
            labelChartTimeSettingEndDay.Text = Properties.Resources.uiTxtLableChartTimeSettingEndDay;
            //sampleTime
            labelSamplingTime.Text = Properties.Resources.uiTxtLabelSample;
            // The unit label follows SampleMode, so one SampleTime number reads as seconds or as
            // minutes.
            labelSamplingTimeUnit.Text = ((MySetChart.SampleMode == ChartInfor.sampleMode.Second) ? Properties.Resources.uiTxtLabelSampleAsSecond : Properties.Resources.uiTxtLabelSampleAsMinute);
            //chart time(hours)
            labelChartTimeUnit.Text = Properties.Resources.uiTxtLabelHours;
            //
            uiTxtLabelChartTimeSettingTo.Text = Properties.Resources.uiTxtLabelChartTimeSettingTo;

            //
            labelChartTime.Text = Properties.Resources.uiTxtLabelChartTime;

            //ComBobox SamplingTime

            comboBoxSamplingTime.SelectedIndex = -1;
            // The selection is reset before Items.Clear so that no stale item stays selected while
            // the list is rebuilt.
            comboBoxSamplingTime.SelectedItem = null;
            comboBoxSamplingTime.Items.Clear();
            for (int i = MySetChart.SampleTimeMin; i <= MySetChart.SampleTimeMax; i++)
            {
                comboBoxSamplingTime.Items.Add(i);
            }
            // With SampleTimeMin 1, SampleTimeMax 60 and a saved value of 0, the first item, 1, is
            // selected and written back to SampleTime.
            if (comboBoxSamplingTime.Items.Contains(MySetChart.SampleTime) == true)
            {
                comboBoxSamplingTime.SelectedItem = MySetChart.SampleTime;
            }
            else
            {
                comboBoxSamplingTime.SelectedIndex = 0;
                MySetChart.SampleTime = Convert.ToInt32(comboBoxSamplingTime.SelectedItem);
            }
            comboBoxChartMode.Items.Clear();

            // index starts as the saved mode and is lowered for each disabled mode whose item is
            // left out before it. It ends as the position of the saved mode in the shortened
            // combo, whose items come in the order auto, hours, day.
            int index = MySetChart.ChartMode;

            //disable
            if (DisableAutoMode == true)
            {
                // Auto is the first item, so leaving it out moves every remaining mode one place
                // up.
                if (index >= 0)
                {
                    index--;
                }
                // When a disabled mode is the one saved, ChartMode moves to the next mode and index
                // with it. A disabled date mode wraps round to 0.
                if (MySetChart.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
                { MySetChart.ChartMode += 1; index++; }
            }
            else
            {
                comboBoxChartMode.Items.Add(GarlaVo.Properties.Resources.uiListChartModeItem);
            }
            if (DisableHoursMode == true)
            {
                if (MySetChart.ChartMode >= ChartInfor.CHART_MODE.HOURS_MODE)
                {
                    index--;
                }
                if (MySetChart.ChartMode == ChartInfor.CHART_MODE.HOURS_MODE)
                { MySetChart.ChartMode += 1; index++; }
            }
            else
            {
                comboBoxChartMode.Items.Add(GarlaVo.Properties.Resources.uiListChartModeItem2);
            }
            if (DisableDateMode == true)
            {
                if (index >= 2)
                {
                    index--;
                }
                if (MySetChart.ChartMode == ChartInfor.CHART_MODE.DAY_MODE)
                { MySetChart.ChartMode = ChartInfor.CHART_MODE.AUTO_MODE; index = 0; }
            }
            else
            {
                comboBoxChartMode.Items.Add(GarlaVo.Properties.Resources.uiListChartModeItem1);
            }
            //resaive
            if (index < comboBoxChartMode.Items.Count)
            {
                // A saved mode with no matching item falls back to the first item and to
                // AUTO_MODE.
                comboBoxChartMode.SelectedIndex = index;
            }
            else
            {
                comboBoxChartMode.SelectedIndex = 0;
                MySetChart.ChartMode = ChartInfor.CHART_MODE.AUTO_MODE;
            }

            // AUTO shows the period combo and the chart-time labels, DAY shows the start and end
            // pickers, and any other mode shows the hours panel.
            if (MySetChart.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
            {
                groupBoxChartTimeSettingsDay.Visible = false;
                groupBoxChartTimeSettingsHours.Visible = false;
                cbxAutoModeOfHours.Visible = true;
                //
                labelChartTime.Visible = true;
                labelChartTimeUnit.Visible = true;
            }
            else if (
                 MySetChart.ChartMode == ChartInfor.CHART_MODE.DAY_MODE
                 )
            {
                groupBoxChartTimeSettingsDay.Visible = true;
                groupBoxChartTimeSettingsHours.Visible = false;
                cbxAutoModeOfHours.Visible = false;
                //
                labelChartTime.Visible = false;
                labelChartTimeUnit.Visible = false;
            }
            else
            {
                groupBoxChartTimeSettingsDay.Visible = false;
                groupBoxChartTimeSettingsHours.Visible = true;
                cbxAutoModeOfHours.Visible = false;
                //
                labelChartTime.Visible = false;
                labelChartTimeUnit.Visible = false;
            }

            //
            //DateTimePickerAutoModeOfHrous

            if (MySetChart.SelectedDay < DateTimePickerHoursModeOfDay.MinDate.Ticks)
            {
                // DateTimePicker.Value throws ArgumentOutOfRangeException outside MinDate to
                // MaxDate. Each stored tick value is therefore clamped into the picker's range
                // first, and the clamped value is saved back.
                MySetChart.SelectedDay = DateTimePickerHoursModeOfDay.MinDate.Ticks;
            }

            if (MySetChart.SelectedDay > DateTimePickerHoursModeOfDay.MaxDate.Ticks)
            {
                MySetChart.SelectedDay = DateTimePickerHoursModeOfDay.MaxDate.Ticks;
            }
            DateTimePickerHoursModeOfDay.Value = new DateTime(MySetChart.SelectedDay);


            if (MySetChart.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] < DateTimePickerHoursModeOfStart.MinDate.Ticks)
            {
                MySetChart.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfStart.MinDate.Ticks;
            }
            if (MySetChart.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] > DateTimePickerHoursModeOfStart.MaxDate.Ticks)
            {
                MySetChart.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfStart.MaxDate.Ticks;
            }

            DateTimePickerHoursModeOfStart.Value = new DateTime(MySetChart.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE]);

            if (MySetChart.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] < DateTimePickerHoursModeOfEnd.MinDate.Ticks)
            {
                MySetChart.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfEnd.MinDate.Ticks;
            }
            if (MySetChart.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] > DateTimePickerHoursModeOfEnd.MaxDate.Ticks)
            {
                MySetChart.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfEnd.MaxDate.Ticks;
            }
            DateTimePickerHoursModeOfEnd.Value = new DateTime(MySetChart.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE]);

            //
            //DateTimePickerDayMode
            if (MySetChart.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] < DateTimePickerDayModeStart.MinDate.Ticks)
            {
                MySetChart.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeStart.MinDate.Ticks;
            }
            if (MySetChart.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] > DateTimePickerDayModeStart.MaxDate.Ticks)
            {
                MySetChart.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeStart.MaxDate.Ticks;
            }

            DateTimePickerDayModeStart.Value = new DateTime(MySetChart.StartTimes[ChartInfor.CHART_MODE.DAY_MODE]);

            if (MySetChart.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] < DateTimePickerDayModeEnd.MinDate.Ticks)
            {
                MySetChart.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeEnd.MinDate.Ticks;
            }
            if (MySetChart.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] > DateTimePickerDayModeEnd.MaxDate.Ticks)
            {
                MySetChart.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeEnd.MaxDate.Ticks;
            }
            DateTimePickerDayModeEnd.Value = new DateTime(MySetChart.EndTimes[ChartInfor.CHART_MODE.DAY_MODE]);
            //
            //AutoModeOfHours
            DateTime TimeAutoMode;
            // Midnight today plus the period is shown in the picker. A period of 3 h shows 03:00,
            // and 24 h shows midnight of the next day.
            DateTime nowTime = DateTime.Now;
            TimeAutoMode = new DateTime(nowTime.Year, DateTime.Now.Month, DateTime.Now.Day);

            // The period must be whole hours from 1 to 24, because that maps onto combo indexes 0
            // to 23. Other values make the SelectedIndex assignment throw.
            cbxAutoModeOfHours.SelectedIndex = (int)(MySetChart.AutoModeAsPeriod / TimeSpan.TicksPerHour) - 1;
            TimeAutoMode = TimeAutoMode.AddTicks(MySetChart.AutoModeAsPeriod);
            DateTimePickerAutoModeOfHours.Value = TimeAutoMode;
            // ResetAutoTime is called last, so the AUTO window already uses the sample time and
            // period settled above.
            ResetAutoTime();

            //CharTimeSetting Closeボタン
            buttonChartTimeSettingClose.Text = Properties.Resources.uiTxButtonClose;
        }
        #endregion
        #region ResetAutoTime

        /// <summary>
        /// Sets the AUTO window so that it ends now, rounded up to the sample period, and starts
        /// AutoModeAsPeriod earlier. Example: at 10:20:31 with a 1 min sample and a 1 h period the
        /// window is 9:21:00 to 10:21:00. Touches no control.
        /// </summary>
        private void ResetAutoTime()
        {
            ChartInfor MySetChart = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // GetSampleTime is taken as seconds. A result of 0 makes the modulo below throw
            // DivideByZeroException.
            long period = TimeSpan.TicksPerSecond * MySetChart.GetSampleTime();
            long now = DateTime.Now.Ticks;
            // now is rounded down to a period boundary and moved up one period unless it was
            // exactly on one. At exactly 10:21:00.000 the end therefore stays at 10:21:00.
            long end = now - (now % period);
            if (end < now)
            {
                end += period;
            }
            MySetChart.EndTimes[ChartInfor.CHART_MODE.AUTO_MODE] = end;
            MySetChart.StartTimes[ChartInfor.CHART_MODE.AUTO_MODE] = end - MySetChart.AutoModeAsPeriod;
        }
        #endregion
        #region InitializeUIasChartSettings

        /// <summary>
        /// チャート画面設定
        /// </summary>
        private void InitializeUIasChartSettings()
        {
            ChartInfor MySetChart = MyGraphSystemInfor.MySystemParamater.MyChartInfor;

            groupBoxChartSettings.Text = Properties.Resources.uiTxtGroupBoxChartSetting;
            LabelPenWidth.Text = Properties.Resources.uiTxtLabelPenWidth;
            LabelXaxisGrids.Text = Properties.Resources.uiTxtLabelXaxisGrids;
            LabelYaxisGrids.Text = Properties.Resources.uiTxtLabelYaxisGrids;
            LabelAxisDisplay.Text = Properties.Resources.uiTxtLabelAxisDisplay;
            buttonChartSettings.Text = Properties.Resources.uiTxtButtonChartSettings;
            //Combobox PenWidth
            comboBoxPenWidth.Items.Clear();
            // Pen widths 1 to 10 are offered. A saved width outside that range becomes 1, and the
            // model is corrected too.
            for (int i = 1; i <= 10; i++)
            {
                comboBoxPenWidth.Items.Add(i);
            }
            if (comboBoxPenWidth.Items.Contains(MySetChart.PenWidth) == true)
            {
                comboBoxPenWidth.SelectedItem = MySetChart.PenWidth;
            }
            else
            {
                comboBoxPenWidth.SelectedIndex = 0;
                MySetChart.PenWidth = (int)comboBoxPenWidth.Items[0];
            }

            //Combobox X axis Grids
            comboBoxXaxisGrids.Items.Clear();
            // The grid counts run from 1 up to the configured maximum. A saved count above it
            // falls back to 1 and is written back.
            for (int i = 1; i <= MySetChart.XAxisMaxGrids; i++)
            {
                comboBoxXaxisGrids.Items.Add(i);
            }
            if (comboBoxXaxisGrids.Items.Contains(MySetChart.XAxisGrids) == true)
            {
                comboBoxXaxisGrids.SelectedItem = MySetChart.XAxisGrids;
            }
            else
            {
                comboBoxXaxisGrids.SelectedIndex = 0;
                MySetChart.XAxisGrids = (int)comboBoxXaxisGrids.Items[0];
            }


            //Combobox Y axis Grids
            comboBoxYaxisGrids.Items.Clear();
            for (int i = 1; i <= MySetChart.YAxisMaxGrids; i++)
            {
                comboBoxYaxisGrids.Items.Add(i);
            }
            if (comboBoxYaxisGrids.Items.Contains(MySetChart.YAxisGrids) == true)
            {
                comboBoxYaxisGrids.SelectedItem = MySetChart.YAxisGrids;
            }
            else
            {
                comboBoxYaxisGrids.SelectedIndex = 0;
                MySetChart.YAxisGrids = (int)comboBoxYaxisGrids.Items[0];
            }

            comboBoxAxisDisplay.Items.Clear();
            comboBoxAxisDisplay.Items.Add(GarlaVo.Properties.Resources.uiListAxisDisplayItem);
            comboBoxAxisDisplay.Items.Add(GarlaVo.Properties.Resources.uiListAxisDisplayItem1);
            comboBoxAxisDisplay.Items.Add(GarlaVo.Properties.Resources.uiListAxisDisplayItem2);
            comboBoxAxisDisplay.Items.Add(GarlaVo.Properties.Resources.uiListAxisDisplayItem3);
            // X adds 1 and Y adds 2, so the index is 0 for neither axis, 1 for X only, 2 for Y
            // only and 3 for both. The four resource items must be added in that order.
            int index = 0;
            if (MySetChart.XAxisDisplay == true)
            {
                index++;
            }
            if (MySetChart.YAxisDisplay == true)
            {
                index += 2;
            }
            comboBoxAxisDisplay.SelectedIndex = index;
            //

            //CharTimeSetting Closeボタン
            buttonCharSettingClose.Text = Properties.Resources.uiTxButtonClose;
        }
        #endregion
        #region InitializeUIasCursorsSettings
        // Cursors Settings
        private void InitializeUIasCursorsSettings()
        {
            groupBoxCursors.Text = Properties.Resources.uiTxtGroupBoxCursors;

            labelXaxisPoint.Text = Properties.Resources.uiTxtLabelXaxisPoint;
            labelYaxisPoint.Text = Properties.Resources.uiTxtLabelYaxisPoint;
            buttonCursorsDisplay.Text = Properties.Resources.uiTxtButtonCursors;
            labelXaxisPointDisplay.Text = "";
            labelYaxisPointDisplay.Text = "";

            //初期値OFF
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible = false;
            // CursorsVisible is forced false on every Start, so cursors always start hidden and
            // the button always starts in the default back colour.
            cursor_dis =MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible;
            //ボタン
            if (cursor_dis == true)
                buttonCursorsDisplay.BackColor = Color.HotPink;
            else
                buttonCursorsDisplay.BackColor = Control.DefaultBackColor;
        }
        #endregion

        #region InitializeButtonColor
        private void InitializeButtonColor()
        {
            //ボタン色
            if (ButtonDefaultColor.IsEmpty == false)
            {
                // Start calls this after InitializeUIasCursorsSettings, so a custom colour
                // replaces the cursor button's default colour set there.
                buttonCursorsDisplay.BackColor = ButtonDefaultColor;
                buttonChartSettings.BackColor = ButtonDefaultColor;
                buttonChartTimeSettings.BackColor = ButtonDefaultColor;
                buttonCharSettingClose.BackColor = ButtonDefaultColor;
                buttonChartTimeSettingClose.BackColor = ButtonDefaultColor;
            }
        }
        #endregion
        #region InitializePicture

        /// <summary>
        /// チャート ピクチャーボックス　
        /// </summary>
        private void InitializePicture()
        {
            // bmap1 takes the picture box's size at Start; a later resize does not change it.
            // chart_dis is raised here because the bitmaps now exist.
            bmap1 = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            bmap2 = new Bitmap(80, 5);
            chart_dis = true;
            // BackColor is stored as a packed ARGB integer and unpacked with Color.FromArgb.
            pictureBox1.BackColor = Color.FromArgb(MyGraphSystemInfor.MySystemParamater.MyChartInfor.BackColor);
        }
        #endregion
        #region LoggingProc

        /// <summary>
        /// Logging
        /// </summary>
        /// <param name="logFlg"></param>
        private void StartLogging(bool logFlg)
        {
            // Both directions can be called repeatedly, because the thread start and end methods
            // do nothing when the thread is already in that state.
            if (logFlg)
            {
                ThreadChartLogStart();
            }
            else
            {
                ThreadChartLogEnd();
            }
        }
        #endregion

        #region StartReadLogData
        /// <summary>
        /// Read CSV Log
        /// </summary>
        /// <param name="ReadLogDataFlg"></param>
        private void StartReadLogData(bool ReadLogDataFlg)
        {
            // The reader follows the same pattern as the logging thread, but through the
            // ThreadReadLogData wrapper.
            if (ReadLogDataFlg)
            {
                ThreadReadLogDataStart();
            }
            else
            {
                ThreadReadLogDataEnd();
            }
        }

        /// <summary>
        /// CSV Log PROC
        /// </summary>
        /// <param name="dtLog"></param>
        private void LoggingProc(DateTime dtLog)
        {
            try
            {
                //連続かどうか
                if (_bLogContinousFileFlag == false)
                {
                    // Only a new file gets the two header rows. A pending restart marker is
                    // dropped with it, because a new file has no earlier row to break from.
                    _bLogContinousFileFlag = true;
                    LogWriteHeader();
                    run_restartflg = false;
                }
                LogWriteData(dtLog);
                _bLogErrorFlag = false;
            }
            catch (Exception ex)
            {
                // The message box is modal, so it holds the logging thread until it is closed and
                // no rows are written meanwhile. Further failures do not show another box until a
                // row succeeds.
                if (_bLogErrorFlag == false)
                {
                    _bLogErrorFlag = true;
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion
        #region ThreadChartLog

        /// <summary>
        /// ログ書込みスレッド開始
        /// </summary>
        private void ThreadChartLogStart()
        {
            // Only one logging thread runs at a time. A second Start without Stop leaves the
            // running thread as it is.
            if (threadChartLog != null)
            {
                return;
            }
            chartLog_bAbort = false;
            threadChartLog = new System.Threading.Thread(ThreadChartLogMethod);
            // A background thread does not keep the process alive when the application exits.
            threadChartLog.IsBackground = true;
            threadChartLog.Start();
        }

        /// <summary>
        /// ログ書込みスレッド終了
        /// </summary>
        private void ThreadChartLogEnd()
        {
            if (threadChartLog == null)
            {
                return;
            }
            chartLog_bAbort = true;
            // The sleep loop checks chartLog_bAbort at least every 200 ms, so the thread normally
            // ends well inside this 2 s wait. The reference is cleared whether or not it ended.
            threadChartLog.Join(2000);
            threadChartLog = null;
        }

        /// <summary>
        /// Waits for the next multiple of the sample period (1 min samples fall on whole minutes)
        /// and, while the system is online, writes one log row. The period is read again on every
        /// pass, so a new sample time applies from the next row. Touches no control: the timer
        /// draws the new sample when it sees flgOnlinePaintChart.
        /// </summary>
        private void ThreadChartLogMethod()
        {
            while (chartLog_bAbort == false)
            {
                long period = TimeSpan.TicksPerSecond * MyGraphSystemInfor.MySystemParamater.MyChartInfor.GetSampleTime();
                long now = DateTime.Now.Ticks;
                // The next boundary is always strictly later than now. With a 10 s period at
                // 10:20:31.4 it is 10:20:40, and exactly at 10:20:40.0 it is 10:20:50, so a
                // boundary is never logged twice.
                DateTime next = new DateTime(now - (now % period) + period);

                // Sleeps in short steps so that ThreadChartLogEnd does not wait a whole period.
                while (chartLog_bAbort == false && DateTime.Now < next)
                {
                    // One millisecond is added so that the sleep does not end just short of the
                    // boundary and spin.
                    long rest = (next - DateTime.Now).Ticks / TimeSpan.TicksPerMillisecond + 1;
                    System.Threading.Thread.Sleep((int)Math.Min(rest, 200));
                }
                if (chartLog_bAbort == true)
                {
                    break;
                }

                // While offline the thread keeps waiting from boundary to boundary but writes
                // nothing, so the file gets no rows for that time.
                if (MyGraphSystemInfor.Online == true)
                {
                    try
                    {
                        DateTime nowDate = DateTime.Now;
                        // The AUTO window follows the clock, so the new sample is inside it.
                        if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
                        {
                            // In AUTO mode the window is moved before the row is written, so the
                            // new sample falls inside the window when LogWriteData checks
                            // NowIsInChartTime.
                            ResetAutoTime();
                            flgXAxisLabelUpdate = true;
                        }
                        WriteLogData(nowDate);
                        lastLoggingTime = nowDate;
                        flgOnlinePaintChart = true;
                    }
                    catch (Exception ex)
                    {
                        // A failure affects only this sample; the loop goes on to the next
                        // boundary.
                        Console.WriteLine("ThreadChartLog: " + ex.Message);
                    }
                }
            }
        }
        #endregion
        #region ThreadReadLogData

        /// <summary>
        /// ログ読込みスレッド開始
        /// </summary>
        private void ThreadReadLogDataStart()
        {
            if (threadReadLogData != null)
            {
                return;
            }
            // ProcStart and ProcEnd belong to the wrapper class. This class only keeps the
            // reference so that a second start is ignored.
            threadReadLogData = new ThreadReadLogData(this);
            threadReadLogData.ProcStart();
        }

        /// <summary>
        /// ログ読込みスレッド終了
        /// </summary>
        private void ThreadReadLogDataEnd()
        {
            if (threadReadLogData == null)
            {
                return;
            }
            threadReadLogData.ProcEnd();
            threadReadLogData = null;
        }

        /// <summary>
        /// Reads the day files from the chart start to the chart end, keeps the rows inside the
        /// window as chart points per [device, chanel] and works out min, max and average of
        /// them. Runs on the ThreadReadLogData thread, so it touches no control; the timer
        /// redraws when it sees flgChartReLoad.
        /// </summary>
        internal void readlogdata()
        {
            flgFileLoading = true;
            try
            {
                GraphSystemInfor.SystemParameter sysParam = MyGraphSystemInfor.MySystemParamater;
                ChartInfor chartInfor = sysParam.MyChartInfor;
                DateTime startDate = chartInfor.GetStartDate();
                DateTime endDate = chartInfor.GetEndDate();
                // The arrays are sized for every device in the list, while rows are only parsed
                // for the first logDevices devices. The remaining lists stay empty.
                int devices = sysParam.DeviceInforList.Count;
                int chanels = sysParam.ChanelNoMax;
                // Data rows hold only the first DeviceConnect devices.
                int logDevices = Math.Min(sysParam.DeviceConnect, devices);

                // The new lists and statistics are built in locals and swapped in at the end, so a
                // failed read leaves the previous data in place.
                List<KeyValuePair<DateTime, double>>[,] data = new List<KeyValuePair<DateTime, double>>[devices, chanels];
                for (int i = 0; i < devices; i++)
                {
                    for (int j = 0; j < chanels; j++)
                    {
                        data[i, j] = new List<KeyValuePair<DateTime, double>>();
                    }
                }
                MaxMinData newMaxMinData = new MaxMinData();
                newMaxMinData.Allocate(devices, chanels);

                // The fallback to the startup folder applies only to this read and does not change
                // loggingFolderPath.
                string folder = loggingFolderPath;
                if (string.IsNullOrWhiteSpace(folder))
                {
                    folder = System.Windows.Forms.Application.StartupPath;
                }

                // One file per day: <folder>\Logging\<yyyy>\<M>\<yyyy>_<M>_<d>.csv
                for (DateTime day = startDate.Date; day <= endDate; day = day.AddDays(1))
                {
                    // Month and day are not zero-padded, which matches WriteLogData. Month 3, day
                    // 5 is read from the "3" folder under the year folder. A window from 22:00 on
                    // one day to 02:00 on the next reads both days' files.
                    string path = Path.Combine(folder, "Logging", day.Year.ToString(), day.Month.ToString(),
                        string.Format("{0}_{1}_{2}.csv", day.Year, day.Month, day.Day));
                    if (File.Exists(path) == false)
                    {
                        continue;
                    }

                    // The logging thread may append while the file is open.
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("Shift-JIS")))
                    {
                        string line;
                        int lineNo = 0;
                        // lastTime starts at the window start for each file, so a restart row
                        // before any in-window row puts its break at the window start.
                        DateTime lastTime = startDate;
                        while ((line = sr.ReadLine()) != null)
                        {
                            // The two header rows written by LogWriteHeader are skipped by
                            // counting, so a file that had lost its header would lose its first
                            // two data rows here.
                            lineNo++;
                            // ヘッダー2行
                            if (lineNo <= 2)
                            {
                                continue;
                            }
                            string[] cells = line.Split(',');
                            DateTime time;
                            // Restart rows have an empty first cell and fail this parse, and so
                            // does any other line without a valid time. The exact invariant format
                            // matches MakeLongTimeAsString.
                            if (DateTime.TryParseExact(cells[0], LogTimeFormat, System.Globalization.CultureInfo.InvariantCulture,
                                System.Globalization.DateTimeStyles.None, out time) == false)
                            {
                                // Restart row (empty cells): the recording stopped here, so every
                                // line is broken.
                                for (int i = 0; i < logDevices; i++)
                                {
                                    // The break point carries the time of the last kept row, so
                                    // the line stops at that point and takes up again at the next
                                    // real sample.
                                    for (int j = 0; j < chanels; j++)
                                    {
                                        data[i, j].Add(new KeyValuePair<DateTime, double>(lastTime, double.NaN));
                                    }
                                }
                                continue;
                            }
                            // Rows outside the window are skipped entirely and add no break, so
                            // only the part of each day file inside the window is used.
                            if (time < startDate || time > endDate)
                            {
                                continue;
                            }
                            lastTime = time;

                            for (int i = 0; i < logDevices; i++)
                            {
                                for (int j = 0; j < chanels; j++)
                                {
                                    // Column 0 holds the time, followed by one block of
                                    // ChanelNoMax cells per device. With ChanelNoMax 8, device 1
                                    // channel 2 is in column 1 + 8 + 2 = 11.
                                    int col = 1 + (i * chanels) + j;
                                    double value;
                                    // A missing cell or text that is not an invariant-culture
                                    // number becomes a NaN point. It breaks the line and is left
                                    // out of the statistics.
                                    if (col >= cells.Length || Double.TryParse(cells[col], System.Globalization.NumberStyles.Float,
                                        System.Globalization.CultureInfo.InvariantCulture, out value) == false)
                                    {
                                        value = double.NaN;
                                    }
                                    data[i, j].Add(new KeyValuePair<DateTime, double>(time, value));

                                    if (double.IsNaN(value) == false)
                                    {
                                        // The first value seeds both min and max. The average is
                                        // recomputed on every value, so for 2, 4 and 9 the sum is
                                        // 15, the count 3 and the average 5.
                                        if (newMaxMinData.valueAxist[i, j] == false)
                                        {
                                            newMaxMinData.minValue[i, j] = value;
                                            newMaxMinData.maxValue[i, j] = value;
                                            newMaxMinData.valueAxist[i, j] = true;
                                        }
                                        newMaxMinData.minValue[i, j] = Math.Min(newMaxMinData.minValue[i, j], value);
                                        newMaxMinData.maxValue[i, j] = Math.Max(newMaxMinData.maxValue[i, j], value);
                                        newMaxMinData.averageSum[i, j] += value;
                                        newMaxMinData.averageCount[i, j] += 1;
                                        newMaxMinData.averagevalue[i, j] = newMaxMinData.averageSum[i, j] / newMaxMinData.averageCount[i, j];
                                    }
                                }
                            }
                        }
                    }
                }

                // Only the chart data is swapped under the lock; maxMinData is swapped right after
                // it without the lock.
                lock (chartLogDataLock)
                {
                    chartLogData = data;
                }
                maxMinData = newMaxMinData;
                // Raised only after both swaps, so a redraw sees the new lines and the new
                // statistics together.
                flgChartReLoad = true;
            }
            catch (Exception ex)
            {
                // Any exception, including a file that cannot be opened, only goes to the console,
                // and flgChartReLoad stays unset.
                Console.WriteLine("readlogdata: " + ex.Message);
            }
            finally
            {
                flgFileLoading = false;
            }
        }
        #endregion
        #region MakeTimeAsString

        /// <summary>
        /// ログの時刻セル（readlogdataが同じ書式で読み戻す）
        /// </summary>
        internal string MakeLongTimeAsString(DateTime dt)
        {
            // Invariant culture keeps "/" and ":" literal, so the text parses back whatever the UI
            // culture is. Hours are not padded, so 9:05:07 is written as 9:05:07.
            return (dt.ToString(LogTimeFormat, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// X軸ラベルの時刻
        /// </summary>
        private string MakeShortTimeAsString(DateTime dt)
        {
            // Unlike the log cell, this uses the current culture and the format from resources,
            // because it is only displayed.
            return (dt.ToString(Properties.Resources.timeShortFormat));
        }
        #endregion
        #region LogWriteHeader
        private void LogWriteHeader()
        {
            #region ファイル生成とヘッダー書き込み
            // Builds two header rows. The first has a quoted label and then one device-name cell
            // per channel slot. The second has a quoted label and then the channel names, left
            // empty past a device's last channel. The header covers every device in the list,
            // while data rows cover only the first DeviceConnect devices.
            List<String> list = new System.Collections.Generic.List<string> { };
            StringBuilder sb = new StringBuilder();
            sb.Clear();
            sb.Append(string.Format("\"{0}\"",Properties.Resources.log00));
            sb.Append(",");
            // Cols 1
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count(); i++)
            {
                if (HeaderDeviceNameFix == true)
                {
                    // Every device gets ChanelNoMax cells whatever its own channel count, so the
                    // columns line up with the data rows read by readlogdata.
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)//8 CH
                    {
                        sb.Append(Properties.Resources.logDeviceName);
                        sb.Append((i + 1).ToString());
                        sb.Append(",");
                    }
                }
                else
                {
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)//8 CH
                    {
                        sb.Append(MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].DeviceName);
                        sb.Append(",");
                    }
                }
            }
            // Every row ends with a trailing comma, like the data rows.
            list.Add(sb.ToString());
            sb.Clear();
            sb.Append(string.Format("\"{0}\"",Properties.Resources.log01));
            sb.Append(",");
            // Cols2
            for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceInforList.Count(); i++)
            {
                for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)//8 CH
                {
                    sb.Append("");
                    if (j < MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList.Count)
                    {
                        sb.Append(MyGraphSystemInfor.MySystemParamater.DeviceInforList[i].ChanelInforList[j].ChanelName);

                    }
                    else
                    {
                        sb.Append("");
                    }
                    sb.Append(",");
                }
            }
            //

            list.Add(sb.ToString());

            // 新しく書き込むファイルを開く
            try
            {
                ChartOnlineWriting = true;
                // WriteAllLines creates or overwrites the file. An IO exception propagates to
                // LoggingProc, which shows it once.
                File.WriteAllLines(LogSaveFilePath, list.ToArray(), Encoding.GetEncoding("Shift-JIS"));
            }
            finally
            {
                ChartOnlineWriting = false;
            }

            #endregion
        }
        #endregion
        #region LogWriteData

        private void LogWriteData(DateTime nowDate)
        {
            {
                //　1行
                var texts = new StringBuilder();

                #region　データ書込み
                texts.Clear();

                // The restart row has an empty time cell and DeviceConnect * ChanelNoMax empty
                // cells. readlogdata cannot parse its time and turns it into a break in every
                // line. The flag is cleared, so only one such row is written.
                if (run_restartflg == true)
                {
                    run_restartflg = false;
                    texts.Append("");
                    texts.Append(",");
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.DeviceConnect; j++)
                    {
                        for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; i++)//8 CH
                        {
                            texts.Append("");
                            texts.Append(",");
                        }
                    }
                    texts.Append("\n");
                }

                //
                texts.Append(MakeLongTimeAsString(nowDate));
                texts.Append(",");
                // The row covers the first DeviceConnect devices, so DeviceInforList must hold at
                // least that many entries.
                for (int i = 0; i < MyGraphSystemInfor.MySystemParamater.DeviceConnect; i++)
                {                  
                    DeviceInfor device = MyGraphSystemInfor.MySystemParamater.DeviceInforList[i];
                    bool visible = device.Visible;
                    //
                    for (int j = 0; j < MyGraphSystemInfor.MySystemParamater.ChanelNoMax; j++)//8 CH
                    {
                        if (j < device.ChanelInforList.Count)
                        {
                            ChanelInfor chanel = device.ChanelInforList[j];
                            // A cell gets a value only when the device is visible and online and
                            // the channel is online; otherwise only the separator is written.
                            // Visible, not log-only channels are also counted in the statistics.
                            // Visible log-only and hidden log-only channels are written without
                            // statistics, and hidden normal channels are written empty.
                            if (visible == true && device.GetOnline() == true && chanel.GetOnline() == true)
                            {
                                // GetValueのMax Minを求める
                                if (chanel.Visible == true)
                                {
                                    if (chanel.logOnly == false)
                                    {
                                        string valStr = chanel.GetValueToString();
                                        // The string passed to SettValueSampling is the same one
                                        // written to the file, so both use one reading of the
                                        // channel.
                                        chanel.SettValueSampling(valStr);
                                        texts.Append(valStr);
                                        // Only samples inside the chart window that parse as
                                        // numbers in the current culture go into the statistics,
                                        // so they match the time range readlogdata reads.
                                        double value;
                                        // 表示エリア内の現在時間かどうか
                                        if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.NowIsInChartTime(nowDate) == true && Double.TryParse(valStr, out value))
                                        {
                                            // Before Start has allocated the arrays, valueAxist is
                                            // null and no statistics are kept.
                                            if (maxMinData.valueAxist != null)
                                            {
                                                // With min 3, max 7, sum 20 and count 4, a new value
                                                // 9 gives max 9, sum 29, count 5 and an average of
                                                // 5.8.
                                                if (maxMinData.valueAxist[i, j] == true)
                                                {
                                                    if (maxMinData.minValue[i, j] > value)
                                                    {
                                                        maxMinData.minValue[i, j] = value;
                                                    }
                                                    if (maxMinData.maxValue[i, j] < value)
                                                    {
                                                        maxMinData.maxValue[i, j] = value;
                                                    }
                                                    maxMinData.averageSum[i,j] += value;
                                                    maxMinData.averageCount[i, j] += 1;
                                                    maxMinData.averagevalue[i, j] = maxMinData.averageSum[i, j] / maxMinData.averageCount[i, j];
                                                }
                                                else
                                                {
                                                    // The first value seeds every field, so a channel
                                                    // with no earlier in-window data starts its
                                                    // statistics from this sample.
                                                    maxMinData.minValue[i, j] = value;
                                                    maxMinData.maxValue[i, j] = value;
                                                    maxMinData.averageSum[i, j] = value;
                                                    maxMinData.averageCount[i, j] = 1;
                                                    maxMinData.averagevalue[i, j] = value;
                                                    maxMinData.valueAxist[i, j] = true;
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // A visible log-only channel is written to the file, but
                                        // the chart statistics skip it.
                                        string valStr = chanel.GetValueToString();
                                        chanel.SettValueSampling(valStr);
                                        texts.Append(valStr);
                                    }
                                }
                                else
                                {
                                    // A hidden channel is still logged when it is log-only;
                                    // otherwise its cell is left empty.
                                    if (chanel.logOnly == true)
                                    {
                                        string valStr = chanel.GetValueToString();
                                        chanel.SettValueSampling(valStr);
                                        texts.Append(valStr);
                                    }
                                    else
                                    {
                                        texts.Append("");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Slots beyond the device's channel count are written empty, so every
                            // device takes ChanelNoMax columns.
                            texts.Append("");
                        }

                        texts.Append(",");
                    }
                }


                texts.Append("\n");

                // 新しく書き込むファイルを開く
                Logging_Count++;
                // Logging_Count is incremented before the write, so a row that fails to write is
                // counted too.
                try
                {
                    ChartOnlineWriting = true;
                    // AppendAllText creates the file when it is missing. A file that already
                    // exists gets no new header, because _bLogContinousFileFlag was set in
                    // WriteLogData.
                    File.AppendAllText(LogSaveFilePath, texts.ToString(),Encoding.GetEncoding("Shift-JIS"));
                }
                finally
                {
                    ChartOnlineWriting = false;
                }

                #endregion  // データ書き込み #end

            }
        }
        #endregion
        #region パブリックメソッド

        /// <summary>
        /// 表示・ロギング開始. The host calls this once MyGraphSystemInfor holds the devices,
        /// ChanelNoMax, DeviceConnect and one GraphChanelInfor per grid row (and after
        /// SetLoggingPath, if any). Logging writes rows only while MyGraphSystemInfor.Online.
        /// </summary>
        public void Start()
        {
            // Call order matters. flgUIInitializing stops the panel setup from writing back
            // through control events, the rows must exist before UpdateDataToDgv, and the threads
            // start last, after maxMinData is allocated. A second Start rebuilds the UI but leaves
            // the running threads as they are.
            GraphSystemInfor.SystemParameter sysParam = MyGraphSystemInfor.MySystemParamater;

            flgUIInitializing = true;
            // Sized from the full device list and ChanelNoMax, the same shape readlogdata and
            // LogWriteData index with [device, chanel].
            maxMinData.Allocate(sysParam.DeviceInforList.Count, sysParam.ChanelNoMax);

            // One grid row per graph chanel
            DataGridView1.Rows.Clear();
            // One row per GraphChanelInfor; UpdateDataToDgv addresses rows by the same index.
            for (int i = 0; i < sysParam.GraphChanelInforList.Count; i++)
            {
                DataGridView1.Rows.Add();
            }
            // Column 4 is shown or hidden before the resize, because every width mode except mode
            // 2 uses column visibility.
            DataGridView1.Columns[4].Visible = DisplayChannelTextbox;
            UpdateDataToDgv();
            ResizeDgvColumns();

            InitializeUIasChartTimeSettings();
            InitializeUIasChartSettings();
            InitializeUIasCursorsSettings();
            InitializeButtonColor();
            InitializePicture();
            flgUIInitializing = false;

            // All label flags and the reload flag are raised, so the first ticks after the timer
            // starts draw axes and chart from scratch.
            flgLeftAxisLabelUpdate = true;
            flgRightAxisLabelUpdate = true;
            flgXAxisLabelUpdate = true;
            flgChartReLoad = true;
            timer1.Start();

            // The reader starts before the logger, so the history is being read while the first
            // sample boundary is awaited.
            StartReadLogData(true);
            StartLogging(true);
        }

        /// <summary>
        /// 表示・ロギング終了（ログ書込みと読込みのスレッド、タイマー）
        /// </summary>
        public void Stop()
        {
            // The timer is stopped first so that no redraw runs while the threads are shut down.
            // The logging thread may take up to the 2 s join.
            timer1.Stop();
            StartLogging(false);
            StartReadLogData(false);
        }

        /// <summary>
        /// Logファイルの保存先を設定
        /// </summary>
        /// <param name="fullPath">フォルダパス</param>
        /// <returns>成功かどうか</returns>
        public bool SetLoggingPath(string fullPath = "")
        {
            // A blank path selects the startup folder. An existing folder is taken as is, and any
            // other path is created. If creating fails, the startup folder is used and false is
            // returned. WriteLogData rebuilds the file path on every sample, so a change applies
            // from the next row.
            bool ret = false;
            if (string.IsNullOrWhiteSpace(fullPath) == true)
            {
                // デフォルトフォルダに設定
                loggingFolderPath = System.Windows.Forms.Application.StartupPath;
                return true;
            }
            else if (GarlaVo.API.AFile.CheckFolderPath(fullPath))// 既存フォルダかチェック
            {
                loggingFolderPath = fullPath;
                return true;
            }
            else
            {
                // ディレクトリを生成
                loggingFolderPath = fullPath;
                if (GarlaVo.API.AFile.MakeFolder(loggingFolderPath))// 生成
                {
                    return true;
                }
                else
                {
                    // The fallback is stored before returning false, so logging goes on in the
                    // startup folder.
                    loggingFolderPath = System.Windows.Forms.Application.StartupPath;
                }
            }
            return ret;
        }
        /// <summary>
        /// LogCsvファイルの保存先を取得
        /// </summary>
        /// <returns>フォルダパス</returns>
        public string GetLoggingPath()
        {
            // An empty string means no folder has been chosen and WriteLogData has not yet filled
            // in the default.
            if (string.IsNullOrWhiteSpace(loggingFolderPath) == true)
            {
                return "";
            }
            else
            {
                return loggingFolderPath;
            }
        }
        /// <summary>
        /// LogCsvファイルのアドレスを取得
        /// </summary>
        /// <returns>ファイルパス</returns>
        public string GetLoggingFilePath()
        {
            // Empty until the first row is written; after that it is the current day file.
            if (string.IsNullOrWhiteSpace(LogSaveFilePath))
            {
                return "";
            }
            else
            {
                return LogSaveFilePath;
            }
        }
        /// <summary>
        /// Xmlファイルの保存先を設定
        /// </summary>
        /// <param name="fullPath">フォルダパス</param>
        /// <returns>成功かどうか</returns>
        public bool SetXmlSaveFolderPath(string fullPath = "")
        {
            // Only a folder accepted by AFile.CheckFolderPath is stored. Otherwise the previous
            // path stays and false is returned.
            bool ret = GarlaVo.API.AFile.CheckFolderPath(fullPath);

            if (ret)
            {
                xmlFolderSavePath = fullPath;
            }

            return ret;
        }
        /// <summary>
        /// Xmlファイルの保存先を取得
        /// </summary>
        /// <returns>フォルダパス</returns>
        public string GetXmlSaveFolderPath()
        {
            if (string.IsNullOrWhiteSpace(xmlFolderSavePath))
            {
                return "";
            }
            else
            {
                return xmlFolderSavePath;
            }
        }

        #endregion

        #region logInternal
        internal void WriteLogData(DateTime nowDate)
        {
            // Builds the path <folder>\Logging\<year>\<month>\<year>_<month>_<day>.csv for the
            // sample's date, the same layout readlogdata reads. After midnight the first sample
            // starts a new file with its own header.
            int year = nowDate.Year;
            int month = nowDate.Month;
            int day = nowDate.Day;

            string filenameString = string.Format("{0}_{1}_{2}.csv", year, month, day);
            string[] logFilePathLevels = new string[3];
            // The startup-folder fallback is stored in loggingFolderPath, so GetLoggingPath
            // reports it from then on.
            if (string.IsNullOrWhiteSpace(loggingFolderPath))
            {
                loggingFolderPath = System.Windows.Forms.Application.StartupPath;
            }
            logFilePathLevels[0] = System.IO.Path.Combine(loggingFolderPath, "Logging");
            logFilePathLevels[1] = System.IO.Path.Combine(logFilePathLevels[0], year.ToString());
            logFilePathLevels[2] = System.IO.Path.Combine(logFilePathLevels[1], month.ToString());
            // The folder chain is requested on every sample, so a folder removed while running is
            // made again. The result is not checked, and a missing folder shows up as a write
            // error in LoggingProc.
            GarlaVo.API.AFile.MakeFolder(logFilePathLevels[2]);
            LogSaveFilePath = System.IO.Path.Combine(logFilePathLevels[2], filenameString);

            // The file's existence alone decides whether a header is needed, so a restart on the
            // same day appends to that day's file.
            if (System.IO.File.Exists(LogSaveFilePath))
            {
                _bLogContinousFileFlag = true;
            }
            else
            {
                _bLogContinousFileFlag = false;
            }
            // LoggingProc catches and shows its own failures, so this method throws only from the
            // path building above.
            LoggingProc(nowDate);

        }
        #endregion
    }
}
