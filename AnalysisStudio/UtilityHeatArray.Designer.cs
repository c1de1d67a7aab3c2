namespace AnalysisStudio
{
	partial class UtilityHeatArray
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_dtbNumPtsY = new Lorvovia.Metric.DataTextBox();
			this.m_dtbNumPtsX = new Lorvovia.Metric.DataTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.m_dtbSpacingX = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnSpacing = new System.Windows.Forms.RadioButton();
			this.m_dtbSpacingY = new Lorvovia.Metric.DataTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.m_dtbSizeY = new Lorvovia.Metric.DataTextBox();
			this.m_dtbSizeX = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnSize = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_dtbMaxHeat = new Lorvovia.Metric.DataTextBox();
			this.m_dtbMinRangeHeat = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnHeatRange = new System.Windows.Forms.RadioButton();
			this.m_dtbHeatSpacing = new Lorvovia.Metric.DataTextBox();
			this.m_dtbMinSpacingHeat = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnHeatSpacing = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.m_dtbMaxTime = new Lorvovia.Metric.DataTextBox();
			this.m_dtbMinTimeRange = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnTimeRange = new System.Windows.Forms.RadioButton();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.m_dtbTimeSpacing = new Lorvovia.Metric.DataTextBox();
			this.m_dtbMinTimeSpacing = new Lorvovia.Metric.DataTextBox();
			this.m_rbtnTimeSpacing = new System.Windows.Forms.RadioButton();
			this.m_cbWithdraw = new System.Windows.Forms.CheckBox();
			this.m_dtbHoldTime = new Lorvovia.Metric.DataTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.m_btnReset = new System.Windows.Forms.Button();
			this.m_progressBar = new Lorvovia.Controls.TextProgressBar();
			this.m_btnStep = new System.Windows.Forms.Button();
			this.m_btnRun = new System.Windows.Forms.Button();
			this.m_btnCancel = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
			this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
			this.controlTAGroupBox3 = new Lorvovia.Controls.ControlTAGroupBox();
			this.controlTAGroupBox4 = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label16 = new System.Windows.Forms.Label();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this.controlTAGroupBox5 = new Lorvovia.Controls.ControlTAGroupBox();
			this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
			this.label11 = new System.Windows.Forms.Label();
			this.m_tbTTLPulseWidth = new Lorvovia.Metric.DataTextBox();
			this.m_rbTTLPulseHigh = new System.Windows.Forms.RadioButton();
			this.m_tbHeatDelay = new Lorvovia.Metric.DataTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.m_chkTTLTrig1Enabled = new System.Windows.Forms.CheckBox();
			this.m_rbTTLPulseLow = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.controlTAGroupBox1.SuspendLayout();
			this.controlTAGroupBox2.SuspendLayout();
			this.controlTAGroupBox3.SuspendLayout();
			this.controlTAGroupBox4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this.tableLayoutPanel12.SuspendLayout();
			this.tableLayoutPanel13.SuspendLayout();
			this.controlTAGroupBox5.SuspendLayout();
			this.tableLayoutPanel14.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_dtbNumPtsY
			// 
			this.m_dtbNumPtsY.Size = new System.Drawing.Size(100, 20);
			this.m_dtbNumPtsY.Name = "m_dtbNumPtsY";
			this.m_dtbNumPtsY.DataValue = new Lorvovia.Metric.DataValue("10 pt", 1D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbNumPtsY.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.NumPts_ValueUpdated);
			this.m_dtbNumPtsY.TabIndex = 0;
			// 
			// m_dtbNumPtsX
			// 
			this.m_dtbNumPtsX.Size = new System.Drawing.Size(100, 20);
			this.m_dtbNumPtsX.Name = "m_dtbNumPtsX";
			this.m_dtbNumPtsX.DataValue = new Lorvovia.Metric.DataValue("10 pt", 1D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbNumPtsX.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.NumPts_ValueUpdated);
			this.m_dtbNumPtsX.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Text = "Y";
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Text = "X";
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			// 
			// m_dtbSpacingX
			// 
			this.m_dtbSpacingX.Size = new System.Drawing.Size(100, 20);
			this.m_dtbSpacingX.Name = "m_dtbSpacingX";
			this.m_dtbSpacingX.DataValue = new Lorvovia.Metric.DataValue("1 um", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbSpacingX.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.Spacing_ValueUpdated);
			this.m_dtbSpacingX.TabIndex = 4;
			// 
			// m_rbtnSpacing
			// 
			this.m_rbtnSpacing.AutoSize = true;
			this.m_rbtnSpacing.Text = "Spacing";
			this.m_rbtnSpacing.Name = "m_rbtnSpacing";
			this.m_rbtnSpacing.Checked = true;
			this.m_rbtnSpacing.TabIndex = 5;
			this.m_rbtnSpacing.CheckedChanged += new System.EventHandler(this.m_rbtnSpacing_CheckedChanged);
			// 
			// m_dtbSpacingY
			// 
			this.m_dtbSpacingY.Size = new System.Drawing.Size(100, 20);
			this.m_dtbSpacingY.Name = "m_dtbSpacingY";
			this.m_dtbSpacingY.DataValue = new Lorvovia.Metric.DataValue("1 um", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbSpacingY.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.Spacing_ValueUpdated);
			this.m_dtbSpacingY.TabIndex = 6;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Text = "X";
			this.label5.Name = "label5";
			this.label5.TabIndex = 7;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Text = "Y";
			this.label6.Name = "label6";
			this.label6.TabIndex = 8;
			// 
			// m_dtbSizeY
			// 
			this.m_dtbSizeY.Size = new System.Drawing.Size(100, 20);
			this.m_dtbSizeY.Name = "m_dtbSizeY";
			this.m_dtbSizeY.DataValue = new Lorvovia.Metric.DataValue("10 um", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbSizeY.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.Size_ValueUpdated);
			this.m_dtbSizeY.TabIndex = 9;
			// 
			// m_dtbSizeX
			// 
			this.m_dtbSizeX.Size = new System.Drawing.Size(100, 20);
			this.m_dtbSizeX.Name = "m_dtbSizeX";
			this.m_dtbSizeX.DataValue = new Lorvovia.Metric.DataValue("10 um", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbSizeX.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.Size_ValueUpdated);
			this.m_dtbSizeX.TabIndex = 10;
			// 
			// m_rbtnSize
			// 
			this.m_rbtnSize.AutoSize = true;
			this.m_rbtnSize.Text = "Size";
			this.m_rbtnSize.Name = "m_rbtnSize";
			this.m_rbtnSize.TabIndex = 11;
			this.m_rbtnSize.CheckedChanged += new System.EventHandler(this.m_rbtnSize_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Text = "Y";
			this.label4.Name = "label4";
			this.label4.TabIndex = 12;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Text = "X";
			this.label3.Name = "label3";
			this.label3.TabIndex = 13;
			// 
			// m_dtbMaxHeat
			// 
			this.m_dtbMaxHeat.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMaxHeat.Name = "m_dtbMaxHeat";
			this.m_dtbMaxHeat.DataValue = new Lorvovia.Metric.DataValue("5 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_dtbMaxHeat.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.HeatRange_ValueUpdated);
			this.m_dtbMaxHeat.TabIndex = 14;
			// 
			// m_dtbMinRangeHeat
			// 
			this.m_dtbMinRangeHeat.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMinRangeHeat.Name = "m_dtbMinRangeHeat";
			this.m_dtbMinRangeHeat.DataValue = new Lorvovia.Metric.DataValue("1 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_dtbMinRangeHeat.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.HeatRange_ValueUpdated);
			this.m_dtbMinRangeHeat.TabIndex = 15;
			// 
			// m_rbtnHeatRange
			// 
			this.m_rbtnHeatRange.AutoSize = true;
			this.m_rbtnHeatRange.Text = "Heat Range";
			this.m_rbtnHeatRange.Name = "m_rbtnHeatRange";
			this.m_rbtnHeatRange.TabIndex = 16;
			this.m_rbtnHeatRange.CheckedChanged += new System.EventHandler(this.m_rbtnHeatRange_CheckedChanged);
			// 
			// m_dtbHeatSpacing
			// 
			this.m_dtbHeatSpacing.Size = new System.Drawing.Size(100, 20);
			this.m_dtbHeatSpacing.Name = "m_dtbHeatSpacing";
			this.m_dtbHeatSpacing.DataValue = new Lorvovia.Metric.DataValue("0.5 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_dtbHeatSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.HeatSpacing_ValueUpdated);
			this.m_dtbHeatSpacing.TabIndex = 17;
			// 
			// m_dtbMinSpacingHeat
			// 
			this.m_dtbMinSpacingHeat.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMinSpacingHeat.Name = "m_dtbMinSpacingHeat";
			this.m_dtbMinSpacingHeat.DataValue = new Lorvovia.Metric.DataValue("1 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_dtbMinSpacingHeat.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.HeatSpacing_ValueUpdated);
			this.m_dtbMinSpacingHeat.TabIndex = 18;
			// 
			// m_rbtnHeatSpacing
			// 
			this.m_rbtnHeatSpacing.AutoSize = true;
			this.m_rbtnHeatSpacing.Text = "Heat Spacing";
			this.m_rbtnHeatSpacing.Name = "m_rbtnHeatSpacing";
			this.m_rbtnHeatSpacing.Checked = true;
			this.m_rbtnHeatSpacing.TabIndex = 19;
			this.m_rbtnHeatSpacing.CheckedChanged += new System.EventHandler(this.m_rbtnHeatSpacing_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Text = "Min";
			this.label9.Name = "label9";
			this.label9.TabIndex = 20;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Text = "Max";
			this.label10.Name = "label10";
			this.label10.TabIndex = 21;
			// 
			// m_dtbMaxTime
			// 
			this.m_dtbMaxTime.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMaxTime.Name = "m_dtbMaxTime";
			this.m_dtbMaxTime.DataValue = new Lorvovia.Metric.DataValue("100 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbMaxTime.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.TimeRange_ValueUpdated);
			this.m_dtbMaxTime.TabIndex = 22;
			// 
			// m_dtbMinTimeRange
			// 
			this.m_dtbMinTimeRange.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMinTimeRange.Name = "m_dtbMinTimeRange";
			this.m_dtbMinTimeRange.DataValue = new Lorvovia.Metric.DataValue("10 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbMinTimeRange.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.TimeRange_ValueUpdated);
			this.m_dtbMinTimeRange.TabIndex = 23;
			// 
			// m_rbtnTimeRange
			// 
			this.m_rbtnTimeRange.AutoSize = true;
			this.m_rbtnTimeRange.Text = "Time Range";
			this.m_rbtnTimeRange.Name = "m_rbtnTimeRange";
			this.m_rbtnTimeRange.TabIndex = 24;
			this.m_rbtnTimeRange.CheckedChanged += new System.EventHandler(this.m_rbtnTimeRange_CheckedChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Text = "Min";
			this.label13.Name = "label13";
			this.label13.TabIndex = 25;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Text = "Step";
			this.label14.Name = "label14";
			this.label14.TabIndex = 26;
			// 
			// m_dtbTimeSpacing
			// 
			this.m_dtbTimeSpacing.Size = new System.Drawing.Size(100, 20);
			this.m_dtbTimeSpacing.Name = "m_dtbTimeSpacing";
			this.m_dtbTimeSpacing.DataValue = new Lorvovia.Metric.DataValue("10 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbTimeSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.TimeSpacing_ValueUpdated);
			this.m_dtbTimeSpacing.TabIndex = 27;
			// 
			// m_dtbMinTimeSpacing
			// 
			this.m_dtbMinTimeSpacing.Size = new System.Drawing.Size(100, 20);
			this.m_dtbMinTimeSpacing.Name = "m_dtbMinTimeSpacing";
			this.m_dtbMinTimeSpacing.DataValue = new Lorvovia.Metric.DataValue("10 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbMinTimeSpacing.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.TimeSpacing_ValueUpdated);
			this.m_dtbMinTimeSpacing.TabIndex = 28;
			// 
			// m_rbtnTimeSpacing
			// 
			this.m_rbtnTimeSpacing.AutoSize = true;
			this.m_rbtnTimeSpacing.Text = "Time Spacing";
			this.m_rbtnTimeSpacing.Name = "m_rbtnTimeSpacing";
			this.m_rbtnTimeSpacing.Checked = true;
			this.m_rbtnTimeSpacing.TabIndex = 29;
			this.m_rbtnTimeSpacing.CheckedChanged += new System.EventHandler(this.m_rbtnTimeSpacing_CheckedChanged);
			// 
			// m_cbWithdraw
			// 
			this.m_cbWithdraw.AutoSize = true;
			this.m_cbWithdraw.Text = "Withdraw";
			this.m_cbWithdraw.Name = "m_cbWithdraw";
			this.m_cbWithdraw.TabIndex = 30;
			this.m_cbWithdraw.CheckedChanged += new System.EventHandler(this.m_cbWithdraw_CheckedChanged);
			// 
			// m_dtbHoldTime
			// 
			this.m_dtbHoldTime.Size = new System.Drawing.Size(100, 20);
			this.m_dtbHoldTime.Name = "m_dtbHoldTime";
			this.m_dtbHoldTime.DataValue = new Lorvovia.Metric.DataValue("0 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_dtbHoldTime.TabIndex = 31;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Text = "Hold Time";
			this.label15.Name = "label15";
			this.label15.TabIndex = 32;
			// 
			// m_btnReset
			// 
			this.m_btnReset.AutoSize = true;
			this.m_btnReset.Text = "Reset";
			this.m_btnReset.Name = "m_btnReset";
			this.m_btnReset.TabIndex = 33;
			this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
			// 
			// m_progressBar
			// 
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_progressBar.TabIndex = 34;
			// 
			// m_btnStep
			// 
			this.m_btnStep.AutoSize = true;
			this.m_btnStep.Text = "Step";
			this.m_btnStep.Name = "m_btnStep";
			this.m_btnStep.TabIndex = 35;
			this.m_btnStep.Click += new System.EventHandler(this.m_btnStep_Click);
			// 
			// m_btnRun
			// 
			this.m_btnRun.AutoSize = true;
			this.m_btnRun.Text = "Run";
			this.m_btnRun.Name = "m_btnRun";
			this.m_btnRun.TabIndex = 36;
			this.m_btnRun.Click += new System.EventHandler(this.m_btnRun_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.AutoSize = true;
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.TabIndex = 37;
			this.m_btnCancel.Visible = false;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox1);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox4);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox2);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox5);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox3);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.TabIndex = 38;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Controls.Add(this.m_btnRun);
			this.tableLayoutPanel2.Controls.Add(this.m_btnCancel);
			this.tableLayoutPanel2.Controls.Add(this.m_btnStep);
			this.tableLayoutPanel2.Controls.Add(this.m_btnReset);
			this.tableLayoutPanel2.Controls.Add(this.m_progressBar);
			this.tableLayoutPanel2.SetColumnSpan(this.m_progressBar, 4);
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.TabIndex = 39;
			// 
			// controlTAGroupBox1
			// 
			this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel3);
			this.controlTAGroupBox1.AutoSize = true;
			this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox1.Text = "Points";
			this.controlTAGroupBox1.Name = "controlTAGroupBox1";
			this.controlTAGroupBox1.TabIndex = 40;
			// 
			// controlTAGroupBox2
			// 
			this.controlTAGroupBox2.Controls.Add(this.tableLayoutPanel7);
			this.controlTAGroupBox2.AutoSize = true;
			this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox2.Text = "Heat";
			this.controlTAGroupBox2.Name = "controlTAGroupBox2";
			this.controlTAGroupBox2.TabIndex = 41;
			// 
			// controlTAGroupBox3
			// 
			this.controlTAGroupBox3.Controls.Add(this.tableLayoutPanel4);
			this.controlTAGroupBox3.AutoSize = true;
			this.controlTAGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox3.Text = "Heat Time";
			this.controlTAGroupBox3.Name = "controlTAGroupBox3";
			this.controlTAGroupBox3.TabIndex = 42;
			// 
			// controlTAGroupBox4
			// 
			this.controlTAGroupBox4.Controls.Add(this.tableLayoutPanel13);
			this.controlTAGroupBox4.AutoSize = true;
			this.controlTAGroupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox4.Text = "Withdraw";
			this.controlTAGroupBox4.Name = "controlTAGroupBox4";
			this.controlTAGroupBox4.TabIndex = 43;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.Controls.Add(this.label16);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel10);
			this.tableLayoutPanel3.Controls.Add(this.m_rbtnSpacing);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel11);
			this.tableLayoutPanel3.Controls.Add(this.m_rbtnSize);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel12);
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.TabIndex = 44;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Text = "Points";
			this.label16.Name = "label16";
			this.label16.TabIndex = 45;
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.Controls.Add(this.m_rbtnTimeRange);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel6);
			this.tableLayoutPanel4.Controls.Add(this.m_rbtnTimeSpacing);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5);
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.TabIndex = 46;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.Controls.Add(this.label13);
			this.tableLayoutPanel5.Controls.Add(this.m_dtbMinTimeSpacing);
			this.tableLayoutPanel5.Controls.Add(this.label14);
			this.tableLayoutPanel5.Controls.Add(this.m_dtbTimeSpacing);
			this.tableLayoutPanel5.ColumnCount = 4;
			this.tableLayoutPanel5.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.TabIndex = 47;
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.Controls.Add(this.label9);
			this.tableLayoutPanel6.Controls.Add(this.m_dtbMinTimeRange);
			this.tableLayoutPanel6.Controls.Add(this.label10);
			this.tableLayoutPanel6.Controls.Add(this.m_dtbMaxTime);
			this.tableLayoutPanel6.ColumnCount = 4;
			this.tableLayoutPanel6.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel6.AutoSize = true;
			this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.TabIndex = 48;
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.Controls.Add(this.m_rbtnHeatRange);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel9);
			this.tableLayoutPanel7.Controls.Add(this.m_rbtnHeatSpacing);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8);
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.TabIndex = 49;
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.Controls.Add(this.label17);
			this.tableLayoutPanel8.Controls.Add(this.m_dtbMinSpacingHeat);
			this.tableLayoutPanel8.Controls.Add(this.label18);
			this.tableLayoutPanel8.Controls.Add(this.m_dtbHeatSpacing);
			this.tableLayoutPanel8.ColumnCount = 4;
			this.tableLayoutPanel8.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel8.AutoSize = true;
			this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.TabIndex = 50;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Text = "Min";
			this.label17.Name = "label17";
			this.label17.TabIndex = 51;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Text = "Step";
			this.label18.Name = "label18";
			this.label18.TabIndex = 52;
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.Controls.Add(this.label19);
			this.tableLayoutPanel9.Controls.Add(this.m_dtbMinRangeHeat);
			this.tableLayoutPanel9.Controls.Add(this.label20);
			this.tableLayoutPanel9.Controls.Add(this.m_dtbMaxHeat);
			this.tableLayoutPanel9.ColumnCount = 4;
			this.tableLayoutPanel9.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel9.AutoSize = true;
			this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.TabIndex = 53;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Text = "Min";
			this.label19.Name = "label19";
			this.label19.TabIndex = 54;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Text = "Max";
			this.label20.Name = "label20";
			this.label20.TabIndex = 55;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.Controls.Add(this.label1);
			this.tableLayoutPanel10.Controls.Add(this.m_dtbNumPtsX);
			this.tableLayoutPanel10.Controls.Add(this.label2);
			this.tableLayoutPanel10.Controls.Add(this.m_dtbNumPtsY);
			this.tableLayoutPanel10.ColumnCount = 4;
			this.tableLayoutPanel10.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel10.AutoSize = true;
			this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.TabIndex = 56;
			// 
			// tableLayoutPanel11
			// 
			this.tableLayoutPanel11.Controls.Add(this.label5);
			this.tableLayoutPanel11.Controls.Add(this.m_dtbSpacingX);
			this.tableLayoutPanel11.Controls.Add(this.label6);
			this.tableLayoutPanel11.Controls.Add(this.m_dtbSpacingY);
			this.tableLayoutPanel11.ColumnCount = 4;
			this.tableLayoutPanel11.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel11.AutoSize = true;
			this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.TabIndex = 57;
			// 
			// tableLayoutPanel12
			// 
			this.tableLayoutPanel12.Controls.Add(this.label3);
			this.tableLayoutPanel12.Controls.Add(this.m_dtbSizeX);
			this.tableLayoutPanel12.Controls.Add(this.label4);
			this.tableLayoutPanel12.Controls.Add(this.m_dtbSizeY);
			this.tableLayoutPanel12.ColumnCount = 4;
			this.tableLayoutPanel12.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel12.AutoSize = true;
			this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel12.Name = "tableLayoutPanel12";
			this.tableLayoutPanel12.TabIndex = 58;
			// 
			// tableLayoutPanel13
			// 
			this.tableLayoutPanel13.Controls.Add(this.m_cbWithdraw);
			this.tableLayoutPanel13.Controls.Add(this.label15);
			this.tableLayoutPanel13.Controls.Add(this.m_dtbHoldTime);
			this.tableLayoutPanel13.ColumnCount = 3;
			this.tableLayoutPanel13.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel13.AutoSize = true;
			this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel13.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			this.tableLayoutPanel13.TabIndex = 59;
			// 
			// controlTAGroupBox5
			// 
			this.controlTAGroupBox5.Controls.Add(this.tableLayoutPanel14);
			this.controlTAGroupBox5.AutoSize = true;
			this.controlTAGroupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox5.Text = "TTL Trigger";
			this.controlTAGroupBox5.Name = "controlTAGroupBox5";
			this.controlTAGroupBox5.TabIndex = 60;
			// 
			// tableLayoutPanel14
			// 
			this.tableLayoutPanel14.Controls.Add(this.m_chkTTLTrig1Enabled);
			this.tableLayoutPanel14.SetColumnSpan(this.m_chkTTLTrig1Enabled, 2);
			this.tableLayoutPanel14.Controls.Add(this.label11);
			this.tableLayoutPanel14.Controls.Add(this.m_tbTTLPulseWidth);
			this.tableLayoutPanel14.Controls.Add(this.label7);
			this.tableLayoutPanel14.Controls.Add(this.m_tbHeatDelay);
			this.tableLayoutPanel14.Controls.Add(this.m_rbTTLPulseHigh);
			this.tableLayoutPanel14.Controls.Add(this.m_rbTTLPulseLow);
			this.tableLayoutPanel14.ColumnCount = 2;
			this.tableLayoutPanel14.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddRows;
			this.tableLayoutPanel14.AutoSize = true;
			this.tableLayoutPanel14.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel14.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel14.Name = "tableLayoutPanel14";
			this.tableLayoutPanel14.TabIndex = 61;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Text = "TTL Pulse Width";
			this.label11.Name = "label11";
			this.label11.TabIndex = 62;
			// 
			// m_tbTTLPulseWidth
			// 
			this.m_tbTTLPulseWidth.Size = new System.Drawing.Size(100, 20);
			this.m_tbTTLPulseWidth.Name = "m_tbTTLPulseWidth";
			this.m_tbTTLPulseWidth.DataValue = new Lorvovia.Metric.DataValue("1 ms", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbTTLPulseWidth.TabIndex = 63;
			// 
			// m_rbTTLPulseHigh
			// 
			this.m_rbTTLPulseHigh.AutoSize = true;
			this.m_rbTTLPulseHigh.Text = "TTL Pulse High";
			this.m_rbTTLPulseHigh.Name = "m_rbTTLPulseHigh";
			this.m_rbTTLPulseHigh.Checked = true;
			this.m_rbTTLPulseHigh.TabIndex = 64;
			// 
			// m_tbHeatDelay
			// 
			this.m_tbHeatDelay.Size = new System.Drawing.Size(100, 20);
			this.m_tbHeatDelay.Name = "m_tbHeatDelay";
			this.m_tbHeatDelay.DataValue = new Lorvovia.Metric.DataValue("0 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbHeatDelay.TabIndex = 65;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Text = "Heat Delay";
			this.label7.Name = "label7";
			this.label7.TabIndex = 66;
			// 
			// m_chkTTLTrig1Enabled
			// 
			this.m_chkTTLTrig1Enabled.AutoSize = true;
			this.m_chkTTLTrig1Enabled.Text = "TTL Trigger 1 Enabled";
			this.m_chkTTLTrig1Enabled.Name = "m_chkTTLTrig1Enabled";
			this.m_chkTTLTrig1Enabled.CheckedChanged += new System.EventHandler(this.m_chkTrig1Enabled_CheckedChanged);
			this.m_chkTTLTrig1Enabled.TabIndex = 68;
			// 
			// m_rbTTLPulseLow
			// 
			this.m_rbTTLPulseLow.AutoSize = true;
			this.m_rbTTLPulseLow.Text = "TTL Pulse Low";
			this.m_rbTTLPulseLow.Name = "m_rbTTLPulseLow";
			this.m_rbTTLPulseLow.TabIndex = 69;
			// 
			// UtilityHeatArray
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "UtilityHeatArray";
			this.ClientSize = new System.Drawing.Size(720, 360);
			this.Text = "Heat Array";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityHeatArray_FormClosing);
			this.tableLayoutPanel14.ResumeLayout(false);
			this.tableLayoutPanel14.PerformLayout();
			this.controlTAGroupBox5.ResumeLayout(false);
			this.controlTAGroupBox5.PerformLayout();
			this.tableLayoutPanel13.ResumeLayout(false);
			this.tableLayoutPanel13.PerformLayout();
			this.tableLayoutPanel12.ResumeLayout(false);
			this.tableLayoutPanel12.PerformLayout();
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this.tableLayoutPanel10.ResumeLayout(false);
			this.tableLayoutPanel10.PerformLayout();
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.controlTAGroupBox4.ResumeLayout(false);
			this.controlTAGroupBox4.PerformLayout();
			this.controlTAGroupBox3.ResumeLayout(false);
			this.controlTAGroupBox3.PerformLayout();
			this.controlTAGroupBox2.ResumeLayout(false);
			this.controlTAGroupBox2.PerformLayout();
			this.controlTAGroupBox1.ResumeLayout(false);
			this.controlTAGroupBox1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
