namespace AnalysisStudio.NuDMA
{
    partial class ControlPanelNuDMASettings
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
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue5 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue6 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit6 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit10 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit10 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue11 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue12 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue13 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit denominatorUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisStudio.NuDMA.ControlPanelNuDMASettings));
            this.m_lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_cbHighPower = new System.Windows.Forms.CheckBox();
            this.m_rbModeMirror = new System.Windows.Forms.RadioButton();
            this.m_rbModeDual = new System.Windows.Forms.RadioButton();
            this.m_rbModeSingle = new System.Windows.Forms.RadioButton();
            this.m_chkRingHighPassFilter = new System.Windows.Forms.CheckBox();
            this.m_chkRingGain10X = new System.Windows.Forms.CheckBox();
            this.m_tbForceMaxDef = new Lorvovia.Metric.DataTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.m_tbForceMaxFreeAirDef = new Lorvovia.Metric.DataTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_numPreCurves = new Lorvovia.Metric.DataTextBox();
            this.m_tbForceIGain = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbForcePGain = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbTriggerPeakDelta1 = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbTriggerChannel1 = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue1 = new Lorvovia.Metric.DataTextBox();
            this.m_tbTriggerAverages1 = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_tbTriggerPeakDelta2 = new Lorvovia.Metric.DataTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.m_cbTriggerChannel2 = new System.Windows.Forms.ComboBox();
            this.m_tbMinTriggerValue2 = new Lorvovia.Metric.DataTextBox();
            this.m_tbTriggerAverages2 = new Lorvovia.Metric.DataTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.m_rbFeedbackResistance = new System.Windows.Forms.RadioButton();
            this.m_tbIGain = new Lorvovia.Metric.DataTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.m_rbFeedbackNone = new System.Windows.Forms.RadioButton();
            this.m_tbPGain = new Lorvovia.Metric.DataTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.m_rbFeedbackPower = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackDual = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cbChannel4 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_cbChannel3 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_cbChannel2 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_cbChannel1 = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbTriggeredAbort = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableTriggeredAbort2 = new System.Windows.Forms.CheckBox();
            this.chkEnableTriggeredAbort1 = new System.Windows.Forms.CheckBox();
            this.gbForceFeedback = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.gbFeedback = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.gbInput = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxFreeAirDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numPreCurves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceIGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForcePGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerPeakDelta1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerAverages1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerPeakDelta2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerAverages2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbTriggeredAbort.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.gbForceFeedback.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.gbFeedback.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.gbOptions.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.gbInput.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.gbMode.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lnkShowAdvancedOptions
            // 
            this.m_lnkShowAdvancedOptions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_lnkShowAdvancedOptions.AutoSize = true;
            this.m_lnkShowAdvancedOptions.Location = new System.Drawing.Point(212, 3);
            this.m_lnkShowAdvancedOptions.Name = "m_lnkShowAdvancedOptions";
            this.m_lnkShowAdvancedOptions.Size = new System.Drawing.Size(122, 13);
            this.m_lnkShowAdvancedOptions.TabIndex = 100;
            this.m_lnkShowAdvancedOptions.TabStop = true;
            this.m_lnkShowAdvancedOptions.Text = "Show advanced options";
            this.m_lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvancedOptions_LinkClicked);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(128, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 900;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_cbHighPower
            // 
            this.m_cbHighPower.AutoSize = true;
            this.m_cbHighPower.BackColor = System.Drawing.Color.Transparent;
            this.m_cbHighPower.Location = new System.Drawing.Point(9, 3);
            this.m_cbHighPower.Name = "m_cbHighPower";
            this.m_cbHighPower.Size = new System.Drawing.Size(147, 17);
            this.m_cbHighPower.TabIndex = 3;
            this.m_cbHighPower.Text = "High Power Mode Enable";
            this.m_cbHighPower.UseVisualStyleBackColor = false;
            // 
            // m_rbModeMirror
            // 
            this.m_rbModeMirror.AutoSize = true;
            this.m_rbModeMirror.BackColor = System.Drawing.Color.Transparent;
            this.m_rbModeMirror.Enabled = false;
            this.m_rbModeMirror.Location = new System.Drawing.Point(132, 3);
            this.m_rbModeMirror.Name = "m_rbModeMirror";
            this.m_rbModeMirror.Size = new System.Drawing.Size(51, 17);
            this.m_rbModeMirror.TabIndex = 2;
            this.m_rbModeMirror.TabStop = true;
            this.m_rbModeMirror.Text = "Mirror";
            this.m_rbModeMirror.UseVisualStyleBackColor = false;
            this.m_rbModeMirror.Visible = false;
            this.m_rbModeMirror.CheckedChanged += new System.EventHandler(this.m_rbModeMirror_CheckedChanged);
            // 
            // m_rbModeDual
            // 
            this.m_rbModeDual.AutoSize = true;
            this.m_rbModeDual.BackColor = System.Drawing.Color.Transparent;
            this.m_rbModeDual.Location = new System.Drawing.Point(72, 3);
            this.m_rbModeDual.Name = "m_rbModeDual";
            this.m_rbModeDual.Size = new System.Drawing.Size(54, 17);
            this.m_rbModeDual.TabIndex = 1;
            this.m_rbModeDual.TabStop = true;
            this.m_rbModeDual.Text = "SThM";
            this.m_rbModeDual.UseVisualStyleBackColor = false;
            this.m_rbModeDual.CheckedChanged += new System.EventHandler(this.m_rbModeDual_CheckedChanged);
            // 
            // m_rbModeSingle
            // 
            this.m_rbModeSingle.AutoSize = true;
            this.m_rbModeSingle.BackColor = System.Drawing.Color.Transparent;
            this.m_rbModeSingle.Location = new System.Drawing.Point(3, 3);
            this.m_rbModeSingle.Name = "m_rbModeSingle";
            this.m_rbModeSingle.Size = new System.Drawing.Size(63, 17);
            this.m_rbModeSingle.TabIndex = 0;
            this.m_rbModeSingle.TabStop = true;
            this.m_rbModeSingle.Text = "nanoTA";
            this.m_rbModeSingle.UseVisualStyleBackColor = false;
            this.m_rbModeSingle.CheckedChanged += new System.EventHandler(this.m_rbModeSingle_CheckedChanged);
            // 
            // m_chkRingHighPassFilter
            // 
            this.m_chkRingHighPassFilter.AutoSize = true;
            this.m_chkRingHighPassFilter.BackColor = System.Drawing.Color.Transparent;
            this.m_chkRingHighPassFilter.Location = new System.Drawing.Point(9, 49);
            this.m_chkRingHighPassFilter.Name = "m_chkRingHighPassFilter";
            this.m_chkRingHighPassFilter.Size = new System.Drawing.Size(95, 17);
            this.m_chkRingHighPassFilter.TabIndex = 3;
            this.m_chkRingHighPassFilter.Text = "High pass filter";
            this.m_chkRingHighPassFilter.UseVisualStyleBackColor = false;
            this.m_chkRingHighPassFilter.CheckedChanged += new System.EventHandler(this.m_chkRingHighPassFilter_CheckedChanged);
            // 
            // m_chkRingGain10X
            // 
            this.m_chkRingGain10X.AutoSize = true;
            this.m_chkRingGain10X.BackColor = System.Drawing.Color.Transparent;
            this.m_chkRingGain10X.Location = new System.Drawing.Point(9, 26);
            this.m_chkRingGain10X.Name = "m_chkRingGain10X";
            this.m_chkRingGain10X.Size = new System.Drawing.Size(66, 17);
            this.m_chkRingGain10X.TabIndex = 2;
            this.m_chkRingGain10X.Text = "10x gain";
            this.m_chkRingGain10X.UseVisualStyleBackColor = false;
            this.m_chkRingGain10X.CheckedChanged += new System.EventHandler(this.m_chkRingGain10X_CheckedChanged);
            // 
            // m_tbForceMaxDef
            // 
            denominatorUnit1.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = denominatorUnit1;
            dataValue1.RangeMax = 10D;
            dataValue1.RangeMin = -10D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 2;
            dataUnit1.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit1;
            dataValue1.Value = 10D;
            this.m_tbForceMaxDef.DataValue = dataValue1;
            this.m_tbForceMaxDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForceMaxDef.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbForceMaxDef.IncrementMin = 0D;
            this.m_tbForceMaxDef.IncrementPercent = 1D;
            this.m_tbForceMaxDef.Location = new System.Drawing.Point(173, 72);
            this.m_tbForceMaxDef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForceMaxDef.Name = "m_tbForceMaxDef";
            this.m_tbForceMaxDef.PrefixRange = null;
            this.m_tbForceMaxDef.Size = new System.Drawing.Size(140, 20);
            this.m_tbForceMaxDef.TabIndex = 11;
            this.m_tbForceMaxDef.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForceMaxDef_ValueUpdated);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(9, 75);
            this.label18.Margin = new System.Windows.Forms.Padding(3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(78, 13);
            this.label18.TabIndex = 10;
            this.label18.Text = "Max Deflection";
            // 
            // m_tbForceMaxFreeAirDef
            // 
            denominatorUnit2.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = denominatorUnit2;
            dataValue2.RangeMax = 10D;
            dataValue2.RangeMin = -10D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 2;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit2;
            dataValue2.Value = 10D;
            this.m_tbForceMaxFreeAirDef.DataValue = dataValue2;
            this.m_tbForceMaxFreeAirDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForceMaxFreeAirDef.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbForceMaxFreeAirDef.IncrementMin = 0D;
            this.m_tbForceMaxFreeAirDef.IncrementPercent = 1D;
            this.m_tbForceMaxFreeAirDef.Location = new System.Drawing.Point(173, 96);
            this.m_tbForceMaxFreeAirDef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForceMaxFreeAirDef.Name = "m_tbForceMaxFreeAirDef";
            this.m_tbForceMaxFreeAirDef.PrefixRange = null;
            this.m_tbForceMaxFreeAirDef.Size = new System.Drawing.Size(140, 20);
            this.m_tbForceMaxFreeAirDef.TabIndex = 13;
            this.m_tbForceMaxFreeAirDef.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForceMaxFreeAirDef_ValueUpdated);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(9, 99);
            this.label19.Margin = new System.Windows.Forms.Padding(3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 13);
            this.label19.TabIndex = 12;
            this.label19.Text = "Max Free Air Def.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(9, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Num. Pre-Curves";
            // 
            // m_numPreCurves
            // 
            denominatorUnit3.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = denominatorUnit3;
            dataValue3.RangeMax = 1000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 0;
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit3;
            dataValue3.Value = 0D;
            this.m_numPreCurves.DataValue = dataValue3;
            this.m_numPreCurves.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_numPreCurves.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_numPreCurves.IncrementMin = 0D;
            this.m_numPreCurves.IncrementPercent = 1D;
            this.m_numPreCurves.Location = new System.Drawing.Point(173, 0);
            this.m_numPreCurves.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_numPreCurves.Name = "m_numPreCurves";
            this.m_numPreCurves.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_numPreCurves.Size = new System.Drawing.Size(140, 20);
            this.m_numPreCurves.TabIndex = 8;
            // 
            // m_tbForceIGain
            // 
            denominatorUnit4.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = denominatorUnit4;
            dataValue4.RangeMax = 1000D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 0;
            dataUnit4.Metric = Lorvovia.Metric.Metric.None;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit4;
            dataValue4.Value = 0D;
            this.m_tbForceIGain.DataValue = dataValue4;
            this.m_tbForceIGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForceIGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbForceIGain.IncrementMin = 0D;
            this.m_tbForceIGain.IncrementPercent = 1D;
            this.m_tbForceIGain.Location = new System.Drawing.Point(173, 24);
            this.m_tbForceIGain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForceIGain.Name = "m_tbForceIGain";
            this.m_tbForceIGain.PrefixRange = null;
            this.m_tbForceIGain.Size = new System.Drawing.Size(140, 20);
            this.m_tbForceIGain.TabIndex = 5;
            this.m_tbForceIGain.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForceIGain_ValueUpdated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(9, 27);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "I Gain";
            // 
            // m_tbForcePGain
            // 
            denominatorUnit5.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = denominatorUnit5;
            dataValue5.RangeMax = 1000D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 0;
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit5;
            dataValue5.Value = 0D;
            this.m_tbForcePGain.DataValue = dataValue5;
            this.m_tbForcePGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbForcePGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbForcePGain.IncrementMin = 0D;
            this.m_tbForcePGain.IncrementPercent = 1D;
            this.m_tbForcePGain.Location = new System.Drawing.Point(173, 48);
            this.m_tbForcePGain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbForcePGain.Name = "m_tbForcePGain";
            this.m_tbForcePGain.PrefixRange = null;
            this.m_tbForcePGain.Size = new System.Drawing.Size(140, 20);
            this.m_tbForcePGain.TabIndex = 7;
            this.m_tbForcePGain.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbForcePGain_ValueUpdated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(9, 51);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "P Gain";
            // 
            // m_tbTriggerPeakDelta1
            // 
            denominatorUnit6.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = denominatorUnit6;
            dataValue6.RangeMax = 10D;
            dataValue6.RangeMin = -10D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 3;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.Units = dataUnit6;
            dataValue6.Value = 0.25D;
            this.m_tbTriggerPeakDelta1.DataValue = dataValue6;
            this.m_tbTriggerPeakDelta1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbTriggerPeakDelta1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbTriggerPeakDelta1.IncrementMin = 0D;
            this.m_tbTriggerPeakDelta1.IncrementPercent = 1D;
            this.m_tbTriggerPeakDelta1.Location = new System.Drawing.Point(173, 96);
            this.m_tbTriggerPeakDelta1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbTriggerPeakDelta1.Name = "m_tbTriggerPeakDelta1";
            this.m_tbTriggerPeakDelta1.PrefixRange = null;
            this.m_tbTriggerPeakDelta1.Size = new System.Drawing.Size(140, 20);
            this.m_tbTriggerPeakDelta1.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(20, 99);
            this.label4.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Max (Peak - Average)";
            // 
            // m_cbTriggerChannel1
            // 
            this.m_cbTriggerChannel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbTriggerChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTriggerChannel1.FormattingEnabled = true;
            this.m_cbTriggerChannel1.Items.AddRange(new object[] {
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
            this.m_cbTriggerChannel1.Location = new System.Drawing.Point(173, 23);
            this.m_cbTriggerChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbTriggerChannel1.Name = "m_cbTriggerChannel1";
            this.m_cbTriggerChannel1.Size = new System.Drawing.Size(140, 21);
            this.m_cbTriggerChannel1.TabIndex = 10;
            this.m_cbTriggerChannel1.SelectedIndexChanged += new System.EventHandler(this.m_cbTriggerChannel1_SelectedIndexChanged);
            // 
            // m_tbMinTriggerValue1
            // 
            denominatorUnit7.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = denominatorUnit7;
            dataValue7.RangeMax = 10D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit7.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit7;
            dataValue7.Value = 0D;
            this.m_tbMinTriggerValue1.DataValue = dataValue7;
            this.m_tbMinTriggerValue1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbMinTriggerValue1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbMinTriggerValue1.IncrementMin = 0D;
            this.m_tbMinTriggerValue1.IncrementPercent = 1D;
            this.m_tbMinTriggerValue1.Location = new System.Drawing.Point(173, 72);
            this.m_tbMinTriggerValue1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbMinTriggerValue1.Name = "m_tbMinTriggerValue1";
            this.m_tbMinTriggerValue1.PrefixRange = null;
            this.m_tbMinTriggerValue1.Size = new System.Drawing.Size(140, 20);
            this.m_tbMinTriggerValue1.TabIndex = 12;
            // 
            // m_tbTriggerAverages1
            // 
            denominatorUnit8.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = denominatorUnit8;
            dataValue8.RangeMax = 5000D;
            dataValue8.RangeMin = 0.001D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 3;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue8.Units = dataUnit8;
            dataValue8.Value = 0.001D;
            this.m_tbTriggerAverages1.DataValue = dataValue8;
            this.m_tbTriggerAverages1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbTriggerAverages1.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbTriggerAverages1.IncrementMin = 0D;
            this.m_tbTriggerAverages1.IncrementPercent = 1D;
            this.m_tbTriggerAverages1.Location = new System.Drawing.Point(173, 48);
            this.m_tbTriggerAverages1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbTriggerAverages1.Name = "m_tbTriggerAverages1";
            this.m_tbTriggerAverages1.PrefixRange = null;
            this.m_tbTriggerAverages1.Size = new System.Drawing.Size(140, 20);
            this.m_tbTriggerAverages1.TabIndex = 11;
            this.m_tbTriggerAverages1.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(20, 75);
            this.label5.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Minimum";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(20, 26);
            this.label8.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(31, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Input";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(20, 51);
            this.label6.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Average Time";
            this.label6.Visible = false;
            // 
            // m_tbTriggerPeakDelta2
            // 
            denominatorUnit9.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = denominatorUnit9;
            dataValue9.RangeMax = 10D;
            dataValue9.RangeMin = -10D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 3;
            dataUnit9.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.Units = dataUnit9;
            dataValue9.Value = 0.25D;
            this.m_tbTriggerPeakDelta2.DataValue = dataValue9;
            this.m_tbTriggerPeakDelta2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbTriggerPeakDelta2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbTriggerPeakDelta2.IncrementMin = 0D;
            this.m_tbTriggerPeakDelta2.IncrementPercent = 1D;
            this.m_tbTriggerPeakDelta2.Location = new System.Drawing.Point(173, 222);
            this.m_tbTriggerPeakDelta2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbTriggerPeakDelta2.Name = "m_tbTriggerPeakDelta2";
            this.m_tbTriggerPeakDelta2.PrefixRange = null;
            this.m_tbTriggerPeakDelta2.Size = new System.Drawing.Size(140, 20);
            this.m_tbTriggerPeakDelta2.TabIndex = 13;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(20, 225);
            this.label12.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 13);
            this.label12.TabIndex = 21;
            this.label12.Text = "Max (Peak - Average)";
            // 
            // m_cbTriggerChannel2
            // 
            this.m_cbTriggerChannel2.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.m_cbTriggerChannel2.Location = new System.Drawing.Point(173, 149);
            this.m_cbTriggerChannel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbTriggerChannel2.Name = "m_cbTriggerChannel2";
            this.m_cbTriggerChannel2.Size = new System.Drawing.Size(140, 21);
            this.m_cbTriggerChannel2.TabIndex = 10;
            this.m_cbTriggerChannel2.SelectedIndexChanged += new System.EventHandler(this.m_cbTriggerChannel2_SelectedIndexChanged);
            // 
            // m_tbMinTriggerValue2
            // 
            denominatorUnit10.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = denominatorUnit10;
            dataValue10.RangeMax = 10D;
            dataValue10.RangeMin = 0D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.Units = dataUnit10;
            dataValue10.Value = 0D;
            this.m_tbMinTriggerValue2.DataValue = dataValue10;
            this.m_tbMinTriggerValue2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbMinTriggerValue2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbMinTriggerValue2.IncrementMin = 0D;
            this.m_tbMinTriggerValue2.IncrementPercent = 1D;
            this.m_tbMinTriggerValue2.Location = new System.Drawing.Point(173, 198);
            this.m_tbMinTriggerValue2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbMinTriggerValue2.Name = "m_tbMinTriggerValue2";
            this.m_tbMinTriggerValue2.PrefixRange = null;
            this.m_tbMinTriggerValue2.Size = new System.Drawing.Size(140, 20);
            this.m_tbMinTriggerValue2.TabIndex = 12;
            // 
            // m_tbTriggerAverages2
            // 
            denominatorUnit11.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue11.DenomUnits = denominatorUnit11;
            dataValue11.RangeMax = 5000D;
            dataValue11.RangeMin = 0.001D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 3;
            dataUnit11.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue11.Units = dataUnit11;
            dataValue11.Value = 0.001D;
            this.m_tbTriggerAverages2.DataValue = dataValue11;
            this.m_tbTriggerAverages2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbTriggerAverages2.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbTriggerAverages2.IncrementMin = 0D;
            this.m_tbTriggerAverages2.IncrementPercent = 1D;
            this.m_tbTriggerAverages2.Location = new System.Drawing.Point(173, 174);
            this.m_tbTriggerAverages2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbTriggerAverages2.Name = "m_tbTriggerAverages2";
            this.m_tbTriggerAverages2.PrefixRange = null;
            this.m_tbTriggerAverages2.Size = new System.Drawing.Size(140, 20);
            this.m_tbTriggerAverages2.TabIndex = 11;
            this.m_tbTriggerAverages2.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(20, 201);
            this.label13.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(48, 13);
            this.label13.TabIndex = 15;
            this.label13.Text = "Minimum";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(20, 152);
            this.label14.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Input";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(20, 177);
            this.label15.Margin = new System.Windows.Forms.Padding(14, 3, 3, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 14;
            this.label15.Text = "Average Time";
            this.label15.Visible = false;
            // 
            // m_rbFeedbackResistance
            // 
            this.m_rbFeedbackResistance.AutoSize = true;
            this.m_rbFeedbackResistance.BackColor = System.Drawing.Color.Transparent;
            this.m_rbFeedbackResistance.Location = new System.Drawing.Point(174, 3);
            this.m_rbFeedbackResistance.Name = "m_rbFeedbackResistance";
            this.m_rbFeedbackResistance.Size = new System.Drawing.Size(78, 17);
            this.m_rbFeedbackResistance.TabIndex = 3;
            this.m_rbFeedbackResistance.TabStop = true;
            this.m_rbFeedbackResistance.Text = "Resistance";
            this.m_rbFeedbackResistance.UseVisualStyleBackColor = false;
            // 
            // m_tbIGain
            // 
            denominatorUnit12.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue12.DenomUnits = denominatorUnit12;
            dataValue12.RangeMax = 1000D;
            dataValue12.RangeMin = 0D;
            dataValue12.ShowAllSigDigits = false;
            dataValue12.SignificantDigits = 0;
            dataUnit12.Metric = Lorvovia.Metric.Metric.None;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue12.Units = dataUnit12;
            dataValue12.Value = 0D;
            this.m_tbIGain.DataValue = dataValue12;
            this.m_tbIGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbIGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbIGain.IncrementMin = 0D;
            this.m_tbIGain.IncrementPercent = 1D;
            this.m_tbIGain.Location = new System.Drawing.Point(173, 26);
            this.m_tbIGain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbIGain.Name = "m_tbIGain";
            this.m_tbIGain.PrefixRange = null;
            this.m_tbIGain.Size = new System.Drawing.Size(140, 20);
            this.m_tbIGain.TabIndex = 5;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(9, 29);
            this.label17.Margin = new System.Windows.Forms.Padding(3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 4;
            this.label17.Text = "I Gain";
            // 
            // m_rbFeedbackNone
            // 
            this.m_rbFeedbackNone.AutoSize = true;
            this.m_rbFeedbackNone.BackColor = System.Drawing.Color.Transparent;
            this.m_rbFeedbackNone.Location = new System.Drawing.Point(3, 3);
            this.m_rbFeedbackNone.Name = "m_rbFeedbackNone";
            this.m_rbFeedbackNone.Size = new System.Drawing.Size(51, 17);
            this.m_rbFeedbackNone.TabIndex = 0;
            this.m_rbFeedbackNone.TabStop = true;
            this.m_rbFeedbackNone.Text = "None";
            this.m_rbFeedbackNone.UseVisualStyleBackColor = false;
            // 
            // m_tbPGain
            // 
            denominatorUnit13.Metric = Lorvovia.Metric.Metric.None;
            denominatorUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue13.DenomUnits = denominatorUnit13;
            dataValue13.RangeMax = 1000D;
            dataValue13.RangeMin = 0D;
            dataValue13.ShowAllSigDigits = false;
            dataValue13.SignificantDigits = 0;
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue13.Units = dataUnit13;
            dataValue13.Value = 0D;
            this.m_tbPGain.DataValue = dataValue13;
            this.m_tbPGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbPGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.None;
            this.m_tbPGain.IncrementMin = 0D;
            this.m_tbPGain.IncrementPercent = 1D;
            this.m_tbPGain.Location = new System.Drawing.Point(173, 50);
            this.m_tbPGain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_tbPGain.Name = "m_tbPGain";
            this.m_tbPGain.PrefixRange = null;
            this.m_tbPGain.Size = new System.Drawing.Size(140, 20);
            this.m_tbPGain.TabIndex = 7;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(9, 53);
            this.label16.Margin = new System.Windows.Forms.Padding(3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "P Gain";
            // 
            // m_rbFeedbackPower
            // 
            this.m_rbFeedbackPower.AutoSize = true;
            this.m_rbFeedbackPower.BackColor = System.Drawing.Color.Transparent;
            this.m_rbFeedbackPower.Location = new System.Drawing.Point(60, 3);
            this.m_rbFeedbackPower.Name = "m_rbFeedbackPower";
            this.m_rbFeedbackPower.Size = new System.Drawing.Size(55, 17);
            this.m_rbFeedbackPower.TabIndex = 1;
            this.m_rbFeedbackPower.TabStop = true;
            this.m_rbFeedbackPower.Text = "Power";
            this.m_rbFeedbackPower.UseVisualStyleBackColor = false;
            // 
            // m_rbFeedbackDual
            // 
            this.m_rbFeedbackDual.AutoSize = true;
            this.m_rbFeedbackDual.BackColor = System.Drawing.Color.Transparent;
            this.m_rbFeedbackDual.Location = new System.Drawing.Point(121, 3);
            this.m_rbFeedbackDual.Name = "m_rbFeedbackDual";
            this.m_rbFeedbackDual.Size = new System.Drawing.Size(47, 17);
            this.m_rbFeedbackDual.TabIndex = 2;
            this.m_rbFeedbackDual.TabStop = true;
            this.m_rbFeedbackDual.Text = "Dual";
            this.m_rbFeedbackDual.UseVisualStyleBackColor = false;
            this.m_rbFeedbackDual.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(9, 78);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Channel 4";
            // 
            // m_cbChannel4
            // 
            this.m_cbChannel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel4.FormattingEnabled = true;
            this.m_cbChannel4.Items.AddRange(new object[] {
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
            this.m_cbChannel4.Location = new System.Drawing.Point(167, 75);
            this.m_cbChannel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbChannel4.Name = "m_cbChannel4";
            this.m_cbChannel4.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel4.TabIndex = 7;
            this.m_cbChannel4.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel4_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(9, 53);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Channel 3";
            // 
            // m_cbChannel3
            // 
            this.m_cbChannel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel3.FormattingEnabled = true;
            this.m_cbChannel3.Items.AddRange(new object[] {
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
            this.m_cbChannel3.Location = new System.Drawing.Point(167, 50);
            this.m_cbChannel3.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbChannel3.Name = "m_cbChannel3";
            this.m_cbChannel3.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel3.TabIndex = 5;
            this.m_cbChannel3.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel3_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(9, 28);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Channel 2";
            // 
            // m_cbChannel2
            // 
            this.m_cbChannel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel2.FormattingEnabled = true;
            this.m_cbChannel2.Items.AddRange(new object[] {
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
            this.m_cbChannel2.Location = new System.Drawing.Point(167, 25);
            this.m_cbChannel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbChannel2.Name = "m_cbChannel2";
            this.m_cbChannel2.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel2.TabIndex = 3;
            this.m_cbChannel2.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel2_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(9, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Channel 1";
            // 
            // m_cbChannel1
            // 
            this.m_cbChannel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel1.FormattingEnabled = true;
            this.m_cbChannel1.Items.AddRange(new object[] {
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
            this.m_cbChannel1.Location = new System.Drawing.Point(167, 0);
            this.m_cbChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.m_cbChannel1.Name = "m_cbChannel1";
            this.m_cbChannel1.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel1.TabIndex = 1;
            this.m_cbChannel1.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel1_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbTriggeredAbort, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbForceFeedback, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.gbFeedback, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.gbOptions, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.gbInput, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbMode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_lnkShowAdvancedOptions, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(343, 879);
            this.tableLayoutPanel1.TabIndex = 904;
            // 
            // gbTriggeredAbort
            // 
            this.gbTriggeredAbort.AutoSize = true;
            this.gbTriggeredAbort.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbTriggeredAbort.Controls.Add(this.tableLayoutPanel8);
            this.gbTriggeredAbort.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbTriggeredAbort.Location = new System.Drawing.Point(9, 195);
            this.gbTriggeredAbort.Name = "gbTriggeredAbort";
            this.gbTriggeredAbort.Size = new System.Drawing.Size(325, 269);
            this.gbTriggeredAbort.TabIndex = 905;
            this.gbTriggeredAbort.TabStop = false;
            this.gbTriggeredAbort.Text = "Triggered Aborts";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel8.Controls.Add(this.m_tbTriggerPeakDelta2, 1, 9);
            this.tableLayoutPanel8.Controls.Add(this.chkEnableTriggeredAbort2, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.m_tbMinTriggerValue2, 1, 8);
            this.tableLayoutPanel8.Controls.Add(this.m_cbTriggerChannel2, 1, 6);
            this.tableLayoutPanel8.Controls.Add(this.m_tbTriggerAverages2, 1, 7);
            this.tableLayoutPanel8.Controls.Add(this.label12, 0, 9);
            this.tableLayoutPanel8.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.m_tbTriggerPeakDelta1, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.chkEnableTriggeredAbort1, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.label13, 0, 8);
            this.tableLayoutPanel8.Controls.Add(this.label6, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.label15, 0, 7);
            this.tableLayoutPanel8.Controls.Add(this.label14, 0, 6);
            this.tableLayoutPanel8.Controls.Add(this.m_tbMinTriggerValue1, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.m_cbTriggerChannel1, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.m_tbTriggerAverages1, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Padding = new System.Windows.Forms.Padding(6, 0, 6, 4);
            this.tableLayoutPanel8.RowCount = 10;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(319, 250);
            this.tableLayoutPanel8.TabIndex = 906;
            // 
            // chkEnableTriggeredAbort2
            // 
            this.chkEnableTriggeredAbort2.AutoSize = true;
            this.tableLayoutPanel8.SetColumnSpan(this.chkEnableTriggeredAbort2, 2);
            this.chkEnableTriggeredAbort2.Location = new System.Drawing.Point(9, 129);
            this.chkEnableTriggeredAbort2.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.chkEnableTriggeredAbort2.Name = "chkEnableTriggeredAbort2";
            this.chkEnableTriggeredAbort2.Size = new System.Drawing.Size(144, 17);
            this.chkEnableTriggeredAbort2.TabIndex = 907;
            this.chkEnableTriggeredAbort2.Text = "Enable Triggered Abort 2";
            this.chkEnableTriggeredAbort2.UseVisualStyleBackColor = true;
            this.chkEnableTriggeredAbort2.CheckedChanged += new System.EventHandler(this.chkEnableTriggeredAbort2_CheckedChanged);
            // 
            // chkEnableTriggeredAbort1
            // 
            this.chkEnableTriggeredAbort1.AutoSize = true;
            this.tableLayoutPanel8.SetColumnSpan(this.chkEnableTriggeredAbort1, 2);
            this.chkEnableTriggeredAbort1.Location = new System.Drawing.Point(9, 3);
            this.chkEnableTriggeredAbort1.Name = "chkEnableTriggeredAbort1";
            this.chkEnableTriggeredAbort1.Size = new System.Drawing.Size(144, 17);
            this.chkEnableTriggeredAbort1.TabIndex = 906;
            this.chkEnableTriggeredAbort1.Text = "Enable Triggered Abort 1";
            this.chkEnableTriggeredAbort1.UseVisualStyleBackColor = true;
            this.chkEnableTriggeredAbort1.CheckedChanged += new System.EventHandler(this.chkEnableTriggeredAbort1_CheckedChanged);
            // 
            // gbForceFeedback
            // 
            this.gbForceFeedback.AutoSize = true;
            this.gbForceFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbForceFeedback.Controls.Add(this.tableLayoutPanel6);
            this.gbForceFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbForceFeedback.Location = new System.Drawing.Point(9, 667);
            this.gbForceFeedback.Name = "gbForceFeedback";
            this.gbForceFeedback.Size = new System.Drawing.Size(325, 143);
            this.gbForceFeedback.TabIndex = 905;
            this.gbForceFeedback.TabStop = false;
            this.gbForceFeedback.Text = "Force Feedback";
            this.gbForceFeedback.Visible = false;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel6.Controls.Add(this.label19, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.label18, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.m_tbForceMaxDef, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.m_tbForceMaxFreeAirDef, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_numPreCurves, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_tbForceIGain, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_tbForcePGain, 1, 2);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(6, 0, 6, 4);
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(319, 124);
            this.tableLayoutPanel6.TabIndex = 906;
            // 
            // gbFeedback
            // 
            this.gbFeedback.AutoSize = true;
            this.gbFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbFeedback.Controls.Add(this.tableLayoutPanel5);
            this.gbFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFeedback.Location = new System.Drawing.Point(9, 564);
            this.gbFeedback.Name = "gbFeedback";
            this.gbFeedback.Size = new System.Drawing.Size(325, 97);
            this.gbFeedback.TabIndex = 905;
            this.gbFeedback.TabStop = false;
            this.gbFeedback.Text = "Thermal Feedback";
            this.gbFeedback.Visible = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_tbPGain, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_tbIGain, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(6, 0, 6, 4);
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(319, 78);
            this.tableLayoutPanel5.TabIndex = 906;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackNone);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackPower);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackDual);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackResistance);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(9, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.flowLayoutPanel2.MinimumSize = new System.Drawing.Size(140, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(301, 23);
            this.flowLayoutPanel2.TabIndex = 907;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.m_btnClose, 1, 0);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(6, 847);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(331, 29);
            this.tableLayoutPanel7.TabIndex = 905;
            // 
            // gbOptions
            // 
            this.gbOptions.AutoSize = true;
            this.gbOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbOptions.Controls.Add(this.tableLayoutPanel4);
            this.gbOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOptions.Location = new System.Drawing.Point(9, 470);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.gbOptions.Size = new System.Drawing.Size(325, 88);
            this.gbOptions.TabIndex = 905;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            this.gbOptions.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.m_chkRingHighPassFilter, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_cbHighPower, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_chkRingGain10X, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 13);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(313, 69);
            this.tableLayoutPanel4.TabIndex = 908;
            // 
            // gbInput
            // 
            this.gbInput.AutoSize = true;
            this.gbInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbInput.Controls.Add(this.tableLayoutPanel2);
            this.gbInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbInput.Location = new System.Drawing.Point(9, 70);
            this.gbInput.Name = "gbInput";
            this.gbInput.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.gbInput.Size = new System.Drawing.Size(325, 119);
            this.gbInput.TabIndex = 906;
            this.gbInput.TabStop = false;
            this.gbInput.Text = "Input";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel4, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel3, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(313, 100);
            this.tableLayoutPanel2.TabIndex = 905;
            // 
            // gbMode
            // 
            this.gbMode.AutoSize = true;
            this.gbMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbMode.Controls.Add(this.tableLayoutPanel3);
            this.gbMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMode.Location = new System.Drawing.Point(9, 19);
            this.gbMode.Name = "gbMode";
            this.gbMode.Padding = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.gbMode.Size = new System.Drawing.Size(325, 45);
            this.gbMode.TabIndex = 905;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "Mode";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 13);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(313, 26);
            this.tableLayoutPanel3.TabIndex = 907;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeSingle);
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeDual);
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeMirror);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(9, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(140, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(295, 23);
            this.flowLayoutPanel1.TabIndex = 906;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // ControlPanelNuDMASettings
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(343, 879);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlPanelNuDMASettings";
            this.Text = "nuDMA Settings";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceMaxFreeAirDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numPreCurves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForceIGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbForcePGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerPeakDelta1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerAverages1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerPeakDelta2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinTriggerValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTriggerAverages2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.gbTriggeredAbort.ResumeLayout(false);
            this.gbTriggeredAbort.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.gbForceFeedback.ResumeLayout(false);
            this.gbForceFeedback.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.gbFeedback.ResumeLayout(false);
            this.gbFeedback.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.gbInput.ResumeLayout(false);
            this.gbInput.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton m_rbFeedbackPower;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.RadioButton m_rbFeedbackNone;
        private Lorvovia.Metric.DataTextBox m_tbIGain;
        private Lorvovia.Metric.DataTextBox m_tbPGain;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox m_cbChannel1;
        private System.Windows.Forms.ComboBox m_cbChannel2;
        private System.Windows.Forms.ComboBox m_cbChannel3;
        private System.Windows.Forms.ComboBox m_cbChannel4;
        private System.Windows.Forms.RadioButton m_rbFeedbackDual;
        private System.Windows.Forms.RadioButton m_rbFeedbackResistance;
        private System.Windows.Forms.LinkLabel m_lnkShowAdvancedOptions;
        private System.Windows.Forms.Button m_btnClose;
        private Lorvovia.Metric.DataTextBox m_tbTriggerPeakDelta1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cbTriggerChannel1;
        private Lorvovia.Metric.DataTextBox m_tbMinTriggerValue1;
        private Lorvovia.Metric.DataTextBox m_tbTriggerAverages1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private Lorvovia.Metric.DataTextBox m_tbTriggerPeakDelta2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox m_cbTriggerChannel2;
        private Lorvovia.Metric.DataTextBox m_tbMinTriggerValue2;
        private Lorvovia.Metric.DataTextBox m_tbTriggerAverages2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private Lorvovia.Metric.DataTextBox m_tbForceIGain;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox m_tbForcePGain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton m_rbModeMirror;
        private System.Windows.Forms.RadioButton m_rbModeDual;
        private System.Windows.Forms.RadioButton m_rbModeSingle;
        private System.Windows.Forms.CheckBox m_cbHighPower;
        private System.Windows.Forms.Label label7;
        private Lorvovia.Metric.DataTextBox m_numPreCurves;
        private Lorvovia.Metric.DataTextBox m_tbForceMaxDef;
        private System.Windows.Forms.Label label18;
        private Lorvovia.Metric.DataTextBox m_tbForceMaxFreeAirDef;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox m_chkRingHighPassFilter;
        private System.Windows.Forms.CheckBox m_chkRingGain10X;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.GroupBox gbInput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.GroupBox gbFeedback;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.GroupBox gbForceFeedback;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.GroupBox gbTriggeredAbort;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.CheckBox chkEnableTriggeredAbort1;
        private System.Windows.Forms.CheckBox chkEnableTriggeredAbort2;
    }
}
