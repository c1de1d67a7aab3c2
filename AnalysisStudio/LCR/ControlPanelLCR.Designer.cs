namespace AnalysisStudio.LCR
{
	partial class ControlPanelLCR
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
			this.gbSweep = new Lorvovia.Controls.ControlTAGroupBox();
			this.layoutPanelSweep = new System.Windows.Forms.FlowLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tbStart = new Lorvovia.Metric.DataTextBox();
			this.paramEnd = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.tbEnd = new Lorvovia.Metric.DataTextBox();
			this.paramSweepRate = new System.Windows.Forms.TableLayoutPanel();
			this.label3 = new System.Windows.Forms.Label();
			this.tbSweepRate = new Lorvovia.Metric.DataTextBox();
			this.paramDataRate = new System.Windows.Forms.TableLayoutPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.tbDataRate = new Lorvovia.Metric.DataTextBox();
			this.paramEnableImaging = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.chkEnableImaging = new System.Windows.Forms.CheckBox();
			this.gbDrive = new Lorvovia.Controls.ControlTAGroupBox();
			this.layoutPanelDrive = new System.Windows.Forms.FlowLayoutPanel();
			this.paramDriveFrequency = new System.Windows.Forms.TableLayoutPanel();
			this.label6 = new System.Windows.Forms.Label();
			this.tbDriveFrequency = new Lorvovia.Metric.DataTextBox();
			this.paramDriveStrength = new System.Windows.Forms.TableLayoutPanel();
			this.label7 = new System.Windows.Forms.Label();
			this.tbDriveStrength = new Lorvovia.Metric.DataTextBox();
			this.paramStart = new System.Windows.Forms.TableLayoutPanel();
			this.clickToolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
			this.buttonSweep = new System.Windows.Forms.ToolStripButton();
			this.buttonAbort = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.buttonArray = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.buttonSettings = new System.Windows.Forms.ToolStripButton();
			this.gbImaging = new Lorvovia.Controls.ControlTAGroupBox();
			this.paramSweepDuration = new System.Windows.Forms.TableLayoutPanel();
			this.tb_duration = new Lorvovia.Metric.DataTextBox();
			this.paramTrackingFreqRange = new System.Windows.Forms.TableLayoutPanel();
			this.tb_frequencyWidth = new Lorvovia.Metric.DataTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.paramEnableImaging2 = new System.Windows.Forms.TableLayoutPanel();
			this.cb_enableImaging = new System.Windows.Forms.CheckBox();
			this.paramSweepPoints = new System.Windows.Forms.TableLayoutPanel();
			this.tb_numOfPoints = new Lorvovia.Metric.DataTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.paramTrackingThreshold = new System.Windows.Forms.TableLayoutPanel();
			this.tbTrackThreshold = new Lorvovia.Metric.DataTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.paramTrackingMaxFreq = new System.Windows.Forms.TableLayoutPanel();
			this.tbTrackMaxFreq = new Lorvovia.Metric.DataTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.paramTrackingMinFreq = new System.Windows.Forms.TableLayoutPanel();
			this.tbTrackMinFreq = new Lorvovia.Metric.DataTextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.paramFilterEnable = new System.Windows.Forms.TableLayoutPanel();
			this.label15 = new System.Windows.Forms.Label();
			this.chkFilterEnable = new System.Windows.Forms.CheckBox();
			this.paramFilterPoints = new System.Windows.Forms.TableLayoutPanel();
			this.tbFilterPoints = new Lorvovia.Metric.DataTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.linkShowMoreOrLess = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.paramFilterDecay = new System.Windows.Forms.TableLayoutPanel();
			this.tbFilterDecay = new Lorvovia.Metric.DataTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.gbSweep.SuspendLayout();
			this.layoutPanelSweep.SuspendLayout();
			this.paramEnd.SuspendLayout();
			this.paramSweepRate.SuspendLayout();
			this.paramDataRate.SuspendLayout();
			this.paramEnableImaging.SuspendLayout();
			this.gbDrive.SuspendLayout();
			this.layoutPanelDrive.SuspendLayout();
			this.paramDriveFrequency.SuspendLayout();
			this.paramDriveStrength.SuspendLayout();
			this.paramStart.SuspendLayout();
			this.clickToolStrip1.SuspendLayout();
			this.gbImaging.SuspendLayout();
			this.paramSweepDuration.SuspendLayout();
			this.paramTrackingFreqRange.SuspendLayout();
			this.paramEnableImaging2.SuspendLayout();
			this.paramSweepPoints.SuspendLayout();
			this.paramTrackingThreshold.SuspendLayout();
			this.paramTrackingMaxFreq.SuspendLayout();
			this.paramTrackingMinFreq.SuspendLayout();
			this.paramFilterEnable.SuspendLayout();
			this.paramFilterPoints.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.paramFilterDecay.SuspendLayout();
			this.SuspendLayout();
			// 
			// components
			// 
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.gbSweep, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbDrive, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.gbImaging, 2, 0);
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// gbSweep
			// 
			this.gbSweep.Controls.Add(this.layoutPanelSweep);
			this.gbSweep.AutoSize = true;
			this.gbSweep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbSweep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSweep.Text = "Sweep";
			this.gbSweep.Name = "gbSweep";
			this.gbSweep.TabIndex = 1;
			// 
			// layoutPanelSweep
			// 
			this.layoutPanelSweep.Controls.Add(this.paramStart);
			this.layoutPanelSweep.Controls.Add(this.paramEnd);
			this.layoutPanelSweep.Controls.Add(this.paramSweepRate);
			this.layoutPanelSweep.Controls.Add(this.paramDataRate);
			this.layoutPanelSweep.Controls.Add(this.paramEnableImaging);
			this.layoutPanelSweep.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.layoutPanelSweep.WrapContents = false;
			this.layoutPanelSweep.AutoSize = true;
			this.layoutPanelSweep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.layoutPanelSweep.Location = new System.Drawing.Point(3, 16);
			this.layoutPanelSweep.Margin = new System.Windows.Forms.Padding(0);
			this.layoutPanelSweep.Name = "layoutPanelSweep";
			this.layoutPanelSweep.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Text = "Start";
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			// 
			// tbStart
			// 
			this.tbStart.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbStart.Size = new System.Drawing.Size(84, 20);
			this.tbStart.Name = "tbStart";
			this.tbStart.DataValue = new Lorvovia.Metric.DataValue("50 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbStart.TabIndex = 4;
			// 
			// paramEnd
			// 
			this.paramEnd.ColumnCount = 2;
			this.paramEnd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramEnd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramEnd.Controls.Add(this.label2, 0, 0);
			this.paramEnd.Controls.Add(this.tbEnd, 1, 0);
			this.paramEnd.RowCount = 1;
			this.paramEnd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramEnd.AutoSize = true;
			this.paramEnd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramEnd.Margin = new System.Windows.Forms.Padding(0);
			this.paramEnd.Name = "paramEnd";
			this.paramEnd.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label2.AutoSize = true;
			this.label2.Text = "End";
			this.label2.Name = "label2";
			this.label2.TabIndex = 6;
			// 
			// tbEnd
			// 
			this.tbEnd.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbEnd.Size = new System.Drawing.Size(84, 20);
			this.tbEnd.Name = "tbEnd";
			this.tbEnd.DataValue = new Lorvovia.Metric.DataValue("350 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbEnd.TabIndex = 7;
			// 
			// paramSweepRate
			// 
			this.paramSweepRate.ColumnCount = 2;
			this.paramSweepRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramSweepRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramSweepRate.Controls.Add(this.label3, 0, 0);
			this.paramSweepRate.Controls.Add(this.tbSweepRate, 1, 0);
			this.paramSweepRate.RowCount = 1;
			this.paramSweepRate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramSweepRate.AutoSize = true;
			this.paramSweepRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramSweepRate.Margin = new System.Windows.Forms.Padding(0);
			this.paramSweepRate.Name = "paramSweepRate";
			this.paramSweepRate.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Text = "Sweep Rate";
			this.label3.Name = "label3";
			this.label3.TabIndex = 9;
			// 
			// tbSweepRate
			// 
			this.tbSweepRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbSweepRate.Size = new System.Drawing.Size(84, 20);
			this.tbSweepRate.Name = "tbSweepRate";
			this.tbSweepRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz/s", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbSweepRate.TabIndex = 10;
			// 
			// paramDataRate
			// 
			this.paramDataRate.ColumnCount = 2;
			this.paramDataRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramDataRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramDataRate.Controls.Add(this.label4, 0, 0);
			this.paramDataRate.Controls.Add(this.tbDataRate, 1, 0);
			this.paramDataRate.RowCount = 1;
			this.paramDataRate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramDataRate.AutoSize = true;
			this.paramDataRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramDataRate.Margin = new System.Windows.Forms.Padding(0);
			this.paramDataRate.Name = "paramDataRate";
			this.paramDataRate.TabIndex = 11;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Text = "Data Rate";
			this.label4.Name = "label4";
			this.label4.TabIndex = 12;
			// 
			// tbDataRate
			// 
			this.tbDataRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbDataRate.Size = new System.Drawing.Size(84, 20);
			this.tbDataRate.Name = "tbDataRate";
			this.tbDataRate.DataValue = new Lorvovia.Metric.DataValue("100 pt/s", 1E-06D, 20000D) { SignificantDigits = 3 };
			this.tbDataRate.TabIndex = 13;
			// 
			// paramEnableImaging
			// 
			this.paramEnableImaging.ColumnCount = 2;
			this.paramEnableImaging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramEnableImaging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramEnableImaging.Controls.Add(this.label5, 0, 0);
			this.paramEnableImaging.Controls.Add(this.chkEnableImaging, 1, 0);
			this.paramEnableImaging.RowCount = 1;
			this.paramEnableImaging.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramEnableImaging.AutoSize = true;
			this.paramEnableImaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramEnableImaging.Margin = new System.Windows.Forms.Padding(0);
			this.paramEnableImaging.Name = "paramEnableImaging";
			this.paramEnableImaging.TabIndex = 14;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label5.AutoSize = true;
			this.label5.Name = "label5";
			this.label5.TabIndex = 15;
			this.label5.Text = "Imaging";
			// 
			// chkEnableImaging
			// 
			this.chkEnableImaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkEnableImaging.AutoSize = true;
			this.chkEnableImaging.Name = "chkEnableImaging";
			this.chkEnableImaging.TabIndex = 16;
			this.chkEnableImaging.CheckedChanged += new System.EventHandler(this.chkEnableImaging_CheckedChanged);
			this.chkEnableImaging.Text = "Enabled";
			// 
			// gbDrive
			// 
			this.gbDrive.Controls.Add(this.layoutPanelDrive);
			this.gbDrive.AutoSize = true;
			this.gbDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbDrive.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbDrive.Text = "Drive";
			this.gbDrive.Name = "gbDrive";
			this.gbDrive.TabIndex = 17;
			// 
			// layoutPanelDrive
			// 
			this.layoutPanelDrive.Controls.Add(this.paramDriveFrequency);
			this.layoutPanelDrive.Controls.Add(this.paramDriveStrength);
			this.layoutPanelDrive.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.layoutPanelDrive.WrapContents = false;
			this.layoutPanelDrive.AutoSize = true;
			this.layoutPanelDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.layoutPanelDrive.Location = new System.Drawing.Point(3, 16);
			this.layoutPanelDrive.Margin = new System.Windows.Forms.Padding(0);
			this.layoutPanelDrive.Name = "layoutPanelDrive";
			this.layoutPanelDrive.TabIndex = 18;
			// 
			// paramDriveFrequency
			// 
			this.paramDriveFrequency.ColumnCount = 2;
			this.paramDriveFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramDriveFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramDriveFrequency.Controls.Add(this.label6, 0, 0);
			this.paramDriveFrequency.Controls.Add(this.tbDriveFrequency, 1, 0);
			this.paramDriveFrequency.RowCount = 1;
			this.paramDriveFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramDriveFrequency.AutoSize = true;
			this.paramDriveFrequency.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramDriveFrequency.Margin = new System.Windows.Forms.Padding(0);
			this.paramDriveFrequency.Name = "paramDriveFrequency";
			this.paramDriveFrequency.TabIndex = 19;
			// 
			// label6
			// 
			this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Text = "Drive Frequency";
			this.label6.Name = "label6";
			this.label6.TabIndex = 20;
			// 
			// tbDriveFrequency
			// 
			this.tbDriveFrequency.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbDriveFrequency.Size = new System.Drawing.Size(84, 20);
			this.tbDriveFrequency.Name = "tbDriveFrequency";
			this.tbDriveFrequency.DataValue = new Lorvovia.Metric.DataValue("100 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbDriveFrequency.TabIndex = 21;
			this.tbDriveFrequency.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbDriveFrequency_ValueUpdated);
			// 
			// paramDriveStrength
			// 
			this.paramDriveStrength.ColumnCount = 2;
			this.paramDriveStrength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramDriveStrength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramDriveStrength.Controls.Add(this.label7, 0, 0);
			this.paramDriveStrength.Controls.Add(this.tbDriveStrength, 1, 0);
			this.paramDriveStrength.RowCount = 1;
			this.paramDriveStrength.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramDriveStrength.AutoSize = true;
			this.paramDriveStrength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramDriveStrength.Margin = new System.Windows.Forms.Padding(0);
			this.paramDriveStrength.Name = "paramDriveStrength";
			this.paramDriveStrength.TabIndex = 22;
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Text = "Drive Strength";
			this.label7.Name = "label7";
			this.label7.TabIndex = 23;
			// 
			// tbDriveStrength
			// 
			this.tbDriveStrength.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbDriveStrength.Size = new System.Drawing.Size(84, 20);
			this.tbDriveStrength.Name = "tbDriveStrength";
			this.tbDriveStrength.DataValue = new Lorvovia.Metric.DataValue("10 %", 0D, 100D) { SignificantDigits = 3 };
			this.tbDriveStrength.TabIndex = 24;
			this.tbDriveStrength.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbDriveStrength_ValueUpdated);
			// 
			// paramStart
			// 
			this.paramStart.ColumnCount = 2;
			this.paramStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramStart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramStart.Controls.Add(this.label1, 0, 0);
			this.paramStart.Controls.Add(this.tbStart, 1, 0);
			this.paramStart.RowCount = 1;
			this.paramStart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramStart.AutoSize = true;
			this.paramStart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramStart.Margin = new System.Windows.Forms.Padding(0);
			this.paramStart.Name = "paramStart";
			this.paramStart.TabIndex = 25;
			// 
			// clickToolStrip1
			// 
			this.clickToolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.clickToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.buttonSweep,
			this.buttonAbort,
			this.toolStripSeparator1,
			this.buttonArray,
			this.toolStripSeparator2,
			this.buttonSettings});
			this.clickToolStrip1.Name = "clickToolStrip1";
			this.clickToolStrip1.TabIndex = 26;
			// 
			// buttonSweep
			// 
			this.buttonSweep.Text = "Sweep";
			this.buttonSweep.Name = "buttonSweep";
			this.buttonSweep.Click += new System.EventHandler(this.buttonSweep_Click);
			// 
			// buttonAbort
			// 
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// buttonArray
			// 
			this.buttonArray.Text = "Array";
			this.buttonArray.Name = "buttonArray";
			this.buttonArray.Click += new System.EventHandler(this.buttonArray_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// buttonSettings
			// 
			this.buttonSettings.Text = "Settings";
			this.buttonSettings.Name = "buttonSettings";
			this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// gbImaging
			// 
			this.gbImaging.Controls.Add(this.tableLayoutPanel2);
			this.gbImaging.AutoSize = true;
			this.gbImaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbImaging.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbImaging.Text = "Imaging";
			this.gbImaging.Name = "gbImaging";
			this.gbImaging.TabIndex = 27;
			// 
			// paramSweepDuration
			// 
			this.paramSweepDuration.ColumnCount = 2;
			this.paramSweepDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramSweepDuration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramSweepDuration.Controls.Add(this.label9, 0, 0);
			this.paramSweepDuration.Controls.Add(this.tb_duration, 1, 0);
			this.paramSweepDuration.RowCount = 1;
			this.paramSweepDuration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramSweepDuration.AutoSize = true;
			this.paramSweepDuration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramSweepDuration.Margin = new System.Windows.Forms.Padding(0);
			this.paramSweepDuration.Name = "paramSweepDuration";
			this.paramSweepDuration.TabIndex = 28;
			// 
			// tb_duration
			// 
			this.tb_duration.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tb_duration.Size = new System.Drawing.Size(84, 20);
			this.tb_duration.Name = "tb_duration";
			this.tb_duration.DataValue = new Lorvovia.Metric.DataValue("0.1 s", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tb_duration.TabIndex = 29;
			this.tb_duration.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tb_duration_ValueUpdated);
			// 
			// paramTrackingFreqRange
			// 
			this.paramTrackingFreqRange.ColumnCount = 2;
			this.paramTrackingFreqRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramTrackingFreqRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramTrackingFreqRange.Controls.Add(this.label13, 0, 0);
			this.paramTrackingFreqRange.Controls.Add(this.tb_frequencyWidth, 1, 0);
			this.paramTrackingFreqRange.RowCount = 1;
			this.paramTrackingFreqRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTrackingFreqRange.AutoSize = true;
			this.paramTrackingFreqRange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramTrackingFreqRange.Margin = new System.Windows.Forms.Padding(0);
			this.paramTrackingFreqRange.Name = "paramTrackingFreqRange";
			this.paramTrackingFreqRange.TabIndex = 30;
			// 
			// tb_frequencyWidth
			// 
			this.tb_frequencyWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tb_frequencyWidth.Size = new System.Drawing.Size(84, 20);
			this.tb_frequencyWidth.Name = "tb_frequencyWidth";
			this.tb_frequencyWidth.DataValue = new Lorvovia.Metric.DataValue("10 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tb_frequencyWidth.TabIndex = 31;
			this.tb_frequencyWidth.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tb_frequencyWidth_ValueUpdated);
			// 
			// label13
			// 
			this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label13.AutoSize = true;
			this.label13.Text = "Tracking Width";
			this.label13.Name = "label13";
			this.label13.TabIndex = 32;
			// 
			// label9
			// 
			this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Text = "Sweep Duration";
			this.label9.Name = "label9";
			this.label9.TabIndex = 33;
			// 
			// paramEnableImaging2
			// 
			this.paramEnableImaging2.ColumnCount = 2;
			this.paramEnableImaging2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramEnableImaging2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramEnableImaging2.Controls.Add(this.cb_enableImaging, 0, 0);
			this.paramEnableImaging2.SetColumnSpan(this.cb_enableImaging, 2);
			this.paramEnableImaging2.RowCount = 1;
			this.paramEnableImaging2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramEnableImaging2.AutoSize = true;
			this.paramEnableImaging2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramEnableImaging2.Margin = new System.Windows.Forms.Padding(0);
			this.paramEnableImaging2.Name = "paramEnableImaging2";
			this.paramEnableImaging2.TabIndex = 34;
			// 
			// cb_enableImaging
			// 
			this.cb_enableImaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.cb_enableImaging.AutoSize = true;
			this.cb_enableImaging.Text = "Peak Tracking";
			this.cb_enableImaging.Name = "cb_enableImaging";
			this.cb_enableImaging.TabIndex = 35;
			this.cb_enableImaging.CheckedChanged += new System.EventHandler(this.cb_enableImaging_CheckedChanged);
			// 
			// paramSweepPoints
			// 
			this.paramSweepPoints.ColumnCount = 2;
			this.paramSweepPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramSweepPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramSweepPoints.Controls.Add(this.label11, 0, 0);
			this.paramSweepPoints.Controls.Add(this.tb_numOfPoints, 1, 0);
			this.paramSweepPoints.RowCount = 1;
			this.paramSweepPoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramSweepPoints.AutoSize = true;
			this.paramSweepPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramSweepPoints.Margin = new System.Windows.Forms.Padding(0);
			this.paramSweepPoints.Name = "paramSweepPoints";
			this.paramSweepPoints.TabIndex = 36;
			// 
			// tb_numOfPoints
			// 
			this.tb_numOfPoints.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tb_numOfPoints.Size = new System.Drawing.Size(84, 20);
			this.tb_numOfPoints.Name = "tb_numOfPoints";
			this.tb_numOfPoints.DataValue = new Lorvovia.Metric.DataValue("50 pt", 2D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tb_numOfPoints.TabIndex = 37;
			this.tb_numOfPoints.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tb_numOfPoints_ValueUpdated);
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.AutoSize = true;
			this.label11.Text = "Sweep Points";
			this.label11.Name = "label11";
			this.label11.TabIndex = 38;
			// 
			// paramTrackingThreshold
			// 
			this.paramTrackingThreshold.ColumnCount = 2;
			this.paramTrackingThreshold.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramTrackingThreshold.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramTrackingThreshold.Controls.Add(this.label10, 0, 0);
			this.paramTrackingThreshold.Controls.Add(this.tbTrackThreshold, 1, 0);
			this.paramTrackingThreshold.RowCount = 1;
			this.paramTrackingThreshold.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTrackingThreshold.AutoSize = true;
			this.paramTrackingThreshold.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramTrackingThreshold.Margin = new System.Windows.Forms.Padding(0);
			this.paramTrackingThreshold.Name = "paramTrackingThreshold";
			this.paramTrackingThreshold.TabIndex = 39;
			// 
			// tbTrackThreshold
			// 
			this.tbTrackThreshold.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbTrackThreshold.Size = new System.Drawing.Size(84, 20);
			this.tbTrackThreshold.Name = "tbTrackThreshold";
			this.tbTrackThreshold.TabIndex = 40;
			this.tbTrackThreshold.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrackThreshold_ValueUpdated);
			// 
			// label10
			// 
			this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Text = "Threshold";
			this.label10.Name = "label10";
			this.label10.TabIndex = 41;
			// 
			// paramTrackingMaxFreq
			// 
			this.paramTrackingMaxFreq.ColumnCount = 2;
			this.paramTrackingMaxFreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramTrackingMaxFreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramTrackingMaxFreq.Controls.Add(this.label12, 0, 0);
			this.paramTrackingMaxFreq.Controls.Add(this.tbTrackMaxFreq, 1, 0);
			this.paramTrackingMaxFreq.RowCount = 1;
			this.paramTrackingMaxFreq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTrackingMaxFreq.AutoSize = true;
			this.paramTrackingMaxFreq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramTrackingMaxFreq.Margin = new System.Windows.Forms.Padding(0);
			this.paramTrackingMaxFreq.Name = "paramTrackingMaxFreq";
			this.paramTrackingMaxFreq.TabIndex = 42;
			// 
			// tbTrackMaxFreq
			// 
			this.tbTrackMaxFreq.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbTrackMaxFreq.Size = new System.Drawing.Size(84, 20);
			this.tbTrackMaxFreq.Name = "tbTrackMaxFreq";
			this.tbTrackMaxFreq.DataValue = new Lorvovia.Metric.DataValue("300 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbTrackMaxFreq.TabIndex = 43;
			this.tbTrackMaxFreq.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrackMaxFreq_ValueUpdated);
			// 
			// label12
			// 
			this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label12.AutoSize = true;
			this.label12.Text = "Max Frequency";
			this.label12.Name = "label12";
			this.label12.TabIndex = 44;
			// 
			// paramTrackingMinFreq
			// 
			this.paramTrackingMinFreq.ColumnCount = 2;
			this.paramTrackingMinFreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramTrackingMinFreq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramTrackingMinFreq.Controls.Add(this.label14, 0, 0);
			this.paramTrackingMinFreq.Controls.Add(this.tbTrackMinFreq, 1, 0);
			this.paramTrackingMinFreq.RowCount = 1;
			this.paramTrackingMinFreq.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramTrackingMinFreq.AutoSize = true;
			this.paramTrackingMinFreq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramTrackingMinFreq.Margin = new System.Windows.Forms.Padding(0);
			this.paramTrackingMinFreq.Name = "paramTrackingMinFreq";
			this.paramTrackingMinFreq.TabIndex = 45;
			// 
			// tbTrackMinFreq
			// 
			this.tbTrackMinFreq.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbTrackMinFreq.Size = new System.Drawing.Size(84, 20);
			this.tbTrackMinFreq.Name = "tbTrackMinFreq";
			this.tbTrackMinFreq.DataValue = new Lorvovia.Metric.DataValue("90 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbTrackMinFreq.TabIndex = 46;
			this.tbTrackMinFreq.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrackMinFreq_ValueUpdated);
			// 
			// label14
			// 
			this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label14.AutoSize = true;
			this.label14.Text = "Min Frequency";
			this.label14.Name = "label14";
			this.label14.TabIndex = 47;
			// 
			// paramFilterEnable
			// 
			this.paramFilterEnable.ColumnCount = 2;
			this.paramFilterEnable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramFilterEnable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramFilterEnable.Controls.Add(this.label15, 0, 0);
			this.paramFilterEnable.Controls.Add(this.chkFilterEnable, 1, 0);
			this.paramFilterEnable.RowCount = 1;
			this.paramFilterEnable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramFilterEnable.AutoSize = true;
			this.paramFilterEnable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramFilterEnable.Margin = new System.Windows.Forms.Padding(0);
			this.paramFilterEnable.Name = "paramFilterEnable";
			this.paramFilterEnable.TabIndex = 48;
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.AutoSize = true;
			this.label15.Name = "label15";
			this.label15.TabIndex = 49;
			this.label15.Text = "Filter";
			// 
			// chkFilterEnable
			// 
			this.chkFilterEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkFilterEnable.AutoSize = true;
			this.chkFilterEnable.Name = "chkFilterEnable";
			this.chkFilterEnable.TabIndex = 50;
			this.chkFilterEnable.CheckedChanged += new System.EventHandler(this.chkFilterEnable_CheckedChanged);
			this.chkFilterEnable.Text = "Enabled";
			// 
			// paramFilterPoints
			// 
			this.paramFilterPoints.ColumnCount = 2;
			this.paramFilterPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramFilterPoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramFilterPoints.Controls.Add(this.label16, 0, 0);
			this.paramFilterPoints.Controls.Add(this.tbFilterPoints, 1, 0);
			this.paramFilterPoints.Controls.Add(this.linkShowMoreOrLess, 1, 1);
			this.paramFilterPoints.RowCount = 2;
			this.paramFilterPoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramFilterPoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramFilterPoints.AutoSize = true;
			this.paramFilterPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramFilterPoints.Margin = new System.Windows.Forms.Padding(0);
			this.paramFilterPoints.Name = "paramFilterPoints";
			this.paramFilterPoints.TabIndex = 51;
			// 
			// tbFilterPoints
			// 
			this.tbFilterPoints.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbFilterPoints.Size = new System.Drawing.Size(84, 20);
			this.tbFilterPoints.Name = "tbFilterPoints";
			this.tbFilterPoints.DataValue = new Lorvovia.Metric.DataValue("3 pt", 1D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.tbFilterPoints.TabIndex = 52;
			this.tbFilterPoints.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFilterPoints_ValueUpdated);
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.AutoSize = true;
			this.label16.Text = "Filter Points";
			this.label16.Name = "label16";
			this.label16.TabIndex = 53;
			// 
			// linkShowMoreOrLess
			// 
			this.linkShowMoreOrLess.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.linkShowMoreOrLess.AutoSize = true;
			this.linkShowMoreOrLess.Text = "more...";
			this.linkShowMoreOrLess.Name = "linkShowMoreOrLess";
			this.linkShowMoreOrLess.TabIndex = 55;
			this.linkShowMoreOrLess.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowMoreOrLess_LinkClicked);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 1, 0);
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.TabIndex = 56;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.paramTrackingMaxFreq);
			this.flowLayoutPanel2.Controls.Add(this.paramTrackingMinFreq);
			this.flowLayoutPanel2.Controls.Add(this.paramFilterDecay);
			this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel2.WrapContents = false;
			this.flowLayoutPanel2.AutoSize = true;
			this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.TabIndex = 57;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.paramEnableImaging2);
			this.flowLayoutPanel1.Controls.Add(this.paramTrackingFreqRange);
			this.flowLayoutPanel1.Controls.Add(this.paramSweepDuration);
			this.flowLayoutPanel1.Controls.Add(this.paramSweepPoints);
			this.flowLayoutPanel1.Controls.Add(this.paramTrackingThreshold);
			this.flowLayoutPanel1.Controls.Add(this.paramFilterEnable);
			this.flowLayoutPanel1.Controls.Add(this.paramFilterPoints);
			this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel1.WrapContents = false;
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.TabIndex = 58;
			// 
			// paramFilterDecay
			// 
			this.paramFilterDecay.ColumnCount = 2;
			this.paramFilterDecay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
			this.paramFilterDecay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.paramFilterDecay.Controls.Add(this.label8, 0, 0);
			this.paramFilterDecay.Controls.Add(this.tbFilterDecay, 1, 0);
			this.paramFilterDecay.RowCount = 1;
			this.paramFilterDecay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.paramFilterDecay.AutoSize = true;
			this.paramFilterDecay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.paramFilterDecay.Margin = new System.Windows.Forms.Padding(0);
			this.paramFilterDecay.Name = "paramFilterDecay";
			this.paramFilterDecay.TabIndex = 59;
			// 
			// tbFilterDecay
			// 
			this.tbFilterDecay.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.tbFilterDecay.Size = new System.Drawing.Size(84, 20);
			this.tbFilterDecay.Name = "tbFilterDecay";
			this.tbFilterDecay.DataValue = new Lorvovia.Metric.DataValue("0.5", 0D, 1D) { SignificantDigits = 3 };
			this.tbFilterDecay.TabIndex = 60;
			this.tbFilterDecay.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFilterDecay_ValueUpdated);
			// 
			// label8
			// 
			this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Text = "Filter Decay";
			this.label8.Name = "label8";
			this.label8.TabIndex = 61;
			// 
			// ControlPanelLCR
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(760, 320);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.clickToolStrip1);
			this.Name = "ControlPanelLCR";
			this.Load += new System.EventHandler(this.ControlPanelLCR_Load);
			this.VisibleChanged += new System.EventHandler(this.ControlPanelLCR_VisibleChanged);
			this.EnabledChanged += new System.EventHandler(this.ControlPanelLCR_EnabledChanged);
			this.paramFilterDecay.ResumeLayout(false);
			this.paramFilterDecay.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.paramFilterPoints.ResumeLayout(false);
			this.paramFilterPoints.PerformLayout();
			this.paramFilterEnable.ResumeLayout(false);
			this.paramFilterEnable.PerformLayout();
			this.paramTrackingMinFreq.ResumeLayout(false);
			this.paramTrackingMinFreq.PerformLayout();
			this.paramTrackingMaxFreq.ResumeLayout(false);
			this.paramTrackingMaxFreq.PerformLayout();
			this.paramTrackingThreshold.ResumeLayout(false);
			this.paramTrackingThreshold.PerformLayout();
			this.paramSweepPoints.ResumeLayout(false);
			this.paramSweepPoints.PerformLayout();
			this.paramEnableImaging2.ResumeLayout(false);
			this.paramEnableImaging2.PerformLayout();
			this.paramTrackingFreqRange.ResumeLayout(false);
			this.paramTrackingFreqRange.PerformLayout();
			this.paramSweepDuration.ResumeLayout(false);
			this.paramSweepDuration.PerformLayout();
			this.gbImaging.ResumeLayout(false);
			this.gbImaging.PerformLayout();
			this.clickToolStrip1.ResumeLayout(false);
			this.clickToolStrip1.PerformLayout();
			this.paramStart.ResumeLayout(false);
			this.paramStart.PerformLayout();
			this.paramDriveStrength.ResumeLayout(false);
			this.paramDriveStrength.PerformLayout();
			this.paramDriveFrequency.ResumeLayout(false);
			this.paramDriveFrequency.PerformLayout();
			this.layoutPanelDrive.ResumeLayout(false);
			this.layoutPanelDrive.PerformLayout();
			this.gbDrive.ResumeLayout(false);
			this.gbDrive.PerformLayout();
			this.paramEnableImaging.ResumeLayout(false);
			this.paramEnableImaging.PerformLayout();
			this.paramDataRate.ResumeLayout(false);
			this.paramDataRate.PerformLayout();
			this.paramSweepRate.ResumeLayout(false);
			this.paramSweepRate.PerformLayout();
			this.paramEnd.ResumeLayout(false);
			this.paramEnd.PerformLayout();
			this.layoutPanelSweep.ResumeLayout(false);
			this.layoutPanelSweep.PerformLayout();
			this.gbSweep.ResumeLayout(false);
			this.gbSweep.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
