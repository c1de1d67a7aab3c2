/*
 * Holds numeric helpers and least-squares fits of y = A*sin(B*x + P) + C over n sample points
 * given as raw pointers. pythag and pythagd return sqrt(a*a + b*b) by scaling with the larger
 * magnitude, and they leave their ratio in the static scratch fields. sinfit3 solves the
 * fixed-frequency linear fit with gaussj. sinfit4 first calls sinfit3 to refine A, P and C. It
 * then runs Levenberg-Marquardt steps, each solved with gaussj and accepted or rejected through
 * sinchisq, and finally writes A, B, P and C back.
 */
using System;

namespace SVD
{
  public class SVD
  {
    // Functions mirrored from recipes.c
    public static float sqrarg;
    public static double dsqrarg;
    public static int imaxarg1, imaxarg2;
    public static int iminarg1, iminarg2;
    public static float maxarg1, maxarg2;
    public static double dmaxarg1, dmaxarg2;
    public static float minarg1, minarg2;

    public unsafe static void nrerror(sbyte* msg)
    {
    }

    /// <summary>
    /// The ratio is at most 1, so its square cannot overflow. For example, a=3 and b=4 give a ratio
    /// of 0.75, and 4*sqrt(1.5625) = 5. When both inputs are zero, the method returns 0 before any
    /// division.
    /// </summary>
    public static float pythag(float a, float b)
    {
      float absa = (float)Math.Abs(a);
      float absb = (float)Math.Abs(b);
      if (absa > absb)
      {
        sqrarg = (float)(absb / absa);
        return (float)(absa * Math.Sqrt((sqrarg == 0f ? 0f : (float)(sqrarg * (double)sqrarg)) + 1.0));
      }
      else if (absb == 0f)
        return 0f;
      else
      {
        sqrarg = (float)(absa / absb);
        return (float)(absb * Math.Sqrt((sqrarg == 0f ? 0f : (float)(sqrarg * (double)sqrarg)) + 1.0));
      }
    }

    /// <summary>
    /// This is the double form of pythag and follows the same steps. Its ratio is stored in the
    /// static dsqrarg field.
    /// </summary>
    public static double pythagd(double a, double b)
    {
      double absa = Math.Abs(a);
      double absb = Math.Abs(b);
      if (absa > absb)
      {
        dsqrarg = absb / absa;
        return absa * Math.Sqrt((dsqrarg == 0.0 ? 0.0 : dsqrarg * dsqrarg) + 1.0);
      }
      else if (absb == 0.0)
        return 0.0;
      else
      {
        dsqrarg = absa / absb;
        return absb * Math.Sqrt((dsqrarg == 0.0 ? 0.0 : dsqrarg * dsqrarg) + 1.0);
      }
    }

    // Least-squares sine fits for PlugInSineFitting: y = A*sin(B*x + P) + C with coeffs = { A, B, P, C, rms },
    // holding the caller's initial guesses on entry.

    // sinfit3: frequency B held fixed. The model is linear in a = A*cos(P), b = A*sin(P) and C:
    // y = a*sin(B*x) + b*cos(B*x) + C, solved through the normal equations.
    public unsafe static void sinfit3(double* coeffs, int n, double* x, double* y)
    {
      // These are the normal equations: alpha sums f*f^T and beta sums f*y over all n points, with
      // f = (sin(Bx), cos(Bx), 1).
      double[,] alpha = new double[3, 3];
      double[] beta = new double[3];
      for (int i = 0; i < n; i++)
      {
        double[] f = { Math.Sin(coeffs[1] * x[i]), Math.Cos(coeffs[1] * x[i]), 1.0 };
        for (int j = 0; j < 3; j++)
        {
          beta[j] += f[j] * y[i];
          for (int k = 0; k < 3; k++)
            alpha[j, k] += f[j] * f[k];
        }
      }
      // When a pivot is exactly zero, A, P and C keep the caller's values.
      if (!gaussj(alpha, beta, 3))
        return;
      // The fit gives a = A*cos(P) and b = A*sin(P). A is therefore their hypotenuse, which is
      // never negative, and P is Atan2(b, a), which lies in (-pi, pi].
      coeffs[0] = pythagd(beta[0], beta[1]);
      coeffs[2] = Math.Atan2(beta[1], beta[0]);
      coeffs[3] = beta[2];
    }

    // sinfit4: all of A, B, P, C, by Levenberg-Marquardt from the guesses (A, P, C first refined by sinfit3).
    public unsafe static void sinfit4(double* coeffs, int n, double* x, double* y)
    {
      sinfit3(coeffs, n, x, y);
      // The loop works on a copy, so coeffs changes only in the final loop.
      double[] a = { coeffs[0], coeffs[1], coeffs[2], coeffs[3] };
      double chisq = sinchisq(a, n, x, y);
      double lambda = 0.001;
      // The loop stops after 500 iterations, or once repeated rejections push lambda past 1e10.
      for (int iter = 0; iter < 500 && lambda < 1e10; iter++)
      {
        double[,] alpha = new double[4, 4];
        double[] beta = new double[4];
        for (int i = 0; i < n; i++)
        {
          double s = Math.Sin(a[1] * x[i] + a[2]), c = Math.Cos(a[1] * x[i] + a[2]);
          // These are the partial derivatives of the model with respect to A, B, P and C.
          double[] dyda = { s, a[0] * x[i] * c, a[0] * c, 1.0 };
          double dy = y[i] - (a[0] * s + a[3]);
          for (int j = 0; j < 4; j++)
          {
            beta[j] += dyda[j] * dy;
            for (int k = 0; k < 4; k++)
              alpha[j, k] += dyda[j] * dyda[k];
          }
        }
        // Damping the diagonal by (1 + lambda) shortens the step as lambda grows. For example,
        // lambda = 0.001 scales each diagonal entry by 1.001.
        for (int j = 0; j < 4; j++)
          alpha[j, j] *= 1.0 + lambda;
        // On a zero pivot the loop stops, and the best parameters accepted so far are kept.
        if (!gaussj(alpha, beta, 4))
          break;
        double[] atry = { a[0] + beta[0], a[1] + beta[1], a[2] + beta[2], a[3] + beta[3] };
        double ochisq = chisq, tchisq = sinchisq(atry, n, x, y);
        // An accepted step divides lambda by 10 and ends the loop once the relative drop is at
        // most 1e-12. A rejected step keeps a and multiplies lambda by 10.
        if (tchisq < chisq)
        {
          a = atry;
          chisq = tchisq;
          lambda *= 0.1;
          if (ochisq - chisq <= 1e-12 * ochisq)
            break;
        }
        else
          lambda *= 10.0;
      }
      // Only the first four slots of coeffs are written.
      for (int j = 0; j < 4; j++)
        coeffs[j] = a[j];
    }

    /// <summary>
    /// Returns the unweighted sum of squared residuals, which is 0 when n is 0.
    /// </summary>
    unsafe static double sinchisq(double[] a, int n, double* x, double* y)
    {
      double chisq = 0.0;
      for (int i = 0; i < n; i++)
      {
        double dy = y[i] - (a[0] * Math.Sin(a[1] * x[i] + a[2]) + a[3]);
        chisq += dy * dy;
      }
      return chisq;
    }

    // Solves a*x = b in place (b becomes x) by Gauss elimination with partial pivoting; false if a is singular.
    static bool gaussj(double[,] a, double[] b, int n)
    {
      // Partial pivoting swaps in the row with the largest magnitude in the current column, and it
      // swaps the matching entries of b at the same time.
      for (int col = 0; col < n; col++)
      {
        int piv = col;
        for (int row = col + 1; row < n; row++)
          if (Math.Abs(a[row, col]) > Math.Abs(a[piv, col]))
            piv = row;
        if (a[piv, col] == 0.0)
          return false;
        for (int k = 0; k < n; k++)
        {
          double t = a[col, k]; a[col, k] = a[piv, k]; a[piv, k] = t;
        }
        double tb = b[col]; b[col] = b[piv]; b[piv] = tb;
        // Each elimination updates only columns from col onward. The entries left below the
        // diagonal are never read by the back substitution.
        for (int row = col + 1; row < n; row++)
        {
          double f = a[row, col] / a[col, col];
          for (int k = col; k < n; k++)
            a[row, k] -= f * a[col, k];
          b[row] -= f * b[col];
        }
      }
      for (int row = n - 1; row >= 0; row--)
      {
        for (int k = row + 1; k < n; k++)
          b[row] -= a[row, k] * b[k];
        b[row] /= a[row, row];
      }
      return true;
    }
  }
}
