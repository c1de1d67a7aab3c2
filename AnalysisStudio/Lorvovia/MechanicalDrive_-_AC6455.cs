/*
 * Configures the drive settings. AutoTuneParameters holds the tune sweep settings and
 * KPFMParameters the KPFM settings, and both are serialized to XML. AutoTuneParameters exposes
 * each value twice: a typed property for the property grid and for code, and a hidden string
 * property that XmlSerializer reads and writes. The string setters rebuild the backing DataValue
 * and fall back to the default when parsing fails. KPFMParameters stores text fields and converts
 * them to doubles through a new DataValue on each get and set. Both classes copy themselves member
 * by member, through Copy and Duplicate or through the copy constructor and Clone.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.Metric;
using System.Linq;

namespace Lorvovia
{
    namespace Config
    {
        /// <summary>
        /// Contains parameters used by auto-tune and auto-retune methods/functions, including:
        ///  - Tune sweep bandwidth
        ///  - Tune sweep limits
        ///  - Tune sweep points
        ///  - Tune sweep duration
        /// </summary>
        public class AutoTuneParameters
        {
            #region Fields

            /// <summary>
            /// Enables automatic tune. This is done before starting a phasemap, a spectrum, or after
            /// Signal from IR exceeds a user-defined threshold.
            /// </summary>
            private bool enabled;

            /// <summary>
            /// The number of points in the resonance plot used for tuning.
            /// </summary>
            private int numPoints = 512;

            /// <summary>
            /// The time span to sweep the frequency.
            /// </summary>
            private TimeSpan duration = TimeSpan.FromSeconds(0.5);

            /// <summary>
            /// The width of the window.
            /// </summary>
            private DataValue windowWidth = new DataValue("10 kHz", 100, 10.0e6);

            /// <summary>
            /// The minimum allowed tune frequency.
            /// </summary>
            private DataValue frequencyMin = new DataValue("30 kHz", 100, 10.0e6);

            /// <summary>
            /// The maximum allowed tune frequency.
            /// </summary>
            private DataValue frequencyMax = new DataValue("300 kHz", 100, 10.0e6);

            /// <summary>
            /// Sweep frequency is typically the same as the trigger. Can be the multiple of the
            /// trigger.
            /// </summary>
            private int freqMultiplier = 1;
            #endregion

            /// <summary>
            /// Gets or sets a value indicating whether auto-tune is enabled.
            /// </summary>
            [Category("Tune Parameters")]
            [DisplayName("Enabled")]
            [Description("Enable the auto-tune before/after each spectrum.")]
            [XmlElement("Enabled")]
            public bool AutoRetuneEnabled
            {
                get { return enabled; }
                set { enabled = value; }
            }

            /// <summary>
            /// Gets or sets the number of points in the resonance plot used for tuning.
            /// </summary>
            [Category("Tune Parameters")]
            [DisplayName("Resolution")]
            [Description("The number of points acquired during the tune sweep.")]
            [XmlElement("Resolution")]
            public int NumPoints
            {
                // Serialized as Resolution. No range check is applied, so zero or negative counts
                // are stored as given.
                get { return numPoints; }
                set { numPoints = value; }
            }

            /// <summary>
            /// Gets or sets the time span to sweep the frequency.
            /// </summary>
            [XmlIgnore]
            [Browsable(true)]
            [EditorBrowsable(EditorBrowsableState.Always)]
            public TimeSpan Duration
            {
                // Ignored by XmlSerializer; the duration reaches the XML only through
                // DurationString.
                get { return duration; }
                set { duration = value; }
            }

            /// <summary>
            /// Gets or sets a string representation of the time span to sweep the frequency.
            /// </summary>
            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement(DataType="duration", ElementName="Duration")]
            [Category("Tune Parameters")]
            [DisplayName("Duration")]
            [Description("The time period of the tune sweep.")]
            public string DurationString
            {
                // Builds text such as "0.5 s" from the total seconds and writes that DataValue's
                // FriendlyString. If building it fails, it writes "0 s".
                get
                {
                    try
                    {
                        return new DataValue(string.Format("{0} s", Duration.TotalSeconds)).FriendlyString;
                    }
                    catch
                    {
                        return "0 s";
                    }
                }
                set
                {
                    // Accepts two forms. Text that starts with PT and is longer than two
                    // characters is parsed as xs:duration, so PT0.5S gives half a second. Any
                    // other text goes through DataValue, and its Value is taken as seconds. Blank
                    // text or any parse failure gives a zero duration, unlike the 30-minute
                    // fallback in IR6455ZPiezo.RelaxTimeoutString.
                    try
                    {
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            Duration = TimeSpan.Zero;
                        }
                        else
                        {
                            if ((value.Length > 2) && value.StartsWith("PT", StringComparison.Ordinal))
                            {
                                Duration = XmlConvert.ToTimeSpan(value);
                            }
                            else
                            {
                                Duration = TimeSpan.FromSeconds(new DataValue(value).Value);
                            }
                        }
                    }
                    catch
                    {
                        Duration = TimeSpan.Zero;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the width of the window.
            /// </summary>
            [XmlIgnore]
            [Category("Tune Parameters")]
            [DisplayName("Window Width")]
            [Description("The width of the frequency window used for the tune sweep.")]
            public DataValue WindowWidth
            {
                get { return windowWidth; }
                // Copies into the existing DataValue instead of replacing it, so references the
                // getter has already handed out see the new value.
                set { windowWidth.Copy(value); }
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement("WindowWidth")]
            [Category("Tune Parameters")]
            [DisplayName("Window Width")]
            [Description("The width of the frequency window used for the tune sweep.")]
            public string WindowWidthString
            {
                get
                {
                    // The catch returns the text of a default 10 kHz value if reading the current
                    // one throws.
                    try
                    {
                        return windowWidth.String;
                    }
                    catch
                    {
                        return new DataValue("10 kHz").String;
                    }
                }

                set
                {
                    // Replaces the backing instance with a DataValue built from the text alone,
                    // without the extra arguments used at the field, so references obtained
                    // earlier from WindowWidth keep the old object. Null or empty text, or text
                    // that DataValue cannot parse, gives 10 kHz.
                    try
                    {
                        windowWidth = new DataValue(string.IsNullOrEmpty(value) ? "10 kHz" : value);
                    }
                    catch
                    {
                        windowWidth = new DataValue("10 kHz");
                    }
                }
            }



            /// <summary>
            /// Gets or sets the minimum allowed tune frequency
            /// </summary>
            [XmlIgnore]
            [Category("Tune Parameters")]
            [DisplayName("Freq. Minimum")]
            [Description("The lower limit for the auto-tune frequency.")]
            public DataValue FrequencyMin
            {
                get { return frequencyMin; }
                // Like WindowWidth, copies into the existing instance.
                set { frequencyMin.Copy(value); }
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement("MinFrequency")]
            [Category("Tune Parameters")]
            [DisplayName("Freq. Minimum")]
            [Description("The lower limit for the auto-tune frequency.")]
            public string FrequencyMinString
            {
                get
                {
                    try
                    {
                        return frequencyMin.String;
                    }
                    catch
                    {
                        return new DataValue("30 kHz").String;
                    }
                }

                set
                {
                    try
                    {
                        // Same rule as WindowWidthString: empty or unparsable text gives 30 kHz,
                        // and the backing object is replaced.
                        frequencyMin = new DataValue(string.IsNullOrEmpty(value) ? "30 kHz" : value);
                    }
                    catch
                    {
                        frequencyMin = new DataValue("30 kHz");
                    }
                }
            }



            /// <summary>
            /// Gets or sets the maximum allowed tune frequency
            /// </summary>
            [XmlIgnore]
            [Category("Tune Parameters")]
            [DisplayName("Freq. Maximum")]
            [Description("The upper limit for the auto-tune frequency.")]
            public DataValue FrequencyMax
            {
                get { return frequencyMax; }
                set { frequencyMax.Copy(value); }
            }

            [Browsable(false)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            [XmlElement("MaxFrequency")]
            [Category("Tune Parameters")]
            [DisplayName("Freq. Maximum")]
            [Description("The upper limit for the auto-tune frequency.")]
            public string FrequencyMaxString
            {
                get
                {
                    try
                    {
                        return frequencyMax.String;
                    }
                    catch
                    {
                        return new DataValue("300 kHz").String;
                    }
                }

                set
                {
                    try
                    {
                        // Same rule: empty or unparsable text gives 300 kHz, and the backing
                        // object is replaced.
                        frequencyMax = new DataValue(string.IsNullOrEmpty(value) ? "300 kHz" : value);
                    }
                    catch
                    {
                        frequencyMax = new DataValue("300 kHz");
                    }
                }
            }

            [Category("Tune Parameters")]
            [DisplayName("Threshold Channel")]
            [Description("Data-Signal used for auto-retune minimum signal.")]
            [XmlElement("ThresholdChannel")]
            public string ThresholdDataSignal
            {
                // The channel is fixed. Every read returns amplitude2, and the setter discards
                // whatever is assigned, including the value read from XML or passed through Copy.
                get
                {
                    return "amplitude2";
                }
                set
                {
                    return;
                }
            }

            [XmlIgnore]
            public bool ThresholdDataSignalSpecified
            {
                // Because the channel is a fixed non-blank name, this is true and the element is
                // always written; ThresholdValueSpecified follows it.
                get
                {
                    return !string.IsNullOrWhiteSpace(this.ThresholdDataSignal);
                }
            }

            /// <summary>
            /// Defaults to 0 until it is set or read from XML.
            /// </summary>
            [Category("Tune Parameters")]
            [DisplayName("Threshold Value")]
            [Description("Minimum signal value to perform auto-retune.")]
            [XmlElement("ThresholdValue")]
            public double ThresholdValue { get; set; }

            [XmlIgnore]
            public bool ThresholdValueSpecified
            {
                get
                {
                    return this.ThresholdDataSignalSpecified;
                }
            }

            [Category("Tune Parameters")]
            [DisplayName("Frequency Multiplier")]
            [Description("Lockin freq. may be a multiple of the trigger freq. during sweeps.")]
            [XmlElement("FreqMultiplier")]
            public int FrequencyMultiplier
            {
                // Stored as given, with no check for zero or negative multipliers.
                get { return this.freqMultiplier; }
                set { this.freqMultiplier = value; }
            }

            public void Copy(AutoTuneParameters obj)
            {
                // Copies every setting. The three DataValue properties go through their setters,
                // which copy into this object's own instances, so the two objects do not share
                // them.
                this.AutoRetuneEnabled = obj.AutoRetuneEnabled;
                this.WindowWidth = obj.WindowWidth;
                this.FrequencyMin = obj.FrequencyMin;
                this.FrequencyMax = obj.FrequencyMax;
                this.NumPoints = obj.NumPoints;
                this.Duration = obj.Duration;
                this.ThresholdDataSignal = obj.ThresholdDataSignal;
                this.ThresholdValue = obj.ThresholdValue;
                this.FrequencyMultiplier = obj.FrequencyMultiplier;
            }

            public AutoTuneParameters Duplicate()
            {
                // Starts from the field defaults, then Copy overwrites each setting, so the result
                // equals this object without sharing its DataValue instances.
                AutoTuneParameters copy = new AutoTuneParameters();
                copy.Copy(this);
                return copy;
            }
        }

        public class KPFMParameters : ICloneable
        {
            [XmlElement("Frequency")]
            public string FreqStr = "0.1 kHz";
            [XmlElement("DriveStrength")]
            public string DriveAmpStr = "10 %";
            [XmlElement("SampleBias")]
            public string SampleBiasStr = "0 V";
            [XmlElement("PhaseOffset")]
            public string PhaseOffsetStr = "0 deg";
            [XmlElement("Enabled")]
            public bool Enabled;
            [XmlElement("UseTappingFreq")]
            public bool UseTapFreq = false;
            [XmlElement("iGain")]
            public double iGain = 10.0;
            [XmlElement("pGain")]
            public double pGain = 10.0;
            [XmlElement("EditGainEnable")]
            public bool enableGainEdit = false;

            [XmlIgnore]
            public double FreqHz
            {
                get
                {
                    // Parses FreqStr on each read through a DataValue with a 0.1 kHz default and
                    // bounds from 0 to positive infinity. The setter works the other way: it
                    // formats the number to four significant digits and stores the text, so the
                    // value always round-trips through the string.
                    return new DataValue("0.1 kHz", 0.0, Double.PositiveInfinity)
                    {
                        String = this.FreqStr
                    }.Value;
                }
                set
                {
                    DataValue temp = new DataValue("0.1 kHz", 0.0, Double.PositiveInfinity) { SignificantDigits = 4 };
                    temp.Value = value;
                    this.FreqStr = temp.String;
                }
            }
            [XmlIgnore]
            public double DriveStrength
            {
                get
                {
                    // The parsed value is converted from the Centi prefix to no prefix, and the
                    // setter applies the opposite conversion before formatting, so DriveStrength
                    // and the stored DriveAmpStr differ by that prefix.
                    return DataValue.Convert(new DataValue("10 %", 0.0, Double.PositiveInfinity)
                    {
                        String = this.DriveAmpStr
                    }.Value, Prefix.Centi, Prefix.None);
                }
                set
                {
                    DataValue temp = new DataValue("10 %", 0.0, Double.PositiveInfinity) { SignificantDigits = 4 };
                    temp.Value = DataValue.Convert(value, Prefix.None, Prefix.Centi);
                    this.DriveAmpStr = temp.String;
                }
            }
            [XmlIgnore]
            public double SampleBias
            {
                get
                {
                    // Same parse-and-format pattern as FreqHz, with -10 and 10 passed as the
                    // DataValue bounds.
                    return new DataValue("0 V", -10.0, 10.0)
                    {
                        String = this.SampleBiasStr
                    }.Value;
                }
                set
                {
                    DataValue temp = new DataValue("0 V", -10.0, 10.0) { SignificantDigits = 4 };
                    temp.Value = value;
                    this.SampleBiasStr = temp.String;
                }
            }
            [XmlIgnore]
            public double PhaseOffset
            {
                get
                {
                    // Same pattern, with -360 and 360 as the bounds.
                    return new DataValue("0 deg", -360.0, 360.0)
                    {
                        String = this.PhaseOffsetStr
                    }.Value;
                }
                set
                {
                    DataValue temp = new DataValue("0 deg", -360.0, 360.0) { SignificantDigits = 4 };
                    temp.Value = value;
                    this.PhaseOffsetStr = temp.String;
                }
            }

            /// <summary>
            /// The field initializers supply every default, and Enabled starts false.
            /// </summary>
            public KPFMParameters()
            {
            }
            /// <summary>
            /// Copies all nine fields. The four strings can be shared because strings are
            /// immutable.
            /// </summary>
            public KPFMParameters(KPFMParameters obj)
                : this()
            {
                this.FreqStr = obj.FreqStr;
                this.DriveAmpStr = obj.DriveAmpStr;
                this.SampleBiasStr = obj.SampleBiasStr;
                this.PhaseOffsetStr = obj.PhaseOffsetStr;
                this.Enabled = obj.Enabled;
                this.enableGainEdit = obj.enableGainEdit;
                this.UseTapFreq = obj.UseTapFreq;
                this.iGain = obj.iGain;
                this.pGain = obj.pGain;
            }

            /// <summary>
            /// Returns a new object built by the copy constructor, so changes to the clone do not
            /// reach this one.
            /// </summary>
            public object Clone()
            {
                return new KPFMParameters(this);
            }
        }
    }
}
