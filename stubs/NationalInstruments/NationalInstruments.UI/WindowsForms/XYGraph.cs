// Stand-in for the graph controls of NI Measurement Studio for Windows Forms (NationalInstruments.UI.WindowsForms
// XYGraph, WaveformGraph): a control that draws its plot area, axes (ticks, labels, captions, grid),
// plots and cursors with GDI+, autoscales its axes to the data, and lets the user zoom, pan and drag cursors.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public abstract class XYGraph : Control, ISupportInitialize, IGraphOwner
    {
        private readonly Stack<Range[]> zoomHistory = new Stack<Range[]>();
        private int updateDepth;
        private Point? dragStart;
        private Point dragNow;
        private XYCursor draggedCursor;
        private Range[] panStartRanges;
        private Color plotAreaColor = Color.Black;
        private string caption = string.Empty;

        protected XYGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            XAxes = new XAxisCollection { Owner = this };
            YAxes = new YAxisCollection { Owner = this };
            Cursors = new XYCursorCollection { Owner = this };
            BackColor = SystemColors.Control;
            ForeColor = Color.Black;
            SelectionColor = Color.Yellow;
            Border = Border.Etched;
            PlotAreaBorder = Border.None;
            InteractionModeDefault = GraphDefaultInteractionMode.ZoomXY;
            ZoomAnimation = true;
            UseColorGenerator = false;
        }

        public event ActionEventHandler Zoom;

        public event ActionEventHandler Pan;

        public event ActionEventHandler ZoomPanReset;

        public event CollectionChangeEventHandler PlotsChanged;

        public event XYPlotDataChangedEventHandler PlotDataChanged;

        public event XAxisEventHandler XAxisRangeChanged;

        public event YAxisEventHandler YAxisRangeChanged;

        public event MouseEventHandler PlotAreaMouseMove;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XAxisCollection XAxes { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public YAxisCollection YAxes { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public XYCursorCollection Cursors { get; private set; }

        public Color PlotAreaColor { get { return plotAreaColor; } set { plotAreaColor = value; Invalidate(); } }

        public Color SelectionColor { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Invalidate(); } }

        public Font CaptionFont { get; set; }

        public bool CaptionVisible { get; set; } = true;

        /// <summary>
        /// CaptionPosition and CaptionBackColor are only stored in this stub. It always draws the
        /// caption centred at the top with no background, whereas NI's graph places and fills the
        /// caption as these say.
        /// </summary>
        public CaptionPosition CaptionPosition { get; set; } = CaptionPosition.Top;

        public Color CaptionForeColor { get; set; }

        public Color CaptionBackColor { get; set; }

        public Border Border { get; set; }

        public Border PlotAreaBorder { get; set; }

        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }

        /// <summary>
        /// Only stored in this stub: zooms take effect at once, while NI's graph animates them when
        /// this is true.
        /// </summary>
        public bool ZoomAnimation { get; set; }

        public bool UseColorGenerator { get; set; }

        /// <summary> Number of zoom/pan steps that UndoZoomPan can take back. </summary>
        public int InteractionHistoryCount { get { return zoomHistory.Count; } }

        /// <summary> The plot area in client coordinates. </summary>
        public Rectangle PlotAreaBounds { get { return Layout(null); } }

        /// <summary> The plots the graph draws, in drawing order. </summary>
        internal abstract IEnumerable<XYPlot> AllPlots { get; }

        public void BeginInit() { updateDepth++; }

        public void EndInit() { EndUpdate(); }

        public void BeginUpdate() { updateDepth++; }

        public void EndUpdate()
        {
            if (updateDepth > 0) { updateDepth--; }
            if (0 == updateDepth) { UpdateAutoScale(); Invalidate(); }
        }

        /// <summary> Zooms all axes to the given rectangle of client coordinates. </summary>
        public void ZoomXY(RectangleF rectangle) { ZoomTo(rectangle, true, true); }

        /// <summary> Takes back the last zoom or pan. </summary>
        public void UndoZoomPan()
        {
            if (0 == zoomHistory.Count) { return; }
            Restore(zoomHistory.Pop());
            ZoomPanReset?.Invoke(this, ActionEventArgs.Empty);
        }

        /// <summary> Goes back to the ranges before the first zoom or pan. </summary>
        public void ResetZoomPan()
        {
            if (0 == zoomHistory.Count) { return; }
            Range[] first = null;
            while (zoomHistory.Count > 0) { first = zoomHistory.Pop(); }
            Restore(first);
            ZoomPanReset?.Invoke(this, ActionEventArgs.Empty);
        }

        /// <summary> The data coordinates (of the first axes) of a client point. </summary>
        public PointF PointToVirtual(Point point)
        {
            var area = PlotAreaBounds;
            var xa = XAxes.FirstOrDefault(); var ya = YAxes.FirstOrDefault();
            double x = null == xa ? 0 : xa.ValueAt((point.X - area.Left) / (double)Math.Max(1, area.Width));
            double y = null == ya ? 0 : ya.ValueAt((area.Bottom - point.Y) / (double)Math.Max(1, area.Height));
            return new PointF((float)x, (float)y);
        }

        /// <summary> The plot with a point nearest to the client point (within a few pixels), or null. </summary>
        public XYPlot GetPlotAt(int x, int y)
        {
            int index;
            return PlotAt(new Point(x, y), 5, out index);
        }

        /// <summary> Paints the graph into another surface. </summary>
        public void Draw(ComponentDrawArgs args)
        {
            var state = args.Graphics.Save();
            args.Graphics.TranslateTransform(args.Bounds.X, args.Bounds.Y);
            Paint(args.Graphics, new Rectangle(Point.Empty, args.Bounds.Size));
            args.Graphics.Restore(state);
        }

        void IGraphOwner.ElementChanged(GraphElement element)
        {
            if (0 == updateDepth) { UpdateAutoScale(); }
            if (IsHandleCreated && InvokeRequired) { BeginInvoke(new MethodInvoker(Invalidate)); }
            else { Invalidate(); }
        }

        void IGraphOwner.CollectionChanged(object collection)
        {
            // A plot added without axes is put on the graph's first ones, as NI's graph does.
            foreach (XYPlot p in (collection as System.Collections.IEnumerable ?? new object[0]).OfType<XYPlot>()) { if (null == p.XAxis) { p.XAxis = XAxes.FirstOrDefault(); } if (null == p.YAxis) { p.YAxis = YAxes.FirstOrDefault(); } }
            if (!(collection is XAxisCollection) && !(collection is YAxisCollection) && !(collection is XYCursorCollection)) { PlotsChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, collection)); }
            ((IGraphOwner)this).ElementChanged(null);
        }

        void IGraphOwner.AxisRangeChanged(Axis axis)
        {
            if (axis is XAxis x) { XAxisRangeChanged?.Invoke(this, new XAxisEventArgs(x)); }
            else if (axis is YAxis y) { YAxisRangeChanged?.Invoke(this, new YAxisEventArgs(y)); }
        }

        void IGraphOwner.PlotDataChanged(XYPlot plot) { PlotDataChanged?.Invoke(this, new XYPlotDataChangedEventArgs(plot)); }

        internal XAxis XAxisOf(XYPlot plot) { return plot?.XAxis ?? XAxes.FirstOrDefault(); }

        internal YAxis YAxisOf(XYPlot plot) { return plot?.YAxis ?? YAxes.FirstOrDefault(); }

        /// <summary> Sets the range of each autoscaling axis from the data of the visible plots on it. </summary>
        internal void UpdateAutoScale()
        {
            foreach (var axis in XAxes.Cast<Axis>().Concat(YAxes))
            {
                if (axis.Mode == AxisMode.Fixed) { continue; }
                bool isX = axis is XAxis;
                double min = double.MaxValue, max = double.MinValue;
                foreach (var plot in AllPlots.Where(p => p.Visible && (isX ? XAxisOf(p) == axis : YAxisOf(p) == axis)))
                {
                    for (int i = 0; i < plot.Count; i++)
                    {
                        double v = isX ? plot.X(i) : plot.Y(i);
                        if (double.IsNaN(v) || double.IsInfinity(v)) { continue; }
                        min = Math.Min(min, v); max = Math.Max(max, v);
                    }
                }
                if (min > max) { continue; }
                if (axis.Mode == AxisMode.StripChart && isX)
                {
                    // The window keeps its width and scrolls once the data runs past its end.
                    double span = axis.Range.Interval;
                    if (max > axis.Range.Maximum) { axis.SetRange(new Range(max - span, max)); }
                    continue;
                }
                if (axis.Mode == AxisMode.AutoScaleExpandOnly) { min = Math.Min(min, axis.Range.Minimum); max = Math.Max(max, axis.Range.Maximum); }
                if (min == max) { min -= 0.5; max += 0.5; }
                if (axis.Mode == AxisMode.AutoScaleLoose)
                {
                    double step = NiceStep((max - min) / 5);
                    min = Math.Floor(min / step) * step; max = Math.Ceiling(max / step) * step;
                }
                axis.SetRange(new Range(min, max));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Paint(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var area = PlotAreaBounds;
            if (!area.Contains(e.Location) || e.Button != MouseButtons.Left) { return; }
            draggedCursor = CursorAt(e.Location, area);
            dragStart = e.Location; dragNow = e.Location;
            panStartRanges = Snapshot();
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var area = PlotAreaBounds;
            if (area.Contains(e.Location)) { PlotAreaMouseMove?.Invoke(this, e); }
            if (null == dragStart) { return; }
            dragNow = e.Location;
            if (null != draggedCursor)
            {
                var xa = XAxisOf(draggedCursor.Plot); var ya = YAxisOf(draggedCursor.Plot);
                double x = null == xa ? 0 : xa.ValueAt((e.X - area.Left) / (double)Math.Max(1, area.Width));
                double y = null == ya ? 0 : ya.ValueAt((area.Bottom - e.Y) / (double)Math.Max(1, area.Height));
                draggedCursor.Move(x, y, -1);
            }
            else if (IsPanMode)
            {
                Restore(panStartRanges, false);
                double dx = (dragStart.Value.X - e.X) / (double)Math.Max(1, area.Width);
                double dy = (e.Y - dragStart.Value.Y) / (double)Math.Max(1, area.Height);
                if (InteractionModeDefault != GraphDefaultInteractionMode.PanY) { foreach (var a in XAxes) { Shift(a, a.Inverted ? -dx : dx); } }
                if (InteractionModeDefault != GraphDefaultInteractionMode.PanX) { foreach (var a in YAxes) { Shift(a, a.Inverted ? -dy : dy); } }
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (null == dragStart) { return; }
            var start = dragStart.Value;
            dragStart = null;
            Capture = false;
            if (null != draggedCursor) { draggedCursor = null; return; }
            if (IsPanMode)
            {
                if (start != e.Location) { zoomHistory.Push(panStartRanges); Pan?.Invoke(this, ActionEventArgs.Empty); }
                return;
            }
            var rect = RectangleF.FromLTRB(Math.Min(start.X, e.X), Math.Min(start.Y, e.Y), Math.Max(start.X, e.X), Math.Max(start.Y, e.Y));
            bool zx = InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY || InteractionModeDefault == GraphDefaultInteractionMode.ZoomX;
            bool zy = InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY || InteractionModeDefault == GraphDefaultInteractionMode.ZoomY;
            if ((zx || zy) && rect.Width > 3 && rect.Height > 3) { ZoomTo(rect, zx, zy); }
            Invalidate();
        }

        private bool IsPanMode
        {
            get
            {
                var m = InteractionModeDefault;
                return m == GraphDefaultInteractionMode.PanXY || m == GraphDefaultInteractionMode.PanX || m == GraphDefaultInteractionMode.PanY;
            }
        }

        private void ZoomTo(RectangleF rect, bool zoomX, bool zoomY)
        {
            var area = PlotAreaBounds;
            PushHistory();
            if (zoomX)
            {
                foreach (var a in XAxes)
                {
                    double v1 = a.ValueAt((rect.Left - area.Left) / (double)Math.Max(1, area.Width)), v2 = a.ValueAt((rect.Right - area.Left) / (double)Math.Max(1, area.Width));
                    a.Mode = AxisMode.Fixed; a.SetRange(new Range(Math.Min(v1, v2), Math.Max(v1, v2)));
                }
            }
            if (zoomY)
            {
                foreach (var a in YAxes)
                {
                    double v1 = a.ValueAt((area.Bottom - rect.Bottom) / (double)Math.Max(1, area.Height)), v2 = a.ValueAt((area.Bottom - rect.Top) / (double)Math.Max(1, area.Height));
                    a.Mode = AxisMode.Fixed; a.SetRange(new Range(Math.Min(v1, v2), Math.Max(v1, v2)));
                }
            }
            Zoom?.Invoke(this, ActionEventArgs.Empty);
            Invalidate();
        }

        private static void Shift(Axis axis, double fraction)
        {
            var r = axis.Range; double d = fraction * r.Interval;
            axis.Mode = AxisMode.Fixed;
            axis.SetRange(new Range(r.Minimum + d, r.Maximum + d));
        }

        private void PushHistory() { zoomHistory.Push(Snapshot()); }

        /// <summary> Ranges and modes of all axes (modes kept as a range of (mode, mode) after the axis ranges). </summary>
        private Range[] Snapshot()
        {
            var axes = XAxes.Cast<Axis>().Concat(YAxes).ToList();
            return axes.Select(a => a.Range).Concat(axes.Select(a => new Range((int)a.Mode, (int)a.Mode))).ToArray();
        }

        private void Restore(Range[] ranges, bool restoreModes = true)
        {
            if (null == ranges) { return; }
            var axes = XAxes.Cast<Axis>().Concat(YAxes).ToList();
            if (ranges.Length != 2 * axes.Count) { return; }
            for (int i = 0; i < axes.Count; i++)
            {
                if (restoreModes) { axes[i].Mode = (AxisMode)(int)ranges[axes.Count + i].Minimum; }
                axes[i].SetRange(ranges[i]);
            }
            if (restoreModes) { UpdateAutoScale(); }
            Invalidate();
        }

        private XYCursor CursorAt(Point p, Rectangle area)
        {
            foreach (var c in Cursors.Where(c => c.Visible).Reverse())
            {
                var xa = XAxisOf(c.Plot); var ya = YAxisOf(c.Plot);
                if (null == xa || null == ya) { continue; }
                float cx = area.Left + (float)(xa.Fraction(c.XPosition) * area.Width);
                float cy = area.Bottom - (float)(ya.Fraction(c.YPosition) * area.Height);
                bool nearV = c.VerticalCrosshairMode != CursorCrosshairMode.None && Math.Abs(cx - p.X) <= 4;
                bool nearH = c.HorizontalCrosshairMode != CursorCrosshairMode.None && Math.Abs(cy - p.Y) <= 4;
                if (nearV || nearH || (Math.Abs(cx - p.X) <= 5 && Math.Abs(cy - p.Y) <= 5)) { return c; }
            }
            return null;
        }

        private XYPlot PlotAt(Point p, float tolerance, out int index)
        {
            var area = PlotAreaBounds;
            index = -1;
            XYPlot found = null; double best = tolerance * tolerance;
            foreach (var plot in AllPlots.Where(pl => pl.Visible))
            {
                var xa = XAxisOf(plot); var ya = YAxisOf(plot);
                if (null == xa || null == ya) { continue; }
                for (int i = 0; i < plot.Count; i++)
                {
                    double dx = area.Left + xa.Fraction(plot.X(i)) * area.Width - p.X;
                    double dy = area.Bottom - ya.Fraction(plot.Y(i)) * area.Height - p.Y;
                    if (dx * dx + dy * dy <= best) { best = dx * dx + dy * dy; found = plot; index = i; }
                }
            }
            return found;
        }

        /// <summary> The plot area inside bounds, leaving room for the caption and the axes' labels and captions. </summary>
        private Rectangle Layout(Graphics g)
        {
            return Layout(ClientRectangle);
        }

        private Rectangle Layout(Rectangle bounds)
        {
            int top = bounds.Top + 8 + (string.IsNullOrEmpty(caption) ? 0 : Font.Height + 4);
            int bottom = bounds.Bottom - 6;
            int left = bounds.Left + 6, right = bounds.Right - 10;
            var xs = XAxes.Where(a => a.Visible).ToList();
            for (int i = 0; i < xs.Count; i++)
            {
                int h = Font.Height + 6 + (string.IsNullOrEmpty(xs[i].Caption) || !xs[i].CaptionVisible ? 0 : Font.Height + 2);
                if (i % 2 == 0) { bottom -= h; } else { top += h; }
            }
            var ys = YAxes.Where(a => a.Visible).ToList();
            for (int i = 0; i < ys.Count; i++)
            {
                int w = YAxisRoom(ys[i], bottom - top);
                if (i % 2 == 0) { left += w; } else { right -= w; }
            }
            return Rectangle.FromLTRB(left, top, Math.Max(left + 1, right), Math.Max(top + 1, bottom));
        }

        private void Paint(Graphics g, Rectangle bounds)
        {
            if (0 == updateDepth) { UpdateAutoScale(); }
            using (var back = new SolidBrush(BackColor)) { g.FillRectangle(back, bounds); }
            var area = Layout(bounds);
            using (var plotBack = new SolidBrush(plotAreaColor)) { g.FillRectangle(plotBack, area); }
            var font = Font;
            if (!string.IsNullOrEmpty(caption) && CaptionVisible)
            {
                using (var brush = new SolidBrush(CaptionForeColor.IsEmpty ? ForeColor : CaptionForeColor))
                {
                    var f = CaptionFont ?? font;
                    var size = g.MeasureString(caption, f);
                    g.DrawString(caption, f, brush, bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + 2);
                }
            }

            var xs = XAxes.Where(a => a.Visible).ToList();
            for (int i = 0; i < xs.Count; i++) { DrawAxis(g, xs[i], area, bounds, true, i % 2 == 0, i / 2 * (2 * font.Height + 8)); }
            var ys = YAxes.Where(a => a.Visible).ToList();
            var room = new int[2]; // taken so far beside the plot area, left and right
            for (int i = 0; i < ys.Count; i++) { DrawAxis(g, ys[i], area, bounds, false, i % 2 == 0, room[i % 2]); room[i % 2] += YAxisRoom(ys[i], area.Height); }

            var state = g.Save();
            g.SetClip(area);
            foreach (var plot in AllPlots.Where(p => p.Visible)) { DrawPlot(g, plot, area); }
            g.Restore(state);

            foreach (var cursor in Cursors)
            {
                var xa = XAxisOf(cursor.Plot); var ya = YAxisOf(cursor.Plot);
                if (null == xa || null == ya) { continue; }
                cursor.Draw(g, area, v => area.Left + (float)(xa.Fraction(v) * area.Width), v => area.Bottom - (float)(ya.Fraction(v) * area.Height));
            }

            if (null != dragStart && null == draggedCursor && !IsPanMode && InteractionModeDefault != GraphDefaultInteractionMode.None)
            {
                var r = Rectangle.FromLTRB(Math.Min(dragStart.Value.X, dragNow.X), Math.Min(dragStart.Value.Y, dragNow.Y), Math.Max(dragStart.Value.X, dragNow.X), Math.Max(dragStart.Value.Y, dragNow.Y));
                using (var pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dash }) { g.DrawRectangle(pen, r); }
            }
            if (PlotAreaBorder != Border.None) { using (var pen = new Pen(ForeColor)) { g.DrawRectangle(pen, area); } }
            if (Border != Border.None) { ControlPaint.DrawBorder3D(g, bounds, Border == Border.Raised ? Border3DStyle.Raised : Border == Border.Sunken ? Border3DStyle.Sunken : Border3DStyle.Etched); }
        }

        private void DrawPlot(Graphics g, XYPlot plot, Rectangle area)
        {
            var xa = XAxisOf(plot); var ya = YAxisOf(plot);
            if (null == xa || null == ya || 0 == plot.Count) { return; }
            g.SmoothingMode = plot.AntiAliased ? SmoothingMode.AntiAlias : SmoothingMode.None;
            var segment = new List<PointF>();
            var points = new List<PointF>();
            using (var pen = new Pen(plot.LineColor, Math.Max(1, plot.LineWidth)))
            {
                if (plot.LineStyle.DashStyle.HasValue) { pen.DashStyle = plot.LineStyle.DashStyle.Value; }
                System.Action flush = () =>
                {
                    if (segment.Count > 1 && plot.LineStyle != LineStyle.None) { g.DrawLines(pen, segment.ToArray()); }
                    segment.Clear();
                };
                for (int i = 0; i < plot.Count; i++)
                {
                    double x = plot.X(i), y = plot.Y(i);
                    if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) { flush(); continue; }
                    var p = new PointF(Clamp(area.Left + xa.Fraction(x) * area.Width), Clamp(area.Bottom - ya.Fraction(y) * area.Height));
                    segment.Add(p);
                    if (plot.PointStyle != PointStyle.None) { points.Add(p); }
                }
                flush();
            }
            foreach (var p in points) { plot.PointStyle.Draw(g, plot.PointColor, p, Math.Max(plot.PointSize.Width, plot.PointSize.Height)); }
            g.SmoothingMode = SmoothingMode.None;
        }

        private static float Clamp(double v) { return (float)Math.Max(-1e6, Math.Min(1e6, v)); }

        /// <summary> The axis's division values along a plot area side of the given length, each with its label. </summary>
        private static List<KeyValuePair<double, string>> Divisions(Axis axis, int length, bool isX)
        {
            var range = axis.Range;
            return Ticks(range, axis.AutoSpacing ? 0 : axis.MajorDivisions.Interval, isX ? length / 70 : length / 35)
                .Select(t => new KeyValuePair<double, string>(t, axis.MajorDivisions.LabelFormat.FormatDouble(Math.Abs(t) < range.Interval * 1e-9 ? 0 : t))).ToList();
        }

        /// <summary> Width beside the plot area for a y axis's tick labels (the widest, at least 48 pixels), without its caption. </summary>
        private int LabelRoom(Axis axis, int height)
        {
            using (var b = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(b))
            {
                return Math.Max(48, 12 + (int)Math.Ceiling(Divisions(axis, height, false).Select(d => g.MeasureString(d.Value, Font).Width).DefaultIfEmpty(0).Max()));
            }
        }

        /// <summary> Width beside the plot area for a y axis: its tick labels and, beside them, its caption when shown. </summary>
        private int YAxisRoom(Axis axis, int height)
        {
            return LabelRoom(axis, height) + (string.IsNullOrEmpty(axis.Caption) || !axis.CaptionVisible ? 0 : (axis.CaptionFont ?? Font).Height + 2);
        }

        private void DrawAxis(Graphics g, Axis axis, Rectangle area, Rectangle bounds, bool isX, bool primarySide, int offset)
        {
            var font = Font;
            var range = axis.Range;
            using (var pen = new Pen(ForeColor))
            using (var grid = new Pen(Color.FromArgb(64, 64, 64)) { DashStyle = DashStyle.Dot })
            using (var brush = new SolidBrush(ForeColor))
            {
                foreach (var division in Divisions(axis, isX ? area.Width : area.Height, isX))
                {
                    double f = axis.Fraction(division.Key);
                    string label = division.Value;
                    var size = g.MeasureString(label, font);
                    if (isX)
                    {
                        float x = area.Left + (float)(f * area.Width);
                        float y = primarySide ? area.Bottom + offset : area.Top - offset;
                        if (axis.MajorDivisions.GridVisible) { g.DrawLine(grid, x, area.Top, x, area.Bottom); }
                        g.DrawLine(pen, x, y, x, primarySide ? y + 4 : y - 4);
                        // an end label that would stick out of the graph is shifted in, as NI's graph does
                        float labelX = Math.Max(bounds.Left + 2, Math.Min(bounds.Right - 2 - size.Width, x - size.Width / 2));
                        g.DrawString(label, font, brush, labelX, primarySide ? y + 4 : y - 4 - size.Height);
                    }
                    else
                    {
                        float y = area.Bottom - (float)(f * area.Height);
                        float x = primarySide ? area.Left - offset : area.Right + offset;
                        if (axis.MajorDivisions.GridVisible) { g.DrawLine(grid, area.Left, y, area.Right, y); }
                        g.DrawLine(pen, x, y, primarySide ? x - 4 : x + 4, y);
                        g.DrawString(label, font, brush, primarySide ? x - 5 - size.Width : x + 5, y - size.Height / 2);
                    }
                }
                if (axis.BaseLineVisible && range.Minimum <= 0 && range.Maximum >= 0)
                {
                    float v = (float)axis.Fraction(0);
                    using (var basePen = new Pen(Color.Gray))
                    {
                        if (isX) { g.DrawLine(basePen, area.Left + v * area.Width, area.Top, area.Left + v * area.Width, area.Bottom); }
                        else { g.DrawLine(basePen, area.Left, area.Bottom - v * area.Height, area.Right, area.Bottom - v * area.Height); }
                    }
                }
                if (!string.IsNullOrEmpty(axis.Caption) && axis.CaptionVisible)
                {
                    var capFont = axis.CaptionFont ?? font;
                    using (var capBrush = new SolidBrush(axis.CaptionForeColor.IsEmpty || axis.CaptionForeColor == plotAreaColor ? ForeColor : axis.CaptionForeColor))
                    {
                        var size = g.MeasureString(axis.Caption, capFont);
                        if (isX)
                        {
                            float y = primarySide ? area.Bottom + offset + font.Height + 6 : area.Top - offset - font.Height - 6 - size.Height;
                            g.DrawString(axis.Caption, capFont, capBrush, area.Left + (area.Width - size.Width) / 2, y);
                        }
                        else
                        {
                            var state = g.Save();
                            int labelRoom = LabelRoom(axis, area.Height) - 2; // the caption stands beside the tick labels
                            float x = primarySide ? area.Left - offset - labelRoom - size.Height : area.Right + offset + labelRoom;
                            g.TranslateTransform(x, area.Top + (area.Height + size.Width) / 2);
                            g.RotateTransform(-90);
                            g.DrawString(axis.Caption, capFont, capBrush, 0, 0);
                            g.Restore(state);
                        }
                    }
                }
            }
        }

        /// <summary> Division values inside the range: every interval when given, else a 1-2-5 step giving about count divisions. </summary>
        internal static List<double> Ticks(Range range, double interval, int count)
        {
            var result = new List<double>();
            double span = range.Interval;
            if (span <= 0 || double.IsNaN(span) || double.IsInfinity(span)) { result.Add(range.Minimum); return result; }
            double step = interval > 0 && span / interval <= 200 ? interval : NiceStep(span / Math.Max(2, count));
            double first = Math.Ceiling(range.Minimum / step - 1e-9) * step;
            for (double t = first; t <= range.Maximum + step * 1e-9 && result.Count < 201; t += step) { result.Add(t); }
            return result;
        }

        internal static double NiceStep(double raw)
        {
            if (raw <= 0 || double.IsNaN(raw) || double.IsInfinity(raw)) { return 1; }
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double n = raw / mag;
            return (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
        }
    }

    /// <summary> Stand-in for NationalInstruments.UI.WindowsForms.WaveformGraph: a graph of waveform plots. </summary>
    public class WaveformGraph : XYGraph
    {
        public WaveformGraph()
        {
            Plots = new WaveformPlotCollection { Owner = this };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public WaveformPlotCollection Plots { get; private set; }

        internal override IEnumerable<XYPlot> AllPlots { get { return Plots; } }

        /// <summary> Plots y on the first plot (added if there is none). </summary>
        public void PlotY(double[] yData, double start, double increment)
        {
            if (0 == Plots.Count) { Plots.Add(new WaveformPlot()); }
            Plots[0].PlotY(yData, start, increment);
        }

        public void ClearData() { foreach (var plot in Plots) { plot.ClearData(); } }
    }
}
