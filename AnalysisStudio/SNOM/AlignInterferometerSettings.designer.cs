using Lorvovia.Metric;

namespace AnalysisStudio.SNOM
{
	partial class AlignInterferometerSettings
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelWindowControls;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonAbort;

		private System.Windows.Forms.GroupBox gbMeterSignal;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMeter;
					private System.Windows.Forms.Label labelMeterChannel1;
					private System.Windows.Forms.ComboBox cbMeterChannel1;
					private System.Windows.Forms.Label labelSignalMeterRange;
					private DataTextBox tbSignalMeterRange;
		private System.Windows.Forms.GroupBox gbInterferogram;
		private System.Windows.Forms.GroupBox gbSignal;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanelInterferograms;
					private System.Windows.Forms.Label labelInterferogramChannel1;
					private System.Windows.Forms.ComboBox cbInterferogramChannel1;
					private System.Windows.Forms.Label labelInterferogramChannel2;
					private System.Windows.Forms.Label labelInterferogramChannel3;
					private System.Windows.Forms.Label labelInterferogramChannel4;
					private System.Windows.Forms.ComboBox cbInterferogramChannel2;
					private System.Windows.Forms.ComboBox cbInterferogramChannel3;
					private System.Windows.Forms.ComboBox cbInterferogramChannel4;
		private System.Windows.Forms.GroupBox gbStripChart;
			private System.Windows.Forms.TableLayoutPanel tableLayoutPanelStrip;
					private System.Windows.Forms.Label labelStripChartChannel1;
					private System.Windows.Forms.ComboBox cbStripChartChannel1;
					private System.Windows.Forms.Label labelStripChartChannel2;
					private System.Windows.Forms.Label labelStripChartChannel3;
					private System.Windows.Forms.Label labelStripChartChannel4;
					private System.Windows.Forms.ComboBox cbStripChartChannel2;
					private System.Windows.Forms.ComboBox cbStripChartChannel3;
					private System.Windows.Forms.ComboBox cbStripChartChannel4;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.gbSignal = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelInterferograms = new System.Windows.Forms.TableLayoutPanel();
			this.labelInterferogramChannel1 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel1 = new System.Windows.Forms.ComboBox();
			this.labelInterferogramChannel2 = new System.Windows.Forms.Label();
			this.labelInterferogramChannel3 = new System.Windows.Forms.Label();
			this.labelInterferogramChannel4 = new System.Windows.Forms.Label();
			this.cbInterferogramChannel2 = new System.Windows.Forms.ComboBox();
			this.cbInterferogramChannel3 = new System.Windows.Forms.ComboBox();
			this.cbInterferogramChannel4 = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanelWindowControls = new System.Windows.Forms.TableLayoutPanel();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonAbort = new System.Windows.Forms.Button();
			this.gbMeterSignal = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelMeter = new System.Windows.Forms.TableLayoutPanel();
			this.labelMeterChannel1 = new System.Windows.Forms.Label();
			this.cbMeterChannel1 = new System.Windows.Forms.ComboBox();
			this.labelSignalMeterRange = new System.Windows.Forms.Label();
			this.tbSignalMeterRange = new Lorvovia.Metric.DataTextBox();
			this.gbInterferogram = new System.Windows.Forms.GroupBox();
			this.gbStripChart = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanelStrip = new System.Windows.Forms.TableLayoutPanel();
			this.labelStripChartChannel1 = new System.Windows.Forms.Label();
			this.cbStripChartChannel1 = new System.Windows.Forms.ComboBox();
			this.labelStripChartChannel2 = new System.Windows.Forms.Label();
			this.labelStripChartChannel3 = new System.Windows.Forms.Label();
			this.labelStripChartChannel4 = new System.Windows.Forms.Label();
			this.cbStripChartChannel2 = new System.Windows.Forms.ComboBox();
			this.cbStripChartChannel3 = new System.Windows.Forms.ComboBox();
			this.cbStripChartChannel4 = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanelMain.SuspendLayout();
			this.gbSignal.SuspendLayout();
			this.tableLayoutPanelInterferograms.SuspendLayout();
			this.tableLayoutPanelWindowControls.SuspendLayout();
			this.gbMeterSignal.SuspendLayout();
			this.tableLayoutPanelMeter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbSignalMeterRange)).BeginInit();
			this.gbStripChart.SuspendLayout();
			this.tableLayoutPanelStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			this.tableLayoutPanelMain.AutoSize = true;
			this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMain.ColumnCount = 1;
			this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMain.Controls.Add(this.gbSignal, 0, 0);
			this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelWindowControls, 0, 4);
			this.tableLayoutPanelMain.Controls.Add(this.gbMeterSignal, 0, 3);
			this.tableLayoutPanelMain.Controls.Add(this.gbInterferogram, 0, 1);
			this.tableLayoutPanelMain.Controls.Add(this.gbStripChart, 0, 2);
			this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			this.tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.tableLayoutPanelMain.RowCount = 5;
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMain.Size = new System.Drawing.Size(284, 614);
			this.tableLayoutPanelMain.TabIndex = 0;
			// 
			// gbSignal
			// 
			this.gbSignal.AutoSize = true;
			this.gbSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbSignal.Controls.Add(this.tableLayoutPanelInterferograms);
			this.gbSignal.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbSignal.Location = new System.Drawing.Point(9, 6);
			this.gbSignal.Name = "gbSignal";
			this.gbSignal.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.gbSignal.Size = new System.Drawing.Size(266, 125);
			this.gbSignal.TabIndex = 1;
			this.gbSignal.TabStop = false;
			this.gbSignal.Text = "Interferogram Channels";
			// 
			// tableLayoutPanelInterferograms
			// 
			this.tableLayoutPanelInterferograms.AutoSize = true;
			this.tableLayoutPanelInterferograms.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelInterferograms.ColumnCount = 2;
			this.tableLayoutPanelInterferograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelInterferograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanelInterferograms.Controls.Add(this.labelInterferogramChannel1, 0, 0);
			this.tableLayoutPanelInterferograms.Controls.Add(this.cbInterferogramChannel1, 1, 0);
			this.tableLayoutPanelInterferograms.Controls.Add(this.labelInterferogramChannel2, 0, 1);
			this.tableLayoutPanelInterferograms.Controls.Add(this.labelInterferogramChannel3, 0, 2);
			this.tableLayoutPanelInterferograms.Controls.Add(this.labelInterferogramChannel4, 0, 3);
			this.tableLayoutPanelInterferograms.Controls.Add(this.cbInterferogramChannel2, 1, 1);
			this.tableLayoutPanelInterferograms.Controls.Add(this.cbInterferogramChannel3, 1, 2);
			this.tableLayoutPanelInterferograms.Controls.Add(this.cbInterferogramChannel4, 1, 3);
			this.tableLayoutPanelInterferograms.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelInterferograms.Location = new System.Drawing.Point(6, 13);
			this.tableLayoutPanelInterferograms.Name = "tableLayoutPanelInterferograms";
			this.tableLayoutPanelInterferograms.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.tableLayoutPanelInterferograms.RowCount = 4;
			this.tableLayoutPanelInterferograms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelInterferograms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelInterferograms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelInterferograms.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelInterferograms.Size = new System.Drawing.Size(254, 106);
			this.tableLayoutPanelInterferograms.TabIndex = 0;
			// 
			// labelInterferogramChannel1
			// 
			this.labelInterferogramChannel1.AutoSize = true;
			this.labelInterferogramChannel1.BackColor = System.Drawing.Color.Transparent;
			this.labelInterferogramChannel1.Location = new System.Drawing.Point(9, 6);
			this.labelInterferogramChannel1.Margin = new System.Windows.Forms.Padding(3);
			this.labelInterferogramChannel1.Name = "labelInterferogramChannel1";
			this.labelInterferogramChannel1.Size = new System.Drawing.Size(55, 13);
			this.labelInterferogramChannel1.TabIndex = 0;
			this.labelInterferogramChannel1.Text = "Channel 1";
			// 
			// cbInterferogramChannel1
			// 
			this.cbInterferogramChannel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbInterferogramChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel1.FormattingEnabled = true;
			this.cbInterferogramChannel1.Items.AddRange(new object[] {
            "Disabled"});
			this.cbInterferogramChannel1.Location = new System.Drawing.Point(108, 3);
			this.cbInterferogramChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbInterferogramChannel1.Name = "cbInterferogramChannel1";
			this.cbInterferogramChannel1.Size = new System.Drawing.Size(140, 21);
			this.cbInterferogramChannel1.TabIndex = 1;
			this.cbInterferogramChannel1.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// labelInterferogramChannel2
			// 
			this.labelInterferogramChannel2.AutoSize = true;
			this.labelInterferogramChannel2.BackColor = System.Drawing.Color.Transparent;
			this.labelInterferogramChannel2.Location = new System.Drawing.Point(9, 31);
			this.labelInterferogramChannel2.Margin = new System.Windows.Forms.Padding(3);
			this.labelInterferogramChannel2.Name = "labelInterferogramChannel2";
			this.labelInterferogramChannel2.Size = new System.Drawing.Size(55, 13);
			this.labelInterferogramChannel2.TabIndex = 2;
			this.labelInterferogramChannel2.Text = "Channel 2";
			// 
			// labelInterferogramChannel3
			// 
			this.labelInterferogramChannel3.AutoSize = true;
			this.labelInterferogramChannel3.BackColor = System.Drawing.Color.Transparent;
			this.labelInterferogramChannel3.Location = new System.Drawing.Point(9, 56);
			this.labelInterferogramChannel3.Margin = new System.Windows.Forms.Padding(3);
			this.labelInterferogramChannel3.Name = "labelInterferogramChannel3";
			this.labelInterferogramChannel3.Size = new System.Drawing.Size(55, 13);
			this.labelInterferogramChannel3.TabIndex = 4;
			this.labelInterferogramChannel3.Text = "Channel 3";
			// 
			// labelInterferogramChannel4
			// 
			this.labelInterferogramChannel4.AutoSize = true;
			this.labelInterferogramChannel4.BackColor = System.Drawing.Color.Transparent;
			this.labelInterferogramChannel4.Location = new System.Drawing.Point(9, 81);
			this.labelInterferogramChannel4.Margin = new System.Windows.Forms.Padding(3);
			this.labelInterferogramChannel4.Name = "labelInterferogramChannel4";
			this.labelInterferogramChannel4.Size = new System.Drawing.Size(55, 13);
			this.labelInterferogramChannel4.TabIndex = 6;
			this.labelInterferogramChannel4.Text = "Channel 4";
			// 
			// cbInterferogramChannel2
			// 
			this.cbInterferogramChannel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbInterferogramChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel2.FormattingEnabled = true;
			this.cbInterferogramChannel2.Items.AddRange(new object[] {
            "Disabled"});
			this.cbInterferogramChannel2.Location = new System.Drawing.Point(108, 28);
			this.cbInterferogramChannel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbInterferogramChannel2.Name = "cbInterferogramChannel2";
			this.cbInterferogramChannel2.Size = new System.Drawing.Size(140, 21);
			this.cbInterferogramChannel2.TabIndex = 3;
			this.cbInterferogramChannel2.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// cbInterferogramChannel3
			// 
			this.cbInterferogramChannel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbInterferogramChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel3.FormattingEnabled = true;
			this.cbInterferogramChannel3.Items.AddRange(new object[] {
            "Disabled"});
			this.cbInterferogramChannel3.Location = new System.Drawing.Point(108, 53);
			this.cbInterferogramChannel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbInterferogramChannel3.Name = "cbInterferogramChannel3";
			this.cbInterferogramChannel3.Size = new System.Drawing.Size(140, 21);
			this.cbInterferogramChannel3.TabIndex = 5;
			this.cbInterferogramChannel3.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// cbInterferogramChannel4
			// 
			this.cbInterferogramChannel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbInterferogramChannel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbInterferogramChannel4.FormattingEnabled = true;
			this.cbInterferogramChannel4.Items.AddRange(new object[] {
            "Disabled"});
			this.cbInterferogramChannel4.Location = new System.Drawing.Point(108, 78);
			this.cbInterferogramChannel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbInterferogramChannel4.Name = "cbInterferogramChannel4";
			this.cbInterferogramChannel4.Size = new System.Drawing.Size(140, 21);
			this.cbInterferogramChannel4.TabIndex = 7;
			this.cbInterferogramChannel4.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// tableLayoutPanelWindowControls
			// 
			this.tableLayoutPanelWindowControls.AutoSize = true;
			this.tableLayoutPanelWindowControls.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelWindowControls.ColumnCount = 2;
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelWindowControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonClose, 0, 0);
			this.tableLayoutPanelWindowControls.Controls.Add(this.buttonAbort, 2, 0);
			this.tableLayoutPanelWindowControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanelWindowControls.Location = new System.Drawing.Point(6, 582);
			this.tableLayoutPanelWindowControls.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelWindowControls.Name = "tableLayoutPanelWindowControls";
			this.tableLayoutPanelWindowControls.RowCount = 1;
			this.tableLayoutPanelWindowControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelWindowControls.Size = new System.Drawing.Size(272, 29);
			this.tableLayoutPanelWindowControls.TabIndex = 6;
			// 
			// buttonClose
			// 
			System.Drawing.Bitmap bitmap1 = new System.Drawing.Bitmap(AnalysisStudio.Properties.Resources.Exit, 15, 15);
			this.buttonClose.Image = bitmap1;
			this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonClose.Location = new System.Drawing.Point(3, 3);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonAbort
			// 
			this.buttonAbort.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonAbort.Enabled = false;
			System.Drawing.Bitmap bitmap2 = new System.Drawing.Bitmap(AnalysisStudio.Properties.Resources.Cancel, 15, 15);
			this.buttonAbort.Image = bitmap2;
			this.buttonAbort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAbort.Location = new System.Drawing.Point(194, 3);
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Size = new System.Drawing.Size(75, 23);
			this.buttonAbort.TabIndex = 0;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.UseVisualStyleBackColor = true;
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// gbMeterSignal
			// 
			this.gbMeterSignal.AutoSize = true;
			this.gbMeterSignal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbMeterSignal.Controls.Add(this.tableLayoutPanelMeter);
			this.gbMeterSignal.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbMeterSignal.Location = new System.Drawing.Point(9, 279);
			this.gbMeterSignal.Name = "gbMeterSignal";
			this.gbMeterSignal.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.gbMeterSignal.Size = new System.Drawing.Size(266, 73);
			this.gbMeterSignal.TabIndex = 4;
			this.gbMeterSignal.TabStop = false;
			this.gbMeterSignal.Text = "Meter";
			// 
			// tableLayoutPanelMeter
			// 
			this.tableLayoutPanelMeter.AutoSize = true;
			this.tableLayoutPanelMeter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelMeter.ColumnCount = 2;
			this.tableLayoutPanelMeter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelMeter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanelMeter.Controls.Add(this.labelMeterChannel1, 0, 0);
			this.tableLayoutPanelMeter.Controls.Add(this.cbMeterChannel1, 1, 0);
			this.tableLayoutPanelMeter.Controls.Add(this.labelSignalMeterRange, 0, 1);
			this.tableLayoutPanelMeter.Controls.Add(this.tbSignalMeterRange, 1, 1);
			this.tableLayoutPanelMeter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelMeter.Location = new System.Drawing.Point(6, 13);
			this.tableLayoutPanelMeter.Name = "tableLayoutPanelMeter";
			this.tableLayoutPanelMeter.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.tableLayoutPanelMeter.RowCount = 2;
			this.tableLayoutPanelMeter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMeter.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelMeter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanelMeter.Size = new System.Drawing.Size(254, 54);
			this.tableLayoutPanelMeter.TabIndex = 0;
			// 
			// labelMeterChannel1
			// 
			this.labelMeterChannel1.AutoSize = true;
			this.labelMeterChannel1.BackColor = System.Drawing.Color.Transparent;
			this.labelMeterChannel1.Location = new System.Drawing.Point(9, 6);
			this.labelMeterChannel1.Margin = new System.Windows.Forms.Padding(3);
			this.labelMeterChannel1.Name = "labelMeterChannel1";
			this.labelMeterChannel1.Size = new System.Drawing.Size(46, 13);
			this.labelMeterChannel1.TabIndex = 0;
			this.labelMeterChannel1.Text = "Channel";
			// 
			// cbMeterChannel1
			// 
			this.cbMeterChannel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbMeterChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMeterChannel1.FormattingEnabled = true;
			this.cbMeterChannel1.Items.AddRange(new object[] {
            "Disabled"});
			this.cbMeterChannel1.Location = new System.Drawing.Point(108, 3);
			this.cbMeterChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbMeterChannel1.Name = "cbMeterChannel1";
			this.cbMeterChannel1.Size = new System.Drawing.Size(140, 21);
			this.cbMeterChannel1.TabIndex = 1;
			this.cbMeterChannel1.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// labelSignalMeterRange
			// 
			this.labelSignalMeterRange.AutoSize = true;
			this.labelSignalMeterRange.BackColor = System.Drawing.Color.Transparent;
			this.labelSignalMeterRange.Location = new System.Drawing.Point(9, 31);
			this.labelSignalMeterRange.Margin = new System.Windows.Forms.Padding(3);
			this.labelSignalMeterRange.Name = "labelSignalMeterRange";
			this.labelSignalMeterRange.Size = new System.Drawing.Size(69, 13);
			this.labelSignalMeterRange.TabIndex = 2;
			this.labelSignalMeterRange.Text = "Meter Range";
			// 
			// tbSignalMeterRange
			// 
			this.tbSignalMeterRange.ConstIncrementValue = 100D;
			DataValue dataValue1 = new DataValue();
			DataUnit dataUnit1 = new DataUnit();
			DataUnit dataUnit2 = new DataUnit();
			dataUnit1.Metric = Metric.M;
			dataUnit1.Prefix = Prefix.Unity;
			dataValue1.DenomUnits = dataUnit1;
			dataValue1.RangeMax = 100D;
			dataValue1.RangeMin = 0D;
			dataValue1.ShowAllSigDigits = false;
			dataValue1.SignificantDigits = 3;
			dataUnit2.Metric = Metric.Nm;
			dataUnit2.Prefix = Prefix.Unity;
			dataValue1.Units = dataUnit2;
			dataValue1.Value = 10D;
			this.tbSignalMeterRange.DataValue = dataValue1;
			this.tbSignalMeterRange.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbSignalMeterRange.IncrementBehavior = DataTextBox.IncrementType.Constant;
			this.tbSignalMeterRange.IncrementMax = 1.7976931348623157E+308D;
			this.tbSignalMeterRange.IncrementMin = 0D;
			this.tbSignalMeterRange.IncrementPercent = 1D;
			this.tbSignalMeterRange.Location = new System.Drawing.Point(108, 28);
			this.tbSignalMeterRange.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.tbSignalMeterRange.Name = "tbSignalMeterRange";
			this.tbSignalMeterRange.PrefixRange = null;
			this.tbSignalMeterRange.Size = new System.Drawing.Size(140, 20);
			this.tbSignalMeterRange.TabIndex = 3;
			// 
			// gbInterferogram
			// 
			this.gbInterferogram.AutoSize = true;
			this.gbInterferogram.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbInterferogram.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbInterferogram.Location = new System.Drawing.Point(9, 137);
			this.gbInterferogram.Name = "gbInterferogram";
			this.gbInterferogram.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.gbInterferogram.Size = new System.Drawing.Size(266, 5);
			this.gbInterferogram.TabIndex = 2;
			this.gbInterferogram.TabStop = false;
			this.gbInterferogram.Text = "Interferogram Sweep";
			// 
			// gbStripChart
			// 
			this.gbStripChart.AutoSize = true;
			this.gbStripChart.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gbStripChart.Controls.Add(this.tableLayoutPanelStrip);
			this.gbStripChart.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbStripChart.Location = new System.Drawing.Point(9, 148);
			this.gbStripChart.Name = "gbStripChart";
			this.gbStripChart.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.gbStripChart.Size = new System.Drawing.Size(266, 125);
			this.gbStripChart.TabIndex = 3;
			this.gbStripChart.TabStop = false;
			this.gbStripChart.Text = "History / Strip Chart";
			// 
			// tableLayoutPanelStrip
			// 
			this.tableLayoutPanelStrip.AutoSize = true;
			this.tableLayoutPanelStrip.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanelStrip.ColumnCount = 2;
			this.tableLayoutPanelStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelStrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanelStrip.Controls.Add(this.labelStripChartChannel1, 0, 0);
			this.tableLayoutPanelStrip.Controls.Add(this.cbStripChartChannel1, 1, 0);
			this.tableLayoutPanelStrip.Controls.Add(this.labelStripChartChannel2, 0, 1);
			this.tableLayoutPanelStrip.Controls.Add(this.labelStripChartChannel3, 0, 2);
			this.tableLayoutPanelStrip.Controls.Add(this.labelStripChartChannel4, 0, 3);
			this.tableLayoutPanelStrip.Controls.Add(this.cbStripChartChannel2, 1, 1);
			this.tableLayoutPanelStrip.Controls.Add(this.cbStripChartChannel3, 1, 2);
			this.tableLayoutPanelStrip.Controls.Add(this.cbStripChartChannel4, 1, 3);
			this.tableLayoutPanelStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelStrip.Location = new System.Drawing.Point(6, 13);
			this.tableLayoutPanelStrip.Name = "tableLayoutPanelStrip";
			this.tableLayoutPanelStrip.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
			this.tableLayoutPanelStrip.RowCount = 4;
			this.tableLayoutPanelStrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelStrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelStrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelStrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanelStrip.Size = new System.Drawing.Size(254, 106);
			this.tableLayoutPanelStrip.TabIndex = 0;
			// 
			// labelStripChartChannel1
			// 
			this.labelStripChartChannel1.AutoSize = true;
			this.labelStripChartChannel1.BackColor = System.Drawing.Color.Transparent;
			this.labelStripChartChannel1.Location = new System.Drawing.Point(9, 6);
			this.labelStripChartChannel1.Margin = new System.Windows.Forms.Padding(3);
			this.labelStripChartChannel1.Name = "labelStripChartChannel1";
			this.labelStripChartChannel1.Size = new System.Drawing.Size(55, 13);
			this.labelStripChartChannel1.TabIndex = 0;
			this.labelStripChartChannel1.Text = "Channel 1";
			// 
			// cbStripChartChannel1
			// 
			this.cbStripChartChannel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbStripChartChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStripChartChannel1.FormattingEnabled = true;
			this.cbStripChartChannel1.Items.AddRange(new object[] {
            "Disabled"});
			this.cbStripChartChannel1.Location = new System.Drawing.Point(108, 3);
			this.cbStripChartChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbStripChartChannel1.Name = "cbStripChartChannel1";
			this.cbStripChartChannel1.Size = new System.Drawing.Size(140, 21);
			this.cbStripChartChannel1.TabIndex = 1;
			this.cbStripChartChannel1.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// labelStripChartChannel2
			// 
			this.labelStripChartChannel2.AutoSize = true;
			this.labelStripChartChannel2.BackColor = System.Drawing.Color.Transparent;
			this.labelStripChartChannel2.Location = new System.Drawing.Point(9, 31);
			this.labelStripChartChannel2.Margin = new System.Windows.Forms.Padding(3);
			this.labelStripChartChannel2.Name = "labelStripChartChannel2";
			this.labelStripChartChannel2.Size = new System.Drawing.Size(55, 13);
			this.labelStripChartChannel2.TabIndex = 2;
			this.labelStripChartChannel2.Text = "Channel 2";
			// 
			// labelStripChartChannel3
			// 
			this.labelStripChartChannel3.AutoSize = true;
			this.labelStripChartChannel3.BackColor = System.Drawing.Color.Transparent;
			this.labelStripChartChannel3.Location = new System.Drawing.Point(9, 56);
			this.labelStripChartChannel3.Margin = new System.Windows.Forms.Padding(3);
			this.labelStripChartChannel3.Name = "labelStripChartChannel3";
			this.labelStripChartChannel3.Size = new System.Drawing.Size(55, 13);
			this.labelStripChartChannel3.TabIndex = 4;
			this.labelStripChartChannel3.Text = "Channel 3";
			// 
			// labelStripChartChannel4
			// 
			this.labelStripChartChannel4.AutoSize = true;
			this.labelStripChartChannel4.BackColor = System.Drawing.Color.Transparent;
			this.labelStripChartChannel4.Location = new System.Drawing.Point(9, 81);
			this.labelStripChartChannel4.Margin = new System.Windows.Forms.Padding(3);
			this.labelStripChartChannel4.Name = "labelStripChartChannel4";
			this.labelStripChartChannel4.Size = new System.Drawing.Size(55, 13);
			this.labelStripChartChannel4.TabIndex = 6;
			this.labelStripChartChannel4.Text = "Channel 4";
			// 
			// cbStripChartChannel2
			// 
			this.cbStripChartChannel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbStripChartChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStripChartChannel2.FormattingEnabled = true;
			this.cbStripChartChannel2.Items.AddRange(new object[] {
            "Disabled"});
			this.cbStripChartChannel2.Location = new System.Drawing.Point(108, 28);
			this.cbStripChartChannel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbStripChartChannel2.Name = "cbStripChartChannel2";
			this.cbStripChartChannel2.Size = new System.Drawing.Size(140, 21);
			this.cbStripChartChannel2.TabIndex = 3;
			this.cbStripChartChannel2.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// cbStripChartChannel3
			// 
			this.cbStripChartChannel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbStripChartChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStripChartChannel3.FormattingEnabled = true;
			this.cbStripChartChannel3.Items.AddRange(new object[] {
            "Disabled"});
			this.cbStripChartChannel3.Location = new System.Drawing.Point(108, 53);
			this.cbStripChartChannel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbStripChartChannel3.Name = "cbStripChartChannel3";
			this.cbStripChartChannel3.Size = new System.Drawing.Size(140, 21);
			this.cbStripChartChannel3.TabIndex = 5;
			this.cbStripChartChannel3.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// cbStripChartChannel4
			// 
			this.cbStripChartChannel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.cbStripChartChannel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStripChartChannel4.FormattingEnabled = true;
			this.cbStripChartChannel4.Items.AddRange(new object[] {
            "Disabled"});
			this.cbStripChartChannel4.Location = new System.Drawing.Point(108, 78);
			this.cbStripChartChannel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.cbStripChartChannel4.Name = "cbStripChartChannel4";
			this.cbStripChartChannel4.Size = new System.Drawing.Size(140, 21);
			this.cbStripChartChannel4.TabIndex = 7;
			this.cbStripChartChannel4.SelectedIndexChanged += new System.EventHandler(this.cbChannel_SelectedIndexChanged);
			// 
			// AlignInterferometerSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(284, 614);
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AlignInterferometerSettings";
			this.Text = "Align Settings";
			this.tableLayoutPanelMain.ResumeLayout(false);
			this.tableLayoutPanelMain.PerformLayout();
			this.gbSignal.ResumeLayout(false);
			this.gbSignal.PerformLayout();
			this.tableLayoutPanelInterferograms.ResumeLayout(false);
			this.tableLayoutPanelInterferograms.PerformLayout();
			this.tableLayoutPanelWindowControls.ResumeLayout(false);
			this.gbMeterSignal.ResumeLayout(false);
			this.gbMeterSignal.PerformLayout();
			this.tableLayoutPanelMeter.ResumeLayout(false);
			this.tableLayoutPanelMeter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbSignalMeterRange)).EndInit();
			this.gbStripChart.ResumeLayout(false);
			this.gbStripChart.PerformLayout();
			this.tableLayoutPanelStrip.ResumeLayout(false);
			this.tableLayoutPanelStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
