/*
 * Shows an about dialog with the version text passed in and, optionally, a second version built
 * from a hex string. The constructor localizes the texts and stores the inputs. Load then writes
 * them into the labels, and the button closes the form.
 */
using System;
using System.Windows.Forms;

namespace IXNOREX
{
    public partial class formSubDisp_About : Form
    {
        #region プロパティ
        private string _szVersuion;
        private string _szQDM1Version;
        private bool QDM1VerDispFlg;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// VerDispFlg decides whether the second version label gets a value or stays empty.
        /// </summary>
        public formSubDisp_About(string szVersion, string szQDM1Version, bool VerDispFlg)
        {
            InitializeComponent();
            InitLang_formSubDisp_About();
            _szVersuion = szVersion;
            _szQDM1Version = szQDM1Version;
            QDM1VerDispFlg = VerDispFlg;
        }
        #endregion

        private void InitLang_formSubDisp_About()
        {
            this.Text               = Properties.Resources.SubDisp_About_000_formSubDisp_About;
            this.Button1.Text       = Properties.Resources.SubDisp_About_001_Button1;
            this.Label1.Text        = Properties.Resources.SubDisp_About_002_Label1;
            this.Label2.Text        = Properties.Resources.SubDisp_About_003_Label2;
            this.Label4.Text        = Properties.Resources.SubDisp_About_005_Label4;
            this.lblVersion.Text    = Properties.Resources.SubDisp_About_006_lblVersion;
            this.Label8.Text        = Properties.Resources.SubDisp_About_007_Label8;
            this.lblQDM1Ver.Text    = Properties.Resources.SubDisp_About_006_lblVersion;
        }

        private void formSubDisp_About_Load(object sender, EventArgs e)
        {
            lblVersion.Text = _szVersuion;
            if (QDM1VerDispFlg)
            {
                // Turns the two hex digits that Mid takes from position 1 into the major number
                // and the last two into a minor number padded to two digits. For example, "0105"
                // gives "1.05" and "0A0C" gives "10.12".
                lblQDM1Ver.Text = API.ConvHexToInt(API.Mid(_szQDM1Version, 1, 2)) + "." + API.Right("00" + API.ConvHexToInt(API.Right(_szQDM1Version, 2)), 2);
            }
            else
            {
                lblQDM1Ver.Text = "";
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
