// Stand-in for NationalInstruments.UI.Range, FormatString and NumericFormatMode (NI Measurement Studio UI).
// A DateTime on an axis is held as seconds since 0001-01-01 (DateTime.Ticks / 1e7).
using System;
using System.Globalization;

namespace NationalInstruments.UI
{
    public class Range : ICloneable
    {
        public Range(double minimum, double maximum)
        {
            if (maximum < minimum) { throw new ArgumentOutOfRangeException("maximum", "The maximum must not be less than the minimum."); }
            Minimum = minimum;
            Maximum = maximum;
        }

        public Range(DateTime start, TimeSpan span) : this(ToDouble(start), ToDouble(start) + span.TotalSeconds) { }

        public double Minimum { get; private set; }

        public double Maximum { get; private set; }

        internal double Interval { get { return Maximum - Minimum; } }

        public DateTime MaximumDateTime { get { return ToDateTime(Maximum); } }

        public Range Clone() { return new Range(Minimum, Maximum); }

        object ICloneable.Clone() { return Clone(); }

        public override bool Equals(object obj) { var r = obj as Range; return null != r && r.Minimum == Minimum && r.Maximum == Maximum; }

        public override int GetHashCode() { return Minimum.GetHashCode() ^ Maximum.GetHashCode(); }

        public override string ToString() { return string.Format(CultureInfo.CurrentCulture, "{0}, {1}", Minimum, Maximum); }

        internal static double ToDouble(DateTime time) { return time.Ticks / 1e7; }

        internal static DateTime ToDateTime(double value) { return new DateTime((long)Math.Max(0, Math.Min(DateTime.MaxValue.Ticks, value * 1e7))); }
    }

    /// <summary> How axis labels are written: a .NET format string applied in the given mode. </summary>
    public class FormatString
    {
        internal FormatString() : this(FormatStringMode.Generic, "G5") { }

        public FormatString(FormatStringMode mode, string format) { Mode = mode; Format = format; }

        public FormatStringMode Mode { get; set; }

        public string Format { get; set; }

        internal string FormatDouble(double value)
        {
            try { return value.ToString(string.IsNullOrEmpty(Format) ? "G5" : Format, CultureInfo.CurrentCulture); }
            catch (FormatException) { return value.ToString("G5", CultureInfo.CurrentCulture); }
        }
    }

    /// <summary> A numeric format for controls that show a number. </summary>
    public class NumericFormatMode
    {
        private NumericFormatMode(string format) { Format = format; }

        public string Format { get; private set; }

        /// <summary> Fixed-point format with the given number of digits after the point. </summary>
        public static NumericFormatMode CreateSimpleDoubleMode(int digitsOfPrecision)
        {
            return new NumericFormatMode("F" + Math.Max(0, digitsOfPrecision));
        }

        internal string FormatDouble(double value) { return value.ToString(Format, CultureInfo.CurrentCulture); }
    }
}
