/*
 * Finds peaks in one-dimensional inputs and publishes their X positions. Do loads the settings and
 * passes each input to FindPeaks with that input's range mode, limit and fit width. It keeps every
 * peak, or only the one SelectPeakIndex picks, and emits one PlugInDataValue per kept peak while
 * collecting positions and heights for the summary fields. FindPeaks is static and is also used by
 * the amplitude plug-in: it filters points by range, finds local maxima and refines each one with
 * a parabola fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvovia.PlugIns.Analysis
{
  public partial class PlugInPeakFind
  {
    /// <summary>
    /// Finds the peak(s) of each input in its range and outputs their X locations (one PlugInDataValue each).
    /// </summary>
    public override void Do()
    {
      Output.Clear();
      LoadConfigurationFromControls();

      List<double> locations = new List<double>();
      List<double> amplitudes = new List<double>();
      for (int i = 0; i < Input.Count; i++)
      {
        PlugInData1D data = Input[i] as PlugInData1D;
        if (data == null || data.Length == 0) continue;

        double[] x, y;
        FindPeaks(data, m_rangeModes[i], m_limits[i], m_fitWidths[i], out x, out y);
        if (x.Length == 0) continue;

        int first = 0, last = x.Length - 1;
        // Outside AllPeaks mode, first and last collapse to one index, so the loop below runs
        // once.
        if (m_paramControl.PeakSelect != PeakSelect.AllPeaks)
          first = last = SelectPeakIndex(y);

        for (int j = first; j <= last; j++)
        {
          PlugInDataValue value = new PlugInDataValue();
          value.Name = data.Name;
          value.DataType = data.DataType;
          value.GroupLabel = data.GroupLabel;
          value.SrcReference = data.Reference;
          value.DataIndex = i;
          value.Value = x[j];
          Output.Add(value);
          locations.Add(x[j]);
          amplitudes.Add(y[j]);
        }
      }

      m_peakLocations = locations.ToArray();
      m_peakAmplitudes = amplitudes.ToArray();
      m_average = Mean(m_peakLocations);
      m_stdDeviation = StandDeviation(m_peakLocations);
      // Enumerable.Min and Max throw on an empty array, so when no peaks are found both are set to
      // 0 instead.
      m_min = m_peakLocations.Length > 0 ? m_peakLocations.Min() : 0d;
      m_max = m_peakLocations.Length > 0 ? m_peakLocations.Max() : 0d;
    }

    /// <summary>
    /// The local maxima of data in the range the mode and limit give (the largest point when there is none),
    /// each refined by a least-squares parabola through the points within fitWidth/2 of it.
    /// </summary>
    internal static void FindPeaks(PlugInData1D data, RangeMode mode, double limit, double fitWidth, out double[] locations, out double[] amplitudes)
    {
      double[] xs = data.XData;
      double[] ys = data.YData;
      List<int> inRange = new List<int>();
      for (int i = 0; i < xs.Length; i++)
      {
        // BelowLimit keeps x <= limit, AboveLimit keeps x >= limit, and any other mode keeps every
        // point; indices stay in their original order.
        if ((mode == RangeMode.BelowLimit && xs[i] > limit) || (mode == RangeMode.AboveLimit && xs[i] < limit)) continue;
        inRange.Add(i);
      }

      List<int> peaks = new List<int>();
      for (int k = 1; k < inRange.Count - 1; k++)
      {
        int i = inRange[k];
        // A peak must be strictly above the previous in-range point and at least the next one, so
        // a flat top counts once, at its first point (y of 1, 3, 3, 1 gives the first 3). The end
        // points of the range never qualify.
        if (ys[i] > ys[inRange[k - 1]] && ys[i] >= ys[inRange[k + 1]]) peaks.Add(i);
      }
      // A range with no interior maximum, such as a monotonic one, still yields its largest point.
      if (peaks.Count == 0 && inRange.Count > 0)
        peaks.Add(inRange.OrderByDescending(i => ys[i]).First());

      locations = new double[peaks.Count];
      amplitudes = new double[peaks.Count];
      for (int p = 0; p < peaks.Count; p++)
      {
        int i = peaks[p];
        locations[p] = xs[i];
        amplitudes[p] = ys[i];

        // least-squares parabola y = a + b*u + c*u^2 with u = x - xs[i]
        double half = Math.Max(Math.Abs(fitWidth) / 2, 0);
        double s0 = 0, s1 = 0, s2 = 0, s3 = 0, s4 = 0, t0 = 0, t1 = 0, t2 = 0;
        foreach (int j in inRange)
        {
          double u = xs[j] - xs[i];
          // Points within half the fit width are used, and the direct neighbours always are, so a
          // fit width of 0 still fits through three points.
          if (Math.Abs(u) > half && Math.Abs(j - i) > 1) continue;
          s0 += 1; s1 += u; s2 += u * u; s3 += u * u * u; s4 += u * u * u * u;
          t0 += ys[j]; t1 += ys[j] * u; t2 += ys[j] * u * u;
        }
        // This is the determinant of the 3x3 normal equations; a, b and c follow by Cramer's rule.
        // For u = -1, 0, 1 and y = 1, 3, 2 this gives a 3, b 0.5 and c -1.5, so the vertex is at
        // u0 = 0.167 with height 3.042.
        double det = s0 * (s2 * s4 - s3 * s3) - s1 * (s1 * s4 - s2 * s3) + s2 * (s1 * s3 - s2 * s2);
        if (s0 < 3 || Math.Abs(det) < 1e-300) continue;
        double a = (t0 * (s2 * s4 - s3 * s3) - s1 * (t1 * s4 - t2 * s3) + s2 * (t1 * s3 - t2 * s2)) / det;
        double b = (s0 * (t1 * s4 - t2 * s3) - t0 * (s1 * s4 - s2 * s3) + s2 * (s1 * t2 - s2 * t1)) / det;
        double c = (s0 * (s2 * t2 - s3 * t1) - s1 * (s1 * t2 - s2 * t1) + t0 * (s1 * s3 - s2 * s2)) / det;
        if (c >= 0) continue;
        double u0 = -b / (2 * c);
        // A vertex farther away than the larger of half the fit width and the step to the next
        // sample is rejected, and the raw sample stays.
        if (Math.Abs(u0) > Math.Max(half, Math.Abs(xs[Math.Min(i + 1, xs.Length - 1)] - xs[i]))) continue;
        locations[p] = xs[i] + u0;
        amplitudes[p] = a + b * u0 + c * u0 * u0;
      }
    }
  }
}
