namespace AnalysisStudio.NanoTA
{
    partial class ControlPanelNanoTA
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelNanoTA));
            this.m_gbOptions = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbHighPower = new System.Windows.Forms.CheckBox();
            this.m_cbVsmpGain = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_gbMode = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rbModeSingle = new System.Windows.Forms.RadioButton();
            this.m_rbModeDual = new System.Windows.Forms.RadioButton();
            this.m_rbModeMirror = new System.Windows.Forms.RadioButton();
            this.m_gbVsVrGain = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rb10x = new System.Windows.Forms.RadioButton();
            this.m_rb100x = new System.Windows.Forms.RadioButton();
            this.m_rb1000x = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tbMaxOutVoltage = new Lorvovia.Metric.DataTextBox();
            this.m_gbInput = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbChannel4 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cbChannel3 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_cbChannel2 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_cbChannel1 = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_gbFeedback = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.m_tbFeedbackLimitMax = new Lorvovia.Metric.DataTextBox();
            this.m_tbIGain = new Lorvovia.Metric.DataTextBox();
            this.m_tbFeedbackLimitMin = new Lorvovia.Metric.DataTextBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rbFeedbackNone = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackPower = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackDual = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackResistance = new System.Windows.Forms.RadioButton();
            this.m_tbPGain = new Lorvovia.Metric.DataTextBox();
            this.m_lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_gbZFeedback = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbZForce = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbOptions.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_gbMode.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.m_gbVsVrGain.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMaxOutVoltage)).BeginInit();
            this.m_gbInput.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.m_gbFeedback.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFeedbackLimitMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFeedbackLimitMin)).BeginInit();
            this.flowLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).BeginInit();
            this.m_gbZFeedback.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZForce)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbOptions
            // 
            this.m_gbOptions.AutoSize = true;
            this.m_gbOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbOptions.Controls.Add(this.tableLayoutPanel3);
            this.m_gbOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbOptions.Location = new System.Drawing.Point(9, 193);
            this.m_gbOptions.MinimumSize = new System.Drawing.Size(276, 0);
            this.m_gbOptions.Name = "m_gbOptions";
            this.m_gbOptions.Padding = new System.Windows.Forms.Padding(12, 3, 12, 6);
            this.m_gbOptions.Size = new System.Drawing.Size(276, 65);
            this.m_gbOptions.TabIndex = 3;
            this.m_gbOptions.TabStop = false;
            this.m_gbOptions.Text = "Options";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel3.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_cbHighPower, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_cbVsmpGain, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(12, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(252, 43);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "High Power Mode";
            // 
            // m_cbHighPower
            // 
            this.m_cbHighPower.AutoSize = true;
            this.m_cbHighPower.Location = new System.Drawing.Point(112, 3);
            this.m_cbHighPower.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_cbHighPower.Name = "m_cbHighPower";
            this.m_cbHighPower.Size = new System.Drawing.Size(15, 14);
            this.m_cbHighPower.TabIndex = 1;
            this.m_cbHighPower.UseVisualStyleBackColor = true;
            this.m_cbHighPower.CheckedChanged += new System.EventHandler(this.m_cbHighPower_CheckedChanged);
            // 
            // m_cbVsmpGain
            // 
            this.m_cbVsmpGain.AutoSize = true;
            this.m_cbVsmpGain.Location = new System.Drawing.Point(112, 23);
            this.m_cbVsmpGain.Margin = new System.Windows.Forms.Padding(0, 3, 3, 6);
            this.m_cbVsmpGain.Name = "m_cbVsmpGain";
            this.m_cbVsmpGain.Size = new System.Drawing.Size(15, 14);
            this.m_cbVsmpGain.TabIndex = 3;
            this.m_cbVsmpGain.UseVisualStyleBackColor = true;
            this.m_cbVsmpGain.CheckedChanged += new System.EventHandler(this.m_cbVsmpGain_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 23);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(106, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Single Probe 5x Gain";
            // 
            // m_gbMode
            // 
            this.m_gbMode.AutoSize = true;
            this.m_gbMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbMode.Controls.Add(this.flowLayoutPanel1);
            this.m_gbMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbMode.Location = new System.Drawing.Point(9, 19);
            this.m_gbMode.Name = "m_gbMode";
            this.m_gbMode.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.m_gbMode.Size = new System.Drawing.Size(276, 42);
            this.m_gbMode.TabIndex = 1;
            this.m_gbMode.TabStop = false;
            this.m_gbMode.Text = "Mode";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeSingle);
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeDual);
            this.flowLayoutPanel1.Controls.Add(this.m_rbModeMirror);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(12, 13);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(252, 23);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // m_rbModeSingle
            // 
            this.m_rbModeSingle.AutoSize = true;
            this.m_rbModeSingle.Location = new System.Drawing.Point(3, 3);
            this.m_rbModeSingle.Name = "m_rbModeSingle";
            this.m_rbModeSingle.Size = new System.Drawing.Size(63, 17);
            this.m_rbModeSingle.TabIndex = 1;
            this.m_rbModeSingle.TabStop = true;
            this.m_rbModeSingle.Text = "nanoTA";
            this.m_rbModeSingle.UseVisualStyleBackColor = true;
            this.m_rbModeSingle.CheckedChanged += new System.EventHandler(this.m_rbModeSingle_CheckedChanged);
            // 
            // m_rbModeDual
            // 
            this.m_rbModeDual.AutoSize = true;
            this.m_rbModeDual.Location = new System.Drawing.Point(72, 3);
            this.m_rbModeDual.Name = "m_rbModeDual";
            this.m_rbModeDual.Size = new System.Drawing.Size(54, 17);
            this.m_rbModeDual.TabIndex = 2;
            this.m_rbModeDual.TabStop = true;
            this.m_rbModeDual.Text = "SThM";
            this.m_rbModeDual.UseVisualStyleBackColor = true;
            this.m_rbModeDual.CheckedChanged += new System.EventHandler(this.m_rbModeDual_CheckedChanged);
            // 
            // m_rbModeMirror
            // 
            this.m_rbModeMirror.AutoSize = true;
            this.m_rbModeMirror.Enabled = false;
            this.m_rbModeMirror.Location = new System.Drawing.Point(132, 3);
            this.m_rbModeMirror.Name = "m_rbModeMirror";
            this.m_rbModeMirror.Size = new System.Drawing.Size(51, 17);
            this.m_rbModeMirror.TabIndex = 0;
            this.m_rbModeMirror.TabStop = true;
            this.m_rbModeMirror.Text = "Mirror";
            this.m_rbModeMirror.UseVisualStyleBackColor = true;
            this.m_rbModeMirror.Visible = false;
            this.m_rbModeMirror.CheckedChanged += new System.EventHandler(this.m_rbModeMirror_CheckedChanged);
            // 
            // m_gbVsVrGain
            // 
            this.m_gbVsVrGain.AutoSize = true;
            this.m_gbVsVrGain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbVsVrGain.Controls.Add(this.tableLayoutPanel8);
            this.m_gbVsVrGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbVsVrGain.Location = new System.Drawing.Point(9, 264);
            this.m_gbVsVrGain.Name = "m_gbVsVrGain";
            this.m_gbVsVrGain.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.m_gbVsVrGain.Size = new System.Drawing.Size(276, 66);
            this.m_gbVsVrGain.TabIndex = 4;
            this.m_gbVsVrGain.TabStop = false;
            this.m_gbVsVrGain.Text = "SThM";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.label5, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.m_tbMaxOutVoltage, 1, 1);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(12, 13);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 2;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(252, 47);
            this.tableLayoutPanel8.TabIndex = 5;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.SetColumnSpan(this.flowLayoutPanel2, 2);
            this.flowLayoutPanel2.Controls.Add(this.m_rb10x);
            this.flowLayoutPanel2.Controls.Add(this.m_rb100x);
            this.flowLayoutPanel2.Controls.Add(this.m_rb1000x);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(168, 23);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // m_rb10x
            // 
            this.m_rb10x.AutoSize = true;
            this.m_rb10x.Location = new System.Drawing.Point(3, 3);
            this.m_rb10x.Name = "m_rb10x";
            this.m_rb10x.Size = new System.Drawing.Size(44, 17);
            this.m_rb10x.TabIndex = 0;
            this.m_rb10x.TabStop = true;
            this.m_rb10x.Text = "10X";
            this.m_rb10x.UseVisualStyleBackColor = true;
            this.m_rb10x.CheckedChanged += new System.EventHandler(this.m_rb10x_CheckedChanged);
            // 
            // m_rb100x
            // 
            this.m_rb100x.AutoSize = true;
            this.m_rb100x.Location = new System.Drawing.Point(53, 3);
            this.m_rb100x.Name = "m_rb100x";
            this.m_rb100x.Size = new System.Drawing.Size(50, 17);
            this.m_rb100x.TabIndex = 1;
            this.m_rb100x.TabStop = true;
            this.m_rb100x.Text = "100X";
            this.m_rb100x.UseVisualStyleBackColor = true;
            this.m_rb100x.CheckedChanged += new System.EventHandler(this.m_rb100x_CheckedChanged);
            // 
            // m_rb1000x
            // 
            this.m_rb1000x.AutoSize = true;
            this.m_rb1000x.Location = new System.Drawing.Point(109, 3);
            this.m_rb1000x.Name = "m_rb1000x";
            this.m_rb1000x.Size = new System.Drawing.Size(56, 17);
            this.m_rb1000x.TabIndex = 2;
            this.m_rb1000x.TabStop = true;
            this.m_rb1000x.Text = "1000X";
            this.m_rb1000x.UseVisualStyleBackColor = true;
            this.m_rb1000x.CheckedChanged += new System.EventHandler(this.m_rb1000x_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 26);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Out Max";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbMaxOutVoltage
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 10D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 10D;
            this.m_tbMaxOutVoltage.DataValue = dataValue1;
            this.m_tbMaxOutVoltage.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbMaxOutVoltage.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbMaxOutVoltage.IncrementMin = 0D;
            this.m_tbMaxOutVoltage.IncrementPercent = 1D;
            this.m_tbMaxOutVoltage.Location = new System.Drawing.Point(112, 23);
            this.m_tbMaxOutVoltage.Margin = new System.Windows.Forms.Padding(0, 0, 6, 4);
            this.m_tbMaxOutVoltage.Name = "m_tbMaxOutVoltage";
            this.m_tbMaxOutVoltage.PrefixRange = null;
            this.m_tbMaxOutVoltage.Size = new System.Drawing.Size(134, 20);
            this.m_tbMaxOutVoltage.TabIndex = 2;
            // 
            // m_gbInput
            // 
            this.m_gbInput.AutoSize = true;
            this.m_gbInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput.Controls.Add(this.tableLayoutPanel5);
            this.m_gbInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbInput.Location = new System.Drawing.Point(9, 67);
            this.m_gbInput.Name = "m_gbInput";
            this.m_gbInput.Padding = new System.Windows.Forms.Padding(12, 3, 12, 6);
            this.m_gbInput.Size = new System.Drawing.Size(276, 120);
            this.m_gbInput.TabIndex = 2;
            this.m_gbInput.TabStop = false;
            this.m_gbInput.Text = "Input";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel5.Controls.Add(this.m_cbChannel4, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.m_cbChannel3, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_cbChannel2, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label9, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_cbChannel1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(12, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(252, 98);
            this.tableLayoutPanel5.TabIndex = 0;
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
            this.m_cbChannel4.Location = new System.Drawing.Point(112, 72);
            this.m_cbChannel4.Margin = new System.Windows.Forms.Padding(0, 0, 6, 5);
            this.m_cbChannel4.Name = "m_cbChannel4";
            this.m_cbChannel4.Size = new System.Drawing.Size(134, 21);
            this.m_cbChannel4.TabIndex = 7;
            this.m_cbChannel4.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel4_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 75);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Channel 4";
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
            this.m_cbChannel3.Location = new System.Drawing.Point(112, 48);
            this.m_cbChannel3.Margin = new System.Windows.Forms.Padding(0, 0, 6, 3);
            this.m_cbChannel3.Name = "m_cbChannel3";
            this.m_cbChannel3.Size = new System.Drawing.Size(134, 21);
            this.m_cbChannel3.TabIndex = 5;
            this.m_cbChannel3.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel3_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 51);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 4;
            this.label11.Text = "Channel 3";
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
            this.m_cbChannel2.Location = new System.Drawing.Point(112, 24);
            this.m_cbChannel2.Margin = new System.Windows.Forms.Padding(0, 0, 6, 3);
            this.m_cbChannel2.Name = "m_cbChannel2";
            this.m_cbChannel2.Size = new System.Drawing.Size(134, 21);
            this.m_cbChannel2.TabIndex = 3;
            this.m_cbChannel2.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel2_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 27);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Channel 2";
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
            this.m_cbChannel1.Location = new System.Drawing.Point(112, 0);
            this.m_cbChannel1.Margin = new System.Windows.Forms.Padding(0, 0, 6, 3);
            this.m_cbChannel1.Name = "m_cbChannel1";
            this.m_cbChannel1.Size = new System.Drawing.Size(134, 21);
            this.m_cbChannel1.TabIndex = 1;
            this.m_cbChannel1.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel1_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Channel 1";
            // 
            // m_gbFeedback
            // 
            this.m_gbFeedback.AutoSize = true;
            this.m_gbFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbFeedback.Controls.Add(this.tableLayoutPanel7);
            this.m_gbFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbFeedback.Location = new System.Drawing.Point(9, 336);
            this.m_gbFeedback.Name = "m_gbFeedback";
            this.m_gbFeedback.Padding = new System.Windows.Forms.Padding(12, 0, 12, 6);
            this.m_gbFeedback.Size = new System.Drawing.Size(276, 142);
            this.m_gbFeedback.TabIndex = 5;
            this.m_gbFeedback.TabStop = false;
            this.m_gbFeedback.Text = "Thermal Feedback";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel7.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_tbFeedbackLimitMax, 1, 4);
            this.tableLayoutPanel7.Controls.Add(this.m_tbIGain, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_tbFeedbackLimitMin, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_tbPGain, 1, 2);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(12, 13);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(252, 123);
            this.tableLayoutPanel7.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 101);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Limit Max";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 77);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Limit Min";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 53);
            this.label16.Margin = new System.Windows.Forms.Padding(3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "P Gain";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 29);
            this.label17.Margin = new System.Windows.Forms.Padding(3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "I Gain";
            // 
            // m_tbFeedbackLimitMax
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 10D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 10D;
            this.m_tbFeedbackLimitMax.DataValue = dataValue2;
            this.m_tbFeedbackLimitMax.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbFeedbackLimitMax.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbFeedbackLimitMax.IncrementMin = 0D;
            this.m_tbFeedbackLimitMax.IncrementPercent = 1D;
            this.m_tbFeedbackLimitMax.Location = new System.Drawing.Point(112, 98);
            this.m_tbFeedbackLimitMax.Margin = new System.Windows.Forms.Padding(0, 0, 6, 5);
            this.m_tbFeedbackLimitMax.Name = "m_tbFeedbackLimitMax";
            this.m_tbFeedbackLimitMax.PrefixRange = null;
            this.m_tbFeedbackLimitMax.Size = new System.Drawing.Size(134, 20);
            this.m_tbFeedbackLimitMax.TabIndex = 7;
            // 
            // m_tbIGain
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 0;
            dataUnit6.Metric = Lorvovia.Metric.Metric.None;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbIGain.DataValue = dataValue3;
            this.m_tbIGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbIGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbIGain.IncrementMin = 0D;
            this.m_tbIGain.IncrementPercent = 1D;
            this.m_tbIGain.Location = new System.Drawing.Point(112, 26);
            this.m_tbIGain.Margin = new System.Windows.Forms.Padding(0, 0, 6, 4);
            this.m_tbIGain.Name = "m_tbIGain";
            this.m_tbIGain.PrefixRange = null;
            this.m_tbIGain.Size = new System.Drawing.Size(134, 20);
            this.m_tbIGain.TabIndex = 1;
            // 
            // m_tbFeedbackLimitMin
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
            this.m_tbFeedbackLimitMin.DataValue = dataValue4;
            this.m_tbFeedbackLimitMin.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbFeedbackLimitMin.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbFeedbackLimitMin.IncrementMin = 0D;
            this.m_tbFeedbackLimitMin.IncrementPercent = 1D;
            this.m_tbFeedbackLimitMin.Location = new System.Drawing.Point(112, 74);
            this.m_tbFeedbackLimitMin.Margin = new System.Windows.Forms.Padding(0, 0, 6, 4);
            this.m_tbFeedbackLimitMin.Name = "m_tbFeedbackLimitMin";
            this.m_tbFeedbackLimitMin.PrefixRange = null;
            this.m_tbFeedbackLimitMin.Size = new System.Drawing.Size(134, 20);
            this.m_tbFeedbackLimitMin.TabIndex = 5;
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.SetColumnSpan(this.flowLayoutPanel3, 2);
            this.flowLayoutPanel3.Controls.Add(this.m_rbFeedbackNone);
            this.flowLayoutPanel3.Controls.Add(this.m_rbFeedbackPower);
            this.flowLayoutPanel3.Controls.Add(this.m_rbFeedbackDual);
            this.flowLayoutPanel3.Controls.Add(this.m_rbFeedbackResistance);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.flowLayoutPanel3.Size = new System.Drawing.Size(252, 26);
            this.flowLayoutPanel3.TabIndex = 0;
            this.flowLayoutPanel3.WrapContents = false;
            // 
            // m_rbFeedbackNone
            // 
            this.m_rbFeedbackNone.AutoSize = true;
            this.m_rbFeedbackNone.Location = new System.Drawing.Point(3, 3);
            this.m_rbFeedbackNone.Name = "m_rbFeedbackNone";
            this.m_rbFeedbackNone.Size = new System.Drawing.Size(51, 17);
            this.m_rbFeedbackNone.TabIndex = 0;
            this.m_rbFeedbackNone.TabStop = true;
            this.m_rbFeedbackNone.Text = "None";
            this.m_rbFeedbackNone.UseVisualStyleBackColor = true;
            this.m_rbFeedbackNone.CheckedChanged += new System.EventHandler(this.m_rbFeedbackNone_CheckedChanged);
            // 
            // m_rbFeedbackPower
            // 
            this.m_rbFeedbackPower.AutoSize = true;
            this.m_rbFeedbackPower.Location = new System.Drawing.Point(60, 3);
            this.m_rbFeedbackPower.Name = "m_rbFeedbackPower";
            this.m_rbFeedbackPower.Size = new System.Drawing.Size(55, 17);
            this.m_rbFeedbackPower.TabIndex = 1;
            this.m_rbFeedbackPower.TabStop = true;
            this.m_rbFeedbackPower.Text = "Power";
            this.m_rbFeedbackPower.UseVisualStyleBackColor = true;
            this.m_rbFeedbackPower.CheckedChanged += new System.EventHandler(this.m_rbFeedbackPower_CheckedChanged);
            // 
            // m_rbFeedbackDual
            // 
            this.m_rbFeedbackDual.AutoSize = true;
            this.m_rbFeedbackDual.Location = new System.Drawing.Point(121, 3);
            this.m_rbFeedbackDual.Name = "m_rbFeedbackDual";
            this.m_rbFeedbackDual.Size = new System.Drawing.Size(47, 17);
            this.m_rbFeedbackDual.TabIndex = 2;
            this.m_rbFeedbackDual.TabStop = true;
            this.m_rbFeedbackDual.Text = "Dual";
            this.m_rbFeedbackDual.UseVisualStyleBackColor = true;
            this.m_rbFeedbackDual.Visible = false;
            this.m_rbFeedbackDual.CheckedChanged += new System.EventHandler(this.m_rbFeedbackDual_CheckedChanged);
            // 
            // m_rbFeedbackResistance
            // 
            this.m_rbFeedbackResistance.AutoSize = true;
            this.m_rbFeedbackResistance.Location = new System.Drawing.Point(174, 3);
            this.m_rbFeedbackResistance.Name = "m_rbFeedbackResistance";
            this.m_rbFeedbackResistance.Size = new System.Drawing.Size(78, 17);
            this.m_rbFeedbackResistance.TabIndex = 3;
            this.m_rbFeedbackResistance.TabStop = true;
            this.m_rbFeedbackResistance.Text = "Resistance";
            this.m_rbFeedbackResistance.UseVisualStyleBackColor = true;
            this.m_rbFeedbackResistance.CheckedChanged += new System.EventHandler(this.m_rbFeedbackResistance_CheckedChanged);
            // 
            // m_tbPGain
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 1000D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 0;
            dataUnit10.Metric = Lorvovia.Metric.Metric.None;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 0D;
            this.m_tbPGain.DataValue = dataValue5;
            this.m_tbPGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbPGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPGain.IncrementMin = 0D;
            this.m_tbPGain.IncrementPercent = 1D;
            this.m_tbPGain.Location = new System.Drawing.Point(112, 50);
            this.m_tbPGain.Margin = new System.Windows.Forms.Padding(0, 0, 6, 4);
            this.m_tbPGain.Name = "m_tbPGain";
            this.m_tbPGain.PrefixRange = null;
            this.m_tbPGain.Size = new System.Drawing.Size(134, 20);
            this.m_tbPGain.TabIndex = 3;
            // 
            // m_lnkShowAdvancedOptions
            // 
            this.m_lnkShowAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lnkShowAdvancedOptions.AutoSize = true;
            this.m_lnkShowAdvancedOptions.Location = new System.Drawing.Point(163, 3);
            this.m_lnkShowAdvancedOptions.Name = "m_lnkShowAdvancedOptions";
            this.m_lnkShowAdvancedOptions.Size = new System.Drawing.Size(122, 13);
            this.m_lnkShowAdvancedOptions.TabIndex = 0;
            this.m_lnkShowAdvancedOptions.TabStop = true;
            this.m_lnkShowAdvancedOptions.Text = "Show advanced options";
            this.m_lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvancedOptions_LinkClicked);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(103, 3);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_gbZFeedback
            // 
            this.m_gbZFeedback.AutoSize = true;
            this.m_gbZFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbZFeedback.Controls.Add(this.tableLayoutPanel4);
            this.m_gbZFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbZFeedback.Location = new System.Drawing.Point(9, 484);
            this.m_gbZFeedback.Name = "m_gbZFeedback";
            this.m_gbZFeedback.Padding = new System.Windows.Forms.Padding(12, 3, 12, 6);
            this.m_gbZFeedback.Size = new System.Drawing.Size(276, 47);
            this.m_gbZFeedback.TabIndex = 6;
            this.m_gbZFeedback.TabStop = false;
            this.m_gbZFeedback.Text = "Z feedback";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbZForce, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(12, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(252, 25);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Force";
            // 
            // m_tbZForce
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
            dataValue6.Value = 1D;
            this.m_tbZForce.DataValue = dataValue6;
            this.m_tbZForce.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbZForce.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbZForce.IncrementMin = 0D;
            this.m_tbZForce.IncrementPercent = 1D;
            this.m_tbZForce.Location = new System.Drawing.Point(112, 0);
            this.m_tbZForce.Margin = new System.Windows.Forms.Padding(0, 0, 6, 5);
            this.m_tbZForce.Name = "m_tbZForce";
            this.m_tbZForce.PrefixRange = null;
            this.m_tbZForce.Size = new System.Drawing.Size(134, 20);
            this.m_tbZForce.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.m_lnkShowAdvancedOptions, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbZFeedback, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.m_gbMode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gbOptions, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_gbInput, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_gbFeedback, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_gbVsVrGain, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(289, 592);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.m_btnClose, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 557);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(282, 29);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // ControlPanelNanoTA
            // 
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(289, 592);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(260, 0);
            this.Name = "ControlPanelNanoTA";
            this.Text = "nanoTA Settings";
            this.TopMost = true;
            this.m_gbOptions.ResumeLayout(false);
            this.m_gbOptions.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_gbMode.ResumeLayout(false);
            this.m_gbMode.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.m_gbVsVrGain.ResumeLayout(false);
            this.m_gbVsVrGain.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMaxOutVoltage)).EndInit();
            this.m_gbInput.ResumeLayout(false);
            this.m_gbInput.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.m_gbFeedback.ResumeLayout(false);
            this.m_gbFeedback.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFeedbackLimitMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFeedbackLimitMin)).EndInit();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).EndInit();
            this.m_gbZFeedback.ResumeLayout(false);
            this.m_gbZFeedback.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZForce)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox m_gbOptions;
        private System.Windows.Forms.CheckBox m_cbVsmpGain;
        private System.Windows.Forms.CheckBox m_cbHighPower;
        private System.Windows.Forms.GroupBox m_gbMode;
        private System.Windows.Forms.RadioButton m_rbModeDual;
        private System.Windows.Forms.RadioButton m_rbModeSingle;
        private System.Windows.Forms.GroupBox m_gbVsVrGain;
        private System.Windows.Forms.RadioButton m_rb100x;
        private System.Windows.Forms.RadioButton m_rb1000x;
        private System.Windows.Forms.RadioButton m_rb10x;
        private System.Windows.Forms.GroupBox m_gbInput;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox m_gbFeedback;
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
        private Lorvovia.Metric.DataTextBox m_tbFeedbackLimitMin;
        private System.Windows.Forms.Label label1;
        private Lorvovia.Metric.DataTextBox m_tbFeedbackLimitMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel m_lnkShowAdvancedOptions;
        private System.Windows.Forms.RadioButton m_rbModeMirror;
        private System.Windows.Forms.Button m_btnClose;
        private System.Windows.Forms.GroupBox m_gbZFeedback;
        private Lorvovia.Metric.DataTextBox m_tbZForce;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Label label5;
        private Lorvovia.Metric.DataTextBox m_tbMaxOutVoltage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
    }
}
