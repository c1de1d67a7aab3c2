// Stand-in for NationalInstruments.UI.LineStyle and PointStyle (NI Measurement Studio UI): named styles,
// found again by name with Parse, that know how to draw themselves.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace NationalInstruments.UI
{
    public sealed class LineStyle
    {
        public static readonly LineStyle None = new LineStyle("None", null);
        public static readonly LineStyle Solid = new LineStyle("Solid", System.Drawing.Drawing2D.DashStyle.Solid);
        public static readonly LineStyle Dash = new LineStyle("Dash", System.Drawing.Drawing2D.DashStyle.Dash);
        public static readonly LineStyle Dot = new LineStyle("Dot", System.Drawing.Drawing2D.DashStyle.Dot);
        public static readonly LineStyle DashDot = new LineStyle("DashDot", System.Drawing.Drawing2D.DashStyle.DashDot);
        public static readonly LineStyle DashDotDot = new LineStyle("DashDotDot", System.Drawing.Drawing2D.DashStyle.DashDotDot);
        private static readonly LineStyle[] all = { None, Solid, Dash, Dot, DashDot, DashDotDot };

        private LineStyle(string name, DashStyle? dash) { Name = name; DashStyle = dash; }

        public string Name { get; private set; }

        internal DashStyle? DashStyle { get; private set; }

        /// <summary> The style of the given name (type must be typeof(LineStyle)). </summary>
        public static object Parse(Type type, string name)
        {
            var found = all.FirstOrDefault(s => string.Equals(s.Name, (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (null == found) { throw new ArgumentException($"'{name}' is not a line style."); }
            return found;
        }

        public override string ToString() { return Name; }
    }

    public sealed class PointStyle
    {
        public static readonly PointStyle None = new PointStyle("None");
        public static readonly PointStyle EmptyCircle = new PointStyle("EmptyCircle");
        public static readonly PointStyle SolidCircle = new PointStyle("SolidCircle");
        public static readonly PointStyle EmptySquare = new PointStyle("EmptySquare");
        public static readonly PointStyle SolidSquare = new PointStyle("SolidSquare");
        public static readonly PointStyle Plus = new PointStyle("Plus");
        public static readonly PointStyle Cross = new PointStyle("Cross");
        private static readonly PointStyle[] all = { None, EmptyCircle, SolidCircle, EmptySquare, SolidSquare, Plus, Cross };

        private PointStyle(string name) { Name = name; }

        public string Name { get; private set; }

        /// <summary> The style of the given name (type must be typeof(PointStyle)). </summary>
        public static object Parse(Type type, string name)
        {
            var found = all.FirstOrDefault(s => string.Equals(s.Name, (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (null == found) { throw new ArgumentException($"'{name}' is not a point style."); }
            return found;
        }

        internal void Draw(Graphics g, Color color, PointF p, float size)
        {
            if (this == None) { return; }
            float r = size / 2;
            var box = new RectangleF(p.X - r, p.Y - r, size, size);
            using (var pen = new Pen(color))
            using (var brush = new SolidBrush(color))
            {
                if (this == EmptyCircle) { g.DrawEllipse(pen, box); }
                else if (this == SolidCircle) { g.FillEllipse(brush, box); }
                else if (this == EmptySquare) { g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height); }
                else if (this == SolidSquare) { g.FillRectangle(brush, box); }
                else if (this == Plus) { g.DrawLine(pen, p.X - r, p.Y, p.X + r, p.Y); g.DrawLine(pen, p.X, p.Y - r, p.X, p.Y + r); }
                else if (this == Cross) { g.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom); g.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top); }
            }
        }

        public override string ToString() { return Name; }
    }
}
