/*
 * Drives a stepper-motor controller that takes text commands, and exposes it as an actuator that
 * works in physical units. A nested serializable configuration holds the controller settings and a
 * linear calibration; the conversion helpers turn physical positions and velocities into encoder
 * counts through rangeMin, unitsPerStep and microstepsPerStep. Derived classes supply the
 * transport through SendCommand and SendTerminateCommand, and every query and move here goes
 * through them. Initialize must run before moves: it pushes the settings, optionally homes, and
 * starts a background thread when anti-backlash is configured. That thread and the move methods
 * share isMoving, moveOnStop and moveEvent, so a move against the anti-backlash direction
 * overshoots and then returns.
 */
using Lorvovia.Config;
using Lorvovia.Metric;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
    public abstract class EZHR17ENMotorBase : ActuatorBase, IActuator,
                    IMeterable, IDisposable, IAssignableActuator, IInitializableActuator, 
                    IHomeTestReinitActuator, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase
    {
        /// <summary>
        /// Each member's value is the bit position that IsAtLimit tests in the integer reply to
        /// "?4": SWITCH1 is bit 0x01, SWITCH2 0x02, OPTO1 0x04 and OPTO2 0x08. Reordering the
        /// members changes which bit is read.
        /// </summary>
        private enum LimitSwitch
        {
            SWITCH1, SWITCH2,
            OPTO1, OPTO2,
        }

        /// <summary>
        /// XML-serialized settings for one motor, grouped by attributes for property-grid editing.
        /// Copy and Equals each list every serialized property, so a new property must be added to
        /// both or copies and comparisons will leave it out.
        /// </summary>
        [Serializable()]
        [System.Xml.Serialization.XmlTypeAttribute(TypeName = "EZHR17ENMotorBase")]
        public class BaseConfiguration
            : ActuatorConfig, IEquatable<BaseConfiguration>, ICloneable
        {
            #region Configuration

            #region Parameters (XML serialized)

            /// <summary>
            /// Stored as text; the index property parses it and gives 0 for blank or non-numeric
            /// text.
            /// </summary>
            [Category("Controller")]
            [DisplayName("Index")]
            [Description("The motor controller's index.  (Set to 0 to disable.)")]
            [XmlElement("index")]
            public string strIndex { get; set; }

            [Category("Controller")]
            [DisplayName("Home Enable")]
            [Description("Should the motor be 'homed' on initialize?")]
            [XmlElement("homeEnable")]
            public bool homeEnable { get; set; }

            /// <summary>
            /// Free-text enable flag, read through homeTestReinit; blank means off.
            /// </summary>
            [XmlElement("homeTestReinit")]
            public string strHomeTestReinit { get; set; }

            [Category("Controller")]
            [DisplayName("Home Direction")]
            [Description("The AllMotion 'F' parameter (0 or 1).  The direction the motor will turn to find the home pulse.")]
            [XmlElement("homeDirection")]
            public int homeDirection { get; set; }

            [Category("Controller")]
            [DisplayName("Home Polarity")]
            [Description("The AllMotion 'f' parameter (0 or 1).  The expected polarity of the home pulse.")]
            [XmlElement("homePolarity")]
            public int homePolarity { get; set; }

            [Category("Controller")]
            [DisplayName("Microsteps Per Step")]
            [Description("The AllMotion 'j' parameter.  The number of microsteps per full step.")]
            [XmlElement("microstepsPerStep")]
            public int microstepsPerStep { get; set; }

            [Category("Controller")]
            [DisplayName("Acceleration")]
            [Description("The AllMotion 'L' parameter.  The motor controller acceleration value.")]
            [XmlElement("acceleration")]
            public int acceleration { get; set; }

            [Category("Controller")]
            [DisplayName("Velocity")]
            [Description("The AllMotion 'V' parameter.  The motor controller velocity value.")]
            [XmlElement("velocity")]
            public int velocity { get; set; }

            [Category("Controller")]
            [DisplayName("Min Velocity")]
            [Description("The minimum allowed AllMotion 'V' parameter.")]
            [XmlElement("velocityMin")]
            public int velocityMin { get; set; }

            [Category("Controller")]
            [DisplayName("Max Velocity")]
            [Description("The maximum allowed AllMotion 'V' parameter.")]
            [XmlElement("velocityMax")]
            public int velocityMax { get; set; }

            /// <summary>
            /// The continuous moves apply this only when it parses as an integer, clamped to
            /// velocityMin..velocityMax; otherwise the velocity already set on the controller is
            /// kept.
            /// </summary>
            [Category("Controller")]
            [DisplayName("Manual Velocity")]
            [Description("The velocity (AllMotion 'V' parameter) when manually controlling the actuator.")]
            [XmlElement("velocityManual")]
            public string strVelocityManual { get; set; }

            [Category("Controller")]
            [DisplayName("Move Current")]
            [Description("The AllMotion 'm' parameter.  The motor controller move current value.")]
            [XmlElement("moveCurrent")]
            public int moveCurrent { get; set; }

            [Category("Controller")]
            [DisplayName("Hold Current")]
            [Description("The AllMotion 'h' parameter.  The motor controller hold current value.")]
            [XmlElement("holdCurrent")]
            public int holdCurrent { get; set; }

            /// <summary>
            /// Initialize sends this after the current, velocity and acceleration settings, and
            /// appends a trailing "R" if it lacks one.
            /// </summary>
            [Category("Controller")]
            [DisplayName("Special Command")]
            [Description("Extra setup characters to be sent to the motor controller.")]
            [XmlElement("special")]
            public string specialCommand { get; set; }

            [Category("Controller")]
            [DisplayName("Use OEM-mode packets")]
            [Description("Turn on \"OEM\" mode packet formatting to the AllMotion controller.")]
            [XmlElement("OEM")]
            public bool useOEMMode { get; set; }

            /// <summary>
            /// rangeMin is the physical position that maps to encoder count 0; every position
            /// conversion subtracts it first, and direct moves are clamped to the encoder counts of
            /// rangeMin and rangeMax.
            /// </summary>
            [Category("Linear Calibration")]
            [DisplayName("Range Min (Actuator Units)")]
            [Description("Defines the lower limit of the actuator range (at the home position) in physical units.")]
            [XmlElement("rangeMin")]
            public double rangeMin { get; set; }

            [Category("Linear Calibration")]
            [DisplayName("Range Max (Actuator Units)")]
            [Description("Defines the upper limit of the actuator range in physical units.")]
            [XmlElement("rangeMax")]
            public double rangeMax { get; set; }

            /// <summary>
            /// Together with microstepsPerStep this sets the scale: one encoder count equals
            /// unitsPerStep / microstepsPerStep physical units.
            /// </summary>
            [Category("Linear Calibration")]
            [DisplayName("\"Units\" Per Step")]
            [Description("Actuator units per full step.")]
            [XmlElement("unitsPerStep")]
            public double unitsPerStep { get; set; }

            [Category("Linear Calibration")]
            [DisplayName("Actuator Units")]
            [Description("Physical units used for this actuator.")]
            [XmlElement("actuatorUnits")]
            public string actuatorUnits { get; set; }

            /// <summary>
            /// Serialized as a list of value elements; discreteValuesSpecified decides whether it
            /// is written at all.
            /// </summary>
            [Browsable(false)]
            [XmlArray("discretized")]
            [XmlArrayItem(typeof(double), ElementName = "value")]
            public double[] discreteValues { get; set; }

            #endregion

            #region Parameter properties (not serialized)

            /// <summary>
            /// Follows the XmlSerializer Specified pattern: when this is false (null or empty
            /// array) the discretized element is left out of the output.
            /// </summary>
            [XmlIgnore]
            public bool discreteValuesSpecified
            {
                get { return null!=discreteValues && 0 != discreteValues.Length; }
            }

            /// <summary>
            /// The numeric index of the actuator's motor controller.
            /// </summary>
            [XmlIgnore]
            public int index
            {
                // Trims and parses strIndex; blank, whitespace or non-numeric text gives 0, which
                // makes axisId empty and IActuator.IsEnabled false. Example: " 3 " gives 3.
                get
                {
                    var id = strIndex;
                    int index; return string.IsNullOrWhiteSpace(id) || false == Int32.TryParse(id.Trim(), out index) ? 0 : index;
                }
            }

            /// <summary>
            /// The two-character identifier for the actuator's motor controller axis.
            /// </summary>
            [XmlIgnore()]
            public string axisId
            {
                // Adds the index to the code of the character '0', so index 3 gives "3"; a
                // disabled configuration or index 0 gives an empty string.
                get { return enabled && 0 != index ? ((char)(48 + index)).ToString() : string.Empty; }
            }

            [XmlIgnore]
            public bool homeTestReinit
            {
                // Blank text returns false without calling ParseEnable; any other text is judged
                // by ParseEnable.
                get { return string.IsNullOrWhiteSpace(strHomeTestReinit) ? false : ConfigFile<ConfigFileActuators>.ParseEnable(strHomeTestReinit); }
            }

            #endregion

            #region Construction and copying

            /// <summary>
            /// Sets the two optional text settings to empty rather than null; the other properties
            /// keep their defaults until deserialization or Copy fills them.
            /// </summary>
            public BaseConfiguration()
            {
                strHomeTestReinit = String.Empty;
                strVelocityManual = string.Empty;
            }
            /// <summary>
            /// The base copy constructor runs first, then Copy repeats the base copy and fills this
            /// level's properties.
            /// </summary>
            public BaseConfiguration(BaseConfiguration obj)
                : base(obj)
            {
                Copy(obj);
            }

            #endregion

            #region Equivalence

            public bool Equals(BaseConfiguration obj)
            {
                // Null gives false and the same reference gives true before any field is compared;
                // the base comparison is checked first.
                if (null == obj) return false; if (object.ReferenceEquals(this, obj)) return true;
                // discreteValues count as equal when both are null, differ when only one is null,
                // and otherwise must hold the same values in the same order.
                return base.Equals(obj)
                    && string.Equals(strIndex, obj.strIndex)
                    && homeEnable.Equals(obj.homeEnable)
                    && homeDirection.Equals(obj.homeDirection)
                    && homePolarity.Equals(obj.homePolarity)
                    && microstepsPerStep.Equals(obj.microstepsPerStep)
                    && acceleration.Equals(obj.acceleration)
                    && velocity.Equals(obj.velocity)
                    && velocityMin.Equals(obj.velocityMin)
                    && velocityMax.Equals(obj.velocityMax)
                    && string.Equals(strVelocityManual, obj.strVelocityManual)
                    && moveCurrent.Equals(obj.moveCurrent)
                    && holdCurrent.Equals(obj.holdCurrent)
                    && string.Equals(specialCommand, obj.specialCommand)
                    && useOEMMode.Equals(obj.useOEMMode)
                    && rangeMin.Equals(obj.rangeMin)
                    && rangeMax.Equals(obj.rangeMax)
                    && unitsPerStep.Equals(obj.unitsPerStep)
                    && string.Equals(actuatorUnits, obj.actuatorUnits)
                    && (null == discreteValues || null == obj.discreteValues
                        ? object.Equals(discreteValues, obj.discreteValues)
                        : discreteValues.SequenceEqual(obj.discreteValues));
            }
            #endregion

            #region Clone

            /// <summary>
            /// Builds the copy through the copy constructor, so the clone gets its own
            /// discreteValues array.
            /// </summary>
            public override object Clone()
            {
                return new BaseConfiguration(this);
            }

            /// <summary>
            /// Copies every serialized property from obj after the base copy; obj must not be null.
            /// discreteValues is cloned, so later edits to one array do not change the other.
            /// </summary>
            public void Copy(BaseConfiguration obj)
            {
                base.Copy(obj);
                this.strIndex = obj.strIndex;
                this.homeEnable = obj.homeEnable;
                this.homeDirection = obj.homeDirection;
                this.homePolarity = obj.homePolarity;
                this.microstepsPerStep = obj.microstepsPerStep;
                this.acceleration = obj.acceleration;
                this.velocity = obj.velocity;
                this.velocityMin = obj.velocityMin;
                this.velocityMax = obj.velocityMax;
                this.strVelocityManual = obj.strVelocityManual;
                this.moveCurrent = obj.moveCurrent;
                this.holdCurrent = obj.holdCurrent;
                this.specialCommand = obj.specialCommand;
                this.useOEMMode = obj.useOEMMode;
                this.rangeMin = obj.rangeMin;
                this.rangeMax = obj.rangeMax;
                this.unitsPerStep = obj.unitsPerStep;
                this.actuatorUnits = obj.actuatorUnits;
                this.discreteValues = null==obj.discreteValues ? null : (double[])obj.discreteValues.Clone();
            }

            #endregion

            #endregion
        }

        #region IActuator Step definition

        /// <summary>
        /// One jog increment offered by StepControl: Label is shown to the user, and Value is the
        /// distance that StepPos and StepNeg pass to MoveRelativeReal.
        /// </summary>
        public class Step : IStep, IComparable
        {
            public string Label { get; private set; }

            public double Value { get; private set; }

            /// <summary>
            /// Leaves Label null and Value at 0.
            /// </summary>
            public Step() { }

            public Step(string label, double value)
            {
                this.Label = label;
                this.Value = value;
            }

            string IStep.Label { get { return Label; } }

            /// <summary>
            /// Orders steps by Value; null sorts before any step, and an object that is not a Step
            /// throws ArgumentException. Example: comparing a step of 10 with one of 100 gives a
            /// negative result.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (null == obj)
                    return 1;
                Step step = obj as Step;
                if (null != step)
                    return this.Value.CompareTo(step.Value);
                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
        }

        #endregion

        /// <summary>
        /// Set by derived classes; most members read it without a null check, so it must be
        /// assigned before the actuator is used.
        /// </summary>
        protected BaseConfiguration config;
        private object syncObj = new object();
        /// <summary>
        /// Last encoder target sent by a direct move (after clamping), assigned by
        /// AssignEncoderPosition, or read back by Stop. Direct relative moves add their jog to this
        /// value rather than to a fresh encoder reading.
        /// </summary>
        private int commandedPos;

        #region IActuator properties

        public string Name
        {
            // Falls back from the configured name to the guid and then to a type name, so the
            // result is not blank while config is set.
            get
            {
                if (false == string.IsNullOrWhiteSpace(config.name))
                    return config.name;
                else if (false == string.IsNullOrWhiteSpace(config.guid))
                    return config.guid;
                else return typeof(EZHR17ENMotor).ToString();
            }
        }

        /// <summary>
        /// Only the configuration flag; the explicit IActuator.IsEnabled also requires a config and
        /// a non-zero index.
        /// </summary>
        public bool IsEnabled
        {
            get { return config.enabled; }
        }

        #region IMeterable properties

        /// <summary>
        /// Derived from the actuatorUnits text; blank units or a missing config give no prefix. The
        /// prefix converts positions and velocities between the caller's scale and the unprefixed
        /// scale used inside this class.
        /// </summary>
        public Prefix UnitPrefix
        {
            get { return null != config && false == string.IsNullOrWhiteSpace(config.actuatorUnits) ? DataUnit.GetPrefix(config.actuatorUnits) : DataUnit.PREFIX_NONE; }
        }

        public Lorvovia.Metric.Metric UnitMetric
        {
            get { return null != config && false == string.IsNullOrWhiteSpace(config.actuatorUnits) ? DataUnit.GetMetric(config.actuatorUnits) : Lorvovia.Metric.Metric.NONE; }
        }

        /// <summary>
        /// Both range getters return 0 when config is null.
        /// </summary>
        public double RangeMin { get { return null != config ? config.rangeMin : 0.0d; } }
        public double RangeMax { get { return null != config ? config.rangeMax : 0.0d; } }

        public int VelocityMin { get { return null != config ? config.velocityMin : 0; } }
        public int VelocityMax { get { return null != config ? config.velocityMax : 0; } }

        #endregion

        #region Controller parameters

        public int Velocity
        {
            // Reports the stored configuration velocity clamped to 1..0x1000000; the controller is
            // not queried.
            get { int max = 0x1000000; return Math.Max(1, Math.Min(max, config.velocity)); }
            // Clamps to the same bounds, stores the clamped value back into config.velocity and
            // sends it as a V command; for example 0 becomes 1, and 1 is both saved and sent.
            set { int max = 0x1000000; int min = 1; SendCommand(string.Format("V{0}R", config.velocity = Math.Max(min, Math.Min(max, value)))); }
        }

        /// <summary>
        /// Same pattern as Velocity with the bounds 0..0xFDE8 and the L command; the setter writes
        /// the clamped value into config.acceleration before sending.
        /// </summary>
        public int Acceleration
        {
            get { int max = 0x0000FDE8; return Math.Max(0, Math.Min(max, config.acceleration)); }
            set { int max = 0x0000FDE8; int min = 0; SendCommand(string.Format("L{0}R", config.acceleration = Math.Max(min, Math.Min(max, value)))); }
        }

        #endregion
        
        #endregion

        #region Interface IActuator

        /// <summary>
        /// With no callback, runs on the caller's thread and throws on invalid settings or send
        /// failures; with a callback, queues itself on the thread pool and reports the outcome
        /// through the callback. A null cxEvent is replaced by an event that is never set, so the
        /// cancellation checks simply pass.
        /// </summary>
        public virtual void Initialize(WaitHandle cxEvent, Action<Exception> callback)
        {
            cxEvent = cxEvent ?? new ManualResetEvent(false);

            if (null == callback)
            {
                // Returns at once, without validating, when cancellation is already signalled.
                if (cxEvent.WaitOne(0)) return;

                if (null == config) throw new Exception("No configuration is defined.");

                // Validation comes before any command, so an invalid setting leaves the controller
                // untouched. Allowed values: direction and polarity 0 or 1, microsteps a power of
                // two from 1 to 256, move current 0 to 100, hold current 0 to 50.
                if (0 > this.config.homeDirection || 1 < this.config.homeDirection) throw new ArgumentOutOfRangeException("'HomeDirection' must be 0 or 1.");
                if (0 > this.config.homePolarity || 1 < this.config.homePolarity) throw new ArgumentOutOfRangeException("'HomePolarity' must be 0 or 1.");
                if (!new[] { 1, 2, 4, 8, 16, 32, 64, 128, 256 }.Contains(this.config.microstepsPerStep)) throw new ArgumentOutOfRangeException(string.Format("'MicrostepsPerStep' may not be {0}.", this.config.microstepsPerStep));
                if (0 > this.config.moveCurrent || 100 < this.config.moveCurrent) throw new ArgumentOutOfRangeException("'MoveCurrent' must be between 0 and 100.");
                if (0 > this.config.holdCurrent || 50 < this.config.holdCurrent) throw new ArgumentOutOfRangeException("'HoldCurrent' must be between 0 and 50.");

                // The lock is held for the whole setup, homing and its wait included, so
                // concurrent Initialize calls on the same instance run one after another;
                // cancellation is checked again once it is acquired.
                lock (this)
                {
                    if (cxEvent.WaitOne(0)) return;

                    // Sends the home direction, home polarity and microstep settings together,
                    // before the currents, velocity and acceleration.
                    SendCommand(string.Format("F{0}f{1}j{2}R", config.homeDirection, config.homePolarity, config.microstepsPerStep));

                    SendCommand(string.Format("m{0}h{1}R", this.config.moveCurrent, this.config.holdCurrent));

                    // Assigning through the properties sends the V and L commands and writes the
                    // clamped values back into the configuration.
                    this.Velocity = this.config.velocity;
                    this.Acceleration = this.config.acceleration;

                    if (!string.IsNullOrWhiteSpace(this.config.specialCommand))
                    {
                        string special = this.config.specialCommand;
                        if (!special.EndsWith("R")) special += "R";
                        SendCommand(special);
                    }

                    // Start up the 'move' thread, if necessary
                    if (this.HasAntiBacklash)
                    {
                        // The move thread is started only when the configuration enables
                        // anti-backlash; a non-null moveThread is what switches the public move
                        // methods into overshoot-and-return mode.
                        StartMoveThread();
                    }

                    // Homing is skipped when disabled or when cancellation is signalled; the wait
                    // ends at InitTimeout, on cancellation, or when the motor reports idle, and a
                    // timeout raises no error.
                    if (this.config.homeEnable && !cxEvent.WaitOne(0))
                    {
                        Home();
                        WaitMoveComplete(this.config.InitTimeout, cxEvent);
                    }

                    // Configurations that also implement ILinearAdjustmentActuatorConfig end with
                    // a move to their nominal position; it goes through IActuator.MoveTo, so the
                    // value is read in the actuator's unit prefix.
                    if (this.config is ILinearAdjustmentActuatorConfig) ((IActuator)this).MoveTo((this.config as ILinearAdjustmentActuatorConfig).NominalPosition);
                }
            }
            else
            {
                // A false return from QueueUserWorkItem becomes an exception on the calling
                // thread; otherwise the work item calls Initialize with a null callback and, from
                // its finally block, passes any exception, or null on success, to the callback.
                if (false == ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception exception = null;
                    try
                    {
                        Initialize(cxEvent, null);
                    }
                    catch (Exception x)
                    {
                        exception = x;
                    }
                    finally
                    {
                        callback(exception);
                    }
                }))
                    throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// isMoving stays true while the move thread finishes an anti-backlash return, so callers
        /// see the overshoot and the return as one move; the hardware status is queried only when
        /// isMoving is false, because of short-circuit evaluation.
        /// </summary>
        public bool IsBusy()
        {
            // Include software moving status, to more closely mimic the motor behavior
            return this.isMoving || IsHardwareBusy();
        }

        #region Positions

        /// <summary>
        /// Queries the position with "?0" and parses the reply as an integer; a disabled actuator
        /// returns 0 without sending anything. Parse failures and send failures are both wrapped in
        /// an exception that names the actuator.
        /// </summary>
        public int GetEncoderPosition()
        {
            if (false == IsEnabled) return 0;

            try
            {
                int status; var response = SendCommand("?0", out status);

                try
                {
                    return int.Parse(response);
                }
                catch (Exception xi)
                {
                    throw new Exception(string.Format("Non-numeric position data encountered: '{0}'", response), xi);
                }
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Failed to read position of actuator {0}.", this.Name), x);
            }
        }

        /// <summary>
        /// Converts the encoder reading through EncoderPosToReal, giving a value in unprefixed
        /// physical units.
        /// </summary>
        public double GetRealPosition()
        {
            return EncoderPosToReal(GetEncoderPosition());
        }

        /// <summary>
        /// Sends the z command with the new count and then records it as commandedPos, so later
        /// direct relative moves start from the assigned value; commandedPos stays unchanged if the
        /// send throws.
        /// </summary>
        public void AssignEncoderPosition(int pos)
        {
            try
            {
                SendCommand(string.Format("z{0}R", pos));
                commandedPos = pos;
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Failed to assign encoder position for actuator {0}.", this.Name), x);
            }
        }

        /// <summary>
        /// Converts with RealPosToEncoder, which rounds to the nearest count.
        /// </summary>
        public void AssignRealPosition(double pos)
        {
            AssignEncoderPosition(RealPosToEncoder(pos));
        }

        #endregion

        /// <summary>
        /// Without a move thread this is a plain clamped absolute move. With one, a target whose
        /// offset from the current reading has the opposite sign to AntiBacklash is reached by
        /// overshooting: AntiBacklash 200, reading 1000, target 500 gives (500-1000)*200 &lt; 0, so
        /// the motor goes to 300 and the move thread later moves it +200 back to 500.
        /// </summary>
        public void MoveToEncoderPos(int pos)
        {
            if (null == moveThread)
            {
                MoveToEncoderPosDirect(pos);
                return;
            }
            if (0 > (pos - GetEncoderPosition()) * AntiBacklash)
            {
                // We're moving in the 'anti-backlash' direction, so we need to hit and overshoot first

                // When done moving in the 'misstep' direction, we need to move back by the value of 'antiBacklash'
                moveOnStop = AntiBacklash;

                // This 'kicks off' the move thread
                isMoving = true;

                // isMoving is set before this command so that IsBusy reports true before the
                // controller does; the thread is signalled after the overshoot is sent, and it
                // first waits for the hardware to go idle.
                MoveToEncoderPosDirect(pos - moveOnStop);

                // Signal the thread which monitors the busy-status of the actuator, in order to move back by the value of 'antiBacklash'
                moveEvent.Set();
            }
            else
            {
                // Moves in the anti-backlash direction go straight to the target; clearing
                // moveOnStop and isMoving means the move thread adds no return move for this
                // target.
                moveOnStop = 0;

                isMoving = false;

                MoveToEncoderPosDirect(pos);
            }
        }

        /// <summary>
        /// Rounds the physical target to encoder counts before choosing between the direct path and
        /// the anti-backlash path.
        /// </summary>
        public void MoveToRealPos(double pos)
        {
            MoveToEncoderPos(RealPosToEncoder(pos));
        }

        /// <summary>
        /// Without a move thread the jog is added to commandedPos with no encoder query; with one,
        /// it is added to the measured position so the anti-backlash check sees the actual
        /// direction. Example: commandedPos 1000 and jog -50 give a direct move to 950.
        /// </summary>
        public void MoveRelativeEncoder(int jog)
        {
            if (null == moveThread)
                MoveRelativeEncoderDirect(jog);
            else
                MoveToEncoderPos(GetEncoderPosition() + jog);
        }
        /// <summary>
        /// Same split as MoveRelativeEncoder but in physical units; the direct path converts
        /// commandedPos back to physical units before adding the jog.
        /// </summary>
        public void MoveRelativeReal(double jog)
        {
            if (null == moveThread)
                MoveRelativeRealDirect(jog);
            else
                MoveToRealPos(GetRealPosition() + jog);
        }

        /// <summary>
        /// After the terminate command, the measured position replaces commandedPos, so the next
        /// direct relative move starts from where the motor actually stopped.
        /// </summary>
        public void Stop()
        {
            SendTerminateCommand();
            commandedPos = GetEncoderPosition();
        }

        /// <summary>
        /// Polls IsBusy about every 5 ms until the motor is idle, the timeout passes or cxEvent is
        /// set, and returns quietly in all three cases, so callers that need to know must check
        /// IsBusy themselves. A disabled actuator returns at once.
        /// </summary>
        public void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            if (!IsEnabled) return;

            DateTime stopTime = DateTime.Now + timeout;
            cxEvent = cxEvent ?? new ManualResetEvent(false); // Default event will never be set with this variable's scope.
            // The empty body runs at least once; the condition does the work, and its final
            // WaitOne also serves as the 5 ms delay.
            do
            {
                // poll
            }
            while (IsBusy() && DateTime.Now < stopTime && false == cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));
        }

        #region Movement helpers

        /// <summary>
        /// Sends the Z command with a distance of at least 400000 counts and at least twice the
        /// larger absolute encoder count of the two range ends. Example: rangeMin maps to 0 and
        /// rangeMax to 300000, giving 600000.
        /// </summary>
        private void Home()
        {
            var rangeMin = Math.Abs(RealPosToEncoder(config.rangeMin));
            var rangeMax = Math.Abs(RealPosToEncoder(config.rangeMax));
            var distance = Math.Max(400000, 2 * Math.Max(rangeMin, rangeMax));

            SendCommand(string.Format("Z{0}R", distance));
        }

        /// <summary>
        /// Every absolute move ends here: the target is clamped to the encoder counts of rangeMin
        /// and rangeMax, stored as commandedPos and sent as an A command. Example: with a range of
        /// 0..10000 counts, a target of 12000 is sent as 10000. Failures are wrapped with the
        /// actuator name.
        /// </summary>
        private void MoveToEncoderPosDirect(int pos)
        {
            try
            {
                int rangeMin = RealPosToEncoder(this.config.rangeMin);
                int rangeMax = RealPosToEncoder(this.config.rangeMax);

                pos = Math.Min(rangeMax, Math.Max(rangeMin, pos));

                // Updated before sending, so it holds the clamped target even if the send then
                // fails.
                commandedPos = pos;

                SendCommand(string.Format("A{0}R", pos));
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Failed to move actuator {0}.", this.Name), x);
            }
        }

        private void MoveToRealPosDirect(double pos)
        {
            MoveToEncoderPosDirect(RealPosToEncoder(pos));
        }

        /// <summary>
        /// Relative to the last commanded target rather than a fresh reading; the move thread
        /// relies on this to add moveOnStop to the overshoot target.
        /// </summary>
        private void MoveRelativeEncoderDirect(int jog)
        {
            MoveToEncoderPosDirect(commandedPos + jog);
        }

        private void MoveRelativeRealDirect(double jog)
        {
            MoveToRealPosDirect(EncoderPosToReal(commandedPos) + jog);
        }

        /// <summary>
        /// Example: unitsPerStep 0.01, microstepsPerStep 16 and rangeMin 5 turn count 1600 into
        /// 1600*0.01/16 + 5 = 6. A null config gives 0.
        /// </summary>
        private double EncoderPosToReal(int pos)
        {
            return null == config ? 0 : pos * config.unitsPerStep / config.microstepsPerStep + config.rangeMin;
        }

        /// <summary>
        /// Inverse of EncoderPosToReal, rounded to the nearest count: with the same settings, 6
        /// becomes (6-5)*16/0.01 = 1600.
        /// </summary>
        private int RealPosToEncoder(double pos)
        {
            return null == config ? 0 : (int)Math.Round((pos - config.rangeMin) * config.microstepsPerStep / config.unitsPerStep);
        }

        /// <summary>
        /// Velocities get the scale but no offset: with unitsPerStep 0.01 and microstepsPerStep 16,
        /// a V value of 1600 becomes 1.0.
        /// </summary>
        public double EncoderVelocityToReal(int V)
        {
            return null == config ? 0 : V * config.unitsPerStep / config.microstepsPerStep;
        }

        /// <summary>
        /// Inverse scale with rounding; 1.0 becomes 1600 with the same settings.
        /// </summary>
        public int RealVelocityToEncoder(double velocity)
        {
            return null == config ? 0 : (int)Math.Round(velocity * config.microstepsPerStep / config.unitsPerStep);
        }

        /// <summary>
        /// Both read the configuration directly; AntiBacklash truncates to whole encoder counts,
        /// and its sign selects which approach direction needs the overshoot.
        /// </summary>
        private bool HasAntiBacklash { get { return this.config.HasAntiBacklash; } }
        private int AntiBacklash { get { return (int)this.config.AntiBacklash; } }

        /// <summary>
        /// killEvent stays set once HaltMoveThread sets it, which ends the thread and cuts short
        /// any poll; moveEvent resets itself, so each Set releases one pass of the thread's loop.
        /// </summary>
        private ManualResetEvent killEvent = new ManualResetEvent(false);
        private AutoResetEvent moveEvent = new AutoResetEvent(false);

        /// <summary>
        /// Starts the background thread that finishes anti-backlash moves, and blocks until it is
        /// running. Each pass waits for moveEvent, polls until the hardware is idle, adds
        /// moveOnStop as a direct relative move when it is non-zero, polls again and clears
        /// isMoving.
        /// </summary>
        private void StartMoveThread()
        {
            if (!HasAntiBacklash) return;

            moveThread = new Thread(_ =>
                {
                    try
                    {
                        var joinEvents = new WaitHandle[] { killEvent, moveEvent };
                        // pollWait ends when the hardware is idle, after 30 s, or as soon as
                        // killEvent is set, checking every 50 ms.
                        Action pollWait = new Action(() =>
                            {
                                var timeout = TimeSpan.FromSeconds(30.0);
                                var start = DateTime.Now;
                                while (DateTime.Now - start < timeout && IsHardwareBusy() && false == killEvent.WaitOne(TimeSpan.FromMilliseconds(50.0)))
                                { /* poll */ }

                                return;
                            }
                        );
                        // WaitAny returns 1 for moveEvent and 0 for killEvent, so setting
                        // killEvent ends the loop; if both are set, the lower index wins and the
                        // thread exits.
                        while (1 == WaitHandle.WaitAny(joinEvents))
                        {
                            try
                            {
                                pollWait();

                                // moveOnStop is read after the first poll, so a later move call
                                // that cleared it cancels the return move; no return move starts
                                // once killEvent is set.
                                if (0 != moveOnStop && false == killEvent.WaitOne(0))
                                {
                                    MoveRelativeEncoderDirect(moveOnStop);
                                    pollWait();
                                }
                            }
                            catch (Exception xm)
                            {
                                // An error in one pass is written to the console and the loop goes
                                // on; isMoving is cleared either way, so IsBusy does not stay
                                // true.
                                Console.WriteLine(xm);
                            }

                            isMoving = false;
                        }
                    }
                    catch (Exception x)
                    {
                        Console.WriteLine(x);
                    }
                    finally
                    {
                        // Clearing isMoving on exit keeps IsBusy from reporting a move that the
                        // ended thread will never finish.
                        isMoving = false;
                    }
                }
            );
            moveThread.Start();
            // Start does not wait for the thread to run, so this loop sleeps in 50 ms steps until
            // it is alive.
            while (false == moveThread.IsAlive)
            {
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Signals killEvent, then waits up to one second for the thread to end before aborting it;
        /// errors are only written to the console. When no thread was started, only the event is
        /// set.
        /// </summary>
        private void HaltMoveThread()
        {
            try
            {
                killEvent.Set();

                if (null != moveThread && moveThread.IsAlive && false == moveThread.Join(TimeSpan.FromSeconds(1)))
                {
                    moveThread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5)); // Kluge
                }
            }
            catch (Exception x)
            {
                Console.WriteLine(x);
            }
        }
        #endregion

        #endregion

        #region [Protected] AllMotion helpers

        /// <summary>
        /// OEM mode throws; otherwise formatting is passed to format_command_dt.
        /// </summary>
        protected void format_command(
            bool   useOEMProtocol,
            string strId,
            string inCmd,
            out string outCmd,
            int    sequence = 0x01,
            bool   repeat = false)
        {
            if (useOEMProtocol)
            {
                throw new Exception("OEM command format is currently unsupported.");
            }
            else
            {
                format_command_dt(strId, inCmd, out outCmd);
            }
        }

        /// <summary>
        /// Wraps the command as slash, axis id, command text and CR LF: id "1" with "A500R" gives
        /// "/1A500R" followed by CR LF.
        /// </summary>
        protected void format_command_dt(string strId, string inCmd, out string outCmd)
        {
            outCmd = string.Format("/{0}{1}\r\n", strId, inCmd);
        }

        /// <summary>
        /// Only the low four bits of the status hold the error code; 0 there means success,
        /// whatever the higher bits hold.
        /// </summary>
        protected bool IsOk(int status)
        {
            return 0x00 == (0x0F & status);
        }

        /// <summary>
        /// The no-response value is tested first because its low four bits are 0x0F, which would
        /// otherwise be reported as a command overflow.
        /// </summary>
        protected string GetErrorMessage(int status)
        {
            const int SER_NO_RESPONSE = 0x0F1F;
            if (SER_NO_RESPONSE == status) return "No response.";

            switch (0x0F & status)
            {
                case 0x00: return "No Error.";
                case 0x01: return "Init error.";
                case 0x02: return "Bad command.";
                case 0x03: return "Bad operand.";
                case 0x05: return "Internal communications error.";
                case 0x07: return "Controller not initialized.";
                case 0x09: return "Overload error.";
                case 0x0B: return "Move not allowed.";
                case 0x0F: return "Command overflow.";
                default: return "Unknown error.";
            }
        }

        /// <summary>
        /// Sends Q and treats status bit 0x20 as the ready flag: busy when it is clear. A disabled
        /// actuator reports idle without sending anything.
        /// </summary>
        private bool IsHardwareBusy()
        {
            if (IsEnabled)
            {
                int status;
                SendCommand("Q", out status);

                if (0 == (0x20 & status)) return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the switch bitmask with "?4" and tests the bit for iSwitch; a disabled actuator,
        /// no response or a non-numeric reply all give false. Example: reply 4 with OPTO1 tests 4
        /// &amp; (1 &lt;&lt; 2), which is true.
        /// </summary>
        private bool IsAtLimit(LimitSwitch iSwitch)
        {
            if (IsEnabled)
            {
                int status;
                string strLimits = SendCommand("?4", out status);
                int limits;
                const int SER_NO_RESPONSE = 0x0F1F;
                if (SER_NO_RESPONSE != status && int.TryParse(strLimits, out limits))
                {
                    return 0 != (limits & (0x01 << (int)iSwitch));
                }
            }

            return false;
        }
        #endregion

        #region [Protected] Communications layer

        /// <summary>
        /// Status value meaning that the controller did not answer; GetErrorMessage and IsAtLimit
        /// compare against the same number.
        /// </summary>
        protected const int SER_NO_RESPONSE = 0x0F1F;

        protected const char STX = (char)0x02;
        protected const char ETX = (char)0x03;

        /// <summary>
        /// Implemented by derived classes: sends one command and returns the reply text with its
        /// status word. Every query and move in this class goes through it.
        /// </summary>
        protected abstract string SendCommand(string cmd, out int status);

        /// <summary>
        /// Implemented by derived classes to halt motion; both Stop paths call it.
        /// </summary>
        protected abstract void SendTerminateCommand();

        /// <summary>
        /// Sends a command and discards the status, so callers get no error signal unless the
        /// implementation throws.
        /// </summary>
        protected virtual void SendCommand(string inCmd)
        {
            // If no status, the command is asynchronous
            int dummy;
            SendCommand(inCmd, out dummy);
        }

        #endregion

        #region IActuator

        string IActuator.Name { get { return this.Name; } }
        /// <summary>
        /// Stricter than the public IsEnabled, since it also requires a config and a non-zero
        /// index; code in this class that reads this.IsEnabled gets the public property.
        /// </summary>
        bool IActuator.IsEnabled { get { return this.config!=null && 0!=this.config.index && this.config.enabled; } }

        object IActuator.Configuration { get { return this.config; } }

        /// <summary>
        /// Both limits are wrapped as DataValues in the actuator's prefix and metric through
        /// RangeValue.
        /// </summary>
        DataValue IActuator.RangeMin { get { return RangeValue(this.RangeMin, this.UnitPrefix, this.UnitMetric); } }
        DataValue IActuator.RangeMax { get { return RangeValue(this.RangeMax, this.UnitPrefix, this.UnitMetric); } }
        
        /// <summary>
        /// Rounds the physical reading to two decimals, then converts it from unprefixed units into
        /// the actuator's prefix; a disabled actuator gives 0 without a query.
        /// </summary>
        double IActuator.Position { get { return this.IsEnabled ? DataValue.Convert(Math.Round(GetRealPosition(),2), DataUnit.PREFIX_NONE, this.UnitPrefix) : 0; } }
        bool IActuator.IsMoving { get { return this.IsEnabled ? this.IsBusy() : false; } }

        /// <summary>
        /// Converts the caller's value from the actuator's prefix into unprefixed units before
        /// moving; a disabled actuator ignores the call.
        /// </summary>
        void IActuator.MoveTo(double position)
        {
            if (this.IsEnabled) MoveToRealPos(DataValue.Convert(position, this.UnitPrefix, DataUnit.PREFIX_NONE));
        }
        /// <summary>
        /// Wraps any polling failure with the actuator name; a timeout alone does not throw.
        /// </summary>
        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            try
            {
                WaitMoveComplete(timeout, cxEvent);
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Error reading state of actuator, '{0}'", this.Name), x);
            }
        }

        /// <summary>
        /// Wraps failures of the terminate command or of the position read with the actuator name.
        /// </summary>
        void IActuator.Stop()
        {
            try
            {
                Stop();
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to stop actuator, '{0}'", this.Name ?? "<none>"), x);
            }
        }

        #region IStep

        /// <summary>
        /// Builds a new array on each call, with steps 1000, 100, 10 and 1, largest first.
        /// </summary>
        IStep[] IActuator.StepControl
        {
            get
            {
                return new IStep[] { 
                    new Step("1000",1000),
                    new Step("100",100),
                    new Step("10",10),
                    new Step("1",1)
                };
            }
        }

        /// <summary>
        /// Jogs forward by the step value through MoveRelativeReal, with no unit-prefix conversion;
        /// anything that is not a Step is rejected and, like move errors, wrapped with the actuator
        /// name.
        /// </summary>
        void IActuator.StepPos(IStep obj)
        {
            try
            {
                var step = obj as Step;
                if (null != step) MoveRelativeReal(step.Value);
                else throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to move actuator, '{0}'", this.Name), x);
            }
        }

        /// <summary>
        /// Same as StepPos with the step value negated.
        /// </summary>
        void IActuator.StepNeg(IStep obj)
        {
            try
            {
                var step = obj as Step;
                if (null != step) MoveRelativeReal(-step.Value);
                else throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to move actuator, '{0}'", this.Name), x);
            }
        }

        #endregion

        #endregion

        #region Interface IAssignableActuator

        /// <summary>
        /// Converts from the actuator's prefix to unprefixed units, then to encoder counts, and
        /// assigns that count to the controller.
        /// </summary>
        void IAssignableActuator.AssignPosition(double newPosition)
        {
            try
            {
                AssignRealPosition(DataValue.Convert(newPosition, this.UnitPrefix, DataUnit.PREFIX_NONE));
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Error assigning position to actuator, '{0}'", this.Name ?? "<none>"), x);
            }
        }
        #endregion

        #region Interface IHomeTestReinitActuator

        /// <summary>
        /// Re-homing is offered only when the actuator is enabled, homing on initialize is on, and
        /// homeTestReinit parses as enabled.
        /// </summary>
        bool IHomeTestReinitActuator.IsEnabled { get { return this.IsEnabled && this.config.homeEnable && this.config.homeTestReinit; } }

        /// <summary>
        /// Checks the home sensor after the motor settles and re-homes up to four times until it
        /// reads as homed. Errors, failure after all attempts included, are shown through
        /// Program.ShowErrorMessage instead of thrown. The lambdas capture the cxEvent variable, so
        /// they use the default event assigned below when none was passed.
        /// </summary>
        void IHomeTestReinitActuator.TestAndReinit(WaitHandle cxEvent)
        {
            // Homed means OPTO1 is active when homePolarity is 0 and inactive when it is 1.
            Func<bool> isHomed = () => (0 == this.config.homePolarity) == IsAtLimit(LimitSwitch.OPTO1);
            Action doHome = () =>
                {
                    Home();
                    WaitMoveComplete(config.InitTimeout, cxEvent);
                };
            // Waits up to 10 s for motion to stop and then 750 ms more, cut short if cxEvent is
            // set.
            Action waitSettle = () =>
                {
                    WaitMoveComplete(TimeSpan.FromSeconds(10), cxEvent);
                    cxEvent.WaitOne(TimeSpan.FromMilliseconds(750));
                };

            cxEvent = cxEvent ?? new ManualResetEvent(false);
            if (((IHomeTestReinitActuator)this).IsEnabled && false == cxEvent.WaitOne(0))
            {
                // The post-decrement allows four home attempts after the first check: attempts
                // reads 4, 3, 2 and 1 before the test sees 0.
                int attempts = 4; // We get 1 + 4 chances
                try
                {
                    waitSettle();
                    while (attempts-- > 0 && false == isHomed()) { doHome(); waitSettle(); }
                    // A cancelled run ends without error even when the motor is not homed.
                    if (false == cxEvent.WaitOne(0) && false == isHomed())
                        throw new Exception("Unable to find home position after 5 attempts.");
                }
                catch (Exception x)
                {
                    Program.ShowErrorMessage(new Exception(string.Format("Unable to initialize actuator '{0}'.", Name), x));
                }
            }
        }

        #endregion

        #region Interface IActuatorContinuousMove

        /// <summary>
        /// Runs toward the encoder count of rangeMax without waiting. With a move thread,
        /// moveOnStop is set from the direction so that IActuatorContinuousMove.Stop can overshoot
        /// and return, but isMoving stays false, so no return move runs unless that Stop is called.
        /// </summary>
        void IActuatorContinuousMove.MovePos()
        {
            try
            {
                var targetPos = RealPosToEncoder(this.config.rangeMax);

                // Setup movement parameter
                if (null != moveThread)
                {
                    if (0 > (targetPos - this.GetEncoderPosition()) * AntiBacklash)
                    {
                        // When done moving in the 'misstep' direction, we need to move back by the value of 'antiBacklash'
                        moveOnStop = AntiBacklash;
                    }
                    else
                    {
                        moveOnStop = 0;
                    }

                    isMoving = false;
                }
                int velocity;
                // A parseable manual velocity is clamped to velocityMin..velocityMax and sent
                // directly, without changing config.velocity, so the Velocity property keeps
                // reporting the configured value.
                if (int.TryParse(this.config.strVelocityManual, out velocity))
                {
                    velocity = Math.Min(this.config.velocityMax, Math.Max(this.config.velocityMin, velocity));

                    SendCommand("V" + velocity + "R");
                }

                // Start moving
                MoveToEncoderPosDirect(targetPos);
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to move actuator, '{0}'", this.Name), x);
            }
        }

        /// <summary>
        /// Mirror of MovePos toward the encoder count of rangeMin, with the same moveOnStop setup
        /// and manual velocity handling.
        /// </summary>
        void IActuatorContinuousMove.MoveNeg()
        {
            try
            {
                var targetPos = RealPosToEncoder(this.config.rangeMin);

                // Setup movement parameters
                if (null != moveThread)
                {
                    if (0 > (targetPos - this.GetEncoderPosition()) * AntiBacklash)
                    {
                        // When done moving in the 'misstep' direction, we need to move back by the value of 'antiBacklash'
                        moveOnStop = AntiBacklash;
                    }
                    else
                    {
                        moveOnStop = 0;
                    }

                    isMoving = false;
                }

                int velocity;
                if (int.TryParse(this.config.strVelocityManual, out velocity))
                {
                    velocity = Math.Min(this.config.velocityMax, Math.Max(this.config.velocityMin, velocity));

                    SendCommand(string.Format("V{0}R", velocity));
                }

                // Start moving
                MoveToEncoderPosDirect(targetPos);
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to move actuator, '{0}'", this.Name), x);
            }
        }

        /// <summary>
        /// When a continuous move needs anti-backlash, halts the motor, records where it stopped,
        /// sends VelocityMax as the velocity and moves moveOnStop counts past the stop point; the
        /// move thread then returns by moveOnStop. Example: stopped at 800 with moveOnStop 200, it
        /// goes to 600 and back to 800. Otherwise this is a plain Stop.
        /// </summary>
        void IActuatorContinuousMove.Stop()
        {
            try
            {
                if (null != moveThread && 0 != moveOnStop)
                {
                    // Set first, so IsBusy covers the whole sequence of stop, overshoot and
                    // return.
                    isMoving = true;

                    SendTerminateCommand();
                    commandedPos = GetEncoderPosition();

                    SendCommand(string.Format("V{0}R", this.VelocityMax));
                    MoveToEncoderPosDirect(commandedPos - moveOnStop);

                    moveEvent.Set();
                }
                else
                {
                    Stop();
                }
            }
            catch (Exception x)
            {
                throw new Exception(string.Format("Unable to stop actuator, '{0}'", this.Name), x);
            }
        }

        /// <summary>
        /// Converts config.velocityMin from controller units to physical units per time and
        /// multiplies by the prefix scale; the value range is left unbounded.
        /// </summary>
        DataValue IContinuousVelocity.VelocityMin
        {
            get
            {
                return new DataValue
                {
                    RangeMin = double.NegativeInfinity,
                    RangeMax = double.PositiveInfinity,
                    Metric = this.UnitMetric,
                    DenomMetric = Lorvovia.Metric.Metric.TIME,
                    Prefix = this.UnitPrefix,
                    Value = EncoderVelocityToReal(config.velocityMin) * DataUnit.GetPrefixScale(this.UnitPrefix)
                };
            }
        }

        /// <summary>
        /// Same conversion applied to config.velocityMax.
        /// </summary>
        DataValue IContinuousVelocity.VelocityMax
        {
            get
            {
                return new DataValue
                {
                    RangeMin = double.NegativeInfinity,
                    RangeMax = double.PositiveInfinity,
                    Metric = this.UnitMetric,
                    DenomMetric = Lorvovia.Metric.Metric.TIME,
                    Prefix = this.UnitPrefix,
                    Value = EncoderVelocityToReal(config.velocityMax) * DataUnit.GetPrefixScale(this.UnitPrefix)
                };
            }
        }

        /// <summary>
        /// Reads the clamped configured velocity, converts it to physical units and multiplies by
        /// the prefix scale; a disabled actuator gives 0.
        /// </summary>
        double IContinuousVelocity.Velocity
        {
            get
            {
                try
                {
                    return IsEnabled
                        ? EncoderVelocityToReal(Velocity) * DataUnit.GetPrefixScale(this.UnitPrefix)
                        : 0;
                }
                catch (Exception x)
                {
                    throw new Exception(string.Format("Unable to get velocity of actuator, '{0}'", this.Name), x);
                }
            }
            // The sign is dropped, the prefix scale is divided out, and the result is rounded to
            // controller units before the Velocity setter clamps and sends it.
            set
            {
                try
                {
                    Velocity = RealVelocityToEncoder(Math.Abs(value) / DataUnit.GetPrefixScale(this.UnitPrefix));
                }
                catch (Exception x)
                {
                    throw new Exception(string.Format("Unable to set velocity of actuator, '{0}'", this.Name), x);
                }
            }
        }

        #endregion

        #region Interface IDisposable

        /// <summary>
        /// Guards Dispose so the move thread is halted at most once.
        /// </summary>
        protected bool disposed = false;

        /// <summary>
        /// Protected Constructor
        /// </summary>
        protected EZHR17ENMotorBase() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Halts the move thread on the first call only; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.HaltMoveThread();

                this.disposed = true;
            }
        }

        #endregion

        #region moveThread, moveEvent

        /// <summary>
        /// "Move" thread handle.
        /// </summary>
        private Thread moveThread;

        /// <summary>
        /// Software part of IsBusy: true from the start of an anti-backlash overshoot until the
        /// move thread finishes the return.
        /// </summary>
        private bool isMoving = false;

        /// <summary>
        /// When zero, no backlash movement is necessary.
        /// When non-zero, this is the distance to move before 
        /// exiting the movement thread. 
        /// </summary>
        private int moveOnStop = 0;
        #endregion

        /// <summary>
        /// Helper to override the default "ToString()" functionality.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (!string.IsNullOrWhiteSpace(Name)) return Name;
            if (null != this.config)
            {
                if (!string.IsNullOrWhiteSpace(this.config.name)) return this.config.name;
                else if (!string.IsNullOrWhiteSpace(this.config.guid)) return this.config.guid;
            }
               
            return base.ToString();
        }
    }
}
