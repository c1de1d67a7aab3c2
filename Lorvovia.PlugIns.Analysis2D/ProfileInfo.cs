/*
 * Extracts a height profile along a straight line through a 2D data grid. Two marker points are
 * extended to the grid's edges, the line is sampled at about one point per cell, and each sample
 * averages Thickness values taken across the line. The constructor works out the end points,
 * sample count, perpendicular and cursor indices, then calls resampleLine to fill XData (distance
 * along the line) and ZData (averaged heights). Each instance registers itself in a static list of
 * weak references, so setting Thickness resamples every live profile. GetStatistics then measures
 * between the two cursor indices.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lorvovia.Metric;
using Lorvovia.Plot;

namespace Lorvovia.PlugIns.Analysis2D {
	public class ProfileInfo {
		// constants
		static readonly List<WeakReference> profiles= new List<WeakReference>();

		// fields
		static int m_thickness;
		PointF m_startPt, m_endPt;
		PointF m_startMark, m_endMark;
		/// <summary>
		/// Unit perpendicular in grid index space, used by sample to step across the line.
		/// </summary>
		float perpX, perpY;
		double[][] data;
		PlugInData2D pidata;
		public readonly DataUnit UnitsX;
		public readonly DataUnit UnitsZ;
		public readonly double[] ZData;
		public readonly double[] XData;
		public int PosCursor1;
		public int PosCursor2;
		public readonly PlotVertex PerpVec;

		double m_dX;
		double m_dZ;
		double m_dSurf;


		public static int Thickness {
			get {
				return m_thickness;
			}
			set {
				m_thickness = value;
				foreach (WeakReference wref in profiles) {
					ProfileInfo pi= (ProfileInfo)wref.Target;
					if (pi != null) {
						pi.resampleLine();
					}
				}
				// Runs after the resampling loop, dropping entries whose profile has been
				// collected.
				profiles.RemoveAll(delegate(WeakReference wref) {
					return (ProfileInfo)wref.Target == null;
				});
			}
		}

		public PlotVertex Cursor1 {
			get {
				// Linear interpolation by index: PosCursor1 = 5 with 11 samples places the cursor
				// halfway between Point1 and Point2.
				return Point1 + (Point2 - Point1) * ((float)PosCursor1 / (XData.Length - 1));
			}
		}

		public PlotVertex Cursor2 {
			get {
				return Point1 + (Point2 - Point1) * ((float)PosCursor2 / (XData.Length - 1));
			}
		}

		public PlotVertex Point1 {
			get {
				return convertRowColToLocation(m_startPt);
			}
		}

		public PlotVertex Point2 {
			get {
				return convertRowColToLocation(m_endPt);
			}
		}
	
		public ProfileInfo(PlugInData2D pidata, PlotVertex start, PlotVertex end)
			: this(pidata, new Point((int)start.x, (int)start.y), new Point((int)end.x, (int)end.y)) {
		}		
		
		private ProfileInfo() { }

		public ProfileInfo(PlugInData2D c_pidata, Point startMarker, Point endMarker) {
			profiles.Add(new WeakReference(this));
			pidata= c_pidata;
			data= pidata.Data;

			// Markers are shifted half a cell (+X, -Y), matching the 0.5 offsets that
			// findStartPoint and findEndPoint use for the grid edges.
			m_startMark= new PointF(startMarker.X + 0.5f, startMarker.Y - 0.5f);
			m_endMark= new PointF(endMarker.X + 0.5f, endMarker.Y - 0.5f);

			bool flip= false;
			// Orders the markers so the start has the smaller X, or the smaller Y on a vertical
			// line; flip is used later to swap the end points and cursors back.
			if (m_endMark.X < m_startMark.X || (m_endMark.X == m_startMark.X && m_endMark.Y < m_startMark.Y)) {
				flip= true;
				PointF tmp= m_endMark;
				m_endMark= m_startMark;
				m_startMark= tmp;
			}
			m_startPt= findStartPoint(m_startMark, m_endMark, pidata.Rows - 1);
			m_endPt= findEndPoint(m_startMark, m_endMark, pidata.Rows - 1, pidata.Columns - 1);

			float deltaX= m_endPt.X - m_startPt.X;
			float deltaY= m_endPt.Y - m_startPt.Y;

			float length= SqrtOfSumSq(deltaX, deltaY);
			// Rounds the length and adds one, so 9.7 gives 11 samples; the minimum of 2 keeps
			// resampleLine's divisor numSamples - 1 above zero.
			int numSamples= 1 + (int)(length + 0.5);
			if (numSamples <= 1) {
				numSamples= 2;
			}
			perpX= -deltaY / length;
			perpY= deltaX / length;

			UnitsX= new DataValue("1" + pidata.MetricX).Units;
			UnitsZ= new DataValue("1" + pidata.MetricZ).Units;

			if (flip) {
				PointF tmp2= m_endPt;
				m_endPt= m_startPt;
				m_startPt= tmp2;
			}

			XData= new double[numSamples];
			ZData= new double[numSamples];
			resampleLine();

			float deltaX1= m_startMark.X - m_startPt.X;
			float deltaY1= m_startMark.Y - m_startPt.Y;
			float length1= SqrtOfSumSq(deltaX1, deltaY1);
			// The index is the marker's distance from m_startPt as a fraction of the line length:
			// 11 samples, length 10 and distance 3.4 give index 3; the result is then clamped into
			// the array.
			PosCursor1= (int)((numSamples - 1) * length1 / length);
			if (PosCursor1 < 0) {
				PosCursor1= 0;
			}
			if (PosCursor1 >= XData.Length) {
				PosCursor1= XData.Length - 1;
			}

			float deltaX2= m_endMark.X - m_startPt.X;
			float deltaY2= m_endMark.Y - m_startPt.Y;
			float length2= SqrtOfSumSq(deltaX2, deltaY2);
			PosCursor2= (int)((numSamples - 1) * length2 / length);
			if (PosCursor2 < 0) {
				PosCursor2= 0;
			}
			if (PosCursor2 >= XData.Length) {
				PosCursor2= XData.Length - 1;
			}
			
			if (flip) {
				int tmp2= PosCursor1;
				PosCursor1= PosCursor2;
				PosCursor2= tmp2;
			}

			// Perpendicular vector
			float partialDeltaX= Point2.x - Point1.x;
			float partialDeltaY= Point2.y - Point1.y;
			// Rotates the plot-space direction by a quarter turn, normalises it, then scales it by
			// its own length after weighting the components by ResolutionX and ResolutionY.
			PerpVec= new PlotVertex(partialDeltaY, -partialDeltaX, 0);
			PerpVec/= SqrtOfSumSq(partialDeltaX, partialDeltaY);
			PerpVec*= SqrtOfSumSq(PerpVec.x * pidata.ResolutionX, PerpVec.y * pidata.ResolutionY);
		}

		/// <summary>
		/// Extends the line backward to the top edge (y 0.5) or bottom edge (maxY + 0.5), or to the
		/// left edge (x 0.5) when the crossing lies left of it: p1 (2.5, 3.5), p2 (4.5, 5.5) gives
		/// m 1, xMax -0.5, so the result is (0.5, 1.5).
		/// </summary>
		static PointF findStartPoint(PointF p1, PointF p2, int maxY) {
			float deltaX= p2.X - p1.X;
			float deltaY= p2.Y - p1.Y;
			if (deltaX == 0) {
				return new PointF(p1.X, 0.5f);
			}
			float m= deltaY / deltaX;
			float xMax;
			if (m > 0) {
				xMax= (0.5f - p1.Y) / m + p1.X;
			} else if (m < 0) {
				xMax= p1.X + (maxY + 0.5f - p1.Y) / m;
			} else {
				return new PointF(0.5f, p1.Y);
			}
			if (xMax > 0.5) {
				return new PointF(xMax, m > 0 ? 0.5f : maxY + 0.5f);
			} else {
				return new PointF(0.5f, p1.Y + m * (0.5f - p1.X));
			}
		}

		/// <summary>
		/// Mirror of findStartPoint: extends forward to the bottom or top edge, or stops at the
		/// right edge maxX + 0.5 if that comes first.
		/// </summary>
		static PointF findEndPoint(PointF p1, PointF p2, int maxY, int maxX) {
			float deltaX= p2.X - p1.X;
			float deltaY= p2.Y - p1.Y;
			if (deltaX == 0) {
				return new PointF(p1.X, maxY + 0.5f);
			}
			float m= deltaY / deltaX;
			float xMin;
			if (m > 0) {
				xMin= p1.X + (maxY + 0.5f - p1.Y) / m;
			} else if (m < 0) {
				xMin= p1.X + (0.5f - p1.Y) / m;
			} else {
				return new PointF(maxX + 0.5f, p1.Y);
			}
			if (xMin < maxX + 0.5f) {
				return new PointF(xMin, m < 0 ? 0.5f : maxY + 0.5f);
			} else {
				return new PointF(maxX + 0.5f, p1.Y + m * (maxX + 0.5f - p1.X));
			}
		}
		
		private void resampleLine() {
			float deltaX= m_endPt.X - m_startPt.X;
			float deltaY= m_endPt.Y - m_startPt.Y;
			int numSamples= XData.Length;
			float partialDeltaX= deltaX / (numSamples - 1);
			float partialDeltaY= deltaY / (numSamples - 1);
			// Physical step length: the X step times ResolutionX, combined with the Y step times
			// ResolutionY after converting from MetricY to the prefix of MetricX, so XData holds
			// cumulative distance.
			float unitSize= SqrtOfSumSq(
				partialDeltaX * pidata.ResolutionX,
				new DataValue("1" + pidata.MetricY).ConvertValue(new DataValue("1" + pidata.MetricX).Prefix) * partialDeltaY * pidata.ResolutionY);
			for (int i= 0; i < numSamples; ++i) {
				XData[i]= unitSize * i;
				ZData[i]= sample(m_startPt.X + partialDeltaX * i, m_startPt.Y + partialDeltaY * i);
			}
		}

		double sample_(float x, float y) {
			return data[(int)x][(int)y];
		}

		double sample(float x, float y) {
			int count= 0;
			double total= 0.0;
			for (int i= 0; i < Thickness; ++i) {
				// Offsets are centred on the line: Thickness 3 gives 1, 0, -1 and Thickness 4
				// gives 1.5, 0.5, -0.5, -1.5.
				float offset= (Thickness - 1) / 2f - i;
				float sx= x + perpX * offset;
				float sy= y + perpY * offset;
				// Points off the grid are skipped; if none remain, or Thickness is 0, the sample
				// is negative infinity.
				if (sx >= 0 && sx < data.Length && sy >= 0 && sy < data[0].Length) {
					total+= sample_(sx, sy);
					count++;
				}
			}
			if (count != 0) {
				return total / (float)count;
			}
			return Double.NegativeInfinity;
		}

		private PlotVertex convertRowColToLocation(PointF rc) {
			PlotVertex pv;
			pv.z= 0;
			// The column is truncated to an integer and the row is rounded and flipped, so small
			// row indices map to large y.
			pv.x= (float)((int)rc.X * pidata.ResolutionX);
			pv.y= (float)((pidata.Rows - (int)(rc.Y + 0.5)) * pidata.ResolutionY);
			return pv;
		}

		public Dictionary<string, double> GetStatistics() {
			m_dX= XData[PosCursor2] - XData[PosCursor1];
			m_dZ= ZData[PosCursor2] - ZData[PosCursor1];
			m_dSurf= 0.0;
			// dX and dZ are signed by cursor order, but the surface sum always walks from the
			// lower index to the higher one.
			for (int i= Math.Min(PosCursor1, PosCursor2) + 1; i <= Math.Max(PosCursor1, PosCursor2); ++i) {
				double dx= XData[i] - XData[i - 1];
				double dz= ZData[i] - ZData[i - 1];
				// dz is converted between the Z and X prefixes before it is combined with dx.
				dz= DataValue.Convert(dz, UnitsX.Prefix, UnitsZ.Prefix);
				m_dSurf+= SqrtOfSumSq(dx, dz);
			}
			var parameters= new Dictionary<string, double>(3);
			parameters.Add("In-plane distance", m_dX);
			parameters.Add("Vertical distance", m_dZ);
			// Surface distance is reported only when X and Z share a metric.
			if (UnitsX.Metric == UnitsZ.Metric) {
				parameters.Add("Surface distance", m_dSurf);
			}
			return parameters;
		}

		static float SqrtOfSumSq(double a, double b) {
			return (float)Math.Sqrt(a * a + b * b);
		}
	}
}
