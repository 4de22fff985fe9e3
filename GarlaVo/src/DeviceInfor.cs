/*
 * デバイス情報.
 */
namespace GarlaVo
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [Serializable]
    public class DeviceInfor
    {
        /// <summary>
        /// Item of the device combo box (DisplayMember "Name", ValueMember "Self").
        /// Index is the device's position in DeviceInforList.
        /// </summary>
        public class DeviceNameInfor
        {
            public DeviceNameInfor()
            {
                Name = "";
            }
            public int Index { get; set; }
            public string Name { get; set; }
            // Get-only: not serialized (a read/write Self would be a circular reference).
            public DeviceNameInfor Self { get { return (this); } }
            // Mono's combo cell shows an item by ToString (it ignores DisplayMember).
            public override string ToString()
            {
                return (Name);
            }
        }

        // Online state is runtime only (not serialized).
        private bool online = false;
        private int deviceNo = 0;
        private string deviceName = "";
        private readonly DeviceNameInfor myDeviceNameInfor = new DeviceNameInfor();

        public DeviceInfor()
        {
            Visible = true;
            ChanelInforList = new List<ChanelInfor>();
        }
        public DeviceInfor(string name, List<ChanelInfor> list) : this()
        {
            DeviceName = name;
            if (list != null)
            {
                ChanelInforList = list;
            }
        }

        /// <summary>
        /// Position in DeviceInforList. MyDeviceNameInfor.Index follows it.
        /// </summary>
        public int DeviceNo
        {
            get { return (this.deviceNo); }
            set
            {
                this.deviceNo = value;
                this.myDeviceNameInfor.Index = value;
            }
        }

        public string DeviceName
        {
            get { return (this.deviceName); }
            set
            {
                this.deviceName = value;
                this.myDeviceNameInfor.Name = this.deviceName;
            }
        }

        public bool Visible { get; set; }

        public List<ChanelInfor> ChanelInforList { get; set; }

        /// <summary>
        /// Always the same instance (the combo box finds it by reference); built from DeviceNo
        /// and DeviceName, so it is not serialized.
        /// </summary>
        [XmlIgnore]
        public DeviceNameInfor MyDeviceNameInfor { get { return (this.myDeviceNameInfor); } }

        /// <summary>
        /// Names of all channels; the index matches ChanelInforList.
        /// </summary>
        public List<string> ChanelNameList()
        {
            List<string> list = new List<string>();
            if (ChanelInforList != null)
            {
                foreach (ChanelInfor chanel in ChanelInforList)
                {
                    list.Add(chanel.ChanelName);
                }
            }
            return (list);
        }

        /// <summary>
        /// Names of the visible channels only (items of the channel combo box).
        /// </summary>
        public List<string> ChanelNameDispList()
        {
            List<string> list = new List<string>();
            if (ChanelInforList != null)
            {
                foreach (ChanelInfor chanel in ChanelInforList)
                {
                    if (chanel.Visible == true)
                    {
                        list.Add(chanel.ChanelName);
                    }
                }
            }
            return (list);
        }

        public bool GetOnline()
        {
            return (this.online);
        }
        public void SetOnline(bool online)
        {
            this.online = online;
        }
    }
}
