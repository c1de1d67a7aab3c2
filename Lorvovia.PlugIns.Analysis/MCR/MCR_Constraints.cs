using System;
using System.Collections.Generic;
using MathNet.Numerics.LinearAlgebra;

namespace Lorvovia.PlugIns.Analysis.MCR
{
	/// <summary>
	/// Evolving factor analysis: the initial estimate of the concentration profiles (rows x components).
	/// Forward and backward, the singular values of the growing row blocks show where each component
	/// appears and disappears; profile k is the smaller of the k-th forward and the (n-1-k)-th backward curve.
	/// </summary>
	internal class EvolvingFactorAnalysis
	{
		public Matrix E;

		/// <summary>
		/// The component count is kept between 1 and min(rows, cols), since no block has more
		/// singular values than its smaller side.
		/// </summary>
		public EvolvingFactorAnalysis(Matrix d, int numComponents)
		{
			int rows = d.rows;
			int n = Math.Max(1, Math.Min(numComponents, Math.Min(rows, d.cols)));
			double[,] forward = new double[rows, n];
			double[,] backward = new double[rows, n];
			for (int i = 0; i < rows; i++)
			{
				double[] sf = SingularValues(d[0, i + 1, 0, -1]);
				double[] sb = SingularValues(d[rows - 1 - i, -1, 0, -1]);
				for (int k = 0; k < n; k++)
				{
					// Early blocks have fewer singular values than n; the missing ones count as
					// zero.
					forward[i, k] = k < sf.Length ? sf[k] : 0;
					// Backward values are stored at the row where their block starts, so both
					// curves share one row index.
					backward[rows - 1 - i, k] = k < sb.Length ? sb[k] : 0;
				}
			}
			E = new Matrix(rows, n);
			for (int i = 0; i < rows; i++)
				for (int k = 0; k < n; k++)
					E[i, k] = Math.Min(forward[i, k], backward[i, n - 1 - k]);
		}

		internal static double[] SingularValues(Matrix m)
		{
			// Only singular values are computed here, not the vectors.
			return Matrix<double>.Build.DenseOfArray((double[,])m).Svd(false).S.ToArray();
		}
	}

	/// <summary>
	/// The data reproduced from its first k principal components (the rank-k least-squares approximation).
	/// </summary>
	internal class PCAReproduction
	{
		public Matrix X;

		public PCAReproduction(Matrix x, int k)
		{
			var svd = Matrix<double>.Build.DenseOfArray((double[,])x).Svd(true);
			// Clamping to the number of singular values lets k exceed the rank without indexing
			// past S.
			int r = Math.Min(k, svd.S.Count);
			var u = svd.U.SubMatrix(0, x.rows, 0, r);
			var s = Matrix<double>.Build.DiagonalOfDiagonalVector(svd.S.SubVector(0, r));
			var vt = svd.VT.SubMatrix(0, r, 0, x.cols);
			X = (Matrix)(u * s * vt).ToArray();
		}
	}

	/// <summary>
	/// Trilinearity constraint: the column profile, cut in nexp equal blocks, is replaced by the rank-one
	/// approximation of the blocks (the same shape in every experiment). T holds the area of each block (1 x nexp).
	/// </summary>
	internal class Trilin
	{
		public Matrix T;

		public Trilin(Matrix c, int nexp, int trilinearCS)
		{
			// Integer division: with 101 rows and nexp 4, len is 25 and row 100 is left unchanged.
			// Only column 0 of c is read and rewritten.
			int len = c.rows / nexp;
			double[,] blocks = new double[len, nexp];
			for (int e = 0; e < nexp; e++)
				for (int i = 0; i < len; i++)
					blocks[i, e] = c[e * len + i, 0];
			var svd = Matrix<double>.Build.DenseOfArray(blocks).Svd(true);
			var u = svd.U.Column(0);
			var v = svd.VT.Row(0);
			// sign appears in both factors and cancels, so c becomes u[i]*S0*v[e] and T becomes
			// S0*v[e]*sum(u), the block sums of the rank-one approximation.
			double sign = u.Sum() < 0 ? -1 : 1;
			T = new Matrix(1, nexp);
			for (int e = 0; e < nexp; e++)
			{
				double w = sign * svd.S[0] * v[e];
				T[0, e] = w * sign * u.Sum();
				for (int i = 0; i < len; i++)
					c[e * len + i, 0] = sign * u[i] * w;
			}
		}
	}

	/// <summary>
	/// The constraints MCR-ALS applies to spectra and concentrations.
	/// </summary>
	internal static class Constraints
	{
		/// <summary>
		/// Non-negative least squares (Lawson-Hanson): x >= 0 minimising |a x - b| for one column b.
		/// </summary>
		public static Matrix SCA_NNLS(Matrix a, Matrix b)
		{
			int m = a.rows, n = a.cols;
			var A = Matrix<double>.Build.DenseOfArray((double[,])a);
			var y = Vector<double>.Build.Dense(m, i => b[i, 0]);
			var x = Vector<double>.Build.Dense(n);
			bool[] passive = new bool[n];
			// The tolerance scales with the 1-norm of a and never drops below 1e-10.
			double tol = 1e-10 * Math.Max(1.0, A.L1Norm());
			// The outer loop is capped; when the cap is reached the current x is returned.
			for (int iter = 0; iter < 3 * n + 10; iter++)
			{
				// w is the negative gradient; a positive entry marks a variable that would lower
				// the residual if raised from zero.
				var w = A.TransposeThisAndMultiply(y - A * x);
				int t = -1;
				for (int j = 0; j < n; j++)
					if (!passive[j] && w[j] > tol && (t < 0 || w[j] > w[t])) t = j;
				// No inactive variable can lower the residual any further, so x is final.
				if (t < 0) break;
				passive[t] = true;
				while (true)
				{
					var z = SolvePassive(A, y, passive);
					double alpha = 1;
					bool feasible = true;
					for (int j = 0; j < n; j++)
					{
						if (passive[j] && z[j] <= 0)
						{
							feasible = false;
							// x[j] >= 0 and z[j] <= 0 keep this ratio in [0, 1], so the step stops
							// where the first variable reaches zero.
							alpha = Math.Min(alpha, x[j] / (x[j] - z[j]));
						}
					}
					if (feasible) { x = z; break; }
					x = x + alpha * (z - x);
					for (int j = 0; j < n; j++)
						if (passive[j] && x[j] <= tol) { passive[j] = false; x[j] = 0; }
				}
			}
			Matrix result = new Matrix(n, 1);
			for (int j = 0; j < n; j++) result[j, 0] = x[j];
			return result;
		}

		private static Vector<double> SolvePassive(Matrix<double> a, Vector<double> y, bool[] passive)
		{
			List<int> idx = new List<int>();
			for (int j = 0; j < passive.Length; j++) if (passive[j]) idx.Add(j);
			var ap = Matrix<double>.Build.Dense(a.RowCount, idx.Count, (r, c) => a[r, idx[c]]);
			// The SVD solve gives the least-squares fit over the passive columns; inactive entries
			// stay zero.
			var zp = ap.Svd(true).Solve(y);
			var z = Vector<double>.Build.Dense(passive.Length);
			for (int k = 0; k < idx.Count; k++) z[idx[k]] = zp[k];
			return z;
		}

		/// <summary>
		/// Unimodality, in place on each column: away from its maximum a profile may not rise by more than
		/// the factor rmod. cmod 1 cuts a rising point down to its neighbour; otherwise the two are averaged.
		/// </summary>
		public static void Unimod(double[,] c, double rmod, int cmod)
		{
			int ns = c.GetLength(0);
			for (int j = 0; j < c.GetLength(1); j++)
			{
				int imax = 0;
				// On ties the first maximum is kept.
				for (int i = 1; i < ns; i++) if (c[i, j] > c[imax, j]) imax = i;
				// Each point is compared with its already corrected neighbour, so corrections
				// carry outward. With rmod 1.1, a 10 followed by a 12 turns the 12 into 10 (cmod
				// 1) or 11.
				for (int i = imax; i < ns - 1; i++)
					if (c[i + 1, j] > c[i, j] * rmod)
						c[i + 1, j] = cmod == 1 ? c[i, j] : (c[i + 1, j] + c[i, j]) / 2;
				for (int i = imax; i > 0; i--)
					if (c[i - 1, j] > c[i, j] * rmod)
						c[i - 1, j] = cmod == 1 ? c[i, j] : (c[i - 1, j] + c[i, j]) / 2;
			}
		}

		/// <summary>
		/// Closure, in place: in each row the species flagged in refList sum to the closure constant
		/// (cv, or sv[row] when cv is 0). With iclos 2 the species in kPos also sum to cb (or sv2[row]).
		/// </summary>
		public static void Closure(double[,] c, int iclos, int[] refList, int nspec, double cv, double cb, int[] kPos, int nspec2, double[] sv, double[] sv2)
		{
			for (int i = 0; i < c.GetLength(0); i++)
			{
				Close(c, i, refList, cv != 0 ? cv : sv[i]);
				if (iclos == 2)
					Close(c, i, kPos, cb != 0 ? cb : sv2[i]);
			}
		}

		private static void Close(double[,] c, int row, int[] flags, double total)
		{
			double sum = 0;
			// Only flags equal to 1 count, and only over the columns that both arrays share.
			for (int j = 0; j < flags.Length && j < c.GetLength(1); j++) if (flags[j] == 1) sum += c[row, j];
			// Rows whose flagged sum is zero stay as they are. For example, flagged values 2 and 6
			// with a total of 1 become 0.25 and 0.75.
			if (sum == 0) return;
			for (int j = 0; j < flags.Length && j < c.GetLength(1); j++) if (flags[j] == 1) c[row, j] *= total / sum;
		}
	}
}
