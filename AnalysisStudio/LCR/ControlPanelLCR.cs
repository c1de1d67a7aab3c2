/*
 * Hosts the controls for an LCR frequency sweep and for peak-tracking imaging. The sweep start,
 * end and rate text boxes and the data rate feed the parameters that StartSweep hands to
 * rtDirector.Sweep. Peak-track values are written to the ConfigFileLCR config as they change, and
 * they are pushed to the sweep controller through UpdateImaging while imaging is active.
 * LoadRTDirector must run before LoadRTEvents, the Load handler or any button, because they all
 * use rtDirector. The isLoading flag keeps value handlers from acting until Load has copied the
 * config into the boxes. The IArrayController members simply forward to rtDirector.Sweep.
 */
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace AnalysisStudio.LCR
{
	public partial class ControlPanelLCR : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController, IArrayControllerBase
	{
		/// <summary>
		/// Shared realtime director. It is set once by LoadRTDirector and used by nearly every
		/// handler; until then it is null.
		/// </summary>
		private DirectorOfRealtimeManagement rtDirector;

		/// <summary>
		/// Array window created on the first Array click. While it is non-null, the Array button
		/// stays disabled; arrayForm_FormClosing clears it.
		/// </summary>
		private UtilityArray arrayForm;

		/// <summary>
		/// True while the Sweep and AFM.Engaged handlers are attached. It stops LoadACQRTEvents
		/// from subscribing twice, which would make each request start two sweeps.
		/// </summary>
		private bool rtEventsLoaded;

		private bool showAdvancedPeakTrackParams;

		private ControlPanelLCRSettings controlPanelSettings = new ControlPanelLCRSettings();

		/// <summary>
		/// Reset by StartSweep and set by AbortSweep.
		/// </summary>
		private System.Threading.ManualResetEvent cxEvent = new System.Threading.ManualResetEvent(initialState: false);

		/// <summary>
		/// Starts true and is cleared in the Load handler after LoadLCRConfig. While it is true,
		/// the peak-track and filter handlers and UpdateImaging do nothing.
		/// </summary>
		private bool isLoading = true;

		private System.ComponentModel.IContainer components;

		private TableLayoutPanel tableLayoutPanel1;

		private Lorvovia.Controls.ControlTAGroupBox gbSweep;

		private FlowLayoutPanel layoutPanelSweep;

		private Label label1;

		private DataTextBox tbStart;

		private TableLayoutPanel paramEnd;

		private Label label2;

		private DataTextBox tbEnd;

		private TableLayoutPanel paramSweepRate;

		private Label label3;

		private DataTextBox tbSweepRate;

		private TableLayoutPanel paramDataRate;

		private Label label4;

		private DataTextBox tbDataRate;

		private TableLayoutPanel paramEnableImaging;

		private Label label5;

		private CheckBox chkEnableImaging;

		private Lorvovia.Controls.ControlTAGroupBox gbDrive;

		private FlowLayoutPanel layoutPanelDrive;

		private TableLayoutPanel paramDriveFrequency;

		private Label label6;

		private DataTextBox tbDriveFrequency;

		private TableLayoutPanel paramDriveStrength;

		private Label label7;

		private DataTextBox tbDriveStrength;

		private TableLayoutPanel paramStart;

		private AnalysisStudio.Controls.ClickToolStrip clickToolStrip1;

		private ToolStripButton buttonSweep;

		private ToolStripButton buttonAbort;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripButton buttonArray;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripButton buttonSettings;

		private Lorvovia.Controls.ControlTAGroupBox gbImaging;

		private TableLayoutPanel paramSweepDuration;

		private DataTextBox tb_duration;

		private TableLayoutPanel paramTrackingFreqRange;

		private DataTextBox tb_frequencyWidth;

		private Label label13;

		private Label label9;

		private TableLayoutPanel paramEnableImaging2;

		private CheckBox cb_enableImaging;

		private TableLayoutPanel paramSweepPoints;

		private DataTextBox tb_numOfPoints;

		private Label label11;

		private TableLayoutPanel paramTrackingThreshold;

		private DataTextBox tbTrackThreshold;

		private Label label10;

		private TableLayoutPanel paramTrackingMaxFreq;

		private DataTextBox tbTrackMaxFreq;

		private Label label12;

		private TableLayoutPanel paramTrackingMinFreq;

		private DataTextBox tbTrackMinFreq;

		private Label label14;

		private TableLayoutPanel paramFilterEnable;

		private Label label15;

		private CheckBox chkFilterEnable;

		private TableLayoutPanel paramFilterPoints;

		private DataTextBox tbFilterPoints;

		private Label label16;

		private Label label17;

		private LinkLabel linkShowMoreOrLess;

		private TableLayoutPanel tableLayoutPanel2;

		private FlowLayoutPanel flowLayoutPanel2;

		private FlowLayoutPanel flowLayoutPanel1;

		private TableLayoutPanel paramFilterDecay;

		private DataTextBox tbFilterDecay;

		private Label label8;

		private TableLayoutPanel tableLayoutPanel7;

		/// <summary>
		/// Copies SweepOutputChannels into a list and picks the first channel whose DataSignal is
		/// "TappingDriveFreq". List.Find returns null when no channel matches.
		/// </summary>
		private ChannelDefinition SweepChannel => new System.Collections.Generic.List<ChannelDefinition>(DataChannels.SweepOutputChannels).Find((ChannelDefinition v) => "TappingDriveFreq" == v.DataSignal);

		private DataValue SweepStart => tbStart.DataValue;

		private DataValue SweepEnd => tbEnd.DataValue;

		private DataValue SweepRate => tbSweepRate.DataValue;

		private DataValue DataRate => tbDataRate.DataValue;

		/// <summary>
		/// Span divided by rate, made positive so a downward sweep works too. For example, start
		/// 100 kHz, end 200 kHz at 10 kHz/s gives 10 s.
		/// </summary>
		private TimeSpan SweepDuration => TimeSpan.FromSeconds(Math.Abs((SweepEnd.Value - SweepStart.Value) / SweepRate.Value));

		/// <summary>
		/// Number of samples over the sweep. For example, a data rate of 100 per second over a 10 s
		/// duration rounds to 1000 points; StartSweep rejects anything below 2.
		/// </summary>
		private int SweepResolution => (int)Math.Round(DataRate.Value * SweepDuration.TotalSeconds);

		private bool ImagingIsEnabled
		{
			get
			{
				// All four conditions must hold: the checkbox is ticked, the AFM is in LCR mode,
				// acquisition is in LCR mode, and a scan is running. Only then do the value
				// handlers push changes live.
				if (cb_enableImaging.Checked && AnalysisStudio.AFM.AFMMode.LCR == rtDirector.AFM.AFMMode && DirectorOfRealtimeManagement.AcqMode.LCR == rtDirector.AcquisitionMode)
				{
					return rtDirector.AFM.IsScanning;
				}
				return false;
			}
		}

		private bool PeakTrackEnabled
		{
			get
			{
				return cb_enableImaging.Checked;
			}
			set
			{
				cb_enableImaging.Checked = value;
				// Every row in flowLayoutPanel1 except the enable checkbox's own row follows the
				// checkbox, so the user can always tick it again.
				foreach (Control control in flowLayoutPanel1.Controls)
				{
					if (control != paramEnableImaging2)
					{
						control.Enabled = PeakTrackEnabled;
					}
				}
				flowLayoutPanel2.Enabled = PeakTrackEnabled;
			}
		}

		/// <summary>
		/// The tracking window is centred on the AFM's current AC drive frequency, not on a value
		/// typed into this panel.
		/// </summary>
		private double PeakTrackFreqCenterHz => rtDirector.AFM.ACDriveFrequency;

		private double PeakTrackFreqWidthHz
		{
			get
			{
				return tb_frequencyWidth.Value;
			}
			set
			{
				tb_frequencyWidth.Value = value;
			}
		}

		private double PeakTrackThreshold
		{
			get
			{
				return tbTrackThreshold.Value;
			}
			set
			{
				tbTrackThreshold.Value = value;
			}
		}

		private double PeakTrackMaxFreqHz
		{
			get
			{
				return tbTrackMaxFreq.Value;
			}
			set
			{
				tbTrackMaxFreq.Value = value;
			}
		}

		private double PeakTrackMinFreqHz
		{
			get
			{
				return tbTrackMinFreq.Value;
			}
			set
			{
				tbTrackMinFreq.Value = value;
			}
		}

		private int PeakTrackSweepPoints
		{
			get
			{
				return (int)tb_numOfPoints.Value;
			}
			set
			{
				tb_numOfPoints.Value = value;
			}
		}

		private double PeakTrackSweepDurationSec
		{
			get
			{
				return tb_duration.Value;
			}
			set
			{
				tb_duration.Value = value;
			}
		}

		private bool FilterEnabled
		{
			get
			{
				return chkFilterEnable.Checked;
			}
			set
			{
				chkFilterEnable.Checked = value;
				// The points and decay rows are only editable while the filter is on.
				paramFilterPoints.Enabled = FilterEnabled;
				paramFilterDecay.Enabled = FilterEnabled;
			}
		}

		private int FilterPoints
		{
			get
			{
				return (int)tbFilterPoints.Value;
			}
			set
			{
				tbFilterPoints.Value = value;
			}
		}

		private double FilterDecay
		{
			get
			{
				return tbFilterDecay.Value;
			}
			set
			{
				tbFilterDecay.Value = value;
			}
		}

		private bool ShowAdvancedPeakTrackParams
		{
			get
			{
				return showAdvancedPeakTrackParams;
			}
			set
			{
				showAdvancedPeakTrackParams = value;
				// Toggling the flag rebuilds the layout at once, because the advanced panel
				// changes the panel's minimum width.
				UpdateDynamicLayout();
			}
		}

		/// <summary>
		/// Looks up the data channel named by the AFM's AC feedback input, ignoring case.
		/// UpdateThresholdChannel does the same lookup to set the threshold units.
		/// </summary>
		private DataChannel ImagingChannel => ConfigFile<ConfigFileDataChannels>.Config.GetChannel(rtDirector.AFM.ACFeedbackInput, StringComparison.InvariantCultureIgnoreCase);

		public event System.Func<bool> PreSweep;

		/// <summary>
		/// With no subscriber the sweep proceeds. If several handlers are attached, invoking the
		/// delegate returns only the last handler's result.
		/// </summary>
		private bool PreSweepNotify()
		{
			if (this.PreSweep != null)
			{
				return this.PreSweep();
			}
			return true;
		}

		public ControlPanelLCR()
		{
			InitializeComponent();
		}

		public void RegistrySaveState()
		{
			// The sweep boxes are stored as their display text, units included. Peak-track values
			// are not stored here; they go out through ConfigFileLCR.Serialize below.
			using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LCRControl"))
			{
				Program.RegSet(registryKey, "SweepStart", tbStart.Text);
				Program.RegSet(registryKey, "SweepEnd", tbEnd.Text);
				Program.RegSet(registryKey, "SweepRate", tbSweepRate.Text);
				Program.RegSet(registryKey, "DataRate", tbDataRate.Text);
				Program.RegSet(registryKey, "PeakTrackEnabled", PeakTrackEnabled);
				Program.RegSet(registryKey, "ShowAdvancedPeakTrackParams", ShowAdvancedPeakTrackParams);
			}
			controlPanelSettings.RegistrySaveState();
			ConfigFile<ConfigFileLCR>.Serialize();
		}

		public void RegistryRestoreState()
		{
			// CreateSubKey also opens an existing key, and creates it on the first run. Each
			// RegGet falls back to the box's current text when a value is absent.
			using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LCRControl"))
			{
				tbStart.Text = Program.RegGet(registryKey, "SweepStart", tbStart.Text);
				tbEnd.Text = Program.RegGet(registryKey, "SweepEnd", tbEnd.Text);
				tbSweepRate.Text = Program.RegGet(registryKey, "SweepRate", tbSweepRate.Text);
				tbDataRate.Text = Program.RegGet(registryKey, "DataRate", tbDataRate.Text);
				// The peak-track checkbox comes from the registry, while the nine tracking and
				// filter values come from the config file through LoadLCRConfig. The advanced flag
				// is applied last, so its layout pass sees the restored values.
				PeakTrackEnabled = Program.RegGetBool(registryKey, "PeakTrackEnabled", PeakTrackEnabled);
				LoadLCRConfig();
				ShowAdvancedPeakTrackParams = Program.RegGetBool(registryKey, "ShowAdvancedPeakTrackParams", ShowAdvancedPeakTrackParams);
			}
			controlPanelSettings.RegistryRestoreState();
		}

		public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
		{
			this.rtDirector = rtDirector;
			// The settings panel needs the same director before its own LoadRTEvents is called.
			controlPanelSettings.LoadRTDirector(this.rtDirector);
		}

		public void LoadRTEvents()
		{
			rtDirector.EnableControls += rtDirector_EnableControls;
			rtDirector.DisableControls += rtDirector_DisableControls;
			rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
			rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;
			rtDirector.AFM.AFMModeUpdated += AFM_AFMModeUpdated;
			ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
			rtDirector.AcquisitionModeChanged += rtDirector_AcquisitionModeChanged;
			ConfigFileLCR.ConfigChanged += LCR_ConfigChanged;
			// Runs the channel-change handler once immediately so the panel starts in step with
			// the current channel config.
			Config_DataChannelsChanged();
			controlPanelSettings.LoadRTEvents();
		}

		public void UnloadRTEvents()
		{
			rtDirector.EnableControls -= rtDirector_EnableControls;
			rtDirector.DisableControls -= rtDirector_DisableControls;
			rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
			rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;
			rtDirector.AFM.AFMModeUpdated -= AFM_AFMModeUpdated;
			ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
			rtDirector.AcquisitionModeChanged -= rtDirector_AcquisitionModeChanged;
			ConfigFileLCR.ConfigChanged -= LCR_ConfigChanged;
			controlPanelSettings.UnloadRTEvents();
			// Also drops the acquisition-mode subscriptions. The rtEventsLoaded guard makes this a
			// no-op when LCR mode was never entered.
			UnloadACQRTEvents();
		}

		private void LoadACQRTEvents()
		{
			if (!rtEventsLoaded)
			{
				rtEventsLoaded = true;
				// These Sweep events drive this panel only while acquisition is in LCR mode;
				// rtDirector_AcquisitionModeChanged attaches and detaches them.
				rtDirector.Sweep.ScanStartRequest += Sweep_ScanStartRequest;
				rtDirector.Sweep.AbortRequest += Sweep_AbortRequest;
				rtDirector.Sweep.ScanComplete += Sweep_ScanComplete;
				rtDirector.Sweep.EnableControls += Sweep_EnableControls;
				rtDirector.Sweep.DisableControls += Sweep_DisableControls;
				rtDirector.AFM.Engaged += AFM_Engaged;
			}
		}

		private void UnloadACQRTEvents()
		{
			if (rtEventsLoaded)
			{
				rtEventsLoaded = false;
				rtDirector.Sweep.ScanStartRequest -= Sweep_ScanStartRequest;
				rtDirector.Sweep.AbortRequest -= Sweep_AbortRequest;
				rtDirector.Sweep.ScanComplete -= Sweep_ScanComplete;
				rtDirector.Sweep.EnableControls -= Sweep_EnableControls;
				rtDirector.Sweep.DisableControls -= Sweep_DisableControls;
				rtDirector.AFM.Engaged -= AFM_Engaged;
			}
		}

		private void ControlPanelLCR_Load(object sender, EventArgs e)
		{
			// The config is copied while isLoading is still true, so handlers fired by these
			// assignments neither write back to the config nor call UpdateImaging. The flag is
			// then cleared, and the threshold range, layout and imaging are set up once.
			LoadLCRConfig();
			isLoading = false;
			UpdateThresholdChannel();
			UpdateDynamicLayout();
			UpdateImaging();
		}

		private void ControlPanelLCR_VisibleChanged(object sender, EventArgs e)
		{
			// When the panel is hidden, its floating windows go too. Closing the array form runs
			// arrayForm_FormClosing, which releases it unless an array run is active.
			if (rtDirector != null && !base.Visible)
			{
				if (arrayForm != null)
				{
					arrayForm.Close();
				}
				if (controlPanelSettings != null)
				{
					controlPanelSettings.Hide();
				}
			}
		}

		private void ControlPanelLCR_EnabledChanged(object sender, EventArgs e)
		{
			if (!base.Enabled)
			{
				controlPanelSettings.Hide();
			}
		}

		private void rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode obj)
		{
			try
			{
				// Leaving LCR mode detaches the sweep handlers, so Sweep requests no longer start
				// or abort LCR sweeps from this panel.
				if (DirectorOfRealtimeManagement.AcqMode.LCR.Equals(obj))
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
				Program.ShowErrorMessage(ex, "LCR Mode Error");
			}
		}

		private void Config_DataChannelsChanged()
		{
		}

		private void LCR_ConfigChanged()
		{
			try
			{
				// Reloads the boxes when the config file changes elsewhere. Any failure is
				// silently dropped here.
				LoadLCRConfig();
			}
			catch (Exception)
			{
			}
		}

		private void tbDriveFrequency_ValueUpdated()
		{
		}

		private void tbDriveStrength_ValueUpdated()
		{
		}

		private void chkEnableImaging_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void cb_enableImaging_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					// Assigning the property to itself reapplies the enabled state of the
					// dependent rows. UpdateImaging runs unconditionally, so unticking still
					// reaches LCRImagingSetup with imaging switched off.
					PeakTrackEnabled = PeakTrackEnabled;
					UpdateImaging();
				}
				catch (Exception e2)
				{
					Program.ShowErrorMessage(e2, "LCR Error");
				}
			}
		}

		private void tb_frequencyWidth_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					// The same pattern appears in every peak-track and filter handler. The change
					// reaches hardware only while imaging is active, then the value is stored in
					// the in-memory ConfigFileLCR config. If UpdateImaging throws, the config
					// write is skipped and the error is shown.
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.FreqWidthHz = PeakTrackFreqWidthHz;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tb_numOfPoints_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.SweepPoints = PeakTrackSweepPoints;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tb_duration_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.SweepDurationSec = PeakTrackSweepDurationSec;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tbTrackThreshold_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.Threshold = PeakTrackThreshold;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tbTrackMaxFreq_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.MaxFreqHz = PeakTrackMaxFreqHz;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tbTrackMinFreq_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.MinFreqHz = PeakTrackMinFreqHz;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void chkFilterEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					// As with the imaging checkbox, the self-assignment reapplies the enabled
					// state of the points and decay rows before the change is pushed and stored.
					FilterEnabled = FilterEnabled;
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.FilterEnabled = FilterEnabled;
				}
				catch (Exception e2)
				{
					Program.ShowErrorMessage(e2, "LCR Error");
				}
			}
		}

		private void tbFilterPoints_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.FilterPoints = FilterPoints;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void tbFilterDecay_ValueUpdated()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					if (ImagingIsEnabled)
					{
						UpdateImaging();
					}
					ConfigFile<ConfigFileLCR>.Config.PeakTrack.FilterDecay = FilterDecay;
				}
				catch (Exception e)
				{
					Program.ShowErrorMessage(e, "LCR Error");
				}
			}
		}

		private void buttonSettings_Click(object sender, EventArgs e)
		{
			try
			{
				// Show(this) sets the owner, which WinForms rejects for a form that is already
				// visible, so an open settings window takes the plain Show call.
				if (controlPanelSettings.Visible)
				{
					controlPanelSettings.Show();
				}
				else
				{
					controlPanelSettings.Show(this);
				}
			}
			catch (Exception e2)
			{
				Program.ShowErrorMessage(e2, "LCR Settings Error");
			}
		}

		private void buttonArray_Click(object sender, EventArgs e)
		{
			try
			{
				// The array window is built once and reused. It receives this panel as its
				// IArrayController, so its array runs go through the forwarding members at the end
				// of this class.
				if (arrayForm == null)
				{
					arrayForm = new UtilityArray(this);
					arrayForm.Text = "LCR Array";
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelLCR));
					arrayForm.scanToolStripButton.Image = (Image)resources.GetObject("buttonArray.Image");
					arrayForm.LoadRTManager(rtDirector);
					buttonArray.Enabled = false;
					arrayForm.parameterCreateTTM.Visible = false;
				}
				arrayForm.Show(this);
				// Closing later releases the form through arrayForm_FormClosing.
				arrayForm.FormClosing += arrayForm_FormClosing;
				arrayForm.m_chkCreateTTM.Checked = false;
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "LCR Error");
			}
		}

		private void buttonAbort_Click(object sender, EventArgs e)
		{
			try
			{
				AbortSweep();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "LCR Error");
			}
		}

		private void buttonSweep_Click(object sender, EventArgs e)
		{
			try
			{
				StartSweep();
			}
			catch (Exception ex)
			{
				Program.ShowErrorMessage(ex, "LCR Error");
			}
		}

		private void linkShowMoreOrLess_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				ShowAdvancedPeakTrackParams = !ShowAdvancedPeakTrackParams;
			}
			catch (Exception e2)
			{
				Program.ShowErrorMessage(e2, "Error");
			}
		}

		private void arrayForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// During an array run the reference is kept and the Array button stays disabled.
			if (arrayForm != null && !rtDirector.Sweep.ArrayMode)
			{
				arrayForm.FormClosing -= arrayForm_FormClosing;
				arrayForm = null;
				buttonArray.Enabled = true;
			}
		}

		private void rtDirector_DisableControls(object sender, DisableControlsEventArgs e)
		{
			// Director-wide disable and enable requests reuse the sweep handlers, so both sources
			// leave the buttons in the same state.
			Sweep_DisableControls(sender, e);
		}

		private void rtDirector_EnableControls()
		{
			Sweep_EnableControls();
		}

		private void AFM_ScanStopEvent()
		{
			// Scan events can arrive off the UI thread, so the handler re-enters itself on the UI
			// thread before touching controls.
			if (base.InvokeRequired)
			{
				Invoke(new Action(AFM_ScanStopEvent));
				return;
			}
			buttonSweep.Enabled = true;
			// Once scanning has stopped, ImagingIsEnabled is false, so this call switches peak
			// tracking off and refreshes the AFM mode.
			UpdateImaging();
		}

		private void AFM_ScanStartEvent()
		{
			if (base.InvokeRequired)
			{
				Invoke(new Action(AFM_ScanStartEvent));
				return;
			}
			// A running AFM scan blocks a manual sweep until AFM_ScanStopEvent re-enables the
			// button.
			buttonSweep.Enabled = false;
			if (ImagingIsEnabled)
			{
				UpdateImaging();
			}
		}

		private void AFM_Engaged()
		{
		}

		private void AFM_AFMModeUpdated(AnalysisStudio.AFM.AFMMode mode)
		{
			UpdateImaging();
		}

		private void Sweep_ScanStartRequest()
		{
			StartSweep();
		}

		private void Sweep_AbortRequest()
		{
			AbortSweep();
		}

		private void Sweep_ScanComplete()
		{
			// StartSweep forces the AFM into LCR mode, so after each sweep the director is asked
			// to refresh the AFM mode.
			rtDirector.AFM.DoUpdateAFMMode();
		}

		private void Sweep_DisableControls(object sender, DisableControlsEventArgs e)
		{
			gbDrive.Enabled = false;
			gbSweep.Enabled = false;
			// Abort is offered only when a controller is connected, the run is not a map, and the
			// operation reports itself as cancellable.
			buttonAbort.Enabled = (rtDirector.Sweep.ControllerConnected() && !rtDirector.Sweep.MapMode && e.IsCancellableOperation);
			buttonSweep.Enabled = false;
			buttonArray.Enabled = false;
			buttonSettings.Enabled = false;
		}

		private void Sweep_EnableControls()
		{
			// During an array or map run the controls stay disabled. Array is re-enabled only when
			// no array window is open.
			if (!rtDirector.Sweep.ArrayMode && !rtDirector.Sweep.MapMode)
			{
				gbDrive.Enabled = true;
				gbSweep.Enabled = true;
				buttonAbort.Enabled = false;
				buttonSweep.Enabled = true;
				buttonArray.Enabled = (arrayForm == null);
				buttonSettings.Enabled = true;
			}
		}

		private void UpdateThresholdChannel()
		{
			if (!base.DesignMode)
			{
				DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(rtDirector.AFM.ACFeedbackInput, StringComparison.InvariantCultureIgnoreCase);
				DataValue dataValue = tbTrackThreshold.DataValue;
				// With no usable feedback channel the threshold becomes a unitless, unbounded
				// zero.
				if (channel == null || channel.IsDisabled)
				{
					dataValue.Metric = Metric.None;
					dataValue.Prefix = Prefix.None;
					dataValue.RangeMin = double.NegativeInfinity;
					dataValue.RangeMax = double.PositiveInfinity;
					dataValue.Value = 0.0;
				}
				else
				{
					dataValue.Metric = channel.Metric;
					dataValue.Prefix = channel.Prefix;
					// Phase channels allow ±360, frequency channels 0.1 to 1e6, and amplitude
					// channels start at 0.
					if (channel.IsPhaseChannel)
					{
						dataValue.RangeMin = -360.0;
						dataValue.RangeMax = 360.0;
					}
					else if (channel.IsFrequencyChannel)
					{
						dataValue.RangeMin = 0.1;
						dataValue.RangeMax = 1000000.0;
					}
					else
					{
						if (channel.IsAmplitudeChannel)
						{
							dataValue.RangeMin = 0.0;
						}
						else
						{
							// Other channels span ±10 through the channel's scale and offset,
							// converted to its prefix. For example, with scale 0.5 and offset 0.1
							// the unprefixed range is -4.9 to 5.1.
							dataValue.RangeMin = DataValue.Convert(-10.0 * channel.Scale + channel.Offset, Prefix.None, channel.Prefix);
						}
						dataValue.RangeMax = DataValue.Convert(10.0 * channel.Scale + channel.Offset, Prefix.None, channel.Prefix);
					}
				}
			}
		}

		private void UpdateDynamicLayout()
		{
			// Layout is suspended so the toggled panel and the new minimum size take effect in one
			// pass; finally resumes it even on failure.
			SuspendLayout();
			try
			{
				linkShowMoreOrLess.Text = (ShowAdvancedPeakTrackParams ? "...less" : "more...");
				flowLayoutPanel2.Visible = ShowAdvancedPeakTrackParams;
				// Forces tableLayoutPanel2 to resize for the shown or hidden advanced panel before
				// its Width is read below.
				tableLayoutPanel2.PerformLayout();
				// The minimum width is the imaging group's offset plus the inner table's right
				// edge and the right margins and paddings. The height is left unchanged.
				base.MinimumSize = new Size(gbImaging.Left + gbImaging.Margin.Right + gbImaging.Padding.Right + tableLayoutPanel2.Left + tableLayoutPanel2.Width + tableLayoutPanel2.Margin.Right + tableLayoutPanel2.Padding.Right + tableLayoutPanel1.Margin.Right + tableLayoutPanel1.Padding.Right, base.MinimumSize.Height);
			}
			finally
			{
				ResumeLayout();
			}
		}

		private void LoadLCRConfig()
		{
			// Copies the nine tracking and filter values from the config into the boxes. The
			// enable checkbox is not part of this config; it is restored from the registry.
			ConfigFileLCR.PeakTrackParams peakTrack = ConfigFile<ConfigFileLCR>.Config.PeakTrack;
			PeakTrackFreqWidthHz = peakTrack.FreqWidthHz;
			PeakTrackThreshold = peakTrack.Threshold;
			PeakTrackMaxFreqHz = peakTrack.MaxFreqHz;
			PeakTrackMinFreqHz = peakTrack.MinFreqHz;
			PeakTrackSweepPoints = peakTrack.SweepPoints;
			PeakTrackSweepDurationSec = peakTrack.SweepDurationSec;
			FilterEnabled = peakTrack.FilterEnabled;
			FilterPoints = peakTrack.FilterPoints;
			FilterDecay = peakTrack.FilterDecay;
		}

		private void StartSweep()
		{
			// Cleared before each sweep; AbortSweep sets it again.
			cxEvent.Reset();
			// A PreSweep handler returning false cancels the sweep silently, with no error and no
			// change to controls.
			if (PreSweepNotify())
			{
				try
				{
					AnalysisStudio.Sweep.SweepParameters sweepParameters = new AnalysisStudio.Sweep.SweepParameters();
					sweepParameters.SweepChannel = SweepChannel;
					sweepParameters.Start = SweepStart.Value;
					sweepParameters.End = SweepEnd.Value;
					sweepParameters.Duration = SweepDuration;
					sweepParameters.AcqChannels = controlPanelSettings.AcqChannels;
					sweepParameters.Resolution = SweepResolution;
					sweepParameters.IsBiDirectional = controlPanelSettings.SweepBothWays;
					sweepParameters.NumIterations = 1;
					// Local clock time at the moment the request is built.
					sweepParameters.TimeStamp = DateTime.Now;
					// Rejects a near-zero span, fewer than two points, or a duration under 1 ms.
					// For example, 100 to 200 kHz at 10 kHz/s with a data rate of 0.1 gives a
					// resolution of 1, so it is refused.
					if (Math.Abs(sweepParameters.Start - sweepParameters.End) < 1E-06 || sweepParameters.Resolution < 2 || sweepParameters.Duration < TimeSpan.FromMilliseconds(1.0))
					{
						throw new Exception("bad sweep parameters");
					}
					// The AFM is put in LCR mode before the controller starts; Sweep_ScanComplete
					// refreshes the mode afterwards.
					rtDirector.AFM.CoerceAFMMode(AnalysisStudio.AFM.AFMMode.LCR);
					rtDirector.Sweep.StartSweep(sweepParameters);
				}
				catch (Exception e)
				{
					// Any failure re-enables the controls before the exception is passed on. The
					// button handler shows it; Sweep_ScanStartRequest has no catch of its own.
					rtDirector.Sweep.DoEnableControls();
					throw e;
				}
			}
		}

		private void AbortSweep()
		{
			// Set before the controller is told to stop.
			cxEvent.Set();
			rtDirector.Sweep.StopSweep();
		}

		private void UpdateImaging()
		{
			if (!isLoading && !base.DesignMode)
			{
				try
				{
					// Sends the full current state on every call, including the enable flag, so
					// the same call both configures and switches off tracking.
					rtDirector.Sweep.LCRImagingSetup(ImagingIsEnabled, PeakTrackFreqCenterHz, PeakTrackFreqWidthHz, ImagingChannel, PeakTrackThreshold, PeakTrackMaxFreqHz, PeakTrackMinFreqHz, PeakTrackSweepPoints, PeakTrackSweepDurationSec, FilterEnabled, FilterPoints, FilterDecay);
					if (!ImagingIsEnabled)
					{
						Exception err = null;
						// The AFM mode refresh runs on the UI thread. Its exception is captured
						// inside the delegate and rethrown on the calling thread.
						Invoke((Action)delegate
						{
							try
							{
								rtDirector.AFM.DoUpdateAFMMode();
							}
							catch (Exception ex)
							{
								err = ex;
							}
						});
						if (err != null)
						{
							throw err;
						}
					}
				}
				catch (Exception innerException)
				{
					// Every failure from setup or the mode refresh is wrapped in this message,
					// with the original kept as the inner exception.
					throw new Exception("Unable to configure LCR imaging.", innerException);
				}
			}
		}

		void IArrayController.DoEnableControls()
		{
			// The IArrayController members forward straight to rtDirector.Sweep, so the array
			// window drives the same sweep controller as this panel.
			rtDirector.Sweep.DoEnableControls();
		}

		bool IArrayController.ArrayMode
		{
			get
			{
				return rtDirector.Sweep.ArrayMode;
			}
			set
			{
				rtDirector.Sweep.ArrayMode = value;
			}
		}

		bool IArrayController.MapMode
		{
			get
			{
				return rtDirector.Sweep.MapMode;
			}
			set
			{
				rtDirector.Sweep.MapMode = value;
			}
		}

		int IArrayController.CurrentMapVertex
		{
			get
			{
				return rtDirector.Sweep.CurrentMapVertex;
			}
			set
			{
				rtDirector.Sweep.CurrentMapVertex = value;
			}
		}

		void IArrayController.ArrayCompleteNotify()
		{
			rtDirector.Sweep.ArrayCompleteNotify();
		}

		void IArrayController.ScanStartRequestNotify()
		{
			rtDirector.Sweep.ScanStartRequestNotify();
		}

		void IArrayController.AbortRequestNotify()
		{
			rtDirector.Sweep.AbortRequestNotify();
		}

		void IArrayController.UpdateMapParametersNotify(MapParameters mapParams)
		{
			rtDirector.Sweep.UpdateMapParametersNotify(mapParams);
		}

		event ArrayCompleteHandler IArrayController.ArrayComplete
		{
			add
			{
				// Handlers added through the interface are attached directly to the Sweep event,
				// not wrapped by this panel.
				rtDirector.Sweep.ArrayComplete += value;
			}
			remove
			{
				rtDirector.Sweep.ArrayComplete -= value;
			}
		}

		event ArrayNextScanRequestHandler IArrayController.ArrayNextScanRequest
		{
			add
			{
				rtDirector.Sweep.ArrayNextScanRequest += value;
			}
			remove
			{
				rtDirector.Sweep.ArrayNextScanRequest -= value;
			}
		}

		event ScanCompleteHandler IArrayController.ScanComplete
		{
			add
			{
				rtDirector.Sweep.ScanComplete += value;
			}
			remove
			{
				rtDirector.Sweep.ScanComplete -= value;
			}
		}

		event AbortRequestHandler IArrayController.AbortRequest
		{
			add
			{
				rtDirector.Sweep.AbortRequest += value;
			}
			remove
			{
				rtDirector.Sweep.AbortRequest -= value;
			}
		}

		event EnableControlsHandler IArrayController.EnableControls
		{
			add
			{
				rtDirector.Sweep.EnableControls += value;
			}
			remove
			{
				rtDirector.Sweep.EnableControls -= value;
			}
		}

		event DisableControlsHandler IArrayController.DisableControls
		{
			add
			{
				rtDirector.Sweep.DisableControls += value;
			}
			remove
			{
				rtDirector.Sweep.DisableControls -= value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer-created components, then lets the base control dispose itself.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
