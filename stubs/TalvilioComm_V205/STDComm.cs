// A replacement for the outside comm library TalvilioComm_V205, written from its callers in
// IXNOREX (only the members they use). It builds real Modbus RTU frames, but the line goes
// to the in-process device stand-in QDMDeviceLine, because Mono cannot open a pseudo-terminal
// as a serial port; the real port is never opened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace TalvilioComm_V205
{
    public class STDComm
    {
        private readonly object _lock = new object();
        private bool _open;
        // 最後のFC03応答は呼び出しスレッドごとに保持する（呼び出し側は排他を解いた後でGetNDataを読むため）
        [ThreadStatic]
        private static byte[] _lastRead;

        public STDComm()
        {
            Port = "COM1";
            BaudRate = "57600";
            DataBit = "8";
            Parity = Parity.Even;
            StopBit = StopBits.One;
            SelectProtocol = 3;
            TimeOut = 1000;
        }

        public string Port { get; set; }
        public string BaudRate { get; set; }
        public string DataBit { get; set; }
        public Parity Parity { get; set; }
        public StopBits StopBit { get; set; }
        public short SelectProtocol { get; set; }
        public int TimeOut { get; set; }
        public int Sendwait { get; set; }
        public bool EventsCheck { get; set; }

        /// <summary>True when Port is one of the machine's serial ports; the port itself is not opened.</summary>
        public bool PortOpen()
        {
            lock (_lock)
            {
                _open = Port != null && SerialPort.GetPortNames().Contains(Port);
                return _open;
            }
        }

        public void PortClose()
        {
            lock (_lock)
            {
                _open = false;
            }
        }

        public void RecvBufClear()
        {
        }

        public void SendBufClear()
        {
        }

        /// <summary>
        /// Sends one Modbus RTU request built from the hex-text arguments (szSub is not sent) and
        /// returns the reply one char per byte (address first, CRC included), or "" when no reply
        /// with a good CRC came back within max(1, sRtry) tries.
        /// </summary>
        public string RWcomm(string szAddr, string szSub, string szCmd, string szItem, string szData, int sRtry, string szDtnum, string szBnum)
        {
            lock (_lock)
            {
                if (!_open)
                {
                    throw new InvalidOperationException("The port is not open.");
                }
                byte[] request = BuildRequest(szAddr, szCmd, szItem, szData, szDtnum, szBnum);
                for (int attempt = 0; attempt < Math.Max(1, sRtry); attempt++)
                {
                    byte[] reply = QDMDeviceLine.Exchange(request);
                    if (!QDMDeviceLine.CrcOk(reply))
                    {
                        continue;
                    }
                    if (reply[1] == 0x03)
                    {
                        _lastRead = reply;
                    }
                    var text = new StringBuilder(reply.Length);
                    foreach (byte b in reply)
                    {
                        text.Append((char)b);
                    }
                    return text.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>Register n (1-based) of the last FC03 reply as 4 hex digits, "" if there is none.</summary>
        public string GetNData(object buf, int n)
        {
            lock (_lock)
            {
                if (_lastRead == null || n < 1 || n > _lastRead[2] / 2 || 3 + 2 * n > _lastRead.Length - 2)
                {
                    return string.Empty;
                }
                int value = (_lastRead[1 + 2 * n] << 8) | _lastRead[2 + 2 * n];
                return value.ToString("X4");
            }
        }

        // slave, function, start, then count (FC03), value (FC06) or count, byte count, data (FC10).
        private static byte[] BuildRequest(string szAddr, string szCmd, string szItem, string szData, string szDtnum, string szBnum)
        {
            int fc = Hex(szCmd, "szCmd", 0xFF);
            int start = Hex(szItem, "szItem", 0xFFFF);
            byte[] data = HexBytes(szData ?? string.Empty);
            var frame = new List<byte> { (byte)Hex(szAddr, "szAddr", 0xFF), (byte)fc, (byte)(start >> 8), (byte)start };
            if (fc == 0x06)
            {
                if (data.Length != 2)
                {
                    throw new ArgumentException("FC06 needs one register value (4 hex digits).", "szData");
                }
                frame.AddRange(data);
            }
            else
            {
                int count = Hex(szDtnum, "szDtnum", 0xFFFF);
                frame.Add((byte)(count >> 8));
                frame.Add((byte)count);
                if (fc == 0x10)
                {
                    frame.Add((byte)(string.IsNullOrEmpty(szBnum) ? data.Length : Hex(szBnum, "szBnum", 0xFF)));
                    frame.AddRange(data);
                }
            }
            return QDMDeviceLine.WithCrc(frame);
        }

        private static int Hex(string text, string name, int max)
        {
            int value;
            if (string.IsNullOrEmpty(text) || !int.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value) || value < 0 || value > max)
            {
                throw new ArgumentException("Not a hex number: \"" + text + "\"", name);
            }
            return value;
        }

        private static byte[] HexBytes(string text)
        {
            if (text.Length % 2 != 0)
            {
                throw new ArgumentException("Odd number of hex digits: \"" + text + "\"", "szData");
            }
            var bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)Hex(text.Substring(2 * i, 2), "szData", 0xFF);
            }
            return bytes;
        }
    }
}
