// Stand-in for the graph of NI Measurement Studio for WPF (NationalInstruments.Controls Graph, Plot, Axis, AxisDouble,
// LinePlotRenderer, RangeLabeledDivisions, GeneralValueFormatter and the settings they take): a WPF control that
// draws the point arrays of its data source as lines on its axes' ranges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.ni.com/controls/2009/xaml/presentation", "NationalInstruments.Controls")]

namespace NationalInstruments.Controls
{
    /// <summary> How a scale fits its range to the data. </summary>
    public sealed class RangeAdjuster : EnumObject
    {
        public static readonly RangeAdjuster FitLoosely = new RangeAdjuster("FitLoosely");
        private readonly string name;

        private RangeAdjuster(string name) { this.name = name; }

        public override string Name { get { return name; } }
    }

    /// <summary>
    /// Only None is defined; the library's enum has further interaction flags.
    /// </summary>
    [Flags]
    public enum ScaleInteractionModes { None = 0 }

    /// <summary> What dragging on a graph cursor does. </summary>
    public enum CursorInteractionModes { DragMode, SelectionMode }

    /// <summary> Turns a value into the element that shows it. </summary>
    public class ValuePresenterArgs
    {
        public ValuePresenterArgs(object context) { Context = context; }

        /// <summary> The scale the value belongs to. </summary>
        public object Context { get; private set; }
    }

    public class GeneralValueFormatter
    {
        protected virtual UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, UIElement existingVisual)
        {
            var text = existingVisual as TextBlock ?? new TextBlock();
            text.Text = Convert.ToString(value);
            return text;
        }
    }

    public class RangeDivisions
    {
        public RangeDivisionsMode Mode { get; set; } = RangeDivisionsMode.Auto;
    }

    public class RangeLabeledDivisions : RangeDivisions
    {
        public GeneralValueFormatter LabelPresenter { get; set; } = new GeneralValueFormatter();
    }

    public class GridLines { }

    public abstract class Axis
    {
        public Orientation Orientation { get; set; }

        public object Label { get; set; }

        public RangeAdjuster Adjuster { get; set; } = RangeAdjuster.FitLoosely;

        public ScaleInteractionModes InteractionMode { get; set; }

        public RangeLabeledDivisions MajorDivisions { get; set; } = new RangeLabeledDivisions();

        public RangeDivisions MinorDivisions { get; set; } = new RangeDivisions();

        public GridLines MajorGridLines { get; set; }

        internal abstract double Minimum { get; }

        internal abstract double Maximum { get; }

        internal abstract void SetRange(double minimum, double maximum);
    }

    public class Axis<TData> : Axis
    {
        private Range<TData> range;

        public Range<TData> Range
        {
            get { return range; }
            set { range = value; }
        }

        internal override double Minimum { get { return null == range ? 0 : Convert.ToDouble(range.Minimum); } }

        internal override double Maximum { get { return null == range ? 1 : Convert.ToDouble(range.Maximum); } }

        internal override void SetRange(double minimum, double maximum)
        {
            Range = new Range<TData>((TData)Convert.ChangeType(minimum, typeof(TData)), (TData)Convert.ChangeType(maximum, typeof(TData)));
        }
    }

    public class AxisDouble : Axis<double>
    {
        public AxisDouble() { Range = Controls.Range.Create(0d, 10d); }
    }

    /// <summary> How a plot is drawn. </summary>
    public abstract class PlotRenderer : Freezable { }

    public class LinePlotRenderer : PlotRenderer
    {
        public Brush Stroke { get; set; } = Brushes.DodgerBlue;

        protected override Freezable CreateInstanceCore() { return new LinePlotRenderer(); }
    }

    public class Plot
    {
        public string Label { get; set; }

        public PlotRenderer Renderer { get; set; }

        public Axis HorizontalScale { get; set; }

        public Axis VerticalScale { get; set; }
    }

    public class Graph : Control
    {
        private object dataSource;

        public Graph()
        {
            Children = new ObservableCollection<UIElement>();
            Plots = new ObservableCollection<Plot>();
            Axes = new ObservableCollection<Axis>();
            DefaultPlotRenderers = new ObservableCollection<PlotRenderer>();
            Plots.CollectionChanged += (s, e) => InvalidateVisual();
            Axes.CollectionChanged += (s, e) => InvalidateVisual();
        }

        public ObservableCollection<UIElement> Children { get; private set; }

        public ObservableCollection<Plot> Plots { get; private set; }

        public ObservableCollection<Axis> Axes { get; private set; }

        public ObservableCollection<PlotRenderer> DefaultPlotRenderers { get; private set; }

        /// <summary> One point array per plot (or a single point array for the first plot). </summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; InvalidateVisual(); }
        }

        /// <summary> Shows the part of each axis range starting at fraction (x, y) and scaleX, scaleY of it long. </summary>
        public void Zoom(double x, double y, double scaleX, double scaleY)
        {
            foreach (var axis in Axes)
            {
                bool horizontal = axis.Orientation == Orientation.Horizontal;
                double start = horizontal ? x : y, scale = horizontal ? scaleX : scaleY;
                if (scale <= 0) { continue; }
                double min = axis.Minimum, span = axis.Maximum - axis.Minimum;
                axis.SetRange(min + start * span, min + (start + scale) * span);
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Draws only the background and one line series per data array, each clipped to the
        /// control, unlike the library's graph; axes, labels, divisions, grid lines, plot labels
        /// and the Children collection are never drawn.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var area = new Rect(0, 0, ActualWidth, ActualHeight);
            dc.DrawRectangle(Background ?? Brushes.White, null, area);
            var series = Series().ToList();
            for (int i = 0; i < series.Count; i++)
            {
                var plot = i < Plots.Count ? Plots[i] : null;
                var h = plot?.HorizontalScale ?? Axes.FirstOrDefault(a => a.Orientation == Orientation.Horizontal);
                var v = plot?.VerticalScale ?? Axes.FirstOrDefault(a => a.Orientation == Orientation.Vertical);
                var renderer = (plot?.Renderer ?? DefaultPlotRenderers.ElementAtOrDefault(i) ?? DefaultPlotRenderers.FirstOrDefault()) as LinePlotRenderer;
                if (null == h || null == v || series[i].Length < 2) { continue; }
                var pen = new Pen(renderer?.Stroke ?? Brushes.DodgerBlue, 1);
                Func<Point, Point> map = p => new Point(
                    (p.X - h.Minimum) / Math.Max(1e-300, h.Maximum - h.Minimum) * area.Width,
                    area.Height - (p.Y - v.Minimum) / Math.Max(1e-300, v.Maximum - v.Minimum) * area.Height);
                dc.PushClip(new RectangleGeometry(area));
                for (int k = 1; k < series[i].Length; k++) { dc.DrawLine(pen, map(series[i][k - 1]), map(series[i][k])); }
                dc.Pop();
            }
        }

        private IEnumerable<Point[]> Series()
        {
            // Takes only Point arrays or enumerables of Point, with a lone Point array counted as
            // the first series; other data sources, such as the plain numeric arrays the library
            // accepts, draw nothing.
            if (dataSource is Point[] single) { yield return single; yield break; }
            if (dataSource is IEnumerable many)
            {
                foreach (var item in many)
                {
                    if (item is Point[] points) { yield return points; }
                    else if (item is IEnumerable<Point> seq) { yield return seq.ToArray(); }
                }
            }
        }
    }
}
