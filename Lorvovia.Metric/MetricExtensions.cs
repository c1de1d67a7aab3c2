using System;

namespace Lorvovia.Metric
{
    public static class MetricExtensions
    {
        public static string ToSignificantDigits(this double value, int significant_digits)
        {
            // Round to the requested significant digits, then write it out in fixed point.
            string result = System.Convert.ToDouble(string.Format("{0:G" + significant_digits.ToString() + "}", value)).ToString("F99");
            // F99 pads with zeros; trimming them leaves only the rounded digits, possibly ending
            // in a bare point.
            result = result.TrimEnd('0');
            string digits = result.Replace(".", "").TrimStart('0');
            // For example, 1 with 3 digits gives "1." and is padded to "1.00".
            if (significant_digits > digits.Length)
            {
                // Pad with zeros to show all the significant digits.
                result += new string('0', significant_digits - digits.Length);
            }
            else if (result.EndsWith("."))
            {
                // Without padding, drop the bare point: 100 with 2 digits gives "100".
                result = result.Substring(0, result.Length - 1);
            }
            return result;
        }

        public static string ToScientific(this double value, int significant_digits)
        {
            return string.Format("{0:G" + significant_digits.ToString() + "}", value);
        }
    }
}
