/*
 * Serves either relative humidity or temperature from an IR328 device, chosen by the signal string
 * in its XML config. The constructor parses that signal once and keeps it. Each Value() call
 * reuses the last reading until 100 ms have passed, then reads both quantities and keeps only the
 * selected one.
 */
using System;
using Lorvovia.Config;
using Lorvovia.IR328;
using Lorvovia.Metric;


namespace AnalysisStudio.Sensors
{
    public class IR328RHTSensor : SensorBase, ISensor
    {
        #region Constructors / Static Factory
        public IR328RHTSensor(IR328RHTConfig config, IR328Serial com)
        {
            this.config = config;
            this.com = com;
            // Cached here because the config's signal property reparses strSignal on every access.
            signal = this.config.signal;
        }

        #endregion

        #region Private
        private IR328RHTConfig config
        {
            get { return (BaseConfig as IR328RHTConfig); }
            set { BaseConfig = value; }
        }

        private IR328Serial com;
        private SensorConfig.Signal signal;

        private double? last_value = null;
        private DateTime lastReadTime = DateTime.MinValue;
        #endregion

        #region Public
        public override double Value()
        {
            if (((DateTime.Now - lastReadTime) >= config.minimumInterval) ||
                (last_value.HasValue == false))
            {
                double humidity, temperature;
                // One call returns both quantities and the unselected one is discarded. A second
                // sensor for the other signal therefore makes its own device read.
                com.ReadHumidityAndTemperature(out humidity, out temperature);
                
                switch (signal)
                {
                    case SensorConfig.Signal.Temperature: last_value = temperature; break;
                    case SensorConfig.Signal.Humidity: last_value = humidity; break;
                    // Throwing here leaves last_value and lastReadTime untouched, so the next call
                    // tries the device again.
                    default: throw new ArgumentOutOfRangeException("signal", signal, "Unrecognized signal type.");
                }

                lastReadTime = DateTime.Now;
            }

            return ScaleAndOffset(last_value.Value, Prefix.Percent);
        }

        [Serializable]
        [System.Xml.Serialization.XmlType(TypeName = "IR328RHT")]
        public class IR328RHTConfig : SensorConfig
        {
            [System.Xml.Serialization.XmlElement("signal")]
            public string strSignal { get; set; }

            [System.Xml.Serialization.XmlIgnore]
            public SensorConfig.Signal signal
            {
                get
                {
                    return SensorConfig.ParseSignal(strSignal);
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public TimeSpan minimumInterval
            {
                // Fixed rather than read from XML, unlike the oxygen sensor's
                // samplingInterval_msec.
                get { return TimeSpan.FromMilliseconds(100); }
            }
        }
        #endregion
    }
}
