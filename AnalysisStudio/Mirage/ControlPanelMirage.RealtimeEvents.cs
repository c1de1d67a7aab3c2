/*
 * Connects the Mirage control panel to the realtime director and keeps its controls in step with
 * the NanoIR laser, the AFM scan and configuration events. LoadRTDirector must run first: it
 * stores rtDirector, which LoadRTEvents and every handler then use without a null check.
 * LoadRTEvents starts a 3 Hz status timer, subscribes the handlers and registers the panel as a
 * NanoIR data target. UnloadRTEvents undoes each of those steps. Handlers raised off the UI thread
 * are posted back with BeginInvoke. The meter settings handler rebuilds the blue and red meter
 * channels under channelSyncObject and brings the strip chart targets into line with them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Threading;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.NanoIR;
using Lorvovia.Data;
using Lorvovia.Config;
using static Lorvovia.Config.ConfigFileMirage;
using Lorvovia.Controls;
using System.Drawing;
using Lorvovia.Plot;
using NationalInstruments.UI;
using System.Linq;
using Lorvovia.AFMAutomation.Nanoscope;

namespace AnalysisStudio.Mirage
{
    public partial class ControlPanelMirage : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper, AnalysisStudio.NanoIR.INanoIRConsumer
    {
        /// <summary>
        /// Runs its steps in a fixed order. Each inner catch wraps a failure in a numbered message
        /// and rethrows it to the outer catch, which shows it as a warning. So the first failing
        /// step skips the rest, and no exception reaches the caller.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            try
            {
                // The director is stored before anything else, so it stays set even when a later
                // step fails.
                this.rtDirector = rtDirector;

                try
                {
                    controlPanelSettings.LoadRTDirector(this.rtDirector);
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #601", ex);
                }

                try
                {
                    // Both meters are reset before the sampling thread is started, so the thread
                    // starts from cleared meters.
                    meterBlue.Reset();
                    meterRed.Reset();
                }
                catch (Exception ex)
                {
                    throw new Exception("Encountered Error #610", ex);
                }

                try
                {
                    // Start the meter sampling thread
                    InitializeMeterThread();
                }
                catch (Exception e)
                {
                    throw new Exception("Encountered Error #6111", e);
                }
            }
            catch (Exception ex)
            {
                AnalysisStudio.Program.ShowErrorMessage(ex, "Warning");
            }
        }

        /// <summary>
        /// Dereferences rtDirector right away, so LoadRTDirector must have set it first. Calling
        /// this twice without UnloadRTEvents adds each handler a second time and replaces
        /// statusTimer without stopping the old timer.
        /// </summary>
        public void LoadRTEvents()
        {
            controlPanelSettings.LoadRTEvents();

            // A Windows Forms timer raises Tick on the UI thread. 333 ms gives about three ticks
            // per second.
            statusTimer = new System.Windows.Forms.Timer();
            statusTimer.Interval = 333; // 3 Hz
            statusTimer.Tick += statusTimer_Tick;
            statusTimer.Start();

            rtDirector.NanoIR.EnableControls += NanoIR_EnableControls;
            rtDirector.NanoIR.DisableControls += NanoIR_DisableControls;
            rtDirector.NanoIR.UpdateHardware += NanoIR_UpdateHardware;
            rtDirector.NanoIR.InitializeHardware += NanoIR_InitializeHardware;
            rtDirector.NanoIR.DeinitializeHardware += NanoIR_DeinitializeHardware;
            rtDirector.NanoIR.IRLaserStartupStatusChanged += NanoIR_LaserReady;
            rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserStarted;
            rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserStopped;
            rtDirector.NanoIR.IRLaserWavelengthChanged += NanoIR_IRLaserWavelengthChanged;
            rtDirector.NanoIR.IRLaserPulseRateChanged += NanoIR_IRLaserPulseRateChanged;
            rtDirector.NanoIR.IRLaserBandwidthChanged += NanoIR_IRLaserBandwidthChanged;
            rtDirector.NanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;
            rtDirector.NanoIR.Trig2LaserPulseEnabledChanged += NanoIR_Trig2LaserPulseEnabledChanged;
            rtDirector.NanoIR.IRPulseParametersInvalidated += NanoIR_IRPulseParametersInvalidated;
            rtDirector.NanoIR.ProbeSourceStatusChanged += NanoIR_ProbeSourceStatusChanged;

            rtDirector.AFM.ScanPreStartEvent += AFM_ScanPreStart;
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;

            Settings.MirageSettingsChanged += Settings_MirageSettingsChanged;
            ConfigFileNanoIR.ConfigChanged += ConfigFileNanoIR_ConfigChanged;
            ConfigFileHardware.AdminModeChanged += Settings_AdminModeChanged;

            rtDirector.NanoIR.RegisterDataTarget(this);

            // Sets the laser status display from the current readiness instead of waiting for the
            // next startup-status event.
            SetLaserStatus(rtDirector.NanoIR.IsLaserReady);

            // Shows the panel's own pulse parameters. No hardware-returned values are used here,
            // unlike NanoIR_LaserReady.
            UpdatePulseParameters(IRPulseParameters);
        }

        /// <summary>
        /// The null check makes the timer teardown safe to repeat. Removing a handler that is not
        /// subscribed does nothing in C#, but rtDirector must still be non-null.
        /// </summary>
        public void UnloadRTEvents()
        {
            if (statusTimer != null)
            {
                statusTimer.Stop();
                // A new delegate built from the same method compares equal to the one added with
                // the method group, so this removes it.
                statusTimer.Tick -= new EventHandler(statusTimer_Tick);
                statusTimer.Dispose();
                statusTimer = null;
            }

            rtDirector.NanoIR.EnableControls -= NanoIR_EnableControls;
            rtDirector.NanoIR.DisableControls -= NanoIR_DisableControls;
            rtDirector.NanoIR.UpdateHardware -= NanoIR_UpdateHardware;
            rtDirector.NanoIR.InitializeHardware -= NanoIR_InitializeHardware;
            rtDirector.NanoIR.DeinitializeHardware -= NanoIR_DeinitializeHardware;
            rtDirector.NanoIR.IRLaserStartupStatusChanged -= NanoIR_LaserReady;
            rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserStarted;
            rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserStopped;
            rtDirector.NanoIR.IRLaserWavelengthChanged -= NanoIR_IRLaserWavelengthChanged;
            rtDirector.NanoIR.IRLaserPulseRateChanged -= NanoIR_IRLaserPulseRateChanged;
            rtDirector.NanoIR.IRLaserBandwidthChanged -= NanoIR_IRLaserBandwidthChanged;
            rtDirector.NanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
            rtDirector.NanoIR.Trig2LaserPulseEnabledChanged -= NanoIR_Trig2LaserPulseEnabledChanged;
            rtDirector.NanoIR.IRPulseParametersInvalidated -= NanoIR_IRPulseParametersInvalidated;
            rtDirector.NanoIR.ProbeSourceStatusChanged -= NanoIR_ProbeSourceStatusChanged;

            rtDirector.AFM.ScanPreStartEvent -= AFM_ScanPreStart;
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;

            Settings.MirageSettingsChanged -= Settings_MirageSettingsChanged;
            ConfigFileNanoIR.ConfigChanged -= ConfigFileNanoIR_ConfigChanged;
            ConfigFileHardware.AdminModeChanged -= Settings_AdminModeChanged;

            rtDirector.NanoIR.UnregisterDataTarget(this);
        }
        #region Form Load/Unload

        /// <summary>
        /// The guard keeps changes made while loading, or in the designer, from being written to
        /// the NanoIR config. Only user or runtime changes persist.
        /// </summary>
        private void chkUseMinOffset_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (isLoading || DesignMode)
                    return;

                ConfigFile<ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset = chkUseMinOffset.Checked;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #region NanoIR API Callback Handlers

        /// <summary>
        /// Returns before marshalling while array mode is active, so array mode leaves the controls
        /// as they are. The check runs again after BeginInvoke re-enters on the UI thread.
        /// </summary>
        private void NanoIR_EnableControls()
        {
            if (rtDirector.NanoIR.ArrayMode)
                return;

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(NanoIR_EnableControls));
                return;
            }

            var isMirage = rtDirector.NanoIR.IsMirage;
            var laserReady = rtDirector.NanoIR.IsLaserReady;

            _internalLaserControlsEnabled = true;

            meterBlue.Enabled = true;
            meterRed.Enabled = true;
            btnSettings.Enabled = true;
            // Start and Stop are enabled only when the laser is ready and its startup has
            // completed.
            btnStartIR.Enabled = laserReady && rtDirector.NanoIR.IsIRLaserStartupComplete;
            btnStopIR.Enabled = laserReady && rtDirector.NanoIR.IsIRLaserStartupComplete;
            // The non-short-circuit | evaluates both sides. Optimize is enabled when the AFM is
            // engaged or the instrument is Mirage.
            btnOptimize.Enabled = rtDirector.AFM.IsEngaged | isMirage;
            EnableACQButtons();
            // Cancel is disabled because re-enabling the controls means no cancellable operation
            // is in progress.
            btnCancel.Enabled = false;
            gbSpectra.Enabled = true;
            gbGeneral.Enabled = true;

            SetLockinIdleTimeConstant();
        }

        /// <summary>
        /// Unlike NanoIR_EnableControls, this has no array-mode check. The lambda captures sender
        /// and e so the same arguments are used on the UI thread.
        /// </summary>
        private void NanoIR_DisableControls(object sender, DisableControlsEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => NanoIR_DisableControls(sender, e)));
                return;
            }

            _internalLaserControlsEnabled = false;

            meterBlue.Enabled = false;
            meterRed.Enabled = false;
            btnSettings.Enabled = false;
            btnStartIR.Enabled = false;
            btnStopIR.Enabled = false;
            DisableACQButtons();
            // Cancel stays available only when the event says the operation can be cancelled.
            btnCancel.Enabled = e.IsCancellableOperation;
            gbSpectra.Enabled = false;
            gbGeneral.Enabled = false;
        }

        private void NanoIR_InitializeHardware()
        {
            // Shows a wait cursor while the hardware is prepared; it is set back to the arrow at
            // the end.
            Program.TheMainForm.Cursor = Cursors.WaitCursor;

            // The alignment laser is turned off and the IR laser stopped before any parameter rows
            // are rebuilt. The panel's Wavenumber is then passed to the director as the autofocus
            // wavenumber.
            rtDirector.NanoIR.TurnOffAlignmentLaser();
            rtDirector.NanoIR.IRStopLaser(false);
            rtDirector.NanoIR.MirageAutoFocusWavenumber = Wavenumber;

            // Layout stays suspended while row visibility and lists change, so the panel lays out
            // once. The finally resumes layout even if a step throws.
            flowPanelGeneral.SuspendLayout();

            try
            {
                SetAdminModeState(ConfigFile<ConfigFileHardware>.Config.AdminMode);

                // Discrete laser power
                paramLaserPowerDiscrete.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled;
                BuildDiscretePowerList();

                // Probe laser power
                paramProbePower.Visible = rtDirector.Actuators.IRHasProbeAttenuator;
                BuildProbeLaserPowerList();

                // PD gain level
                paramMirageDetector.Visible = rtDirector.NanoIR.IRDetector != null;
                BuildDetectorGainList();

                // Reapplies the NanoIR config visibility within the same suspended layout batch.
                ConfigFileNanoIR_ConfigChanged();
            }
            finally
            {
                flowPanelGeneral.ResumeLayout(true);
            }

            // Ensure that wavenumber settings are updated
            UpdateWavenumber();

            Program.TheMainForm.Cursor = Cursors.Arrow;
        }

        private void NanoIR_DeinitializeHardware()
        {
            // NOP
        }

        /// <summary>
        /// A hardware update only refreshes the wavenumber settings.
        /// </summary>
        private void NanoIR_UpdateHardware()
        {
            UpdateWavenumber();
        }

        private void NanoIR_IRLaserStarted()
        {
            // WaitOne(0) polls the stop handle without blocking. The laser counts as started only
            // if it is on and no stop is pending.
            var isStarted = rtDirector.NanoIR.IRLaserOn && !rtDirector.NanoIR.LaserStopRequested.WaitOne(0);
            // Start and Stop swap visibility, so exactly one of them is shown.
            btnStartIR.Visible = !isStarted;
            btnStopIR.Visible = isStarted;
            meterBlue.Reset();
            meterRed.Reset();
        }

        private void NanoIR_IRLaserStopped()
        {
            var isStarted = rtDirector.NanoIR.IRLaserOn;
            // Start becomes usable only if the laser is ready, startup is complete, no IR
            // acquisition is running and array mode is off.
            btnStartIR.Enabled = rtDirector.NanoIR.IsLaserReady && rtDirector.NanoIR.IsIRLaserStartupComplete && !rtDirector.NanoIR.IRAcquiring && !rtDirector.NanoIR.ArrayMode;
            // Unlike NanoIR_IRLaserStarted, visibility here depends only on IRLaserOn, not on a
            // pending stop request.
            btnStartIR.Visible = !isStarted;
            btnStopIR.Visible = isStarted;
            meterBlue.Reset();
            meterRed.Reset();
            stripChart.ClearAllData();
        }

        /// <summary>
        /// Maps the startup status to the status display. Any status other than Ready, WarmingUp or
        /// Failed leaves the display unchanged.
        /// </summary>
        private void NanoIR_LaserReady(object sender, NanoIR.IRLaserStartupEventArgs e)
        {
            if (e.Status == NanoIR.IRLaserStartupEventArgs.StartupStatus.Ready)
            {
                SetLaserStatus(true);
            }
            else if (e.Status == NanoIR.IRLaserStartupEventArgs.StartupStatus.WarmingUp)
            {
                SetLaserWarning("IR Laser Warming Up");
            }
            else if (e.Status == NanoIR.IRLaserStartupEventArgs.StartupStatus.Failed)
            {
                SetLaserError("IR Laser Error");
            }

            // When the laser becomes ready on a Mirage instrument, the panel's pulse parameters
            // are sent to the laser. The values SetPulseParameters returns, not the requested
            // ones, are then shown.
            if (e.Status == IRLaserStartupEventArgs.StartupStatus.Ready && rtDirector.NanoIR.IsMirage)
            {
                var actualPulseParams = rtDirector.NanoIR.SetPulseParameters(IRPulseParameters);
                UpdatePulseParameters(actualPulseParams);
            }
        }

        /// <summary>
        /// bEnabled is not read. The change only makes the admin-mode state be applied again.
        /// </summary>
        private void NanoIR_Trig2LaserPulseEnabledChanged(bool bEnabled)
        {
            flowPanelGeneral.SuspendLayout();
            
            try
            {
                SetAdminModeState(ConfigFile<ConfigFileHardware>.Config.AdminMode);
            }
            finally
            {
                // Layout is resumed without a pass, then one PerformLayout runs to apply all the
                // visibility changes together.
                flowPanelGeneral.ResumeLayout(performLayout:false);
                flowPanelGeneral.PerformLayout();
            }

            return;
        }

        private void NanoIR_IRLaserWavelengthChanged(double invCm)
        {
            // The flag is raised around the write so code that checks _suppressWavenumberUpdate
            // can tell this change came from the laser. The finally clears the flag even if the
            // assignment throws.
            _suppressWavenumberUpdate = true;
            try
            {
                tbWavenumber.ValueCenti = invCm;
            }
            finally
            {
                _suppressWavenumberUpdate = false;
            }
        }

        private void NanoIR_IRLaserPulseRateChanged(double pulseRateKHz)
        {
            tbPulseRate.ValueKilo = pulseRateKHz;
        }

        private void NanoIR_IRLaserBandwidthChanged(object sender, EventArgs e)
        {
            // Same as SetLaserStatus(IsLaserReady): the status is re-evaluated after a bandwidth
            // change.
            if (rtDirector.NanoIR.IsLaserReady)
                SetLaserStatus(true);
            else
                SetLaserStatus(false);
        }

        private void NanoIR_IRLaserErrorDetected(object sender, IRLaserErrorEventArgs e)
        {
            // Any reported laser error cancels the running acquisition.
            CancelACQ();
        }

        private void NanoIR_IRPulseParametersInvalidated()
        {
            try
            {
                // The pulse parameters are re-sent only in Mirage acquisition mode; in any other
                // mode the event is ignored. Errors are shown here and do not reach the code that
                // raised the event.
                if (rtDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.Mirage)
                {
                    var actualPulseParams = rtDirector.NanoIR.SetPulseParameters(IRPulseParameters);
                    UpdatePulseParameters(actualPulseParams);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void NanoIR_ProbeSourceStatusChanged(ProbeSourceConfig obj)
        {
            try
            {
                // Posts to the main form's thread with BeginInvoke even when already on it, so the
                // label update runs later. obj.Status is read at that later time. The outer catch
                // covers a failure to post. The inner catch reports errors from the update itself,
                // including the unknown-status exception.
                Program.TheMainForm.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        switch (obj.Status)
                        {
                            case ProbeSourceConfig.LaserStatus.Off:
                                lblProbeStatus.Text = "Probe Laser OFF";
                                lblProbeStatus.ForeColor = Color.Red;
                                lblProbeStatus.Visible = true;
                                break;

                            case ProbeSourceConfig.LaserStatus.On:
                                lblProbeStatus.Text = "Probe Ok";
                                lblProbeStatus.ForeColor = Color.Green;
                                // A healthy probe laser hides the label. Off, WarmingUp and Error
                                // show it.
                                lblProbeStatus.Visible = false;
                                break;

                            case ProbeSourceConfig.LaserStatus.WarmingUp:
                                lblProbeStatus.Text = "Probe Warming Up";
                                lblProbeStatus.ForeColor = Color.DarkOrange;
                                lblProbeStatus.Visible = true;
                                break;

                            case ProbeSourceConfig.LaserStatus.Error:
                                lblProbeStatus.Text = "PROBE LASER ERROR";
                                lblProbeStatus.ForeColor = Color.Red;
                                lblProbeStatus.Visible = true;
                                break;

                            default:
                                throw new Exception("Unknown probe source status encountered.");
                        }
                    }
                    catch (Exception e)
                    {
                        Program.ShowErrorMessage(e);
                    }
                }));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #endregion API Callback Handlers

        /// <summary>
        /// Does nothing unless the acquisition mode is Mirage. Otherwise it makes sure the IR laser
        /// is running, then blocks the calling thread until the laser is on, a stop is requested or
        /// about 5 seconds pass.
        /// </summary>
        private void AFM_ScanPreStart()
        {
            if (DirectorOfRealtimeManagement.AcqMode.Mirage != rtDirector.AcquisitionMode)
                return;

            rtDirector.NanoIR.TurnOffAlignmentLaser();

            // Start IR and set wavenumber
            if (!rtDirector.NanoIR.IRLaserOn || rtDirector.NanoIR.LaserStopRequested.WaitOne(0))
            {

                // Starts the laser at the panel wavenumber. The callback reports any error and, on
                // the UI thread, re-enables Start so the user can try again.
                StartIR(Wavenumber, cxEvent, ex =>
                {
                    if (ex != null)
                        Program.ShowErrorMessage(ex, "IR Laser Error");

                    // Wait until the user requests the laser starts again..
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        btnStartIR.Enabled = true;
                    }));
                });
            }
            else
            {
                // The laser is already emitting, so only the laser-on actuator positions for the
                // current mode are applied.
                rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);
            }

            // Wait for laser to start up
            var endWaitTime = DateTime.Now + TimeSpan.FromSeconds(5);

            // Each pass checks IRLaserOn, then waits up to 50 ms on the stop handle, then checks
            // the deadline. So there are at most about 100 passes in the 5 seconds, and a stop
            // request ends the wait early.
            do
            {
                if (rtDirector.NanoIR.IRLaserOn)
                    break;

                if (rtDirector.NanoIR.LaserStopRequested.WaitOne(TimeSpan.FromMilliseconds(50)))
                    break;

                if (DateTime.Now >= endWaitTime)
                    break;
            }
            while (true);

            // Once the laser is on, this waits for IRLaserEmitChangeComplete with no timeout. If
            // the laser never came on, the method returns without waiting.
            if(rtDirector.NanoIR.IRLaserOn)
                rtDirector.NanoIR.IRLaserEmitChangeComplete.WaitOne();
        }

        private void AFM_ScanStartEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(AFM_ScanStartEvent));
                return;
            }

            // A running scan blocks new acquisitions and optimization.
            DisableACQButtons();
            btnOptimize.Enabled = false;
        }

        private void AFM_ScanStopEvent()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(AFM_ScanStopEvent));
                return;
            }

            var isMirage = rtDirector.NanoIR.IsMirage;

            EnableACQButtons();
            // Optimize is enabled here without the AFM-engaged or Mirage test used in
            // NanoIR_EnableControls.
            btnOptimize.Enabled = true;
            SetLockinIdleTimeConstant();
        }
        #endregion UpdateControls

        #region ConfigFileNanoIR
        /// <summary>
        /// Applies the NanoIR config feature switches to the spectra and general groups, with
        /// layout suspended while rows change visibility. The groups are resumed in the reverse
        /// order of suspension.
        /// </summary>
        void ConfigFileNanoIR_ConfigChanged()
        {
            try
            {
                var cfg = ConfigFile<ConfigFileNanoIR>.Config;

                gbGeneral.SuspendLayout();
                gbSpectra.SuspendLayout();

                try
                {
                    // When the min-offset feature is disabled, its row is hidden and the box
                    // unchecked. Unless loading, that raises chkUseMinOffset_CheckedChanged, which
                    // writes false to SpectraOptions.UseMinOffset.
                    paramUseMinOffset.Visible = cfg.Enable.UseMinOffset;
                    if (!cfg.Enable.UseMinOffset)
                    {
                        chkUseMinOffset.Checked = false;
                    }

                    paramBackgroundOption.Visible = cfg.Enable.BackgroundOptions;
                    // Takes the background option from the config each time the config changes.
                    BkgOption = cfg.backgroundOption;
                }
                finally
                {
                    gbSpectra.ResumeLayout();
                    gbGeneral.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error Loading NanoIR Settings");
            }
        }

        #endregion ConfigFileNanoIR
        #region Settings

        /// <summary>
        /// Ignored on non-Mirage instruments. The first meter signal drives the blue meter and the
        /// second drives the red one. For example, a one-element meterSignals array sets up blue
        /// only, and the red meter shows "-".
        /// </summary>
        private void Settings_MirageSettingsChanged(MirageGeneralSettings settings)
        {
            try
            {
                if (!Settings.IsMirage)
                    return;

                var newBlue = (settings.meterSignals != null && settings.meterSignals.Length > 0) ? settings.meterSignals[0] : null;
                var newRed = (settings.meterSignals != null && settings.meterSignals.Length > 1) ? settings.meterSignals[1] : null;

                configBlue = newBlue;
                configRed = newRed;

                var chartChannels = new List<DataChannel>();

                // The old channel objects are disposed and replaced inside channelSyncObject, so
                // code that takes the same lock sees either the old pair or the new pair, never a
                // mix.
                lock (channelSyncObject)
                {
                    if (channelBlue is IDisposable)
                        (channelBlue as IDisposable).Dispose();
                    channelBlue = null;

                    if (channelRed is IDisposable)
                        (channelRed as IDisposable).Dispose();
                    channelRed = null;

                    #region Blue Meter Data Channel

                    // Determine the result data channel used for blue meter
                    if (newBlue != null)
                    {
                        // The lookup ignores case. A missing or disabled channel leaves cx null,
                        // so no live channel object exists for the blue meter.
                        var dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(newBlue.dataSignal, StringComparison.InvariantCultureIgnoreCase);

                        object cx = null;
                        if (dataChannel != null && dataChannel.Enabled)
                        {
                            cx = dataChannel.CreateChannel();

                            // Only ZIChannel and CompoundChannel objects are subscribed; other
                            // channel types are used as created.
                            var zi = cx as ZIChannel;
                            if (zi != null)
                                zi.Subscribe();

                            var combo = cx as CompoundChannel;
                            if (combo != null)
                                combo.Subscribe();

                            // Include this channel on the chart if the user enabled it
                            if (newBlue.IsChartEnabled)
                                chartChannels.Add(dataChannel);
                        }

                        // A channel that exists but is disabled is kept as dataChannelBlue while
                        // channelBlue stays null. DisabledChannel is used only when the lookup
                        // found nothing.
                        dataChannelBlue = dataChannel ?? DataChannel.DisabledChannel;
                        channelBlue = cx;
                    }
                    else
                    {
                        dataChannelBlue = DataChannel.DisabledChannel;
                        lblMeterBlue.Text = "-";
                    }

                    // Update blue legend label
                    lblSignalBlue.Text = dataChannelBlue.Label;

                    #endregion Blue Meter Data Channel

                    #region Red Meter Data Channel

                    // Determine the result data channel used for red meter
                    if (newRed != null)
                    {
                        object cx = null;
                        // Red follows the same rules as blue: case-insensitive lookup, a live
                        // channel only when enabled, and chart inclusion only when IsChartEnabled
                        // is set.
                        var dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(newRed.dataSignal, StringComparison.InvariantCultureIgnoreCase);
                        if (dataChannel != null && dataChannel.Enabled)
                        {
                            cx = dataChannel.CreateChannel();

                            var zi = cx as ZIChannel;
                            if (zi != null)
                                zi.Subscribe();

                            var combo = cx as CompoundChannel;
                            if (combo != null)
                                combo.Subscribe();

                            // Include this channel on the chart if the user enabled it
                            if (newRed.IsChartEnabled)
                                chartChannels.Add(dataChannel);
                        }

                        dataChannelRed = dataChannel ?? DataChannel.DisabledChannel;
                        channelRed = cx;
                    }
                    else
                    {
                        dataChannelRed = DataChannel.DisabledChannel;
                        lblMeterRed.Text = "-";
                    }

                    // Update red legend label
                    lblSignalRed.Text = dataChannelRed.Label;

                    #endregion Red Meter Data Channel
                }

                // Update the strip chart channel signals
                var tmpCh = chartChannels.GroupBy(ch => ch.DataSignal.ToLowerInvariant()).Select(i => i.First()).Distinct().ToArray();
                // Both the new and the current chart channel sets are reduced to one channel per
                // case-insensitive DataSignal, keeping the first. For example, blue "X" and red
                // "x" both chart-enabled give one target. Only the differences are then removed or
                // added; Contains uses DataChannel equality.
                var oldCh = stripChart.Targets.Keys.Where(k => k is DataChannel).Cast<DataChannel>().GroupBy(ch => ch.DataSignal.ToLowerInvariant()).Select(i => i.First()).Distinct().ToArray();
                foreach (var dc in oldCh)
                    if (!tmpCh.Contains(dc))
                        stripChart.RemoveTargetChannel(dc);
                foreach (var dc in tmpCh)
                    if (!oldCh.Contains(dc))
                        stripChart.AddTargetChannel(dc, dc.GetLabel(true), dc.LineColor);

                // The meter range is refreshed after both meter channels change.
                UpdateMeterRange();

                // The strip chart sample interval is set to 0.05 s, and old data is cleared so it
                // does not mix with the new channels.
                stripChart.TimeIntervalSec = TimeSpan.FromMilliseconds(50).TotalSeconds;
                stripChart.ClearAllData();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error processing settings notification");
            }
        }

        /// <summary>
        /// The admin-mode change goes through Program.AssureInvoke with this control before the
        /// state is applied. A failure is shown to the user and not passed back to the event
        /// source.
        /// </summary>
        private void Settings_AdminModeChanged(bool isAdminMode)
        {
            try
            {
                Program.AssureInvoke(this, () =>
                {
                    SetAdminModeState(isAdminMode);
                });
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error processing admin mode state.");
            }
        }
        #endregion

    }
}
