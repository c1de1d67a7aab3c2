/*
 * Drives one linear axis of an Ir6455Usb controller directly by axis id, using an
 * IR6455LinearMotorParams object for range, velocity and axis. The motion and query members act
 * only when the connection and configuration exist and the configuration is enabled, and otherwise
 * do nothing or return 0. Absolute moves, relative steps and continuous moves each map to
 * controller motor calls; continuous moves head for a configured range limit until they arrive or
 * Stop is called. Initialize registers the configuration, homes the axis and waits for it to stop,
 * inline or on the thread pool with a callback. A nested serializable Configuration class holds
 * editable controller and calibration settings with value equality, copying and hashing.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Config;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
	public class IR6455LinearMotor : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator, IActuatorContinuousMove
	{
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

			#region IStep Members

			string IStep.Label
			{
				get { return Label; }
			}

			#endregion

			#region IComparable Members

			/// <summary>
			/// Null sorts before any step; any object that is not a Step throws rather than
			/// comparing.
			/// </summary>
			int IComparable.CompareTo(object obj)
			{
				if (obj == null) return 1;

				Step actuator = obj as Step;
				if (actuator == null) throw new ArgumentException("Parameter object does not define an actuator 'Step'.");

				return Value.CompareTo(actuator.Value);
			}

			#endregion
		}

		public IR6455LinearMotor(string name, IR6455LinearMotorParams config, Ir6455Usb usb)
		{
			Name = name;
			Config = config;
			IR6455 = usb;
		}

		public string Name { get; private set; }
		public IR6455LinearMotorParams Config { get; private set; }

		/// <summary>
		/// Taken from the configuration, or 0 once it has been cleared, for example after Dispose.
		/// </summary>
		public double RangeMin
		{
			get
			{
				if (Config != null)
				{
					return Config.RangeMin;
				}
				else
				{
					return 0;
				}
			}
		}

		public double RangeMax
		{
			get
			{
				if (Config != null)
				{
					return Config.RangeMax;
				}
				else
				{
					return 0;
				}
			}
		}

		#region IActuator Members

		string IActuator.Name
		{
			get { return Name; }
		}

		bool IActuator.IsEnabled
		{
			get { return Config != null && Config.enabled; }
		}

		object IActuator.Configuration
		{
			get { return Config; }
		}

		DataValue IActuator.RangeMin
		{
			get { return RangeValue(RangeMin, Metric.umeter); }
		}

		DataValue IActuator.RangeMax
		{
			get { return RangeValue(RangeMax, Metric.umeter); }
		}

		double IActuator.Position
		{
			get
			{
				if (IR6455 != null && Config != null && Config.enabled)
				{
					// The controller's position is rounded to a whole number with Math.Round's
					// default to-even rule, so 12.5 reads as 12 and 13.5 as 14.
					return Math.Round(IR6455.motorGetPosition(Config.AxisId));
				}

				return 0;
			}
		}

		bool IActuator.IsMoving
		{
			get { return IR6455 != null && Config != null && Config.enabled && IR6455.motorIsMoving(Config.AxisId); }
		}

		/// <summary>
		/// The configured Velocity is sent before every absolute move, so a manual velocity set
		/// earlier by MovePos or MoveNeg does not carry into this move.
		/// </summary>
		void IActuator.MoveTo(double position)
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				Program.WriteDebugToLog("MoveTo: IR6455.motorSetVelocity");
				IR6455.motorSetVelocity(Config.AxisId, Config.Velocity);
				Program.WriteDebugToLog("MoveTo: IR6455.motorMoveAbsolute");
				IR6455.motorMoveAbsolute(Config.AxisId, position, false);
			}
		}

		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				// A null cancel handle becomes one that is never signalled, leaving only the
				// motion state and the timeout to end the loop.
				cxEvent = cxEvent ?? new ManualResetEvent(false);
				// startTime holds the deadline, now plus timeout; the loop polls the axis about
				// every 5 ms and returns quietly on stop, deadline or cancel, reporting none of
				// them to the caller.
				DateTime startTime = DateTime.Now + timeout;
				while (IR6455.motorIsMoving(Config.AxisId) && DateTime.Now < startTime)
				{
					if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(5))) break;
				}
			}
		}

		void IActuator.Stop()
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				Program.WriteDebugToLog("Stop: IR6455.motorStop");
				IR6455.motorStop(Config.AxisId);
			}
		}

		/// <summary>
		/// Built afresh on each read, largest step first.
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
						new Step("1", 1)
					};
			}
		}

		void IActuator.StepPos(IStep obj)
		{
			Step step = obj as Step;
			if (step == null) throw new ArgumentException("Parameter object does not define an actuator 'Step'.");

			if (IR6455 != null && Config != null && Config.enabled)
			{
				Program.WriteDebugToLog("StepPos: IR6455.motorMoveRelative");
				// Moves by the step's Value relative to the current position, with no velocity
				// sent first.
				IR6455.motorMoveRelative(Config.AxisId, step.Value);
			}
		}

		void IActuator.StepNeg(IStep obj)
		{
			Step step = obj as Step;
			if (step == null) throw new ArgumentException("Parameter object does not define an actuator 'Step'.");

			if (IR6455 != null && Config != null && Config.enabled)
			{
				Program.WriteDebugToLog("StepNeg: IR6455.motorMoveRelative");
				// The value is negated, so the "100" step moves the axis by -100.
				IR6455.motorMoveRelative(Config.AxisId, -step.Value);
			}
		}

		#endregion

		#region IInitializableActuator Members

		public virtual void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			// Unlike the legacy focus motor, the synchronous path does not check cxEvent before
			// starting; cancellation only cuts short the wait for homing.
			if (callback == null)
			{
				// synchronous call
				IR6455LinearMotorParams config = Config;
				if (config == null || !config.enabled) return;

				// The configuration is registered before the home command is sent.
				IR6455MotorUtility.RegisterMotorConfiguration(IR6455, Config);
				Program.WriteDebugToLog("Initialize: IR6455.motorHome");
				IR6455.motorHome(config.AxisId);
				((IActuator)this).WaitStopped(TimeSpan.FromSeconds(20), cxEvent);
				return;
			}

			// The work item reruns this method with a null callback and reports its exception, or
			// null on success, through the callback on a thread-pool thread; a refused queue
			// request throws here instead.
			if (!ThreadPool.QueueUserWorkItem(_ =>
			{
				Exception exception = null;
				try
				{
						// asynchronous call; execute in thread pool while calling the callback action
						Initialize(cxEvent, null);
				}
				catch (Exception e)
				{
					exception = e;
				}

				callback.Invoke(exception);
			}))
			{
				throw new Exception("Insufficient system resources.");
			}
		}

		#endregion

		#region IActuatorContinuousMove Members

		void IActuatorContinuousMove.MovePos()
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				// Only an IR6455LinearAdjustmentMotor configuration with a ManualControlVelocity
				// set changes the speed; otherwise no velocity is sent before the move.
				if (this.Config is IR6455LinearAdjustmentMotor)
				{
					double? manualVelocity = (this.Config as IR6455LinearAdjustmentMotor).ManualControlVelocity;
					if (manualVelocity != null)
					{
						Program.WriteDebugToLog("MovePos: IR6455.MovePos");
						IR6455.motorSetVelocity(Config.AxisId, (double)manualVelocity);
					}
				}

				Program.WriteDebugToLog("MovePos: IR6455.motorMoveAbsolute");
				// A continuous positive move is an absolute move to RangeMax that runs until it
				// arrives or Stop is called.
				IR6455.motorMoveAbsolute(Config.AxisId, RangeMax, false);
			}
		}

		/// <summary>
		/// Mirrors MovePos, heading for RangeMin instead.
		/// </summary>
		void IActuatorContinuousMove.MoveNeg()
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				if (this.Config is IR6455LinearAdjustmentMotor)
				{
					double? manualVelocity = (this.Config as IR6455LinearAdjustmentMotor).ManualControlVelocity;
					if (manualVelocity != null)
					{
						Program.WriteDebugToLog("MoveNeg: IR6455.motorSetVelocity");
						IR6455.motorSetVelocity(Config.AxisId, (double)manualVelocity);
					}
				}

				Program.WriteDebugToLog("MoveNeg: IR6455.motorMoveAbsolute");
				IR6455.motorMoveAbsolute(Config.AxisId, RangeMin, false);
			}
		}

		/// <summary>
		/// Sends the same controller stop as IActuator.Stop.
		/// </summary>
		void IActuatorContinuousMove.Stop()
		{
			if (IR6455 != null && Config != null && Config.enabled)
			{
				Program.WriteDebugToLog("Stop: IR6455.motorStop");
				IR6455.motorStop(Config.AxisId);
			}
		}

		#endregion

		#region Object Members

		public override string ToString()
		{
			return !string.IsNullOrWhiteSpace(Name) ? Name : base.ToString();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clearing Config and the connection makes every guarded member a no-op and the ranges
		/// read 0.
		/// </summary>
		public void Dispose()
		{
			Config = null;
			IR6455 = null;
		}

		#endregion

		#region Configuration

		/// <summary>
		/// Serializes under the XML type name IR6455LinearMotor; the Category, DisplayName and
		/// Description attributes label each setting for a property grid.
		/// </summary>
		[Serializable]
		[XmlType(TypeName = "IR6455LinearMotor")]
		public class Configuration : ActuatorConfig, IEquatable<Configuration>, ICloneable
		{
			#region Controller

			[Category("Controller")]
			[DisplayName("Type")]
			[Description("The type of motor controller subsystem.")]
			[XmlElement("type")]
			public string strType { get; set; }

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
			public double microstepsPerStep { get; set; }

			[Category("Controller")]
			[DisplayName("Acceleration")]
			[Description("The AllMotion 'L' parameter.  The motor controller acceleration value.")]
			[XmlElement("acceleration")]
			public double acceleration { get; set; }

			[Category("Controller")]
			[DisplayName("Velocity")]
			[Description("The AllMotion 'V' parameter.  The motor controller velocity value.")]
			[XmlElement("velocity")]
			public double velocity { get; set; }

			[Category("Controller")]
			[DisplayName("Move Current")]
			[Description("The AllMotion 'm' parameter.  The motor controller move current value.")]
			[XmlElement("moveCurrent")]
			public double moveCurrent { get; set; }

			[Category("Controller")]
			[DisplayName("Hold Current")]
			[Description("The AllMotion 'h' parameter.  The motor controller hold current value.")]
			[XmlElement("holdCurrent")]
			public double holdCurrent { get; set; }

			[Category("Controller")]
			[DisplayName("Special Command")]
			[Description("Extra setup characters to be sent to the motor controller.")]
			[XmlElement("specialCommand")]
			public string specialCommand { get; set; }
			#endregion

			#region Linear Calibration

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
			#endregion

			#region Misc.
			[Category("Misc.")]
			[DisplayName("Manual Velocity")]
			[Description("Velocity used when actuator is under manual control.")]
			[XmlElement("manualControlVelocity")]
			public double manualControlVelocity { get; set; }
			#endregion

			public Configuration()
			{
			}

			/// <summary>
			/// The base constructor copies the inherited settings and Copy then copies this class's
			/// fields, running base.Copy once more on the way.
			/// </summary>
			public Configuration(Configuration obj)
				: base(obj)
			{
				Copy(obj);
			}

			#region Object Members

			public override bool Equals(object obj)
			{
				return Equals(obj as Configuration);
			}

			/// <summary>
			/// Clone goes through the copy constructor, so the result is a separate Configuration
			/// with equal settings.
			/// </summary>
			public override object Clone()
			{
				return new Configuration(this);
			}

			public override int GetHashCode()
			{
				// FNV-1 style combining: start from the offset basis 2166136261, then for each
				// field multiply by the prime 16777619 and XOR in that field's hash, with overflow
				// wrapping inside unchecked. Null strings hash as the empty string.
				unchecked
				{
					int hash = (int)2166136261;

					hash = (hash * 16777619) ^ base.GetHashCode();

					hash = (hash * 16777619) ^ (strType != null ? strType : string.Empty).GetHashCode();
					hash = (hash * 16777619) ^ (strIndex != null ? strIndex : string.Empty).GetHashCode();
					hash = (hash * 16777619) ^ homeEnable.GetHashCode();
					hash = (hash * 16777619) ^ homeDirection.GetHashCode();
					hash = (hash * 16777619) ^ homePolarity.GetHashCode();
					hash = (hash * 16777619) ^ microstepsPerStep.GetHashCode();
					hash = (hash * 16777619) ^ acceleration.GetHashCode();
					hash = (hash * 16777619) ^ velocity.GetHashCode();
					hash = (hash * 16777619) ^ moveCurrent.GetHashCode();
					hash = (hash * 16777619) ^ holdCurrent.GetHashCode();
					hash = (hash * 16777619) ^ (specialCommand != null ? specialCommand : string.Empty).GetHashCode();
					hash = (hash * 16777619) ^ rangeMin.GetHashCode();
					hash = (hash * 16777619) ^ rangeMax.GetHashCode();
					hash = (hash * 16777619) ^ unitsPerStep.GetHashCode();
					hash = (hash * 16777619) ^ (actuatorUnits != null ? actuatorUnits : string.Empty).GetHashCode();
					hash = (hash * 16777619) ^ manualControlVelocity.GetHashCode();
					return hash;
				}
			}

			#endregion

			#region Operators

			/// <summary>
			/// Copies the inherited settings through base.Copy and then each field of this class
			/// one by one, so a new field must be added here as well as to Equals and GetHashCode.
			/// </summary>
			public void Copy(Configuration other)
			{
				base.Copy(other);

				strType = other.strType;
				strIndex = other.strIndex;
				homeEnable = other.homeEnable;
				homeDirection = other.homeDirection;
				homePolarity = other.homePolarity;
				microstepsPerStep = other.microstepsPerStep;
				acceleration = other.acceleration;
				velocity = other.velocity;
				moveCurrent = other.moveCurrent;
				holdCurrent = other.holdCurrent;
				specialCommand = other.specialCommand;
				rangeMin = other.rangeMin;
				rangeMax = other.rangeMax;
				unitsPerStep = other.unitsPerStep;
				actuatorUnits = other.actuatorUnits;
				manualControlVelocity = other.manualControlVelocity;
			}

			#endregion

			#region IEquatable<Configuration> Members

			/// <summary>
			/// Null is never equal and the same instance always is; otherwise the inherited
			/// settings and every field must match, strings by ordinal string.Equals and value
			/// fields through object.Equals, which treats two NaN doubles as equal.
			/// </summary>
			public bool Equals(Configuration other)
			{
				if (other == null) return false;
				if (ReferenceEquals(this, other)) return true;

				return base.Equals(other)

					   && string.Equals(strType, other.strType)
					   && string.Equals(strIndex, other.strIndex)
					   && Equals(homeEnable, other.homeEnable)
					   && Equals(homeDirection, other.homeDirection)
					   && Equals(homePolarity, other.homePolarity)
					   && Equals(microstepsPerStep, other.microstepsPerStep)
					   && Equals(acceleration, other.acceleration)
					   && Equals(velocity, other.velocity)
					   && Equals(moveCurrent, other.moveCurrent)
					   && Equals(holdCurrent, other.holdCurrent)
					   && string.Equals(specialCommand, other.specialCommand)
					   && Equals(rangeMin, other.rangeMin)
					   && Equals(rangeMax, other.rangeMax)
					   && Equals(unitsPerStep, other.unitsPerStep)
					   && string.Equals(actuatorUnits, other.actuatorUnits)
					   && Equals(manualControlVelocity, other.manualControlVelocity);
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Connection that every controller call goes through; cleared by Dispose.
		/// </summary>
		private Ir6455Usb IR6455;
	}
}
