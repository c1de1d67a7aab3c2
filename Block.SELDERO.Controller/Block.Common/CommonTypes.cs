using System.Collections.Generic;

namespace Block.Common
{
    /// <summary>
    /// An xs:duration value as the SELDERO protocol carries it (e.g. "PT0.001S").
    /// </summary>
    public class duration
    {
        /// <summary>
        /// Equality and hash use the exact text, so "PT1S" and "PT1.0S" are different values. Two
        /// instances holding null strings are equal and hash to 0.
        /// </summary>
        public string durationStr;

        public duration(string s)
        {
            durationStr = s;
        }

        public override bool Equals(object obj)
        {
            var other = obj as duration;
            return other != null && durationStr == other.durationStr;
        }

        public override int GetHashCode()
        {
            return durationStr == null ? 0 : durationStr.GetHashCode();
        }

        public override string ToString()
        {
            return durationStr;
        }
    }

    /// <summary>
    /// A measured spectrum: intensity by wave number.
    /// </summary>
    public class SpectrumType : Dictionary<double, double>
    {
    }
}
