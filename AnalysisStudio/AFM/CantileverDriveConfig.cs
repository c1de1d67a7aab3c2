using System;

namespace AnalysisStudio.AFM
    {
    /// <summary>
    /// This class represents a cantilever drive configuration.
    /// </summary>
    public class CantileverDriveConfig : IEquatable<CantileverDriveConfig>, ICloneable
        {
        #region Fields


        /// <summary>
        /// Cantilever drive frequency in Hz.
        /// </summary>
        public double Frequency;


        /// <summary>
        /// Cantilever drive voltage in percent.
        /// </summary>
        public double Strength;


        /// <summary>
        /// Cantilever drive phase offset in degrees.
        /// </summary>
        public double PhaseOffset;


        #endregion


        #region Construction


        /// <summary>
        /// Constructs a new CantileverDriveConfig object.
        /// </summary>
        public CantileverDriveConfig()
            {
            // Strength is stored as a fraction, not a percentage: ToString multiplies it by 100,
            // so 0.05 prints as 5 %.
            Frequency = 100000;     /* Hz */
            Strength = 0.05;        /* percent */
            PhaseOffset = 0;        /* degrees */
            }


        /// <summary>
        /// Constructs a new CantileverDriveConfig object.
        /// </summary>
        public CantileverDriveConfig(CantileverDriveConfig obj) : this()
            {
            // this() sets the defaults first, and Copy then overwrites every field. A null obj
            // throws NullReferenceException inside Copy.
            this.Copy(obj);
            }


        #endregion


        #region Interfaces


        /// <summary>
        /// Determines wither or not another CantileverDriveConfig object is value equal to this one.
        /// </summary>
        public bool Equals(CantileverDriveConfig obj)
            {
            if(ReferenceEquals(obj, null))
                {
                return false;
                }

            if(ReferenceEquals(this, obj))
                {
                return true;
                }

            // double.Equals treats NaN as equal to NaN, so equality stays reflexive for hashed
            // collections.
            return (this.Frequency.Equals(obj.Frequency) 
                    && this.Strength.Equals(obj.Strength) 
                    && this.PhaseOffset.Equals(obj.PhaseOffset));
            }


        /// <summary>
        /// Copies the given CantileverDriveConfig object.
        /// </summary>
        public void Copy(CantileverDriveConfig obj)
            {
            // Any new field must be added here, in Equals and in GetHashCode, or copies,
            // comparisons and hashes will disagree.
            Frequency = obj.Frequency;
            Strength = obj.Strength;
            PhaseOffset = obj.PhaseOffset;
            }


        /// <summary>
        /// Makes a new CantileverDriveConfig object which is an exact copy of this one.
        /// </summary>
        public object Clone()
            {
            return new CantileverDriveConfig(this);
            }


        /// <summary>
        /// Converts the CantileverDriveConfig object to string.
        /// </summary>
        public override String ToString()
            {
            // Formats with the current culture. The defaults print as "[100 kHz, 5 %, 0 deg]".
            return string.Format("[{0} kHz, {1} %, {2} deg]", 
                                 0.001 * this.Frequency, 
                                 100.0 * this.Strength, 
                                 this.PhaseOffset);
            }


        /// <summary>
        /// Determines wither or not another object is equal to the CantileverDriveConfig object.
        /// </summary>
        public override bool Equals(object obj)
            {
            // A null obj or one of another type becomes null through as, and so compares unequal.
            return this.Equals(obj as CantileverDriveConfig);      
            }

        /// <summary>
        /// Returns a hash code for this CantileverDriveConfig.
        /// </summary>
        public override int GetHashCode()
            {
            unchecked
                {
                // These are the FNV offset basis and prime. unchecked allows the constant to be
                // cast to int and lets the multiplications wrap. The fields are mutable, so
                // changing one after the object is used as a key loses the entry.
                int hash = (int)2166136261;

                hash = hash * 16777619 ^ this.Frequency.GetHashCode();
                hash = hash * 16777619 ^ this.Strength.GetHashCode();
                hash = hash * 16777619 ^ this.PhaseOffset.GetHashCode();

                return hash;
                }
            }

        #endregion
        }
    }
