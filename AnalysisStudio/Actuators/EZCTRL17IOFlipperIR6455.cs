using System;
using System.Threading;
using System.Xml.Serialization;

using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// Flipper class for the IR6455FWFC Actuator class
    /// </summary>
    public class EZCTRL17IOFlipperIR6455 : EZCTRL17IOFlipperBase, IActuator, IMeterable, IDisposable, IInitializableActuator, IFlipper
    {
        /// <summary>
        /// Shared USB link to the IR6455 board, taken from the hardware container; this class does
        /// not create it.
        /// </summary>
        private Ir6455Usb m_usb;

        public EZCTRL17IOFlipperIR6455(Configuration config, Ir6455Usb usb)
        {
            this.m_config = config;
            this.m_usb = usb;
        }

        #region EZCTRL17IOFlipper Implementation

        /// <summary>
        /// Polls the device to determine whether the current move
        /// has been completed.
        /// </summary>
        /// <returns>
        /// Returns <see langword="true"/> if the device is busy, or
        /// <see langword="false"/> otherwise.
        /// </returns>
        public bool IsBusy()
        {
            Program.WriteDebugToLog("IsBusy: IR6455.allMotionSendAndReceive");
            int htypboard;
            m_usb.allMotionSendAndReceive("Q", m_config.axisId, m_config.useOEMMode, out htypboard);
            Program.WriteDebugToLog("IsBusy: IR6455.allMotionSendAndReceive finished");
            // Bit 5 (0x20) of the returned status word clear means busy. The motor base class
            // applies the same test in IsHardwareBusy.
            bool busy = (htypboard & (1 << 5)) == 0; 
            return busy;
        }

        /// <summary>
        /// Exchanges the specified command string with the connected device.
        /// </summary>
        /// <param name="cmd">The command that will be sent to the device.</param>
        protected override void SendCommand(string cmd)
        {
            Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand");
            m_usb.allMotionSendCommand(cmd, m_config.axisId, m_config.useOEMMode);
            Program.WriteDebugToLog("SendCommand: IR6455.allMotionSendCommand finished"); 

            // Waits until the device is idle or Timeout has passed. A timeout ends the wait
            // silently and throws nothing.
            var deadline = DateTime.Now + m_config.Timeout;
            while (IsBusy() && (DateTime.Now < deadline))
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(50));
            }

            // Extra settling time after the move. It is skipped when zero or negative, because
            // Thread.Sleep rejects negative spans other than -1 ms, and -1 ms means wait forever.
            var backoff = m_config.Delay;
            if (backoff > TimeSpan.Zero)
            {
                Thread.Sleep(backoff);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Once disposed, IsBusy and SendCommand throw NullReferenceException.
            this.m_config = null;
            this.m_usb = null;
        }

        #endregion

        #region serialization

        [Serializable, XmlType(TypeName = "EZCTRL17IOFlipperIR6455")]
        public class Configuration : BaseConfiguration, IEquatable<Configuration>
        {
            public Configuration() { }

            public Configuration(Configuration obj)
                : base(obj)
            {
                this.Copy(obj);
            }

            public void Copy(Configuration obj)
            {
                base.Copy(obj);
            }

            /// <summary>
            /// No fields are added here, so equality rests entirely on the base configuration.
            /// </summary>
            public bool Equals(Configuration obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // If both reference are the same then they are equal
                if (ReferenceEquals(this, obj))
                    return true;
                // If nothing catches then the objects aren't equal
                return (
                    (base.Equals(obj))
                    );
            }

            public override object Clone()
            {
                return new Configuration(this);
            }

            public override IActuator Create(HardwareContainer hardware)
            {
                // Every flipper made from this configuration drives the container's single IR6455
                // connection.
                return new EZCTRL17IOFlipperIR6455(this, hardware.IR6455);
            }
        }

        #endregion
    }
}
