/*
 * Holds the settings for an IR6455 instrument and maps them to and from XML through XmlSerializer
 * attributes. Plain fields and properties carry the stored values. XmlIgnore properties turn
 * stored strings, indices and legacy enums into typed values, and some of them also write back.
 * Public bool members named after another member plus "Specified" follow the XmlSerializer
 * convention: they decide whether that element is written, so zero, blank or unset values are left
 * out of the saved file. Nested definition and list classes pair display names with enum values
 * for selection lists, and their static Get methods look an entry up by its value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia;
using Lorvovia.Metric;
using AnalysisStudio;
using AnalysisStudio.AFM;

namespace Lorvovia.Config
{
public class ConfigFileIR6455 : ConfigFile<ConfigFileIR6455>
{
public enum SteeringSet { M13M14, M20M30, MOVETIP, OAPXY, OAPXY2 }
public enum Z_DRIVE { TIP, SAMPLE }
public enum TAPPING_ROUTE { TIP, SAMPLE }
public enum DGMODE { DEFAULT, ON, OFF }
/// <summary>
/// The last three names are aliases that share numeric values with External, None and Trig2, so a
/// comparison such as LaserPulse.Trig2 == source is also true for BufferedTtlPulse.
/// </summary>
public enum LaserPulse { External, Trig2, Dac5, None, EXTERNAL_PULSE = External, UNCONFIGURED = None, BufferedTtlPulse = Trig2 }
public enum AC_DRIVE { DISABLED, HSDAC1, HSDAC2 }


/// <summary>
/// Default name returned by GetFilename. A FileName element read from XML replaces it.
/// </summary>
private string m_fileName = "IR6455.config";

[XmlElement("FileName")]
[System.ComponentModel.Browsable(false)]
public string FileName {
	get { return m_fileName; }
	set { m_fileName = value; }
}


/// <summary>
/// Sets defaults for the members that have no field initializer. A later deserialization overwrites
/// any of these that appear in the file. KPFMSettings, MeshAttenuator, PulseEOF, PulseEOL,
/// AFMIRAmpOut and dacConfigs are not set here, so they start as null.
/// </summary>
public ConfigFileIR6455() {

	TriggerOut1 = new IR6455TriggerOut();

	OptimizeSteeringSet = SteeringSet.M13M14;
	LaserPulseSource = LaserPulse.External;

	Trig2LaserPulseWidthEnabled = true;
	Trig2LaserPulseDelayUS = 200;
	Trig2LaserPulseHoldUS = 100;
	Trig2LaserPulseRestUS = 500;
	Trig2LaserPulseWarnThresholdHz = 5000;

	LowPass = new LowPassFilter();

	// The spectrum and imaging tune settings share the 30 to 300 kHz range, the 20 kHz window and
	// the 20 points. Only the duration differs: 0.2 s here and 0.02 s for imaging.
	PulseRateTuneSpectrumParameters = new AutoTuneParameters{
		AutoRetuneEnabled = false,
		Duration = TimeSpan.FromSeconds(0.2),
		FrequencyMax = new DataValue("300 kHz", 0, double.PositiveInfinity),
		FrequencyMin = new DataValue("30 kHz", 0, double.PositiveInfinity),
		FrequencyMultiplier = 1,
		NumPoints = 20,
		ThresholdDataSignal = "amplitude1",
		ThresholdValue = 0,
		WindowWidth = new DataValue("20 kHz", 0, double.PositiveInfinity),
	};

	PulseRateTuneImagingParameters = new AutoTuneParameters{
		AutoRetuneEnabled = false,
		Duration = TimeSpan.FromSeconds(0.02),
		FrequencyMax = new DataValue("300 kHz", 0, double.PositiveInfinity),
		FrequencyMin = new DataValue("30 kHz", 0, double.PositiveInfinity),
		FrequencyMultiplier = 1,
		NumPoints = 20,
		ThresholdDataSignal = "amplitude1",
		ThresholdValue = 0,
		WindowWidth = new DataValue("20 kHz", 0, double.PositiveInfinity),
	};
}

public override string GetFilename() { return m_fileName; }


/// <summary>
/// These backing fields are created up front, so the matching properties return non-null objects
/// unless a caller or the file assigns null.
/// </summary>
private IR6455HSInput m_hsInput1 = new IR6455HSInput();
private IR6455HSInput m_hsInput2 = new IR6455HSInput();
private IR6455HSInput m_hsInput3 = new IR6455HSInput();
private IR6455PowerMeter m_powerMeter = new IR6455PowerMeter();
private IR6455ZPiezo m_piezo = new IR6455ZPiezo();
private IR6455ScanStage m_scanStage = new IR6455ScanStage();

[XmlElement("DeviceID")]
public string strDeviceId = string.Empty;
[XmlElement("TestMode")]
public bool TestMode;
[XmlElement("DGMode")]
public Lorvovia.IRLaserCtrl.DGMode DGMode;
[XmlElement("BeamPathAntibacklash")]
public bool BeamPathAntiBacklashEnabled = true;
[XmlElement("BlockBeamPathOnLaserStop")]
public bool BlockBeamPath = true;
[XmlElement("AutoLaserTest")]
public bool LaserHealthTestEnabled = true;
[XmlElement("LaserHealthTestThreshold")]
public double MinimumHealthyLaserPower = 0.6;
/// <summary>
/// Reads the stored xs:duration text. For example, "PT5S" gives 5 seconds. Blank or unparseable
/// text gives TimeSpan.Zero instead of an exception. The setter formats the value back into the
/// string field.
/// </summary>
[XmlIgnore]
public TimeSpan LaserHealthTestDelay
{
	get
	{
		try { return string.IsNullOrWhiteSpace(LaserHealthTestDelayString) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(LaserHealthTestDelayString); }
		catch { return TimeSpan.Zero; }
	}
	set
	{
		try { LaserHealthTestDelayString = XmlConvert.ToString(value); }
		catch { LaserHealthTestDelayString = null; }
	}
}
/// <summary>
/// This is the value actually serialized. Code should use LaserHealthTestDelay instead of parsing
/// this text itself.
/// </summary>
[XmlElement(DataType = "duration", ElementName = "LaserHealthTestDelay"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
public String LaserHealthTestDelayString;
/// <summary>
/// The delay element is written only when it is set and parses to a positive duration, so a zero
/// delay is left out of the saved file.
/// </summary>
[XmlIgnore]
public bool LaserHealthTestDelayStringSpecified { get { return LaserHealthTestDelayString != null && LaserHealthTestDelay > TimeSpan.Zero; } }
[XmlElement("LaserTestWavenumbers")]
public double[] LaserTestWavenumbers = new [] { 1600.0, 3000.0 };
[XmlElement("SampleSize")]
public int SampleSize = 4096;
[XmlElement("SampleRate")]
public string SampleRate = "12.5 Mhz";
[XmlElement("BackgroundSampleRate")]
public string BackgroundSampleRate = "12.5 Mhz";
[XmlElement("Delay")]
public double Delay = 120; // usec
[XmlElement("SettleTime")]
public double SettleTime = 200; // usec
[XmlElement("BackgroundDelay")]
public double BackgroundDelay = 100; // usec
[XmlElement("MotorTestDelay")]
public double MotorHomeTestDelay = 750; // usec
[XmlElement("EnableRingFFT")]
public bool EnableRingFFT = true;
[XmlElement("NumberOfPreRings")]
public int NumberOfPreRings = 4;
[XmlElement("WaitForMotors")]
public bool WaitForMotors = true;
[XmlElement("EnablePolarizingAttenuator")]
public bool EnablePolarizingAttenuator = true;

[XmlElement("LockinDelayRegister")]
public int LockinDelayRegister = 27;

[XmlElement("AlignmentLaserEnabled")]
public bool EnableAlignmentLaser = true;
[XmlElement("AlignmentLaserTimeout")]
public double AlignLaserTimeout = 30; // sec
/// <summary>
/// Converts seconds to whole milliseconds and truncates. The default of 30 s gives 30000, and
/// 0.0015 s gives 1.
/// </summary>
[XmlIgnore]
public int AlignLaserTimeoutMsec { get { return (int)(1000 * AlignLaserTimeout); } }

[XmlElement("ACDriveTapping")]
public AC_DRIVE ACDriveTapping = AC_DRIVE.HSDAC1;
[XmlElement("ACDriveLCR")]
public AC_DRIVE ACDriveLCR = AC_DRIVE.HSDAC2;
[XmlElement("ACDriveForceMod")]
public AC_DRIVE ACDriveForceMod = AC_DRIVE.HSDAC1;
[XmlElement("ACDriveAux")]
public AC_DRIVE ACDriveAux = AC_DRIVE.HSDAC2;

/// <summary>
/// An immutable pair of a display name and a drive value. ToString falls back to the enum name when
/// the display name is blank.
/// </summary>
public class ACDriveDefinition
{
	public ACDriveDefinition(string userName, AC_DRIVE drive) {
		m_userName = userName;
		m_drive = drive;
	}

	public override string ToString() {
		return string.IsNullOrWhiteSpace(m_userName) ? m_drive.ToString() : m_userName;
	}

	private string m_userName;
	public string UserName { get { return m_userName; } }

	private AC_DRIVE m_drive = AC_DRIVE.HSDAC1;
	public AC_DRIVE Drive { get { return m_drive; } }
}

public class ACDriveList
{
	/// <summary>
	/// First throws InvalidOperationException when no entry matches. Every defined AC_DRIVE member
	/// is present in Items, so only values cast from out-of-range integers fail.
	/// </summary>
	public static ACDriveDefinition Get(AC_DRIVE drive) {
		return Items.First(v => drive == v.Drive);
	}
	public static readonly IEnumerable<ACDriveDefinition> Items = new [] {
		new ACDriveDefinition("<Disabled>", AC_DRIVE.DISABLED),
		new ACDriveDefinition("Out 1", AC_DRIVE.HSDAC1),
		new ACDriveDefinition("Out 2", AC_DRIVE.HSDAC2),
	};
}

/// <summary>
/// The stored index is zero-based and the enum is offset by one. RingInputIndex 0 maps to HSInput
/// value 1.
/// </summary>
[XmlIgnore]
public Ir6455Usb.HSInput RingInput { get { return (Ir6455Usb.HSInput)(RingInputIndex + 1); } }
[XmlElement("RingInput")]
public int RingInputIndex;

[XmlElement("EnableXAxisFocusCorrection")]
public bool UseFocusAxisCorrection;

[XmlIgnore]
public LOCKIN_INPUT LockinInput1;
[XmlIgnore]
public LOCKIN_REF LockinRef1;

[XmlIgnore]
public bool LockinLowPassEnabled1 = true;

[XmlElement("Lockin1TimeConstant")]
public double LockinTimeConstant1 = 0.01; // sec

[XmlElement("Lockin1TcAutoDivisor")]
public double Lockin1TcAutoDivisor = 4.61; // x times nominal lockin TC, based on DTFT window length found via empirical measurements

[XmlElement("Lockin1TcMode")]
public LockinTcMode LockinTcMode1;

[XmlElement("Lockin2Input")]
public LOCKIN_INPUT LockinInput2 = LOCKIN_INPUT.LATERAL;
[XmlElement("Lockin2FreqModeAssociations")]
public Lockin2FreqModeCoordinator.Configuration Lockin2FreqModeAssociations { get; set; } = new Lockin2FreqModeCoordinator.Configuration();
[XmlElement("Lockin2Ref")]
public LEGACY_LOCKIN_REF LegacyLockinRef2;
[XmlElement("Lockin2RefMultiplier")]
[System.ComponentModel.Browsable(false)]
public double __LockinRefMultiplier2 = 1; // frequency doubler ratio

[XmlElement("Lockin2LowPassEnabled")]
public bool LockinLowPassEnabled2 = true;

[XmlElement("Lockin2TimeConstant")]
public double LockinTimeConstant2 = 0.01; // sec

[XmlElement("Lockin2TcAutoDivisor")]
public double Lockin2TcAutoDivisor = 4.61; // x times nominal lockin TC, based on DTFT window length found via empirical measurements

[XmlElement("Lockin2TcMode")]
public LockinTcMode LockinTcMode2;

[XmlElement("CAFMHighGainScalar")]
public double CAFMHighGainScalar = 1; // dimensionless

[XmlElement("ZDriveRoutingControl")]
public string zDriveRoutingStr = "disable";
/// <summary>
/// A blank or null routing string suppresses the element on save, and it reads as disabled.
/// </summary>
[XmlIgnore]
public bool zDriveRoutingStrSpecified { get { return !string.IsNullOrWhiteSpace(zDriveRoutingStr); } }
/// <summary>
/// The text is compared after lowercasing, so "Yes", "ENABLED" and "1" all give true. Text that
/// matches neither list, such as "on", throws ArgumentOutOfRangeException. A caller that reads this
/// while loading must be ready for that exception.
/// </summary>
[XmlIgnore]
public bool EnableZDriveRoutingControl
{
	get {

		if (zDriveRoutingStrSpecified) {
			string[] enable_strings = { "true", "enable", "enabled", "yes", "1" };
			string[] disable_strings = { "false", "disable", "disabled", "no", "0" };
			var zDrsl = zDriveRoutingStr.ToLower();
			if (enable_strings.Contains(zDrsl)) {
				return true;
			} else if (disable_strings.Contains(zDrsl)) {
				return false;
			} else {
				throw new ArgumentOutOfRangeException("Enable Z-Drive Routing", zDriveRoutingStr, "Unable to interpret specified string.  Try 'true' or 'false'.");
			}
		} else {
			return false;
		}
	}
}

[XmlElement("MirrorAbsorptionScaleFactor")]
public double MirrorAbsorptionScaleFactor = 0.5;

[XmlElement("EnableRotaryPolarizer")]
public bool EnableRotaryPolarizer;

#region Laser Power Mesh Attenuator Support

[XmlElement("EnableMeshAttenuator")]
public bool EnableMeshAttenuator;
[XmlElement("MeshAttenuator")]
public MeshAttenuatorDescriptor MeshAttenuator { get; set; }

/// <summary>
/// The event is static, so it is shared by every ConfigFileIR6455 instance, and a handler sees no
/// information about which configuration changed.
/// </summary>
public static event Action MeshAttenuatorDescriptorChanged;

/// <summary>
/// Raises the shared event. Any exception from a handler is caught and discarded, so the caller
/// never sees it, but the handlers after the one that threw are not run.
/// </summary>
public void MeshAttenuatorDescriptorChangedNotify() {
	try { if (MeshAttenuatorDescriptorChanged != null) MeshAttenuatorDescriptorChanged(); }
	catch {}
}

#endregion

[XmlElement("HSInput1")]
public IR6455HSInput HSInput1 { get { return m_hsInput1; } set { m_hsInput1 = value; } }
[XmlElement("HSInput2")]
public IR6455HSInput HSInput2 { get { return m_hsInput2; } set { m_hsInput2 = value; } }
[XmlElement("HSInput3")]
public IR6455HSInput HSInput3 { get { return m_hsInput3; } set { m_hsInput3 = value; } }
[XmlElement("PowerMeter")]
public IR6455PowerMeter PowerMeter { get { return m_powerMeter; } set { m_powerMeter = value; } }
[XmlElement("OptimizeSteeringMirrors")]
public SteeringSet OptimizeSteeringSet { get; set; }

[XmlElement("EnableIRPowerAcquisition")]
public bool EnableIRPowerAcq;

[XmlElement("IntegratedLCRRelay")]
public bool IntegratedLCRRelay;
/// <summary>
/// With IntegratedLCRRelay set, the requested state is inverted: ToLCRSwitch(true) returns false.
/// Without it, the request passes through unchanged.
/// </summary>
public bool ToLCRSwitch(bool bOn) { return IntegratedLCRRelay ? !bOn : bOn; }

[XmlElement("ZPiezo")]
public IR6455ZPiezo ZPiezo { get { return m_piezo; } set { m_piezo = value; } }
[XmlElement("ScanStage")]
public IR6455ScanStage ScanStage { get { return m_scanStage; } set { m_scanStage = value; } }

/// <summary>
/// Both members below parse SampleRate again on every call. HSSampleRate casts the resulting index
/// straight to the enum.
/// </summary>
public int SampleRateIndex() { return SampleRateIndex(SampleRate); }
public Ir6455Usb.HSSampleRate HSSampleRate { get { return (Ir6455Usb.HSSampleRate)SampleRateIndex(); } }
public double SampleRateValue() { return SampleRateValue(SampleRate); }

[XmlElement("LowPassFilter")]
public LowPassFilter LowPass { get; set; }

[XmlElement("TriggerOut1")]
public IR6455TriggerOut TriggerOut1 { get; set; }
[XmlElement("Trig1DelayedLaserPulseEnabled")]
public bool Trig1DelayedLaserPulseEnabled { get; set; }
/// <summary>
/// The delayed trigger-1 pulse elements are written only while the laser pulse source is Trig2 and
/// the delayed pulse is enabled. Otherwise both elements are left out of the saved file.
/// </summary>
[XmlIgnore]
public bool Trig1DelayedLaserPulseEnabledSpecified { get { return Trig2LaserPulseEnabled && Trig1DelayedLaserPulseEnabled; } }
[XmlElement("Trig1DelayedLaserPulseDelayUS")]
public double Trig1DelayedLaserPulseDelayUS { get; set; }
[XmlIgnore]
public bool Trig1DelayedLaserPulseDelayUSSpecified { get { return Trig1DelayedLaserPulseEnabledSpecified; } }


[XmlElement("PulseEOF")]
public IR6455TTLOut PulseEOF { get; set; }
[XmlElement("PulseEOL")]
public IR6455TTLOut PulseEOL { get; set; }
[XmlElement("AFMIRAmp")]
public IR6455DACOut AFMIRAmpOut { get; set; }

/// <summary>
/// Reading gives true only for the Minimum mode. Assigning true forces Minimum, and assigning false
/// leaves the mode unchanged. The Specified member always returns false, so this legacy element is
/// accepted on load but never written.
/// </summary>
[XmlElement("Lockin1AutoTC")]
public bool LockinAutoTimeConstant1 { get { return LockinTcMode.Minimum == LockinTcMode1; } set { if (value) LockinTcMode1 = LockinTcMode.Minimum; } }
[XmlIgnore]
public bool LockinAutoTimeConstant1Specified { get { return false; } }

/// <summary>
/// A view over the serialized legacy enum. Values with no match on either side fall back to FREQ1
/// through the Convert defaults.
/// </summary>
[XmlIgnore]
public LOCKIN_REF LockinRef2 { get { return Convert(LegacyLockinRef2); } set { LegacyLockinRef2 = Convert(value); } }
/// <summary>
/// The getter rounds the stored double and clamps it to 1..2048 (0x800). For example, 2.6 gives 3,
/// 0 gives 1 and 5000 gives 2048. Math.Round rounds a midpoint to even, so 2.5 gives 2. The setter
/// applies the same clamp before storing.
/// </summary>
[XmlIgnore]
public int LockinRefMultiplier2 { get { return (int)Math.Min(0x800, Math.Max(1, Math.Round(__LockinRefMultiplier2))); } set { __LockinRefMultiplier2 = Math.Min(0x800, Math.Max(1, value)); } }

[XmlElement("Lockin2AutoTC")]
public bool LockinAutoTimeConstant2 { get { return LockinTcMode.Minimum == LockinTcMode2; } set { if (value) LockinTcMode2 = LockinTcMode.Minimum; } }
[XmlIgnore]
public bool LockinAutoTimeConstant2Specified { get { return false; } }

[XmlElement("ConductiveAFM")]
public bool EnableConductiveAFM;
[XmlElement("CAFMGainTTL")]
public int CAFMGainBit;
/// <summary>
/// A gain bit of zero or below is treated as unset and omitted on save. Sample_Z_Bit follows the
/// same rule below.
/// </summary>
[XmlIgnore]
public bool CAFMGainBitSpecified { get { return CAFMGainBit > 0; } }

[XmlElement("CAFMAlwaysVisible")]
public bool CAFMAlwaysVisible;

[XmlElement("KPFM")]
public KPFMParameters KPFMSettings;

[XmlElement("SampleZDrive")]
public bool UseSampleZRouting;

[XmlElement("ZDriveTTL")]
public int Sample_Z_Bit;
[XmlIgnore]
public bool Sample_Z_BitSpecified { get { return Sample_Z_Bit > 0; } }

[XmlElement("EnableSampleAC")]
public bool EnableSampleACDrive;
/// <summary>
/// This element is written only when it is true, so a false value is absent from the saved file and
/// reads back as the default false.
/// </summary>
[XmlIgnore]
public bool EnableSampleACDriveSpecified { get { return EnableSampleACDrive; } }

[XmlElement("PulseRateTune")]
public AutoTuneParameters PulseRateTuneSpectrumParameters;
[XmlElement("PulseRateTuneImaging")]
public AutoTuneParameters PulseRateTuneImagingParameters;

[XmlArray("DAC"), XmlArrayItem("config")]
public DACConfig[] dacConfigs { get; set; }

[XmlIgnore]
public bool HasDeviceId { get { return !string.IsNullOrWhiteSpace(strDeviceId); } }
/// <summary>
/// Throws a plain Exception that quotes the stored text when it is not an integer. For example,
/// "12a" or an empty string both throw, so callers should check HasDeviceId first.
/// </summary>
[XmlIgnore]
public int DeviceId { get { int _; if (int.TryParse(strDeviceId, out _)) { return _; } else { throw new Exception(string.Format("Device ID field is not correctly formatted: '{0}'", strDeviceId ?? "<null>")); } } }

public class BitShifterDefinition
{
	[XmlElement("BitCount")]
	public int NumBits = 8;

	[XmlElement("DefaultValues")]
	public ulong DefaultValues = 0;

	/// <summary>
	/// The default mask has the low 32 bits set.
	/// </summary>
	[XmlElement("DefaultMask")]
	public ulong DefaultMask = 0xFFFFFFFF;

}
[XmlElement("BitShifter")]
public BitShifterDefinition BitShiftDef = new BitShifterDefinition();

[XmlIgnore]
public double[] AnalogPulseCoefficients { get; set; }
[XmlElement("LaserPulseAnalogCoefficients")]
public string AnalogPulseCoefficientsStr {
	// Joins the coefficients with single spaces in invariant culture. For example, {1.5, -2}
	// becomes "1.5 -2". A null or empty array gives null.
	get {
		if (AnalogPulseCoefficients != null && AnalogPulseCoefficients.Length > 0) {
			string _ = string.Empty;
			foreach (var val in AnalogPulseCoefficients) {
				if (!string.IsNullOrEmpty(_)) _ += " ";
				_ += val.ToString(CultureInfo.InvariantCulture);
			}
			return _;
		}
		return null;
	}
	// Accepts spaces, commas, semicolons, tabs and line breaks as separators, and empty pieces are
	// skipped. For example, "1.5, 2;3" gives {1.5, 2, 3}. Text with no numbers gives null. A piece
	// that is not a number makes double.Parse throw FormatException.
	set {
		double[] _ = null;
		if (!string.IsNullOrWhiteSpace(value)) {
			var list = new List<double>();
			var parts = value.Split(new[] { ' ', ',', ';', '\t', '\r', '\n' });
			foreach (var part in parts) {
				if (!string.IsNullOrWhiteSpace(part)) {
					list.Add(double.Parse(part, CultureInfo.InvariantCulture));
				}
			}
			if (list.Count > 0) {
				_ = list.ToArray();
			}
		}
		AnalogPulseCoefficients = _;
	}
}
[XmlIgnore]
public bool AnalogPulseCoefficientStrSpecified { get { return AnalogPulseCoefficients != null; } }


[XmlElement("LaserPulseSource")]
public LaserPulse LaserPulseSource { get; set; }

/// <summary>
/// Writing to this overwrites LaserPulseSource: true selects Trig2 and false selects External, even
/// if the source was Dac5. The Specified member returns false, so this element is only ever read,
/// never written.
/// </summary>
[XmlElement("Trig2LaserPulseEnabled")]
public bool Trig2LaserPulseEnabled { get { return LaserPulse.Trig2 == LaserPulseSource; } set { LaserPulseSource = value ? LaserPulse.Trig2 : LaserPulse.External; } }
[XmlIgnore]
public bool Trig2LaserPulseEnabledSpecified { get { return false; } }

[XmlElement("Trig2LaserPulseWidthEnabled")]
public bool Trig2LaserPulseWidthEnabled { get; set; }

[XmlElement("Trig2LaserPulseFixedWidth")]
public string strTrig2LaserPulseFixedWidth { get; set; }
/// <summary>
/// Builds a new DataValue on every read. A blank stored string gives 100 ns. Otherwise the stored
/// text is applied to a value created with ns units.
/// </summary>
[XmlIgnore]
public DataValue Trig2LaserPulseFixedWidth
{
	get
	{
		return (string.IsNullOrWhiteSpace(strTrig2LaserPulseFixedWidth) ?
			new DataValue("100 ns") :
			new DataValue("0 ns") { String = strTrig2LaserPulseFixedWidth });
	}
}

[XmlElement("Trig2LaserPulseDelayUS")]
public double Trig2LaserPulseDelayUS { get; set; }
[XmlElement("Trig2LaserPulseHoldUS")]
public double Trig2LaserPulseHoldUS { get; set; }
[XmlElement("Trig2LaserPulseRestUS")]
public double Trig2LaserPulseRestUS { get; set; }
[XmlElement("Trig2LaserPulseWarnThresholdHz")]
public double Trig2LaserPulseWarnThresholdHz { get; set; }

public class LaserPulseSourceDefinition
{
	public LaserPulseSourceDefinition(string username, LaserPulse source) {
		UserName = username;
		Source = source;
	}

	public override string ToString() {
		return string.IsNullOrWhiteSpace(UserName) ? Source.ToString() : UserName;
	}

	public string UserName { get; private set; }
	public LaserPulse Source { get; private set; }
}
public class LaserPulseSourceList
{
	/// <summary>
	/// As with ACDriveList.Get, this throws when no entry matches. Items has no entry for None, so
	/// Get(LaserPulse.None) throws.
	/// </summary>
	public static LaserPulseSourceDefinition Get(LaserPulse source) {
		return Items.First(v => source == v.Source);
	}
	public static readonly IEnumerable<LaserPulseSourceDefinition> Items = new [] {
		new LaserPulseSourceDefinition("External", LaserPulse.External),
		new LaserPulseSourceDefinition("Trigger 2", LaserPulse.Trig2),
		new LaserPulseSourceDefinition("DAC 5", LaserPulse.Dac5),
	};
}

public class TappingRouteDefinition
{
	public TappingRouteDefinition(string userName, TAPPING_ROUTE route) {
		UserName = userName;
		Route = route;
	}

	public override string ToString() {
		return string.IsNullOrWhiteSpace(UserName) ? Route.ToString() : UserName;
	}

	public string UserName { get; private set; }
	public TAPPING_ROUTE Route { get; private set; }
}
public class TappingRouteList
{
	/// <summary>
	/// Items covers both TAPPING_ROUTE members.
	/// </summary>
	public static TappingRouteDefinition Get(TAPPING_ROUTE route) {
		return Items.First(v => route == v.Route);
	}
	public static readonly IEnumerable<TappingRouteDefinition> Items = new [] {
		new TappingRouteDefinition("Tip", TAPPING_ROUTE.TIP),
		new TappingRouteDefinition("Sample", TAPPING_ROUTE.SAMPLE)
	};
}

public class ZDriveDefinition
{
	public ZDriveDefinition(string userName, Z_DRIVE drive) {
		UserName = userName;
		Drive = drive;
	}

	public override string ToString() {
		return string.IsNullOrWhiteSpace(UserName) ? Drive.ToString() : UserName;
	}

	public string UserName { get; private set; }
	public Z_DRIVE Drive { get; private set; }
}
public class ZDriveRouteList
{
	/// <summary>
	/// Items covers both Z_DRIVE members.
	/// </summary>
	public static ZDriveDefinition Get(Z_DRIVE drive) {
		return Items.First(v => drive == v.Drive);
	}
	public static readonly IEnumerable<ZDriveDefinition> Items = new [] {
		new ZDriveDefinition("Tip", Z_DRIVE.TIP),
		new ZDriveDefinition("Sample", Z_DRIVE.SAMPLE)
	};
}


/// <summary>
/// Defaults to the rising edge of ttl0. A file can replace this object or leave its fields blank,
/// which SafeDefaultTrigger guards against.
/// </summary>
[XmlElement("DefaultTriggerIn")]
public TriggerInSettings defaultTrigger = new TriggerInSettings { strTrigIn = "ttl0", strTrigEdge = "rising" };

/// <summary>
/// Only the raw strings are serialized. TrigIn and TrigEdge reparse them through the
/// ConfigFileHardware helpers on each read.
/// </summary>
public class TriggerInSettings
{
	[XmlElement("Trigger")]
	public string strTrigIn;
	[XmlIgnore]
	public AnalysisStudio.AFM.TriggerIn TrigIn { get { return ConfigFile<ConfigFileHardware>.ParseTrigger(strTrigIn); } }

	[XmlElement("TriggerEdge")]
	public string strTrigEdge;
	[XmlIgnore]
	public AnalysisStudio.AFM.TTLEdge TrigEdge { get { return ConfigFile<ConfigFileHardware>.ParseEdge(strTrigEdge); } }
}
/// <summary>
/// Fills blank trigger or edge strings with ttl0 and rising. When defaultTrigger exists, the fill
/// is written into that same object, so the filled values persist and are saved next time. When
/// defaultTrigger is null, a fresh object is returned and defaultTrigger stays null.
/// </summary>
[XmlIgnore]
public TriggerInSettings SafeDefaultTrigger { get { var _ = defaultTrigger ?? new TriggerInSettings { strTrigIn = "ttl0", strTrigEdge = "rising" }; if (string.IsNullOrWhiteSpace(_.strTrigIn)) _.strTrigIn = "ttl0"; if (string.IsNullOrWhiteSpace(_.strTrigEdge)) _.strTrigEdge = "rising"; return _; } }

/// <summary>
/// Maps between the legacy and current lock-in reference enums. The default label sits on the FREQ1
/// case, so unlisted values become FREQ1 in both directions.
/// </summary>
internal LOCKIN_REF Convert(LEGACY_LOCKIN_REF obj) {
	switch (obj) {
		case LEGACY_LOCKIN_REF.FREQ1: default: return LOCKIN_REF.FREQ1;
		case LEGACY_LOCKIN_REF.FREQ2: return LOCKIN_REF.FREQ2;
		case LEGACY_LOCKIN_REF.TRIG2: return LOCKIN_REF.TRIG2;
	}
}

internal LEGACY_LOCKIN_REF Convert(LOCKIN_REF obj) {
	switch (obj) {
		case LOCKIN_REF.FREQ1: default: return LEGACY_LOCKIN_REF.FREQ1;
		case LOCKIN_REF.FREQ2: return LEGACY_LOCKIN_REF.FREQ2;
		case LOCKIN_REF.TRIG2: return LEGACY_LOCKIN_REF.TRIG2;
	}
}

public static int SampleRateIndex(string sampleRateStr) {
	// The text is read as a frequency in Hz and converted to megahertz before the index is
	// computed.
	var v = new DataValue(sampleRateStr, 0, double.PositiveInfinity){Metric=Metric.Metric.Hz,String=sampleRateStr}.ConvertValue(Prefix.mega);
	// Takes log2 of 50 MHz divided by the rate and rounds it by adding 0.5 and truncating. For
	// example, 12.5 MHz gives log2(4) = 2, so index 2. 50 MHz gives 0, and 6.25 MHz gives 3.
	var log2 = (int)(0.5 + Math.Log(50/v, 2));
	var count = UtilityLockin.ValidSampleRates.Length;
	// Clamps the result to 0 through ValidSampleRates.Length, so rates above 50 MHz give 0.
	return Math.Max(0, Math.Min(count, log2));
}

/// <summary>
/// Parses the same text as SampleRateIndex and returns the DataValue's numeric value without
/// rounding it to a table entry.
/// </summary>
public static double SampleRateValue(string sampleRateStr) {
	return new DataValue(sampleRateStr, 0, double.PositiveInfinity){Metric=Metric.Metric.Hz,String=sampleRateStr}.Value;
}
}
} // end namespace Lorvovia.Config
