/*
 * Stores the nuDMA settings, which are a single high-speed capture sample rate chosen from ten
 * steps, each 50 MHz halved once more. The rate is written to XML as a readable string. On load it
 * is parsed back to the nearest step index, and that index then drives the Hz value and the
 * HSSampleRate view. A static ConfigChanged event lets listeners react, and ConfigChangedNotify
 * wraps any handler exception.
 */
using Lorvovia.Ir6455Usb;
using System;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    public class ConfigFileNuDMA : ConfigFile<ConfigFileNuDMA>
    {
        [XmlElement("HSCapture")]
        public HSCaptureParams CaptureParams = new HSCaptureParams();

        #region ConfigFile Members
        public override string GetFilename()
        { return @"nudma.config"; }

        #endregion ConfigFile Members

        public class HSCaptureParams : IEquatable<HSCaptureParams>, ICloneable
        {
            [XmlElement("SampleRate")]
            public string SampleRateStr
            {
                get
                {
                    // Clamping keeps a raw index outside 0..9 from reading past the table; for
                    // example, index 12 serializes as "97.65625 kHz".
                    int idx = Math.Min(9, Math.Max(0, SampleRateIndex));
                    return ValidSampleRates[idx];
                }
                set
                {
                    // XML deserialization sets the rate through this setter, so a loaded string
                    // becomes the nearest index.
                    SampleRateIndex = GetSampleRateIndex(value);
                }
            }

            /// <summary>
            /// Entry i is 50 MHz / 2^i, so a position here matches the index used by SampleRateHz.
            /// </summary>
            static string[] ValidSampleRates =
            {
            "50 MHz",
            "25 MHz",
            "12.5 MHz",
            "6.25 MHz",
            "3.125 MHz",
            "1.5625 MHz",
            "781.25 kHz",
            "390.625 kHz",
            "195.3125 kHz",
            "97.65625 kHz",
            };

            public HSCaptureParams()
            {
                SampleRateIndex = 2;
            }

            public HSCaptureParams(HSCaptureParams obj)
                : this()
            {
                Copy(obj);
            }
            static int GetSampleRateIndex(string sampleRateStr)
            {
                try
                {
                    //take the ratio to 50 MHz and digitize it
                    double hz = new Metric.DataValue(sampleRateStr,0,double.PositiveInfinity)
                    {
                        Metric =Metric.Metric.Frequency,
                        String = sampleRateStr
                    }.ConvertValue(Metric.Prefix.Mega);
                    // This rounds to the nearest step on a log scale. For "10 MHz", 50/10 = 5,
                    // log2 gives 2.32, and adding 0.5 and truncating gives 2 (12.5 MHz).
                    int srIdx = (int)(0.5 + Math.Log(50.0 / hz, 2.0));
                    return Math.Max(0, Math.Min(ValidSampleRates.Length - 1, srIdx));
                }
                catch
                {
                    // Any parse or conversion failure falls back to the constructor's default
                    // index.
                    return 2; // default to 12.5 MHz
                }
            }
            static double SampleRateValue(string sampleRateStr)
            {
                return new Metric.DataValue(sampleRateStr, 0, double.PositiveInfinity)
                {
                    Metric = Metric.Metric.Frequency,
                    String = sampleRateStr
                }.Value;
            }

            [XmlIgnore]
            public double SampleRateHz
            {
                // For index 3 this gives 50e6 / 8 = 6.25e6, and it uses the same clamp as
                // SampleRateStr.
                get { return 50.0e06 / (1 << Math.Min(9,Math.Max(0,SampleRateIndex))); }

            }

            [XmlIgnore]
            public int SampleRateIndex { get; set; }

            [XmlIgnore]
            public HSSampleRate HSSampleRate
            {
                // The getter casts the raw index unclamped, while the setter clamps to 0..9.
                get { return (HSSampleRate)SampleRateIndex; }
                set { SampleRateIndex = Math.Min(9, Math.Max(0, (int)value)); }
            }

            #region IEquatable, ICloneable Members
            public void Copy(HSCaptureParams obj)
            {
                // The index is the only state, so Copy, Clone and Equals cover the whole object.
                SampleRateIndex = obj.SampleRateIndex;
            }
            public bool Equals(HSCaptureParams obj)
            {
                if (obj == null) return false;
                if (this == obj) return true;

                return SampleRateIndex.Equals(obj.SampleRateIndex);
            }
            public object Clone() { return new HSCaptureParams(this); }
            #endregion
        }



        #region Internal Methods
        /// <summary>
        /// Notify the system to perform specific actions depending on
        /// what parameters changed during this write
        /// </summary>
        void ConfigChangedNotify()
        {
            try
            {
                // Copying the delegate first means an unsubscribe between the null check and the
                // call cannot cause a null invocation.
                Action handler = ConfigChanged;
                if (handler != null)
                    handler();
            }
            catch (Exception ex)
            {
                throw new Exception("Trouble notifying system of nuDMA config changes.", ex);
            }
        }
        #endregion Internal Methods

        #region Delegates/Events
        /// <summary>
        /// The event is static, so subscribers are shared across all ConfigFileNuDMA instances.
        /// </summary>
        public static event Action ConfigChanged;
        #endregion Delegates/Events
    }
}
