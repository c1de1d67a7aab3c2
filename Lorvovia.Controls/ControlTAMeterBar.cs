/*
 * Draws a row of LED images across the control, lighting one LED whose position follows Value
 * between Min and Max, in a color chosen by the display mode. The designer image list holds the
 * unlit LED at index 0. GenerateImages appends one tinted copy of it per entry in m_colors, so
 * color k lives at image index k + 1. OnPaint maps Value to a slot position and to one of those
 * image indices, and paints every other slot with the unlit image. LoadColorList swaps the colors
 * and rebuilds the images; setting Value clamps it and repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Lorvovia.Controls
{
    public partial class ControlTAMeterBar : UserControl
    {
        /// <summary>
        /// With the default four colors, HOT_MAX lights the last color (LimeGreen) at Max and the
        /// first (DarkRed) at Min; HOT_MIN reverses that; HOT_CENTER uses the last color at the
        /// midpoint and the first at either end.
        /// </summary>
        public enum DisplayModeType
        {
            HOT_MIN,
            HOT_MAX,
            HOT_CENTER,
            Normal = HOT_MAX, LED = HOT_MAX, DisplayNumber = HOT_MAX, DisplayStatus = HOT_MAX, Centered = HOT_CENTER
        };

        private double m_min = -10;
        private double m_max = 10;

        private double m_value;
        private DisplayModeType m_displayMode = DisplayModeType.HOT_CENTER;
        private List<Color> m_colors = new List<Color>();

        public ControlTAMeterBar()
        {
            InitializeComponent();

            m_colors.Add(Color.DarkRed);
            m_colors.Add(Color.Orange);
            m_colors.Add(Color.Yellow);
            m_colors.Add(Color.LimeGreen);

            GenerateImages();

            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, 
                true);
        }

        public double Min
        {
            get { return m_min; }
            set { m_min = value; }
        }

        public double Max
        {
            get { return m_max; }
            set { m_max = value; }
        }

        public double Value
        {
            get { return m_value; }
            set
            {
                // Clamped against the current Min and Max; changing Min or Max later does not
                // re-clamp a stored value. Example: Min -10, Max 10, setting 15 stores 10.
                m_value = Math.Min(m_max, Math.Max(m_min, value));
                Invalidate(true);
            }
        }

        public DisplayModeType DisplayMode
        {
            get { return m_displayMode; }
            set { m_displayMode = value; }
        }

        public void LoadColorList(List<Color> colors)
        {
            // The list object itself is kept. Images are built from its contents as they stand at
            // this call.
            m_colors = colors;
            GenerateImages();
        }

        public void GenerateImages()
        {
            // Remove all but the default
            for (int i = m_ledImages.Images.Count - 1; i > 0; i--)
            {
                // Removing from the end down to index 1 keeps the unlit LED at index 0, so
                // repeated calls do not pile up images.
                m_ledImages.Images.RemoveAt(i);
            }

            Bitmap src = new Bitmap(m_ledImages.Images[0]);
            src.MakeTransparent();

            // Get center color of src
            Color baseColor = src.GetPixel(src.Width / 2, src.Height / 2);

            // Add our custom colors
            for (int i = 0; i < m_colors.Count; i++)
            {
                Color dstColor = m_colors[i];
                Bitmap dst = new Bitmap(m_ledImages.Images[0]);
                dst.MakeTransparent();

                for (int x = 0; x < src.Width; x++)
                {
                    for (int y = 0; y < src.Height; y++)
                    {
                        Color px = src.GetPixel(x, y);
                        double pct_r = px.R / 255.0;
                        double pct_g = px.G / 255.0;
                        double pct_b = px.B / 255.0;

                        // Each channel is the target color scaled by the source pixel's
                        // brightness, plus the headroom of the reference color, capped at 255.
                        // Alpha is copied, so transparent areas stay transparent. Example:
                        // reference R 200, pixel R 200, DarkRed R 139 gives 109 + 55 = 164.
                        dst.SetPixel(x, y, Color.FromArgb(px.A,
                            Math.Min(255, (int)((dstColor.R * pct_r)) + (255 - baseColor.R)),
                            Math.Min(255, (int)((dstColor.G * pct_g)) + (255 - baseColor.G)),
                            Math.Min(255, (int)((dstColor.B * pct_b)) + (255 - baseColor.B))
                            ));
                    }
                }

                m_ledImages.Images.Add(dst);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        { 
            var g = e.Graphics;
            Brush brush = new SolidBrush(BackColor);

            g.FillRectangle(brush, ClientRectangle);

            Bitmap offImage = new Bitmap(m_ledImages.Images[0]);
            offImage.MakeTransparent();

            // Only whole LED images fit; a partial slot at the right edge is left blank.
            int count = this.Width / offImage.Width;
            int maxIndex = m_colors.Count;
            double range = m_max - m_min;
            double offset = (m_value - m_min) / range;
            offset = Math.Min(1, Math.Max(0, offset));

            // Rounds to the nearest slot. Example: 10 slots with Value at the midpoint gives 0.5 *
            // 9 + 0.5, which is slot 5.
            int index = (int)(offset * (count-1) + 0.5);

            // The + 1 skips the unlit image at index 0. With 4 colors and offset 0.5, the result
            // is (int)(1.5 + 0.5) + 1 = 3, which is Yellow.
            int ledIndex = (int)(offset * (maxIndex-1)+0.5) + 1;

            if (m_displayMode == DisplayModeType.HOT_MIN)
            {
                ledIndex = maxIndex + 1 - ledIndex;
            }
            else if (m_displayMode == DisplayModeType.HOT_CENTER)
            {
                // pct rises from 0 to 1 up to the midpoint and falls back to 0 at Max. So offsets
                // 0.25 and 0.75 both give pct 0.5 and image 3.
                double pct = offset * 2;
                if (offset >= 0.5)
                {
                    pct = 1 - (offset - 0.5) * 2;
                }

                ledIndex = (int)(pct * (maxIndex-1) + 0.5) + 1;
            }

            // Keeps the index within the images that actually exist, whatever the mode arithmetic
            // produced.
            if (ledIndex < 0)
                ledIndex = 0;
            if (ledIndex >= m_ledImages.Images.Count)
                ledIndex = m_ledImages.Images.Count - 1;

            Bitmap onImage = new Bitmap(m_ledImages.Images[ledIndex]);
            onImage.MakeTransparent();
            
            for (int i = 0; i < count; i++)
            {
                // While disabled, no slot is lit.
                if (i == index && Enabled)
                {
                    Rectangle destRect = new Rectangle(onImage.Width * i, 0, onImage.Width, onImage.Height);
                    g.DrawImage(onImage, destRect);
                }
                else
                {
                    Rectangle destRect = new Rectangle(offImage.Width * i, 0, offImage.Width, offImage.Height);
                    g.DrawImage(offImage, destRect);
                }
            }
        }


        /// <summary>
        /// Overridden to prevent default background painting
        /// so our custom painting works
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            //no base.OnPaintBackground(e) call
        }
    }
}
