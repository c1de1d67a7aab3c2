/*
 * Starts and stops the IR laser and runs interferogram and spectrum acquisitions for this SNOM
 * control panel. Each acquisition start disables the panel's controls and queues its laser,
 * lock-in and acquisition set-up on the thread pool. The worker polls cxEvent after starting the
 * laser and stops early if cancellation is signalled. Every acquisition hands OnAcqComplete to the
 * SNOM director, which re-enables the controls, re-tunes a still-emitting laser and reports
 * errors. The file also keeps the lock-in time constant and phase offset in step with the lock-in
 * and the saved settings. It rebuilds the interferogram graph with four plots per acquired
 * channel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Lorvovia.Config;
using static Lorvovia.Config.ConfigFileSNOM;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using NationalInstruments.UI;
using System.Runtime.CompilerServices;

namespace AnalysisStudio.SNOM
{
    public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence, 
        IArrayController2, ISNOMInterferogramConsumer, ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        /// <summary>
        /// Builds the progress reporter for a broadband run by predicting the total number of
        /// acquired points. It uses the wavenumbers from every segment, the acquisition channel
        /// count, the interferogram point count and the number of averages, and passes the
        /// precomputed per-spectrum messages to the progress bar.
        /// </summary>
        private TaskProgressUpdater GenerateTaskProgressReporter(InterferogramParameters interfParms, SpectraConfigurationBroadband spectraConfiguration)
        {
            // Doubles the work when a reference interferogram is acquired alongside each sample
            // interferogram.
            int refFilter = AcqRefInterferogram ? 2 : 1;
            int numberOfChannels = interfParms.AcquisitionChannels.Count();
            // Counts wavenumbers across all segments. For example, segments of 10 and 5
            // wavenumbers give 15.
            int numberOfWavenumbers = spectraConfiguration.Segments.Sum(segment => { return segment.Wavenumbers.Length; });
            // Product of every dimension of the run. For example, 2 spectra × 3 averages × 10
            // wavenumbers × 2 channels × 500 points × 2 (with reference) = 120000 points.
            int point_count = m_spectraCount * this.Averages * numberOfWavenumbers * numberOfChannels * interfParms.AcquisitionPointCount * refFilter;
            string[] spectrumProgressDisplayMessages = this.GetSpectrumProgressMessages(m_spectraCount);
            // The point total sets the full scale of the progress bar, and the preloaded messages
            // are shown as each spectrum advances.
            return new TaskProgressUpdater(new Lorvovia.Utility.ProgressBarAndText(spectraProgressBar), point_count)
            {
                PreloadedMessages = spectrumProgressDisplayMessages
            };
        }

        /// <summary>
        /// Point-spectrum version of the progress reporter. It differs from the broadband version
        /// in three ways: the wavenumber count comes from the configuration's contiguous segments,
        /// the per-wavenumber point count is PointResolution instead of the interferogram point
        /// count, and Averages is not a factor.
        /// </summary>
        private TaskProgressUpdater GenerateTaskProgressReporter(InterferogramParameters interfParms, SpectraConfiguration spectraConfiguration)
        {
            // Compute the time in advance for spectrum acquisition.
            int numberOfWavenumbers = spectraConfiguration.GetContiguousSegments().Sum(x => spectraConfiguration.SegmentSize(x));
            int refFilter = AcqRefInterferogram ? 2 : 1;
            int numberOfChannels = interfParms.AcquisitionChannels.Count();
            // For example, 1 spectrum × 20 wavenumbers × 2 channels × resolution 100 × 1 (no
            // reference) = 4000 points.
            int point_count = m_spectraCount * numberOfWavenumbers * numberOfChannels * ((int)spectraConfiguration.PointResolution) * refFilter;
            string[] spectrumProgressDisplayMessages = this.GetSpectrumProgressMessages(m_spectraCount);
            return new TaskProgressUpdater(new Lorvovia.Utility.ProgressBarAndText(spectraProgressBar), point_count)
            {
                PreloadedMessages = spectrumProgressDisplayMessages
            };
        }


        //--------------------
        // Internal members
        //--------------------
        private static bool InCallback { get; set; }

        //--------------------
        // Helper methods
        //--------------------

        private bool IsEmittingIR
        {
            // Asks the laser whether it is emitting. It throws when the director has no laser
            // interface, so callers must be ready for an exception here and not just false.
            get
            {
                ILaserControl lc = this.rtDirector.NanoIR;
                if (lc == null)
                {
                    throw new Exception("Unable to get laser control interface.");
                }
                return lc.IsEmitting;
            }
        }

        // Absolute
        // X Syncronus
        private void StartIR(double wn, WaitHandle cxEvent, Action<Exception> callback = null)
        {
            // With no callback, the laser is started on the calling thread and failures propagate.
            // With a callback, the same synchronous path is run on a thread-pool thread, and its
            // outcome is reported through the callback.
            if (callback == null)
            {
                // Synchronous acq
                try
                {
                    // A zero-timeout wait only tests the cancellation handle. If cancellation is
                    // already signalled, the method returns without touching the laser, and
                    // callers must check cxEvent themselves to tell this apart from a successful
                    // start.
                    if (cxEvent != null && cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    // The interface is fetched once and null-checked here. The alignment laser is
                    // turned off through the director property before emission starts at the tip
                    // with the requested wavenumber, the panel's power and polarization, and soft
                    // offsets.
                    ILaserControl lc = this.rtDirector.NanoIR;
                    if (lc == null)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }

                    // Make sure the alignment laser is off.
                    this.rtDirector.NanoIR.TurnOffAlignmentLaser();

                    // Start laser emission.
                    lc.Start(new BeamSteeringControl() {
                            Target = BeamTarget.Tip,
                            Wavenumber = wn,
                            Power = this.tbLaserPower.ValueHecto,
                            Polarization = this.tbPolarization.Value,
                            UseSoftOffsets = true,
                            BlockBeam = false,
                            Exclude = null
                        }, null, cxEvent);
                }
                catch (Exception ex)
                {
                    // Every failure, including cancellation-free hardware errors, is wrapped so
                    // callers see one consistent message with the cause as inner exception.
                    throw new Exception("Error starting IR laser.", ex);
                }
            }
            else
            {
                // Asynchronous acq
                if (!ThreadPool.QueueUserWorkItem((obj) =>
                    {
                        // Recursive call with a null callback runs the synchronous path on the
                        // worker thread.
                        Exception err = null;
                        try
                        {
                            this.StartIR(wn, cxEvent, null);
                        }
                        catch (Exception e)
                        {
                            err = e;
                        }
                        finally
                        {
                            // The callback runs in finally, so it is invoked exactly once with
                            // either null or the caught exception.
                            callback(err);
                        }
                    }))
                {
                    // QueueUserWorkItem returning false means the work was not queued, so the
                    // callback will never run and the caller must learn of it through this
                    // exception.
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        // Absolute
        // NonBlocking
        private void TuneIR(WaitHandle cxEvent, Action<double, Exception> callback)
        {
            // Re-tunes the emitting laser to the wavenumber currently in the panel. Errors raised
            // while building or issuing the request are thrown wrapped, while errors from the
            // tuning itself arrive through the callback, together with a double value.
            try
            {
                ILaserControl lc = this.rtDirector.NanoIR;
                if (lc == null)
                {
                    throw new Exception("Unable to obtain laser control interface.");
                }

                // Wavenumber is rounded to 6 decimal places, as in the acquisition starts. Unlike
                // StartIR, polarization is taken from the laser's own rotary polarization instead
                // of the panel's polarization box.
                BeamSteeringControl ctrl = new BeamSteeringControl()
                {
                    Target = BeamTarget.Tip,
                    Wavenumber = Math.Round(this.tbWavenumber.ValueCenti, 6),
                    Power = this.tbLaserPower.ValueHecto,

                    Polarization = this.rtDirector.NanoIR.RotaryPolarization,
                    UseSoftOffsets = true,

                    BlockBeam = false,
                    Exclude = null
                };

                // Non-blocking: completion and any error are delivered to the callback, and
                // cxEvent is handed over for cancellation.
                lc.TuneTo(ctrl, cxEvent, callback);

            }
            catch (Exception ex)
            {
                throw new Exception("Error starting IR laser.", ex);
            }
        }

        // Relative
        // Asynchronous
        private void StopIR(Action<Exception> callback)
        {
            // Same synchronous and asynchronous split as StartIR. Without a callback the laser
            // stops on the calling thread and errors are thrown wrapped, and with one the stop
            // runs on a pool thread.
            if (callback == null)
            {
                // Synchronous acq
                try
                {
                    ILaserControl lc = this.rtDirector.NanoIR;
                    if (lc == null)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }

                    lc.Stop();
                }
                catch (Exception ex)
                {
                    throw new Exception("Error stopping IR laser.", ex);
                }
            }
            else
            {
                // Asynchronous acq
                if (!ThreadPool.QueueUserWorkItem((obj) =>
                {
                    Exception err = null;
                    try
                    {
                        this.StopIR(null);
                    }
                    catch (Exception e)
                    {
                        err = e;
                    }
                    finally
                    {
                        // Always invoked, carrying null on success or the stop failure.
                        callback(err);
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        // X Asynchronous
        private void StartAcqSingle()
        {
            // Starts a single interferogram acquisition. Controls are disabled first and then
            // re-enabled on every early exit or error path, and otherwise by OnAcqComplete when
            // the acquisition finishes.
            try
            {
                // Disable controls.
                rtDirector.DoDisableControls(this, true);
                
                // Asynchronously start the acquisition
                if (!ThreadPool.QueueUserWorkItem((obj) =>
                {
                    try
                    {
                        // The time constant is refreshed before the lock-in is prepared, because
                        // it may depend on the current scan or interferogram data rate.
                        this.UpdateTC();

                        // Asynchronous lockin prep.
                        this.StartIR(Math.Round(this.tbWavenumber.ValueCenti, 6), cxEvent, null);
                        // StartIR returns silently on cancellation, so the handle is tested again
                        // here to avoid zeroing the lock-in or starting an acquisition after a
                        // cancel.
                        if (cxEvent.WaitOne(0))
                        {
                            rtDirector.DoEnableControls();
                            return;
                        }
                        if (this.IsAutoZeroSelected)
                        {
                            // Asynchronus lockin prep via phase zeroing.
                            rtDirector.SNOM.ZeroLockinPhase();
                        }

                        // Asynchronous interferogram acq
                        rtDirector.SNOM.ResetThermalComp();
                        // Thermal compensation is reset just before the start. The count of 1
                        // requests one acquisition, unlike the continuous start below, which
                        // passes -1 and does not reset thermal compensation.
                        rtDirector.SNOM.InterferogramStart(
                            this.GetInterferogramParameters(),
                            this.IsBiDirectional,
                            1,
                            this.OnAcqComplete);
                    }
                    // If there is an error during the initial configuration
                    catch (Exception e)
                    {
                        // Errors during set-up on the worker thread are shown to the user and the
                        // controls are restored, because OnAcqComplete will not be called for an
                        // acquisition that never started.
                        Program.ShowErrorMessage(e, "Error");
                        rtDirector.DoEnableControls();
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                // Catches the queuing failure and anything thrown while disabling controls.
                Program.ShowErrorMessage(ex, "Error");
                rtDirector.DoEnableControls();
            }
        }

        // X Asynchronous
        private void StartAcqContinuous()
        {
            // This check runs before the try block and before controls are disabled, so the
            // exception reaches the caller and the panel stays enabled.
            if (rtDirector.SNOM.IsBroadbandSpectraReady)
            {
                throw new Exception("Continuous acquisition is not supported for a broadband source.", new NotImplementedException());
            }
            try
            {
                // Disable controls.
                rtDirector.DoDisableControls(this, true);

                // Asynchronously start the acquisition
                if (!ThreadPool.QueueUserWorkItem((obj) =>
                {
                    // Same sequence as the single start, except thermal compensation is not reset
                    // and -1 is passed as the count to InterferogramStart.
                    try
                    {
                        this.UpdateTC();

                        // Asynchronous lockin prep.
                        this.StartIR(Math.Round(this.tbWavenumber.ValueCenti, 6), cxEvent, null);
                        if (cxEvent.WaitOne(0))
                        {
                            rtDirector.DoEnableControls();
                            return;
                        }
                        if (this.IsAutoZeroSelected)
                        {
                            // Asynchronus lockin prep via phase zeroing.
                            rtDirector.SNOM.ZeroLockinPhase();
                        }

                        // Asynchronous interferogram acq
                        rtDirector.SNOM.InterferogramStart(
                            this.GetInterferogramParameters(),
                            this.IsBiDirectional,
                            -1,
                            this.OnAcqComplete);
                    }
                    // If there is an error during the initial configuration 
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "Error");
                        rtDirector.DoEnableControls();
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
                rtDirector.DoEnableControls();
            }
        }

        // Asynchronous
        private void OnAcqComplete(Exception err = null)
        {
            // Completion handler for interferogram and spectrum runs. It gathers the acquisition
            // error, if any, and any error from its own clean-up, then shows a single message,
            // either the lone error or an AggregateException for several.
            List<Exception> errors = new List<Exception>();
            try
            {
                if (err != null)
                {
                    errors.Add(err);
                }

                // Controls are re-enabled before the laser is touched, so a failure in the laser
                // step below cannot leave the panel disabled.
                rtDirector.DoEnableControls();

                // If the laser is still emitting after the run, it is re-tuned to the wavenumber
                // in the panel. Tuning errors are shown from the callback and are not added to the
                // list, because they arrive after this method has reported.
                if (this.IsEmittingIR)
                {
                    this.TuneIR(cxEvent, (wn, e) =>
                        {
                            if (e != null)
                            {
                                Program.ShowErrorMessage(e, "Laser Tune Error");
                            }
                        });
                }
            }
            catch (Exception e)
            {
                errors.Add(e);
            }
            finally
            {
                // Runs in finally, so errors thrown by IsEmittingIR or TuneIR are reported
                // together with the acquisition error.
                switch (errors.Count)
                {
                    case 0:
                        {
                            break;
                        }
                    case 1:
                        {
                            Program.ShowErrorMessage(errors[0], "Error");
                            break;
                        }
                    default:
                        {
                            Program.ShowErrorMessage(new AggregateException(errors), "Error");
                            break;
                        }
                }
            }
        }

        // X Asynchronous
        private void StartSpectraAcq(int repeatCount)
        {
            // These preconditions are checked before controls are disabled, so their exceptions
            // reach the caller with the panel left enabled.
            if (!rtDirector.SNOM.IsSpectraReady)
            {
                throw new Exception("System is currently in improper state for spectrum acquisition.");
            }
            if (repeatCount < 1)
            {
                throw new ArgumentOutOfRangeException("Cannot acquire less than one spectra");
            }
            // A reference interferogram needs a separate site. Equal locations, including both
            // null, are rejected.
            if (AcqRefInterferogram && object.Equals(CurTipLocation, RefTipLocation))
            {
                throw new Exception("Reference Site location may not be the same as the current tip location. Please choose a different reference site location.");
            }

            try
            {
                // Disable controls.
                rtDirector.DoDisableControls(this, true);
                
                // Asynchronously start the spectra acquisition
                if (!ThreadPool.QueueUserWorkItem((obj) =>
                {
                    try
                    {
                        this.UpdateTC();

                        // Determine the initial laser wavenumber
                        SpectraConfiguration spectraConfiguration = null;
                        // The laser is started with wavenumber updates suppressed. The flag is
                        // cleared in finally so it never stays set after a failed start.
                        this.suppressWavenumberUpdate = true;
                        try
                        {
                            double wn;
                            // Broadband readiness is checked first, so if both modes report ready
                            // the broadband path is taken. The initial wavenumber is the first
                            // wavenumber of the first segment for broadband and Start for point
                            // spectra.
                            if (rtDirector.SNOM.IsBroadbandSpectraReady)
                            {
                                spectraConfiguration = this.BroadbandConfiguration;
                                wn = (spectraConfiguration as SpectraConfigurationBroadband).Segments[0].Wavenumbers[0];
                            }
                            else if (rtDirector.SNOM.IsPointSpectraReady)
                            {
                                spectraConfiguration = Configuration;
                                wn = spectraConfiguration.Start;
                            }
                            else
                            {
                                throw new Exception("Neither Point nor Broadband Spectra ready");
                            }
                            // Throws when neither mode is ready, and that exception is caught
                            // below and shown with the controls restored.
                            this.StartIR(wn, cxEvent, null);
                        }
                        finally
                        {
                            suppressWavenumberUpdate = false;
                        }                        
                        // Stops before lock-in zeroing and acquisition if the laser start was
                        // cancelled.
                        if (cxEvent.WaitOne(0))
                        {
                            rtDirector.DoEnableControls();
                            return;
                        }

                        // Lockin lock on
                        if (this.IsAutoZeroSelected)
                        {
                            // Phase zeroing runs only after the laser is emitting, and only when
                            // auto-zero is selected.
                            rtDirector.SNOM.ZeroLockinPhase();
                        }
                        
                        // Asynchronous spectra acq start
                        InterferogramParameters interfParms = this.GetInterferogramParameters();
                        if (rtDirector.SNOM.IsBroadbandSpectraReady)
                        {
                            // With no reference loaded, only raw spectra can be produced. If raw
                            // display is also off, the user is asked whether to enable it so the
                            // run shows something.
                            if (this.GetBroadbandReferenceStatus() == RefStatus.NotLoaded && !ShowRawSpectra)
                            {
                                DialogResult notRefResult = MessageBox.Show("No data will be visible. Without a reference only raw spectrum data can be acquired, but this is set to not be displayed. Would you like to set raw spectra to be displayed.",
                                    "Data", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                // Yes turns raw display on, Cancel aborts with controls restored,
                                // and No continues with nothing displayed.
                                if (notRefResult == DialogResult.Yes)
                                {
                                    // ShowRawSpectra is set on the UI thread. Invoke blocks until
                                    // the set completes, so the value read for
                                    // BroadbandSpectrumStart below already reflects the choice.
                                    this.Invoke(new Action(() => { ShowRawSpectra = true; }));
                                }
                                else if (notRefResult == DialogResult.Cancel)
                                {
                                    rtDirector.DoEnableControls();
                                    return;
                                }
                            }
                            // The broadband run passes the reference site only when a reference
                            // interferogram is requested, and forwards Averages, the raw-display
                            // flag and the repeat count.
                            TaskProgressUpdater broadbandReporter = GenerateTaskProgressReporter(
                                interfParms, spectraConfiguration as SpectraConfigurationBroadband);
                            rtDirector.SNOM.BroadbandSpectrumStart(
                                spectraConfiguration as SpectraConfigurationBroadband, interfParms,
                                Averages, CurTipLocation,
                                AcqRefInterferogram ? RefTipLocation : null, ShowRawSpectra,
                                SpectrumStyle, repeatCount, broadbandReporter, this.OnAcqComplete);
                        }
                        else if (rtDirector.SNOM.IsPointSpectraReady)
                        {
                            // The point-spectrum run always passes RefTipLocation and also uses
                            // the bidirectional flag and hop parameters.
                            TaskProgressUpdater pointReporter = GenerateTaskProgressReporter(interfParms, spectraConfiguration);
                            rtDirector.SNOM.PointSpectrumStart(
                                spectraConfiguration, interfParms, this.IsBiDirectional, this.HopParameters,
                                CurTipLocation, RefTipLocation, SpectrumStyle,
                                repeatCount, pointReporter, this.OnAcqComplete);
                        }
                    }

                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e, "Error");
                        rtDirector.DoEnableControls();
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }                
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
                rtDirector.DoEnableControls();
            }
        }

        private void UpdateTC()
        {
            // In auto mode the time-constant box becomes read-only because the value is derived
            // here.
            this.tbTimeConstant.ReadOnly = this.AutoTC;
            if (this.AutoTC)
            {
                // While the AFM scans, the time constant follows the pixel duration of the scan.
                if (rtDirector.AFM.IsScanning)
                {
                    this.UpdateTC(
                        rtDirector.AFM.ScanRate,
                        rtDirector.AFM.ScanResolutionX);
                }
                else
                {
                    // Before a glvi preview acquisition has started, estimate a time constant
                    // As if the sample is touching the tip
                    InterferogramParameters p = GetInterferogramParameters();
                    if (p != null)
                    {
                        // Without a scan, one sample period of the interferogram is used. For
                        // example, a data rate of 1000 Hz gives 0.001 s, and a zero or negative
                        // rate leaves the time constant unchanged.
                        double dataRate = p.DataRate;
                        if (0.0 < dataRate)
                        {
                            UpdateTC(1.0 / dataRate);
                        }
                    }
                }
            }
            else
            {
                // In manual mode the current value is written back through the same setter, so any
                // work the setter does is repeated with the user's value.
                UpdateTC(this.TimeConstant);
            }
        }

        /// <summary>
        /// Half of one pixel's duration. For example, 1 Hz with 256 pixels per line gives 0.5 / 256
        /// = 0.001953125 s.
        /// </summary>
        private void UpdateTC(double scanRateHz, int scanResolutionX)
        {
            this.UpdateTC(0.5 / (scanRateHz * scanResolutionX));
        }

        private void UpdateTC(double pixelDurationSec)
        {
            this.TimeConstant = pixelDurationSec;
        }

        private InterferogramSettings Settings
        {
            // Returns the default interferogram settings from the shared SNOM configuration. It
            // creates and stores any missing level on first access, so it never returns null and
            // every caller shares the same instance.
            get
            {
                InterferometerySettings defaults = null;

                if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings == null)
                {
                    ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings = new InterferometerySettings();
                }
                defaults = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings;

                if (defaults.DefaultSettings == null)
                {
                    defaults.DefaultSettings = new InterferogramSettings();
                }
                return defaults.DefaultSettings;
            }
        }

        private void SetLockinPhaseOffset(int harmonic, double offset)
        {
            try
            {
                // poLock is held while the UI-update block below writes tbPhaseOffset, so a change
                // made there does not start another hardware write if it leads back into this
                // method.
                if (this.poLock)
                {
                    return;
                }
                // Phase offsets are changed only when harmonic editing is enabled in the
                // configuration.
                if (!ConfigFile<ConfigFileSNOM>.Config.HarmonicEditEnabled)
                {
                    return;
                }

                // With a lock-in present, the offset is written on a pool thread, read back, and
                // the read-back value is shown and saved per harmonic. Without one, only the text
                // box is updated.
                if (this.rtDirector.SNOM.Lockin != null)
                {
                    if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try
                        {
                            // Write to the lock-in happens before the loading check, so preloaded
                            // configurations still reach the hardware.
                            this.rtDirector.SNOM.Lockin.PhaseOffset = offset;

                            // On @"Select Preloaded Instrument Configuration" the decorated control values aren't important.
                            if (this.isLoading)
                            {
                                // While loading a preloaded configuration, the read-back and UI
                                // update are skipped.
                                return;
                            }

                            // Polls every 50 ms for up to about 1 s (roughly 20 reads) until the
                            // lock-in reports exactly the requested offset. On timeout, the last
                            // value read is used.
                            DateTime stopTime = DateTime.Now + TimeSpan.FromSeconds(1.0);
                            double newOffset;
                            while (!offset.Equals(newOffset = this.rtDirector.SNOM.Lockin.PhaseOffset) && DateTime.Now < stopTime)
                            {
                                Thread.Sleep(TimeSpan.FromMilliseconds(50.0));
                            }
                            // The UI box and stored setting are updated on the UI thread with the
                            // value the lock-in reported, which can differ from the requested
                            // offset.
                            this.Invoke(new Action<double>(phOffset =>
                                {
                                    try
                                    {
                                        this.poLock = true;
                                        this.tbPhaseOffset.Value = phOffset;
                                        // Persists the offset keyed by harmonic, so
                                        // GetLockinPhaseOffset can return it later without asking
                                        // the lock-in.
                                        this.Settings.SetPhaseOffsetByHarmonic(harmonic, phOffset);
                                    }
                                    catch (Exception ex)
                                    {
                                        Program.ShowErrorMessage(new Exception("Lockin phase offset 'UI' error.", ex), "Error");
                                    }
                                    finally
                                    {
                                        this.poLock = false;
                                    }
                                }), new object[]
                                {
                                    newOffset
                                });
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(new Exception("Can't set phase offset.", ex), "Error");
                        }
                    }))
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
                else
                {
                    // No lock-in: only the text box is set, with tcLock held during the write.
                    try
                    {
                        this.tcLock = true;
                        this.tbPhaseOffset.Value = offset;
                    }
                    finally
                    {
                        this.tcLock = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Can't set phase offset.", ex);
            }
        }

        private double GetLockinPhaseOffset(int harmonic)
        {
            // Lookup order: first the offset saved for this harmonic in the settings, then the
            // first active lock-in demodulator whose harmonic matches, and finally 0.0.
            if (this.Settings.phaseOffsetMap.ContainsKey(harmonic))
            {
                return this.Settings.GetPhaseOffsetByHarmonic(harmonic);
            }
            else if (this.rtDirector.SNOM.Lockin != null)
            {                
                // Demodulators are scanned in the order GetActiveDemods returns them, and the
                // first match wins.
                foreach (int demodID in this.rtDirector.SNOM.Lockin.GetActiveDemods())
                {
                    if (object.Equals(harmonic, this.rtDirector.SNOM.Lockin.GetHarmonic(demodID)))
                    {
                        return this.rtDirector.SNOM.Lockin.GetPhaseOffset(demodID);
                    }
                }
            }
            // Reached when nothing is saved, no lock-in exists, or no active demodulator uses this
            // harmonic.
            return 0.0;
        }

        private void UpdateGraphYAxis(DataChannel channel, IEnumerable<WaveformPlot> plots)
        {
            if (channel == null)
            {
                throw new ArgumentNullException();
            }
            // Caption is the channel label followed by its units in parentheses. It also serves as
            // the key for finding an existing axis, so channels with the same label and units
            // share one y-axis.
            string label = string.Format("{0} ({1})",
                channel.Label, channel.Units);
            Color color = Color.SteelBlue;
            // SteelBlue is kept if reading the channel's color throws.
            try
            {
                color = channel.LineColor;
            }
            catch
            {
            }

            // An existing axis with the same caption is reused, and a new one with a visible
            // baseline is added only when none matches.
            YAxis yAxis = null;
            foreach (YAxis axis in this.graphInterferogram.YAxes)
            {
                if (string.Equals(axis.Caption, label))
                {
                    yAxis = axis;
                    break;
                }
            }
            // New axes are appended to the graph's axis collection, while axes that no plot uses
            // any more are removed at the end of ConfigureGraph.
            if (yAxis == null)
            {
                yAxis = new YAxis();
                yAxis.BaseLineVisible = true;
                this.graphInterferogram.YAxes.Add(yAxis);
            }
            // Caption and color are applied even to a reused axis, so the color follows the
            // channel's current line color.
            yAxis.Caption = label;
            yAxis.CaptionForeColor = color;

            foreach (WaveformPlot p in plots)
            {
                p.YAxis = yAxis;
                p.LineColor = color;
            }
        }

        private void ConfigureGraph(IEnumerable<DataChannel> signalChannels)
        {
            // Up to four channels are allowed, and each channel gets four plots: trace, retrace,
            // aged trace and aged retrace, for at most 16 plots.
            var channels = signalChannels.ToArray();
            if (4 < channels.Length)
            {
                throw new ArgumentOutOfRangeException("Number of acquired channels exceeded the maximum.");
            }

            // Layout is suspended during the rebuild and resumed in finally, even if configuration
            // fails.
            this.graphInterferogram.SuspendLayout();

            // At least one plot (needed for cloning).
            if (this.graphInterferogram.Plots.Count == 0)
            {
                // An initial plot with its own axes is created when the graph is empty, because
                // added plots copy their axes from plot 0.
                WaveformPlot p = new WaveformPlot();
                p.XAxis = new XAxis();
                p.YAxis = new YAxis();
                this.graphInterferogram.Plots.Add(p);
            }

            try
            {
                // The storage dictionaries map channel to plot. They are inverted into
                // plot-to-channel maps before and after reassignment so a reused plot can be
                // checked for a channel change.
                var old = new Dictionary<WaveformPlot, DataChannel>();
                var @new = new Dictionary<WaveformPlot, DataChannel>();
                foreach (var kvp in this.TracePlotStorage)
                {
                    old[kvp.Value] = kvp.Key;
                }
                foreach (var kvp in this.RetracePlotStorage)
                {
                    old[kvp.Value] = kvp.Key;
                }
                foreach (var kvp in this.AgedTracePlotStorage)
                {
                    old[kvp.Value] = kvp.Key;
                }
                foreach (var kvp in this.AgedRetracePlotStorage)
                {
                    old[kvp.Value] = kvp.Key;
                }

                // Arrays and storage are rebuilt from scratch for the new channel list.
                this.RetracePlots = new WaveformPlot[channels.Length];
                this.TracePlots = new WaveformPlot[channels.Length];
                this.AgedRetracePlots = new WaveformPlot[channels.Length];
                this.AgedTracePlots = new WaveformPlot[channels.Length];
                this.TracePlotStorage.Clear();
                this.RetracePlotStorage.Clear();
                this.AgedTracePlotStorage.Clear();
                this.AgedRetracePlotStorage.Clear();

                // Resize the plot array.
                while (4 * channels.Length > this.graphInterferogram.Plots.Count)
                {
                    // Added plots share plot 0's x- and y-axes until UpdateGraphYAxis assigns each
                    // its channel's axis.
                    WaveformPlot p = new WaveformPlot();
                    p.XAxis = this.graphInterferogram.Plots[0].XAxis;
                    p.YAxis = this.graphInterferogram.Plots[0].YAxis;
                    this.graphInterferogram.Plots.Add(p);
                }
                // Surplus plots are removed from the end, leaving exactly four per channel.
                while (4 * channels.Length < this.graphInterferogram.Plots.Count)
                {
                    this.graphInterferogram.Plots.RemoveAt(this.graphInterferogram.Plots.Count - 1);
                }

                // Assign plots to data channels.
                int graph_i = channels.Length * 4;
                // Plots are handed out from the end of the list downward. For example, with 2
                // channels and 8 plots, retrace gets plots 7 and 6, trace gets 5 and 4, aged
                // retrace gets 3 and 2, and aged trace gets 1 and 0.
                for (int tmp_i = 0; tmp_i < this.RetracePlots.Length; tmp_i++)
                {
                    this.RetracePlots[tmp_i] = this.graphInterferogram.Plots[--graph_i];
                    this.RetracePlotStorage[channels[tmp_i]] = this.RetracePlots[tmp_i];
                    @new[this.RetracePlots[tmp_i]] = channels[tmp_i];
                }
                for (int tmp_i = 0; tmp_i < this.TracePlots.Length; tmp_i++)
                {
                    this.TracePlots[tmp_i] = this.graphInterferogram.Plots[--graph_i];
                    this.TracePlotStorage[channels[tmp_i]] = this.TracePlots[tmp_i];
                    @new[this.TracePlots[tmp_i]] = channels[tmp_i];
                }
                for (int tmp_i = 0; tmp_i < this.AgedRetracePlots.Length; tmp_i++)
                {
                    this.AgedRetracePlots[tmp_i] = this.graphInterferogram.Plots[--graph_i];
                    this.AgedRetracePlotStorage[channels[tmp_i]] = this.AgedRetracePlots[tmp_i];
                    @new[this.AgedRetracePlots[tmp_i]] = channels[tmp_i];
                }
                for (int tmp_i = 0; tmp_i < this.AgedTracePlots.Length; tmp_i++)
                {
                    this.AgedTracePlots[tmp_i] = this.graphInterferogram.Plots[--graph_i];
                    this.AgedTracePlotStorage[channels[tmp_i]] = this.AgedTracePlots[tmp_i];
                    @new[this.AgedTracePlots[tmp_i]] = channels[tmp_i];
                }

                // Clear data for reused plot indices.
                foreach (WaveformPlot p in @new.Keys)
                {
                    // A plot that survives but now belongs to a different channel has its data
                    // cleared, so data from the old channel is not shown under the new axis. Plots
                    // that keep their channel keep their data.
                    if (old.ContainsKey(p) && !object.Equals(@new[p], old[p]))
                    {
                        p.ClearData();
                    }
                }

                // Label y-axes.
                for (int i = 0; i < channels.Length; i++)
                {
                    this.UpdateGraphYAxis(channels[i], new WaveformPlot[] {
                        this.TracePlots[i],
                        this.RetracePlots[i],
                        this.AgedTracePlots[i],
                        this.AgedRetracePlots[i]
                    });
                    // UpdateGraphYAxis gives all four plots the channel color. Retrace then gets
                    // the alternate color, and the aged plots get the trace and retrace colors
                    // lightened by a factor of 2.0.
                    this.RetracePlots[i].LineColor = this.GetAltColor(this.TracePlots[i].LineColor);
                    this.AgedTracePlots[i].LineColor = this.Lighten(this.TracePlots[i].LineColor, 2.0);
                    this.AgedRetracePlots[i].LineColor = this.Lighten(this.RetracePlots[i].LineColor, 2.0);
                }

                // Label x-axes.
                XAxis xAxis = this.graphInterferogram.Plots[0].XAxis;
                // Units come from the sweep start in the reference mirror motor scale, and the
                // caption is plain OPD when no sweep start is available.
                var sweepStart = this.controlPanelSettings.GetSweepStart(ReferenceMirrorMotorScale);
                if (sweepStart != null)
                {
                    xAxis.Caption = string.Format("OPD ({0})", sweepStart.Units.ToString());
                }
                else
                {
                    xAxis.Caption = "OPD";
                }

                // Remove stale y-axes.
                try
                {
                    // Axes no longer used by any plot are collected first and removed afterwards,
                    // so the axis collection isn't modified while it is being enumerated.
                    var staleAxes = new List<YAxis>();
                    var activeAxes = (from p in
                                 this.TracePlots.Concat(
                                 this.RetracePlots.Concat(
                                 this.AgedTracePlots.Concat(
                                 this.AgedRetracePlots)))
                         let axis = p.YAxis
                         select axis)
                        .Distinct()
                        .ToArray(); 
                    // This includes the axis created for the initial plot, once every plot has
                    // moved to a channel axis.
                    foreach (YAxis axis in this.graphInterferogram.YAxes)
                    {
                        if (!activeAxes.Contains(axis))
                        {
                            staleAxes.Add(axis);
                        }
                    }
                    foreach (YAxis axis in staleAxes)
                    {
                        this.graphInterferogram.YAxes.Remove(axis);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Error removing stale y-axis information.", ex);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error configuring interferogram graphs.", ex);
            }
            finally
            {
                // Runs whether configuration succeeded or failed.
                this.graphInterferogram.ResumeLayout();
            }          
        }

        /// <summary>
        /// Cursors are configured first and the imaging layout is updated after them.
        /// </summary>
        private void ConfigureImaging()
        {
            // Configure cursors.
            ConfigureCursors();

            // Update layout.
            UpdateImagingModeLayout();
        }
    }
}
