/*
 * Provides a Windows Forms panel that sets up and displays force curves: four trace/retrace
 * waveform pairs are plotted against Z, and the panel edits the Z limit, Z range, rate, resolution
 * and force-limit parameters. Setup runs in order: the constructor builds the plots and the
 * settings sub-panel, LoadRTDirector binds the realtime managers and fills the channel lists,
 * LoadRTEvents attaches the handlers that stay on for the panel's lifetime, and LoadACQRTEvents
 * attaches the acquisition handlers and registers the panel as a data target. Unloading reverses
 * these steps, and a flag makes sure the acquisition handlers are attached at most once. The Z
 * text box limits come from the height channel's scaling of a -10 to +10 voltage span. Settings
 * are saved under a ForceCurves registry key and passed on to the settings sub-panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Microsoft.Win32;
using NationalInstruments.UI;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;

namespace AnalysisStudio.Force
{
    public partial class ControlPanelForceCurves : ControlPanel, IRealtimeComponent, IRegistryPersistence, IForceDistanceConsumer, IArrayController, IArrayControllerBase
    {
        /// <summary>
        /// Set only by LoadRTDirector and null until then, so LoadRTEvents and the acquisition load
        /// and unload methods must run after it.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        private Force.ManagerRealTimeForce m_rtManager;
        private AnalysisStudio.AFM.ManagerRealTimeAFM m_rtManagerAFM;
        /// <summary>
        /// Null when the hardware configuration reports no IR laser; HasNanoIR is derived from this
        /// null check.
        /// </summary>
        private AnalysisStudio.NanoIR.ManagerRealTimeNanoIR m_rtManagerIR;

        #region GUI Misc
        private bool m_bNoUpdate = false;
        /// <summary>
        /// Trace plots drawn in DodgerBlue, one per channel index 0 to 3, created and added to the
        /// graph by the constructor.
        /// </summary>
        private WaveformPlot[] m_tracePlot = new WaveformPlot[4];
        /// <summary>
        /// Retrace plots drawn in OrangeRed, paired by index with m_tracePlot.
        /// </summary>
        private WaveformPlot[] m_retracePlot = new WaveformPlot[4];
        XYCursor m_setpointCursor = new XYCursor();
        private bool bPropagate = true;
        private bool m_preSweepCancel;
        private bool acqChannelSuppressUpdate;
        private Dictionary<string, uint> lastLine = new Dictionary<string, uint>();

        /// <summary>
        /// Only cleared in the code shown here, inside UnloadACQRTEvents after the manager is told
        /// to abort.
        /// </summary>
        public bool IsSweepingContinuously { get; private set; }
        /// <summary>
        /// Reset to false by the constructor and again on every attach in LoadACQRTEvents.
        /// </summary>
        public bool HasAcquiredSinceEngaged { get; private set; }
        public event AnalysisStudio.Sweep.PreSweepHandler PreSweep;

        /// <summary>
        /// Builds a new array on every access, so index i matches labelUp{i}; callers should cache
        /// the array rather than read it inside a loop.
        /// </summary>
        private Label[] labelUp { get { return new Label[] { labelUp0, labelUp1, labelUp2, labelUp3 }; } }
        private Label[] labelDn { get { return new Label[] { labelDn0, labelDn1, labelDn2, labelDn3 }; } }

        /// <summary>
        /// "Up" maps to the retrace plot and "Down" to the trace plot; ch must be 0 to 3 or the
        /// array index throws.
        /// </summary>
        public WaveformPlot UpPlot(int ch) { return m_retracePlot[ch]; }
        public WaveformPlot DnPlot(int ch) { return m_tracePlot[ch]; }

        /// <summary>
        /// A direct cast of the combo index, so the enum values must follow the order in
        /// strDeflectionModeLabel (Disabled, Absolute, Relative); with no selection, SelectedIndex
        /// is -1 and the cast yields -1.
        /// </summary>
        public ForceLimitMode LimitMode { get { return (ForceLimitMode)m_cbForceLimitMode.SelectedIndex; } }
        public int Resolution { get { return (int)m_tbResolution.Value; } }

        /// <summary>
        /// Rebuilds every channel combo so that index 0 is always DataChannel.DisabledChannel and
        /// the configured channels follow it; Config_DataChannelsChanged depends on that index 0
        /// entry.
        /// </summary>
        private void UpdateChannelOptions()
        {
            foreach (ComboBox c in m_cbChannel)
            {
                // BeginUpdate stops the combo repainting while the list is replaced, and EndUpdate
                // in the finally block restores painting even if reading the configuration throws.
                c.BeginUpdate();
                try
                {
                    c.Items.Clear();
                    c.Items.Add(DataChannel.DisabledChannel);
                    c.Items.AddRange(ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.ToArray());
                }
                finally { c.EndUpdate(); }
            }
        }
        /// <summary>
        /// Keeps each combo's selection across a configuration reload by matching on DataSignal,
        /// because Items.Clear in UpdateChannelOptions drops the current selection.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                Dictionary<ComboBox, string> cache = new Dictionary<ComboBox, string>();
                foreach (ComboBox c in m_cbChannel)
                {
                    DataChannel selected = c.SelectedItem as DataChannel;
                    // A null selection, or one that is not a DataChannel, is stored as "Disabled",
                    // so after the rebuild it matches only a configured channel whose DataSignal
                    // is that exact string.
                    cache[c] = selected == null ? "Disabled" : selected.DataSignal;
                }
                // Refreshes the Z units and ranges first, because the height channel's scaling may
                // have changed in the same reload.
                UpdateHeightChannel();
                UpdateChannelOptions();
                foreach (ComboBox c in m_cbChannel)
                {
                    try
                    {
                        // Find returns the first configured channel with the same signal. Example:
                        // if combo 2 showed a signal that was removed from the configuration,
                        // match is null and the combo falls back to the disabled entry.
                        DataChannel match = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.Find(ch => ch.DataSignal == cache[c]);
                        c.SelectedItem = match == null ? DataChannel.DisabledChannel : match;
                    }
                    catch
                    {
                        // On any per-combo failure the combo drops to index 0, the disabled entry,
                        // and the remaining combos are still processed.
                        c.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Force Curves Data Channels Error");
            }
        }
        /// <summary>
        /// True only when the combo holds a DataChannel whose Enabled flag is set; any other
        /// selection counts as disabled.
        /// </summary>
        protected bool ChannelEnabled(int ch)
        {
            DataChannel c = m_cbChannel[ch].SelectedItem as DataChannel;
            return c != null && c.Enabled;
        }
        private UtilityArray m_arrayForm = null;
        #endregion

        #region Constructor and Parameters

        /// <summary>
        /// The order matters here: the settings sub-panel and its event hookups must exist before
        /// the plots are built, and the force-limit options must be loaded before
        /// RegistryRestoreState selects one of them by index.
        /// </summary>
        public ControlPanelForceCurves()
        {
            InitializeComponent();
            HasAcquiredSinceEngaged = false;

            ShowAdvanced = false;

            // Autoscaling is turned off and its checkbox hidden, so the axis ranges come from the
            // per-channel display center and range settings.
            m_graph.AutoScale = false;
            m_graph.CheckBoxAutoScale.Visible = false;
            m_controlPanelSettings = new ControlPanelForceSettings();
            m_controlPanelSettings.OnChannelUpdated += m_controlPanelSettings_OnChannelUpdated;
            m_controlPanelSettings.OnCenterUpdated += m_controlPanelSettings_OnCenterUpdated;
            m_controlPanelSettings.OnRangeUpdated += m_controlPanelSettings_OnRangeUpdated;
            VisibleChanged += ControlPanelForceCurves_VisibleChanged;
            EnabledChanged += ControlPanelForceCurves_EnabledChanged;

            UpdateForceLimitModeOptions();
            UpdateHeightChannel();

            for (int i = 0; i < m_tracePlot.Length; i++)
            {
                m_tracePlot[i] = new WaveformPlot();
                m_graph.Plots.Add(m_tracePlot[i]);
                m_tracePlot[i].Visible = false;
                // 32 * 1024 = 32768 points of history per plot.
                m_tracePlot[i].HistoryCapacity = 32 * 1024;
                m_tracePlot[i].ClearData();
                m_tracePlot[i].LineColor = Color.DodgerBlue;
                m_tracePlot[i].YAxis = m_graph.YAxes[0];
                m_tracePlot[i].XAxis = m_graph.XAxes[0];
                m_tracePlot[i].DefaultIncrement = 0;

                m_retracePlot[i] = new WaveformPlot();
                m_graph.Plots.Add(m_retracePlot[i]);
                m_retracePlot[i].Visible = false;
                m_retracePlot[i].HistoryCapacity = 32 * 1024;
                m_retracePlot[i].ClearData();
                m_retracePlot[i].LineColor = Color.OrangeRed;
                m_retracePlot[i].YAxis = m_graph.YAxes[0];
                m_retracePlot[i].XAxis = m_graph.XAxes[0];
                m_retracePlot[i].DefaultIncrement = 0;
            }
            m_setpointCursor.Visible = false;
            // Removes a lone Y axis that has no caption from the graph's axis list; a captioned
            // axis, or a graph with more than one Y axis, is left as it is.
            if (m_graph.YAxes.Count == 1 && m_graph.YAxes[0].Caption.Length == 0)
                m_graph.YAxes.Clear();

            m_btnArray.Enabled = true;
        }
        /// <summary>
        /// Copies the height channel's prefix and units onto both Z boxes. The limit box may take
        /// any height between the two ends of the piezo span, and the range box may take anything
        /// from zero up to the full span width.
        /// </summary>
        private void UpdateHeightChannel()
        {
            DataChannel c = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
            m_tbZRange.Prefix = m_tbZLimit.Prefix = c.Prefix;
            m_tbZRange.Metric = m_tbZLimit.Metric = c.Metric;
            // Min and Max are used because the sign flip in PiezoVoltageToHeight reverses the
            // order. Example: at 2 height units per volt with no offset, lo = 20 and hi = -20,
            // giving a limit range of -20 to 20 and a Z range of 0 to 40.
            double lo = PiezoVoltageToHeight(-10), hi = PiezoVoltageToHeight(+10);
            m_tbZLimit.RangeMin = Math.Min(lo, hi);
            m_tbZLimit.RangeMax = Math.Max(lo, hi);
            m_tbZRange.RangeMin = 0;
            m_tbZRange.RangeMax = Math.Abs(m_tbZLimit.RangeMax - m_tbZLimit.RangeMin);
            m_graph.XAxes[0].Caption = "Z (" + c.Units + ")";
            m_graph.XAxes[0].Inverted = false;
        }
        /// <summary>
        /// Scales the voltage through the height channel at the default prefix and then negates the
        /// result.
        /// </summary>
        private double PiezoVoltageToHeight(double voltage)
        {
            //yes, this looks weird, but these state bits are actually positive to take the tip towards the surface.
            return -1 * ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase).ScaleAndOffset(voltage, Prefix.Default);
        }
        private int m_acquireCount = 1;
        /// <summary>
        /// The item order sets the combo indices that LimitMode casts and that RegistryRestoreState
        /// restores by index.
        /// </summary>
        string[] strDeflectionModeLabel = { "Disabled", "Absolute", "Relative" };
        #endregion

        #region Realtime Components and Events
        /// <summary>
        /// Created in the constructor; the panel passes its load, unload, registry and channel
        /// display calls on to it.
        /// </summary>
        ControlPanelForceSettings m_controlPanelSettings;
        /// <summary>
        /// Exists only while the acquisition handlers are attached on hardware that has NanoIR;
        /// otherwise it is null.
        /// </summary>
        private System.Windows.Forms.Timer m_statusTimer;
        private bool HasNanoIR { get { return m_rtManagerIR != null; } }

        /// <summary>
        /// Sets up the manager fields before anything else reads them, fills the channel combos,
        /// and loads the settings sub-panel before copying its per-channel centers and ranges into
        /// the display text boxes.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;
            m_rtManager = this.rtDirector.Force;
            m_rtManagerAFM = this.rtDirector.AFM;
            m_rtManagerIR = this.rtDirector.HardwareConfig.HasIRLaser ? this.rtDirector.NanoIR : null;
            UpdateChannelOptions();
            m_controlPanelSettings.LoadRTDirector(rtDirector);
            for(int i = 0; i < m_tbDisplayCenter.Length; i++)
                m_tbDisplayCenter[i].Value = m_controlPanelSettings.GetChannelCenter(i);
            for(int i = 0; i < m_tbDisplayRange.Length; i++)
                m_tbDisplayRange[i].Value = m_controlPanelSettings.GetChannelRange(i);
            // The auto-range handlers are called with null arguments to bring each channel's
            // controls into line with the restored checkbox state.
            m_chkAutoRange0_CheckedChanged(null, null);
            m_chkAutoRange1_CheckedChanged(null, null);
            m_chkAutoRange2_CheckedChanged(null, null);
            m_chkAutoRange3_CheckedChanged(null, null);

            // The laser label, meter and start button are hidden when no IR laser manager was
            // bound.
            labelLaser.Visible = HasNanoIR;
            m_ledLaser.Visible = HasNanoIR;
            m_btnStartLaser.Visible = HasNanoIR;
            // Starts the panel in its disabled state, as if a cancellable operation were running,
            // and then pulls the current hardware state.
            Force_DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = true });
            Force_UpdateHardware();
        }
        /// <summary>
        /// Attaches the handlers that stay on for the panel's lifetime; the acquisition-only
        /// handlers are attached separately by LoadACQRTEvents.
        /// </summary>
        public void LoadRTEvents()
        {
            m_controlPanelSettings.LoadRTEvents();

            // Managers
            rtDirector.Force.EnableControls += Force_EnableControls;
            rtDirector.Force.DisableControls += Force_DisableControls;

            // Directors
            rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;
            
            // Data
            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
            
            // AFM
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
            rtDirector.AFM.Engaged += AFM_Engaged;
        }

        /// <summary>
        /// Detaches everything LoadRTEvents attached and also tears down the acquisition handlers;
        /// the guard flag makes that last call a no-op when they were never attached.
        /// </summary>
        public void UnloadRTEvents()
        {
            m_controlPanelSettings.UnloadRTEvents();

            // Managers
            rtDirector.Force.EnableControls -= Force_EnableControls;
            rtDirector.Force.DisableControls -= Force_DisableControls;

            // Directors
            rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;

            // Data
            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
            
            // AFM
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
            rtDirector.AFM.Engaged -= AFM_Engaged;

            UnloadACQRTEvents();
        }

        /// <summary>
        /// True while the acquisition handlers are attached; it makes LoadACQRTEvents and
        /// UnloadACQRTEvents idempotent, so repeated calls neither double-subscribe nor
        /// double-unsubscribe.
        /// </summary>
        private bool RTEventsLoaded;
        private void LoadACQRTEvents()
        {
            if (RTEventsLoaded)
                return;
            RTEventsLoaded = true;

            HasAcquiredSinceEngaged = false;

            // Managers
            rtDirector.Force.UpdateHardware += Force_UpdateHardware;
            rtDirector.Force.InitializeHardware += Force_InitializeHardware;
            rtDirector.Force.DeinitializeHardware += Force_DeinitializeHardware;
            rtDirector.Force.ScanStartRequest += Force_ScanStartRequest;
            rtDirector.Force.AbortRequest += Force_AbortRequest;
            rtDirector.Force.ScanComplete += Force_ScanComplete;
            rtDirector.Force.ArrayNextScanRequest += Force_ArrayNextScanRequest;
            // Registers this panel, as the force-distance consumer, to receive curve data;
            // UnloadACQRTEvents reverses this with UnregisterDataTarget.
            rtDirector.Force.RegisterDataTarget(this);

            // Z Stage 
            rtDirector.AFM.ZStageMoved += AFM_ZStageMoved;
            rtDirector.AFM.FeedbackSetpointUpdated += AFM_DeflectionFeedbackSetpointUpdated;

            //Enable reaction to changes in the imaging mode (only update controls / warn user)
            rtDirector.AFM.AFMModeUpdated += AFM_AFMModeUpdated;
            

            if (HasNanoIR)
            {
                m_statusTimer = new System.Windows.Forms.Timer();
                //Tick 3 times per second; allows the laser meter bar to pulse at 0.5 Hz (period = 2s) while still within limits
                m_statusTimer.Interval = 333;
                m_statusTimer.Tick += statusTimer_Tick;
                m_statusTimer.Start();

                rtDirector.NanoIR.IRLaserStarted += NanoIR_IRLaserStarted;
                rtDirector.NanoIR.IRLaserStopped += NanoIR_IRLaserStopped;
                rtDirector.NanoIR.IRLaserErrorDetected += NanoIR_IRLaserErrorDetected;

                // Calls the matching handler directly so the laser indicators show the current
                // state without waiting for the next start or stop event.
                if (rtDirector.NanoIR.IRLaserOn)
                    NanoIR_IRLaserStarted();
                else
                    NanoIR_IRLaserStopped();
            }
        }

        /// <summary>
        /// Reverses LoadACQRTEvents. A running continuous sweep is aborted and its flag cleared
        /// before the manager handlers are detached, and the settings sub-panel is hidden.
        /// </summary>
        private void UnloadACQRTEvents()
        {
            if (!RTEventsLoaded)
                return;
            RTEventsLoaded = false;

            // Managers
            if (IsSweepingContinuously)
            {
                m_rtManager.Abort();

                IsSweepingContinuously = false;
            }
            rtDirector.Force.UpdateHardware -= Force_UpdateHardware;
            rtDirector.Force.InitializeHardware -= Force_InitializeHardware;
            rtDirector.Force.DeinitializeHardware -= Force_DeinitializeHardware;
            rtDirector.Force.ScanStartRequest -= Force_ScanStartRequest;
            rtDirector.Force.AbortRequest -= Force_AbortRequest;
            rtDirector.Force.ScanComplete -= Force_ScanComplete;
            rtDirector.Force.ArrayNextScanRequest -= Force_ArrayNextScanRequest;
            rtDirector.Force.UnregisterDataTarget(this);
            
            // Z Stage 
            rtDirector.AFM.ZStageMoved -= AFM_ZStageMoved;
            rtDirector.AFM.FeedbackSetpointUpdated -= AFM_DeflectionFeedbackSetpointUpdated;

            //Disable reaction to changes in the imaging mode (only update controls / warn user)
            rtDirector.AFM.AFMModeUpdated -= AFM_AFMModeUpdated;
            
            if (m_controlPanelSettings != null)
                m_controlPanelSettings.Hide();

            // The timer is stopped, unhooked and dropped so that the next LoadACQRTEvents creates
            // a fresh one.
            if (m_statusTimer != null)
            {
                m_statusTimer.Stop();
                m_statusTimer.Tick -= statusTimer_Tick;
                m_statusTimer = null;
            }

            if (HasNanoIR)
            {
                rtDirector.NanoIR.IRLaserStarted -= NanoIR_IRLaserStarted;
                rtDirector.NanoIR.IRLaserStopped -= NanoIR_IRLaserStopped;
                rtDirector.NanoIR.IRLaserErrorDetected -= NanoIR_IRLaserErrorDetected;
            }
        }
        #endregion

        #region Saving and Restoring Settings
        /// <summary>
        /// Text boxes are saved as their displayed text and checkboxes as bools. Channel 0 uses the
        /// unsuffixed names AutoCenter and AutoRange, while channels 1 to 3 add a digit, and
        /// RegistryRestoreState reads back the same names.
        /// </summary>
        public void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ForceCurves"))
            {
                Program.RegSet(key, "ZLimit", m_tbZLimit.Text);
                Program.RegSet(key, "ZRange", m_tbZRange.Text);
                Program.RegSet(key, "Rate", m_tbRate.Text);
                Program.RegSet(key, "Resolution", m_tbResolution.Text);
                Program.RegSet(key, "AutoCenter", m_chkAutoCenter0.Checked);
                Program.RegSet(key, "AutoRange", m_chkAutoRange0.Checked);
                Program.RegSet(key, "AutoCenter1", m_chkAutoCenter1.Checked);
                Program.RegSet(key, "AutoRange1", m_chkAutoRange1.Checked);
                Program.RegSet(key, "AutoCenter2", m_chkAutoCenter2.Checked);
                Program.RegSet(key, "AutoRange2", m_chkAutoRange2.Checked);
                Program.RegSet(key, "AutoCenter3", m_chkAutoCenter3.Checked);
                Program.RegSet(key, "AutoRange3", m_chkAutoRange3.Checked);
                Program.RegSet(key, "TargetMode", LimitMode);
                Program.RegSet(key, "MaxDeflection", m_tbMaxDeflection.Text);
                Program.RegSet(key, "DeflectionDelta", m_tbDeflectionDelta.Text);
                Program.RegSet(key, "MinAmplitude", m_tbMinAmplitude.Text);
                Program.RegSet(key, "AmplitudeDelta", m_tbAmplitudeDelta.Text);
                Program.RegSet(key, "ShowAdvanced", ShowAdvanced);
            }
            m_controlPanelSettings.RegistrySaveState();
        }
        /// <summary>
        /// CreateSubKey creates the key if it is missing, and each read falls back to the control's
        /// current value, so a first run keeps the designer defaults.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\ForceCurves"))
                {
                    m_tbZLimit.Text = Program.RegGet(key, "ZLimit", m_tbZLimit.Text);
                    m_tbZRange.Text = Program.RegGet(key, "ZRange", m_tbZRange.Text);
                    m_tbRate.Text = Program.RegGet(key, "Rate", m_tbRate.Text);
                    m_tbResolution.Text = Program.RegGet(key, "Resolution", m_tbResolution.Text);
                    m_chkAutoCenter0.Checked = Program.RegGetBool(key, "AutoCenter", m_chkAutoCenter0.Checked);
                    m_chkAutoRange0.Checked = Program.RegGetBool(key, "AutoRange", m_chkAutoRange0.Checked);
                    m_chkAutoCenter1.Checked = Program.RegGetBool(key, "AutoCenter1", m_chkAutoCenter1.Checked);
                    m_chkAutoRange1.Checked = Program.RegGetBool(key, "AutoRange1", m_chkAutoRange1.Checked);
                    m_chkAutoCenter2.Checked = Program.RegGetBool(key, "AutoCenter2", m_chkAutoCenter2.Checked);
                    m_chkAutoRange2.Checked = Program.RegGetBool(key, "AutoRange2", m_chkAutoRange2.Checked);
                    m_chkAutoCenter3.Checked = Program.RegGetBool(key, "AutoCenter3", m_chkAutoCenter3.Checked);
                    m_chkAutoRange3.Checked = Program.RegGetBool(key, "AutoRange3", m_chkAutoRange3.Checked);
                    // Restored by combo index with a default of 0, the Disabled entry, so this
                    // relies on the item order from UpdateForceLimitModeOptions.
                    Program.RegGetCB(m_cbForceLimitMode, key, "TargetMode", 0);
                    m_tbMaxDeflection.Text = Program.RegGet(key, "MaxDeflection", m_tbMaxDeflection.Text);
                    m_tbDeflectionDelta.Text = Program.RegGet(key, "DeflectionDelta", m_tbDeflectionDelta.Text);
                    m_tbMinAmplitude.Text = Program.RegGet(key, "MinAmplitude", m_tbMinAmplitude.Text);
                    m_tbAmplitudeDelta.Text = Program.RegGet(key, "AmplitudeDelta", m_tbAmplitudeDelta.Text);
                    ShowAdvanced = Program.RegGetBool(key, "ShowAdvanced", ShowAdvanced);
                }
                // After the values are loaded, the mode-dependent parameter panels are refreshed
                // and the limit-mode handler is run with null arguments so the controls that
                // depend on those values update.
                m_controlPanelSettings.RegistryRestoreState();
                UpdateAFMModeGUI();
                m_cbForceLimitMode_SelectedIndexChanged(null, null);
            }
            catch (Exception e)
            {

                // Any exception stops the restore partway: values already assigned are kept, and
                // the later fields and the sub-panel restore are skipped.
                Program.ShowErrorMessage(e, "Force Curve Configuration Error");
            }            
        }

        /// <summary>
        /// Set to false by the constructor and saved and restored with the other settings.
        /// </summary>
        private bool ShowAdvanced { get; set; }

        #endregion

        /// <summary>
        /// Clears the list before filling it, so calling this again does not duplicate entries.
        /// </summary>
        private void UpdateForceLimitModeOptions()
        {
            m_cbForceLimitMode.Items.Clear();
            foreach (string mode in strDeflectionModeLabel)
            {
                m_cbForceLimitMode.Items.Add(mode);
            }
        }

        /// <summary>
        /// Shows at most one limit parameter panel, chosen by the AFM mode and the limit mode.
        /// Example: tapping with Relative shows only the amplitude delta, contact with Absolute
        /// shows only the maximum deflection, and Disabled shows none.
        /// </summary>
        private void UpdateAFMModeGUI()
        {
            bool tapping = m_rtManagerAFM.IsTappingMode;
            ForceLimitMode mode = LimitMode;
            // Layout is suspended so the four visibility changes trigger one relayout, and
            // ResumeLayout in the finally block runs even if a setter throws.
            tableLayoutPanel6.SuspendLayout();
            try
            {
                m_paramMaxDeflection.Visible = !tapping && mode == ForceLimitMode.ABSOLUTE;
                m_paramDeflectionDelta.Visible = !tapping && mode == ForceLimitMode.RELATIVE;
                m_paramMinAmplitude.Visible = tapping && mode == ForceLimitMode.ABSOLUTE;
                m_paramAmplitudeDelta.Visible = tapping && mode == ForceLimitMode.RELATIVE;
            }
            finally { tableLayoutPanel6.ResumeLayout(); }
            UpdateFeedbackChannelVisibility();
        }

        #region Controls
        /// <summary>
        /// Designer-created controls; the numbered groups of channel combo, auto center and range
        /// checkboxes, display center and range boxes and up/down labels with suffixes 0 to 3 match
        /// plot indices 0 to 3 and the registry names.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AnalysisStudio.Controls.ClickToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonStop;
        private Lorvovia.Controls.ControlTAGroupBox m_gbGeneral;
        private System.Windows.Forms.ComboBox m_cbChannel0;
        private System.Windows.Forms.Label label3;
        private Lorvovia.Metric.DataTextBox m_tbResolution;
        private Lorvovia.Metric.DataTextBox m_tbRate;
        private Lorvovia.Metric.DataTextBox m_tbZRange;
        private Lorvovia.Metric.DataTextBox m_tbZLimit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonCapture;
        private Lorvovia.Controls.ControlTAGroupBox m_gbScope;
        private Lorvovia.Controls.ControlTAGraph m_graph;
        private Lorvovia.Controls.ControlTAGroupBox m_gbForce;
        private System.Windows.Forms.Label labelTargetDeflection;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange0;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox m_chkAutoRange0;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorArray;
        private System.Windows.Forms.ToolStripButton m_btnArray;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonSettings;
        private Lorvovia.Controls.ControlTAGroupBox m_gbLimit;
        private Lorvovia.Metric.DataTextBox m_tbSetpoint;
        private System.Windows.Forms.Label labelSetpoint;
        private System.Windows.Forms.CheckBox m_chkAutoCenter0;
        private System.Windows.Forms.ComboBox m_cbForceLimitMode;
        private System.Windows.Forms.CheckBox m_chkRestoreFeedbackOnStop;
        private System.Windows.Forms.Label labelUp3;
        private System.Windows.Forms.Label labelDn3;
        private System.Windows.Forms.Label labelUp2;
        private System.Windows.Forms.Label labelDn2;
        private System.Windows.Forms.Label labelUp1;
        private System.Windows.Forms.Label labelUp0;
        private System.Windows.Forms.Label labelDn1;
        private System.Windows.Forms.Label labelDn0;
        private System.Windows.Forms.ToolStripButton m_btnStartLaser;
        private System.Windows.Forms.ToolStripButton m_btnStopLaser;
        private System.Windows.Forms.Label labelLaser;
        /// <summary>
        /// Shown only when an IR laser manager is bound, as set in LoadRTDirector.
        /// </summary>
        private Lorvovia.Controls.ControlTAMeterBar m_ledLaser;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        /// <summary>
        /// These parameter panels are shown or hidden as a group by UpdateAFMModeGUI instead of
        /// each control separately.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_paramZFbSetpoint;
        private System.Windows.Forms.TableLayoutPanel m_paramAmplitudeDelta;
        private System.Windows.Forms.Label label12;
        private Lorvovia.Metric.DataTextBox m_tbAmplitudeDelta;
        private System.Windows.Forms.TableLayoutPanel m_paramMaxDeflection;
        private System.Windows.Forms.Label label10;
        private Lorvovia.Metric.DataTextBox m_tbMaxDeflection;
        private System.Windows.Forms.TableLayoutPanel m_paramLimitMode;
        private System.Windows.Forms.TableLayoutPanel m_paramDeflectionDelta;
        private System.Windows.Forms.Label label9;
        private Lorvovia.Metric.DataTextBox m_tbDeflectionDelta;
        private System.Windows.Forms.TableLayoutPanel m_paramMinAmplitude;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Metric.DataTextBox m_tbMinAmplitude;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        /// <summary>
        /// Holds channel 0's combo and display settings; the panels for channels 1 to 3 follow the
        /// same layout.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_paramChannel0;
        private System.Windows.Forms.LinkLabel linkLabelAdvanced;
        private System.Windows.Forms.TableLayoutPanel m_paramChannel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox m_cbChannel1;
        private System.Windows.Forms.CheckBox m_chkAutoRange1;
        private System.Windows.Forms.CheckBox m_chkAutoCenter1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange1;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter1;
        private System.Windows.Forms.TableLayoutPanel m_paramChannel2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox m_cbChannel2;
        private System.Windows.Forms.CheckBox m_chkAutoRange2;
        private System.Windows.Forms.CheckBox m_chkAutoCenter2;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange2;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter2;
        private System.Windows.Forms.TableLayoutPanel m_paramChannel3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox m_cbChannel3;
        private System.Windows.Forms.CheckBox m_chkAutoRange3;
        private System.Windows.Forms.CheckBox m_chkAutoCenter3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private Lorvovia.Metric.DataTextBox m_tbDisplayRange3;
        private Lorvovia.Metric.DataTextBox m_tbDisplayCenter3;
        private System.Windows.Forms.ToolStripButton m_btnAcquire;
        /// <summary>
        /// A tool strip text box that sits next to the acquire button.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox m_tbAcquireCount;
        private System.Windows.Forms.Label m_labelSetpoint;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        #endregion
    }
}
