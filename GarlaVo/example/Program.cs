/*
 * Sets up two devices of four channels each, with one graph trace per channel, and shows the Graph
 * control in a form. It fills in the shared system settings before the Graph is created. A
 * one-second Windows Forms timer then writes a synthetic sine value into every channel. Starting
 * and stopping follow the form's Load and FormClosing events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarlaVo;

namespace GarlaVoExample
{
    /// <summary>
    /// Hosts a Graph: two devices of four channels, logged every second under
    /// %TEMP%/GarlaVoExample, each channel fed a changing value.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            GraphSystemInfor system = new GraphSystemInfor();
            GraphSystemInfor.SystemParameter param = system.MySystemParamater;
            param.ChanelNoMax = 4;
            param.DeviceConnect = 2;
            param.MyChartInfor.SampleMode = ChartInfor.sampleMode.Second;
            param.MyChartInfor.SampleTime = 1;
            // Eight colors cover 2 devices × 4 channels, and trace (d, c) takes colors[d*4 + c];
            // for example, device 1, channel 3 gets index 7, Magenta.
            Color[] colors = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Teal, Color.Brown, Color.Magenta };
            for (int d = 0; d < param.DeviceConnect; d++)
            {
                List<ChanelInfor> chanels = new List<ChanelInfor>();
                for (int c = 0; c < param.ChanelNoMax; c++)
                {
                    chanels.Add(new ChanelInfor { ChanelName = "CH" + (c + 1), Unit = "°C", DecimalPoint = 1 });
                    param.AddGraphChanel(new GraphChanelInfor { DeviceSelected = d, ChanelSelected = c, RGBColor = colors[(d * param.ChanelNoMax) + c].ToArgb() });
                }
                param.AddDevice("Device" + (d + 1), chanels);
            }

            string folder = Path.Combine(Path.GetTempPath(), "GarlaVoExample");
            Form form = new Form { Text = "GarlaVo example", ClientSize = new Size(1100, 760) };
            Graph graph = new Graph { Dock = DockStyle.Fill, MyGraphSystemInfor = system };
            graph.SetLoggingPath(folder);
            graph.SetXmlSaveFolderPath(folder);
            form.Controls.Add(graph);

            // Values of the devices: a slow wave per channel.
            DateTime t0 = DateTime.Now;
            Action feed = () =>
            {
                double s = (DateTime.Now - t0).TotalSeconds;
                // Each value is 50 ± 40, so it stays between 10 and 90, and repeats every 40π ≈
                // 126 s. The phase d*4 + c offsets each channel; at s = 0, device 0 channel 1 gets
                // 50 + 40·sin 1 ≈ 83.7.
                for (int d = 0; d < param.DeviceConnect; d++)
                    for (int c = 0; c < param.ChanelNoMax; c++)
                        param.DeviceInforList[d].ChanelInforList[c].SetValue(50 + (40 * Math.Sin((s / 20.0) + (d * 4) + c)));
            };
            Timer feedTimer = new Timer { Interval = 1000 };
            feedTimer.Tick += (sender, e) => feed();
            // Fills every channel once before the form runs, because GetValueToString returns ""
            // until SetValue has been called.
            feed();

            // The graph starts and all devices go online before the feed timer begins ticking.
            form.Load += (sender, e) =>
            {
                graph.Start();
                system.SetOnlineAllDevice(true, true);
                system.Online = true;
                feedTimer.Start();
            };
            // This timer ticks on the UI thread, so once it is stopped here no further feed runs.
            form.FormClosing += (sender, e) => { feedTimer.Stop(); graph.Stop(); };
            Application.Run(form);
        }
    }
}
