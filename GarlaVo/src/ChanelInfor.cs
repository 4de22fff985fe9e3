/*
 * チャネル情報.
 */
namespace GarlaVo
{
    using System;
    using System.Globalization;

    [Serializable]
    public class ChanelInfor
    {
        // Runtime only (private fields are not serialized).
        private bool online = false;
        // Boxed live value, null until SetValue. One reference write, so the logging thread
        // never sees a torn value.
        private object liveValue = null;
        private string valueSampling = "";

        public ChanelInfor()
        {
            ChanelName = "";
            Unit = "";
            DecimalPoint = 0;
            LowLimit = -99999;
            HighLimit = 99999;
            Visible = true;
            logOnly = false;
        }

        public string ChanelName { get; set; }
        public string Unit { get; set; }
        public int DecimalPoint { get; set; }       // 小数点以下の桁数
        public double LowLimit { get; set; }
        public double HighLimit { get; set; }
        public bool Visible { get; set; }
        public bool logOnly { get; set; }           // TRUE：ログのみ（表示しない）

        /// <summary>
        /// Formats with DecimalPoint decimals, invariant culture (e.g. 12.5 with 2 → "12.50"),
        /// so the text is safe in the comma-separated log.
        /// </summary>
        public string MakeText(double value)
        {
            return (value.ToString("F" + DecimalPoint, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// n units of the last digit: n * 10^-DecimalPoint (e.g. 1 with 1 decimal → 0.1).
        /// </summary>
        public double MakeValue(int n)
        {
            return (n / Math.Pow(10, DecimalPoint));
        }

        /// <summary>
        /// The host hands the channel its live value.
        /// </summary>
        public void SetValue(double value)
        {
            this.liveValue = value;
        }

        /// <summary>
        /// Live value formatted by MakeText; "" until SetValue has been called.
        /// </summary>
        public string GetValueToString()
        {
            object current = this.liveValue;
            if (current == null)
            {
                return ("");
            }
            return (MakeText((double)current));
        }

        /// <summary>
        /// Stores the sample just written to the log.
        /// </summary>
        public void SettValueSampling(string value)
        {
            this.valueSampling = value;
        }
        public string GetValueSampling()
        {
            return (this.valueSampling);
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
