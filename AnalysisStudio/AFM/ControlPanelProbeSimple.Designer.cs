namespace AnalysisStudio.AFM
{
    partial class ControlPanelProbeSimple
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelProbeSimple));
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            this.m_gbZControls = new Lorvovia.Controls.ControlTAGroupBox();
            this.buttonGoToZ = new System.Windows.Forms.Button();
            this.m_lblZPosition = new System.Windows.Forms.Label();
            this.m_tbZSpeed = new Lorvovia.Metric.DataTextBox();
            this.m_trackBarZSpeed = new System.Windows.Forms.TrackBar();
            this.m_btnStageUp = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.m_btnStageDown = new System.Windows.Forms.Button();
            this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.btnLoad = new System.Windows.Forms.ToolStripButton();
            this.btnLoadPrevious = new System.Windows.Forms.ToolStripButton();
            this.btnUnload = new System.Windows.Forms.ToolStripButton();
            this.sepSampleRegistration = new System.Windows.Forms.ToolStripSeparator();
            this.cbSampleRegistration = new System.Windows.Forms.ToolStripComboBox();
            this.btnSampleRegSettings = new System.Windows.Forms.ToolStripButton();
            this.m_gbXYControls = new Lorvovia.Controls.ControlTAGroupBox();
            this.buttonGoTo = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnStageWest = new System.Windows.Forms.Button();
            this.m_btnStageSouth = new System.Windows.Forms.Button();
            this.m_btnStageEast = new System.Windows.Forms.Button();
            this.buttonWaypoints2 = new System.Windows.Forms.Button();
            this.m_btnStageNorth = new System.Windows.Forms.Button();
            this.m_lblYPosition = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_lblXPosition = new System.Windows.Forms.Label();
            this.m_tbXYSpeed = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_trackBarXYSpeed = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbTransFocus = new Lorvovia.Controls.ControlTAGroupBox();
            this.btnTransFocusGoTo = new System.Windows.Forms.Button();
            this.lblTransFocusPos = new System.Windows.Forms.Label();
            this.btnTransFocusUp = new System.Windows.Forms.Button();
            this.btnTransFocusDown = new System.Windows.Forms.Button();
            this.m_gbZControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarZSpeed)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.m_gbXYControls.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbTransFocus.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbZControls
            // 
            this.m_gbZControls.CanCollapse = false;
            this.m_gbZControls.CanResize = false;
            this.m_gbZControls.CollapseWidth = 15;
            this.m_gbZControls.Controls.Add(this.buttonGoToZ);
            this.m_gbZControls.Controls.Add(this.m_lblZPosition);
            this.m_gbZControls.Controls.Add(this.m_tbZSpeed);
            this.m_gbZControls.Controls.Add(this.m_trackBarZSpeed);
            this.m_gbZControls.Controls.Add(this.m_btnStageUp);
            this.m_gbZControls.Controls.Add(this.label27);
            this.m_gbZControls.Controls.Add(this.m_btnStageDown);
            this.m_gbZControls.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_gbZControls.Enabled = false;
            this.m_gbZControls.Expanded = true;
            this.m_gbZControls.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbZControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbZControls.Location = new System.Drawing.Point(3, 3);
            this.m_gbZControls.MinimumExpandWidth = 20;
            this.m_gbZControls.Name = "m_gbZControls";
            this.m_gbZControls.Size = new System.Drawing.Size(189, 86);
            this.m_gbZControls.TabIndex = 0;
            this.m_gbZControls.TabStop = false;
            this.m_gbZControls.Text = "Focus";
            // 
            // buttonGoToZ
            // 
            this.buttonGoToZ.Location = new System.Drawing.Point(123, 63);
            this.buttonGoToZ.Name = "buttonGoToZ";
            this.buttonGoToZ.Size = new System.Drawing.Size(60, 20);
            this.buttonGoToZ.TabIndex = 8;
            this.buttonGoToZ.Text = "Go To...";
            this.buttonGoToZ.UseVisualStyleBackColor = true;
            this.buttonGoToZ.Click += new System.EventHandler(this.buttonGoToZ_Click);
            // 
            // m_lblZPosition
            // 
            this.m_lblZPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblZPosition.AutoSize = true;
            this.m_lblZPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblZPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZPosition.Location = new System.Drawing.Point(39, 43);
            this.m_lblZPosition.Name = "m_lblZPosition";
            this.m_lblZPosition.Size = new System.Drawing.Size(77, 13);
            this.m_lblZPosition.TabIndex = 5;
            this.m_lblZPosition.Text = "-99999.9 um";
            this.m_lblZPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbZSpeed
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.second;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 0.001D;
            dataValue1.RangeMin = 0.0001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.meter;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.micro;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.0001D;
            this.m_tbZSpeed.DataValue = dataValue1;
            this.m_tbZSpeed.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbZSpeed.IncrementMin = 0D;
            this.m_tbZSpeed.IncrementPercent = 1D;
            this.m_tbZSpeed.Location = new System.Drawing.Point(123, 40);
            this.m_tbZSpeed.Name = "m_tbZSpeed";
            this.m_tbZSpeed.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.micro};
            this.m_tbZSpeed.Size = new System.Drawing.Size(60, 20);
            this.m_tbZSpeed.TabIndex = 6;
            // 
            // m_trackBarZSpeed
            // 
            this.m_trackBarZSpeed.AutoSize = false;
            this.m_trackBarZSpeed.BackColor = System.Drawing.Color.LightGray;
            this.m_trackBarZSpeed.LargeChange = 1;
            this.m_trackBarZSpeed.Location = new System.Drawing.Point(91, 16);
            this.m_trackBarZSpeed.Maximum = 12;
            this.m_trackBarZSpeed.Name = "m_trackBarZSpeed";
            this.m_trackBarZSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarZSpeed.TabIndex = 3;
            this.m_trackBarZSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarZSpeed.Value = 6;
            this.m_trackBarZSpeed.Scroll += new System.EventHandler(this.m_trackBarZSpeed_Scroll);
            // 
            // m_btnStageUp
            // 
            this.m_btnStageUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageUp.Image")));
            this.m_btnStageUp.Location = new System.Drawing.Point(9, 13);
            this.m_btnStageUp.Name = "m_btnStageUp";
            this.m_btnStageUp.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageUp.TabIndex = 0;
            this.m_btnStageUp.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.LightGray;
            this.label27.Location = new System.Drawing.Point(39, 21);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "Speed";
            // 
            // m_btnStageDown
            // 
            this.m_btnStageDown.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageDown.Image")));
            this.m_btnStageDown.Location = new System.Drawing.Point(9, 59);
            this.m_btnStageDown.Name = "m_btnStageDown";
            this.m_btnStageDown.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageDown.TabIndex = 1;
            this.m_btnStageDown.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoad,
            this.btnLoadPrevious,
            this.btnUnload,
            this.sepSampleRegistration,
            this.cbSampleRegistration,
            this.btnSampleRegSettings});
            this.toolStrip1.Location = new System.Drawing.Point(2, 14);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(569, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnLoad
            // 
            this.btnLoad.Image = ((System.Drawing.Image)(resources.GetObject("btnLoad.Image")));
            this.btnLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(53, 22);
            this.btnLoad.Text = "Load";
            this.btnLoad.ToolTipText = "Load new sample to default X/Y position";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnLoadPrevious
            // 
            this.btnLoadPrevious.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadPrevious.Image")));
            this.btnLoadPrevious.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadPrevious.Name = "btnLoadPrevious";
            this.btnLoadPrevious.Size = new System.Drawing.Size(82, 22);
            this.btnLoadPrevious.Text = "Load Prev.";
            this.btnLoadPrevious.ToolTipText = "Load sample to previous X/Y/Z position";
            this.btnLoadPrevious.Click += new System.EventHandler(this.btnLoadPrevious_Click);
            // 
            // btnUnload
            // 
            this.btnUnload.Image = ((System.Drawing.Image)(resources.GetObject("btnUnload.Image")));
            this.btnUnload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUnload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnload.Name = "btnUnload";
            this.btnUnload.Size = new System.Drawing.Size(65, 22);
            this.btnUnload.Text = "Unload";
            this.btnUnload.ToolTipText = "Unload sample";
            this.btnUnload.Click += new System.EventHandler(this.btnUnload_Click);
            // 
            // m_gbXYControls
            // 
            this.m_gbXYControls.CanCollapse = false;
            this.m_gbXYControls.CanResize = false;
            this.m_gbXYControls.CollapseWidth = 15;
            this.m_gbXYControls.Controls.Add(this.buttonGoTo);
            this.m_gbXYControls.Controls.Add(this.tableLayoutPanel2);
            this.m_gbXYControls.Controls.Add(this.m_lblYPosition);
            this.m_gbXYControls.Controls.Add(this.label6);
            this.m_gbXYControls.Controls.Add(this.m_lblXPosition);
            this.m_gbXYControls.Controls.Add(this.m_tbXYSpeed);
            this.m_gbXYControls.Controls.Add(this.label2);
            this.m_gbXYControls.Controls.Add(this.m_trackBarXYSpeed);
            this.m_gbXYControls.Controls.Add(this.label4);
            this.m_gbXYControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbXYControls.Enabled = false;
            this.m_gbXYControls.Expanded = true;
            this.m_gbXYControls.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbXYControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbXYControls.Location = new System.Drawing.Point(312, 3);
            this.m_gbXYControls.MinimumExpandWidth = 20;
            this.m_gbXYControls.MinimumSize = new System.Drawing.Size(254, 86);
            this.m_gbXYControls.Name = "m_gbXYControls";
            this.m_gbXYControls.Size = new System.Drawing.Size(254, 86);
            this.m_gbXYControls.TabIndex = 1;
            this.m_gbXYControls.TabStop = false;
            this.m_gbXYControls.Text = "Sample Position";
            // 
            // buttonGoTo
            // 
            this.buttonGoTo.Location = new System.Drawing.Point(185, 63);
            this.buttonGoTo.Name = "buttonGoTo";
            this.buttonGoTo.Size = new System.Drawing.Size(60, 20);
            this.buttonGoTo.TabIndex = 8;
            this.buttonGoTo.Text = "Go To...";
            this.buttonGoTo.UseVisualStyleBackColor = true;
            this.buttonGoTo.Click += new System.EventHandler(this.buttonGoTo_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageWest, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageSouth, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageEast, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonWaypoints2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageNorth, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 13);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(72, 72);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_btnStageWest
            // 
            this.m_btnStageWest.FlatAppearance.BorderSize = 0;
            this.m_btnStageWest.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageWest.Image")));
            this.m_btnStageWest.Location = new System.Drawing.Point(0, 24);
            this.m_btnStageWest.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageWest.Name = "m_btnStageWest";
            this.m_btnStageWest.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageWest.TabIndex = 3;
            this.m_btnStageWest.UseVisualStyleBackColor = true;
            // 
            // m_btnStageSouth
            // 
            this.m_btnStageSouth.FlatAppearance.BorderSize = 0;
            this.m_btnStageSouth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageSouth.Image")));
            this.m_btnStageSouth.Location = new System.Drawing.Point(24, 48);
            this.m_btnStageSouth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageSouth.Name = "m_btnStageSouth";
            this.m_btnStageSouth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageSouth.TabIndex = 2;
            this.m_btnStageSouth.UseVisualStyleBackColor = true;
            // 
            // m_btnStageEast
            // 
            this.m_btnStageEast.FlatAppearance.BorderSize = 0;
            this.m_btnStageEast.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageEast.Image")));
            this.m_btnStageEast.Location = new System.Drawing.Point(48, 24);
            this.m_btnStageEast.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageEast.Name = "m_btnStageEast";
            this.m_btnStageEast.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageEast.TabIndex = 1;
            this.m_btnStageEast.UseVisualStyleBackColor = true;
            // 
            // buttonWaypoints2
            // 
            this.buttonWaypoints2.FlatAppearance.BorderSize = 0;
            this.buttonWaypoints2.Image = ((System.Drawing.Image)(resources.GetObject("buttonWaypoints2.Image")));
            this.buttonWaypoints2.Location = new System.Drawing.Point(24, 24);
            this.buttonWaypoints2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonWaypoints2.Name = "buttonWaypoints2";
            this.buttonWaypoints2.Size = new System.Drawing.Size(24, 24);
            this.buttonWaypoints2.TabIndex = 4;
            this.buttonWaypoints2.UseVisualStyleBackColor = true;
            this.buttonWaypoints2.Click += new System.EventHandler(this.buttonWaypoints_Click);
            // 
            // m_btnStageNorth
            // 
            this.m_btnStageNorth.FlatAppearance.BorderSize = 0;
            this.m_btnStageNorth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageNorth.Image")));
            this.m_btnStageNorth.Location = new System.Drawing.Point(24, 0);
            this.m_btnStageNorth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageNorth.Name = "m_btnStageNorth";
            this.m_btnStageNorth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageNorth.TabIndex = 0;
            this.m_btnStageNorth.UseVisualStyleBackColor = true;
            // 
            // m_lblYPosition
            // 
            this.m_lblYPosition.AutoSize = true;
            this.m_lblYPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblYPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYPosition.Location = new System.Drawing.Point(100, 67);
            this.m_lblYPosition.Name = "m_lblYPosition";
            this.m_lblYPosition.Size = new System.Drawing.Size(77, 13);
            this.m_lblYPosition.TabIndex = 7;
            this.m_lblYPosition.Text = "-99999.9 um";
            this.m_lblYPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(78, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Y =";
            // 
            // m_lblXPosition
            // 
            this.m_lblXPosition.AutoSize = true;
            this.m_lblXPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblXPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXPosition.Location = new System.Drawing.Point(100, 43);
            this.m_lblXPosition.Name = "m_lblXPosition";
            this.m_lblXPosition.Size = new System.Drawing.Size(77, 13);
            this.m_lblXPosition.TabIndex = 4;
            this.m_lblXPosition.Text = "-99999.9 um";
            this.m_lblXPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbXYSpeed
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.second;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1D;
            dataValue2.RangeMin = 1E-06D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 1;
            dataUnit4.Metric = Lorvovia.Metric.Metric.meter;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.micro;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 9.999999999999999E-05D;
            this.m_tbXYSpeed.DataValue = dataValue2;
            this.m_tbXYSpeed.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbXYSpeed.IncrementMin = 0D;
            this.m_tbXYSpeed.IncrementPercent = 1D;
            this.m_tbXYSpeed.Location = new System.Drawing.Point(185, 40);
            this.m_tbXYSpeed.Name = "m_tbXYSpeed";
            this.m_tbXYSpeed.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.micro};
            this.m_tbXYSpeed.Size = new System.Drawing.Size(60, 20);
            this.m_tbXYSpeed.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(78, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "X =";
            // 
            // m_trackBarXYSpeed
            // 
            this.m_trackBarXYSpeed.AutoSize = false;
            this.m_trackBarXYSpeed.BackColor = System.Drawing.Color.LightGray;
            this.m_trackBarXYSpeed.LargeChange = 1;
            this.m_trackBarXYSpeed.Location = new System.Drawing.Point(153, 16);
            this.m_trackBarXYSpeed.Maximum = 12;
            this.m_trackBarXYSpeed.Name = "m_trackBarXYSpeed";
            this.m_trackBarXYSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarXYSpeed.TabIndex = 2;
            this.m_trackBarXYSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarXYSpeed.Value = 6;
            this.m_trackBarXYSpeed.Scroll += new System.EventHandler(this.m_trackBarXYSpeed_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(78, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Speed";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_gbXYControls, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbZControls, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbTransFocus, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 39);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(569, 92);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // gbTransFocus
            // 
            this.gbTransFocus.CanCollapse = false;
            this.gbTransFocus.CanResize = false;
            this.gbTransFocus.CollapseWidth = 15;
            this.gbTransFocus.Controls.Add(this.btnTransFocusGoTo);
            this.gbTransFocus.Controls.Add(this.lblTransFocusPos);
            this.gbTransFocus.Controls.Add(this.btnTransFocusUp);
            this.gbTransFocus.Controls.Add(this.btnTransFocusDown);
            this.gbTransFocus.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbTransFocus.Expanded = true;
            this.gbTransFocus.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.gbTransFocus.FillColor = System.Drawing.Color.LightGray;
            this.gbTransFocus.Location = new System.Drawing.Point(198, 3);
            this.gbTransFocus.MinimumExpandWidth = 20;
            this.gbTransFocus.MinimumSize = new System.Drawing.Size(108, 86);
            this.gbTransFocus.Name = "gbTransFocus";
            this.gbTransFocus.Size = new System.Drawing.Size(108, 86);
            this.gbTransFocus.TabIndex = 0;
            this.gbTransFocus.TabStop = false;
            this.gbTransFocus.Text = "Trans. Focus";
            this.gbTransFocus.Visible = false;
            // 
            // btnTransFocusGoTo
            // 
            this.btnTransFocusGoTo.Location = new System.Drawing.Point(39, 63);
            this.btnTransFocusGoTo.Name = "btnTransFocusGoTo";
            this.btnTransFocusGoTo.Size = new System.Drawing.Size(60, 20);
            this.btnTransFocusGoTo.TabIndex = 8;
            this.btnTransFocusGoTo.Text = "Go To...";
            this.btnTransFocusGoTo.UseVisualStyleBackColor = true;
            this.btnTransFocusGoTo.Click += new System.EventHandler(this.btnTransFocusGoTo_Click);
            // 
            // lblTransFocusPos
            // 
            this.lblTransFocusPos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTransFocusPos.AutoSize = true;
            this.lblTransFocusPos.BackColor = System.Drawing.Color.LightGray;
            this.lblTransFocusPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTransFocusPos.Location = new System.Drawing.Point(22, 43);
            this.lblTransFocusPos.Name = "lblTransFocusPos";
            this.lblTransFocusPos.Size = new System.Drawing.Size(77, 13);
            this.lblTransFocusPos.TabIndex = 5;
            this.lblTransFocusPos.Text = "-99999.9 um";
            this.lblTransFocusPos.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnTransFocusUp
            // 
            this.btnTransFocusUp.Image = ((System.Drawing.Image)(resources.GetObject("btnTransFocusUp.Image")));
            this.btnTransFocusUp.Location = new System.Drawing.Point(9, 13);
            this.btnTransFocusUp.Name = "btnTransFocusUp";
            this.btnTransFocusUp.Size = new System.Drawing.Size(24, 24);
            this.btnTransFocusUp.TabIndex = 0;
            this.btnTransFocusUp.UseVisualStyleBackColor = true;
            this.btnTransFocusUp.MouseCaptureChanged += new System.EventHandler(this.btnTransFocusUp_MouseCaptureChanged);
            this.btnTransFocusUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTransFocusUp_MouseDown);
            // 
            // btnTransFocusDown
            // 
            this.btnTransFocusDown.Image = ((System.Drawing.Image)(resources.GetObject("btnTransFocusDown.Image")));
            this.btnTransFocusDown.Location = new System.Drawing.Point(9, 59);
            this.btnTransFocusDown.Name = "btnTransFocusDown";
            this.btnTransFocusDown.Size = new System.Drawing.Size(24, 24);
            this.btnTransFocusDown.TabIndex = 1;
            this.btnTransFocusDown.UseVisualStyleBackColor = true;
            this.btnTransFocusDown.MouseCaptureChanged += new System.EventHandler(this.btnTransFocusDown_MouseCaptureChanged);
            this.btnTransFocusDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnTransFocusDown_MouseDown);
            // 
            // sepSampleRegistration
            // 
            this.sepSampleRegistration.Name = "sepSampleRegistration";
            this.sepSampleRegistration.Size = new System.Drawing.Size(6, 25);
            this.sepSampleRegistration.Visible = false;
            // 
            // cbSampleRegistration
            // 
            this.cbSampleRegistration.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cbSampleRegistration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleRegistration.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.cbSampleRegistration.Name = "cbSampleRegistration";
            this.cbSampleRegistration.Size = new System.Drawing.Size(121, 23);
            this.cbSampleRegistration.ToolTipText = "Change sample registration mode";
            this.cbSampleRegistration.Visible = false;
            this.cbSampleRegistration.SelectedIndexChanged += new System.EventHandler(this.cbSampleRegistration_SelectedIndexChanged);
            // 
            // btnSampleRegSettings
            // 
            this.btnSampleRegSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleRegSettings.Image")));
            this.btnSampleRegSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSampleRegSettings.Name = "btnSampleRegSettings";
            this.btnSampleRegSettings.Size = new System.Drawing.Size(50, 22);
            this.btnSampleRegSettings.Text = "Settings";
            this.btnSampleRegSettings.ToolTipText = "Sample Registration Settings";
            this.btnSampleRegSettings.Visible = false;
            this.btnSampleRegSettings.Click += new System.EventHandler(this.btnSampleRegSettings_Click);
            // 
            // ControlPanelProbeSimple
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.toolStrip1);
            this.MinimumSize = new System.Drawing.Size(457, 131);
            this.Name = "ControlPanelProbeSimple";
            this.Size = new System.Drawing.Size(571, 131);
            this.Title = "Stage";
            this.TitleColor = System.Drawing.Color.FromArgb(0, 132, 194);
            this.TitleTextColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.ControlPanelProbeSimple_Load);
            this.m_gbZControls.ResumeLayout(false);
            this.m_gbZControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarZSpeed)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.m_gbXYControls.ResumeLayout(false);
            this.m_gbXYControls.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbTransFocus.ResumeLayout(false);
            this.gbTransFocus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Lorvovia.Controls.ControlTAGroupBox m_gbZControls;
        private System.Windows.Forms.Label m_lblZPosition;
        private Lorvovia.Metric.DataTextBox m_tbZSpeed;
        private System.Windows.Forms.TrackBar m_trackBarZSpeed;
        private System.Windows.Forms.Button m_btnStageUp;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button m_btnStageDown;
        private AnalysisStudio.Controls.ClickToolStrip toolStrip1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbXYControls;
        private System.Windows.Forms.Label m_lblYPosition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label m_lblXPosition;
        private Lorvovia.Metric.DataTextBox m_tbXYSpeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar m_trackBarXYSpeed;
        private System.Windows.Forms.Button m_btnStageNorth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button m_btnStageEast;
        private System.Windows.Forms.Button m_btnStageWest;
        private System.Windows.Forms.Button m_btnStageSouth;
        private System.Windows.Forms.ToolStripButton btnLoad;
        private System.Windows.Forms.ToolStripButton btnUnload;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonWaypoints2;
        private System.Windows.Forms.Button buttonGoTo;
        private System.Windows.Forms.Button buttonGoToZ;
        private System.Windows.Forms.ToolStripButton btnLoadPrevious;
        private Lorvovia.Controls.ControlTAGroupBox gbTransFocus;
        private System.Windows.Forms.Button btnTransFocusGoTo;
        private System.Windows.Forms.Label lblTransFocusPos;
        private System.Windows.Forms.Button btnTransFocusUp;
        private System.Windows.Forms.Button btnTransFocusDown;
        private System.Windows.Forms.ToolStripSeparator sepSampleRegistration;
        private System.Windows.Forms.ToolStripButton btnSampleRegSettings;
        private System.Windows.Forms.ToolStripComboBox cbSampleRegistration;
    }
}
