/*
 * Defines XML-serialized settings for IR6455 accessories: the mesh attenuator with its wheels,
 * motors and power or sample presets, a power meter with linear scaling and a baseline, Z piezo
 * relax settings, the scan stage and trigger outputs. Many values are stored as raw strings and
 * exposed through XmlIgnore properties that parse them on each read, so a bad value only shows up
 * when the property is read. Read-only properties ending in Specified follow the XmlSerializer
 * convention and decide whether the matching member is written. Enable flags are interpreted by
 * ConfigFile<ConfigFileIR6455>.ParseEnable.
 */
using System;
using System.Linq;

using System.ComponentModel;
using Lorvovia.Metric;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.UI.WindowsForms;
using AnalysisStudio.Actuators;
using NationalInstruments.UI;
using NationalInstruments.Analysis.Dsp.Filters;

namespace Lorvovia
{
    namespace Config
    {
        [Serializable]
        [System.Xml.Serialization.XmlType(TypeName="IR6455PolarizerRange")]
        public class IR6455PolarizerRange
        {
            public double minWavenumber = 1000.0;
            public double maxWavenumber = 1600.0;
            public double offsetDegrees = 90.0;
        }

        public class MeshAttenuatorDescriptor
        {
            /// <summary>
            /// Kept as a string so that a missing or blank element can be told apart from an
            /// explicit setting; IsEnabled uses it only as a veto.
            /// </summary>
            [XmlElement("enabled")]
            public string strEnabled = null;
            [XmlElement("DifferenceThreshold")]
            public double DifferenceThreshold = 0.01;
            [XmlArray("Wheels")]
            [XmlArrayItem("IR6455MeshAttenuator")]
            public IR6455MeshAttenuator[] Wheels;
            [XmlArray("WheelMotors")]
            [XmlArrayItem("IR6455PolarMotorParams")]
            public IR6455PolarMotorParams[] WheelMotors;
            [XmlArray("PowerPositions")]
            [XmlArrayItem("MeshConfig")]
            public MeshConfig[] PowerPositions;
            [XmlArray("SamplePositions")]
            [XmlArrayItem("MeshConfig")]
            public MeshConfig[] SamplePositions;

            [XmlIgnore]
            public bool IsEnabled
            {
                get
                {
                    // A blank strEnabled does not disable the attenuator; only a non-blank value
                    // that ParseEnable rejects does. Otherwise the motors decide: the result is
                    // true when at least one has enabled set, and false when Motors is null or has
                    // no enabled entry, for example an empty Wheels array with no WheelMotors.
                    if (!string.IsNullOrWhiteSpace(this.strEnabled) &&
                        !ConfigFile<ConfigFileIR6455>.ParseEnable(this.strEnabled))
                    {
                        return false;
                    }

                    var motors = this.Motors;
                    if (motors == null)
                    {
                        return false;
                    }

                    return motors.Where(item => item.enabled).Any();
                }
            }

            [XmlIgnore]
            public bool WheelsSpecified
            {
                get
                {
                    return ((this.Wheels != null) && (this.Wheels.Length > 0));
                }
            }

            /// <summary>
            /// Ties DifferenceThreshold to Wheels, so the threshold is written only when at least
            /// one wheel exists.
            /// </summary>
            [XmlIgnore]
            public bool DifferenceThresholdSpecified
            {
                get
                {
                    return this.WheelsSpecified;
                }
            }

            [XmlIgnore]
            public CompoundMeshAttenuator CompoundAttenuator
            {
                // Builds a new object on each read. Its Wheels is the same array reference, so
                // changes to wheel entries made through it show up here, while a changed
                // DifferenceThreshold does not.
                get
                {
                    CompoundMeshAttenuator ma = new CompoundMeshAttenuator();
                    ma.Wheels = this.Wheels;
                    ma.DifferenceThreshold = this.DifferenceThreshold;
                    return ma;
                }
            }

            [XmlIgnore]
            public IR6455PolarMotorParams[] Motors
            {
                get
                {
                    // Prefers a non-empty WheelMotors and otherwise returns Wheels, which may be
                    // null or empty. Wheels is handed back through array covariance, so storing an
                    // element that is not an IR6455MeshAttenuator into the returned array throws
                    // ArrayTypeMismatchException.
                    if (this.WheelMotorsSpecified)
                    {
                        return this.WheelMotors;
                    }

                    return this.Wheels;
                }
            }

            [XmlIgnore]
            public bool WheelMotorsSpecified
            {
                get
                {
                    return ((this.WheelMotors != null) && (this.WheelMotors.Length > 0));
                }
            }

            [XmlIgnore]
            public bool PowerPositionsSpecified
            {
                get
                {
                    return ((this.PowerPositions != null) && (this.PowerPositions.Length > 0));
                }
            }

            [XmlIgnore]
            public bool SamplePositionsSpecified
            {
                get
                {
                    return ((this.SamplePositions != null) && (this.SamplePositions.Length > 0));
                }
            }
        }

        public class MeshConfig
        {
            /// <summary>
            /// Defaults to empty and is left out of the XML while blank, through LabelSpecified.
            /// </summary>
            public string Label = "";
            public double Power;
            public double[] WheelPositions;

            [XmlIgnore]
            public bool LabelSpecified
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(this.Label);
                }
            }
        }

        public class CompoundMeshAttenuator
        {
            public IR6455MeshAttenuator[] Wheels;
            public double DifferenceThreshold = 0.01;
        }

        public class MeshPosition
        {
            public double position;
            public double power = 1.0;
        }

        public class IR6455PowerMeter
        {
            public bool Enabled = true;
            public int EnergyRange = 11;
            public double Scale = 200000;
            public double Offset = 0.0;
            public string Units = "μW";

            /// <summary>
            /// Read from XML as text; an absent or blank Baseline element means there is no
            /// baseline.
            /// </summary>
            [XmlElement("Baseline")]
            public string baselineStr;

            [XmlIgnore]
            public bool baselineStrSpecified
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(baselineStr);
                }
            }

            [XmlIgnore]
            public bool HasBaseline
            {
                get
                {
                    return this.baselineStrSpecified;
                }
            }

            [XmlIgnore]
            public uint Baseline_ADC
            {
                // Scales the millivolt baseline by 4095/2500, rounds with Math.Round's default
                // to-even rule and clamps negatives to zero. For example, 1250 mV gives 2047.5,
                // which rounds to 2048, and -5 mV gives 0. Reading it without a baseline throws,
                // because Baseline_mv does.
                get
                {
                    return (uint)Math.Max(0, Math.Round(Baseline_mv * 4095d / 2500.0));
                }
            }

            [XmlIgnore]
            public double Baseline_mv
            {
                // Double.Parse uses the current culture and throws on null, blank or non-numeric
                // text, so check HasBaseline first.
                get
                {
                    return Double.Parse(this.baselineStr);
                }
            }

            /// <summary>
            /// Linear map from a raw reading. With the default Scale 200000 and Offset 0, a raw
            /// 0.001 gives 200. UnitsToRaw is its inverse, so a zero Scale makes it return infinity
            /// or NaN instead of throwing.
            /// </summary>
            public double RawToUnits(double raw)
            {
                return (Scale * raw) + Offset;
            }

            public double UnitsToRaw(double value)
            {
                return ((value - Offset) / Scale);
            }
        }

        public class IR6455ZPiezo
        {
            public double RelaxVoltage = -10.0;

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement(DataType="duration", ElementName="RelaxTimeout")]
            public string RelaxTimeoutString
            {
                // Writes the TimeSpan in xs:duration form, so the 30-minute default becomes PT30M.
                get
                {
                    try
                    {
                        return XmlConvert.ToString(RelaxTimeout);
                    }
                    catch
                    {
                        return XmlConvert.ToString(TimeSpan.FromMinutes(30));
                    }
                }
                set
                {
                    // A null or empty string gives a zero timeout, while text that XmlConvert
                    // cannot parse falls back to the 30-minute default.
                    try
                    {
                        RelaxTimeout = String.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
                    }
                    catch
                    {
                        RelaxTimeout = TimeSpan.FromMinutes(30);
                    }
                }
            }
            [XmlIgnore]
            public TimeSpan RelaxTimeout = TimeSpan.FromMinutes(30);

        }

        public class IR6455ScanStage
        {
            // Scan Unit Configurations
            public int XScanDAC = 0;
            public int YScanDAC = 1;
            public int ZScanDAC = 2;

            public double ScanWidth = 100.0;  // [um]
            public double ScanHeight = 100.0;  // [um]
            public bool XPolarity = true;
            public bool YPolarity = true;

            public double Delay = 0;  // [sec] Amount of delay between sample/image movements
        }

        public class IR6455TriggerOut
        {
            /// <summary>
            /// Will the trigger be broadcast during Force Curves?
            /// </summary>
            public bool EnabledForceCurve;
            /// <summary>
            /// Will the trigger be broadcast during data acquisition?
            /// </summary>
            public bool EnabledDataAcq;
            /// <summary>
            /// True: 3.3V; false: 0V
            /// </summary>
            public bool PulseHigh = true;
            /// <summary>
            /// In milliseconds.
            /// </summary>
            public double PulseWidthMsec = 1d;
        }

        /// <summary>
        /// TTL Trigger out
        /// </summary>
        public class IR6455TTLOut
        {
            [XmlElement("Enabled")]
            public string strEnabled = "false";
            [XmlElement("Output")]
            public string strOutput = "dOut1";
            [XmlElement("PulseWidth")]
            public string strPulseWidth = null;
            [XmlElement("PulseHigh")]
            public string strPulseDirection = null;

            [XmlIgnore]
            public bool Enabled
            {
                // A blank strEnabled reads as disabled. The setter stores lowercase true or false,
                // so the next read goes back through ParseEnable.
                get
                {
                    return (!string.IsNullOrWhiteSpace(this.strEnabled) && ConfigFile<ConfigFileIR6455>.ParseEnable(this.strEnabled));
                }
                set
                {
                    this.strEnabled = value.ToString().ToLower();
                }
            }

            [XmlIgnore]
            public DataValue PulseWidth
            {
                // Only null falls back to 10 ms; an empty or whitespace string is passed to
                // DataValue as it is.
                get
                {
                    return new DataValue(this.strPulseWidth ?? "10 ms");
                }
            }

            [XmlIgnore]
            public bool PulseHigh
            {
                // Unlike Enabled, a blank or missing value defaults to true, so the pulse is high
                // unless ParseEnable rejects the stored text.
                get
                {
                    return (string.IsNullOrWhiteSpace(this.strPulseDirection) || ConfigFile<ConfigFileIR6455>.ParseEnable(this.strPulseDirection));
                }
                set
                {
                    this.strPulseDirection = value.ToString().ToLower();
                }
            }
        }
    }
}
