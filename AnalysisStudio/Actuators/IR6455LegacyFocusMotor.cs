/*
 * Wraps a FocusMotor built from an Ir6455Usb connection and an IR6455FocusMotorParams object, and
 * exposes it through the IActuator and IInitializableActuator contracts. Motion members act only
 * when a configuration is present and enabled, so a disabled or disposed instance turns calls into
 * no-ops and reads into 0. Moves issued through IActuator set the focus motor's SnapSize to 1.0
 * for their duration and then put the earlier value back. Initialize registers the motor
 * configuration and then runs focusSetup on the axis, either inline or on a thread-pool thread
 * that reports the outcome to a callback.
 */
using System;
using System.Threading;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.Actuators
{
	public class IR6455LegacyFocusMotor : ActuatorBase, IActuator, IMeterable, IDisposable, IInitializableActuator
	{
		public string Name { get; private set; }
		public IR6455FocusMotorParams Config { get; private set; }

		public IR6455LegacyFocusMotor(string name, Ir6455Usb ir6455, IR6455FocusMotorParams config)
		{
			Name = name;
			Config = config;
			m_ir6455 = ir6455;
			// The focus motor shares the same USB connection and configuration object as this
			// wrapper.
			m_focus = new FocusMotor(ir6455, config);
		}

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
			/// Orders steps by Value; null sorts before any step, and an argument that is not a
			/// Step throws.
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

		/// <summary>
		/// These limits are fixed and ignore the configuration; the IActuator versions wrap them as
		/// Metric.umeter values.
		/// </summary>
		public double RangeMin
		{
			get { return -100000; }
		}

		public double RangeMax
		{
			get { return 100000; }
		}

		public void RestorePosition(double pos) { if (IsEnabled) m_focus.RestorePosition(pos); }
		public void AssignPosition(double pos) { if (IsEnabled) m_focus.AssignPosition(pos); }
		public void AdjustPosition(double pos) { if (IsEnabled) m_focus.AdjustPosition(pos); }
		public void SetHoldCurrent(double hold) { if (IsEnabled) m_focus.SetHoldCurrent(hold); }
		public double HomeAndDeterminePosition() { return IsEnabled ? m_focus.HomeAndDeterminePosition() : 0; }

		#region IActuator Members

		string IActuator.Name
		{
			get { return Name; }
		}

		public bool IsEnabled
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
			get { return m_focus != null && Config != null && Config.enabled ? m_focus.GetPosition() : 0; }
		}

		bool IActuator.IsMoving
		{
			get { return IsEnabled && m_focus.IsMoving; }
		}

		/// <summary>
		/// SnapSize is set to 1.0 for the move and restored in the finally block, so the saved
		/// value comes back even if AdjustPosition throws.
		/// </summary>
		void IActuator.MoveTo(double position)
		{
			if (m_focus != null && Config != null && Config.enabled)
			{
				double snapSize = m_focus.SnapSize;
				try
				{
					m_focus.SnapSize = 1.0;
					m_focus.AdjustPosition(position);
				}
				finally
				{
					m_focus.SnapSize = snapSize;
				}
			}
		}

		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if (m_focus != null && Config != null && Config.enabled)
			{
				m_focus.WaitStopped(timeout, cxEvent);
			}
		}

		void IActuator.Stop()
		{
			if (m_focus != null && Config != null && Config.enabled)
			{
				m_focus.Stop();
			}
		}

		/// <summary>
		/// A new array is built on each read, largest increment first: 1000, 100, 10, 1.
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

			if (m_focus != null && Config != null && Config.enabled)
			{
				double snapSize = m_focus.SnapSize;
				try
				{
					m_focus.SnapSize = 1.0;
					// Reads AdjustedPosition and writes it back plus the step, so a read value of
					// 250 with the "10" step is written back as 260.
					m_focus.AdjustedPosition += step.Value;
				}
				finally
				{
					m_focus.SnapSize = snapSize;
				}
			}
		}

		void IActuator.StepNeg(IStep obj)
		{
			Step step = obj as Step;
			if (step == null) throw new ArgumentException("Parameter object does not define an actuator 'Step'.");

			if (m_focus != null && Config != null && Config.enabled)
			{
				double snapSize = m_focus.SnapSize;
				try
				{
					m_focus.SnapSize = 1.0;
					m_focus.AdjustedPosition -= step.Value;
				}
				finally
				{
					m_focus.SnapSize = snapSize;
				}
			}
		}

		#endregion

		#region IInitializableActuator Members

		public void Initialize(WaitHandle cxEvent, Action<Exception> callback)
		{
			// A missing cancel handle is replaced by one that is never signalled, so on the
			// synchronous path only a disabled configuration returns early.
			cxEvent = cxEvent ?? new ManualResetEvent(false);

			if (callback == null)
			{
				// synchronous call
				if (cxEvent.WaitOne(0) || !IsEnabled) return;

				Program.WriteDebugToLog("Initialize: register motor configuration");
				// Registration comes before focusSetup; an exception from either reaches the
				// caller directly, or the callback on the asynchronous path.
				IR6455MotorUtility.RegisterMotorConfiguration(m_ir6455, Config);
				Program.WriteDebugToLog("Initialize: IR6455.focusSetup");
				m_ir6455.focusSetup(Config.AxisId, Config.DegPerStep);
				return;
			}

			// asynchronous call; execute in thread pool while calling the callback action
			if (!ThreadPool.QueueUserWorkItem(_ =>
				{
					Exception exception = null;
					try
					{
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
		#region Object Members

		public override string ToString()
		{
			return !string.IsNullOrWhiteSpace(Name) ? Name : base.ToString();
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Dropping Config and the focus motor makes IsEnabled false, so later calls on this
		/// instance do nothing and Position reads 0.
		/// </summary>
		public void Dispose()
		{
			Config = null;
			m_focus = null;
		}

		#endregion

		private FocusMotor m_focus;
		private Ir6455Usb m_ir6455;
	}
}
