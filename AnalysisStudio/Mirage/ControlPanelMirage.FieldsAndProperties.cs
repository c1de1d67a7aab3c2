/*
 * Holds the state, designer controls, properties and helper routines of a partial WinForms panel
 * that sets an IR laser, a probe attenuator and detector gain for Mirage-mode spectra. Properties
 * read values from data text boxes, rounding wavenumbers to six decimals and clamping counts to at
 * least 1. Selections are pushed to hardware through rtDirector, which must be assigned before any
 * member that touches hardware runs. isLoading is shared state: code that writes controls raises
 * it so handlers can tell those writes from user input, and UpdatePulseParameters and
 * UpdateSpectraResolutionParameters return early while it is set. Members that touch controls
 * first marshal to the UI thread, and SetLaserStatus derives input ranges from laser limits (with
 * fixed fallbacks) before refreshing the acquisition buttons.
 */
using Lorvovia;
using Lorvovia.Config;
using static Lorvovia.Config.ConfigFileMirage;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Utilities;
using AnalysisStudio.Controls;
using IRPowerMeter = Lorvovia.Controls.IRPowerMeter;
using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using Lorvovia.Exceptions;
using NationalInstruments.Analysis.Math;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace AnalysisStudio.Mirage
{
    public partial class ControlPanelMirage : ControlPanel, IRealtimeComponent, IRegistryPersistence, IArrayController2, IArrayControllerBase, IArrayControllerHyper, NanoIR.INanoIRConsumer
    {
        /// <summary>
        /// Entry point to laser, actuator and detector hardware; it stays null until assigned after
        /// construction, and most members below dereference it without a null check.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;
        /// <summary>
        /// Starts true so that change handlers fired while the panel is first populated are treated
        /// as loading rather than user edits; code that writes controls raises it temporarily for
        /// the same reason.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Created unsignaled (false), so any wait on it blocks until some code calls Set.
        /// </summary>
        private ManualResetEvent cxEvent = new ManualResetEvent(false);
        private System.Windows.Forms.Timer statusTimer = null;
        private UtilityArray arrayForm = null;
        private Thread meterThread = null;
        /// <summary>
        /// Created eagerly, so the Settings property never returns null.
        /// </summary>
        private ControlPanelMirageSettings controlPanelSettings = new ControlPanelMirageSettings();
        /// <summary>
        /// Built in the constructor around ProcessRangeInput, which hands meter-range updates to
        /// the UI thread.
        /// </summary>
        private AsyncUpdateWorker rangeUpdateWorker = null;
        private MirageGeneralSettings.MeterSignal configBlue = null, configRed = null;
        private DataChannel dataChannelBlue = null;
        private DataChannel dataChannelRed = null;
        /// <summary>
        /// Created unsignaled; threads that wait on it keep running until it is Set.
        /// </summary>
        private ManualResetEvent killthreads = new ManualResetEvent(false);
        /// <summary>
        /// channelSyncObject is a private lock target; channelBlue and channelRed start null.
        /// </summary>
        private object channelSyncObject = new object(), channelBlue = null, channelRed = null;

        private System.ComponentModel.IContainer components;
        private ClickToolStrip clickToolStrip1;
        private ToolStripButton btnAcquire;
        private ToolStripButton btnCancel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnSettings;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnStartIR;
        private ToolStripButton btnStopIR;
        private ToolStripButton btnOptimize;
        private TableLayoutPanel tableLayoutPanel1;
        private ControlTAGroupBox gbSpectra;
        private FlowLayoutPanel flowPanelSpectra;
        private TableLayoutPanel paramSpectraSize;
        private Label label9;
        private RadioButton rbResPt;
        private DataTextBox tbSpectraSize;
        private TableLayoutPanel paramSpectraPointRes;
        private DataTextBox tbSpectraPointRes;
        private RadioButton rbSpectraPointRes;
        private TableLayoutPanel paramStartWavenumber;
        private Label label7;
        private DataTextBox tbStartWavenumber;
        private TableLayoutPanel paramEndWavenumber;
        private Label label13;
        private DataTextBox tbEndWavenumber;
        private TableLayoutPanel paramUseMinOffset;
        private CheckBox chkUseMinOffset;
        private Label label33;
        private TableLayoutPanel paramBackgroundOption;
        private Label label6;
        private ComboBox cbBackgroundOption;
        private ControlTAGroupBox gbGeneral;
        private FlowLayoutPanel flowPanelGeneral;
        private TableLayoutPanel paramWavenumber;
        private Label label1;
        private DataTextBox tbWavenumber;
        private TableLayoutPanel paramLaserPowerDiscrete;
        private Label label4;
        private ComboBox cbLaserPowerDiscrete;
        private TableLayoutPanel paramPulseRate;
        private Label m_lblPulseRate;
        private DataTextBox tbPulseRate;
        private TableLayoutPanel paramPulseWidth;
        private RadioButton rbPulseWidth;
        private Label label5;
        private DataTextBox tbPulseWidth;
        private TableLayoutPanel paramDutyCycle;
        private Label m_lblDutyCycle;
        private RadioButton rbDutyCycle;
        private DataTextBox tbDutyCycle;
        private TableLayoutPanel paramProbePower;
        private Label label34;
        private ComboBox cbProbePowerDiscrete;
        private TableLayoutPanel paramMirageDetector;
        private Label label36;
        private ComboBox cbDetectorGain;
        private TableLayoutPanel paramLaserStatus;
        private Label lblLaserStatus;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnArray;
        private ControlTAGroupBox gbMeter;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel7;
        private IRPowerMeter meterBlue;
        private IRPowerMeter meterRed;
        private Button btnMeterReset;
        private Label lblMeterBlue;
        private Label lblMeterRed;
        private TableLayoutPanel panelLaserStatus;
        private Label label8;
        private ControlTAMeterBar ledLaser;
        private TableLayoutPanel tableLayoutPanel5;
        private ControlStripChart stripChart;
        private TableLayoutPanel tableLayoutPanel4;
        private Label labelTimeSpan;
        private DataTextBox tbTimeSpan;
        private FlowLayoutPanel extensionsLayoutPanel;
        private Label lblSignalBlue;
        private Label lblSignalRed;
        private TableLayoutPanel paramSpectraAverages;
        private Label label2;
        private DataTextBox tbSpectraCount;
        private TableLayoutPanel paramSpacer;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btnRangeUpBlue;
        private Button btnRangeDownBlue;
        private Label lblProbeStatus;
        private ToolStripButton btnFocusOptimize;
        private TableLayoutPanel paramSpectraProgress;
        private TextProgressBar spectraProgressBar;
        #region Constructor Methods

        /// <summary>
        /// Enables double-buffered, user-painted drawing with transparent back colors before the
        /// designer controls are created, which limits flicker on resize.
        /// </summary>
        public ControlPanelMirage()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Must run before the statements below, since they use cbBackgroundOption, stripChart
            // and the admin-mode rows that it creates.
            InitializeComponent();

            // Build lists.
            BuildBackgroundOptionList();

            // Asynchronous Workers
            rangeUpdateWorker = new AsyncUpdateWorker(ProcessRangeInput);

            // Hide the time axis of the strip-chart
            stripChart.TimeAxis.Visible = false;

            // rtDirector is still null here, so the argument is always false; the && in
            // SetAdminModeState then short-circuits before rtDirector.NanoIR is read, and all
            // three pulse rows start hidden.
            SetAdminModeState(ConfigFile<ConfigFileHardware>.Config.AdminMode && rtDirector != null); // the director comes with Initialize, which sets it again
        }
        #endregion Constructor Methods

        #region Properties
        /// <summary>
        /// Reads the centi-prefixed value and rounds it to six decimals, so start and end
        /// wavenumbers compare cleanly without float noise.
        /// </summary>
        private double WavenumberStart { get { return Math.Round(tbStartWavenumber.ValueCenti, 6); } }
        private double WavenumberEnd { get { return Math.Round(tbEndWavenumber.ValueCenti, 6); } }
        /// <summary>
        /// True only when at least two spectra are requested; a count of 1 (or an entry clamped to
        /// 1) means one acquisition with no co-averaging.
        /// </summary>
        private bool UseSpectraCoaveraging { get { return SpectraCount > 1; } }
        /// <summary>
        /// Floors the entry and clamps it to at least 1; for example 3.7 gives 3, and 0 or a
        /// negative entry gives 1.
        /// </summary>
        private int SpectraCount { get { return Math.Max(1, Convert.ToInt32(Math.Floor(tbSpectraCount.Value))); } }

        /// <summary>
        /// Default false; SetLaserStatus enables the start and stop IR buttons only while this is
        /// true.
        /// </summary>
        private bool _internalLaserControlsEnabled = false;
        /// <summary>
        /// Default false; not read by the members shown here.
        /// </summary>
        private bool _suppressWavenumberUpdate = false;
        /// <summary>
        /// Default attenuation factor of 1, returned by IRPower and sent with every wavelength or
        /// focus-offset update in UpdateWavenumber.
        /// </summary>
        private double _irPower = 1d;
        private MirageDetectorConfig.GainDescriptor _selectedDetectorGain = null;
        private NanoIR.CompoundAttenuator2.FilterPosition _selectedProbePower = null;

        private bool SpectraPointResPrimacy { get { return _spectraPointResPrimacy; } }
        /// <summary>
        /// Same floor-and-clamp rule as SpectraCount: 12.9 gives 12, and anything below 1 gives 1.
        /// </summary>
        private int SpectraSize { get { return Math.Max(1, Convert.ToInt32(Math.Floor(tbSpectraSize.Value))); } }
        private double Wavenumber { get { return Math.Round(tbWavenumber.ValueCenti, 6); } }
        private double IRPower { get { return _irPower; } }
        /// <summary>
        /// Returns the power of the selected filter position, or 1 when none has been chosen yet.
        /// </summary>
        private double ProbePower
        {
            get
            {
                if (_selectedProbePower != null)
                    return _selectedProbePower.power;
                return 1;
            }
        }
        /// <summary>
        /// Returns the gain of the selected descriptor, or 1 when none has been chosen yet.
        /// </summary>
        private double DetectorGain_dB
        {
            get
            {
                if (_selectedDetectorGain != null)
                    return _selectedDetectorGain.Gain_dB;
                return 1;
            }
        }
        private NanoIR.CompoundAttenuator2.FilterPosition SelectedProbePower
        {
            get
            {
                return _selectedProbePower;
            }
            // Returns quietly when the director has no probe attenuator, so nothing is stored in
            // that case; rtDirector itself must be non-null.
            set
            {
                var probe_attn = rtDirector.Actuators.ProbeAttenuator;
                if (probe_attn == null)
                    return;
                // The value is already of this type, so the cast fails only for null, and
                // assigning null throws.
                NanoIR.CompoundAttenuator2.FilterPosition fp = value as NanoIR.CompoundAttenuator2.FilterPosition;
                if (fp == null)
                    throw new Exception("Probe power control object is an incorrect type.");
                this._selectedProbePower = fp;
                // The hardware is set before the combo box changes, so the attenuator follows the
                // new value even if the UI update below fails.
                probe_attn.SetPower(fp.power);
                // BeginInvoke queues the combo update on the UI thread and returns at once; the
                // control's handle must exist by then.
                this.BeginInvoke(new Action(() =>
                {
                    // Saves and restores the previous flag instead of forcing false, so a
                    // selection made during the initial load does not end the loading state early.
                    bool prev = isLoading;
                    try
                    {
                        isLoading = true;
                        // With isLoading raised, a selection-changed handler that checks the flag
                        // sees this as a write from code and does not feed it back into this
                        // setter.
                        cbProbePowerDiscrete.SelectedItem = fp;
                    }
                    catch (Exception exc)
                    {
                        Program.ShowErrorMessage(exc, "Error");
                    }
                    finally
                    {
                        isLoading = prev;
                    }
                }));
            }
        }
        private MirageDetectorConfig.GainDescriptor SelectedDetectorGain
        {
            get
            {
                return _selectedDetectorGain;
            }
            set
            {
                // Returns quietly when no IR detector is present; only the first detector in the
                // array receives the gain.
                if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1)
                    return;
                var detectorGain = rtDirector.NanoIR.IRDetector[0];
                if (detectorGain == null)
                    return;
                // As with probe power, the cast fails only for a null value, so null throws.
                MirageDetectorConfig.GainDescriptor gainDesc = value as MirageDetectorConfig.GainDescriptor;
                if (gainDesc == null)
                    throw new Exception("Detector gain control object is an incorrect type.");

                _selectedDetectorGain = gainDesc;
                // Hardware gain is applied before the combo box is updated asynchronously below.
                detectorGain.Gain_dB = gainDesc.Gain_dB;
                this.BeginInvoke(new Action(() =>
                {
                    // Saves and restores isLoading around the combo write, for the same reason as
                    // in SelectedProbePower.
                    bool prev = isLoading;
                    try
                    {
                        isLoading = true;
                        cbDetectorGain.SelectedItem = gainDesc;
                    }
                    catch (Exception exc)
                    {
                        Program.ShowErrorMessage(exc, "Error");
                    }
                    finally
                    {
                        isLoading = prev;
                    }
                }));
            }
        }
        
        /// <summary>
        /// Default false; when true, UpdatePulseParameters makes the duty-cycle box editable and
        /// the pulse-width box read-only, and when false the reverse.
        /// </summary>
        private bool _dutyCyclePrimacy = false;
        private bool DutyCyclePrimacy { get { return _dutyCyclePrimacy; } }
        private double DutyCyclePercent { get { return tbDutyCycle.Value; } }
        private double PulseRate_kHz { get { return tbPulseRate.ValueKilo; } }
        private double PulseWidth_ns { get { return tbPulseWidth.ValueNano; } }
        /// <summary>
        /// Default false; returned by SpectraPointResPrimacy.
        /// </summary>
        private bool _spectraPointResPrimacy = false;

        private NanoIR.ManagerRealTimeNanoIR.PulseParams IRPulseParameters
        {
            get
            {
                // Builds a new snapshot of the four pulse text boxes on each read; later edits do
                // not change an object already returned.
                return new NanoIR.ManagerRealTimeNanoIR.PulseParams()
                {
                    DutyCycle_Percent = DutyCyclePercent,
                    DutyCyclePrimacy = DutyCyclePrimacy,
                    PulseRate_kHz = PulseRate_kHz,
                    PulseWidth_ns = PulseWidth_ns
                };
            }
            // Writing does not go to hardware; UpdatePulseParameters only copies the values into
            // the pulse controls.
            set
            {
                UpdatePulseParameters(value);
            }
        }
        #region Props - Spectra

        private bool IsEmittingIR
        {
            get
            {
                // Throws rather than returning false when no NanoIR interface exists, so callers
                // cannot mistake a missing laser for one that is not emitting.
                var success = rtDirector.NanoIR;
                if (success == null)
                    throw new Exception("Unable to get laser control interface.");
                // The NanoIR object is read through its ILaserControl interface to get the
                // emitting flag.
                return ((ILaserControl)success).IsEmitting;
            }
        }

        private ControlPanelMirageSettings Settings
        {
            get { return controlPanelSettings; }
        }

        private Lorvovia.Config.ConfigFileNanoIR.BackgroundOption _bkOption;
        private Lorvovia.Config.ConfigFileNanoIR.BackgroundOption BkgOption
        {
            get
            {
                return _bkOption;
            }
            // Walks every combo item and selects the one whose Option equals value; if several
            // match, the last one stays selected, and if none match, the selection is left
            // unchanged.
            set
            {
                foreach (var o in cbBackgroundOption.Items)
                {
                    var bt = o as Lorvovia.Config.ConfigFileNanoIR.BackgroundType;
                    if (bt != null)
                    {
                        // Items of another type are skipped by the null test above, so the list
                        // can hold entries that are not BackgroundType.
                        if (bt.Option.Equals(value))
                        {
                            cbBackgroundOption.SelectedItem = bt;
                        }
                    }
                }
            }
        }
        #endregion Props - Spectra

        #endregion Properties
        #region Functions

        private void UpdateWavenumber()
        {
            // Overload that never forces an update; the laser is tuned only if it is already on.
            UpdateWavenumber(false);
        }
        /// <summary>
        /// Does nothing outside Mirage acquisition mode unless overrideAcqMode is true, so other
        /// modes' laser settings are left alone.
        /// </summary>
        private void UpdateWavenumber(bool forceUpdate, bool overrideAcqMode = false)
        {
            if ((!rtDirector.AcquisitionMode.Equals(DirectorOfRealtimeManagement.AcqMode.Mirage))
                && (overrideAcqMode == false))
                return;

            // With forceUpdate, or while the laser is on, the laser is tuned at once; otherwise
            // the target values are only stored for later use.
            if (forceUpdate || rtDirector.NanoIR.IRLaserOn)
            {
                // Passes the rounded wavenumber, IRPower and the current rotary polarization with
                // an empty callback, so no completion handling happens here.
                rtDirector.NanoIR.IRSetWavelength(Math.Round(Wavenumber, 6), IRPower, rtDirector.NanoIR.RotaryPolarization, (a, b) => { });
                // Writes the pulse parameters and copies the values returned by SetPulseParameters
                // back into the UI, so the text boxes show what the laser accepted rather than
                // what was typed.
                this.UpdatePulseParameters(rtDirector.NanoIR.SetPulseParameters(IRPulseParameters));
            }
            else
            {
                // Focus offset follows polarization only while the rotary polarizer is enabled,
                // and follows attenuation only when the wire-grid polarizer is enabled as well.
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToPolarization = rtDirector.Actuators.IRRotaryPolarizerEnabled;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetKeyedToAttenuation = (rtDirector.Actuators.IRRotaryPolarizerEnabled && rtDirector.Actuators.IsWireGridPolarizerEnabled);

                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetAttenuation = IRPower;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = rtDirector.NanoIR.RotaryPolarization;

                // Stores the targets on NanoIR without tuning; the wavenumber is rounded to six
                // decimals the same way as in the tuned branch.
                rtDirector.NanoIR.Wavenumber = Math.Round(Wavenumber, 6);
                rtDirector.NanoIR.Power = IRPower;
                rtDirector.NanoIR.DutyCycle = DutyCyclePercent;
                rtDirector.NanoIR.PulseRate = PulseRate_kHz;
                rtDirector.NanoIR.PulseWidth = PulseWidth_ns;
            }
        }

        private int lastProbePowerIndex = 0;
        private int lastDetectorGainIndex = 0;
        /// <summary>
        /// Copies pulse parameters into the pulse-rate, pulse-width and duty-cycle controls, moving
        /// to the UI thread first with a blocking Invoke.
        /// </summary>
        private void UpdatePulseParameters(ManagerRealTimeNanoIR.PulseParams pulseParams)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => { UpdatePulseParameters(pulseParams); }));
                return;
            }
            // Returns without touching controls while isLoading is set, so values pushed during
            // loading or during another programmatic write are dropped.
            if (isLoading)
                return;
            isLoading = true;
            try
            {
                // Duty-cycle primacy in pulseParams only sets the radio button; the read-only
                // choice below uses _dutyCyclePrimacy.
                rbDutyCycle.Checked = pulseParams.DutyCyclePrimacy;

                // Ranges are widened before the values are written so that the DataTextBox limits
                // do not reject them; SetLaserStatus later applies the laser's limits.
                tbDutyCycle.RangeMin = 0d;
                tbDutyCycle.RangeMax = 100d;
                tbPulseWidth.RangeMin = 0d;
                tbPulseWidth.RangeMax = double.PositiveInfinity;
                if (_dutyCyclePrimacy)
                {
                    tbPulseWidth.ReadOnly = true;
                    tbDutyCycle.ReadOnly = false;
                }
                else
                {
                    tbPulseWidth.ReadOnly = false;
                    tbDutyCycle.ReadOnly = true;
                }
                if (InvokeRequired)
                {
                    Exception exObj = null;
                    Invoke(new Action(() =>
                    {
                        try
                        {
                            tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
                            tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
                            tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
                        }
                        catch (Exception ex) { exObj = ex; }
                    }));
                    if (exObj != null)
                        throw exObj;
                }
                else
                {
                    tbPulseRate.ValueKilo = pulseParams.PulseRate_kHz;
                    tbPulseWidth.ValueNano = pulseParams.PulseWidth_ns;
                    tbDutyCycle.Value = pulseParams.DutyCycle_Percent;
                }
            }
            finally
            {
                // Always clears the flag on exit, even if it had been set before by an outer
                // caller.
                isLoading = false;
            }
        }

        /// <summary>
        /// Prefers the sweep speed stored with the current IR background and falls back to the
        /// configured fast-spectra rate when no background or value exists.
        /// </summary>
        private double LaserSweepRate
        {
            get
            {
                var bkgnd = rtDirector.NanoIR.IRBackground;
                if (bkgnd != null && bkgnd.fastIRSweepSpeed.HasValue)
                    return bkgnd.fastIRSweepSpeed.Value;
                return ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
            }
        }
        /// <summary>
        /// Background time constant in seconds, or 0 when no background holds one.
        /// </summary>
        private double SweepTimeConstant
        {
            get
            {
                var bkgnd = rtDirector.NanoIR.IRBackground;
                if(bkgnd != null && bkgnd.fastIRTimeConstantSec.HasValue)
                    return bkgnd.fastIRTimeConstantSec.Value;
                return 0d;
            }
        }
        #endregion Functions

        #region Methods
        /// <summary>
        /// Re-entrancy guard: writing one resolution box can raise its change event, which would
        /// call UpdateSpectraResolutionParameters again while it is still running.
        /// </summary>
        private bool usrp_ignore = false;
        /// <summary>
        /// Keeps point count and point resolution consistent with the wavenumber span, deriving
        /// whichever one the radio buttons do not mark as the input.
        /// </summary>
        private void UpdateSpectraResolutionParameters()
        {
            if (isLoading || this.DesignMode || usrp_ignore) return;
            try
            {
                usrp_ignore = true;
                // With rbResPt checked, the point count is the input and resolution is derived.
                // Example: start 1800 and end 900 give a span of 900; 451 points give 900 / 450 =
                // 2.
                if (rbResPt.Checked)
                {
                    double spectraSize = Math.Floor(tbSpectraSize.Value);
                    double spectralRange = Math.Round(Math.Abs(Math.Round(tbStartWavenumber.Value, 6) - Math.Round(tbEndWavenumber.Value, 6)), 6);
                    tbSpectraPointRes.Value = Math.Round(spectralRange / (spectraSize - 1), 6);
                }
                else
                {
                    // Otherwise resolution is the input. Example: a span of 900 at resolution 2
                    // gives 1 + floor(450) = 451 points; rounding to six decimals before the floor
                    // keeps 449.9999999 from becoming 449.
                    double spectralRange = Math.Round(Math.Abs(Math.Round(tbStartWavenumber.Value, 6) - Math.Round(tbEndWavenumber.Value, 6)), 6);
                    double spectraPointRes = Math.Abs(tbSpectraPointRes.Value);

                    tbSpectraSize.Value = 1d + Math.Floor(Math.Round(spectralRange / spectraPointRes, 6));
                }

            }
            catch (Exception ex)
            {
                // Wraps any failure with context and rethrows; the finally still clears
                // usrp_ignore, so later edits are not blocked.
                throw new Exception("Error updating spectra resolution parameters.", ex);
            }
            finally
            {
                usrp_ignore = false;
            }
        }

        /// <summary>
        /// Runs as the AsyncUpdateWorker callback, off the UI thread, so UpdateMeterRange is passed
        /// through Program.AssureInvoke to run on the UI thread.
        /// </summary>
        private void ProcessRangeInput() 
        {
            Program.AssureInvoke(this, UpdateMeterRange);            
        }
        #endregion Methods

        /// <summary>
        /// Pulse width and duty cycle are shown together when the laser supports either one, since
        /// they are two views of the same setting; pulse rate needs its own support flag.
        /// </summary>
        private void SetAdminModeState(bool adminMode)
        {
            paramPulseRate.Visible = adminMode && rtDirector.NanoIR.IRSupportsPulseRate;
            paramDutyCycle.Visible = adminMode && ((rtDirector.NanoIR.IRSupportsDutyCycle) || (rtDirector.NanoIR.IRSupportsPulseWidth));
            paramPulseWidth.Visible = adminMode && ((rtDirector.NanoIR.IRSupportsPulseWidth) || (rtDirector.NanoIR.IRSupportsDutyCycle));
        }

        #region GUI Methods
        /// <summary>
        /// Called from any thread; BeginInvoke queues the call on the UI thread without waiting.
        /// </summary>
        private void EnableACQButtons()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { EnableACQButtons(); }));
                return;
            }
            var irReady = rtDirector.NanoIR.IsLaserReady;
            gbGeneral.Enabled = irReady;
            btnAcquire.Enabled = irReady;
            // The array button stays off while an array form is open, so only one array run is
            // started at a time.
            btnArray.Enabled = (arrayForm == null && irReady);
            btnOptimize.Enabled = irReady;
            btnFocusOptimize.Enabled = irReady;
            // Cancel is always turned off here, since this runs when no acquisition is active.
            btnCancel.Enabled = false;
        }
        /// <summary>
        /// Leaves gbGeneral and btnCancel as they are; only the start buttons are turned off.
        /// </summary>
        private void DisableACQButtons()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { DisableACQButtons(); }));
                return;
            }
            btnAcquire.Enabled = false;
            btnArray.Enabled = false;
            btnOptimize.Enabled = false;
            btnFocusOptimize.Enabled = false;
        }
        /// <summary>
        /// Sets input ranges from the laser's limits, then the arm and acquisition buttons. Each
        /// parameter has its own try block, so a failure for one leaves the others set from the
        /// laser.
        /// </summary>
        private void SetLaserStatus(bool bReady)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>((flag) => { SetLaserStatus(flag); }), new object[] { bReady });
                return;
            }

            try
            {
                // A ready laser gives the controller's overall limits, converted from base units
                // to centi so they match the ValueCenti properties.
                if (rtDirector.NanoIR.IsLaserReady)
                {
                    var minCm = Lorvovia.Metric.DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.None, Prefix.Centi);
                    var maxCm = Lorvovia.Metric.DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.None, Prefix.Centi);
                    tbWavenumber.RangeMin = minCm;
                    tbWavenumber.RangeMax = maxCm;
                    tbStartWavenumber.RangeMin = minCm;
                    tbStartWavenumber.RangeMax = maxCm;
                    tbEndWavenumber.RangeMin = minCm;
                    tbEndWavenumber.RangeMax = maxCm;
                }
                else
                {
                    {
                        var minCm = 0.0;
                        var maxCm = Double.PositiveInfinity;
                        try
                        {
                            // When the laser is not ready, the range spans all active laser
                            // stages: the smallest converted stage minimum to the largest
                            // converted stage maximum.
                            if (rtDirector != null && rtDirector.NanoIR != null && rtDirector.NanoIR.IRLaser != null && rtDirector.NanoIR.IRLaser.LaserCtrl != null && rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages != null)
                            {
                                var minM = rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages.Select(s => s.ConvertWavenumberToActual(s.Min)).Min();
                                var maxM = rtDirector.NanoIR.IRLaser.LaserCtrl.ActiveLaserStages.Select(s => s.ConvertWavenumberToActual(s.Max)).Max();

                                minCm = Lorvovia.Metric.DataValue.Convert(minM, Prefix.None, Prefix.Centi);
                                maxCm = Lorvovia.Metric.DataValue.Convert(maxM, Prefix.None, Prefix.Centi);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors while reading stage limits are only logged; the range reverts
                            // to 0 to infinity, so no wavenumber is rejected.
                            Program.WriteToErrorLog(ex);
                            minCm = 0.0;
                            maxCm = Double.PositiveInfinity;
                        }

                        tbWavenumber.RangeMin = minCm;
                        tbWavenumber.RangeMax = maxCm;
                        tbStartWavenumber.RangeMin = minCm;
                        tbStartWavenumber.RangeMax = maxCm;
                        tbEndWavenumber.RangeMin = minCm;
                        tbEndWavenumber.RangeMax = maxCm;
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached only when the ready-laser branch or setting the ranges fails; the user
                // sees an error and the ranges are opened to 0 to infinity.
                Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser wavenumber.", exc), "IR-Laser Error.");
                try
                {
                    var minCm = 0.0;
                    var maxCm = Double.PositiveInfinity;
                    tbWavenumber.RangeMin = minCm;
                    tbWavenumber.RangeMax = maxCm;
                    tbStartWavenumber.RangeMin = minCm;
                    tbStartWavenumber.RangeMax = maxCm;
                    tbEndWavenumber.RangeMin = minCm;
                    tbEndWavenumber.RangeMax = maxCm;
                }
                catch { }
            }

            try
            {
                if (rtDirector.NanoIR.IsLaserReady)
                {
                    Double minPulseRate, maxPulseRate;
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseRate, out minPulseRate, out maxPulseRate);
                    tbPulseRate.RangeMin = Lorvovia.Metric.DataValue.Convert(minPulseRate, Prefix.None, Prefix.Kilo);
                    tbPulseRate.RangeMax = Lorvovia.Metric.DataValue.Convert(maxPulseRate, Prefix.None, Prefix.Kilo);
                }
                else
                {
                    // Fixed bounds for pulse rate when the laser is not ready.
                    tbPulseRate.RangeMin = 1d;
                    tbPulseRate.RangeMax = 5000000d;
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser pulse-rate.", exc), "IR-Laser Error.");
                try
                {
                    tbPulseRate.RangeMin = 1d;
                    tbPulseRate.RangeMax = 5000000d;
                }
                catch { }
            }

            try
            {
                // Duty-cycle limits come from the laser only when it is ready and supports the
                // parameter; otherwise the range is 0 to 100 percent.
                if (rtDirector.NanoIR.IsLaserReady && rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.DutyCycle))
                {
                    Double minDutyCycle, maxDutyCycle;
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.DutyCycle, out minDutyCycle, out maxDutyCycle);
                    tbDutyCycle.RangeMin = minDutyCycle;
                    tbDutyCycle.RangeMax = maxDutyCycle;
                }
                else
                {
                    tbDutyCycle.RangeMin = 0;
                    tbDutyCycle.RangeMax = 100;
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser duty-cycle.", exc), "IR-Laser Error.");
                try
                {
                    tbDutyCycle.RangeMin = 0;
                    tbDutyCycle.RangeMax = 100;
                }
                catch { }
            }

            try
            {
                // Pulse-width limits come from the laser, converted to nano to match ValueNano,
                // only when it is ready and supports the parameter; otherwise fixed bounds apply.
                if (rtDirector.NanoIR.IsLaserReady && rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.PulseWidth))
                {
                    Double minPulseWidth, maxPulseWidth;
                    rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseWidth, out minPulseWidth, out maxPulseWidth);
                    tbPulseWidth.RangeMin = Lorvovia.Metric.DataValue.Convert(minPulseWidth, Prefix.None, Prefix.Nano);
                    tbPulseWidth.RangeMax = Lorvovia.Metric.DataValue.Convert(maxPulseWidth, Prefix.None, Prefix.Nano);
                }
                else
                {
                    tbPulseWidth.RangeMin = 1.0e-9;
                    tbPulseWidth.RangeMax = 1.0e-6;
                }
            }
            catch (Exception exc)
            {
                Program.ShowErrorMessage(new Exception("Unable to retrieve valid range for IR-laser pulse-width.", exc), "IR-Laser Error.");
                try
                {
                    tbPulseWidth.RangeMin = 1.0e-9;
                    tbPulseWidth.RangeMax = 1.0e-6;
                }
                catch { }
            }
            // The start and stop IR buttons need the bReady argument, internal laser controls
            // enabled, and laser startup complete all at once.
            var enableArmButtons = bReady && (_internalLaserControlsEnabled) && rtDirector.NanoIR.IsIRLaserStartupComplete;
            // The status row shows only when not ready, which is when SetLaserWarning or
            // SetLaserError text matters.
            paramLaserStatus.Visible = !bReady;
            btnStartIR.Enabled = enableArmButtons;
            btnStopIR.Enabled = enableArmButtons;
            EnableACQButtons();
        }
        private void SetLaserWarning(string msg)
        {
            SetLaserMessageAndStatus(msg, Color.DarkOrange);
        }
        private void SetLaserError(string msg)
        {
            SetLaserMessageAndStatus(msg, Color.Red);
        }
        private void SetLaserMessageAndStatus(string msg, Color lblColor)
        {
            if (this.InvokeRequired)
            {
                // Uses a blocking Invoke, so the caller waits until the label and controls are
                // updated.
                this.Invoke(new Action(() => { SetLaserMessageAndStatus(msg, lblColor); }));
                return;
            }
            lblLaserStatus.ForeColor = lblColor;
            lblLaserStatus.Text = msg;
            // Null checks treat a missing director or NanoIR as not ready instead of throwing,
            // then refresh ranges and buttons from that state.
            bool isReady = (rtDirector != null) ? ((rtDirector.NanoIR != null) ? rtDirector.NanoIR.IsLaserReady : false) : false;
            SetLaserStatus(isReady);
        }
        #endregion GUI Methods
        
        #region NanoIR Background Measurement

        private DataChannel nircRefChan;
        private int nircNumSpectraPoints;
        private int nircCoAvgSpectraCount;
        private int nircAcqCount;
        private IAsyncResult nircAsyncResult = null;
        /// <summary>
        /// Thread-safe queue, so (int, double) pairs can be added and removed from different
        /// threads without a lock.
        /// </summary>
        ConcurrentQueue<Tuple<int, double>> nircCountQueue = new ConcurrentQueue<Tuple<int, double>>();
        #endregion NanoIR Background Measurement		
    }
}
