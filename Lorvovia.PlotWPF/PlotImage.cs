/*
 * Draws a raster image stretched over an X/Y data range of a plot, with optional rotation and
 * black-level, white-level and gamma enhancement. Pixels are kept in two forms: m_dataBGRA holds
 * raw Pbgra32 bytes, four per pixel in B, G, R, A order, and m_imgSrc holds the bitmap actually
 * drawn. Image fills both forms at once, while DataBGRA, the SetData overloads and the array
 * constructor rebuild m_imgSrc through UpdateImage. The level and gamma setters run ModifyImage
 * instead, which maps the raw bytes through a 256-entry lookup table into a new bitmap.
 * PlotImageCommon supplies the X and Y ranges and makes images ignore mouse input.
 */
using Lorvovia.Data;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lorvovia.PlotWPF
{
	/// <summary>
	/// Represents an image plot. 
	/// </summary>
	public class PlotImage : PlotImageCommon
	{
		protected BitmapSource m_imgSrc = null;
		/// <summary>
		/// Unenhanced pixel bytes; ModifyImage reads this but never writes it, so repeated level
		/// changes do not compound.
		/// </summary>
		protected byte[] m_dataBGRA = null;
		/// <summary>
		/// Width and height in pixels, used as the row length and row count when the buffer is
		/// turned into a bitmap.
		/// </summary>
		protected System.Windows.Point m_resolution;
		protected int m_blackLevel = 0;
		protected double m_gamma = 1.0;
		protected int m_whiteLevel = 255;
		protected double m_angle = 0.0;
		#region properties

		/// <summary>
		/// Gets the image source.
		/// </summary>
		public BitmapSource Image
		{
			get
			{
				return m_imgSrc;
			}
			set
			{
				// Converting to Pbgra32 gives every source the same 4-byte layout that the buffer,
				// the LUT loop and SetPixelData assume.
				m_imgSrc = new FormatConvertedBitmap(value, PixelFormats.Pbgra32, null, 0.0);
				// Stride is width * 4 bytes, so a 10x5 image needs 200 bytes.
				m_dataBGRA = new byte[m_imgSrc.PixelWidth * m_imgSrc.PixelHeight * (PixelFormats.Pbgra32.BitsPerPixel / 8)];
				m_imgSrc.CopyPixels(m_dataBGRA, m_imgSrc.PixelWidth * (PixelFormats.Pbgra32.BitsPerPixel / 8), 0);
				Invalidate();
			}
		}

		/// <summary>
		/// Get or sets the Resolution of image.
		/// </summary>
		public virtual System.Windows.Point Resolution
		{
			get
			{
				return m_resolution;
			}
			set
			{
				m_resolution = value;
				// Allocates a zeroed buffer for the new size, dropping any earlier pixels;
				// SetPixelData can then write into it.
				m_dataBGRA = new byte[(int)(m_resolution.X * m_resolution.Y) * (PixelFormats.Pbgra32.BitsPerPixel / 8)];
			}
		}

		/// <summary>
		/// Get or sets the image data.
		/// </summary>
		public virtual byte[] DataBGRA
		{
			get
			{
				return m_dataBGRA;
			}
			set
			{
				m_dataBGRA = value;
				UpdateImage();
			}
		}

		public override double Gamma
		{
			set
			{
				// Gamma is limited to 0.2..3, so 5 becomes 3.
				m_gamma = Math.Min(3, Math.Max(0.2, value));
				ModifyImage();
				Invalidate();
			}
			get
			{
				return m_gamma;
			}
		}

		public override int WhiteLevel
		{
			set
			{
				m_whiteLevel = Math.Min(255, Math.Max(0, value));
				// After clamping, the two levels are swapped if needed so black never exceeds
				// white: with black 100, setting white to 50 leaves white 100 and black 50.
				int max = Math.Max(m_whiteLevel, m_blackLevel);
				int min = Math.Min(m_whiteLevel, m_blackLevel);
				m_whiteLevel = max;
				m_blackLevel = min;
				ModifyImage();
				Invalidate();
			}
			get
			{
				return m_whiteLevel;
			}

		}

		public override int BlackLevel
		{
			set
			{
				m_blackLevel = Math.Min(255, Math.Max(0, value));
				int max = Math.Max(m_whiteLevel, m_blackLevel);
				int min = Math.Min(m_whiteLevel, m_blackLevel);
				m_whiteLevel = max;
				m_blackLevel = min;
				ModifyImage();
				Invalidate();
			}
			get
			{
				return m_blackLevel;
			}
		}

		public double Angle 
		{
			get { return m_angle; }
			set {
				m_angle = value;
				Invalidate();
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the PlotImage class with the specified bitmap.
		/// </summary>
		public PlotImage(RangeD xRange, RangeD yRange, BitmapSource src)
		{
			this.Image = src;
			// Width and Height are in device-independent units, which equal the pixel counts only
			// for 96 dpi sources.
			m_resolution = new System.Windows.Point(src.Width, src.Height);
			this.m_rangeX = xRange;
			this.m_rangeY = yRange;
		}

		/// <summary>
		/// Initializes a new instance of the PlotImage class with the specified bitmap.
		/// </summary>
		public PlotImage(RangeD xRange, RangeD yRange, System.Windows.Point resolution, byte[] dataBGRA)
		{
			// Resolution must be set first, because UpdateImage, run by the DataBGRA setter, reads
			// it to size the bitmap.
			this.Resolution = resolution;
			this.DataBGRA = dataBGRA;
			this.m_rangeX = xRange;
			this.m_rangeY = yRange;
		}

		/// <summary>
		/// Initializes a new instance of the PlotImage class.
		/// </summary>
		public PlotImage(RangeD xRange, RangeD yRange)
		{
			this.m_rangeX = xRange;
			this.m_rangeY = yRange;
		}

		#endregion

		/// <summary>
		/// Releases all resources used by the PlotImage.
		/// </summary>
		public override void Dispose()
		{
			m_imgSrc = null;
			m_dataBGRA = null;
			base.Dispose();
		}

		#region set data

		/// <summary>
		/// Sets data of image .
		/// </summary>
		/// <param name="data"> 2-D array of ColorBGRA. </param>
		public virtual void SetData(int[] data)
		{
			byte[] dataBGRA = new byte[data.Length * 4];

			for (int i = 0; i < data.Length; i++)
			{
				// Each int is unpacked as 0xAARRGGBB: the lowest byte is blue and the highest is
				// alpha.
				byte b = (byte)(data[i] & 0x000000ff);
				byte g = (byte)((data[i] & 0x0000ff00) >> 8);
				byte r = (byte)((data[i] & 0x00ff0000) >> 16);
				byte a = (byte)((data[i] & 0xff000000) >> 24);

				dataBGRA[i * 4] = b;
				dataBGRA[i * 4 + 1] = g;
				dataBGRA[i * 4 + 2] = r;
				dataBGRA[i * 4 + 3] = a;
			}
		  
			DataBGRA = dataBGRA;
		}

		/// <summary>
		/// Sets data of image with float data, floats outside of the level range will be clamped.
		/// </summary>
		/// <param name="data"> 2-D array of float. </param>
		public virtual void SetData(double[] data)
		{
			byte[] dataBGRA = new byte[data.Length * 4];
			
			for (int i = 0; i < data.Length; i++)
			{
				// Values are clamped to the current black and white levels and then truncated, so
				// 12.7 becomes 12; the result is grey with full alpha.
				byte v = (byte)Math.Min(Math.Max(data[i], m_blackLevel), m_whiteLevel);
				dataBGRA[i * 4] = v;
				dataBGRA[i * 4 + 1] = v;
				dataBGRA[i * 4 + 2] = v;
				dataBGRA[i * 4 + 3] = 255;
			}
		  
			DataBGRA = dataBGRA;
		}

		/// <summary>
		/// Sets data of image with short int data.
		/// </summary>
		/// <param name="data"> 2-D array of ushort. </param>
		public virtual void SetData(ushort[] data)
		{
			byte[] dataBGRA = new byte[data.Length * 4 * sizeof(byte)];

			for (int i = 0; i < data.Length; i++)
			{
				// Only the top 8 bits are kept, so 1000 becomes 3.
				byte v = (byte)(data[i] >> 8);
				dataBGRA[i * 4] = v;
				dataBGRA[i * 4 + 1] = v;
				dataBGRA[i * 4 + 2] = v;
				dataBGRA[i * 4 + 3] = 255;
			}
		  
			DataBGRA = dataBGRA;
		}

		/// <summary>
		/// The bytes are used as-is, so they must already be Pbgra32 with length width * height *
		/// 4.
		/// </summary>
		public virtual void SetData (byte[] data) {
			DataBGRA = data;
		}

		/// <summary>
		/// Sets pixel data.
		/// </summary>
		/// <param name="x"> x coordinate in image space. </param>
		/// <param name="y"> y coordinate in image space. </param>
		/// <param name="color"> pixel color. </param>
		public virtual void SetPixelData(int x, int y, Color color)
		{
			// Row 0 of the buffer is the top of the bitmap, so y is flipped to make y = 0 the
			// bottom row: in a 10x5 image, (2, 0) is pixel 42, at bytes 168..171.
			int index = ((int)m_resolution.Y - y - 1) * (int)m_resolution.X + x;
			// Only the buffer changes; the drawn image shows this pixel after UpdateImage or a new
			// DataBGRA runs.
			m_dataBGRA[index * 4] = color.B;
			m_dataBGRA[index * 4 + 1] = color.G;
			m_dataBGRA[index * 4 + 2] = color.R;
			m_dataBGRA[index * 4 + 3] = color.A;
		}

		/// <summary>
		/// Update image.
		/// </summary>
		public virtual void UpdateImage()
		{
			// Builds the drawn image straight from the raw buffer; the level and gamma table is
			// applied only in ModifyImage.
			m_imgSrc = BitmapSource.Create((int)m_resolution.X, (int)m_resolution.Y, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null, m_dataBGRA, (int)m_resolution.X * (PixelFormats.Pbgra32.BitsPerPixel / 8));
			m_imgSrc.Freeze();
			// The bitmap is created at 96 dpi, so Width and Height here equal its pixel counts.
			m_resolution = new System.Windows.Point(m_imgSrc.Width, m_imgSrc.Height);

			Invalidate();
		}

		protected virtual void ModifyImage()
		{
			// Nothing to enhance until an image or data has been loaded.
			if (m_dataBGRA == null || m_imgSrc == null)
				return;
			byte[] lut = CreateImageEnhanceLUT();
			byte[] dataBGRA = new byte[m_dataBGRA.Length];
			for (int i = 0; i < dataBGRA.Length; i += 4)
			{
				// Colour channels go through the table and alpha is copied unchanged.
				dataBGRA[i] = lut[m_dataBGRA[i]];
				dataBGRA[i + 1] = lut[m_dataBGRA[i + 1]];
				dataBGRA[i + 2] = lut[m_dataBGRA[i + 2]];
				dataBGRA[i + 3] = m_dataBGRA[i + 3];
			}

			m_imgSrc = BitmapSource.Create(m_imgSrc.PixelWidth, m_imgSrc.PixelHeight, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null, dataBGRA, m_imgSrc.PixelWidth * (PixelFormats.Pbgra32.BitsPerPixel / 8));
		}

		protected virtual byte[] CreateImageEnhanceLUT()
		{
			byte[] lut = new byte[256];
			// The setters keep white >= black, so ib is zero only when the levels are equal, and
			// then the identity table below is returned.
			int ib = Math.Abs(m_whiteLevel - m_blackLevel);

			if (ib > 0)
			{
				int i = 0;
				// Entries 0 through the black level map to 0, leaving i at black + 1.
				for (; i <= m_blackLevel; )
				{
					lut[i++] = 0;
				}

				if (m_gamma == 1.0)
				{
					// Linear ramp: with black 50 and white 150, ib is 100 and entry 70 is
					// round(2.55 * 20) = 51.
					double alpha = 255.0 / ib;
					double k = 1.0;
					for (; i < m_whiteLevel; )
					{
						lut[i++] = (byte)(Math.Round(alpha * k)); k++;
					}
				}
				else
				{
					// The factor makes entry white - 1 come out at 255: with black 0, white 4 and
					// gamma 2 it is 255 / 0.5625, giving entries 28, 113 and 255 for 1, 2 and 3.
					double mult_factor = 255.0 / Math.Pow((double)(ib - 1) / ib, m_gamma);

					double a = 1.0;
					i = m_blackLevel + 1;

					for (; i < m_whiteLevel; )
					{
						lut[i] = (byte)Math.Floor(Math.Pow(a / ib, m_gamma) * mult_factor + 0.5);
						i++; 
						a++;
					}
				}

				// The white level and everything above it map to 255.
				for (; i < 256; )
				{
					lut[i++] = 255;
				}

				return lut;
			}

			for (int i = 0; i < lut.Length; i++)
			{
				lut[i] = (byte)i;
			}
			return lut;
		}


		#endregion

		public override void Render(DrawingContext drawingContext, CoordinatesTranslator translator)
		{
			if (!m_bVisible)
				return;

			// Top-left is (min X, max Y), because the Y value grows upward while pixel rows grow
			// downward.
			Rect plotRect = new Rect(translator.CoordinatesToPixels(new Point(m_rangeX.Min, m_rangeY.Max)), translator.CoordinatesToPixels(new Point(m_rangeX.Max, m_rangeY.Min)));
			double centerX = (m_rangeX.Max - m_rangeX.Min) * 0.5 + m_rangeX.Min;
			double centerY = (m_rangeY.Max - m_rangeY.Min) * 0.5 + m_rangeY.Min;
			Point centerPixel = translator.CoordinatesToPixels(new Point(centerX, centerY));
			// Rotates by m_angle degrees around the pixel at the centre of the data ranges; Pop
			// removes it so later drawing is not rotated.
			RotateTransform tx = new RotateTransform(m_angle, centerPixel.X, centerPixel.Y);
			drawingContext.PushTransform(tx);
			drawingContext.DrawImage(m_imgSrc, plotRect);
            drawingContext.Pop();
		}

		/// <summary>
		/// Copy of the image with its ranges, pixels and enhancement levels.
		/// </summary>
		public override Tool Duplicate()
		{
			// Cloning the buffer keeps the copy's pixels independent of this instance.
			PlotImage copy = m_dataBGRA == null ? new PlotImage(m_rangeX, m_rangeY) : new PlotImage(m_rangeX, m_rangeY, m_resolution, (byte[])m_dataBGRA.Clone());
			// Fields are set directly to avoid the setters, each of which would rebuild the image
			// and invalidate.
			copy.m_blackLevel = m_blackLevel;
			copy.m_whiteLevel = m_whiteLevel;
			copy.m_gamma = m_gamma;
			copy.m_angle = m_angle;
			copy.Visible = Visible;
			// A single pass applies the copied levels and gamma to the rebuilt image.
			copy.ModifyImage();
			return copy;
		}

        public override void RenderToBitmap(DrawingContext drawingContext, CoordinatesTranslator translator)
        {
            Rect plotRect = new Rect(translator.CoordinatesToPixels(new Point(m_rangeX.Min, m_rangeY.Max)), translator.CoordinatesToPixels(new Point(m_rangeX.Max, m_rangeY.Min)));
            // Unlike Render, this path checks no visibility and applies no rotation; it clips the
            // image to the translator's render rectangle.
            drawingContext.PushClip(new RectangleGeometry(translator.RenderRect));
            drawingContext.DrawImage(m_imgSrc, plotRect);
            drawingContext.Pop();
        }
	}

	/// <summary>
	/// Base for image plots: holds the X and Y data ranges that place the image, and invalidates
	/// the plot when either changes.
	/// </summary>
	public abstract class PlotImageCommon : Tool
	{
		protected RangeD m_rangeX;
		/// <summary>
		/// Gets or sets the XRange.
		/// </summary>
		public RangeD RangeX
		{
			get
			{
				return m_rangeX;
			}
			set
			{
				m_rangeX = value;
				Invalidate();
			}
		}

		protected RangeD m_rangeY;
		/// <summary>
		/// Gets or sets the YRange.
		/// </summary>
		public RangeD RangeY
		{
			get
			{
				return m_rangeY;
			}
			set
			{
				m_rangeY = value;
				Invalidate();
			}
		}

		public abstract double Gamma
		{
			set;
			get;
		}

		public abstract int WhiteLevel
		{
			set;
			get;
		}

		public abstract int BlackLevel
		{
			set;
			get;
		}


		/// <summary>
		/// Images never take mouse capture, never hit-test and ignore button and move events, so
		/// clicks fall through to other tools.
		/// </summary>
		public override bool Captured
		{
			get
			{
				return false;
			}
		}

		public override System.Windows.Input.Cursor InteractionCursor
		{
			get
			{
				return System.Windows.Input.Cursors.Arrow;
			}
		}

		public override bool HitTest(System.Windows.Point loc, CoordinatesTranslator translator)
		{
			return false;
		}

		public override void MouseLeftButtonDown(Point metricMouseLocation, CoordinatesTranslator translator)
		{
		}

		public override void MouseMove(Point metricMouseCurr, CoordinatesTranslator translator)
		{
		}

		public override void MouseLeftButtonUp(Point metricLoc, CoordinatesTranslator translator)
		{
		}
	}
}
