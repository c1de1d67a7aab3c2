namespace AnalysisStudio.SNOM
{
	partial class ControlPanelSNOM
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.clickToolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
			this.buttonStartLaser = new System.Windows.Forms.ToolStripButton();
			this.buttonStopLaser = new System.Windows.Forms.ToolStripButton();
			this.buttonOptimize = new System.Windows.Forms.ToolStripButton();
			this.buttonOptimize2 = new System.Windows.Forms.ToolStripButton();
			this.cbSNOMMode = new System.Windows.Forms.ToolStripComboBox();
			this.gbSpectra = new Lorvovia.Controls.ControlTAGroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.paramWavenumber = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tbWavenumber = new Lorvovia.Metric.DataTextBox();
			this.paramLaserPower = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.tbLaserPower = new Lorvovia.Metric.DataTextBox();
			this.paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
			this.paramPolarization = new System.Windows.Forms.TableLayoutPanel();
			this.tbPolarization = new Lorvovia.Metric.DataTextBox();
			this.lblPolarization = new System.Windows.Forms.Label();
			this.paramPolarizationDiscrete = new System.Windows.Forms.TableLayoutPanel();
			this.label29 = new System.Windows.Forms.Label();
			this.cbPolarizationDiscrete = new System.Windows.Forms.ComboBox();
			this.gbGeneral = new Lorvovia.Controls.ControlTAGroupBox();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.paramLaserStatus = new System.Windows.Forms.TableLayoutPanel();
			this.labelLaserStatus = new System.Windows.Forms.Label();
			this.gbInterferogram = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.graphInterferogram = new Lorvovia.Controls.ControlTAGraph();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label12 = new System.Windows.Forms.Label();
			this.ledLaser = new Lorvovia.Controls.ControlTAMeterBar();
			this.paramImagingEnabled = new System.Windows.Forms.TableLayoutPanel();
			this.chkImagingEnabled = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.paramTimeConstant = new System.Windows.Forms.TableLayoutPanel();
			this.tbTimeConstant = new Lorvovia.Metric.DataTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.paramRefPos = new System.Windows.Forms.TableLayoutPanel();
			this.tbReferencePos = new Lorvovia.Metric.DataTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSweep = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCapture = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
			this.signalMeter = new Lorvovia.Controls.IRPowerMeter();
			this.labelMeter = new System.Windows.Forms.Label();
			this.buttonMeterReset = new System.Windows.Forms.Button();
			this.paramIRFocus = new System.Windows.Forms.TableLayoutPanel();
			this.buttonIRFocusDn = new System.Windows.Forms.Button();
			this.buttonIRFocusUp = new System.Windows.Forms.Button();
			this.labelIRFocusPos = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.toolStripButtonContinuous = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.layoutSpectra = new System.Windows.Forms.FlowLayoutPanel();
			this.m_paramSpectraSize = new System.Windows.Forms.TableLayoutPanel();
			this.label9 = new System.Windows.Forms.Label();
			this.rbResPt = new System.Windows.Forms.RadioButton();
			this.tbSpectraSize = new Lorvovia.Metric.DataTextBox();
			this.m_paramSpectraPointRes = new System.Windows.Forms.TableLayoutPanel();
			this.tbSpectraPointRes = new Lorvovia.Metric.DataTextBox();
			this.rbSpectraPointRes = new System.Windows.Forms.RadioButton();
			this.m_labelSpectraPointRes = new System.Windows.Forms.Label();
			this.m_paramStartWavenumber = new System.Windows.Forms.TableLayoutPanel();
			this.label8 = new System.Windows.Forms.Label();
			this.tbStartWavenumber = new Lorvovia.Metric.DataTextBox();
			this.m_paramEndWavenumber = new System.Windows.Forms.TableLayoutPanel();
			this.label13 = new System.Windows.Forms.Label();
			this.tbEndWavenumber = new Lorvovia.Metric.DataTextBox();
			this.m_paramMultiInfo1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelMultiInfo1 = new System.Windows.Forms.Label();
			this.m_paramMultiInfo2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelMultiInfo2 = new System.Windows.Forms.Label();
			this.m_paramMultiInfo3 = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelMultiInfo3 = new System.Windows.Forms.Label();
			this.m_paramEnableMulti = new System.Windows.Forms.TableLayoutPanel();
			this.m_chkEnableMulti = new System.Windows.Forms.CheckBox();
			this.label35 = new System.Windows.Forms.Label();
			this.btnMultiConfig = new System.Windows.Forms.Button();
			this.chkAutoTC = new System.Windows.Forms.CheckBox();
			this.buttonAcquireSpectra = new System.Windows.Forms.ToolStripButton();
			this.tbSpectrumCount = new System.Windows.Forms.ToolStripTextBox();
			this.lblSpectrumCount = new System.Windows.Forms.ToolStripLabel();
			this.buttonCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.buttonSpectraArray = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbReferenceInterleavePos = new Lorvovia.Metric.DataTextBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tbRefSamplePosY = new Lorvovia.Metric.DataTextBox();
			this.tbRefSamplePosX = new Lorvovia.Metric.DataTextBox();
			this.buttonAlignInterferometer = new System.Windows.Forms.ToolStripButton();
			this.buttonTuneInterferometer = new System.Windows.Forms.ToolStripButton();
			this.paramRefArmAtten = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.cbRefArmAtten = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.buttonCopyRefLoc = new System.Windows.Forms.Button();
			this.paramHarmonic = new System.Windows.Forms.TableLayoutPanel();
			this.tbHarmonic = new Lorvovia.Metric.DataTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.gbPower = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.gbLockin = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
			this.gbRefSite = new System.Windows.Forms.GroupBox();
			this.paramZeroLockinPhase = new System.Windows.Forms.TableLayoutPanel();
			this.btnZeroLockinPhase = new System.Windows.Forms.Button();
			this.gbReference = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
			this.labelReferenceStatus = new System.Windows.Forms.Label();
			this.buttonLoadReference = new System.Windows.Forms.Button();
			this.buttonClearReference = new System.Windows.Forms.Button();
			this.buttonShowReference = new System.Windows.Forms.Button();
			this.tbPhaseOffset = new Lorvovia.Metric.DataTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.toolTipButtonZeroLockinPhase = new System.Windows.Forms.ToolTip(this.components);
			this.gbImaging = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.btnTuneInterferometer = new System.Windows.Forms.Button();
			this.toolTipTuneInterferometer = new System.Windows.Forms.ToolTip(this.components);
			this.rbAbsorption = new System.Windows.Forms.RadioButton();
			this.rbReflection = new System.Windows.Forms.RadioButton();
			this.paramZeroLockinPhase2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnZeroLockinPhase2 = new System.Windows.Forms.Button();
			this.paramAverages = new System.Windows.Forms.TableLayoutPanel();
			this.label11 = new System.Windows.Forms.Label();
			this.tbSpectraAverages = new Lorvovia.Metric.DataTextBox();
			this.paramSpectraProgress = new System.Windows.Forms.TableLayoutPanel();
			this.spectraProgressBar = new Lorvovia.Controls.TextProgressBar();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.gbMode = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.rbSpectra = new System.Windows.Forms.RadioButton();
			this.rbImaging = new System.Windows.Forms.RadioButton();
			this.btnAlignLaserToProbe = new System.Windows.Forms.ToolStripButton();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutReference = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.clickToolStrip1.SuspendLayout();
			this.gbSpectra.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.paramWavenumber.SuspendLayout();
			this.paramLaserPower.SuspendLayout();
			this.paramLaserPowerDiscrete.SuspendLayout();
			this.paramPolarization.SuspendLayout();
			this.paramPolarizationDiscrete.SuspendLayout();
			this.gbGeneral.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.paramLaserStatus.SuspendLayout();
			this.gbInterferogram.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.paramImagingEnabled.SuspendLayout();
			this.paramTimeConstant.SuspendLayout();
			this.paramRefPos.SuspendLayout();
			this.paramIRFocus.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.layoutSpectra.SuspendLayout();
			this.m_paramSpectraSize.SuspendLayout();
			this.m_paramSpectraPointRes.SuspendLayout();
			this.m_paramStartWavenumber.SuspendLayout();
			this.m_paramEndWavenumber.SuspendLayout();
			this.m_paramMultiInfo1.SuspendLayout();
			this.m_paramMultiInfo2.SuspendLayout();
			this.m_paramMultiInfo3.SuspendLayout();
			this.m_paramEnableMulti.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.paramRefArmAtten.SuspendLayout();
			this.paramHarmonic.SuspendLayout();
			this.gbPower.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.gbLockin.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.gbRefSite.SuspendLayout();
			this.paramZeroLockinPhase.SuspendLayout();
			this.gbReference.SuspendLayout();
			this.flowLayoutPanel5.SuspendLayout();
			this.gbImaging.SuspendLayout();
			this.flowLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.paramZeroLockinPhase2.SuspendLayout();
			this.paramAverages.SuspendLayout();
			this.paramSpectraProgress.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.gbMode.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutReference.SuspendLayout();
			this.SuspendLayout();
			// 
			// components
			// 
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 424F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 212F));
			this.tableLayoutPanel1.Controls.Add(this.gbInterferogram, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbGeneral, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbSpectra, 2, 0);
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// clickToolStrip1
			// 
			this.clickToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.buttonStartLaser,
			this.buttonStopLaser,
			this.buttonOptimize,
			this.buttonOptimize2,
			this.cbSNOMMode,
			this.toolStripSeparator1,
			this.toolStripButtonSweep,
			this.toolStripButtonAbort,
			this.toolStripButtonCapture,
			this.toolStripButtonContinuous,
			this.toolStripButtonSettings,
			this.toolStripSeparator2,
			this.buttonAcquireSpectra,
			this.tbSpectrumCount,
			this.lblSpectrumCount,
			this.buttonCancel,
			this.toolStripSeparator3,
			this.buttonSpectraArray,
			this.toolStripSeparator4,
			this.buttonAlignInterferometer,
			this.buttonTuneInterferometer,
			this.btnAlignLaserToProbe});
			this.clickToolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.clickToolStrip1.Name = "clickToolStrip1";
			this.clickToolStrip1.TabIndex = 1;
			this.clickToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			// 
			// buttonStartLaser
			// 
			this.buttonStartLaser.Text = "Start Laser";
			this.buttonStartLaser.Name = "buttonStartLaser";
			this.buttonStartLaser.Click += new System.EventHandler(this.buttonStartLaser_Click);
			// 
			// buttonStopLaser
			// 
			this.buttonStopLaser.Text = "Stop Laser";
			this.buttonStopLaser.Name = "buttonStopLaser";
			this.buttonStopLaser.Click += new System.EventHandler(this.buttonStopLaser_Click);
			// 
			// buttonOptimize
			// 
			this.buttonOptimize.Text = "Optimize";
			this.buttonOptimize.Name = "buttonOptimize";
			this.buttonOptimize.Click += new System.EventHandler(this.buttonOptimize_Click);
			// 
			// buttonOptimize2
			// 
			this.buttonOptimize2.Text = "Optimize2";
			this.buttonOptimize2.Name = "buttonOptimize2";
			this.buttonOptimize2.Click += new System.EventHandler(this.buttonOptimize2_Click);
			// 
			// cbSNOMMode
			// 
			this.cbSNOMMode.Name = "cbSNOMMode";
			this.cbSNOMMode.SelectedIndexChanged += new System.EventHandler(this.cbSNOMMode_SelectedIndexChanged);
			this.cbSNOMMode.Visible = false;
			this.cbSNOMMode.Text = "";
			// 
			// gbSpectra
			// 
			this.gbSpectra.Controls.Add(this.layoutSpectra);
			this.gbSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSpectra.Text = "Spectra";
			this.gbSpectra.Name = "gbSpectra";
			this.gbSpectra.TabIndex = 2;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.paramWavenumber);
			this.flowLayoutPanel1.Controls.Add(this.paramPolarization);
			this.flowLayoutPanel1.Controls.Add(this.paramPolarizationDiscrete);
			this.flowLayoutPanel1.Controls.Add(this.gbPower);
			this.flowLayoutPanel1.Controls.Add(this.paramLaserStatus);
			this.flowLayoutPanel1.Controls.Add(this.gbImaging);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.WrapContents = false;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.TabIndex = 3;
			// 
			// paramWavenumber
			// 
			this.paramWavenumber.ColumnCount = 2;
			this.paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramWavenumber.Controls.Add(this.label1, 0, 0);
			this.paramWavenumber.Controls.Add(this.tbWavenumber, 1, 0);
			this.paramWavenumber.RowCount = 1;
			this.paramWavenumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramWavenumber.AutoSize = true;
			this.paramWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramWavenumber.Margin = new System.Windows.Forms.Padding(0);
			this.paramWavenumber.Name = "paramWavenumber";
			this.paramWavenumber.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Text = "Wavenumber";
			this.label1.Name = "label1";
			this.label1.TabIndex = 5;
			// 
			// tbWavenumber
			// 
			this.tbWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbWavenumber.Size = new System.Drawing.Size(84, 20);
			this.tbWavenumber.Name = "tbWavenumber";
			this.tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbWavenumber.TabIndex = 6;
			this.tbWavenumber.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbWavenumber_ValueUpdated);
			// 
			// paramLaserPower
			// 
			this.paramLaserPower.ColumnCount = 2;
			this.paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramLaserPower.Controls.Add(this.label2, 0, 0);
			this.paramLaserPower.Controls.Add(this.tbLaserPower, 1, 0);
			this.paramLaserPower.RowCount = 1;
			this.paramLaserPower.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramLaserPower.AutoSize = true;
			this.paramLaserPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramLaserPower.Margin = new System.Windows.Forms.Padding(0);
			this.paramLaserPower.Name = "paramLaserPower";
			this.paramLaserPower.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Text = "Power";
			this.label2.Name = "label2";
			this.label2.TabIndex = 8;
			// 
			// tbLaserPower
			// 
			this.tbLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbLaserPower.Size = new System.Drawing.Size(84, 20);
			this.tbLaserPower.Name = "tbLaserPower";
			this.tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %", 0D, 100D) { SignificantDigits = 3 };
			this.tbLaserPower.TabIndex = 9;
			this.tbLaserPower.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbLaserPower_ValueUpdated);
			// 
			// paramLaserPowerDiscrete
			// 
			this.paramLaserPowerDiscrete.ColumnCount = 2;
			this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramLaserPowerDiscrete.Controls.Add(this.label4, 0, 0);
			this.paramLaserPowerDiscrete.Controls.Add(this.cbLaserPowerDiscrete, 1, 0);
			this.paramLaserPowerDiscrete.RowCount = 1;
			this.paramLaserPowerDiscrete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramLaserPowerDiscrete.AutoSize = true;
			this.paramLaserPowerDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
			this.paramLaserPowerDiscrete.Name = "paramLaserPowerDiscrete";
			this.paramLaserPowerDiscrete.TabIndex = 10;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Text = "Power";
			this.label4.Name = "label4";
			this.label4.TabIndex = 11;
			// 
			// cbLaserPowerDiscrete
			// 
			this.cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(84, 21);
			this.cbLaserPowerDiscrete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
			this.cbLaserPowerDiscrete.TabIndex = 12;
			this.cbLaserPowerDiscrete.SelectedIndexChanged += new System.EventHandler(this.cbLaserPowerDiscrete_SelectedIndexChanged);
			// 
			// paramPolarization
			// 
			this.paramPolarization.ColumnCount = 2;
			this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramPolarization.Controls.Add(this.lblPolarization, 0, 0);
			this.paramPolarization.Controls.Add(this.tbPolarization, 1, 0);
			this.paramPolarization.RowCount = 1;
			this.paramPolarization.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramPolarization.AutoSize = true;
			this.paramPolarization.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramPolarization.Margin = new System.Windows.Forms.Padding(0);
			this.paramPolarization.Name = "paramPolarization";
			this.paramPolarization.TabIndex = 13;
			// 
			// tbPolarization
			// 
			this.tbPolarization.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbPolarization.Size = new System.Drawing.Size(84, 20);
			this.tbPolarization.Name = "tbPolarization";
			this.tbPolarization.DataValue = new Lorvovia.Metric.DataValue("0 deg", -360D, 360D) { SignificantDigits = 3 };
			this.tbPolarization.TabIndex = 14;
			this.tbPolarization.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbPolarization_ValueUpdated);
			// 
			// lblPolarization
			// 
			this.lblPolarization.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblPolarization.AutoSize = true;
			this.lblPolarization.Text = "Polarization";
			this.lblPolarization.Name = "lblPolarization";
			this.lblPolarization.TabIndex = 15;
			// 
			// paramPolarizationDiscrete
			// 
			this.paramPolarizationDiscrete.ColumnCount = 2;
			this.paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramPolarizationDiscrete.Controls.Add(this.label29, 0, 0);
			this.paramPolarizationDiscrete.Controls.Add(this.cbPolarizationDiscrete, 1, 0);
			this.paramPolarizationDiscrete.RowCount = 1;
			this.paramPolarizationDiscrete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramPolarizationDiscrete.AutoSize = true;
			this.paramPolarizationDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0);
			this.paramPolarizationDiscrete.Name = "paramPolarizationDiscrete";
			this.paramPolarizationDiscrete.TabIndex = 16;
			// 
			// label29
			// 
			this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label29.AutoSize = true;
			this.label29.Text = "Polarization";
			this.label29.Name = "label29";
			this.label29.TabIndex = 17;
			// 
			// cbPolarizationDiscrete
			// 
			this.cbPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.cbPolarizationDiscrete.Size = new System.Drawing.Size(84, 21);
			this.cbPolarizationDiscrete.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPolarizationDiscrete.Name = "cbPolarizationDiscrete";
			this.cbPolarizationDiscrete.TabIndex = 18;
			this.cbPolarizationDiscrete.SelectedIndexChanged += new System.EventHandler(this.cbPolarizationDiscrete_SelectedIndexChanged);
			// 
			// gbGeneral
			// 
			this.gbGeneral.Controls.Add(this.tableLayoutPanel6);
			this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbGeneral.Text = "General";
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.TabIndex = 19;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.gbMode);
			this.flowLayoutPanel2.Controls.Add(this.gbLockin);
			this.flowLayoutPanel2.Controls.Add(this.gbRefSite);
			this.flowLayoutPanel2.Controls.Add(this.paramRefPos);
			this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel2.WrapContents = false;
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.TabIndex = 20;
			// 
			// paramLaserStatus
			// 
			this.paramLaserStatus.ColumnCount = 2;
			this.paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramLaserStatus.Controls.Add(this.labelLaserStatus, 0, 0);
			this.paramLaserStatus.SetColumnSpan(this.labelLaserStatus, 2);
			this.paramLaserStatus.RowCount = 1;
			this.paramLaserStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramLaserStatus.AutoSize = true;
			this.paramLaserStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramLaserStatus.Margin = new System.Windows.Forms.Padding(0);
			this.paramLaserStatus.Name = "paramLaserStatus";
			this.paramLaserStatus.TabIndex = 21;
			// 
			// labelLaserStatus
			// 
			this.labelLaserStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelLaserStatus.AutoSize = true;
			this.labelLaserStatus.MaximumSize = new System.Drawing.Size(194, 0);
			this.labelLaserStatus.Text = "Laser Status";
			this.labelLaserStatus.Name = "labelLaserStatus";
			this.labelLaserStatus.TabIndex = 22;
			// 
			// gbInterferogram
			// 
			this.gbInterferogram.Controls.Add(this.tableLayoutPanel2);
			this.gbInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbInterferogram.Text = "Interferogram";
			this.gbInterferogram.Name = "gbInterferogram";
			this.gbInterferogram.TabIndex = 23;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.graphInterferogram, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.paramIRFocus, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.paramImagingEnabled, 0, 3);
			this.tableLayoutPanel2.RowCount = 4;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.TabIndex = 24;
			// 
			// graphInterferogram
			// 
			this.graphInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graphInterferogram.Size = new System.Drawing.Size(350, 200);
			this.graphInterferogram.Name = "graphInterferogram";
			this.graphInterferogram.TabIndex = 25;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.Controls.Add(this.label12, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.ledLaser, 1, 0);
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.TabIndex = 26;
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.AutoSize = true;
			this.label12.Text = "Laser";
			this.label12.Name = "label12";
			this.label12.TabIndex = 27;
			// 
			// ledLaser
			// 
			this.ledLaser.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.ledLaser.Size = new System.Drawing.Size(14, 14);
			this.ledLaser.Name = "ledLaser";
			this.ledLaser.TabIndex = 28;
			// 
			// paramImagingEnabled
			// 
			this.paramImagingEnabled.ColumnCount = 2;
			this.paramImagingEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramImagingEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramImagingEnabled.Controls.Add(this.label15, 0, 0);
			this.paramImagingEnabled.Controls.Add(this.chkImagingEnabled, 1, 0);
			this.paramImagingEnabled.RowCount = 1;
			this.paramImagingEnabled.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramImagingEnabled.AutoSize = true;
			this.paramImagingEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramImagingEnabled.Margin = new System.Windows.Forms.Padding(0);
			this.paramImagingEnabled.Name = "paramImagingEnabled";
			this.paramImagingEnabled.TabIndex = 29;
			// 
			// chkImagingEnabled
			// 
			this.chkImagingEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkImagingEnabled.AutoSize = true;
			this.chkImagingEnabled.Text = "Imaging Enabled";
			this.chkImagingEnabled.Name = "chkImagingEnabled";
			this.chkImagingEnabled.TabIndex = 30;
			this.chkImagingEnabled.CheckedChanged += new System.EventHandler(this.chkImagingEnabled_CheckedChanged);
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.AutoSize = true;
			this.label15.Text = "";
			this.label15.Name = "label15";
			this.label15.TabIndex = 31;
			// 
			// paramTimeConstant
			// 
			this.paramTimeConstant.ColumnCount = 3;
			this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTimeConstant.Controls.Add(this.label3, 0, 0);
			this.paramTimeConstant.Controls.Add(this.tbTimeConstant, 1, 0);
			this.paramTimeConstant.Controls.Add(this.chkAutoTC, 2, 0);
			this.paramTimeConstant.RowCount = 1;
			this.paramTimeConstant.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTimeConstant.AutoSize = true;
			this.paramTimeConstant.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramTimeConstant.Margin = new System.Windows.Forms.Padding(0, 0, 12, 0);
			this.paramTimeConstant.Name = "paramTimeConstant";
			this.paramTimeConstant.TabIndex = 32;
			// 
			// tbTimeConstant
			// 
			this.tbTimeConstant.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbTimeConstant.Size = new System.Drawing.Size(84, 20);
			this.tbTimeConstant.Name = "tbTimeConstant";
			this.tbTimeConstant.DataValue = new Lorvovia.Metric.DataValue("10 ms", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbTimeConstant.TabIndex = 33;
			this.tbTimeConstant.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTimeConstant_ValueUpdated);
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Text = "Time Constant";
			this.label3.Name = "label3";
			this.label3.TabIndex = 34;
			// 
			// paramRefPos
			// 
			this.paramRefPos.ColumnCount = 2;
			this.paramRefPos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramRefPos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramRefPos.Controls.Add(this.label6, 0, 0);
			this.paramRefPos.Controls.Add(this.tbReferencePos, 1, 0);
			this.paramRefPos.Controls.Add(this.labelMeter, 0, 1);
			this.paramRefPos.Controls.Add(this.signalMeter, 1, 1);
			this.paramRefPos.Controls.Add(this.buttonMeterReset, 0, 2);
			this.paramRefPos.SetColumnSpan(this.buttonMeterReset, 2);
			this.paramRefPos.RowCount = 3;
			this.paramRefPos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramRefPos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramRefPos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramRefPos.AutoSize = true;
			this.paramRefPos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramRefPos.Margin = new System.Windows.Forms.Padding(0);
			this.paramRefPos.Name = "paramRefPos";
			this.paramRefPos.TabIndex = 35;
			// 
			// tbReferencePos
			// 
			this.tbReferencePos.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbReferencePos.Size = new System.Drawing.Size(84, 20);
			this.tbReferencePos.Name = "tbReferencePos";
			this.tbReferencePos.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.tbReferencePos.TabIndex = 36;
			this.tbReferencePos.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbReferencePos_ValueUpdated);
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Text = "Reference Position";
			this.label6.Name = "label6";
			this.label6.TabIndex = 37;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolStripButtonSweep
			// 
			this.toolStripButtonSweep.Text = "Sweep";
			this.toolStripButtonSweep.Name = "toolStripButtonSweep";
			this.toolStripButtonSweep.Click += new System.EventHandler(this.buttonSweep_Click);
			// 
			// toolStripButtonAbort
			// 
			this.toolStripButtonAbort.Text = "Abort";
			this.toolStripButtonAbort.Name = "toolStripButtonAbort";
			this.toolStripButtonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// toolStripButtonCapture
			// 
			this.toolStripButtonCapture.Text = "Capture";
			this.toolStripButtonCapture.Name = "toolStripButtonCapture";
			this.toolStripButtonCapture.Click += new System.EventHandler(this.buttonCapture_Click);
			// 
			// toolStripButtonSettings
			// 
			this.toolStripButtonSettings.Text = "Settings";
			this.toolStripButtonSettings.Name = "toolStripButtonSettings";
			this.toolStripButtonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// signalMeter
			// 
			this.signalMeter.Size = new System.Drawing.Size(18, 60);
			this.signalMeter.Name = "signalMeter";
			this.signalMeter.TabIndex = 38;
			// 
			// labelMeter
			// 
			this.labelMeter.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelMeter.AutoSize = true;
			this.labelMeter.Text = "Meter";
			this.labelMeter.Name = "labelMeter";
			this.labelMeter.TabIndex = 39;
			// 
			// buttonMeterReset
			// 
			this.buttonMeterReset.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonMeterReset.AutoSize = true;
			this.buttonMeterReset.Text = "Meter Reset";
			this.buttonMeterReset.Name = "buttonMeterReset";
			this.buttonMeterReset.TabIndex = 40;
			this.buttonMeterReset.Click += new System.EventHandler(this.buttonMeterReset_Click);
			// 
			// paramIRFocus
			// 
			this.paramIRFocus.ColumnCount = 4;
			this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramIRFocus.Controls.Add(this.label27, 0, 0);
			this.paramIRFocus.Controls.Add(this.labelIRFocusPos, 1, 0);
			this.paramIRFocus.Controls.Add(this.buttonIRFocusDn, 2, 0);
			this.paramIRFocus.Controls.Add(this.buttonIRFocusUp, 3, 0);
			this.paramIRFocus.RowCount = 1;
			this.paramIRFocus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramIRFocus.AutoSize = true;
			this.paramIRFocus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramIRFocus.Margin = new System.Windows.Forms.Padding(0);
			this.paramIRFocus.Name = "paramIRFocus";
			this.paramIRFocus.TabIndex = 41;
			// 
			// buttonIRFocusDn
			// 
			this.buttonIRFocusDn.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.buttonIRFocusDn.Size = new System.Drawing.Size(50, 23);
			this.buttonIRFocusDn.Name = "buttonIRFocusDn";
			this.buttonIRFocusDn.TabIndex = 42;
			this.buttonIRFocusDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonIRFocusDn_MouseDown);
			this.buttonIRFocusDn.MouseCaptureChanged += new System.EventHandler(this.buttonIRFocusDn_MouseCaptureChanged);
			this.buttonIRFocusDn.Text = "Down";
			// 
			// buttonIRFocusUp
			// 
			this.buttonIRFocusUp.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.buttonIRFocusUp.Size = new System.Drawing.Size(50, 23);
			this.buttonIRFocusUp.Name = "buttonIRFocusUp";
			this.buttonIRFocusUp.TabIndex = 43;
			this.buttonIRFocusUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonIRFocusUp_MouseDown);
			this.buttonIRFocusUp.MouseCaptureChanged += new System.EventHandler(this.buttonIRFocusUp_MouseCaptureChanged);
			this.buttonIRFocusUp.Text = "Up";
			// 
			// labelIRFocusPos
			// 
			this.labelIRFocusPos.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelIRFocusPos.AutoSize = true;
			this.labelIRFocusPos.Name = "labelIRFocusPos";
			this.labelIRFocusPos.TabIndex = 44;
			this.labelIRFocusPos.Text = "0 pt";
			// 
			// label27
			// 
			this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label27.AutoSize = true;
			this.label27.Text = "IR Focus";
			this.label27.Name = "label27";
			this.label27.TabIndex = 45;
			// 
			// toolStripButtonContinuous
			// 
			this.toolStripButtonContinuous.Text = "Continuous";
			this.toolStripButtonContinuous.Name = "toolStripButtonContinuous";
			this.toolStripButtonContinuous.Click += new System.EventHandler(this.buttonContinuous_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel3, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.paramTimeConstant, 1, 0);
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.TabIndex = 46;
			// 
			// layoutSpectra
			// 
			this.layoutSpectra.Controls.Add(this.m_paramSpectraSize);
			this.layoutSpectra.Controls.Add(this.m_paramSpectraPointRes);
			this.layoutSpectra.Controls.Add(this.m_paramStartWavenumber);
			this.layoutSpectra.Controls.Add(this.m_paramEndWavenumber);
			this.layoutSpectra.Controls.Add(this.m_paramEnableMulti);
			this.layoutSpectra.Controls.Add(this.m_paramMultiInfo1);
			this.layoutSpectra.Controls.Add(this.m_paramMultiInfo2);
			this.layoutSpectra.Controls.Add(this.m_paramMultiInfo3);
			this.layoutSpectra.Controls.Add(this.paramAverages);
			this.layoutSpectra.Controls.Add(this.paramSpectraProgress);
			this.layoutSpectra.Controls.Add(this.gbReference);
			this.layoutSpectra.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.layoutSpectra.WrapContents = false;
			this.layoutSpectra.AutoSize = true;
			this.layoutSpectra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.layoutSpectra.Location = new System.Drawing.Point(3, 16);
			this.layoutSpectra.Margin = new System.Windows.Forms.Padding(0);
			this.layoutSpectra.Name = "layoutSpectra";
			this.layoutSpectra.TabIndex = 47;
			// 
			// m_paramSpectraSize
			// 
			this.m_paramSpectraSize.ColumnCount = 3;
			this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
			this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
			this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramSpectraSize.Controls.Add(this.rbResPt, 0, 0);
			this.m_paramSpectraSize.Controls.Add(this.label9, 1, 0);
			this.m_paramSpectraSize.Controls.Add(this.tbSpectraSize, 2, 0);
			this.m_paramSpectraSize.RowCount = 1;
			this.m_paramSpectraSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramSpectraSize.AutoSize = true;
			this.m_paramSpectraSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramSpectraSize.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramSpectraSize.Name = "m_paramSpectraSize";
			this.m_paramSpectraSize.TabIndex = 48;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Text = "Points";
			this.label9.Name = "label9";
			this.label9.TabIndex = 49;
			// 
			// rbResPt
			// 
			this.rbResPt.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbResPt.AutoSize = true;
			this.rbResPt.Text = "";
			this.rbResPt.Name = "rbResPt";
			this.rbResPt.TabIndex = 50;
			this.rbResPt.CheckedChanged += new System.EventHandler(this.rbResPt_CheckedChanged);
			// 
			// tbSpectraSize
			// 
			this.tbSpectraSize.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbSpectraSize.Size = new System.Drawing.Size(84, 20);
			this.tbSpectraSize.Name = "tbSpectraSize";
			this.tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("11 pt", 2D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbSpectraSize.TabIndex = 51;
			this.tbSpectraSize.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbSpectraSize_ValueUpdated);
			// 
			// m_paramSpectraPointRes
			// 
			this.m_paramSpectraPointRes.ColumnCount = 3;
			this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramSpectraPointRes.Controls.Add(this.rbSpectraPointRes, 0, 0);
			this.m_paramSpectraPointRes.Controls.Add(this.m_labelSpectraPointRes, 1, 0);
			this.m_paramSpectraPointRes.Controls.Add(this.tbSpectraPointRes, 2, 0);
			this.m_paramSpectraPointRes.RowCount = 1;
			this.m_paramSpectraPointRes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramSpectraPointRes.AutoSize = true;
			this.m_paramSpectraPointRes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramSpectraPointRes.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramSpectraPointRes.Name = "m_paramSpectraPointRes";
			this.m_paramSpectraPointRes.TabIndex = 52;
			// 
			// tbSpectraPointRes
			// 
			this.tbSpectraPointRes.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbSpectraPointRes.Size = new System.Drawing.Size(84, 20);
			this.tbSpectraPointRes.Name = "tbSpectraPointRes";
			this.tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbSpectraPointRes.TabIndex = 53;
			this.tbSpectraPointRes.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbSpectraPointRes_ValueUpdated);
			// 
			// rbSpectraPointRes
			// 
			this.rbSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbSpectraPointRes.AutoSize = true;
			this.rbSpectraPointRes.MinimumSize = new System.Drawing.Size(104, 0);
			this.rbSpectraPointRes.Text = "Resolution";
			this.rbSpectraPointRes.Name = "rbSpectraPointRes";
			this.rbSpectraPointRes.TabIndex = 54;
			this.rbSpectraPointRes.CheckedChanged += new System.EventHandler(this.rbSpectraPointRes_CheckedChanged);
			// 
			// m_labelSpectraPointRes
			// 
			this.m_labelSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelSpectraPointRes.AutoSize = true;
			this.m_labelSpectraPointRes.MinimumSize = new System.Drawing.Size(104, 0);
			this.m_labelSpectraPointRes.Text = "Resolution";
			this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
			this.m_labelSpectraPointRes.TabIndex = 55;
			// 
			// m_paramStartWavenumber
			// 
			this.m_paramStartWavenumber.ColumnCount = 2;
			this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramStartWavenumber.Controls.Add(this.label8, 0, 0);
			this.m_paramStartWavenumber.Controls.Add(this.tbStartWavenumber, 1, 0);
			this.m_paramStartWavenumber.RowCount = 1;
			this.m_paramStartWavenumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramStartWavenumber.AutoSize = true;
			this.m_paramStartWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramStartWavenumber.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramStartWavenumber.Name = "m_paramStartWavenumber";
			this.m_paramStartWavenumber.TabIndex = 56;
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Text = "Start";
			this.label8.Name = "label8";
			this.label8.TabIndex = 57;
			// 
			// tbStartWavenumber
			// 
			this.tbStartWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbStartWavenumber.Size = new System.Drawing.Size(84, 20);
			this.tbStartWavenumber.Name = "tbStartWavenumber";
			this.tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbStartWavenumber.TabIndex = 58;
			this.tbStartWavenumber.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbStartWavenumber_ValueUpdated);
			// 
			// m_paramEndWavenumber
			// 
			this.m_paramEndWavenumber.ColumnCount = 2;
			this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramEndWavenumber.Controls.Add(this.label13, 0, 0);
			this.m_paramEndWavenumber.Controls.Add(this.tbEndWavenumber, 1, 0);
			this.m_paramEndWavenumber.RowCount = 1;
			this.m_paramEndWavenumber.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramEndWavenumber.AutoSize = true;
			this.m_paramEndWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramEndWavenumber.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramEndWavenumber.Name = "m_paramEndWavenumber";
			this.m_paramEndWavenumber.TabIndex = 59;
			// 
			// label13
			// 
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label13.AutoSize = true;
			this.label13.Text = "End";
			this.label13.Name = "label13";
			this.label13.TabIndex = 60;
			// 
			// tbEndWavenumber
			// 
			this.tbEndWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbEndWavenumber.Size = new System.Drawing.Size(84, 20);
			this.tbEndWavenumber.Name = "tbEndWavenumber";
			this.tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("1100 cm-1", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbEndWavenumber.TabIndex = 61;
			this.tbEndWavenumber.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbEndWavenumber_ValueUpdated);
			// 
			// m_paramMultiInfo1
			// 
			this.m_paramMultiInfo1.ColumnCount = 2;
			this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramMultiInfo1.Controls.Add(this.m_labelMultiInfo1, 0, 0);
			this.m_paramMultiInfo1.SetColumnSpan(this.m_labelMultiInfo1, 2);
			this.m_paramMultiInfo1.RowCount = 1;
			this.m_paramMultiInfo1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramMultiInfo1.AutoSize = true;
			this.m_paramMultiInfo1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramMultiInfo1.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramMultiInfo1.Name = "m_paramMultiInfo1";
			this.m_paramMultiInfo1.TabIndex = 62;
			// 
			// m_labelMultiInfo1
			// 
			this.m_labelMultiInfo1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelMultiInfo1.Size = new System.Drawing.Size(194, 17);
			this.m_labelMultiInfo1.Name = "m_labelMultiInfo1";
			this.m_labelMultiInfo1.TabIndex = 63;
			this.m_labelMultiInfo1.Text = "";
			// 
			// m_paramMultiInfo2
			// 
			this.m_paramMultiInfo2.ColumnCount = 2;
			this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramMultiInfo2.Controls.Add(this.m_labelMultiInfo2, 0, 0);
			this.m_paramMultiInfo2.SetColumnSpan(this.m_labelMultiInfo2, 2);
			this.m_paramMultiInfo2.RowCount = 1;
			this.m_paramMultiInfo2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramMultiInfo2.AutoSize = true;
			this.m_paramMultiInfo2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramMultiInfo2.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramMultiInfo2.Name = "m_paramMultiInfo2";
			this.m_paramMultiInfo2.TabIndex = 64;
			// 
			// m_labelMultiInfo2
			// 
			this.m_labelMultiInfo2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelMultiInfo2.Size = new System.Drawing.Size(194, 17);
			this.m_labelMultiInfo2.Name = "m_labelMultiInfo2";
			this.m_labelMultiInfo2.TabIndex = 65;
			this.m_labelMultiInfo2.Text = "";
			// 
			// m_paramMultiInfo3
			// 
			this.m_paramMultiInfo3.ColumnCount = 2;
			this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramMultiInfo3.Controls.Add(this.m_labelMultiInfo3, 0, 0);
			this.m_paramMultiInfo3.SetColumnSpan(this.m_labelMultiInfo3, 2);
			this.m_paramMultiInfo3.RowCount = 1;
			this.m_paramMultiInfo3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramMultiInfo3.AutoSize = true;
			this.m_paramMultiInfo3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramMultiInfo3.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramMultiInfo3.Name = "m_paramMultiInfo3";
			this.m_paramMultiInfo3.TabIndex = 66;
			// 
			// m_labelMultiInfo3
			// 
			this.m_labelMultiInfo3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelMultiInfo3.Size = new System.Drawing.Size(194, 17);
			this.m_labelMultiInfo3.Name = "m_labelMultiInfo3";
			this.m_labelMultiInfo3.TabIndex = 67;
			this.m_labelMultiInfo3.Text = "";
			// 
			// m_paramEnableMulti
			// 
			this.m_paramEnableMulti.ColumnCount = 2;
			this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_paramEnableMulti.Controls.Add(this.m_chkEnableMulti, 0, 0);
			this.m_paramEnableMulti.Controls.Add(this.btnMultiConfig, 1, 0);
			this.m_paramEnableMulti.RowCount = 1;
			this.m_paramEnableMulti.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.m_paramEnableMulti.AutoSize = true;
			this.m_paramEnableMulti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_paramEnableMulti.Margin = new System.Windows.Forms.Padding(0);
			this.m_paramEnableMulti.Name = "m_paramEnableMulti";
			this.m_paramEnableMulti.TabIndex = 68;
			// 
			// m_chkEnableMulti
			// 
			this.m_chkEnableMulti.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_chkEnableMulti.AutoSize = true;
			this.m_chkEnableMulti.Text = "Enable Multi";
			this.m_chkEnableMulti.Name = "m_chkEnableMulti";
			this.m_chkEnableMulti.TabIndex = 69;
			this.m_chkEnableMulti.CheckedChanged += new System.EventHandler(this.m_chkEnableMulti_CheckedChanged);
			// 
			// label35
			// 
			this.label35.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label35.AutoSize = true;
			this.label35.Text = "Interleave Position";
			this.label35.Name = "label35";
			this.label35.TabIndex = 70;
			// 
			// btnMultiConfig
			// 
			this.btnMultiConfig.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.btnMultiConfig.Size = new System.Drawing.Size(84, 23);
			this.btnMultiConfig.Name = "btnMultiConfig";
			this.btnMultiConfig.TabIndex = 71;
			this.btnMultiConfig.Click += new System.EventHandler(this.m_btnConfigureMulti_Click);
			this.btnMultiConfig.Text = "Configure";
			// 
			// chkAutoTC
			// 
			this.chkAutoTC.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkAutoTC.AutoSize = true;
			this.chkAutoTC.Text = "Auto TC";
			this.chkAutoTC.Name = "chkAutoTC";
			this.chkAutoTC.TabIndex = 72;
			this.chkAutoTC.CheckedChanged += new System.EventHandler(this.chkAutoTC_CheckedChanged);
			// 
			// buttonAcquireSpectra
			// 
			this.buttonAcquireSpectra.Text = "Acquire Spectra";
			this.buttonAcquireSpectra.Name = "buttonAcquireSpectra";
			this.buttonAcquireSpectra.Click += new System.EventHandler(this.buttonAcquireSpectra_Click);
			// 
			// tbSpectrumCount
			// 
			this.tbSpectrumCount.Name = "tbSpectrumCount";
			this.tbSpectrumCount.Text = "1";
			this.tbSpectrumCount.Size = new System.Drawing.Size(20, 25);
			// 
			// lblSpectrumCount
			// 
			this.lblSpectrumCount.Name = "lblSpectrumCount";
			this.lblSpectrumCount.Text = "spectrum";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// buttonSpectraArray
			// 
			this.buttonSpectraArray.Text = "Spectra Array";
			this.buttonSpectraArray.Name = "buttonSpectraArray";
			this.buttonSpectraArray.Click += new System.EventHandler(this.buttonSpectraArray_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// tbReferenceInterleavePos
			// 
			this.tbReferenceInterleavePos.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbReferenceInterleavePos.Size = new System.Drawing.Size(84, 20);
			this.tbReferenceInterleavePos.Name = "tbReferenceInterleavePos";
			this.tbReferenceInterleavePos.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.tbReferenceInterleavePos.TabIndex = 73;
			this.tbReferenceInterleavePos.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbReferenceInterleavePos_ValueUpdated);
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel5.Controls.Add(this.label14, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.tbRefSamplePosX, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.label16, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.tbRefSamplePosY, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.buttonCopyRefLoc, 0, 2);
			this.tableLayoutPanel5.SetColumnSpan(this.buttonCopyRefLoc, 2);
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.TabIndex = 74;
			// 
			// tbRefSamplePosY
			// 
			this.tbRefSamplePosY.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbRefSamplePosY.Size = new System.Drawing.Size(84, 20);
			this.tbRefSamplePosY.Name = "tbRefSamplePosY";
			this.tbRefSamplePosY.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.tbRefSamplePosY.TabIndex = 75;
			// 
			// tbRefSamplePosX
			// 
			this.tbRefSamplePosX.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbRefSamplePosX.Size = new System.Drawing.Size(84, 20);
			this.tbRefSamplePosX.Name = "tbRefSamplePosX";
			this.tbRefSamplePosX.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
			this.tbRefSamplePosX.TabIndex = 76;
			// 
			// buttonAlignInterferometer
			// 
			this.buttonAlignInterferometer.Text = "Align Interferometer";
			this.buttonAlignInterferometer.Name = "buttonAlignInterferometer";
			this.buttonAlignInterferometer.Click += new System.EventHandler(this.buttonAlignInterferometer_Click);
			// 
			// buttonTuneInterferometer
			// 
			this.buttonTuneInterferometer.Text = "Tune Interferometer";
			this.buttonTuneInterferometer.Name = "buttonTuneInterferometer";
			this.buttonTuneInterferometer.Click += new System.EventHandler(this.buttonTuneInterferometer_Click);
			// 
			// paramRefArmAtten
			// 
			this.paramRefArmAtten.ColumnCount = 2;
			this.paramRefArmAtten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramRefArmAtten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramRefArmAtten.Controls.Add(this.label5, 0, 0);
			this.paramRefArmAtten.Controls.Add(this.cbRefArmAtten, 1, 0);
			this.paramRefArmAtten.RowCount = 1;
			this.paramRefArmAtten.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramRefArmAtten.AutoSize = true;
			this.paramRefArmAtten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramRefArmAtten.Margin = new System.Windows.Forms.Padding(0);
			this.paramRefArmAtten.Name = "paramRefArmAtten";
			this.paramRefArmAtten.TabIndex = 77;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Name = "label5";
			this.label5.TabIndex = 78;
			this.label5.Text = "Ref. Attenuation";
			// 
			// cbRefArmAtten
			// 
			this.cbRefArmAtten.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.cbRefArmAtten.Size = new System.Drawing.Size(84, 21);
			this.cbRefArmAtten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRefArmAtten.Name = "cbRefArmAtten";
			this.cbRefArmAtten.TabIndex = 79;
			this.cbRefArmAtten.SelectedIndexChanged += new System.EventHandler(this.cbRefArmAtten_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label14.AutoSize = true;
			this.label14.Text = "Reference X";
			this.label14.Name = "label14";
			this.label14.TabIndex = 80;
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.AutoSize = true;
			this.label16.Text = "Reference Y";
			this.label16.Name = "label16";
			this.label16.TabIndex = 81;
			// 
			// buttonCopyRefLoc
			// 
			this.buttonCopyRefLoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonCopyRefLoc.AutoSize = true;
			this.buttonCopyRefLoc.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.buttonCopyRefLoc.Text = "Copy Ref Loc";
			this.buttonCopyRefLoc.Name = "buttonCopyRefLoc";
			this.buttonCopyRefLoc.TabIndex = 82;
			this.buttonCopyRefLoc.Click += new System.EventHandler(this.buttonCopyRefLoc_Click);
			// 
			// paramHarmonic
			// 
			this.paramHarmonic.ColumnCount = 2;
			this.paramHarmonic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramHarmonic.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramHarmonic.Controls.Add(this.label17, 0, 0);
			this.paramHarmonic.Controls.Add(this.tbHarmonic, 1, 0);
			this.paramHarmonic.RowCount = 1;
			this.paramHarmonic.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramHarmonic.AutoSize = true;
			this.paramHarmonic.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramHarmonic.Margin = new System.Windows.Forms.Padding(0);
			this.paramHarmonic.Name = "paramHarmonic";
			this.paramHarmonic.TabIndex = 83;
			// 
			// tbHarmonic
			// 
			this.tbHarmonic.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbHarmonic.Size = new System.Drawing.Size(84, 20);
			this.tbHarmonic.Name = "tbHarmonic";
			this.tbHarmonic.DataValue = new Lorvovia.Metric.DataValue("2", 1D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbHarmonic.TabIndex = 84;
			this.tbHarmonic.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbHarmonic_ValueUpdated);
			// 
			// label17
			// 
			this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label17.AutoSize = true;
			this.label17.Text = "Harmonic";
			this.label17.Name = "label17";
			this.label17.TabIndex = 85;
			// 
			// gbPower
			// 
			this.gbPower.Controls.Add(this.flowLayoutPanel3);
			this.gbPower.AutoSize = true;
			this.gbPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbPower.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.gbPower.Text = "Power";
			this.gbPower.Name = "gbPower";
			this.gbPower.TabIndex = 86;
			this.gbPower.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEmbeddedGroupBox);
			// 
			// flowLayoutPanel3
			// 
			this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.flowLayoutPanel3.Controls.Add(this.paramLaserPower);
			this.flowLayoutPanel3.Controls.Add(this.paramLaserPowerDiscrete);
			this.flowLayoutPanel3.Controls.Add(this.paramRefArmAtten);
			this.flowLayoutPanel3.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel3.WrapContents = false;
			this.flowLayoutPanel3.AutoSize = true;
			this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.TabIndex = 87;
			// 
			// gbLockin
			// 
			this.gbLockin.Controls.Add(this.flowLayoutPanel4);
			this.gbLockin.AutoSize = true;
			this.gbLockin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbLockin.MaximumSize = new System.Drawing.Size(0, 200);
			this.gbLockin.Text = "Lockin";
			this.gbLockin.Name = "gbLockin";
			this.gbLockin.TabIndex = 88;
			this.gbLockin.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEmbeddedGroupBox);
			// 
			// flowLayoutPanel4
			// 
			this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 16);
			this.flowLayoutPanel4.Controls.Add(this.paramHarmonic);
			this.flowLayoutPanel4.Controls.Add(this.paramZeroLockinPhase);
			this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel4.WrapContents = false;
			this.flowLayoutPanel4.AutoSize = true;
			this.flowLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel4.MaximumSize = new System.Drawing.Size(0, 180);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			this.flowLayoutPanel4.TabIndex = 89;
			// 
			// gbRefSite
			// 
			this.gbRefSite.Controls.Add(this.tableLayoutPanel5);
			this.gbRefSite.AutoSize = true;
			this.gbRefSite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbRefSite.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.gbRefSite.Text = "Ref Site";
			this.gbRefSite.Name = "gbRefSite";
			this.gbRefSite.TabIndex = 90;
			this.gbRefSite.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEmbeddedGroupBox);
			// 
			// paramZeroLockinPhase
			// 
			this.paramZeroLockinPhase.ColumnCount = 2;
			this.paramZeroLockinPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramZeroLockinPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramZeroLockinPhase.Controls.Add(this.btnZeroLockinPhase, 0, 0);
			this.paramZeroLockinPhase.SetColumnSpan(this.btnZeroLockinPhase, 2);
			this.paramZeroLockinPhase.RowCount = 1;
			this.paramZeroLockinPhase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramZeroLockinPhase.AutoSize = true;
			this.paramZeroLockinPhase.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramZeroLockinPhase.Margin = new System.Windows.Forms.Padding(0);
			this.paramZeroLockinPhase.Name = "paramZeroLockinPhase";
			this.paramZeroLockinPhase.TabIndex = 91;
			// 
			// btnZeroLockinPhase
			// 
			this.btnZeroLockinPhase.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnZeroLockinPhase.AutoSize = true;
			this.btnZeroLockinPhase.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnZeroLockinPhase.Text = "Zero Lockin Phase";
			this.btnZeroLockinPhase.Name = "btnZeroLockinPhase";
			this.btnZeroLockinPhase.TabIndex = 92;
			this.btnZeroLockinPhase.Click += new System.EventHandler(this.btnZeroLockinPhase_Click);
			// 
			// gbReference
			// 
			this.gbReference.Controls.Add(this.flowLayoutPanel5);
			this.gbReference.AutoSize = true;
			this.gbReference.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbReference.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.gbReference.Text = "Reference";
			this.gbReference.Name = "gbReference";
			this.gbReference.TabIndex = 93;
			this.gbReference.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEmbeddedGroupBox);
			// 
			// flowLayoutPanel5
			// 
			this.flowLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.flowLayoutPanel5.Controls.Add(this.tableLayoutReference);
			this.flowLayoutPanel5.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel5.WrapContents = false;
			this.flowLayoutPanel5.AutoSize = true;
			this.flowLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel5.Name = "flowLayoutPanel5";
			this.flowLayoutPanel5.TabIndex = 94;
			// 
			// labelReferenceStatus
			// 
			this.labelReferenceStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.labelReferenceStatus.AutoSize = true;
			this.labelReferenceStatus.Text = "Reference Status";
			this.labelReferenceStatus.Name = "labelReferenceStatus";
			this.labelReferenceStatus.TabIndex = 95;
			// 
			// buttonLoadReference
			// 
			this.buttonLoadReference.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
			this.buttonLoadReference.Size = new System.Drawing.Size(52, 23);
			this.buttonLoadReference.Name = "buttonLoadReference";
			this.buttonLoadReference.TabIndex = 96;
			this.buttonLoadReference.Click += new System.EventHandler(this.buttonLoadReference_Click);
			this.buttonLoadReference.Text = "Load";
			// 
			// buttonClearReference
			// 
			this.buttonClearReference.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
			this.buttonClearReference.Size = new System.Drawing.Size(52, 23);
			this.buttonClearReference.Name = "buttonClearReference";
			this.buttonClearReference.TabIndex = 97;
			this.buttonClearReference.Click += new System.EventHandler(this.buttonClearReference_Click);
			this.buttonClearReference.Text = "Clear";
			// 
			// buttonShowReference
			// 
			this.buttonShowReference.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
			this.buttonShowReference.Size = new System.Drawing.Size(52, 23);
			this.buttonShowReference.Name = "buttonShowReference";
			this.buttonShowReference.TabIndex = 98;
			this.buttonShowReference.Click += new System.EventHandler(this.buttonShowReference_Click);
			this.buttonShowReference.Text = "Show";
			// 
			// tbPhaseOffset
			// 
			this.tbPhaseOffset.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbPhaseOffset.Size = new System.Drawing.Size(84, 20);
			this.tbPhaseOffset.Name = "tbPhaseOffset";
			this.tbPhaseOffset.DataValue = new Lorvovia.Metric.DataValue("0 deg", -360D, 360D) { SignificantDigits = 3 };
			this.tbPhaseOffset.TabIndex = 99;
			this.tbPhaseOffset.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbPhaseOffset_ValueUpdated);
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Text = "Phase Offset";
			this.label7.Name = "label7";
			this.label7.TabIndex = 100;
			// 
			// toolTipButtonZeroLockinPhase
			// 
			// 
			// gbImaging
			// 
			this.gbImaging.Controls.Add(this.flowLayoutPanel6);
			this.gbImaging.AutoSize = true;
			this.gbImaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbImaging.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
			this.gbImaging.Text = "Imaging";
			this.gbImaging.Name = "gbImaging";
			this.gbImaging.TabIndex = 101;
			this.gbImaging.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintEmbeddedGroupBox);
			// 
			// flowLayoutPanel6
			// 
			this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 16);
			this.flowLayoutPanel6.Controls.Add(this.tableLayoutPanel7);
			this.flowLayoutPanel6.Controls.Add(this.paramZeroLockinPhase2);
			this.flowLayoutPanel6.Controls.Add(this.tableLayoutPanel8);
			this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel6.WrapContents = false;
			this.flowLayoutPanel6.AutoSize = true;
			this.flowLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel6.Name = "flowLayoutPanel6";
			this.flowLayoutPanel6.TabIndex = 102;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel7.Controls.Add(this.rbAbsorption, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.rbReflection, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.btnTuneInterferometer, 0, 1);
			this.tableLayoutPanel7.SetColumnSpan(this.btnTuneInterferometer, 2);
			this.tableLayoutPanel7.RowCount = 2;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.TabIndex = 103;
			// 
			// btnTuneInterferometer
			// 
			this.btnTuneInterferometer.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnTuneInterferometer.AutoSize = true;
			this.btnTuneInterferometer.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnTuneInterferometer.Click += new System.EventHandler(this.buttonTuneInterferometer_Click);
			this.btnTuneInterferometer.Text = "Tune Interferometer";
			this.btnTuneInterferometer.Name = "btnTuneInterferometer";
			this.btnTuneInterferometer.TabIndex = 104;
			// 
			// toolTipTuneInterferometer
			// 
			// 
			// rbAbsorption
			// 
			this.rbAbsorption.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbAbsorption.AutoSize = true;
			this.rbAbsorption.Text = "Absorption";
			this.rbAbsorption.Name = "rbAbsorption";
			this.rbAbsorption.TabIndex = 105;
			this.rbAbsorption.CheckedChanged += new System.EventHandler(this.rbReflectionAbsorption_CheckedChanged);
			// 
			// rbReflection
			// 
			this.rbReflection.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbReflection.AutoSize = true;
			this.rbReflection.Text = "Reflection";
			this.rbReflection.Name = "rbReflection";
			this.rbReflection.TabIndex = 106;
			this.rbReflection.CheckedChanged += new System.EventHandler(this.rbReflectionAbsorption_CheckedChanged);
			// 
			// paramZeroLockinPhase2
			// 
			this.paramZeroLockinPhase2.ColumnCount = 2;
			this.paramZeroLockinPhase2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramZeroLockinPhase2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramZeroLockinPhase2.Controls.Add(this.btnZeroLockinPhase2, 0, 0);
			this.paramZeroLockinPhase2.SetColumnSpan(this.btnZeroLockinPhase2, 2);
			this.paramZeroLockinPhase2.RowCount = 1;
			this.paramZeroLockinPhase2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramZeroLockinPhase2.AutoSize = true;
			this.paramZeroLockinPhase2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramZeroLockinPhase2.Margin = new System.Windows.Forms.Padding(0);
			this.paramZeroLockinPhase2.Name = "paramZeroLockinPhase2";
			this.paramZeroLockinPhase2.TabIndex = 107;
			// 
			// btnZeroLockinPhase2
			// 
			this.btnZeroLockinPhase2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnZeroLockinPhase2.AutoSize = true;
			this.btnZeroLockinPhase2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.btnZeroLockinPhase2.Click += new System.EventHandler(this.btnZeroLockinPhase_Click);
			this.btnZeroLockinPhase2.Name = "btnZeroLockinPhase2";
			this.btnZeroLockinPhase2.TabIndex = 108;
			this.btnZeroLockinPhase2.Text = "Zero Lockin Phase";
			// 
			// paramAverages
			// 
			this.paramAverages.ColumnCount = 2;
			this.paramAverages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramAverages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramAverages.Controls.Add(this.label11, 0, 0);
			this.paramAverages.Controls.Add(this.tbSpectraAverages, 1, 0);
			this.paramAverages.RowCount = 1;
			this.paramAverages.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramAverages.AutoSize = true;
			this.paramAverages.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramAverages.Margin = new System.Windows.Forms.Padding(0);
			this.paramAverages.Name = "paramAverages";
			this.paramAverages.TabIndex = 109;
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.AutoSize = true;
			this.label11.Text = "Averages";
			this.label11.Name = "label11";
			this.label11.TabIndex = 110;
			// 
			// tbSpectraAverages
			// 
			this.tbSpectraAverages.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbSpectraAverages.Size = new System.Drawing.Size(84, 20);
			this.tbSpectraAverages.Name = "tbSpectraAverages";
			this.tbSpectraAverages.DataValue = new Lorvovia.Metric.DataValue("1", 1D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbSpectraAverages.TabIndex = 111;
			this.tbSpectraAverages.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbSpectraAverages_ValueUpdated);
			// 
			// paramSpectraProgress
			// 
			this.paramSpectraProgress.ColumnCount = 2;
			this.paramSpectraProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramSpectraProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramSpectraProgress.Controls.Add(this.spectraProgressBar, 0, 0);
			this.paramSpectraProgress.SetColumnSpan(this.spectraProgressBar, 2);
			this.paramSpectraProgress.RowCount = 1;
			this.paramSpectraProgress.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramSpectraProgress.AutoSize = true;
			this.paramSpectraProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramSpectraProgress.Margin = new System.Windows.Forms.Padding(0);
			this.paramSpectraProgress.Name = "paramSpectraProgress";
			this.paramSpectraProgress.TabIndex = 112;
			// 
			// spectraProgressBar
			// 
			this.spectraProgressBar.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.spectraProgressBar.Size = new System.Drawing.Size(194, 23);
			this.spectraProgressBar.Name = "spectraProgressBar";
			this.spectraProgressBar.TabIndex = 113;
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 2;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel8.Controls.Add(this.label35, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.tbReferenceInterleavePos, 1, 0);
			this.tableLayoutPanel8.RowCount = 1;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.TabIndex = 114;
			// 
			// gbMode
			// 
			this.gbMode.Controls.Add(this.tableLayoutPanel9);
			this.gbMode.AutoSize = true;
			this.gbMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbMode.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.gbMode.Text = "Mode";
			this.gbMode.Name = "gbMode";
			this.gbMode.TabIndex = 115;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel9.Controls.Add(this.rbSpectra, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.rbImaging, 1, 0);
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel9.AutoSize = true;
			this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.TabIndex = 116;
			// 
			// rbSpectra
			// 
			this.rbSpectra.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbSpectra.AutoSize = true;
			this.rbSpectra.Text = "Spectra";
			this.rbSpectra.Name = "rbSpectra";
			this.rbSpectra.TabIndex = 117;
			this.rbSpectra.CheckedChanged += new System.EventHandler(this.rbSpectra_CheckedChanged);
			// 
			// rbImaging
			// 
			this.rbImaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbImaging.AutoSize = true;
			this.rbImaging.Text = "Imaging";
			this.rbImaging.Name = "rbImaging";
			this.rbImaging.TabIndex = 118;
			this.rbImaging.CheckedChanged += new System.EventHandler(this.rbImaging_CheckedChanged);
			// 
			// btnAlignLaserToProbe
			// 
			this.btnAlignLaserToProbe.Text = "Align Laser To Probe";
			this.btnAlignLaserToProbe.Name = "btnAlignLaserToProbe";
			this.btnAlignLaserToProbe.Click += new System.EventHandler(this.btnAlignLaserToProbe_Click);
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
			this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
			this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel2, 1, 0);
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.TabIndex = 119;
			// 
			// tableLayoutReference
			// 
			this.tableLayoutReference.Name = "tableLayoutReference";
			this.tableLayoutReference.ColumnCount = 3;
			this.tableLayoutReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tableLayoutReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tableLayoutReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutReference.Controls.Add(this.labelReferenceStatus, 0, 0);
			this.tableLayoutReference.SetColumnSpan(this.labelReferenceStatus, 3);
			this.tableLayoutReference.Controls.Add(this.buttonLoadReference, 0, 1);
			this.tableLayoutReference.Controls.Add(this.buttonClearReference, 1, 1);
			this.tableLayoutReference.Controls.Add(this.buttonShowReference, 2, 1);
			this.tableLayoutReference.Controls.Add(this.label7, 0, 2);
			this.tableLayoutReference.SetColumnSpan(this.label7, 2);
			this.tableLayoutReference.Controls.Add(this.tbPhaseOffset, 2, 2);
			this.tableLayoutReference.RowCount = 3;
			this.tableLayoutReference.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutReference.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutReference.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutReference.AutoSize = true;
			this.tableLayoutReference.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutReference.Margin = new System.Windows.Forms.Padding(0);
			// 
			// ControlPanelSNOM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(1100, 320);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.clickToolStrip1);
			this.Name = "ControlPanelSNOM";
			this.Load += new System.EventHandler(this.ControlPanelSNOM_Load);
			this.VisibleChanged += new System.EventHandler(this.ControlPanelSNOM_VisibleChanged);
			this.EnabledChanged += new System.EventHandler(this.ControlPanelSNOM_EnabledChanged);
			this.tableLayoutReference.ResumeLayout(false);
			this.tableLayoutReference.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.gbMode.ResumeLayout(false);
			this.gbMode.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.paramSpectraProgress.ResumeLayout(false);
			this.paramSpectraProgress.PerformLayout();
			this.paramAverages.ResumeLayout(false);
			this.paramAverages.PerformLayout();
			this.paramZeroLockinPhase2.ResumeLayout(false);
			this.paramZeroLockinPhase2.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.flowLayoutPanel6.ResumeLayout(false);
			this.flowLayoutPanel6.PerformLayout();
			this.gbImaging.ResumeLayout(false);
			this.gbImaging.PerformLayout();
			this.flowLayoutPanel5.ResumeLayout(false);
			this.flowLayoutPanel5.PerformLayout();
			this.gbReference.ResumeLayout(false);
			this.gbReference.PerformLayout();
			this.paramZeroLockinPhase.ResumeLayout(false);
			this.paramZeroLockinPhase.PerformLayout();
			this.gbRefSite.ResumeLayout(false);
			this.gbRefSite.PerformLayout();
			this.flowLayoutPanel4.ResumeLayout(false);
			this.flowLayoutPanel4.PerformLayout();
			this.gbLockin.ResumeLayout(false);
			this.gbLockin.PerformLayout();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			this.gbPower.ResumeLayout(false);
			this.gbPower.PerformLayout();
			this.paramHarmonic.ResumeLayout(false);
			this.paramHarmonic.PerformLayout();
			this.paramRefArmAtten.ResumeLayout(false);
			this.paramRefArmAtten.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.m_paramEnableMulti.ResumeLayout(false);
			this.m_paramEnableMulti.PerformLayout();
			this.m_paramMultiInfo3.ResumeLayout(false);
			this.m_paramMultiInfo3.PerformLayout();
			this.m_paramMultiInfo2.ResumeLayout(false);
			this.m_paramMultiInfo2.PerformLayout();
			this.m_paramMultiInfo1.ResumeLayout(false);
			this.m_paramMultiInfo1.PerformLayout();
			this.m_paramEndWavenumber.ResumeLayout(false);
			this.m_paramEndWavenumber.PerformLayout();
			this.m_paramStartWavenumber.ResumeLayout(false);
			this.m_paramStartWavenumber.PerformLayout();
			this.m_paramSpectraPointRes.ResumeLayout(false);
			this.m_paramSpectraPointRes.PerformLayout();
			this.m_paramSpectraSize.ResumeLayout(false);
			this.m_paramSpectraSize.PerformLayout();
			this.layoutSpectra.ResumeLayout(false);
			this.layoutSpectra.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.paramIRFocus.ResumeLayout(false);
			this.paramIRFocus.PerformLayout();
			this.paramRefPos.ResumeLayout(false);
			this.paramRefPos.PerformLayout();
			this.paramTimeConstant.ResumeLayout(false);
			this.paramTimeConstant.PerformLayout();
			this.paramImagingEnabled.ResumeLayout(false);
			this.paramImagingEnabled.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.gbInterferogram.ResumeLayout(false);
			this.gbInterferogram.PerformLayout();
			this.paramLaserStatus.ResumeLayout(false);
			this.paramLaserStatus.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.paramPolarizationDiscrete.ResumeLayout(false);
			this.paramPolarizationDiscrete.PerformLayout();
			this.paramPolarization.ResumeLayout(false);
			this.paramPolarization.PerformLayout();
			this.paramLaserPowerDiscrete.ResumeLayout(false);
			this.paramLaserPowerDiscrete.PerformLayout();
			this.paramLaserPower.ResumeLayout(false);
			this.paramLaserPower.PerformLayout();
			this.paramWavenumber.ResumeLayout(false);
			this.paramWavenumber.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.gbSpectra.ResumeLayout(false);
			this.gbSpectra.PerformLayout();
			this.clickToolStrip1.ResumeLayout(false);
			this.clickToolStrip1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutReference;
	}
}
