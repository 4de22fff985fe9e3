using System;
using System.Collections.Generic;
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
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "GarlaVoTests_" + Guid.NewGuid().ToString("N"));
        private readonly Form _form = new Form { ClientSize = new System.Drawing.Size(1100, 760) };
        private Graph _graph;

        private static GraphSystemInfor MakeSystem()
        {
            GraphSystemInfor system = new GraphSystemInfor();
            GraphSystemInfor.SystemParameter param = system.MySystemParamater;
            param.ChanelNoMax = 2;
            param.DeviceConnect = 2;
            param.MyChartInfor.SampleMode = ChartInfor.sampleMode.Second;
            param.MyChartInfor.SampleTime = 1;
            for (int d = 0; d < 2; d++)
            {
                List<ChanelInfor> chanels = new List<ChanelInfor>();
                for (int c = 0; c < 2; c++)
                {
                    chanels.Add(new ChanelInfor { ChanelName = "CH" + (c + 1), Unit = "V", DecimalPoint = 1 });
                    param.AddGraphChanel(new GraphChanelInfor { DeviceSelected = d, ChanelSelected = c });
                }
                param.AddDevice("Device" + (d + 1), chanels);
            }
            return system;
        }

        private Graph StartGraph(GraphSystemInfor system)
        {
            _graph = new Graph { Dock = DockStyle.Fill, MyGraphSystemInfor = system };
            _graph.SetLoggingPath(_folder);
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

        private T Control<T>(string name) where T : Control
        {
            return (T)_graph.Controls.Find(name, true).Single();
        }

        private static ChanelInfor Chanel(GraphSystemInfor system, int device, int chanel)
        {
            return system.MySystemParamater.DeviceInforList[device].ChanelInforList[chanel];
        }

        private string LogFile(DateTime day)
        {
            return Path.Combine(_folder, "Logging", day.Year.ToString(), day.Month.ToString(), string.Format("{0}_{1}_{2}.csv", day.Year, day.Month, day.Day));
        }

        [Fact]
        public void ChannelTable_ShowsOneRowPerGraphChanelAndRefreshesWhileOnline()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            DataGridView grid = Control<DataGridView>("DataGridView1");

            Assert.Equal(4, grid.Rows.Count);
            Assert.Equal("Device2", grid[2, 3].FormattedValue.ToString());
            Assert.Equal("CH2", grid[3, 3].Value);
            Assert.Equal("100.0", grid[(int)GraphConfig.CellName.colHighaxis, 0].Value);
            Assert.Equal("V", grid[(int)GraphConfig.CellName.colUnit, 0].Value);

            Chanel(system, 1, 1).SetValue(12.34);
            system.SetOnlineAllDevice(true, true);
            system.Online = true;
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colValue, 3].Value == "12.3"));
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colMaxCell, 3].Value == "12.3"));

            system.Online = false;
            Assert.True(Ui.WaitFor(() => (string)grid[(int)GraphConfig.CellName.colValue, 3].Value == ""));
        }

        [Fact]
        public void AxisEditing_KeypadKeepsTheLimitsAndStoresTheValue()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            _graph.GraphLimitMode = LimitMode.Custom;
            _graph.LowCustomLimit = -10;
            bool[] results = null;
            using (IxnorexTests.OnDialog<Tenkey>(t => results = new[] { t.TryCommit("-20"), t.TryCommit("100"), t.TryCommit("x"), t.TryCommit("-5") }))
            {
                IxnorexTests.Click(_graph, "DataGridView1_CellClick", Control<DataGridView>("DataGridView1"), new DataGridViewCellEventArgs((int)GraphConfig.CellName.colLowaxis, 1));
            }
            Assert.Equal(new[] { false, false, false, true }, results);
            Assert.Equal(-5, system.MySystemParamater.GraphChanelInforList[1].LowAxis);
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
            Assert.Equal(3 * TimeSpan.TicksPerHour, chart.GetChartTime());

            Control<ComboBox>("comboBoxPenWidth").SelectedItem = 3;
            Control<ComboBox>("comboBoxXaxisGrids").SelectedItem = 6;
            Control<ComboBox>("comboBoxAxisDisplay").SelectedIndex = 1;
            Assert.Equal(3, chart.PenWidth);
            Assert.Equal(6, chart.XAxisGrids);
            Assert.True(chart.XAxisDisplay);
            Assert.False(chart.YAxisDisplay);
        }

        [Fact]
        public void Logging_AppendsOneRowPerSampleUnderTheDayFile()
        {
            GraphSystemInfor system = MakeSystem();
            StartGraph(system);
            system.SetOnlineAllDevice(true, true);
            Chanel(system, 0, 0).SetValue(1.5);
            Chanel(system, 1, 0).SetValue(-2);
            DateTime now = DateTime.Now;

            _graph.WriteLogData(now);
            Chanel(system, 0, 0).SetValue(3.5);
            _graph.WriteLogData(now.AddSeconds(1));

            string[] lines = File.ReadAllLines(LogFile(now), System.Text.Encoding.GetEncoding("Shift-JIS"));
            Assert.Equal(4, lines.Length);
            Assert.StartsWith("\"" + GarlaVo.Properties.Resources.log00 + "\",Device1,Device1,Device2,Device2,", lines[0]);
            Assert.Equal("\"" + GarlaVo.Properties.Resources.log01 + "\",CH1,CH2,CH1,CH2,", lines[1]);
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
            _graph.WriteLogData(now.AddMinutes(-10));
            Chanel(system, 0, 1).SetValue(60);
            _graph.WriteLogData(now.AddMinutes(-5));
            _graph.Stop();

            StartGraph(system);
            FieldInfo field = typeof(Graph).GetField("chartLogData", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<List<KeyValuePair<DateTime, double>>> points = () =>
            {
                var data = (List<KeyValuePair<DateTime, double>>[,])field.GetValue(_graph);
                return data == null ? new List<KeyValuePair<DateTime, double>>() : data[0, 1].Where(p => !double.IsNaN(p.Value)).ToList();
            };
            Assert.True(Ui.WaitFor(() => points().Count >= 2));
            Assert.Equal(new[] { 40.0, 60.0 }, points().Take(2).Select(p => p.Value));
            Assert.Equal(now.AddMinutes(-10).ToString("HH:mm:ss"), points()[0].Key.ToString("HH:mm:ss"));

            Control<Button>("buttonCursorsDisplay").PerformClick();
            PictureBox picture = Control<PictureBox>("pictureBox1");
            IxnorexTests.Click(_graph, "picture_MouseMove", picture.Width - 1, 0);
            ChartInfor chart = system.MySystemParamater.MyChartInfor;
            DateTime cursor = DateTime.ParseExact(Control<Label>("labelXaxisPointDisplay").Text, "yyyy/M/d H:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            Assert.InRange((chart.GetEndDate() - cursor).TotalSeconds, 0, 2);
            Assert.Equal("100.0 V", Control<Label>("labelYaxisPointDisplay").Text);
        }

        [Fact]
        public void Settings_SurviveARestartThroughTheXmlFile()
        {
            GraphSystemInfor system = MakeSystem();
            system.MySystemParamater.GraphChanelInforList[2].HighAxis = 250;
            system.MySystemParamater.MyChartInfor.ChartMode = ChartInfor.CHART_MODE.HOURS_MODE;
            Directory.CreateDirectory(_folder);
            Assert.True(system.XMLWrite(_folder, null));

            GraphSystemInfor read = new GraphSystemInfor();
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
