/*
 * Calibrates the IR steering mirrors, and this part sets up the form, fills its lists, sets which
 * controls show for the installed hardware, and saves and restores settings in the current user's
 * registry. Settings that differ per calibration strategy (oversampling, power, polarization,
 * zoom, palette, resolution, merit channel) are kept in a dictionary with one SettingsCache per
 * Strategy value. On restore, values go registry → cache → controls; on save, the active
 * strategy's controls → cache → registry for every strategy. The constructor's call order matters:
 * the default strategy is chosen in SetupControlStates before RegistryRestoreState applies that
 * strategy's cached values to the controls.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Microsoft.Win32;

using Lorvovia;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Config;
using AnalysisStudio.Actuators;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityCalibrateIRMirrors : Form
    {
        /// <summary>
        /// Supplies the NanoIR and Actuators managers in the constructor; SetupControlStates also
        /// reads its AFM engagement state.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector;
        private ManagerRealTimeNanoIR m_rtManagerNanoIR;
        private ManagerRealTimeActuators m_rtManagerActuators;

        /// <summary>
        /// Plot factory for creating plot objects
        /// </summary>
        private PlotFactory2D m_plotFactory = new PlotFactory2D();
        private PlotObjectHeightMap m_heightMap;
        /// <summary>
        /// Created once in the constructor from the plot factory.
        /// </summary>
        private PlotObjectTarget m_scanTarget;

        // Current mirror calibration settings
        private Dictionary<Strategy, SettingsCache> settingsCache;
        /// <summary>
        /// Calibration file taken from the IR laser controller; LoadCalibrationEntries builds one
        /// list row per entry in its Wavenumbers array.
        /// </summary>
        private ConfigFileMirrorCalibration m_mirrorCal;

        #region OTHER
        private volatile bool singleScan = true;

        private double[] m_results;

        /// <summary>
        /// Index of the current point being calibrated
        /// </summary>
        private int m_curPt;

        /// <summary>
        /// X center of current search
        /// </summary>
        private double m_curX;

        /// <summary>
        /// Y center of current search
        /// </summary>
        private double m_curY;

        /// <summary>
        /// X optimal axis position
        /// </summary>
        private double m_xOptimal;

        /// <summary>
        /// Y optimal axis position
        /// </summary>
        private double m_yOptimal;

        private double m_yStart;

        private double m_yEnd;

        private double m_xStart;

        private double m_xEnd;

        /// <summary>
        /// Reset the scan complete event, this is set when the scan is complete.
        /// </summary>
        private ManualResetEvent scanCompleteEvent = new ManualResetEvent(true);

        /// <summary>
        /// Reset the peak out of range event when we have engaged with the surface
        /// and set the event when the peak is out of range (waiting for user dialog to clear)
        /// </summary>
        private ManualResetEvent PeakOutOfRange = new ManualResetEvent(false);

        private ManualResetEvent cxEvent = new ManualResetEvent(false);

        private Strategy curStrategy;

        /// <summary>
        /// updated once for the currently selected calibration setting?
        /// </summary>
        private bool m_updatedOnce;
        private bool m_updating;

        private List<double> updatedOnceDiscrete = new List<double>();

        /// <summary>
        /// Expression-bodied, so each access builds a new array; SetupControlStates shows these
        /// controls only when HasM13M14 is true.
        /// </summary>
        private Control[] M13M14OnlyControls => new Control[]
        {
            m_rbtnTip,
            m_rbtnMeter
        };

        private bool m_bLoading = true;

        /// <summary>
        /// Shown only when HasM20M30 is true; the labels are grouped with their text boxes so each
        /// pair shows or hides together.
        /// </summary>
        private Control[] M20M30OnlyControls => new Control[]
        {
            labelUseBeamsplitter,   chkUseBeamsplitter,
            labelM13M14MaxDelta, tbM13M14MaxDelta,
            labelM20M30MaxDelta, tbM20M30MaxDelta,
            labelM20M30MaxSigma, tbM20M30MaxSigma,
            lblTableSource, labelDampingFactor, tbDampingFactor
        };

        /// <summary>
        /// Shown only when HasMREFXY is true.
        /// </summary>
        private Control[] MREFXYOnlyControls => new Control[]
        {
            rbtnM20M30, rbtnMREF, labelChannel
        };
        #endregion

        #region CONTROLS
        private IContainer components;
        private Button m_btnCalibrate;
        private Lorvovia.Controls.ControlTAGroupBox m_gbIRParams;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private PlotImageMap2D m_map;
        private GroupBox m_gbMapView;
        private ComboBox m_cbMapPalette;
        private PlotColorBar2D m_colorBar;
        private DataTextBox m_tbXStartValue;
        private DataTextBox m_tbYStartValue;
        private DataTextBox m_tbXEndValue;
        private DataTextBox m_tbYEndValue;
        private GroupBox groupBox1;
        private Label label12;
        private TrackBar m_tbZoom;
        private Label m_lblScanRange;
        private Label m_lblZoomedIn;
        private Label m_lblZoomedOut;
        private Label label14;
        private ToolStrip toolStrip1;
        private ToolStripButton m_btnPan;
        private ToolStripButton m_btnResetPan;
        private Label m_lblYOffset;
        private Label m_lblXOffset;
        private Button m_btnUpdate;
        private ListBox m_lbCalibrationPoints;
        private Button m_btnBuildDefaultTable;
        private Button m_btnAutoScan;
        private Label label9;
        private Label m_lblMostZoomed;
        private DataTextBox dataTextBox1;
        private DataTextBox m_dtbMinFinalSNR;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button m_btnCleanConsole;
        private TextBox m_tbAutoScanConsole;
        private Button m_btnSaveConsole;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel6;
        private DataTextBox m_dtbResolution;
        private Label label4;
        private TableLayoutPanel paramPolarization;
        private Label labelPolarization;
        private DataTextBox m_tbPolarization;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label10;
        private DataTextBox m_tbLaserPower;
        private TableLayoutPanel tableLayoutPanel7;
        private RadioButton m_rbtnTip;
        private RadioButton m_rbtnMeter;
        private TableLayoutPanel tableLayoutPanel8;
        private Label label1;
        private ComboBox m_cbOversample;
        private Button m_btnCancel;
        private Lorvovia.Controls.TextProgressBar m_progressBar;
        private TableLayoutPanel m_paramPolarizerUnits;
        private RadioButton m_rbPolarizerUnitsDeg;
        private RadioButton m_rbPolarizerUnitsUsteps;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel10;
        private TableLayoutPanel tableLayoutPanel12;
        private TableLayoutPanel tableLayoutPanel11;
        private TableLayoutPanel tableLayoutPanel13;
        private ComboBox m_cbLaserPowerDiscrete;
        private ToolStripButton toolStripButtonExportCSV;
        private TableLayoutPanel tableLayoutPanel14;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel17;
        private ComboBox m_cbInterpolation;
        private DataTextBox tbTargetAmp;
        private DataTextBox tbMaxLaserPower;
        private DataTextBox tbMinLaserPower;
        private DataTextBox tbMaxAmp;
        private DataTextBox tbMaxScans;
        private DataTextBox tbMinScans;
        private DataTextBox tbDiamOptimumRatio;
        private DataTextBox tbM20M30MaxDelta;
        private DataTextBox tbM20M30MaxSigma;
        private DataTextBox tbDampingFactor;
        private DataTextBox tbM13M14MaxDelta;
        private DataTextBox tbM13M14MaxSigma;
        private GroupBox gbOAPFocus;
        private TableLayoutPanel tableLayoutPanel19;
        private Button btnDn;
        private Button btnUp;
        private Label lblPosition;
        private Label lblTableSource;
        private Label label19;
        private CheckBox chkUseBeamsplitter;
        private GroupBox gbSignal;
        private TableLayoutPanel tableLayoutPanel18;
        private Label label27;
        private Label label31;
        private Label label28;
        private Label label30;
        private Label label29;
        private GroupBox gbLaser;
        private TableLayoutPanel tableLayoutPanel20;
        private Label label32;
        private Label label33;
        private GroupBox gbIterations;
        private TableLayoutPanel tableLayoutPanel21;
        private Label labelM13M14MaxDelta;
        private Label labelM13M14MaxSigma;
        private Label labelM20M30MaxDelta;
        private Label labelM20M30MaxSigma;
        private Label label24;
        private Label label25;
        private Label labelDampingFactor;
        private DataTextBox tbAmpThreshold;
        private ComboBox cbBeamDiameterConvention;
        private Label labelTipAndMeter;
        private Label labelUseBeamsplitter;
        private CheckBox chkTipAndMeter;
        private ToolStripButton buttonForceReset;
        private Label label20;
        private Label label21;
        private TableLayoutPanel tableLayoutPanel1;
        private ComboBox m_cbPolarizationDiscrete;
        private ToolStripButton buttonPulseTune;
        private Button btnAutoRetunePulseRate;
        private ToolStripButton chkIRLaserOn;
        private ToolStripButton chkAlignLaserOn;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton buttonEditChannels;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton buttonBeamProfile;
        private ComboBox cbChannels;
        private Label labelPalette;
        private Label labelChannel;
        private ToolStripSeparator toolStripSeparator1;
        private Label labelInterpolation;
        private RadioButton rbtnM20M30;
        private RadioButton rbtnMREF;
        private ComboBox m_cbOptimizeChannels;
        private ComboBox m_cbChannels;
        #endregion

        /// <summary>
        /// Needs a director whose NanoIR and Actuators managers are set, because the setup steps
        /// read from both.
        /// </summary>
        public UtilityCalibrateIRMirrors(DirectorOfRealtimeManagement rtDirector)
        {
            InitializeComponent();

            m_rtDirector = rtDirector;
            m_rtManagerNanoIR = rtDirector.NanoIR;
            m_rtManagerActuators = rtDirector.Actuators;

			// Initialize Setting Cache
			settingsCache = new Dictionary<Strategy, SettingsCache>();
			// One cache entry per Strategy value, so settingsCache[obj] can be read for any
			// strategy later. The registry save and restore loops index it for every value.
			foreach (var entry in Enum.GetValues(typeof(Strategy)).Cast<Strategy>().ToArray())
			{
				settingsCache[entry] = new SettingsCache();
			}
			
            // scanner target
            m_scanTarget = m_plotFactory.CreateTarget(0.0f, 0.0f, 0, 20, 20, Color.Black);

            // Open the .cal file
            m_mirrorCal = m_rtManagerNanoIR.IRLaser.LaserCtrl.CalFile;

            // Populate droplists (must happen after data objects are initialized)
            InitializeDroplists();
            // Runs after the lists are filled and picks the default CurStrategy, which
            // RegistryRestoreState then uses to choose which cached settings reach the controls.
            SetupControlStates();

            // Fills the cache for every strategy from the registry, then applies the current
            // strategy's entry to the controls.
            RegistryRestoreState();

            // Must follow the restore so the restored polarization value is used. Without a rotary
            // polarizer the focus offset is set to 0.
            m_rtManagerNanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = m_rtManagerActuators.IRRotaryPolarizerEnabled ? m_tbPolarization.Value : 0;

            // Open the .cal file
            m_mirrorCal = m_rtManagerNanoIR.IRLaser.LaserCtrl.CalFile;
            // Builds the list from the calibration file read again just above.
            LoadCalibrationEntries();
        }

        /// <summary>
        /// Sets visibility and enabled state from hardware flags and config at the time the form is
        /// built. Nothing here reacts to later changes, so for example the force-reset button
        /// reflects engagement only as it was when this ran.
        /// </summary>
        private void SetupControlStates()
        {
            // These four controls show in admin mode from the hardware config, or when there is no
            // NanoIR manager.
            m_cbInterpolation.Visible = m_rtManagerNanoIR == null || Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode;
            buttonBeamProfile.Visible = m_rtManagerNanoIR == null || Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode;
            toolStripSeparator3.Visible = m_rtManagerNanoIR == null || Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode;
            m_btnBuildDefaultTable.Visible = m_rtManagerNanoIR == null || Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.AdminMode;
            buttonForceReset.Enabled = m_rtDirector.AFM.IsEngaged;

            // Pulse tuning is offered only if the laser supports a pulse rate and is not
            // continuous-wave.
            buttonPulseTune.Visible = m_rtManagerNanoIR.IRSupportsPulseRate && !IsLaserCW;
            // Auto-retune has the same conditions plus one more: the configured pulse source must
            // not be External.
            btnAutoRetunePulseRate.Visible = !ConfigFile<ConfigFileIR6455>.Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.External) && m_rtManagerNanoIR != null && m_rtManagerNanoIR.IRSupportsPulseRate && !IsLaserCW;

            // This is somewhat confusing, this usb control only sets the laser power, so if you can set the
            // laser power then we will enable this control
            m_tbLaserPower.Visible = m_rtManagerNanoIR.IRLaser.SupportsParameter(Parameter.IRPower) || m_rtManagerActuators.IsWireGridPolarizerEnabled;
            // The discrete power list is only meaningful with the mesh attenuator, which is also
            // the only case where BuildDiscretePowerList fills it.
            m_cbLaserPowerDiscrete.Visible = m_rtManagerActuators.IRMeshAttenuatorEnabled;

            // Chained assignment so the label and the text box are enabled or disabled together.
            m_tbPolarization.Enabled = labelPolarization.Enabled = m_rtManagerActuators.IRRotaryPolarizerEnabled;
            // The degrees/microsteps choice appears only with a rotary polarizer in test mode.
            m_paramPolarizerUnits.Visible = m_rtManagerActuators.IRRotaryPolarizerEnabled && m_rtManagerNanoIR.IR6455Config.TestMode;

            // Degrees is reselected each time setup runs.
            m_rbPolarizerUnitsDeg.Checked = true;
            m_rbPolarizerUnitsUsteps.Checked = false;

            // Exactly one polarization input shows: the discrete list when the polarizer is
            // discretized, otherwise the free text box.
            m_cbPolarizationDiscrete.Visible = m_rtManagerActuators.IRRotaryPolarizerDiscretized;
            m_tbPolarization.Visible = !m_rtManagerActuators.IRRotaryPolarizerDiscretized;

            // This assumes prior knowledge of whether the CP mounting configuration is installed.
            // To detect this programmatically, need to first run a 2-axis spatial scan or spot-maximize beamsize
            // and then check whether m_rtManagerActuators.IsAnyCPMountVIP is false
            gbOAPFocus.Visible = m_rtManagerActuators.IRHasOAPFocus;

            // Sets the toolbar toggle from the manager's current align-laser state.
            chkAlignLaserOn.Checked = m_rtManagerNanoIR.AlignLaserOn;

            // In ringdown acquisition the IR-laser toggle and the channel list are hidden and
            // tableLayoutPanel8 is shown; otherwise the reverse.
            chkIRLaserOn.Visible = !IsRingdownAcq;
            cbChannels.Visible = !IsRingdownAcq;
            tableLayoutPanel8.Visible = IsRingdownAcq;
            foreach( Control c in M13M14OnlyControls )
            {
                c.Visible = HasM13M14;
            }
            foreach( Control c in M20M30OnlyControls )
            {
                c.Visible = HasM20M30;
            }
            foreach( Control c in MREFXYOnlyControls )
            {
                c.Visible = HasMREFXY;
            }

            // Default strategy
            if( HasM13M14 )
            {
                // Priority order is METER, then M20M30, then MREF. With both M13M14 and M20M30 the
                // result is METER. With none of the three flags, CurStrategy is left as it was.
                CurStrategy = Strategy.METER;
            }
            else if( HasM20M30 )
            {
                CurStrategy = Strategy.M20M30;
            }
            else if( HasMREFXY )
            {
                CurStrategy = Strategy.MREF;
            }
        }

        /// <summary>
        /// Runs before RegistryRestoreState, so the discrete polarization selection made here uses
        /// the text box value from before the restore; RestoreSettings selects again later.
        /// </summary>
        private void InitializeDroplists()
        {
            BuildInterpolationList();
            BuildPaletteList();
            BuildChannelList();
            BuildDiscretePowerList();
            BuildDiscretePolarizationList();
            BuildSpotConventionsList();
        }
        private void BuildDiscretePowerList()
        {
            m_cbLaserPowerDiscrete.Items.Clear();
            // If the list is null or the attenuator is disabled, the combo stays empty after the
            // clear.
            List<double> lDiscrete = m_rtManagerActuators.GetMeshAttenuatorDiscretePowers();
            if (lDiscrete != null && m_rtManagerActuators.IRMeshAttenuatorEnabled)
            {
                foreach (double value in lDiscrete)
                    m_cbLaserPowerDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePower(value));
            }
        }
        private void BuildDiscretePolarizationList()
        {
            m_cbPolarizationDiscrete.Items.Clear();
            List<double> lDiscrete = m_rtManagerActuators.GetRotaryPolarizerDiscreteValues();
            if (lDiscrete != null && m_rtManagerActuators.IRRotaryPolarizerDiscretized)
            {
                foreach (double value in lDiscrete)
                    m_cbPolarizationDiscrete.Items.Add(new ManagerRealTimeActuators.DiscretePolarization(value));
                // The item is matched by exact equality with the nearest discrete value; if none
                // is equal, the selection is left unchanged.
                double nearest = m_rtManagerActuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                foreach (ManagerRealTimeActuators.DiscretePolarization list in m_cbPolarizationDiscrete.Items)
                {
                    if (list.Value == nearest)
                    {
                        m_cbPolarizationDiscrete.SelectedItem = list;
                        break;
                    }
                }
            }
        }

        private void BuildChannelList()
        {
            cbChannels.Items.Clear();
            // Channel list comes from the data-channels config file.
            cbChannels.Items.AddRange(Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels.ToArray());
        }

        private void BuildInterpolationList()
        {
            m_cbInterpolation.Items.Clear();
            // Interpolation modes come from the interpolated height map's static list.
            m_cbInterpolation.Items.AddRange(PlotObjectHeightMap2DInterpolated.InterpolationModeList.Items.ToArray());
        }

        private void BuildSpotConventionsList()
        {
            // BeginUpdate suppresses redraws while the items are replaced; the finally block makes
            // sure EndUpdate runs even when an error is rethrown.
            cbBeamDiameterConvention.BeginUpdate();
            try
            {
                cbBeamDiameterConvention.Items.Clear();
                cbBeamDiameterConvention.Items.AddRange(SpotDiameterList.Items.ToArray());
            }
            catch( Exception ex )
            {
                // Wraps any failure with a clearer message and keeps the original as the inner
                // exception.
                throw new Exception( "Error constructing beam-diameter-convention list.", ex );
            }
            finally
            {
                cbBeamDiameterConvention.EndUpdate();
            }
        }

        /// <summary>
        /// Lists the palette images by name without extension. A missing folder gives an empty
        /// list.
        /// </summary>
        private void BuildPaletteList()
        {
            string folder = Program.PaletteFolder;

            m_cbMapPalette.Items.Clear();
            if (Directory.Exists(folder))
            {
                foreach (string filePath in Directory.GetFiles(folder))
                {
                    // Lower-cased so the extension check ignores case; ".TIF" matches, but ".tiff"
                    // does not because only four-character extensions are checked.
                    string lower = filePath.ToLower();

                    if (lower.EndsWith(".png") || lower.EndsWith(".jpg") || lower.EndsWith(".bmp") || lower.EndsWith(".gif") || lower.EndsWith(".tif"))
                    {
                        string file = Program.FileName(filePath);
                        if (file.Length > 4)
                        {
                            // Drops the last four characters, the dot plus extension. Example: if
                            // Program.FileName gives "Rainbow.png", the list gets "Rainbow". Names
                            // of four characters or fewer are skipped.
                            string name = file.Substring(0, file.Length - 4);
                            m_cbMapPalette.Items.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the file whose name without its last four characters equals the given palette
        /// name, and applies it to the color bar.
        /// </summary>
        private void LoadPalette(string palette)
        {
            string folder = Program.PaletteFolder;
            if (Directory.Exists(folder))
            {
                foreach (string filePath in Directory.GetFiles(folder))
                {
                    // Unlike BuildPaletteList, no extension filter is applied, so any file whose
                    // trimmed name matches is used.
                    string label = Program.FileName(filePath);

                    if (label.Length > 4)
                        label = label.Substring(0, label.Length - 4);

                    // The loop does not stop at a match, so if several files match, the last one
                    // enumerated is the one left on the color bar.
                    if (label == palette)
                    {
                        m_colorBar.PaletteFile = filePath;
                        m_colorBar.UpdateColors(0.5, 0.5);
                    }

                }
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it if absent; the using block closes it.
        /// </summary>
        private void RegistrySaveState()
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + @"\IR\CalibrateMirrors"))
            {
                // Copies the live controls into the active strategy's cache first, so its current
                // values are saved. Other strategies are saved as last stored in their cache.
                StoreSettings(CurStrategy);
                foreach (var entry in Enum.GetValues(typeof(Strategy)).Cast<Strategy>().ToArray())
                {
                    RegistrySaveSettings(regKey, entry);
                }

                Program.RegSet(regKey, "KeepIROn", KeepIRLaserOn);
                Program.RegSet(regKey, "DeltaDampingFactor", DeltaDampingFactor);
                Program.RegSet(regKey, "MinimumScans", MinimumScans);
                Program.RegSet(regKey, "MaximumScans", MaximumScans);
                Program.RegSet(regKey, "M20M30MaxDelta", M20M30MaxDelta);
                Program.RegSet(regKey, "M20M30MaxSigma", M20M30MaxSigma);
                Program.RegSet(regKey, "M13M14MaxDelta", M13M14MaxDelta);
                Program.RegSet(regKey, "M13M14MaxSigma", M13M14MaxSigma);
                Program.RegSet(regKey, "TargetRingdownAmplitude", TargetRingdownAmplitude);
                Program.RegSet(regKey, "MaxRingdownAmplitude", MaxRingdownAmplitude);
                Program.RegSet(regKey, "MinimumLaserPower", MinimumLaserPower);
                Program.RegSet(regKey, "MaximumLaserPower", MaximumLaserPower);
                Program.RegSet(regKey, "DiameterOptimumRatio", DiameterOptimumRatio);
                Program.RegSet( regKey, "UseBeamsplitter", chkUseBeamsplitter.Checked );
                Program.RegSet( regKey, "SpotConvention", cbBeamDiameterConvention.Text );
                Program.RegSet(regKey, "RingdownAmpThreshold", RingdownAmplitudeThreshold);
                Program.RegSet(regKey, "CalibrateBothTIpAndMeter", chkTipAndMeter.Checked);
            }
        }

        /// <summary>
        /// Each read passes the current property value as the default, so a missing registry value
        /// leaves that setting unchanged.
        /// </summary>
        private void RegistryRestoreState()
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey( Program.RegKeyString + @"\IR\CalibrateMirrors"))
            {
                // Restore internal state values for each strategy we support
                foreach (var entry in Enum.GetValues(typeof(Strategy)).Cast<Strategy>().ToArray())
                {
                    RegistryRestoreSettings(regKey, entry);
                }

                KeepIRLaserOn                   = Program.RegGetBool(regKey, "KeepIROn", KeepIRLaserOn);
                DeltaDampingFactor              = Program.RegGetDouble(regKey, "DeltaDampingFactor", DeltaDampingFactor);
                MinimumScans                    = Program.RegGetInt(regKey, "MinimumScans", MinimumScans);
                MaximumScans                    = Program.RegGetInt(regKey, "MaximumScans", MaximumScans);
                M20M30MaxDelta                  = Program.RegGetDouble(regKey, "M20M30MaxDelta", M20M30MaxDelta);
                M20M30MaxSigma                  = Program.RegGetDouble(regKey, "M20M30MaxSigma", M20M30MaxSigma);
                M13M14MaxDelta                  = Program.RegGetDouble(regKey, "M13M14MaxDelta", M13M14MaxDelta);
                M13M14MaxSigma                  = Program.RegGetDouble(regKey, "M13M14MaxSigma", M13M14MaxSigma);
                TargetRingdownAmplitude         = Program.RegGetDouble(regKey, "TargetRingdownAmplitude", TargetRingdownAmplitude);
                MaxRingdownAmplitude            = Program.RegGetDouble(regKey, "MaxRingdownAmplitude", MaxRingdownAmplitude);
                MinimumLaserPower               = Program.RegGetDouble(regKey, "MinimumLaserPower", MinimumLaserPower);
                MaximumLaserPower               = Program.RegGetDouble(regKey, "MaximumLaserPower", MaximumLaserPower);
                DiameterOptimumRatio            = Program.RegGetDouble(regKey, "DiameterOptimumRatio", DiameterOptimumRatio);
                chkUseBeamsplitter.Checked      = Program.RegGetBool(regKey, "UseBeamsplitter", chkUseBeamsplitter.Checked);
                // Sets the combo text from the registry, falling back to the text of the current
                // SpotConvention.
                Program.RegGetCBText(cbBeamDiameterConvention, regKey, "SpotConvention", SpotDiameterList.Get(SpotConvention).ToString());
                RingdownAmplitudeThreshold      = Program.RegGetDouble(regKey, "RingdownAmpThreshold", RingdownAmplitudeThreshold);
                chkTipAndMeter.Checked          = Program.RegGetBool(regKey, "CalibrateBothTipAndMeter", chkTipAndMeter.Checked);
            }

            // Init the state for the current strategy
            RestoreSettings(CurStrategy);
        }

        #region ADVANCED PLOT OPTIONS
        /// <summary>
        /// Value names are prefixed with the enum name. Example: Strategy.METER writes
        /// "METEROversample", "METERLaserPower" and so on, so each strategy keeps its own values
        /// under the same key.
        /// </summary>
        private void RegistrySaveSettings(RegistryKey regKey, Strategy obj)
        {
            Program.RegSet(regKey, string.Format("{0}Oversample", obj), settingsCache[obj].coaveragesLog2);
            Program.RegSet(regKey, string.Format("{0}LaserPower", obj), settingsCache[obj].power);
            Program.RegSet(regKey, string.Format("{0}Polarization", obj), settingsCache[obj].polarization);
            Program.RegSet(regKey, string.Format("{0}Zoom", obj), settingsCache[obj].zoomLevel);
            Program.RegSet(regKey, string.Format("{0}Palette", obj), settingsCache[obj].palette);
            Program.RegSet(regKey, string.Format("{0}Resolution", obj), settingsCache[obj].resolution);
            // A null merit channel is stored as an empty string.
            Program.RegSet(regKey, string.Format("{0}MeritChannel", obj), settingsCache[obj].dataSignal ?? string.Empty);
        }

        private void RegistryRestoreSettings(RegistryKey regKey, Strategy obj)
        {
            // Defaults used when a value is absent: 7 for oversampling, 0.25 for power, 0.0 for
            // polarization, "Rainbow" for palette, 10 for resolution, and empty for merit channel.
            settingsCache[obj].coaveragesLog2 = Program.RegGetInt(regKey, string.Format("{0}Oversample", obj), 7);
            settingsCache[obj].power = Program.RegGetDouble(regKey, string.Format("{0}LaserPower", obj), 0.25);
            settingsCache[obj].polarization = Program.RegGetDouble(regKey, string.Format("{0}Polarization", obj), 0.0);
            // Clamped to the zoom trackbar's range so an out-of-range stored value can't be
            // applied. Example: with a range of 1..10, a stored 15 becomes 10 and a stored 0
            // becomes 1.
            settingsCache[obj].zoomLevel = Math.Max(m_tbZoom.Minimum, Math.Min(m_tbZoom.Maximum, Program.RegGetInt(regKey, string.Format("{0}Zoom", obj), m_tbZoom.Minimum)));
            settingsCache[obj].palette = Program.RegGet(regKey, string.Format("{0}Palette", obj), "Rainbow");
            settingsCache[obj].resolution = Program.RegGetInt(regKey, string.Format("{0}Resolution", obj), 10);
            settingsCache[obj].dataSignal = Program.RegGet(regKey, string.Format("{0}MeritChannel", obj), string.Empty);
        }

        /// <summary>
        /// Snapshots the controls into one strategy's cache entry; it must run before the strategy
        /// changes or is saved, or the edits are lost.
        /// </summary>
        private void StoreSettings(Strategy obj)
        {
            settingsCache[obj].coaveragesLog2 = CoaveragesLog2;
            settingsCache[obj].power = LaserPower;
            settingsCache[obj].polarization = m_tbPolarization.Value;
            settingsCache[obj].zoomLevel = ZoomLevel;
            settingsCache[obj].palette = m_cbMapPalette.Text;
            settingsCache[obj].resolution = Resolution;
            // A null merit channel falls back to DataChannel.DisabledChannel, so a signal name
            // from that channel is stored rather than dereferencing null.
            settingsCache[obj].dataSignal = (MeritChannel ?? DataChannel.DisabledChannel).DataSignal;
        }

        /// <summary>
        /// Applies one strategy's cached values to the controls. Most steps are wrapped in empty
        /// catches so a value a setter rejects leaves that control as it is and later steps still
        /// run. Power and the polarization text box are not wrapped, so their exceptions propagate.
        /// </summary>
        private void RestoreSettings(Strategy obj)
        {
            // UI State
            try { CoaveragesLog2 = settingsCache[obj].coaveragesLog2; } catch { }
            LaserPower = settingsCache[obj].power;

            m_tbPolarization.Value = settingsCache[obj].polarization;
            try
            {
                if (m_rtManagerActuators.IRRotaryPolarizerDiscretized)
                {
                    // Selects the discrete polarization item equal to the nearest allowed value;
                    // with no exact match the selection is unchanged.
                    double value = m_rtManagerActuators.GetRotaryPolarizerNearestDiscreteValue(m_tbPolarization.Value);
                    foreach (ManagerRealTimeActuators.DiscretePolarization list in m_cbPolarizationDiscrete.Items)
                    {
                        if (list.Value == value)
                        {
                            m_cbPolarizationDiscrete.SelectedItem = list;
                            break;
                        }
                    }
                }
            }
            catch { }

            try { ZoomLevel = settingsCache[obj].zoomLevel; } catch { }
            try
            {
                // After setting SelectedValue, the items are also searched by string equality; a
                // palette name not in the list leaves the selection unchanged.
                m_cbMapPalette.SelectedValue = settingsCache[obj].palette; //need to match cbMapPalette.Items..value
                foreach (string list in m_cbMapPalette.Items)
                {
                    if (list == settingsCache[obj].palette)
                    {
                        m_cbMapPalette.SelectedItem = list;
                        break;
                    }
                }
            }
            catch { }

            // Multiplying by 1d turns the stored integer into the double the text box takes.
            m_dtbResolution.Value = 1d * settingsCache[obj].resolution;

            // Channel lookup ignores case, so a stored name differing only in case still resolves.
            MeritChannel = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel(settingsCache[obj].dataSignal, StringComparison.InvariantCultureIgnoreCase);

            // Range limits are updated before the label so the label shows the new limits.
            UpdateRangeLimits();
            UpdateRangeLabel();
        }
        #endregion

        /// <summary>
        /// Rebuilds the calibration list from the mirror table and keeps the previous selection if
        /// it still exists.
        /// </summary>
        private void LoadCalibrationEntries()
        {
            // Saved before the clear, which resets the selection.
            int selected = m_lbCalibrationPoints.SelectedIndex;

            m_lbCalibrationPoints.Items.Clear();
            for (int i = 0; i < m_mirrorCal.Wavenumbers.Length; i++)
            {
                // One entry per wavenumber, holding its X and Y mirror values formatted with the
                // current units string.
                m_lbCalibrationPoints.Items.Add(new MirrorCalibrationEntry(GetMirrorTableWavenumber(i), GetMirrorTableValue(SteeringAxis.X, i), GetMirrorTableValue(SteeringAxis.Y, i), UnitsFormatString));
            }

            if (m_lbCalibrationPoints.Items.Count > 0)
            {
                // Example: with index 5 selected and only 3 entries after the rebuild, entry 0 is
                // selected. With nothing selected before (-1), entry 0 is also selected. An empty
                // table leaves nothing selected.
                if (selected >= 0 && selected < m_lbCalibrationPoints.Items.Count)
                    m_lbCalibrationPoints.SelectedIndex = selected;
                else
                    m_lbCalibrationPoints.SelectedIndex = 0;
            }
        }
    }
}
