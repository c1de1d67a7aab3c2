/*
 * Value types for a numeric interval and a three-axis field of view. Both are compared field by
 * field, with exact double equality, in the operators and in Equals. Values that differ only by
 * floating-point rounding therefore count as different.
 */
namespace Lorvovia.Data
{
    /// <summary>
    /// Structure to represent a range of values on a rectangular domain.
    /// </summary>
    public struct RangeD
    {
        public double Min;
        public double Max;

        /// <summary>
        /// Signed length of the range. It is negative when Min exceeds Max, as on an inverted axis:
        /// Min 10 and Max 0 give -10.
        /// </summary>
        public double GetDistance()
        {
            return Max - Min;
        }

        public static bool operator ==(RangeD x, RangeD y)
        {
            return x.Min == y.Min && x.Max == y.Max;
        }
        public static bool operator !=(RangeD x, RangeD y)
        {
            return !(x == y);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // Anything that is not a RangeD compares unequal, including null and a boxed VolumeFov
            // with matching numbers.
            if (!(obj is RangeD)) return false;
            RangeD r = (RangeD)obj;
            return r.Max == Max && r.Min == Min;
        }
    }

    public struct VolumeFov
    {
        public double FovX;
        public double FovY;
        public double FovZ;

        public static bool operator ==(VolumeFov a, VolumeFov b)
        {
            return a.FovX == b.FovX && a.FovY == b.FovY && a.FovZ == b.FovZ;
        }

        public static bool operator !=(VolumeFov a, VolumeFov b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // As with RangeD, a null or a value of another type gives false before any field is
            // read.
            if (!(obj is VolumeFov))
                return false;
            VolumeFov v = (VolumeFov)obj;
            return v.FovX == FovX && v.FovY == FovY && v.FovZ == FovZ;
        }
    }
}
