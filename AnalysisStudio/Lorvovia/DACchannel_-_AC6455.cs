/*
 * Holds the DAC channel configuration and extension methods that read the TTL and DAC output
 * settings. DACConfig keeps the channel and range limits as strings and parses them on demand
 * through DataValue, throwing when a limit is missing. The extension methods accept null specs and
 * fall back to defaults: disabled, GPIO pin 0 and DAC 6. Otherwise the number is the first digit
 * found in the output name.
 */
using System;
using System.Linq;
using Lorvovia.Metric;
using System.Xml.Serialization;

namespace Lorvovia
{
    namespace Config
    {
        public class DACConfig
        {
            [XmlElement("channel")]
            public string strChannel;
            [XmlElement("range")]
            public Range range;

            [XmlIgnore]
            public string DataSignal
            {
                get
                {
                    // A null channel reads as the label Disabled.
                    return this.strChannel ?? "Disabled";
                }
            }

            [XmlIgnore]
            public double MinVolts
            {
                get
                {
                    // A missing range element throws here, while a present range with a blank
                    // bound throws ArgumentOutOfRangeException from Range.min or Range.max
                    // instead.
                    if (this.range == null)
                    {
                        throw new Exception("Value not specified.");
                    }
                    return this.range.min;
                }
            }

            [XmlIgnore]
            public double MaxVolts
            {
                get
                {
                    if (this.range == null)
                    {
                        throw new Exception("Value not specified.");
                    }
                    return this.range.max;
                }
            }

            public class Range
            {
                [XmlElement("max")]
                public string strMax;
                [XmlElement("min")]
                public string strMin;

                [XmlIgnore]
                public double min
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(this.strMin))
                        {
                            throw new ArgumentOutOfRangeException("min", (this.strMin ?? "<null>"), "Value not specified.");
                        }
                        // Parses the text through a DataValue built with a 0 V default and
                        // infinite bounds on both sides, and returns its Value.
                        return new DataValue("0 V", Double.NegativeInfinity, Double.PositiveInfinity)
                        { String = this.strMin }.Value;
                    }
                }

                [XmlIgnore]
                public double max
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(this.strMax))
                        {
                            throw new ArgumentOutOfRangeException("max", (this.strMax ?? "<null>"), "Value not specified.");
                        }
                        return new DataValue("0 V", Double.NegativeInfinity, Double.PositiveInfinity)
                        { String = this.strMax }.Value;
                    }
                }
            }
        }
    }

    namespace Config
    {
        public static class LocalExtensions
        {
            /// <summary>
            /// Accepts null, so a missing TTL spec counts as disabled.
            /// </summary>
            public static bool IsEnabled(this IR6455TTLOut spec)
            {
                if (spec == null)
                {
                    return false;
                }

                return spec.Enabled;
            }

            public static int GetPin(this IR6455TTLOut spec)
            {
                // By default, TTL out is on gpio pin 0.
                if ((spec == null) || string.IsNullOrWhiteSpace(spec.strOutput))
                {
                    return 0;
                }

                // Only the first digit in the name counts: dOut1 gives 1, and dOut12 also gives 1.
                // A name with no digit makes First throw InvalidOperationException, and 8 or 9
                // fail the range check.
                char pinChar = spec.strOutput.First(Char.IsDigit);

                int pin;
                if (Int32.TryParse(pinChar.ToString(), out pin))
                {
                    if (pin < 0 || pin > 7)
                        throw new ArgumentOutOfRangeException("pin", pin, "GPIO pin number must be between 0 and 7.");
                    return pin;
                }

                // Reached only when TryParse rejects the character that Char.IsDigit accepted.
                throw new Exception(string.Format("Cannot interpret '{0}' as a valid gpio pin.", (spec.strOutput ?? "<null>")));
            }

            public static bool IsEnabled(this IR6455DACOut spec)
            {
                // By default, DAC out is not enabled.
                if (spec == null)
                {
                    return false;
                }

                return spec.Enabled;
            }

            public static int GetDAC(this IR6455DACOut spec)
            {
                // By default, Z Piezo Drive is DAC 6.
                if ((spec == null) || string.IsNullOrWhiteSpace(spec.strOutput))
                {
                    return 6;
                }

                // Uses the same first-digit rule as GetPin. The default dac6 gives 6, dac0 and
                // dac7 upward throw ArgumentOutOfRangeException, and a name with no digits throws
                // from First.
                char dacChar = spec.strOutput.First(Char.IsDigit);

                int dac;
                if (Int32.TryParse(dacChar.ToString(), out dac))
                {
                    if (dac < 1 || dac > 6)
                        throw new ArgumentOutOfRangeException("DAC", dac, "DAC number must be between 1 and 6.");
                    return dac;
                }

                throw new Exception(string.Format("Cannot interpret '{0}' as a valid DAC.", (spec.strOutput ?? "<null>")));
            }
        }
    }
}
