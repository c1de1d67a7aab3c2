/*
 * Performs the final step-by-step engage of the probe. It records the free-air deflection and sets
 * the feedback setpoint from the deflection at the trigger voltage. It then repeatedly lets Z
 * feedback settle and moves the coarse stage by -m_stepSize until the controller Height is at or
 * below m_triggerThreshold. If the controller provides fast force curves, they are switched off
 * for the whole engage and restored in the finally block. Signalling cancelEvent ends the engage
 * with a plain return, while a low sum signal or a stage Z outside the allowed range throws.
 */
using System;
using System.Threading;

using Lorvovia.Config;

using AnalysisStudio.Force;

namespace AnalysisStudio.AFM.Engage
{
    internal class Engage_ContactSewing : HardwareInterfaceEngage
    {
        public Engage_ContactSewing(DirectorOfRealtimeManagement rtDirector)
            : base(rtDirector)
        {
        }

        public override void FinalEngage(WaitHandle cancelEvent)
        {
            if (!m_rtManager.IsInitialized())
            {
                throw new Exception("Controller not initialized.");
            }

            // The fast force-curve Enabled state is remembered here so that the finally block can
            // restore it, even when an exception or a cancellation ends the engage.
            Boolean restoreFastEnabled = false;
            Boolean disableForceRun = m_rtManager.Controller is IFastForceCurveProvider;
            if (disableForceRun)
            {
                restoreFastEnabled = ((IFastForceCurveProvider)m_rtManager.Controller).Enabled;
                ((IFastForceCurveProvider)m_rtManager.Controller).Enabled = false;
            }
            try
            {
                m_rtManager.Controller.EngageEnabled = true;
                m_rtManager.SetPiezoVoltage(dVoltage: 0);
                // Deflection is read with the piezo at 0 V and kept as the free-air reference.
                Double deflection0 = m_rtManager.Controller.Deflection;
                m_rtManager.FreeAirDeflection = deflection0;

                m_rtManager.SetPiezoVoltage(dVoltage: m_triggerThreshold);
                Double deflection1 = m_rtManager.Controller.Deflection;
                // The setpoint is offset from the deflection measured at the trigger voltage. For
                // example, a deflection of 0.30 plus an m_setpointStartDelta of 0.05 gives a
                // setpoint of 0.35.
                m_setpoint = deflection1 + m_setpointStartDelta;
                m_rtManager.Setpoint = m_setpoint;
                m_rtManager.FeedbackSetpointUpdatedNotify();

                // Start too far in the contact direction. no contact impulse detected.
                Double fbLimitUp = Math.Min(10, Math.Max(-10, (m_triggerThreshold + ((0.5) * Math.Abs(m_stepSizeVolts)))));

                // Start too far in the non-contact direction. Force cannot recover quick enough to init contact.
                Double fbLimitDown = Math.Min(10, Math.Max(-10, (m_triggerThreshold - ((2.0) * Math.Abs(m_stepSizeVolts)))));

                // Both limits stay within ±10. For example, a threshold of 2 and a step of 1 give
                // fbLimitUp = 2.5 and fbLimitDown = 0. Capping feedback at fbLimitUp keeps the
                // free-running piezo only slightly above the threshold.
                SetFeedbackMax(maxVoltage: fbLimitUp);
                EnableFeedback();

                m_rtManager.WaitFeedbackStable(timeout: TimeSpan.FromSeconds(5), cancelEvent: cancelEvent);

                // Each pass runs the safety checks, lets feedback settle and tests Height. It then
                // either finishes the engage or moves the stage one step and starts again.
                while (!cancelEvent.WaitOne(millisecondsTimeout: 0))
                {
                    if (m_minSumEnabled && (SampleDataSignal(ds: "sum") < m_minSum))
                    {
                        throw new Exception(message: "No sum signal");
                    }

                    Double posZ = m_rtManager.Stage.GetPositionZ();
                    if ((posZ <= m_zRangeMin) || (posZ >= m_zRangeMax))
                    {
                        throw new Exception(message: "Z-Limit reached");
                    }

                    m_rtManager.WaitFeedbackStable(timeout: TimeSpan.FromSeconds(5), cancelEvent: cancelEvent);
                    if (cancelEvent.WaitOne(millisecondsTimeout: 0))
                    {
                        return;
                    }

                    Double height = m_rtManager.Controller.Height;
                    // A Height at or below the threshold is read a second time after 90 ms, so a
                    // single low reading does not count as contact.
                    if (height <= m_triggerThreshold)
                    {
                        cancelEvent.WaitOne(timeout: TimeSpan.FromMilliseconds(value: 90));
                        height = m_rtManager.Controller.Height;
                    }
                    if (cancelEvent.WaitOne(millisecondsTimeout: 0))
                    {
                        return;
                    }

                    if (height <= m_triggerThreshold)
                    {
                        // Once contact is accepted, the feedback limit returns to the full 10 V
                        // range.
                        SetFeedbackMax(maxVoltage: 10);
                        if (m_zBacklashAdjust != 0)
                        {
                            // The piezo is pulled to -10 during the backlash move. The loop below
                            // busy-polls until the stage stops or cancel is signalled, then waits
                            // 100 ms before feedback resumes.
                            m_rtManager.SetPiezoVoltage(dVoltage: -10);

                            m_rtManager.Stage.MoveRelativeZ(m_zBacklashAdjust);

                            do
                            {
                                // Do nothing...
                            }
                            while (m_rtManager.Stage.IsMovingZ() && (!cancelEvent.WaitOne(millisecondsTimeout: 0)));

                            cancelEvent.WaitOne(timeout: TimeSpan.FromMilliseconds(value: 100));

                            EnableFeedback();
                        }
                        // Waits m_settleTime ms; a cancel during that wait ends the engage early.
                        if (cancelEvent.WaitOne(timeout: TimeSpan.FromMilliseconds(value: m_settleTime)))
                        {
                            return;
                        }

                        if (!m_rtManager.EngageSettings.NanoTA.ScanWithZFeedback && (SystemConfig.VESTA == m_rtManager.Hardware.System))
                        {
                            DisableFeedback();
                        }
                        return;
                    }

                    // Before the stage steps, the piezo is parked at fbLimitDown, and feedback is
                    // enabled again 100 ms after the move.
                    m_rtManager.SetPiezoVoltage(dVoltage: fbLimitDown);

                    m_rtManager.Stage.MoveRelativeZ(-m_stepSize);

                    cancelEvent.WaitOne(timeout: TimeSpan.FromMilliseconds(value: 100));
                    EnableFeedback();
                }
            }
            finally
            {
                if (m_rtManager.Controller is IFastForceCurveProvider)
                {
                    // If fast curves were enabled and run in relative mode, the setpoint is reset
                    // to the bare delta rather than the absolute value set above.
                    if (restoreFastEnabled && ((IFastForceCurveProvider)m_rtManager.Controller).FeedbackRelative)
                    {
                        m_rtManager.Setpoint = m_setpointStartDelta;
                        m_rtManager.FeedbackSetpointUpdatedNotify();
                    }

                    ((IFastForceCurveProvider)m_rtManager.Controller).Enabled = restoreFastEnabled;
                }
            }
        }
    }
}
