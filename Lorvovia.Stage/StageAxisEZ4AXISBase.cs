/*
 * Drives one motor axis on a four-axis controller through a text command channel and exposes it
 * through the StageAxis interface, converting between physical units and microstep positions.
 * Concrete subclasses supply the transport, which is SendCommand returning a reply and a status
 * word, and the stop command; everything else builds command strings on top of that. SetAxisInfo
 * must run first. It stores the motor info and the BaseConfiguration, validates them, sends the
 * axis setup and reads back the position, and later calls rely on m_config and m_motorInfo being
 * set. Moves go from physical units through RealPosToEncoder and LimitEncoderPosition to an
 * absolute move command, while commandedPos keeps the last target so relative moves build on it.
 * Busy state is polled per axis, and the optional started, stopped and stopping notifications are
 * raised through base-class members.
 */
using System;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.Stage
{
    public abstract class StageAxisEZ4AXISBase : StageAxis
    {
        #region Abstract interface
        /// <summary>
        /// Sends one command and returns the controller's reply text. status receives a status
        /// word: IsHardwareBusy and IsAxisBusy treat bit 5 (value 32) set as not busy.
        /// </summary>
        protected abstract string SendCommand(string cmd, out int status);
        /// <summary>
        /// Stops the axis in a controller-specific way; Stop calls it and then re-reads the
        /// position.
        /// </summary>
        protected abstract void SendTerminateCommand();
        #endregion

        /// <summary>
        /// Transport given to the constructor; here only ConnectionValid and the StageCom property
        /// read it.
        /// </summary>
        protected StageCom m_stageCom;
        /// <summary>
        /// Configuration taken from the motor info in SetAxisInfo and null until then; most
        /// commands read the axis, currents and scaling from it.
        /// </summary>
        protected BaseConfiguration m_config;
        /// <summary>
        /// Once SetAxisInfo has run, this is the same object as m_info, typed for this controller;
        /// it supplies range, offset, direction, home and enabled state.
        /// </summary>
        protected MOTORINFO_EZ4AXIS m_motorInfo;
        /// <summary>
        /// Last target position in microsteps, after clamping. Relative moves add to it instead of
        /// reading the hardware, so SetAxisInfo, Configure and Stop resync it from the encoder, and
        /// AssignEncoderPosition sets it directly.
        /// </summary>
        protected int commandedPos;

        #region Configuration DTO

        /// <summary>
        /// Serializable settings for one axis. strIndex and strAxis are kept as text for XML and
        /// are only checked when index and axis are read.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZ4AXIS_Base")]
        public class BaseConfiguration : Configuration, IEquatable<BaseConfiguration>, ICloneable
        {
            #region Extended members
            /// <summary>
            /// The motor controller's index within a chain of devices.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Index")]
            [System.ComponentModel.Description("The motor controller's index.  (Set to 0 to disable.)")]
            [XmlElement("index")]
            public string strIndex { get; set; }

            /// <summary>
            /// The motor axis for motor controllers that can handle multiple axes.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Axis")]
            [System.ComponentModel.Description("The motor axis identifier for multi-axis controllers.")]
            [XmlElement("axis")]
            public string strAxis { get; set; }

            /// <summary>
            /// Indicates if the motor should be 'homed' at the beginning
            /// of an initialization.  If unchecked, the motor will be
            /// 'hard stopped' against the bounds.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Home Enable")]
            [System.ComponentModel.Description("Should the motor be 'homed' on initialize?")]
            [XmlElement("homeEnable")]
            public bool homeEnable { get; set; }

            /// <summary>
            /// The AllMotion 'F' parameter (0 or 1).  The direction the
            /// motor will turn to find the home pulse.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Home Direction")]
            [System.ComponentModel.Description("The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse.")]
            [XmlElement("homeDirection")]
            public int homeDirection { get; set; }

            /// <summary>
            /// The AllMotion 'f' parameter (0 or 1).  The expected
            /// polarity of the home pulse sent to the controller by
            /// the actuator encoder.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Home Polarity")]
            [System.ComponentModel.Description("The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse.")]
            [XmlElement("homePolarity")]
            public int homePolarity { get; set; }

            /// <summary>
            /// The resolution of steps of the motor controller. Currently
            /// should always be 16.
            /// </summary>
            public int microstepsPerStep { get { return 16; } }

            /// <summary>
            /// The AllMotion 'L' parameter.  The motor controller acceleration 
            /// value.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Acceleration")]
            [System.ComponentModel.Description("The AllMotion 'L' parameter.  The motor controller acceleration value.")]
            [XmlElement("acceleration")]
            public int acceleration { get; set; }

            /// <summary>
            /// The AllMotion 'V' parameter.  The motor controller velocity 
            /// value.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Velocity")]
            [System.ComponentModel.Description("The AllMotion 'V' parameter.  The motor controller velocity value.")]
            [XmlElement("velocity")]
            public int velocity { get; set; }

            /// <summary>
            /// The AllMotion 'm' parameter.  The motor controller move 
            /// current value.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Move Current")]
            [System.ComponentModel.Description("The AllMotion 'm' parameter.  The motor controller move current value.")]
            [XmlElement("moveCurrent")]
            public int moveCurrent { get; set; }

            /// <summary>
            /// The AllMotion 'h' parameter.  The motor controller hold 
            /// current value.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Hold Current")]
            [System.ComponentModel.Description("The AllMotion 'h' parameter.  The motor controller hold current value.")]
            [XmlElement("holdCurrent")]
            public int holdCurrent { get; set; }

            /// <summary>
            /// The AllMotion 'h' parameter.  The motor controller hold 
            /// current value while the AFM has been engaged.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Engaged Hold Current")]
            [System.ComponentModel.Description("The AllMotion 'h' parameter.  The motor controller hold current value while the AFM is engaged.")]
            [XmlElement("engagedHoldCurrent")]
            public int engagedHoldCurrent { get; set; }

            /// <summary>
            /// Extra setup characters sent to the motor controller.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Special Command")]
            [System.ComponentModel.Description("Extra setup characters to be sent to the motor controller.")]
            [XmlElement("special")]
            public string specialCommand { get; set; }

            /// <summary>
            /// Send OEM packets - zero out the high order bytes
            /// to not use multi-drop for position.
            /// </summary>
            [System.ComponentModel.Category("Controller")]
            [System.ComponentModel.DisplayName("Use OEM-mode packets")]
            [System.ComponentModel.Description("Turn on \"OEM\" mode packet formatting to the AllMotion controller.")]
            [XmlElement("OEM")]
            public bool useOEMMode { get; set; }

            /// <summary>
            /// Number of units that a full step represents for this unit.
            /// Allows for converting between steps to "units."
            /// </summary>
            [System.ComponentModel.Category("Linear Calibration")]
            [System.ComponentModel.DisplayName("\"Units\" Per Step")]
            [System.ComponentModel.Description("Actuator units per full step.")]
            [XmlElement("unitsPerStep")]
            public double unitsPerStep { get; set; }

            /// <summary>
            /// The name of the defined "unit."
            /// </summary>
            [System.ComponentModel.Category("Linear Calibration")]
            [System.ComponentModel.DisplayName("Actuator Units")]
            [System.ComponentModel.Description("Physical units used for this actuator.")]
            [XmlElement("actuatorUnits")]
            public string actuatorUnits { get; set; }

            /// <summary>
            /// Timeout text read through InitTimeout; the base ParseTimeSpan parses it, and blank
            /// text falls back to 40 seconds.
            /// </summary>
            [XmlElement("InitTimeout")]
            public string strInitTimeout { get; set; }

            /// <summary>
            /// Board index parsed from strIndex. Any text that is not an integer from 1 to 16,
            /// including null, throws instead of defaulting, so GetConnectionToken and indexChar
            /// throw on such input too.
            /// </summary>
            [XmlIgnore]
            public int index
            {
                get
                {
                    var i = 0;
                    if (int.TryParse(strIndex, out i) && 1 <= i && i <= 16)
                    {
                        return i;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("index", strIndex ?? "<null>",
                            "Index must be between 1 and 16.");
                    }
                }
            }

            /// <summary>
            /// Axis number parsed from strAxis, from 1 to 4. It selects the slot in comma-separated
            /// replies and in MultiAxisFormat, and it follows aM in setup commands, so a bad value
            /// throws on first use.
            /// </summary>
            [XmlIgnore]
            public int axis
            {
                get
                {
                    var i = 0;
                    if (int.TryParse(strAxis, out i) && 1 <= i && i <= 4)
                    {
                        return i;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("axis", strAxis ?? "<null>",
                            "Axis must be between 1 and 4.");
                    }
                }
            }

            /// <summary>
            /// The index as a single character counted up from '0'; index 3 gives '3'.
            /// </summary>
            [XmlIgnore]
            public char indexChar
            {
                get
                {
                    var index = this.index;
                    if (index < 1 || index > 16)
                    {
                        throw new ArgumentOutOfRangeException("index", index,
                            "AllMotion board index must be between 1 and 16.");
                    }
                    return (char)('0' + this.index);
                }
            }

            /// <summary>
            /// Parsed timeout used for every hardware-not-busy wait and for the homing wait.
            /// </summary>
            [XmlIgnore]
            public TimeSpan InitTimeout
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(strInitTimeout))
                    {
                        return TimeSpan.FromSeconds(40.0);
                    }
                    else
                    {
                        return ParseTimeSpan(this.strInitTimeout);
                    }
                }
            }

            public BaseConfiguration()
                : base()
            {
                // Default value, so a new configuration serializes an explicit 40 s timeout.
                this.strInitTimeout = "40 s";
            }

            /// <summary>
            /// Copy constructor that takes its values through Copy, so a null obj throws there.
            /// </summary>
            public BaseConfiguration(BaseConfiguration obj)
            {
                Copy(obj);
            }

            /// <summary>
            /// Value equality over the base fields and the settings listed below. null never
            /// matches, and the same reference always does.
            /// </summary>
            public bool Equals(BaseConfiguration obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (object.ReferenceEquals(this, obj))
                {
                    return true;
                }

                // microstepsPerStep is a constant, so its comparison always holds.
                if (base.Equals(obj) &&
                    string.Equals(this.strIndex, obj.strIndex) &&
                    string.Equals(this.strAxis, obj.strAxis) &&
                    this.homeEnable.Equals(obj.homeEnable) &&
                    this.homeDirection.Equals(obj.homeDirection) &&
                    this.homePolarity.Equals(obj.homePolarity) &&
                    this.microstepsPerStep.Equals(obj.microstepsPerStep) &&
                    this.acceleration.Equals(obj.acceleration) &&
                    this.velocity.Equals(obj.velocity) &&
                    this.moveCurrent.Equals(obj.moveCurrent) &&
                    this.holdCurrent.Equals(obj.holdCurrent) &&
                    this.engagedHoldCurrent.Equals(obj.engagedHoldCurrent) &&
                    string.Equals(this.specialCommand, obj.specialCommand) &&
                    this.useOEMMode.Equals(obj.useOEMMode) &&
                    this.unitsPerStep.Equals(obj.unitsPerStep) &&
                    string.Equals(this.actuatorUnits, obj.actuatorUnits))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Virtual, so a derived configuration type can supply its own copy.
            /// </summary>
            public virtual object Clone()
            {
                return new BaseConfiguration(this);
            }

            /// <summary>
            /// Copies the base values first, then this level's settings, onto this instance.
            /// </summary>
            public void Copy(BaseConfiguration obj)
            {
                base.Copy(obj);

                this.strIndex = obj.strIndex;
                this.strAxis = obj.strAxis;
                this.homeEnable = obj.homeEnable;
                this.homeDirection = obj.homeDirection;
                this.homePolarity = obj.homePolarity;
                this.acceleration = obj.acceleration;
                this.velocity = obj.velocity;
                this.moveCurrent = obj.moveCurrent;
                this.holdCurrent = obj.holdCurrent;
                this.engagedHoldCurrent = obj.engagedHoldCurrent;
                this.specialCommand = obj.specialCommand;
                this.useOEMMode = obj.useOEMMode;
                this.unitsPerStep = obj.unitsPerStep;
                this.actuatorUnits = obj.actuatorUnits;
            }

            /// <summary>
            /// Appends the controller name and board index to the base token, so axes on the same
            /// board share a token. Reading index throws when strIndex is out of range.
            /// </summary>
            public override string GetConnectionToken()
            {
                return base.GetConnectionToken() + "EZ4AXIS" + index;
            }

            /// <summary>
            /// Routes to the typed Equals; an object of any other type becomes null there and gives
            /// false.
            /// </summary>
            public override bool Equals(object obj)
            {
                return Equals(obj as BaseConfiguration);
            }

            /// <summary>
            /// FNV-style hash: start from the offset basis, then for each value multiply by the
            /// prime and XOR in that value's hash, with unchecked letting the product wrap. Null
            /// strings hash like empty strings.
            /// </summary>
            public override int GetHashCode()
            {
                const int prime = 16777619;
                const int offset = unchecked((int)2166136261);

                var val = offset;
                val = unchecked((val * prime) ^ base.GetHashCode());
                val = unchecked((val * prime) ^ (strIndex ?? string.Empty).GetHashCode());
                val = unchecked((val * prime) ^ (strAxis ?? string.Empty).GetHashCode());
                val = unchecked((val * prime) ^ this.homeEnable.GetHashCode());
                val = unchecked((val * prime) ^ this.homeDirection.GetHashCode());
                val = unchecked((val * prime) ^ this.homePolarity.GetHashCode());
                val = unchecked((val * prime) ^ this.microstepsPerStep.GetHashCode());
                val = unchecked((val * prime) ^ this.acceleration.GetHashCode());
                val = unchecked((val * prime) ^ this.velocity.GetHashCode());
                val = unchecked((val * prime) ^ this.moveCurrent.GetHashCode());
                val = unchecked((val * prime) ^ this.holdCurrent.GetHashCode());
                val = unchecked((val * prime) ^ this.engagedHoldCurrent.GetHashCode());
                val = unchecked((val * prime) ^ (specialCommand ?? string.Empty).GetHashCode());
                val = unchecked((val * prime) ^ this.useOEMMode.GetHashCode());
                val = unchecked((val * prime) ^ this.unitsPerStep.GetHashCode());
                val = unchecked((val * prime) ^ (actuatorUnits ?? string.Empty).GetHashCode());
                return val;
            }
            #endregion
        }
        #endregion

        #region Firmware Version Parse Object
        /// <summary>
        /// Parses the controller's version reply into major, minor, a build suffix and a trailing
        /// token, and orders versions by those parts.
        /// </summary>
        internal class FirmwareVersion : IComparable<FirmwareVersion>
        {
            private string strVersion = string.Empty;
            /// <summary>
            /// new int() is 0, and the value stays 0 when parsing fails.
            /// </summary>
            public int MajorVersion = new int();
            public int MinorVersion = new int();
            public string BuildString = string.Empty;
            public string DateString = string.Empty;

            public FirmwareVersion()
            {
            }

            /// <summary>
            /// Example: in "Board V7.61b X1" tokens before the first one starting with V are
            /// dropped, leaving "V7.61b" and "X1". Digits start after the V, so "7.61b" splits into
            /// "7" and "61b". Major is 7, minor is the leading digits 61, build is "b", and
            /// DateString is "X1". Empty or blank input throws.
            /// </summary>
            public FirmwareVersion(string strVersion)
            {
                if (string.IsNullOrWhiteSpace(strVersion))
                {
                    throw new Exception("Version string is empty.");
                }

                this.strVersion = strVersion;
                var tokens = strVersion
                    .Trim()
                    .Split(new[] { ' ' })
                    .SkipWhile(token => !token.StartsWith("V", StringComparison.InvariantCultureIgnoreCase))
                    .ToArray();
                // With no token starting with V, every part keeps its default.
                if (tokens.Length > 0)
                {
                    var numbers = string.Concat(tokens.First()
                        .SkipWhile(c => !char.IsNumber(c)))
                        .Split(new[] { '.' });
                    if (numbers.Length > 0)
                    {
                        // TryParse leaves 0 on failure instead of throwing.
                        Int32.TryParse(numbers.First(), out MajorVersion);
                    }
                    if (numbers.Length > 1)
                    {
                        var minorStr = new String(numbers[1].TakeWhile(c => char.IsNumber(c)).ToArray());
                        var buildChars = numbers[1].Skip(minorStr.Length);
                        var buildStr = new String(buildChars.ToArray());

                        Int32.TryParse(minorStr, out MinorVersion);
                        BuildString = buildStr;
                    }
                }
                if (tokens.Length > 1)
                {
                    DateString = tokens[1];
                }
            }

            /// <summary>
            /// Compares major, then minor, then the build suffix by string order. An empty suffix
            /// sorts before any other, so 7.60b ranks above 7.60. A null other throws.
            /// </summary>
            public int CompareTo(FirmwareVersion other)
            {
                if (Object.Equals(MajorVersion, other.MajorVersion))
                {
                    if (Object.Equals(MinorVersion, other.MinorVersion))
                    {
                        return BuildString.CompareTo(other.BuildString);
                    }
                    else
                    {
                        return MinorVersion.CompareTo(other.MinorVersion);
                    }
                }
                else
                {
                    return MajorVersion.CompareTo(other.MajorVersion);
                }
            }

            /// <summary>
            /// Rebuilds the version in the same shape; Trim drops the trailing space when
            /// DateString is empty, so MinimumFirmware prints as "V7.60".
            /// </summary>
            public override string ToString()
            {
                return string.Format("V{0}.{1}{2} {3}", MajorVersion, MinorVersion, BuildString, DateString).Trim();
            }
        }

        #endregion

        /// <summary>
        /// Lowest accepted firmware: 7.60 with an empty build. CheckFirmwareRequirement compares
        /// against it, so 7.59 fails while 7.60 and 7.61b pass.
        /// </summary>
        internal static readonly FirmwareVersion MinimumFirmware = new FirmwareVersion
        {
            MajorVersion = 7,
            MinorVersion = 60,
        };

        /// <summary>
        /// Only the transport is set here; the configuration arrives later through SetAxisInfo.
        /// </summary>
        public StageAxisEZ4AXISBase(StageCom stageCom)
        {
            m_stageCom = stageCom;
        }

        /// <summary>
        /// Overload that discards the status word.
        /// </summary>
        protected virtual void SendCommand(string cmd)
        {
            int dummy;
            SendCommand(cmd, out dummy);
        }

        internal FirmwareVersion GetFirmwareVersion()
        {
            return new FirmwareVersion(this.GetFirmwareVersionString());
        }

        /// <summary>
        /// The "&amp;" query returns the version text that FirmwareVersion parses.
        /// </summary>
        internal string GetFirmwareVersionString()
        {
            int dummy;
            return this.SendCommand("&", out dummy);
        }

        /// <summary>
        /// Called by Configure. An empty reply throws from the FirmwareVersion constructor and an
        /// older version throws here, and Configure turns either into a false result.
        /// </summary>
        internal void CheckFirmwareRequirement()
        {
            var actualFirmware = this.GetFirmwareVersion();
            if (actualFirmware.CompareTo(MinimumFirmware) < 0)
            {
                throw new Exception(string.Format(
                    "Actuator '{0}' firmware does not meet minimum requirements.\nCurrent: {1}\nRequired: {2}",
                    Name ?? "<none>", actualFirmware.ToString(), MinimumFirmware.ToString()));
            }
        }

        #region Class private helper variables and functions
        /// <summary>
        /// Reads the enabled state from m_motorInfo. It is false before SetAxisInfo, so the wait
        /// and busy helpers do nothing until then.
        /// </summary>
        private bool IsEnabled
        {
            get 
            {
                return m_motorInfo != null && m_motorInfo.IsEnabled;
            }
        }

        /// <summary>
        /// Fixed label used in error messages.
        /// </summary>
        private string Name
        {
            get
            {
                return "EZ4AXIS";
            }
        }

        /// <summary>
        /// The getter clamps the stored velocity to 1 through 2^24 (16777216). The setter clamps
        /// the value, stores it back into the configuration and sends it as a V command, so each
        /// assignment reaches the controller; axis 2 and 3200 give "V,3200,,R".
        /// </summary>
        private int Velocity
        {
            get
            {
                var maxVel = 1 << 24;
                return Math.Max(1, Math.Min(maxVel, m_config.velocity));
            }
            set
            {
                int maxVel = 1 << 24;
                int minVel = 1;
                m_config.velocity = Math.Max(minVel, Math.Min(maxVel, value));

                SendCommand(string.Format("V{0}R", MultiAxisFormat(m_config.velocity)));
            }
        }

        /// <summary>
        /// Clamps acceleration to 0 through 65000. The setter stores the clamped value and sends an
        /// L command formatted like the one for Velocity.
        /// </summary>
        private int Acceleration
        {
            get
            {
                int maxAccel = 65000;
                return Math.Max(0, Math.Min(maxAccel, m_config.acceleration));
            }
            set
            {
                int maxAccel = 65000;
                int minAccel = 0;
                m_config.acceleration = Math.Max(minAccel, Math.Min(maxAccel, value));

                SendCommand(string.Format("L{0}R", MultiAxisFormat(m_config.acceleration)));
            }
        }

        /// <summary>
        /// Polls the hardware status until it reports ready, the timeout passes or cxEvent is
        /// signaled. The 5 ms WaitOne serves as both the poll delay and the cancel check; with no
        /// event passed, a fresh unsignaled one makes it a plain 5 ms pause. A timeout returns
        /// without error, and callers go on to send their commands.
        /// </summary>
        private void WaitHardwareNotBusy(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (!IsEnabled)
            {
                return;
            }

            var timeToExit = DateTime.Now + timeout;
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            while (IsHardwareBusy() &&
                   DateTime.Now < timeToExit &&
                   !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5.0)))
            {
            }
        }

        /// <summary>
        /// Same loop as WaitHardwareNotBusy, but it polls the per-axis state from IsAxisBusy.
        /// </summary>
        private void WaitAxisNotBusy(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (!IsEnabled)
            {
                return;
            }

            var timeToExit = DateTime.Now + timeout;
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            while (IsAxisBusy() &&
                   DateTime.Now < timeToExit &&
                   !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5.0)))
            {
            }
        }

        /// <summary>
        /// Sends the "Q" status query: bit 5 clear means busy, so status 32 is idle and status 0 is
        /// busy. A disabled axis is never busy.
        /// </summary>
        private bool IsHardwareBusy()
        {
            if (IsEnabled)
            {
                int status;
                SendCommand("Q", out status);
                return (status & (1 << 5)) == 0;
            }

            return false;
        }

        /// <summary>
        /// The "?aQ" reply should hold four comma-separated values, one per axis, and the value at
        /// position axis-1 is nonzero while that axis is busy; with reply "0,1,0,0", axis 2 is
        /// busy. Any other reply shape or a non-numeric entry falls back to the board-wide "Q" bit
        /// test.
        /// </summary>
        private bool IsAxisBusy()
        {
            if (IsEnabled)
            {
                int status;
                var statusStr = SendCommand("?aQ", out status)
                    .Split(new char[] { ',' });
                if (statusStr.Length == 4 && int.TryParse(statusStr[m_config.axis - 1], out status))
                {
                    return status != 0;
                }
                else
                {
                    SendCommand("Q", out status);
                    return (status & (1 << 5)) == 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a four-slot comma list with the value in the configured axis's slot and the other
        /// slots empty; axis 2 and value 500 give ",500,,". Used for the V, L and A commands, which
        /// pick the axis by slot instead of by the aM prefix.
        /// </summary>
        private string MultiAxisFormat<T>(T value)
        {
            return string.Join(",", Enumerable.Range(1, 4).Select(
                    (i) => (i == m_config.axis) ? value.ToString() : string.Empty));
        }

        /// <summary>
        /// Clamps a physical position into the range, accepting RangeMin and RangeMax in either
        /// order.
        /// </summary>
        internal double LimitRealPosition(double pos)
        {
            var min = Math.Min(m_motorInfo.RangeMin, m_motorInfo.RangeMax);
            var max = Math.Max(m_motorInfo.RangeMin, m_motorInfo.RangeMax);

            return Math.Min(max, Math.Max(min, pos));
        }

        /// <summary>
        /// Clamps in microsteps. Both range ends are converted first and then reordered, because
        /// when Direction is not 1 the conversion runs backwards and RangeMin maps to the larger
        /// count.
        /// </summary>
        internal int LimitEncoderPosition(int pos)
        {
            var min = this.RealPosToEncoder(m_motorInfo.RangeMin);
            var max = this.RealPosToEncoder(m_motorInfo.RangeMax);

            int encMin = Math.Min(min, max);
            int encMax = Math.Max(min, max);

            return Math.Min(encMax, Math.Max(encMin, pos));
        }

        /// <summary>
        /// Clamps the target, records it in commandedPos before sending, and issues an absolute A
        /// move for this axis. Any failure is rethrown wrapped, with the axis name in the message.
        /// </summary>
        private void MoveToEncoderPosDirect(int pos)
        {
            try
            {
                pos = LimitEncoderPosition(pos);
                commandedPos = pos;
                SendCommand(string.Format("A{0}R", MultiAxisFormat(pos)));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to move actuator {0}.", Name ?? "<none>"), ex);
            }
        }

        /// <summary>
        /// Converts to microsteps, then goes through the same clamp and send.
        /// </summary>
        private void MoveToRealPosDirect(double pos)
        {
            this.MoveToEncoderPosDirect(this.RealPosToEncoder(pos));
        }

        /// <summary>
        /// Offsets from the last commanded target, not from the measured position, so consecutive
        /// jogs add up even while a move is still running.
        /// </summary>
        private void MoveRelativeEncoderDirect(int jog)
        {
            this.MoveToEncoderPosDirect(commandedPos + jog);
        }

        /// <summary>
        /// Same in physical units: the last target is converted to units, the jog is added, and the
        /// sum is converted back and clamped.
        /// </summary>
        private void MoveRelativeRealDirect(double jog)
        {
            this.MoveToRealPosDirect(this.EncoderPosToReal(commandedPos) + jog);
        }

        /// <summary>
        /// Converts units to microsteps, rounded to nearest with midpoints going to even, as
        /// Math.Round does by default. With unitsPerStep 0.5 and 16 microsteps per step, 10 units
        /// give 10*16/0.5 = 320. A zero unitsPerStep makes the quotient infinite or NaN, and
        /// Convert.ToInt32 then throws.
        /// </summary>
        internal int UnitsToMicrosteps(double realPos)
        {
            return Convert.ToInt32(Math.Round((realPos * m_config.microstepsPerStep) / m_config.unitsPerStep));
        }

        /// <summary>
        /// Inverse scaling with no rounding; 320 microsteps with unitsPerStep 0.5 give 10 units.
        /// </summary>
        internal double MicrostepsToUnits(double motorPos)
        {
            return (motorPos * m_config.unitsPerStep) / m_config.microstepsPerStep;
        }

        /// <summary>
        /// Maps a microstep count to a physical position. Direction 1 counts up from RangeMin minus
        /// RangeOffset, and any other direction counts down from RangeMax plus RangeOffset. Apart
        /// from rounding, it exactly inverts RealPosToEncoder.
        /// </summary>
        internal double EncoderPosToReal(int motorPos)
        {
            if (this.m_motorInfo.Direction == 1)
            {
                return this.m_motorInfo.RangeMin - this.m_motorInfo.RangeOffset + this.MicrostepsToUnits(motorPos);
            }
            else
            {
                return this.m_motorInfo.RangeOffset + this.m_motorInfo.RangeMax - this.MicrostepsToUnits(motorPos);
            }
        }

        /// <summary>
        /// Example with Direction 1, RangeMin 0, RangeOffset 2 and unitsPerStep 0.5: position 10
        /// becomes 2 - 0 + 10 = 12 units, which is 384 microsteps, and EncoderPosToReal(384) gives
        /// 0 - 2 + 12 = 10 again.
        /// </summary>
        internal int RealPosToEncoder(double realPos)
        {
            if (this.m_motorInfo.Direction == 1)
            {
                return this.UnitsToMicrosteps(this.m_motorInfo.RangeOffset - this.m_motorInfo.RangeMin + realPos);
            }
            else
            {
                return this.UnitsToMicrosteps(this.m_motorInfo.RangeOffset + this.m_motorInfo.RangeMax - realPos);
            }
        }

        /// <summary>
        /// Velocity uses the same scale with no offset, and a missing configuration yields zero.
        /// 3200 microsteps per second with unitsPerStep 0.5 gives 100 units per second.
        /// </summary>
        internal double EncoderVelocityToReal(int V)
        {
            return (m_config == null) ? 0.0 : V * m_config.unitsPerStep / m_config.microstepsPerStep;
        }

        /// <summary>
        /// Rounds to nearest; 100 units per second with unitsPerStep 0.5 gives 3200.
        /// </summary>
        internal int RealVelocityToEncoder(double velocity)
        {
            return (m_config == null) ? 0 : (int)Math.Round(velocity * m_config.microstepsPerStep / m_config.unitsPerStep);
        }

        /// <summary>
        /// Setting it only changes where the next relative move starts; nothing is sent to the
        /// controller.
        /// </summary>
        internal int CommandedPosition
        {
            get
            {
                return commandedPos;
            }
            set
            {
                commandedPos = value;
            }
        }

        /// <summary>
        /// Full setup with optional homing, cancelable through cxEvent. Without a callback it runs
        /// on the caller's thread and throws on error. With a callback it queues itself on the
        /// thread pool without the callback, then passes the exception, or null on success, to the
        /// callback.
        /// </summary>
        private void Initialize(WaitHandle cxEvent, Action<Exception> callback)
        {
             cxEvent = cxEvent ?? new ManualResetEvent(false);

            if (callback == null)
            {
                // Already canceled, so it returns before any validation.
                if (cxEvent.WaitOne(0))
                {
                    return;
                }

                // Same checks as SetAxisInfo; each one throws before any command is sent.
                if (m_config == null)
                {
                    throw new Exception("No configuration is defined.");
                }
                else if (0 > m_config.homeDirection || 1 < m_config.homeDirection)
                {
                    throw new ArgumentOutOfRangeException("'HomeDirection' must be 0 or 1.");
                }
                else if (0 > m_config.homePolarity || 1 < m_config.homePolarity)
                {
                    throw new ArgumentOutOfRangeException("'HomePolarity' must be 0 or 1.");
                }
                else if (!(new[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 }).Contains(m_config.microstepsPerStep))
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("'MicrostepsPerStep' may not be {0}.", m_config.microstepsPerStep));
                }
                else if (0 > m_config.moveCurrent || 100 < m_config.moveCurrent)
                {
                    throw new ArgumentOutOfRangeException("'MoveCurrent' must be between 0 and 100.");
                }
                else if (0 > m_config.holdCurrent || 50 < m_config.holdCurrent)
                {
                    throw new ArgumentOutOfRangeException("'HoldCurrent' must be between 0 and 50.");
                }

                // Locking on this keeps the command sequences of Initialize, SetAxisInfo and
                // Configure from interleaving on this axis. Cancellation is checked again after
                // each wait.
                lock(this)
                {
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    WaitHardwareNotBusy(m_config.InitTimeout, cxEvent);

                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    // Axis-addressed setup: home direction and polarity first, then move and hold
                    // current.
                    SendCommand(string.Format("aM{0}F{1}f{2}R", m_config.axis, m_config.homeDirection, m_config.homePolarity));
                    SendCommand(string.Format("aM{0}m{1}h{2}R", m_config.axis, m_config.moveCurrent, m_config.holdCurrent));
                    // Assigning the properties clamps the configured values and sends the V and L
                    // commands.
                    Velocity = m_config.velocity;
                    Acceleration = m_config.acceleration;
                    // Extra configured characters go out after the standard setup, with the axis
                    // prefix and an R appended when missing, so "j4" on axis 2 becomes "aM2j4R".
                    if (!string.IsNullOrWhiteSpace(m_config.specialCommand))
                    {
                        var special = m_config.specialCommand;
                        if (!special.EndsWith("R"))
                        {
                            special += "R";
                        }
                        SendCommand(string.Format("aM{0}{1}", m_config.axis, special));
                    }
                    if (m_config.homeEnable && !cxEvent.WaitOne(0))
                    {
                        WaitHardwareNotBusy(m_config.InitTimeout, cxEvent);
                        // The Z count is the larger endpoint magnitude in microsteps, doubled,
                        // with a floor of 400000. Endpoints at 300000 and -10 give 600000;
                        // endpoints at 1000 and 2000 give 400000.
                        var minPos = Math.Abs(RealPosToEncoder(m_motorInfo.RangeMin));
                        var maxPos = Math.Abs(RealPosToEncoder(m_motorInfo.RangeMax));
                        var pos = Math.Max(400000, 2 * Math.Max(minPos, maxPos));
                        SendCommand(string.Format("aM{0}Z{1}R", m_config.axis, pos));
                        // Blocks until the axis stops, the timeout passes or the cancel event is
                        // signaled.
                        WaitMoveComplete(m_config.InitTimeout, cxEvent);
                    }
                }
            }
            else
            {
                // QueueUserWorkItem returns false when the item could not be queued; the callback
                // is then never called, and this method throws instead.
                var isSched = ThreadPool.QueueUserWorkItem((_) =>
                {
                    Exception ex = null;
                    try
                    {
                        this.Initialize(cxEvent, null);
                    }
                    catch (Exception lex)
                    {
                        ex = lex;
                    }
                    finally
                    {
                        // Through finally, the callback runs once for each queued run, whether
                        // initialization succeeded or threw.
                        callback(ex);
                    }
                });

                if (!isSched)
                    throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Judged per axis when the "?aQ" reply allows it, so a move on another axis does not count
        /// as busy.
        /// </summary>
        private bool IsBusy()
        {
            return IsAxisBusy();
        }

        /// <summary>
        /// Reads this axis's position from the "?aA" reply, which must hold exactly four
        /// comma-separated numbers; for axis 3, "10,20,30,40" gives 30. A disabled axis reports 0.
        /// Parse and transport errors are wrapped twice, and the outer message names the axis.
        /// </summary>
        private int GetEncoderPosition()
        {
            if (!IsEnabled)
            {
                return 0;
            }

            try
            {
                int dummy;

                var strReply = SendCommand("?aA", out dummy);
                var replies = strReply.Trim().Split(',');

                if (replies == null || replies.Length != 4)
                {
                    throw new Exception(string.Format(
                                    "Unable to parse response: '{0}'", strReply ?? "<null>"));
                }
                try
                {
                    return int.Parse(replies[m_config.axis - 1]);
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(
                                    "Non-numeric position data encountered: '{0}'", 
                                    strReply), ex);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to read position of actuator {0}.", Name ?? "<none>"),ex);
            }
        }

        /// <summary>
        /// Measured position in physical units.
        /// </summary>
        private double GetRealPosition()
        {
            return this.EncoderPosToReal(GetEncoderPosition());
        }

        /// <summary>
        /// Redefines the current position without moving. It clamps the count, waits for the
        /// hardware, sends a z command with it, then records it as the commanded target so relative
        /// moves start from it.
        /// </summary>
        private void AssignEncoderPosition(int pos)
        {
            try
            {
                pos = LimitEncoderPosition(pos);

                WaitHardwareNotBusy(m_config.InitTimeout, null);
                SendCommand(string.Format("aM{0}z{1}R", m_config.axis, pos));
                commandedPos = pos;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Failed to assign encoder position for actuator {0}.", Name ?? "<none>"), ex);
            }
        }

        /// <summary>
        /// Goes through RealPosToEncoder, so AssignPosition(home) makes the current spot read back
        /// as home.
        /// </summary>
        private void AssignRealPosition(double pos)
        {
            AssignEncoderPosition(RealPosToEncoder(pos));
        }

        /// <summary>
        /// These wrappers pass straight through to the Direct methods; the public move methods call
        /// them.
        /// </summary>
        private void MoveToEncoderPos(int pos)
        {
            MoveToEncoderPosDirect(pos);
        }
        
        private void MoveToRealPos(double pos)
        {
            MoveToEncoderPos(RealPosToEncoder(pos));
        }

        private void MoveRelativeEncoder(int jog)
        {
            MoveRelativeEncoderDirect(jog);
        }

        private void MoveRelativeReal(double jog)
        {
            MoveRelativeRealDirect(jog);
        }

        /// <summary>
        /// Waits on IsBusy, polling like WaitHardwareNotBusy; the homing step in the private
        /// Initialize uses it.
        /// </summary>
        private void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (!IsEnabled)
            {
                return;
            }

            var timeToExit = DateTime.Now + timeout;
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            while (IsBusy() &&
                   DateTime.Now < timeToExit &&
                   !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5.0)))
            {
            }
        }
        #endregion

        #region StageAxis
        /// <summary>
        /// Read-only views of base-class initialization state for other code in this assembly.
        /// </summary>
        internal bool WasCanceled { get { return m_cancelInitialize; } }
        internal bool OverrideHomePosition { get { return m_bOverrideHomePosition; } }
        internal double SavedPosition { get { return m_savedPosition; } }

        /// <summary>
        /// Must be called before any other operation. It stores the info even when the type is
        /// wrong or the axis is disabled: info that is not MOTORINFO_EZ4AXIS throws, and a disabled
        /// axis returns true with no validation and no commands. Otherwise it validates the
        /// configuration, sends the axis setup under the lock, resyncs commandedPos from the
        /// encoder and finally requires Test to pass. Every error is rethrown wrapped as "Axis
        /// configuration failure."
        /// </summary>
        public override bool SetAxisInfo(MOTORINFO _info)
        {
            try
            {
                m_info = _info;

                var obj = m_info as MOTORINFO_EZ4AXIS;
                if (obj == null)
                {
                    throw new ArgumentNullException("Missing motor information.");
                }
                m_motorInfo = obj;
                m_config = obj.Config;

                if (IsDisabled)
                {
                    return true;
                }

                // Limits: home direction and polarity are 0 or 1, microsteps a power of two up to
                // 256, move current 0 to 100 and hold current 0 to 50.
                if (m_config == null)
                {
                    throw new Exception("No configuration is defined.");
                }
                else if (0 > m_config.homeDirection || 1 < m_config.homeDirection)
                {
                    throw new ArgumentOutOfRangeException("'HomeDirection' must be 0 or 1.");
                }
                else if (0 > m_config.homePolarity || 1 < m_config.homePolarity)
                {
                    throw new ArgumentOutOfRangeException("'HomePolarity' must be 0 or 1.");
                }
                else if (!(new[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 }).Contains(m_config.microstepsPerStep))
                {
                    throw new ArgumentOutOfRangeException(
                        string.Format("'MicrostepsPerStep' may not be {0}.", m_config.microstepsPerStep));
                }
                else if (0 > m_config.moveCurrent || 100 < m_config.moveCurrent)
                {
                    throw new ArgumentOutOfRangeException("'MoveCurrent' must be between 0 and 100.");
                }
                else if (0 > m_config.holdCurrent || 50 < m_config.holdCurrent)
                {
                    throw new ArgumentOutOfRangeException("'HoldCurrent' must be between 0 and 50.");
                }

                lock (this)
                {
                    WaitHardwareNotBusy(m_config.InitTimeout, null);
                    SendCommand(string.Format("aM{0}F{1}f{2}R", m_config.axis, m_config.homeDirection, m_config.homePolarity));
                    SendCommand(string.Format("aM{0}m{1}h{2}R", m_config.axis, m_config.moveCurrent, m_config.holdCurrent));
                    Velocity = m_config.velocity;
                    Acceleration = m_config.acceleration;

                    if (!string.IsNullOrWhiteSpace(m_config.specialCommand))
                    {
                        var special = m_config.specialCommand;
                        if (!special.EndsWith("R"))
                        {
                            special += "R";
                        }
                        SendCommand(string.Format("aM{0}{1}", m_config.axis, special));
                    }

                    // Relative moves then start from wherever the axis actually is.
                    commandedPos = GetEncoderPosition();
                }

                // Test disables the axis when the transport is not connected, so a failed check
                // leaves IsDisabled true as well as throwing.
                if (!Test())
                {
                    throw new Exception(string.Format("No response from motor controller, '{0}'", m_config.index));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Axis configuration failure.", ex);
            }

            return true;
        }

        /// <summary>
        /// Only updates the stored range; nothing is sent. The range feeds clamping, conversions
        /// and the homing count. false means no motor info has been supplied yet.
        /// </summary>
        public override bool SetRange(double min, double max)
        {
            try
            {
                if (m_motorInfo == null)
                {
                    return false;
                }
                m_motorInfo.RangeMin = min;
                m_motorInfo.RangeMax = max;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'SetRange' command.", ex);
            }
        }

        /// <summary>
        /// Shifts the mapping between microsteps and physical units: existing counts read as
        /// different positions, and the motor does not move.
        /// </summary>
        public override bool SetRangeOffset(double offset)
        {
            try
            {
                if (m_motorInfo == null)
                {
                    return false;
                }
                m_motorInfo.RangeOffset = offset;
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error sending 'SetRangeOffset' command.", ex);
            }
        }

        /// <summary>
        /// Full initialization: configure, set the maximum speed, send the homing command, wait,
        /// then move to the saved position when home override is on and a position was saved, else
        /// to Home. Each wait polls every 500 ms and honours CancelInitialize by stopping and
        /// returning false. Errors set Status to their message and are rethrown wrapped.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                if (!m_info.IsEnabled)
                {
                    Status = "Disabled";
                    return true;
                }

                // Cleared so a cancel from an earlier run does not stop this one.
                m_cancelInitialize = false;
                if (!Configure())
                {
                    throw new Exception("Stage configure failed");
                }

                // Moves during initialization run at the maximum speed from the motor info.
                SetVelocity(m_info.SpeedMax);

                // drive to limit
                Status = "Drive to limit";
                if (!Home())
                {
                    throw new Exception("Stage limit failed");
                }
                // No timeout applies here; only the end of motion or a cancel ends the loop.
                while (IsMoving())
                {
                    if (m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }

                    Thread.Sleep(500);
                }

                // NaN marks that no position was saved, and the home position is used instead.
                if (m_bOverrideHomePosition && !double.IsNaN(m_savedPosition))
                {
                    Status = "Move to saved position";
                    if (!MoveAbsolute(m_savedPosition))
                    {
                        throw new Exception("Stage move failure");
                    }
                }
                else
                {
                    Status = "Move to home position";
                    if (!MoveAbsolute(m_info.Home))
                    {
                        throw new Exception("Stage move failure");
                    }
                }
                while (IsMoving())
                {
                    if (m_cancelInitialize)
                    {
                        Stop();
                        Status = "Initialize canceled";
                        return false;
                    }

                    Thread.Sleep(500);
                }

                Status = "Initialized and ready";
                return true;
            }
            catch (Exception ex)
            {
                Status = ex.Message;
                throw new Exception("Error sending 'Initialize' command.", ex);
            }
        }

        /// <summary>
        /// Sets up without moving: configures, sets the maximum speed and declares the current
        /// position to be home. Unlike Initialize it does not rethrow. On error it records the
        /// message, tries to stop, ignores any error from that, and returns false.
        /// </summary>
        public override bool InitializeInPlace()
        {
            try
            {
                if(!m_info.IsEnabled)
                {
                    Status = "Disabled";
                    return true;
                }

                m_cancelInitialize = false;
                if(!Configure())
                {
                    throw new Exception("Stage configure failed");
                }

                SetVelocity(m_info.SpeedMax);
                AssignPosition(m_motorInfo.Home);

                Status = "Initialized and ready";
                return true;
            }
            catch(Exception ex)
            {
                Status = ex.Message;
                try
                {
                    Stop();
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Only raises the flag; the wait loops in Initialize see it at their next 500 ms poll.
        /// </summary>
        public override bool CancelInitialize()
        {
            m_cancelInitialize = true;
            return true;
        }

        /// <summary>
        /// Reapplies the configuration under the lock. It waits for the hardware, checks the
        /// firmware, and sends the home setup, the currents, velocity, acceleration and any extra
        /// command, then resyncs commandedPos. Any exception, including a firmware mismatch,
        /// becomes false. A disabled axis counts as configured.
        /// </summary>
        public override bool Configure()
        {
            if(!m_info.IsEnabled)
            {
                return true;
            }

            try
            {
                lock (this)
                {
                    WaitHardwareNotBusy(m_config.InitTimeout, null);
                    CheckFirmwareRequirement();
                    SendCommand(string.Format("aM{0}F{1}f{2}R", m_config.axis, m_config.homeDirection, m_config.homePolarity));
                    SendCommand(string.Format("aM{0}m{1}h{2}R", m_config.axis, m_config.moveCurrent, m_config.holdCurrent));
                    Velocity = m_config.velocity;
                    Acceleration = m_config.acceleration;

                    if (!string.IsNullOrWhiteSpace(m_config.specialCommand))
                    {
                        var special = m_config.specialCommand;
                        if (!special.EndsWith("R"))
                        {
                            special += "R";
                        }
                        // Here the extra characters are sent as configured, with only a trailing R
                        // added and no axis prefix.
                        SendCommand(special);
                    }

                    commandedPos = GetEncoderPosition();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A disabled axis counts as valid; Disable also resets Status to "Disabled".
        /// </summary>
        public override bool ConnectionValid()
        {
            if (this.IsDisabled)
            {
                this.Disable();
                return true;
            }

            return m_stageCom.IsConnected();
        }
        #endregion

        #region IKStage
        public override void Dispose()
        {
        }

        /// <summary>
        /// Clears the enabled flag on the shared motor info, so every method that checks IsDisabled
        /// or IsEnabled returns early from then on.
        /// </summary>
        public override void Disable()
        {
            Status = "Disabled";
            m_info.IsEnabled = false;
        }

        /// <summary>
        /// Missing motor info counts as disabled.
        /// </summary>
        public override bool IsDisabled
        {
            get 
            {
                return m_info == null || !m_info.IsEnabled;
            }
        }

        public override void AssignPosition(double pos)
        {
            if (!IsDisabled)
            {
                AssignRealPosition(pos);
            }
        }

        /// <summary>
        /// Sends a fixed count of 400000, unlike the private Initialize, which scales the count
        /// with the range. It does not wait for the motion to finish.
        /// </summary>
        public override bool Home()
        {
            if(IsDisabled)
            {
                return true;
            }
            SendCommand(string.Format("aM{0}Z400000R", m_config.axis));
            return true;
        }

        /// <summary>
        /// Stops the axis, then resyncs commandedPos from the encoder so the next relative move
        /// starts where the axis halted. The stopping notification is sent whether or not the stop
        /// succeeded, and the position read it makes can throw.
        /// </summary>
        public override bool Stop()
        {
            if(IsDisabled)
            {
                return true;
            }

            bool isSuccess;

            try
            {
                // Controller motor type specific method of stopping actuator.
                SendTerminateCommand();
                commandedPos = GetEncoderPosition();
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }

            if (StoppingEventRequired)
            {
                StoppingNotify(GetPosition());
            }

            return isSuccess;
        }

        /// <summary>
        /// Constant-speed motion is done as a move to the end of the range in the direction of the
        /// sign, at that speed. Zero sends nothing and returns true. The new speed stays in effect
        /// for later moves.
        /// </summary>
        public override bool MoveVelocity(double micronsPerSec)
        {
            if(!m_info.IsEnabled)
            {
                return true;
            }

            try
            {
                if(0 < micronsPerSec)
                {
                    SetVelocity(micronsPerSec);
                    MoveAbsolute(m_motorInfo.RangeMax);
                }
                else if(0 > micronsPerSec)
                {
                    SetVelocity(Math.Abs(micronsPerSec));
                    MoveAbsolute(m_motorInfo.RangeMin);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override bool MoveRelative(double microns)
        {
            if(!m_info.IsEnabled)
            {
                return true;
            }

            // Both stay zero when no started listener is attached; only StartedNotify reads them.
            double startPos = 0.0, moveVelocity = 0.0;
            if (StartedEventRequired)
            {
                startPos = GetPosition();
                moveVelocity = GetVelocity() * (microns < 0 ? -1 : 1);
            }
            bool isSuccess;

            // Any failure from the move becomes false, and no notifications are sent.
            try
            {
                MoveRelativeReal(microns);
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }
            if(isSuccess && StartedEventRequired)
            {
                StartedNotify(startPos, moveVelocity);
            }
            if(isSuccess && StoppedEventRequired)
            {
                // Watcher on a pool thread: polls IsMoving every 50 ms for at most 30 seconds from
                // its start, then reports the position, so a move lasting longer than that is
                // reported before it ends.
                ThreadPool.QueueUserWorkItem((_) =>
                {
                    var timeout = TimeSpan.FromSeconds(30.0);
                    var timeToExit = DateTime.Now;

                    while (DateTime.Now - timeToExit < timeout &&
                           IsMoving())
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(50.0));
                    }

                    StoppedNotify(GetPosition());
                });
            }
            return isSuccess;
        }

        /// <summary>
        /// Same flow as MoveRelative, but the target is clamped into the range, and the reported
        /// direction is the sign of the target minus the current position.
        /// </summary>
        public override bool MoveAbsolute(double microns)
        {
            if(!m_info.IsEnabled)
            {
                return true;
            }

            double startPos = 0.0, moveVelocity = 0.0;
            if (StartedEventRequired)
            {
                startPos = GetPosition();
                moveVelocity = GetVelocity() * (microns < startPos ? -1 : 1);
            }
            bool isSuccess;

            try
            {
                MoveToRealPos(microns);
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }
            if (isSuccess && StartedEventRequired)
            {
                StartedNotify(startPos, moveVelocity);
            }
            if (isSuccess && StoppedEventRequired)
            {
                ThreadPool.QueueUserWorkItem((_) =>
                {
                    var timeout = TimeSpan.FromSeconds(30.0);
                    var timeToExit = DateTime.Now;

                    while (DateTime.Now - timeToExit < timeout &&
                           IsMoving())
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(50.0));
                    }

                    StoppedNotify(GetPosition());
                });
            }
            return isSuccess;
        }

        /// <summary>
        /// Stores the speed in the base first, even when the axis is disabled, then sends the
        /// base's stored value in microsteps per second; with unitsPerStep 0.5, 100 per second
        /// becomes V 3200. The Velocity setter raises values below 1 to 1.
        /// </summary>
        public override bool SetVelocity(double micronsPerSec)
        {
            base.SetVelocity(micronsPerSec);

            if (IsDisabled)
            {
                return true;
            }

            try
            {
                Velocity = RealVelocityToEncoder(GetVelocity());
            }
            catch
            {
                return false;
            }

            return true;
        }

        public override bool SetAcceleration(double micronsPerSec2)
        {
            return true;
        }

        public override bool SetDeceleration(double micronsPerSec2)
        {
            return true;
        }

        /// <summary>
        /// Rounds both currents and stores them in the configuration even for a disabled axis, so
        /// they apply at the next setup; only an enabled axis gets the aM current command. Returns
        /// false when the info is not this controller's type.
        /// </summary>
        public override bool SetCurrents(double move, double hold)
        {
            var obj = m_info as MOTORINFO_EZ4AXIS;
            if (obj == null)
            {
                return false;
            }

            m_config.moveCurrent = Convert.ToInt32(Math.Round(move));
            m_config.holdCurrent = Convert.ToInt32(Math.Round(hold));

            if (IsDisabled)
            {
                return true;
            }

            try
            {
                this.SendCommand(string.Format("aM{0}m{1}h{2}R", m_config.axis, m_config.moveCurrent, m_config.holdCurrent));
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Write-only switch: true sends the engaged hold current and false the normal hold
        /// current, while the move current stays the same.
        /// </summary>
        public override bool IsEngaging
        {
            set
            {
                if (IsDisabled)
                {
                    return;
                }

                if (this.m_motorInfo != null && this.m_motorInfo.IsEnabled)
                {
                    this.SendCommand(string.Format(
                            "aM{0}m{1}h{2}R", 
                            this.m_config.axis, 
                            this.m_config.moveCurrent,
                            value ? this.m_config.engagedHoldCurrent : this.m_config.holdCurrent));
                }
            }
        }
        
        /// <summary>
        /// Zero for a disabled axis; otherwise reads the encoder and converts.
        /// </summary>
        public override double GetPosition()
        {
            if(IsDisabled)
            {
                return 0.0;
            }
            return GetRealPosition();
        }

        /// <summary>
        /// Reads m_info directly, so SetAxisInfo must have run first.
        /// </summary>
        public override bool IsMoving()
        {
            if(!m_info.IsEnabled)
            {
                return false;
            }

            return IsBusy();
        }

        public override bool IsStopped()
        {
            return !IsMoving();
        }

        /// <summary>
        /// Builds a state text from the axis id followed by the encoder count, DISABLED or
        /// NOTCONNECTED.
        /// </summary>
        public override string GetHardwareStateString()
        {
            var strReport = m_info.AxisId.ToString();
            if(ConnectionValid())
            {
                if(m_info.IsEnabled)
                {
                    if(m_motorInfo != null)
                    {
                        var pos = GetEncoderPosition();
                        if(0 == pos)
                        {
                            var ran = new Random();
                            strReport += "UNINITIALIZED" + (ran.NextDouble() * ran.NextDouble());
                        }
                        else
                        {
                            strReport += pos.ToString();
                        }
                    }
                }
                else
                {
                    strReport += "DISABLED";
                }
            }
            else
            {
                strReport += "NOTCONNECTED";
            }
            return strReport;
        }

        internal override StageCom StageCom { get { return m_stageCom; } }

        /// <summary>
        /// A disabled axis passes and is marked disabled again. An enabled one is disabled when its
        /// connection is lost, so Test can change the axis state.
        /// </summary>
        public override bool Test()
        {
            if(IsDisabled)
            {
                Disable();
                return true;
            }

            bool isConnected = ConnectionValid();
            if (!isConnected)
            {
                Disable();
            }
            return isConnected;
        }
        #endregion
    }
}
