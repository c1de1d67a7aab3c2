// Stand-in for NationalInstruments.Analysis.Math.CurveFit (Measurement Studio Analysis): the curve fits the
// project calls (linear, weighted linear, exponential, polynomial), computed with MathNet.Numerics.
// Each fit returns the fitted values at the given x and reports the residue (weighted mean squared error).
using System;
using MathNet.Numerics;
using MathNet.Numerics.LinearRegression;

namespace NationalInstruments.Analysis.Math
{
    /// <summary>
    /// Only LeastSquare is defined here, while the Measurement Studio enumeration also offers other
    /// fit methods; neither LinearFit nor ExponentialFit reads the value, so every fit is ordinary
    /// least squares.
    /// </summary>
    public enum FitMethod
    {
        LeastSquare,
        LeastSquares = LeastSquare,
    }

    /// <summary>
    /// Only Householder is defined here, while the Measurement Studio enumeration lists further
    /// algorithms; PolynomialFit never reads the value and always solves by QR.
    /// </summary>
    public enum PolynomialFitAlgorithm
    {
        Householder,
    }

    public static class CurveFit
    {
        /// <summary> Fits y = slope * x + intercept. </summary>
        public static double[] LinearFit(double[] xData, double[] yData, FitMethod fitMethod, out double slope, out double intercept, out double residue)
        {
            double s = 0, i = 0, r = 0;
            var fitted = LinearFit(xData, yData, fitMethod, null, ref s, ref i, ref r);
            slope = s; intercept = i; residue = r;
            return fitted;
        }

        /// <summary> Fits y = slope * x + intercept, each point weighted (null: all 1). </summary>
        public static double[] LinearFit(double[] xData, double[] yData, FitMethod fitMethod, double[] weight, ref double slope, ref double intercept, ref double residue)
        {
            Check(xData, yData);
            int n = xData.Length;
            double sw = 0, sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int k = 0; k < n; k++)
            {
                double w = null == weight ? 1.0 : weight[k];
                sw += w; sx += w * xData[k]; sy += w * yData[k];
                sxx += w * xData[k] * xData[k]; sxy += w * xData[k] * yData[k];
            }
            double det = sw * sxx - sx * sx;
            slope = det == 0 ? 0 : (sw * sxy - sx * sy) / det;
            intercept = sw == 0 ? 0 : (sy - slope * sx) / sw;
            double a = slope, b = intercept;
            return Fitted(xData, yData, weight, x => a * x + b, out residue);
        }

        /// <summary> Fits y = amplitude * exp(damping * x). </summary>
        public static double[] ExponentialFit(double[] xData, double[] yData, FitMethod fitMethod, out double amplitude, out double damping, out double residue)
        {
            Check(xData, yData);
            // Start from the fit of ln|y| against x, then refine by least squares on y itself.
            double sign = 0;
            foreach (var y in yData) { sign += y; }
            sign = sign < 0 ? -1 : 1;
            var lx = new System.Collections.Generic.List<double>();
            var ly = new System.Collections.Generic.List<double>();
            for (int k = 0; k < xData.Length; k++)
            {
                if (sign * yData[k] > 0) { lx.Add(xData[k]); ly.Add(System.Math.Log(sign * yData[k])); }
            }
            double a0 = sign, b0 = 0;
            if (lx.Count >= 2)
            {
                var line = Fit.Line(lx.ToArray(), ly.ToArray());
                a0 = sign * System.Math.Exp(line.Item1);
                b0 = line.Item2;
            }
            double a = a0, b = b0;
            try
            {
                var p = Fit.Curve(xData, yData, (pa, pb, x) => pa * System.Math.Exp(pb * x), a0, b0);
                if (!double.IsNaN(p.Item1) && !double.IsNaN(p.Item2)) { a = p.Item1; b = p.Item2; }
            }
            catch (Exception) { }
            amplitude = a; damping = b;
            return Fitted(xData, yData, null, x => a * System.Math.Exp(b * x), out residue);
        }

        /// <summary> Fits y = c[0] + c[1] x + ... + c[order] x^order. </summary>
        public static double[] PolynomialFit(double[] xData, double[] yData, int order, PolynomialFitAlgorithm algorithm, ref double[] coefficients, ref double residue)
        {
            Check(xData, yData);
            var c = Fit.Polynomial(xData, yData, order, DirectRegressionMethod.QR); // Householder QR
            coefficients = c;
            return Fitted(xData, yData, null, x => Polynomial.Evaluate(x, c), out residue);
        }

        private static void Check(double[] xData, double[] yData)
        {
            if (null == xData || null == yData) { throw new ArgumentNullException(null == xData ? "xData" : "yData"); }
            if (xData.Length != yData.Length) { throw new ArgumentException("The x and y arrays must have the same length."); }
            if (0 == xData.Length) { throw new ArgumentException("The input arrays are empty."); }
        }

        private static double[] Fitted(double[] xData, double[] yData, double[] weight, Func<double, double> f, out double residue)
        {
            var fitted = new double[xData.Length];
            double sum = 0, sw = 0;
            for (int k = 0; k < xData.Length; k++)
            {
                double w = null == weight ? 1.0 : weight[k];
                fitted[k] = f(xData[k]);
                double d = yData[k] - fitted[k];
                sum += w * d * d; sw += w;
            }
            residue = sw == 0 ? 0 : sum / sw;
            return fitted;
        }
    }
}
