/*
 * Defines the S-NOM settings as an XML-serializable object graph. ConfigFileSNOM is the root, and
 * its nested setting classes are child elements whose XmlElement and XmlArray names fix the
 * on-disk layout. The root constructor fills defaults for the general, spectrum, optimize,
 * broadband and spectrum-calculation groups; when deserialization starts from a parameterless
 * constructor, those defaults survive for any element the file lacks. Each nested class has a copy
 * constructor that delegates to Copy, a Clone that wraps that constructor, and a typed Equals, so
 * a new field must be added to all three. TimeSpan values are written as hidden duration strings,
 * and several numeric values are stored as strings that are read back through DataValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Lorvovia.Metric;
using Lorvovia.PlugIns.Analysis;

using AnalysisStudio;
using AnalysisStudio.NanoIR;
using static AnalysisStudio.NanoIR.UtilityIROptimizeWPF;
using Lorvovia.Config;

namespace Lorvovia.Config
{
    /// <summary>
    /// Serializable class for configuration file for the S-NOM
    /// </summary>
    public class ConfigFileSNOM : ConfigFile<ConfigFileSNOM>
    {
        /// <summary>
        /// The constructor sets this to snom.config and GetFilename returns it as is, so a FileName
        /// element in a loaded file changes the name this instance reports.
        /// </summary>
        [XmlElement("FileName")]
        public string FileName;

        [XmlElement("KeepRawData")]
        public bool KeepRawData;

        [XmlElement("AutoZeroLockinPhase")]
        public bool AutoZeroLockinPhase;

        /// <summary>
        /// Backing array for the Modes/SNOMMode list. The constructor never fills it, so it stays
        /// null until a file supplies Modes, and the read-only Modes view passes that null through.
        /// </summary>
        [XmlArray("Modes"), XmlArrayItem("SNOMMode")]
        public Configuration[] ModeArray;

        /// <summary>
        /// The constructor does not create this, so it is null unless the InterferometrySettings
        /// element is present in the loaded file.
        /// </summary>
        [XmlElement("InterferometrySettings")]
        public InterferometerySettings InterferometrySettings;

        [XmlElement("Broadband")]
        public BroadbandSettings SettingsBroadband;

        /// <summary>
        /// Backing field for the Background property. It can be null after a load, in which case
        /// Background returns a default instance instead.
        /// </summary>
        [XmlElement("Background")]
        public BackgroundOptions settingsBackground;

        /// <summary>
        /// Null unless the file has a ThermalCompensation element. Its scalar getter throws on a
        /// blank scalar string, so reading it needs both a loaded element and a filled scalar.
        /// </summary>
        [XmlElement("ThermalCompensation")]
        public TemperatureCalibration thermalComp;

        /// <summary>
        /// Replaced whole when the file has an Optimize element, which discards the S-NOM defaults
        /// the constructor applied.
        /// </summary>
        [XmlElement("Optimize")]
        public OptimizeConfig OptimizeConfig;

        /// <summary>
        /// The initializer sets this before the constructor body runs, so an instance created by
        /// the parameterless constructor keeps true when the file has no EditLockinHarmonic
        /// element.
        /// </summary>
        [XmlElement("EditLockinHarmonic")]
        public bool HarmonicEditEnabled = true;

        /// <summary>
        /// Fills only the groups that need working defaults. ModeArray, InterferometrySettings,
        /// settingsBackground, thermalComp, the reference-arm members and DefaultActuatorStates all
        /// stay null here.
        /// </summary>
        public ConfigFileSNOM() 
        {
            FileName = "snom.config";

            // Only OPDOption is set, to Absorption. The other GeneralSettings fields keep their
            // CLR defaults: zero numbers, false flags and null strings.
            General = new GeneralSettings { OPDOption = GeneralSettings.ImagingMode.Absorption};

            // Single-range defaults from 1000 to 1100 with multi-range acquisition off.
            // MultiConfig is null, so SpectrumSettings.Copy and Equals take their null branches
            // for it.
            Spectra = new SpectrumSettings {
                MultiConfig = null,
                EnableMulti = false,
                PointResPrimacy = false,
                Resolution = 2,
                Size = 101,
                StartWavenumber = 1000,
                EndWavenumber = 1100,
                SpectralStepWidth = 200,
                SpectralStepOverlap = 50
            };

            // Serialized through SettleTimeString, where a zero span is written as the duration
            // PT0S.
            SettleTime = TimeSpan.Zero;

            OptimizeConfig = new OptimizeConfig();
            // Runs on the freshly built object, so whatever SetSNOMDefaults assigns replaces the
            // values OptimizeConfig's own constructor set.
            OptimizeConfig.SetSNOMDefaults();

            // BroadbandSettings' constructor already supplies an actuator assignment, a ZPD
            // position string of "0" and imaging-positioning defaults.
            SettingsBroadband = new BroadbandSettings();
            // Its constructor calls InitDefaults, which gives Blackman-Harris apodization, a
            // zero-padding ratio of 2 and a 500 to 5000 wavenumber window.
            SpectrumCalculationParameters = new SnomSpectrumCalculationParameters();
        }

        // Independent files
        public override string GetFilename()
        {
            return FileName;
        }

        // Modes
        public IEnumerable<Configuration> Modes
        {
            get
            {
                // The null-conditional returns null rather than an empty sequence when ModeArray
                // is null, so callers must check for null before enumerating. AsEnumerable wraps
                // the same array without copying it, so later changes to ModeArray show through.
                return ModeArray?.AsEnumerable();
            }
        }

        /// <summary>
        /// Both reference-arm members are plain auto-properties with no default, so they stay null
        /// unless the file provides RefArmAttenuator or RefArmActuators.
        /// </summary>
        [XmlElement("RefArmAttenuator")]
        public MeshAttenuatorDescriptor RefArmAttenuator { get; set; }

        [XmlArray("RefArmActuators"), XmlArrayItem("Actuator")]
        public ActuatorAssignment[] RefArmActuators { get; set; }

        /// <summary>
        /// Never returns null. When settingsBackground is missing, each call builds a new
        /// BackgroundOptions with DefocusOAP false but does not store it, so edits made to that
        /// returned object are not kept and the next call gets another fresh instance.
        /// </summary>
        public BackgroundOptions Background
        {
            get
            {
                BackgroundOptions value = settingsBackground;

                if (value == null)
                {
                    value = new BackgroundOptions {DefocusOAP = false};
                }
                
                return value;
            }
        }

        /// <summary>
        /// No default is assigned, so the list of named reference-arm XY presets is null until
        /// loaded.
        /// </summary>
        [XmlArray("RefArmPresetPositions"), XmlArrayItem("RefXYPosition")]
        public RefXYPosition[] PresetRefXYPositions { get; set; }

        #region Timedspan Xml Serialization 
        /// <summary>
        /// XML form of SettleTime, which is itself XmlIgnore. The getter formats with XmlConvert,
        /// so 2.5 seconds is written as PT2.5S. The Browsable and EditorBrowsable attributes keep
        /// this string out of property grids and IntelliSense.
        /// </summary>
        [XmlElement("SettleTime", DataType = "duration")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public string SettleTimeString
        {
            get
            {
                try
                {
                    return XmlConvert.ToString(SettleTime);
                }
                catch
                {
                    // If formatting throws, the fallback writes a zero duration, so saving always
                    // produces a valid element.
                    return XmlConvert.ToString(TimeSpan.Zero);
                }

            }
            set
            {
                try
                {
                    // Empty or missing text loads as zero. Any other text must be an xs:duration;
                    // for example, PT1M30S loads as 90 seconds.
                    SettleTime = String.IsNullOrEmpty(value)
                        ? TimeSpan.Zero
                        : XmlConvert.ToTimeSpan(value);
                }
                catch
                {
                    // A malformed duration is caught and also loads as zero, so a bad SettleTime
                    // value does not abort loading the file.
                    SettleTime = TimeSpan.Zero;
                }
            }
        }

        [XmlIgnore]
        public TimeSpan SettleTime { get; set; }

        #endregion

        [XmlElement("Spectra")]
        public SpectrumSettings Spectra { get; set; }

        [XmlElement("General")]
        public GeneralSettings General { get; set; }

        [XmlArray("ActuatorDefaults"), XmlArrayItem("Actuator")]
        public DefaultActuatorState[] DefaultActuatorStates { get; set; }

        [XmlElement("SNOMSpectrumCalculationDefaultParameters")]
        public SnomSpectrumCalculationParameters SpectrumCalculationParameters { get; set; }

        /// <summary>
        /// Flat holder for imaging settings. DiscreteAtten, DiscretePolarization and RefArmAtten
        /// hold strings rather than numbers, and they are compared as text.
        /// </summary>
        [Serializable]
        public class GeneralSettings : ICloneable, IEquatable<GeneralSettings>
        {
            public GeneralSettings() { }

            public GeneralSettings(GeneralSettings obj) : this()
            {
                // The copy constructor delegates to Copy, which assigns every field, so nothing
                // from the empty default constructor survives.
                Copy(obj);
            }

            public virtual object Clone()
            {
                return new GeneralSettings(this);
            }

            /// <summary>
            /// A shallow assignment is enough because every field is a number, bool, enum or
            /// immutable string. A new field must be added here, in Equals and as an XML element.
            /// </summary>
            public void Copy(GeneralSettings obj)
            {
                OPDOption = obj.OPDOption;
                Wavenumber = obj.Wavenumber;
                PowerLevel = obj.PowerLevel;
                Polarization = obj.Polarization;
                DiscreteAtten = obj.DiscreteAtten;
                DiscretePolarization = obj.DiscretePolarization;
                RefArmAtten = obj.RefArmAtten;
                Harmonic = obj.Harmonic;
                TimeConstant = obj.TimeConstant;
                AutoTC = obj.AutoTC;
                ImagingEnabled = obj.ImagingEnabled;
            }

            public bool Equals(GeneralSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Doubles compare exactly, so a Wavenumber of 1000.0 differs from 1000.0000001.
                // The static String.Equals treats two null strings as equal and compares text
                // ordinally.
                return OPDOption.Equals(obj.OPDOption) &&
                        Wavenumber.Equals(obj.Wavenumber) &&
                        PowerLevel.Equals(obj.PowerLevel) &&
                        Polarization.Equals(obj.Polarization) &&
                        String.Equals(DiscreteAtten, obj.DiscreteAtten) &&
                        String.Equals(DiscretePolarization, obj.DiscretePolarization) &&
                        String.Equals(RefArmAtten, obj.RefArmAtten) &&
                        Harmonic.Equals(obj.Harmonic) &&
                        TimeConstant.Equals(obj.TimeConstant) &&
                        AutoTC.Equals(obj.AutoTC) &&
                        ImagingEnabled.Equals(obj.ImagingEnabled);
            }

            /// <summary>
            /// Stored in OPDOption. XmlSerializer writes enum values by member name, so renaming
            /// Absorption or Reflection changes the XML text and stops older files from matching.
            /// </summary>
            public enum ImagingMode
            {
                Absorption,
                Reflection
            }

            [XmlElement("OPDOption")]
            public ImagingMode OPDOption;

            [XmlElement("Wavenumber")]
            public double Wavenumber;

            [XmlElement("PowerLevel")]
            public double PowerLevel;

            [XmlElement("Polarization")]
            public double Polarization;

            [XmlElement("DiscreteAtten")]
            public string DiscreteAtten;

            [XmlElement("DiscretePolarization")]
            public string DiscretePolarization;

            [XmlElement("RefArmAtten")]
            public string RefArmAtten;

            [XmlElement("Harmonic")]
            public int Harmonic;

            [XmlElement("TimeConstant")]
            public double TimeConstant;

            [XmlElement("AutoTC")]
            public bool AutoTC;

            [XmlElement("ImagingEnabled")]
            public bool ImagingEnabled;
        }

        /// <summary>
        /// Spectrum acquisition ranges. MultiConfig holds an optional multi-range configuration and
        /// EnableMulti switches it on.
        /// </summary>
        [Serializable]
        public class SpectrumSettings : ICloneable, IEquatable<SpectrumSettings>
        {
            public SpectrumSettings() { }

            public SpectrumSettings(SpectrumSettings obj) : this()
            {
                Copy(obj);
            }

            public virtual object Clone()
            {
                return new SpectrumSettings(this);
            }

            public void Copy(SpectrumSettings obj)
            {
                // MultiConfig is deep-copied through its Clone. The "as" cast yields null if Clone
                // returns some other type, and a null source stays null.
                MultiConfig = (obj.MultiConfig == null) ? null : obj.MultiConfig.Clone() as SpectraConfiguration;
                EnableMulti = obj.EnableMulti;
                Size = obj.Size;
                Resolution = obj.Resolution;
                PointResPrimacy = obj.PointResPrimacy;
                StartWavenumber = obj.StartWavenumber;
                EndWavenumber = obj.EndWavenumber;
                SpectralStepWidth = obj.SpectralStepWidth;
                SpectralStepOverlap = obj.SpectralStepOverlap;
            }

            /// <summary>
            /// Tests for objects containing same values
            /// </summary>
            /// <param name="obj">Object to compare</param>
            /// <returns>True if equal</returns>
            public bool Equals(SpectrumSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Static object.Equals is true when both MultiConfig values are null and false
                // when only one is. Otherwise it defers to MultiConfig's Equals(object). The
                // remaining value fields compare exactly.
                return Equals(MultiConfig, obj.MultiConfig) &&
                        EnableMulti.Equals(obj.EnableMulti) &&
                        Size.Equals(obj.Size) &&
                        Resolution.Equals(obj.Resolution) &&
                        PointResPrimacy.Equals(obj.PointResPrimacy) &&
                        StartWavenumber.Equals(obj.StartWavenumber) &&
                        EndWavenumber.Equals(obj.EndWavenumber) &&
                        SpectralStepWidth.Equals(obj.SpectralStepWidth) &&
                        SpectralStepOverlap.Equals(obj.SpectralStepOverlap);
            }

            /// <summary>
            /// In the XML this element is named Configuration, not MultiConfig; the element name is
            /// what files depend on.
            /// </summary>
            [XmlElement("Configuration")]
            public SpectraConfiguration MultiConfig;

            [XmlElement("EnableMulti")]
            public bool EnableMulti;

            [XmlElement("Size")]
            public int Size;

            [XmlElement("Resolution")]
            public double Resolution;

            [XmlElement("PointResPrimacy")]
            public bool PointResPrimacy;

            [XmlElement("StartWavenumber")]
            public double StartWavenumber;

            [XmlElement("EndWavenumber")]
            public double EndWavenumber;

            [XmlElement("SpectralStepWidth")]
            public double SpectralStepWidth;

            [XmlElement("SpectralStepOverlap")]
            public double SpectralStepOverlap;
        }

        /// <summary>
        /// Container class for interferograms acquisition and viewing
        /// </summary>
        [Serializable]
        public class InterferogramSettings : ICloneable, IEquatable<InterferogramSettings>
        {

            /// <summary>
            /// Default Constructor
            /// </summary>
            public InterferogramSettings()
            {
                // Starts with empty arrays and new stage objects, so a new instance, including an
                // AlignToolSettings, has no null members before Copy or deserialization fills it.
                CoarseStageSettings = new InterferogramStageSettings();
                FineStageSettings = new InterferogramStageSettings();
                dataSignals = new string[0];
                meterRange = new string[0];

            }

            public InterferogramSettings(InterferogramSettings obj) : this()
            {
                // this() runs first and builds default members, then Copy replaces all of them
                // from obj.
                Copy(obj);
            }

            /// <summary>
            /// Virtual so that AlignToolSettings can override it. Cloning through an
            /// InterferogramSettings reference then keeps the derived type, which
            /// InterferometerySettings.Copy relies on.
            /// </summary>
            public virtual object Clone()
            {
                return new InterferogramSettings(this);
            }

            public void Copy(InterferogramSettings obj)
            {
                // Arrays are cloned so the copy can be edited on its own; strings are immutable,
                // so an element-by-element copy is enough. A null array stays null.
                dataSignals = (obj.dataSignals == null) ? null : obj.dataSignals.Clone() as string[];
                meterRange = (obj.meterRange == null) ? null : obj.meterRange.Clone() as string[];

                // Stage settings are cloned, so later edits to the copy's sweep values do not
                // reach obj.
                CoarseStageSettings = obj.CoarseStageSettings.Clone() as InterferogramStageSettings;
                FineStageSettings = obj.FineStageSettings.Clone() as InterferogramStageSettings;

                biDirectional = obj.biDirectional;
                acquireReference = obj.acquireReference;
                showRawSpectra = obj.showRawSpectra;

                reacquireBadInterferogram = obj.reacquireBadInterferogram;
                reacquireNumberOfTries = obj.reacquireNumberOfTries;

                reacquireOnRMSThreshold = obj.reacquireOnRMSThreshold;
                reacquireOnDerivativeThreshold = obj.reacquireOnDerivativeThreshold;
                reacquireOnPowerThreshold = obj.reacquireOnPowerThreshold;

                reacquireRMSThreshold = obj.reacquireRMSThreshold;
                reacquireDerivativeThreshold = obj.reacquireDerivativeThreshold;
                reacquirePowerThreshold = obj.reacquirePowerThreshold;

                spectrumRepresentation = obj.spectrumRepresentation;

                // Clears and refills this instance's own dictionary rather than sharing obj's, so
                // phase offsets set later on either object stay separate.
                phaseOffsetMap.Clear();

                foreach (var kvp in obj.phaseOffsetMap)
                {
                    phaseOffsetMap.Add(kvp.Key, kvp.Value);
                }
            }

            public bool Equals(InterferogramSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Arrays are compared element by element with SequenceEqual, and a null array
                // equals only a null array. Stage settings use their typed Equals when not null.
                // The bool and int fields go through static object.Equals, which boxes them but
                // still compares their values.
                return (dataSignals == null ? obj.dataSignals == null : obj.dataSignals != null && dataSignals.SequenceEqual(obj.dataSignals)) &&
                        (meterRange == null ? obj.meterRange == null : obj.meterRange != null && meterRange.SequenceEqual(obj.meterRange)) &&
                        (CoarseStageSettings == null ? obj.CoarseStageSettings == null : CoarseStageSettings.Equals(obj.CoarseStageSettings)) &&
                        (FineStageSettings == null ? obj.FineStageSettings == null : FineStageSettings.Equals(obj.FineStageSettings)) &&
                        Equals(biDirectional, obj.biDirectional) &&
                        Equals(acquireReference, obj.acquireReference) &&
                        Equals(showRawSpectra, obj.showRawSpectra) &&
                        Equals(reacquireBadInterferogram, obj.reacquireBadInterferogram) &&
                        Equals(reacquireNumberOfTries, obj.reacquireNumberOfTries) &&
                        Equals(reacquireOnRMSThreshold, obj.reacquireOnRMSThreshold) &&
                        Equals(reacquireOnDerivativeThreshold, obj.reacquireOnDerivativeThreshold) &&
                        Equals(reacquireOnPowerThreshold, obj.reacquireOnPowerThreshold) &&

                        string.Equals(reacquireRMSThreshold, obj.reacquireRMSThreshold) &&
                        string.Equals(reacquireDerivativeThreshold, obj.reacquireDerivativeThreshold) &&
                        string.Equals(reacquirePowerThreshold, obj.reacquirePowerThreshold) &&
                        Equals(spectrumRepresentation, obj.spectrumRepresentation);
            }

            [XmlArray("Channels"), XmlArrayItem("Channel")]
            public string[] dataSignals; /**< Channel names of data */

            [XmlArray("MeterRanges"), XmlArrayItem("Range")]
            public string[] meterRange;

            [XmlElement("BothWays")]
            public bool biDirectional;

            [XmlElement("AutoAcquireReference")]
            public bool acquireReference; /**< Option to acquire reference alongside signal */

            [XmlElement("ShowRawSpectra")]
            public bool showRawSpectra;

            [XmlElement("ReacquireBadInterferogram")]
            public bool reacquireBadInterferogram;

            /// <summary>
            /// The field name differs from its XML element, ReacquireNumberOfRetries. The element
            /// name is what saved files use.
            /// </summary>
            [XmlElement("ReacquireNumberOfRetries")]
            public int reacquireNumberOfTries;

            [XmlElement("ReacquireOnRMSThreshold")]
            public bool reacquireOnRMSThreshold;

            [XmlElement("ReacquireOnDerivativeThreshold")]
            public bool reacquireOnDerivativeThreshold;

            [XmlElement("ReacquireOnPowerThreshold")]
            public bool reacquireOnPowerThreshold;

            /// <summary>
            /// The three thresholds are kept as text and compared with string.Equals in Equals, so
            /// "1.0" and "1" count as different settings even if they parse to the same number.
            /// </summary>
            [XmlElement("RMSThreshold")]
            public string reacquireRMSThreshold;

            [XmlElement("DerivativeThreshold")]
            public string reacquireDerivativeThreshold;

            [XmlElement("PowerThreshold")]
            public string reacquirePowerThreshold;

            [XmlElement("SpectraRepresentation")]
            public int spectrumRepresentation;

            [XmlElement("CoarseStageSettings")]
            public InterferogramStageSettings CoarseStageSettings
            {
                get; set;
            }

            [XmlElement("FineStageSettings")]
            public InterferogramStageSettings FineStageSettings
            {
                get; set;
            }

            // Each harmonic has its own phase offset, this is stored in a dictionary where the key is the harmonic and the value is the phase offset.
            [XmlElement("phaseOffsets")]
            public SerializableDictionary<int,double> phaseOffsetMap = new SerializableDictionary<int, double>();

            #region public methods

            /// <summary>
            /// Gets the phase offset by its harmonic
            /// </summary>
            /// <param name="harm">Input harmonic</param>
            /// <returns>Phase offset</returns>
            public double GetPhaseOffsetByHarmonic(int harm)
            {
                // A harmonic with no stored entry reads as 0.0. For example, if only harmonic 2 is
                // stored as 35.0, asking for harmonic 3 returns 0.0, the same as a stored zero.
                if (phaseOffsetMap.ContainsKey(harm))
                {
                    return phaseOffsetMap[harm];
                }
                else
                {
                    return 0.0;
                }
            }

            /// <summary>
            /// Sets the phase offset given a specific harmonic
            /// </summary>
            /// <param name="harm">Harmonic to set to</param>
            /// <param name="value">Phase offset</param>
            public void SetPhaseOffsetByHarmonic(int harm, double value)
            {
                // Writes through the map's indexer under the harmonic key, and
                // GetPhaseOffsetByHarmonic reads back from that same key.
                phaseOffsetMap[harm] = value;
            }
            #endregion
        }

        /// <summary>
        /// Sweep values for one interferometer stage. All five are stored as strings and copied or
        /// compared as text.
        /// </summary>
        [Serializable]
        public class InterferogramStageSettings : ICloneable, IEquatable<InterferogramStageSettings>
        {
            public InterferogramStageSettings() { }

            public InterferogramStageSettings(InterferogramStageSettings obj)
            {
                // Does not chain to the parameterless constructor; that constructor has an empty
                // body, and Copy assigns all five fields anyway.
                this.Copy(obj);
            }

            public virtual object Clone()
            {
                return new InterferogramStageSettings(this);
            }
            public void Copy(InterferogramStageSettings obj)
            {
                SweepStart = obj.SweepStart;
                SweepEnd = obj.SweepEnd;
                SweepRate = obj.SweepRate;
                DataRate = obj.DataRate;
                PosSyncStepSize = obj.PosSyncStepSize;
            }

            public bool Equals(InterferogramStageSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Ordinal text comparison, so "10 mm" and "10mm" are different values here.
                return String.Equals(SweepStart, obj.SweepStart) &&
                        String.Equals(SweepEnd, obj.SweepEnd) &&
                        String.Equals(SweepRate, obj.SweepRate) &&
                        String.Equals(DataRate, obj.DataRate) &&
                        String.Equals(PosSyncStepSize, obj.PosSyncStepSize);
            }

            [XmlElement("SweepStart")]
            public string SweepStart;

            [XmlElement("SweepEnd")]
            public string SweepEnd;

            [XmlElement("SweepRate")]
            public string SweepRate;

            [XmlElement("DataRate")]
            public string DataRate;

            [XmlElement("PosSyncStepSize")]
            public string PosSyncStepSize;
        }

        /// <summary>
        /// Container class for interferograms acquisition and viewing
        /// </summary>
        [Serializable]
        public class AlignToolSettings : InterferogramSettings, ICloneable, IEquatable<AlignToolSettings>
        {

            /// <summary>
            /// The base constructor runs first and sets up the arrays and stage settings.
            /// stripChartSpan starts at 20 seconds from its initializer, while stripChartSignals
            /// and meterSignals start null.
            /// </summary>
            public AlignToolSettings() { }

            public AlignToolSettings(AlignToolSettings obj) : this()
            {
                Copy(obj);
            }

            /// <summary>
            /// Overrides the base Clone, so a clone made through a base-typed reference is still an
            /// AlignToolSettings carrying its strip-chart and meter members.
            /// </summary>
            public override object Clone()
            {
                return new AlignToolSettings(this);
            }

            /// <summary>
            /// This is an overload, not an override: it runs the base Copy first and then copies
            /// the three strip-chart and meter members. It is chosen only when the argument's
            /// static type is AlignToolSettings; a call through the base type copies only the
            /// inherited fields.
            /// </summary>
            public void Copy(AlignToolSettings obj)
            {
                base.Copy(obj);

                stripChartSignals = (obj.stripChartSignals == null) ? null : obj.stripChartSignals.Clone() as string[];
                stripChartSpan = obj.stripChartSpan;

                meterSignals = (obj.meterSignals == null) ? null : obj.meterSignals.Clone() as string[];
            }

            public bool Equals(AlignToolSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The inherited fields must all match through base.Equals before the strip-chart
                // span and signal lists are checked.
                return base.Equals(obj) &&
                        Equals(stripChartSignals, obj.stripChartSignals) &&
                        stripChartSpan.Equals(obj.stripChartSpan) &&
                        Equals(meterSignals, obj.meterSignals);
            }

            [XmlArray("StripChartChannels"), XmlArrayItem("Channel")]
            public string[] stripChartSignals; /**< Channel names of data being shown in stripchart mode  */

            [XmlIgnore]
            public TimeSpan stripChartSpan = TimeSpan.FromSeconds(20);

            [XmlArray("MeterChannels"), XmlArrayItem("Channel")]
            public string[] meterSignals; /**< Channel names of data being shown in meters */

            /// <summary>
            /// The getter writes the default span as PT20S. If formatting throws, it writes 20
            /// seconds instead.
            /// </summary>
            [XmlElement("StripChartSpan", DataType = "duration")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Browsable(false)]
            public string stripChartSpanString
            {
                get
                {
                    try { return XmlConvert.ToString(stripChartSpan); }
                    catch { return XmlConvert.ToString(TimeSpan.FromSeconds(20)); }
                }
                set
                {
                    try
                    {
                        // Three load cases: a missing StripChartSpan element never calls this
                        // setter, so the span stays at 20 seconds; an element with empty text sets
                        // it to zero; a malformed duration is caught below and sets it to 20
                        // seconds.
                        stripChartSpan = String.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
                    }
                    catch { stripChartSpan = TimeSpan.FromSeconds(20); }
                }
            }
        }

        [Serializable]
        public class InterferometerySettings : ICloneable, IEquatable<InterferometerySettings>
        {
            public InterferometerySettings() { }

            public InterferometerySettings(InterferometerySettings obj) : this()
            {
                Copy(obj);
            }

            public object Clone() { return new InterferometerySettings(this); }

            /// <summary>
            /// Each side is cloned through its virtual Clone, so the stored objects keep their
            /// runtime types, and null members copy as null.
            /// </summary>
            public void Copy(InterferometerySettings obj)
            {
                DefaultSettings = (obj.DefaultSettings == null) ? null : obj.DefaultSettings.Clone() as InterferogramSettings;
                AlignSettings = (obj.AlignSettings == null) ? null : obj.AlignSettings.Clone() as AlignToolSettings;
            }

            public bool Equals(InterferometerySettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                return Equals(DefaultSettings, obj.DefaultSettings) &&
                        Equals(AlignSettings, obj.AlignSettings);
            }

            [XmlElement("Default")]
            public InterferogramSettings DefaultSettings; /**< Configuration used to set options for new plots of type Interferogram. */

            [XmlElement("AlignTool")]
            public AlignToolSettings AlignSettings; /**< Configuration used when initializing align tool window.*/
        }

        #region BroadbandSettings
        [Serializable]
        public class BroadbandSettings : ICloneable, IEquatable<BroadbandSettings>
        {
            public BroadbandSettings()
            {
                // Goes through the ActuatorZPDPos setter, so what is actually stored is the string
                // "0" in ActuatorZPDPosStr.
                ActuatorZPDPos = 0;
                BroadbandActuator = new ActuatorAssignment();
                ImagingPositioning = new ImagingPositioningSettings();
            }

            /// <summary>
            /// Private, so it is reached only through Clone. this() first builds a default actuator
            /// and positioning object, and Copy then replaces both with clones of obj's.
            /// </summary>
            private BroadbandSettings(BroadbandSettings obj) : this()
            {
                Copy(obj);
            }

            public object Clone()
            {
                return new BroadbandSettings(this);
            }

            public bool Equals(BroadbandSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The ZPD position is compared after parsing, so two different strings that
                // DataValue reads as the same number are equal here.
                return BroadbandActuator.Equals(obj.BroadbandActuator) &&
                        ActuatorZPDPos.Equals(obj.ActuatorZPDPos) &&
                        ImagingPositioning.Equals(obj.ImagingPositioning);
            }

            public void Copy(BroadbandSettings obj)
            {
                // The nested objects are cloned rather than shared, so edits to the copy's
                // actuator or positioning settings stay local.
                BroadbandActuator = obj.BroadbandActuator.Clone() as ActuatorAssignment;
                ActuatorZPDPos = obj.ActuatorZPDPos;
                ImagingPositioning = obj.ImagingPositioning.Clone() as ImagingPositioningSettings;
            }

            [XmlElement("BroadbandActuator")]
            public ActuatorAssignment BroadbandActuator { get; set; }

            /// <summary>
            /// This string is what gets serialized; ActuatorZPDPos is a parsed view of it.
            /// </summary>
            [XmlElement("ActuatorZPDPosition")]
            public string ActuatorZPDPosStr { get; set; }

            [XmlIgnore]
            public double ActuatorZPDPos
            {
                get
                {
                    // A null, empty or whitespace-only string reads as 0. Any other text is handed
                    // to DataValue, and its Value is returned.
                    if (String.IsNullOrWhiteSpace(ActuatorZPDPosStr))
                    {
                        return 0;
                    }
                    return new DataValue(ActuatorZPDPosStr).Value;
                }
                // double.ToString uses the current culture, so the stored text depends on that
                // culture's number format before DataValue reads it back.
                set { ActuatorZPDPosStr = value.ToString(); }
            }

            [XmlElement("ImagingPositioning")]
            public ImagingPositioningSettings ImagingPositioning { get; set; }
        }

        [Serializable]
        public class ImagingPositioningSettings : ICloneable, IEquatable<ImagingPositioningSettings>
        {
            public ImagingPositioningSettings()
            {
                // The public constructor applies the defaults. The private copy constructor skips
                // this step because Copy sets all three values.
                InitDefaults();
            }

            private ImagingPositioningSettings(ImagingPositioningSettings obj)
            {
                Copy(obj);
            }

            [XmlElement("WindowWidth")]
            public double SweepWidth { get; set; } //in meters.

            [XmlElement("SweepVelocity")]
            public double SweepVelocity { get; set; } //in meters/sec.

            [XmlElement("Resolution")]
            public double Resolution { get; set; } //in meters.

            /// <summary>
            /// Sets lengths in meters and speed in meters per second. At these defaults, width
            /// divided by velocity is 1 second, and width divided by resolution is 600.
            /// </summary>
            public void InitDefaults()
            {
                SweepWidth = 30e-6; //30 microns.
                SweepVelocity = 30e-6;
                Resolution = 50e-9;
            }

            public object Clone()
            {
                return new ImagingPositioningSettings(this);
            }

            public bool Equals(ImagingPositioningSettings obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // All three values are compared exactly, so a width of 30e-6 and one that has
                // drifted by rounding do not match.
                return SweepWidth == obj.SweepWidth &&
                        SweepVelocity == obj.SweepVelocity &&
                        Resolution == obj.Resolution;
            }

            public void Copy(ImagingPositioningSettings obj)
            {
                SweepWidth = obj.SweepWidth;
                SweepVelocity = obj.SweepVelocity;
                Resolution = obj.Resolution;
            }
        }
        #endregion

        [Serializable]
        public class SnomSpectrumCalculationParameters : ICloneable, IEquatable<SnomSpectrumCalculationParameters>
        {
            [XmlElement("DropSamplesNum")]
            public Int32 DropSamplesNum { get; set; }

            [XmlElement("ZeroPaddingRatio")]
            public Int32 ZeroPaddingRatio { get; set; }

            [XmlElement("ApodizationFunction")]
            public ApodizationFunctionType ApodizationFunction { get; set; }

            /// <summary>
            /// The property is named CenterBurstLocationInSamples but is stored under
            /// CircularShiftInSamples; the element name is what files depend on.
            /// </summary>
            [XmlElement("CircularShiftInSamples")]
            public Int32 CenterBurstLocationInSamples { get; set; }

            [XmlElement("PhaseOffsetInDeg")]
            public Double PhaseOffsetInDeg { get; set; }

            [XmlElement("WavenumberStart")]
            public Double WavenumberStart { get; set; }

            [XmlElement("WavenumberEnd")]
            public Double WavenumberEnd { get; set; }

            /// <summary>
            /// Called by the parameterless constructor. The copy and conversion constructors skip
            /// it because their Copy overloads set all seven properties.
            /// </summary>
            public void InitDefaults()
            {
                DropSamplesNum = 0;
                ZeroPaddingRatio = 2;
                ApodizationFunction = ApodizationFunctionType.BlackmanHarris;
                CenterBurstLocationInSamples = 0;
                PhaseOffsetInDeg = 0;
                WavenumberStart = 500;
                WavenumberEnd = 5000;
            }

            public SnomSpectrumCalculationParameters()
            {
                InitDefaults();
            }

            public SnomSpectrumCalculationParameters(SnomSpectrumCalculationParameters obj)
            {
                Copy(obj);
            }

            public SnomSpectrumCalculationParameters(AXDSNOMSpectrumCalculationParameters obj)
            {
                Copy(obj);
            }

            /// <summary>
            /// Maps the same seven properties one to one. Together with the constructor and Copy
            /// overload that take an AXDSNOMSpectrumCalculationParameters, this lets values
            /// round-trip unchanged, as long as both sides keep the same property list.
            /// </summary>
            public AXDSNOMSpectrumCalculationParameters ToAXDSNOMSpectrumCalculationParameters()
            {
                return new AXDSNOMSpectrumCalculationParameters
                {
                    ApodizationFunction = ApodizationFunction,
                    CenterBurstLocationInSamples = CenterBurstLocationInSamples,
                    DropSamplesNum = DropSamplesNum,
                    PhaseOffsetInDeg = PhaseOffsetInDeg,
                    ZeroPaddingRatio = ZeroPaddingRatio,
                    WavenumberStart = WavenumberStart,
                    WavenumberEnd = WavenumberEnd
                };
            }

            public object Clone()
            {
                return new SnomSpectrumCalculationParameters(this);
            }

            public bool Equals(SnomSpectrumCalculationParameters obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The int and enum fields and the double fields all use exact equality, so a phase
                // offset of 0.0 differs from 1e-12.
                return (DropSamplesNum == obj.DropSamplesNum) &&
                        (ZeroPaddingRatio == obj.ZeroPaddingRatio) &&
                        (ApodizationFunction == obj.ApodizationFunction) &&
                        (CenterBurstLocationInSamples == obj.CenterBurstLocationInSamples) &&
                        (PhaseOffsetInDeg == obj.PhaseOffsetInDeg) &&
                        (WavenumberStart == obj.WavenumberStart) &&
                        (WavenumberEnd == obj.WavenumberEnd);
            }

            /// <summary>
            /// This and the AXD overload below copy identical property lists; a property added to
            /// the class must be added to both and to Equals.
            /// </summary>
            public void Copy(SnomSpectrumCalculationParameters obj)
            {
                DropSamplesNum = obj.DropSamplesNum;
                ZeroPaddingRatio = obj.ZeroPaddingRatio;
                ApodizationFunction = obj.ApodizationFunction;
                CenterBurstLocationInSamples = obj.CenterBurstLocationInSamples;
                PhaseOffsetInDeg = obj.PhaseOffsetInDeg;
                WavenumberStart = obj.WavenumberStart;
                WavenumberEnd = obj.WavenumberEnd;
            }

            public void Copy(AXDSNOMSpectrumCalculationParameters obj)
            {
                DropSamplesNum = obj.DropSamplesNum;
                ZeroPaddingRatio = obj.ZeroPaddingRatio;
                ApodizationFunction = obj.ApodizationFunction;
                CenterBurstLocationInSamples = obj.CenterBurstLocationInSamples;
                PhaseOffsetInDeg = obj.PhaseOffsetInDeg;
                WavenumberStart = obj.WavenumberStart;
                WavenumberEnd = obj.WavenumberEnd;
            }

        }

        #region Subclasses

        /// <summary>
        /// Container class for SNOMMode settings
        /// </summary>
        [Serializable]
        public class Configuration : ICloneable, IEquatable<Configuration>
        {
            /// <summary>
            /// Default Constructor
            /// </summary>
            private Configuration()
            {
                // Each construction assigns a new GUID string. On load, the guid element then
                // replaces it with the stored identity.
                Guid = System.Guid.NewGuid().ToString();
            }

            /// <summary>
            /// Copy constructor
            /// </summary>
            private Configuration(Configuration obj) : this()
            {
                // this() first generates a new GUID, then Copy overwrites it with obj's, so a
                // clone shares its source's identity.
                Copy(obj);
            }

            /// <summary>
            /// Returns ModeName.  Used for displaying configurations.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Display fallback: a mode named "Mode A" shows as "Mode A"; with a blank name it
                // shows the GUID; with both blank it shows the type name from object.ToString.
                if (!String.IsNullOrWhiteSpace(ModeName))
                {
                    return ModeName;
                }
                else if (!String.IsNullOrWhiteSpace(Guid))
                {
                    return Guid;
                }
                else
                {
                    return base.ToString();
                }
            }

            public object Clone()
            {
                return new Configuration(this);
            }

            public bool Equals(Configuration obj)
            {
                if (null == obj) { return false; }
                if (ReferenceEquals(this, obj)) { return true; }
                // Identity and content must both match, so two modes with the same name and file
                // but different GUIDs are not equal.
                return Guid.Equals(obj.Guid) &&
                        ModeName.Equals(obj.ModeName) &&
                        ConfigFileName.Equals(obj.ConfigFileName) &&
                        SettleTime.Equals(obj.SettleTime);
            }

            public void Copy(Configuration obj)
            {
                // The GUID is copied too, which keeps a copied mode recognisable as the same mode.
                Guid = obj.Guid;
                ModeName = obj.ModeName;
                ConfigFileName = obj.ConfigFileName;
                SettleTime = obj.SettleTime;
            }

            [XmlElement("guid")]
            public string Guid { get; set; }

            [XmlElement("Name")]
            public string ModeName { get; set; } 

            [XmlElement("ConfigurationFile")]
            public string ConfigFileName { get; set; }

            /// <summary>
            /// Per-mode settle time, separate from the root SettleTime. It is saved through
            /// settleTImeString.
            /// </summary>
            [XmlIgnore]
            public TimeSpan SettleTime = TimeSpan.Zero; 

            #region Timedspan Xml Serialization 
            /// <summary>
            /// Same pattern as the root SettleTimeString: empty text and malformed durations both
            /// load as zero, and the value is written as an xs:duration such as PT0S.
            /// </summary>
            [XmlElement("SettleTime", DataType = "duration")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [Browsable(false)]
            public string settleTImeString
            {
                get
                {
                    try
                    {
                        return XmlConvert.ToString(SettleTime);
                    }
                    catch
                    {
                        return XmlConvert.ToString(TimeSpan.Zero);
                    }

                }
                set
                {
                    try
                    {
                        SettleTime = String.IsNullOrEmpty(value)
                            ? TimeSpan.Zero
                            : XmlConvert.ToTimeSpan(value);
                    }
                    catch
                    {
                        SettleTime = TimeSpan.Zero;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Container class for Background Options
        /// </summary>
        [Serializable]
        public class BackgroundOptions : ICloneable, IEquatable<BackgroundOptions>
        {
            /// <summary>
            /// Default Constructor
            /// </summary>
            public BackgroundOptions() { }

            /// <summary>
            /// Copy constructor
            /// </summary>
            /// <param name="obj"></param>
            public BackgroundOptions(BackgroundOptions obj) : this()
            {
                // this() has an empty body, so Copy alone determines both values.
                Copy(obj);
            }

            /// <summary>
            /// Parsed value of DefocusDistanceStr
            /// </summary>
            [XmlIgnore]
            public double DefocusDistance
            {
                // Read-only parsed view. To change the distance, set DefocusDistanceStr.
                get
                {
                    // A null, empty or whitespace-only string reads as 0.0. Any other text goes to
                    // DataValue and is parsed on every read.
                    if (String.IsNullOrWhiteSpace(DefocusDistanceStr))
                    {
                        return 0.0;
                    }
                    return new DataValue(DefocusDistanceStr).Value;
                }
            }

            public object Clone()
            {
                return new BackgroundOptions(this);
            }

            public void Copy(BackgroundOptions obj)
            {
                DefocusOAP = obj.DefocusOAP;
                DefocusDistanceStr = obj.DefocusDistanceStr;
            }

            public bool Equals(BackgroundOptions obj)
            {
                if (null == obj) { return false; }
                if (ReferenceEquals(this, obj)) { return true; }
                // Compares the parsed distance rather than the raw text, so null, empty and
                // whitespace strings all read as 0.0 and compare equal.
                return DefocusOAP.Equals(obj.DefocusOAP) &&
                        DefocusDistance.Equals(obj.DefocusDistance);
            }

            [XmlElement("OAPDefocus")]
            public bool DefocusOAP { get; set; }

            [XmlElement("OAPDefocusLength")]
            public string DefocusDistanceStr { get; set; }
        }

        /// <summary>
        /// Container class for temperature calibration.
        /// </summary>
        [Serializable]
        public class TemperatureCalibration : ICloneable, IEquatable<TemperatureCalibration>
        {
            public TemperatureCalibration() { }

            public TemperatureCalibration(TemperatureCalibration obj) : this()
            {
                Copy(obj);
            }
            /// <summary>
            /// Returns a field-by-field copy; all three fields are a bool or strings.
            /// </summary>
            public object Clone() { return new TemperatureCalibration(this); }

            public bool Equals(TemperatureCalibration obj)
            {
                if (null == obj) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The channel name and scalar text are compared ordinally as strings, so "2" and
                // "2.0" are different scalars here.
                return Equals(enabled, obj.enabled) &&
                        String.Equals(analogChannelName, obj.analogChannelName) &&
                        String.Equals(scalarStr, obj.scalarStr);
            }

            public void Copy(TemperatureCalibration obj)
            {
                enabled = obj.enabled;
                analogChannelName = obj.analogChannelName;
                scalarStr = obj.scalarStr;
            }

            [XmlElement("enabled")]
            public bool enabled;

            [XmlElement("temperatureChannel")]
            public string analogChannelName;

            [XmlIgnore]
            public double scalar
            {
                get
                {
                    // A missing scalar throws here instead of defaulting to zero, so code that
                    // reads scalar must handle the exception or make sure scalarStr is set first.
                    if (String.IsNullOrWhiteSpace(scalarStr))
                    {
                        throw new Exception("Reference mirror thermal compensation scalar is not defined.");
                    }
                    return new DataValue(scalarStr).Value;
                }
            }

            [XmlElement("scalar")]
            public string scalarStr;
        }

        [Serializable]
        public class RefXYPosition : ICloneable, IEquatable<RefXYPosition>
        {
            /// <summary>
            /// Static, so it is shared by every instance and never written to the XML. Changing it
            /// affects all position comparisons in the process.
            /// </summary>
            [XmlIgnore]
            public static double EqualityToleranceInV = 0.0001;

            /// <summary>
            /// Starts as an empty string rather than null, so ToString, Equals and GetHashCode can
            /// use Name on a default-built instance.
            /// </summary>
            [XmlElement("Name")]
            public string Name { get; set; } = "";

            [XmlElement("RefXPosInVolts")]
            public double RefXPosInVolts { get; set; }

            [XmlElement("RefYPosInVolts")]
            public double RefYPosInVolts { get; set; }

            /// <summary>
            /// Parameterless constructor that leaves Name empty and both voltages at zero.
            /// </summary>
            public RefXYPosition()
            { }

            public RefXYPosition(string name, double refXposInVolts, double refYposInVolts)
            {
                Name = name;
                RefXPosInVolts = refXposInVolts;
                RefYPosInVolts = refYposInVolts;
            }

            public RefXYPosition(RefXYPosition obj)
            {
                Copy(obj);
            }

            public void Copy(RefXYPosition obj)
            {
                Name = obj.Name;
                RefXPosInVolts = obj.RefXPosInVolts;
                RefYPosInVolts = obj.RefYPosInVolts;
            }

            public Object Clone() { return new RefXYPosition(this); }

            public bool Equals(RefXYPosition obj)
            {
                if (obj == null) return false;
                if (ReferenceEquals(this, obj)) return true;
                // The name must match exactly, while each voltage may differ by up to the
                // tolerance. For example, X values of 1.0 and 1.00005 match, but 1.0 and 1.0002 do
                // not.
                return Name.Equals(obj.Name) &&
                    Math.Abs(RefXPosInVolts - obj.RefXPosInVolts) <= EqualityToleranceInV &&
                    Math.Abs(RefYPosInVolts - obj.RefYPosInVolts) <= EqualityToleranceInV;
            }

            public override string ToString()
            {
                // A name of "P1" with voltages 1.23456 and -0.5 gives "P1: <1.235v, -0.5v>". An
                // empty name drops the prefix, leaving "<1.235v, -0.5v>". The 0.### format rounds
                // to at most three decimals.
                return $"{(Name.Count() > 0 ? Name + ": " : "")}<{RefXPosInVolts:0.###}v, {RefYPosInVolts:0.###}v>";
            }

            public override bool Equals(object obj)
            {
                // Any object that is not a RefXYPosition becomes null through the "as" cast, and
                // the typed Equals then returns false.
                return Equals(obj as RefXYPosition);
            }

            public override int GetHashCode()
            {
                // Folds the hashes of the name and both exact voltage values in FNV style:
                // starting from the offset basis, each step multiplies the running result by the
                // prime and XORs in the next field's hash.
                const int FNV_offset_basis = unchecked((int)2166136261);
                const int FNV_prime = 16777619;
                int result = FNV_offset_basis;
                result = (result * FNV_prime) ^ Name.GetHashCode();
                result = (result * FNV_prime) ^ RefXPosInVolts.GetHashCode();
                result = (result * FNV_prime) ^ RefYPosInVolts.GetHashCode();
                return result;
            }
        }

        #endregion
    }
}
