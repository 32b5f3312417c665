// Stand-in for the framework's charting (System.Windows.Forms.DataVisualization.Charting), which is an empty
// shell on Mono: the chart's data (series, points, legends, titles, strip lines) as the analyzer (NorreVan, NorreVan_Console) uses
// it. A change to a drawn value repaints the chart that holds the element.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartElement
    {
        /// <summary>The chart, or the element or collection owner, that holds this element.</summary>
        internal object Owner;

        public object Tag { get; set; }

        internal Chart Chart
        {
            get
            {
                object owner = Owner;
                while (owner is ChartElement)
                {
                    owner = ((ChartElement)owner).Owner;
                }
                return owner as Chart;
            }
        }

        internal void Invalidate()
        {
            Chart chart = Chart;
            if (chart != null)
            {
                chart.InvalidateChart();
            }
        }

        internal void Set<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Invalidate();
            }
        }
    }

    public abstract class ChartNamedElement : ChartElement
    {
        private string name = "";

        public string Name
        {
            get { return name; }
            set { Set(ref name, value ?? ""); }
        }
    }

    /// <summary>Appearance shared by a series and its points; a point's own Label wins over its series'.</summary>
    public abstract class DataPointCustomProperties : ChartNamedElement
    {
        private Color color = Color.Empty;
        private Color borderColor = Color.Empty;
        private int borderWidth = 1;
        private MarkerStyle markerStyle = MarkerStyle.None;
        private int markerSize = 5;
        private string label = "";
        private Color labelForeColor = Color.Black;
        private Color labelBackColor = Color.Empty;
        private bool isVisibleInLegend = true;

        public Color Color { get { return color; } set { Set(ref color, value); } }

        public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }

        public int BorderWidth { get { return borderWidth; } set { Set(ref borderWidth, value); } }

        public MarkerStyle MarkerStyle { get { return markerStyle; } set { Set(ref markerStyle, value); } }

        public int MarkerSize { get { return markerSize; } set { Set(ref markerSize, value); } }

        /// <summary>Text drawn beside each point; "#VAL" stands for the point's Y value.</summary>
        public string Label { get { return label; } set { Set(ref label, value ?? ""); } }

        public Color LabelForeColor { get { return labelForeColor; } set { Set(ref labelForeColor, value); } }

        public Color LabelBackColor { get { return labelBackColor; } set { Set(ref labelBackColor, value); } }

        public bool IsVisibleInLegend { get { return isVisibleInLegend; } set { Set(ref isVisibleInLegend, value); } }

        public string ToolTip { get; set; }
    }

    public class DataPoint : DataPointCustomProperties
    {
        private double xValue;
        private double[] yValues;

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            this.yValues = new double[] { yValue };
        }

        public double XValue
        {
            get { return xValue; }
            set { Set(ref xValue, value); }
        }

        public double[] YValues
        {
            get { return yValues; }
            set { yValues = value; Invalidate(); }
        }

        /// <summary>Text shown under the point on the X axis when the X value was bound from text.</summary>
        internal string AxisLabel;

        public void SetValueXY(object xValue, params object[] yValue)
        {
            this.xValue = ToDouble(xValue);
            double[] values = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
            {
                values[i] = ToDouble(yValue[i]);
            }
            YValues = values;
        }

        internal static double ToDouble(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class Series : DataPointCustomProperties
    {
        private SeriesChartType chartType = SeriesChartType.Column;
        private AxisType yAxisType = AxisType.Primary;
        private bool enabled = true;

        public Series()
        {
            Points = new DataPointCollection(this);
            XValueMember = "";
            YValueMembers = "";
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public SeriesChartType ChartType { get { return chartType; } set { Set(ref chartType, value); } }

        public AxisType YAxisType { get { return yAxisType; } set { Set(ref yAxisType, value); } }

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }

        public DataPointCollection Points { get; private set; }

        /// <summary>Column of the chart's DataSource that gives the X values.</summary>
        public string XValueMember { get; set; }

        /// <summary>Column of the chart's DataSource that gives the Y values.</summary>
        public string YValueMembers { get; set; }

        /// <summary>The data source the points were last bound from.</summary>
        internal object BoundSource;
    }

    public class Legend : ChartNamedElement
    {
        private bool enabled = true;
        private Docking docking = Docking.Right;

        public bool Enabled { get { return enabled; } set { Set(ref enabled, value); } }

        public Docking Docking { get { return docking; } set { Set(ref docking, value); } }
    }

    public class Title : ChartNamedElement
    {
        private string text = "";

        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }
    }

    /// <summary>A horizontal line across the plot at IntervalOffset on the axis that holds it, with its text.</summary>
    public class StripLine : ChartElement
    {
        private Color borderColor = Color.Empty;
        private int borderWidth = 1;
        private double intervalOffset;
        private string text = "";
        private StringAlignment textAlignment = StringAlignment.Far;
        private StringAlignment textLineAlignment = StringAlignment.Near;

        public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }

        public int BorderWidth { get { return borderWidth; } set { Set(ref borderWidth, value); } }

        public double IntervalOffset { get { return intervalOffset; } set { Set(ref intervalOffset, value); } }

        public string Text { get { return text; } set { Set(ref text, value ?? ""); } }

        public StringAlignment TextAlignment { get { return textAlignment; } set { Set(ref textAlignment, value); } }

        public StringAlignment TextLineAlignment { get { return textLineAlignment; } set { Set(ref textLineAlignment, value); } }

        public string ToolTip { get; set; }
    }
}
