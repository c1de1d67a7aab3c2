/*
 * Holds rectangular X/Y bounds as floats plus an angle, and offers width, height, copy, clone,
 * exact value equality and a bracketed text form. Nothing enforces that minimums are below
 * maximums; Width and Height take absolute differences instead.
 */
using System;

namespace Lorvovia.Stage
{
    public class StageRange : ICloneable, IEquatable<StageRange>
    {
        public StageRange() { }

        /// <summary>
        /// A missing angle is stored as 0. Bounds are kept as given, not reordered.
        /// </summary>
        public StageRange(float xmin, float xmax, float ymin, float ymax, float? angle = null)
        {
            xMin = xmin;
            xMax = xmax;
            yMin = ymin;
            yMax = ymax;
            this.angle = angle ?? 0.0f;
        }

        public StageRange(StageRange obj)
        {
            xMin = obj.xMin;
            xMax = obj.xMax;
            yMin = obj.yMin;
            yMax = obj.yMax;
            angle = obj.angle;
        }

        /// <summary>
        /// Absolute difference, so swapped bounds still give a positive size: xMin 10 and xMax 4
        /// give Width 6.
        /// </summary>
        public float Width
        {
            get
            {
                return Math.Abs(xMax - xMin);
            }
        }

        public float Height
        {
            get
            {
                return Math.Abs(yMax - yMin);
            }
        }

        public object Clone() => new StageRange(this);

        /// <summary>
        /// Compares all five fields exactly, with no tolerance, unlike StagePosition. float.Equals
        /// treats NaN as equal to NaN. StageRange defines no == operator, so other == null is a
        /// reference check.
        /// </summary>
        public bool Equals(StageRange other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return xMin.Equals(other.xMin)
                && xMax.Equals(other.xMax)
                && yMin.Equals(other.yMin)
                && yMax.Equals(other.yMax)
                && angle.Equals(other.angle);
        }

        public override bool Equals(object obj) => Equals(obj as StageRange);

        /// <summary>
        /// Same FNV-style combination as StagePosition, over xMin, xMax, yMin, yMax and angle in
        /// that order. Changing a public field changes the hash, which matters for a range stored
        /// as a hash key.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Overflow is fine, just wrap
                int hash = (int)2166136261;

                hash = (hash * 16777619) ^ xMin.GetHashCode();
                hash = (hash * 16777619) ^ xMax.GetHashCode();
                hash = (hash * 16777619) ^ yMin.GetHashCode();
                hash = (hash * 16777619) ^ yMax.GetHashCode();
                hash = (hash * 16777619) ^ angle.GetHashCode();

                return hash;
            }
        }

        public override string ToString()
        {
            // For example, new StageRange(0, 10, -5, 5) prints as [0, 10, -5, 5, 0].
            return $"[{xMin}, {xMax}, {yMin}, {yMax}, {angle}]";
        }

        public float xMin;
        public float xMax;
        public float yMin;
        public float yMax;
        public float angle;
    }
}
