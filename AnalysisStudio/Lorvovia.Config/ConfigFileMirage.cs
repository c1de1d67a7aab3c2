/*
 * Maps the XML configuration for the mirage instrument onto nested settings classes, then turns
 * the raw strings into typed values on read. XmlSerializer fills the string fields and properties,
 * and the XmlIgnore properties parse them each time they are read, so nothing is cached and bad
 * text fails at the point of use. Most text fields treat a blank value as a default, and most
 * enable flags treat blank as on; OptionalValue, OptionalProperty and ShowReference treat blank as
 * off. The Valid* members filter out disabled entries and pad or cut per-entry arrays to the
 * number of enabled actuators or control pins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Lorvovia.Data;
using Lorvovia.Metric;

namespace Lorvovia.Config {
    /// <summary>
    /// Only Focus and Settings are created here; Hardware, Spectra and Background stay null unless
    /// the loaded file contains those elements, so callers must check them before use.
    /// </summary>
    public class ConfigFileMirage : ConfigFile<ConfigFileMirage> {

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before reading elements, so these
        /// defaults survive only when the file omits the matching element.
        /// </summary>
        public ConfigFileMirage() {
            Focus = new MirageFocusOptimizeSettings();
            Settings = new MirageGeneralSettings();
        }

        public override string GetFilename() {
            return "mirage.config" ;
        }

        /// <summary>
        /// Example traces: "DOUT3 " becomes "dout3", the first digit is at index 4, the prefix
        /// "dout" is listed, so the result is 3; "7" has its digit at index 0 and returns 7; "ch2"
        /// parses 2 but "ch" is not listed, so it throws; "d" has no digit and throws.
        /// </summary>
        internal static int ParseOutputPin(string strPin) {
            if (string.IsNullOrWhiteSpace(strPin)) {
                throw new ArgumentNullException("OutputPin", "Specified pin string may not be empty.");
            }

            var strPrefixes = new[] { "ttl", "d", "out", "dout", };
            var strOutput = strPin.ToLower().Trim();
            // Everything from the first digit to the end must be numeric, because the whole suffix
            // goes to int.Parse.
            int nDigitIndex = strOutput.IndexOfAny("0123456789".ToCharArray());

            if (nDigitIndex >= 0) {
                // int.Parse runs before the prefix check, so a suffix such as "1x" throws
                // FormatException even when the prefix would have been rejected anyway.
                int nCh = int.Parse(strOutput.Substring(nDigitIndex));

                // A digit at index 0 means no prefix, which is accepted.
                if (nDigitIndex == 0 || strPrefixes.Contains(strOutput.Substring(0, nDigitIndex))) {
                    return nCh;
                }
            }

            throw new ArgumentOutOfRangeException("OutputPin", strPin,
                "Unable to interpret specified string.");
        }

        [XmlElement("Hardware")]
        public MirageHardwareConfig Hardware { get; set; }
        [XmlElement("Settings")]
        public MirageGeneralSettings Settings { get; set; }
        [XmlElement("Spectra")]
        public MirageSpectraSettings Spectra { get; set; }
        [XmlElement("Background")]
        public MirageBackgroundSettings Background { get; set; }
        [XmlElement("FocusOptimize")]
        public MirageFocusOptimizeSettings Focus { get; set; }


        /// <summary>
        /// ZIConfiguration holds a file name, and HasZIConfig is true only when that name is not
        /// blank.
        /// </summary>
        public class MirageHardwareConfig {
            [XmlElement("ProbeFilter")]
            public MirageFilterConfig ProbeFilter { get; set; }

            [XmlElement("IRFilter")]
            public MirageFilterConfig IRFilter { get; set; }

            [XmlArray("Detectors")]
            [XmlArrayItem("Detector")]
            public MirageDetectorConfig[] DetectorDescriptors { get; set; }

            [XmlElement("ZIConfiguration")]
            public string strZurichConfigFilename { get; set; }

            /// <summary>
            /// A missing Detectors element gives an empty sequence rather than null; the Where
            /// query is lazy and rereads the array on each enumeration.
            /// </summary>
            public IEnumerable<MirageDetectorConfig> ValidDetectorDescriptors {
                get {
                    if (DetectorDescriptors != null) {
                        return DetectorDescriptors.Where(item => item.IsEnabled);
                    }
                    return new List<MirageDetectorConfig>();
                }
            }

            public bool HasZIConfig => !string.IsNullOrWhiteSpace(strZurichConfigFilename);
        }

        /// <summary>
        /// When IsEnabled is false, every Valid* member returns an empty sequence, no matter what
        /// the arrays hold.
        /// </summary>
        public class MirageFilterConfig {
            [XmlElement("enabled")]
            public string strEnabled { get; set; }

            [XmlArray("Actuators")]
            [XmlArrayItem("Actuator")]
            public ActuatorAssignment[] ActuatorDescriptors { get; set; }

            [XmlArray("Positions")]
            [XmlArrayItem("Position")]
            public FilterPosition[] FilterPositions { get; set; }

            [XmlArray("CalibrationSamples")]
            [XmlArrayItem("Sample")]
            public FilterPosition[] CalibrationSamplePositions { get; set; }

            public bool IsEnabled {
                get {
                    // A blank or absent enabled element means enabled; only a non-blank value goes
                    // to ParseEnable.
                    if (string.IsNullOrWhiteSpace(strEnabled)) return true;
                    return ConfigFileMirage.ParseEnable(strEnabled);
                }
            }

            public IEnumerable<ActuatorAssignment> ValidActuatorDescriptors {
                get {
                    if (IsEnabled && ActuatorDescriptors != null) {
                        return ActuatorDescriptors.Where(
                            d => d.Enabled
                            );
                    } else {
                        return new List<ActuatorAssignment>();
                    }
                }
            }

            /// <summary>
            /// Each enabled position is copied into a new FilterPosition with exactly N entries, N
            /// being the count of enabled actuators. For example, with N = 3, {1.5} becomes {1.5,
            /// 0, 0}, {1, 2, 3, 4} becomes {1, 2, 3} and null becomes {0, 0, 0}. A blank label is
            /// replaced by the ToString text, so power 0.25 gets the label "25 %".
            /// </summary>
            public IEnumerable<FilterPosition> ValidFilterPositions {
                get {
                    if (IsEnabled && FilterPositions != null) {
                        // N is counted once when the property is read, but the Select runs lazily,
                        // so each enumeration builds fresh FilterPosition objects.
                        var N = ValidActuatorDescriptors.Count();

                        return FilterPositions.Where(item => item.IsEnabled)
                            .Select(item => new FilterPosition() {
                                label = string.IsNullOrWhiteSpace(item.label) ? item.ToString() : item.label,
                                power = item.power,
                                position = item.position == null ? new double[N] : (item.position.Length >= N ?
                                    item.position.Take(N).ToArray() :
                                    item.position.Concat(new double[N - item.position.Length]).ToArray()),
                            });
                    }
                    return new List<FilterPosition>();
                }
            }

            /// <summary>
            /// Padding and labels work as in ValidFilterPositions, but here zero enabled actuators
            /// give an empty result, whereas ValidFilterPositions then returns the positions with
            /// empty arrays.
            /// </summary>
            public IEnumerable<FilterPosition> ValidCalibrationSamples {
                get {
                    var N = ValidActuatorDescriptors.Count();
                    if (!IsEnabled || CalibrationSamplePositions == null || N <= 0) return new FilterPosition[0];

                    return CalibrationSamplePositions.Where(item => item.IsEnabled)
                            .Select(item => new FilterPosition() {
                                label = string.IsNullOrWhiteSpace(item.label) ? item.ToString() : item.label,
                                power = item.power,
                                position = item.position == null ? new double[N] : (item.position.Length >= N ?
                                    item.position.Take(N).ToArray() :
                                    item.position.Concat(new double[N - item.position.Length]).ToArray()),
                            });
                    }
            }


            /// <summary>
            /// Serves both as the XML entry and as the normalized copy that the Valid* properties
            /// build; copies leave strEnabled null, so they read as enabled.
            /// </summary>
            public class FilterPosition {
                [XmlElement("enabled")]
                public string strEnabled { get; set; }

                [XmlElement("label")]
                public string label { get; set; }

                [XmlElement("power")]
                public double power { get; set; }

                [XmlArray("Positions")]
                [XmlArrayItem("Position")]
                public double[] position { get; set; }

                public bool IsEnabled {
                    get {
                        if (string.IsNullOrWhiteSpace(strEnabled)) return true;
                        return ConfigFileMirage.ParseEnable(strEnabled);
                    }
                }

                public override string ToString() {
                    // Blank labels show power scaled by 100 with up to two decimals, for example
                    // 0.125 gives "12.5 %".
                    if (string.IsNullOrWhiteSpace(label)) return $"{power * 100.0:0.##} %";
                    return label;
                }
            }
        }

        public class MirageDetectorConfig {
            [XmlElement("enabled")]
            public string strEnabled { get; set; }

            [XmlArray("ControlPins")]
            [XmlArrayItem("ControlPin")]
            public string[] strControlPins { get; set; }

            [XmlArray("gains")]
            [XmlArrayItem("gain")]
            public GainDescriptor[] GainPositions { get; set; }

            /// <summary>
            /// Blank enabled text means enabled, just as in the filter classes.
            /// </summary>
            public bool IsEnabled {
                get {
                    if (string.IsNullOrWhiteSpace(strEnabled)) return true;
                    return ConfigFileMirage.ParseEnable(strEnabled);
                }
            }
            /// <summary>
            /// Every pin string goes through ParseOutputPin on each read, so one unreadable entry
            /// makes this property throw; a missing ControlPins element gives an empty array.
            /// </summary>
            public int[] ControlPins {
                get {
                    if (strControlPins == null) return new int[0];
                    return strControlPins.Select(ConfigFileMirage.ParseOutputPin).ToArray();
                }
            }

            /// <summary>
            /// Bits are padded with zeros or truncated to the control pin count: with two pins, {1}
            /// becomes {1, 0} and {1, 0, 1} becomes {1, 0}. With no pins, every copied gain gets an
            /// empty bit array.
            /// </summary>
            public IEnumerable<GainDescriptor> ValidGainPositions {
                get {
                    if (IsEnabled && GainPositions != null) {
                        // Reading ControlPins here parses the pins right away, so pin errors
                        // surface when this property is read, not when the result is enumerated.
                        var N = ControlPins.Count();

                        return GainPositions.Where(item => item.IsEnabled)
                            .Select(item => new GainDescriptor() {
                                strGain = item.strGain,
                                strLabel = item.strLabel,
                                bits = item.bits == null ? new int[N] : (item.bits.Length >= N ?
                                    item.bits.Take(N).ToArray() :
                                    item.bits.Concat(new int[N - item.bits.Length]).ToArray()),
                            });
                    }
                    return new List<GainDescriptor>();
                }
            }

            public class GainDescriptor {
                [XmlElement("enabled")]
                public string strEnabled { get; set; }

                [XmlElement("label")]
                public string strLabel { get; set; }

                [XmlElement("gain")]
                public string strGain { get; set; }

                [XmlArray("Bits")]
                [XmlArrayItem("Bit")]
                public int[] bits { get; set; }


                public bool IsEnabled {
                    get {
                        if (string.IsNullOrWhiteSpace(strEnabled)) return true;
                        return ConfigFileMirage.ParseEnable(strEnabled);
                    }
                }

                /// <summary>
                /// Only leading digits are read, because TakeWhile stops at the first character
                /// that is not a number, including a decimal point or space. "20 dB" gives 20,
                /// taken as decibels. "100" gives 20 * log10(100) = 40, and "2.5" reads as 2,
                /// giving round(6.02) = 6. Text without leading digits makes double.Parse throw,
                /// and that error is wrapped with the original string. "0" gives negative infinity
                /// and no exception.
                /// </summary>
                public double Gain_dB {
                    get {
                        try {
                            if (string.IsNullOrWhiteSpace(strGain)) return 0;
                            var d = double.Parse(new string(strGain.TrimStart()
                                .TakeWhile(c => char.IsNumber(c)).ToArray()));
                            // The decibel check looks anywhere in the string, case-insensitively,
                            // so any text containing "db" skips the ratio conversion.
                            if (strGain.ToLower().Contains("db")) return d;
                            return Math.Round(20.0 * Math.Log10(d));
                        } catch (Exception ex) {
                            throw new Exception($"Unable to parse '{strGain ?? "<none>"}' as a gain value.", ex);
                        }
                    }
                }

                /// <summary>
                /// The label falls back to the text built from Gain_dB, so a gain string that
                /// cannot be parsed makes Label and ToString throw too.
                /// </summary>
                public string Label {
                    get {
                        if (!string.IsNullOrWhiteSpace(strLabel)) return strLabel;
                        if (!string.IsNullOrWhiteSpace(strGain)) return $"{Gain_dB:0.##} dB";
                        return "<none>";
                    }
                }

                public override string ToString() => Label;
            }
        }

        /// <summary>
        /// Max and Min both need max and min to be present; they parse both strings and return the
        /// larger or smaller, so swapped bounds still give the right order. For example, max "2"
        /// with min "10" gives Max from "10" and Min from "2".
        /// </summary>
        public class Range {
            [XmlElement("limit")]
            public string strLimit { get; set; }

            [XmlElement("max")]
            public string strMax { get; set; }

            [XmlElement("min")]
            public string strMin { get; set; }

            [XmlIgnore]
            public DataValue Limit {
                get {
                    // Without a limit, the value of the larger bound is replaced by 20, keeping
                    // that bound's other settings; this path still throws when max or min is
                    // blank.
                    if (string.IsNullOrWhiteSpace(strLimit)) {
                        var dv = Max;
                        dv.Value = 20;
                        return dv;
                    }
                    return new DataValue(strLimit);
                }
            }

            [XmlIgnore]
            public DataValue Max {
                get {
                    if (string.IsNullOrWhiteSpace(strMax) || string.IsNullOrWhiteSpace(strMin)) {
                        throw new ArgumentOutOfRangeException("max","'max' and 'min' must both be specified.");
                    }
                    var dv = new DataValue(strMax);
                    var minDv = new DataValue(strMin);

                    // On a tie, both Max and Min return the object parsed from strMin.
                    return (dv.Value > minDv.Value) ? dv : minDv;
                }
            }

            [XmlIgnore]
            public DataValue Min {
                get {
                    if (string.IsNullOrWhiteSpace(strMax) || string.IsNullOrWhiteSpace(strMin)) {
                        throw new ArgumentOutOfRangeException("min", "'max' and 'min' must both be specified.");
                    }

                    var dv = new DataValue(strMax);
                    var minDv = new DataValue(strMin);

                    return (dv.Value < minDv.Value) ? dv : minDv;
                }
            }
        }

        /// <summary>
        /// Unlike most flags in this file, a blank enable here means disabled, so the value is
        /// ignored unless it is switched on explicitly.
        /// </summary>
        public class OptionalValue {
            [XmlElement("enable")]
            public string strEnable { get; set; }

            [XmlElement("value")]
            public string strValue { get; set; }

            [XmlIgnore]
            public bool IsEnabled {
                get {
                    if (string.IsNullOrWhiteSpace(strEnable)) return false;
                    return ConfigFileMirage.ParseEnable(strEnable);
                }
            }

            [XmlIgnore] public DataValue DataValue {
                get {
                    // A blank value gives a zero DataValue with metric s and no prefix, instead of
                    // throwing.
                    if (string.IsNullOrWhiteSpace(strValue)) return new DataValue() {
                        Metric = Lorvovia.Metric.Metric.s,
                        Prefix = Prefix.None,
                        Value = 0,
                    };

                    return new DataValue(strValue);
                }
            }

            [XmlIgnore]
            public double Value { get { return DataValue.Value; } }
        }

        /// <summary>
        /// Has the same blank-means-disabled rule as OptionalValue but no typed value; callers read
        /// strValue directly.
        /// </summary>
        public class OptionalProperty {
            [XmlElement("enable")]
            public string strEnable { get; set; }

            [XmlElement("value")]
            public string strValue { get; set; }

            [XmlIgnore]
            public bool IsEnabled {
                get {
                    if (string.IsNullOrWhiteSpace(strEnable)) return false;
                    return ConfigFileMirage.ParseEnable(strEnable);
                }
            }
        }

        public class MirageGeneralSettings {

            [XmlArray("Meters")]
            [XmlArrayItem("Meter")]
            public MeterSignal[] meterSignals { get; set; }

            [XmlElement("IdleTimeConstant")]
            public OptionalValue idleTimeConst { get; set; }

            [XmlElement("ImagingTimeConstantScalar")]
            public string strImagingTimeConstScalar { get; set; }

            [XmlElement("IRObjective")]
            public OptionalProperty irLaserObjective { get; set; }

            [XmlElement("SignalFocusOffset")]
            public OptionalValue signalFocusOffset { get; set; }

            [XmlElement("ChartTimeSpan")]
            public string strChartTimeSpan { get; set; }

            [XmlElement("WavenumberOffset")]
            public string strWavenumberOffset { get; set; }

            /// <summary>
            /// These defaults give an empty meter list and an enabled "20 ms" idle time constant
            /// when the file leaves out those elements; the other settings stay null.
            /// </summary>
            public MirageGeneralSettings() {
                meterSignals = new MeterSignal[0];

                idleTimeConst = new OptionalValue() {
                    strEnable = "yes",
                    strValue = "20 ms",
                };
            }

            [XmlIgnore]
            public TimeSpan ChartTimeSpan {
                get {
                    // A blank setting gives 30 seconds; otherwise the configured text is applied
                    // through String to a DataValue built with "30 s", 1 and positive infinity,
                    // and its Value is used directly as seconds.
                    if (string.IsNullOrWhiteSpace(strChartTimeSpan)) return TimeSpan.FromSeconds(30.0);

                    return TimeSpan.FromSeconds(new DataValue("30 s", 1, double.PositiveInfinity) { String = strChartTimeSpan }.Value);
                }
            }

            [XmlIgnore]
            public double ImagingTimeConstantScalar {
                get {
                    double k;
                    // TryParse uses the current culture and returns false for null, so a missing,
                    // blank or unreadable entry gives the scalar 1.0.
                    if (double.TryParse(strImagingTimeConstScalar, out k)) return k;
                    return 1.0;
                }
            }

            [XmlIgnore]
            public double WavenumberOffset {
                get {
                    if (string.IsNullOrWhiteSpace(strWavenumberOffset)) return 0.0;
                    // A blank offset gives 0.0; otherwise the text is read through ConvertValue
                    // with the centi prefix, using a template that accepts negative values.
                    return new DataValue("0 cm-1", double.NegativeInfinity, double.PositiveInfinity) { String = strWavenumberOffset }
                        .ConvertValue(Prefix.centi);
                }
            }

            /// <summary>
            /// The constructor sets an empty signal name and an empty Range, so Range.Max and
            /// Range.Min will throw until the file supplies both bounds.
            /// </summary>
            public class MeterSignal {
                [XmlElement("datasignal")]
                public string dataSignal { get; set; }

                [XmlElement("range")]
                public Range range { get; set; }

                [XmlElement("chart")]
                public string strChartEnable { get; set; }

                public MeterSignal() {
                    dataSignal = string.Empty;
                    range = new Range();
                }

                [XmlIgnore]
                public bool IsChartEnabled {
                    get {
                        // Charting is on unless the chart element holds a value that ParseEnable
                        // rejects.
                        if (string.IsNullOrWhiteSpace(strChartEnable)) return true;
                        return ConfigFileMirage.ParseEnable(strChartEnable);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other settings classes, these are public fields; XmlSerializer writes fields
        /// as well, so the element names come from the same attributes.
        /// </summary>
        public class MirageSpectraSettings {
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

            [XmlElement("irPower")]
            public string strIrPower;

            [XmlElement("pulseRate")]
            public string strPulseRate;

            [XmlElement("pulseWidth")]
            public string strPulseWidth;

            [XmlElement("dutyCycle")]
            public string strDutyCycle;

            [XmlElement("dutyCyclePrimacy")]
            public string strDutyCyclePrimacy;

            [XmlElement("probePower")]
            public string strProbePower;

            [XmlElement("probePowerIndex")]
            public string strProbePowerIndex;

            [XmlElement("detectorGain")]
            public string strDetectorGain;

            [XmlElement("detectorGainIndex")]
            public string strDetectorGainIndex;

            [XmlElement("timeConstantScalar")]
            public string strTimeConstantScalar;

            [XmlArray("channels")]
            [XmlArrayItem("channel")]
            public string[] dataSignals;

            [XmlIgnore]
            public double StartWn {
                get {
                    // The wavenumber getters below all use the same pattern: blank text gives a
                    // fixed default (1000 here, 2000 for the end), and any other text is applied
                    // to a "0 cm-1" DataValue and read through ConvertValue with the centi prefix.
                    if (string.IsNullOrWhiteSpace(strWnStart)) return 1000.0;
                    return new DataValue("0 cm-1", 0, double.PositiveInfinity) { String = strWnStart }
                        .ConvertValue(Prefix.centi);
                }
            }

            [XmlIgnore]
            public double EndWn {
                get {
                    if (string.IsNullOrWhiteSpace(strWnEnd)) return 2000;

                    return new DataValue("0 cm-1", 0, double.PositiveInfinity) { String = strWnEnd }
                        .ConvertValue(Prefix.centi);
                }
            }

            [XmlIgnore]
            public int Count {
                get {
                    int n;
                    // The integer getters treat missing or unreadable text as their default (Count
                    // 1, Size 100, and 0 for both index settings); a negative number that parses
                    // is returned as it is.
                    if (int.TryParse(strCount, out n)) return n;
                    return 1;
                }
            }

            [XmlIgnore]
            public int Size {
                get {
                    int n;
                    if (int.TryParse(strSize, out n)) return n;
                    return 100;
                }
            }

            [XmlIgnore]
            public double Res {
                get {
                    // A blank resolution gives 2; otherwise the "0 cm-1/pt" template is used and
                    // the text is read with the centi prefix.
                    if (string.IsNullOrWhiteSpace(strRes)) return 2;
                    return new DataValue("0 cm-1/pt", 0, double.PositiveInfinity) { String = strRes }
                        .ConvertValue(Prefix.centi);
                }
            }

            [XmlIgnore]
            public bool PointResPrimacy {
                get {
                    // Point resolution primacy is on when blank, and DutyCyclePrimacy is off when
                    // blank.
                    if (string.IsNullOrWhiteSpace(strPointPrimacy)) return true;
                    return ConfigFileMirage.ParseEnable(strPointPrimacy);
                }
            }

            [XmlIgnore]
            public double Wavenumber {
                get {
                    if (string.IsNullOrWhiteSpace(strWn)) return 1452;

                    return new DataValue("0 cm-1", 0, double.PositiveInfinity) { String = strWn }
                        .ConvertValue(Prefix.centi);
                }
            }

            [XmlIgnore]
            public double IRPower {
                get {
                    if (string.IsNullOrWhiteSpace(strIrPower)) return 0.25;

                    // IRPower and ProbePower read through ConvertValue with the percent prefix and
                    // default to 0.25. DutyCyclePercent reads Value directly and defaults to 3.0,
                    // so the two forms must be kept apart when one is changed.
                    return new DataValue("0 %", 0, double.PositiveInfinity) { String = strIrPower }
                        .ConvertValue(Prefix.percent);
                }
            }

            [XmlIgnore]
            public double PulseRate_kHz {
                get {
                    if (string.IsNullOrWhiteSpace(strPulseRate)) return 200.0;

                    return new DataValue("0 kHz", 0, double.PositiveInfinity) { String = strPulseRate }
                        .ConvertValue(Prefix.kilo);
                }
            }

            [XmlIgnore]
            public double PulseWidth_ns {
                get {
                    if (string.IsNullOrWhiteSpace(strPulseWidth)) return 200.0;

                    return new DataValue("0 ns", 0, double.PositiveInfinity) { String = strPulseWidth }
                        .ConvertValue(Prefix.nano);
                }
            }

            [XmlIgnore]
            public double DutyCyclePercent {
                get {
                    if (string.IsNullOrWhiteSpace(strDutyCycle)) return 3.0;

                    // Here the parsed Value is returned without ConvertValue, unlike IRPower.
                    return new DataValue("0 %", 0, double.PositiveInfinity) { String = strDutyCycle }
                        .Value;
                }
            }

            [XmlIgnore]
            public bool DutyCyclePrimacy {
                get {
                    if (string.IsNullOrWhiteSpace(strDutyCyclePrimacy)) return false;
                    return ConfigFileMirage.ParseEnable(strDutyCyclePrimacy);
                }
            }

            [XmlIgnore]
            public double ProbePower {
                get {
                    if (string.IsNullOrWhiteSpace(strProbePower)) return 0.25;

                    return new DataValue("0 %", 0, double.PositiveInfinity) { String = strProbePower }
                        .ConvertValue(Prefix.percent);
                }
            }

            [XmlIgnore]
            public int ProbePowerIndex {
                get {
                    int n;
                    if (int.TryParse(strProbePowerIndex, out n)) return n;
                    return 0;
                }
            }

            /// <summary>
            /// Uses the same leading-digit and "db" rules as GainDescriptor.Gain_dB, so "100" gives
            /// 40 and "20 dB" gives 20; the two copies must change together.
            /// </summary>
            [XmlIgnore]
            public double DetectorGain_dB {
                get {
                    try {
                        if (string.IsNullOrWhiteSpace(strDetectorGain)) return 0;

                        var d = double.Parse(
                            new string(
                                strDetectorGain.TrimStart().TakeWhile(c => char.IsNumber(c)).ToArray()
                            )
                        );
                        if (strDetectorGain.ToLower().Contains("db")) return d;
                        return Math.Round(20.0 * Math.Log10(d));
                    } catch (Exception ex) {
                        throw new Exception($"Unable to parse '{strDetectorGain ?? "<none>"}' as a gain value.", ex);
                    }
                }
            }

            [XmlIgnore]
            public int DetectorGainIndex {
                get {
                    int n;
                    if (int.TryParse(strDetectorGainIndex, out n)) return n;
                    return 0;
                }
            }

            [XmlIgnore]
            public double TimeConstantScalar {
                get {
                    double k;
                    if (double.TryParse(strTimeConstantScalar, out k)) return k;
                    return 1.0;
                }
            }

            [XmlIgnore]
            public IEnumerable<string> DataSignals {
                // A null array reads as empty, so callers never see null.
                get { return dataSignals ?? new string[0]; }
                set {
                    // Null or empty input stores null, and XmlSerializer then leaves out the
                    // channels element.
                    if (value == null || !value.Any()) {
                        dataSignals = null;
                        return;
                    }
                    dataSignals = value.ToArray();
                }
            }

            [XmlIgnore]
            public IEnumerable<DataChannel> Channels {
                get {
                    // Each stored name is looked up case-insensitively in the data channel
                    // configuration, and only enabled channels are kept; the lookup is lazy and
                    // runs again on each enumeration.
                    if (dataSignals != null && dataSignals.Any()) {
                        return dataSignals.Select(ds =>
                            ConfigFileDataChannels.Config.GetChannel(ds, StringComparison.InvariantCultureIgnoreCase))
                            .Where(ch => ch.Enabled);
                    }
                    return new DataChannel[0];
                }
                set {
                    // A null assignment stores an empty array, while a list with no enabled
                    // channels stores null; both read back as no channels.
                    if (value == null) {
                        dataSignals = new string[0];
                        return;
                    }

                    var enabled = value.Where(ch => ch.Enabled).Select(ch => ch.DataSignal).ToArray();
                    dataSignals = (enabled.Length <= 0) ? null : enabled;
                }
            }
        }

        /// <summary>
        /// Shares every spectra field and getter along with its blank-text defaults, and adds only
        /// the reference display flag and the baseline noise setting.
        /// </summary>
        public class MirageBackgroundSettings : MirageSpectraSettings {
            [XmlElement("showReference")]
            public string strShowReference { get; set; }

            [XmlIgnore]
            public bool ShowReference {
                get {
                    // Blank text means the reference is hidden, unlike the spectra primacy flag,
                    // which is on when blank.
                    return (!string.IsNullOrWhiteSpace(strShowReference)) &&
                        ConfigFileMirage.ParseEnable(strShowReference);
                }
            }

            /// <summary>
            /// The field initializer runs before deserialization, so the baseline correction starts
            /// disabled with value "0" unless the file sets it.
            /// </summary>
            [XmlElement("baselineNoiseSamples")]
            public OptionalProperty baselineNoiseCorrection = new OptionalProperty() {
                strEnable = "false",
                strValue = "0"
            };
        }

        public class MirageFocusOptimizeSettings {
            [XmlElement("datasignal")]
            public string dataSignal { get; set; }

            [XmlElement("range")]
            public string strRange { get; set; }

            [XmlElement("points")]
            public string strNumPoints { get; set; }

            [XmlElement("timeConstant")]
            public string strTimeConstant { get; set; }

            [XmlElement("settleTime")]
            public string strSettleTime { get; set; }

            [XmlElement("antiBacklash")]
            public OptionalValue AntiBacklash { get; set; }

            [XmlElement("threshold")]
            public string strThreshold { get; set; }

            [XmlElement("smoothingWidth")]
            public string strSmoothingWidth { get; set; }

            /// <summary>
            /// These defaults apply to a fresh instance and to any element the file leaves out; a
            /// file that gives an empty element stores a blank string, and the getters below then
            /// fall back to their template values.
            /// </summary>
            public MirageFocusOptimizeSettings() {
                dataSignal = string.Empty;
                strRange = "50 um";
                strNumPoints = "25";
                strTimeConstant = "10 ms";
                strSettleTime = "10 ms";
                AntiBacklash = new OptionalValue() {
                    strEnable = "true",
                    strValue = "10 um",
                };
                strThreshold = "25 %";
                strSmoothingWidth = "5 pts";
            }

            [XmlIgnore]
            public DataValue Range {
                get {
                    // Each getter below builds a DataValue from a template string with two numeric
                    // arguments and replaces its text with the configured string only when that
                    // string is not blank.
                    var dv = new DataValue("0 um", 0, double.PositiveInfinity);
                    if (!string.IsNullOrWhiteSpace(strRange)) dv.String = strRange;
                    return dv;
                }
            }

            [XmlIgnore]
            public int NumPoints {
                get {
                    var dv = new DataValue("0 pt", 2, double.PositiveInfinity);
                    if (!string.IsNullOrWhiteSpace(strNumPoints)) dv.String = strNumPoints;
                    // The point count is rounded to the nearest integer, with ties to even, so
                    // "24.6" gives 25 and "24.5" gives 24.
                    return Convert.ToInt32(Math.Round(dv.Value));
                }
            }

            [XmlIgnore]
            public DataValue TimeConstant {
                get {
                    var dv = new DataValue("0 ms", 0, double.PositiveInfinity);
                    if (!string.IsNullOrWhiteSpace(strTimeConstant)) dv.String = strTimeConstant;
                    return dv;
                }
            }

            [XmlIgnore]
            public DataValue SettleTIme {
                get {
                    var dv = new DataValue("0 ms", 0, double.PositiveInfinity);
                    if (!string.IsNullOrWhiteSpace(strSettleTime)) dv.String = strSettleTime;
                    return dv;
                }
            }

            [XmlIgnore]
            public DataValue Threshold {
                get {
                    var dv = new DataValue("25 %", 0, double.PositiveInfinity);
                    if (!string.IsNullOrWhiteSpace(strThreshold)) dv.String = strThreshold;
                    return dv;
                }
            }

            [XmlIgnore]
            public DataValue SmoothingWidth {
                get {
                    // The smoothing template is "3 pts" with 3 and 50 passed as its numeric
                    // arguments, unlike the other getters, which pass 0 or 2 and positive
                    // infinity.
                    var dv = new DataValue("3 pts", 3, 50);
                    if (!string.IsNullOrWhiteSpace(strSmoothingWidth)) dv.String = strSmoothingWidth;
                    return dv;
                }
            }
        }
    }
}
