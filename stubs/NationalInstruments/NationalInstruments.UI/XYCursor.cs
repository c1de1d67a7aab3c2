// Stand-in for NationalInstruments.UI.XYCursor (NI Measurement Studio UI): a crosshair on a plot that the user
// drags (or code moves) and the graph draws, with its move and draw events.
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    public class XYCursor : GraphElement, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }

        private XYPlot plot;
        private double x, y;
        private bool visible = true;
        private int index = -1;
        private Rectangle lastPointBounds;

        public XYCursor() { Color = Color.Red; LabelForeColor = Color.White; LabelBackColor = Color.Transparent; HorizontalCrosshairMode = CursorCrosshairMode.FullLength; VerticalCrosshairMode = CursorCrosshairMode.FullLength; PointStyle = PointStyle.EmptyCircle; SnapMode = CursorSnapMode.Floating; }

        public XYCursor(XYPlot plot) : this() { this.plot = plot; }

        public event BeforeMoveXYCursorEventHandler BeforeMove;

        public event AfterMoveXYCursorEventHandler AfterMove;

        public XYPlot Plot { get { return plot; } set { plot = value; OnChanged(); } }

        public double XPosition { get { return x; } set { x = value; index = -1; OnChanged(); } }

        public double YPosition { get { return y; } set { y = value; index = -1; OnChanged(); } }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        public Color Color { get; set; }

        public float LineWidth { get; set; } = 1;

        public LineStyle LineStyle { get; set; } = LineStyle.Solid;

        public Size PointSize { get; set; } = new Size(8, 8);

        public Font LabelFont { get; set; }

        public PointAlignment LabelAlignment { get; set; }

        public bool LabelVisible { get; set; }

        public XYCursorLabelDisplay LabelDisplay { get; set; }

        public Color LabelForeColor { get; set; }

        public Color LabelBackColor { get; set; }

        public FormatString LabelXFormat { get; set; } = new FormatString();

        public FormatString LabelYFormat { get; set; } = new FormatString();

        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }

        public CursorCrosshairMode VerticalCrosshairMode { get; set; }

        public PointStyle PointStyle { get; set; }

        public CursorSnapMode SnapMode { get; set; }

        public void BeginInit() { }

        public void EndInit() { OnChanged(); }

        /// <summary> The box around the cursor's point in graph client coordinates (empty before it is drawn). </summary>
        public Rectangle GetBounds() { return lastPointBounds; }

        /// <summary> A copy of the cursor's settings and position, on the same plot, not yet in a graph. </summary>
        public XYCursor Clone()
        {
            var c = (XYCursor)Activator.CreateInstance(GetType());
            c.plot = plot; c.x = x; c.y = y; c.index = index; c.visible = visible; c.Color = Color; c.LineWidth = LineWidth; c.LineStyle = LineStyle;
            c.PointSize = PointSize; c.LabelFont = LabelFont; c.LabelAlignment = LabelAlignment; c.LabelVisible = LabelVisible; c.LabelDisplay = LabelDisplay;
            c.LabelForeColor = LabelForeColor; c.LabelBackColor = LabelBackColor; c.HorizontalCrosshairMode = HorizontalCrosshairMode;
            c.VerticalCrosshairMode = VerticalCrosshairMode; c.PointStyle = PointStyle; c.SnapMode = SnapMode; c.Tag = Tag;
            return c;
        }

        /// <summary> Index of the plot point the cursor sits on, -1 when it floats. </summary>
        public int GetCurrentIndex() { return index; }

        /// <summary> Moves the cursor onto point index of its plot. </summary>
        public void MoveCursor(int pointIndex)
        {
            if (null == plot || pointIndex < 0 || pointIndex >= plot.Count) { throw new ArgumentOutOfRangeException("pointIndex"); }
            Move(plot.X(pointIndex), plot.Y(pointIndex), pointIndex);
        }

        public void Invalidate() { OnChanged(); }

        /// <summary> Moves as the user does, raising BeforeMove (which may cancel) and AfterMove; snaps onto
        /// the plot when the snap mode asks. </summary>
        internal void Move(double newX, double newY, int pointIndex)
        {
            if (pointIndex < 0 && SnapMode != CursorSnapMode.Floating && null != plot && plot.Count > 0)
            {
                pointIndex = plot.NearestIndex(newX, newY, (px, py) => Math.Abs(px - newX));
                newX = plot.X(pointIndex); newY = plot.Y(pointIndex);
            }
            var before = new BeforeMoveXYCursorEventArgs(this);
            OnBeforeMove(before);
            if (before.Cancel) { return; }
            x = newX; y = newY; index = pointIndex;
            OnChanged();
            OnAfterMove(new AfterMoveXYCursorEventArgs(this, x, y));
        }

        protected virtual void OnBeforeMove(BeforeMoveXYCursorEventArgs e) { BeforeMove?.Invoke(this, e); }

        protected virtual void OnAfterMove(AfterMoveXYCursorEventArgs e) { AfterMove?.Invoke(this, e); }

        /// <summary>
        /// In this stub OnBeforeDraw and OnAfterDraw raise nothing, and the class has no BeforeDraw
        /// or AfterDraw events, unlike Measurement Studio's XYCursor, which raises both around
        /// drawing. Only a subclass that overrides these can see the drawing, and only a subclass
        /// can set Cancel on the before-draw arguments to skip it.
        /// </summary>
        protected virtual void OnBeforeDraw(BeforeDrawXYCursorEventArgs e) { }

        protected virtual void OnAfterDraw(AfterDrawXYCursorEventArgs e) { }

        internal void Draw(Graphics g, Rectangle area, Func<double, float> toX, Func<double, float> toY)
        {
            if (!visible) { return; }
            float px = toX(x), py = toY(y);
            var pointBounds = Rectangle.Round(new RectangleF(px - PointSize.Width / 2f, py - PointSize.Height / 2f, PointSize.Width, PointSize.Height));
            lastPointBounds = pointBounds;
            var before = new BeforeDrawXYCursorEventArgs(g, area, pointBounds);
            OnBeforeDraw(before);
            if (before.Cancel) { return; }
            var state = g.Save();
            g.SetClip(area);
            using (var pen = new Pen(Color, LineWidth))
            {
                if ((LineStyle ?? LineStyle.Solid).DashStyle.HasValue) { pen.DashStyle = LineStyle.DashStyle.Value; }
                if (VerticalCrosshairMode != CursorCrosshairMode.None) { g.DrawLine(pen, px, area.Top, px, area.Bottom); }
                if (HorizontalCrosshairMode != CursorCrosshairMode.None) { g.DrawLine(pen, area.Left, py, area.Right, py); }
            }
            (PointStyle ?? PointStyle.None).Draw(g, Color, new PointF(px, py), Math.Max(PointSize.Width, PointSize.Height));
            if (LabelVisible && LabelDisplay != XYCursorLabelDisplay.None)
            {
                string text = LabelDisplay == XYCursorLabelDisplay.ShowY ? LabelYFormat.FormatDouble(y)
                    : LabelDisplay == XYCursorLabelDisplay.ShowX ? LabelXFormat.FormatDouble(x)
                    : LabelXFormat.FormatDouble(x) + ", " + LabelYFormat.FormatDouble(y);
                using (var font = null == LabelFont ? new Font(FontFamily.GenericSansSerif, 8f) : (Font)LabelFont.Clone())
                using (var back = new SolidBrush(LabelBackColor))
                using (var fore = new SolidBrush(LabelForeColor))
                {
                    var size = g.MeasureString(text, font);
                    var at = new PointF(Math.Min(px + 6, area.Right - size.Width), Math.Max(area.Top, py - size.Height - 4));
                    g.FillRectangle(back, at.X, at.Y, size.Width, size.Height);
                    g.DrawString(text, font, fore, at);
                }
            }
            g.Restore(state);
            OnAfterDraw(new AfterDrawXYCursorEventArgs(g, area, pointBounds));
        }
    }
}
