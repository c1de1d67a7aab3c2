using System;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// A closed interval [Min, Max] (wavenumbers, pulse limits, no-park ranges of IRLaser.config).
    /// </summary>
    [Serializable]
    public class Range
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to read a Range from the config.
        /// </summary>
        public Range() { }

        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }

        [XmlElement("Min")]
        public double Min { get; set; }

        [XmlElement("Max")]
        public double Max { get; set; }

        /// <summary>
        /// Derived from Min and Max, so it is left out of the XML.
        /// </summary>
        [XmlIgnore]
        public double Center { get { return (Min + Max) / 2.0; } }

        public bool Contains(double value)
        {
            // Inclusive at both ends, and Min and Max may be given in either order. A NaN value or
            // bound makes this false.
            return value >= Math.Min(Min, Max) && value <= Math.Max(Min, Max);
        }

        public override string ToString()
        {
            return string.Format("[{0}, {1}]", Min, Max);
        }
    }

    /// <summary>
    /// Pulse settings of a pulsed laser; the duty cycle follows from rate and width.
    /// </summary>
    public struct PulseParams
    {
        public PulseParams(double rate_kHz, double width_ns)
        {
            Rate_kHz = rate_kHz;
            Width_ns = width_ns;
        }

        public double Rate_kHz { get; set; }

        public double Width_ns { get; set; }

        /// <summary>
        /// [%] = [ns] * 1e-9 [s/ns] * [kHz] * 1e3 [Hz/kHz] * 100 [%]; setting it keeps the rate and changes the width.
        /// </summary>
        public double DutyCycle_percent
        {
            // Example: 100 kHz and 50 ns give 50 * 1e-4 * 100 = 0.5 %.
            get { return Width_ns * 1e-4 * Rate_kHz; }
            // With a rate of zero or below no width gives the duty cycle, so the width is left
            // unchanged.
            set { Width_ns = Rate_kHz > 0.0 ? value * 1e4 / Rate_kHz : Width_ns; }
        }
    }
}
