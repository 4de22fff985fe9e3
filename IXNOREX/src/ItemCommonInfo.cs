/*
 * Holds one item's settings in public fields, which the constructor copies from its arguments
 * without any range checks.
 */
namespace IXNOREX
{
    public class ItemCommonInfo
    {
        public ushort nCom;
        public int SetBit;
        public int UnitBit;
        public ushort MaxValue;
        public short MinValue;
        public short Def;

        /// <summary>
        /// The short minimum comes before the ushort maximum here, the reverse of the field order.
        /// </summary>
        public ItemCommonInfo(ushort sznCom, int szSetBit, int szUnitBit, short fMin, ushort fMax, short sDef)
        {
            nCom = sznCom;
            SetBit = szSetBit;
            UnitBit = szUnitBit;
            MinValue = fMin;
            MaxValue = fMax;
            Def = sDef;
        }
    }
}
