/*
 * Keeps a set of bit flags in one unsigned integer and starts the Windows Forms application.
 * UintStateMgr sets, clears and tests flags by mask. Main first looks for another running process
 * with the same name and the same executable path; if one is found it shows an error box and
 * returns without opening any window, otherwise it runs formMain.
 */
using System;
using System.Windows.Forms;
using IXNOREX.Properties;
using Microsoft.VisualBasic;

namespace IXNOREX
{
    //unit size uint
    public class UintStateMgr
    {
        private uint _state;

        public uint IntData
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public bool[] BitData
        {
            get
            {
                // Only bits 0 to 15 are reported even though _state has 32 bits; for example
                // _state = 0x10005 gives true at indices 0 and 2, and bit 16 is dropped.
                bool[] data = new bool[16];
                int onState;
                for (int i = 0; i < 16; i++)
                {
                    onState = (1 << i);
                    if ((_state & onState) != 0)
                    {
                        data[i] = true;
                    }
                }
                return data;
            }
        }

        public UintStateMgr()
        {
            _state = 0;
        }

        //指定したビットを1にする
        public void BitON(uint onState)
        {
            _state = _state | onState;
        }

        //指定したビットを0にする
        public void BitOFF(uint offState)
        {
            _state = _state & ~offState;
        }

        //指定したビットが1ならtrue,0ならfalseを返す
        public Boolean BitONCheck(uint chkState)
        {
            // True when any bit of the mask is set: mask 0x3 with state 0x2 returns true; a zero
            // mask always returns false.
            if ((_state & chkState) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //指定したビットが0ならtrue,1ならfalseを返す
        public Boolean BitOFFCheck(uint chkState)
        {
            // True only when every bit of the mask is clear, so a zero mask returns true.
            if ((_state & chkState) != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {

            System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetCurrentProcess();

            //同一プロセス名の取得
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(myProcess.ProcessName);
            foreach (System.Diagnostics.Process p in ps)
            {
                // Processes are matched by name first, then by the main module's full path, so a
                // different program sharing the name does not block startup.
                if (p.Id != myProcess.Id)
                {
                    //同じプロセスかを判断
                    if (string.Compare(p.MainModule.FileName, myProcess.MainModule.FileName) == 0)
                    {
                        String msg = Resources.msg013;
                        String title = Resources.msg000;
                        System.Windows.Forms.MessageBox.Show(msg, title,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        //現在のプロセスを破棄する
                        return;
                    }
                }
            }
          

            // Visual styles and text rendering are set before formMain is created, as Windows
            // Forms requires.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }

    }
}
