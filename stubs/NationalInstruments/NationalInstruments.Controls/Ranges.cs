// Stand-in for the ranges and range divisions of NI Measurement Studio for WPF (NationalInstruments.Controls
// Range, Range<T>, IRange, IRangeDataMapper<T>, RangeDivisionsMode, and NationalInstruments.EnumObject).
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments
{
    /// <summary> A named value of an open set of choices. </summary>
    public abstract class EnumObject
    {
        public virtual string Name { get { return GetType().Name; } }

        protected virtual int CompareParameters(EnumObject other) { return ReferenceEquals(this, other) ? 0 : 1; }

        public override string ToString() { return Name; }

        /// <summary> The value of the given name among the public static values of type (LineStyle, PointStyle...). </summary>
        public static object Parse(Type type, string name)
        {
            var found = type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .FirstOrDefault(f => type.IsAssignableFrom(f.FieldType) && string.Equals(f.Name, (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (null == found) { throw new ArgumentException($"'{name}' is not a value of {type.Name}."); }
            return found.GetValue(null);
        }
    }
}

namespace NationalInstruments.Controls
{
    public interface IRange
    {
        object Minimum { get; }

        object Maximum { get; }
    }

    public sealed class Range<T> : IRange
    {
        public Range(T minimum, T maximum)
        {
            if (Comparer<T>.Default.Compare(maximum, minimum) < 0) { throw new ArgumentOutOfRangeException("maximum", "The maximum must not be less than the minimum."); }
            Minimum = minimum;
            Maximum = maximum;
        }

        public T Minimum { get; private set; }

        public T Maximum { get; private set; }

        public IComparer<T> Comparer { get { return Comparer<T>.Default; } }

        object IRange.Minimum { get { return Minimum; } }

        object IRange.Maximum { get { return Maximum; } }

        public override string ToString() { return $"[{Minimum}, {Maximum}]"; }
    }

    public static class Range
    {
        public static Range<T> Create<T>(T minimum, T maximum) { return new Range<T>(minimum, maximum); }
    }

    /// <summary> Maps values of a scale to screen positions; divisions are computed over its range. </summary>
    public interface IRangeDataMapper<TData>
    {
        Range<TData> Range { get; }
    }

    /// <summary> Where the divisions of a scale go. </summary>
    public abstract class RangeDivisionsMode : EnumObject
    {
        /// <summary> About divisionsEstimate evenly spaced divisions on 1-2-5 steps. </summary>
        public static readonly RangeDivisionsMode Auto = new AutoRangeDivisionsMode();

        protected RangeDivisionsMode() { }

        public virtual bool RequiresDivisionsEstimate { get { return true; } }

        public abstract IList<TData> GetDivisions<TData>(IRangeDataMapper<TData> mapper, int divisionsEstimate);

        public abstract IList<TData> GetSubdivisions<TData>(IRangeDataMapper<TData> mapper, IList<TData> dependentDivisions);

        private sealed class AutoRangeDivisionsMode : RangeDivisionsMode
        {
            public override string Name { get { return "Auto"; } }

            public override IList<TData> GetDivisions<TData>(IRangeDataMapper<TData> mapper, int divisionsEstimate)
            {
                double min = Convert.ToDouble(mapper.Range.Minimum), max = Convert.ToDouble(mapper.Range.Maximum);
                double raw = (max - min) / Math.Max(1, divisionsEstimate);
                if (raw <= 0 || double.IsNaN(raw) || double.IsInfinity(raw)) { return new List<TData> { mapper.Range.Minimum, mapper.Range.Maximum }; }
                double mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
                double step = (n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10) * mag;
                var values = new List<TData>();
                for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9; v += step) { values.Add((TData)Convert.ChangeType(v, typeof(TData))); }
                if (values.Count < 2) { values = new List<TData> { mapper.Range.Minimum, mapper.Range.Maximum }; }
                return values;
            }

            public override IList<TData> GetSubdivisions<TData>(IRangeDataMapper<TData> mapper, IList<TData> dependentDivisions)
            {
                var values = new List<TData>();
                for (int i = 1; i < dependentDivisions.Count; i++)
                {
                    double a = Convert.ToDouble(dependentDivisions[i - 1]), b = Convert.ToDouble(dependentDivisions[i]);
                    for (int k = 1; k < 5; k++) { values.Add((TData)Convert.ChangeType(a + (b - a) * k / 5, typeof(TData))); }
                }
                return values;
            }
        }
    }
}
