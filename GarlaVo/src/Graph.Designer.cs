namespace GarlaVo
{
    partial class Graph
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxChartTimeSetting = new System.Windows.Forms.GroupBox();
            this.labelChartMode = new System.Windows.Forms.Label();
            this.comboBoxChartMode = new System.Windows.Forms.ComboBox();
            this.labelChartTime = new System.Windows.Forms.Label();
            this.cbxAutoModeOfHours = new System.Windows.Forms.ComboBox();
            this.labelChartTimeUnit = new System.Windows.Forms.Label();
            this.DateTimePickerAutoModeOfHours = new System.Windows.Forms.DateTimePicker();
            this.groupBoxChartTimeSettingsHours = new System.Windows.Forms.GroupBox();
            this.labelChartTimeSettingDay = new System.Windows.Forms.Label();
            this.DateTimePickerHoursModeOfDay = new System.Windows.Forms.DateTimePicker();
            this.labelChartTimeSettingHours = new System.Windows.Forms.Label();
            this.DateTimePickerHoursModeOfStart = new System.Windows.Forms.DateTimePicker();
            this.uiTxtLabelChartTimeSettingTo = new System.Windows.Forms.Label();
            this.DateTimePickerHoursModeOfEnd = new System.Windows.Forms.DateTimePicker();
            this.labelChartTimeSettingHoursUnit = new System.Windows.Forms.Label();
            this.groupBoxChartTimeSettingsDay = new System.Windows.Forms.GroupBox();
            this.labelChartTimeSettingStartDay = new System.Windows.Forms.Label();
            this.DateTimePickerDayModeStart = new System.Windows.Forms.DateTimePicker();
            this.labelChartTimeSettingEndDay = new System.Windows.Forms.Label();
            this.DateTimePickerDayModeEnd = new System.Windows.Forms.DateTimePicker();
            this.labelSamplingTime = new System.Windows.Forms.Label();
            this.comboBoxSamplingTime = new System.Windows.Forms.ComboBox();
            this.labelSamplingTimeUnit = new System.Windows.Forms.Label();
            this.buttonChartTimeSettingClose = new System.Windows.Forms.Button();
            this.groupBoxChartSettings = new System.Windows.Forms.GroupBox();
            this.LabelPenWidth = new System.Windows.Forms.Label();
            this.comboBoxPenWidth = new System.Windows.Forms.ComboBox();
            this.LabelXaxisGrids = new System.Windows.Forms.Label();
            this.comboBoxXaxisGrids = new System.Windows.Forms.ComboBox();
            this.LabelYaxisGrids = new System.Windows.Forms.Label();
            this.comboBoxYaxisGrids = new System.Windows.Forms.ComboBox();
            this.LabelAxisDisplay = new System.Windows.Forms.Label();
            this.comboBoxAxisDisplay = new System.Windows.Forms.ComboBox();
            this.buttonCharSettingClose = new System.Windows.Forms.Button();
            this.buttonChartTimeSettings = new System.Windows.Forms.Button();
            this.buttonChartSettings = new System.Windows.Forms.Button();
            this.buttonCursorsDisplay = new System.Windows.Forms.Button();
            this.groupBoxCursors = new System.Windows.Forms.GroupBox();
            this.labelXaxisPoint = new System.Windows.Forms.Label();
            this.labelXaxisPointDisplay = new System.Windows.Forms.Label();
            this.labelYaxisPoint = new System.Windows.Forms.Label();
            this.labelYaxisPointDisplay = new System.Windows.Forms.Label();
            this.groupBoxMainGraph = new System.Windows.Forms.GroupBox();
            this.labelLeftAxisUnit = new System.Windows.Forms.Label();
            this.labelRightAxisUnit = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelXAxisUnit = new System.Windows.Forms.Label();
            this.labelHoursModeOfDay = new System.Windows.Forms.Label();
            this.DataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnDisplay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnChanel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnChanelText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLowAxis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnHighAxis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMaxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMinValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAverageValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCursors = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBoxChartTimeSetting.SuspendLayout();
            this.groupBoxChartTimeSettingsHours.SuspendLayout();
            this.groupBoxChartTimeSettingsDay.SuspendLayout();
            this.groupBoxChartSettings.SuspendLayout();
            this.groupBoxCursors.SuspendLayout();
            this.groupBoxMainGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxChartTimeSetting
            // 
            this.groupBoxChartTimeSetting.Controls.Add(this.labelChartMode);
            this.groupBoxChartTimeSetting.Controls.Add(this.comboBoxChartMode);
            this.groupBoxChartTimeSetting.Controls.Add(this.labelChartTime);
            this.groupBoxChartTimeSetting.Controls.Add(this.cbxAutoModeOfHours);
            this.groupBoxChartTimeSetting.Controls.Add(this.labelChartTimeUnit);
            this.groupBoxChartTimeSetting.Controls.Add(this.DateTimePickerAutoModeOfHours);
            this.groupBoxChartTimeSetting.Controls.Add(this.groupBoxChartTimeSettingsHours);
            this.groupBoxChartTimeSetting.Controls.Add(this.groupBoxChartTimeSettingsDay);
            this.groupBoxChartTimeSetting.Controls.Add(this.labelSamplingTime);
            this.groupBoxChartTimeSetting.Controls.Add(this.comboBoxSamplingTime);
            this.groupBoxChartTimeSetting.Controls.Add(this.labelSamplingTimeUnit);
            this.groupBoxChartTimeSetting.Controls.Add(this.buttonChartTimeSettingClose);
            this.groupBoxChartTimeSetting.Location = new System.Drawing.Point(3, 46);
            this.groupBoxChartTimeSetting.Name = "groupBoxChartTimeSetting";
            this.groupBoxChartTimeSetting.Size = new System.Drawing.Size(400, 236);
            this.groupBoxChartTimeSetting.TabIndex = 0;
            this.groupBoxChartTimeSetting.TabStop = false;
            this.groupBoxChartTimeSetting.Text = "CHART TIME";
            this.groupBoxChartTimeSetting.Visible = false;
            // 
            // labelChartMode
            // 
            this.labelChartMode.AutoSize = true;
            this.labelChartMode.Location = new System.Drawing.Point(10, 25);
            this.labelChartMode.Name = "labelChartMode";
            this.labelChartMode.Size = new System.Drawing.Size(38, 13);
            this.labelChartMode.TabIndex = 0;
            this.labelChartMode.Text = "MODE";
            // 
            // comboBoxChartMode
            // 
            this.comboBoxChartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChartMode.FormattingEnabled = true;
            this.comboBoxChartMode.Location = new System.Drawing.Point(90, 22);
            this.comboBoxChartMode.Name = "comboBoxChartMode";
            this.comboBoxChartMode.Size = new System.Drawing.Size(120, 21);
            this.comboBoxChartMode.TabIndex = 1;
            this.comboBoxChartMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxChartMode_SelectedIndexChanged);
            // 
            // labelChartTime
            // 
            this.labelChartTime.AutoSize = true;
            this.labelChartTime.Location = new System.Drawing.Point(10, 55);
            this.labelChartTime.Name = "labelChartTime";
            this.labelChartTime.Size = new System.Drawing.Size(34, 13);
            this.labelChartTime.TabIndex = 2;
            this.labelChartTime.Text = "TIME";
            // 
            // cbxAutoModeOfHours
            // 
            this.cbxAutoModeOfHours.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAutoModeOfHours.FormattingEnabled = true;
            this.cbxAutoModeOfHours.Location = new System.Drawing.Point(90, 52);
            this.cbxAutoModeOfHours.Name = "cbxAutoModeOfHours";
            this.cbxAutoModeOfHours.Size = new System.Drawing.Size(60, 21);
            this.cbxAutoModeOfHours.TabIndex = 3;
            this.cbxAutoModeOfHours.SelectedIndexChanged += new System.EventHandler(this.cbxAutoModeOfHours_SelectedIndexChanged);
            // 
            // labelChartTimeUnit
            // 
            this.labelChartTimeUnit.AutoSize = true;
            this.labelChartTimeUnit.Location = new System.Drawing.Point(156, 55);
            this.labelChartTimeUnit.Name = "labelChartTimeUnit";
            this.labelChartTimeUnit.Size = new System.Drawing.Size(44, 13);
            this.labelChartTimeUnit.TabIndex = 4;
            this.labelChartTimeUnit.Text = "Hour(s)";
            // 
            // DateTimePickerAutoModeOfHours
            // 
            this.DateTimePickerAutoModeOfHours.CustomFormat = "H:mm";
            this.DateTimePickerAutoModeOfHours.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerAutoModeOfHours.Location = new System.Drawing.Point(220, 52);
            this.DateTimePickerAutoModeOfHours.Name = "DateTimePickerAutoModeOfHours";
            this.DateTimePickerAutoModeOfHours.ShowUpDown = true;
            this.DateTimePickerAutoModeOfHours.Size = new System.Drawing.Size(80, 20);
            this.DateTimePickerAutoModeOfHours.TabIndex = 5;
            this.DateTimePickerAutoModeOfHours.Visible = false;
            // 
            // groupBoxChartTimeSettingsHours
            // 
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.labelChartTimeSettingDay);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.DateTimePickerHoursModeOfDay);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.labelChartTimeSettingHours);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.DateTimePickerHoursModeOfStart);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.uiTxtLabelChartTimeSettingTo);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.DateTimePickerHoursModeOfEnd);
            this.groupBoxChartTimeSettingsHours.Controls.Add(this.labelChartTimeSettingHoursUnit);
            this.groupBoxChartTimeSettingsHours.Location = new System.Drawing.Point(6, 82);
            this.groupBoxChartTimeSettingsHours.Name = "groupBoxChartTimeSettingsHours";
            this.groupBoxChartTimeSettingsHours.Size = new System.Drawing.Size(388, 80);
            this.groupBoxChartTimeSettingsHours.TabIndex = 6;
            this.groupBoxChartTimeSettingsHours.TabStop = false;
            this.groupBoxChartTimeSettingsHours.Text = "HOURS CHART";
            this.groupBoxChartTimeSettingsHours.Visible = false;
            // 
            // labelChartTimeSettingDay
            // 
            this.labelChartTimeSettingDay.AutoSize = true;
            this.labelChartTimeSettingDay.Location = new System.Drawing.Point(8, 22);
            this.labelChartTimeSettingDay.Name = "labelChartTimeSettingDay";
            this.labelChartTimeSettingDay.Size = new System.Drawing.Size(26, 13);
            this.labelChartTimeSettingDay.TabIndex = 0;
            this.labelChartTimeSettingDay.Text = "Day";
            // 
            // DateTimePickerHoursModeOfDay
            // 
            this.DateTimePickerHoursModeOfDay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTimePickerHoursModeOfDay.Location = new System.Drawing.Point(70, 19);
            this.DateTimePickerHoursModeOfDay.Name = "DateTimePickerHoursModeOfDay";
            this.DateTimePickerHoursModeOfDay.Size = new System.Drawing.Size(120, 20);
            this.DateTimePickerHoursModeOfDay.TabIndex = 1;
            this.DateTimePickerHoursModeOfDay.ValueChanged += new System.EventHandler(this.DateTimePickerHoursModeOfDay_ValueChanged);
            // 
            // labelChartTimeSettingHours
            // 
            this.labelChartTimeSettingHours.AutoSize = true;
            this.labelChartTimeSettingHours.Location = new System.Drawing.Point(8, 51);
            this.labelChartTimeSettingHours.Name = "labelChartTimeSettingHours";
            this.labelChartTimeSettingHours.Size = new System.Drawing.Size(44, 13);
            this.labelChartTimeSettingHours.TabIndex = 2;
            this.labelChartTimeSettingHours.Text = "Hour(s)";
            // 
            // DateTimePickerHoursModeOfStart
            // 
            this.DateTimePickerHoursModeOfStart.CustomFormat = "H:mm";
            this.DateTimePickerHoursModeOfStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerHoursModeOfStart.Location = new System.Drawing.Point(70, 48);
            this.DateTimePickerHoursModeOfStart.Name = "DateTimePickerHoursModeOfStart";
            this.DateTimePickerHoursModeOfStart.ShowUpDown = true;
            this.DateTimePickerHoursModeOfStart.Size = new System.Drawing.Size(80, 20);
            this.DateTimePickerHoursModeOfStart.TabIndex = 3;
            this.DateTimePickerHoursModeOfStart.ValueChanged += new System.EventHandler(this.DateTimePickerHoursModeOfStart_ValueChanged);
            // 
            // uiTxtLabelChartTimeSettingTo
            // 
            this.uiTxtLabelChartTimeSettingTo.AutoSize = true;
            this.uiTxtLabelChartTimeSettingTo.Location = new System.Drawing.Point(156, 51);
            this.uiTxtLabelChartTimeSettingTo.Name = "uiTxtLabelChartTimeSettingTo";
            this.uiTxtLabelChartTimeSettingTo.Size = new System.Drawing.Size(46, 13);
            this.uiTxtLabelChartTimeSettingTo.TabIndex = 4;
            this.uiTxtLabelChartTimeSettingTo.Text = "Time To";
            // 
            // DateTimePickerHoursModeOfEnd
            // 
            this.DateTimePickerHoursModeOfEnd.CustomFormat = "H:mm";
            this.DateTimePickerHoursModeOfEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerHoursModeOfEnd.Location = new System.Drawing.Point(216, 48);
            this.DateTimePickerHoursModeOfEnd.Name = "DateTimePickerHoursModeOfEnd";
            this.DateTimePickerHoursModeOfEnd.ShowUpDown = true;
            this.DateTimePickerHoursModeOfEnd.Size = new System.Drawing.Size(80, 20);
            this.DateTimePickerHoursModeOfEnd.TabIndex = 5;
            this.DateTimePickerHoursModeOfEnd.ValueChanged += new System.EventHandler(this.DateTimePickerHoursModeOfEnd_ValueChanged);
            // 
            // labelChartTimeSettingHoursUnit
            // 
            this.labelChartTimeSettingHoursUnit.AutoSize = true;
            this.labelChartTimeSettingHoursUnit.Location = new System.Drawing.Point(302, 51);
            this.labelChartTimeSettingHoursUnit.Name = "labelChartTimeSettingHoursUnit";
            this.labelChartTimeSettingHoursUnit.Size = new System.Drawing.Size(35, 13);
            this.labelChartTimeSettingHoursUnit.TabIndex = 6;
            this.labelChartTimeSettingHoursUnit.Text = "Hours";
            // 
            // groupBoxChartTimeSettingsDay
            // 
            this.groupBoxChartTimeSettingsDay.Controls.Add(this.labelChartTimeSettingStartDay);
            this.groupBoxChartTimeSettingsDay.Controls.Add(this.DateTimePickerDayModeStart);
            this.groupBoxChartTimeSettingsDay.Controls.Add(this.labelChartTimeSettingEndDay);
            this.groupBoxChartTimeSettingsDay.Controls.Add(this.DateTimePickerDayModeEnd);
            this.groupBoxChartTimeSettingsDay.Location = new System.Drawing.Point(6, 82);
            this.groupBoxChartTimeSettingsDay.Name = "groupBoxChartTimeSettingsDay";
            this.groupBoxChartTimeSettingsDay.Size = new System.Drawing.Size(388, 80);
            this.groupBoxChartTimeSettingsDay.TabIndex = 7;
            this.groupBoxChartTimeSettingsDay.TabStop = false;
            this.groupBoxChartTimeSettingsDay.Text = "DAY CHART";
            this.groupBoxChartTimeSettingsDay.Visible = false;
            // 
            // labelChartTimeSettingStartDay
            // 
            this.labelChartTimeSettingStartDay.AutoSize = true;
            this.labelChartTimeSettingStartDay.Location = new System.Drawing.Point(8, 22);
            this.labelChartTimeSettingStartDay.Name = "labelChartTimeSettingStartDay";
            this.labelChartTimeSettingStartDay.Size = new System.Drawing.Size(32, 13);
            this.labelChartTimeSettingStartDay.TabIndex = 0;
            this.labelChartTimeSettingStartDay.Text = "Start:";
            // 
            // DateTimePickerDayModeStart
            // 
            this.DateTimePickerDayModeStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTimePickerDayModeStart.Location = new System.Drawing.Point(70, 19);
            this.DateTimePickerDayModeStart.Name = "DateTimePickerDayModeStart";
            this.DateTimePickerDayModeStart.Size = new System.Drawing.Size(120, 20);
            this.DateTimePickerDayModeStart.TabIndex = 1;
            this.DateTimePickerDayModeStart.ValueChanged += new System.EventHandler(this.DateTimePickerDayModeStart_ValueChanged);
            // 
            // labelChartTimeSettingEndDay
            // 
            this.labelChartTimeSettingEndDay.AutoSize = true;
            this.labelChartTimeSettingEndDay.Location = new System.Drawing.Point(8, 51);
            this.labelChartTimeSettingEndDay.Name = "labelChartTimeSettingEndDay";
            this.labelChartTimeSettingEndDay.Size = new System.Drawing.Size(29, 13);
            this.labelChartTimeSettingEndDay.TabIndex = 2;
            this.labelChartTimeSettingEndDay.Text = "End:";
            // 
            // DateTimePickerDayModeEnd
            // 
            this.DateTimePickerDayModeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateTimePickerDayModeEnd.Location = new System.Drawing.Point(70, 48);
            this.DateTimePickerDayModeEnd.Name = "DateTimePickerDayModeEnd";
            this.DateTimePickerDayModeEnd.Size = new System.Drawing.Size(120, 20);
            this.DateTimePickerDayModeEnd.TabIndex = 3;
            this.DateTimePickerDayModeEnd.ValueChanged += new System.EventHandler(this.DateTimePickerDayModeEnd_ValueChanged);
            // 
            // labelSamplingTime
            // 
            this.labelSamplingTime.AutoSize = true;
            this.labelSamplingTime.Location = new System.Drawing.Point(10, 175);
            this.labelSamplingTime.Name = "labelSamplingTime";
            this.labelSamplingTime.Size = new System.Drawing.Size(49, 13);
            this.labelSamplingTime.TabIndex = 8;
            this.labelSamplingTime.Text = "SAMPLE";
            // 
            // comboBoxSamplingTime
            // 
            this.comboBoxSamplingTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSamplingTime.FormattingEnabled = true;
            this.comboBoxSamplingTime.Location = new System.Drawing.Point(90, 172);
            this.comboBoxSamplingTime.Name = "comboBoxSamplingTime";
            this.comboBoxSamplingTime.Size = new System.Drawing.Size(60, 21);
            this.comboBoxSamplingTime.TabIndex = 9;
            this.comboBoxSamplingTime.SelectedIndexChanged += new System.EventHandler(this.comboBoxSamplingTime_SelectedIndexChanged);
            // 
            // labelSamplingTimeUnit
            // 
            this.labelSamplingTimeUnit.AutoSize = true;
            this.labelSamplingTimeUnit.Location = new System.Drawing.Point(156, 175);
            this.labelSamplingTimeUnit.Name = "labelSamplingTimeUnit";
            this.labelSamplingTimeUnit.Size = new System.Drawing.Size(24, 13);
            this.labelSamplingTimeUnit.TabIndex = 10;
            this.labelSamplingTimeUnit.Text = "Min";
            // 
            // buttonChartTimeSettingClose
            // 
            this.buttonChartTimeSettingClose.Location = new System.Drawing.Point(304, 200);
            this.buttonChartTimeSettingClose.Name = "buttonChartTimeSettingClose";
            this.buttonChartTimeSettingClose.Size = new System.Drawing.Size(90, 28);
            this.buttonChartTimeSettingClose.TabIndex = 11;
            this.buttonChartTimeSettingClose.Text = "EXIT";
            this.buttonChartTimeSettingClose.UseVisualStyleBackColor = true;
            this.buttonChartTimeSettingClose.Click += new System.EventHandler(this.buttonChartTimeSettingClose_Click);
            // 
            // groupBoxChartSettings
            // 
            this.groupBoxChartSettings.Controls.Add(this.LabelPenWidth);
            this.groupBoxChartSettings.Controls.Add(this.comboBoxPenWidth);
            this.groupBoxChartSettings.Controls.Add(this.LabelXaxisGrids);
            this.groupBoxChartSettings.Controls.Add(this.comboBoxXaxisGrids);
            this.groupBoxChartSettings.Controls.Add(this.LabelYaxisGrids);
            this.groupBoxChartSettings.Controls.Add(this.comboBoxYaxisGrids);
            this.groupBoxChartSettings.Controls.Add(this.LabelAxisDisplay);
            this.groupBoxChartSettings.Controls.Add(this.comboBoxAxisDisplay);
            this.groupBoxChartSettings.Controls.Add(this.buttonCharSettingClose);
            this.groupBoxChartSettings.Location = new System.Drawing.Point(129, 46);
            this.groupBoxChartSettings.Name = "groupBoxChartSettings";
            this.groupBoxChartSettings.Size = new System.Drawing.Size(250, 184);
            this.groupBoxChartSettings.TabIndex = 1;
            this.groupBoxChartSettings.TabStop = false;
            this.groupBoxChartSettings.Text = "CHART SETTINGS";
            this.groupBoxChartSettings.Visible = false;
            // 
            // LabelPenWidth
            // 
            this.LabelPenWidth.AutoSize = true;
            this.LabelPenWidth.Location = new System.Drawing.Point(10, 25);
            this.LabelPenWidth.Name = "LabelPenWidth";
            this.LabelPenWidth.Size = new System.Drawing.Size(69, 13);
            this.LabelPenWidth.TabIndex = 0;
            this.LabelPenWidth.Text = "PEN WIDTH";
            // 
            // comboBoxPenWidth
            // 
            this.comboBoxPenWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPenWidth.FormattingEnabled = true;
            this.comboBoxPenWidth.Location = new System.Drawing.Point(134, 22);
            this.comboBoxPenWidth.Name = "comboBoxPenWidth";
            this.comboBoxPenWidth.Size = new System.Drawing.Size(100, 21);
            this.comboBoxPenWidth.TabIndex = 1;
            this.comboBoxPenWidth.SelectedIndexChanged += new System.EventHandler(this.comboBoxPenWidth_SelectedIndexChanged);
            // 
            // LabelXaxisGrids
            // 
            this.LabelXaxisGrids.AutoSize = true;
            this.LabelXaxisGrids.Location = new System.Drawing.Point(10, 55);
            this.LabelXaxisGrids.Name = "LabelXaxisGrids";
            this.LabelXaxisGrids.Size = new System.Drawing.Size(66, 13);
            this.LabelXaxisGrids.TabIndex = 2;
            this.LabelXaxisGrids.Text = "Grids for X";
            // 
            // comboBoxXaxisGrids
            // 
            this.comboBoxXaxisGrids.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxXaxisGrids.FormattingEnabled = true;
            this.comboBoxXaxisGrids.Location = new System.Drawing.Point(134, 52);
            this.comboBoxXaxisGrids.Name = "comboBoxXaxisGrids";
            this.comboBoxXaxisGrids.Size = new System.Drawing.Size(100, 21);
            this.comboBoxXaxisGrids.TabIndex = 3;
            this.comboBoxXaxisGrids.SelectedIndexChanged += new System.EventHandler(this.comboBoxXaxisGrids_SelectedIndexChanged);
            // 
            // LabelYaxisGrids
            // 
            this.LabelYaxisGrids.AutoSize = true;
            this.LabelYaxisGrids.Location = new System.Drawing.Point(10, 85);
            this.LabelYaxisGrids.Name = "LabelYaxisGrids";
            this.LabelYaxisGrids.Size = new System.Drawing.Size(66, 13);
            this.LabelYaxisGrids.TabIndex = 4;
            this.LabelYaxisGrids.Text = "Grids for Y";
            // 
            // comboBoxYaxisGrids
            // 
            this.comboBoxYaxisGrids.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxYaxisGrids.FormattingEnabled = true;
            this.comboBoxYaxisGrids.Location = new System.Drawing.Point(134, 82);
            this.comboBoxYaxisGrids.Name = "comboBoxYaxisGrids";
            this.comboBoxYaxisGrids.Size = new System.Drawing.Size(100, 21);
            this.comboBoxYaxisGrids.TabIndex = 5;
            this.comboBoxYaxisGrids.SelectedIndexChanged += new System.EventHandler(this.comboBoxYaxisGrids_SelectedIndexChanged);
            // 
            // LabelAxisDisplay
            // 
            this.LabelAxisDisplay.AutoSize = true;
            this.LabelAxisDisplay.Location = new System.Drawing.Point(10, 115);
            this.LabelAxisDisplay.Name = "LabelAxisDisplay";
            this.LabelAxisDisplay.Size = new System.Drawing.Size(87, 13);
            this.LabelAxisDisplay.TabIndex = 6;
            this.LabelAxisDisplay.Text = "AXIS DISPLAY";
            // 
            // comboBoxAxisDisplay
            // 
            this.comboBoxAxisDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAxisDisplay.FormattingEnabled = true;
            this.comboBoxAxisDisplay.Location = new System.Drawing.Point(134, 112);
            this.comboBoxAxisDisplay.Name = "comboBoxAxisDisplay";
            this.comboBoxAxisDisplay.Size = new System.Drawing.Size(100, 21);
            this.comboBoxAxisDisplay.TabIndex = 7;
            this.comboBoxAxisDisplay.SelectedIndexChanged += new System.EventHandler(this.comboBoxAxisDisplay_SelectedIndexChanged);
            // 
            // buttonCharSettingClose
            // 
            this.buttonCharSettingClose.Location = new System.Drawing.Point(144, 146);
            this.buttonCharSettingClose.Name = "buttonCharSettingClose";
            this.buttonCharSettingClose.Size = new System.Drawing.Size(90, 28);
            this.buttonCharSettingClose.TabIndex = 8;
            this.buttonCharSettingClose.Text = "EXIT";
            this.buttonCharSettingClose.UseVisualStyleBackColor = true;
            this.buttonCharSettingClose.Click += new System.EventHandler(this.buttonCharSettingClose_Click);
            // 
            // buttonChartTimeSettings
            // 
            this.buttonChartTimeSettings.Location = new System.Drawing.Point(3, 9);
            this.buttonChartTimeSettings.Name = "buttonChartTimeSettings";
            this.buttonChartTimeSettings.Size = new System.Drawing.Size(120, 30);
            this.buttonChartTimeSettings.TabIndex = 2;
            this.buttonChartTimeSettings.Text = "CHART TIME";
            this.buttonChartTimeSettings.UseVisualStyleBackColor = true;
            this.buttonChartTimeSettings.Click += new System.EventHandler(this.buttonChartTimeSettings_Click);
            // 
            // buttonChartSettings
            // 
            this.buttonChartSettings.Location = new System.Drawing.Point(129, 9);
            this.buttonChartSettings.Name = "buttonChartSettings";
            this.buttonChartSettings.Size = new System.Drawing.Size(120, 30);
            this.buttonChartSettings.TabIndex = 3;
            this.buttonChartSettings.Text = "CHART SETTINGS";
            this.buttonChartSettings.UseVisualStyleBackColor = true;
            this.buttonChartSettings.Click += new System.EventHandler(this.buttonChartSettings_Click);
            // 
            // buttonCursorsDisplay
            // 
            this.buttonCursorsDisplay.Location = new System.Drawing.Point(255, 9);
            this.buttonCursorsDisplay.Name = "buttonCursorsDisplay";
            this.buttonCursorsDisplay.Size = new System.Drawing.Size(120, 30);
            this.buttonCursorsDisplay.TabIndex = 4;
            this.buttonCursorsDisplay.Text = "CURSORS";
            this.buttonCursorsDisplay.UseVisualStyleBackColor = true;
            this.buttonCursorsDisplay.Click += new System.EventHandler(this.buttonCursorsDisplay_Click);
            // 
            // groupBoxCursors
            // 
            this.groupBoxCursors.Controls.Add(this.labelXaxisPoint);
            this.groupBoxCursors.Controls.Add(this.labelXaxisPointDisplay);
            this.groupBoxCursors.Controls.Add(this.labelYaxisPoint);
            this.groupBoxCursors.Controls.Add(this.labelYaxisPointDisplay);
            this.groupBoxCursors.Location = new System.Drawing.Point(384, 0);
            this.groupBoxCursors.Name = "groupBoxCursors";
            this.groupBoxCursors.Size = new System.Drawing.Size(560, 42);
            this.groupBoxCursors.TabIndex = 5;
            this.groupBoxCursors.TabStop = false;
            this.groupBoxCursors.Text = "CURSORS";
            // 
            // labelXaxisPoint
            // 
            this.labelXaxisPoint.AutoSize = true;
            this.labelXaxisPoint.Location = new System.Drawing.Point(8, 19);
            this.labelXaxisPoint.Name = "labelXaxisPoint";
            this.labelXaxisPoint.Size = new System.Drawing.Size(71, 13);
            this.labelXaxisPoint.TabIndex = 0;
            this.labelXaxisPoint.Text = "Points for X";
            // 
            // labelXaxisPointDisplay
            // 
            this.labelXaxisPointDisplay.Location = new System.Drawing.Point(96, 19);
            this.labelXaxisPointDisplay.Name = "labelXaxisPointDisplay";
            this.labelXaxisPointDisplay.Size = new System.Drawing.Size(170, 15);
            this.labelXaxisPointDisplay.TabIndex = 1;
            // 
            // labelYaxisPoint
            // 
            this.labelYaxisPoint.AutoSize = true;
            this.labelYaxisPoint.Location = new System.Drawing.Point(280, 19);
            this.labelYaxisPoint.Name = "labelYaxisPoint";
            this.labelYaxisPoint.Size = new System.Drawing.Size(71, 13);
            this.labelYaxisPoint.TabIndex = 2;
            this.labelYaxisPoint.Text = "Points for Y";
            // 
            // labelYaxisPointDisplay
            // 
            this.labelYaxisPointDisplay.Location = new System.Drawing.Point(368, 19);
            this.labelYaxisPointDisplay.Name = "labelYaxisPointDisplay";
            this.labelYaxisPointDisplay.Size = new System.Drawing.Size(170, 15);
            this.labelYaxisPointDisplay.TabIndex = 3;
            // 
            // groupBoxMainGraph
            // 
            this.groupBoxMainGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMainGraph.Controls.Add(this.labelLeftAxisUnit);
            this.groupBoxMainGraph.Controls.Add(this.labelRightAxisUnit);
            this.groupBoxMainGraph.Controls.Add(this.pictureBox1);
            this.groupBoxMainGraph.Controls.Add(this.labelXAxisUnit);
            this.groupBoxMainGraph.Controls.Add(this.labelHoursModeOfDay);
            this.groupBoxMainGraph.Location = new System.Drawing.Point(3, 46);
            this.groupBoxMainGraph.Name = "groupBoxMainGraph";
            this.groupBoxMainGraph.Size = new System.Drawing.Size(994, 420);
            this.groupBoxMainGraph.TabIndex = 6;
            this.groupBoxMainGraph.TabStop = false;
            // 
            // labelLeftAxisUnit
            // 
            this.labelLeftAxisUnit.AutoSize = true;
            this.labelLeftAxisUnit.Location = new System.Drawing.Point(30, 14);
            this.labelLeftAxisUnit.Name = "labelLeftAxisUnit";
            this.labelLeftAxisUnit.Size = new System.Drawing.Size(0, 13);
            this.labelLeftAxisUnit.TabIndex = 0;
            // 
            // labelRightAxisUnit
            // 
            this.labelRightAxisUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRightAxisUnit.AutoSize = true;
            this.labelRightAxisUnit.Location = new System.Drawing.Point(930, 14);
            this.labelRightAxisUnit.Name = "labelRightAxisUnit";
            this.labelRightAxisUnit.Size = new System.Drawing.Size(0, 13);
            this.labelRightAxisUnit.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Location = new System.Drawing.Point(70, 36);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(850, 334);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // labelXAxisUnit
            // 
            this.labelXAxisUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelXAxisUnit.AutoSize = true;
            this.labelXAxisUnit.Location = new System.Drawing.Point(6, 374);
            this.labelXAxisUnit.Name = "labelXAxisUnit";
            this.labelXAxisUnit.Size = new System.Drawing.Size(0, 13);
            this.labelXAxisUnit.TabIndex = 3;
            // 
            // labelHoursModeOfDay
            // 
            this.labelHoursModeOfDay.AutoSize = true;
            this.labelHoursModeOfDay.Location = new System.Drawing.Point(55, 392);
            this.labelHoursModeOfDay.Name = "labelHoursModeOfDay";
            this.labelHoursModeOfDay.Size = new System.Drawing.Size(0, 13);
            this.labelHoursModeOfDay.TabIndex = 4;
            // 
            // DataGridView1
            // 
            this.DataGridView1.AllowUserToAddRows = false;
            this.DataGridView1.AllowUserToDeleteRows = false;
            this.DataGridView1.AllowUserToResizeRows = false;
            this.DataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnDisplay,
            this.ColumnColor,
            this.ColumnDevice,
            this.ColumnChanel,
            this.ColumnChanelText,
            this.ColumnLowAxis,
            this.ColumnHighAxis,
            this.ColumnValue,
            this.ColumnMaxValue,
            this.ColumnMinValue,
            this.ColumnAverageValue,
            this.ColumnCursors,
            this.ColumnUnit});
            this.DataGridView1.Location = new System.Drawing.Point(3, 470);
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.RowHeadersWidth = 30;
            this.DataGridView1.Size = new System.Drawing.Size(994, 227);
            this.DataGridView1.TabIndex = 7;
            this.DataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellClick);
            this.DataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
            this.DataGridView1.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView1_CellMouseUp);
            this.DataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_CellValueChanged);
            this.DataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1_RowEnter);
            // 
            // ColumnDisplay
            // 
            this.ColumnDisplay.HeaderText = "DISPLAY";
            this.ColumnDisplay.Name = "ColumnDisplay";
            // 
            // ColumnColor
            // 
            this.ColumnColor.HeaderText = "COLOR";
            this.ColumnColor.Name = "ColumnColor";
            this.ColumnColor.ReadOnly = true;
            this.ColumnColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDevice
            // 
            this.ColumnDevice.HeaderText = "DEVICE";
            this.ColumnDevice.Name = "ColumnDevice";
            // 
            // ColumnChanel
            // 
            this.ColumnChanel.HeaderText = "Channel";
            this.ColumnChanel.Name = "ColumnChanel";
            // 
            // ColumnChanelText
            // 
            this.ColumnChanelText.HeaderText = "Channel";
            this.ColumnChanelText.Name = "ColumnChanelText";
            this.ColumnChanelText.ReadOnly = true;
            this.ColumnChanelText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnLowAxis
            // 
            this.ColumnLowAxis.HeaderText = "Limit L";
            this.ColumnLowAxis.Name = "ColumnLowAxis";
            this.ColumnLowAxis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnHighAxis
            // 
            this.ColumnHighAxis.HeaderText = "Limit H";
            this.ColumnHighAxis.Name = "ColumnHighAxis";
            this.ColumnHighAxis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnValue
            // 
            this.ColumnValue.HeaderText = "Value";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            this.ColumnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnMaxValue
            // 
            this.ColumnMaxValue.HeaderText = "Max";
            this.ColumnMaxValue.Name = "ColumnMaxValue";
            this.ColumnMaxValue.ReadOnly = true;
            this.ColumnMaxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnMinValue
            // 
            this.ColumnMinValue.HeaderText = "Min";
            this.ColumnMinValue.Name = "ColumnMinValue";
            this.ColumnMinValue.ReadOnly = true;
            this.ColumnMinValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnAverageValue
            // 
            this.ColumnAverageValue.HeaderText = "Average";
            this.ColumnAverageValue.Name = "ColumnAverageValue";
            this.ColumnAverageValue.ReadOnly = true;
            this.ColumnAverageValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnCursors
            // 
            this.ColumnCursors.HeaderText = "CURSORS";
            this.ColumnCursors.Name = "ColumnCursors";
            this.ColumnCursors.ReadOnly = true;
            this.ColumnCursors.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnUnit
            // 
            this.ColumnUnit.HeaderText = "UNIT";
            this.ColumnUnit.Name = "ColumnUnit";
            this.ColumnUnit.ReadOnly = true;
            this.ColumnUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Graph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxChartTimeSetting);
            this.Controls.Add(this.groupBoxChartSettings);
            this.Controls.Add(this.buttonChartTimeSettings);
            this.Controls.Add(this.buttonChartSettings);
            this.Controls.Add(this.buttonCursorsDisplay);
            this.Controls.Add(this.groupBoxCursors);
            this.Controls.Add(this.groupBoxMainGraph);
            this.Controls.Add(this.DataGridView1);
            this.Name = "Graph";
            this.Size = new System.Drawing.Size(1000, 700);
            this.groupBoxChartTimeSetting.ResumeLayout(false);
            this.groupBoxChartTimeSetting.PerformLayout();
            this.groupBoxChartTimeSettingsHours.ResumeLayout(false);
            this.groupBoxChartTimeSettingsHours.PerformLayout();
            this.groupBoxChartTimeSettingsDay.ResumeLayout(false);
            this.groupBoxChartTimeSettingsDay.PerformLayout();
            this.groupBoxChartSettings.ResumeLayout(false);
            this.groupBoxChartSettings.PerformLayout();
            this.groupBoxCursors.ResumeLayout(false);
            this.groupBoxCursors.PerformLayout();
            this.groupBoxMainGraph.ResumeLayout(false);
            this.groupBoxMainGraph.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxChartTimeSetting;
        private System.Windows.Forms.Label labelChartMode;
        private System.Windows.Forms.ComboBox comboBoxChartMode;
        private System.Windows.Forms.Label labelChartTime;
        private System.Windows.Forms.ComboBox cbxAutoModeOfHours;
        private System.Windows.Forms.Label labelChartTimeUnit;
        private System.Windows.Forms.DateTimePicker DateTimePickerAutoModeOfHours;
        private System.Windows.Forms.GroupBox groupBoxChartTimeSettingsHours;
        private System.Windows.Forms.Label labelChartTimeSettingDay;
        private System.Windows.Forms.DateTimePicker DateTimePickerHoursModeOfDay;
        private System.Windows.Forms.Label labelChartTimeSettingHours;
        private System.Windows.Forms.DateTimePicker DateTimePickerHoursModeOfStart;
        private System.Windows.Forms.Label uiTxtLabelChartTimeSettingTo;
        private System.Windows.Forms.DateTimePicker DateTimePickerHoursModeOfEnd;
        private System.Windows.Forms.Label labelChartTimeSettingHoursUnit;
        private System.Windows.Forms.GroupBox groupBoxChartTimeSettingsDay;
        private System.Windows.Forms.Label labelChartTimeSettingStartDay;
        private System.Windows.Forms.DateTimePicker DateTimePickerDayModeStart;
        private System.Windows.Forms.Label labelChartTimeSettingEndDay;
        private System.Windows.Forms.DateTimePicker DateTimePickerDayModeEnd;
        private System.Windows.Forms.Label labelSamplingTime;
        private System.Windows.Forms.ComboBox comboBoxSamplingTime;
        private System.Windows.Forms.Label labelSamplingTimeUnit;
        private System.Windows.Forms.Button buttonChartTimeSettingClose;
        private System.Windows.Forms.GroupBox groupBoxChartSettings;
        private System.Windows.Forms.Label LabelPenWidth;
        private System.Windows.Forms.ComboBox comboBoxPenWidth;
        private System.Windows.Forms.Label LabelXaxisGrids;
        private System.Windows.Forms.ComboBox comboBoxXaxisGrids;
        private System.Windows.Forms.Label LabelYaxisGrids;
        private System.Windows.Forms.ComboBox comboBoxYaxisGrids;
        private System.Windows.Forms.Label LabelAxisDisplay;
        private System.Windows.Forms.ComboBox comboBoxAxisDisplay;
        private System.Windows.Forms.Button buttonCharSettingClose;
        private System.Windows.Forms.Button buttonChartTimeSettings;
        private System.Windows.Forms.Button buttonChartSettings;
        private System.Windows.Forms.Button buttonCursorsDisplay;
        private System.Windows.Forms.GroupBox groupBoxCursors;
        private System.Windows.Forms.Label labelXaxisPoint;
        private System.Windows.Forms.Label labelXaxisPointDisplay;
        private System.Windows.Forms.Label labelYaxisPoint;
        private System.Windows.Forms.Label labelYaxisPointDisplay;
        private System.Windows.Forms.GroupBox groupBoxMainGraph;
        private System.Windows.Forms.Label labelLeftAxisUnit;
        private System.Windows.Forms.Label labelRightAxisUnit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelXAxisUnit;
        private System.Windows.Forms.Label labelHoursModeOfDay;
        private System.Windows.Forms.DataGridView DataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnDisplay;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnColor;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnDevice;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnChanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChanelText;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLowAxis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnHighAxis;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMaxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMinValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAverageValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCursors;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUnit;
        private System.Windows.Forms.Timer timer1;
    }
}
