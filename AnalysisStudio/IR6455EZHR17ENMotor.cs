/*
 * Drives an EZHR17EN motor through an Ir6455Usb interface instead of a serial port. Its
 * configuration adds nothing to the base settings, and Create builds the motor around the hardware
 * container's IR6455 object. The three command overrides pass the command text, the configured
 * axis id and, where used, the OEM-mode flag directly to that object, logging a debug line before
 * and after each call. No port is opened or locked here.
 */
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using System;
using System.Xml.Serialization;

namespace AnalysisStudio
{
    namespace Actuators
    {
        public class IR6455EZHR17ENMotor : EZHR17ENMotorBase
        {
            [Serializable]
            [XmlType(TypeName = "IR6455EZHR17ENMotor")]
            public class Configuration : BaseConfiguration, System.IEquatable<Configuration>, System.ICloneable
            {
                public Configuration() : base() { }
                public Configuration(Configuration obj) : base(obj) { Copy(obj); }
                public bool Equals(Configuration obj)
                {
                    return base.Equals(obj);
                }

                public override object Clone()
                {
                    return new Configuration(this);
                }

                public void Copy(Configuration obj)
                {
                    base.Copy(obj);
                }

                public override IActuator Create(HardwareContainer hardware)
                {
                    return new IR6455EZHR17ENMotor(this, hardware.IR6455);
                }
            }

            /// <summary>
            /// Comes from the hardware container; nothing in this class opens, closes or disposes
            /// it.
            /// </summary>
            private Ir6455Usb com;

            public IR6455EZHR17ENMotor(Configuration config, Ir6455Usb com) : base()
            {
                this.config = config;
                this.com = com;
            }

            public Configuration Config
            {
                get
                {
                    return config as Configuration;
                }
            }

            public bool IsConnected
            {
                get
                {
                    // A null com reports not connected instead of throwing.
                    return null != com && com.IsConnected();
                }
            }

            protected override void SendCommand(string cmd)
            {
                Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand");
                com.allMotionSendCommand(cmd, config.axisId, config.useOEMMode);
                Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand finished");
            }

            protected override string SendCommand(string cmd, out int status)
            {
                Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand");
                var rtn = com.allMotionSendAndReceive(cmd, config.axisId, config.useOEMMode, out status);
                Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand finished");
                return rtn;
            }

            protected override void SendTerminateCommand()
            {
                Program.WriteDebugToLog("SendTerminateCommand: IR6455.allMotionSendCommand");
                // The terminate command is always sent with the OEM flag false, whatever
                // config.useOEMMode holds.
                com.allMotionSendCommand("T", config.axisId, false);
                Program.WriteDebugToLog("SendTerminateCommand: IR6455.allMotionSendCommand finished");
            }
        }
    }
}
