/*
 * Represents a unit as a metric plus an SI prefix, parses both out of text such as "mV" or "kHz",
 * and formats them back as the prefix symbol followed by the metric symbol. GetPrefix reads the
 * start of a string and GetMetric reads its end, ignoring anything after the last '/';
 * GetDenomMetric reads only the part after it. The String setter and the string constructor run
 * both parsers on the same text. Scale turns the stored prefix into a multiplier through the
 * PrefixScale table. Equality and the hash code both use exactly the metric and the prefix.
 */
using System;
using System.ComponentModel;

namespace Lorvovia.Metric
{
    /// <summary>
    /// Mutable: Metric, Prefix and the string properties change the fields after construction, so
    /// an instance's hash code changes with them.
    /// </summary>
    public class DataUnit : ICloneable, IEquatable<DataUnit>
    {
        #region String parsing functions
        /// <summary>
        /// Matches single leading characters in a fixed order, case-sensitively, after trimming.
        /// "mV" gives MILLI, "MV" gives MEGA, "kHz" gives KILO, and "m" alone gives NONE. Null or
        /// empty input returns NONE.
        /// </summary>
        public static Prefix GetPrefix(string unitStr)
        {
            // Returns the prefix at the begining of a string representing a set of units.
            if (unitStr == null || unitStr == "")
            {
                return Prefix.NONE;
            }

            try
            {
                // Trimming can leave an empty string, which makes Substring throw; the catch turns
                // that into NONE.
                unitStr = unitStr.Trim();
                string firstCharacter = unitStr.Substring(0, 1);
                string secondCharacter = (unitStr.Length > 1) ? unitStr.Substring(1, 1) : "";
                if (firstCharacter == "y")
                {
                    return Prefix.YOCTO;
                }
                if (firstCharacter == "z")
                {
                    return Prefix.ZEPTO;
                }
                if (firstCharacter == "a")
                {
                    return Prefix.ATTO;
                }
                if (firstCharacter == "f")
                {
                    return Prefix.FEMTO;
                }
                if (firstCharacter == "p" && secondCharacter != "t" && secondCharacter != "x")
                {   // the character "p" is a prefix, but it can also be in the beginning of (p)rint, or e(p)oxy
                    return Prefix.PICO;
                }
                if (firstCharacter == "n")
                {
                    return Prefix.NANO;
                }
                if (firstCharacter == "u" || firstCharacter == "μ")
                {
                    return Prefix.MICRO;
                }
                // Requires a second character so that "m" by itself stays unprefixed.
                if (firstCharacter == "m" && unitStr.Length > 1)
                {
                    return Prefix.MILLI;
                }
                if (firstCharacter == "c")
                {
                    return Prefix.CENTI;
                }
                if (firstCharacter == "d" && secondCharacter != "e" && secondCharacter != "a")
                {   //  the character "d"  is a prefix but it can also be in the begining of (d)ata or (d)eg
                    return Prefix.DECI;
                }
                // Reached for strings starting "da" because the DECI test above skips a second
                // character of "a", so "dam" resolves here to DEKA.
                if (unitStr.Length > 1 && unitStr.Substring(0, 2) == "da")
                {   // This checks for the deca prefix
                    return Prefix.DEKA;
                }
                if (firstCharacter == "h" && secondCharacter != "z")
                {   // can also be Hz
                    return Prefix.HECTO;
                }
                if (firstCharacter == "k")
                {
                    return Prefix.KILO;
                }
                if (firstCharacter == "M")
                {   // Careful not to confuse 'm' and 'M'
                    return Prefix.MEGA;
                }
                if (firstCharacter == "G")
                {
                    return Prefix.GIGA;
                }
                if (firstCharacter == "T")
                {
                    return Prefix.TERA;
                }
                if (firstCharacter == "P")
                {
                    return Prefix.PETA;
                }
                if (firstCharacter == "E")
                {
                    return Prefix.EXA;
                }
                if (firstCharacter == "Z")
                {
                    return Prefix.ZETTA;
                }
                if (firstCharacter == "Y")
                {
                    return Prefix.YOTTA;
                }
                // Anything else, including a digit or a bare metric symbol such as "V", means no
                // prefix.
                return Prefix.NONE;
            }
            catch
            {
                return Prefix.NONE;
            }
        }

        /// <summary>
        /// Maps a prefix back to its symbol for output. MICRO is written as "μ", which GetPrefix
        /// accepts alongside "u". NONE and any unlisted value yield "".
        /// </summary>
        public static string GetPrefixString(Prefix prefix)
        {
            switch (prefix)
            {
                case Prefix.YOCTO:
                    return "y";
                case Prefix.ZEPTO:
                    return "z";
                case Prefix.ATTO:
                    return "a";
                case Prefix.FEMTO:
                    return "f";
                case Prefix.PICO:
                    return "p";
                case Prefix.NANO:
                    return "n";
                case Prefix.MICRO:
                    return "μ";
                case Prefix.MILLI:
                    return "m";
                case Prefix.CENTI:
                    return "c";
                case Prefix.DECI:
                    return "d";
                case Prefix.DEKA:
                    return "da";
                case Prefix.HECTO:
                    return "h";
                case Prefix.KILO:
                    return "k";
                case Prefix.MEGA:
                    return "M";
                case Prefix.GIGA:
                    return "G";
                case Prefix.TERA:
                    return "T";
                case Prefix.PETA:
                    return "P";
                case Prefix.EXA:
                    return "E";
                case Prefix.ZETTA:
                    return "Z";
                case Prefix.YOTTA:
                    return "Y";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Case-insensitive and matched from the end of the string. Text after the last '/' is
        /// dropped only when that '/' is not the first character. The rest is trimmed, lower-cased
        /// and left-padded with spaces to five characters, so the last-four Substring cannot go out
        /// of range. For example, "mV" becomes "   mv" and ends in "v", giving VOLTS, while "kHz"
        /// ends in "hz", giving HZ. A null string throws inside the try and returns NONE.
        /// </summary>
        public static Metric GetMetric(string unitStr)
        {
            try
            {
                // Some numbers may have inverse units, ignore what is to the right of the '/'
                int inverseIndex = unitStr.LastIndexOf("/");
                if (inverseIndex > 0)
                {
                    unitStr = unitStr.Substring(0, inverseIndex);
                }

                unitStr = unitStr.Trim().ToLower();
                int length = unitStr.Length;
                for (int i = length; i < 5; i++)
                {
                    unitStr = " " + unitStr;
                }
                length = unitStr.Length;
                string lastChar = unitStr.Substring(length - 1, 1);
                string lastTwo = unitStr.Substring(length - 2, 2);
                string lastThree = unitStr.Substring(length - 3, 3);
                string lastFour = unitStr.Substring(length - 4, 4);
                // Order matters: each test sees only strings the earlier ones rejected, so "ohms"
                // is matched before the trailing-"s" test and "m-1" before the trailing-"m" test.
                if (lastChar == "v")
                {
                    return Metric.VOLTS;
                }
                if (lastFour == "ohms" || lastThree == "ohm" || lastChar == "ω")
                {
                    return Metric.OHMS;
                }
                if (lastThree == "m-1" || lastFour == "m^-1" || lastThree == "m⁻¹")
                {
                    return Metric.INVERSEMETERS;
                }
                if (lastChar == "m")
                {
                    return Metric.METERS;
                }
                // Excludes "mins" and "amps", which end in "s" but are handled by the minute and
                // ampere tests further down.
                if (lastChar == "s" && lastFour != "mins" && lastFour != "amps")
                {
                    return Metric.SECONDS;
                }
                if (lastThree == "min" || lastFour == "mins")
                {
                    return Metric.MINUTES;
                }
                if (lastChar == "n")
                {
                    return Metric.NEWTONS;
                }
                if (lastChar == "f")
                {
                    return Metric.FARADS;
                }
                if (lastTwo == "hz")
                {
                    return Metric.HZ;
                }
                if (lastThree == "deg")
                {
                    return Metric.DEG;
                }
                if (lastChar == "w")
                {
                    return Metric.WATTS;
                }
                if (lastChar == "c")
                {
                    return Metric.TEMP;
                }
                if (lastTwo == "pt")
                {
                    return Metric.POINTS;
                }
                if (lastTwo == "px")
                {
                    return Metric.PIXELS;
                }
                if (lastChar == "%")
                {
                    return Metric.PERCENT;
                }
                if ((lastChar == "a") || (lastThree == "amp") || (lastFour == "amps"))
                {   // 'a' is also a prefix and 'amp' is the right metric but have to test for it in a different order.
                    return Metric.AMPERES;
                }
                // A trailing "r" alone is enough; "rad" ends in "d" and needs the three-character
                // test.
                if (lastChar == "r" || lastThree == "rad")
                {
                    return Metric.RAD;
                }

                return Metric.NONE;
            }
            catch
            {
                return Metric.NONE;
            }
        }

        /// <summary>
        /// Produces display symbols. "Ω" lower-cases to the "ω" that GetMetric checks for. "N/m"
        /// for NEWTONSPERMETER would be read back by GetMetric as NEWTONS, because GetMetric drops
        /// the part after '/'.
        /// </summary>
        public static string GetMetricString(Metric metric)
        {
            switch (metric)
            {
                case Metric.VOLTS:
                    return "V";
                case Metric.METERS:
                    return "m";
                case Metric.SECONDS:
                    return "s";
                case Metric.MINUTES:
                    return "min";
                case Metric.HZ:
                    return "Hz";
                case Metric.DEG:
                    return "deg";
                case Metric.OHMS:
                    return "Ω";
                case Metric.WATTS:
                    return "W";
                case Metric.TEMP:
                    return "C";
                case Metric.POINTS:
                    return "pt";
                case Metric.PIXELS:
                    return "px";
                case Metric.PERCENT:
                    return "%";
                case Metric.INVERSEMETERS:
                    return "m⁻¹";
                case Metric.AMPERES:
                    return "A";
                case Metric.RAD:
                    return "rad";
                case Metric.NEWTONS:
                    return "N";
                case Metric.NEWTONSPERMETER:
                    return "N/m";
                case Metric.FARADS:
                    return "F";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the metric after the last '/', or NONE when there is none; "mV/s" gives SECONDS.
        /// </summary>
        public static Metric GetDenomMetric (string unitStr)
        {
            int inverseIndex = unitStr.LastIndexOf("/");
            // The second condition holds whenever the first does, since LastIndexOf returns an
            // index inside the string. A trailing '/' leaves an empty remainder, which GetMetric
            // maps to NONE.
            if ((inverseIndex >= 0) && (inverseIndex < unitStr.Length))
            {
                return GetMetric(unitStr.Substring(inverseIndex + 1));
            }
            return Metric.NONE;
        }
        #endregion // String parsing functions

        public const Prefix PREFIX_NONE = Prefix.NONE;

        #region Component properties
        /// <summary>
        /// Initialised to VOLTS. Only the Prefix-only constructor leaves that default in place; the
        /// parameterless constructor resets it to NONE.
        /// </summary>
        private Metric m_metric = Metric.VOLTS;
        private Prefix m_prefix = Prefix.NONE;
        #endregion 

        #region Constructors
        public DataUnit(Metric metric)
        {
            m_metric = metric;
        }

        public DataUnit(Prefix prefix)
        {
            m_prefix = prefix;
        }

        public DataUnit(Metric metric, Prefix prefix)
        {
            m_metric = metric;
            m_prefix = prefix;
        }

        /// <summary>
        /// Runs both parsers on the same text, so "kHz" yields HZ with KILO.
        /// </summary>
        public DataUnit(string unitString)
        {
            m_metric = GetMetric(unitString);
            m_prefix = GetPrefix(unitString);
        }

        public DataUnit(DataUnit other)
        {
            m_metric = other.m_metric;
            m_prefix = other.m_prefix;
        }

        public DataUnit()
        {
            m_metric = Metric.NONE;
            m_prefix = Prefix.NONE;
        }
        #endregion

        #region Compare methods

        /// <summary>
        /// Field-by-field comparison used by both Equals overloads.
        /// </summary>
        public bool IsEqual(DataUnit other)
        {
            if (other == null)
                return false;
            return ((this.m_metric == other.m_metric) && (this.m_prefix == other.m_prefix));
        }

        #endregion

        #region Other Properties
        public Metric Metric
        {
            get
            {
                return m_metric;
            }
            set
            {
                m_metric = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MetricString
        {
            get
            {
                return GetMetricString(m_metric);
            }
            set
            {
                m_metric = GetMetric(value);
            }
        }

        public Prefix Prefix
        {
            get
            {
                return m_prefix;
            }
            // Percent units always carry NONE. This rule is applied only here; PrefixString,
            // String and the constructors assign m_prefix directly.
            set
            {
                if (this.Metric == Metric.PERCENT)
                {
                    m_prefix = Prefix.NONE;
                }
                else
                {
                    m_prefix = value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrefixString
        {
            get
            {
                return GetPrefixString(m_prefix);
            }
            set
            {
                m_prefix = GetPrefix(value);
            }
        }

        /// <summary>
        /// Round-trips through ToString and the two parsers. Setting it replaces both the metric
        /// and the prefix, even if the text names only one of them.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string String
        {
            get
            {
                return ToString();
            }
            set
            {
                m_metric = GetMetric(value);
                m_prefix = GetPrefix(value);
            }
        }

        /// <summary>
        /// Leaves out CENTI, DECI, DEKA and HECTO, keeping the prefixes that step by factors of a
        /// thousand plus NONE.
        /// </summary>
        public static readonly Prefix[] PopularPrefixes = {
                                                             Prefix.YOCTO,
                                                             Prefix.ZEPTO,
                                                             Prefix.ATTO,
                                                             Prefix.FEMTO,
                                                             Prefix.PICO,
                                                             Prefix.NANO,
                                                             Prefix.MICRO,
                                                             Prefix.MILLI,
                                                             Prefix.NONE,
                                                             Prefix.KILO,
                                                             Prefix.MEGA,
                                                             Prefix.GIGA,
                                                             Prefix.TERA,
                                                             Prefix.PETA,
                                                             Prefix.EXA,
                                                             Prefix.ZETTA,
                                                             Prefix.YOTTA
                                                         };

        /// <summary>
        /// Indexed directly by the prefix's integer value, so its 21 entries have to stay in the
        /// same order as the Prefix values.
        /// </summary>
        public static readonly double[] PrefixScale = { 1.0e-24,
                                                      1.0e-21,
                                                      1.0e-18,
                                                      1.0e-15,
                                                      1.0e-12,
                                                      1.0e-9,
                                                      1.0e-6,
                                                      1.0e-3,
                                                      1.0e-2,
                                                      1.0e-1,
                                                      1.0,
                                                      1.0e+1,
                                                      1.0e+2,
                                                      1.0e+3,
                                                      1.0e+6,
                                                      1.0e+9,
                                                      1.0e+12,
                                                      1.0e+15,
                                                      1.0e+18,
                                                      1.0e+21,
                                                      1.0e+24};

        /// <summary>
        /// A prefix whose integer value lies outside 0 to 20 makes the index throw
        /// IndexOutOfRangeException.
        /// </summary>
        public double Scale
        {
            get
            {
                return PrefixScale[(int)m_prefix];
            }
        }

        public static double GetPrefixScale(Prefix prefix)
        {
            return PrefixScale[(int)prefix];
        }
        #endregion

        #region Interface Implementations

        /// <summary>
        /// Returns a new instance with the same metric and prefix, built by the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new DataUnit(this);
        }

        #region IEquatible Implementation
        public bool Equals(DataUnit other)
        {
            if (other == null)
            {
                return false;
            }

            return this.IsEqual(other);
        }
        #endregion

        #endregion

        #region Overrides
        /// <summary>
        /// Prefix symbol then metric symbol: "k" + "Hz" gives "kHz", and with no prefix and no
        /// metric the result is empty.
        /// </summary>
        public override string ToString()
        {
            return PrefixString + MetricString;
        }
        public override bool Equals(Object obj)
        {
            // A non-DataUnit argument also becomes null through the as-cast, so it compares
            // unequal.
            DataUnit other = obj as DataUnit;

            // This handles the 'this = null' and 'other = null' and 'this and other = null' cases
            if (other == null)
            {
                return false;
            }

            return this.IsEqual(other);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // An FNV-style combination. It starts from the FNV offset basis, then for each
                // field multiplies by the FNV prime and XORs in the field's hash, with unchecked
                // letting the multiplication wrap. It uses the same two fields as IsEqual, so
                // equal units hash equally.
                int hash = (int)2166136261;

                // XOR each field's hashcode into the hash value
                hash = (hash * 16777619) ^ m_metric.GetHashCode();
                hash = (hash * 16777619) ^ m_prefix.GetHashCode();

                return hash;
            }
        }
        #endregion
    }
}
