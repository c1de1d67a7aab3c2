/*
 * Stores the AFM automation settings as an XML document. XmlSerializer writes this class and its
 * three nested setting groups, turning public fields and XmlElement-marked properties into
 * elements. Deserialize is the entry point: it reads the named file if it exists or starts from
 * defaults. It then writes the result straight back through Serialize, so the file on disk always
 * ends up in the current shape, with defaults filled in for any elements it lacked.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Lorvovia.Config
{
    public class ConfigFileAFMAutomation
    {
        public ConfigFileAFMAutomation()
        {
        }

        /// <summary>
        /// Overwrites any existing file because of FileMode.Create, and writes UTF-16 text because
        /// the StreamWriter uses Encoding.Unicode.
        /// </summary>
        public void Serialize(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            using (var serfile = new StreamWriter(stream, Encoding.Unicode))
            {
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(serfile, this);
            }
        }

        /// <summary>
        /// Read errors from XmlSerializer are not caught here and reach the caller; on success the
        /// file is rewritten even when nothing changed.
        /// </summary>
        public static ConfigFileAFMAutomation Deserialize(string filename)
        {
            ConfigFileAFMAutomation config = null;

            if (File.Exists(filename))
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    var serializer = new XmlSerializer(typeof(ConfigFileAFMAutomation));
                    config = (ConfigFileAFMAutomation)serializer.Deserialize(stream);
                }
            }
            else
            {
                config = new ConfigFileAFMAutomation();
            }

            if (config != null)
                config.Serialize(filename);

            return config;
        }

        /// <summary>
        /// This name is stored inside the file, but Deserialize and Serialize use the filename
        /// argument they are given, not this value.
        /// </summary>
        [XmlElement("FileName")]
        public string FileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        } string m_fileName = "AFM.config";

        [XmlElement("System")]
        public AFMSystem System
        {
            get { return m_system; }
            set { m_system = value; }
        } AFMSystem m_system = new AFMSystem();

        [XmlElement("NanoTA")]
        public AFMAutomationNanoTA NanoTA
        {
            get { return m_autoNanoTA; }
            set { m_autoNanoTA = value; }
        } AFMAutomationNanoTA m_autoNanoTA = new AFMAutomationNanoTA();

        [XmlElement("ImageMapping")]
        public AFMAutomationImageMapping ImageMapping
        {
            get { return m_autoImageMapping; }
            set { m_autoImageMapping = value; }
        } AFMAutomationImageMapping m_autoImageMapping = new AFMAutomationImageMapping();

        [XmlElement("AutomationEnabled")]
        public bool AutomationEnabled
        {
            get { return m_automationEnabled; }
            set { m_automationEnabled = value; }
        } bool m_automationEnabled;

        /// <summary>
        /// Has no default, so it stays null and XmlSerializer omits the element until something
        /// assigns it.
        /// </summary>
        [XmlElement("ACFeedbackInput")]
        public string ACFeedbackInput { get; set; }
    }

    public class AFMSystem
    {
        public string Manufacturer = "Veeco";
        public string AFM = "Nanoscope family";
        public string SoftwareVersion = "6.13x";
    }

    public class AFMAutomationNanoTA
    {
        public bool KeepFeedbackOn = false;
        public bool TappingSetpointUseMetric = false;
        public int TappingSetpointInputFormat = 0;
        public double TappingSetpoint = 0.1;
        public double TappingMetricSetpoint = 1e-7;
    }

    public class AFMAutomationImageMapping
    {
        public bool XYZPiezo = false;
        public bool XYZStage = false;
        public int XPiezoPolarity = 1;
        public int YPiezoPolarity = 1;
        public int ScanAnglePolarity = 1;
    }
}
