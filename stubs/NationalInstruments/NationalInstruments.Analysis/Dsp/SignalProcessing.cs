// Stand-in for NationalInstruments.Analysis.Dsp.SignalProcessing (Measurement Studio Analysis):
// differentiation, integration and cross-correlation of sampled signals.
using System;

namespace NationalInstruments.Analysis.Dsp
{
    public static class SignalProcessing
    {
        /// <summary> Central-difference derivative; the points before the first and after the last sample are
        /// initialCondition and finalCondition. </summary>
        public static double[] Differentiate(double[] data, double dt, double initialCondition, double finalCondition)
        {
            if (null == data) { throw new ArgumentNullException("data"); }
            int n = data.Length;
            var result = new double[n];
            for (int i = 0; i < n; i++)
            {
                double before = i == 0 ? initialCondition : data[i - 1];
                double after = i == n - 1 ? finalCondition : data[i + 1];
                result[i] = (after - before) / (2 * dt);
            }
            return result;
        }

        /// <summary> Running integral (Simpson weights over each sample's neighbourhood); the points before the first
        /// and after the last sample are initialCondition and finalCondition. </summary>
        public static double[] Integrate(double[] data, double dt, double initialCondition, double finalCondition)
        {
            if (null == data) { throw new ArgumentNullException("data"); }
            int n = data.Length;
            var result = new double[n];
            double sum = 0;
            for (int i = 0; i < n; i++)
            {
                double before = i == 0 ? initialCondition : data[i - 1];
                double after = i == n - 1 ? finalCondition : data[i + 1];
                sum += (before + 4 * data[i] + after) * dt / 6;
                result[i] = sum;
            }
            return result;
        }

        /// <summary> Full cross-correlation, n + m - 1 points: result[i] = sum over k of x[k] * y[k + i - (n - 1)]. </summary>
        public static double[] CrossCorrelate(double[] x, double[] y)
        {
            if (null == x || null == y) { throw new ArgumentNullException(null == x ? "x" : "y"); }
            int n = x.Length, m = y.Length;
            if (n == 0 || m == 0) { return new double[0]; }
            var result = new double[n + m - 1];
            for (int i = 0; i < result.Length; i++)
            {
                int lag = i - (n - 1);
                double sum = 0;
                for (int k = System.Math.Max(0, -lag); k < n && k + lag < m; k++) { sum += x[k] * y[k + lag]; }
                result[i] = sum;
            }
            return result;
        }
    }
}
