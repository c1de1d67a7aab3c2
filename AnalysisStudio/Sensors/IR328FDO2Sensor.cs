/*
 * Reads an oxygen percentage over an IR328 serial link and returns it after the base class's
 * scale, offset and prefix conversion. CreateSensor checks the device firmware before building the
 * sensor, but the public constructor skips that check. Value() caches the last reading and queries
 * the device again only after the configured sampling interval has passed.
 */
using System;
using Lorvovia.Config;
using Lorvovia.IR328;
using Lorvovia.Metric;


namespace AnalysisStudio.Sensors
{
    public class IR328FDO2Sensor : SensorBase, ISensor
    {
        #region Constructors / Static Factory
        public IR328FDO2Sensor(IR328FDO2Config config, IR328Serial com)
        {
            this.config = config;
            this.com = com;
        }

        public static IR328FDO2Sensor CreateSensor(IR328FDO2Config config, IR328Serial com)
        {
            // Firmware older than MinIR328VersionSupported is rejected before any sensor object
            // exists. That value defaults to 2.1 and is never loaded from XML.
            if (IR328Info.GetFirmwareVersion(com) < config.MinIR328VersionSupported)
            {
                throw new Exception("Sensor not supported by IR328 firmware");
            }

            return new IR328FDO2Sensor(config, com);
        }

        #endregion

        #region Private
        private IR328FDO2Config config
        {
            // The config is stored in SensorBase.BaseConfig so that Name, Scale and Offset see it.
            // The as-cast yields null if another config type was stored there.
            get { return (BaseConfig as IR328FDO2Config); }
            set { BaseConfig = value; }
        }

        private IR328Serial com;
        private double? last_value = null;
        private DateTime lastReadTime = DateTime.MinValue;
        #endregion

        #region Public
        public override double Value()
        {
            // With the 2000 ms default, calls within 2 s of a read return the cached value.
            // Because lastReadTime starts at MinValue, the first call always reads.
            if (((DateTime.Now - lastReadTime) >= config.samplingInterval) ||
                (last_value.HasValue == false))
            {
                last_value = com.ReadO2Percent();
                lastReadTime = DateTime.Now;
            }

            return ScaleAndOffset(last_value.Value, Prefix.Percent);
        }

        [Serializable]
        [System.Xml.Serialization.XmlType(TypeName = "IR328FDO2")]
        public class IR328FDO2Config : SensorConfig
        {
            [System.Xml.Serialization.XmlIgnore]
            public TimeSpan samplingInterval
            {
                get
                {
                    return TimeSpan.FromMilliseconds(samplingInterval_msec);
                }
            }
            [System.Xml.Serialization.XmlElement("samplingIntervalInMilliseconds")]
            public int samplingInterval_msec { get; set; } = 2000;

            [System.Xml.Serialization.XmlIgnore]
            public double MinIR328VersionSupported = 2.1;

        }
        #endregion
    }
}
