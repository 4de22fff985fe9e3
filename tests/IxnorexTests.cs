using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXNOREX;
using TalvilioComm_V205;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's jobs through formMain, which joins TaskMgr, ComCheck, the threads and the
    /// comm class as the program does, against the stand-in devices 1 and 2.
    /// </summary>
    public class IxnorexTests : IDisposable
    {
        private static readonly string Port = SerialPort.GetPortNames().First();
        private readonly formMain _main;

        private static readonly string DatPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TALVILIO LORBEVIO", "TELRELOR-QDM101M_V101");

        public IxnorexTests()
        {
            // The test host is not the program's folder, so the data files are put where the
            // program's first start copies them.
            Directory.CreateDirectory(DatPath);
            foreach (string name in new[] { "DadrQDM.dat", "VersionInforQDM1.dat" })
            {
                // Overwriting on every construction puts the shipped files back even after a test
                // has changed them, as the start test does when it appends a line to the version
                // file.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(DatPath, name), true);
            }
            // The devices are reset before the window is made, so register values set by an
            // earlier test do not carry over.
            QDMDeviceLine.Reset();
            _main = new formMain();
            _main.Show();
        }

        public void Dispose()
        {
            // The exit test disposes the window itself, so Close is only called on a window that
            // is still alive.
            if (!_main.IsDisposed)
            {
                _main.Close();
            }
        }

        /// <summary>Runs a handler of the form as a click of the control would.</summary>
        internal static void Click(object form, string handler, params object[] args)
        {
            // Only non-public instance methods are found. With no extra arguments the handler gets
            // (null, EventArgs.Empty) as sender and event args, like a click; otherwise the given
            // arguments are passed as they are.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        /// <summary>Calls the action with the first open dialog of type T as soon as it shows.</summary>
        internal static Timer OnDialog<T>(Action<T> action) where T : Form
        {
            // A WinForms timer ticks only while messages are pumped, and a dialog shown modally
            // pumps its own loop. So the action runs while the handler that opened the dialog is
            // still blocked in it.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Stopping before the action makes it run once, even if the dialog stays open.
                    timer.Stop();
                    action(form);
                }
            };
            timer.Start();
            // Returned so the caller can dispose it with using, which also ends the polling if no
            // dialog ever appeared.
            return timer;
        }

        private string Cell(int col, int row)
        {
            return (string)_main.dgvMain[col, row].Value;
        }

        [Fact]
        public void Start_CopiesTheDataFilesAndReadsTheSettings()
        {
            // With both files gone, the program's start has to copy them again.
            File.Delete(Path.Combine(DatPath, "DadrQDM.dat"));
            File.Delete(Path.Combine(DatPath, "VersionInforQDM1.dat"));

            // The program itself, as its start command runs it.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IXNOREX.exe") + "\"") { UseShellExecute = false }))
            {
                Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(DatPath, "VersionInforQDM1.dat")), 30000));
                // The program must still be running after three seconds; it is then killed.
                Assert.False(program.WaitForExit(3000));
                program.Kill();
            }
            foreach (string name in new[] { "DadrQDM.dat", "VersionInforQDM1.dat" })
            {
                Assert.Equal(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name)), File.ReadAllText(Path.Combine(DatPath, name)));
            }

            // A version file of more than one line is read to its end; its first line counts.
            File.AppendAllText(Path.Combine(DatPath, "VersionInforQDM1.dat"), "0102,V102,QDM1_V102.hex\r\n");
            TaskMgr task = new TaskMgr();
            // The read runs on a background thread with a ten-second join, so a hang fails the
            // test instead of blocking it.
            System.Threading.Thread reader = new System.Threading.Thread(task.CreateDictionary) { IsBackground = true };
            reader.Start();
            Assert.True(reader.Join(10000));
            // The appended line names V102, yet the first line's V101 is kept.
            Assert.Equal("V101", task.UpdateVerNoStr);

            // The main window offers the port and device count of System.xml.
            SystemXML xml = new SystemXML();
            xml.Paramater.CommPort = "ttyTest";
            xml.Paramater.DisplayNumber = 3;
            Assert.True(xml.Write());
            using (formMain main = new formMain())
            {
                // The constructor has already read the file, so deleting it here keeps this port
                // and count out of later windows.
                File.Delete(Path.Combine(Application.StartupPath, "System.xml"));
                Assert.Equal("ttyTest", main.Controls["cmbPort"].Text);
                Assert.Equal(3, ((NumericUpDown)main.Controls["nudDevices"]).Value);
            }
        }

        [Fact]
        public void Connect_ListsTheDevicesAndFillsTheGrid()
        {
            QDMDeviceLine.SetRegister(2, 0x67, 7);
            _main.Connect(Port, 2);

            Assert.Equal(new short[] { 1, 2 }, _main._task.RunItemArr);
            // One column per device plus one: two devices give three columns.
            Assert.Equal(3, _main.dgvMain.Columns.Count);
            Assert.Equal(3, _main.dgvMain.Rows.Count);
            Assert.Equal("0105", _main._task.RD_VER_number_text);
            Assert.True(Ui.WaitFor(() => Cell(2, 0) == "7"));
        }

        [Fact]
        public void Connect_ReportsAMissingDeviceAndAnUnknownPort()
        {
            using (DialogCloser closer = new DialogCloser())
            {
                // Only devices 1 and 2 answer, so the list keeps those two and the message names
                // device 3.
                _main.Connect(Port, 3);
                Assert.Equal(new short[] { 1, 2 }, _main._task.RunItemArr);
                Assert.Contains(closer.Texts, t => t.Contains(IXNOREX.Properties.Resources.Main_011_msgNoReply) && t.Contains("3"));

                // With item 0 of device 1 changed, the device is not accepted, and the list of
                // running devices is left empty.
                QDMDeviceLine.SetRegister(1, 0, 1234);
                _main.Connect(Port, 1);
                Assert.Empty(_main._task.RunItemArr);
                Assert.Contains(closer.Texts, t => t.Contains(IXNOREX.Properties.Resources.Main_012_msgWrongDevice));

                _main.Connect("COM1", 1);
                Assert.Contains(closer.Texts, t => t.Contains(IXNOREX.Properties.Resources.Main_010_msgNoPort));
            }
        }

        [Fact]
        public void Monitor_RegularReadingKeepsTheGridCurrent()
        {
            _main.Connect(Port, 2);
            Assert.True(Ui.WaitFor(() => Cell(1, 1) == "0"));

            QDMDeviceLine.SetRegister(1, 0x6A, 321);
            Assert.True(Ui.WaitFor(() => Cell(1, 1) == "321"));

            // The state flags are taken from their own items: input 106, output 107.
            _main._task.ThreadRegularReadingEnd();
            QDMDeviceLine.SetRegister(1, 0x6B, 12);
            _main._task.UpdateStateFlag(1);
            Assert.Equal(321, _main._task.Input_StateFlag[1].IntData);
            Assert.Equal(12, _main._task.Output_StateFlag[1].IntData);
        }

        [Fact]
        public void SetValue_WritesTheDeviceAndShowsTheReadBack()
        {
            _main.Connect(Port, 2);
            // With this list selected, row 0 is item 6: a click on column 2 writes device 2's item
            // 6, as the asserts below show.
            _main.lstNode.SelectedIndex = 1;
            bool applied = false;
            using (OnDialog<formSettingDisp>(f => applied = f.Apply("1234")))
            {
                Click(_main, "dgvMain_CellClick", _main.dgvMain, new DataGridViewCellEventArgs(2, 0));
            }
            Assert.True(applied);
            Assert.Equal(1234, QDMDeviceLine.GetRegister(2, 6));
            Assert.Equal(0, QDMDeviceLine.GetRegister(1, 6));
            Assert.Equal("1234", Cell(2, 0));
        }

        [Fact]
        public void BinaryText_HoldsTheBitsOfTheValue()
        {
            // 6 is 4 + 2, so four digits give 0110; 12 is 1100, and moving it right by two gives
            // 0011, which is 3.
            Assert.Equal("0110", API.DecToBin(6));
            Assert.Equal(3, API.RollRight(12, 2));
        }

        [Fact]
        public void SetValue_RefusesBadInputAndCancelWritesNothing()
        {
            _main.Connect(Port, 2);
            _main.lstNode.SelectedIndex = 1;
            // Without a device file the dialog starts from the defaults; Cancel puts DataRD back.
            _main._task.DataRD["6_0_1"] = 9;
            _main._task.RDFStat = ERDFs._NoneFile;
            bool[] results = null;
            using (OnDialog<formSettingDisp>(f => { results = new[] { f.Apply("70000"), f.Apply("abc") }; f.DialogResult = DialogResult.Cancel; }))
            {
                Click(_main, "dgvMain_CellClick", _main.dgvMain, new DataGridViewCellEventArgs(1, 0));
            }
            // Both values must be refused before Cancel is set; the register stays 0 and the cell
            // still shows the DataRD value 9.
            Assert.Equal(new[] { false, false }, results);
            Assert.Equal(0, QDMDeviceLine.GetRegister(1, 6));
            Assert.Equal("9", Cell(1, 0));
        }
    }
}
