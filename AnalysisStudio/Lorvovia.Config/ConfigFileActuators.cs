using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using AnalysisStudio.Actuators;
using System.Xml.XPath;

namespace Lorvovia.Config
{
    /// <summary>
    /// Holds the list of actuator configurations that is read from and written to the file named by
    /// FileName.
    /// </summary>
    public class ConfigFileActuators : ConfigFile<ConfigFileActuators>
    {
        [XmlElement("FileName")]
        public string FileName;

        [XmlArray("Actuators")]
        [XmlArrayItem("Actuator")]
        public ActuatorConfig[] serializedActuators;

        public ConfigFileActuators()
           : base()
        {
            FileName = "actuators.config";
        }

        public override string GetFilename()
        {
            return FileName;
        }

        /// <summary>
        /// Some times certain actuators have their nominal position moved after initalization
        /// in some real time control loop.  If that actuator has that option to define its
        /// configuration and has an implemented method for setting the NominalPosition, we
        /// want to persist this changed so it can be recalled as a current state.
        /// </summary>
        public void WritePersistentPosition(IActuator actuator)
        {
            // Only configurations that implement ILinearAdjustmentActuatorConfig are persisted.
            // For any other actuator the call does nothing and writes nothing.
            if(actuator.Configuration is ILinearAdjustmentActuatorConfig)
            {
                (actuator.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition = 
                    actuator.Position;
                // Writes out the whole configuration file on every call.
                Serialize();
            }
        }

        public bool IsPicomotorModuleRequired()
        {
            // Disabled Picomotor entries do not count.
            return this.Actuators.Any(x => x.enabled && x is Picomotor8742Motor.Configuration);
        }

        [XmlIgnore]
        public ActuatorConfig[] Actuators
        {
            // Never returns null. A missing array gives a new empty array on each call.
            get { return serializedActuators ?? new ActuatorConfig[0]; }
        }
    }
}
