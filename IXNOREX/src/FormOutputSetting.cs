/*
 * Shows and edits one 16-bit output word per device as a grid. Each entry of _task.RunItemArr gets
 * a row with a name column and sixteen two-choice combo cells headed CH16 down to CH1, each tied
 * to one bit of register 6 in _task.DataRD. Load builds the columns, rows and combo cells and
 * sizes the form to the row count. LoadProc starts a 300 ms timer whose ticks resync the shown
 * choices from DataRD and recolour cells by online state and status group. A user's choice is
 * committed at once by the dirty-state handler, and CellValueChanged then writes the changed word
 * through _task.Sendcomm when RDFStat is _QDMFile and the task is offline.
 * _task.ComboxUpdateDataFlg is raised while the timer changes cells itself, so those changes are
 * not written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Text;
using System.Resources;

namespace IXNOREX
{
    public partial class formOutputSetting : System.Windows.Forms.Form
    {
        //表示/更新用変数
        public StateMgr[] _StateFlag = new StateMgr[17];

        /// <summary>
        /// Highest channel index. Every channel loop runs from 0 to AllBitNo inclusive, which gives
        /// 16 channel columns.
        /// </summary>
        private ushort AllBitNo = 15;
        /// <summary>
        /// Bit[k] is the mask tested for bit position k. The channel loops read it as Bit[15 -
        /// nloop], so the first channel column uses Bit[15] and the last uses Bit[0].
        /// </summary>
        public ushort[] Bit = new ushort[] { BIT.B0, BIT.B1, BIT.B2, BIT.B3, BIT.B4, BIT.B5, BIT.B6, BIT.B7, BIT.B8, BIT.B9, BIT.B10, BIT.B11, BIT.B12, BIT.B13, BIT.B14, BIT.B15 };

        /// <summary>
        /// Column index of the device-name column. Channel nloop sits at column nloop + CH1No + 1,
        /// so nloop 0..15 maps to columns 1..16.
        /// </summary>
        private const Int32 CH1No = 0;
        /// <summary>
        /// Used only as a digit in the channel column names: "column" + 1 + i gives column10 for i
        /// = 0 through column115 for i = 15.
        /// </summary>
        private const Int32 CH2No = 1;
        private const Int32 CH3No = 2;
        private const Int32 CH4No = 3;

        /// <summary>
        /// Supplies the run-item list, the DataRD register cache, online state and the send
        /// channel. Every handler reads it, so it must be set before Load.
        /// </summary>
        private TaskMgr _task;
        /// <summary>
        /// While false, FormClosing cancels the close and hides the form. It can only be set
        /// through EndFlag.
        /// </summary>
        private Boolean _bEndFlag;
        // プロパティ:フォーム終了時専用 別スレッドからFormClosingが発生したとき
        public Boolean EndFlag
        {
            set
            {
                _bEndFlag = value;
            }
        }

        /// <summary>
        /// Builds the controls and applies localized texts, then stores the task and flags. The
        /// grid itself is filled later by Load.
        /// </summary>
        public formOutputSetting(TaskMgr task, StateMgr[] StatusFlag)
        {
            InitializeComponent();
            InitLang_formOutputSetting();
            _task = task;
            // Replaces the field's initial 17-element array with the caller's array.
            _StateFlag = StatusFlag;
        }

        /// <summary>
        /// 変数の初期化などを行う
        /// </summary>
        public void InitializeProc(TaskMgr task)
        {
            // Swaps only the task object. The rows built by Load stay as they are.
            _task = task;
        }

        private void InitLang_formOutputSetting()
        {
            this.Text = Properties.Resources.formOutputSetting_00;
            grb.Text = Properties.Resources.formOutputSetting_01;
            // The close button reuses the formError_01 resource text.
            btnClose.Text = Properties.Resources.formError_01;
        }

        private void formOutputSetting_Load(object sender, System.EventArgs e)
        {
            // DataGridView初期化
            InitializeDgv(dataGridView1);
            // Needs at least one run item, because the height line below reads the size of cell
            // [0, 0].
            CreateDataForDgv(dataGridView1);

            // The height fits every row: 3 + header height + row height × row count. For example,
            // a 25 px header, 22 px rows and 4 items give 3 + 25 + 88 = 116.
            dataGridView1.Height = 3 + dataGridView1.ColumnHeadersHeight + dataGridView1[0, 0].Size.Height * _task.RunItemArr.Count;
            // Adds 30 px for the group box around the grid, so a 116 px grid gives a 146 px box.
            grb.Height = dataGridView1.Height + 30;

            // Stacks the button group directly under the grid group.
            grb2.Location = new System.Drawing.Point(grb.Left, grb.Top + grb.Height);
            // Width is fixed at 1024. Height is the two group boxes plus 60 px; grb2 is 55 px from
            // the designer.
            this.Size = new System.Drawing.Size(1024, (grb.Height + grb2.Height + 60));

            // Setting the minimum and maximum to the same size stops the user from resizing the
            // form.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
        }

        public void LoadProc()
        {
            // Polling starts only here, not in Load. btnClose and FormClosing stop the timer, so a
            // form that is shown again needs LoadProc again to refresh.
            tmRefresh.Start();
        }

        private void InitializeDgv(DataGridView dgvNo)
        {
            // Both the name column and the channel columns start with text cell templates.
            // CreateComboboxItem later replaces each channel cell with a combo cell.
            DataGridViewColumn column = new DataGridViewColumn();
            DataGridViewCell cell = new DataGridViewTextBoxCell();

            column.HeaderText = Properties.Resources.formStatusDlg_01;
            column.Name = "column" + CH1No;
            column.Visible = true;
            column.Width = 90;
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.CellTemplate = cell;
            column.ReadOnly = false;

            dgvNo.Columns.Add(column);

            for (int i = 0; i <= AllBitNo; i++)
            {
                column = new DataGridViewColumn();
                cell = new DataGridViewTextBoxCell();

                // Headers count down: i = 0 is CH16 and i = 15 is CH1, the same order used when
                // bits are read and written.
                column.HeaderText = "CH" + (16 - i).ToString();
                column.Name = "column" + CH2No + i;
                column.Visible = true;
                column.Width = 53;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column.CellTemplate = cell;
                column.ReadOnly = false;

                dgvNo.Columns.Add(column);
            }

            dgvNo.DefaultCellStyle.BackColor = Color.White;
            dgvNo.DefaultCellStyle.ForeColor = SystemColors.ControlText;

            ToolTip oToolTip = new System.Windows.Forms.ToolTip();
            oToolTip.ShowAlways = true;
            oToolTip.AutoPopDelay = 0;
            oToolTip.InitialDelay = 0;
            oToolTip.ReshowDelay = 0;
        }

        private void CreateDataForDgv(DataGridView dgvNo)
        {
            // Clearing first lets the grid be rebuilt without doubling its rows.
            dgvNo.Rows.Clear();

            DataGridViewRow linkRow;

            // 设备名称单元格类型
            for (int i = 0; i < _task.RunItemArr.Count; i++)
            {
                linkRow = new DataGridViewRow();
                // Row i always stands for RunItemArr[i], and every handler looks up the device by
                // this row index.
                dgvNo.Rows.Add(linkRow);
                // The name cell shows the DeviceName resource followed by the run item's number.
                dgvNo[CH1No, i].Value = Properties.Resources.DeviceName + _task.RunItemArr[i].ToString();
            }

            // Comboboxの作成
            this.CreateComboboxItem();
        }

        /// <summary>
        /// Comboboxの作成
        /// </summary>
        private void CreateComboboxItem()
        {
            // Any exception, such as a run item with no register-6 entry in DataRD, silently ends
            // the loop. Later channel cells then stay text cells, which the other handlers skip
            // because they check for the combo cell type.
            try
            {
                string szkikititle;
                int idataint;
                ResourceManager rm = Properties.Resources.ResourceManager;
                // ComboBox作成
                for (int i = 0; i < _task.RunItemArr.Count; i++)
                {
                    for (int nloop = 0; nloop <= AllBitNo; nloop++)
                    {
                        DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();

                        for (Int16 j = 0; j < 2; j++)
                        {
                            // Every cell gets the same two choices, resources
                            // Select_Main_EventOut_00 and _01, so a bit value of 0 or 1 matches
                            // the item index.
                            string szItem = rm.GetString(string.Format("Select_Main_EventOut_" + j.ToString("00")));
                            cell.Items.Add(szItem);
                        }

                        // 制御状態
                        idataint = _task.DataRD[Common.GetDicKey(6, 0, _task.RunItemArr[i])];
                        // Masks bit (15 - nloop) and shifts it down; with a one-bit mask the
                        // result is 0 or 1, which picks resource _00 or _01. If Bit[k] is 1 << k,
                        // a word of 0x8001 shows _01 in CH16 (nloop 0) and CH1 (nloop 15) and _00
                        // elsewhere.
                        int idigit = (idataint & Bit[15 - nloop]) >> (15 - nloop);
                        szkikititle = rm.GetString(string.Format("Select_Main_EventOut_" + idigit.ToString("00")));
                        cell.Value = szkikititle;

                        // Hides the drop-down button, so the cell reads as plain text until
                        // CellEnter opens the list.
                        cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                        // Puts this combo cell in place of the column's text cell for row i.
                        dataGridView1[nloop + CH1No + 1, i] = cell;

                        //14.8.18 データグリッドビューで、隠れた部分のアイテムが見えず操作できない不具合を修正
                        adjDropDownWidth(dataGridView1[nloop + CH1No + 1, i]);
                    }
                }

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Timer-driven resync. Each combo cell whose shown choice differs from the current
        /// register bit gets the new choice, and the change is not treated as a user edit.
        /// </summary>
        private void UpdateComboboxValue()
        {
            string szkikititle;
            int idataint;
            ResourceManager rm = Properties.Resources.ResourceManager;
            DataGridView dgvNo;

            dgvNo = dataGridView1;

            try
            {
                DataGridViewCell CelldgvNo;

                for (int i = 0; i < _task.RunItemArr.Count; i++)
                {
                    for (int nloop = 0; nloop <= AllBitNo; nloop++)
                    {
                        CelldgvNo = dgvNo[nloop + CH1No + 1, i];

                        // 制御状態
                        if (CelldgvNo.GetType() == typeof(DataGridViewComboBoxCell))
                        {
                            idataint = _task.DataRD[Common.GetDicKey(6, 0, _task.RunItemArr[i])];
                            int idigit = (idataint & Bit[15 - nloop]) >> (15 - nloop);
                            szkikititle = rm.GetString(string.Format("Select_Main_EventOut_" + idigit.ToString("00")));

                            // A null cell value throws here, and the outer catch ends the whole
                            // pass for this tick.
                            if (CelldgvNo.Value.ToString() != szkikititle)
                            {
                                // Raised before the value changes, so CellValueChanged returns at
                                // once instead of writing the word back to the device.
                                _task.ComboxUpdateDataFlg = true;
                                if (szkikititle != null)
                                {
                                    List<string> alSysMode = new List<string>();

                                    for (Int16 j = 0; j < 2; j++)
                                    {
                                        alSysMode.Add(rm.GetString(string.Format("Select_Main_EventOut_" + j.ToString("00"))));
                                    }

                                    // The new text is applied only if it is one of the cell's two
                                    // choices; a missing resource string leaves the cell
                                    // unchanged.
                                    if (alSysMode.Contains(szkikititle))
                                    {
                                        CelldgvNo.Value = szkikititle;
                                        try
                                        {
                                            // The edit is committed only when the selected node is
                                            // neither Temp nor MV. Exceptions from EndEdit are
                                            // ignored.
                                            if (_task.SelectedNodeNo != (int)ERDFNo.Temp && _task.SelectedNodeNo != (int)ERDFNo.MV)
                                            {
                                                dgvNo.EndEdit(DataGridViewDataErrorContexts.Commit);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                }
                            }
                            // Cleared after every combo cell, whether it changed or not, so user
                            // edits between ticks are handled again.
                            _task.ComboxUpdateDataFlg = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// グリッドビューのセルの状態に反映する関数
        /// </summary>
        /// <param name="dgvNo">グリッドビュー</param>
        private void StatusShow(DataGridView dgvNo)
        {
            int itemp;
            for (int i = 0; i < _task.RunItemArr.Count; i++)
            {
                string key = Common.GetDicKey(103, 0, _task.RunItemArr[i]);

                // Channel cells stay editable only while offline and with data present for the
                // row's device (key 103, 0). Otherwise the whole row turns grey and read-only.
                if (_task.OnlineStat == OnlineStatus._Offline && !_task.DataEmpty[key])
                {

                    dgvNo[CH1No, i].Style.BackColor = Color.White;

                    for (int nloop = 0; nloop <= AllBitNo; nloop++)
                    {
                        // The row's status group decides whether its channels apply. Only HC_UDC,
                        // QUD, PRH_PRF_QDH and TOS show bit states; other groups get grey,
                        // read-only channels.
                        int iStatGroup = _task.OptionFlag[_task.RunItemArr[i]].IntData;
                        if (iStatGroup == (int)EStatusGroup.HC_UDC || iStatGroup == (int)EStatusGroup.QUD || iStatGroup == (int)EStatusGroup.PRH_PRF_QDH || iStatGroup == (int)EStatusGroup.TOS)
                        {
                            itemp = _task.DataRD[Common.GetDicKey(6, 0, _task.RunItemArr[i])];
                            int idigit = (itemp & Bit[15 - nloop]) >> (15 - nloop);
                            // Set bits turn red and clear bits white; both stay editable.
                            if (idigit == 1)
                            {
                                dgvNo[nloop + CH1No + 1, i].Style.BackColor = Color.Red;
                                dgvNo[nloop + CH1No + 1, i].ReadOnly = false;
                            }
                            else
                            {
                                dgvNo[nloop + CH1No + 1, i].Style.BackColor = Color.White;
                                dgvNo[nloop + CH1No + 1, i].ReadOnly = false;
                            }
                        }
                        else
                        {
                            dgvNo[nloop + CH1No + 1, i].Style.BackColor = Color.LightGray;
                            dgvNo[nloop + CH1No + 1, i].Style.SelectionBackColor = Color.LightGray;
                            dgvNo[nloop + CH1No + 1, i].ReadOnly = true;
                        }
                    }
                }
                else
                {
                    dgvNo[CH1No, i].Style.BackColor = Color.LightGray;
                    dgvNo[CH1No, i].Style.SelectionBackColor = Color.DarkGray;
                    for (int nloop = 0; nloop <= AllBitNo; nloop++)
                    {
                        dgvNo[nloop + CH1No + 1, i].Style.BackColor = Color.LightGray;
                        dgvNo[nloop + CH1No + 1, i].Style.SelectionBackColor = Color.LightGray;
                        dgvNo[nloop + CH1No + 1, i].ReadOnly = true;
                    }
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Set by UpdateComboboxValue while it changes cells itself, and those changes must
                // not be written back.
                if (_task.ComboxUpdateDataFlg)
                {
                    return;
                }

                int nRow = e.RowIndex;
                int nCol = e.ColumnIndex;

                ushort Reg;
                string dataWR = string.Empty;
                int comnoint;
                DataGridView dgvNo = (DataGridView)sender;
                DataGridViewCell CelldgvNo = dataGridView1[nCol, nRow];

                // Only a combo channel cell (column > 0) with a pending edit counts, so values set
                // by code outside an edit are ignored. CurrentCellDirtyStateChanged commits the
                // edit, so this runs right after a choice is made.
                if (nRow >= 0 && nCol > 0 && CelldgvNo.GetType() == typeof(DataGridViewComboBoxCell) && dgvNo.IsCurrentCellDirty)
                {
                    try
                    {
                        comnoint = _task.RunItemArr[nRow];
                        Reg = 6;
                        string key = Common.GetDicKey(Reg, 0, comnoint);

                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvNo[e.ColumnIndex, e.RowIndex];

                        // The word is changed and sent only when RDFStat is _QDMFile and the task
                        // is offline. SubDispUpdateReq is still set below in other states.
                        if (_task.RDFStat == ERDFs._QDMFile && _task.OnlineStat == OnlineStatus._Offline)
                        {
                            // Starts from the cached register value, so the other fifteen bits are
                            // written back unchanged.
                            int ITemp = (ushort)_task.DataRD[key];

                            // Column nCol maps to bit 16 - nCol: column 1 is bit 15 (CH16) and
                            // column 16 is bit 0 (CH1). Choosing the item at index cSELECT_ON
                            // clears that bit, and any other choice sets it; for example, 0x0000
                            // with another choice in column 16 becomes 0x0001.
                            if (cell.Items.IndexOf(cell.Value) == (int)EMainEventOut.cSELECT_ON)
                            {
                                ITemp &= ~(1 << (16 - nCol));
                            }
                            else
                            {
                                ITemp |= 1 << (16 - nCol);
                            }

                            // Pads the value to four hex digits. For example, if the conversion
                            // yields "1", then "00001" is cut to "0001".
                            dataWR = API.Right("0000" + API.ConvShortToHex((short)ITemp), 4);

                            // Writes the whole register-6 word of this device. DataRD is not
                            // changed here; timer ticks resync the cell from whatever DataRD
                            // holds.
                            _task.Sendcomm.OneItemWrite(comnoint, Reg, 0, 0, 1, dataWR, true);
                        }

                        // Requests a sub-display update after any committed choice.
                        _task.SubDispUpdateReq = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, MethodInfo.GetCurrentMethod().Name);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        //調整ドロップダウンリストサイズ
        private void adjDropDownWidth(DataGridViewCell cell)
        {
            // Only combo cells are widened; other cell types are left alone.
            if (cell.GetType() == typeof(DataGridViewComboBoxCell))
            {
                DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)cell;
                int dropdownWidth = 0;
                // テキストの長さで、最大のものを取得する
                string MaxLengthText = "";
                int l;
                foreach (String s in combo.Items)
                {
                    // Measures each choice in the cell's inherited font and keeps the widest.
                    l = TextRenderer.MeasureText(s, cell.InheritedStyle.Font).Width;
                    if (l > dropdownWidth)
                    {
                        dropdownWidth = l;
                        MaxLengthText = s;
                    }
                }
                // A zero width or a blank widest text keeps the default drop-down width.
                if (dropdownWidth > 0 && !String.IsNullOrWhiteSpace(MaxLengthText))
                {
                    combo.DropDownWidth = dropdownWidth;
                }
            }
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                DataGridView dgvNo = (DataGridView)sender;

                // If no cell is current, the exception from reading CurrentCell is swallowed by
                // the catch.
                int nRow = dgvNo.CurrentCell.RowIndex;
                int nCol = dgvNo.CurrentCell.ColumnIndex;

                if (dgvNo.IsCurrentCellDirty && nRow >= 0 && nCol > 0)
                {
                    DataGridViewCell CelldgvNo = dataGridView1[nCol, nRow];
                    if (CelldgvNo.GetType() == typeof(DataGridViewComboBoxCell))
                    {
                        // Committing at once makes a combo choice raise CellValueChanged right
                        // away, not when the user leaves the cell.
                        dgvNo.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //現在カーソルのあるセルのデータを取得
                DataGridView dataGridView1 = (DataGridView)sender;
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    int nRow = e.RowIndex;
                    int nCol = e.ColumnIndex;
                    // Passes the entered row, for the task's selected node, to the task.
                    _task.GetComNoFromDatagridviewcell(_task.SelectedNodeNo, nRow, 0);

                    // Walks the connected devices. If the entered cell is a combo cell and the
                    // task is online, or a connected device has data and the port is open, the
                    // drop-down is opened once.
                    for (int i = 0; i < _task.OCK.DisplayNumber; i++)
                    {
                        DataGridViewCell cell = dataGridView1[nCol, nRow];
                        if (cell.GetType() == typeof(DataGridViewComboBoxCell))
                        {
                            string key = Common.GetDicKey(103, 1, _task.OCK.Connectdevice[i] + 1);
                            if (_task.OnlineStat != OnlineStatus._Offline || (!_task.DataEmpty[key] && _task.ComPortOpen
                            ))
                            {
                                // F4 opens the combo cell's drop-down, since its button is hidden.
                                System.Windows.Forms.SendKeys.Send("{F4}");
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void formOutputSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 監視タイマー停止
            tmRefresh.Stop();

            // メインのFormClosingから終了させる
            if (_bEndFlag) return;
            // Cancelling keeps the form and its grid alive for reuse. When it is shown again,
            // LoadProc is needed to restart the refresh.
            e.Cancel = true;
            Hide(); // 閉じるかわりにHideメソッド
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
            // Values are resynced before colours, so each tick paints the state it has just read.
            UpdateComboboxValue();
            StatusShow(dataGridView1);
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Stops polling and hides the form rather than closing it, as FormClosing does without
            // EndFlag.
            tmRefresh.Stop();
            Hide(); // Visible=false と等価
        }
    }
}
