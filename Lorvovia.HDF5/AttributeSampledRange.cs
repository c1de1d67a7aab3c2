using System;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores range as a number of points in an interval, containing a start and an increment.
	/// </summary>
	public unsafe partial class AttributeSampledRange : IDisposable
	{
		/// <summary>
		/// The parent HDF5 group object hosting the Start, Increment and NumPoints attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The magnitude units.
		/// </summary>
		private AttributeString m_attrUnits;
		/// <summary>
		/// The representation of the start of the range.
		/// </summary>
		private AttributeDouble m_attrStart;
		/// <summary>
		/// The representation of the increment of the range.
		/// </summary>
		private AttributeDouble m_attrIncrement;
		/// <summary>
		/// The representation of the number of points in the interval.
		/// </summary>
		private AttributeInt m_attrNumPoints;

		/// <summary>
		/// Writes the values passed in to the <see cref="Start"/> and <see cref="Increment"/> attributes.
		/// </summary>
		/// <param name="valueStart">The value at the start of the interval.</param>
		/// <param name="valueIncrement">The increment between two values.</param>
		public virtual void Write(string valueUnits, double valueStart, double valueIncrement, double valueNumPoints)
        {
			// The writes go in order: Units, Start, Increment, NumPoints. If one throws, the later
			// attributes keep their previous values.
			m_attrUnits.Write(valueUnits);
			m_attrStart.Write(valueStart);
			m_attrIncrement.Write(valueIncrement);
			// The cast truncates toward zero, so a point count of 4.9 is stored as 4.
			m_attrNumPoints.Write((Int32)valueNumPoints);
        }

		/// <summary>
		/// Writes the values of <see cref="Start"/> and <see cref="Increment"/> attributes to the HDF5 source.
		/// </summary>
		public virtual void Flush()
        {
			// Flush writes all four stored values to the file again, in the same order as Write.
			m_attrUnits.Flush();
			m_attrStart.Flush();
			m_attrIncrement.Flush();
			m_attrNumPoints.Flush();
		}
		
		/// <summary>
		/// Closes the <see cref="AttributeSampledRange"/>.
		/// </summary>
		public virtual void Close()
		{
			// Each attribute is checked for null, so a range whose attributes are not all set can
			// still be closed.
			if (null != m_attrUnits)
				m_attrUnits.Close();
			if (null != m_attrStart)
				m_attrStart.Close();
			if (null != m_attrIncrement)
				m_attrIncrement.Close();
			if (null != m_attrNumPoints)
				m_attrNumPoints.Close();
		}

		/// <summary>
		/// Gets or sets the value of the Units attribute instance.
		/// </summary>
		/// <value>
		/// The string representation of units.
		/// </value>
		public string Units
		{
			get { return m_attrUnits.Value; }
			set { m_attrUnits.Value = value; }
		}
	
		/// <summary>
		/// Gets or sets the value of the Start attribute instance.
		/// </summary>
		/// <value>
		/// The Start double value.
		/// </value>
		public double Start
		{
			get { return m_attrStart.Value; }
			set { m_attrStart.Value = value; }
        }

		/// <summary>
		/// Gets or sets the value of the Increment attribute instance.
		/// </summary>
		/// <value>
		/// The increment double value.
		/// </value>
		public double Increment
		{
			get { return m_attrIncrement.Value; }
			set { m_attrIncrement.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the NumPoints attribute instance.
		/// </summary>
		/// <value>
		/// The NumPoints int value.
		/// </value>
		public int NumPoints
		{
			get { return m_attrNumPoints.Value; }
			set { m_attrNumPoints.Value = value; }
		}

		/// <summary>
		/// Gets the value of the End attribute instance.
		/// </summary>
		/// <value>
		/// The End double value.
		/// </value>
		public double End
		{
			get
			{
				double start = m_attrStart.Value;
				double step = m_attrIncrement.Value;
				int pointCount = m_attrNumPoints.Value;

				// End is the value of the last sample. Start 0, Increment 0.5 and 11 points give
				// 10 * 0.5 + 0 = 5.0. With one point, End equals Start.
				return ((pointCount - 1) * step) + start;
			}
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
			GC.SuppressFinalize(this);
		}
	}
}
