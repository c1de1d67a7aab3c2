// Layout written for the pieces of UtilityCalibrateIRMirrors, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.NanoIR
{
    partial class UtilityCalibrateIRMirrors
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_btnCalibrate = new System.Windows.Forms.Button();
            this.m_gbIRParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_gbMapView = new System.Windows.Forms.GroupBox();
            this.m_map = new Lorvovia.Plot2D.PlotImageMap2D();
            this.m_colorBar = new Lorvovia.Plot2D.PlotColorBar2D();
            this.m_cbMapPalette = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.m_tbZoom = new System.Windows.Forms.TrackBar();
            this.m_lblScanRange = new System.Windows.Forms.Label();
            this.m_lblZoomedIn = new System.Windows.Forms.Label();
            this.m_lblZoomedOut = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_btnPan = new System.Windows.Forms.ToolStripButton();
            this.m_btnResetPan = new System.Windows.Forms.ToolStripButton();
            this.m_btnSelectOptimizationPoint = new System.Windows.Forms.ToolStripButton();
            this.m_lblYOffset = new System.Windows.Forms.Label();
            this.m_lblXOffset = new System.Windows.Forms.Label();
            this.m_btnUpdate = new System.Windows.Forms.Button();
            this.m_lbCalibrationPoints = new System.Windows.Forms.ListBox();
            this.m_btnBuildDefaultTable = new System.Windows.Forms.Button();
            this.m_btnAutoScan = new System.Windows.Forms.Button();
            this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnCleanConsole = new System.Windows.Forms.Button();
            this.m_tbAutoScanConsole = new System.Windows.Forms.TextBox();
            this.m_btnSaveConsole = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_dtbResolution = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.labelPolarization = new System.Windows.Forms.Label();
            this.m_tbPolarization = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbtnTip = new System.Windows.Forms.RadioButton();
            this.m_rbtnMeter = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbOversample = new System.Windows.Forms.ComboBox();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_progressBar = new Lorvovia.Controls.TextProgressBar();
            this.m_paramPolarizerUnits = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbPolarizerUnitsDeg = new System.Windows.Forms.RadioButton();
            this.m_rbPolarizerUnitsUsteps = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.toolStripButtonExportCSV = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbInterpolation = new System.Windows.Forms.ComboBox();
            this.tbTargetAmp = new Lorvovia.Metric.DataTextBox();
            this.tbMaxLaserPower = new Lorvovia.Metric.DataTextBox();
            this.tbMinLaserPower = new Lorvovia.Metric.DataTextBox();
            this.tbMaxAmp = new Lorvovia.Metric.DataTextBox();
            this.tbMaxScans = new Lorvovia.Metric.DataTextBox();
            this.tbMinScans = new Lorvovia.Metric.DataTextBox();
            this.tbDiamOptimumRatio = new Lorvovia.Metric.DataTextBox();
            this.tbM20M30MaxDelta = new Lorvovia.Metric.DataTextBox();
            this.tbM20M30MaxSigma = new Lorvovia.Metric.DataTextBox();
            this.tbDampingFactor = new Lorvovia.Metric.DataTextBox();
            this.tbM13M14MaxDelta = new Lorvovia.Metric.DataTextBox();
            this.tbM13M14MaxSigma = new Lorvovia.Metric.DataTextBox();
            this.gbOAPFocus = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDn = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblTableSource = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.chkUseBeamsplitter = new System.Windows.Forms.CheckBox();
            this.gbSignal = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.label27 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.gbLaser = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.gbIterations = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.labelM13M14MaxDelta = new System.Windows.Forms.Label();
            this.labelM13M14MaxSigma = new System.Windows.Forms.Label();
            this.labelM20M30MaxDelta = new System.Windows.Forms.Label();
            this.labelM20M30MaxSigma = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labelDampingFactor = new System.Windows.Forms.Label();
            this.tbAmpThreshold = new Lorvovia.Metric.DataTextBox();
            this.cbBeamDiameterConvention = new System.Windows.Forms.ComboBox();
            this.labelTipAndMeter = new System.Windows.Forms.Label();
            this.labelUseBeamsplitter = new System.Windows.Forms.Label();
            this.chkTipAndMeter = new System.Windows.Forms.CheckBox();
            this.buttonForceReset = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbPolarizationDiscrete = new System.Windows.Forms.ComboBox();
            this.buttonPulseTune = new System.Windows.Forms.ToolStripButton();
            this.btnAutoRetunePulseRate = new System.Windows.Forms.Button();
            this.chkIRLaserOn = new System.Windows.Forms.ToolStripButton();
            this.chkAlignLaserOn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonEditChannels = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonBeamProfile = new System.Windows.Forms.ToolStripButton();
            this.cbChannels = new System.Windows.Forms.ComboBox();
            this.labelPalette = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.labelInterpolation = new System.Windows.Forms.Label();
            this.rbtnM20M30 = new System.Windows.Forms.RadioButton();
            this.rbtnMREF = new System.Windows.Forms.RadioButton();
            this.tableLayoutAutoScan = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutConsole = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbIRParams.SuspendLayout();
            this.controlTAGroupBox1.SuspendLayout();
            this.m_gbMapView.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.controlTAGroupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.paramPolarization.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.m_paramPolarizerUnits.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.gbOAPFocus.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.gbSignal.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.gbLaser.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.gbIterations.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutAutoScan.SuspendLayout();
            this.tableLayoutConsole.SuspendLayout();
            this.SuspendLayout();
            // 
            // components
            // 
            // 
            // m_btnCalibrate
            // 
            this.m_btnCalibrate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnCalibrate.Size = new System.Drawing.Size(70, 25);
            this.m_btnCalibrate.Name = "m_btnCalibrate";
            this.m_btnCalibrate.Text = "Calibrate";
            this.m_btnCalibrate.Click += this.m_btnCalibrate_Click;
            // 
            // m_gbIRParams
            // 
            this.m_gbIRParams.Controls.Add(this.tableLayoutPanel11);
            this.m_gbIRParams.AutoSize = true;
            this.m_gbIRParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbIRParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbIRParams.Name = "m_gbIRParams";
            this.m_gbIRParams.Size = new System.Drawing.Size(300, 150);
            this.m_gbIRParams.Text = "IR Parameters";
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutAutoScan);
            this.controlTAGroupBox1.AutoSize = true;
            this.controlTAGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Size = new System.Drawing.Size(300, 150);
            this.controlTAGroupBox1.Text = "Auto Scan";
            // 
            // m_gbMapView
            // 
            this.m_gbMapView.Controls.Add(this.m_map);
            this.m_gbMapView.Controls.Add(this.m_colorBar);
            this.m_gbMapView.Controls.Add(this.tableLayoutPanel2);
            this.m_gbMapView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMapView.Name = "m_gbMapView";
            this.m_gbMapView.Text = "Map View";
            this.m_gbMapView.Size = new System.Drawing.Size(300, 150);
            // 
            // m_map
            // 
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.Size = new System.Drawing.Size(400, 400);
            this.m_map.Name = "m_map";
            this.m_map.CursorType = Lorvovia.Plot.PlotCursorType.CrossHair;
            this.m_map.InputEnabled = true;
            this.m_map.PannedTo += this.m_map_PannedTo;
            // 
            // m_colorBar
            // 
            this.m_colorBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_colorBar.Size = new System.Drawing.Size(60, 150);
            this.m_colorBar.Name = "m_colorBar";
            this.m_colorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            // 
            // m_cbMapPalette
            // 
            this.m_cbMapPalette.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_cbMapPalette.Size = new System.Drawing.Size(120, 21);
            this.m_cbMapPalette.Name = "m_cbMapPalette";
            this.m_cbMapPalette.SelectedIndexChanged += this.m_cbMapPalette_SelectedIndexChanged;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel17);
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Zoom";
            this.groupBox1.Size = new System.Drawing.Size(300, 150);
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.Text = "Range";
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbZoom
            // 
            this.m_tbZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbZoom.Size = new System.Drawing.Size(160, 30);
            this.m_tbZoom.Name = "m_tbZoom";
            this.m_tbZoom.Scroll += this.m_tbZoom_Scroll;
            // 
            // m_lblScanRange
            // 
            this.m_lblScanRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblScanRange.AutoSize = true;
            this.m_lblScanRange.Name = "m_lblScanRange";
            this.m_lblScanRange.Text = "Scan Range";
            this.m_lblScanRange.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblZoomedIn
            // 
            this.m_lblZoomedIn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblZoomedIn.AutoSize = true;
            this.m_lblZoomedIn.Name = "m_lblZoomedIn";
            this.m_lblZoomedIn.Text = "Zoomed In";
            this.m_lblZoomedIn.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblZoomedOut
            // 
            this.m_lblZoomedOut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblZoomedOut.AutoSize = true;
            this.m_lblZoomedOut.Name = "m_lblZoomedOut";
            this.m_lblZoomedOut.Text = "Zoomed Out";
            this.m_lblZoomedOut.Size = new System.Drawing.Size(110, 23);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            this.label14.Text = "Offset";
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnPan,
            this.m_btnResetPan,
            this.m_btnSelectOptimizationPoint,
            this.toolStripButtonExportCSV,
            this.buttonForceReset,
            this.buttonPulseTune,
            this.chkIRLaserOn,
            this.chkAlignLaserOn,
            this.toolStripSeparator2,
            this.buttonEditChannels,
            this.toolStripSeparator3,
            this.buttonBeamProfile,
            this.toolStripSeparator1});
            // 
            // m_btnPan
            // 
            this.m_btnPan.Name = "m_btnPan";
            this.m_btnPan.Text = "Pan";
            this.m_btnPan.Click += this.m_btnPan_Click;
            // 
            // m_btnResetPan
            // 
            this.m_btnResetPan.Name = "m_btnResetPan";
            this.m_btnResetPan.Text = "Reset Pan";
            this.m_btnResetPan.Click += this.m_btnResetPan_Click;
            // 
            // m_btnSelectOptimizationPoint
            // 
            this.m_btnSelectOptimizationPoint.Name = "m_btnSelectOptimizationPoint";
            this.m_btnSelectOptimizationPoint.Text = "Select Point";
            this.m_btnSelectOptimizationPoint.Click += this.m_btnSelectOptimizationPoint_Click;
            // 
            // m_lblYOffset
            // 
            this.m_lblYOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblYOffset.AutoSize = true;
            this.m_lblYOffset.Name = "m_lblYOffset";
            this.m_lblYOffset.Text = "YOffset";
            this.m_lblYOffset.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblXOffset
            // 
            this.m_lblXOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblXOffset.AutoSize = true;
            this.m_lblXOffset.Name = "m_lblXOffset";
            this.m_lblXOffset.Text = "XOffset";
            this.m_lblXOffset.Size = new System.Drawing.Size(110, 23);
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_btnUpdate.Size = new System.Drawing.Size(120, 25);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Click += this.m_btnUpdate_Click;
            // 
            // m_lbCalibrationPoints
            // 
            this.m_lbCalibrationPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbCalibrationPoints.Size = new System.Drawing.Size(200, 80);
            this.m_lbCalibrationPoints.Name = "m_lbCalibrationPoints";
            this.m_lbCalibrationPoints.SelectedIndexChanged += this.m_lbCalibrationPoints_SelectedIndexChanged;
            this.m_lbCalibrationPoints.DisplayMember = "DisplayText";
            // 
            // m_btnBuildDefaultTable
            // 
            this.m_btnBuildDefaultTable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_btnBuildDefaultTable.Size = new System.Drawing.Size(140, 25);
            this.m_btnBuildDefaultTable.Name = "m_btnBuildDefaultTable";
            this.m_btnBuildDefaultTable.Text = "Build Default Table";
            this.m_btnBuildDefaultTable.Click += this.m_btnBuildDefaultTable_Click;
            // 
            // m_btnAutoScan
            // 
            this.m_btnAutoScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAutoScan.Size = new System.Drawing.Size(70, 25);
            this.m_btnAutoScan.Name = "m_btnAutoScan";
            this.m_btnAutoScan.Text = "Auto Scan";
            this.m_btnAutoScan.Click += this.m_btnAutoScan_Click;
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox2.Controls.Add(this.tableLayoutConsole);
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Size = new System.Drawing.Size(300, 150);
            this.controlTAGroupBox2.Text = "Console";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel9, 1, 0);
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // m_btnCleanConsole
            // 
            this.m_btnCleanConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnCleanConsole.Size = new System.Drawing.Size(90, 25);
            this.m_btnCleanConsole.Name = "m_btnCleanConsole";
            this.m_btnCleanConsole.Click += this.m_btnCleanConsole_Click;
            this.m_btnCleanConsole.Text = "Clear";
            // 
            // m_tbAutoScanConsole
            // 
            this.m_tbAutoScanConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbAutoScanConsole.Size = new System.Drawing.Size(200, 100);
            this.m_tbAutoScanConsole.Name = "m_tbAutoScanConsole";
            this.m_tbAutoScanConsole.Multiline = true;
            this.m_tbAutoScanConsole.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // m_btnSaveConsole
            // 
            this.m_btnSaveConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnSaveConsole.Size = new System.Drawing.Size(90, 25);
            this.m_btnSaveConsole.Name = "m_btnSaveConsole";
            this.m_btnSaveConsole.Click += this.m_btnSaveConsole_Click;
            this.m_btnSaveConsole.Text = "Save...";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel3.Controls.Add(this.labelTipAndMeter, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.chkTipAndMeter, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelUseBeamsplitter, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkUseBeamsplitter, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label19, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblTableSource, 1, 2);
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel6.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_dtbResolution, 1, 0);
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // m_dtbResolution
            // 
            this.m_dtbResolution.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_dtbResolution.Size = new System.Drawing.Size(84, 20);
            this.m_dtbResolution.Name = "m_dtbResolution";
            this.m_dtbResolution.DataValue = new Lorvovia.Metric.DataValue("10");
            this.m_dtbResolution.RangeMin = 2D;
            this.m_dtbResolution.ValueUpdated += this.m_dtbResolution_ValueUpdated;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Resolution";
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // paramPolarization
            // 
            this.paramPolarization.ColumnCount = 2;
            this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramPolarization.Controls.Add(this.labelPolarization, 0, 0);
            this.paramPolarization.Controls.Add(this.m_tbPolarization, 1, 0);
            this.paramPolarization.Controls.Add(this.m_cbPolarizationDiscrete, 1, 1);
            this.paramPolarization.RowCount = 2;
            this.paramPolarization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.paramPolarization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.paramPolarization.AutoSize = true;
            this.paramPolarization.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPolarization.Margin = new System.Windows.Forms.Padding(0);
            this.paramPolarization.Name = "paramPolarization";
            this.paramPolarization.Size = new System.Drawing.Size(300, 150);
            // 
            // labelPolarization
            // 
            this.labelPolarization.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPolarization.AutoSize = true;
            this.labelPolarization.Name = "labelPolarization";
            this.labelPolarization.Text = "Polarization";
            this.labelPolarization.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPolarization.Size = new System.Drawing.Size(84, 20);
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.ValueUpdated += this.m_tbPolarization_ValueUpdated;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel4.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbLaserPower, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_cbLaserPowerDiscrete, 1, 1);
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 150);
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.Text = "Power";
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbLaserPower.Size = new System.Drawing.Size(84, 20);
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            this.m_tbLaserPower.ValueUpdated += this.m_tbLaserPower_ValueUpdated;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel7.Controls.Add(this.m_rbtnTip, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cbChannels, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_rbtnMeter, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.labelChannel, 0, 2);
            this.tableLayoutPanel7.SetColumnSpan(this.labelChannel, 2);
            this.tableLayoutPanel7.Controls.Add(this.rbtnM20M30, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.rbtnMREF, 1, 3);
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbtnTip
            // 
            this.m_rbtnTip.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbtnTip.AutoSize = true;
            this.m_rbtnTip.CheckedChanged += this.rbtnStrategy_CheckedChanged;
            this.m_rbtnTip.Name = "m_rbtnTip";
            this.m_rbtnTip.Size = new System.Drawing.Size(110, 23);
            this.m_rbtnTip.Text = "Tip";
            // 
            // m_rbtnMeter
            // 
            this.m_rbtnMeter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbtnMeter.AutoSize = true;
            this.m_rbtnMeter.CheckedChanged += this.rbtnStrategy_CheckedChanged;
            this.m_rbtnMeter.Name = "m_rbtnMeter";
            this.m_rbtnMeter.Size = new System.Drawing.Size(110, 23);
            this.m_rbtnMeter.Text = "Meter";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel8.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_cbOversample, 1, 0);
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Co-averages";
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_cbOversample.Size = new System.Drawing.Size(84, 21);
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnCancel.Size = new System.Drawing.Size(70, 25);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_progressBar.Size = new System.Drawing.Size(200, 23);
            this.m_progressBar.Name = "m_progressBar";
            // 
            // m_paramPolarizerUnits
            // 
            this.m_paramPolarizerUnits.ColumnCount = 2;
            this.m_paramPolarizerUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.m_paramPolarizerUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.m_paramPolarizerUnits.Controls.Add(this.m_rbPolarizerUnitsDeg, 0, 0);
            this.m_paramPolarizerUnits.Controls.Add(this.m_rbPolarizerUnitsUsteps, 1, 0);
            this.m_paramPolarizerUnits.RowCount = 1;
            this.m_paramPolarizerUnits.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_paramPolarizerUnits.AutoSize = true;
            this.m_paramPolarizerUnits.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPolarizerUnits.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramPolarizerUnits.Name = "m_paramPolarizerUnits";
            this.m_paramPolarizerUnits.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbPolarizerUnitsDeg
            // 
            this.m_rbPolarizerUnitsDeg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbPolarizerUnitsDeg.AutoSize = true;
            this.m_rbPolarizerUnitsDeg.Name = "m_rbPolarizerUnitsDeg";
            this.m_rbPolarizerUnitsDeg.Size = new System.Drawing.Size(110, 23);
            this.m_rbPolarizerUnitsDeg.CheckedChanged += this.m_rbPolarizerUnitsDeg_CheckedChanged;
            this.m_rbPolarizerUnitsDeg.Text = "Degrees";
            // 
            // m_rbPolarizerUnitsUsteps
            // 
            this.m_rbPolarizerUnitsUsteps.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbPolarizerUnitsUsteps.AutoSize = true;
            this.m_rbPolarizerUnitsUsteps.Name = "m_rbPolarizerUnitsUsteps";
            this.m_rbPolarizerUnitsUsteps.Size = new System.Drawing.Size(110, 23);
            this.m_rbPolarizerUnitsUsteps.Text = "Microsteps";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.Controls.Add(this.labelPalette, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.m_cbMapPalette, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelInterpolation, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.m_cbInterpolation, 1, 1);
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(12, 16, 3, 3);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 214F));
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel6, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel8, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.paramPolarization, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.m_paramPolarizerUnits, 0, 3);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel4, 0, 4);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel7, 0, 5);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel3, 0, 6);
            this.tableLayoutPanel11.Controls.Add(this.btnAutoRetunePulseRate, 0, 7);
            this.tableLayoutPanel11.RowCount = 8;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.m_lbCalibrationPoints, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.m_btnUpdate, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.m_btnBuildDefaultTable, 0, 2);
            this.tableLayoutPanel13.RowCount = 3;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(84, 21);
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.SelectedIndexChanged += this.m_cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // toolStripButtonExportCSV
            // 
            this.toolStripButtonExportCSV.Name = "toolStripButtonExportCSV";
            this.toolStripButtonExportCSV.Text = "Export CSV";
            this.toolStripButtonExportCSV.Click += this.m_btnExportCSV_Click;
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.3F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.4F));
            this.tableLayoutPanel14.Controls.Add(this.m_btnCalibrate, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.m_btnAutoScan, 1, 0);
            this.tableLayoutPanel14.Controls.Add(this.m_btnCancel, 2, 0);
            this.tableLayoutPanel14.Controls.Add(this.m_progressBar, 0, 1);
            this.tableLayoutPanel14.SetColumnSpan(this.m_progressBar, 3);
            this.tableLayoutPanel14.RowCount = 2;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.ColumnCount = 1;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Controls.Add(this.controlTAGroupBox1, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.controlTAGroupBox2, 0, 1);
            this.tableLayoutPanel15.RowCount = 2;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.m_gbIRParams, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.gbOAPFocus, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel13, 0, 2);
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel14, 0, 3);
            this.tableLayoutPanel16.RowCount = 4;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel17.ColumnCount = 4;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_lblZoomedIn, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_tbZoom, 2, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_lblZoomedOut, 3, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_lblScanRange, 1, 1);
            this.tableLayoutPanel17.SetColumnSpan(this.m_lblScanRange, 3);
            this.tableLayoutPanel17.Controls.Add(this.label14, 0, 2);
            this.tableLayoutPanel17.Controls.Add(this.m_lblXOffset, 1, 2);
            this.tableLayoutPanel17.Controls.Add(this.m_lblYOffset, 2, 2);
            this.tableLayoutPanel17.RowCount = 3;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.AutoSize = true;
            this.tableLayoutPanel17.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbInterpolation
            // 
            this.m_cbInterpolation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_cbInterpolation.Size = new System.Drawing.Size(120, 21);
            this.m_cbInterpolation.Name = "m_cbInterpolation";
            this.m_cbInterpolation.SelectedIndexChanged += this.m_cbInterpolation_SelectedIndexChanged;
            // 
            // tbTargetAmp
            // 
            this.tbTargetAmp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbTargetAmp.Size = new System.Drawing.Size(84, 20);
            this.tbTargetAmp.Name = "tbTargetAmp";
            this.tbTargetAmp.DataValue = new Lorvovia.Metric.DataValue("0 V");
            // 
            // tbMaxLaserPower
            // 
            this.tbMaxLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbMaxLaserPower.Size = new System.Drawing.Size(84, 20);
            this.tbMaxLaserPower.Name = "tbMaxLaserPower";
            this.tbMaxLaserPower.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbMaxLaserPower.RangeMin = 0D;
            this.tbMaxLaserPower.RangeMax = 100D;
            // 
            // tbMinLaserPower
            // 
            this.tbMinLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbMinLaserPower.Size = new System.Drawing.Size(84, 20);
            this.tbMinLaserPower.Name = "tbMinLaserPower";
            this.tbMinLaserPower.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbMinLaserPower.RangeMin = 0D;
            this.tbMinLaserPower.RangeMax = 100D;
            // 
            // tbMaxAmp
            // 
            this.tbMaxAmp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbMaxAmp.Size = new System.Drawing.Size(84, 20);
            this.tbMaxAmp.Name = "tbMaxAmp";
            this.tbMaxAmp.DataValue = new Lorvovia.Metric.DataValue("0 V");
            // 
            // tbMaxScans
            // 
            this.tbMaxScans.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbMaxScans.Size = new System.Drawing.Size(84, 20);
            this.tbMaxScans.Name = "tbMaxScans";
            // 
            // tbMinScans
            // 
            this.tbMinScans.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbMinScans.Size = new System.Drawing.Size(84, 20);
            this.tbMinScans.Name = "tbMinScans";
            // 
            // tbDiamOptimumRatio
            // 
            this.tbDiamOptimumRatio.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbDiamOptimumRatio.Size = new System.Drawing.Size(84, 20);
            this.tbDiamOptimumRatio.Name = "tbDiamOptimumRatio";
            this.tbDiamOptimumRatio.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbDiamOptimumRatio.RangeMin = 0D;
            this.tbDiamOptimumRatio.RangeMax = 100D;
            // 
            // tbM20M30MaxDelta
            // 
            this.tbM20M30MaxDelta.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbM20M30MaxDelta.Size = new System.Drawing.Size(84, 20);
            this.tbM20M30MaxDelta.Name = "tbM20M30MaxDelta";
            // 
            // tbM20M30MaxSigma
            // 
            this.tbM20M30MaxSigma.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbM20M30MaxSigma.Size = new System.Drawing.Size(84, 20);
            this.tbM20M30MaxSigma.Name = "tbM20M30MaxSigma";
            // 
            // tbDampingFactor
            // 
            this.tbDampingFactor.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbDampingFactor.Size = new System.Drawing.Size(84, 20);
            this.tbDampingFactor.Name = "tbDampingFactor";
            // 
            // tbM13M14MaxDelta
            // 
            this.tbM13M14MaxDelta.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbM13M14MaxDelta.Size = new System.Drawing.Size(84, 20);
            this.tbM13M14MaxDelta.Name = "tbM13M14MaxDelta";
            // 
            // tbM13M14MaxSigma
            // 
            this.tbM13M14MaxSigma.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbM13M14MaxSigma.Size = new System.Drawing.Size(84, 20);
            this.tbM13M14MaxSigma.Name = "tbM13M14MaxSigma";
            // 
            // gbOAPFocus
            // 
            this.gbOAPFocus.Controls.Add(this.tableLayoutPanel19);
            this.gbOAPFocus.AutoSize = true;
            this.gbOAPFocus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbOAPFocus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOAPFocus.Name = "gbOAPFocus";
            this.gbOAPFocus.Size = new System.Drawing.Size(300, 150);
            this.gbOAPFocus.Text = "OAP Focus";
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel19.Controls.Add(this.lblPosition, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.btnDn, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.btnUp, 2, 0);
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel19.AutoSize = true;
            this.tableLayoutPanel19.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel19.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.Size = new System.Drawing.Size(300, 150);
            // 
            // btnDn
            // 
            this.btnDn.Size = new System.Drawing.Size(56, 23);
            this.btnDn.Name = "btnDn";
            this.btnDn.MouseCaptureChanged += this.btnDn_MouseCaptureChanged;
            this.btnDn.MouseDown += this.btnDn_MouseDown;
            this.btnDn.Text = "Down";
            // 
            // btnUp
            // 
            this.btnUp.Size = new System.Drawing.Size(56, 23);
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Up";
            this.btnUp.MouseCaptureChanged += this.btnUp_MouseCaptureChanged;
            this.btnUp.MouseDown += this.btnUp_MouseDown;
            // 
            // lblPosition
            // 
            this.lblPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPosition.AutoSize = true;
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Text = "Position";
            this.lblPosition.Size = new System.Drawing.Size(110, 23);
            // 
            // lblTableSource
            // 
            this.lblTableSource.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTableSource.AutoSize = true;
            this.lblTableSource.Name = "lblTableSource";
            this.lblTableSource.Text = "Table Source";
            this.lblTableSource.Size = new System.Drawing.Size(110, 23);
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Name = "label19";
            this.label19.Text = "Table";
            this.label19.Size = new System.Drawing.Size(110, 23);
            // 
            // chkUseBeamsplitter
            // 
            this.chkUseBeamsplitter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUseBeamsplitter.AutoSize = true;
            this.chkUseBeamsplitter.Name = "chkUseBeamsplitter";
            this.chkUseBeamsplitter.Size = new System.Drawing.Size(110, 23);
            this.chkUseBeamsplitter.Text = "";
            // 
            // gbSignal
            // 
            this.gbSignal.Controls.Add(this.tableLayoutPanel18);
            this.gbSignal.AutoSize = true;
            this.gbSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbSignal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSignal.Name = "gbSignal";
            this.gbSignal.Text = "Signal";
            this.gbSignal.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel18.ColumnCount = 2;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel18.Controls.Add(this.label27, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.tbTargetAmp, 1, 0);
            this.tableLayoutPanel18.Controls.Add(this.label31, 0, 1);
            this.tableLayoutPanel18.Controls.Add(this.tbMaxAmp, 1, 1);
            this.tableLayoutPanel18.Controls.Add(this.label28, 0, 2);
            this.tableLayoutPanel18.Controls.Add(this.tbAmpThreshold, 1, 2);
            this.tableLayoutPanel18.Controls.Add(this.label30, 0, 3);
            this.tableLayoutPanel18.Controls.Add(this.tbDiamOptimumRatio, 1, 3);
            this.tableLayoutPanel18.Controls.Add(this.label29, 0, 4);
            this.tableLayoutPanel18.Controls.Add(this.cbBeamDiameterConvention, 1, 4);
            this.tableLayoutPanel18.RowCount = 5;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.AutoSize = true;
            this.tableLayoutPanel18.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.Size = new System.Drawing.Size(300, 150);
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.AutoSize = true;
            this.label27.Name = "label27";
            this.label27.Text = "Target Amplitude";
            this.label27.Size = new System.Drawing.Size(110, 23);
            // 
            // label31
            // 
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label31.AutoSize = true;
            this.label31.Name = "label31";
            this.label31.Text = "Max Amplitude";
            this.label31.Size = new System.Drawing.Size(110, 23);
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            this.label28.Text = "Amplitude Threshold";
            this.label28.Size = new System.Drawing.Size(110, 23);
            // 
            // label30
            // 
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.AutoSize = true;
            this.label30.Name = "label30";
            this.label30.Text = "Diameter Ratio";
            this.label30.Size = new System.Drawing.Size(110, 23);
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label29.AutoSize = true;
            this.label29.Name = "label29";
            this.label29.Text = "Diameter Convention";
            this.label29.Size = new System.Drawing.Size(110, 23);
            // 
            // gbLaser
            // 
            this.gbLaser.Controls.Add(this.tableLayoutPanel20);
            this.gbLaser.AutoSize = true;
            this.gbLaser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbLaser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbLaser.Name = "gbLaser";
            this.gbLaser.Text = "Laser";
            this.gbLaser.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel20.ColumnCount = 2;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel20.Controls.Add(this.label32, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.tbMinLaserPower, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.label33, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.tbMaxLaserPower, 1, 1);
            this.tableLayoutPanel20.RowCount = 2;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.Size = new System.Drawing.Size(300, 150);
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.Name = "label32";
            this.label32.Text = "Min Power";
            this.label32.Size = new System.Drawing.Size(110, 23);
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.AutoSize = true;
            this.label33.Name = "label33";
            this.label33.Text = "Max Power";
            this.label33.Size = new System.Drawing.Size(110, 23);
            // 
            // gbIterations
            // 
            this.gbIterations.Controls.Add(this.tableLayoutPanel21);
            this.gbIterations.AutoSize = true;
            this.gbIterations.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbIterations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbIterations.Name = "gbIterations";
            this.gbIterations.Text = "Iterations";
            this.gbIterations.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel21.ColumnCount = 2;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel21.Controls.Add(this.labelM13M14MaxDelta, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.tbM13M14MaxDelta, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.labelM13M14MaxSigma, 0, 1);
            this.tableLayoutPanel21.Controls.Add(this.tbM13M14MaxSigma, 1, 1);
            this.tableLayoutPanel21.Controls.Add(this.labelM20M30MaxDelta, 0, 2);
            this.tableLayoutPanel21.Controls.Add(this.tbM20M30MaxDelta, 1, 2);
            this.tableLayoutPanel21.Controls.Add(this.labelM20M30MaxSigma, 0, 3);
            this.tableLayoutPanel21.Controls.Add(this.tbM20M30MaxSigma, 1, 3);
            this.tableLayoutPanel21.Controls.Add(this.label24, 0, 4);
            this.tableLayoutPanel21.Controls.Add(this.tbMinScans, 1, 4);
            this.tableLayoutPanel21.Controls.Add(this.label25, 0, 5);
            this.tableLayoutPanel21.Controls.Add(this.tbMaxScans, 1, 5);
            this.tableLayoutPanel21.Controls.Add(this.labelDampingFactor, 0, 6);
            this.tableLayoutPanel21.Controls.Add(this.tbDampingFactor, 1, 6);
            this.tableLayoutPanel21.RowCount = 7;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.AutoSize = true;
            this.tableLayoutPanel21.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.Size = new System.Drawing.Size(300, 150);
            // 
            // labelM13M14MaxDelta
            // 
            this.labelM13M14MaxDelta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelM13M14MaxDelta.AutoSize = true;
            this.labelM13M14MaxDelta.Name = "labelM13M14MaxDelta";
            this.labelM13M14MaxDelta.Size = new System.Drawing.Size(110, 23);
            this.labelM13M14MaxDelta.Text = "M13/M14 Max Delta";
            // 
            // labelM13M14MaxSigma
            // 
            this.labelM13M14MaxSigma.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelM13M14MaxSigma.AutoSize = true;
            this.labelM13M14MaxSigma.Name = "labelM13M14MaxSigma";
            this.labelM13M14MaxSigma.Size = new System.Drawing.Size(110, 23);
            this.labelM13M14MaxSigma.Text = "M13/M14 Max Sigma";
            // 
            // labelM20M30MaxDelta
            // 
            this.labelM20M30MaxDelta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelM20M30MaxDelta.AutoSize = true;
            this.labelM20M30MaxDelta.Name = "labelM20M30MaxDelta";
            this.labelM20M30MaxDelta.Size = new System.Drawing.Size(110, 23);
            this.labelM20M30MaxDelta.Text = "M20/M30 Max Delta";
            // 
            // labelM20M30MaxSigma
            // 
            this.labelM20M30MaxSigma.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelM20M30MaxSigma.AutoSize = true;
            this.labelM20M30MaxSigma.Name = "labelM20M30MaxSigma";
            this.labelM20M30MaxSigma.Size = new System.Drawing.Size(110, 23);
            this.labelM20M30MaxSigma.Text = "M20/M30 Max Sigma";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            this.label24.Text = "Min Scans";
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Name = "label25";
            this.label25.Text = "Max Scans";
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // labelDampingFactor
            // 
            this.labelDampingFactor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDampingFactor.AutoSize = true;
            this.labelDampingFactor.Name = "labelDampingFactor";
            this.labelDampingFactor.Text = "Damping Factor";
            this.labelDampingFactor.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAmpThreshold
            // 
            this.tbAmpThreshold.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAmpThreshold.Size = new System.Drawing.Size(84, 20);
            this.tbAmpThreshold.Name = "tbAmpThreshold";
            this.tbAmpThreshold.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbAmpThreshold.RangeMin = 0D;
            this.tbAmpThreshold.RangeMax = 100D;
            // 
            // cbBeamDiameterConvention
            // 
            this.cbBeamDiameterConvention.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbBeamDiameterConvention.Size = new System.Drawing.Size(84, 21);
            this.cbBeamDiameterConvention.Name = "cbBeamDiameterConvention";
            // 
            // labelTipAndMeter
            // 
            this.labelTipAndMeter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelTipAndMeter.AutoSize = true;
            this.labelTipAndMeter.Name = "labelTipAndMeter";
            this.labelTipAndMeter.Text = "Tip And Meter";
            this.labelTipAndMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // labelUseBeamsplitter
            // 
            this.labelUseBeamsplitter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelUseBeamsplitter.AutoSize = true;
            this.labelUseBeamsplitter.Name = "labelUseBeamsplitter";
            this.labelUseBeamsplitter.Text = "Use Beamsplitter";
            this.labelUseBeamsplitter.Size = new System.Drawing.Size(110, 23);
            // 
            // chkTipAndMeter
            // 
            this.chkTipAndMeter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTipAndMeter.AutoSize = true;
            this.chkTipAndMeter.Name = "chkTipAndMeter";
            this.chkTipAndMeter.Size = new System.Drawing.Size(110, 23);
            this.chkTipAndMeter.Text = "";
            // 
            // buttonForceReset
            // 
            this.buttonForceReset.Name = "buttonForceReset";
            this.buttonForceReset.Text = "Force Reset";
            this.buttonForceReset.Click += this.buttonForceReset_Click;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 246F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbMapView, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel16, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel15, 2, 0);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(84, 21);
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.SelectedIndexChanged += this.m_cbPolarizationDiscrete_SelectedIndexChanged;
            // 
            // buttonPulseTune
            // 
            this.buttonPulseTune.Name = "buttonPulseTune";
            this.buttonPulseTune.Text = "Pulse Tune";
            this.buttonPulseTune.Click += this.buttonPulseTune_Click;
            // 
            // btnAutoRetunePulseRate
            // 
            this.btnAutoRetunePulseRate.AutoSize = true;
            this.btnAutoRetunePulseRate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnAutoRetunePulseRate.Name = "btnAutoRetunePulseRate";
            this.btnAutoRetunePulseRate.Text = "Auto Retune Pulse Rate";
            this.btnAutoRetunePulseRate.Size = new System.Drawing.Size(110, 23);
            this.btnAutoRetunePulseRate.Click += this.btnAutoRetunePulseRate_Click;
            // 
            // chkIRLaserOn
            // 
            this.chkIRLaserOn.Name = "chkIRLaserOn";
            this.chkIRLaserOn.CheckOnClick = true;
            this.chkIRLaserOn.Click += this.chkIRLaserOn_Click;
            this.chkIRLaserOn.Text = "IR Laser On";
            // 
            // chkAlignLaserOn
            // 
            this.chkAlignLaserOn.Name = "chkAlignLaserOn";
            this.chkAlignLaserOn.Text = "Align Laser On";
            this.chkAlignLaserOn.CheckOnClick = true;
            this.chkAlignLaserOn.CheckedChanged += this.chkAlignLaser_CheckedChanged;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // buttonEditChannels
            // 
            this.buttonEditChannels.Name = "buttonEditChannels";
            this.buttonEditChannels.Text = "Edit Channels";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // buttonBeamProfile
            // 
            this.buttonBeamProfile.Name = "buttonBeamProfile";
            this.buttonBeamProfile.Text = "Beam Profile";
            this.buttonBeamProfile.Click += this.m_btnBeamProfile_Click;
            // 
            // cbChannels
            // 
            this.cbChannels.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbChannels.Size = new System.Drawing.Size(84, 21);
            this.cbChannels.Name = "cbChannels";
            // 
            // labelPalette
            // 
            this.labelPalette.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPalette.AutoSize = true;
            this.labelPalette.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelPalette.Name = "labelPalette";
            this.labelPalette.Text = "Palette";
            this.labelPalette.Size = new System.Drawing.Size(110, 23);
            // 
            // labelChannel
            // 
            this.labelChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelChannel.AutoSize = true;
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "Channel";
            this.labelChannel.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // labelInterpolation
            // 
            this.labelInterpolation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelInterpolation.AutoSize = true;
            this.labelInterpolation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelInterpolation.Name = "labelInterpolation";
            this.labelInterpolation.Text = "Interpolation";
            this.labelInterpolation.Size = new System.Drawing.Size(110, 23);
            // 
            // rbtnM20M30
            // 
            this.rbtnM20M30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtnM20M30.AutoSize = true;
            this.rbtnM20M30.CheckedChanged += this.rbtnStrategy_CheckedChanged;
            this.rbtnM20M30.Name = "rbtnM20M30";
            this.rbtnM20M30.Size = new System.Drawing.Size(110, 23);
            this.rbtnM20M30.Text = "M20/M30";
            // 
            // rbtnMREF
            // 
            this.rbtnMREF.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtnMREF.AutoSize = true;
            this.rbtnMREF.CheckedChanged += this.rbtnStrategy_CheckedChanged;
            this.rbtnMREF.Name = "rbtnMREF";
            this.rbtnMREF.Size = new System.Drawing.Size(110, 23);
            this.rbtnMREF.Text = "MREF";
            // 
            // tableLayoutAutoScan
            // 
            this.tableLayoutAutoScan.Name = "tableLayoutAutoScan";
            this.tableLayoutAutoScan.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutAutoScan.ColumnCount = 1;
            this.tableLayoutAutoScan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 226F));
            this.tableLayoutAutoScan.Controls.Add(this.gbSignal, 0, 0);
            this.tableLayoutAutoScan.Controls.Add(this.gbLaser, 0, 1);
            this.tableLayoutAutoScan.Controls.Add(this.gbIterations, 0, 2);
            this.tableLayoutAutoScan.RowCount = 3;
            this.tableLayoutAutoScan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoScan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoScan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoScan.AutoSize = true;
            this.tableLayoutAutoScan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutAutoScan.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tableLayoutConsole
            // 
            this.tableLayoutConsole.Name = "tableLayoutConsole";
            this.tableLayoutConsole.ColumnCount = 2;
            this.tableLayoutConsole.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutConsole.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutConsole.Controls.Add(this.m_tbAutoScanConsole, 0, 0);
            this.tableLayoutConsole.SetColumnSpan(this.m_tbAutoScanConsole, 2);
            this.tableLayoutConsole.Controls.Add(this.m_btnCleanConsole, 0, 1);
            this.tableLayoutConsole.Controls.Add(this.m_btnSaveConsole, 1, 1);
            this.tableLayoutConsole.RowCount = 2;
            this.tableLayoutConsole.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutConsole.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutConsole.Margin = new System.Windows.Forms.Padding(0);
            // 
            // UtilityCalibrateIRMirrors
            // 
            this.ClientSize = new System.Drawing.Size(1150, 700);
            this.Text = "Calibrate Mirror Table";
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.FormClosing += this.UtilityCalibrateIRMirrors_FormClosing;
            this.Load += this.UtilityCalibrateIRMirrors_Load;
            this.Name = "UtilityCalibrateIRMirrors";
            this.tableLayoutConsole.ResumeLayout(false);
            this.tableLayoutConsole.PerformLayout();
            this.tableLayoutAutoScan.ResumeLayout(false);
            this.tableLayoutAutoScan.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.gbIterations.ResumeLayout(false);
            this.gbIterations.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.gbLaser.ResumeLayout(false);
            this.gbLaser.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.gbSignal.ResumeLayout(false);
            this.gbSignal.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.PerformLayout();
            this.gbOAPFocus.ResumeLayout(false);
            this.gbOAPFocus.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.m_paramPolarizerUnits.ResumeLayout(false);
            this.m_paramPolarizerUnits.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.paramPolarization.ResumeLayout(false);
            this.paramPolarization.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.controlTAGroupBox2.ResumeLayout(false);
            this.controlTAGroupBox2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.m_gbMapView.ResumeLayout(false);
            this.m_gbMapView.PerformLayout();
            this.controlTAGroupBox1.ResumeLayout(false);
            this.controlTAGroupBox1.PerformLayout();
            this.m_gbIRParams.ResumeLayout(false);
            this.m_gbIRParams.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutAutoScan;
        private System.Windows.Forms.TableLayoutPanel tableLayoutConsole;

        private System.Windows.Forms.ToolStripButton m_btnSelectOptimizationPoint;
    }
}
