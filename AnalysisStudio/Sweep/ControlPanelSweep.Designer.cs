namespace AnalysisStudio.Sweep {
    partial class ControlPanelSweep {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelSweep));
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit15 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit16 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit17 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit18 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            this.m_gbGeneral = new Lorvovia.Controls.ControlTAGroupBox();
            this.laserIndicatorPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelLaser = new System.Windows.Forms.Label();
            this.laserLed = new Lorvovia.Controls.ControlTAMeterBar();
            this.m_cbSweepChannel = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_chkSweepWithZFeedback = new System.Windows.Forms.CheckBox();
            this.m_tbDataRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbSweepRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbEnd = new Lorvovia.Metric.DataTextBox();
            this.m_tbStart = new Lorvovia.Metric.DataTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_gbTrigger = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_tbPeakDelta = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_cbTriggerChannel = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbAverages = new Lorvovia.Metric.DataTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_chkEnableTrigger = new System.Windows.Forms.CheckBox();
            this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_toolStripButtonSweep = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorArray = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonArray = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.separatorIRControls = new System.Windows.Forms.ToolStripSeparator();
            this.btnStartIR = new System.Windows.Forms.ToolStripButton();
            this.btnStopIR = new System.Windows.Forms.ToolStripButton();
            this.m_gbTrigger2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_tbPeakDelta2 = new Lorvovia.Metric.DataTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.m_cbTriggerChannel2 = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue2 = new Lorvovia.Metric.DataTextBox();
            this.m_tbAverages2 = new Lorvovia.Metric.DataTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.m_chkEnableTrigger2 = new System.Windows.Forms.CheckBox();
            this.m_gbGeneral.SuspendLayout();
            this.laserIndicatorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSweepRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStart)).BeginInit();
            this.m_gbTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.m_gbTrigger2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages2)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbGeneral
            // 
            this.m_gbGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbGeneral.CanCollapse = true;
            this.m_gbGeneral.CanResize = false;
            this.m_gbGeneral.CollapseWidth = 15;
            this.m_gbGeneral.Controls.Add(this.laserIndicatorPanel);
            this.m_gbGeneral.Controls.Add(this.m_cbSweepChannel);
            this.m_gbGeneral.Controls.Add(this.label3);
            this.m_gbGeneral.Controls.Add(this.m_chkSweepWithZFeedback);
            this.m_gbGeneral.Controls.Add(this.m_tbDataRate);
            this.m_gbGeneral.Controls.Add(this.m_tbSweepRate);
            this.m_gbGeneral.Controls.Add(this.m_tbEnd);
            this.m_gbGeneral.Controls.Add(this.m_tbStart);
            this.m_gbGeneral.Controls.Add(this.label6);
            this.m_gbGeneral.Controls.Add(this.label5);
            this.m_gbGeneral.Controls.Add(this.label2);
            this.m_gbGeneral.Controls.Add(this.label1);
            this.m_gbGeneral.Expanded = true;
            this.m_gbGeneral.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbGeneral.FillColor = System.Drawing.Color.LightGray;
            this.m_gbGeneral.Location = new System.Drawing.Point(5, 42);
            this.m_gbGeneral.MinimumExpandWidth = 20;
            this.m_gbGeneral.Name = "m_gbGeneral";
            this.m_gbGeneral.Size = new System.Drawing.Size(229, 159);
            this.m_gbGeneral.TabIndex = 1;
            this.m_gbGeneral.TabStop = false;
            this.m_gbGeneral.Text = "General";
            // 
            // laserIndicatorPanel
            // 
            this.laserIndicatorPanel.AutoSize = true;
            this.laserIndicatorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.laserIndicatorPanel.BackColor = System.Drawing.Color.LightGray;
            this.laserIndicatorPanel.ColumnCount = 2;
            this.laserIndicatorPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.laserIndicatorPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.laserIndicatorPanel.Controls.Add(this.labelLaser, 0, 0);
            this.laserIndicatorPanel.Controls.Add(this.laserLed, 1, 0);
            this.laserIndicatorPanel.Location = new System.Drawing.Point(164, 133);
            this.laserIndicatorPanel.Name = "laserIndicatorPanel";
            this.laserIndicatorPanel.RowCount = 1;
            this.laserIndicatorPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.laserIndicatorPanel.Size = new System.Drawing.Size(59, 20);
            this.laserIndicatorPanel.TabIndex = 11;
            this.laserIndicatorPanel.Visible = false;
            // 
            // labelLaser
            // 
            this.labelLaser.AutoSize = true;
            this.labelLaser.BackColor = System.Drawing.Color.LightGray;
            this.labelLaser.Location = new System.Drawing.Point(3, 3);
            this.labelLaser.Margin = new System.Windows.Forms.Padding(3);
            this.labelLaser.Name = "labelLaser";
            this.labelLaser.Size = new System.Drawing.Size(33, 13);
            this.labelLaser.TabIndex = 0;
            this.labelLaser.Text = "Laser";
            // 
            // laserLed
            // 
            this.laserLed.BackColor = System.Drawing.Color.LightGray;
            this.laserLed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.laserLed.DisplayMode = Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.LED;
            this.laserLed.Location = new System.Drawing.Point(42, 3);
            this.laserLed.Max = 10D;
            this.laserLed.Min = 0D;
            this.laserLed.Name = "laserLed";
            this.laserLed.Size = new System.Drawing.Size(14, 14);
            this.laserLed.TabIndex = 1;
            this.laserLed.Value = 2D;
            // 
            // m_cbSweepChannel
            // 
            this.m_cbSweepChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSweepChannel.FormattingEnabled = true;
            this.m_cbSweepChannel.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbSweepChannel.Location = new System.Drawing.Point(123, 15);
            this.m_cbSweepChannel.Name = "m_cbSweepChannel";
            this.m_cbSweepChannel.Size = new System.Drawing.Size(100, 21);
            this.m_cbSweepChannel.TabIndex = 1;
            this.m_cbSweepChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbSweepChannel_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(6, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(73, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Sweep output";
            // 
            // m_chkSweepWithZFeedback
            // 
            this.m_chkSweepWithZFeedback.AutoSize = true;
            this.m_chkSweepWithZFeedback.BackColor = System.Drawing.Color.LightGray;
            this.m_chkSweepWithZFeedback.Location = new System.Drawing.Point(9, 136);
            this.m_chkSweepWithZFeedback.Name = "m_chkSweepWithZFeedback";
            this.m_chkSweepWithZFeedback.Size = new System.Drawing.Size(142, 17);
            this.m_chkSweepWithZFeedback.TabIndex = 10;
            this.m_chkSweepWithZFeedback.Text = "Sweep with Z Feedback";
            this.m_chkSweepWithZFeedback.UseVisualStyleBackColor = false;
            // 
            // m_tbDataRate
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20000D;
            dataValue1.RangeMin = 1E-06D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Point;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100D;
            this.m_tbDataRate.DataValue = dataValue1;
            this.m_tbDataRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbDataRate.IncrementMin = 0D;
            this.m_tbDataRate.IncrementPercent = 1D;
            this.m_tbDataRate.Location = new System.Drawing.Point(123, 110);
            this.m_tbDataRate.Name = "m_tbDataRate";
            this.m_tbDataRate.PrefixRange = null;
            this.m_tbDataRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbDataRate.TabIndex = 9;
            // 
            // m_tbSweepRate
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000D;
            dataValue2.RangeMin = 0.01D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1D;
            this.m_tbSweepRate.DataValue = dataValue2;
            this.m_tbSweepRate.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbSweepRate.IncrementMin = 0D;
            this.m_tbSweepRate.IncrementPercent = 1D;
            this.m_tbSweepRate.Location = new System.Drawing.Point(123, 86);
            this.m_tbSweepRate.Name = "m_tbSweepRate";
            this.m_tbSweepRate.PrefixRange = null;
            this.m_tbSweepRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbSweepRate.TabIndex = 7;
            // 
            // m_tbEnd
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 10D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 10D;
            this.m_tbEnd.DataValue = dataValue3;
            this.m_tbEnd.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbEnd.IncrementMin = 0D;
            this.m_tbEnd.IncrementPercent = 1D;
            this.m_tbEnd.Location = new System.Drawing.Point(123, 63);
            this.m_tbEnd.Name = "m_tbEnd";
            this.m_tbEnd.PrefixRange = null;
            this.m_tbEnd.Size = new System.Drawing.Size(100, 20);
            this.m_tbEnd.TabIndex = 5;
            // 
            // m_tbStart
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 10D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 3;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbStart.DataValue = dataValue4;
            this.m_tbStart.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbStart.IncrementMin = 0D;
            this.m_tbStart.IncrementPercent = 1D;
            this.m_tbStart.Location = new System.Drawing.Point(123, 40);
            this.m_tbStart.Name = "m_tbStart";
            this.m_tbStart.PrefixRange = null;
            this.m_tbStart.Size = new System.Drawing.Size(100, 20);
            this.m_tbStart.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(6, 113);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Data Rate";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.Location = new System.Drawing.Point(6, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "End";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(6, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Rate";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LightGray;
            this.label1.Location = new System.Drawing.Point(6, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Start";
            // 
            // m_gbTrigger
            // 
            this.m_gbTrigger.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbTrigger.CanCollapse = true;
            this.m_gbTrigger.CanResize = false;
            this.m_gbTrigger.CollapseWidth = 15;
            this.m_gbTrigger.Controls.Add(this.m_tbPeakDelta);
            this.m_gbTrigger.Controls.Add(this.label11);
            this.m_gbTrigger.Controls.Add(this.m_cbTriggerChannel);
            this.m_gbTrigger.Controls.Add(this.m_tbMinTriggerValue);
            this.m_gbTrigger.Controls.Add(this.m_tbAverages);
            this.m_gbTrigger.Controls.Add(this.label9);
            this.m_gbTrigger.Controls.Add(this.label8);
            this.m_gbTrigger.Controls.Add(this.label10);
            this.m_gbTrigger.Controls.Add(this.m_chkEnableTrigger);
            this.m_gbTrigger.Expanded = true;
            this.m_gbTrigger.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbTrigger.FillColor = System.Drawing.Color.LightGray;
            this.m_gbTrigger.Location = new System.Drawing.Point(240, 42);
            this.m_gbTrigger.MinimumExpandWidth = 20;
            this.m_gbTrigger.Name = "m_gbTrigger";
            this.m_gbTrigger.Size = new System.Drawing.Size(229, 159);
            this.m_gbTrigger.TabIndex = 2;
            this.m_gbTrigger.TabStop = false;
            this.m_gbTrigger.Text = "Triggered Abort";
            // 
            // m_tbPeakDelta
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 10D;
            dataValue5.RangeMin = -10D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 0.25D;
            this.m_tbPeakDelta.DataValue = dataValue5;
            this.m_tbPeakDelta.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPeakDelta.IncrementMin = 0D;
            this.m_tbPeakDelta.IncrementPercent = 1D;
            this.m_tbPeakDelta.Location = new System.Drawing.Point(122, 110);
            this.m_tbPeakDelta.Name = "m_tbPeakDelta";
            this.m_tbPeakDelta.PrefixRange = null;
            this.m_tbPeakDelta.Size = new System.Drawing.Size(100, 20);
            this.m_tbPeakDelta.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.LightGray;
            this.label11.Location = new System.Drawing.Point(6, 113);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Max (Peak - Average)";
            // 
            // m_cbTriggerChannel
            // 
            this.m_cbTriggerChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTriggerChannel.FormattingEnabled = true;
            this.m_cbTriggerChannel.Items.AddRange(new object[] {
            "Disabled",
            "Vheat",
            "Vi",
            "Vs",
            "Vr",
            "Vpwr",
            "Vdef",
            "Vsmpvref",
            "PwrDelta",
            "FbOut"});
            this.m_cbTriggerChannel.Location = new System.Drawing.Point(123, 40);
            this.m_cbTriggerChannel.Name = "m_cbTriggerChannel";
            this.m_cbTriggerChannel.Size = new System.Drawing.Size(100, 21);
            this.m_cbTriggerChannel.TabIndex = 2;
            this.m_cbTriggerChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbTriggerChannel_SelectedIndexChanged);
            // 
            // m_tbMinTriggerValue
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 10D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 3;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbMinTriggerValue.DataValue = dataValue6;
            this.m_tbMinTriggerValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbMinTriggerValue.IncrementMin = 0D;
            this.m_tbMinTriggerValue.IncrementPercent = 1D;
            this.m_tbMinTriggerValue.Location = new System.Drawing.Point(123, 87);
            this.m_tbMinTriggerValue.Name = "m_tbMinTriggerValue";
            this.m_tbMinTriggerValue.PrefixRange = null;
            this.m_tbMinTriggerValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbMinTriggerValue.TabIndex = 6;
            // 
            // m_tbAverages
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 5000D;
            dataValue7.RangeMin = 0.001D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0.001D;
            this.m_tbAverages.DataValue = dataValue7;
            this.m_tbAverages.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAverages.IncrementMin = 0D;
            this.m_tbAverages.IncrementPercent = 1D;
            this.m_tbAverages.Location = new System.Drawing.Point(123, 64);
            this.m_tbAverages.Name = "m_tbAverages";
            this.m_tbAverages.PrefixRange = null;
            this.m_tbAverages.Size = new System.Drawing.Size(100, 20);
            this.m_tbAverages.TabIndex = 4;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.LightGray;
            this.label9.Location = new System.Drawing.Point(6, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Minimum";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.LightGray;
            this.label8.Location = new System.Drawing.Point(6, 43);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Input";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.LightGray;
            this.label10.Location = new System.Drawing.Point(6, 67);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(73, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = "Average Time";
            // 
            // m_chkEnableTrigger
            // 
            this.m_chkEnableTrigger.AutoSize = true;
            this.m_chkEnableTrigger.BackColor = System.Drawing.Color.LightGray;
            this.m_chkEnableTrigger.Location = new System.Drawing.Point(9, 19);
            this.m_chkEnableTrigger.Name = "m_chkEnableTrigger";
            this.m_chkEnableTrigger.Size = new System.Drawing.Size(130, 17);
            this.m_chkEnableTrigger.TabIndex = 0;
            this.m_chkEnableTrigger.Text = "Enable triggered abort";
            this.m_chkEnableTrigger.UseVisualStyleBackColor = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonSweep,
            this.m_toolStripButtonAbort,
            this.toolStripSeparatorArray,
            this.m_toolStripButtonArray,
            this.toolStripSeparator2,
            this.m_toolStripButtonSettings,
            this.separatorIRControls,
            this.btnStartIR,
            this.btnStopIR});
            this.toolStrip1.Location = new System.Drawing.Point(2, 14);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(708, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_toolStripButtonSweep
            // 
            this.m_toolStripButtonSweep.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonSweep.Image")));
            this.m_toolStripButtonSweep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonSweep.Name = "m_toolStripButtonSweep";
            this.m_toolStripButtonSweep.Size = new System.Drawing.Size(61, 22);
            this.m_toolStripButtonSweep.Text = "Sweep";
            this.m_toolStripButtonSweep.ToolTipText = "Start a sweep and collect data";
            this.m_toolStripButtonSweep.Click += new System.EventHandler(this.m_toolStripButtonRamp_Click);
            // 
            // m_toolStripButtonAbort
            // 
            this.m_toolStripButtonAbort.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonAbort.Image")));
            this.m_toolStripButtonAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonAbort.Name = "m_toolStripButtonAbort";
            this.m_toolStripButtonAbort.Size = new System.Drawing.Size(57, 22);
            this.m_toolStripButtonAbort.Text = "Abort";
            this.m_toolStripButtonAbort.ToolTipText = "Abort the current sweep";
            this.m_toolStripButtonAbort.Click += new System.EventHandler(this.m_toolStripButtonAbort_Click);
            // 
            // toolStripSeparatorArray
            // 
            this.toolStripSeparatorArray.Name = "toolStripSeparatorArray";
            this.toolStripSeparatorArray.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparatorArray.Visible = false;
            // 
            // m_toolStripButtonArray
            // 
            this.m_toolStripButtonArray.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonArray.Image")));
            this.m_toolStripButtonArray.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonArray.Name = "m_toolStripButtonArray";
            this.m_toolStripButtonArray.Size = new System.Drawing.Size(55, 22);
            this.m_toolStripButtonArray.Text = "Array";
            this.m_toolStripButtonArray.Visible = false;
            this.m_toolStripButtonArray.Click += new System.EventHandler(this.m_toolStripButtonArray_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_toolStripButtonSettings
            // 
            this.m_toolStripButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonSettings.Image")));
            this.m_toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_toolStripButtonSettings.Name = "m_toolStripButtonSettings";
            this.m_toolStripButtonSettings.Size = new System.Drawing.Size(69, 22);
            this.m_toolStripButtonSettings.Text = "Settings";
            this.m_toolStripButtonSettings.Click += new System.EventHandler(this.m_toolStripButtonSettings_Click);
            // 
            // separatorIRControls
            // 
            this.separatorIRControls.Name = "separatorIRControls";
            this.separatorIRControls.Size = new System.Drawing.Size(6, 25);
            this.separatorIRControls.Visible = false;
            // 
            // btnStartIR
            // 
            this.btnStartIR.Image = ((System.Drawing.Image)(resources.GetObject("btnStartIR.Image")));
            this.btnStartIR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartIR.Name = "btnStartIR";
            this.btnStartIR.Size = new System.Drawing.Size(64, 22);
            this.btnStartIR.Text = "Start IR";
            this.btnStartIR.Visible = false;
            this.btnStartIR.Click += new System.EventHandler(this.btnStartIR_Click);
            // 
            // btnStopIR
            // 
            this.btnStopIR.Image = ((System.Drawing.Image)(resources.GetObject("btnStopIR.Image")));
            this.btnStopIR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStopIR.Name = "btnStopIR";
            this.btnStopIR.Size = new System.Drawing.Size(64, 22);
            this.btnStopIR.Text = "Stop IR";
            this.btnStopIR.Visible = false;
            this.btnStopIR.Click += new System.EventHandler(this.btnStopIR_Click);
            // 
            // m_gbTrigger2
            // 
            this.m_gbTrigger2.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbTrigger2.CanCollapse = true;
            this.m_gbTrigger2.CanResize = false;
            this.m_gbTrigger2.CollapseWidth = 15;
            this.m_gbTrigger2.Controls.Add(this.m_tbPeakDelta2);
            this.m_gbTrigger2.Controls.Add(this.label12);
            this.m_gbTrigger2.Controls.Add(this.m_cbTriggerChannel2);
            this.m_gbTrigger2.Controls.Add(this.m_tbMinTriggerValue2);
            this.m_gbTrigger2.Controls.Add(this.m_tbAverages2);
            this.m_gbTrigger2.Controls.Add(this.label13);
            this.m_gbTrigger2.Controls.Add(this.label14);
            this.m_gbTrigger2.Controls.Add(this.label15);
            this.m_gbTrigger2.Controls.Add(this.m_chkEnableTrigger2);
            this.m_gbTrigger2.Enabled = false;
            this.m_gbTrigger2.Expanded = true;
            this.m_gbTrigger2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbTrigger2.FillColor = System.Drawing.Color.LightGray;
            this.m_gbTrigger2.Location = new System.Drawing.Point(475, 42);
            this.m_gbTrigger2.MinimumExpandWidth = 20;
            this.m_gbTrigger2.Name = "m_gbTrigger2";
            this.m_gbTrigger2.Size = new System.Drawing.Size(229, 159);
            this.m_gbTrigger2.TabIndex = 3;
            this.m_gbTrigger2.TabStop = false;
            this.m_gbTrigger2.Text = "2nd Trigger";
            // 
            // m_tbPeakDelta2
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 10D;
            dataValue8.RangeMin = -10D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 3;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 0.25D;
            this.m_tbPeakDelta2.DataValue = dataValue8;
            this.m_tbPeakDelta2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPeakDelta2.IncrementMin = 0D;
            this.m_tbPeakDelta2.IncrementPercent = 1D;
            this.m_tbPeakDelta2.Location = new System.Drawing.Point(122, 110);
            this.m_tbPeakDelta2.Name = "m_tbPeakDelta2";
            this.m_tbPeakDelta2.PrefixRange = null;
            this.m_tbPeakDelta2.Size = new System.Drawing.Size(100, 20);
            this.m_tbPeakDelta2.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.LightGray;
            this.label12.Location = new System.Drawing.Point(6, 113);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Max (Peak - Average)";
            // 
            // m_cbTriggerChannel2
            // 
            this.m_cbTriggerChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTriggerChannel2.FormattingEnabled = true;
            this.m_cbTriggerChannel2.Items.AddRange(new object[] {
            "Disabled",
            "Vheat",
            "Vi",
            "Vs",
            "Vr",
            "Vpwr",
            "Vdef",
            "Vsmpvref",
            "PwrDelta",
            "FbOut"});
            this.m_cbTriggerChannel2.Location = new System.Drawing.Point(123, 40);
            this.m_cbTriggerChannel2.Name = "m_cbTriggerChannel2";
            this.m_cbTriggerChannel2.Size = new System.Drawing.Size(100, 21);
            this.m_cbTriggerChannel2.TabIndex = 2;
            // 
            // m_tbMinTriggerValue2
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 10D;
            dataValue9.RangeMin = 0D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 3;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 0D;
            this.m_tbMinTriggerValue2.DataValue = dataValue9;
            this.m_tbMinTriggerValue2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbMinTriggerValue2.IncrementMin = 0D;
            this.m_tbMinTriggerValue2.IncrementPercent = 1D;
            this.m_tbMinTriggerValue2.Location = new System.Drawing.Point(123, 87);
            this.m_tbMinTriggerValue2.Name = "m_tbMinTriggerValue2";
            this.m_tbMinTriggerValue2.PrefixRange = null;
            this.m_tbMinTriggerValue2.Size = new System.Drawing.Size(100, 20);
            this.m_tbMinTriggerValue2.TabIndex = 6;
            // 
            // m_tbAverages2
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 5000D;
            dataValue10.RangeMin = 0.001D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 3;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 0.001D;
            this.m_tbAverages2.DataValue = dataValue10;
            this.m_tbAverages2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAverages2.IncrementMin = 0D;
            this.m_tbAverages2.IncrementPercent = 1D;
            this.m_tbAverages2.Location = new System.Drawing.Point(123, 64);
            this.m_tbAverages2.Name = "m_tbAverages2";
            this.m_tbAverages2.PrefixRange = null;
            this.m_tbAverages2.Size = new System.Drawing.Size(100, 20);
            this.m_tbAverages2.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.LightGray;
            this.label13.Location = new System.Drawing.Point(6, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 5;
            this.label13.Text = "Minimum";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.LightGray;
            this.label14.Location = new System.Drawing.Point(6, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Input";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.LightGray;
            this.label15.Location = new System.Drawing.Point(6, 67);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Average Time";
            // 
            // m_chkEnableTrigger2
            // 
            this.m_chkEnableTrigger2.AutoSize = true;
            this.m_chkEnableTrigger2.BackColor = System.Drawing.Color.LightGray;
            this.m_chkEnableTrigger2.Location = new System.Drawing.Point(9, 19);
            this.m_chkEnableTrigger2.Name = "m_chkEnableTrigger2";
            this.m_chkEnableTrigger2.Size = new System.Drawing.Size(136, 17);
            this.m_chkEnableTrigger2.TabIndex = 0;
            this.m_chkEnableTrigger2.Text = "Enabled triggered abort";
            this.m_chkEnableTrigger2.UseVisualStyleBackColor = false;
            // 
            // ControlPanelSweep
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_gbGeneral);
            this.Controls.Add(this.m_gbTrigger);
            this.Controls.Add(this.m_gbTrigger2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ControlPanelSweep";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.Size = new System.Drawing.Size(710, 209);
            this.Title = "Sweep controls";
            this.TitleColor = System.Drawing.Color.SaddleBrown;
            this.TitleTextColor = System.Drawing.Color.White;
            this.m_gbGeneral.ResumeLayout(false);
            this.m_gbGeneral.PerformLayout();
            this.laserIndicatorPanel.ResumeLayout(false);
            this.laserIndicatorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDataRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSweepRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStart)).EndInit();
            this.m_gbTrigger.ResumeLayout(false);
            this.m_gbTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.m_gbTrigger2.ResumeLayout(false);
            this.m_gbTrigger2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPeakDelta2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Lorvovia.Controls.ControlTAGroupBox m_gbGeneral;
        private Lorvovia.Controls.ControlTAGroupBox m_gbTrigger;
        private Lorvovia.Metric.DataTextBox m_tbStart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox m_tbDataRate;
        private Lorvovia.Metric.DataTextBox m_tbSweepRate;
        private Lorvovia.Metric.DataTextBox m_tbEnd;
        private Lorvovia.Metric.DataTextBox m_tbMinTriggerValue;
        private Lorvovia.Metric.DataTextBox m_tbAverages;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox m_chkEnableTrigger;
        private AnalysisStudio.Controls.ClickToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonSweep;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonAbort;
        private System.Windows.Forms.ComboBox m_cbTriggerChannel;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Metric.DataTextBox m_tbPeakDelta;
        private Lorvovia.Controls.ControlTAGroupBox m_gbTrigger2;
        private Lorvovia.Metric.DataTextBox m_tbPeakDelta2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox m_cbTriggerChannel2;
        private Lorvovia.Metric.DataTextBox m_tbMinTriggerValue2;
        private Lorvovia.Metric.DataTextBox m_tbAverages2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox m_chkEnableTrigger2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorArray;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonSettings;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonArray;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.CheckBox m_chkSweepWithZFeedback;
        private System.Windows.Forms.ComboBox m_cbSweepChannel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripSeparator separatorIRControls;
        private System.Windows.Forms.ToolStripButton btnStartIR;
        private System.Windows.Forms.ToolStripButton btnStopIR;
        private System.Windows.Forms.TableLayoutPanel laserIndicatorPanel;
        private System.Windows.Forms.Label labelLaser;
        private Lorvovia.Controls.ControlTAMeterBar laserLed;
    }
}
