using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines a <see cref="IAttribute{T}"/> that contains a uint value.
	/// </summary>
	public unsafe partial class AttributeUint : IAttribute<uint>, IDisposable
	{
		/// <summary>
		/// The parent HDF5 object hosting the attribute, either a group or a dataspace.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The actual handle of the attribute.
		/// </summary>
		private Int64 m_hAttribute;
		/// <summary>
		/// The backing store.
		/// </summary>
		private Int64 m_hSpace;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The managed object's value.
		/// </summary>
		private uint m_value;

		/// <summary>
		/// Writes the values of <see cref="Value"/> to the HDF5 source.
		/// </summary>
		public virtual void Flush()
		{
			// Flush sends the cached value back to the file, so the file holds the value last set
			// through this instance.
			this.Write(m_value);
		}

		/// <summary>
		/// Closes the <see cref="AttributeUint"/>.
		/// </summary>
		public virtual void Close()
		{ 
			// A handle of -1 is skipped and not passed to the HDF5 close calls.
			if (-1 != m_hAttribute)
				H5Utility.H5Aclose(m_hAttribute);
			if (-1 != m_hSpace)
				H5Utility.H5Sclose(m_hSpace);
		}

		/// <summary>
		/// Gets the underlying value of the object as an implicit argument.
		/// </summary>
		/// <param name="attr">The object.</param>
		/// <returns>The <see cref="System.UInt32"/> value.</returns>
		public static implicit operator uint (AttributeUint attr)
		{
			// Returns the cached value without reading the file. A null attr throws
			// NullReferenceException.
			return attr.m_value;
		}

		/// <summary>
		/// Gets or sets the value of the instance.
		/// </summary>
		/// <value>
		/// The <see cref="System.UInt32"/> value.
		/// </value>
		public uint Value
		{
			get { return m_value; }
			// The cache is updated only after the native write returns, so a failed write leaves
			// the old value in place.
			set { this.Write(value); m_value = value; }
		}

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
	protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path closes the handles. With disposing false nothing is released
			// here.
			if (disposing)
				this.Close();
		}

		/// <summary>
		/// Disposes of data and unmanaged resources of the instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
