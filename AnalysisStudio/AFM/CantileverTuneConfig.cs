using System;

namespace AnalysisStudio.AFM
    {
    /// <summary>
    /// This class represents a cantilever tuning configuration.
    /// </summary>
    public class CantileverTuneConfig : IEquatable<CantileverTuneConfig>, ICloneable
        {
        #region Fields


        /// <summary>
        /// Target tuning amplitude in volts.
        /// </summary>
        public double TargetAmplitude;


        /// <summary>
        /// Target amplitude tuning peak offset.
        /// </summary>
        public double PeakAmpOffset_percent;


        /// <summary>
        /// Cantilever tuning frequency window center in hertz.
        /// </summary>
        public double FreqWindowCenter;


        /// <summary>
        /// Cantilever tuning frequency window width in hertz.
        /// </summary>
        public double FreqWindowWidth;


        #endregion


        #region Construction


        /// <summary>
        /// Constructs a new CantileverTuneConfig object.
        /// </summary>
        public CantileverTuneConfig()
            {
            // PeakAmpOffset_percent holds a fraction despite its name: ToString shows 0.05 as 5 %.
            TargetAmplitude = 9.0;                  /* volts */
            PeakAmpOffset_percent = 0.05;
            FreqWindowCenter = 100000;              /* hertz */
            FreqWindowWidth = 100000;               /* hertz */
            }


        /// <summary>
        /// Constructs a new CantileverTuneConfig object.
        /// </summary>
        public CantileverTuneConfig(CantileverTuneConfig obj) : this()
            {
            // this() sets the defaults first, and Copy then overwrites all four fields. A null obj
            // throws NullReferenceException inside Copy.
            this.Copy(obj);
            }


        #endregion


        #region Interfaces


        /// <summary>
        /// Determines wither or not another CantileverTuneConfig object is value equal to this one.
        /// </summary>
        public bool Equals(CantileverTuneConfig obj)
            {
            if(ReferenceEquals(obj, null))
                {
                return false;
                }

            if(ReferenceEquals(this, obj))
                {
                return true;
                }

            // double.Equals treats NaN as equal to NaN, so an object always equals itself, even
            // with NaN fields.
            return (this.TargetAmplitude.Equals(obj.TargetAmplitude) 
                    && this.PeakAmpOffset_percent.Equals(obj.PeakAmpOffset_percent) 
                    && this.FreqWindowCenter.Equals(obj.FreqWindowCenter)
                    && this.FreqWindowWidth.Equals(obj.FreqWindowWidth));
            }


        /// <summary>
        /// Copies the given CantileverTuneConfig object.
        /// </summary>
        public void Copy(CantileverTuneConfig obj)
            {
            // Any new field must be added here, in Equals and in GetHashCode, or copies,
            // comparisons and hashes will disagree.
            TargetAmplitude = obj.TargetAmplitude;
            PeakAmpOffset_percent = obj.PeakAmpOffset_percent;
            FreqWindowCenter = obj.FreqWindowCenter;
            FreqWindowWidth = obj.FreqWindowWidth;
            }


        /// <summary>
        /// Makes a new CantileverTuneConfig object which is an exact copy of this one.
        /// </summary>
        public object Clone()
            {
            return new CantileverTuneConfig(this);
            }


        /// <summary>
        /// Converts the CantileverTuneConfig object to string.
        /// </summary>
        public override String ToString()
            {
            // Center is printed before width, in the current culture. The defaults print as "[9 V,
            // 5 %, 100 : 100 kHz]".
            return string.Format("[{0} V, {1} %, {2} : {3} kHz]", 
                                 this.TargetAmplitude, 
                                 100.0 * this.PeakAmpOffset_percent, 
                                 0.001 * this.FreqWindowCenter, 
                                 0.001 * this.FreqWindowWidth);
            }


        /// <summary>
        /// Determines wither or not another object is equal to the CantileverTuneConfig object.
        /// </summary>
        public override bool Equals(object obj)
            {
            // A null obj or one of another type becomes null through as, and so compares unequal.
            return this.Equals(obj as CantileverTuneConfig);
            }


        /// <summary>
        /// Returns a hash code for this CantileverTuneConfig.
        /// </summary>
        public override int GetHashCode()
            {
            unchecked
                {
                // These are the FNV offset basis and prime, with wrapping arithmetic. The hash
                // covers the same four fields as Equals. Mutating a field after the object is used
                // as a key loses the entry.
                int hash = (int)2166136261;

                hash = hash * 16777619 ^ this.TargetAmplitude.GetHashCode();
                hash = hash * 16777619 ^ this.PeakAmpOffset_percent.GetHashCode();
                hash = hash * 16777619 ^ this.FreqWindowCenter.GetHashCode();
                hash = hash * 16777619 ^ this.FreqWindowWidth.GetHashCode();

                return hash;
                }
            }


        #endregion
        }
    }
