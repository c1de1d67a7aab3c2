/*
 * Pairs a configured steering set with a display name, units, value limits and an X and Y
 * actuator, and converts values between those units and actuator positions. UnitsPerX and
 * UnitsPerY are scale factors: converting units to an axis divides by them and converting back
 * multiplies. Copying creates a new DataUnit but shares the actuator references.
 */
using Lorvovia.Config;
using Lorvovia.Metric;
using System;

namespace AnalysisStudio.NanoIR
{
    public class SteeringSet : ICloneable
    {
        public SteeringSet()
        {
        }

        /// <summary>
        /// MinValue, MaxValue, the scale factors and both actuators keep their defaults of 0 and
        /// null here, so a units-to-axis conversion before UnitsPerX or UnitsPerY is set divides by
        /// zero and yields infinity or NaN.
        /// </summary>
        public SteeringSet(ConfigFileIR6455.SteeringSet set, string name, DataUnit units) : this()
        {
            Value = set;
            Name = name;
            Units =  new DataUnit(units);
        }

        public SteeringSet(SteeringSet obj) : this()
        {
            Value = obj.Value;
            Name = obj.Name;
            Units = new DataUnit(obj.Units);
            MinValue = obj.MinValue;
            MaxValue = obj.MaxValue;
            UnitsPerX = obj.UnitsPerX;
            UnitsPerY = obj.UnitsPerY;
            X = obj.X;
            Y = obj.Y;
        }

        public string Name { get; set; }
        public DataUnit Units { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
        public double UnitsPerX { get; set; }
        public double UnitsPerY { get; set; }
        public Actuators.IActuator X { get; set; }
        public Actuators.IActuator Y { get; set; }

        public ConfigFileIR6455.SteeringSet Value { get; set; }
        public double ConvertUnitsToX(double value)
        {
            // For example, with UnitsPerX 2.5 a value of 10 units becomes 4 on X, and
            // ConvertXToUnits turns 4 back into 10.
            return value / UnitsPerX;
        }

        public double ConvertUnitsToY(double value)
        {
            return value / UnitsPerY;
        }

        public double ConvertXToUnits(double value)
        {
            return value * UnitsPerX;
        }

        public double ConvertYToUnits(double value)
        {
            return value * UnitsPerY;
        }

        public object Clone()
        {
            return new SteeringSet(this);
        }

        public override string ToString()
        {
            // Falls back to the configured value's text when Name is null, empty or only
            // whitespace.
            return !string.IsNullOrWhiteSpace(Name) ? Name : Value.ToString();
        }
    }
}
