/*
 * Pushes the IR control panel's UI settings to the NanoIR realtime hardware and keeps the panel in
 * step with it. It starts and stops the IR laser, configures the co-averager, tunes the pulse
 * rate, and rewrites the ring-frequency plug-in chains. It also lays out the spectra and general
 * groups and derives spectra resolution from wavenumber range and size. StartIR and StopIR run
 * inline when given no callback; with a callback they re-run themselves on the thread pool and
 * report through it. The isLoading and usrp_ignore fields stop value-changed handlers from
 * re-entering while fields are written. The killthreads event ends the PLL monitor thread, and
 * KillThreads joins that thread and disposes the channels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.Utilities;
using System.Runtime.InteropServices;
using System.Threading;
using Lorvovia.Logger;
using Utilities = Lorvovia.Utilities;
using AnalysisStudio.AFM;

namespace AnalysisStudio.NanoIR
{
    public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper
    {
        /// <summary>
        /// Plain holder for two spectra configurations and two flags; both flags start false and
        /// nothing here fills the configurations.
        /// </summary>
        public class IRSettingsPersistenceObject
        {
            public SpectraConfiguration ActiveConfig;
            public SpectraConfiguration MultiConfig;

            public bool EnableMulti = false;
            public bool PointResPrimacy = false;
        }

        /// <summary>
        /// Serialises callback sections on one static monitor shared by every panel instance, so a
        /// second thread blocks in the constructor until the first instance is disposed. Monitor is
        /// re-entrant, so nested use on the same thread does not deadlock. Dispose must run on the
        /// thread that constructed the lock, since Monitor.Exit from another thread throws
        /// SynchronizationLockException; a using block keeps that pairing.
        /// </summary>
        private class CallbackLock : IDisposable
        {
            private static readonly object callbackLock = new object();

            /// <summary>
            /// Stays null when the parameterless constructor was used, so Dispose then leaves
            /// ControlPanelIR.InCallback untouched.
            /// </summary>
            private bool? m_bCacheState;

            public CallbackLock()
            {
                Monitor.Enter(callbackLock);
            }

            /// <summary>
            /// Chaining to this() takes the monitor first, so saving and overwriting InCallback
            /// happens under the lock and cannot interleave with another CallbackLock.
            /// </summary>
            public CallbackLock(bool bLockState)
                : this()
            {
                m_bCacheState = ControlPanelIR.InCallback;
                ControlPanelIR.InCallback = bLockState;
            }

            public void Dispose()
            {
                if (m_bCacheState.HasValue)
                { ControlPanelIR.InCallback = m_bCacheState.Value; }

                // The saved InCallback value is restored before the monitor is released, so the
                // next thread to enter sees the restored flag.
                Monitor.Exit(callbackLock);
            }
        }

        /// <summary>
        /// Returns false only when the user declines to continue after a failed pre-acquire test;
        /// every other path returns true. The test runs only when enhanced mode is checked and the
        /// optimizer is not fixed. A pool watchdog gives AcquireData 10 seconds; if completeEvent
        /// is not set by then, it records a TimeoutException and sets cxEvent, the same handle
        /// passed to AcquireData. CalculateAll runs when there was no error, or when
        /// interruptOnFail is false even after a timeout. It does not run when the user answers Yes
        /// after a failure.
        /// </summary>
        private bool CheckEnhancedMode(bool interruptOnFail)
        {
            if (m_chkEnhancedMode.Checked && !enhancedSpectraOptimize.IsFixed)
            {
                EventWaitHandle cxEvent = new ManualResetEvent(false);
                EventWaitHandle completeEvent = new ManualResetEvent(false);
                Exception error = null;

                if (!ThreadPool.QueueUserWorkItem(_ =>
                   {
                       try
                       {
                           // WaitOne returns false only when the 10 seconds elapse before
                           // completeEvent is set, which is the timeout case.
                           if (!completeEvent.WaitOne(TimeSpan.FromSeconds(10)))
                           {
                               error = new TimeoutException();
                               cxEvent.Set();
                           }
                       }
                       catch { }
                   }))
                {
                    // A false return from queuing the watchdog is turned into an exception before
                    // any acquisition starts.
                    throw new Exception("Insufficient system resources.");
                }

                // AcquireData receives cxEvent, the same handle the watchdog sets on timeout. It
                // also receives the spectra co-average exponent, not the imaging one.
                enhancedSpectraOptimize.AcquireData(cxEvent, SpectraCoaveragesLog2);
                // Setting completeEvent after AcquireData returns releases the watchdog early, so
                // a finished acquisition is not recorded as a timeout.
                completeEvent.Set();

                // Example: acquisition exceeds 10 s with interruptOnFail true, so the user is
                // asked. Yes falls through to return true without CalculateAll, and No returns
                // false.
                if (error != null && interruptOnFail)
                {
                    string msg = "The 'MF Enhanced Mode' pre-acquire test has failed.\n\n";
                    msg += "Would you like to continue anyway?";

                    DialogResult result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, msg, "Continue with acquisition?",
                                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                       MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.No)
                    { return false; }
                }
                else
                {
                    enhancedSpectraOptimize.CalculateAll();
                }
            }

            return true;
        }

        /// <summary>
        /// May be raised off the UI thread; UpdateLabel marshals the text change. The "{0:0}"
        /// format rounds to a whole number, so a position of 12.6 shows as "13 pt".
        /// </summary>
        void Actuators_FocusPositionUpdated(object sender, FocusPositionEventArgs e)
        {
            if (rtDirector.AFM.IsEngaging)
            {
                // This is a workaround to a situation where entering engage causes the UI to
                // become unresponsive. As soon as engage completes, updates are desired once again.
                return;
            }

            try
            {
                UpdateLabel(lblIRFocusPos, string.Format("{0:0} pt", e.Position));
            }
            catch (Exception exp)
            {
                // A formatting or label failure shows "err" in the label and logs the exception
                // instead of letting it leave the event handler.
                UpdateLabel(lblIRFocusPos, "err");

                Logger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Does nothing while IR is acquiring, so a running acquisition is never reconfigured.
        /// Otherwise the steps run in order: disarm, flush, configure with the HS sample rate,
        /// imaging co-averages, trigger and delay, then record the co-average count. Example:
        /// ImagingCoaveragesLog2 = 5 stores 32 in IRImagingCoAverages.
        /// </summary>
        private void ConfigureCoAverager()
        {
            if (rtDirector.NanoIR.IRAcquiring) { return; }

            Program.WriteDebugToLog("ConfigureCoAverager: commencing");

            Program.WriteDebugToLog("ConfigureCoAverager: IR6455.DisarmCoAverager");
            rtDirector.NanoIR.IR6455.DisarmCoAverager();

            Program.WriteDebugToLog("ConfigureCoAverager: FlushCoAverager");
            rtDirector.NanoIR.IR6455.FlushCoAverager();

            // the laser pulse can be on two different channels
            // setting upt the corresponding proper trigger
            CoAvgTrigger trigger;
            ConfigFileIR6455.LaserPulse lTrigger = rtDirector.NanoIR.IR6455Config.LaserPulseSource;
            // Only Trig2 maps to HiRes1; every other source, None included, uses the External
            // trigger.
            if (lTrigger == ConfigFileIR6455.LaserPulse.Trig2)
            { trigger = CoAvgTrigger.HiRes1; }
            else { trigger = CoAvgTrigger.External; }

            // configure the imaging coaverages
            rtDirector.NanoIR.IRConfigureHSCoAvg(
                sampleRate: ConfigFile<ConfigFileIR6455>.Config.HSSampleRate,
                coaveragesLog2: ImagingCoaveragesLog2,
                arm: CoAvgReArm.Automatic,
                trig: trigger,
                delay: rtDirector.NanoIR.IR6455Config.Delay);

            // The power of two comes back as a double, and the int cast stores it as a count.
            rtDirector.NanoIR.IRImagingCoAverages = (int)Math.Pow(2.0, ImagingCoaveragesLog2);

            // When the stop button is hidden, the board is left disarmed and flushed after
            // configuration.
            if (m_btnStopLaser.Visible)
            {
                Program.WriteDebugToLog("ConfigureCoAverager: ArmCoAverager");

                // after the laser is on, we need to prepare IR6455 for data acquisition by arming
                // the IR6455 board
                rtDirector.NanoIR.IR6455.ArmCoAverager();
            }

            Program.WriteDebugToLog("ConfigureCoAverager: finished");
        }

        /// <summary>
        /// With a null callback this runs synchronously on the caller's thread and wraps any
        /// failure as "Error starting IR laser.". With a callback it queues itself with a null
        /// callback on the thread pool. The callback then receives null on success or the wrapped
        /// exception, and it runs on the pool thread, so UI work in it must marshal. An
        /// already-signalled cxEvent returns at once with no error.
        /// </summary>
        private void StartIR(WaitHandle cxEvent, Action<Exception> callback)
        {
            if (callback == null)
            {
                try
                {
                    // cxEvent may be null. WaitOne(0) only polls, so a cancellation raised before
                    // the start skips all hardware work.
                    if ((cxEvent != null) && (cxEvent.WaitOne(0)))
                    {
                        return;
                    }

                    ILaserControl lc = rtDirector.NanoIR;

                    if (lc == null)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }

                    // The order matters: the alignment laser goes off and the boxcar is cleared
                    // first. The UI-derived time window, gain, power maximizer, co-averager and
                    // frequency search are pushed next. The acquisition thread starts before
                    // lc.Start receives the beam and boxcar settings.
                    rtDirector.NanoIR.TurnOffAlignmentLaser();
                    lc.Boxcar.Clear(cxEvent);
                    UpdateTimeWindow();
                    UpdateGain();
                    UpdatePowerMaximizer();
                    ConfigureCoAverager();
                    UpdateFrequencySearch();
                    rtDirector.NanoIR.IRCoAverageStartACQThread();

                    // The wavenumber is rounded to six decimals, the same rounding used by
                    // AutoSetPulseRate and UpdatePowerMaximizer.
                    BeamSteeringControl beamSettings = new BeamSteeringControl()
                            {
                                Target = BeamTarget.Tip,
                                Wavenumber = Math.Round(m_tbWavenumber.ValueCenti, 6),
                                Power = m_tbLaserPower.ValueHecto,
                                Polarization = m_tbPolarization.Value,
                                UseSoftOffsets = true,
                                BlockBeam = false,
                                Exclude = null
                            };

                    // The trigger uses the same Trig2-to-HiRes1, otherwise External, mapping as
                    // ConfigureCoAverager. The sample rate here comes from SampleRateValue()
                    // rather than HSSampleRate.
                    BoxcarControl boxSettings = new BoxcarControl()
                            {
                                Coaverages = HardwareInterfaceNanoIR6455.CoAvgLog2ToCoAvg(ImagingCoaveragesLog2),
                                SampleRateHz = ConfigFile<ConfigFileIR6455>.Config.SampleRateValue(),
                                SampleSize = ConfigFile<ConfigFileIR6455>.Config.SampleSize,
                                CaptureDelayUs = ConfigFile<ConfigFileIR6455>.Config.Delay,
                                Trigger = ConfigFileIR6455.LaserPulse.Trig2 == ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource ? CoAvgTrigger.HiRes1 : CoAvgTrigger.External,
                                ReArm = CoAvgReArm.Automatic,
                                FFTEnable = ConfigFile<ConfigFileIR6455>.Config.EnableRingFFT,
                                Window = FFTWindow.HalfGaussian
                            };

                    lc.Start(beamSettings, boxSettings, cxEvent, null);
                }
                catch (Exception exp)
                {
                    // Callers see one message, with the original failure kept as InnerException.
                    throw new Exception("Error starting IR laser.", exp);
                }
            }
            else
            {
                // The pool item calls StartIR with a null callback, so the synchronous branch
                // above does the work and its wrapped exception reaches the callback.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception error = null;

                        try
                        {
                            StartIR(cxEvent, null);
                        }
                        catch (Exception expCaught)
                        {
                            error = expCaught;
                        }
                        finally
                        {
                            // The callback sits in finally, so it runs exactly once whether the
                            // start succeeded or threw.
                            callback(error);
                        }
                    }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Mirrors StartIR: it runs inline when callback is null, and otherwise runs on the pool
        /// and reports null or the wrapped "Error stopping IR laser." exception. There is no
        /// cancellation handle.
        /// </summary>
        private void StopIR(Action<Exception> callback)
        {
            if (callback == null)
            {
                try
                {
                    ILaserControl lc = rtDirector.NanoIR;

                    if (lc == null)
                    {
                        throw new Exception("Unable to get laser control interface.");
                    }

                    lc.Stop();
                }
                catch (Exception exp)
                {
                    throw new Exception("Error stopping IR laser.", exp);
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(_ =>
                    {
                        Exception error = null;

                        try
                        {
                            StopIR(null);
                        }
                        catch (Exception expCaught)
                        {
                            error = expCaught;
                        }
                        finally
                        {
                            callback(error);
                        }
                    }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Background loop that reflects the PLL state in the UI every 0.25 s until killthreads is
        /// set. Because it uses the synchronous Invoke, it first polls every 50 ms for the window
        /// handle, or for shutdown. The UI is updated when the enabled state differs from the last
        /// shown state, and on every pass while the PLL is on. While on, the pulse-rate box is
        /// read-only and shows the measured rate.
        /// </summary>
        private void PLLMonitorThreadProc()
        {
            try
            {
                // Wait until we have win32 handle for synchronous Invoke.
                while (!this.IsHandleCreated && !killthreads.WaitOne(TimeSpan.FromSeconds(0.05))) ;

                // Check the hardware.
                IPulseRatePLLProvider cxPLL = rtDirector.NanoIR.PLLController;
                // Without a PLL controller the thread ends at once and the PLL status and
                // pulse-rate box are never touched.
                if (cxPLL == null) { return; }

                // Run loop to check PLL status and IR rep rate.
                const double SECONDS_PER_LOOP = 0.25;
                // Null means nothing has been shown yet, so the first pass always updates the UI.
                bool? bCachePLLState = null;

                while (!killthreads.WaitOne(TimeSpan.FromSeconds(SECONDS_PER_LOOP)))
                {
                    {// Check control state.
                        pllOn = cxPLL.Enabled;

                        bool? bCheckPLLState = bCachePLLState;

                        // Lifted comparison: a null cache against false counts as different, so
                        // PLL-off is shown once. After that, an off PLL causes no Invoke until it
                        // turns on.
                        if (bCheckPLLState != pllOn || pllOn)
                        {
                            // Check PLL rate.
                            double pulseRate = cxPLL.PulseRateHz;

                            // Update UI.
                            this.Invoke((Action)(() =>
                            {
                                paramPLLStatus.Visible = pllOn;
                                m_tbPulseRate.ReadOnly = pllOn;
                                m_tbPulseRate.Value = pulseRate;
                            }));

                            // Update cache.
                            bCachePLLState = pllOn;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Shutting down.
                if (exp is ThreadInterruptedException) { return; }

                // Unexpected termination detected.
                Program.ShowErrorMessage(new Exception("PLL-Monitor error. Please restart Analysis Studio.", exp));
            }
        }

        /// <summary>
        /// Sets killthreads first, which wakes both monitor loops from their WaitOne. Each thread
        /// gets TimeOutThreadJoin to finish; on timeout it is aborted and given half a second. The
        /// Mirage channels are released only after both threads are handled.
        /// </summary>
        public override void KillThreads()
        {
            killthreads.Set();

            // Once this thread goes, lasers will NOT get updates from the focus dependency!
            if (focusMonitorThread != null && focusMonitorThread.IsAlive)
            {
                if (!focusMonitorThread.Join(TimeOutThreadJoin))
                {
                    focusMonitorThread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                }
            }

            if (pllMonitorThread != null && pllMonitorThread.IsAlive)
            {
                if (!pllMonitorThread.Join(TimeOutThreadJoin))
                {
                    pllMonitorThread.Abort();
                    Thread.Sleep(TimeSpan.FromSeconds(0.5));
                }
            }

            // The field is cleared before Dispose, so later readers see null rather than a
            // disposed channel. The as-cast yields null for a non-disposable object, and disposal
            // is then skipped.
            IDisposable disposableChannel = mirageDefChannel as IDisposable;
            mirageDefChannel = null;
            if (disposableChannel != null)
            { disposableChannel.Dispose(); }

            disposableChannel = mirageFFTChannel as IDisposable;
            mirageFFTChannel = null;
            if (disposableChannel != null)
            { disposableChannel.Dispose(); }
        }

        /// <summary>
        /// True forces the bandpass off whatever the checkbox says; false restores the checkbox
        /// state. Location and width are converted with Prefix.None, the same hardware call
        /// UpdateFrequencySearch makes, but without touching the plug-in chains.
        /// </summary>
        private void BandpassDefeat(bool bDefeat)
        {
            rtDirector.NanoIR.IRConfigureFreqDetect(
                m_tbFreqSearchLoc.DataValue.ConvertValue(Prefix.None),
                m_tbFreqSearchWidth.DataValue.ConvertValue(Prefix.None),
                bandPassEn: !bDefeat && m_chkBandPassEn.Checked,
                filterForce: ConfigFile<ConfigFileNanoIR>.Config.BandpassFilter.Force);
        }

        /// <summary>
        /// Throws when no laser pulse source is configured. Otherwise it pushes wavenumber and
        /// pulse parameters, showing the returned parameters in the UI. It then sets the wavelength
        /// asynchronously and waits for that, starts the laser, and retunes the pulse rate from the
        /// UI value. The tuned rate is written back on the UI thread. A signalled cxEvent returns
        /// quietly at each checkpoint, and every failure surfaces as "Pulse rate tuning failed.".
        /// </summary>
        private void AutoSetPulseRate(WaitHandle cxEvent)
        {
            double pulseRateHz = 0.0;

            try
            {
                // Check hardware.
                if (ConfigFileIR6455.LaserPulse.None == rtDirector.NanoIR.IR6455Config.LaserPulseSource)
                {
                    throw new Exception(@"IR Laser pulse tuning is not supported for current configuration.");
                }

                // Adjust pulse period to be optimal.
                rtDirector.NanoIR.Wavenumber = Math.Round(m_tbWavenumber.ValueCenti, 6);
                UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));

                EventWaitHandle tuneComplete = new ManualResetEvent(false);
                Exception exErr = null;
                rtDirector.NanoIR.IRSetWavelength(Math.Round(m_tbWavenumber.ValueCenti, 6),
                                                  m_tbLaserPower.ValueHecto,
                                                  rtDirector.NanoIR.RotaryPolarization,
                                                  (rate, ex) =>
                                                  {
                                                      exErr = ex;
                                                      tuneComplete.Set();
                                                  });

                // Blocks with no timeout until the wavelength callback fires or cancellation is
                // signalled. cxEvent must be non-null here, because WaitAny rejects null handles.
                WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent });

                // Cancellation wins even if tuning also completed, so a cancelled run never starts
                // the laser.
                if (cxEvent.WaitOne(0)) { return; }

                if (exErr != null)
                {
                    // A tuning error stops the laser before rethrowing; the outer catch then wraps
                    // the error.
                    rtDirector.NanoIR.IRStopLaser(false);
                    throw exErr;
                }

                rtDirector.NanoIR.IRStartLaser(cxEvent);

                if (cxEvent.WaitOne(0)) { return; }

                pulseRateHz = m_tbPulseRate.Value;
                // pulseRateHz is passed by ref, so the value written to the UI is whatever
                // RetunePulseRate leaves in it. When cancelled, the UI keeps its old value.
                rtDirector.NanoIR.RetunePulseRate(cxEvent, ref pulseRateHz);

                if (!cxEvent.WaitOne(0))
                {
                    Program.AssureInvoke(this, () =>
                        {
                            m_tbPulseRate.Value = pulseRateHz;
                        });
                }
            }
            catch (Exception exp)
            {
                throw new Exception("Pulse rate tuning failed.", exp);
            }
        }

        /// <summary>
        /// Switches the spectra group between single-range fields and the multi-configuration view.
        /// Both layouts are suspended, and each ResumeLayout sits in its own finally, so they
        /// resume in reverse order even when an exception is wrapped as "(1)".
        /// </summary>
        private void UpdateSpectraLayout()
        {
            m_gbSpectra.SuspendLayout();

            try
            {
                m_layoutSpectra.SuspendLayout();

                try
                {
                    if (!m_chkEnableMulti.Checked)
                    {
                        m_labelSpectraPointRes.Visible = false;

                        btnMultiConfig.Visible = false;

                        m_paramMultiInfo1.Visible = false;
                        m_paramMultiInfo2.Visible = false;
                        m_paramMultiInfo3.Visible = false;

                        m_paramSpectraSize.Visible = true;
                        m_paramStartWavenumber.Visible = true;
                        m_paramEndWavenumber.Visible = true;
                        m_rbSpectraPointRes.Visible = true;
                    }
                    else
                    {
                        m_paramSpectraSize.Visible = false;
                        m_paramStartWavenumber.Visible = false;
                        m_paramEndWavenumber.Visible = false;
                        m_rbSpectraPointRes.Visible = false;

                        // In multi mode the point-resolution radio is hidden but selected and
                        // m_rbResPt is cleared. UpdateSpectraResolutionParameters therefore takes
                        // its branch that derives spectra size from point resolution.
                        m_rbSpectraPointRes.Checked = true;
                        m_rbResPt.Checked = false;
                        m_labelSpectraPointRes.Visible = true;

                        btnMultiConfig.Visible = true;

                        m_paramMultiInfo1.Visible = true;
                        m_paramMultiInfo2.Visible = true;
                        m_paramMultiInfo3.Visible = true;
                    }
                }
                finally
                {
                    m_layoutSpectra.ResumeLayout(true);
                }
            }
            catch (Exception exp)
            {
                throw new Exception("There was a parameter layout problem. (1)", exp);
            }
            finally
            {
                m_gbSpectra.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Raises only the control's minimum height, keeping the current width. The height is the
        /// taller of the general and spectra group stacks plus the power-maximizer group when
        /// shown. Example: stacks of 300 and 350, with a maximizer of 80 and margins of 3 and 3,
        /// give 350 + 86 = 436.
        /// </summary>
        private void UpdateLayoutParameters()
        {
            this.SuspendLayout();

            try
            {
                // Power Maximizer.
                bool bPowerMaxVisible = (ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer
                                         && (!rtDirector.Actuators.IRRotaryPolarizerEnabled
                                             || !rtDirector.Actuators.IsWireGridPolarizerEnabled));

                // General group required panel height.
                int nSpectraPanelHeight = (tableLayoutPanel5.Top
                                           + m_gbGeneral.Top
                                           + m_layoutGeneral.Bottom
                                           + m_layoutGeneral.Margin.Bottom
                                           + m_gbGeneral.Padding.Bottom
                                           + m_gbGeneral.Margin.Bottom);

                // Spectra group required panel height.
                int nImagingPanelHeight = (tableLayoutPanel5.Top
                                           + m_gbSpectra.Top
                                           + m_layoutSpectra.Bottom
                                           + m_layoutSpectra.Margin.Bottom
                                           + m_gbSpectra.Padding.Bottom
                                           + m_gbSpectra.Margin.Bottom);

                // Power Maximizer required panel height.
                int nPowerMaximizerPanelHeight = (bPowerMaxVisible
                                                      ? (m_gbPowerMaximizer.Height
                                                         + m_gbPowerMaximizer.Margin.Top
                                                         + m_gbPowerMaximizer.Margin.Bottom)
                                                      : 0);

                // Required panel height.
                int nPanelHeight = (Math.Max(nSpectraPanelHeight, nImagingPanelHeight) + nPowerMaximizerPanelHeight);

                // Set drawing area.
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, nPanelHeight);
            }
            catch (Exception exp)
            {
                throw new Exception("There was a parameter layout problem. (2)", exp);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Invoke is synchronous and re-enters this method on the UI thread, where InvokeRequired
        /// is false and the text is set.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke((Action<Label, string>)UpdateLabel, label, text);
                return;
            }

            label.Text = text;
        }

        /// <summary>
        /// Enhanced mode defeats the bandpass filter; clearing it restores the checkbox's bandpass
        /// choice.
        /// </summary>
        private void UpdateSpectraParameters()
        {
            BandpassDefeat(m_chkEnhancedMode.Checked);

            rtDirector.NanoIR.IRKeepRawData = this.m_chkKeepRawData.Checked;
        }

        private void UpdateWavenumber()
        {
            UpdateWavenumber(false);
        }

        /// <summary>
        /// After the director takes the panel's laser values, the spin boxes are refilled from the
        /// director's pulse rate, width, duty cycle and primacy, so they show what the controller
        /// settled on. The refill is skipped while isLoading is set.
        /// </summary>
        private void UpdateWavenumber(bool forceUpdate, bool overrideAcqMode = false)
        {
            // We needed to add a method, since the rtDirector holds the IRACQMode and this forceUpdate path is used outside control panel
            // that is already setting the mode.
            rtDirector.NanoIR.UpdateLaserParametersFromControlPanel
            (Wavenumber, LaserPower, LaserPolarization, DirectorOfRealtimeManagement.AcqMode.NanoIR, IRPulseParameters, forceUpdate, overrideAcqMode);

            //updates the spinboxes to match the controller values
            UpdatePulseParameters(new ManagerRealTimeNanoIR.PulseParams
            {
                PulseRate_kHz = rtDirector.NanoIR.PulseRate,
                PulseWidth_ns = rtDirector.NanoIR.PulseWidth,
                DutyCycle_Percent = rtDirector.NanoIR.DutyCycle,
                DutyCyclePrimacy = rtDirector.NanoIR.DutyCyclePrimacy,
            });
        }

        /// <summary>
        /// Sends search location and width to the hardware frequency detector. It then copies the
        /// same values, unconverted, into the peak-find and cut-segment plug-ins of the three
        /// ring-frequency chains. Plug-ins of other types and chains with other IDs are left
        /// unchanged.
        /// </summary>
        private void UpdateFrequencySearch()
        {
            rtDirector.NanoIR.IRConfigureFreqDetect(
                m_tbFreqSearchLoc.DataValue.ConvertValue(Prefix.None),
                m_tbFreqSearchWidth.DataValue.ConvertValue(Prefix.None),
                bandPassEn: m_chkBandPassEn.Checked,
                filterForce: ConfigFile<ConfigFileNanoIR>.Config.BandpassFilter.Force);

            foreach (PlugInDataChain pic in rtDirector.NanoIR.IRDefaultChannels)
            {
                if (pic.ID == "ringfreq" ||
                    pic.ID == "ringfreqamplitude" ||
                    pic.ID == "ringfreqrms")
                {
                    foreach (PlugIn pi in pic.PlugIns)
                    {
                        if (pi is PlugInGaussianPeakFind)
                        {
                            PlugInGaussianPeakFind pf = (PlugInGaussianPeakFind)pi;
                            pf.SearchLocation = m_tbFreqSearchLoc.Value;
                            pf.SearchWidth = m_tbFreqSearchWidth.Value;
                        }
                        else if (pi is PlugInGaussianPeakFindAmplitude)
                        {
                            PlugInGaussianPeakFindAmplitude pf = (PlugInGaussianPeakFindAmplitude)pi;
                            pf.SearchLocation = m_tbFreqSearchLoc.Value;
                            pf.SearchWidth = m_tbFreqSearchWidth.Value;
                        }
                        else if (pi is PlugInCutSegment)
                        {
                            PlugInCutSegment pf = (PlugInCutSegment)pi;
                            pf.Location = m_tbFreqSearchLoc.Value;
                            pf.Width = m_tbFreqSearchWidth.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the delay and window fields, asynchronously through BeginInvoke when off
        /// the UI thread. In the three ring-frequency chains it swaps window plug-ins in place by
        /// index, so chain order is kept. Enabled: a Gaussian window becomes a window function with
        /// the UI start and width. Disabled: a window function becomes a fresh Gaussian window with
        /// its defaults.
        /// </summary>
        private void UpdateTimeWindow()
        {
            Action action = () =>
            {
                flowLayoutPanel2.SuspendLayout();
                paramTimeDelay.Visible = m_chkTimeWindowEnabled.Checked;
                paramTimeWindow.Visible = m_chkTimeWindowEnabled.Checked;
                // ResumeLayout(false) followed by one PerformLayout gives a single layout pass
                // after both visibility changes.
                flowLayoutPanel2.ResumeLayout(false);
                flowLayoutPanel2.PerformLayout();
            };

            if (this.InvokeRequired)
            { this.BeginInvoke(action); }
            else 
            { action(); }

            foreach (PlugInDataChain pic in rtDirector.NanoIR.IRDefaultChannels)
            {
                if (pic.ID == "ringfreq" ||
                    pic.ID == "ringfreqamplitude" ||
                    pic.ID == "ringfreqrms")
                {
                    for (int i = 0; i < pic.PlugIns.Count; i++)
                    {
                        if (m_chkTimeWindowEnabled.Checked)
                        {
                            if (pic.PlugIns[i] is PlugInGaussianWindow)
                            {
                                pic.PlugIns[i] = new PlugInWindowFunction();
                            }

                            // This check follows the swap on the same index, so a window function
                            // created just above gets its start and width in the same pass.
                            if (pic.PlugIns[i] is PlugInWindowFunction)
                            {
                                PlugInWindowFunction pf = (PlugInWindowFunction)pic.PlugIns[i];
                                pf.WindowStart = m_tbTimeDelay.Value;
                                pf.WindowWidth = m_tbTimeWindow.Value;
                            }
                        }
                        else
                        {
                            if (pic.PlugIns[i] is PlugInWindowFunction)
                            {
                                // restore the default window function
                                pic.PlugIns[i] = new PlugInGaussianWindow();
                            }
                        }
                    }
                }
            }
        }

        private void UpdatePowerMaximizer()
        {
            // The maximizer is enabled only with the box checked, a background present, and the
            // two polarizers not both enabled. The other three values are sent whether or not it
            // ends up enabled.
            rtDirector.NanoIR.PowerMaximizerEnabled = m_chkPowerMaxEnabled.Checked
                                                      && rtDirector.NanoIR.IRBackground != null
                                                      && (!rtDirector.Actuators.IRRotaryPolarizerEnabled
                                                          || !rtDirector.Actuators.IsWireGridPolarizerEnabled);

            rtDirector.NanoIR.PowerMaxizerReferenceWavenumber = Math.Round(m_tbPowerMaxRefWavenum.ValueCenti, 6);
            rtDirector.NanoIR.PowerMaxizerAttenuation = m_tbPowerMaxAttenuation.ValueHecto;
            rtDirector.NanoIR.PowerMaximizerHysteresisThreshold = m_tbHysteresisThreshold.ValueHecto;
        }

        private void UpdateGain()
        {
            rtDirector.NanoIR.IRDeflGain = DigitalGain;
        }

        /// <summary>
        /// isLoading blocks re-entry: writing the radio and spin boxes raises their change
        /// handlers, which would call back here. The call marshals synchronously to the UI thread.
        /// Ranges are reset before values, so a duty cycle of 75 always fits 0–100. The read-only
        /// choice follows the DutyCyclePrimacy property, not pulseParams.DutyCyclePrimacy.
        /// </summary>
        private void UpdatePulseParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
        {
            if (isLoading) { return; }

            if (this.InvokeRequired)
            {
                this.Invoke((Action)(() => UpdatePulseParameters(pulseParams)));
                return;
            }

            isLoading = true;

            try
            {
                m_rbDutyCycle.Checked = pulseParams.DutyCyclePrimacy;   // this results in a manual call of m_rbDutyCycle_CheckedChanged seemingly automatically

                m_tbDutyCycle.RangeMin = 0.0;
                m_tbDutyCycle.RangeMax = 100.0;

                m_tbPulseWidth.RangeMin = 0.0;
                m_tbPulseWidth.RangeMax = Double.PositiveInfinity;

                if (DutyCyclePrimacy)
                {
                    m_tbPulseWidth.ReadOnly = true;
                    m_tbDutyCycle.ReadOnly = false;
                }
                else
                {
                    m_tbPulseWidth.ReadOnly = false;
                    m_tbDutyCycle.ReadOnly = true;
                }

                m_tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
                m_tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
                m_tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
            }
            finally
            {
                // Cleared in finally so an exception while writing controls does not leave the
                // panel ignoring later updates.
                isLoading = false;
            }
        }

        private void UpdatePulseParameters()
        {
            UpdatePulseParameters(IRPulseParameters);
        }

        /// <summary>
        /// Keeps range, spectra size and point resolution consistent; usrp_ignore stops the box
        /// writes from re-entering through change handlers. Example with m_rbResPt checked: 1000 to
        /// 1800 with size 401 gives 800 / 400 = 2. Otherwise, with a point resolution of 3: 800 / 3
        /// = 266.666667, floored to 266, plus 1 gives 267.
        /// </summary>
        private void UpdateSpectraResolutionParameters()
        {
            if (isLoading || this.DesignMode) { return; }

            if (usrp_ignore) { return; }

            // spectra resolution changes would generally cause point resolution / spectra size changes
            try
            {
                usrp_ignore = true;

                if (m_rbResPt.Checked)
                {
                    // Resolution point specifies PointRes.
                    double dSpectraSize = Math.Floor(m_tbSpectraSize.Value);
                    double dWavenumberDelta = Math.Round(Math.Abs(Math.Round(m_tbStartWavenumber.Value, 6)
                                                                  - Math.Round(m_tbEndWavenumber.Value, 6)), 6);
                    // Spectra size is floored first, so 401.7 acts as 401. A size of 1 divides by
                    // zero, giving infinity, or NaN when the range is also zero, rather than
                    // throwing.
                    m_tbSpectraPointRes.Value = Math.Round(dWavenumberDelta / (dSpectraSize - 1), 6);
                }
                else
                {
                    // Spectra size specifies PointRes.
                    double dWavenumberDelta = Math.Round(Math.Abs(Math.Round(m_tbStartWavenumber.Value, 6)
                                                                  - Math.Round(m_tbEndWavenumber.Value, 6)), 6);
                    double dPointRes = Math.Abs(m_tbSpectraPointRes.Value);
                    // Rounding to six decimals before Floor keeps a quotient such as 399.9999999
                    // from dropping to 399.
                    m_tbSpectraSize.Value = 1 + Math.Floor(Math.Round(dWavenumberDelta / dPointRes, 6));
                }

                UpdateIRRangeLimits();
            }
            catch (Exception exp)
            {
                throw new Exception("Error updating spectra resolution parameters.", exp);
            }
            finally
            {
                usrp_ignore = false;
            }
        }

        private void LoadLockinTimeConstant()
        {
        }

        private void LoadLockinHarmonic()
        {
        }

        /// <summary>
        /// Acts only in TapAFMIR mode with tapping settings configured. A lockin configuration file
        /// is loaded only when a filename is given and a lockin exists, and the time constant is
        /// refreshed afterwards.
        /// </summary>
        private void LoadTappingAFMIRSettings()
        {
            if (RequiredSpectraAFMMode == AFMMode.TapAFMIR
                && ConfigFile<ConfigFileNanoIR>.Config.TappingAFMIRConfig != null)
            {
                ConfigFileNanoIR.TappingAFMIRSettings cxSettings = ConfigFile<ConfigFileNanoIR>.Config.TappingAFMIRConfig;

                if ((cxSettings != null) && !string.IsNullOrWhiteSpace(cxSettings.LockinConfigFilename))
                {
                    // Load lockin.
                    string strConfigFilePath = Program.FilePath(cxSettings.LockinConfigFilename);

                    // Update lockin.
                    if (rtDirector.Hardware.Lockin != null)
                    {
                        rtDirector.Hardware.Lockin.LoadConfigurationFile(strConfigFilePath);
                    }
                }

                UpdateLockinTimeConstant();
                LoadLockinTimeConstant();
                LoadLockinHarmonic();
            }
        }

        /// <summary>
        /// Time constant = 1 / (2 × scan rate × (X resolution − 1)). Example: 1 Hz at 256 points
        /// gives 1 / 510 ≈ 1.96 ms, shown through DataValue's PrettyString. Nothing changes unless
        /// UseImageTimeConstant is set.
        /// </summary>
        private void UpdateLockinTimeConstant()
        {
            if (UseImageTimeConstant)
            {
                double dScanRate = rtDirector.AFM.ScanRate;
                int nScanResolutionX = rtDirector.AFM.ScanResolutionX;
                double dTimeConstant = 1.0 / (2.0 * dScanRate * (nScanResolutionX - 1.0));

                DataValue valueTimeConstant = new DataValue("0 s", 0.0, double.PositiveInfinity)
                {
                    Value = dTimeConstant
                };

                tbTimeConstant.Text = valueTimeConstant.PrettyString;
            }
        }

        private void UpdateLockinParamVisibility()
        {
            paramTimeConstant.Visible = false;
        }

        /// <summary>
        /// Marshals the Enabled change through AssureInvoke, so it can be called from any thread.
        /// </summary>
        public static void EnableControl(Control control, bool bEnable)
        {
            Program.AssureInvoke(control, () => { control.Enabled = bEnable; });
        }

        /// <summary>
        /// Null or empty input gives 0. Example: {1, -2, 3} gives 3 − (−2) = 5. Any NaN element
        /// makes the result NaN, because Math.Min and Math.Max propagate NaN.
        /// </summary>
        private static double CalculatePeakToPeakAmplitude(double[] data)
        {
            if ((data == null) || (data.Length == 0)) { return 0.0; }

            double dMin = double.PositiveInfinity;
            double dMax = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++)
            {
                dMin = Math.Min(dMin, data[i]);
                dMax = Math.Max(dMax, data[i]);
            }

            return Math.Abs(dMax - dMin);
        }

        /// <summary>
        /// Calculate the Root-Mean-Square of an array value.
        /// NOTE: To calculate/validate simply do following to guarantee accuracy for all amplitudes
        /// %promt> m = 2.11;
        /// %promt> x = m * cos(linspace(0, 1000 * 2 * pi, 1000));
        /// %promt> m / sqrt(2)
        /// %promt> sqrt(mean(x .* x))
        /// </summary>
        /// <param name="data">Data array to calculate</param>
        /// <returns>Root-Mean-Square of set of data points</returns>
        private static double CalculateRMSAmplitude(double[] data)
        {
            // Null or empty input gives 0. Example: {3, -4} gives (9 + 16) / 2 = 12.5 and a root
            // of about 3.536.
            if ((data == null) || (data.Length == 0)) { return 0.0; }

            double dSum = 0.0;
            for (int i = 0; i < data.Length; i++)
            {
                dSum += (data[i] * data[i]);
            }
            dSum /= data.Length; // mean
            return Math.Sqrt(dSum); // root
        }

        #region IDispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, and base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region IRAcqMode
        /// <summary>
        /// We will need to associate methods with different IR Acqisition Modes, therefore we need an enumerated type to make switching under a single
        /// event handler much easier.
        /// </summary>
        public enum IRAcqMode
        {
            Stepped = 0,
            Fast = 1,
            /// <summary>
            /// Image shares the value of Stepped, so the two are indistinguishable at runtime.
            /// ToString on that value may give either name.
            /// </summary>
            Image = Stepped,
        }

        /// <summary>
        /// Used by the Mirage MirageChannels for acq. config. and data manip. This is essentially half of its "populateMirageChannels" method.
        /// CAUTION: DO NOT REORDER THE ENUMERATED VALUES FOUND IN THIS NECASSARILY KLUGY STRUCT.
        /// </summary>
        public class IRAcqModeDefinition : IEquatable<IRAcqModeDefinition>
        {
            /// <summary>
            /// Equality and hashing use only Mode, so definitions with different user names but the
            /// same mode compare equal. GetHashCode depends on Mode alone, which keeps it
            /// consistent with Equals.
            /// </summary>
            public string UserName { get; private set; }
            public IRAcqMode Mode { get; private set; }

            public IRAcqModeDefinition(string userName, IRAcqMode mode)
            {
                UserName = userName;
                Mode = mode;
            }

            public bool Equals(IRAcqModeDefinition obj)
            {
                if (obj == null) { return false; }
                if (ReferenceEquals(this, obj)) { return true; }

                return (Mode == obj.Mode);
            }

            public override int GetHashCode()
            {
                const int hashValue = unchecked((int)2166136261);
                return unchecked((hashValue * 16777619) ^ Mode.GetHashCode());
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as IRAcqModeDefinition);
            }

            public override string ToString()
            {
                // A blank user name falls back to the enum name, which for value 0 may read
                // Stepped or Image.
                if (string.IsNullOrWhiteSpace(UserName)) { return Mode.ToString(); }
                return UserName;
            }
        }

        /// <summary>
        /// This class is to be used by the Control Panel for initializing a list of acq modes.
        /// </summary>
        public class IRAcqModeList
        {
            /// <summary>
            /// Static list shared by all panels; it is a public, writable field.
            /// </summary>
            public static List<IRAcqModeDefinition> Items =
            new List<IRAcqModeDefinition>
            {
                 // CAUTION: DO NOT REORDER THE ENUMERATED VALUES FOUND IN THIS NECASSARILY KLUGY STRUCT.
                 new IRAcqModeDefinition("Stepped Spectra", IRAcqMode.Stepped),
                 new IRAcqModeDefinition("Fast Spectra", IRAcqMode.Fast),
            };

            public static IRAcqModeDefinition Get(IRAcqMode mode)
            {
                // Returns the first entry whose Mode matches, or null when none does.
                // Get(IRAcqMode.Image) returns the "Stepped Spectra" entry because the values are
                // equal.
                return Items.Find(v => (mode == v.Mode));
            }
        }
        #endregion
    }
}
