using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Lorvovia.Metric
{
    /// <summary>
    /// The DataValue class is a utility that is meant to allow support
    /// for using the metric system for entering and displaying values 
    /// with units. Internally the value is represented as a double
    /// in the base SI unit. The operators allow DataValues to be
    /// divided and multiplied by a scalar and negated.
    /// </summary>
    public class DataValue
    {
        /// <summary>
        /// The Value member object should contain the value normalized to
        /// the proper metric. For example, if it is supposed to contain a
        /// distance data value, then the value should be stored in meters,
        /// and the Units member should be defined as a DataUnit of type
        /// metrics.
        /// </summary>
        protected double m_value;
        /// <summary>
        /// Maximum raw count for each LSBType, indexed by its integer value, so the order must
        /// follow that enum.
        /// </summary>
        protected static long[] m_lsbLimit = { 255, 255, 65535, 65535, 65535, 65535, 65535, 4294967295 };
        protected int m_sigDigits = 0;
        protected bool m_sigDigitsShowAll = false;

        /// <summary>
        /// Checks to see if two DataValues are equal.
        /// </summary>
        /// <param name="source">Another data value.</param>
        /// <returns>If they are the same or not.</returns>
        public bool IsEqual(DataValue source)
        {
            // Compares doubles exactly, so a value that went through a conversion may differ in
            // the last bit. source must not be null.
            return  m_value == source.m_value &&
                    m_units.IsEqual(source.m_units) &&
                    m_denomUnits.IsEqual(source.m_denomUnits) &&
                    m_lsbType == source.m_lsbType &&
                    m_rangeMin == source.m_rangeMin &&
                    m_rangeMax == source.m_rangeMax &&
                    m_sigDigits == source.m_sigDigits &&
                    m_sigDigitsShowAll == source.m_sigDigitsShowAll;
        }

        /// <summary>
        /// Copies the value, units, ranges and display settings from another data value.
        /// </summary>
        /// <param name="source"></param>
        public void Copy(DataValue source)
        {
            this.m_value = source.m_value;
            // New DataUnit instances are made so later changes to Metric or Prefix on one value
            // never reach the other. AutoPrefixString relies on this when it edits its clone.
            this.m_units = new DataUnit(source.m_units);
            this.m_denomUnits = new DataUnit(source.m_denomUnits);
            this.m_lsbType = source.m_lsbType;
            this.m_rangeMin = source.m_rangeMin;
            this.m_rangeMax = source.m_rangeMax;
            this.m_sigDigits = source.m_sigDigits;
            this.m_sigDigitsShowAll = source.m_sigDigitsShowAll;
        }

        public DataValue Clone() => new DataValue(this);

        /// <summary>
        /// The Units define the base DataUnit of the value. For example,
        /// a Metri::DISTANCE with Prefix X1, would be a normalized m unit
        /// </summary>
        protected DataUnit m_units = new DataUnit(Lorvovia.Metric.Metric.NONE, Prefix.NONE);

        /// <summary>
        /// If the data value is a composite dat unit, then the 
        /// m_denomUnits should denote this DataUnitd
        /// </summary>
        protected DataUnit m_denomUnits = new DataUnit(Lorvovia.Metric.Metric.NONE, Prefix.NONE);

        /// <summary>
        /// This defines the type of LSB conversion when getting/setting
        /// the LSB property - by default this uses the system's 16bit unsigned
        /// </summary>
        protected LSBType m_lsbType = LSBType.I16U;

        /// <summary>
        /// If the data is stored as an LSB, then this value defines the minimum
        /// and maximum integer values that conversion will do
        /// </summary>
        protected double m_rangeMin = double.NegativeInfinity;
        protected double m_rangeMax = double.PositiveInfinity;

        /// <summary>
        /// The constructor defaults to no metric and NONE prefix.
        /// This is what we want for parsing hardware reads
        /// </summary>
        public DataValue() {}

        public DataValue(string valStr)
        {
            // The range is set before parsing so the parsed value is clamped to it.
            m_rangeMin = double.NegativeInfinity;
            m_rangeMax = double.PositiveInfinity;
            // setUnits is true, which lets the text choose the metric and denominator metric. For
            // example, "5 mV" gives VOLTS, MILLI and 0.005.
            SetValue(valStr, true);
        }

        public DataValue(string valStr, double rangeMin, double rangeMax)
        {
            m_rangeMin = rangeMin;
            m_rangeMax = rangeMax;
            SetValue(valStr, true);
        }

        public DataValue(DataValue source) => Copy(source);

        /// <summary>
        /// Accesses the value in standard SI units
        /// </summary>
        public virtual double Value
        {
            get { return m_value; }
            set
            {
                // Every write through Value is clamped to [RangeMin, RangeMax], and the default
                // infinite limits never clamp. NaN passes through because both comparisons are
                // false. The operators, the LSB setter and PrettyString write m_value directly and
                // skip the clamp.
                m_value = value;
                if(m_value < m_rangeMin)
                    m_value = m_rangeMin;
                else if(m_value > m_rangeMax)
                    m_value = m_rangeMax;
            }
        }

        /// <summary>
        /// Gets the value in this value's stored units and prefix
        /// For example, if this DataValue contained the value .001 m
        /// then the string would be "1 mm". Note that metrics like NONE
        /// and PERCENT don't show the individual units, so we need to check
        /// the metric type before settings those in the value's string
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlIgnore]
        public virtual string String
        {
            get
            {
                string formatString = "{0} ";

                // Here m_sigDigits counts places after the decimal point. With 2, the value 1.5
                // shows as "1.5", or as "1.50" with ShowAllSigDigits. Zero uses the default double
                // formatting.
                if (m_sigDigits > 0)
                {
                    // Default to format (value) for now ...
                    char format = ShowAllSigDigits ? '0' : '#';
                    string digits = "";
                    for (int i = 0; i < m_sigDigits; i++) 
                        digits += format;

                    // Only if we have significant digits requested do we change the format
                    // and pad the requesite 0's onto the end of the decimal on the value.
                    formatString = "{0:0." + digits + "} ";
                }

                //----------------------------------------------------------------                    
                if(m_denomUnits.Metric == Lorvovia.Metric.Metric.NONE)
                {
                    // Only the numerator prefix scales the number, so 0.0015 with MILLI VOLTS
                    // gives "1.5 mV". The denominator is appended as text.
                    return string.Format(CultureInfo.CurrentCulture.NumberFormat,
                        formatString, m_value / m_units.Scale) + m_units;
                }
                //----------------------------------------------------------------
                else
                {
                    return string.Format(CultureInfo.CurrentCulture.NumberFormat,
                        formatString, m_value / m_units.Scale) + m_units +
                        "/" + m_denomUnits;
                }
            }
            // Parses without setUnits, so the metric and denominator stay as they are. Only the
            // prefix and value change.
            set { SetValue(value); }
        }

        /// <summary>
        /// This property should be set or gotten only when the value is being
        /// communicated to or from real time hardware. This means the LSB ranges
        /// from signed or unsigned 8 bit, 16 bit or 32 bit. The actual
        /// conversion for getting or setting the LSB actually changes the
        /// value. For example if the value is a field of 16bit unsigned data
        /// then the lsbLimit = 65535, then the DataValue is scaled to be 
        /// between rangeMin and rangeMax. The rangeMin/Max values should define
        /// the data value physicality, for example, 0 to 150 V
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlIgnore]
        public virtual long LSB
        {
            get 
            {
                // I want to make sure this calculation is performed in double
                // here, if I don't calculate this way, this property doesn't
                // return the exact same value when set. The cast to LSB occurs
                // as a result of the return type.
                double range = m_rangeMax - m_rangeMin;
                // RangeMin and RangeMax must be finite and different, or the ratio is not a number
                // or is infinite. The cast truncates toward zero, so 75 in 0..150 with a limit of
                // 65535 gives 32767, not 32768.
                return (long)(((m_value - m_rangeMin) / range) * (double)m_lsbLimit[(int)m_lsbType]);
            }
            set 
            {
                double range = m_rangeMax - m_rangeMin;
                double lsbPercent = (double)value/(double)m_lsbLimit[(int)m_lsbType];
                // Writes m_value directly, so no clamping happens. Setting 32767 back gives
                // 74.9977, so a get/set round trip can move the value by up to one step.
                m_value = (range * lsbPercent) + m_rangeMin;
            }
        }

        /// <summary>
        /// Access the Units property that defines the type of value this is
        /// </summary>
        public DataUnit Units
        {
            get { return m_units; }
            set { m_units = value; }
        }

        /// <summary>
        /// Access the DenomUnits property that defines the denominating value this is
        /// </summary>
        public DataUnit DenomUnits
        {
            get { return m_denomUnits; }
            set { m_denomUnits = value; }
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Metric Metric 
        { 
            get { return m_units.Metric; }
            set { m_units.Metric = value; }
        }
        
        /// <summary>
        /// Gets and sets the DataUnits' Metric being stored by this value's DataUnit 
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Metric DenomMetric 
        { 
            get { return m_denomUnits.Metric; }
            set { m_denomUnits.Metric = value; }
        }
        
        /// <summary>
        /// Gets and sets the DataUnits' Prefix being stored by this value's DataUnit 
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Prefix Prefix 
        { 
            get { return m_units.Prefix; }
            set { m_units.Prefix = value; }
        }

        /// <summary>
        /// Gets and sets the DataUnits' Prefix being stored by this value's DataUnit 
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Prefix DenomPrefix 
        { 
            get { return m_denomUnits.Prefix; }
            set { m_denomUnits.Prefix = value; }
        }

        /// <summary>
        /// Gets and sets the LSB min value being stored by this value's DataUnit 
        /// </summary>
        public double RangeMin 
        { 
            get { return m_rangeMin; }
            set { m_rangeMin = value; }
        }
        
        /// <summary>
        /// Gets and sets the LSB max value being stored by this value's DataUnit
        /// </summary>
        public double RangeMax 
        { 
            get { return m_rangeMax; }
            set { m_rangeMax = value; }
        }

        /// <summary>
        /// Gets and sets the significant digits to be used in output.
        /// </summary>
        public int SignificantDigits { get { return m_sigDigits; } set { m_sigDigits = value;} }

        // -------------------------------------------------------------------
        // ShowAllSigDigits - Gives us the ability to show all significant digits, meaning
        // that if only 1 were significant, we'd show 10.0.  If 2 are significant we'd show
        // 10.00, some users may prefer this alternative.
        public bool ShowAllSigDigits { get { return m_sigDigitsShowAll;} set { m_sigDigitsShowAll = value;} }
        // -------------------------------------------------------------------

        /// <summary>
        /// Converts the value to another prefix. For example, if the value been
        /// set by the user using 5 mm, and you want to obtain the exact double
        /// value of the converted double to micrometers, then you can pass in
        /// Prefix.MICRO to obtain the double value 5000.
        /// </summary>
        /// <param name="reqPrefix">The target prefix for which to obtain a value.</param>
        /// <returns>The double value scaled by the DataUnit as a prefix.</returns>
        public double ConvertValue(Prefix reqPrefix)
        {
            // Here's what I hate about switching. If we were designing this again
            // I think we'd be trying to map a dimension and then maping a scale
            // to that dimension by choosing a particular unit. So, for example,
            // when we're running under the assumption that we can display
            // values in various dimensions, I think it's fair to say that
            // we need to preserve the value as given by the user in a reliable
            // double way, and then display it using the requested dimension in
            // the requested units. The problem as I see it is when we display
            // the value, we want to maintain the resolution we have stored in our
            // double, so that means we need to base our displayed resolution on
            // the units stored on our own DataValue types. I think we're just
            // going to have to live with somme hard coded/context parameters that
            // say, "always display distance values with a resolution of 2...
            double scaledValue = m_value;

            // The scale is what we need to get to the requested unit from the
            // base unit, so if we call m_value the scaled value of the base unit, 
            // and if we define scale as the scaled value of the requested unit, 
            // then we know scale = baseUnit / requestedUnit. in other words, to 
            // find the unit from the base unit, we divide by a smaller ~ factor 
            // ~ for bigger units, so get the multiple of the requestedUnit we have
            // to divide by that value.
            DataUnit reqUnits = new DataUnit(reqPrefix);
            // For example, 0.005 with MICRO gives 0.005 / 1e-6 = 5000. Only the prefix scale is
            // used, and the metric of reqUnits plays no part.
            return scaledValue / reqUnits.Scale;
        }

        public static double Convert(double value, Prefix to, Prefix from = Prefix.NONE)
        {
            DataUnit toU = new DataUnit(to);
            DataUnit fromU = new DataUnit(from);

            // For example, 5 from MILLI to MICRO gives 5 * 1e-3 / 1e-6 = 5000.
            return value * fromU.Scale / toU.Scale;
        }


        /// <summary>
        /// Swaps the numerator and denominator DataUnit references and replaces the value with the
        /// product of both prefix scales divided by the old value. With both prefixes NONE, 2
        /// becomes 0.5. A value of positive zero gives infinity, which Value then clamps to
        /// RangeMax.
        /// </summary>
        public void Invert()
        {
            DataUnit oldNum = this.Units;
            double oldNumValue = DataUnit.PrefixScale[(int)this.Prefix];
            DataUnit oldDenom = this.DenomUnits;
            double oldDenomValue = DataUnit.PrefixScale[(int)this.DenomPrefix];
            double oldValue = this.Value;

            this.DenomUnits = oldNum;
            this.Units = oldDenom;

            this.Value = oldNumValue * oldDenomValue / oldValue;
        }

        /// <summary>
        /// This method's entire job is to parse out a string and break it into
        /// a number with a suffix like "123 nm", "40 us", "5.5 V"
        /// </summary>
        /// <param name="valStr"></param>
        private void SetValue(string valStr)
        {
            SetValue(valStr, false);
        }
        
        /// <summary>
        /// This method's entire job is to parse out a string and break it into
        /// a number with a suffix like "123 nm", "40 us", "5.5 V"
        /// </summary>
        /// <param name="valStr"></param>
        private void SetValue(string valStr, bool setUnits)
        {
            // Restored by the catch if parsing fails.
            double preserveOldValue = Value;

            // "Inf" or an empty string leaves the value untouched. valStr must not be null,
            // because this check runs outside the try.
            if(valStr.Contains("Inf") || valStr.Length == 0)
                return;

            try
            {
                // Negate the value found in the string in case
                // the whole string starts with a minus sign
                double neg = 1;                    
                // The sign is stripped here because the digit filter below never keeps a leading
                // '-'. A string of only spaces makes [0] throw, and the catch restores the old
                // value.
                if(valStr.Trim()[0] == '-')
                {
                    neg = -1;
                    valStr = valStr.Trim().Substring(1);
                }
                                    
                // French computers use a "," so this needs to be fixed.      The
                // number we read is in local format, without the leading "-".
                valStr = valStr.Replace( ',', '.' );

                // Assume that the first word in the string delimited by space 
                // contains only the number format, "123", "123.4", "56.0E-5", then 
                // anything else would be a prefix "K", "M", "u", "n"
                string valueStr = "";
                char[] delim = { ' ', '\t', '\r', '\n' };
                
                string[] words = valStr.Trim().Split(delim);
                if(words.Length != 0)
                {
                    string word = words[0];
                    // Keeps digits and '.' anywhere in the first word. It keeps 'e' or 'E' only
                    // after a kept character and only when a digit, or a sign then a digit,
                    // follows, and it keeps a sign only right after 'e'. "56.0E-5V" yields
                    // "56.0E-5", and "5mV" yields "5".
                    for(int i=0, ilen=word.Length; i<ilen; i++)
                    {
                        char c = word[i];
                        if((c >= '0' && c <= '9') || c == '.' || c == ',')
                            valueStr += c;
                        else if((c == 'e' || c == 'E') && valueStr.Length > 0 && i + 1 < ilen &&
                                ((word[i+1] >= '0' && word[i+1] <= '9') ||
                                 ((word[i+1] == '-' || word[i+1] == '+') && i + 2 < ilen && word[i+2] >= '0' && word[i+2] <= '9')))
                            valueStr += c;
                        else if((c == '-' || c == '+') && valueStr.Length > 0 &&
                                (valueStr[valueStr.Length-1] == 'e' || valueStr[valueStr.Length-1] == 'E'))
                            valueStr += c;
                    }
                }
            
                // Parse the number from the valid characters of the first word
                // aka 0-9 and the decimal separator
                double newValue = neg * double.Parse(valueStr, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);

                // Everything after the number's characters is unit text: "5.5 V" leaves "V", and
                // "5mV" leaves "mV".
                string prefixStr = valStr.Trim().Substring(valueStr.Length).Trim();
                
                // If setUnits is true, we want to set the metric and prefix from
                // the provided string. This is so that the DataUnit from the string
                // will override the defaults set in the DataValue constructor.
                if(prefixStr.Length > 0)
                {
                    if(setUnits)
                    {                        
                        Metric = DataUnit.GetMetric(prefixStr);
                        DenomMetric = DataUnit.GetDenomMetric(prefixStr);
                    }
                    // Set even when setUnits is false, so "3 mV" on an existing value switches its
                    // prefix to MILLI.
                    m_units.PrefixString = prefixStr;
                }

                // Apply the prefix scale to the unscaled value
                newValue *= m_units.Scale;
                Value = newValue;

                // Don't bother messing with the denom stuff is none of them.
                if((Metric.NONE != DenomMetric) && prefixStr.Contains("/"))
                {
                    try
                    {
                        // add wrap inside try catch of "9500nW/rtHz" happens on RT
                        int idx = prefixStr.IndexOf("/");
                        // Only the denominator metric is read here, and its prefix is kept. The
                        // substring keeps the '/', which GetMetric leaves in place at index 0.
                        if((idx > 0) && (idx < prefixStr.Length))
                            if(setUnits)
                                m_denomUnits.MetricString = prefixStr.Substring(idx);
                    }
                    catch { }
                }
            }
            catch
            {
                Value = preserveOldValue;
            }
        }
        public string FriendlyString
        {
            get
            {
                // To make sure we don't truncate important numbers (think, SN: 11.1)
                int appropriateDigits = Math.Max(SignificantDigits, Math.Round(Math.Abs(ConvertValue(Units.Prefix))).ToString().Length);
                // The digit count is at least the length of the rounded integer part, so 11.1 with
                // SignificantDigits 1 keeps 2 figures and shows "11" instead of "10". The
                // denominator unit is not shown.
                return roundedString(ConvertValue(Units.Prefix), appropriateDigits) + " " + Units.PrefixString + Units.MetricString;
            }
        }

        /// <summary>
        /// Percent and zero fall back to String. Otherwise it works on a clone: it folds the
        /// denominator prefix into the value, drops that prefix, then picks the popular prefix
        /// whose number is smallest but still at least 0.1. For example, 0.0025 V gives "2.5 mV".
        /// </summary>
        public string AutoPrefixString 
        {
            get
            {
                if(Metric.PERCENT == Units.Metric) return String;
                if(0 == Value)                     return String;

                DataValue dv = Clone();
                dv.m_value /= DataUnit.PrefixScale[(int)dv.m_denomUnits.Prefix];
                dv.m_denomUnits.Prefix = Prefix.NONE;
                // If no prefix reaches 0.1, FirstOrDefault yields the Prefix whose integer value
                // is 0.
                dv.Prefix = DataUnit.PopularPrefixes
                                .OrderBy(p => Math.Abs(dv.ConvertValue(p)))
                                .FirstOrDefault(p => Math.Abs(dv.ConvertValue(p)) >= 0.1);
                return dv.String;
            }
        }

        // Returns a string of the value rounded to SignificantDigits, using the largest
        // popular prefix for which the value is greater than 1 (or the smallest one if none is).
        // i.e, 100 mV, 2 uV, 58.2 kHz, 1.00 GHz
        public string PrettyString
        {
            get
            {
                // start this out by not modifying this.Value ~but~ we do introduce a bunch of mutability
                double preservedValue = m_value;

                // Percent returns before m_value is touched.
                if(Metric.PERCENT == m_units.Metric) return roundedString(m_value, SignificantDigits) + "%";

                // Folds the denominator prefix into the number, since the result shows the
                // denominator without a prefix. m_value is changed in place and restored at the
                // end, so any new return added after this line must restore it first.
                m_value /= DataUnit.PrefixScale[(int)m_denomUnits.Prefix];

                int i = DataUnit.PopularPrefixes.Length - 1;
                // The loop stops at index 1, so if no prefix gives more than 1, i ends at 0 and
                // YOCTO is used. Exactly 1 does not count, so 1000 Hz stays with NONE. 58200 Hz
                // stops at KILO, giving "58.2 kHz".
                for(; i > 0; i--) // try large first
                    if(Math.Abs(ConvertValue(DataUnit.PopularPrefixes[i])) > 1) break;

                Prefix thePrefix = DataUnit.PopularPrefixes[i];
                if(0 == m_value) thePrefix = Prefix.NONE;

                string result = roundedString(ConvertValue(thePrefix), SignificantDigits);
                result += " " + DataUnit.GetPrefixString(thePrefix) + m_units.MetricString;
                if(m_denomUnits.Metric != Metric.NONE) result += ("/" + m_denomUnits.MetricString);

                m_value = preservedValue;

                return result;
            }
        }

        public string ScientificString
        {
            get
            {
                // Zero uses the plain String form, and so does a value from 0.1 up to but not
                // including 10000 when significant digits are set. Without significant digits the
                // mantissa gets up to four decimals, so 12345 gives "1.2345e+04".
                double scaledValue = m_value / m_units.Scale;

                // If the value is zero, or in a readable range with significant digits set, then return String
                if(0 == scaledValue || (m_sigDigits > 0 && (Math.Abs(scaledValue) >= .1 && Math.Abs(scaledValue) < 10000)))
                    return String;

                // Decimal point is always placed after first sig digit
                string formatString = "{0:0.0###e+00} ";
                // Handle a conversion for 1 significant digit resulting in
                // not including the additional 0s at the end of our format
                if(m_sigDigits == 1)
                    formatString = "{0:0e+00}";
                else if (m_sigDigits > 0)
                {
                    // Default to format (value) for now ...
                    char format = ShowAllSigDigits ? '0' : '#';
                    // With m_sigDigits set to n, the mantissa gets one digit before the point and
                    // n-1 after. For example, 3 with 12345 gives "1.23e+04". ShowAllSigDigits
                    // keeps trailing zeros.
                    string digits = "";
                    // Start this at 1 so we don't add 0's after the decimal ..
                    // scientific e+00 starts it's significance after (digit).
                    for (int i = 1; i < m_sigDigits; i++) 
                        digits += format;

                    // Only if we have significant digits requested do we change the format
                    // and pad the requesite 0's onto the end of the decimal on the value.
                    formatString = "{0:0." + digits + "e+00} ";
                }

                //----------------------------------------------------------------                    
                if (m_denomUnits.Metric == Lorvovia.Metric.Metric.NONE)
                {
                    return string.Format(CultureInfo.CurrentCulture.NumberFormat,
                        formatString, m_value / m_units.Scale) + m_units;
                }
                //----------------------------------------------------------------
                else
                {
                    return string.Format(CultureInfo.CurrentCulture.NumberFormat,
                        formatString, m_value / m_units.Scale) + m_units +
                        "/" + m_denomUnits;
                }
            }
        }

        /// <summary>
        /// Rounds to sigfigs significant figures. A sigfigs of 0 returns val.ToString(), and
        /// magnitudes below 1e-6 return "0". The sign is handled separately so the digit search
        /// works on the magnitude.
        /// </summary>
        private static string roundedString(double val, int sigfigs)
        {
            if (sigfigs == 0)
                return val.ToString();

            if (Math.Abs(val) < 0.000001)
                return "0";

            string result = "";
            if (val < 0)
            {
                result += "-";
                val *= -1;
            }

            // For values of 1 or more, digits ends as one minus the count of integer digits, so
            // 11.1 gives -1. For values below 1, it ends as the first power i for which val * 10^i
            // exceeds 1, so 0.0025 gives 3. The 600 cap bounds both loops.
            int digits = 1;
            for (int i = 0; i < 600; i++)
            {
                if (!(val / Math.Pow(10, i) >= 1)) break;
                digits--;
            }

            if (digits == 1)
            {
                for (int i = 1; i < 600; i++)
                {
                    if ((val * Math.Pow(10, i)) > 1) break;
                    digits++;
                }
            }

            // x is the power of ten that brings the wanted figures left of the point, and adding
            // 0.5 before the cast rounds half up. 0.0025 with 2 figures gives x=4, num "25" and
            // "0.0025". 12345 with 2 figures gives x=-3, num "12", padded to "12000". 11.1 with 3
            // figures gives x=1, num "111" and "11.1".
            int x = (digits + sigfigs - 1);
            string num = ((long)((val * Math.Pow(10, x)) + 0.5)).ToString();

            if (x <= 0)
            {
                if (x == 0)
                {
                    return result + num;
                }
                else
                {
                    for (int i = 0; i < -x; i++)
                        num += "0";
                }
            }
            else if (x >= num.Length)
            {
                string tmp = ("0.");
                x = x - num.Length;
                while (x > 0)
                {
                    tmp += "0";
                    x--;
                }
                num = tmp + num;
            }
            else
            {
                x = num.Length - x;
                num = num.Insert(x, ".");
            }

            return result + num;
        }

        /// <summary>
        /// The operators scale m_value directly on a copy, so the result is not clamped to its
        /// range and the operand is unchanged. Division by zero gives an infinite or NaN value.
        /// </summary>
        public static DataValue operator /(DataValue val, double s)
        {
            DataValue tmp = new DataValue(val);
            tmp.m_value = tmp.m_value / s;
            return tmp;
        }

        public static DataValue operator *(DataValue val, double s)
        {
            DataValue tmp = new DataValue(val);
            tmp.m_value = tmp.m_value * s;
            return tmp;
        }

        /// <summary>
        /// Multiplies by -1 on a copy, with the same lack of clamping.
        /// </summary>
        public static DataValue operator -(DataValue val) => val * -1.0;
    }
}
