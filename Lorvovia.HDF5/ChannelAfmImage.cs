using System;
using System.Diagnostics.CodeAnalysis;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an AFM specialized object to store high level attributes pertaining to an AFM Image Channel.
	/// </summary>
	public partial class ChannelAfmImage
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
		public AttributeString Units;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString UnitPrefix;
		/// <summary>
		/// The <see cref="AttributeString"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeString Contrast;
		/// <summary>
		/// The <see cref="AttributeDouble"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeDouble ZMax;
		/// <summary>
		/// The <see cref="AttributeBool"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeBool Visible;
		/// <summary>
		/// The <see cref="AttributeStringCSV"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeStringCSV SnomTags;
		/// <summary>
		/// The <see cref="AttributeInt"/> attribute instance
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1051.DoNotDeclareVisibleInstanceFields", Justification = "Public API Compatibility.")]
		public AttributeInt ZIndex;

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
		/// Unmanaged image width.
		/// </summary>
		private UInt64 m_lenX;
		/// <summary>
		/// Unmanaged image height.
		/// </summary>
		private UInt64 m_lenY;

		/// <summary>
		/// Initializes a new instance of the <see cref="ChannelAfmImage"/> class.
		/// </summary>
		/// <param name="name">The AFM channel name .</param>
		public ChannelAfmImage(String name)
		{
			// -1 marks that no dataset is open, so HID reports -1 until a dataset is assigned and
			// Close skips H5Dclose.
			m_hDataset = -1;
			m_strName = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ChannelAfmImage"/> class.
		/// </summary>
		public ChannelAfmImage()
		{
			m_hDataset = -1;
			// Each unnamed channel gets a fresh GUID as its name, so two unnamed channels never
			// share a name.
			m_strName = Guid.NewGuid().ToString();
		}	

		/// <summary>
		/// Closes this <see cref="ChannelAfmImage"/> instance.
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
		/// Gets the HDF5 ID of this <see cref="ChannelAfmImage"/> instance.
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
		/// Gets the size in x dimension.
		/// <para>The value is limited to the size of the pre-initialization source arrays, and does not determine size of instance data.</para>
		/// </summary>
		public UInt64 SizeX
		{
			get { return m_lenX; }
		}

		/// <summary>
		/// Gets the size in y dimension.
		/// <para>The value is limited to the size of the pre-initialization source arrays, and does not determine size of instance data.</para>
		/// </summary>
		public UInt64 SizeY
		{
			get { return m_lenY; }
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
			// in declaration order.
			if (null != this.Type)
				this.Type.Close();
			if (null != this.DataSignal)
				this.DataSignal.Close();
			if (null != this.Units)
				this.Units.Close();
			if (null != this.UnitPrefix)
				this.UnitPrefix.Close();
			if (null != this.Contrast)
				this.Contrast.Close();
			if (null != this.ZMax)
				this.ZMax.Close();
			if (null != this.Visible)
				this.Visible.Close();
			if (null != this.SnomTags)
				this.SnomTags.Close();
			if (null != this.ZIndex)
				this.ZIndex.Close();
		}

		/// <summary>
		/// Flush attributes to disk which are child objects.
		/// </summary>
		protected void FlushAttributes()
		{
			// There are no null checks here, so every attribute field must be set. A null field
			// throws NullReferenceException and the attributes after it are not flushed.
			this.Type.Flush();
			this.DataSignal.Flush();
			this.Units.Flush();
			this.UnitPrefix.Flush();
			this.Contrast.Flush();
			this.ZMax.Flush();
			this.Visible.Flush();
			// SnomTags flushes through AttributeString.Flush, which writes the raw CSV string, not
			// the parsed dictionary.
			this.SnomTags.Flush();
			this.ZIndex.Flush();
		}
		#endregion Helpers
    }
}
