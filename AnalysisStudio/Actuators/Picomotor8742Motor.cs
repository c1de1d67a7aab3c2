/*
 * Controls one motor channel of a Picomotor 8742 controller through CmdLib8742. Each operation
 * opens the controller by its device key, sends one command, and passes the boolean status to
 * TryCmd, which turns a false status into an exception carrying the controller's error text; a
 * finally block then closes the controller. The constructor picks the device key from the
 * configuration or from the first controller found, then probes the link once. Positions, steps
 * and velocities are raw integer counts. The nested Configuration class is the XML-serializable
 * settings record, and Step describes one relative move size.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    public class Picomotor8742Motor : ActuatorBase, IActuator, IMeterable, IDisposable, IContinuousVelocity, IActuatorVelocityBase, IActuatorContinuousMove
    {
        [Serializable, XmlType(TypeName = "Picomotor8742")]
        public class Configuration : ActuatorConfig, IEquatable<Configuration>
        {
            #region CONFIGURATION DATA
            
            /// <summary>
            /// By XmlSerializer's Specified convention, a blank devKey is left out of the XML; the
            /// constructor also uses this to decide whether to search for a controller.
            /// </summary>
            [XmlIgnore]
            public bool devKeySpecified
            {
                get
                {
                    return !string.IsNullOrWhiteSpace(this.devKey);
                }
            }

            [XmlElement("deviceKey")]
            public string devKey = String.Empty;

            [XmlElement("motor")]
            public int motorNum = 1;

            [XmlElement("velocityLow")]
            public int velocityLow = 1;

            /// <summary>
            /// velocityLow and velocityHigh are only reported back as VelocityMin and VelocityMax;
            /// the Velocity setter clamps to 1..2000 on its own.
            /// </summary>
            [XmlElement("velocityHigh")]
            public int velocityHigh = 1760;

            #endregion

            #region CONSTRUCTORS

            public Configuration() : base() { }

            public Configuration(Configuration obj) : base(obj)
            {
                this.Copy(obj);
            }

            #endregion

            #region CLASS OBJECT METHODS

            /// <summary>
            /// Fields are compared after the base class agrees; devKey uses ordinal, case-sensitive
            /// string.Equals.
            /// </summary>
            public bool Equals(Configuration obj)
            {
                // If parameter is null, return false.
                if (obj == null)
                {
                    return false;
                }

                // Optimization for a common success case.
                if (Object.ReferenceEquals(this, obj))
                {
                    return true;
                }

                // Check properties that this class declares.
                return base.Equals(obj)
                    && string.Equals(this.devKey, obj.devKey)
                    && object.Equals(this.motorNum, obj.motorNum)
                    && object.Equals(this.velocityLow, obj.velocityLow)
                    && object.Equals(this.velocityHigh, obj.velocityHigh);
            }

            public override object Clone()
            {
                return new Configuration(this);
            }

            /// <summary>
            /// obj must be non-null; the base fields are copied first, then this class's four
            /// fields.
            /// </summary>
            public void Copy(Configuration obj)
            {
                base.Copy(obj);
                this.devKey = obj.devKey;
                this.motorNum = obj.motorNum;
                this.velocityLow = obj.velocityLow;
                this.velocityHigh = obj.velocityHigh;
            }

            public override IActuator Create(HardwareContainer hardware)
            {
                // Every motor built this way shares the container's single PicomotorModule command
                // library.
                return new Picomotor8742Motor(this, hardware.PicomotorModule);
            }

            #endregion
        }

        /// <summary>
        /// Label is for display; Value is the signed count of steps passed to RelativeMove, and
        /// steps order by Value.
        /// </summary>
        public class Step : IStep, IComparable
        {
            #region PROPERTIES

            public string Label
            {
                get; private set;
            }

            public int Value
            {
                get; private set;
            }

            #endregion

            #region CONSTRUCTORS

            public Step()
            {
                // NOP
            }

            public Step(string label, int value)
            {
                Label = label;
                Value = value;
            }

            #endregion

            #region IStep

            string IStep.Label
            {
                get { return this.Label; }
            }

            #endregion

            #region IComparable

            int IComparable.CompareTo(object obj)
            {
                // Null sorts before any Step; an object of another type throws instead of
                // comparing.
                if (obj == null)
                {
                    return 1;
                }

                Step other = obj as Step;
                if (null != other)
                {
                    return this.Value.CompareTo(other.Value);
                }

                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }

            #endregion
        }

        #region PROPERTIES

        private string DeviceKey { get; set; } // Picomotor controller
        private int MotorNum { get; set; }

        public string Name { get; private set; }

        public Configuration Config { get; private set; }

        /// <summary>
        /// The bounds are those of int because positions are signed int step counts, not physical
        /// travel limits.
        /// </summary>
        public double RangeMin
        {
            get { return int.MinValue; }
        }

        public double RangeMax
        {
            get { return int.MaxValue; }
        }

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// A null config or command library throws a configuration error. A key that still resolves
        /// blank throws "controller not found". Any failure opening or probing is rethrown as "not
        /// responding", with the controller closed again in every case.
        /// </summary>
        public Picomotor8742Motor(Configuration config, NewFocus.Picomotor.CmdLib8742 cmd)
        {
            Config = config;
            Name = ((null == Config) ? String.Empty : Config.name);

            cmdLib = cmd;

            if ((null != Config) && (null != cmdLib))
            {
                MotorNum = Config.motorNum;

                if (Config.devKeySpecified)
                {
                    DeviceKey = Config.devKey;
                }
                else
                {
                    DeviceKey = cmdLib.GetFirstDeviceKey();
                }

                if (String.IsNullOrWhiteSpace(DeviceKey))
                {
                    throw new Exception("Picomotor controller not found.");
                }

                try
                {
                    // SetZeroPosition doubles as the probe here: a false status or a failed error
                    // read surfaces as an exception.
                    Open();

                    // Simple check.
                    TryCmd(cmdLib.SetZeroPosition);
                }
                catch (Exception ex)
                {
                    throw new Exception(
                        string.Format("Picomotor '{0}' not responding.", 
                        MotorNum), ex);
                }
                finally
                {
                    // The controller is never left open between operations; every member reopens
                    // it for its own command.
                    Close();
                }
            }
            else
            {
                throw new Exception("Picomotor configuration error.");
            }
        }

        #endregion

        #region PICOMOTOR FUNCTIONS

        private void Open()
        {
            try
            {
                TryCmd(cmdLib.Open);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("Picomotor controller '{0}' not responding.", DeviceKey),
                    ex);
            }
        }

        private void Close()
        {
            cmdLib.Close(DeviceKey);
        }

        /// <summary>
        /// These overloads bind DeviceKey, and for the second one also MotorNum, to a command
        /// method, then check the returned status.
        /// </summary>
        private void TryCmd(Func<string, bool> func)
        {
            TryCmd(func(DeviceKey));
        }

        private void TryCmd(Func<string, int, bool> func)
        {
            TryCmd(func(DeviceKey, MotorNum));
        }

        /// <summary>
        /// On failure it asks the controller for its error text. If that query fails too, it throws
        /// a generic message; otherwise the controller's own text becomes the exception message.
        /// </summary>
        private void TryCmd(bool bStatus)
        {
            if (!bStatus)
            {
                string strErrMsg = string.Empty;

                bStatus = cmdLib.GetErrorMsg(DeviceKey, ref strErrMsg);

                if (!bStatus)
                {
                    throw new Exception("Could not read error status.");
                }

                throw new Exception(strErrMsg);
            }
        }

        #endregion

        #region IACTUATOR

        string IActuator.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// Decided only from local state, without contacting the controller.
        /// </summary>
        bool IActuator.IsEnabled
        {
            get
            {
                return
                    (null != Config) &&
                    Config.enabled &&
                    (null != cmdLib) &&
                    !string.IsNullOrWhiteSpace(DeviceKey);
            }
        }

        object IActuator.Configuration
        {
            get { return Config; }
        }

        DataValue IActuator.RangeMin
        {
            get { return RangeValue(RangeMin, Metric.Position); }
        }

        DataValue IActuator.RangeMax
        {
            get { return RangeValue(RangeMax, Metric.Position); }
        }

        double IActuator.Position
        {
            get
            {
                Open();

                // The raw step count is returned as a double; a failure is wrapped with the
                // actuator name, and Close still runs.
                try
                {
                    // pico command is 'where am I' (step count)
                    int nPosition = 0;

                    // actual position
                    TryCmd(cmdLib.GetPosition(DeviceKey, MotorNum, ref nPosition));

                    return nPosition; // return position
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to read position of actuator, '" + Name + "'", ex);
                }
                finally
                {
                    Close();
                }
            }
        }

        bool IActuator.IsMoving
        {
            get
            {
                // A disabled actuator reports not moving without any controller traffic.
                if (!((IActuator)this).IsEnabled) return false;

                bool bSettle = false;

                Open();

                try
                {
                    TryCmd(cmdLib.GetMotionDone(DeviceKey, MotorNum, ref bSettle));
                }
                finally
                {
                    Close();
                }

                // IsMoving is the negation of the motion-done flag.
                return !bSettle;
            }
        }

        void IActuator.MoveTo(double position)
        {
            Open();

            try
            {
                // target position
                int nTargetPosition = Convert.ToInt32(Math.Round(position));

                TryCmd(cmdLib.AbsoluteMove(DeviceKey, MotorNum, nTargetPosition));
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "Unable to set position of actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Polls the motion-done flag about every 5 ms until the motor settles, the deadline passes
        /// or cxEvent is signalled. A cancel returns quietly, while a timeout throws a
        /// TimeoutException that callers receive wrapped inside a general Exception.
        /// </summary>
        void IActuator.WaitStopped(TimeSpan timeout, System.Threading.WaitHandle cxEvent)
        {
            Open();
            try
            {
                cxEvent = cxEvent ?? new System.Threading.ManualResetEvent(false);

                bool bSettle = false;
                // The do-while queries at least once, so even a zero timeout returns normally if
                // the motor has already settled.
                DateTime dtTimeout = DateTime.Now + timeout;

                do
                {
                    TryCmd(cmdLib.GetMotionDone(DeviceKey, MotorNum, ref bSettle));
                }
                while (!bSettle && (DateTime.Now < dtTimeout) && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));

                if (!bSettle)
                {
                    // check if it was a manual cancel.
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    throw new TimeoutException();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(
                    "Error reading state of actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        void IActuator.Stop()
        {
            Open();

            try
            {
                TryCmd(cmdLib.StopMotion);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to stop actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region ISTEPCONTROL

        /// <summary>
        /// A new array is built on every read, largest step first: 1000, 100, 10, 1.
        /// </summary>
        IStep[] IActuator.StepControl
        {
            get
            {
                return new IStep[]
                {
                    new Step("1000", 1000),
                    new Step("100", 100),
                    new Step("10", 10),
                    new Step("1", 1),
                };
            }
        }

        void IActuator.StepPos(IStep obj)
        {
            Open();

            try
            {
                // Only this class's Step carries a Value; any other IStep is rejected and reported
                // as a move failure.
                Step step = obj as Step;
                if (null != step) // relative move
                {
                    TryCmd(cmdLib.RelativeMove(DeviceKey, MotorNum, step.Value));
                }
                else
                {
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to move actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        void IActuator.StepNeg(IStep obj)
        {
            Open();

            try
            {
                Step step = obj as Step;
                if (null != step) // relative move
                {
                    // The same Step is negated for the opposite direction, e.g. 100 becomes a move
                    // of -100.
                    TryCmd(cmdLib.RelativeMove(DeviceKey, MotorNum, -step.Value));
                }
                else
                {
                    throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to move actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region IACTUATORCONTINUOUSMOVE

        void IActuatorContinuousMove.MovePos()
        {
            Open();

            try
            {
                // Jogging keeps going after the controller is closed until a Stop command is sent.
                TryCmd(cmdLib.JogPositive);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to move actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        void IActuatorContinuousMove.MoveNeg()
        {
            Open();

            try
            {
                TryCmd(cmdLib.JogNegative);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to move actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        void IActuatorContinuousMove.Stop()
        {
            Open();

            try
            {
                TryCmd(cmdLib.StopMotion);
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to stop actuator, '" + Name + "'", ex);
            }
            finally
            {
                Close();
            }
        }

        #endregion

        #region IACTUATORLOW

        #region VELOCITY CONTROL

        /// <summary>
        /// Both limits come straight from the configuration with an unbounded range; they are not
        /// checked against the device.
        /// </summary>
        DataValue IContinuousVelocity.VelocityMin
        {
            get
            {
                return new DataValue()
                {
                    RangeMin = double.NegativeInfinity,
                    RangeMax = double.PositiveInfinity,
                    Metric = Metric.Position,
                    DenomMetric = Metric.Time,
                    Prefix = Prefix.None,

                    Value = Config.velocityLow
                };
            }
        }

        DataValue IContinuousVelocity.VelocityMax
        {
            get
            {
                return new DataValue()
                {
                    RangeMin = double.NegativeInfinity,
                    RangeMax = double.PositiveInfinity,
                    Metric = Metric.Position,
                    DenomMetric = Metric.Time,
                    Prefix = Prefix.None,

                    Value = Config.velocityHigh
                };
            }
        }

        double IContinuousVelocity.Velocity
        {
            get
            {
                Open();

                try
                {
                    // pico command is 'where am I' (velocity value)
                    int nVelocity = 0;

                    // actual velocity
                    TryCmd(cmdLib.GetVelocity(DeviceKey, MotorNum, ref nVelocity));

                    return nVelocity; // return velocity
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to get velocity of actuator, '" + Name + "'", ex);
                }
                finally
                {
                    Close();
                }
            }
            set
            {
                Open();

                try
                {
                    // force range to valid values 
                    int newValue = Math.Min(2000, Math.Max(1, Convert.ToInt32(Math.Round(value))));

                    // send command to set velocity
                    TryCmd(cmdLib.SetVelocity(DeviceKey, MotorNum, newValue));
                }
                catch (Exception ex)
                {
                    throw new Exception(
                        "Unable to set velocity of actuator, '" + Name + "'", ex);
                }
                finally
                {
                    Close();
                }
            }
        }

        #endregion

        #endregion

        #region MISC

        public override string ToString()
        {
            // The instance name takes priority, then the configured name, then the configured
            // guid, and finally the base type's text.
            if (!string.IsNullOrWhiteSpace(Name)) // actuator name can be set dynamically in programs,
                // thus base 'ToString()' can return a different value
                // than that displayed in the UI/config.
            {
                return Name;
            }

            if (null != Config)
            {
                if (!string.IsNullOrWhiteSpace(Config.name))
                {
                    return Config.name;
                }

                if (!string.IsNullOrWhiteSpace(Config.guid))
                {
                    return Config.guid;
                }
            }

            return base.ToString();
        }

        #endregion

        #region IDISPOSABLE

        /// <summary>
        /// Only drops references; no controller session is left open to close, because each
        /// operation closes its own. Afterwards IsEnabled reports false.
        /// </summary>
        public void Dispose()
        {
            cmdLib = null;
            Config = null;
        }

        #endregion

        #region LOCAL DATA

        private NewFocus.Picomotor.CmdLib8742 cmdLib;

        #endregion
    }
}
