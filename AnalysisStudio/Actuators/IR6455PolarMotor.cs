/*
 * Wraps two kinds of hardware as actuators for the rest of the program: a motor axis driven
 * through an Ir6455Usb controller and a voltage output driven through a DAQmxActuator. Each
 * wrapper keeps its configuration and a driver reference and forwards the IActuator calls (move,
 * step, stop, wait, position) to that driver. Most calls become no-ops once the driver or
 * configuration is missing, which includes after Dispose. The nested configuration classes are
 * XML-serializable settings, and Configuration.Create builds the output actuator, whose
 * constructor retries driver initialization until it succeeds or a timeout delegate reports
 * expiry. Initialize then homes the motor, or moves an adjustment axis to its nominal voltage,
 * either inline or on the thread pool with a completion callback.
 */
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace AnalysisStudio.Actuators
{
	public class IR6455PolarMotor : ActuatorBase, IActuator, IMeterable, IDisposable, IActuatorContinuousMove, IInitializableActuator
	{
		/// <summary>
		/// Jog increment offered by StepControl and consumed by StepPos and StepNeg; Value is the
		/// distance passed to motorMoveRelative, and Label is the text shown for it.
		/// </summary>
		public class Step : IStep, IComparable
		{
			public string Label { get; private set; }

			public double Value { get; private set; }

			string IStep.Label
			{
				get { return this.Label; }
			}

			public Step()
			{
			}

			public Step(string label, double value)
			{
				this.Label = label;
				this.Value = value;
			}

			/// <summary>
			/// Orders steps by Value, and a null argument sorts before any step. Any other type
			/// throws, including the NIDAQmxAnalogOutput.Step class, which is a separate type even
			/// though it has the same shape.
			/// </summary>
			int IComparable.CompareTo(object obj)
			{
				if (null == obj)
				{
					return 1;
				}

				Step op = obj as Step;
				if (null != op)
				{
					return this.Value.CompareTo(op.Value);
				}

				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}
		}

		/// <summary>
		/// Driver shared by every member below; each hardware call checks it for null first, so
		/// after Dispose those calls do nothing.
		/// </summary>
		Ir6455Usb IR6455;

		public IR6455PolarMotor(string name, IR6455PolarMotorParams config, Ir6455Usb usb)
		{
			this.Name = name;
			this.Config = config;
			this.IR6455 = usb;
		}

		public string Name { get; private set; }

		public IR6455PolarMotorParams Config { get; private set; }

		/// <summary>
		/// Falls back to an unbounded range when the config is missing or either divisor-related
		/// setting is zero, which keeps the division from producing infinity or NaN. Example:
		/// MicrostepsPerStep 10 and DegPerStep 1.8 give -(10 * 5 * 360 / 1.8) = -10000.
		/// </summary>
		public double RangeMin
		{
			get
			{
				if (null == this.Config || 0.0 == this.Config.DegPerStep || 0.0 == this.Config.MicrostepsPerStep)
				{
					return double.NegativeInfinity;
				}

				//  Note.  Added a multiplicative factor of 5 below to increase span.  For instance, the user needs to move .4 degrees in X.  With the original scaling,
				//  a user would have only got about 225 degrees of movement.  However, with scaling at 5x, a user would now have 1125 degrees of movement for the 
				//  X porition of the polarizer motor.
				return -Math.Abs(this.Config.MicrostepsPerStep * 5 * 360 / this.Config.DegPerStep);
			}
		}

		/// <summary>
		/// Mirror image of RangeMin: the same magnitude with a positive sign, for example +10000
		/// for MicrostepsPerStep 10 and DegPerStep 1.8, and +infinity when the config cannot supply
		/// a span.
		/// </summary>
		public double RangeMax
		{
			get
			{
				if (null == this.Config || 0.0 == this.Config.DegPerStep || 0.0 == this.Config.MicrostepsPerStep)
				{
					return double.PositiveInfinity;
				}

				//  Note.  Added a multiplicative factor of 5 below to increase span.  For instance, the user needs to move .4 degrees in X.  With the original scaling,
				//  a user would have only got about 225 degrees of movement.  However, with scaling at 5x, a user would now have 1125 degrees of movement for the 
				//  X porition of the polarizer motor.
				return Math.Abs(this.Config.MicrostepsPerStep * 5 * 360 / this.Config.DegPerStep);
			}
		}

		#region IActuator partial interface implementation

		string IActuator.Name
		{
			get { return this.Name; }
		}

		bool IActuator.IsEnabled
		{
			get { return (null != this.Config && this.Config.enabled); }
		}

		object IActuator.Configuration
		{
			get { return this.Config; }
		}

		DataValue IActuator.RangeMin
		{
			get { return RangeValue(this.RangeMin, Metric.Degrees); }
		}

		DataValue IActuator.RangeMax
		{
			get { return RangeValue(this.RangeMax, Metric.Degrees); }
		}

		/// <summary>
		/// Reads the controller position and rounds it to the nearest whole value, with midpoints
		/// going to the even neighbour, so 12.5 reports 12. A disabled or unconfigured axis reports
		/// 0.
		/// </summary>
		double IActuator.Position
		{
			get { return (null != this.IR6455 && null != this.Config && this.Config.enabled) ? Math.Round(this.IR6455.motorGetPosition(this.Config.AxisId)) : 0.0; }
		}

		bool IActuator.IsMoving
		{
			get { return (null != this.IR6455 && null != this.Config && this.Config.enabled && this.IR6455.motorIsMoving(this.Config.AxisId)); }
		}

		void IActuator.MoveTo(double position)
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				Program.WriteDebugToLog("MoveTo: IR6455.motorMoveAbsolute");

				this.IR6455.motorMoveAbsolute(this.Config.AxisId, position, false);
			}
		}

		/// <summary>
		/// Polls the controller until the axis stops, the timeout passes, or cxEvent is signalled.
		/// Each pass waits up to 5 ms on cxEvent, which also paces the polling. A null cxEvent is
		/// replaced by a fresh unsignalled event, so only motion or the timeout can end the wait.
		/// </summary>
		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				cxEvent = cxEvent ?? new ManualResetEvent(false);

				DateTime t = DateTime.Now + timeout;
				do
				{
				} while (this.IR6455.motorIsMoving(this.Config.AxisId) && DateTime.Now < t && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(5)));
			}
		}

		void IActuator.Stop()
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				Program.WriteDebugToLog("Stop: IR6455.motorStop");

				this.IR6455.motorStop(this.Config.AxisId);
			}
		}

		/// <summary>
		/// Builds a new array on each read, largest increment first: 1000, 100, 10 and 1.
		/// </summary>
		IStep[] IActuator.StepControl
		{
			get { return new IStep[] { new Step("1000", 1000), new Step("100", 100), new Step("10", 10), new Step("1", 1) }; }
		}

		/// <summary>
		/// Only this class's own Step type is accepted, and anything else throws even when the axis
		/// is disabled. When a Step is accepted, the move is relative to wherever the controller
		/// currently is.
		/// </summary>
		void IActuator.StepPos(IStep obj)
		{
			Step op = obj as Step;
			if (null != op)
			{
				if (null != this.IR6455 && null != this.Config && this.Config.enabled)
				{
					Program.WriteDebugToLog("StepPos: IR6455.motorMoveRelative");

					this.IR6455.motorMoveRelative(this.Config.AxisId, op.Value);
				}
			}
			else
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}

		/// <summary>
		/// Same as StepPos with the step negated, so a 100 step moves the axis by -100.
		/// </summary>
		void IActuator.StepNeg(IStep obj)
		{
			Step op = obj as Step;
			if (null != op)
			{
				if (null != this.IR6455 && null != this.Config && this.Config.enabled)
				{
					Program.WriteDebugToLog("StepNeg: IR6455.motorMoveRelative");

					this.IR6455.motorMoveRelative(this.Config.AxisId, -op.Value);
				}
			}
			else
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}

		#endregion

		#region IActuatorContinuousMove implementation

		/// <summary>
		/// Continuous motion is an absolute move to the end of the allowed span. It keeps going
		/// until Stop is called or RangeMax is reached.
		/// </summary>
		void IActuatorContinuousMove.MovePos()
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				Program.WriteDebugToLog("MovePos: IR6455.motorMoveAbsolute");

				this.IR6455.motorMoveAbsolute(this.Config.AxisId, this.RangeMax, false);
			}
		}

		/// <summary>
		/// Absolute move toward RangeMin. Stop ends it early.
		/// </summary>
		void IActuatorContinuousMove.MoveNeg()
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				Program.WriteDebugToLog("MoveNeg: IR6455.motorMoveAbsolute");

				this.IR6455.motorMoveAbsolute(this.Config.AxisId, this.RangeMin, false);
			}
		}

		void IActuatorContinuousMove.Stop()
		{
			if (null != this.IR6455 && null != this.Config && this.Config.enabled)
			{
				Program.WriteDebugToLog("Stop: IR6455.motorStop");

				this.IR6455.motorStop(this.Config.AxisId);
			}
		}

		#endregion

		/// <summary>
		/// A missing driver, missing config or disabled axis counts as success and the callback
		/// gets null at once. Otherwise the motor configuration is registered with the driver
		/// before homing, so homing uses these settings. The callback runs on the calling thread
		/// after motorHome returns, and exceptions from registration or homing propagate to the
		/// caller instead of reaching the callback.
		/// </summary>
		public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			if (null == this.Config || !this.Config.enabled || null == this.IR6455)
			{
				if (null != callback)
				{
					callback(null);
				}
				return;
			}

			IR6455MotorUtility.RegisterMotorConfiguration(this.IR6455, (IR6455MotorParams)this.Config);

			Program.WriteDebugToLog("Initialize: IR6455.motorHome");

			this.IR6455.motorHome(this.Config.AxisId);

			if (null != callback)
			{
				callback(null);
			}
		}

		#region Object overrides

		public override string ToString()
		{
			return !string.IsNullOrWhiteSpace(this.Name) ? this.Name : base.ToString();
		}

		#endregion

		/// <summary>
		/// Only drops references; the Ir6455Usb object itself is not disposed here. Afterwards
		/// Position reports 0, IsMoving and IsEnabled report false, and the move calls do nothing.
		/// </summary>
		public void Dispose()
		{
			this.Config = null;
			this.IR6455 = null;
		}
	}

	/// <summary>
	/// Voltage output actuator. Positions, ranges and steps are in volts, and reads and writes go
	/// straight to the DAQmxActuator held in AO.
	/// </summary>
	public class NIDAQmxAnalogOutput : ActuatorBase, IActuator, IMeterable, IDisposable, IAnalogOut, IAnalogWaveform, IInitializableActuator
	{
		#region class Configuration

		[Serializable]
		[XmlType(TypeName = "NIDAQmxAnalogOutput")]
		public class Configuration : ActuatorConfig, IEquatable<Configuration>, ICloneable
		{
			[Category("Analog Out")]
			[DisplayName("Physical Channel")]
			[Description("NI DAQmx AO physical channel descriptor.")]
			[XmlElement("PhysicalChannel")]
			public string PhysicalChannel { get; set; }

			[Category("Analog Out")]
			[DisplayName("Min Volts")]
			[Description("Minimum channel output voltage.")]
			[XmlElement("MinVolts")]
			public double MinVolts { get; set; }

			[Category("Analog Out")]
			[DisplayName("Max Volts")]
			[Description("Maximum channel output voltage.")]
			[XmlElement("MaxVolts")]
			public double MaxVolts { get; set; }

			[XmlElement("ExerciseEnable")]
			public string strExerciseEnable { get; set; }

			[XmlElement("MaxStep")]
			public string strMaxStepVolts { get; set; }  //setting for a input to the command to ensure that step doesn't move too far

			[XmlElement("MaxRampSpeed")]
			public string strMaxVoltsPerSec { get; set; }  //Max volts per second

			/// <summary>
			/// Defaults give a full plus and minus 10 V span, exercise on, 0.01 V maximum step and
			/// 400 V/s ramp speed. An empty PhysicalChannel falls back to the name in ToString.
			/// </summary>
			public Configuration()
			{
				this.enabled = true;
				this.PhysicalChannel = string.Empty;
				this.MinVolts = -10.0;
				this.MaxVolts = +10.0;
				this.strExerciseEnable = "true";
				this.strMaxStepVolts = "0.01 V";
				this.strMaxVoltsPerSec = "400 V/s";
			}

			public Configuration(Configuration obj)
				: base(obj)
			{
				this.Copy(obj);
			}

			#region Volatile properties

			public bool ExerciseEnable
			{
				get
				{
					// A blank setting means exercise is off. Anything else is interpreted by
					// ConfigFile.ParseEnable.
					return (string.IsNullOrWhiteSpace(this.strExerciseEnable)) ? false : ConfigFile<ConfigFileActuators>.ParseEnable(this.strExerciseEnable);
				}
			}

			public DataValue MaxStep
			{
				get
				{
					// The blank case defaults to 0.7 V, which differs from the constructor's 0.01
					// V. So the 0.7 V value only applies when a loaded file leaves the element
					// empty or whitespace.
					return (string.IsNullOrWhiteSpace(this.strMaxStepVolts)) ?
						new DataValue("0.7 V", 0, double.PositiveInfinity) :
						new DataValue("0 V", 0, double.PositiveInfinity) { String = this.strMaxStepVolts };
				}
			}

			public DataValue MaxRampSpeed
			{
				get
				{
					// The blank case falls back to the same 400 V/s the constructor writes.
					// Otherwise the string is parsed through DataValue's String setter.
					return (string.IsNullOrWhiteSpace(this.strMaxVoltsPerSec)) ?
						new DataValue("400 V/s", 0, double.PositiveInfinity) :
						new DataValue("0 V/s", 0, double.PositiveInfinity) { String = this.strMaxVoltsPerSec };
				}
			}

			#endregion

			#region Properties added for backwards compatilibility with 2.22

			/// <summary>
			/// Numeric views of the parsed step and ramp settings; each read parses the string
			/// again.
			/// </summary>
			public double MaxStepVolts { get { return this.MaxStep.Value; } }

			public double MaxVoltsPerSec { get { return this.MaxRampSpeed.Value; } }

			#endregion

			/// <summary>
			/// Copies the base settings first and then every field this class adds. Derived Copy
			/// methods chain through here.
			/// </summary>
			public void Copy(Configuration obj)
			{
				base.Copy(obj);
				this.PhysicalChannel = obj.PhysicalChannel;
				this.MinVolts = obj.MinVolts;
				this.MaxVolts = obj.MaxVolts;
				this.strExerciseEnable = obj.strExerciseEnable;
				this.strMaxStepVolts = obj.strMaxStepVolts;
				this.strMaxVoltsPerSec = obj.strMaxVoltsPerSec;
			}

			public override object Clone()
			{
				// MemberwiseClone keeps the runtime type, so cloning a TiltMirror yields a
				// TiltMirror.
				return this.MemberwiseClone();
			}

			#region IEquatable implementation

			public bool Equals(Configuration other)
			{
				if (other == null) return false;
				if (ReferenceEquals(this, other)) return true;

				// Compares the raw strings, not their parsed values. So "0.01 V" and "10 mV" count
				// as different settings.
				return base.Equals(other) && string.Equals(this.PhysicalChannel, other.PhysicalChannel) && object.Equals(this.MinVolts, other.MinVolts) && object.Equals(this.MaxVolts, other.MaxVolts) && string.Equals(this.strExerciseEnable, other.strExerciseEnable) && string.Equals(this.strMaxStepVolts, other.strMaxStepVolts) && string.Equals(this.strMaxVoltsPerSec, other.strMaxVoltsPerSec);
			}

			#endregion

			#region ActuatorConfig overrides

			/// <summary>
			/// The actuator constructor blocks, retrying initialization, until
			/// HardwareContainer.USBInitTimeoutExpired reads true. The flag is read through a
			/// lambda so that each retry sees its current value.
			/// </summary>
			public override IActuator Create(HardwareContainer hardware)
			{
				return new NIDAQmxAnalogOutput(this, () => HardwareContainer.USBInitTimeoutExpired);
			}

			#endregion
		}

		#endregion

		#region class LinearAdjustActuator

		[Serializable]
		[XmlType(TypeName = "NIDAQmxLinearAdjustActuator")]
		public class LinearAdjustActuator : Configuration
		{
			[Category("Calibration")]
			[DisplayName("μm/V (Tip)")]
			[Description("Microns of spot travel per Volt at probe-tip.")]
			[XmlElement("UmPerVoltAtTip")]
			public double UmPerVoltAtTip { get; set; }

			[Category("Calibration")]
			[DisplayName("Nominal Position (V)")]
			[Description("'Normal' actuator position.  Fine adjustments are deviations from this value.")]
			[XmlElement("NominalVolts")]
			public double NominalVolts { get; set; }

			[Category("Calibration")]
			[DisplayName("Optimize Resolution")]
			[Description("Width of smallest optimize range.")]
			[XmlElement("OptimizeRes")]
			public string OptimizeResStr { get; set; }

			public LinearAdjustActuator()
			{
				this.UmPerVoltAtTip = 1.0;
				this.NominalVolts = 0.0;
			}

			public LinearAdjustActuator(LinearAdjustActuator obj) : base(obj)
			{
				this.Copy(obj);
			}

			#region Parsed values

			[XmlIgnore]
			public double OptimizeResUm
			{
				// A blank setting yields 50. Otherwise the string is parsed, with "50 um" as the
				// template, and its value is converted with the micro prefix.
				get { return (string.IsNullOrWhiteSpace(this.OptimizeResStr)) ? 50.0 : new DataValue("50 um", 0.0, double.PositiveInfinity) { String = this.OptimizeResStr }.ConvertValue(Prefix.MICRO); }
			}

			#endregion

			public void Copy(LinearAdjustActuator obj)
			{
				base.Copy(obj);
				this.UmPerVoltAtTip = obj.UmPerVoltAtTip;
				this.NominalVolts = obj.NominalVolts;
				this.OptimizeResStr = obj.OptimizeResStr;
			}
		}

		#endregion

		#region class TiltMirror

		[Serializable]
		[XmlType(TypeName = "NIDAQmxTiltMirror")]
		public class TiltMirror : LinearAdjustActuator, ITiltMirrorConfig, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
		{
			[XmlElement("GreenLaserVoltage")]
			public double GreenLaserVoltage
			{
				get { return this.HasAlignLaserPos ? this.AlignLaserPos : 0.0; }
				set { this.alignLaserPositionText = value.ToString(); }
			}
			
			/// <summary>
			/// XmlSerializer treats a bool named after a property plus "Specified" as the switch
			/// for writing that property. Returning false means GreenLaserVoltage is read from old
			/// files but never written back.
			/// </summary>
			public bool GreenLaserVoltageSpecified
			{
				get { return false; }
			}

			[Category("Calibration")]
			[DisplayName("Axis Correction (deg)")]
			[Description("Degrees (clockwse) from the ideal axis.")]
			[XmlElement("AxisCorrectionDeg")]
			public double AxisCorrectionDeg { get; set; }

			[Category("Beam Steering")]
			[DisplayName("Beam Block Voltage")]
			[Description("Output voltage for blocking the IR beam.")]
			[XmlElement("BeamBlockVoltage")]
			public double BeamBlockVoltage { get; set; }

			public TiltMirror()
				: base()
			{
				this.AxisCorrectionDeg = 0.0;
				// Default blocking voltage is -5 V, inside the default plus and minus 10 V span.
				this.BeamBlockVoltage = -5.0;
			}

			public TiltMirror(TiltMirror obj)
			{
				this.Copy(obj);
			}

			public void Copy(TiltMirror obj)
			{
				base.Copy(obj);
				this.AxisCorrectionDeg = obj.AxisCorrectionDeg;
				this.BeamBlockVoltage = obj.BeamBlockVoltage;
			}

			#region ITiltMirrorConfig implementation

			/// <summary>
			/// Reports 0 when no align-laser position is configured.
			/// </summary>
			double ITiltMirrorConfig.AlignLaserPosition
			{
				get { return this.HasAlignLaserPos ? AlignLaserPos : 0.0; }
			}

			double ITiltMirrorConfig.BeamBlockPosition
			{
				get { return this.BeamBlockVoltage; }
			}

			#endregion

			#region IAdjustmentAxisConfig implementation

			double IAdjustmentAxisConfig.AxisCorrectionDeg
			{
				get { return this.AxisCorrectionDeg; }
			}

			#endregion

			#region ILinearAdjustmentActuatorConfig implementation

			/// <summary>
			/// Maps the generic linear-adjustment view onto this voltage channel: the unit is the
			/// volt, and scaling is microns per volt at the tip.
			/// </summary>
			double ILinearAdjustmentActuatorConfig.UmPerUnit
			{
				get { return this.UmPerVoltAtTip; }
			}

			double ILinearAdjustmentActuatorConfig.NominalPosition
			{
				// Setting NominalPosition writes straight into NominalVolts, so it is saved with
				// the configuration.
				get { return this.NominalVolts; }
				set { this.NominalVolts = value; }
			}

			double ILinearAdjustmentActuatorConfig.OptimizeResolutionUm
			{
				get { return this.OptimizeResUm; }
			}

			string ILinearAdjustmentActuatorConfig.Units
			{
				get { return "V"; }
			}

			#endregion
		}

		#endregion

		#region class AdjustmentAxis

		[Serializable]
		[XmlType(TypeName = "NIDAQmxAdjustAxis")]
		public class AdjustmentAxis : LinearAdjustActuator, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
		{
			[Category("Calibration")]
			[DisplayName("Axis Correction (deg)")]
			[Description("Degrees (clockwse) from the ideal axis.")]
			[XmlElement("AxisCorrectionDeg")]
			public double AxisCorrectionDeg { get; set; }

			public AdjustmentAxis()
				: base()
			{
				this.AxisCorrectionDeg = 0.0;
			}

			public AdjustmentAxis(AdjustmentAxis obj)
			{
				this.Copy(obj);
			}

			public void Copy(AdjustmentAxis obj)
			{
				base.Copy(obj);
				this.AxisCorrectionDeg = obj.AxisCorrectionDeg;
			}

			#region IAdjustmentAxisConfig implementation

			double IAdjustmentAxisConfig.AxisCorrectionDeg
			{
				get { return this.AxisCorrectionDeg; }
			}

			#endregion

			#region ILinearAdjustmentActuatorConfig implementation

			double ILinearAdjustmentActuatorConfig.UmPerUnit
			{
				get { return this.UmPerVoltAtTip; }
			}

			double ILinearAdjustmentActuatorConfig.NominalPosition
			{
				get { return this.NominalVolts; }
				set { this.NominalVolts = value; }
			}

			double ILinearAdjustmentActuatorConfig.OptimizeResolutionUm
			{
				get { return this.OptimizeResUm; }
			}

			string ILinearAdjustmentActuatorConfig.Units
			{
				get { return "V"; }
			}

			#endregion
		}

		#endregion

		/// <summary>
		/// Jog increment in volts. It is a separate type from IR6455PolarMotor.Step, and each
		/// actuator's StepPos accepts only its own class.
		/// </summary>
		public class Step : IStep, IComparable
		{
			public string Label { get; private set; }

			public double Value { get; private set; }

			string IStep.Label
			{
				get { return this.Label; }
			}

			public Step()
			{
			}

			public Step(string label, double value)
			{
				this.Label = label;
				this.Value = value;
			}

			/// <summary>
			/// Null sorts before any step, other steps are ordered by Value, and any other type
			/// throws.
			/// </summary>
			int IComparable.CompareTo(object obj)
			{
				if (null == obj)
				{
					return 1;
				}

				Step op = obj as Step;
				if (null != op)
				{
					return this.Value.CompareTo(op.Value);
				}

				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}
		}

		#region Properties and Fields

		public string Name { get; private set; }

		public Configuration Config { get; private set; }

		private DAQmxActuator AO { get; set; }

		#region IMeterable implementation

		public double RangeMin
		{
			get { return (null != this.Config) ? this.Config.MinVolts : 0.0; }
		}

		public double RangeMax
		{
			get { return (null != this.Config) ? this.Config.MaxVolts : 0.0; }
		}

		/// <summary>
		/// Passes straight through to AO. It is not null-checked, so it is usable only before
		/// Dispose.
		/// </summary>
		public double Value
		{
			get { return this.AO.Value; }
			set { this.AO.Value = value; }
		}

		public bool ExerciseEnable
		{
			get { return (null != this.Config && this.Config.ExerciseEnable); }
		}

		#endregion

		#endregion

		/// <summary>
		/// Initializes the driver before returning. When an attempt throws and there is no timeout
		/// delegate, or it reports expiry, the exception is rethrown; otherwise the constructor
		/// sleeps 200 ms and tries again. An attempt that returns without throwing but leaves
		/// IsInitialized false is retried at once.
		/// </summary>
		public NIDAQmxAnalogOutput(Configuration config, Func<bool> isInitTimeoutExpired = null)
		{
			this.Name = config.name;
			this.Config = config;
			this.AO = new DAQmxActuator(config);

			// Block until successfully initialized, or the initialization timeout has expired...
			while (!this.AO.IsInitialized)
			{
				try
				{
					this.AO.Initialize();
				}
				catch (Exception ex)
				{
					if (null == isInitTimeoutExpired || isInitTimeoutExpired())
					{
						throw ex;
					}
					Thread.Sleep(TimeSpan.FromSeconds(0.200));
				}
			}
		}

		public void SetValue(double value)
		{
			this.AO.SetValue(value);
		}

		#region IActuator partial interface implementation

		string IActuator.Name
		{
			get { return this.Name; }
		}

		bool IActuator.IsEnabled
		{
			// Enabled means the driver finished initializing, and the config's enabled flag is not
			// consulted.
			get { return (null != this.AO && this.AO.IsInitialized); }
		}

		object IActuator.Configuration
		{
			get { return this.Config; }
		}

		DataValue IActuator.RangeMin
		{
			get { return RangeValue(this.RangeMin, Metric.Volts); }
		}

		DataValue IActuator.RangeMax
		{
			get { return RangeValue(this.RangeMax, Metric.Volts); }
		}

		double IActuator.Position
		{
			// Rounds the output to the nearest millivolt: 1.23456 V gives 1234.56, which rounds to
			// 1235 and reports 1.235.
			get { return (null != this.AO) ? .001 * Math.Round(1000.0 * this.AO.Value) : 0.0; }
		}

		bool IActuator.IsMoving
		{
			get { return (null != this.AO && this.AO.IsInitialized && this.AO.IsBusy); }
		}

		void IActuator.MoveTo(double position)
		{
			if (null != this.AO)
			{
				this.AO.Value = position;
			}
		}

		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if (null != this.AO && this.AO.IsInitialized)
			{
				this.AO.WaitStopped(timeout, cxEvent);
			}
		}

		void IActuator.Stop()
		{
		}

		IStep[] IActuator.StepControl
		{
			// Increments in volts, largest first: 1, 0.1, 0.01 and 0.001.
			get { return new IStep[] { new NIDAQmxAnalogOutput.Step("1", 1), new NIDAQmxAnalogOutput.Step("0.1", 0.1), new NIDAQmxAnalogOutput.Step("0.01", .01), new NIDAQmxAnalogOutput.Step("0.001", .001) }; }
		}

		void IActuator.StepPos(IStep obj)
		{
			Step op = obj as Step;
			if (null != op)
			{
				// Starts from the millivolt-rounded Position. So a step of 0.01 from 2.0004 V
				// targets 2.010, and after Dispose it targets the step value from 0 but MoveTo
				// then does nothing.
				double value = ((IActuator)this).Position + op.Value;
				((IActuator)this).MoveTo(value);
			}
			else
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}

		void IActuator.StepNeg(IStep obj)
		{
			Step op = obj as Step;
			if (null != op)
			{
				// Same as StepPos but subtracts the step, so 0.1 from 1.235 V targets 1.135.
				double value = ((IActuator)this).Position - op.Value;
				((IActuator)this).MoveTo(value);
			}
			else
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}

		#endregion

		/// <summary>
		/// For disposing managed and unmanaged resources (see IDisposable).  The caller is required to explicitly make this call when finished with the object.
		/// </summary>
		public void Dispose()
		{
			// The finally block clears every reference even if AO.Dispose throws. Later IActuator
			// calls then see a null AO and do nothing.
			try
			{
				if (null != this.AO)
				{
					this.AO.Dispose();
				}
			}
			finally
			{
				this.Name = null;
				this.Config = null;
				this.AO = null;
			}
		}

		#region Object overrides

		public override string ToString()
		{
			// Prefers the name, then the physical channel, then the default type name.
			if (!string.IsNullOrWhiteSpace(this.Name))
			{
				return this.Name;
			}

			if (null != this.Config && !string.IsNullOrWhiteSpace(this.Config.PhysicalChannel))
			{
				return this.Config.PhysicalChannel;
			}

			return base.ToString();
		}

		#endregion

		#region IAnalogOut implementation

		double IAnalogOut.MinVolts
		{
			get { return ((IAnalogOut)AO).MinVolts; }
		}

		double IAnalogOut.MaxVolts
		{
			get { return ((IAnalogOut)AO).MaxVolts; }
		}

		/// <summary>
		/// Comes from the configuration rather than the driver, unlike the neighbouring members.
		/// </summary>
		bool IAnalogOut.ExerciseOnInit
		{
			get { return (null != this.Config && this.Config.ExerciseEnable); }
		}

		double IAnalogOut.MaxStepVolts
		{
			get { return ((IAnalogOut)AO).MaxStepVolts; }
			set { ((IAnalogOut)AO).MaxStepVolts = value; }
		}

		double IAnalogOut.MaxVoltsPerSec
		{
			get { return ((IAnalogOut)AO).MaxVoltsPerSec; }
			set { ((IAnalogOut)AO).MaxVoltsPerSec = value; }
		}

		double IAnalogOut.Value
		{
			get { return ((IAnalogOut)AO).Value; }
			set { ((IAnalogOut)AO).Value = value; }
		}

		void IAnalogOut.Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback)
		{
			((IAnalogOut)AO).Ramp(startVolts, endVolts, duration, type, callback);
		}

		#endregion

		public bool WaitStopped(TimeSpan timeout, WaitHandle cxEvent = null)
		{
			return this.AO.WaitStopped(timeout, cxEvent);
		}

		#region IAnalogWaveform implementation

		public void StartWaveform(double freqHz, double baselineVolts, double ampVolts)
		{
			this.AO.StartWaveform(freqHz, baselineVolts, ampVolts);
		}

		public void StopWaveform()
		{
			this.AO.StopWaveform();
		}

		#endregion

		public void Exercise(int numCycles = 1, WaitHandle cxEvent = null)
		{
			this.AO.Exercise(numCycles, cxEvent);
		}

		public bool IsOscillating()
		{
			throw new NotImplementedException("Need to implement test for oscillation for the NI DAQ device");
		}

		/// <summary>
		/// A null cxEvent becomes an unsignalled event before branching, so the worker thread
		/// captures the same handle. Without a callback the work runs inline and is skipped when
		/// cxEvent is already signalled. It moves to the nominal position only for configs
		/// implementing ILinearAdjustmentActuatorConfig, so a plain Configuration does nothing.
		/// </summary>
		public virtual void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			cxEvent = cxEvent ?? new ManualResetEvent(false);

			if (null == callback)  // then perform this task synchronously
			{
				if (cxEvent.WaitOne(0))
				{
					return;
				}
				else
				{
					if (this.Config is ILinearAdjustmentActuatorConfig)
					{
						((IActuator)this).MoveTo((this.Config as ILinearAdjustmentActuatorConfig).NominalPosition);
					}
				}
			}
			else // perform the task asynchronously
			{
				// The worker reruns this method in synchronous mode. The finally block guarantees
				// that the callback runs once with either the thrown exception or null.
				if (!ThreadPool.QueueUserWorkItem((Object _) =>
				{
					Exception ex = null;
					try
					{
						Initialize(cxEvent, null);
					}
					catch (Exception e)
					{
						ex = e;
					}
					finally
					{
						callback(ex);
					}
				}))
				{
					// Thrown only when the thread pool refuses the work item. The callback is then
					// never called.
					throw new Exception("Insufficient system resources.");
				}
			}
		}
	}
}
