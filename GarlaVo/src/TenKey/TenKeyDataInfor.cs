/*
 * テンキー入力データ.
 */
namespace GarlaVo.TenKey
{
    using System;

    /// <summary>
    /// Display mode of the keypad value.
    /// </summary>
    public enum EDispMode
    {
        Decimal = 0,    // DecimalPoint 桁で表示
        Integer = 1,    // 整数（小数点なし）
    }

    public class TenKeyDataInfor
    {
        public TenKeyDataInfor()
        {
            Title = "";
            DispMpde = EDispMode.Decimal;
            Unit = "";
        }
        public string Title { get; set; }           // 空でなければフォームのタイトル
        public EDispMode DispMpde { get; set; }
        public int DecimalPoint { get; set; }       // 小数点以下の桁数
        public string Unit { get; set; }
        public double CurrentValue { get; set; }    // 現在値
        public double LowLimit { get; set; }        // 入力範囲（下限）
        public double HighLimit { get; set; }       // 入力範囲（上限）
        public double NewValue { get; set; }        // 確定値
        public int Tag1 { get; set; }               // 呼出し側の任意データ
        public int Tag2 { get; set; }
    }

    public class SettingChangeEventArgs : EventArgs
    {
        public SettingChangeEventArgs(bool resultOk, TenKeyDataInfor dataInfor)
        {
            this.ResultOk = resultOk;
            this.dataInfor = dataInfor;
        }
        public bool ResultOk { get; set; }
        public TenKeyDataInfor dataInfor { get; set; }
    }
}
