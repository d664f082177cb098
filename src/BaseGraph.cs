/*
 * Plots timestamped values as one line series on a Windows Forms chart, using the same name for
 * the series and its chart area. Initialize sets up date-time axes, labels, scrolling and cursor
 * zoom, then calls Reset. Reset clears the series, applies ymin/ymax to the y axis and opens an x
 * window from the current whole minute to a later half-hour or hour mark. Each Update appends a
 * point and stretches the x maximum to a tidier boundary when a point reaches it; it can also
 * widen the y range. The pointIndex counter, shared by Reset and Update, decides when the seed
 * point is cleared.
 */
using System.Drawing;
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace QuataVan
{
    public abstract class BaseGraph
    {
        public enum DisplayTemperatureAs { Celsius, Fahrenheit };

        /// <summary>
        /// Both the series and the chart area are looked up by name in this chart, so the chart
        /// must hold a series and an area with that same name.
        /// </summary>
        protected Chart mainChart;
        protected string name;

        /// <summary>
        /// Number of points added since the last Reset; zero tells Update to clear the seed point
        /// before adding.
        /// </summary>
        protected long pointIndex { get; set; }
        /// <summary>
        /// Bounds of the x window that Reset computes and applies to the axis.
        /// </summary>
        protected DateTime tmin { get; set; }
        protected DateTime tmax { get; set; }
        /// <summary>
        /// Style values that Reset copies onto the series, so they must hold their intended values
        /// before Reset or Initialize runs.
        /// </summary>
        protected int borderWidth { get; set; }
        protected Color lineColor { get; set; }
        protected Color borderColor { get; set; }

        // Chart's y axis properties.
        public double ymin { get; set; }
        public double ymax { get; set; }
        public double absYmin { get; set; }
        public double absYmax { get; set; }
        /// <summary>
        /// When true, Update widens the y axis to take in each new value, overwriting ymin and ymax
        /// as it goes.
        /// </summary>
        public bool autoScaleEnabled { get; set; }


        /// <summary>
        /// Plots y at time x, stored as an OLE Automation date (days as a double). If x reaches the
        /// current x maximum, the maximum moves forward to a boundary chosen from the window width.
        /// For example, a 6-hour window ending at 14:00 moves to 16:00, and a 30-minute window
        /// ending at 10:30 moves to 11:00. Because each loop runs at least once, a maximum already
        /// on a boundary still advances a full step.
        /// </summary>
        public virtual void Update(DateTime x, double y)
        {
            double tx = x.ToOADate();
            // if the point added extends beyond the chart area,
            // adjust the x axis to extend its range
            if (tx >= mainChart.ChartAreas[name].AxisX.Maximum)
            {
                DateTime min = DateTime.FromOADate(mainChart.ChartAreas[name].AxisX.Minimum);
                DateTime max = DateTime.FromOADate(mainChart.ChartAreas[name].AxisX.Maximum);

                TimeSpan span = max - min;
                // TotalHours covers whole days; the later branches can use the Hours component
                // because the span is under 24 hours there.
                if (span.TotalHours >= 24)
                {
                    // extend to next day for large time windows
                    do
                    {
                        max = max.AddHours(1);
                    } while (max.Hour % 24 != 0);
                }
                else if (span.Hours >= 4)
                {
                    // extend to next 4-hour boundary
                    do
                    {
                        max = max.AddHours(1);
                    } while (max.Hour % 4 != 0);
                }
                else if (span.Hours >= 2)
                {
                    // extend to next even hour
                    do
                    {
                        max = max.AddHours(1);
                    } while (max.Hour % 2 != 0);
                }
                else
                {
                    // extend to next whole hour
                    do
                    {
                        max = max.AddMinutes(1);
                    } while (max.Minute % 60 != 0);

                }
                mainChart.ChartAreas[name].AxisX.Maximum = max.ToOADate();
            }
            // The first point after Reset replaces the seed point that Reset placed at tmin with y
            // 0.
            if (pointIndex != 0)
            {
                mainChart.Series[name].Points.AddXY(x.ToOADate(), y);
            }
            else
            {
                mainChart.Series[name].Points.Clear();
                mainChart.Series[name].Points.AddXY(x.ToOADate(), y);
            }

            if (autoScaleEnabled)
            {
                AutoScaleAxisY(y);
            }

            pointIndex++;
        }
        
        /// <summary>
        /// Widens only, rounding outward to whole numbers: with ymax 400, y 412.3 sets ymax to 413.
        /// Only one bound can change per call, and a value inside the range changes nothing.
        /// </summary>
        private void AutoScaleAxisY(double y)
        {
            if (y > ymax)
            {
                ymax = Math.Ceiling(y);
                mainChart.ChartAreas[name].AxisY.Maximum = ymax;
            }
            else if (y < ymin)
            {
                ymin = Math.Floor(y);
                mainChart.ChartAreas[name].AxisY.Minimum = ymin;
            }
        }

        // Clears the series and sets the axis limits for a fresh time window
        public virtual void Reset()
        {
            // Zero makes the next Update clear the seed point added at the end of this method.
            pointIndex = 0;

            // start current time string at whole minute time point
            tmin = DateTime.Now;
            // Steps back to the start of the current minute; for example, 10:17:42 becomes
            // 10:17:00.
            while (tmin.Second != 0)
            {
                tmin = tmin.AddSeconds(-1);
            }

            // make chart span at least one minute, ending on a half hour boundary
            tmax = tmin.AddMinutes(1);
            // Worked cases: tmin 10:17 gives tmax 10:18, then 10:30. Tmin 10:45 gives 10:46, then
            // 11:00. Tmin 10:29 gives 10:30, but the loop still advances at least once and lands
            // on 11:00.
            if (tmax.Minute <= 30)
            {
                do
                {
                    tmax = tmax.AddMinutes(1);
                } while (tmax.Minute % 30 != 0);
            }
            else
            {
                do
                {
                    tmax = tmax.AddMinutes(1);
                } while (tmax.Minute % 60 != 0);
            }

            mainChart.Series[name].BorderWidth = borderWidth;
            mainChart.Series[name].Color = lineColor;
            mainChart.Series[name].BorderColor = borderColor;
            mainChart.Series[name].MarkerStyle = MarkerStyle.Circle;
            mainChart.Series[name].MarkerSize = 2;
            mainChart.Series[name].Points.Clear();
            mainChart.ChartAreas[name].AxisY.Minimum = ymin;
            mainChart.ChartAreas[name].AxisY.Maximum = ymax;
            mainChart.ChartAreas[name].AxisX.Minimum = tmin.ToOADate();
            mainChart.ChartAreas[name].AxisX.Maximum = tmax.ToOADate();
            // seed initial time point to adjust timeline on first data point
            mainChart.Series[name].Points.AddXY(tmin.ToOADate(), 0);
            mainChart.ChartAreas[name].AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
        }

        /// <summary>
        /// Pushes the current ymin and ymax onto the y axis; Invalidate then makes the chart
        /// repaint.
        /// </summary>
        public void Rescale()
        {
            mainChart.ChartAreas[name].AxisY.Minimum = ymin;
            mainChart.ChartAreas[name].AxisY.Maximum = ymax;
            mainChart.Invalidate();
        }

        /// <summary>
        /// One-time chart setup that ends in Reset, so this is the call that readies the chart
        /// before the first Update. X labels use a 12-hour clock with AM/PM.
        /// </summary>
        public virtual void Initialize()
        {
            mainChart.Series[name].XValueType = ChartValueType.DateTime;
            mainChart.ChartAreas[name].AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            mainChart.ChartAreas[name].AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;

            mainChart.Series[name].IsVisibleInLegend = false;

            mainChart.ChartAreas[name].AxisX.Interval = 0;
            mainChart.ChartAreas[name].AxisX.IntervalType = DateTimeIntervalType.Auto;
            mainChart.ChartAreas[name].AxisX.IntervalOffset = 0;
            mainChart.ChartAreas[name].AxisX.IntervalOffsetType = DateTimeIntervalType.Auto;

            mainChart.ChartAreas[name].AxisX.LabelStyle.Format = "h:mm tt";

            mainChart.ChartAreas[name].AxisX.ScrollBar.IsPositionedInside = true;
            mainChart.ChartAreas[name].AxisX.ScrollBar.Enabled = true;

            // set cursor properties
            mainChart.ChartAreas[name].CursorX.IsUserEnabled = true;
            mainChart.ChartAreas[name].CursorX.IsUserSelectionEnabled = true;
            mainChart.ChartAreas[name].AxisX.ScaleView.Zoomable = true;
            mainChart.ChartAreas[name].CursorX.AutoScroll = true;
            mainChart.ChartAreas[name].CursorX.Interval = 0;

            mainChart.ChartAreas[name].CursorY.IsUserEnabled = true;
            mainChart.ChartAreas[name].CursorY.IsUserSelectionEnabled = true;
            mainChart.ChartAreas[name].AxisY.ScaleView.Zoomable = true;
            mainChart.ChartAreas[name].CursorY.AutoScroll = true;
            // A cursor interval of 1 makes y selections move in whole units.
            mainChart.ChartAreas[name].CursorY.Interval = 1;

            Reset();
        }

        public BaseGraph(Chart mainChart, string name)
        {
            this.mainChart = mainChart;
            this.name = name;
        }

        /// <summary>
        /// Being private, this constructor leaves the public one as the only constructor derived
        /// classes can call, so every graph gets a chart and a name.
        /// </summary>
        private BaseGraph() {}
    }
}
