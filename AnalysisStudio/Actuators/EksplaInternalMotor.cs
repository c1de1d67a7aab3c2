/*
 * Exposes one laser parameter, chosen by Index, as a movable actuator. Range limits and position
 * are read from the laser on every access, and moves are written to it asynchronously through
 * SetParameter. A manual-reset event is reset when a move is issued and set again in the
 * completion callback, and both IsMoving and WaitStopped read that event. The step controls add or
 * subtract a fixed amount from the current position and pass the result to MoveTo.
 */
using System;
using System.Threading;

using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;

namespace AnalysisStudio.Actuators
{
    public class EksplaInternalMotor : ActuatorBase, IActuator, IMeterable, IDisposable
    {
        /// <summary>
        /// Starts signaled, so a new motor reports not moving and WaitStopped returns at once until
        /// the first MoveTo.
        /// </summary>
        private ManualResetEvent moveComplete = new ManualResetEvent(true);
        private ILaser Laser;
        private Parameter Index;

        // init Actuator values at startup via hardware pointers
        public EksplaInternalMotor(string name, Parameter index, Object config, ILaser laser)
        {
            Name = name;
            Index = index;
            Config = config;
            Laser = laser;
        }

        // properties of the Actuator
        public String Name{get;private set;}
        public Object Config { get; private set; }

        public double RangeMin
        {
            get
            {
                double a, b;
                // Both limits are fetched on each read, and only the lower one is returned here;
                // RangeMax does the same call and returns the upper one.
                Laser.GetParameterLimits(Index, out a, out b);
                return a;
            }
        }

        public double RangeMax
        {
            get
            {
                double a, b;
                Laser.GetParameterLimits(Index, out a, out b);
                return b;
            }
        }

        /// <summary>
        /// IActuator
        /// </summary>
        string IActuator.Name { get { return Name; } }
        bool IActuator.IsEnabled
        {
            get
            {
                // IsMoving reports false whenever any of these is missing, whatever the event
                // state.
                return (Config != null && Laser != null && Laser.IsConnected && Laser.SupportsParameter(Index));
            }
        }
        object IActuator.Configuration { get { return Config; } }
        Lorvovia.Metric.DataValue IActuator.RangeMin { get { return RangeValue(RangeMin, Metric.NormalizedDogBone); } }
        Lorvovia.Metric.DataValue IActuator.RangeMax { get { return RangeValue(RangeMax, Metric.NormalizedDogBone); } }
        double IActuator.Position
        {
            get
            {
                // Reads as 0 when the laser returns anything but a boxed int, including null.
                int? p = Laser.GetParameter(Index) as int?;
                return p != null ? (double)p.Value : (double)0;
            }
        }
        bool IActuator.IsMoving
        {
            get
            {
                if (((IActuator)this).IsEnabled == false)
                    return false;
                return (moveComplete.WaitOne(0) == false);
            }
        }
        void IActuator.MoveTo(double position)
        {
            // Reset comes before SetParameter so that IsMoving reads true from the moment the call
            // is issued until the callback runs.
            moveComplete.Reset();
            // Math.Round rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14. The
            // callback sets the event before it reports any error, so waiters are released on
            // failure too.
            Laser.SetParameter<int>(Index, System.Convert.ToInt32(Math.Round(position)), (pos, ex) =>
            {
                moveComplete.Set();
                if (ex != null)
                    Program.ShowErrorMessage(new Exception(string.Format("{0} reported an error and could not be set.", Name), ex), "Actuator Error");
                return;
            });
        }
        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
        {
            // With no cxEvent, a fresh event that is never set fills the second slot, so the wait
            // ends only on completion or timeout. The WaitAny result is discarded, so callers
            // cannot tell a timeout from completion.
            WaitHandle.WaitAny(new WaitHandle[] { moveComplete, ((cxEvent != null) ? cxEvent : new ManualResetEvent(false)) }, timeout);
        }
        void IActuator.Stop()
        {
        }
        IStep[] IActuator.StepControl
        {
            get
            {
                return new Step[]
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
            var step = obj as Step;
            if (step != null)
            {
                var value = ((IActuator)this).Position + step.Value;
                ((IActuator)this).MoveTo(value);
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
                // The result is not clamped to RangeMin or RangeMax; for example, position 50 with
                // step 100 passes -50 to MoveTo.
                var value = ((IActuator)this).Position - step.Value;
                ((IActuator)this).MoveTo(value);
            }
            else
            {
                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
            }
        }

        public class Step : IStep, IComparable
        {
            public string Label { get; private set; }
            public double Value { get; private set; }

            public Step() { }

            public Step(string label, double value)
            {
                Label = label;
                Value = value;
            }

            string IStep.Label { get { return Label; } }
            /// <summary>
            /// Orders steps by Value, and any step sorts after null. Any other type throws.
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

        public override String ToString()
        {
            if (!String.IsNullOrWhiteSpace(Name))
                return Name;
            return base.ToString();
        }

        /// <summary>
        /// After this, IsEnabled reads false because Config and Laser are null.
        /// </summary>
        public void Dispose()
        {
            Name = null;
            Config = null;
            Laser = null;
        } 
    }
}
