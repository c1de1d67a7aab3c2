using System;
using System.Text;
using System.Threading;

using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Stage;
using Lorvovia.Logger;

namespace AnalysisStudio.Actuators
{
	public class StageMotor : ActuatorBase, IActuator, IMeterable, IDisposable, IActuatorContinuousMove, IContinuousVelocity, IActuatorVelocityBase
	{
		private StageAxis axis;

		/// <summary>
		///     Initializes the stage motor.
		/// </summary>
		/// <param name="axis">
		///     The stage axis.
		/// </param>
		/// <remarks></remarks>
		public StageMotor(string name, AxisConfig config, StageAxis axis)
		{
			Name = name;
			Config = config;

			this.axis = axis;
		}

		/// <summary>
		///     Name of this class for presentation.
		/// </summary>
		/// <remarks></remarks>
		public string Name { get; private set; }

		/// <summary>
		///     ReferenceMirrorConfig.*
		/// </summary>
		public AxisConfig Config { get; private set; }

		/// <summary>
		///     Minimum allowable set point of the refrence mirror, micrometers.
		/// </summary>
		/// <remarks></remarks>
		public double RangeMin { get { return (null != Config) ? Config.RangeMin : 0.0; } }

		/// <summary>
		///     Maximum allowable set point of the refrence mirror, micrometers.
		/// </summary>
		/// <remarks></remarks>
		public double RangeMax { get { return (null != Config) ? Config.RangeMax : 0.0; } }

		/// <summary>
		///     Minimum allowable velocity, micrometers/second.
		/// </summary>
		/// <remarks></remarks>
		public double VelocityMin { get { return (null != Config) ? Lorvovia.Metric.DataValue.Convert(Config.SpeedMin, Prefix.Base, Prefix.Micro) : 0; } }

		/// <summary>
		///     Maximum allowable velocity, micrometers/second.
		/// </summary>
		/// <remarks></remarks>
		public double VelocityMax { get { return (null != Config) ? Lorvovia.Metric.DataValue.Convert(Config.SpeedMax, Prefix.Base, Prefix.Micro) : 0; } }

		#region Private IActuator Properties

		string IActuator.Name
		{
			get
			{
				return Name;
			}
		}

		bool IActuator.IsEnabled
		{
			get
			{
				return (null != Config) ? Config.IsEnabled : false;
			}
		}

		object IActuator.Configuration
		{
			get
			{
				return Config;
			}
		}

		DataValue IActuator.RangeMin
		{
			get
			{
				return RangeValue(RangeMin, Prefix.Micro, Metric.Meter);
			}
		}

		DataValue IActuator.RangeMax
		{
			get
			{
				return RangeValue(RangeMax, Prefix.Micro, Metric.Meter);
			}
		}

		double IActuator.Position
		{
			get
			{
				if ((null != axis) && (null != Config) && Config.IsEnabled)
				{
					return Lorvovia.Metric.DataValue.Convert(
						(0.1 * Math.Round(10.0 * axis.GetPosition())),
						Prefix.Base,
						Prefix.Micro);
				}
				return 0;
			}
		}

		bool IActuator.IsMoving
		{
			get
			{
				return (null != axis) && (null != Config) && Config.IsEnabled && axis.IsMoving();
			}
		}

		#endregion Private IActuator Properties

		#region Private IActuator Methods

		/// <summary>
		///     Moves the stage to the position specified asynchronously.
		/// </summary>
		/// <param name="position">
		///     The target of the stage, micrometers.
		/// </param>
		/// <remarks></remarks>
		void IActuator.MoveTo(double position)
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				axis.MoveAbsolute(Lorvovia.Metric.DataValue.Convert(position, Prefix.Micro, Prefix.Base));
			}
			return;
		}

		/// <summary>
		///     This method waits for the stage to stop moving, until a timeout or a stop event comes in.
		/// </summary>
		/// <param name="timeout">
		///     Time span to wait.
		/// </param>
		/// <param name="cxEvent">
		///     The abort event.
		/// </param>
		/// <remarks></remarks>
		void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				DateTime endTime = DateTime.Now + timeout;
				cxEvent = cxEvent ?? new ManualResetEvent(false);

				while (axis.IsMoving() && (DateTime.Now < endTime) && (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(5.0))))
				{
					// do nothing
				}
			}
			return;
		}

		/// <summary>
		///     This function stops the stage motion.
		/// </summary>
		void IActuator.Stop()
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				axis.Stop();
			}
			return;
		}

		/// <summary>
		///     Define ther steps in one direction. Flip the sign to convert to the negative set
		/// </summary>
		IStep[] IActuator.StepControl
		{
			get
			{
				return new Step[]
				{
					new Step("100", 100.0),
					new Step("10", 10.0),
					new Step("1", 1.0),
					new Step("0.1", 0.1)
				};
			}
		}

		void IActuator.StepPos(IStep obj)
		{
			var step = obj as Step;

			if (step != null)
			{
				if ((null != axis) && (null != Config) && Config.IsEnabled)
				{
					axis.MoveRelative(step.Value);
				}
			}
			else
			{
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}

			return;
		}

		void IActuator.StepNeg(IStep obj)
		{
			var step = obj as Step;

			if (step != null)
			{
				if ((null != axis) && (null != Config) && Config.IsEnabled)
				{
					axis.MoveRelative(-step.Value);
				}
			}
			else
			{
				throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
			}

			return;
		}

		#endregion Private IActuatre Methods

		#region Private IActuatorContinuousMove

		void IActuatorContinuousMove.MovePos()
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				axis.MoveAbsolute(this.RangeMax);
			}
		}

		void IActuatorContinuousMove.MoveNeg()
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				axis.MoveAbsolute(this.RangeMin);
			}
		}

		void IActuatorContinuousMove.Stop()
		{
			if ((null != axis) && (null != Config) && Config.IsEnabled)
			{
				axis.Stop();
			}
		}

		#endregion

		#region Private IContinuousVelocity

		DataValue IContinuousVelocity.VelocityMin
		{
			get
			{
				return new DataValue()
				{
					RangeMin = double.NegativeInfinity,
					RangeMax = double.PositiveInfinity,
					Metric = Metric.Meter,
					DenomMetric = Metric.Time,
					Prefix = Prefix.Micro,
					Value = this.VelocityMin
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
					Metric = Metric.Meter,
					DenomMetric = Metric.Time,
					Prefix = Prefix.Micro,
					Value = this.VelocityMax
				};
			}
		}

		double IContinuousVelocity.Velocity
		{
			get
			{
				return (axis != null)
					? Lorvovia.Metric.DataValue.Convert(axis.GetVelocity(), Prefix.Base, Prefix.Micro)
					: 0.0;
			}
			set
			{
				if (axis != null)
				{
					axis.SetVelocity(Lorvovia.Metric.DataValue.Convert(value, Prefix.Micro, Prefix.Base));
				}

				return;
			}
		}

		#endregion

		#region Public Overrides

		public override string ToString()
		{
			if (!string.IsNullOrWhiteSpace(Name))
				return Name;

			return base.ToString();
		}

		#endregion Public Overrides

		/// <summary>
		///     Releases all references to resources.
		/// </summary>
		/// <remarks>
		///     After calling this method, this object will be in an undefined state, and may no longer be
		///     referenced.
		/// </remarks>
		public void Dispose()
		{
			Config = null;
			axis = null;
		}

		#region Classes

		public class Step : IStep, IComparable
		{
			/// <inheritdoc/>
			string IStep.Label { get { return Label; } }

			/// <summary>
			///     Name of the step.
			/// </summary>
			/// <remarks></remarks>
			public string Label { get; private set; }

			/// <summary>
			///     Size of the step.
			/// </summary>
			/// <remarks></remarks>
			public double Value { get; private set; }

			public Step()
			{
				return;
			}

			public Step(string label, double value)
			{
				Label = label;
				Value = value;
			}

			/// <inheritdoc/>
			int IComparable.CompareTo(object obj)
			{
				if (obj == null) return 1;

				var step = obj as Step;

				if (step != null)
				{
					return this.Value.CompareTo(step.Value);
				}
				else
				{
					throw new ArgumentException("Parameter object does not define an actuator 'Step'.");
				}
			}
		}

		#endregion Classes
	}
}
