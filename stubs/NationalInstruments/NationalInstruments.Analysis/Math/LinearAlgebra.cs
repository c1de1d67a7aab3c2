// Stand-in for NationalInstruments.Analysis.Math.LinearAlgebra (Measurement Studio Analysis): the matrix
// operations the project calls, computed with MathNet.Numerics on double[,] arrays.
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace NationalInstruments.Analysis.Math
{
    public static class LinearAlgebra
    {
        public static double[,] Inverse(double[,] matrix)
        {
            return DenseMatrix.OfArray(matrix).Inverse().ToArray();
        }

        public static double[,] CreateIdentityMatrix(int size)
        {
            return DenseMatrix.CreateIdentity(size).ToArray();
        }

        public static double[] MultiplyMatrixByVector(double[,] matrix, double[] vector)
        {
            return (DenseMatrix.OfArray(matrix) * DenseVector.OfArray(vector)).ToArray();
        }

        public static double[,] Multiply(double[,] x, double[,] y)
        {
            return (DenseMatrix.OfArray(x) * DenseMatrix.OfArray(y)).ToArray();
        }

        public static double[,] Transpose(double[,] matrix)
        {
            return DenseMatrix.OfArray(matrix).Transpose().ToArray();
        }

        /// <summary> Moore-Penrose pseudo-inverse; singular values below tolerance * largest count as zero. </summary>
        public static double[,] PseudoInverse(double[,] matrix, double tolerance)
        {
            Matrix<double> m = DenseMatrix.OfArray(matrix);
            var svd = m.Svd(true);
            var s = svd.S;
            double limit = tolerance * (s.Count > 0 ? s[0] : 0);
            var sInv = DenseMatrix.Create(m.ColumnCount, m.RowCount, 0);
            for (int i = 0; i < s.Count; i++)
            {
                if (s[i] > limit && s[i] != 0) { sInv[i, i] = 1.0 / s[i]; }
            }
            return (svd.VT.Transpose() * sInv * svd.U.Transpose()).ToArray();
        }
    }
}
