/*
 * Holds the state, properties and setup of a form that acquires an IR background spectrum, stores
 * it and can show it beside a saved reference background. The constructor asks the realtime
 * director which hardware is present and uses the answers to show or hide parameter panels. It
 * then sets input ranges from the laser's limits, starts two async update workers and restores
 * saved settings. After that it applies the passed configuration, fills the discrete power,
 * polarization, probe and detector lists, and loads the reference background and beamsplitter
 * calibration. The Configuration property builds a SpectraConfiguration by layering the current
 * control values onto a copy of a cached configuration. Acquired backgrounds collect in
 * m_backgrounds, and AveragedBackground averages them point by point. Several properties and
 * EnableACQControls use Invoke, so other threads can read and set controls through the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Lorvovia.Controls;
using NationalInstruments.UI;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Controls;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Config = Lorvovia.Config;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCollectIRBackground : Form, IRegistryPersistence
    {
        /// <summary>
        /// Source of every hardware capability the form queries (NanoIR, Actuators, laser limits);
        /// set once in the constructor.
        /// </summary>
        readonly private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Manual reset event that starts unsignaled; once set, it stays signaled until it is
        /// reset.
        /// </summary>
        readonly private EventWaitHandle cxEvent = new ManualResetEvent(false);
        /// <summary>
        /// m_background is what the IRBackground property returns; m_refBackground is filled from
        /// Reference.irb in the constructor when that file exists.
        /// </summary>
        private Document.Calibration.IRBackground m_background;
        private Document.Calibration.IRBackground m_refBackground;

        private double m_scale = 1.0;

        /// <summary>
        /// Returned by Filename; stays empty until it is assigned.
        /// </summary>
        private string m_fileName = string.Empty;

        private double[] m_attenPower;

        /// <summary>
        /// Base for the Configuration getter, which duplicates it on every read so that control
        /// values never change the cached copy itself.
        /// </summary>
        private SpectraConfiguration m_cachedConfiguration = new SpectraConfiguration();
        /// <summary>
        /// One list of point values per acquired background; AveragedBackground skips null entries
        /// and averages the rest.
        /// </summary>
        private List<List<double>> m_backgrounds = new List<List<double>>();
        /// <summary>
        /// When true, EnableACQControls returns without touching any control.
        /// </summary>
        private bool bOverrideAcqControlsEnable;

        /// <summary>
        /// m_curBackground is reported as NumBackgroundsAcquired, and m_nPtsPerBackground caps the
        /// length of AveragedBackground.
        /// </summary>
        private int m_curBackground;
        private int m_curPt;
        private int m_nPtsPerBackground;
        private int m_nBackgroundsToAcquire;
        private bool isLoading = true;
        private bool bOkToUpdate = true;
        private bool usrp_ignore;
        private bool suspendPulseParamUpdate;
        /// <summary>
        /// Beamsplitter calibrations keyed by polarization value; null when loading failed, and
        /// GetBSCal then throws.
        /// </summary>
        private Dictionary<double, Document.Calibration.DocumentFileBeamsplitterCal> bsCal;

        private double cachedOAPPos;
        private float? cachedPowerPlotHeight = null;
        private SizeType? cachedPowerPlotSizeType = null;
        /// <summary>
        /// Both workers are created in the constructor, one running UpdateLockinPlot and the other
        /// UpdateHSData.
        /// </summary>
        private AsyncUpdateWorker updateWorker;
        private AsyncUpdateWorker hsDataUpdateWorker;

        const double INVALID_BACKGROUND = 0.0;

        private HSDataObject[] rawHSData;
        private int rawHSDataCount;
        private int lastProcessedHSData;
        private double measuredSecondsPerPoint;
        private double? cachedProbePower;
        private double? cachedDetectorGain;
        private object cachedLocationToken;

        /// <summary>
        /// Designer-created controls; the constructor calls InitializeComponent before any of them
        /// are used.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private Lorvovia.Controls.IRPowerMeter m_irPowerMeter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.RadioButton m_btn1X;
        private System.Windows.Forms.RadioButton m_btn10X;
        private System.Windows.Forms.RadioButton m_btn1000X;
        private System.Windows.Forms.RadioButton m_btn100X;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button m_btnSaveToCSV;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Button m_btnAcquire;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private Lorvovia.Controls.ControlTAGroupBox m_gbParams;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel30;
        private System.Windows.Forms.ProgressBar m_pbComplete;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel m_paramSpectraSize;
        private System.Windows.Forms.RadioButton m_rbResPt;
        private System.Windows.Forms.Label label21;
        private Lorvovia.Metric.DataTextBox m_tbSpectraSize;
        private System.Windows.Forms.TableLayoutPanel m_paramSpectraPointRes;
        private Lorvovia.Metric.DataTextBox m_tbSpectraPointRes;
        private System.Windows.Forms.RadioButton m_rbSpectraPointRes;
        private System.Windows.Forms.Label m_labelSpectraPointRes;
        private System.Windows.Forms.TableLayoutPanel m_paramStartWavenumber;
        private System.Windows.Forms.Label label24;
        private Lorvovia.Metric.DataTextBox m_tbStartWavenumber;
        private System.Windows.Forms.TableLayoutPanel m_paramEndWavenumber;
        private System.Windows.Forms.Label label25;
        private Lorvovia.Metric.DataTextBox m_tbEndWavenumber;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo1;
        private System.Windows.Forms.Label m_labelMultiInfo1;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo2;
        private System.Windows.Forms.Label m_labelMultiInfo2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel m_paramOversample;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cbCoaveragesLog2;
        private System.Windows.Forms.TableLayoutPanel m_paramLaserPower;
        private System.Windows.Forms.Label label31;
        private Lorvovia.Metric.DataTextBox m_tbLaserPower;
        private System.Windows.Forms.TableLayoutPanel m_paramPulseRate;
        private System.Windows.Forms.Label label30;
        private Lorvovia.Metric.DataTextBox m_tbPulseRate;
        private System.Windows.Forms.TableLayoutPanel m_paramDutyCycle;
        private System.Windows.Forms.Label label32;
        private Lorvovia.Metric.DataTextBox m_tbDutyCycle;
        private System.Windows.Forms.TableLayoutPanel m_paramPolarization;
        private Lorvovia.Metric.DataTextBox m_tbPolarization;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TableLayoutPanel m_paramAverageNBackgrounds;
        private Lorvovia.Metric.DataTextBox m_tbAverageNBackgrounds;
        private System.Windows.Forms.Label label10;
        private Lorvovia.Controls.ControlTAGroupBox m_gbPowerPlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel panelPowerInput;
        private System.Windows.Forms.RadioButton m_rbPowerInputPeak;
        private System.Windows.Forms.RadioButton m_rbPowerInputPeakToPeak;
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_graphPower;
        private NationalInstruments.UI.WaveformPlot waveformPlot1;
        private NationalInstruments.UI.XAxis xAxis2;
        private NationalInstruments.UI.YAxis yAxis2;
        private Lorvovia.Controls.ControlTAGroupBox m_gbBackground;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_graph;
        private NationalInstruments.UI.WaveformPlot m_powerPlot;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.TableLayoutPanel paramOscillator;
        private System.Windows.Forms.TableLayoutPanel m_paramMultiInfo3;
        private System.Windows.Forms.Label m_labelMultiInfo3;
        private System.Windows.Forms.TableLayoutPanel m_paramEnableMulti;
        private System.Windows.Forms.CheckBox m_chkEnableMulti;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TableLayoutPanel m_paramUseTipTable;
        private System.Windows.Forms.CheckBox m_chkUseTipTable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel m_paramLaserPowerDiscrete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cbLaserPowerDiscrete;
        private System.Windows.Forms.TableLayoutPanel m_paramPulseWidth;
        private System.Windows.Forms.Label label5;
        private Lorvovia.Metric.DataTextBox m_tbPulseWidth;
        private System.Windows.Forms.Button m_btnSaveAsRef;
        private NationalInstruments.UI.WaveformPlot m_referencePlot;
        private System.Windows.Forms.CheckBox m_chkShowReference;
        private System.Windows.Forms.Button btnMultiConfig;
        private System.Windows.Forms.RadioButton m_rbPowerInputRMS;
        private System.Windows.Forms.TableLayoutPanel m_paramPolarizationDiscrete;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox m_cbPolarizationDiscrete;
        private System.Windows.Forms.RadioButton m_rbPulseWidth;
        private System.Windows.Forms.RadioButton m_rbDutyCycle;
        private System.Windows.Forms.TableLayoutPanel paramSmoothing;
        private System.Windows.Forms.CheckBox chkUseSmoothing;
        private System.Windows.Forms.Label label7;
        private Lorvovia.Metric.DataTextBox tbSmoothingIntensity;
        private System.Windows.Forms.Label labelSmoothingIntensity;
        private System.Windows.Forms.TableLayoutPanel paramShowReference;
        private System.Windows.Forms.Label lblShowReference;
        private System.Windows.Forms.Button buttonTimedAcq;
        private System.Windows.Forms.FlowLayoutPanel paramAcqType;
        private System.Windows.Forms.RadioButton rbAcqNormal;
        private System.Windows.Forms.RadioButton rbAcqFast;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkEnableOscillator;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Metric.DataTextBox tbOscillatorFreq;
        private Lorvovia.Metric.DataTextBox tbOscillatorAmp;
        private System.Windows.Forms.TableLayoutPanel paramLockin;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbLockinChannel;
        private System.Windows.Forms.CheckBox chkEnableLockin;
        private Lorvovia.Metric.DataTextBox tbLockinTimeConstant;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TableLayoutPanel paramSweepSpeed;
        private System.Windows.Forms.Label label14;
        private Lorvovia.Metric.DataTextBox tbIRSweepSpeed;
        private System.Windows.Forms.TableLayoutPanel paramBoxcarScalar;
        private Lorvovia.Metric.DataTextBox tbBoxcarScalar;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TableLayoutPanel paramCoAvgInfo;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblCoAvg;
        private System.Windows.Forms.TableLayoutPanel paramProbePower;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbProbePowerDiscrete;
        private System.Windows.Forms.TableLayoutPanel paramMirageDetector;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbDetectorGain;

        /// <summary>
        /// Order matters here: visibility and ranges come first, then saved settings, then forced
        /// values and the passed configuration, so each later step overrides the earlier ones.
        /// </summary>
        public UtilityCollectIRBackground(DirectorOfRealtimeManagement rtDirector, SpectraConfiguration config)
        {
            // Must run first, because every later step reads or writes controls.
            InitializeComponent();

            this.rtDirector = rtDirector;

            Program.TheMainForm.ClearAcquisitionDoc();

            // The power input panel starts hidden whatever the hardware is.
            panelPowerInput.Visible = false;

            // These three flags decide later which admin, Mirage and reference controls are shown;
            // a null Display section falls back to default DisplaySettings.
            var isAdmin = Config.ConfigFile<ConfigFileHardware>.Config.AdminMode;
            var isMirage = rtDirector.NanoIR.IsMirage;
            var isViewRef = (Config.ConfigFile<ConfigFileNanoIR>.Config.Display ?? new ConfigFileNanoIR.DisplaySettings()).ViewReferenceBackgroundEnable;
            // The caption becomes "Power (<units>)", using the units reported by the power meter
            // configuration.
            yAxis1.Caption = string.Format("Power ({0})", rtDirector.NanoIR.IR6455Config.PowerMeter.Units);
            // Layout is suspended while many panels change visibility, so the flow panel lays out
            // once; the finally block resumes it even if a hardware query throws.
            flowLayoutPanel8.SuspendLayout();
            try
            {
                m_paramPolarization.Visible = rtDirector.Actuators.IRHasRotaryPolarizer;
                m_paramPolarization.Enabled = rtDirector.Actuators.IRRotaryPolarizerEnabled;

                // Bitwise OR on two bools gives the same result as ||, but both sides are always
                // evaluated.
                m_paramUseTipTable.Visible = isAdmin | isMirage;
                m_paramPulseRate.Visible = rtDirector.NanoIR.IRSupportsPulseRate;
                // Pulse width and duty cycle are shown together when either one is supported,
                // because the radio buttons choose which of the two drives the pulse.
                m_paramPulseWidth.Visible = rtDirector.NanoIR.IRSupportsPulseWidth || rtDirector.NanoIR.IRSupportsDutyCycle;
                m_paramDutyCycle.Visible = rtDirector.NanoIR.IRSupportsDutyCycle || rtDirector.NanoIR.IRSupportsPulseWidth;
                // The laser power box is shown when the laser has a power parameter or when the
                // wire grid polarizer is enabled.
                m_paramLaserPower.Visible = rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.Power) || rtDirector.Actuators.IsWireGridPolarizerEnabled;
                m_paramLaserPowerDiscrete.Visible = rtDirector.Actuators.IRMeshAttenuatorEnabled;
                // This assignment replaces the one above: the continuous polarization box shows
                // only for an enabled polarizer that is not discretized, and the discrete combo
                // below covers the discretized case.
                m_paramPolarization.Visible = rtDirector.Actuators.IRRotaryPolarizerEnabled && !rtDirector.Actuators.IRRotaryPolarizerDiscretized;
                m_paramPolarizationDiscrete.Visible = rtDirector.Actuators.IRRotaryPolarizerEnabled && rtDirector.Actuators.IRRotaryPolarizerDiscretized;
                // Normal or fast acquisition can be chosen only for ILaserSweepable2 lasers, which
                // UseFastBackground also requires.
                paramAcqType.Visible = rtDirector.NanoIR.IRLaser is ILaserSweepable2;
                paramSweepSpeed.Visible = rtDirector.NanoIR.IRLaser is ILaserSweepable2 && rtDirector.NanoIR.IRLaser.SupportsParameter(Parameter.SweepRate);
                // The coaverage combo is hidden in fast, oscillator or lock-in mode, which matches
                // Configuration writing an oversample of 0 or a computed value in those modes
                // instead of the combo index.
                m_paramOversample.Visible = !UseFastBackground && !UseOscillator && !UseLockin;
                m_paramOversample.Visible = !UseFastBackground && !UseOscillator && !UseLockin;
            }
            finally
            {
                flowLayoutPanel8.ResumeLayout(true);
            }

            // range values

            m_tbStartWavenumber.RangeMin = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber,
                                                             Prefix.Base, Prefix.Centi);
            // Both wavenumber boxes get their limits from the laser controller, converted from
            // base-prefixed to centi-prefixed values.
            m_tbStartWavenumber.RangeMax = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber,
                                                             Prefix.Base, Prefix.Centi);

            m_tbEndWavenumber.RangeMin = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MinWavenumber,
                                                           Prefix.Base, Prefix.Centi);
            m_tbEndWavenumber.RangeMax = DataValue.Convert(rtDirector.NanoIR.IRLaser.LaserCtrl.MaxWavenumber,
                                                           Prefix.Base, Prefix.Centi);

            // min and max are reused for three queries: pulse rate is shown with the kilo prefix,
            // duty cycle unconverted and pulse width with the nano prefix.
            double min, max;
            rtDirector.NanoIR.IRLaser.GetParameterLimits(Parameter.PulseRepetition, out min, out max);
            m_tbPulseRate.RangeMin = DataValue.Convert(min, Prefix.Base, Prefix.Kilo);
            m_tbPulseRate.RangeMax = DataValue.Convert(max, Prefix.Base, Prefix.Kilo);

            rtDirector.NanoIR.IRLaser.GetParameterLimits(Parameter.DutyCycle, out min, out max);
            m_tbDutyCycle.RangeMin = min;
            m_tbDutyCycle.RangeMax = max;

            rtDirector.NanoIR.IRLaser.GetParameterLimits(Parameter.PulseWidth, out min, out max);
            m_tbPulseWidth.RangeMin = DataValue.Convert(min, Prefix.Base, Prefix.Nano);
            m_tbPulseWidth.RangeMax = DataValue.Convert(max, Prefix.Base, Prefix.Nano);

            // spawn workers
            updateWorker = new AsyncUpdateWorker(UpdateLockinPlot);
            hsDataUpdateWorker = new AsyncUpdateWorker(UpdateHSData);

            // Discover channels available for lockin
            BuildLockinChannelList();

            // restore settings
            RegistryRestoreState();

            // Enforce Duty Cycle Primacy
            DutyCyclePrimacy = rtDirector.NanoIR.DutyCyclePrimacy;

            // Enforce fast background settings
            this.tbBoxcarScalar.Value = this.CoAvgScalar;
            this.tbIRSweepSpeed.ValueCenti = this.FastSweepRate;

            // Applied after the restore, so the caller's configuration overrides saved values.
            Configuration = config;

            // Built after Configuration is applied, so the nearest-value selection uses the laser
            // power and polarization that were just set.
            BuildDiscretePowerList();
            BuildDiscretePolarizationList();

            paramProbePower.Visible = this.rtDirector.Actuators.IRHasProbeAttenuator;
            BuildProbeLaserPowerList();

            paramMirageDetector.Visible = this.rtDirector.NanoIR.IRDetector != null;
            BuildDetectorGainList();

            // intialize state after all the controls have been reset
            m_chkEnableMulti_CheckedChanged(null, null);

            m_btnSaveAsRef.Visible = isAdmin;
            m_chkShowReference.Visible = isAdmin | isViewRef;
            lblShowReference.Visible = isAdmin | isViewRef;
            buttonTimedAcq.Visible = isAdmin;
            // Lock-in controls need at least one discovered channel and admin or Mirage mode, the
            // same gate that UseLockin applies.
            paramLockin.Visible = cbLockinChannel.Items.Count > 0 && (isAdmin | isMirage);

            // Load previously saved refernce background, if it exists
            string refPath = Program.FilePath("Reference.irb");
            if (System.IO.File.Exists(refPath))
            {
                // A reference background is loaded only when Reference.irb exists; otherwise
                // m_refBackground stays null.
                this.m_refBackground = AnalysisStudio.Document.Calibration.IRBackground.Deserialize(refPath);
                DrawReferencePlot();
            }

            // A calibration that cannot be loaded is reported to the user instead of aborting the
            // form; bsCal stays null, so HasBSCal is false.
            try
            {
                bsCal = LoadBSCal(Program.FilePath("beamsplitter.bscal"));
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Beamsplitter Calibration Error");
                bsCal = null;
            }
        }

        /// <summary>
        /// Read-only view of the acquired background.
        /// </summary>
        public Document.Calibration.IRBackground IRBackground
        {
            get
            {
                return m_background;
            }
        }

        public string Filename
        {
            get
            {
                return m_fileName;
            }
        }

        /// <summary>
        /// The getter returns a new configuration and never changes m_cachedConfiguration; each
        /// pulse and polarization field is null when its control does not apply.
        /// </summary>
        SpectraConfiguration Configuration
        {
            get
            {
                var config = m_cachedConfiguration.Duplicate();

                config.PointResolution = m_tbSpectraPointRes.ValueCenti;
                // Lock-in mode always writes oversample 0; otherwise CoaveragesLog2 decides, and
                // that can also be 0 in oscillator mode.
                config.Oversample = this.UseLockin ? 0 : this.CoaveragesLog2;

                if (rtDirector.Actuators.IRRotaryPolarizerEnabled)
                {
                    config.Polarization = m_tbPolarization.Value;
                }
                else
                {
                    config.Polarization = null;
                }
                // Only visible pulse fields are sent; hidden ones become null, so the hardware
                // capabilities found in the constructor decide which values reach the
                // configuration.
                if (m_paramPulseRate.Visible)
                {
                    config.PulseRate = m_tbPulseRate.ValueKilo;
                }
                else
                {
                    config.PulseRate = null;
                }

                if (m_paramDutyCycle.Visible)
                {
                    config.DutyCycle = m_tbDutyCycle.Value;
                }
                else
                {
                    config.DutyCycle = null;
                }

                if (m_paramPulseWidth.Visible)
                {
                    config.PulseWidth = m_tbPulseWidth.ValueNano;
                }
                else
                {
                    config.PulseWidth = null;
                }

                config.DutyCyclePrimacy = DutyCyclePrimacy;

                // In multi mode the segments come unchanged from the cached configuration; only
                // single mode rebuilds its one segment from the boxes.
                if (!m_chkEnableMulti.Checked)
                {
                    config.PreferSizePrimacy = m_rbResPt.Checked;

                    // recompute width as size*resolution does not often equal width.
                    // problems will arise when end values are not in the range of starting with steps of resolution.
                    // we heuristically reduce the number of compares by estimating the end value and then round it to the nearest
                    // possible sample which is on the resolution grid.
                    double start = Math.Round(m_tbStartWavenumber.ValueCenti, 6);
                    // The end box only gives the direction; the end itself comes from size and
                    // resolution. Example: start 1000, end box 900, size 5, resolution 2 gives -1
                    // and end 1000 - 4*2 = 992.
                    double etmp = m_tbEndWavenumber.ValueCenti >= m_tbStartWavenumber.ValueCenti ? +1 : -1;
                    double end = Math.Round(start + etmp * (((int)m_tbSpectraSize.Value) - 1) * m_tbSpectraPointRes.ValueCenti, 6);

                    // Laser power is passed as the hecto-prefixed value of the power box.
                    config.SingleSegment(start, end, m_tbLaserPower.ValueHecto);
                }

                return config;
            }
            set
            {
                m_chkEnableMulti.Checked = value.IsMulti; // must set before calling UpdateConfiguration
                UpdateConfiguration(value, false);
            }
        }

        /// <summary>
        /// Log2 of the number of coaverages; 0 means a single sample.
        /// </summary>
        int CoaveragesLog2
        {
            get
            {
                if (this.UseOscillator)
                {
                    return 0;
                }
                if (this.UseFastBackground)
                {
                    if (this.UseLockin)
                    {
                        return 0;
                    }
                    try
                    {
                        // In fast mode the count comes from the sweep resolution; if the
                        // calculation throws, 0 is used.
                        return rtDirector.NanoIR.CalculateSweepIRCoavgLog2(m_tbSpectraPointRes.ValueCenti);
                    }
                    catch
                    {
                        return 0;
                    }
                }

                Func<int> getter = () =>
                {
                    return cbCoaveragesLog2.SelectedIndex;
                };

                // From a worker thread the combo index is read through Invoke, because WinForms
                // controls must be used on their own thread.
                return this.InvokeRequired ? (int)Invoke(getter) : getter();
            }
            set
            {
                // In fast mode the setter does nothing, because the getter computes the value
                // there instead of reading the combo.
                if (this.UseFastBackground)
                {
                    return;
                }

                Action<int> setter = (obj) =>
                {
                    cbCoaveragesLog2.SelectedIndex = obj;
                };

                if (this.InvokeRequired)
                {
                    Invoke(setter, value);
                }
                else
                {
                    setter(value);
                }
            }
        }

        int BoxcarCoaverages
        {
            get
            {
                // For example, a log2 of 3 gives 8 coaverages, and 0 gives 1.
                return (int)Math.Pow(2, this.CoaveragesLog2);
            }
            set
            {
                // Values below 1 become 1, and the count is rounded to the nearest power of two: 6
                // gives log2 of about 2.585, rounded to 3, so 8 coaverages.
                if (1 > value)
                {
                    value = 1;
                }
                this.CoaveragesLog2 = (int)Math.Round(Math.Log(value, 2));
            }
        }

        /// <summary>
        /// True only when the selected discrete item is a string, that is, one of the sample
        /// entries that BuildDiscretePowerList adds in admin mode; DiscretePower items and an empty
        /// selection give false.
        /// </summary>
        bool IsSampleBackground
        {
            get
            {
                object obj;
                if (m_cbLaserPowerDiscrete.InvokeRequired)
                {
                    obj = m_cbLaserPowerDiscrete.Invoke(new Func<object>(() => { return m_cbLaserPowerDiscrete.SelectedItem; }));
                }
                else
                {
                    obj = m_cbLaserPowerDiscrete.SelectedItem;
                }
                return obj is string;
            }
        }

        PowerCalculation CalcOption
        {
            get;
            set;
        }

        bool UseSmoothing
        {
            get;
            set;
        }

        private int SmoothingIntensity
        {
            // The value is truncated to an int.
            get { return (int)tbSmoothingIntensity.Value; }
        }

        /// <summary>
        /// The two radio buttons are kept opposite; the getter reads only the duty cycle button.
        /// </summary>
        bool DutyCyclePrimacy
        {
            set
            {
                m_rbDutyCycle.Checked = value;
                m_rbPulseWidth.Checked = !value;
            }
            get { return m_rbDutyCycle.Checked; }
        }

        /// <summary>
        /// The getter takes a snapshot in kHz, percent and ns; the setter hands the values to
        /// UpdatePulseParameters.
        /// </summary>
        ManagerRealTimeNanoIR.PulseParams IRPulseParameters
        {
            get
            {
                return new ManagerRealTimeNanoIR.PulseParams()
                {
                    DutyCycle_Percent = m_tbDutyCycle.Value,
                    DutyCyclePrimacy = m_rbDutyCycle.Checked,
                    PulseRate_kHz = m_tbPulseRate.ValueKilo,
                    PulseWidth_ns = m_tbPulseWidth.ValueNano
                };
            }
            set { UpdatePulseParameters(value); }
        }

        /// <summary>
        /// Averages only over the shortest non-null background, capped at m_nPtsPerBackground, so
        /// every counted background has a value at each index. Example: [1,2,3], null and [3,4]
        /// with a cap of 5 give length 2 and count 2, so [2,3].
        /// </summary>
        double[] AveragedBackground
        {
            get
            {
                try
                {
                    var minLen = int.MaxValue;
                    foreach (var background in m_backgrounds)
                    {
                        if (background == null)
                        {
                            continue;
                        }

                        var len = background.Count();
                        minLen = Math.Min(minLen, len);
                    }

                    var averagingCount = 0;
                    foreach (var background in m_backgrounds)
                    {
                        if (background != null)
                        {
                            averagingCount++;
                        }
                    };

                    if (minLen != int.MaxValue && averagingCount > 0)
                    {
                        minLen = Math.Min(minLen, m_nPtsPerBackground);

                        var sum = new double[minLen];
                        if (sum != null)
                        {
                            for (var i = 0; i < minLen; i++)
                            {
                                sum[i] = 0.0;

                                foreach (var background in m_backgrounds)
                                {
                                    if ((background != null) && (i < background.Count()))
                                    {
                                        sum[i] += background[i];
                                    }
                                };

                                sum[i] = sum[i] / averagingCount;
                            }
                            return sum;
                        }
                    }
                    // Also reached when every background is null or m_backgrounds is empty.
                    return new double[0];
                }
                catch (Exception ex)
                {
                    // Any failure is wrapped, with the original kept as the inner exception.
                    throw new Exception("Error retreiving averaged background data.", ex);
                }
            }
        }

        int NumBackgroundsAcquired
        {
            get
            {
                return m_curBackground;
            }
        }

        /// <summary>
        /// Fast mode needs a sweepable laser and the fast radio button; checking the button alone
        /// is not enough.
        /// </summary>
        bool UseFastBackground
        {
            get
            {
                return (rtDirector.NanoIR.IRLaser is ILaserSweepable2) && this.rbAcqFast.Checked;
            }
        }

        /// <summary>
        /// Both values are read fresh from the config file on each access.
        /// </summary>
        double FastSweepRate
        {
            get
            {
                return Config.ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
            }
        }

        double CoAvgScalar
        {
            get
            {
                return Config.ConfigFile<ConfigFileNanoIR>.Config.FastSpectra.coAvgScalar;
            }
        }

        /// <summary>
        /// The checkbox counts only in admin or Mirage mode, so a checked box stays inactive on
        /// other systems.
        /// </summary>
        bool UseLockin
        {
            get
            {
                return this.chkEnableLockin.Checked && (Config.ConfigFile<ConfigFileHardware>.Config.AdminMode || rtDirector.NanoIR.IsMirage);
            }
        }

        DataChannel LockinChannel
        {
            get
            {
                // Null when nothing is selected or the item is not a DataChannel.
                return this.cbLockinChannel.SelectedItem as DataChannel;
            }
        }

        double LockinTimeConstantSec
        {
            get
            {
                return this.tbLockinTimeConstant.Value;
            }
        }

        bool HasBSCal
        {
            get { return bsCal != null && bsCal.Count > 0; }
        }
        /// <summary>
        /// Looks up the calibration for the current polarization: 0 when the rotary polarizer is
        /// off, the nearest discrete value when it is discretized, and otherwise the box value. The
        /// lookup needs an exact key match, and it throws when the key is missing or no calibration
        /// is loaded.
        /// </summary>
        Document.Calibration.DocumentFileBeamsplitterCal GetBSCal()
        {
            if (HasBSCal)
            {
                double pol = 0;

                if (rtDirector.Actuators.IRRotaryPolarizerEnabled)
                {
                    if (rtDirector.Actuators.IRRotaryPolarizerDiscretized)
                    {
                        pol = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                    }
                    else
                    {
                        pol = m_tbPolarization.Value;
                    }
                }

                if (bsCal.ContainsKey(pol))
                {
                    return bsCal[pol];
                }
                throw new Exception(string.Format("Polarization, '{0}' not available in beamsplitter calibration files.", pol));
            }
            throw new Exception("No beamsplitter calibration file found.");
        }

        bool UseOscillator
        {
            get
            {
                return Config.ConfigFile<ConfigFileNanoIR>.Config.Background.oscEnable;
            }
        }

        /// <summary>
        /// Returns null for an external oscillator; otherwise it looks up the configured actuator
        /// name without regard to case and takes the first match. It throws when the name is blank
        /// or no actuator matches.
        /// </summary>
        Actuators.IActuator OscillatorActuator
        {
            get
            {
                if (Config.ConfigFile<ConfigFileNanoIR>.Config.Background.oscExternal)
                {
                    return null;
                }
                var oscActStr = Config.ConfigFile<ConfigFileNanoIR>.Config.Background.oscActuatorStr;
                if (string.IsNullOrWhiteSpace(oscActStr))
                {
                    throw new Exception("Oscillation actuator was not specified.");
                }
                var acts = rtDirector.Actuators.GetActuators().Where(obj => string.Equals(obj.Name, oscActStr, StringComparison.InvariantCultureIgnoreCase));
                if (acts.Count() > 0)
                {
                    return acts.First();
                }
                throw new Exception(string.Format("Actuator '{0}' is not installed.", oscActStr));
            }
        }

        double OscillatorFrequency
        {
            get
            {
                return Config.ConfigFile<ConfigFileNanoIR>.Config.Background.oscFreq.Value;
            }
        }

        double OscillatorAmplitude
        {
            get
            {
                return Config.ConfigFile<ConfigFileNanoIR>.Config.Background.oscAmp.Value;
            }
        }

        /// <summary>
        /// Resets the progress bar and re-enables the parameters, Acquire and smoothing, but not
        /// the save buttons that DisableACQControls turned off.
        /// </summary>
        void EnableACQControls()
        {
            try
            {
                Exception iex = null;
                Action enable = () =>
                {
                    try
                    {
                        if (this.bOverrideAcqControlsEnable)
                        {
                            return;
                        }

                        m_gbParams.Enabled = true;
                        m_btnAcquire.Enabled = true;
                        m_pbComplete.Value = 0;
                        m_pbComplete.Enabled = false;
                        panelPowerInput.Enabled = true;
                        paramSmoothing.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception thrown inside the invoked delegate is stored, so it can be
                        // rethrown on the calling thread after Invoke returns.
                        iex = ex;
                    }
                };
                if (this.InvokeRequired)
                {
                    this.Invoke(enable);
                    if (iex != null)
                    {
                        throw iex;
                    }
                }
                else
                {
                    enable();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one rethrown from the UI thread, ends up wrapped here.
                throw new Exception("Error enabling controls.", ex);
            }
        }

        /// <summary>
        /// Writes controls directly without Invoke, so it has to run on the UI thread. Cancel stays
        /// enabled so a running acquisition can be stopped.
        /// </summary>
        void DisableACQControls()
        {
            try
            {
                m_gbParams.Enabled = false;
                m_btnAcquire.Enabled = false;
                m_btnSaveAsRef.Enabled = false;
                m_btnSave.Enabled = false;
                m_pbComplete.Enabled = true;
                m_btnCancel.Enabled = true;
                m_btnSaveToCSV.Enabled = false;
                panelPowerInput.Enabled = false;
                paramSmoothing.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error disabling controls.", ex);
            }
        }

        /// <summary>
        /// Rebuilds the combo from scratch, so repeated calls do not duplicate entries.
        /// </summary>
        void BuildDiscretePowerList()
        {
            m_cbLaserPowerDiscrete.Items.Clear();

            var meshPowers = rtDirector.Actuators.GetMeshAttenuatorDiscretePowers();
            if (meshPowers != null && rtDirector.Actuators.IRMeshAttenuatorEnabled)
            {
                foreach (var p in meshPowers)
                {
                    m_cbLaserPowerDiscrete.Items.Add(new Actuators.ManagerRealTimeActuators.DiscretePower(p));
                }

                // Preselects the entry whose value exactly equals the mesh power nearest the laser
                // power box; if none matches, the selection is left unchanged.
                var closeMeshPower = rtDirector.Actuators.GetMeshAttenuatorNearestPower(m_tbLaserPower.ValueHecto);
                foreach (Actuators.ManagerRealTimeActuators.DiscretePower power in m_cbLaserPowerDiscrete.Items)
                {
                    if (power.Value == closeMeshPower)
                    {
                        m_cbLaserPowerDiscrete.SelectedItem = power;
                        break;
                    }
                }
            }

            // The admin-only sample names are added after the powers as plain strings, which is
            // how IsSampleBackground tells them apart.
            if (Config.ConfigFile<ConfigFileHardware>.Config.AdminMode)
            {
                // need to retrieve the string values from the config
                var configSampleStrs = rtDirector.Actuators.GetMeshAttenuatorAvailableSamples();
                if (configSampleStrs != null && rtDirector.Actuators.IRMeshAttenuatorEnabled)
                {
                    foreach (var sample in configSampleStrs)
                    {
                        m_cbLaserPowerDiscrete.Items.Add(sample);
                    }
                }
            }
        }

        /// <summary>
        /// Filled only for a discretized rotary polarizer; otherwise the combo stays empty after
        /// being cleared.
        /// </summary>
        void BuildDiscretePolarizationList()
        {
            m_cbPolarizationDiscrete.Items.Clear();

            var polarizerPolarizations = rtDirector.Actuators.GetRotaryPolarizerDiscreteValues();
            if (polarizerPolarizations != null && rtDirector.Actuators.IRRotaryPolarizerDiscretized)
            {
                foreach (var p in polarizerPolarizations)
                {
                    m_cbPolarizationDiscrete.Items.Add(new Actuators.ManagerRealTimeActuators.DiscretePolarization(p));
                }

                // Preselects the discrete value nearest the continuous polarization box, compared
                // by exact equality.
                var closePolPol = rtDirector.Actuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                foreach (Actuators.ManagerRealTimeActuators.DiscretePolarization power in m_cbPolarizationDiscrete.Items)
                {
                    if (power.Value == closePolPol)
                    {
                        m_cbPolarizationDiscrete.SelectedItem = power;
                        break;
                    }
                }
            }
        }
    }
}
