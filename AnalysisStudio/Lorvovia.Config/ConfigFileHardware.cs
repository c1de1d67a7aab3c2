/*
 * Holds the hardware settings for one instrument and maps them to and from a hardware config XML
 * file through XmlSerializer attributes. Most settings are stored as raw strings in serialized
 * fields. Typed properties parse those strings on each read, and the matching "Specified"
 * properties decide whether an element is written at all. The feature flags prefer an explicit
 * enable string and otherwise fall back to defaults derived from System, either directly or
 * through Controller. Nested and companion classes describe the Zurich lock-in link, the
 * environmental chamber stage, serial ports, digital and analog I/O channels, and environmental
 * sensors. AdminMode changes are published through a static event, so listeners hear about every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Lorvovia.DAQmx;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using AnalysisStudio.AFM;
using AnalysisStudio.Hardware;
using static AnalysisStudio.Hardware.AlignmentLaserControlEBox;
using AnalysisStudio.Sensors;
using Lorvovia.Exceptions;

namespace Lorvovia.Config
{
    /// <summary>
    /// All per-system information will be read and saved to this structure. Main form will read an instance of this
    /// structure and set up the UI.
    /// </summary>
    public class ConfigFileHardware : ConfigFile<ConfigFileHardware>
    {
        #region Constructors
        /// <summary>
        /// Sets up a fresh configuration with default serial settings for the controller, stage,
        /// laser and power meter ports. IR328Port gets no default here and stays null unless the
        /// XML supplies it.
        /// </summary>
        public ConfigFileHardware()
        {
            // _adminMode already starts out false, so this assignment does not raise
            // AdminModeChanged.
            AdminMode = false;

            this.System = SystemConfig.NANOTA2;

            ControllerPort = new SerialPortConfig
            {
                Port = "COM3",
                Baud = 921600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.RequestToSend
            };

            StagePort = new SerialPortConfig
            {
                Port = "COM5",
                Baud = 9600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.None
            };

            LaserPort = new SerialPortConfig
            {
                Port = "COM1",
                Baud = 19200,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.None
            };

            PowerMeterPort = new SerialPortConfig
            {
                Port = "COM7",
                Baud = 921600,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.None
            };

            // LaserName is null, so FocusOffsetRegKeyString uses "default" as its last path
            // segment until a laser configuration name is loaded.
            Laser = ConfigFileLaser.LaserType.DAYLIGHT_QCL;
            LaserName = null;
        }
        #endregion

        #region EnableIRLaserLogFileSpecified Property

        /// <summary>
        /// Written as the LaserLog element. The XmlSerializer "Specified" convention below writes
        /// it only when it is true.
        /// </summary>
        [XmlElement("LaserLog")] public bool EnableIRLaserLogFile;
        
        /// <summary>
        /// Read-only and tied to the value, so a false flag is left out of the file rather than
        /// written as false.
        /// </summary>
        [XmlIgnore]
        public bool EnableIRLaserLogFileSpecified
        {
            get { return EnableIRLaserLogFile; }
        }

        #endregion
        #region GetFilename Method
        /// <summary>
        /// Returns the serialized FileName, so the file name the base class uses comes from the
        /// data itself and defaults to "Hardware.config".
        /// </summary>
        public override string GetFilename()
        {
            return FileName;
        }
        #endregion
        #region Public Variables

        // non-serializable values
        [XmlIgnore] 
        public TimeSpan USBInitDelay = TimeSpan.Zero;

        // elements/attributes
        [XmlElement("FileName")]
        public string FileName { get; set; } = "Hardware.config";
        
        /// <summary>
        /// Each DigitalRelay element becomes one list entry. The list stays null when the file has
        /// none, which is why HasDigitalRelays checks for null.
        /// </summary>
        [XmlElement("DigitalRelay")]
        public List<DigitalRelayConfig> DigitalRelay;

        [XmlElement("DigitalInput")]
        public List<DigitalInputConfig> DigitalInput;

        [XmlElement("AnalogInput")]
        public List<AnalogInputConfig> AnalogInput;

        /// <summary>
        /// Left null unless the XML has a ZurichLockin element. There is no default instance.
        /// </summary>
        [XmlElement("ZurichLockin")]
        public ZurichConnection ZurichConfig;

        /// <summary>
        /// Null when absent. HasEnvironChamber and EnvChamberInstalled both treat null as no
        /// chamber.
        /// </summary>
        [XmlElement("EnvironChamber")]
        public EnvironChamberConfig ECConfig;

        [XmlElement("SampleRegistration")]
        public SampleRegistrationConfig SampleRegConfig;

        /// <summary>
        /// Defaults to the EBox variant, so a file without an AlignmentLaser element still yields a
        /// usable config object.
        /// </summary>
        [XmlElement("AlignmentLaser")]
        public AlignmentLaserConfigBase AlignmentLaserConfig = new AlignmentLaserConfigEBox();
        #endregion

        #region Public Properties

        /// <summary>
        /// Serialized form of AdminMode. Setting it keeps the raw string and also updates the bool,
        /// which may raise AdminModeChanged. A null value is parsed as "false", so ParseEnable
        /// never receives null from here.
        /// </summary>
        [XmlElement("AdminMode")]
        public string adminModeStr
        {
            get { return _adminModeStr; }
            set
            {
                _adminModeStr = value;
                AdminMode = ParseEnable(value ?? "false");
            }
        }
        /// <summary>
        /// A blank or whitespace admin string is not written. AdminMode set only in code, without
        /// adminModeStr, is therefore not saved.
        /// </summary>
        [XmlIgnore]
        public bool adminModeStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(adminModeStr); }
        }
        private bool _adminMode;
        /// <summary>
        /// The setter raises the event only on an actual change. Assigning the current value again
        /// is silent.
        /// </summary>
        [XmlIgnore] // already serialized by adminModeStr
        public bool AdminMode
        {
            get { return _adminMode; }
            set
            {
                if(_adminMode != value)
                {
                    _adminMode = value;
                    AdminModeChangedNotify();
                }
            }
        }
        // notify listeners when _adminMode is altered.
        public static event Action<bool> AdminModeChanged;
        /// <summary>
        /// Reads AdminMode into a local and passes it to every subscriber of the static event,
        /// whichever instance changed.
        /// </summary>
        private void AdminModeChangedNotify()
        {
            if(AdminModeChanged != null)
            {
                bool value = AdminMode;
                AdminModeChanged(value);
            }
        }

        /// <summary>
        /// Not serialized directly. SystemAsString carries it to and from XML as the enum name.
        /// </summary>
        [XmlIgnore]
        public SystemConfig System { get; set; }
        [XmlElement("System")]
        public string SystemAsString
        {
            get { return System.ToString(); }
            set
            {
                // Matches the stored text against each enum name, ignoring case, so "nanoir2"
                // selects NANOIR2. Text that matches no name makes FirstOrDefault return
                // default(SystemConfig), the zero-valued member, and no error is raised.
                System = Enum.GetValues(typeof (SystemConfig)).Cast<SystemConfig>().FirstOrDefault(
                    item => string.Equals(value, item.ToString(), StringComparison.InvariantCultureIgnoreCase)
                    );
            }
        }

        /// <summary>
        /// Raw text of the acquisition mode. AcqMode parses it lazily on each read.
        /// </summary>
        [XmlElement("AcquisitionMode")]
        public string strAcqMode { get; set; }

        [XmlIgnore]
        public AnalysisStudio.DirectorOfRealtimeManagement.AcqMode AcqMode
        {
            get
            {
                AnalysisStudio.DirectorOfRealtimeManagement.AcqMode mode;
                // A missing or unknown string falls back to AFM, writes "AFM" back into strAcqMode
                // and shows a warning. The warning therefore appears on the first bad read only,
                // because later reads parse the repaired string.
                if (!Enum.TryParse(strAcqMode, out mode))
                {
                    mode = AnalysisStudio.DirectorOfRealtimeManagement.AcqMode.AFM;
                    strAcqMode = mode.ToString();
                    AnalysisStudio.Program.ShowWarningMessage("Failed to parse saved acquisition mode, will enter into AFM acquisition mode by default.", "Hardware Configuration Error");
                }
                return mode;
            }
            set { strAcqMode = value.ToString(); }
        }

        /// <summary>
        /// Raw text of the AFM mode. AFMMode parses it on read in the same way.
        /// </summary>
        [XmlElement("AFMMode")]
        public string strAFMMode { get; set; }

        [XmlIgnore]
        public AnalysisStudio.AFM.AFMMode AFMMode
        {
            get
            {
                AnalysisStudio.AFM.AFMMode mode;
                // On parse failure the value falls back to Contact and is written back into
                // strAFMMode, so the warning appears once and the repaired value is saved next
                // time.
                if (!Enum.TryParse(strAFMMode, out mode))
                {
                    mode = AnalysisStudio.AFM.AFMMode.Contact;
                    strAFMMode = mode.ToString();
                    AnalysisStudio.Program.ShowWarningMessage("Failed to parse saved AFM mode, will use contact mode by default.", "Hardware Configuration Error");
                }
                return mode;
            }
            set { strAFMMode = value.ToString(); }
        }

        [XmlElement("ControllerPort")]
        public SerialPortConfig ControllerPort { get; set; }

        [XmlElement("IR328Port")]
        public SerialPortConfig IR328Port { get; set; }

        [XmlElement("StagePort")]
        public SerialPortConfig StagePort { get; set; }

        [XmlElement("LaserPort")]
        public SerialPortConfig LaserPort { get; set; }

        [XmlElement("PowerMeterPort")]
        public SerialPortConfig PowerMeterPort { get; set; }

        /// <summary>
        /// Serialized as a ProbeSources wrapper element with one Source child per entry. It is null
        /// when the file has no such element.
        /// </summary>
        [XmlArray("ProbeSources")]
        [XmlArrayItem("Source")]
        public ProbeSourceConfig[] probeSources { get; set; }

        /// <summary>
        /// Serialized as a Sensors wrapper whose Source children can be any derived SensorConfig
        /// type listed in that class's XmlInclude attributes.
        /// </summary>
        [XmlArray("Sensors")]
        [XmlArrayItem("Source")]
        public SensorConfig[] sensorConfigs { get; set; }

        /// <summary>
        /// Saved as LaserConfiguration. It also forms the last segment of FocusOffsetRegKeyString.
        /// </summary>
        [XmlElement("LaserConfiguration")]
        public string LaserName { get; set; }

        [XmlElement("Laser")]
        public ConfigFileLaser.LaserType Laser { get; set; }

        /// <summary>
        /// String form of USBInitDelay as an XML duration. For example, a delay of 2 seconds is
        /// written as "PT2S". The property is hidden from designers and IntelliSense.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement("USBInitDelay", DataType = "duration", ElementName = "USBInitDelay")]
        public string usbInitDelayString
        {
            get
            {
                // Formatting falls back to a zero duration if conversion throws, so writing the
                // file does not fail because of this element.
                try
                {
                    return XmlConvert.ToString(USBInitDelay);
                }
                catch
                {
                    return XmlConvert.ToString(TimeSpan.Zero);
                }
            }
            set
            {
                try
                {
                    // An empty, missing or unparseable duration leaves USBInitDelay at
                    // TimeSpan.Zero instead of throwing while the file loads. For example,
                    // "PT0.5S" gives 500 ms.
                    USBInitDelay = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
                }
                catch
                {
                    USBInitDelay = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Backing store for adminModeStr. It keeps the exact text read from the file so it can be
        /// written back unchanged.
        /// </summary>
        private string _adminModeStr;

        /// <summary>
        /// Optional per-feature override. When blank, HasNanoTA falls back to a default chosen by
        /// Controller.
        /// </summary>
        [XmlElement("NanoTA")]
        public string enableNanoTAStr;
        /// <summary>
        /// The same pattern holds for each feature string below: an element that is blank or only
        /// whitespace is neither written nor treated as set.
        /// </summary>
        [XmlIgnore]
        public bool enableNanoTAStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableNanoTAStr); }
        }

        [XmlElement("Sweep")]
        public string enableSweepStr;
        [XmlIgnore]
        public bool enableSweepStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableSweepStr); }
        }

        [XmlElement("Force")]
        public string enableForceStr;
        [XmlIgnore]
        public bool enableForceStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableForceStr); }
        }

        [XmlElement("NuDMA")]
        public string enableNuDMAStr;
        [XmlIgnore]
        public bool enableNuDMAStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableNuDMAStr); }
        }

        [XmlElement("LCR")]
        public string enableLCRStr;
        [XmlIgnore]
        public bool enableLCRStrSpecified
        {
            get {  return !string.IsNullOrWhiteSpace(enableLCRStr); }
        }

        [XmlElement("AFM-IR")]
        public string enableAFMIRStr;
        [XmlIgnore]
        public bool enableAFMIRStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableAFMIRStr); }
        }

        [XmlElement("s-SNOM")]
        public string enableSNOMStr;
        [XmlIgnore]
        public bool enableSNOMStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableSNOMStr); }
        }

        /// <summary>
        /// Starts as "false" instead of null, so its Specified property is true and a new file gets
        /// a BroadbandAFMFTIR element.
        /// </summary>
        [XmlElement("BroadbandAFMFTIR")]
        public string enableBroadbandFTIRStr = "false";
        [XmlIgnore]
        public bool enableBroadbandFTIRStrSpecified
        {
            get { return !string.IsNullOrWhiteSpace(enableBroadbandFTIRStr); }
        }

        // convenience
        public bool HasMotorStage
        {
            // Derived only from System: true for the listed systems and false for everything else,
            // including NANOTA2.
            get
            {
                switch (System)
                {
                    case SystemConfig.VESTA:
                    case SystemConfig.NANOIR:
                    case SystemConfig.AFMPLUS:
                    case SystemConfig.Mirage:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same list as HasMotorStage except VESTA, which has a motor stage but no scan stage here.
        /// </summary>
        public bool HasScanStage
        {
            get
            {
                switch (System)
                {
                    case SystemConfig.NANOIR:
                    case SystemConfig.AFMPLUS:
                    case SystemConfig.Mirage:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                        return true;
                }
                return false;
            }
        }
        /// <summary>Indicates whether or not this system has a Z-Piezo connected to its scan stage's Z-axis driver.</summary>
        /// <remarks>Note: for the time being, this is not specified in the configuration file.</remarks>
        public bool HasZPiezo
        {
            // NANOTA2 and Mirage are false, the named IR and AFM systems are true, and any other
            // value falls through to false.
            get
            {
                switch (System)
                {
                    case SystemConfig.NANOTA2:
                    case SystemConfig.Mirage:
                        return false;
                    case SystemConfig.VESTA:
                    case SystemConfig.NANOIR:
                    case SystemConfig.AFMPLUS:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// True only for the systems that have an IR laser in this list. NANOTA2, VESTA, AFMPLUS
        /// and any unlisted value return false.
        /// </summary>
        public bool HasIRLaser
        {
            get
            {
                switch (System)
                {
                    case SystemConfig.NANOTA2:
                    case SystemConfig.VESTA:
                    case SystemConfig.AFMPLUS:
                        return false;

                    case SystemConfig.NANOIR:
                    case SystemConfig.Mirage:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// An explicit NanoTA string always wins. Otherwise the controller decides, and only TA6711
        /// or Compact enable it. For example, NANOTA2 with no NanoTA element maps to TA6711 and
        /// returns true.
        /// </summary>
        public bool HasNanoTA
        {
            get
            {
                if(enableNanoTAStrSpecified)
                {
                    return ParseEnable(enableNanoTAStr);
                }
                else
                {
                    // Controller never returns Compact, because its getter maps every System to
                    // TA6711 or IR6455.
                    switch(Controller)
                    {
                        case ControllerConfig.TA6711:
                        case ControllerConfig.Compact:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// With no Sweep element this follows the controller. For example, NANOIR2 maps to IR6455
        /// and gives true, while VESTA maps to TA6711 and gives false.
        /// </summary>
        public bool HasSweep
        {
            get
            {
                if(enableSweepStrSpecified)
                {
                    return ParseEnable(enableSweepStr);
                }
                else
                {
                    switch(Controller)
                    {
                        case ControllerConfig.IR6455:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// The same rule as HasSweep: an explicit Force string, otherwise true only on the IR6455
        /// controller.
        /// </summary>
        public bool HasForce
        {
            get
            {
                if (enableForceStrSpecified)
                {
                    return ParseEnable(enableForceStr);
                }
                else
                {
                    switch(Controller)
                    {
                        case ControllerConfig.IR6455:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// An explicit NuDMA string, otherwise true only on the IR6455 controller.
        /// </summary>
        public bool HasNuDMA
        {
            get
            {
                if (enableNuDMAStrSpecified)
                {
                    return ParseEnable(enableNuDMAStr);
                }
                else
                {
                    switch(Controller)
                    {
                        case ControllerConfig.IR6455:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// An explicit LCR string, otherwise true only on the IR6455 controller.
        /// </summary>
        public bool HasLCR
        {
            get
            {
                if (enableLCRStrSpecified)
                {
                    return ParseEnable(enableLCRStr);
                }
                else
                {
                    switch (Controller)
                    {
                        case ControllerConfig.IR6455:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Unlike the controller-based flags, the fallback here comes from System directly and
        /// matches the HasIRLaser list of systems.
        /// </summary>
        public bool HasAFMIR
        {
            get
            {
                if (enableAFMIRStrSpecified)
                {
                    return ParseEnable(enableAFMIRStr);
                }
                else
                {
                    switch(System)
                    {
                        case SystemConfig.NANOIR:
                        case SystemConfig.Mirage:
                        case SystemConfig.NANOIR2:
                        case SystemConfig.NANOIR2S:
                        case SystemConfig.NANOIR3:
                        case SystemConfig.NANOIR3S:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// With no s-SNOM element, only the NANOIR2S and NANOIR3S systems enable s-SNOM.
        /// </summary>
        public bool HasSNOM
        {
            get
            {
                if (enableSNOMStrSpecified)
                {
                    return ParseEnable(enableSNOMStr);
                }
                else
                {
                    switch (System)
                    {
                        case SystemConfig.NANOIR2S:
                        case SystemConfig.NANOIR3S:
                            return true;
                    }
                    return false;
                }
            }
        }
        /// <summary>
        /// Has no system or controller fallback. It is enabled only when the string is present and
        /// ParseEnable accepts it.
        /// </summary>
        public bool HasBroadbandFTIR
        {
            get { return enableBroadbandFTIRStrSpecified && ParseEnable(enableBroadbandFTIRStr); }
        }

        #region Digital IO Connections Properties
        /// <summary>
        /// Null and empty lists both mean no relays, so callers need not check for null themselves.
        /// </summary>
        public bool HasDigitalRelays
        {
            get
            {
                return DigitalRelay != null && DigitalRelay.Count > 0;
            }
        }
        public bool HasDigitalInputs
        {
            get
            {
                return DigitalInput != null && DigitalInput.Count > 0;
            }
        }
        /// <summary>
        /// The same null-or-empty rule as the digital lists, written with Any().
        /// </summary>
        public bool HasAnalogInputs
        {
            get { return AnalogInput != null && AnalogInput.Any(); }
        }
        #endregion
        #region Environmental Chamber Properties and Methods
        /// <summary>Indicates whether or not this system has the option of having an environmental chamber.</summary>
        public bool HasEnvironChamber
        {
            // Requires the EnvironChamber element and a non-blank Enabled value that ParseEnable
            // accepts. Because enableChamberStr defaults to "yes", an EnvironChamber element
            // without Enabled still goes to ParseEnable with "yes".
            get
            {
                return ECConfig != null && !string.IsNullOrWhiteSpace(ECConfig.enableChamberStr) && ParseEnable(ECConfig.enableChamberStr);
            }
        }
        /// <summary>Indicates whether or not this system has the environmental chamber.</summary>
        [XmlIgnore]
        public bool EnvChamberInstalled
        {
            // Short-circuits on HasEnvironChamber, so ECConfig is known to be non-null before
            // isInstalled is read.
            get { return HasEnvironChamber && ParseEnable(ECConfig.isInstalled); }
            set
            {
                // Setting the installed state is only allowed when the chamber option exists.
                // Otherwise ECConfig could be null and the value would have nowhere to go.
                if(!HasEnvironChamber)
                {
                    throw new Exception("Cannot specify environmental chamber state on a system that has no such hardware.");
                }
                // Stored as the strings "yes" and "no", which the getter later passes back through
                // ParseEnable.
                ECConfig.isInstalled = value ? "yes" : "no";
            }
        }
        #endregion
        #region Convenience methods for sample registration
        /// <summary>
        /// Null config means no sample registration. Otherwise it is whatever the config's
        /// IsEnabled reports.
        /// </summary>
        public bool HasSampleRegistration
        {
            get { return SampleRegConfig != null && SampleRegConfig.IsEnabled; }
        }
        #endregion
        #region Controller Properties
        /// <summary>
        /// Derived from System on every read and not serialized. Only the two NanoTA-class systems
        /// use TA6711.
        /// </summary>
        public ControllerConfig Controller
        {
            get
            {
                switch (System)
                {
                    case SystemConfig.NANOTA2:
                    case SystemConfig.VESTA:
                        return ControllerConfig.TA6711;
                    case SystemConfig.NANOIR:
                    case SystemConfig.AFMPLUS:
                    case SystemConfig.Mirage:
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                    // The default label shares this branch, so any System value not listed above,
                    // including the fallback from an unmatched SystemAsString, resolves to IR6455.
                    default:
                        return ControllerConfig.IR6455;
                }
            }
        }
        #endregion
        #region IR Laser Properties
        /// <summary>Defines a string unique to this application, config type, and system for registry access.</summary>
        public string FocusOffsetRegKeyString
        {
            get
            {
                // Builds a path of four backslash-separated segments. For example, System NANOIR2
                // with no LaserName gives "<RegKeyString>\NanoIRSoftOffsets\NANOIR2\default".
                return string.Format
                    (
                     "{0}\\{1}\\{2}\\{3}",
                     AnalysisStudio.Program.RegKeyString, "NanoIRSoftOffsets",
                     System.ToString(),
                     (LaserName ?? "default")
                    );
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Connection settings for the Zurich lock-in: host, port, trigger groups and the
    /// reference-lock test flag. All are read from the ZurichLockin element.
    /// </summary>
    public class ZurichConnection
    {
        #region Subclasses
        /// <summary>
        /// One trigger setting. The trigger input and edge are kept as text and parsed through the
        /// shared ConfigFile parsers each time they are read.
        /// </summary>
        public class GroupSettings
        {
            [XmlElement("Trigger")]
            public string strTrigIn;
            [XmlIgnore]
            public TriggerIn TrigIn { get { return ConfigFile<ConfigFileHardware>.ParseTrigger(strTrigIn); } }
            [XmlElement("TriggerEdge")]
            public string strTrigEdge;
            [XmlIgnore]
            public TTLEdge TrigEdge { get { return ConfigFile<ConfigFileHardware>.ParseEdge(strTrigEdge); } }
        };
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor for XmlSerializer. The field initializers supply
        /// localhost:8005 and the "trig0"/"rising" triggers.
        /// </summary>
        public ZurichConnection() { }
        #endregion

        #region Public Variables
        [XmlElement("Hostname")]
        public string Hostname = "localhost";
        [XmlElement("Port")]
        public ushort Port = 8005;
        #endregion

        #region Public Properties
        /// <summary>
        /// Replaced wholesale when the XML has a DefaultSync element, so a partial element can
        /// leave either string null. Read it through SafeDefaultTrigger to get blanks filled in.
        /// </summary>
        [XmlElement("DefaultSync")]
        public GroupSettings defaultTrigger = new GroupSettings { strTrigIn = "trig0", strTrigEdge = "rising" };
        [XmlIgnore]
        public GroupSettings SafeDefaultTrigger
        {
            get
            {
                // When defaultTrigger exists, blank fields are filled in place on the stored
                // object, so later reads of defaultTrigger see them too. When it is null, each
                // call returns a new object that is not stored.
                var G = defaultTrigger ?? new GroupSettings();
                if(string.IsNullOrWhiteSpace(G.strTrigIn)) { G.strTrigIn = "trig0"; }
                if(string.IsNullOrWhiteSpace(G.strTrigEdge)) { G.strTrigEdge = "rising"; }
                return G;
            }
        }

        [XmlElement("ImagingSync")]
        public GroupSettings imagingTrigger = new GroupSettings { strTrigIn = "trig0", strTrigEdge = "rising" };
        [XmlIgnore]
        public GroupSettings SafeImagingTrigger
        {
            get
            {
                // Same fill-in rule as SafeDefaultTrigger, applied to the imaging trigger group.
                var G = imagingTrigger ?? new GroupSettings();
                if(string.IsNullOrWhiteSpace(G.strTrigIn)) { G.strTrigIn = "trig0"; }
                if(string.IsNullOrWhiteSpace(G.strTrigEdge)) { G.strTrigEdge = "rising"; }
                return G;
            }
        }

        [XmlElement("TestRefLock")]
        public string strTestRefLock = string.Empty;
        /// <summary>
        /// Missing or blank text counts as enabled. Only a value that ParseEnable rejects turns the
        /// reference-lock test off.
        /// </summary>
        [XmlIgnore]
        public bool TestRefLock
        {
            get
            {
                if(string.IsNullOrWhiteSpace(strTestRefLock))
                {
                    return true;
                }
                else
                {
                    return ConfigFile<ConfigFileHardware>.ParseEnable(strTestRefLock);
                }
            }
        }
        #endregion
    };
    /// <summary>
    /// Describes the optional environmental chamber: its enable and installed flags, sample stage
    /// axis limits, and the paths of the focus and mirror tables.
    /// </summary>
    public class EnvironChamberConfig
    {
        /// <summary>
        /// Limits for one stage axis. The values are strings with units that are converted to
        /// micrometres on read.
        /// </summary>
        public class AxisInfo
        {
            #region Public Variables
            [XmlElement("Minimum")]
            public string rangeMinStr = string.Empty;
            [XmlElement("Maximum")]
            public string rangeMaxStr = string.Empty;
            [XmlElement("Offset")]
            public string rangeOffsetStr = string.Empty;
            [XmlElement("LoadPosition")]
            public string loadPosStr = string.Empty;
            #endregion

            #region Public Properties
            [XmlIgnore]
            public double RangeMinUm
            {
                get { return AsMicrons(rangeMinStr); }
            }
            [XmlIgnore]
            public double RangeMaxUm
            {
                get { return AsMicrons(rangeMaxStr); }
            }
            [XmlIgnore]
            public double RangeOffsetUm
            {
                get { return AsMicrons(rangeOffsetStr); }
            }

            /// <summary>
            /// True whenever the LoadPosition text is non-blank, even if it later parses to a
            /// position that gets clamped.
            /// </summary>
            [XmlIgnore]
            public bool HasLoadPos
            {
                get { return !string.IsNullOrWhiteSpace(loadPosStr); }
            }
            /// <summary>
            /// Clamps the load position into the axis range whichever way round Minimum and Maximum
            /// were written. For example, Minimum 100 um, Maximum -50 um and load 200 um give a
            /// range of -50 to 100 and a result of 100. A blank load parses as 0 and is clamped
            /// too.
            /// </summary>
            [XmlIgnore]
            public double LoadPosUm
            {
                get
                {
                    double min = Math.Min(RangeMinUm, RangeMaxUm);
                    double max = Math.Max(RangeMinUm, RangeMaxUm);
                    double val = AsMicrons(loadPosStr);
                    return Math.Min(max, Math.Max(min, val));
                }
            }
            #endregion

            /// <summary>
            /// Blank text yields 0.0. Otherwise the text replaces the value of a DataValue first
            /// created as "0 um" and is read back in micro units.
            /// </summary>
            private double AsMicrons(string input)
            {
                if(string.IsNullOrWhiteSpace(input)) { return 0.0; }
                var val = new DataValue("0 um");
                val.String = input;
                return val.ConvertValue(Prefix.Micro);
            }
        };

        /// <summary>
        /// The X, Y and Z axis limits of the chamber sample stage. Any axis is null when its
        /// element is missing.
        /// </summary>
        public class StageInfo
        {
            #region Public Variables
            [XmlElement("X")]
            public AxisInfo x;
            [XmlElement("Y")]
            public AxisInfo y;
            [XmlElement("Z")]
            public AxisInfo z;
            #endregion
        };

        #region Constructors
        public EnvironChamberConfig() { }
        #endregion

        // Chamber configuration save
        [XmlElement("SampleStage")]
        public StageInfo sampleStage;
        /// <summary>
        /// Defaults to "yes", so a chamber element without Enabled still goes through ParseEnable
        /// with that value.
        /// </summary>
        [XmlElement("Enabled")]
        public string enableChamberStr = "yes";
        /// <summary>
        /// Written back by EnvChamberInstalled as "yes" or "no".
        /// </summary>
        [XmlElement("Installed")]
        public string isInstalled = "no";
        [XmlElement("FocusTable")]
        public string focusTablePath = string.Empty;
        [XmlElement("MirrorTable")]
        public string mirrorTablePath = string.Empty;
    };

    /// <summary>
    /// Pins the XML type name so this class's serialized name does not depend on the CLR name it
    /// shares with Lorvovia.Stage.SerialPortConfig.
    /// </summary>
    [XmlType(TypeName = "Config.SerialPortConfig")]
    public class SerialPortConfig : ICloneable, IEquatable<SerialPortConfig>
    {
        public string Port = "COM1";
        public int Baud = 9600;
        public int DataBits = 8;
        public Parity Parity;
        public StopBits StopBits = StopBits.One;
        public Handshake Handshake;

        /// <summary>
        /// Field initializers give COM1, 9600 baud, 8 data bits and one stop bit. Parity and
        /// Handshake take their enums' zero values.
        /// </summary>
        public SerialPortConfig()
        {
        }
        /// <summary>
        /// Copy constructor. Clone uses it, so a clone gets the same six field values as a new
        /// object.
        /// </summary>
        public SerialPortConfig(SerialPortConfig obj)
        {
            Copy(obj);
        }
        /// <summary>
        /// Converts the stage library's serial config field by field, so the two types must keep
        /// the same six settings.
        /// </summary>
        public SerialPortConfig(Lorvovia.Stage.SerialPortConfig other)
        {
            Port = other.Port;
            Baud = other.Baud;
            DataBits = other.DataBits;
            Parity = other.Parity;
            StopBits = other.StopBits;
            Handshake = other.Handshake;
        }

        /// <summary>
        /// Copies every setting onto an existing SerialPort. A failure in any setter is rethrown as
        /// one general exception with the original as the inner exception. SerialPort throws, for
        /// example, when PortName is changed while the port is open.
        /// </summary>
        public void ConfigureSerialPort(SerialPort port)
        {
            try
            {
                port.PortName = Port;
                port.BaudRate = Baud;
                port.DataBits = DataBits;
                port.Parity = Parity;
                port.StopBits = StopBits;
                port.Handshake = Handshake;
            }
            catch(Exception exc)
            {
                throw new Exception("Unable to set serial port parameters.", exc);
            }
        }

        /// <summary>
        /// Overwrites all six fields from other. A null other throws NullReferenceException.
        /// </summary>
        public void Copy(SerialPortConfig other)
        {
            Port = other.Port;
            Baud = other.Baud;
            DataBits = other.DataBits;
            Parity = other.Parity;
            StopBits = other.StopBits;
            Handshake = other.Handshake;
        }
        public object Clone()
        {
            return new SerialPortConfig(this);
        }
        /// <summary>
        /// Port names are compared after trimming and ignoring case, and a null port counts as
        /// empty, so " com3" equals "COM3". The other five fields must match exactly.
        /// </summary>
        public bool Equals(SerialPortConfig other)
        {
            if(other == null) { return false; }
            if(ReferenceEquals(this, other)) { return true; }

            return
                string.Equals((Port ?? string.Empty).Trim(), (other.Port ?? string.Empty).Trim(), StringComparison.InvariantCultureIgnoreCase) &&
                Baud.Equals(other.Baud) && DataBits.Equals(other.DataBits) &&
                Parity.Equals(other.Parity) && StopBits.Equals(other.StopBits) && Handshake.Equals(other.Handshake);
        }

        /// <summary>
        /// Any object that is not a SerialPortConfig becomes null through "as" and compares
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as SerialPortConfig);
        }
        public override int GetHashCode()
        {
            // FNV-1a constants: the 32-bit offset basis is reinterpreted as a signed int under
            // unchecked.
            const int FNV_offset_basis = unchecked((int)2166136261);
            const int FNV_prime = 16777619;
            unchecked
            {
                // Mixes each field's hash with multiply-then-XOR under unchecked overflow. The
                // port hash uses the same trim and case-insensitive rules as Equals, so configs
                // that compare equal also hash equally.
                return (((((((((FNV_offset_basis *
                    FNV_prime) ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode((Port ?? string.Empty).Trim())) *
                    FNV_prime) ^ Baud.GetHashCode()) *
                    FNV_prime) ^ DataBits.GetHashCode()) *
                    FNV_prime) ^ Parity.GetHashCode()) *
                    FNV_prime ^ StopBits.GetHashCode()) *
                    FNV_prime ^ Handshake.GetHashCode();
            }
        }
        /// <summary>
        /// Gives, for example, "COM3, 921600, 8, None, One, RequestToSend". A null port prints as
        /// "&lt;null&gt;".
        /// </summary>
        public override string ToString()
        {
            return string.Join(", ", Port ?? "<null>", Baud, DataBits, Parity, StopBits, Handshake);
        }
    }

    /// <summary>
    /// One digital relay mapping: its device identifier, the function it serves, how it is driven,
    /// and whether its logic is inverted.
    /// </summary>
    public class DigitalRelayConfig
    {
        public string identifier = "";
        public DigitalRelayFunction function;
        public DigitalRelayDrive drive;
        public bool invert;
    }
    /// <summary>
    /// One digital input mapping: its identifier, its function, where it is read from, and an
    /// optional inversion.
    /// </summary>
    public class DigitalInputConfig
    {
        public string identifier = "";
        public DigitalInputFunction function;
        public DigitalInputSource source;
        public bool invert;
    }
    /// <summary>
    /// One analog input channel: its hardware source and voltage range, plus display metadata such
    /// as name, units, colour, scale and offset.
    /// </summary>
    public class AnalogInputConfig
    {
        public string identifier = "";
        public AnalogInputSource source;
        public double minVolts = -10.0;
        public double maxVolts = +10.0;
        public double Offset;
        public int Averages;
        public string Name = "";
        public string Units = "";
        public string Color = "Black";
        public int SignificantDigits = 2;
        public double Scale = 1.0;
        /// <summary>
        /// Averages is written to XML only when positive. Zero, the default, leaves the element
        /// out.
        /// </summary>
        [XmlIgnore]
        public bool AveragesSpecified { get { return Averages > 0; } }
        public Lorvovia.DAQmx.AnalogInput.TerminalConfiguration DAQmxTermConfig = Lorvovia.DAQmx.AnalogInput.TerminalConfiguration.Differential;
        /// <summary>
        /// The terminal configuration is saved only for DAQmx sources, where it defaults to
        /// Differential.
        /// </summary>
        [XmlIgnore]
        public bool DAQmxTermConfigSpecified { get { return AnalogInputSource.DAQmx == source; } }

        /// <summary>
        /// A channel counts as usable only with a real source and a non-blank identifier.
        /// </summary>
        [XmlIgnore]
        public bool IsEnabled
        {
            get
            {
                return source != AnalogInputSource.None && !string.IsNullOrWhiteSpace(identifier);
            }
        }

        /// <summary>
        /// Display text falls back from Name to identifier to the source enum name, skipping any
        /// that are blank.
        /// </summary>
        public override string ToString()
        {
            return !string.IsNullOrWhiteSpace(Name) ? Name :
                !string.IsNullOrWhiteSpace(identifier) ? identifier :
                source.ToString();
        }
    }
    /// <summary>
    /// XmlInclude registers the three concrete sensor config types, so the serializer can read and
    /// write them through this abstract base in the Sensors array.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof (IR328RHTSensor.IR328RHTConfig))]
    [XmlInclude(typeof (IR328FDO2Sensor.IR328FDO2Config))]
    [XmlInclude(typeof (SensirionUSBRHTSensor.SensirionRHTConfig))]
    public abstract class SensorConfig
    {
        /// <summary>
        /// The physical quantities a sensor channel can report. ParseSignal maps configuration text
        /// onto them.
        /// </summary>
        public enum Signal
        {
            Temperature,
            Humidity
        }

        [XmlElement("enabled")]
        public string strEnabled;
        [XmlIgnore]
        public bool IsEnabled
        {
            get
            {
                if (string.IsNullOrWhiteSpace(strEnabled)) { return true; } // enabled by default
                else { return ConfigFile<ConfigFileHardware>.ParseEnable(strEnabled); }
            }
        }

        [XmlElement("name")]
        public string Name;

        [XmlElement("units")]
        public string strUnits;
        /// <summary>
        /// Builds a new DataUnit on every read. A missing units element gives an empty unit string
        /// instead of null.
        /// </summary>
        [XmlIgnore]
        public DataUnit Units { get { return new DataUnit(strUnits ?? string.Empty); } }

        [XmlElement("color")]
        public string strColor;
        /// <summary>
        /// A null color string is treated as "Black" before it reaches the shared colour parser.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color Color { get { return Lorvovia.Data.DataChannel.ColorFromString(strColor ?? "Black"); } }

        [XmlElement("offset")]
        public double Offset;

        [XmlElement("significantDigits")]
        public int SignificantDigits = 2;

        [XmlElement("scale")]
        public double Scale = 1.0;

        /// <summary>
        /// Matches the lower-cased text against fixed spellings. For example, "RH" gives Humidity
        /// and "T" gives Temperature. Blank text throws ArgumentNullException, and any other
        /// spelling, such as "temp.", throws ArgumentOutOfRangeException.
        /// </summary>
        protected static Signal ParseSignal(string strSignal)
        {
            if (string.IsNullOrWhiteSpace(strSignal))
            {
                throw new ArgumentNullException("Signal", "No input signal provided.");
            }
            var strTempVariants = new[]
            {"temp", "temperature", "t"};
            var strHumidVariants = new[]
            {
                "humidity", "humid", "hum", "relhum", "relhumidity", "relativehumidity",
                "relativehum", "rh"
            };

            var sl = strSignal.ToLower();
            if (strTempVariants.Contains(sl))
            {
                return Signal.Temperature;
            }
            if (strHumidVariants.Contains(sl))
            {
                return Signal.Humidity;
            }
            throw new ArgumentOutOfRangeException("Signal", strSignal,
                "Unable to interpret specified string.  Try 'temperature' or 'humidity'.");
        }

        /// <summary>
        /// Uses the configured name, or a placeholder when the name element was missing.
        /// </summary>
        public override string ToString()
        {
            return Name ?? "<Sensor?>";
        }
    };
}
