/*
 * Computes height statistics over the cells of a masked 2D grid whose mask entry is true. Update
 * runs each calculation and caches the result in a field. The properties and GetStatistics only
 * read those fields, so after the data or mask changes, Update must be called again before reading
 * them. The constructor calls Update once.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.PlugIns.Analysis2D
{
	public class Statistics2D
	{
		#region Fields

		PlugInData2DMasked m_data;

		#endregion //Fields

		public Statistics2D(PlugInData2DMasked data)
		{
			m_data = data;
			Update();
		}

		private Statistics2D() { }

		/// <summary>
		/// Order matters: CalculateSD reads m_dMean, and CalculateRsk and CalculateRku read m_dRMS.
		/// </summary>
		public void Update()
		{
			CalculateRMS();
			CalculateRmax();
			CalculateMean();
			CalculateSD();
			CalculateRa();
			CalculateRsk();
			CalculateRku();
		}

		/// <summary>
		/// Builds a new dictionary on each call from the cached values; the keys are fixed.
		/// </summary>
		public Dictionary<string, double> GetStatistics()
		{
			Dictionary<string, double> parameters = new Dictionary<string, double>();
			parameters.Add("RMS", Rrms);
			parameters.Add("Rmax", Rmax);
			parameters.Add("SD", StandardDeviation);
			parameters.Add("Rsk", Rsk);
			parameters.Add("Mean", Mean);
			parameters.Add("Ra", Ra);
			parameters.Add("Rku", Rku);
			return parameters;
		}

		#region Getters/Setters

		public double Rrms
		{
			get
			{
				return m_dRMS;
			}
		}

		public double Rmax
		{
			get
			{
				return m_dRmax;
			}
		}

		public double Mean
		{
			get
			{
				return m_dMean;
			}
		}

		public double StandardDeviation
		{
			get
			{
				return m_dSD;
			}
		}

		public double Ra
		{
			get
			{
				return m_dRa;
			}
		}

		public double Rsk
		{
			get
			{
				return m_dSkewness;
			}
		}

		public double Rku
		{
			get
			{
				return m_dRku;
			}
		}

		#endregion //Getters

		#region Calculations

		private void CalculateRMS()
		{
			int count = 0;
			double total = 0.0;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					// Mask and data are indexed [column][row]; only true cells are counted.
					if (m_data.GetMask()[xIx][yIx])
					{
						count++;
						total += m_data.Data[xIx][yIx] * m_data.Data[xIx][yIx];
					}
				}
			}
			// With no true cells, this is 0.0 / 0, which yields NaN.
			total /= count;
			total = Math.Sqrt(total);
			m_dRMS = total;
		}

		private double m_dRMS;

		private void CalculateRmax()
		{
			double min = double.PositiveInfinity;
			double max = double.NegativeInfinity;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
						min = Math.Min(min, m_data.Data[xIx][yIx]);
						max = Math.Max(max, m_data.Data[xIx][yIx]);
					}
				}
			}
			// Peak-to-valley range; with no true cells it is negative infinity minus positive
			// infinity, giving negative infinity.
			m_dRmax = max - min;
		}
		private double m_dRmax;

		private void CalculateMean()
		{
			double mean = 0.0;
			int count = 0;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
                        
						count++;

						mean += m_data.Data[xIx][yIx];
					}
				}
			}
			mean /= count;
			m_dMean = mean;
		}

		private double m_dMean;

		private void CalculateSD()
		{
			double sum = 0.0;
			int count = 0;

			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
						count++;

						// Population form: squared deviations from the cached mean are divided by
						// count, not count - 1.
						double diff = m_dMean - m_data.Data[xIx][yIx];
						diff = diff * diff;
						sum += diff;
					}
				}
			}
			sum /= count;
			sum = Math.Sqrt(sum);
			m_dSD = sum;
		}

		private double m_dSD;

		private void CalculateRa()
		{
			double sum = 0.0;
			int count = 0;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
						count++;
						// Mean absolute value of the raw heights.
						sum += Math.Abs(m_data.Data[xIx][yIx]);
					}
				}
			}
			sum /= count;
			m_dRa = sum;
		}

		private double m_dRa;

		private void CalculateRsk()
		{
			double sumStep1 = 0.0;
			int count = 0;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
						count++;
						double val = m_data.Data[xIx][yIx];
						sumStep1 += val * val * val;
					}
				}
			}
			sumStep1 /= count;
			// Mean of the cubes divided by RMS cubed: heights 1 and 2 give 4.5 / (√2.5)³ ≈ 4.5 /
			// 3.953 ≈ 1.14.
			sumStep1 /= m_dRMS * m_dRMS * m_dRMS;
			m_dSkewness = sumStep1;
		}

		private double m_dSkewness;

		private void CalculateRku()
		{
			double sumStep1 = 0.0;
			int count = 0;
			for (int yIx = 0; yIx < m_data.Rows; ++yIx)
			{
				for (int xIx = 0; xIx < m_data.Columns; ++xIx)
				{
					if (m_data.GetMask()[xIx][yIx])
					{
						count++;
						double val = m_data.Data[xIx][yIx];
						sumStep1 += val * val * val * val;
					}
				}
			}
			sumStep1 /= count;
			// Mean of the fourth powers divided by RMS to the fourth: heights 1 and 2 give 8.5 /
			// 6.25 = 1.36.
			sumStep1 /= m_dRMS * m_dRMS * m_dRMS * m_dRMS;
			m_dRku = sumStep1;
		}
		private double m_dRku;

		#endregion //Calculations
	}
}
