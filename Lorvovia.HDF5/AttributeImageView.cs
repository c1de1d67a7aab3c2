using System;
using System.Runtime.InteropServices;
using Lorvovia.HDF5.Native;

namespace Lorvovia.HDF5
{
	/// <summary>
	/// Defines an aggregate that stores <see cref="Attribute{T}"/>s associated with ImageView settings.
	/// </summary>
	public unsafe partial class AttributeImageView : IDisposable
	{
		#region IDisposable

		/// <summary>
		/// The parent HDF5 group object hosting the Image View attributes.
		/// </summary>
		private Int64 m_hParent;
		/// <summary>
		/// The attribute name.
		/// </summary>
		private sbyte* m_name;
		/// <summary>
		/// The data signal.
		/// </summary>
		private AttributeString m_dataSignal;
		/// <summary>
		/// The offset in z coordinates.
		/// </summary>
		private AttributeDouble m_offset;
		/// <summary>
		/// The contrast setting in z distance.
		/// </summary>
		private AttributeDouble m_contrast;
		/// <summary>
		/// Should the image be interpolated.
		/// </summary>
		private AttributeBool m_interpolation;
		/// <summary>
		/// The image palette.
		/// </summary>
		private AttributeString m_palette;
		/// <summary>
		/// The minimum z value in the image.
		/// </summary>
		private AttributeDouble m_min;
		/// <summary>
		/// The maximum z value in the image.
		/// </summary>
		private AttributeDouble m_max;
		/// <summary>
		/// Are the coordinates in the dataset absolute, or relative to the current range.
		/// </summary>
		private AttributeBool m_absCoordinates;
		/// <summary>
		/// The location of the cursor.
		/// </summary>
		private AttributeString m_cursorLocStr;
		/// <summary>
		/// The cursor line width.
		/// </summary>
		private AttributeString m_lineWidthStr;

		/// <summary>
		/// Closes the <see cref="AttributeImageView"/>.
		/// </summary>
		public virtual void Close()
		{
			// Null members are skipped, so Close does not throw on an attribute that was never
			// assigned. Each attribute closes its own handles.
			if (null != m_dataSignal)
				m_dataSignal.Close();
			if (null != m_offset)
				m_offset.Close();
			if (null != m_contrast)
				m_contrast.Close();
			if (null != m_interpolation)
				m_interpolation.Close();
			if (null != m_palette)
				m_palette.Close();
			if (null != m_min)
				m_min.Close();
			if (null != m_max)
				m_max.Close();
			// The flags are closed along with the text and numeric attributes, in declaration
			// order.
			if (null != m_absCoordinates)
				m_absCoordinates.Close();
			if (null != m_cursorLocStr)
				m_cursorLocStr.Close();
			// Members are not cleared after closing. Later property access reaches the closed
			// attributes.
			if (null != m_lineWidthStr)
				m_lineWidthStr.Close();
		}
		#endregion IDisposable

		#region Properties

		/// <summary>
		/// Gets or sets the value of the data signal.
		/// </summary>
		public string DataSignal
		{
			// Reads return the value cached by the attribute. Writes go through to the HDF5 file
			// before they are cached.
			get { return m_dataSignal.Value; }
			set { m_dataSignal.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the image z offset.
		/// </summary>
		public double Offset
		{
			// Offset, Contrast, Min and Max are separate attributes. Changing one does not adjust
			// the others.
			get { return m_offset.Value; }
			set { m_offset.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the image contrast.
		/// </summary>
		public double Contrast
		{
			get { return m_contrast.Value; }
			set { m_contrast.Value = value; }
		}

		/// <summary>
		/// Gets or sets the flag indicating whether the image is to be interpolated.
		/// </summary>
		public bool Interpolation
		{
			// U1 marshals the bool as a single byte for interop callers.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_interpolation.Value; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_interpolation.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the image palette.
		/// </summary>
		public string Palette
		{
			get { return m_palette.Value; }
			set { m_palette.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value indicating the minimum z value in the image.
		/// </summary>
		public double Min
		{
			get { return m_min.Value; }
			set { m_min.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value indicating the maximum image z value.
		/// </summary>
		public double Max
		{
			get { return m_max.Value; }
			set { m_max.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value indicating whether the image coordinates are absolute or relative to the min and max.
		/// </summary>
		public bool AbsCoordinates
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_absCoordinates.Value; }
			[param: MarshalAs(UnmanagedType.U1)]
			set { m_absCoordinates.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the cursor location text.
		/// </summary>
		public string CursorLocation
		{
			// The cursor location and line width are kept as text, not as numbers.
			get { return m_cursorLocStr.Value; }
			set { m_cursorLocStr.Value = value; }
		}

		/// <summary>
		/// Gets or sets the value of the cursor line width text.
		/// </summary>
		public string LineWidth
		{
			get { return m_lineWidthStr.Value; }
			set { m_lineWidthStr.Value = value; }
		}
		#endregion Properties

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		/// <param name="disposing">Flag whether to release only unmanaged resources or both unmanaged and managed resources.</param>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
			// This stops a finalizer from running after the attributes have already been closed.
			GC.SuppressFinalize(this);
		}
	}
}
