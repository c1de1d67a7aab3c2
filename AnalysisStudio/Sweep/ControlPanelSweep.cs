/*
 * Sweeps one output channel from a start value to an end value at a set rate while the chosen
 * acquisition channels are recorded, and keeps the panel's buttons, two trigger setups, IR laser
 * controls and array form in step with the realtime director. The host calls LoadRTDirector first,
 * then LoadRTEvents; the handlers that matter only during sweeps are attached while the director's
 * acquisition mode is Sweep. A sweep request goes from the Sweep button to the director, returns
 * through Sweep_ScanStartRequest into StartSweep, lets PreSweep listeners veto it, and then
 * DoSweep checks the fields and hands SweepParameters to the director. Two saved parameter sets,
 * calibrated and uncalibrated, are swapped into the controls when calibration is loaded or
 * cleared, and both are kept under the current user's registry key. The IArrayController members
 * forward to the director's sweep object, so the array form drives the same sweep state.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Utilities;
using AnalysisStudio.NanoIR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AnalysisStudio.Sweep {
    public partial class ControlPanelSweep :
        ControlPanel,
        IRealtimeComponent,
        IRegistryPersistence,
        IArrayController {
        /// <summary>
        /// Set by LoadRTDirector; many handlers below use it without a null check, so
        /// LoadRTDirector must run before LoadRTEvents and before any button is used.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// True while the controls show calState, false while they show uncalState;
        /// LoadCalibration, ClearCalibration and RegistrySaveState read it to decide which set
        /// receives the current controls before a switch.
        /// </summary>
        private bool calibrationLoaded;
        /// <summary>
        /// Guards LoadACQRTEvents and UnloadACQRTEvents, so repeated acquisition-mode changes
        /// attach the sweep-mode handlers at most once and detach them only if they were attached.
        /// </summary>
        private bool RTEventsLoaded;
        /// <summary>
        /// Set by PreSweepCancel while PreSweep is being raised and reset by StartSweep, so one
        /// call vetoes exactly one start.
        /// </summary>
        private bool preSweepCancel;
        private bool showAdvanced;
        /// <summary>
        /// Non-null while the array form exists; Sweep_EnableControls keeps the Array button
        /// disabled while it is set.
        /// </summary>
        private UtilityArray arrayForm;
        /// <summary>
        /// Snapshot of the panel's fields. Start, End and SweepRate hold the box text with units,
        /// so they round-trip through the registry as strings. The numeric fields hold the boxes'
        /// Value. Channels are stored as data-signal names rather than combo indexes, so they can
        /// be found again after the channel lists are rebuilt.
        /// </summary>
        private class SweepSaveState {
            public string SweepChannel;
            public string Start;
            public string End;
            public string SweepRate;
            public double DataRate;
            public bool TriggerEnabled;
            public string TriggerInput;
            public double TriggerAverageTime;
            public double TriggerMinimum;
            public double TriggerPeakDelta;
            public bool TriggerEnabled2;
            public string TriggerInput2;
            public double TriggerAverageTime2;
            public double TriggerMinimum2;
            public double TriggerPeakDelta2;
            public bool SweepWithZFeedback;
        };
        /// <summary>
        /// Two independent parameter sets: calState is shown while calibration is loaded and
        /// uncalState otherwise, and each keeps its own channels, ranges and trigger settings.
        /// </summary>
        private SweepSaveState calState = new SweepSaveState();
        private SweepSaveState uncalState = new SweepSaveState();
        /// <summary>
        /// After UpdateChannelOptions, index i matches item i of both trigger combo boxes, so a
        /// trigger combo index maps straight to a data-signal name; slots past the channel count
        /// stay null.
        /// </summary>
        private string[] m_dataSignals = new string[20];
        private ushort[] m_sweepWaveform = new ushort[512];
        /// <summary>
        /// Settings window that supplies the acquisition channels and the two-way flag read by
        /// DoSweep; it is loaded, hooked to events and persisted alongside this panel.
        /// </summary>
        private ControlPanelSweepSettings m_controlPanelSettings = new ControlPanelSweepSettings();
        /// <summary>
        /// Starts unset. It is reset before a laser start, set by Stop IR and when leaving Sweep
        /// mode, and passed to the laser's Start call in btnStartIR_Click.
        /// </summary>
        private System.Threading.ManualResetEvent laserCxEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Created in LoadACQRTEvents only when the hardware has an IR laser; set back to null when
        /// the sweep-mode handlers are detached.
        /// </summary>
        private System.Windows.Forms.Timer timerLaserStatus;
        /// <summary>
        /// The visibility and enable handlers hide the settings window, and close the array form,
        /// when the panel is hidden or disabled.
        /// </summary>
        public ControlPanelSweep() {
            InitializeComponent();
            VisibleChanged += ControlPanelSweep_VisibleChanged;
            EnabledChanged += ControlPanelSweep_EnabledChanged;
        }
        public ControlPanelSweepSettings SweepSettings {
            get {
                return m_controlPanelSettings;
            }
        }
        #region Control Parameters
        /// <summary>
        /// Null when nothing is selected or when the selected item is not a ChannelDefinition, for
        /// example the plain "Disabled" string before UpdateChannelOptions replaces the items; the
        /// failed cast is caught here.
        /// </summary>
        private ChannelDefinition SweepChannel {
            get {
                try {
                    return (ChannelDefinition)m_cbSweepChannel.SelectedItem;
                } catch { /* do nothing */ }
                return null;
            }
        }
        private DataValue SweepStart {
            get {
                return m_tbStart.DataValue;
            }
        }
        private DataValue SweepEnd {
            get {
                return m_tbEnd.DataValue;
            }
        }
        private DataValue SweepRate {
            get {
                return m_tbSweepRate.DataValue;
            }
        }
        private DataValue DataRate {
            get {
                return m_tbDataRate.DataValue;
            }
        }
        /// <summary>
        /// Time needed to cover the range at the set rate, whatever the direction. With the
        /// defaults: |10 V - 0 V| / 1 V/s = 10 s. A zero rate makes the quotient infinite or NaN,
        /// TimeSpan.FromSeconds then throws, and DoSweep's catch reports the exception.
        /// </summary>
        private TimeSpan SweepDuration {
            get {
                return TimeSpan.FromSeconds(System.Math.Abs((SweepEnd.Value - SweepStart.Value) / SweepRate.Value));
            }
        }
        /// <summary>
        /// Number of samples in the sweep: data rate times duration, rounded with Math.Round's
        /// default round-half-to-even rule. With the defaults, 100 points/s × 10 s = 1000; a
        /// product of 2.5 gives 2.
        /// </summary>
        private int SweepResolution {
            get {
                return (int)(System.Math.Round(DataRate.Value * SweepDuration.TotalSeconds));
            }
        }
        /// <summary>
        /// Set from the hardware configuration in LoadRTDirector and read when the sweep-mode
        /// handlers are attached or detached.
        /// </summary>
        private bool HasIRLaser { get; set; }
        #endregion
        #region Public Methods
        /// <summary>
        /// Must run before LoadRTEvents. It stores the director, fills the channel lists (the sweep
        /// list needs the director's sweep object) and starts the panel disabled, with Abort
        /// allowed only if a sweep controller is connected. The IR separator, the Start IR button
        /// and the LED panel are shown only when the hardware has an IR laser; Stop IR stays hidden
        /// until the laser reports that it has started.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector) {
            this.rtDirector = rtDirector;
            m_controlPanelSettings.LoadRTDirector(this.rtDirector);
            this.UpdateChannelOptions();
            this.Sweep_DisableControls(this, new DisableControlsEventArgs { IsCancellableOperation = true });
            this.Sweep_UpdateHardware();
            HasIRLaser = rtDirector.HardwareConfig.HasIRLaser;
            separatorIRControls.Visible = HasIRLaser;
            btnStartIR.Visible = HasIRLaser;
            laserIndicatorPanel.Visible = HasIRLaser;
        }
        /// <summary>
        /// Handlers attached here stay attached until UnloadRTEvents. The handlers needed only
        /// during sweeps are attached later, by rtDirector_AcquisitionModeChanged.
        /// </summary>
        public void LoadRTEvents() {
            m_controlPanelSettings.LoadRTEvents();
            rtDirector.Sweep.EnableControls += new EnableControlsHandler(Sweep_EnableControls);
            rtDirector.Sweep.DisableControls += new DisableControlsHandler(Sweep_DisableControls);
            ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
        }
        /// <summary>
        /// Detaching with a new delegate for the same method works because delegate equality
        /// compares the target and the method. The sweep-mode handlers are also detached here, in
        /// case the mode was still Sweep.
        /// </summary>
        public void UnloadRTEvents() {
            m_controlPanelSettings.UnloadRTEvents();
            rtDirector.Sweep.EnableControls -= new EnableControlsHandler(Sweep_EnableControls);
            rtDirector.Sweep.DisableControls -= new DisableControlsHandler(Sweep_DisableControls);
            ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
            rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
            UnloadACQRTEvents();
        }
        /// <summary>
        /// Stores the current controls in the set they were taken from, then shows calState. If
        /// calibration is loaded but the selected channel cannot be calibrated, the controls go to
        /// uncalState. Restoring the set selects its sweep channel, which refreshes the units
        /// through SelectedIndexChanged. The explicit UpdateSweepUnits below covers an unchanged
        /// index, because setting the same SelectedIndex raises no event.
        /// </summary>
        public void LoadCalibration() {
            if(calibrationLoaded && DataChannels.CanCalibrateChannel(SweepChannel)) {
                ModeSaveState(calState);
            } else {
                ModeSaveState(uncalState);
            }
            UpdateTriggerChannel();
            ModeRestoreState(calState);
            calibrationLoaded = true;
            if(DataChannels.CanCalibrateChannel(SweepChannel)) {
                UpdateSweepUnits();
            }
        }
        /// <summary>
        /// Mirror of LoadCalibration: it stores the current controls by the same rule, then shows
        /// uncalState and clears the calibration flag.
        /// </summary>
        public void ClearCalibration() {
            if(calibrationLoaded && DataChannels.CanCalibrateChannel(SweepChannel)) {
                ModeSaveState(calState);
            } else {
                ModeSaveState(uncalState);
            }
            UpdateTriggerChannel();
            ModeRestoreState(uncalState);
            calibrationLoaded = false;
            if(DataChannels.CanCalibrateChannel(SweepChannel)) {
                UpdateSweepUnits();
            }
        }
        /// <summary>
        /// Stores the current controls in their set. ClearCalibration then stores them once more
        /// and switches to uncalState with calibrationLoaded false, and only then are both sets
        /// written. After this call the panel is in uncalibrated mode even if calibration was
        /// loaded before.
        /// </summary>
        public void RegistrySaveState() {
            if(calibrationLoaded && DataChannels.CanCalibrateChannel(SweepChannel)) {
                ModeSaveState(calState);
            } else {
                ModeSaveState(uncalState);
            }
            ClearCalibration();
            // CreateSubKey opens the key or creates it if it is missing, so the first save needs
            // no existing key. Each parameter set has its own subkey under Sweep.
            using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep\Uncalibrated")) {
                Program.RegSet(rk, "SweepChannel", uncalState.SweepChannel);
                Program.RegSet(rk, "Start", uncalState.Start);
                Program.RegSet(rk, "End", uncalState.End);
                Program.RegSet(rk, "SweepRate", uncalState.SweepRate);
                Program.RegSet(rk, "DataRate", uncalState.DataRate);
                Program.RegSet(rk, "TriggerEnabled", uncalState.TriggerEnabled);
                Program.RegSet(rk, "TriggerInput", uncalState.TriggerInput);
                Program.RegSet(rk, "TriggerAverageTime", uncalState.TriggerAverageTime);
                Program.RegSet(rk, "TriggerMinimum", uncalState.TriggerMinimum);
                Program.RegSet(rk, "TriggerPeakDelta", uncalState.TriggerPeakDelta);
                Program.RegSet(rk, "TriggerEnabled2", uncalState.TriggerEnabled2);
                Program.RegSet(rk, "TriggerInput2", uncalState.TriggerInput2);
                Program.RegSet(rk, "TriggerAverageTime2", uncalState.TriggerAverageTime2);
                Program.RegSet(rk, "TriggerMinimum2", uncalState.TriggerMinimum2);
                Program.RegSet(rk, "TriggerPeakDelta2", uncalState.TriggerPeakDelta2);
                Program.RegSet(rk, "SweepWithZFeedback", uncalState.SweepWithZFeedback);
            }
            using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep\Calibrated")) {
                Program.RegSet(rk, "SweepChannel", calState.SweepChannel);
                Program.RegSet(rk, "Start", calState.Start);
                Program.RegSet(rk, "End", calState.End);
                Program.RegSet(rk, "SweepRate", calState.SweepRate);
                Program.RegSet(rk, "DataRate", calState.DataRate);
                Program.RegSet(rk, "TriggerEnabled", calState.TriggerEnabled);
                Program.RegSet(rk, "TriggerInput", calState.TriggerInput);
                Program.RegSet(rk, "TriggerAverageTime", calState.TriggerAverageTime);
                Program.RegSet(rk, "TriggerMinimum", calState.TriggerMinimum);
                Program.RegSet(rk, "TriggerPeakDelta", calState.TriggerPeakDelta);
                Program.RegSet(rk, "TriggerEnabled2", calState.TriggerEnabled2);
                Program.RegSet(rk, "TriggerInput2", calState.TriggerInput2);
                Program.RegSet(rk, "TriggerAverageTime2", calState.TriggerAverageTime2);
                Program.RegSet(rk, "TriggerMinimum2", calState.TriggerMinimum2);
                Program.RegSet(rk, "TriggerPeakDelta2", calState.TriggerPeakDelta2);
                Program.RegSet(rk, "SweepWithZFeedback", calState.SweepWithZFeedback);
            }
            using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep")) {
                Program.RegSet(rk, "ShowAdvanced", showAdvanced);
            }
            m_controlPanelSettings.RegistrySaveState();
        }
        /// <summary>
        /// Reads both sets, using the given defaults for missing values, then shows uncalState;
        /// calibrationLoaded is left as it was. Any registry exception is caught, so values already
        /// read are kept and the rest stay at their previous values (null strings on first use).
        /// </summary>
        public void RegistryRestoreState() {
            try {
                using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep\Uncalibrated")) {
                    uncalState.SweepChannel = Program.RegGet(rk, "SweepChannel", "aux1");
                    uncalState.Start = Program.RegGet(rk, "Start", "10 Hz");
                    uncalState.End = Program.RegGet(rk, "End", "100 kHz");
                    uncalState.SweepRate = Program.RegGet(rk, "SweepRate", "1 kHz/s");
                    // Default data rate is 10 × 20 = 200.
                    uncalState.DataRate = Program.RegGetDouble(rk, "DataRate", 10 * 20);
                    uncalState.TriggerEnabled = Program.RegGetBool(rk, "TriggerEnabled", false);
                    uncalState.TriggerInput = Program.RegGet(rk, "TriggerInput", "deflection");
                    uncalState.TriggerAverageTime = Program.RegGetDouble(rk, "TriggerAverageTime", 0.01);
                    uncalState.TriggerMinimum = Program.RegGetDouble(rk, "TriggerMinimum", 0);
                    uncalState.TriggerPeakDelta = Program.RegGetDouble(rk, "TriggerPeakDelta", 0.2);
                    uncalState.TriggerEnabled2 = Program.RegGetBool(rk, "TriggerEnabled2", false);
                    uncalState.TriggerInput2 = Program.RegGet(rk, "TriggerInput2", "lateral");
                    uncalState.TriggerAverageTime2 = Program.RegGetDouble(rk, "TriggerAverageTime2", 0.01);
                    uncalState.TriggerMinimum2 = Program.RegGetDouble(rk, "TriggerMinimum2", 0);
                    uncalState.TriggerPeakDelta2 = Program.RegGetDouble(rk, "TriggerPeakDelta2", 0.2);
                    uncalState.SweepWithZFeedback = Program.RegGetBool(rk, "SweepWithZFeedback", false);
                }
                using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep\Calibrated")) {
                    calState.SweepChannel = Program.RegGet(rk, "SweepChannel", "aux1");
                    calState.Start = Program.RegGet(rk, "Start", "10 Hz");
                    calState.End = Program.RegGet(rk, "End", "100 kHz");
                    calState.SweepRate = Program.RegGet(rk, "SweepRate", "1 kHz/s");
                    calState.DataRate = Program.RegGetDouble(rk, "DataRate", 10 * 20);
                    calState.TriggerEnabled = Program.RegGetBool(rk, "TriggerEnabled", false);
                    calState.TriggerInput = Program.RegGet(rk, "TriggerInput", "deflection");
                    calState.TriggerAverageTime = Program.RegGetDouble(rk, "TriggerAverageTime", 0.01);
                    calState.TriggerMinimum = Program.RegGetDouble(rk, "TriggerMinimum", 0);
                    calState.TriggerPeakDelta = Program.RegGetDouble(rk, "TriggerPeakDelta", 0.2);
                    calState.TriggerEnabled2 = Program.RegGetBool(rk, "TriggerEnabled2", false);
                    calState.TriggerInput2 = Program.RegGet(rk, "TriggerInput2", "lateral");
                    calState.TriggerAverageTime2 = Program.RegGetDouble(rk, "TriggerAverageTime2", 0.01);
                    calState.TriggerMinimum2 = Program.RegGetDouble(rk, "TriggerMinimum2", 0);
                    calState.TriggerPeakDelta2 = Program.RegGetDouble(rk, "TriggerPeakDelta2", 0.2);
                    calState.SweepWithZFeedback = Program.RegGetBool(rk, "SweepWithZFeedback", false);
                }
                using(var rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\Sweep")) {
                    showAdvanced = Program.RegGetBool(rk, "ShowAdvanced", false);
                }
            } catch { }
            // Runs even when the registry reads above threw.
            m_controlPanelSettings.RegistryRestoreState();
            ModeRestoreState(uncalState);
        }
        /// <summary>
        /// Raised synchronously at the start of StartSweep; a listener can call PreSweepCancel to
        /// stop this start.
        /// </summary>
        public event PreSweepHandler PreSweep;
        public void PreSweepCancel() {
            preSweepCancel = true;
        }
        /// <summary>
        /// Called by Sweep_ScanStartRequest. PreSweep listeners run first; if one of them
        /// cancelled, the flag is cleared and no sweep starts, otherwise DoSweep runs.
        /// </summary>
        public void StartSweep() {
            if(PreSweep != null) {
                PreSweep();
            }
            if(preSweepCancel) {
                preSweepCancel = false;
                return;
            }
            DoSweep();
        }
        /// <summary>
        /// Called from Sweep_AbortRequest; it only forwards to the director's StopSweep.
        /// </summary>
        public void SweepAbort() {
            rtDirector.Sweep.StopSweep();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Runs when the director switches to Sweep mode. With an IR laser, a 333 ms timer drives
        /// the LED. The Start IR and Stop IR buttons are set once by calling the matching handler
        /// directly, because the laser may already be running before these events are attached.
        /// </summary>
        private void LoadACQRTEvents() {
            if(RTEventsLoaded) { return; }
            RTEventsLoaded = true;
            rtDirector.Sweep.UpdateHardware += new UpdateHardwareHandler(Sweep_UpdateHardware);
            rtDirector.Sweep.ScanStartRequest += new ScanStartRequestHandler(Sweep_ScanStartRequest);
            rtDirector.Sweep.AbortRequest += new AbortRequestHandler(Sweep_AbortRequest);
            rtDirector.Sweep.ScanComplete += new ScanCompleteHandler(Sweep_ScanComplete);
            rtDirector.AFM.Engaged += new AnalysisStudio.AFM.EngagedHandler(AFM_Engaged);

            if(HasIRLaser) {
                timerLaserStatus = new System.Windows.Forms.Timer { Interval = 333 };
                timerLaserStatus.Tick += timerLaserStatus_Tick;
                timerLaserStatus.Start();
                rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserStarted;
                rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserStopped;
                if(rtDirector.NanoIR.IRLaserOn) { NanoIR_IRLaserStarted(); }
                else { NanoIR_IRLaserStopped(); }
            }
        }
        /// <summary>
        /// The timer gets its own null check because it exists only when an IR laser was present
        /// when the handlers were attached; it is stopped and released before the laser events are
        /// detached.
        /// </summary>
        private void UnloadACQRTEvents() {
            if(!RTEventsLoaded) { return; }
            RTEventsLoaded = false;
            rtDirector.Sweep.UpdateHardware -= new UpdateHardwareHandler(Sweep_UpdateHardware);
            rtDirector.Sweep.ScanStartRequest -= new ScanStartRequestHandler(Sweep_ScanStartRequest);
            rtDirector.Sweep.AbortRequest -= new AbortRequestHandler(Sweep_AbortRequest);
            rtDirector.Sweep.ScanComplete -= new ScanCompleteHandler(Sweep_ScanComplete);
            rtDirector.AFM.Engaged -= new AnalysisStudio.AFM.EngagedHandler(AFM_Engaged);
            if(timerLaserStatus != null) { timerLaserStatus.Stop();
                timerLaserStatus.Tick -= timerLaserStatus_Tick;  timerLaserStatus = null; }
            if(HasIRLaser) {
                rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserStarted;
                rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserStopped;
            }
        }
        /// <summary>
        /// Channel selections are stored by data-signal name: the sweep channel through the
        /// selected ChannelDefinition, and each trigger through m_dataSignals at its combo index.
        /// Each lookup has its own try, so a failed lookup leaves only that field unchanged while
        /// the others are still stored.
        /// </summary>
        private void ModeSaveState(SweepSaveState state) {
            state.Start = m_tbStart.Text;
            state.End = m_tbEnd.Text;
            state.SweepRate = m_tbSweepRate.Text;
            state.DataRate = m_tbDataRate.Value;
            state.TriggerEnabled = m_chkEnableTrigger.Checked;
            state.TriggerAverageTime = m_tbAverages.Value;
            state.TriggerMinimum = m_tbMinTriggerValue.Value;
            state.TriggerPeakDelta = m_tbPeakDelta.Value;
            state.TriggerEnabled2 = m_chkEnableTrigger2.Checked;
            state.TriggerAverageTime2 = m_tbAverages2.Value;
            state.TriggerMinimum2 = m_tbMinTriggerValue2.Value;
            state.TriggerPeakDelta2 = m_tbPeakDelta2.Value;
            state.SweepWithZFeedback = m_chkSweepWithZFeedback.Checked;
            if(m_cbSweepChannel.SelectedIndex >= 0) {
                try {
                    state.SweepChannel = SweepChannel.DataSignal;
                } catch { }
            }
            if(m_cbTriggerChannel.SelectedIndex >= 0) {
                try {
                    state.TriggerInput = m_dataSignals[m_cbTriggerChannel.SelectedIndex];
                } catch { }
            }
            if(m_cbTriggerChannel2.SelectedIndex >= 0) {
                try {
                    state.TriggerInput2 = m_dataSignals[m_cbTriggerChannel2.SelectedIndex];
                } catch { }
            }
        }
        /// <summary>
        /// Text fields are set before the channels. Selecting the sweep channel raises
        /// SelectedIndexChanged, which re-applies that channel's unit and range to the restored
        /// values. SOCIndex and DSIndex return 0 when a name is not found, so an unknown channel
        /// selects the first entry. The three selections share one try: if the first assignment
        /// throws, for example because a list is empty, the trigger selections are skipped.
        /// </summary>
        private void ModeRestoreState(SweepSaveState state) {
            m_tbStart.Text = state.Start;
            m_tbEnd.Text = state.End;
            m_tbSweepRate.Text = state.SweepRate;
            m_tbDataRate.Value = state.DataRate;
            m_chkEnableTrigger.Checked = state.TriggerEnabled;
            m_tbAverages.Value = state.TriggerAverageTime;
            m_tbMinTriggerValue.Value = state.TriggerMinimum;
            m_tbPeakDelta.Value = state.TriggerPeakDelta;
            m_chkEnableTrigger2.Checked = state.TriggerEnabled2;
            m_tbAverages2.Value = state.TriggerAverageTime2;
            m_tbMinTriggerValue2.Value = state.TriggerMinimum2;
            m_tbPeakDelta2.Value = state.TriggerPeakDelta2;
            m_chkSweepWithZFeedback.Checked = state.SweepWithZFeedback;
            try {
                m_cbSweepChannel.SelectedIndex = SOCIndex(state.SweepChannel);
                m_cbTriggerChannel.SelectedIndex = DSIndex(state.TriggerInput);
                m_cbTriggerChannel2.SelectedIndex = DSIndex(state.TriggerInput2);
            } catch { }
        }
        /// <summary>
        /// Makes the start, end and rate boxes follow the selected channel's unit and limits. With
        /// no channel the unit string is empty and the range is 0 to 0. The rate box gets only the
        /// metric and prefix: it keeps its per-second denominator and its range.
        /// </summary>
        private void UpdateSweepUnits() {
            var c = SweepChannel;
            string unitStr = string.Empty;
            double rangeMin = 0, rangeMax = 0;

            if(c != null) {
                unitStr = c.Units;
                rangeMin = c.Min;
                rangeMax = c.Max;
                // The upper limit is multiplied by 4 for the vheat channel when the director
                // reports 4X high power, e.g. a Max of 10 becomes 40. The whole && chain is the
                // condition of the ternary, because ?: binds more loosely than &&.
                rangeMax *= (c.DataSignal.ToLower() == "vheat") &&
                    (rtDirector != null) && rtDirector.NanoTA.HighPower4X ? 4 : 1;
            }

            if(calibrationLoaded) {
                var cal = DataChannels.CanCalibrateChannel(SweepChannel);
            }
            var m = DataUnit.GetMetric(unitStr);
            var p = DataUnit.GetPrefix(unitStr);

            m_tbStart.DataValue.Metric = m;
            m_tbStart.DataValue.Prefix = p;
            m_tbStart.RangeMax = rangeMax;
            m_tbStart.RangeMin = rangeMin;
            m_tbStart.UpdateValue();

            m_tbEnd.DataValue.Metric = m;
            m_tbEnd.DataValue.Prefix = p;
            m_tbEnd.RangeMax = rangeMax;
            m_tbEnd.RangeMin = rangeMin;
            m_tbEnd.UpdateValue();

            m_tbSweepRate.DataValue.Metric = m;
            m_tbSweepRate.DataValue.Prefix = p;
            m_tbSweepRate.UpdateValue();
        }
        /// <summary>
        /// Builds a single-pass sweep from the current fields. It rejects start and end values
        /// within 1e-6 of each other, fewer than 2 samples, or a sweep shorter than 1 ms; e.g. 0 to
        /// 10 V at 1 V/s with 0.1 points/s gives a resolution of 1 and is rejected. Any exception,
        /// including one from the director, is shown to the user, and the director is asked to
        /// enable the controls again.
        /// </summary>
        private void DoSweep() {
            try {
                var sp = new SweepParameters();
                sp.SweepChannel = SweepChannel;
                sp.Start = SweepStart.Value;
                sp.End = SweepEnd.Value;
                sp.Duration = SweepDuration;
                sp.AcqChannels = m_controlPanelSettings.AcqChannels;
                sp.Resolution = SweepResolution;
                sp.IsBiDirectional = m_controlPanelSettings.SweepBothWays;
                sp.NumIterations = 1;
                sp.TimeStamp = DateTime.Now;
                if(System.Math.Abs(sp.Start - sp.End) < 1e-6 ||
                    sp.Resolution < 2 || sp.Duration < TimeSpan.FromMilliseconds(1)) {
                    throw new Exception("bad sweep parameters");
                }
                rtDirector.Sweep.StartSweep(sp, true);
            } catch(Exception e) {
                Program.ShowErrorMessage(
                    new Exception("Unable to perform sweep, please check configuration.", e),
                    "Error sweeping");
                rtDirector.Sweep.DoEnableControls();
            }
        }
        /// <summary>
        /// Rebuilds the three combo boxes and replaces their placeholder items. The trigger combos
        /// and m_dataSignals are filled in the same loop, so combo index i names m_dataSignals[i].
        /// The array has four spare null slots. With no configured channels the trigger combos stay
        /// empty and m_dataSignals keeps its previous contents. Sweep channels come from the
        /// director's sweep object, so rtDirector must already be set.
        /// </summary>
        private void UpdateChannelOptions() {

            m_cbSweepChannel.Items.Clear();
            m_cbTriggerChannel.Items.Clear();
            m_cbTriggerChannel2.Items.Clear();
            if(ConfigFile<ConfigFileDataChannels>.Config.Channels.Count > 0) {
                var iter = 0;
                m_dataSignals = new string[ConfigFile<ConfigFileDataChannels>.Config.Channels.Count + 4];
                foreach(DataChannel channel in ConfigFile<ConfigFileDataChannels>.Config.Channels) {
                    m_dataSignals[iter++] = channel.DataSignal;
                    m_cbTriggerChannel.Items.Add(channel.Label);
                    m_cbTriggerChannel2.Items.Add(channel.Label);
                }
            }
            m_cbSweepChannel.Items.AddRange(DataChannels.GetAllSweepChannels(rtDirector.Sweep));
        }
        private void UpdateTriggerChannel() {
        }
        /// <summary>
        /// Linear search of m_dataSignals; returns 0, the first trigger entry, when the name is
        /// absent.
        /// </summary>
        private int DSIndex(string datasignal) {
            for(var i = 0; i < m_dataSignals.Length; i++) {
                if(m_dataSignals[i] == datasignal) {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Matches by DataSignal against the ChannelDefinition items of the sweep combo and skips
        /// items of any other type; returns 0 when nothing matches.
        /// </summary>
        private int SOCIndex(string datasignal) {
            for(var i = 0; i < m_cbSweepChannel.Items.Count; i++) {
                var c = m_cbSweepChannel.Items[i] as ChannelDefinition;
                if(c == null) { continue; }
                if(c.DataSignal == datasignal) {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Rebuilding the lists clears the selections, so the visible texts are captured first and
        /// searched for again by exact text. A not-found result (-1) and index 0 both give 0, so a
        /// removed trigger channel leaves the first entry selected. Any exception that gets past
        /// the inner fallbacks is reported as a data channels error.
        /// </summary>
        private void Config_DataChannelsChanged() {
            try {
                // save selections
                var tmp = new string[] { m_cbTriggerChannel.Text, m_cbTriggerChannel2.Text, m_cbSweepChannel.Text };
                // rebuild lists
                UpdateChannelOptions();
                // restore selections
                try {
                    var i = m_cbTriggerChannel.FindStringExact(tmp[0]);
                    m_cbTriggerChannel.SelectedIndex = i > 0 ? i : 0;
                } catch { m_cbTriggerChannel.SelectedIndex = 0; }
                try {
                    var i = m_cbTriggerChannel2.FindStringExact(tmp[1]);
                    m_cbTriggerChannel2.SelectedIndex = i > 0 ? i : 0;
                } catch { m_cbTriggerChannel2.SelectedIndex = 0; }
                try {
                    var i = m_cbSweepChannel.FindStringExact(tmp[2]);
                    m_cbSweepChannel.SelectedIndex = i > 0 ? i : 0;
                } catch { m_cbSweepChannel.SelectedIndex = 0; }
            } catch(Exception ex) {
                Program.ShowErrorMessage(ex, "Data Channels Error");
            }
        }
        /// <summary>
        /// Handlers needed only during sweeps are attached when the mode becomes Sweep. For any
        /// other mode, laserCxEvent is set first and then those handlers are detached.
        /// </summary>
        private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode obj) {
            try {
                if(DirectorOfRealtimeManagement.AcqMode.Sweep.Equals(obj)) {
                    LoadACQRTEvents();
                } else { laserCxEvent.Set(); UnloadACQRTEvents(); }
            } catch(Exception e1) {
                Program.ShowErrorMessage(e1, "Sweep Mode Error");
            }
        }
        private void ToolSweep_FormClosing(object sender, FormClosingEventArgs e) {
            m_controlPanelSettings.Hide();
        }
        /// <summary>
        /// Does nothing until LoadRTDirector has run. When the panel is hidden, the array form is
        /// closed and the settings window hidden; neither is reopened when the panel is shown
        /// again.
        /// </summary>
        private void ControlPanelSweep_VisibleChanged(object sender, EventArgs e) {
            if(rtDirector == null) { return; }
            if(!this.Visible) {
                if(arrayForm != null) {
                    arrayForm.Close();
                }
                if(m_controlPanelSettings != null) {
                    m_controlPanelSettings.Hide();
                }
            }
        }
        private void ControlPanelSweep_EnabledChanged(object sender, EventArgs e) {
            if(!this.Enabled) { m_controlPanelSettings.Hide(); }
        }
        #endregion
        #region RealTime Event Handlers

        /// <summary>
        /// In array or map mode this returns at once, so the controls stay as Sweep_DisableControls
        /// left them. Otherwise Abort is disabled, and Array is enabled only while no array form
        /// exists.
        /// </summary>
        void Sweep_EnableControls() {
            if(rtDirector.Sweep.ArrayMode || rtDirector.Sweep.MapMode) { return; }
            // Panels
            m_gbGeneral.Enabled = true;
            m_gbTrigger.Enabled = true;
            m_gbTrigger2.Enabled = true;
            // Other Buttons
            m_toolStripButtonSweep.Enabled = true;
            m_toolStripButtonAbort.Enabled = false;
            m_toolStripButtonArray.Enabled = (arrayForm == null) ? true : false;
            m_toolStripButtonSettings.Enabled = true;
        }
        /// <summary>
        /// Abort is enabled only when a sweep controller is connected, map mode is off and the
        /// caller marked the operation as cancellable.
        /// </summary>
        void Sweep_DisableControls(object sender, DisableControlsEventArgs e) {
            m_gbGeneral.Enabled = false;
            m_gbTrigger.Enabled = false;
            m_gbTrigger2.Enabled = false;
            m_toolStripButtonSweep.Enabled = false;
            m_toolStripButtonAbort.Enabled = rtDirector.Sweep.ControllerConnected() && (!rtDirector.Sweep.MapMode) && e.IsCancellableOperation;
            m_toolStripButtonArray.Enabled = false;
            m_toolStripButtonSettings.Enabled = false;
        }
        /// <summary>
        /// The Array button and its separator are shown only with a scan stage or a motor stage.
        /// The Z-feedback checkbox is copied into the engage settings here too, so the setting
        /// reaches the AFM whenever the hardware is updated.
        /// </summary>
        void Sweep_UpdateHardware() {
            bool hasStageScan = rtDirector.Sweep.Hardware.HasScanStage || rtDirector.Sweep.Hardware.HasMotorStage;
            m_toolStripButtonArray.Visible = toolStripSeparatorArray.Visible = hasStageScan;
            rtDirector.AFM.EngageSettings.NanoTA.ScanWithZFeedback = m_chkSweepWithZFeedback.Checked;
        }
        /// <summary>
        /// Turns the director's start request into StartSweep, which runs PreSweep and then
        /// DoSweep.
        /// </summary>
        void Sweep_ScanStartRequest() {
            StartSweep();
        }
        void Sweep_AbortRequest() {
            SweepAbort();
        }
        void Sweep_ScanComplete() {
            rtDirector.AFM.DoUpdateAFMMode();
        }
        void AFM_Engaged() {
        }
        /// <summary>
        /// May be raised on another thread; Invoke repeats the call on the UI thread before the
        /// button is touched. The Sweep button stays disabled while an AFM scan runs.
        /// </summary>
        void AFM_ScanStartEvent() {
            if(this.InvokeRequired) { this.Invoke((Action)AFM_ScanStartEvent); return; }
            m_toolStripButtonSweep.Enabled = false;
        }
        void AFM_ScanStopEvent() {
            if(this.InvokeRequired) { this.Invoke((Action)AFM_ScanStopEvent); return; }
            m_toolStripButtonSweep.Enabled = true;
        }
        /// <summary>
        /// Only one of Start IR and Stop IR is visible at a time; the LED timer reads a visible
        /// Start IR as meaning the laser is off.
        /// </summary>
        void NanoIR_IRLaserStarted() { btnStartIR.Visible = false; btnStopIR.Visible = true; }
        void NanoIR_IRLaserStopped() { btnStartIR.Visible = true; btnStopIR.Visible = false; }
        /// <summary>
        /// With the laser off, the LED is held disabled. With it on, Enabled flips on each 333 ms
        /// tick, so the LED blinks with a period of about 666 ms.
        /// </summary>
        void timerLaserStatus_Tick(object sender, EventArgs e) {
            if(btnStartIR.Visible) { laserLed.Enabled = false; return; }
            laserLed.Enabled = !laserLed.Enabled;
        }
        #endregion
        #region Control Event Handlers
        /// <summary>
        /// Start IR stays disabled until the laser's completion callback runs, which blocks a
        /// second start. laserCxEvent is reset so that an earlier stop or mode change does not
        /// carry over into this start. The co-average acquisition thread is started before the
        /// laser.
        /// </summary>
        private void btnStartIR_Click(object sender, EventArgs e) {
            try {
                ILaserControl laserControl = rtDirector.NanoIR;
                if(laserControl == null) { throw new Exception("Unable to get laser control interface."); }
                btnStartIR.Enabled = false;
                laserCxEvent.Reset();
                rtDirector.NanoIR.IRCoAverageStartACQThread();

                // The beam is aimed at the tip, using the director's current wavenumber, power and
                // polarization.
                var beamOpts = new BeamSteeringControl {
                    Target = BeamTarget.Tip,
                    Wavenumber = rtDirector.NanoIR.Wavenumber,
                    Power = rtDirector.NanoIR.Power,
                    Polarization = rtDirector.NanoIR.RotaryPolarization,
                    UseSoftOffsets = true, BlockBeam = false, Exclude = null,
                };
                // 128 co-averages, with sample rate, sample size and capture delay taken from the
                // IR configuration; the trigger value depends on whether the configured laser
                // pulse source is Trig2.
                var boxcarOpts = new BoxcarControl {
                    Coaverages = 128,
                    SampleRateHz = ConfigFileIR6455.Config.SampleRateValue(),
                    SampleSize = ConfigFileIR6455.Config.SampleSize,
                    CaptureDelayUs = ConfigFileIR6455.Config.Delay,
                    Trigger = (CoAvgTrigger)(ConfigFileIR6455.LaserPulse.Trig2 ==
                        ConfigFileIR6455.Config.LaserPulseSource ? 5 : 1),
                    ReArm = CoAvgReArm.Automatic,
                    FFTEnable = ConfigFileIR6455.Config.EnableRingFFT,
                    Window = FFTWindow.HalfGaussian,
                };
                // The callback may run on another thread, so the button is re-enabled through
                // BeginInvoke, whether or not err is set. Swapping Start and Stop is left to the
                // IRLaserStarted event.
                laserControl.Start(beamOpts, boxcarOpts, laserCxEvent, (wn, err) => {
                    if(err != null) {
                        Program.ShowErrorMessage(err, "Laser Start Error");
                    }
                    BeginInvoke((Action)(() => { btnStartIR.Enabled = true; }));
                });
            } catch(Exception ex) {
                // Exceptions caught here were raised on the UI thread, so the button is re-enabled
                // directly.
                Program.ShowErrorMessage(ex, "Laser Start Error");
                btnStartIR.Enabled = true;
            }
        }
        /// <summary>
        /// Sets laserCxEvent, the event passed to Start, before asking the laser to stop; the
        /// buttons are swapped by the IRLaserStopped event.
        /// </summary>
        private void btnStopIR_Click(object sender, EventArgs e) {
            try {
                laserCxEvent.Set();
                ILaserControl laserControl = rtDirector.NanoIR;
                if(laserControl == null) { throw new Exception("Unable to get laser control interface."); }
                laserControl.Stop(null, (err) => {
                    if(err != null) {
                        Program.ShowErrorMessage(err, "Laser Stop Error");
                    }
                });
            } catch(Exception ex) {
                Program.ShowErrorMessage(ex, "Laser Stop Error");
            }
        }


        /// <summary>
        /// The sweep is not started here: Sweep_ScanStartRequest starts it, and it listens to the
        /// director's ScanStartRequest while the mode is Sweep.
        /// </summary>
        private void m_toolStripButtonRamp_Click(object sender, EventArgs e) {
            try {
                rtDirector.Sweep.ScanStartRequestNotify();
            } catch(Exception ex) {
                Program.ShowErrorMessage(ex, "Unable to sweep");
            }
        }
        /// <summary>
        /// Routed the same way; Sweep_AbortRequest performs the stop.
        /// </summary>
        private void m_toolStripButtonAbort_Click(object sender, EventArgs e) {
            rtDirector.Sweep.AbortRequestNotify();
        }
        /// <summary>
        /// The array form is created once and reused. It gets this panel as its IArrayController,
        /// so its scans go through the forwarding members below, and its scan button uses this
        /// panel's Array image from the resources.
        /// </summary>
        private void m_toolStripButtonArray_Click(object sender, EventArgs e) {
            if(arrayForm == null) {
                arrayForm = new UtilityArray(this);
                arrayForm.Text = "Sweep Array";
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelSweep));
                arrayForm.scanToolStripButton.Image =
                    ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonArray.Image")));
                arrayForm.LoadRTManager(rtDirector);
                m_toolStripButtonArray.Enabled = false;
                arrayForm.parameterCreateTTM.Visible = false;          // array parameter settings in array form
            }
            arrayForm.Show(this);
            arrayForm.FormClosing += m_arrayForm_FormClosing;
            arrayForm.m_chkCreateTTM.Checked = false;
        }
        /// <summary>
        /// The panel is passed as owner only when the window is not yet visible; a visible window
        /// is simply shown again.
        /// </summary>
        private void m_toolStripButtonSettings_Click(object sender, EventArgs e) {
            try {
                if(m_controlPanelSettings.Visible) {
                    m_controlPanelSettings.Show();
                } else {
                    m_controlPanelSettings.Show(this);
                }
            } catch(Exception ex) {
                Program.ShowErrorMessage(ex, "Sweep Settings Error");
            }
        }
        private void m_cbSweepChannel_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateSweepUnits();
        }
        private void m_cbTriggerChannel_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateTriggerChannel();
        }
        private void afmCaptureToolStripButton_Click(object sender, EventArgs e) {
            rtDirector.AFM.DoRequestAFMCapture(false);
        }
        /// <summary>
        /// Writes the Z-feedback choice straight into the engage settings, as Sweep_UpdateHardware
        /// does.
        /// </summary>
        private void m_chkSweepWithZFeedback_CheckedChanged(object sender, EventArgs e) {
            rtDirector.AFM.EngageSettings.NanoTA.ScanWithZFeedback = m_chkSweepWithZFeedback.Checked;
        }
        /// <summary>
        /// While an array run is active the reference is kept, so the Array button stays disabled
        /// and the same form is reused.
        /// </summary>
        private void m_arrayForm_FormClosing(object sender, FormClosingEventArgs e) {
            if(arrayForm != null && !rtDirector.Sweep.ArrayMode) {
                arrayForm.FormClosing -= m_arrayForm_FormClosing;
                arrayForm = null;
                m_toolStripButtonArray.Enabled = true;
            }
        }
        #endregion
        #region Array Methods
        /// <summary>
        /// Every IArrayController member forwards to the director's sweep object, so the array form
        /// reads and changes the same ArrayMode and MapMode flags that Sweep_EnableControls and
        /// Sweep_DisableControls check.
        /// </summary>
        void IArrayController.DoEnableControls() {
            rtDirector.Sweep.DoEnableControls();
        }
        bool IArrayController.ArrayMode {
            get {
                return rtDirector.Sweep.ArrayMode;
            }
            set {
                rtDirector.Sweep.ArrayMode = value;
            }
        }
        bool IArrayController.MapMode {
            get {
                return rtDirector.Sweep.MapMode;
            }
            set {
                rtDirector.Sweep.MapMode = value;
            }
        }
        int IArrayController.CurrentMapVertex {
            get {
                return rtDirector.Sweep.CurrentMapVertex;
            }
            set {
                rtDirector.Sweep.CurrentMapVertex = value;
            }
        }
        void IArrayController.ArrayCompleteNotify() {
            rtDirector.Sweep.ArrayCompleteNotify();
        }
        void IArrayController.ScanStartRequestNotify() {
            rtDirector.Sweep.ScanStartRequestNotify();
        }
        void IArrayController.AbortRequestNotify() {
            rtDirector.Sweep.AbortRequestNotify();
        }
        void IArrayController.UpdateMapParametersNotify(MapParameters mapParams) {
            rtDirector.Sweep.UpdateMapParametersNotify(mapParams);
        }
        /// <summary>
        /// Handlers added through this interface are stored on the director's sweep events, not on
        /// the panel, so they outlive this panel's own event wiring.
        /// </summary>
        event ArrayCompleteHandler IArrayController.ArrayComplete {
            add { rtDirector.Sweep.ArrayComplete += value; }
            remove { rtDirector.Sweep.ArrayComplete -= value; }
        }
        event ArrayNextScanRequestHandler IArrayController.ArrayNextScanRequest {
            add { rtDirector.Sweep.ArrayNextScanRequest += value; }
            remove { rtDirector.Sweep.ArrayNextScanRequest -= value; }
        }
        event ScanCompleteHandler IArrayController.ScanComplete {
            add { rtDirector.Sweep.ScanComplete += value; }
            remove { rtDirector.Sweep.ScanComplete -= value; }
        }
        event AbortRequestHandler IArrayController.AbortRequest {
            add { rtDirector.Sweep.AbortRequest += value; }
            remove { rtDirector.Sweep.AbortRequest -= value; }
        }
        event EnableControlsHandler IArrayController.EnableControls {
            add { rtDirector.Sweep.EnableControls += value; }
            remove { rtDirector.Sweep.EnableControls -= value; }
        }
        event DisableControlsHandler IArrayController.DisableControls {
            add { rtDirector.Sweep.DisableControls += value; }
            remove { rtDirector.Sweep.DisableControls -= value; }
        }
        #endregion
    }
}
