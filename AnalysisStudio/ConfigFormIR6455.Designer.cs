namespace AnalysisStudio
{
	partial class ConfigFormIR6455
	{
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_cb10xGain1 = new System.Windows.Forms.CheckBox();
            this.m_cbHighPassFilter1 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbInput1 = new System.Windows.Forms.GroupBox();
            this.m_cb10xGain2 = new System.Windows.Forms.CheckBox();
            this.m_cbHighPassFilter2 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbInput2 = new System.Windows.Forms.GroupBox();
            this.m_cb10xGain3 = new System.Windows.Forms.CheckBox();
            this.m_cbHighPassFilter3 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbInput3 = new System.Windows.Forms.GroupBox();
            this.m_gbInputs = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.m_cbLockin1Input = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.m_cbLockin1Ref = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.cbLockinTcMode1 = new System.Windows.Forms.ComboBox();
            this.m_tbTimeConstant1 = new Lorvovia.Metric.DataTextBox();
            this.m_chkLowPassEnable1 = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.m_cbLockin1SampleRate = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.groupLockin1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.m_cbLockin2Input = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.m_cbLockin2Ref = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.m_tbRef2Multiplier = new Lorvovia.Metric.DataTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cbLockinTcMode2 = new System.Windows.Forms.ComboBox();
            this.m_tbTimeConstant2 = new Lorvovia.Metric.DataTextBox();
            this.m_chkLowPassEnable2 = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.m_cbLockin2SampleRate = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbLockin = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tbLowPassCutoff = new Lorvovia.Metric.DataTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tbLowPassSlope = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.groupLowPass = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageInputs = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cbTappingDrive = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.m_cbForceModDrive = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_cbLCRDrive = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_cbAuxDrive = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbSignalDrive = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.m_cbZDriveRoute = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.m_cbTappingDriveRoute = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbSignalRouting = new System.Windows.Forms.GroupBox();
            this.label113 = new System.Windows.Forms.Label();
            this.m_rbPulseHigh = new System.Windows.Forms.RadioButton();
            this.m_rbPulseLow = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label112 = new System.Windows.Forms.Label();
            this.m_tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.m_chkTrig1ForceCurveEnabled = new System.Windows.Forms.CheckBox();
            this.m_chkTrig1AcqEnabled = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkTrig1DelayedPulse = new System.Windows.Forms.CheckBox();
            this.labelTrig1DelayedPulseDelay = new System.Windows.Forms.Label();
            this.tbTrig1DelayedPulseDelay = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbTriggerOut1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cbLaserPulseSource = new System.Windows.Forms.ComboBox();
            this.chkTrig2LaserPulseEnabled = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbTrig2Delay = new Lorvovia.Metric.DataTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbTrig2HoldTime = new Lorvovia.Metric.DataTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbTrig2RestTime = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.gbTrigOut2 = new System.Windows.Forms.GroupBox();
            this.chkEOFPulse = new System.Windows.Forms.CheckBox();
            this.cbEOFPulsePin = new System.Windows.Forms.ComboBox();
            this.chkEOLPulse = new System.Windows.Forms.CheckBox();
            this.cbEOLPulsePin = new System.Windows.Forms.ComboBox();
            this.chkAFMIRAmplitude = new System.Windows.Forms.CheckBox();
            this.cbAFMIRAmpDAC = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gbOtherTTL = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cbRingInput = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbSampleRate = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.m_tbDelay = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tbSettleTime = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cbDGMode = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbRingAcq = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbBackgroundDelay = new Lorvovia.Metric.DataTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.m_cbBackgroundSampleRate = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbBackgroundSampleSize = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbBackgroundAcq = new System.Windows.Forms.GroupBox();
            this.m_chkEnableRotaryPolarizer = new System.Windows.Forms.CheckBox();
            this.m_chkEnableFocusCorrection = new System.Windows.Forms.CheckBox();
            this.m_chkEnableIRPowerAcq = new System.Windows.Forms.CheckBox();
            this.m_chkEnableAntiBacklash = new System.Windows.Forms.CheckBox();
            this.chkPerStageBeamAdjust = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbBeamPath = new System.Windows.Forms.GroupBox();
            this.chkUseDeviceId = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tbDeviceId = new Lorvovia.Metric.DataTextBox();
            this.btnSetDeviceId = new System.Windows.Forms.Button();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.gbDevice = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5.SuspendLayout();
            this.m_gbInput1.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.m_gbInput2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbInput3.SuspendLayout();
            this.m_gbInputs.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.groupLockin1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_gbLockin.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.groupLowPass.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tabPageInputs.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.m_gbSignalDrive.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.m_gbSignalRouting.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.m_gbTriggerOut1.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.gbTrigOut2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.gbOtherTTL.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.m_gbRingAcq.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.m_gbBackgroundAcq.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.m_gbBeamPath.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.gbDevice.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_cb10xGain1
            // 
            this.m_cb10xGain1.AutoSize = true;
            this.m_cb10xGain1.Name = "m_cb10xGain1";
            this.m_cb10xGain1.TabIndex = 1;
            this.m_cb10xGain1.Text = "10x Gain";
            this.m_cb10xGain1.UseVisualStyleBackColor = true;
            this.m_cb10xGain1.CheckedChanged += new System.EventHandler(this.m_cb10xGain1_CheckedChanged);
            // 
            // m_cbHighPassFilter1
            // 
            this.m_cbHighPassFilter1.AutoSize = true;
            this.m_cbHighPassFilter1.Name = "m_cbHighPassFilter1";
            this.m_cbHighPassFilter1.TabIndex = 2;
            this.m_cbHighPassFilter1.Text = "High Pass Filter";
            this.m_cbHighPassFilter1.UseVisualStyleBackColor = true;
            this.m_cbHighPassFilter1.CheckedChanged += new System.EventHandler(this.m_cbHighPassFilter1_CheckedChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.m_cb10xGain1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_cbHighPassFilter1, 0, 1);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // m_gbInput1
            // 
            this.m_gbInput1.AutoSize = true;
            this.m_gbInput1.Controls.Add(this.tableLayoutPanel5);
            this.m_gbInput1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput1.Name = "m_gbInput1";
            this.m_gbInput1.TabIndex = 4;
            this.m_gbInput1.TabStop = false;
            this.m_gbInput1.Text = "Input 1";
            // 
            // m_cb10xGain2
            // 
            this.m_cb10xGain2.AutoSize = true;
            this.m_cb10xGain2.Name = "m_cb10xGain2";
            this.m_cb10xGain2.TabIndex = 5;
            this.m_cb10xGain2.Text = "10x Gain";
            this.m_cb10xGain2.UseVisualStyleBackColor = true;
            this.m_cb10xGain2.CheckedChanged += new System.EventHandler(this.m_cb10xGain2_CheckedChanged);
            // 
            // m_cbHighPassFilter2
            // 
            this.m_cbHighPassFilter2.AutoSize = true;
            this.m_cbHighPassFilter2.Name = "m_cbHighPassFilter2";
            this.m_cbHighPassFilter2.TabIndex = 6;
            this.m_cbHighPassFilter2.Text = "High Pass Filter";
            this.m_cbHighPassFilter2.UseVisualStyleBackColor = true;
            this.m_cbHighPassFilter2.CheckedChanged += new System.EventHandler(this.m_cbHighPassFilter2_CheckedChanged);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.m_cb10xGain2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.m_cbHighPassFilter2, 0, 1);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.TabIndex = 7;
            // 
            // m_gbInput2
            // 
            this.m_gbInput2.AutoSize = true;
            this.m_gbInput2.Controls.Add(this.tableLayoutPanel6);
            this.m_gbInput2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput2.Name = "m_gbInput2";
            this.m_gbInput2.TabIndex = 8;
            this.m_gbInput2.TabStop = false;
            this.m_gbInput2.Text = "Input 2";
            // 
            // m_cb10xGain3
            // 
            this.m_cb10xGain3.AutoSize = true;
            this.m_cb10xGain3.Name = "m_cb10xGain3";
            this.m_cb10xGain3.TabIndex = 9;
            this.m_cb10xGain3.Text = "10x Gain";
            this.m_cb10xGain3.UseVisualStyleBackColor = true;
            this.m_cb10xGain3.CheckedChanged += new System.EventHandler(this.m_cb10xGain3_CheckedChanged);
            // 
            // m_cbHighPassFilter3
            // 
            this.m_cbHighPassFilter3.AutoSize = true;
            this.m_cbHighPassFilter3.Name = "m_cbHighPassFilter3";
            this.m_cbHighPassFilter3.TabIndex = 10;
            this.m_cbHighPassFilter3.Text = "High Pass Filter";
            this.m_cbHighPassFilter3.UseVisualStyleBackColor = true;
            this.m_cbHighPassFilter3.CheckedChanged += new System.EventHandler(this.m_cbHighPassFilter3_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_cb10xGain3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_cbHighPassFilter3, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // m_gbInput3
            // 
            this.m_gbInput3.AutoSize = true;
            this.m_gbInput3.Controls.Add(this.tableLayoutPanel1);
            this.m_gbInput3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput3.Name = "m_gbInput3";
            this.m_gbInput3.TabIndex = 12;
            this.m_gbInput3.TabStop = false;
            this.m_gbInput3.Text = "Input 3";
            // 
            // m_gbInputs
            // 
            this.m_gbInputs.AutoSize = true;
            this.m_gbInputs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInputs.ColumnCount = 3;
            this.m_gbInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_gbInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_gbInputs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_gbInputs.Controls.Add(this.m_gbInput1, 0, 0);
            this.m_gbInputs.Controls.Add(this.m_gbInput2, 1, 0);
            this.m_gbInputs.Controls.Add(this.m_gbInput3, 2, 0);
            this.m_gbInputs.Location = new System.Drawing.Point(6, 19);
            this.m_gbInputs.Name = "m_gbInputs";
            this.m_gbInputs.RowCount = 1;
            this.m_gbInputs.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_gbInputs.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label11.Name = "label11";
            this.label11.TabIndex = 14;
            this.label11.Text = "Input";
            // 
            // m_cbLockin1Input
            // 
            this.m_cbLockin1Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin1Input.FormattingEnabled = true;
            this.m_cbLockin1Input.Name = "m_cbLockin1Input";
            this.m_cbLockin1Input.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin1Input.TabIndex = 15;
            this.m_cbLockin1Input.SelectedIndexChanged += new System.EventHandler(this.m_cbLockin1Input_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label12.AutoSize = true;
            this.label12.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label12.Name = "label12";
            this.label12.TabIndex = 16;
            this.label12.Text = "Reference";
            // 
            // m_cbLockin1Ref
            // 
            this.m_cbLockin1Ref.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin1Ref.FormattingEnabled = true;
            this.m_cbLockin1Ref.Name = "m_cbLockin1Ref";
            this.m_cbLockin1Ref.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin1Ref.TabIndex = 17;
            this.m_cbLockin1Ref.SelectedIndexChanged += new System.EventHandler(this.m_cbLockin1Ref_SelectedIndexChanged);
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label24.AutoSize = true;
            this.label24.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label24.Name = "label24";
            this.label24.TabIndex = 18;
            this.label24.Text = "Time constant";
            // 
            // cbLockinTcMode1
            // 
            this.cbLockinTcMode1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLockinTcMode1.FormattingEnabled = true;
            this.cbLockinTcMode1.Name = "cbLockinTcMode1";
            this.cbLockinTcMode1.Size = new System.Drawing.Size(140, 21);
            this.cbLockinTcMode1.TabIndex = 19;
            this.cbLockinTcMode1.SelectedIndexChanged += new System.EventHandler(this.cbLockinTcMode1_SelectedIndexChanged);
            // 
            // m_tbTimeConstant1
            // 
            this.m_tbTimeConstant1.DataValue = new Lorvovia.Metric.DataValue("0 s");
            this.m_tbTimeConstant1.SignificantDigits = 3;
            this.m_tbTimeConstant1.IncrementPercent = 1D;
            this.m_tbTimeConstant1.Name = "m_tbTimeConstant1";
            this.m_tbTimeConstant1.PrefixRange = null;
            this.m_tbTimeConstant1.Size = new System.Drawing.Size(140, 20);
            this.m_tbTimeConstant1.TabIndex = 20;
            this.m_tbTimeConstant1.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbTimeConstant1_ValueUpdated);
            // 
            // m_chkLowPassEnable1
            // 
            this.m_chkLowPassEnable1.AutoSize = true;
            this.m_chkLowPassEnable1.Name = "m_chkLowPassEnable1";
            this.m_chkLowPassEnable1.TabIndex = 21;
            this.m_chkLowPassEnable1.Text = "Low pass filter";
            this.m_chkLowPassEnable1.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label25.AutoSize = true;
            this.label25.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label25.Name = "label25";
            this.label25.TabIndex = 22;
            this.label25.Text = "Sample rate";
            // 
            // m_cbLockin1SampleRate
            // 
            this.m_cbLockin1SampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin1SampleRate.FormattingEnabled = true;
            this.m_cbLockin1SampleRate.Name = "m_cbLockin1SampleRate";
            this.m_cbLockin1SampleRate.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin1SampleRate.TabIndex = 23;
            // 
            // tableLayoutPanel15
            // 
            this.tableLayoutPanel15.AutoSize = true;
            this.tableLayoutPanel15.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel15.ColumnCount = 2;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel15.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.m_cbLockin1Input, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.m_cbLockin1Ref, 1, 1);
            this.tableLayoutPanel15.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel15.Controls.Add(this.cbLockinTcMode1, 1, 2);
            this.tableLayoutPanel15.Controls.Add(this.m_tbTimeConstant1, 1, 3);
            this.tableLayoutPanel15.Controls.Add(this.m_chkLowPassEnable1, 0, 4);
            this.tableLayoutPanel15.SetColumnSpan(this.m_chkLowPassEnable1, 2);
            this.tableLayoutPanel15.Controls.Add(this.label25, 0, 5);
            this.tableLayoutPanel15.Controls.Add(this.m_cbLockin1SampleRate, 1, 5);
            this.tableLayoutPanel15.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 6;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel15.TabIndex = 24;
            // 
            // groupLockin1
            // 
            this.groupLockin1.AutoSize = true;
            this.groupLockin1.Controls.Add(this.tableLayoutPanel15);
            this.groupLockin1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupLockin1.Name = "groupLockin1";
            this.groupLockin1.TabIndex = 25;
            this.groupLockin1.TabStop = false;
            this.groupLockin1.Text = "Lockin 1";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label13.Name = "label13";
            this.label13.TabIndex = 26;
            this.label13.Text = "Input";
            // 
            // m_cbLockin2Input
            // 
            this.m_cbLockin2Input.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin2Input.FormattingEnabled = true;
            this.m_cbLockin2Input.Name = "m_cbLockin2Input";
            this.m_cbLockin2Input.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin2Input.TabIndex = 27;
            this.m_cbLockin2Input.SelectedIndexChanged += new System.EventHandler(this.m_cbLockin2Input_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.AutoSize = true;
            this.label14.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label14.Name = "label14";
            this.label14.TabIndex = 28;
            this.label14.Text = "Reference";
            // 
            // m_cbLockin2Ref
            // 
            this.m_cbLockin2Ref.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin2Ref.FormattingEnabled = true;
            this.m_cbLockin2Ref.Name = "m_cbLockin2Ref";
            this.m_cbLockin2Ref.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin2Ref.TabIndex = 29;
            this.m_cbLockin2Ref.SelectedIndexChanged += new System.EventHandler(this.m_cbLockin2Ref_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label16.AutoSize = true;
            this.label16.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label16.Name = "label16";
            this.label16.TabIndex = 30;
            this.label16.Text = "Reference multiplier";
            // 
            // m_tbRef2Multiplier
            // 
            this.m_tbRef2Multiplier.DataValue = new Lorvovia.Metric.DataValue("1");
            this.m_tbRef2Multiplier.SignificantDigits = 3;
            this.m_tbRef2Multiplier.IncrementPercent = 1D;
            this.m_tbRef2Multiplier.Name = "m_tbRef2Multiplier";
            this.m_tbRef2Multiplier.PrefixRange = null;
            this.m_tbRef2Multiplier.Size = new System.Drawing.Size(140, 20);
            this.m_tbRef2Multiplier.TabIndex = 31;
            this.m_tbRef2Multiplier.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbRef2Multiplier_ValueUpdated);
            // 
            // label27
            // 
            this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label27.AutoSize = true;
            this.label27.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label27.Name = "label27";
            this.label27.TabIndex = 32;
            this.label27.Text = "Time constant";
            // 
            // cbLockinTcMode2
            // 
            this.cbLockinTcMode2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLockinTcMode2.FormattingEnabled = true;
            this.cbLockinTcMode2.Name = "cbLockinTcMode2";
            this.cbLockinTcMode2.Size = new System.Drawing.Size(140, 21);
            this.cbLockinTcMode2.TabIndex = 33;
            this.cbLockinTcMode2.SelectedIndexChanged += new System.EventHandler(this.cbLockinTcMode2_SelectedIndexChanged);
            // 
            // m_tbTimeConstant2
            // 
            this.m_tbTimeConstant2.DataValue = new Lorvovia.Metric.DataValue("0 s");
            this.m_tbTimeConstant2.SignificantDigits = 3;
            this.m_tbTimeConstant2.IncrementPercent = 1D;
            this.m_tbTimeConstant2.Name = "m_tbTimeConstant2";
            this.m_tbTimeConstant2.PrefixRange = null;
            this.m_tbTimeConstant2.Size = new System.Drawing.Size(140, 20);
            this.m_tbTimeConstant2.TabIndex = 34;
            this.m_tbTimeConstant2.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbTimeConstant2_ValueUpdated);
            // 
            // m_chkLowPassEnable2
            // 
            this.m_chkLowPassEnable2.AutoSize = true;
            this.m_chkLowPassEnable2.Name = "m_chkLowPassEnable2";
            this.m_chkLowPassEnable2.TabIndex = 35;
            this.m_chkLowPassEnable2.Text = "Low pass filter";
            this.m_chkLowPassEnable2.UseVisualStyleBackColor = true;
            this.m_chkLowPassEnable2.CheckedChanged += new System.EventHandler(this.m_chkLowPassEnable2_CheckedChanged);
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label21.AutoSize = true;
            this.label21.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label21.Name = "label21";
            this.label21.TabIndex = 36;
            this.label21.Text = "Sample rate";
            // 
            // m_cbLockin2SampleRate
            // 
            this.m_cbLockin2SampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLockin2SampleRate.FormattingEnabled = true;
            this.m_cbLockin2SampleRate.Name = "m_cbLockin2SampleRate";
            this.m_cbLockin2SampleRate.Size = new System.Drawing.Size(140, 21);
            this.m_cbLockin2SampleRate.TabIndex = 37;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_cbLockin2Input, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label14, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_cbLockin2Ref, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_tbRef2Multiplier, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label27, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cbLockinTcMode2, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_tbTimeConstant2, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_chkLowPassEnable2, 0, 5);
            this.tableLayoutPanel2.SetColumnSpan(this.m_chkLowPassEnable2, 2);
            this.tableLayoutPanel2.Controls.Add(this.label21, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.m_cbLockin2SampleRate, 1, 6);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.TabIndex = 38;
            // 
            // m_gbLockin
            // 
            this.m_gbLockin.AutoSize = true;
            this.m_gbLockin.Controls.Add(this.tableLayoutPanel2);
            this.m_gbLockin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbLockin.Name = "m_gbLockin";
            this.m_gbLockin.TabIndex = 39;
            this.m_gbLockin.TabStop = false;
            this.m_gbLockin.Text = "Lockin 2";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label22.AutoSize = true;
            this.label22.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label22.Name = "label22";
            this.label22.TabIndex = 40;
            this.label22.Text = "Cutoff";
            // 
            // tbLowPassCutoff
            // 
            this.tbLowPassCutoff.DataValue = new Lorvovia.Metric.DataValue("0 Hz");
            this.tbLowPassCutoff.SignificantDigits = 3;
            this.tbLowPassCutoff.IncrementPercent = 1D;
            this.tbLowPassCutoff.Name = "tbLowPassCutoff";
            this.tbLowPassCutoff.PrefixRange = null;
            this.tbLowPassCutoff.Size = new System.Drawing.Size(140, 20);
            this.tbLowPassCutoff.TabIndex = 41;
            this.tbLowPassCutoff.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbLowPassCutoff_ValueUpdated);
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label23.AutoSize = true;
            this.label23.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label23.Name = "label23";
            this.label23.TabIndex = 42;
            this.label23.Text = "Slope";
            // 
            // tbLowPassSlope
            // 
            this.tbLowPassSlope.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbLowPassSlope.SignificantDigits = 3;
            this.tbLowPassSlope.IncrementPercent = 1D;
            this.tbLowPassSlope.Name = "tbLowPassSlope";
            this.tbLowPassSlope.PrefixRange = null;
            this.tbLowPassSlope.Size = new System.Drawing.Size(140, 20);
            this.tbLowPassSlope.TabIndex = 43;
            this.tbLowPassSlope.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbLowPassSlope_ValueUpdated);
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.Controls.Add(this.label22, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.tbLowPassCutoff, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.label23, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.tbLowPassSlope, 1, 1);
            this.tableLayoutPanel13.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.TabIndex = 44;
            // 
            // groupLowPass
            // 
            this.groupLowPass.AutoSize = true;
            this.groupLowPass.Controls.Add(this.tableLayoutPanel13);
            this.groupLowPass.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupLowPass.Name = "groupLowPass";
            this.groupLowPass.TabIndex = 45;
            this.groupLowPass.TabStop = false;
            this.groupLowPass.Text = "Low Pass Filter";
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.ColumnCount = 2;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel14.Controls.Add(this.m_gbInputs, 0, 0);
            this.tableLayoutPanel14.SetColumnSpan(this.m_gbInputs, 2);
            this.tableLayoutPanel14.Controls.Add(this.groupLockin1, 0, 1);
            this.tableLayoutPanel14.Controls.Add(this.m_gbLockin, 1, 1);
            this.tableLayoutPanel14.Controls.Add(this.groupLowPass, 0, 2);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 3;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel14.TabIndex = 46;
            // 
            // tabPageInputs
            // 
            this.tabPageInputs.AutoScroll = true;
            this.tabPageInputs.Controls.Add(this.tableLayoutPanel14);
            this.tabPageInputs.Name = "tabPageInputs";
            this.tabPageInputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInputs.TabIndex = 47;
            this.tabPageInputs.Text = "Inputs";
            this.tabPageInputs.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label5.Name = "label5";
            this.label5.TabIndex = 48;
            this.label5.Text = "Tapping";
            // 
            // m_cbTappingDrive
            // 
            this.m_cbTappingDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTappingDrive.FormattingEnabled = true;
            this.m_cbTappingDrive.Name = "m_cbTappingDrive";
            this.m_cbTappingDrive.Size = new System.Drawing.Size(140, 21);
            this.m_cbTappingDrive.TabIndex = 49;
            this.m_cbTappingDrive.SelectedIndexChanged += new System.EventHandler(this.m_cbTappingDrive_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label17.AutoSize = true;
            this.label17.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label17.Name = "label17";
            this.label17.TabIndex = 50;
            this.label17.Text = "Force modulation";
            // 
            // m_cbForceModDrive
            // 
            this.m_cbForceModDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbForceModDrive.FormattingEnabled = true;
            this.m_cbForceModDrive.Name = "m_cbForceModDrive";
            this.m_cbForceModDrive.Size = new System.Drawing.Size(140, 21);
            this.m_cbForceModDrive.TabIndex = 51;
            this.m_cbForceModDrive.SelectedIndexChanged += new System.EventHandler(this.m_cbForceModDrive_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 52;
            this.label8.Text = "LCR";
            // 
            // m_cbLCRDrive
            // 
            this.m_cbLCRDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLCRDrive.FormattingEnabled = true;
            this.m_cbLCRDrive.Name = "m_cbLCRDrive";
            this.m_cbLCRDrive.Size = new System.Drawing.Size(140, 21);
            this.m_cbLCRDrive.TabIndex = 53;
            this.m_cbLCRDrive.SelectedIndexChanged += new System.EventHandler(this.m_cbLCRDrive_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label9.Name = "label9";
            this.label9.TabIndex = 54;
            this.label9.Text = "Auxiliary";
            // 
            // m_cbAuxDrive
            // 
            this.m_cbAuxDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAuxDrive.FormattingEnabled = true;
            this.m_cbAuxDrive.Name = "m_cbAuxDrive";
            this.m_cbAuxDrive.Size = new System.Drawing.Size(140, 21);
            this.m_cbAuxDrive.TabIndex = 55;
            this.m_cbAuxDrive.SelectedIndexChanged += new System.EventHandler(this.m_cbAuxDrive_SelectedIndexChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_cbTappingDrive, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_cbForceModDrive, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_cbLCRDrive, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.label9, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_cbAuxDrive, 1, 3);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.TabIndex = 56;
            // 
            // m_gbSignalDrive
            // 
            this.m_gbSignalDrive.AutoSize = true;
            this.m_gbSignalDrive.Controls.Add(this.tableLayoutPanel4);
            this.m_gbSignalDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbSignalDrive.Name = "m_gbSignalDrive";
            this.m_gbSignalDrive.TabIndex = 57;
            this.m_gbSignalDrive.TabStop = false;
            this.m_gbSignalDrive.Text = "AC Drive";
            // 
            // label28
            // 
            this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label28.AutoSize = true;
            this.label28.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label28.Name = "label28";
            this.label28.TabIndex = 58;
            this.label28.Text = "Z drive";
            // 
            // m_cbZDriveRoute
            // 
            this.m_cbZDriveRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbZDriveRoute.FormattingEnabled = true;
            this.m_cbZDriveRoute.Name = "m_cbZDriveRoute";
            this.m_cbZDriveRoute.Size = new System.Drawing.Size(140, 21);
            this.m_cbZDriveRoute.TabIndex = 59;
            this.m_cbZDriveRoute.SelectedIndexChanged += new System.EventHandler(this.m_cbZDriveRoute_SelectedIndexChanged);
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label29.AutoSize = true;
            this.label29.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label29.Name = "label29";
            this.label29.TabIndex = 60;
            this.label29.Text = "Tapping drive";
            // 
            // m_cbTappingDriveRoute
            // 
            this.m_cbTappingDriveRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTappingDriveRoute.FormattingEnabled = true;
            this.m_cbTappingDriveRoute.Name = "m_cbTappingDriveRoute";
            this.m_cbTappingDriveRoute.Size = new System.Drawing.Size(140, 21);
            this.m_cbTappingDriveRoute.TabIndex = 61;
            this.m_cbTappingDriveRoute.SelectedIndexChanged += new System.EventHandler(this.m_cbTappingDriveRoute_SelectedIndexChanged);
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.AutoSize = true;
            this.tableLayoutPanel19.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel19.ColumnCount = 2;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel19.Controls.Add(this.label28, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.m_cbZDriveRoute, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.label29, 0, 1);
            this.tableLayoutPanel19.Controls.Add(this.m_cbTappingDriveRoute, 1, 1);
            this.tableLayoutPanel19.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 2;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel19.TabIndex = 62;
            // 
            // m_gbSignalRouting
            // 
            this.m_gbSignalRouting.AutoSize = true;
            this.m_gbSignalRouting.Controls.Add(this.tableLayoutPanel19);
            this.m_gbSignalRouting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbSignalRouting.Name = "m_gbSignalRouting";
            this.m_gbSignalRouting.TabIndex = 63;
            this.m_gbSignalRouting.TabStop = false;
            this.m_gbSignalRouting.Text = "Signal Routing";
            // 
            // label113
            // 
            this.label113.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label113.AutoSize = true;
            this.label113.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label113.Name = "label113";
            this.label113.TabIndex = 64;
            this.label113.Text = "Pulse";
            // 
            // m_rbPulseHigh
            // 
            this.m_rbPulseHigh.AutoSize = true;
            this.m_rbPulseHigh.Name = "m_rbPulseHigh";
            this.m_rbPulseHigh.TabIndex = 65;
            this.m_rbPulseHigh.Text = "High";
            this.m_rbPulseHigh.UseVisualStyleBackColor = true;
            this.m_rbPulseHigh.CheckedChanged += new System.EventHandler(this.m_rbPulseHigh_CheckedChanged);
            // 
            // m_rbPulseLow
            // 
            this.m_rbPulseLow.AutoSize = true;
            this.m_rbPulseLow.Name = "m_rbPulseLow";
            this.m_rbPulseLow.TabIndex = 66;
            this.m_rbPulseLow.Text = "Low";
            this.m_rbPulseLow.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.m_rbPulseHigh);
            this.flowLayoutPanel1.Controls.Add(this.m_rbPulseLow);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.TabIndex = 67;
            // 
            // label112
            // 
            this.label112.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label112.AutoSize = true;
            this.label112.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label112.Name = "label112";
            this.label112.TabIndex = 68;
            this.label112.Text = "Pulse width";
            // 
            // m_tbPulseWidth
            // 
            this.m_tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("1 ms");
            this.m_tbPulseWidth.SignificantDigits = 3;
            this.m_tbPulseWidth.IncrementPercent = 1D;
            this.m_tbPulseWidth.Name = "m_tbPulseWidth";
            this.m_tbPulseWidth.PrefixRange = null;
            this.m_tbPulseWidth.Size = new System.Drawing.Size(140, 20);
            this.m_tbPulseWidth.TabIndex = 69;
            this.m_tbPulseWidth.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbPulseWidth_ValueUpdated);
            // 
            // m_chkTrig1ForceCurveEnabled
            // 
            this.m_chkTrig1ForceCurveEnabled.AutoSize = true;
            this.m_chkTrig1ForceCurveEnabled.Name = "m_chkTrig1ForceCurveEnabled";
            this.m_chkTrig1ForceCurveEnabled.TabIndex = 70;
            this.m_chkTrig1ForceCurveEnabled.Text = "Force curves";
            this.m_chkTrig1ForceCurveEnabled.UseVisualStyleBackColor = true;
            this.m_chkTrig1ForceCurveEnabled.CheckedChanged += new System.EventHandler(this.m_chkTrig1ForceCurveEnabled_CheckedChanged);
            // 
            // m_chkTrig1AcqEnabled
            // 
            this.m_chkTrig1AcqEnabled.AutoSize = true;
            this.m_chkTrig1AcqEnabled.Name = "m_chkTrig1AcqEnabled";
            this.m_chkTrig1AcqEnabled.TabIndex = 71;
            this.m_chkTrig1AcqEnabled.Text = "Data acquisition";
            this.m_chkTrig1AcqEnabled.UseVisualStyleBackColor = true;
            this.m_chkTrig1AcqEnabled.CheckedChanged += new System.EventHandler(this.m_chkTrig1AcqEnabled_CheckedChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.m_chkTrig1ForceCurveEnabled);
            this.flowLayoutPanel2.Controls.Add(this.m_chkTrig1AcqEnabled);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.TabIndex = 72;
            // 
            // chkTrig1DelayedPulse
            // 
            this.chkTrig1DelayedPulse.AutoSize = true;
            this.chkTrig1DelayedPulse.Name = "chkTrig1DelayedPulse";
            this.chkTrig1DelayedPulse.TabIndex = 73;
            this.chkTrig1DelayedPulse.Text = "Delayed laser pulse";
            this.chkTrig1DelayedPulse.UseVisualStyleBackColor = true;
            this.chkTrig1DelayedPulse.CheckedChanged += new System.EventHandler(this.chkTrig1DelayedPulse_CheckedChanged);
            // 
            // labelTrig1DelayedPulseDelay
            // 
            this.labelTrig1DelayedPulseDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTrig1DelayedPulseDelay.AutoSize = true;
            this.labelTrig1DelayedPulseDelay.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelTrig1DelayedPulseDelay.Name = "labelTrig1DelayedPulseDelay";
            this.labelTrig1DelayedPulseDelay.TabIndex = 74;
            this.labelTrig1DelayedPulseDelay.Text = "Delay";
            // 
            // tbTrig1DelayedPulseDelay
            // 
            this.tbTrig1DelayedPulseDelay.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.tbTrig1DelayedPulseDelay.SignificantDigits = 3;
            this.tbTrig1DelayedPulseDelay.IncrementPercent = 1D;
            this.tbTrig1DelayedPulseDelay.Name = "tbTrig1DelayedPulseDelay";
            this.tbTrig1DelayedPulseDelay.PrefixRange = null;
            this.tbTrig1DelayedPulseDelay.Size = new System.Drawing.Size(140, 20);
            this.tbTrig1DelayedPulseDelay.TabIndex = 75;
            this.tbTrig1DelayedPulseDelay.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrig1DelayedPulseDelay_ValueUpdated);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.Controls.Add(this.label113, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.label112, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.m_tbPulseWidth, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel2, 0, 2);
            this.tableLayoutPanel11.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.tableLayoutPanel11.Controls.Add(this.chkTrig1DelayedPulse, 0, 3);
            this.tableLayoutPanel11.SetColumnSpan(this.chkTrig1DelayedPulse, 2);
            this.tableLayoutPanel11.Controls.Add(this.labelTrig1DelayedPulseDelay, 0, 4);
            this.tableLayoutPanel11.Controls.Add(this.tbTrig1DelayedPulseDelay, 1, 4);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 5;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.TabIndex = 76;
            // 
            // m_gbTriggerOut1
            // 
            this.m_gbTriggerOut1.AutoSize = true;
            this.m_gbTriggerOut1.Controls.Add(this.tableLayoutPanel11);
            this.m_gbTriggerOut1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbTriggerOut1.Name = "m_gbTriggerOut1";
            this.m_gbTriggerOut1.TabIndex = 77;
            this.m_gbTriggerOut1.TabStop = false;
            this.m_gbTriggerOut1.Text = "Trigger Out 1";
            // 
            // label15
            // 
            this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label15.AutoSize = true;
            this.label15.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label15.Name = "label15";
            this.label15.TabIndex = 78;
            this.label15.Text = "Laser pulse source";
            // 
            // cbLaserPulseSource
            // 
            this.cbLaserPulseSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLaserPulseSource.FormattingEnabled = true;
            this.cbLaserPulseSource.Name = "cbLaserPulseSource";
            this.cbLaserPulseSource.Size = new System.Drawing.Size(140, 21);
            this.cbLaserPulseSource.TabIndex = 79;
            this.cbLaserPulseSource.SelectedIndexChanged += new System.EventHandler(this.cbLaserPulseSource_SelectedIndexChanged);
            // 
            // chkTrig2LaserPulseEnabled
            // 
            this.chkTrig2LaserPulseEnabled.AutoSize = true;
            this.chkTrig2LaserPulseEnabled.Name = "chkTrig2LaserPulseEnabled";
            this.chkTrig2LaserPulseEnabled.TabIndex = 80;
            this.chkTrig2LaserPulseEnabled.Text = "Laser pulse width";
            this.chkTrig2LaserPulseEnabled.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label4.Name = "label4";
            this.label4.TabIndex = 81;
            this.label4.Text = "Delay";
            // 
            // tbTrig2Delay
            // 
            this.tbTrig2Delay.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.tbTrig2Delay.SignificantDigits = 3;
            this.tbTrig2Delay.IncrementPercent = 1D;
            this.tbTrig2Delay.Name = "tbTrig2Delay";
            this.tbTrig2Delay.PrefixRange = null;
            this.tbTrig2Delay.Size = new System.Drawing.Size(140, 20);
            this.tbTrig2Delay.TabIndex = 82;
            this.tbTrig2Delay.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrig2Delay_ValueUpdated);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label10.Name = "label10";
            this.label10.TabIndex = 83;
            this.label10.Text = "Hold time";
            // 
            // tbTrig2HoldTime
            // 
            this.tbTrig2HoldTime.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.tbTrig2HoldTime.SignificantDigits = 3;
            this.tbTrig2HoldTime.IncrementPercent = 1D;
            this.tbTrig2HoldTime.Name = "tbTrig2HoldTime";
            this.tbTrig2HoldTime.PrefixRange = null;
            this.tbTrig2HoldTime.Size = new System.Drawing.Size(140, 20);
            this.tbTrig2HoldTime.TabIndex = 84;
            this.tbTrig2HoldTime.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrig2HoldTime_ValueUpdated);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label19.AutoSize = true;
            this.label19.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label19.Name = "label19";
            this.label19.TabIndex = 85;
            this.label19.Text = "Rest time";
            // 
            // tbTrig2RestTime
            // 
            this.tbTrig2RestTime.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.tbTrig2RestTime.SignificantDigits = 3;
            this.tbTrig2RestTime.IncrementPercent = 1D;
            this.tbTrig2RestTime.Name = "tbTrig2RestTime";
            this.tbTrig2RestTime.PrefixRange = null;
            this.tbTrig2RestTime.Size = new System.Drawing.Size(140, 20);
            this.tbTrig2RestTime.TabIndex = 86;
            this.tbTrig2RestTime.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTrig2RestTime_ValueUpdated);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.cbLaserPulseSource, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.chkTrig2LaserPulseEnabled, 0, 1);
            this.tableLayoutPanel12.SetColumnSpan(this.chkTrig2LaserPulseEnabled, 2);
            this.tableLayoutPanel12.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.tbTrig2Delay, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.label10, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.tbTrig2HoldTime, 1, 3);
            this.tableLayoutPanel12.Controls.Add(this.label19, 0, 4);
            this.tableLayoutPanel12.Controls.Add(this.tbTrig2RestTime, 1, 4);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 5;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.TabIndex = 87;
            // 
            // gbTrigOut2
            // 
            this.gbTrigOut2.AutoSize = true;
            this.gbTrigOut2.Controls.Add(this.tableLayoutPanel12);
            this.gbTrigOut2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbTrigOut2.Name = "gbTrigOut2";
            this.gbTrigOut2.TabIndex = 88;
            this.gbTrigOut2.TabStop = false;
            this.gbTrigOut2.Text = "Trigger Out 2";
            // 
            // chkEOFPulse
            // 
            this.chkEOFPulse.AutoSize = true;
            this.chkEOFPulse.Name = "chkEOFPulse";
            this.chkEOFPulse.TabIndex = 89;
            this.chkEOFPulse.Text = "End of frame pulse";
            this.chkEOFPulse.UseVisualStyleBackColor = true;
            this.chkEOFPulse.CheckedChanged += new System.EventHandler(this.chkEOFPulse_CheckedChanged);
            // 
            // cbEOFPulsePin
            // 
            this.cbEOFPulsePin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEOFPulsePin.FormattingEnabled = true;
            this.cbEOFPulsePin.Name = "cbEOFPulsePin";
            this.cbEOFPulsePin.Size = new System.Drawing.Size(140, 21);
            this.cbEOFPulsePin.TabIndex = 90;
            this.cbEOFPulsePin.SelectedIndexChanged += new System.EventHandler(this.cbEOFPulsePin_SelectedIndexChanged);
            // 
            // chkEOLPulse
            // 
            this.chkEOLPulse.AutoSize = true;
            this.chkEOLPulse.Name = "chkEOLPulse";
            this.chkEOLPulse.TabIndex = 91;
            this.chkEOLPulse.Text = "End of line pulse";
            this.chkEOLPulse.UseVisualStyleBackColor = true;
            this.chkEOLPulse.CheckedChanged += new System.EventHandler(this.chkEOLPulse_CheckedChanged);
            // 
            // cbEOLPulsePin
            // 
            this.cbEOLPulsePin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEOLPulsePin.FormattingEnabled = true;
            this.cbEOLPulsePin.Name = "cbEOLPulsePin";
            this.cbEOLPulsePin.Size = new System.Drawing.Size(140, 21);
            this.cbEOLPulsePin.TabIndex = 92;
            this.cbEOLPulsePin.SelectedIndexChanged += new System.EventHandler(this.cbEOLPulsePin_SelectedIndexChanged);
            // 
            // chkAFMIRAmplitude
            // 
            this.chkAFMIRAmplitude.AutoSize = true;
            this.chkAFMIRAmplitude.Name = "chkAFMIRAmplitude";
            this.chkAFMIRAmplitude.TabIndex = 93;
            this.chkAFMIRAmplitude.Text = "AFM-IR amplitude";
            this.chkAFMIRAmplitude.UseVisualStyleBackColor = true;
            this.chkAFMIRAmplitude.CheckedChanged += new System.EventHandler(this.chkAFMIRAmplitude_CheckedChanged);
            // 
            // cbAFMIRAmpDAC
            // 
            this.cbAFMIRAmpDAC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAFMIRAmpDAC.FormattingEnabled = true;
            this.cbAFMIRAmpDAC.Name = "cbAFMIRAmpDAC";
            this.cbAFMIRAmpDAC.Size = new System.Drawing.Size(140, 21);
            this.cbAFMIRAmpDAC.TabIndex = 94;
            this.cbAFMIRAmpDAC.SelectedIndexChanged += new System.EventHandler(this.cbAFMIRAmpDAC_SelectedIndexChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.chkEOFPulse, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cbEOFPulsePin, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.chkEOLPulse, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.cbEOLPulsePin, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.chkAFMIRAmplitude, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.cbAFMIRAmpDAC, 1, 2);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.TabIndex = 95;
            // 
            // gbOtherTTL
            // 
            this.gbOtherTTL.AutoSize = true;
            this.gbOtherTTL.Controls.Add(this.tableLayoutPanel3);
            this.gbOtherTTL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbOtherTTL.Name = "gbOtherTTL";
            this.gbOtherTTL.TabIndex = 96;
            this.gbOtherTTL.TabStop = false;
            this.gbOtherTTL.Text = "Other Outputs";
            // 
            // tableLayoutPanel16
            // 
            this.tableLayoutPanel16.AutoSize = true;
            this.tableLayoutPanel16.ColumnCount = 2;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel16.Controls.Add(this.m_gbSignalDrive, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.m_gbSignalRouting, 1, 0);
            this.tableLayoutPanel16.Controls.Add(this.m_gbTriggerOut1, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.gbTrigOut2, 1, 1);
            this.tableLayoutPanel16.Controls.Add(this.gbOtherTTL, 0, 2);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 3;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel16.TabIndex = 97;
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.AutoScroll = true;
            this.tabPageOutputs.Controls.Add(this.tableLayoutPanel16);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOutputs.TabIndex = 98;
            this.tabPageOutputs.Text = "Outputs";
            this.tabPageOutputs.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 99;
            this.label3.Text = "Input";
            // 
            // m_cbRingInput
            // 
            this.m_cbRingInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRingInput.FormattingEnabled = true;
            this.m_cbRingInput.Name = "m_cbRingInput";
            this.m_cbRingInput.Size = new System.Drawing.Size(140, 21);
            this.m_cbRingInput.TabIndex = 100;
            this.m_cbRingInput.SelectedIndexChanged += new System.EventHandler(this.m_cbRingInput_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label6.Name = "label6";
            this.label6.TabIndex = 101;
            this.label6.Text = "Sample rate";
            // 
            // m_cbSampleRate
            // 
            this.m_cbSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSampleRate.FormattingEnabled = true;
            this.m_cbSampleRate.Name = "m_cbSampleRate";
            this.m_cbSampleRate.Size = new System.Drawing.Size(140, 21);
            this.m_cbSampleRate.TabIndex = 102;
            this.m_cbSampleRate.SelectedIndexChanged += new System.EventHandler(this.m_cbSampleRate_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label18.AutoSize = true;
            this.label18.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label18.Name = "label18";
            this.label18.TabIndex = 103;
            this.label18.Text = "Delay";
            // 
            // m_tbDelay
            // 
            this.m_tbDelay.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.m_tbDelay.SignificantDigits = 3;
            this.m_tbDelay.IncrementPercent = 1D;
            this.m_tbDelay.Name = "m_tbDelay";
            this.m_tbDelay.PrefixRange = null;
            this.m_tbDelay.Size = new System.Drawing.Size(140, 20);
            this.m_tbDelay.TabIndex = 104;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label7.Name = "label7";
            this.label7.TabIndex = 105;
            this.label7.Text = "Settle time";
            // 
            // m_tbSettleTime
            // 
            this.m_tbSettleTime.DataValue = new Lorvovia.Metric.DataValue("0 ms");
            this.m_tbSettleTime.SignificantDigits = 3;
            this.m_tbSettleTime.IncrementPercent = 1D;
            this.m_tbSettleTime.Name = "m_tbSettleTime";
            this.m_tbSettleTime.PrefixRange = null;
            this.m_tbSettleTime.Size = new System.Drawing.Size(140, 20);
            this.m_tbSettleTime.TabIndex = 106;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label2.Name = "label2";
            this.label2.TabIndex = 107;
            this.label2.Text = "DG mode";
            // 
            // m_cbDGMode
            // 
            this.m_cbDGMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDGMode.FormattingEnabled = true;
            this.m_cbDGMode.Name = "m_cbDGMode";
            this.m_cbDGMode.Size = new System.Drawing.Size(140, 21);
            this.m_cbDGMode.TabIndex = 108;
            this.m_cbDGMode.Items.AddRange(new object[] { "Default", "On", "Off" });
            this.m_cbDGMode.SelectedIndexChanged += new System.EventHandler(this.m_cbDGMode_SelectedIndexChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_cbRingInput, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_cbSampleRate, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.label18, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.m_tbDelay, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.label7, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.m_tbSettleTime, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.m_cbDGMode, 1, 4);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.TabIndex = 109;
            // 
            // m_gbRingAcq
            // 
            this.m_gbRingAcq.AutoSize = true;
            this.m_gbRingAcq.Controls.Add(this.tableLayoutPanel7);
            this.m_gbRingAcq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbRingAcq.Name = "m_gbRingAcq";
            this.m_gbRingAcq.TabIndex = 110;
            this.m_gbRingAcq.TabStop = false;
            this.m_gbRingAcq.Text = "Ringdown Acquisition";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.TabIndex = 111;
            this.label1.Text = "Delay";
            // 
            // m_tbBackgroundDelay
            // 
            this.m_tbBackgroundDelay.DataValue = new Lorvovia.Metric.DataValue("0 s");
            this.m_tbBackgroundDelay.SignificantDigits = 3;
            this.m_tbBackgroundDelay.IncrementPercent = 1D;
            this.m_tbBackgroundDelay.Name = "m_tbBackgroundDelay";
            this.m_tbBackgroundDelay.PrefixRange = null;
            this.m_tbBackgroundDelay.Size = new System.Drawing.Size(140, 20);
            this.m_tbBackgroundDelay.TabIndex = 112;
            // 
            // label30
            // 
            this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label30.AutoSize = true;
            this.label30.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label30.Name = "label30";
            this.label30.TabIndex = 113;
            this.label30.Text = "Sample rate";
            // 
            // m_cbBackgroundSampleRate
            // 
            this.m_cbBackgroundSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackgroundSampleRate.FormattingEnabled = true;
            this.m_cbBackgroundSampleRate.Name = "m_cbBackgroundSampleRate";
            this.m_cbBackgroundSampleRate.Size = new System.Drawing.Size(140, 21);
            this.m_cbBackgroundSampleRate.TabIndex = 114;
            this.m_cbBackgroundSampleRate.SelectedIndexChanged += new System.EventHandler(this.m_cbBackgroundSampleRate_SelectedIndexChanged);
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label31.AutoSize = true;
            this.label31.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label31.Name = "label31";
            this.label31.TabIndex = 115;
            this.label31.Text = "Sample size";
            // 
            // tbBackgroundSampleSize
            // 
            this.tbBackgroundSampleSize.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbBackgroundSampleSize.SignificantDigits = 0;
            this.tbBackgroundSampleSize.IncrementPercent = 1D;
            this.tbBackgroundSampleSize.Name = "tbBackgroundSampleSize";
            this.tbBackgroundSampleSize.PrefixRange = null;
            this.tbBackgroundSampleSize.Size = new System.Drawing.Size(140, 20);
            this.tbBackgroundSampleSize.TabIndex = 116;
            this.tbBackgroundSampleSize.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbBackgroundSampleSize_ValueUpdated);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_tbBackgroundDelay, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label30, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.m_cbBackgroundSampleRate, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.label31, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.tbBackgroundSampleSize, 1, 2);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.TabIndex = 117;
            // 
            // m_gbBackgroundAcq
            // 
            this.m_gbBackgroundAcq.AutoSize = true;
            this.m_gbBackgroundAcq.Controls.Add(this.tableLayoutPanel8);
            this.m_gbBackgroundAcq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbBackgroundAcq.Name = "m_gbBackgroundAcq";
            this.m_gbBackgroundAcq.TabIndex = 118;
            this.m_gbBackgroundAcq.TabStop = false;
            this.m_gbBackgroundAcq.Text = "Background Acquisition";
            // 
            // m_chkEnableRotaryPolarizer
            // 
            this.m_chkEnableRotaryPolarizer.AutoSize = true;
            this.m_chkEnableRotaryPolarizer.Name = "m_chkEnableRotaryPolarizer";
            this.m_chkEnableRotaryPolarizer.TabIndex = 119;
            this.m_chkEnableRotaryPolarizer.Text = "Rotary polarizer";
            this.m_chkEnableRotaryPolarizer.UseVisualStyleBackColor = true;
            this.m_chkEnableRotaryPolarizer.CheckedChanged += new System.EventHandler(this.m_chkEnableRotaryPolarizer_CheckedChanged);
            // 
            // m_chkEnableFocusCorrection
            // 
            this.m_chkEnableFocusCorrection.AutoSize = true;
            this.m_chkEnableFocusCorrection.Name = "m_chkEnableFocusCorrection";
            this.m_chkEnableFocusCorrection.TabIndex = 120;
            this.m_chkEnableFocusCorrection.Text = "Focus axis correction";
            this.m_chkEnableFocusCorrection.UseVisualStyleBackColor = true;
            this.m_chkEnableFocusCorrection.CheckedChanged += new System.EventHandler(this.m_chkEnableFocusCorrection_CheckedChanged);
            // 
            // m_chkEnableIRPowerAcq
            // 
            this.m_chkEnableIRPowerAcq.AutoSize = true;
            this.m_chkEnableIRPowerAcq.Name = "m_chkEnableIRPowerAcq";
            this.m_chkEnableIRPowerAcq.TabIndex = 121;
            this.m_chkEnableIRPowerAcq.Text = "Acquire IR power";
            this.m_chkEnableIRPowerAcq.UseVisualStyleBackColor = true;
            this.m_chkEnableIRPowerAcq.CheckedChanged += new System.EventHandler(this.m_chkEnableIRPowerAcq_CheckedChanged);
            // 
            // m_chkEnableAntiBacklash
            // 
            this.m_chkEnableAntiBacklash.AutoSize = true;
            this.m_chkEnableAntiBacklash.Name = "m_chkEnableAntiBacklash";
            this.m_chkEnableAntiBacklash.TabIndex = 122;
            this.m_chkEnableAntiBacklash.Text = "Anti-backlash";
            this.m_chkEnableAntiBacklash.UseVisualStyleBackColor = true;
            this.m_chkEnableAntiBacklash.CheckedChanged += new System.EventHandler(this.m_chkEnableAntiBacklash_CheckedChanged);
            // 
            // chkPerStageBeamAdjust
            // 
            this.chkPerStageBeamAdjust.AutoSize = true;
            this.chkPerStageBeamAdjust.Name = "chkPerStageBeamAdjust";
            this.chkPerStageBeamAdjust.TabIndex = 123;
            this.chkPerStageBeamAdjust.Text = "Per-stage beam steering";
            this.chkPerStageBeamAdjust.UseVisualStyleBackColor = true;
            this.chkPerStageBeamAdjust.CheckedChanged += new System.EventHandler(this.chkPerStageBeamAdjust_CheckedChanged);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.m_chkEnableRotaryPolarizer, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.m_chkEnableFocusCorrection, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.m_chkEnableIRPowerAcq, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.m_chkEnableAntiBacklash, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.chkPerStageBeamAdjust, 0, 4);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 5;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.TabIndex = 124;
            // 
            // m_gbBeamPath
            // 
            this.m_gbBeamPath.AutoSize = true;
            this.m_gbBeamPath.Controls.Add(this.tableLayoutPanel9);
            this.m_gbBeamPath.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbBeamPath.Name = "m_gbBeamPath";
            this.m_gbBeamPath.TabIndex = 125;
            this.m_gbBeamPath.TabStop = false;
            this.m_gbBeamPath.Text = "Beam Path";
            // 
            // chkUseDeviceId
            // 
            this.chkUseDeviceId.AutoSize = true;
            this.chkUseDeviceId.Name = "chkUseDeviceId";
            this.chkUseDeviceId.TabIndex = 126;
            this.chkUseDeviceId.Text = "Use device id";
            this.chkUseDeviceId.UseVisualStyleBackColor = true;
            this.chkUseDeviceId.CheckedChanged += new System.EventHandler(this.chkUseDeviceId_CheckedChanged);
            // 
            // label33
            // 
            this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.label33.AutoSize = true;
            this.label33.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label33.Name = "label33";
            this.label33.TabIndex = 127;
            this.label33.Text = "Device id";
            // 
            // tbDeviceId
            // 
            this.tbDeviceId.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbDeviceId.SignificantDigits = 0;
            this.tbDeviceId.IncrementPercent = 1D;
            this.tbDeviceId.Name = "tbDeviceId";
            this.tbDeviceId.PrefixRange = null;
            this.tbDeviceId.Size = new System.Drawing.Size(140, 20);
            this.tbDeviceId.TabIndex = 128;
            this.tbDeviceId.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbDeviceId_ValueUpdated);
            // 
            // btnSetDeviceId
            // 
            this.btnSetDeviceId.Name = "btnSetDeviceId";
            this.btnSetDeviceId.Size = new System.Drawing.Size(75, 23);
            this.btnSetDeviceId.TabIndex = 129;
            this.btnSetDeviceId.Text = "Set";
            this.btnSetDeviceId.UseVisualStyleBackColor = true;
            this.btnSetDeviceId.Click += new System.EventHandler(this.btnSetDeviceId_Click);
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel20.ColumnCount = 2;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel20.Controls.Add(this.chkUseDeviceId, 0, 0);
            this.tableLayoutPanel20.SetColumnSpan(this.chkUseDeviceId, 2);
            this.tableLayoutPanel20.Controls.Add(this.label33, 0, 1);
            this.tableLayoutPanel20.Controls.Add(this.tbDeviceId, 1, 1);
            this.tableLayoutPanel20.Controls.Add(this.btnSetDeviceId, 1, 2);
            this.tableLayoutPanel20.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 3;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel20.TabIndex = 130;
            // 
            // gbDevice
            // 
            this.gbDevice.AutoSize = true;
            this.gbDevice.Controls.Add(this.tableLayoutPanel20);
            this.gbDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbDevice.Name = "gbDevice";
            this.gbDevice.TabIndex = 131;
            this.gbDevice.TabStop = false;
            this.gbDevice.Text = "Device";
            // 
            // tableLayoutPanel17
            // 
            this.tableLayoutPanel17.AutoSize = true;
            this.tableLayoutPanel17.ColumnCount = 2;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel17.Controls.Add(this.m_gbRingAcq, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_gbBackgroundAcq, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.m_gbBeamPath, 0, 1);
            this.tableLayoutPanel17.Controls.Add(this.gbDevice, 1, 1);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 2;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel17.TabIndex = 132;
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.AutoScroll = true;
            this.tabPageAdvanced.Controls.Add(this.tableLayoutPanel17);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdvanced.TabIndex = 133;
            this.tabPageAdvanced.Text = "Advanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageInputs);
            this.tabControl1.Controls.Add(this.tabPageOutputs);
            this.tabControl1.Controls.Add(this.tabPageAdvanced);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(614, 459);
            this.tabControl1.TabIndex = 134;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 135;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 136;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // 
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.Controls.Add(this.m_btnOK, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.m_btnCancel, 1, 0);
            this.tableLayoutPanel10.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.TabIndex = 138;
            this.tableLayoutPanel10.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.AutoSize = true;
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel18.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 2;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel18.TabIndex = 139;
            this.tableLayoutPanel18.AutoSize = false;
            this.tableLayoutPanel18.ColumnStyles[0] = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F);
            this.tableLayoutPanel18.RowStyles[0] = new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F);
            // 
            // ConfigFormIR6455
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 500);
            this.Controls.Add(this.tableLayoutPanel18);
            this.MinimizeBox = false;
            this.Name = "ConfigFormIR6455";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controller Configuration";
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.gbDevice.ResumeLayout(false);
            this.gbDevice.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.m_gbBeamPath.ResumeLayout(false);
            this.m_gbBeamPath.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.m_gbBackgroundAcq.ResumeLayout(false);
            this.m_gbBackgroundAcq.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.m_gbRingAcq.ResumeLayout(false);
            this.m_gbRingAcq.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tabPageOutputs.ResumeLayout(false);
            this.tabPageOutputs.PerformLayout();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.gbOtherTTL.ResumeLayout(false);
            this.gbOtherTTL.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.gbTrigOut2.ResumeLayout(false);
            this.gbTrigOut2.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.m_gbTriggerOut1.ResumeLayout(false);
            this.m_gbTriggerOut1.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.m_gbSignalRouting.ResumeLayout(false);
            this.m_gbSignalRouting.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel19.PerformLayout();
            this.m_gbSignalDrive.ResumeLayout(false);
            this.m_gbSignalDrive.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tabPageInputs.ResumeLayout(false);
            this.tabPageInputs.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.groupLowPass.ResumeLayout(false);
            this.groupLowPass.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.m_gbLockin.ResumeLayout(false);
            this.m_gbLockin.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupLockin1.ResumeLayout(false);
            this.groupLockin1.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.m_gbInputs.ResumeLayout(false);
            this.m_gbInputs.PerformLayout();
            this.m_gbInput3.ResumeLayout(false);
            this.m_gbInput3.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_gbInput2.ResumeLayout(false);
            this.m_gbInput2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.m_gbInput1.ResumeLayout(false);
            this.m_gbInput1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
