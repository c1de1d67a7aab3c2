using System;
using System.Runtime.InteropServices;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores <see cref="Attribute{T}"/>s associated with AFM Channels.
	/// </summary>
	public unsafe partial class AttributeAfmSettings : IDisposable
	{
		#region Members

		/// <summary>
		/// The parent HDF5 group object hosting the AFM attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The ID.
		/// </summary>
		private AttributeString m_id;
		/// <summary>
		/// The engage mag.
		/// </summary>
		private AttributeDouble m_engageSetPoint;
		/// <summary>
		/// The set point.
		/// </summary>
		private AttributeDouble m_setPoint;
		/// <summary>
		/// The settle time.
		/// </summary>
		private AttributeDouble m_settleTime;
		/// <summary>
		/// The withdraw height.
		/// </summary>
		private AttributeDouble m_withdrawHeight;

		/// <summary>
		/// The ZFeedBack enable flag.
		/// </summary>
		private AttributeBool m_zFeedBackOn;

		/// <summary>
		/// The AC drive enable flag.
		/// </summary>
		private AttributeBool m_acDriveOn;
		/// <summary>
		/// The AC drive frequency.
		/// </summary>
		private AttributeDouble m_acDriveFrequency;
		/// <summary>
		/// The AC drive amplitude
		/// </summary>
		private AttributeDouble m_acDriveAmplitude;

		/// <summary>
		/// The Aux drive enable flag.
		/// </summary>
		private AttributeBool m_auxDriveOn;
		/// <summary>
		/// The Aux drive frequency.
		/// </summary>
		private AttributeDouble m_auxDriveFrequency;
		/// <summary>
		/// The Aux drive amplitude.
		/// </summary>
		private AttributeDouble m_auxDriveAmplitude;

		/// <summary>
		/// The asignal voltage value sent to the heater element.
		/// </summary>
		private AttributeDouble m_vHeat;
		/// <summary>
		/// The formula used to calculate V to apply to the calorimetry element.
		/// </summary>
		private AttributeString m_calHeat;

		#endregion Members

		#region IDisposable

		/// <summary>
		/// Closes the <see cref="AttributeAfmSettings"/>.
		/// </summary>
		public virtual void Close()
		{
			// Null members are skipped, so Close does not throw when an attribute was never
			// assigned. The attributes are closed in the order they are declared.
			if (null != m_id)
				m_id.Close();
			if (null != m_engageSetPoint)
				m_engageSetPoint.Close();
			if (null != m_setPoint)
				m_setPoint.Close();
			if (null != m_settleTime)
				m_settleTime.Close();
			if (null != m_withdrawHeight)
				m_withdrawHeight.Close();

			// The flags are closed along with the numeric and text attributes. Every member owned
			// by this aggregate is released here.
			if (null != m_zFeedBackOn)
				m_zFeedBackOn.Close();

			if (null != m_acDriveOn)
				m_acDriveOn.Close();
			if (null != m_acDriveFrequency)
				m_acDriveFrequency.Close();
			if (null != m_acDriveAmplitude)
				m_acDriveAmplitude.Close();

			if (null != m_auxDriveOn)
				m_auxDriveOn.Close();
			if (null != m_auxDriveFrequency)
				m_auxDriveFrequency.Close();
			if (null != m_auxDriveAmplitude)
				m_auxDriveAmplitude.Close();

			if (null != m_vHeat)
				m_vHeat.Close();
			// Closing does not set the members to null. A property accessed after Close still
			// reaches the closed attribute.
			if (null != m_calHeat)
				m_calHeat.Close();
		}

		#endregion IDisposable

		#region Properties

		/// <summary>
		/// Gets or sets the value of the ID attribute instance.
		/// </summary>
		/// <value>
		/// The text ID value.
		/// </value>
		public string ID
		{
			// The getter returns the value cached by the attribute. It throws
			// NullReferenceException if m_id was never assigned.
			get { return m_id.Value; }
			// Setting a value writes it through the attribute to the HDF5 file. It is not just a
			// change in memory.
			set { m_id.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the EngageSetPoint magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double EngageSetPoint value.
		/// </value>
		public double EngageSetPoint
		{
			// Every property in this aggregate forwards to its attribute's Value. Reads return the
			// cached value, and writes go to the file.
			get { return m_engageSetPoint.Value; }
			set { m_engageSetPoint.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the SetPoint magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double SetPoint value.
		/// </value>
		public double SetPoint
		{
			get { return m_setPoint.Value; }
			set { m_setPoint.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the SettleTime magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double SettleTime value.
		/// </value>
		public double SettleTime
		{
			get { return m_settleTime.Value; }
			set { m_settleTime.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the WithdrawHeight magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double WithdrawHeight value.
		/// </value>
		public double WithdrawHeight
		{
			get { return m_withdrawHeight.Value; }
			set { m_withdrawHeight.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the ZFeedBackOn magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The <see cref="System.Boolean"/> ZFeedBackOn value.
		/// </value>
		public bool ZFeedBackOn
		{
			// U1 marshals the bool as a single byte for interop callers, matching the attribute it
			// forwards to.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_zFeedBackOn.Value; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_zFeedBackOn.Value = value; }
		}

        /// <summary>
        /// Gets or sets the value of the AC drive enabled attribute instance.
        /// </summary>
        /// <value>
        /// The <see cref="System.Boolean"/> AC drive enabled value.
        /// </value>
        public bool ACDriveOn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_acDriveOn.Value; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_acDriveOn.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the ACDriveFrequency magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double ACDriveFrequency value.
		/// </value>
		public double ACDriveFrequency
		{
			// Frequency and amplitude are stored separately from ACDriveOn, so writing one does
			// not change the other.
			get { return m_acDriveFrequency.Value; }
			set { m_acDriveFrequency.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the ACDriveAmplitude magnitude attribute instance.
		/// </summary>
		/// <value>
		/// The double ACDriveAmplitude value.
		/// </value>
		public double ACDriveAmplitude
		{
			get { return m_acDriveAmplitude.Value; }
			set { m_acDriveAmplitude.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the AuxDrive attribute instance.
		/// </summary>
		/// <value>
		/// The Auxillary Drive <see cref="System.Boolean"/> flag.
		/// </value>
		public bool AuxDriveOn
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_auxDriveOn.Value; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_auxDriveOn.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the AuxDriveFrequency attribute instance.
		/// </summary>
		/// <value>
		/// The double AuxDriveFrequency value.
		/// </value>
		public double AuxDriveFrequency
		{
			get { return m_auxDriveFrequency.Value; }
			set { m_auxDriveFrequency.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the AuxDriveAmplitude attribute instance.
		/// </summary>
		/// <value>
		/// The double AuxDriveAmplitude value.
		/// </value>
		public double AuxDriveAmplitude
		{
			get { return m_auxDriveAmplitude.Value; }
			set { m_auxDriveAmplitude.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the signal voltage sent to the calorimetry heat element.
		/// </summary>
		public double VHeat
		{
			// VHeat holds the voltage value, while CalHeat holds the formula text. Setting one
			// does not update the other.
			get { return m_vHeat.Value; }
			set { m_vHeat.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the formula used to calculate V to apply to the calorimetry element.
		/// </summary>
		public string CalHeat
		{
			get { return m_calHeat.Value; }
			set { m_calHeat.Value = value; }
		}

		#endregion Properties

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// With disposing false nothing is released. The attribute handles are closed only on
			// an explicit Dispose or Close.
			if (disposing)
				this.Close();
		}

		/// <summary>
		/// Disposes of data and unmanaged resources of the instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// This stops a finalizer from running after the attributes have already been closed.
			GC.SuppressFinalize(this);
		}
	}
}
