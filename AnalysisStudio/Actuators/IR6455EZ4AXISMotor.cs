/*
 * Sends AllMotion command strings for one stage axis over an IR6455 USB connection. It implements
 * the base class's send, send-and-receive and terminate hooks, and logs a debug line before and
 * after each call. Every call passes the configured index character and OEM-mode flag along with
 * the command. The nested configuration classes are XML-serializable and cloneable, and
 * `Configuration.Create` builds the motor from the hardware container's IR6455 connection. The
 * polar variant adds a degrees-per-step factor, and the linear-adjust variant adds micrometre
 * scaling, a nominal position and an optimization resolution.
 */
using System;
using System.Xml.Serialization;
using Lorvovia.Metric;
using Lorvovia.Ir6455Usb;
using Lorvovia.Logger;
using Lorvovia.Utilities;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// EZ4AXISMotor pertains to AllMotion motor controllers driving precision motorized stages.
    /// </summary>
    public class IR6455EZ4AXISMotor : EZ4AXISMotorBase, IActuator, IMeterable, IDisposable, IAssignableActuator, IInitializableActuator
                                   , IHomeTestReinitActuator, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase
    {
        /// <summary>
        /// The connection is injected through the constructor and left null if none is given, so
        /// members that use it depend on the caller passing one.
        /// </summary>
        private Ir6455Usb com = null;

        public IR6455EZ4AXISMotor(Configuration config, Ir6455Usb com)
        {
            this.config = config;
            this.com = com;
        }

        /// <summary>
        /// Gets configuration accessor interface.
        /// </summary>
        public new Configuration Config
        {
            // The cast gives null if the base `config` field holds something other than this
            // nested `Configuration` type.
            get { return this.config as Configuration; }
        }

        public bool IsConnected
        {
            // Checks for null first, so it reports false instead of throwing when no connection
            // was supplied.
            get { return com != null && com.IsConnected(); }
        }

        #region Implementation of EZ4AXISMotorBase

        /// <summary>
        /// This overload sends without reading a reply, so no status is returned.
        /// </summary>
        protected override void SendCommand(String cmd)
        {
            Program.WriteDebugToLog(String.Format("SendCommand: IR6455.allMotionSendCommand {0}", cmd));
            com.allMotionSendCommand(cmd, config.indexChar.ToString(), config.useOEMMode);
            Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand finished");
        }

        protected override String SendCommand(String cmd, out int status)
        {
            Program.WriteDebugToLog(String.Format("SendCommand: IR6455.allMotionSendCommand {0}", cmd));
            // The device reply is returned, and the status code comes back through the out
            // parameter from the IR6455 call.
            String reply = com.allMotionSendAndReceive(cmd, config.indexChar.ToString(), config.useOEMMode, out status);
            Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand finished");
            return reply;
        }

        protected override void SendTerminateCommand()
        {
            // The axis must be 1 to 4 and is checked before anything is sent, so a bad value
            // throws and no command reaches the controller.
            int axis = config.axis;
            if ((1 > axis) || (4 < axis))
                throw new ArgumentOutOfRangeException("axis", axis, "AllMotion axis value must be between 1 and 4.");

            Program.WriteDebugToLog("SendTerminateCommand: IR6455.allMotionSendCommand");
            // Builds a command such as "T3" for axis 3. OEM mode is always passed as false here,
            // whatever `config.useOEMMode` holds.
            com.allMotionSendCommand(String.Format("T{0}", (0 == axis) ? String.Empty : axis.ToString()), config.indexChar.ToString(), false);
            Program.WriteDebugToLog("SendTerminateCommand: IR6455.allMotionSendCommand finished");
        }

        #endregion

        #region Inner Classes

        [Serializable]
        [XmlType(TypeName = "IR6455EZ4AXISMotor")]
        public class Configuration : BaseConfiguration, IEquatable<Configuration>, ICloneable
        {
            #region Constructor

            public Configuration()
            {
            }

            public Configuration(Configuration obj)
                : base(obj)
            {
                Copy(obj);
            }

            #endregion

            #region Implementation of IEquatable<T>

            public bool Equals(Configuration obj)
            {
                // Equality depends only on the base configuration's fields, because this class
                // adds none of its own.
                return base.Equals(obj);
            }

            #endregion

            #region Implementation of ICloneable

            public override object Clone()
            {
                return new Configuration(this);
            }

            public void Copy(Configuration obj)
            {
                base.Copy(obj);
            }

            #endregion

            public override IActuator Create(HardwareContainer hardware)
            {
                // Each configuration creates its motor bound to the container's `IR6455`
                // connection object.
                return new IR6455EZ4AXISMotor(this, hardware.IR6455);
            }
        }

        /// <summary>
        /// Define rotary polarizer motorized configuration as a derivative of the regular Motorized Galvo configuraton.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "IR6455EZ4AXISPolarMotor")]
        public class PolarConfiguration : Configuration, IEquatable<PolarConfiguration>, ICloneable, IPolarConfig
        {
            /// <summary>
            /// Stored as the "degPerStep" XML element and used by `DegPerUnit` below to convert
            /// controller units into degrees.
            /// </summary>
            [XmlElement("degPerStep")]
            public double degPerStep { get; set; }

            public PolarConfiguration()
            {
            }

            public PolarConfiguration(PolarConfiguration obj)
                : base(obj)
            {
                Copy(obj);
            }

            #region Implementation of IEquatable<T>

            public bool Equals(PolarConfiguration obj)
            {
                // The base fields are compared first, then `degPerStep`.
                return base.Equals(obj) &&
                       Object.Equals(degPerStep, obj.degPerStep);
            }

            #endregion

            #region Implementation of ICloneable

            public override object Clone()
            {
                return new PolarConfiguration(this);
            }

            public void Copy(PolarConfiguration obj)
            {
                base.Copy(obj);
                // `base.Copy` copies the inherited fields before the polar-only field is set.
                degPerStep = obj.degPerStep;
            }

            #endregion

            #region Implementation of IPolarConfig

            double IPolarConfig.MicrostepsPerStep
            {
                // These `IPolarConfig` members expose the inherited step settings and units
                // directly, with no conversion.
                get { return microstepsPerStep; }
            }

            double IPolarConfig.UnitsPerStep
            {
                get { return unitsPerStep; }
            }

            string IPolarConfig.Units
            {
                get { return actuatorUnits; }
            }

            /// <summary>
            /// Gets the degrees per units conversion factor.
            /// </summary>
            double IPolarConfig.DegPerUnit
            {
                get
                {
                    // Checking for zero here throws a clear range error instead of dividing by
                    // zero. For example, 1.8 degrees per step over 0.9 units per step gives 2
                    // degrees per unit.
                    if (0 == unitsPerStep)
                        throw new ArgumentOutOfRangeException("units per step", unitsPerStep, "Units per step may not be zero.");
                    return degPerStep / unitsPerStep;
                }
            }

            #endregion
        }

        /// <summary>
        /// Defines the configuration properties for a 4-axis Motorized Galvo adjustment type actuator. Such devices are utilized to obtain user
        /// controlled, subwavelength alignment of objectives and confocal detector pinhole.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "IR6455EZ4AXISLinearAdjustMotor")]
        public class LinearAdjustConfiguration : Configuration, IEquatable<LinearAdjustConfiguration>, ICloneable, ILinearAdjustmentActuatorConfig
        {
            /// <summary>
            /// Factor used to scale the actuator's units to micrometres. The parameterless
            /// constructor defaults it to 1.
            /// </summary>
            [XmlElement("UmPerUnit")]
            public double UmPerUnit { get; set; }

            [XmlElement("NominalPosition")]
            public double NominalPosition { get; set; }

            /// <summary>
            /// Raw text of the optimization resolution, read by `OptimizeResolutionUm`.
            /// </summary>
            [XmlElement("OptimizeRes")]
            public string OptimizeResStr { get; set; }

            public LinearAdjustConfiguration()
            {
                // With these defaults one unit counts as one micrometre and the nominal position
                // starts at zero. `OptimizeResStr` stays null, so the resolution falls back to 50.
                UmPerUnit = 1.0;
                NominalPosition = 0.0;
            }

            public LinearAdjustConfiguration(LinearAdjustConfiguration obj)
            {
                // All the fields of `obj` are copied by the `Copy` call.
                Copy(obj);
            }

            #region Implementation of ILinearAdjustmentActuatorConfig

            /// <summary>
            /// Accessor to get resolution to use during the automated optimization procedure.
            /// </summary>
            [XmlIgnore]
            public double OptimizeResolutionUm
            {
                // An empty or whitespace string gives 50. Otherwise the string is parsed into a
                // `DataValue` that starts from a "12.5 um" template and is limited to zero upward,
                // and the result is converted to the micro prefix.
                get { return (String.IsNullOrWhiteSpace(OptimizeResStr) ? 50d : new DataValue("12.5 um", 0d, double.PositiveInfinity) { String = OptimizeResStr }.ConvertValue(Prefix.Micro)); }
            }

            /// <summary>
            /// Accessor to get units.
            /// </summary>
            [XmlIgnore]
            public string Units
            {
                // This returns the same inherited units field that the polar variant exposes.
                get { return actuatorUnits; }
            }

            #endregion Implementation of ILinearAdjustmentActuatorConfig

            #region Implementation of IEquatable<T>

            public new bool Equals(LinearAdjustConfiguration obj)
            {
                // Because of `new`, this hides the inherited `Equals` and is used only when the
                // argument is typed as `LinearAdjustConfiguration`. It adds the scale, the nominal
                // position and the resolution text to the base comparison.
                return base.Equals(obj) &&
                       Object.Equals(UmPerUnit, obj.UmPerUnit) &&
                       Object.Equals(NominalPosition, obj.NominalPosition) &&
                       String.Equals(OptimizeResStr, obj.OptimizeResStr);
            }

            #endregion

            #region Implementation of ICloneable

            public override object Clone()
            {
                return new LinearAdjustConfiguration(this);
            }

            public void Copy(LinearAdjustConfiguration obj)
            {
                // The base fields are copied first, then the three linear-adjust settings.
                base.Copy(obj);
                UmPerUnit = obj.UmPerUnit;
                NominalPosition = obj.NominalPosition;
                OptimizeResStr = obj.OptimizeResStr;
            }

            #endregion
        }

        #endregion
    }
}
