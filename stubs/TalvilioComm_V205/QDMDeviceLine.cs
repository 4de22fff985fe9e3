// A plain stand-in for the QDM devices on the serial line (there is no hardware here).
// Every present device answers Modbus RTU frames (FC03, FC06, FC10) from its own register
// table, which really stores what is written. STDComm hands its request frames to Exchange.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalvilioComm_V205
{
    public static class QDMDeviceLine
    {
        /// <summary>Register 0x0000: the product number the program expects (TaskMgr.QDMPRSNo).</summary>
        public const ushort ProductNumber = 2031;

        /// <summary>Register 0x008E (item 142): the version, 0x0105 = 1.05.</summary>
        public const ushort Version = 0x0105;

        private const int TableSize = 65536;
        private static readonly object _lock = new object();
        private static HashSet<int> _devices;
        private static readonly Dictionary<int, ushort[]> _tables = new Dictionary<int, ushort[]>();

        static QDMDeviceLine()
        {
            Reset();
        }

        /// <summary>
        /// Addresses of the devices that answer. The getter returns a sorted copy; assign a new
        /// list to add or remove devices (a removed device keeps its registers but stays silent).
        /// </summary>
        public static int[] Devices
        {
            get
            {
                lock (_lock)
                {
                    return _devices.OrderBy(a => a).ToArray();
                }
            }
            set
            {
                lock (_lock)
                {
                    _devices = new HashSet<int>(value ?? new int[0]);
                }
            }
        }

        public static ushort GetRegister(int addr, int reg)
        {
            CheckReg(reg);
            lock (_lock)
            {
                return Table(addr)[reg];
            }
        }

        public static void SetRegister(int addr, int reg, ushort value)
        {
            CheckReg(reg);
            lock (_lock)
            {
                Table(addr)[reg] = value;
            }
        }

        /// <summary>
        /// Back to the defaults: devices from QDM_STANDIN_DEVICES (e.g. "1,2,3") or {1, 2},
        /// every register table back to zero plus the identity registers.
        /// </summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _tables.Clear();
                _devices = new HashSet<int>();
                string env = Environment.GetEnvironmentVariable("QDM_STANDIN_DEVICES");
                if (env == null)
                {
                    _devices.Add(1);
                    _devices.Add(2);
                    return;
                }
                foreach (string part in env.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int addr;
                    if (int.TryParse(part.Trim(), out addr))
                    {
                        _devices.Add(addr);
                    }
                }
            }
        }

        /// <summary>
        /// One request frame in, the reply frame out (CRC included), or null when nothing
        /// answers: bad CRC, a frame of the wrong length, or no device at that address.
        /// </summary>
        public static byte[] Exchange(byte[] request)
        {
            if (!CrcOk(request))
            {
                return null;
            }
            int len = request.Length;
            lock (_lock)
            {
                int addr = request[0];
                if (!_devices.Contains(addr))
                {
                    return null;
                }
                byte fc = request[1];
                if (fc != 0x03 && fc != 0x06 && fc != 0x10)
                {
                    return Exception(addr, fc, 0x01);
                }
                if (len < 8)
                {
                    return null;
                }
                int start = (request[2] << 8) | request[3];
                int value = (request[4] << 8) | request[5];
                ushort[] table = Table(addr);
                if (fc == 0x06)
                {
                    if (len != 8)
                    {
                        return null;
                    }
                    table[start] = (ushort)value;
                    return (byte[])request.Clone();
                }
                int count = value;
                if (fc == 0x03)
                {
                    if (len != 8)
                    {
                        return null;
                    }
                    if (count < 1 || count > 125 || start + count > TableSize)
                    {
                        return Exception(addr, fc, 0x02);
                    }
                    var body = new List<byte> { (byte)addr, fc, (byte)(2 * count) };
                    for (int i = 0; i < count; i++)
                    {
                        body.Add((byte)(table[start + i] >> 8));
                        body.Add((byte)(table[start + i] & 0xFF));
                    }
                    return WithCrc(body);
                }
                // FC10: addr, 10, start, count, byte count, data, CRC.
                if (len < 9 || len != 9 + request[6])
                {
                    return null;
                }
                if (count < 1 || count > 123 || start + count > TableSize)
                {
                    return Exception(addr, fc, 0x02);
                }
                if (request[6] != 2 * count)
                {
                    return Exception(addr, fc, 0x03);
                }
                for (int i = 0; i < count; i++)
                {
                    table[start + i] = (ushort)((request[7 + 2 * i] << 8) | request[8 + 2 * i]);
                }
                var reply = new List<byte>();
                for (int i = 0; i < 6; i++)
                {
                    reply.Add(request[i]);
                }
                return WithCrc(reply);
            }
        }

        /// <summary>CRC-16/MODBUS (init 0xFFFF, reflected polynomial 0xA001) of the first count bytes.</summary>
        public static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>True for a frame of at least 4 bytes whose last two bytes are its CRC (low byte first).</summary>
        public static bool CrcOk(byte[] frame)
        {
            if (frame == null || frame.Length < 4)
            {
                return false;
            }
            ushort crc = Crc16(frame, frame.Length - 2);
            return frame[frame.Length - 2] == (byte)(crc & 0xFF) && frame[frame.Length - 1] == (byte)(crc >> 8);
        }

        /// <summary>Appends the CRC (low byte first) to a frame.</summary>
        public static byte[] WithCrc(IList<byte> frame)
        {
            var result = new byte[frame.Count + 2];
            frame.CopyTo(result, 0);
            ushort crc = Crc16(result, frame.Count);
            result[frame.Count] = (byte)(crc & 0xFF);
            result[frame.Count + 1] = (byte)(crc >> 8);
            return result;
        }

        private static byte[] Exception(int addr, byte fc, byte code)
        {
            return WithCrc(new[] { (byte)addr, (byte)(fc | 0x80), code });
        }

        // Caller holds _lock. A table is made on first use: zero except the identity registers.
        private static ushort[] Table(int addr)
        {
            ushort[] table;
            if (!_tables.TryGetValue(addr, out table))
            {
                table = new ushort[TableSize];
                table[0x0000] = ProductNumber;
                table[0x008E] = Version;
                _tables[addr] = table;
            }
            return table;
        }

        private static void CheckReg(int reg)
        {
            if (reg < 0 || reg >= TableSize)
            {
                throw new ArgumentOutOfRangeException("reg");
            }
        }
    }
}
