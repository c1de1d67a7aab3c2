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
            this.m_tbXStartValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbYStartValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbXEndValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbYEndValue = new Lorvovia.Metric.DataTextBox();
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
            this.label9 = new System.Windows.Forms.Label();
            this.m_lblMostZoomed = new System.Windows.Forms.Label();
            this.dataTextBox1 = new Lorvovia.Metric.DataTextBox();
            this.m_dtbMinFinalSNR = new Lorvovia.Metric.DataTextBox();
            this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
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
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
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
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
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
            this.m_cbOptimizeChannels = new System.Windows.Forms.ComboBox();
            this.m_cbChannels = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // m_btnCalibrate
            // 
            this.m_btnCalibrate.Name = "m_btnCalibrate";
            this.m_btnCalibrate.Text = "Calibrate";
            this.m_btnCalibrate.Location = new System.Drawing.Point(3, 3);
            this.m_btnCalibrate.Size = new System.Drawing.Size(110, 23);
            this.m_btnCalibrate.Click += this.m_btnCalibrate_Click;
            // 
            // m_gbIRParams
            // 
            this.m_gbIRParams.Name = "m_gbIRParams";
            this.m_gbIRParams.Text = "IRParams";
            this.m_gbIRParams.Location = new System.Drawing.Point(3, 30);
            this.m_gbIRParams.Size = new System.Drawing.Size(300, 150);
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Text = "Control TAGroup Box1";
            this.controlTAGroupBox1.Location = new System.Drawing.Point(3, 184);
            this.controlTAGroupBox1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_gbMapView
            // 
            this.m_gbMapView.Name = "m_gbMapView";
            this.m_gbMapView.Text = "Map View";
            this.m_gbMapView.Location = new System.Drawing.Point(3, 338);
            this.m_gbMapView.Size = new System.Drawing.Size(300, 150);
            this.m_gbMapView.Controls.Add(this.m_map);
            this.m_gbMapView.Controls.Add(this.m_colorBar);
            // 
            // m_map
            // 
            this.m_map.Name = "m_map";
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.CursorType = Lorvovia.Plot.PlotCursorType.CrossHair;
            this.m_map.InputEnabled = true;
            this.m_map.PannedTo += this.m_map_PannedTo;
            // 
            // m_colorBar
            // 
            this.m_colorBar.Name = "m_colorBar";
            this.m_colorBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_colorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            this.m_colorBar.Size = new System.Drawing.Size(60, 150);
            // 
            // m_cbMapPalette
            // 
            this.m_cbMapPalette.Name = "m_cbMapPalette";
            this.m_cbMapPalette.Location = new System.Drawing.Point(3, 492);
            this.m_cbMapPalette.Size = new System.Drawing.Size(110, 23);
            this.m_cbMapPalette.SelectedIndexChanged += this.m_cbMapPalette_SelectedIndexChanged;
            // 
            // m_tbXStartValue
            // 
            this.m_tbXStartValue.Name = "m_tbXStartValue";
            this.m_tbXStartValue.Location = new System.Drawing.Point(3, 519);
            this.m_tbXStartValue.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbYStartValue
            // 
            this.m_tbYStartValue.Name = "m_tbYStartValue";
            this.m_tbYStartValue.Location = new System.Drawing.Point(3, 546);
            this.m_tbYStartValue.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbXEndValue
            // 
            this.m_tbXEndValue.Name = "m_tbXEndValue";
            this.m_tbXEndValue.Location = new System.Drawing.Point(3, 573);
            this.m_tbXEndValue.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbYEndValue
            // 
            this.m_tbYEndValue.Name = "m_tbYEndValue";
            this.m_tbYEndValue.Location = new System.Drawing.Point(3, 600);
            this.m_tbYEndValue.Size = new System.Drawing.Size(110, 23);
            // 
            // groupBox1
            // 
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Zoom";
            this.groupBox1.Location = new System.Drawing.Point(3, 627);
            this.groupBox1.Size = new System.Drawing.Size(300, 150);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Range";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 781);
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbZoom
            // 
            this.m_tbZoom.Name = "m_tbZoom";
            this.m_tbZoom.Location = new System.Drawing.Point(3, 808);
            this.m_tbZoom.Size = new System.Drawing.Size(110, 23);
            this.m_tbZoom.Scroll += this.m_tbZoom_Scroll;
            // 
            // m_lblScanRange
            // 
            this.m_lblScanRange.Name = "m_lblScanRange";
            this.m_lblScanRange.Text = "Scan Range";
            this.m_lblScanRange.AutoSize = true;
            this.m_lblScanRange.Location = new System.Drawing.Point(3, 835);
            this.m_lblScanRange.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblZoomedIn
            // 
            this.m_lblZoomedIn.Name = "m_lblZoomedIn";
            this.m_lblZoomedIn.Text = "Zoomed In";
            this.m_lblZoomedIn.AutoSize = true;
            this.m_lblZoomedIn.Location = new System.Drawing.Point(3, 862);
            this.m_lblZoomedIn.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblZoomedOut
            // 
            this.m_lblZoomedOut.Name = "m_lblZoomedOut";
            this.m_lblZoomedOut.Text = "Zoomed Out";
            this.m_lblZoomedOut.AutoSize = true;
            this.m_lblZoomedOut.Location = new System.Drawing.Point(3, 889);
            this.m_lblZoomedOut.Size = new System.Drawing.Size(110, 23);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Text = "Offset";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(313, 3);
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Name = "toolStrip1";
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
            this.m_lblYOffset.Name = "m_lblYOffset";
            this.m_lblYOffset.Text = "YOffset";
            this.m_lblYOffset.AutoSize = true;
            this.m_lblYOffset.Location = new System.Drawing.Point(313, 30);
            this.m_lblYOffset.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblXOffset
            // 
            this.m_lblXOffset.Name = "m_lblXOffset";
            this.m_lblXOffset.Text = "XOffset";
            this.m_lblXOffset.AutoSize = true;
            this.m_lblXOffset.Location = new System.Drawing.Point(313, 57);
            this.m_lblXOffset.Size = new System.Drawing.Size(110, 23);
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.Location = new System.Drawing.Point(313, 84);
            this.m_btnUpdate.Size = new System.Drawing.Size(110, 23);
            this.m_btnUpdate.Click += this.m_btnUpdate_Click;
            // 
            // m_lbCalibrationPoints
            // 
            this.m_lbCalibrationPoints.Name = "m_lbCalibrationPoints";
            this.m_lbCalibrationPoints.Location = new System.Drawing.Point(313, 111);
            this.m_lbCalibrationPoints.Size = new System.Drawing.Size(110, 23);
            this.m_lbCalibrationPoints.SelectedIndexChanged += this.m_lbCalibrationPoints_SelectedIndexChanged;
            // 
            // m_btnBuildDefaultTable
            // 
            this.m_btnBuildDefaultTable.Name = "m_btnBuildDefaultTable";
            this.m_btnBuildDefaultTable.Text = "Build Default Table";
            this.m_btnBuildDefaultTable.Location = new System.Drawing.Point(313, 138);
            this.m_btnBuildDefaultTable.Size = new System.Drawing.Size(110, 23);
            this.m_btnBuildDefaultTable.Click += this.m_btnBuildDefaultTable_Click;
            // 
            // m_btnAutoScan
            // 
            this.m_btnAutoScan.Name = "m_btnAutoScan";
            this.m_btnAutoScan.Text = "Auto Scan";
            this.m_btnAutoScan.Location = new System.Drawing.Point(313, 165);
            this.m_btnAutoScan.Size = new System.Drawing.Size(110, 23);
            this.m_btnAutoScan.Click += this.m_btnAutoScan_Click;
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Min Final SNR";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(313, 192);
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblMostZoomed
            // 
            this.m_lblMostZoomed.Name = "m_lblMostZoomed";
            this.m_lblMostZoomed.Text = "Most Zoomed";
            this.m_lblMostZoomed.AutoSize = true;
            this.m_lblMostZoomed.Location = new System.Drawing.Point(313, 219);
            this.m_lblMostZoomed.Size = new System.Drawing.Size(110, 23);
            // 
            // dataTextBox1
            // 
            this.dataTextBox1.Name = "dataTextBox1";
            this.dataTextBox1.Location = new System.Drawing.Point(313, 246);
            this.dataTextBox1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_dtbMinFinalSNR
            // 
            this.m_dtbMinFinalSNR.Name = "m_dtbMinFinalSNR";
            this.m_dtbMinFinalSNR.Location = new System.Drawing.Point(313, 273);
            this.m_dtbMinFinalSNR.Size = new System.Drawing.Size(110, 23);
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Text = "Control TAGroup Box2";
            this.controlTAGroupBox2.Location = new System.Drawing.Point(313, 300);
            this.controlTAGroupBox2.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Location = new System.Drawing.Point(313, 454);
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Location = new System.Drawing.Point(313, 608);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_btnCleanConsole
            // 
            this.m_btnCleanConsole.Name = "m_btnCleanConsole";
            this.m_btnCleanConsole.Text = "Clean Console";
            this.m_btnCleanConsole.Location = new System.Drawing.Point(313, 762);
            this.m_btnCleanConsole.Size = new System.Drawing.Size(110, 23);
            this.m_btnCleanConsole.Click += this.m_btnCleanConsole_Click;
            // 
            // m_tbAutoScanConsole
            // 
            this.m_tbAutoScanConsole.Name = "m_tbAutoScanConsole";
            this.m_tbAutoScanConsole.Location = new System.Drawing.Point(313, 789);
            this.m_tbAutoScanConsole.Size = new System.Drawing.Size(110, 23);
            // 
            // m_btnSaveConsole
            // 
            this.m_btnSaveConsole.Name = "m_btnSaveConsole";
            this.m_btnSaveConsole.Text = "Save Console";
            this.m_btnSaveConsole.Location = new System.Drawing.Point(313, 816);
            this.m_btnSaveConsole.Size = new System.Drawing.Size(110, 23);
            this.m_btnSaveConsole.Click += this.m_btnSaveConsole_Click;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Location = new System.Drawing.Point(313, 843);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Location = new System.Drawing.Point(623, 3);
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // m_dtbResolution
            // 
            this.m_dtbResolution.Name = "m_dtbResolution";
            this.m_dtbResolution.Location = new System.Drawing.Point(623, 157);
            this.m_dtbResolution.Size = new System.Drawing.Size(110, 23);
            this.m_dtbResolution.DataValue = new Lorvovia.Metric.DataValue("10");
            this.m_dtbResolution.RangeMin = 2D;
            this.m_dtbResolution.ValueUpdated += this.m_dtbResolution_ValueUpdated;
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Resolution";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 184);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // paramPolarization
            // 
            this.paramPolarization.Name = "paramPolarization";
            this.paramPolarization.Location = new System.Drawing.Point(623, 211);
            this.paramPolarization.Size = new System.Drawing.Size(300, 150);
            // 
            // labelPolarization
            // 
            this.labelPolarization.Name = "labelPolarization";
            this.labelPolarization.Text = "Polarization";
            this.labelPolarization.AutoSize = true;
            this.labelPolarization.Location = new System.Drawing.Point(623, 365);
            this.labelPolarization.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.Location = new System.Drawing.Point(623, 392);
            this.m_tbPolarization.Size = new System.Drawing.Size(110, 23);
            this.m_tbPolarization.ValueUpdated += this.m_tbPolarization_ValueUpdated;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Location = new System.Drawing.Point(623, 419);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 150);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Power";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(623, 573);
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.Location = new System.Drawing.Point(623, 600);
            this.m_tbLaserPower.Size = new System.Drawing.Size(110, 23);
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            this.m_tbLaserPower.ValueUpdated += this.m_tbLaserPower_ValueUpdated;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(623, 627);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbtnTip
            // 
            this.m_rbtnTip.Name = "m_rbtnTip";
            this.m_rbtnTip.Text = "Tn Tip";
            this.m_rbtnTip.AutoSize = true;
            this.m_rbtnTip.Location = new System.Drawing.Point(623, 781);
            this.m_rbtnTip.Size = new System.Drawing.Size(110, 23);
            // 
            // m_rbtnMeter
            // 
            this.m_rbtnMeter.Name = "m_rbtnMeter";
            this.m_rbtnMeter.Text = "Tn Meter";
            this.m_rbtnMeter.AutoSize = true;
            this.m_rbtnMeter.Location = new System.Drawing.Point(623, 808);
            this.m_rbtnMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Location = new System.Drawing.Point(623, 835);
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Co-averages";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(933, 3);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Location = new System.Drawing.Point(933, 30);
            this.m_cbOversample.Size = new System.Drawing.Size(110, 23);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Location = new System.Drawing.Point(933, 57);
            this.m_btnCancel.Size = new System.Drawing.Size(110, 23);
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Location = new System.Drawing.Point(933, 84);
            this.m_progressBar.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramPolarizerUnits
            // 
            this.m_paramPolarizerUnits.Name = "m_paramPolarizerUnits";
            this.m_paramPolarizerUnits.Location = new System.Drawing.Point(933, 111);
            this.m_paramPolarizerUnits.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbPolarizerUnitsDeg
            // 
            this.m_rbPolarizerUnitsDeg.Name = "m_rbPolarizerUnitsDeg";
            this.m_rbPolarizerUnitsDeg.Text = "Polarizer Units Deg";
            this.m_rbPolarizerUnitsDeg.AutoSize = true;
            this.m_rbPolarizerUnitsDeg.Location = new System.Drawing.Point(933, 265);
            this.m_rbPolarizerUnitsDeg.Size = new System.Drawing.Size(110, 23);
            this.m_rbPolarizerUnitsDeg.CheckedChanged += this.m_rbPolarizerUnitsDeg_CheckedChanged;
            // 
            // m_rbPolarizerUnitsUsteps
            // 
            this.m_rbPolarizerUnitsUsteps.Name = "m_rbPolarizerUnitsUsteps";
            this.m_rbPolarizerUnitsUsteps.Text = "Polarizer Units Usteps";
            this.m_rbPolarizerUnitsUsteps.AutoSize = true;
            this.m_rbPolarizerUnitsUsteps.Location = new System.Drawing.Point(933, 292);
            this.m_rbPolarizerUnitsUsteps.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Location = new System.Drawing.Point(933, 319);
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Location = new System.Drawing.Point(933, 473);
            this.tableLayoutPanel10.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Location = new System.Drawing.Point(933, 627);
            this.tableLayoutPanel12.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Location = new System.Drawing.Point(933, 781);
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Location = new System.Drawing.Point(1243, 3);
            this.tableLayoutPanel13.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(1243, 157);
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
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
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Location = new System.Drawing.Point(1243, 184);
            this.tableLayoutPanel14.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.Location = new System.Drawing.Point(1243, 338);
            this.tableLayoutPanel15.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.Location = new System.Drawing.Point(1243, 492);
            this.tableLayoutPanel16.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.Location = new System.Drawing.Point(1243, 646);
            this.tableLayoutPanel17.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbInterpolation
            // 
            this.m_cbInterpolation.Name = "m_cbInterpolation";
            this.m_cbInterpolation.Location = new System.Drawing.Point(1243, 800);
            this.m_cbInterpolation.Size = new System.Drawing.Size(110, 23);
            this.m_cbInterpolation.SelectedIndexChanged += this.m_cbInterpolation_SelectedIndexChanged;
            // 
            // tbTargetAmp
            // 
            this.tbTargetAmp.Name = "tbTargetAmp";
            this.tbTargetAmp.Location = new System.Drawing.Point(1243, 827);
            this.tbTargetAmp.Size = new System.Drawing.Size(110, 23);
            this.tbTargetAmp.DataValue = new Lorvovia.Metric.DataValue("0 V");
            // 
            // tbMaxLaserPower
            // 
            this.tbMaxLaserPower.Name = "tbMaxLaserPower";
            this.tbMaxLaserPower.Location = new System.Drawing.Point(1243, 854);
            this.tbMaxLaserPower.Size = new System.Drawing.Size(110, 23);
            this.tbMaxLaserPower.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbMaxLaserPower.RangeMin = 0D;
            this.tbMaxLaserPower.RangeMax = 100D;
            // 
            // tbMinLaserPower
            // 
            this.tbMinLaserPower.Name = "tbMinLaserPower";
            this.tbMinLaserPower.Location = new System.Drawing.Point(1243, 881);
            this.tbMinLaserPower.Size = new System.Drawing.Size(110, 23);
            this.tbMinLaserPower.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbMinLaserPower.RangeMin = 0D;
            this.tbMinLaserPower.RangeMax = 100D;
            // 
            // tbMaxAmp
            // 
            this.tbMaxAmp.Name = "tbMaxAmp";
            this.tbMaxAmp.Location = new System.Drawing.Point(1553, 3);
            this.tbMaxAmp.Size = new System.Drawing.Size(110, 23);
            this.tbMaxAmp.DataValue = new Lorvovia.Metric.DataValue("0 V");
            // 
            // tbMaxScans
            // 
            this.tbMaxScans.Name = "tbMaxScans";
            this.tbMaxScans.Location = new System.Drawing.Point(1553, 30);
            this.tbMaxScans.Size = new System.Drawing.Size(110, 23);
            // 
            // tbMinScans
            // 
            this.tbMinScans.Name = "tbMinScans";
            this.tbMinScans.Location = new System.Drawing.Point(1553, 57);
            this.tbMinScans.Size = new System.Drawing.Size(110, 23);
            // 
            // tbDiamOptimumRatio
            // 
            this.tbDiamOptimumRatio.Name = "tbDiamOptimumRatio";
            this.tbDiamOptimumRatio.Location = new System.Drawing.Point(1553, 84);
            this.tbDiamOptimumRatio.Size = new System.Drawing.Size(110, 23);
            this.tbDiamOptimumRatio.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbDiamOptimumRatio.RangeMin = 0D;
            this.tbDiamOptimumRatio.RangeMax = 100D;
            // 
            // tbM20M30MaxDelta
            // 
            this.tbM20M30MaxDelta.Name = "tbM20M30MaxDelta";
            this.tbM20M30MaxDelta.Location = new System.Drawing.Point(1553, 111);
            this.tbM20M30MaxDelta.Size = new System.Drawing.Size(110, 23);
            // 
            // tbM20M30MaxSigma
            // 
            this.tbM20M30MaxSigma.Name = "tbM20M30MaxSigma";
            this.tbM20M30MaxSigma.Location = new System.Drawing.Point(1553, 138);
            this.tbM20M30MaxSigma.Size = new System.Drawing.Size(110, 23);
            // 
            // tbDampingFactor
            // 
            this.tbDampingFactor.Name = "tbDampingFactor";
            this.tbDampingFactor.Location = new System.Drawing.Point(1553, 165);
            this.tbDampingFactor.Size = new System.Drawing.Size(110, 23);
            // 
            // tbM13M14MaxDelta
            // 
            this.tbM13M14MaxDelta.Name = "tbM13M14MaxDelta";
            this.tbM13M14MaxDelta.Location = new System.Drawing.Point(1553, 192);
            this.tbM13M14MaxDelta.Size = new System.Drawing.Size(110, 23);
            // 
            // tbM13M14MaxSigma
            // 
            this.tbM13M14MaxSigma.Name = "tbM13M14MaxSigma";
            this.tbM13M14MaxSigma.Location = new System.Drawing.Point(1553, 219);
            this.tbM13M14MaxSigma.Size = new System.Drawing.Size(110, 23);
            // 
            // gbOAPFocus
            // 
            this.gbOAPFocus.Name = "gbOAPFocus";
            this.gbOAPFocus.Text = "OAPFocus";
            this.gbOAPFocus.Location = new System.Drawing.Point(1553, 246);
            this.gbOAPFocus.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.Location = new System.Drawing.Point(1553, 400);
            this.tableLayoutPanel19.Size = new System.Drawing.Size(300, 150);
            // 
            // btnDn
            // 
            this.btnDn.Name = "btnDn";
            this.btnDn.Text = "Dn";
            this.btnDn.Location = new System.Drawing.Point(1553, 554);
            this.btnDn.Size = new System.Drawing.Size(110, 23);
            this.btnDn.MouseCaptureChanged += this.btnDn_MouseCaptureChanged;
            this.btnDn.MouseDown += this.btnDn_MouseDown;
            // 
            // btnUp
            // 
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Up";
            this.btnUp.Location = new System.Drawing.Point(1553, 581);
            this.btnUp.Size = new System.Drawing.Size(110, 23);
            this.btnUp.MouseCaptureChanged += this.btnUp_MouseCaptureChanged;
            this.btnUp.MouseDown += this.btnUp_MouseDown;
            // 
            // lblPosition
            // 
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Text = "Position";
            this.lblPosition.AutoSize = true;
            this.lblPosition.Location = new System.Drawing.Point(1553, 608);
            this.lblPosition.Size = new System.Drawing.Size(110, 23);
            // 
            // lblTableSource
            // 
            this.lblTableSource.Name = "lblTableSource";
            this.lblTableSource.Text = "Table Source";
            this.lblTableSource.AutoSize = true;
            this.lblTableSource.Location = new System.Drawing.Point(1553, 635);
            this.lblTableSource.Size = new System.Drawing.Size(110, 23);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Text = "Table";
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(1553, 662);
            this.label19.Size = new System.Drawing.Size(110, 23);
            // 
            // chkUseBeamsplitter
            // 
            this.chkUseBeamsplitter.Name = "chkUseBeamsplitter";
            this.chkUseBeamsplitter.Text = "Use Beamsplitter";
            this.chkUseBeamsplitter.AutoSize = true;
            this.chkUseBeamsplitter.Location = new System.Drawing.Point(1553, 689);
            this.chkUseBeamsplitter.Size = new System.Drawing.Size(110, 23);
            // 
            // gbSignal
            // 
            this.gbSignal.Name = "gbSignal";
            this.gbSignal.Text = "Signal";
            this.gbSignal.Location = new System.Drawing.Point(1553, 716);
            this.gbSignal.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.Location = new System.Drawing.Point(1553, 870);
            this.tableLayoutPanel18.Size = new System.Drawing.Size(300, 150);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Text = "Target Amplitude";
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(1863, 3);
            this.label27.Size = new System.Drawing.Size(110, 23);
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Text = "Max Amplitude";
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(1863, 30);
            this.label31.Size = new System.Drawing.Size(110, 23);
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Text = "Amplitude Threshold";
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(1863, 57);
            this.label28.Size = new System.Drawing.Size(110, 23);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Text = "Diameter Ratio";
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(1863, 84);
            this.label30.Size = new System.Drawing.Size(110, 23);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Text = "Diameter Convention";
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(1863, 111);
            this.label29.Size = new System.Drawing.Size(110, 23);
            // 
            // gbLaser
            // 
            this.gbLaser.Name = "gbLaser";
            this.gbLaser.Text = "Laser";
            this.gbLaser.Location = new System.Drawing.Point(1863, 138);
            this.gbLaser.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.Location = new System.Drawing.Point(1863, 292);
            this.tableLayoutPanel20.Size = new System.Drawing.Size(300, 150);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Text = "Min Power";
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(1863, 446);
            this.label32.Size = new System.Drawing.Size(110, 23);
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Text = "Max Power";
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(1863, 473);
            this.label33.Size = new System.Drawing.Size(110, 23);
            // 
            // gbIterations
            // 
            this.gbIterations.Name = "gbIterations";
            this.gbIterations.Text = "Iterations";
            this.gbIterations.Location = new System.Drawing.Point(1863, 500);
            this.gbIterations.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.Location = new System.Drawing.Point(1863, 654);
            this.tableLayoutPanel21.Size = new System.Drawing.Size(300, 150);
            // 
            // labelM13M14MaxDelta
            // 
            this.labelM13M14MaxDelta.Name = "labelM13M14MaxDelta";
            this.labelM13M14MaxDelta.Text = "M13M14Max Delta";
            this.labelM13M14MaxDelta.AutoSize = true;
            this.labelM13M14MaxDelta.Location = new System.Drawing.Point(1863, 808);
            this.labelM13M14MaxDelta.Size = new System.Drawing.Size(110, 23);
            // 
            // labelM13M14MaxSigma
            // 
            this.labelM13M14MaxSigma.Name = "labelM13M14MaxSigma";
            this.labelM13M14MaxSigma.Text = "M13M14Max Sigma";
            this.labelM13M14MaxSigma.AutoSize = true;
            this.labelM13M14MaxSigma.Location = new System.Drawing.Point(1863, 835);
            this.labelM13M14MaxSigma.Size = new System.Drawing.Size(110, 23);
            // 
            // labelM20M30MaxDelta
            // 
            this.labelM20M30MaxDelta.Name = "labelM20M30MaxDelta";
            this.labelM20M30MaxDelta.Text = "M20M30Max Delta";
            this.labelM20M30MaxDelta.AutoSize = true;
            this.labelM20M30MaxDelta.Location = new System.Drawing.Point(1863, 862);
            this.labelM20M30MaxDelta.Size = new System.Drawing.Size(110, 23);
            // 
            // labelM20M30MaxSigma
            // 
            this.labelM20M30MaxSigma.Name = "labelM20M30MaxSigma";
            this.labelM20M30MaxSigma.Text = "M20M30Max Sigma";
            this.labelM20M30MaxSigma.AutoSize = true;
            this.labelM20M30MaxSigma.Location = new System.Drawing.Point(1863, 889);
            this.labelM20M30MaxSigma.Size = new System.Drawing.Size(110, 23);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "Min Scans";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(2173, 3);
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "Max Scans";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(2173, 30);
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // labelDampingFactor
            // 
            this.labelDampingFactor.Name = "labelDampingFactor";
            this.labelDampingFactor.Text = "Damping Factor";
            this.labelDampingFactor.AutoSize = true;
            this.labelDampingFactor.Location = new System.Drawing.Point(2173, 57);
            this.labelDampingFactor.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAmpThreshold
            // 
            this.tbAmpThreshold.Name = "tbAmpThreshold";
            this.tbAmpThreshold.Location = new System.Drawing.Point(2173, 84);
            this.tbAmpThreshold.Size = new System.Drawing.Size(110, 23);
            this.tbAmpThreshold.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbAmpThreshold.RangeMin = 0D;
            this.tbAmpThreshold.RangeMax = 100D;
            // 
            // cbBeamDiameterConvention
            // 
            this.cbBeamDiameterConvention.Name = "cbBeamDiameterConvention";
            this.cbBeamDiameterConvention.Location = new System.Drawing.Point(2173, 111);
            this.cbBeamDiameterConvention.Size = new System.Drawing.Size(110, 23);
            // 
            // labelTipAndMeter
            // 
            this.labelTipAndMeter.Name = "labelTipAndMeter";
            this.labelTipAndMeter.Text = "Tip And Meter";
            this.labelTipAndMeter.AutoSize = true;
            this.labelTipAndMeter.Location = new System.Drawing.Point(2173, 138);
            this.labelTipAndMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // labelUseBeamsplitter
            // 
            this.labelUseBeamsplitter.Name = "labelUseBeamsplitter";
            this.labelUseBeamsplitter.Text = "Use Beamsplitter";
            this.labelUseBeamsplitter.AutoSize = true;
            this.labelUseBeamsplitter.Location = new System.Drawing.Point(2173, 165);
            this.labelUseBeamsplitter.Size = new System.Drawing.Size(110, 23);
            // 
            // chkTipAndMeter
            // 
            this.chkTipAndMeter.Name = "chkTipAndMeter";
            this.chkTipAndMeter.Text = "Tip And Meter";
            this.chkTipAndMeter.AutoSize = true;
            this.chkTipAndMeter.Location = new System.Drawing.Point(2173, 192);
            this.chkTipAndMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // buttonForceReset
            // 
            this.buttonForceReset.Name = "buttonForceReset";
            this.buttonForceReset.Text = "Force Reset";
            this.buttonForceReset.Click += this.buttonForceReset_Click;
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Text = "20";
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(2173, 219);
            this.label20.Size = new System.Drawing.Size(110, 23);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Text = "21";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(2173, 246);
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2173, 273);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Location = new System.Drawing.Point(2173, 427);
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(110, 23);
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
            this.btnAutoRetunePulseRate.Name = "btnAutoRetunePulseRate";
            this.btnAutoRetunePulseRate.Text = "Auto Retune Pulse Rate";
            this.btnAutoRetunePulseRate.Location = new System.Drawing.Point(2173, 454);
            this.btnAutoRetunePulseRate.Size = new System.Drawing.Size(110, 23);
            this.btnAutoRetunePulseRate.Click += this.btnAutoRetunePulseRate_Click;
            // 
            // chkIRLaserOn
            // 
            this.chkIRLaserOn.Name = "chkIRLaserOn";
            this.chkIRLaserOn.Text = "IRLaser On";
            this.chkIRLaserOn.CheckOnClick = true;
            this.chkIRLaserOn.Click += this.chkIRLaserOn_Click;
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
            this.cbChannels.Name = "cbChannels";
            this.cbChannels.Location = new System.Drawing.Point(2173, 481);
            this.cbChannels.Size = new System.Drawing.Size(110, 23);
            // 
            // labelPalette
            // 
            this.labelPalette.Name = "labelPalette";
            this.labelPalette.Text = "Palette";
            this.labelPalette.AutoSize = true;
            this.labelPalette.Location = new System.Drawing.Point(2173, 508);
            this.labelPalette.Size = new System.Drawing.Size(110, 23);
            // 
            // labelChannel
            // 
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Text = "Channel";
            this.labelChannel.AutoSize = true;
            this.labelChannel.Location = new System.Drawing.Point(2173, 535);
            this.labelChannel.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // labelInterpolation
            // 
            this.labelInterpolation.Name = "labelInterpolation";
            this.labelInterpolation.Text = "Interpolation";
            this.labelInterpolation.AutoSize = true;
            this.labelInterpolation.Location = new System.Drawing.Point(2173, 562);
            this.labelInterpolation.Size = new System.Drawing.Size(110, 23);
            // 
            // rbtnM20M30
            // 
            this.rbtnM20M30.Name = "rbtnM20M30";
            this.rbtnM20M30.Text = "Tn M20M30";
            this.rbtnM20M30.AutoSize = true;
            this.rbtnM20M30.Location = new System.Drawing.Point(2173, 589);
            this.rbtnM20M30.Size = new System.Drawing.Size(110, 23);
            // 
            // rbtnMREF
            // 
            this.rbtnMREF.Name = "rbtnMREF";
            this.rbtnMREF.Text = "Tn MREF";
            this.rbtnMREF.AutoSize = true;
            this.rbtnMREF.Location = new System.Drawing.Point(2173, 616);
            this.rbtnMREF.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbOptimizeChannels
            // 
            this.m_cbOptimizeChannels.Name = "m_cbOptimizeChannels";
            this.m_cbOptimizeChannels.Location = new System.Drawing.Point(2173, 643);
            this.m_cbOptimizeChannels.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbChannels
            // 
            this.m_cbChannels.Name = "m_cbChannels";
            this.m_cbChannels.Location = new System.Drawing.Point(2173, 670);
            this.m_cbChannels.Size = new System.Drawing.Size(110, 23);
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
            // UtilityCalibrateIRMirrors
            // 
            this.Controls.Add(this.m_btnCalibrate);
            this.Controls.Add(this.m_gbIRParams);
            this.Controls.Add(this.controlTAGroupBox1);
            this.Controls.Add(this.m_gbMapView);
            this.Controls.Add(this.m_cbMapPalette);
            this.Controls.Add(this.m_tbXStartValue);
            this.Controls.Add(this.m_tbYStartValue);
            this.Controls.Add(this.m_tbXEndValue);
            this.Controls.Add(this.m_tbYEndValue);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.m_tbZoom);
            this.Controls.Add(this.m_lblScanRange);
            this.Controls.Add(this.m_lblZoomedIn);
            this.Controls.Add(this.m_lblZoomedOut);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.m_lblYOffset);
            this.Controls.Add(this.m_lblXOffset);
            this.Controls.Add(this.m_btnUpdate);
            this.Controls.Add(this.m_lbCalibrationPoints);
            this.Controls.Add(this.m_btnBuildDefaultTable);
            this.Controls.Add(this.m_btnAutoScan);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.m_lblMostZoomed);
            this.Controls.Add(this.dataTextBox1);
            this.Controls.Add(this.m_dtbMinFinalSNR);
            this.Controls.Add(this.controlTAGroupBox2);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.m_btnCleanConsole);
            this.Controls.Add(this.m_tbAutoScanConsole);
            this.Controls.Add(this.m_btnSaveConsole);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.m_dtbResolution);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.paramPolarization);
            this.Controls.Add(this.labelPolarization);
            this.Controls.Add(this.m_tbPolarization);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_tbLaserPower);
            this.Controls.Add(this.tableLayoutPanel7);
            this.tableLayoutPanel7.Controls.Add(this.m_rbtnTip);
            this.tableLayoutPanel7.Controls.Add(this.m_rbtnMeter);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_cbOversample);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_paramPolarizerUnits);
            this.m_paramPolarizerUnits.Controls.Add(this.m_rbPolarizerUnitsDeg);
            this.m_paramPolarizerUnits.Controls.Add(this.m_rbPolarizerUnitsUsteps);
            this.Controls.Add(this.tableLayoutPanel9);
            this.Controls.Add(this.tableLayoutPanel10);
            this.Controls.Add(this.tableLayoutPanel12);
            this.Controls.Add(this.tableLayoutPanel11);
            this.Controls.Add(this.tableLayoutPanel13);
            this.Controls.Add(this.m_cbLaserPowerDiscrete);
            this.Controls.Add(this.tableLayoutPanel14);
            this.Controls.Add(this.tableLayoutPanel15);
            this.Controls.Add(this.tableLayoutPanel16);
            this.Controls.Add(this.tableLayoutPanel17);
            this.Controls.Add(this.m_cbInterpolation);
            this.Controls.Add(this.tbTargetAmp);
            this.Controls.Add(this.tbMaxLaserPower);
            this.Controls.Add(this.tbMinLaserPower);
            this.Controls.Add(this.tbMaxAmp);
            this.Controls.Add(this.tbMaxScans);
            this.Controls.Add(this.tbMinScans);
            this.Controls.Add(this.tbDiamOptimumRatio);
            this.Controls.Add(this.tbM20M30MaxDelta);
            this.Controls.Add(this.tbM20M30MaxSigma);
            this.Controls.Add(this.tbDampingFactor);
            this.Controls.Add(this.tbM13M14MaxDelta);
            this.Controls.Add(this.tbM13M14MaxSigma);
            this.Controls.Add(this.gbOAPFocus);
            this.Controls.Add(this.tableLayoutPanel19);
            this.Controls.Add(this.btnDn);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblTableSource);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.chkUseBeamsplitter);
            this.Controls.Add(this.gbSignal);
            this.Controls.Add(this.tableLayoutPanel18);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.gbLaser);
            this.Controls.Add(this.tableLayoutPanel20);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.gbIterations);
            this.Controls.Add(this.tableLayoutPanel21);
            this.Controls.Add(this.labelM13M14MaxDelta);
            this.Controls.Add(this.labelM13M14MaxSigma);
            this.Controls.Add(this.labelM20M30MaxDelta);
            this.Controls.Add(this.labelM20M30MaxSigma);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.labelDampingFactor);
            this.Controls.Add(this.tbAmpThreshold);
            this.Controls.Add(this.cbBeamDiameterConvention);
            this.Controls.Add(this.labelTipAndMeter);
            this.Controls.Add(this.labelUseBeamsplitter);
            this.Controls.Add(this.chkTipAndMeter);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_cbPolarizationDiscrete);
            this.Controls.Add(this.btnAutoRetunePulseRate);
            this.Controls.Add(this.cbChannels);
            this.Controls.Add(this.labelPalette);
            this.Controls.Add(this.labelChannel);
            this.Controls.Add(this.labelInterpolation);
            this.Controls.Add(this.rbtnM20M30);
            this.Controls.Add(this.rbtnMREF);
            this.Controls.Add(this.m_cbOptimizeChannels);
            this.Controls.Add(this.m_cbChannels);
            this.FormClosing += this.UtilityCalibrateIRMirrors_FormClosing;
            this.Load += this.UtilityCalibrateIRMirrors_Load;
            this.AutoScroll = true;
            this.Name = "UtilityCalibrateIRMirrors";
            this.Size = new System.Drawing.Size(2493, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripButton m_btnSelectOptimizationPoint;
    }
}
