using System;
using System.Drawing;
using System.Drawing.Imaging;
using Lorvovia.Metric;

namespace Lorvovia.Plot
{
    //
    // Wrapper for a color bar...
    public abstract class PlotObjectColorBar : PlotObject
    {
        #region Variables

        /// <summary>
        /// Readout units for the bar; defaults to micro-length.
        /// </summary>
        public DataUnit Units = new DataUnit(Metric.Metric.LENGTH, Prefix.MICRO);
        public bool ShowTicks = true;
        public bool LeftToRight = true;
        protected SizeF m_umSize = new SizeF(0, 0);

        // Holds data for quick color lookups

        // For example, to convert color intensity of 1 into a color for display
        // you would use:
        //
        //     System.Drawing.Color c = 
        //        GetColor(1.0);
        int[] m_colorTable = new int[256];


        /// <summary>
        /// The per-channel tables start at zero and are filled only by PaletteFile or
        /// CreateColorBitmap. Until one of them runs, GetColor returns black.
        /// </summary>
        byte[] m_colorTableR = new byte[256];
        byte[] m_colorTableG = new byte[256];
        byte[] m_colorTableB = new byte[256];

        protected Bitmap m_bitmap;

        public double Offset = 0.5;
        public double Contrast = 0.5;

        protected PlotVertex m_ptLocation = new PlotVertex(0, 0, 0);

        #endregion

        #region instantiation
        /// <summary>
        /// Only m_colorTable is seeded here. It is what CreateColorBitmap reads, so UpdateColors
        /// works on the grayscale ramp straight away.
        /// </summary>
        public PlotObjectColorBar()
        {
            // Create an initial grayscale palette
            for (int i = 0; i < 256; i++)
            {
                m_colorTable[i] = Color.FromArgb(i, i, i).ToArgb();
            }
        }
        #endregion

        /// <summary>
        /// Maps an intensity in 0..1 to a colour, blending linearly between the two nearest table
        /// entries. Values outside the range clamp to the end entries.
        /// </summary>
        public Color GetColor(double intensity)
        {
            // NaN and infinities would make the index casts meaningless, so they are drawn as the
            // colour for 0.
            if (double.IsInfinity(intensity) || double.IsNaN(intensity))
            {
                intensity = 0.0;
            }

            // Example: intensity 0.5 gives d = 127.5, index1 = 127, index2 = 128, p = 0.5, which
            // is halfway between entries 127 and 128.
            double d = 255.0 * intensity;
            int index1 = (int)Math.Max(0, Math.Min(255, d));
            // At the top end index2 is clamped to 255. Intensity 1.0 gives index1 = index2 = 255
            // and p = 0, so the last entry is returned unblended.
            int index2 = Math.Max(0, Math.Min(255, index1 + 1));
            // For a negative intensity, d - 0 is negative and p clamps to 0, so entry 0 is
            // returned.
            double p = Math.Max(0.0, Math.Min(1.0, d - index1));

            int red1 = m_colorTableR[index1];
            int grn1 = m_colorTableG[index1];
            int blu1 = m_colorTableB[index1];
            int red2 = m_colorTableR[index2];
            int grn2 = m_colorTableG[index2];
            int blu2 = m_colorTableB[index2];

            Color c = Color.FromArgb(
                (byte)(red1 + (red2 - red1) * p),
                (byte)(grn1 + (grn2 - grn1) * p),
                (byte)(blu1 + (blu2 - blu1) * p));

            return c;
        }

        /// <summary>
        /// Loads a palette from an image file. Column 0 is read bottom-up, so the bottom pixel
        /// becomes index 0 and the pixel 255 rows up becomes index 255. The image needs at least
        /// 256 rows.
        /// </summary>
        public virtual string PaletteFile
        {
            set
            {
                // Any failure, including a missing file or an image shorter than 256 rows
                // (GetPixel throws), falls through to the grayscale ramp. All four tables are then
                // consistent.
                try
                {
                    Bitmap colors = new Bitmap(value);

                    for (int i = 0; i < 256; i++)
                    {
                        Color c = colors.GetPixel(0, 255 - i);
                        m_colorTable[i] = c.ToArgb();
                        m_colorTableR[i] = c.R;
                        m_colorTableG[i] = c.G;
                        m_colorTableB[i] = c.B;
                    }
                }
                catch
                {
                    // Fall back to a grayscale palette
                    for (int i = 0; i < 256; i++)
                    {
                        m_colorTable[i] = Color.FromArgb(i, i, i).ToArgb();
                        m_colorTableR[i] = m_colorTableG[i] = m_colorTableB[i] = (byte)i;
                    }
                }
            }
        }
        /// <summary>
        /// Builds a ramp from black to (r, g, b). For example, (255, 128, 0) gives (128, 64, 0) at
        /// i = 128. Only m_colorTable changes here; GetColor sees the ramp after the next
        /// CreateColorBitmap.
        /// </summary>
        public virtual void CreateColorScalePalette(int r, int g, int b)        {
            for (int i = 0; i < 256; i++)
            {
                double a = r / 255.0;
                double c = g / 255.0;
                double e = b / 255.0;

                // The cap keeps channels within FromArgb's 0..255 when a component above 255 is
                // passed. A negative component still makes FromArgb throw.
                int red = (int)Math.Min(i * a, 255);
                int grn = (int)Math.Min(i * c, 255);
                int blu = (int)Math.Min(i * e, 255);

                m_colorTable[i] = Color.FromArgb(red, grn, blu).ToArgb();
            }
        }

        /// <summary>
        /// Renders the palette as a 2-pixel-wide, 256-row strip with Offset and Contrast applied.
        /// It also rewrites the per-channel tables with the adjusted colours, so GetColor matches
        /// the strip.
        /// </summary>
        protected unsafe Bitmap CreateColorBitmap()
        {
            // Create a 2 x 256 bitmap...
            Bitmap bmp = new Bitmap(2, 256);

            // Create a graphics for it...
            Graphics g = Graphics.FromImage(bmp);

            // Offset 0.5 gives a shift of 0; Offset 0 gives -255 and Offset 1 gives +255.
            int pixOffset = (int)(255.0 * 2.0 * Offset) - 255;
            // At Contrast 0.5 both branches give 1, so the curve is continuous. Contrast 0.25
            // gives 0.5, 0.75 gives 6 and 1.0 gives 11.
            double pixContrast;

            // The contrast calculation is split into two parts.  This is to 
            // emprically produce a curve that allows the contrast to
            // vary from 0 to 9.99

            if (Contrast < 0.5) pixContrast = 2.0 * Contrast;
            else pixContrast = 20.0 * Contrast - 9.0;

            // Lock bits...
            BitmapData bmpData = bmp.LockBits(
                new Rectangle(0, 0, bmp.Width, bmp.Height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

            // Each row's index is ((i + shift - 128) * contrast) + 128, clamped to 0..255. With
            // shift 0 and contrast 2, i = 200 gives 272, which clamps to 255. Row 255 - i puts i =
            // 255 at the top of the strip.
            try
            {
                // Scanline 0 is the top of the image.  Ivert it so that
                // that top is full intensity...
                for (int i = 255; i >= 0; i--)
                {
                    // Get a pointer to the first point in the bitmap's line...
                    int* ptr = (int*)((byte*)(void*)bmpData.Scan0
                        + bmpData.Stride * (255 - i));

                    // Perform offset & contrast..
                    int val = (int)(((i + pixOffset - 128) * pixContrast) + 128);
                    // Clamp...
                    val = Math.Max(0, Math.Min(255, val));

                    // Use the color from the color...
                    *ptr = m_colorTable[val];
                    // The pixel format is 32bpp ARGB, so one int is one pixel. This steps to the
                    // second column of the same row.
                    ptr++;

                    *ptr = m_colorTable[val];

                    // The adjusted values are read from m_colorTable, not from the per-channel
                    // tables, so repeated calls do not compound Offset or Contrast.
                    Color tableIndexColor = Color.FromArgb(m_colorTable[val]);

                    m_colorTableR[i] = tableIndexColor.R;
                    m_colorTableG[i] = tableIndexColor.G;
                    m_colorTableB[i] = tableIndexColor.B;
                }
            }
            finally
            {
                // All done with the bits...  Unlock them...
                bmp.UnlockBits(bmpData);
            }

            return bmp;
        }
        /// <summary>
        /// Call after changing Offset, Contrast or the palette. This replaces m_bitmap and
        /// refreshes GetColor's lookup.
        /// </summary>
        public void UpdateColors()
        {
            m_bitmap = CreateColorBitmap();
        }

        public virtual float Width 
		{ 
			get 
			{ 
				return m_umSize.Width;  
			} 
			set 
			{ 
				m_umSize.Width = value; 
			}
		}
        public virtual float Height 
		{ 
			get 
			{ 
				return m_umSize.Height;  
			} 
			set 
			{ 
				m_umSize.Height = value; 
			}
		}
        public virtual PlotVertex Location 
		{ 
			get 
			{ 
				return m_ptLocation; 
			} 
			set 
			{ 
				m_ptLocation = value; 
			}
		}
    }
}
