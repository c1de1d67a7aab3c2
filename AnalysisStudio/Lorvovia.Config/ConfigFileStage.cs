/*
 * Holds the stage configuration (three main axes, optional head axes and optical focus, piezo, sum
 * check and position logging) and stores it as XML. Deserialize reads the file or starts from
 * defaults, then records the path. It next runs Validate, which reads each axis's Hardware
 * property, so any exception from that getter stops the load before anything is written. It then
 * writes the config back to the same file, and the parameterless Serialize later reuses the stored
 * path. Enable flags are kept as strings and turned into bools through ParseEnable, with blank
 * meaning false. The AxisConfigHardware subclasses carry per-controller motion settings.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.IO;
using System.Windows.Forms;
using Lorvovia.Stage;

namespace Lorvovia.Config
{
    public class ConfigFileStage
    {
        /// <summary>
        /// X, Y, Z, sum check and piezo start non-null, and XmlSerializer runs these initializers,
        /// so a file that lacks those elements still yields objects. HeadX, HeadY and OpticalFocus
        /// stay null unless present.
        /// </summary>
        private AxisConfig m_axisX = new AxisConfig();
        private AxisConfig m_axisY = new AxisConfig();
        private AxisConfig m_axisZ = new AxisConfig();
        private SumCheckConfig m_sumCheck = new SumCheckConfig();
        private PiezoConfig m_piezo = new PiezoConfig();
        
        /// <summary>
        /// Private, so it is not written to XML. In this class only Deserialize sets it, so the
        /// parameterless Serialize throws on an instance made with new.
        /// </summary>
        private string m_filename = string.Empty;

        public ConfigFileStage()
        {
            // Created here so positionLogging is non-null even when the file has no
            // PositionLogging element.
            this.positionLogging = new PositionLogConfig();
        }
        
        public void Serialize()
        {
            if (string.IsNullOrWhiteSpace(m_filename)) throw new Exception("File path not specified.");
            Serialize(m_filename);
        }
        
        public void Serialize(string filename)
        {
            using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (var streamWriter = new StreamWriter(fileStream, Encoding.Unicode))
            {
                // A new XmlSerializer is built on each call, with no extra known types passed in.
                XmlSerializer xs = new XmlSerializer(this.GetType());
                xs.Serialize(streamWriter, this);
            }
        }

        public static ConfigFileStage Deserialize(string filename)
        {
            ConfigFileStage stageConfig = null;

            //Check to see if config file exists
            if (File.Exists(filename))
            {
                //Read config XML
                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(ConfigFileStage));
                    stageConfig = (ConfigFileStage)xs.Deserialize(fileStream);
                }
            }
            else
            {
                //No config file exists, load a new one with defaults
                stageConfig = new ConfigFileStage();
            }

            if (stageConfig != null)
            {
                // The path is set before Validate and Serialize so that a later parameterless
                // Serialize writes to the same file.
                stageConfig.m_filename = filename;
                // If Validate throws, the file is not rewritten and no config is returned.
                Validate(stageConfig);
                // Rewriting adds any elements the file lacked, filled with their default values.
                stageConfig.Serialize(filename);
            }

            return stageConfig;
        }

        [XmlElement("DefeatAutoInitialize")]
        public string strDefeatAutoInit { get; set; }

        [XmlIgnore()]
        public bool DefeatAutoInit
        {
            get
            {
                // Blank or missing text gives false without calling ParseEnable; any other text
                // follows ParseEnable's rules.
                if (string.IsNullOrWhiteSpace(this.strDefeatAutoInit)) return false;
                return ConfigFile<ConfigFileHardware>.ParseEnable(this.strDefeatAutoInit);
            }
        }

        [XmlElement("PositionLogging")]
        public PositionLogConfig positionLogging { get; set; }

        [XmlElement("Logging")]
        public string strLogfileEnable { get; set; }

        [XmlIgnore()]
        public bool LogfileEnable
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.strLogfileEnable)) return false;
                return ConfigFile<ConfigFileHardware>.ParseEnable(this.strLogfileEnable);
            }
        }
         
        [XmlElement("X")]
        public AxisConfig X
        {
            get { return m_axisX; }
            set { m_axisX = value; }
        }

        [XmlElement("Y")]
        public AxisConfig Y
        {
            get { return m_axisY; }
            set { m_axisY = value; }
        }

        [XmlElement("Z")]
        public AxisConfig Z
        {
            get { return m_axisZ; }
            set { m_axisZ = value; }
        }

        [XmlElement("Piezo")]
        public PiezoConfig Piezo
        {
            get { return m_piezo; }
            set { m_piezo = value; }
        }               

        [XmlElement("SumCheck")]
        public SumCheckConfig SumCheck
        {
            get { return m_sumCheck; }
            set { m_sumCheck = value; }
        }

        [XmlElement("HeadX")]
        public AxisConfig HeadX { get; set; }

        [XmlElement("HeadY")]
        public AxisConfig HeadY { get; set; }

        [XmlElement("OpticalFocus")]
        public OpticalFocusConfig OpticalFocus { get; set; }

        [XmlIgnore()]
        public bool HasHeadX
        {
            // Head axes are optional: false when the element is absent (null) or the axis is
            // disabled.
            get { return this.HeadX != null && this.HeadX.IsEnabled; }
        }

        [XmlIgnore()]
        public bool HasHeadY
        {
            get { return this.HeadY != null && this.HeadY.IsEnabled; }
        }

        [XmlIgnore()]
        public bool HasOpticalFocus
        {
            get { return this.OpticalFocus != null && this.OpticalFocus.IsEnabled; }
        }

        /// <summary>
        /// Reads each Hardware property only for its side effect and discards the value. X, Y and Z
        /// are read unconditionally, HeadX and HeadY only when present, and OpticalFocus is not
        /// read.
        /// </summary>
        private static void Validate(ConfigFileStage cfg)
        {
            //Check for bad configuration
            var x = cfg.X.Hardware;
            var y = cfg.Y.Hardware;
            var z = cfg.Z.Hardware;
            if(cfg.HeadX != null) { var headX = cfg.HeadX.Hardware; } //Exception is thrown in the property if the hardware type is sub-par.
            if(cfg.HeadY != null) { var headY = cfg.HeadY.Hardware; } //Exception is thrown in the property if the hardware type is sub-par.
        }
    }

    /// <summary>
    /// Public fields are serialized as the enable and filePath elements, with defaults "false" and
    /// "StagePositionLog.txt".
    /// </summary>
    public class PositionLogConfig
    {
        [XmlElement("enable")]
        public string strEnable = "false";

        [XmlElement("filePath")]
        public string strPath = "StagePositionLog.txt";

        /// <summary>
        /// True only when strEnable is non-blank and ParseEnable accepts it.
        /// </summary>
        [XmlIgnore()]
        public bool IsEnabled { get { return !string.IsNullOrWhiteSpace(strEnable) && ConfigFile<ConfigFileActuators>.ParseEnable(strEnable); } }

        [XmlIgnore()]
        public string SafePath
        {
            get
            {
                // A blank path falls back to the default name. A rooted path is returned
                // unchanged, and a relative one such as "log.txt" is combined with
                // Program.ConfigurationFolder.
                var path = (string.IsNullOrWhiteSpace(strPath) ? "StagePositionLog.txt" : strPath);
                if (Path.IsPathRooted(path)) return path;
                return Path.Combine(AnalysisStudio.Program.ConfigurationFolder, path);
            }
        }
    }

    /// <summary>
    /// Common base for hardware-specific axis settings; adds nothing to StageAxis.Configuration.
    /// </summary>
    public class AxisConfigHardware : StageAxis.Configuration
    {
    }

    public class AxisConfigAllMotion : AxisConfigHardware
    {
        /// <summary>
        /// When null, GetConnectionToken uses the StagePort from the hardware config instead.
        /// </summary>
        [XmlElement("serial")]
        public SerialPortConfig portConfig;
        public string SpecialCommand = null;    // Empty string or null means no special command
        /// <summary>
        /// Field values below are the defaults kept when the XML omits the element.
        /// </summary>
        public int HomeDirection = 1;
        public int HomePolarity = 1;
        public double MicrostepsPerStep = 256;
        public double UmPerStep = 0.63488;
        public double Velocity = 500;
        public double Acceleration = 5E+3;
        public double MoveCurrent = 30;
        public double HoldCurrent = 5;
        public double EngageHoldCurrent = 30;

        public override string GetConnectionToken()
        {
            // Appends the upper-cased port name to the base token. For example, port "com3" adds
            // "COM3", so two axes on the same port get the same suffix whatever the case in the
            // file.
            return base.GetConnectionToken() + (this.portConfig ?? ConfigFile<ConfigFileHardware>.Config.StagePort).Port.ToUpper();
        }
    }

    /// <summary>
    /// Same motion settings as the AllMotion class but with no serial port, HomeDirection
    /// defaulting to 0, an added AntiBacklash, and no GetConnectionToken override.
    /// </summary>
    public class AxisConfigIR6455 : AxisConfigHardware
    {
        public int HomeDirection = 0;
        public string SpecialCommand = null; // Empty string or null means no special command
        public int HomePolarity = 1;
        public double MicrostepsPerStep = 256;
        public double UmPerStep = 0.63488;
        public double Velocity = 500;
        public double Acceleration = 5E+3;
        public double MoveCurrent = 30;
        public double HoldCurrent = 5;
        public double EngageHoldCurrent = 30;
        public double AntiBacklash = 0;
    }

    /// <summary>
    /// Adds no settings beyond the shared base.
    /// </summary>
    public class AxisConfigNanoscope : AxisConfigHardware
    {
    }
}
