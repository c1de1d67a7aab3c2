/*
 * Drives one DAC channel of an IR328 serial device as an actuator and converts between output
 * volts and configured physical units. Every target is clamped to the configured volt range. A
 * small change is written directly, and a larger one is sent as a device ramp whose completion is
 * polled. Continuous motion runs on a thread-pool worker that nudges the output every 50 ms until
 * a halt event is set, and a second event reports when that worker has exited. The nested
 * configuration classes hold XML-serialized settings, parse them on demand, and build the
 * actuator.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml.Serialization;
using Lorvovia.Config;
using Lorvovia.IR328;
using Lorvovia.Metric;
using DataValue = Lorvovia.Metric.DataValue;
using static Lorvovia.IR328.IR328Serial;

namespace AnalysisStudio.Actuators
{
	public class IR328AnalogOutput : ActuatorBase, IActuator, IMeterable, IDisposable, IAnalogOut, IAnalogWaveform, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase, IInitializableActuator
	{
		/// <summary>
		/// Static, so one lock is shared by every instance. A ramp-and-wait on one channel blocks
		/// ramps on all others until the device reports done or the wait times out.
		/// </summary>
		private static object syncObj = new object();
		private IR328Serial com;

		/// <summary>
		/// Continuous-move speed in volts per second, always kept within the min/max limits fixed
		/// in the constructor.
		/// </summary>
		private double _velocityVoltsPerSec;
		private double _velocityMaxVoltsPerSec;
		private double _velocityMinVoltsPerSec;

		/// <summary>
		/// Read by the worker on every tick, so changing it while motion runs reverses direction
		/// without restarting the worker.
		/// </summary>
		private bool _movingForward = true;
		/// <summary>
		/// Set means no continuous motion is requested, which is the initial state. The worker
		/// keeps stepping only while this is reset.
		/// </summary>
		private readonly ManualResetEvent _moveThreadHaltEvent = new ManualResetEvent(true);
		/// <summary>
		/// Set whenever no worker is running. It is reset just before queuing and set again in the
		/// worker's finally block.
		/// </summary>
		private readonly ManualResetEvent _moveThreadIsHaltedEvent = new ManualResetEvent(true);


		#region Constructors
		/// <summary>
		/// Config must be assigned before the velocity getters run, because they read Config,
		/// UnitMetric and UnitPrefix. Step size and ramp speed are copied once here, so later edits
		/// to the configuration strings do not reach this instance.
		/// </summary>
		public IR328AnalogOutput(Configuration config, IR328Serial com, HardwareContainer hardware)
		{
			Name = config.name;
			Config = config;
			this.com = com;

			((IAnalogOut)this).MaxStepVolts = Config.MaxStepVolts;
			((IAnalogOut)this).MaxVoltsPerSec = Config.MaxVoltsPerSec;

			DataValue value = ((IContinuousVelocity)this).VelocityMin;
			// A limit already in volts is used as is. Otherwise it is brought to base prefix and
			// divided by units-per-volt: for example 10 units/s with unitsPerVolt 5 gives 2 V/s.
			if (value.Metric == Metric.Volts)
				_velocityMinVoltsPerSec = value.Value;
			else
				_velocityMinVoltsPerSec = ToVolts(DataValue.Convert(value.Value, value.Prefix, Prefix.Base));

			value = ((IContinuousVelocity)this).VelocityMax;
			if (value.Metric == Metric.Volts)
				_velocityMaxVoltsPerSec = value.Value;
			else
				_velocityMaxVoltsPerSec = ToVolts(DataValue.Convert(value.Value, value.Prefix, Prefix.Base));

			// Continuous moves start at the slowest allowed speed.
			_velocityVoltsPerSec = _velocityMinVoltsPerSec;

			// Create passes hardware.IR328 as com, so this connects the same device the instance
			// will drive.
			if (!hardware.IR328.IsConnected)
				hardware.IR328Connect();
		}
		#endregion


		#region Utility Methods
		public string Name { get; private set; }
		public Configuration Config { get; private set; }

		/// <summary>
		/// Prefix and metric both come from the actuatorUnits string. When it is blank they fall
		/// back to base prefix and volts, which makes positions plain volts.
		/// </summary>
		public Prefix UnitPrefix
		{
			get
			{
				if (Config != null && !string.IsNullOrWhiteSpace(Config.actuatorUnits))
					return DataUnit.GetPrefix(Config.actuatorUnits);
				return Prefix.Base;
			}
		}

		public Metric UnitMetric
		{
			get
			{
				if (Config != null && !string.IsNullOrWhiteSpace(Config.actuatorUnits))
					return DataUnit.GetMetric(Config.actuatorUnits);
				return Metric.Volts;
			}
		}
		#endregion


		#region Hardware Specific Methods & Properties
		/// <summary>
		/// Config.DAC throws when strDAC is blank or not an unsigned integer, so any device call
		/// made through this property fails the same way.
		/// </summary>
		private DAC dac { get { return (DAC)Config.DAC; } }

		public double RangeMin { get { return (Config != null ? Config.MinVolts : 0); } }
		public double RangeMax { get { return (Config != null ? Config.MaxVolts : 0); } }

		public bool ExerciseEnable { get { return (Config != null && Config.ExerciseEnable); } }

		/// <summary>
		/// Scaling depends only on actuatorUnits being set, not on unitsPerVolt. For example, with
		/// unitsPerVolt 2.5, 4 V becomes 10 units.
		/// </summary>
		private double ToUnits(double voltValue)
		{
			if (Config.unitsPerVoltSpecified)
				return voltValue * Config.unitsPerVolt;
			return voltValue;
		}

		/// <summary>
		/// Inverse of ToUnits: 10 units with unitsPerVolt 2.5 gives 4 V.
		/// </summary>
		private double ToVolts(double unitValue)
		{
			if (Config.unitsPerVoltSpecified)
				return unitValue / Config.unitsPerVolt;
			return unitValue;
		}

		/// <summary>
		/// Reads the live device value, rounded to millivolts. It returns 0 when no serial link was
		/// supplied.
		/// </summary>
		public double GetVoltValue()
		{
			if (com != null)
				return Math.Round(com.GetDAC(dac), 3);
			return 0;
		}

		public double GetUnitValue()
		{
			return Math.Round(ToUnits(GetVoltValue()), 3);
		}

		/// <summary>
		/// A distance up to maxVoltStep is written in one SetDAC call. A longer one is ramped at
		/// maxVoltsPerSec, and the static lock is held while polling for completion for up to max(3
		/// s, twice the ramp time). Example: from 0 V to 5 V with 0.7 V steps at 400 V/s, the ramp
		/// takes 0.0125 s and the wait allows 3 s. A target of 0.5 V is simply set.
		/// </summary>
		public void MoveToVoltValue(double voltValue, double maxVoltStep, double maxVoltsPerSec)
		{
			double cur = GetVoltValue();
			voltValue = Math.Min(RangeMax, Math.Max(RangeMin, voltValue));

			double delta = Math.Abs(voltValue - cur);
			if (delta > maxVoltStep)
			{
				double duration = (delta / maxVoltsPerSec);
				lock (syncObj)
				{
					com.RampDAC(dac, cur, voltValue, duration);
					WaitMoveComplete(TimeSpan.FromSeconds(Math.Max(3.0, 2.0 * duration)), null);
				}
			}
			else
				com.SetDAC(dac, voltValue);
		}

		/// <summary>
		/// Converts units to volts and clamps here. MoveToVoltValue then clamps again, which has no
		/// further effect.
		/// </summary>
		public void MoveToUnitValue(double unitValue)
		{
			double voltValue = ToVolts(unitValue);

			voltValue = Math.Min(RangeMax, Math.Max(RangeMin, voltValue));

			MoveToVoltValue(voltValue, ((IAnalogOut)this).MaxStepVolts, ((IAnalogOut)this).MaxVoltsPerSec);
		}

		/// <summary>
		/// Stops any device waveform and only requests the motion worker to halt. It does not wait
		/// for the worker to exit.
		/// </summary>
		public void Stop()
		{
			com.StopDACWaveform(dac);
			StopMotionThread();
		}

		/// <summary>
		/// Polls in 50 ms slices until idle, the wall-clock deadline passes, or cxEvent fires. A
		/// null cxEvent becomes one that is never set. The result is a fresh busy check, so a
		/// cancelled or timed-out wait still returns true if motion finished meanwhile.
		/// </summary>
		public bool WaitMoveComplete(TimeSpan timeout, WaitHandle cxEvent)
		{
			var endTime = DateTime.Now + timeout;
			cxEvent = cxEvent ?? new ManualResetEvent(false);
			while (IsBusy() && DateTime.Now < endTime && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
				{ }

			return !IsBusy();
		}

		/// <summary>
		/// Counts as busy while the motion worker runs or the device reports a wave or ramp. Any
		/// other status, or no serial link, counts as idle.
		/// </summary>
		public bool IsBusy()
		{
			if (com != null)
			{
				if (IsMotionThreadActive)
					return true;

				switch (com.GetDACState(dac))
				{
					case STATUS.STATUS_DONE: return false;
					case STATUS.STATUS_WAVE: return true;		// IR328 treats mem. wave, ramp & step as same as reading from this routine
					case STATUS.STATUS_RAMP: return true;
				}
			}
			return false;
		}
		#endregion


		#region Background Worker Thread Methods
		/// <summary>
		/// Holds lock(this) for the whole run. Each tick reads the device, adds velocity × 0.05 s
		/// in the current direction, clamps, and writes it back. At 2 V/s that is 0.1 V per tick,
		/// and at a range limit the output stays put until halted. Errors are shown to the user
		/// rather than thrown, because this runs on a thread-pool thread.
		/// </summary>
		private void MoveProc(object o)
		{
			try
			{
				if (com == null)
					throw new Exception("Device not connected.");

				lock (this)
				{
					var timeout = TimeSpan.FromMilliseconds(50);

					// Assume that the 'Speed' property represents Volts/Second
					// Use 50msec timer events to set output, or 'break out' if a 'halt' event is recorded
					while (!_moveThreadHaltEvent.WaitOne(timeout))
					{
						double delta = (_velocityVoltsPerSec * timeout.TotalSeconds) * (_movingForward ? +1 : -1);
						double next = com.GetDAC(dac) + delta;

						next = Math.Min(RangeMax, Math.Max(RangeMin, next));
						com.SetDAC(dac, next);
					}
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, string.Format("Actuator error: {0}", Name ?? "<null>"));
			}
			finally
			{
				// Always signals exit, even after an error, so IsBusy stops reporting motion and a
				// later start can proceed.
				_moveThreadIsHaltedEvent.Set();
			}
		}

		/// <summary>
		/// Does nothing while motion is already requested, so a second MovePos or MoveNeg call only
		/// changes direction. Otherwise it allows a previous worker 0.5 s to exit before starting a
		/// new one.
		/// </summary>
		private void StartMotionThread()
		{
			if (_moveThreadHaltEvent.WaitOne(0))
			{
				if (!EnsureMotionThreadHalt(TimeSpan.FromSeconds(0.5)))
					throw new TimeoutException("Previous motion did not complete.");

				// Both events are reset before queuing, so the new worker does not exit at once
				// and IsMotionThreadActive reads true immediately.
				_moveThreadHaltEvent.Reset();
				_moveThreadIsHaltedEvent.Reset();
				if (!System.Threading.ThreadPool.QueueUserWorkItem(MoveProc))
				{
					// Restores the idle state if queuing fails, so a later start is not blocked.
					_moveThreadIsHaltedEvent.Set();
					_moveThreadHaltEvent.Set();
					throw new Exception("Insufficient system resources.");
				}
			}
		}

		/// <summary>
		/// The worker notices this at its next 50 ms check at most.
		/// </summary>
		private void StopMotionThread()
		{
			_moveThreadHaltEvent.Set();
		}

		/// <summary>
		/// Returns false if the worker has not exited within the timeout. It returns true at once
		/// when no worker was ever queued, since the halted event starts set.
		/// </summary>
		private bool EnsureMotionThreadHalt(TimeSpan timeout)
		{
			_moveThreadHaltEvent.Set();
			return _moveThreadIsHaltedEvent.WaitOne(timeout);
		}

		/// <summary>
		/// True from the reset in StartMotionThread until MoveProc's finally block runs.
		/// </summary>
		private bool IsMotionThreadActive { get { return !_moveThreadIsHaltedEvent.WaitOne(0); } }
		#endregion


		#region IActuator Members
		string IActuator.Name { get { return Name; } }
		bool IActuator.IsEnabled { get { return (Config != null && Config.enabled); } }
		object IActuator.Configuration { get { return Config; } }

		/// <summary>
		/// Volt limits are scaled to units and handed to RangeValue with this actuator's prefix and
		/// metric.
		/// </summary>
		DataValue IActuator.RangeMin { get { return RangeValue(ToUnits(RangeMin), UnitPrefix, UnitMetric); } }
		DataValue IActuator.RangeMax { get { return RangeValue(ToUnits(RangeMax), UnitPrefix, UnitMetric); } }

		/// <summary>
		/// The volt reading is scaled to units in base prefix, then expressed in the configured
		/// prefix that MoveTo and StepControl use.
		/// </summary>
		double IActuator.Position { get { return DataValue.Convert(GetUnitValue(), Prefix.Base, UnitPrefix); } }
		/// <summary>
		/// A disabled actuator always reports not moving, whatever the hardware state.
		/// </summary>
		bool IActuator.IsMoving
		{
			get
			{
				if (!((IActuator)this).IsEnabled)
					return false;
				return IsBusy() || IsMotionThreadActive;
			}
		}

		/// <summary>
		/// Position arrives in the configured prefix and is brought to base units before the volt
		/// conversion.
		/// </summary>
		void IActuator.MoveTo(double position)
		{
			MoveToUnitValue(DataValue.Convert(position, UnitPrefix, Prefix.Base));
		}

		/// <summary>
		/// Device errors are rethrown with the actuator's name attached.
		/// </summary>
		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			try { WaitMoveComplete(timeout, cxEvent); }
			catch (Exception ex) { throw new Exception(string.Format("Error reading state of actuator, '{0}'", Name), ex); }
		}

		void IActuator.Stop()
		{
			try { Stop(); }
			catch (Exception ex) { throw new Exception(string.Format("Unable to stop actuator, '{0}'", Name), ex); }
		}

		/// <summary>
		/// A new array is built on each read. Each step is 1, 0.1, 0.01 or 0.001 base units,
		/// expressed in the configured prefix so it can be added directly to Position.
		/// </summary>
		IStep[] IActuator.StepControl
		{
			get
			{
				return new IStep[]
				{
					new Step("1",     DataValue.Convert( 1.0, Prefix.Base, UnitPrefix)),
					new Step("0.1",   DataValue.Convert( 0.1, Prefix.Base, UnitPrefix)),
					new Step("0.01",  DataValue.Convert(0.01, Prefix.Base, UnitPrefix)),
					new Step("0.001", DataValue.Convert(0.001, Prefix.Base, UnitPrefix)),
				};
			}
		}

		/// <summary>
		/// A relative move from the current reading. Anything that is not a Step, including null,
		/// is rejected.
		/// </summary>
		void IActuator.StepPos(IStep obj)
		{
			var step = obj as Step;
			if (step != null)
			{
				double position = ((IActuator)this).Position + step.Value;
				((IActuator)this).MoveTo(position);
				return;
			}
			throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}

		void IActuator.StepNeg(IStep obj)
		{
			var step = obj as Step;
			if (step != null)
			{
				double position = ((IActuator)this).Position - step.Value;
				((IActuator)this).MoveTo(position);
				return;
			}
			throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
		}
		#endregion


		#region IAnalogOut
		double IAnalogOut.MinVolts { get { return RangeMin; } }
		double IAnalogOut.MaxVolts { get { return RangeMax; } }
		bool IAnalogOut.ExerciseOnInit { get { return (Config != null && Config.ExerciseEnable); } }

		/// <summary>
		/// Set once in the constructor from the configuration. Every move compares against these to
		/// choose between a direct write and a ramp.
		/// </summary>
		double IAnalogOut.MaxStepVolts { get; set; }
		double IAnalogOut.MaxVoltsPerSec { get; set; }

		double IAnalogOut.Value
		{
			get { return GetVoltValue(); }
			set
			{
				value = Math.Min(RangeMax, Math.Max(RangeMin, value));
				MoveToVoltValue(value, ((IAnalogOut)this).MaxStepVolts, ((IAnalogOut)this).MaxVoltsPerSec);
			}
		}


		/// <summary>
		/// Without a callback it runs on the calling thread. The ramp time is derived from
		/// MaxVoltsPerSec, and type is only passed along.
		/// </summary>
		void IAnalogOut.Ramp(double startVolts, double endVolts, TimeSpan duration, RampType type, Action<double, Exception> callback)
		{
			if (callback == null)   // Execute - override 'duration' to use maximum ramp speed...
			{
				// It is presumed that volts are constrained to [RangeMin .. RangeMax], so clamp these values...
				startVolts = Math.Min(RangeMax, Math.Max(RangeMin, startVolts));
				endVolts = Math.Min(RangeMax, Math.Max(RangeMin, endVolts));

				// Move to the start voltage first if it is more than one step away...
				double preVolts = GetVoltValue();
				// The recursive call passes a null callback, so the pre-move also finishes before
				// the main ramp begins. Example: at 0 V, a ramp from 5 V to −5 V at 400 V/s first
				// ramps 0→5 V over 0.0125 s, then 5→−5 V over 0.025 s.
				if (Math.Abs(preVolts - startVolts) > ((IAnalogOut)this).MaxStepVolts)
					((IAnalogOut)this).Ramp(preVolts, startVolts, TimeSpan.FromSeconds(Math.Abs(preVolts - startVolts) / ((IAnalogOut)this).MaxVoltsPerSec), type, null);

				// Perform the ramp at maximum speed...
				double totalSeconds = Math.Abs(endVolts - startVolts) / ((IAnalogOut)this).MaxVoltsPerSec;
				lock (syncObj)
				{
					com.RampDAC(dac, startVolts, endVolts, totalSeconds);
					WaitMoveComplete(TimeSpan.FromSeconds(Math.Max(3.0, 2.0 * totalSeconds)), null);
				}
			}
			else
			{
				// With a callback, the same method runs on the thread pool with a null callback.
				// The callback then receives the final reading and any exception, or null on
				// success. A failure while reading the value or inside the callback is written to
				// the console, and in that case the callback is not completed.
				if (!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
				{
					Exception exception = null;
					try { ((IAnalogOut)this).Ramp(startVolts, endVolts, duration, type, null); }
					catch (Exception ex) { exception = ex; }
					finally
					{
						try { callback(((IAnalogOut)this).Value, exception); }
						catch (Exception ex) { Console.WriteLine(ex); }
					}
				}))
					throw new Exception("Insufficient system resources.");
			}
		}
		#endregion


		#region IAnalogWaveform
		/// <summary>
		/// Same behaviour as the IAnalogOut value: clamp, then step or ramp.
		/// </summary>
		double IAnalogWaveform.Value
		{
			get { return GetVoltValue(); }
			set
			{
				value = Math.Min(RangeMax, Math.Max(RangeMin, value));
				MoveToVoltValue(value, ((IAnalogOut)this).MaxStepVolts, ((IAnalogOut)this).MaxVoltsPerSec);
			}
		}

		/// <summary>
		/// Alternates between the configured minimum and maximum volts. Each leg must report
		/// stopped within 1 s, or a TimeoutException is raised inside the wrapper exception.
		/// Cancellation returns at once and leaves the output where it is; only full completion
		/// restores the voltage read at the start.
		/// </summary>
		void IAnalogWaveform.Exercise(int numCycles, WaitHandle cxEvent)
		{
			var analog = (IAnalogWaveform)this;

			if (com == null || !com.IsConnected)
				throw new Exception("Actuator not initialized.");

			cxEvent = cxEvent ?? new ManualResetEvent(false);
			try
			{
				double vMax = Config.MaxVolts;
				double vMin = Config.MinVolts;
				var timeout = TimeSpan.FromSeconds(1.0);
				double savedOutputVolts = GetVoltValue();
				// Example: 2 gives two min/max pairs. Zero or a negative count only rewrites the
				// saved voltage.
				while (numCycles-- > 0)
				{
					analog.Value = vMin;
					if (!analog.WaitStopped(timeout, cxEvent))
						throw new TimeoutException();
					if (cxEvent.WaitOne(0))
						return;
					analog.Value = vMax;
					if (!analog.WaitStopped(timeout, cxEvent))
						throw new TimeoutException();
					if (cxEvent.WaitOne(0))
						return;
				}
				analog.Value = savedOutputVolts;
			}
			catch (Exception ex)
			{
				throw new Exception("Error in actuator 'Exercise' routine.", ex);
			}
		}

		void IAnalogWaveform.StartWaveform(double freqHz, double baselineVolts, double ampVolts)
		{
			// IR328 uses waveform upper/lower limits, instead of baseline+amplitude values...
			IAnalogOut analog = this;
			// Amplitude is treated as peak-to-peak: baseline 1 V with amplitude 4 V gives limits
			// of 3 V and −1 V. Clamping can make the swing uneven, so baseline 9 V with amplitude
			// 4 V and a 10 V maximum gives 10 V and 7 V.
			double volts1 = Math.Min(RangeMax, Math.Max(RangeMin, baselineVolts + ampVolts / 2.0));
			double volts0 = Math.Min(RangeMax, Math.Max(RangeMin, baselineVolts - ampVolts / 2.0));

			// The output is moved to the upper limit and allowed to settle for up to 1 s before
			// the device starts oscillating.
			MoveToVoltValue(volts1, analog.MaxStepVolts, analog.MaxVoltsPerSec);
			if (!WaitMoveComplete(TimeSpan.FromSeconds(1.0), null))
				throw new TimeoutException();

			com.StartDACWaveform(dac, volts1, volts0, freqHz);
		}

		void IAnalogWaveform.StopWaveform()
		{
			com.StopDACWaveform(dac);
		}

		bool IAnalogWaveform.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			return WaitMoveComplete(timeout, cxEvent);
		}

		bool IAnalogWaveform.IsOscillating()
		{
			return com.GetDACState(dac) == STATUS.STATUS_WAVE;
		}
		#endregion


		#region IActuatorContinuousMove
		/// <summary>
		/// Direction is set before starting. If a worker is already running, StartMotionThread
		/// leaves it alone and the worker picks up the new direction on its next tick.
		/// </summary>
		void IActuatorContinuousMove.MovePos()
		{
			_movingForward = true;
			StartMotionThread();
		}

		void IActuatorContinuousMove.MoveNeg()
		{
			_movingForward = false;
			StartMotionThread();
		}

		/// <summary>
		/// Only halts the continuous-motion worker; a running waveform is left untouched.
		/// </summary>
		void IActuatorContinuousMove.Stop()
		{
			StopMotionThread();
		}
		#endregion


		#region IInitializableActuator Members
		/// <summary>
		/// Without a callback it runs inline. It returns early if already cancelled, then moves to
		/// the nominal position when the configuration implements ILinearAdjustmentActuatorConfig.
		/// With a callback, the same work is queued on the thread pool, and the callback receives
		/// the exception or null.
		/// </summary>
		public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			cxEvent = cxEvent ?? new ManualResetEvent(false);

			if (callback == null)
			{
				if (cxEvent.WaitOne(0))
					return;

				// Use 'Config' to move to specified default position
				if (Config is ILinearAdjustmentActuatorConfig)
					((IActuator)this).MoveTo(((ILinearAdjustmentActuatorConfig)Config).NominalPosition);
			}
			else
			{
				if (!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
				{
					Exception exception = null;
					try { Initialize(cxEvent, null); }
					catch (Exception ex) { exception = ex; }
					finally { callback.Invoke(exception); }
				}))
					throw new Exception("Insufficient system resources.");
			}
		}
		#endregion


		#region IContinuousVelocity
		/// <summary>
		/// An unbounded per-second value in the actuator's units. A blank setting means 0;
		/// otherwise the configured string is assigned to the value. The constructor reads both
		/// limits once to fix the clamp range.
		/// </summary>
		DataValue IContinuousVelocity.VelocityMin
		{
			get
			{
				var value = new DataValue() { RangeMin = Double.NegativeInfinity, RangeMax = Double.PositiveInfinity, Metric = UnitMetric, DenomMetric = Metric.Second, Prefix = UnitPrefix };
				if (String.IsNullOrWhiteSpace(Config.strVelocityMin))
					value.Value = 0.0;
				else
					value.String = Config.strVelocityMin;
				return value;
			}
		}

		DataValue IContinuousVelocity.VelocityMax
		{
			get
			{
				var value = new DataValue() { RangeMin = Double.NegativeInfinity, RangeMax = Double.PositiveInfinity, Metric = UnitMetric, DenomMetric = Metric.Second, Prefix = UnitPrefix };
				if (String.IsNullOrWhiteSpace(Config.strVelocityMax))
					value.Value = 0.0;
				else
					value.String = Config.strVelocityMax;
				return value;
			}
		}

		/// <summary>
		/// The getter scales volts per second to units and then to the configured prefix; the
		/// setter reverses this and clamps. With both limits blank, each is 0, so the speed stays 0
		/// and continuous moves leave the output unchanged.
		/// </summary>
		double IContinuousVelocity.Velocity
		{
			get { return DataValue.Convert(ToUnits(_velocityVoltsPerSec), Prefix.Base, UnitPrefix); }
			set
			{
				double volts = ToVolts(DataValue.Convert(value, UnitPrefix, Prefix.Base));
				_velocityVoltsPerSec = Math.Min(_velocityMaxVoltsPerSec, Math.Max(_velocityMinVoltsPerSec, volts));
			}
		}
		#endregion


		/// <summary>
		/// Falls back from the actuator name to the configuration name, and finally to the type's
		/// default text.
		/// </summary>
		public override string ToString()
		{
			if (!string.IsNullOrWhiteSpace(Name))
				return Name;
			if (Config != null && !string.IsNullOrWhiteSpace(Config.name))
				return Config.name;
			return base.ToString();
		}

		/// <summary>
		/// Halts the motion worker and waits up to 1 s for it, without changing the device output.
		/// </summary>
		public void Dispose()
		{
			EnsureMotionThreadHalt(TimeSpan.FromSeconds(1));
		}


		/// <summary>
		/// Numeric options other than the volt range and calibration are stored as strings and
		/// parsed by computed properties each time they are read.
		/// </summary>
		[Serializable, XmlType(TypeName = "IR328AnalogOutput")]
		public class Configuration : ActuatorConfig, IEquatable<Configuration>, ICloneable
		{
			[Category("Analog Out"), DisplayName("DAC Channel"), Description("DAC channel descriptor."), XmlElement("DAC")]
			public string strDAC { get; set; }

			[Category("Analog Out"), DisplayName("Min Volts"), Description("Minimum channel output voltage."), XmlElement("MinVolts")]
			public double MinVolts { get; set; }
			[Category("Analog Out"), DisplayName("Max Volts"), Description("Maximum channel output voltage."), XmlElement("MaxVolts")]
			public double MaxVolts { get; set; }

			[XmlElement("ExerciseEnable")]
			public string strExerciseEnable { get; set; }

			[XmlElement("MaxStep")]
			public string strMaxStepVolts { get; set; }

			[XmlElement("MaxRampSpeed")]
			public string strMaxVoltsPerSec { get; set; }

			[Category("Linear Calibration"), DisplayName("\"Units\" Per Volt"), Description("Actuator units per volt."), XmlElement("unitsPerVolt")]
			public double unitsPerVolt { get; set; }

			/// <summary>
			/// Excluded from XML. It depends only on actuatorUnits, so unitsPerVolt is applied
			/// whenever a unit name is present.
			/// </summary>
			[XmlIgnore]
			public bool unitsPerVoltSpecified
			{
				get { return !String.IsNullOrWhiteSpace(actuatorUnits); }
			}

			[Category("Linear Calibration"), DisplayName("Actuator Units"), Description("Physical units used for this actuator."), XmlElement("actuatorUnits")]
			public string actuatorUnits { get; set; }

			[XmlElement("velocityMax")]
			public string strVelocityMax { get; set; }

			[XmlElement("velocityMin")]
			public string strVelocityMin { get; set; }


			#region Constructors
			/// <summary>
			/// Empty unit and velocity strings make the actuator work in plain volts with zero
			/// velocity limits. unitsPerVolt stays 0 but is not used while actuatorUnits is empty.
			/// </summary>
			public Configuration()
			{
				enabled = true;
				strDAC = "0";
				MinVolts = -10;
				MaxVolts = +10;
				actuatorUnits = string.Empty;
				strVelocityMax = string.Empty;
				strVelocityMin = string.Empty;
			}

			public Configuration(Configuration obj)
				: base(obj)
			{
				Copy(obj);
			}
			#endregion


			#region Utility Methods
			/// <summary>
			/// Example: "3" gives 3, "-1" gives ArgumentOutOfRangeException, and a value above
			/// Int32.MaxValue overflows in Convert.ToInt32.
			/// </summary>
			public int DAC
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strDAC))
						throw new ArgumentNullException("DAC");

					uint uiResult;
					if (UInt32.TryParse(strDAC, out uiResult))
						return Convert.ToInt32(uiResult);

					throw new ArgumentOutOfRangeException("DAC", strDAC ?? "<null>");
				}
			}

			public bool ExerciseEnable
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strExerciseEnable))
						return false;
					return ConfigFile<ConfigFileActuators>.ParseEnable(strExerciseEnable);
				}
			}

			/// <summary>
			/// A blank setting defaults to 0.7 V. Any other string is parsed into a volt value
			/// bounded below by zero.
			/// </summary>
			public DataValue MaxStep
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strMaxStepVolts))
						return new DataValue("0.7 V", 0.0, Double.PositiveInfinity);
					return new DataValue("0 V", 0.0, Double.PositiveInfinity) { String = strMaxStepVolts };
				}
			}

			/// <summary>
			/// A blank setting defaults to 400 V/s, with the same zero lower bound.
			/// </summary>
			public DataValue MaxRampSpeed
			{
				get
				{
					if (string.IsNullOrWhiteSpace(strMaxVoltsPerSec))
						return new DataValue("400 V/s", 0.0, Double.PositiveInfinity);
					return new DataValue("0 V/s", 0.0, Double.PositiveInfinity) { String = strMaxVoltsPerSec };
				}
			}


			public double MaxStepVolts { get { return MaxStep.Value; } }
			public double MaxVoltsPerSec { get { return MaxRampSpeed.Value; } }
			#endregion


			#region IEquatable & IComparable Members
			/// <summary>
			/// Copies the base fields first, then every field declared here.
			/// </summary>
			public void Copy(Configuration obj)
			{
				base.Copy(obj);

				strDAC = obj.strDAC;
				MinVolts = obj.MinVolts;
				MaxVolts = obj.MaxVolts;

				strExerciseEnable = obj.strExerciseEnable;
				strMaxStepVolts = obj.strMaxStepVolts;
				strMaxVoltsPerSec = obj.strMaxVoltsPerSec;

				unitsPerVolt = obj.unitsPerVolt;
				actuatorUnits = obj.actuatorUnits;
				strVelocityMax = obj.strVelocityMax;
				strVelocityMin = obj.strVelocityMin;
			}

			public override object Clone()
			{
				return new Configuration(this);
			}

			/// <summary>
			/// Compares field by field after the base comparison. Doubles go through object.Equals,
			/// so two NaN values compare equal.
			/// </summary>
			public bool Equals(Configuration other)
			{
				if (other == null)
					return false;
				if (ReferenceEquals(this, other))
					return true;

				return base.Equals(other) &&
					string.Equals(strDAC, other.strDAC) &&
					object.Equals(MinVolts, other.MinVolts) &&
					object.Equals(MaxVolts, other.MaxVolts) &&
					string.Equals(strExerciseEnable, other.strExerciseEnable) &&
					string.Equals(strMaxStepVolts, other.strMaxStepVolts) &&
					string.Equals(strMaxVoltsPerSec, other.strMaxVoltsPerSec) &&
					object.Equals(unitsPerVolt, other.unitsPerVolt) &&
					string.Equals(actuatorUnits, other.actuatorUnits) &&
					string.Equals(strVelocityMax, other.strVelocityMax) &&
					string.Equals(strVelocityMin, other.strVelocityMin);
			}
			#endregion


			#region Create Actuator Object
			/// <summary>
			/// The device instance serves both as the serial link and, through hardware, as the
			/// connection target.
			/// </summary>
			public override IActuator Create(HardwareContainer hardware)
			{
				return new IR328AnalogOutput(this, hardware.IR328, hardware);
			}
			#endregion
		}


		[Serializable, XmlType(TypeName = "IR328AnalogLinearAdjustActuator")]
		public class LinearAdjustActuator : Configuration
		{
			[Category("Calibration"), DisplayName("μm/V (Tip)"), Description("Microns of spot travel per Volt at probe-tip."), XmlElement("UmPerVoltAtTip")]
			public double UmPerVoltAtTip {get ; set; }

			[Category("Calibration"), DisplayName("Nominal Position (V)"), Description("'Normal' actuator position.  Fine adjustments are deviations from this value."), XmlElement("NominalVolts")]
			public double NominalVolts { get; set; }

			[Category("Calibration"), DisplayName("Optimize Resolution"), Description("Width of smallest optimize range."), XmlElement("OptimizeRes")]
			public string OptimizeResStr { get; set; }


			#region Constructors
			public LinearAdjustActuator()
			{
				UmPerVoltAtTip = 1.0;
				NominalVolts = 0.0;
			}

			/// <summary>
			/// The implicit base constructor sets the defaults first, and Copy then overwrites all
			/// of them, including the base fields.
			/// </summary>
			public LinearAdjustActuator(LinearAdjustActuator obj)
			{
				Copy(obj);
			}
			#endregion


			#region Utility Methods
			/// <summary>
			/// Not serialized. A blank setting gives 50 µm; otherwise the string is parsed and
			/// converted to the micro prefix.
			/// </summary>
			[XmlIgnore]
			public double OptimizeResUm
			{
				get
				{
					if (string.IsNullOrWhiteSpace(OptimizeResStr))
						return 50.0;
					var d = new DataValue("50 um", 0.0, Double.PositiveInfinity) { String = OptimizeResStr };
					return d.ConvertValue(Prefix.base_micro);		// Microns
				}
			}
			#endregion


			#region IEquatable & IComparable Members
			/// <summary>
			/// Chains to Configuration.Copy, then copies the calibration fields.
			/// </summary>
			public void Copy(LinearAdjustActuator obj)
			{
				base.Copy(obj);

				UmPerVoltAtTip = obj.UmPerVoltAtTip;
				NominalVolts = obj.NominalVolts;
				OptimizeResStr = obj.OptimizeResStr;
			}

			public override object Clone()
			{
				return new LinearAdjustActuator(this);
			}
			#endregion
		}


		/// <summary>
		/// Tilt-mirror settings. The beam-block output defaults to −5 V.
		/// </summary>
		[Serializable, XmlType(TypeName = "IR328AnalogTiltMirror")]
		public class TiltMirror : LinearAdjustActuator, ITiltMirrorConfig, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
		{
			[Category("Calibration"), DisplayName("Axis Correction (deg)"), Description("Degrees (clockwise) from the ideal axis."), XmlElement("AxisCorrectionDeg")]
			public double AxisCorrectionDeg { get; set; }

			[Category("Beam Steering"), DisplayName("Beam Block Voltage"), Description("Output voltage for blocking the IR beam."), XmlElement("BeamBlockVoltage")]
			public double BeamBlockVoltage { get; set; }


			#region Constructors
			public TiltMirror()
			{
				AxisCorrectionDeg = 0.0;
				BeamBlockVoltage = -5.0;
			}

			public TiltMirror(TiltMirror obj)
			{
				Copy(obj);
			}
			#endregion


			#region IEquatable & IComparable Members
			public void Copy(TiltMirror obj)
			{
				base.Copy(obj);

				AxisCorrectionDeg = obj.AxisCorrectionDeg;
				BeamBlockVoltage = obj.BeamBlockVoltage;
			}

			public override object Clone()
			{
				return new TiltMirror(this);
			}
			#endregion


			#region ITiltMirrorConfig Members
			/// <summary>
			/// Returns 0 when the inherited alignment-laser position is not set.
			/// </summary>
			double ITiltMirrorConfig.AlignLaserPosition { get { return (HasAlignLaserPos ? AlignLaserPos : 0.0); } }
			double ITiltMirrorConfig.BeamBlockPosition { get { return BeamBlockVoltage; } }
			#endregion


			#region IAdjustmentAxisConfig Members
			double IAdjustmentAxisConfig.AxisCorrectionDeg { get { return AxisCorrectionDeg; } }
			#endregion


			#region ILinearAdjustmentActuatorConfig Members
			/// <summary>
			/// Units are always reported as volts here, whatever actuatorUnits says, and UmPerUnit
			/// is the per-volt figure at the tip.
			/// </summary>
			double ILinearAdjustmentActuatorConfig.UmPerUnit { get { return UmPerVoltAtTip; } }
			double ILinearAdjustmentActuatorConfig.NominalPosition { get { return NominalVolts; } set { NominalVolts = value; } }
			double ILinearAdjustmentActuatorConfig.OptimizeResolutionUm { get { return OptimizeResUm; } }
			string ILinearAdjustmentActuatorConfig.Units { get { return "V"; } }
			#endregion
		}


		/// <summary>
		/// The same linear-adjust settings as the tilt mirror, without the beam-block voltage.
		/// </summary>
		[Serializable, XmlType(TypeName = "IR328AnalogAdjustAxis")]
		public class AdjustmentAxis : LinearAdjustActuator, IAdjustmentAxisConfig, ILinearAdjustmentActuatorConfig
		{
			[Category("Calibration"), DisplayName("Axis Correction (deg)"), Description("Degrees (clockwse) from the ideal axis."), XmlElement("AxisCorrectionDeg")]
			public double AxisCorrectionDeg {get ; set; }


			#region Constructors
			public AdjustmentAxis()
			{
				AxisCorrectionDeg = 0.0;
			}

			public AdjustmentAxis(AdjustmentAxis obj)
			{
				Copy(obj);
			}
			#endregion


			#region IEquatable & IComparable Members
			public void Copy(AdjustmentAxis obj)
			{
				base.Copy(obj);

				AxisCorrectionDeg = obj.AxisCorrectionDeg;
			}

			public override object Clone()
			{
				return new AdjustmentAxis(this);
			}
			#endregion


			#region IAdjustmentAxisConfig Members
			double IAdjustmentAxisConfig.AxisCorrectionDeg { get { return AxisCorrectionDeg; } }
			#endregion


			#region ILinearAdjustmentActuatorConfig Members
			double ILinearAdjustmentActuatorConfig.UmPerUnit { get { return UmPerVoltAtTip; } }
			double ILinearAdjustmentActuatorConfig.NominalPosition { get { return NominalVolts; } set { NominalVolts = value; } }
			double ILinearAdjustmentActuatorConfig.OptimizeResolutionUm { get { return OptimizeResUm; } }
			string ILinearAdjustmentActuatorConfig.Units { get { return "V"; } }
			#endregion
		}


		/// <summary>
		/// An immutable label and value pair. The parameterless constructor leaves a null label and
		/// a value of 0.
		/// </summary>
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

			#region IStep Members
			string IStep.Label { get { return Label; } }
			#endregion

			#region IComparable Members
			/// <summary>
			/// Orders steps by value. Null sorts first, and a non-Step argument throws.
			/// </summary>
			int IComparable.CompareTo(object obj)
			{
				if (obj == null)
					return 1;
				var step = obj as Step;
				if (step != null)
					return Value.CompareTo(step.Value);
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}
			#endregion
		}
	}
}
