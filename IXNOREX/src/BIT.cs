/*
 * Sixteen ushort constants, B0 to B15, each set exactly one bit of a 16-bit word, from 0x0001 for
 * bit 0 up to 0x8000 for bit 15, for building and testing masks with bitwise operators.
 */
namespace IXNOREX
{
    public class BIT
    {
        /// <summary>
        /// 0000 0000 0000 0001を表すビットシフト
        /// </summary>
        public const ushort B0 = 0x0001;
        public const ushort B1 = 0x0002;
        public const ushort B2 = 0x0004;
        public const ushort B3 = 0x0008;
        public const ushort B4 = 0x0010;
        public const ushort B5 = 0x0020;
        public const ushort B6 = 0x0040;
        public const ushort B7 = 0x0080;
        public const ushort B8 = 0x0100;
        public const ushort B9 = 0x0200;
        public const ushort B10 = 0x0400;
        public const ushort B11 = 0x0800;
        public const ushort B12 = 0x1000;
        public const ushort B13 = 0x2000;
        public const ushort B14 = 0x4000;
        /// <summary>
        /// 0x8000 is the top bit; it fits in a ushort but is negative if cast to short.
        /// </summary>
        public const ushort B15 = 0x8000;
    }
}
