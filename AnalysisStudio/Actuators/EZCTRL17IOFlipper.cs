using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    /// <summary>
    /// Base class for the IR6455FWFC Actuator class
    /// </summary>
    public abstract class EZCTRL17IOFlipperBase : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator, IAssignableActuator, IFlipper
    {
        #region Flipper

        /// <summary>
        /// Stores base configuration data for this actuator
        /// </summary>
        protected BaseConfiguration m_config;

        /// <summary>
        /// Serialized settings shared by flipper actuators. Numbers and durations are kept as
        /// strings and parsed on each read, so a malformed value falls back to a default instead of
        /// failing deserialization.
        /// </summary>
        [Serializable, XmlType(TypeName = "EZCTRL17IOFlipperBase")]
        public abstract class BaseConfiguration : ActuatorConfig, IEquatable<BaseConfiguration>
        {
            [XmlElement("index")]
            public String strIndex = null;

            [XmlElement("OEM")]
            public bool useOEMMode = false;
            /// <summary>
            /// XmlSerializer writes the OEM element only when this is true, so false is never
            /// emitted.
            /// </summary>
            [XmlIgnore]
            public bool useOEMModeSpecified { get { return useOEMMode; } }

            [XmlElement("init")]
            public String cmdInit = null;

            [XmlElement("move0")]
            public String cmdMove0 = null;

            [XmlElement("move1")]
            public String cmdMove1 = null;

            [XmlArray("moves"), XmlArrayItem("command")]
            public String[] cmdMoves = null;

            [XmlElement("timeout")]
            public String strTimeout;
            [XmlElement("delay")]
            public string strDelay;

            [XmlIgnore]
            public int index
            {
                get
                {
                    var idx = 0;
                    // Blank or non-numeric text yields 0, which axisId treats as "no axis".
                    return (!String.IsNullOrWhiteSpace(this.strIndex) && int.TryParse(this.strIndex.Trim(), out idx)) ? idx : 0;
                }
            }

            [XmlIgnore]
            public String axisId
            {
                // Index 3 gives "3". The result is empty when the actuator is disabled or the
                // index is 0.
                get { return (this.enabled && this.index != 0) ? ((char)('0' + this.index)).ToString() : String.Empty; }
            }

            [XmlIgnore]
            public TimeSpan Timeout
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(this.strTimeout))
                    {
                        // A blank timeout means 2 seconds; a blank delay means zero.
                        return TimeSpan.FromSeconds(2);
                    }
                    else
                    {
                        return this.ParseDuration(this.strTimeout);
                    }
                }
            }

            [XmlIgnore]
            public TimeSpan Delay
            {
                get
                {
                    if (string.IsNullOrWhiteSpace(this.strDelay))
                    {
                        return TimeSpan.Zero;
                    }
                    else
                    {
                        return this.ParseDuration(this.strDelay);
                    }
                }
            }

            /// <summary>
            /// Must count exactly what cmdMove yields, because RangeMax and step clamping use it as
            /// the number of states. move0 and move1 count only when non-empty, but every moves
            /// entry counts, even an empty one. For example, move0 and move1 plus two moves entries
            /// gives 4, so states 0 to 3.
            /// </summary>
            [XmlIgnore]
            public int cmdMoveCount
            {
                get
                {
                    var count = 0;
                    if (!String.IsNullOrEmpty(this.cmdMove0))
                        ++count;
                    if (!String.IsNullOrEmpty(this.cmdMove1))
                        ++count;
                    if (this.cmdMoves != null)
                        count += this.cmdMoves.Length;
                    return count;
                }
            }

            [XmlIgnore]
            public IEnumerable<string> cmdMove
            {
                get
                {
                    // Yield order defines the state index. If move0 is empty, move1 becomes state
                    // 0.
                    if (!String.IsNullOrEmpty(this.cmdMove0))
                        yield return this.cmdMove0;
                    if (!String.IsNullOrEmpty(this.cmdMove1))
                        yield return this.cmdMove1;
                    if (this.cmdMoves != null)
                    {
                        foreach (var item in this.cmdMoves)
                            yield return item;
                    }
                }
            }

            public BaseConfiguration() { }

            public BaseConfiguration(BaseConfiguration obj)
                : base(obj)
            {
                this.Copy(obj);
            }

            private TimeSpan ParseDuration(string strDuration)
            {
                if (string.IsNullOrWhiteSpace(strDuration))
                {
                    return TimeSpan.Zero;
                }
                // Text starting with "PT" (any case) is read as an XML duration, e.g. "PT1.5S" is
                // 1.5 seconds. Any other text goes through DataValue, and its Value is taken as
                // seconds.
                if ((strDuration.Length > 2) && string.Equals("pt", strDuration.Substring(0, 2), StringComparison.InvariantCultureIgnoreCase))
                {
                    return System.Xml.XmlConvert.ToTimeSpan(strDuration);
                }

                var span = new DataValue("0 ms", 0, Double.PositiveInfinity)
                {
                    String = strDuration
                };
                return TimeSpan.FromSeconds(span.Value);
            }

            private static bool IsEqual<T>(IEnumerable<T> a, IEnumerable<T> b)
            {
                // Two null sequences are equal, and a null never equals a non-null one. Otherwise
                // elements are compared in order.
                if ((a == null) && (b == null))
                    return true;
                if (((a == null) || (b == null)))
                    return false;
                if (Object.ReferenceEquals(a, b))
                    return true;
                return Enumerable.SequenceEqual(a, b);
            }

            public void Copy(BaseConfiguration other)
            {
                base.Copy(other);
                this.strIndex = other.strIndex;
                this.useOEMMode = other.useOEMMode;
                this.cmdInit = other.cmdInit;
                this.cmdMove0 = other.cmdMove0;
                this.cmdMove1 = other.cmdMove1;
                // The array is duplicated so that later edits to either configuration do not show
                // up in the other.
                this.cmdMoves = ((other.cmdMoves == null) ? null : other.cmdMoves.ToArray());
                this.strTimeout = other.strTimeout;
                this.strDelay = other.strDelay;
            }

            public bool Equals(BaseConfiguration other)
            {
                if (other == null)
                {
                    return false;
                }
                // If both reference are the same then they are equal
                if (ReferenceEquals(this, other))
                    return true;
                // If nothing catches then the objects aren't equal
                return (
                    (base.Equals(other)) &&
                    (string.Equals(this.strIndex, other.strIndex)) &&
                    Object.Equals(this.useOEMMode, other.useOEMMode) &&
                    (string.Equals(this.cmdMove0, other.cmdMove0)) &&
                    IsEqual<string>(this.cmdMoves, other.cmdMoves) &&
                    (string.Equals(this.cmdMove1, other.cmdMove1)) &&
                    (string.Equals(this.strTimeout, other.strTimeout)) &&
                    (string.Equals(this.strDelay, other.strDelay))
                    );
            }

            public override bool Equals(Object obj)
            {
                return Equals(obj as BaseConfiguration);
            }

            public override int GetHashCode()
            {
                int calcHashCode = unchecked((int)2166136261);
                const int intPrime = 16777619;
                // Multiply-xor hash over each field. Null strings hash as empty, and the moves
                // entries are concatenated without a separator. Both only add collisions and never
                // break agreement with Equals.
                calcHashCode = unchecked((((((((((calcHashCode * intPrime) ^ base.GetHashCode())
                    * intPrime ^ ((this.strIndex == null) ? String.Empty : this.strIndex).GetHashCode())
                    * intPrime ^ this.useOEMMode.GetHashCode())
                    * intPrime ^ ((this.cmdMove0 == null) ? String.Empty : this.cmdMove0).GetHashCode())
                    * intPrime ^ ((this.cmdMove1 == null) ? String.Empty : this.cmdMove1).GetHashCode())
                    * intPrime ^ string.Join(string.Empty, this.cmdMoves ?? new string[] { }).GetHashCode())
                    * intPrime ^ ((this.strDefaultPos == null) ? String.Empty : this.strDefaultPos).GetHashCode())
                    * intPrime ^ ((this.strExempt == null) ? String.Empty : this.strExempt).GetHashCode())
                    * intPrime ^ ((this.strTimeout == null) ? String.Empty : this.strTimeout).GetHashCode())
                    * intPrime ^ ((this.strDelay == null) ? String.Empty : this.strDelay).GetHashCode();
                return calcHashCode;
            }

            public override IActuator Create(HardwareContainer hardware)
            {
                // Concrete configurations must override this to build their actuator.
                throw new NotImplementedException("EZ17OIFlipperBase configuration does not implement creationism");
            }
        }

        /// <summary>
        /// Gets or sets the value of the flipper.
        /// </summary>
        public int Value
        {
            // Reports 0 until a move succeeds or AssignPosition sets a value.
            get { return this.m_lastValue ?? 0; }
            set { SetValue(value); }
        }

        /// <summary>
        /// Occurs when the flipper has been confirmed to have moved
        /// to a new position.
        /// </summary>
        public event Action<int> ValueChanged;

        /// <summary>
        /// Sets the state of the flipper.
        /// </summary>
        /// <param name="value">The value on the flipper.</param>
        /// <param name="callback">
        /// An optional callback to notify when the command has completed.
        /// The parameter will be a <see cref="System.Exception"/> that was
        /// thrown or null if the command was successful.
        /// </param>
        public void SetValue(int value, Action<Exception> callback = null)
        {
            try
            {
                Action job = () =>
                {
                    try
                    {
                        lock (m_syncObj)
                        {
                            // if the current value is valid, and they are the same, then skip the command 
                            if ((value == m_lastValue) && (m_lastValue != null))
                            {
                                return;
                            }

                            // m_lastValue changes only after the command returns. If sending
                            // throws, the previous state is kept.
                            SendStateCommand(value);
                            m_lastValue = value;
                        }
                        // The handler is copied to a local so an unsubscribe on another thread
                        // cannot null it between the check and the call. It is raised after the
                        // lock is released, so handlers do not run while holding the shared
                        // command lock.
                        var ev = ValueChanged;
                        if (ev != null)
                        {
                            ev((m_lastValue != null) ? (int)m_lastValue : value);
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        ReleaseMove();
                    }
                };
                // The count goes up and the event is reset before any work starts, so WaitStopped
                // blocks from the moment the move is accepted. Each increment is balanced by
                // exactly one ReleaseMove: in the job's finally block, or below when queueing
                // fails.
                lock (m_readyLock)
                {
                    ++m_pendingMoves;
                    m_ready.Reset();
                }
                if (callback != null)
                {
                    // With a callback, the job runs on a pool thread. Its exception goes to the
                    // callback, never to the caller, and the callback runs on success and on
                    // failure alike.
                    if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception exception = null;
                        try
                        {
                            job.Invoke();
                        }
                        catch (Exception ex)
                        {
                            exception = ex;
                        }
                        finally
                        {
                            callback(exception);
                        }
                    }))
                    {
                        ReleaseMove();
                        throw new Exception("Insufficient system resources.");
                    }
                    return;
                }
                // Without a callback the move runs on the caller's thread and exceptions
                // propagate.
                job.Invoke();
            }
            catch (Exception ex)
            {
                // Signals ready so waiters are not left blocked after a failure reaches the
                // caller.
                m_ready.Set();
                throw ex;
            }
        }

        /// <summary>
        /// Blocks the current thread until the flipper completes
        /// its current move.  The call will return immediately if
        /// the flipper is not moving.
        /// </summary>
        /// <param name="timeout">
        /// The maximum amount of time to wait for the flipper to stop moving.
        /// </param>
        /// <param name="cxEvent">
        /// An optional wait handle to signal the waiting.  This is generally
        /// used by threads that need to cancel the blocking call forcibly via
        /// another thread.
        /// </param>
        /// <returns>
        /// <para>Returns <see langword="true"/> if the current move is completed
        /// or <see langword="false"/> if <paramref name="timeout"/> elapses
        /// without the current move being completed.
        /// </para>
        /// <para>
        /// Note that the timeout condition does not imply that the move has
        /// failed in any way; rather, the connected flipper does not provide
        /// a means to determine the end of a move, so the wait handle is
        /// signaled in order to preserve the expected interface.
        /// </para>
        /// </returns>
        public bool WaitStopped(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // Returns true when the move completes or when cxEvent is signaled. Only the timeout
            // gives false.
            return (cxEvent != null)
                ? (WaitHandle.WaitAny(new WaitHandle[] { m_ready, cxEvent }, timeout) != WaitHandle.WaitTimeout)
                : m_ready.WaitOne(timeout);
        }

        /// <summary>
        /// Sends the command to change the flipper to a specified state.
        /// </summary>
        /// <param name="state">
        /// The desired state of the flipper.  The default implementation significance
        /// of this parameter is as the index into <see cref="BaseConfiguration.cmdMove"/>
        /// to select the command.
        /// </param>
        protected virtual void SendStateCommand(int state)
        {
            // ElementAt throws ArgumentOutOfRangeException for a state below 0 or at least
            // cmdMoveCount.
            this.SendCommand(this.m_config.cmdMove.ElementAt(state));
        }

        protected abstract void SendCommand(string cmd);

        #region IFlipper

        /// <summary>
        /// Gets the name of the flipper.
        /// </summary>
        string IFlipper.Name
        {
            get { return this.m_config.name; }
        }

        /// <summary>
        /// Gets the guid of the flipper.
        /// </summary>
        string IFlipper.Guid
        {
            get { return this.m_config.guid; }
        }

        /// <summary>
        /// Gets whether the flipper has a default state.
        /// </summary>
        bool IFlipper.HasDefault
        {
            get { return this.m_config.HasDefault; }
        }

        /// <summary>
        /// Gets whether the flipper is exempt from initialization.
        /// </summary>
        bool IFlipper.IsExempt
        {
            get { return this.m_config.IsExempt; }
        }

        /// <summary>
        /// Gets whether the flipper has an initialization sequence.
        /// </summary>
        bool IFlipper.HasInit
        {
            get { return !String.IsNullOrEmpty(this.m_config.cmdInit); }
        }

        /// <summary>
        /// Gets the last-known state of the flipper.
        /// </summary>
        int IFlipper.State
        {
            get { return this.Value; }
        }

        /// <summary>
        /// Gets the wait handle to consume when completion of a flipper move is
        /// required.
        /// </summary>
        WaitHandle IFlipper.MoveComplete
        {
            get { return this.m_ready; }
        }

        /// <summary>
        /// Initializes the flipper to its default state.  This may include
        /// homing the flipper to a reference position on the device, or
        /// it may do nothing at all.
        /// </summary>
        void IFlipper.Init()
        {
            IFlipper flipper = (IFlipper)this;
            // The starting state is captured so it can be restored when there is no default.
            int state = flipper.State;
            if ((this is IInitializableActuator) && flipper.HasInit)
            {
                ((this as IInitializableActuator)).Initialize(null, null);
                // Wait results are ignored throughout; each step simply proceeds after at most 3
                // seconds.
                flipper.WaitStopped(TimeSpan.FromSeconds(3));
            }
            if (!(flipper.IsExempt))
            {
                // Moving to the opposite of 0/1 guarantees a command is actually sent. A move to
                // the current value would be skipped by SetValue. Any state other than 0 goes to
                // 0.
                flipper.MoveTo(((flipper.State == 0) ? 1 : 0));
                flipper.WaitStopped(TimeSpan.FromSeconds(3));
            }
            if (flipper.HasDefault)
            {
                flipper.MoveToDefault();
                flipper.WaitStopped(TimeSpan.FromSeconds(3));
            }
            else if (!(flipper.IsExempt))
            {
                flipper.MoveTo(state);
                flipper.WaitStopped(TimeSpan.FromSeconds(3));
            }
        }

        /// <summary>
        /// Moves the flipper to the specified state.
        /// </summary>
        /// <param name="state">
        /// The state to move the flipper to.
        /// </param>
        /// <param name="callback">
        /// An optional callback to notify when the command has completed.
        /// The parameter will be a <see cref="System.Exception"/> that was
        /// thrown or null if the command was successful.
        /// </param>
        void IFlipper.MoveTo(int state, Action<Exception> callback)
        {
            SetValue(state, callback);
        }

        /// <summary>
        /// Moves the flipper to its default position or does nothing
        /// if there is no default position set.
        /// </summary>
        /// <param name="callback">
        /// An optional callback to notify when the command has completed.
        /// The parameter will be a <see cref="System.Exception"/> that was
        /// thrown or null if the command was successful.
        /// </param>
        void IFlipper.MoveToDefault(Action<Exception> callback)
        {
            if (m_config.HasDefault)
                ((IFlipper)this).MoveTo(m_config.DefaultPos, callback);
            else if (callback != null && !ThreadPool.QueueUserWorkItem(_ => callback(null)))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Blocks the current thread until the flipper completes
        /// its current move.  The call will return immediately if
        /// the flipper is not moving.
        /// </summary>
        /// <param name="timeout">
        /// The maximum amount of time to wait for the flipper to stop moving.
        /// </param>
        /// <param name="cxEvent">
        /// An optional wait handle to signal the waiting.  This is generally
        /// used by threads that need to cancel the blocking call forcibly via
        /// another thread.
        /// </param>
        /// <returns>
        /// <para>Returns <see langword="true"/> if the current move is completed
        /// or <see langword="false"/> if <paramref name="timeout"/> elapses
        /// without the current move being completed.
        /// </para>
        /// <para>
        /// Note that the timeout condition does not imply that the move has
        /// failed in any way; rather, the connected flipper does not provide
        /// a means to determine the end of a move, so the wait handle is
        /// signaled in order to preserve the expected interface.
        /// </para>
        /// </returns>
        bool IFlipper.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            return WaitStopped(timeout, cxEvent);
        }

        #endregion

        /// <summary>
        /// Handles the reset/release events for the flipper
        /// </summary>
        private ManualResetEvent m_ready = new ManualResetEvent(true);

        private readonly object m_readyLock = new object();

        private int m_pendingMoves;

        private void ReleaseMove()
        {
            lock (m_readyLock)
            {
                // The count is clamped at 0, and ready is signaled only when no accepted move
                // remains.
                if (--m_pendingMoves <= 0)
                {
                    m_pendingMoves = 0;
                    m_ready.Set();
                }
            }
        }

        /// <summary>
        /// Static: one lock is shared by every flipper instance, so commands to all flippers,
        /// including init commands, are sent one at a time.
        /// </summary>
        private static readonly object m_syncObj = new Object();

        #endregion

        #region IActuator

        /// <summary>
        /// IActuator
        /// </summary>
        string IActuator.Name
        {
            get { return this.m_config.name; }
        }
        bool IActuator.IsEnabled
        {
            get
            {
                return (this.m_config != null) && this.m_config.enabled;
            }
        }
        object IActuator.Configuration
        {
            get { return this.m_config; }
        }
        DataValue IActuator.RangeMin { get { return RangeValue(0, Metric.FixedWidthSigned32BitInteger); } }
        /// <summary>
        /// Zero move commands gives a maximum of -1.
        /// </summary>
        DataValue IActuator.RangeMax { get { return RangeValue(this.m_config.cmdMoveCount - 1, Metric.FixedWidthSigned32BitInteger); } }
        double IActuator.Position
        {
            get { return this.Value; }
        }
        bool IActuator.IsMoving
        {
            get
            {
                if (((IActuator)this).IsEnabled == false)
                    return false;
                // Moving means the ready event is unsignaled, i.e. a move or init is in progress.
                return (this.m_ready.WaitOne(0) == false);
            }
        }
        void IActuator.MoveTo(double position)
        {
            // Convert.ToInt32 rounds half to even, so 1.5 becomes 2 and 2.5 becomes 2. Errors are
            // shown to the user from the pool thread rather than thrown.
            this.SetValue(Convert.ToInt32(position), ex =>
            {
                if (ex != null)
                    Program.ShowErrorMessage(ex, "Flipper Error");
                return;
            });
        }
        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            this.WaitStopped(timeout, cxEvent);
        }
        void IActuator.Stop()
        {
        }

        public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
        {
            if (callback != null)
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception exception = null;
                    try
                    {
                        // Re-enters on the pool thread without a callback, taking the synchronous
                        // path below.
                        this.Initialize(cxEvent, null);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    finally
                    {
                        callback(exception);
                    }
                }))
                    throw new Exception("Insufficient system resources.");
                return;
            }

            // With no init command, m_ready is not touched at all.
            if (String.IsNullOrEmpty(this.m_config.cmdInit))
                return;

            // A handle that is already signaled cancels before anything is sent.
            cxEvent = cxEvent ?? new ManualResetEvent(initialState: false);
            if (cxEvent.WaitOne(0)) { return; }

            // Ready is reset for the command's duration and set afterwards even if sending throws,
            // regardless of any pending moves.
            this.m_ready.Reset();
            try
            {
                lock (m_syncObj)
                {
                    this.SendCommand(this.m_config.cmdInit);
                }
            }
            finally
            {
                m_ready.Set();
            }
        }

        public void AssignPosition(double newPosition)
        {
            // Records the state without sending anything. A later SetValue with the same value
            // will therefore be skipped.
            m_lastValue = Convert.ToInt32(newPosition);
        }

        #endregion

        private int? m_lastValue;

        #region Step Motion

        public class Step : IStep, IComparable
        {
            public string Label { get; private set; }
            public int Value { get; private set; }

            public Step() { }

            public Step(string label, int value)
            {
                Label = label;
                Value = value;
            }

            string IStep.Label { get { return Label; } }
            /// <summary>
            /// Steps order by Value; a null sorts before any step.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (obj == null)
                    return 1;
                var step = (obj as Step);
                if (step != null)
                    return Value.CompareTo(step.Value);
                else
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
        }

        IStep[] IActuator.StepControl
        {
            get
            {
                // A single step size of one state.
                return new Step[]
                {
                    new Step("1", 1)
                };
            }
        }
        void IActuator.StepPos(IStep obj)
        {
            var step = obj as Step;
            if (step != null)
            {
                var min = 0;
                // The target is clamped to 0 through cmdMoveCount - 1. With 3 states and Value 2,
                // a +1 step asks for 2 again, which SetValue skips.
                var max = this.m_config.cmdMoveCount - 1;
                ((IActuator)this).MoveTo(Math.Min(max, Math.Max(min, this.Value + step.Value)));
            }
            else
            {
                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
        }
        void IActuator.StepNeg(IStep obj)
        {
            var step = obj as Step;
            if (step != null)
            {
                var min = 0;
                var max = this.m_config.cmdMoveCount - 1;
                ((IActuator)this).MoveTo(Math.Min(max, Math.Max(min, this.Value - step.Value)));
            }
            else
            {
                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
        }

        #endregion

        #region override ToString()

        public override string ToString()
        {
            if (this.m_config != null)
            {
                if (!String.IsNullOrWhiteSpace(this.m_config.name))
                    return this.m_config.name;
                if (!String.IsNullOrWhiteSpace(this.m_config.guid))
                    return this.m_config.guid;
            }
            return base.ToString();
        }

        #endregion
        
        public virtual void Dispose()
        {
            // After this, IsEnabled reports false and ToString falls back to the type name.
            // Members that read m_config directly will throw NullReferenceException.
            this.m_config = null;
        }
    }
}
