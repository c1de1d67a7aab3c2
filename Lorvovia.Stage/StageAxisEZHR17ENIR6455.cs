using System;
using System.Configuration;
using System.Linq;
using System.Xml.Serialization;
using System.Reflection;
using Lorvovia.Logger;

namespace Lorvovia.Stage
{
    /// <summary>
    /// Axis driver that sends controller commands through the IR6455 interface of a StageComIR6455.
    /// Every command path reads info and config, so SetAxisInfo must succeed before any command is
    /// sent.
    /// </summary>
    [Serializable]
    public class StageAxisEZHR17ENIR6455: StageAxisEZHR17ENBase
    {
        #region members

        protected StageComIR6455 com;
        protected StageAxisEZHR17ENIR6455.Configuration config;
        /// <summary>
        /// Null until SetAxisInfo runs. A failed cast there also leaves it null.
        /// </summary>
        protected MOTORINFO_EZHR17ENIR6455 info;

        /// <summary>
        /// The internal non-user friendly name used to distinguish this device by hardware and controlling software.
        /// </summary>
        public const string ModuleID = "EZHR17EN_IR6455";

        #endregion members

        #region construction

        /// <summary>
        /// Construct an EZHR17ENIR6455 axis.
        /// </summary>
        /// <param name="com">The interface for IR6455 communications with the stage hardware</param>
        public StageAxisEZHR17ENIR6455(StageComIR6455 com)
            : base(com)
        {
            // Kept as the derived type because the IR6455 member is reached through it. The base
            // class receives the same instance.
            this.com = com;
        }

        #endregion construction

        #region StageAxisEZHR17ENBase methods

        /// <summary>
        /// Send the given command to the stage via StageCom
        /// </summary>
        /// <param name="cmd">The command to send.</param>
        protected override void SendCommand(string cmd)
        {
            Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(cmd));
            // The axis id and OEM flag come from the axis info, so this throws if SetAxisInfo has
            // not run.
            this.com.IR6455.allMotionSendCommand(cmd, this.info.AxisId, this.config.useOEMMode);
        }

        /// <summary>
        /// Send the given command to the stage via 'StageCom'
        /// </summary>
        /// <param name="cmd">The command to send.</param>
        /// <param name="status">The status value returned from the controller, as received if communications is successful.</param>
        protected override string SendCommand(string cmd, out int status)
        {
            Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(cmd));
            return this.com.IR6455.allMotionSendAndReceive(cmd, this.info.AxisId, this.config.useOEMMode, out status);
        }

        /// <summary>
        /// Send the terminate command to the stage.
        /// </summary>
        protected override void SendTerminateCommand()
        {
            string command = "T";
            Logger.Logger.Instance.LogDebug(Lorvovia.Logger.Logger.encodeCrLf(command));
            // OEM mode is always false here, so the terminate command ignores config.useOEMMode.
            this.com.IR6455.allMotionSendCommand(command, this.info.AxisId, false);
        }

        #endregion StageAxisEZHR17ENBase methods

        #region StageAxisEZHR17ENBase properties

        internal override StageCom StageCom
        { get { return this.com; } }

        #endregion StageAxisEZHR17ENBase properties

        #region StageAxisEZHR17ENBase members

        /// <summary>
        /// Accepts only MOTORINFO_EZHR17ENIR6455. Null or any other MOTORINFO subtype throws, after
        /// this.info has already been overwritten with null. The fields are set before the base
        /// call, so they are populated by the time the base runs.
        /// </summary>
        public override bool SetAxisInfo(MOTORINFO info)
        {
            this.info = info as MOTORINFO_EZHR17ENIR6455;
            if (null == this.info)
                throw new ArgumentNullException("Missing axis information.");
            this.config = this.info.Config;
            return base.SetAxisInfo(this.info);
        }

        #endregion StageAxisEZHR17ENBase members

        #region Configuration

        /// <summary>
        /// Configuration information for this module.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZHR17EN_IR6455")]
        public class Configuration : StageAxisEZHR17ENBase.BaseConfiguration, IEquatable<StageAxisEZHR17ENIR6455.Configuration>, ICloneable
        {
            #region Construction

            public Configuration()
            {
            }

            /// <summary>
            /// Calls base(obj) and then Copy(obj), which copies the base fields again. This type
            /// adds no fields of its own.
            /// </summary>
            public Configuration(StageAxisEZHR17ENIR6455.Configuration obj)
                : base(obj)
            {
                this.Copy(obj);
            }

            #endregion Construction

            #region ICloneable members

            /// <summary>
            /// Clone the current instance.
            /// </summary>
            /// <returns>A new instance with the same property values as this instance.</returns>
            public override object Clone() { return new StageAxisEZHR17ENIR6455.Configuration(this); }

            #endregion ICloneable members

            #region IEquatable<Configuration> members

            /// <summary>
            /// Copy the members of the specified object into this instance.
            /// </summary>
            /// <param name="obj">The object to copy.</param>
            public void Copy(StageAxisEZHR17ENIR6455.Configuration obj)
            {
                base.Copy(obj);
            }

            public override string GetConnectionToken()
            {
                return base.GetConnectionToken();
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as StageAxisEZHR17ENIR6455.Configuration);
            }

            public new bool Equals(StageAxisEZHR17ENIR6455.Configuration obj)
            {
                if (null == obj) return false;
                if (Object.ReferenceEquals(this, obj)) return true;

                // Equality depends only on the base configuration fields.
                return base.Equals(obj as StageAxisEZHR17ENBase.BaseConfiguration);
            }

            public override int GetHashCode()
            {
                // The constant product overflows int, so it must stay unchecked to compile. The
                // hash depends only on the base hash, which keeps it consistent with Equals.
                return unchecked(-2128831035 * 16777619) ^ base.GetHashCode();
            }

            #endregion IEquatable<Configuration> members
        }

        #endregion Configuration
    }
}
