/*
 * Hosts the acquisition control panels in one tool window and shows only those the current
 * acquisition mode needs. The constructor builds the designer controls and adds the broadband FTIR
 * panel on systems that have it. It then hands the director to the panels through ControlPanels,
 * which also drives event wiring and registry save and restore. After LoadRTEvents, the director's
 * FinalizeInit picks the starting mode, and AcquisitionModeChanged switches the visible panels on
 * the UI thread. The probe and meter panels sit in the top row, and the mode panels flow in one
 * row beneath them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoTA;
using Lorvovia.Config;
using Microsoft.Win32;

namespace AnalysisStudio
{
    /// <summary>
    /// Control panel window of the nanoIR, AFM+ and mIRage systems. It hosts the AFM probe and meter panels on top and, below it,
    /// the panels of the current acquisition mode.
    /// </summary>
    public class MainFormControlPanel : Form, IRealtimeComponent, IRegistryPersistence, INanoIRControls, ISNOMControls, IMirageControls, IAFMPlusControls
    {
        /// <summary>
        /// The director handed to every hosted panel; it is null until LoadRTDirector runs.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector;

        /// <summary>
        /// The position read from the registry; the Load handler applies it again when the form
        /// loads.
        /// </summary>
        private Point defaultLocation = new Point(0, 0);

        const int CP_NOCLOSE_BUTTON = 0x200;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel m_flowPanels;
        private ControlPanelAFM m_panelAFMProbe;
        private ControlPanelAFMMeter m_panelAFMMeter;
        private ControlPanelScan m_controlPanelScan;
        private ControlPanelDriftCorrection m_controlPanelDrift;
        private ControlPanelDirectOutput m_controlPanelDirectOut;
        private NanoTA.ControlPanelNanoTARamp m_controlPanelRamp;
        private NanoTA.ControlPanelNanoTAMeter m_controlPanelNanoTAMeter;
        private NanoIR.ControlPanelIR m_controlPanelIR;
        private NanoIR.ControlPanelFocus m_controlPanelFocus;
        private Sweep.ControlPanelSweep m_controlPanelSweep;
        private Force.ControlPanelForceCurves m_controlPanelForce;
        private NuDMA.ControlPanelNuDMA m_controlPanelNuDMA;
        private LCR.ControlPanelLCR m_controlPanelLCR;
        private SNOM.ControlPanelSNOM m_controlPanelSNOM;
        private Mirage.ControlPanelMirage m_controlPanelMirage;
        private ControlPanel m_controlPanelBroadbandFTIR; // a WPF panel: typed by its base so that Mono, which has no WPF, can load this window

        #region Constructor Code

        public MainFormControlPanel(DirectorOfRealtimeManagement rtDirector)
        {
            // Must come first: it creates m_flowPanels, which the FTIR panel joins, and every
            // panel that LoadRTDirector hands the director to.
            InitializeComponent();

            // The broadband FTIR panel is a WPF panel: only systems that have the option build it.
            if (rtDirector.HardwareConfig.HasBroadbandFTIR)
            {
                m_controlPanelBroadbandFTIR = CreateBroadbandFTIRPanel();
                m_flowPanels.Controls.Add(m_controlPanelBroadbandFTIR);
            }

            // Runs after the FTIR panel exists, so ControlPanels includes that panel and it gets
            // the director too.
            LoadRTDirector(rtDirector);

            this.Load += new EventHandler(MainFormControlPanel_Load);
        }

        /// <summary>
        /// NoInlining keeps the WPF panel type out of the constructor's body, so the runtime
        /// resolves it only when this method is called, which happens only on systems with the
        /// option.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ControlPanel CreateBroadbandFTIRPanel()
        {
            var panel = new BroadbandFTIR.ControlPanelBroadbandFTIR();
            SetupPanel(panel, "m_controlPanelBroadbandFTIR", "Broadband nano-FTIR", Color.Teal, new Size(1045, 377), 14);
            return panel;
        }

        /// <summary> All the hosted panels. </summary>
        public IEnumerable<ControlPanel> ControlPanels
        {
            get
            {
                // A fresh list on each call, so callers can filter it without changing the form's
                // state.
                var panels = new List<ControlPanel>
                {
                    m_panelAFMProbe, m_panelAFMMeter, m_controlPanelScan, m_controlPanelDrift, m_controlPanelDirectOut,
                    m_controlPanelRamp, m_controlPanelNanoTAMeter, m_controlPanelIR, m_controlPanelFocus,
                    m_controlPanelSweep, m_controlPanelForce, m_controlPanelNuDMA, m_controlPanelLCR,
                    m_controlPanelSNOM, m_controlPanelMirage
                };
                if (m_controlPanelBroadbandFTIR != null)
                    panels.Add(m_controlPanelBroadbandFTIR);
                // without an IR laser (AFM+) the director starts no nanoIR manager for the IR panels to load
                if (!m_rtDirector.HardwareConfig.HasIRLaser)
                    panels.RemoveAll(p => p == m_controlPanelIR || p == m_controlPanelFocus || p == m_controlPanelMirage);
                return panels;
            }
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            // Stored before the loop because ControlPanels reads the director's hardware
            // configuration to decide which panels exist.
            m_rtDirector = rtDirector;

            // Only panels that implement IRealtimeComponent take part. Without an IR laser, the
            // IR, focus and mIRage panels are skipped here and in the event and registry loops.
            foreach (IRealtimeComponent panel in ControlPanels.OfType<IRealtimeComponent>())
            {
                panel.LoadRTDirector(m_rtDirector);
            }
        }

        public void LoadRTEvents()
        {
            m_rtDirector.FinalizeInit += new FinalizeInitHandler(m_rtDirector_FinalizeInit);
            m_rtDirector.AcquisitionModeChanged += new Action<DirectorOfRealtimeManagement.AcqMode>(m_rtDirector_AcquisitionModeChanged);

            foreach (IRealtimeComponent panel in ControlPanels.OfType<IRealtimeComponent>())
            {
                panel.LoadRTEvents();
            }
        }

        public void UnloadRTEvents()
        {
            // These run while the panel handlers are still attached; the controller settings are
            // updated only when the nanoTA controller reports a connection.
            m_controlPanelNanoTAMeter.UpdateOutput();
            if (m_rtDirector.NanoTA.ControllerConnected())
                m_controlPanelRamp.NanoTAControls.UpdateControllerSettings();

            // A new delegate over the same method and target compares equal, so this removes the
            // handler that LoadRTEvents added.
            m_rtDirector.FinalizeInit -= new FinalizeInitHandler(m_rtDirector_FinalizeInit);
            m_rtDirector.AcquisitionModeChanged -= new Action<DirectorOfRealtimeManagement.AcqMode>(m_rtDirector_AcquisitionModeChanged);

            foreach (IRealtimeComponent panel in ControlPanels.OfType<IRealtimeComponent>())
            {
                panel.UnloadRTEvents();
            }
        }

        public void RegistrySaveState()
        {
            // save state of sub-components
            foreach (IRegistryPersistence panel in ControlPanels.OfType<IRegistryPersistence>())
            {
                panel.RegistrySaveState();
            }

            // save the state of the form itself
            using (RegistryKey controlKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" + "ControlPanel"))
            {
                // A minimized form reports a placeholder location, so the last normal position and
                // size are kept instead.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    Program.RegSet(controlKey, "X", this.Location.X);
                    Program.RegSet(controlKey, "Y", this.Location.Y);
                    Program.RegSet(controlKey, "Width", this.Width);
                    Program.RegSet(controlKey, "Height", this.Height);
                }
            }
        }

        public void RegistryRestoreState()
        {
            foreach (IRegistryPersistence panel in ControlPanels.OfType<IRegistryPersistence>())
            {
                panel.RegistryRestoreState();
            }

            using (RegistryKey controlKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\" + "ControlPanel"))
            {
                // Any registry or conversion failure leaves the default location in place.
                try
                {
                    // Negative values clamp to 0, so X = -8 becomes 0. A point beyond the virtual
                    // screen's width or height, such as X = 5000 on a 3840-wide desktop, is
                    // ignored and the window keeps its default location.
                    int x = Math.Max(0, Program.RegGetInt(controlKey, "X", 0));
                    int y = Math.Max(0, Program.RegGetInt(controlKey, "Y", 0));
                    if (x < SystemInformation.VirtualScreen.Width && y < SystemInformation.VirtualScreen.Height)
                    {
                        defaultLocation = new Point(x, y);
                        Location = defaultLocation;
                    }
                }
                catch
                {
                    // all error ignored
                }
            }
        }

        #endregion

        #region Panels

        public ControlPanelAFM AFMControls { get { return m_panelAFMProbe; } }
        public ControlPanelScan AFMScanControls { get { return m_controlPanelScan; } }
        public ControlPanelDriftCorrection AFMDriftControls { get { return m_controlPanelDrift; } }
        public ControlPanelDirectOutput DirectOutControls { get { return m_controlPanelDirectOut; } }
        public NanoTA.ControlPanelNanoTARamp TAControls { get { return m_controlPanelRamp; } }
        public NanoTA.ControlPanelNanoTAMeter TAMeter { get { return m_controlPanelNanoTAMeter; } }
        public NanoIR.ControlPanelIR IRControls { get { return m_controlPanelIR; } }
        public NanoIR.ControlPanelFocus IRFocusControls { get { return m_controlPanelFocus; } }
        public Sweep.ControlPanelSweep SweepControls { get { return m_controlPanelSweep; } }
        public Force.ControlPanelForceCurves ForceControls { get { return m_controlPanelForce; } }
        public NuDMA.ControlPanelNuDMA NuDMAControls { get { return m_controlPanelNuDMA; } }
        public LCR.ControlPanelLCR LCRControls { get { return m_controlPanelLCR; } }
        public SNOM.ControlPanelSNOM SNOMControls { get { return m_controlPanelSNOM; } }
        public Mirage.ControlPanelMirage MirageControls { get { return m_controlPanelMirage; } }

        /// <summary> The panels shown in each acquisition mode, below the AFM probe panel. </summary>
        private IEnumerable<ControlPanel> ModePanels(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // The broadband FTIR entry is null on systems without that option, and ShowModePanels
            // drops nulls. A mode not listed here yields no panels, which hides every mode panel.
            switch (mode)
            {
                case DirectorOfRealtimeManagement.AcqMode.AFM:
                    return new ControlPanel[] { m_controlPanelScan };
                case DirectorOfRealtimeManagement.AcqMode.NanoTA:
                    return new ControlPanel[] { m_controlPanelRamp, m_controlPanelNanoTAMeter };
                case DirectorOfRealtimeManagement.AcqMode.NanoIR:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelIR, m_controlPanelFocus };
                case DirectorOfRealtimeManagement.AcqMode.Sweep:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelSweep };
                case DirectorOfRealtimeManagement.AcqMode.ForceCurves:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelForce };
                case DirectorOfRealtimeManagement.AcqMode.NuDMA:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelNuDMA };
                case DirectorOfRealtimeManagement.AcqMode.LCR:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelLCR };
                case DirectorOfRealtimeManagement.AcqMode.SNOM:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelSNOM };
                case DirectorOfRealtimeManagement.AcqMode.Mirage:
                    return new ControlPanel[] { m_controlPanelMirage, m_controlPanelFocus };
                case DirectorOfRealtimeManagement.AcqMode.BroadbandFTIR:
                    return new ControlPanel[] { m_controlPanelScan, m_controlPanelBroadbandFTIR };
            }
            return new ControlPanel[0];
        }

        /// <summary> Shows the panels of the given acquisition mode and hides the others. </summary>
        private void ShowModePanels(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // Built once, so the Contains checks below don't rerun the switch.
            var shown = ModePanels(mode).Where(p => p != null).ToList();

            // Layout is suspended so the flow panel re-flows only once, after all the visibility
            // changes.
            this.SuspendLayout();
            // Only mIRage systems hide the probe and meter row.
            m_panelAFMProbe.Visible = m_panelAFMMeter.Visible = (SystemConfig.Mirage != m_rtDirector.HardwareConfig.System);
            // Mono sizes no column by a control that spans into the last one: without the probe and meter, the panels keep to column 0
            tableLayoutPanel1.SetColumnSpan(m_flowPanels, m_panelAFMProbe.Visible ? 2 : 1);
            foreach (ControlPanel panel in ControlPanels.Where(p => p != m_panelAFMProbe && p != m_panelAFMMeter))
            {
                // beside the scan panel, the drift and direct-output (CAFM) panels show as it sets them (ControlPanelScan.UpdateAFMModeGUISettings)
                if ((panel == m_controlPanelDrift || panel == m_controlPanelDirectOut) && shown.Contains(m_controlPanelScan)) continue;
                // For example, in Sweep mode the scan and sweep panels show, drift and direct
                // output keep their current state, and all others hide. In NanoTA mode the scan
                // panel is not shown, so drift and direct output hide too.
                panel.Visible = shown.Contains(panel);
            }
            this.ResumeLayout(true);
        }

        #endregion

        #region Form Handlers and layout

        /// <summary>
        /// Hides Form.Hide rather than overriding it, so only calls made through a
        /// MainFormControlPanel reference also hide the nanoTA temperature window.
        /// </summary>
        public new void Hide()
        {
            base.Hide();

            // hide temperature window too
            m_controlPanelRamp.NanoTAControls.Hide();
        }

        private void MainFormControlPanel_Load(object sender, EventArgs e)
        {
            // Applies the position that RegistryRestoreState accepted, or (0, 0) when none was
            // valid.
            Location = defaultLocation;
        }

        #endregion

        #region Realtime Events

        private void m_rtDirector_FinalizeInit()
        {
            // A mIRage system acquires in mIRage mode only.
            if (SystemConfig.Mirage == m_rtDirector.HardwareConfig.System)
            {
                m_rtDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.Mirage);
            }
            else if (DirectorOfRealtimeManagement.AcqMode.Mirage == m_rtDirector.AcquisitionMode) // saved by a mIRage system before
            {
                m_rtDirector.SetAcqMode(DirectorOfRealtimeManagement.AcqMode.AFM);
            }
            // Shows the panels of whichever mode is in effect after the corrections above.
            ShowModePanels(m_rtDirector.AcquisitionMode);
        }

        private void m_rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // Director events may arrive on another thread; Invoke re-runs this handler on the UI
            // thread and blocks the caller until it returns.
            if (InvokeRequired)
            {
                Invoke(new Action<DirectorOfRealtimeManagement.AcqMode>(m_rtDirector_AcquisitionModeChanged), mode);
                return;
            }

            ShowModePanels(mode);

            // Entering nanoTA mode refreshes the temperature controls' channels and controller
            // settings.
            if (DirectorOfRealtimeManagement.AcqMode.NanoTA == mode)
            {
                m_controlPanelRamp.NanoTAControls.RTChannelUpdate();
                m_controlPanelRamp.NanoTAControls.UpdateControllerSettings();
            }
        }

        #endregion

        #region Controls which hide "X"
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams rtn = base.CreateParams;
                // Adds the no-close class style to the window class, which disables the close
                // button.
                rtn.ClassStyle = rtn.ClassStyle | CP_NOCLOSE_BUTTON;
                return rtn;
            }
        }
        #endregion

        #region Dispose Code

        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; base.Dispose disposes the hosted
            // panels as child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Shared setup for the mode panels: each one starts hidden, and ShowModePanels decides
        /// visibility later.
        /// </summary>
        private static void SetupPanel(ControlPanel panel, string name, string title, Color titleColor, Size size, int tabIndex)
        {
            panel.AutoScroll = true;
            panel.BackColor = System.Drawing.SystemColors.Control;
            panel.Margin = new System.Windows.Forms.Padding(0, 0, 2, 2);
            panel.Name = name;
            panel.Size = size;
            panel.TabIndex = tabIndex;
            panel.Title = title;
            panel.TitleColor = titleColor;
            panel.TitleTextColor = System.Drawing.Color.White;
            panel.Visible = false;
        }

        /// <summary>
        /// The order in which panels are added to m_flowPanels fixes their left-to-right order when
        /// shown, such as mIRage before focus and scan before IR. WrapContents is false, so the
        /// shown panels stay on one row. The FTIR panel, added in the constructor, comes last.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_flowPanels = new System.Windows.Forms.FlowLayoutPanel();
            this.m_panelAFMProbe = new AnalysisStudio.AFM.ControlPanelAFM();
            this.m_panelAFMMeter = new AnalysisStudio.AFM.ControlPanelAFMMeter();
            this.m_controlPanelScan = new AnalysisStudio.AFM.ControlPanelScan();
            this.m_controlPanelDrift = new AnalysisStudio.AFM.ControlPanelDriftCorrection();
            this.m_controlPanelDirectOut = new AnalysisStudio.AFM.ControlPanelDirectOutput();
            this.m_controlPanelRamp = new AnalysisStudio.NanoTA.ControlPanelNanoTARamp();
            this.m_controlPanelNanoTAMeter = new AnalysisStudio.NanoTA.ControlPanelNanoTAMeter();
            this.m_controlPanelIR = new AnalysisStudio.NanoIR.ControlPanelIR();
            this.m_controlPanelFocus = new AnalysisStudio.NanoIR.ControlPanelFocus();
            this.m_controlPanelSweep = new AnalysisStudio.Sweep.ControlPanelSweep();
            this.m_controlPanelForce = new AnalysisStudio.Force.ControlPanelForceCurves();
            this.m_controlPanelNuDMA = new AnalysisStudio.NuDMA.ControlPanelNuDMA();
            this.m_controlPanelLCR = new AnalysisStudio.LCR.ControlPanelLCR();
            this.m_controlPanelSNOM = new AnalysisStudio.SNOM.ControlPanelSNOM();
            this.m_controlPanelMirage = new AnalysisStudio.Mirage.ControlPanelMirage();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_flowPanels.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelAFMProbe
            // 
            this.m_panelAFMProbe.Location = new System.Drawing.Point(1, 1);
            this.m_panelAFMProbe.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.m_panelAFMProbe.Name = "m_panelAFMProbe";
            this.m_panelAFMProbe.Size = new System.Drawing.Size(1100, 132);
            this.m_panelAFMProbe.TabIndex = 0;
            this.m_panelAFMProbe.Title = "AFM Probe";
            this.m_panelAFMProbe.TitleColor = System.Drawing.Color.FromArgb(0, 132, 194);
            this.m_panelAFMProbe.TitleTextColor = System.Drawing.Color.White;
            // 
            // m_panelAFMMeter
            // 
            this.m_panelAFMMeter.Margin = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.m_panelAFMMeter.Name = "m_panelAFMMeter";
            this.m_panelAFMMeter.TabIndex = 15;
            // 
            // mode panels
            // 
            SetupPanel(this.m_controlPanelScan, "m_controlPanelScan", "AFM Scan", System.Drawing.Color.FromArgb(0, 132, 194), new System.Drawing.Size(400, 320), 1);
            SetupPanel(this.m_controlPanelDrift, "m_controlPanelDrift", "Drift Correction", System.Drawing.Color.SteelBlue, new System.Drawing.Size(250, 205), 2);
            SetupPanel(this.m_controlPanelDirectOut, "m_controlPanelDirectOut", "Direct Output", System.Drawing.Color.SteelBlue, new System.Drawing.Size(250, 205), 3);
            SetupPanel(this.m_controlPanelRamp, "m_controlPanelRamp", "nanoTA", System.Drawing.Color.Gold, new System.Drawing.Size(947, 205), 4);
            this.m_controlPanelRamp.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            SetupPanel(this.m_controlPanelNanoTAMeter, "m_controlPanelNanoTAMeter", "Meter", System.Drawing.Color.LightSteelBlue, new System.Drawing.Size(248, 205), 5);
            SetupPanel(this.m_controlPanelIR, "m_controlPanelIR", "nanoIR", System.Drawing.Color.Firebrick, new System.Drawing.Size(730, 372), 6); // the meter's two graphs with their y captions whole
            SetupPanel(this.m_controlPanelFocus, "m_controlPanelFocus", "IR Focus", System.Drawing.Color.IndianRed, new System.Drawing.Size(250, 205), 7);
            SetupPanel(this.m_controlPanelSweep, "m_controlPanelSweep", "Sweep", System.Drawing.Color.DarkOrange, new System.Drawing.Size(760, 320), 8);
            SetupPanel(this.m_controlPanelForce, "m_controlPanelForce", "Force Curves", System.Drawing.Color.DarkOrange, new System.Drawing.Size(760, 320), 9);
            SetupPanel(this.m_controlPanelNuDMA, "m_controlPanelNuDMA", "nuDMA", System.Drawing.Color.DarkGoldenrod, new System.Drawing.Size(1000, 390), 10); // the scope over the meter, their graphs' captions whole
            SetupPanel(this.m_controlPanelLCR, "m_controlPanelLCR", "LCR", System.Drawing.Color.DarkOliveGreen, new System.Drawing.Size(760, 320), 11);
            SetupPanel(this.m_controlPanelSNOM, "m_controlPanelSNOM", "s-SNOM", System.Drawing.Color.DarkMagenta, new System.Drawing.Size(1100, 320), 12);
            SetupPanel(this.m_controlPanelMirage, "m_controlPanelMirage", "mIRage", System.Drawing.Color.Firebrick, new System.Drawing.Size(760, 320), 13);
            // 
            // m_flowPanels
            // 
            this.m_flowPanels.AutoSize = true;
            this.m_flowPanels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_flowPanels.Controls.Add(this.m_controlPanelMirage);
            this.m_flowPanels.Controls.Add(this.m_controlPanelScan);
            this.m_flowPanels.Controls.Add(this.m_controlPanelIR);
            this.m_flowPanels.Controls.Add(this.m_controlPanelFocus);
            this.m_flowPanels.Controls.Add(this.m_controlPanelRamp);
            this.m_flowPanels.Controls.Add(this.m_controlPanelNanoTAMeter);
            this.m_flowPanels.Controls.Add(this.m_controlPanelSweep);
            this.m_flowPanels.Controls.Add(this.m_controlPanelForce);
            this.m_flowPanels.Controls.Add(this.m_controlPanelNuDMA);
            this.m_flowPanels.Controls.Add(this.m_controlPanelLCR);
            this.m_flowPanels.Controls.Add(this.m_controlPanelSNOM);
            this.m_flowPanels.Controls.Add(this.m_controlPanelDrift);
            this.m_flowPanels.Controls.Add(this.m_controlPanelDirectOut);
            this.m_flowPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowPanels.Location = new System.Drawing.Point(0, 134);
            this.m_flowPanels.Margin = new System.Windows.Forms.Padding(0);
            this.m_flowPanels.Name = "m_flowPanels";
            this.m_flowPanels.Size = new System.Drawing.Size(1192, 322);
            this.m_flowPanels.TabIndex = 1;
            this.m_flowPanels.WrapContents = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_panelAFMProbe, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_panelAFMMeter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_flowPanels, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.m_flowPanels, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1192, 456);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // MainFormControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1192, 456);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MainFormControlPanel";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Control Panel";
            this.m_flowPanels.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
