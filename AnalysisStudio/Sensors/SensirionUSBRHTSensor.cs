/*
 * Reads temperature or relative humidity from an SHT3x chip reached through an IOWarrior USB
 * device, and returns the configured signal after base-class scaling. The constructor and Reset()
 * both build an SHT3x for the configured address, set 2 s read and write timeouts, initialise I2C
 * and send the start-measurement commands. Value() caches readings for 100 ms. On a failed read it
 * logs the error, resets the USB connection and retries once. A static lock serialises device
 * access across every instance.
 */
using System;
using System.Threading;
using Lorvovia.Config;
using Lorvovia.IIC;
using Lorvovia.Metric;


namespace AnalysisStudio.Sensors
{
    public class SensirionUSBRHTSensor : SensorBase, ISensor
    {
        #region Constructors / Static Factory
        public SensirionUSBRHTSensor(SensirionRHTConfig config, IOWKitDevice usbDevice)
        {
            this.config = config;

            this.usb = usbDevice;
            signal = this.config.signal;

            // This is the same initialisation order as in Reset(): timeouts first, then InitI2C,
            // then the two measurement commands. The two copies must stay in step.
            lock (syncObj)
            {
                sht3x = new SHT3x(usb.IOHandle, this.config.address);
                sht3x.SetTimeout(this.config.readTimeout);
                sht3x.SetWriteTimeout(this.config.writeTimeout);
                sht3x.InitI2C();
                sht3x.WriteCommand(SHT3x.Commands.I2CStartMeas);
                sht3x.WriteCommand(SHT3x.Commands.I2CPartialCmd);
            }
        }
        #endregion

        #region Private
        private SensirionRHTConfig config
        {
            get { return (BaseConfig as SensirionRHTConfig); }
            set { BaseConfig = value; }
        }


        /// <summary>
        /// Static, so every SensirionUSBRHTSensor in the process shares it, and two instances
        /// cannot interleave reads and resets.
        /// </summary>
        private static object syncObj = new object();

        private IOWKitDevice usb;
        private SensorConfig.Signal signal;

        private SHT3x sht3x;
        private double? last_value = null;
        private DateTime lastReadTime = DateTime.MinValue;
        #endregion

        #region Public
        /* 
        SENS-09 Sensirion Read RH and Temp from USB SHT3x sensor 
         */
        public override double Value()
        {
            if (((DateTime.Now - lastReadTime) >= config.minimumInterval) ||
                (last_value.HasValue == false))
            {
                lock (syncObj)
                {
                    double temperature = 0, humidity = 0;

                    try
                    {
                        sht3x.ReadTempAndHumidity(out temperature, out humidity);
                    }
                    catch (Exception ex)
                    {
                        // The recovery path allows one reset and one retry. If the retry also
                        // fails, the retry's exception is logged and the first exception is thrown
                        // to the caller.
                        try
                        {
                            Program.WriteToErrorLog(new Exception("RHT Sensor error.  Attempting device reset.", ex));
                            // Reset() takes syncObj again, but C# locks are reentrant for the same
                            // thread, so this call does not block.
                            Reset();

                            sht3x.ReadTempAndHumidity(out temperature, out humidity);
                            
                        }
                        catch (Exception nested_ex)
                        {
                            Program.WriteToErrorLog(nested_ex);
                            throw ex;
                        }
                    }

                    // Checked after every successful read. A failed command status throws without
                    // updating the cache, so the previous value stays and lastReadTime is not
                    // advanced.
                    if (sht3x.ReadStatus().IsCommandStatusFailed)
                    {
                        throw new Exception("Detected failure");
                    }

                    switch (signal)
                    {
                        case SensorConfig.Signal.Temperature: last_value = temperature; break;
                        case SensorConfig.Signal.Humidity: last_value = humidity; break;
                        default: throw new ArgumentOutOfRangeException("signal", signal, "Unrecognized signal type.");
                    }

                    lastReadTime = DateTime.Now;

                }
            }

            return ScaleAndOffset(last_value.Value, Prefix.Percent);
        }

        /// <summary>
        /// Drops and re-establishes the USB connection, then rebuilds the SHT3x object from the new
        /// IOHandle. The old object holds the handle from before the reconnect.
        /// </summary>
        private void Reset()
        {
            lock (syncObj)
            {
                // disconnect from the USB device, sleep for a bit, then reconnect.
                if (usb.IsConnected)
                {
                    // Pending I/O is cancelled and given 100 ms before disconnecting. If the
                    // device is already disconnected these steps are skipped, but the following
                    // 100 ms wait still happens.
                    IOWarrior.Functions.IowKitCancelIo(usb.IOHandle, 1);
                    Thread.Sleep(TimeSpan.FromMilliseconds(100));
                    usb.Disconnect();
                }

                Thread.Sleep(TimeSpan.FromMilliseconds(100));

                // reconnect and reinitialize
                usb.Connect();

                sht3x = new SHT3x(usb.IOHandle, config.address);
                sht3x.SetTimeout(config.readTimeout);
                sht3x.SetWriteTimeout(config.writeTimeout);
                sht3x.InitI2C();
                sht3x.WriteCommand(SHT3x.Commands.I2CStartMeas);
                sht3x.WriteCommand(SHT3x.Commands.I2CPartialCmd);
            }
        }
        #endregion

        #region Config
        [System.Serializable]
        [System.Xml.Serialization.XmlType(TypeName = "SensirionRHT")]
        public class SensirionRHTConfig : SensorConfig
        {
            [System.Xml.Serialization.XmlElement("address")]
            public string strAddress { get; set; }

            [System.Xml.Serialization.XmlElement("signal")]
            public string strSignal { get; set; }

            /// <summary>
            /// Parsed from strAddress on every access; ParseAddress defines the accepted formats.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public byte address
            {
                get
                {
                    return ParseAddress(strAddress);
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public SensorConfig.Signal signal
            {
                get
                {
                    return SensorConfig.ParseSignal(strSignal);
                }
            }

            /// <summary>
            /// This config value is used for TimeSpan.Parse() which only recognizes (h, m, s, ms) units.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public TimeSpan readTimeout
            {
                // Fixed at 2 seconds on every access; no XML element feeds it.
                get { return ConfigFile<ConfigFileHardware>.ParseTimeSpan("2 s"); }
            }

            /// <summary>
            /// This config value is used for TimeSpan.Parse() which only recognizes (h, m, s, ms) units.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public TimeSpan writeTimeout
            {
                get { return ConfigFile<ConfigFileHardware>.ParseTimeSpan("2 s"); }
            }

            [System.Xml.Serialization.XmlIgnore]
            public TimeSpan minimumInterval
            {
                get { return TimeSpan.FromMilliseconds(100); }
            }
            
            /// <summary>
            /// A blank or null string gives 0. A 0x prefix selects base 16 and anything else base
            /// 10, so "0x1A" and "26" both give 26. Values over 255 or invalid digits make
            /// Convert.ToByte throw.
            /// </summary>
            protected static byte ParseAddress(string strAddress)
            {
                if (String.IsNullOrWhiteSpace(strAddress))
                {
                    return 0;
                }
                else
                {
                    return Convert.ToByte(strAddress, strAddress.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase) ? 16 : 10);
                }
            }
        }
        #endregion
    }
}
