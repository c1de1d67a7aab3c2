/*
 * Holds the state, start-up wiring and derived settings of the IR laser focus optimization form.
 * The constructor takes the NanoIR and actuator managers from the realtime director, shows or
 * hides controls by acquisition mode (SNOM counts as a CW laser), admin mode and hardware
 * capabilities, and then restores saved settings from the registry. Scan lets a caller on any
 * thread start a scan through the calibrate handler on the UI thread, then block until the scan
 * completes or either cancel handle fires. The steering set stored in the hardware config file
 * decides which actuator pair, unit scale, scan span and OAP clamp limits the properties return.
 * Setters that touch controls marshal through Invoke, and m_cancelEvent and scanComplete
 * coordinate the running scan with the waiting caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.Metric;
using Lorvovia.Plot2D;
using System.Threading;
using Lorvovia.Controls;
using Micro = Lorvovia.Metric.Prefix;
using Lorvovia.IRLaserCtrl;
using System.IO;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Data;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.Win32;
using AnalysisStudio.Controls;
using System.Linq;
using AnalysisStudio.Actuators;
using AnalysisStudio.AFM;
using Lorvovia.Config;
using Lorvovia.AXD;

namespace AnalysisStudio.NanoIR
{
    public partial class UtilityIROptimize : Form, IRegistryPersistence
    {
        /// <summary>
        /// The director and the two managers below are null when the form is built without a
        /// director; the constructor copies the managers out once, so later code reads them from
        /// these fields.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector;
        private ManagerRealTimeNanoIR m_rtmNanoIR;
        private ManagerRealTimeActuators m_rtmActuators;
        private Lorvovia.Plot.PlotObjectHeightMap m_heightMap;
        private Lorvovia.Plot.PlotObjectTarget m_scanTarget;
        /// <summary>
        /// Fixed zoom level stored as a named constant.
        /// </summary>
        const int nextAutoScanZoomLevel = 3;
        /// <summary>
        /// Cleared whenever CancelWasPressed is set to false, so each new run starts with no stored
        /// exception.
        /// </summary>
        Exception asyncEx;
        AsyncUpdateWorker updateWorker;
        double m_lastPolarization;
        double m_lastAttenuation;
        /// <summary>
        /// Marked volatile so a write on one thread is seen by reads on another without a lock.
        /// </summary>
        volatile bool m_quiet = false;
        bool m_dirty = false;
        /// <summary>
        /// Set to true while RegistryRestoreState repopulates and reselects the channel combo. The
        /// previous value is put back afterwards, so a caller that had already set it keeps it set.
        /// </summary>
        bool suppressUpdate;
        int m_curPt;
        int m_index;
        double m_curX;
        double m_curY;
        double m_xOptimal;
        double m_yOptimal;
        double m_yStart;
        double m_yEnd;
        double m_xStart;
        double m_xEnd;
        double m_xZero;
        double m_yZero;
        double m_rowCount;
        /// <summary>
        /// Created signaled, so a wait on it returns at once unless something has reset it for a
        /// running scan. Scan waits on it together with both cancel handles.
        /// </summary>
        ManualResetEvent scanComplete = new ManualResetEvent(true);
        /// <summary>
        /// Created unsignaled; it backs CancelWasPressed, and Scan's WaitAny returns as soon as it
        /// is set.
        /// </summary>
        ManualResetEvent m_cancelEvent = new ManualResetEvent(false);
        /// <summary>
        /// Lists of laser offsets keyed by string.
        /// </summary>
        Dictionary<string, List<IRLaserOffset>> m_polarizerFocusOffsets = new Dictionary<string, List<IRLaserOffset>>();

        Lorvovia.Plot2D.PlotFactory2D m_plotFactory = new Lorvovia.Plot2D.PlotFactory2D();
        UtilityOptimizeChannelSelect chanSelect = new UtilityOptimizeChannelSelect();

        /// <summary>
        /// Result arrays keyed by channel object; ChannelObjects maps each DataChannel to an
        /// object.
        /// </summary>
        Dictionary<object, double[]> Results = new Dictionary<object, double[]>();
        Dictionary<DataChannel, object> ChannelObjects = new Dictionary<DataChannel, object>();
        /// <summary>
        /// Starts at 1 until a value is assigned through BeamShapeIntegralFactor, which also shows
        /// it on its label.
        /// </summary>
        double m_beamShapeIntegralFactor = 1;
        bool m_bLoading = true;
        /// <summary>
        /// Scan overrides this for the length of a call and always restores it to true in its
        /// finally block, so every other path sees true.
        /// </summary>
        bool autoMoveToPeak = true;

        /// <summary>
        /// Scan span in µm at the highest zoom for the M20M30 set. RangeXUm and RangeYUm double it
        /// for each zoom step below the maximum: with a maximum of 5 and a value of 3 it is 50 × 2²
        /// = 200 µm.
        /// </summary>
        const double M20M30_MaxZoomUm = 50;
        /// <summary>
        /// The same maximum-zoom span for the MOVETIP set. At two steps below the maximum it gives
        /// 12.5 × 4 = 50 µm.
        /// </summary>
        const double TipMove_MaxZoomUm = 12.5;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_btnCalibrate;
        private Lorvovia.Controls.ControlTAGroupBox m_gbIRParams;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
        private Lorvovia.Metric.DataTextBox m_tbXRange;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private Lorvovia.Metric.DataTextBox m_tbXResolution;
        private Lorvovia.Metric.DataTextBox m_tbXOffset;
        private System.Windows.Forms.Label label5;
        private Lorvovia.Controls.ControlTAGroupBox m_gbXParams;
        private Lorvovia.Controls.ControlTAGroupBox m_gbYParams;
        private Lorvovia.Metric.DataTextBox m_tbYResolution;
        private System.Windows.Forms.Label label7;
        private Lorvovia.Metric.DataTextBox m_tbYOffset;
        private Lorvovia.Metric.DataTextBox m_tbYRange;
        private System.Windows.Forms.RadioButton m_rbtnDeflection;
        private System.Windows.Forms.RadioButton m_rbtnPower;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private Lorvovia.Plot2D.PlotImageMap2D m_map;
        private System.Windows.Forms.GroupBox m_gbMapView;
        private System.Windows.Forms.ComboBox m_cbMapPalette;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Plot2D.PlotColorBar2D m_colorBar;
        private System.Windows.Forms.Button m_btnWriteToCalFile;
        private Lorvovia.Metric.DataTextBox m_tbXStartValue;
        private Lorvovia.Metric.DataTextBox m_tbYStartValue;
        private Lorvovia.Metric.DataTextBox m_tbXEndValue;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private Lorvovia.Metric.DataTextBox m_tbYEndValue;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TrackBar m_tbZoom;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label m_lblScanRange;
        private System.Windows.Forms.Label labelZoomLimitMin;
        private System.Windows.Forms.Label labelZoomLimitMax;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_btnPan;
        private System.Windows.Forms.ToolStripButton m_btnResetPan;
        private System.Windows.Forms.Label m_lblYOffset;
        private System.Windows.Forms.Button m_btnRemove;
        private System.Windows.Forms.Label m_lblXOffset;
        private System.Windows.Forms.Button m_btnAdd;
        private System.Windows.Forms.ListBox m_lbOptimizationPoints;
        private System.Windows.Forms.ComboBox m_cbOptimizeChannels;
        private AnalysisStudio.Controls.SegmentControl m_LaserSegments;
        private Lorvovia.Controls.ControlTAGroupBox m_gbIRLaserStages;
        private System.Windows.Forms.Button m_btnAutoScan;
        private System.Windows.Forms.Button m_btnUseSpectrum;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button m_btnRemoveAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox m_tbWavenumber;
        private System.Windows.Forms.TableLayoutPanel m_paramPolarization;
        private System.Windows.Forms.Button m_btnPolarization;
        private System.Windows.Forms.Label labelPolarization;
        private Lorvovia.Metric.DataTextBox m_tbPolarization;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cbOversample;
        private System.Windows.Forms.ContextMenuStrip m_polarizationMenu;
        private System.Windows.Forms.TableLayoutPanel m_paramLaserPower;
        private Lorvovia.Metric.DataTextBox m_tbLaserPower;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button m_btnClearAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private Lorvovia.Controls.TextProgressBar m_progressBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private Lorvovia.Metric.DataTextBox m_tbResolution;
        private System.Windows.Forms.Label label16;
        private Lorvovia.Metric.DataTextBox dataTextBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel m_paramLaserPowerDiscrete;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox m_cbLaserPowerDiscrete;
        private System.Windows.Forms.Button m_btnExportCSV;
        private System.Windows.Forms.ToolStripButton toolStripButtonExportCSV;
        private System.Windows.Forms.ToolStripButton toolStripButtonImportCSV;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.ComboBox m_cbInterpolation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label m_lblShapeFunctionIntegral;
        private System.Windows.Forms.GroupBox m_gbTipPosition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.Button m_btnMoveTipToFocus;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.FlowLayoutPanel steeringSetSelectorPanel;
        private System.Windows.Forms.RadioButton m_rbUseM13M14;
        private System.Windows.Forms.RadioButton m_rbUseM20M30;
        private System.Windows.Forms.RadioButton m_rtUseM20M30;
        private System.Windows.Forms.GroupBox gbOAPFocus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Button btnDn;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.ComboBox m_cbPolarizationDiscrete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton buttonPulseTune;
        private System.Windows.Forms.ToolStripButton buttonForceReset;
        private System.Windows.Forms.ToolStripButton buttonFocusCal;
        private System.Windows.Forms.RadioButton rbUseTipSteering;
        private System.Windows.Forms.Button btnAutoRetunePulseRate;
        private System.Windows.Forms.RadioButton rbUseOAPXY;
        private System.Windows.Forms.ToolStripButton chkIRLaserOn;
        private System.Windows.Forms.ToolStripButton buttonEditChannels;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Label labelPalette;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.Label labelInterpolation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_btnBeamProfile;
        private System.Windows.Forms.ToolStripButton chkAlignLaserOn;
        private System.Windows.Forms.TableLayoutPanel paramRefArmAtten;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbRefArmAtten;

        /// <summary>
        /// The wavenumber is taken in the centi-prefixed unit, and overSample is used directly as
        /// the oversample combo index. Attenuation and polarization go straight into their text
        /// boxes before the saved registry settings are applied on top.
        /// </summary>
        public UtilityIROptimize(DirectorOfRealtimeManagement rtDirector, double wavenumber, int overSample, double attenuation, double polarization)
        {
            // Must run first, since every following line reads or writes controls that it creates.
            InitializeComponent();
            m_rtDirector = rtDirector;
            // A null director gives null managers here rather than an exception.
            m_rtmNanoIR = rtDirector == null ? null : rtDirector.NanoIR;
            m_rtmActuators = rtDirector == null ? null : rtDirector.Actuators;
            // The channel selector gets the director before RegistryRestoreState asks it to
            // restore its own settings.
            chanSelect.LoadRTDirector(m_rtDirector);
            InitializeDroplists();
            bool superAdmin = ConfigFile<ConfigFileHardware>.Config.AdminMode;

            // Expert controls appear only when there is no NanoIR manager or admin mode is on. The
            // non-short-circuit | evaluates both operands, which gives the same result as || here.
            m_cbInterpolation.Visible = m_rtmNanoIR == null | superAdmin;
            labelInterpolation.Visible = m_rtmNanoIR == null | superAdmin;
            m_btnBeamProfile.Visible = m_rtmNanoIR == null | superAdmin;
            toolStripSeparator3.Visible = m_rtmNanoIR == null | superAdmin;
            buttonFocusCal.Visible = m_rtmNanoIR == null | superAdmin;
            toolStripButtonImportCSV.Visible = m_rtmNanoIR == null | superAdmin;

            // The IR laser button always starts hidden. The align-laser button and the
            // reference-arm attenuation row are shown only for a CW laser in admin mode, and
            // tableLayoutPanel3 only for a pulsed laser.
            chkIRLaserOn.Visible = false;
            chkAlignLaserOn.Visible = IsLaserCW && superAdmin;
            paramRefArmAtten.Visible = IsLaserCW && superAdmin;
            tableLayoutPanel3.Visible = !IsLaserCW;
            // Channel editing is offered in CW mode or whenever the laser pulse source is not
            // External.
            buttonEditChannels.Visible = IsLaserCW || !m_rtDirector.NanoIR.IR6455Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.External);
            toolStripSeparator2.Visible = IsLaserCW || !m_rtDirector.NanoIR.IR6455Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.External);
            // The tip-position and OAP focus groups show when there is no director or sub-manager
            // to ask, or when the hardware reports the head stage or OAP focus.
            m_gbTipPosition.Visible = rtDirector == null || rtDirector.AFM == null || rtDirector.AFM.HasHeadStage;
            gbOAPFocus.Visible = rtDirector == null || rtDirector.Actuators == null || rtDirector.Actuators.IRHasOAPFocus;
            // Pulse tuning is never offered for a CW laser; otherwise it depends on whether the
            // laser reports pulse-rate support.
            buttonPulseTune.Visible = (rtDirector == null || rtDirector.NanoIR == null || rtDirector.NanoIR.IRSupportsPulseRate) && !IsLaserCW;
            // Auto-retune additionally requires a non-External pulse source and a NanoIR manager.
            btnAutoRetunePulseRate.Visible = !m_rtDirector.NanoIR.IR6455Config.LaserPulseSource.Equals(ConfigFileIR6455.LaserPulse.External) && m_rtmNanoIR != null
                && m_rtmNanoIR.IRSupportsPulseRate && !IsLaserCW;

            // The laser limits are converted from the unprefixed unit to the centi prefix, the
            // same scale that ValueCenti is written and read in, so the range check and the value
            // agree.
            m_tbWavenumber.RangeMin = Lorvovia.Metric.DataValue.Convert(m_rtmNanoIR.IRLaser.LaserCtrl.MinWavenumber, Micro.One, Micro.Centi);
            m_tbWavenumber.RangeMax = Lorvovia.Metric.DataValue.Convert(m_rtmNanoIR.IRLaser.LaserCtrl.MaxWavenumber, Micro.One, Micro.Centi);

            // The continuous power row shows when the laser takes an attenuation parameter or the
            // wire-grid polarizer is enabled. The discrete row depends only on the mesh
            // attenuator.
            m_paramLaserPower.Visible = m_rtmNanoIR.IRLaser.SupportsParameter(Lorvovia.IRLaserCtrl.Parameter.Attenuation) || m_rtmActuators.IsWireGridPolarizerEnabled;
            m_paramLaserPowerDiscrete.Visible = m_rtmActuators.IRMeshAttenuatorEnabled;

            // The scan target marker is created once here and kept in a field for reuse.
            m_scanTarget = m_plotFactory.CreateTarget(0, 0, 0, 20, 20, Color.Black);

            // These handlers are attached before the initial values are assigned below, so any
            // event those assignments raise already reaches them.
            m_map.PannedTo += m_map_PannedTo;
            m_tbWavenumber.ValueUpdated += m_tbWavenumber_ValueUpdated;
            m_tbLaserPower.ValueUpdated += m_tbLaserPower_ValueUpdated;
            m_tbPolarization.ValueUpdated += m_tbPolarization_ValueUpdated;
            
            m_cbLaserPowerDiscrete.SelectedIndexChanged += m_cbLaserPowerDiscrete_SelectedIndexChanged;
            m_cbPolarizationDiscrete.SelectedIndexChanged += m_cbPolarizationDiscrete_SelectedIndexChanged;
            cbRefArmAtten.SelectedIndexChanged += cbRefArmAtten_SelectedIndexChanged;

            // The polarization row is disabled without a rotary polarizer. A discretized polarizer
            // swaps the free text box for the discrete combo, and Clear All only shows when the
            // rotary polarizer is enabled.
            m_paramPolarization.Enabled = m_rtmActuators.IRRotaryPolarizerEnabled;

            m_cbPolarizationDiscrete.Visible = m_rtmActuators.IRRotaryPolarizerDiscretized;
            m_tbPolarization.Visible = !m_rtmActuators.IRRotaryPolarizerDiscretized;
            m_btnClearAll.Visible = m_rtmActuators.IRRotaryPolarizerEnabled;

            m_cbInterpolation.SelectedIndexChanged += m_cbInterpolation_SelectedIndexChanged;
            m_cbOptimizeChannels.SelectedIndexChanged += m_cbOptimizeChannels_SelectedIndexChanged;

            LoadPaletteOptions();
            // The try/finally makes RegistryRestoreState run even when one of these assignments
            // throws, for example a ComboBox out-of-range exception from an overSample index past
            // the item count; the exception still propagates afterwards.
            try
            {
                m_tbWavenumber.ValueCenti = wavenumber;
                m_cbOversample.SelectedIndex = overSample;
                m_tbLaserPower.Value = attenuation;
                m_tbPolarization.Value = polarization;
            }
            finally
            {
                RegistryRestoreState();
            }

            // Hidden unconditionally once construction ends, after the registry restore.
            m_btnWriteToCalFile.Visible = false;
        }

        /// <summary>
        /// The wavenumber in the centi-prefixed unit, rounded to six decimals; 1234.5678912 reads
        /// back as 1234.567891.
        /// </summary>
        public double Wavenumber
        {
            get
            {
                return Math.Round(m_tbWavenumber.ValueCenti, 6);
            }
        }

        /// <summary>
        /// Blocks the calling thread. It first gives each tip axis present up to 10 s to settle,
        /// then starts the scan on the UI thread. It returns when cxEvent, the form's own cancel
        /// event or scanComplete is signaled. moveToPeak only applies to this run.
        /// </summary>
        public void Scan(bool moveToPeak, WaitHandle cxEvent)
        {
            autoMoveToPeak = moveToPeak;
            try
            {
                if (HasTipX) WaitForTipX(TimeSpan.FromSeconds(10), cxEvent);
                if (HasTipY) WaitForTipY(TimeSpan.FromSeconds(10), cxEvent);

                // WaitOne(0) polls without blocking, so a cancel raised during the tip waits stops
                // the call before any scan starts.
                if (cxEvent.WaitOne(0)) return; // Return if cancelled

                // Start scan
                if (InvokeRequired) Invoke((Action)(() => m_btnCalibrate_Click(null, null)));
                else m_btnCalibrate_Click(null, null);

                // Wait for completion or cancel
                WaitHandle.WaitAny(new WaitHandle[] { cxEvent, m_cancelEvent, scanComplete });
                // Only the caller's handle leads to the cancel handler. When the wait ended
                // through the form's own cancel or through completion, nothing more is done here.
                if (cxEvent.WaitOne(0))
                {
                    if (InvokeRequired) Invoke((Action)(() => m_btnCancel_Click(null, null)));
                    else m_btnCancel_Click(null, null);
                }
            }
            finally
            {
                autoMoveToPeak = true;
            }
        }

        /// <summary>
        /// StreamWriter(path) creates or overwrites the file. Disposing it at the end of the using
        /// block flushes the comma-separated height map to disk.
        /// </summary>
        public void SaveToCSV(string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
            {
                m_heightMap.ExportToCSV(writer, ',');
            }
        }

        /// <summary>
        /// CreateSubKey opens the key under HKEY_CURRENT_USER, creating it if absent. The optimize
        /// channel and the channel-selector settings are stored under different names for CW and
        /// pulsed modes, so each mode keeps its own choice.
        /// </summary>
        public void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\IR\\FocusLaser"))
            {
                Program.RegSet(key, "XRange", m_tbXRange.Value);
                Program.RegSet(key, "XResolution", m_tbXResolution.Value);
                Program.RegSet(key, "YRange", m_tbYRange.Value);
                Program.RegSet(key, "YResolution", m_tbYResolution.Value);
                Program.RegSet(key, "Zoom", m_tbZoom.Value);
                Program.RegSet(key, "PointRes", m_tbResolution.Value);
                Program.RegSet(key, "Palette", m_cbMapPalette.Text);
                if (IsLaserCW) Program.RegSet(key, "OptimizeChannelCW", m_cbOptimizeChannels.Text);
                else Program.RegSet(key, "OptimizeChannel", m_cbOptimizeChannels.Text);
                Program.RegSet(key, "Interpolation", m_cbInterpolation.Text);

                if (IsLaserCW) chanSelect.RegistrySaveState("\\IR\\FocusLaser\\Settings\\CW");
                else chanSelect.RegistrySaveState("\\IR\\FocusLaser\\Settings");
            }
        }

        /// <summary>
        /// Each value falls back to its default when absent: 10 for the ranges, 1 for the
        /// resolutions, 1 for zoom, 7 for point resolution, and Rainbow and Bicubic for the combos.
        /// </summary>
        public void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\IR\\FocusLaser"))
            {
                m_tbXRange.Value = Program.RegGetDouble(key, "XRange", 10);
                m_tbXResolution.Value = Program.RegGetDouble(key, "XResolution", 1);
                m_tbYRange.Value = Program.RegGetDouble(key, "YRange", 10);
                m_tbYResolution.Value = Program.RegGetDouble(key, "YResolution", 1);
                // TrackBar.Value throws outside Minimum..Maximum, so the stored zoom is clamped
                // first; a stored 9 with a maximum of 6 becomes 6.
                m_tbZoom.Value = Math.Max(m_tbZoom.Minimum, Math.Min(m_tbZoom.Maximum, Program.RegGetInt(key, "Zoom", 1)));
                m_tbResolution.Value = Program.RegGetInt(key, "PointRes", 7);
                Program.RegGetCBText(m_cbMapPalette, key, "Palette", "Rainbow");
                Program.RegGetCBText(m_cbInterpolation, key, "Interpolation", "Bicubic");

                // The earlier flag is saved so that the finally block puts it back rather than
                // forcing it to false.
                bool wasSuppressed = suppressUpdate;
                try
                {
                    suppressUpdate = true;
                    // The selector settings are restored and the channel combo is refilled before
                    // the saved channel text is applied, so that text is matched against the
                    // refreshed list. The default channel differs by laser mode.
                    if (IsLaserCW)
                    {
                        chanSelect.RegistryRestoreState("\\IR\\FocusLaser\\Settings\\CW");
                        UpdateChannelOptions();
                        Program.RegGetCBText(m_cbOptimizeChannels, key, "OptimizeChannelCW", "Amplitude");
                    }
                    else
                    {
                        chanSelect.RegistryRestoreState("\\IR\\FocusLaser\\Settings");
                        UpdateChannelOptions();
                        Program.RegGetCBText(m_cbOptimizeChannels, key, "OptimizeChannel", "FFT Magnitude");
                    }
                }
                finally
                {
                    suppressUpdate = wasSuppressed;
                }
            }
        }

        #region Properties

        /// <summary>
        /// The setter runs on the UI thread through Invoke, which blocks until done, so the getter
        /// sees the new value right after the assignment. A value of 3.14159 shows as "∫: 3.14
        /// μm²".
        /// </summary>
        double BeamShapeIntegralFactor
        {
            get { return m_beamShapeIntegralFactor; }
            set
            {
                Action<double> act = (double val) =>
                {
                    m_beamShapeIntegralFactor = value;
                    m_lblShapeFunctionIntegral.Text = string.Format("∫: {0:0.## μm²}", value);
                    m_lblShapeFunctionIntegral.Visible = true;
                };

                if (InvokeRequired) Invoke(act, value);
                else act(value);
            }
        }

        /// <summary>
        /// Only the OAPXY steering set clamps the value, to OAPXMin..OAPXMax; other sets store it
        /// unchanged. With OAPXMax at 40 µm, assigning 55 stores 40 and shows "x: 40 μm".
        /// </summary>
        double OptimalX
        {
            get { return m_xOptimal; }
            set
            {
                Action<double> act = (double val) =>
                    {
                        // Clamp X if OAP
                        if (ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet)
                        {
                            if (val < OAPXMin) val = OAPXMin;
                            if (val > OAPXMax) val = OAPXMax;
                        }
                        m_xOptimal = val;
                        m_lblXOffset.Text = string.Format("x: {0:0.#} μm", val);
                        m_lblXOffset.Visible = true;
                    };

                if (InvokeRequired) Invoke(act, value);
                else act(value);
            }
        }

        /// <summary>
        /// Mirrors OptimalX for the Y axis, using the OAPYMin..OAPYMax limits under OAPXY.
        /// </summary>
        double OptimalY
        {
            get { return m_yOptimal; }
            set
            {
                Action<double> act = (double val) =>
                    {
                        // Clamp Y if OAP
                        if (ConfigFileIR6455.SteeringSet.OAPXY == CurSteeringSet)
                        {
                            if (val < OAPYMin) val = OAPYMin;
                            if (val > OAPYMax) val = OAPYMax;
                        }
                        m_yOptimal = val;
                        m_lblYOffset.Text = string.Format("y: {0:0.#} μm", val);
                        m_lblYOffset.Visible = true;
                    };

                if (InvokeRequired) Invoke(act, value);
                else act(value);
            }
        }

        /// <summary>
        /// Kept in the hardware config rather than the form, and every assignment serializes the
        /// config file, so the choice outlasts the form.
        /// </summary>
        ConfigFileIR6455.SteeringSet CurSteeringSet
        {
            get
            {
                return ConfigFile<ConfigFileIR6455>.Config.OptimizeSteeringSet;
            }
            set
            {
                ConfigFile<ConfigFileIR6455>.Config.OptimizeSteeringSet = value;
                ConfigFile<ConfigFileIR6455>.Serialize();
            }
        }

        /// <summary>
        /// The text-box value rounded to an integer with Math.Round's default to-even rule, so 6.5
        /// gives 6 and 7.5 gives 8.
        /// </summary>
        int Resolution
        {
            get
            {
                return (int)Math.Round(m_tbResolution.Value);
            }
        }

        /// <summary>
        /// Both accessors marshal to the UI thread when needed; the getter returns whatever Invoke
        /// hands back from the combo's SelectedItem.
        /// </summary>
        object SelectedChannel
        {
            get
            {
                Func<object> fun = () => { return m_cbOptimizeChannels.SelectedItem; };
                if (InvokeRequired) return Invoke(fun);
                else return fun();
            }
            set
            {
                Action<object> act = (obj) => { m_cbOptimizeChannels.SelectedItem = obj; };
                if (InvokeRequired) Invoke(act, value);
                else act(value);
            }
        }

        /// <summary>
        /// The getter polls the event without blocking. Setting true signals it, which wakes a
        /// waiting Scan; setting false resets it and clears asyncEx, ready for a new run.
        /// </summary>
        bool CancelWasPressed
        {
            get { return m_cancelEvent.WaitOne(0); }
            set
            {
                if (value) m_cancelEvent.Set();
                else
                {
                    m_cancelEvent.Reset();
                    asyncEx = null;
                }
            }
        }

        /// <summary>
        /// SNOM acquisition mode is what this form treats as a CW laser.
        /// </summary>
        bool IsLaserCW
        {
            get { return DirectorOfRealtimeManagement.AcqMode.SNOM == m_rtDirector.AcquisitionMode; }
        }

        /// <summary>
        /// True only when the active document is a DocIR whose AXD form has at least one rendered
        /// spectrum. &amp;&amp; short-circuits, so the cast is reached only for a DocIR.
        /// </summary>
        bool IsUseSpectrumPossible
        {
            get
            {
                return Program.TheMainForm.ActiveDocument != null && Program.TheMainForm.ActiveDocument is DocIR &&
                    ((Program.TheMainForm.ActiveDocument as DocIR).ToAXD() as DocumentFileAXDIR).RenderedSpectra.Count > 0; //IR doc with data
            }
        }

        /// <summary>
        /// MOVETIP reports 1.0 without consulting an actuator. The other sets read UmPerUnit from
        /// the X actuator's linear config (M13, M20 or OAPX), and an unknown set throws.
        /// </summary>
        double UmPerUnitX
        {
            get
            {
                object config = null;
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        config = m_rtmActuators.M13.Configuration; break;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        config = m_rtmActuators.M20.Configuration; break;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        return 1.0;
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        config = m_rtmActuators.OAPX.Configuration; break;
                    default: throw new ArgumentException("Steering Set");
                }
                return (config as ILinearAdjustmentActuatorConfig).UmPerUnit;
            }
        }

        /// <summary>
        /// Same as UmPerUnitX but with the Y actuators M14, M30 and OAPY.
        /// </summary>
        double UmPerUnitY
        {
            get
            {
                object config = null;
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        config = m_rtmActuators.M14.Configuration; break;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        config = m_rtmActuators.M30.Configuration; break;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        return 1.0;
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        config = m_rtmActuators.OAPY.Configuration; break;
                    default: throw new ArgumentException("Steering Set");
                }
                return (config as ILinearAdjustmentActuatorConfig).UmPerUnit;
            }
        }

        /// <summary>
        /// M13M14 multiplies µm per microstep by (Resolution − 1) steps and by 2^(Maximum − Value):
        /// 0.5 µm × 6 × 2² = 12 µm for Resolution 7 two steps below the maximum. OAPXY instead
        /// starts from the full voltage span at the minimum zoom and halves with each step above
        /// it: 2 µm/V × 10 V × 2^(1 − 3) = 5 µm.
        /// </summary>
        double RangeXUm
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        return m_rtmActuators.IRGetM13UmPerUStepAtTip() * ((double)Resolution - 1) * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        return M20M30_MaxZoomUm * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        return TipMove_MaxZoomUm * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        return m_rtmActuators.IRGetOAPXMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPXMaxVolts() - m_rtmActuators.IRGetOAPXMinVolts()) * Math.Pow(2, m_tbZoom.Minimum - m_tbZoom.Value);
                    default: throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// The Y counterpart of RangeXUm, using the M14 step size and the OAP Y volts with the same
        /// zoom scaling.
        /// </summary>
        double RangeYUm
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        return m_rtmActuators.IRGetM14UmPerUStepAtTip() * ((double)Resolution - 1) * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        return M20M30_MaxZoomUm * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        return TipMove_MaxZoomUm * Math.Pow(2, m_tbZoom.Maximum - m_tbZoom.Value);
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        return m_rtmActuators.IRGetOAPYMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPYMaxVolts() - m_rtmActuators.IRGetOAPYMinVolts()) * Math.Pow(2, m_tbZoom.Minimum - m_tbZoom.Value);
                    default: throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// The key is built from the polarization value and the power in hecto units. The setter
        /// parses a key back into both; they are passed by ref already holding the current values,
        /// so any value the parse leaves untouched stays as it was.
        /// </summary>
        string PowerAndPolarizer
        {
            get
            {
                return m_rtmNanoIR.IRLaser.LaserCtrl.MakePolarizerKey(m_tbPolarization.Value, m_tbLaserPower.ValueHecto);
            }
            set
            {
                double pol = m_tbPolarization.Value;
                double pow = m_tbLaserPower.ValueHecto;
                m_rtmNanoIR.IRLaser.LaserCtrl.KeyToPolarizerValues(value, ref pol, ref pow);
                m_tbPolarization.Value = pol;
                m_tbLaserPower.ValueHecto = pow;
            }
        }
        /// <summary>
        /// True in CW mode unless the align laser is selected.
        /// </summary>
        bool KeepIRLaserOn
        {
            get { return IsLaserCW && !chkAlignLaserOn.Checked; }
            set { }
        }
        /// <summary>
        /// Reads true only in CW mode with admin mode on and the align button checked. Assigning
        /// true in CW mode first unchecks the IR button and stops the IR laser if it is running;
        /// outside CW mode the assignment does nothing.
        /// </summary>
        bool UseAlignLaser
        {
            get { return IsLaserCW && chkAlignLaserOn.Checked && ConfigFile<ConfigFileHardware>.Config.AdminMode; }
            set
            {
                if (IsLaserCW)
                {
                    if (value)
                    {
                        chkIRLaserOn.Checked = false;
                        if (m_rtDirector.NanoIR.IRLaserOn)
                            m_rtDirector.NanoIR.IRStopLaser(false);
                    }
                    chkAlignLaserOn.Checked = value;
                }
            }
        }
        /// <summary>
        /// The OAP X limits are symmetric about zero, at ± half of µm per volt times the absolute
        /// voltage span. At 2 µm/V with a −5..5 V span they are ±10 µm. Abs makes the order of the
        /// max and min volts irrelevant.
        /// </summary>
        double OAPXMin
        {
            get { return -0.5 * m_rtmActuators.IRGetOAPXMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPXMaxVolts() - m_rtmActuators.IRGetOAPXMinVolts()); }
        }

        double OAPXMax
        {
            get { return 0.5 * m_rtmActuators.IRGetOAPXMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPXMaxVolts() - m_rtmActuators.IRGetOAPXMinVolts()); }
        }

        /// <summary>
        /// The same symmetric limits for OAP Y, built from the Y volts and the Y µm-per-volt value.
        /// </summary>
        double OAPYMin
        {
            get { return -0.5 * m_rtmActuators.IRGetOAPYMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPYMaxVolts() - m_rtmActuators.IRGetOAPYMinVolts()); }
        }

        double OAPYMax
        {
            get { return 0.5 * m_rtmActuators.IRGetOAPYMicronsPerVoltAtTip() * Math.Abs(m_rtmActuators.IRGetOAPYMaxVolts() - m_rtmActuators.IRGetOAPYMinVolts()); }
        }
        /// <summary>
        /// Returns the X actuator of the current steering set. MOVETIP throws
        /// NotSupportedException, and a set outside the listed ones returns null rather than
        /// throwing as UmPerUnitX does.
        /// </summary>
        IActuator XActuator
        {
            get
            {
                switch (CurSteeringSet)
                {
                    case ConfigFileIR6455.SteeringSet.M13M14:
                        return m_rtmActuators.M13;
                    case ConfigFileIR6455.SteeringSet.M20M30:
                        return m_rtmActuators.M20;
                    case ConfigFileIR6455.SteeringSet.MOVETIP:
                        throw new NotSupportedException();
                    case ConfigFileIR6455.SteeringSet.OAPXY:
                        return m_rtmActuators.OAPX;
                    default:
                        return null;
                }
            }
        }
        #endregion
    }
}
