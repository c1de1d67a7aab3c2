using System.Xml.Serialization;

namespace Lorvovia.Config
{
    /// <summary>
    /// Configuration file for external application builds
    /// </summary>
    public class ConfigFileAppSettings : ConfigFile<ConfigFileAppSettings>
    {
        private static string m_fileName = "AppSettings.config";

        // Feature gating
        [XmlElement("UseLegacyIRDocument")]
        public bool UseLegacyIRDocument { get; set; } = true;

        public ConfigFileAppSettings()
        {

        }

        public override string GetFilename() { return m_fileName; }

        /// <summary>
        /// Unlike UseLegacyIRDocument, this has no initializer, so it reads false when the element
        /// is missing from the file.
        /// </summary>
        [XmlElement("UseLegacyCantileverTune")]
        public bool UseLegacyCantileverTune { get; set; }

        /// <summary>
        /// To run the software without hardware attached
        /// </summary>
        [XmlElement("IgnoreHardware")]
        public bool IgnoreHardware { get; set; }
    }
}
