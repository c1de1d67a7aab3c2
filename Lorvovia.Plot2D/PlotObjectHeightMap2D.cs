namespace Lorvovia.Plot2D
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using Lorvovia.Plot;

	public partial class PlotObjectHeightMap2D : PlotObjectHeightMap
	{
		protected Bitmap m_bitmap;

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMap2D"/> class.
		/// </summary>
		/// <param name="columns">
		/// The columns.
		/// </param>
		/// <param name="rows">
		/// The rows.
		/// </param>
		/// <param name="umPerPtX">
		/// The um per pt X.
		/// </param>
		/// <param name="umPerPtY">
		/// The um per pt Y.
		/// </param>
		/// <param name="umPositionX">
		/// The um position X.
		/// </param>
		/// <param name="umPositionY">
		/// The um position Y.
		/// </param>
		public PlotObjectHeightMap2D(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
			: this(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, 0, 0, 0)
		{
		}

		/// <summary>
		/// Held while m_colors and m_bitmap are replaced together, and while UpdateColorBuffer
		/// writes bitmap pixels.
		/// </summary>
		private object bitmapLock = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMap2D"/> class.
		/// </summary>
		/// <param name="columns">
		/// The columns.
		/// </param>
		/// <param name="rows">
		/// The rows.
		/// </param>
		/// <param name="umPerPtX">
		/// The um per pt X.
		/// </param>
		/// <param name="umPerPtY">
		/// The um per pt Y.
		/// </param>
		/// <param name="umPositionX">
		/// The um position X.
		/// </param>
		/// <param name="umPositionY">
		/// The um position Y.
		/// </param>
		/// <param name="yaw">
		/// The yaw.
		/// </param>
		/// <param name="pitch">
		/// The pitch.
		/// </param>
		/// <param name="roll">
		/// The roll.
		/// </param>
		public PlotObjectHeightMap2D(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
			: base(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll)
		{
			m_columns = columns;
			m_rows = rows;

			// Data and colours are row-major with one entry per point, e.g. 4 columns by 3 rows
			// gives 12.
			m_data = new float[m_columns * m_rows];
			// Every point starts fully transparent, so a map with no colours loaded draws nothing
			// visible.
			var defaultColor = Color.FromArgb(0, Color.White);
			var colors = new Color[m_rows * m_columns];
			for (int i = 0; i < colors.Length; i++)
			{
				colors[i] = defaultColor;
			}

			lock (bitmapLock)
			{
				m_colors = colors;
				// One bitmap pixel per data point, columns wide and rows high.
				m_bitmap = new Bitmap(columns, rows);
			}

			m_yaw = yaw;
			m_pitch = pitch;
			m_roll = roll;
			// The selection marker is one point in size, m_umPerPtX by m_umPerPtY.
			m_selectionTarget = new PlotObjectTarget2D(0, 0, 0, m_umPerPtX, m_umPerPtY, Color.Blue);
		}

		public override void Reset(PlotDevice device) { }

		public override void Dispose(PlotDevice device)
		{
			m_colors = null;
			m_data = null;
		}

		/// <summary>
		/// Renders the specified device.
		/// </summary>
		/// <param name="device">
		/// The device.
		/// </param>
		public override void Render(PlotDevice device)
		{
			if (this.Visible && (device as PlotDevice2D) != null)
			{
				PlotDevice2D device2D = device as PlotDevice2D;
				Graphics g = device2D.G;
				// Location is treated as a corner, and the centre is Location plus half the size.
				SizeF m_umDisplaySizeHalf = new SizeF(this.Size.X * 0.5f, this.Size.Y * 0.5f);
				PlotVertex m_umDisplayLocation = new PlotVertex(Location.x + m_umDisplaySizeHalf.Width, Location.y + m_umDisplaySizeHalf.Height, 0);

				SizeF pxSize = device2D.UmSizeToPx(this.Size.X, this.Size.Y);
				SizeF pxOffset = device2D.UmSizeToPx(m_umDisplaySizeHalf.Width, m_umDisplaySizeHalf.Height);
				PointF pxLocation = device2D.UmToPx(m_umDisplayLocation);
				// Translate to the centre, rotate by the negated yaw about it, then shift back by
				// half the size, so the image turns about its own centre.
				Matrix saved = g.Transform;
				g.TranslateTransform(pxLocation.X, pxLocation.Y);
				g.RotateTransform(-m_yaw);
				g.TranslateTransform(-pxOffset.Width, -pxOffset.Height);
				RectangleF pxRectangle = new RectangleF(
					new PointF(0, 0),
					pxSize);
				g.DrawImage(m_bitmap, pxRectangle);
				// Restores the transform so objects drawn later on the same Graphics are not
				// rotated.
				g.Transform = saved;

				if (this.TargetsEnabled)
				{
					// The one selection target is moved to each indexed point before it is drawn.
					foreach (int t in m_targets)
					{
						PlotVertex vertex = this[t];
						m_selectionTarget.MoveTarget(vertex.x, vertex.y, vertex.z);
						m_selectionTarget.Render(device);
					}
				}
			}
		}

		/// <summary>
		/// Duplicates this instance.
		/// </summary>
		/// <returns>
		/// The duplicate.
		/// </returns>
		public override PlotObject Duplicate()
		{
			// The copy gets fresh buffers from its constructor, and the data values are copied
			// into it through WriteDataBuffer.
			PlotObjectHeightMap2D copy = new PlotObjectHeightMap2D(
				m_columns,
				m_rows,
				m_umPerPtX,
				m_umPerPtY,
				m_umPositionX,
				m_umPositionY,
				m_yaw,
				m_pitch,
				m_roll);
			copy.Visible = this.Visible;
			copy.DataType = this.DataType;
			copy.Label = this.Label;
			copy.Units = this.Units;
			copy.UnitPrefix = this.UnitPrefix;
			copy.TimeStamp = this.TimeStamp;
			copy.WriteDataBuffer(m_data);
			foreach (PlotTag t in this.Tags)
			{
				copy.Tags.Add(new PlotTag(t.Name, t.Value));
			}

			return copy;
		}

		/// <summary>
		/// Sets the color.
		/// </summary>
		/// <param name="index">
		/// The index.
		/// </param>
		/// <param name="color">
		/// The color.
		/// </param>
		public override void SetColor(int index, Color color)
		{
			Bitmap bitmap = m_bitmap;
			base.SetColor(index, color);
			// The index is row-major: with width 4, index 9 maps to x = 1, y = 2.
			int x = index % bitmap.Width;
			int y = index / bitmap.Width;
			bitmap.SetPixel(x, y, color);
		}

		/// <summary>
		/// Updates the color buffer.
		/// </summary>
		/// <param name="colors">
		/// The colors.
		/// </param>
		public override unsafe void UpdateColorBuffer(Color[] colors)
		{
			try
			{
				lock (bitmapLock)
				{
					// Passing the current array skips the base update and only repaints the bitmap
					// from m_colors.
					if (colors != m_colors)
					{
						base.UpdateColorBuffer(colors);
					}

					Bitmap bmp = m_bitmap;

					var colorsArray = m_colors;
					// If the bitmap and colour sizes differ, this returns without drawing and the
					// bitmap is left unchanged.
					if (bmp.Width * bmp.Height != colorsArray.Length)
					{
						return;
					}

					BitmapData bmpData;
					try
					{
						// 32bpp ARGB stores one int per pixel, which matches the layout of
						// Color.ToArgb.
						bmpData = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
					}
					catch (Exception ex)
					{
						throw new Exception("'LockBits' error.", ex);
					}

					try
					{
						int i, j;
						int* p;
						for (j = 0; j < bmp.Height; j++)
						{
							// Each row starts at Scan0 plus j * Stride, because a row can be
							// padded beyond Width * 4 bytes.
							p = (int*)((byte*)bmpData.Scan0.ToPointer() + j * bmpData.Stride);
							for (i = 0; i < bmp.Width; i++)
							{
								*p = colorsArray[j * bmp.Width + i].ToArgb();
								++p;
							}
						}
					}
					catch (Exception ex)
					{
						throw new Exception("'UpdateColorBuffer' has encountered a problem.", ex);
					}
					finally
					{
						// Unlocking in finally leaves the bitmap unlocked even when a pixel write
						// throws.
						bmp.UnlockBits(bmpData);
					}
				}
			}
			catch (Exception ex)
			{
				// Every failure, including ones already wrapped above, is wrapped again with this
				// method's name.
				throw new Exception("'PlotObjectHeightMap2D.UpdateColorBuffer' error.", ex);
			}
		}
	}
}
