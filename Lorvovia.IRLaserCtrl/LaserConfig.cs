/*
 * Describes a laser's configuration, which XmlSerializer reads from and writes to XML, together
 * with the output stages the laser can tune. LaserConfig holds timeouts, parking, pulse limits and
 * an array of LaserStage entries. Its Validate checks stage units, overlap of stages within a
 * bandwidth, and both timeouts. Many properties come in pairs: a string element that is parsed
 * into an ignored typed property, and a read-only XSpecified flag that XmlSerializer consults to
 * decide whether to write the element. The laser type comes from the Type element or is resolved
 * on first use from LaserDefinitionList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using static Lorvovia.IRLaserCtrl.ConfigFileLaser;
using System.Security.Permissions;
using System.ComponentModel;
using System.Xml;
using Lorvovia.Utilities;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Each XmlInclude names a derived configuration class, so XmlSerializer can read and write it
    /// through xsi:type wherever a LaserConfig is declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(IRLaserCtrlDirectDrive.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlDaylightSidekick.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlAPECarmina.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlBlockIXROTOR15.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlBlockSELDERO.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlM2Firefly.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlSynchrotron.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlMonoLux.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlMIRcat.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlNSRL_FEL.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlUntunableCW.Configuration))]
    [XmlInclude(typeof(IRLaserCtrlVirtual.Configuration))]
    public class LaserConfig
    {
        /// <summary>
        /// Serves both as the initial command timeout and as the value used when the LaserTimeout
        /// element is blank.
        /// </summary>
        private static readonly TimeSpan m_defaultCommandTimeout = TimeSpan.FromSeconds(20.0);

        /// <summary>
        /// Serialized values parsed into type.
        /// </summary>
        private LaserType? typeID = null;
        private string m_deviceName;

        /// <summary>
        /// Serialized values parsed into timespan.
        /// </summary>
        private TimeSpan m_commandTimeout = m_defaultCommandTimeout;

        /// <summary>
        /// Keeps optional bounds as raw strings. Minimum and Maximum parse them into
        /// Lorvovia.Metric.DataValue on each access and return null when their string is blank.
        /// </summary>
        [Serializable]
        public class MetricRange
        {
            [XmlElement("Minimum")]
            public string minimumStr;

            /// <summary>
            /// Blank strings count as unspecified, so XmlSerializer omits the element.
            /// </summary>
            [XmlIgnore]
            public bool minimumStrSpecified
            {
                get { return !String.IsNullOrWhiteSpace(minimumStr); }
            }

            [XmlElement("Maximum")]
            public string maximumStr;

            [XmlIgnore]
            public bool maximumStrSpecified
            {
                get { return !String.IsNullOrWhiteSpace(maximumStr); }
            }

            /// <summary>
            /// When both bounds are given, returns the smaller value, so swapped bounds still give
            /// an ordered range: Minimum "10" with Maximum "5" yields 5 here and 10 from Maximum.
            /// </summary>
            [XmlIgnore]
            public Lorvovia.Metric.DataValue Minimum
            {
                get
                {
                    if (minimumStrSpecified)
                    {
                        var result = new Lorvovia.Metric.DataValue(minimumStr, 0, double.PositiveInfinity);
                        if (maximumStrSpecified)
                        {
                            var max = new Lorvovia.Metric.DataValue(maximumStr, 0, double.PositiveInfinity);
                            return max.Value < result.Value ? max : result;
                        }
                        return result;
                    }
                    return null;
                }
            }

            /// <summary>
            /// Mirror of Minimum: when both bounds are given, returns the larger of the two parsed
            /// values.
            /// </summary>
            [XmlIgnore]
            public Lorvovia.Metric.DataValue Maximum
            {
                get
                {
                    if (maximumStrSpecified)
                    {
                        var result = new Lorvovia.Metric.DataValue(maximumStr, 0, double.PositiveInfinity);
                        if (minimumStrSpecified)
                        {
                            var min = new Lorvovia.Metric.DataValue(minimumStr, 0, double.PositiveInfinity);
                            return min.Value > result.Value ? min : result;
                        }
                        return result;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Holds whether an inactivity limit applies and how long it is. A new instance is enabled
        /// with a two-hour limit.
        /// </summary>
        [Serializable]
        public class InactiveLaserTimeout
        {
            [XmlElement("Enable")]
            public bool IsEnabled { get; set; } = true;

            private static readonly TimeSpan m_defaultTimeout = TimeSpan.FromHours(2);
            public InactiveLaserTimeout()
            {
                InactiveDurationLimit = m_defaultTimeout;
            }

            /// <summary>
            /// XML form of InactiveDurationLimit. The getter writes TimeSpan.ToString text such as
            /// 02:00:00. The setter parses with Parser.ParseTimeSpan, resets blank text to two
            /// hours, and rethrows parse errors with the offending text.
            /// </summary>
            [XmlElement("InactiveDurationLimit")]
            public string InactiveDurationLimitString
            {
                get { return InactiveDurationLimit.ToString(); }
                set
                {
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            InactiveDurationLimit = Parser.ParseTimeSpan(value);
                        }
                        else
                        {
                            InactiveDurationLimit = m_defaultTimeout;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Failed to parse configured value ({value}) for laser's inactive duration limit.", ex);
                    }
                }
            }

            [XmlIgnore]
            public TimeSpan InactiveDurationLimit { get; set; }

            /// <summary>
            /// Does not look at IsEnabled, so even a disabled timeout must hold a positive limit.
            /// </summary>
            public void Validate()
            {
                if (InactiveDurationLimit.Ticks <= 0)
                {
                    throw new Exception($"Inactive duration limit, {InactiveDurationLimit.ToString()}, must be a positive value.");
                }
            }
        }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The getter resolves the type lazily through GetLaserType. The setter, which
        /// XmlSerializer calls when a Type element is present, fixes the type and skips that
        /// lookup.
        /// </summary>
        [XmlElement("Type")]
        public LaserType LaserType
        {
            get { return GetLaserType(); }
            set { typeID = value; }
        }

        /// <summary>
        /// Hidden from property grids and IntelliSense. Blank text restores the 20-second default,
        /// and parse failures are rethrown with the value and the laser Name.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(DataType = "duration", ElementName = "LaserTimeout")]
        public string CommandTimeoutString
        {
            get { return CommandTimeout.ToString(); }
            set
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        CommandTimeout = Parser.ParseTimeSpan(value);
                    }
                    else
                    {
                        CommandTimeout = m_defaultCommandTimeout;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception($"Failed to parse command timeout value ({value}) for {this.Name} laser.", ex);
                }
            }
        }

        [XmlIgnore]
        public TimeSpan CommandTimeout
        {
            get { return m_commandTimeout; }
            set { m_commandTimeout = value; }
        }

        /// <summary>
        /// Follows the CommandTimeoutString pattern, except that blank text means TimeSpan.Zero,
        /// which is also the value when the element is absent. Negative values are not rejected
        /// here or in Validate.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(DataType = "duration", ElementName = "StartEmitSettleTime")]
        public string StartEmitSettleTimeString
        {
            get { return StartEmitSettleTime.ToString(); }
            set
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        StartEmitSettleTime = Parser.ParseTimeSpan(value);
                    }
                    else
                    {
                        StartEmitSettleTime = TimeSpan.Zero;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception($"Failed to parse the starting emission settle time ({value}) for {this.Name} laser.", ex);
                }
            }
        }

        [XmlIgnore]
        public TimeSpan StartEmitSettleTime { get; set; }

        [XmlElement("InactiveLaserTimeout")]
        public InactiveLaserTimeout InactiveLaser { get; set; } = new InactiveLaserTimeout();

        /// <summary>
        /// Validate requires at least one stage.
        /// </summary>
        [XmlArray("Stages"), XmlArrayItem("Stage")]
        public LaserStage[] Stage;

        [XmlElement("Park")]
        public double ParkWavenumber;

        /// <summary>
        /// Park is written only when positive, so zero means no park wavenumber.
        /// </summary>
        [XmlIgnore]
        public bool ParkWavenumberSpecified
        {
            get { return ParkWavenumber > 0.0; }
        }

        [XmlElement("SafeParkOnStopEmit")]
        public bool SafeParkOnStopEmit;

        /// <summary>
        /// This flag and the bool flags below follow one pattern: the element is written only when
        /// true, and an absent element reads back as false.
        /// </summary>
        [XmlIgnore]
        public bool SafeParkOnStopEmitSpecified
        {
            get { return SafeParkOnStopEmit; }
        }

        public string DeviceName
        {
            get { return m_deviceName; }
            set { m_deviceName = value; }
        }

        /// <summary>
        /// Only a non-empty device name is written.
        /// </summary>
        [XmlIgnore]
        public bool DeviceNameSpecified
        {
            get { return !string.IsNullOrEmpty(DeviceName); }
        }

        public string ParamGenName { get; set; }

        [XmlIgnore]
        public bool ParamGenNameSpecified
        {
            get { return !String.IsNullOrEmpty(ParamGenName); }
        }

        public bool SuppressDeviceName { get; set; }

        [XmlIgnore]
        public bool SuppressDeviceNameSpecified
        {
            get { return SuppressDeviceName; }
        }

        public bool SuppressParamGenName { get; set; }

        [XmlIgnore]
        public bool SuppressParamGenNameSpecified
        {
            get { return SuppressParamGenName; }
        }

        [XmlArray("NoParking"), XmlArrayItem("Range")]
        public Range[] noParkRange;

        [XmlElement("PulseRate")]
        public MetricRange PulseRateLimits { get; set; }

        /// <summary>
        /// Each limit element is written only when its MetricRange object exists.
        /// </summary>
        [XmlIgnore]
        public bool PulseRateLimitsSpecified
        {
            get { return PulseRateLimits != null; }
        }

        [XmlElement("PulseWidth")]
        public MetricRange PulseWidthLimits { get; set; }

        [XmlIgnore]
        public bool PulseWidthLimitsSpecified
        {
            get { return PulseWidthLimits != null; }
        }

        [XmlElement("DutyCycle")]
        public MetricRange DutyCycleLimits { get; set; }

        [XmlIgnore]
        public bool DutyCycleLimitsSpecified
        {
            get { return DutyCycleLimits != null; }
        }

        /// <summary>
        /// Raw text of the laser-level option. It stays a string so that words such as yes or
        /// disabled are accepted through ParseEnable.
        /// </summary>
        [XmlElement("Suppress_m12")]
        public string strSuppressM12 { get; set; }

        /// <summary>
        /// Whether the suppress_m12 option is given
        /// </summary>
        [XmlIgnore]
        public bool strSuppressM12Specified
        {
            get { return !String.IsNullOrWhiteSpace(strSuppressM12); }
        }

        /// <summary>
        /// Parsed value of the suppress_m12 option
        /// </summary>
        [XmlIgnore]
        public bool Suppress_m12
        {
            // False when the option is absent. Text that ParseEnable does not recognize throws on
            // every read.
            get { return strSuppressM12Specified && ParseEnable(strSuppressM12); }
        }

        /// <summary>
        /// CurrentMin and CurrentMax are written only when CanSetCurrent is true, so limits set on
        /// a laser that cannot set current are dropped on save.
        /// </summary>
        public bool CanSetCurrent { get; set; }

        [XmlIgnore]
        public bool CanSetCurrentSpecified
        {
            get { return CanSetCurrent; }
        }

        public double CurrentMin { get; set; }

        [XmlIgnore]
        public bool CurrentMinSpecified
        {
            get { return CanSetCurrent; }
        }

        public double CurrentMax { get; set; }

        [XmlIgnore]
        public bool CurrentMaxSpecified
        {
            get { return CanSetCurrent; }
        }

        /// <summary>
        /// Throws on the first problem it finds: no stages, a stage with the wrong units,
        /// overlapping stages within one bandwidth, an invalid inactivity limit, or a non-positive
        /// command timeout. Derived configurations can override it to add checks.
        /// </summary>
        public virtual void Validate()
        {
            if (Stage == null || Stage.Length == 0)
            {
                throw new Exception(string.Format("{0} laser configuration does not have any configured stages.", Name));
            }
            foreach (LaserStage child in Stage)
            {
                child.Validate();
            }
            if (Stage.Length > 1)
            {
                List<Tuple<LaserStage, LaserStage>> overlaps = new List<Tuple<LaserStage, LaserStage>>();
                // Distinct drops the repeats that Enum.GetValues returns when members share a
                // value. Within each bandwidth, stages are sorted by Min and only neighbours are
                // compared, and touching ends count as overlap: 1000–1200 and 1200–1400 overlap,
                // while 1000–1199 and 1200–1400 do not. Stages in different bandwidths are never
                // compared.
                foreach (Bandwidth bw in Enum.GetValues(typeof(Bandwidth)).Cast<Bandwidth>().Distinct())
                {
                    LaserStage[] bwStages = Stage.Where(x => x.Bandwidth == bw).OrderBy(x => x.Min).ToArray();
                    for (int i = 1; i < bwStages.Length; i++)
                    {
                        if (bwStages[i - 1].Max >= bwStages[i].Min)
                        {
                            overlaps.Add(new Tuple<LaserStage, LaserStage>(bwStages[i - 1], bwStages[i]));
                        }
                    }
                }
                // All overlaps are collected before the throw, so one message lists every
                // conflicting pair.
                if (overlaps.Count > 0)
                {
                    StringBuilder builder = new StringBuilder(string.Format("Failed to validate {0} laser stages. Overlapping stages:\n", Name));
                    foreach (var overlap in overlaps)
                    {
                        LaserStage stage0 = overlap.Item1;
                        LaserStage stage1 = overlap.Item2;
                        builder.AppendLine($"-{stage0.Bandwidth} stages ({stage0.Min}-{stage0.Max}{stage0.Units}) and ({stage1.Min}-{stage1.Max}{stage1.Units})");
                    }
                    throw new Exception(builder.ToString());
                }
            }
            if (InactiveLaser != null)
            {
                InactiveLaser.Validate();
            }
            if (CommandTimeout.Ticks <= 0)
            {
                throw new Exception($"Invalid command timeout value, {CommandTimeout.ToString()}, for {this.Name} laser. Value must be positive.");
            }
        }

        /// <summary>
        /// Matches case-insensitively against fixed true and false words. Blank input throws
        /// ArgumentNullException, and any other text throws ArgumentOutOfRangeException.
        /// Surrounding spaces are not trimmed, so " yes" is rejected.
        /// </summary>
        public static bool ParseEnable(string strEnable)
        {
            if (String.IsNullOrWhiteSpace(strEnable))
            {
                throw new ArgumentNullException("Enable", "Specified enable string may not be null.");
            }
            var isTrue = new[] {"true", "enable", "enabled", "yes", "1"};
            var isFalse = new[] {"false", "disable", "disabled", "no", "0"};

            string result = strEnable.ToLower();
            if (isTrue.Contains(result)) return true;
            if (isFalse.Contains(result)) return false;

            throw new ArgumentOutOfRangeException("Enable", strEnable,
                "Unable to interpret specified string.  Try 'true' or 'false'.");
        }

        /// <summary>
        /// Builds text such as [1000 - 1200 cm-1, 1300 - 1500 cm-1] for messages. The unit label is
        /// fixed because Validate allows only cm⁻¹.
        /// </summary>
        public string StagesToString()
        {
            if (Stage == null)
            {
                return "<null>";
            }
            return $"[{string.Join(", ", Stage.Select(stage => $"{stage.Min} - {stage.Max} cm-1"))}]";
        }

        /// <summary>
        /// Matches LaserDefinitionList entries whose ConfigType is exactly this object's runtime
        /// type. When several match, the entry whose Name equals this Name, case-sensitively, is
        /// chosen. The result is cached in typeID, so later changes to Name do not change the type.
        /// </summary>
        protected virtual LaserType GetLaserType()
        {
            if (!typeID.HasValue)
            {
                var matches = LaserDefinitionList.Items.Where(v => v.ConfigType.Equals(this.GetType()));
                switch (matches.Count())
                {
                    case 0:
                        throw new Exception("Laser type could not be identified.");
                    case 1:
                        typeID = matches.First().Type;
                        break;
                    default:
                        var selected = matches.FirstOrDefault(v => string.Equals(v.Name, Name));
                        if (selected == null)
                        {
                            throw new Exception("Laser type could not be identified from configuration name.");
                        }
                        typeID = selected.Type;
                        break;
                }
            }
            return typeID.Value;
        }

        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                return base.ToString();
            }
            else
            {
                return this.Name;
            }
        }
    }
    /// <summary>
    /// Laser output stage
    /// </summary>
    public class LaserStage : ILaserStage, ICloneable, IEquatable<LaserStage>
    {
        #region Defaults

        /// <summary>
        /// Uses the superscript minus and superscript one characters. Validate requires Units to
        /// equal this exact string, so plain text such as cm-1 fails.
        /// </summary>
        protected const string m_unitsDefault = "cm\u207B\u00B9"; //cm⁻¹

        #endregion

        #region Constructors

        /// <summary>
        /// The defaults give no wavenumber offset, a scale of 1 and narrowband. Min and Max stay 0
        /// until they are set.
        /// </summary>
        public LaserStage()
        {
            //Setup some defaults
            Offset = 0.0;
            Scale = 1.0;
            PolarizationOffset = 0.0;
            PolarizationMultiplier = 1.0;
            PolarizationScalar = 0.5;
            Suppress_m12 = false;
            LineWidth = 0;
            Bandwidth = Bandwidth.Narrowband;
        }

        public LaserStage(double min, double max, double offset)
            : this()
        {
            Min = min;
            Max = max;
            Offset = offset;
        }

        /// <summary>
        /// Does not run the defaults of LaserStage(). Units still gets its initializer value,
        /// because Copy does not copy it.
        /// </summary>
        public LaserStage(LaserStage obj)
        {
            //Copy the various properties
            Copy(obj);
        }
        #endregion
        [XmlAttribute("units")]
        public string Units { get; set; } = m_unitsDefault;

        [XmlElement("Offset")]
        public double Offset { get; set; }

        [XmlElement("Min")]
        public double Min { get; set; }

        [XmlElement("Max")]
        public double Max { get; set; }

        [XmlElement("Scale")]
        public double Scale { get; set; }

        [XmlElement("PolarizationOffset")]
        public double PolarizationOffset { get; set; }

        [XmlElement("PolarizationMultiplier")]
        public double PolarizationMultiplier { get; set; }

        [XmlElement("PolarizationScalar")]
        public double PolarizationScalar { get; set; }

        [XmlElement("Suppress_m12")]
        public bool Suppress_m12 { get; set; }

        [XmlElement("DigitalGain")]
        public string strDigitalGain { get; set; }

        [XmlElement("LineWidth")]
        public virtual double LineWidth { get; set; }


        [XmlElement("Bandwidth")]
        public virtual Bandwidth Bandwidth { get; set; }

        /// <summary>
        /// Wavenumbers at which the difference-generation crystal is used (DGMode.DEFAULT)
        /// </summary>
        [XmlElement("DGEnabled")]
        public Range DGEnabled { get; set; } = new Range();

        /// <summary>
        /// DGEnabled is written only when it is set and its bounds are not both zero, so an
        /// all-zero range reads as none.
        /// </summary>
        [XmlIgnore]
        public bool DGEnabledSpecified
        {
            get { return DGEnabled != null && (DGEnabled.Min != 0.0 || DGEnabled.Max != 0.0); }
        }

        [XmlIgnore]
        public bool Suppress_m12Specified
        {
            get { return Suppress_m12; }
        }

        [XmlIgnore]
        public bool HasDigitalGain
        {
            get { return !string.IsNullOrWhiteSpace(strDigitalGain); }
        }

        /// <summary>
        /// Parses strDigitalGain with the current culture on each access. Falls back to 1.0 when
        /// the text is blank or not a number.
        /// </summary>
        [XmlIgnore]
        public double DigitalGain
        {
            get
            {
                double gain;
                if (HasDigitalGain && Double.TryParse(strDigitalGain, out gain))
                {
                    return gain;
                }

                return 1.0;
            }
        }

        /// <summary>
        /// Subtracts the stage Offset, and ConvertWavenumberToActual adds it back. With Offset 5,
        /// 1000 maps to 995 and back to 1000.
        /// </summary>
        public double ConvertWavenumToHardware(double wn)
        {
            return (wn - Offset);
        }
        public double ConvertWavenumberToActual(double wn)
        {
            return (wn + Offset);
        }

        /// <summary>
        /// Inclusive at both ends, and correct even when Min and Max are swapped.
        /// </summary>
        public bool Contains(double wn)
        {
            return wn >= (Math.Min(Min, Max)) && wn <= (Math.Max(Min, Max));
        }

        public virtual void Validate()
        {
            if (Units != m_unitsDefault)
            {
                throw new Exception($"Stage units must be in {m_unitsDefault}.");
            }
        }

        /// <summary>
        /// Copies every serialized field except Units.
        /// </summary>
        public void Copy(LaserStage obj)
        {
            Offset = obj.Offset;
            Min = obj.Min;
            Max = obj.Max;
            Scale = obj.Scale;
            PolarizationOffset = obj.PolarizationOffset;
            PolarizationMultiplier = obj.PolarizationMultiplier;
            PolarizationScalar = obj.PolarizationScalar;
            Suppress_m12 = obj.Suppress_m12;
            LineWidth = obj.LineWidth;
            Bandwidth = obj.Bandwidth;
            strDigitalGain = obj.strDigitalGain;
            DGEnabled = obj.DGEnabled;
        }

        public object Clone()
        {
            return new LaserStage(this);
        }

        /// <summary>
        /// Compares every field except Units and DGEnabled. Doubles are compared with Equals, so
        /// NaN equals NaN.
        /// </summary>
        public bool Equals(LaserStage obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (!Offset.Equals(obj.Offset)) return false;
            if (!Min.Equals(obj.Min)) return false;
            if (!Max.Equals(obj.Max)) return false;
            if (!Scale.Equals(obj.Scale)) return false;
            if (!PolarizationOffset.Equals(obj.PolarizationOffset)) return false;
            if (!PolarizationMultiplier.Equals(obj.PolarizationMultiplier)) return false;
            if (!PolarizationScalar.Equals(obj.PolarizationScalar)) return false;
            if (!Suppress_m12.Equals(obj.Suppress_m12)) return false;
            if (!LineWidth.Equals(obj.LineWidth)) return false;
            if (!Bandwidth.Equals(obj.Bandwidth)) return false;
            if (!string.Equals(strDigitalGain, obj.strDigitalGain)) return false;

            return true;
        }

        /// <summary>
        /// Mixes with the FNV constants by multiply-then-xor. It hashes a subset of the fields that
        /// Equals compares, so equal stages always get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                const int prime = 16777619;
                const int seed = (int)2166136261;

                int hash = seed;
                hash = (hash * prime) ^ Offset.GetHashCode();
                hash = (hash * prime) ^ Min.GetHashCode();
                hash = (hash * prime) ^ Max.GetHashCode();
                hash = (hash * prime) ^ Scale.GetHashCode();
                hash = (hash * prime) ^ PolarizationOffset.GetHashCode();
                hash = (hash * prime) ^ PolarizationMultiplier.GetHashCode();
                hash = (hash * prime) ^ PolarizationScalar.GetHashCode();
                hash = (hash * prime) ^ Suppress_m12.GetHashCode();
                return hash;
            }
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as LaserStage);
        }

        /// <summary>
        /// The explicit ILaserStage members expose a range built from Min and Max, and the parsed
        /// digital gain.
        /// </summary>
        Range ILaserStage.WavenumberRange => new Range(Min, Max);

        double ILaserStage.GainScalar => DigitalGain;
    }

    /// <summary>
    /// A stage tagged with a stage number. XmlSerializer ignores StageNum, and only the
    /// constructors and Copy set it.
    /// </summary>
    public class LaserStageSweepable : LaserStage, ICloneable, IEquatable<LaserStageSweepable>
    {
        #region Constructors

        public LaserStageSweepable() { }

        /// <summary>
        /// The implicit base() call applies the LaserStage defaults first. Then every field except
        /// Units is taken from the base stage.
        /// </summary>
        public LaserStageSweepable(LaserStage baseStage, int stageNum)
        {
            Offset = baseStage.Offset;
            Scale = baseStage.Scale;
            PolarizationOffset = baseStage.PolarizationOffset;
            PolarizationMultiplier = baseStage.PolarizationMultiplier;
            PolarizationScalar = baseStage.PolarizationScalar;
            Suppress_m12 = baseStage.Suppress_m12;
            strDigitalGain = baseStage.strDigitalGain;
            Min = baseStage.Min;
            Max = baseStage.Max;
            LineWidth = baseStage.LineWidth;
            Bandwidth = baseStage.Bandwidth;
            DGEnabled = baseStage.DGEnabled;
            StageNum = stageNum;
        }

        public LaserStageSweepable(LaserStageSweepable obj)
        {
            Copy(obj);
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public int StageNum { get; private set; }

        #endregion

        #region Functions

        /// <summary>
        /// new hides LaserStage.Copy, so StageNum is copied only when the call is made through a
        /// LaserStageSweepable reference.
        /// </summary>
        public new void Copy(LaserStageSweepable obj)
        {
            base.Copy(obj);
            StageNum = obj.StageNum;
        }

        /// <summary>
        /// Because ICloneable is listed again on this class, ICloneable.Clone maps to this method
        /// and keeps the subclass. A call through a LaserStage reference still returns a plain
        /// LaserStage.
        /// </summary>
        public new object Clone()
        {
            return new LaserStageSweepable(this);
        }

        /// <summary>
        /// base.Equals returns false for null before obj.StageNum is read.
        /// </summary>
        public bool Equals(LaserStageSweepable obj)
        {
            if(!base.Equals(obj)) return false;
            if(!StageNum.Equals(obj.StageNum)) return false;
            return true;
        }

        /// <summary>
        /// Multiplication binds tighter than ^, so the base hash is scaled before StageNum is mixed
        /// in.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() * 16777619 ^ StageNum.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as LaserStageSweepable);
        }

        #endregion
    }
}
