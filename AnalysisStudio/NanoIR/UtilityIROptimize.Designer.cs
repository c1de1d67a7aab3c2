namespace AnalysisStudio.NanoIR
{
    partial class UtilityIROptimize
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit15 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit16 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit17 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit18 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityIROptimize));
            Lorvovia.Metric.DataValue dataValue5 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit21 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue6 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit23 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit27 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit33 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit45 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit35 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit46 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit37 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit38 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue11 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit31 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit32 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue12 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit29 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit30 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue13 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit39 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit40 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue14 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit41 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit42 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue15 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit43 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit44 = new Lorvovia.Metric.DataUnit();
            this.m_btnCalibrate = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnWriteToCalFile = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.m_tbXStartValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbYStartValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbXEndValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbYEndValue = new Lorvovia.Metric.DataTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_btnPan = new System.Windows.Forms.ToolStripButton();
            this.m_btnResetPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonImportCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonFocusCal = new System.Windows.Forms.ToolStripButton();
            this.buttonPulseTune = new System.Windows.Forms.ToolStripButton();
            this.buttonForceReset = new System.Windows.Forms.ToolStripButton();
            this.chkIRLaserOn = new System.Windows.Forms.ToolStripButton();
            this.chkAlignLaserOn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonEditChannels = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnBeamProfile = new System.Windows.Forms.ToolStripButton();
            this.m_btnAutoScan = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnUseSpectrum = new System.Windows.Forms.Button();
            this.m_polarizationMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_progressBar = new Lorvovia.Controls.TextProgressBar();
            this.m_btnExportCSV = new System.Windows.Forms.Button();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbTipPosition = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnMoveTipToFocus = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.m_gbMapView = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbMapPalette = new System.Windows.Forms.ComboBox();
            this.m_cbOptimizeChannels = new System.Windows.Forms.ComboBox();
            this.m_cbInterpolation = new System.Windows.Forms.ComboBox();
            this.btnAutoRetunePulseRate = new System.Windows.Forms.Button();
            this.labelPalette = new System.Windows.Forms.Label();
            this.labelChannel = new System.Windows.Forms.Label();
            this.labelInterpolation = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_map = new Lorvovia.Plot2D.PlotImageMap2D();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblShapeFunctionIntegral = new System.Windows.Forms.Label();
            this.m_lbOptimizationPoints = new System.Windows.Forms.ListBox();
            this.m_btnClearAll = new System.Windows.Forms.Button();
            this.m_lblXOffset = new System.Windows.Forms.Label();
            this.m_btnRemoveAll = new System.Windows.Forms.Button();
            this.m_lblYOffset = new System.Windows.Forms.Label();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_colorBar = new Lorvovia.Plot2D.PlotColorBar2D();
            this.gbOAPFocus = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDn = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.lblPosition = new System.Windows.Forms.Label();
            this.m_gbYParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_tbYResolution = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tbYOffset = new Lorvovia.Metric.DataTextBox();
            this.m_tbYRange = new Lorvovia.Metric.DataTextBox();
            this.m_gbIRParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbResolution = new Lorvovia.Metric.DataTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblScanRange = new System.Windows.Forms.Label();
            this.labelZoomLimitMin = new System.Windows.Forms.Label();
            this.labelZoomLimitMax = new System.Windows.Forms.Label();
            this.m_tbZoom = new System.Windows.Forms.TrackBar();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnPolarization = new System.Windows.Forms.Button();
            this.labelPolarization = new System.Windows.Forms.Label();
            this.m_tbPolarization = new Lorvovia.Metric.DataTextBox();
            this.m_cbPolarizationDiscrete = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbOversample = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.m_paramLaserPower = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.steeringSetSelectorPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rbUseM13M14 = new System.Windows.Forms.RadioButton();
            this.m_rbUseM20M30 = new System.Windows.Forms.RadioButton();
            this.rbUseTipSteering = new System.Windows.Forms.RadioButton();
            this.rbUseOAPXY = new System.Windows.Forms.RadioButton();
            this.paramRefArmAtten = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.cbRefArmAtten = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.m_rbtnDeflection = new System.Windows.Forms.RadioButton();
            this.m_rbtnPower = new System.Windows.Forms.RadioButton();
            this.m_gbXParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbXResolution = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbXOffset = new Lorvovia.Metric.DataTextBox();
            this.m_tbXRange = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_gbIRLaserStages = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_LaserSegments = new AnalysisStudio.Controls.SegmentControl();
            this.dataTextBox1 = new Lorvovia.Metric.DataTextBox();
            this.m_rtUseM20M30 = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXStartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYStartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXEndValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYEndValue)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.controlTAGroupBox1.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.m_gbTipPosition.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.m_gbMapView.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.gbOAPFocus.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.m_gbYParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYRange)).BeginInit();
            this.m_gbIRParams.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolution)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZoom)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumber)).BeginInit();
            this.m_paramPolarization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarization)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.m_paramLaserPowerDiscrete.SuspendLayout();
            this.m_paramLaserPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).BeginInit();
            this.steeringSetSelectorPanel.SuspendLayout();
            this.paramRefArmAtten.SuspendLayout();
            this.m_gbXParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXRange)).BeginInit();
            this.m_gbIRLaserStages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTextBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnCalibrate
            // 
            this.m_btnCalibrate.Location = new System.Drawing.Point(1, 3);
            this.m_btnCalibrate.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.m_btnCalibrate.Name = "m_btnCalibrate";
            this.m_btnCalibrate.Size = new System.Drawing.Size(145, 23);
            this.m_btnCalibrate.TabIndex = 0;
            this.m_btnCalibrate.Text = "Scan";
            this.toolTip1.SetToolTip(this.m_btnCalibrate, "Perform a single scan at the current wavenumber");
            this.m_btnCalibrate.UseVisualStyleBackColor = true;
            this.m_btnCalibrate.Click += new System.EventHandler(this.m_btnCalibrate_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.Location = new System.Drawing.Point(838, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 6;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(757, 3);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnWriteToCalFile
            // 
            this.m_btnWriteToCalFile.Location = new System.Drawing.Point(344, 3);
            this.m_btnWriteToCalFile.Name = "m_btnWriteToCalFile";
            this.m_btnWriteToCalFile.Size = new System.Drawing.Size(90, 23);
            this.m_btnWriteToCalFile.TabIndex = 3;
            this.m_btnWriteToCalFile.Text = "Write to cal file";
            this.m_btnWriteToCalFile.UseVisualStyleBackColor = true;
            this.m_btnWriteToCalFile.Visible = false;
            this.m_btnWriteToCalFile.Click += new System.EventHandler(this.m_btnWriteToCalFile_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(6, 40);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(50, 24);
            this.label12.TabIndex = 1;
            this.label12.Text = "y = 0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(372, 99);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(118, 16);
            this.label14.TabIndex = 52;
            this.label14.Text = "300 μm x 300 μm";
            // 
            // m_tbXStartValue
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit13;
            dataValue1.RangeMax = double.PositiveInfinity;
            dataValue1.RangeMin = double.NegativeInfinity;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 5;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit14;
            dataValue1.Value = 0D;
            this.m_tbXStartValue.DataValue = dataValue1;
            this.m_tbXStartValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbXStartValue.IncrementMin = 0D;
            this.m_tbXStartValue.IncrementPercent = 1D;
            this.m_tbXStartValue.Location = new System.Drawing.Point(104, 19);
            this.m_tbXStartValue.Name = "m_tbXStartValue";
            this.m_tbXStartValue.PrefixRange = null;
            this.m_tbXStartValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbXStartValue.TabIndex = 36;
            // 
            // m_tbYStartValue
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit15;
            dataValue2.RangeMax = 100000000D;
            dataValue2.RangeMin = -100000000D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 5;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Raman_Shift;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit16;
            dataValue2.Value = 0D;
            this.m_tbYStartValue.DataValue = dataValue2;
            this.m_tbYStartValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbYStartValue.IncrementMin = 0D;
            this.m_tbYStartValue.IncrementPercent = 1D;
            this.m_tbYStartValue.Location = new System.Drawing.Point(104, 19);
            this.m_tbYStartValue.Name = "m_tbYStartValue";
            this.m_tbYStartValue.PrefixRange = null;
            this.m_tbYStartValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbYStartValue.TabIndex = 36;
            // 
            // m_tbXEndValue
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit17;
            dataValue3.RangeMax = double.PositiveInfinity;
            dataValue3.RangeMin = double.NegativeInfinity;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 5;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit18;
            dataValue3.Value = 0D;
            this.m_tbXEndValue.DataValue = dataValue3;
            this.m_tbXEndValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbXEndValue.IncrementMin = 0D;
            this.m_tbXEndValue.IncrementPercent = 1D;
            this.m_tbXEndValue.Location = new System.Drawing.Point(104, 44);
            this.m_tbXEndValue.Name = "m_tbXEndValue";
            this.m_tbXEndValue.PrefixRange = null;
            this.m_tbXEndValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbXEndValue.TabIndex = 38;
            // 
            // m_tbYEndValue
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit19;
            dataValue4.RangeMax = 100000000D;
            dataValue4.RangeMin = -100000000D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 5;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Raman_Shift;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit20;
            dataValue4.Value = 0D;
            this.m_tbYEndValue.DataValue = dataValue4;
            this.m_tbYEndValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbYEndValue.IncrementMin = 0D;
            this.m_tbYEndValue.IncrementPercent = 1D;
            this.m_tbYEndValue.Location = new System.Drawing.Point(104, 44);
            this.m_tbYEndValue.Name = "m_tbYEndValue";
            this.m_tbYEndValue.PrefixRange = null;
            this.m_tbYEndValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbYEndValue.TabIndex = 38;
            // 
            // toolStrip1
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.toolStrip1, 2);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnPan,
            this.m_btnResetPan,
            this.toolStripButtonExportCSV,
            this.toolStripButtonImportCSV,
            this.toolStripSeparator1,
            this.buttonFocusCal,
            this.buttonPulseTune,
            this.buttonForceReset,
            this.chkIRLaserOn,
            this.chkAlignLaserOn,
            this.toolStripSeparator2,
            this.buttonEditChannels,
            this.toolStripSeparator3,
            this.m_btnBeamProfile});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(922, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_btnPan
            // 
            this.m_btnPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_btnPan.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPan.Image")));
            this.m_btnPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnPan.Name = "m_btnPan";
            this.m_btnPan.Size = new System.Drawing.Size(23, 22);
            this.m_btnPan.Text = "Pan";
            this.m_btnPan.Click += new System.EventHandler(this.m_btnPan_Click);
            // 
            // m_btnResetPan
            // 
            this.m_btnResetPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_btnResetPan.Image = ((System.Drawing.Image)(resources.GetObject("m_btnResetPan.Image")));
            this.m_btnResetPan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnResetPan.Name = "m_btnResetPan";
            this.m_btnResetPan.Size = new System.Drawing.Size(23, 22);
            this.m_btnResetPan.Text = "Reset Zoom and Pan";
            this.m_btnResetPan.Click += new System.EventHandler(this.m_btnResetPan_Click);
            // 
            // toolStripButtonExportCSV
            // 
            this.toolStripButtonExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExportCSV.Enabled = false;
            this.toolStripButtonExportCSV.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExportCSV.Image")));
            this.toolStripButtonExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExportCSV.Name = "toolStripButtonExportCSV";
            this.toolStripButtonExportCSV.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExportCSV.Text = "Export CSV...";
            this.toolStripButtonExportCSV.Click += new System.EventHandler(this.toolStripButtonExportCSV_Click);
            // 
            // toolStripButtonImportCSV
            // 
            this.toolStripButtonImportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonImportCSV.Name = "toolStripButtonImportCSV";
            this.toolStripButtonImportCSV.Size = new System.Drawing.Size(80, 22);
            this.toolStripButtonImportCSV.Text = "Import CSV...";
            this.toolStripButtonImportCSV.Click += new System.EventHandler(this.toolStripButtonImportCSV_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonFocusCal
            // 
            this.buttonFocusCal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonFocusCal.Name = "buttonFocusCal";
            this.buttonFocusCal.Size = new System.Drawing.Size(87, 22);
            this.buttonFocusCal.Text = "Focus Capture";
            this.buttonFocusCal.Visible = false;
            this.buttonFocusCal.Click += new System.EventHandler(this.buttonFocusCal_Click);
            // 
            // buttonPulseTune
            // 
            this.buttonPulseTune.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPulseTune.Image = ((System.Drawing.Image)(resources.GetObject("buttonPulseTune.Image")));
            this.buttonPulseTune.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPulseTune.Name = "buttonPulseTune";
            this.buttonPulseTune.Size = new System.Drawing.Size(23, 22);
            this.buttonPulseTune.Text = "Pulse Tune";
            this.buttonPulseTune.Click += new System.EventHandler(this.buttonPulseTune_Click);
            // 
            // buttonForceReset
            // 
            this.buttonForceReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonForceReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonForceReset.Image")));
            this.buttonForceReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonForceReset.Name = "buttonForceReset";
            this.buttonForceReset.Size = new System.Drawing.Size(23, 22);
            this.buttonForceReset.Text = "Auto Setpoint";
            this.buttonForceReset.Click += new System.EventHandler(this.buttonForceReset_Click);
            // 
            // chkIRLaserOn
            // 
            this.chkIRLaserOn.CheckOnClick = true;
            this.chkIRLaserOn.Image = ((System.Drawing.Image)(resources.GetObject("chkIRLaserOn.Image")));
            this.chkIRLaserOn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkIRLaserOn.Name = "chkIRLaserOn";
            this.chkIRLaserOn.Size = new System.Drawing.Size(37, 22);
            this.chkIRLaserOn.Text = "IR";
            this.chkIRLaserOn.ToolTipText = "Keep IR Laser On";
            this.chkIRLaserOn.Click += new System.EventHandler(this.chkIRLaserOn_Click);
            // 
            // chkAlignLaserOn
            // 
            this.chkAlignLaserOn.CheckOnClick = true;
            this.chkAlignLaserOn.Image = ((System.Drawing.Image)(resources.GetObject("chkAlignLaserOn.Image")));
            this.chkAlignLaserOn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chkAlignLaserOn.Name = "chkAlignLaserOn";
            this.chkAlignLaserOn.Size = new System.Drawing.Size(55, 22);
            this.chkAlignLaserOn.Text = "Align";
            this.chkAlignLaserOn.ToolTipText = "Keep Align Laser On";
            this.chkAlignLaserOn.Click += new System.EventHandler(this.chkAlignLaserOn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonEditChannels
            // 
            this.buttonEditChannels.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditChannels.Image")));
            this.buttonEditChannels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEditChannels.Name = "buttonEditChannels";
            this.buttonEditChannels.Size = new System.Drawing.Size(78, 22);
            this.buttonEditChannels.Text = "Settings...";
            this.buttonEditChannels.Click += new System.EventHandler(this.buttonEditChannels_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_btnBeamProfile
            // 
            this.m_btnBeamProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_btnBeamProfile.Image = ((System.Drawing.Image)(resources.GetObject("m_btnBeamProfile.Image")));
            this.m_btnBeamProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_btnBeamProfile.Name = "m_btnBeamProfile";
            this.m_btnBeamProfile.Size = new System.Drawing.Size(87, 22);
            this.m_btnBeamProfile.Text = "Beam Profile...";
            this.m_btnBeamProfile.Click += new System.EventHandler(this.m_btnBeamProfile_Click);
            // 
            // m_btnAutoScan
            // 
            this.m_btnAutoScan.Location = new System.Drawing.Point(152, 3);
            this.m_btnAutoScan.Name = "m_btnAutoScan";
            this.m_btnAutoScan.Size = new System.Drawing.Size(90, 23);
            this.m_btnAutoScan.TabIndex = 1;
            this.m_btnAutoScan.Text = "Auto Scan";
            this.toolTip1.SetToolTip(this.m_btnAutoScan, "Automatically scan selected wavenumbers");
            this.m_btnAutoScan.UseVisualStyleBackColor = true;
            this.m_btnAutoScan.Click += new System.EventHandler(this.m_btnAutoScan_Click);
            // 
            // m_btnUseSpectrum
            // 
            this.m_btnUseSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnUseSpectrum.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnUseSpectrum.Location = new System.Drawing.Point(6, 148);
            this.m_btnUseSpectrum.Name = "m_btnUseSpectrum";
            this.m_btnUseSpectrum.Size = new System.Drawing.Size(75, 20);
            this.m_btnUseSpectrum.TabIndex = 6;
            this.m_btnUseSpectrum.Text = "From Doc.";
            this.toolTip1.SetToolTip(this.m_btnUseSpectrum, "Add an optimization point for each peak of the most recent open spectrum");
            this.m_btnUseSpectrum.UseVisualStyleBackColor = true;
            this.m_btnUseSpectrum.Click += new System.EventHandler(this.m_btnUseSpectrum_Click);
            // 
            // m_polarizationMenu
            // 
            this.m_polarizationMenu.Name = "m_polarizationMenu";
            this.m_polarizationMenu.ShowImageMargin = false;
            this.m_polarizationMenu.Size = new System.Drawing.Size(36, 4);
            this.m_polarizationMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_polarizationMenu_Opening);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.m_progressBar, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnCalibrate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnAutoScan, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnWriteToCalFile, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnOK, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnCancel, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnExportCSV, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 726);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(916, 29);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_progressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_progressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_progressBar.Location = new System.Drawing.Point(440, 3);
            this.m_progressBar.Message = "";
            this.m_progressBar.MessageColor = System.Drawing.SystemColors.ControlText;
            this.m_progressBar.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.ShowPercent = false;
            this.m_progressBar.Size = new System.Drawing.Size(311, 23);
            this.m_progressBar.TabIndex = 4;
            // 
            // m_btnExportCSV
            // 
            this.m_btnExportCSV.Enabled = false;
            this.m_btnExportCSV.Location = new System.Drawing.Point(248, 3);
            this.m_btnExportCSV.Name = "m_btnExportCSV";
            this.m_btnExportCSV.Size = new System.Drawing.Size(90, 23);
            this.m_btnExportCSV.TabIndex = 2;
            this.m_btnExportCSV.Text = "Export to CSV...";
            this.m_btnExportCSV.UseVisualStyleBackColor = true;
            this.m_btnExportCSV.Visible = false;
            this.m_btnExportCSV.Click += new System.EventHandler(this.m_btnExportCSV_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.tableLayoutPanel6.Controls.Add(this.controlTAGroupBox1, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.m_gbYParams, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.m_gbIRParams, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_gbXParams, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.m_gbIRLaserStages, 1, 1);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 6;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(922, 761);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.CanCollapse = false;
            this.controlTAGroupBox1.CanResize = false;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel8);
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FadedView;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(9, 180);
            this.controlTAGroupBox1.Margin = new System.Windows.Forms.Padding(9, 6, 0, 3);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.controlTAGroupBox1.Size = new System.Drawing.Size(771, 540);
            this.controlTAGroupBox1.TabIndex = 5;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "Image";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.m_gbTipPosition, 2, 1);
            this.tableLayoutPanel8.Controls.Add(this.m_gbMapView, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_map, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.groupBox1, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.m_colorBar, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.gbOAPFocus, 2, 2);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(765, 524);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // m_gbTipPosition
            // 
            this.m_gbTipPosition.AutoSize = true;
            this.m_gbTipPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbTipPosition.BackColor = System.Drawing.Color.Transparent;
            this.m_gbTipPosition.Controls.Add(this.tableLayoutPanel12);
            this.m_gbTipPosition.Controls.Add(this.label18);
            this.m_gbTipPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbTipPosition.Location = new System.Drawing.Point(582, 181);
            this.m_gbTipPosition.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
            this.m_gbTipPosition.Name = "m_gbTipPosition";
            this.m_gbTipPosition.Size = new System.Drawing.Size(174, 52);
            this.m_gbTipPosition.TabIndex = 3;
            this.m_gbTipPosition.TabStop = false;
            this.m_gbTipPosition.Text = "Tip Position";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.m_btnMoveTipToFocus, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.tableLayoutPanel12.RowCount = 1;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(168, 33);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // m_btnMoveTipToFocus
            // 
            this.m_btnMoveTipToFocus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_btnMoveTipToFocus.Enabled = false;
            this.m_btnMoveTipToFocus.Location = new System.Drawing.Point(7, 3);
            this.m_btnMoveTipToFocus.Name = "m_btnMoveTipToFocus";
            this.m_btnMoveTipToFocus.Size = new System.Drawing.Size(154, 23);
            this.m_btnMoveTipToFocus.TabIndex = 0;
            this.m_btnMoveTipToFocus.Text = "Move Tip to Focus";
            this.m_btnMoveTipToFocus.UseVisualStyleBackColor = true;
            this.m_btnMoveTipToFocus.Click += new System.EventHandler(this.m_btnMoveTipToFocus_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(40, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Palette";
            // 
            // m_gbMapView
            // 
            this.m_gbMapView.AutoSize = true;
            this.m_gbMapView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbMapView.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMapView.Controls.Add(this.tableLayoutPanel10);
            this.m_gbMapView.Controls.Add(this.label11);
            this.m_gbMapView.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbMapView.Location = new System.Drawing.Point(582, 3);
            this.m_gbMapView.Margin = new System.Windows.Forms.Padding(6, 0, 3, 6);
            this.m_gbMapView.Name = "m_gbMapView";
            this.m_gbMapView.Size = new System.Drawing.Size(174, 169);
            this.m_gbMapView.TabIndex = 2;
            this.m_gbMapView.TabStop = false;
            this.m_gbMapView.Text = "Options";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.m_cbMapPalette, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.m_cbOptimizeChannels, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.m_cbInterpolation, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.btnAutoRetunePulseRate, 0, 6);
            this.tableLayoutPanel10.Controls.Add(this.labelPalette, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelChannel, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.labelInterpolation, 0, 4);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.tableLayoutPanel10.RowCount = 7;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(168, 150);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // m_cbMapPalette
            // 
            this.m_cbMapPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbMapPalette.FormattingEnabled = true;
            this.m_cbMapPalette.Location = new System.Drawing.Point(7, 15);
            this.m_cbMapPalette.Name = "m_cbMapPalette";
            this.m_cbMapPalette.Size = new System.Drawing.Size(154, 21);
            this.m_cbMapPalette.TabIndex = 1;
            this.m_cbMapPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbMapPalette_SelectedIndexChanged);
            // 
            // m_cbOptimizeChannels
            // 
            this.m_cbOptimizeChannels.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbOptimizeChannels.FormattingEnabled = true;
            this.m_cbOptimizeChannels.Location = new System.Drawing.Point(7, 54);
            this.m_cbOptimizeChannels.Name = "m_cbOptimizeChannels";
            this.m_cbOptimizeChannels.Size = new System.Drawing.Size(154, 21);
            this.m_cbOptimizeChannels.TabIndex = 3;
            // 
            // m_cbInterpolation
            // 
            this.m_cbInterpolation.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbInterpolation.FormattingEnabled = true;
            this.m_cbInterpolation.Location = new System.Drawing.Point(7, 93);
            this.m_cbInterpolation.Name = "m_cbInterpolation";
            this.m_cbInterpolation.Size = new System.Drawing.Size(154, 21);
            this.m_cbInterpolation.TabIndex = 5;
            // 
            // btnAutoRetunePulseRate
            // 
            this.btnAutoRetunePulseRate.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAutoRetunePulseRate.Location = new System.Drawing.Point(7, 120);
            this.btnAutoRetunePulseRate.Name = "btnAutoRetunePulseRate";
            this.btnAutoRetunePulseRate.Size = new System.Drawing.Size(154, 23);
            this.btnAutoRetunePulseRate.TabIndex = 6;
            this.btnAutoRetunePulseRate.Text = "Auto-tune Pulse Rate";
            this.btnAutoRetunePulseRate.UseVisualStyleBackColor = true;
            this.btnAutoRetunePulseRate.Visible = false;
            this.btnAutoRetunePulseRate.Click += new System.EventHandler(this.btnAutoRetunePulseRate_Click);
            // 
            // labelPalette
            // 
            this.labelPalette.AutoSize = true;
            this.labelPalette.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPalette.Location = new System.Drawing.Point(7, 0);
            this.labelPalette.Name = "labelPalette";
            this.labelPalette.Size = new System.Drawing.Size(34, 12);
            this.labelPalette.TabIndex = 0;
            this.labelPalette.Text = "Palette";
            // 
            // labelChannel
            // 
            this.labelChannel.AutoSize = true;
            this.labelChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChannel.Location = new System.Drawing.Point(7, 39);
            this.labelChannel.Name = "labelChannel";
            this.labelChannel.Size = new System.Drawing.Size(39, 12);
            this.labelChannel.TabIndex = 2;
            this.labelChannel.Text = "Channel";
            // 
            // labelInterpolation
            // 
            this.labelInterpolation.AutoSize = true;
            this.labelInterpolation.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInterpolation.Location = new System.Drawing.Point(7, 78);
            this.labelInterpolation.Name = "labelInterpolation";
            this.labelInterpolation.Size = new System.Drawing.Size(56, 12);
            this.labelInterpolation.TabIndex = 4;
            this.labelInterpolation.Text = "Interpolation";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Palette";
            // 
            // m_map
            // 
            this.m_map.AutoSize = true;
            this.m_map.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_map.AxisUseVertexUnits = true;
            this.m_map.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_map.CursorType = Lorvovia.Plot.PlotCursorType.CrossHair;
            this.m_map.DisplayAbsolutePosition = true;
            this.m_map.DisplayAngle = 0D;
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.HasBorder = true;
            this.m_map.HeightMapMode = Lorvovia.Plot2D.HeightMapDisplayMode.None;
            this.m_map.InputEnabled = true;
            this.m_map.Location = new System.Drawing.Point(9, 9);
            this.m_map.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.m_map.Name = "m_map";
            this.m_map.PrimaryHeightMapDataType = "";
            this.tableLayoutPanel8.SetRowSpan(this.m_map, 4);
            this.m_map.Size = new System.Drawing.Size(498, 506);
            this.m_map.TabIndex = 0;
            this.m_map.ZMax = 1F;
            this.m_map.ZMin = 0F;
            this.m_map.ZoomValue = 1F;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.tableLayoutPanel11);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(582, 297);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6, 3, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(174, 219);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Optimized positions";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Controls.Add(this.m_lblShapeFunctionIntegral, 0, 3);
            this.tableLayoutPanel11.Controls.Add(this.m_lbOptimizationPoints, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.m_btnClearAll, 1, 6);
            this.tableLayoutPanel11.Controls.Add(this.m_lblXOffset, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.m_btnRemoveAll, 1, 5);
            this.tableLayoutPanel11.Controls.Add(this.m_lblYOffset, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.m_btnUseSpectrum, 0, 5);
            this.tableLayoutPanel11.Controls.Add(this.m_btnAdd, 0, 4);
            this.tableLayoutPanel11.Controls.Add(this.m_btnRemove, 1, 4);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel11.RowCount = 7;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.Size = new System.Drawing.Size(168, 200);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // m_lblShapeFunctionIntegral
            // 
            this.m_lblShapeFunctionIntegral.AutoSize = true;
            this.m_lblShapeFunctionIntegral.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.SetColumnSpan(this.m_lblShapeFunctionIntegral, 2);
            this.m_lblShapeFunctionIntegral.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblShapeFunctionIntegral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblShapeFunctionIntegral.Location = new System.Drawing.Point(6, 93);
            this.m_lblShapeFunctionIntegral.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblShapeFunctionIntegral.Name = "m_lblShapeFunctionIntegral";
            this.m_lblShapeFunctionIntegral.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_lblShapeFunctionIntegral.Size = new System.Drawing.Size(40, 23);
            this.m_lblShapeFunctionIntegral.TabIndex = 3;
            this.m_lblShapeFunctionIntegral.Text = "∫ = 1";
            // 
            // m_lbOptimizationPoints
            // 
            this.tableLayoutPanel11.SetColumnSpan(this.m_lbOptimizationPoints, 2);
            this.m_lbOptimizationPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lbOptimizationPoints.FormattingEnabled = true;
            this.m_lbOptimizationPoints.Location = new System.Drawing.Point(6, 6);
            this.m_lbOptimizationPoints.Name = "m_lbOptimizationPoints";
            this.m_lbOptimizationPoints.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_lbOptimizationPoints.Size = new System.Drawing.Size(156, 26);
            this.m_lbOptimizationPoints.TabIndex = 0;
            this.m_lbOptimizationPoints.SelectedIndexChanged += new System.EventHandler(this.m_lbOptimizationPoints_SelectedIndexChanged);
            // 
            // m_btnClearAll
            // 
            this.m_btnClearAll.Enabled = false;
            this.m_btnClearAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnClearAll.Location = new System.Drawing.Point(87, 174);
            this.m_btnClearAll.Name = "m_btnClearAll";
            this.m_btnClearAll.Size = new System.Drawing.Size(75, 20);
            this.m_btnClearAll.TabIndex = 8;
            this.m_btnClearAll.Text = "Clear All";
            this.m_btnClearAll.UseVisualStyleBackColor = true;
            this.m_btnClearAll.Click += new System.EventHandler(this.m_btnClearAll_Click);
            // 
            // m_lblXOffset
            // 
            this.m_lblXOffset.AutoSize = true;
            this.m_lblXOffset.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.SetColumnSpan(this.m_lblXOffset, 2);
            this.m_lblXOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXOffset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblXOffset.Location = new System.Drawing.Point(6, 35);
            this.m_lblXOffset.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.m_lblXOffset.Name = "m_lblXOffset";
            this.m_lblXOffset.Size = new System.Drawing.Size(42, 20);
            this.m_lblXOffset.TabIndex = 1;
            this.m_lblXOffset.Text = "x = 0";
            // 
            // m_btnRemoveAll
            // 
            this.m_btnRemoveAll.Enabled = false;
            this.m_btnRemoveAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnRemoveAll.Location = new System.Drawing.Point(87, 148);
            this.m_btnRemoveAll.Name = "m_btnRemoveAll";
            this.m_btnRemoveAll.Size = new System.Drawing.Size(75, 20);
            this.m_btnRemoveAll.TabIndex = 7;
            this.m_btnRemoveAll.Text = "Clear List";
            this.m_btnRemoveAll.UseVisualStyleBackColor = true;
            this.m_btnRemoveAll.Click += new System.EventHandler(this.m_btnRemoveAll_Click);
            // 
            // m_lblYOffset
            // 
            this.m_lblYOffset.AutoSize = true;
            this.m_lblYOffset.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.SetColumnSpan(this.m_lblYOffset, 2);
            this.m_lblYOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYOffset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblYOffset.Location = new System.Drawing.Point(6, 64);
            this.m_lblYOffset.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblYOffset.Name = "m_lblYOffset";
            this.m_lblYOffset.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_lblYOffset.Size = new System.Drawing.Size(42, 23);
            this.m_lblYOffset.TabIndex = 2;
            this.m_lblYOffset.Text = "y = 0";
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnAdd.Location = new System.Drawing.Point(6, 122);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(75, 20);
            this.m_btnAdd.TabIndex = 4;
            this.m_btnAdd.Text = "Add";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Enabled = false;
            this.m_btnRemove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnRemove.Location = new System.Drawing.Point(87, 122);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(75, 20);
            this.m_btnRemove.TabIndex = 5;
            this.m_btnRemove.Text = "Remove";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_colorBar
            // 
            this.m_colorBar.AutoSize = true;
            this.m_colorBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_colorBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_colorBar.HasBorder = true;
            this.m_colorBar.Location = new System.Drawing.Point(513, 9);
            this.m_colorBar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.m_colorBar.MinimumSize = new System.Drawing.Size(60, 0);
            this.m_colorBar.Name = "m_colorBar";
            this.m_colorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            this.tableLayoutPanel8.SetRowSpan(this.m_colorBar, 4);
            this.m_colorBar.ShowTicks = true;
            this.m_colorBar.Size = new System.Drawing.Size(60, 506);
            this.m_colorBar.TabIndex = 1;
            // 
            // gbOAPFocus
            // 
            this.gbOAPFocus.AutoSize = true;
            this.gbOAPFocus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbOAPFocus.Controls.Add(this.tableLayoutPanel13);
            this.gbOAPFocus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOAPFocus.Location = new System.Drawing.Point(582, 242);
            this.gbOAPFocus.Margin = new System.Windows.Forms.Padding(6, 3, 3, 6);
            this.gbOAPFocus.Name = "gbOAPFocus";
            this.gbOAPFocus.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.gbOAPFocus.Size = new System.Drawing.Size(174, 46);
            this.gbOAPFocus.TabIndex = 4;
            this.gbOAPFocus.TabStop = false;
            this.gbOAPFocus.Text = "IR Focus";
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel13.ColumnCount = 3;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.Controls.Add(this.btnDn, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.btnUp, 2, 0);
            this.tableLayoutPanel13.Controls.Add(this.lblPosition, 1, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(168, 30);
            this.tableLayoutPanel13.TabIndex = 0;
            // 
            // btnDn
            // 
            this.btnDn.FlatAppearance.BorderSize = 0;
            this.btnDn.Image = ((System.Drawing.Image)(resources.GetObject("btnDn.Image")));
            this.btnDn.Location = new System.Drawing.Point(7, 3);
            this.btnDn.Name = "btnDn";
            this.btnDn.Size = new System.Drawing.Size(24, 24);
            this.btnDn.TabIndex = 0;
            this.btnDn.UseVisualStyleBackColor = true;
            this.btnDn.MouseCaptureChanged += new System.EventHandler(this.btnDn_MouseCaptureChanged);
            this.btnDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDn_MouseDown);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(137, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 24);
            this.btnUp.TabIndex = 2;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.MouseCaptureChanged += new System.EventHandler(this.btnUp_MouseCaptureChanged);
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            // 
            // lblPosition
            // 
            this.lblPosition.AutoEllipsis = true;
            this.lblPosition.AutoSize = true;
            this.lblPosition.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPosition.Location = new System.Drawing.Point(34, 9);
            this.lblPosition.Margin = new System.Windows.Forms.Padding(0, 9, 0, 3);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(100, 13);
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Text = "11000 pt";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_gbYParams
            // 
            this.m_gbYParams.AutoSize = true;
            this.m_gbYParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbYParams.CanCollapse = true;
            this.m_gbYParams.CanResize = true;
            this.m_gbYParams.CollapseWidth = 15;
            this.m_gbYParams.Controls.Add(this.label6);
            this.m_gbYParams.Controls.Add(this.label8);
            this.m_gbYParams.Controls.Add(this.m_tbYResolution);
            this.m_gbYParams.Controls.Add(this.label7);
            this.m_gbYParams.Controls.Add(this.m_tbYOffset);
            this.m_gbYParams.Controls.Add(this.m_tbYRange);
            this.m_gbYParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbYParams.Expanded = true;
            this.m_gbYParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FadedView;
            this.m_gbYParams.FillColor = System.Drawing.Color.White;
            this.m_gbYParams.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbYParams.Location = new System.Drawing.Point(6, 180);
            this.m_gbYParams.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_gbYParams.MinimumExpandWidth = 20;
            this.m_gbYParams.Name = "m_gbYParams";
            this.m_gbYParams.Size = new System.Drawing.Size(774, 1);
            this.m_gbYParams.TabIndex = 2;
            this.m_gbYParams.TabStop = false;
            this.m_gbYParams.Text = "Y Axis";
            this.m_gbYParams.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(6, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Range";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(6, 47);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Offset";
            // 
            // m_tbYResolution
            // 
            dataUnit21.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit21.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit21;
            dataValue5.RangeMax = 0.01D;
            dataValue5.RangeMin = 9.9999999999999995E-08D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 5;
            dataUnit9.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue5.Units = dataUnit9;
            dataValue5.Value = 0.000003D;
            this.m_tbYResolution.DataValue = dataValue5;
            this.m_tbYResolution.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbYResolution.IncrementMin = 0D;
            this.m_tbYResolution.IncrementPercent = 1D;
            this.m_tbYResolution.Location = new System.Drawing.Point(345, 19);
            this.m_tbYResolution.Name = "m_tbYResolution";
            this.m_tbYResolution.PrefixRange = null;
            this.m_tbYResolution.Size = new System.Drawing.Size(100, 20);
            this.m_tbYResolution.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(267, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "Resolution";
            // 
            // m_tbYOffset
            // 
            dataUnit23.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit23.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = dataUnit23;
            dataValue6.RangeMax = 0.01D;
            dataValue6.RangeMin = -0.01D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 5;
            dataUnit11.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue6.Units = dataUnit11;
            dataValue6.Value = 0D;
            this.m_tbYOffset.DataValue = dataValue6;
            this.m_tbYOffset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbYOffset.IncrementMin = 0D;
            this.m_tbYOffset.IncrementPercent = 1D;
            this.m_tbYOffset.Location = new System.Drawing.Point(104, 44);
            this.m_tbYOffset.Name = "m_tbYOffset";
            this.m_tbYOffset.PrefixRange = null;
            this.m_tbYOffset.Size = new System.Drawing.Size(100, 20);
            this.m_tbYOffset.TabIndex = 4;
            // 
            // m_tbYRange
            // 
            dataUnit27.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit27.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit27;
            dataValue7.RangeMax = 0.01D;
            dataValue7.RangeMin = 9.9999999999999995E-08D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 5;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue7.Units = dataUnit12;
            dataValue7.Value = 5E-05D;
            this.m_tbYRange.DataValue = dataValue7;
            this.m_tbYRange.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbYRange.IncrementMin = 0D;
            this.m_tbYRange.IncrementPercent = 1D;
            this.m_tbYRange.Location = new System.Drawing.Point(104, 19);
            this.m_tbYRange.Name = "m_tbYRange";
            this.m_tbYRange.PrefixRange = null;
            this.m_tbYRange.Size = new System.Drawing.Size(100, 20);
            this.m_tbYRange.TabIndex = 3;
            // 
            // m_gbIRParams
            // 
            this.m_gbIRParams.AutoSize = true;
            this.m_gbIRParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbIRParams.CanCollapse = true;
            this.m_gbIRParams.CanResize = true;
            this.m_gbIRParams.CollapseWidth = 15;
            this.m_gbIRParams.Controls.Add(this.tableLayoutPanel5);
            this.m_gbIRParams.Controls.Add(this.label15);
            this.m_gbIRParams.Controls.Add(this.m_rbtnDeflection);
            this.m_gbIRParams.Controls.Add(this.m_rbtnPower);
            this.m_gbIRParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbIRParams.Expanded = true;
            this.m_gbIRParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FadedView;
            this.m_gbIRParams.FillColor = System.Drawing.Color.White;
            this.m_gbIRParams.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbIRParams.Location = new System.Drawing.Point(9, 28);
            this.m_gbIRParams.Margin = new System.Windows.Forms.Padding(9, 3, 0, 0);
            this.m_gbIRParams.MinimumExpandWidth = 20;
            this.m_gbIRParams.Name = "m_gbIRParams";
            this.m_gbIRParams.Size = new System.Drawing.Size(771, 146);
            this.m_gbIRParams.TabIndex = 1;
            this.m_gbIRParams.TabStop = false;
            this.m_gbIRParams.Text = "Configuration";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel9, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel7, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_paramPolarization, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.steeringSetSelectorPanel, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.paramRefArmAtten, 2, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(765, 127);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel9.Controls.Add(this.m_tbResolution, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.label16, 0, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(579, 57);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(180, 20);
            this.tableLayoutPanel9.TabIndex = 6;
            // 
            // m_tbResolution
            // 
            dataUnit33.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit33.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = dataUnit33;
            dataValue8.RangeMax = 65D;
            dataValue8.RangeMin = 3D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 2;
            dataUnit45.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit45.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.Units = dataUnit45;
            dataValue8.Value = 7D;
            this.m_tbResolution.DataValue = dataValue8;
            this.m_tbResolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbResolution.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbResolution.IncrementMin = 0D;
            this.m_tbResolution.IncrementPercent = 1D;
            this.m_tbResolution.Location = new System.Drawing.Point(100, 0);
            this.m_tbResolution.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbResolution.Name = "m_tbResolution";
            this.m_tbResolution.PrefixRange = null;
            this.m_tbResolution.Size = new System.Drawing.Size(80, 20);
            this.m_tbResolution.TabIndex = 1;
            this.m_tbResolution.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbResolution_ValueUpdated);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Dock = System.Windows.Forms.DockStyle.Right;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(36, 3);
            this.label16.Margin = new System.Windows.Forms.Padding(3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(61, 14);
            this.label16.TabIndex = 0;
            this.label16.Text = "Points/Line";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 6;
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel7, 4);
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel7.Controls.Add(this.m_lblScanRange, 4, 0);
            this.tableLayoutPanel7.Controls.Add(this.labelZoomLimitMin, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.labelZoomLimitMax, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_tbZoom, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 84);
            this.tableLayoutPanel7.MaximumSize = new System.Drawing.Size(0, 40);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(759, 40);
            this.tableLayoutPanel7.TabIndex = 7;
            // 
            // m_lblScanRange
            // 
            this.m_lblScanRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblScanRange.AutoSize = true;
            this.m_lblScanRange.BackColor = System.Drawing.Color.Transparent;
            this.m_lblScanRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblScanRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lblScanRange.Location = new System.Drawing.Point(558, 12);
            this.m_lblScanRange.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.m_lblScanRange.MinimumSize = new System.Drawing.Size(140, 0);
            this.m_lblScanRange.Name = "m_lblScanRange";
            this.m_lblScanRange.Padding = new System.Windows.Forms.Padding(0, 0, 12, 0);
            this.m_lblScanRange.Size = new System.Drawing.Size(140, 16);
            this.m_lblScanRange.TabIndex = 3;
            this.m_lblScanRange.Text = "400 μm x 400 μm";
            // 
            // labelZoomLimitMin
            // 
            this.labelZoomLimitMin.AutoSize = true;
            this.labelZoomLimitMin.BackColor = System.Drawing.Color.Transparent;
            this.labelZoomLimitMin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelZoomLimitMin.Location = new System.Drawing.Point(414, 13);
            this.labelZoomLimitMin.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.labelZoomLimitMin.Name = "labelZoomLimitMin";
            this.labelZoomLimitMin.Size = new System.Drawing.Size(36, 13);
            this.labelZoomLimitMin.TabIndex = 2;
            this.labelZoomLimitMin.Text = "50 μm";
            // 
            // labelZoomLimitMax
            // 
            this.labelZoomLimitMax.AutoSize = true;
            this.labelZoomLimitMax.BackColor = System.Drawing.Color.Transparent;
            this.labelZoomLimitMax.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelZoomLimitMax.Location = new System.Drawing.Point(9, 13);
            this.labelZoomLimitMax.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.labelZoomLimitMax.Name = "labelZoomLimitMax";
            this.labelZoomLimitMax.Size = new System.Drawing.Size(42, 13);
            this.labelZoomLimitMax.TabIndex = 0;
            this.labelZoomLimitMax.Text = "800 μm";
            // 
            // m_tbZoom
            // 
            this.m_tbZoom.BackColor = System.Drawing.Color.White;
            this.m_tbZoom.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbZoom.LargeChange = 1;
            this.m_tbZoom.Location = new System.Drawing.Point(57, 9);
            this.m_tbZoom.Maximum = 4;
            this.m_tbZoom.Name = "m_tbZoom";
            this.m_tbZoom.RightToLeftLayout = true;
            this.m_tbZoom.Size = new System.Drawing.Size(351, 45);
            this.m_tbZoom.TabIndex = 1;
            this.m_tbZoom.Value = 1;
            this.m_tbZoom.Scroll += new System.EventHandler(this.m_tbZoom_Scroll);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbWavenumber, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 3);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(9, 3, 6, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(176, 21);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Wavenumber";
            // 
            // m_tbWavenumber
            // 
            dataUnit35.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit35.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit35;
            dataValue9.RangeMax = 40D;
            dataValue9.RangeMin = 10D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 0;
            dataUnit46.Metric = Lorvovia.Metric.Metric.Inverse_Length;
            dataUnit46.Prefix = Lorvovia.Metric.Prefix.Centi;
            dataValue9.Units = dataUnit46;
            dataValue9.Value = 10D;
            this.m_tbWavenumber.DataValue = dataValue9;
            this.m_tbWavenumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbWavenumber.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbWavenumber.IncrementMin = 0D;
            this.m_tbWavenumber.IncrementPercent = 1D;
            this.m_tbWavenumber.Location = new System.Drawing.Point(96, 0);
            this.m_tbWavenumber.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbWavenumber.Name = "m_tbWavenumber";
            this.m_tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.Centi};
            this.m_tbWavenumber.Size = new System.Drawing.Size(80, 20);
            this.m_tbWavenumber.TabIndex = 1;
            // 
            // m_paramPolarization
            // 
            this.m_paramPolarization.ColumnCount = 4;
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramPolarization.Controls.Add(this.m_btnPolarization, 3, 0);
            this.m_paramPolarization.Controls.Add(this.labelPolarization, 0, 0);
            this.m_paramPolarization.Controls.Add(this.m_tbPolarization, 2, 0);
            this.m_paramPolarization.Controls.Add(this.m_cbPolarizationDiscrete, 1, 0);
            this.m_paramPolarization.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_paramPolarization.Location = new System.Drawing.Point(579, 3);
            this.m_paramPolarization.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.m_paramPolarization.Name = "m_paramPolarization";
            this.m_paramPolarization.RowCount = 1;
            this.m_paramPolarization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.m_paramPolarization.Size = new System.Drawing.Size(180, 21);
            this.m_paramPolarization.TabIndex = 5;
            // 
            // m_btnPolarization
            // 
            this.m_btnPolarization.BackColor = System.Drawing.Color.White;
            this.m_btnPolarization.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnPolarization.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.m_btnPolarization.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.m_btnPolarization.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_btnPolarization.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.m_btnPolarization.Image = ((System.Drawing.Image)(resources.GetObject("m_btnPolarization.Image")));
            this.m_btnPolarization.Location = new System.Drawing.Point(164, 0);
            this.m_btnPolarization.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnPolarization.Name = "m_btnPolarization";
            this.m_btnPolarization.Size = new System.Drawing.Size(16, 21);
            this.m_btnPolarization.TabIndex = 3;
            this.m_btnPolarization.UseVisualStyleBackColor = false;
            this.m_btnPolarization.Click += new System.EventHandler(this.m_btnPolarization_Click);
            // 
            // labelPolarization
            // 
            this.labelPolarization.AutoSize = true;
            this.labelPolarization.BackColor = System.Drawing.Color.Transparent;
            this.labelPolarization.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelPolarization.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPolarization.Location = new System.Drawing.Point(5, 3);
            this.labelPolarization.Margin = new System.Windows.Forms.Padding(3);
            this.labelPolarization.Name = "labelPolarization";
            this.labelPolarization.Size = new System.Drawing.Size(28, 15);
            this.labelPolarization.TabIndex = 0;
            this.labelPolarization.Text = "Polarization";
            // 
            // m_tbPolarization
            // 
            dataUnit37.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit37.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = dataUnit37;
            dataValue10.RangeMax = 90D;
            dataValue10.RangeMin = -90D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 0;
            dataUnit38.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit38.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.Units = dataUnit38;
            dataValue10.Value = 0D;
            this.m_tbPolarization.DataValue = dataValue10;
            this.m_tbPolarization.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbPolarization.IncrementMin = 0D;
            this.m_tbPolarization.IncrementPercent = 1D;
            this.m_tbPolarization.Location = new System.Drawing.Point(100, 0);
            this.m_tbPolarization.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_tbPolarization.Size = new System.Drawing.Size(64, 20);
            this.m_tbPolarization.TabIndex = 2;
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.FormattingEnabled = true;
            this.m_cbPolarizationDiscrete.Location = new System.Drawing.Point(36, 0);
            this.m_cbPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0);
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(64, 21);
            this.m_cbPolarizationDiscrete.TabIndex = 1;
            this.m_cbPolarizationDiscrete.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_cbOversample, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(197, 3);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(179, 21);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(29, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Co-averages";
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbOversample.FormattingEnabled = true;
            this.m_cbOversample.Items.AddRange(new object[] {
            "1x (disabled)",
            "2x",
            "4x",
            "8x",
            "16x",
            "32x",
            "64x",
            "128x",
            "256x"});
            this.m_cbOversample.Location = new System.Drawing.Point(99, 0);
            this.m_cbOversample.Margin = new System.Windows.Forms.Padding(0);
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Size = new System.Drawing.Size(80, 21);
            this.m_cbOversample.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.m_paramLaserPowerDiscrete, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_paramLaserPower, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(382, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(191, 54);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // m_paramLaserPowerDiscrete
            // 
            this.m_paramLaserPowerDiscrete.ColumnCount = 2;
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_paramLaserPowerDiscrete.Controls.Add(this.label17, 0, 0);
            this.m_paramLaserPowerDiscrete.Controls.Add(this.m_cbLaserPowerDiscrete, 1, 0);
            this.m_paramLaserPowerDiscrete.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_paramLaserPowerDiscrete.Location = new System.Drawing.Point(6, 30);
            this.m_paramLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.m_paramLaserPowerDiscrete.Name = "m_paramLaserPowerDiscrete";
            this.m_paramLaserPowerDiscrete.RowCount = 1;
            this.m_paramLaserPowerDiscrete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramLaserPowerDiscrete.Size = new System.Drawing.Size(179, 21);
            this.m_paramLaserPowerDiscrete.TabIndex = 1;
            this.m_paramLaserPowerDiscrete.Visible = false;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(59, 3);
            this.label17.Margin = new System.Windows.Forms.Padding(3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Power";
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbLaserPowerDiscrete.FormattingEnabled = true;
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(99, 0);
            this.m_cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(80, 21);
            this.m_cbLaserPowerDiscrete.TabIndex = 1;
            // 
            // m_paramLaserPower
            // 
            this.m_paramLaserPower.ColumnCount = 2;
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.m_paramLaserPower.Controls.Add(this.m_tbLaserPower, 1, 0);
            this.m_paramLaserPower.Controls.Add(this.label10, 0, 0);
            this.m_paramLaserPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_paramLaserPower.Location = new System.Drawing.Point(6, 3);
            this.m_paramLaserPower.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.m_paramLaserPower.Name = "m_paramLaserPower";
            this.m_paramLaserPower.RowCount = 1;
            this.m_paramLaserPower.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramLaserPower.Size = new System.Drawing.Size(179, 21);
            this.m_paramLaserPower.TabIndex = 0;
            // 
            // m_tbLaserPower
            // 
            dataUnit31.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit31.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue11.DenomUnits = dataUnit31;
            dataValue11.RangeMax = 100D;
            dataValue11.RangeMin = -100D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 2;
            dataUnit32.Metric = Lorvovia.Metric.Metric.Power;
            dataUnit32.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue11.Units = dataUnit32;
            dataValue11.Value = 100D;
            this.m_tbLaserPower.DataValue = dataValue11;
            this.m_tbLaserPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbLaserPower.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbLaserPower.IncrementMin = 0D;
            this.m_tbLaserPower.IncrementPercent = 1D;
            this.m_tbLaserPower.Location = new System.Drawing.Point(99, 0);
            this.m_tbLaserPower.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.PrefixRange = null;
            this.m_tbLaserPower.Size = new System.Drawing.Size(80, 20);
            this.m_tbLaserPower.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(59, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Power";
            // 
            // steeringSetSelectorPanel
            // 
            this.steeringSetSelectorPanel.AutoSize = true;
            this.steeringSetSelectorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.SetColumnSpan(this.steeringSetSelectorPanel, 2);
            this.steeringSetSelectorPanel.Controls.Add(this.m_rbUseM13M14);
            this.steeringSetSelectorPanel.Controls.Add(this.m_rbUseM20M30);
            this.steeringSetSelectorPanel.Controls.Add(this.rbUseTipSteering);
            this.steeringSetSelectorPanel.Controls.Add(this.rbUseOAPXY);
            this.steeringSetSelectorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.steeringSetSelectorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.steeringSetSelectorPanel.Location = new System.Drawing.Point(12, 57);
            this.steeringSetSelectorPanel.Margin = new System.Windows.Forms.Padding(12, 3, 6, 3);
            this.steeringSetSelectorPanel.Name = "steeringSetSelectorPanel";
            this.steeringSetSelectorPanel.Size = new System.Drawing.Size(364, 21);
            this.steeringSetSelectorPanel.TabIndex = 2;
            // 
            // m_rbUseM13M14
            // 
            this.m_rbUseM13M14.AutoSize = true;
            this.m_rbUseM13M14.Checked = true;
            this.m_rbUseM13M14.Location = new System.Drawing.Point(3, 1);
            this.m_rbUseM13M14.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbUseM13M14.Name = "m_rbUseM13M14";
            this.m_rbUseM13M14.Size = new System.Drawing.Size(72, 17);
            this.m_rbUseM13M14.TabIndex = 0;
            this.m_rbUseM13M14.TabStop = true;
            this.m_rbUseM13M14.Text = "M13/M14";
            this.m_rbUseM13M14.UseVisualStyleBackColor = true;
            this.m_rbUseM13M14.CheckedChanged += new System.EventHandler(this.m_rbSteeringSet_CheckedChanged);
            // 
            // m_rbUseM20M30
            // 
            this.m_rbUseM20M30.AutoSize = true;
            this.m_rbUseM20M30.Location = new System.Drawing.Point(81, 1);
            this.m_rbUseM20M30.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbUseM20M30.Name = "m_rbUseM20M30";
            this.m_rbUseM20M30.Size = new System.Drawing.Size(72, 17);
            this.m_rbUseM20M30.TabIndex = 1;
            this.m_rbUseM20M30.Text = "M20/M30";
            this.m_rbUseM20M30.UseVisualStyleBackColor = true;
            this.m_rbUseM20M30.CheckedChanged += new System.EventHandler(this.m_rbSteeringSet_CheckedChanged);
            // 
            // rbUseTipSteering
            // 
            this.rbUseTipSteering.AutoSize = true;
            this.rbUseTipSteering.Location = new System.Drawing.Point(159, 1);
            this.rbUseTipSteering.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.rbUseTipSteering.Name = "rbUseTipSteering";
            this.rbUseTipSteering.Size = new System.Drawing.Size(70, 17);
            this.rbUseTipSteering.TabIndex = 2;
            this.rbUseTipSteering.TabStop = true;
            this.rbUseTipSteering.Text = "Move Tip";
            this.rbUseTipSteering.UseVisualStyleBackColor = true;
            this.rbUseTipSteering.CheckedChanged += new System.EventHandler(this.m_rbSteeringSet_CheckedChanged);
            // 
            // rbUseOAPXY
            // 
            this.rbUseOAPXY.AutoSize = true;
            this.rbUseOAPXY.Location = new System.Drawing.Point(235, 1);
            this.rbUseOAPXY.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.rbUseOAPXY.Name = "rbUseOAPXY";
            this.rbUseOAPXY.Size = new System.Drawing.Size(47, 17);
            this.rbUseOAPXY.TabIndex = 3;
            this.rbUseOAPXY.TabStop = true;
            this.rbUseOAPXY.Text = "OAP";
            this.rbUseOAPXY.UseVisualStyleBackColor = true;
            this.rbUseOAPXY.CheckedChanged += new System.EventHandler(this.m_rbSteeringSet_CheckedChanged);
            // 
            // paramRefArmAtten
            // 
            this.paramRefArmAtten.AutoSize = true;
            this.paramRefArmAtten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramRefArmAtten.ColumnCount = 2;
            this.paramRefArmAtten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramRefArmAtten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.paramRefArmAtten.Controls.Add(this.label9, 0, 0);
            this.paramRefArmAtten.Controls.Add(this.cbRefArmAtten, 1, 0);
            this.paramRefArmAtten.Dock = System.Windows.Forms.DockStyle.Top;
            this.paramRefArmAtten.Location = new System.Drawing.Point(388, 57);
            this.paramRefArmAtten.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.paramRefArmAtten.Name = "paramRefArmAtten";
            this.paramRefArmAtten.RowCount = 1;
            this.paramRefArmAtten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.paramRefArmAtten.Size = new System.Drawing.Size(179, 21);
            this.paramRefArmAtten.TabIndex = 4;
            this.paramRefArmAtten.Visible = false;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(48, 3);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Ref. Arm";
            // 
            // cbRefArmAtten
            // 
            this.cbRefArmAtten.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbRefArmAtten.FormattingEnabled = true;
            this.cbRefArmAtten.Location = new System.Drawing.Point(99, 0);
            this.cbRefArmAtten.Margin = new System.Windows.Forms.Padding(0);
            this.cbRefArmAtten.Name = "cbRefArmAtten";
            this.cbRefArmAtten.Size = new System.Drawing.Size(80, 21);
            this.cbRefArmAtten.TabIndex = 1;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(12, 54);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "Zoom";
            // 
            // m_rbtnDeflection
            // 
            this.m_rbtnDeflection.AutoSize = true;
            this.m_rbtnDeflection.BackColor = System.Drawing.Color.Transparent;
            this.m_rbtnDeflection.Checked = true;
            this.m_rbtnDeflection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_rbtnDeflection.Location = new System.Drawing.Point(542, 0);
            this.m_rbtnDeflection.Name = "m_rbtnDeflection";
            this.m_rbtnDeflection.Size = new System.Drawing.Size(73, 17);
            this.m_rbtnDeflection.TabIndex = 2;
            this.m_rbtnDeflection.TabStop = true;
            this.m_rbtnDeflection.Text = "Deflection";
            this.m_rbtnDeflection.UseVisualStyleBackColor = false;
            this.m_rbtnDeflection.Visible = false;
            // 
            // m_rbtnPower
            // 
            this.m_rbtnPower.AutoSize = true;
            this.m_rbtnPower.BackColor = System.Drawing.Color.Transparent;
            this.m_rbtnPower.Enabled = false;
            this.m_rbtnPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_rbtnPower.Location = new System.Drawing.Point(637, 0);
            this.m_rbtnPower.Name = "m_rbtnPower";
            this.m_rbtnPower.Size = new System.Drawing.Size(55, 17);
            this.m_rbtnPower.TabIndex = 3;
            this.m_rbtnPower.Text = "Power";
            this.m_rbtnPower.UseVisualStyleBackColor = false;
            this.m_rbtnPower.Visible = false;
            // 
            // m_gbXParams
            // 
            this.m_gbXParams.AutoSize = true;
            this.m_gbXParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbXParams.CanCollapse = true;
            this.m_gbXParams.CanResize = true;
            this.m_gbXParams.CollapseWidth = 15;
            this.m_gbXParams.Controls.Add(this.label3);
            this.m_gbXParams.Controls.Add(this.m_tbXResolution);
            this.m_gbXParams.Controls.Add(this.label4);
            this.m_gbXParams.Controls.Add(this.m_tbXOffset);
            this.m_gbXParams.Controls.Add(this.m_tbXRange);
            this.m_gbXParams.Controls.Add(this.label5);
            this.m_gbXParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbXParams.Expanded = true;
            this.m_gbXParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FadedView;
            this.m_gbXParams.FillColor = System.Drawing.Color.White;
            this.m_gbXParams.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbXParams.Location = new System.Drawing.Point(6, 180);
            this.m_gbXParams.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.m_gbXParams.MinimumExpandWidth = 20;
            this.m_gbXParams.Name = "m_gbXParams";
            this.m_gbXParams.Size = new System.Drawing.Size(774, 1);
            this.m_gbXParams.TabIndex = 5;
            this.m_gbXParams.TabStop = false;
            this.m_gbXParams.Text = "X Axis";
            this.m_gbXParams.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(3, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Range";
            // 
            // m_tbXResolution
            // 
            dataUnit29.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit29.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue12.DenomUnits = dataUnit29;
            dataValue12.RangeMax = 0.01D;
            dataValue12.RangeMin = 9.9999999999999995E-08D;
            dataValue12.ShowAllSigDigits = false;
            dataValue12.SignificantDigits = 5;
            dataUnit30.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit30.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue12.Units = dataUnit30;
            dataValue12.Value = 0.000003D;
            this.m_tbXResolution.DataValue = dataValue12;
            this.m_tbXResolution.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbXResolution.IncrementMin = 0D;
            this.m_tbXResolution.IncrementPercent = 1D;
            this.m_tbXResolution.Location = new System.Drawing.Point(345, 19);
            this.m_tbXResolution.Name = "m_tbXResolution";
            this.m_tbXResolution.PrefixRange = null;
            this.m_tbXResolution.Size = new System.Drawing.Size(100, 20);
            this.m_tbXResolution.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(267, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Resolution";
            // 
            // m_tbXOffset
            // 
            dataUnit39.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit39.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue13.DenomUnits = dataUnit39;
            dataValue13.RangeMax = 0.01D;
            dataValue13.RangeMin = -0.01D;
            dataValue13.ShowAllSigDigits = false;
            dataValue13.SignificantDigits = 5;
            dataUnit40.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit40.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue13.Units = dataUnit40;
            dataValue13.Value = 0D;
            this.m_tbXOffset.DataValue = dataValue13;
            this.m_tbXOffset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbXOffset.IncrementMin = 0D;
            this.m_tbXOffset.IncrementPercent = 1D;
            this.m_tbXOffset.Location = new System.Drawing.Point(104, 44);
            this.m_tbXOffset.Name = "m_tbXOffset";
            this.m_tbXOffset.PrefixRange = null;
            this.m_tbXOffset.Size = new System.Drawing.Size(100, 20);
            this.m_tbXOffset.TabIndex = 2;
            // 
            // m_tbXRange
            // 
            dataUnit41.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit41.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue14.DenomUnits = dataUnit41;
            dataValue14.RangeMax = 0.01D;
            dataValue14.RangeMin = 9.9999999999999995E-08D;
            dataValue14.ShowAllSigDigits = false;
            dataValue14.SignificantDigits = 5;
            dataUnit42.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit42.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue14.Units = dataUnit42;
            dataValue14.Value = 5E-05D;
            this.m_tbXRange.DataValue = dataValue14;
            this.m_tbXRange.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.m_tbXRange.IncrementMin = 0D;
            this.m_tbXRange.IncrementPercent = 1D;
            this.m_tbXRange.Location = new System.Drawing.Point(104, 19);
            this.m_tbXRange.Name = "m_tbXRange";
            this.m_tbXRange.PrefixRange = null;
            this.m_tbXRange.Size = new System.Drawing.Size(100, 20);
            this.m_tbXRange.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(3, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Offset";
            // 
            // m_gbIRLaserStages
            // 
            this.m_gbIRLaserStages.CanCollapse = false;
            this.m_gbIRLaserStages.CanResize = false;
            this.m_gbIRLaserStages.CollapseWidth = 15;
            this.m_gbIRLaserStages.Controls.Add(this.m_LaserSegments);
            this.m_gbIRLaserStages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbIRLaserStages.Expanded = true;
            this.m_gbIRLaserStages.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FadedView;
            this.m_gbIRLaserStages.FillColor = System.Drawing.Color.White;
            this.m_gbIRLaserStages.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbIRLaserStages.Location = new System.Drawing.Point(786, 28);
            this.m_gbIRLaserStages.Margin = new System.Windows.Forms.Padding(6, 3, 9, 3);
            this.m_gbIRLaserStages.MinimumExpandWidth = 20;
            this.m_gbIRLaserStages.Name = "m_gbIRLaserStages";
            this.m_gbIRLaserStages.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel6.SetRowSpan(this.m_gbIRLaserStages, 4);
            this.m_gbIRLaserStages.Size = new System.Drawing.Size(127, 692);
            this.m_gbIRLaserStages.TabIndex = 3;
            this.m_gbIRLaserStages.TabStop = false;
            this.m_gbIRLaserStages.Text = "Laser Stages";
            // 
            // m_LaserSegments
            // 
            this.m_LaserSegments.AutoSize = true;
            this.m_LaserSegments.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_LaserSegments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_LaserSegments.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_LaserSegments.HasBorder = false;
            this.m_LaserSegments.Location = new System.Drawing.Point(8, 21);
            this.m_LaserSegments.Name = "m_LaserSegments";
            this.m_LaserSegments.Size = new System.Drawing.Size(111, 663);
            this.m_LaserSegments.TabIndex = 0;
            // 
            // dataTextBox1
            // 
            dataUnit43.Metric = Lorvovia.Metric.Metric.Dimensionless;
            dataUnit43.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue15.DenomUnits = dataUnit43;
            dataValue15.RangeMax = 100D;
            dataValue15.RangeMin = -100D;
            dataValue15.ShowAllSigDigits = false;
            dataValue15.SignificantDigits = 2;
            dataUnit44.Metric = Lorvovia.Metric.Metric.Power;
            dataUnit44.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue15.Units = dataUnit44;
            dataValue15.Value = 100D;
            this.dataTextBox1.DataValue = dataValue15;
            this.dataTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataTextBox1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Unit;
            this.dataTextBox1.IncrementMin = 0D;
            this.dataTextBox1.IncrementPercent = 1D;
            this.dataTextBox1.Location = new System.Drawing.Point(85, 0);
            this.dataTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.dataTextBox1.Name = "dataTextBox1";
            this.dataTextBox1.PrefixRange = null;
            this.dataTextBox1.Size = new System.Drawing.Size(80, 20);
            this.dataTextBox1.TabIndex = 70;
            // 
            // m_rtUseM20M30
            // 
            this.m_rtUseM20M30.AutoSize = true;
            this.m_rtUseM20M30.Location = new System.Drawing.Point(81, 1);
            this.m_rtUseM20M30.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rtUseM20M30.Name = "m_rtUseM20M30";
            this.m_rtUseM20M30.Size = new System.Drawing.Size(72, 17);
            this.m_rtUseM20M30.TabIndex = 1;
            this.m_rtUseM20M30.Text = "M20/M30";
            this.m_rtUseM20M30.UseVisualStyleBackColor = true;
            // 
            // UtilityIROptimize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 761);
            this.Controls.Add(this.tableLayoutPanel6);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityIROptimize";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Optimize IR Laser Position";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityIROptimize_FormClosing);
            this.Load += new System.EventHandler(this.UtilityIROptimize_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXStartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYStartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXEndValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYEndValue)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.controlTAGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.m_gbTipPosition.ResumeLayout(false);
            this.m_gbTipPosition.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.m_gbMapView.ResumeLayout(false);
            this.m_gbMapView.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.gbOAPFocus.ResumeLayout(false);
            this.gbOAPFocus.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.m_gbYParams.ResumeLayout(false);
            this.m_gbYParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYRange)).EndInit();
            this.m_gbIRParams.ResumeLayout(false);
            this.m_gbIRParams.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolution)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZoom)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumber)).EndInit();
            this.m_paramPolarization.ResumeLayout(false);
            this.m_paramPolarization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarization)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.m_paramLaserPowerDiscrete.ResumeLayout(false);
            this.m_paramLaserPowerDiscrete.PerformLayout();
            this.m_paramLaserPower.ResumeLayout(false);
            this.m_paramLaserPower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).EndInit();
            this.steeringSetSelectorPanel.ResumeLayout(false);
            this.steeringSetSelectorPanel.PerformLayout();
            this.paramRefArmAtten.ResumeLayout(false);
            this.paramRefArmAtten.PerformLayout();
            this.m_gbXParams.ResumeLayout(false);
            this.m_gbXParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXRange)).EndInit();
            this.m_gbIRLaserStages.ResumeLayout(false);
            this.m_gbIRLaserStages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataTextBox1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
