namespace AnalysisStudio.AFM
{
    partial class ControlPanelScanSimple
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelScanSimple));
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
            this.m_toolStrip = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_toolStripButtonScan = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonScanAtLocation = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonFrameUp = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonScanUp = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonScanDown = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonFrameDown = new System.Windows.Forms.ToolStripButton();
            this.m_tbResolutionX = new Lorvovia.Metric.DataTextBox();
            this.m_tbResolutionY = new Lorvovia.Metric.DataTextBox();
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.m_tbHeight = new Lorvovia.Metric.DataTextBox();
            this.m_tbScanRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbScanAngle = new Lorvovia.Metric.DataTextBox();
            this.m_tbPositionOffsetX = new Lorvovia.Metric.DataTextBox();
            this.m_tbPositionOffsetY = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbConfig = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.m_tbAltScanRate = new Lorvovia.Metric.DataTextBox();
            this.labelAltScanRate = new System.Windows.Forms.Label();
            this.chkAsymScan = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelScanRate = new System.Windows.Forms.Label();
            this.m_toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolutionX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolutionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScanRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScanAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPositionOffsetX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPositionOffsetY)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbConfig.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAltScanRate)).BeginInit();
            this.SuspendLayout();
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Enabled = false;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonScan,
            this.m_toolStripButtonStop,
            this.toolStripSeparator1,
            this.m_toolStripButtonScanAtLocation,
            this.m_toolStripButtonFrameUp,
            this.m_toolStripButtonScanUp,
            this.m_toolStripButtonScanDown,
            this.m_toolStripButtonFrameDown});
            this.m_toolStrip.Location = new System.Drawing.Point(2, 14);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(475, 25);
            this.m_toolStrip.TabIndex = 0;
            this.m_toolStrip.Text = "toolStrip1";
            // 
            // m_toolStripButtonScan
            // 
            this.m_toolStripButtonScan.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonScan.Image")));
            this.m_toolStripButtonScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonScan.Name = "m_toolStripButtonScan";
            this.m_toolStripButtonScan.Size = new System.Drawing.Size(52, 22);
            this.m_toolStripButtonScan.Text = "Scan";
            this.m_toolStripButtonScan.ToolTipText = "Scan: starts the image scan";
            this.m_toolStripButtonScan.Click += new System.EventHandler(this.m_toolStripButtonScan_Click);
            // 
            // m_toolStripButtonStop
            // 
            this.m_toolStripButtonStop.Enabled = false;
            this.m_toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonStop.Image")));
            this.m_toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonStop.Name = "m_toolStripButtonStop";
            this.m_toolStripButtonStop.Size = new System.Drawing.Size(51, 22);
            this.m_toolStripButtonStop.Text = "Stop";
            this.m_toolStripButtonStop.ToolTipText = "Stop: Abort the current image scan";
            this.m_toolStripButtonStop.Click += new System.EventHandler(this.m_toolStripButtonStop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolStripButtonScanAtLocation
            // 
            this.m_toolStripButtonScanAtLocation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonScanAtLocation.Enabled = false;
            this.m_toolStripButtonScanAtLocation.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonScanAtLocation.Image")));
            this.m_toolStripButtonScanAtLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonScanAtLocation.Name = "m_toolStripButtonScanAtLocation";
            this.m_toolStripButtonScanAtLocation.Size = new System.Drawing.Size(23, 22);
            this.m_toolStripButtonScanAtLocation.Text = "Scan At Location";
            this.m_toolStripButtonScanAtLocation.ToolTipText = "Scan at location: center the scan range around the current location of the probe and begin scanning";
            this.m_toolStripButtonScanAtLocation.Click += new System.EventHandler(this.m_toolStripButtonScanAtLocation_Click);
            // 
            // m_toolStripButtonFrameUp
            // 
            this.m_toolStripButtonFrameUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonFrameUp.Enabled = false;
            this.m_toolStripButtonFrameUp.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonFrameUp.Image")));
            this.m_toolStripButtonFrameUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonFrameUp.Name = "m_toolStripButtonFrameUp";
            this.m_toolStripButtonFrameUp.Size = new System.Drawing.Size(23, 22);
            this.m_toolStripButtonFrameUp.Text = "Frame Up";
            this.m_toolStripButtonFrameUp.ToolTipText = "Frame up: move the probe to the top of the scan range";
            this.m_toolStripButtonFrameUp.Click += new System.EventHandler(this.m_toolStripButtonFrameUp_Click);
            // 
            // m_toolStripButtonScanUp
            // 
            this.m_toolStripButtonScanUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonScanUp.Enabled = false;
            this.m_toolStripButtonScanUp.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonScanUp.Image")));
            this.m_toolStripButtonScanUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonScanUp.Name = "m_toolStripButtonScanUp";
            this.m_toolStripButtonScanUp.Size = new System.Drawing.Size(23, 22);
            this.m_toolStripButtonScanUp.Text = "Scan Up";
            this.m_toolStripButtonScanUp.ToolTipText = "Scan up: change the scan direction to up";
            this.m_toolStripButtonScanUp.Click += new System.EventHandler(this.m_toolStripButtonScanUp_Click);
            // 
            // m_toolStripButtonScanDown
            // 
            this.m_toolStripButtonScanDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonScanDown.Enabled = false;
            this.m_toolStripButtonScanDown.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonScanDown.Image")));
            this.m_toolStripButtonScanDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonScanDown.Name = "m_toolStripButtonScanDown";
            this.m_toolStripButtonScanDown.Size = new System.Drawing.Size(23, 22);
            this.m_toolStripButtonScanDown.Text = "Scan Down";
            this.m_toolStripButtonScanDown.ToolTipText = "Scan down: change the scan direction to down";
            this.m_toolStripButtonScanDown.Click += new System.EventHandler(this.m_toolStripButtonScanDown_Click);
            // 
            // m_toolStripButtonFrameDown
            // 
            this.m_toolStripButtonFrameDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_toolStripButtonFrameDown.Enabled = false;
            this.m_toolStripButtonFrameDown.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonFrameDown.Image")));
            this.m_toolStripButtonFrameDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonFrameDown.Name = "m_toolStripButtonFrameDown";
            this.m_toolStripButtonFrameDown.Size = new System.Drawing.Size(23, 22);
            this.m_toolStripButtonFrameDown.Text = "Frame Down";
            this.m_toolStripButtonFrameDown.ToolTipText = "Frame down: move the probe to the bottom of the scan range";
            this.m_toolStripButtonFrameDown.Click += new System.EventHandler(this.m_toolStripButtonFrameDown_Click);
            // 
            // m_tbResolutionX
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1024D;
            dataValue1.RangeMin = 16D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Pixel;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 128D;
            this.m_tbResolutionX.DataValue = dataValue1;
            this.m_tbResolutionX.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbResolutionX.IncrementMin = 0D;
            this.m_tbResolutionX.IncrementPercent = 1D;
            this.m_tbResolutionX.Location = new System.Drawing.Point(288, 0);
            this.m_tbResolutionX.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.m_tbResolutionX.Name = "m_tbResolutionX";
            this.m_tbResolutionX.PrefixRange = null;
            this.m_tbResolutionX.Size = new System.Drawing.Size(60, 20);
            this.m_tbResolutionX.TabIndex = 13;
            // 
            // m_tbResolutionY
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1024D;
            dataValue2.RangeMin = 16D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Pixel;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 128D;
            this.m_tbResolutionY.DataValue = dataValue2;
            this.m_tbResolutionY.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbResolutionY.IncrementMin = 0D;
            this.m_tbResolutionY.IncrementPercent = 1D;
            this.m_tbResolutionY.Location = new System.Drawing.Point(288, 21);
            this.m_tbResolutionY.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbResolutionY.Name = "m_tbResolutionY";
            this.m_tbResolutionY.PrefixRange = null;
            this.m_tbResolutionY.Size = new System.Drawing.Size(60, 20);
            this.m_tbResolutionY.TabIndex = 15;
            // 
            // m_tbWidth
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 0.0001D;
            dataValue3.RangeMin = 1E-09D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 9.999999999999999E-06D;
            this.m_tbWidth.DataValue = dataValue3;
            this.m_tbWidth.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbWidth.IncrementMin = 0D;
            this.m_tbWidth.IncrementPercent = 1D;
            this.m_tbWidth.Location = new System.Drawing.Point(176, 0);
            this.m_tbWidth.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.PrefixRange = null;
            this.m_tbWidth.Size = new System.Drawing.Size(60, 20);
            this.m_tbWidth.TabIndex = 7;
            // 
            // m_tbHeight
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 0.0001D;
            dataValue4.RangeMin = 1E-09D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 3;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 9.999999999999999E-06D;
            this.m_tbHeight.DataValue = dataValue4;
            this.m_tbHeight.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbHeight.IncrementMin = 0D;
            this.m_tbHeight.IncrementPercent = 1D;
            this.m_tbHeight.Location = new System.Drawing.Point(176, 21);
            this.m_tbHeight.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbHeight.Name = "m_tbHeight";
            this.m_tbHeight.PrefixRange = null;
            this.m_tbHeight.Size = new System.Drawing.Size(60, 20);
            this.m_tbHeight.TabIndex = 9;
            // 
            // m_tbScanRate
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 100D;
            dataValue5.RangeMin = 0.01D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Hertz;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 5D;
            this.m_tbScanRate.DataValue = dataValue5;
            this.m_tbScanRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbScanRate.IncrementMin = 0D;
            this.m_tbScanRate.IncrementPercent = 1D;
            this.m_tbScanRate.Location = new System.Drawing.Point(64, 0);
            this.m_tbScanRate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.m_tbScanRate.Name = "m_tbScanRate";
            this.m_tbScanRate.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.Base};
            this.m_tbScanRate.Size = new System.Drawing.Size(60, 20);
            this.m_tbScanRate.TabIndex = 1;
            // 
            // m_tbScanAngle
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 360D;
            dataValue6.RangeMin = -360D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 3;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Degree;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbScanAngle.DataValue = dataValue6;
            this.m_tbScanAngle.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbScanAngle.IncrementMin = 0D;
            this.m_tbScanAngle.IncrementPercent = 1D;
            this.m_tbScanAngle.Location = new System.Drawing.Point(176, 45);
            this.m_tbScanAngle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_tbScanAngle.Name = "m_tbScanAngle";
            this.m_tbScanAngle.PrefixRange = null;
            this.m_tbScanAngle.Size = new System.Drawing.Size(60, 20);
            this.m_tbScanAngle.TabIndex = 11;
            this.m_tbScanAngle.Visible = false;
            // 
            // m_tbPositionOffsetX
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 5E-05D;
            dataValue7.RangeMin = -5E-05D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbPositionOffsetX.DataValue = dataValue7;
            this.m_tbPositionOffsetX.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPositionOffsetX.IncrementMin = 0D;
            this.m_tbPositionOffsetX.IncrementPercent = 1D;
            this.m_tbPositionOffsetX.Location = new System.Drawing.Point(400, 0);
            this.m_tbPositionOffsetX.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.m_tbPositionOffsetX.Name = "m_tbPositionOffsetX";
            this.m_tbPositionOffsetX.PrefixRange = null;
            this.m_tbPositionOffsetX.Size = new System.Drawing.Size(60, 20);
            this.m_tbPositionOffsetX.TabIndex = 17;
            // 
            // m_tbPositionOffsetY
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 5E-05D;
            dataValue8.RangeMin = -5E-05D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 3;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 0D;
            this.m_tbPositionOffsetY.DataValue = dataValue8;
            this.m_tbPositionOffsetY.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPositionOffsetY.IncrementMin = 0D;
            this.m_tbPositionOffsetY.IncrementPercent = 1D;
            this.m_tbPositionOffsetY.Location = new System.Drawing.Point(400, 21);
            this.m_tbPositionOffsetY.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbPositionOffsetY.Name = "m_tbPositionOffsetY";
            this.m_tbPositionOffsetY.PrefixRange = null;
            this.m_tbPositionOffsetY.Size = new System.Drawing.Size(60, 20);
            this.m_tbPositionOffsetY.TabIndex = 19;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbConfig, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 39);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(475, 93);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // m_gbConfig
            // 
            this.m_gbConfig.AutoSize = true;
            this.m_gbConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbConfig.CanCollapse = false;
            this.m_gbConfig.CanResize = false;
            this.m_gbConfig.CollapseWidth = 15;
            this.m_gbConfig.Controls.Add(this.tableLayoutPanel2);
            this.m_gbConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbConfig.Enabled = false;
            this.m_gbConfig.Expanded = true;
            this.m_gbConfig.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbConfig.FillColor = System.Drawing.Color.LightGray;
            this.m_gbConfig.Location = new System.Drawing.Point(3, 3);
            this.m_gbConfig.MinimumExpandWidth = 20;
            this.m_gbConfig.Name = "m_gbConfig";
            this.m_gbConfig.Size = new System.Drawing.Size(470, 87);
            this.m_gbConfig.TabIndex = 0;
            this.m_gbConfig.TabStop = false;
            this.m_gbConfig.Text = "Configuration";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 8;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_tbPositionOffsetY, 7, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbResolutionY, 5, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbPositionOffsetX, 7, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbResolutionX, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbScanAngle, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.label21, 6, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbHeight, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbWidth, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label22, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbScanRate, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label14, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.label18, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.label16, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.label19, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label23, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_tbAltScanRate, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelAltScanRate, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkAsymScan, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelScanRate, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(4, 17);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(460, 68);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.LightGray;
            this.label21.Location = new System.Drawing.Point(386, 24);
            this.label21.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(14, 13);
            this.label21.TabIndex = 18;
            this.label21.Text = "Y";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.LightGray;
            this.label22.Location = new System.Drawing.Point(355, 3);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(45, 13);
            this.label22.TabIndex = 16;
            this.label22.Text = "Offset X";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.LightGray;
            this.label14.Location = new System.Drawing.Point(274, 24);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(14, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Y";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.LightGray;
            this.label18.Location = new System.Drawing.Point(138, 24);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(38, 13);
            this.label18.TabIndex = 8;
            this.label18.Text = "Height";
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.LightGray;
            this.label16.Location = new System.Drawing.Point(249, 3);
            this.label16.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Res. X";
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.LightGray;
            this.label19.Location = new System.Drawing.Point(141, 3);
            this.label19.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(35, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "Width";
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.LightGray;
            this.label23.Location = new System.Drawing.Point(142, 48);
            this.label23.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(34, 13);
            this.label23.TabIndex = 10;
            this.label23.Text = "Angle";
            this.label23.Visible = false;
            // 
            // m_tbAltScanRate
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 100D;
            dataValue9.RangeMin = 0.01D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 3;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Hertz;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.Base;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 5D;
            this.m_tbAltScanRate.DataValue = dataValue9;
            this.m_tbAltScanRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAltScanRate.IncrementMin = 0D;
            this.m_tbAltScanRate.IncrementPercent = 1D;
            this.m_tbAltScanRate.Location = new System.Drawing.Point(64, 21);
            this.m_tbAltScanRate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.m_tbAltScanRate.Name = "m_tbAltScanRate";
            this.m_tbAltScanRate.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.Base};
            this.m_tbAltScanRate.Size = new System.Drawing.Size(60, 20);
            this.m_tbAltScanRate.TabIndex = 3;
            this.m_tbAltScanRate.Visible = false;
            // 
            // labelAltScanRate
            // 
            this.labelAltScanRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAltScanRate.AutoSize = true;
            this.labelAltScanRate.BackColor = System.Drawing.Color.LightGray;
            this.labelAltScanRate.Location = new System.Drawing.Point(19, 24);
            this.labelAltScanRate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.labelAltScanRate.Name = "labelAltScanRate";
            this.labelAltScanRate.Size = new System.Drawing.Size(45, 13);
            this.labelAltScanRate.TabIndex = 2;
            this.labelAltScanRate.Text = "Retrace";
            this.labelAltScanRate.Visible = false;
            // 
            // chkAsymScan
            // 
            this.chkAsymScan.AutoSize = true;
            this.chkAsymScan.Location = new System.Drawing.Point(64, 48);
            this.chkAsymScan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.chkAsymScan.Name = "chkAsymScan";
            this.chkAsymScan.Size = new System.Drawing.Size(15, 14);
            this.chkAsymScan.TabIndex = 5;
            this.chkAsymScan.UseVisualStyleBackColor = true;
            this.chkAsymScan.CheckedChanged += new System.EventHandler(this.chkAsymScan_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(11, 48);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Split Rate";
            // 
            // labelScanRate
            // 
            this.labelScanRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelScanRate.BackColor = System.Drawing.Color.LightGray;
            this.labelScanRate.Location = new System.Drawing.Point(3, 3);
            this.labelScanRate.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.labelScanRate.Name = "labelScanRate";
            this.labelScanRate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelScanRate.Size = new System.Drawing.Size(61, 13);
            this.labelScanRate.TabIndex = 0;
            this.labelScanRate.Text = "Trace Rate";
            // 
            // ControlPanelScanSimple
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_toolStrip);
            this.DoubleBuffered = true;
            this.Name = "ControlPanelScanSimple";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.Size = new System.Drawing.Size(477, 132);
            this.Title = "Scan";
            this.TitleColor = System.Drawing.Color.YellowGreen;
            this.Load += new System.EventHandler(this.ControlPanelScanSimple_Load);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolutionX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolutionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScanRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScanAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPositionOffsetX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPositionOffsetY)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_gbConfig.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAltScanRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AnalysisStudio.Controls.ClickToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScan;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonStop;
        private Lorvovia.Metric.DataTextBox m_tbHeight;
        private Lorvovia.Metric.DataTextBox m_tbScanRate;
        private Lorvovia.Metric.DataTextBox m_tbPositionOffsetX;
        private Lorvovia.Metric.DataTextBox m_tbPositionOffsetY;
        private Lorvovia.Metric.DataTextBox m_tbWidth;
        private Lorvovia.Metric.DataTextBox m_tbResolutionX;
        private Lorvovia.Metric.DataTextBox m_tbResolutionY;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonFrameUp;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonFrameDown;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanAtLocation;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanUp;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonScanDown;
        private Lorvovia.Metric.DataTextBox m_tbScanAngle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelScanRate;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private Lorvovia.Metric.DataTextBox m_tbAltScanRate;
        private System.Windows.Forms.Label labelAltScanRate;
        private System.Windows.Forms.CheckBox chkAsymScan;
        private System.Windows.Forms.Label label1;
    }
}
