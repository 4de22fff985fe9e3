/*
 * グラフ設定（グリッド列番号・入力範囲モード・最大最小データ）.
 */
namespace GarlaVo
{
    using System;

    public static class GraphConfig
    {
        /// <summary>
        /// Column indices of DataGridView1.
        /// </summary>
        public enum CellName
        {
            colOperation = 0,   // 表示 (checkbox)
            colLowaxis = 5,     // 縦軸下限
            colHighaxis = 6,    // 縦軸上限
            colValue = 7,       // 現在値
            colMaxCell = 8,     // 最大値
            colMinCell = 9,     // 最小値
            colAverage = 10,    // 平均値
            colCursors = 11,    // カーソル位置の値
            colUnit = 12,       // 単位
        }
    }

    /// <summary>
    /// Range offered by the keypad when an axis is edited.
    /// </summary>
    public enum LimitMode
    {
        Custom,         // Graph.LowCustomLimit / HighCustomLimit
        FollowChanel,   // ChanelInfor.LowLimit / HighLimit
        GraphAxis,      // GraphChanelInfor.LowAxisLimit / HighAxisLimit (default)
    }

    /// <summary>
    /// Min / max / average of the logged samples, indexed [device, channel].
    /// </summary>
    public class MaxMinData
    {
        public bool[,] valueAxist;      // TRUE：値あり
        public double[,] minValue;
        public double[,] maxValue;
        public double[,] averageSum;
        public int[,] averageCount;
        public double[,] averagevalue;

        /// <summary>
        /// Allocates every array as [devices, chanels], all cleared.
        /// </summary>
        public void Allocate(int devices, int chanels)
        {
            this.minValue = new double[devices, chanels];
            this.maxValue = new double[devices, chanels];
            this.averageSum = new double[devices, chanels];
            this.averageCount = new int[devices, chanels];
            this.averagevalue = new double[devices, chanels];
            // Last: the readers treat a non-null valueAxist as "allocated".
            this.valueAxist = new bool[devices, chanels];
        }
    }
}
