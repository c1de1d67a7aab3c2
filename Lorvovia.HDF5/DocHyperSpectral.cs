/*
 * Owns an HDF5 file handle and the hyperspectral measurements created inside it. AddMeasurement
 * creates each measurement under the file and keeps it only when creation returns a handle other
 * than -1. Close closes every measurement, empties the list, closes the Type attribute and then
 * the file, and resets the file handle to -1.
 */
namespace Lorvovia.HDF5
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	public partial class DocHyperSpectral : DocHDF, IDisposable
	{
		public AttributeString Type;

		private long m_hFile;

		private List<MeasurementHyperSpectral> m_lstMeasurements;

		private void Destroy()
		{
			Close();
		}

		public override void Close()
		{
			foreach (MeasurementHyperSpectral lstMeasurement in m_lstMeasurements)
			{
				lstMeasurement.Close();
			}
			m_lstMeasurements.Clear();
			CloseAttributes();
			if (m_hFile != -1L)
			{
				Module1.H5Fclose(m_hFile);
				m_hFile = -1L;
			}
		}

		/// <summary>
		/// Linear search by HDF5 handle that returns the first match, or null when no stored
		/// measurement has that handle.
		/// </summary>
		public MeasurementHyperSpectral GetMeasurement(long hid)
		{
			foreach (MeasurementHyperSpectral lstMeasurement in m_lstMeasurements)
			{
				if (lstMeasurement.HID == hid)
				{
					return lstMeasurement;
				}
			}
			return null;
		}

		public void AddMeasurement(MeasurementHyperSpectral meas)
		{
			if (meas.Create(m_hFile) != -1L)
			{
				m_lstMeasurements.Add(meas);
			}
		}

		public List<MeasurementHyperSpectral> Measurements
		{
			get
			{
				return m_lstMeasurements;
			}
		}

		protected override void CloseAttributes()
		{
			if (Type != null)
			{
				Type.Close();
			}
		}

		protected override void FlushAttributes()
		{
			Type.Flush();
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Close();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
