using System;
using System.Diagnostics.CodeAnalysis;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an AFM specialized object to store high level attributes pertaining to an AFM hyperspectral channel.
	/// </summary>
	public partial class ChannelHyperSpectral
    {
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString Type;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString DataSignal;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString Label;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString Units;
		/// <summary>
		/// The <see cref="AttributeDouble"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeDouble Scale;
		/// <summary>
		/// The <see cref="AttributeDouble"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeDouble Offset;
		/// <summary>
		/// The <see cref="AttributeDouble"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeDouble Sens;
		/// <summary>
		/// The <see cref="AttributeDouble"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeDouble SensOffset;
		/// <summary>
		/// The <see cref="AttributeInt"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeInt SigDigits;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString Color;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString LineType;
		/// <summary>
		/// The <see cref="AttributeBool"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeBool HighPower;

		/// <summary>
		/// Backing store for channel state.
		/// </summary>
		private Int64 m_hDataset;
		/// <summary>
		/// A handle to dataspace.
		/// </summary>
		private Int64 m_hDataspace;
		/// <summary>
		/// Managed channel name.
		/// </summary>
		private String m_strName;
		/// <summary>
		/// Unmanaged size in x dimension.
		/// </summary>
		private UInt64 m_lenX;
		/// <summary>
		/// Unmanaged size in y dimension.
		/// </summary>
		private UInt64 m_lenY;
		/// <summary>
		/// Unmanaged size in z dimension.
		/// </summary>
		private UInt64 m_lenZ;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChannelHyperSpectral"/> class.
		/// </summary>
		/// <param name="name">The AFM channel name .</param>
		public ChannelHyperSpectral(String name)
		{
			// -1 marks that no dataset is open, so HID reports -1 until a dataset is assigned and
			// Close skips H5Dclose.
			m_hDataset = -1;
			m_strName = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChannelHyperSpectral"/> class.
		/// </summary>
		public ChannelHyperSpectral()
		{
			m_hDataset = -1;
			// Every unnamed channel gets this same fixed name, so two unnamed channels share
			// "Undefined Data Channel". This differs from ChannelAfmImage, which uses a GUID.
			m_strName = "Undefined Data Channel";
		}

		/// <summary>
		/// Closes this <see cref="ChannelHyperSpectral"/> instance.
		/// </summary>
		public void Close()
		{
			// The child attributes are closed before the dataset and dataspace handles.
			this.CloseAttributes();

			if (-1 != m_hDataset)
			{
				H5Utility.H5Dclose(m_hDataset);
				// The handle is reset to -1, so a second Close does not pass it to H5Dclose again.
				m_hDataset = -1;
			}
			if (-1 != m_hDataspace)
			{
				H5Utility.H5Sclose(m_hDataspace);
				// The handle is reset to -1, so a second Close does not pass it to H5Sclose again.
				m_hDataspace = -1;
			}
		}

		#region Properties

		/// <summary>
		/// Gets the HDF5 ID of the dataset backing this <see cref="ChannelHyperSpectral"/> instance.
		/// </summary>
		public Int64 HID
		{
			// This is -1 when no dataset is open, and again after Close.
			get { return m_hDataset; }
		}

		/// <summary>
		/// Gets or sets the channel name.
		/// </summary>
		public String Name
		{
			get { return m_strName; }
			// This only changes the managed name. Nothing in the file is renamed here.
			set { m_strName = value; }
		}

		/// <summary>
		/// Gets the data size in x dimension.
		/// <para>The value is the size of the pre-initialization source arrays, and does not determine size of instance data.</para>
		/// </summary>
		public UInt64 SizeX
		{
			get { return m_lenX; }
		}

		/// <summary>
		/// Gets the data size in y dimension.
		/// <para>The value is the size of the pre-initialization source arrays, and does not determine size of instance data.</para>
		/// </summary>
		public UInt64 SizeY
		{
			get { return m_lenY; }
		}

		/// <summary>
		/// Gets the data size in z dimension.
		/// <para>The value is the size of the pre-initialization source arrays, and does not determine size of instance data.</para>
		/// </summary>
		public UInt64 SizeZ
		{
			get { return m_lenZ; }
		}

		#endregion Properties

		#region Helpers
		/// <summary>
		/// Close attributes which are child objects.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031.DoNotCatchGeneralExceptionTypes")]
		protected void CloseAttributes()
		{
			// The attribute fields are public and may be null, so each one is checked. They close
			// in declaration order, from Type to HighPower.
			if (null != this.Type)
				this.Type.Close();
			if (null != this.DataSignal)
				this.DataSignal.Close();
			if (null != this.Label)
				this.Label.Close();
			if (null != this.Units)
				this.Units.Close();
			if (null != this.Scale)
				this.Scale.Close();
			if (null != this.Offset)
				this.Offset.Close();
			if (null != this.Sens)
				this.Sens.Close();
			if (null != this.SensOffset)
				this.SensOffset.Close();
			if (null != this.SigDigits)
				this.SigDigits.Close();
			if (null != this.Color)
				this.Color.Close();
			if (null != this.LineType)
				this.LineType.Close();
			if (null != this.HighPower)
				this.HighPower.Close();
		}

		/// <summary>
		/// Flush attributes to disk which are child objects.
		/// </summary>
		protected void FlushAttributes()
		{
			// There are no null checks here, so all twelve attribute fields must be set. A null
			// field throws NullReferenceException and the attributes after it are not flushed.
			this.Type.Flush();
			this.DataSignal.Flush();
			this.Label.Flush();
			this.Units.Flush();
			this.Scale.Flush();
			this.Offset.Flush();
			this.Sens.Flush();
			this.SensOffset.Flush();
			// SigDigits is written as a native int.
			this.SigDigits.Flush();
			this.Color.Flush();
			this.LineType.Flush();
			// HighPower is written as a single byte: 1 for true, 0 for false.
			this.HighPower.Flush();
		}

		#endregion Helpers
    }
}
