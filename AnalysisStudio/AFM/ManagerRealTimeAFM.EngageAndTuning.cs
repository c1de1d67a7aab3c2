/*
 * Configures the sample-stage, tip-stage and optical-focus actuators, polls the stage position on
 * a background thread, and runs the probe engage and withdraw sequences for the real-time AFM
 * manager. EngageProc calibrates deflection, builds an engage controller from the engage settings
 * and runs it, then picks a setpoint. Around that, it suspends fast force curves and moves the
 * optical focus by the same Z distance the sample stage travelled, and WithdrawProc reverses these
 * steps. Sweep helpers acquire AC amplitude against drive frequency or drive strength and locate
 * peaks, detune points and drive thresholds in the results. The WaitHandle passed through these
 * methods is polled as a user-cancel signal, and most steps return null or stop early once it is
 * set. Smaller pieces keep waypoints in a temp file whose path is stored in the registry, cache
 * thumbnail images per data signal, and arm a one-shot piezo relax timer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;

#endregion Using Directives

namespace AnalysisStudio.AFM
{
    #region Using Directives

    using System.Linq;
    using System.IO;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;

    using Lorvovia;
    using Lorvovia.Exceptions;
    using Lorvovia.Config;
    using Lorvovia.Data;
    using Lorvovia.Ir6455Usb;
    using Lorvovia.Metric;
    using Lorvovia.Stage;

    using NationalInstruments.Analysis.Dsp;

    using AnalysisStudio.Force;

    #endregion Using Directives

    public partial class ManagerRealTimeAFM : ManagerRealTime
    {
        #region Initialization

        /// <summary>
        /// Configures each actuator from StageConfig in turn: sample X, Y and Z, then the optional
        /// tip X and Y axes, then the optional optical focus. A failure on a single axis is shown
        /// to the user, and configuration carries on with the next axis. A failure in a stage's own
        /// Configure step is wrapped and reaches the outermost handler, which shows it and skips
        /// the stages after it. An optical-focus failure drops that actuator instead of aborting.
        /// </summary>
        private void InitializeStageConfig()
        {
            try
            {
                try //m_stage
                {
                    try
                    {
                        m_stage.ConfigAxisX(this.StageConfig.X.Info);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(
                        new HardwareException("Hardware problem with sample X-axis actuator.", ex), "Actuator Error");
                    }
                    try
                    {
                        m_stage.ConfigAxisY(this.StageConfig.Y.Info);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(
                        new HardwareException("Hardware problem with sample Y-axis actuator.", ex), "Actuator Error");
                    }
                    try
                    {
                        m_stage.ConfigAxisZ(this.StageConfig.Z.Info);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(
                        new HardwareException("Hardware problem with sample Z-axis actuator.", ex), "Actuator Error");
                    }
                    // Configure runs even when one or more of the axis setups above failed,
                    // because those errors were only shown to the user, not rethrown.
                    m_stage.Configure();
                    // The environmental chamber is marked as installed only when the hardware
                    // config says the system both has one and has it installed.
                    if (ConfigFileHardware.Config.HasEnvironChamber && ConfigFileHardware.Config.EnvChamberInstalled)
                    {
                        SetEnvironChamberState(EnvironChamber.Installed, false, null, null);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error configuring sample-stage.", ex);
                }

                try //HeadStage
                {
                    if (this.HasHeadStage)
                    {
                        try
                        {
                            if (this.StageConfig.HasHeadX)
                            {
                                this.HeadStage.ConfigAxisX(this.StageConfig.HeadX.Info);
                                // The last tip X position is read from the per-user registry and
                                // assigned to the axis, with 0 used when no value is stored.
                                // CreateSubKey opens the key if it exists and creates it
                                // otherwise.
                                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\TipStage"))
                                {
                                    double xPosition = Program.RegGetDouble(regKey, "XPos", 0.00);
                                    this.HeadStage.AxisX.AssignPosition(xPosition);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(
                                new HardwareException("Hardware problem with Tip-X actuator.", ex), "Actuator Error");
                        }
                        try
                        {
                            if (this.StageConfig.HasHeadY)
                            {
                                this.HeadStage.ConfigAxisY(this.StageConfig.HeadY.Info);
                                // Same registry restore as for X, using the YPos value under the
                                // same TipStage key.
                                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\TipStage"))
                                {
                                    double yPosition = Program.RegGetDouble(regKey, "YPos", 0.00);
                                    this.HeadStage.AxisY.AssignPosition(yPosition);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(
                                new HardwareException("Hardware problem with Tip-Y actuator.", ex), "Actuator Error");
                        }
                        this.HeadStage.Configure();
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error configuring Tip-stage.", ex);
                }

                try //OpticalFocus
                {
                    if (this.StageConfig.HasOpticalFocus)
                    {
                        MOTORINFO info = this.StageConfig.OpticalFocus.Info;
                        this.OpticalFocus.SetAxisInfo(info);
                        this.OpticalFocus.Configure();
                    }
                }
                catch (Exception ex)
                {
                    // Both the actuator object and its config entry are set to null. Any error
                    // raised while clearing them is swallowed so that the original hardware error
                    // is still shown below.
                    try
                    {
                        this.OpticalFocus = null;
                        this.StageConfig.OpticalFocus = null;
                    }
                    catch
                    {
                    }
                    Program.ShowErrorMessage(
                        new HardwareException("Hardware problem with optical-focus actuator.", ex), "Actuator Error");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Stage Initialization Error");
            }
        }

        /// <summary>
        /// The thread that manages the meter for the X/Y/Z Stage.
        /// Thread will gracefully terminate for any Abort or Interrupt condition.
        /// </summary>
        private void StageMeterThread()
        {
            // Loops until m_closeMeter becomes true. While m_runMeter is set and a stage exists,
            // it reads the position into m_stagePosition every 250 ms. While paused, it checks
            // again once per second.
            try
            {
                // Error counter for stage position updates
                int errorCount = 0;

                // Keep the thread going until the app is done
                while (!m_closeMeter)                
                {
                    // If the StageMeter is not explicitly paused and the stage exists
                    if (m_runMeter && m_stage != null)
                    {
                        try
                        {
                            // Get current X,Y,Z position of the sample stage
                            m_stagePosition = m_stage.GetPosition();
                            // A successful read resets the counter, so only ten failures in a row
                            // end the thread. Each failure waits one extra second on top of the
                            // normal 250 ms pause.
                            errorCount = 0;
                        }
                        catch (Exception Ex)
                        {
                            // Error control (10 retries)
                            if (++errorCount >= 10)
                            {
                                // The tenth consecutive failure leaves the loop and goes to the
                                // outer handler, which reports it, and the thread then ends.
                                throw Ex;
                            }
                            else
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(1));
                            }


                        }

                        // Wait 250mS and refresh data
                        Thread.Sleep(250);
                    }
                    else // If the stage meter is not running
                    {
                        // Wait a second and check again
                        Thread.Sleep(1000);
                    }
                }
            }
            // Error control
            catch (Exception ex)
            {
                // An interrupt or abort found anywhere in the exception chain is treated as a
                // requested shutdown and ends the thread without a message. Calling
                // Thread.Interrupt on a thread that is sleeping surfaces here as
                // ThreadInterruptedException.
                if (Lorvovia.Utilities.Exceptions.
                   ContainsExceptionType<ThreadInterruptedException>(ex) ||
                   Lorvovia.Utilities.Exceptions.
                   ContainsExceptionType<ThreadAbortException>(ex))
                {
                    return;
                }
                Program.ShowErrorMessage(
                   new Exception("The X/Y/Z Stage metering thread will now halt.", ex), "Serious Error");
            }
        }
        
        #endregion Initialization

        #region Engage

        /// <summary>
        /// Engage
        /// </summary>
        /// <param name="cxEvent">Cancellation Event</param>
        private void LegacyEngage(WaitHandle cxEvent)
        {
            // Picks an engage controller that suits the hardware and mode, copies the engage
            // parameters onto it, and runs its Engage call on the current thread, passing cxEvent
            // through for cancellation.
            DataChannel heightChannel = ConfigFileDataChannels.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
            // Z velocity and scan rate are set before the controller is built. m_restoreSpeed
            // further down reads the Z velocity after this call.
            Stage.SetVelocityZ(250);
            ScanSetRate(5.0, 5.0);

#pragma warning disable
            AFM.Engage.HardwareInterfaceEngage engageController = null;
            // Only the IR6455 controller gets the sewing variants. In tapping mode it uses tapping
            // sewing; in contact mode it uses contact sewing when ForceContactSewing is set. Every
            // other controller uses normal contact engage in any mode.
            if (ControllerConfig.IR6455 == this.Hardware.Controller)
            {
                if (this.IsTappingMode)
                {
                    engageController = new AFM.Engage.Engage_TappingSewing(this.rtDirector);
                }
                else if (EngageSettings.ForceContactSewing)
                {
                    engageController = new AFM.Engage.Engage_ContactSewing(this.rtDirector);
                }
                else
                {
                    engageController = new AFM.Engage.Engage_ContactNormal(this.rtDirector);
                }
            }
            else
            {
                engageController = new AFM.Engage.Engage_ContactNormal(this.rtDirector);
            }
#pragma warning restore

            engageController.m_setpoint = this.Setpoint;
            if (this.IsTappingMode)
            {
                engageController.m_iGain = EngageSettings.TappingFeedback.Igain;
                engageController.m_pGain = EngageSettings.TappingFeedback.Pgain;
            }
            else
            {
                engageController.m_iGain = EngageSettings.ContactFeedback.Igain;
                engageController.m_pGain = EngageSettings.ContactFeedback.Pgain;
            }
            engageController.m_setpointStartDelta = EngageSettings.DeltaSetpoint;
            engageController.m_acSetpoint = EngageSettings.ACSetpoint;
            engageController.m_acSetpointDelta = EngageSettings.ACSetpointDelta;
            engageController.m_acMinSetpoint = EngageSettings.ACMinSetpoint;
            engageController.m_acTestThreshold = EngageSettings.ACTestThreshold;
            engageController.m_minACAmp = EngageSettings.MinACAmp;
            engageController.m_triggerThreshold = EngageSettings.Threshold;
            engageController.m_stepSize = EngageSettings.Step;
            // The step size is passed with Prefix.Micro and converted to height-channel volts
            // through the inverse of that channel's scale and offset.
            engageController.m_stepSizeVolts = heightChannel.InverseScaleAndOffset(engageController.m_stepSize, Prefix.Micro);
            engageController.m_settleTime = EngageSettings.SettleTime;
            // The Z travel limits come from the live stage axis, while the withdraw speed is the
            // configured maximum Z speed.
            engageController.m_zRangeMin = Stage.AxisZ.RangeMin;
            engageController.m_zRangeMax = Stage.AxisZ.RangeMax;
            engageController.m_withdrawHeight = EngageSettings.Withdraw.Height;
            engageController.m_withdrawSpeed = StageConfig.Z.SpeedMax;
            engageController.m_restoreSpeed = Stage.AxisZ.GetVelocity();
            engageController.m_minSum = StageConfig.SumCheck.Minimum;
            engageController.m_minSumEnabled = StageConfig.SumCheck.Enabled;
            engageController.m_zBacklashAdjust = EngageSettings.Backlash;
            // Fast engage is enabled only in tapping mode, even when the setting is on while in
            // contact mode.
            engageController.FastEngageEnable = this.IsTappingMode && EngageSettings.FastEngageEnable;
            engageController.FastEngageVelocity = EngageSettings.FastEngageVelocity;
            engageController.FastEngageBackupHeight = EngageSettings.FastEngageBackupHeight;
            engageController.FastEngageThresholdDelta = EngageSettings.FastEngageThresholdDelta;
            engageController.FastEngageSampleRate = EngageSettings.FastEngageSampleRate;

            engageController.Engage(cxEvent);
        }

        /// <summary>
        /// Engage
        /// </summary>
        /// <param name="cxEvent">Cancellation Event</param>
        private void SewEngage(WaitHandle cxEvent)
        {
        }

        private void EngageProc(object settings, WaitHandle cxEvent)
        {
            double stageZ = 0;
            double focusZ = 0;
            // The starting stage Z and focus positions are recorded only when focus moves
            // independently of the sample. The final block uses them to shift the focus by the
            // same amount the stage moved.
            if (HasOpticalFocus && !this.SynchronizeOpticalFocusToSample)
            {
                stageZ = Stage.GetPositionZ();
                focusZ = OpticalFocus.GetPosition();

                // Dynamic Tip focus
                double TipFocusPos() => LoadTipControl.TipFocusPos; // the WPF window's member in a method of its own: EngageProc runs where WPF doesn't (Mono)
                var tipFocusPos = TipFocusPos();
                // A tip focus position of 0 is treated as "none set", so the focus stays where it
                // is.
                if (tipFocusPos != 0)
                {
                    OpticalFocus.SetVelocity(OpticalFocus.SpeedMax);
                    OpticalFocus.MoveAbsolute(tipFocusPos);
                }
            }
            try
            {
                // In FFC mode, fast force curves are turned off for the duration of calibration
                // and engage. The finally block below turns them back on even if either step
                // throws or the user cancels.
                if (AFMMode.FFC == this.AFMMode &&
                    Controller is AnalysisStudio.Force.IFastForceCurveProvider)
                {
                    //disable the FFC
                    ((AnalysisStudio.Force.IFastForceCurveProvider)Controller).Enabled = false;
                }

                try
                {
                    CalibrateDeflection(cxEvent);
                    // A cancel during calibration stops before engage. The finally blocks still
                    // restore FFC and the optical focus.
                    if (cxEvent.WaitOne(0)) // user cancel
                    {
                        return;
                    }

                    LegacyEngage(cxEvent);
                }
                finally
                {
                    if (AFMMode.FFC == this.AFMMode &&
                        Controller is AnalysisStudio.Force.IFastForceCurveProvider)
                    {
                        // The setpoint is assigned and announced before Enabled is turned back on,
                        // so FFC resumes with the engage delta setpoint.
                        if (((AnalysisStudio.Force.IFastForceCurveProvider)Controller).FeedbackRelative)
                        {
                            // keep the setpoint above zero.  
                            //This is to fix the stopping of ffc measurement.
                            Setpoint = this.EngageSettings.DeltaSetpoint;
                            this.FeedbackSetpointUpdatedNotify();
                        }
                        //switch back the FFC
                        ((AnalysisStudio.Force.IFastForceCurveProvider)Controller).Enabled = true;
                    }
                    else
                    {
                        // Outside FFC, the controller's maximum feedback limit is set to 10.0
                        // after every engage attempt, whether it succeeded or not.
                        Controller.FeedbackLimitMax = 10.0;
                    }
                }

                // AutoSetpoint runs only if the user did not cancel. If engage threw, this line is
                // skipped and the exception propagates after the focus block runs.
                if (!cxEvent.WaitOne(0)) // user cancel
                {
                    AutoSetpoint();
                }
            }
            finally
            {
                try
                {
                    if (HasOpticalFocus && !SynchronizeOpticalFocusToSample)
                    {
                        double stageZ2 = Stage.GetPositionZ();
                        // The focus target moves by the same Z distance the stage moved. Example:
                        // stage from 100 to 130 with focus at 50 gives a focus target of 80.
                        double focusZ2 = focusZ + (stageZ2 - stageZ);

                        // Focus is moved only when the target is greater than the current focus
                        // position, so this step never decreases it, and the move uses the slowest
                        // focus speed.
                        if (focusZ2 > OpticalFocus.GetPosition())
                        {
                            OpticalFocus.SetVelocity(OpticalFocus.SpeedMin);
                            OpticalFocus.MoveAbsolute(focusZ2);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors here are shown rather than thrown, so they do not replace an engage
                    // exception that is already propagating through this finally.
                    Program.ShowErrorMessage(ex, "Engage Error 2");
                }
            }
        }

        #endregion Engage

        #region Withdraw

        /// <summary>
        /// Stops scanning and disables fast force curves, then withdraws the piezo. It then raises
        /// Z by the withdraw height at full speed and afterwards restores the previous speed.
        /// Finally it clears the deflection calibration, zeroes the piezo, moves the optical focus
        /// by the same height, and clears the NanoTA ScanAfter flag.
        /// </summary>
        private void WithdrawProc()
        {
            ScanStop();
            double height = EngageSettings.Withdraw.Height;
            double maxSpeed = StageConfig.Z.SpeedMax;
            double oldSpeed = Stage.AxisZ.GetVelocity();
            // Unlike EngageProc, FFC is disabled here whatever the AFM mode, and this method does
            // not re-enable it.
            if (Controller is AnalysisStudio.Force.IFastForceCurveProvider)
            {
                //disable the FFC
                ((AnalysisStudio.Force.IFastForceCurveProvider)Controller).Enabled = false;
            }
            WithdrawPiezo();
            // A withdraw height of 0 skips the stage move entirely. Otherwise the move is polled
            // every 5 ms, and the old speed is restored only after the stage has stopped.
            if (0.0 != height)
            {
                Stage.SetVelocityZ(maxSpeed);
                Stage.MoveRelativeZ(+height);
                while (Stage.IsMovingZ())
                {
                    Thread.Sleep(5);
                }
                Stage.SetVelocityZ(oldSpeed);
            }
            Controller.ClearDeflectionCalibration();

            ZeroPiezo();
            // The focus moves by the same withdraw height at full speed, with the same sign as the
            // stage move.
            if (HasOpticalFocus && !SynchronizeOpticalFocusToSample)
            {
                double DropFocusHeight = this.EngageSettings.Withdraw.Height; // Need to use the same distance that the sample goes down and focus goes up
                if (0.0 != DropFocusHeight)
                {
                    OpticalFocus.SetVelocity(OpticalFocus.SpeedMax);
                    OpticalFocus.MoveRelative(DropFocusHeight);
                }
            }
            EngageSettings.NanoTA.ScanAfter = false;
        }

        #endregion Withdraw

        #region Misc.

        /// <summary>
        /// Calibrates the deflection signal, or clears the calibration when not requested.
        /// </summary>
        private void CalibrateDeflection(WaitHandle cxEvent)
        {
            DataChannel heightChannel = ConfigFileDataChannels.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
            // Calibration runs whenever the engage settings request it, and always when not in
            // admin mode. Only admin mode with the setting off clears the calibration instead.
            if (this.EngageSettings.CalibrateDeflection || false == ConfigFileHardware.Config.AdminMode)
            {
                // The stage move distance comes from the gap between 10 and the current piezo
                // height. That gap is scaled through the height channel with the Micro prefix, and
                // its absolute value is used. Example: a Height of 4 gives 6, which is then
                // scaled, so the move is always in the positive direction.
                double uAmps = 10.0 - Controller.Height;
                double volts = Math.Abs(heightChannel.ScaleAndOffset(uAmps, Prefix.Micro));

                double zSpeed = Stage.AxisZ.GetVelocity();
                Stage.SetVelocityZ(Stage.AxisZ.SpeedMax);
                // The previous Z speed is restored in finally, including when a cancel returns
                // early. In that case Controller.CalibrateDeflection is skipped, and EngageProc
                // sees the cancel and stops.
                try
                {
                    Stage.MoveRelativeZ(volts);
                    while (Stage.IsMovingZ())
                    {
                        // The cancel wait also acts as the 50 ms poll interval while the stage is
                        // moving.
                        if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)))
                        {
                            return; // Cancel request.
                        }
                    }
                }
                finally
                {
                    Stage.SetVelocityZ(zSpeed);
                }
                Controller.CalibrateDeflection();
            }
            else
            {
                Controller.ClearDeflectionCalibration();
            }
        }

        #endregion Misc.

        #region Sweep Scanning

        /// <summary>
        /// AcquireAmplitudeVsFreqNoClip
        /// </summary>
        private double[] AcquireAmplitudeVsFreqNoClip(
            TimeSpan sweepTime,
            int acqPoints,
            double freqStart,
            double freqEnd,
            WaitHandle cxEvent,
            out DataChannel acqChannel)
        {
            // Acquires an amplitude-versus-frequency sweep. If its peak is above 9 or below
            // MinACAmp, it adjusts DriveAmplitude and re-sweeps, up to five more times. If the
            // peak is still out of range after that, it throws.
            if (cxEvent.WaitOne(0)) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }
            double[] amps =
                this.AcquireAmplitudeVsFrequency(sweepTime, acqPoints, freqStart, freqEnd, cxEvent, out acqChannel);
            if (cxEvent.WaitOne(0)) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }
            int counter = 5;
            double ampMax = 9.0;
            double ampMin = ConfigFileEngage.Config.MinACAmp;
            // The peak is converted from Prefix.Unit to the acquisition channel's prefix before it
            // is compared with the 9.0 ceiling and the MinACAmp floor.
            double value = Lorvovia.Metric.DataValue.Convert(this.PeakValue(amps), Prefix.Unit, acqChannel.Prefix);
            // Because of counter-- > 0 starting from 5, the loop body runs at most five times.
            while ((ampMax < value || value < ampMin) && counter-- > 0)
            {
                if (cxEvent.WaitOne(0)) // user cancel
                {
                    return null;
                }
                double amplitude = this.Controller.DriveAmplitude;
                // A peak that is too high halves the drive, and a peak that is too low adds 0.1;
                // the result is then clamped to 0 to 1. Example: drive 0.8 with a peak of 12
                // becomes 0.4, and drive 0.95 with a weak peak becomes 1.0 after clamping.
                if (ampMax < value)
                {
                    amplitude *= 0.5;
                }
                if (value < ampMin)
                {
                    amplitude += 0.1;
                }
                amplitude = Math.Min(1.00, Math.Max(0.00, amplitude));

                this.Controller.DriveAmplitude = amplitude;

                amps = this.AcquireAmplitudeVsFrequency(sweepTime, acqPoints, freqStart, freqEnd, cxEvent, out acqChannel);
                if (cxEvent.WaitOne(0)) // user cancel
                {
                    acqChannel = DataChannel.DisabledChannel;
                    return null;
                }
                value = Lorvovia.Metric.DataValue.Convert(this.PeakValue(amps), Prefix.Unit, acqChannel.Prefix);
            }
            // These exceptions are raised only once the retries are used up. A cancel returns null
            // before reaching this point.
            if (ampMax < value)
            {
                throw new Exception("Amplitude too high");
            }
            if (value < ampMin)
            {
                throw new Exception("Amplitude too low");
            }
            return amps;
        }

        /// <summary>
        /// AcquireAmplitudeVsFrequency
        /// </summary>
        private double[] AcquireAmplitudeVsFrequency(
            TimeSpan sweepTime,
            int acqPoints,
            double freqStart,
            double freqEnd,
            WaitHandle cxEvent,
            out DataChannel acqChannel)
        {
            if (cxEvent.WaitOne(0)) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }

            // The sweep output is the channel whose DataSignal is TappingDriveFreq. If none
            // matches, Find returns null, and that null is passed on to the sweep.
            List<ChannelDefinition> drivesPerSweep = new List<ChannelDefinition>(DataChannels.SweepOutputChannels);
            ChannelDefinition sweepChannel = drivesPerSweep.Find(delegate (ChannelDefinition v) { return "TappingDriveFreq" == v.DataSignal; });

            // The drive frequency is set to the start value first. The 0.2 s wait before sweeping
            // also checks for cancel.
            Controller.DriveFrequency = freqStart;
            if (cxEvent.WaitOne(TimeSpan.FromSeconds(0.2))) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }

            return AcquireAmplitude(sweepChannel, sweepTime, acqPoints, freqStart, freqEnd, cxEvent, out acqChannel);
        }

        /// <summary>
        /// AcquireAmplitudeVsDriveStrength
        /// </summary>
        private double[] AcquireAmplitudeVsDriveStrength(
            TimeSpan sweepTime,
            int acqPoints,
            double strengthStart,
            double strengthEnd,
            WaitHandle cxEvent,
            out DataChannel acqChannel)
        {
            // The drive is set to the start strength, followed by a 0.2 s pause that can be
            // cancelled.
            Controller.DriveAmplitude = strengthStart;
            if (cxEvent.WaitOne(TimeSpan.FromSeconds(0.2))) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }

            List<ChannelDefinition> drivesPerSweep = new List<ChannelDefinition>(DataChannels.SweepOutputChannels);
            ChannelDefinition sweepChannel = drivesPerSweep.Find(delegate (ChannelDefinition v) { return "TappingDriveAmp" == v.DataSignal; });
            // Start and end are multiplied by 100 for the TappingDriveAmp sweep channel. Example:
            // strengths 0.1 to 0.5 sweep from 10 to 50.
            return AcquireAmplitude(sweepChannel, sweepTime, acqPoints, strengthStart * 100.0, strengthEnd * 100.0, cxEvent, out acqChannel);
        }

        /// <summary>
        /// AcquireAmplitude
        /// </summary>
        private double[] AcquireAmplitude(
            ChannelDefinition sweepChannel,
            TimeSpan sweepTime,
            int acqPoints,
            double sweepStart,
            double sweepEnd,
            WaitHandle cxEvent,
            out DataChannel acqChannel)
        {
            if (cxEvent.WaitOne(0)) // user cancel
            {
                acqChannel = DataChannel.DisabledChannel;
                return null;
            }
            // The measured channel is looked up by the ACFeedbackInput name, ignoring case, and
            // handed back through acqChannel so callers can convert the results into its units.
            acqChannel = ConfigFileDataChannels.Config.GetChannel(this.ACFeedbackInput, StringComparison.InvariantCultureIgnoreCase);
            return this.rtDirector.Sweep.SweepAcquire(sweepChannel, sweepStart, sweepEnd, sweepTime, acqChannel, acqPoints, true, cxEvent, false);
        }

        private double PeakToPeak(double[] data)
        {
            // Finds max and min in a single pass. An empty array gives negative infinity minus
            // positive infinity, which is negative infinity.
            double max = double.NegativeInfinity;
            double min = double.PositiveInfinity;
            foreach (double x in data)
            {
                if (x > max) max = x;
                if (x < min) min = x;
            }
            return (max - min);
        }

        private double PeakValue(double[] data)
        {
            // An empty array returns negative infinity, which is below any MinACAmp floor.
            double max = double.NegativeInfinity;
            foreach (double x in data)
            {
                if (x > max) max = x;
            }
            return max;
        }

        /// <summary>
        /// Finds the largest value and its location on the X-axis.
        /// </summary>
        /// <returns>Location pair (of X-axis coordinate, Value)</returns>
        private Tuple<double, double> FindPeak(double[] yData, double xStart, double xEnd)
        {
            // Ties go to the first index, because only strictly greater values replace the current
            // maximum. The index is mapped linearly onto the range xStart to xEnd. Example: 101
            // points from 1000 to 2000 with the peak at index 40 gives 1400.
            double max = double.NegativeInfinity;
            int index = 0;
            for (int i = 0; i < yData.Length; ++i)
            {
                if (yData[i] > max)
                {
                    max = yData[i];
                    index = i;
                }
            }
            return new Tuple<double, double>((xStart + index * (xEnd - xStart) / (yData.Length - 1)), max);
        }

        /// <summary>
        /// FindPeakDerivative
        /// </summary>
        private double FindPeakDerivative(double[] yData, double xStart, double xEnd)
        {
            // Differentiate receives the absolute x step as the sample spacing, plus the first and
            // last samples as boundary values. The x position of the largest derivative value is
            // returned.
            double[] derivative = SignalProcessing.Differentiate(
                yData,
                Math.Abs((xEnd - xStart) / (yData.Length - 1)),
                yData[0],
                yData[yData.Length - 1]);
            return this.FindPeak(derivative, xStart, xEnd).Item1;
        }

        /// <summary>
        /// Finds where the data below the peak reaches the given percentage below the peak value.
        /// </summary>
        /// <returns>Location (of X-axis coordinate)</returns>
        private double FindDetuneFrequency(
            double offsetByPercent,
            double[] yData,
            double xStart,
            double xEnd)
        {
            // Finds the peak, then a target offsetByPercent below it; for example, 10 percent
            // below a peak of 2.0 gives 1.8.
            double max = double.NegativeInfinity;
            int index = 0;
            for (int i = 0; i < yData.Length; ++i)
            {
                if (yData[i] > max)
                {
                    max = yData[i];
                    index = i;
                }
            }
            double value = (double)(((1.00 - (offsetByPercent * 0.01)) * max));

            // binSearch searches indices 0 through the peak index, the side before the peak. If no
            // sample equals the target exactly, it returns the index where the target would be
            // inserted.
            int result = this.binSearch(yData, value, 0, index);
            return (double)(xStart + result * (xEnd - xStart) / (yData.Length - 1));
        }

        private double FindMinimalDriveAmplitudeForTargetAmplitude(
            double[] data,
            double xStart,
            double xEnd,
            double targetAmplitude,
            out bool isTargetWithInData)
        {
            // Search for the peak
            isTargetWithInData = false;
            // Returns the x of the sample just before the first sample that exceeds
            // targetAmplitude. The flag is set only when that earlier index is above 0, so a hit
            // at index 0 or 1 returns x at index 0 with the flag false. If no sample exceeds the
            // target, xEnd is returned with the flag false. Example: data 0.1, 0.3, 0.6 with
            // target 0.5 over 0 to 1 returns 0.5 with the flag true.
            for (int i = 0; i < data.Length; ++i)
            {
                if (data[i] > targetAmplitude)
                {
                    i = Math.Max(0, i - 1);
                    if (i > 0)
                    {
                        isTargetWithInData = true;
                    }
                    return (double)(xStart + i * (xEnd - xStart) / (data.Length - 1));
                }
            }

            return xEnd;
        }

        #region binSearch
        /// <summary>
        /// Binary search for a value within a monotonically increasing sequence
        /// </summary>
        /// <param name="data">sequence to be searched</param>
        /// <param name="key">value being searched for</param>
        /// <param name="imin">minimum index</param>
        /// <param name="imax">maximum index</param>
        private int binSearch(double[] data, double key, int imin, int imax)
        {
            // test if array is empty
            if (imax < imin)
                // set is empty, so return imin
                return imin;
            else
            {
                // calculate midpoint to cut set in half
                int imid = (imin + imax) / 2;

                // three-way comparison
                if (data[imid] > key)
                    // key is in lower subset
                    return binSearch(data, key, imin, imid - 1);
                else if (data[imid] < key)
                    // key is in upper subset
                    return binSearch(data, key, imid + 1, imax);
                else
                    // key has been found
                    return imid;
            }
        }
        #endregion binSearch

        #endregion Sweep Scanning

        #region Misc.

        /// <summary>
        /// Reads Controller.Amplitude back to back, with no delay, until integrationTime passes or
        /// cancel is signalled, then returns the mean. The number of samples depends on how fast
        /// the reads complete, and zero samples gives 0.0.
        /// </summary>
        private double SampleACAmplitude(TimeSpan integrationTime, WaitHandle cxEvent)
        {
            List<double> points = new List<double>();
            DateTime timestamp = DateTime.Now;
            while ((DateTime.Now - timestamp) < integrationTime && false == cxEvent.WaitOne(0))
            {
                points.Add(Controller.Amplitude);
            }
            double mean = 0.0;
            if (0 < points.Count)
            {
                foreach (double value in points)
                {
                    mean += value;
                }
                mean /= points.Count;
            }
            return mean;
        }

        /// <summary>
        /// Same scheme as SampleACAmplitude but for Controller.Phase, averaged with LINQ. Zero
        /// samples gives 0.0.
        /// </summary>
        public double SampleACPhase(TimeSpan integrationTime, WaitHandle cxEvent)
        {
            List<double> points = new List<double>();
            DateTime timestamp = DateTime.Now;
            while ((DateTime.Now - timestamp) < integrationTime && false == cxEvent.WaitOne(0))
            {
                points.Add(Controller.Phase);
            }
            return 0 < points.Count ? points.Average() : 0.0;
        }

        #endregion Misc.

        #region Piezo Management

        /// <summary>
        /// With AutoReset false, the handler fires once per Start, and StartPiezoSaverTimer has to
        /// be called again to re-arm it.
        /// </summary>
        private void InitPiezoSaverTimer()
        {
            this.piezoSaverTimer.Elapsed += new ElapsedEventHandler(piezoSaverTimer_Elapsed);
            this.piezoSaverTimer.AutoReset = false;
        }

        private void StartPiezoSaverTimer()
        {
            // Any pending countdown is stopped first, so every call restarts the full timeout. A
            // zero or negative RelaxTimeout leaves the timer stopped.
            StopPiezoSaverTimer();
            if (TimeSpan.Zero < ConfigFileIR6455.Config.ZPiezo.RelaxTimeout)
            {
                this.piezoSaverTimer.Interval = ConfigFileIR6455.Config.ZPiezo.RelaxTimeout.TotalMilliseconds;
                // The request-stop flag is set on every stop and cleared only here, just before
                // Start. System.Timers.Timer can still raise Elapsed shortly after Stop is called.
                this.piezoSaverTimer_requestStop = false;
                this.piezoSaverTimer.Start();
            }
        }

        private void StopPiezoSaverTimer()
        {
            this.piezoSaverTimer_requestStop = true;
            this.piezoSaverTimer.Stop();
        }

        #endregion Piezo Management

        #region Coordinate Conversion

        private double HeightToPiezoVoltage(double height)
        {
            // Converts a height in base units to piezo voltage through the inverse of the height
            // channel's scale and offset, then negates the result. PiezoVoltageToHeight applies
            // the forward mapping with the same negation.
            return -1
                * ConfigFileDataChannels
                    .Config
                    .GetChannel("height", StringComparison.InvariantCultureIgnoreCase)
                    .InverseScaleAndOffset(height, Prefix.Unit);
        }
        private double PiezoVoltageToHeight(double voltage)
        {
            return -1
                * ConfigFileDataChannels
                    .Config
                    .GetChannel("height", StringComparison.InvariantCultureIgnoreCase)
                    .ScaleAndOffset(voltage, Prefix.Unit);
        }

        #endregion Coordinate Conversion

        #region AutoSetpoint

        private void AutoSetpoint_Contact(
            double withdrawHeight,
            double engageForce)
        {
            // Retracts by withdrawHeight and disables feedback. It then sets the setpoint to the
            // deflection read while retracted plus engageForce; for example, deflection 0.2 with
            // engageForce 0.5 gives 0.7. Z feedback is resumed in finally whatever happens.
            this.SuspendZFeedbackAndRetractProbe(withdrawHeight);
            try
            {
                Controller.DisableFeedback();
                this.Setpoint = Controller.Deflection + engageForce;
                this.FeedbackSetpointUpdatedNotify();
            }
            finally
            {
                this.ResumeZFeedback();
            }
        }
        private void AutoSetpoint_AC(
            double withdrawHeight,
            double engageForce)
        {
            // The setpoint becomes the retracted AC amplitude multiplied by engageForce, so here
            // engageForce scales rather than offsets; for example, 2.0 with 0.8 gives 1.6. If the
            // amplitude's magnitude is below MinACAmp, the method returns without touching the
            // feedback input or setpoint, but finally still resumes feedback.
            this.SuspendZFeedbackAndRetractProbe(withdrawHeight);
            try
            {
                double acVoltage = Controller.Amplitude;
                if (Math.Abs(acVoltage) < Math.Abs(EngageSettings.MinACAmp))
                {
                    return;
                }
                Controller.DisableFeedback();
                Controller.FeedbackInput = this.ACFeedbackInput;
                this.Setpoint = acVoltage * engageForce;
                this.FeedbackSetpointUpdatedNotify();
            }
            finally
            {
                this.ResumeZFeedback();
            }
        }
        public void SuspendZFeedbackAndRetractProbe(double? retractHeight = null) // um(+up)
        {
            // Hold the Engage at the withdraw height.
            double withdrawHeight = retractHeight ?? EngageSettings.ForceResetWithdrawHeight;
            // The current piezo voltage is converted to a height, the retract distance is added,
            // and the sum is converted back to a voltage. Example: at height 3 with a retract of
            // 2, the piezo is driven to the voltage for height 5. The 100 ms sleep then runs
            // before returning.
            double heightPos = PiezoVoltageToHeight(Controller.Height);
            double heightVal = HeightToPiezoVoltage(heightPos + withdrawHeight);
            SetPiezoVoltage(heightVal);

            Thread.Sleep(100);
        }
        public void ResumeZFeedback()
        {
            // Pairs with SuspendZFeedbackAndRetractProbe. Both AutoSetpoint methods call it from a
            // finally block.
            DoUpdateZFeedback();
        }

        #endregion AutoSetpoint

        #region Persistence

        /// <summary>
        /// Writes existing waypoints to disk
        /// </summary>
        private void WriteWaypointsToStorage()
        {
            // Serializes the waypoint list to a new temp file on a thread-pool thread, records
            // that path in the registry, and deletes the file recorded before. With a null or
            // empty list, the registry value is removed instead.
            try
            {
                string storageFile = string.Empty;
                // The list reference is captured so the background write uses the list that was
                // current at call time, even if the field is reassigned. The list itself is not
                // duplicated, so changes made to it before the write runs are included.
                var localWaypointList = this.waypoints;

                if (waypoints != null && waypoints.Count > 0)
                {
                    // GetTempFileName creates an empty file with a unique name, so the path exists
                    // before the background write fills it.
                    storageFile = Path.GetTempFileName();

                    // If QueueUserWorkItem returns false, that is raised as a resource error.
                    // Errors inside the background write are shown to the user and never reach
                    // this method's caller.
                    if (!ThreadPool.QueueUserWorkItem(
                        delegate (object _)
                        {
                            try
                            {
                                using (
                                FileStream fileStream = new FileStream(storageFile,
                                                                        FileMode.Create,
                                                                        FileAccess.Write))
                                using (StreamWriter writer = new StreamWriter(fileStream, Encoding.Unicode))
                                {
                                    System.Xml.Serialization.XmlSerializer xmlSerializer
                                        = new System.Xml.Serialization.XmlSerializer(localWaypointList.GetType());
                                    xmlSerializer.Serialize(writer, localWaypointList);
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(ex, "Error storing waypoint data.");
                            }
                        }))
                        {
                            throw new Exception("Insufficient system resources.");
                        }
                }

                // The registry is updated right away, without waiting for the background write, so
                // the new path may be recorded while that file is still empty.
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Waypoints"))
                {
                    string previousStorageFile = Program.RegGet(regKey, "Storage", string.Empty);
                    // The previously recorded file is deleted. It is never the file just created,
                    // because each call gets a fresh temp name.
                    if (!string.IsNullOrWhiteSpace(previousStorageFile) && File.Exists(previousStorageFile))
                    {
                        File.Delete(previousStorageFile);
                    }

                    if (string.IsNullOrWhiteSpace(storageFile))
                    {
                        regKey.DeleteValue("Storage", false);
                    }
                    else
                    {
                        Program.RegSet(regKey, "Storage", storageFile);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error storing waypoint data.", ex);
            }
        }

        /// <summary>
        /// Loads waypoints from disk into Waypoints object
        /// </summary>
        private void LoadWaypointsFromStorage()
        {
            try
            {
                // Reads the path recorded by WriteWaypointsToStorage and deserializes a
                // List<Waypoint> from it. If there is no path or the file is missing, the
                // waypoints field is left unchanged.
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Waypoints"))
                {
                    string storageFile = Program.RegGet(regKey, "Storage", string.Empty);

                    if (!string.IsNullOrWhiteSpace(storageFile) && File.Exists(storageFile))
                    {
                        using (
                        FileStream fileStream = new FileStream(storageFile,
                                                            FileMode.Open,
                                                            FileAccess.Read))
                        {
                            System.Xml.Serialization.XmlSerializer xmlSerializer
                                = new System.Xml.Serialization.XmlSerializer(typeof(List<Waypoint>));
                            this.waypoints = (List<Waypoint>)xmlSerializer.Deserialize(fileStream);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, the waypoints are cleared through the Waypoints property, and
                // the error is wrapped and rethrown.
                this.Waypoints = null;
                throw new Exception("Error loading waypoint data.", ex);
            }
        }

        /// <summary>
        /// Deletes storage file, if exists.
        /// </summary>
        private void ClearWaypointStorage()
        {
            try
            {
                // Deletes the recorded file if it exists, then removes the registry value.
                // DeleteValue with false does not throw when the value is absent.
                using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Waypoints"))
                {
                    string storageFile = Program.RegGet(regKey, "Storage", string.Empty);

                    if (!string.IsNullOrWhiteSpace(storageFile) && File.Exists(storageFile))
                    {
                        File.Delete(storageFile);
                    }

                    regKey.DeleteValue("Storage", false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error storing waypoint data.", ex);
            }
        }

        #endregion Persistence

        #region Image Cacheing

        private void CacheCaptureImage(ControlPanelScanThumbnail input)
        {
            // Only respect images with a real DataSignal
            if (!input.IsDisabled)
            {
                // The lock guards cachedImageData against concurrent callers. The first capture
                // for a data signal is kept, later captures for that signal are ignored, and the
                // image corner location is taken at the moment of caching.
                lock (cachedImageLock)
                {
                    // only keep one image per type
                    if (!cachedImageData.ContainsKey(input.DataSignal))
                    {
                        cachedImageData[input.DataSignal] =
                            new AFMImageCache(input, GetAbsoluteAFMImageCornerLocation());
                    }
                }
            }
        }

        /// <summary>
        /// Checks to see if imaging settings are the same for the previous scan.  
        /// This is to try to avoid loading grossly dissimilar image files into the 
        /// thumbnail caching mechanism.
        /// </summary>
        /// <param name="map">Map to check</param>
        /// <param name="thumb">Settings to check against</param>
        /// <returns>TRUE when settings match previous scan</returns>
        private bool IsScanConfigEqual(Lorvovia.Plot.PlotObjectHeightMap map, ControlPanelScanThumbnail thumb)
        {
            // Matches only when point counts, pixel size, origin, rotation and data type all
            // agree. The thumbnail values are cast to float and compared exactly, with pixel size
            // computed as the span divided by points minus one. Example: XMin 0, XMax 10 and XRes
            // 11 give 1.0.
            if (map.Columns == thumb.XRes
                && map.Rows == thumb.YRes
                && map.ResolutionX == (float)(Math.Abs(thumb.XMax - thumb.XMin) / (thumb.XRes - 1))
                && map.ResolutionY == (float)(Math.Abs(thumb.YMax - thumb.YMin) / (thumb.YRes - 1))
                && map.PositionXUm == (float)thumb.XMin
                && map.PositionYUm == (float)thumb.YMin
                && map.Yaw == (float)thumb.ScanAngle
                && map.DataType == thumb.DataSignal)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
