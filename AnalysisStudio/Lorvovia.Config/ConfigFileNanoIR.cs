/*
 * Holds the NanoIR settings that XmlSerializer reads from and writes to an XML file. Most sections
 * store values as raw text and expose XmlIgnore accessors that parse on every read and fall back
 * to defaults when the text is blank, so a sparse file still works. Replacing Features or Bandpass
 * with a different value raises the static ConfigChanged event. Pulse-tune entries travel as an
 * XML array but live in a per-AFMMode dictionary plus one default. Some accessors read other
 * configuration singletons or the current user's registry, so those sources must be available at
 * read or write time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Lorvovia.Metric;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.Stage;

using AnalysisStudio;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using TTLEdge = AnalysisStudio.AFM.TTLEdge;

using StagePosition = Lorvovia.Stage.StagePosition;

namespace Lorvovia.Config
{
    /// <summary>
    /// Root settings object. The constructor seeds most sections, so an element missing from the
    /// file leaves a default in place instead of null. Hardware, TappingAFMIRConfig,
    /// HyperspectraConfig, OptimizeConfigTapAFMIR, DefaultActuatorStates and the pulse-tune members
    /// are not seeded and stay null until the file supplies them.
    /// </summary>
    public class ConfigFileNanoIR : ConfigFile<ConfigFileNanoIR>
    {
        /// <summary>
        /// Backing field for Enable. It has to hold an object before the Enable setter first runs,
        /// because that setter calls Equals on the current value.
        /// </summary>
        private Features enable;

        [XmlElement("KeepRawData")]
        public bool KeepRawData;

        #region constructor
        public ConfigFileNanoIR()
            : base()
        {
            // enable and bandpass are created before XmlSerializer assigns anything, so the
            // change-detecting setters of Enable and BandpassFilter have a current value to
            // compare against.
            this.enable = new Features();

            bandpass = new Bandpass();
            
            FastSpectra = new FastSpectraSettings();
            
            SpectraOptions = new SpectraSettings();

            Display = new DisplaySettings();

            Background = new BackgroundSettings();
            PLL = new PLLSettings();
            // Starts from the AFM-IR defaults. An Optimize element in the file replaces this
            // object, because XmlSerializer builds a new instance for a class-typed element and
            // assigns it through the setter.
            OptimizeConfig = new OptimizeConfig();
            OptimizeConfig.SetAFMIRDefaults();

            StateVars = new PersistentVariables();
        }
        #endregion

        #region abstract overrides
        /// <summary>
        /// Fixed file name for this configuration type.
        /// </summary>
        public override string GetFilename() { return "nanoir.config"; }

        // Used for validating a new or updated instance.
        public override void Validate()
        {
            // Each check runs inside its own try, so one failure does not hide the others. Every
            // collected exception is reported together in one AggregateException, and nothing is
            // thrown when the list stays empty.
            var errors = new List<Exception>();

            try { base.Validate(); } catch (Exception ex) { errors.Add(ex); }

            if (errors.Count > 0)
                throw new AggregateException("NanoIR config is invalid", errors);
        }

        public override void Update()
        {
            base.Update();
        }
        #endregion

        #region event handling
        /// <summary>
        /// Static, so subscribers hear about a change on any instance. That includes an instance
        /// being filled by deserialization, since XmlSerializer assigns class-typed elements
        /// through the public setters.
        /// </summary>
        public static event Action ConfigChanged;
        void ConfigChangedNotify()
        {
            // Handlers run synchronously on the caller's thread. A handler exception is wrapped in
            // a NanoIR-specific message and rethrown, so it surfaces from whichever setter
            // triggered the notification; NanoIRFilterConfig.IRFilterChangedNotify logs instead.
            try { if (null != ConfigChanged) ConfigChanged(); }
            catch (Exception ex) { throw new Exception("Trouble notifying system of NanoIR config changes.", ex); }
        }
        #endregion

        #region data settings
        /// <summary>
        /// Shortcut into Background.option. It is XmlIgnore because the value is already stored
        /// inside the Background element. Reading with no Background section gives Normal, and
        /// writing creates the section on demand, so neither direction hits a null.
        /// </summary>
        [XmlIgnore]
        public BackgroundOption backgroundOption
        {
            get
            {
                if (Background != null)
                    return Background.option;
                return BackgroundOption.Normal;
            }
            set
            {
                if (Background == null)
                    Background = new BackgroundSettings();
                Background.option = value;
            }
        }

        /// <summary>
        /// Per-mode pulse-tune settings, filled only through the rawPulseTuneConfig setter. Until
        /// that setter runs this is null, even on a freshly constructed object.
        /// </summary>
        [XmlIgnore]
        public Dictionary<AFMMode, PulseTuneSettings> PulseTuneConfig { get; set; }
        [XmlIgnore]
        public PulseTuneSettings DefaultPulseTuneConfig { get; set; }

        [XmlElement("Hardware")]
        public NanoIRHardwareConfig Hardware { get; set; }

        [XmlElement("Features")]
        public Features Enable
        {
            get { return enable; }
            // A value that compares equal to the current one is ignored and no event fires. A
            // different value replaces the field and raises ConfigChanged. Assigning null counts
            // as a change, because Features.Equals(null) returns false.
            set { if (!enable.Equals(value)) { enable = value; ConfigChangedNotify(); } }
        }

        [XmlElement("Display")]
        public DisplaySettings Display { get; set; }

        private Bandpass bandpass;
        /// <summary>
        /// Same change detection as Enable: only a Bandpass whose Force differs replaces the field
        /// and raises ConfigChanged.
        /// </summary>
        [XmlElement("Bandpass")]
        public Bandpass BandpassFilter
        {
            get { return bandpass; }
            set
            {
                if (!bandpass.Equals(value))
                {
                    bandpass = value;
                    ConfigChangedNotify();
                }
            }
        }

        [XmlElement("FastSpectra")]
        public FastSpectraSettings FastSpectra { get; set; }

        [XmlElement("SpectraSettings")]
        public SpectraSettings SpectraOptions { get; set; }

        [XmlElement("Background")]
        public BackgroundSettings Background { get; set; }

        [XmlElement("PLL")]
        public PLLSettings PLL { get; set; }

        /// <summary>
        /// Not seeded by the constructor, so this is null when the file has no ActuatorDefaults
        /// element.
        /// </summary>
        [XmlArray("ActuatorDefaults"), XmlArrayItem("Actuator")]
        public DefaultActuatorState[] DefaultActuatorStates { get; set; }

        [XmlElement("Optimize")]
        public OptimizeConfig OptimizeConfig { get; set; }
        [XmlElement("OptimizeTappingAFMIR")]
        public OptimizeConfig OptimizeConfigTapAFMIR { get; set; }


        [XmlElement("TappingAFMIR")]
        public TappingAFMIRSettings TappingAFMIRConfig { get; set; }

        [XmlElement("Hyperspectral")]
        public HyperspectraSettings HyperspectraConfig { get; set; }

        /// <summary>
        /// Bridges the XML array of PulseTune Configuration items and the PulseTuneConfig
        /// dictionary plus DefaultPulseTuneConfig. XmlSerializer calls the setter when loading and
        /// the getter when writing.
        /// </summary>
        [XmlArray("PulseTune"), XmlArrayItem("Configuration")]
        public PulseTuneSettings[] rawPulseTuneConfig
        {
            set
            {
                // Results are built in locals and published in the finally block, so both
                // properties are always assigned together, even when parsing throws part way
                // through.
                var tempConfigMappings = new Dictionary<AFMMode, PulseTuneSettings>();
                PulseTuneSettings tempDefault = null;
                try
                {
                    // An absent or empty array still reaches the finally block. That leaves an
                    // empty dictionary and a null default, replacing whatever was there before.
                    if (value == null || value.Length <= 0)
                        return;
                    foreach (var pts in value)
                    {
                        // The keys null, empty, "*" and "default" mark the fallback entry. When
                        // several entries use them, the last one in the file wins.
                        switch (pts.afmModeKey)
                        {
                            case null:
                            case "":
                            case "*":
                            case "default":
                                tempDefault = pts;
                                break;
                            default:
                                // Any other key must be an exact AFMMode member name, because this
                                // Enum.Parse overload is case-sensitive, and each mode may appear
                                // only once. An unknown name or a repeated mode throws; the
                                // entries gathered so far are still published by the finally
                                // block, and the exception reaches the loader.
                                tempConfigMappings.Add((AFMMode)Enum.Parse(typeof(AFMMode), pts.afmModeKey), pts);
                                break;
                        }
                    }
                }
                finally
                {
                    this.DefaultPulseTuneConfig = tempDefault;
                    this.PulseTuneConfig = tempConfigMappings;
                }
            }
            get
            {
                // The array is rebuilt on every read: mode entries first, in dictionary order,
                // then the default last. For example, two mode entries plus a default give three
                // items, with the default at index 2.
                var settingsArray = new List<PulseTuneSettings>();
                if (this.PulseTuneConfig != null)
                {
                    foreach (var kvp in this.PulseTuneConfig)
                    {
                        var settings = kvp.Value;
                        // The stored settings object itself is relabeled with its dictionary key.
                        // The attribute written therefore always matches the mode the entry is
                        // filed under, whatever afmModeKey held before.
                        settings.afmModeKey = kvp.Key.ToString();
                        settingsArray.Add(settings);
                    }
                }
                var defaultSettings = this.DefaultPulseTuneConfig;
                if (defaultSettings != null)
                {
                    // A default entry that already carries a wildcard key keeps it. Any other key,
                    // such as a mode name, is rewritten to "default", so reloading the file puts
                    // the entry back in DefaultPulseTuneConfig instead of the dictionary.
                    switch (defaultSettings.afmModeKey)
                    {
                        case null:
                        case "":
                        case "*":
                        case "default":
                            break;
                        default:
                            defaultSettings.afmModeKey = "default";
                            break;
                    }
                    settingsArray.Add(defaultSettings);
                }
                return settingsArray.ToArray();
            }
        }

        /// <summary>
        /// Positions persisted both in this file and in the registry; PersistentVariables decides
        /// which copy wins.
        /// </summary>
        [XmlElement("StateVariables")]
        public PersistentVariables StateVars { get; set; }

        #endregion data settings

        #region data types
        /// <summary>
        /// Feature switches that the Enable setter compares as one unit.
        /// </summary>
        public class Features : IEquatable<Features>
        {
            [XmlElement("PowerMaximizer")]
            public bool PowerMaximizer;
            [XmlElement("TimeWindow")]
            public bool TimeWindow;
            [XmlElement("MFEnhanced")]
            public bool MFEnhanced;
            [XmlElement("KeepRawData")]
            public bool KeepRawData;
            [XmlElement("UseMinOffset")]
            public bool UseMinOffset;
            [XmlElement("BackgroundOptions")]
            public bool BackgroundOptions;
            [XmlElement("TappingAFMIR")]
            public bool TappingAFMIRMode;

            /// <summary>
            /// Equality over all seven flags. A null argument is unequal, and the same reference is
            /// equal without checking any field.
            /// </summary>
            public bool Equals(Features obj)
            {
                if (obj == null)
                    return false;

                if (ReferenceEquals(this, obj))
                    return true;

                return UseMinOffset.Equals(obj.UseMinOffset) &&
                    PowerMaximizer.Equals(obj.PowerMaximizer) && TimeWindow.Equals(obj.TimeWindow) &&
                    MFEnhanced.Equals(obj.MFEnhanced) && KeepRawData.Equals(obj.KeepRawData) &&
                    BackgroundOptions.Equals(obj.BackgroundOptions) && TappingAFMIRMode.Equals(obj.TappingAFMIRMode);
            }
        }

        /// <summary>
        /// Keeps the band-pass strength as a fraction in Force, while the XML carries it as a
        /// percentage string under Strength.
        /// </summary>
        public class Bandpass : IEquatable<Bandpass>
        {
            /// <summary>
            /// Not serialized directly. It defaults to 0.5 and is kept within 0..1 by the
            /// strengthString accessors.
            /// </summary>
            [XmlIgnore]
            public double Force = 0.5;
            [XmlElement("Strength")]
            public string strengthString
            {
                get
                {
                    // Reading for serialization clamps Force in place, so 1.3 is stored back as
                    // 1.0 and written as "100 %". A Force of 0.5 is written as "50 %".
                    Force = Math.Max(0.0, Math.Min(1.0, Force));
                    return string.Format("{0:0} %", Force * 100);
                }
                set
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        double nTest = 0.5;
                        // The text is split on spaces and percent signs, and only the first piece
                        // is parsed, using the current culture: "75 %" gives 75, then 0.75.
                        // Leading whitespace leaves an empty first piece, so "  75" fails to parse
                        // and Force keeps its previous value. The same happens for blank or
                        // non-numeric text.
                        var subs = value.Split(new[] { ' ', '%' });
                        if (subs.Count() > 0 && double.TryParse(subs[0], out nTest))
                        {
                            nTest *= 0.01;
                            // A parsed percentage outside 0..100 resets to 0.5 instead of
                            // clamping. So "150%" loads as 0.5, while the getter would clamp a
                            // Force of 1.5 to 1.0.
                            if (nTest > 1.0 || nTest < 0.0)
                                nTest = 0.5;
                            Force = nTest;
                        }
                    }
                }
            }

            public bool Equals(Bandpass obj)
            {
                if (obj == null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;
                // Exact comparison of Force. "50.4 %" and "50 %" are both written as "50 %", yet
                // they load as 0.504 and 0.5 and compare unequal.
                return this.Force.Equals(obj.Force);
            }
        }

        /// <summary>
        /// Fast spectra options. The optional members are kept as text, so an absent element can
        /// fall back to a default on read.
        /// </summary>
        public class FastSpectraSettings : IEquatable<FastSpectraSettings>
        {
            [XmlElement("LaserSweepRate")]
            public double LaserSweepRate = 20.0;
            [XmlElement("CoAveragesScalar")]
            public double coAvgScalar = 1.0;

            [XmlElement("PerStageBeamSteering")]
            public string perStageBeamSteeringStr;
            /// <summary>
            /// On when the element is blank or absent; only parsed text can turn it off. The
            /// property is getter-only, so perStageBeamSteeringStr is what gets persisted.
            /// </summary>
            [XmlIgnore]
            public bool PerStageBeamSteering
            {
                get
                {
                    if (String.IsNullOrWhiteSpace(perStageBeamSteeringStr))
                        return true;
                    else return ParseEnable(perStageBeamSteeringStr);
                }
            }

            [XmlElement("SettleTime")]
            public string strSettleTime = String.Empty;
            /// <summary>
            /// Blank text means no settle time. Any other text goes through ParseTimeSpan on every
            /// read, not once at load time.
            /// </summary>
            [XmlIgnore]
            public TimeSpan SettleTime
            {
                get
                {
                    if (String.IsNullOrWhiteSpace(strSettleTime))
                        return TimeSpan.Zero;
                    else return ParseTimeSpan(strSettleTime);
                }
            }
            public bool Equals(FastSpectraSettings obj)
            {
                if (obj == null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;
                // Compares the stored strings rather than parsed values. "true" and "True", or two
                // spellings of the same duration, therefore count as different.
                return string.Equals(this.strSettleTime, obj.strSettleTime) &&
                    this.LaserSweepRate.Equals(obj.LaserSweepRate) &&
                    this.coAvgScalar.Equals(obj.coAvgScalar) && string.Equals(this.perStageBeamSteeringStr, obj.perStageBeamSteeringStr);
            }
        }

        /// <summary>
        /// Display options; all three fields are serialized directly with their initial values as
        /// defaults.
        /// </summary>
        public class DisplaySettings : IEquatable<DisplaySettings>
        {
            [XmlElement("IRFocusRelative")]
            public bool IROAPFocusRelative;
            
            [XmlElement("FFTRange")]
            public double FFTRangeScalar = 0.5;

            [XmlElement("ReferenceBackground")]
            public bool ViewReferenceBackgroundEnable = false;

            public bool Equals(DisplaySettings obj)
            {
                if (obj == null)
                    return false;
                if (ReferenceEquals(this, obj))
                    return true;
                return this.ViewReferenceBackgroundEnable.Equals(obj.ViewReferenceBackgroundEnable) && this.FFTRangeScalar.Equals(obj.FFTRangeScalar) &&
                    this.IROAPFocusRelative.Equals(obj.IROAPFocusRelative);
            }
        }

        /// <summary>
        /// Pairs a BackgroundOption with a display label. ToString returns the label, so anything
        /// that formats the object shows the label.
        /// </summary>
        public class BackgroundType
        {
            public BackgroundType(BackgroundOption opt, string name)
            {
                Option = opt;
                Name = name;
            }

            public BackgroundOption Option { get; private set; }

            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }

            /// <summary>
            /// Returns a new array of new instances on every access, so items from two reads are
            /// never reference-equal; match them by Option instead.
            /// </summary>
            public static BackgroundType[] Items
            {
                get
                {
                    return new[] {
                            new BackgroundType(BackgroundOption.Normal, "Normal"),
                            new BackgroundType(BackgroundOption.Smoothed, "Smoothed"),
                            new BackgroundType(BackgroundOption.Off, "Off"),
                            new BackgroundType(BackgroundOption.Correlate, "Correlate"),
                            new BackgroundType(BackgroundOption.BeamShapeIntegral, "Beam Shape Factor"),
                        };
                }
            }
        }

        public enum BackgroundOption
        {
            Normal,
            Smoothed,
            Off,
            Correlate,
            BeamShapeIntegral,
            /// <summary>
            /// None is an alias with the same underlying value as Off, so code that compares or
            /// switches on the enum cannot tell the two apart.
            /// </summary>
            None = Off
        }

        /// <summary>
        /// Background acquisition settings. Values are kept as text so a blank entry can fall back,
        /// at read time, to the IR6455 configuration or to a fixed default.
        /// </summary>
        public class BackgroundSettings
        {
            [XmlElement("BackgroundOption")]
            public BackgroundOption option = BackgroundOption.Normal;
            [XmlElement("oscillateExternal")]
            public string oscExternalStr = null;

            [XmlElement("SampleSize")]
            public string sampleSizeStr = null;
            [XmlElement("SampleRate")]
            public string sampleRateStr = null;
            [XmlElement("Delay")]
            public string delayStr = null;

            /// <summary>
            /// Follows XmlSerializer's Specified convention: the BackgroundOption element is
            /// written only when the hardware configuration reports a Mirage system. That
            /// configuration must therefore be loaded whenever this object is serialized.
            /// </summary>
            public bool optionSpecified
            {
                get { return ConfigFile<ConfigFileHardware>.Config.System == SystemConfig.Mirage; }
            }

            [XmlIgnore]
            public bool oscEnable
            {
                // Blank means off; the field's initial text is "false".
                get
                {
                    if (string.IsNullOrWhiteSpace(oscEnableStr))
                        return false;
                    return ParseEnable(oscEnableStr);
                }
            }

            [XmlIgnore]
            public bool oscExternal
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(oscExternalStr))
                        return false;
                    return ParseEnable(oscExternalStr);
                }
            }

            [XmlElement("oscillateEnable")]
            public string oscEnableStr = "false";
            [XmlElement("oscillateActuator")]
            public string oscActuatorStr = "M20";
            [XmlElement("oscillateAmplitude")]
            public string oscAmpStr = "1 V";
            [XmlElement("oscillateFrequency")]
            public string oscFreqStr = "600 Hz";

            /// <summary>
            /// Blank text throws. Otherwise the string itself is handed to DataValue with unbounded
            /// limits, for example the default "1 V".
            /// </summary>
            [XmlIgnore]
            public DataValue oscAmp
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(oscAmpStr))
                        throw new Exception("Oscillator amplitude was not specified.");
                    return new DataValue(oscAmpStr, double.NegativeInfinity, double.PositiveInfinity);
                }
            }
            [XmlIgnore]
            public DataValue oscFreq
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(oscAmpStr))
                        throw new Exception("Oscillator frequency was not specified.");
                    // Built from a "1 Hz" template with limits 0 and 600, then given oscFreqStr
                    // through the String setter; the default text uses the upper limit value of
                    // 600.
                    return new DataValue("1 Hz", 0, 600) { String = oscFreqStr };
                }
            }

            /// <summary>
            /// Blank falls back to the IR6455 configuration's SampleSize. Non-blank text must be a
            /// plain integer, or an exception quoting that text is thrown.
            /// </summary>
            [XmlIgnore]
            public int sampleSize
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(sampleSizeStr))
                        return ConfigFile<ConfigFileIR6455>.Config.SampleSize;
                    else
                    {
                        int num = 0;
                        if (!int.TryParse(sampleSizeStr, out num))
                            throw new Exception(string.Format("Invalid config file entry for sample size: '{0}'.", sampleSizeStr));
                        return num;
                    }
                }
            }
            [XmlIgnore]
            public DataValue sampleRate
            {
                get
                {
                    string str = sampleRateStr;
                    // Blank falls back to the IR6455 BackgroundSampleRate text before parsing, so
                    // both sources go through the same limits of 0 to 5e7.
                    if (string.IsNullOrWhiteSpace(str))
                        str = ConfigFile<ConfigFileIR6455>.Config.BackgroundSampleRate;
                    return new DataValue("1 Hz", 0, 5e7) { String = str };
                }
            }
            [XmlIgnore]
            public DataValue delay
            {
                get
                {
                    string str = delayStr;
                    // The IR6455 BackgroundDelay is a bare number and gets " us" appended, so 10
                    // becomes "10 us" before it is parsed against the unbounded "0 s" template.
                    if (string.IsNullOrWhiteSpace(str))
                        str = string.Format("{0} us", ConfigFile<ConfigFileIR6455>.Config.BackgroundDelay);
                    return new DataValue("0 s", 0, double.PositiveInfinity) { String = str };
                }
            }

            /// <summary>
            /// XmlSerializer Specified members. When oscExternal is on, the actuator, amplitude and
            /// frequency elements are left out of the written file.
            /// </summary>
            [XmlIgnore]
            public bool oscActuatorStrSpecified { get { return !oscExternal; } }
            [XmlIgnore]
            public bool oscAmpStrSpecified { get { return !oscExternal; } }
            [XmlIgnore]
            public bool oscFreqStrSpecified { get { return !oscExternal; } }

            /// <summary>
            /// Starts from "0 um" and overlays the configured text, so blank text means zero.
            /// </summary>
            [XmlIgnore]
            public DataValue stageMoveZPos
            {
                get
                {
                    var dv = new DataValue("0 um");
                    if (!string.IsNullOrWhiteSpace(this.strStageMoveZPos))
                        dv.String = this.strStageMoveZPos;
                    return dv;
                }
            }

            [XmlElement("StagePosition")]
            public StagePosition stagePosition;
            [XmlElement("StageMoveZPosition")]
            public string strStageMoveZPos;


            #region data range
            /// <summary>
            /// Spectral range entries, kept as text; the accessors further down supply defaults for
            /// blanks.
            /// </summary>
            [XmlElement("start")]
            public string strWnStart;
            [XmlElement("end")]
            public string strWnEnd;
            [XmlElement("count")]
            public string strCount;
            [XmlElement("size")]
            public string strSize;
            [XmlElement("res")]
            public string strRes;
            [XmlElement("pointPrimacy")]
            public string strPointPrimacy;

            [XmlElement("wavenumber")]
            public string strWn;
            #endregion

            #region MIRAGE
            [XmlElement("IRPower")]
            public string strIrPower;
            [XmlIgnore]
            public bool HasIRPower
            {
                get { return !string.IsNullOrWhiteSpace(this.strIrPower); }
            }
            [XmlElement("IRPulseRate")]
            public string strPulseRate;
            [XmlIgnore]
            public bool HasPulseRate
            {
                get { return !string.IsNullOrWhiteSpace(this.strPulseRate); }
            }
            [XmlIgnore]
            public DataValue pulseRate
            {
                get
                {
                    // Both branches start from a "0 kHz" template; blank text simply skips the
                    // String assignment, so it reads as zero.
                    string str = strPulseRate;
                    if (String.IsNullOrWhiteSpace(str))
                    {
                        return new DataValue("0 kHz");
                    }
                    return new DataValue("0 kHz") { String = str };
                }
            }
            [XmlElement("pulseWidth")]
            public string strPulseWidth;
            [XmlElement("dutyCycle")]
            public string strDutyCycle;
            [XmlElement("dutyCyclePrimacy")]
            public string strDutyCyclePrimacy;

            [XmlElement("ProbePower")]
            public string strProbePower;
            [XmlIgnore]
            public bool HasProbePower
            {
                get { return !string.IsNullOrWhiteSpace(this.strProbePower); }
            }
            [XmlElement("probePowerIndex")]
            public string strProbePowerIndex;

            [XmlElement("DetectorGain")]
            public string strDetectorGain;
            [XmlIgnore]
            public bool HasDetectorGain
            {
                get { return !string.IsNullOrWhiteSpace(this.strDetectorGain); }
            }
            [XmlElement("detectorGainIndex")]
            public string strDetectorGainIndex;

            [XmlElement("timeConstantScalar")]
            public string strTimeConstantScalar;
            #endregion data range

            #region accessors
            /// <summary>
            /// Blank gives 1000. Otherwise the text is parsed against a "0 cm-1" template with
            /// limits 0 and infinity and converted with Prefix.None. EndWn, Res and Wavenumber
            /// follow the same rule with 2000, 2 and 1452.
            /// </summary>
            [XmlIgnore]
            public double StartWn
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strWnStart))
                        return 1000;
                    return new DataValue("0 cm-1", 0, double.PositiveInfinity)
                    {
                        String = strWnStart
                    }.ConvertValue(Prefix.None);
                }
            }
            [XmlIgnore]
            public double EndWn
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strWnEnd))
                        return 2000;
                    return new DataValue("0 cm-1", 0, double.PositiveInfinity)
                    {
                        String = strWnEnd
                    }.ConvertValue(Prefix.None);
                }
            }
            /// <summary>
            /// TryParse also rejects null, so an absent element or non-integer text gives 1. Size
            /// follows the same rule with 100.
            /// </summary>
            [XmlIgnore]
            public int Count
            {
                get
                {
                    if (int.TryParse(strCount, out int cnt))
                        return cnt;
                    return 1;
                }
            }
            [XmlIgnore]
            public int Size
            {
                get
                {
                    if (int.TryParse(strSize, out int sze))
                        return sze;
                    return 100;
                }
            }
            [XmlIgnore]
            public double Res
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strRes))
                        return 2;
                    return new DataValue("0 cm-1/pt", 0, double.PositiveInfinity)
                    {
                        String = strRes
                    }.ConvertValue(Prefix.None);
                }
            }
            /// <summary>
            /// Blank means true; DutyCyclePrimacy below defaults the other way, to false.
            /// </summary>
            [XmlIgnore]
            public bool PointResPrimacy
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strPointPrimacy))
                        return true;
                    return ParseEnable(strPointPrimacy);
                }
            }
            [XmlIgnore]
            public double Wavenumber
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strWn))
                        return 1452;
                    return new DataValue("0 cm-1", 0, double.PositiveInfinity)
                    {
                        String = strWn
                    }.ConvertValue(Prefix.None);
                }
            }
            /// <summary>
            /// Parsed from strBoxcarCoaverages, giving 1 when that text is absent or not an
            /// integer. The boxcarCoaverages string is the persisted form.
            /// </summary>
            [XmlElement]
            public int BoxcarCoaverages
            {
                get
                {
                    if (Int32.TryParse(strBoxcarCoaverages, out int res))
                        return res;
                    return 1;
                }
            }
            /// <summary>
            /// Blank gives 0.25; otherwise the text is parsed against a "0 %" template and
            /// converted with Prefix.micro. ProbePower uses the same rule and default.
            /// </summary>
            [XmlIgnore]
            public double IRPower
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strIrPower))
                        return 0.25;
                    return new DataValue("0 %", 0, double.PositiveInfinity)
                    {
                        String = strIrPower
                    }.ConvertValue(Prefix.micro);
                }
            }
            /// <summary>
            /// Blank gives 200; otherwise converted with Prefix.kilo. PulseWidth_ns below does the
            /// same with Prefix.nano.
            /// </summary>
            [XmlIgnore]
            public double PulseRate_kHz
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strPulseRate))
                        return 200;
                    return new DataValue("0 kHz", 0, double.PositiveInfinity)
                    {
                        String = strPulseRate
                    }.ConvertValue(Prefix.kilo);
                }
            }
            [XmlIgnore]
            public double PulseWidth_ns
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strPulseWidth))
                        return 200;
                    return new DataValue("0 ns", 0, double.PositiveInfinity)
                    {
                        String = strPulseWidth
                    }.ConvertValue(Prefix.nano);
                }
            }
            /// <summary>
            /// Returns DataValue.Value directly, without a ConvertValue step like its neighbours
            /// use. Blank gives 3.
            /// </summary>
            [XmlIgnore]
            public double DutyCyclePercent
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strDutyCycle))
                        return 3;
                    return new DataValue("0 %", 0, double.PositiveInfinity)
                    {
                        String = strDutyCycle
                    }.Value;
                }
            }
            [XmlIgnore]
            public bool DutyCyclePrimacy
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strDutyCyclePrimacy))
                        return false;
                    return ParseEnable(strDutyCyclePrimacy);
                }
            }
            [XmlIgnore]
            public double ProbePower
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strProbePower))
                        return 0.25;
                    return new DataValue("0 %", 0, double.PositiveInfinity)
                    {
                        String = strProbePower
                    }.ConvertValue(Prefix.micro);
                }
            }
            [XmlIgnore]
            public int ProbePowerIndex
            {
                get
                {
                    if (Int32.TryParse(strProbePowerIndex, out int val))
                        return val;
                    return 0;
                }
            }
            [XmlIgnore]
            public double DetectorGain_dB
            {
                get
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(strDetectorGain))
                            return 0;
                        // Only the text before the first space is parsed, so "12 dB" gives 12
                        // while "12dB" fails. Blank gives 0, and any parse failure is rethrown
                        // with the offending text in the message.
                        return double.Parse(strDetectorGain.Split(new[] { ' ' })[0]);
                    }
                    catch (Exception e)
                    {
                        throw new Exception(string.Format("Unable to parse '{0}' as a gain value.", strDetectorGain ?? "<none>"), e);
                    }
                }
            }
            [XmlIgnore]
            public int DetectorGainIndex
            {
                get
                {
                    // TryParse fails on null or bad text, so both index accessors fall back to 0.
                    if (Int32.TryParse(strDetectorGainIndex, out int val))
                        return val;
                    return 0;
                }
            }
            [XmlIgnore]
            public double TimeConstantScalar
            {
                get
                {
                    // Absent or non-numeric text gives a neutral scalar of 1.0.
                    if (double.TryParse(strTimeConstantScalar, out double val))
                        return val;
                    return 1.0;
                }
            }
            #endregion accessors

            /// <summary>
            /// Raw list of channel signal names. Null means none, and XmlSerializer then omits the
            /// channels element.
            /// </summary>
            [XmlArray("channels")]
            [XmlArrayItem("channel")]
            public string[] dataSignals = null;
            [XmlIgnore]
            public IEnumerable<string> DataSignals
            {
                get
                {
                    if (dataSignals == null)
                        return new string[0] { };
                    return dataSignals;
                }
                set
                {
                    // Null or empty input stores null rather than an empty array, and the getter
                    // turns null back into an empty sequence, so callers never receive null.
                    if (value == null || value.Count() == 0)
                        dataSignals = null;
                    else
                        dataSignals = value.ToArray();
                }
            }

            [XmlIgnore]
            public IEnumerable<DataChannel> Channels
            {
                get
                {
                    // Lazily maps each name to its channel through the data-channels
                    // configuration, ignoring case, and drops disabled channels. The query runs on
                    // enumeration, so it reflects channel settings at that moment, not when the
                    // property was read.
                    if (this.dataSignals != null && this.dataSignals.Count() > 0)
                        return this.dataSignals.Select(ds => ConfigFile<ConfigFileDataChannels>.Config.GetChannel(ds,
                            StringComparison.InvariantCultureIgnoreCase)).Where(ch => ch.Enabled);
                    return new DataChannel[0] { };
                }
                set
                {
                    if (value == null)
                    {
                        // Null input stores an empty array, while input with no enabled channels
                        // stores null; the getter yields nothing in either case.
                        this.dataSignals = new string[0] { };
                        return;
                    }
                    this.dataSignals = value.Where(ch => ch.Enabled).Select(ch => ch.DataSignal).ToArray();
                    if (this.dataSignals.Length == 0)
                        this.dataSignals = null;
                }
            }

            [XmlElement("showReference")]
            public string strShowReference;
            [XmlIgnore]
            public bool ShowReference
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strShowReference))
                        return false;
                    return ParseEnable(strShowReference);
                }
            }

            [XmlElement("useSmoothing")]
            public string strUseSmoothing;
            [XmlIgnore]
            public bool UseSmoothing
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strUseSmoothing))
                        return false;
                    return ParseEnable(strUseSmoothing);
                }
            }
            [XmlElement("smoothingIntensity")]
            public string strSmoothingIntensity;
            [XmlIgnore]
            public int SmoothingIntensity
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strSmoothingIntensity))
                        return 1;
                    // Parsed against a "1 pt" template with a lower limit of 1, then cast to int,
                    // which truncates: a value of 2.9 gives 2. Blank gives 1.
                    return (int)(new DataValue("1 pt", 1, double.PositiveInfinity)
                    {
                        String = strSmoothingIntensity
                    }.Value);
                }
            }

            [XmlElement("useTipTable")]
            public string strUseTipTable;
            [XmlIgnore]
            public bool UseTipTable
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strUseTipTable))
                        return false;
                    return ParseEnable(strUseTipTable);
                }
            }

            [XmlElement("boxcarCoaverages")]
            public string strBoxcarCoaverages;

            /// <summary>
            /// Defaults to disabled with value "0", so a file without this element keeps the
            /// correction off.
            /// </summary>
            [XmlElement("baselineNoiseSamples")]
            public OptionalProperty baselineNoiseCorrection = new OptionalProperty() { strEnable = "false", strValue = "0" };
        }

        /// <summary>
        /// PLL settings. Clone copies all five fields; they are strings and doubles, so the copy
        /// shares no mutable state.
        /// </summary>
        public class PLLSettings : ICloneable
        {
            [XmlElement("Enabled")]
            public string strEnabled = "false";
            [XmlElement("Setpoint")]
            public string strSetpoint = "0 deg";
            [XmlElement("iGain")]
            public double IGain = 10;
            [XmlElement("pGain")]
            public double PGain = 10;
            [XmlElement("PhaseOffset")]
            public string strPhaseOffset = "0 deg";

            [XmlIgnore]
            public bool Enabled
            {
                get { return !string.IsNullOrWhiteSpace(strEnabled) && ParseEnable(strEnabled); }
                // The text is rewritten only when it is blank or the parsed state actually
                // changes. An existing spelling that ParseEnable accepts therefore survives an
                // unchanged assignment. Writes always use lowercase "true" or "false".
                set { if (string.IsNullOrWhiteSpace(strEnabled) || value != Enabled) strEnabled = value.ToString().ToLower(); }
            }
            [XmlIgnore]
            public DataValue Setpoint
            {
                get
                {
                    // Blank text throws instead of defaulting; PhaseOffset below follows the same
                    // rule. Other text is parsed with unbounded limits.
                    if (string.IsNullOrWhiteSpace(strSetpoint))
                        throw new Exception("'PLL Setpoint' was not specified.");
                    return new DataValue(strSetpoint, double.NegativeInfinity, double.PositiveInfinity);
                }
            }
            [XmlIgnore]
            public DataValue PhaseOffset
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strPhaseOffset))
                        throw new Exception("'PLL Phase Offset' was not specified.");
                    return new DataValue(strPhaseOffset, double.NegativeInfinity, double.PositiveInfinity);
                }
            }
            public object Clone()
            {
                return new PLLSettings()
                {
                    strEnabled = this.strEnabled,
                    strSetpoint = this.strSetpoint,
                    IGain = this.IGain,
                    PGain = this.PGain,
                    strPhaseOffset = this.strPhaseOffset,
                };
            }
        }

        public class TappingAFMIRSettings
        {
            [XmlElement("ConfigurationFile")]
            public string LockinConfigFilename { get; set; }
        }

        /// <summary>
        /// Spectra options. Blank text reads as false, and the bool setters here always overwrite
        /// the text with lowercase "true" or "false", even when the value is unchanged.
        /// </summary>
        public class SpectraSettings
        {
            [XmlElement("IncludeAttenuation")]
            public string strInclAtten { get; set; }
            [XmlIgnore]
            public bool InclAtten
            {
                get { return !String.IsNullOrWhiteSpace(strInclAtten) && ParseEnable(this.strInclAtten); }
                set { this.strInclAtten = value.ToString().ToLower(); }
            }

            [XmlElement("AlternateDirection")]
            public string strAlternateSweepDir { get; set; }
            [XmlIgnore]
            public bool AlternateSweepDir
            {
                get { return !String.IsNullOrWhiteSpace(strAlternateSweepDir) && ParseEnable(this.strAlternateSweepDir); }
                set { this.strAlternateSweepDir = value.ToString().ToLower(); }
            }

            [XmlArray("Channels"), XmlArrayItem("DataSignal")]
            public string[] dataSignals { get; set; }

            [XmlIgnore]
            public IEnumerable<DataChannel> Channels
            {
                get
                {
                    // Names are resolved ignoring case through the data-channels configuration,
                    // and disabled channels are dropped. An assignment with no enabled channels
                    // stores null.
                    if (this.dataSignals != null && this.dataSignals.Length > 0)
                        return this.dataSignals.Select(ds =>
                            ConfigFile<ConfigFileDataChannels>.Config.GetChannel(ds, StringComparison.InvariantCultureIgnoreCase)).Where(ch => ch.Enabled);
                    return new DataChannel[0] { };
                }
                set
                {
                    this.dataSignals = value.Where(ch => ch.Enabled).Select(ch => ch.DataSignal).ToArray();
                    if (this.dataSignals.Length == 0)
                        this.dataSignals = null;
                }
            }

            [XmlElement("UseMinOffset")]
            public string strUseMinOffset { get; set; }
            [XmlIgnore]
            public bool UseMinOffset
            {
                get { return !string.IsNullOrWhiteSpace(strUseMinOffset) && ParseEnable(strUseMinOffset); }
                set { this.strUseMinOffset = value.ToString().ToLower(); }
            }
        }

        /// <summary>
        /// Hyperspectral timing and display options. All values are text, parsed and clamped on
        /// every read.
        /// </summary>
        public class HyperspectraSettings
        {
            [XmlElement(DataType = "duration", ElementName = "TipMoveTime")]
            public string strTipMoveDuration;
            [XmlElement("TipMoveTrigger")]
            public string strTipMoveTrigIn;
            [XmlElement("TipMoveTriggerEdge")]
            public string strTipMoveTrigEdge;
            [XmlElement("TipMoveUseWaveTrigger")]
            public string strTipMoveUseWWTrigger;
            [XmlElement("TipMoveFirstTriggerIndex")]
            public string strTipMoveFirstIndex;
            [XmlElement("PreAcquireDataPoints")]
            public string strNumPreAcqPts;
            [XmlElement("SkipDataPoints")]
            public string strSkipDataCount;
            [XmlElement("LastSpectraCount")]
            public string strNumGraphsToShow;
            [XmlElement("DefaultWavenumber")]
            public string strDefaultWavenumber;
            [XmlElement("DefaultLinewidth")]
            public string strDefaultLinewidth;

            [XmlIgnore]
            public TimeSpan TipMoveDuration
            {
                get
                {
                    try
                    {
                        // The text is an XML Schema duration, so "PT1.5S" gives 1.5 seconds.
                        // IsNullOrEmpty lets whitespace-only text reach XmlConvert; that case, and
                        // any other malformed text, ends in the catch and yields zero rather than
                        // an exception.
                        return string.IsNullOrEmpty(strTipMoveDuration) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(strTipMoveDuration);
                    }
                    catch { return TimeSpan.Zero; }
                }
            }
            [XmlIgnore]
            public TriggerIn TipMoveTrigIn
            {
                // Trigger and edge parsing are handed to ParseTrigger and ParseEdge with whatever
                // text is stored, including null.
                get { return ParseTrigger(strTipMoveTrigIn); }
            }
            [XmlIgnore]
            public TTLEdge TipMoveTrigEdge
            {
                get { return ParseEdge(strTipMoveTrigEdge); }
            }
            [XmlIgnore]
            public bool TipMoveUseWWTrigger
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strTipMoveUseWWTrigger))
                        return false;
                    return ParseEnable(strTipMoveUseWWTrigger);
                }
            }
            [XmlIgnore]
            public int TipMoveFirstIndex
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strTipMoveFirstIndex))
                        return 0;
                    // int.Parse throws on non-integer text, and negative numbers are clamped to 0.
                    // NumPreAcqPts, SkipDataCount and NumGraphsToShow share this rule.
                    return Math.Max(0, int.Parse(strTipMoveFirstIndex));
                }
            }
            [XmlIgnore]
            public int NumPreAcqPts
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(strNumPreAcqPts))
                        return Math.Max(0, int.Parse(strNumPreAcqPts));
                    return 0;
                }
            }
            [XmlIgnore]
            public int SkipDataCount
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(strSkipDataCount))
                        return Math.Max(0, int.Parse(strSkipDataCount));
                    return 0;
                }
            }
            [XmlIgnore]
            public int NumGraphsToShow
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(strNumGraphsToShow))
                        return Math.Max(0, int.Parse(strNumGraphsToShow));
                    return 0;
                }
                // Stores the magnitude, so -3 is saved as "3".
                set { strNumGraphsToShow = Math.Abs(value).ToString(); }
            }
            [XmlIgnore]
            public double DefaultWavenumber
            {
                get
                {
                    // Enforces a floor of 1.0, so "0.2" reads as 1.0. Blank gives 1400.
                    if (!string.IsNullOrWhiteSpace(strDefaultWavenumber))
                        return Math.Max(1.0, double.Parse(strDefaultWavenumber));
                    return 1400;
                }
                // Stores the magnitude rounded to six decimals, formatted in the current culture,
                // so -1450.1234567 becomes "1450.123457".
                set { strDefaultWavenumber = Math.Round(Math.Abs(value), 6).ToString(); }
            }
            [XmlIgnore]
            public double DefaultLinewidth
            {
                get
                {
                    // Negative text reads as its magnitude, and blank gives 5. The setter rounds
                    // to two decimals, so 4.567 is stored as "4.57".
                    if (!string.IsNullOrWhiteSpace(strDefaultLinewidth))
                        return Math.Abs(double.Parse(strDefaultLinewidth));
                    return 5;
                }
                set { strDefaultLinewidth = Math.Round(Math.Abs(value), 2).ToString(); }
            }
        }

        /// <summary>
        /// Pulse tuning UI settings
        /// </summary>
        public class PulseTuneSettings : ICloneable
        {
            /// <summary>
            /// Written as an XML attribute. When the file is written, rawPulseTuneConfig overwrites
            /// it with the dictionary key or "default".
            /// </summary>
            [XmlAttribute("AFMMode")]
            public string afmModeKey { get; set; }

            [XmlElement("Range")]
            public string strRange { get; set; }
            [XmlElement("Points")]
            public string strPoints { get; set; }
            [XmlElement("Duration")]
            public string strDuration { get; set; }
            [XmlElement("Harmonic")]
            public string strHarmonic { get; set; }

            [XmlIgnore]
            public int Harmonic
            {
                get
                {
                    int nVal = 1;
                    float result;
                    // The text is parsed as a float, rounded and given a floor of 1: "2.6" gives
                    // 3, "0" gives 1, and bad text gives 1. Math.Round rounds halves to even, so
                    // "2.5" gives 2.
                    if (!String.IsNullOrWhiteSpace(strHarmonic) && float.TryParse(strHarmonic, out result))
                        nVal = Math.Max(1, (int)Math.Round(result));
                    return nVal;
                }
                set { strHarmonic = Math.Max(1, value).ToString(); }
            }

            [XmlElement("KeepLaserOn")]
            public string strKeepLaserOn { get; set; }
            [XmlIgnore]
            public bool KeepLaserOn
            {
                get { return !string.IsNullOrWhiteSpace(strKeepLaserOn) && ParseEnable(strKeepLaserOn); }
                // Keeps the existing spelling on an unchanged assignment, like
                // PLLSettings.Enabled; the other bool properties of this class work the same way.
                set { if (string.IsNullOrWhiteSpace(strKeepLaserOn) || value != KeepLaserOn) strKeepLaserOn = value.ToString().ToLower(); }
            }

            [XmlElement("AcquirePhase")]
            public string strDoAcquirePhase { get; set; }
            [XmlIgnore]
            public bool DoAcquirePhase
            {
                get { return !string.IsNullOrWhiteSpace(strDoAcquirePhase) && ParseEnable(strDoAcquirePhase); }
                set { if (string.IsNullOrWhiteSpace(strDoAcquirePhase) || value != DoAcquirePhase) strDoAcquirePhase = value.ToString().ToLower(); }
            }

            [XmlElement("UnwrapPhase")]
            public string strUnwrapPhase { get; set; }
            [XmlIgnore]
            public bool UnwrapPhase
            {
                get { return !string.IsNullOrWhiteSpace(strUnwrapPhase) && ParseEnable(strUnwrapPhase); }
                set { if (string.IsNullOrWhiteSpace(strUnwrapPhase) || value != UnwrapPhase) strUnwrapPhase = value.ToString().ToLower(); }
            }


            [XmlElement("ChannelOverride")]
            public string strChannelOverride { get; set; }
            [XmlIgnore]
            public bool ChannelOverride
            {
                get { return !string.IsNullOrWhiteSpace(strChannelOverride) && ParseEnable(strChannelOverride); }
                set { if (string.IsNullOrWhiteSpace(strChannelOverride) || value != ChannelOverride) strChannelOverride = value.ToString().ToLower(); }
            }

            [XmlArray("Channels"), XmlArrayItem("DataSignal")]
            public string[] dataSignals { get; set; }

            [XmlElement("Auto")]
            public AutoSettings AutoTune { get; set; }
            public object Clone()
            {
                // Deep copy: the signal array is copied and AutoTune is cloned, so editing the
                // clone leaves the stored settings untouched. Strings are shared, which is
                // harmless because they are immutable.
                return new PulseTuneSettings()
                {
                    afmModeKey = this.afmModeKey,
                    strRange = this.strRange,
                    strPoints = this.strPoints,
                    strDuration = this.strDuration,
                    strHarmonic = this.strHarmonic,
                    strKeepLaserOn = this.strKeepLaserOn,
                    strDoAcquirePhase = this.strDoAcquirePhase,
                    strUnwrapPhase = this.strUnwrapPhase,
                    strChannelOverride = this.strChannelOverride,
                    dataSignals = (dataSignals == null ? null : dataSignals.ToArray()),
                    AutoTune = (AutoTune == null ? null : AutoTune.Clone() as AutoSettings),
                };
            }

            /// <summary>
            /// Automatic tuning options: frequency search band, threshold, a PLL section, and
            /// separate sweep parameters for spectra and imaging.
            /// </summary>
            public class AutoSettings : ICloneable
            {
                [XmlElement("Threshold")]
                public string strThreshold { get; set; }
                [XmlElement("FrequencyMin")]
                public string strFreqMin { get; set; }
                [XmlElement("FrequencyMax")]
                public string strFreqMax { get; set; }
                [XmlElement("PLL")]
                public PLLSettings PLL { get; set; }
                [XmlElement("Spectra")]
                public AutoPulseTuneParameters Spectra { get; set; }
                [XmlElement("Imaging")]
                public AutoPulseTuneParameters Imaging { get; set; }

                [XmlIgnore]
                public double FreqMinHz
                {
                    get
                    {
                        // Read through a "0 kHz" template with limits 0 and 5e7. The setter uses
                        // an unbounded template, assigns Value and stores whatever String
                        // DataValue then produces. FreqMaxHz works identically.
                        return new DataValue("0 kHz", 0, 50000000) { String = strFreqMin }.Value;
                    }
                    set
                    {
                        DataValue dv = new DataValue("0 kHz", 0, double.PositiveInfinity);
                        dv.Value = value;
                        strFreqMin = dv.String;
                    }
                }
                [XmlIgnore]
                public double FreqMaxHz
                {
                    get
                    {
                        return new DataValue("0 kHz", 0, 50000000) { String = strFreqMax }.Value;
                    }
                    set
                    {
                        DataValue dv = new DataValue("0 kHz", 0, double.PositiveInfinity);
                        dv.Value = value;
                        strFreqMax = dv.String;
                    }
                }
                [XmlIgnore]
                public double ThresholdValue
                {
                    get
                    {
                        try
                        {
                            // Any exception from parsing the threshold text yields 0 instead of
                            // propagating.
                            return new DataValue(this.strThreshold).Value;
                        }
                        catch { return 0; }
                    }
                }

                /// <summary>
                /// Fixed signal name that is never read from the file.
                /// </summary>
                [XmlIgnore]
                public string ThresholdDataSignal { get { return "amplitude2"; } }

                public object Clone()
                {
                    // Nested PLL, Spectra and Imaging objects are cloned too, so the clone and the
                    // source share no mutable objects.
                    return new AutoSettings()
                    {
                        strThreshold = this.strThreshold,
                        strFreqMin = this.strFreqMin,
                        strFreqMax = this.strFreqMax,
                        PLL = (PLL == null ? null : PLL.Clone() as PLLSettings),
                        Spectra = (Spectra == null ? null : Spectra.Clone() as AutoPulseTuneParameters),
                        Imaging = (Imaging == null ? null : Imaging.Clone() as AutoPulseTuneParameters),
                    };
                }
            }
        }

        public class AutoPulseTuneParameters : ICloneable
        {
            [XmlElement("Enabled")]
            public string strEnabled { get; set; }
            [XmlIgnore]
            public bool Enabled
            {
                get { return !string.IsNullOrWhiteSpace(this.strEnabled) && ParseEnable(this.strEnabled); }
                // Same spelling-preserving rule as PLLSettings.Enabled.
                set { if (string.IsNullOrWhiteSpace(this.strEnabled) || value != this.Enabled) this.strEnabled = value.ToString().ToLower(); }
            }
            [XmlElement("Range")]
            public string strRange { get; set; }
            [XmlIgnore]
            public double FreqRangeHz
            {
                get
                {
                    return new DataValue("0 kHz", 0, 50000000) { String = strRange }.Value;
                }
                set
                {
                    DataValue dv = new DataValue("0 kHz", 0, double.PositiveInfinity);
                    dv.Value = value;
                    strRange = dv.String;
                }
            }
            [XmlElement("Resolution")]
            public string strNumPoints { get; set; }
            [XmlIgnore]
            public int NumPoints
            {
                get
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(strNumPoints))
                            return 16;
                        // Blank gives 16. Otherwise the value is rounded and raised to at least 2,
                        // so "1" gives 2 and "7.6" gives 8. Any parse failure also gives 16, and
                        // the setter applies the same floor of 2.
                        return Math.Max(2, (int)Math.Round(new DataValue(strNumPoints).Value));
                    }
                    catch { return 16; }
                }
                set
                {
                    strNumPoints = Math.Max(2, value).ToString();
                }
            }
            [XmlElement("Duration")]
            public string strDuration { get; set; }
            [XmlIgnore]
            public double DurationSec
            {
                // Parsed against a "0 ms" template with limits 0 and 120; Value is returned.
                get { return new DataValue("0 ms", 0, 120) { String = this.strDuration }.Value; }
            }

            public object Clone()
            {
                return new AutoPulseTuneParameters()
                {
                    strEnabled = this.strEnabled,
                    strRange = this.strRange,
                    strNumPoints = this.strNumPoints,
                    strDuration = this.strDuration
                };
            }
        }

        /// <summary>
        /// Four position values stored both in this file and under the current user's nanoIR
        /// registry key. Each getter prefers the file text when it parses as a number.
        /// </summary>
        public class PersistentVariables
        {
            //XmlElement
            [XmlElement("OAPFocusPosition")]
            public string strLastOAPFocusPosition { get; set; }
            [XmlElement("OAPFocusOffset")]
            public string strOAPFocusPositionOffset { get; set; }
            [XmlElement("MREFXOffset")]
            public string strMREFXPositionOffset { get; set; }
            [XmlElement("MREFYOffset")]
            public string strMREFYPositionOffset { get; set; }

            //XmlIgnore
            [XmlIgnore]
            public double LastOAPFocusPosition
            {
                get
                {
                    double val;
                    if (!string.IsNullOrWhiteSpace(strLastOAPFocusPosition) && double.TryParse(strLastOAPFocusPosition, out val))
                        return val;
                    // Falls back to the registry when the file text is blank or not a number,
                    // defaulting to 0. CreateSubKey opens the key, creating it if it is missing,
                    // and the using block disposes it after the read.
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        return Program.RegGetDouble(Key, @"LastOAPFocusPosition", 0);
                }
                set
                {
                    // Writes to both stores, so the file and the registry agree after any
                    // assignment. The string is formatted in the current culture, which matches
                    // the double.TryParse in the getter; the other three properties follow the
                    // same pattern under their own value names.
                    strLastOAPFocusPosition = value.ToString();
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        Program.RegSet(Key, @"LastOAPFocusPosition", value);
                }
            }
            [XmlIgnore]
            public double OAPFocusPositionOffset
            {
                get
                {
                    double val;
                    if (!string.IsNullOrWhiteSpace(strOAPFocusPositionOffset) && double.TryParse(strOAPFocusPositionOffset, out val))
                        return val;
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        return Program.RegGetDouble(Key, @"OAPFocusPositionOffset", 0);
                }
                set
                {
                    strOAPFocusPositionOffset = value.ToString();
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        Program.RegSet(Key, @"OAPFocusPositionOffset", value);
                }
            }
            [XmlIgnore]
            public double MREFXPositionOffset
            {
                get
                {
                    double val;
                    if (!string.IsNullOrWhiteSpace(strMREFXPositionOffset) && double.TryParse(strMREFXPositionOffset, out val))
                        return val;
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        return Program.RegGetDouble(Key, @"MREFXPositionOffset", 0);
                }
                set
                {
                    strMREFXPositionOffset = value.ToString();
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        Program.RegSet(Key, @"MREFXPositionOffset", value);
                }
            }
            [XmlIgnore]
            public double MREFYPositionOffset
            {
                get
                {
                    double val;
                    if (!string.IsNullOrWhiteSpace(strMREFYPositionOffset) && double.TryParse(strMREFYPositionOffset, out val))
                        return val;
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        return Program.RegGetDouble(Key, @"MREFYPositionOffset", 0);
                }
                set
                {
                    strMREFYPositionOffset = value.ToString();
                    using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\nanoIR"))
                        Program.RegSet(Key, @"MREFYPositionOffset", value);
                }
            }

        }

        public class NanoIRHardwareConfig
        {
            [XmlElement("IRFilter")]
            public NanoIRFilterConfig IRFilter { get; set; }

            [XmlElement("ZIConfiguration")]
            public string strZurichConfigFilename { get; set; }
            /// <summary>
            /// Getter-only, so only the filename text is persisted.
            /// </summary>
            public bool HasZIConfig { get { return !String.IsNullOrWhiteSpace(strZurichConfigFilename); } }
        }

        /// <summary>
        /// IR filter description: actuators, labelled filter positions and calibration samples,
        /// each switchable through its own enabled text.
        /// </summary>
        public class NanoIRFilterConfig
        {
            [XmlElement("enabled")]
            public string strEnabled { get; set; }

            [XmlArray("Actuators"), XmlArrayItem("Actuator")]
            public ActuatorAssignment[] ActuatorDescriptors { get; set; }

            [XmlArray("Positions"), XmlArrayItem("Position")]
            public FilterPosition[] FilterPositions { get; set; }

            [XmlArray("CalibrationSamples"), XmlArrayItem("Sample")]
            public FilterPosition[] CalibrationSamplePositions { get; set; }

            #region event handling
            public static event Action IRFilterChanged;
            public static void IRFilterChangedNotify()
            {
                // Handler failures are written to the error log and swallowed, so a notification
                // never throws into the caller.
                try { if (IRFilterChanged != null) IRFilterChanged(); }
                catch (Exception ex) { Program.WriteToErrorLog(ex); }
            }
            #endregion

            public bool IsEnabled
            {
                get
                {
                    // Blank means enabled, so a file without the element turns the filter on.
                    if (string.IsNullOrWhiteSpace(strEnabled))
                        return true;
                    return ParseEnable(strEnabled);
                }
            }

            public IEnumerable<ActuatorAssignment> ValidActuatorDescriptors
            {
                get
                {
                    // Empty when the filter is disabled or has no actuator list; otherwise the
                    // enabled descriptors, filtered lazily.
                    if (IsEnabled && ActuatorDescriptors != null)
                        return ActuatorDescriptors.Where(d => d.Enabled);
                    return new List<ActuatorAssignment>();
                }
            }

            public IEnumerable<FilterPosition> ValidFilterPositions
            {
                get
                {
                    if (IsEnabled && FilterPositions != null)
                    {
                        // N, the number of valid actuators, is counted once when the property is
                        // read. Every returned position array is forced to length N.
                        var N = ValidActuatorDescriptors.Count();
                        // Returns new copies. A blank label is replaced by ToString. Positions are
                        // truncated or zero-padded to N, so with N = 3, [1.0] becomes [1, 0, 0],
                        // [1, 2, 3, 4] becomes [1, 2, 3], and null becomes three zeros. Editing
                        // the copies leaves FilterPositions unchanged.
                        return FilterPositions.Where(item => item.IsEnabled).Select(item => new FilterPosition()
                        {
                            label = string.IsNullOrWhiteSpace(item.label) ? item.ToString() : item.label,
                            power = item.power,
                            position = (item.position == null) ? new double[N] : (item.position.Length >= N ? item.position.Take(N).ToArray() : item.position.Concat(new double[N - item.position.Length]).ToArray())
                        });
                    }
                    return new FilterPosition[0];
                }
            }

            public IEnumerable<FilterPosition> ValidCalibrationSamples
            {
                get
                {
                    var N = ValidActuatorDescriptors.Count();
                    // Returns nothing when the filter is off, the list is absent or no actuator is
                    // valid. Otherwise it builds the same normalized copies as
                    // ValidFilterPositions.
                    if (!IsEnabled || CalibrationSamplePositions == null || 0 >= N)
                        return new FilterPosition[0];
                    return CalibrationSamplePositions.Where(item => item.IsEnabled).Select(item => new FilterPosition()
                    {
                        label = string.IsNullOrWhiteSpace(item.label) ? item.ToString() : item.label,
                        power = item.power,
                        position = (item.position == null) ? new double[N] : (item.position.Length >= N ? item.position.Take(N).ToArray() : item.position.Concat(new double[N - item.position.Length]).ToArray())
                    });
                }
            }

            public class FilterPosition
            {
                [XmlElement("enabled")]
                public string strEnabled { get; set; }
                public bool IsEnabled
                {
                    get
                    {
                        // Blank means enabled; the copies built above leave this text unset, so
                        // they always read as enabled.
                        if (string.IsNullOrWhiteSpace(strEnabled))
                            return true;
                        return ParseEnable(strEnabled);
                    }
                }

                [XmlElement("label")]
                public string label { get; set; }
                [XmlElement("power")]
                public double power { get; set; }
                [XmlArray("Positions"), XmlArrayItem("Position")]
                public double[] position { get; set; }

                public override string ToString()
                {
                    // Without a label, power is shown as a percentage with up to two decimals, so
                    // 0.125 gives "12.5 %".
                    if (string.IsNullOrWhiteSpace(this.label))
                        return string.Format("{0:0.##} %", this.power * 100);
                    return this.label;
                }
            }
        }

        /// <summary>
        /// Optional value: an enable flag that defaults to off, plus text that DataValue parses on
        /// access.
        /// </summary>
        public class OptionalValue
        {
            [XmlElement("enable")]
            public string strEnable { get; set; }

            [XmlIgnore]
            public bool IsEnabled
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strEnable))
                        return false;
                    return ParseEnable(strEnable);
                }
            }

            [XmlElement("value")]
            public string strValue { get; set; }

            [XmlIgnore]
            public DataValue DataValue
            {
                get
                {
                    // Blank text yields zero as a percent ratio instead of throwing; any other
                    // text is parsed again on every access.
                    if (string.IsNullOrWhiteSpace(strValue))
                        return new DataValue()
                        {
                            Metric = Lorvovia.Metric.Metric.Ratio,
                            Prefix = Prefix.Percent,
                            Value = 0,
                        };
                    return new DataValue(strValue);
                }
            }
            /// <summary>
            /// Goes through the DataValue accessor, so every read parses the text again.
            /// </summary>
            [XmlIgnore]
            public double Value { get { return DataValue.Value; } }
        }

        /// <summary>
        /// Same enable rule as OptionalValue, but the value stays raw text for the caller to
        /// interpret.
        /// </summary>
        public class OptionalProperty
        {
            [XmlElement("enable")]
            public string strEnable { get; set; }

            [XmlIgnore]
            public bool IsEnabled
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strEnable))
                        return false;
                    return ParseEnable(strEnable);
                }
            }

            [XmlElement("value")]
            public string strValue { get; set; }
        }
        #endregion data types
    }
}
