/*
 * Runs the stepped (point-by-point) IR acquisitions and laser checks for the real-time NanoIR
 * manager. CollectSteppedBackground tunes the laser through a spectral configuration. At each
 * point it waits, samples the AFM channels and reports each value through a callback, optionally
 * driving an oscillating actuator. PerformLaserHealthTest calls TestLaserHealth at several
 * wavenumbers, re-initializes the IR motors if a result is low, and then retests.
 * StartIRSteppedAcq and StopIRSteppedAcq set up and cancel the boxcar-based stepped spectrum. The
 * two TestIRSweep methods feed the DataTargets Begin, Receive and Complete notifications, either
 * with synthetic sine data or with data polled from the IR sweep controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Threading;
using Lorvovia.Data;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.Metric;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.Actuators;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{

    /// <summary>
    /// Real Time view manager for NanoIR systems
    /// </summary>
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        /// <summary>
        /// Collects a stepped background spectrum. With a null acqCompleteCallback it runs on the
        /// calling thread and throws on failure. Otherwise it queues itself on the thread pool with
        /// a null callback and reports the outcome through acqCompleteCallback. For every
        /// iteration, rxDataPacketCallback gets one call per channel per point, carrying the
        /// iteration index, channel, value, wavenumber and power.
        /// </summary>
        public void CollectSteppedBackground(
            SpectraConfiguration config,
            double timeConstantSec, Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation target,
            IEnumerable<Lorvovia.Data.DataChannel> acqChannels,
            IEnumerable<WaitHandle> cxEvents,
            Action<int, DataChannel, double, double, double> rxDataPacketCallback,
            Action<Exception> acqCompleteCallback,
            bool biDirectional = false, int iterations = 1,
            IActuator osc = null, double oscFreq = 0, double oscAmp = 0)
        {
            // The null callback marks the synchronous path, which is also the one the thread-pool
            // branch below re-enters.
            if (acqCompleteCallback == null)
            {
                IAnalogWaveform oscCast = osc as IAnalogWaveform;
                // An actuator that is not an IAnalogWaveform is rejected before the try block, so
                // this ArgumentException reaches the caller unwrapped.
                if (osc != null && oscCast == null)
                {
                    throw new ArgumentException(
                        string.Format("Actuator '{0}' can not be oscillated.", osc.Name),
                        "osc");
                }
                // Maps each requested DataChannel to the live channel object created from it, so
                // the finally block can dispose every channel created so far, even after a
                // failure.
                Dictionary<DataChannel, object> channels = new Dictionary<DataChannel, object>();
                try
                {
                    if (IsCanceled(cxEvents, 0))
                    {
                        return;
                    }
                    // A null cxEvents becomes a single event that is never signaled, so the later
                    // WaitAnyAggregate and IsCanceled calls always have a handle to wait on.
                    cxEvents = cxEvents ?? new[] { new ManualResetEvent(false) };
                    if (biDirectional)
                    {
                        throw new NotSupportedException("Bi-directional background option is not yet supported.");
                    }
                    // A zero increment would make the point-count check below divide by zero.
                    if (config.Increment == 0)
                    {
                        throw new ArgumentOutOfRangeException("increment");
                    }
                    // The sign check catches a range that runs against the increment. Start 1000,
                    // End 1800 and Increment 2 give 400 and pass. The same range with Increment -2
                    // gives -400 and throws.
                    if (((config.End - config.Start)/config.Increment) <= 0)
                    {
                        throw new ArgumentOutOfRangeException("numPoints");
                    }
                    ILaserControl laser = LaserController;
                    if (laser == null)
                    {
                        throw new Exception("Laser controller not found.");
                    }

                    // Each channel is created and, if it is a ZIChannel or CompoundChannel,
                    // subscribed before sampling begins. Listing the same DataChannel twice makes
                    // Dictionary.Add throw, and the outer catch wraps that error.
                    foreach (DataChannel item in acqChannels)
                    {
                        var channel = item.CreateChannel();
                        ZIChannel ziCh = channel as ZIChannel;
                        if (ziCh != null)
                        {
                            ziCh.Subscribe();
                        }
                        CompoundChannel compoundCh = channel as CompoundChannel;
                        if (compoundCh != null)
                        {
                            compoundCh.Subscribe();
                        }
                        channels.Add(item, channel);
                    }

                    // The inner try captures at most one exception here; it is rethrown as it is,
                    // and AggregateException is only used when more than one was collected.
                    var errors = new List<Exception>();
                    try
                    {
                        // Pulse settings are only touched when the IR source supports pulse rate.
                        // Each nullable config value overrides the current hardware value, and an
                        // unset value keeps the current one.
                        PulseParams pulseParams = IRSupportsPulseRate ? GetPulseParameters() : null;
                        if (pulseParams != null)
                        {
                            pulseParams.PulseRate_kHz = config.PulseRate.HasValue ? config.PulseRate.GetValueOrDefault() : pulseParams.PulseRate_kHz;
                            pulseParams.DutyCycle_Percent = config.DutyCycle.HasValue ? config.DutyCycle.GetValueOrDefault() : pulseParams.DutyCycle_Percent;
                            pulseParams.PulseWidth_ns = config.PulseWidth.HasValue ? config.PulseWidth.GetValueOrDefault() : pulseParams.PulseWidth_ns;
                            SetPulseParameters(pulseParams);
                        }
                        // The beam starts at config.Start and StartPower with BlockBeam false, so
                        // the beam is delivered to the chosen focus target during the whole sweep.
                        BeamSteeringControl irLaserCfg = new BeamSteeringControl()
                        {
                            Target = ConvertFocusLocation(target),
                            Wavenumber = config.Start,
                            Power = config.StartPower,
                            Polarization = config.Polarization.HasValue ? config.Polarization.GetValueOrDefault() : 0,
                            UseSoftOffsets = true,
                            BlockBeam = false,
                            Exclude = null
                        };
                        // The null second argument starts the laser without a boxcar
                        // configuration, because samples are read directly from the AFM below.
                        laser.Start(irLaserCfg, null, new WaitAnyAggregate(cxEvents));
                        // Before the sweep, the oscillator is stopped, exercised once if
                        // ExerciseEnable is set, and stopped again. Each wait is bounded to 6 s
                        // and can be cancelled.
                        if (oscCast != null)
                        {
                            var events = new WaitAnyAggregate(cxEvents);
                            oscCast.StopWaveform();
                            oscCast.WaitStopped(TimeSpan.FromSeconds(6), events);
                            if (oscCast.ExerciseEnable)
                            {
                                oscCast.Exercise(1, events);
                                oscCast.WaitStopped(TimeSpan.FromSeconds(6), events);
                            }
                            oscCast.StopWaveform();
                        }
                        // Each iteration repeats the full sweep. The uint counter is converted to
                        // int for the callback, and iterations of zero or less run no sweep at
                        // all.
                        for (uint i = 0; i < iterations; i++)
                        {
                            int pointCount = config.NumPoints;

                            for (int ii = 0; ii < pointCount; ii++)
                            {
                                double wavenumber = config.GetWavenumberByIndex(ii);
                                // Points outside the configuration's included ranges, or outside
                                // the laser's valid range, are not measured. They still produce
                                // NaN packets, so callers get one packet per channel for every
                                // index.
                                if (config.IsWavenumberIncluded(wavenumber) &&
                                    laser.ValidWavenumber(wavenumber))
                                {
                                    // Power comes from the configuration's power profile at this
                                    // wavenumber and is kept in irLaserCfg, so the callback
                                    // reports the power actually requested.
                                    irLaserCfg.Wavenumber = wavenumber;
                                    irLaserCfg.Power = config.Power(wavenumber);
                                    laser.TuneTo(irLaserCfg, new WaitAnyAggregate(cxEvents));
                                    if (oscCast != null)
                                    {
                                        oscCast.WaitStopped(
                                            TimeSpan.FromSeconds(6),
                                            new WaitAnyAggregate(cxEvents));
                                        // The oscillator is waited on until stopped, then
                                        // restarted for this point at its current Value with
                                        // oscFreq and oscAmp, so it runs only while the point is
                                        // settling and being sampled.
                                        oscCast.StartWaveform(oscFreq, oscCast.Value, oscAmp);
                                    }
                                    // Waits timeConstantSec for the signal to settle. A cancel
                                    // during this wait returns at once without reporting the
                                    // current or later points, and the finally block still halts
                                    // the oscillator and disposes the channels.
                                    if (IsCanceled(cxEvents, TimeSpan.FromSeconds(timeConstantSec)))
                                    {
                                        return;
                                    }
                                    // All channels are sampled before any callback runs, so the
                                    // values reported for a point are taken together. Each value
                                    // is converted from the channel's prefix to Prefix.None.
                                    Dictionary<DataChannel, double> sample = new Dictionary<DataChannel, double>();
                                    foreach (DataChannel channel in acqChannels)
                                    {
                                        sample[channel] = DataValue.Convert(
                                            rtDirector.AFM.SampleChannel(channels[channel]),
                                            channel.Prefix,
                                            Prefix.None);
                                    }
                                    // Stopping the oscillator after sampling leaves it idle while
                                    // the laser retunes to the next point.
                                    if (oscCast != null)
                                    {
                                        oscCast.StopWaveform();
                                        oscCast.WaitStopped(TimeSpan.FromSeconds(6), cxEvent);
                                    }
                                    if (rxDataPacketCallback != null)
                                    {
                                        foreach (DataChannel channel in acqChannels)
                                        {
                                            rxDataPacketCallback(Convert.ToInt32(i), channel,
                                                sample[channel], wavenumber, irLaserCfg.Power);
                                        }
                                    }
                                }
                                else
                                {
                                    // NaN for both value and power marks a skipped point while
                                    // keeping its wavenumber and iteration index.
                                    if (rxDataPacketCallback != null)
                                    {
                                        if (rxDataPacketCallback != null)
                                        {
                                            foreach (DataChannel channel in acqChannels)
                                            {
                                                rxDataPacketCallback(
                                                    Convert.ToInt32(i), channel,
                                                    Double.NaN, wavenumber, Double.NaN);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }
                    if (errors.Any())
                    {
                        throw (errors.Count > 1) ? new AggregateException(errors) : errors.First();
                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside the try, including bad ranges, a missing laser and
                    // hardware errors, reaches the caller wrapped under one message.
                    throw new Exception("Failed to start background collection.", ex);
                }
                finally
                {
                    try
                    {
                        // Runs the same stop, exercise and stop sequence as the setup, whether the
                        // method ended normally, by cancel or by error. Errors here are shown to
                        // the user, not thrown, so they do not hide the original exception.
                        if (oscCast != null)
                        {
                            var events = new WaitAnyAggregate(cxEvents);
                            oscCast.StopWaveform();
                            oscCast.WaitStopped(TimeSpan.FromSeconds(6), events);
                            if (oscCast.ExerciseEnable)
                            {
                                oscCast.Exercise(1, events);
                                oscCast.WaitStopped(TimeSpan.FromSeconds(6), events);
                            }
                            oscCast.StopWaveform();
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(
                            new Exception(
                                "An error occurred while trying halt oscillator waveform.",
                                ex), "Actuator Error");
                    }
                    try
                    {
                        // Only channel objects that implement IDisposable are disposed. A disposal
                        // failure is shown, and the remaining channels in that loop are then
                        // skipped.
                        foreach (var channel in channels.Values.Where(o => o is IDisposable).Cast<IDisposable>())
                        {
                            channel.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(
                            ex,
                            "Error disposing of channel information.");
                    }
                }
            }
            else
            {
                // The worker calls back into this method with a null callback, so validation and
                // cleanup are shared with the synchronous path. acqCompleteCallback always runs,
                // with null on success or with the wrapped exception.
                bool started = ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    try
                    {
                        CollectSteppedBackground(
                            config, timeConstantSec, target,
                            acqChannels, cxEvents, rxDataPacketCallback,
                            null, biDirectional, iterations,
                            osc, oscFreq, oscAmp);
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    finally
                    {
                        try
                        {
                            acqCompleteCallback(ex);
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2, "Error");
                        }
                    }
                });
                // QueueUserWorkItem returning false means no worker was queued, so the completion
                // callback will never fire; this is reported by throwing instead.
                if (!started)
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Performs a quick test on the laser system to determine if a
        /// service call is required or not. This method will attempt to
        /// correct actuator issues if needed.
        /// </summary>
        private void PerformLaserHealthTest()
        {
            // The stored reference background supplies the expected power at each test wavenumber.
            // Only wavenumbers it contains can be tested.
            AnalysisStudio.Document.Calibration.IRBackground reference =
                AnalysisStudio.Document.Calibration.IRBackground.Deserialize(
                    Program.FilePath("Reference.irb"));
            double[] wavenumbers = IR6455Config.LaserTestWavenumbers;
            // A missing reference or test list yields an empty array. Duplicates are removed so
            // each wavenumber is measured once per pass.
            wavenumbers = reference == null || wavenumbers == null ? 
                new double[0] : 
                wavenumbers.Distinct().Where(reference.Contains).ToArray();
            // This throw happens before the try block, so it goes to the caller rather than to the
            // error dialog below.
            if (wavenumbers.Count() == 0)
            {
                throw new Exception("No wavenumbers available to test.");
            }
            double threshold = IR6455Config.MinimumHealthyLaserPower;
            var ratios = new Dictionary<double, double>();
            try
            {
                Program.TheMainForm.ShowMessageWindow("Testing IR Laser...");
                // The first wavenumber is tested alone as a quick check. A low result usually
                // prompts the user to confirm the shutter is open, and Cancel ends the test.
                var ratio = TestLaserHealth(wavenumbers.First(), reference, cxEvent, null);
                if (ratio < threshold)
                {
                    // After OK, the first result is not stored, so the loop below measures that
                    // wavenumber again, now with the shutter confirmed.
                    if (DialogResult.OK != Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                        "Performing automatic laser test.\n" +
                        "Please make sure laser shutter is open and click \"OK\" to continue.",
                        "Laser Health",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1))
                    {
                        return;
                    }
                }
                else
                {
                    ratios[wavenumbers.First()] = ratio;
                }
                // Each wavenumber not yet measured is tested in order. Once cxEvent is signaled,
                // the remaining ones are skipped, not failed.
                foreach (double wavenumber in wavenumbers)
                {
                    if (!ratios.ContainsKey(wavenumber) && !cxEvent.WaitOne(0))
                    {
                        Program.TheMainForm.ShowMessageWindow("Testing IR Laser...");
                        ratios[wavenumber] = TestLaserHealth(wavenumber,
                            reference, cxEvent, null);
                    }
                }
                var failedWavenumbers = ratios.Keys.Where(
                    w => ratios[w] < threshold).ToArray();
                // A low ratio at any wavenumber triggers a motor test and re-init and a return to
                // initial positions, with up to 5 s for the motors to settle. The failed results
                // are then dropped and measured again.
                if (0 < failedWavenumbers.Count())
                {
                    rtDirector.Actuators.IRMotorTestAndReinit();
                    rtDirector.Actuators.IRMotorGoToInitialPositions();
                    rtDirector.Actuators.IRWaitForAllMotors(
                        TimeSpan.FromSeconds(5), null);
                    foreach (double item in failedWavenumbers)
                    {
                        ratios.Remove(item);
                    }
                    foreach (double wavenumber in wavenumbers)
                    {
                        if (!ratios.ContainsKey(wavenumber) &&
                            !cxEvent.WaitOne(0))
                        {
                            ratios[wavenumber] = TestLaserHealth(wavenumber,
                                reference, cxEvent, null);
                        }
                    }
                    // Only the lowest retested ratio is compared with the threshold. The message
                    // then lists every stored ratio as a percentage, so a ratio of 0.42 prints as
                    // 42 %.
                    if (ratios.Values.OrderBy(x => x).First() < threshold)
                    {
                        string message = "Laser power low!";
                        foreach (double item in ratios.Keys)
                        {
                            message += string.Format(
                                "\n{0} cm⁻¹  {1:0} %",
                                item, ratios[item] * 100);
                        }
                        message += "\nPlease contact Garvodor for support.";
                        Program.ShowErrorMessage(message, "Laser Power Low");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during laser shutdown are expected, so they are not shown. The message
                // window is hidden in every case.
                if (!IsIRLaserShuttingDown)
                {
                    Program.ShowErrorMessage(ex, "Error Testing IR Laser");
                }
            }
            finally
            {
                Program.TheMainForm.HideMessageWindow();
            }
        }

        /// <summary>
        /// Attempts to determine the "health" of the laser at a specified wavenumber.
        /// </summary>
        public double TestLaserHealth(double wavenumber,
            AnalysisStudio.Document.Calibration.IRBackground reference,
            WaitHandle cxEvent, Action<double, Exception> callback = null)
        {
            try
            {
                if (callback == null)
                {
                    // Power and RotaryPolarization are saved here and restored in the finally
                    // block, because the test beam at Power 1 and default polarization would
                    // otherwise remain set.
                    double power = this.Power, polarization = this.RotaryPolarization;
                    try
                    {
                        var spectrum = new IRBeamConfiguration()
                        {
                            Wavenumber = wavenumber,
                            Power = 1,
                            Oversample = 7,
                            Polarization = null,
                            PulseRate = null,
                            DutyCyclePrimacy = null,
                            DutyCycle = null,
                            PulseWidth = null
                        };
                        // The beam goes to the tip with Oversample 7 and waits
                        // LaserHealthTestDelay before the powers are read.
                        double[] powers = AcquireLaserPower(
                            spectrum, IRLaserCtrl.FocusLocation.Tip,
                            cxEvent, IR6455Config.LaserHealthTestDelay);
                        // No readings give a ratio of 0, which fails any positive threshold.
                        if (powers == null || powers.Length == 0)
                        {
                            return 0;
                        }
                        // The spread between the largest and smallest reading is the measured
                        // amplitude. A spread of 0 makes invertedRange infinite and the ratio 0.
                        double range = Math.Abs(powers.Max() - powers.Min());
                        double invertedRange = 1/range;
                        double expectedPower = reference.Scale(wavenumber);
                        // Algebraically the ratio equals range multiplied by expectedPower. A
                        // range of 0.5 with a reference scale of 2 gives invertedRange 2, then 2/2
                        // = 1, so the ratio is 1.
                        double ratio = 1/(invertedRange/expectedPower);
                        return ratio;
                    }
                    finally
                    {
                        Power = power;
                        this.RotaryPolarization = polarization;
                    }
                }
                bool started = ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception ex = null;
                    double ratio = 0;
                    try
                    {
                        ratio = TestLaserHealth(wavenumber, reference, cxEvent, null);
                    }
                    catch (Exception exception)
                    {
                        ex = exception;
                    }
                    finally
                    {
                        try
                        {
                            callback(ratio, ex);
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2, "Inner Error");
                        }
                    }
                });
                if (!started)
                {
                    throw new Exception("Insufficient system resources.");
                }
                // On the asynchronous path this 0 is only a placeholder. The measured ratio
                // arrives through the callback.
                return 0;
            }
            catch (Exception ex)
            {
                // Both paths wrap errors with the wavenumber, so failures show which point was
                // being tested.
                throw new Exception(
                    string.Format("Error testing {0} cm⁻¹", wavenumber), ex);
            }
        }

        /// <summary>
        /// Starts an IR spectra acquisition. (LED tuning mode)
        /// </summary>
        public void StartIRSteppedAcq(SpectraConfiguration config, WaitHandle cxEvent)
        {
            try
            {
                // A coaveraging request with more than one spectrum is rejected, while a count of
                // one passes.
                if (config.useSpectraCoaveraging && config.spectraCount > 1)
                {
                    throw new Exception("Spectra coaveraging is not yet supported for stepped spectra.");
                }
                // A null handle falls back to the manager's own cxEvent. If that handle is already
                // signaled, nothing is changed and no acquisition starts.
                cxEvent = cxEvent ?? this.cxEvent;
                if (cxEvent.WaitOne(0))
                {
                    return;
                }
                ILaserControl laser = this.rtDirector.NanoIR;
                if (laser == null)
                {
                    throw new Exception("Unable to get laser control interface.");
                }
                // The running acquisition thread is halted, the alignment laser turned off and the
                // boxcar cleared before the new run's settings go in.
                this.HaltACQThread();
                this.TurnOffAlignmentLaser();
                laser.Boxcar.Clear(cxEvent);
                // These mode flags are reset so the run is treated as an ordinary spectrum, not a
                // background, mirror calibration or focus run.
                this.IRCollectingBackground = false;
                this.IRCalibratingMirror = false;
                this.IRFocusLaser = false;
                this.IRKeepRawData = false;
                this.HRCoAvgTrigEnabled = false;
                // Unlike the background sweep, this configuration starts with BlockBeam true and
                // targets the tip directly.
                BeamSteeringControl irLaserCfg = new BeamSteeringControl()
                {
                    Target = BeamTarget.Tip,
                    Wavenumber = config.Start,
                    Power = config.StartPower,
                    Polarization = config.Polarization.HasValue ? config.Polarization.GetValueOrDefault() : 0,
                    UseSoftOffsets = true,
                    BlockBeam = true,
                    Exclude = null
                };
                // Coaverages is derived from the log2 Oversample value. The boxcar triggers from
                // its trigger input only when the configured laser pulse source is Trig2, and uses
                // Scan otherwise. ReArm is manual.
                BoxcarControl boxcarCfg = new BoxcarControl()
                {
                    Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(
                        config.Oversample),
                    SampleRateHz = ConfigFileIR6455.Config.SampleRateValue(),
                    SampleSize = ConfigFileIR6455.Config.SampleSize,
                    CaptureDelayUs = ConfigFileIR6455.Config.Delay,
                    Trigger = ConfigFileIR6455.LaserPulse.Trig2 ==
                    ConfigFileIR6455.Config.LaserPulseSource ? CoAvgTrigger.TriggerInput : CoAvgTrigger.Scan,
                    ReArm = CoAvgReArm.Manual,
                    FFTEnable = ConfigFileIR6455.Config.EnableRingFFT,
                    Window = FFTWindow.HalfGaussian
                };
                this.CoaveragesLog2 = config.Oversample;
                this.IRCoAverages = boxcarCfg.Coaverages;
                // Each averager takes 2 raised to Oversample minus 8, but never less than 1.
                // Oversample 10 gives 4, and Oversample 6 gives 1.
                foreach (Averager item in averager)
                {
                    item.Configure(1 << Math.Max(0, config.Oversample - 8));
                }
                // Pulse settings are applied here without the pulse-rate support check used for
                // backgrounds. Unset config values keep the hardware's current values.
                PulseParams pulseParams = GetPulseParameters();
                pulseParams.PulseRate_kHz = config.PulseRate.HasValue ? config.PulseRate.GetValueOrDefault() : pulseParams.PulseRate_kHz;
                pulseParams.DutyCycle_Percent = config.DutyCycle.HasValue ? config.DutyCycle.GetValueOrDefault() : pulseParams.DutyCycle_Percent;
                pulseParams.PulseWidth_ns = config.PulseWidth.HasValue ? config.PulseWidth.GetValueOrDefault() : pulseParams.PulseWidth_ns;
                SetPulseParameters(pulseParams);
                // A duplicate of the configuration is kept, so later changes to the caller's
                // object do not affect the running acquisition.
                this.m_acquireConfig = config.Duplicate();
                this.m_irNumPts = config.NumPoints;
                // The point counter starts at minus NumberOfPreRings, ahead of the first spectral
                // point.
                this.m_irCurPt = -IR6455Config.NumberOfPreRings;
                // IRCollectingBackground was set false above, so feedback is disabled on every
                // call that gets this far.
                if (!this.IRCollectingBackground)
                {
                    Program.WriteDebugToLog(
                        $"{nameof(StartIRSteppedAcq)}: {nameof(IR6455)}.{nameof(IR6455.DisableFeedback)}");
                    IR6455.DisableFeedback();
                }
                Program.WriteDebugToLog(
                    $"{nameof(StartIRSteppedAcq)}: {$"{nameof(IR6455.setMode)}({nameof(Mode)}.{nameof(Mode.NANOIR)})"}");
                // Mode, acquisition thread, IRAcquiring and the begin notification are all set up
                // before laser.Start, which is the last step and receives the boxcar
                // configuration.
                IR6455.setMode(Lorvovia.Ir6455Usb.Mode.NANOIR);
                IRCoAverageStartACQThread();
                this.IRAcquiring = true;
                DoIRACQBegin(config.Start, config.End, this.m_irNumPts);
                laser.Start(irLaserCfg, boxcarCfg, cxEvent);
            }
            catch (Exception ex)
            {
                throw new Exception("Error starting IR spectrum.", ex);
            }
        }

        /// <summary>
        /// Stops the IR spectra acquisition.
        /// </summary>
        public void StopIRSteppedAcq()
        {
            try
            {
                // cancelAcq is set before DoIRACQCancelled so the flag is already raised when the
                // cancel notification is handled. cxEvent is not signaled here.
                this.cancelAcq = true;

                this.DoIRACQCancelled();
            }
            catch (Exception ex)
            {
                throw new Exception("Error stopping co-averager acquisition.", ex);
            }
        }

        /// <summary>
        /// Simulate an IR sweep.
        /// </summary>
        /// <param name="wnStart">The first wavenumber</param>
        /// <param name="wnEnd">The last wavenumber</param>
        /// <param name="nPoints">The number of points in the sweep</param>
        /// <param name="coavgSpectraCount">The number spectra to coaverage.</param>
        /// <param name="irPower">The laser power in percent.</param>
        public void TestIRSweep(
            double wnStart, double wnEnd, int nPoints, int coavgSpectraCount,
            double irPower, IEnumerable<DataChannel> acqChannels)
        {
            // Produces a synthetic sweep with no hardware. A worker sends one packet per channel
            // per point every 0.2 s, and DataTargetsCompleteNotify always runs at the end.
            try
            {
                // cxEvent is reset first, so a signal left from an earlier cancel does not end
                // this sweep at once.
                this.cxEvent.Reset();

                this.DataTargetsBeginNotify(
                    wnStart, wnEnd, nPoints, coavgSpectraCount,
                    irPower, acqChannels);

                bool started = ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        for (int ii = 0; ii < nPoints; ii++)
                        {
                            // The phase covers 0 to 6π, three sine periods across the sweep. With
                            // nPoints 5, start 1000 and end 2000, point 2 has phase 3π and
                            // wavenumber 1500. An nPoints of 1 divides by zero, which for doubles
                            // gives NaN or infinity rather than an exception.
                            double phase = ii * 6 * Math.PI / (nPoints - 1);
                            double wavenumber = wnStart + ii * (wnEnd - wnStart) / (nPoints - 1);
                            int chan = 0;
                            foreach (DataChannel channel in acqChannels)
                            {
                                // Each channel's sine is shifted by a further π/4, so the channels
                                // can be told apart.
                                double phaseoffset = chan++ * Math.PI / 4;
                                this.DataTargetsReceiveNotify(
                                    0,
                                    channel,
                                    new double[] { Math.Sin(phase + phaseoffset) },
                                    new double[] { wavenumber },
                                    new double[] { irPower });
                            }
                            // The 0.2 s wait paces the sweep and checks for cancel. A cancel
                            // returns early, and the finally block still sends the completion
                            // notice.
                            if (this.cxEvent.WaitOne(TimeSpan.FromSeconds(0.2)))
                            {
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "TestIRSweep Process Error");
                    }
                    finally
                    {
                        try
                        {
                            this.DataTargetsCompleteNotify();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "DataTargetsCompleteNotify");
                        }
                    }
                });
                if (!started)
                {
                    throw new Exception("Insufficieint system resources.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("TestIRSweep error.", ex);
            }
        }

        /// <summary>
        /// Runs a sweep through the IR sweep controller. It sets the start wavenumber, starts the
        /// laser and the controller, then polls every 50 ms for new data line by line. Each new
        /// block is forwarded with computed wavenumbers, until the controller leaves its running
        /// states or cxEvent is signaled.
        /// </summary>
        public void TestIRSweepController(
            double wnStart, double wnEnd, int nPoints, int coavgSpectraCount,
            double irPower, List<DataChannel> acqChannels)
        {
            try
            {
                this.cxEvent.Reset();

                this.DataTargetsBeginNotify(
                    wnStart, wnEnd, nPoints, coavgSpectraCount,
                    irPower, acqChannels);

                bool started = ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        var irSweepCtrl = this.IRController;
                        if (irSweepCtrl == null)
                        {
                            // Worker errors such as a missing controller are shown in a dialog,
                            // not thrown. DataTargetsCompleteNotify still runs.
                            throw new Exception("Controller interface does not support fast IR sweeps.");
                        }
                        var rxDataPacket = new Action<int, DataChannel, double[], double[], double[]>(DataTargetsReceiveNotify);
                        uint nptsCollected = 0;
                        // Points are assumed evenly spaced from wnStart to wnEnd, and each
                        // sample's wavenumber is computed from its overall index, not read back
                        // from hardware.
                        double wnStep = (wnEnd - wnStart)/(nPoints - 1);
                        // The laser is tuned to the start wavenumber, up to 3 s is allowed for the
                        // motors, and up to 3 minutes for the laser to start, all before the
                        // controller begins.
                        this.IRSetWavelength(wnStart, irPower, this.RotaryPolarization);
                        this.rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(3), this.cxEvent);
                        this.IRStartLaser(TimeSpan.FromMinutes(3), this.cxEvent);
                        irSweepCtrl.Start(
                            acqChannels, nPoints, 0.01, 0, AcqTrigger.None, 1);
                        AcqState state;
                        uint lineNumber = 0;
                        // Records, for each controller line, how many samples have already been
                        // forwarded, so each poll reads only the new tail of that line.
                        var lnNpts = new Dictionary<uint, uint>();
                        lnNpts[lineNumber] = 0;
                        do
                        {
                            state = irSweepCtrl.State;
                            // The line change is noted before reading, but the current line is
                            // still read first. Its last samples are delivered before moving to
                            // the next line.
                            bool lineNumberChanged = irSweepCtrl.CurrentLineNumber != lineNumber;
                            LineInfo lineInfo = irSweepCtrl.GetLineInfo(lineNumber);
                            if (lineInfo.DataLength > lnNpts[lineNumber])
                            {
                                foreach (DataChannel channel in acqChannels)
                                {
                                    uint startIndex = lnNpts[lineNumber];
                                    // GetData may return fewer samples than requested, so it is
                                    // called repeatedly from the advancing startIndex until the
                                    // line's current length is reached or cxEvent is signaled.
                                    while (!this.cxEvent.WaitOne(0) &&
                                        startIndex < lineInfo.DataLength)
                                    {
                                        double[] data = irSweepCtrl.GetData(
                                            channel,
                                            lineInfo.DataStartIndex + startIndex,
                                            lineInfo.DataLength - startIndex);
                                        // Samples from a channel whose DataSignal is cafm, in any
                                        // letter case, are multiplied by the AFM's
                                        // CAFMSampleScalar.
                                        if (String.Equals("cafm", channel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            for (int i = 0; i < data.Length; i++)
                                            {
                                                data[i] *= this.rtDirector.AFM.CAFMSampleScalar;
                                            }
                                        }
                                        double[] wavenumbers = new double[data.Length];
                                        double[] irPowers = new double[data.Length];
                                        for (int row = 0; row < wavenumbers.Length; row++)
                                        {
                                            // The overall index is the count from earlier lines
                                            // plus the offset within this line plus the row. With
                                            // wnStart 1000, wnStep 2, 10 earlier points, offset 0
                                            // and row 3, the wavenumber is 1000 + 2·13 = 1026.
                                            wavenumbers[row] = (wnStart + wnStep * (nptsCollected + (startIndex - lnNpts[lineNumber]) + row));
                                            irPowers[row] = irPower;
                                        }
                                        startIndex += (uint)Math.Max(0, data.Length);
                                        if (rxDataPacket != null)
                                        {
                                            if (acqChannels.Find(ch => ch.DataSignal == channel.DataSignal) != null)
                                            {
                                                rxDataPacket(0, channel, data, wavenumbers, irPowers);
                                            }
                                        }
                                    }
                                }
                                // The overall count grows only by the new samples in this line,
                                // and the line's stored count then moves to its full current
                                // length.
                                nptsCollected += lineInfo.DataLength - lnNpts[lineNumber];
                                lnNpts[lineNumber] = lineInfo.DataLength;
                            }
                            if (lineNumberChanged)
                            {
                                // The next line starts at zero forwarded samples.
                                lnNpts[++lineNumber] = 0;
                            }
                            // The loop ends once the state's numeric value is above 2 and the
                            // state is not TRIGGERED. The data from this last poll has already
                            // been forwarded.
                            if (2 < ((int)state) && AcqState.TRIGGERED != state)
                            {
                                break;
                            }
                        } while (!this.cxEvent.WaitOne(TimeSpan.FromMilliseconds(50d)));
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "TestIRSweep Process Error");
                    }
                    finally
                    {
                        try
                        {
                            this.DataTargetsCompleteNotify();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "DataTargetsCompleteNotify");
                        }
                    }
                });
                if (!started)
                {
                    throw new Exception("Insufficieint system resources.");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("TestIRSweep error.", ex);
            }
        }
    }
}
