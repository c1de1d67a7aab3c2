namespace AnalysisStudio.NuDMA
{
	partial class ControlPanelNuDMA
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
			this.m_toolStripButtonRamp = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparatorArray = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonArray = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_cbNuDMAMode = new System.Windows.Forms.ToolStripComboBox();
			this.m_gbContactResonance = new Lorvovia.Controls.ControlTAGroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.m_tbContactResFreqWindow = new Lorvovia.Metric.DataTextBox();
			this.m_tbContactTime = new Lorvovia.Metric.DataTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.m_ctrlContactResMeter = new AnalysisStudio.Controls.ControlDualPlotMeter();
			this.m_toolStripButtonChirp = new System.Windows.Forms.ToolStripButton();
			this.m_sepChirp = new System.Windows.Forms.ToolStripSeparator();
			this.m_gbThermal = new Lorvovia.Controls.ControlTAGroupBox();
			this.m_tbCycleRate = new Lorvovia.Metric.DataTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.m_tbTA2End = new Lorvovia.Metric.DataTextBox();
			this.m_tbTA2Start = new Lorvovia.Metric.DataTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.m_chkEnableTrigger2 = new System.Windows.Forms.CheckBox();
			this.m_chkEnableTrigger1 = new System.Windows.Forms.CheckBox();
			this.m_gbForceControl = new Lorvovia.Controls.ControlTAGroupBox();
			this.m_tbDeltaDeflection = new Lorvovia.Metric.DataTextBox();
			this.m_tbHopHeight = new Lorvovia.Metric.DataTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.m_gbScope = new Lorvovia.Controls.ControlTAGroupBox();
			this.traceGraph = new Lorvovia.Controls.ControlTAGraph();
			this.m_tbBandPassFilterForce = new Lorvovia.Metric.DataTextBox();
			this.m_chkBandPassEn = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_tbContactResCaptureDelay = new Lorvovia.Metric.DataTextBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.m_chkRestoreFeedbackOnStop = new System.Windows.Forms.CheckBox();
			this.buttonContinuous = new System.Windows.Forms.ToolStripButton();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.m_tbTA2HeatingRate = new Lorvovia.Metric.DataTextBox();
			this.m_tbTA2PointResolution = new Lorvovia.Metric.DataTextBox();
			this.rbHeatingRate = new System.Windows.Forms.RadioButton();
			this.rbPointRes = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.toolStrip1.SuspendLayout();
			this.m_gbContactResonance.SuspendLayout();
			this.m_gbThermal.SuspendLayout();
			this.m_gbForceControl.SuspendLayout();
			this.m_gbScope.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.SuspendLayout();
			// 
			// components
			// 
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_toolStripButtonRamp,
			this.m_toolStripButtonAbort,
			this.toolStripSeparatorArray,
			this.m_toolStripButtonSettings,
			this.m_toolStripButtonArray,
			this.toolStripSeparator2,
			this.toolStripSeparator1,
			this.m_cbNuDMAMode,
			this.m_toolStripButtonChirp,
			this.m_sepChirp,
			this.buttonContinuous});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.TabIndex = 0;
			// 
			// m_toolStripButtonRamp
			// 
			this.m_toolStripButtonRamp.Text = "Ramp";
			this.m_toolStripButtonRamp.Name = "m_toolStripButtonRamp";
			this.m_toolStripButtonRamp.Click += new System.EventHandler(this.buttonRamp_Click);
			// 
			// m_toolStripButtonAbort
			// 
			this.m_toolStripButtonAbort.Text = "Abort";
			this.m_toolStripButtonAbort.Name = "m_toolStripButtonAbort";
			this.m_toolStripButtonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// toolStripSeparatorArray
			// 
			this.toolStripSeparatorArray.Name = "toolStripSeparatorArray";
			// 
			// m_toolStripButtonSettings
			// 
			this.m_toolStripButtonSettings.Text = "Settings";
			this.m_toolStripButtonSettings.Name = "m_toolStripButtonSettings";
			this.m_toolStripButtonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
			// 
			// m_toolStripButtonArray
			// 
			this.m_toolStripButtonArray.Text = "Array";
			this.m_toolStripButtonArray.Name = "m_toolStripButtonArray";
			this.m_toolStripButtonArray.Click += new System.EventHandler(this.buttonArray_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// m_cbNuDMAMode
			// 
			this.m_cbNuDMAMode.Name = "m_cbNuDMAMode";
			this.m_cbNuDMAMode.SelectedIndexChanged += new System.EventHandler(this.m_cbNuDMAMode_SelectedIndexChanged);
			this.m_cbNuDMAMode.Text = "";
			this.m_cbNuDMAMode.Size = new System.Drawing.Size(170, 25);
			// 
			// m_gbContactResonance
			// 
			this.m_gbContactResonance.Controls.Add(this.tableLayoutPanel1);
			this.m_gbContactResonance.AutoSize = true;
			this.m_gbContactResonance.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbContactResonance.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbContactResonance.Text = "Contact Resonance";
			this.m_gbContactResonance.Name = "m_gbContactResonance";
			this.m_gbContactResonance.TabIndex = 1;
			// 
			// label16
			// 
			this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label16.AutoSize = true;
			this.label16.Text = "Frequency Window";
			this.label16.Name = "label16";
			this.label16.TabIndex = 2;
			// 
			// m_tbContactResFreqWindow
			// 
			this.m_tbContactResFreqWindow.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbContactResFreqWindow.Size = new System.Drawing.Size(84, 20);
			this.m_tbContactResFreqWindow.Name = "m_tbContactResFreqWindow";
			this.m_tbContactResFreqWindow.DataValue = new Lorvovia.Metric.DataValue("20 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbContactResFreqWindow.TabIndex = 3;
			this.m_tbContactResFreqWindow.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbContactResFreqWindow_ValueUpdated);
			// 
			// m_tbContactTime
			// 
			this.m_tbContactTime.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbContactTime.Size = new System.Drawing.Size(84, 20);
			this.m_tbContactTime.Name = "m_tbContactTime";
			this.m_tbContactTime.DataValue = new Lorvovia.Metric.DataValue("1 ms", 0D, 100D) { SignificantDigits = 3 };
			this.m_tbContactTime.TabIndex = 4;
			this.m_tbContactTime.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbContactTime_ValueUpdated);
			// 
			// label11
			// 
			this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label11.AutoSize = true;
			this.label11.Text = "Contact Time";
			this.label11.Name = "label11";
			this.label11.TabIndex = 5;
			// 
			// m_ctrlContactResMeter
			// 
			this.m_ctrlContactResMeter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlContactResMeter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.m_ctrlContactResMeter.Size = new System.Drawing.Size(300, 130);
			this.m_ctrlContactResMeter.Name = "m_ctrlContactResMeter";
			this.m_ctrlContactResMeter.TabIndex = 6;
			// 
			// m_toolStripButtonChirp
			// 
			this.m_toolStripButtonChirp.Text = "Chirp";
			this.m_toolStripButtonChirp.Name = "m_toolStripButtonChirp";
			this.m_toolStripButtonChirp.Click += new System.EventHandler(this.buttonChirp_Click);
			// 
			// m_sepChirp
			// 
			this.m_sepChirp.Name = "m_sepChirp";
			// 
			// m_gbThermal
			// 
			this.m_gbThermal.Controls.Add(this.tableLayoutPanel7);
			this.m_gbThermal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbThermal.Text = "Thermal";
			this.m_gbThermal.Name = "m_gbThermal";
			this.m_gbThermal.TabIndex = 7;
			// 
			// m_tbCycleRate
			// 
			this.m_tbCycleRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbCycleRate.Size = new System.Drawing.Size(84, 20);
			this.m_tbCycleRate.Name = "m_tbCycleRate";
			this.m_tbCycleRate.DataValue = new Lorvovia.Metric.DataValue("1 Hz", 0.01D, 500D) { SignificantDigits = 3 };
			this.m_tbCycleRate.TabIndex = 8;
			this.m_tbCycleRate.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbCycleRate_ValueUpdated);
			// 
			// label15
			// 
			this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label15.AutoSize = true;
			this.label15.Text = "Cycle Rate";
			this.label15.Name = "label15";
			this.label15.TabIndex = 9;
			// 
			// m_tbTA2End
			// 
			this.m_tbTA2End.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbTA2End.Size = new System.Drawing.Size(84, 20);
			this.m_tbTA2End.Name = "m_tbTA2End";
			this.m_tbTA2End.DataValue = new Lorvovia.Metric.DataValue("10 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_tbTA2End.TabIndex = 10;
			// 
			// m_tbTA2Start
			// 
			this.m_tbTA2Start.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbTA2Start.Size = new System.Drawing.Size(84, 20);
			this.m_tbTA2Start.Name = "m_tbTA2Start";
			this.m_tbTA2Start.DataValue = new Lorvovia.Metric.DataValue("0 V", 0D, 10D) { SignificantDigits = 3 };
			this.m_tbTA2Start.TabIndex = 11;
			// 
			// label17
			// 
			this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label17.AutoSize = true;
			this.label17.Text = "Start";
			this.label17.Name = "label17";
			this.label17.TabIndex = 12;
			// 
			// label18
			// 
			this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label18.AutoSize = true;
			this.label18.Text = "End";
			this.label18.Name = "label18";
			this.label18.TabIndex = 13;
			// 
			// m_chkEnableTrigger2
			// 
			this.m_chkEnableTrigger2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_chkEnableTrigger2.AutoSize = true;
			this.m_chkEnableTrigger2.Name = "m_chkEnableTrigger2";
			this.m_chkEnableTrigger2.TabIndex = 14;
			this.m_chkEnableTrigger2.CheckedChanged += new System.EventHandler(this.m_chkEnableTrigger2_CheckedChanged);
			this.m_chkEnableTrigger2.Text = "Enable Trigger 2";
			// 
			// m_chkEnableTrigger1
			// 
			this.m_chkEnableTrigger1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_chkEnableTrigger1.AutoSize = true;
			this.m_chkEnableTrigger1.Name = "m_chkEnableTrigger1";
			this.m_chkEnableTrigger1.TabIndex = 15;
			this.m_chkEnableTrigger1.CheckedChanged += new System.EventHandler(this.m_chkEnableTrigger1_CheckedChanged);
			this.m_chkEnableTrigger1.Text = "Enable Trigger 1";
			// 
			// m_gbForceControl
			// 
			this.m_gbForceControl.Controls.Add(this.tableLayoutPanel5);
			this.m_gbForceControl.AutoSize = true;
			this.m_gbForceControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_gbForceControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbForceControl.Text = "Force Control";
			this.m_gbForceControl.Name = "m_gbForceControl";
			this.m_gbForceControl.TabIndex = 16;
			// 
			// m_tbDeltaDeflection
			// 
			this.m_tbDeltaDeflection.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbDeltaDeflection.Size = new System.Drawing.Size(84, 20);
			this.m_tbDeltaDeflection.Name = "m_tbDeltaDeflection";
			this.m_tbDeltaDeflection.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
			this.m_tbDeltaDeflection.TabIndex = 17;
			this.m_tbDeltaDeflection.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbDeltaDeflection_ValueUpdated);
			// 
			// m_tbHopHeight
			// 
			this.m_tbHopHeight.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbHopHeight.Size = new System.Drawing.Size(84, 20);
			this.m_tbHopHeight.Name = "m_tbHopHeight";
			this.m_tbHopHeight.DataValue = new Lorvovia.Metric.DataValue("100 nm", 0D, 1E-05D) { SignificantDigits = 3 };
			this.m_tbHopHeight.TabIndex = 18;
			this.m_tbHopHeight.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbHopHeight_ValueUpdated);
			// 
			// label19
			// 
			this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label19.AutoSize = true;
			this.label19.Text = "Deflection Delta";
			this.label19.Name = "label19";
			this.label19.TabIndex = 19;
			// 
			// label20
			// 
			this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label20.AutoSize = true;
			this.label20.Text = "Hop Height";
			this.label20.Name = "label20";
			this.label20.TabIndex = 20;
			// 
			// m_gbScope
			// 
			this.m_gbScope.Controls.Add(this.traceGraph);
			this.m_gbScope.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_gbScope.Size = new System.Drawing.Size(300, 141);
			this.m_gbScope.MinimumSize = new System.Drawing.Size(0, 176); // the 141 px AdjustLayout gives it left its graph a 42 px plot area, the y caption cut
			this.m_gbScope.Text = "Scope";
			this.m_gbScope.Name = "m_gbScope";
			this.m_gbScope.TabIndex = 21;
			// 
			// traceGraph
			// 
			this.traceGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.traceGraph.Name = "traceGraph";
			this.traceGraph.TabIndex = 22;
			// 
			// m_tbBandPassFilterForce
			// 
			this.m_tbBandPassFilterForce.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbBandPassFilterForce.Size = new System.Drawing.Size(84, 20);
			this.m_tbBandPassFilterForce.Name = "m_tbBandPassFilterForce";
			this.m_tbBandPassFilterForce.DataValue = new Lorvovia.Metric.DataValue("50 %", 0D, 100D) { SignificantDigits = 3 };
			this.m_tbBandPassFilterForce.TabIndex = 23;
			this.m_tbBandPassFilterForce.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbBandPassFilterForce_ValueUpdated);
			// 
			// m_chkBandPassEn
			// 
			this.m_chkBandPassEn.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_chkBandPassEn.AutoSize = true;
			this.m_chkBandPassEn.Name = "m_chkBandPassEn";
			this.m_chkBandPassEn.TabIndex = 24;
			this.m_chkBandPassEn.CheckedChanged += new System.EventHandler(this.m_chkBandPassEn_CheckedChanged);
			this.m_chkBandPassEn.Text = "Band Pass";
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Text = "Capture Delay";
			this.label1.Name = "label1";
			this.label1.TabIndex = 25;
			// 
			// m_tbContactResCaptureDelay
			// 
			this.m_tbContactResCaptureDelay.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbContactResCaptureDelay.Size = new System.Drawing.Size(84, 20);
			this.m_tbContactResCaptureDelay.Name = "m_tbContactResCaptureDelay";
			this.m_tbContactResCaptureDelay.DataValue = new Lorvovia.Metric.DataValue("0 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbContactResCaptureDelay.TabIndex = 26;
			this.m_tbContactResCaptureDelay.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbContactResCaptureDelay_ValueUpdated);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.Controls.Add(this.m_gbForceControl, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_gbContactResonance, 0, 1);
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.TabIndex = 27;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.m_gbScope, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_ctrlContactResMeter, 0, 1);
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.TabIndex = 28;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel1.Controls.Add(this.label16, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_tbContactResFreqWindow, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label11, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_tbContactTime, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_tbContactResCaptureDelay, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_chkBandPassEn, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_tbBandPassFilterForce, 1, 3);
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.TabIndex = 29;
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel5.Controls.Add(this.label19, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.m_tbDeltaDeflection, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.label20, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.m_tbHopHeight, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.m_chkRestoreFeedbackOnStop, 0, 2);
			this.tableLayoutPanel5.SetColumnSpan(this.m_chkRestoreFeedbackOnStop, 2);
			this.tableLayoutPanel5.RowCount = 3;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.TabIndex = 34;
			// 
			// m_chkRestoreFeedbackOnStop
			// 
			this.m_chkRestoreFeedbackOnStop.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_chkRestoreFeedbackOnStop.AutoSize = true;
			this.m_chkRestoreFeedbackOnStop.Text = "Restore Feedback On Stop";
			this.m_chkRestoreFeedbackOnStop.Name = "m_chkRestoreFeedbackOnStop";
			this.m_chkRestoreFeedbackOnStop.TabIndex = 36;
			// 
			// buttonContinuous
			// 
			this.buttonContinuous.Text = "Continuous";
			this.buttonContinuous.Name = "buttonContinuous";
			this.buttonContinuous.Click += new System.EventHandler(this.buttonContinuous_Click);
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tableLayoutPanel7.Controls.Add(this.label15, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.m_tbCycleRate, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.label17, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.m_tbTA2Start, 1, 1);
			this.tableLayoutPanel7.Controls.Add(this.label18, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_tbTA2End, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.rbHeatingRate, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.m_tbTA2HeatingRate, 1, 3);
			this.tableLayoutPanel7.Controls.Add(this.rbPointRes, 0, 4);
			this.tableLayoutPanel7.Controls.Add(this.m_tbTA2PointResolution, 1, 4);
			this.tableLayoutPanel7.Controls.Add(this.m_chkEnableTrigger1, 0, 5);
			this.tableLayoutPanel7.SetColumnSpan(this.m_chkEnableTrigger1, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_chkEnableTrigger2, 0, 6);
			this.tableLayoutPanel7.SetColumnSpan(this.m_chkEnableTrigger2, 2);
			this.tableLayoutPanel7.RowCount = 7;
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel7.AutoSize = true;
			this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.TabIndex = 40;
			// 
			// m_tbTA2HeatingRate
			// 
			this.m_tbTA2HeatingRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbTA2HeatingRate.Size = new System.Drawing.Size(84, 20);
			this.m_tbTA2HeatingRate.Name = "m_tbTA2HeatingRate";
			this.m_tbTA2HeatingRate.DataValue = new Lorvovia.Metric.DataValue("1 V/s", 0.01D, 1000D) { SignificantDigits = 3 };
			this.m_tbTA2HeatingRate.TabIndex = 41;
			this.m_tbTA2HeatingRate.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbTA2HeatingRate_ValueUpdated);
			// 
			// m_tbTA2PointResolution
			// 
			this.m_tbTA2PointResolution.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.m_tbTA2PointResolution.Size = new System.Drawing.Size(84, 20);
			this.m_tbTA2PointResolution.Name = "m_tbTA2PointResolution";
			this.m_tbTA2PointResolution.DataValue = new Lorvovia.Metric.DataValue("100 mV", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
			this.m_tbTA2PointResolution.TabIndex = 42;
			this.m_tbTA2PointResolution.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbTA2PointResolution_ValueUpdated);
			// 
			// rbHeatingRate
			// 
			this.rbHeatingRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbHeatingRate.AutoSize = true;
			this.rbHeatingRate.Text = "Heating Rate";
			this.rbHeatingRate.Name = "rbHeatingRate";
			this.rbHeatingRate.TabIndex = 43;
			this.rbHeatingRate.CheckedChanged += new System.EventHandler(this.rbHeatingRate_CheckedChanged);
			// 
			// rbPointRes
			// 
			this.rbPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.rbPointRes.AutoSize = true;
			this.rbPointRes.Text = "Point Res";
			this.rbPointRes.Name = "rbPointRes";
			this.rbPointRes.TabIndex = 44;
			this.rbPointRes.CheckedChanged += new System.EventHandler(this.rbPointRes_CheckedChanged);
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 3;
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
			this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.Controls.Add(this.m_gbThermal, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel3, 1, 0);
			this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel2, 2, 0);
			this.tableLayoutPanel8.RowCount = 1;
			this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.TabIndex = 47;
			// 
			// ControlPanelNuDMA
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(1000, 390);
			this.Controls.Add(this.tableLayoutPanel8);
			this.Controls.Add(this.toolStrip1);
			this.Name = "ControlPanelNuDMA";
			this.Load += new System.EventHandler(this.ControlPanelNuDMA_Load);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.m_gbScope.ResumeLayout(false);
			this.m_gbScope.PerformLayout();
			this.m_gbForceControl.ResumeLayout(false);
			this.m_gbForceControl.PerformLayout();
			this.m_gbThermal.ResumeLayout(false);
			this.m_gbThermal.PerformLayout();
			this.m_gbContactResonance.ResumeLayout(false);
			this.m_gbContactResonance.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
