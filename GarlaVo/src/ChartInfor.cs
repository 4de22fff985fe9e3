/*
 * グラフ情報.
 */
namespace GarlaVo
{
    using System;

    /// <summary>
    /// Holds the chart's display settings and time window. It is stored inside SystemParameter. The
    /// time queries go through GetStartDate and GetEndDate, which read the StartTimes and EndTimes
    /// slot chosen by ChartMode.
    /// </summary>
    [Serializable]
    public class ChartInfor
    {
        /// <summary>
        /// These values double as indexes into StartTimes and EndTimes, and MAX_MODE_NUMBER is the
        /// array length, so ChartMode must stay within 0 to 2.
        /// </summary>
        public static class CHART_MODE
        {
            public const int AUTO_MODE = 0;
            public const int HOURS_MODE = 1;
            public const int DAY_MODE = 2;
            public const int MAX_MODE_NUMBER = 3;
        }

        /// <summary>
        /// This is the unit of SampleTime: GetSampleTime multiplies it by 60 for Minute and uses it
        /// as seconds for Second. SetSampleMode maps any integer other than Second's value to
        /// Minute.
        /// </summary>
        public enum sampleMode
        {
            Minute,
            Second
        }

        public ChartInfor()
        {
            DateTime NowDateTime = DateTime.Now;
            // Midnight of the current local day, used as the start of both the hour and day
            // windows.
            DateTime today_st = new DateTime(NowDateTime.Year , NowDateTime.Month, NowDateTime.Day);
            
            this.SampleMode = sampleMode.Minute;
            this.SampleTimeMin = 1;
            this.SampleTimeMax = 60;
            this.SampleTime = this.SampleTimeMin;
            this.BackColor = System.Drawing.Color.White.ToArgb();
            this.XAxisGridColor = System.Drawing.Pens.Silver.Color.ToArgb();
            this.YAxisGridColor = this.XAxisGridColor;

            this.ChartMode = CHART_MODE.AUTO_MODE;

            

            // The arrays are sized by the mode count; the constructor fills only the HOURS and DAY
            // slots, so the AUTO slot keeps zero ticks.
            this.StartTimes = new long[ CHART_MODE.MAX_MODE_NUMBER] ;
            this.EndTimes   = new long[CHART_MODE.MAX_MODE_NUMBER];
            this.SelectedDay = today_st.Ticks;
            this.StartTimes[CHART_MODE.HOURS_MODE] = today_st.Ticks;
            // For HOURS only the time of day of these ticks is used, and both are midnight here,
            // so GetEndDate's rollover turns this into a full 24-hour span on SelectedDay.
            this.EndTimes[CHART_MODE.HOURS_MODE] = today_st.Ticks + TimeSpan.TicksPerDay;
            this.StartTimes[CHART_MODE.DAY_MODE] = today_st.Ticks;
            // The DAY end is today plus seven days, and GetEndDate adds one more day, so the
            // default DAY window spans eight days.
            this.EndTimes[CHART_MODE.DAY_MODE] = today_st.Ticks + TimeSpan.TicksPerDay * 7;
            // One hour expressed in ticks, 36,000,000,000.
            this.AutoModeAsPeriod = TimeSpan.TicksPerHour;
            this.CursorsVisible = true;
            this.XAxisMaxGrids = 48;
            this.YAxisMaxGrids = 22;

            this.PenWidth = 1;
            this.XAxisDisplay = true;
            this.YAxisDisplay = true;
            if (ChartMode == CHART_MODE.DAY_MODE)
            {
                this.XAxisGrids = 7; // labels;
            }
            else
            {
                this.XAxisGrids = 12; // labels;
            }
            this.YAxisGrids    = 10; // labels;
            // Upper bound on graph channel entries, enforced by AddGraphChanel and
            // VerifyParameter.
            GraphChanelMax = 95;
        }
        public sampleMode   SampleMode { get; set; }
        public int  SampleTimeMin       { get; set; }  
        public int  SampleTimeMax       { get; set; }  
        public int SampleTime    { get; set; }
        /// <summary>
        /// Colors are kept as 32-bit ARGB integers rather than as Color values.
        /// </summary>
        public int BackColor    { get; set; }
        public int XAxisGridColor { get; set; }
        public int YAxisGridColor { get; set; }

        public int ChartMode { get; set; }          // 0:AUTO. 　1:HOURS.　2:DAY.

        public long[] StartTimes { get; set; }       // モード毎の開始時刻
        public long[] EndTimes { get; set; }         // モード毎の終了時刻

        public Int64 AutoModeAsPeriod { get; set; }

        public Int64 SelectedDay { get; set; }          // HOURS用 選択日

        public int PenWidth          { get; set; }      // X軸プロットに対するペンの太さ
        public int XAxisGrids        { get; set; }      // X軸の見出し個数
        public int YAxisGrids        { get; set; }      // Y軸の見出し個数
        public bool XAxisDisplay     { get; set; }      // TRUE：Xラベルの表示 FALSE：非表示
        public bool YAxisDisplay     { get; set; }      // TRUE：Yラベルの表示 FALSE：非表示
        public bool CursorsVisible   { get; set; }      // TRUE：カーソルダイアログの表示有 FALSE：非表示
        public int GraphChanelSelectedIndex { get; set; }  //　カーソル対象のグラフチャネル
        public byte XAxisMaxGrids     { get; set; }
        public byte YAxisMaxGrids     { get; set; }
        public int GraphChanelMax { get; set; }
        /*
         * ペン数
         */
        public long GetPenCount()
        {
            // Counts sample intervals in the window by dividing window ticks by ticks per sample.
            // A 24-hour window with a 1-minute sample gives 864,000,000,000 / 600,000,000 = 1440,
            // and the integer division drops any partial interval.
            return (GetChartTime() / (TimeSpan.TicksPerSecond * GetSampleTime()));
        }

        public double GetPenLength(int chartLength)
        {
            // Gives the length on chartLength of one sample interval, computed in double so
            // fractional widths survive. A 60 s sample over a 24-hour window on 1440 units gives
            // 600,000,000 × 1440 / 864,000,000,000 = 1.0.
            double penLength = TimeSpan.TicksPerSecond * (double)GetSampleTime();
            penLength *= chartLength;
            penLength /= GetChartTime();

            return (penLength);
        }
        /// <summary>
        /// Maps a tick count linearly onto chartLength by the same ratio as GetPenLength, so a
        /// value equal to half of GetChartTime lands at chartLength / 2.
        /// </summary>
        public double GetPenXAxisPoint(int chartLength,long time)
        {
            double position = time;
            position *= chartLength;
            position /= GetChartTime();

            return (position);
        }

        /// <summary>
        /// グラフ領域内の時間長。
        /// </summary>
        /// <returns></returns>
        public long GetChartTime()
        {
            return (GetEndDate().Ticks - GetStartDate().Ticks);
        }

        public int GetChartTimeAsDays()
        {
            // Counts calendar-day boundaries between start and end. In HOURS mode, 09:00 to 09:00
            // the next day gives 1, plus one here for 2 days touched. In DAY mode the end already
            // carries GetEndDate's extra day, so a start of day D and a stored end of D+6 gives 7
            // with no increment.
            long days = this.DateTimeCompare(this.GetEndDate(), this.GetStartDate(), TimeSpan.TicksPerDay);

            if (ChartMode != CHART_MODE.DAY_MODE)
            {
                days++;
            }

            return ((int)days);
        }

        public int GetChartTimeToNowAsDays()
        {
            // Counts days from the start's day to today inclusive. Starting today gives 0 + 1 = 1,
            // while a start two days in the future gives -1, which is clamped to 0.
            int days = (int)this.DateTimeCompare(System.DateTime.Now, this.GetStartDate(), TimeSpan.TicksPerDay) + 1;
            if (days < 0)
            {
                days = 0;
            }

            return (days);
        }

        public bool NowIsInChartTime()
        {
            DateTime now = System.DateTime.Now;

            // Both bounds are inclusive, so the exact end instant still counts as inside.
            if ((DateTime.Compare(now, this.GetStartDate()) >= 0) &&
                (DateTime.Compare(now, this.GetEndDate()) <= 0))
            {
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// Same inclusive test, run against the given instant instead of the clock.
        /// </summary>
        public bool NowIsInChartTime(DateTime nowDate)
        {
            if ((DateTime.Compare(nowDate, this.GetStartDate()) >= 0) &&
                (DateTime.Compare(nowDate, this.GetEndDate()) <= 0))
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// グラフ開始時刻
        /// </summary>
        /// <returns></returns>
        public DateTime GetStartDate()
        {
            DateTime tmpStart;
            // In HOURS mode the date comes from SelectedDay, and only hour, minute and second come
            // from the stored start. Changing the day therefore moves the window without touching
            // the stored times, and sub-second parts are dropped.
            if (this.ChartMode == CHART_MODE.HOURS_MODE)
            {
                DateTime day = new DateTime(this.SelectedDay);
                DateTime time = new DateTime(this.StartTimes[this.ChartMode]);
                tmpStart = new DateTime(day.Year, day.Month, day.Day, time.Hour, time.Minute, time.Second);
            }
            else
            {
                // AUTO and DAY use the stored ticks as a full date and time.
                tmpStart = new DateTime(this.StartTimes[this.ChartMode]);
            }
            return (tmpStart);
        }

        /// <summary>
        /// グラフ終了時刻
        /// </summary>
        /// <returns></returns>
        public DateTime GetEndDate()
        {
            DateTime tmpEnd;
            if (this.ChartMode == CHART_MODE.HOURS_MODE)
            {
                DateTime day = new DateTime(this.SelectedDay);
                DateTime time = new DateTime(this.EndTimes[this.ChartMode]);
                tmpEnd = new DateTime(day.Year, day.Month, day.Day, time.Hour, time.Minute, time.Second);

                // An end time of day at or before the start, such as 22:00 to 06:00, means the
                // window crosses midnight, so the end moves to the next day. Equal times give a
                // 24-hour window.
                if (DateTime.Compare(GetStartDate(), tmpEnd) >= 0)
                {
                    tmpEnd = tmpEnd.AddDays(1);
                }
            }
            else if (this.ChartMode == CHART_MODE.DAY_MODE)
            {
                // DAY mode treats the stored end as an inclusive day, so the window ends one day
                // after it.
                tmpEnd = new DateTime(this.EndTimes[this.ChartMode] + TimeSpan.TicksPerDay);
            }
            else
            {
                tmpEnd = new DateTime(this.EndTimes[this.ChartMode]);
            }
            return (tmpEnd);
        }
        
        /// <summary>
        /// チャートのサンプリング周期(sec)
        /// </summary>
        /// <returns></returns>
        public int GetSampleTime()
        {
            // Returns the period in seconds: Minute mode with SampleTime 5 gives 300, and Second
            // mode with 5 gives 5.
            int sampleTime = (this.SampleMode == sampleMode.Second) ? this.SampleTime : this.SampleTime * 60; 

            // Zero or negative settings become 1, so the divisions by this period in GetPenCount
            // and GetPenLength never see zero.
            if (sampleTime < 1)
            {
                sampleTime = 1;
            }
            return (sampleTime);
        }

        private long DateTimeCompare(DateTime t1, DateTime t2 , long offset)
        {
            long T1 = t1.Ticks;
            long T2 = t2.Ticks;

            // Both instants are floored to a multiple of offset before subtracting. With an offset
            // of one day, 00:01 on the 2nd minus 23:59 on the 1st counts as 1, while two times on
            // the same day count as 0.
            T1 -= (T1 % offset);
            T2 -= (T2 % offset);

            return ((T1 - T2) / offset);
        }

        /// <summary>
        /// Returns the enum's integer value, 0 for Minute and 1 for Second.
        /// </summary>
        public int   GetSampleMode()
        {
            if (this.SampleMode == sampleMode.Second)
            {
                return ((int)sampleMode.Second);
            }
            return ((int)sampleMode.Minute);
        }
        public void  SetSampleMode(int val)
        {
            if (val == (int)sampleMode.Second)
            {
                this.SampleMode = sampleMode.Second;
            }
            else
            {
                this.SampleMode = sampleMode.Minute;
            }
        }
    }
}
