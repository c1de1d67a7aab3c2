namespace AnalysisStudio.Actuators
{

	/*************************************************
	 *   This class is a wrapper for actuators
	 *   that may change at run time depending on
	 *   certain flags set elswhere.
	 *   
	 *   At present this wrapper is intended to
	 *   allow easy ability to switch between 
	 *   motor scales in the reference mirror
	 *   motors of the mir.
	 *************************************************/

	using Lorvovia.Config;
	using Lorvovia.Metric;
	using Lorvovia.Logger;

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;

	/// <summary>
	/// Reference mirror motor manager is a wrapper class to contain the two reference mirror
	/// motors scales for indentor systems with multiple selectable motor scales.
	/// </summary>
	public class ReferenceMirrorMotorManager : ActuatorBase, IActuator, IMeterable, IDisposable
	{
		/// <summary>
		/// TIMEOUT: 10 seconds
		/// </summary>
		private static readonly TimeSpan TIMEOUT =
			TimeSpan.FromSeconds(10);

		/// <summary>
		/// m_CoarseStage: Reference mirror motor coarse scale, if it exists.
		/// </summary>
		private IActuator m_coarseStage;
		
		/// <summary>
		/// m_FineStage: Reference mirror motor fine scale, if it exists.
		/// </summary>
		private IActuator m_fineStage;
		/// <summary>
		/// m_SupportedModes: A list of any motor scales which exist for the given
		/// indenter system.
		/// </summary>		
		private readonly List<ReferenceMirrorMotorScale> m_supportedModes =
			new List<ReferenceMirrorMotorScale>();

		/// <summary>
		/// The inactive positions of the reference mirror motors.
		/// For some indenter systems, the reference mirror
		/// is divided into 3 sub-mirrors: A top coated mirror, a top uncoated mirror
		/// and an edge case mirror used to maintain consistent and acurate path length
		/// as the reference mirror position changes.  In other words, for many indenter
		/// systems there is more than one reference mirror.  The active mirror is the one
		/// that is in the path of the laser.  The other two mirrors remain fixed and
		/// are not in the path of the laser.
		/// </summary>
		/// 
		private Dictionary<IActuator, double> m_inactivePositions =
			new Dictionary<IActuator, double>();
		
		/// <summary>
		/// Classifies the stages by type when they are added in Initialize. It is null after
		/// Dispose, and the attribute queries then throw.
		/// </summary>
		private StageAttributesUtility m_stageAttributesUtility
			= new StageAttributesUtility();

		/// <summary>
		///     Initializes the empty wrapper.
		/// </summary>
		/// <remarks></remarks>
		public ReferenceMirrorMotorManager()
		{
		}

		/// <summary>
		///     Initializes the reference mirror.
		/// </summary>
		/// <param name="fineStage">
		///     The fine reference mirror.
		/// </param>
		/// <param name="coarseStage">
		///     The coarse reference mirror.
		/// </param>
		/// <remarks></remarks>
		public ReferenceMirrorMotorManager(IActuator fineStage, IActuator coarseStage)
		{
			Initialize(fineStage, coarseStage);

			return;
		}
		
		/// <summary>
		/// Initialize: Initializes the wrapper with two presumed existing motors.  For indentor
		/// systems with multiple possible options on which reference mirror motor scale
		/// to be used, this method is called with the two reference mirror motor scales.  In
		/// this case the default is to use the fine motor scale.  Later on the code can then
		/// check which scale the interferometer is recommending and can use SetMode() to switch
		/// the motor scale as necessary.
		/// </summary>
		/// <param name="fineStage">m_FineStage: Reference mirror motor fine scale, if it exists</param>
		/// <param name="coarseStage">m_CoarseStage: Reference mirror motor course scale, if it exists</param>
		private void Initialize(IActuator fineStage, IActuator coarseStage)
		{
			// Fine is registered before Coarse, so Fine becomes the initial mode when both exist.
			// A null stage is skipped and does not become a mode.
			m_coarseStage = coarseStage;
			m_fineStage = fineStage;

			if (null != m_stageAttributesUtility)
			{
				m_stageAttributesUtility.AddActuator(fineStage);
				m_stageAttributesUtility.AddActuator(coarseStage);
			}

			if (null != m_fineStage)
			{
				m_supportedModes.Add(ReferenceMirrorMotorScale.Fine);
			}

			if (null != m_coarseStage)
			{
				m_supportedModes.Add(ReferenceMirrorMotorScale.Coarse);
			}

			// Actuator is still null at this point, so no parking move happens for the initial
			// selection.
			if (SupportedModes.Count() > 0)
			{
				SetMode(SupportedModes.First(), null);
			}

			return;
		}

		public bool IsInitialized
		{
			get
			{
				return SupportedModes.Any();
			}
		}
		
		/// <summary>
		///     m_currentMotor: Describes the active motor among all the possible
		///     motors.
		/// </summary>
		/// <remarks></remarks>
		public IActuator Actuator { get; private set; }

		/// <summary>
		///     An enumeration of the available motors.
		/// </summary>
		public IEnumerable<ReferenceMirrorMotorScale> SupportedModes
		{
			get { return m_supportedModes; }
		}

		/// <summary>
		///     The current motor scale: fine or coarese.
		/// </summary>
		public ReferenceMirrorMotorScale CurrentMode
		{
			get
			{
				// Coarse is checked first. If both slots hold the same instance, the mode reads as
				// Coarse. With no active stage, the mode reads as Inactive.
				return (Actuator == m_coarseStage) ? ReferenceMirrorMotorScale.Coarse :
					(Actuator == m_fineStage) ? ReferenceMirrorMotorScale.Fine :
					ReferenceMirrorMotorScale.Inactive;
			}
		}

		/// <summary>
		///     Checks if the coarse motor has control of the interferometer.
		/// </summary>
		/// <remarks></remarks>
		public bool IsInterferometerCoarse { get { return CurrentMode == ReferenceMirrorMotorScale.Coarse; } }

		/// <summary>
		///     Checks if the fine motor has control of the interferometer.
		/// </summary>
		/// <remarks></remarks>
		public bool IsInterferometerFine { get { return CurrentMode == ReferenceMirrorMotorScale.Fine; } }

		/// <summary>
		/// Uses the currently active stage, so the answer changes after SetMode.
		/// </summary>
		public bool IsActuatorSweepManaged
		{
			get
			{
				if (null != m_stageAttributesUtility)
				{
					return m_stageAttributesUtility.IsActuatorSweepManaged(Actuator);
				}
				else
				{
					throw new Exception("Stage attributes are undefined");
				}
			}
		}

		public bool IsActuatorThermallySensitive
		{
			get
			{
				if (null != m_stageAttributesUtility)
				{
					return m_stageAttributesUtility.IsActuatorThermallySensitive(Actuator);
				}
				else
				{
					throw new Exception("Stage attributes are undefined");
				}
			}
		}

		/// <summary>
		///     Sets the active motor.
		/// </summary>
		/// <param name="mode">
		///     The motor scale to set as active.
		/// </param>
		/// <remarks></remarks>
		public bool SetMode(ReferenceMirrorMotorScale mode, WaitHandle cxEvent = null)
		{
			var oldMode = CurrentMode;

			var success = false;

			// An unchanged mode returns true without touching hardware or raising
			// MotorScaleChanged.
			if (oldMode == mode)
			{
				return true;
			}

			try
			{
				// A mode not in SupportedModes, including Inactive, leaves newActuator as the
				// current stage. Nothing changes, and the call returns false.
				IActuator newActuator = Actuator;

				if (this.SupportedModes.Contains(mode))
				{
					switch (mode)
					{
						case ReferenceMirrorMotorScale.Fine: { newActuator = m_fineStage; break; }
						case ReferenceMirrorMotorScale.Coarse: { newActuator = m_coarseStage; break; }
						default: { newActuator = null; break; }
					}
				}
				
				// The outgoing stage is parked only if SetInactivePositions registered a position
				// for it. Prior motion is allowed to finish, then the park move runs. Each wait is
				// bounded by TIMEOUT (10 s) and cancelled by cxEvent.
				if ((Actuator != null) && (newActuator != Actuator))
				{
					if (m_inactivePositions.ContainsKey(Actuator))
					{
						Actuator.WaitStopped(TIMEOUT, cxEvent);

						Actuator.MoveTo(m_inactivePositions[Actuator]);

						Actuator.WaitStopped(TIMEOUT, cxEvent);
					}
				}

				// The switch still happens if a park wait ended early because of cancellation.
				Actuator = newActuator;

				success = (mode == CurrentMode);

				//
				// fire only if changed
				//
				if (success)
				{
					var handler = MotorScaleChanged;

					if (handler != null) handler(this, new System.EventArgs());
				}
			}
			catch (Exception ex)
			{
				// A failure before the switch leaves Actuator on the old stage.
				throw new Exception("Failed to set reference mirror to proper mode.", ex);
			}

			return success;
		}

		/// <summary>
		/// SetInactivePositions: Sets the inactive position
		/// of the relevant reference mirror motor, if the two reference mirror
		/// motor scales exist.
		/// </summary>
		/// <param name="inactivePositionFine">m_inactivePositions[fine]</param>
		/// <param name="inactivePositionCoarse">m_inactivePositions[coarse]</param>
		public void SetInactivePositions(
			double inactivePositionFine,
			double inactivePositionCoarse)
		{
			// The array indices pair each stage with its position. Null stages are skipped, and a
			// repeated call overwrites earlier positions.
			IActuator[] both = new IActuator[] { m_fineStage, m_coarseStage };
			double[] positions = new double[] { inactivePositionFine, inactivePositionCoarse };

			for (int idx = 0; idx < both.Length; idx++)
			{
				if (null != both[idx])
				{
					if (!m_inactivePositions.ContainsKey(both[idx]))
					{
						m_inactivePositions.Add(both[idx], positions[idx]);
					}
					m_inactivePositions[both[idx]] = positions[idx];
				}
			}

			return;
		}

		/// <summary>
		///     Returns the actuator corresponding to the describe reference mirror
		///     mode or null.
		/// </summary>
		/// <param name="mode">
		///     The desired reference mirror mode.
		/// </param>
		/// <returns>
		///     The actuator corresponding to the describe reference mirror mode or null.
		/// </returns>
		public IActuator GetActuator(ReferenceMirrorMotorScale mode)
		{
			// Returns the stage whether or not it is active. Inactive returns null.
			switch (mode)
			{
				case ReferenceMirrorMotorScale.Fine: { return m_fineStage; }
				case ReferenceMirrorMotorScale.Coarse: { return m_coarseStage; }
			}

			return null;
		}

		/// <summary>
		/// MotorScaleChanged: An event to inform callbacks that the reference mirror motor scale
		/// has changed, fine or coarse.
		/// </summary>
		public event System.EventHandler MotorScaleChanged;

		#region IActuator Properties

		/// <summary>
		/// With no active stage, the delegating members return null, false or NaN, and commands do
		/// nothing.
		/// </summary>
		public string Name
		{
			get
			{
				return Actuator != null ? Actuator.Name : null;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return Actuator != null ? Actuator.IsEnabled : false;
			}
		}

		public object Configuration
		{
			get
			{
				return Actuator != null ? Actuator.Configuration : null;
			}
		}

		public DataValue RangeMin
		{
			get
			{
				return Actuator != null ? Actuator.RangeMin : null;
			}
		}

		public DataValue RangeMax
		{
			get
			{
				return Actuator != null ? Actuator.RangeMax : null;
			}
		}

		public double Position
		{
			get
			{
				return Actuator != null ? Actuator.Position : double.NaN;
			}
		}

		public bool IsMoving
		{
			get
			{
				return Actuator != null && Actuator.IsMoving;
			}
		}

		#endregion IActuator Properties

		#region IActuator Methods

		public void MoveTo(double position)
		{
			if (Actuator != null)
			{
				Actuator.MoveTo(position);
			}

			return;
		}

		public void WaitStopped(TimeSpan timeout, WaitHandle cxEvent)
		{
			if (Actuator != null)
			{
				Actuator.WaitStopped(timeout, cxEvent);
			}

			return;
		}

		public void Stop()
		{
			if (Actuator != null)
			{
				Actuator.Stop();
			}

			return;
		}

		public IStep[] StepControl
		{
			get
			{
				return Actuator != null ? Actuator.StepControl : null;
			}
		}

		public void StepPos(IStep step)
		{
			if (Actuator != null)
			{
				Actuator.StepPos(step);
			}

			return;
		}

		public void StepNeg(IStep step)
		{
			if (Actuator != null)
			{
				Actuator.StepNeg(step);
			}

			return;
		}
		#endregion IActuator Methods

		#region IDisposable

		/// <summary>
		/// Drops references only. The wrapped stages are not disposed, and Actuator still points at
		/// the last active stage.
		/// </summary>
		public void Dispose()
		{
			m_coarseStage = null;

			m_fineStage = null;

			m_inactivePositions = null;

			m_stageAttributesUtility = null;

			return;
		}

		#endregion IDisposable

		/// <summary>
		/// Tags actuators by their runtime type. Membership is then looked up per actuator
		/// instance.
		/// </summary>
		private class StageAttributesUtility
		{
			private static readonly Type[] m_sweepManagedActuatorTypes
				= new Type[]
				{
					typeof(IR6455AnalogOutput)
				};

			private static readonly Type[] m_thermallySensitiveActuatorTypes
				= new Type[]
				{
					typeof(IR6455AnalogOutput)
				};
			private List<IActuator> m_sweepManagedActuators = new List<IActuator>();
			private List<IActuator> m_thermallySensitiveActuators = new List<IActuator>();

			public StageAttributesUtility()
			{ }

			public void AddActuator(IActuator actuator)
			{
				if (null != actuator)
				{
					foreach (var type in m_sweepManagedActuatorTypes)
					{
						// Matches the exact type or a class derived from it.
						if ((actuator.GetType() == type)
							|| actuator.GetType().IsSubclassOf(type))
						{
							m_sweepManagedActuators.Add(actuator);
						}
					}

					foreach (var type in m_thermallySensitiveActuatorTypes)
					{
						if ((actuator.GetType() == type)
							|| actuator.GetType().IsSubclassOf(type))
						{
							m_thermallySensitiveActuators.Add(actuator);
						}
					}
				}
			}

			public bool IsActuatorSweepManaged(IActuator actuator)
			{
				return m_sweepManagedActuators.Contains(actuator);
			}

			public bool IsActuatorThermallySensitive(IActuator actuator)
			{
				return m_thermallySensitiveActuators.Contains(actuator);
			}
		}
	}
}
