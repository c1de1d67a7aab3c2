/*
 * Holds the SNOM control panel's state, its designer-created controls, and the code that connects
 * the panel to configuration and to the realtime system. The constructor builds the controls and
 * subscribes to events from the panel's own settings object. RegistrySaveState and
 * RegistryRestoreState copy values between the controls and the SNOM configuration file.
 * LoadRTDirector must run before LoadRTEvents and LoadACQRTEvents, because both read the stored
 * rtDirector. LoadRTEvents subscribes to director, SNOM, AFM, NanoIR and configuration events, and
 * UnloadRTEvents removes them again. Apart from storing the director, each of these realtime and
 * persistence methods does nothing unless the hardware configuration reports HasSNOM.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Plot;
using NationalInstruments.UI;
using System.Threading;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Exceptions;
using System.Collections.Generic;
using Lorvovia.Logger;
using AnalysisStudio.AFM;
using System.ComponentModel;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.NanoIR;
using AnalysisStudio.NanoTA;
using System.Drawing;
using AnalysisStudio.Sweep;

namespace AnalysisStudio.SNOM
{
    public partial class ControlPanelSNOM : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, ISNOMInterferogramConsumer, ISNOMConsumer, IPointSpectraConsumer, ISNOMBroadbandConsumer
    {
        /// <summary>
        /// Owns the secondary settings form. Its events are wired in the constructor, and its save,
        /// director-loading and event-loading steps are driven from the matching methods of this
        /// panel.
        /// </summary>
        private ControlPanelSNOMSettings controlPanelSettings = new ControlPanelSNOMSettings();
        private const int MaxAcqChannels = 4;

        /// <summary>
        /// Stays null until LoadRTDirector stores it. LoadRTEvents, UnloadRTEvents and
        /// LoadACQRTEvents all dereference it, so none of them may run first.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// Written to and read from Spectra.MultiConfig in the SNOM config during save and restore.
        /// It is null until a restore assigns it.
        /// </summary>
        private AnalysisStudio.NanoIR.SpectraConfiguration multiSpectraConfig = null;

        private bool usrp_ignore = false;

        /// <summary>
        /// Starts true, so the panel counts as loading from the moment it is constructed.
        /// </summary>
        private bool isLoading = true;
        private UtilityArray arrayForm;
        private UtilityAlignInterferometer alignForm;
        /// <summary>
        /// Starts at 1. This gives a spectrum count of one until something changes it.
        /// </summary>
        private int m_spectraCount = 1;
        /// <summary>
        /// Guards the one-time RegisterDataTarget call in LoadACQRTEvents. Once it is true, later
        /// calls to that method still refresh the layout and laser state but do not register the
        /// panel again.
        /// </summary>
        private bool rtEventsLoaded = false;
        private NationalInstruments.UI.XYCursor cursorPrimary;
        private NationalInstruments.UI.XYCursor cursorInterleave;
        /// <summary>
        /// The primary and interleave cursor timers are created with the panel. Neither is
        /// configured in this part of the class.
        /// </summary>
        private System.Windows.Forms.Timer timerPrimaryCursor = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer timerInterleaveCursor = new System.Windows.Forms.Timer();
        /// <summary>
        /// These four arrays and the four dictionaries below hold the trace, retrace and aged plot
        /// sets. The dictionaries are keyed by DataChannel, so a channel maps to at most one plot
        /// in each set.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot[] TracePlots;
        private NationalInstruments.UI.WaveformPlot[] RetracePlots;
        private NationalInstruments.UI.WaveformPlot[] AgedTracePlots;
        private NationalInstruments.UI.WaveformPlot[] AgedRetracePlots;
        /// <summary>
        /// Only its Tick handler and its 333 ms interval are set here, in LoadRTEvents. Nothing in
        /// this part starts or stops it.
        /// </summary>
        private System.Windows.Forms.Timer statusTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Created signaled. Anything that waits on it before the first Reset continues at once
        /// instead of blocking.
        /// </summary>
        private System.Threading.EventWaitHandle asyncComplete = new System.Threading.ManualResetEvent(true);
        private Dictionary<DataChannel, WaveformPlot> TracePlotStorage = new Dictionary<DataChannel, WaveformPlot>();
        private Dictionary<DataChannel, WaveformPlot> RetracePlotStorage = new Dictionary<DataChannel, WaveformPlot>();
        private Dictionary<DataChannel, WaveformPlot> AgedTracePlotStorage = new Dictionary<DataChannel, WaveformPlot>();
        private Dictionary<DataChannel, WaveformPlot> AgedRetracePlotStorage = new Dictionary<DataChannel, WaveformPlot>();

        private AnalysisStudio.Sweep.SweepParameters lastAcqParameters = null;
        /// <summary>
        /// Starts at 0, before any interferogram index has been recorded.
        /// </summary>
        private uint lastInterfIndex = 0;
        /// <summary>
        /// Starts with the unit "mm" as the previous X-axis unit.
        /// </summary>
        private DataUnit PreviousXAxisDataUnit = new DataUnit("mm");
        private System.Threading.Thread monitorThread;
        private System.Threading.Thread signalThread;
        /// <summary>
        /// Both kill events start unsignaled. The threads they control can run until something
        /// calls Set on them.
        /// </summary>
        private System.Threading.ManualResetEvent killSignalThreadEvent = new System.Threading.ManualResetEvent(false);
        private System.Threading.ManualResetEvent killThreadsEvent = new System.Threading.ManualResetEvent(false);
        private object signalChannel;
        bool tcLock;
        bool poLock;

        RefStatus referenceStatus;  // keep track of state of reference interferogram validity

        bool suppressWavenumberUpdate = false;

        private Lorvovia.Plot.PlotVertex _referencePoint;

        /// <summary>
        /// The fields from here down are the designer's container and controls. They are created by
        /// InitializeComponent and stay null until the constructor has called it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AnalysisStudio.Controls.ClickToolStrip clickToolStrip1;
        private System.Windows.Forms.ToolStripButton buttonStartLaser;
        private System.Windows.Forms.ToolStripButton buttonStopLaser;
        private System.Windows.Forms.ToolStripButton buttonOptimize;
        private System.Windows.Forms.ToolStripButton buttonOptimize2;
        private System.Windows.Forms.ToolStripComboBox cbSNOMMode;
        private Lorvovia.Controls.ControlTAGroupBox gbSpectra;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel paramWavenumber;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox tbWavenumber;
        private System.Windows.Forms.TableLayoutPanel paramLaserPower;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox tbLaserPower;
        private System.Windows.Forms.TableLayoutPanel paramLaserPowerDiscrete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbLaserPowerDiscrete;
        private System.Windows.Forms.TableLayoutPanel paramPolarization;
        private Lorvovia.Metric.DataTextBox tbPolarization;
        private System.Windows.Forms.Label lblPolarization;
        private System.Windows.Forms.TableLayoutPanel paramPolarizationDiscrete;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cbPolarizationDiscrete;
        private Lorvovia.Controls.ControlTAGroupBox gbGeneral;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel paramLaserStatus;
        private System.Windows.Forms.Label labelLaserStatus;
        private Lorvovia.Controls.ControlTAGroupBox gbInterferogram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Lorvovia.Controls.ControlTAGraph graphInterferogram;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label12;
        private Lorvovia.Controls.ControlTAMeterBar ledLaser;
        private System.Windows.Forms.TableLayoutPanel paramImagingEnabled;
        private System.Windows.Forms.CheckBox chkImagingEnabled;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel paramTimeConstant;
        private Lorvovia.Metric.DataTextBox tbTimeConstant;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel paramRefPos;
        private Lorvovia.Metric.DataTextBox tbReferencePos;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSweep;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbort;
        private System.Windows.Forms.ToolStripButton toolStripButtonCapture;
        private System.Windows.Forms.ToolStripButton toolStripButtonSettings;
        private Lorvovia.Controls.IRPowerMeter signalMeter;
        private System.Windows.Forms.Label labelMeter;
        private System.Windows.Forms.Button buttonMeterReset;
        private System.Windows.Forms.TableLayoutPanel paramIRFocus;
        private System.Windows.Forms.Button buttonIRFocusDn;
        private System.Windows.Forms.Button buttonIRFocusUp;
        private System.Windows.Forms.Label labelIRFocusPos;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ToolStripButton toolStripButtonContinuous;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel layoutSpectra;
        private System.Windows.Forms.TableLayoutPanel m_paramSpectraSize;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbResPt;
        private Lorvovia.Metric.DataTextBox tbSpectraSize;
        private System.Windows.Forms.TableLayoutPanel m_paramSpectraPointRes;
        private Lorvovia.Metric.DataTextBox tbSpectraPointRes;
        private System.Windows.Forms.RadioButton rbSpectraPointRes;
        private System.Windows.Forms.Label m_labelSpectraPointRes;
        private System.Windows.Forms.TableLayoutPanel m_paramStartWavenumber;
        private System.Windows.Forms.Label label8;
        private Lorvovia.Metric.DataTextBox tbStartWavenumber;
        private System.Windows.Forms.TableLayoutPanel m_paramEndWavenumber;
        private System.Windows.Forms.Label label13;
        private Lorvovia.Metric.DataTextBox tbEndWavenumber;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo1;
        private System.Windows.Forms.Label m_labelMultiInfo1;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo2;
        private System.Windows.Forms.Label m_labelMultiInfo2;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo3;
        private System.Windows.Forms.Label m_labelMultiInfo3;
        private System.Windows.Forms.TableLayoutPanel m_paramEnableMulti;
        private System.Windows.Forms.CheckBox m_chkEnableMulti;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button btnMultiConfig;
        private System.Windows.Forms.CheckBox chkAutoTC;
        private System.Windows.Forms.ToolStripButton buttonAcquireSpectra;
        private System.Windows.Forms.ToolStripTextBox tbSpectrumCount;
        private System.Windows.Forms.ToolStripLabel lblSpectrumCount;
        private System.Windows.Forms.ToolStripButton buttonCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton buttonSpectraArray;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private Lorvovia.Metric.DataTextBox tbReferenceInterleavePos;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Lorvovia.Metric.DataTextBox tbRefSamplePosY;
        private Lorvovia.Metric.DataTextBox tbRefSamplePosX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton buttonAlignInterferometer;
        private System.Windows.Forms.ToolStripButton buttonTuneInterferometer;
        private System.Windows.Forms.TableLayoutPanel paramRefArmAtten;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbRefArmAtten;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button buttonCopyRefLoc;
        private System.Windows.Forms.TableLayoutPanel paramHarmonic;
        private Lorvovia.Metric.DataTextBox tbHarmonic;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox gbPower;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.GroupBox gbLockin;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.GroupBox gbRefSite;
        private System.Windows.Forms.TableLayoutPanel paramZeroLockinPhase;
        private System.Windows.Forms.Button btnZeroLockinPhase;
        private System.Windows.Forms.GroupBox gbReference;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.Label labelReferenceStatus;
        private System.Windows.Forms.Button buttonLoadReference;
        private System.Windows.Forms.Button buttonClearReference;
        private System.Windows.Forms.Button buttonShowReference;
        private Lorvovia.Metric.DataTextBox tbPhaseOffset;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ToolTip toolTipButtonZeroLockinPhase;
        private System.Windows.Forms.GroupBox gbImaging;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button btnTuneInterferometer;
        private System.Windows.Forms.ToolTip toolTipTuneInterferometer;
        private System.Windows.Forms.RadioButton rbAbsorption;
        private System.Windows.Forms.RadioButton rbReflection;
        private System.Windows.Forms.TableLayoutPanel paramZeroLockinPhase2;
        private System.Windows.Forms.Button btnZeroLockinPhase2;
        private System.Windows.Forms.TableLayoutPanel paramAverages;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Metric.DataTextBox tbSpectraAverages;
        private System.Windows.Forms.TableLayoutPanel paramSpectraProgress;
        private Lorvovia.Controls.TextProgressBar spectraProgressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private Lorvovia.Controls.ControlTAGroupBox gbMode;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.RadioButton rbSpectra;
        private System.Windows.Forms.RadioButton rbImaging;
        private System.Windows.Forms.ToolStripButton btnAlignLaserToProbe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;

        /// <summary>
        /// Builds the controls, seeds Averages from the averages text box, and subscribes to the
        /// settings object's events. The settings handlers are attached in the constructor, so they
        /// are active even when the panel never receives a realtime director.
        /// </summary>
        public ControlPanelSNOM()
        {
            // Must come first, because every following line reads or wires a control that
            // InitializeComponent creates.
            this.InitializeComponent();
            // Rounds the box value and clamps it to at least one. For example, 0.4 rounds to 0 and
            // becomes 1, while 2.6 becomes 3. Math.Round uses banker's rounding by default, so 2.5
            // gives 2.
            Averages = Convert.ToInt32(Math.Max(1, Math.Round(tbSpectraAverages.Value)));
            toolTipButtonZeroLockinPhase.SetToolTip(btnZeroLockinPhase, "Zero Phase");
            toolTipTuneInterferometer.SetToolTip(btnTuneInterferometer, "Auto-select the interferometer OPD");
            this.controlPanelSettings.SignalRange.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(SignalRange_ValueUpdated);
            this.controlPanelSettings.SignalComboBox.SelectedIndexChanged += new EventHandler(SignalComboBox_SelectedIndexChanged);
            // These settings events are attached once here and never detached in this part. They
            // last as long as the panel and its settings object.
            this.controlPanelSettings.AutoRefAcquireEnabledChanged += new Action<bool>(controlPanelSettings_AutoRefAcquireEnabledChanged);
            this.controlPanelSettings.InterferogramChannelsChanged += new Action<IEnumerable<DataChannel>>(controlPanelSettings_InterferogramChannelsChanged);
            this.controlPanelSettings.DataRateChanged += new Action(controlPanelSettings_DataRateChanged);
            this.controlPanelSettings.ZPDSearchRequested += new EventHandler<EventArgs>(controlPanelSettings_ZPDSearchRequested);
            this.controlPanelSettings.AbortRequested += new EventHandler<EventArgs>(controlPanelSettings_AbortRequested);
            // The spectrum-count box gets both a KeyPress handler and a TextChanged handler. That
            // means typed keys and any other text change both reach this panel.
            this.tbSpectrumCount.KeyPress += new KeyPressEventHandler(tbSpectrumCount_KeyPress);
            this.tbSpectrumCount.TextChanged += new EventHandler(tbSpectrumCount_TextChanged);
            // The imaging-enabled row is hidden from the start. Its value is still saved and
            // restored through the ImagingEnabled property.
            this.paramImagingEnabled.Visible = false;
            this.signalMeter.Reset();
        }

        /// <summary>
        /// Copies the current control values into the in-memory SNOM config, writes that config to
        /// disk, and then lets the settings object save its own state. It does nothing when HasSNOM
        /// is false.
        /// </summary>
        public void RegistrySaveState()
        {
            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                // The cast truncates toward zero, so a size of 511.9 is stored as 511.
                ConfigFile<ConfigFileSNOM>.Config.Spectra.Size = (int)this.tbSpectraSize.Value;
                ConfigFile<ConfigFileSNOM>.Config.Spectra.Resolution = this.tbSpectraPointRes.ValueCenti;
                ConfigFile<ConfigFileSNOM>.Config.Spectra.PointResPrimacy = this.rbSpectraPointRes.Checked;
                // Wavenumbers are stored rounded to six decimal places. The same rounding is used
                // when a wavenumber is sent to the laser in LoadACQRTEvents.
                ConfigFile<ConfigFileSNOM>.Config.Spectra.StartWavenumber = Math.Round(this.tbStartWavenumber.ValueCenti, 6);
                ConfigFile<ConfigFileSNOM>.Config.Spectra.EndWavenumber = Math.Round(this.tbEndWavenumber.ValueCenti, 6);
                ConfigFile<ConfigFileSNOM>.Config.Spectra.MultiConfig = multiSpectraConfig;
                ConfigFile<ConfigFileSNOM>.Config.Spectra.EnableMulti = this.m_chkEnableMulti.Checked;
                ConfigFile<ConfigFileSNOM>.Config.General.OPDOption = this.OPDOption;
                ConfigFile<ConfigFileSNOM>.Config.General.Wavenumber = Math.Round(this.tbWavenumber.ValueCenti, 6);
                ConfigFile<ConfigFileSNOM>.Config.General.PowerLevel = this.tbLaserPower.Value;
                ConfigFile<ConfigFileSNOM>.Config.General.Polarization = this.tbPolarization.Value;
                ConfigFile<ConfigFileSNOM>.Config.General.DiscreteAtten = this.cbLaserPowerDiscrete.Text;
                ConfigFile<ConfigFileSNOM>.Config.General.DiscretePolarization = this.cbPolarizationDiscrete.Text;
                ConfigFile<ConfigFileSNOM>.Config.General.RefArmAtten = this.cbRefArmAtten.Text;
                ConfigFile<ConfigFileSNOM>.Config.General.Harmonic = this.Harmonic;
                ConfigFile<ConfigFileSNOM>.Config.General.TimeConstant = this.TimeConstant;
                ConfigFile<ConfigFileSNOM>.Config.General.AutoTC = this.AutoTC;
                ConfigFile<ConfigFileSNOM>.Config.General.ImagingEnabled = this.ImagingEnabled;
                // This is written as false on every save, whatever its previous value was.
                ConfigFile<ConfigFileSNOM>.Config.AutoZeroLockinPhase = false;

                // A failed Serialize is reported in an error dialog rather than thrown. The
                // settings object's own save on the next line still runs after the failure.
                try { ConfigFile<ConfigFileSNOM>.Serialize(); }
                catch (Exception ex) { Program.ShowErrorMessage(ex, "Configuration Save Error", null); }

                controlPanelSettings.RegistrySaveState();
            }
        }

        /// <summary>
        /// Pushes the saved SNOM config values back into the controls, then recomputes the
        /// dependent spectra fields and layout. It does nothing when HasSNOM is false.
        /// </summary>
        public void RegistryRestoreState()
        {
            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                this.tbSpectraSize.Value = ConfigFile<ConfigFileSNOM>.Config.Spectra.Size;
                this.tbSpectraPointRes.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.Spectra.Resolution;
                this.rbSpectraPointRes.Checked = ConfigFile<ConfigFileSNOM>.Config.Spectra.PointResPrimacy;
                // Both radio buttons are set explicitly from the same flag. This keeps them
                // opposite each other whatever order their change events fire in.
                this.rbResPt.Checked = !ConfigFile<ConfigFileSNOM>.Config.Spectra.PointResPrimacy;
                this.tbStartWavenumber.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.Spectra.StartWavenumber;
                this.tbEndWavenumber.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.Spectra.EndWavenumber;
                this.multiSpectraConfig = ConfigFile<ConfigFileSNOM>.Config.Spectra.MultiConfig;
                this.m_chkEnableMulti.Checked = ConfigFile<ConfigFileSNOM>.Config.Spectra.EnableMulti;
                
                this.OPDOption = ConfigFile<ConfigFileSNOM>.Config.General.OPDOption;
                this.tbWavenumber.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.General.Wavenumber;
                this.tbLaserPower.Value = ConfigFile<ConfigFileSNOM>.Config.General.PowerLevel;
                this.tbPolarization.Value = ConfigFile<ConfigFileSNOM>.Config.General.Polarization;
                // Saved combo-box text that is no longer among the items falls back to "0", and
                // then to the first item, instead of throwing.
                this.SetCBText(cbLaserPowerDiscrete, ConfigFile<ConfigFileSNOM>.Config.General.DiscreteAtten, "0");
                this.SetCBText(cbPolarizationDiscrete, ConfigFile<ConfigFileSNOM>.Config.General.DiscretePolarization, "0");
                this.SetCBText(cbRefArmAtten, ConfigFile<ConfigFileSNOM>.Config.General.RefArmAtten, "0");
                this.Harmonic = ConfigFile<ConfigFileSNOM>.Config.General.Harmonic;
                this.TimeConstant = ConfigFile<ConfigFileSNOM>.Config.General.TimeConstant;
                this.AutoTC = ConfigFile<ConfigFileSNOM>.Config.General.AutoTC;
                this.ImagingEnabled = ConfigFile<ConfigFileSNOM>.Config.General.ImagingEnabled;

                // These two calls run only after every stored value has been applied. The
                // resolution parameters and the layout are therefore derived from the restored
                // size, resolution, wavenumber range and multi settings, not from a partial mix.
                UpdateSpectraResolutionParameters();
                UpdateSpectraLayout();
                }
        }

        /// <summary>
        /// Selects the item that exactly matches text. If there is none, it selects the item
        /// matching defaultValue, and if that is missing too it selects the first item. For
        /// example, with items "0", "10" and "20", the text "15" selects "0". With an empty box the
        /// index stays at -1, so the selection is cleared. Any exception, including one from
        /// setting SelectedIndex, is swallowed, so a bad value never interrupts a restore.
        /// </summary>
        void SetCBText(ComboBox box, string text, string defaultValue)
        {
            try
            {
                int index;
                try { index = box.FindStringExact(text); }
                catch { index = -1; }

                // The fallbacks only apply when the box has items. An empty box keeps -1 from the
                // failed lookup.
                if (index < 0 && box.Items.Count > 0)
                {
                    try { index = box.FindStringExact(defaultValue); }
                    catch { index = -1; }

                    if (index < 0 && box.Items.Count > 0)
                    {
                        index = 0;
                    }
                }
				
                box.SelectedIndex = index;
            }
            catch { }
        }

        /// <summary>
        /// Returns false and leaves the box unchanged when text is null, empty or whitespace.
        /// Otherwise it assigns the text and returns true.
        /// </summary>
        bool SetTBText(DataTextBox tb, string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;

            tb.Text = text;
            return true;
        }

        /// <summary>
        /// Stores the director whether or not SNOM hardware is present. With SNOM present, it hides
        /// the toolbar tune button, refreshes the mode layout, passes the director to the settings
        /// object, sets up the interferogram graph with only the reference channel, and prepares
        /// imaging and focus controls.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            this.rtDirector = rtDirector;

            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                this.buttonTuneInterferometer.Visible = false;

                this.UpdateModeLayout();
                this.controlPanelSettings.LoadRTDirector(rtDirector);
                // The graph starts with a single channel, the reference channel. Other channels
                // are added by whatever calls ConfigureGraph later.
                this.ConfigureGraph(new DataChannel[] { this.ReferenceChannel });
                this.ConfigureImaging();
                InitializeFocusControls();

            }
        }

        /// <summary>
        /// Attaches this panel's handlers to the director, the SNOM, AFM and NanoIR managers, and
        /// the static configuration events. It also hooks the status timer and passes the call on
        /// to the settings object. Because += appends, calling it twice without UnloadRTEvents in
        /// between would run each handler twice per event.
        /// </summary>
        public void LoadRTEvents()
        {
            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                this.rtDirector.EnableControls += new EnableControlsHandler(rtDirector_EnableControls);
                this.rtDirector.DisableControls += new DisableControlsHandler(rtDirector_DisableControls);
                this.rtDirector.FinalizeInit += new FinalizeInitHandler(rtDirector_FinalizeInit);
                this.rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>(rtDirector_AcquisitionModeChanged);
                ConfigFileDataChannels.DataChannelsChanged += new Action(this.ConfigFileDataChannels_DataChannelsChanged);
                this.rtDirector.SNOM.InitializeHardware += new AnalysisStudio.InitializeHardwareHandler(SNOM_InitializeHardware);
                this.rtDirector.SNOM.BroadbandReferenceChanged += new Action<ManagerRealTimeSNOM.BroadbandReferenceInterferogram>(SNOM_BroadbandReferenceChanged);
                this.rtDirector.AFM.ScanStartEvent += new AnalysisStudio.AFM.ScanStartHandler(AFM_ScanStartEvent);
                this.rtDirector.AFM.ScanStopEvent += new AnalysisStudio.AFM.ScanStopHandler(AFM_ScanStopEvent);
                this.rtDirector.AFM.ScanUpdateEvent += new AnalysisStudio.AFM.ScanUpdateHandler(AFM_ScanUpdateEvent);
                this.rtDirector.AFM.Engaged += new AnalysisStudio.AFM.EngagedHandler(AFM_Engaged);
                this.rtDirector.AFM.Withdrawn += new AnalysisStudio.AFM.WithdrawnHandler(AFM_Withdrawn);
                this.rtDirector.AFM.ScanSuspended += new Action<LineSegment>(AFM_ScanSuspended);
                this.rtDirector.AFM.ReferencePointChanged += new ReferencePointChangedHandler(AFM_ReferencePointChanged);
                this.rtDirector.NanoIR.IRLaserStarted += new IRLaserStartedHandler(NanoIR_IRLaserStarted);
                this.rtDirector.NanoIR.IRLaserStopped += new IRLaserStoppedHandler(NanoIR_IRLaserStopped);
                this.rtDirector.NanoIR.IRLaserWavelengthChanged += new IRLaserWavelengthChangedHandler(NanoIR_IRLaserWavelengthChanged);
                this.rtDirector.NanoIR.IRLaserBandwidthChanged += new EventHandler(NanoIR_IRLaserBandwidthChanged);
                this.rtDirector.NanoIR.IRLaserStartupStatusChanged += new EventHandler<IRLaserStartupEventArgs>(NanoIR_LaserReady);
                this.rtDirector.NanoIR.IRLaserErrorDetected += new EventHandler<IRLaserErrorEventArgs>(NanoIR_IRLaserErrorDetected);
                this.rtDirector.NanoIR.UpdateHardware += new UpdateHardwareHandler(NanoIR_UpdateHardware);
                this.rtDirector.NanoIR.InitializeHardware += new AnalysisStudio.InitializeHardwareHandler(NanoIR_InitializeHardware);
                this.rtDirector.NanoIR.DeinitializeHardware += new AnalysisStudio.DeinitializeHardwareHandler(NanoIR_DeinitializeHardware);
                // The mesh attenuator descriptor change and the IR filter change both go to the
                // same handler. Either configuration change triggers the same response.
                Lorvovia.Config.ConfigFileIR6455.MeshAttenuatorDescriptorChanged += new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
                Lorvovia.Config.ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged += new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);

                
                // 333 ms between ticks gives about three updates per second. Only the interval and
                // the handler are set here, and the timer is not started.
                this.statusTimer.Interval = 333; // 3 Hz
                this.statusTimer.Tick += new EventHandler(this.statusTimer_Tick);

                this.controlPanelSettings.LoadRTEvents();
            }
        }

        /// <summary>
        /// Removes each subscription that LoadRTEvents adds, then unloads the settings object's
        /// events and the acquisition events. Removing through a new delegate instance works
        /// because delegates compare equal when they share the same target and method.
        /// </summary>
        public void UnloadRTEvents()
        {
            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                this.rtDirector.EnableControls -= new EnableControlsHandler(rtDirector_EnableControls);
                this.rtDirector.DisableControls -= new DisableControlsHandler(rtDirector_DisableControls);
                this.rtDirector.FinalizeInit -= new FinalizeInitHandler(rtDirector_FinalizeInit);
                this.rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(rtDirector_AcquisitionModeChanged);
                ConfigFileDataChannels.DataChannelsChanged -= new Action(this.ConfigFileDataChannels_DataChannelsChanged);
                this.rtDirector.SNOM.InitializeHardware -= new AnalysisStudio.InitializeHardwareHandler(SNOM_InitializeHardware);
                this.rtDirector.AFM.ReferencePointChanged -= new ReferencePointChangedHandler(AFM_ReferencePointChanged);
                this.rtDirector.AFM.ScanStartEvent -= new AnalysisStudio.AFM.ScanStartHandler(AFM_ScanStartEvent);
                this.rtDirector.AFM.ScanStopEvent -= new AnalysisStudio.AFM.ScanStopHandler(AFM_ScanStopEvent);
                this.rtDirector.AFM.ScanUpdateEvent -= new AnalysisStudio.AFM.ScanUpdateHandler(AFM_ScanUpdateEvent);
                this.rtDirector.AFM.Engaged -= new AnalysisStudio.AFM.EngagedHandler(AFM_Engaged);
                this.rtDirector.AFM.Withdrawn -= new AnalysisStudio.AFM.WithdrawnHandler(AFM_Withdrawn);
                this.rtDirector.AFM.ScanSuspended -= new Action<LineSegment>(AFM_ScanSuspended);
                this.rtDirector.NanoIR.IRLaserStarted -= new IRLaserStartedHandler(NanoIR_IRLaserStarted);
                this.rtDirector.NanoIR.IRLaserStopped -= new IRLaserStoppedHandler(NanoIR_IRLaserStopped);
                this.rtDirector.NanoIR.IRLaserWavelengthChanged -= new IRLaserWavelengthChangedHandler(NanoIR_IRLaserWavelengthChanged);
                this.rtDirector.NanoIR.IRLaserBandwidthChanged -= new EventHandler(NanoIR_IRLaserBandwidthChanged);
                this.rtDirector.NanoIR.IRLaserStartupStatusChanged -= new EventHandler<IRLaserStartupEventArgs>(NanoIR_LaserReady);
                this.rtDirector.NanoIR.IRLaserErrorDetected -= new EventHandler<IRLaserErrorEventArgs>(NanoIR_IRLaserErrorDetected);
                this.rtDirector.NanoIR.UpdateHardware -= new UpdateHardwareHandler(NanoIR_UpdateHardware);
                this.rtDirector.NanoIR.InitializeHardware -= new AnalysisStudio.InitializeHardwareHandler(NanoIR_InitializeHardware);
                this.rtDirector.NanoIR.DeinitializeHardware -= new AnalysisStudio.DeinitializeHardwareHandler(NanoIR_DeinitializeHardware);
                this.rtDirector.SNOM.BroadbandReferenceChanged -= new Action<ManagerRealTimeSNOM.BroadbandReferenceInterferogram>(SNOM_BroadbandReferenceChanged);
                // Both static configuration events must be detached. Otherwise these static
                // sources would keep referring to the panel after its events are unloaded.
                Lorvovia.Config.ConfigFileIR6455.MeshAttenuatorDescriptorChanged -= new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);
                Lorvovia.Config.ConfigFileNanoIR.NanoIRFilterConfig.IRFilterChanged -= new Action(ConfigFileIR6455_MeshAttenuatorDescriptorChanged);

               
                this.statusTimer.Tick -= new EventHandler(this.statusTimer_Tick);

                this.controlPanelSettings.UnloadRTEvents();
                this.UnloadACQRTEvents();
            }
        }

        /// <summary>
        /// Refreshes the lock-in and mode layout and the laser status on every call. When the laser
        /// can tune and is connected, it sends the wavenumber from the text box to the laser. The
        /// panel registers with the SNOM manager as a data target only on the first call.
        /// </summary>
        private void LoadACQRTEvents()
        {
            if (ConfigFile<ConfigFileHardware>.Config.HasSNOM)
            {
                this.UpdateLockInLayout();
                this.UpdateModeLayout();
                this.SetLaserStatus(this.rtDirector.NanoIR.IsLaserReady);

                // The wavenumber is sent only when both conditions hold. A fixed-wavelength laser,
                // or one that is not connected, keeps its current setting.
                if (this.rtDirector.NanoIR.IRLaser.LaserCtrl.IsTunable && this.rtDirector.NanoIR.IRLaser.IsConnected)
                {
                    var wavenumber = this.tbWavenumber.ValueCenti;
                    this.rtDirector.NanoIR.IRSetWavelength(Math.Round(wavenumber, 6));
                }

                // An early return here skips only the registration. The layout, status and
                // wavenumber updates above have already run.
                if (rtEventsLoaded) return;

                this.rtEventsLoaded = true;
                this.rtDirector.SNOM.RegisterDataTarget(this);
            }
        }
    }
}
