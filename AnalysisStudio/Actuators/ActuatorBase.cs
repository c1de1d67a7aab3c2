// Base of the actuator modules: the meter parameters every IActuator (an IMeterable) shows with (no copy was found).
using System.Drawing;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    public abstract class ActuatorBase : IMeterable
    {
        /// <summary>
        /// Until SetMeterParameters is called, the meter uses a default DataValue.
        /// </summary>
        private DataValue m_meterDataValue = new DataValue();

        public virtual Color Color { get { return Color.Black; } }

        public virtual Metric Metric { get { return m_meterDataValue.Metric; } }

        public virtual Prefix Prefix { get { return m_meterDataValue.Prefix; } }

        public virtual int SigFigs { get { return m_meterDataValue.SignificantDigits; } }

        public virtual void SetMeterParameters(DataValue meterDataValue)
        {
            // Stores a new DataValue built from the argument, not the argument itself.
            m_meterDataValue = new DataValue(meterDataValue);
        }

        /// <summary>
        /// An actuator is metered by its position.
        /// </summary>
        public virtual double Sample()
        {
            IActuator actuator = this as IActuator;
            // A subclass that is not an IActuator always samples 0.0.
            return (actuator != null) ? actuator.Position : 0.0;
        }

        /// <summary>
        /// Same as the three-argument form with Prefix.NONE.
        /// </summary>
        protected static DataValue RangeValue(double value, Metric metric = Metric.NONE)
        {
            return RangeValue(value, Prefix.NONE, metric);
        }

        /// <summary>
        /// A range limit as a data value in the given units.
        /// </summary>
        protected static DataValue RangeValue(double value, Prefix prefix, Metric metric)
        {
            DataValue dv = new DataValue();
            dv.Metric = metric;
            dv.Prefix = prefix;
            dv.Value = value;
            return dv;
        }
    }
}
