/*
 * Mutable three-axis coordinate held as doubles, with copy, clone, component-wise addition and
 * subtraction, and value equality. Equality allows a 0.000001 difference per axis, while the hash
 * combines the exact coordinate values.
 */
namespace Lorvovia.Stage
{
    using System;

    public class StagePosition : ICloneable, IEquatable<StagePosition>
    {
        public double x;
        public double y;
        public double z;

        public StagePosition()
        {
            x = 0;
            y = 0;
            z = 0;
        }

        /// <summary>
        /// Copies the three fields; a null sp throws a NullReferenceException.
        /// </summary>
        public StagePosition(StagePosition sp)
        {
            x = sp.x;
            y = sp.y;
            z = sp.z;
        }

        public object Clone() => new StagePosition(this);

        public override bool Equals(object obj) => Equals(obj as StagePosition);

        /// <summary>
        /// Two positions are equal when every axis differs by strictly less than 0.000001. For
        /// example, x = 1.0 and x = 1.0000005 compare equal, but a difference of exactly 0.000001
        /// does not.
        /// </summary>
        public bool Equals(StagePosition obj)
        {
            if (null == obj)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            const double tolerace = 0.000001;
            return (Math.Abs(x - obj.x) < tolerace) && (Math.Abs(y - obj.y) < tolerace) && (Math.Abs(z - obj.z) < tolerace);
        }

        public override int GetHashCode()
        {
            // FNV-style mixing: start from the offset basis, then for x, y and z in turn multiply
            // by the prime and XOR in that coordinate's hash.
            unchecked
            {
                // Overflow is fine, just wrap
                int hash = (int)2166136261;

                hash = (hash * 16777619) ^ x.GetHashCode();
                hash = (hash * 16777619) ^ y.GetHashCode();
                hash = (hash * 16777619) ^ z.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Null on the left is handled here; when the left is non-null, Equals returns false for a
        /// null right, so null == null is true and only null == null is true.
        /// </summary>
        public static bool operator ==(StagePosition sp1, StagePosition sp2)
        {
            if (ReferenceEquals(sp1, null))
            {
                return ReferenceEquals(sp2, null);
            }

            return sp1.Equals(sp2);
        }

        public static bool operator !=(StagePosition sp1, StagePosition sp2)
        {
            if (ReferenceEquals(sp1, null))
            {
                return !ReferenceEquals(sp2, null);
            }

            return !sp1.Equals(sp2);
        }

        /// <summary>
        /// Returns a new instance and leaves both operands unchanged; a null operand throws.
        /// </summary>
        public static StagePosition operator +(StagePosition sp1, StagePosition sp2)
        {
            StagePosition newPos = new StagePosition();
            newPos.x = sp1.x + sp2.x;
            newPos.y = sp1.y + sp2.y;
            newPos.z = sp1.z + sp2.z;
            return newPos;
        }

        public static StagePosition operator -(StagePosition sp1, StagePosition sp2)
        {
            StagePosition newPos = new StagePosition();
            newPos.x = sp1.x - sp2.x;
            newPos.y = sp1.y - sp2.y;
            newPos.z = sp1.z - sp2.z;

            return newPos;
        }
    }
}
