/*
 * Represents one spectrum measurement as an HDF5 group holding a fixed point count, a list of
 * spectrum channels and acquisition settings for wavenumber range, sampling, background, laser,
 * stage and display. Three settings, Attenuation, BeamShapeFactor and
 * RotaryPolarizerMotorPosition, are float dataset wrappers rather than scalar attributes. Channels
 * are created inside this group with the measurement's length. Close tears the channels down
 * before the group's own attributes and handle.
 */
namespace Lorvovia.HDF5
{
	using System.Collections.Generic;

	public partial class MeasurementSpectra : GroupHdf
	{
		public AttributeString Label;

		public AttributeDouble StartWaveNumber;

		public AttributeDouble EndWaveNumber;

		public AttributeDouble OffsetWaveNumber;

		public AttributeInt DataPoints;

		public AttributeInt SampleSize;

		public AttributeDouble SampleRate;

		public AttributeInt CoAverages;

		public AttributePosition Location;

		public AttributeString BackgroundID;

		public AttributeString BackgroundFileName;

		public AttributeString BackgroundOption;

		/// <summary>
		/// A float dataset wrapper rather than a scalar attribute, closed and flushed together with
		/// the attributes.
		/// </summary>
		public DatasetFloat Attenuation;

		public DatasetFloat BeamShapeFactor;

		public DatasetFloat RotaryPolarizerMotorPosition;

		public AttributeString TimeStamp;

		public AttributeBool Visible;

		public AttributeDouble PeakZero;

		public AttributeDouble PeakIZero;

		public AttributeDouble DigitalGain;

		public AttributeBool BandPassEnabled;

		public AttributeBool PowerMaximizerEnabled;

		public AttributeDouble Polarization;

		public AttributeDouble PulseRate;

		public AttributeDouble DutyCycle;

		public AttributeDouble OAPFocusPos;

		public AttributeDouble StageZPos;

		public AttributeString ProbePower;

		public AttributeString DetectorGain;

		public AttributeInt ZIndex;

		/// <summary>
		/// Point count for every channel, set once in the constructor and passed to each channel's
		/// Create.
		/// </summary>
		private ulong m_len;

		private List<ChannelSpectra> m_lstChannels;

		public MeasurementSpectra(string name, ulong Len)
			: base(name)
		{
			m_len = Len;
			m_lstChannels = new List<ChannelSpectra>();
		}

		/// <summary>
		/// Delegates to the base creation. AddChannel passes m_hGroup as the parent, so the group
		/// must be created before channels are added.
		/// </summary>
		public override long Create(long fileID)
		{
			return (base.Create(fileID));
		}

		/// <summary>
		/// Channels are closed and the list cleared before base.Close, so their datasets are
		/// released while the group handle is still open.
		/// </summary>
		public override void Close()
		{
			foreach (ChannelSpectra lstChannel in m_lstChannels)
			{
				lstChannel.Close();
			}
			m_lstChannels.Clear();
			base.Close();
		}

		public ChannelSpectra GetChannel(long hid)
		{
			foreach (ChannelSpectra lstChannel in m_lstChannels)
			{
				if (lstChannel.HID == hid)
				{
					return lstChannel;
				}
			}
			return null;
		}

		/// <summary>
		/// The channel is created with this measurement's length and kept only when its Create
		/// returns a handle other than -1; a channel that fails is not added.
		/// </summary>
		public void AddChannel(ChannelSpectra chan)
		{
			if (chan.Create(m_hGroup, m_len) != -1L)
			{
				m_lstChannels.Add(chan);
			}
		}

		/// <summary>
		/// Closes the channel even if it is not in the list; in that case List.Remove returns false
		/// and the list is unchanged.
		/// </summary>
		public void RemoveChannel(ChannelSpectra chan)
		{
			chan.Close();
			m_lstChannels.Remove(chan);
		}

		public ulong Size
		{
			get
			{
				return m_len;
			}
		}

		public List<ChannelSpectra> Channels
		{
			get
			{
				return m_lstChannels;
			}
		}

		/// <summary>
		/// Base attributes close first, then each wrapper and dataset of this class, skipping any
		/// that are null. Locals are reused per wrapper type.
		/// </summary>
		protected override void CloseAttributes()
		{
			base.CloseAttributes();
			AttributeString label = Label;
			if (label != null)
			{
				label.Close();
			}
			AttributeDouble attributeDouble = StartWaveNumber;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = EndWaveNumber;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = OffsetWaveNumber;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			AttributeInt attributeInt = DataPoints;
			if (attributeInt != null)
			{
				attributeInt.Close();
			}
			attributeInt = SampleSize;
			if (attributeInt != null)
			{
				attributeInt.Close();
			}
			attributeDouble = SampleRate;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeInt = CoAverages;
			if (attributeInt != null)
			{
				attributeInt.Close();
			}
			AttributePosition location = Location;
			if (location != null)
			{
				location.Close();
			}
			label = BackgroundID;
			if (label != null)
			{
				label.Close();
			}
			label = BackgroundFileName;
			if (label != null)
			{
				label.Close();
			}
			label = BackgroundOption;
			if (label != null)
			{
				label.Close();
			}
			DatasetFloat attenuation = Attenuation;
			if (attenuation != null)
			{
				attenuation.Close();
			}
			attenuation = BeamShapeFactor;
			if (attenuation != null)
			{
				attenuation.Close();
			}
			attenuation = RotaryPolarizerMotorPosition;
			if (attenuation != null)
			{
				attenuation.Close();
			}
			label = TimeStamp;
			if (label != null)
			{
				label.Close();
			}
			AttributeBool visible = Visible;
			if (visible != null)
			{
				visible.Close();
			}
			attributeDouble = PeakZero;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = PeakIZero;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = DigitalGain;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			visible = BandPassEnabled;
			if (visible != null)
			{
				visible.Close();
			}
			visible = PowerMaximizerEnabled;
			if (visible != null)
			{
				visible.Close();
			}
			attributeDouble = Polarization;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = PulseRate;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = DutyCycle;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = OAPFocusPos;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			attributeDouble = StageZPos;
			if (attributeDouble != null)
			{
				attributeDouble.Close();
			}
			label = ProbePower;
			if (label != null)
			{
				label.Close();
			}
			label = DetectorGain;
			if (label != null)
			{
				label.Close();
			}
			attributeInt = ZIndex;
			if (attributeInt != null)
			{
				attributeInt.Close();
			}
		}

		/// <summary>
		/// Flushes all thirty members after the base with no null checks, so a missing one throws
		/// and leaves the rest unflushed. For the three datasets, Flush only flushes their type
		/// attribute.
		/// </summary>
		protected override void FlushAttributes()
		{
			base.FlushAttributes();
			Label.Flush();
			StartWaveNumber.Flush();
			EndWaveNumber.Flush();
			OffsetWaveNumber.Flush();
			DataPoints.Flush();
			SampleSize.Flush();
			SampleRate.Flush();
			CoAverages.Flush();
			Location.Flush();
			BackgroundID.Flush();
			BackgroundFileName.Flush();
			BackgroundOption.Flush();
			Attenuation.Flush();
			BeamShapeFactor.Flush();
			RotaryPolarizerMotorPosition.Flush();
			TimeStamp.Flush();
			Visible.Flush();
			PeakZero.Flush();
			PeakIZero.Flush();
			DigitalGain.Flush();
			BandPassEnabled.Flush();
			PowerMaximizerEnabled.Flush();
			Polarization.Flush();
			PulseRate.Flush();
			DutyCycle.Flush();
			OAPFocusPos.Flush();
			StageZPos.Flush();
			ProbePower.Flush();
			DetectorGain.Flush();
			ZIndex.Flush();
		}
	}
}
