/*
 * Runs the final contact-mode approach by stepping the sample stage while deflection feedback
 * holds the cantilever. First it records the deflection with the piezo at zero as the free-air
 * value. It then sets the setpoint from the deflection at the trigger voltage and enables
 * feedback. The stage then steps until the feedback-controlled height falls to the trigger
 * threshold. A fast-force-curve provider on the controller is switched off for the whole run, and
 * its previous state is restored in the finally block.
 */
using System;
using System.Threading;
using System.Linq;
using Lorvovia.Metric;
using Lorvovia.Config;
using AnalysisStudio.Actuators;
using static AnalysisStudio.Actuators.StageMotor;
using AnalysisStudio.Force;
namespace AnalysisStudio.AFM.Engage
{
	internal class Engage_ContactNormal : HardwareInterfaceEngage
	{
		public Engage_ContactNormal(DirectorOfRealtimeManagement rtDirector) : base(rtDirector)
		{
		}

		public override void FinalEngage(WaitHandle cancelEvent)
		{
			if (!this.m_rtManager.IsInitialized())
			{
				throw new Exception("Controller not initialized.");
			}
			ConfigFileEngage config = ConfigFile<ConfigFileEngage>.Config;
			if (config == null)
			{
				throw new Exception("Engage configuration data not found.");
			}
			var sampleAxis = m_rtManager.GetActuators().FirstOrDefault((IActuator obj) => string.Equals(obj.Name, "Sample Z-Axis", StringComparison.InvariantCultureIgnoreCase));
			if (sampleAxis == null)
			{
				throw new Exception("No Z-axis stage actuator found.");
			}
			double num = Math.Min(sampleAxis.RangeMax.Value, sampleAxis.RangeMin.Value);
			double num2 = Math.Max(sampleAxis.RangeMax.Value, sampleAxis.RangeMin.Value);
			new Step("", DataValue.Convert(m_stepSize, Prefix.MICRO, Prefix.NONE));
			bool enabled = false;
			// The previous Enabled state is kept so the finally block can restore it even when the
			// approach throws or is cancelled.
			if (m_rtManager.Controller is IFastForceCurveProvider)
			{
				enabled = ((IFastForceCurveProvider) m_rtManager.Controller).Enabled;
				((IFastForceCurveProvider) m_rtManager.Controller).Enabled = false;
			}
			try
			{
				m_rtManager.Controller.EngageEnabled = true;
				SetFeedbackMax(10.0);
				m_rtManager.SetPiezoVoltage(0.0);
				double deflection = m_rtManager.Controller.Deflection;
				m_rtManager.FreeAirDeflection = deflection;
				m_rtManager.SetPiezoVoltage(m_triggerThreshold);
				double deflection2 = m_rtManager.Controller.Deflection;
				// The setpoint is the deflection at the trigger voltage plus the start delta; with
				// defaults, a deflection of 0.5 gives 2.5.
				m_setpoint = deflection2 + m_setpointStartDelta;
				m_rtManager.Setpoint = m_setpoint;
				m_rtManager.FeedbackSetpointUpdatedNotify();
				// Limits feedback output to the threshold plus a third of the step size in volts,
				// clamped to ±10; threshold 6 and 6 V steps give 8, threshold 9 gives 11, clamped
				// to 10.
				double num3 = Math.Min(10.0, Math.Max(-10.0, m_triggerThreshold + Math.Abs(m_stepSizeVolts / 3.0)));
				SetFeedbackMax(num3);
				EnableFeedback();
				m_rtManager.WaitFeedbackStable(TimeSpan.FromSeconds(5.0), cancelEvent);
				double height;
				// Each pass moves the stage, then rereads height; the loop ends once feedback has
				// pulled the piezo height down to the threshold or below.
				for (height = m_rtManager.Controller.Height; height > m_triggerThreshold; height = m_rtManager.Controller.Height)
				{
					if (cancelEvent.WaitOne(0))
					{
						// Cancellation returns without an error; the finally block still restores
						// the fast-force-curve state.
						return;
					}
					if (m_minSumEnabled && SampleDataSignal("sum") < m_minSum)
					{
						throw new Exception("No sum signal");
					}
					m_rtManager.Stage.MoveRelativeZ(0.0 - m_stepSize);
					if (config.WaitForMotors)
					{
						sampleAxis.WaitStopped(TimeSpan.FromSeconds(1.0), cancelEvent);
					}
					cancelEvent.WaitOne(config.StepSettleTime);
					double positionZ = m_rtManager.Stage.GetPositionZ();
					// The limits are exclusive, so a position equal to either bound also aborts.
					if (positionZ <= m_zRangeMin || positionZ >= m_zRangeMax)
					{
						throw new Exception("Z-Limit reached");
					}
				}
				// A nonzero backlash adjustment is applied as one relative move and busy-polled
				// until the stage stops or cancel is signalled.
				if (m_zBacklashAdjust != 0.0)
				{
					if (!cancelEvent.WaitOne(0))
					{
						m_rtManager.Stage.MoveRelativeZ(m_zBacklashAdjust);
						while (m_rtManager.Stage.IsMovingZ() && !cancelEvent.WaitOne(0))
						{
						}
					}
				}
				cancelEvent.WaitOne(TimeSpan.FromMilliseconds(m_settleTime));
				if (cancelEvent.WaitOne(0))
				{
					return;
				}
				if (!m_rtManager.EngageSettings.NanoTA.ScanWithZFeedback && SystemConfig.VESTA == m_rtManager.Hardware.System)
				{
					DisableFeedback();
				}
			}
			finally
			{
				if (m_rtManager.Controller is IFastForceCurveProvider)
				{
					if (enabled)
					{
						IFastForceCurveProvider fastForceCurveProvider = (IFastForceCurveProvider) m_rtManager.Controller;
						if (fastForceCurveProvider.FeedbackRelative)
						{
							// In relative-feedback mode the setpoint becomes the start delta alone
							// instead of the absolute value computed above.
							m_rtManager.Setpoint = m_setpointStartDelta;
							m_rtManager.FeedbackSetpointUpdatedNotify();
						}
					}
					((IFastForceCurveProvider) m_rtManager.Controller).Enabled = enabled;
				}
			}
		}
	}
}
