/*
 * Specializes NIDAQmxAnalogOutput for one axis type. Its configuration serializes under the XML
 * type name NIDAQmxOAPXYAxis and fills the maximum step and maximum rate strings with their own
 * defaults.
 */
using System;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
    public class NIDAQmxAnalogOutputOAPXY : NIDAQmxAnalogOutput
    {
        public NIDAQmxAnalogOutputOAPXY(ConfigurationOAPXY config, Func<bool> isInitTimeoutExpired = null)
            : base(config, isInitTimeoutExpired)
        {
        }

        [Serializable, XmlType(TypeName = "NIDAQmxOAPXYAxis")]
        public class ConfigurationOAPXY : AdjustmentAxis
        {
            /// <summary>
            /// A new configuration always starts from the defaults, which field initializers have
            /// already assigned before this body runs.
            /// </summary>
            public ConfigurationOAPXY() : base()
            {
                this.strMaxStepVolts = MAX_STEPS_VOLTS_DEFAULT;
                this.strMaxVoltsPerSec = MAX_VOLTS_PER_SEC_DEFAULT;
            }

            /// <summary>
            /// A copy keeps the values taken from the source and fills in defaults only where those
            /// values are blank or whitespace.
            /// </summary>
            public ConfigurationOAPXY(ConfigurationOAPXY obj)
                : base(obj)
            {
                if (string.IsNullOrWhiteSpace(this.strMaxStepVolts))
                {
                    this.strMaxStepVolts = MAX_STEPS_VOLTS_DEFAULT;
                }

                if (string.IsNullOrWhiteSpace(this.strMaxVoltsPerSec))
                {
                    this.strMaxVoltsPerSec = MAX_VOLTS_PER_SEC_DEFAULT;
                }
            }

            /// <summary>
            /// The closure reads the static HardwareContainer.USBInitTimeoutExpired each time it is
            /// invoked; the hardware parameter is not used.
            /// </summary>
            public override IActuator Create(HardwareContainer hardware)
            {
                return new NIDAQmxAnalogOutputOAPXY(
                    this,
                    () => HardwareContainer.USBInitTimeoutExpired);
            }

            private readonly string MAX_STEPS_VOLTS_DEFAULT = "0.01 V";
            private readonly string MAX_VOLTS_PER_SEC_DEFAULT = "40 V/s";
        }
    }
}
