using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores three rotational <see cref="Attribute{T}"/>s.
	/// </summary>
	public unsafe partial class AttributeRotation : IDisposable
	{
		/// <summary>
		/// The parent HDF5 group object hosting the rotation attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The yaw rotation value.
		/// </summary>
		private AttributeDouble m_yaw;
		/// <summary>
		/// The pitch rotation value.
		/// </summary>
		private AttributeDouble m_pitch;
		/// <summary>
		/// The roll rotation value.
		/// </summary>
		private AttributeDouble m_roll;

		/// <summary>
		/// Writes the values passed in to the <see cref="Yaw"/>, <see cref="Pitch"/> and <see cref="Roll"/> attributes.
		/// </summary>
		/// <param name="xPos">The yaw value.</param>
		/// <param name="yPos">The pitch value.</param>
		/// <param name="zPos">The roll value.</param>
		public virtual void Write(double xPos, double yPos, double zPos)
        {
			// The parameters map in order: xPos goes to yaw, yPos to pitch and zPos to roll. Yaw
			// is written first, and if one write throws, the later ones are skipped.
			m_yaw.Write(xPos);
			m_pitch.Write(yPos);
			m_roll.Write(zPos);
        }

		/// <summary>
		/// Writes the values of <see cref="Yaw"/>, <see cref="Pitch"/> and <see cref="Roll"/> attributes to the HDF5 source.
		/// </summary>
		public virtual void Flush()
        {
			// Flush writes all three stored values to the file again, in yaw, pitch, roll order.
			m_yaw.Flush();
			m_pitch.Flush();
			m_roll.Flush();
        }
		
		/// <summary>
		/// Closes the <see cref="AttributeRotation"/>.
		/// </summary>
		public virtual void Close()
		{
			// Each attribute is checked for null, so a rotation whose attributes are not all set
			// can still be closed.
			if (null != m_yaw)
				m_yaw.Close();
			if (null != m_pitch)
				m_pitch.Close();
			if (null != m_roll)
				m_roll.Close();
		}

		/// <summary>
		/// Gets or sets the value of the Yaw attribute instance.
		/// </summary>
		/// <value>
		/// The double Yaw value.
		/// </value>
		public double Yaw
		{
			get { return m_yaw.Value; }
			set { m_yaw.Value = value; }
        }

		/// <summary>
		/// Gets or sets the value of the Pitch attribute instance.
		/// </summary>
		/// <value>
		/// The double Pitch value.
		/// </value>
		public double Pitch
		{
			get { return m_pitch.Value; }
			set { m_pitch.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the Roll attribute instance.
		/// </summary>
		/// <value>
		/// The double Roll value.
		/// </value>
		public double Roll
		{
			get { return m_roll.Value; }
			set { m_roll.Value = value; }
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
