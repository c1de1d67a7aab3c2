/*
 * Represents one spectrum channel stored as an HDF5 dataset, with public attribute wrappers for
 * type, label, axis start and resolution, source signal and plot styling. While the dataset handle
 * is -1, the channel counts as unopened. Close releases the wrappers first, then the dataset and
 * dataspace, and resets each handle to -1 so a second Close skips the native calls.
 */
namespace Lorvovia.HDF5
{
	public partial class ChannelSnomSpectra
	{
		public AttributeString Type;

		public AttributeString Label;

		public AttributeDouble Start;

		public AttributeDouble Resolution;

		public AttributeString DataChannel;

		public AttributeString PlotType;

		public AttributeString SourceDataSignal;

		public AttributeBool Visible;

		public AttributeString LineColor;

		public AttributeString LineStyle;

		public AttributeFloat LineWidth;

		public AttributeString PointColor;

		public AttributeString PointStyle;

		public AttributeInt PointSize;

		public AttributeInt ZIndex;

		/// <summary>
		/// HDF5 dataset handle, -1 when no dataset is open; HID returns this value.
		/// </summary>
		private long m_hDataset;

		private long m_hDataspace;

		private string m_strName;

		private ulong m_len;

		public ChannelSnomSpectra(string name)
		{
			m_hDataset = -1L;
			m_strName = name;
		}

		public ChannelSnomSpectra()
		{
			m_hDataset = -1L;
			m_strName = "Undefined Data Channel";
		}

		public void Close()
		{
			CloseAttributes();
			if (m_hDataset != -1L)
			{
				Module1.H5Dclose(m_hDataset);
				m_hDataset = -1L;
			}
			if (m_hDataspace != -1L)
			{
				Module1.H5Sclose(m_hDataspace);
				m_hDataspace = -1L;
			}
		}

		/// <summary>
		/// Copies each double into a float array, then calls the float overload. An empty input
		/// forwards an empty array, and a null input throws at data.Length. The checked block
		/// covers the integer index, while the double-to-float cast rounds: 0.1 becomes about
		/// 0.100000001, and values beyond float range become infinity.
		/// </summary>
		public void WriteSpectra(double[] data)
		{
			int length = data.Length;
			float[] array = new float[length];
			int num = 0;
			checked
			{
				if (0 < length)
				{
					do
					{
						array[num] = (float)data[num];
						int num2 = num + 1;
						num = num2;
					}
					while (num < data.Length);
				}
				WriteSpectra(array);
			}
		}

		public long HID
		{
			get
			{
				return m_hDataset;
			}
		}

		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}

		public ulong Size
		{
			get
			{
				return m_len;
			}
		}

		protected void CloseAttributes()
		{
			if (Type != null)
			{
				Type.Close();
			}
			if (Label != null)
			{
				Label.Close();
			}
			if (Start != null)
			{
				Start.Close();
			}
			if (Resolution != null)
			{
				Resolution.Close();
			}
			if (DataChannel != null)
			{
				DataChannel.Close();
			}
			if (PlotType != null)
			{
				PlotType.Close();
			}
			if (SourceDataSignal != null)
			{
				SourceDataSignal.Close();
			}
			if (Visible != null)
			{
				Visible.Close();
			}
			if (LineColor != null)
			{
				LineColor.Close();
			}
			if (LineStyle != null)
			{
				LineStyle.Close();
			}
			if (LineWidth != null)
			{
				LineWidth.Close();
			}
			if (PointColor != null)
			{
				PointColor.Close();
			}
			if (PointStyle != null)
			{
				PointStyle.Close();
			}
			if (PointSize != null)
			{
				PointSize.Close();
			}
			if (ZIndex != null)
			{
				ZIndex.Close();
			}
		}

		/// <summary>
		/// Flushes without null checks, so all fifteen wrappers must be assigned before this runs;
		/// a null one throws partway through.
		/// </summary>
		protected void FlushAttributes()
		{
			Type.Flush();
			Label.Flush();
			Start.Flush();
			Resolution.Flush();
			DataChannel.Flush();
			PlotType.Flush();
			SourceDataSignal.Flush();
			Visible.Flush();
			LineColor.Flush();
			LineStyle.Flush();
			LineWidth.Flush();
			PointColor.Flush();
			PointStyle.Flush();
			PointSize.Flush();
			ZIndex.Flush();
		}
	}
}
