/*
 * A WPF user control that wraps a National Instruments Graph and holds keyed line plots.
 * InitializeGraph rebuilds the plots and axes from a list of PlotSpecifier objects, and plots
 * whose axis label matches share one axis. UpdateData, AppendData, ClearData and ClearAllData
 * change a map from key to points, then rebuild the graph's DataSource through GetDataSource,
 * which orders the data by each plot's position in Graph.Plots. The zoom sliders call DoZoom under
 * a reentrancy flag. The control is its own DataContext, so its properties raise PropertyChanged
 * for the XAML bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using System.ComponentModel;
using NationalInstruments.Controls.Data;

namespace Lorvovia.Controls
{
    /// <summary>
    /// Interaction logic for ControlTAGraphWPF.xaml
    /// </summary>
    public partial class ControlTAGraphWPF : UserControl, INotifyPropertyChanged
    {
        #region X-Y Plotting version 2

        /// <summary>
        /// A container to specify plot params. This is intended to simplify the interface of <seealso cref="ControlTAGraphWPF"/>.
        /// </summary>
        public class PlotSpecifier
        {
            /// <summary>
            /// The label for the x-axis
            /// </summary>
            public string xAxisLabel;
            /// <summary>
            /// The label for the y-axis
            /// </summary>
            public string yAxisLabel;
            /// <summary>
            /// Used as the x-axis label when no label is given.
            /// </summary>
            public string xAxisUnits;
            /// <summary>
            /// Used as the y-axis label when no label is given.
            /// </summary>
            public string yAxisUnits;
            /// <summary>
            /// The fixed range of the x-axis
            /// </summary>
            public IRange xRange;
            /// <summary>
            /// The fixed range of the y-axis
            /// </summary>
            public IRange yRange;
            /// <summary>
            /// The key to this plot. This key can be specified, in which case the default will be replaced with the specified key.
            /// If not specified, a unique key will be automatically generated.
            /// </summary>
            public object key = Guid.NewGuid();
            /// <summary>
            /// PlotRenderer color of the plot.
            /// </summary>
            public Color color = Colors.DodgerBlue;
        }

        /// <summary>
        /// Maps each spec key to the plot made for it by the last InitializeGraph call; the whole
        /// map is replaced on each call.
        /// </summary>
        Dictionary<object, Plot> _v2Plots = new Dictionary<object, Plot>();
        /// <summary>
        /// Points per key, stored as given. InitializeGraph does not clear this map, so data for a
        /// key that is reused after reinitializing still shows.
        /// </summary>
        Dictionary<object, IEnumerable<Point>> _v2DataSource = new Dictionary<object, IEnumerable<Point>>();

        /// <summary>
        /// Clears children, plots and axes (the constructor's default axes included), then adds one
        /// plot per spec. If two specs share a key, both plots stay in the graph, but only the
        /// later one is kept in _v2Plots.
        /// </summary>
        public void InitializeGraph(IEnumerable<PlotSpecifier> plotSpecs)
        {
            // Built locally and assigned to _v2Plots only after every spec has been added.
            var plots = new Dictionary<object, Plot>();
            _graph.Children.Clear();
            _graph.Plots.Clear();
            _graph.Axes.Clear();
            foreach (var plotSpec in plotSpecs)
            {
                // The axis label falls back from label to units to an empty string. For example,
                // two specs that have no yAxisLabel and yAxisUnits "V" get the same vertical axis.
                var plot = new Plot()
                {
                    Label = plotSpec.key.ToString(),
                    Renderer = new LinePlotRenderer()
                    {
                        Stroke = new SolidColorBrush(plotSpec.color)
                    },
                    HorizontalScale = ObtainXAxis(plotSpec.xAxisLabel ?? plotSpec.xAxisUnits ?? string.Empty),
                    VerticalScale = ObtainYAxis(plotSpec.yAxisLabel ?? plotSpec.yAxisUnits ?? string.Empty)
                };
                plots[plotSpec.key] = plot;
                _graph.Plots.Add(plot);
                // The range is set on a possibly shared axis, so a later spec's range overwrites
                // an earlier one. The cast through object needs the IRange to really be a
                // Range<double>, or it throws InvalidCastException.
                if (plotSpec.xRange != null && plot.HorizontalScale is AxisDouble)
                {
                    (plot.HorizontalScale as AxisDouble).Range = (Range<double>)(object)plotSpec.xRange;
                }
                if (plotSpec.yRange != null && plot.VerticalScale is AxisDouble)
                {
                    (plot.VerticalScale as AxisDouble).Range = (Range<double>)(object)plotSpec.yRange;
                }
            }
            _v2Plots = plots;
        }

        /// <summary>
        /// Replaces the points for a key, which need not have a plot. The enumerable is kept as
        /// given and is read again each time the data source is rebuilt.
        /// </summary>
        public void UpdateData(object key, IEnumerable<Point> data)
        {
            _v2DataSource[key] = data;
            _graph.DataSource = GetDataSource();
        }

        /// <summary>
        /// Concat is lazy, so repeated appends chain the enumerables. Appending [a] and then [b]
        /// yields a, b, and both sources are read again on every rebuild. A key with no data
        /// behaves like UpdateData.
        /// </summary>
        public void AppendData(object key, IEnumerable<Point> data)
        {
            if (_v2DataSource.ContainsKey(key))
            {
                data = _v2DataSource[key].Concat(data);
            }
            _v2DataSource[key] = data;
            _graph.DataSource = GetDataSource();
        }

        /// <summary>
        /// An absent key only causes a rebuild; the plot stays and gets null data.
        /// </summary>
        public void ClearData(object key)
        {
            if (_v2DataSource.ContainsKey(key))
            {
                _v2DataSource.Remove(key);
            }
            _graph.DataSource = GetDataSource();
        }

        public void ClearAllData()
        {
            _v2DataSource.Clear();
            _graph.DataSource = GetDataSource();
        }
        #endregion

        #region Utility methods
        public Graph Graph { get { return _graph; } }

        /// <summary>
        /// Does nothing until the control is loaded. Each scale is the zoom value divided by its
        /// slider's Maximum, with the origin fixed at (0, 0). For example, a HorizontalZoomValue of
        /// 50 with a Maximum of 200 gives an xScale of 0.25.
        /// </summary>
        void DoZoom()
        {
            if (!this.IsLoaded)
            {
                return;
            }
            var x = 0d;
            var y = 0d;
            var xScale = HorizontalZoomValue / HorizontalZoomSlider.Maximum;
            var yScale = VerticalZoomValue / VerticalZoomSlider.Maximum;

            _graph.Zoom(x, y, xScale, yScale);
        }

        /// <summary>
        /// Returns the first vertical axis whose label is equal by object.Equals, so an empty label
        /// matches an axis with an empty label. If no such AxisDouble exists, it adds a new one
        /// with range -2 to 2, loose fitting, no interaction, and a CustomFormatter for the major
        /// labels.
        /// </summary>
        AxisDouble ObtainYAxis(string label)
        {
            var axis = _graph.Axes.FirstOrDefault(
                axis_ => Orientation.Vertical == axis_.Orientation && Equals(label, axis_.Label)
                ) as AxisDouble;
            if (axis != null)
            {
                return axis;
            }
            axis = new AxisDouble()
            {
                Orientation = Orientation.Vertical,
                Range = Range.Create(-2d, 2d),
                Adjuster = RangeAdjuster.FitLoosely,
                InteractionMode = ScaleInteractionModes.None,
                MajorDivisions = new RangeLabeledDivisions() { LabelPresenter = new CustomFormatter() },
                MajorGridLines = null,
                MinorDivisions = null,
                Label = label
            };
            _graph.Axes.Add(axis);
            return axis;
        }

        /// <summary>
        /// Works like ObtainYAxis for horizontal axes, but the new axis starts at 0 to 10 and keeps
        /// the default label presenter.
        /// </summary>
        AxisDouble ObtainXAxis(string label)
        {
            var axis = _graph.Axes.FirstOrDefault(
                axis_ => Orientation.Horizontal == axis_.Orientation && Equals(label, axis_.Label)
                ) as AxisDouble;
            if (axis != null)
            {
                return axis;
            }
            axis = new AxisDouble()
            {
                Orientation = Orientation.Horizontal,
                Range = Range.Create(0d, 10d),
                Adjuster = RangeAdjuster.FitLoosely,
                InteractionMode = ScaleInteractionModes.None,
                MajorGridLines = null,
                MinorDivisions = null,
                Label = label
            };
            _graph.Axes.Add(axis);
            return axis;

        }

        /// <summary>
        /// Accepts only keys from the last InitializeGraph call and throws KeyNotFoundException for
        /// any other key.
        /// </summary>
        Plot GetPlot(object key)
        {
            if (!_v2Plots.ContainsKey(key))
            {
                throw new KeyNotFoundException("No such plot exists.");
            }
            return _v2Plots[key];
        }

        /// <summary>
        /// Yields one entry per plot in _v2Plots, ordered by the plot's index in _graph.Plots. A
        /// key without data yields null. For example, with plots A at index 0 and B at index 1 and
        /// data only for B, it yields [null, B's points]. The sequence is lazy, so ToArray runs
        /// when the graph enumerates it.
        /// </summary>
        IEnumerable<Point[]> GetDataSource()
        {
            return _v2Plots.Keys.OrderBy(key => _graph.Plots.IndexOf(_v2Plots[key])).Select(key =>
                {
                    if (!_v2DataSource.ContainsKey(key))
                    {
                        return null;
                    }
                    return _v2DataSource[key].ToArray();
                });
        }
        #endregion

        #region Events
        private void _graph_MouseMove(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Set while a slider-driven zoom runs, so that a nested slider change does not zoom again.
        /// </summary>
        bool m_updating;

        private void horzAxis_RangeChanged(object sender, EventArgs e)
        {
        }
        private void vertAxis_RangeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The flag is reset in finally, so an exception from DoZoom does not block later zooms.
        /// </summary>
        private void ZoomSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (m_updating)
                return;

            m_updating = true;
            try
            {
                this.DoZoom();
            }
            finally
            {
                m_updating = false;
            }
        }

        #endregion

        /// <summary>
        /// The DataContext is set before InitializeComponent, so the XAML bindings resolve against
        /// this control's properties. The initial DataSource is one default Point.
        /// </summary>
        public ControlTAGraphWPF()
        {
            this.DataContext = this;
            InitializeComponent();

            this._graph.DataSource = new Point[1];

            // The renderer used for plots that are not given one, such as plots added without
            // InitializeGraph.
            this._graph.DefaultPlotRenderers.Add(new LinePlotRenderer()
            {
                Stroke = new SolidColorBrush(Color.FromRgb(30, 144 ,255))
            });

            // The default axes are used until InitializeGraph clears them.
            var horzAxis = new AxisDouble()
            {
                Orientation = Orientation.Horizontal,
                Range = Range.Create(0d, 20d),
                Adjuster = RangeAdjuster.FitLoosely,
                InteractionMode = ScaleInteractionModes.None,
                MajorGridLines = null,
                MinorDivisions = null
            };
            var vertAxis = new AxisDouble()
            {
                Orientation = Orientation.Vertical,
                Range = Range.Create(-2d, 2d),
                Adjuster = RangeAdjuster.FitLoosely,
                InteractionMode = ScaleInteractionModes.None,
                MajorDivisions = new RangeLabeledDivisions() { LabelPresenter = new CustomFormatter() },
                MajorGridLines = null,
                MinorDivisions = null
            };
            _graph.Axes.Add(horzAxis);
            _graph.Axes.Add(vertAxis);
        }

        private bool _autoScale = true;

        public bool AutoScale
        {
            get { return _autoScale; }
            // Turning auto scale on hides the vertical zoom, and turning it off shows it. The
            // defaults (true, and false for IsYZoomVisible) already agree.
            set { _autoScale = value; OnPropertyChanged("AutoScale"); IsYZoomVisible = !value; }
        }

        private bool _isYZoomVisible;

        public bool IsYZoomVisible
        {
            get { return _isYZoomVisible; }
            set { _isYZoomVisible = value; OnPropertyChanged("IsYZoomVisible"); }
        }

        /// <summary>
        /// Divided by HorizontalZoomSlider.Maximum in DoZoom to get the horizontal scale.
        /// </summary>
        private int _horizontalZoomValue = 100;

        public int HorizontalZoomValue
        {
            get { return _horizontalZoomValue; }
            set { _horizontalZoomValue = value; OnPropertyChanged("HorizontalZoomValue"); }
        }

        /// <summary>
        /// Divided by VerticalZoomSlider.Maximum in DoZoom to get the vertical scale.
        /// </summary>
        private int _verticalZoomValue = 100;

        public int VerticalZoomValue
        {
            get { return _verticalZoomValue; }
            set { _verticalZoomValue = value; OnPropertyChanged("VerticalZoomValue"); }
        }

        private bool _isMirrorRange;

        public bool IsMirrorRange
        {
            get { return _isMirrorRange; }
            set { _isMirrorRange = value; OnPropertyChanged("IsMirrorRange"); }
        }


        private bool _showZoomHorz = true;

        public bool ShowZoomHorz
        {
            get { return _showZoomHorz; }
            set
            {
                _showZoomHorz = value;
                OnPropertyChanged("ShowZoomHorz");
                if (value)
                {
                    HorizontalZoomSlider.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hiding the slider also resets the horizontal zoom value to 100, which raises
                    // PropertyChanged.
                    HorizontalZoomSlider.Visibility = System.Windows.Visibility.Collapsed;
                    HorizontalZoomValue = 100;
                }
            }
        }

        private bool _showAutoScaleControls = true;

        public bool ShowAutoScaleControls
        {
            get { return _showAutoScaleControls; }
            set
            {
                _showAutoScaleControls = value;
                OnPropertyChanged("ShowAutoScaleControls");
                if (value)
                {
                    chkAutoScale.Visibility = Visibility.Visible;
                    lblAutoScale.Visibility = Visibility.Visible;
                }
                else
                {
                    chkAutoScale.Visibility = Visibility.Collapsed;
                    lblAutoScale.Visibility = Visibility.Collapsed;
                    // Hiding the controls forces AutoScale on, which in turn hides the vertical
                    // zoom.
                    AutoScale = true;
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copied to a local, so a handler that is removed between the null check and the call
            // cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }

    /// <summary>
    /// Division mode that places major divisions at whole multiples of Interval, which defaults to
    /// 10.
    /// </summary>
    public class CustomRanger : RangeDivisionsMode
    {
        public double? Interval { get; set; }

        public override IList<TData> GetDivisions<TData>(IRangeDataMapper<TData> mapper, int divisionsEstimate)
        {
            // Works only for double data; the cast throws for any other TData.
            var realMapper = (IRangeDataMapper<double>)(object)mapper;
            Range<double> range = realMapper.Range;
            double interval = Interval ?? 10.0d;
            // The start is rounded down to a multiple of the interval, so it can lie below the
            // range minimum. For example, a range of -3 to 25 with interval 10 gives -10, 0, 10,
            // 20. Interval must be positive for the sequence to end at the maximum.
            double start = Math.Floor(range.Minimum / interval) * interval;

            //as this algorithm stands - the interval is used over and over until it goes beyond the max
            return Enumerable.Range(0, int.MaxValue).Select(i => start + interval * i).TakeWhile(d => d <= range.Maximum).Cast<TData>().ToList();
        }

        public override IList<TData> GetSubdivisions<TData>(IRangeDataMapper<TData> mapper, IList<TData> dependentDivisions)
        {
            // No minor divisions are produced.
            return new List<TData>();
        }
    }

    public class CustomFormatter : GeneralValueFormatter
    {
        /// <summary>
        /// Formats the value with the base formatter, then fixes the resulting TextBlock's width at
        /// 30 so that axis labels take equal width. The result must be a TextBlock.
        /// </summary>
        protected override System.Windows.UIElement VisualizeCore<TData>(TData value, ValuePresenterArgs args, System.Windows.UIElement existingVisual)
        {
            var result = base.VisualizeCore(value, args, existingVisual);
            var range = ((Axis<TData>)(object)args.Context).Range.Comparer;
            (result as TextBlock).Width = 30;
            return result;
        }
    }
}
