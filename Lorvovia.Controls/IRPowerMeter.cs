/*
 * Draws a vertical bar that fills from the bottom in proportion to Value between Minimum and
 * Maximum, plus a 4 pixel marker at the highest Value set since the last reset. DrawImage
 * prebuilds a gradient strip from BarColor at the bottom to BarColorHot at the top. Changing
 * either color rebuilds it, and OnPaint stretches the strip over the filled part. Value, Reset and
 * ResetPeak each invalidate and then call Update, so the meter repaints immediately rather than on
 * a later paint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Lorvovia.Controls
{
    public class IRPowerMeter : Control
    {
        #region colors and bitmaps

        [Category("Properties"), Description("Gets/Sets the color of the barbackcolor")]
        public Color BarColor
        {
            get { return m_barColor; }
            set { m_barColor = value; DrawImage(); }
        }
        [Category("Properties"), Description("Gets/Sets the color of the hotbarbackcolor")]
        public Color BarColorHot
        {
            get { return m_barColorHot; }
            set { m_barColorHot = value; DrawImage(); }
        }
        [Category("Properties"), Description("Gets/Sets the color of the peak backcolor")]
        public Color PeakColor
        {
            get { return m_peakColor; }
            // The peak and border colors are read directly at paint time, so the gradient is not
            // rebuilt for them.
            set { m_peakColor = value; }
        }
        [Category("Properties"), Description("Gets/Sets the color of the border backcolor")]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        private Color m_barColor = Color.DodgerBlue;
        private Color m_barColorHot = Color.Aquamarine;
        private Color m_peakColor = Color.Aquamarine;
        /// <summary>
        /// Background fill while enabled; it is separate from the control's BackColor.
        /// </summary>
        private Color m_backColor = Color.White;
        private Color m_borderColor = Color.Black;

        /// <summary>
        /// Only 2 pixels wide because it is stretched to the bar's width; its 200 rows set the
        /// gradient's resolution.
        /// </summary>
        private Bitmap m_meterBitmap = new Bitmap(2, 200);

        #endregion

        #region members

        private double m_value = 50;
        private double m_peak = 50;

        private double m_max = 100;
        private double m_min = 0;

        #endregion

        public IRPowerMeter()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            DrawImage();
        }

        #region functions

        private void DrawImage()
        {
            int height = m_meterBitmap.Height;
            // Step per row, so the top row reaches the full BarColorHot blend. Example: 200 rows
            // gives steps of 1/199.
            double div = 1.0 / (height - 1);
            double pct = 0;

            int dR = (int)m_barColorHot.R - m_barColor.R;
            int dG = (int)m_barColorHot.G - m_barColor.G;
            int dB = (int)m_barColorHot.B - m_barColor.B;

            // Starts at the bottom row with pct 0, so the bottom shows BarColor and the color
            // moves toward BarColorHot as y decreases.
            for (int y = height - 1; y >= 0; y--)
            {
                int R = m_barColor.R + (int)(dR * pct);
                int G = m_barColor.G + (int)(dG * pct);
                int B = m_barColor.B + (int)(dB * pct);

                Color px = Color.FromArgb(R, G, B);

                m_meterBitmap.SetPixel(0, y, px);
                m_meterBitmap.SetPixel(1, y, px);

                pct += div;
            }
        }
        #endregion

        public double Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                // The peak only ever rises through Value; it is lowered only by Reset or
                // ResetPeak. Value itself is stored unclamped.
                m_peak = Math.Max(m_peak, value);
                Invalidate();
                Update();
            }
        }

        public void Reset()
        {
            m_value = m_min;
            m_peak = m_min;

            Invalidate();
            Update();
        }

        public void ResetPeak()
        {
            m_peak = m_min;
            Invalidate();
            Update();
        }

        public double Minimum
        {
            get { return m_min; }
            set { m_min = value; }
        }

        public double Maximum
        {
            get { return m_max; }
            set { m_max = value;} 
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // barHeight and peakHeight are the y coordinates of the bar's top and of the marker,
            // inside the 1 pixel border. Example: Height 102, range 0 to 100 and Value 25 give 100
            // - 25 = 75.
            double range = Math.Abs(m_max - m_min);
            double pct = (Math.Abs(m_value - m_min)) / range;
            double pct2 = (Math.Abs(m_peak - m_min)) / range;

            int barHeight = Height - 2 - (int)(((Height - 2) * pct) + 0.5);
            int peakHeight = Height - 2 - (int)(((Height - 2) * pct2) + 0.5);

            // Clamping keeps out-of-range values drawn at the top or bottom edge.
            barHeight = Math.Min(Height - 2, Math.Max(0, barHeight));
            peakHeight = Math.Min(Height - 2, Math.Max(0, peakHeight));

            // When disabled, shared system brushes are used. For that reason only the brushes
            // created here are disposed at the end.
            Brush bgBrush = (this.Enabled) ? new SolidBrush(m_backColor) : SystemBrushes.Control;
            Pen borderPen = new Pen(m_borderColor);

            Brush peakBrush = (this.Enabled) ? new SolidBrush(m_peakColor) : SystemBrushes.ControlDarkDark;

            g.FillRectangle(bgBrush, 0, 0, Width, Height);

            // At Minimum, barHeight is Height - 2, so a single gradient row still shows.
            if (barHeight < Height - 1)
            {
                g.DrawImage(m_meterBitmap, 1, barHeight, Width - 2, Height - barHeight - 1);
            }   
            g.FillRectangle(peakBrush, 1, peakHeight, Width - 2, 4);
            // Drawn last so the border lies over the edges of the bar and the marker.
            g.DrawRectangle(borderPen, 0, 0, Width - 1, Height - 1);

            borderPen.Dispose();
            if (this.Enabled)
            {
                bgBrush.Dispose();
                peakBrush.Dispose();
            }
        }
    }
}
