/*
 * Wraps an HDF5 double dataset. Data reads and writes the whole array through Read and Write, and
 * Close releases the dataspace and dataset handles that are not -1.
 */
namespace Lorvovia.HDF5
{
	using System;
	using System.Runtime.InteropServices;

	public partial class DatasetDouble : IAttribute<double[]>, IDisposable
	{
		private long m_hSet;

		private long m_hType;

		private long m_hSpace;

		private long m_hParent;

		private ulong m_len;

		private string m_name;

		private void Destroy()
		{
			Close();
		}

		/// <summary>
		/// Empty, because this class keeps no attribute wrappers to flush.
		/// </summary>
		public virtual void Flush()
		{
		}

		public virtual void Close()
		{
			if (m_hSpace != -1L)
			{
				Module1.H5Sclose(m_hSpace);
			}
			if (m_hSet != -1L)
			{
				Module1.H5Dclose(m_hSet);
			}
		}

		public double[] Data
		{
			get
			{
				return Read();
			}
			set
			{
				Write(value);
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Close();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
