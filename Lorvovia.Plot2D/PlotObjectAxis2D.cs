/*
 * Renders a horizontal axis scale into an off-screen bitmap and paints that bitmap on a 2D device.
 * Reset sizes the bitmap from Width and Height and calls DrawAxis, which draws the baseline, the
 * ticks, number labels taken from Min and Max, and a centred unit string. Render then draws the
 * cached bitmap through the device transform combined with Position. Reset must run before Render,
 * and changes to Min, Max, units or size show only after the next Reset.
 */
namespace Lorvovia.Plot2D
{
	using Lorvovia.Metric;
	using Lorvovia.Plot;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;

	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class PlotObjectAxis2D : PlotObjectAxis
	{
		/// <summary>
		/// Cached axis image that Render draws; stays null until Reset is called with a
		/// PlotDevice2D.
		/// </summary>
		private Bitmap m_bitmap;

		private PlotVertex m_location = new PlotVertex(0, 0, 0);

		/// <summary>
		/// The position transformation.
		/// </summary>
		private Matrix m_posTransform = new Matrix();

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectAxis2D"/> class.
		/// </summary>
		public PlotObjectAxis2D()
		{
			// Labels take their digit count from Min.SignificantDigits, so this sets the printed
			// tick values to one significant digit.
			this.Min.SignificantDigits = 1;
			this.Max.SignificantDigits = 1;
		}

		private void DrawAxis(Bitmap bitmap)
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				float width = bitmap.Width;
				float height = bitmap.Height;
				Pen boldPen = new Pen(Color.Black, 2);
				Pen normalPen = new Pen(Color.Black, 1);
				Font textFont = new System.Drawing.Font("Calibri", 10 * this.DrawScale, FontStyle.Regular);
				graphics.FillRectangle(Brushes.White, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));


				graphics.DrawLine(normalPen, 0, 2, width, 2);
				float ylow = height * 0.25f;
				graphics.DrawLine(normalPen, 0, 2, 0, ylow);
				graphics.DrawLine(normalPen, width - 1, 2, width - 1, ylow);
				// Ticks are at least 100 px times DrawScale apart, and never closer than 10. The
				// width is split into that many equal segments: width 450 at scale 1 gives 4
				// segments of 112.5 px, with interior ticks at 112.5, 225 and 337.5.
				int spacingToTagMinimum = Math.Max((int)(100 * this.DrawScale), 10);
				int linesToDraw = Math.Max(1, (int)width / spacingToTagMinimum);
				float spacing = width / linesToDraw;
				for (float t = spacing; t < width; t += spacing)
				{
					graphics.DrawLine(normalPen, t, 2, t, ylow);
				}

				// Labels are plain numbers in Min's prefix. The copy is unitless with the base
				// prefix, so its String omits the unit, which is printed once separately.
				Prefix prefix = this.Min.Prefix;
				DataValue current = new DataValue(this.Min.String);
				current.Metric = Metric.Unitless;
				current.SignificantDigits = this.Min.SignificantDigits;
				current.Prefix = Prefix.Base;
				current.Value = this.Min.ConvertValue(prefix);


				// Value step per tick is the range divided by the segment count; with Min 0, Max 2
				// and 4 segments, each tick adds 0.5.
				double updateValue = (this.Max.ConvertValue(prefix) - this.Min.ConvertValue(prefix)) * (spacing / width);
				float yText = ylow;
				// The 180° turn about the centre affects only text drawn after it; the baseline
				// and ticks drawn above stay unrotated.
				if (this.FlipText)
				{
					if (this.Width > 0 && this.Height > 0)
					{
						graphics.TranslateTransform(this.Width * 0.5f, this.Height * 0.5f);
						graphics.RotateTransform(180);
						graphics.TranslateTransform(this.Width * -0.5f, this.Height * -0.5f);
					}
				}

				// End labels sit flush with the edges, Min at the left and Max right-aligned.
				// Interior labels are centred on their ticks, and their values are reached by
				// adding or subtracting the step.
				if (this.LeftToRight)
				{
					graphics.DrawString(current.String, textFont, Brushes.Black, 0, yText);
					for (float t = spacing; t < width; t += spacing)
					{
						current.Value += updateValue;
						SizeF textSize = graphics.MeasureString(current.String, textFont);
						graphics.DrawString(current.String, textFont, Brushes.Black, t - textSize.Width * 0.5f, yText);
					}

					current.Value = this.Max.ConvertValue(prefix);
					SizeF TextSize = graphics.MeasureString(current.String, textFont);
					graphics.DrawString(current.String, textFont, Brushes.Black, width - TextSize.Width, yText);
				}
				else
				{
					current.Value = this.Max.ConvertValue(prefix);
					SizeF textSize = graphics.MeasureString(current.String, textFont);
					graphics.DrawString(current.String, textFont, Brushes.Black, width - textSize.Width, yText);
					// Stopping above half a spacing keeps the walk from drawing an interior label
					// over the Min label at x = 0.
					for (float t = width - spacing; t > spacing * 0.5f; t -= spacing)
					{
						current.Value -= updateValue;
						SizeF TextSize = graphics.MeasureString(current.String, textFont);
						graphics.DrawString(current.String, textFont, Brushes.Black, t - TextSize.Width * 0.5f, yText);
					}

					current.Value = this.Min.ConvertValue(prefix);
					graphics.DrawString(current.String, textFont, Brushes.Black, 0, yText);
				}

				// The denominator part is added to the unit text only when Min has a denominator
				// metric other than unitless.
				string unitString = "(" + this.Min.Units.ToString() + (this.Min.DenomMetric != Metric.Unitless ? "/" + this.Min.DenomUnits.ToString() : "") + ")";
				SizeF size = graphics.MeasureString(unitString, textFont);
				graphics.DrawString(unitString, textFont, Brushes.Black, bitmap.Width * 0.5f - size.Width * 0.5f, (this.FlipText ? -5f : size.Height + 5));
			}
		}

		/// <summary>
		/// Size updates are ignored; the bitmap changes size only when Reset rebuilds it from Width
		/// and Height.
		/// </summary>
		public override void UpdateDisplaySize() { }

		/// <summary>
		/// Updates the display size.
		/// </summary>
		/// <param name="min">
		/// The min.
		/// </param>
		/// <param name="max">
		/// The max.
		/// </param>
		public override void UpdateDisplaySize(float min, float max) { }

		/// <summary>
		/// Updates the display size.
		/// </summary>
		/// <param name="min">
		/// The min.
		/// </param>
		/// <param name="max">
		/// The max.
		/// </param>
		/// <param name="height">
		/// The height.
		/// </param>
		public override void UpdateDisplaySize(float min, float max, float height) { }

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		public override PlotVertex Location
		{
			get
			{
				return m_location;
			}
			set
			{
				m_location = value;
			}
		}

		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		public Matrix Position
		{
			get
			{
				return m_posTransform;
			}
			set
			{
				m_posTransform = value;
			}
		}

		/// <summary>
		/// Sets the units.
		/// </summary>
		/// <param name="metric">
		/// The metric.
		/// </param>
		/// <param name="prefix">
		/// The prefix.
		/// </param>
		public override void SetUnits(Metric metric, Prefix prefix)
		{
			// One DataUnit instance is shared by the axis, Min and Max, so the unit string in
			// DrawAxis follows it after the next Reset.
			this.Units = new DataUnit(metric, prefix);
			this.Min.Units = this.Units;
			this.Max.Units = this.Units;
		}

		/// <summary>
		/// Resets the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Reset(PlotDevice device)
		{
			if ((device as PlotDevice2D) != null)
			{
				// Width and Height are truncated and clamped to at least 1 px, because a Bitmap
				// cannot be zero-sized.
				Bitmap bitmap = new Bitmap(Math.Max((int)Width, 1), Math.Max((int)Height, 1));
				this.DrawAxis(bitmap);
				m_bitmap = bitmap;
			}
		}

		/// <summary>
		/// Disposes the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Dispose(PlotDevice device) { }

		/// <summary>
		/// Renders the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Render(PlotDevice device)
		{
			if ((device as PlotDevice2D) != null && this.Visible)
			{
				PlotDevice2D device2D = (PlotDevice2D)device;
				Graphics g = device2D.G;
				// Graphics.Transform returns a copy, so the saved matrix keeps the device
				// transform while the second copy is multiplied by Position.
				Matrix savedTranform = g.Transform;
				Matrix transform = g.Transform;
				transform.Multiply(m_posTransform);
				g.Transform = transform;

				g.Transform = transform;
				RectangleF PXRectangle = new RectangleF(
					new PointF(0, 0),
					new SizeF(this.Width / device2D.UmPerPx, this.Height / device2D.UmPerPx));
				// A zero or negative area, such as Width 0, skips drawing; otherwise the bitmap is
				// scaled to Width and Height divided by UmPerPx.
				if (PXRectangle.Width * PXRectangle.Height > 0)
				{
					g.DrawImage(m_bitmap, PXRectangle);
				}

				g.Transform = savedTranform;
			}
		}
	}
}
