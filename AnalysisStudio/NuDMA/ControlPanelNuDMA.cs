/*
 * Windows Forms control panel for configuring and running nuDMA measurements through a shared
 * DirectorOfRealtimeManagement. It turns mode, text-box and check-box settings into properties on
 * rtDirector.NuDMA, and it starts ramps, chirps, continuous runs and arrays. Setup has a required
 * order: LoadRTDirector stores the director, LoadRTEvents attaches calibration, AFM and
 * configuration events, and the acquisition-mode handler attaches or detaches the run and
 * data-target hooks. RTEventsLoaded decides whether edits are pushed to the hardware object live
 * or only at the next full UpdateHardwareSettings. Data arrives through the consumer interfaces
 * and is marshalled with BeginInvoke to plot traces and meter data and to restore controls and Z
 * feedback when a run ends. Thermal fields switch between volt and Celsius units as calibration is
 * loaded or cleared, with each state's values kept in its own cache and persisted in the current
 * user's registry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Data;
using Lorvovia.Metric;
using Microsoft.Win32;
using System.Threading;
using Lorvovia.Config;
using AnalysisStudio.NanoTA;

namespace AnalysisStudio.NuDMA
{
	public partial class ControlPanelNuDMA : ControlPanel, IRealtimeComponent, IRegistryPersistence,
		INuDMATraceConsumer, INuDMAHSCaptureConsumer, INuDMASweepConsumer, IArrayController, IArrayControllerBase
	{
		#region Class ModeList
		/// <summary>
		/// Pairs a display name with a Mode value; instances of this class are the items of
		/// m_cbNuDMAMode.
		/// </summary>
		private class NuDMAModeDefinition
		{
			public NuDMAModeDefinition(string userName, Mode mode)
			{
				UserName = userName;
				Mode = mode;
			}
			/// <summary>
			/// The combo box shows each item by its ToString result, so a blank or whitespace-only
			/// user name falls back to the enum name.
			/// </summary>
			public override string ToString()
			{
				if (String.IsNullOrWhiteSpace(UserName))
					return Mode.ToString();
				return UserName;
			}
			public string UserName { get; private set; }
			public Mode Mode { get; private set; }
		}

		/// <summary>
		/// Static list shared by every panel. The constructor copies these same instances into the
		/// combo box, so the Mode setter can match the result of Get against the combo items by
		/// reference.
		/// </summary>
		private class NuDMAModeList
		{
			/// <summary>
			/// List order is combo order: index 0 (Contact Resonance) is the fallback used by the
			/// Mode getter and setter, and the registry stores the selection by index, so
			/// reordering changes the meaning of saved values.
			/// </summary>
			public static List<NuDMAModeDefinition> Items = new List<NuDMAModeDefinition>
			{
				new NuDMAModeDefinition("Contact Resonance", Mode.ContactResonance),
#pragma warning disable CS0618 // Type or member is obsolete
				new NuDMAModeDefinition("Force Modulation", Mode.ForceModulation),
#pragma warning restore CS0618 // Type or member is obsolete
			};
			/// <summary>
			/// Returns the first definition whose Mode matches, or null when the mode is not in the
			/// list.
			/// </summary>
			public static NuDMAModeDefinition Get(Mode mode)
			{
				return Items.Find(v => (mode == v.Mode));
			}
		}
		#endregion

		#region Single activity private variables and methods
		/// <summary>
		/// Null until LoadRTDirector runs. Most methods dereference it without a check, so they
		/// must be called after it; only the drive properties and VisibleChanged guard against
		/// null.
		/// </summary>
		private DirectorOfRealtimeManagement rtDirector = null;
		private WaveformPlot tracePlot = null;
		/// <summary>
		/// Cancel flag for RampStart. It is reset at the start of each ramp and set by
		/// PreRampCancel and RampAbort, and it is only polled with a zero timeout, so it never
		/// blocks.
		/// </summary>
		private System.Threading.ManualResetEvent cxEvent = new System.Threading.ManualResetEvent(false);
		/// <summary>
		/// Local copy of the high-speed gain; it is written to NuDMA.HSGain by the DigitalGain
		/// setter and again by UpdateHardwareSettings.
		/// </summary>
		private double digitalGain = 1.0;
		/// <summary>
		/// The single open array window, or null when none is open; buttonArray_Click reuses it
		/// instead of creating a second one.
		/// </summary>
		private UtilityArray arrayForm = null;
		private ControlPanelNuDMASettings ControlPanelSettings = new ControlPanelNuDMASettings();
		/// <summary>
		/// The two caches hold thermal start, end, heating-rate and point-resolution values, one
		/// cache for each calibration state, so switching units does not lose the values entered in
		/// the other state.
		/// </summary>
		private NuDMACalibrationSaveState cacheCalibratedState = new NuDMACalibrationSaveState();
		private NuDMACalibrationSaveState cacheUncalibratedState = new NuDMACalibrationSaveState();
		/// <summary>
		/// Selects which cache ModeSaveState fills before the units are switched or the state is
		/// saved.
		/// </summary>
		private bool calibrationLoaded = false;
		/// <summary>
		/// True between LoadACQRTEvents and UnloadACQRTEvents. It also gates the ValueUpdated
		/// handlers, so edits made outside NuDMA acquisition stay in the text boxes until the next
		/// full push.
		/// </summary>
		private bool RTEventsLoaded = false;
		/// <summary>
		/// Scale, offset, metric and prefix are read from the "height" data channel and used by the
		/// height/voltage conversions; they remain 1 and 0 when no such channel exists.
		/// </summary>
		private double m_zSens = 1.0;
		private double m_zSensOffset;
		private DataValue m_z = new DataValue("0 V", -10.0, 10.0);
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		private AnalysisStudio.Controls.ClickToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonRamp;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonAbort;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorArray;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonSettings;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonArray;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripComboBox m_cbNuDMAMode;
		private Lorvovia.Controls.ControlTAGroupBox m_gbContactResonance;
		private System.Windows.Forms.Label label16;
		private Lorvovia.Metric.DataTextBox m_tbContactResFreqWindow;
		private Lorvovia.Metric.DataTextBox m_tbContactTime;
		private System.Windows.Forms.Label label11;
		private AnalysisStudio.Controls.ControlDualPlotMeter m_ctrlContactResMeter;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonChirp;
		private System.Windows.Forms.ToolStripSeparator m_sepChirp;
		private Lorvovia.Controls.ControlTAGroupBox m_gbThermal;
		private Lorvovia.Metric.DataTextBox m_tbCycleRate;
		private System.Windows.Forms.Label label15;
		private Lorvovia.Metric.DataTextBox m_tbTA2End;
		private Lorvovia.Metric.DataTextBox m_tbTA2Start;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox m_chkEnableTrigger2;
		private System.Windows.Forms.CheckBox m_chkEnableTrigger1;
		private Lorvovia.Controls.ControlTAGroupBox m_gbForceControl;
		private Lorvovia.Metric.DataTextBox m_tbDeltaDeflection;
		private Lorvovia.Metric.DataTextBox m_tbHopHeight;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private Lorvovia.Controls.ControlTAGroupBox m_gbScope;
		private Lorvovia.Controls.ControlTAGraph traceGraph;
		private Lorvovia.Metric.DataTextBox m_tbBandPassFilterForce;
		private System.Windows.Forms.CheckBox m_chkBandPassEn;
		private System.Windows.Forms.Label label1;
		private Lorvovia.Metric.DataTextBox m_tbContactResCaptureDelay;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TableLayoutPanel m_paramIRImagingEnabled;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox m_chkRestoreFeedbackOnStop;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ToolStripButton buttonContinuous;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private Lorvovia.Metric.DataTextBox m_tbTA2HeatingRate;
		private Lorvovia.Metric.DataTextBox m_tbTA2PointResolution;
		private System.Windows.Forms.RadioButton rbHeatingRate;
		private System.Windows.Forms.RadioButton rbPointRes;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Properities and definitions
		/// <summary>
		/// Falls back to 300000.0 when no director or AFM is loaded, so the contact-resonance
		/// window and the contact-time limits can still be computed before LoadRTDirector.
		/// </summary>
		private double ACDriveFrequency
		{
			get
			{
				if (rtDirector != null && rtDirector.AFM != null)
				{
					return rtDirector.AFM.ACDriveFrequency;
				}
				return 300000.0;
			}
		}
		/// <summary>
		/// Falls back to 0.0 when the director or AFM is missing.
		/// </summary>
		private double ACDriveAmplitude
		{
			get
			{
				if (rtDirector != null && rtDirector.AFM != null)
				{
					return rtDirector.AFM.ACDriveAmplitude;
				}
				return 0.0;
			}
		}
		/// <summary>
		/// The absolute value keeps a negative entry from swapping the start and end frequencies
		/// below.
		/// </summary>
		private double ACDriveFreqWindow
		{
			get { return Math.Abs(m_tbContactResFreqWindow.Value); }
		}
		/// <summary>
		/// Example: drive 300000 Hz with a 20000 Hz window gives a start of 290000 Hz and an end of
		/// 310000 Hz.
		/// </summary>
		private double ContactResStartFrequency
		{
			get { return ACDriveFrequency - 0.5 * ACDriveFreqWindow; }
		}
		private double ContactResEndFrequency
		{
			get { return ACDriveFrequency + 0.5 * ACDriveFreqWindow; }
		}
		/// <summary>
		/// Clamped to [0, 100] independently of the text box range: an entry of 150 yields 100 and
		/// an entry of -5 yields 0.
		/// </summary>
		private double ContactTime
		{
			get { return Math.Max(0, Math.Min(m_tbContactTime.Value, 100)); }
		}
		/// <summary>
		/// The setter writes rtDirector.NuDMA without a null check, so assign it only after
		/// LoadRTDirector; the meter gain handler does so only once the acquisition events are
		/// loaded.
		/// </summary>
		private double DigitalGain
		{
			get
			{
				return digitalGain;
			}
			set
			{
				digitalGain = value;
				rtDirector.NuDMA.HSGain = value;
			}
		}
		/// <summary>
		/// Point count including both ends: the span divided by the resolution, rounded half away
		/// from zero, plus one. For 0 to 10 at 0.1 this is 101; at 0.3, 33.33 rounds to 33, giving
		/// 34. Ramp direction is ignored because of Abs.
		/// </summary>
		private int PointsPerTARamp
		{
			get
			{
				return 1 + (int)Math.Round(Math.Abs(m_tbTA2End.Value - m_tbTA2Start.Value) / TAPointResolution, MidpointRounding.AwayFromZero);
			}
		}
		/// <summary>
		/// Chooses which of the two linked thermal fields the user edits; the other field is
		/// derived from it through the cycle rate.
		/// </summary>
		enum ResolutionPrimacy
		{
			HeatingRate,
			PointResolution
		};
		/// <summary>
		/// Read purely from the radio buttons. The setter checks one button and clears the other,
		/// and it throws for any value outside the enum, for example an unexpected integer read
		/// from the registry.
		/// </summary>
		private ResolutionPrimacy TAResolutionPrimacy
		{
			get
			{
				if (rbHeatingRate.Checked)
				{
					return ResolutionPrimacy.HeatingRate;
				}
				else
				{
					return ResolutionPrimacy.PointResolution;
				}
			}
			set
			{
				switch (value)
				{
					case ResolutionPrimacy.HeatingRate:
						rbHeatingRate.Checked = true;
						rbPointRes.Checked = false;
						break;
					case ResolutionPrimacy.PointResolution:
						rbHeatingRate.Checked = false;
						rbPointRes.Checked = true;
						break;
					default:
						throw new ArgumentOutOfRangeException("Resolution Primacy");
				}
			}
		}
		/// <summary>
		/// When heating rate is primary this returns the field; otherwise it computes point
		/// resolution times cycle rate, for example 0.1 × 2 = 0.2. The setter stores a value only
		/// when heating rate is primary and otherwise drops it, because the field is derived.
		/// </summary>
		private double TAHeatingRate
		{
			get
			{
				switch (TAResolutionPrimacy)
				{
					case ResolutionPrimacy.HeatingRate:
						return m_tbTA2HeatingRate.Value;
					case ResolutionPrimacy.PointResolution:
						return m_tbTA2PointResolution.Value * m_tbCycleRate.Value;
					default:
						throw new ArgumentOutOfRangeException("Resolution Primacy");
				}
			}
			set
			{
				switch (TAResolutionPrimacy)
				{
					case ResolutionPrimacy.HeatingRate:
						m_tbTA2HeatingRate.Value = value;
						break;
					case ResolutionPrimacy.PointResolution:
						//UnitPoint is read only
						break;
					default:
						throw new ArgumentOutOfRangeException("Resolution Primacy");
				}
			}
		}
		/// <summary>
		/// When heating rate is primary this computes heating rate divided by cycle rate, for
		/// example 0.2 / 2 = 0.1. Under double division, a zero cycle rate gives infinity, or NaN
		/// when the heating rate is also zero. The setter stores a value only when point resolution
		/// is primary.
		/// </summary>
		private double TAPointResolution
		{
			get
			{
				switch (TAResolutionPrimacy)
				{
					case ResolutionPrimacy.HeatingRate:
						return m_tbTA2HeatingRate.Value / m_tbCycleRate.Value;
					case ResolutionPrimacy.PointResolution:
						return m_tbTA2PointResolution.Value;
					default:
						throw new ArgumentOutOfRangeException("Resolution Primacy");
				}
			}
			set
			{
				switch (TAResolutionPrimacy)
				{
					case ResolutionPrimacy.HeatingRate:
						//HeatingRate is read-only
						break;
					case ResolutionPrimacy.PointResolution:
						m_tbTA2PointResolution.Value = value;
						break;
					default:
						throw new ArgumentOutOfRangeException("Resolution Primacy");
				}
			}
		}
        #endregion

        #region Initialization
        /// <summary>
        /// Only static configuration is touched here (the mode list and the height channel),
        /// because no director exists yet; the trace plot starts hidden and empty until the first
        /// trace arrives.
        /// </summary>
        public ControlPanelNuDMA()
		{
			InitializeComponent();

			//Install after InitializeComponent (avoid running during initialization).
			VisibleChanged += new System.EventHandler(ControlPanelNuDMA_VisibleChanged);
			EnabledChanged += new System.EventHandler(ControlPanelNuDMA_EnabledChanged);

			// Populate the combo box...
			m_cbNuDMAMode.Items.Clear();
			m_cbNuDMAMode.Items.AddRange(NuDMAModeList.Items.ToArray());
			// ... now that we're populated it may be a good time to initialize
			// the values needed to access the calibration

			UpdateHeightChannel();

			// Auxiliary plots for NuTA and NuDMA
			traceGraph.ButtonExportToCSV.Visible = true; // change here to enable trace graph export button on a Dual plot

			// The plot is bound to the graph's first axes. Its default x increment of 1 is
			// overridden by the start and step passed in each ReceiveData call.
			tracePlot = new WaveformPlot();
			traceGraph.Plots.Add(tracePlot);
			tracePlot.Visible = false;
			tracePlot.HistoryCapacity = 32768;
			tracePlot.ClearData();
			tracePlot.LineColor = System.Drawing.Color.DodgerBlue;
			tracePlot.YAxis = traceGraph.YAxes[0];
			tracePlot.XAxis = traceGraph.XAxes[0];
			tracePlot.DefaultIncrement = 1.0;
			traceGraph.XAxes[0].Caption = "Time (ms)";
			traceGraph.XAxes[0].Inverted = false;
			traceGraph.YAxes[0].Caption = "Deflection (V)";
		}

		/// <summary>
		/// Must run before LoadRTEvents and before any handler fires. The group boxes are disabled
		/// until NuDMA enables them. The meter takes its sample rate from the NuDMA configuration
		/// and a fixed sample size, and layout and toolbar are refreshed last because both read
		/// rtDirector.AFM.
		/// </summary>
		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
			this.rtDirector = rtDirector;
			ControlPanelSettings.LoadRTDirector(this.rtDirector);

			DisableControls();

			UpdateChannelOptions();

			m_ctrlContactResMeter.HSSampleRateHz = ConfigFile<ConfigFileNuDMA>.Config.CaptureParams.SampleRateHz;
			m_ctrlContactResMeter.HSSampleSize = 8192;
			m_ctrlContactResMeter.LocalLoad();
			m_ctrlContactResMeter.Gain = DigitalGain;
			m_ctrlContactResMeter.GainChanged += new AnalysisStudio.Controls.ControlDualPlotMeter.GainChangedHandler(m_ctrlContactResMeter_GainChanged);

			AdjustLayout();
			UpdateToolbarState();
		}

		/// <summary>
		/// Attaches the long-lived events and immediately applies the current calibration state, so
		/// the thermal field units match the calibration before any handler runs.
		/// </summary>
		public void LoadRTEvents()
		{
			ControlPanelSettings.LoadRTEvents();

			if (rtDirector.ThermalCal != null)
			{
				rtDirector.ThermalCal.CalibrationCleared += new CalibrationClearedHandler(ThermalCal_CalibrationCleared);
				rtDirector.ThermalCal.CalibrationAccepted += new CalibrationAcceptedHandler(ThermalCal_CalibrationAccepted);

				if (rtDirector.ThermalCal.IsCalibrationLoaded)
					LoadCalibration();
				else
					ClearCalibration();
			}
			rtDirector.NuDMA.EnableControls += new EnableControlsHandler(NuDMA_EnableControls);
			rtDirector.NuDMA.DisableControls += new DisableControlsHandler(NuDMA_DisableControls);

			rtDirector.AFM.ACDriveAmplitudeChanged += AFM_ACDriveAmplitudeChanged;
			rtDirector.AFM.ACDriveFrequencyChanged += AFM_ACDriveFrequencyChanged;
			ControlPanelSettings.TriggeredAbortChanged += ControlPanelSettings_TriggeredAbortChanged;

			ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
			rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;

			rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
			rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
			rtDirector.AFM.Engaged += AFM_Engaged;
			rtDirector.AFM.Withdrawn += AFM_Withdrawn;
		}

		/// <summary>
		/// Detaches every handler attached by LoadRTEvents and then the acquisition hooks. Removing
		/// a freshly built delegate works because delegate equality compares target and method.
		/// </summary>
		public void UnloadRTEvents()
		{
			ControlPanelSettings.UnloadRTEvents();

			if (rtDirector.ThermalCal != null)
			{
				rtDirector.ThermalCal.CalibrationCleared -= new CalibrationClearedHandler(ThermalCal_CalibrationCleared);
				rtDirector.ThermalCal.CalibrationAccepted -= new CalibrationAcceptedHandler(ThermalCal_CalibrationAccepted);
			}
			rtDirector.NuDMA.EnableControls -= new EnableControlsHandler(NuDMA_EnableControls);
			rtDirector.NuDMA.DisableControls -= new DisableControlsHandler(NuDMA_DisableControls);

			rtDirector.AFM.ACDriveAmplitudeChanged -= AFM_ACDriveAmplitudeChanged;
			rtDirector.AFM.ACDriveFrequencyChanged -= AFM_ACDriveFrequencyChanged;
			ControlPanelSettings.TriggeredAbortChanged -= ControlPanelSettings_TriggeredAbortChanged;

			ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
			rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;

			rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
			rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
			rtDirector.AFM.Engaged -= AFM_Engaged;
			rtDirector.AFM.Withdrawn -= AFM_Withdrawn;

			UnloadACQRTEvents();
		}

		/// <summary>
		/// Idempotent through RTEventsLoaded. After registering this panel as the trace, high-speed
		/// capture and sweep data target, it pushes the complete settings, because edits made while
		/// unloaded were never forwarded.
		/// </summary>
		public void LoadACQRTEvents()
		{
			if (RTEventsLoaded)
			{
				return;
			}
			RTEventsLoaded = true;

			rtDirector.NuDMA.ScanStartRequest += new ScanStartRequestHandler(NuDMA_ScanStartRequest);
			rtDirector.NuDMA.AbortRequest += new AbortRequestHandler(NuDMA_AbortRequest);
			rtDirector.NuDMA.ScanComplete += new ScanCompleteHandler(NuDMA_ScanComplete);
			rtDirector.NuDMA.ArrayComplete += new ArrayCompleteHandler(NuDMA_ArrayComplete);

			rtDirector.NuDMA.RegisterTraceDataTarget(this);
			rtDirector.NuDMA.RegisterHSCaptureDataTarget(this);
			rtDirector.NuDMA.RegisterSweepDataTarget(this);

			UpdateHardwareSettings();
			ControlPanelSettings.RTChannelUpdate();
			ControlPanelSettings.UpdateControllerSettings();
		}

		/// <summary>
		/// Idempotent mirror of LoadACQRTEvents; it returns at once when nothing is attached.
		/// </summary>
		public void UnloadACQRTEvents()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			RTEventsLoaded = false;

			rtDirector.NuDMA.ScanStartRequest -= new ScanStartRequestHandler(NuDMA_ScanStartRequest);
			rtDirector.NuDMA.AbortRequest -= new AbortRequestHandler(NuDMA_AbortRequest);
			rtDirector.NuDMA.ScanComplete -= new ScanCompleteHandler(NuDMA_ScanComplete);
			rtDirector.NuDMA.ArrayComplete -= new ArrayCompleteHandler(NuDMA_ArrayComplete);

			rtDirector.NuDMA.UnregisterTraceDataTarget(this);
			rtDirector.NuDMA.UnregisterHSCaptureDataTarget(this);
			rtDirector.NuDMA.UnregisterSweepDataTarget(this);
		}
		#endregion

		#region NuTA Support
		/// <summary>
		/// Raised synchronously from RampStart on the caller's thread; a handler can call
		/// PreRampCancel to stop the ramp before it starts.
		/// </summary>
		public event PreRampHandler PreRamp;
		public event PreCoolHandler PreCool;
		#endregion

        #region Control event handler methods
        /// <summary>
        /// The getter returns the selected definition's mode. With no selection it selects index 0,
        /// which raises SelectedIndexChanged, and returns ContactResonance; any exception, such as
        /// on an empty combo, is swallowed and the same default is returned. The setter falls back
        /// to the first item when the mode is not listed.
        /// </summary>
        public Mode Mode
        {
            get
            {
                try
                {
                    if (m_cbNuDMAMode.SelectedItem is NuDMAModeDefinition mode)
                        return mode.Mode;
                    m_cbNuDMAMode.SelectedIndex = 0;
                }
                catch { }
                return Mode.ContactResonance;
            }
            set
            {
                var def = NuDMAModeList.Get(value);
                if (m_cbNuDMAMode.Items.Contains(def))
                {
                    m_cbNuDMAMode.SelectedItem = def;
                }
                else
                {
                    m_cbNuDMAMode.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Re-reads the height channel when the data-channel configuration changes; exceptions are
        /// discarded so the configuration event is not interrupted.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                UpdateChannelOptions();
                UpdateHeightChannel();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Switching acquisition to NuDMA attaches the run and data hooks, and any other mode
        /// detaches them; errors are shown instead of propagated back to the director.
        /// </summary>
        private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode obj)
        {
            try
            {
                if (DirectorOfRealtimeManagement.AcqMode.NuDMA.Equals(obj))
                {
                    LoadACQRTEvents();
                }
                else
                {
                    UnloadACQRTEvents();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "nuDMA Mode Error");
            }
        }

        /// <summary>
        /// Ignored until a director is loaded. When hidden, the panel closes the array window,
        /// whose FormClosing handler releases the reference, and hides the settings dialog.
        /// </summary>
        private void ControlPanelNuDMA_VisibleChanged(object sender, System.EventArgs e)
		{
			if (rtDirector == null)
			{
				return;
			}
			if (!Visible)
			{
				if (arrayForm != null)
					arrayForm.Close();

				if (ControlPanelSettings != null)
					ControlPanelSettings.Hide();
			}
		}

		private void ControlPanelNuDMA_EnabledChanged(object sender, System.EventArgs e)
		{
			if (!Enabled)
				ControlPanelSettings.Hide();
		}

		private void ControlPanelNuDMA_Load(object sender, System.EventArgs e)
		{
			AdjustLayout();
		}

		public bool IsContinuousMode { get; private set; }
		public bool IsRamping { get; private set; }

		/// <summary>
		/// The scan events can arrive off the UI thread; Invoke re-enters synchronously on the UI
		/// thread, and the caller waits until the toolbar is updated.
		/// </summary>
		private void AFM_ScanStartEvent()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(AFM_ScanStartEvent));
				return;
			}
			UpdateToolbarState();
		}
		private void AFM_ScanStopEvent()
		{
			// Invoke on form
			if (InvokeRequired)
			{
				Invoke(new Action(AFM_ScanStopEvent));
				return;
			}

			// Update our controls now
			UpdateToolbarState();
		}
		private void AFM_Engaged()
		{
			// Update our controls now
			UpdateToolbarState();
		}

		/// <summary>
		/// A continuous run is stopped when the tip withdraws, but only while NuDMA is the active
		/// acquisition mode.
		/// </summary>
		private void AFM_Withdrawn()
		{
			// Continuous mode
			if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode
				&& rtDirector.NuDMA.IsContinuouslyRunning)
			{
				rtDirector.NuDMA.Stop();
			}
			
			// Update our controls now
			UpdateToolbarState();
		}

		/// <summary>
		/// Recomputes the minimum contact time for the new frequency before forwarding the
		/// frequency; both steps are skipped while acquisition events are not loaded.
		/// </summary>
		private void AFM_ACDriveFrequencyChanged(double freq)
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			ACDriveFrequency_ValueUpdated();
			rtDirector.NuDMA.DriveFrequency = ACDriveFrequency;
		}
		
		private void AFM_ACDriveAmplitudeChanged(double amp)
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.DriveAmplitude = ACDriveAmplitude;
		}
		
		/// <summary>
		/// During array or map runs the controls stay disabled between points. Otherwise the AFM
		/// and NanoTA panels are re-enabled together with this panel's group boxes.
		/// </summary>
		private void NuDMA_EnableControls()
		{
			if (rtDirector.NuDMA.ArrayMode || rtDirector.NuDMA.MapMode)
			{
				// keep disabled if doing array scans
				return;
			}

            rtDirector.AFM.DoEnableControls();
			rtDirector.NanoTA.DoEnableControls();
			EnableControls();
		}

		/// <summary>
		/// Disables the AFM and NanoTA panels as well as this panel's group boxes.
		/// </summary>
		private void NuDMA_DisableControls(object sender, DisableControlsEventArgs e)
		{
			rtDirector.AFM.DoDisableControls(true);
			rtDirector.NanoTA.DoDisableControls(true);
			DisableControls();
		}

		/// <summary>
		/// Handles the abort request raised by rtDirector.NuDMA; failures become an error dialog
		/// instead of propagating into the code that raised the request.
		/// </summary>
		private void NuDMA_AbortRequest()
		{
			try
			{
				RampAbort();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Toolbar and array requests both arrive here through rtDirector.NuDMA, which makes
		/// RampStart the single start path.
		/// </summary>
		private void NuDMA_ScanStartRequest()
		{
			try
			{
				RampStart();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Skipped during array or map runs so Z feedback stays off between points;
		/// NuDMA_ArrayComplete runs the same restore once at the end. The restore refreshes the AFM
		/// mode and, with a Z piezo and an engaged tip, turns Z feedback back on only when the
		/// checkbox is set, then re-enables the feedback controls.
		/// </summary>
		private void NuDMA_ScanComplete()
		{
			if (rtDirector.NuDMA.ArrayMode || rtDirector.NuDMA.MapMode)
			{
				// keep disabled if doing array scans
				return;
			}

            rtDirector.AFM.DoUpdateAFMMode();

			if (rtDirector.NanoTA.Hardware.HasZPiezo && rtDirector.AFM.IsEngaged)
			{
				if (m_chkRestoreFeedbackOnStop.Checked)
				{
					rtDirector.AFM.DoEnableZFeedback();
				}

				rtDirector.AFM.DoEnableZFeedbackControls();
			}
			rtDirector.AFM.DoUpdateZFeedback();

			UpdateToolbarState();
		}

		/// <summary>
		/// Same restore sequence as a single scan completing, run unconditionally when the whole
		/// array finishes.
		/// </summary>
		private void NuDMA_ArrayComplete()
		{
            rtDirector.AFM.DoUpdateAFMMode();

            if (rtDirector.NanoTA.Hardware.HasZPiezo && rtDirector.AFM.IsEngaged)
			{
				if (m_chkRestoreFeedbackOnStop.Checked)
				{
					rtDirector.AFM.DoEnableZFeedback();
				}

				rtDirector.AFM.DoEnableZFeedbackControls();
			}
			rtDirector.AFM.DoUpdateZFeedback();

			UpdateToolbarState();
		}

		/// <summary>
		/// Detaches the handler and clears the reference so the next Array click builds a new
		/// window; when NanoTA is in array mode the reference is kept.
		/// </summary>
		private void ArrayForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (arrayForm != null && !rtDirector.NanoTA.ArrayMode)
			{
				arrayForm.FormClosing -= new FormClosingEventHandler(ArrayForm_FormClosing);
				arrayForm = null;
				m_toolStripButtonArray.Enabled = true;
			}
		}

		private void ThermalCal_CalibrationCleared()
		{
			ClearCalibration();
		}

		private void ThermalCal_CalibrationAccepted()
		{
			LoadCalibration();
		}
        #endregion

        #region Toolstrip event handler methods
        /// <summary>
        /// Sends the request through rtDirector.NuDMA instead of calling RampStart directly. If
        /// raising it throws, IsRamping is cleared and the controls and toolbar are restored.
        /// </summary>
        private void buttonRamp_Click(object sender, System.EventArgs e)
		{
			try
			{
				rtDirector.NuDMA.ScanStartRequestNotify();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
				IsRamping = false;

				rtDirector.NuDMA.DoEnableControls();
				UpdateToolbarState();
			}
		}

		/// <summary>
		/// A continuous run is stopped directly; a ramp is aborted through an abort request, which
		/// NuDMA_AbortRequest turns into RampAbort.
		/// </summary>
		private void buttonAbort_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (rtDirector.NuDMA.IsContinuouslyRunning)
				{
					rtDirector.NuDMA.Stop();
				}
				else
				{
					rtDirector.NuDMA.AbortRequestNotify();
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Creates the array window once and reuses it. While it exists, the toolbar Array button
		/// is disabled, and ArrayForm_FormClosing re-enables it.
		/// </summary>
		private void buttonArray_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (arrayForm == null)
				{
					arrayForm = new UtilityArray(this);
					arrayForm.Text = "nuDMA Array";
					// Set a local override of the arrayform scan Image.
					var nuDMA_m_toolStripButtonArray_Image = (System.Drawing.Image)new
						 System.ComponentModel.ComponentResourceManager(typeof(Sweep.ControlPanelSweep))
						 .GetObject("m_toolStripButtonArray.Image");
					arrayForm.scanToolStripButton.Image = nuDMA_m_toolStripButtonArray_Image;
					arrayForm.LoadRTManager(rtDirector);
					m_toolStripButtonArray.Enabled = false;

					arrayForm.parameterCreateTTM.Visible = false;

					arrayForm.FormClosing += ArrayForm_FormClosing;
				}

				arrayForm.Show(this);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Only shows the settings dialog; DisableControls and the visibility handlers hide it
		/// again.
		/// </summary>
		private void buttonSettings_Click(object sender, System.EventArgs e)
		{
			try
			{
				ControlPanelSettings.Show();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Pushes the current settings before chirping and locks the toolbar, leaving only Abort
		/// enabled. On failure the controls are re-enabled and the toolbar is recomputed.
		/// </summary>
		private void buttonChirp_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateHardwareSettings();

				m_toolStripButtonAbort.Enabled = true;
				m_toolStripButtonRamp.Enabled = false;
				buttonContinuous.Enabled = false;
				m_toolStripButtonChirp.Enabled = false;

				rtDirector.NuDMA.Chirp();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");

				rtDirector.NuDMA.DoEnableControls();
				UpdateToolbarState();
			}
		}

		/// <summary>
		/// The flags are set first so DisableControls keeps the group boxes editable and
		/// UpdateToolbarState keeps Ramp disabled and Abort enabled. Z feedback is set up before
		/// the settings push and the start.
		/// </summary>
		private void buttonContinuous_Click(object sender, System.EventArgs e)
		{
			try
			{
				IsContinuousMode = true;
				IsRamping = false;

				m_toolStripButtonAbort.Enabled = true;
				m_toolStripButtonRamp.Enabled = false;
				buttonContinuous.Enabled = false;
				m_toolStripButtonChirp.Enabled = false;

				DoRampAFMSetup();
				UpdateHardwareSettings();
				rtDirector.NuDMA.StartContinuous();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");

				rtDirector.NuDMA.DoEnableControls();
				UpdateToolbarState();
			}
		}

		/// <summary>
		/// Ignored until acquisition events are loaded; afterward the layout and the Chirp button
		/// follow the selected mode.
		/// </summary>
		private void m_cbNuDMAMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			try
			{
				AdjustLayout();
				UpdateToolbarState();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		#endregion

		#region TextBox Event Handlers

		/// <summary>
		/// Derives the minimum allowed contact time from the drive frequency and applies it,
		/// together with a fixed maximum of 100, as the contact-time text box range.
		/// </summary>
		private void ACDriveFrequency_ValueUpdated()
		{
			// Contact Time
			var ctf_hz = ACDriveFrequency;
			// Snaps the frequency to the nearest multiple of 50e6 / 16777216 (about 2.98 Hz):
			// 300000 Hz becomes 100663 steps, or about 299999.12 Hz.
			ctf_hz = (int)Math.Floor(0.5 + 16777216.0 * ctf_hz / 50e6) * 50e6 / 16777216.0;

			// The divider exponent starts at 9 and drops while base/frequency is below 50 and the
			// exponent is above 1. For about 299999 Hz the ratio at exponent 2 is about 41.7, so
			// the loop reaches exponent 1, with a base of 25e6 and a ratio of about 83.3.
			var ctdiv = 9;
			var ctbase_hz = 50e6 / (1 << ctdiv);
			while (ctdiv > 1 && ((ctbase_hz / ctf_hz) < 50))
				ctbase_hz = 50e6 / (1 << --ctdiv);

			// Continuing the example: cttopreg = round(1024 × 299999.12 / 25e6) = round(12.288) =
			// 12, and ctrem = round(12 × 83.33) = 1000. The loop lowers cttopreg only while ctrem
			// exceeds 1023, so here it does not run.
			var cttopreg = (int)Math.Floor(0.5 + 1024 * (ctf_hz / ctbase_hz));
			var ctrem = (int)Math.Floor(0.5 + cttopreg * (ctbase_hz / ctf_hz));
			while (ctrem > 1023)
				ctrem = (int)Math.Floor(0.5 + (--cttopreg * (ctbase_hz / ctf_hz)));

			// Continuing the example: ctmin = 1000 × 2 / 50e6 = 4e-5.
			var ctmin = (ctrem * (1 << ctdiv)) / 50e6;

			// Contact Time Limit
			var ctlim_max = 100.0;

			// Update UI
			m_tbContactTime.RangeMin = ctmin;
			m_tbContactTime.RangeMax = ctlim_max;
		}

		/// <summary>
		/// Edits made while acquisition events are unloaded stay in the text box and are sent later
		/// by UpdateHardwareSettings.
		/// </summary>
		private void m_tbHopHeight_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.HopHeight = m_tbHopHeight.Value;
		}

		/// <summary>
		/// The derived thermal field is recomputed on every change, even when unloaded, because it
		/// depends on the cycle rate; the cycle rate is sent to hardware only when loaded.
		/// </summary>
		private void m_tbCycleRate_ValueUpdated()
		{
			try
			{
				UpdateResolutionParameters();
				if (RTEventsLoaded)
				{
					rtDirector.NuDMA.CycleFrequency = m_tbCycleRate.Value;
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		private void m_tbDeltaDeflection_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.DeflectionTargetDelta = m_tbDeltaDeflection.Value;
		}

		/// <summary>
		/// Also limits the cycle rate to between 0.01 and 1 / (2e-3 + contact time). A contact time
		/// of 10 gives a maximum of about 0.09998, and 0 gives 500.
		/// </summary>
		private void m_tbContactTime_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			var ctime_ms = ContactTime;
			var hzmax = 0.01; // Hz
			var cmax = 1.0 / (2e-3 + ctime_ms);

			m_tbCycleRate.RangeMin = hzmax;
			m_tbCycleRate.RangeMax = cmax;
			rtDirector.NuDMA.ContactTime = ctime_ms;
		}

		private void m_tbContactResFreqWindow_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.DriveFrequencyWidth = m_tbContactResFreqWindow.Value;
		}

		/// <summary>
		/// Sends ValueHecto to hardware, while the registry stores Value.
		/// </summary>
		private void m_tbBandPassFilterForce_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.HSBandpassStrength = m_tbBandPassFilterForce.ValueHecto;
		}

		private void m_chkBandPassEn_CheckedChanged(object sender, EventArgs e)
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.HSBandpassEnable = m_chkBandPassEn.Checked;
		}

		private void m_tbContactResCaptureDelay_ValueUpdated()
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			rtDirector.NuDMA.HSCaptureDelay = m_tbContactResCaptureDelay.Value;
		}
		#endregion

		#region Contact Resonance Event Handlers
		/// <summary>
		/// Applied only while acquisition events are loaded; the DigitalGain setter forwards the
		/// new gain to NuDMA.HSGain.
		/// </summary>
		void m_ctrlContactResMeter_GainChanged(double gain)
		{
			if (!RTEventsLoaded)
			{
				return;
			}
			DigitalGain = gain;
		}
		#endregion

		#region Thermal Event Handlers
		/// <summary>
		/// Makes only the primary field editable. Both radio handlers do the same thing because
		/// toggling one button fires CheckedChanged on both.
		/// </summary>
		private void rbHeatingRate_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				var resoPrim = TAResolutionPrimacy;
				m_tbTA2HeatingRate.ReadOnly = (ResolutionPrimacy.HeatingRate != resoPrim);
				m_tbTA2PointResolution.ReadOnly = (ResolutionPrimacy.PointResolution != resoPrim);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		private void rbPointRes_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				var resoPrim = TAResolutionPrimacy;
				m_tbTA2HeatingRate.ReadOnly = (ResolutionPrimacy.HeatingRate != resoPrim);
				m_tbTA2PointResolution.ReadOnly = (ResolutionPrimacy.PointResolution != resoPrim);
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}

		/// <summary>
		/// Keeps the derived field in step with the edited primary value.
		/// </summary>
		private void m_tbTA2HeatingRate_ValueUpdated()
		{
			try
			{
				UpdateResolutionParameters();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}
		private void m_tbTA2PointResolution_ValueUpdated()
		{
			try
			{
				UpdateResolutionParameters();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "nuDMA Error");
			}
		}
		#endregion

		#region Settings Event Handlers
		/// <summary>
		/// Mirrors a trigger change from the settings dialog onto checkbox 0 or 1; other channels
		/// are ignored. The resulting CheckedChanged writes the state back once, and a CheckBox
		/// raises the event only when the value actually changes, so the exchange stops there.
		/// </summary>
		private void ControlPanelSettings_TriggeredAbortChanged(int ch, bool bEnabled)
		{
			switch (ch)
			{
				case 0:
					m_chkEnableTrigger1.Checked = bEnabled;
					break;
				case 1:
					m_chkEnableTrigger2.Checked = bEnabled;
					break;
			}
		}

		/// <summary>
		/// Forwards the first trigger checkbox state to the settings dialog.
		/// </summary>
		private void m_chkEnableTrigger1_CheckedChanged(object sender, EventArgs e)
		{
			ControlPanelSettings.SetTriggerEnabled(0, m_chkEnableTrigger1.Checked);
		}

		private void m_chkEnableTrigger2_CheckedChanged(object sender, EventArgs e)
		{
			ControlPanelSettings.SetTriggerEnabled(1, m_chkEnableTrigger2.Checked);
		}
		#endregion

		#region Country Singles
		/// <summary>
		/// Writes the derived value into whichever field is read-only. With heating rate 0.2 and
		/// cycle rate 2, the point-resolution field becomes 0.1.
		/// </summary>
		private void UpdateResolutionParameters()
		{
			switch (TAResolutionPrimacy)
			{
				case ResolutionPrimacy.HeatingRate:
					m_tbTA2PointResolution.Value = TAPointResolution;
					break;
				case ResolutionPrimacy.PointResolution:
					m_tbTA2HeatingRate.Value = TAHeatingRate;
					break;
				default:
					throw new ArgumentOutOfRangeException("Resolution Primacy");
			}
		}
		/// <summary>
		/// Formats a value with the given metric and prefix using DataValue's friendly string.
		/// </summary>
		protected string FormatString(double value, Lorvovia.Metric.Metric metric, Prefix prefix)
		{
			var metric_value = new DataValue()
			{
				Metric = metric,
				Prefix = prefix,
				Value = value
			};
			return metric_value.FriendlyString;
		}
		#endregion

		#region Calibration and Configuration
		/// <summary>
		/// Looks up the "height" channel case-insensitively; when it is absent, the previous scale,
		/// offset and units remain.
		/// </summary>
		private void UpdateHeightChannel()
		{
			var height_channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(
				"height", System.StringComparison.InvariantCultureIgnoreCase);

			if (height_channel != null)
			{
				m_zSens = height_channel.Scale;
				m_zSensOffset = height_channel.Offset;
				m_z.Metric = height_channel.Metric;
				m_z.Prefix = height_channel.Prefix;
			}
		}

		/// <summary>
		/// Pushes every panel setting to rtDirector.NuDMA at once. It runs before each ramp,
		/// continuous run and chirp, and when acquisition events load. Reading Mode may select the
		/// first combo entry when nothing is selected.
		/// </summary>
		private void UpdateHardwareSettings()
		{
			ControlPanelSettings.UpdateControllerSettings();

			rtDirector.NuDMA.Mode = Mode;
			rtDirector.NuDMA.HopHeight = m_tbHopHeight.Value;
			rtDirector.NuDMA.CycleFrequency = m_tbCycleRate.Value;
			rtDirector.NuDMA.DeflectionTargetDelta = m_tbDeltaDeflection.Value;
			rtDirector.NuDMA.DriveFrequency = ACDriveFrequency;
			rtDirector.NuDMA.DriveFrequencyWidth = m_tbContactResFreqWindow.Value;
			rtDirector.NuDMA.DriveAmplitude = ACDriveAmplitude;
			rtDirector.NuDMA.ContactTime = ContactTime;
			rtDirector.NuDMA.HSCaptureDelay = m_tbContactResCaptureDelay.Value;
			rtDirector.NuDMA.HSBandpassEnable = m_chkBandPassEn.Checked;
			rtDirector.NuDMA.HSBandpassStrength = m_tbBandPassFilterForce.ValueHecto;
			rtDirector.NuDMA.HSGain = DigitalGain;
			rtDirector.NuDMA.TAFeedbackMode = ControlPanelSettings.ThermalFeedbackMode;
			rtDirector.NuDMA.TAFeedbackIGain = ControlPanelSettings.ThermalIGain;
			rtDirector.NuDMA.TAFeedbackPGain = ControlPanelSettings.ThermalPGain;
			ControlPanelSettings.UpdateTriggers(m_chkEnableTrigger1.Checked, m_chkEnableTrigger2.Checked);
		}
		#endregion

		#region Functional Helpers
		private void UpdateChannelOptions()
		{
		}
		#endregion

		#region Calibration and Configuration - Part 2
		/// <summary>
		/// The height is converted to base units, subtracted from the offset and divided by the
		/// scale. With scale 2, offset 0 and height 4, the result is -2 V.
		/// </summary>
		private double HeightToZPiezoVoltage(double height)
		{
			// Invert applied since 'height' is stated the opposite as how we use 'ZSensor'
			return (m_zSensOffset - DataValue.Convert(height, m_z.Prefix, Prefix.None)) / m_zSens;
		}

		/// <summary>
		/// Inverse of HeightToZPiezoVoltage: -(-2) × 2 + 0 = 4 in the same example, converted back
		/// to the channel's prefix.
		/// </summary>
		private double ZPiezoVoltageToHeight(double voltage)
		{
			// Invert applied since 'height' is stated the opposite as how we use 'ZSensor'
			return DataValue.Convert(-1.0 * voltage * m_zSens + m_zSensOffset,
				Prefix.None, m_z.Prefix);
		}

		/// <summary>
		/// Copies the raw text box values, not the derived properties, so both rate fields are
		/// stored as currently displayed.
		/// </summary>
		private void ModeSaveState(NuDMACalibrationSaveState state)
		{
			state.TAStart = m_tbTA2Start.Value;
			state.TAEnd = m_tbTA2End.Value;
			state.TAHeatingRate = m_tbTA2HeatingRate.Value;
			state.TAPointResolution = m_tbTA2PointResolution.Value;
		}

		/// <summary>
		/// Assigns through the rate properties, so only the currently primary rate field is written
		/// back and the other assignment is dropped.
		/// </summary>
		private void ModeRestoreState(NuDMACalibrationSaveState state)
		{
			m_tbTA2Start.Value = state.TAStart;
			m_tbTA2End.Value = state.TAEnd;
			TAHeatingRate = state.TAHeatingRate;
			TAPointResolution = state.TAPointResolution;
		}
		#endregion

		#region Toolbar/Layout/Button/State Helper methods
		/// <summary>
		/// In continuous mode the group boxes stay enabled so parameters can still be edited while
		/// the run continues.
		/// </summary>
		private void DisableControls()
		{
			// Do not disable if we are a continuous ramp or Contact resonance-oripented experiment...
			if (!IsContinuousMode)
			{
				m_gbContactResonance.Enabled = false;
				m_gbThermal.Enabled = false;
				m_gbForceControl.Enabled = false;
				ControlPanelSettings.Hide();
			}
		}

		/// <summary>
		/// Clears both run flags before refreshing the toolbar so the buttons show the idle state.
		/// </summary>
		private void EnableControls()
		{
			IsContinuousMode = false;
			IsRamping = false;

			UpdateToolbarState();

			m_gbContactResonance.Enabled = true;
			m_gbThermal.Enabled = true;
			m_gbForceControl.Enabled = true;
		}

		/// <summary>
		/// While ramping, only Abort is enabled. In continuous mode, Settings and the mode combo
		/// stay usable and Abort is enabled. When idle, an AFM scan disables only Ramp and Array.
		/// Chirp is shown only for contact resonance.
		/// </summary>
		private void UpdateToolbarState()
		{
			var rampEnabled = this.IsRamping;
			var afmScanning = rtDirector.AFM.IsScanning;
			var afmEngaged = rtDirector.AFM.IsEngaged;
			var contMode = this.IsContinuousMode;

			m_toolStripButtonRamp.Enabled = !rampEnabled && !afmScanning && !contMode;
			m_toolStripButtonAbort.Enabled = (rampEnabled || contMode);
			m_toolStripButtonArray.Enabled = m_toolStripButtonRamp.Enabled;
			m_toolStripButtonSettings.Enabled = !rampEnabled;
			m_cbNuDMAMode.Enabled = !rampEnabled;

			m_toolStripButtonChirp.Visible = (Mode == Mode.ContactResonance);
			m_sepChirp.Visible = (Mode == Mode.ContactResonance);
			m_toolStripButtonChirp.Enabled = !rampEnabled && !contMode;
			buttonContinuous.Enabled = !rampEnabled && !contMode;
		}

		/// <summary>
		/// adjust the layout of groupbox elements based upon application mode
		/// </summary>
		private void AdjustLayout()
		{
			// Layout is suspended so the visibility and row-style changes apply as a single pass.
			SuspendLayout();

			m_gbContactResonance.Visible = (Mode == AnalysisStudio.NuDMA.Mode.ContactResonance);
			m_ctrlContactResMeter.Visible = (Mode == AnalysisStudio.NuDMA.Mode.ContactResonance);

			// always visible, we now use a resizable and collapsible groupbox
			m_gbScope.Visible = true;

			//Adjust heights based on visibility.
			this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width,
				m_gbContactResonance.Visible ? 265 : 188);

			//Adjust the layout sizing mode depending on visibility.
			if (m_gbContactResonance.Visible)
			{
				// With contact resonance shown, the scope is collapsible and resizable at 141
				// pixels, and both table rows size to their content.
				m_gbScope.Expand();
				m_gbScope.Height = 141;
				m_gbScope.CanCollapse = true;
				m_gbScope.CanResize = true;
				tableLayoutPanel2.RowStyles[0].SizeType = SizeType.AutoSize;
				tableLayoutPanel3.RowStyles[0].SizeType = SizeType.AutoSize;
				tableLayoutPanel2.RowStyles[1].SizeType = SizeType.AutoSize;
				tableLayoutPanel3.RowStyles[1].SizeType = SizeType.AutoSize;
			}
			else
			{
				// Keep the scope expanded when content is hidden...
				m_gbScope.Expand();
				// Otherwise the scope cannot collapse or resize, row 0 takes the full height and
				// row 1 shrinks to zero.
				m_gbScope.CanCollapse = false;
				m_gbScope.CanResize = false;
				tableLayoutPanel2.RowStyles[0].SizeType = SizeType.Percent;
				tableLayoutPanel2.RowStyles[0].Height = 100.0f;
				tableLayoutPanel3.RowStyles[0].SizeType = SizeType.Percent;
				tableLayoutPanel3.RowStyles[0].Height = 100.0f;
				tableLayoutPanel2.RowStyles[1].SizeType = SizeType.Absolute;
				tableLayoutPanel2.RowStyles[1].Height = 0.0f;
				tableLayoutPanel3.RowStyles[1].SizeType = SizeType.Absolute;
				tableLayoutPanel3.RowStyles[1].Height = 0.0f;
			}

			ResumeLayout();
		}
		#endregion

		#region IRegistryPersistence Members

		/// <summary>
		/// serialize the panel state to the registry
		/// </summary>
		public void RegistrySaveState()
		{
			try
			{
				// Captures the current thermal values into the active state's cache before
				// ClearCalibration converts them, so both caches are current when written.
				if (calibrationLoaded)
					ModeSaveState(cacheCalibratedState);
				else
					ModeSaveState(cacheUncalibratedState);

				// Leaves the panel in the uncalibrated state with calibrationLoaded false after
				// saving.
				ClearCalibration();

				// save control panel settings
				using (var regKeyPanel = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA"))
				{
					// The mode is stored by its combo index, so it depends on the order of
					// NuDMAModeList.Items.
					Program.RegSet(regKeyPanel, "Mode", m_cbNuDMAMode.SelectedIndex);

					Program.RegSet(regKeyPanel, "TAResolutionPrimacy", (int)TAResolutionPrimacy);
					Program.RegSet(regKeyPanel, "CycleRate", m_tbCycleRate.Value);
					Program.RegSet(regKeyPanel, "DeflectionSetpoint", m_tbDeltaDeflection.Value);
					Program.RegSet(regKeyPanel, "HopHeight", m_tbHopHeight.Value);
					Program.RegSet(regKeyPanel, "ContactTime", m_tbContactTime.Value);

					Program.RegSet(regKeyPanel, "Trigger1Enable", m_chkEnableTrigger1.Checked);
					Program.RegSet(regKeyPanel, "Trigger2Enable", m_chkEnableTrigger2.Checked);

					Program.RegSet(regKeyPanel, "ContactResFreqWindow", m_tbContactResFreqWindow.Value);
					Program.RegSet(regKeyPanel, "ContactResBandPassEnable", m_chkBandPassEn.Checked);
					Program.RegSet(regKeyPanel, "ContactResBandPassStrength", m_tbBandPassFilterForce.Value);
					Program.RegSet(regKeyPanel, "ContactResCaptureDelay", m_tbContactResCaptureDelay.Value);
				}

				// calibration info...
				using (var calKeyUncal = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA\Uncalibrated"))
				{
					Program.RegSet(calKeyUncal, "TAStart", cacheUncalibratedState.TAStart);
					Program.RegSet(calKeyUncal, "TAEnd", cacheUncalibratedState.TAEnd);
					Program.RegSet(calKeyUncal, "TAHeatingRate", cacheUncalibratedState.TAHeatingRate);
					Program.RegSet(calKeyUncal, "TAPointResolution", cacheUncalibratedState.TAPointResolution);
				}
				// calibrated values...
				using (var calKeyCal = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA\Calibrated"))
				{
					Program.RegSet(calKeyCal, "TAStart", cacheCalibratedState.TAStart);
					Program.RegSet(calKeyCal, "TAEnd", cacheCalibratedState.TAEnd);
					Program.RegSet(calKeyCal, "TAHeatingRate", cacheCalibratedState.TAHeatingRate);
					Program.RegSet(calKeyCal, "TAPointResolution", cacheCalibratedState.TAPointResolution);
				}

				ControlPanelSettings.RegistrySaveState();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(
					new Exception("Error saving nuDMA parameters.", ex), "nuDMA Error");
			}
		}

		/// <summary>
		/// deserialize the panel state from the registry
		/// </summary>
		public void RegistryRestoreState()
		{
			try
			{
				// CreateSubKey opens or creates the key; missing values fall back to defaults,
				// which for several fields are the current text box values.
				using (var regKeyPanel = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA"))
				{
					Program.RegGetCB(m_cbNuDMAMode, regKeyPanel, "Mode", 0);

					// An integer outside the enum makes the setter throw; the catch below then
					// shows an error and skips the remaining reads.
					TAResolutionPrimacy = (ResolutionPrimacy)Program.RegGetInt(regKeyPanel, "TAResolutionPrimacy", 0);
					m_tbCycleRate.Value = Program.RegGetDouble(regKeyPanel, "CycleRate", m_tbCycleRate.Value);
					m_tbDeltaDeflection.Value = Program.RegGetDouble(regKeyPanel, "DeflectionSetpoint", m_tbDeltaDeflection.Value);
					m_tbHopHeight.Value = Program.RegGetDouble(regKeyPanel, "HopHeight", m_tbHopHeight.Value);
					m_tbContactTime.Value = Program.RegGetDouble(regKeyPanel, "ContactTime", 10.0);

					m_chkEnableTrigger1.Checked = Program.RegGetBool(regKeyPanel, "Trigger1Enable", false);
					m_chkEnableTrigger2.Checked = Program.RegGetBool(regKeyPanel, "Trigger2Enable", false);

					m_tbContactResFreqWindow.Value = Program.RegGetDouble(regKeyPanel, "ContactResFreqWindow", 20e3);
					m_chkBandPassEn.Checked = Program.RegGetBool(regKeyPanel, "ContactResBandPassEnable", false);
					m_tbBandPassFilterForce.Value = Program.RegGetDouble(regKeyPanel, "ContactResBandPassStrength", 50.0);
					m_tbContactResCaptureDelay.Value = Program.RegGetDouble(regKeyPanel, "ContactResCaptureDelay", 0.0);
				}

				using (var calKeyUncal = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA\Uncalibrated"))
				{
					cacheUncalibratedState.TAStart = Program.RegGetDouble(calKeyUncal, "TAStart", 0.0);
					cacheUncalibratedState.TAEnd = Program.RegGetDouble(calKeyUncal, "TAEnd", 10.0);
					cacheUncalibratedState.TAHeatingRate = Program.RegGetDouble(calKeyUncal, "TAHeatingRate", 0.1);
					cacheUncalibratedState.TAPointResolution = Program.RegGetDouble(calKeyUncal, "TAPointResolution", 0.1);
				}

				using (var calKeyCal = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\NuDMA\Calibrated"))
				{
					cacheCalibratedState.TAStart = Program.RegGetDouble(calKeyCal, "TAStart", 0.0);
					cacheCalibratedState.TAEnd = Program.RegGetDouble(calKeyCal, "TAEnd", 100.0);
					cacheCalibratedState.TAHeatingRate = Program.RegGetDouble(calKeyCal, "TAHeatingRate", 0.1);
					cacheCalibratedState.TAPointResolution = Program.RegGetDouble(calKeyCal, "TAPointResolution", 0.1);
				}
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(
					new Exception("Error retrieving saved nuDMA parameters.", ex), "nuDMA Error");
			}

			// Runs even if reading failed and always applies the uncalibrated cache, whatever
			// calibrationLoaded says.
			ModeRestoreState(cacheUncalibratedState);

			ControlPanelSettings.RegistryRestoreState();
		}
		#endregion

		#region Main nuDMA settings and Ramping

		/// <summary>
		/// Sets the cancel flag that RampStart checks right after raising PreRamp.
		/// </summary>
		public void PreRampCancel()
		{
			cxEvent.Set();
		}

		/// <summary>
		/// The order matters: reset the flag, let PreRamp listeners cancel, then set the flags and
		/// toolbar, take Z feedback offline, push the settings and start.
		/// </summary>
		public void RampStart()
		{
			cxEvent.Reset();
			if (PreRamp != null)
			{
				PreRamp();
			}
			// WaitOne(0) returns immediately and is true only if PreRampCancel or RampAbort ran
			// after the Reset above.
			if (cxEvent.WaitOne(0))
			{
				IsRamping = false;
				return;
			}

			IsContinuousMode = false;
			IsRamping = true;

			m_toolStripButtonAbort.Enabled = true;
			m_toolStripButtonRamp.Enabled = false;
			buttonContinuous.Enabled = false;
			m_toolStripButtonChirp.Enabled = false;

			DoRampAFMSetup();
			UpdateHardwareSettings();
			DoRamp();
		}

		/// <summary>
		/// Sets the cancel flag and aborts the hardware run.
		/// </summary>
		public void RampAbort()
		{
			cxEvent.Set();
			rtDirector.NuDMA.Abort();
		}

		/// <summary>
		/// Only with a Z piezo: saves the feedback configuration, enables Z feedback and waits up
		/// to 5 s for it to settle, then turns feedback and its controls off so the run holds Z
		/// fixed. The completion handlers turn them back on.
		/// </summary>
		private void DoRampAFMSetup()
		{
			if (rtDirector.NanoTA.Hardware.HasZPiezo)
			{
				rtDirector.AFM.SaveFeedbackConfig();
				rtDirector.AFM.DoEnableZFeedback();
				rtDirector.AFM.WaitFeedbackStable(TimeSpan.FromSeconds(5), null);
				rtDirector.AFM.DoDisableZFeedback();
				rtDirector.AFM.DoDisableZFeedbackControls();
				rtDirector.AFM.DoUpdateZFeedback();
			}
		}

		/// <summary>
		/// Resolution is passed as a point count, not a step size. The run is a single
		/// unidirectional iteration stamped with local time.
		/// </summary>
		private void DoRamp()
		{
			try
			{
				var ps = new NuDMAParameters();

				ps.Units = m_tbTA2Start.Units.String;

				ps.Start = m_tbTA2Start.Value;
				ps.End = m_tbTA2End.Value;
				ps.HighPower4X = ControlPanelSettings.HighPower;
				ps.Resolution = PointsPerTARamp;
				ps.PreRamps = ControlPanelSettings.NumPreCurves;
				ps.AcqChannels = ControlPanelSettings.AcqChannels;
				ps.IsBiDirectional = false;
				ps.NumIterations = 1;
				ps.TimeStamp = DateTime.Now;
				ps.TriggerEnabled = m_chkEnableTrigger1.Checked;
				ps.TriggerInput = ControlPanelSettings.Trigger1Input;
				ps.TriggerAverageTime = ControlPanelSettings.Trigger1AverageTime;
				ps.TriggerMinimum = ControlPanelSettings.Trigger1Minimum;
				ps.TriggerPeakDelta = ControlPanelSettings.Trigger1PeakDelta;
				ps.Trigger2Enabled = m_chkEnableTrigger2.Checked;
				ps.Trigger2Input = ControlPanelSettings.Trigger2Input;
				ps.Trigger2AverageTime = ControlPanelSettings.Trigger2AverageTime;
				ps.Trigger2Minimum = ControlPanelSettings.Trigger2Minimum;
				ps.Trigger2PeakDelta = ControlPanelSettings.Trigger2PeakDelta;

				rtDirector.NuDMA.Start(ps);
			}
			catch (Exception ex)
			{
				// On failure the panel attempts an abort, ignoring any error from it, reports the
				// cause and returns controls to the idle state; a failure during that reset gets
				// its own dialog.
				IsRamping = false;

				// If part of the Ramp fails, try to abort as soon as possible, and stale view of the Device Error window, so need to catch it.
				try { RampAbort(); } catch { }
				Program.ShowErrorMessage(
					new Exception("Unable to perform ramp, please check configuration.", ex), "nuDMA Ramp Error");

				// If error is raising the in a middle, or it's raised here, need to reset to the start state.
				try
				{
					rtDirector.NuDMA.DoEnableControls();
					UpdateToolbarState();
				}
				catch (Exception iex)
				{
					Program.ShowErrorMessage(iex, "Serious nuDMA Error");
				}
			}
			finally
			{
				// Runs on both paths, so on failure the toolbar is refreshed twice.
				try
				{
					UpdateToolbarState();
				}
				catch (Exception rsex)
				{
					Program.ShowErrorMessage(rsex, "nuDMA Control Panel Error");
				}
			}
		}
#endregion

		#region Calibration
		/// <summary>
		/// Saves the current values into the active cache, converts each thermal field to Celsius
		/// through the fit, with ranges from the fit's limits, then restores the calibrated cache
		/// and sets the flag.
		/// </summary>
		public void LoadCalibration()
		{
			if (!calibrationLoaded)
				ModeSaveState(cacheUncalibratedState);
			else
				ModeSaveState(cacheCalibratedState);

			// The upper voltage limit is 40 with HighPower4X and 10 otherwise; it is passed to
			// GetFitMaximum.
			var tahigh = rtDirector.NanoTA.HighPower4X ? 40 : 10;
			// The value is read before the field's metric and range change.
			var buffer = m_tbTA2Start.Value;

			m_tbTA2Start.DataValue.Metric = Lorvovia.Metric.Metric.Celsius;
			m_tbTA2Start.RangeMin = rtDirector.ThermalCal.GetFitMinimum();
			m_tbTA2Start.RangeMax = rtDirector.ThermalCal.GetFitMaximum(tahigh);
			m_tbTA2Start.Value = rtDirector.ThermalCal.GetFitValue(buffer);

			buffer = m_tbTA2End.Value;
			m_tbTA2End.DataValue.Metric = Lorvovia.Metric.Metric.Celsius;
			m_tbTA2End.RangeMin = rtDirector.ThermalCal.GetFitMinimum();
			m_tbTA2End.RangeMax = rtDirector.ThermalCal.GetFitMaximum(tahigh);
			m_tbTA2End.Value = rtDirector.ThermalCal.GetFitValue(buffer);

			buffer = m_tbTA2HeatingRate.Value;
			m_tbTA2HeatingRate.DataValue.Metric = Lorvovia.Metric.Metric.Celsius;
			m_tbTA2HeatingRate.RangeMin = 0.0;
			m_tbTA2HeatingRate.RangeMax = Double.PositiveInfinity;
			TAHeatingRate = rtDirector.ThermalCal.GetFitValue(buffer);

			buffer = m_tbTA2PointResolution.Value;
			m_tbTA2PointResolution.DataValue.Metric = Lorvovia.Metric.Metric.Celsius;
			m_tbTA2PointResolution.RangeMin = 0.0;
			m_tbTA2PointResolution.RangeMax = Double.PositiveInfinity;
			TAPointResolution = rtDirector.ThermalCal.GetFitValue(buffer);

			UpdateResolutionParameters();
			ControlPanelSettings.LoadCalibration();
			// Overwrites start, end and the primary rate field with the values last saved in the
			// calibrated state.
			ModeRestoreState(cacheCalibratedState);
			calibrationLoaded = true;
		}

		/// <summary>
		/// Mirror of LoadCalibration in volts with a range of 0 to the high limit.
		/// calibrationLoaded is cleared in the finally block, even if a conversion throws.
		/// </summary>
		public void ClearCalibration()
		{
			try
			{
				if (calibrationLoaded)
					ModeSaveState(cacheCalibratedState);
				else
					ModeSaveState(cacheUncalibratedState);

				var tahigh = rtDirector.NanoTA.HighPower4X ? 40 : 10;

				m_tbTA2Start.DataValue.Metric = Lorvovia.Metric.Metric.Volt;
				m_tbTA2Start.RangeMin = 0.0;
				m_tbTA2Start.RangeMax = tahigh;
				m_tbTA2Start.Value = rtDirector.ThermalCal.GetInverseFitValue(m_tbTA2Start.Value);

				m_tbTA2End.DataValue.Metric = Lorvovia.Metric.Metric.Volt;
				m_tbTA2End.RangeMin = 0.0;
				m_tbTA2End.RangeMax = tahigh;
				m_tbTA2End.Value = rtDirector.ThermalCal.GetInverseFitValue(m_tbTA2End.Value);

				m_tbTA2HeatingRate.DataValue.Metric = Lorvovia.Metric.Metric.Volt;
				m_tbTA2HeatingRate.RangeMin = 0.0;
				m_tbTA2HeatingRate.RangeMax = Double.PositiveInfinity;
				TAHeatingRate = rtDirector.ThermalCal.GetFitValue(m_tbTA2HeatingRate.Value);

				m_tbTA2PointResolution.DataValue.Metric = Lorvovia.Metric.Metric.Volt;
				m_tbTA2PointResolution.RangeMin = 0.0;
				m_tbTA2PointResolution.RangeMax = Double.PositiveInfinity;
				TAPointResolution = rtDirector.ThermalCal.GetFitValue(m_tbTA2PointResolution.Value);

				UpdateResolutionParameters();
				ControlPanelSettings.ClearCalibration();
				ModeRestoreState(cacheUncalibratedState);
			}
			finally
			{
				calibrationLoaded = false;
			}
		}
#endregion

		#region Sweep interface
		/// <summary>
		/// Copies the displayed texts plus formatted drive values: the frequency in kHz and the
		/// amplitude times 100 as a percentage (0.25 becomes 25 %). The start and end frequencies
		/// are "*" outside contact resonance.
		/// </summary>
		public void CaptureSettings(ref Sweep.AXDNuDMASettings settings)
		{
			Mode mode = Mode;
			settings.mode = m_cbNuDMAMode.Text;
			settings.hop_height = m_tbHopHeight.Text;
			settings.cycle_rate = m_tbCycleRate.Text;
			settings.defl_sp = m_tbDeltaDeflection.Text;
			settings.contact_time = m_tbContactTime.Text;
			settings.ac_drive_freq = FormatString(ACDriveFrequency, Lorvovia.Metric.Metric.Hertz, Prefix.Kilo);
			settings.ac_drive_amp = FormatString(ACDriveAmplitude * 100.0, Lorvovia.Metric.Metric.Percent, Prefix.None);

			settings.cr_start_freq = (mode == Mode.ContactResonance) ?
				FormatString(ContactResStartFrequency, Lorvovia.Metric.Metric.Hertz, Prefix.Kilo) : "*";
			settings.cr_end_freq = (mode == Mode.ContactResonance) ?
				FormatString(ContactResEndFrequency, Lorvovia.Metric.Metric.Hertz, Prefix.Kilo) : "*";

			ControlPanelSettings.CaptureSettings(ref settings);
		}
#endregion

		#region INuDMATraceConsumer Members

		void INuDMATraceConsumer.DataBegin()
		{
		}

		/// <summary>
		/// Queued to the UI thread without waiting. The x step is the span divided by (points − 1):
		/// 101 points from 0 to 50 give 0.5, and one point or none gives 0.
		/// </summary>
		void INuDMATraceConsumer.ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data, double lineStart, double lineEnd)
		{
			// Invoke on form
			BeginInvoke
			(
				(Action<uint, DataChannel, double[], double, double>)
				((_lineNumber, _acqChannel, _data, _lineStart, _lineEnd) =>
				{
					var d = (data.Length <= 1) ? 0 : ((_lineEnd - _lineStart) / (data.Length - 1));
					tracePlot.PlotY(_data, 0, _data.Length, _lineStart, d);
					tracePlot.Visible = true;
				})
				,
				lineNumber, acqChannel, data, lineStart, lineEnd
			);
		}

		/// <summary>
		/// The flag is cleared on the calling thread at once, and the UI restore is queued. Unlike
		/// NuDMA_ScanComplete, Z feedback is restored here whenever the tip is engaged, without
		/// checking for a Z piezo.
		/// </summary>
		void INuDMATraceConsumer.DataComplete()
		{
			IsContinuousMode = false;

			// invoke on form thread...
			BeginInvoke(new Action
			(
				() =>
				{
					rtDirector.NuDMA.DoEnableControls();
					UpdateToolbarState();

                    rtDirector.AFM.DoUpdateAFMMode();

					if (rtDirector.AFM.IsEngaged)
					{
						if (m_chkRestoreFeedbackOnStop.Checked)
						{
							rtDirector.AFM.DoEnableZFeedback();
						}

						rtDirector.AFM.DoEnableZFeedbackControls();
					}
					rtDirector.AFM.DoUpdateZFeedback();
				}
			));
		}
		#endregion

		#region INuDMAHSCaptureConsumer Members

		void INuDMAHSCaptureConsumer.DataBegin()
		{
		}

		/// <summary>
		/// The integer channel is cast directly to the meter's channel enum before plotting on the
		/// UI thread.
		/// </summary>
		void INuDMAHSCaptureConsumer.ReceiveData(uint lineNumber, int acqChannel, double[] data)
		{
			// Invoke on form
			BeginInvoke(new Action<uint, int, double[]>
				((_lineNumber, _acqChannel, _data) =>
				{
					m_ctrlContactResMeter.PlotMeterData(
						(Controls.ControlDualPlotMeter.MeterChannel)_acqChannel, _data);
				}),
				lineNumber,
				acqChannel,
				data
			);
		}

		/// <summary>
		/// Same queued restore as the trace DataComplete, for high-speed captures.
		/// </summary>
		void INuDMAHSCaptureConsumer.DataComplete()
		{
			IsContinuousMode = false;

			BeginInvoke(new Action(() =>
				{
					rtDirector.NuDMA.DoEnableControls();
					UpdateToolbarState();

                    rtDirector.AFM.DoUpdateAFMMode();

					if (rtDirector.AFM.IsEngaged)
					{
						if (m_chkRestoreFeedbackOnStop.Checked)
						{
							rtDirector.AFM.DoEnableZFeedback();
						}

						rtDirector.AFM.DoEnableZFeedbackControls();
					}
					rtDirector.AFM.DoUpdateZFeedback();
				}));
		}
#endregion

		#region INuDMASweepConsumer Members

		void INuDMASweepConsumer.DataBegin(NuDMAParameters nuDMAParameters)
		{
		}

		void INuDMASweepConsumer.ReceiveData(uint lineNumber, DataChannel acqChannel, double[] data)
		{
		}

		/// <summary>
		/// Runs on the calling thread: withdraws the piezo, waits 100 ms, then sets the "Vheat"
		/// signal to 0.
		/// </summary>
		void INuDMASweepConsumer.DataComplete()
		{
			rtDirector.AFM.WithdrawPiezo();
			Thread.Sleep(100);
			rtDirector.NanoTA.HardwareInterface.SetDataSignal("Vheat", 0.0f);
		}

		#endregion

		#region IArrayController interface
		/// <summary>
		/// The IArrayController members forward directly to rtDirector.NuDMA, so UtilityArray,
		/// given this panel, drives the NuDMA object.
		/// </summary>
		void IArrayController.DoEnableControls()
		{
			rtDirector.NuDMA.DoEnableControls();
		}

		bool IArrayController.ArrayMode
		{
			get
			{
				return rtDirector.NuDMA.ArrayMode;
			}
			set
			{
				rtDirector.NuDMA.ArrayMode = value;
			}
		}

		bool IArrayController.MapMode
		{
			get
			{
				return rtDirector.NuDMA.MapMode;
			}
			set
			{
				rtDirector.NuDMA.MapMode = value;
			}
		}

		int IArrayController.CurrentMapVertex
		{
			get
			{
				return rtDirector.NuDMA.CurrentMapVertex;
			}
			set
			{
				rtDirector.NuDMA.CurrentMapVertex = value;
			}
		}

		void IArrayController.ArrayCompleteNotify()
		{
			rtDirector.NuDMA.ArrayCompleteNotify();
		}

		void IArrayController.ScanStartRequestNotify()
		{
			rtDirector.NuDMA.ScanStartRequestNotify();
		}

		void IArrayController.AbortRequestNotify()
		{
			rtDirector.NuDMA.AbortRequestNotify();
		}

		void IArrayController.UpdateMapParametersNotify(MapParameters mapParams)
		{
			rtDirector.NuDMA.UpdateMapParametersNotify(mapParams);
		}

		/// <summary>
		/// Add and remove attach the caller's handler directly to NuDMA's event, separately from
		/// the panel's own NuDMA_ArrayComplete.
		/// </summary>
		event ArrayCompleteHandler IArrayController.ArrayComplete
		{
			add
			{
				rtDirector.NuDMA.ArrayComplete += value;
			}
			remove
			{
				rtDirector.NuDMA.ArrayComplete -= value;
			}
		}

		event ArrayNextScanRequestHandler IArrayController.ArrayNextScanRequest
		{
			add
			{
				rtDirector.NuDMA.ArrayNextScanRequest += value;
			}
			remove
			{
				rtDirector.NuDMA.ArrayNextScanRequest -= value;
			}
		}

		event ScanCompleteHandler IArrayController.ScanComplete
		{
			add
			{
				rtDirector.NuDMA.ScanComplete += value;
			}
			remove
			{
				rtDirector.NuDMA.ScanComplete -= value;
			}
		}

		event AbortRequestHandler IArrayController.AbortRequest
		{
			add
			{
				rtDirector.NuDMA.AbortRequest += value;
			}
			remove
			{
				rtDirector.NuDMA.AbortRequest -= value;
			}
		}

		event EnableControlsHandler IArrayController.EnableControls
		{
			add
			{
				rtDirector.NuDMA.EnableControls += value;
			}
			remove
			{
				rtDirector.NuDMA.EnableControls -= value;
			}
		}

		event DisableControlsHandler IArrayController.DisableControls
		{
			add
			{
				rtDirector.NuDMA.DisableControls += value;
			}
			remove
			{
				rtDirector.NuDMA.DisableControls -= value;
			}
		}

        #endregion
    }
}
