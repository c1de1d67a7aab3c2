using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores three positional <see cref="Attribute{T}"/>s.
	/// </summary>
	public unsafe partial class AttributePosition : IDisposable
	{
		/// <summary>
		/// The parent HDF5 group object hosting the position attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The x-position.
		/// </summary>
		private AttributeDouble m_xPos;
		/// <summary>
		/// The y-position.
		/// </summary>
		private AttributeDouble m_yPos;
		/// <summary>
		/// The z-position.
		/// </summary>
		private AttributeDouble m_zPos;

		/// <summary>
		/// Writes the values passed in to the <see cref="xPos"/>, <see cref="yPos"/> and <see cref="zPos"/> attributes.
		/// </summary>
		/// <param name="xPos">The x position value.</param>
		/// <param name="yPos">The y position value.</param>
		/// <param name="zPos">The z position value.</param>
		public virtual void Write(double xPos, double yPos, double zPos)
        {
			// The axes are written in x, y, z order. If one write throws, the axes after it are
			// not written.
			m_xPos.Write(xPos);
			m_yPos.Write(yPos);
			m_zPos.Write(zPos);
        }

		/// <summary>
		/// Writes the values of <see cref="xPos"/>, <see cref="yPos"/> and <see cref="zPos"/> to the HDF5 source.
		/// </summary>
		public virtual void Flush()
        {
			// The axes are flushed in the same order. A failure stops the remaining axes from
			// being flushed.
			m_xPos.Flush();
			m_yPos.Flush();
			m_zPos.Flush();
        }
		
		/// <summary>
		/// Closes the <see cref="AttributePosition"/>.
		/// </summary>
		public virtual void Close()
		{
			// Null members are skipped, so Close does not throw on an axis that was never
			// assigned.
			if (null != m_xPos)
				m_xPos.Close();
			if (null != m_yPos)
				m_yPos.Close();
			if (null != m_zPos)
				m_zPos.Close();
		}

		/// <summary>
		/// Gets or sets the value of the X-Position attribute instance.
		/// </summary>
		/// <value>
		/// The double X-Position value.
		/// </value>
		public double xPos
		{
			// Reads return the attribute's cached value. Assigning goes through the setter, which
			// writes to the file before caching.
			get { return m_xPos.Value; }
			set { m_xPos.Value = value; }
        }

		/// <summary>
		/// Gets or sets the value of the Y-Position attribute instance.
		/// </summary>
		/// <value>
		/// The double Y-Position value.
		/// </value>
		public double yPos
		{
			get { return m_yPos.Value; }
			set { m_yPos.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the Z-Position attribute instance.
		/// </summary>
		/// <value>
		/// The double Z-Position value.
		/// </value>
		public double zPos
		{
			get { return m_zPos.Value; }
			set { m_zPos.Value = value; }
		}

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
	protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is released. The handles are closed only on an explicit
			// Dispose or Close.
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
