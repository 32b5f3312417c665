// Stand-in for the framework's charting (System.Windows.Forms.DataVisualization.Charting), which is an empty
// shell on Mono: the chart area with its axes (ranges, grids, strip lines, zoom view) and cursors.
// An axis whose Minimum or Maximum is NaN (the default) takes it from the data of the enabled series on it and
// from its strip lines, widened to whole steps and started from zero.
using System;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea : ChartNamedElement
    {
        private string backImage = "";

        public ChartArea()
        {
            AxisX = new Axis(this, AxisName.X);
            AxisY = new Axis(this, AxisName.Y);
            AxisY2 = new Axis(this, AxisName.Y2);
            CursorX = new Cursor();
            CursorY = new Cursor();
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public Axis AxisY2 { get; private set; }

        public Axis[] Axes
        {
            get { return new Axis[] { AxisX, AxisY, AxisY2 }; }
        }

        public Cursor CursorX { get; private set; }

        public Cursor CursorY { get; private set; }

        /// <summary>Path of an image drawn behind the plot.</summary>
        public string BackImage { get { return backImage; } set { Set(ref backImage, value ?? ""); } }

        public ChartImageWrapMode BackImageWrapMode { get; set; }

        public Color BackImageTransparentColor { get; set; }

        /// <summary>Binds the series to the chart's data source, so the automatic axis limits follow the data.</summary>
        public void RecalculateAxesScale()
        {
            Chart chart = Chart;
            if (chart != null)
            {
                chart.BindData();
            }
        }

        /// <summary>The plot rectangle of the last layout, in the chart's pixels.</summary>
        internal RectangleF PlotRectangle = new RectangleF(0, 0, 1, 1);

        /// <summary>Smallest and largest value on an axis: the points of the enabled series on it (all for X)
        /// and the strip lines it holds. False when there is none.</summary>
        internal bool DataRange(Axis axis, out double min, out double max, out bool columns)
        {
            min = double.MaxValue;
            max = double.MinValue;
            columns = false;
            Chart chart = Chart;
            if (chart != null)
            {
                chart.BindData();
                foreach (Series series in chart.Series)
                {
                    if (!series.Enabled || (axis.AxisName == AxisName.Y && series.YAxisType != AxisType.Primary)
                        || (axis.AxisName == AxisName.Y2 && series.YAxisType != AxisType.Secondary))
                    {
                        continue;
                    }
                    columns |= series.ChartType == SeriesChartType.Column && series.Points.Count > 0;
                    foreach (DataPoint point in series.Points)
                    {
                        double value = axis.AxisName == AxisName.X ? point.XValue : point.YValues[0];
                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                        {
                            min = Math.Min(min, value);
                            max = Math.Max(max, value);
                        }
                    }
                }
            }
            foreach (StripLine line in axis.StripLines)
            {
                min = Math.Min(min, line.IntervalOffset);
                max = Math.Max(max, line.IntervalOffset);
            }
            return min <= max;
        }
    }

    public class Axis : ChartElement
    {
        private string title = "";
        private double minimum = double.NaN;
        private double maximum = double.NaN;
        private double interval;

        internal Axis(ChartArea area, AxisName name)
        {
            Owner = area;
            AxisName = name;
            LabelStyle = new LabelStyle { Owner = this };
            MajorGrid = new Grid(true) { Owner = this };
            MinorGrid = new Grid(false) { Owner = this };
            ScaleView = new AxisScaleView { Owner = this };
            ScrollBar = new AxisScrollBar();
            StripLines = new StripLinesCollection(this);
        }

        internal ChartArea Area
        {
            get { return (ChartArea)Owner; }
        }

        public AxisName AxisName { get; private set; }

        public string Title { get { return title; } set { Set(ref title, value ?? ""); } }

        /// <summary>NaN (the default) takes the limit from the data.</summary>
        public double Minimum
        {
            get
            {
                double min, max;
                return AutoRange(out min, out max) ? min : double.NaN;
            }
            set { Set(ref minimum, value); }
        }

        /// <summary>NaN (the default) takes the limit from the data.</summary>
        public double Maximum
        {
            get
            {
                double min, max;
                return AutoRange(out min, out max) ? max : double.NaN;
            }
            set { Set(ref maximum, value); }
        }

        /// <summary>Distance between grid lines and labels; 0 or NaN picks a whole step.</summary>
        public double Interval { get { return interval; } set { Set(ref interval, value); } }

        public IntervalAutoMode IntervalAutoMode { get; set; }

        public LabelStyle LabelStyle { get; private set; }

        public Grid MajorGrid { get; private set; }

        public Grid MinorGrid { get; private set; }

        public AxisScaleView ScaleView { get; private set; }

        public AxisScrollBar ScrollBar { get; private set; }

        public StripLinesCollection StripLines { get; private set; }

        /// <summary>The automatic limits are always whole steps here, so there is nothing left to round.</summary>
        public void RoundAxisValues()
        {
        }

        /// <summary>The axis value at a pixel position of the chart (x for the X axis, y for the others).</summary>
        public double PixelPositionToValue(double position)
        {
            double min, max;
            ViewRange(out min, out max);
            RectangleF plot = Area.PlotRectangle;
            if (AxisName == AxisName.X)
            {
                return min + (position - plot.Left) / plot.Width * (max - min);
            }
            return max - (position - plot.Top) / plot.Height * (max - min);
        }

        internal float ValueToPixel(double value, double min, double max)
        {
            RectangleF plot = Area.PlotRectangle;
            double pixel = AxisName == AxisName.X
                ? plot.Left + (value - min) / (max - min) * plot.Width
                : plot.Bottom - (value - min) / (max - min) * plot.Height;
            return (float)Math.Max(-100000, Math.Min(100000, pixel));
        }

        /// <summary>The limits as set, or from the data; false when one is unset and there is no data.</summary>
        internal bool AutoRange(out double min, out double max)
        {
            min = minimum;
            max = maximum;
            if (!double.IsNaN(min) && !double.IsNaN(max))
            {
                return true;
            }
            double dataMin, dataMax;
            bool columns;
            if (!Area.DataRange(this, out dataMin, out dataMax, out columns))
            {
                return false;
            }
            if (columns && AxisName == AxisName.X)
            {
                // Columns stand on whole X positions: leave a step free on both sides.
                dataMin -= 1;
                dataMax += 1;
            }
            dataMin = Math.Min(dataMin, 0);
            dataMax = Math.Max(dataMax, 0);
            if (!double.IsNaN(min))
            {
                dataMin = min;
                dataMax = Math.Max(dataMax, min);
            }
            if (!double.IsNaN(max))
            {
                dataMax = max;
                dataMin = Math.Min(dataMin, max);
            }
            if (dataMax == dataMin)
            {
                dataMax = dataMin + 1;
            }
            double step = NiceStep((dataMax - dataMin) / 8);
            if (double.IsNaN(min))
            {
                min = Math.Floor(dataMin / step) * step;
            }
            if (double.IsNaN(max))
            {
                max = Math.Ceiling(dataMax / step) * step;
            }
            return true;
        }

        /// <summary>The range drawn: the zoomed view, else the limits, else 0 to 100.</summary>
        internal void ViewRange(out double min, out double max)
        {
            if (!AutoRange(out min, out max))
            {
                min = double.IsNaN(minimum) ? 0 : minimum;
                max = double.IsNaN(maximum) ? min + 100 : maximum;
            }
            if (ScaleView.IsZoomed)
            {
                min = ScaleView.Position;
                max = ScaleView.Position + ScaleView.Size;
            }
            if (!(max > min))
            {
                max = min + 1;
            }
        }

        /// <summary>Grid and label step for a drawn range.</summary>
        internal double Step(double min, double max)
        {
            double step = interval;
            if (double.IsNaN(step) || step <= 0 || (max - min) / step > 50 || (max - min) / step < 2)
            {
                step = NiceStep((max - min) / 8);
            }
            return step;
        }

        /// <summary>1, 2 or 5 times a power of ten, at least the given size.</summary>
        internal static double NiceStep(double size)
        {
            if (!(size > 0) || double.IsInfinity(size))
            {
                return 1;
            }
            double power = Math.Pow(10, Math.Floor(Math.Log10(size)));
            double fraction = size / power;
            return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * power;
        }
    }

    public class LabelStyle : ChartElement
    {
        private string format = "";

        /// <summary>.NET format of the axis labels; "{#}" is read as "#".</summary>
        public string Format { get { return format; } set { Set(ref format, value ?? ""); } }

        internal string FormatValue(double value)
        {
            string text = format;
            if (text.StartsWith("{") && text.EndsWith("}"))
            {
                text = text.Substring(1, text.Length - 2);
            }
            return text.Length == 0 ? Math.Round(value, 10).ToString() : value.ToString(text);
        }
    }

    public class Grid : ChartElement
    {
        private bool enabled;
        private Color lineColor = Color.Black;
        private ChartDashStyle lineDashStyle = ChartDashStyle.Solid;

        internal Grid(bool enabled)
        {
            this.enabled = enabled;
        }

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }

        public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }

        public ChartDashStyle LineDashStyle { get { return lineDashStyle; } set { Set(ref lineDashStyle, value); } }
    }

    /// <summary>The part of an axis that is shown; Zoom(min, max) narrows it, Zoom over the axis limits shows them
    /// all again.</summary>
    public class AxisScaleView : ChartElement
    {
        internal AxisScaleView()
        {
            Zoomable = true;
            Position = double.NaN;
            Size = double.NaN;
        }

        /// <summary>Whether the user may zoom this axis by dragging over the plot.</summary>
        public bool Zoomable { get; set; }

        internal double Position;

        internal double Size;

        internal bool IsZoomed
        {
            get { return !double.IsNaN(Position) && Size > 0; }
        }

        public void Zoom(double viewStart, double viewEnd)
        {
            Position = Math.Min(viewStart, viewEnd);
            Size = Math.Abs(viewEnd - viewStart);
            Invalidate();
        }
    }

    public class AxisScrollBar
    {
        internal AxisScrollBar()
        {
            Enabled = true;
            IsPositionedInside = true;
        }

        public bool Enabled { get; set; }

        public bool IsPositionedInside { get; set; }
    }

    /// <summary>Cursor settings of an area; with IsUserSelectionEnabled the user drags a range to zoom into.</summary>
    public class Cursor
    {
        internal Cursor()
        {
            LineColor = Color.Red;
        }

        public Color LineColor { get; set; }

        public bool IsUserEnabled { get; set; }

        public bool IsUserSelectionEnabled { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }
    }
}
