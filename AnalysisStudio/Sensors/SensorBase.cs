using System;
using System.Drawing;
using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Sensors
{
    /// <summary>
    /// Main Sensor Class
    /// </summary>
    public abstract class SensorBase : ISensor
    {
        /// <summary>
        /// Standardized format with "Value()" so all sensors behave the same.
        /// </summary>
        public abstract double Value();
        
        /// <summary>
        /// This is the BaseCOnfig stored in the parent class.  The parent class
        /// has a member called config, but after derived class casts it, it will
        /// show up later as null.  Instead, we use a separate class, BaseCOnfig,
        /// and then the Sensors just use that.  
        /// </summary>
        protected SensorConfig BaseConfig;

        public string Name
        {
            // BaseConfig is null until a derived constructor assigns it, so these accessors throw
            // if used before then.
            get { return BaseConfig.Name; }
        }
        
        public object Configuration
        {
            get { return BaseConfig; }
        }

        public string Units
        {
            // A null unit string becomes empty, so Units is never null for Metric, Prefix and
            // DataUnits.
            get { return BaseConfig.strUnits ?? String.Empty; }
        }
                
        public Color Color
        {
            get { return BaseConfig.Color; }
        }

        public Metric Metric
        {
            get { return DataUnit.GetMetric(Units); }
        }

        public Prefix Prefix
        {
            get { return DataUnit.GetPrefix(Units); }
        }

        public int SigFigs
        {
            get { return BaseConfig.SignificantDigits; }
        }

        public DataUnit DataUnits
        {
            // Builds a new DataUnit on every access.
            get { return new DataUnit(Units); }
        }


        public double Scale
        {
            get { return BaseConfig.Scale; }
        }

        public double Offset
        {
            get { return BaseConfig.Offset; }
        }

        /// <summary>
        /// By detault, Metric and  Prefix are inferred with naive parsing from
        /// UnitString.  If a sensor controls this itself, it may overload this
        /// DataValue() functionality in its inherited class.
        /// </summary>
        /// <returns></returns>
        public virtual DataValue DataValue()
        {
            // Calls Value(), so this may start a device read. The range is left unbounded.
            return new DataValue()
            {
                RangeMin = Double.NegativeInfinity,
                RangeMax = Double.PositiveInfinity,
                Metric = Metric,
                Prefix = Prefix,
                SignificantDigits = SigFigs,
                Value = this.Value()
            };
        }
        
        /// <summary>
        /// Use this wrapper to handle unit conversion for the scale/offset calibration
        /// </summary>
        public double ScaleAndOffset(double value)
        {
            // Example: with Scale 2 and Offset 1, 3 becomes 7. InverseScaleAndOffset gives (7 - 1)
            // / 2 = 3.
            return value*Scale + Offset;
        }

        /// <summary>
        /// Use this wrapper to handle unit conversion for the scale/offset calibration
        /// </summary>
        public double ScaleAndOffset(double value, Prefix outPrefix)
        {
            // The prefix arguments are passed in the opposite order from
            // InverseScaleAndOffset(value, inPrefix), so each of these two undoes the other.
            return Lorvovia.Metric.DataValue.Convert(value * Scale + Offset, outPrefix, this.Prefix);
        }

        /// <summary>
        /// Idential to the scale_offset function in matlab
        /// </summary>
        public double InverseScaleAndOffset(double value)
        {
            // A Scale of 0 gives Infinity or NaN here, because this is double division and does
            // not throw.
            return (value - Offset)/Scale;
        }
        
        /// <summary>
        /// Use this wrapper to handle unit conversion for the scale/offset calibration
        /// </summary>
        public double InverseScaleAndOffset(double value, Prefix inPrefix)
        {
            return (Lorvovia.Metric.DataValue.Convert(value, this.Prefix, inPrefix) - Offset)/Scale;
        }
    }
}
