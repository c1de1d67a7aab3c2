namespace Lorvovia.Plot2D
{
	using System.Drawing;
	using System.Linq;
	using Lorvovia.Plot;

	public partial class PlotObjectHeightMapBmp : PlotObjectHeightMap2D
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMapBmp"/> class.
		/// </summary>
		/// <param name="bmp">
		/// The BMP.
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
		public PlotObjectHeightMapBmp(Bitmap bmp, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
			: this(bmp.Width, bmp.Height, umPerPtX, umPerPtY, umPositionX, umPositionY)
		{
			// The chained constructor sizes the map from the bitmap, and the bitmap's pixels then
			// become the colours and data.
			this.LoadBitmap(bmp);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMapBmp"/> class.
		/// </summary>
		/// <param name="bmp">
		/// The BMP.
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
		public PlotObjectHeightMapBmp(Bitmap bmp, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
			: this(bmp.Width, bmp.Height, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll)
		{
			this.LoadBitmap(bmp);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMapBmp"/> class.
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
		public PlotObjectHeightMapBmp(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
			: this(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, 0, 0, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlotObjectHeightMapBmp"/> class.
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
		public PlotObjectHeightMapBmp(int columns, int rows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
			: base(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll)
		{
		}

		/// <summary>
		/// Gets the bitmap.
		/// </summary>
		public Bitmap Bitmap
		{
			// Returns the live bitmap rather than a copy, so drawing into it changes what Render
			// shows.
			get
			{
				return m_bitmap;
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
			PlotObjectHeightMapBmp copy = new PlotObjectHeightMapBmp(this.Columns, this.Rows, m_umPerPtX, m_umPerPtY, m_umPositionX, m_umPositionY, m_yaw, m_pitch, m_roll);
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

			// Colours are loaded last, and LoadColors also recomputes m_data from them.
			copy.LoadColors(this.GetColors());

			return copy;
		}

		/// <summary>
		/// Updates the color buffer.
		/// </summary>
		/// <param name="colors">
		/// The colors.
		/// </param>
		public override void UpdateColorBuffer(Color[] colors)
		{
		}

		/// <summary>
		/// Loads the bitmap.
		/// </summary>
		/// <param name="bmp">
		/// The BMP.
		/// </param>
		public void LoadBitmap(Bitmap bmp)
		{
			// Pixels are read row by row into a row-major array at h * width + w. With width 10,
			// pixel (3, 2) lands at index 23.
			Color[] c = new Color[bmp.Height * bmp.Width];
			for (int h = 0; h < bmp.Height; h++)
			{
				for (int w = 0; w < bmp.Width; w++)
				{
					c[(h * bmp.Width) + w] = bmp.GetPixel(w, h);
				}
			}

			this.LoadColors(c);
		}

		/// <summary>
		/// Loads the colors.
		/// </summary>
		/// <param name="colors">
		/// The colors.
		/// </param>
		public void LoadColors(Color[] colors)
		{
			// Null input leaves both the data and the colours untouched.
			if (colors == null)
			{
				return;
			}

			// Create the new array object.
			if (m_data == null || m_dataType.Length != colors.Length)
			{
				m_data = new float[colors.Length];
			}

			for (int i = 0; i < colors.Length; i++)
			{
				Color c = colors[i];
				// Height is the mean of R, G and B, so it ranges from 0 to 255 and alpha is
				// ignored. Example: (30, 60, 90) gives 60.
				m_data[i] = (float)((c.R + c.G + c.B) * (1.0d / 3.0d));
			}

			// The base update is called directly because this class overrides UpdateColorBuffer
			// with an empty body.
			base.UpdateColorBuffer(colors);
		}

		/// <summary>
		/// Loads the colors.
		/// </summary>
		/// <param name="colors">
		/// The colors.
		/// </param>
		public void LoadColors(int[] colors)
		{
			if (colors == null)
			{
				return;
			}

			// Each int is read as a packed ARGB value through Color.FromArgb(int).
			this.LoadColors(colors.Select(Color.FromArgb).ToArray());
		}
	}
}
