/*
 * Paints a swatch, 20 by 10 by default, filled with KeyColor blended toward white by Fade and
 * outlined in black. Setting KeyColor repaints immediately.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    public class ControlColoredLineKey : Control
    {
        public ControlColoredLineKey()
        {
            this.Height = 10;
            this.Width = 20;

            m_color = Color.DodgerBlue;
            m_fade = 0;
        }

        private Color m_color;
        private double m_fade;

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            // Each channel moves toward 255 by the fade fraction. For example, R=30 with fade 0.5
            // gives 30 + 225*0.5 = 142.5, which truncates to 142.
            var r = (int)(m_color.R + (255 - m_color.R) * m_fade);
            var gr = (int)(m_color.G + (255 - m_color.G) * m_fade);
            var b = (int)(m_color.B + (255 - m_color.B) * m_fade);

            var sb = new SolidBrush(Color.FromArgb(255, r, gr, b));
            
            g.FillRectangle(sb, 0, 0, this.Width-1, this.Height-1);

            g.DrawRectangle(new Pen(Brushes.Black, 1), 0, 0, Width - 1, Height - 1);
        }

        public Color KeyColor
        {
            get { return m_color; }
            set
            {
                m_color = value;
                this.Invalidate();
            }
        }

        public double Fade
        {
            get { return m_fade; }
            // Values are clamped to 0..1. No repaint is requested, so a new Fade shows only at the
            // next paint.
            set { m_fade = Math.Max(0, Math.Min(1, value)); }
        }
    }
}
