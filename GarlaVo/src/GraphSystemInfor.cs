/*
 * グラフシステム情報.
 */
namespace GarlaVo
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.IO;
    using System.Reflection;
    using GarlaVo.API;

    /// <summary>
    /// Owns the system settings object and loads or saves it as XML. Files go in the application's
    /// startup folder unless AFile.CheckFolderPath accepts the given folder, and the file name
    /// defaults to FILE_NAME.
    /// </summary>
    public class GraphSystemInfor
    {
        private const string FILE_NAME = "GraphSystemInfor.xml";
        private bool online = false;
        public GraphSystemInfor()
        {
            // These defaults are in place before any read, and a missing or unreadable file leaves
            // them in use.
            MySystemParamater = new SystemParameter();
        }
        public SystemParameter MySystemParamater { get; set; }

        /// <summary>
        /// XMLRead sets this to true after a successful load and to false when the file is absent;
        /// it stays unchanged if reading throws.
        /// </summary>
        public bool SystemFileExists { get; set; }

        public bool Online { get { return (this.online); } set { this.online = value; } }

        public void XMLRead()
        {
            this.XMLRead(FILE_NAME, typeof(SystemParameter));
        }
        /// <summary>
        /// A null, empty or blank fileName falls back to FILE_NAME.
        /// </summary>
        public void XMLRead(string folderPath, string fileName)
        {
            string tmpFileName = FILE_NAME;
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                tmpFileName = fileName;
            }
            this.XMLRead(tmpFileName, typeof(SystemParameter), folderPath);
        }
        private void XMLRead(String szFileName, Type type, String folderPath = "")
        {
            Object objFromFile = null;
            String dataFolder = Application.StartupPath;

            // folderPath replaces the startup folder only when AFile.CheckFolderPath accepts it;
            // the parameterless overloads pass an empty string here.
            if (AFile.CheckFolderPath(folderPath))
            {
                dataFolder = folderPath;
            }
            try
            {
                string sSettingFile = Path.Combine(dataFolder, szFileName);

                if (File.Exists(sSettingFile) == true)
                {
                    // ไฟล์ config มีอยู่จริง -> นำข้อมูลดึงมาเก็บใน Project ให้หมด
                    XmlSerializer objSerializer = new XmlSerializer(type);
                    // FileMode.Open throws if the file disappears after the Exists check, and that
                    // exception, like a malformed document, is caught below.
                    using (FileStream fs = new FileStream(sSettingFile, FileMode.Open))
                    {
                        objFromFile = objSerializer.Deserialize(fs);
                        fs.Close();
                    }
                    // The whole parameter object is replaced, so a reference held to the old one
                    // does not see the loaded settings.
                    this.MySystemParamater = (SystemParameter)objFromFile;
                    this.SystemFileExists = true;
                }
                else
                {
                    this.SystemFileExists = false;
                }
            }
            catch (Exception objEx)
            {
                // Errors are shown to the user and not rethrown, and MySystemParamater keeps its
                // previous value.
                MessageBox.Show(objEx.Message, MethodBase.GetCurrentMethod().Name);
            }
        }

        public bool XMLWrite()
        {
            return (this.XMLWrite(FILE_NAME, this.MySystemParamater));
        }

        public bool XMLWrite(string folderPath, string fileName = FILE_NAME)
        {
            string tmpFileName = FILE_NAME;
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                tmpFileName = fileName;
            }
            return (this.XMLWrite(tmpFileName, this.MySystemParamater, folderPath));
        }
        private bool XMLWrite(String szFileName, Object obj, String folderPath = "")
        {
            string fileName = "";
            String dataFolder = Application.StartupPath;

            if (AFile.CheckFolderPath(folderPath))
            {
                dataFolder = folderPath;
            }
            // Folder creation runs before the try, so anything AFile.MakeFolder throws reaches the
            // caller instead of the message box.
            AFile.MakeFolder(dataFolder);
            try
            {
                fileName = Path.Combine(dataFolder, szFileName);
                // The serializer is built from the object's runtime type.
                XmlSerializer objSerializer = new XmlSerializer(obj.GetType());
                // FileMode.Create replaces any existing file, truncating it first.
                using (FileStream objStreamWriter = new FileStream(fileName, FileMode.Create))
                {
                    objSerializer.Serialize(objStreamWriter, obj);
                    objStreamWriter.Close();
                    return (true);
                }

            }
            catch (Exception objEx)
            {
                // A failure is reported with the target path and yields false; true is returned
                // only after Serialize completes.
                MessageBox.Show(objEx.Message + fileName , MethodBase.GetCurrentMethod().Name);
            }
            return (false);
        }
        /// <summary>
        /// Holds everything persisted in the XML file: chart settings, graph channel entries, the
        /// device list and the counters.
        /// </summary>
        [Serializable]
        public class SystemParameter
        {
            /// <summary>
            /// XmlSerializer requires a public parameterless constructor, and building the lists
            /// here keeps them non-null for objects made this way.
            /// </summary>
            public SystemParameter()
            {
                MyChartInfor = new ChartInfor();
                GraphChanelInforList = new List<GraphChanelInfor>();
                DeviceInforList = new List<DeviceInfor>();
            }
            public String Title { get; set; }
            public ChartInfor MyChartInfor { get; set; }
            public List<GraphChanelInfor> GraphChanelInforList { get; set; }
            public List<DeviceInfor> DeviceInforList { get; set; }

            public int DeviceNoMax { get; set; }   // デバイスNo
            public int ChanelNoMax { get; set; }   // チャネルNo

            /// <summary>
            /// The number of leading DeviceInforList entries treated as connected.
            /// SetOnlineAllDevice indexes up to it, so it must not exceed the list's count.
            /// </summary>
            public int DeviceConnect { get; set; }

            public void AddDevice(String name, List<ChanelInfor> chanelInforList)
            {
                DeviceInfor deviceInfor = new DeviceInfor(name, chanelInforList);
                // DeviceNo equals the entry's position in the list, so with two devices the new
                // one gets 2. Only the last entry is ever removed, which keeps numbers matching
                // positions.
                deviceInfor.DeviceNo = this.DeviceInforList.Count;
                this.DeviceInforList.Add(deviceInfor);
            }
            public void RemoveLastDevice()
            {
                if ((this.DeviceInforList != null) && (this.DeviceInforList.Count > 0))
                {
                    this.DeviceInforList.RemoveAt(this.DeviceInforList.Count - 1);
                }
            }
            public void AddDevice(DeviceInfor deviceInfor)
            {
                deviceInfor.DeviceNo = this.DeviceInforList.Count;
                this.DeviceInforList.Add(deviceInfor);
            }
            public bool AddGraphChanel(GraphChanelInfor graph)
            {
                // The entry is refused once the list holds GraphChanelMax items; with the default
                // of 95, the 96th add returns false.
                if (this.GraphChanelInforList.Count < this.MyChartInfor.GraphChanelMax)
                {
                    this.GraphChanelInforList.Add(graph);
                    return (true);
                }
                return (false);
            }

            public void RemoveGraphChanel()
            {
                this.GraphChanelInforList.Clear();
                return ;
            }
            public void RemoveGraphChanel(int id)
            {
                // An id outside 0 to Count-1 makes RemoveAt throw ArgumentOutOfRangeException, and
                // later entries shift down one index.
                this.GraphChanelInforList.RemoveAt(id);
                return;
            }


            /// <summary>
            /// Returns false if any check fails. With Flgfix false nothing changes; with true each
            /// failing check also corrects the data. The checks run in order, so later ones see
            /// earlier corrections, such as channels being compared against the already clamped
            /// DeviceConnect.
            /// </summary>
            public bool VerifyParameter(bool Flgfix)
            {
                bool status = true;

                if (this.DeviceConnect > this.DeviceInforList.Count)
                {
                    status = false;
                    if (Flgfix == true)
                    {
                        this.DeviceConnect = this.DeviceInforList.Count;
                    }
                }
                if (this.GraphChanelInforList.Count > this.MyChartInfor.GraphChanelMax)
                {
                    status = false;
                    if (Flgfix)
                    {
                        int count = this.GraphChanelInforList.Count;
                        // Keeps the first GraphChanelMax entries: with 100 entries and a maximum
                        // of 95, RemoveRange(95, 5) drops the last five.
                        this.GraphChanelInforList.RemoveRange(this.MyChartInfor.GraphChanelMax, count - this.MyChartInfor.GraphChanelMax);
                    }
                }
                // When fixing, the break means at most one channel that refers to an unconnected
                // device is removed per call. A lone channel is kept instead and pointed at device
                // 0 and, where there is a device, its first visible channel.
                for (int ll = 0; ll < this.GraphChanelInforList.Count; ll++)
                {
                    // Valid values run from 0 to DeviceConnect-1, so with DeviceConnect at 0 every
                    // entry fails this test.
                    if (this.GraphChanelInforList[ll].DeviceSelected >= this.DeviceConnect)
                    {
                        status = false;
                        if (Flgfix == true)
                        {
                            if (this.GraphChanelInforList.Count > 1)
                            {
                                this.GraphChanelInforList.RemoveAt(ll);
                                ll--;
                                break;
                            }
                            else
                            {
                                this.GraphChanelInforList[0].DeviceSelected = 0;
                                // The Count test guards an empty device list. If device 0 has no
                                // visible channel, ChanelSelected keeps its old value.
                                for (int cnt = 0; this.DeviceInforList.Count > 0 && cnt < this.DeviceInforList[0].ChanelInforList.Count; cnt++)
                                {
                                    if (this.DeviceInforList[0].ChanelInforList[cnt].Visible == true)
                                    {
                                        this.GraphChanelInforList[0].ChanelSelected = cnt;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }

                // A selected index beyond the list left after the removal is reset to the first channel.
                if (this.MyChartInfor.GraphChanelSelectedIndex >= this.GraphChanelInforList.Count)
                {
                    status = false;
                    if (Flgfix)
                    {
                        this.MyChartInfor.GraphChanelSelectedIndex = 0;
                    }
                }

                return (status);
            }

        }

        public void SetOnlineAllDevice(bool onlineDevice)
        {
            // Only the first DeviceConnect devices are touched, and the rest keep their state.
            for (int ll = 0; ll < this.MySystemParamater.DeviceConnect; ll++)
            {
                this.MySystemParamater.DeviceInforList[ll].SetOnline(onlineDevice);
            }
        }
        public void SetOnlineAllDevice(bool onlineDevice , bool onlineChanel)
        {
            // Same loop as above, but it also sets every channel of each connected device.
            for (int ll = 0; ll < this.MySystemParamater.DeviceConnect; ll++)
            {
                DeviceInfor tmpDev = this.MySystemParamater.DeviceInforList[ll];

                tmpDev.SetOnline(onlineDevice);
                foreach ( ChanelInfor chanel in tmpDev.ChanelInforList)
                {
                    chanel.SetOnline(onlineChanel);
                }
            }
        }

    }
}
