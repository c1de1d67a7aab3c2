namespace AnalysisStudio.NanoIR
{
    partial class UtilityCalibrateMeshAttenuator2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityCalibrateMeshAttenuator2));
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue5 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit10 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue6 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit15 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit16 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit17 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit18 = new Lorvovia.Metric.DataUnit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupPlot = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.paramSmoothing = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseSmoothing = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbSmoothingIntensity = new Lorvovia.Metric.DataTextBox();
            this.labelSmoothingIntensity = new System.Windows.Forms.Label();
            this.panelPowerInput = new System.Windows.Forms.TableLayoutPanel();
            this.rbPowerInputRMS = new System.Windows.Forms.RadioButton();
            this.rbPowerInputPeak = new System.Windows.Forms.RadioButton();
            this.rbPowerInputPeakToPeak = new System.Windows.Forms.RadioButton();
            this.graphPower = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPower = new NationalInstruments.UI.WaveformPlot();
            this.xAxis = new NationalInstruments.UI.XAxis();
            this.yAxis = new NationalInstruments.UI.YAxis();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.buttonBuildTable = new System.Windows.Forms.Button();
            this.buttonSaveAndClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBar = new Lorvovia.Controls.TextProgressBar();
            this.buttonGreenOn = new System.Windows.Forms.Button();
            this.buttonGreenOff = new System.Windows.Forms.Button();
            this.groupWheels = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.tbWheel1NumPos = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbWheel1DegPos = new Lorvovia.Metric.DataTextBox();
            this.tbWheel1Offset = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbWheel1NoFilter = new System.Windows.Forms.ComboBox();
            this.panelWheel1Include = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.tbWheel2NumPos = new Lorvovia.Metric.DataTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbWheel2DegPos = new Lorvovia.Metric.DataTextBox();
            this.tbWheel2Offset = new Lorvovia.Metric.DataTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbWheel2NoFilter = new System.Windows.Forms.ComboBox();
            this.panelWheel2Include = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.groupTable = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lbPositionsTable = new System.Windows.Forms.ListBox();
            this.buttonDeleteSelected = new System.Windows.Forms.Button();
            this.buttonMoveToSelected = new System.Windows.Forms.Button();
            this.groupAdvanced = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tbRepetition = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.cbCoaveragesLog2 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupPlot.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.paramSmoothing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSmoothingIntensity)).BeginInit();
            this.panelPowerInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphPower)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupWheels.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1NumPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1DegPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1Offset)).BeginInit();
            this.panelWheel1Include.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2NumPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2DegPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2Offset)).BeginInit();
            this.panelWheel2Include.SuspendLayout();
            this.groupTable.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupAdvanced.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRepetition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWavenumber)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            this.tableLayoutPanel1.Controls.Add(this.groupPlot, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupWheels, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupTable, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupAdvanced, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(851, 512);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupPlot
            // 
            this.groupPlot.CanCollapse = false;
            this.groupPlot.CanResize = false;
            this.groupPlot.CollapseWidth = 15;
            this.groupPlot.Controls.Add(this.tableLayoutPanel12);
            this.groupPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPlot.Expanded = true;
            this.groupPlot.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.groupPlot.FillColor = System.Drawing.Color.White;
            this.groupPlot.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupPlot.Location = new System.Drawing.Point(9, 9);
            this.groupPlot.MinimumExpandWidth = 20;
            this.groupPlot.Name = "groupPlot";
            this.groupPlot.Size = new System.Drawing.Size(518, 239);
            this.groupPlot.TabIndex = 0;
            this.groupPlot.TabStop = false;
            this.groupPlot.Text = "Power input";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.paramSmoothing, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.panelPowerInput, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.graphPower, 0, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.Size = new System.Drawing.Size(512, 220);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // paramSmoothing
            // 
            this.paramSmoothing.AutoSize = true;
            this.paramSmoothing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSmoothing.ColumnCount = 2;
            this.paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.paramSmoothing.Controls.Add(this.chkUseSmoothing, 1, 0);
            this.paramSmoothing.Controls.Add(this.label15, 0, 0);
            this.paramSmoothing.Controls.Add(this.tbSmoothingIntensity, 1, 1);
            this.paramSmoothing.Controls.Add(this.labelSmoothingIntensity, 0, 1);
            this.paramSmoothing.Location = new System.Drawing.Point(3, 177);
            this.paramSmoothing.Name = "paramSmoothing";
            this.paramSmoothing.RowCount = 2;
            this.paramSmoothing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramSmoothing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.paramSmoothing.Size = new System.Drawing.Size(139, 40);
            this.paramSmoothing.TabIndex = 1;
            // 
            // chkUseSmoothing
            // 
            this.chkUseSmoothing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkUseSmoothing.AutoSize = true;
            this.chkUseSmoothing.Location = new System.Drawing.Point(124, 3);
            this.chkUseSmoothing.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.chkUseSmoothing.Name = "chkUseSmoothing";
            this.chkUseSmoothing.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkUseSmoothing.Size = new System.Drawing.Size(15, 14);
            this.chkUseSmoothing.TabIndex = 1;
            this.chkUseSmoothing.UseVisualStyleBackColor = true;
            this.chkUseSmoothing.CheckedChanged += new System.EventHandler(this.chkUseSmoothing_CheckedChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(0, 3);
            this.label15.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Use Smoothing";
            // 
            // tbSmoothingIntensity
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = 1D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.METRIC_COUNT;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 7D;
            this.tbSmoothingIntensity.DataValue = dataValue1;
            this.tbSmoothingIntensity.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbSmoothingIntensity.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbSmoothingIntensity.IncrementMin = 0D;
            this.tbSmoothingIntensity.IncrementPercent = 1D;
            this.tbSmoothingIntensity.Location = new System.Drawing.Point(79, 20);
            this.tbSmoothingIntensity.Margin = new System.Windows.Forms.Padding(0);
            this.tbSmoothingIntensity.Name = "tbSmoothingIntensity";
            this.tbSmoothingIntensity.PrefixRange = null;
            this.tbSmoothingIntensity.Size = new System.Drawing.Size(60, 20);
            this.tbSmoothingIntensity.TabIndex = 3;
            this.tbSmoothingIntensity.Visible = false;
            // 
            // labelSmoothingIntensity
            // 
            this.labelSmoothingIntensity.AutoSize = true;
            this.labelSmoothingIntensity.Location = new System.Drawing.Point(0, 23);
            this.labelSmoothingIntensity.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.labelSmoothingIntensity.Name = "labelSmoothingIntensity";
            this.labelSmoothingIntensity.Size = new System.Drawing.Size(46, 13);
            this.labelSmoothingIntensity.TabIndex = 2;
            this.labelSmoothingIntensity.Text = "Intensity";
            this.labelSmoothingIntensity.Visible = false;
            // 
            // panelPowerInput
            // 
            this.panelPowerInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPowerInput.AutoSize = true;
            this.panelPowerInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPowerInput.ColumnCount = 3;
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelPowerInput.Controls.Add(this.rbPowerInputRMS, 2, 0);
            this.panelPowerInput.Controls.Add(this.rbPowerInputPeak, 1, 0);
            this.panelPowerInput.Controls.Add(this.rbPowerInputPeakToPeak, 0, 0);
            this.panelPowerInput.Location = new System.Drawing.Point(302, 177);
            this.panelPowerInput.Name = "panelPowerInput";
            this.panelPowerInput.RowCount = 1;
            this.panelPowerInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelPowerInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.panelPowerInput.Size = new System.Drawing.Size(207, 23);
            this.panelPowerInput.TabIndex = 2;
            this.panelPowerInput.Visible = false;
            // 
            // rbPowerInputRMS
            // 
            this.rbPowerInputRMS.AutoSize = true;
            this.rbPowerInputRMS.BackColor = System.Drawing.Color.Transparent;
            this.rbPowerInputRMS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPowerInputRMS.Location = new System.Drawing.Point(155, 3);
            this.rbPowerInputRMS.Name = "rbPowerInputRMS";
            this.rbPowerInputRMS.Size = new System.Drawing.Size(49, 17);
            this.rbPowerInputRMS.TabIndex = 2;
            this.rbPowerInputRMS.Text = "RMS";
            this.rbPowerInputRMS.UseVisualStyleBackColor = false;
            // 
            // rbPowerInputPeak
            // 
            this.rbPowerInputPeak.AutoSize = true;
            this.rbPowerInputPeak.BackColor = System.Drawing.Color.Transparent;
            this.rbPowerInputPeak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPowerInputPeak.Location = new System.Drawing.Point(99, 3);
            this.rbPowerInputPeak.Name = "rbPowerInputPeak";
            this.rbPowerInputPeak.Size = new System.Drawing.Size(50, 17);
            this.rbPowerInputPeak.TabIndex = 1;
            this.rbPowerInputPeak.Text = "Peak";
            this.rbPowerInputPeak.UseVisualStyleBackColor = false;
            // 
            // rbPowerInputPeakToPeak
            // 
            this.rbPowerInputPeakToPeak.AutoSize = true;
            this.rbPowerInputPeakToPeak.BackColor = System.Drawing.Color.Transparent;
            this.rbPowerInputPeakToPeak.Checked = true;
            this.rbPowerInputPeakToPeak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbPowerInputPeakToPeak.Location = new System.Drawing.Point(3, 3);
            this.rbPowerInputPeakToPeak.Name = "rbPowerInputPeakToPeak";
            this.rbPowerInputPeakToPeak.Size = new System.Drawing.Size(90, 17);
            this.rbPowerInputPeakToPeak.TabIndex = 0;
            this.rbPowerInputPeakToPeak.TabStop = true;
            this.rbPowerInputPeakToPeak.Text = "Peak-to-Peak";
            this.rbPowerInputPeakToPeak.UseVisualStyleBackColor = false;
            // 
            // graphPower
            // 
            this.graphPower.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.SetColumnSpan(this.graphPower, 2);
            this.graphPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphPower.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.graphPower.Location = new System.Drawing.Point(6, 6);
            this.graphPower.Margin = new System.Windows.Forms.Padding(6);
            this.graphPower.Name = "graphPower";
            this.graphPower.PlotAreaColor = System.Drawing.Color.Transparent;
            this.graphPower.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPower});
            this.graphPower.Size = new System.Drawing.Size(500, 162);
            this.graphPower.TabIndex = 0;
            this.graphPower.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis});
            this.graphPower.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis});
            // 
            // waveformPower
            // 
            this.waveformPower.DefaultIncrement = 0.08D;
            this.waveformPower.LineColor = System.Drawing.Color.Orange;
            this.waveformPower.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.waveformPower.XAxis = this.xAxis;
            this.waveformPower.YAxis = this.yAxis;
            // 
            // xAxis
            // 
            this.xAxis.Caption = "Time";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.buttonCalibrate, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonBuildTable, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSaveAndClose, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.progressBar, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonGreenOn, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonGreenOff, 3, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 474);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(833, 29);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Location = new System.Drawing.Point(3, 3);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(145, 23);
            this.buttonCalibrate.TabIndex = 0;
            this.buttonCalibrate.Text = "Calibrate";
            this.buttonCalibrate.UseVisualStyleBackColor = true;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // buttonBuildTable
            // 
            this.buttonBuildTable.AutoSize = true;
            this.buttonBuildTable.Location = new System.Drawing.Point(154, 3);
            this.buttonBuildTable.Name = "buttonBuildTable";
            this.buttonBuildTable.Size = new System.Drawing.Size(90, 23);
            this.buttonBuildTable.TabIndex = 1;
            this.buttonBuildTable.Text = "Rebuild Table";
            this.buttonBuildTable.UseVisualStyleBackColor = true;
            this.buttonBuildTable.Click += new System.EventHandler(this.buttonBuildTable_Click);
            // 
            // buttonSaveAndClose
            // 
            this.buttonSaveAndClose.AutoSize = true;
            this.buttonSaveAndClose.Location = new System.Drawing.Point(659, 3);
            this.buttonSaveAndClose.Name = "buttonSaveAndClose";
            this.buttonSaveAndClose.Size = new System.Drawing.Size(90, 23);
            this.buttonSaveAndClose.TabIndex = 3;
            this.buttonSaveAndClose.Text = "Save && Close";
            this.buttonSaveAndClose.UseVisualStyleBackColor = true;
            this.buttonSaveAndClose.Click += new System.EventHandler(this.buttonSaveAndClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(755, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.progressBar.Location = new System.Drawing.Point(442, 3);
            this.progressBar.Message = "";
            this.progressBar.MessageColor = System.Drawing.SystemColors.ControlText;
            this.progressBar.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBar.Name = "progressBar";
            this.progressBar.ShowPercent = false;
            this.progressBar.Size = new System.Drawing.Size(211, 23);
            this.progressBar.TabIndex = 2;
            // 
            // buttonGreenOn
            // 
            this.buttonGreenOn.Image = ((System.Drawing.Image)(resources.GetObject("buttonGreenOn.Image")));
            this.buttonGreenOn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGreenOn.Location = new System.Drawing.Point(250, 3);
            this.buttonGreenOn.Name = "buttonGreenOn";
            this.buttonGreenOn.Size = new System.Drawing.Size(90, 23);
            this.buttonGreenOn.TabIndex = 5;
            this.buttonGreenOn.Text = "Start Laser";
            this.buttonGreenOn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonGreenOn.UseVisualStyleBackColor = true;
            this.buttonGreenOn.Click += new System.EventHandler(this.buttonGreenOn_Click);
            // 
            // buttonGreenOff
            // 
            this.buttonGreenOff.Image = ((System.Drawing.Image)(resources.GetObject("buttonGreenOff.Image")));
            this.buttonGreenOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGreenOff.Location = new System.Drawing.Point(346, 3);
            this.buttonGreenOff.Name = "buttonGreenOff";
            this.buttonGreenOff.Size = new System.Drawing.Size(90, 23);
            this.buttonGreenOff.TabIndex = 5;
            this.buttonGreenOff.Text = "Stop Laser";
            this.buttonGreenOff.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonGreenOff.UseVisualStyleBackColor = true;
            this.buttonGreenOff.Visible = false;
            this.buttonGreenOff.Click += new System.EventHandler(this.buttonGreenOff_Click);
            // 
            // groupWheels
            // 
            this.groupWheels.AutoSize = true;
            this.groupWheels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupWheels.CanCollapse = false;
            this.groupWheels.CanResize = false;
            this.groupWheels.CollapseWidth = 15;
            this.groupWheels.Controls.Add(this.tableLayoutPanel3);
            this.groupWheels.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupWheels.Expanded = true;
            this.groupWheels.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.groupWheels.FillColor = System.Drawing.Color.White;
            this.groupWheels.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupWheels.Location = new System.Drawing.Point(9, 254);
            this.groupWheels.MinimumExpandWidth = 20;
            this.groupWheels.Name = "groupWheels";
            this.groupWheels.Size = new System.Drawing.Size(518, 163);
            this.groupWheels.TabIndex = 1;
            this.groupWheels.TabStop = false;
            this.groupWheels.Text = "Filter Wheels";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(512, 144);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tableLayoutPanel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(506, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wheel 1";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 8;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbWheel1NumPos, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.label3, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbWheel1DegPos, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbWheel1Offset, 5, 0);
            this.tableLayoutPanel4.Controls.Add(this.label4, 6, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbWheel1NoFilter, 7, 0);
            this.tableLayoutPanel4.Controls.Add(this.panelWheel1Include, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(500, 47);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 27);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Include: ";
            // 
            // tbWheel1NumPos
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 12D;
            dataValue2.RangeMin = 1D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit4.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 6D;
            this.tbWheel1NumPos.DataValue = dataValue2;
            this.tbWheel1NumPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel1NumPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel1NumPos.IncrementMin = 1D;
            this.tbWheel1NumPos.IncrementPercent = 1D;
            this.tbWheel1NumPos.Location = new System.Drawing.Point(62, 0);
            this.tbWheel1NumPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel1NumPos.Name = "tbWheel1NumPos";
            this.tbWheel1NumPos.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel1NumPos.Size = new System.Drawing.Size(56, 20);
            this.tbWheel1NumPos.TabIndex = 1;
            this.tbWheel1NumPos.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbWheel1NumPos_ValueUpdated);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Num Pos.";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(127, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Deg/Pos.";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(269, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Offset";
            // 
            // tbWheel1DegPos
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 360D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 0;
            dataUnit6.Metric = Lorvovia.Metric.Metric.METRIC_DEGREE;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 60D;
            this.tbWheel1DegPos.DataValue = dataValue3;
            this.tbWheel1DegPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel1DegPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel1DegPos.IncrementMin = 1D;
            this.tbWheel1DegPos.IncrementPercent = 1D;
            this.tbWheel1DegPos.Location = new System.Drawing.Point(186, 0);
            this.tbWheel1DegPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel1DegPos.Name = "tbWheel1DegPos";
            this.tbWheel1DegPos.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel1DegPos.Size = new System.Drawing.Size(56, 20);
            this.tbWheel1DegPos.TabIndex = 3;
            // 
            // tbWheel1Offset
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 1000000D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 0;
            dataUnit8.Metric = Lorvovia.Metric.Metric.METRIC_COUNT;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.tbWheel1Offset.DataValue = dataValue4;
            this.tbWheel1Offset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel1Offset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel1Offset.IncrementMin = 1D;
            this.tbWheel1Offset.IncrementPercent = 1D;
            this.tbWheel1Offset.Location = new System.Drawing.Point(310, 0);
            this.tbWheel1Offset.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel1Offset.Name = "tbWheel1Offset";
            this.tbWheel1Offset.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel1Offset.Size = new System.Drawing.Size(56, 20);
            this.tbWheel1Offset.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(382, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "No Filter";
            // 
            // cbWheel1NoFilter
            // 
            this.cbWheel1NoFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbWheel1NoFilter.FormattingEnabled = true;
            this.cbWheel1NoFilter.Location = new System.Drawing.Point(434, 0);
            this.cbWheel1NoFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbWheel1NoFilter.Name = "cbWheel1NoFilter";
            this.cbWheel1NoFilter.Size = new System.Drawing.Size(63, 21);
            this.cbWheel1NoFilter.TabIndex = 7;
            // 
            // panelWheel1Include
            // 
            this.panelWheel1Include.AutoSize = true;
            this.panelWheel1Include.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.SetColumnSpan(this.panelWheel1Include, 7);
            this.panelWheel1Include.Controls.Add(this.checkBox1);
            this.panelWheel1Include.Controls.Add(this.checkBox2);
            this.panelWheel1Include.Controls.Add(this.checkBox5);
            this.panelWheel1Include.Controls.Add(this.checkBox6);
            this.panelWheel1Include.Controls.Add(this.checkBox7);
            this.panelWheel1Include.Controls.Add(this.checkBox8);
            this.panelWheel1Include.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWheel1Include.Location = new System.Drawing.Point(59, 24);
            this.panelWheel1Include.Margin = new System.Windows.Forms.Padding(0);
            this.panelWheel1Include.Name = "panelWheel1Include";
            this.panelWheel1Include.Size = new System.Drawing.Size(441, 23);
            this.panelWheel1Include.TabIndex = 9;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(3, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(32, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2.Location = new System.Drawing.Point(41, 3);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(32, 17);
            this.checkBox2.TabIndex = 1;
            this.checkBox2.Text = "2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Location = new System.Drawing.Point(79, 3);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(32, 17);
            this.checkBox5.TabIndex = 2;
            this.checkBox5.Text = "3";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.Location = new System.Drawing.Point(117, 3);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(32, 17);
            this.checkBox6.TabIndex = 3;
            this.checkBox6.Text = "4";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.Location = new System.Drawing.Point(155, 3);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(32, 17);
            this.checkBox7.TabIndex = 4;
            this.checkBox7.Text = "5";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Checked = true;
            this.checkBox8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox8.Location = new System.Drawing.Point(193, 3);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(32, 17);
            this.checkBox8.TabIndex = 5;
            this.checkBox8.Text = "6";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.Controls.Add(this.tableLayoutPanel5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 75);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(506, 66);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Wheel 2";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 8;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tableLayoutPanel5.Controls.Add(this.label10, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tbWheel2NumPos, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.label8, 4, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbWheel2DegPos, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbWheel2Offset, 5, 0);
            this.tableLayoutPanel5.Controls.Add(this.label9, 6, 0);
            this.tableLayoutPanel5.Controls.Add(this.cbWheel2NoFilter, 7, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelWheel2Include, 1, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(500, 47);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 27);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Include: ";
            // 
            // tbWheel2NumPos
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 12D;
            dataValue5.RangeMin = 1D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 0;
            dataUnit10.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 6D;
            this.tbWheel2NumPos.DataValue = dataValue5;
            this.tbWheel2NumPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel2NumPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel2NumPos.IncrementMin = 1D;
            this.tbWheel2NumPos.IncrementPercent = 1D;
            this.tbWheel2NumPos.Location = new System.Drawing.Point(62, 0);
            this.tbWheel2NumPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel2NumPos.Name = "tbWheel2NumPos";
            this.tbWheel2NumPos.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel2NumPos.Size = new System.Drawing.Size(56, 20);
            this.tbWheel2NumPos.TabIndex = 1;
            this.tbWheel2NumPos.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbWheel2NumPos_ValueUpdated);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Num Pos.";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(127, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Deg/Pos.";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(269, 3);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Offset";
            // 
            // tbWheel2DegPos
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 360D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 0;
            dataUnit12.Metric = Lorvovia.Metric.Metric.METRIC_DEGREE;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 60D;
            this.tbWheel2DegPos.DataValue = dataValue6;
            this.tbWheel2DegPos.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel2DegPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel2DegPos.IncrementMin = 1D;
            this.tbWheel2DegPos.IncrementPercent = 1D;
            this.tbWheel2DegPos.Location = new System.Drawing.Point(186, 0);
            this.tbWheel2DegPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel2DegPos.Name = "tbWheel2DegPos";
            this.tbWheel2DegPos.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel2DegPos.Size = new System.Drawing.Size(56, 20);
            this.tbWheel2DegPos.TabIndex = 3;
            // 
            // tbWheel2Offset
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 1000000D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 0;
            dataUnit14.Metric = Lorvovia.Metric.Metric.METRIC_COUNT;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.tbWheel2Offset.DataValue = dataValue7;
            this.tbWheel2Offset.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWheel2Offset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWheel2Offset.IncrementMin = 1D;
            this.tbWheel2Offset.IncrementPercent = 1D;
            this.tbWheel2Offset.Location = new System.Drawing.Point(310, 0);
            this.tbWheel2Offset.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWheel2Offset.Name = "tbWheel2Offset";
            this.tbWheel2Offset.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbWheel2Offset.Size = new System.Drawing.Size(56, 20);
            this.tbWheel2Offset.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(382, 3);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "No Filter";
            // 
            // cbWheel2NoFilter
            // 
            this.cbWheel2NoFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbWheel2NoFilter.FormattingEnabled = true;
            this.cbWheel2NoFilter.Location = new System.Drawing.Point(434, 0);
            this.cbWheel2NoFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.cbWheel2NoFilter.Name = "cbWheel2NoFilter";
            this.cbWheel2NoFilter.Size = new System.Drawing.Size(63, 21);
            this.cbWheel2NoFilter.TabIndex = 7;
            // 
            // panelWheel2Include
            // 
            this.panelWheel2Include.AutoSize = true;
            this.panelWheel2Include.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.SetColumnSpan(this.panelWheel2Include, 7);
            this.panelWheel2Include.Controls.Add(this.checkBox3);
            this.panelWheel2Include.Controls.Add(this.checkBox4);
            this.panelWheel2Include.Controls.Add(this.checkBox12);
            this.panelWheel2Include.Controls.Add(this.checkBox11);
            this.panelWheel2Include.Controls.Add(this.checkBox10);
            this.panelWheel2Include.Controls.Add(this.checkBox9);
            this.panelWheel2Include.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWheel2Include.Location = new System.Drawing.Point(59, 24);
            this.panelWheel2Include.Margin = new System.Windows.Forms.Padding(0);
            this.panelWheel2Include.Name = "panelWheel2Include";
            this.panelWheel2Include.Size = new System.Drawing.Size(441, 23);
            this.panelWheel2Include.TabIndex = 9;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(3, 3);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(32, 17);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "1";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Location = new System.Drawing.Point(41, 3);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(32, 17);
            this.checkBox4.TabIndex = 1;
            this.checkBox4.Text = "2";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Checked = true;
            this.checkBox12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox12.Location = new System.Drawing.Point(79, 3);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(32, 17);
            this.checkBox12.TabIndex = 2;
            this.checkBox12.Text = "3";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            this.checkBox11.AutoSize = true;
            this.checkBox11.Checked = true;
            this.checkBox11.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox11.Location = new System.Drawing.Point(117, 3);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(32, 17);
            this.checkBox11.TabIndex = 3;
            this.checkBox11.Text = "4";
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Checked = true;
            this.checkBox10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox10.Location = new System.Drawing.Point(155, 3);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(32, 17);
            this.checkBox10.TabIndex = 4;
            this.checkBox10.Text = "5";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Checked = true;
            this.checkBox9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox9.Location = new System.Drawing.Point(193, 3);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(32, 17);
            this.checkBox9.TabIndex = 5;
            this.checkBox9.Text = "6";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // groupTable
            // 
            this.groupTable.CanCollapse = false;
            this.groupTable.CanResize = false;
            this.groupTable.CollapseWidth = 15;
            this.groupTable.Controls.Add(this.tableLayoutPanel7);
            this.groupTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupTable.Expanded = true;
            this.groupTable.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.groupTable.FillColor = System.Drawing.Color.White;
            this.groupTable.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupTable.Location = new System.Drawing.Point(533, 9);
            this.groupTable.MinimumExpandWidth = 20;
            this.groupTable.Name = "groupTable";
            this.tableLayoutPanel1.SetRowSpan(this.groupTable, 3);
            this.groupTable.Size = new System.Drawing.Size(309, 459);
            this.groupTable.TabIndex = 3;
            this.groupTable.TabStop = false;
            this.groupTable.Text = "Mesh Positions Table";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.lbPositionsTable, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.buttonDeleteSelected, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.buttonMoveToSelected, 1, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 2;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(303, 440);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // lbPositionsTable
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.lbPositionsTable, 2);
            this.lbPositionsTable.DisplayMember = "DisplayText";
            this.lbPositionsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPositionsTable.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPositionsTable.FormattingEnabled = true;
            this.lbPositionsTable.ItemHeight = 15;
            this.lbPositionsTable.Location = new System.Drawing.Point(3, 3);
            this.lbPositionsTable.Name = "lbPositionsTable";
            this.lbPositionsTable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbPositionsTable.Size = new System.Drawing.Size(297, 408);
            this.lbPositionsTable.TabIndex = 0;
            this.lbPositionsTable.SelectedValueChanged += new System.EventHandler(this.lbPositionsTable_SelectedValueChanged);
            // 
            // buttonDeleteSelected
            // 
            this.buttonDeleteSelected.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonDeleteSelected.Enabled = false;
            this.buttonDeleteSelected.Location = new System.Drawing.Point(3, 417);
            this.buttonDeleteSelected.Name = "buttonDeleteSelected";
            this.buttonDeleteSelected.Size = new System.Drawing.Size(145, 20);
            this.buttonDeleteSelected.TabIndex = 1;
            this.buttonDeleteSelected.Text = "Delete Selected";
            this.buttonDeleteSelected.UseVisualStyleBackColor = true;
            this.buttonDeleteSelected.Click += new System.EventHandler(this.buttonDeleteSelected_Click);
            // 
            // buttonMoveToSelected
            // 
            this.buttonMoveToSelected.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonMoveToSelected.Enabled = false;
            this.buttonMoveToSelected.Location = new System.Drawing.Point(154, 417);
            this.buttonMoveToSelected.Name = "buttonMoveToSelected";
            this.buttonMoveToSelected.Size = new System.Drawing.Size(146, 20);
            this.buttonMoveToSelected.TabIndex = 1;
            this.buttonMoveToSelected.Text = "Move To Selected";
            this.buttonMoveToSelected.UseVisualStyleBackColor = true;
            this.buttonMoveToSelected.Click += new System.EventHandler(this.buttonMoveToSelected_Click);
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.AutoSize = true;
            this.groupAdvanced.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupAdvanced.CanCollapse = false;
            this.groupAdvanced.CanResize = false;
            this.groupAdvanced.CollapseWidth = 15;
            this.groupAdvanced.Controls.Add(this.tableLayoutPanel6);
            this.groupAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupAdvanced.Expanded = true;
            this.groupAdvanced.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.groupAdvanced.FillColor = System.Drawing.Color.White;
            this.groupAdvanced.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupAdvanced.Location = new System.Drawing.Point(9, 423);
            this.groupAdvanced.MinimumExpandWidth = 20;
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Size = new System.Drawing.Size(518, 45);
            this.groupAdvanced.TabIndex = 2;
            this.groupAdvanced.TabStop = false;
            this.groupAdvanced.Text = "Acquisition";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel6.ColumnCount = 6;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel6.Controls.Add(this.tbRepetition, 5, 0);
            this.tableLayoutPanel6.Controls.Add(this.label11, 4, 0);
            this.tableLayoutPanel6.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.cbCoaveragesLog2, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.label13, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.tbWavenumber, 1, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(512, 26);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tbRepetition
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 12D;
            dataValue8.RangeMin = 1D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 0;
            dataUnit16.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 6D;
            this.tbRepetition.DataValue = dataValue8;
            this.tbRepetition.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbRepetition.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbRepetition.IncrementMin = 1D;
            this.tbRepetition.IncrementPercent = 1D;
            this.tbRepetition.Location = new System.Drawing.Point(423, 0);
            this.tbRepetition.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbRepetition.Name = "tbRepetition";
            this.tbRepetition.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_NONE};
            this.tbRepetition.Size = new System.Drawing.Size(83, 20);
            this.tbRepetition.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(362, 3);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Repetition";
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 3);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(71, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Wavenumber";
            // 
            // cbCoaveragesLog2
            // 
            this.cbCoaveragesLog2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbCoaveragesLog2.FormattingEnabled = true;
            this.cbCoaveragesLog2.Items.AddRange(new object[] {
            "1x (disabled)",
            "2x",
            "4x",
            "8x",
            "16x",
            "32x",
            "64x",
            "128x",
            "256x",
            "512x",
            "1024x",
            "2048x"});
            this.cbCoaveragesLog2.Location = new System.Drawing.Point(253, 0);
            this.cbCoaveragesLog2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbCoaveragesLog2.Name = "cbCoaveragesLog2";
            this.cbCoaveragesLog2.Size = new System.Drawing.Size(79, 21);
            this.cbCoaveragesLog2.TabIndex = 2;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(180, 3);
            this.label13.Margin = new System.Windows.Forms.Padding(3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(67, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Co-averages";
            // 
            // tbWavenumber
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.METRIC_NONE;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.PREFIX_NONE;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 40D;
            dataValue9.RangeMin = 9D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 0;
            dataUnit18.Metric = Lorvovia.Metric.Metric.METRIC_WAVENUMBER;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.PREFIX_CENTI;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 9D;
            this.tbWavenumber.DataValue = dataValue9;
            this.tbWavenumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbWavenumber.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Linear;
            this.tbWavenumber.IncrementMin = 1D;
            this.tbWavenumber.IncrementPercent = 1D;
            this.tbWavenumber.Location = new System.Drawing.Point(83, 0);
            this.tbWavenumber.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tbWavenumber.Name = "tbWavenumber";
            this.tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.PREFIX_CENTI};
            this.tbWavenumber.Size = new System.Drawing.Size(79, 20);
            this.tbWavenumber.TabIndex = 0;
            // 
            // UtilityCalibrateMeshAttenuator2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(851, 512);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityCalibrateMeshAttenuator2";
            this.Text = "UtilityCalibrateMeshAttenuator2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityCalibrateMeshAttenuator_FormClosing);
            this.Load += new System.EventHandler(this.UtilityCalibrateMeshAttenuator_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupPlot.ResumeLayout(false);
            this.groupPlot.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.paramSmoothing.ResumeLayout(false);
            this.paramSmoothing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbSmoothingIntensity)).EndInit();
            this.panelPowerInput.ResumeLayout(false);
            this.panelPowerInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphPower)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupWheels.ResumeLayout(false);
            this.groupWheels.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1NumPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1DegPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel1Offset)).EndInit();
            this.panelWheel1Include.ResumeLayout(false);
            this.panelWheel1Include.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2NumPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2DegPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWheel2Offset)).EndInit();
            this.panelWheel2Include.ResumeLayout(false);
            this.panelWheel2Include.PerformLayout();
            this.groupTable.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.groupAdvanced.ResumeLayout(false);
            this.groupAdvanced.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRepetition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbWavenumber)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.Windows.Forms.Button buttonBuildTable;
        private System.Windows.Forms.Button buttonSaveAndClose;
        private System.Windows.Forms.Button buttonCancel;
        private Lorvovia.Controls.TextProgressBar progressBar;
        private Lorvovia.Controls.ControlTAGroupBox groupPlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel panelPowerInput;
        private System.Windows.Forms.RadioButton rbPowerInputRMS;
        private System.Windows.Forms.RadioButton rbPowerInputPeak;
        private System.Windows.Forms.RadioButton rbPowerInputPeakToPeak;
        private NationalInstruments.UI.WindowsForms.WaveformGraph graphPower;
        private NationalInstruments.UI.WaveformPlot waveformPower;
        private NationalInstruments.UI.XAxis xAxis;
        private NationalInstruments.UI.YAxis yAxis;
        private Lorvovia.Controls.ControlTAGroupBox groupWheels;
        private Lorvovia.Controls.ControlTAGroupBox groupTable;
        private Lorvovia.Controls.ControlTAGroupBox groupAdvanced;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Lorvovia.Metric.DataTextBox tbWheel1NumPos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Lorvovia.Metric.DataTextBox tbWheel1DegPos;
        private Lorvovia.Metric.DataTextBox tbWheel1Offset;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbWheel1NoFilter;
        private System.Windows.Forms.FlowLayoutPanel panelWheel1Include;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Lorvovia.Metric.DataTextBox tbWheel2NumPos;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private Lorvovia.Metric.DataTextBox tbWheel2DegPos;
        private Lorvovia.Metric.DataTextBox tbWheel2Offset;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbWheel2NoFilter;
        private System.Windows.Forms.FlowLayoutPanel panelWheel2Include;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.ListBox lbPositionsTable;
        private System.Windows.Forms.Button buttonDeleteSelected;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbCoaveragesLog2;
        private System.Windows.Forms.Label label13;
        private Lorvovia.Metric.DataTextBox tbRepetition;
        private System.Windows.Forms.Button buttonMoveToSelected;
        private System.Windows.Forms.Label label12;
        private Lorvovia.Metric.DataTextBox tbWavenumber;
        private System.Windows.Forms.Button buttonGreenOn;
        private System.Windows.Forms.Button buttonGreenOff;
        private System.Windows.Forms.TableLayoutPanel paramSmoothing;
        private System.Windows.Forms.CheckBox chkUseSmoothing;
        private System.Windows.Forms.Label label15;
        private Lorvovia.Metric.DataTextBox tbSmoothingIntensity;
        private System.Windows.Forms.Label labelSmoothingIntensity;
    }
}
