using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores range as seen in typical imaging.
	/// </summary>
	public unsafe partial class AttributeRange : IDisposable
	{
		/// <summary>
		/// The parent HDF5 group object hosting the Min and Max attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The minimum magnitude in the range.
		/// </summary>
		private AttributeDouble m_attrMin;
		/// <summary>
		/// The maximum magnitude in the range.
		/// </summary>
		private AttributeDouble m_attrMax;

		/// <summary>
		/// Writes the values passed in to the <see cref="Min"/> and <see cref="Max"/> attributes.
		/// </summary>
		/// <param name="valueMin">The value at the minimum end of the range.</param>
		/// <param name="valueMax">The value at the maximum end of the range.</param>
		public virtual void Write(double valueMin, double valueMax)
        {
			// Min is written before Max, so if the Min write throws, Max keeps its previous value.
			m_attrMin.Write(valueMin);
			m_attrMax.Write(valueMax);
        }

		/// <summary>
		/// Writes the values of <see cref="Min"/> and <see cref="Max"/> attributes to the HDF5 source.
		/// </summary>
		public virtual void Flush()
        {
			// Flush writes both stored values to the file again, Min first and then Max.
			m_attrMin.Flush();
			m_attrMax.Flush();
        }
		
		/// <summary>
		/// Closes the <see cref="AttributeRange"/>.
		/// </summary>
		public virtual void Close()
		{
			// Each attribute is checked for null, so a range whose attributes are not all set can
			// still be closed.
			if (null != m_attrMin)
				m_attrMin.Close();
			if (null != m_attrMax)
				m_attrMax.Close();
		}

		/// <summary>
		/// Gets or sets the value of the Min attribute instance.
		/// </summary>
		/// <value>
		/// The min double value.
		/// </value>
		public double Min
		{
			get { return m_attrMin.Value; }
			set { m_attrMin.Value = value; }
        }

		/// <summary>
		/// Gets or sets the value of the Max attribute instance.
		/// </summary>
		/// <value>
		/// The max double value.
		/// </value>
		public double Max
		{
			get { return m_attrMax.Value; }
			set { m_attrMax.Value = value; }
		}

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
	protected virtual void Dispose(bool disposing)
		{
			// Only the disposing path closes the attributes. With disposing false nothing is
			// released here.
			if (disposing)
				this.Close();
		}

		/// <summary>
		/// Disposes of data and unmanaged resources of the instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// The attributes were closed by the call above, so finalization is suppressed.
			GC.SuppressFinalize(this);
		}
	}
}
