using System;
using System.Xml.Serialization;
using System.Threading;
using Lorvovia.Metric;
using Lorvovia.Config;

namespace AnalysisStudio.Actuators
{
   /// <summary>
   /// ActuatorSimulator pertains to IActuator type objects that simulate the actual hardware devices that provide
   /// system movement.
   /// </summary>
   public class ActuatorSimulator : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator
                                 , IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase, IDistanceSync
   {
      private Configuration _config;
      private bool _isSyncEnabled;
      private double _pulseInterval;
      private double _position;
      /// <summary>
      /// Non-zero only during a continuous move started by MovePos or MoveNeg.
      /// </summary>
      private int _direction; // of the continuous move under way: +1, -1 or 0
      /// <summary>
      /// Used only while _direction is non-zero. The position during a move is worked out from it,
      /// not stored.
      /// </summary>
      private DateTime _moveStart;

      public ActuatorSimulator(Configuration config)
      {
         _config = config;
      }

      /// <summary>
      /// Gets descriptive name for this object.
      /// </summary>
      public String Name
      {
         get
         {
            // Falls back from the configured name, to the guid, to a fixed text.
            if (!String.IsNullOrWhiteSpace(_config.name))
               return _config.name;
            if (!String.IsNullOrWhiteSpace(_config.guid))
               return _config.guid;
            return "Actuator Simulator";
         }
      }

      /// <summary>
      /// Gets whether this device is enabled for use.
      /// </summary>
      public bool IsEnabled
      {
         get { return _config.enabled; }
      }

      /// <summary>
      /// Gets configuration accessor interface.
      /// </summary>
      public ActuatorConfig Config
      {
         get { return _config; }
      }

      /// <summary>
      /// Gets the actuator's minimum range value.
      /// </summary>
      public double RangeMin
      {
         get
         {
            // Null configuration gives 0, but a blank range string in the configuration throws
            // instead.
            if (null != _config)
               return _config.RangeMin.Value;
            return 0;
         }
      }

      /// <summary>
      /// Gets the actuator's maximum range value.
      /// </summary>
      public double RangeMax
      {
         get
         {
            if (null != _config)
               return _config.RangeMax.Value;
            return 0;
         }
      }

      /// <summary>
      /// Gest the minimum allowable velocity.
      /// </summary>
      public double VelocityMin
      {
         get
         {
            if (null != _config)
               return _config.VelocityMin.Value;
            return 0;
         }
      }

      /// <summary>
      /// Gest the maximum allowable velocity.
      /// </summary>
      public double VelocityMax
      {
         get
         {
            if (null != _config)
               return _config.VelocityMax.Value;
            return 0;
         }
      }

      /// <summary>
      /// Gets and sets velocity to utilize during continuous move operation where currently valid units per seconds.
      /// </summary>
      public double Velocity
      {
         set
         {
            // Writes through to the configuration's velocityStr, so the value ends up in the saved
            // configuration.
            _config.velocity = value;
         }
         get
         {
            if (null != _config)
               return _config.velocity;
            return 0;
         }
      }

      #region Implementation of IActuator 

      /// <summary>
      /// Gets descriptive name for this object.
      /// </summary>
      String IActuator.Name
      {
         get { return Name; }
      }

      /// <summary>
      ///Gets whether this device is enabled for use.
      /// </summary>
      bool IActuator.IsEnabled
      {
         get { return IsEnabled; }
      }

      /// <summary>
      /// Gets configuration accessor interface.
      /// </summary>
      object IActuator.Configuration
      {
         get { return Config; }
      }

      /// <summary>
      /// Gets the operational range minimum.
      /// </summary>
      DataValue IActuator.RangeMin
      {
         get 
         {
            // Reported with 3 significant digits on the copy; the configuration is left untouched.
            DataValue min = _config.RangeMin.Clone();
            min.SignificantDigits = 3;
            return min; 
         }
      }

      /// <summary>
      /// Gets the operational range maximum.
      /// </summary>
      DataValue IActuator.RangeMax
      {
         get 
         {
            DataValue max = _config.RangeMax.Clone();
            max.SignificantDigits = 3;
            return max; 
         }
      }

      /// <summary>
      /// Gets the current position of this device.
      /// </summary>
      double IActuator.Position
      {
         get { return GetRealPosition(); }
      }

      /// <summary>
      /// Gets whether this device is currently moving.
      /// </summary>
      bool IActuator.IsMoving
      {
         // Only continuous moves count as moving. MoveTo is instantaneous.
         get { return _direction != 0; }
      }

      IStep[] IActuator.StepControl
      {
         get
         {
            // Values are in metres and match their labels, e.g. 1e-4 for "100 um".
            return new IStep[] {
               new Step("1 mm", (1e-3)),
               new Step("100 um", (1e-4)),
               new Step("10 um", (1e-5)),
               new Step("0.1 um", (1e-7))
            };
         }
      }

      void IActuator.MoveTo(double position)
      {
         MoveToRealPos(position);
      }

      /// <summary>
      /// Steps the stage by some distance in the negative direction.
      /// </summary>
      /// <param name="step">label sets step amt.</param>
      void IActuator.StepNeg(IStep step)
      {
      }

      /// <summary>
      /// Steps stage in the positive direction.
      /// </summary>
      /// <param name="step">label sets step amt.</param>
      void IActuator.StepPos(IStep step)
      {
      }

      /// <summary>
      /// Stops stage, if executing a move
      /// </summary>
      void IActuator.Stop()
      {
         Stop();
      }

      /// <summary>
      /// Allows client thread to wait until actuator has stopped motion.
      /// </summary>
      void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
      {
      }

      #endregion Implementation of IActuator

      /// <summary>
      /// Allows client (feature processing thread in particular) to wait until hardware has completed required initialization steps.
      /// </summary>
      public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
      {
         // With no callback nothing is queued and nothing is reported.
         if (null == callback)
            return;
         // The callback runs on a thread-pool thread with a null exception, never on the caller's
         // thread.
         bool started = System.Threading.ThreadPool.QueueUserWorkItem(delegate {
            callback(null);
         });
         if (!started)
            throw new Exception("Insufficient system resources.");
      }

      public bool IsBusy()
      {
         return false;
      }

      public double GetRealPosition()
      {
         // Extrapolates from the move start. Example: _position 2, direction +1, Velocity 1, 3 s
         // elapsed gives 5. The current Velocity is applied to the whole elapsed time, and the
         // result is not limited to RangeMin..RangeMax.
         return _position + _direction * Velocity * (DateTime.Now - _moveStart).TotalSeconds;
      }

      public void MoveToRealPos(double position)
      {
         // Jumps at once and cancels any continuous move.
         _direction = 0;
         _position = position;
      }

      public void Stop()
      {
         // Order matters: the extrapolated position must be captured before _direction is cleared,
         // or the travelled distance is lost.
         _position = GetRealPosition();
         _direction = 0;
      }

      public void WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent = null)
      {
      }

      void IActuatorContinuousMove.MovePos()
      {
         // Stop folds the distance travelled so far into _position before the start time is reset.
         // Without it, a reversal would drop that distance.
         Stop();
         _moveStart = DateTime.Now;
         _direction = 1;
      }

      void IActuatorContinuousMove.MoveNeg()
      {
         Stop();
         _moveStart = DateTime.Now;
         _direction = -1;
      }

      void IActuatorContinuousMove.Stop()
      {
         Stop();
      }

      DataValue IContinuousVelocity.VelocityMin
      {
         get { return _config.VelocityMin.Clone(); }
      }

      DataValue IContinuousVelocity.VelocityMax
      {
         get { return _config.VelocityMax.Clone(); }
      }

      double IContinuousVelocity.Velocity
      {
         get
         {
            try
            {
               return Velocity;
            }
            catch (Exception ex)
            {
               // Wraps configuration errors, such as an undefined or inconsistent velocity string,
               // with the actuator name.
               throw new Exception(string.Format("Unable to get velocity of actuator, '{0}'", Name), ex);
            }
         }
         set
         {
            try
            {
               Velocity = value;
            }
            catch (Exception ex)
            {
               throw new Exception(string.Format("Unable to set velocity of actuator, '{0}'", Name), ex);
            }
         }
      }

      // IDistanceSync
      bool IDistanceSync.IsEnabled { get { return _isSyncEnabled; } }
      double IDistanceSync.PulseInterval { get { return _pulseInterval; } }

      /// <summary>
      /// Only stores the settings; nothing here produces pulses.
      /// </summary>
      void IDistanceSync.SetDistanceSync(bool isEnabled, double pulseInterval)
      {
         _isSyncEnabled = isEnabled;
         _pulseInterval = pulseInterval;
      }

      void IDistanceSync.GenerateSinglePulse()
      {
      }

      #region Implementation of IDisposable

      public void Dispose()
      {

      }

      #endregion Implementation of IDisposable

      [Serializable]
      [XmlType(TypeName = "ActuatorSimulator")]
      public class Configuration : ActuatorConfig, IEquatable<Configuration>
      {
         [XmlElement("controllerName")]
         public string controllerName = "TestController";
         [XmlElement("axisName")]
         public string axisName = "X";
         [XmlElement("rangeMin")]
         public string rangeMinStr = "-12.5 mm";
         [XmlElement("rangeMax")]
         public string rangeMaxStr = "12.5 mm";
         [XmlElement("velocityMin")]
         public string velocityMinStr = "0.01 mm/s";
         [XmlElement("velocityMax")]
         public string velocityMaxStr = "10 mm/s";
         [XmlElement("velocity")]
         public string velocityStr = "1 mm/s";
         [XmlElement("pulseStart")]
         public double pulseStart = 200;
         [XmlElement("pulseWidth")]
         public double pulseWidth = 100;
         /// <summary>
         /// Accessor to convert the state of the minimum range parameter to class version.
         /// </summary>
         [XmlIgnore]
         public DataValue RangeMin
         {
            get
            {
               if (String.IsNullOrWhiteSpace(rangeMinStr))
                  throw new Exception("Simulator minimum range parameter is not defined.");
               // Infinite limits, so any parsed value is accepted as the range.
               return new DataValue(rangeMinStr, double.NegativeInfinity, double.PositiveInfinity);
            }
         }

         /// <summary>
         /// Accessor to convert the state of the maximum range parameter to class version.
         /// </summary>
         [XmlIgnore]
         public DataValue RangeMax
         {
            get
            {
               if (String.IsNullOrWhiteSpace(rangeMaxStr))
                  throw new Exception("Simulator maximum range parameter is not defined.");
               return new DataValue(rangeMaxStr, double.NegativeInfinity, double.PositiveInfinity);
            }
         }

         /// <summary>
         /// Accessor to convert the state of the minimum velocity parameter to class version.
         /// </summary>
         [XmlIgnore]
         public DataValue VelocityMin
         {
            get
            {
               if (String.IsNullOrWhiteSpace(velocityMinStr))
                  throw new Exception("Simulator minimum velocity parameter is not defined.");
               // Min and max velocity must share one metric. Both getters check this, so a
               // mismatch fails whichever is read.
               if (DataUnit.GetMetric(velocityMinStr) != DataUnit.GetMetric(velocityMaxStr))
                  throw new Exception("Simulator min/max velocity parameters have inconsistent units.");
               return new DataValue(velocityMinStr, double.NegativeInfinity, double.PositiveInfinity);
            }
         }

         /// <summary>
         /// Accessor to convert the state of the maximum velocity parameter to class version.
         /// </summary>
         [XmlIgnore]
         public DataValue VelocityMax
         {
            get
            {
               if (String.IsNullOrWhiteSpace(velocityMaxStr))
                  throw new Exception("Simulator maximum velocity is not defined.");
               if (DataUnit.GetMetric(velocityMinStr) != DataUnit.GetMetric(velocityMaxStr))
                  throw new Exception("Simulator min/max velocity parameters have inconsistent units.");
               return new DataValue(velocityMaxStr, double.NegativeInfinity, double.PositiveInfinity);
            }
         }

         /// <summary>
         /// Accessor to convert the state of the velocity parameter to class version.
         /// </summary>
         [XmlIgnore]
         public double velocity
         {
            get
            {
               if (String.IsNullOrWhiteSpace(velocityStr))
                  throw new Exception("Simulator velocity parameter is not defined.");
               // Needs VelocityMin and VelocityMax as limits, so reading velocity also throws if
               // either string is blank or their units differ.
               return new DataValue(velocityStr, VelocityMin.Value, VelocityMax.Value).Value;
            }
            set
            {
               // Built from velocityMinStr, so the stored velocity string takes the format of the
               // minimum's units.
               DataValue velocity = new DataValue(velocityMinStr, VelocityMin.Value, VelocityMax.Value);
               velocity.Value = value;
               velocityStr = velocity.String;
            }
         }

         public Configuration() { }

         public Configuration(Configuration obj)
            : base(obj)
         {
            Copy(obj);
         }

         #region Implementation of IEquatable<T>

         public bool Equals(Configuration obj)
         {
            if (null == obj)
               return false;
            if (Object.ReferenceEquals(this, obj))
               return true;
            // Compares the raw strings, so "10 mm/s" and an equal speed written in other units
            // count as different.
            return base.Equals(obj) &&
               String.Equals(controllerName, obj.controllerName) &&
               String.Equals(axisName, obj.axisName) &&
               String.Equals(rangeMinStr, obj.rangeMinStr) &&
               String.Equals(rangeMaxStr, obj.rangeMaxStr) &&
               String.Equals(velocityMinStr, obj.velocityMinStr) &&
               String.Equals(velocityMaxStr, obj.velocityMaxStr) &&
               String.Equals(velocityStr, obj.velocityStr) &&
               Object.Equals(pulseStart, obj.pulseStart) &&
               Object.Equals(pulseWidth, obj.pulseWidth);
         }

         #endregion Implementation of IEquatable<T>

         #region Implementation of ICloneable

         public override object Clone()
         {
            return new Configuration(this);
         }

         /// <summary>
         /// Overwrites every field declared here. A new field must be added here and in Equals.
         /// </summary>
         public void Copy(Configuration obj)
         {
            base.Copy(obj);
            controllerName = obj.controllerName;
            axisName = obj.axisName;
            rangeMinStr = obj.rangeMinStr;
            rangeMaxStr = obj.rangeMaxStr;
            velocityMinStr = obj.velocityMinStr;
            velocityMaxStr = obj.velocityMaxStr;
            velocityStr = obj.velocityStr;
            pulseStart = obj.pulseStart;
            pulseWidth = obj.pulseWidth;
         }

         #endregion Implementation of ICloneable

         /// <summary>
         /// The hardware container is not used; the simulator needs only this configuration.
         /// </summary>
         public override IActuator Create(HardwareContainer hardware)
         {
            return new ActuatorSimulator(this);
         }
      }

      /// <summary>
      /// Structure defining a stepping movement
      /// </summary>
      public class Step : IStep, IComparable
      {
         public string Label { get; private set; }
         public double Value { get; private set; }

         public Step()
         {
         }

         public Step(string label, double value)
         {
            Label = label;
            Value = value;
         }

         #region Implementation of IStep

         string IStep.Label
         {
            get { return Label; }
         }

         #endregion Implementation of IStep

         #region Implementation of IComparable

         /// <summary>
         /// Must be implemented to explicitly define how the step's should be sorted.
         /// </summary>
         int IComparable.CompareTo(object obj)
         {
            // Steps sort ascending by Value, and null sorts before any step. Any other type throws
            // ArgumentException.
            if (null == obj)
               return 1;   // assuming this object preceeds null 
            Step objs = obj as Step;
            if (null != objs)
               return Value.CompareTo(objs.Value);
            else
               throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
         }

         #endregion Implementation of IComparable
      }
   }
}
