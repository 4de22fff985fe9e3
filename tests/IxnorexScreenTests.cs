using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXNOREX;
using IXNOREX.Properties;
using TalvilioComm_V205;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The screens and commands the main window opens, against the stand-in devices 1 and 2.
    /// </summary>
    public class IxnorexScreenTests : IDisposable
    {
        // The other tests' set-up: data files in place, devices reset, main window shown.
        private readonly IxnorexTests _setup = new IxnorexTests();
        private readonly formMain Main = (formMain)Application.OpenForms["formMain"];
        // Device 2's option flag (item 137) as a handler of the receive's completion sees it.
        private int _optionFlagOnComplete = -1;

        public void Dispose()
        {
            _setup.Dispose();
        }

        private static void Click(object form, string handler)
        {
            IxnorexTests.Click(form, handler);
        }

        /// <summary>Connects both devices and receives their settings through the transfer dialog.</summary>
        private formSubDisp_TRS Receive()
        {
            Main.Connect(SerialPort(), 2);
            Click(Main, "mnuOnlineOffline_Click");
            formSubDisp_TRS trs = Main._formTRS;
            Assert.True(trs.Visible);
            Click(trs, "btnReci_Click");
            ThreadRead reader = (ThreadRead)typeof(formSubDisp_TRS).GetField("_readThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(trs);
            reader.OnComplete += delegate { _optionFlagOnComplete = Main._task.OptionFlag[2].IntData; };
            Assert.True(Ui.WaitFor(() => !trs.Visible && Main._task.OnlineStat == OnlineStatus._Offline, 30000));
            return trs;
        }

        private static string SerialPort()
        {
            return System.IO.Ports.SerialPort.GetPortNames().First();
        }

        [Fact]
        public void Transfer_ReceivesSendsAndReportsALostDevice()
        {
            QDMDeviceLine.SetRegister(2, 6, 258);
            QDMDeviceLine.SetRegister(2, 137, 5);
            using (DialogCloser closer = new DialogCloser())
            {
                formSubDisp_TRS trs = Receive();
                Assert.Equal(5, _optionFlagOnComplete);
                Main.lstNode.SelectedIndex = 1;
                Assert.Equal(258, Main._task.DataRD["6_0_2"]);
                Assert.True(Ui.WaitFor(() => (string)Main.dgvMain[2, 0].Value == "258"));

                // Send writes the settings held in DataRD; the main window is greyed out meanwhile.
                Main._task.DataRD["6_0_1"] = 33;
                Main._task.DataRD["88_0_2"] = 7;
                Click(Main, "mnuOnlineOffline_Click");
                Click(trs, "btnSend_Click");
                Assert.True(Ui.WaitFor(() => !Main.dgvMain.Enabled && !Main.Controls["menuStrip1"].Enabled));
                Assert.True(Ui.WaitFor(() => !trs.Visible, 30000));
                Assert.True(Ui.WaitFor(() => Main.dgvMain.Enabled && Main.Controls["menuStrip1"].Enabled));
                Assert.Equal(33, QDMDeviceLine.GetRegister(1, 6));
                Assert.Equal(7, QDMDeviceLine.GetRegister(2, 88));
                Assert.Empty(closer.Texts);

                // Device 2 stops answering while the settings are written: the send is taken as
                // failed (no move to online), though device 1 was written.
                Assert.True(Ui.WaitFor(() => Main._task.OnlineStat == OnlineStatus._Offline));
                Click(Main, "mnuOnlineOffline_Click");
                OnlineStatus stateOnComplete = OnlineStatus._Online;
                using (IxnorexTests.OnDialog<formReadDisp>(f => QDMDeviceLine.Devices = new[] { 1 }))
                {
                    Click(trs, "btnSend_Click");
                    ThreadWrite writer = (ThreadWrite)typeof(formSubDisp_TRS).GetField("_writeThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(trs);
                    writer.OnComplete += delegate { stateOnComplete = Main._task.OnlineStat; };
                    Assert.True(Ui.WaitFor(() => closer.Texts.Any(t => t.Contains(Resources.msg150)), 30000), string.Join("/", closer.Texts));
                }
                Assert.True(Ui.WaitFor(() => !trs.Visible, 30000));
                Assert.Equal(OnlineStatus._Offline, stateOnComplete);

                // A send of read-file data that is cancelled midway is not taken as the devices' own
                // (sixteen devices, so that the send lasts long enough to be cancelled).
                QDMDeviceLine.Devices = Enumerable.Range(1, 16).ToArray();
                Main.Connect(SerialPort(), 16);
                Click(Main, "mnuOnlineOffline_Click");
                Main._task.DictionaryCopy(Main._task.DataRD, Main._task.DataRead, Main._task.GetItemList(EListType._AllRD, 0));
                Main._task.RDFStat = ERDFs._ReadFile;
                using (IxnorexTests.OnDialog<formReadDisp>(f => Click(f, "btnCancel_Click")))
                {
                    Click(trs, "btnSend_Click");
                    Assert.True(Ui.WaitFor(() => !trs.Visible, 30000));
                }
                Assert.Equal(ERDFs._ReadFile, Main._task.RDFStat);

                // A receive cancelled on its progress window reads no further items and takes no
                // flags from the read buffer.
                Main._task.DataRD["137_0_2"] = 9;
                Main._task.OptionFlag[2].IntData = 0;
                double progressOnComplete = -1;
                Click(Main, "mnuOnlineOffline_Click");
                using (IxnorexTests.OnDialog<formReadDisp>(f => Click(f, "btnCancel_Click")))
                {
                    Click(trs, "btnReci_Click");
                    ThreadRead reader = (ThreadRead)typeof(formSubDisp_TRS).GetField("_readThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(trs);
                    reader.OnComplete += delegate { progressOnComplete = reader.ProgressValue; };
                    Assert.True(Ui.WaitFor(() => !trs.Visible, 30000));
                }
                Assert.InRange(progressOnComplete, 0, 99);
                Assert.Equal(0, Main._task.OptionFlag[2].IntData);

                // STOP ends a running receive; END hides the dialog.
                Click(Main, "mnuOnlineOffline_Click");
                Click(trs, "btnReci_Click");
                Click(trs, "btnSTOP_Click");
                Assert.True(Ui.WaitFor(() => !trs.Visible, 30000));
                Click(Main, "mnuOnlineOffline_Click");
                Click(trs, "btnEND_Click");
                Assert.False(trs.Visible);
            }
        }

        [Fact]
        public void OutputSetting_ShowsAndWritesItem6BitsOfEachDeviceOffline()
        {
            QDMDeviceLine.SetRegister(2, 6, 1);
            Receive();
            Click(Main, "mnuOutputSetting_Click");
            DataGridView grid = Main._formOutputSetting.dataGridView1;
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(17, grid.Columns.Count);
            // Item index = bit value: bit 0 (CH1) of device 2 is set.
            Assert.Equal(Resources.Select_Main_EventOut_01, grid[16, 1].Value);
            Assert.Equal(Resources.Select_Main_EventOut_00, grid[15, 1].Value);

            // Choosing the other item for device 1's CH1 sets bit 0 of its item 6. Mono's
            // NotifyCurrentCellDirty only repaints the cell, so the test does what .NET's does:
            // marks the cell dirty and raises CurrentCellDirtyStateChanged.
            Assert.True(Ui.WaitFor(() => Main._task.OnlineStat == OnlineStatus._Offline));
            grid.CurrentCell = grid[16, 0];
            grid.BeginEdit(false);
            ((ComboBox)grid.EditingControl).SelectedItem = Resources.Select_Main_EventOut_01;
            typeof(DataGridView).GetField("isCurrentCellDirty", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grid, true);
            IxnorexTests.Click(grid, "OnCurrentCellDirtyStateChanged", EventArgs.Empty);
            Assert.True(Ui.WaitFor(() => QDMDeviceLine.GetRegister(1, 6) == 1));
            Assert.Equal(1, QDMDeviceLine.GetRegister(2, 6));
        }

        [Fact]
        public void Save_WritesTheItemsAndReportsAPathThatCannotBeWritten()
        {
            QDMDeviceLine.SetRegister(2, 0x6A, 55);
            Main.Connect(SerialPort(), 2);
            Assert.True(Ui.WaitFor(() => Main._task.DataRD["106_0_2"] == 55));
            string file = Path.Combine(Path.GetTempPath(), "ixnorex-save-" + Guid.NewGuid().ToString("N") + ".dat");
            Assert.True(Main.SaveData(file));
            string[] lines = File.ReadAllLines(file);
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
            Assert.Equal(Main._task.MonitorVer, lines[0]);
            Assert.Contains(Resources.Com_0106 + ",106_0_2,55", lines);

            using (DialogCloser closer = new DialogCloser())
            {
                Assert.False(Main.SaveData(Path.Combine(file, "none", "x.dat")));
                Assert.Contains(closer.Texts, t => t.Contains(Resources.Main_015_msgSaveError));
            }
        }

        [Fact]
        public void About_ShowsTheProgramAndDeviceVersions()
        {
            QDMDeviceLine.SetRegister(1, 142, 0x0203);
            Main.Connect(SerialPort(), 2);
            using (DialogCloser closer = new DialogCloser())
            {
                Click(Main, "mnuAbout_Click");
                Assert.Contains(closer.Texts, t => t.Contains("|V1.0.1|") && t.Contains("|2.03|"));
            }
        }

        [Fact]
        public void Exit_EndsTheMonitorAndClosesTheHiddenScreens()
        {
            Receive();
            Click(Main, "mnuOutputSetting_Click");
            Main._formOutputSetting.Hide();
            string xml = Path.Combine(Application.StartupPath, "System.xml");
            File.Delete(xml);
            using (new DialogCloser())
            {
                Click(Main, "mnuExit_Click");
                Ui.WaitFor(() => false, 500);
            }
            Assert.True(Main.IsDisposed);
            Assert.True(Main._formTRS.IsDisposed && Main._formOutputSetting.IsDisposed);
            Assert.Empty(Application.OpenForms.Cast<Form>());
            Assert.True(File.Exists(xml));
            Assert.Null(Main._task.QDMCom);

            // Regular reading has stopped.
            QDMDeviceLine.SetRegister(1, 0x6A, 9);
            Ui.WaitFor(() => false, 1500);
            Assert.NotEqual(9, Main._task.DataRD["106_0_1"]);
        }
    }
}
