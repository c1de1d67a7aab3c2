/*
 * Tunes the cantilever drive for tapping mode, runs sweeps and reduces their data, moves the Z
 * piezo, switches the AFM mode, binds meter slots to data sources, forwards drift correction and
 * moves stages for sample load and unload. The auto-tune narrows a frequency sweep in three passes
 * and picks a detuned frequency. It then sweeps drive strength twice to find the smallest strength
 * that reaches a target amplitude, and can also measure the AC phase. Several operations run
 * synchronously when no callback is given, or queue the same call on the thread pool and pass its
 * exception to the callback. Cancellation is a WaitHandle polled between hardware steps. Unloading
 * writes actuator positions to a cache that loading later reads and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aerotech.Common;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Exceptions;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.Ir6455Usb;
using AnalysisStudio.Sweep;
using Lorvovia.Plot;
using Lorvovia.Data;
using Lorvovia.Config;
using AnalysisStudio.Sensors;

namespace AnalysisStudio.AFM
{
    public partial class ManagerRealTimeAFM : ManagerRealTime
    {
        /// <summary>
        /// Builds tuning parameters from the calibration entry for the current AFMMode and runs the
        /// synchronous tune with phase measurement. It then copies the results back into the ref
        /// arguments. Returns false on cancellation or on any exception, which is shown in an error
        /// dialog. On false, driveFreq and driveStrength keep their input values and phaseOffset is
        /// 0.
        /// </summary>
        public bool AutoConfigureTappingLegacy(WaitHandle cxEvent, ref double driveFreq, ref double driveStrength, out double phaseOffset)
        {
            // The out parameter must be assigned before any return, including the exception path.
            phaseOffset = 0.0;

            try
            {
                CantileverTuneConfig tuningParams;
                {
                    // The calibration config holds one tune entry per AFM mode, indexed by the
                    // current mode.
                    Lorvovia.Config.CantileverTuneConfig config = ConfigFile<ConfigFileCalibration>.Config.CantileverTuneCoordinator[AFMMode];
                    double targetAmplitude = config.AutoTuneTargetAmplitude_V;
                    double autoTunePeakOffset = config.DriveModeSettings.AutoTuneFrequencyFine.PeakOffset_Percent;
                    double autoTuneCenter = config.DriveModeSettings.Frequency_Hz;
                    double autoTuneRange = config.DriveModeSettings.AutoTuneFrequencyCoarse.Range;
                    tuningParams = new CantileverTuneConfig()
                    {
                        TargetAmplitude = targetAmplitude,
                        PeakAmpOffset_percent = autoTunePeakOffset,
                        FreqWindowCenter = autoTuneCenter,
                        FreqWindowWidth = autoTuneRange
                    };
                }

                CantileverDriveConfig drive = new CantileverDriveConfig()
                {
                    Frequency = driveFreq,
                    Strength = driveStrength,
                    PhaseOffset = phaseOffset // Zero phase offset causes dual frequency excitation of the cantilever
                };

                // No callback is passed, so the tune runs on this thread and blocks until it
                // finishes or is cancelled.
                AutoConfigureTappingLegacy(tuningParams, ref drive, true, cxEvent);

                // A cancelled tune returns without writing drive, so this check separates a
                // cancelled tune from a finished one.
                if (cxEvent.WaitOne(0))
                {
                    return false;
                }

                driveFreq = drive.Frequency;
                driveStrength = drive.Strength;
                phaseOffset = drive.PhaseOffset;
                return true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Auto-Tune Error");
            }
            return false;
        }

        /// <summary>
        /// With no callback it runs synchronously and writes the results into drive only if every
        /// step finishes. With a callback it queues itself on the thread pool and returns at once,
        /// and the results reach the caller only through the callback's first argument.
        /// Cancellation at any stage returns without touching drive.
        /// </summary>
        public void AutoConfigureTappingLegacy(CantileverTuneConfig config, ref CantileverDriveConfig drive, bool zeroPhase, WaitHandle cxEvent, Action<CantileverDriveConfig, Exception> completeCallback = null)
        {
            if (completeCallback == null)
            {
                // Checked before any hardware is touched, so a tune cancelled before it starts
                // changes nothing.
                if (cxEvent.WaitOne(0))
                {
                    return;
                }

                var controller = (Controller as HardwareInterfaceAFM6455);
                // Needs an IR6455 controller of type HardwareInterfaceAFM6455 and a sweep object
                // on rtDirector; otherwise it throws before any setting is changed.
                if (controller == null || rtDirector == null || rtDirector.Sweep == null || ConfigFile<ConfigFileHardware>.Config.Controller != ControllerConfig.IR6455 || !(Controller is HardwareInterfaceAFM6455))
                {
                    throw new Exception("Hardware does not support auto-tapping-configuration.");
                }

                double driveFreq = drive.Frequency;
                double driveStrength = drive.Strength;
                double phaseOffset = drive.PhaseOffset;
                double targetVoltage = config.TargetAmplitude;
                double offsetPercent = config.PeakAmpOffset_percent;
                double autoTuneCenter = config.FreqWindowCenter;
                double autoTuneRange = config.FreqWindowWidth;


                // The caller's starting frequency and strength are applied before the sweeps, so
                // the first frequency sweeps run at that strength.
                Controller.DriveFrequency = driveFreq;
                Controller.DriveAmplitude = driveStrength;
                controller.ConfigureController();
                controller.DriveACEnabled = true;



                // The window is centred on the configured frequency, and its lower edge is never
                // below 5000. Example: center 300000 and range 200000 give 200000..400000; center
                // 50000 and the same range give 5000..150000. Abs makes a negative range act like
                // a positive one.
                double rad_min = System.Math.Max(5000.0, autoTuneCenter - 0.5 * System.Math.Abs(autoTuneRange));
                double rad_max = autoTuneCenter + 0.5 * System.Math.Abs(autoTuneRange);
                // Example: center 10000 and range 0 give equal bounds and throw here, as does any
                // center low enough that the upper bound is at or below 5000.
                if (rad_max <= rad_min)
                {
                    throw new Exception("No frequency range specified.");
                }

                // Keeps every narrowed window inside the first-pass window.
                var ClipRad = new Func<double, double>((double a) => { return System.Math.Max(rad_min, System.Math.Min(rad_max, a)); });


                double rad_min_win = rad_min;
                double rad_max_win = rad_max;
                double[] ampOfFreqSweepData;
                DataChannel freqChannel;

                //=================================================================================

                // FIRST PASS
                const int WIDTH1 = 1024;
                // First pass: 1024 points over the whole window with a 0.1 s duration. FindPeak
                // maps the peak back to a frequency using the window bounds, and Item1 is taken as
                // that frequency.
                ampOfFreqSweepData = AcquireAmplitudeVsFreqNoClip(TimeSpan.FromSeconds(0.1), WIDTH1, rad_min_win, rad_max_win, cxEvent, out freqChannel);
                if (cxEvent.WaitOne(0)) { return; }
                driveFreq = FindPeak(ampOfFreqSweepData, rad_min_win, rad_max_win).Item1;

                // SECOND PASS
                rad_min_win = ClipRad(driveFreq - 50000.0);
                // Second pass: ±50000 around the first peak, clipped. A peak at 320000 inside
                // 200000..400000 gives 270000..370000; a peak at 380000 gives 330000..400000,
                // which is one-sided and narrower. Duration doubles to 0.2 s.
                rad_max_win = ClipRad(driveFreq + 50000.0);
                ampOfFreqSweepData = AcquireAmplitudeVsFreqNoClip(TimeSpan.FromSeconds(0.2), WIDTH1, rad_min_win, rad_max_win, cxEvent, out freqChannel);
                if (cxEvent.WaitOne(0)) { return; }
                driveFreq = FindPeak(ampOfFreqSweepData, rad_min_win, rad_max_win).Item1;

                // THIRD PASS
                rad_min_win = ClipRad(driveFreq - 4000.0);
                rad_max_win = ClipRad(driveFreq + 1000.0); // Use asymmetric range to the peak is unlikely to be under the actuator hockey stick
                // Third pass at 0.5 s. A peak at 320000 gives 316000..321000. This sweep's result
                // goes to FindDetuneFrequency with offsetPercent, so the chosen frequency is the
                // detuned one, not the peak itself.
                ampOfFreqSweepData = AcquireAmplitudeVsFreqNoClip(TimeSpan.FromSeconds(0.5), WIDTH1, rad_min_win, rad_max_win, cxEvent, out freqChannel);
                if (cxEvent.WaitOne(0)) { return; }
                driveFreq = FindDetuneFrequency(offsetPercent, ampOfFreqSweepData, rad_min_win, rad_max_win);
                // The frequency is applied before the strength sweeps, so their amplitudes are
                // measured at the operating frequency.
                Controller.DriveFrequency = driveFreq;


                //=================================================================================

                const int WIDTH2 = 512;
                const int WIDTH3 = 100;
                // The window variables are reused for drive strength, which spans 0..1, the same
                // range the strength is clamped to elsewhere in this class.
                rad_min_win = 0;
                rad_max_win = 1;
                // Coarse strength sweep: 512 points over the full 0..1 range.
                ampOfFreqSweepData = AcquireAmplitudeVsDriveStrength(TimeSpan.FromSeconds(0.2), WIDTH2, rad_min_win, rad_max_win, cxEvent, out DataChannel straChannel);
                if (cxEvent.WaitOne(0)) { return; }
                // Drive amplitude is left at 0 after the coarse sweep; only the phase step below
                // reapplies the tuned strength.
                Controller.DriveAmplitude = 0;
                // The target voltage is rescaled with the strength channel's prefix so it is on
                // the same scale as the sweep data.
                driveStrength = FindMinimalDriveAmplitudeForTargetAmplitude(ampOfFreqSweepData, rad_min_win, rad_max_win, DataValue.Convert(targetVoltage, straChannel.Prefix, Prefix.m), out var _);
                // Fine window of ±0.1 around the coarse result, clamped to 0..1. For example, 0.05
                // gives 0..0.15 and 0.95 gives 0.85..1. It is swept with 100 points.
                rad_min_win = System.Math.Max(0, driveStrength - 0.1);
                rad_max_win = System.Math.Min(1, driveStrength + 0.1);
                ampOfFreqSweepData = AcquireAmplitudeVsDriveStrength(TimeSpan.FromSeconds(0.5), WIDTH3, rad_min_win, rad_max_win, cxEvent, out straChannel);
                if (cxEvent.WaitOne(0)) { return; }
                driveStrength = FindMinimalDriveAmplitudeForTargetAmplitude(ampOfFreqSweepData, rad_min_win, rad_max_win, DataValue.Convert(targetVoltage, straChannel.Prefix, Prefix.m), out var _);

                //=================================================================================
                if (zeroPhase)
                {
                    // The offset is zeroed and the final strength and frequency applied, so the
                    // sampled phase is the raw phase at the operating point.
                    Controller.ACPhaseOffset = 0;
                    Controller.DriveAmplitude = driveStrength;
                    Controller.DriveFrequency = driveFreq;

                    double currentPhaseOffset = SampleACPhase(TimeSpan.FromSeconds(0.3), cxEvent);
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    // The stored offset is the negated measured phase: a measured 25 gives -25.
                    // When zeroPhase is false the caller's offset passes through unchanged.
                    phaseOffset = -currentPhaseOffset;
                }

                // Reached only when no cancellation occurred, so drive is written all at once or
                // not at all.
                drive.Frequency = driveFreq;
                drive.Strength = driveStrength;
                drive.PhaseOffset = phaseOffset;
            } // if (completeCallback == null)
            else
            {
                // A lambda cannot capture a ref parameter, so the worker tunes a local copy and
                // hands it to the callback.
                var driveCallback = drive;
                // QueueUserWorkItem returning false means the work was not queued, and the
                // callback will not be called.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        AutoConfigureTappingLegacy(config, ref driveCallback, zeroPhase, cxEvent);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        // Called whether the tune finishes, is cancelled or throws. On cancel, ex
                        // is null and driveCallback holds the values it had when queued.
                        completeCallback(driveCallback, ex);
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            } // if (completeCallback != null)
        }

        /// <summary>
        /// Runs one sweep and keeps only the packets of the first acquisition channel, concatenated
        /// in arrival order. Every packet, for any channel, goes to the optional plot callback.
        /// AcqChannels must have at least one entry. Cancellation is checked through
        /// CancelException.CheckForCancel after the sweep and before the data is returned.
        /// </summary>
        public double[] SweepAndRetainData(AnalysisStudio.Sweep.SweepParameters sweepParams, WaitHandle cxEvent, Action<uint, DataChannel, double[]> rxDataPacketCallback_PlotData)
        {
            var channelOfInterest = sweepParams.AcqChannels[0];
            var acqData = new List<double>();
            var rxDataPacket = new Action<uint, DataChannel, double[]>((line, ch, data) =>
            {
                // Channels are matched with ==, so packets for other channels are only plotted.
                if (ch == channelOfInterest)
                {
                    acqData.AddRange(data);
                }
                if (rxDataPacketCallback_PlotData != null)
                {
                    rxDataPacketCallback_PlotData(line, ch, data);
                }
            });
            rtDirector.Sweep.SweepAcquire(
                sweepParams.SweepChannel,
                sweepParams.Start,
                sweepParams.End,
                sweepParams.Duration,
                sweepParams.AcqChannels,
                sweepParams.Resolution,
                true,
                cxEvent,
                rxDataPacket,
                false);
            CancelException.CheckForCancel(cxEvent);
            return acqData.ToArray();
        }

        /// <summary>
        /// FindPeak gets the sweep bounds so it can map the peak's position to a sweep value. Item1
        /// is that position and Item2 is the amplitude, matching how
        /// SweepAdjustStrengthUntilPeakValueWithinLimits reads it.
        /// </summary>
        public Tuple<double, double> SweepAndFindPeak(AnalysisStudio.Sweep.SweepParameters sweepParams, WaitHandle cxEvent, Action<uint, DataChannel, double[]> rxDataPacketCallback_PlotData)
        {
            double[] sweepData = SweepAndRetainData(sweepParams, cxEvent, rxDataPacketCallback_PlotData);
            return FindPeak(sweepData, sweepParams.Start, sweepParams.End);
        }

        /// <summary>
        /// Repeats up to maxIterations sweeps until FindMinimalDriveAmplitudeForTargetAmplitude
        /// reports success. After a failed sweep the window moves up by sweepRange if the first
        /// sample is below the threshold, or down if it is above, clamped to 0..100. Example:
        /// window 0..20 with range 20 moves to 20..40; a window that would reach 90..110 becomes
        /// 80..100. The last computed value is returned even without success, and it is 0.0 if
        /// maxIterations is 0.
        /// </summary>
        public double SweepAndFindLastValueBelowThreshold(AnalysisStudio.Sweep.SweepParameters sweepParams, double threshold, WaitHandle cxEvent, int maxIterations, double sweepRange, Action<uint, DataChannel, double[]> rxDataPacketCallback_PlotData = null)
        {
            bool success;
            double peakAmp = 0.0;

            for (int iteration = 0; iteration < maxIterations; ++iteration)
            {
                var sweepData = SweepAndRetainData(sweepParams, cxEvent, rxDataPacketCallback_PlotData);
                peakAmp = FindMinimalDriveAmplitudeForTargetAmplitude(sweepData, sweepParams.Start, sweepParams.End, threshold, out success);
                // Empty data ends the loop, since the checks below index sweepData[0].
                if (success || !sweepData.Any())
                {
                    break;
                }
                // A first sample exactly equal to the threshold moves nothing, so the same window
                // is swept again.
                if (sweepData[0] < threshold)
                {
                    sweepParams.Start = sweepParams.Start + sweepRange;
                    sweepParams.End = sweepParams.End + sweepRange;
                    
                    if(sweepParams.End > 100)
                    {
                        sweepParams.End = 100;
                        sweepParams.Start = 100 - sweepRange;
                    }
                }
                else if (sweepData[0] > threshold)
                {
                    sweepParams.End = sweepParams.End - sweepRange;
                    sweepParams.Start = sweepParams.Start - sweepRange;

                    if (sweepParams.Start < 0)
                    {
                        sweepParams.Start = 0;
                        sweepParams.End = sweepRange;
                    }
                }
            }
            return peakAmp;
        }

        /// <summary>
        /// A single sweep whose data goes to FindDetuneFrequency, with the sweep's start and end as
        /// the bounds.
        /// </summary>
        public double SweepAndDetunePeak(AnalysisStudio.Sweep.SweepParameters sweepParams, WaitHandle cxEvent, double offsetFraction, Action<uint, DataChannel, double[]> rxDataPacketCallback_PlotData)
        {
            var sweepData = SweepAndRetainData(sweepParams, cxEvent, rxDataPacketCallback_PlotData);
            return FindDetuneFrequency(offsetFraction, sweepData, sweepParams.Start, sweepParams.End);
        }

        /// <summary>
        /// Repeats sweep-and-peak up to steps times, adjusting the drive strength until the peak
        /// amplitude lies within the limits. Too high halves the strength and too low adds 0.1,
        /// clamped to 0..1. Example: 0.8 goes to 0.4 then 0.2; 0.95 too low goes to 1. Only the
        /// first sweep is plotted. If the last measurement is still outside the limits it throws;
        /// otherwise it returns the peak frequency. With steps 0 the amplitude stays 0 and is
        /// judged against the limits as is.
        /// </summary>
        public double SweepAdjustStrengthUntilPeakValueWithinLimits(AnalysisStudio.Sweep.SweepParameters sweepParams, DataChannel acqDataChannel, WaitHandle cxEvent, double amplitudeMax_V, double amplitudeMin_V, int steps, Action<uint, DataChannel, double[]> rxDataPacketCallback = null)
        {
            double driveStrength = Controller.DriveAmplitude;
            Tuple<double, double> peak = new Tuple<double, double>(0, 0); // (frequency:Hz, amplitude:Volts)
            double ampVolts = 0;

            for (int iteration = 0; iteration < steps; ++iteration)
            {
                peak = SweepAndFindPeak(sweepParams, cxEvent, iteration == 0 ? rxDataPacketCallback : null);
                ampVolts = Lorvovia.Metric.DataValue.Convert(peak.Item2, Prefix.m, acqDataChannel.Prefix);
                if (ampVolts > amplitudeMax_V)
                {
                    driveStrength = driveStrength * 0.5;
                }
                else if (ampVolts < amplitudeMin_V)
                {
                    driveStrength = driveStrength + 0.1;
                }
                else
                {
                    break;
                }

                // A strength changed on the final iteration is applied but never measured; the
                // checks after the loop use the last measured amplitude.
                driveStrength = Math.Min(1, Math.Max(0, driveStrength));
                Controller.DriveAmplitude = driveStrength;
                CancelException.CheckForCancel(cxEvent);
            }
            if (ampVolts > amplitudeMax_V)
            {
                throw new Exception("Amplitude too high");
            }
            if (ampVolts < amplitudeMin_V)
            {
                throw new Exception("Amplitude too low");
            }
            return peak.Item1;
        }

        /// <summary>
        /// Tapping mode uses the AC setpoint and contact mode uses the delta setpoint, both with
        /// the configured withdraw height. The scan is synchronized afterwards in both cases.
        /// </summary>
        public void AutoSetpoint()
        {
            if (IsTappingMode)
            {
                AutoSetpoint_AC(EngageSettings.ForceResetWithdrawHeight, EngageSettings.ACSetpoint);
            }
            else
            {
                AutoSetpoint_Contact(EngageSettings.ForceResetWithdrawHeight, EngageSettings.DeltaSetpoint);
            }
            ScanSynchronize();
        }

        public void RelaxPiezo()
        {
            // Does nothing without a Z piezo.
            if (!Hardware.HasZPiezo)
            {
                return;
            }
            // The saver timer is stopped and the feedback settings saved before the loop is
            // reconfigured. Feedback is disabled while the setpoint, gains and input change, then
            // enabled last, so the loop holds height at the relax voltage with integral gain only.
            StopPiezoSaverTimer();
            SaveFeedbackConfig();
            Controller.DisableFeedback();
            Controller.Setpoint = ConfigFileIR6455.Config.ZPiezo.RelaxVoltage;
            Controller.IGain = 0.1;
            Controller.PGain = 0;
            Controller.FeedbackInput = "height";
            Controller.EnableFeedback();
        }

        public void WithdrawPiezo()
        {
            // -10 is the lower limit that SetPiezoVoltage clamps to.
            SetPiezoVoltage(-10);
        }

        public void ZeroPiezo()
        {
            // The saver timer is restarted only after the move; RelaxPiezo stops it.
            SetPiezoVoltage(StageConfig.Piezo.ZeroVoltage);
            StartPiezoSaverTimer();
        }

        /// <summary>
        /// Clamps the request to -10..10, so 12 becomes 10. An IR6455 controller sets the voltage
        /// directly. Other controllers drive it by closing the feedback loop on the height input
        /// with the voltage as setpoint. Either way it waits for the height reading to come within
        /// 0.010 of the target and disables feedback afterwards. It returns without error even if
        /// the target is not reached.
        /// </summary>
        public void SetPiezoVoltage(double dVoltage)
        {
            if (!Hardware.HasZPiezo)
            {
                return;
            }

            dVoltage = Math.Min(10, Math.Max(-10, dVoltage));

            if (Controller is HardwareInterfaceAFM6455)
            {
                ((HardwareInterfaceAFM6455)Controller).SetZPiezoVoltage(dVoltage, 0.010 /* 10ms */);
            }
            else
            {
                // Feedback is disabled before its input, limits, gains and setpoint are changed,
                // and enabled only once all are set.
                SaveFeedbackConfig();
                Controller.DisableFeedback();
                Controller.FeedbackInput = "height";
                Controller.FeedbackLimitMin = -10;
                Controller.FeedbackLimitMax = 10;
                Controller.IGain = 10;
                Controller.PGain = 1;
                Controller.Setpoint = dVoltage;
                Controller.EnableFeedback();
            }

            int count = 10;
            // The post-decrement allows at most 10 checks, about 100 ms of waiting in 10 ms steps.
            while ((count-- > 0) && (0.010 < System.Math.Abs(dVoltage - Controller.Height)))
            {
                Thread.Sleep(10);
            }
            Thread.Sleep(50);
            // Runs for both controller types, so feedback is always off when this method returns
            // normally.
            Controller.DisableFeedback();
        }

        /// <summary>
        /// Sweeps height to volts over period and stops early when the feedback input crosses a
        /// trigger level. That level is |threshold| times the input's current value: a sample of
        /// 2.0 with threshold 0.8 gives 1.6. Amplitude-type inputs trigger on negative polarity and
        /// the rest on positive. The sweep state is polled every 50 ms until it completes or
        /// triggers, or throws on an error or stop state, or times out at period plus 3 s.
        /// </summary>
        public void SetZPiezoTriggered(double volts, TimeSpan period, double threshold)
        {
            if (Controller is HardwareInterfaceAFM6455)
            {
                var fic = FeedbackInputChannel;

                double sample = Controller.SampleChannel(fic.DataSignal);
                double trigger = System.Math.Abs(threshold) * sample;
                // Lower-casing makes the signal-name match case-insensitive.
                TriggerPolarity polarity = (fic.DataSignal.ToLower().Contains("amplitude") || fic.DataSignal.ToLower().Contains("ampinst")) ? TriggerPolarity.Neg : TriggerPolarity.Pos;

                IR6455.sweepSetTrigger(SweepTrigger.ImmediateTrigger, SweepTriggerMode.AfterDelay, polarity, fic.DataSignal, trigger);
                // The sweep starts from the current height sample and runs at the fast-engage
                // sample rate from the engage config.
                IR6455.sweepSetup("height", ConfigFile<ConfigFileEngage>.Config.FastEngageSampleRate, IR6455.SampleChannel("height"), volts, period.TotalSeconds, false, 0);
                IR6455.sweepStart(1);
                var timeout = DateTime.Now + period + TimeSpan.FromSeconds(3);
                while (DateTime.Now < timeout)
                {
                    switch ((Sweep.SweepState)IR6455.sweepGetState())
                    {
                        case Sweep.SweepState.COMPLETE:
                        case Sweep.SweepState.TRIGGERED:
                            return;
                        case Sweep.SweepState.ERROR:
                        case Sweep.SweepState.STOPPED:
                        case Sweep.SweepState.SUSPENDED:
                            throw new Exception("Error moving Z-Piezo.");
                    }
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(50));
                }
                throw new TimeoutException();
            }
            else
            {
                throw new Exception("Hardware does not support triggered Z-Piezo moves.");
            }
        }

        /// <summary>
        /// The micrometre value is converted and mapped to a voltage. It goes through
        /// SetPiezoVoltage, so it is clamped, and nothing happens without a Z piezo.
        /// </summary>
        public void SetZPiezoHeightUm(double heightUm)
        {
            double height = DataValue.Convert(heightUm, Prefix.m, Prefix.my);

            SetPiezoVoltage(HeightToPiezoVoltage(height));
        }

        public void StepZPiezoHeightUm(double stepSizeUm)
        {
            // The step is taken from the measured height, read back from the controller's voltage,
            // not from the last commanded height.
            double height = DataValue.Convert(PiezoVoltageToHeight(Controller.Height), Prefix.my, Prefix.m);
            height = height + stepSizeUm;
            SetZPiezoHeightUm(height);
        }

        public bool IsHotSwapEnabled
        {
            get
            {
                return ConfigFile<ConfigFileEngage>.Config.HotSwapEnabled;
            }
        }

        public bool IsHotSwapRequired
        {
            get
            {
                // A hot swap is needed only when it is enabled and the current mode is not in the
                // exempt list.
                return IsHotSwapEnabled && !HotSwapExemptModes.Contains(AFMMode);
            }
        }

        /// <summary>
        /// Set by CoerceAFMMode: true after a coerced switch, false when hot swap is disabled.
        /// </summary>
        public bool IsAFMModeCoerced { get; set; }

        public AFMMode RootAFMMode { get; set; }

        public IEnumerable<AFMMode> HotSwapExemptModes
        {
            get
            {
                return CoordinatorAFMMode.HotSwapExemptModes;
            }
        }

        /// <summary>
        /// Does nothing and clears the flag when hot swap is disabled. Requesting the current mode
        /// leaves the flag as it is. The flag is set only after SetAFMMode returns, so a failed
        /// switch does not mark the mode as coerced.
        /// </summary>
        public void CoerceAFMMode(AFMMode mode)
        {
            if (!IsHotSwapEnabled)
            {
                IsAFMModeCoerced = false;
                return;
            }
            if (mode == AFMMode)
            {
                return;
            }
            SetAFMMode(mode);
            IsAFMModeCoerced = true;
        }

        /// <summary>
        /// The mode is changed by assigning it to the scan control panel. force reapplies even the
        /// current mode. Without a panel, a forced call returns quietly and an unforced one throws.
        /// </summary>
        public void SetAFMMode(AFMMode mode, bool force = false)
        {
            if( (mode == AFMMode) && !force)
            {
                return;
            }
            ControlPanelScan controlPanel = Program.TheMainForm.GetAFMScanControls();
            if (null == controlPanel && force) return; // nanoTA and Vesta have no scan panel: nothing to set at initialization
            if (null == controlPanel)
            {
                throw new Exception("AFM mode 'hot-swap' failure.");
            }
            controlPanel.Mode = mode;
        }

        /// <summary>
        /// Binds meter slot index to a data source and copies its metric, prefix, significant
        /// digits and colour into the slot's display state. The old occupant is disposed unless it
        /// is an AnalogInput. Labels map to configured data channels; disabled channels leave the
        /// slot empty and black. A source of any other type leaves the slot empty without error.
        /// Any failure clears the slot, sets it black and rethrows. An index outside the array
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetMeterChannel(int index, object dataSource)
        {
            if (index >= 0 && index < m_meterChannels.Length)
            {
                try
                {
                    IDisposable disposable = m_meterChannels[index] as IDisposable;
                    // The slot is cleared before the new source is resolved, so an early return or
                    // exception never leaves the old, disposed object in place.
                    m_meterChannels[index] = null;
                    if (disposable != null && !(disposable is AnalogInput))
                    {
                        disposable.Dispose();
                    }

                    if (dataSource is AFMMeterChannelLabel)
                    {
                        string dataType = (dataSource as AFMMeterChannelLabel).DataType;

                        var dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataType, StringComparison.InvariantCultureIgnoreCase);
                        // A channel counts as disabled when it is missing, is the disabled
                        // channel, or shares its data-signal name.
                        if (dataChannel == null || dataChannel == DataChannel.DisabledChannel || dataType == DataChannel.DisabledChannel.DataSignal || dataChannel.DataSignal == DataChannel.DisabledChannel.DataSignal)
                        {
                            m_meterChannels[index] = null;
                            m_meterColors[index] = System.Drawing.Color.Black;
                            return;
                        }
                        m_meterChannels[index] = dataChannel.CreateChannel();

                        // ZI and compound channels are subscribed when created.
                        var zix = m_meterChannels[index] as ZIChannel;
                        if (zix != null)
                        {
                            zix.Subscribe();
                        }
                        var comp = m_meterChannels[index] as CompoundChannel;
                        if (comp != null)
                        {
                            comp.Subscribe();
                        }

                        m_meterData[index].Metric = dataChannel.Metric;
                        m_meterData[index].Prefix = dataChannel.Prefix;
                        m_meterData[index].SignificantDigits = dataChannel.DisplaySigDigits;
                        // If reading LineColor throws, the slot falls back to black instead of
                        // failing the whole binding.
                        try
                        {
                            m_meterColors[index] = dataChannel.LineColor;
                        }
                        catch
                        {
                            m_meterColors[index] = System.Drawing.Color.Black;
                        }
                    }
                    else if( dataSource is AnalogInputConfig )
                    {
                        var aInput = AnalogInput.GetInput(dataSource as AnalogInputConfig);
                        // An analog input that is missing or not initialized throws, and the outer
                        // handler then clears the slot.
                        if( null == aInput || !aInput.IsInitialized )
                        {
                            throw new Exception(string.Format("The analog input channel '{0}' is not initialized.", (dataSource as AnalogInputConfig).ToString()));
                        }
                        m_meterChannels[index] = aInput;

                        m_meterData[index].Metric = aInput.Metric;
                        m_meterData[index].Prefix = aInput.Prefix;
                        m_meterData[index].SignificantDigits = aInput.SignificantDigits;
                        m_meterColors[index] = aInput.Color;
                    }
                    else if (dataSource is SensorConfig)
                    {
                        // dataSource is typed as object, so == here compares references: only the
                        // same config instance matches.
                        var sensor = rtDirector.Hardware.Sensors.FirstOrDefault(item => item.Configuration == dataSource);
                        if (null == sensor)
                        {
                            throw new Exception(string.Format("The sensor '{0}' was not found.", (dataSource as SensorConfig).ToString()));
                        }
                        m_meterChannels[index] = sensor;

                        m_meterData[index].Metric = sensor.Metric;
                        m_meterData[index].Prefix = sensor.Prefix;
                        m_meterData[index].SignificantDigits = sensor.SigFigs;
                        m_meterColors[index] = sensor.Color;
                    }
                    else if (dataSource is IMeterable)
                    {
                        var meterable = dataSource as IMeterable;
                        m_meterChannels[index] = dataSource;
                        meterable.SetMeterParameters(m_meterData[index]);
                        m_meterColors[index] = meterable.Color;
                    }
                }
                catch (Exception ex)
                {
                    m_meterChannels[index] = null;
                    m_meterColors[index] = System.Drawing.Color.Black;
                    throw ex;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Dispatches on the runtime type, and the first matching check wins. DataChannel,
        /// ZIChannel and CompoundChannel go to typed overloads. Raw AnalogInput and ISensor
        /// readings are rescaled from their prefix to Prefix.m, and IMeterable sources sample
        /// themselves. Every failure, including an unknown type, is wrapped in one exception with
        /// the cause as its inner exception.
        /// </summary>
        public double SampleChannel(object channel)
        {
            try
            {
                if (channel is DataChannel)
                {
                    return SampleChannel(channel as DataChannel);
                }
                if (channel is ZIChannel)
                {
                    return SampleChannel(channel as ZIChannel);
                }
                if (channel is CompoundChannel)
                {
                    return SampleChannel(channel as CompoundChannel);
                }
                if (channel is AnalogInput)
                {
                    var input = channel as AnalogInput;
                    return DataValue.Convert(input.Read(), Prefix.m, input.Prefix);
                }
                if (channel is ISensor)
                {
                    var sensor = channel as ISensor;
                    double value = sensor.Value();
                    return DataValue.Convert(value, Prefix.m, sensor.Prefix);
                }
                if (channel is AnalysisStudio.IMeterable)
                {
                    return (channel as AnalysisStudio.IMeterable).Sample();
                }
                throw new ArgumentException("Object is not a known data source.");
            }
            catch (Exception ex)
            {
                throw new Exception("'SampleChannel' error.", ex);
            }
        }

        /// <summary>
        /// Specify the drift correction to use for AFM
        /// </summary>
        /// <param name="xVelocity">X Velocity in NM/s</param>
        /// <param name="yVelocity">Y Velocity in NM/s</param>
        public void SetDriftCorrectionVector(double xVelocity, double yVelocity)
        {
            // The velocities are cached in this object, then sent to the controller, then
            // announced to listeners.
            m_DriftVelocityX = xVelocity;
            m_DriftVelocityY = yVelocity;

            Controller.SetDriftCorrectionVector(xVelocity, yVelocity);

            this.DriftCorrectionVectorChangedNotify(xVelocity, yVelocity);
        }

        /// <summary>
        /// Get the current position for Drift Correction in M
        /// </summary>
        /// <param name="xPos">X Position</param>
        /// <param name="yPos">Y Position</param>
        public void GetDriftPosition(ref double xPos, ref double yPos)
        {
            // Both values are written by the controller; their incoming values are passed through
            // as given.
            Controller.GetDriftPosition(ref xPos, ref yPos);
        }

        public void SetDriftPosition(double xPos, double yPos)
        {
            // The controller is updated first, so the cached position changes only if that call
            // returns.
            Controller.SetDriftPosition(xPos, yPos);

            m_driftPosition.X = xPos;
            m_driftPosition.Y = yPos;
        }

        /// <summary>
        /// Lists the stage motors that can be controlled, in a fixed order. There are none without
        /// a stage config. Sample X/Y/Z are added only with a Stage, tip X/Y only with a HeadStage,
        /// and optical focus whenever the config exists.
        /// </summary>
        public AnalysisStudio.Actuators.IActuator[] GetActuators()
        {
            var actuators = new List<AnalysisStudio.Actuators.IActuator>();
            if (m_stageConfig != null && Stage != null)
            {
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Sample X-Axis", m_stageConfig.X, Stage.AxisX));
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Sample Y-Axis", m_stageConfig.Y, Stage.AxisY));
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Sample Z-Axis", m_stageConfig.Z, Stage.AxisZ));
            }
            if (m_stageConfig != null && HeadStage != null)
            {
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Tip X-Axis", m_stageConfig.HeadX, HeadStage.AxisX));
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Tip Y-Axis", m_stageConfig.HeadY, HeadStage.AxisY));
            }
            if (m_stageConfig != null)
            {
                actuators.Add(new AnalysisStudio.Actuators.StageMotor("Optical Focus", m_stageConfig.OpticalFocus, OpticalFocus));
            }
            return actuators.ToArray();
        }

        /// <summary>
        /// Records the current load/unload actuator positions in the cache before moving to the
        /// unload position, so LoadSample can return to them. Errors are wrapped. With a callback,
        /// the same work runs on the thread pool, and an exception from the callback itself is
        /// shown as an error dialog.
        /// </summary>
        public void UnloadSample(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if(callback == null)
            {
                try
                {
                    var positionCache = GetLoadUnloadActuatorPositions();
                    WriteLoadUnloadPosCache(positionCache);

                    var position = GetUnloadPosition();

                    MoveLoadUnloadActuatorsToPosition(position, cxEvent);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error unloading sample.", ex);
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        UnloadSample(cxEvent, null);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        try
                        {
                            callback(ex);
                        }
                        catch (Exception eFinal)
                        {
                            Program.ShowErrorMessage(eFinal, "UnloadSample Notify Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// True only when the cache reads back non-null with at least one entry; read failures are
        /// rewrapped.
        /// </summary>
        public bool IsLoadSampleCacheAvailable()
        {
            try
            {
                var positionCache = ReadLoadUnloadPosCache();
                return (positionCache != null) && (positionCache.Any());
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to detect whether sample load position cache is present.", ex);
            }
        }

        /// <summary>
        /// Returns the actuators to the positions cached by UnloadSample. A missing or empty cache
        /// returns without moving. The cache is cleared before the move, so a failed or cancelled
        /// move leaves nothing to replay. Unless restoreSampleZ is true, SampleZ is set to null
        /// before the positions go to the move.
        /// </summary>
        public void LoadSample(WaitHandle cxEvent, Action<Exception> callback = null, bool restoreSampleZ = false)
        {
            if (callback == null)
            {
                try
                {
                    var positionCache = ReadLoadUnloadPosCache();
                    if (null == positionCache || positionCache.IsEmpty)
                    {
                        return;
                    }

                    ClearLoadUnloadPosCache();

                    if(!restoreSampleZ)
                    {
                        positionCache.SampleZ = null;
                    }
                    MoveLoadUnloadActuatorsToPosition(positionCache, cxEvent);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error loading sample.", ex);
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        LoadSample(cxEvent, null, restoreSampleZ);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        try
                        {
                            callback(ex);
                        }
                        catch (Exception eFinal)
                        {
                            Program.ShowErrorMessage(eFinal, "LoadSample Notify Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// There is no default for callback, so callers pass null for the synchronous form. It
        /// turns off focus synchronization and raises the sample Z at maximum speed by the
        /// configured withdraw height, given in micrometres. Once the Z move succeeds, optical
        /// focus is moved by the same amount to keep its distance to the sample. It then waits
        /// while Z moves. On cancel it stops Z and repositions the focus to its original offset
        /// from the sample.
        /// </summary>
        public void MoveSampleSafeDistance(WaitHandle cxEvent, Action<Exception> callback)
        {
            if (callback == null)
            {
                try
                {
                    SynchronizeOpticalFocusToSample = false;
                    double displ = DataValue.Convert(ConfigFile<ConfigFileEngage>.Config.UnloadSampleWithdrawHeight, Prefix.my, Prefix.m);
                    bool success = true;

                    double sampleZReset = 0;
                    double focusReset = 0;
                    bool focusMoved = false;
                    bool hasOpticalFocus = HasOpticalFocus && !OpticalFocus.IsDisabled;
                    bool hasStage = HasStage && !Stage.AxisZ.IsDisabled;
                    if (hasStage && !cxEvent.WaitOne(0))
                    {
                        sampleZReset = Stage.GetPositionZ();

                        double speedMax = StageConfig.Z.SpeedMax;
                        Stage.SetVelocityZ(speedMax);
                        success = Stage.MoveRelativeZ(displ);
                    }

                    // The 100 ms WaitOne both delays the focus move and acts as the cancellation
                    // check.
                    if (success && hasStage && hasOpticalFocus && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(100)))
                    {
                        focusReset = OpticalFocus.GetPosition();
                        focusMoved = true;

                        double speedMax = OpticalFocus.SpeedMax;
                        OpticalFocus.SetVelocity(speedMax);
                        OpticalFocus.MoveRelative(displ);
                    }

                    // Polls every 60 ms until cancelled or Z stops moving.
                    do 
                    {
                    } while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(60)) && Stage.IsMovingZ());

                    if (cxEvent.WaitOne(0))
                    {
                        if (HasStage)
                        {
                            Stage.StopZ();
                        }
                        if (hasOpticalFocus && focusMoved)
                        {
                            OpticalFocus.Stop();
                            // Keeps the original focus-to-sample offset. Example: focus 1200 and Z
                            // 1000 at the start, Z stopped at 1300, gives focus 1500.
                            OpticalFocus.MoveAbsolute((focusReset - sampleZReset) + Stage.GetPositionZ());
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error moving sample.", ex);
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        MoveSampleSafeDistance(cxEvent, null);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                    }
                    finally
                    {
                        try
                        {
                            callback(ex);
                        }
                        catch (Exception eFinal)
                        {
                            Program.ShowErrorMessage(eFinal, "Internal Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Optionally withdraws first, synchronously. It then moves X and Y to the waypoint,
        /// converted to micrometres, at maximum speed. It polls every 50 ms while the stage moves
        /// and stops the stage if cancelled.
        /// </summary>
        public void MoveToWaypoint(Waypoint waypoint, bool withdraw_z, WaitHandle cxEvent)
        {
            if (withdraw_z)
            {
                MoveSampleSafeDistance(cxEvent, null);
            }

            Stage.SetVelocityX(Stage.AxisX.SpeedMax);
            Stage.SetVelocityY(Stage.AxisY.SpeedMax);
            Stage.SetPosition(waypoint.X.ConvertValue(Prefix.my), waypoint.Y.ConvertValue(Prefix.my));
            do
            { }
            while (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) && Stage.IsMoving());

            if (cxEvent.WaitOne(0))
            {
                Stage.Stop();
            }
        }
    }
}
