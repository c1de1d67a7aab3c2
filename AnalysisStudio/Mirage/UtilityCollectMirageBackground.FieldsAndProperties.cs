/*
 * Supports a dialog that collects an IR background on a Mirage system and averages it. It turns
 * the form's controls into a SpectraConfiguration and pulse parameters. Before an acquisition it
 * caches the current probe power, detector gain and OAP focus position and moves them to the
 * dialog's settings; after the acquisition the restore methods put the cached values back, so each
 * configure step must run before its matching restore. Acquired backgrounds are stored in
 * m_backgrounds and averaged point by point. The constructor sets input ranges from the laser's
 * limits and shows or hides parameters by admin mode and hardware support, then loads an optional
 * reference background and beamsplitter calibration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using Lorvovia.Metric;

using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using AnalysisStudio.Controls;

namespace AnalysisStudio.Mirage {
    public partial class UtilityCollectMirageBackground : Form, IRegistryPersistence {

        #region private fields

        /// <summary>
        /// Assigned in the constructor; every hardware query and setting in this form goes through
        /// it.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;

        /// <summary>
        /// Exposed read-only through the IRBackground property, as m_fileName is through Filename.
        /// </summary>
        private IRBackground m_background = null;
        private string m_fileName = string.Empty;
        /// <summary>
        /// Loaded from Reference.irb in the constructor when that file exists; stays null
        /// otherwise.
        /// </summary>
        private IRBackground m_refBackground = null;

        /// <summary>
        /// Base for the Configuration getter, which duplicates it and then overwrites the fields
        /// driven by controls, so every other field comes from this copy.
        /// </summary>
        private SpectraConfiguration m_cachedConfiguration = new SpectraConfiguration();

        /// <summary>
        /// One list of point values per acquired background; AveragedBackground skips null entries.
        /// </summary>
        private List<List<double>> m_backgrounds = new List<List<double>>();

        private bool isLoading = true;

        private bool bOkToUpdate = true;
        
        private bool hasUnsavedData;
        
        private double[] m_attenPower;

        private bool bOverrideAcqControlsEnable = false;

        private int m_curBackground;               // holds index to current background being ac   
        private int m_curPt;                       // holds index to current point           
        private int m_nPtsPerBackground;           // hold the total number of points per backgr
        private int m_nBackgroundsToAcquire;
        private bool usrp_ignore = false;
        
        private bool suspendPulseParamUpdate = false;

        /// <summary>
        /// Filled by ConfigureMirageParameters before the hardware is changed and read by
        /// RestoreCachedMirageParameters; null means nothing was captured, so that value is not
        /// restored.
        /// </summary>
        private double? cachedProbePower;
        private double? cachedDetectorGain;
        private object cachedLocationToken;

        private const double INVALID_BACKGROUND = 0;

        #endregion

        #region Display Configs
        /// <summary>
        /// Beamsplitter calibrations keyed by polarization; null when loading failed in the
        /// constructor.
        /// </summary>
        private Dictionary<double, DocumentFileBeamsplitterCal> bsCal = null;
        /// <summary>
        /// Saved by DefocusOAP and used by RestoreOAPFocus as the position to return to.
        /// </summary>
        double cachedOAPPos;
        float? cachedPowerPlotHeight = null;
        SizeType? cachedPowerPlotSizeType = null;

        /// <summary>
        /// Created in the constructor to run UpdateLockinPlot.
        /// </summary>
        AnalysisStudio.Controls.AsyncUpdateWorker updateWorker;
        double measuredSecondsPerPoint = 0;

        #endregion

        public UtilityCollectMirageBackground(DirectorOfRealtimeManagement rtDirector, SpectraConfiguration config) {
            
            InitializeComponent();
            this.rtDirector = rtDirector;

            // Clears the main form's acquisition document before this dialog configures anything.
            Program.TheMainForm.ClearAcquisitionDoc();

            bool bAdmin = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode;
            bool bMirage = rtDirector.NanoIR.IsMirage;
            bool bConfigViewReferenceEnabled = (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.Display
                ?? new Lorvovia.Config.ConfigFileNanoIR.DisplaySettings()).ViewReferenceBackgroundEnable;
            bool bIRLaserSupportsSweepSpeed = IRLaserSupportsSweepSpeed;

            yAxis1.Caption = string.Format("Power ({0})", rtDirector.NanoIR.IR6455Config.PowerMeter.Units);

            // Layout is suspended so that changing the visibility of several panels causes a
            // single relayout; the finally block resumes layout even if a capability query throws.
            flowLayoutPanel8.SuspendLayout();
            try {
                paramPulseRate.Visible = rtDirector.NanoIR.IRSupportsPulseRate && bAdmin;
                // Duty cycle and pulse width are both shown when either one is supported, because
                // the two are linked and the radio buttons choose which of them takes primacy.
                paramPulseWidth.Visible = (rtDirector.NanoIR.IRSupportsPulseWidth || rtDirector.NanoIR.IRSupportsDutyCycle) && bAdmin;
                paramDutyCycle.Visible = (rtDirector.NanoIR.IRSupportsDutyCycle || rtDirector.NanoIR.IRSupportsPulseWidth) && bAdmin;
                paramLaserPowerDiscrete.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled && bAdmin;
            }
            finally {
                flowLayoutPanel8.ResumeLayout(true);
            }

            // The laser reports unprefixed wavenumber limits; converting them to centi matches the
            // ValueCenti that the wavenumber boxes are read with in the Configuration getter.
            tbStartWavenumber.RangeMin = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.None, Prefix.Centi);
            tbStartWavenumber.RangeMax = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.None, Prefix.Centi);
            tbEndWavenumber.RangeMin = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber, Prefix.None, Prefix.Centi);
            tbEndWavenumber.RangeMax = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber, Prefix.None, Prefix.Centi);

            double temp_min, temp_max;
            rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseRate, out temp_min, out temp_max);
            // Pulse rate limits become kilo-prefixed to match ValueKilo, and pulse width limits
            // become nano-prefixed to match ValueNano; duty cycle limits are used as returned.
            temp_min = DataValue.Convert(temp_min, Prefix.None, Prefix.Kilo);
            temp_max = DataValue.Convert(temp_max, Prefix.None, Prefix.Kilo);
            tbPulseRate.RangeMin = temp_min;
            tbPulseRate.RangeMax = temp_max;

            rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.DutyCycle, out temp_min, out temp_max);
            tbDutyCycle.RangeMin = temp_min;
            tbDutyCycle.RangeMax = temp_max;

            rtDirector.NanoIR.IRLaser.GetParameterLimits(Lorvovia.IRLaserCtrl.Parameter.PulseWidth, out temp_min, out temp_max);
            temp_min = DataValue.Convert(temp_min, Prefix.None, Prefix.Nano);
            temp_max = DataValue.Convert(temp_max, Prefix.None, Prefix.Nano);
            tbPulseWidth.RangeMin = temp_min;
            tbPulseWidth.RangeMax = temp_max;

            updateWorker = new AnalysisStudio.Controls.AsyncUpdateWorker(UpdateLockinPlot);

            BuildLockinChannelList();

            // Saved registry state is restored first, so the director's duty-cycle primacy, the
            // fast sweep rate and the caller's config assigned next take precedence over it.
            RegistryRestoreState();

            this.DutyCyclePrimacy = rtDirector.NanoIR.DutyCyclePrimacy;
            tbIRSweepSpeed.ValueCenti = FastSweepRate;
            // The caller's config is changed in place so that it carries the pulse rate now in the
            // box rather than replacing it.
            config.PulseRate = IRPulseParameters.PulseRate_kHz;
            this.Configuration = config;

            // Built after the configuration is applied, so the entry whose value equals
            // _irLaserPower at this point is selected.
            BuildDiscretePowerList();
            paramProbePower.Visible = rtDirector.Actuators.IRHasProbeAttenuator && bAdmin;
            BuildProbeLaserPowerList();
            paramMirageDetector.Visible = rtDirector.NanoIR.IRDetector != null && bAdmin;
            BuildDetectorGainList();

            btnSaveRefPos.Visible = bAdmin;
            btnSaveAsRef.Visible = bAdmin;

            chkShowReference.Visible = bAdmin || bConfigViewReferenceEnabled;
            lblShowReference.Visible = bAdmin || bConfigViewReferenceEnabled;
            paramLockinChannel.Visible = bAdmin;
            paramTimeConstant.Visible = bAdmin;
            // Read-only because CalculateLockinTimeConstant computes its value.
            tbLockinTimeConstant.ReadOnly = true;
            paramSweepSpeed.Visible = bIRLaserSupportsSweepSpeed || bAdmin;
            paramTimedAcq.Visible = bAdmin;
            // load reference if it exists
            // Saved reference
            string refBackgroundFile = Program.FilePath(@"Reference.irb");
            if (File.Exists(refBackgroundFile)) {
                m_refBackground = IRBackground.Deserialize(refBackgroundFile);
                DrawReferencePlot();
            }

            // A calibration failure is reported but does not stop construction; bsCal stays null,
            // so HasBSCal is false and GetBSCal throws.
            try {
                bsCal = LoadBSCal(Program.FilePath(@"beamsplitter.bscal"));
            }
            catch (Exception ex) {
                Program.ShowErrorMessage(ex, "Beamsplitter Calibration Error", owner: null);
                bsCal = null; 
            }
        }

        #region properties

        public IRBackground IRBackground {
            get { return m_background; }
        }

        public string Filename {
            get { return m_fileName; }
        }
        
        /// <summary>
        /// A manual-reset event that starts unsignalled.
        /// </summary>
        private EventWaitHandle cxEvent = new ManualResetEvent(false);

        #endregion

        #region SpectraConfiguration
        /// <summary>
        /// Each read builds a new configuration and leaves m_cachedConfiguration untouched;
        /// Oversample is forced to 0 and Polarization to null, and pulse fields the laser doesn't
        /// support are set to null.
        /// </summary>
        private SpectraConfiguration Configuration {
            get {
                SpectraConfiguration config = m_cachedConfiguration.Duplicate();

                config.PointResolution = tbSpectraPointRes.ValueCenti;
                config.Oversample = 0;
                config.Polarization = null;

                if (rtDirector.NanoIR.IRSupportsPulseRate) {
                    config.PulseRate = tbPulseRate.ValueKilo;
                }
                else {
                    config.PulseRate = null;
                }

                if (rtDirector.NanoIR.IRSupportsDutyCycle || rtDirector.NanoIR.IRSupportsPulseWidth) {
                    config.DutyCycle = tbDutyCycle.Value;
                    config.PulseWidth = tbPulseWidth.ValueNano;
                }
                else {
                    config.DutyCycle = null;
                    config.PulseWidth = null;
                }

                config.DutyCyclePrimacy = DutyCyclePrimacy;
                
                config.PreferSizePrimacy = rbResPt.Checked;

                double startWN = Math.Round(tbStartWavenumber.ValueCenti, 3);
                // The end box only supplies the direction of the sweep; the end value comes from
                // size and resolution. Example: start 1000, end 1500, size 101, resolution 5 gives
                // wnInc +1 and endWN = 1000 + 100 × 5 = 1500; with end below a start of 1500 it
                // gives 1500 − 500 = 1000.
                double wnInc = ( tbEndWavenumber.ValueCenti >= tbStartWavenumber.ValueCenti ? 1 : -1 );
                double endWN = Math.Round(startWN + wnInc * ( (int)tbSpectraSize.Value - 1 ) * tbSpectraPointRes.ValueCenti, 3);

                // The IR power fraction, from 0 to 1, goes into the single segment along with the
                // range.
                config.SingleSegment(startWN, endWN, this.IRLaserPower);

                return config;
            }
            set {
                this.UpdateConfiguration(value, false);
            }
        }
        #endregion

        #region properties not in SpectraConfiguration

        /// <summary>
        /// The discrete power combo holds DiscretePower objects and, in admin mode, plain
        /// sample-name strings, so a selected string marks a sample background. When called off the
        /// UI thread, the read is marshalled through Invoke.
        /// </summary>
        private bool IsSampleBackground {
            get {
                object get() { return cbLaserPowerDiscrete.SelectedItem; }
                var result = cbLaserPowerDiscrete.InvokeRequired
                    ? cbLaserPowerDiscrete.Invoke(new Func<object>(get))
                    : cbLaserPowerDiscrete.SelectedItem;
                return result is string;
            }


        }

        #endregion

        #region Pulse Parameters
        /// <summary>
        /// Both radio buttons are set explicitly so that exactly one of them is checked after an
        /// assignment.
        /// </summary>
        private bool DutyCyclePrimacy {
            get {
                return rbDutyCycle.Checked;
            }
            set {
                rbDutyCycle.Checked = value;
                rbPulseWidth.Checked = !value;
            }
        }

        /// <summary>
        /// A snapshot of the pulse boxes in their displayed units (kHz, ns, percent); the setter
        /// passes the values to UpdatePulseParameters.
        /// </summary>
        private ManagerRealTimeNanoIR.PulseParams IRPulseParameters {
            get {
                return new ManagerRealTimeNanoIR.PulseParams {
                    DutyCycle_Percent = tbDutyCycle.Value,
                    DutyCyclePrimacy = rbDutyCycle.Checked,
                    PulseRate_kHz = tbPulseRate.ValueKilo,
                    PulseWidth_ns = tbPulseWidth.ValueNano,
                };
            }
            set {
                this.UpdatePulseParameters(value);
            }
        }
        #endregion
        #region Averging Code
        /// <summary>
        /// Averages point by point over the non-null lists. maxN is the length of the shortest
        /// list, capped at m_nPtsPerBackground, and maxPts counts the lists. Example: [1,2,3] and
        /// [3,4] with 3 points per background give maxN 2 and the result [2,3]. With no non-null
        /// lists the result is an empty array; any failure is wrapped with a message.
        /// </summary>
        private double[] AveragedBackground {
            get {
                try {
                    int maxN = Int32.MaxValue;
                    int maxPts = 0;

                    foreach (var list in m_backgrounds) {
                        if (null == list) continue;

                        maxN = Math.Min(maxN, list.Count());
                        maxPts++;
                    }

                    if (Int32.MaxValue != maxN && maxPts > 0) {
                        maxN = Math.Min(maxN, this.m_nPtsPerBackground);
                        double[] tmpData = new double[maxN];
                        if (null != tmpData) {
                            for (int i = 0; i < maxN; i++) {
                                tmpData[i] = 0.0d;
                                foreach (List<double> bg in m_backgrounds) {
                                    if (null == bg) continue;

                                    if (i < bg.Count()) {
                                        tmpData[i] += bg[i];
                                    }
                                }

                                tmpData[i] /= maxPts;

                            }
                            return tmpData;
                        }
                    }
                    return new double[0];
                }
                catch (Exception ex) {
                    throw new Exception("Error retreiving averaged background data.", ex);
                }
            }
        }

        /// <summary>
        /// Reports the index of the current background, which counts the backgrounds completed so
        /// far.
        /// </summary>
        private int NumBackgroundsAcquired {
            get { return this.m_curBackground; }
        }
        #endregion
        #region LaserSweep
        /// <summary>
        /// Read from the NanoIR config file; the constructor uses it as the initial sweep speed.
        /// </summary>
        private double FastSweepRate {
            get { return Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate; }
        }
        #endregion
        private bool UseLockin {
            get {
                return true;
            }
        }
        /// <summary>
        /// Null when nothing is selected or the selection is not a DataChannel.
        /// </summary>
        private Lorvovia.Data.DataChannel LockinChannel {
            get { return cbLockinChannel.SelectedItem as Lorvovia.Data.DataChannel; }
        }

        private double LockinTimeConstantSec {
            get {
                return tbLockinTimeConstant.Value;
            }
        }

        #region Beamsplitter Calibration (icfg)
        /// <summary>
        /// True only when a calibration loaded and contains at least one entry.
        /// </summary>
        private bool HasBSCal {
            get { return bsCal != null && bsCal.Count > 0; }
        }
        /// <summary>
        /// Uses polarization 0 when the rotary polarizer is disabled and the current rotary
        /// polarization otherwise. The lookup is an exact double key match, and it throws when no
        /// calibration exists or the key is absent.
        /// </summary>
        private DocumentFileBeamsplitterCal GetBSCal() {
            if (HasBSCal) {
                // Get polarization
                double polarization = 0;
                if (rtDirector.Actuators.IRRotaryPolarizerEnabled)
                    polarization = rtDirector.NanoIR.RotaryPolarization;

                if (bsCal.ContainsKey(polarization))
                    return bsCal[polarization];
                else
                    throw new Exception(string.Format("Polarization, '{0}' not available in beamsplitter calibration files.", polarization));
            }
            throw new Exception("No beamsplitter calibration file found.");
        }

        /// <summary>
        /// Stored IR power as a fraction from 0 to 1; the property falls back to full power (1.0)
        /// when it is null.
        /// </summary>
        private double? _irLaserPower = 1.0;

        private double IRLaserPower {
            get {
                return _irLaserPower ?? 1.0;
            }
            // Goes through SetIRPower, which rejects values outside 0 to 1 and selects the nearest
            // discrete power.
            set {
                SetIRPower(value);
            }
        }
        
        /// <summary>
        /// Multiplier applied in CalculateLockinTimeConstant.
        /// </summary>
        private double _lockinTcScalar = 1.0;

        /// <summary>
        /// Sweep speed needs both the sweepable laser interface and support for the thin-film sweep
        /// speed parameter.
        /// </summary>
        private bool IRLaserSupportsSweepSpeed {
            get {
                return rtDirector.NanoIR.IRLaser is Lorvovia.IRLaserCtrl.ILaserSweepable2
                    && rtDirector.NanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.ThinFilmSweepSpeed);
            }
        }

        /// <summary>
        /// Unlocks configuration controls.
        /// </summary>
        private void EnableACQControls() {
            // Runs the enabling delegate on the UI thread. An exception inside the delegate is
            // captured in iex and rethrown on the calling thread after Invoke returns, and the
            // outer catch wraps it. When bOverrideAcqControlsEnable is set, nothing changes.
            try {
                Exception iex = null;

                Action a = delegate() {
                    try {
                        if (this.bOverrideAcqControlsEnable) {
                            return;
                        }
                        gbParams.Enabled = true;
                        btnAcquire.Enabled = true;
                        btnCancel.Enabled = false;
                        btnClose.Enabled = true;
                        pbComplete.Value = 0;
                        pbComplete.Enabled = false;
                    }
                    catch (Exception ec) {
                        iex = ec;
                    }
                };

                if (this.InvokeRequired) {
                    this.Invoke(a);
                    if (null != iex) {
                        throw iex;
                    }
                }
                else {
                    a();
                }
            }
            catch (Exception ex) {
                throw new Exception("Error enabling controls.", ex);
            }
        }

        /// <summary>
        /// Locks down all configuration controls.
        /// </summary>
        private void DisableACQControls() {
            // Unlike EnableACQControls, this touches the controls directly without marshalling to
            // the UI thread; it also disables the save buttons, which EnableACQControls does not
            // turn back on.
            try {
                gbParams.Enabled = false;
                btnAcquire.Enabled = false;
                btnCancel.Enabled = true;
                btnSaveAsRef.Enabled = false;
                btnSave.Enabled = false;
                btnClose.Enabled = false;
                pbComplete.Enabled = true;
                btnSaveToCSV.Enabled = false;
            }
            catch (Exception ex) {
                throw new Exception("Error disabling controls.", ex);
            }
        }
        #endregion

        /// <summary>
        /// Discrete powers are listed only when the mesh attenuator is enabled and reports powers.
        /// The selection uses an exact equality with _irLaserPower, so if nothing matches, nothing
        /// is selected. In admin mode, sample names are appended as strings, which
        /// IsSampleBackground then detects.
        /// </summary>
        private void BuildDiscretePowerList() {
            cbLaserPowerDiscrete.Items.Clear();

            // Discrete Attenuator
            var dPowers = rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
            if (dPowers != null && rtDirector.Actuators.IRMeshAttenuatorEnabled) {
                foreach (var dp in dPowers) {
                    cbLaserPowerDiscrete.Items.Add(new Actuators.ManagerRealTimeActuators.DiscretePower(dp));
                }

                var matchedPower = _irLaserPower;
                foreach (Actuators.ManagerRealTimeActuators.DiscretePower item in cbLaserPowerDiscrete.Items) {
                    if (item.Value == matchedPower) {
                        cbLaserPowerDiscrete.SelectedItem = item;
                        break;
                    }
                }
            }

            // Add sample specific sensitivities if in adming mode
            if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode) {
                var samples = rtDirector.Actuators.GetMeshAttenuatorAvailableSamples();
                if (samples != null && rtDirector.Actuators.IRMeshAttenuatorEnabled) {
                    foreach (string sample in samples) {
                        cbLaserPowerDiscrete.Items.Add(sample);
                    }
                }
            }
        }

        /// <summary>
        /// Lists only the configured data channels flagged as lock-in channels.
        /// </summary>
        private void BuildLockinChannelList() {
            cbLockinChannel.Items.Clear();
            var lockinChannels = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels
                .Where(ch => ch.IsLockinChannel).ToArray();
            cbLockinChannel.Items.AddRange(lockinChannels);
        }

        /// <summary>
        /// Returns without clearing when there is no probe attenuator. Attenuators other than
        /// CompoundAttenuator2 throw, and the constructor lets that exception propagate.
        /// </summary>
        private void BuildProbeLaserPowerList() {
            if (rtDirector.Actuators.ProbeAttenuator == null) return;
            cbProbePowerDiscrete.Items.Clear();

            if (rtDirector.Actuators.ProbeAttenuator is CompoundAttenuator2) {
                var compoundAttenuator2 = rtDirector.Actuators.ProbeAttenuator as CompoundAttenuator2;
                cbProbePowerDiscrete.Items.AddRange(compoundAttenuator2.Positions);
            }
            else {
                throw new Exception("Probe laser attenuation controller only supports the 'CompoundAttenuator2' type at this time.");
            }
        }

        /// <summary>
        /// Only the first detector's gains are listed; a detector that is not an IRDetectorControl
        /// throws.
        /// </summary>
        private void BuildDetectorGainList() {
            if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1) return;
            cbDetectorGain.Items.Clear();

            if (rtDirector.NanoIR.IRDetector[0] is IRDetectorControl) {
                var detectorCtrl = rtDirector.NanoIR.IRDetector[0] as IRDetectorControl;
                cbDetectorGain.Items.AddRange(detectorCtrl.ValidGains);
            }
            else {
                throw new Exception("Detector gain controller object is of an unsupported type.");
            }
        }
        
        #region Mirage Background Acquisition Parameter Prep
        /// <summary>
        /// Focuses the beam through and turns off the alignment laser before power-meter readings;
        /// failures are wrapped with a message.
        /// </summary>
        private void ConfigurePowerMeterState() {
            try {
                rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Through;
                rtDirector.NanoIR.TurnOffAlignmentLaser(null, null);
            }
            catch (Exception ex) {
                throw new Exception("Failed to configure power meter state.", ex);
            }
        }

        /// <summary>
        /// Sets the focus back to Through and wraps any failure.
        /// </summary>
        private void DeconfigurePowerMeterState() {
            try {
                rtDirector.NanoIR.IRLaser.LaserCtrl.Focus = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation.Through;
            }
            catch (Exception ex) {
                throw new Exception("Failure to restore power-meter state.", ex);
            }
        }

        /// <summary>
        /// The position is cached only when OAP focus is enabled. The move happens only with SNOM
        /// hardware whose background config asks for defocus with a nonzero distance; example:
        /// cached 12.0 and distance 0.5 move to 12.5.
        /// </summary>
        private void DefocusOAP() {
            if (rtDirector.Actuators.IROAPFocusEnabled)
                cachedOAPPos = rtDirector.Actuators.IROAPFocusGetPosition();

            if (rtDirector.HardwareConfig.HasSNOM && 
                rtDirector.SNOM.Config.Background.DefocusOAP && 
                0.0 != rtDirector.SNOM.Config.Background.DefocusDistance) 
            {
                rtDirector.Actuators.IROAPFocusMoveToPosition(cachedOAPPos + rtDirector.SNOM.Config.Background.DefocusDistance);
            }
        }

        /// <summary>
        /// Moves back to cachedOAPPos whenever OAP focus is enabled, including when DefocusOAP did
        /// not move it.
        /// </summary>
        private void RestoreOAPFocus() {
            if (rtDirector.Actuators.IROAPFocusEnabled)
                rtDirector.Actuators.IROAPFocusMoveToPosition(cachedOAPPos);
        }

        /// <summary>
        /// Null settings fall back to the nominal values. The hardware's current probe power and
        /// detector gain are cached before the combo selections change, so
        /// RestoreCachedMirageParameters can undo them.
        /// </summary>
        private void ConfigureMirageParameters() {
            double nominalLaserPower = 1.0;
            double nominalProbePower = 0.5;
            double nominalGain_dB = 30;

            SetIRPower(_irLaserPower ?? nominalLaserPower);

            if (rtDirector.Actuators.ProbeAttenuator != null) {
                cachedProbePower = rtDirector.Actuators.ProbeAttenuator.Power;
                SetProbePower(_probePower ?? nominalProbePower);
            }

            if (rtDirector.NanoIR.IRDetector != null && rtDirector.NanoIR.IRDetector.Length > 0) {
                cachedDetectorGain = rtDirector.NanoIR.IRDetector.First().Gain_dB;
                SetDetectorGain(_detectorGain_dB ?? nominalGain_dB);
            }
            
        }

        /// <summary>
        /// Each value is restored in its own try block, so a failure on one does not skip the
        /// other. A single failure is rethrown as is, and two failures are combined into an
        /// AggregateException.
        /// </summary>
        private void RestoreCachedMirageParameters() {
            var exList = new List<Exception>();

            try {
                if (cachedProbePower != null && rtDirector.Actuators.ProbeAttenuator != null) {
                    rtDirector.Actuators.ProbeAttenuator.Power = cachedProbePower ?? rtDirector.Actuators.ProbeAttenuator.Power;
                }
            }
            catch (Exception ex) {
                exList.Add(new Exception("Error restoring cached Probe Power parameter.", ex));
            }
            try {
                if (cachedDetectorGain != null && rtDirector.NanoIR.IRDetector != null && rtDirector.NanoIR.IRDetector.Length > 0) {
                    var det = rtDirector.NanoIR.IRDetector.First();
                    det.Gain_dB = cachedDetectorGain ?? det.Gain_dB;
                }
            }
            catch (Exception ex) {
                exList.Add(new Exception("Error restoring cached Detector Gain parameter.", ex));
            }

            // Throw caught exceptions
            int exCount = exList.Count();
            if (1 == exCount) {
                throw exList.First();
            }
            else if (exCount > 1) {
                throw new AggregateException(exList);
            }
        }        
        #endregion

        #region Mirage Hardware Controls
        /// <summary>
        /// Accepts 0 to 1 inclusive and stores the value before selecting. OfType skips sample-name
        /// strings; the entry nearest by absolute difference wins, and on a tie the earlier item in
        /// list order wins. Example: 0.1, 0.5 and 1.0 with a request of 0.6 select 0.5; an empty
        /// list clears the selection.
        /// </summary>
        private void SetIRPower(double pwr) {
            if (pwr < 0.0 || pwr > 1.0)
                throw new ArgumentOutOfRangeException("IR Power expected to be between 0 and 1.");

            _irLaserPower = pwr;
            
            if (rtDirector.Actuators.IRMeshAttenuatorEnabled) {
                cbLaserPowerDiscrete.SelectedItem = cbLaserPowerDiscrete.Items.OfType<Actuators.ManagerRealTimeActuators.DiscretePower>().OrderBy(p => Math.Abs(pwr - p.Value)).FirstOrDefault();
            }
        }
        /// <summary>
        /// Unlike SetIRPower, this does not store the value in _probePower. Cast expects every item
        /// to be a FilterPosition, and the nearest power is selected.
        /// </summary>
        private void SetProbePower(double pwr) {
            if (pwr < 0.0 || pwr > 1.0)
                throw new ArgumentOutOfRangeException("Probe Power expected to be between 0 and 1.");

            if (rtDirector.Actuators.ProbeAttenuator == null)
                return;

            cbProbePowerDiscrete.SelectedItem =
                cbProbePowerDiscrete.Items.Cast<CompoundAttenuator2.FilterPosition>()
                    .OrderBy(p => Math.Abs(pwr - p.power)).FirstOrDefault();
        }

        /// <summary>
        /// Selects the gain nearest in dB; with 20 and 40 available and 30 requested, the tie goes
        /// to whichever comes first in list order.
        /// </summary>
        private void SetDetectorGain(double gain_dB)
        {
            if (rtDirector.NanoIR.IRDetector == null || rtDirector.NanoIR.IRDetector.Length < 1) return;

            cbDetectorGain.SelectedItem = cbDetectorGain.Items.Cast<Lorvovia.Config.ConfigFileMirage.MirageDetectorConfig.GainDescriptor>().
                OrderBy(item => Math.Abs(gain_dB - item.Gain_dB)).FirstOrDefault();
        }
        #endregion
        #region Lockin
        /// <summary>
        /// Requested probe power and detector gain used by ConfigureMirageParameters, which falls
        /// back to 0.5 and 30 dB when these are null.
        /// </summary>
        private double? _probePower = 0.5;
        private int? _probePowerIndex = null;
        private double? _detectorGain_dB = 30.0;
        private int? _detectorGainIndex = null;

        /// <summary>
        /// The time constant is scalar × resolution ÷ sweep speed, for example 1 × 4 ÷ 100 = 0.04.
        /// The speed is rounded to 6 decimals, and a zero speed gives an infinite or NaN result
        /// from double division.
        /// </summary>
        void CalculateLockinTimeConstant() {
            double sRate = Math.Round(tbIRSweepSpeed.ValueCenti, 6);
            double ptRes = tbSpectraPointRes.ValueCenti;
            double lockinTc = _lockinTcScalar * ptRes / sRate;

            // Display result
            tbLockinTimeConstant.Value = lockinTc;
        }
        #endregion

        #region Controls
        /// <summary>
        /// Designer-created controls, assigned by InitializeComponent.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel11;
        private Lorvovia.Controls.ControlTAGroupBox gbParams;
        private TableLayoutPanel tableLayoutPanel30;
        private FlowLayoutPanel flowLayoutPanel7;
        private TableLayoutPanel paramSpectraSize;
        private RadioButton rbResPt;
        private Label label21;
        private DataTextBox tbSpectraSize;
        private TableLayoutPanel paramSpectraPointRes;
        private DataTextBox tbSpectraPointRes;
        private RadioButton rbSpectraPointRes;
        private Label m_labelSpectraPointRes;
        private TableLayoutPanel paramStartWavenumber;
        private Label label24;
        private DataTextBox tbStartWavenumber;
        private TableLayoutPanel paramEndWavenumber;
        private Label label25;
        private DataTextBox tbEndWavenumber;
        private FlowLayoutPanel flowLayoutPanel8;
        private TableLayoutPanel paramPulseRate;
        private Label label30;
        private DataTextBox tbPulseRate;
        private TableLayoutPanel paramDutyCycle;
        private Label label32;
        private DataTextBox tbDutyCycle;
        private TableLayoutPanel paramAverageNBackgrounds;
        private DataTextBox tbAverages;
        private Label label10;
        private Lorvovia.Controls.ControlTAGroupBox gbBackground;
        private TableLayoutPanel tableLayoutPanel14;
        private WaveformGraph graph;
        private WaveformPlot m_powerPlot;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private TableLayoutPanel paramLaserPowerDiscrete;
        private Label label4;
        private ComboBox cbLaserPowerDiscrete;
        private TableLayoutPanel paramPulseWidth;
        private Label label5;
        private DataTextBox tbPulseWidth;
        private Button btnSaveAsRef;
        private WaveformPlot m_referencePlot;
        private CheckBox chkShowReference;
        private RadioButton rbPulseWidth;
        private RadioButton rbDutyCycle;
        private TableLayoutPanel paramShowReference;
        private Label lblShowReference;
        private TableLayoutPanel paramLockinChannel;
        private Label label12;
        private ComboBox cbLockinChannel;
        private TableLayoutPanel paramSweepSpeed;
        private Label label14;
        private DataTextBox tbIRSweepSpeed;
        private TableLayoutPanel paramProbePower;
        private Label label1;
        private ComboBox cbProbePowerDiscrete;
        private TableLayoutPanel paramMirageDetector;
        private Label label17;
        private ComboBox cbDetectorGain;
        private TableLayoutPanel tableLayoutPanel8;
        private Button btnClose;
        private Button btnSave;
        private Button btnSaveToCSV;
        private Button btnAcquire;
        private ProgressBar pbComplete;
        private Button btnPulseTune;
        private TableLayoutPanel paramTimeConstant;
        private Label label3;
        private DataTextBox tbLockinTimeConstant;
        private Button btnSaveRefPos;
        private TableLayoutPanel paramTimedAcq;
        private DataTextBox tbTimedAcqInterval;
        private Button btnTimedAcq;
        private Button btnCancel;
        private TableLayoutPanel paramAutoFocus;
        private Button btnFocusOptimize;
        #endregion
    }
}
