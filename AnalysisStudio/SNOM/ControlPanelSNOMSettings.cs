/*
 * Provides the s-SNOM settings window that other code reads for channel selections, per-scale
 * interferogram stage parameters, hop-detection (reacquire) options, spectral step and ZPD
 * settings. LoadRTDirector stores the director and fills the channel combo boxes, then
 * LoadRTEvents subscribes to config, director, SNOM and NanoIR events. When hardware initializes,
 * one ControlInterferogramParams panel is built per supported reference-mirror motor scale and
 * placed in the interferogram group, either alone or in tabs. Several public properties combine
 * checkbox state with broadband-spectra readiness, so callers get effective values rather than raw
 * control states. State is restored from and saved to the registry and the SNOM config file, and
 * cross-thread reads and layout updates are marshalled to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using AnalysisStudio.Actuators;
using Lorvovia.Utilities;
using Microsoft.Win32;

namespace AnalysisStudio.SNOM {

	public partial class ControlPanelSNOMSettings : Form, IRealtimeComponent, IRegistryPersistence {

		/// <summary>
		/// Raised from the checkbox handler with the effective AutoRefAcquireEnabled value, which
		/// can differ from the checkbox itself.
		/// </summary>
		public event Action<bool> AutoRefAcquireEnabledChanged;
		/// <summary>
		/// Raised after any of the four interferogram combo boxes changes, carrying the filtered,
		/// de-duplicated channel list.
		/// </summary>
		public event Action<IEnumerable<DataChannel>> InterferogramChannelsChanged;
        /// <summary>
        /// Raised when the data rate edit changes without position sync, or when the distance-sync
        /// edit changes with position sync.
        /// </summary>
        public event Action DataRateChanged;
		public event EventHandler<EventArgs> ZPDSearchRequested;
		public event EventHandler<EventArgs> AbortRequested;

		#region private variables
		/// <summary>
		/// Toggled by the advanced-options link and persisted under the "showAdvanced" registry
		/// value.
		/// </summary>
		private bool showAdvanced;
		private DirectorOfRealtimeManagement rtDirector = null;

		/// <summary>
		/// While true, data-rate and distance-sync edits do not raise DataRateChanged.
		/// </summary>
		private bool suspendUpdate = false;
		/// <summary>
		/// Stays true until the first Paint; while true, changes to the keep-raw-data checkbox are
		/// not written to the config, so restoring state does not write it back.
		/// </summary>
		private bool m_isLoading = true;

		private System.ComponentModel.IContainer components;
		private Button buttonClose;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanelWindowControls;
		private GroupBox gbAdvancedOptions;
		private TableLayoutPanel tableLayoutPanel4;
		private LinkLabel lnkShowAdvancedOptions;
		private GroupBox gbMeter;
		private TableLayoutPanel tableLayoutPanel3;
		private Label label2;
		private Label label3;
		private ComboBox cbSignalChannel;
		private GroupBox gbInterferogram;
		private Label label8;
		private DataTextBox tbSignalMeterRange;
		private CheckBox chkSweepBothWays;
		private GroupBox gbSignal;
		private TableLayoutPanel tableLayoutPanel5;
		private Label label1;
		private ComboBox cbInterferogramChannel1;
		private Label label10;
		private Label label11;
		private Label label12;
		private ComboBox cbInterferogramChannel2;
		private ComboBox cbInterferogramChannel3;
		private ComboBox cbInterferogramChannel4;
		private CheckBox chkAutoRefAcquire;
		private CheckBox chkShowRawSpectra;
		private CheckBox chkEnableInterferogramReacquire;
		private RadioButton rbMagPhase;
		private RadioButton rbReIm;
		private TableLayoutPanel m_tblHopSettings;
		private DataTextBox m_dtbDerivativeThreshold;
		private CheckBox m_cbDerivativeCheck;
		private CheckBox m_cbRMSCheck;
		private DataTextBox m_dtbRMSThreshold;
		private CheckBox m_cbLowPowerCheck;
		private DataTextBox m_dtbPowerThreshold;
		private DataTextBox m_dtbNumOfRetries;
		private Label label14;
		private GroupBox m_gbSpectralStepSettings;
		private TableLayoutPanel tableLayoutPanel6;
		private DataTextBox m_tbSpectralStepWidth;
		private DataTextBox m_tbSpectralStepOverlap;
		private Label label7;
		private GroupBox m_gbImaging;
		private TableLayoutPanel tableLayoutPanelZPD;
		private DataTextBox m_dtbZPD;
		private Label label9;
		private Button m_btnFindZPD;
		private Button buttonAbort;
		private CheckBox chkDoOverrideNBInterferogramFrequencyFit;
		private Label label4;
		private CheckBox m_chkKeepRawData;

		/// <summary>
		/// Holds the per-scale stage parameter panels and, when both Fine and Coarse scales are
		/// supported, the TabControl and the page that hosts each of those two panels.
		/// </summary>
		private class ModelControlInterferogramParams {
			public ModelControlInterferogramParams() {
				IntereferogramParamsLookup = new Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, ControlInterferogramParams>();
				TabPageLookup = new Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, TabPage>();
			}

			public Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, ControlInterferogramParams> IntereferogramParamsLookup {
				get;
				set;
			}
			public Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, TabPage> TabPageLookup {
				get;
				set;
			}

			public TabControl TabControl {
				get;
				set;
			}

			/// <summary>
			/// True only when both arguments are non-null, the laser reports a MinStageWidth above
			/// zero, the current mode is Fine and Coarse is among the supported modes. For example,
			/// with the current mode Coarse it returns false and only the Coarse panel is shown.
			/// </summary>
			public bool DisplayAllParams(ReferenceMirrorMotorManager rmmm, Lorvovia.IRLaserCtrl.IRLaserCtrl laser) {
				if ((rmmm != null)&&(laser != null)) {
					AnalysisStudio.Actuators.ReferenceMirrorMotorScale cm = rmmm.CurrentMode;
					IEnumerable<AnalysisStudio.Actuators.ReferenceMirrorMotorScale> sm = rmmm.SupportedModes;
					bool laserOk = (laser.MinStageWidth > 0.0);
					bool inFineMode = (cm == AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Fine);
					bool containsCoarseMode = (sm != null)&&sm.Contains(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse);
					return (laserOk&&inFineMode&&containsCoarseMode);
				}
				return false;
			}
		}
		private ModelControlInterferogramParams m_modelCtrlInterfParams = new ModelControlInterferogramParams();
		#endregion

		#region constructor
		/// <summary>
		/// InitializeComponent must run first because Initialize subscribes to designer-created
		/// controls.
		/// </summary>
		public ControlPanelSNOMSettings() {
			InitializeComponent();
			Initialize();

			// We do this so that controls using invoke have a valid handle
			CreateHandle();
		}

		/// <summary>
		/// Wires all four interferogram combo boxes to one shared handler; the ZPD subscription
		/// made here is the one LoadImagingSettings removes and re-adds while it changes the box's
		/// range.
		/// </summary>
		private void Initialize() {
			foreach (ComboBox c in cbInterferogramChannel) {
				c.SelectedIndexChanged += cbInterferogramChannel_SelectedIndexChanged;
			}
			m_dtbZPD.ValueUpdated += new ValueUpdatedHandler(this.m_dtbZPD_ValueUpdated);
		}
		#endregion

		#region public variables
		/// <summary>
		/// Reads each interferogram combo box in order 1 to 4, on the UI thread when needed, and
		/// keeps only non-null channels whose Enabled is true. Distinct then drops repeats by
		/// default equality, so a channel picked in two boxes appears once, at its first position.
		/// </summary>
		public List<DataChannel> InterferogramChannels {
			get {
				List<DataChannel> chs = new List<DataChannel>();
				foreach (ComboBox cb in cbInterferogramChannel) {
					DataChannel ch = null;
					if (cb.InvokeRequired) {
						Exception err = null;
						ch = (DataChannel)cb.Invoke((Func<DataChannel>)(() => {
							try {
								return cb.SelectedItem as DataChannel;
							}
							catch (Exception ex) {
								err = ex;
							}
							return null;
						}));
						// An exception stored while reading SelectedItem inside the invoked
						// delegate is rethrown here, on the calling thread.
						if (err != null) {
							throw err;
						}
					} else {
						ch = cb.SelectedItem as DataChannel;
					}
					if ((ch != null)&&(ch.Enabled)) {
						chs.Add(ch);
					}
				}
				return (chs.Distinct().ToList());
			}
		}

		/// <summary>
		/// Reads the signal combo box on the UI thread when needed and returns
		/// DataChannel.DisabledChannel instead of null, so callers such as the signal-channel
		/// handler can read Units without a null check.
		/// </summary>
		public DataChannel SignalChannel {
			get {
				DataChannel ch;
				if (cbSignalChannel.InvokeRequired) {
					Exception err = null;
					ch = (DataChannel)cbSignalChannel.Invoke((Func<DataChannel>)(() => {
						try {
							return cbSignalChannel.SelectedItem as DataChannel;
						}
						catch (Exception ex) {
							err = ex;
						}
						return null;
					}));
					if (err != null) {
						throw err;
					}
				} else {
					ch = cbSignalChannel.SelectedItem as DataChannel;
				}
				if (ch != null) {
					return (ch);
				} else {
					return DataChannel.DisabledChannel;
				}
			}
		}

		/// <summary>
		/// Exposes the text box itself, so callers read and change the live control.
		/// </summary>
		public DataTextBox SignalRange {
			get { return (this.tbSignalMeterRange); }
		}

		/// <summary>
		/// Returns the result of Clone on the box's DataValue rather than the box's own object.
		/// </summary>
		public DataValue SpectralStepWidth {
			get { return (m_tbSpectralStepWidth.DataValue.Clone()); }
		}

		public DataValue SpectralStepOverlap {
			get { return (m_tbSpectralStepOverlap.DataValue.Clone()); }
		}

		public double ZPDPosition {
			get { return (m_dtbZPD.Value); }
			set { m_dtbZPD.Value = value; }
		}

		public ComboBox SignalComboBox {
			get { return (this.cbSignalChannel); }
		}

        /// <summary>
        /// True only when broadband spectra are not ready and the checkbox is checked; it
        /// dereferences rtDirector.SNOM, so the director must be loaded first.
        /// </summary>
        public bool SweepBothWays {
            get { return (!rtDirector.SNOM.IsBroadbandSpectraReady && this.chkSweepBothWays.Checked); }
        }

		/// <summary>
		/// True when the reference mirror actuator implements IDistanceSync; this decides whether
		/// data-rate or distance-sync edits raise DataRateChanged.
		/// </summary>
		public bool PosSyncEnabled {
			get { 
				ReferenceMirrorMotorManager rmmm = ReferenceMirrorMotorManager;
				return (rmmm != null)&&rmmm.Actuator is IDistanceSync;
			}
		}

        /// <summary>
        /// Without a director or SNOM the checkbox decides; otherwise the result is forced true
        /// whenever broadband spectra are not ready, and the checkbox only matters once they are
        /// ready.
        /// </summary>
        public bool AutoRefAcquireEnabled {
            get
            {
                if (rtDirector == null || rtDirector.SNOM == null)
                    return this.chkAutoRefAcquire.Checked;
                else
                    return (!rtDirector.SNOM.IsBroadbandSpectraReady || this.chkAutoRefAcquire.Checked);
            }
        }

        /// <summary>
        /// The getter needs broadband spectra ready and the box checked; the setter writes the
        /// checkbox regardless of readiness.
        /// </summary>
        public bool ShowRawSpectra {
            get { return (rtDirector.SNOM.IsBroadbandSpectraReady && this.chkShowRawSpectra.Checked); }
            set { this.chkShowRawSpectra.Checked = value; }

        }

        public bool KeepRawData {
            get { return m_chkKeepRawData.Checked; }
        }

		public bool AutoReacquireInterferogramEnabled {
			get { return (this.chkEnableInterferogramReacquire.Checked); }
		}

		public bool HopDetectionRMSEnabled {
			get { return (this.m_cbRMSCheck.Checked); }
		}
		public bool HopDetectionDerivativeEnabled {
			get { return (this.m_cbDerivativeCheck.Checked); }
		}
		public bool HopDetectionLowPowerEnabled {
			get { return (this.m_cbLowPowerCheck.Checked); }
		}

		/// <summary>
		/// One try when reacquire is off; otherwise the box value is rounded and clamped to at
		/// least 1. For example 0.4 rounds to 0 and becomes 1, 3.6 becomes 4, and 2.5 becomes 2
		/// because Math.Round rounds halves to even by default.
		/// </summary>
		public int HopDetectionNumOfTries {
			get {
				if (!this.chkEnableInterferogramReacquire.Checked) { return (1); }
				return (Math.Max(1, (int)Math.Round(this.m_dtbNumOfRetries.Value)));
			}
		}
		/// <summary>
		/// Returns 0 when the RMS test is off, so a disabled test always carries a zero threshold;
		/// the two thresholds below follow the same rule.
		/// </summary>
		public double HopDetectionRMSThreshold {
			get { 
				if (!this.m_cbRMSCheck.Checked) { return (0); }
				return (this.m_dtbRMSThreshold.Value); 
			}
		}
		public double HopDetectionDerivativeThreshold {
			get {
				if (!this.m_cbDerivativeCheck.Checked) { return (0); }
				return (this.m_dtbDerivativeThreshold.Value);
			}
		}
		/// <summary>
		/// Converted with DataValue.Convert from the box's current Prefix, which the interferogram
		/// channel handler sets from the first selected channel, to Prefix.micro.
		/// </summary>
		public double HopDetectionLowPowerThreshold {
			get {
				if (!this.m_cbLowPowerCheck.Checked) { return (0); }
				return (DataValue.Convert(m_dtbPowerThreshold.Value, m_dtbPowerThreshold.Prefix, Prefix.micro));
			}
		}

		/// <summary>
		/// Builds a fresh snapshot from the properties above, so thresholds are already zero for
		/// disabled tests and NumOfTries is already clamped.
		/// </summary>
		public HopParams GetHopParams {
			get {
				return (new HopParams() {
					ReacqEnabled = this.AutoReacquireInterferogramEnabled,
					NumOfTries = this.HopDetectionNumOfTries,
					RMSEnabled = this.HopDetectionRMSEnabled,
					RMSThreshold = this.HopDetectionRMSThreshold,
					DerivativeEnabled = this.HopDetectionDerivativeEnabled,
					DerivativeThreshold = this.HopDetectionDerivativeThreshold,
					PowerCheckEnabled = this.HopDetectionLowPowerEnabled,
					PowerCheckThreshold = this.HopDetectionLowPowerThreshold
				});
			}
		}
		/// <summary>
		/// A struct, so each assignment copies all eight fields.
		/// </summary>
		public struct HopParams {
			public bool ReacqEnabled;
			public int NumOfTries;
			public bool RMSEnabled;
			public double RMSThreshold;
			public bool DerivativeEnabled;
			public double DerivativeThreshold;
			public bool PowerCheckEnabled;
			public double PowerCheckThreshold;
		}

        /// <summary>
        /// Represents result for one iteration of hop detection test
        /// Ok - no hops detected
        /// LowPower - the reference voltage is lower than minimum threshold
        /// RMSFail - RMS is higher than maximun threshold
        /// DerivativeFail - derivative is higher than maximum threshold
        /// </summary>
        public enum HopReturn { Ok, LowPower, RMSFail, DerivativeFail }

		public bool DoOverrideNBFrequencyFit {
			get { return (chkDoOverrideNBInterferogramFrequencyFit.Checked); }
			set { chkDoOverrideNBInterferogramFrequencyFit.Checked = value; }
		}

		/// <summary>
		/// Magnitude/phase wins if both buttons are checked; with neither checked it throws, and
		/// RegistrySaveState reads this property, so saving needs one of them checked.
		/// </summary>
		public SpectrumRepresentation SpectrumStyle {
			get { 
				if (this.rbMagPhase.Checked) { return (SpectrumRepresentation.MagnitudePhase); }
				if (this.rbReIm.Checked) { return (SpectrumRepresentation.RealImaginary); }
				throw (new ArgumentOutOfRangeException());
			}
		}

		/// <summary>
		/// Walks director, NanoIR, IRLaser and LaserCtrl, returning null if any link is missing.
		/// </summary>
		public Lorvovia.IRLaserCtrl.IRLaserCtrl IRLaser {
			get {
				if ((rtDirector != null)&&(rtDirector.NanoIR != null)&&(rtDirector.NanoIR.IRLaser != null)&&(rtDirector.NanoIR.IRLaser.LaserCtrl != null)) {
					return (rtDirector.NanoIR.IRLaser.LaserCtrl);
				}
				return (null);
			}
		}

		/// <summary>
		/// Reports Inactive when no reference mirror manager is available.
		/// </summary>
		public AnalysisStudio.Actuators.ReferenceMirrorMotorScale ReferenceMirrorMotorScale {
			get {
				ReferenceMirrorMotorManager rmmm = this.ReferenceMirrorMotorManager;
				if (rmmm != null) { return (rmmm.CurrentMode); }
				return (AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Inactive);
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Copies the string forms of the current scale's stage parameters, leaving those fields as
		/// they were when no panel exists for that scale, then copies the effective flags and
		/// thresholds produced by the properties above.
		/// </summary>
		public void CaptureSettings(ref Sweep.AXDSNOMSettings sweepSettings) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(this.ReferenceMirrorMotorScale);
			if (ctrlParams != null) {
				sweepSettings.SweepStart = ctrlParams.Start.String;
				sweepSettings.SweepEnd = ctrlParams.End.String;
				sweepSettings.SweepRate = ctrlParams.SweepRate.String;
				sweepSettings.SweepDataRate = ctrlParams.DataRate.String;
				sweepSettings.PosSyncDistance = ctrlParams.DistanceSync.String;
			}
			sweepSettings.SweepBothWays = SweepBothWays;
			sweepSettings.AutoRefAcquireEnabled = AutoRefAcquireEnabled;
			sweepSettings.ShowRawSpectra = ShowRawSpectra;
			sweepSettings.AutoReacquireInterferogramEnabled = AutoReacquireInterferogramEnabled;
			sweepSettings.HopDetectionRMSEnabled = HopDetectionRMSEnabled;
			sweepSettings.HopDetectionDerivativeEnabled = HopDetectionDerivativeEnabled;
			sweepSettings.HopDetectionLowPowerEnabled = HopDetectionLowPowerEnabled;
			sweepSettings.HopDetectionNumOfTries = HopDetectionNumOfTries;
			sweepSettings.HopDetectionRMSThreshold = HopDetectionRMSThreshold;
			sweepSettings.HopDetectionDerivativeThreshold = HopDetectionDerivativeThreshold;
			sweepSettings.HopDetectionLowPowerThreshold = HopDetectionLowPowerThreshold;
		}

		/// <summary>
		/// This getter and the four after it return null when no panel exists for the mode, such as
		/// before hardware initialization built the panels or for an unsupported mode.
		/// </summary>
		public DataValue GetSweepStart(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(mode);
			if (ctrlParams != null) { return (ctrlParams.Start); }
			return (null);
		}
		public DataValue GetSweepEnd(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(mode);
			if (ctrlParams != null) { return (ctrlParams.End); }
			return (null);
		}
		public DataValue GetSweepRate(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(mode);
			if (ctrlParams != null) { return (ctrlParams.SweepRate); }
			return (null);
		}
		public DataValue GetSweepDataRate(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(mode);
			if (ctrlParams != null) { return (ctrlParams.DataRate); }
			return (null);
		}
		public DataValue GetPosSyncDistance(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode) {
			ControlInterferogramParams ctrlParams = GetControlInterferogramParams(mode);
			if (ctrlParams != null) { return (ctrlParams.DistanceSync); }
			return (null);
		}

		#endregion

		#region private methods
		/// <summary>
		/// The four interferogram boxes followed by the signal box; this order gives indices 0 to 3
		/// for interferogram channels and 4 for the signal, which the saved dataSignals array and
		/// the "Channel{i}" registry names depend on.
		/// </summary>
		private ComboBox[] cbChannel {
			get { return (cbInterferogramChannel.Concat(cbMeterChannel).ToArray()); }
		}
		private ComboBox[] cbInterferogramChannel {
			get { return (new ComboBox[] { this.cbInterferogramChannel1, this.cbInterferogramChannel2, this.cbInterferogramChannel3, this.cbInterferogramChannel4 }); }
		}
		private ComboBox[] cbMeterChannel {
			get { return (new ComboBox[] { this.cbSignalChannel }); }
		}

		/// <summary>
		/// Null before a director is loaded or when it has no Actuators.
		/// </summary>
		private ReferenceMirrorMotorManager ReferenceMirrorMotorManager {
			get {
				if ((rtDirector != null)&&(rtDirector.Actuators != null)) {
					return (rtDirector.Actuators.ReferenceMirrorMotorManager);
				}
				return (null);
			}
		}

		/// <summary>
		/// Sets the link text to "Show advanced options" or "Hide advanced options" and the group's
		/// visibility inside one suspended layout, and the finally block resumes and lays out once
		/// even if a step throws.
		/// </summary>
		private void UpdateAdvancedState(bool showAdvanced) {
			this.showAdvanced = showAdvanced;
			tableLayoutPanel1.SuspendLayout();
			try {
				this.lnkShowAdvancedOptions.Text = String.Format("{0} advanced options", this.showAdvanced ? "Hide" : "Show");
				this.gbAdvancedOptions.Visible = this.showAdvanced;
			} finally {
				tableLayoutPanel1.ResumeLayout(false);
				tableLayoutPanel1.PerformLayout();
			}
		}

		/// <summary>
		/// Refills each of the five combo boxes with DisabledChannel first, so index 0 always means
		/// disabled, followed by the configured channels. Clearing drops the current selection,
		/// which is why Config_DataChannelsChanged caches and restores it. An exception is shown as
		/// an error, and boxes after the failing one keep their old items.
		/// </summary>
		private void UpdateChannelOptions() {
            try
            {
                foreach (ComboBox cb in cbChannel)
                {
                    cb.BeginUpdate();
                    try
                    {
                        cb.Items.Clear();
                        cb.Items.Add(DataChannel.DisabledChannel);
                        cb.Items.AddRange(ConfigFile<ConfigFileDataChannels>.Config.Channels.ToArray());
                    }
                    finally
                    {
                        cb.EndUpdate();
                    }
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(new Exception("Error loading data-channel definitions.", err), "Error");
            }
        }

		/// <summary>
		/// Shows options by hardware capability: sweep-both-ways only for point spectra, and the
		/// reference, raw-spectra and keep-raw checkboxes only for broadband, while the reacquire
		/// checkbox is hidden when broadband is supported. It dereferences rtDirector.SNOM.
		/// </summary>
		private void UpdateControlStates() {
			gbAdvancedOptions.SuspendLayout();
			try {
				bool pointSpectraSupported = rtDirector.SNOM.IsPointSpectraSupported;
				bool bbandSpectraSupported = rtDirector.SNOM.IsBroadbandSpectraSupported;
				chkSweepBothWays.Visible = pointSpectraSupported;
				chkAutoRefAcquire.Visible = bbandSpectraSupported;
                chkShowRawSpectra.Visible = bbandSpectraSupported;
                m_chkKeepRawData.Visible = bbandSpectraSupported;
				chkEnableInterferogramReacquire.Visible = !bbandSpectraSupported;
			} finally {
				gbAdvancedOptions.ResumeLayout();
			}
		}

		/// <summary>
		/// Returns 0 to 3 for one of the interferogram boxes, matched by reference; any other box,
		/// including the signal box, throws KeyNotFoundException.
		/// </summary>
		private int GetChannelIndex(ComboBox cbChannel) {
			foreach (ComboBox cb in this.cbInterferogramChannel) {
				if (object.ReferenceEquals(cbChannel, cb)) { return (Array.IndexOf(this.cbInterferogramChannel, cb)); }
			}
			throw (new KeyNotFoundException());
		}

		/// <summary>
		/// Initializes each existing stage panel with the actuator for its mode; modes without a
		/// panel are skipped, so this must follow InitializeInterferogramStageParamControls. A
		/// missing manager or any failure is reported in an error dialog rather than thrown.
		/// </summary>
		private void UpdateStageParameters() {
			try {
				ReferenceMirrorMotorManager rmmm = ReferenceMirrorMotorManager;
				if (rmmm == null) { throw (new Exception("No reference mirror actuator is defined.")); }
				
				foreach (AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode in rmmm.SupportedModes) {
					IActuator actuator = rmmm.GetActuator(mode);
					ControlInterferogramParams ctlIntefParams = this.GetControlInterferogramParams(mode);
					if (ctlIntefParams != null) {
						ctlIntefParams.Init(actuator);
					}
				}
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error Loading SNOM Settings");
			}
		}

		/// <summary>
		/// Shows the spectral step group only when a laser exists and broadband spectra are both
		/// supported and tunable, then caps the step width at the laser's MinBroadbandStageWidth,
		/// converted from the micro to the nano prefix.
		/// </summary>
		private void LoadLaserSettings() {
			Lorvovia.IRLaserCtrl.IRLaserCtrl laserCtrl = this.IRLaser;
			bool showSpectralStepSettings = (laserCtrl != null) && rtDirector.SNOM.IsBroadbandSpectraSupported && rtDirector.SNOM.IsTunableBroadband;
			m_gbSpectralStepSettings.Visible = showSpectralStepSettings;
			if (showSpectralStepSettings) {
				m_tbSpectralStepWidth.RangeMax = DataValue.Convert(laserCtrl.MinBroadbandStageWidth, Prefix.micro, Prefix.nano);
			}
		}

		/// <summary>
		/// Shows the ZPD group when the laser reports a MinStageWidth above zero and the Coarse
		/// scale is supported, then takes the box's range limits and units from the Coarse
		/// actuator.
		/// </summary>
		private void LoadImagingSettings() {
			Lorvovia.IRLaserCtrl.IRLaserCtrl laserCtrl = this.IRLaser;
			bool laserReady = (laserCtrl != null) && (laserCtrl.MinStageWidth > 0.0);
			bool hasCoarseMotor = (ReferenceMirrorMotorManager != null) && ReferenceMirrorMotorManager.SupportedModes.Contains(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse);
			m_gbImaging.Visible = laserReady && hasCoarseMotor;
			if (laserReady && hasCoarseMotor) {
				IActuator actuator = ReferenceMirrorMotorManager.GetActuator(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse);
				// disable firing our value updated event while we reinit our property
				m_dtbZPD.ValueUpdated -= new ValueUpdatedHandler(this.m_dtbZPD_ValueUpdated);
				m_dtbZPD.RangeMin = actuator.RangeMin.Value;
				m_dtbZPD.RangeMax = actuator.RangeMax.Value;
				m_dtbZPD.Units = actuator.RangeMin.Units.Clone() as DataUnit;
				// Removing and re-adding with new delegate instances works because delegates to
				// the same method on the same object compare equal.
				m_dtbZPD.ValueUpdated += new ValueUpdatedHandler(this.m_dtbZPD_ValueUpdated);
			}
		}

		/// <summary>
		/// Copies the delegate to a local so an unsubscribe between the null check and the call
		/// cannot leave it null.
		/// </summary>
		private void DataRateChangedNotify() {
            Action handler = DataRateChanged;
			if (handler != null) { handler(); }
		}

		/// <summary>
		/// Creates one panel per supported scale, in spatial-velocity mode when that scale's
		/// actuator implements IDistanceSync and temporal-velocity mode otherwise, stores it under
		/// its mode and hooks its rate events. With both Fine and Coarse supported it also builds
		/// the TabControl, with "Imaging" for Fine and "ZPD Find" for Coarse; the panels are put on
		/// pages later by the layout method.
		/// </summary>
		private void InitializeInterferogramStageParamControls() {
			ReferenceMirrorMotorManager rmmm = this.ReferenceMirrorMotorManager;
			if ((rmmm != null)&&(m_modelCtrlInterfParams != null)) {
				IEnumerable<AnalysisStudio.Actuators.ReferenceMirrorMotorScale> sm = rmmm.SupportedModes;
				foreach (var s in sm) {
					ControlInterferogramParams ctrlIntefParams = new ControlInterferogramParams() {
						Anchor = AnchorStyles.Top | AnchorStyles.Left,
						Dock = DockStyle.Top,
						Mode = (rmmm.GetActuator(s) is IDistanceSync) ? ControlInterferogramParams.ParameterMode.SpatialVelocity : ControlInterferogramParams.ParameterMode.TemporalVelocity
					};
					m_modelCtrlInterfParams.IntereferogramParamsLookup[s] = ctrlIntefParams;
					ctrlIntefParams.DataRateUpdated += new ValueUpdatedHandler(this.DataRate_ValueUpdated);
					ctrlIntefParams.DistanceSyncUpdated += new ValueUpdatedHandler(this.DistanceSync_ValueUpdated);
				}
				if (sm.Contains(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Fine)&&sm.Contains(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse)) {
					TabControl tc = new TabControl() {
						Dock = DockStyle.Top,
						Anchor = AnchorStyles.Top | AnchorStyles.Left
					};
					m_modelCtrlInterfParams.TabControl = tc;

					TabPage tpi = new TabPage("Imaging");
					tc.TabPages.Add(tpi);
					m_modelCtrlInterfParams.TabPageLookup[AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Fine] = tpi;

					TabPage tpf = new TabPage("ZPD Find");
					tc.TabPages.Add(tpf);
					m_modelCtrlInterfParams.TabPageLookup[AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse] = tpf;

					foreach (TabPage t in new TabPage[] { tpi, tpf }) {
						t.Padding = new Padding(0, 3, 0, 0);
						t.BackColor = Color.Transparent;
					}

					// The tab control is sized to the tallest panel plus its margins, the tab
					// header height, and the page padding and margins. For example, a 120 pixel
					// panel with 3 pixel margins gives 126; with an 18 pixel header, 3 plus 0
					// padding and 3 plus 3 margins the height is 153.
					int biggestParamHeight = 0;
					foreach (ControlInterferogramParams v in m_modelCtrlInterfParams.IntereferogramParamsLookup.Values) {
						biggestParamHeight = Math.Max(biggestParamHeight, v.Height + v.Margin.Top + v.Margin.Bottom);
					}
					tc.Height = biggestParamHeight + tc.ItemSize.Height + tpi.Padding.Top + tpi.Padding.Bottom + tpi.Margin.Top + tpi.Margin.Bottom;
				}
			}
		}

		/// <summary>
		/// Re-enters itself on the UI thread when called from another thread, since scale-change
		/// events call it. It shows either the tab control with every panel on its page, or only
		/// the panel for the current mode.
		/// </summary>
		private void UpdateInterferogramStageParamControlLayouts() {
			if (this.InvokeRequired) {
				this.Invoke((Action)(() => { this.UpdateInterferogramStageParamControlLayouts(); }));
				return;
			}
			ReferenceMirrorMotorManager rmmm = this.ReferenceMirrorMotorManager;
			AnalysisStudio.Actuators.ReferenceMirrorMotorScale cm = AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Inactive;
			bool displayAll = false;
			if ((rmmm != null)&&(m_modelCtrlInterfParams != null)) {
				cm = rmmm.CurrentMode;
				displayAll = m_modelCtrlInterfParams.DisplayAllParams(rmmm, this.IRLaser);
			}
			// Clear detaches without disposing, so the panels stay in the lookup and can be shown
			// again on a later scale change.
			this.gbInterferogram.Controls.Clear();
			Control ctrlParams = null;
			if (displayAll) {
				ctrlParams = m_modelCtrlInterfParams.TabControl;
				Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, ControlInterferogramParams> paramLookup = m_modelCtrlInterfParams.IntereferogramParamsLookup;
				Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, TabPage> tabLookup = m_modelCtrlInterfParams.TabPageLookup;
				foreach (AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode in paramLookup.Keys) {
					if (tabLookup.ContainsKey(mode)) {
						// Adding a panel to a page moves it from whatever parent it had before.
						tabLookup[mode].Controls.Add(paramLookup[mode]);
					}
				}
			} else {
				ctrlParams = GetControlInterferogramParams(cm);
			}
			this.gbInterferogram.Controls.Add(ctrlParams);
		}

        /// <summary>
        /// Returns the panel for the mode, or null if none was created for it.
        /// </summary>
        private ControlInterferogramParams GetControlInterferogramParams(AnalysisStudio.Actuators.ReferenceMirrorMotorScale mode)
        {
			Dictionary<AnalysisStudio.Actuators.ReferenceMirrorMotorScale, ControlInterferogramParams> lookup = null;
			if (m_modelCtrlInterfParams != null) {
				lookup = m_modelCtrlInterfParams.IntereferogramParamsLookup;
			}
			if ((lookup != null)&&lookup.ContainsKey(mode)) {
				return (lookup[mode]);
			}
            return null;
        }

        /// <summary>
        /// Subscribed on hardware initialization and removed on deinitialization; removal with a
        /// new delegate instance matches the earlier one.
        /// </summary>
        private void SubscribeToRefMirrorEvents() {
			ReferenceMirrorMotorManager rmmm = this.ReferenceMirrorMotorManager;
			if (rmmm != null) {
				rmmm.MotorScaleChanged += new EventHandler(this.ReferenceMirrorMotorManager_MotorScaleChanged);
			}
		}
		private void UnsubscribeFromRefMirrorEvents() {
			ReferenceMirrorMotorManager rmmm = this.ReferenceMirrorMotorManager;
			if (rmmm != null) {
				rmmm.MotorScaleChanged -= new EventHandler(this.ReferenceMirrorMotorManager_MotorScaleChanged);
			}
		}
		#endregion

		#region UI Event Handlers
		/// <summary>
		/// Hides instead of closing, so the form and its settings stay alive for the next time it
		/// is shown.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e) {
			try {
				this.Hide();
			} catch (Exception err) {
			    Program.ShowErrorMessage(err, "s-SNOM Settings Error");
			}
		}

		private void chkAutoRefAcquire_CheckedChanged(object sender, EventArgs e) {
			try {
				Action<bool> handler = this.AutoRefAcquireEnabledChanged;
				if (handler != null) { handler(this.AutoRefAcquireEnabled); }
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}
        /// <summary>
        /// Skipped while loading so that restoring state does not write back; afterwards the value
        /// goes straight into the in-memory config, which RegistrySaveState serializes.
        /// </summary>
        private void m_chkKeepRawData_CheckedChanged(object sender, EventArgs e) {
            if (m_isLoading) { return; }
            try {
                ConfigFile<ConfigFileSNOM>.Config.KeepRawData = m_chkKeepRawData.Checked;
            } catch (Exception err) {
                Program.ShowErrorMessage(err, "Error");
            }
        }

		/// <summary>
		/// Shows the hop-detection table only while reacquire is checked, inside one suspended
		/// layout.
		/// </summary>
		private void chkEnableInterferogramReacquire_CheckedChanged(object sender, EventArgs e) {
			try {
				this.tableLayoutPanel4.SuspendLayout();
				try {
					this.m_tblHopSettings.Visible = chkEnableInterferogramReacquire.Checked;
				} finally {
					this.tableLayoutPanel4.ResumeLayout();
				}
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}

		/// <summary>
		/// The threshold box is only editable while its test is on; this handler and the next two
		/// follow the same rule.
		/// </summary>
		private void m_cbRMSCheck_CheckedChanged(object sender, EventArgs e) {
			try {
				this.m_dtbRMSThreshold.Enabled = this.m_cbRMSCheck.Checked;
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}
		private void m_cbDerivativeCheck_CheckedChanged(object sender, EventArgs e) {
			try {
				this.m_dtbDerivativeThreshold.Enabled = this.m_cbDerivativeCheck.Checked;
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}
		private void m_cbLowPowerCheck_CheckedChanged(object sender, EventArgs e) {
			try {
				this.m_dtbPowerThreshold.Enabled = this.m_cbLowPowerCheck.Checked;
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}

		private void lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			UpdateAdvancedState(!this.showAdvanced);
		}
		#endregion

		#region Other Event Handlers
		/// <summary>
		/// Remembers each box's DataSignal, or "Disabled" when nothing is selected, rebuilds the
		/// lists and reselects the channel with the same DataSignal. An unmatched name selects
		/// DisabledChannel, and a failure selects index 0, which UpdateChannelOptions fills with
		/// DisabledChannel.
		/// </summary>
		void Config_DataChannelsChanged() {
			try {
				// Cache channel descriptions
				var cache = new Dictionary<ComboBox, String>();
				foreach (ComboBox cb in cbChannel) {
					DataChannel ch = cb.SelectedItem as DataChannel;
					cache[cb] = (ch == null ? "Disabled" : ch.DataSignal);
				}
				// Update list
				UpdateChannelOptions();
				// Update selections
				foreach (ComboBox cb in cbChannel) {
					try {
						var v = ConfigFile<ConfigFileDataChannels>.Config.Channels.Find(ch => (ch.DataSignal == cache[cb]));
						cb.SelectedItem = v == null ? DataChannel.DisabledChannel : v;
					} catch {
						cb.SelectedIndex = 0;
					}
				}
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "LCR Data Channels Error");
			}
		}

		/// <summary>
		/// Everything is re-enabled except Abort, which is only used while an operation is running.
		/// </summary>
		void rtDirector_EnableControls() {
			this.EnableWithChildren();
			this.buttonAbort.Enabled = false;
		}

		/// <summary>
		/// Everything is disabled but Close; Abort also stays enabled when the sender is the SNOM
		/// control panel. EnableWithParents is used so the button's containers become enabled too.
		/// </summary>
		void rtDirector_DisableControls(object sender, DisableControlsEventArgs e) {
			if (sender is ControlPanelSNOM) {
				this.DisableWithChildren();
				buttonClose.EnableWithParents();
				buttonAbort.EnableWithParents();
			} else {
				this.DisableWithChildren();
				buttonClose.EnableWithParents();
			}
		}

        /// <summary>
        /// Refreshes visibility, laser and imaging settings without rebuilding the stage panels.
        /// </summary>
        private void SNOM_FinalizeInit() {
            UpdateControlStates();
            LoadLaserSettings();
            LoadImagingSettings();
        }

		/// <summary>
		/// Order matters: the panels must exist before they are laid out and before
		/// UpdateStageParameters initializes them with their actuators.
		/// </summary>
		void NanoIR_InitializeHardware() {
			SubscribeToRefMirrorEvents();
			UpdateControlStates();
			LoadLaserSettings();
			LoadImagingSettings();
			InitializeInterferogramStageParamControls();
			UpdateInterferogramStageParamControlLayouts();
			UpdateStageParameters();
		}

		void NanoIR_DeinitializeHardware() {
			UnsubscribeFromRefMirrorEvents();
		}

		/// <summary>
		/// Re-enters itself on the UI thread before touching controls.
		/// </summary>
		void NanoIR_IRLaserBandwidthChanged(object sender, EventArgs e) {
			if (this.InvokeRequired) {
				this.Invoke((Action)(() => { this.NanoIR_IRLaserBandwidthChanged(sender, e); }));
				return;
			}
			UpdateControlStates();
			LoadLaserSettings();
			LoadImagingSettings();
		}

		void ReferenceMirrorMotorManager_MotorScaleChanged(object sender, EventArgs e) {
			UpdateInterferogramStageParamControlLayouts();
		}

		/// <summary>
		/// The first selected channel not named "Disabled" supplies the power threshold's Metric
		/// and Prefix; with none, the low-power test is switched off. Listeners then get a freshly
		/// read channel list.
		/// </summary>
		void cbInterferogramChannel_SelectedIndexChanged(object sender, EventArgs e) {
			var chan = InterferogramChannels.FirstOrDefault(ch => ch != null && ch.DataSignal != "Disabled");
			if (chan != null) { 
				this.m_dtbPowerThreshold.Metric = chan.Metric;
				this.m_dtbPowerThreshold.Prefix = chan.Prefix;
			} else {
				m_cbLowPowerCheck.Checked = false;
			}
			Action<IEnumerable<DataChannel>> handler = InterferogramChannelsChanged;
			if (handler != null) { handler(this.InterferogramChannels); }
		}

		void cbSignalChannel_SelectedIndexChanged(object sender, EventArgs e) {
			//update meter range data text box's data units based on current selected channel
			string signalChannelUnits = SignalChannel.Units;
			// The number is saved before Metric and Prefix change and written back afterwards, so
			// the entered value is kept under the new unit and then applied with UpdateValue.
			double tempRangeVal = tbSignalMeterRange.Value;
			tbSignalMeterRange.Metric = DataUnit.GetMetric(signalChannelUnits);
			tbSignalMeterRange.Prefix = DataUnit.GetPrefix(signalChannelUnits);
			tbSignalMeterRange.Value = tempRangeVal;
			tbSignalMeterRange.UpdateValue();
		}

		/// <summary>
		/// Data-rate edits matter only without position sync; DistanceSync_ValueUpdated is the
		/// counterpart for synced actuators.
		/// </summary>
		private void DataRate_ValueUpdated() {
            try {
                if (!suspendUpdate) {
                    if (!PosSyncEnabled) {
                        DataRateChangedNotify();
                    }
                }
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}
		private void DistanceSync_ValueUpdated() {
			try {
				if (!suspendUpdate) {
					if (PosSyncEnabled) {
						DataRateChangedNotify();
					}
				}
			} catch (Exception err) {
				Program.ShowErrorMessage(err, "Error");
			}
		}
		private void buttonAbort_Click(object sender, EventArgs e) {
			if (AbortRequested != null) { AbortRequested(this, new EventArgs()); }
        }

		/// <summary>
		/// Raises ZPDSearchRequested with this form as sender.
		/// </summary>
		private void m_btnZPD_Click(object sender, EventArgs e) {
			if (ZPDSearchRequested != null) { ZPDSearchRequested(this, new EventArgs()); }
		}
		/// <summary>
		/// Stores the new ZPD position in the SNOM config when one exists and asks the actuators to
		/// reposition their inactive reference mirrors; rtDirector must be loaded.
		/// </summary>
		private void m_dtbZPD_ValueUpdated() {
			if (ConfigFile<ConfigFileSNOM>.Config != null) { ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.ActuatorZPDPos = m_dtbZPD.Value; }
			this.rtDirector.Actuators.SetReferenceMirrorInactivePositions();
		}

        private void ControlPanelSNOMSettings_Load(object sender, EventArgs e) {
        }

		/// <summary>
		/// The first Paint ends the loading phase and detaches this handler, so it runs once.
		/// </summary>
		private void ControlPanelSNOMSettings_Paint(object sender, PaintEventArgs e) {
			if (m_isLoading) { 
				m_isLoading = false;
				this.Paint -= this.ControlPanelSNOMSettings_Paint;
			}
		}
		#endregion

		#region IRealtimeComponent Members

		/// <summary>
		/// Must run before LoadRTEvents, which dereferences the director, and before
		/// RegistryRestoreState, since the combo boxes only contain channels after this fill.
		/// </summary>
		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector) {
			this.rtDirector = rtDirector;
			UpdateChannelOptions();
		}

		public void LoadRTEvents() {
			ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
			rtDirector.EnableControls += rtDirector_EnableControls;
			rtDirector.DisableControls += rtDirector_DisableControls;
            rtDirector.SNOM.FinalizeInit += this.SNOM_FinalizeInit;
			rtDirector.NanoIR.InitializeHardware += NanoIR_InitializeHardware;
			rtDirector.NanoIR.DeinitializeHardware += NanoIR_DeinitializeHardware;
			rtDirector.NanoIR.IRLaserBandwidthChanged += NanoIR_IRLaserBandwidthChanged;
		}

		/// <summary>
		/// Mirrors LoadRTEvents handler for handler.
		/// </summary>
		public void UnloadRTEvents() {
			ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
			rtDirector.EnableControls -= rtDirector_EnableControls;
			rtDirector.DisableControls -= rtDirector_DisableControls;
			rtDirector.SNOM.FinalizeInit -= this.SNOM_FinalizeInit;
            rtDirector.NanoIR.InitializeHardware -= NanoIR_InitializeHardware;
			rtDirector.NanoIR.DeinitializeHardware -= NanoIR_DeinitializeHardware;
			rtDirector.NanoIR.IRLaserBandwidthChanged -= NanoIR_IRLaserBandwidthChanged;
        }
		#endregion

		#region IRegistryPersistence Members

		/// <summary>
		/// Does nothing without SNOM hardware. It writes showAdvanced to the registry and the ZPD
		/// and spectral step values to the config, creates missing interferometry settings objects,
		/// then stores stage settings, channel texts, effective flags and threshold texts before
		/// serializing the config. A serialization failure is shown, not thrown.
		/// </summary>
		public void RegistrySaveState() {
			if (!ConfigFile<ConfigFileHardware>.Config.HasSNOM) { return; }
			
			using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\SNOMControl\\Settings")) {
				Program.RegSet(rk, "showAdvanced", this.showAdvanced);
			}

			if (ConfigFile<ConfigFileSNOM>.Config != null) {
				ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.ActuatorZPDPos = m_dtbZPD.Value;
				if (ConfigFile<ConfigFileSNOM>.Config.Spectra != null) {
					ConfigFile<ConfigFileSNOM>.Config.Spectra.SpectralStepWidth = m_tbSpectralStepWidth.ValueCenti;
					ConfigFile<ConfigFileSNOM>.Config.Spectra.SpectralStepOverlap = m_tbSpectralStepOverlap.ValueCenti;
				}
			}

			ConfigFileSNOM.InterferometerySettings intSettings = null;
			if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings == null) { ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings = new ConfigFileSNOM.InterferometerySettings(); }
			intSettings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings;

			if (intSettings.DefaultSettings == null) { intSettings.DefaultSettings = new ConfigFileSNOM.InterferogramSettings(); }
			ConfigFileSNOM.InterferogramSettings interferogramSettings = intSettings.DefaultSettings;

			ControlInterferogramParams cip = GetControlInterferogramParams(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Fine);
			if (cip != null) { cip.SaveInterferogramStageSettings(interferogramSettings.FineStageSettings); }
			cip = GetControlInterferogramParams(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse);
			if (cip != null) { cip.SaveInterferogramStageSettings(interferogramSettings.CoarseStageSettings); }

			// Channel texts are stored in cbChannel order, four interferogram channels then the
			// signal, which RegistryRestoreState relies on.
			interferogramSettings.dataSignals = this.cbChannel.Select(x => x.Text).ToArray();
			interferogramSettings.meterRange = new String[] { this.tbSignalMeterRange.Text };
			// These are the effective values, so for example SweepBothWays is stored as false
			// whenever broadband spectra are ready, whatever the checkbox shows.
			interferogramSettings.biDirectional = SweepBothWays;
			interferogramSettings.acquireReference = AutoRefAcquireEnabled;
			interferogramSettings.showRawSpectra = ShowRawSpectra;
			ConfigFile<ConfigFileSNOM>.Config.KeepRawData = KeepRawData;
			interferogramSettings.reacquireBadInterferogram = AutoReacquireInterferogramEnabled;
			// The cast truncates, so 2.7 is stored as 2.
			interferogramSettings.reacquireNumberOfTries = (int)m_dtbNumOfRetries.Value;
			interferogramSettings.reacquireOnRMSThreshold = m_cbRMSCheck.Checked;
			interferogramSettings.reacquireOnDerivativeThreshold = m_cbDerivativeCheck.Checked;
			interferogramSettings.reacquireOnPowerThreshold = m_cbLowPowerCheck.Checked;
			interferogramSettings.reacquireRMSThreshold = m_dtbRMSThreshold.Text;
			interferogramSettings.reacquireDerivativeThreshold = m_dtbDerivativeThreshold.Text;
			interferogramSettings.reacquirePowerThreshold = m_dtbPowerThreshold.Text;
			interferogramSettings.spectrumRepresentation = (int)this.SpectrumStyle;

            try
            {
                ConfigFile<ConfigFileSNOM>.Serialize();
            }
            catch (Exception err) {
                Program.ShowErrorMessage(err, "Configuration Save Error");
            }
		}

		/// <summary>
		/// Does nothing without SNOM hardware. It prefers the interferogram settings in the config
		/// and falls back to the registry values Channel0 to Channel4, SignalRange and BothWays
		/// when none exist. Broadband readiness overrides stored values: when ready,
		/// sweep-both-ways, reacquire and hop checks are off with one try; when not ready, auto
		/// reference is on and raw spectra are off.
		/// </summary>
		public void RegistryRestoreState() {
			if (!ConfigFile<ConfigFileHardware>.Config.HasSNOM) { return; }

			using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\SNOMControl\\Settings")) {
				this.showAdvanced = Program.RegGetBool(rk, "showAdvanced", showAdvanced);

				ConfigFileSNOM.InterferogramSettings interferogramSettings = null;
				if (ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings != null) { interferogramSettings = ConfigFile<ConfigFileSNOM>.Config.InterferometrySettings.DefaultSettings; }
				if (interferogramSettings != null) {
					SetCBText(cbChannel, interferogramSettings.dataSignals, "Disabled");
					// Uses the first stored meter range or an empty string, which SetTBText
					// ignores, leaving the box unchanged.
					string meterRange = (interferogramSettings.meterRange == null)||(interferogramSettings.meterRange.Length<1) ? String.Empty : interferogramSettings.meterRange[0];
                    SetTBText(tbSignalMeterRange, meterRange);
                    bool bbandReady = rtDirector.SNOM.IsBroadbandSpectraReady;
					ControlInterferogramParams cip = GetControlInterferogramParams(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Fine);
					if (cip != null) {
						cip.LoadInterferogramStageSettings(interferogramSettings.FineStageSettings);
					}
					cip = GetControlInterferogramParams(AnalysisStudio.Actuators.ReferenceMirrorMotorScale.Coarse);
					if (cip != null) {
						cip.LoadInterferogramStageSettings(interferogramSettings.CoarseStageSettings);
					}
					chkSweepBothWays.Checked = interferogramSettings.biDirectional&&!bbandReady;
					chkAutoRefAcquire.Checked = bbandReady ? interferogramSettings.acquireReference : true;
					chkShowRawSpectra.Checked = bbandReady ? interferogramSettings.showRawSpectra : false; 
					m_chkKeepRawData.Checked = ConfigFile<ConfigFileSNOM>.Config.KeepRawData;
					chkEnableInterferogramReacquire.Checked = !bbandReady&&interferogramSettings.reacquireBadInterferogram;
					m_dtbNumOfRetries.Value = bbandReady ? 1 : interferogramSettings.reacquireNumberOfTries;
					m_cbRMSCheck.Checked = !bbandReady&&interferogramSettings.reacquireOnRMSThreshold;
					m_cbDerivativeCheck.Checked = !bbandReady&&interferogramSettings.reacquireOnDerivativeThreshold;
					m_cbLowPowerCheck.Checked = !bbandReady&&interferogramSettings.reacquireOnPowerThreshold;
                    SetTBText(m_dtbRMSThreshold, interferogramSettings.reacquireRMSThreshold);
                    SetTBText(m_dtbDerivativeThreshold, interferogramSettings.reacquireDerivativeThreshold);
                    SetTBText(m_dtbPowerThreshold, interferogramSettings.reacquirePowerThreshold);
					rbMagPhase.Checked = (interferogramSettings.spectrumRepresentation == (int)SpectrumRepresentation.MagnitudePhase);
					rbReIm.Checked = ((int)SpectrumRepresentation.RealImaginary == interferogramSettings.spectrumRepresentation);
				} else {
					for (int i = 0; i < cbChannel.Length; i++) {
						Program.RegGetCBText(cbChannel[i], rk, String.Format("Channel{0}", i), "Disabled");
					}
					tbSignalMeterRange.Text = Program.RegGet(rk, "SignalRange", tbSignalMeterRange.Text);
					chkSweepBothWays.Checked = Program.RegGetBool(rk, "BothWays", chkSweepBothWays.Checked);
				}
				if (ConfigFile<ConfigFileSNOM>.Config.Spectra != null) {
					m_tbSpectralStepWidth.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.Spectra.SpectralStepWidth;
					m_tbSpectralStepOverlap.ValueCenti = ConfigFile<ConfigFileSNOM>.Config.Spectra.SpectralStepOverlap;
				}
				if (ConfigFile<ConfigFileSNOM>.Config != null) {
					m_dtbZPD.Value = ConfigFile<ConfigFileSNOM>.Config.SettingsBroadband.ActuatorZPDPos;
				}
			}

			// Applied after the registry read so the link text and group visibility match the
			// restored flag.
			UpdateAdvancedState(showAdvanced);
		}

		/// <summary>
		/// Pairs the i-th box with the i-th text; boxes beyond the end of the texts get the
		/// default. For example, five boxes and three texts leave the last two on "Disabled".
		/// </summary>
		private void SetCBText(IEnumerable<ComboBox> _box, IEnumerable<String> _text, String defaultValue) {
			ComboBox[] box = null;
			if (_box != null) { box = _box.ToArray(); }
			String[] text = null;
			if (_text != null) { text = _text.ToArray(); }
			if (box != null) {
				for (int i = 0; i < box.Length; i++) {
					String dv = defaultValue;
					if ((text != null)&&(text.Length > i)) { dv = text[i]; }
					SetCBText(box[i], dv, defaultValue);
				}
			}
		}
		/// <summary>
		/// Picks the exact text match, else the default, else index 0. An empty box keeps index -1,
		/// which clears the selection, and any exception leaves the box as it was.
		/// </summary>
		private void SetCBText(ComboBox box, String text, String defaultValue) {
			try {
				int index;
				try { index = box.FindStringExact(text); } catch { index = -1; }
				if (index < 0 && box.Items.Count > 0) {
					try { index = box.FindStringExact(defaultValue); } catch { index = -1; }
					if (index < 0 && box.Items.Count > 0) { index = 0; }
				}
				box.SelectedIndex = index;
			} catch { }
		}

		/// <summary>
		/// Ignores null or blank text, returning whether the box was changed.
		/// </summary>
		private bool SetTBText(DataTextBox tb, String text) {
			if (String.IsNullOrWhiteSpace(text)) { return (false); }
			tb.Text = text;
			return (true);
		}
		/// <summary>
		/// Returns the text unless it is null or blank, in which case the default is returned.
		/// </summary>
		private String ValidateTBText(String text, String defaultText) {
			if (!String.IsNullOrWhiteSpace(text)) { return (text); }
			return (defaultText);
		}
		#endregion

		/// <summary>
		/// Disposes the designer's component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
	}
}
