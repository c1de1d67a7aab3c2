// Stand-in for the Boolean controls of NI Measurement Studio for Windows Forms (NationalInstruments.UI.WindowsForms
// Led, Switch, on a common base; the base is not named Boolean, which would hide System.Boolean in files
// that import this namespace): controls holding an on/off Value that draw their state and caption, a switch toggling
// when clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public abstract class BooleanControl : Control, ISupportInitialize
    {
        private bool value;
        private string caption = string.Empty;

        protected BooleanControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            OnColor = Color.Lime;
            OffColor = Color.DarkGreen;
            CaptionPosition = CaptionPosition.Top;
        }

        public event ActionEventHandler StateChanged;

        [DefaultValue(false)]
        public bool Value
        {
            get { return value; }
            set
            {
                if (this.value == value) { return; }
                this.value = value;
                Invalidate();
                OnStateChanged(ActionEventArgs.Empty);
            }
        }

        public Color OnColor { get; set; }

        public Color OffColor { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Invalidate(); } }

        public Color CaptionBackColor { get; set; }

        public CaptionPosition CaptionPosition { get; set; }

        public void BeginInit() { }

        public void EndInit() { Invalidate(); }

        protected virtual void OnStateChanged(ActionEventArgs e)
        {
            StateChanged?.Invoke(this, e);
        }

        /// <summary> The box left for the indicator once the caption has its place. </summary>
        protected Rectangle DrawCaption(Graphics g)
        {
            var box = ClientRectangle;
            if (string.IsNullOrEmpty(caption)) { return box; }
            var size = g.MeasureString(caption, Font);
            using (var brush = new SolidBrush(ForeColor))
            {
                switch (CaptionPosition)
                {
                    case CaptionPosition.Left:
                        g.DrawString(caption, Font, brush, 0, (box.Height - size.Height) / 2);
                        return Rectangle.FromLTRB((int)size.Width + 2, 0, box.Right, box.Bottom);
                    case CaptionPosition.Right:
                        g.DrawString(caption, Font, brush, box.Right - size.Width, (box.Height - size.Height) / 2);
                        return Rectangle.FromLTRB(0, 0, box.Right - (int)size.Width - 2, box.Bottom);
                    case CaptionPosition.Bottom:
                        g.DrawString(caption, Font, brush, (box.Width - size.Width) / 2, box.Bottom - size.Height);
                        return Rectangle.FromLTRB(0, 0, box.Right, box.Bottom - (int)size.Height - 2);
                    default:
                        g.DrawString(caption, Font, brush, (box.Width - size.Width) / 2, 0);
                        return Rectangle.FromLTRB(0, (int)size.Height + 2, box.Right, box.Bottom);
                }
            }
        }
    }

    public class Led : BooleanControl
    {
        public Led() { LedStyle = LedStyle.Round; }

        public LedStyle LedStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var box = DrawCaption(g);
            int d = Math.Max(4, Math.Min(box.Width, box.Height) - 2);
            var led = new Rectangle(box.Left + (box.Width - d) / 2, box.Top + (box.Height - d) / 2, d, d);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var brush = new SolidBrush(Value ? OnColor : OffColor))
            using (var pen = new Pen(Color.DimGray))
            {
                // Round3D is painted flat here, just like Round, and every other LedStyle as a
                // flat square, whereas Measurement Studio gives its 3D LED styles a shaded look.
                if (LedStyle == LedStyle.Round || LedStyle == LedStyle.Round3D) { g.FillEllipse(brush, led); g.DrawEllipse(pen, led); }
                else { g.FillRectangle(brush, led); g.DrawRectangle(pen, led); }
            }
        }
    }

    public class Switch : BooleanControl
    {
        public Switch() { SwitchStyle = SwitchStyle.VerticalToggle; }

        public SwitchStyle SwitchStyle { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled) { Value = !Value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            var box = DrawCaption(g);
            bool vertical = SwitchStyle == SwitchStyle.VerticalToggle || SwitchStyle == SwitchStyle.VerticalSlide;
            int w = vertical ? Math.Max(8, Math.Min(box.Width, box.Height / 2)) : Math.Max(16, Math.Min(box.Width, box.Height * 2));
            int h = vertical ? w * 2 : w / 2;
            h = Math.Min(h, box.Height); w = Math.Min(w, box.Width);
            // Every SwitchStyle is painted here as the same coloured body with a silver knob,
            // differing only in vertical or horizontal layout, whereas Measurement Studio draws
            // each switch style with its own look.
            var body = new Rectangle(box.Left + (box.Width - w) / 2, box.Top + (box.Height - h) / 2, w - 1, h - 1);
            using (var back = new SolidBrush(Value ? OnColor : OffColor))
            using (var knob = new SolidBrush(Color.Silver))
            using (var pen = new Pen(Color.DimGray))
            {
                g.FillRectangle(back, body);
                g.DrawRectangle(pen, body);
                var k = vertical
                    ? new Rectangle(body.Left + 1, Value ? body.Top + 1 : body.Top + body.Height / 2, body.Width - 2, body.Height / 2 - 1)
                    : new Rectangle(Value ? body.Left + body.Width / 2 : body.Left + 1, body.Top + 1, body.Width / 2 - 1, body.Height - 2);
                g.FillRectangle(knob, k);
                g.DrawRectangle(pen, k);
            }
        }
    }
}
