// Stand-in for the framework's charting (System.Windows.Forms.DataVisualization.Charting), which is an empty
// shell on Mono: the enumerations and event arguments that the analyzer (NorreVan, NorreVan_Console) uses.
using System;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn. A new series draws as columns.</summary>
    public enum SeriesChartType
    {
        Column,
        Point,
        FastPoint,
        Line,
        FastLine,
        Spline,
        StepLine
    }

    public enum MarkerStyle
    {
        None,
        Cross
    }

    /// <summary>Primary puts a series on the left Y axis, Secondary on the right one (AxisY2).</summary>
    public enum AxisType
    {
        Primary,
        Secondary
    }

    public enum AxisName
    {
        X,
        Y,
        Y2
    }

    public enum ChartImageFormat
    {
        Png,
        Bmp,
        Emf,
        Gif,
        Jpeg,
        Tiff
    }

    public enum ChartImageWrapMode
    {
        Tile,
        Scaled
    }

    public enum ChartDashStyle
    {
        Solid,
        Dot
    }

    public enum Docking
    {
        Right,
        Bottom
    }

    public enum IntervalAutoMode
    {
        FixedCount
    }

    public enum DateTimeIntervalType
    {
        Auto,
        Number
    }

    /// <summary>Raised before the chart is drawn, on screen and in SaveImage.</summary>
    public class ChartPaintEventArgs : EventArgs
    {
        internal ChartPaintEventArgs()
        {
        }
    }

    /// <summary>Raised when the user zooms an axis by dragging a selection.</summary>
    public class ViewEventArgs : EventArgs
    {
        internal ViewEventArgs(Axis axis, double newPosition, double newSize)
        {
            Axis = axis;
            NewPosition = newPosition;
            NewSize = newSize;
        }

        public Axis Axis { get; private set; }

        public double NewPosition { get; private set; }

        public double NewSize { get; private set; }
    }
}
