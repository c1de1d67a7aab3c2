/*
 * Represents one hyperspectral measurement as an HDF5 group sized by X, Y and Z lengths fixed at
 * construction. It carries attribute wrappers for sampled ranges, cursor width, wavenumber,
 * selected signal, and image view, AFM and laser settings. AddChannel creates each channel under
 * this group with those three lengths and keeps it only if creation returns a handle other than
 * -1. Close closes every channel, empties the list, closes the wrappers and finally the group, and
 * resets the group handle to -1.
 */
namespace Lorvovia.HDF5
{
	using System.Collections.Generic;

	public partial class MeasurementHyperSpectral
	{
		public AttributeString Type;

		public AttributeSampledRange RangeX;

		public AttributeSampledRange RangeY;

		public AttributeSampledRange RangeWn;

		public AttributeRange CursorWidth;

		public AttributeString SelectedDataSignal;

		public AttributeDouble WaveNumber;

		public AttributeImageView ImageView;

		public AttributeAfmSettings AfmSettings;

		public AttributeLaserSettings LaserSettings;

		private long m_hGroup;

		private string m_strName;

		private ulong m_lenX;

		private ulong m_lenY;

		private ulong m_lenZ;

		private List<ChannelHyperSpectral> m_lstChannels;

		public MeasurementHyperSpectral(string name, ulong xLen, ulong yLen, ulong zLen)
		{
			m_hGroup = -1L;
			m_strName = name;
			m_lenX = xLen;
			m_lenY = yLen;
			m_lenZ = zLen;
			m_lstChannels = new List<ChannelHyperSpectral>();
		}

		public void Close()
		{
			foreach (ChannelHyperSpectral lstChannel in m_lstChannels)
			{
				lstChannel.Close();
			}
			m_lstChannels.Clear();
			CloseAttributes();
			if (m_hGroup != -1L)
			{
				Module1.H5Gclose(m_hGroup);
				m_hGroup = -1L;
			}
		}

		/// <summary>
		/// Returns the first channel whose HID matches, or null.
		/// </summary>
		public ChannelHyperSpectral GetChannel(long hid)
		{
			foreach (ChannelHyperSpectral lstChannel in m_lstChannels)
			{
				if (lstChannel.HID == hid)
				{
					return lstChannel;
				}
			}
			return null;
		}

		/// <summary>
		/// The current group handle is passed as the parent, so while the group is still unopened
		/// the channel receives -1 as its parent.
		/// </summary>
		public void AddChannel(ChannelHyperSpectral chan)
		{
			if (chan.Create(m_hGroup, m_lenX, m_lenY, m_lenZ) != -1L)
			{
				m_lstChannels.Add(chan);
			}
		}

		public long HID
		{
			get
			{
				return m_hGroup;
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

		public ulong SizeX
		{
			get
			{
				return m_lenX;
			}
		}

		public ulong SizeY
		{
			get
			{
				return m_lenY;
			}
		}

		public ulong SizeZ
		{
			get
			{
				return m_lenZ;
			}
		}

		public List<ChannelHyperSpectral> Channels
		{
			get
			{
				return m_lstChannels;
			}
		}

		protected void CloseAttributes()
		{
			if (Type != null)
			{
				Type.Close();
			}
			if (RangeX != null)
			{
				RangeX.Close();
			}
			if (RangeY != null)
			{
				RangeY.Close();
			}
			if (RangeWn != null)
			{
				RangeWn.Close();
			}
			if (CursorWidth != null)
			{
				CursorWidth.Close();
			}
			if (WaveNumber != null)
			{
				WaveNumber.Close();
			}
			if (SelectedDataSignal != null)
			{
				SelectedDataSignal.Close();
			}
			if (ImageView != null)
			{
				ImageView.Close();
			}
			if (AfmSettings != null)
			{
				AfmSettings.Close();
			}
			if (LaserSettings != null)
			{
				LaserSettings.Close();
			}
		}

		/// <summary>
		/// Flushes seven wrappers without null checks. ImageView, AfmSettings and LaserSettings are
		/// closed in CloseAttributes but not flushed here.
		/// </summary>
		protected void FlushAttributes()
		{
			Type.Flush();
			RangeX.Flush();
			RangeY.Flush();
			RangeWn.Flush();
			CursorWidth.Flush();
			WaveNumber.Flush();
			SelectedDataSignal.Flush();
		}
	}
}
