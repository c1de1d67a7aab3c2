namespace AnalysisStudio
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Linq;
    using System.Threading;
    using Lorvovia.Config;
    using Lorvovia.Data;
    using Lorvovia.Exceptions;
    using Lorvovia.IIC;
    using Lorvovia.IR328;
    using Lorvovia.Ir6455Usb;
    using Lorvovia.Zurich;
    using global::AnalysisStudio.Sensors;
    using global::AnalysisStudio.SNOM;
    using NewFocus.Picomotor;

    using nanoTA6711Serial;
    using SerialPortConfig = Lorvovia.Config.SerialPortConfig;
    using WinForms = System.Windows.Forms;

    #endregion

    /// <summary>
    /// Classes encapsulating the user system's hardware connections.
    /// </summary>
    public class HardwareContainer : IDisposable
    {
        #region Data Members

        /// <summary>
        /// The shared (inter-threaded) instance storage.  This classes uses the "Singleton" pattern.
        /// </summary>
        private static HardwareContainer instance;

        /// <summary>
        /// Single initialization timer
        /// </summary>
        private static DateTime InitStartTime = new DateTime(0);

        private object serPortSyncObj = new object();
        private Dictionary<object, SerialPortConfig> serPortConfigs = new Dictionary<object, SerialPortConfig>();
        private Dictionary<SerialPortConfig, SerialPort> serialPorts = new Dictionary<SerialPortConfig, SerialPort>();

        #endregion

        #region Constructors and Finalizers

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareContainer"/> class.
        /// </summary>
        private HardwareContainer()
        {
            // Device objects start unconnected. The Zurich members and Lockin stay null until
            // ZIConnect succeeds, and Sensors starts empty.
            this.IR6455 = new Ir6455Usb();
            this.TA6711 = new nanoTA6711SerialPort();
            this.IR328 = new IR328Serial();
            this.SensirionUSB = new IOWKitDevice(false);
            this.Sensors = new ISensor[0];
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Gets the IR6455 controller.
        /// </summary>
        public Ir6455Usb IR6455 { get; private set; }

        /// <summary>
        /// Gets the IR328 controller.
        /// </summary>
        public IR328Serial IR328 { get; private set; }

        /// <summary>
        /// Gets the TA6711 controller.
        /// </summary>
        public nanoTA6711SerialPort TA6711 { get; private set; }

        /// <summary>
        /// Gets the Zurich-Instruments lockin controller, for streaming (and processing) data.
        /// </summary>
        public ZurichAPI StreamZI { get; private set; }

        /// <summary>
        /// Gets the Zurich-Instruments lockin controller, for DAQ readouts.
        /// </summary>
        public ZurichAPI MeterZI { get; private set; }

        /// <summary>
        /// Gets the abstract external lockin controller.
        /// </summary>
        public ILockinInterface Lockin { get; private set; }

        /// <summary>
        /// Gets the enumerable collection of add-on sensors.
        /// </summary>
        public IEnumerable<ISensor> Sensors { get; private set; }

        /// <summary>
        /// Gets the Sensirion USB module.
        /// </summary>
        public IOWKitDevice SensirionUSB { get; private set; }

        public CmdLib8742 PicomotorModule { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the USB init delay has expired since the last initialize timeout was started.
        /// </summary>
        /// <value>
        ///   <c>true</c> if Expired otherwise, <c>false</c>.
        /// </value>
        public static bool USBInitTimeoutExpired
        {
            get
            {
                // DateTime(0) marks "not started". Reading this before StartUSBTimeout, or after
                // DisposeUSBTimeout, throws.
                if (System.DateTime.Equals(new DateTime(0), InitStartTime))
                {
                    throw new Exception("Initialize start time was not set.");
                }

                // The current time must be strictly later than start plus USBInitDelay. For
                // example, started at t = 0 with a 5 s delay, it reads false at t = 5 s and true
                // just after.
                return DateTime.Now > (InitStartTime + ConfigFile<ConfigFileHardware>.Config.USBInitDelay);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the USB init device delay has expired since the last initialize timeout was started.
        /// </summary>
        /// <value>
        ///   <c>true</c> if Expired otherwise, <c>false</c>.
        /// </value>
        public static bool USBInitDelayExpired
        {
            // Same value as USBInitTimeoutExpired, including the exception when no timeout was
            // started.
            get { return USBInitTimeoutExpired; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the singleton instance of this class.
        /// </summary>
        /// <returns>The <see cref="HardwareContainer"/> class instance.</returns>
        public static HardwareContainer GetInstance()
        {
            // Created on the first call and reused afterwards. There is no locking around the
            // creation.
            if (instance == null)
            {
                instance = new HardwareContainer();
            }

            return instance;
        }

        /// <summary>
        /// Initialize connection to 'Controller' device(s).
        /// </summary>
        public void ControllerConnect()
        {
            // Only the configured controller is connected. Any other ControllerConfig value
            // throws.
            ControllerConfig controllerType = ConfigFile<ConfigFileHardware>.Config.Controller;
            switch (controllerType)
            {
                case ControllerConfig.TA6711:
                    if (!this.TA6711.IsConnected())
                    {
                        /* Follow initialization procedure established during controller initialization prototyping effort:
                         * 1.) Configure controller communication protocol parameters
                         * 2.) Connect
                         * */
                        this.TA6711.SetComPort(ConfigFile<ConfigFileHardware>.Config.ControllerPort.Port);
                        this.TA6711.SetBaudRate(ConfigFile<ConfigFileHardware>.Config.ControllerPort.Baud);
                        this.TA6711.SetParity(ConfigFile<ConfigFileHardware>.Config.ControllerPort.Parity);
                        this.TA6711.SetDataBits(ConfigFile<ConfigFileHardware>.Config.ControllerPort.DataBits);
                        this.TA6711.SetStopBits(ConfigFile<ConfigFileHardware>.Config.ControllerPort.StopBits);
                        this.TA6711.SetHandshake(ConfigFile<ConfigFileHardware>.Config.ControllerPort.Handshake);
                        this.TA6711.Connect();
                    }
                    break;

                case ControllerConfig.IR6455:
                    // The configured device id is used when present, otherwise the parameterless
                    // Connect. The command format below is set on every call, even when already
                    // connected, and is false when the device did not connect or either version
                    // differs.
                    if (!this.IR6455.IsConnected())
                    {
                        if (ConfigFile<ConfigFileIR6455>.Config.HasDeviceId)
                        {
                            this.IR6455.Connect(ConfigFile<ConfigFileIR6455>.Config.DeviceId);
                        }
                        else
                        {
                            this.IR6455.Connect();
                        }
                    }
                    // New command case format causes problems in earlier firmware versions
                    this.IR6455.UseIntCmdFormat((this.IR6455.IsConnected() &&
                        (IR6455Info.GetFirmwareVersion(this.IR6455) == IR6455Info.RequiredFirmwareVersion) &&
                        (IR6455Info.GetFpgaVersion(this.IR6455) == IR6455Info.RequiredFpgaVersion)));
                    break;

                default:
                    throw new Exception(string.Format("Unsupported controller type specified: '{0}'", controllerType.ToString()));
            } // Switch...
        }

        /// <summary>
        /// Disconnect from 'Controller' device(s).
        /// </summary>
        public void ControllerDisconnect()
        {
            // Every device is tried even after an earlier failure. One error is rethrown as is,
            // several together as an AggregateException.
            List<Exception> errors = new List<Exception>();

            /* Disconnect IR6455 controller. */
            try
            {
                if ((this.IR6455 != null) && this.IR6455.IsConnected())
                {
                    this.IR6455.Disconnect();
                }
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Error disconnecting from 'IR6455' device.", ex));
            }

            /* Disconnect TA6711 controller. */
            try
            {
                if ((this.TA6711 != null) && this.TA6711.IsConnected())
                {
                    this.TA6711.Disconnect();
                }
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Error disconnecting from 'TA6711' device.", ex));
            }

            /* Disconnect IR328 controller. */
            try
            {
                if ((this.IR328 != null) && this.IR328.IsConnected)
                {
                    this.IR328.Disconnect();
                }
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Error disconnecting from 'IR328' device.", ex));
            }

            /* Disconnect Sensirion-USB controller. */
            try
            {
                if ((this.SensirionUSB != null) && this.SensirionUSB.IsConnected)
                {
                    // Only the Sensirion module is disposed and nulled, and SensirionUSBConnect
                    // builds a new one later. The other controllers keep their objects and
                    // reconnect them.
                    this.SensirionUSB.Dispose();
                    this.SensirionUSB = null;
                }
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Error disconnecting from 'SensirionUSB' device.", ex));
            }

            /* Throw exceptions as necessary. */
            if (1 == errors.Count)
            {
                throw errors.First();
            }
            else if (errors.Count > 1)
            {
                throw new AggregateException(errors);
            }
        }

        public void StartUSBTimeout()
        {
            // Local time, matching the DateTime.Now comparison in USBInitTimeoutExpired.
            InitStartTime = System.DateTime.Now;
        }

        public void DisposeUSBTimeout()
        {
            InitStartTime = new DateTime(0);
        }

        /// <summary>
        /// Initialize connection to 'Zurich' lockin device.
        /// </summary>
        public void ZIConnect()
        {
            // An existing MeterZI ends the call without probing the device again.
            if (this.MeterZI != null)
            {
                return;
            }

            try
            {
                /* If any channels are linked to ZI DAQ, initialize the device to 'default' settings. */
                List<DataChannel> zurichChannels = ConfigFile<ConfigFileDataChannels>.Config.Channels.FindAll(c => c.IsZI);
                // With no ZI-linked channels, no device is opened and all three members are
                // cleared.
                if ((zurichChannels != null) && (zurichChannels.Count > 0))
                {
                    // Without a Zurich entry in the hardware config, localhost port 8005 is used.
                    ZurichConnection zurichConfig = ConfigFile<ConfigFileHardware>.Config.ZurichConfig ?? new ZurichConnection()
                    {
                        Hostname = "localhost",
                        Port = 8005,
                    };
                    this.MeterZI = new ZurichAPI(zurichConfig.Hostname, zurichConfig.Port);

                    // NOTE, the 'ZIAPI.Connect()' method will not detect any errors unless some other method is called. So trying to list the DAQ nodes, an operation to which the result we don't care about,
                    // ...but more importantly will cause it to fail if the configured device isn't available.
                    try
                    {
                        // An empty demodulator listing is treated like an exception, so both cases
                        // report "Device not responding".
                        if (this.MeterZI.ListNodes("/*/DEMODS", ZurichAPI.ListFlags.none).Count <= 0)
                        {
                            throw new Exception();
                        }
                    }
                    catch
                    {
                        throw new Exception("Device not responding.");
                    }

                    // StreamZI is cloned before the meter thread starts, so streaming and metering
                    // use separate instances. Lockin wraps the streaming one.
                    this.StreamZI = this.MeterZI.Clone() as ZurichAPI;
                    this.MeterZI.StartMeterThread();
                    this.Lockin = new LockinInterfaceZurich(this.StreamZI);
                }
                else
                {
                    this.MeterZI = null;
                    this.StreamZI = null;
                    this.Lockin = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves all three members null, so a later call starts again from
                // scratch.
                this.MeterZI = null;
                this.StreamZI = null;
                this.Lockin = null;

                throw new HardwareException("Error initializing Zurich-Instruments device.", ex);
            }
        }

        /// <summary>
        /// Disconnect from 'Zurich' lockin devices.
        /// </summary>
        public void ZIDisconnect()
        {
            // Lockin wraps StreamZI, so it is released before the Zurich instances are
            // disconnected.
            if (this.Lockin is IDisposable)
            {
                (this.Lockin as IDisposable).Dispose();
            }

            this.Lockin = null;

            if ((this.MeterZI != null) && this.MeterZI.IsConnected)
            {
                this.MeterZI.Disconnect();
                this.MeterZI = null;
            }

            if ((this.StreamZI != null) && this.StreamZI.IsConnected)
            {
                this.StreamZI.Disconnect();
                this.StreamZI = null;
            }
        }

        public void IR328Connect()
        {
            // Recreates the object if it is null. An existing connection returns early without a
            // version check.
            this.IR328 = (this.IR328 ?? new IR328Serial());
            if (this.IR328.IsConnected)
            {
                return;
            }

            SerialPortConfig config = ConfigFile<ConfigFileHardware>.Config.IR328Port;
            if (config == null)
            {
                throw new Exception("There is no communication configuration for the IR328 module.");
            }

            // The settings are copied field by field into the IR328 library's own port settings
            // type.
            Lorvovia.IR328.SerialPortConfig comPort = new Lorvovia.IR328.SerialPortConfig()
            {
                Port = config.Port,
                Baud = config.Baud,
                Parity = config.Parity,
                DataBits = config.DataBits,
                StopBits = config.StopBits,
                Handshake = config.Handshake,
            };

            this.IR328.Connect(comPort);
            if (this.IR328.IsConnected)
            {
                // The version check may show a dialog and run an update, so this must be called
                // where UI can be shown.
                if (!this.IR328FirmwareVersionCheck())
                {
                    throw new Exception("IR328 firmware is incompatible with this software version.");
                }
            }
            else
            {
                throw new Exception("Unable to connect.\nPlease ensure that the IR328 USB cable is connected\nand that the system is powered.");
            }
        }

        public bool IR328FirmwareVersionCheck()
        {
            double currentVersion = IR328Info.GetFirmwareVersion(this.IR328);
            double requiredVersion = IR328Info.RequiredFirmwareVersion;
            // Versions must match exactly. The user is asked only on a mismatch, and declining
            // returns false.
            if ((currentVersion != requiredVersion) &&
                (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Your IR328 controller must be updated for this software release.\n Would you like to update now?", "Update required", WinForms.MessageBoxButtons.YesNo, WinForms.MessageBoxIcon.Question, WinForms.MessageBoxDefaultButton.Button1) == WinForms.DialogResult.Yes))
            {
                UtilityUpdateIR328 update = new UtilityUpdateIR328(this.IR328, true);
                update.ShowDialog();
                // The version is read again after the update dialog, so the result reflects what
                // the update installed.
                currentVersion = IR328Info.GetFirmwareVersion(this.IR328);
            }

            return (currentVersion == requiredVersion);
        }

        public void SensirionUSBConnect()
        {
            // ControllerDisconnect disposes and nulls this module, so a new one is built here when
            // needed.
            this.SensirionUSB = (this.SensirionUSB ?? new Lorvovia.IIC.IOWKitDevice(false));
            if (this.SensirionUSB.IsConnected)
            {
                return;
            }

            this.SensirionUSB.Connect();
        }

        /// <summary>
        /// Instantiate a new 'ISensor' instance from the specified configuration instance.
        /// </summary>
        /// <remarks>This method, at the moment, breaks the expected 'inherited' method pattern of the overall infrastructure in so far as the class hierarchy being referenced here is for
        /// configuration classes - where the `CreateSensor` method would rightfully be implemented.  But the intended use cases for this project don't see that pattern being adopted, instead we were
        /// hoping for sensor creation code being organized to facilitate compactness and localized readability.
        /// NOTE, this method is memberof the class directly rather than a sensor media manager class.  The impetus for that presently, is that the `SensorsConnect()` methound is also here as a class member.</remarks>
        /// <param name="config">The configuration to create.</param>
        /// <returns>The new <see cref="AnalysisStudio.Sensors.ISensor"/> instance.</returns>
        public ISensor CreateSensor(SensorConfig config)
        {
            try
            {
                if (config == null)
                {
                    throw new ArgumentNullException("config");
                }

                if (!config.IsEnabled)
                {
                    throw new Exception("Configuration is disabled.");
                }

                // Each sensor type connects its bus on demand, so creating a sensor can open the
                // IR328 or Sensirion connection as a side effect.
                if (config is IR328RHTSensor.IR328RHTConfig)
                {
                    IR328RHTSensor.IR328RHTConfig rhtConfig = config as IR328RHTSensor.IR328RHTConfig;
                    if ((this.IR328 == null) || !this.IR328.IsConnected)
                    {
                        this.IR328Connect();
                    }

                    return new IR328RHTSensor(rhtConfig, this.IR328);
                }
                else if (config is IR328FDO2Sensor.IR328FDO2Config)
                {
                    IR328FDO2Sensor.IR328FDO2Config ampConfig = config as IR328FDO2Sensor.IR328FDO2Config;
                    if ((this.IR328 == null) || !this.IR328.IsConnected)
                    {
                        this.IR328Connect();
                    }

                    // This sensor type is built through a factory rather than a constructor.
                    return IR328FDO2Sensor.CreateSensor(ampConfig, this.IR328);
                }
                else if (config is SensirionUSBRHTSensor.SensirionRHTConfig)
                {
                    SensirionUSBRHTSensor.SensirionRHTConfig rhtConfig = config as SensirionUSBRHTSensor.SensirionRHTConfig;
                    if ((this.SensirionUSB == null) || !this.SensirionUSB.IsConnected)
                    {
                        this.SensirionUSBConnect();
                    }

                    return new SensirionUSBRHTSensor(rhtConfig, this.SensirionUSB);
                }
                else
                {
                    throw new NotSupportedException(config.ToString());
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a null or disabled config, is rethrown as
                // HardwareException naming the sensor. The name reads "<blank>" when it is null
                // and "<null>" when the config is null.
                throw new HardwareException(string.Format("Unable to instantiate sensor '{0}'.", (config != null) ? (config.Name ?? "<blank>") : "<null>"), ex);
            }
        }

        public void UpdateLockinTimeConstant(Lorvovia.Data.DataChannel channel, double timeConstantSec)
        {
            Program.WriteDebugToLog("UpdateLockinTimeConstant: Update Lockin Time Constant");

            // A null channel, or one that is neither lockin, ZI nor compound, is ignored without
            // error.
            if (channel == null)
            {
                return;
            }

            if (channel.IsLorvoviaLockinChannel)
            {
                // Only the IR6455 object is needed, not a live connection. A lockin channel that
                // is neither lockin 1 nor 2 is skipped.
                if (this.IR6455 != null)
                {
                    if (channel.IsLorvoviaLockin1Channel)
                    {
                        Program.WriteDebugToLog("UpdateLockinTimeConstant: update Lockin1");

                        this.IR6455.lockinSetTimeConstant(LOCKIN.LOCKIN1, timeConstantSec);
                    }
                    else if (channel.IsLorvoviaLockin2Channel)
                    {
                        Program.WriteDebugToLog("UpdateLockinTimeConstant: Update Lockin2");

                        this.IR6455.lockinSetTimeConstant(LOCKIN.LOCKIN2, timeConstantSec);
                    }
                }
            }
            else if (channel.IsZI)
            {
                if (this.Lockin != null)
                {
                    Program.WriteDebugToLog("UpdateLockinTimeConstant: Update zurich lockin");

                    this.Lockin.SetTimeConstant(channel, timeConstantSec);
                }
            }
            else if (channel.IsCompound)
            {
                //channel enumeration
                Program.WriteDebugToLog("UpdateLockinTimeConstant: Update compound channel");

                // Compound channels are expanded to their root channels and routed through the
                // collection overload, which keeps only lockin channels.
                this.UpdateLockinTimeConstant(DataChannel.RootChannels(new DataChannel[] { channel }), timeConstantSec);
            }
        }

        public void UpdateLockinTimeConstant(IEnumerable<DataChannel> channels, double timeConstantSec)
        {
            // Distinct stops the same lockin from being set twice when several compound channels
            // share a root.
            foreach (DataChannel lockinChannel in DataChannel.RootChannels(channels).Where(c => c.IsLockinChannel).Distinct())
            {
                this.UpdateLockinTimeConstant(lockinChannel, timeConstantSec);
            }
        }

        /// <summary>
        /// Acquires a serial port using thread-safe shared-resource methods.  This method should be preferred
        /// to adding a separate internal reference to the accessed port.
        /// </summary>
        /// <remarks>If a serial port is not yet opened when this method is invoked, it will default to the following initialization parameters:
        /// <code>SerialPort.ReadTimeout = 50;
        /// SerialPort.WriteTimeout = 50;</code></remarks>
        /// <param name="config">The serial port configuration to acquire.</param>
        /// <param name="clientToken">An application-defined client token (usually the invoking object) to use in associating a configuration instance with
        /// the acquired shared serial port resource.  Passing <c>null</c> will cause the reference-tracking <i>not</i> to be stored (which may create a race
        /// condition with this class' disposal routines).</param>
        /// <param name="cxEvent">A wait-handle on which the calling thread may indicate the need to cancel the (blocking) 'open port' operation encapsulated herein.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="config"/> is <c>null</c> (<c>Nothing</c> in Visual-Basic).</exception>
        /// <exception cref="Exception">If any <i>unexpected</i> error (e.g. COM port is in error, device is not reachable, the shared reference is already
        /// opened with conflicting configuration parameters.).</exception>
        /// <returns>A <see cref="SerialPort"/> instance; which <i>may not</i> be unique to the calling object.  Basically, do not assume ownership of the
        /// returned <see cref="SerialPort"/> instance (responsible for calling <see cref="SerialPort.Dispose"/> on), This class is responsible for its 
        /// deallocation via its <see cref="Dispose"/> method.</returns>
        public SerialPort OpenSharedPort(SerialPortConfig config, object clientToken, WaitHandle cxEvent = null)
        {
            try
            {
                if (config == null)
                {
                    throw new ArgumentNullException("config", "Serial port configuration data may not be null.");
                }

                SerialPort port = null;
                // Without a caller handle a never-signalled event is used, so the loop runs until
                // the port opens or the attempts run out.
                cxEvent = (cxEvent ?? new ManualResetEvent(false));

                // The lock is held through the whole open-and-retry loop, so other OpenSharedPort,
                // ReleaseSharedPort and disposal calls wait until it ends.
                lock (this.serPortSyncObj)
                {
                    // The cache is keyed by SerialPortConfig equality, so a caller gets the cached
                    // port only when its configuration compares equal to the one used to open it.
                    if (this.serialPorts.Keys.Contains(config))
                    {
                        // If the serial port reference is already cached, simply set a local reference...this is the preferred case.
                        port = this.serialPorts[config];
                    }
                    else
                    {
                        // If the serial port is not already opened, double-check history, then open...
                        if (this.serialPorts.Keys.Select(cfg => cfg.Port.Trim()).Any(com => string.Equals(com, config.Port.Trim(), StringComparison.InvariantCultureIgnoreCase)))
                        {
                            throw new Exception(string.Format("The shared serial port '{0}' is already opened with a different configuration.", config.Port.Trim()));
                        }

                        /* Open and cache the serial port, by default with the following configuration:
                         * 1.) 50ms read-timeout (*actually this is very significant for sensor response times - originally, these were set to '10ms' and that resulted in appreciable behavioral degradation
                         *     of serial-communicated sensors).
                         * 2.) 50ms write-timeout (to detect communication errors). */
                        port = new SerialPort()
                        {
                            ReadTimeout = 50,
                            WriteTimeout = 50,
                        };
                        config.ConfigureSerialPort(port);
                        // With c starting at 5, failed opens at c = 5 down to 0 are logged and
                        // each is followed by a 0.7 s wait. The failure at c = -1 is rethrown, so
                        // there are up to 7 Open calls and about 4.2 s of waiting.
                        int c = 5;

                        // Signalling cxEvent stops further attempts and also cuts the 0.7 s wait
                        // short. The port then stays closed and the "Failed to open" exception
                        // below is thrown.
                        while (!port.IsOpen && !cxEvent.WaitOne(0))
                        {
                            try
                            {
                                port.Open();
                            }
                            catch (Exception ex)
                            {
                                if (c < 0)
                                {
                                    throw ex;
                                }

                                Program.WriteToErrorLog(ex, "OpenSharedPort");
                                cxEvent.WaitOne(TimeSpan.FromSeconds(0.7));
                            }

                            c--;
                        }

                        if ((port == null) || !port.IsOpen)
                        {
                            throw new Exception(string.Format("Failed to open serial port: '{0}'", config.ToString()));
                        }

                        this.serialPorts[config] = port;
                    }

                    if ((port == null) || !port.IsOpen)
                    {
                        throw new Exception(string.Format("Serial port unexpectedly closed: '{0}'", config.ToString()));
                    }

                    /* Track the client-token <---> port reference, so the port can be 'shared' rather than one calling instance attempting to
                     * open the port, and then closing it after exiting the function. */
                    if (clientToken != null)
                    {
                        // A token maps to one configuration, so reusing a token for another port
                        // replaces the earlier mapping. With a null token nothing is recorded, and
                        // ReleaseSharedPort can never close that port.
                        this.serPortConfigs[clientToken] = config;
                    }

                    return port;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a null config, surfaces as this wrapper with the
                // original as inner exception.
                throw new Exception("Unable to allocate shared serial port resource.", ex);
            }
        }

        /// <summary>
        /// Releases use of a shared serial port resource - the caller is done needing the port, so if no other client-tokens are claiming use
        /// of the port instance, it may be closed.
        /// </summary>
        /// <param name="clientToken">The client token.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="clientToken"/> is <c>null</c> (<c>Nothing</c> in Visual-Basic).</exception>
        /// <exception cref="Exception">If any <i>unexpected</i> error (e.g. COM port is in error, device is not reachable, the shared reference is already
        /// opened with conflicting configuration parameters.).</exception>
        public void ReleaseSharedPort(object clientToken)
        {
            try
            {
                if (clientToken == null)
                {
                    throw new ArgumentNullException("clientToken", "Shared serial port client-token may not be null.");
                }

                lock (this.serPortSyncObj)
                {
                    // A token that was never registered, or was already released, is ignored.
                    if (this.serPortConfigs.ContainsKey(clientToken))
                    {
                        // Remove local client-token tracking reference.
                        SerialPortConfig config = this.serPortConfigs[clientToken];
                        this.serPortConfigs.Remove(clientToken);

                        // If there are no additional client tokens outstanding for the local serial port instance, cleanup the instance (as well)...
                        if (!this.serPortConfigs.Values.Where(c => config.Equals(c)).Any())
                        {
                            if (this.serialPorts.ContainsKey(config))
                            {
                                SerialPort port = this.serialPorts[config];
                                this.serialPorts.Remove(config);

                                if (port != null)
                                {
                                    port.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to release shared serial port resources.", ex);
            }
        }

        public void SensorsConnect()
        {
            SensorConfig[] sensorConfigs = ConfigFile<ConfigFileHardware>.Config.sensorConfigs;
            List<Exception> errors = new List<Exception>();
            List<ISensor> sensors = new List<ISensor>();
            // A missing sensor list counts as empty. Disabled entries are skipped, since
            // CreateSensor rejects them.
            foreach (SensorConfig config in (sensorConfigs ?? new SensorConfig[0]).Where(item => item.IsEnabled))
            {
                try
                {
                    sensors.Add(this.CreateSensor(config));
                }
                catch (Exception ex)
                {
                    errors.Add(new Exception(string.Format("Unable to create connection to sensor '{0}'.", config.Name ?? "<null>"), ex));
                }
            }

            // Sensors keeps only the sensors that were created. Failures are shown to the user
            // rather than thrown, so the caller carries on.
            this.Sensors = sensors.ToArray();
            if (errors.Any())
            {
                Program.ShowErrorMessage((errors.Count() == 1) ? errors.First() as Exception : new AggregateException(errors));
            }
        }

        public void SensorsDisconnect()
        {
            List<Exception> errors = new List<Exception>();
            IEnumerable<ISensor> sensors = this.Sensors;
            // Sensors is emptied before any disposal, so it reads empty even if a disposal throws.
            // Every sensor is still attempted.
            this.Sensors = new ISensor[0];
            foreach (ISensor sensor in sensors)
            {
                try
                {
                    if (sensor is IDisposable)
                    {
                        (sensor as IDisposable).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(new Exception(string.Format("Error closing connection to sensor '{0}'.", sensor.Name ?? "<null>"), ex));
                }
            }

            if (errors.Any())
            {
                throw ((errors.Count() == 1) ? errors.First() : new AggregateException(errors));
            }
        }

        public void SetPicomotorModule(CmdLib8742 picomotorModule)
        {
            this.PicomotorModule = picomotorModule;
        }

        /// <summary>
        /// Releases all shared client-token (port) references and disposes the (counter) associated
        /// serial port resources.
        /// </summary>
        /// <exception cref="Exception">If any <i>unexpected</i> error (e.g. COM port is in error, device is not reachable, the shared reference is already
        /// opened with conflicting configuration parameters.).</exception>
        private void DisposeSharedSerialPorts()
        {
            try
            {
                List<Exception> errors = new List<Exception>();
                lock (this.serPortSyncObj)
                {
                    // Each port is disposed on its own, so one failure does not leave the rest
                    // open. Both maps are cleared afterwards regardless.
                    foreach (SerialPort port in this.serialPorts.Values)
                    {
                        try
                        {
                            port.Dispose();
                        }
                        catch (Exception ex)
                        {
                            errors.Add(ex);
                        }
                    }

                    this.serPortConfigs.Clear();
                    this.serialPorts.Clear();
                }

                if (errors.Any())
                {
                    throw ((1 == errors.Count) ? errors.First() as Exception : new AggregateException(errors));
                }
            }
            catch (Exception ex)
            {
                // The aggregated throw above lands here, so failures are only logged and callers
                // never see an exception from this method.
                Program.WriteToErrorLog(ex);
            }
        }

        #region "IDisposable Implementation"

        /// <summary>
        /// Release allocated resources for this class.
        /// </summary>
        public void Dispose()
        {
            // Resetting the start time first makes USBInitTimeoutExpired throw after disposal
            // until StartUSBTimeout is called again.
            this.DisposeUSBTimeout();

            List<Exception> errors = new List<Exception>();

            // Each shutdown step has its own try, so a failure in one still lets the following
            // steps run. One error is rethrown as is, several as an AggregateException.
            try
            {
                this.DisposeSharedSerialPorts();
            }
            catch (Exception ex)
            {
                errors.Add(ex);
            }

            // Disconnect from Zurich device.
            try
            {
                this.ZIDisconnect();
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Unable to disconnect from Zurich device.", ex));
            }

            // Disconnect from controller device.
            try
            {
                this.ControllerDisconnect();
            }
            catch (Exception ex)
            {
                errors.Add(new Exception("Unable to disconnect from controller device.", ex));
            }

            if (errors.Any())
            {
                throw ((1 == errors.Count) ? errors.First() as Exception : new AggregateException(errors));
            }
        }

        #endregion "IDisposable Implementation"

        #endregion
    }
}
