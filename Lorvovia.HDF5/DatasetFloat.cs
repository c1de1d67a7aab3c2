/*
 * Wraps an HDF5 float dataset that carries a string type attribute. Data reads or writes the whole
 * array, and Close releases the type attribute, then the dataspace, then the dataset.
 */
namespace Lorvovia.HDF5
{
	using System;
	using System.Runtime.InteropServices;

	public partial class DatasetFloat : IAttribute<float[]>, IDisposable
	{
		private long m_hSet;

		private long m_hSpace;

		private long m_hParent;

		private ulong m_len;

		private string m_name;

		private AttributeString m_attrType;

		private void Destroy()
		{
			Close();
		}

		/// <summary>
		/// Flush and Close both null-check the type attribute, but the Type property does not, so
		/// reading Type before the attribute is set throws.
		/// </summary>
		public virtual void Flush()
		{
			if (m_attrType != null)
			{
				m_attrType.Flush();
			}
		}

		public virtual void Close()
		{
			if (m_attrType != null)
			{
				m_attrType.Close();
			}
			if (m_hSpace != -1L)
			{
				Module1.H5Sclose(m_hSpace);
			}
			if (m_hSet != -1L)
			{
				Module1.H5Dclose(m_hSet);
			}
		}

		public long HID
		{
			get
			{
				return m_hSet;
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
		}

		public string Type
		{
			get
			{
				return m_attrType.Value;
			}
		}

		public float[] Data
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
