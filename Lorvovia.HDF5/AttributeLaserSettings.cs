/*
 * Groups five laser attribute wrappers behind typed properties that read and write each wrapper's
 * Value, and releases them together. Dispose() runs Dispose(true), which calls Destroy and so
 * Close, and Close copes with wrappers that were never assigned.
 */
namespace Lorvovia.HDF5
{
	using System;
	using System.Runtime.InteropServices;

	public partial class AttributeLaserSettings : IDisposable
	{
		private long m_hParent;

		private unsafe sbyte* m_name;

		private AttributeString m_id;

		private AttributeDouble m_attenuation;

		private AttributeBool m_powerMaximizerEnabled;

		private AttributeDouble m_pulseRate;

		private AttributeDouble m_dutyCycle;

		private void Destroy()
		{
			Close();
		}

		/// <summary>
		/// Closes each wrapper it holds and skips nulls, so it can run on an object whose wrappers
		/// were only partly set up.
		/// </summary>
		public virtual void Close()
		{
			AttributeString attributeString = m_id;
			if (attributeString != null)
			{
				attributeString.Close();
			}
			AttributeDouble attributeDouble = m_attenuation;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			AttributeBool attributeBool = m_powerMaximizerEnabled;
			if (attributeBool != null)
			{
				attributeBool.Close();
			}
			attributeDouble = m_pulseRate;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = m_dutyCycle;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
		}

		/// <summary>
		/// Each property passes straight through to its wrapper's Value, so using it before the
		/// wrapper exists throws a NullReferenceException.
		/// </summary>
		public string ID
		{
			get
			{
				return m_id.Value;
			}
			set
			{
				m_id.Value = value;
			}
		}

		public double Attenuation
		{
			get
			{
				return m_attenuation.Value;
			}
			set
			{
				m_attenuation.Value = value;
			}
		}

		public bool PowerMaximizerEnabled
		{
			// The U1 marshalling passes the bool as a single byte when it crosses into native
			// code.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_powerMaximizerEnabled.Value;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_powerMaximizerEnabled.Value = value;
			}
		}

		public double PulseRate
		{
			get
			{
				return m_pulseRate.Value;
			}
			set
			{
				m_pulseRate.Value = value;
			}
		}

		public double DutyCycle
		{
			get
			{
				return m_dutyCycle.Value;
			}
			set
			{
				m_dutyCycle.Value = value;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Destroy();
			}
		}

		/// <summary>
		/// After disposing, GC.SuppressFinalize tells the runtime not to finalize this object
		/// later.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
