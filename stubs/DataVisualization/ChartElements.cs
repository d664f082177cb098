// Stand-in for the chart elements of the framework's System.Windows.Forms.DataVisualization, which
// Mono ships only as a skeleton. It holds the members QuataVan calls; settings that only steer
// interaction (cursors, scroll bars, zoom) are stored and nothing more.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only Line exists here, so a new Series starts as Line; the library has many chart types and
    /// starts a series as Column.
    /// </summary>
    public enum SeriesChartType { Line }

    public enum ChartValueType { Auto, Double, DateTime }

    public enum DateTimeIntervalType { Auto, Number, Seconds, Minutes, Hours, Days }

    public enum IntervalAutoMode { FixedCount, VariableCount }

    public enum MarkerStyle { None, Square, Circle }

    /// <summary>
    /// A list of chart elements that can also be looked up by name; an unknown name throws.
    /// </summary>
    public class NamedCollection<T> : List<T> where T : class
    {
        private readonly Func<T, string> nameOf;

        internal NamedCollection(Func<T, string> nameOf)
        {
            this.nameOf = nameOf;
        }

        public T this[string name]
        {
            get
            {
                T element = Find(e => nameOf(e) == name);
                if (element == null)
                {
                    throw new ArgumentException(string.Format("No chart element named '{0}'.", name));
                }
                return element;
            }
        }
    }

    public class Grid
    {
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class LabelStyle
    {
        public DateTimeIntervalType IntervalType { get; set; }
        public string Format { get; set; }
    }

    public class AxisScrollBar
    {
        public bool IsPositionedInside { get; set; }
        public bool Enabled { get; set; }
    }

    public class AxisScaleView
    {
        public bool Zoomable { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            Title = "";
            Minimum = double.NaN;
            Maximum = double.NaN;
            MajorGrid = new Grid();
            LabelStyle = new LabelStyle();
            ScrollBar = new AxisScrollBar();
            ScaleView = new AxisScaleView();
        }

        public string Title { get; set; }

        /// <summary>
        /// NaN, the default, means the painted range comes from the data.
        /// </summary>
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalOffsetType { get; set; }
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public Grid MajorGrid { get; private set; }
        public LabelStyle LabelStyle { get; private set; }
        public AxisScrollBar ScrollBar { get; private set; }
        public AxisScaleView ScaleView { get; private set; }
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public bool AutoScroll { get; set; }
        public double Interval { get; set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            Visible = true;
            AxisX = new Axis();
            AxisY = new Axis();
            CursorX = new Cursor();
            CursorY = new Cursor();
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Cursor CursorX { get; private set; }
        public Cursor CursorY { get; private set; }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        public double XValue { get; private set; }
        public double YValue { get; private set; }
    }

    public class DataPointCollection : List<DataPoint>
    {
        /// <summary>
        /// Returns nothing, where the library's AddXY returns the new point's index.
        /// </summary>
        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }
    }

    public class Series
    {
        public Series()
        {
            IsVisibleInLegend = true;
            BorderWidth = 1;
            // The library leaves a series' color empty for the chart palette to fill; here every
            // series is blue until set.
            Color = Color.Blue;
            Points = new DataPointCollection();
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public ChartValueType XValueType { get; set; }
        public int BorderWidth { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        /// <summary>
        /// Starts at 0 here but at 5 in the library, so Chart draws no markers until a size is set.
        /// </summary>
        public int MarkerSize { get; set; }
        public DataPointCollection Points { get; private set; }
    }
}
