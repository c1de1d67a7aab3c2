/*
 * Runs the thermal ramp panel's full heat-and-cool cycle. RampStart lets PreRamp subscribers veto
 * the run, then DoRamp converts the start and end fields into a 512-point heater waveform and
 * programs the triggers, AC mode, resolution and duration. It then starts the hardware ramp. The
 * manager's RampUpComplete callback waits the hold time and retracts the probe, then DoCool sends
 * a cooling waveform. RampDownComplete restores feedback, may run an auto clean and reports scan
 * completion. LoadCalibration and ClearCalibration switch the shared fields between temperature
 * and voltage units, keeping separate saved values for each mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.AFMAutomation;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Utilities;
using AnalysisStudio.AFM;
using AnalysisStudio.Controls;

namespace AnalysisStudio.NanoTA
{
    public partial class ControlPanelNanoTARamp : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController
    {
        #region Event
        /// <summary>
        /// Raised at the start of RampStart; a handler can call PreRampCancel to stop that ramp
        /// before any hardware is programmed.
        /// </summary>
        public event PreRampHandler PreRamp;
        /// <summary>
        /// Raised at the start of DoCool, before the cooling waveform is computed or sent.
        /// </summary>
        public event PreCoolHandler PreCool;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Set by LoadRTDirector; the handlers below and the event hookup methods expect it to be
        /// non-null.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// NanoTA manager taken from the director; it receives every hardware ramp, trigger and
        /// waveform command in this panel.
        /// </summary>
        private ManagerRealTimeNanoTA m_rtManager;
        private ManagerRealTimeAFM m_rtManagerAFM;
        /// <summary>
        /// Provides the fit between heater voltage and temperature that DoRamp, DoCool and the
        /// calibration switch use.
        /// </summary>
        private ManagerCalibration m_calManager;
        private ManagerAFMAutomation m_afmAutoManager;

        /// <summary>
        /// Replaced by LoadAddOns before each ramp; DoRampAFMSetup and the completion handlers read
        /// its before-heating and cooling steps.
        /// </summary>
        private ConfigFileAddOns m_addOns = new ConfigFileAddOns();

        /// <summary>
        /// True while the fields show calibrated temperature units; decides which of the two saved
        /// states receives the current values.
        /// </summary>
        private bool m_calibrationLoaded = false;
        /// <summary>
        /// Set by PreRampCancel during the PreRamp event, then read and cleared by RampStart, so
        /// one cancel blocks only one ramp.
        /// </summary>
        private bool m_preRampCancel = false;

        /// <summary>
        /// Reused for every heating ramp; DoRamp overwrites all 512 codes before sending them with
        /// SetWaveform.
        /// </summary>
        private UInt16[] m_heatingWaveform = new UInt16[512];

        /// <summary>
        /// Secondary settings panel owned here; it is opened from the Settings button and hidden
        /// when this panel is hidden or disabled.
        /// </summary>
        private ControlPanelNanoTA m_controlPanelNanoTA = new ControlPanelNanoTA();
        /// <summary>
        /// Stays non-null while the array window is open, which keeps the Array button disabled.
        /// </summary>
        private UtilityArray m_arrayForm = null;
        /// <summary>
        /// Field values kept for calibrated mode and for voltage mode, so switching modes restores
        /// the values last used in that mode.
        /// </summary>
        private RampSaveState m_calState = new RampSaveState();
        private RampSaveState m_uncalState = new RampSaveState();

        /// <summary>
        /// Only read from and written to the registry in this class.
        /// </summary>
        private bool m_showAdvanced = false;

        /// <summary>
        /// When true, the plain "please disable/retract/enable feedback" prompts are skipped
        /// whenever no automation or add-on branch applies.
        /// </summary>
        public bool DriveBySDK = false;
        /// <summary>
        /// When non-null, DoRamp uses it in place of the calibration-derived waveform and reads its
        /// first 512 entries; LoadCustomWaveform always builds exactly 512.
        /// </summary>
        public double[] CustomWaveform = null;
        #endregion

        #region Public Member Variables
        /// <summary>
        /// Selected trigger input for the first trigger. It is never null: an empty selection reads
        /// as the disabled channel.
        /// </summary>
        public Lorvovia.Data.DataChannel TriggerChannel
        {
            get
            {
                var dc = DataChannel.DisabledChannel;
                // A read from a worker thread is marshalled to the UI thread, because the combo
                // box may only be touched there.
                if (m_cbChannel.InvokeRequired)
                {
                    dc = (DataChannel)m_cbChannel.Invoke(new Func<object>(() => { return m_cbChannel.SelectedItem; }));
                }
                else
                {
                    dc = m_cbChannel.SelectedItem as DataChannel;
                }

                return dc ?? DataChannel.DisabledChannel;
            }
            set
            {
                // Items are matched by DataSignal string, not by reference. This lets a channel
                // from the configuration list select the matching item even when it is a different
                // object.
                var dc = value ?? DataChannel.DisabledChannel;
                foreach (DataChannel channel in m_cbChannel.Items)
                {
                    if (string.Equals(dc.DataSignal, channel.DataSignal))
                    {
                        m_cbChannel.SelectedItem = channel;
                        return;
                    }
                }

                // If no item has that signal, the first item is selected. After
                // UpdateChannelOptions that is the first Lorvovia channel in the configuration.
                if (0 < m_cbChannel.Items.Count)
                    m_cbChannel.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Works the same way as TriggerChannel, but on the second trigger's combo box.
        /// </summary>
        public Lorvovia.Data.DataChannel TriggerChannel2
        {
            get
            {
                var dc = DataChannel.DisabledChannel;
                if (m_cbTriggerChannel2.InvokeRequired)
                {
                    dc = (DataChannel)m_cbTriggerChannel2.Invoke(new Func<object>(() => { return m_cbTriggerChannel2.SelectedItem; }));
                }
                else
                {
                    dc = m_cbTriggerChannel2.SelectedItem as DataChannel;
                }

                return dc ?? DataChannel.DisabledChannel;
            }
            set
            {
                var dc = value ?? DataChannel.DisabledChannel;
                foreach (DataChannel channel in m_cbTriggerChannel2.Items)
                {
                    if (string.Equals(dc.DataSignal, channel.DataSignal))
                    {
                        m_cbTriggerChannel2.SelectedItem = channel;
                        return;
                    }
                }

                if (0 < m_cbTriggerChannel2.Items.Count)
                    m_cbTriggerChannel2.SelectedIndex = 0;
            }
        }
        #endregion


        #region Public Interface
        public ControlPanelNanoTARamp()
        {
            InitializeComponent();
            // These handlers are attached in code rather than in InitializeComponent; the
            // capture-fit handler writes to rtDirector, which is set later by LoadRTDirector.
            afmCaptureFitToolStripComboBox.SelectedIndexChanged += afmCaptureFitToolStripComboBox_SelectedIndexChanged;
            VisibleChanged += ControlPanelNanoTARamp_VisibleChanged;
            EnabledChanged += ControlPanelNanoTARamp_EnabledChanged;
        }

        /// <summary>
        /// Must be called before any ramp or event hookup. It caches the managers, adapts the
        /// layout to the controller, starts with controls disabled, fills the channel lists and
        /// applies the calibration state.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;

            m_rtManager = this.rtDirector.NanoTA;
            m_rtManagerAFM = this.rtDirector.AFM;
            m_calManager = this.rtDirector.ThermalCal;
            m_afmAutoManager = this.rtDirector.AFMAutomation;

            // The IR6455 controller gets no AC mode group. Delay/Hold is stretched down to where
            // AC mode ended: AC bottom 112+88=200, minus Delay/Hold top 42, gives height 158, the
            // same as the other groups.
            if (m_rtManager.Hardware.Controller == ControllerConfig.IR6455)
            {
                m_gbACMode.Visible = false;
                m_gbDelayHold.Height = m_gbACMode.Bottom - m_gbDelayHold.Top;
            }

            m_controlPanelNanoTA.LoadRTDirector(this.rtDirector);

            // Starts with every input disabled. Abort stays enabled only if the hardware is
            // connected and not in map mode, because the flag marks the operation as cancellable.
            NanoTA_DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = true });
            UpdateChannelOptions();
            // Switches the fields to calibrated or voltage units according to the calibration
            // manager and shows or hides the capture and array tool buttons.
            NanoTA_UpdateHardware();

            // LoadCalibration runs again here after NanoTA_UpdateHardware. Because
            // m_calibrationLoaded is already true, this second call stores the current fields into
            // the calibrated state first.
            if (m_calManager.IsCalibrationLoaded)
                LoadCalibration();

            try
            {
                // The saved capture-fit setting becomes the combo index. Any failure, such as an
                // index outside the four items, is ignored and the selection is left as it was.
                afmCaptureFitToolStripComboBox.SelectedIndex = (int)m_rtManagerAFM.AFMDefaultCaptureFit;
            }
            catch { }
        }

        /// <summary>
        /// Attaches the events that matter in every acquisition mode. Events used only during
        /// NanoTA acquisition are attached by LoadACQRTEvents when the mode changes.
        /// </summary>
        public void LoadRTEvents()
        {
            m_controlPanelNanoTA.LoadRTEvents();

            rtDirector.NanoTA.EnableControls += NanoTA_EnableControls;
            rtDirector.NanoTA.DisableControls += NanoTA_DisableControls;
            ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;

            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
        }

        /// <summary>
        /// Detaches everything LoadRTEvents attached and also any acquisition-mode events still
        /// attached.
        /// </summary>
        public void UnloadRTEvents()
        {
            m_controlPanelNanoTA.UnloadRTEvents();

            rtDirector.NanoTA.EnableControls -= NanoTA_EnableControls;
            rtDirector.NanoTA.DisableControls -= NanoTA_DisableControls;
            ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;

            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;

            UnloadACQRTEvents();
        }

        /// <summary>
        /// The RTEventsLoaded guard makes repeated calls harmless, so a handler cannot be attached
        /// twice by repeated NanoTA mode changes.
        /// </summary>
        private void LoadACQRTEvents()
        {
            if (RTEventsLoaded)
                return;
            RTEventsLoaded = true;

            rtDirector.NanoTA.RampUpComplete += NanoTA_RampUpComplete;
            rtDirector.NanoTA.RampDownComplete += NanoTA_RampDownComplete;
            rtDirector.NanoTA.UpdateHardware += NanoTA_UpdateHardware;

            rtDirector.AFM.Engaged += AFM_Engaged;

            // On entering NanoTA mode, the settings panel's channel and controller settings are
            // pushed again.
            NanoTAControls.RTChannelUpdate();
            NanoTAControls.UpdateControllerSettings();
        }

        /// <summary>
        /// Returns early when nothing is attached, so UnloadRTEvents can call it in any mode.
        /// </summary>
        private void UnloadACQRTEvents()
        {
            if (!RTEventsLoaded)
                return;
            RTEventsLoaded = false;

            rtDirector.NanoTA.RampUpComplete -= NanoTA_RampUpComplete;
            rtDirector.NanoTA.RampDownComplete -= NanoTA_RampDownComplete;
            rtDirector.NanoTA.UpdateHardware -= NanoTA_UpdateHardware;

            rtDirector.AFM.Engaged -= AFM_Engaged;
        }

        /// <summary>
        /// Shared by LoadACQRTEvents and UnloadACQRTEvents; true only while the ramp completion,
        /// hardware update and engage handlers are attached.
        /// </summary>
        private bool RTEventsLoaded = false;

        public ControlPanelNanoTA NanoTAControls { get { return m_controlPanelNanoTA; } }

        /// <summary>
        /// Captures the fields into the current mode's state. It then calls ClearCalibration, which
        /// saves again and leaves the panel in voltage mode with the uncalibrated values shown
        /// before the registry is written.
        /// </summary>
        public void RegistrySaveState()
        {
            if (m_calibrationLoaded)
                ModeSaveState(m_calState);
            else
                ModeSaveState(m_uncalState);
            ClearCalibration();

            // The "Ramp" key holds the voltage-mode values plus every setting shared by both
            // modes. The "RampCalibrated" key below holds only the per-mode temperature values.
            using (var regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Ramp"))
            {
                Program.RegSet(regKey, "StartTemp", m_uncalState.Start);
                Program.RegSet(regKey, "EndTemp", m_uncalState.End);

                Program.RegSet(regKey, "HeatingRate", m_uncalState.HeatingRate);
                Program.RegSet(regKey, "CoolingRate", m_uncalState.CoolingRate);

                Program.RegSet(regKey, "TriggerMinimum", m_uncalState.MinTriggerValue);
                Program.RegSet(regKey, "TriggerMinimum2", m_uncalState.MinTriggerValue2);
                Program.RegSet(regKey, "Delay", m_tbDelay.Value);
                Program.RegSet(regKey, "HoldTime", m_tbHoldTime.Value);
                Program.RegSet(regKey, "DataRate", m_tbDataRate.Value);
                Program.RegSet(regKey, "TriggerEnabled", m_chkEnableTrigger.Checked);
                // Channels are stored by their DataSignal string; RegistryRestoreState looks the
                // channel up again by that string.
                Program.RegSet(regKey, "TriggerInput", TriggerChannel.DataSignal);
                Program.RegSet(regKey, "TriggerAverageTime", m_tbAverages.Value);
                Program.RegSet(regKey, "TriggerPeakDelta", m_tbPeakDelta.Value);
                Program.RegSet(regKey, "TriggerEnabled2", m_chkEnableTrigger2.Checked);
                Program.RegSet(regKey, "TriggerInput2", TriggerChannel2.DataSignal);
                Program.RegSet(regKey, "TriggerAverageTime2", m_tbAverages2.Value);
                Program.RegSet(regKey, "TriggerPeakDelta2", m_tbPeakDelta2.Value);
                Program.RegSet(regKey, "ACModeEnabled", m_chkEnableACMode.Checked);
                Program.RegSet(regKey, "ACAmplitude", m_tbACAmplitude.Value);
                Program.RegSet(regKey, "ACFrequency", m_tbACFrequency.Value);
                Program.RegSet(regKey, "RampWithZFeedback", m_chkRampWithZFeedback.Checked);

                Program.RegSet(regKey, "ShowAdvanced", m_showAdvanced);
            }

            using (var regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RampCalibrated"))
            {
                Program.RegSet(regKey, "StartTemp", m_calState.Start);
                Program.RegSet(regKey, "EndTemp", m_calState.End);

                Program.RegSet(regKey, "HeatingRate", m_calState.HeatingRate);
                Program.RegSet(regKey, "CoolingRate", m_calState.CoolingRate);

                Program.RegSet(regKey, "TriggerMinimum", m_calState.MinTriggerValue);
                Program.RegSet(regKey, "TriggerMinimum2", m_calState.MinTriggerValue2);
            }

            // The nested settings panel persists its own values under its own keys.
            m_controlPanelNanoTA.RegistrySaveState();
        }

        /// <summary>
        /// Reads both keys into the two saved states and the shared fields, then shows the state
        /// that matches the current calibration flag. Any registry failure stops reading at that
        /// point and keeps the values already loaded.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                using (var regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\Ramp"))
                {
                    // Defaults differ by mode: voltage mode starts at 0.2 to 10 with rate 0.1, and
                    // calibrated mode below starts at 30 to 250 with rate 5.
                    m_uncalState.Start = Program.RegGetDouble(regKey, "StartTemp", 0.2);
                    m_uncalState.End = Program.RegGetDouble(regKey, "EndTemp", 10.0);

                    m_uncalState.HeatingRate = Program.RegGetDouble(regKey, "HeatingRate", .1);
                    m_uncalState.CoolingRate = Program.RegGetDouble(regKey, "CoolingRate", 100);

                    m_uncalState.MinTriggerValue = Program.RegGetDouble(regKey, "TriggerMinimum", 0);
                    m_uncalState.MinTriggerValue2 = Program.RegGetDouble(regKey, "TriggerMinimum2", 0);
                    m_tbDelay.Value = Program.RegGetDouble(regKey, "Delay", 0);
                    m_tbHoldTime.Value = Program.RegGetDouble(regKey, "HoldTime", 0);
                    m_tbDataRate.Value = Program.RegGetDouble(regKey, "DataRate", 50);
                    m_chkEnableTrigger.Checked = Program.RegGetBool(regKey, "TriggerEnabled", false);
                    m_tbAverages.Value = Program.RegGetDouble(regKey, "TriggerAverageTime", 0.01);
                    m_tbPeakDelta.Value = Program.RegGetDouble(regKey, "TriggerPeakDelta", 0.2);
                    m_chkEnableTrigger2.Checked = Program.RegGetBool(regKey, "TriggerEnabled2", false);
                    m_tbAverages2.Value = Program.RegGetDouble(regKey, "TriggerAverageTime2", 0.01);
                    m_tbPeakDelta2.Value = Program.RegGetDouble(regKey, "TriggerPeakDelta2", 0.2);
                    m_chkEnableACMode.Checked = Program.RegGetBool(regKey, "ACModeEnabled", false);
                    m_tbACAmplitude.Value = Program.RegGetDouble(regKey, "ACAmplitude", 1.0);
                    m_tbACFrequency.Value = Program.RegGetDouble(regKey, "ACFrequency", 1.0);
                    m_chkRampWithZFeedback.Checked = Program.RegGetBool(regKey, "RampWithZFeedback", false);

                    // Find returns null when the stored signal is not in the configuration; the
                    // TriggerChannel setter turns null into the disabled channel and then falls
                    // back to the first item.
                    TriggerChannel = ConfigFileDataChannels.Config.Channels.Find(ch => ch.DataSignal.Equals(Program.RegGet(regKey, "TriggerInput", "Vdef")));
                    TriggerChannel2 = ConfigFileDataChannels.Config.Channels.Find(ch => ch.DataSignal.Equals(Program.RegGet(regKey, "TriggerInput2", "Vr")));

                    m_showAdvanced = Program.RegGetBool(regKey, "ShowAdvanced", false);
                }

                using (var regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\RampCalibrated"))
                {
                    m_calState.Start = Program.RegGetDouble(regKey, "StartTemp", 30.0);
                    m_calState.End = Program.RegGetDouble(regKey, "EndTemp", 250.0);

                    m_calState.HeatingRate = Program.RegGetDouble(regKey, "HeatingRate", 5);
                    m_calState.CoolingRate = Program.RegGetDouble(regKey, "CoolingRate", 100);

                    m_calState.MinTriggerValue = Program.RegGetDouble(regKey, "TriggerMinimum", 0);
                    m_calState.MinTriggerValue2 = Program.RegGetDouble(regKey, "TriggerMinimum2", 0);
                }
            }
            catch
            {
            }


            // The per-mode fields are written only here, from whichever state matches the current
            // unit mode.
            if (m_calibrationLoaded)
                ModeRestoreState(m_calState);
            else
                ModeRestoreState(m_uncalState);

            m_controlPanelNanoTA.RegistryRestoreState();
        }

        /// <summary>
        /// Copies the six mode-dependent field values into state. Invoke blocks until the UI thread
        /// has done the copy, so state is complete when the call returns.
        /// </summary>
        public void ModeSaveState(RampSaveState state)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { ModeSaveState(state); }));
                return;
            }
            state.Start = m_tbStartTemp.Value;
            state.End = m_tbEndTemp.Value;
            state.HeatingRate = m_tbHeatingRate.Value;
            state.CoolingRate = m_tbCoolingRate.Value;
            state.MinTriggerValue = m_tbMinTriggerValue.Value;
            state.MinTriggerValue2 = m_tbMinTriggerValue2.Value;
        }

        /// <summary>
        /// Reverse of ModeSaveState, and also run on the UI thread. The values are assigned after
        /// the caller has set each field's metric and range.
        /// </summary>
        public void ModeRestoreState(RampSaveState state)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { ModeRestoreState(state); }));
                return;
            }
            m_tbStartTemp.Value = state.Start;
            m_tbEndTemp.Value = state.End;
            m_tbHeatingRate.Value = state.HeatingRate;
            m_tbCoolingRate.Value = state.CoolingRate;
            m_tbMinTriggerValue.Value = state.MinTriggerValue;
            m_tbMinTriggerValue2.Value = state.MinTriggerValue2;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Information box with a single OK button. The prompts in this class only ask for
        /// confirmation and do not read the result.
        /// </summary>
        private void ShowNotificationMessage(string msg, string caption)
        {                                                                                   
            Lorvovia.Utilities.MessageBox.Forms.ShowMessage(msg, caption,
                 MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Rebuilds both trigger lists when the channel configuration changes and then tries to
        /// reselect the previously shown channel names.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => { Config_DataChannelsChanged(); }));
                    return;
                }

                // The selected names are taken as text before the lists are cleared, because
                // clearing removes the selection.
                var chsel = new string[] { m_cbChannel.Text, m_cbTriggerChannel2.Text };
                UpdateChannelOptions();

                try
                {
                    var idx = m_cbChannel.FindStringExact(chsel[0]);
                    // FindStringExact returns -1 for a name that no longer exists. Both -1 and 0
                    // select index 0, so a missing channel falls back to the first item.
                    m_cbChannel.SelectedIndex = idx > 0 ? idx : 0;
                }
                catch
                {
                    m_cbChannel.SelectedIndex = 0;
                }

                try
                {
                    var idx = m_cbTriggerChannel2.FindStringExact(chsel[1]);
                    m_cbTriggerChannel2.SelectedIndex = idx > 0 ? idx : 0;
                }
                catch
                {
                    m_cbTriggerChannel2.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Both trigger lists get the same Lorvovia channels from the configuration. BeginUpdate
        /// and EndUpdate stop the box repainting while items are replaced, and the finally block
        /// still runs EndUpdate if filling fails.
        /// </summary>
        private void UpdateChannelOptions()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { UpdateChannelOptions(); }));
                return;
            }

            m_cbChannel.BeginUpdate();
            try
            {
                m_cbChannel.Items.Clear();
                m_cbChannel.Items.AddRange(
                    ConfigFileDataChannels.Config.Channels.Where(c => c.IsLorvovia).ToArray()
                    );
            }
            finally
            {
                m_cbChannel.EndUpdate();
            }

            m_cbTriggerChannel2.BeginUpdate();
            try
            {
                m_cbTriggerChannel2.Items.Clear();
                m_cbTriggerChannel2.Items.AddRange(
                    ConfigFileDataChannels.Config.Channels.Where(c => c.IsLorvovia).ToArray()
                    );
            }
            finally
            {
                m_cbTriggerChannel2.EndUpdate();
            }
        }

        /// <summary>
        /// Sets the trigger value limits from the selected channels. A box with no selection keeps
        /// its limits.
        /// </summary>
        private void UpdateTriggerChannels()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { UpdateTriggerChannels(); }));
                return;
            }

            if (m_cbChannel.SelectedIndex >= 0)
            {
                var input = TriggerChannel;
                // The 40 V limit applies only when the hardware runs in 4x high-power mode and the
                // selected channel also supports it; otherwise the limit is 10 V.
                var upperLimit = rtDirector.NanoTA.HighPower4X && input.HighPower4X ? 40.0 : 10.0;
                // With calibration loaded, the minimum is a temperature, so its upper bound is the
                // fit's maximum at that voltage limit.
                if (rtDirector.ThermalCal.IsCalibrationLoaded)
                    m_tbMinTriggerValue.RangeMax = rtDirector.ThermalCal.GetFitMaximum(upperLimit);
                else
                    m_tbMinTriggerValue.RangeMax = upperLimit;
                // The peak delta may be negative, so its range is symmetric: -10 to 10, or -40 to
                // 40 in high-power mode.
                m_tbPeakDelta.RangeMax = upperLimit;
                m_tbPeakDelta.RangeMin = -upperLimit;
            }
            if (m_cbTriggerChannel2.SelectedIndex >= 0)
            {
                var input = TriggerChannel2;
                var upperLimit = rtDirector.NanoTA.HighPower4X && input.HighPower4X ? 40.0 : 10.0;
                if (rtDirector.ThermalCal.IsCalibrationLoaded)
                    m_tbMinTriggerValue2.RangeMax = rtDirector.ThermalCal.GetFitMaximum(upperLimit);
                else
                    m_tbMinTriggerValue2.RangeMax = upperLimit;
                m_tbPeakDelta2.RangeMax = upperLimit;
                m_tbPeakDelta2.RangeMin = -upperLimit;
            }
        }

        /// <summary>
        /// Only effective while PreRamp is being raised; RampStart checks and clears the flag right
        /// after the event.
        /// </summary>
        public void PreRampCancel()
        {
            m_preRampCancel = true;
        }

        /// <summary>
        /// Entry point for one ramp cycle. It runs the PreRamp veto, reloads the add-on
        /// configuration, puts the AFM in contact mode and calls DoRamp.
        /// </summary>
        public void RampStart()
        {
            if (PreRamp != null)
                PreRamp();

            // The cancel flag is cleared before returning, so the next RampStart proceeds unless
            // it is cancelled again.
            if (m_preRampCancel)
            {
                m_preRampCancel = false;
                return;
            }

            // Add-ons are re-read for every ramp, so edits to the add-on file take effect without
            // a restart.
            LoadAddOns();

            rtDirector.AFM.CoerceAFMMode(AFMMode.Contact);

            DoRamp();
        }

        /// <summary>
        /// Stops the hardware ramp directly. The Abort button does not call this; it sends an abort
        /// request through the manager.
        /// </summary>
        public void RampAbort()
        {
            m_rtManager.HardwareInterface.StopRamp();
        }

        /// <summary>
        /// Prepares the probe for heating. With a Z piezo, Z feedback is set according to the
        /// checkbox. Without one, AFM automation, a before-heating add-on or a manual prompt
        /// disables feedback, in that order of priority.
        /// </summary>
        private void DoRampAFMSetup()
        {
            if (m_rtManager.Hardware.HasZPiezo)
            {
                // The feedback configuration is saved before feedback is changed below.
                m_rtManagerAFM.SaveFeedbackConfig();
                if (m_chkRampWithZFeedback.Checked)
                {
                    m_rtManagerAFM.DoEnableZFeedback();
                    m_rtManagerAFM.DoDisableZFeedbackControls();
                    m_rtManagerAFM.DoUpdateZFeedback();
                    // With feedback kept on, the setpoint becomes the saved setpoint plus the
                    // settings panel's Z force. For example, 0.5 plus 0.1 gives 0.6, which raises
                    // the tip load during the ramp.
                    m_rtManagerAFM.Setpoint = m_rtManagerAFM.Controller.GetFeedbackConfig().Setpoint + m_controlPanelNanoTA.ZForce;
                }
                else
                {
                    m_rtManagerAFM.DoDisableZFeedback();
                    m_rtManagerAFM.DoDisableZFeedbackControls();
                    m_rtManagerAFM.DoUpdateZFeedback();
                }
            }
            else
            {
                if (m_afmAutoManager.Enabled)
                {
                    if (!m_afmAutoManager.RunNanoTABeforeHeating())
                    {
                        var errorMsg = "Before Heating AFM automation did not execute properly\r\n\r\n";
                        // On VESTA systems the confirmation request is left out and only the
                        // failure text is shown.
                        if (m_rtManager.Hardware.System != SystemConfig.VESTA)
                        {
                            errorMsg += "Please ensure that feedback is disabled and then click OK to confirm that this has been done.";
                        }
                        ShowNotificationMessage(errorMsg, "Disable Feedback");
                    }
                }
                else if (m_addOns.Enabled && m_addOns.BeforeHeating.Enabled)
                {
                    if (!m_addOns.RunBeforeHeating())
                    {
                        var errorMsg = "Before Heating add-on did not execute properly\r\n\r\n";
                        if (m_rtManager.Hardware.System != SystemConfig.VESTA)
                        {
                            errorMsg += "Please ensure that feedback is disabled and then click OK to confirm that this has been done.";
                        }
                        ShowNotificationMessage(errorMsg, "Disable Feedback");
                    }
                }
                else if (!DriveBySDK)
                {
                    // This prompt is shown only when neither automation nor the add-on step is
                    // enabled and the ramp is not driven by the SDK.
                    ShowNotificationMessage("Please disable feedback and then click OK to confirm that this has been done.", "Disable Feedback");
                }
            }
        }

        /// <summary>
        /// Programs and starts one heating ramp. The order is: waveform, triggers, AC mode,
        /// resolution, duration, optional pre-delay, probe setup, then start. Any exception is
        /// reported and re-enables the controls so the panel is not left locked.
        /// </summary>
        private void DoRamp()
        {
            
            try
            {

                //------------HEATING WAVEFORM--------------------------
                var outputData = new DataValue();
                outputData.RangeMin = 0.0;
                // The waveform is encoded in a DataValue whose range is the heater's output span,
                // so its LSB code scales with 10 V or 40 V operation.
                outputData.RangeMax = m_rtManager.HighPower4X ? 40.0 : 10.0;

                double[] buf = new double[m_heatingWaveform.Length];
                // Fills the 512 points through the calibration manager's inverse fit between the
                // start and end field values.
                m_calManager.GetInverseFit(buf, m_tbStartTemp.Value, m_tbEndTemp.Value);
                // A loaded custom waveform replaces the computed points completely, including the
                // first point used for the pre-delay level.
                if (CustomWaveform != null)
                    buf = CustomWaveform;

                // Each point is converted to the DataValue's integer LSB code and stored as a
                // 16-bit value for the controller.
                for (int i = 0; i < m_heatingWaveform.Length; ++i)
                {
                    outputData.Value = buf[i];
                    m_heatingWaveform[i] = (UInt16)outputData.LSB;
                }
                // The settings panel's channel and controller settings are sent before the trigger
                // and waveform commands.
                m_controlPanelNanoTA.RTChannelUpdate();
                m_controlPanelNanoTA.UpdateControllerSettings();

                //---------------TRIGGER SETTING-----------------------------
                if (m_chkEnableTrigger.Checked)
                {
                
                    // Trigger 1 watches the selected channel's signal; when it is unchecked, the
                    // input is set to "none".
                    m_rtManager.HardwareInterface.SetTriggerInput(
                        TriggerChannel.DataSignal, nanoTA6711Serial.Trigger.Trigger1);
                 

                    // The average time is converted to milli units and multiplied by 10, then
                    // truncated to an integer. For example, 2.5 ms is sent as 25.
                    m_rtManager.HardwareInterface.SetTriggerAverages(
                        (int)(m_tbAverages.DataValue.ConvertValue(Prefix.milli) * 10),
                        nanoTA6711Serial.Trigger.Trigger1);

                    // The peak delta is sent unchanged, because it stays in volts in both modes.
                    m_rtManager.HardwareInterface.SetTriggerPeakDelta(
                         (float)m_tbPeakDelta.Value, nanoTA6711Serial.Trigger.Trigger1);

                    
                    // The minimum goes through the inverse fit first, so a value shown as a
                    // temperature is sent in the controller's voltage terms.
                    var minTrigger = (float)m_calManager.GetInverseFitValue(m_tbMinTriggerValue.Value);
                    m_rtManager.HardwareInterface.SetTriggerMinimum(minTrigger, nanoTA6711Serial.Trigger.Trigger1);
                
                }
                else
                {
                    // Disabling sets the input to the literal "none". DoCool uses the same value
                    // to clear both triggers.
                    m_rtManager.HardwareInterface.SetTriggerInput(
                        "none", nanoTA6711Serial.Trigger.Trigger1);
                }

                // Sets up the trigger (2nd)
                if (m_chkEnableTrigger2.Checked)
                {
                    // Trigger 2 uses its own widgets with the same conversions as trigger 1.
                    m_rtManager.HardwareInterface.SetTriggerInput(
                        TriggerChannel2.DataSignal, nanoTA6711Serial.Trigger.Trigger2);

                    m_rtManager.HardwareInterface.SetTriggerAverages(
                    (int)(m_tbAverages2.DataValue.ConvertValue(Prefix.milli) * 10),
                        nanoTA6711Serial.Trigger.Trigger2);
                    

                    m_rtManager.HardwareInterface.SetTriggerPeakDelta(
                        (float)m_tbPeakDelta2.Value, nanoTA6711Serial.Trigger.Trigger2);

                    
                    var minTrigger = (float)m_calManager.GetInverseFitValue(m_tbMinTriggerValue2.Value);
                    m_rtManager.HardwareInterface.SetTriggerMinimum(minTrigger, nanoTA6711Serial.Trigger.Trigger2);
                   
                }
                else
                {
                    m_rtManager.HardwareInterface.SetTriggerInput(
                        "none", nanoTA6711Serial.Trigger.Trigger2);
                }

                // AC mode is turned on or off explicitly on every ramp, so a setting from a
                // previous ramp never carries over.
                if (m_chkEnableACMode.Checked)
                {
                    m_rtManager.HardwareInterface.EnableACMode((float)m_tbACAmplitude.Value, (float)m_tbACFrequency.Value);
                }
                else
                {
                    m_rtManager.HardwareInterface.DisableACMode();
                }

                // Set dataresolution (datarate)
                m_rtManager.HardwareInterface.SetRampResolution((int)m_tbDataRate.Value);

                // Duration is the span times 1000 divided by the heating rate. For example, 30 to
                // 250 at 5 per second gives 220*1000/5 = 44000, which is milliseconds for a
                // per-second rate.
                m_rtManager.HardwareInterface.SetRampTime(
                    (int)((m_tbEndTemp.Value - m_tbStartTemp.Value) * 1000 / m_tbHeatingRate.Value));

                // The waveform is sent after resolution and duration, just before the start
                // command further down.
                m_rtManager.HardwareInterface.SetWaveform(m_heatingWaveform);

                // Only trigger 1's settings are recorded with the ramp; trigger 2 and AC mode are
                // programmed but not stored here.
                var rampParameters = new RampParameters();
                rampParameters.Units = m_tbStartTemp.Units.String;
                rampParameters.StartTemp = m_tbStartTemp.Value;
                rampParameters.EndTemp = m_tbEndTemp.Value;

                rampParameters.Delay = m_tbDelay.Value;
                rampParameters.Hold = m_tbHoldTime.Value;

                rampParameters.HeatRate = m_tbHeatingRate.Value;
                rampParameters.CoolingRate = m_tbCoolingRate.Value;
                rampParameters.DataRate = m_tbDataRate.Value;

                rampParameters.TriggerEnabled = m_chkEnableTrigger.Checked;
                rampParameters.TriggerInput = m_cbChannel.Text;
                rampParameters.TriggerAverageTime = m_tbAverages.Value;
                rampParameters.TriggerMinimum = m_tbMinTriggerValue.Value;
                rampParameters.TriggerPeakDelta = m_tbPeakDelta.Value;
                

                // The ramp's time stamp is taken when the parameters are assembled, before any
                // pre-delay.
                rampParameters.RampTime = DateTime.Now;

                // With a delay, the heater is first set to the waveform's first point and held
                // there. Thread.Sleep blocks the calling thread for the whole delay, and the wait
                // cursor shows this.
                if (m_tbDelay.Value > 0)
                {
                    m_rtManager.HardwareInterface.SetDataSignal("Vheat", (float)buf[0]);
                     
                    Program.TheMainForm.Cursor = Cursors.WaitCursor;
                    // The delay is converted to milliseconds for Sleep. For example, 2.5 s becomes
                    // 2500; any fraction of a millisecond is truncated.
                    Thread.Sleep((int)m_tbDelay.DataValue.ConvertValue(Prefix.milli));
                    Program.TheMainForm.Cursor = Cursors.Arrow;
                }

                // Probe setup, including any blocking prompt, happens after the delay and
                // immediately before the hardware start.
                DoRampAFMSetup();
                // The hardware ramp starts first, and then the manager begins tracking the ramp-up
                // with the recorded parameters.
                m_rtManager.HardwareInterface.StartRamp(false);
                m_rtManager.StartRampUp(rampParameters);
            }
            
            catch (Exception ex)
            {
                // The original exception is wrapped as the inner exception. Re-enabling controls
                // undoes the disable that started the scan.
                Program.ShowErrorMessage(new Exception("Unable to perform ramp, please check configuration.", ex), "Error ramping.");
                m_rtManager.DoEnableControls();
            }
        }

        /// <summary>
        /// Brings the heater from its present voltage down to 0. The current Vheat reading and 0 V
        /// are converted to temperatures, a waveform is built between them, and the cooling
        /// duration follows from the cooling rate.
        /// </summary>
        private void DoCool()
        {
            // PreCool subscribers run before anything is sampled. Unlike PreRamp, they cannot
            // cancel the cooling.
            if (PreCool != null)
                PreCool();

            try
            {
                var startHeatingVoltage = new DataValue();
                var endHeatingVoltage = new DataValue();
                endHeatingVoltage.RangeMin = startHeatingVoltage.RangeMin = 0;
                endHeatingVoltage.RangeMax = startHeatingVoltage.RangeMax =
                    m_rtManager.HighPower4X ? 40 : 10;

                // Cooling starts from the heater voltage read now, not from the ramp's end field,
                // so an aborted ramp cools from wherever it stopped.
                startHeatingVoltage.Value = m_rtManager.HardwareInterface.SampleDataSignal("Vheat");
                endHeatingVoltage.Value = 0.0;

                // Both ends go through the forward fit, so the cooling rate field and the waveform
                // work in the same units as the heating ramp.
                var startTemp = m_calManager.GetFitValue(startHeatingVoltage.Value);
                var endTemp = m_calManager.GetFitValue(endHeatingVoltage.Value);
                var cooling = m_tbCoolingRate.Value;

                // Duration is the absolute span times 1000 divided by the rate. For example, 250
                // down to 25 at 100 per second gives 225*1000/100 = 2250.
                var coolingTime = (int)(Math.Abs(startTemp - endTemp) * 1000 / cooling);

                var outputData = new DataValue();
                outputData.RangeMin = 0;
                outputData.RangeMax = m_rtManager.HighPower4X ? 40 : 10;

                var temp = new UInt16[512];
                double[] buf = new double[temp.Length];
                // The waveform runs from the current temperature down to the temperature at 0 V,
                // encoded into 512 LSB codes in the same way as DoRamp.
                m_calManager.GetInverseFit(buf, startTemp, endTemp);

                for (int i = 0; i < temp.Length; ++i)
                {
                    outputData.Value = buf[i];
                    temp[i] = (UInt16)outputData.LSB;
                }

                // sets trigger channels to none
                m_rtManager.HardwareInterface.SetTriggerInput(
                    "none", nanoTA6711Serial.Trigger.Trigger1);
                
                // Both triggers are cleared so a trigger set for heating cannot abort the
                // cool-down.
                m_rtManager.HardwareInterface.SetTriggerInput(
                    "none", nanoTA6711Serial.Trigger.Trigger2);

                // sets up new parameters for cooling.
                m_rtManager.HardwareInterface.SetRampResolution((int)1000);
                // The cooling uses a fixed resolution of 1000. The duration is never below 20: a
                // very small span or a fast rate, such as 1 at 100 per second giving 10, is raised
                // to 20.
                m_rtManager.HardwareInterface.SetRampTime(Math.Max(coolingTime, 20));
                m_rtManager.HardwareInterface.SetWaveform(temp);

                var rampParameters = new RampParameters();
                // StartTemp here is the sampled heater voltage, not a temperature, and HeatRate
                // holds the cooling rate.
                rampParameters.StartTemp = startHeatingVoltage.Value;
                rampParameters.EndTemp = 0.0;
                rampParameters.HeatRate = m_tbCoolingRate.Value;
                rampParameters.DataRate = m_tbDataRate.Value;

                m_rtManager.StartRampDown(rampParameters);
            }
            catch (Exception ex)
            {
                // On failure the heater voltage is cleared, and any error from that attempt is
                // ignored, before the original error is shown.
                try
                {
                    m_rtManager.ClearHeatingVoltage();
                }
                catch
                {
                }

                Program.ShowErrorMessage(new Exception("Unable to cool probe, please check configuration.", ex), "Error cooling probe");
            }
        }

        /// <summary>
        /// Switches the temperature, rate and minimum-trigger fields to temperature units. Each
        /// field's metric and range change and its value is mapped through the fit. Then the values
        /// saved for calibrated mode are restored and the flag is set.
        /// </summary>
        public void LoadCalibration()
        {
            // The flag is still the old mode here, so the values on screen are saved under the
            // mode they were entered in.
            if (!m_calibrationLoaded)
                ModeSaveState(m_uncalState);
            else
                ModeSaveState(m_calState);

          

            // The fit maximum is evaluated at the heater's voltage limit, so 4x high-power
            // hardware allows a higher top temperature.
            var upperLimit = m_rtManager.HighPower4X ? 40 : 10;

            var temp = m_tbStartTemp.Value;
            m_tbStartTemp.DataValue.Metric = Metric.Temperature;
            m_tbStartTemp.RangeMin = m_calManager.GetFitMinimum();
            m_tbStartTemp.RangeMax = m_calManager.GetFitMaximum(upperLimit);
            // The value is captured before the metric and range change and then mapped through the
            // forward fit. ModeRestoreState further down overwrites it with the stored calibrated
            // value.
            m_tbStartTemp.Value = m_calManager.GetFitValue(temp);

            temp = m_tbEndTemp.Value;
            m_tbEndTemp.DataValue.Metric = Metric.Temperature;
            m_tbEndTemp.RangeMin = m_calManager.GetFitMinimum();
            m_tbEndTemp.RangeMax = m_calManager.GetFitMaximum(upperLimit);
            m_tbEndTemp.Value = m_calManager.GetFitValue(temp);

            temp = m_tbHeatingRate.Value;
            m_tbHeatingRate.DataValue.Metric = Metric.Temperature;
            m_tbHeatingRate.RangeMin = 0.01;
            m_tbHeatingRate.RangeMax = 10000;
            // Rates use a fixed 0.01 to 10000 range instead of the fit range; their values also go
            // through the fit.
            m_tbHeatingRate.Value = m_calManager.GetFitValue(temp);

            temp = m_tbCoolingRate.Value;
            m_tbCoolingRate.DataValue.Metric = Metric.Temperature;
            m_tbCoolingRate.RangeMin = 0.01;
            m_tbCoolingRate.RangeMax = 10000;
            m_tbCoolingRate.Value = m_calManager.GetFitValue(temp);

            temp = m_tbMinTriggerValue.Value;
            m_tbMinTriggerValue.DataValue.Metric = Metric.Temperature;
            m_tbMinTriggerValue.RangeMin = m_calManager.GetFitMinimum();
            m_tbMinTriggerValue.RangeMax = m_calManager.GetFitMaximum(upperLimit);
            m_tbMinTriggerValue.Value = m_calManager.GetFitValue(temp);

            temp = m_tbMinTriggerValue2.Value;
            m_tbMinTriggerValue2.DataValue.Metric = Metric.Temperature;
            // The second minimum copies the first one's limits, so both triggers share the
            // calibrated range.
            m_tbMinTriggerValue2.RangeMin = m_tbMinTriggerValue.RangeMin;
            m_tbMinTriggerValue2.RangeMax = m_tbMinTriggerValue.RangeMax;
            m_tbMinTriggerValue2.Value = m_calManager.GetFitValue(temp);

            // Trigger limits are recalculated after the units change, because with calibration the
            // minimum's upper bound becomes a fit temperature.
            UpdateTriggerChannels();

            // Restored last, so the calibrated values saved in an earlier session or switch win
            // over the converted values.
            ModeRestoreState(m_calState);

            // Set only after every field has switched, so a call to ModeSaveState part way through
            // would still save into the old mode's state.
            m_calibrationLoaded = true;
        }

        /// <summary>
        /// Reverse of LoadCalibration. Fields go back to voltage with 0 to 10 V or 0 to 40 V
        /// ranges, and the voltage-mode values are restored.
        /// </summary>
        public void ClearCalibration()
        {
            if (m_calibrationLoaded)
                ModeSaveState(m_calState);
            else
                ModeSaveState(m_uncalState);

            // The range is 10 V normally and 40 V when the manager is in 4x high-power mode.
            var maxRange = m_rtManager.HighPower4X ? 40 : 10;


            m_tbStartTemp.DataValue.Metric = Metric.Voltage;
            m_tbStartTemp.RangeMin = 0;
            m_tbStartTemp.RangeMax = maxRange;
            // Each value is mapped back through the inverse fit before the voltage-mode state
            // replaces it.
            m_tbStartTemp.Value = m_calManager.GetInverseFitValue(m_tbStartTemp.Value);

            m_tbEndTemp.DataValue.Metric = Metric.Voltage;
            m_tbEndTemp.RangeMin = 0;
            m_tbEndTemp.RangeMax = maxRange;
            m_tbEndTemp.Value = m_calManager.GetInverseFitValue(m_tbEndTemp.Value);

            m_tbHeatingRate.DataValue.Metric = Metric.Voltage;
            m_tbHeatingRate.RangeMin = 0.001;
            m_tbHeatingRate.RangeMax = 10000;
            m_tbHeatingRate.Value = m_calManager.GetInverseFitValue(m_tbHeatingRate.Value);

            m_tbCoolingRate.DataValue.Metric = Metric.Voltage;
            m_tbCoolingRate.RangeMin = 0.001;
            m_tbCoolingRate.RangeMax = 10000;
            m_tbCoolingRate.Value = m_calManager.GetInverseFitValue(m_tbCoolingRate.Value);

            m_tbMinTriggerValue.DataValue.Metric = Metric.Voltage;
            m_tbMinTriggerValue.RangeMin = 0;
            m_tbMinTriggerValue.RangeMax = maxRange;
            // Both trigger minimums are reset to 0 instead of being converted; ModeRestoreState
            // below then restores the saved voltage-mode minimums.
            m_tbMinTriggerValue.Value = 0;

            m_tbMinTriggerValue2.DataValue.Metric = Metric.Voltage;
            m_tbMinTriggerValue2.RangeMin = 0;
            m_tbMinTriggerValue2.RangeMax = maxRange;
            m_tbMinTriggerValue2.Value = 0;

            UpdateTriggerChannels();


            // Restores the voltage values from before the last switch to calibration, or the
            // registry values.
            ModeRestoreState(m_uncalState);

            m_calibrationLoaded = false;
        }
        /// <summary>
        /// On VESTA systems add-ons are turned off and the file is not read. On other systems a
        /// missing or unreadable AddOns.config yields a default configuration instead of an error.
        /// </summary>
        public void LoadAddOns()
        {
            if (m_rtManager.Hardware.System == SystemConfig.VESTA)
            {
                m_addOns.Enabled = false;
                return;
            }

            try { m_addOns = ConfigFileAddOns.Deserialize(Program.FilePath("AddOns.config")); }
            catch
            {
                m_addOns = new ConfigFileAddOns();
            }
        }

        /// <summary>
        /// Reads a text file of numbers into a 512-point custom waveform. On any parse or read
        /// error, the error is shown and the custom waveform is cleared, so DoRamp goes back to the
        /// calibrated waveform.
        /// </summary>
        public void LoadCustomWaveform(string fName)
        {
            try
            {
                using (var reader = File.OpenText(fName))
                {
                    // CRLF is normalised first, then commas, spaces, newlines and tabs all
                    // separate values. Two separators in a row produce an empty token that still
                    // takes a slot; for example, "1,,2" gives 1, 0, 2.
                    var values = reader.ReadToEnd().Replace("\r\n", "\n").Split(new char[] { ',', ' ', '\n', '\t' });
                    if (values.Length != 0)
                    {
                        // Tokens beyond 512 are ignored, and slots past the last token are filled
                        // with 0.
                        CustomWaveform = new double[512];
                        for (int i = 0; i < 512; ++i)
                        {
                            if (i < values.Length && values[i].Length > 0)
                                CustomWaveform[i] = double.Parse(values[i]);
                            else
                                CustomWaveform[i] = 0.0;
                        }
                        // Success returns here, skipping the reset to null at the end.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to load custom waveform");
            }

            CustomWaveform = null;
        }

        /// <summary>
        /// Hides the settings panel when this panel is hidden, but only after LoadRTDirector has
        /// run.
        /// </summary>
        private void ControlPanelNanoTARamp_VisibleChanged(object sender, EventArgs e)
        {
            if (rtDirector == null)
                return;

            if (!Visible)
                m_controlPanelNanoTA.Hide();
        }

        /// <summary>
        /// Disabling this panel also hides the settings panel, even before a director is loaded.
        /// </summary>
        private void ControlPanelNanoTARamp_EnabledChanged(object sender, EventArgs e)
        {
            if (!Enabled)
                m_controlPanelNanoTA.Hide();
        }

        /// <summary>
        /// The ramp completion, hardware update and engage handlers are attached only while the
        /// acquisition mode is NanoTA.
        /// </summary>
        private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NanoTA.Equals(mode))
                    LoadACQRTEvents();
                else
                    UnloadACQRTEvents();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "NanoTA Mode Error");
            }
        }

        /// <summary>
        /// Runs when the heating ramp finishes. It waits the hold time and gets the probe off the
        /// sample using the piezo, automation, an add-on or a prompt, then calls DoCool.
        /// </summary>
        private void NanoTA_RampUpComplete()
        {
            // The hold uses Thread.Sleep on the thread that raised the event, so cooling cannot
            // start until the hold time has passed.
            if (m_tbHoldTime.Value > 0)
            {
                Program.TheMainForm.Cursor = Cursors.WaitCursor;
                Thread.Sleep((int)m_tbHoldTime.DataValue.ConvertValue(Prefix.milli));
                Program.TheMainForm.Cursor = Cursors.Arrow;
            }

            // With a Z piezo, an engaged or engaging tip is withdrawn. This uses either the Z
            // motor, with errors reported through the callback, or the piezo followed by a fixed
            // 100 ms pause.
            if (m_rtManager.Hardware.HasZPiezo)
            {
                if (m_rtManagerAFM.IsEngaging || m_rtManagerAFM.IsEngaged)
                {
                    if (m_rtManager.UseZMotorOnWithdraw)
                    {
                        rtDirector.AFM.Withdraw(new Action<Exception>(ex =>
                        {
                            if (ex != null)
                                Program.ShowErrorMessage(ex, "Withdraw Error");
                        }));
                    }
                    else
                    {
                        m_rtManagerAFM.WithdrawPiezo();
                        Thread.Sleep(100);
                    }
                }
            }
            else if (m_afmAutoManager.Enabled)
            {
                // The retract prompt is added only outside map and array modes; in those modes the
                // message, including any failure text, is not shown.
                var msg = "";
                if (!m_afmAutoManager.RunNanoTAAfterHeating())
                    msg = "Before Cooling AFM automation did not execute properly\r\n\r\n";

                if (!m_rtManager.MapMode && !m_rtManager.ArrayMode)
                {
                    msg += "Please ensure that the probe is retracted from the sample and then click OK to confirm that this has been done.";
                    ShowNotificationMessage(msg, "Retract Probe");
                }
            }
            else if (m_addOns.Enabled && m_addOns.BeforeCooling.Enabled)
            {
                var msg = "";
                if (!m_addOns.RunBeforeCooling())
                    msg = "Before Cooling add-on did not execute properly\r\n\r\n";

                // In the add-on branch the retract request is left out only in map mode, and the
                // box appears only if some text was collected.
                if (!m_rtManager.MapMode)
                    msg += "Please ensure that the probe is retracted from the sample and then click OK to confirm that this has been done.";

                if (msg.Length > 0)
                    ShowNotificationMessage(msg, "Retract Probe");
            }
            else if (!DriveBySDK)
            {
                ShowNotificationMessage("Please retract the probe from the sample and then click OK to confirm that this has been done.", "Retract Probe");
            }

            // Cooling always follows, whichever retract branch ran and even if a prompt reported a
            // failure.
            DoCool();
        }

        /// <summary>
        /// Runs when a cool-down finishes. If the cool-down was a pre-cool, the heating ramp starts
        /// immediately. Otherwise feedback is restored, an auto clean may run and scan completion
        /// is reported.
        /// </summary>
        private void NanoTA_RampDownComplete(bool precool)
        {
            // After a pre-cool, DoRamp is called directly, so PreRamp, the add-on reload and the
            // contact-mode switch in RampStart do not run again.
            if (precool)
            {
                m_rtManager.SetInitStatus("Idle");
                DoRamp();
                return;
            }

            // With a Z piezo, feedback is re-enabled only if the tip is still engaged, followed by
            // a wait of the engage settle time.
            if (m_rtManager.Hardware.HasZPiezo)
            {
                if (m_rtManagerAFM.IsEngaged)
                {
                    m_rtManagerAFM.DoEnableZFeedback();
                    m_rtManagerAFM.DoEnableZFeedbackControls();
                }
                m_rtManagerAFM.DoUpdateZFeedback();
                Thread.Sleep((int)m_rtManagerAFM.EngageSettings.SettleTime);
            }
            else if (m_afmAutoManager.Enabled)
            {
                // Automation, add-on and prompt follow the same priority order as DoRampAFMSetup,
                // but here they re-enable feedback.
                if (!m_afmAutoManager.RunNanoTAAfterCooling())
                {
                    var errorMsg = "After cooling AFM Automation did not execute properly\r\n\r\n";
                    if (m_rtManager.Hardware.System != SystemConfig.VESTA)
                    {
                        errorMsg += "Please ensure that feedback is enabled and then click OK to confirm that this has been done.";
                    }
                    ShowNotificationMessage(errorMsg, "Enable Feedback");
                }
            }
            else if (m_addOns.Enabled && m_addOns.AfterCooling.Enabled)
            {
                if (!m_addOns.RunAfterCooling())
                {
                    var errorMsg = "After cooling add-on did not execute properly\r\n\r\n";
                    if (m_rtManager.Hardware.System != SystemConfig.VESTA)
                    {
                        errorMsg += "Please ensure that feedback is enabled and then click OK to confirm that this has been done.";
                    }
                    ShowNotificationMessage(errorMsg, "Enable Feedback");
                }
            }
            else if (!DriveBySDK)
            {
                ShowNotificationMessage("Please enable feedback and then click OK to confirm that this has been done.", "Enable feedback");
            }

            // This re-enable runs in every branch, so an engaged tip always ends with Z feedback
            // and its controls on.
            if (m_rtManagerAFM.IsEngaged)
            {
                m_rtManagerAFM.DoEnableZFeedbackControls();
                m_rtManagerAFM.DoEnableZFeedback();
            }
            m_rtManagerAFM.DoUpdateZFeedback();

            // The scan counter wraps with modulo, and the clean runs each time it returns to 0.
            // For example, with AutoCleanScans = 3 it goes 1, 2, 0, so every third scan cleans.
            if (m_rtManager.AutoClean)
            {
                m_rtManager.AutoCleanCurScan = ++m_rtManager.AutoCleanCurScan % m_rtManager.AutoCleanScans;
                if (m_rtManager.AutoCleanCurScan == 0)
                {
                    var result = DialogResult.OK;
                    // In map or array mode no prompt appears and result stays OK, so the clean
                    // runs without confirmation.
                    if (!m_rtManager.MapMode && !m_rtManager.ArrayMode)
                    {
                        if (m_rtManager.Hardware.System != SystemConfig.VESTA)
                        {
                            result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Please withdraw the tip to a safe cleaning position (approx. 500 μm)\n and then click OK to confirm that this has been done.", "Withdraw tip for auto clean",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("The tip will automatically withdraw for auto clean sequence.", "Begin auto clean",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }

                    // Cancel skips this clean only; the counter has already wrapped to 0.
                    if (result == DialogResult.OK)
                    {
                        var cleaner = new UtilityCleanProbe(m_rtManager, m_rtManagerAFM, m_calManager);
                        cleaner.DoAutoClean();
                        m_rtManager.DoUpdateHardware();
                    }
                }
            }

            // Completion is reported after feedback handling and any clean, so listeners such as
            // the array utility see the probe restored.
            m_rtManager.ScanCompleteNotify();
        }

        /// <summary>
        /// Ignored during array or map runs, so the panel stays locked between the scans of a
        /// sequence.
        /// </summary>
        private void NanoTA_EnableControls()
        {
            if (m_rtManager.ArrayMode || m_rtManager.MapMode)
                return;

            m_gbGeneral.Enabled = true;
            m_gbTrigger.Enabled = true;
            m_gbDelayHold.Enabled = true;
            m_gbTrigger2.Enabled = true;
            m_gbACMode.Enabled = true;
            m_toolStripButtonRamp.Enabled = true;
            m_toolStripButtonAbort.Enabled = false;
            // Array stays disabled while an array window is open, so only one window exists at a
            // time.
            m_toolStripButtonArray.Enabled = m_arrayForm == null;
            m_toolStripButtonSettings.Enabled = true;
            m_toolStripCapture.Enabled = true;
        }

        /// <summary>
        /// Locks every input while an operation runs.
        /// </summary>
        private void NanoTA_DisableControls(object sender, DisableControlsEventArgs e)
        {
            m_gbGeneral.Enabled = false;
            m_gbTrigger.Enabled = false;
            m_gbDelayHold.Enabled = false;
            m_gbTrigger2.Enabled = false;
            m_gbACMode.Enabled = false;
            m_toolStripButtonRamp.Enabled = false;
            // Abort is offered only when the controller is connected, the run is not a map and the
            // operation says it can be cancelled.
            m_toolStripButtonAbort.Enabled = m_rtManager.HardwareInterface.IsConnected() && !m_rtManager.MapMode && e.IsCancellableOperation;
            m_toolStripButtonArray.Enabled = false;
            m_toolStripButtonSettings.Enabled = false;
            m_toolStripCapture.Enabled = false;
        }

        /// <summary>
        /// Reapplies the unit mode from the calibration manager and updates the toolbar to match
        /// the hardware.
        /// </summary>
        private void NanoTA_UpdateHardware()
        {
            if (m_calManager.IsCalibrationLoaded)
                LoadCalibration();
            else
                ClearCalibration();

            // The capture toolbar appears only on NANOTA2 systems with a Nanoscope present. A
            // visible capture toolbar also turns on the Array button.
            m_toolStripCapture.Visible = m_rtManager.Hardware.System == SystemConfig.NANOTA2 && HardwareInterfaceAFMNanoscope.HasNanoscope;
            var showArray = m_rtManager.Hardware.HasScanStage || m_rtManager.Hardware.HasMotorStage || m_toolStripCapture.Visible;
            m_toolStripButtonArray.Visible = toolStripSeparatorArray.Visible = showArray;
            // The checkbox value is copied into the engage settings here, as well as when the
            // checkbox changes.
            m_rtManagerAFM.EngageSettings.NanoTA.ScanWithZFeedback = m_chkRampWithZFeedback.Checked;
        }

        /// <summary>
        /// ScanAfter is a one-shot request: the ramp starts on engage and the flag is then cleared.
        /// The ramp call finishes before the flag is cleared.
        /// </summary>
        private void AFM_Engaged()
        {
            if (m_rtManagerAFM.EngageSettings.NanoTA.ScanAfter)
            {
                RampStart();
                m_rtManagerAFM.EngageSettings.NanoTA.ScanAfter = false;
            }
        }

        /// <summary>
        /// Blocks ramps while an AFM scan is running. Invoke moves the call to the UI thread when
        /// the event comes from another thread.
        /// </summary>
        private void AFM_ScanStartEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(AFM_ScanStartEvent));
                return;
            }
            m_toolStripButtonRamp.Enabled = false;
        }

        /// <summary>
        /// Re-enables Ramp when the AFM scan stops, also on the UI thread.
        /// </summary>
        private void AFM_ScanStopEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(AFM_ScanStopEvent));
                return;
            }
            m_toolStripButtonRamp.Enabled = true;
        }

        /// <summary>
        /// The click only sends a scan-start request to the manager; it does not call RampStart
        /// itself.
        /// </summary>
        private void m_toolStripButtonRamp_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the request are shown instead of being passed to the WinForms click
                // dispatcher.
                m_rtManager.ScanStartRequestNotify();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Unable to ramp");
            }
        }

        /// <summary>
        /// Abort goes through the manager's request event, not RampAbort.
        /// </summary>
        private void m_toolStripButtonAbort_Click(object sender, EventArgs e)
        {
            m_rtManager.AbortRequestNotify();
        }

        /// <summary>
        /// Creates the array window on first use and gives it this panel as its controller; later
        /// clicks show the existing window.
        /// </summary>
        private void m_toolStripButtonArray_Click(object sender, EventArgs e)
        {
            if (m_arrayForm == null)
            {
                m_arrayForm = new UtilityArray(this);
                m_arrayForm.Text = "TA Array";
                m_arrayForm.LoadRTManager(rtDirector);
                m_toolStripButtonArray.Enabled = false;
            }
            // The window is shown owned by this panel, and the closing handler is attached on
            // every click.
            m_arrayForm.Show(this);
            m_arrayForm.FormClosing += m_arrayForm_FormClosing;
        }

        /// <summary>
        /// A panel that is already visible is shown again without an owner argument; a hidden one
        /// is shown owned by this panel.
        /// </summary>
        private void m_toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_controlPanelNanoTA.Visible)
                    m_controlPanelNanoTA.Show();
                else
                    m_controlPanelNanoTA.Show(this);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "NanoTA Settings Error");
            }
        }

        /// <summary>
        /// Only the first trigger's combo box is wired to this handler; the recalculation still
        /// updates the limits for both triggers.
        /// </summary>
        private void m_cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTriggerChannels();
        }

        /// <summary>
        /// Requests an AFM image capture from the AFM manager.
        /// </summary>
        private void afmCaptureToolStripButton_Click(object sender, EventArgs e)
        {
            m_rtManagerAFM.DoRequestAFMCapture(false);
        }

        /// <summary>
        /// The combo index is cast straight to AFMCaptureFit, so the item order None, Offset, Plane
        /// Fit, Line Fit must match the enum order. On any error, plane fit is used.
        /// </summary>
        private void afmCaptureFitToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.AFMDefaultCaptureFit = (AFMCaptureFit)afmCaptureFitToolStripComboBox.SelectedIndex;
            }
            catch
            {
                rtDirector.AFM.AFMDefaultCaptureFit = AFMCaptureFit.PLANEFIT;
            }
        }

        /// <summary>
        /// Copies the checkbox into the engage settings right away.
        /// </summary>
        private void m_chkRampWithZFeedback_CheckedChanged(object sender, EventArgs e)
        {
            m_rtManagerAFM.EngageSettings.NanoTA.ScanWithZFeedback = m_chkRampWithZFeedback.Checked;
        }

        /// <summary>
        /// While an array run is active the window reference is kept and the Array button stays
        /// disabled. Otherwise the handler is detached and the button re-enabled.
        /// </summary>
        private void m_arrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_arrayForm != null && !m_rtManager.ArrayMode)
            {
                m_arrayForm.FormClosing -= m_arrayForm_FormClosing;
                m_arrayForm = null;
                m_toolStripButtonArray.Enabled = true;
            }
        }
        #endregion

        #region Interface Implementation (IArrayController)
        /// <summary>
        /// Every IArrayController member forwards directly to the NanoTA manager, so the array
        /// utility drives the same state and events as this panel.
        /// </summary>
        void IArrayController.DoEnableControls() { m_rtManager.DoEnableControls(); }

        bool IArrayController.ArrayMode
        {
            get { return m_rtManager.ArrayMode; }
            set { m_rtManager.ArrayMode = value; }
        }
        bool IArrayController.MapMode
        {
            get { return m_rtManager.MapMode; }
            set { m_rtManager.MapMode = value; }
        }
        int IArrayController.CurrentMapVertex
        {
            get { return m_rtManager.CurrentMapVertex; }
            set { m_rtManager.CurrentMapVertex = value; }
        }

        void IArrayController.ArrayCompleteNotify() { m_rtManager.ArrayCompleteNotify(); }
        void IArrayController.ScanStartRequestNotify() { m_rtManager.ScanStartRequestNotify(); }
        void IArrayController.AbortRequestNotify() { m_rtManager.AbortRequestNotify(); }
        void IArrayController.UpdateMapParametersNotify(MapParameters mapParams) { m_rtManager.UpdateMapParametersNotify(mapParams); }
        /// <summary>
        /// Event accessors attach and detach subscribers on the manager's own events; this panel
        /// never raises them.
        /// </summary>
        event ArrayCompleteHandler IArrayController.ArrayComplete { add { m_rtManager.ArrayComplete += value; } remove { m_rtManager.ArrayComplete -= value; } }
        event ArrayNextScanRequestHandler IArrayController.ArrayNextScanRequest { add { m_rtManager.ArrayNextScanRequest += value; } remove { m_rtManager.ArrayNextScanRequest -= value; } }
        event ScanCompleteHandler IArrayController.ScanComplete { add { m_rtManager.ScanComplete += value; } remove { m_rtManager.ScanComplete -= value; } }
        event AbortRequestHandler IArrayController.AbortRequest { add { m_rtManager.AbortRequest += value; } remove { m_rtManager.AbortRequest -= value; } }
        event EnableControlsHandler IArrayController.EnableControls { add { m_rtManager.EnableControls += value; } remove { m_rtManager.EnableControls -= value; } }
        event DisableControlsHandler IArrayController.DisableControls { add { m_rtManager.DisableControls += value; } remove { m_rtManager.DisableControls -= value; } }
        #endregion
    }
}
