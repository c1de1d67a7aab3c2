using System.Xml.Serialization;
using AnalysisStudio.NanoIR;
using Lorvovia.Interferometers;
using Lorvovia.Interferometers.InterferometerSimulator;

namespace Lorvovia.Config
{
    /// <summary>
    /// Configuration definition for the Broadband NF-IR XML file
    /// </summary>
    public class ConfigFileBroadbandFTIR : ConfigFile<ConfigFileBroadbandFTIR>
    {
        /// <summary>
        /// The interferometer configuration
        /// </summary>
        [XmlElement("Interferometer")]
        public ConfigInterferometer Interferometer { get; set; } = new Configuration();

        /// <summary>
        /// The control panel settings
        /// </summary>
        [XmlElement("ControlPanelParameters")]
        public ConfigBroadbandFTIRParams ControlPanelParameters { get; set; } = new ConfigBroadbandFTIRParams();

        /// <summary>
        /// XmlSerializer runs this constructor before reading the file. A file with an
        /// ActuatorDefaults element replaces this array, and a file without one keeps these
        /// presets.
        /// </summary>
        public ConfigFileBroadbandFTIR()
        {
            // Both flippers get identical settings, kept as the strings the XML holds.
            DefaultActuatorStates = new DefaultActuatorState[]
            {
                new DefaultActuatorState
                {
                    // The name is taken from the real-time actuator names so this entry refers to
                    // the same actuator the manager drives.
                    Name = AnalysisStudio.Actuators.ManagerRealTimeActuators.ActuatorNames.FTIRFlipper1,
                    strPosition = "1",
                    strExempt = "true",
                    strLaserOn = "1",
                    strLaserOff = "0"
                },
                new DefaultActuatorState
                {
                    Name = AnalysisStudio.Actuators.ManagerRealTimeActuators.ActuatorNames.FTIRFlipper2,
                    strPosition = "1",
                    strExempt = "true",
                    strLaserOn = "1",
                    strLaserOff = "0"
                }
            };
        }

        /// <summary>
        /// Returns only a file name, with no folder.
        /// </summary>
        public override string GetFilename()
        {
            return "BroadbandFTIR.config";
        }


        /// <summary>
        /// The optimize config associated with the broadband TA
        /// </summary>
        [XmlElement("Optimize")]
        public OptimizeConfig OptimizeConfig { get; set; }

        /// <summary>
        /// The default state of the actuators
        /// </summary>
        [XmlArray("ActuatorDefaults")]
        [XmlArrayItem("Actuator")]
        public DefaultActuatorState[] DefaultActuatorStates { get; set; }
    }

    /// <summary>
    /// The definition of Broadband NF-IR control panel parameters
    /// </summary>
    public class ConfigBroadbandFTIRParams
    {
        /// <summary>
        /// The resolution of the spectrum in data points per wavenumber in cm-1 to define the number of spectral data points.
        /// </summary>
        public double SpectrumResolution_Pt_Per_Wn { get; set; }

        /// <summary>
        /// The starting wavenumber in cm-1 to collect spectral data on.
        /// </summary>
        public double SpectrumStart_Wn { get; set; }

        /// <summary>
        /// The ending wavenumber in cm-1 to collect spectral data on.
        /// </summary>
        public double SpectrumEnd_Wn { get; set; }

        /// <summary>
        /// The number of images to average for each spectra
        /// </summary>
        public int NumberOfSpectra { get; set; }

        /// <summary>
        /// The number of averages done on the internal interferometer
        /// </summary>
        public int NumberOfAverages { get; set; }

        /// <summary>
        /// The fixed wavenumber laser if applicable in cm-1
        /// </summary>
        public double LaserWavenumber { get; set; }

        /// <summary>
        /// The fixed wavenumber laser if applicable in mW
        /// </summary>
        public double LaserPower { get; set; }

        /// <summary>
        /// The pulse rate of the fixed wavenumber laser if applicable
        /// </summary>
        public double LaserPulseRate { get; set; }

        /// <summary>
        /// Laser polarization angle
        /// </summary>
        public double LaserPolarization { get; set; }

        /// <summary>
        /// The co-average boxcar width as a power of 2
        /// </summary>
        public int BoxcarCoaveragesLog2 { get; set; }

        /// <summary>
        /// The frequency at which to center the search if applying a bandpass filter in hz
        /// </summary>
        public double FrequencySearchCenter { get; set; }

        /// <summary>
        /// The width of frequencies to center the search if applying a bandpass filter in hz
        /// </summary>
        public double FrequencySearchWidth { get; set; }

        /// <summary>
        /// If the bandpass filter will be enabled
        /// </summary>
        public bool IsBandPassFilterEnabled { get; set; }

        /// <summary>
        /// The AFM deflection input gain
        /// This is not a  true update of the deflection input gain
        /// </summary>
        public double DeflectionGain { get; set; } = 1.0;
    }
}
