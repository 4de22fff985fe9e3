/*
 * Drives the Graph control from a periodic timer: each tick writes every graph chanel row's
 * current, min, max, average, axis and unit text into DataGridView1, then, while
 * flgTimerUpdateRunning is false, rebuilds the left, right and X axis label controls, redraws or
 * extends the chart and saves settings, each only when its request flag is set. The grid, button,
 * combo box and date picker handlers mostly change values in MyGraphSystemInfor and raise those
 * flags (flgLeftAxisLabelUpdate, flgXAxisLabelUpdate, flgChartReLoad, flgXMLFileSave and others)
 * instead of doing the work, so their effect appears on a later tick. paintimage draws into bmap1
 * from chartLogData, paintimage_online appends the latest sample to chartLogData, and
 * picture_MouseMove reads it for the cursor readouts; all three use chartLogData while holding
 * chartLogDataLock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.Linq;
using System.Xml.Serialization;
using GarlaVo.TenKey;

namespace GarlaVo
{
    /// <summary>
    /// Thư viện cho phép tạo biểu đồ dựa trên thư viện .Net Framework.
    /// </summary>
    public partial class Graph : System.Windows.Forms.UserControl
    {
        #region EVENTS
        /// <summary>
        /// Xử lý dữ liệu và hiển thị thời gian thực.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Any exception in the tick is written to the console and the rest of that tick is
            // skipped; request flags that were already cleared before the throw are not set again
            // here.
            try
            {
                // Set only in DAY_MODE when the X labels carry a second line with the day number;
                // the X-axis block later uses it to trim that second line from labels at or left
                // of labelHoursModeOfDay's right edge.
                bool flgHighGrids = false;
                // Grid row index and GraphChanelInforList index are used as the same number, so
                // the grid's rows are expected to follow the list order one to one.
                for (int row = 0; row < MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count; row++)
                {
                    ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;

                    GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[row];
                    // DeviceSelected and ChanelSelected are used as list indices into
                    // DeviceInforList and that device's ChanelInforList.
                    DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected];
                    ChanelInfor chanelInfor = deviceInfor.ChanelInforList[graphChanelInfor.ChanelSelected];
                    String currentValueString = "";
                    String allLogMinData = "";
                    String allLogMaxData = "";
                    String averageValueString = "";
                    String unitString = "";
                    String lowaxisString = "";
                    String highaxisString = "";

                    // Hiển thị nội dung
                    if (graphChanelInfor.DisplayEnable == true)
                    {
                        // In an update cycle the current value comes from GetValueSampling; it is
                        // left blank when the whole system is offline, when the device is online
                        // but this chanel is not, or when the present time is outside the chart
                        // window.
                        if (ValueUpdateCycle == true)
                        {

                            if (MyGraphSystemInfor.Online == false || (deviceInfor.GetOnline() == true && chanelInfor.GetOnline() == false)
                                || chartInfor.NowIsInChartTime() == false)
                            {
                                currentValueString = "";
                            }
                            else
                            {
                                currentValueString = chanelInfor.GetValueSampling();
                            }
                        }

                        // Min, max and average texts are filled only where valueAxist marks the
                        // [device, chanel] pair; otherwise they stay empty strings and blank the
                        // cells below.
                        if (maxMinData.valueAxist != null && maxMinData.valueAxist[graphChanelInfor.DeviceSelected, graphChanelInfor.ChanelSelected] == true)
                        {
                            if (maxMinData.minValue != null && maxMinData.valueAxist != null)
                                allLogMinData = chanelInfor.MakeText(maxMinData.minValue[graphChanelInfor.DeviceSelected, graphChanelInfor.ChanelSelected]);
                            if (maxMinData.maxValue != null)
                                allLogMaxData = chanelInfor.MakeText(maxMinData.maxValue[graphChanelInfor.DeviceSelected, graphChanelInfor.ChanelSelected]);
                            if (maxMinData.averagevalue != null)
                                averageValueString = chanelInfor.MakeText(maxMinData.averagevalue[graphChanelInfor.DeviceSelected, graphChanelInfor.ChanelSelected]);
                        }
                    }
                    else
                    {
                        //Hiển thị giá trị trung bình của chanel trong 10 phút neu ngung hien thi tren bieu do
                        DataGridView1[(int)GraphConfig.CellName.colAverage + 1, row].Value = "";
                    }

                    // Khi online nhung khong update,cho phep giu nguyen gia tri moi nhat
                    if (ValueUpdateCycle == false && MyGraphSystemInfor.Online && deviceInfor.GetOnline() && chanelInfor.GetOnline())
                    {
                        // Outside an update cycle this replaces the value with the latest one from
                        // GetValueToString while system, device and chanel are all online; this
                        // runs whether or not the row's display is enabled.
                        currentValueString = chanelInfor.GetValueToString();
                    }

                    unitString = chanelInfor.Unit;
                    lowaxisString = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                    highaxisString = chanelInfor.MakeText(graphChanelInfor.HighAxis);

                    // For logOnly chanels the value, min, max and average cells are always
                    // blanked; the axis and unit cells below are written for every row regardless.
                    if (chanelInfor.logOnly == false)
                    {
                        DataGridView1[(int)GraphConfig.CellName.colValue, row].Value = currentValueString;
                        DataGridView1[(int)GraphConfig.CellName.colMinCell, row].Value = allLogMinData;
                        DataGridView1[(int)GraphConfig.CellName.colMaxCell, row].Value = allLogMaxData;
                        DataGridView1[(int)GraphConfig.CellName.colAverage, row].Value = averageValueString;

                    }
                    else
                    {
                        DataGridView1[(int)GraphConfig.CellName.colValue, row].Value = "";
                        DataGridView1[(int)GraphConfig.CellName.colMinCell, row].Value = "";
                        DataGridView1[(int)GraphConfig.CellName.colMaxCell, row].Value = "";
                        DataGridView1[(int)GraphConfig.CellName.colAverage, row].Value = "";
                    }

                    DataGridView1[(int)GraphConfig.CellName.colLowaxis, row].Value = lowaxisString;
                    DataGridView1[(int)GraphConfig.CellName.colHighaxis, row].Value = highaxisString;
                    DataGridView1[(int)GraphConfig.CellName.colUnit, row].Value = unitString;

                }

                //Hiển thị nhãn cho trục tung
                if (flgTimerUpdateRunning == false)
                {
                    // Clamped to the last row when the stored index runs past the list; an empty
                    // list gives -1, which skips the left-axis rebuild.
                    int leftAxisIndex = MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex;
                    if (leftAxisIndex >= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                    {
                        leftAxisIndex = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count - 1;
                    }

                    //TRỤC TUNG 左
                    if (flgLeftAxisLabelUpdate == true && leftAxisIndex >= 0)
                    {
                        // Cleared before rebuilding so one request produces one rebuild; the flag
                        // is raised again by handlers such as RowEnter, the Y grid combo box or a
                        // resize.
                        flgLeftAxisLabelUpdate = false;
                        GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[leftAxisIndex];
                        ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelInforList[graphChanelInfor.ChanelSelected];

                        labelLeftAxisUnit.Text = chanelInfor.Unit;
                        labelLeftAxisUnit.Size = TextRenderer.MeasureText(labelLeftAxisUnit.Text, labelLeftAxisUnit.Font);
                        // The unit label is placed so its right edge is 5 pixels left of the
                        // chart.
                        labelLeftAxisUnit.Left = pictureBox1.Left - (labelLeftAxisUnit.Width + 5);

                        ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                        String fmt = "";

                        //Dòng
                        if (labelLeftAxisGrids != null)
                        {
                            if (labelLeftAxisGrids.Count > 0)
                            {

                                // Every previous label is taken off the parent and disposed before
                                // new ones are made, so each rebuild leaves exactly YAxisGrids + 1
                                // labels in the list.
                                do
                                {
                                    Label label = labelLeftAxisGrids[0];
                                    labelLeftAxisGrids.RemoveAt(0);
                                    pictureBox1.Parent.Controls.Remove(label);
                                    label.Dispose();
                                }
                                while (labelLeftAxisGrids.Count > 0);
                            }
                        }
                        else
                        {
                            labelLeftAxisGrids = new List<Label>();
                        }

                        // dif is the value step per grid line. Example: LowAxis 0, HighAxis 100,
                        // YAxisGrids 5 gives dif 20 and labels 0, 20, 40, 60, 80, 100; the two
                        // ends take LowAxis and HighAxis directly rather than LowAxis + i × dif.
                        double dif = graphChanelInfor.HighAxis - graphChanelInfor.LowAxis;
                        dif /= chartInfor.YAxisGrids;

                        for (int i = 0; i <= chartInfor.YAxisGrids; i++)
                        {
                            Label label = new Label();
                            label.AutoSize = false;
                            label.Font = labelLeftAxisUnit.Font;
                            label.TextAlign = ContentAlignment.MiddleRight;

                            if (i == 0)
                            {
                                fmt = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                            }
                            else if (i == chartInfor.YAxisGrids)
                            {
                                fmt = chanelInfor.MakeText(graphChanelInfor.HighAxis);
                            }
                            else
                            {
                                fmt = chanelInfor.MakeText(graphChanelInfor.LowAxis + (i * dif));
                            }
                            label.Text = fmt;
                            Size sz = TextRenderer.MeasureText(label.Text, label.Font);
                            // Each label is centred vertically on its grid line, i = 0 at the
                            // chart's bottom edge and i = YAxisGrids at its top. Example: Top 10,
                            // Height 300, 5 grids, i = 2, text height 14 gives 310 − 120 − 7 =
                            // 183.
                            label.Top = (pictureBox1.Top + pictureBox1.Height) - (i * pictureBox1.Height / chartInfor.YAxisGrids) - (sz.Height / 2);
                            label.Size = sz;
                            label.Left = pictureBox1.Left - (label.Width + 5);
                            pictureBox1.Parent.Controls.Add(label);
                            labelLeftAxisGrids.Add(label);
                        }

                        // Only the first and last label texts are measured; the wider of the two
                        // is taken as the width the labels need.
                        int nw = TextRenderer.MeasureText(labelLeftAxisGrids[0].Text, labelLeftAxisGrids[0].Font).Width;
                        int nw2 = TextRenderer.MeasureText(labelLeftAxisGrids[chartInfor.YAxisGrids].Text,
                            labelLeftAxisGrids[chartInfor.YAxisGrids].Font).Width;
                        if (nw < nw2)
                        {
                            nw = nw2;
                        }

                        // na is the room between the group box's left edge and the chart, less 2
                        // pixels. Example: na 40 and nw 52 give nd −12, so every label is narrowed
                        // by 12 and moved to end 1 pixel left of the chart.
                        int na = pictureBox1.Left - groupBoxMainGraph.Left - 2;
                        if (nw > na)
                        {
                            int nd = na - nw;
                            foreach (Label labelGrid in labelLeftAxisGrids)
                            {
                                labelGrid.Width += nd;
                                labelGrid.Left = pictureBox1.Left - (labelGrid.Width + 1);
                            }
                        }

                        // nh is the height all gaps need at label height + 1 each; hratio compares
                        // it with the chart height. Example: labels 15 high, 20 grids, chart 128
                        // high gives nh 320 and hratio 2.5.
                        int nh = (labelLeftAxisGrids[0].Height + 1) * (chartInfor.YAxisGrids);
                        double hratio = nh;
                        hratio /= pictureBox1.Height;
                        if (hratio > 1)
                        {
                            int hcnt = 0;
                            // The loop counts how many times the ratio, stepped down by 1, is
                            // still above 1: 2.5 gives hcnt 2, so only labels with i % 3 == 0 stay
                            // visible. Index YAxisGrids, the top label, is outside the loop and
                            // keeps its visibility.
                            while (hratio-- > 1)
                            {
                                hcnt += 1;
                            }

                            for (int i = 0; i < chartInfor.YAxisGrids; i++)
                            {
                                if ((i % (hcnt + 1)) > 0)
                                {
                                    labelLeftAxisGrids[i].Visible = false;
                                }
                                else
                                {
                                    labelLeftAxisGrids[i].Visible = true;
                                }
                            }
                        }
                    }


                    //TRỤC TUNG 右
                    if (rightAxisAutoDisplay >= MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count)
                    {
                        // rightAxisAutoDisplay is clamped to the last row; with an empty list it
                        // becomes -1 and the else branch below removes the right-axis labels.
                        rightAxisAutoDisplay = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList.Count - 1;
                    }
                    if (rightAxisAutoDisplay >= 0)
                    {
                        if (flgRightAxisLabelUpdate == true)
                        {
                            flgRightAxisLabelUpdate = false;
                            GraphChanelInfor graphChanelInfor =
                            MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[rightAxisAutoDisplay];
                            ChanelInfor chanelInfor =
                                MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected]
                                .ChanelInforList[graphChanelInfor.ChanelSelected];


                            labelRightAxisUnit.Text = chanelInfor.Unit;
                            labelRightAxisUnit.Size = TextRenderer.MeasureText(labelRightAxisUnit.Text, labelRightAxisUnit.Font);

                            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                            String fmt = "";

                            //Dòng
                            if (labelRightAxisGrids != null)
                            {
                                if (labelRightAxisGrids.Count > 0)
                                {

                                    do
                                    {
                                        Label label = labelRightAxisGrids[0];
                                        labelRightAxisGrids.RemoveAt(0);
                                        pictureBox1.Parent.Controls.Remove(label);
                                        label.Dispose();
                                    }
                                    while (labelRightAxisGrids.Count > 0);
                                }
                            }
                            else
                            {
                                labelRightAxisGrids = new List<Label>();
                            }

                            double dif = graphChanelInfor.HighAxis - graphChanelInfor.LowAxis;
                            dif /= chartInfor.YAxisGrids;

                            for (int i = 0; i <= chartInfor.YAxisGrids; i++)
                            {
                                Label label = new Label();
                                label.AutoSize = false;
                                label.Font = labelRightAxisUnit.Font;
                                label.TextAlign = ContentAlignment.MiddleRight;

                                if (i == 0)
                                {
                                    fmt = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                                }
                                else if (i == chartInfor.YAxisGrids)
                                {
                                    fmt = chanelInfor.MakeText(graphChanelInfor.HighAxis);
                                }
                                else
                                {
                                    fmt = chanelInfor.MakeText(graphChanelInfor.LowAxis + (i * dif));
                                }
                                label.Text = fmt;
                                Size sz = TextRenderer.MeasureText(label.Text, label.Font);
                                label.Size = sz;

                                // The longer of the high and low label texts, by character count,
                                // and the high text are both measured; the larger width sets the
                                // column every right label is aligned to.
                                string highLabelText = chanelInfor.MakeText(graphChanelInfor.HighAxis);
                                string lowLabelText = chanelInfor.MakeText(graphChanelInfor.LowAxis);
                                if (highLabelText.Length < lowLabelText.Length)
                                {
                                    highLabelText = lowLabelText;
                                }
                                int n1 = (TextRenderer.MeasureText(highLabelText,
                                        label.Font)).Width;
                                int n2 = TextRenderer.MeasureText(
                                    chanelInfor.MakeText(graphChanelInfor.HighAxis), label.Font).Width;

                                int nw = Math.Max(n1, n2);

                                // na is the room from the chart's right edge to the group box's
                                // right edge, less 10 pixels. When the labels need more, each is
                                // narrowed by the excess and the column width is capped at na.
                                int na = ((groupBoxMainGraph.Left + groupBoxMainGraph.Width) - (pictureBox1.Left + pictureBox1.Width)) - 10;
                                if (nw > na)
                                {
                                    label.Width -= nw - na;
                                    nw = na;
                                }
                                // The label's right edge lands at chart right + 5 + nw, so all
                                // right-axis labels share one right edge whatever their own width.
                                label.Left = (pictureBox1.Left + pictureBox1.Width) + 5 + nw - label.Width;

                                label.Top = (pictureBox1.Top + pictureBox1.Height) - (i * pictureBox1.Height / chartInfor.YAxisGrids) - (sz.Height / 2);
                                pictureBox1.Parent.Controls.Add(label);
                                labelRightAxisGrids.Add(label);
                            }

                            int nh = (labelRightAxisGrids[0].Height + 1) * (chartInfor.YAxisGrids);
                            double hratio = nh;
                            hratio /= pictureBox1.Height;
                            if (hratio > 1)
                            {
                                int hcnt = 0;
                                while (hratio-- > 1)
                                {
                                    hcnt += 1;
                                }

                                for (int i = 0; i < chartInfor.YAxisGrids; i++)
                                {
                                    if ((i % (hcnt + 1)) > 0)
                                    {
                                        labelRightAxisGrids[i].Visible = false;
                                    }
                                    else
                                    {
                                        labelRightAxisGrids[i].Visible = true;
                                    }
                                }
                            }

                            // The unit label is right-aligned to the bottom grid label.
                            labelRightAxisUnit.Left = (labelRightAxisGrids[0].Left + labelRightAxisGrids[0].Width) - labelRightAxisUnit.Width;
                        }
                    }
                    else
                    {
                        // With no row to show on the right axis the pending request is dropped,
                        // the unit text is cleared and all right labels are disposed.
                        flgRightAxisLabelUpdate = false;
                        labelRightAxisUnit.Text = "";
                        if (labelRightAxisGrids != null)
                        {
                            if (labelRightAxisGrids.Count > 0)
                            {
                                do
                                {
                                    Label label = labelRightAxisGrids[0];
                                    labelRightAxisGrids.RemoveAt(0);
                                    pictureBox1.Parent.Controls.Remove(label);
                                    label.Dispose();
                                }
                                while (labelRightAxisGrids.Count > 0);
                            }
                        }
                    }

                    //Hiển thị nhãn tại các mức chia độ trên trục hoành
                    if (MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex >= 0)
                    {
                        // X labels depend only on the chart window, but they are built only while
                        // a graph chanel is selected; a negative index removes them in the else
                        // branch.
                        if (flgXAxisLabelUpdate == true)
                        {
                            flgXAxisLabelUpdate = false;
                            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
                            double dif = 0d;//For GraphMode
                            // The span in ticks between the window's start and end; after division
                            // by XAxisGrids it becomes the time step between labels. Example: a
                            // 6-hour window with 6 grids gives one hour, 36,000,000,000 ticks.
                            long startLong = chartInfor.GetStartDate().Ticks, endLong = chartInfor.GetEndDate().Ticks;
                            dif = endLong - startLong;

                            if (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE)
                            {
                                // These texts are defaults; the per-label code below sets
                                // labelXAxisUnit again for the mode in use, and the first label
                                // writes its date into labelHoursModeOfDay.
                                labelXAxisUnit.Text = Properties.Resources.uiTxtLabelDay;
                                labelHoursModeOfDay.Text = "";
                            }
                            else if (chartInfor.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
                            {
                                labelXAxisUnit.Text = Properties.Resources.uiTxtLabelHours;
                                labelHoursModeOfDay.Text = "";
                            }
                            else
                            {
                                labelXAxisUnit.Text = Properties.Resources.uiTxtLabelHours;
                                labelHoursModeOfDay.Text = "";
                            }

                            if (labelXAxisGrids != null)
                            {
                                if (labelXAxisGrids.Count > 0)
                                {
                                    do
                                    {
                                        Label label = labelXAxisGrids[0];
                                        labelXAxisGrids.RemoveAt(0);
                                        pictureBox1.Parent.Controls.Remove(label);
                                        label.Dispose();
                                    }
                                    while (labelXAxisGrids.Count > 0);
                                }
                            }
                            else
                            {
                                labelXAxisGrids = new List<Label>();
                            }

                            dif /= chartInfor.XAxisGrids;
                            String maxLenString = "";

                            for (int i = 0; i <= chartInfor.XAxisGrids; i++)
                            {
                                Label label = new Label();
                                label.Font = labelXAxisUnit.Font;
                                
                                label.AutoSize = false;
                                label.Font = labelXAxisUnit.Font;
                                // Every X label shares the unit label's top, so they sit on one
                                // row under the chart.
                                label.Top = labelXAxisUnit.Top;
                                label.TextAlign = ContentAlignment.TopLeft;

                                DateTime dt;
                                if (i == 0)
                                {
                                    dt = new DateTime(startLong);
                                    labelHoursModeOfDay.Text = dt.ToShortDateString();
                                }
                                else if (i == chartInfor.XAxisGrids)
                                {
                                    dt = new DateTime(endLong);
                                }
                                else
                                {
                                    // Inner labels use start + i × step, cast back to whole ticks;
                                    // the two ends use the exact start and end ticks.
                                    dt = new DateTime(startLong + (long)(i * dif));
                                }

                                if (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE)
                                {//GraphMode==log30d
                                    // When the whole span is exactly one day per grid, each
                                    // label shows only the day number. Otherwise each label shows
                                    // the time with the day on a second line.
                                    long numberOfDays = (endLong - startLong) / TimeSpan.TicksPerDay;
                                    // When the whole-day count of the span equals the grid count,
                                    // each label is a day number. Example: 7 days and 7 grids give
                                    // day numbers; 7 days and 14 grids give a time with the day
                                    // below it, except on the first label.
                                    if (numberOfDays == chartInfor.XAxisGrids)
                                    {
                                        label.Text = dt.Day.ToString();
                                        if (maxLenString.Length < label.Text.Length)
                                        {
                                            maxLenString = label.Text;
                                        }

                                        labelXAxisUnit.Text = Properties.Resources.uiTxtLabelDay;
                                    }
                                    else
                                    {
                                        label.Text = MakeShortTimeAsString(dt);
                                        // maxLenString is updated before the day line is appended,
                                        // so only the time text counts toward the width used for
                                        // centring and spacing.
                                        if (maxLenString.Length < label.Text.Length)
                                        {
                                            maxLenString = label.Text;
                                        }
                                        if (i > 0)
                                        {
                                            label.Text += "\n" + dt.Day.ToString();
                                        }
                                        flgHighGrids = true;
                                        labelXAxisUnit.Text = Properties.Resources.uiTxtLabelXLabelFormat + "\n" + Properties.Resources.uiTxtLabelDay;
                                    }

                                }
                                else if (chartInfor.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
                                {//GraphMode==Kankaku
                                    label.Text = MakeShortTimeAsString(dt);
                                    if (maxLenString.Length < label.Text.Length)
                                    {
                                        maxLenString = label.Text;
                                    }
                                    labelXAxisUnit.Text = Properties.Resources.uiTxtLabelXLabelFormat;
                                }
                                else
                                {//GraphMode==Realtime
                                    label.Text = MakeShortTimeAsString(dt);
                                    if (maxLenString.Length < label.Text.Length)
                                    {
                                        maxLenString = label.Text;
                                    }
                                    labelXAxisUnit.Text = Properties.Resources.uiTxtLabelXLabelFormat;
                                }

                                Size sz = TextRenderer.MeasureText(label.Text, label.Font);
                                sz.Width += 1;
                                label.Size = sz;
                                // Each label is shifted left by half the longest text's width,
                                // centring a label of that width on its grid line. Example: chart
                                // Left 50, Width 600, 6 grids, i = 2 puts the grid line at x 250.
                                label.Left = pictureBox1.Left + (((pictureBox1.Width) * i) / chartInfor.XAxisGrids) - (TextRenderer.MeasureText(maxLenString, label.Font).Width / 2);

                                pictureBox1.Parent.Controls.Add(label);
                                labelXAxisGrids.Add(label);
                            }

                            // The date label goes directly under the first X label.
                            labelHoursModeOfDay.Left = labelXAxisGrids[0].Left;
                            labelHoursModeOfDay.Top = labelXAxisGrids[0].Top + labelXAxisGrids[0].Height;

                            // Same spacing test as on the Y axis, using the longest text plus 1
                            // pixel per grid against the chart width; here every label, including
                            // the last, gets its visibility set.
                            int nw = TextRenderer.MeasureText(maxLenString, labelXAxisGrids[0].Font).Width;
                            nw = (nw + 1) * (chartInfor.XAxisGrids);
                            double wratio = nw;
                            wratio /= pictureBox1.Width;
                            if (wratio > 1)
                            {
                                int wcnt = 0;
                                while (wratio-- > 1)
                                {
                                    wcnt += 1;
                                }

                                for (int i = 0; i < labelXAxisGrids.Count; i++)
                                {
                                    if ((i % (wcnt + 1)) > 0)
                                    {
                                        labelXAxisGrids[i].Visible = false;
                                    }
                                    else
                                    {
                                        labelXAxisGrids[i].Visible = true;
                                    }
                                }
                            }

                            // With two-line DAY_MODE labels, any label starting at or left of this
                            // x keeps only its first line.
                            int minx = (labelHoursModeOfDay.Left + labelHoursModeOfDay.Width) + 1;

                            for (int i = 0; i < labelXAxisGrids.Count; i++)
                            {
                                if (flgHighGrids && labelXAxisGrids[i].Left <= minx)
                                {
                                    string txt = labelXAxisGrids[i].Text;
                                    if (!String.IsNullOrEmpty(txt))
                                    {
                                        int nlf = txt.IndexOf("\n");
                                        if (nlf >= 0)
                                        {
                                            txt = txt.Substring(0, nlf);
                                            labelXAxisGrids[i].Text = txt;
                                        }
                                    }
                                }
                            }

                            // Brought to the front so the labels draw over other controls in the
                            // parent.
                            foreach (Label label in labelXAxisGrids)
                            {
                                label.BringToFront();
                            }
                            labelXAxisUnit.BringToFront();
                            labelHoursModeOfDay.Top = labelXAxisGrids[0].Top + labelXAxisGrids[0].Height;
                            labelHoursModeOfDay.BringToFront();
                        }
                    }
                    else
                    {
                        labelXAxisUnit.Text = "";
                        labelHoursModeOfDay.Text = "";
                        if (labelXAxisGrids != null)
                        {
                            if (labelXAxisGrids.Count > 0)
                            {
                                do
                                {
                                    Label label = labelXAxisGrids[0];
                                    labelXAxisGrids.RemoveAt(0);
                                    pictureBox1.Parent.Controls.Remove(label);
                                    label.Dispose();
                                }
                                while (labelXAxisGrids.Count > 0);
                            }
                        }
                    }
                    //Hiển thị lại nội dung của Chart
                    if (flgChartReLoad == true && flgPaintimageRunning == false)
                    {
                        // The redraw runs only when chart_dis is set; otherwise flgChartReLoad
                        // stays raised for a later tick. The cursor readouts are refreshed in both
                        // cases from the last stored mouse position.
                        if (chart_dis)
                        {
                            flgChartReLoad = false;
                            paintimage();
                        }
                        picture_MouseMove(cursorX, cursorY);
                    }

                    //Vẽ chart online nếu được yêu cầu và hàm vẽ chart online không đang hoạt động.
                    if (flgOnlinePaintChart == true && ChartOnlinePainting == false)
                    {

                        // The online request is dropped only after paintimage_online returns; it
                        // is skipped while a previous online paint is still marked running.
                        paintimage_online();
                        flgOnlinePaintChart = false;
                    }

                    //Trục tung đã thay đổi (bàn phím số): vẽ lại nhãn và chart
                    if (flgGraphDataChanged == true)
                    {
                        // Converted into label and chart requests; since those blocks have already
                        // run in this tick, the rebuild happens on the next tick.
                        flgGraphDataChanged = false;
                        flgLeftAxisLabelUpdate = true;
                        flgRightAxisLabelUpdate = true;
                        flgChartReLoad = true;
                    }

                    //Lưu cài đặt vào file XML
                    if (flgXMLFileSave == true)
                    {
                        flgXMLFileSave = false;
                        // A blank or whitespace-only xmlFolderSavePath uses XMLWrite's default
                        // location; otherwise the settings go to that folder.
                        if (string.IsNullOrWhiteSpace(xmlFolderSavePath))
                        {
                            MyGraphSystemInfor.XMLWrite();
                        }
                        else
                        {
                            MyGraphSystemInfor.XMLWrite(xmlFolderSavePath, null);
                        }
                    }
                }
            }
            catch (Exception expt)
            {
                Console.WriteLine("timer1_Tick: " + expt.ToString());
            }
        }


        private void DataGridView1_CellMouseUp(Object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ending the edit on mouse-up of the DISPLAY checkbox commits its value at once, so
            // CellValueChanged sees the new tick state without the cell first losing focus.
            if (e.ColumnIndex != (int)GraphConfig.CellName.colOperation || e.RowIndex <= -1)
                return;
            DataGridView1.EndEdit();
        }

        /// <summary>
        /// A committed cell value goes to the row's GraphChanelInfor: DISPLAY, DEVICE (the row is
        /// filled again so the Channel list follows), Channel, and with DerectInput the text typed
        /// into Limit L / Limit H (not a number: the old value is put back). The timer's and
        /// UpdateDataToDgv's own writes are not applied.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made while the UI is initialising or while the grid is filled
            // programmatically are not taken back into the settings.
            if (flgUIInitializing == true || flgDgvUpdating == true || e.RowIndex < 0)
                return;
            GraphChanelInfor graphChanelInfor = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex];
            DeviceInfor deviceInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphChanelInfor.DeviceSelected];
            object value = DataGridView1[e.ColumnIndex, e.RowIndex].Value;
            if (e.ColumnIndex == (int)GraphConfig.CellName.colOperation)
            {
                // The DISPLAY column is a checkbox column, so its committed value is a bool.
                graphChanelInfor.DisplayEnable = (bool)value;
            }
            else if (e.ColumnIndex == 2)
            {
                // .NET commits the DeviceNameInfor (ValueMember "Self"), Mono the name it shows.
                graphChanelInfor.DeviceSelected = MyGraphSystemInfor.MySystemParamater.DeviceInforList.FindIndex(d => d.DeviceName == value.ToString());
                UpdateDataToDgv(graphChanelInfor, e.RowIndex);
            }
            else if (e.ColumnIndex == 3)
            {
                // The chanel index is looked up in the chanel names of the row's current device.
                graphChanelInfor.ChanelSelected = deviceInfor.ChanelNameList().IndexOf((string)value);
            }
            else if ((e.ColumnIndex == (int)GraphConfig.CellName.colLowaxis || e.ColumnIndex == (int)GraphConfig.CellName.colHighaxis)
                && DerectInput == true && DataGridView1.IsCurrentCellInEditMode == true && DataGridView1.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex))
            {
                bool low = (e.ColumnIndex == (int)GraphConfig.CellName.colLowaxis);
                double newValue;
                // Parsed with the invariant culture and Float style: "12.5" and "1e2" are
                // accepted, "12,5" is not. No check against the other axis value is made here.
                if (double.TryParse(value as string, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out newValue) == false)
                {
                    UpdateDataToDgv(graphChanelInfor, e.RowIndex);
                    return;
                }
                if (low)
                    graphChanelInfor.LowAxis = newValue;
                else
                    graphChanelInfor.HighAxis = newValue;
            }
            else
            {
                return;
            }
            // Every accepted change requests an axis and chart refresh, passed on by the timer,
            // and an XML save.
            flgGraphDataChanged = true;
            flgXMLFileSave = true;
        }

        /// <summary>
        /// The selected row is the cursor's graph chanel (GraphChanelSelectedIndex): the left
        /// axis and the cursor readout follow it.
        /// </summary>
        private void DataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (flgUIInitializing == true || e.RowIndex < 0)
                return;
            // The row just entered becomes the selected graph chanel; its left-axis labels are
            // rebuilt on a later tick and the cursor readout is refreshed now.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.GraphChanelSelectedIndex = e.RowIndex;
            flgLeftAxisLabelUpdate = true;
            picture_MouseMove(cursorX, cursorY);
        }

        private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DataGridView1_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView1 = (DataGridView)sender;
            // A click on Limit L or Limit H opens the Tenkey dialog when direct input is off, or
            // when direct input and DirectInputAndTenki are both on; the two branches build the
            // same dialog data.
            if (e.ColumnIndex == (int)GraphConfig.CellName.colLowaxis || e.ColumnIndex == (int)GraphConfig.CellName.colHighaxis)
            {
                    if (DerectInput == false)
                    {
                        if (e.RowIndex >= 0)
                        {
                            if (dataGridView1.Rows[e.RowIndex].IsNewRow == false)
                            {
                                TenKeyDataInfor nNewData = new TenKeyDataInfor();
                                GraphChanelInfor graphData = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex];
                                ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphData.DeviceSelected].ChanelInforList[graphData.ChanelSelected];
                                nNewData.DecimalPoint = chanelInfor.DecimalPoint;
                                nNewData.Unit = chanelInfor.Unit;

                                double nmin;
                                double nmax;


                                // The outer bounds come from the custom limits, the chanel's own
                                // limits, or by default the graph chanel's axis limits.
                                switch (GraphLimitMode)
                                {
                                    case LimitMode.Custom:
                                        {
                                            nmin = LowCustomLimit;
                                            nmax = HighCustomLimit;
                                        }
                                        break;

                                    case LimitMode.FollowChanel:
                                        {
                                            nmin = chanelInfor.LowLimit;
                                            nmax = chanelInfor.HighLimit;
                                        }
                                        break;

                                    default:
                                        {
                                            nmin = graphData.LowAxisLimit;
                                            nmax = graphData.HighAxisLimit;
                                        }
                                        break;
                                }

                                // Editing the low axis allows nmin up to HighAxis + MakeValue(-1);
                                // editing the high axis allows LowAxis + MakeValue(1) up to nmax,
                                // so the other axis value bounds the range.
                                if (e.ColumnIndex == (int)GraphConfig.CellName.colLowaxis)
                                {
                                    nNewData.CurrentValue = graphData.LowAxis;
                                    nNewData.LowLimit = nmin;
                                    nNewData.HighLimit = graphData.HighAxis + chanelInfor.MakeValue(-1);
                                }
                                else
                                {
                                    nNewData.CurrentValue = graphData.HighAxis;
                                    nNewData.LowLimit = graphData.LowAxis + chanelInfor.MakeValue(1);
                                    nNewData.HighLimit = nmax;
                                }
                                // Row and column travel in Tag1 and Tag2 so Tenkey_OnvalueChanged
                                // knows which axis of which row to set.
                                nNewData.Tag1 = e.RowIndex;
                                nNewData.Tag2 = e.ColumnIndex;
                                Tenkey frmTenkey = new Tenkey(this, nNewData);
                                if (Icon != null) frmTenkey.Icon = Icon;
                                frmTenkey.BackColor = this.BackColor;

                                frmTenkey.SettingChanged += new Tenkey.SettingEventHandler(Tenkey_OnvalueChanged);
                                // The handler is attached before the modal dialog opens, and the
                                // dialog is disposed once ShowDialog returns.
                                frmTenkey.ShowDialog();
                                frmTenkey.Dispose();
                            }
                        }
                    }
                    else if (DerectInput == true && DirectInputAndTenki == true)
                    {
                        if (e.RowIndex >= 0)
                        {
                            if (dataGridView1.Rows[e.RowIndex].IsNewRow == false)
                            {
                                TenKeyDataInfor nNewData = new TenKeyDataInfor();
                                GraphChanelInfor graphData = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.RowIndex];
                                ChanelInfor chanelInfor = MyGraphSystemInfor.MySystemParamater.DeviceInforList[graphData.DeviceSelected].ChanelInforList[graphData.ChanelSelected];
                                nNewData.DecimalPoint = chanelInfor.DecimalPoint;
                                nNewData.Unit = chanelInfor.Unit;

                                double nmin;
                                double nmax;

                                switch (GraphLimitMode)
                                {
                                    case LimitMode.Custom:
                                        {
                                            nmin = LowCustomLimit;
                                            nmax = HighCustomLimit;
                                        }
                                        break;

                                    case LimitMode.FollowChanel:
                                        {
                                            nmin = chanelInfor.LowLimit;
                                            nmax = chanelInfor.HighLimit;
                                        }
                                        break;

                                    default:
                                        {
                                            nmin = graphData.LowAxisLimit;
                                            nmax = graphData.HighAxisLimit;
                                        }
                                        break;
                                }

                                if (e.ColumnIndex == (int)GraphConfig.CellName.colLowaxis)
                                {
                                    nNewData.CurrentValue = graphData.LowAxis;
                                    nNewData.LowLimit = nmin;
                                    nNewData.HighLimit = graphData.HighAxis + chanelInfor.MakeValue(-1);
                                }
                                else
                                {
                                    nNewData.CurrentValue = graphData.HighAxis;
                                    nNewData.LowLimit = graphData.LowAxis + chanelInfor.MakeValue(1);
                                    nNewData.HighLimit = nmax;
                                }
                                nNewData.Tag1 = e.RowIndex;
                                nNewData.Tag2 = e.ColumnIndex;
                                Tenkey frmTenkey = new Tenkey(this, nNewData);
                                if (Icon != null) frmTenkey.Icon = Icon;
                                frmTenkey.BackColor = this.BackColor;

                                frmTenkey.SettingChanged += new Tenkey.SettingEventHandler(Tenkey_OnvalueChanged);
                                frmTenkey.ShowDialog();
                                frmTenkey.Dispose();
                            }
                        }
                    }
            }
        }

        private void Tenkey_OnvalueChanged(object sender, SettingChangeEventArgs e)
        {
            if (e.ResultOk == true)
            {
                // Tag1 is the row index stored by CellClick; Tag2 chooses the low or high axis,
                // and any other column sets neither.
                GraphChanelInfor graphInfo = MyGraphSystemInfor.MySystemParamater.GraphChanelInforList[e.dataInfor.Tag1];
                if (e.dataInfor.Tag2 == (int)GraphConfig.CellName.colLowaxis)
                {
                    graphInfo.LowAxis = e.dataInfor.NewValue;
                }
                else if (e.dataInfor.Tag2 == (int)GraphConfig.CellName.colHighaxis)
                {
                    graphInfo.HighAxis = e.dataInfor.NewValue;
                }


                flgGraphDataChanged = true;
                flgXMLFileSave = true;
            }
        }

        /// <summary>
        /// Mở/đóng bảng cài đặt thời gian của chart.
        /// </summary>
        private void buttonChartTimeSettings_Click(object sender, EventArgs e)
        {
            // The time and display settings panels are never left open together: opening one hides
            // the other.
            groupBoxChartTimeSetting.Visible = !groupBoxChartTimeSetting.Visible;
            if (groupBoxChartTimeSetting.Visible == true)
            {
                groupBoxChartSettings.Visible = false;
                groupBoxChartTimeSetting.BringToFront();
            }
        }

        private void buttonChartTimeSettingClose_Click(object sender, EventArgs e)
        {
            groupBoxChartTimeSetting.Visible = false;
        }

        /// <summary>
        /// Mở/đóng bảng cài đặt hiển thị của chart.
        /// </summary>
        private void buttonChartSettings_Click(object sender, EventArgs e)
        {
            groupBoxChartSettings.Visible = !groupBoxChartSettings.Visible;
            if (groupBoxChartSettings.Visible == true)
            {
                groupBoxChartTimeSetting.Visible = false;
                groupBoxChartSettings.BringToFront();
            }
        }

        private void buttonCharSettingClose_Click(object sender, EventArgs e)
        {
            groupBoxChartSettings.Visible = false;
        }

        /// <summary>
        /// Bật/tắt con trỏ. While it is on the button is HotPink and moving the mouse over the
        /// chart shows the time and the value of the selected graph chanel.
        /// </summary>
        private void buttonCursorsDisplay_Click(object sender, EventArgs e)
        {
            // The state is stored in ChartInfor as well, so it is part of what gets saved.
            cursor_dis = !cursor_dis;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.CursorsVisible = cursor_dis;
            if (cursor_dis == true)
            {
                buttonCursorsDisplay.BackColor = Color.HotPink;
                picture_MouseMove(cursorX, cursorY);
            }
            else
            {
                // An empty ButtonDefaultColor falls back to the standard control background.
                buttonCursorsDisplay.BackColor = (ButtonDefaultColor.IsEmpty ? Control.DefaultBackColor : ButtonDefaultColor);
                labelXaxisPointDisplay.Text = "";
                labelYaxisPointDisplay.Text = "";
            }
        }

        /// <summary>
        /// Chế độ chart. The list holds only the modes that are not disabled, in the order
        /// AUTO, HOURS, DAY (see InitializeUIasChartTimeSettings).
        /// </summary>
        private void comboBoxChartMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxChartMode.SelectedIndex < 0)
                return;
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;

            // The list is rebuilt with the same filter the combo box was filled with, so a combo
            // index maps to a mode. Example: with AUTO disabled, index 0 is HOURS and index 1 is
            // DAY.
            List<int> modes = new List<int>();
            if (DisableAutoMode == false)
            {
                modes.Add(ChartInfor.CHART_MODE.AUTO_MODE);
            }
            if (DisableHoursMode == false)
            {
                modes.Add(ChartInfor.CHART_MODE.HOURS_MODE);
            }
            if (DisableDateMode == false)
            {
                modes.Add(ChartInfor.CHART_MODE.DAY_MODE);
            }
            // An index past the enabled modes leaves the chart mode unchanged.
            if (comboBoxChartMode.SelectedIndex >= modes.Count)
                return;
            chartInfor.ChartMode = modes[comboBoxChartMode.SelectedIndex];

            bool autoMode = (chartInfor.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE);
            bool dayMode = (chartInfor.ChartMode == ChartInfor.CHART_MODE.DAY_MODE);
            if (autoMode == true)
            {
                ResetAutoTime();
            }
            groupBoxChartTimeSettingsDay.Visible = dayMode;
            // The hours group shows only in HOURS_MODE; the AUTO period controls show only in
            // AUTO_MODE.
            groupBoxChartTimeSettingsHours.Visible = (autoMode == false && dayMode == false);
            cbxAutoModeOfHours.Visible = autoMode;
            labelChartTime.Visible = autoMode;
            labelChartTimeUnit.Visible = autoMode;

            ChartTimeChanged();
        }

        /// <summary>
        /// Khoảng thời gian của chế độ AUTO: item i = i+1 hours.
        /// </summary>
        private void cbxAutoModeOfHours_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || cbxAutoModeOfHours.SelectedIndex < 0)
                return;
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // Example: index 2 gives 3 hours; the picker shows today at 03:00 as the period.
            chartInfor.AutoModeAsPeriod = (cbxAutoModeOfHours.SelectedIndex + 1) * TimeSpan.TicksPerHour;
            DateTimePickerAutoModeOfHours.Value = DateTime.Today.AddTicks(chartInfor.AutoModeAsPeriod);
            ResetAutoTime();
            ChartTimeChanged();
        }

        private void DateTimePickerHoursModeOfDay_ValueChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true)
                return;
            // Stored as the date's midnight ticks.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.SelectedDay = DateTimePickerHoursModeOfDay.Value.Date.Ticks;
            ChartTimeChanged();
        }

        private void DateTimePickerHoursModeOfStart_ValueChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true)
                return;
            // Only the time of day counts (ChartInfor.GetStartDate).
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.StartTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfStart.Value.Ticks;
            ChartTimeChanged();
        }

        private void DateTimePickerHoursModeOfEnd_ValueChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true)
                return;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.EndTimes[ChartInfor.CHART_MODE.HOURS_MODE] = DateTimePickerHoursModeOfEnd.Value.Ticks;
            ChartTimeChanged();
        }

        private void DateTimePickerDayModeStart_ValueChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true)
                return;
            // Stored as the date's midnight ticks.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.StartTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeStart.Value.Date.Ticks;
            ChartTimeChanged();
        }

        private void DateTimePickerDayModeEnd_ValueChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true)
                return;
            // The last day shown; ChartInfor.GetEndDate adds the day itself.
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.EndTimes[ChartInfor.CHART_MODE.DAY_MODE] = DateTimePickerDayModeEnd.Value.Date.Ticks;
            ChartTimeChanged();
        }

        /// <summary>
        /// Chu kỳ lấy mẫu. The logging thread uses it from its next row.
        /// </summary>
        private void comboBoxSamplingTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxSamplingTime.SelectedItem == null)
                return;
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // The combo items are boxed ints.
            chartInfor.SampleTime = (int)comboBoxSamplingTime.SelectedItem;
            if (chartInfor.ChartMode == ChartInfor.CHART_MODE.AUTO_MODE)
            {
                ResetAutoTime();
                flgXAxisLabelUpdate = true;
            }
            // The new period only triggers a save; the chart is not redrawn, and X labels are
            // rebuilt only in AUTO_MODE after ResetAutoTime.
            flgXMLFileSave = true;
        }

        private void comboBoxPenWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxPenWidth.SelectedItem == null)
                return;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.PenWidth = (int)comboBoxPenWidth.SelectedItem;
            flgChartReLoad = true;
            flgXMLFileSave = true;
        }

        private void comboBoxXaxisGrids_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxXaxisGrids.SelectedItem == null)
                return;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.XAxisGrids = (int)comboBoxXaxisGrids.SelectedItem;
            flgXAxisLabelUpdate = true;
            flgChartReLoad = true;
            flgXMLFileSave = true;
        }

        private void comboBoxYaxisGrids_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxYaxisGrids.SelectedItem == null)
                return;
            MyGraphSystemInfor.MySystemParamater.MyChartInfor.YAxisGrids = (int)comboBoxYaxisGrids.SelectedItem;
            flgLeftAxisLabelUpdate = true;
            flgRightAxisLabelUpdate = true;
            flgChartReLoad = true;
            flgXMLFileSave = true;
        }

        /// <summary>
        /// Hiển thị lưới: 0 none, 1 X, 2 Y, 3 both (bit 1 = X, bit 2 = Y).
        /// </summary>
        private void comboBoxAxisDisplay_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (flgUIInitializing == true || comboBoxAxisDisplay.SelectedIndex < 0)
                return;
            ChartInfor chartInfor = MyGraphSystemInfor.MySystemParamater.MyChartInfor;
            // Example: index 3 sets both grids, index 1 only the X grid, index 0 neither.
            chartInfor.XAxisDisplay = ((comboBoxAxisDisplay.SelectedIndex & 1) != 0);
            chartInfor.YAxisDisplay = ((comboBoxAxisDisplay.SelectedIndex & 2) != 0);
            flgXAxisLabelUpdate = true;
            flgLeftAxisLabelUpdate = true;
            flgRightAxisLabelUpdate = true;
            flgChartReLoad = true;
            flgXMLFileSave = true;
        }

        /// <summary>
        /// The chart window changed: new X labels, logs read again for the new window, redraw,
        /// and the settings saved.
        /// </summary>
        private void ChartTimeChanged()
        {
            flgXAxisLabelUpdate = true;
            flgFileReload = true;
            flgChartReLoad = true;
            flgXMLFileSave = true;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // The position is kept so other handlers can refresh the cursor readouts without a
            // mouse event.
            cursorX = e.X;
            cursorY = e.Y;
            picture_MouseMove(cursorX, cursorY);
        }

        /// <summary>
        /// Kích thước chart thay đổi: the axis labels are placed again, the bitmap is made anew
        /// by paintimage, and the grid columns follow the new width.
        /// </summary>
        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            // Resizes during initialisation are ignored; otherwise every axis and the chart are
            // rebuilt on later ticks.
            if (flgUIInitializing == true)
                return;
            flgLeftAxisLabelUpdate = true;
            flgRightAxisLabelUpdate = true;
            flgXAxisLabelUpdate = true;
            flgChartReLoad = true;
            ResizeDgvColumns();
        }
        #endregion Events

        #region CHART
        /// <summary>
        /// Vẽ lại toàn bộ chart vào bmap1: background, grid lines, and one line per displayed
        /// graph chanel from the points of its [device, chanel]. X comes from the time
        /// (ChartInfor.GetPenXAxisPoint), Y is scaled between LowAxis (bottom) and HighAxis
        /// (top). A NaN point (empty log cell) breaks the line. Runs on the UI thread (timer1).
        /// </summary>
        private void paintimage()
        {
            // The timer checks this flag and does not start a redraw while it is set; finally
            // clears it on every exit, the early return included.
            flgPaintimageRunning = true;
            try
            {
                int w = pictureBox1.Width;
                int h = pictureBox1.Height;
                if (w <= 1 || h <= 1)
                {
                    return;
                }
                Bitmap oldBitmap = null;
                // A new bitmap is made only when the chart size changed; the old one is disposed
                // only after the picture box shows the new one.
                if (bmap1 == null || bmap1.Width != w || bmap1.Height != h)
                {
                    oldBitmap = bmap1;
                    bmap1 = new Bitmap(w, h);
                }

                GraphSystemInfor.SystemParameter sysParam = MyGraphSystemInfor.MySystemParamater;
                ChartInfor chartInfor = sysParam.MyChartInfor;
                using (Graphics g = Graphics.FromImage(bmap1))
                {
                    g.Clear(Color.FromArgb(chartInfor.BackColor));

                    //Lưới trục hoành (đường dọc)
                    if (chartInfor.XAxisDisplay == true && chartInfor.XAxisGrids > 0)
                    {
                        using (Pen pen = new Pen(Color.FromArgb(chartInfor.XAxisGridColor)))
                        {
                            for (int i = 0; i <= chartInfor.XAxisGrids; i++)
                            {
                                // Vertical lines span from x 0 to w − 1. Example: w 601 and 6
                                // grids give x 0, 100, 200, … 600.
                                int x = (w - 1) * i / chartInfor.XAxisGrids;
                                g.DrawLine(pen, x, 0, x, h - 1);
                            }
                        }
                    }
                    //Lưới trục tung (đường ngang)
                    if (chartInfor.YAxisDisplay == true && chartInfor.YAxisGrids > 0)
                    {
                        using (Pen pen = new Pen(Color.FromArgb(chartInfor.YAxisGridColor)))
                        {
                            for (int i = 0; i <= chartInfor.YAxisGrids; i++)
                            {
                                // Y grows downward in the bitmap, so grid 0 is the bottom row and
                                // the last grid the top row.
                                int y = (h - 1) - ((h - 1) * i / chartInfor.YAxisGrids);
                                g.DrawLine(pen, 0, y, w - 1, y);
                            }
                        }
                    }

                    long startTicks = chartInfor.GetStartDate().Ticks;
                    // With a zero or negative chart time only the background and grid lines are
                    // drawn.
                    if (chartInfor.GetChartTime() > 0)
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // chartLogData is also changed by paintimage_online and read by
                        // picture_MouseMove under the same lock.
                        lock (chartLogDataLock)
                        {
                            List<KeyValuePair<DateTime, double>>[,] data = chartLogData;
                            foreach (GraphChanelInfor graphChanelInfor in sysParam.GraphChanelInforList)
                            {
                                int dev = graphChanelInfor.DeviceSelected;
                                int ch = graphChanelInfor.ChanelSelected;
                                double range = graphChanelInfor.HighAxis - graphChanelInfor.LowAxis;
                                // Rows that are hidden, have an empty or inverted axis range, or
                                // whose device or chanel index lies outside the data array are
                                // skipped.
                                if (graphChanelInfor.DisplayEnable == false || data == null || range <= 0
                                    || dev < 0 || dev >= data.GetLength(0) || ch < 0 || ch >= data.GetLength(1))
                                {
                                    continue;
                                }

                                using (Pen pen = new Pen(graphChanelInfor.GetRBGColor(), chartInfor.PenWidth))
                                {
                                    // Points falling on the same pixel column are reduced to the
                                    // first, lowest, highest and last of them.
                                    List<PointF> points = new List<PointF>();
                                    bool columnOpen = false;
                                    int column = 0;
                                    float cx = 0, yFirst = 0, yMin = 0, yMax = 0, yLast = 0;
                                    foreach (KeyValuePair<DateTime, double> point in data[dev, ch])
                                    {
                                        // The open column is flushed and the line drawn so far
                                        // ends here; the next valid point starts a new line.
                                        if (double.IsNaN(point.Value))
                                        {
                                            if (columnOpen == true)
                                            {
                                                AddChartColumn(points, cx, yFirst, yMin, yMax, yLast);
                                            }
                                            DrawChartLine(g, pen, points);
                                            points.Clear();
                                            columnOpen = false;
                                            continue;
                                        }
                                        float x = (float)chartInfor.GetPenXAxisPoint(w - 1, point.Key.Ticks - startTicks);
                                        // Maps LowAxis to the bottom row and HighAxis to the top.
                                        // Example: Low 0, High 100, h 301, value 25 gives 300 − 75
                                        // = 225.
                                        double yValue = (h - 1) - ((point.Value - graphChanelInfor.LowAxis) / range * (h - 1));
                                        // Values far outside the axis range are clamped to between
                                        // −h and 2h pixels before being converted to float.
                                        float y = (float)Math.Max(-h, Math.Min(2 * h, yValue));
                                        // Points in the same integer pixel column only update its
                                        // lowest, highest and last y.
                                        if (columnOpen == true && (int)x == column)
                                        {
                                            yMin = Math.Min(yMin, y);
                                            yMax = Math.Max(yMax, y);
                                            yLast = y;
                                            continue;
                                        }
                                        if (columnOpen == true)
                                        {
                                            AddChartColumn(points, cx, yFirst, yMin, yMax, yLast);
                                        }
                                        columnOpen = true;
                                        column = (int)x;
                                        cx = x;
                                        yFirst = yMin = yMax = yLast = y;
                                    }
                                    if (columnOpen == true)
                                    {
                                        AddChartColumn(points, cx, yFirst, yMin, yMax, yLast);
                                    }
                                    DrawChartLine(g, pen, points);
                                }
                            }
                        }
                    }
                }

                pictureBox1.Image = bmap1;
                pictureBox1.Invalidate();
                if (oldBitmap != null)
                {
                    oldBitmap.Dispose();
                }
            }
            catch (Exception expt)
            {
                Console.WriteLine("paintimage: " + expt.ToString());
            }
            finally
            {
                flgPaintimageRunning = false;
            }
        }

        private static void AddChartColumn(List<PointF> points, float x, float yFirst, float yMin, float yMax, float yLast)
        {
            // A column whose points all share one y adds a single point; otherwise it adds first,
            // min, max and last at the same x. Example: ys 50, 40, 60, 55 give (x,50), (x,40),
            // (x,60), (x,55).
            points.Add(new PointF(x, yFirst));
            if (yMin < yMax)
            {
                points.Add(new PointF(x, yMin));
                points.Add(new PointF(x, yMax));
                points.Add(new PointF(x, yLast));
            }
        }

        /// <summary>
        /// A single point is drawn as a dot.
        /// </summary>
        private static void DrawChartLine(Graphics g, Pen pen, List<PointF> points)
        {
            if (points.Count >= 2)
            {
                g.DrawLines(pen, points.ToArray());
            }
            else if (points.Count == 1)
            {
                // The dot is at least 1 pixel across, or the pen width when larger.
                float r = Math.Max(1f, pen.Width);
                using (Brush brush = new SolidBrush(pen.Color))
                {
                    g.FillEllipse(brush, points[0].X - (r / 2), points[0].Y - (r / 2), r, r);
                }
            }
        }

        /// <summary>
        /// Thêm mẫu vừa ghi vào log (GetValueSampling, at the time the logging thread wrote
        /// it) to the chart points and redraw. A channel that was not logged (device hidden or
        /// offline, chanel offline) gets a NaN point, as its log cell is empty. Points that have
        /// left the window (AUTO moves with the clock) are dropped.
        /// </summary>
        private void paintimage_online()
        {
            ChartOnlinePainting = true;
            try
            {
                GraphSystemInfor.SystemParameter sysParam = MyGraphSystemInfor.MySystemParamater;
                ChartInfor chartInfor = sysParam.MyChartInfor;
                // The sample is stamped with the logging thread's time, not the time of this
                // paint.
                DateTime sampleTime = lastLoggingTime;
                DateTime startDate = chartInfor.GetStartDate();
                // Whether the sample time falls inside the chart window decides whether a point is
                // added.
                bool inChart = chartInfor.NowIsInChartTime(sampleTime);

                lock (chartLogDataLock)
                {
                    List<KeyValuePair<DateTime, double>>[,] data = chartLogData;
                    if (data != null)
                    {
                        // Only connected devices are covered, limited also by the device list and
                        // the array's first dimension.
                        int devices = Math.Min(Math.Min(sysParam.DeviceConnect, sysParam.DeviceInforList.Count), data.GetLength(0));
                        for (int i = 0; i < devices; i++)
                        {
                            DeviceInfor deviceInfor = sysParam.DeviceInforList[i];
                            int chanels = Math.Min(deviceInfor.ChanelInforList.Count, data.GetLength(1));
                            for (int j = 0; j < chanels; j++)
                            {
                                ChanelInfor chanelInfor = deviceInfor.ChanelInforList[j];
                                List<KeyValuePair<DateTime, double>> list = data[i, j];
                                // Old points are removed even when nothing is added, so
                                // AUTO_MODE's moving start trims the data on each online paint.
                                list.RemoveAll(p => p.Key < startDate);
                                if (inChart == false)
                                {
                                    continue;
                                }
                                double value;
                                // The value text is parsed with the invariant culture; a hidden or
                                // offline device, an offline chanel or text that is not a number
                                // stores NaN, which breaks the drawn line.
                                if (deviceInfor.Visible == false || deviceInfor.GetOnline() == false || chanelInfor.GetOnline() == false
                                    || Double.TryParse(chanelInfor.GetValueSampling(), System.Globalization.NumberStyles.Float,
                                        System.Globalization.CultureInfo.InvariantCulture, out value) == false)
                                {
                                    value = double.NaN;
                                }
                                list.Add(new KeyValuePair<DateTime, double>(sampleTime, value));
                            }
                        }
                    }
                }
                // The full chart is redrawn after every online sample, whether or not a point was
                // added.
                paintimage();
            }
            catch (Exception expt)
            {
                Console.WriteLine("paintimage_online: " + expt.ToString());
            }
            finally
            {
                ChartOnlinePainting = false;
            }
        }

        /// <summary>
        /// Con trỏ: the time under x (start + x / width × span), each displayed row's value at
        /// that time in the CURSORS column, and the value under y for the selected graph chanel
        /// (GraphChanelSelectedIndex), between its LowAxis and HighAxis. Does nothing while the
        /// cursors are off.
        /// </summary>
        private void picture_MouseMove(int x, int y)
        {
            if (cursor_dis == false)
                return;
            GraphSystemInfor.SystemParameter sysParam = MyGraphSystemInfor.MySystemParamater;
            ChartInfor chartInfor = sysParam.MyChartInfor;
            int w = pictureBox1.Width;
            int h = pictureBox1.Height;
            if (w <= 1 || h <= 1)
                return;

            // Example: a 6-hour window, w 601, x 300 gives start + 3 hours.
            DateTime time = chartInfor.GetStartDate().AddTicks((long)((double)chartInfor.GetChartTime() * x / (w - 1)));
            labelXaxisPointDisplay.Text = MakeLongTimeAsString(time);

            // The point nearest to the time, within a sample period or one pixel column.
            lock (chartLogDataLock)
            {
                for (int row = 0; row < sysParam.GraphChanelInforList.Count && chartLogData != null; row++)
                {
                    GraphChanelInfor rowInfor = sysParam.GraphChanelInforList[row];
                    if (rowInfor.DisplayEnable == false)
                        continue;
                    string text = "";
                    // Tolerance is the larger of one sample period and the span of one pixel
                    // column. Example: 10 s sampling, 6 h window, w 601 gives 36 s.
                    long nearest = Math.Max(TimeSpan.TicksPerSecond * chartInfor.GetSampleTime(), chartInfor.GetChartTime() / (w - 1));
                    foreach (KeyValuePair<DateTime, double> point in chartLogData[rowInfor.DeviceSelected, rowInfor.ChanelSelected])
                    {
                        // The comparison uses <=, so among points at equal distance the later one
                        // in the list wins; a NaN point shows an empty text.
                        if (Math.Abs((point.Key - time).Ticks) <= nearest)
                        {
                            nearest = Math.Abs((point.Key - time).Ticks);
                            text = double.IsNaN(point.Value) ? "" : sysParam.DeviceInforList[rowInfor.DeviceSelected].ChanelInforList[rowInfor.ChanelSelected].MakeText(point.Value);
                        }
                    }
                    DataGridView1[(int)GraphConfig.CellName.colCursors, row].Value = text;
                }
            }

            int index = chartInfor.GraphChanelSelectedIndex;
            // The selected index is clamped to the last row; an empty list makes it -1 and clears
            // the Y readout.
            if (index >= sysParam.GraphChanelInforList.Count)
            {
                index = sysParam.GraphChanelInforList.Count - 1;
            }
            if (index < 0)
            {
                labelYaxisPointDisplay.Text = "";
                return;
            }
            GraphChanelInfor graphChanelInfor = sysParam.GraphChanelInforList[index];
            ChanelInfor chanelInfor = sysParam.DeviceInforList[graphChanelInfor.DeviceSelected].ChanelInforList[graphChanelInfor.ChanelSelected];
            // Inverse of paintimage's mapping: y 0 gives HighAxis and y h − 1 gives LowAxis.
            // Example: Low 0, High 100, h 301, y 225 gives 25.
            double value = graphChanelInfor.LowAxis + ((graphChanelInfor.HighAxis - graphChanelInfor.LowAxis) * ((h - 1) - y) / (h - 1));
            labelYaxisPointDisplay.Text = chanelInfor.MakeText(value) + " " + chanelInfor.Unit;
        }
        #endregion
    }
}
