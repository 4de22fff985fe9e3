/*
 * Builds a fixed two-device, two-channel setup, hosts a Graph on a Form, and checks the channel
 * table, chart pixels, keypad limits, chart settings, parameter repair, CSV logging, log reload
 * and the XML round trip. xUnit makes a new instance for each test, so every test gets its own
 * temporary folder, form and graph. A test calls MakeSystem, optionally edits the result, then
 * StartGraph; Control, Place and Drawn read _graph and so only work after StartGraph. Dispose then
 * stops the graph and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarlaVo;
using GarlaVo.TenKey;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The library's jobs through a Graph hosted the way the example hosts it: two devices of two
    /// channels, one graph channel per channel, logging every second into a folder of its own.
    /// </summary>
    public class GarlaVoTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's log files and XML file apart; LogFile and the
        /// XML test both build their paths under it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "GarlaVoTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The fixed client size gives the docked graph, and so pictureBox1, a known size for the
        /// pixel checks in Place and Drawn.
        /// </summary>
        private readonly Form _form = new Form { ClientSize = new Size(1100, 760) };
        /// <summary>
        /// Null until StartGraph; Dispose checks for null because a test may fail or end before any
        /// graph is started.
        /// </summary>
        private Graph _graph;

        /// <summary>
        /// Graph rows come out in device-then-channel order: row 0 = (0,0), row 1 = (0,1), row 2 =
        /// (1,0), row 3 = (1,1). The tests index rows by this order.
        /// </summary>
        private static GraphSystemInfor MakeSystem()
        {
            GraphSystemInfor system = new GraphSystemInfor();
            GraphSystemInfor.SystemParameter param = system.MySystemParamater;
            param.ChanelNoMax = 2;
            param.DeviceConnect = 2;
            param.MyChartInfor.SampleMode = ChartInfor.sampleMode.Second;
            param.MyChartInfor.SampleTime = 1;
            param.MyChartInfor.PenWidth = 2;
            for (int d = 0; d < 2; d++)
            {
                List<ChanelInfor> chanels = new List<ChanelInfor>();
                for (int c = 0; c < 2; c++)
                {
                    chanels.Add(new ChanelInfor { ChanelName = "CH" + (c + 1), Unit = "V", DecimalPoint = 1 });
                    // The colour index is d * 2 + c, so each row gets its own colour, e.g. d = 1,
                    // c = 1 gives index 3, Magenta, for row 3. Drawn tells rows apart only by
                    // these colours.
                    param.AddGraphChanel(new GraphChanelInfor { DeviceSelected = d, ChanelSelected = c, RGBColor = new[] { Color.Red, Color.Blue, Color.Green, Color.Magenta }[(d * 2) + c].ToArgb() });
                }
                // Each device is added after its two graph rows, and DeviceInforList index d
                // matches the DeviceSelected value used for those rows.
                param.AddDevice("Device" + (d + 1), chanels);
            }
            return system;
        }

        private Graph StartGraph(GraphSystemInfor system)
        {
            // Each call replaces _graph; the restart test stops the first graph itself before
            // calling this again.
            _graph = new Graph { Dock = DockStyle.Fill, MyGraphSystemInfor = system };
            // The logging path is set before Start, so log files go under _folder rather than
            // anywhere else.
            _graph.SetLoggingPath(_folder);
            // Clearing the form's controls drops a previous graph, which keeps Control<T> from
            // finding two controls with the same name.
            _form.Controls.Clear();
            _form.Controls.Add(_graph);
            _form.Show();
            _graph.Start();
            return _graph;
        }

        public void Dispose()
        {
            if (_graph != null)
            {
                _graph.Stop();
            }
            _form.Close();
            _form.Dispose();
        }

        /// <summary>
        /// Find searches all nested children; Single throws when the name is missing or appears
        /// twice, so a renamed control fails the test here.
        /// </summary>
        private T Control<T>(string name) where T : Control
        {
            return (T)_graph.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Indexes DeviceInforList by device first, then that device's ChanelInforList by channel.
        /// </summary>
        private static ChanelInfor Chanel(GraphSystemInfor system, int device, int chanel)
        {
            return system.MySystemParamater.DeviceInforList[device].ChanelInforList[chanel];
        }

        /// <summary>Where the chart puts a row's value at a time, in pixels of the chart.</summary>
        private Point Place(int row, DateTime time, double value)
        {
            GraphSystemInfor.SystemParameter param = _graph.MyGraphSystemInfor.MySystemParamater;
            GraphChanelInfor trace = param.GraphChanelInforList[row];
            PictureBox picture = Control<PictureBox>("pictureBox1");
            // The x pixel comes from the chart's own mapping of the time since its start date onto
            // a width of Width - 1, so it follows whatever chart mode is set.
            int x = (int)param.MyChartInfor.GetPenXAxisPoint(picture.Width - 1, (time - param.MyChartInfor.GetStartDate()).Ticks);
            // Linear y mapping with HighAxis at pixel 0 and LowAxis at Height - 1. For example,
            // with High 100, Low 0 and Height - 1 = 400, the value 12.3 gives 400 * 87.7 / 100 =
            // 350.8, truncated to 350.
            return new Point(x, (int)((picture.Height - 1) * (trace.HighAxis - value) / (trace.HighAxis - trace.LowAxis)));
        }

        /// <summary>
        /// Whether the chart's bitmap has a pixel of (nearly, the lines are anti-aliased) the row's
        /// colour within the distance of the place.
        /// </summary>
        private bool Drawn(int row, Point place, int distance = 3)
        {
            // No image yet (before the first paint) counts as not drawn, so callers that wait can
            // try again later.
            Bitmap chart = (Bitmap)Control<PictureBox>("pictureBox1").Image;
            if (chart == null)
            {
                return false;
            }
            Color colour = _graph.MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[row].GetRBGColor();
            // The search square is clamped to the bitmap, so a place near or past an edge, or a
            // distance of 9999, never reads outside it.
            for (int x = Math.Max(0, place.X - distance); x <= Math.Min(chart.Width - 1, place.X + distance); x++)
            {
                for (int y = Math.Max(0, place.Y - distance); y <= Math.Min(chart.Height - 1, place.Y + distance); y++)
                {
                    Color pixel = chart.GetPixel(x, y);
                    // Sums the absolute R, G and B differences and ignores alpha. For example,
                    // pixel (200, 30, 10) against red (255, 0, 0) gives 55 + 30 + 10 = 95, which
                    // is below 96 and so counts as a match.
                    if (Math.Abs(pixel.R - colour.R) + Math.Abs(pixel.G - colour.G) + Math.Abs(pixel.B - colour.B) < 96)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private string LogFile(DateTime day)
        {
            // Year and month folders and the day file name are not zero-padded, so month 3 gives
            // folder "3" and a name like Y_3_7.csv.
            return Path.Combine(_folder, "Logging", day.Year.ToString(), day.Month.ToString(), string.Format("{0}_{1}_{2}.csv", day.Year, day.Month, day.Day));
        }

        [Fact]
        public void ChannelTable_ShowsOneRowPerGraphChanelAndRefreshesWhileOnline()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            DataGridView grid = Control<DataGridView>("DataGridView1");

            // One grid row per graph row. Column 2 holds the device and column 3 the channel, so
            // row 3 reads Device2 and CH2.
            Assert.Equal(4, grid.Rows.Count);
            Assert.Equal("Device2", grid[2, 3].FormattedValue.ToString());
            Assert.Equal("CH2", grid[3, 3].Value);
            Assert.Equal("100.0", grid[(int)GraphConfig.CellName.colHighaxis, 0].Value);
            Assert.Equal("V", grid[(int)GraphConfig.CellName.colUnit, 0].Value);

            // Logs read first, so the sample below reaches the chart only as it is logged.
            Assert.True(Ui.WaitFor(() => typeof(Graph).GetField("chartLogData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_graph) != null));
            // With DecimalPoint 1 the value 12.34 is expected as "12.3" in both the value and the
            // maximum cells.
            Chanel(system, 1, 1).SetValue(12.34);
            system.SetOnlineAllDevice(true, true);
            system.Online = true;
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colValue, 3].Value == "12.3"));
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colMaxCell, 3].Value == "12.3"));
            // Row 3's line must reach the chart at the current time and 12.3; Place recomputes the
            // position on each check, so it follows the moving time axis.
            Assert.True(Ui.WaitFor(() => Drawn(3, Place(3, DateTime.Now, 12.3))));

            system.Online = false;
            // Going offline must blank the value cell, not keep the last reading.
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colValue, 3].Value == ""));
        }

        [Fact]
        public void ChannelTable_RowsOfAHiddenDeviceOrAMissingChanelFallBackToTheFirstListed()
        {
            GraphSystemInfor system = MakeSystem();
            // Only Device2 is hidden, and its channel 0 gets a distinct name and unit, so the
            // asserts can show that Device1's data is shown instead.
            system.MySystemParamater.DeviceInforList[1].Visible = false;
            Chanel(system, 1, 0).ChanelName = "IN";
            Chanel(system, 1, 0).Unit = "A";
            system.MySystemParamater.GraphChanelInforList[0].ChanelSelected = -1;
            StartGraph(system);
            DataGridView grid = Control<DataGridView>("DataGridView1");

            // Device2 is hidden: its rows show Device1 with Device1's channels and unit.
            Assert.Equal("Device1", grid[2, 2].FormattedValue.ToString());
            // The channel list of row 2 holds Device1's names; "IN" from the hidden device does
            // not appear.
            Assert.Equal(new[] { "CH1", "CH2" }, ((DataGridViewComboBoxCell)grid[3, 2]).Items.Cast<string>());
            Assert.Equal("CH1", grid[3, 2].Value);
            Assert.Equal("V", grid[(int)GraphConfig.CellName.colUnit, 2].Value);
            // A channel index of -1 falls back to the first channel.
            Assert.Equal("CH1", grid[3, 0].Value);
            // The fallback is written back into the row's settings, not only shown in the grid.
            Assert.Equal(0, system.MySystemParamater.GraphChanelInforList[0].ChanelSelected);
            Assert.Equal("100.0", grid[(int)GraphConfig.CellName.colHighaxis, 0].Value);
        }

        [Fact]
        public void ChannelTable_DisplayDeviceChanelAndSelectedRowTakeEffect()
        {
            GraphSystemInfor system = MakeSystem();
            // Row 1 gets its own high axis of 50, which the cursor label and axis labels check
            // later. Its value of 55 lies above it.
            system.MySystemParamater.GraphChanelInforList[1].HighAxis = 50;
            Chanel(system, 1, 1).ChanelName = "CH9";
            StartGraph(system);
            DataGridView grid = Control<DataGridView>("DataGridView1");
            Chanel(system, 0, 0).SetValue(30);
            Chanel(system, 0, 1).SetValue(55);
            system.SetOnlineAllDevice(true, true);
            system.Online = true;
            // With a distance of 9999 the whole bitmap is searched, so this tests whether any
            // pixel of row 0's colour is present.
            Point everywhere = new Point(0, 0);
            Assert.True(Ui.WaitFor(() => Drawn(0, everywhere, 9999)));

            // A click ticks the cell off, the mouse-up commits it.
            grid.CurrentCell = grid[0, 0];
            // The checkbox cell must be in edit mode and marked dirty before the mouse-up handler
            // runs, so that the handler sees the unticked value.
            grid.BeginEdit(false);
            ((DataGridViewCheckBoxCell)grid[0, 0]).EditingCellFormattedValue = false;
            grid.NotifyCurrentCellDirty(true);
            IxnorexTests.Click(_graph, "DataGridView1_CellMouseUp", grid, new DataGridViewCellMouseEventArgs(0, 0, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Assert.False(system.MySystemParamater.GraphChanelInforList[0].DisplayEnable);
            Assert.True(Ui.WaitFor(() => !Drawn(0, everywhere, 9999)));

            // Selects the cell of row 2 in the given column, lets the lambda act on the editing
            // control as a user would, then commits with EndEdit.
            Action<int, Action<Control>> edit = (column, user) =>
            {
                grid.CurrentCell = grid[column, 2];
                grid.BeginEdit(false);
                user(grid.EditingControl);
                grid.EndEdit();
            };
            // Index 0 selects Device1, which refills row 2's channel list with Device1's channels.
            edit(2, combo => ((ComboBox)combo).SelectedIndex = 0);
            Assert.Equal(new[] { "CH1", "CH2" }, ((DataGridViewComboBoxCell)grid[3, 2]).Items.Cast<string>());
            edit(3, combo => ((ComboBox)combo).SelectedIndex = 1);
            Assert.Equal(0, system.MySystemParamater.GraphChanelInforList[2].DeviceSelected);
            Assert.Equal(1, system.MySystemParamater.GraphChanelInforList[2].ChanelSelected);
            // Row 2 now reads device 0, channel 1, whose value was set to 55.
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colValue, 2].Value == "55.0"));
            // DerectInput lets the low axis be typed into the cell.
            _graph.DerectInput = true;
            edit((int)GraphConfig.CellName.colLowaxis, text => text.Text = "-7");
            // The text "x" must be rejected, leaving -7 in both the setting and the grid.
            edit((int)GraphConfig.CellName.colLowaxis, text => text.Text = "x");
            Assert.Equal(-7, system.MySystemParamater.GraphChanelInforList[2].LowAxis);
            Assert.Equal("-7.0", grid[(int)GraphConfig.CellName.colLowaxis, 2].Value);

            Control<Button>("buttonCursorsDisplay").PerformClick();
            IxnorexTests.Click(_graph, "pictureBox1_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            // The move is to y = 0, the top of the chart, which reads row 0's high axis of 100;
            // selecting a cell of row 1 switches the label to row 1's high axis of 50.
            Assert.Equal("100.0 V", Control<Label>("labelYaxisPointDisplay").Text);
            grid.CurrentCell = grid[5, 1];
            Assert.Equal("50.0 V", Control<Label>("labelYaxisPointDisplay").Text);
            FieldInfo axis = typeof(Graph).GetField("labelLeftAxisGrids", BindingFlags.Instance | BindingFlags.NonPublic);
            // The left axis labels are rebuilt from the selected row, so the last label shows
            // 50.0.
            Assert.True(Ui.WaitFor(() => ((List<Label>)axis.GetValue(_graph)).Last().Text == "50.0"));
        }

        [Fact]
        public void AxisEditing_KeypadKeepsTheLimitsAndStoresTheValue()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            // A custom lower limit of -10 applies; the expected results show that -20 is refused
            // for being below it, 100 (the row's high axis) is refused, a non-number is refused,
            // and -5 is accepted.
            _graph.GraphLimitMode = LimitMode.Custom;
            _graph.LowCustomLimit = -10;
            bool[] results = null;
            // The dialog callback feeds all four inputs to the keypad while the click handler has
            // it open; results stays null if no dialog appears.
            using (IxnorexTests.OnDialog<Tenkey>(t => results = new[] { t.TryCommit("-20"), t.TryCommit("100"), t.TryCommit("x"), t.TryCommit("-5") }))
            {
                IxnorexTests.Click(_graph, "DataGridView1_CellClick", Control<DataGridView>("DataGridView1"), new DataGridViewCellEventArgs((int)GraphConfig.CellName.colLowaxis, 1));
            }
            Assert.Equal(new[] { false, false, false, true }, results);
            Assert.Equal(-5, system.MySystemParamater.GraphChanelInforList[1].LowAxis);
            // Only row 1, the clicked row, changes.
            Assert.Equal(0, system.MySystemParamater.GraphChanelInforList[0].LowAxis);
        }

        [Fact]
        public void ChartSettings_ChangeChartInfor()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            ChartInfor chart = system.MySystemParamater.MyChartInfor;

            Control<ComboBox>("comboBoxChartMode").SelectedIndex = 2;
            Assert.Equal(ChartInfor.CHART_MODE.DAY_MODE, chart.ChartMode);
            Assert.Equal(GarlaVo.Properties.Resources.uiListChartModeItem1, Control<ComboBox>("comboBoxChartMode").Text);
            Control<ComboBox>("comboBoxChartMode").SelectedIndex = 0;
            Control<ComboBox>("cbxAutoModeOfHours").SelectedIndex = 2;
            // Index 2 of the hours list means a chart time of three hours.
            Assert.Equal(3 * TimeSpan.TicksPerHour, chart.GetChartTime());

            Control<ComboBox>("comboBoxPenWidth").SelectedItem = 3;
            Control<ComboBox>("comboBoxXaxisGrids").SelectedItem = 6;
            // Index 1 of the axis display list turns the X axis on and the Y axis off.
            Control<ComboBox>("comboBoxAxisDisplay").SelectedIndex = 1;
            Assert.Equal(3, chart.PenWidth);
            Assert.Equal(6, chart.XAxisGrids);
            Assert.True(chart.XAxisDisplay);
            Assert.False(chart.YAxisDisplay);

            // A saved sample time outside the list and a saved mode that is disabled move to the
            // first offered value and the next mode, and the combo boxes show them.
            chart.SampleTime = 99;
            chart.ChartMode = ChartInfor.CHART_MODE.AUTO_MODE;
            // Stop and Start around DisableAutoMode make the saved values be checked again at
            // start.
            _graph.Stop();
            _graph.DisableAutoMode = true;
            _graph.Start();
            Assert.Equal(1, chart.SampleTime);
            Assert.Equal(ChartInfor.CHART_MODE.HOURS_MODE, chart.ChartMode);
            Assert.Equal(GarlaVo.Properties.Resources.uiListChartModeItem2, Control<ComboBox>("comboBoxChartMode").Text);
        }

        [Fact]
        public void Settings_VerifyParameterReportsAndFixesChannelsOfUnconnectedDevices()
        {
            GraphSystemInfor.SystemParameter param = MakeSystem().MySystemParamater;
            param.DeviceConnect = 3;
            // Three connected devices with only two defined is reported, but with false the count
            // is not changed.
            Assert.False(param.VerifyParameter(false));
            Assert.Equal(3, param.DeviceConnect);

            // The last of four rows is selected; one row of device 2 goes, the selection with it.
            param.DeviceConnect = 1;
            param.MyChartInfor.GraphChanelSelectedIndex = 3;
            Assert.False(param.VerifyParameter(false));
            // The first call only reports; the second, with true, repairs the rows and still
            // returns false for the state it found.
            Assert.False(param.VerifyParameter(true));
            Assert.Equal(3, param.GraphChanelInforList.Count);
            Assert.Equal(0, param.MyChartInfor.GraphChanelSelectedIndex);

            // A lone row with no device left keeps device 0.
            param.RemoveGraphChanel();
            param.AddGraphChanel(new GraphChanelInfor { DeviceSelected = 1 });
            // With no devices left, the repair must fall back to device 0 and a connect count of
            // 0.
            param.DeviceInforList.Clear();
            Assert.False(param.VerifyParameter(true));
            Assert.Equal(0, param.DeviceConnect);
            Assert.Equal(0, param.GraphChanelInforList[0].DeviceSelected);
        }

        [Fact]
        public void Logging_AppendsOneRowPerSampleUnderTheDayFile()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            system.SetOnlineAllDevice(true, true);
            // Only channel 0 of each device gets a value, so each channel 1 column is empty and
            // leaves ",," in the row.
            Chanel(system, 0, 0).SetValue(1.5);
            Chanel(system, 1, 0).SetValue(-2);
            DateTime now = DateTime.Now;

            _graph.WriteLogData(now);
            Chanel(system, 0, 0).SetValue(3.5);
            _graph.WriteLogData(now.AddSeconds(1));

            // The test reads the file as Shift-JIS.
            string[] lines = File.ReadAllLines(LogFile(now), System.Text.Encoding.GetEncoding("Shift-JIS"));
            // Two header lines (device names, then channel names) and one line per WriteLogData
            // call.
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("\"" + GarlaVo.Properties.Resources.log00 + "\",Device1,Device1,Device2,Device2,", lines[0]);
            Assert.Equal("\"" + GarlaVo.Properties.Resources.log01 + "\",CH1,CH2,CH1,CH2,", lines[1]);
            // With DecimalPoint 1, -2 is written as "-2.0", and every value, the last included, is
            // followed by a comma.
            Assert.Equal(_graph.MakeLongTimeAsString(now) + ",1.5,,-2.0,,", lines[2]);
            Assert.StartsWith(_graph.MakeLongTimeAsString(now.AddSeconds(1)) + ",3.5,", lines[3]);
        }

        [Fact]
        public void ReadingLogs_DrawsTheLoggedValuesAfterARestartAndTheCursorReadsThem()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            system.SetOnlineAllDevice(true, true);
            DateTime now = DateTime.Now;
            Chanel(system, 0, 1).SetValue(40);
            // Both samples are for device 0, channel 1 (graph row 1), ten and five minutes ago, so
            // they fall inside the chart's time range after the restart.
            _graph.WriteLogData(now.AddMinutes(-10));
            Chanel(system, 0, 1).SetValue(60);
            _graph.WriteLogData(now.AddMinutes(-5));
            _graph.Stop();

            // The same system object is started again, so the second graph can only get these
            // values from the log file.
            StartGraph(system);
            FieldInfo field = typeof(Graph).GetField("chartLogData", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<List<KeyValuePair<DateTime, double>>> points = () =>
            {
                var data = (List<KeyValuePair<DateTime, double>>[,])field.GetValue(_graph);
                // chartLogData is indexed [device, channel]; NaN points are left out before
                // counting.
                return data == null ? new List<KeyValuePair<DateTime, double>>() : data[0, 1].Where(p => !double.IsNaN(p.Value)).ToList();
            };
            Assert.True(Ui.WaitFor(() => points().Count >= 2));
            Assert.Equal(new[] { 40.0, 60.0 }, points().Take(2).Select(p => p.Value));
            // Compared at whole-second resolution only.
            Assert.Equal(now.AddMinutes(-10).ToString("HH:mm:ss"), points()[0].Key.ToString("HH:mm:ss"));

            Point place = Place(1, now.AddMinutes(-10), 40);
            Assert.True(Ui.WaitFor(() => Drawn(1, place)));

            Control<Button>("buttonCursorsDisplay").PerformClick();
            IxnorexTests.Click(_graph, "picture_MouseMove", place.X, 0);
            DateTime cursor = DateTime.ParseExact(Control<Label>("labelXaxisPointDisplay").Text, "yyyy/M/d H:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            // The time under the cursor may differ from the logged time by up to six seconds.
            Assert.InRange((cursor - now.AddMinutes(-10)).TotalSeconds, -6, 6);
            Assert.Equal("100.0 V", Control<Label>("labelYaxisPointDisplay").Text);
            // The cursor column of row 1 shows the logged 40, formatted with one decimal.
            Assert.Equal("40.0", Control<DataGridView>("DataGridView1")[(int)GraphConfig.CellName.colCursors, 1].Value);
        }

        [Fact]
        public void Settings_SurviveARestartThroughTheXmlFile()
        {
            GraphSystemInfor system = MakeSystem();
            system.MySystemParamater.GraphChanelInforList[2].HighAxis = 250;
            system.MySystemParamater.MyChartInfor.ChartMode = ChartInfor.CHART_MODE.HOURS_MODE;
            // The folder is created first, and the write must report success.
            Directory.CreateDirectory(_folder);
            Assert.True(system.XMLWrite(_folder, null));

            GraphSystemInfor read = new GraphSystemInfor();
            // A fresh instance reads the file, so every value asserted below came through the XML
            // file.
            read.XMLRead(_folder, null);
            GraphSystemInfor.SystemParameter param = read.MySystemParamater;
            Assert.True(read.SystemFileExists);
            Assert.Equal(new[] { "Device1", "Device2" }, param.DeviceInforList.Select(d => d.DeviceName));
            Assert.Equal(1, param.DeviceInforList[1].MyDeviceNameInfor.Index);
            Assert.Equal("CH2", param.DeviceInforList[1].ChanelInforList[1].ChanelName);
            Assert.Equal(250, param.GraphChanelInforList[2].HighAxis);
            Assert.Equal(ChartInfor.CHART_MODE.HOURS_MODE, param.MyChartInfor.ChartMode);
        }
    }
}
