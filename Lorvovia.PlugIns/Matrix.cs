/*
 * Stores a rectangular grid of doubles and offers element and block access, a copy, transpose,
 * product and difference. The operators and Transpose build new matrices and leave their inputs
 * unchanged, while the explicit casts and the private constructor wrap an existing array without
 * copying it.
 */
using System;

namespace Lorvovia.PlugIns
{
    /// <summary>
    /// A dense matrix of doubles over a double[,] (the casts share the array, so changes made through
    /// either are seen by both). The 4-index indexer reads/writes the block rows r0..r1-1, columns c0..c1-1;
    /// an end of -1 means the last row/column.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Row count is dimension 0 and column count dimension 1; rows and cols read them directly
        /// from the array.
        /// </summary>
        private double[,] m_data;

        public Matrix(int rows, int cols)
        {
            m_data = new double[rows, cols];
        }

        // for the XmlSerializer, which the IR channel configuration (AnalysisStudio) builds over every public type here
        public Matrix() : this(0, 0)
        {
        }

        /// <summary>
        /// Wraps the given array as is; Duplicate passes it a clone and the cast from double[,]
        /// passes the caller's array.
        /// </summary>
        private Matrix(double[,] data)
        {
            m_data = data;
        }

        public int rows { get { return m_data.GetLength(0); } }
        public int cols { get { return m_data.GetLength(1); } }

        public double this[int r, int c]
        {
            get { return m_data[r, c]; }
            set { m_data[r, c] = value; }
        }

        public Matrix this[int r0, int r1, int c0, int c1]
        {
            get
            {
                // Any negative end, not only -1, is replaced by the size. Example: on a 4x3
                // matrix, [1, -1, 0, 2] gives rows 1..3 and columns 0..1, a 3x2 block.
                if (r1 < 0) r1 = rows;
                if (c1 < 0) c1 = cols;
                Matrix block = new Matrix(r1 - r0, c1 - c0);
                for (int i = r0; i < r1; i++)
                    for (int j = c0; j < c1; j++)
                        block[i - r0, j - c0] = m_data[i, j];
                return block;
            }
            set
            {
                // value must be at least (r1-r0) by (c1-c0); its extra cells are ignored.
                if (r1 < 0) r1 = rows;
                if (c1 < 0) c1 = cols;
                for (int i = r0; i < r1; i++)
                    for (int j = c0; j < c1; j++)
                        m_data[i, j] = value[i - r0, j - c0];
            }
        }

        public Matrix Duplicate()
        {
            // Cloning a double[,] copies the values, so the duplicate and this matrix change
            // independently.
            return new Matrix((double[,])m_data.Clone());
        }

        public static Matrix Transpose(Matrix m)
        {
            Matrix t = new Matrix(m.cols, m.rows);
            for (int i = 0; i < m.rows; i++)
                for (int j = 0; j < m.cols; j++)
                    t[j, i] = m[i, j];
            return t;
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            // Only the inner sizes are checked: a 2x3 times a 3x4 gives a 2x4.
            if (a.cols != b.rows)
                throw new ArgumentException("Matrix sizes do not match");
            Matrix p = new Matrix(a.rows, b.cols);
            // The i-k-j loop order reads a[i,k] once per row of b; p starts at zero, so += builds
            // each sum.
            for (int i = 0; i < a.rows; i++)
                for (int k = 0; k < a.cols; k++)
                {
                    double aik = a[i, k];
                    for (int j = 0; j < b.cols; j++)
                        p[i, j] += aik * b[k, j];
                }
            return p;
        }

        public static Matrix operator -(Matrix a, Matrix b)
        {
            // The size comes from a and is not checked against b; b must be at least as large or
            // indexing throws.
            Matrix d = new Matrix(a.rows, a.cols);
            for (int i = 0; i < a.rows; i++)
                for (int j = 0; j < a.cols; j++)
                    d[i, j] = a[i, j] - b[i, j];
            return d;
        }

        public static explicit operator double[,](Matrix m)
        {
            return m.m_data;
        }

        public static explicit operator Matrix(double[,] data)
        {
            return new Matrix(data);
        }
    }
}
