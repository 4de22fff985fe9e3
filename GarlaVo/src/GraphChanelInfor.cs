/*
 * グラフチャネル情報（1トレース）.
 */
namespace GarlaVo
{
    using System;
    using System.Drawing;

    [Serializable]
    public class GraphChanelInfor
    {
        public GraphChanelInfor()
        {
            DeviceSelected = 0;
            ChanelSelected = 0;
            DisplayEnable = true;
            RGBColor = Color.Blue.ToArgb();
            LowAxis = 0;
            HighAxis = 100;
            LowAxisLimit = -99999;
            HighAxisLimit = 99999;
        }

        public int DeviceSelected { get; set; }     // DeviceInforList のインデックス
        public int ChanelSelected { get; set; }     // ChanelInforList のインデックス
        public bool DisplayEnable { get; set; }     // TRUE：グラフ表示
        public int RGBColor { get; set; }           // ペン色 (ARGB)
        public double LowAxis { get; set; }         // 縦軸下限
        public double HighAxis { get; set; }        // 縦軸上限
        public double LowAxisLimit { get; set; }    // 縦軸下限の入力範囲
        public double HighAxisLimit { get; set; }   // 縦軸上限の入力範囲

        public Color GetRBGColor()
        {
            return (Color.FromArgb(RGBColor));
        }
    }
}
