/*
 * Settings for communication and display are loaded from a fixed file name through Common.XMLRead
 * when a SystemXML is constructed. Write saves the same SystemParamater instance back through
 * Common.XMLWrite. Paramater returns that live object, so changes callers make to it are saved by
 * the next Write. When the read yields null, the field-initializer defaults stay in place and
 * bInitSystemFileFlag is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IXNOREX
{
    public class SystemXML
    {
        private const string SYSTEM_XML = "System.xml";
        private SystemParamater _Paramater;

        public bool bInitSystemFileFlag;

        public SystemParamater Paramater
        {
            get { return _Paramater; }
        }

        public SystemXML()
        {
            // Defaults are created first so Paramater is never null, even when nothing is loaded.
            _Paramater = new SystemParamater();

            object loaded = Common.XMLRead(SYSTEM_XML, typeof(SystemParamater));
            if (loaded != null)
            {
                _Paramater = (SystemParamater)loaded;
            }
            else
            {
                // Marks that defaults are in use; a successful load leaves the flag false.
                bInitSystemFileFlag = true;
            }
        }

        public bool Write()
        {
            return Common.XMLWrite(SYSTEM_XML, _Paramater);
        }

        [Serializable]
        public class SystemParamater
        {
            public int MaxConnect = 16;
            public string CommPort = "COM1";
            public string CommSpeed = "57600";
            public string CommProtocol = "Modbus RTU";
            public int CommNo = 1;
            public string CommDatabitParity = "8 even";
            public string CommStopbit = "1";
            public int ValueRead;
            public bool AllPortCheck = true;
            public int DisplayNumber = 1;
            public string Password = string.Empty;

            /// <summary>
            /// new bool() is false, so sync start is off by default.
            /// </summary>
            public bool SyncRunStart = new bool();

            public List<string> EqNameList;
            public List<string> CmbSelectDeviceIndexList;
            
            public SystemParamater()
            { 
                EqNameList = new List<string>();
                CmbSelectDeviceIndexList = new List<string>();
            }

            /// <summary>
            /// The argument order differs from the field order: protocol and CommNo come before
            /// speed. Password and SyncRunStart keep their initializer values.
            /// </summary>
            public SystemParamater(int nMaxConnections, string szCommPort, string szCommProtocol, int szCommNo, string szCommSpeed, string szCommDatabitParity, string szCommStopbit, int nSettingValueReading, bool nAllPortCheck, int szDisplayNumber)
            {
                MaxConnect = nMaxConnections;
                CommPort = szCommPort;
                CommProtocol = szCommProtocol;
                CommNo = szCommNo;
                CommSpeed = szCommSpeed;
                CommDatabitParity = szCommDatabitParity;
                CommStopbit = szCommStopbit;
                ValueRead = nSettingValueReading;
                AllPortCheck = nAllPortCheck;
                DisplayNumber = szDisplayNumber;

                EqNameList = new List<string>();
                CmbSelectDeviceIndexList = new List<string>();
            }
        }
    }
}
