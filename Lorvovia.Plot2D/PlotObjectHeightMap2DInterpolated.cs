/*
 * Resamples the base height map's Columns x Rows data onto a finer grid that covers the same area.
 * The grid is rebuilt on every data write and on every change of InterpolationMode.
 * CalculateInterpolatedData maps each grid cell to a fractional source coordinate. ValueAt chooses
 * how to sample around that coordinate, Sample clamps indices to the source edges, and Interpolate
 * evaluates the one-dimensional formula for the current mode. The constructor replaces the
 * inherited colour buffer and bitmap with ones sized to the finer grid.
 */
namespace Lorvovia.Plot2D
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// Height map whose Columns x Rows data is shown resampled onto a finer InterpolatedColumns x InterpolatedRows grid
	/// spanning the same area. The colour buffer and bitmap are those of the interpolated grid.
	/// </summary>
	public class PlotObjectHeightMap2DInterpolated : PlotObjectHeightMap2D
	{
		public enum InterpolationType { None, Nearest, Cubic, Bicubic, Cosine }

		public class InterpolationModeDefinition
		{
			public InterpolationType Type { get; private set; }
			public string Name { get; private set; }

			public InterpolationModeDefinition(InterpolationType type, string name)
			{
				Type = type;
				Name = name;
			}

			public override string ToString()
			{
				return Name;
			}
		}

		public static class InterpolationModeList
		{
			/// <summary>
			/// Get returns the first entry whose Type matches, or null if no entry matches.
			/// </summary>
			public static readonly List<InterpolationModeDefinition> Items = new List<InterpolationModeDefinition>
			{
				new InterpolationModeDefinition(InterpolationType.None, "None"),
				new InterpolationModeDefinition(InterpolationType.Nearest, "Nearest"),
				new InterpolationModeDefinition(InterpolationType.Cubic, "Cubic"),
				new InterpolationModeDefinition(InterpolationType.Bicubic, "Bicubic"),
				new InterpolationModeDefinition(InterpolationType.Cosine, "Cosine"),
			};

			public static InterpolationModeDefinition Get(InterpolationType type)
			{
				return Items.Find(item => item.Type == type);
			}
		}

		private int m_interpColumns;
		private int m_interpRows;
		private float[] m_interpolatedData;
		/// <summary>
		/// Cubic is the starting mode; Interpolate handles it through its default branch.
		/// </summary>
		private InterpolationType m_interpolationMode = InterpolationType.Cubic;

		public PlotObjectHeightMap2DInterpolated(int columns, int rows, int interpColumns, int interpRows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY)
			: this(columns, rows, interpColumns, interpRows, umPerPtX, umPerPtY, umPositionX, umPositionY, 0, 0, 0)
		{
		}

		public PlotObjectHeightMap2DInterpolated(int columns, int rows, int interpColumns, int interpRows, float umPerPtX, float umPerPtY, float umPositionX, float umPositionY, float yaw, float pitch, float roll)
			: base(columns, rows, umPerPtX, umPerPtY, umPositionX, umPositionY, yaw, pitch, roll)
		{
			m_interpColumns = interpColumns;
			m_interpRows = interpRows;
			m_interpolatedData = new float[interpColumns * interpRows];

			var colors = new Color[interpColumns * interpRows];
			for (int i = 0; i < colors.Length; i++)
			{
				// Every cell starts as fully transparent white until colours are computed.
				colors[i] = Color.FromArgb(0, Color.White);
			}
			m_colors = colors;
			m_bitmap = new Bitmap(interpColumns, interpRows);
		}

		public int InterpolatedColumns { get { return m_interpColumns; } }

		public int InterpolatedRows { get { return m_interpRows; } }

		public float[] InterpolatedData { get { return m_interpolatedData; } }

		public InterpolationType InterpolationMode
		{
			get { return m_interpolationMode; }
			// Setting the mode recomputes the whole grid at once, even when the value does not
			// change.
			set
			{
				m_interpolationMode = value;
				CalculateInterpolatedData();
			}
		}

		public override void WriteDataBuffer(float[] data)
		{
			base.WriteDataBuffer(data);
			CalculateInterpolatedData();
		}

		/// <summary>
		/// The whole interpolated grid is recomputed after each line, not only the rows near iLine.
		/// </summary>
		public override void WriteDataLine(int iLine, float[] data)
		{
			base.WriteDataLine(iLine, data);
			CalculateInterpolatedData();
		}

		/// <summary>
		/// Resamples Data onto the interpolated grid with the current InterpolationMode.
		/// </summary>
		public void CalculateInterpolatedData()
		{
			// The scale maps the first and last grid cells onto the first and last source points.
			// For example, with 4 source columns and 7 grid columns, sx = 3 / 6 = 0.5, so grid
			// column 6 samples source x = 3. With a single grid column, sx is 0 and every cell
			// samples column 0.
			float sx = m_interpColumns > 1 ? (float)(m_columns - 1) / (m_interpColumns - 1) : 0;
			float sy = m_interpRows > 1 ? (float)(m_rows - 1) / (m_interpRows - 1) : 0;
			for (int r = 0; r < m_interpRows; r++)
			{
				for (int c = 0; c < m_interpColumns; c++)
				{
					m_interpolatedData[r * m_interpColumns + c] = ValueAt(c * sx, r * sy);
				}
			}
		}

		private float Sample(int x, int y)
		{
			// Clamping lets out-of-range neighbours repeat the edge value, so x1 = 0 asks for x =
			// -1 and gets column 0.
			x = Math.Max(0, Math.Min(m_columns - 1, x));
			y = Math.Max(0, Math.Min(m_rows - 1, y));
			return m_data[y * m_columns + x];
		}

		private float ValueAt(float x, float y)
		{
			switch (m_interpolationMode)
			{
				case InterpolationType.None:
					return Sample((int)Math.Floor(x), (int)Math.Floor(y));
				case InterpolationType.Nearest:
					// Coordinates are never negative here, so 2.5 rounds up to 3.
					return Sample((int)Math.Round(x, MidpointRounding.AwayFromZero), (int)Math.Round(y, MidpointRounding.AwayFromZero));
			}

			int x1 = (int)Math.Floor(x);
			int y1 = (int)Math.Floor(y);
			// mx and my are the fractional offsets in [0, 1) from the upper-left source point.
			double mx = x - x1;
			double my = y - y1;
			if (m_interpolationMode == InterpolationType.Cosine)
			{
				// Cosine uses only the two middle arguments, so it blends the 2 x 2 neighbours,
				// first across each row and then between the two rows.
				double top = Interpolate(Sample(x1, y1), Sample(x1, y1), Sample(x1 + 1, y1), Sample(x1 + 1, y1), mx);
				double bottom = Interpolate(Sample(x1, y1 + 1), Sample(x1, y1 + 1), Sample(x1 + 1, y1 + 1), Sample(x1 + 1, y1 + 1), mx);
				return (float)Interpolate(top, top, bottom, bottom, my);
			}

			// Cubic and Bicubic: one-dimensional cubics through the 4 x 4 neighbours, first along rows, then down the column
			double[] column = new double[4];
			// These are source rows y1 - 1 through y1 + 2; Sample clamps any that fall outside the
			// grid.
			for (int j = 0; j < 4; j++)
			{
				int yj = y1 - 1 + j;
				column[j] = Interpolate(Sample(x1 - 1, yj), Sample(x1, yj), Sample(x1 + 1, yj), Sample(x1 + 2, yj), mx);
			}
			return (float)Interpolate(column[0], column[1], column[2], column[3], my);
		}

		/// <summary>
		/// Value between y1 (mu = 0) and y2 (mu = 1), y0 and y3 being the neighbours outside.
		/// </summary>
		private double Interpolate(double y0, double y1, double y2, double y3, double mu)
		{
			double mu2 = mu * mu;
			double a0, a1, a2, a3;
			switch (m_interpolationMode)
			{
				case InterpolationType.Cosine:
					// m eases from 0 to 1; at mu = 0.5, m = (1 - cos(pi / 2)) / 2 = 0.5, which
					// gives the midpoint.
					double m = (1 - Math.Cos(mu * Math.PI)) / 2;
					return y1 * (1 - m) + y2 * m;
				case InterpolationType.Bicubic:
					// Catmull-Rom spline: tangents (y2 - y0) / 2 and (y3 - y1) / 2
					a0 = -0.5 * y0 + 1.5 * y1 - 1.5 * y2 + 0.5 * y3;
					a1 = y0 - 2.5 * y1 + 2 * y2 - 0.5 * y3;
					a2 = -0.5 * y0 + 0.5 * y2;
					a3 = y1;
					break;
				default:
					// plain cubic through the four points' differences
					a0 = y3 - y2 - y0 + y1;
					a1 = y0 - y1 - a0;
					a2 = y2 - y0;
					a3 = y1;
					break;
			}
			return a0 * mu * mu2 + a1 * mu2 + a2 * mu + a3;
		}
	}
}
