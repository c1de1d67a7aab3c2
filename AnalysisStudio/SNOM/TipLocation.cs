/*
 * A mutable X/Y point with value-based copying, equality and hashing. Equals and GetHashCode both
 * use only X and Y, so two locations with the same coordinates are interchangeable as dictionary
 * keys or set members. ToString formats them as "(X, Y)".
 */
using Lorvovia.Metric;


namespace AnalysisStudio.SNOM
{
    /// \brief This object represents a tip location.
    public class TipLocation : System.ICloneable, System.IEquatable<TipLocation>
    {
        /// <summary>
        /// These public fields feed the hash code. Changing them after the object is put in a
        /// hash-based collection stops it from being found there.
        /// </summary>
        public double X, Y;


        public TipLocation()
        {
            
        }

        public TipLocation(double x, double y):this()
        {
            X = x;
            Y = y;
        }

        public TipLocation(TipLocation obj)
        {
            // A null argument throws here, because Copy dereferences it.
            Copy(obj);
        }


        /// \brief Copy the specified object.
        public void Copy(TipLocation obj)
        {
            X = obj.X;
            Y = obj.Y;
        }

        public object Clone()
        {
            return new TipLocation(this);
        }


        public bool Equals(TipLocation obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The cast forces a reference comparison, which short-circuits comparing an object
            // with itself.
            if ((object)this == obj)
            {
                return true;
            }

            return X.Equals(obj.X)
                && Y.Equals(obj.Y);

        }

        public override int GetHashCode()
        {
            // The arithmetic is unchecked, so it wraps on overflow instead of throwing. The offset
            // basis and prime are the 32-bit FNV constants, mixed first with X's hash and then
            // with Y's.
            unchecked
            {
                const int p = 16777619;
                int hash = (int)2166136261;

                hash = (hash * p) ^ X.GetHashCode();
                hash = (hash * p) ^ Y.GetHashCode();

                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            // Anything that is not a TipLocation becomes null after the cast, so it compares
            // unequal.
            return Equals(obj as TipLocation);
        }

        public override string ToString()
        {
            // Uses the current culture, so 1.5 may print as "1,5" on some systems.
            return string.Format("({0}, {1})", X, Y);
        }
    }
}
