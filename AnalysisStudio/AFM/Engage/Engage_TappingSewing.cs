/*
 * FinalEngage needs an initialized controller. It fixes m_setpoint from the free-air amplitude
 * before EnableFeedback pushes m_setpoint and the gains to the controller, so that order matters.
 * Each loop pass checks the sum signal and the Z range, then waits for the feedback to settle. It
 * then either finishes, or parks the piezo at the lower limit, steps the stage down and re-enables
 * feedback. A set cancel event ends the engage without an exception.
 */
using System;
using System.Threading;

using Lorvovia.Config;

namespace AnalysisStudio.AFM.Engage
{
    // Tapping-mode engage on the IR6455 controller, sewn like Engage_ContactSewing: the free-air amplitude
    // is measured, the feedback holds the amplitude at m_acSetpoint of it, and the Z motor steps down while
    // the piezo stays at its limit, until the feedback pulls the piezo back below the trigger threshold.
    internal class Engage_TappingSewing : HardwareInterfaceEngage
    {
        public Engage_TappingSewing(DirectorOfRealtimeManagement rtDirector)
            : base(rtDirector)
        {
        }

        public override void EnableFeedback()
        {
            m_rtManager.Controller.FeedbackInput = "amplitude";
            m_rtManager.Controller.Setpoint = m_setpoint;
            m_rtManager.Controller.IGain = m_iGain;
            m_rtManager.Controller.PGain = m_pGain;
            m_rtManager.Controller.EnableFeedback();
        }

        public override void FinalEngage(WaitHandle cancelEvent)
        {
            if (!m_rtManager.IsInitialized())
            {
                throw new Exception("Controller not initialized.");
            }

            m_rtManager.Controller.EngageEnabled = true;
            m_rtManager.SetPiezoVoltage(dVoltage: 0);
            Double freeAmplitude = m_rtManager.Controller.Amplitude;
            if (freeAmplitude < m_minACAmp)
            {
                throw new Exception("Free-air amplitude too low for tapping engage.");
            }
            // Example: a free amplitude of 2.0 with m_acSetpoint 0.8 gives a setpoint of 1.6.
            m_setpoint = freeAmplitude * m_acSetpoint;
            m_rtManager.Setpoint = m_setpoint;
            m_rtManager.FeedbackSetpointUpdatedNotify();

            // Both limits are clamped to the range -10 to 10. For example, a threshold of 1 and a
            // step of 2 V give an upper limit of 2 and a lower limit of -3.
            Double fbLimitUp = Math.Min(10, Math.Max(-10, m_triggerThreshold + 0.5 * Math.Abs(m_stepSizeVolts)));
            Double fbLimitDown = Math.Min(10, Math.Max(-10, m_triggerThreshold - 2.0 * Math.Abs(m_stepSizeVolts)));

            SetFeedbackMax(fbLimitUp);
            EnableFeedback();

            while (!cancelEvent.WaitOne(0))
            {
                if (m_minSumEnabled && (SampleDataSignal("sum") < m_minSum))
                {
                    throw new Exception("No sum signal");
                }

                Double posZ = m_rtManager.Stage.GetPositionZ();
                if ((posZ <= m_zRangeMin) || (posZ >= m_zRangeMax))
                {
                    throw new Exception("Z-Limit reached");
                }

                m_rtManager.WaitFeedbackStable(timeout: TimeSpan.FromSeconds(5), cancelEvent: cancelEvent);
                if (cancelEvent.WaitOne(0))
                {
                    return;
                }

                // A height at or below the threshold ends the engage: the feedback maximum is
                // widened to 10, and the settle wait also ends early on cancel.
                if (m_rtManager.Controller.Height <= m_triggerThreshold)
                {
                    SetFeedbackMax(10);
                    cancelEvent.WaitOne(TimeSpan.FromMilliseconds(m_settleTime));
                    return;
                }

                // The piezo is set to the lower limit before the stage moves, and feedback is
                // re-enabled with the same settings after 100 ms.
                m_rtManager.SetPiezoVoltage(dVoltage: fbLimitDown);
                m_rtManager.Stage.MoveRelativeZ(-m_stepSize);
                cancelEvent.WaitOne(TimeSpan.FromMilliseconds(100));
                EnableFeedback();
            }
        }
    }
}
