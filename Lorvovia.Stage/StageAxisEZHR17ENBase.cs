/*
 * Drives one stepper axis by building text commands and passing them to abstract SendCommand
 * overloads that derived classes carry to the controller. SetAxisInfo must come first: it binds
 * the motor info and configuration, validates them and sends the setup, and most other members
 * read m_config and m_motorInfo. Positions are converted between real units and encoder microsteps
 * from the range, offset and direction in the motor info, and absolute and relative move targets
 * are clamped to that range before they are sent. commandedPos holds the last target sent and is
 * the base for relative moves; setup and Stop reload it from the encoder.
 */
using System;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.Stage
{
    /// <summary>
    /// AllMotion EZHR17EN single-axis stepper controller, addressed by the axis index on a multi-drop line.
    /// The derived classes carry the commands to the controller (serial port or IR6455 pass-through).
    /// </summary>
    public abstract class StageAxisEZHR17ENBase : StageAxis
    {
        #region Abstract interface
        /// <summary>
        /// Sends a command without reading a reply; every command built in this class for this
        /// overload ends in R, and special text gets one appended.
        /// </summary>
        protected abstract void SendCommand(string cmd);
        /// <summary>
        /// Sends a query and returns the reply text, with the status byte in status; IsBusy tests
        /// the status against READY_BIT and GetEncoderPosition parses the reply.
        /// </summary>
        protected abstract string SendCommand(string cmd, out int status);
        /// <summary>
        /// Stop calls this to halt the current move before reading the encoder again.
        /// </summary>
        protected abstract void SendTerminateCommand();
        #endregion

        /// <summary>
        /// Mask of the error bits in the controller status byte.
        /// </summary>
        protected const int ErrorCode = 0x0F;

        protected enum ERROR_CODE
        {
            ERR_NONE = 0,
            ERR_INIT = 1,
            ERR_COMMAND = 2,
            ERR_OPERAND = 3,
            ERR_COMM = 5,
            ERR_INIT_REQ = 7,
            ERR_OVERLOAD = 9,
            ERR_MOVE_NOT_ALLOWED = 11,
            ERR_OVERFLOW = 15,
        }

        /// <summary>
        /// Status bit set by the controller when it is ready (not executing a move).
        /// </summary>
        private const int READY_BIT = 1 << 5;

        /// <summary>
        /// Transport passed to the constructor; ConnectionValid tests it and the StageCom property
        /// exposes it.
        /// </summary>
        protected StageCom m_stageCom;
        /// <summary>
        /// Taken from the motor info in SetAxisInfo; the Velocity and Acceleration setters and
        /// SetCurrents write clamped or rounded values back into it.
        /// </summary>
        protected BaseConfiguration m_config;
        /// <summary>
        /// The motor info cast to the EZHR17EN type; it stays null until SetAxisInfo runs, which is
        /// why IsEnabled, SetRange and SetRangeOffset check it.
        /// </summary>
        protected MOTORINFO_EZHR17EN m_motorInfo;
        /// <summary>
        /// Encoder microsteps of the last target sent, or of the position read after setup or Stop.
        /// MoveRelative adds to this value instead of reading the encoder, so back-to-back relative
        /// moves add up even before the first one finishes.
        /// </summary>
        protected int commandedPos;

        #region Configuration DTO

        /// <summary>
        /// Equals compares every property declared here plus strDefeatInitialize, and Copy copies
        /// them after base.Copy has run.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "EZHR17EN_Base")]
        public class BaseConfiguration : Configuration, IEquatable<BaseConfiguration>, ICloneable
        {
            /// <summary>
            /// Indicates if the motor should be 'homed' at the beginning of an initialization.
            /// </summary>
            [XmlElement("homeEnable")]
            public bool homeEnable { get; set; }

            /// <summary>
            /// The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse.
            /// </summary>
            [XmlElement("homeDirection")]
            public int homeDirection { get; set; }

            /// <summary>
            /// The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse.
            /// </summary>
            [XmlElement("homePolarity")]
            public int homePolarity { get; set; }

            /// <summary>
            /// The AllMotion 'j' parameter.  Microsteps per full step.
            /// </summary>
            [XmlElement("microstepsPerStep")]
            public int microstepsPerStep { get; set; }

            /// <summary>
            /// The AllMotion 'L' parameter.  The motor controller acceleration value.
            /// </summary>
            [XmlElement("acceleration")]
            public int acceleration { get; set; }

            /// <summary>
            /// The AllMotion 'V' parameter.  The motor controller velocity value.
            /// </summary>
            [XmlElement("velocity")]
            public int velocity { get; set; }

            /// <summary>
            /// The AllMotion 'm' parameter.  The motor controller move current value.
            /// </summary>
            [XmlElement("moveCurrent")]
            public int moveCurrent { get; set; }

            /// <summary>
            /// The AllMotion 'h' parameter.  The motor controller hold current value.
            /// </summary>
            [XmlElement("holdCurrent")]
            public int holdCurrent { get; set; }

            /// <summary>
            /// The AllMotion 'h' parameter while the AFM is engaged.
            /// </summary>
            [XmlElement("engagedHoldCurrent")]
            public int engagedHoldCurrent { get; set; }

            /// <summary>
            /// Extra setup characters sent to the motor controller.
            /// </summary>
            [XmlElement("special")]
            public string specialCommand { get; set; }

            /// <summary>
            /// Send OEM packets to the AllMotion controller.
            /// </summary>
            [XmlElement("OEM")]
            public bool useOEMMode { get; set; }

            /// <summary>
            /// Number of units that a full step represents for this unit.
            /// </summary>
            [XmlElement("unitsPerStep")]
            public double unitsPerStep { get; set; }

            /// <summary>
            /// Raw timeout text; InitTimeout parses it.
            /// </summary>
            [XmlElement("InitTimeout")]
            public string strInitTimeout { get; set; }

            [XmlIgnore]
            public TimeSpan InitTimeout
            {
                get
                {
                    // A null, empty or whitespace value falls back to 40 seconds, the same as the
                    // constructor's default text.
                    return string.IsNullOrWhiteSpace(strInitTimeout) ? TimeSpan.FromSeconds(40.0) : ParseTimeSpan(this.strInitTimeout);
                }
            }

            /// <summary>
            /// Sixteen microsteps is one of the values CheckConfiguration accepts; the other
            /// numbers start at zero and homeEnable starts false.
            /// </summary>
            public BaseConfiguration()
            {
                this.microstepsPerStep = 16;
                this.unitsPerStep = 1.0;
                this.strInitTimeout = "40 s";
            }

            public BaseConfiguration(BaseConfiguration obj)
            {
                // Delegates to Copy, so the base fields are copied as well.
                Copy(obj);
            }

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
                // unitsPerStep is compared with Equals rather than ==, so two NaN values count as
                // equal.
                return string.Equals(this.strDefeatInitialize, obj.strDefeatInitialize) &&
                    this.homeEnable == obj.homeEnable &&
                    this.homeDirection == obj.homeDirection &&
                    this.homePolarity == obj.homePolarity &&
                    this.microstepsPerStep == obj.microstepsPerStep &&
                    this.acceleration == obj.acceleration &&
                    this.velocity == obj.velocity &&
                    this.moveCurrent == obj.moveCurrent &&
                    this.holdCurrent == obj.holdCurrent &&
                    this.engagedHoldCurrent == obj.engagedHoldCurrent &&
                    string.Equals(this.specialCommand, obj.specialCommand) &&
                    this.useOEMMode == obj.useOEMMode &&
                    this.unitsPerStep.Equals(obj.unitsPerStep) &&
                    string.Equals(this.strInitTimeout, obj.strInitTimeout);
            }

            public virtual object Clone()
            {
                // Builds a BaseConfiguration even on a derived instance unless that type overrides
                // Clone.
                return new BaseConfiguration(this);
            }

            public void Copy(BaseConfiguration obj)
            {
                // Base fields are copied first, then each field of this type.
                base.Copy(obj);
                this.homeEnable = obj.homeEnable;
                this.homeDirection = obj.homeDirection;
                this.homePolarity = obj.homePolarity;
                this.microstepsPerStep = obj.microstepsPerStep;
                this.acceleration = obj.acceleration;
                this.velocity = obj.velocity;
                this.moveCurrent = obj.moveCurrent;
                this.holdCurrent = obj.holdCurrent;
                this.engagedHoldCurrent = obj.engagedHoldCurrent;
                this.specialCommand = obj.specialCommand;
                this.useOEMMode = obj.useOEMMode;
                this.unitsPerStep = obj.unitsPerStep;
                this.strInitTimeout = obj.strInitTimeout;
            }

            public override string GetConnectionToken()
            {
                // The base token is suffixed with the controller type, so tokens differ from those
                // of other controller types built on the same base.
                return base.GetConnectionToken() + "EZHR17EN";
            }

            public override bool Equals(object obj)
            {
                // Anything that is not a BaseConfiguration becomes null and compares unequal.
                return Equals(obj as BaseConfiguration);
            }

            public override int GetHashCode()
            {
                // Each field is folded in by multiply-then-xor inside unchecked, so overflow wraps
                // instead of throwing; every field hashed here is also compared in Equals, so
                // equal configurations get equal hashes.
                const int prime = 16777619;
                var val = unchecked((int)2166136261);
                val = unchecked((val * prime) ^ this.homeDirection.GetHashCode());
                val = unchecked((val * prime) ^ this.homePolarity.GetHashCode());
                val = unchecked((val * prime) ^ this.microstepsPerStep.GetHashCode());
                val = unchecked((val * prime) ^ this.acceleration.GetHashCode());
                val = unchecked((val * prime) ^ this.velocity.GetHashCode());
                val = unchecked((val * prime) ^ this.moveCurrent.GetHashCode());
                val = unchecked((val * prime) ^ this.holdCurrent.GetHashCode());
                // A null specialCommand is hashed as an empty string so GetHashCode does not
                // throw.
                val = unchecked((val * prime) ^ (specialCommand ?? string.Empty).GetHashCode());
                val = unchecked((val * prime) ^ this.unitsPerStep.GetHashCode());
                return val;
            }
        }
        #endregion

        /// <summary>
        /// Only stores the transport; positions and setup need SetAxisInfo to supply motor info and
        /// configuration.
        /// </summary>
        public StageAxisEZHR17ENBase(StageCom stageCom)
        {
            m_stageCom = stageCom;
        }

        #region Class private helper functions
        private bool IsEnabled
        {
            // Stays false until SetAxisInfo has set m_motorInfo, so IsBusy and GetEncoderPosition
            // answer without sending anything before then.
            get { return m_motorInfo != null && m_motorInfo.IsEnabled; }
        }

        private int Velocity
        {
            set
            {
                // Clamped to 1..16,777,216 (1 << 24) before it is stored and sent: 0 becomes 1 and
                // 20,000,000 becomes 16,777,216.
                m_config.velocity = Math.Max(1, Math.Min(1 << 24, value));
                SendCommand(string.Format("V{0}R", m_config.velocity));
            }
        }

        private int Acceleration
        {
            set
            {
                // Clamped to 0..65000 before it is stored and sent, so a negative value becomes 0.
                m_config.acceleration = Math.Max(0, Math.Min(65000, value));
                SendCommand(string.Format("L{0}R", m_config.acceleration));
            }
        }

        private void CheckConfiguration()
        {
            // The checks run in order and the first failure throws. Velocity and acceleration are
            // not checked here because their setters clamp them, and microstepsPerStep must be a
            // power of two from 1 to 256.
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
                throw new ArgumentOutOfRangeException(string.Format("'MicrostepsPerStep' may not be {0}.", m_config.microstepsPerStep));
            }
            else if (0 > m_config.moveCurrent || 100 < m_config.moveCurrent)
            {
                throw new ArgumentOutOfRangeException("'MoveCurrent' must be between 0 and 100.");
            }
            else if (0 > m_config.holdCurrent || 50 < m_config.holdCurrent)
            {
                throw new ArgumentOutOfRangeException("'HoldCurrent' must be between 0 and 50.");
            }
        }

        private void SendSetup()
        {
            // Sends home direction, home polarity and microsteps in one command, then the two
            // currents, then velocity and acceleration through the clamping setters.
            SendCommand(string.Format("F{0}f{1}j{2}R", m_config.homeDirection, m_config.homePolarity, m_config.microstepsPerStep));
            SendCommand(string.Format("m{0}h{1}R", m_config.moveCurrent, m_config.holdCurrent));
            Velocity = m_config.velocity;
            Acceleration = m_config.acceleration;
            if (!string.IsNullOrWhiteSpace(m_config.specialCommand))
            {
                var special = m_config.specialCommand;
                // Special text that does not end in R gets one appended before it is sent.
                if (!special.EndsWith("R"))
                {
                    special += "R";
                }
                SendCommand(special);
            }
            // The encoder is read last so that commandedPos matches the real position before any
            // relative move.
            commandedPos = GetEncoderPosition();
        }

        private bool IsBusy()
        {
            if (!IsEnabled)
            {
                return false;
            }
            int status;
            SendCommand("Q", out status);
            // READY_BIT is 32, so a status of 0x20 reads as idle and 0x00 as busy; the other bits
            // are ignored.
            return (status & READY_BIT) == 0;
        }

        private void WaitNotBusy(TimeSpan timeout)
        {
            // Polls every 5 ms until the axis is idle, the timeout passes or CancelInitialize sets
            // m_cancelInitialize. It returns without an error on timeout, so callers continue as
            // if the axis were idle.
            var timeToExit = DateTime.Now + timeout;
            while (IsBusy() && DateTime.Now < timeToExit && !m_cancelInitialize)
            {
                Thread.Sleep(5);
            }
        }

        private int GetEncoderPosition()
        {
            if (!IsEnabled)
            {
                // Returns 0 without sending anything when the motor info is missing or disabled.
                return 0;
            }
            int status;
            var strReply = SendCommand("?0", out status);
            try
            {
                // The reply is trimmed before parsing; a null reply or non-numeric text lands in
                // the catch, which wraps the error together with the reply text.
                return int.Parse(strReply.Trim());
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Non-numeric position data encountered: '{0}'", strReply ?? "<null>"), ex);
            }
        }

        internal int UnitsToMicrosteps(double realPos)
        {
            // Example: with 16 microsteps per step and 1.0 unit per step, 2.5 units gives 40.
            // Math.Round rounds a midpoint to the even neighbour.
            return Convert.ToInt32(Math.Round((realPos * m_config.microstepsPerStep) / m_config.unitsPerStep));
        }

        internal double MicrostepsToUnits(double motorPos)
        {
            // Inverse of UnitsToMicrosteps without rounding: 40 microsteps gives 2.5 units with
            // those settings.
            return (motorPos * m_config.unitsPerStep) / m_config.microstepsPerStep;
        }

        internal double EncoderPosToReal(int motorPos)
        {
            // With RangeMin 0, RangeMax 100, RangeOffset 0 and 16 microsteps per unit, encoder
            // 1600 is 100 when Direction is 1 and 0 otherwise, so the other direction counts down
            // from RangeMax.
            if (m_motorInfo.Direction == 1)
            {
                return m_motorInfo.RangeMin - m_motorInfo.RangeOffset + MicrostepsToUnits(motorPos);
            }
            return m_motorInfo.RangeOffset + m_motorInfo.RangeMax - MicrostepsToUnits(motorPos);
        }

        internal int RealPosToEncoder(double realPos)
        {
            if (m_motorInfo.Direction == 1)
            {
                // Inverse of EncoderPosToReal. With the settings above and the reversed direction,
                // real 30 is 70 units, which is 1120 microsteps.
                return UnitsToMicrosteps(m_motorInfo.RangeOffset - m_motorInfo.RangeMin + realPos);
            }
            return UnitsToMicrosteps(m_motorInfo.RangeOffset + m_motorInfo.RangeMax - realPos);
        }

        internal int LimitEncoderPosition(int pos)
        {
            // The two range ends may map in either order. Reversed example: RangeMin gives 1600
            // and RangeMax gives 0, so pos 2000 becomes 1600 and pos -50 becomes 0.
            var min = RealPosToEncoder(m_motorInfo.RangeMin);
            var max = RealPosToEncoder(m_motorInfo.RangeMax);
            return Math.Min(Math.Max(min, max), Math.Max(Math.Min(min, max), pos));
        }

        private void MoveToEncoderPos(int pos)
        {
            try
            {
                // The target is clamped before it is stored, so commandedPos stays inside the
                // range.
                pos = LimitEncoderPosition(pos);
                commandedPos = pos;
                SendCommand(string.Format("A{0}R", pos));
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to move actuator EZHR17EN.", ex);
            }
        }

        private void NotifyMove(double startPos, double moveVelocity)
        {
            // Started fires at once with the start position and the signed velocity.
            if (StartedEventRequired)
            {
                StartedNotify(startPos, moveVelocity);
            }
            if (StoppedEventRequired)
            {
                // A pool thread polls IsMoving every 50 ms for at most 30 s and then fires Stopped
                // with the current position, even if the axis is still moving at the cutoff.
                ThreadPool.QueueUserWorkItem((_) =>
                {
                    var timeToExit = DateTime.Now + TimeSpan.FromSeconds(30.0);
                    while (DateTime.Now < timeToExit && IsMoving())
                    {
                        Thread.Sleep(50);
                    }
                    StoppedNotify(GetPosition());
                });
            }
        }
        #endregion

        #region StageAxis
        public override bool SetAxisInfo(MOTORINFO _info)
        {
            m_info = _info;
            // Motor info of any other type fails the cast and throws.
            m_motorInfo = _info as MOTORINFO_EZHR17EN;
            if (m_motorInfo == null)
            {
                throw new ArgumentNullException("Missing motor information.");
            }
            m_config = m_motorInfo.Config;
            // A disabled axis keeps its info and configuration but skips validation and setup.
            if (IsDisabled)
            {
                return true;
            }
            CheckConfiguration();
            // Configure takes the same lock, so the two never interleave their setup commands.
            lock (this)
            {
                SendSetup();
            }
            return true;
        }

        public override bool SetRange(double min, double max)
        {
            if (m_motorInfo == null)
            {
                return false;
            }
            // The order of min and max is not checked; LimitEncoderPosition sorts the converted
            // ends itself.
            m_motorInfo.RangeMin = min;
            m_motorInfo.RangeMax = max;
            return true;
        }

        public override bool SetRangeOffset(double offset)
        {
            if (m_motorInfo == null)
            {
                return false;
            }
            m_motorInfo.RangeOffset = offset;
            return true;
        }

        public override bool Initialize()
        {
            try
            {
                if (IsDisabled)
                {
                    Status = "Disabled";
                    return true;
                }

                // Clears any earlier cancel so it does not abort this run.
                m_cancelInitialize = false;
                if (!Configure())
                {
                    throw new Exception("Stage configure failed");
                }
                // Homing and the move to the start position both run at SpeedMax.
                SetVelocity(m_info.SpeedMax);

                Status = "Drive to limit";
                // Home only sends the command; the wait that follows covers the homing, and homing
                // is skipped when homeEnable is false.
                if (m_config.homeEnable && !Home())
                {
                    throw new Exception("Stage limit failed");
                }
                // A cancel during the wait stops the axis and returns false rather than throwing.
                WaitNotBusy(m_config.InitTimeout);
                if (m_cancelInitialize)
                {
                    Stop();
                    Status = "Initialize canceled";
                    return false;
                }

                // The saved position is used only when the override is set and the saved value is
                // not NaN; otherwise the axis goes to Home.
                Status = (m_bOverrideHomePosition && !double.IsNaN(m_savedPosition)) ? "Move to saved position" : "Move to home position";
                if (!MoveAbsolute((m_bOverrideHomePosition && !double.IsNaN(m_savedPosition)) ? m_savedPosition : m_info.Home))
                {
                    throw new Exception("Stage move failure");
                }
                // Waits for the move to the start position to end, with the same timeout and
                // cancel check as the homing wait.
                WaitNotBusy(m_config.InitTimeout);
                if (m_cancelInitialize)
                {
                    Stop();
                    Status = "Initialize canceled";
                    return false;
                }

                Status = "Initialized and ready";
                return true;
            }
            catch (Exception ex)
            {
                // The status shows the inner message while the rethrown exception wraps it for the
                // caller.
                Status = ex.Message;
                throw new Exception("Error sending 'Initialize' command.", ex);
            }
        }

        public override bool InitializeInPlace()
        {
            try
            {
                if (IsDisabled)
                {
                    Status = "Disabled";
                    return true;
                }
                m_cancelInitialize = false;
                if (!Configure())
                {
                    throw new Exception("Stage configure failed");
                }
                SetVelocity(m_info.SpeedMax);
                // Declares the current spot to be Home without moving.
                AssignPosition(m_motorInfo.Home);
                Status = "Initialized and ready";
                return true;
            }
            catch (Exception ex)
            {
                // Unlike Initialize, a failure here does not throw: Stop is attempted, its own
                // errors are dropped, and the method returns false.
                Status = ex.Message;
                try { Stop(); }
                catch { }
            }
            return false;
        }

        public override bool CancelInitialize()
        {
            // Only raises the flag; WaitNotBusy ends its loop on it and Initialize then stops the
            // axis.
            m_cancelInitialize = true;
            return true;
        }

        public override bool Configure()
        {
            if (IsDisabled)
            {
                return true;
            }
            try
            {
                CheckConfiguration();
                lock (this)
                {
                    // Waits for the axis to be idle so the setup is not sent during a move; any
                    // failure, including a configuration check, returns false.
                    WaitNotBusy(m_config.InitTimeout);
                    SendSetup();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override bool ConnectionValid()
        {
            if (IsDisabled)
            {
                return true;
            }
            // A disabled axis counts as connected.
            return m_stageCom != null && m_stageCom.IsConnected();
        }

        public override void Dispose()
        {
        }

        public override void Disable()
        {
            Status = "Disabled";
            // With m_info disabled, IsDisabled turns true and most members return without sending
            // anything.
            if (m_info != null)
            {
                m_info.IsEnabled = false;
            }
        }

        public override bool IsDisabled
        {
            get { return m_info == null || !m_info.IsEnabled; }
        }

        public override void AssignPosition(double pos)
        {
            if (IsDisabled)
            {
                return;
            }
            try
            {
                // The real position is converted and clamped, and the axis is allowed to go idle,
                // before the new encoder value is sent.
                var enc = LimitEncoderPosition(RealPosToEncoder(pos));
                WaitNotBusy(m_config.InitTimeout);
                SendCommand(string.Format("z{0}R", enc));
                // Keeps relative moves based on the newly assigned position.
                commandedPos = enc;
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to assign encoder position for actuator EZHR17EN.", ex);
            }
        }

        public override bool Home()
        {
            if (IsDisabled)
            {
                return true;
            }
            var minPos = Math.Abs(RealPosToEncoder(m_motorInfo.RangeMin));
            var maxPos = Math.Abs(RealPosToEncoder(m_motorInfo.RangeMax));
            // Sends twice the larger absolute range end in microsteps, but at least 400000.
            // Example: ends of 1600 and 0 send 400000; ends of 300000 and 0 send 600000. The
            // method returns without waiting.
            SendCommand(string.Format("Z{0}R", Math.Max(400000, 2 * Math.Max(minPos, maxPos))));
            return true;
        }

        public override bool Stop()
        {
            if (IsDisabled)
            {
                return true;
            }
            bool isSuccess;
            try
            {
                SendTerminateCommand();
                // The encoder is read back so the next relative move starts from where the axis
                // stopped.
                commandedPos = GetEncoderPosition();
                isSuccess = true;
            }
            catch
            {
                isSuccess = false;
            }
            // The Stopping notification is sent even when the terminate or the read failed.
            if (StoppingEventRequired)
            {
                StoppingNotify(GetPosition());
            }
            return isSuccess;
        }

        public override bool MoveVelocity(double micronsPerSec)
        {
            if (IsDisabled)
            {
                return true;
            }
            try
            {
                // A positive speed drives toward RangeMax and a negative one toward RangeMin; zero
                // sends nothing and does not stop the axis. The new speed stays set after the
                // move.
                if (0 < micronsPerSec)
                {
                    SetVelocity(micronsPerSec);
                    MoveAbsolute(m_motorInfo.RangeMax);
                }
                else if (0 > micronsPerSec)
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
            if (IsDisabled)
            {
                return true;
            }
            // The position is read only when a Started notification will need it.
            double startPos = StartedEventRequired ? GetPosition() : 0.0;
            try
            {
                // Example with the reversed settings above: commandedPos 1120 is real 30, plus 10
                // gives 40, so the target is 960 before clamping.
                MoveToEncoderPos(RealPosToEncoder(EncoderPosToReal(commandedPos) + microns));
            }
            catch
            {
                return false;
            }
            // The velocity sign follows the requested distance.
            NotifyMove(startPos, GetVelocity() * (microns < 0 ? -1 : 1));
            return true;
        }

        public override bool MoveAbsolute(double microns)
        {
            if (IsDisabled)
            {
                return true;
            }
            double startPos = StartedEventRequired ? GetPosition() : 0.0;
            try
            {
                MoveToEncoderPos(RealPosToEncoder(microns));
            }
            catch
            {
                return false;
            }
            // The sign compares the target with startPos, which is 0.0 when no Started event is
            // needed; in that case StartedNotify is not called, so the sign is not used.
            NotifyMove(startPos, GetVelocity() * (microns < startPos ? -1 : 1));
            return true;
        }

        public override bool SetVelocity(double micronsPerSec)
        {
            // The base stores the speed before the disabled check, so GetVelocity reflects it even
            // on a disabled axis.
            base.SetVelocity(micronsPerSec);
            if (IsDisabled)
            {
                return true;
            }
            try
            {
                // Example: 100 per second with 16 microsteps and 1.0 unit per step gives 1600,
                // which the Velocity setter then clamps.
                Velocity = (int)Math.Round(GetVelocity() * m_config.microstepsPerStep / m_config.unitsPerStep);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override bool SetAcceleration(double micronsPerSec2)
        {
            // Acceleration comes only from the configuration at setup; this call sends nothing.
            return true;
        }

        public override bool SetDeceleration(double micronsPerSec2)
        {
            return true;
        }

        public override bool SetCurrents(double move, double hold)
        {
            if (m_config == null)
            {
                return false;
            }
            // The values are rounded but not range-checked here; they are stored even when the
            // axis is disabled, and CheckConfiguration tests them at the next setup.
            m_config.moveCurrent = Convert.ToInt32(Math.Round(move));
            m_config.holdCurrent = Convert.ToInt32(Math.Round(hold));
            if (IsDisabled)
            {
                return true;
            }
            try
            {
                SendCommand(string.Format("m{0}h{1}R", m_config.moveCurrent, m_config.holdCurrent));
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override bool IsEngaging
        {
            set
            {
                if (IsDisabled)
                {
                    return;
                }
                // The move current stays the same and only the hold current switches between
                // engagedHoldCurrent and holdCurrent.
                SendCommand(string.Format("m{0}h{1}R", m_config.moveCurrent, value ? m_config.engagedHoldCurrent : m_config.holdCurrent));
            }
        }

        public override double GetPosition()
        {
            if (IsDisabled)
            {
                return 0.0;
            }
            return EncoderPosToReal(GetEncoderPosition());
        }

        public override bool IsMoving()
        {
            if (IsDisabled)
            {
                return false;
            }
            // Moving means the controller status lacks READY_BIT.
            return IsBusy();
        }

        public override bool IsStopped()
        {
            return !IsMoving();
        }

        public override string GetHardwareStateString()
        {
            var strReport = m_info.AxisId;
            if (!ConnectionValid())
            {
                return strReport + "NOTCONNECTED";
            }
            if (IsDisabled)
            {
                return strReport + "DISABLED";
            }
            var pos = GetEncoderPosition();
            // An encoder reading of exactly 0 is reported as uninitialized, with a random number
            // appended so that two such reports almost never match.
            if (0 == pos)
            {
                var ran = new Random();
                return strReport + "UNINITIALIZED" + (ran.NextDouble() * ran.NextDouble());
            }
            return strReport + pos.ToString();
        }

        internal override StageCom StageCom { get { return m_stageCom; } }

        public override bool Test()
        {
            if (IsDisabled)
            {
                // Disable also sets the status to "Disabled".
                Disable();
                return true;
            }
            bool isConnected = ConnectionValid();
            if (!isConnected)
            {
                // A failed connection disables the axis, so later calls become no-ops until it is
                // enabled again.
                Disable();
            }
            return isConnected;
        }
        #endregion
    }
}
