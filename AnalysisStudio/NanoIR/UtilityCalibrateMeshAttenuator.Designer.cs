using Lorvovia.Metric;

namespace AnalysisStudio.NanoIR
{
    partial class UtilityCalibrateMeshAttenuator
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityCalibrateMeshAttenuator));
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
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
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            groupPlot = new Lorvovia.Controls.ControlTAGroupBox();
            tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            panelPowerInput = new System.Windows.Forms.TableLayoutPanel();
            rbPowerInputRMS = new System.Windows.Forms.RadioButton();
            rbPowerInputPeak = new System.Windows.Forms.RadioButton();
            rbPowerInputPeakToPeak = new System.Windows.Forms.RadioButton();
            graphPower = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            waveformPower = new NationalInstruments.UI.WaveformPlot();
            xAxis = new NationalInstruments.UI.XAxis();
            yAxis = new NationalInstruments.UI.YAxis();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            buttonCalibrate = new System.Windows.Forms.Button();
            buttonBuildTable = new System.Windows.Forms.Button();
            buttonSaveAndClose = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            progressBar = new Lorvovia.Controls.TextProgressBar();
            buttonGreenOn = new System.Windows.Forms.Button();
            buttonGreenOff = new System.Windows.Forms.Button();
            groupWheels = new Lorvovia.Controls.ControlTAGroupBox();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            label5 = new System.Windows.Forms.Label();
            tbWheel1NumPos = new Lorvovia.Metric.DataTextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            tbWheel1DegPos = new Lorvovia.Metric.DataTextBox();
            tbWheel1Offset = new Lorvovia.Metric.DataTextBox();
            label4 = new System.Windows.Forms.Label();
            cbWheel1NoFilter = new System.Windows.Forms.ComboBox();
            panelWheel1Include = new System.Windows.Forms.FlowLayoutPanel();
            checkBox1 = new System.Windows.Forms.CheckBox();
            checkBox2 = new System.Windows.Forms.CheckBox();
            checkBox5 = new System.Windows.Forms.CheckBox();
            checkBox6 = new System.Windows.Forms.CheckBox();
            checkBox7 = new System.Windows.Forms.CheckBox();
            checkBox8 = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            label10 = new System.Windows.Forms.Label();
            tbWheel2NumPos = new Lorvovia.Metric.DataTextBox();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            tbWheel2DegPos = new Lorvovia.Metric.DataTextBox();
            tbWheel2Offset = new Lorvovia.Metric.DataTextBox();
            label9 = new System.Windows.Forms.Label();
            cbWheel2NoFilter = new System.Windows.Forms.ComboBox();
            panelWheel2Include = new System.Windows.Forms.FlowLayoutPanel();
            checkBox3 = new System.Windows.Forms.CheckBox();
            checkBox4 = new System.Windows.Forms.CheckBox();
            checkBox12 = new System.Windows.Forms.CheckBox();
            checkBox11 = new System.Windows.Forms.CheckBox();
            checkBox10 = new System.Windows.Forms.CheckBox();
            checkBox9 = new System.Windows.Forms.CheckBox();
            groupTable = new Lorvovia.Controls.ControlTAGroupBox();
            tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            lbPositionsTable = new System.Windows.Forms.ListBox();
            buttonDeleteSelected = new System.Windows.Forms.Button();
            buttonMoveToSelected = new System.Windows.Forms.Button();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            rbSingleFilters = new System.Windows.Forms.RadioButton();
            rbCombinations = new System.Windows.Forms.RadioButton();
            panelSingleFilters = new System.Windows.Forms.TableLayoutPanel();
            label14 = new System.Windows.Forms.Label();
            tbDifferenceThreshold = new Lorvovia.Metric.DataTextBox();
            lbSingleFilters = new System.Windows.Forms.ListBox();
            groupAdvanced = new Lorvovia.Controls.ControlTAGroupBox();
            tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            tbRepetition = new Lorvovia.Metric.DataTextBox();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            cbCoaveragesLog2 = new System.Windows.Forms.ComboBox();
            label13 = new System.Windows.Forms.Label();
            tbWavenumber = new Lorvovia.Metric.DataTextBox();
            paramSmoothing = new System.Windows.Forms.TableLayoutPanel();
            chkUseSmoothing = new System.Windows.Forms.CheckBox();
            label15 = new System.Windows.Forms.Label();
            tbSmoothingIntensity = new Lorvovia.Metric.DataTextBox();
            labelSmoothingIntensity = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            groupPlot.SuspendLayout();
            tableLayoutPanel12.SuspendLayout();
            panelPowerInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(graphPower)).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            groupWheels.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1NumPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1DegPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1Offset)).BeginInit();
            panelWheel1Include.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2NumPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2DegPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2Offset)).BeginInit();
            panelWheel2Include.SuspendLayout();
            groupTable.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            panelSingleFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbDifferenceThreshold)).BeginInit();
            groupAdvanced.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbRepetition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbWavenumber)).BeginInit();
            paramSmoothing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tbSmoothingIntensity)).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
            tableLayoutPanel1.Controls.Add(groupPlot, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 3);
            tableLayoutPanel1.Controls.Add(groupWheels, 0, 1);
            tableLayoutPanel1.Controls.Add(groupTable, 1, 0);
            tableLayoutPanel1.Controls.Add(groupAdvanced, 0, 2);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(851, 512);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // groupPlot
            // 
            groupPlot.CanCollapse = false;
            groupPlot.CanResize = false;
            groupPlot.CollapseWidth = 15;
            groupPlot.Controls.Add(tableLayoutPanel12);
            groupPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            groupPlot.Expanded = true;
            groupPlot.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FullGroup;
            groupPlot.FillColor = System.Drawing.Color.White;
            groupPlot.ForeColor = System.Drawing.SystemColors.HotTrack;
            groupPlot.Location = new System.Drawing.Point(9, 9);
            groupPlot.MinimumExpandWidth = 20;
            groupPlot.Name = "groupPlot";
            groupPlot.Size = new System.Drawing.Size(518, 239);
            groupPlot.TabIndex = 0;
            groupPlot.TabStop = false;
            groupPlot.Text = "Power input";
            // 
            // tableLayoutPanel12
            // 
            tableLayoutPanel12.AutoSize = true;
            tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel12.BackColor = System.Drawing.Color.White;
            tableLayoutPanel12.ColumnCount = 2;
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel12.Controls.Add(paramSmoothing, 0, 1);
            tableLayoutPanel12.Controls.Add(panelPowerInput, 1, 1);
            tableLayoutPanel12.Controls.Add(graphPower, 0, 0);
            tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel12.ForeColor = System.Drawing.SystemColors.ControlText;
            tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel12.Name = "tableLayoutPanel12";
            tableLayoutPanel12.RowCount = 2;
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel12.Size = new System.Drawing.Size(512, 220);
            tableLayoutPanel12.TabIndex = 0;
            // 
            // panelPowerInput
            // 
            panelPowerInput.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            panelPowerInput.AutoSize = true;
            panelPowerInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            panelPowerInput.ColumnCount = 3;
            panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            panelPowerInput.Controls.Add(rbPowerInputRMS, 2, 0);
            panelPowerInput.Controls.Add(rbPowerInputPeak, 1, 0);
            panelPowerInput.Controls.Add(rbPowerInputPeakToPeak, 0, 0);
            panelPowerInput.Location = new System.Drawing.Point(302, 177);
            panelPowerInput.Name = "panelPowerInput";
            panelPowerInput.RowCount = 1;
            panelPowerInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
            panelPowerInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            panelPowerInput.Size = new System.Drawing.Size(207, 23);
            panelPowerInput.TabIndex = 2;
            panelPowerInput.Visible = false;
            // 
            // rbPowerInputRMS
            // 
            rbPowerInputRMS.AutoSize = true;
            rbPowerInputRMS.BackColor = System.Drawing.Color.Transparent;
            rbPowerInputRMS.ForeColor = System.Drawing.SystemColors.ControlText;
            rbPowerInputRMS.Location = new System.Drawing.Point(155, 3);
            rbPowerInputRMS.Name = "rbPowerInputRMS";
            rbPowerInputRMS.Size = new System.Drawing.Size(49, 17);
            rbPowerInputRMS.TabIndex = 2;
            rbPowerInputRMS.Text = "RMS";
            rbPowerInputRMS.UseVisualStyleBackColor = false;
            // 
            // rbPowerInputPeak
            // 
            rbPowerInputPeak.AutoSize = true;
            rbPowerInputPeak.BackColor = System.Drawing.Color.Transparent;
            rbPowerInputPeak.ForeColor = System.Drawing.SystemColors.ControlText;
            rbPowerInputPeak.Location = new System.Drawing.Point(99, 3);
            rbPowerInputPeak.Name = "rbPowerInputPeak";
            rbPowerInputPeak.Size = new System.Drawing.Size(50, 17);
            rbPowerInputPeak.TabIndex = 1;
            rbPowerInputPeak.Text = "Peak";
            rbPowerInputPeak.UseVisualStyleBackColor = false;
            // 
            // rbPowerInputPeakToPeak
            // 
            rbPowerInputPeakToPeak.AutoSize = true;
            rbPowerInputPeakToPeak.BackColor = System.Drawing.Color.Transparent;
            rbPowerInputPeakToPeak.Checked = true;
            rbPowerInputPeakToPeak.ForeColor = System.Drawing.SystemColors.ControlText;
            rbPowerInputPeakToPeak.Location = new System.Drawing.Point(3, 3);
            rbPowerInputPeakToPeak.Name = "rbPowerInputPeakToPeak";
            rbPowerInputPeakToPeak.Size = new System.Drawing.Size(90, 17);
            rbPowerInputPeakToPeak.TabIndex = 0;
            rbPowerInputPeakToPeak.TabStop = true;
            rbPowerInputPeakToPeak.Text = "Peak-to-Peak";
            rbPowerInputPeakToPeak.UseVisualStyleBackColor = false;
            // 
            // graphPower
            // 
            graphPower.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel12.SetColumnSpan(graphPower, 2);
            graphPower.Dock = System.Windows.Forms.DockStyle.Fill;
            graphPower.ForeColor = System.Drawing.SystemColors.HotTrack;
            graphPower.Location = new System.Drawing.Point(6, 6);
            graphPower.Margin = new System.Windows.Forms.Padding(6);
            graphPower.Name = "graphPower";
            graphPower.PlotAreaColor = System.Drawing.Color.Transparent;
            graphPower.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] { waveformPower });
            graphPower.Size = new System.Drawing.Size(500, 162);
            graphPower.TabIndex = 0;
            graphPower.XAxes.AddRange(new NationalInstruments.UI.XAxis[] { xAxis });
            graphPower.YAxes.AddRange(new NationalInstruments.UI.YAxis[] { yAxis });
            // 
            // waveformPower
            // 
            waveformPower.DefaultIncrement = 0.08D;
            waveformPower.LineColor = System.Drawing.Color.Orange;
            waveformPower.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserColor;
            waveformPower.XAxis = xAxis;
            waveformPower.YAxis = yAxis;
            // 
            // xAxis
            // 
            xAxis.Caption = "Time";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 7;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.Controls.Add(buttonCalibrate, 0, 0);
            tableLayoutPanel2.Controls.Add(buttonBuildTable, 1, 0);
            tableLayoutPanel2.Controls.Add(buttonSaveAndClose, 5, 0);
            tableLayoutPanel2.Controls.Add(buttonCancel, 6, 0);
            tableLayoutPanel2.Controls.Add(progressBar, 4, 0);
            tableLayoutPanel2.Controls.Add(buttonGreenOn, 2, 0);
            tableLayoutPanel2.Controls.Add(buttonGreenOff, 3, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            tableLayoutPanel2.Location = new System.Drawing.Point(9, 474);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(833, 29);
            tableLayoutPanel2.TabIndex = 4;
            // 
            // buttonCalibrate
            // 
            buttonCalibrate.Location = new System.Drawing.Point(3, 3);
            buttonCalibrate.Name = "buttonCalibrate";
            buttonCalibrate.Size = new System.Drawing.Size(145, 23);
            buttonCalibrate.TabIndex = 0;
            buttonCalibrate.Text = "Calibrate";
            buttonCalibrate.UseVisualStyleBackColor = true;
            buttonCalibrate.Click += new System.EventHandler(buttonCalibrate_Click);
            // 
            // buttonBuildTable
            // 
            buttonBuildTable.AutoSize = true;
            buttonBuildTable.Location = new System.Drawing.Point(154, 3);
            buttonBuildTable.Name = "buttonBuildTable";
            buttonBuildTable.Size = new System.Drawing.Size(90, 23);
            buttonBuildTable.TabIndex = 1;
            buttonBuildTable.Text = "Rebuild Table";
            buttonBuildTable.UseVisualStyleBackColor = true;
            buttonBuildTable.Click += new System.EventHandler(buttonBuildTable_Click);
            // 
            // buttonSaveAndClose
            // 
            buttonSaveAndClose.AutoSize = true;
            buttonSaveAndClose.Location = new System.Drawing.Point(659, 3);
            buttonSaveAndClose.Name = "buttonSaveAndClose";
            buttonSaveAndClose.Size = new System.Drawing.Size(90, 23);
            buttonSaveAndClose.TabIndex = 3;
            buttonSaveAndClose.Text = "Save && Close";
            buttonSaveAndClose.UseVisualStyleBackColor = true;
            buttonSaveAndClose.Click += new System.EventHandler(buttonSaveAndClose_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(755, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // progressBar
            // 
            progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            progressBar.Location = new System.Drawing.Point(442, 3);
            progressBar.Message = "";
            progressBar.MessageColor = System.Drawing.SystemColors.ControlText;
            progressBar.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            progressBar.Name = "progressBar";
            progressBar.ShowPercent = false;
            progressBar.Size = new System.Drawing.Size(211, 23);
            progressBar.TabIndex = 2;
            // 
            // buttonGreenOn
            // 
            buttonGreenOn.Image = (System.Drawing.Image)resources.GetObject("buttonGreenOn.Image");
            buttonGreenOn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonGreenOn.Location = new System.Drawing.Point(250, 3);
            buttonGreenOn.Name = "buttonGreenOn";
            buttonGreenOn.Size = new System.Drawing.Size(90, 23);
            buttonGreenOn.TabIndex = 5;
            buttonGreenOn.Text = "Start Laser";
            buttonGreenOn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonGreenOn.UseVisualStyleBackColor = true;
            buttonGreenOn.Click += new System.EventHandler(buttonGreenOn_Click);
            // 
            // buttonGreenOff
            // 
            buttonGreenOff.Image = (System.Drawing.Image)resources.GetObject("buttonGreenOff.Image");
            buttonGreenOff.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonGreenOff.Location = new System.Drawing.Point(346, 3);
            buttonGreenOff.Name = "buttonGreenOff";
            buttonGreenOff.Size = new System.Drawing.Size(90, 23);
            buttonGreenOff.TabIndex = 5;
            buttonGreenOff.Text = "Stop Laser";
            buttonGreenOff.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonGreenOff.UseVisualStyleBackColor = true;
            buttonGreenOff.Visible = false;
            buttonGreenOff.Click += new System.EventHandler(buttonGreenOff_Click);
            // 
            // groupWheels
            // 
            groupWheels.AutoSize = true;
            groupWheels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupWheels.CanCollapse = false;
            groupWheels.CanResize = false;
            groupWheels.CollapseWidth = 15;
            groupWheels.Controls.Add(tableLayoutPanel3);
            groupWheels.Dock = System.Windows.Forms.DockStyle.Top;
            groupWheels.Expanded = true;
            groupWheels.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FullGroup;
            groupWheels.FillColor = System.Drawing.Color.White;
            groupWheels.ForeColor = System.Drawing.SystemColors.HotTrack;
            groupWheels.Location = new System.Drawing.Point(9, 254);
            groupWheels.MinimumExpandWidth = 20;
            groupWheels.Name = "groupWheels";
            groupWheels.Size = new System.Drawing.Size(518, 163);
            groupWheels.TabIndex = 1;
            groupWheels.TabStop = false;
            groupWheels.Text = "Filter Wheels";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(groupBox1, 0, 0);
            tableLayoutPanel3.Controls.Add(groupBox2, 0, 1);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.Size = new System.Drawing.Size(512, 144);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.AutoSize = true;
            groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox1.Controls.Add(tableLayoutPanel4);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(506, 66);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Wheel 1";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 8;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel4.Controls.Add(label5, 0, 1);
            tableLayoutPanel4.Controls.Add(tbWheel1NumPos, 1, 0);
            tableLayoutPanel4.Controls.Add(label1, 0, 0);
            tableLayoutPanel4.Controls.Add(label2, 2, 0);
            tableLayoutPanel4.Controls.Add(label3, 4, 0);
            tableLayoutPanel4.Controls.Add(tbWheel1DegPos, 3, 0);
            tableLayoutPanel4.Controls.Add(tbWheel1Offset, 5, 0);
            tableLayoutPanel4.Controls.Add(label4, 6, 0);
            tableLayoutPanel4.Controls.Add(cbWheel1NoFilter, 7, 0);
            tableLayoutPanel4.Controls.Add(panelWheel1Include, 1, 1);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.Size = new System.Drawing.Size(500, 47);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(3, 27);
            label5.Margin = new System.Windows.Forms.Padding(3);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(48, 13);
            label5.TabIndex = 8;
            label5.Text = "Include: ";
            // 
            // tbWheel1NumPos
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 12D;
            dataValue1.RangeMin = 1D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 6D;
            tbWheel1NumPos.DataValue = dataValue1;
            tbWheel1NumPos.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel1NumPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel1NumPos.IncrementMin = 1D;
            tbWheel1NumPos.IncrementPercent = 1D;
            tbWheel1NumPos.Location = new System.Drawing.Point(62, 0);
            tbWheel1NumPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel1NumPos.Name = "tbWheel1NumPos";
            tbWheel1NumPos.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel1NumPos.Size = new System.Drawing.Size(56, 20);
            tbWheel1NumPos.TabIndex = 1;
            tbWheel1NumPos.ValueUpdated += tbWheel1NumPos_ValueUpdated;
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Margin = new System.Windows.Forms.Padding(3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 13);
            label1.TabIndex = 0;
            label1.Text = "Num Pos.";
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(127, 3);
            label2.Margin = new System.Windows.Forms.Padding(3);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(53, 13);
            label2.TabIndex = 2;
            label2.Text = "Deg/Pos.";
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(269, 3);
            label3.Margin = new System.Windows.Forms.Padding(3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(35, 13);
            label3.TabIndex = 4;
            label3.Text = "Offset";
            // 
            // tbWheel1DegPos
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 360D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 60D;
            tbWheel1DegPos.DataValue = dataValue2;
            tbWheel1DegPos.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel1DegPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel1DegPos.IncrementMin = 1D;
            tbWheel1DegPos.IncrementPercent = 1D;
            tbWheel1DegPos.Location = new System.Drawing.Point(186, 0);
            tbWheel1DegPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel1DegPos.Name = "tbWheel1DegPos";
            tbWheel1DegPos.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel1DegPos.Size = new System.Drawing.Size(56, 20);
            tbWheel1DegPos.TabIndex = 3;
            // 
            // tbWheel1Offset
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 0;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Undefined;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            tbWheel1Offset.DataValue = dataValue3;
            tbWheel1Offset.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel1Offset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel1Offset.IncrementMin = 1D;
            tbWheel1Offset.IncrementPercent = 1D;
            tbWheel1Offset.Location = new System.Drawing.Point(310, 0);
            tbWheel1Offset.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel1Offset.Name = "tbWheel1Offset";
            tbWheel1Offset.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel1Offset.Size = new System.Drawing.Size(56, 20);
            tbWheel1Offset.TabIndex = 5;
            // 
            // label4
            // 
            label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(382, 3);
            label4.Margin = new System.Windows.Forms.Padding(3);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(46, 13);
            label4.TabIndex = 6;
            label4.Text = "No Filter";
            // 
            // cbWheel1NoFilter
            // 
            cbWheel1NoFilter.Dock = System.Windows.Forms.DockStyle.Top;
            cbWheel1NoFilter.FormattingEnabled = true;
            cbWheel1NoFilter.Location = new System.Drawing.Point(434, 0);
            cbWheel1NoFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cbWheel1NoFilter.Name = "cbWheel1NoFilter";
            cbWheel1NoFilter.Size = new System.Drawing.Size(63, 21);
            cbWheel1NoFilter.TabIndex = 7;
            // 
            // panelWheel1Include
            // 
            panelWheel1Include.AutoSize = true;
            panelWheel1Include.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.SetColumnSpan(panelWheel1Include, 7);
            panelWheel1Include.Controls.Add(checkBox1);
            panelWheel1Include.Controls.Add(checkBox2);
            panelWheel1Include.Controls.Add(checkBox5);
            panelWheel1Include.Controls.Add(checkBox6);
            panelWheel1Include.Controls.Add(checkBox7);
            panelWheel1Include.Controls.Add(checkBox8);
            panelWheel1Include.Dock = System.Windows.Forms.DockStyle.Top;
            panelWheel1Include.Location = new System.Drawing.Point(59, 24);
            panelWheel1Include.Margin = new System.Windows.Forms.Padding(0);
            panelWheel1Include.Name = "panelWheel1Include";
            panelWheel1Include.Size = new System.Drawing.Size(441, 23);
            panelWheel1Include.TabIndex = 9;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Checked = true;
            checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox1.Location = new System.Drawing.Point(3, 3);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(32, 17);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "1";
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            checkBox2.AutoSize = true;
            checkBox2.Checked = true;
            checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox2.Location = new System.Drawing.Point(41, 3);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(32, 17);
            checkBox2.TabIndex = 1;
            checkBox2.Text = "2";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            checkBox5.AutoSize = true;
            checkBox5.Checked = true;
            checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox5.Location = new System.Drawing.Point(79, 3);
            checkBox5.Name = "checkBox5";
            checkBox5.Size = new System.Drawing.Size(32, 17);
            checkBox5.TabIndex = 2;
            checkBox5.Text = "3";
            checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            checkBox6.AutoSize = true;
            checkBox6.Checked = true;
            checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox6.Location = new System.Drawing.Point(117, 3);
            checkBox6.Name = "checkBox6";
            checkBox6.Size = new System.Drawing.Size(32, 17);
            checkBox6.TabIndex = 3;
            checkBox6.Text = "4";
            checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            checkBox7.AutoSize = true;
            checkBox7.Checked = true;
            checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox7.Location = new System.Drawing.Point(155, 3);
            checkBox7.Name = "checkBox7";
            checkBox7.Size = new System.Drawing.Size(32, 17);
            checkBox7.TabIndex = 4;
            checkBox7.Text = "5";
            checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            checkBox8.AutoSize = true;
            checkBox8.Checked = true;
            checkBox8.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox8.Location = new System.Drawing.Point(193, 3);
            checkBox8.Name = "checkBox8";
            checkBox8.Size = new System.Drawing.Size(32, 17);
            checkBox8.TabIndex = 5;
            checkBox8.Text = "6";
            checkBox8.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.AutoSize = true;
            groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBox2.Controls.Add(tableLayoutPanel5);
            groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox2.Location = new System.Drawing.Point(3, 75);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(506, 66);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Wheel 2";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.ColumnCount = 8;
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            tableLayoutPanel5.Controls.Add(label10, 0, 1);
            tableLayoutPanel5.Controls.Add(tbWheel2NumPos, 1, 0);
            tableLayoutPanel5.Controls.Add(label6, 0, 0);
            tableLayoutPanel5.Controls.Add(label7, 2, 0);
            tableLayoutPanel5.Controls.Add(label8, 4, 0);
            tableLayoutPanel5.Controls.Add(tbWheel2DegPos, 3, 0);
            tableLayoutPanel5.Controls.Add(tbWheel2Offset, 5, 0);
            tableLayoutPanel5.Controls.Add(label9, 6, 0);
            tableLayoutPanel5.Controls.Add(cbWheel2NoFilter, 7, 0);
            tableLayoutPanel5.Controls.Add(panelWheel2Include, 1, 1);
            tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel5.Size = new System.Drawing.Size(500, 47);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(3, 27);
            label10.Margin = new System.Windows.Forms.Padding(3);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(48, 13);
            label10.TabIndex = 8;
            label10.Text = "Include: ";
            // 
            // tbWheel2NumPos
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 12D;
            dataValue4.RangeMin = 1D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 0;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 6D;
            tbWheel2NumPos.DataValue = dataValue4;
            tbWheel2NumPos.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel2NumPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel2NumPos.IncrementMin = 1D;
            tbWheel2NumPos.IncrementPercent = 1D;
            tbWheel2NumPos.Location = new System.Drawing.Point(62, 0);
            tbWheel2NumPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel2NumPos.Name = "tbWheel2NumPos";
            tbWheel2NumPos.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel2NumPos.Size = new System.Drawing.Size(56, 20);
            tbWheel2NumPos.TabIndex = 1;
            tbWheel2NumPos.ValueUpdated += tbWheel2NumPos_ValueUpdated;
            // 
            // label6
            // 
            label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(3, 3);
            label6.Margin = new System.Windows.Forms.Padding(3);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(53, 13);
            label6.TabIndex = 0;
            label6.Text = "Num Pos.";
            // 
            // label7
            // 
            label7.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(127, 3);
            label7.Margin = new System.Windows.Forms.Padding(3);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(53, 13);
            label7.TabIndex = 2;
            label7.Text = "Deg/Pos.";
            // 
            // label8
            // 
            label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(269, 3);
            label8.Margin = new System.Windows.Forms.Padding(3);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(35, 13);
            label8.TabIndex = 4;
            label8.Text = "Offset";
            // 
            // tbWheel2DegPos
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 360D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 0;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 60D;
            tbWheel2DegPos.DataValue = dataValue5;
            tbWheel2DegPos.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel2DegPos.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel2DegPos.IncrementMin = 1D;
            tbWheel2DegPos.IncrementPercent = 1D;
            tbWheel2DegPos.Location = new System.Drawing.Point(186, 0);
            tbWheel2DegPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel2DegPos.Name = "tbWheel2DegPos";
            tbWheel2DegPos.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel2DegPos.Size = new System.Drawing.Size(56, 20);
            tbWheel2DegPos.TabIndex = 3;
            // 
            // tbWheel2Offset
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 1000000D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 0;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Undefined;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            tbWheel2Offset.DataValue = dataValue6;
            tbWheel2Offset.Dock = System.Windows.Forms.DockStyle.Top;
            tbWheel2Offset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWheel2Offset.IncrementMin = 1D;
            tbWheel2Offset.IncrementPercent = 1D;
            tbWheel2Offset.Location = new System.Drawing.Point(310, 0);
            tbWheel2Offset.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWheel2Offset.Name = "tbWheel2Offset";
            tbWheel2Offset.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbWheel2Offset.Size = new System.Drawing.Size(56, 20);
            tbWheel2Offset.TabIndex = 5;
            // 
            // label9
            // 
            label9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(382, 3);
            label9.Margin = new System.Windows.Forms.Padding(3);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(46, 13);
            label9.TabIndex = 6;
            label9.Text = "No Filter";
            // 
            // cbWheel2NoFilter
            // 
            cbWheel2NoFilter.Dock = System.Windows.Forms.DockStyle.Top;
            cbWheel2NoFilter.FormattingEnabled = true;
            cbWheel2NoFilter.Location = new System.Drawing.Point(434, 0);
            cbWheel2NoFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            cbWheel2NoFilter.Name = "cbWheel2NoFilter";
            cbWheel2NoFilter.Size = new System.Drawing.Size(63, 21);
            cbWheel2NoFilter.TabIndex = 7;
            // 
            // panelWheel2Include
            // 
            panelWheel2Include.AutoSize = true;
            panelWheel2Include.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.SetColumnSpan(panelWheel2Include, 7);
            panelWheel2Include.Controls.Add(checkBox3);
            panelWheel2Include.Controls.Add(checkBox4);
            panelWheel2Include.Controls.Add(checkBox12);
            panelWheel2Include.Controls.Add(checkBox11);
            panelWheel2Include.Controls.Add(checkBox10);
            panelWheel2Include.Controls.Add(checkBox9);
            panelWheel2Include.Dock = System.Windows.Forms.DockStyle.Top;
            panelWheel2Include.Location = new System.Drawing.Point(59, 24);
            panelWheel2Include.Margin = new System.Windows.Forms.Padding(0);
            panelWheel2Include.Name = "panelWheel2Include";
            panelWheel2Include.Size = new System.Drawing.Size(441, 23);
            panelWheel2Include.TabIndex = 9;
            // 
            // checkBox3
            // 
            checkBox3.AutoSize = true;
            checkBox3.Checked = true;
            checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox3.Location = new System.Drawing.Point(3, 3);
            checkBox3.Name = "checkBox3";
            checkBox3.Size = new System.Drawing.Size(32, 17);
            checkBox3.TabIndex = 0;
            checkBox3.Text = "1";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            checkBox4.AutoSize = true;
            checkBox4.Checked = true;
            checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox4.Location = new System.Drawing.Point(41, 3);
            checkBox4.Name = "checkBox4";
            checkBox4.Size = new System.Drawing.Size(32, 17);
            checkBox4.TabIndex = 1;
            checkBox4.Text = "2";
            checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            checkBox12.AutoSize = true;
            checkBox12.Checked = true;
            checkBox12.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox12.Location = new System.Drawing.Point(79, 3);
            checkBox12.Name = "checkBox12";
            checkBox12.Size = new System.Drawing.Size(32, 17);
            checkBox12.TabIndex = 2;
            checkBox12.Text = "3";
            checkBox12.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            checkBox11.AutoSize = true;
            checkBox11.Checked = true;
            checkBox11.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox11.Location = new System.Drawing.Point(117, 3);
            checkBox11.Name = "checkBox11";
            checkBox11.Size = new System.Drawing.Size(32, 17);
            checkBox11.TabIndex = 3;
            checkBox11.Text = "4";
            checkBox11.UseVisualStyleBackColor = true;
            // 
            // checkBox10
            // 
            checkBox10.AutoSize = true;
            checkBox10.Checked = true;
            checkBox10.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox10.Location = new System.Drawing.Point(155, 3);
            checkBox10.Name = "checkBox10";
            checkBox10.Size = new System.Drawing.Size(32, 17);
            checkBox10.TabIndex = 4;
            checkBox10.Text = "5";
            checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            checkBox9.AutoSize = true;
            checkBox9.Checked = true;
            checkBox9.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox9.Location = new System.Drawing.Point(193, 3);
            checkBox9.Name = "checkBox9";
            checkBox9.Size = new System.Drawing.Size(32, 17);
            checkBox9.TabIndex = 5;
            checkBox9.Text = "6";
            checkBox9.UseVisualStyleBackColor = true;
            // 
            // groupTable
            // 
            groupTable.CanCollapse = false;
            groupTable.CanResize = false;
            groupTable.CollapseWidth = 15;
            groupTable.Controls.Add(tableLayoutPanel7);
            groupTable.Dock = System.Windows.Forms.DockStyle.Fill;
            groupTable.Expanded = true;
            groupTable.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FullGroup;
            groupTable.FillColor = System.Drawing.Color.White;
            groupTable.ForeColor = System.Drawing.SystemColors.HotTrack;
            groupTable.Location = new System.Drawing.Point(533, 9);
            groupTable.MinimumExpandWidth = 20;
            groupTable.Name = "groupTable";
            tableLayoutPanel1.SetRowSpan(groupTable, 3);
            groupTable.Size = new System.Drawing.Size(309, 459);
            groupTable.TabIndex = 3;
            groupTable.TabStop = false;
            groupTable.Text = "Mesh Positions Table";
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.BackColor = System.Drawing.Color.White;
            tableLayoutPanel7.ColumnCount = 2;
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel7.Controls.Add(lbPositionsTable, 0, 2);
            tableLayoutPanel7.Controls.Add(buttonDeleteSelected, 0, 3);
            tableLayoutPanel7.Controls.Add(buttonMoveToSelected, 1, 3);
            tableLayoutPanel7.Controls.Add(flowLayoutPanel1, 0, 0);
            tableLayoutPanel7.Controls.Add(panelSingleFilters, 0, 1);
            tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel7.ForeColor = System.Drawing.SystemColors.ControlText;
            tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 4;
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel7.Size = new System.Drawing.Size(303, 440);
            tableLayoutPanel7.TabIndex = 0;
            // 
            // lbPositionsTable
            // 
            tableLayoutPanel7.SetColumnSpan(lbPositionsTable, 2);
            lbPositionsTable.DisplayMember = "DisplayText";
            lbPositionsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            lbPositionsTable.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbPositionsTable.FormattingEnabled = true;
            lbPositionsTable.ItemHeight = 15;
            lbPositionsTable.Location = new System.Drawing.Point(3, 172);
            lbPositionsTable.Name = "lbPositionsTable";
            lbPositionsTable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbPositionsTable.Size = new System.Drawing.Size(297, 239);
            lbPositionsTable.TabIndex = 0;
            lbPositionsTable.SelectedValueChanged += lbPositionsTable_SelectedValueChanged;
            // 
            // buttonDeleteSelected
            // 
            buttonDeleteSelected.Dock = System.Windows.Forms.DockStyle.Top;
            buttonDeleteSelected.Enabled = false;
            buttonDeleteSelected.Location = new System.Drawing.Point(3, 417);
            buttonDeleteSelected.Name = "buttonDeleteSelected";
            buttonDeleteSelected.Size = new System.Drawing.Size(145, 20);
            buttonDeleteSelected.TabIndex = 1;
            buttonDeleteSelected.Text = "Delete Selected";
            buttonDeleteSelected.UseVisualStyleBackColor = true;
            buttonDeleteSelected.Click += buttonDeleteSelected_Click;
            // 
            // buttonMoveToSelected
            // 
            buttonMoveToSelected.Dock = System.Windows.Forms.DockStyle.Top;
            buttonMoveToSelected.Enabled = false;
            buttonMoveToSelected.Location = new System.Drawing.Point(154, 417);
            buttonMoveToSelected.Name = "buttonMoveToSelected";
            buttonMoveToSelected.Size = new System.Drawing.Size(146, 20);
            buttonMoveToSelected.TabIndex = 1;
            buttonMoveToSelected.Text = "Move To Selected";
            buttonMoveToSelected.UseVisualStyleBackColor = true;
            buttonMoveToSelected.Click += buttonMoveToSelected_Click;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel7.SetColumnSpan(flowLayoutPanel1, 2);
            flowLayoutPanel1.Controls.Add(rbSingleFilters);
            flowLayoutPanel1.Controls.Add(rbCombinations);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(297, 23);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // rbSingleFilters
            // 
            rbSingleFilters.AutoSize = true;
            rbSingleFilters.Location = new System.Drawing.Point(3, 3);
            rbSingleFilters.Name = "rbSingleFilters";
            rbSingleFilters.Size = new System.Drawing.Size(84, 17);
            rbSingleFilters.TabIndex = 0;
            rbSingleFilters.TabStop = true;
            rbSingleFilters.Text = "Single Filters";
            rbSingleFilters.UseVisualStyleBackColor = true;
            rbSingleFilters.CheckedChanged += rbSingleFilters_CheckedChanged;
            // 
            // rbCombinations
            // 
            rbCombinations.AutoSize = true;
            rbCombinations.Location = new System.Drawing.Point(93, 3);
            rbCombinations.Name = "rbCombinations";
            rbCombinations.Size = new System.Drawing.Size(88, 17);
            rbCombinations.TabIndex = 1;
            rbCombinations.TabStop = true;
            rbCombinations.Text = "Combinations";
            rbCombinations.UseVisualStyleBackColor = true;
            // 
            // panelSingleFilters
            // 
            panelSingleFilters.ColumnCount = 2;
            tableLayoutPanel7.SetColumnSpan(panelSingleFilters, 2);
            panelSingleFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelSingleFilters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            panelSingleFilters.Controls.Add(label14, 0, 1);
            panelSingleFilters.Controls.Add(tbDifferenceThreshold, 1, 1);
            panelSingleFilters.Controls.Add(lbSingleFilters, 0, 0);
            panelSingleFilters.Dock = System.Windows.Forms.DockStyle.Top;
            panelSingleFilters.Location = new System.Drawing.Point(0, 29);
            panelSingleFilters.Margin = new System.Windows.Forms.Padding(0);
            panelSingleFilters.Name = "panelSingleFilters";
            panelSingleFilters.RowCount = 2;
            panelSingleFilters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            panelSingleFilters.RowStyles.Add(new System.Windows.Forms.RowStyle());
            panelSingleFilters.Size = new System.Drawing.Size(303, 140);
            panelSingleFilters.TabIndex = 5;
            panelSingleFilters.Visible = false;
            // 
            // label14
            // 
            label14.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(42, 120);
            label14.Margin = new System.Windows.Forms.Padding(3);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(106, 13);
            label14.TabIndex = 3;
            label14.Text = "Difference Threshold";
            // 
            // tbDifferenceThreshold
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 100D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 1D;
            tbDifferenceThreshold.DataValue = dataValue7;
            tbDifferenceThreshold.Dock = System.Windows.Forms.DockStyle.Top;
            tbDifferenceThreshold.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbDifferenceThreshold.IncrementMin = 1D;
            tbDifferenceThreshold.IncrementPercent = 1D;
            tbDifferenceThreshold.Location = new System.Drawing.Point(154, 117);
            tbDifferenceThreshold.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbDifferenceThreshold.Name = "tbDifferenceThreshold";
            tbDifferenceThreshold.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbDifferenceThreshold.Size = new System.Drawing.Size(146, 20);
            tbDifferenceThreshold.TabIndex = 4;
            tbDifferenceThreshold.ValueUpdated += tbDifferenceThreshold_ValueUpdated;
            // 
            // lbSingleFilters
            // 
            panelSingleFilters.SetColumnSpan(lbSingleFilters, 2);
            lbSingleFilters.DisplayMember = "DisplayText";
            lbSingleFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            lbSingleFilters.Font = new System.Drawing.Font("Courier New", 9F);
            lbSingleFilters.FormattingEnabled = true;
            lbSingleFilters.ItemHeight = 15;
            lbSingleFilters.Location = new System.Drawing.Point(3, 3);
            lbSingleFilters.Name = "lbSingleFilters";
            lbSingleFilters.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbSingleFilters.Size = new System.Drawing.Size(297, 111);
            lbSingleFilters.TabIndex = 5;
            lbSingleFilters.SelectedValueChanged += lbSingleFilters_SelectedValueChanged;
            // 
            // groupAdvanced
            // 
            groupAdvanced.AutoSize = true;
            groupAdvanced.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupAdvanced.CanCollapse = false;
            groupAdvanced.CanResize = false;
            groupAdvanced.CollapseWidth = 15;
            groupAdvanced.Controls.Add(tableLayoutPanel6);
            groupAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            groupAdvanced.Expanded = true;
            groupAdvanced.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.FullGroup;
            groupAdvanced.FillColor = System.Drawing.Color.White;
            groupAdvanced.ForeColor = System.Drawing.SystemColors.HotTrack;
            groupAdvanced.Location = new System.Drawing.Point(9, 423);
            groupAdvanced.MinimumExpandWidth = 20;
            groupAdvanced.Name = "groupAdvanced";
            groupAdvanced.Size = new System.Drawing.Size(518, 45);
            groupAdvanced.TabIndex = 2;
            groupAdvanced.TabStop = false;
            groupAdvanced.Text = "Acquisition";
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.AutoSize = true;
            tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            tableLayoutPanel6.ColumnCount = 6;
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel6.Controls.Add(tbRepetition, 5, 0);
            tableLayoutPanel6.Controls.Add(label11, 4, 0);
            tableLayoutPanel6.Controls.Add(label12, 0, 0);
            tableLayoutPanel6.Controls.Add(cbCoaveragesLog2, 3, 0);
            tableLayoutPanel6.Controls.Add(label13, 2, 0);
            tableLayoutPanel6.Controls.Add(tbWavenumber, 1, 0);
            tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Top;
            tableLayoutPanel6.ForeColor = System.Drawing.SystemColors.ControlText;
            tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tableLayoutPanel6.RowCount = 1;
            tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel6.Size = new System.Drawing.Size(512, 26);
            tableLayoutPanel6.TabIndex = 0;
            // 
            // tbRepetition
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 12D;
            dataValue8.RangeMin = 1D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 0;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 6D;
            tbRepetition.DataValue = dataValue8;
            tbRepetition.Dock = System.Windows.Forms.DockStyle.Top;
            tbRepetition.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbRepetition.IncrementMin = 1D;
            tbRepetition.IncrementPercent = 1D;
            tbRepetition.Location = new System.Drawing.Point(423, 0);
            tbRepetition.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbRepetition.Name = "tbRepetition";
            tbRepetition.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Unit };
            tbRepetition.Size = new System.Drawing.Size(83, 20);
            tbRepetition.TabIndex = 0;
            // 
            // label11
            // 
            label11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(362, 3);
            label11.Margin = new System.Windows.Forms.Padding(3);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(55, 13);
            label11.TabIndex = 3;
            label11.Text = "Repetition";
            // 
            // label12
            // 
            label12.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(6, 3);
            label12.Margin = new System.Windows.Forms.Padding(3);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(71, 13);
            label12.TabIndex = 0;
            label12.Text = "Wavenumber";
            // 
            // cbCoaveragesLog2
            // 
            cbCoaveragesLog2.Dock = System.Windows.Forms.DockStyle.Top;
            cbCoaveragesLog2.FormattingEnabled = true;
            cbCoaveragesLog2.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x", "512x", "1024x", "2048x" });
            cbCoaveragesLog2.Location = new System.Drawing.Point(253, 0);
            cbCoaveragesLog2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            cbCoaveragesLog2.Name = "cbCoaveragesLog2";
            cbCoaveragesLog2.Size = new System.Drawing.Size(79, 21);
            cbCoaveragesLog2.TabIndex = 2;
            // 
            // label13
            // 
            label13.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(180, 3);
            label13.Margin = new System.Windows.Forms.Padding(3);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(67, 13);
            label13.TabIndex = 1;
            label13.Text = "Co-averages";
            // 
            // tbWavenumber
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 40D;
            dataValue9.RangeMin = 9D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 0;
            dataUnit18.Metric = Lorvovia.Metric.Metric.ReciprocalLength;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.Centi;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 9D;
            tbWavenumber.DataValue = dataValue9;
            tbWavenumber.Dock = System.Windows.Forms.DockStyle.Top;
            tbWavenumber.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbWavenumber.IncrementMin = 1D;
            tbWavenumber.IncrementPercent = 1D;
            tbWavenumber.Location = new System.Drawing.Point(83, 0);
            tbWavenumber.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            tbWavenumber.Name = "tbWavenumber";
            tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.Centi };
            tbWavenumber.Size = new System.Drawing.Size(79, 20);
            tbWavenumber.TabIndex = 0;
            // 
            // paramSmoothing
            // 
            paramSmoothing.AutoSize = true;
            paramSmoothing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            paramSmoothing.ColumnCount = 2;
            paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            paramSmoothing.Controls.Add(chkUseSmoothing, 1, 0);
            paramSmoothing.Controls.Add(label15, 0, 0);
            paramSmoothing.Controls.Add(tbSmoothingIntensity, 1, 1);
            paramSmoothing.Controls.Add(labelSmoothingIntensity, 0, 1);
            paramSmoothing.Location = new System.Drawing.Point(3, 177);
            paramSmoothing.Name = "paramSmoothing";
            paramSmoothing.RowCount = 2;
            paramSmoothing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            paramSmoothing.RowStyles.Add(new System.Windows.Forms.RowStyle());
            paramSmoothing.Size = new System.Drawing.Size(139, 40);
            paramSmoothing.TabIndex = 1;
            // 
            // chkUseSmoothing
            // 
            chkUseSmoothing.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            chkUseSmoothing.AutoSize = true;
            chkUseSmoothing.Location = new System.Drawing.Point(124, 3);
            chkUseSmoothing.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            chkUseSmoothing.Name = "chkUseSmoothing";
            chkUseSmoothing.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            chkUseSmoothing.Size = new System.Drawing.Size(15, 14);
            chkUseSmoothing.TabIndex = 1;
            chkUseSmoothing.UseVisualStyleBackColor = true;
            chkUseSmoothing.CheckedChanged += chkUseSmoothing_CheckedChanged;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(0, 3);
            label15.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(79, 13);
            label15.TabIndex = 0;
            label15.Text = "Use Smoothing";
            // 
            // tbSmoothingIntensity
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.Unitless;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 100D;
            dataValue10.RangeMin = 1D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 0;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Undefined;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 7D;
            tbSmoothingIntensity.DataValue = dataValue10;
            tbSmoothingIntensity.Dock = System.Windows.Forms.DockStyle.Top;
            tbSmoothingIntensity.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.ONE;
            tbSmoothingIntensity.IncrementMin = 0D;
            tbSmoothingIntensity.IncrementPercent = 1D;
            tbSmoothingIntensity.Location = new System.Drawing.Point(79, 20);
            tbSmoothingIntensity.Margin = new System.Windows.Forms.Padding(0);
            tbSmoothingIntensity.Name = "tbSmoothingIntensity";
            tbSmoothingIntensity.PrefixRange = null;
            tbSmoothingIntensity.Size = new System.Drawing.Size(60, 20);
            tbSmoothingIntensity.TabIndex = 3;
            tbSmoothingIntensity.Visible = false;
            // 
            // labelSmoothingIntensity
            // 
            labelSmoothingIntensity.AutoSize = true;
            labelSmoothingIntensity.Location = new System.Drawing.Point(0, 23);
            labelSmoothingIntensity.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            labelSmoothingIntensity.Name = "labelSmoothingIntensity";
            labelSmoothingIntensity.Size = new System.Drawing.Size(46, 13);
            labelSmoothingIntensity.TabIndex = 2;
            labelSmoothingIntensity.Text = "Intensity";
            labelSmoothingIntensity.Visible = false;
            // 
            // UtilityCalibrateMeshAttenuator
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(851, 512);
            ControlBox = false;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UtilityCalibrateMeshAttenuator";
            Text = "UtilityCalibrateMeshAttenuator";
            FormClosing += UtilityCalibrateMeshAttenuator_FormClosing;
            Load += UtilityCalibrateMeshAttenuator_Load;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupPlot.ResumeLayout(false);
            groupPlot.PerformLayout();
            tableLayoutPanel12.ResumeLayout(false);
            tableLayoutPanel12.PerformLayout();
            panelPowerInput.ResumeLayout(false);
            panelPowerInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(graphPower)).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            groupWheels.ResumeLayout(false);
            groupWheels.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1NumPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1DegPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel1Offset)).EndInit();
            panelWheel1Include.ResumeLayout(false);
            panelWheel1Include.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2NumPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2DegPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbWheel2Offset)).EndInit();
            panelWheel2Include.ResumeLayout(false);
            panelWheel2Include.PerformLayout();
            groupTable.ResumeLayout(false);
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            panelSingleFilters.ResumeLayout(false);
            panelSingleFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tbDifferenceThreshold)).EndInit();
            groupAdvanced.ResumeLayout(false);
            groupAdvanced.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tbRepetition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbWavenumber)).EndInit();
            paramSmoothing.ResumeLayout(false);
            paramSmoothing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tbSmoothingIntensity)).EndInit();
            ResumeLayout(false);
        }
    }
}
