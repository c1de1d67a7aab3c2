// Stand-in for the Savitzky-Golay smoothing filter of NationalInstruments.Analysis.Dsp.Filters (Measurement Studio
// Analysis): each point becomes the value at that point of the least-squares polynomial over its window.
using System;
using MathNet.Numerics;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public static class SavitzkyGolay
    {
        /// <summary> Smooths data with a polynomial of the given order over 2 * sidePoints + 1 points
        /// (windows at the ends are moved inward so they stay full). </summary>
        public static double[] Filter(double[] data, int polynomialOrder, int sidePoints)
        {
            if (null == data) { throw new ArgumentNullException("data"); }
            int n = data.Length;
            int width = 2 * sidePoints + 1;
            if (sidePoints < 0 || polynomialOrder < 0 || polynomialOrder >= width) { throw new ArgumentException("The polynomial order must be less than 2 * side points + 1."); }
            if (n < width) { throw new ArgumentException("The data must hold at least 2 * side points + 1 samples."); }
            var result = new double[n];
            var x = new double[width];
            var y = new double[width];
            for (int i = 0; i < n; i++)
            {
                int start = System.Math.Min(System.Math.Max(0, i - sidePoints), n - width);
                for (int k = 0; k < width; k++) { x[k] = start + k - i; y[k] = data[start + k]; }
                var c = Fit.Polynomial(x, y, polynomialOrder);
                result[i] = c[0];
            }
            return result;
        }
    }
}
