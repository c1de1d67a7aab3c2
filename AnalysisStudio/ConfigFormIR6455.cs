/*
 * Edits the controller settings held in the shared ConfigFileIR6455 instance through a tabbed
 * Windows Forms dialog, and writes each change back as soon as a control reports it. The
 * constructor shows, hides or relabels groups for the connected system type, fills every combo box
 * from the static definition lists, and hooks the form's Load and closing events plus three text
 * boxes' ValueUpdated events. ConfigFormIR6455_Load then copies the stored settings into the
 * controls. A loading flag stays true from construction until Load finishes, and every change
 * handler returns early while it is set, so filling the controls writes nothing back. Handlers for
 * trigger, TTL and DAC outputs, the delayed laser pulse, the pulse source and the low-pass filter
 * also ask an initialized realtime director to reconfigure hardware, while background and
 * fast-spectra settings go to the separate ConfigFileNanoIR instance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Lorvovia.Metric;
using Lorvovia.Config;
using Lorvovia.Utilities;

namespace AnalysisStudio
{
	public partial class ConfigFormIR6455 : Form
	{
		#region Member Variables
		/// <summary>
		/// Can be null; each use below tests it before dereferencing.
		/// </summary>
		private DirectorOfRealtimeManagement	m_rtDirector		= null;		// Keep a reference to DirectorOfRealtimeManagement for notifications.
		/// <summary>
		/// Holds the ConfigFileIR6455.Config instance fetched in the constructor. Handlers assign
		/// into it directly as each control changes, and the dialog keeps no separate copy of the
		/// edited values.
		/// </summary>
		private Lorvovia.Config.ConfigFileIR6455	m_configFile;

		#endregion

		#region Private Controls
		/// <summary>
		/// Designer container for components; it is released in Dispose.
		/// </summary>
		private IContainer components;
		private Button m_btnCancel;
		private Button m_btnOK;
		private GroupBox m_gbInput1;
		private CheckBox m_cbHighPassFilter1;
		private CheckBox m_cb10xGain1;
		private CheckBox m_cb10xGain3;
		private CheckBox m_cbHighPassFilter3;
		private GroupBox m_gbInput3;
		private CheckBox m_cb10xGain2;
		private CheckBox m_cbHighPassFilter2;
		private GroupBox m_gbInput2;
		private GroupBox m_gbRingAcq;
        private Label label7;
        private DataTextBox m_tbSettleTime;
		private Label label6;
		private ComboBox m_cbSampleRate;
        private Label label18;
        private DataTextBox m_tbDelay;
		private GroupBox m_gbBackgroundAcq;
		private Label label1;
        private DataTextBox m_tbBackgroundDelay;
		private Label label2;
		/// <summary>
		/// The selected index and the DGMode enum value are used interchangeably, so the order of
		/// items in this combo must match the enum's numeric values.
		/// </summary>
		private ComboBox m_cbDGMode;
        private Label label3;
		/// <summary>
		/// Saved by position as RingInputIndex, so reordering LockinInputList.Items changes which
		/// input a saved index selects.
		/// </summary>
		private ComboBox m_cbRingInput;
		private GroupBox m_gbBeamPath;
		private CheckBox m_chkEnableRotaryPolarizer;
		private TableLayoutPanel m_gbInputs;
		private GroupBox m_gbSignalDrive;
		private TableLayoutPanel tableLayoutPanel4;
		private ComboBox m_cbAuxDrive;
		private Label label5;
		private Label label8;
		private Label label9;
		private ComboBox m_cbLCRDrive;
		private ComboBox m_cbTappingDrive;
		private TableLayoutPanel tableLayoutPanel5;
		private TableLayoutPanel tableLayoutPanel6;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel7;
		private TableLayoutPanel tableLayoutPanel8;
		private TableLayoutPanel tableLayoutPanel10;
		private TableLayoutPanel tableLayoutPanel9;
		private CheckBox m_chkEnableIRPowerAcq;
		private CheckBox m_chkEnableFocusCorrection;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private ComboBox m_cbLockin1Input;
		private ComboBox m_cbLockin1Ref;
		private ComboBox m_cbLockin2Input;
		private ComboBox m_cbLockin2Ref;
		private DataTextBox m_tbRef2Multiplier;
		private Label label16;
		private CheckBox m_chkLowPassEnable2;
		private ComboBox m_cbForceModDrive;
		private Label label17;

		private GroupBox m_gbTriggerOut1;
		private TableLayoutPanel tableLayoutPanel11;
		private FlowLayoutPanel flowLayoutPanel1;
		private RadioButton m_rbPulseHigh;
		/// <summary>
		/// Has no state of its own in the config: polarity is saved from m_rbPulseHigh, and Load
		/// sets this button to the opposite of it.
		/// </summary>
		private RadioButton m_rbPulseLow;
		private Label label112;
		private DataTextBox m_tbPulseWidth;
		private CheckBox chkEOLPulse;
		private Label label113;
		private CheckBox m_chkTrig1ForceCurveEnabled;
		private FlowLayoutPanel flowLayoutPanel2;
        private CheckBox m_chkEnableAntiBacklash;
		private GroupBox gbTrigOut2;
		private TableLayoutPanel tableLayoutPanel12;
		private CheckBox chkTrig2LaserPulseEnabled;
		private DataTextBox tbTrig2Delay;
		private DataTextBox tbTrig2HoldTime;
		private Label label4;
		private Label label10;
		private Label label19;
		private DataTextBox tbTrig2RestTime;
		private Label label20;
		private ComboBox m_cbBackgroundSampleRate;
		private GroupBox m_gbLockin;
		private TableLayoutPanel tableLayoutPanel2;
		private Label label21;
		private ComboBox m_cbLockin2SampleRate;
		private GroupBox groupLowPass;
		private TableLayoutPanel tableLayoutPanel13;
		private DataTextBox tbLowPassCutoff;
		private DataTextBox tbLowPassSlope;
		private Label label22;
		private Label label23;
		private CheckBox m_chkTrig1AcqEnabled;
		private TabControl tabControl1;
		private TabPage tabPageInputs;
		private TableLayoutPanel tableLayoutPanel14;
		private GroupBox groupLockin1;
		private TableLayoutPanel tableLayoutPanel15;
		private Label label24;
		private CheckBox m_chkLowPassEnable1;
		private Label label25;
		private ComboBox m_cbLockin1SampleRate;
		private TabPage tabPageOutputs;
		private TableLayoutPanel tableLayoutPanel16;
		private TabPage tabPageAdvanced;
		private TableLayoutPanel tableLayoutPanel17;
		private TableLayoutPanel tableLayoutPanel18;
		private DataTextBox m_tbTimeConstant1;
		private Label label26;
		private DataTextBox m_tbTimeConstant2;
		private Label label27;
		private CheckBox chkTrig1DelayedPulse;
		private Label labelTrig1DelayedPulseDelay;
		private DataTextBox tbTrig1DelayedPulseDelay;
		private Label label28;
		private ComboBox m_cbZDriveRoute;
		private GroupBox m_gbSignalRouting;
		private TableLayoutPanel tableLayoutPanel19;
		private ComboBox m_cbTappingDriveRoute;
		private Label label29;
		private Label label30;
		private Label label15;
		private ComboBox cbLaserPulseSource;
		/// <summary>
		/// Offers only the Minimum mode entry, while cbLockinTcMode2 is bound to every
		/// LockinTcModeDefinition.
		/// </summary>
		private ComboBox cbLockinTcMode1;
		private ComboBox cbLockinTcMode2;
		private DataTextBox tbBackgroundSampleSize;
		private Label label31;

		private CheckBox chkPerStageBeamAdjust;
		private GroupBox gbOtherTTL;
		private TableLayoutPanel tableLayoutPanel3;
		private CheckBox chkEOFPulse;
		private Label label32;
		private GroupBox gbDevice;
		private TableLayoutPanel tableLayoutPanel20;
		private Label label33;
		private CheckBox chkUseDeviceId;
		private Label label34;
		private DataTextBox tbDeviceId;
		private Button btnSetDeviceId;
		/// <summary>
		/// Items are plain pin-name strings, and the chosen string itself is saved as
		/// PulseEOF.strOutput.
		/// </summary>
		private ComboBox cbEOFPulsePin;
		private ComboBox cbEOLPulsePin;
		private CheckBox chkAFMIRAmplitude;
		private ComboBox cbAFMIRAmpDAC;

		/// <summary>
		/// Prevents notifications from config control events back to the hardware.
		/// </summary>
		private bool loading = true;

		#endregion

		#region Construction
		/// <summary>
		/// InitializeComponent must build the controls before anything here touches them.
		/// rtDirector may be null; in that case all system-specific visibility changes are skipped
		/// and the controls keep their designer visibility.
		/// </summary>
		public ConfigFormIR6455(DirectorOfRealtimeManagement rtDirector)
		{
			this.InitializeComponent();

			this.m_configFile		= Lorvovia.Config.ConfigFileIR6455.Config;
			this.m_rtDirector	= rtDirector;

            // Without a director and its hardware configuration, the group visibility below is not
            // changed at all.
            if (this.m_rtDirector != null && this.m_rtDirector.HardwareConfig != null)
            {
                // isIR1 is set for the first and second case groups, isIR2 only for the second
                // group, and isIR1or2 only for the last case. A system type not listed leaves all
                // three false and hides every group they control.
                bool isIR1 = false;
                bool isIR1or2 = false;
                bool isIR2 = false;
                switch (m_rtDirector.HardwareConfig.System)
                {
                    case SystemConfig.NANOIR:
                        isIR1 = true;
                        break;
                    case SystemConfig.NANOIR2:
                    case SystemConfig.NANOIR2S:
                    case SystemConfig.Mirage:
                    case SystemConfig.NANOIR3:
                    case SystemConfig.NANOIR3S:
                        isIR1 = true; // IR1 and IR2 share IR1 features (ie. focus correction controls, etc.)
                        isIR2 = true;
                        break;
                    case SystemConfig.AFMPLUS:
                        isIR1or2 = true;
                        break;
                }

                // The Z drive route selector and its label appear only for the second case group.
                // Load may also disable them when Z drive routing control is off.
                this.m_cbZDriveRoute.Visible = isIR2;
                this.label28.Visible = isIR2;

                // These four groups follow isIR1, so they are hidden for the last case group and
                // for unlisted system types.
                this.m_gbRingAcq.Visible = isIR1;
                this.m_gbBackgroundAcq.Visible = isIR1;
                this.m_gbBeamPath.Visible = isIR1;
                this.gbTrigOut2.Visible = isIR1;

                if (isIR1)
                {
                    // IR1 specific: Sets these controls to reflect NIR specific functionality (if present).
                    this.m_gbInput3.Text = "Laser Power";
                }
                else if(isIR1or2)
                {
                    // AFM+ systems name the third input after its lockin input.
                    this.m_gbInput3.Text = LockinInputList.Get(LOCKIN_INPUT.HSADC3).ToString();
                }
                // Input 3 is shown for every listed system type and hidden otherwise, after its
                // caption has been chosen above.
                this.m_gbInput3.Visible = isIR1 || isIR1or2;

                // Needs an isIR1 system, an actuator object, and that actuator reporting a rotary
                // polarizer. The && order stops at a null Actuators before IRHasRotaryPolarizer is
                // read.
                this.m_chkEnableRotaryPolarizer.Visible = isIR1 && this.m_rtDirector.Actuators != null && this.m_rtDirector.Actuators.IRHasRotaryPolarizer;
                // Visible only when the laser object implements ILaserSweepable2. The checkbox
                // value itself lives in ConfigFileNanoIR's FastSpectra settings.
                this.chkPerStageBeamAdjust.Visible = m_rtDirector.NanoIR.IRLaser is Lorvovia.IRLaserCtrl.ILaserSweepable2;
            }

			// Populate ring input list
			this.ConstructInputLists();
			// Populate AC routing lists
			this.ConstructACRoutingLists();
			// Populate lockin routing lists
			this.ConstructLockinRoutingLists();
			// Populate lockin time constant lists
			this.ConstructLockinTcLists();
			// Populate sample rate lists
			this.ConstructSampleRateLists();
			// Populate laser pulse lists
			this.ConstructLaserPulseLists();
			// Populate other lists
			this.ConstructMiscLists();

			// Load runs when the form is first shown, after construction, so it can rely on the
			// combo lists filled above.
			this.Load					+= new EventHandler(this.ConfigFormIR6455_Load);
			this.FormClosing			+= new FormClosingEventHandler(this.ConfigFormIR6455_FormClosing);

			// Only these three value events are attached here; like every other handler, theirs
			// ignore updates while loading is still true.
			this.m_tbSettleTime.ValueUpdated		+= new ValueUpdatedHandler(this.m_tbSettleTime_ValueUpdated);
			this.m_tbDelay.ValueUpdated				+= new ValueUpdatedHandler(this.m_tbDelay_ValueUpdated);
			this.m_tbBackgroundDelay.ValueUpdated	+= new ValueUpdatedHandler(this.m_tbBackgroundDelay_ValueUpdated);
		}

		#region UI Lists Setup
		/// <summary>
		/// Constructs the input list used to populate m_cbRingInput.
		/// </summary>
		private void ConstructInputLists()
		{
			// Clearing first keeps a repeated call from duplicating entries; the other list
			// builders follow the same step.
			m_cbRingInput.Items.Clear();
            m_cbRingInput.Items.AddRange(LockinInputList.Items.ToArray());
		}

		/// <summary>
		/// Constructs the AC drive, Z drive and Tapping drive lists.
		/// </summary>
		private void ConstructACRoutingLists()
		{
			// Each of the four AC drive combos gets its own array of the same ACDriveList items,
			// so their Items collections are independent. Load selects in each of them through
			// ACDriveList.Get.
			m_cbTappingDrive.Items.Clear();
			m_cbForceModDrive.Items.Clear();
			m_cbLCRDrive.Items.Clear();
			m_cbAuxDrive.Items.Clear();
			m_cbZDriveRoute.Items.Clear();
			m_cbTappingDriveRoute.Items.Clear();

			m_cbTappingDrive.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.ACDriveList.Items.ToArray());
			m_cbForceModDrive.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.ACDriveList.Items.ToArray());
			m_cbLCRDrive.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.ACDriveList.Items.ToArray());
			m_cbAuxDrive.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.ACDriveList.Items.ToArray());
			m_cbZDriveRoute.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.ZDriveRouteList.Items.ToArray());
			m_cbTappingDriveRoute.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.TappingRouteList.Items.ToArray());
		}

		/// <summary>
		/// Constructs the lockin input and reference lists.
		/// </summary>
		private void ConstructLockinRoutingLists()
		{
			// Lockin 1 is limited to one fixed input and one fixed reference, so it cannot be
			// rerouted from this dialog. Load still tries the stored values and falls back to
			// index 0.
			m_cbLockin1Input.Items.Clear();
			m_cbLockin1Input.Items.Add(LockinInputList.Get(LOCKIN_INPUT.DEFLECTION));

			m_cbLockin1Ref.Items.Clear();
			m_cbLockin1Ref.Items.Add(LockinRefList.Get(LOCKIN_REF.FREQ1));

			// Lockin 2 uses DataSource binding instead of Items and so lists every input and
			// reference. A bound combo's Items cannot be edited directly, so calling this again
			// rebinds rather than clearing.
			m_cbLockin2Input.DataSource = LockinInputList.Items;
			m_cbLockin2Ref.DataSource = LockinRefList.Items;
		}

		/// <summary>
		/// Constructs the lockin time constant lists.
		/// </summary>
		private void ConstructLockinTcLists()
		{
			this.cbLockinTcMode1.Items.Clear();
			this.cbLockinTcMode1.Items.Add(LockinTcModeDefinition.Get(LockinTcMode.Minimum));

			// Binding lockin 2 to LockinTcModeDefinition.Items gives it every defined mode.
			// Picking one whose Mode is Manual shows m_tbTimeConstant2.
			this.cbLockinTcMode2.DataSource = LockinTcModeDefinition.Items;
		}

		/// <summary>
		/// Constructs the sample rate lists.
		/// </summary>
		private void ConstructSampleRateLists()
		{
			m_cbSampleRate.Items.Clear();
			m_cbBackgroundSampleRate.Items.Clear();
			m_cbLockin1SampleRate.Items.Clear();
			m_cbLockin2SampleRate.Items.Clear();

			// Ring and background rates come from UtilityLockin.ValidSampleRates and are saved by
			// their ToString text. The two lockin rate combos use LockinSampleRateList instead.
			m_cbSampleRate.Items.AddRange(UtilityLockin.ValidSampleRates);
			m_cbBackgroundSampleRate.Items.AddRange(UtilityLockin.ValidSampleRates);
			m_cbLockin1SampleRate.Items.AddRange(LockinSampleRateList.Items.ToArray());
			m_cbLockin2SampleRate.Items.AddRange(LockinSampleRateList.Items.ToArray());
		}

		/// <summary>
		/// Constructs the laser pulse source list.
		/// </summary>
		private void ConstructLaserPulseLists()
		{
			this.cbLaserPulseSource.Items.Clear();
			// Load picks the configured source from this list and shows the first entry when that
			// lookup throws.
			this.cbLaserPulseSource.Items.AddRange(Lorvovia.Config.ConfigFileIR6455.LaserPulseSourceList.Items.ToArray());
		}

		/// <summary>
		/// Constructs the list of additional TTL pins.
		/// </summary>
		private void ConstructMiscLists()
		{
			// Pin names are fixed strings rather than definition objects. The EOF and EOL combos
			// share the eight dOut names, and the AFM-IR amplitude combo takes the six dac names.
			// Load selects a stored name only when it matches one of these exactly.
			string[] dacOuts = new string[] { "dac1", "dac2", "dac3", "dac4", "dac5", "dac6" };
			string[] dOuts = new string[] { "dOut0", "dOut1", "dOut2", "dOut3", "dOut4", "dOut5", "dOut6", "dOut7" };

			this.cbEOFPulsePin.Items.Clear();
			this.cbEOFPulsePin.Items.AddRange(dOuts);

			this.cbEOLPulsePin.Items.Clear();
			this.cbEOLPulsePin.Items.AddRange(dOuts);

			this.cbAFMIRAmpDAC.Items.Clear();
			this.cbAFMIRAmpDAC.Items.AddRange(dacOuts);
		}
		#endregion

        /// <summary>
        /// Enables the Trig1 delayed-pulse checkbox only while Trig2 laser pulses are enabled in
        /// the config. Its delay field shows only when both that and the delayed-pulse flag are on.
        /// Called from Load, after the delayed-pulse checkbox changes, and after the laser pulse
        /// source changes.
        /// </summary>
        private void UpdateDelayedLaserPulseLayout()
        {
            this.chkTrig1DelayedPulse.Enabled = m_configFile.Trig2LaserPulseEnabled;
            // Unchecking here keeps the checkbox from showing an option that cannot apply while
            // Trig2 pulses are off.
            if (!m_configFile.Trig2LaserPulseEnabled)
            {
                this.chkTrig1DelayedPulse.Checked = false;
            }

            // Reads the config rather than the checkbox. During Load, when writes are suppressed,
            // the delay field therefore stays hidden even if Trig1DelayedLaserPulseEnabled is
            // still true in the config. Example: Trig2 on and delayed on shows the delay; Trig2
            // off hides it whatever the delayed flag holds.
            bool enableDelay = m_configFile.Trig2LaserPulseEnabled && m_configFile.Trig1DelayedLaserPulseEnabled;
            this.labelTrig1DelayedPulseDelay.Visible = enableDelay;
            this.tbTrig1DelayedPulseDelay.Visible = enableDelay;
        }

        /// <summary>
        /// Indicates TTL pins must be updated or synced in their controllers.
        /// </summary>
        private void UpdateTTLSync()
        {
            // Nothing is pushed to hardware before the director is initialized. Callers write the
            // config first and then call this, so each controller reconfigures from the new
            // values.
            if (this.m_rtDirector != null && this.m_rtDirector.IsInitialized())
            {
                // Force and AFM resync only while they are running or scanning; an idle one is
                // left untouched.
                if (this.m_rtDirector.Force != null && this.m_rtDirector.Force.IsRunning)
                {
                    this.m_rtDirector.Force.ConfigTTLSync();
                }

                if (this.m_rtDirector.AFM != null && this.m_rtDirector.AFM.IsScanning)
                {
                    this.m_rtDirector.AFM.ConfigTTLSync();
                }

                // The AFM-IR amplitude DAC is reconfigured whenever NanoIR exists, whether or not
                // anything is running.
                if (this.m_rtDirector.NanoIR != null)
                {
                    this.m_rtDirector.NanoIR.ConfigAFMIRAmpDAC();
                }
            }
        }

		/// <summary>
		/// Copies every stored setting into the controls. The whole body runs with loading still
		/// true, so the change events raised by these assignments write nothing back. The finally
		/// block then clears the flag, even after an error.
		/// </summary>
		private void ConfigFormIR6455_Load(object sender, EventArgs e)
		{
			// An exception from any plain assignment aborts the remaining ones, leaves later
			// controls at their designer values and shows one combined error. The lookups wrapped
			// in their own try blocks instead fall back to the first entry and let loading
			// continue.
			try
			{
                this.m_cb10xGain1.Checked = this.m_configFile.HSInput1.Gain10xEnabled;
                this.m_cbHighPassFilter1.Checked = this.m_configFile.HSInput1.HighpassEnabled;
                this.m_cb10xGain2.Checked = this.m_configFile.HSInput2.Gain10xEnabled;
                this.m_cbHighPassFilter2.Checked = this.m_configFile.HSInput2.HighpassEnabled;
                this.m_cb10xGain3.Checked = this.m_configFile.HSInput3.Gain10xEnabled;
                this.m_cbHighPassFilter3.Checked = this.m_configFile.HSInput3.HighpassEnabled;
                // A stored index outside the list range makes SelectedIndex throw, which ends
                // loading through the outer catch.
                this.m_cbRingInput.SelectedIndex = this.m_configFile.RingInputIndex;
                // The DGMode enum value is used directly as the combo index, and
                // m_cbDGMode_SelectedIndexChanged casts it back the same way.
                this.m_cbDGMode.SelectedIndex = (int)this.m_configFile.DGMode;
                // Delay and SettleTime go through ValueMicro and ValueMilli here and in their
                // handlers, so a stored number comes back in the same scale it was saved in.
                this.m_tbDelay.ValueMicro = this.m_configFile.Delay;
                this.m_cbSampleRate.SelectedIndex = this.m_configFile.SampleRateIndex();
                this.m_tbSettleTime.ValueMilli = this.m_configFile.SettleTime;

                // Background settings live in ConfigFileNanoIR. When none exist, a fresh
                // BackgroundSettings supplies display defaults without being stored; the handlers
                // below create and store one only on the first edit.
                this.m_tbBackgroundDelay.Value = (Lorvovia.Config.ConfigFileNanoIR.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).delay.Value;
                this.m_cbBackgroundSampleRate.SelectedIndex = ConfigFileIR6455.SampleRateIndex((Lorvovia.Config.ConfigFileNanoIR.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleRate.String);
                this.tbBackgroundSampleSize.Value = (Lorvovia.Config.ConfigFileNanoIR.Config.Background ?? new ConfigFileNanoIR.BackgroundSettings()).sampleSize;

                this.tbLowPassCutoff.Value = this.m_configFile.LowPass.Cutoff;
                this.tbLowPassSlope.Value = this.m_configFile.LowPass.Slope;

                this.m_chkEnableRotaryPolarizer.Checked = this.m_configFile.EnableRotaryPolarizer;
                this.m_chkEnableFocusCorrection.Checked = this.m_configFile.UseFocusAxisCorrection;

                this.m_rbPulseHigh.Checked = this.m_configFile.TriggerOut1.PulseHigh;
                // Setting Low explicitly covers the case where High is already unchecked, because
                // assigning false to High then raises no change.
                this.m_rbPulseLow.Checked = !m_rbPulseHigh.Checked;
                this.m_tbPulseWidth.ValueMilli = this.m_configFile.TriggerOut1.PulseWidthMsec;
                this.m_chkTrig1ForceCurveEnabled.Checked = this.m_configFile.TriggerOut1.EnabledForceCurve;
                this.m_chkTrig1AcqEnabled.Checked = this.m_configFile.TriggerOut1.EnabledDataAcq;

                this.m_chkEnableIRPowerAcq.Checked = this.m_configFile.EnableIRPowerAcq;

                // The checkbox is set from the config before UpdateDelayedLaserPulseLayout runs,
                // so that call can clear it when Trig2 pulses are off.
                this.chkTrig1DelayedPulse.Checked = this.m_configFile.Trig1DelayedLaserPulseEnabled;
                this.tbTrig1DelayedPulseDelay.ValueMicro = this.m_configFile.Trig1DelayedLaserPulseDelayUS;
                // If the lookup or the assignment throws, the first source is shown instead. The
                // config keeps its value because the change handler is still suppressed.
                try
                {
                    this.cbLaserPulseSource.SelectedItem = Lorvovia.Config.ConfigFileIR6455.LaserPulseSourceList.Get(this.m_configFile.LaserPulseSource);
                }
                catch
                {
                    this.cbLaserPulseSource.SelectedIndex = 0;
                }
                this.tbTrig2Delay.ValueMicro = this.m_configFile.Trig2LaserPulseDelayUS;
                this.tbTrig2HoldTime.ValueMicro = this.m_configFile.Trig2LaserPulseHoldUS;
                this.tbTrig2RestTime.ValueMicro = this.m_configFile.Trig2LaserPulseRestUS;

                // Additional TTL Pulses
                var eofPulse = this.m_configFile.PulseEOF ?? new Lorvovia.Config.IR6455TTLOut();
                // A missing PulseEOF is displayed as a default IR6455TTLOut but not stored;
                // chkEOFPulse_CheckedChanged and cbEOFPulsePin_SelectedIndexChanged create and
                // store one on the first edit.
                this.chkEOFPulse.Checked = eofPulse.Enabled;

                // A stored pin name not found among the dOut entries leaves the combo's selection
                // untouched. A null name is compared as an empty string, which is not in the list.
                if (this.cbEOFPulsePin.Items.Contains(eofPulse.strOutput ?? string.Empty))
                {
                    this.cbEOFPulsePin.SelectedItem = eofPulse.strOutput;
                }

                var eolPulse = this.m_configFile.PulseEOL ?? new Lorvovia.Config.IR6455TTLOut();
                this.chkEOLPulse.Checked = eolPulse.Enabled;

                if (this.cbEOLPulsePin.Items.Contains(eolPulse.strOutput ?? string.Empty))
                {
                    this.cbEOLPulsePin.SelectedItem = eolPulse.strOutput;
                }

                var afmIRAmpDac = this.m_configFile.AFMIRAmpOut ?? new Lorvovia.Config.IR6455DACOut();
                this.chkAFMIRAmplitude.Checked = afmIRAmpDac.Enabled;

                if (this.cbAFMIRAmpDAC.Items.Contains(afmIRAmpDac.strOutput ?? string.Empty))
                {
                    this.cbAFMIRAmpDAC.SelectedItem = afmIRAmpDac.strOutput;
                }

                // Runs after all trigger fields are loaded, because it reads the config flags and
                // may uncheck chkTrig1DelayedPulse.
                UpdateDelayedLaserPulseLayout();

                // Each AC drive lookup has its own fallback, so one unrecognized drive does not
                // stop the remaining drives and lockin settings from loading.
                try
                {
                    this.m_cbTappingDrive.SelectedItem = Lorvovia.Config.ConfigFileIR6455.ACDriveList.Get(this.m_configFile.ACDriveTapping);
                }
                catch
                {
                    this.m_cbTappingDrive.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbForceModDrive.SelectedItem = Lorvovia.Config.ConfigFileIR6455.ACDriveList.Get(this.m_configFile.ACDriveForceMod);
                }
                catch
                {
                    this.m_cbForceModDrive.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbLCRDrive.SelectedItem = Lorvovia.Config.ConfigFileIR6455.ACDriveList.Get(this.m_configFile.ACDriveLCR);
                }
                catch
                {
                    this.m_cbLCRDrive.SelectedIndex = 0;
                }

                try
                {
                    // When Z drive routing control is disabled, the combo is locked to TIP and
                    // greyed out. m_cbZDriveRoute_SelectedIndexChanged also returns early in that
                    // mode, so UseSampleZRouting is not written from this form.
                    if (ConfigFileIR6455.Config.EnableZDriveRoutingControl)
                    {
                        this.m_cbZDriveRoute.SelectedItem = ConfigFileIR6455.ZDriveRouteList.Get(this.m_configFile.UseSampleZRouting ? ConfigFileIR6455.Z_DRIVE.SAMPLE : ConfigFileIR6455.Z_DRIVE.TIP);
                    }
                    else
                    {
                        this.m_cbZDriveRoute.Enabled = false;
                        this.label28.Enabled = false;
                        this.m_cbZDriveRoute.SelectedItem = ConfigFileIR6455.ZDriveRouteList.Get(ConfigFileIR6455.Z_DRIVE.TIP);
                    }
                }
                catch
                {
                    // Any failure in the Z route lookup also locks the control, so a route that
                    // could not be shown cannot be changed either.
                    this.m_cbZDriveRoute.Enabled = false;
                    this.label28.Enabled = false;
                    this.m_cbZDriveRoute.SelectedIndex = 0;
                }

                try
                {
                    // The boolean EnableSampleACDrive maps onto the two route entries: true shows
                    // SAMPLE and false shows TIP.
                    this.m_cbTappingDriveRoute.SelectedItem = Lorvovia.Config.ConfigFileIR6455.TappingRouteList.Get(this.m_configFile.EnableSampleACDrive ? Lorvovia.Config.ConfigFileIR6455.TAPPING_ROUTE.SAMPLE : Lorvovia.Config.ConfigFileIR6455.TAPPING_ROUTE.TIP);
                }
                catch
                {
                    this.m_cbTappingDriveRoute.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbAuxDrive.SelectedItem = Lorvovia.Config.ConfigFileIR6455.ACDriveList.Get(this.m_configFile.ACDriveAux);
                }
                catch
                {
                    this.m_cbAuxDrive.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbLockin1Input.SelectedItem = LockinInputList.Get(this.m_configFile.LockinInput1);
                }
                catch
                {
                    this.m_cbLockin1Input.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbLockin1Ref.SelectedItem = LockinRefList.Get(this.m_configFile.LockinRef1);
                }
                catch
                {
                    this.m_cbLockin1Ref.SelectedIndex = 0;
                }

                // Lockin 1 Low Pass filter is always enabled.
                m_chkLowPassEnable1.Checked = true;
                // Disabling the box stops the user from turning lockin 1's low-pass off.
                m_chkLowPassEnable1.Enabled = false;

                try
                {
                    this.cbLockinTcMode1.SelectedItem = LockinTcModeDefinition.Get(this.m_configFile.LockinTcMode1);
                }
                catch
                {
                    this.cbLockinTcMode1.SelectedIndex = 0;
                }
                // The time constant box shows only when the selected mode is Manual. It is filled
                // from the config either way, so switching to Manual later shows the stored value.
                this.m_tbTimeConstant1.Visible = (this.cbLockinTcMode1.SelectedItem as LockinTcModeDefinition).Mode.Equals(LockinTcMode.Manual);
                this.m_tbTimeConstant1.Value = this.m_configFile.LockinTimeConstant1;

                try
                {
                    this.m_cbLockin2Input.SelectedItem = LockinInputList.Get(this.m_configFile.LockinInput2);
                }
                catch
                {
                    this.m_cbLockin2Input.SelectedIndex = 0;
                }

                try
                {
                    this.m_cbLockin2Ref.SelectedItem = LockinRefList.Get(this.m_configFile.LockinRef2);
                }
                catch
                {
                    this.m_cbLockin2Ref.SelectedIndex = 0;
                }

                this.m_chkLowPassEnable2.Checked = this.m_configFile.LockinLowPassEnabled2;

                try
                {
                    this.cbLockinTcMode2.SelectedItem = LockinTcModeDefinition.Get(this.m_configFile.LockinTcMode2);
                }
                catch
                {
                    this.cbLockinTcMode2.SelectedIndex = 0;
                }
                // Same rule as lockin 1: m_tbTimeConstant2 appears only for Manual, and
                // cbLockinTcMode2_SelectedIndexChanged re-evaluates it on each change.
                this.m_tbTimeConstant2.Visible = (this.cbLockinTcMode2.SelectedItem as LockinTcModeDefinition).Mode.Equals(LockinTcMode.Manual);
                this.m_tbTimeConstant2.Value = this.m_configFile.LockinTimeConstant2;
                // Shown as stored; m_tbRef2Multiplier_ValueUpdated limits what is saved to the
                // range 1 through 2048.
                this.m_tbRef2Multiplier.Value = this.m_configFile.LockinRefMultiplier2;

                this.m_chkEnableAntiBacklash.Checked = this.m_configFile.BeamPathAntiBacklashEnabled;

                // Like the background settings, FastSpectra falls back to display defaults when
                // absent.
                this.chkPerStageBeamAdjust.Checked = (Lorvovia.Config.ConfigFileNanoIR.Config.FastSpectra ?? new Lorvovia.Config.ConfigFileNanoIR.FastSpectraSettings()).PerStageBeamSteering;

                // Device Id
                bool hasDeviceId = this.m_configFile.HasDeviceId;
                // The id field is loaded only when a device id is configured. Otherwise it keeps
                // its designer value and is disabled.
                this.chkUseDeviceId.Checked = hasDeviceId;
                if(hasDeviceId)
                {
                    this.tbDeviceId.Value = this.m_configFile.DeviceId;
                }
                // Connection state is read once here and again only in
                // chkUseDeviceId_CheckedChanged. btnSetDeviceId therefore keeps its enabled state
                // if the controller connects or disconnects while the form is open.
                bool isIR6455Connected = this.m_rtDirector != null && this.m_rtDirector.Hardware != null && this.m_rtDirector.Hardware.IR6455 != null && this.m_rtDirector.Hardware.IR6455.IsConnected();
                this.tbDeviceId.Enabled = hasDeviceId;
                // The non-short-circuit & gives the same result as && because both operands are
                // already computed booleans. The button needs both an id and a connected
                // controller.
                this.btnSetDeviceId.Enabled = hasDeviceId & isIR6455Connected;
            }
			catch(Exception ex)
			{
				// The caught exception is kept as the inner exception, so its detail stays
				// available behind the general message.
				Program.ShowErrorMessage(new Exception("An error occurred while loading the controller configuration file.", ex));
			}
			finally
			{
				// Clearing the flag in finally turns on every change handler even when loading
				// failed part-way, so edits after a failed load still write to the config.
				this.loading = false;
			}
		}

		private void ConfigFormIR6455_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		#endregion

		#region UI Controls
		private void m_btnCancel_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Pattern for the simple handlers: ignore the event while loading, then copy the control
		/// state straight into the matching config property, with no hardware notification.
		/// </summary>
		private void m_cb10xGain1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput1.Gain10xEnabled = this.m_cb10xGain1.Checked;
		}

		private void m_cbHighPassFilter1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput1.HighpassEnabled = this.m_cbHighPassFilter1.Checked;
		}

		private void m_cb10xGain2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput2.Gain10xEnabled = this.m_cb10xGain2.Checked;
		}

		private void m_cbHighPassFilter2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput2.HighpassEnabled = this.m_cbHighPassFilter2.Checked;
		}

		private void m_cb10xGain3_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput3.Gain10xEnabled = this.m_cb10xGain3.Checked;
		}

		private void m_cbHighPassFilter3_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.HSInput3.HighpassEnabled = this.m_cbHighPassFilter3.Checked;
		}

		private void m_cbRingInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.RingInputIndex = this.m_cbRingInput.SelectedIndex;
		}

        private void m_cbSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            // Saved as the item's text, which Load turns back into an index through
            // SampleRateIndex.
            this.m_configFile.SampleRate = m_cbSampleRate.SelectedItem.ToString();
        }

		private void m_cbDGMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			// Index-to-enum cast: item n becomes DGMode value n, so the combo must list the enum's
			// values in order.
			this.m_configFile.DGMode = (Lorvovia.IRLaserCtrl.DGMode)this.m_cbDGMode.SelectedIndex;
		}

		private void m_tbSettleTime_ValueUpdated()
		{
			if (this.loading)
				return;

			this.m_configFile.SettleTime = m_tbSettleTime.ValueMilli;
		}

		private void m_tbDelay_ValueUpdated()
		{
			if (this.loading)
				return;

			this.m_configFile.Delay = m_tbDelay.ValueMicro;
		}

		/// <summary>
		/// Background delay is written twice: as a number into m_configFile.BackgroundDelay and as
		/// the box's raw text into ConfigFileNanoIR's Background.delayStr.
		/// </summary>
		private void m_tbBackgroundDelay_ValueUpdated()
		{
			if (this.loading)
				return;

			try
            {
                // Creates Background on the first edit so the string property can be set, since
                // Load only displayed defaults.
                if (Lorvovia.Config.ConfigFileNanoIR.Config.Background == null)
                {
                    Lorvovia.Config.ConfigFileNanoIR.Config.Background = new ConfigFileNanoIR.BackgroundSettings();
                }
				this.m_configFile.BackgroundDelay = m_tbBackgroundDelay.ValueMicro;
                Lorvovia.Config.ConfigFileNanoIR.Config.Background.delayStr = this.m_tbBackgroundDelay.Text;
			}
			catch(Exception ex)
			{
				Program.ShowErrorMessage(ex);
			}
		}

        /// <summary>
        /// Keeps the background sample size an integer. For an entry of 12.6, Math.Round gives 13,
        /// the box is updated to show 13, and "13" is stored.
        /// </summary>
        private void tbBackgroundSampleSize_ValueUpdated()
        {
            if (this.loading)
                return;

            try
            {
                if (Lorvovia.Config.ConfigFileNanoIR.Config.Background == null)
                {
                    Lorvovia.Config.ConfigFileNanoIR.Config.Background = new ConfigFileNanoIR.BackgroundSettings();
                }
                int sampleSize = Convert.ToInt32(Math.Round(this.tbBackgroundSampleSize.Value));
                if (!sampleSize.Equals(this.tbBackgroundSampleSize.Value))
                {
                    // loading is raised around the write-back, so the ValueUpdated it may raise
                    // returns early instead of re-entering this handler. The finally restores it
                    // even if the assignment throws.
                    this.loading = true;
                    try
                    {
                        this.tbBackgroundSampleSize.Value = sampleSize;
                    }
                    finally
                    {
                        this.loading = false;
                    }
                }
                Lorvovia.Config.ConfigFileNanoIR.Config.Background.sampleSizeStr = sampleSize.ToString();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the selected rate text in both config objects: m_configFile.BackgroundSampleRate
        /// and Background.sampleRateStr.
        /// </summary>
        private void m_cbBackgroundSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                if (Lorvovia.Config.ConfigFileNanoIR.Config.Background == null)
                {
                    Lorvovia.Config.ConfigFileNanoIR.Config.Background = new ConfigFileNanoIR.BackgroundSettings();
                }
                this.m_configFile.BackgroundSampleRate = m_cbBackgroundSampleRate.SelectedItem.ToString();
                Lorvovia.Config.ConfigFileNanoIR.Config.Background.sampleRateStr = m_cbBackgroundSampleRate.SelectedItem.ToString();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Only the High button saves polarity. Choosing Low unchecks High, and that unchecking
        /// raises this same CheckedChanged with Checked false.
        /// </summary>
        private void m_rbPulseHigh_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            this.m_configFile.TriggerOut1.PulseHigh = this.m_rbPulseHigh.Checked;
            // The config is written before UpdateTTLSync, so a running force curve or scan picks
            // up the new polarity.
            UpdateTTLSync();
        }

        private void m_tbPulseWidth_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.TriggerOut1.PulseWidthMsec = this.m_tbPulseWidth.ValueMilli;
            UpdateTTLSync();
        }

        /// <summary>
        /// Creates PulseEOL on the first edit, then stores the enabled flag and resyncs TTL
        /// outputs. Errors are shown in a message rather than thrown out of the event.
        /// </summary>
        private void chkEOLPulse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.PulseEOL = this.m_configFile.PulseEOL ?? new Lorvovia.Config.IR6455TTLOut();
                this.m_configFile.PulseEOL.Enabled = this.chkEOLPulse.Checked;
                UpdateTTLSync();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

		private void m_chkTrig1ForceCurveEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            this.m_configFile.TriggerOut1.EnabledForceCurve = this.m_chkTrig1ForceCurveEnabled.Checked;
            UpdateTTLSync();
		}

        private void m_chkTrig1AcqEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            this.m_configFile.TriggerOut1.EnabledDataAcq = this.m_chkTrig1AcqEnabled.Checked;
            UpdateTTLSync();
        }

        /// <summary>
        /// Changes the Trig1 delayed laser pulse flag. An off-to-on change needs confirmation; when
        /// it is accepted, an engaged AFM in a non-contact mode is withdrawn before the flag is
        /// saved and NanoIR is notified.
        /// </summary>
        private void chkTrig1DelayedPulse_CheckedChanged(object sender, EventArgs e)
        {
            if(this.loading)
                return;

            // If enabling the delayed pulse mode (on the trigger output), warn the user that it disables
            // the ability to peform modulating-mode AFM-IR scans.
            if (this.chkTrig1DelayedPulse.Checked)
            {
                // The prompt appears only when the stored flag goes from false to true, so
                // checking an already enabled option does not ask again.
                if (!this.m_configFile.Trig1DelayedLaserPulseEnabled)
                {
                    if (DialogResult.Yes != Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Enabling this option will prevent the use of modulating-mode afm-imaging, such as tapping-mode.\n\nAre you sure you want to enable this feature?", "Warning!",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                    {
                        // Declining reverts the checkbox and returns before the config is written,
                        // so the stored flag stays false.
                        this.chkTrig1DelayedPulse.Checked = false;
                        return;
                    }

                    if(m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.IsInitialized())
                    {
                        // Only an engaged AFM in a mode other than Contact is withdrawn;
                        // contact-mode imaging continues.
                        if (m_rtDirector.AFM.IsEngaged && m_rtDirector.AFM.AFMMode != AnalysisStudio.AFM.AFMMode.Contact)
                        {
                            // The handler carries on after calling Withdraw, and a failure is
                            // reported only through this callback.
                            this.m_rtDirector.AFM.Withdraw(delegate (Exception ex) {
                                if (ex != null)
                                {
                                    Program.ShowErrorMessage(ex, "Withdraw Error");
                                }
                            });
                        }
                    }
                }
            }

            // Reached both for an accepted enable and for any uncheck, so disabling never prompts.
            this.m_configFile.Trig1DelayedLaserPulseEnabled = this.chkTrig1DelayedPulse.Checked;

            // Update layout
            UpdateDelayedLaserPulseLayout();

            // If !loading and the hardware is already configured, notify the director so the hardware can be updated
            if (m_rtDirector != null && m_rtDirector.IsInitialized() && this.m_rtDirector.NanoIR != null)
            {
                // The director is told the new state only once it is initialized.
                this.m_rtDirector.NanoIR.Trig1DelayedLaserPulseEnableChangedNotify(this.m_configFile.Trig1DelayedLaserPulseEnabled);
            }
        }

        private void tbTrig1DelayedPulseDelay_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.Trig1DelayedLaserPulseDelayUS = this.tbTrig1DelayedPulseDelay.ValueMicro;
        }

		private void m_chkEnableRotaryPolarizer_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.EnableRotaryPolarizer = this.m_chkEnableRotaryPolarizer.Checked;
		}

		private void m_chkEnableIRPowerAcq_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.EnableIRPowerAcq = this.m_chkEnableIRPowerAcq.Checked;
		}

		/// <summary>
		/// A selection that is not an ACDriveDefinition, such as no selection, is ignored and the
		/// config keeps its previous drive; the other drive handlers follow the same rule.
		/// </summary>
		private void m_cbTappingDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            ConfigFileIR6455.ACDriveDefinition selectedDriveDef = this.m_cbTappingDrive.SelectedItem as ConfigFileIR6455.ACDriveDefinition;
			if(selectedDriveDef != null)
			{
				this.m_configFile.ACDriveTapping = selectedDriveDef.Drive;
			}
		}

		private void m_cbLCRDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			ConfigFileIR6455.ACDriveDefinition selectedDriveDef = this.m_cbLCRDrive.SelectedItem as ConfigFileIR6455.ACDriveDefinition;
			if (selectedDriveDef != null)
			{
				this.m_configFile.ACDriveLCR = selectedDriveDef.Drive;
			}
		}

		private void m_cbZDriveRoute_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            // Z drive routing control not enabled, exit.
            if (!ConfigFileIR6455.Config.EnableZDriveRoutingControl)
                return;

			ConfigFileIR6455.ZDriveDefinition selectedDriveDef = this.m_cbZDriveRoute.SelectedItem as ConfigFileIR6455.ZDriveDefinition;
			if (selectedDriveDef != null)
			{
                // SAMPLE sets UseSampleZRouting to true; TIP or any other route sets it to false.
                this.m_configFile.UseSampleZRouting = (ConfigFileIR6455.Z_DRIVE.SAMPLE == selectedDriveDef.Drive);
			}
		}

		private void m_cbTappingDriveRoute_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			Lorvovia.Config.ConfigFileIR6455.TappingRouteDefinition selectedDef = this.m_cbTappingDriveRoute.SelectedItem as Lorvovia.Config.ConfigFileIR6455.TappingRouteDefinition;
			if (selectedDef != null)
			{
				// SAMPLE enables the sample AC drive; any other route disables it.
				this.m_configFile.EnableSampleACDrive = (Lorvovia.Config.ConfigFileIR6455.TAPPING_ROUTE.SAMPLE == selectedDef.Route);
			}
		}

		private void m_cbForceModDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			ConfigFileIR6455.ACDriveDefinition selectedDriveDef = this.m_cbForceModDrive.SelectedItem as ConfigFileIR6455.ACDriveDefinition;
			if (selectedDriveDef != null)
			{
				this.m_configFile.ACDriveForceMod = selectedDriveDef.Drive;
			}
		}

		private void m_cbAuxDrive_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			ConfigFileIR6455.ACDriveDefinition selectedDriveDef = this.m_cbAuxDrive.SelectedItem as ConfigFileIR6455.ACDriveDefinition;
			if(selectedDriveDef != null)
			{
				this.m_configFile.ACDriveAux = selectedDriveDef.Drive;
			}
		}

		private void m_chkEnableFocusCorrection_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.UseFocusAxisCorrection = this.m_chkEnableFocusCorrection.Checked;
		}

		/// <summary>
		/// The list holds only DEFLECTION, so that is the only input this handler can store as
		/// LockinInput1.
		/// </summary>
		private void m_cbLockin1Input_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            LockinInputDefinition selectedRoute = m_cbLockin1Input.SelectedItem as LockinInputDefinition;

			if (selectedRoute != null)
			{
				this.m_configFile.LockinInput1 = selectedRoute.Input;
			}
		}

		private void cbLockinTcMode1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            // Saves the mode, then immediately re-evaluates whether the manual time constant box
            // should show.
            this.m_configFile.LockinTcMode1 = (this.cbLockinTcMode1.SelectedItem as LockinTcModeDefinition).Mode;
            this.m_tbTimeConstant1.Visible = this.m_configFile.LockinTcMode1.Equals(LockinTcMode.Manual);
        }

		/// <summary>
		/// The list holds only FREQ1, so that is the only reference this handler can store as
		/// LockinRef1.
		/// </summary>
		private void m_cbLockin1Ref_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            LockinRefDefinition selectedReference = m_cbLockin1Ref.SelectedItem as LockinRefDefinition;
			if (selectedReference != null)
			{
				this.m_configFile.LockinRef1 = selectedReference.Reference;
			}
		}

		private void m_cbLockin2Input_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            LockinInputDefinition selectedRoute = m_cbLockin2Input.SelectedItem as LockinInputDefinition;

			if (selectedRoute != null)
			{
				this.m_configFile.LockinInput2 = selectedRoute.Input;
			}
		}

		private void cbLockinTcMode2_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.LockinTcMode2 = (this.cbLockinTcMode2.SelectedItem as LockinTcModeDefinition).Mode;
			this.m_tbTimeConstant2.Visible = this.m_configFile.LockinTcMode2.Equals(LockinTcMode.Manual);
		}

		private void m_cbLockin2Ref_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

            LockinRefDefinition selectedReference = m_cbLockin2Ref.SelectedItem as LockinRefDefinition;
			if (selectedReference != null)
			{
				this.m_configFile.LockinRef2 = selectedReference.Reference;
			}
		}

		private void m_tbRef2Multiplier_ValueUpdated()
		{
			if (this.loading)
				return;

            // Rounds, then clamps to 1..2048 before storing. Examples: 0.4 rounds to 0 and is
            // raised to 1; 3000 is cut to 2048; 6.5 rounds to even and stores 6. The box keeps
            // showing the entered value.
            this.m_configFile.LockinRefMultiplier2 = (int)Math.Min(2048, Math.Max(1, Math.Round(this.m_tbRef2Multiplier.Value)));
		}

		private void m_chkLowPassEnable2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.LockinLowPassEnabled2 = this.m_chkLowPassEnable2.Checked;
		}

		private void m_chkEnableAntiBacklash_CheckedChanged(object sender, EventArgs e)
		{
			if (this.loading)
				return;

			this.m_configFile.BeamPathAntiBacklashEnabled = this.m_chkEnableAntiBacklash.Checked;
		}

        /// <summary>
        /// Saves the laser pulse source, then refreshes the delayed-pulse layout. It then notifies
        /// NanoIR with Trig2LaserPulseEnabled as the config reports it after the source change.
        /// </summary>
        private void cbLaserPulseSource_SelectedIndexChanged(object sender, EventArgs e)
        {
			if (this.loading)
				return;

            try
            {
                ConfigFileIR6455.LaserPulseSourceDefinition selectedDef = this.cbLaserPulseSource.SelectedItem as ConfigFileIR6455.LaserPulseSourceDefinition;
                // An empty or invalid selection is turned into an exception, so the shared catch
                // reports it and the config stays unchanged.
                if (selectedDef == null)
                {
                    throw new ArgumentException("Invalid selection");
                }

                this.m_configFile.LaserPulseSource = selectedDef.Source;

                // Update layout
                UpdateDelayedLaserPulseLayout();

                // If !loading and the hardware is already configured, notify the director so the hardware can be updated
                if (m_rtDirector != null && this.m_rtDirector.IsInitialized() && this.m_rtDirector.NanoIR != null)
                {
                    this.m_rtDirector.NanoIR.Trig2LaserPulseEnabledChangedNotify(this.m_configFile.Trig2LaserPulseEnabled);
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        /// <summary>
        /// Same steps as chkEOLPulse_CheckedChanged, applied to PulseEOF.
        /// </summary>
        private void chkEOFPulse_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.PulseEOF = this.m_configFile.PulseEOF ?? new Lorvovia.Config.IR6455TTLOut();
                this.m_configFile.PulseEOF.Enabled = this.chkEOFPulse.Checked;
                UpdateTTLSync();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        #region IR Controller Signal Management Tab Controls
        /// <summary>
        /// Trig2 delay, hold and rest times are saved through ValueMicro without notifying
        /// hardware.
        /// </summary>
        private void tbTrig2Delay_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.Trig2LaserPulseDelayUS = this.tbTrig2Delay.ValueMicro;
        }

        private void tbTrig2HoldTime_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.Trig2LaserPulseHoldUS = this.tbTrig2HoldTime.ValueMicro;
        }

        private void tbTrig2RestTime_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.Trig2LaserPulseRestUS = this.tbTrig2RestTime.ValueMicro;
        }

        /// <summary>
        /// Saves the cutoff, then has an initialized AFM reapply its low-pass filters so the change
        /// takes effect at once; the slope handler below follows the same steps.
        /// </summary>
        private void tbLowPassCutoff_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.LowPass.Cutoff = this.tbLowPassCutoff.Value;

            if (this.m_rtDirector != null && this.m_rtDirector.IsInitialized() && this.m_rtDirector.AFM != null)
            {
                this.m_rtDirector.AFM.ConfigureLowPassFilters();
            }
        }

        private void tbLowPassSlope_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.LowPass.Slope = this.tbLowPassSlope.Value;

            if(this.m_rtDirector != null && this.m_rtDirector.IsInitialized() && this.m_rtDirector.AFM != null)
            {
                this.m_rtDirector.AFM.ConfigureLowPassFilters();
            }
        }

        /// <summary>
        /// Saved through Value, the same accessor Load uses to show it.
        /// </summary>
        private void m_tbTimeConstant1_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.LockinTimeConstant1 = this.m_tbTimeConstant1.Value;
        }

        private void m_tbTimeConstant2_ValueUpdated()
        {
            if (this.loading)
                return;

            this.m_configFile.LockinTimeConstant2 = this.m_tbTimeConstant2.Value;
        }

        /// <summary>
        /// Saves per-stage beam steering as the bool's text, True or False, into FastSpectra,
        /// creating FastSpectra on the first edit.
        /// </summary>
        private void chkPerStageBeamAdjust_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                if (Lorvovia.Config.ConfigFileNanoIR.Config.FastSpectra == null)
                {
                    Lorvovia.Config.ConfigFileNanoIR.Config.FastSpectra = new ConfigFileNanoIR.FastSpectraSettings();
                }
                bool perStageBeamSteering = this.chkPerStageBeamAdjust.Checked;
                Lorvovia.Config.ConfigFileNanoIR.Config.FastSpectra.perStageBeamSteeringStr = perStageBeamSteering.ToString();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Turning the option on stores the rounded box value as the id text; turning it off stores
        /// an empty string. The id box and set-button enabling are then recomputed the same way as
        /// in Load.
        /// </summary>
        private void chkUseDeviceId_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                bool hasDeviceId = this.chkUseDeviceId.Checked;
                // Example: a box value of 41.7 is stored as "42".
                ConfigFileIR6455.Config.strDeviceId = hasDeviceId ? Convert.ToInt32(Math.Round(this.tbDeviceId.Value)).ToString() : string.Empty;
                bool isIR6455Connected = this.m_rtDirector != null && this.m_rtDirector.Hardware != null && this.m_rtDirector.Hardware.IR6455 != null && this.m_rtDirector.Hardware.IR6455.IsConnected();
                this.tbDeviceId.Enabled = hasDeviceId;
                this.btnSetDeviceId.Enabled = hasDeviceId & isIR6455Connected;
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Sends the id to the controller directly. As a button click it needs no loading guard,
        /// and it does not depend on whether the id is saved in the config.
        /// </summary>
        private void btnSetDeviceId_Click(object sender, EventArgs e)
        {
            try
            {
                // Throwing here sends the not-connected case through the same error display as a
                // hardware failure.
                if(! (this.m_rtDirector != null && this.m_rtDirector.Hardware != null && this.m_rtDirector.Hardware.IR6455 != null && this.m_rtDirector.Hardware.IR6455.IsConnected()))
                {
                    throw new Exception("Controller is not connected.");
                }
                int deviceId = Convert.ToInt32(Math.Round(this.tbDeviceId.Value));
                this.m_rtDirector.Hardware.IR6455.setDeviceId(deviceId);
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Rounds the entry in place by writing the rounded value back into the box. It saves the
        /// id only while the device id option is checked, so typing an id while the option is off
        /// changes only the box.
        /// </summary>
        private void tbDeviceId_ValueUpdated()
        {
            if (this.loading)
                return;

            try
            {
                int deviceId = Convert.ToInt32(this.tbDeviceId.Value = Math.Round(this.tbDeviceId.Value));
                if (this.chkUseDeviceId.Checked)
                {
                    ConfigFileIR6455.Config.strDeviceId = deviceId.ToString();
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Creates AFMIRAmpOut on the first edit, stores the enabled flag and resyncs, which
        /// reconfigures the amplitude DAC through NanoIR.
        /// </summary>
        private void chkAFMIRAmplitude_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.AFMIRAmpOut =  this.m_configFile.AFMIRAmpOut ?? new Lorvovia.Config.IR6455DACOut();
                this.m_configFile.AFMIRAmpOut.Enabled = this.chkAFMIRAmplitude.Checked;
                UpdateTTLSync();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the selected pin name for PulseEOF, creating it if needed, then resyncs TTL
        /// outputs so a running force curve or scan uses the new pin.
        /// </summary>
        private void cbEOFPulsePin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.PulseEOF = this.m_configFile.PulseEOF ?? new Lorvovia.Config.IR6455TTLOut();
                // No selection stores an empty string.
                this.m_configFile.PulseEOF.strOutput = (this.cbEOFPulsePin.SelectedItem ?? string.Empty).ToString();
                UpdateTTLSync();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void cbEOLPulsePin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.PulseEOL = this.m_configFile.PulseEOL ?? new Lorvovia.Config.IR6455TTLOut();
                this.m_configFile.PulseEOL.strOutput = (this.cbEOLPulsePin.SelectedItem ?? string.Empty).ToString();
                UpdateTTLSync();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Same steps as the pin handlers but for the amplitude DAC; the resync ends in
        /// NanoIR.ConfigAFMIRAmpDAC.
        /// </summary>
        private void cbAFMIRAmpDAC_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading)
                return;

            try
            {
                this.m_configFile.AFMIRAmpOut = this.m_configFile.AFMIRAmpOut ?? new Lorvovia.Config.IR6455DACOut();
                this.m_configFile.AFMIRAmpOut.strOutput = (this.cbAFMIRAmpDAC.SelectedItem ?? string.Empty).ToString();
                UpdateTTLSync();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #endregion
        #endregion

		/// <summary>
		/// Designer cleanup: releases the component container when disposing managed resources,
		/// then lets Form dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
