/*
 * Maps HDF5 groups onto measurement, view and interferogram classes and attaches their attributes,
 * composite attributes and small datasets. GroupHdf opens or creates a group, then calls the
 * virtual CreateAttributes, which writes a Type attribute taken from the runtime class name.
 * Subclasses extend that override with their own attribute lists. The measurement constructors
 * then list the group's children and wrap each one in a channel or subgroup object, taking sizes
 * from the first channel only. GroupSnomData and MeasurementHyperSpectral instead open or create
 * their group themselves and write a fixed type string.
 */
using System.Collections.Generic;
using static Lorvovia.HDF5.Native.H5Utility;

namespace Lorvovia.HDF5
{
	/// <summary>The native half of <see cref="GroupHdf"/>: an HDF5 group whose "Type" attribute names its class.</summary>
	public unsafe partial class GroupHdf
	{
		/// <summary>Opens the existing group <paramref name="name"/> of <paramref name="fileID"/> and its attributes.</summary>
		public GroupHdf(long fileID, string name)
		{
			// Only the name is stored before opening; the id returned by H5Gopen2 is then used for
			// every attribute that CreateAttributes opens.
			m_strName = name;
			m_hGroup = H5Gopen2(fileID, name, H5P_DEFAULT);
			// CreateAttributes is virtual and runs inside this base constructor. A derived
			// override therefore executes before the derived constructor body, so it must not rely
			// on fields that body sets, such as the channel lists.
			CreateAttributes();
		}

		/// <summary>Creates the group under <paramref name="fileID"/> and its attributes; returns its id, -1 on failure.</summary>
		public virtual long Create(long fileID)
		{
			m_hGroup = H5Gcreate2(fileID, m_strName, H5P_DEFAULT, H5P_DEFAULT, H5P_DEFAULT);
			// Attributes are opened only when the group was made. On -1 the caller gets -1 back
			// and no attribute object is assigned.
			if (m_hGroup != -1L)
				CreateAttributes();
			return m_hGroup;
		}

		/// <summary>Opens (or creates, with default values) the attributes of the group.</summary>
		protected virtual void CreateAttributes()
		{
			// The type string is the runtime class name, so a MeasurementSpectra group stores
			// "MeasurementSpectra", the same text DocNanoIR.Open passes to Children. Renaming a
			// derived class changes what new files store.
			m_attrType = TypeAttribute(m_hGroup, GetType().Name);
		}
	}

	public unsafe partial class MeasurementSpectra
	{
		/// <summary>Opens the existing measurement <paramref name="name"/> of <paramref name="fileID"/> with its channels.</summary>
		public MeasurementSpectra(long fileID, string name)
			: base(fileID, name)
		{
			m_lstChannels = new List<ChannelSpectra>();
			// This runs after the base constructor, so m_hGroup is already open and the attributes
			// already exist. Each name Children returns for "ChannelSpectra" becomes a channel
			// opened under this group.
			foreach (string chan in Children(m_hGroup, "ChannelSpectra"))
				m_lstChannels.Add(new ChannelSpectra(m_hGroup, chan));
			// The measurement length is copied from the first channel alone; with no channels,
			// m_len is not set here.
			if (m_lstChannels.Count > 0)
				m_len = m_lstChannels[0].Size;
		}

		protected override void CreateAttributes()
		{
			// The base call writes the Type attribute from the class name; every attribute after
			// it is opened on the same group id.
			base.CreateAttributes();
			long h = m_hGroup;
			Label = new AttributeString(h, Name("Label"));
			StartWaveNumber = new AttributeDouble(h, Name("StartWaveNumber"));
			EndWaveNumber = new AttributeDouble(h, Name("EndWaveNumber"));
			OffsetWaveNumber = new AttributeDouble(h, Name("OffsetWaveNumber"));
			DataPoints = new AttributeInt(h, Name("DataPoints"));
			SampleSize = new AttributeInt(h, Name("SampleSize"));
			SampleRate = new AttributeDouble(h, Name("SampleRate"));
			CoAverages = new AttributeInt(h, Name("CoAverages"));
			// Location is a composite: it adds "Location.X", "Location.Y" and "Location.Z" as
			// attributes of this group.
			Location = new AttributePosition(h, Name("Location"));
			BackgroundID = new AttributeString(h, Name("BackgroundID"));
			BackgroundFileName = new AttributeString(h, Name("BackgroundFileName"));
			BackgroundOption = new AttributeString(h, Name("BackgroundOption"));
			// These three are datasets, not attributes, so they take a plain string name. Each is
			// opened only if it already exists and is made on its first Write, sized to the array
			// written.
			Attenuation = new DatasetFloat(h, "Attenuation");
			BeamShapeFactor = new DatasetFloat(h, "BeamShapeFactor");
			RotaryPolarizerMotorPosition = new DatasetFloat(h, "RotaryPolarizerMotorPosition");
			TimeStamp = new AttributeString(h, Name("TimeStamp"));
			Visible = new AttributeBool(h, Name("Visible"));
			PeakZero = new AttributeDouble(h, Name("PeakZero"));
			PeakIZero = new AttributeDouble(h, Name("PeakIZero"));
			DigitalGain = new AttributeDouble(h, Name("DigitalGain"));
			BandPassEnabled = new AttributeBool(h, Name("BandPassEnabled"));
			PowerMaximizerEnabled = new AttributeBool(h, Name("PowerMaximizerEnabled"));
			Polarization = new AttributeDouble(h, Name("Polarization"));
			PulseRate = new AttributeDouble(h, Name("PulseRate"));
			DutyCycle = new AttributeDouble(h, Name("DutyCycle"));
			OAPFocusPos = new AttributeDouble(h, Name("OAPFocusPos"));
			StageZPos = new AttributeDouble(h, Name("StageZPos"));
			ProbePower = new AttributeString(h, Name("ProbePower"));
			DetectorGain = new AttributeString(h, Name("DetectorGain"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	public unsafe partial class MeasurementAfmImage
	{
		/// <summary>Opens the existing AFM image measurement <paramref name="name"/> of <paramref name="fileID"/> with its channels.</summary>
		public MeasurementAfmImage(long fileID, string name)
			: base(fileID, name)
		{
			m_lstChannels = new List<ChannelAfmImage>();
			foreach (string chan in Children(m_hGroup, "ChannelAfmImage"))
				m_lstChannels.Add(new ChannelAfmImage(m_hGroup, chan));
			if (m_lstChannels.Count > 0)
			{
				// Both image sizes come from the first channel only; the other channels are not
				// compared against it.
				m_lenX = m_lstChannels[0].SizeX;
				m_lenY = m_lstChannels[0].SizeY;
			}
		}

		protected override void CreateAttributes()
		{
			base.CreateAttributes();
			long h = m_hGroup;
			// Type simply exposes the attribute the base CreateAttributes stored in m_attrType.
			Type = m_attrType;
			Label = new AttributeString(h, Name("Label"));
			Tags = new AttributeStringCSV(h, Name("Tags"));
			// Position and Rotation each expand into three double attributes on this group,
			// prefixed "Position." and "Rotation.".
			Position = new AttributePosition(h, Name("Position"));
			Rotation = new AttributeRotation(h, Name("Rotation"));
			ImageSizeX = new AttributeDouble(h, Name("ImageSizeX"));
			ImageSizeY = new AttributeDouble(h, Name("ImageSizeY"));
			ResolutionX = new AttributeInt(h, Name("ResolutionX"));
			ResolutionY = new AttributeInt(h, Name("ResolutionY"));
			TimeStamp = new AttributeString(h, Name("TimeStamp"));
			DriftCorrectionX = new AttributeDouble(h, Name("DriftCorrectionX"));
			DriftCorrectionY = new AttributeDouble(h, Name("DriftCorrectionY"));
			Visible = new AttributeBool(h, Name("Visible"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	public unsafe partial class MeasurementSnomSpectra
	{
		/// <summary>Opens the existing s-SNOM measurement <paramref name="name"/> of <paramref name="fileID"/> with its channels and interferograms.</summary>
		public MeasurementSnomSpectra(long fileID, string name)
			: base(fileID, name)
		{
			m_lstChannels = new List<ChannelSnomSpectra>();
			m_lstInterferograms = new List<GroupSnomData>();
			// Two kinds of children live under the same group: ChannelSnomSpectra datasets and
			// GroupSnomData subgroups, each gathered into its own list.
			foreach (string chan in Children(m_hGroup, "ChannelSnomSpectra"))
				m_lstChannels.Add(new ChannelSnomSpectra(m_hGroup, chan));
			foreach (string group in Children(m_hGroup, "GroupSnomData"))
				m_lstInterferograms.Add(new GroupSnomData(m_hGroup, group));
			if (m_lstChannels.Count > 0)
				m_len = m_lstChannels[0].Size;
		}

		protected override void CreateAttributes()
		{
			base.CreateAttributes();
			long h = m_hGroup;
			Type = m_attrType;
			Label = new AttributeString(h, Name("Label"));
			Visible = new AttributeBool(h, Name("Visible"));
			DataPoints = new AttributeInt(h, Name("DataPoints"));
			WavenumberStart = new AttributeDouble(h, Name("WavenumberStart"));
			WavenumberIncr = new AttributeDouble(h, Name("WavenumberIncr"));
			Location = new AttributePosition(h, Name("Location"));
			TimeStamp = new AttributeString(h, Name("TimeStamp"));
			LaserPower = new AttributeDouble(h, Name("LaserPower"));
			RefArmPower = new AttributeDouble(h, Name("RefArmPower"));
			Polarization = new AttributeDouble(h, Name("Polarization"));
			OAPFocusPos = new AttributeDouble(h, Name("OAPFocusPos"));
			DataSources = new AttributeStringCSV(h, Name("DataSources"));
			ZIndex = new AttributeInt(h, Name("ZIndex"));
		}
	}

	public unsafe partial class GroupSnomData
	{
		/// <summary>Opens the existing interferogram group <paramref name="name"/> of <paramref name="hParent"/>.</summary>
		public GroupSnomData(long hParent, string name)
			: this(name)
		{
			// Unlike the GroupHdf-based classes, this class opens its group directly and writes a
			// fixed type string, not one taken from the runtime class.
			m_hGroup = H5Gopen2(hParent, name, H5P_DEFAULT);
			CreateAttributes();
		}

		/// <summary>Creates the group under <paramref name="hParent"/> and its attributes; returns its id, -1 on failure.</summary>
		public long Create(long hParent)
		{
			m_hGroup = H5Gcreate2(hParent, m_strName, H5P_DEFAULT, H5P_DEFAULT, H5P_DEFAULT);
			if (m_hGroup != -1L)
				CreateAttributes();
			return m_hGroup;
		}

		/// <summary>
		/// It is called from this class's constructor and from Create, in both cases after m_hGroup
		/// holds the group id.
		/// </summary>
		protected void CreateAttributes()
		{
			long h = m_hGroup;
			Type = TypeAttribute(h, "GroupSnomData");
			DataSignal = new AttributeString(h, Name("DataSignal"));
			Color = new AttributeString(h, Name("Color"));
			HighPower = new AttributeBool(h, Name("HighPower"));
			Label = new AttributeString(h, Name("Label"));
			LineType = new AttributeString(h, Name("LineType"));
			Offset = new AttributeDouble(h, Name("Offset"));
			Scale = new AttributeDouble(h, Name("Scale"));
			Sens = new AttributeDouble(h, Name("Sens"));
			SensOffset = new AttributeDouble(h, Name("SensOffset"));
			SigDigits = new AttributeDouble(h, Name("SigDigits"));
			Units = new AttributeString(h, Name("Units"));
			AcqPoints = new AttributeDouble(h, Name("AcqPoints"));
			BiDirectional = new AttributeBool(h, Name("BiDirectional"));
			// Data is a float dataset named "Data" inside this group, opened if present and
			// otherwise made on its first Write.
			Data = new DatasetFloat(h, "Data");
			IsBroadBand = new AttributeBool(h, Name("IsBroadBand"));
			SweepEnd = new AttributeDouble(h, Name("SweepEnd"));
			SweepStart = new AttributeDouble(h, Name("SweepStart"));
			SweepTime = new AttributeDouble(h, Name("SweepTime"));
			SweepTimeString = new AttributeString(h, Name("SweepTimeString"));
			SweepUnits = new AttributeString(h, Name("SweepUnits"));
			Wavenumber = new AttributeDouble(h, Name("Wavenumber"));
		}
	}

	public unsafe partial class GroupViewSpectraSettings
	{
		/// <summary>
		/// This attribute list matches GroupViewAFMSettings name for name. The two groups differ
		/// only in the Type string written by the base call, which is each class's own name.
		/// </summary>
		protected override void CreateAttributes()
		{
			base.CreateAttributes();
			long h = m_hGroup;
			Color = new AttributeString(h, Name("Color"));
			DataSignal = new AttributeString(h, Name("DataSignal"));
			Label = new AttributeString(h, Name("Label"));
			Visible = new AttributeBool(h, Name("Visible"));
			ZRange = new AttributeDouble(h, Name("ZRange"));
			ZRangeMax = new AttributeDouble(h, Name("ZRangeMax"));
			ZRangeOffset = new AttributeDouble(h, Name("ZRangeOffset"));
			Contrast = new AttributeDouble(h, Name("Contrast"));
			ZMin = new AttributeDouble(h, Name("ZMin"));
			ZMax = new AttributeDouble(h, Name("ZMax"));
			Offset = new AttributeDouble(h, Name("Offset"));
			DisplayAngle = new AttributeDouble(h, Name("DisplayAngle"));
			AbsoluteCoordinates = new AttributeBool(h, Name("AbsoluteCoordinates"));
			UseInterpolation = new AttributeBool(h, Name("UseInterpolation"));
		}
	}

	public unsafe partial class GroupViewAFMSettings
	{
		protected override void CreateAttributes()
		{
			// Same list as the spectra view; here the base call writes "GroupViewAFMSettings" as
			// the Type.
			base.CreateAttributes();
			long h = m_hGroup;
			Color = new AttributeString(h, Name("Color"));
			DataSignal = new AttributeString(h, Name("DataSignal"));
			Label = new AttributeString(h, Name("Label"));
			Visible = new AttributeBool(h, Name("Visible"));
			ZRange = new AttributeDouble(h, Name("ZRange"));
			ZRangeMax = new AttributeDouble(h, Name("ZRangeMax"));
			ZRangeOffset = new AttributeDouble(h, Name("ZRangeOffset"));
			Contrast = new AttributeDouble(h, Name("Contrast"));
			ZMin = new AttributeDouble(h, Name("ZMin"));
			ZMax = new AttributeDouble(h, Name("ZMax"));
			Offset = new AttributeDouble(h, Name("Offset"));
			DisplayAngle = new AttributeDouble(h, Name("DisplayAngle"));
			AbsoluteCoordinates = new AttributeBool(h, Name("AbsoluteCoordinates"));
			UseInterpolation = new AttributeBool(h, Name("UseInterpolation"));
		}
	}

	public unsafe partial class MeasurementHyperSpectral
	{
		/// <summary>Opens the existing hyperspectral measurement <paramref name="name"/> of <paramref name="fileID"/> with its channels.</summary>
		public MeasurementHyperSpectral(long fileID, string name)
			: this(name, 0, 0, 0)
		{
			// The group is opened here directly, not through GroupHdf. m_lstChannels is only added
			// to below, so the chained constructor must already have created it.
			m_hGroup = H5Gopen2(fileID, name, H5P_DEFAULT);
			// Attributes are opened before the channels are listed, and the three sizes are copied
			// last, from the first channel only.
			CreateAttributes();
			foreach (string chan in Children(m_hGroup, "ChannelHyperSpectral"))
				m_lstChannels.Add(new ChannelHyperSpectral(m_hGroup, chan));
			if (m_lstChannels.Count > 0)
			{
				m_lenX = m_lstChannels[0].SizeX;
				m_lenY = m_lstChannels[0].SizeY;
				m_lenZ = m_lstChannels[0].SizeZ;
			}
		}

		/// <summary>Creates the measurement group under <paramref name="fileID"/> and its attributes; returns its id, -1 on failure.</summary>
		public long Create(long fileID)
		{
			m_hGroup = H5Gcreate2(fileID, m_strName, H5P_DEFAULT, H5P_DEFAULT, H5P_DEFAULT);
			// As in the other Create methods, attributes are opened only when the group id is not
			// -1, and that id is returned as is.
			if (m_hGroup != -1L)
				CreateAttributes();
			return m_hGroup;
		}

		protected void CreateAttributes()
		{
			long h = m_hGroup;
			Type = TypeAttribute(h, "MeasurementHyperSpectral");
			// Each sampled range expands into four attributes, so RangeX, RangeY and RangeWn add
			// twelve in all, such as "RangeWn.Start" and "RangeWn.Increment".
			RangeX = new AttributeSampledRange(h, Name("RangeX"));
			RangeY = new AttributeSampledRange(h, Name("RangeY"));
			RangeWn = new AttributeSampledRange(h, Name("RangeWn"));
			// CursorWidth is a two-part range, stored as "CursorWidth.Min" and "CursorWidth.Max".
			CursorWidth = new AttributeRange(h, Name("CursorWidth"));
			SelectedDataSignal = new AttributeString(h, Name("SelectedDataSignal"));
			WaveNumber = new AttributeDouble(h, Name("WaveNumber"));
			// The three settings composites add ten, fourteen and five attributes. Their distinct
			// prefixes keep shared part names such as ID apart.
			ImageView = new AttributeImageView(h, Name("ImageView"));
			AfmSettings = new AttributeAfmSettings(h, Name("AfmSettings"));
			LaserSettings = new AttributeLaserSettings(h, Name("LaserSettings"));
		}
	}
}
