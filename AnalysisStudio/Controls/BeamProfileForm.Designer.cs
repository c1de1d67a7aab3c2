namespace AnalysisStudio.Controls
{
    using Lorvovia.Controls;

    partial class BeamProfileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox2 = new ControlTAGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_labelPeakLocation = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_labelCentroidLocation = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_labelFWHM = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_labelOneOverESquared = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_labelSecondMomentWidth = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_labelISODx = new System.Windows.Forms.Label();
            this.m_labelISODy = new System.Windows.Forms.Label();
            this.m_labelAngle = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.controlTAGroupBox1 = new ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_profileGraph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.m_xProfilePlot = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.m_yProfilePlot = new NationalInstruments.UI.WaveformPlot();
            this.controlTAGroupBox3 = new ControlTAGroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.controlTAGroupBox2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.controlTAGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_profileGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.controlTAGroupBox2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(577, 448);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.AutoSize = true;
            this.controlTAGroupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox2.CanCollapse = false;
            this.controlTAGroupBox2.CanResize = false;
            this.controlTAGroupBox2.CollapseWidth = 15;
            this.controlTAGroupBox2.Controls.Add(this.tableLayoutPanel4);
            this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox2.Expanded = true;
            this.controlTAGroupBox2.ExpandMode = ControlTAGroupBox.ExpandModeOption.Vertical;
            this.controlTAGroupBox2.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox2.Location = new System.Drawing.Point(8, 266);
            this.controlTAGroupBox2.MinimumExpandWidth = 20;
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Padding = new System.Windows.Forms.Padding(6);
            this.controlTAGroupBox2.Size = new System.Drawing.Size(561, 145);
            this.controlTAGroupBox2.TabIndex = 2;
            this.controlTAGroupBox2.TabStop = false;
            this.controlTAGroupBox2.Text = "Statistics";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.label8, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_labelPeakLocation, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_labelCentroidLocation, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_labelFWHM, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.label7, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_labelOneOverESquared, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.label11, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_labelSecondMomentWidth, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.label6, 2, 4);
            this.tableLayoutPanel4.Controls.Add(this.m_labelISODx, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.m_labelISODy, 1, 5);
            this.tableLayoutPanel4.Controls.Add(this.m_labelAngle, 3, 4);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.tableLayoutPanel4.RowCount = 6;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(549, 120);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Tomato;
            this.label8.Location = new System.Drawing.Point(74, 101);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(25, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "dσy";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Peak Location";
            // 
            // m_labelPeakLocation
            // 
            this.m_labelPeakLocation.AutoSize = true;
            this.m_labelPeakLocation.Location = new System.Drawing.Point(105, 6);
            this.m_labelPeakLocation.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelPeakLocation.Name = "m_labelPeakLocation";
            this.m_labelPeakLocation.Size = new System.Drawing.Size(59, 13);
            this.m_labelPeakLocation.TabIndex = 1;
            this.m_labelPeakLocation.Text = "0 µm, 0 µm";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 25);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Centroid Location";
            // 
            // m_labelCentroidLocation
            // 
            this.m_labelCentroidLocation.AutoSize = true;
            this.m_labelCentroidLocation.Location = new System.Drawing.Point(105, 25);
            this.m_labelCentroidLocation.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelCentroidLocation.Name = "m_labelCentroidLocation";
            this.m_labelCentroidLocation.Size = new System.Drawing.Size(59, 13);
            this.m_labelCentroidLocation.TabIndex = 3;
            this.m_labelCentroidLocation.Text = "0 µm, 0 µm";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(311, 6);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "FWHM";
            // 
            // m_labelFWHM
            // 
            this.m_labelFWHM.AutoSize = true;
            this.m_labelFWHM.Location = new System.Drawing.Point(358, 6);
            this.m_labelFWHM.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelFWHM.Name = "m_labelFWHM";
            this.m_labelFWHM.Size = new System.Drawing.Size(30, 13);
            this.m_labelFWHM.TabIndex = 5;
            this.m_labelFWHM.Text = "0 µm";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(294, 25);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "1/e² Width";
            // 
            // m_labelOneOverESquared
            // 
            this.m_labelOneOverESquared.AutoSize = true;
            this.m_labelOneOverESquared.Location = new System.Drawing.Point(358, 25);
            this.m_labelOneOverESquared.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelOneOverESquared.Name = "m_labelOneOverESquared";
            this.m_labelOneOverESquared.Size = new System.Drawing.Size(30, 13);
            this.m_labelOneOverESquared.TabIndex = 7;
            this.m_labelOneOverESquared.Text = "0 µm";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(293, 44);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "D4σ Width";
            // 
            // m_labelSecondMomentWidth
            // 
            this.m_labelSecondMomentWidth.AutoSize = true;
            this.m_labelSecondMomentWidth.Location = new System.Drawing.Point(358, 44);
            this.m_labelSecondMomentWidth.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelSecondMomentWidth.Name = "m_labelSecondMomentWidth";
            this.m_labelSecondMomentWidth.Size = new System.Drawing.Size(30, 13);
            this.m_labelSecondMomentWidth.TabIndex = 5;
            this.m_labelSecondMomentWidth.Text = "0 µm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 63);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "ISO11146";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.DodgerBlue;
            this.label4.Location = new System.Drawing.Point(74, 82);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "dσx";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(335, 82);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Φ";
            // 
            // m_labelISODx
            // 
            this.m_labelISODx.AutoSize = true;
            this.m_labelISODx.Location = new System.Drawing.Point(105, 82);
            this.m_labelISODx.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelISODx.Name = "m_labelISODx";
            this.m_labelISODx.Size = new System.Drawing.Size(30, 13);
            this.m_labelISODx.TabIndex = 12;
            this.m_labelISODx.Text = "0 µm";
            // 
            // m_labelISODy
            // 
            this.m_labelISODy.AutoSize = true;
            this.m_labelISODy.Location = new System.Drawing.Point(105, 101);
            this.m_labelISODy.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelISODy.Name = "m_labelISODy";
            this.m_labelISODy.Size = new System.Drawing.Size(30, 13);
            this.m_labelISODy.TabIndex = 13;
            this.m_labelISODy.Text = "0 µm";
            // 
            // m_labelAngle
            // 
            this.m_labelAngle.AutoSize = true;
            this.m_labelAngle.Location = new System.Drawing.Point(358, 82);
            this.m_labelAngle.Margin = new System.Windows.Forms.Padding(3);
            this.m_labelAngle.Name = "m_labelAngle";
            this.m_labelAngle.Size = new System.Drawing.Size(34, 13);
            this.m_labelAngle.TabIndex = 13;
            this.m_labelAngle.Text = "0 deg";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_btnClose, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 414);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(567, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.Location = new System.Drawing.Point(489, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(8, 8);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.controlTAGroupBox1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.controlTAGroupBox3);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(561, 252);
            this.splitContainer1.SplitterDistance = 519;
            this.splitContainer1.TabIndex = 3;
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox1.CanCollapse = false;
            this.controlTAGroupBox1.CanResize = false;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = ControlTAGroupBox.ExpandModeOption.Vertical;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Size = new System.Drawing.Size(561, 252);
            this.controlTAGroupBox1.TabIndex = 3;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "Profile";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.m_profileGraph, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(555, 233);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // m_profileGraph
            // 
            this.m_profileGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_profileGraph.Location = new System.Drawing.Point(3, 3);
            this.m_profileGraph.Name = "m_profileGraph";
            this.m_profileGraph.PlotAreaColor = System.Drawing.Color.White;
            this.m_profileGraph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.m_xProfilePlot,
            this.m_yProfilePlot});
            this.m_profileGraph.Size = new System.Drawing.Size(549, 227);
            this.m_profileGraph.TabIndex = 0;
            this.m_profileGraph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.m_profileGraph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // m_xProfilePlot
            // 
            this.m_xProfilePlot.LineColor = System.Drawing.Color.DodgerBlue;
            this.m_xProfilePlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_xProfilePlot.XAxis = this.xAxis1;
            this.m_xProfilePlot.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Distance from centroid (um)";
            // 
            // m_yProfilePlot
            // 
            this.m_yProfilePlot.LineColor = System.Drawing.Color.Tomato;
            this.m_yProfilePlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_yProfilePlot.XAxis = this.xAxis1;
            this.m_yProfilePlot.YAxis = this.yAxis1;
            // 
            // controlTAGroupBox3
            // 
            this.controlTAGroupBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox3.CanCollapse = false;
            this.controlTAGroupBox3.CanResize = false;
            this.controlTAGroupBox3.CollapseWidth = 15;
            this.controlTAGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox3.Expanded = true;
            this.controlTAGroupBox3.ExpandMode = ControlTAGroupBox.ExpandModeOption.Vertical;
            this.controlTAGroupBox3.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox3.Location = new System.Drawing.Point(3, 0);
            this.controlTAGroupBox3.MinimumExpandWidth = 20;
            this.controlTAGroupBox3.Name = "controlTAGroupBox3";
            this.controlTAGroupBox3.Size = new System.Drawing.Size(93, 100);
            this.controlTAGroupBox3.TabIndex = 3;
            this.controlTAGroupBox3.TabStop = false;
            this.controlTAGroupBox3.Text = "Plot";
            // 
            // BeamProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 448);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BeamProfileForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Spot Characterization";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.controlTAGroupBox2.ResumeLayout(false);
            this.controlTAGroupBox2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.controlTAGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_profileGraph)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button m_btnClose;
        private ControlTAGroupBox controlTAGroupBox2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ControlTAGroupBox controlTAGroupBox1;
        private ControlTAGroupBox controlTAGroupBox3;
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_profileGraph;
        private NationalInstruments.UI.WaveformPlot m_xProfilePlot;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private NationalInstruments.UI.WaveformPlot m_yProfilePlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_labelPeakLocation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_labelCentroidLocation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label m_labelFWHM;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label m_labelOneOverESquared;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label m_labelSecondMomentWidth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label m_labelISODx;
        private System.Windows.Forms.Label m_labelISODy;
        private System.Windows.Forms.Label m_labelAngle;
    }
}
