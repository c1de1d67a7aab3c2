/*
 * Connects the NanoIR control panel to array and hyperspectral acquisition, and keeps its controls
 * and IR laser in step with AFM, configuration and settings events. An array run calls BeginArray
 * once, StartScan once per point, and EndArray at the end. BeginArray sets NanoIR.ArrayMode, and
 * while it is set NanoIR_EnableControls returns at once, so the panel stays disabled between
 * points until EndArray clears the flag and re-enables it. The panel's own cxEvent is a cancel
 * signal that is checked alongside any caller-supplied handle. Event handlers that touch controls
 * re-post themselves with BeginInvoke when called off the UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Linq;
using Microsoft.Win32;
using System.Collections.Generic;
using Lorvovia.PlugIns;
using Lorvovia.Plot;

using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using System.Runtime.InteropServices;
using AnalysisStudio.Hyperspectral;

namespace AnalysisStudio.NanoIR
{
    /// <summary>This is a visual object that contains all the controls for doing NanoIR operations</summary>
    public partial class ControlPanelIR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerHyper
    {
        #region Public Methods

        #region IArrayController2
        /// <summary>
        /// Resets the panel's cancel event first, so a cancel left over from an earlier run does
        /// not abort this one. If any precondition check fails, controls are re-enabled and Abort
        /// is returned. Otherwise ArrayMode stays set for the whole run.
        /// </summary>
        ArrayControllerResult IArrayController2.BeginArray()
        {
            cxEvent.Reset();
            rtDirector.DoDisableControls(this, true);

            try
            {
                // The checks short-circuit in order: if CheckOptimize fails, neither
                // CheckPreacquire nor CheckBackground is called.
                if (!this.CheckOptimize() || !this.CheckPreacquire() || !this.CheckBackground(null))
                {
                    rtDirector.DoEnableControls();
                    return ArrayControllerResult.Abort;
                }
                else
                {
                    rtDirector.NanoIR.ArrayMode = true;
                    return ArrayControllerResult.Continue;
                }
            }
            catch (Exception X)
            {
                // Restores ArrayMode and the controls before rethrowing. A failure during that
                // cleanup is only shown, so the original exception is still the one that
                // propagates.
                try
                {
                    rtDirector.NanoIR.ArrayMode = false; // restore 'NanoIR.ArrayMode' to default.
                    rtDirector.DoEnableControls();
                }
                catch (Exception XX)
                {
                    Program.ShowErrorMessage(XX, "Error Restoring Array Controller");
                }
                throw X;
            }
        }

        /// <summary>
        /// On Mirage systems the wavenumber is refreshed instead of stopping the laser. The finally
        /// block clears ArrayMode and re-enables controls even when the stop or update throws;
        /// without it the panel would stay locked after the array.
        /// </summary>
        void IArrayController2.EndArray()
        {
            try
            {
                if (rtDirector.NanoIR.IsMirage)
                {
                    UpdateWavenumber(true, false);
                }
                else
                {
                    StopIR(ex =>
                    {
                        if (ex != null)
                            Program.ShowErrorMessage(ex, "IR Laser Error");
                    });
                }
            }
            finally
            {
                try
                {
                    rtDirector.NanoIR.ArrayMode = false; // restore 'NanoIR.ArrayMode' to default.
                    rtDirector.DoEnableControls();
                }
                catch (Exception X)
                {
                    Program.ShowErrorMessage(X, "EndArray Error");
                }
            }
        }

        /// <summary>
        /// Works in two modes. With a null callback it runs the scan on the calling thread, blocks
        /// until it ends, and returns the result. With a callback it queues itself on the thread
        /// pool with a null callback, returns null at once, and delivers the result through the
        /// callback.
        /// </summary>
        ArrayControllerResult? IArrayController2.StartScan(int index, WaitHandle cxEvent, Action<ArrayControllerResult, Exception> callback)
        {
            if (callback is null)
            {
                // A missing caller handle becomes a never-signaled event, so the WaitAny below
                // always has two handles to wait on.
                cxEvent = cxEvent ?? new ManualResetEvent(false);

                // If the caller's handle is already set on entry, the method returns null (no
                // result). If only the panel's own cancel event is set, it returns Abort.
                if (cxEvent.WaitOne(0))
                    return null;
                if (this.cxEvent.WaitOne(0))
                    return ArrayControllerResult.Abort;
                if (rtDirector.AFM.IsHotSwapRequired)
                    rtDirector.AFM.CoerceAFMMode(AFM.AFMMode.Contact);

                var config = this.Configuration;

                if (!this.CheckPulseRetune(cxEvent))
                    return ArrayControllerResult.Abort;

                // scanComplete is set either by the NanoIR ScanComplete event (stepped mode) or by
                // the sweep's completion callback (fast mode). The event subscription is made
                // before the scan starts and removed in finally, so each call leaves no handler
                // behind.
                var scanComplete = new ManualResetEvent(false);
                Action scanCompleteCallback = () => scanComplete.Set();

                rtDirector.NanoIR.ScanComplete += new ScanCompleteHandler(scanCompleteCallback);
                try
                {
                    switch (AcquisitionMode)
                    {
                        case IRAcqMode.Stepped:
                            // Passes true only for the first point (index 0), so the enhanced-mode
                            // check is told when the array is just starting.
                            if (!CheckEnhancedMode(index == 0))
                                return ArrayControllerResult.Abort;

                            UpdateSpectraParameters();

                            rtDirector.NanoIR.StartIRSteppedAcq(config, cxEvent);

                            break;

                        case IRAcqMode.Fast:
                            // With alternating direction on, odd points use the second lock-in
                            // sweep. For example, index 3 gives 3 & 1 = 1, so lockin2 is true;
                            // index 2 gives false.
                            var lockin2 = Settings.AlternateSweepDirection && 0 != (index & 1);

                            // Guarantees an amplitude signal is recorded: if no selected channel
                            // is an amplitude channel, "amplitude2" is looked up
                            // case-insensitively and added. Distinct then drops any duplicate
                            // channel.
                            var channels = controlPanelSettings.AcqChannels.ToList();
                            if (channels.FirstOrDefault(item => item.IsAmplitudeChannel) == null)
                            {
                                channels.Add(ConfigFileDataChannels.Config.GetChannel("amplitude2", StringComparison.InvariantCultureIgnoreCase));
                            }
                            channels = channels.Distinct().ToList();

                            // The completion callback sets scanComplete before reporting any
                            // error, so the wait below is released even when the sweep fails.
                            rtDirector.NanoIR.StartIRSweep(config, LaserSweepRate, SweepTimeConstant, SweepCaptureDelay, lockin2, channels,
                                err =>
                                {
                                    scanComplete.Set();
                                    if (err != null)
                                        Program.ShowErrorMessage(err, "Error");
                                });
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("AcquisitionMode");
                    }

                    // Case 0 means the scan finished, but the result is still Abort if the panel's
                    // cancel event was set in the meantime. Case 1 means the caller's handle
                    // fired: the acquisition is cancelled and the method waits for the scan to
                    // actually stop before returning.
                    switch (WaitHandle.WaitAny(new WaitHandle[] { scanComplete, cxEvent }))
                    {
                        case 0: // scanComplete
                            return this.cxEvent.WaitOne(0) ? ArrayControllerResult.Abort : ArrayControllerResult.Continue;
                        case 1:
                            this.CancelACQ();

                            // wait for scan to complete
                            scanComplete.WaitOne();
                            // When the caller supplied its own handle, the panel's event is
                            // cleared here. Otherwise the check at the top would make the next
                            // point return Abort.
                            if (cxEvent != this.cxEvent)
                                this.cxEvent.Reset();
                            break;
                    }

                    return ArrayControllerResult.Continue;
                }
                finally
                {
                    rtDirector.NanoIR.ScanComplete -= new ScanCompleteHandler(scanCompleteCallback);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                // Worker body. It runs the synchronous path and treats a null result as an error.
                // Any exception becomes Abort and is passed on with the exception. The callback is
                // invoked exactly once, from finally, whatever happens.
                var exOrNull = default(Exception);
                var resultCode = ArrayControllerResult.Abort;
                try
                {
                    var resultOrNull = ((IArrayController2)this).StartScan(index, cxEvent, null);
                    if (resultOrNull == null)
                        throw new Exception("'StartScan' did not return a result code as expected.");
                    else
                        resultCode = resultOrNull.Value;
                }
                catch (Exception ex)
                {
                    exOrNull = ex;
                    resultCode = ArrayControllerResult.Abort;
                }
                finally
                {
                    callback(resultCode, exOrNull);
                }
            }))
                throw new Exception("Insufficient system resources.");

            // Asynchronous path: the result is delivered only through the callback.
            return null;
        }
        #endregion

        #region IArrayControllerHyper

        /// <summary>
        /// On a Mirage system each read wraps NanoIR in a new ManagerRealTimeMirage; otherwise
        /// NanoIR itself is returned. Acquire reads this property twice (once through Enabled, once
        /// to acquire), so on Mirage it gets two separate instances.
        /// </summary>
        private IHyperProvider HyperController
        {
            get
            {
                var systemConfig = rtDirector.HardwareConfig.System;
                if (systemConfig == SystemConfig.Mirage)
                {
                    return new ManagerRealTimeNanoIR.ManagerRealTimeMirage(rtDirector.NanoIR);
                }
                return rtDirector.NanoIR;
            }
        }

        /// <summary>
        /// A missing provider is reported as not enabled rather than throwing.
        /// </summary>
        bool IArrayControllerHyper.Enabled
        {
            get
            {
                var hc = this.HyperController;
                return hc == null ? false : hc.Enabled;
            }
        }

        /// <summary>
        /// Resets the panel's cancel event, then requires working hardware and a new hyperspectral
        /// document before disabling controls. With no callback the call is synchronous and
        /// controls are re-enabled after it returns. With a callback they are re-enabled inside the
        /// completion wrapper. ScanResult.Stopped maps to Continue, any other result to Abort, and
        /// a null scan result to null.
        /// </summary>
        ArrayControllerResult? IArrayControllerHyper.Acquire(SampledRange xRange, SampledRange yRange, Pattern pattern, WaitHandle cxEvent, Action<int, double> progress, Action<ArrayControllerResult, Exception> callback)
        {
            this.cxEvent.Reset();

            if (!((IArrayControllerHyper)this).Enabled)
                throw new Exception("Hyperspectral array hardware is not available.");

            var doc = Program.TheMainForm.CreateNewHyperspectral();
            if (doc == null)
                throw new Exception("Document can not accept hyperspectral data.");

            rtDirector.DoDisableControls(this, true);
            try
            {
                // The sweep direction follows the order of the end points. For example, start 1800
                // and end 900 with resolution 2 gives step -1 and increment -2.
                var step = m_tbEndWavenumber.ValueCenti >= m_tbStartWavenumber.ValueCenti ? 1.0 : -1.0;

                var start = Math.Round(m_tbStartWavenumber.ValueCenti, 6); // round to 6 decimal digits (0.000001 cm-1)
                var increment = step * m_tbSpectraPointRes.ValueCenti;
                var npoints = (int)m_tbSpectraSize.Value;
                // Co-averaging uses spectraCount only when enabled; otherwise each point is taken
                // once.
                var coaverages = UseSpectraCoaveraging ? spectraCount : 1;

                // A null channel setting is treated as an empty list. As in StartScan,
                // "amplitude2" is appended when no amplitude channel is present, but no duplicate
                // removal is done here.
                var additionalSignals = (Settings.AcqChannels ?? new List<DataChannel>()).ToList();
                if (additionalSignals.FirstOrDefault(item => item.IsAmplitudeChannel) == null)
                {
                    additionalSignals.Add(ConfigFileDataChannels.Config.GetChannel("amplitude2", StringComparison.InvariantCultureIgnoreCase));
                }

                // Two cancel handles are passed: the panel's own and the caller's, or a
                // never-signaled placeholder when the caller gave none. The new document is the
                // only consumer of the data.
                var scan = HyperController.Acquire(
                    xRange, yRange,
                    new SampledRange
                    {
                        Start = start,
                        Increment = increment,
                        NumPoints = npoints,
                        Units = "cm-1"
                    }, pattern, m_tbLaserPower.ValueHecto, coaverages, additionalSignals,
                    new IHyperConsumer[] { doc }, new WaitHandle[] { this.cxEvent, cxEvent ?? new ManualResetEvent(false) }, progress
                    , callback == null ? null : new Action<ScanResult, Exception>((sr, err) =>
                    {
                        // Maps the provider's result the same way as the synchronous path. An
                        // exception thrown by the caller's callback is shown instead of
                        // propagating, and controls are re-enabled in finally whatever the
                        // outcome.
                        try
                        {
                            var result = ArrayControllerResult.Abort;
                            switch (sr)
                            {
                                case ScanResult.Stopped:
                                    result = ArrayControllerResult.Continue;
                                    break;
                            }
                            callback(result, err);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Hyperspectral callback error");
                        }
                        finally
                        {
                            try
                            {
                                rtDirector.DoEnableControls();
                            }
                            catch (Exception enableErr)
                            {
                                Program.ShowErrorMessage(enableErr, "Error enabling controls");
                            }
                        }
                    })
                );
                if (callback == null)
                    rtDirector.DoEnableControls();
                // A null scan result means the provider is finishing asynchronously, so no result
                // code is available yet.
                if (scan == null)
                    return null;
                switch (scan.Value)
                {
                    case ScanResult.Stopped:
                        return ArrayControllerResult.Continue;
                    default:
                        return ArrayControllerResult.Abort;
                }
            }
            catch (Exception X)
            {
                // Re-enables controls after a failure. If that also fails, both exceptions are
                // wrapped in one AggregateException so neither is lost.
                try
                {
                    rtDirector.DoEnableControls();
                }
                catch (Exception XX)
                {
                    throw new AggregateException(X, XX);
                }
                throw X;
            }
        }
        #endregion

        /// <summary>
        /// Wraps any failure from starting the monitor threads in a new exception that keeps the
        /// original as its inner exception.
        /// </summary>
        private void MainForm_Initialized()
        {
            try
            {
                this.InitializeMonitorThreads();
            }
            catch (Exception ex)
            {
                throw new Exception("Encountered Error #611", ex);
            }
        }
        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Clears isLoading before invoking the change handlers directly with null arguments, so
        /// they apply the current state. Settings_AcqChannelsChanged returns early while isLoading
        /// is still true.
        /// </summary>
        private void ControlPanelIR_Load(object sender, EventArgs e)
        {
            try
            {
                m_btnOptimizeIRToolStripButton2.Visible = false;
                isLoading = false;

                UpdateSpectraResolutionParameters();

                m_chkEnableMulti_CheckedChanged(null, null);

                m_rbPulseWidth_CheckedChanged(null, null);

                // A saved index is restored only if it is in range; otherwise the first item is
                // chosen. For example, with 3 items and a saved index of 5, index 0 is selected.
                // An empty list leaves the selection untouched.
                if (cbProbePowerDiscrete.Items.Count > lastProbePowerIndex && lastProbePowerIndex >= 0)
                {
                    cbProbePowerDiscrete.SelectedIndex = lastProbePowerIndex;
                }
                else if (cbProbePowerDiscrete.Items.Count > 0)
                {
                    cbProbePowerDiscrete.SelectedIndex = 0;
                }
                if (cbDetectorGain.Items.Count > lastDetectorGainIndex && lastDetectorGainIndex >= 0)
                {
                    cbDetectorGain.SelectedIndex = lastDetectorGainIndex;
                }
                else if (cbDetectorGain.Items.Count > 0)
                {
                    cbDetectorGain.SelectedIndex = 0;
                }

                // The align-to-probe button appears only when both the OAPX2 and OAPY2 actuators
                // exist.
                bool visibleOAPButtons = rtDirector.Actuators.OAPX2 != null && rtDirector.Actuators.OAPY2 != null;
                btnAlignLaserToProbe.Visible = visibleOAPButtons;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Parameter Load Error");
            }
        }

        /// <summary>
        /// Does nothing until rtDirector is assigned. Hiding the panel also closes the array form
        /// and hides the settings window, so they do not stay open on their own.
        /// </summary>
        private void ControlPanelIR_VisibleChanged(object sender, EventArgs e)
        {
            if (rtDirector == null)
                return;
            if (!Visible)
            {
                if (arrayForm != null) arrayForm.Close();
                if (controlPanelSettings != null)
                    controlPanelSettings.Hide();
            }
        }

        /// <summary>
        /// Disabling the panel hides the settings window so it cannot be edited while the panel is
        /// locked.
        /// </summary>
        private void ControlPanelIR_EnabledChanged(object sender, EventArgs e)
        {
            if (rtDirector == null)
                return;
            if (!Enabled && controlPanelSettings != null)
                controlPanelSettings.Hide();
        }

        /// <summary>
        /// Rebuilds the discrete power list when the attenuator descriptor changes. Errors are
        /// shown rather than thrown.
        /// </summary>
        private void ConfigFileIR6455_MeshAttenuatorDescriptorChanged()
        {
            try
            {
                BuildDiscretePowerList();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Loading Power Settings");
            }
        }

        /// <summary>
        /// Each optional feature's visibility follows its config flag. When a feature is turned
        /// off, its checkbox is also cleared so a hidden option cannot stay active. Layout is
        /// suspended on both group boxes during the changes and resumed in finally, even on error.
        /// </summary>
        private void ConfigFileNanoIR_ConfigChanged()
        {
            try
            {
                var ConfigNanoIR = ConfigFile<ConfigFileNanoIR>.Config;

                m_gbGeneral.SuspendLayout();
                this.m_gbSpectra.SuspendLayout();
                try
                {
                    m_gbPowerMaximizer.Visible = ConfigNanoIR.Enable.PowerMaximizer;
                    if (!ConfigNanoIR.Enable.PowerMaximizer)
                    {
                        m_chkPowerMaxEnabled.Checked = false;
                    }

                    paramTimeWindowEnable.Visible = ConfigNanoIR.Enable.TimeWindow;
                    if (!ConfigNanoIR.Enable.TimeWindow)
                    {
                        m_chkTimeWindowEnabled.Checked = false;
                    }

                    paramEnhancedEn.Visible = ConfigNanoIR.Enable.MFEnhanced;
                    if (!ConfigNanoIR.Enable.MFEnhanced)
                    {
                        m_chkEnhancedMode.Checked = false;
                    }

                    m_paramKeepRawData.Visible = ConfigNanoIR.Enable.KeepRawData;
                    if (!ConfigNanoIR.Enable.KeepRawData)
                    {
                        m_chkKeepRawData.Checked = false;
                    }

                    paramUseMinOffset.Visible = ConfigNanoIR.Enable.UseMinOffset;
                    if (!ConfigNanoIR.Enable.UseMinOffset)
                    {
                        chkUseMinOffset.Checked = false;
                    }

                    paramBackgroundOption.Visible = ConfigNanoIR.Enable.BackgroundOptions;
                    // The background option is copied whether or not its control is visible.
                    BkgOption = ConfigNanoIR.backgroundOption;
                }
                finally
                {
                    this.m_gbSpectra.ResumeLayout();
                    m_gbGeneral.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Loading NanoIR Settings");
            }
        }

        /// <summary>
        /// Ignored during loading and in the designer. Lock-in parameter visibility is always
        /// refreshed, but the time constant and harmonic are reloaded only when the director is in
        /// NanoIR acquisition mode.
        /// </summary>
        private void Settings_AcqChannelsChanged(IEnumerable<DataChannel> obj)
        {
            try
            {
                if (isLoading || DesignMode)
                    return;
                UpdateLockinParamVisibility();
                if (DirectorOfRealtimeManagement.AcqMode.NanoIR != rtDirector.AcquisitionMode)
                    return;
                LoadLockinTimeConstant();
                LoadLockinHarmonic();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error processing channel notification");
            }
        }

        /// <summary>
        /// Only acts on Mirage systems. meterSignals[0] drives m_defMeter and meterSignals[1]
        /// drives m_fftMeter; a shorter or null array leaves the corresponding signal null.
        /// </summary>
        private void Settings_MirageSettingsChanged(ConfigFileMirage.MirageGeneralSettings settings)
        {
            try
            {
                if (!Settings.IsMirage)
                    return;

                var defSingnal = settings.meterSignals != null && settings.meterSignals.Length > 0 ? settings.meterSignals[0] : null;
                var fftSignal = settings.meterSignals != null && settings.meterSignals.Length > 1 ? settings.meterSignals[1] : null;

                // The old readers are disposed if they are disposable and cleared under
                // mirageChannelSyncObject before any new readers are assigned. A null signal
                // therefore leaves its channel null and its meter range unchanged.
                lock (mirageChannelSyncObject)
                {
                    if (mirageDefChannel is IDisposable)
                        (mirageDefChannel as IDisposable).Dispose();
                    mirageDefChannel = null;
                    if (mirageFFTChannel is IDisposable)
                        (mirageFFTChannel as IDisposable).Dispose();
                    mirageFFTChannel = null;

                    // A reader is created only for a channel that is found and enabled, and
                    // ZIChannel or CompoundChannel readers are subscribed. The meter range is set
                    // from the signal even when no reader could be created.
                    if (defSingnal != null)
                    {
                        var chan = ConfigFileDataChannels.Config.GetChannel(defSingnal.dataSignal, StringComparison.InvariantCultureIgnoreCase);
                        object defDataChannelReader = null;
                        if (chan != null && chan.Enabled)
                        {
                            defDataChannelReader = chan.CreateChannel();
                            var zi = defDataChannelReader as ZIChannel;
                            if (zi != null)
                            {
                                zi.Subscribe();
                            }
                            var comp = defDataChannelReader as CompoundChannel;
                            if (comp != null)
                            {
                                comp.Subscribe();
                            }
                        }
                        m_defMeter.Maximum = defSingnal.range.Max.Value;
                        m_defMeter.Minimum = defSingnal.range.Min.Value;
                        m_defMeter.ResetPeak();
                        mirageDefChannel = defDataChannelReader;
                    }
                    if (fftSignal != null)
                    {
                        var chan = ConfigFileDataChannels.Config.GetChannel(fftSignal.dataSignal, StringComparison.InvariantCultureIgnoreCase);
                        object fftDataChannelReader = null;
                        if (chan != null && chan.Enabled)
                        {
                            fftDataChannelReader = chan.CreateChannel();
                            var zi = fftDataChannelReader as ZIChannel;
                            if (zi != null)
                            {
                                zi.Subscribe();
                            }
                            var comp = fftDataChannelReader as CompoundChannel;
                            if (comp != null)
                            {
                                comp.Subscribe();
                            }
                        }
                        m_fftMeter.Maximum = fftSignal.range.Max.Value;
                        m_fftMeter.Minimum = fftSignal.range.Min.Value;
                        m_fftMeter.ResetPeak();
                        mirageFFTChannel = fftDataChannelReader;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error processing settings notification");
            }
        }

        /// <summary>
        /// Recomputes the lock-in time constant on each scan change, and loads it only when
        /// UseImageTimeConstant is set. Errors are rethrown wrapped, with the original as the inner
        /// exception.
        /// </summary>
        private void AFM_ScanUpdateEvent(double scanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            try
            {
                UpdateLockinTimeConstant();
                if (UseImageTimeConstant)
                {
                    LoadLockinTimeConstant();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("AFMIR control panel error responding to 'scan update'.", ex);
            }
        }

        /// <summary>
        /// Only acts in NanoIR acquisition mode. The alignment laser is turned off first. With IR
        /// imaging on, the laser is started (using the panel's cancel event) if it is off or a stop
        /// is pending. With imaging off, the laser is stopped unless a stop is already pending.
        /// </summary>
        private void AFM_ScanPreStart()
        {
            if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode)
            {
                rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
                if (IRImagingEnabled)
                {
                    if (!rtDirector.NanoIR.IRLaserOn || rtDirector.NanoIR.LaserStopRequested.WaitOne(0))
                    {
                        try
                        {
                            StartIR(cxEvent, null);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "IR Laser Error");
                        }
                        // Posted to the UI thread with BeginInvoke, so the button update does not
                        // run on the thread that raised the event.
                        BeginInvoke(new Action(() => m_btnStartLaser.Enabled = true));
                    }
                }
                else if (!rtDirector.NanoIR.LaserStopRequested.WaitOne(0))
                {
                    StopIR(ex =>
                    {
                        if (ex != null)
                            Program.ShowErrorMessage(ex, "IR Laser Error");
                    });
                }
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread and returns; the actual work runs on the second pass.
        /// </summary>
        private void AFM_ScanStartEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(AFM_ScanStartEvent));
                return;
            }

            DisableACQButtons();
            m_btnAlignLaser.Enabled = false;
            m_btnOptimizeIRToolStripButton.Enabled = false;
            m_btnOptimizeIRToolStripButton2.Enabled = false;
        }

        /// <summary>
        /// The laser is stopped only when all of these hold: NanoIR mode, imaging enabled, not
        /// Mirage, and laser startup complete. The optimize buttons are enabled when the AFM is
        /// engaged or the system is Mirage. The idle lock-in time constant is then restored.
        /// </summary>
        private void AFM_ScanStopEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(AFM_ScanStopEvent));
                return;
            }

            bool isMirage = rtDirector.NanoIR.IsMirage;

            if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode &&
                    IRImagingEnabled && !isMirage && rtDirector.NanoIR.IsIRLaserStartupComplete)
            {
                StopIR(ex =>
                {
                    if (ex != null)
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                });
            }
            EnableACQButtons();
            m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnOptimizeIRToolStripButton.Enabled = rtDirector.AFM.IsEngaged | isMirage;
            m_btnOptimizeIRToolStripButton2.Enabled = rtDirector.AFM.IsEngaged | isMirage;

            SetLockinIdleTimeConstant();
        }

        /// <summary>
        /// Engaging the AFM unlocks optimization and probe alignment; the handler re-posts itself
        /// to the UI thread when needed.
        /// </summary>
        void AFM_Engaged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(AFM_Engaged));
                return;
            }

            m_btnOptimizeIRToolStripButton.Enabled = true;
            m_btnOptimizeIRToolStripButton2.Enabled = true;
            btnAlignLaserToProbe.Enabled = true;
        }

        /// <summary>
        /// After withdrawal, the optimize buttons stay enabled only on Mirage, any running IR
        /// acquisition is cancelled, and in NanoIR mode the laser is stopped.
        /// </summary>
        void AFM_Withdrawn()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(AFM_Withdrawn));
                return;
            }

            bool isMirage = rtDirector.NanoIR.IsMirage;
            m_btnOptimizeIRToolStripButton.Enabled = isMirage;
            m_btnOptimizeIRToolStripButton2.Enabled = isMirage;
            btnAlignLaserToProbe.Enabled = false;
            if (rtDirector.NanoIR.IRAcquiring)
            {
                CancelACQ();
            }

            if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode)
            {
                StopIR(ex =>
                {
                    if (ex != null)
                        Program.ShowErrorMessage(ex, "IR Laser Error");
                });
            }
        }

        //  Managing spectrum mode changes.

        private void AFM_AFMModeUpdated(AFM.AFMMode mode)
        {
            // Tapping AFM-IR mode makes TapAFMIR the required spectra mode and, in NanoIR mode,
            // loads its settings; any other mode requires Contact. Errors are rethrown wrapped.
            try
            {
                if (mode == AFM.AFMMode.TapAFMIR)
                {
                    RequiredSpectraAFMMode = AFM.AFMMode.TapAFMIR;
                    if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode)
                    {
                        LoadTappingAFMIRSettings();
                    }
                }
                else
                {
                    RequiredSpectraAFMMode = AFM.AFMMode.Contact;
                }

                //  Managing hybrid mode.
                UpdateLockinParamVisibility();
            }
            catch (Exception ex)
            {
                throw new Exception("AFMIR control panel error responding to AFM mode change.", ex);
            }
        }

        private void UpdateSpectrumAcqAvailability()
        {
            // tunable for MIR, or admin mode for OPHIR/MIRaCLe
            bool MIRSystem = rtDirector.NanoIR.IRLaser.LaserCtrl.IsTunable || ConfigFile<ConfigFileHardware>.Config.AdminMode;
            // This runs after EnableACQButtons in NanoIR_EnableControls, so when the flag is false
            // the acquire and array buttons end up disabled.
            m_gbSpectra.Enabled = MIRSystem;
            m_btnAcquire.Enabled = MIRSystem;
            m_btnArray.Enabled = MIRSystem;
            m_tbSpectrumCount.Enabled = MIRSystem;
            m_lblSpectrumCount.Enabled = MIRSystem;
        }

        /// <summary>Enable the IR controls after DLL operation is complete</summary>
        private void NanoIR_EnableControls()
        {
            // Checked before marshaling: while an array is running, enable requests are ignored,
            // so controls stay disabled between points until EndArray clears ArrayMode and enables
            // them again.
            if (rtDirector.NanoIR.ArrayMode)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action(NanoIR_EnableControls));
                return;
            }

            internalLaserControlsEnabled = true;

            m_defMeter.Enabled = true;
            m_fftMeter.Enabled = true;
            m_trkGain.Enabled = true;
            paramIRFocus.Enabled = true;
            btnIRSettings.Enabled = true;

            // Start and stop require both a ready laser and completed startup; alignment needs
            // only completed startup.
            m_btnStartLaser.Enabled = LaserIsReady && rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnStopLaser.Enabled = LaserIsReady && rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnAlignLaser.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
            m_btnAlignLaserComplete.Enabled = rtDirector.NanoIR.IsIRLaserStartupComplete;
            btnPulseTune.Enabled = LaserIsReady;

            bool isMirage = rtDirector.NanoIR.IsMirage;
            m_btnOptimizeIRToolStripButton.Enabled = rtDirector.AFM.IsEngaged | isMirage;
            m_btnOptimizeIRToolStripButton2.Enabled = rtDirector.AFM.IsEngaged | isMirage;

            EnableACQButtons();
            m_btnCancel.Enabled = false;

            UpdateSpectrumAcqAvailability();

            m_gbGeneral.Enabled = true;

            // Shown when the config flag is on and at most one of the two polarizers is enabled;
            // enabled when the flag is on and a background exists. For example, with the flag on
            // and both polarizers enabled, the group is hidden and its checkbox is cleared.
            var showPowerMaximizer = ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer &&
                                     (!rtDirector.Actuators.IRRotaryPolarizerEnabled || !rtDirector.Actuators.IsWireGridPolarizerEnabled);
            var enablePowerMaximizer = ConfigFile<ConfigFileNanoIR>.Config.Enable.PowerMaximizer &&
                                     (rtDirector.NanoIR.IRBackground != null);

            m_gbPowerMaximizer.Enabled = enablePowerMaximizer;
            m_gbPowerMaximizer.Visible = showPowerMaximizer;
            if (!showPowerMaximizer || !enablePowerMaximizer)
            {
                m_chkPowerMaxEnabled.Checked = false;
            }

            SetLockinIdleTimeConstant();
        }

        /// <summary>
        /// Re-posts itself with the same arguments to the UI thread when needed. The cancel button
        /// is enabled only when the event arguments mark the operation as cancellable; every other
        /// IR control is disabled.
        /// </summary>
        private void NanoIR_DisableControls(object sender, DisableControlsEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => NanoIR_DisableControls(sender, e)));
                return;
            }
            internalLaserControlsEnabled = false;

            m_defMeter.Enabled = false;
            m_fftMeter.Enabled = false;
            m_trkGain.Enabled = false;
            paramIRFocus.Enabled = false;
            btnIRSettings.Enabled = false;

            m_btnStartLaser.Enabled = false;
            m_btnStopLaser.Enabled = false;
            m_btnAlignLaser.Enabled = false;
            m_btnAlignLaserComplete.Enabled = false;
            btnPulseTune.Enabled = false;

            DisableACQButtons();
            m_btnCancel.Enabled = e.IsCancellableOperation;

            m_gbSpectra.Enabled = false;
            m_gbGeneral.Enabled = false;
            flowPanelGeneralIRParams.Enabled = false;
            m_gbPowerMaximizer.Enabled = false;
        }
        #endregion
    }
}
