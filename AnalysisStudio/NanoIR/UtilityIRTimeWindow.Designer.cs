namespace AnalysisStudio.NanoIR
{
	partial class UtilityIRTimeWindow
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityIRTimeWindow));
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
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
			this.waveformGraph1 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
			this.linkLabelExportCWTasCSV = new System.Windows.Forms.LinkLabel();
			this.buttonExportCWTToCSV = new System.Windows.Forms.Button();
			this.intensityGraph1 = new NationalInstruments.UI.WindowsForms.IntensityGraph();
			this.colorScale1 = new NationalInstruments.UI.ColorScale();
			this.intensityPlot1 = new NationalInstruments.UI.IntensityPlot();
			this.intensityXAxis1 = new NationalInstruments.UI.IntensityXAxis();
			this.intensityYAxis1 = new NationalInstruments.UI.IntensityYAxis();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.progressBar = new Lorvovia.Controls.TextProgressBar();
			this.controlTAGroupBox3 = new Lorvovia.Controls.ControlTAGroupBox();
			this.buttonExportDecayToCSV = new System.Windows.Forms.Button();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.tbTimeResolution = new Lorvovia.Metric.DataTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbFreqResolution = new Lorvovia.Metric.DataTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbStartTime = new Lorvovia.Metric.DataTextBox();
			this.tbDecayTime = new Lorvovia.Metric.DataTextBox();
			this.waveformGraph2 = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlotCWTData = new NationalInstruments.UI.WaveformPlot();
			this.xAxis2 = new NationalInstruments.UI.XAxis();
			this.yAxis2 = new NationalInstruments.UI.YAxis();
			this.waveformPlotCWTDecay = new NationalInstruments.UI.WaveformPlot();
			this.linkLabelExportDecayToCSV = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel1.SuspendLayout();
			this.controlTAGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).BeginInit();
			this.controlTAGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.intensityGraph1)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			this.controlTAGroupBox3.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbTimeResolution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFreqResolution)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStartTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDecayTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph2)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox3, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
			this.tableLayoutPanel1.RowCount = 4;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(643, 689);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// controlTAGroupBox1
			// 
			this.controlTAGroupBox1.CanCollapse = true;
			this.controlTAGroupBox1.CanResize = true;
			this.controlTAGroupBox1.CollapseWidth = 15;
			this.controlTAGroupBox1.Controls.Add(this.waveformGraph1);
			this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox1.Expanded = true;
			this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
			this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
			this.controlTAGroupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.controlTAGroupBox1.Location = new System.Drawing.Point(9, 9);
			this.controlTAGroupBox1.MinimumExpandWidth = 20;
			this.controlTAGroupBox1.Name = "controlTAGroupBox1";
			this.controlTAGroupBox1.Size = new System.Drawing.Size(625, 160);
			this.controlTAGroupBox1.TabIndex = 0;
			this.controlTAGroupBox1.TabStop = false;
			this.controlTAGroupBox1.Text = "Deflection";
			// 
			// waveformGraph1
			// 
			this.waveformGraph1.BackColor = System.Drawing.Color.Transparent;
			this.waveformGraph1.Border = NationalInstruments.UI.Border.None;
			this.waveformGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.waveformGraph1.Location = new System.Drawing.Point(3, 16);
			this.waveformGraph1.Name = "waveformGraph1";
			this.waveformGraph1.PlotAreaColor = System.Drawing.Color.White;
			this.waveformGraph1.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
			this.waveformPlot1});
			this.waveformGraph1.Size = new System.Drawing.Size(619, 141);
			this.waveformGraph1.TabIndex = 2;
			this.waveformGraph1.UseColorGenerator = true;
			this.waveformGraph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis1});
			this.waveformGraph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis1});
			// 
			// waveformPlot1
			// 
			this.waveformPlot1.AntiAliased = true;
			this.waveformPlot1.LineColor = System.Drawing.Color.Red;
			this.waveformPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
			this.waveformPlot1.XAxis = this.xAxis1;
			this.waveformPlot1.YAxis = this.yAxis1;
			// 
			// xAxis1
			// 
			this.xAxis1.Caption = "Time (µs)";
			this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
			this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 327.6D);
			// 
			// yAxis1
			// 
			this.yAxis1.Caption = "(V)";
			// 
			// controlTAGroupBox2
			// 
			this.controlTAGroupBox2.CanCollapse = true;
			this.controlTAGroupBox2.CanResize = true;
			this.controlTAGroupBox2.CollapseWidth = 15;
			this.controlTAGroupBox2.Controls.Add(this.linkLabelExportCWTasCSV);
			this.controlTAGroupBox2.Controls.Add(this.buttonExportCWTToCSV);
			this.controlTAGroupBox2.Controls.Add(this.intensityGraph1);
			this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox2.Expanded = true;
			this.controlTAGroupBox2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
			this.controlTAGroupBox2.FillColor = System.Drawing.Color.White;
			this.controlTAGroupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.controlTAGroupBox2.Location = new System.Drawing.Point(9, 175);
			this.controlTAGroupBox2.MinimumExpandWidth = 20;
			this.controlTAGroupBox2.Name = "controlTAGroupBox2";
			this.controlTAGroupBox2.Size = new System.Drawing.Size(625, 201);
			this.controlTAGroupBox2.TabIndex = 1;
			this.controlTAGroupBox2.TabStop = false;
			this.controlTAGroupBox2.Text = "CWT";
			// 
			// linkLabelExportCWTasCSV
			// 
			this.linkLabelExportCWTasCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.linkLabelExportCWTasCSV.AutoSize = true;
			this.linkLabelExportCWTasCSV.Location = new System.Drawing.Point(12, 185);
			this.linkLabelExportCWTasCSV.Name = "linkLabelExportCWTasCSV";
			this.linkLabelExportCWTasCSV.Size = new System.Drawing.Size(46, 13);
			this.linkLabelExportCWTasCSV.TabIndex = 7;
			this.linkLabelExportCWTasCSV.TabStop = true;
			this.linkLabelExportCWTasCSV.Text = "Export...";
			this.linkLabelExportCWTasCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExportCWTasCSV_LinkClicked);
			// 
			// buttonExportCWTToCSV
			// 
			this.buttonExportCWTToCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExportCWTToCSV.BackColor = System.Drawing.Color.Transparent;
			this.buttonExportCWTToCSV.Enabled = false;
			this.buttonExportCWTToCSV.FlatAppearance.BorderSize = 0;
			this.buttonExportCWTToCSV.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.buttonExportCWTToCSV.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.buttonExportCWTToCSV.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportCWTToCSV.Image")));
			this.buttonExportCWTToCSV.Location = new System.Drawing.Point(600, 5);
			this.buttonExportCWTToCSV.Name = "buttonExportCWTToCSV";
			this.buttonExportCWTToCSV.Size = new System.Drawing.Size(17, 17);
			this.buttonExportCWTToCSV.TabIndex = 6;
			this.buttonExportCWTToCSV.Text = "Export To CSV";
			this.buttonExportCWTToCSV.UseVisualStyleBackColor = false;
			this.buttonExportCWTToCSV.Visible = false;
			this.buttonExportCWTToCSV.Click += new System.EventHandler(this.buttonExportCWTToCSV_Click);
			// 
			// intensityGraph1
			// 
			this.intensityGraph1.BackColor = System.Drawing.Color.Transparent;
			this.intensityGraph1.Border = NationalInstruments.UI.Border.None;
			this.intensityGraph1.ColorScales.AddRange(new NationalInstruments.UI.ColorScale[] {
			this.colorScale1});
			this.intensityGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.intensityGraph1.Location = new System.Drawing.Point(3, 16);
			this.intensityGraph1.Name = "intensityGraph1";
			this.intensityGraph1.Plots.AddRange(new NationalInstruments.UI.IntensityPlot[] {
			this.intensityPlot1});
			this.intensityGraph1.Size = new System.Drawing.Size(619, 182);
			this.intensityGraph1.TabIndex = 1;
			this.intensityGraph1.XAxes.AddRange(new NationalInstruments.UI.IntensityXAxis[] {
			this.intensityXAxis1});
			this.intensityGraph1.YAxes.AddRange(new NationalInstruments.UI.IntensityYAxis[] {
			this.intensityYAxis1});
			// 
			// colorScale1
			// 
			this.colorScale1.ColorMap.AddRange(new NationalInstruments.UI.ColorMapEntry[] {
			new NationalInstruments.UI.ColorMapEntry(0.1D, System.Drawing.Color.FromArgb(0, 64, 128))});
			this.colorScale1.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
			this.colorScale1.HighColor = System.Drawing.Color.Black;
			this.colorScale1.LowColor = System.Drawing.Color.White;
			this.colorScale1.Mode = NationalInstruments.UI.ColorScaleMode.Fixed;
			this.colorScale1.Range = new NationalInstruments.UI.Range(0D, 1D);
			// 
			// intensityPlot1
			// 
			this.intensityPlot1.ColorScale = this.colorScale1;
			this.intensityPlot1.XAxis = this.intensityXAxis1;
			this.intensityPlot1.YAxis = this.intensityYAxis1;
			// 
			// intensityXAxis1
			// 
			this.intensityXAxis1.Caption = "Time (us)";
			this.intensityXAxis1.Mode = NationalInstruments.UI.IntensityAxisMode.Fixed;
			this.intensityXAxis1.Range = new NationalInstruments.UI.Range(0D, 327.6D);
			// 
			// intensityYAxis1
			// 
			this.intensityYAxis1.Caption = "Frequency (MHz)";
			this.intensityYAxis1.Mode = NationalInstruments.UI.IntensityAxisMode.Fixed;
			this.intensityYAxis1.Range = new NationalInstruments.UI.Range(0D, 4D);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.buttonCancel, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonAccept, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.progressBar, 0, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 651);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(631, 29);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(553, 3);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAccept
			// 
			this.buttonAccept.Enabled = false;
			this.buttonAccept.Location = new System.Drawing.Point(472, 3);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 23);
			this.buttonAccept.TabIndex = 1;
			this.buttonAccept.Text = "Accept";
			this.buttonAccept.UseVisualStyleBackColor = true;
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// progressBar
			// 
			this.progressBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.progressBar.Location = new System.Drawing.Point(3, 3);
			this.progressBar.Message = "";
			this.progressBar.MessageColor = System.Drawing.SystemColors.ControlText;
			this.progressBar.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.progressBar.Name = "progressBar";
			this.progressBar.ShowPercent = false;
			this.progressBar.Size = new System.Drawing.Size(463, 23);
			this.progressBar.TabIndex = 2;
			// 
			// controlTAGroupBox3
			// 
			this.controlTAGroupBox3.CanCollapse = false;
			this.controlTAGroupBox3.CanResize = false;
			this.controlTAGroupBox3.CollapseWidth = 15;
			this.controlTAGroupBox3.Controls.Add(this.buttonExportDecayToCSV);
			this.controlTAGroupBox3.Controls.Add(this.tableLayoutPanel3);
			this.controlTAGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlTAGroupBox3.Expanded = true;
			this.controlTAGroupBox3.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
			this.controlTAGroupBox3.FillColor = System.Drawing.Color.White;
			this.controlTAGroupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.controlTAGroupBox3.Location = new System.Drawing.Point(9, 382);
			this.controlTAGroupBox3.MinimumExpandWidth = 20;
			this.controlTAGroupBox3.Name = "controlTAGroupBox3";
			this.controlTAGroupBox3.Size = new System.Drawing.Size(625, 263);
			this.controlTAGroupBox3.TabIndex = 3;
			this.controlTAGroupBox3.TabStop = false;
			this.controlTAGroupBox3.Text = "CWT Integral Decay";
			// 
			// buttonExportDecayToCSV
			// 
			this.buttonExportDecayToCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExportDecayToCSV.BackColor = System.Drawing.Color.Transparent;
			this.buttonExportDecayToCSV.FlatAppearance.BorderSize = 0;
			this.buttonExportDecayToCSV.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.buttonExportDecayToCSV.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
			this.buttonExportDecayToCSV.Image = ((System.Drawing.Image)(resources.GetObject("buttonExportDecayToCSV.Image")));
			this.buttonExportDecayToCSV.Location = new System.Drawing.Point(600, 5);
			this.buttonExportDecayToCSV.Name = "buttonExportDecayToCSV";
			this.buttonExportDecayToCSV.Size = new System.Drawing.Size(17, 17);
			this.buttonExportDecayToCSV.TabIndex = 6;
			this.buttonExportDecayToCSV.Text = "Export To CSV";
			this.buttonExportDecayToCSV.UseVisualStyleBackColor = false;
			this.buttonExportDecayToCSV.Visible = false;
			this.buttonExportDecayToCSV.Click += new System.EventHandler(this.buttonExportDecayToCSV_Click);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.BackColor = System.Drawing.SystemColors.Window;
			this.tableLayoutPanel3.ColumnCount = 5;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.09091F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.72727F));
			this.tableLayoutPanel3.Controls.Add(this.label1, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbTimeResolution, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.label2, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.tbFreqResolution, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.label3, 3, 2);
			this.tableLayoutPanel3.Controls.Add(this.label4, 3, 3);
			this.tableLayoutPanel3.Controls.Add(this.tbStartTime, 4, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbDecayTime, 4, 3);
			this.tableLayoutPanel3.Controls.Add(this.waveformGraph2, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.linkLabelExportDecayToCSV, 0, 1);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(6);
			this.tableLayoutPanel3.RowCount = 4;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(619, 244);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 195);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Time Resolution";
			// 
			// tbTimeResolution
			// 
			dataUnit1.Metric = Lorvovia.Metric.Metric.None;
			dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue1.DenomUnits = dataUnit1;
			dataValue1.RangeMax = 10000D;
			dataValue1.RangeMin = 2D;
			dataValue1.ShowAllSigDigits = false;
			dataValue1.SignificantDigits = 0;
			dataUnit2.Metric = Lorvovia.Metric.Metric.Points;
			dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue1.Units = dataUnit2;
			dataValue1.Value = 100D;
			this.tbTimeResolution.DataValue = dataValue1;
			this.tbTimeResolution.IncrementPercent = 1D;
			this.tbTimeResolution.Location = new System.Drawing.Point(143, 192);
			this.tbTimeResolution.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.tbTimeResolution.Name = "tbTimeResolution";
			this.tbTimeResolution.PrefixRange = new Lorvovia.Metric.Prefix[] {
			Lorvovia.Metric.Prefix.None};
			this.tbTimeResolution.Size = new System.Drawing.Size(100, 20);
			this.tbTimeResolution.TabIndex = 1;
			this.tbTimeResolution.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTimeResolution_ValueUpdated);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 218);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Frequency Resolution";
			// 
			// tbFreqResolution
			// 
			dataUnit3.Metric = Lorvovia.Metric.Metric.None;
			dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue2.DenomUnits = dataUnit3;
			dataValue2.RangeMax = 10000D;
			dataValue2.RangeMin = 2D;
			dataValue2.ShowAllSigDigits = false;
			dataValue2.SignificantDigits = 0;
			dataUnit4.Metric = Lorvovia.Metric.Metric.Points;
			dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue2.Units = dataUnit4;
			dataValue2.Value = 100D;
			this.tbFreqResolution.DataValue = dataValue2;
			this.tbFreqResolution.IncrementPercent = 1D;
			this.tbFreqResolution.Location = new System.Drawing.Point(143, 215);
			this.tbFreqResolution.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.tbFreqResolution.Name = "tbFreqResolution";
			this.tbFreqResolution.PrefixRange = new Lorvovia.Metric.Prefix[] {
			Lorvovia.Metric.Prefix.None};
			this.tbFreqResolution.Size = new System.Drawing.Size(100, 20);
			this.tbFreqResolution.TabIndex = 3;
			this.tbFreqResolution.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFreqResolution_ValueUpdated);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(338, 195);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Start Time";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(338, 218);
			this.label4.Margin = new System.Windows.Forms.Padding(3);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Decay Time";
			// 
			// tbStartTime
			// 
			dataUnit5.Metric = Lorvovia.Metric.Metric.None;
			dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue3.DenomUnits = dataUnit5;
			dataValue3.RangeMax = 1000D;
			dataValue3.RangeMin = 1E-07D;
			dataValue3.ShowAllSigDigits = false;
			dataValue3.SignificantDigits = 2;
			dataUnit6.Metric = Lorvovia.Metric.Metric.Second;
			dataUnit6.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue3.Units = dataUnit6;
			dataValue3.Value = 9.999999999999999E-06D;
			this.tbStartTime.DataValue = dataValue3;
			this.tbStartTime.IncrementPercent = 1D;
			this.tbStartTime.Location = new System.Drawing.Point(472, 192);
			this.tbStartTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.tbStartTime.Name = "tbStartTime";
			this.tbStartTime.PrefixRange = new Lorvovia.Metric.Prefix[] {
			Lorvovia.Metric.Prefix.Micro};
			this.tbStartTime.ReadOnly = true;
			this.tbStartTime.Size = new System.Drawing.Size(100, 20);
			this.tbStartTime.TabIndex = 1;
			// 
			// tbDecayTime
			// 
			dataUnit7.Metric = Lorvovia.Metric.Metric.None;
			dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue4.DenomUnits = dataUnit7;
			dataValue4.RangeMax = 10000D;
			dataValue4.RangeMin = 1E-06D;
			dataValue4.ShowAllSigDigits = false;
			dataValue4.SignificantDigits = 2;
			dataUnit8.Metric = Lorvovia.Metric.Metric.Second;
			dataUnit8.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue4.Units = dataUnit8;
			dataValue4.Value = 9.999999999999999E-06D;
			this.tbDecayTime.DataValue = dataValue4;
			this.tbDecayTime.IncrementPercent = 1D;
			this.tbDecayTime.Location = new System.Drawing.Point(472, 215);
			this.tbDecayTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.tbDecayTime.Name = "tbDecayTime";
			this.tbDecayTime.PrefixRange = new Lorvovia.Metric.Prefix[] {
			Lorvovia.Metric.Prefix.Micro};
			this.tbDecayTime.ReadOnly = true;
			this.tbDecayTime.Size = new System.Drawing.Size(100, 20);
			this.tbDecayTime.TabIndex = 3;
			// 
			// waveformGraph2
			// 
			this.waveformGraph2.Border = NationalInstruments.UI.Border.None;
			this.tableLayoutPanel3.SetColumnSpan(this.waveformGraph2, 5);
			this.waveformGraph2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.waveformGraph2.Location = new System.Drawing.Point(9, 9);
			this.waveformGraph2.Name = "waveformGraph2";
			this.waveformGraph2.PlotAreaColor = System.Drawing.Color.White;
			this.waveformGraph2.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
			this.waveformPlotCWTData,
			this.waveformPlotCWTDecay});
			this.waveformGraph2.Size = new System.Drawing.Size(601, 161);
			this.waveformGraph2.TabIndex = 4;
			this.waveformGraph2.UseColorGenerator = true;
			this.waveformGraph2.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis2});
			this.waveformGraph2.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis2});
			// 
			// waveformPlotCWTData
			// 
			this.waveformPlotCWTData.AntiAliased = true;
			this.waveformPlotCWTData.LineColor = System.Drawing.Color.RoyalBlue;
			this.waveformPlotCWTData.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
			this.waveformPlotCWTData.XAxis = this.xAxis2;
			this.waveformPlotCWTData.YAxis = this.yAxis2;
			// 
			// xAxis2
			// 
			this.xAxis2.Caption = "Time (µs)";
			this.xAxis2.Mode = NationalInstruments.UI.AxisMode.Fixed;
			this.xAxis2.Range = new NationalInstruments.UI.Range(0D, 327.6D);
			// 
			// yAxis2
			// 
			this.yAxis2.Caption = "(V)";
			// 
			// waveformPlotCWTDecay
			// 
			this.waveformPlotCWTDecay.XAxis = this.xAxis2;
			this.waveformPlotCWTDecay.YAxis = this.yAxis2;
			// 
			// linkLabelExportDecayToCSV
			// 
			this.linkLabelExportDecayToCSV.AutoSize = true;
			this.linkLabelExportDecayToCSV.Location = new System.Drawing.Point(9, 173);
			this.linkLabelExportDecayToCSV.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
			this.linkLabelExportDecayToCSV.Name = "linkLabelExportDecayToCSV";
			this.linkLabelExportDecayToCSV.Size = new System.Drawing.Size(46, 13);
			this.linkLabelExportDecayToCSV.TabIndex = 8;
			this.linkLabelExportDecayToCSV.TabStop = true;
			this.linkLabelExportDecayToCSV.Text = "Export...";
			this.linkLabelExportDecayToCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExportDecayToCSV_LinkClicked);
			// 
			// UtilityIRTimeWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(643, 689);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UtilityIRTimeWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Optimize Time-Window";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityIRTimeWindow_FormClosing);
			this.Load += new System.EventHandler(this.UtilityIRTimeWindow_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.controlTAGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph1)).EndInit();
			this.controlTAGroupBox2.ResumeLayout(false);
			this.controlTAGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.intensityGraph1)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.controlTAGroupBox3.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbTimeResolution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFreqResolution)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStartTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbDecayTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.waveformGraph2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
		private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph1;
		private NationalInstruments.UI.WaveformPlot waveformPlot1;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;
		private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox2;
		private NationalInstruments.UI.WindowsForms.IntensityGraph intensityGraph1;
		private NationalInstruments.UI.ColorScale colorScale1;
		private NationalInstruments.UI.IntensityPlot intensityPlot1;
		private NationalInstruments.UI.IntensityXAxis intensityXAxis1;
		private NationalInstruments.UI.IntensityYAxis intensityYAxis1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAccept;
		private Lorvovia.Controls.TextProgressBar progressBar;
		private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label label1;
		private Lorvovia.Metric.DataTextBox tbTimeResolution;
		private System.Windows.Forms.Label label2;
		private Lorvovia.Metric.DataTextBox tbFreqResolution;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Lorvovia.Metric.DataTextBox tbStartTime;
		private Lorvovia.Metric.DataTextBox tbDecayTime;
		private NationalInstruments.UI.WindowsForms.WaveformGraph waveformGraph2;
		private NationalInstruments.UI.WaveformPlot waveformPlotCWTData;
		private NationalInstruments.UI.XAxis xAxis2;
		private NationalInstruments.UI.YAxis yAxis2;
		private NationalInstruments.UI.WaveformPlot waveformPlotCWTDecay;
		private System.Windows.Forms.Button buttonExportCWTToCSV;
		private System.Windows.Forms.Button buttonExportDecayToCSV;
		private System.Windows.Forms.LinkLabel linkLabelExportCWTasCSV;
		private System.Windows.Forms.LinkLabel linkLabelExportDecayToCSV;
	}
}
