namespace AnalysisStudio.NanoIR
{
    partial class UtilityMotorTest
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
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonSweep = new System.Windows.Forms.Button();
            this.buttonHome = new System.Windows.Forms.Button();
            this.m_gbPosition = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.m_lbPosition = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ledSwitch1 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledOpto2 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledSwitch2 = new NationalInstruments.UI.WindowsForms.Led();
            this.ledOpto1 = new NationalInstruments.UI.WindowsForms.Led();
            this.m_gbSweep = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.m_checkContinuous = new System.Windows.Forms.CheckBox();
            this.m_tbStepDelay = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_tbStepSize = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tbEnd = new Lorvovia.Metric.DataTextBox();
            this.m_checkUseSteps = new System.Windows.Forms.CheckBox();
            this.m_tbStart = new Lorvovia.Metric.DataTextBox();
            this.m_gbControl = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbMicrostepsPerStep = new Lorvovia.Metric.DataTextBox();
            this.m_dlMotor = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.m_tbHoldCurrent = new Lorvovia.Metric.DataTextBox();
            this.m_tbSpecial = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbMoveCurrent = new Lorvovia.Metric.DataTextBox();
            this.m_tbAcceleration = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbVelocity = new Lorvovia.Metric.DataTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbPosition.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledSwitch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOpto2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledSwitch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOpto1)).BeginInit();
            this.m_gbSweep.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStart)).BeginInit();
            this.m_gbControl.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMicrostepsPerStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMoveCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAcceleration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVelocity)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(397, 3);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(163, 3);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(109, 23);
            this.buttonTest.TabIndex = 3;
            this.buttonTest.Text = "Test Motor Position";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonSweep
            // 
            this.buttonSweep.Location = new System.Drawing.Point(82, 3);
            this.buttonSweep.Name = "buttonSweep";
            this.buttonSweep.Size = new System.Drawing.Size(75, 23);
            this.buttonSweep.TabIndex = 2;
            this.buttonSweep.Text = "Sweep";
            this.buttonSweep.UseVisualStyleBackColor = true;
            this.buttonSweep.Click += new System.EventHandler(this.buttonSweep_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.Location = new System.Drawing.Point(1, 3);
            this.buttonHome.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Size = new System.Drawing.Size(75, 23);
            this.buttonHome.TabIndex = 1;
            this.buttonHome.Text = "Home";
            this.buttonHome.UseVisualStyleBackColor = true;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // m_gbPosition
            // 
            this.m_gbPosition.AutoSize = true;
            this.m_gbPosition.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbPosition.CanCollapse = false;
            this.m_gbPosition.CanResize = false;
            this.m_gbPosition.CollapseWidth = 15;
            this.m_gbPosition.Controls.Add(this.tableLayoutPanel3);
            this.m_gbPosition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbPosition.Expanded = true;
            this.m_gbPosition.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbPosition.FillColor = System.Drawing.Color.White;
            this.m_gbPosition.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbPosition.Location = new System.Drawing.Point(9, 9);
            this.m_gbPosition.MinimumExpandWidth = 20;
            this.m_gbPosition.Name = "m_gbPosition";
            this.m_gbPosition.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_gbPosition.Size = new System.Drawing.Size(473, 45);
            this.m_gbPosition.TabIndex = 0;
            this.m_gbPosition.TabStop = false;
            this.m_gbPosition.Text = "Status";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 8;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lbPosition, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.label6, 6, 0);
            this.tableLayoutPanel3.Controls.Add(this.label15, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.ledSwitch1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.ledOpto2, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.ledSwitch2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.ledOpto1, 4, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(467, 29);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(12, 6);
            this.label14.Margin = new System.Windows.Forms.Padding(9, 6, 3, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(39, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Switch";
            // 
            // m_lbPosition
            // 
            this.m_lbPosition.AutoSize = true;
            this.m_lbPosition.BackColor = System.Drawing.Color.Transparent;
            this.m_lbPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbPosition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_lbPosition.Location = new System.Drawing.Point(250, 0);
            this.m_lbPosition.Name = "m_lbPosition";
            this.m_lbPosition.Size = new System.Drawing.Size(38, 24);
            this.m_lbPosition.TabIndex = 0;
            this.m_lbPosition.Text = "0.0";
            this.m_lbPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(191, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Position =";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(106, 6);
            this.label15.Margin = new System.Windows.Forms.Padding(12, 6, 3, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(30, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Opto";
            // 
            // ledSwitch1
            // 
            this.ledSwitch1.CaptionBackColor = System.Drawing.Color.Transparent;
            this.ledSwitch1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Right;
            this.ledSwitch1.Location = new System.Drawing.Point(54, 3);
            this.ledSwitch1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ledSwitch1.Name = "ledSwitch1";
            this.ledSwitch1.OffColor = System.Drawing.Color.DarkSeaGreen;
            this.ledSwitch1.OnColor = System.Drawing.Color.GreenYellow;
            this.ledSwitch1.Size = new System.Drawing.Size(20, 20);
            this.ledSwitch1.TabIndex = 1;
            // 
            // ledOpto2
            // 
            this.ledOpto2.CaptionBackColor = System.Drawing.Color.Transparent;
            this.ledOpto2.CaptionPosition = NationalInstruments.UI.CaptionPosition.Right;
            this.ledOpto2.Location = new System.Drawing.Point(159, 3);
            this.ledOpto2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ledOpto2.Name = "ledOpto2";
            this.ledOpto2.OffColor = System.Drawing.Color.DarkSeaGreen;
            this.ledOpto2.OnColor = System.Drawing.Color.GreenYellow;
            this.ledOpto2.Size = new System.Drawing.Size(20, 20);
            this.ledOpto2.TabIndex = 6;
            // 
            // ledSwitch2
            // 
            this.ledSwitch2.CaptionBackColor = System.Drawing.Color.Transparent;
            this.ledSwitch2.CaptionPosition = NationalInstruments.UI.CaptionPosition.Right;
            this.ledSwitch2.Location = new System.Drawing.Point(74, 3);
            this.ledSwitch2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ledSwitch2.Name = "ledSwitch2";
            this.ledSwitch2.OffColor = System.Drawing.Color.DarkSeaGreen;
            this.ledSwitch2.OnColor = System.Drawing.Color.GreenYellow;
            this.ledSwitch2.Size = new System.Drawing.Size(20, 20);
            this.ledSwitch2.TabIndex = 2;
            // 
            // ledOpto1
            // 
            this.ledOpto1.CaptionBackColor = System.Drawing.Color.Transparent;
            this.ledOpto1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Right;
            this.ledOpto1.Location = new System.Drawing.Point(139, 3);
            this.ledOpto1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ledOpto1.Name = "ledOpto1";
            this.ledOpto1.OffColor = System.Drawing.Color.DarkSeaGreen;
            this.ledOpto1.OnColor = System.Drawing.Color.GreenYellow;
            this.ledOpto1.Size = new System.Drawing.Size(20, 20);
            this.ledOpto1.TabIndex = 5;
            this.ledOpto1.Value = true;
            // 
            // m_gbSweep
            // 
            this.m_gbSweep.AutoSize = true;
            this.m_gbSweep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbSweep.CanCollapse = false;
            this.m_gbSweep.CanResize = false;
            this.m_gbSweep.CollapseWidth = 15;
            this.m_gbSweep.Controls.Add(this.tableLayoutPanel5);
            this.m_gbSweep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbSweep.Expanded = true;
            this.m_gbSweep.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbSweep.FillColor = System.Drawing.Color.White;
            this.m_gbSweep.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbSweep.Location = new System.Drawing.Point(9, 187);
            this.m_gbSweep.MinimumExpandWidth = 20;
            this.m_gbSweep.Name = "m_gbSweep";
            this.m_gbSweep.Size = new System.Drawing.Size(473, 121);
            this.m_gbSweep.TabIndex = 2;
            this.m_gbSweep.TabStop = false;
            this.m_gbSweep.Text = "Sweep";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel5.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_checkContinuous, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_tbStepDelay, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.label11, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.m_tbStepSize, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_tbEnd, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_checkUseSteps, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_tbStart, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(12, 3, 20, 3);
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(467, 102);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(15, 6);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Start";
            // 
            // m_checkContinuous
            // 
            this.m_checkContinuous.AutoSize = true;
            this.m_checkContinuous.BackColor = System.Drawing.Color.Transparent;
            this.m_checkContinuous.Location = new System.Drawing.Point(250, 6);
            this.m_checkContinuous.Name = "m_checkContinuous";
            this.m_checkContinuous.Size = new System.Drawing.Size(79, 17);
            this.m_checkContinuous.TabIndex = 8;
            this.m_checkContinuous.Text = "Continuous";
            this.m_checkContinuous.UseVisualStyleBackColor = false;
            // 
            // m_tbStepDelay
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 2147483648D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbStepDelay.DataValue = dataValue1;
            this.m_tbStepDelay.IncrementPercent = 1D;
            this.m_tbStepDelay.Location = new System.Drawing.Point(112, 76);
            this.m_tbStepDelay.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbStepDelay.Name = "m_tbStepDelay";
            this.m_tbStepDelay.PrefixRange = null;
            this.m_tbStepDelay.Size = new System.Drawing.Size(100, 20);
            this.m_tbStepDelay.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(15, 78);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Step Delay";
            // 
            // m_tbStepSize
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 2147483648D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.None;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbStepSize.DataValue = dataValue2;
            this.m_tbStepSize.IncrementPercent = 1D;
            this.m_tbStepSize.Location = new System.Drawing.Point(112, 52);
            this.m_tbStepSize.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbStepSize.Name = "m_tbStepSize";
            this.m_tbStepSize.PrefixRange = null;
            this.m_tbStepSize.Size = new System.Drawing.Size(100, 20);
            this.m_tbStepSize.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(15, 30);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "End";
            // 
            // m_tbEnd
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 2147483648D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Lorvovia.Metric.Metric.None;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbEnd.DataValue = dataValue3;
            this.m_tbEnd.IncrementPercent = 1D;
            this.m_tbEnd.Location = new System.Drawing.Point(112, 28);
            this.m_tbEnd.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbEnd.Name = "m_tbEnd";
            this.m_tbEnd.PrefixRange = null;
            this.m_tbEnd.Size = new System.Drawing.Size(100, 20);
            this.m_tbEnd.TabIndex = 3;
            // 
            // m_checkUseSteps
            // 
            this.m_checkUseSteps.AutoSize = true;
            this.m_checkUseSteps.BackColor = System.Drawing.Color.Transparent;
            this.m_checkUseSteps.Location = new System.Drawing.Point(15, 54);
            this.m_checkUseSteps.Name = "m_checkUseSteps";
            this.m_checkUseSteps.Size = new System.Drawing.Size(71, 17);
            this.m_checkUseSteps.TabIndex = 4;
            this.m_checkUseSteps.Text = "Step Size";
            this.m_checkUseSteps.UseVisualStyleBackColor = false;
            this.m_checkUseSteps.CheckedChanged += new System.EventHandler(this.m_checkUseSteps_CheckedChanged);
            // 
            // m_tbStart
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 2147483648D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 4;
            dataUnit8.Metric = Lorvovia.Metric.Metric.None;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbStart.DataValue = dataValue4;
            this.m_tbStart.IncrementPercent = 1D;
            this.m_tbStart.Location = new System.Drawing.Point(112, 4);
            this.m_tbStart.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbStart.Name = "m_tbStart";
            this.m_tbStart.PrefixRange = null;
            this.m_tbStart.Size = new System.Drawing.Size(100, 20);
            this.m_tbStart.TabIndex = 1;
            // 
            // m_gbControl
            // 
            this.m_gbControl.AutoSize = true;
            this.m_gbControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbControl.CanCollapse = false;
            this.m_gbControl.CanResize = false;
            this.m_gbControl.CollapseWidth = 15;
            this.m_gbControl.Controls.Add(this.tableLayoutPanel4);
            this.m_gbControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbControl.Expanded = true;
            this.m_gbControl.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbControl.FillColor = System.Drawing.Color.White;
            this.m_gbControl.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbControl.Location = new System.Drawing.Point(9, 60);
            this.m_gbControl.MinimumExpandWidth = 20;
            this.m_gbControl.Name = "m_gbControl";
            this.m_gbControl.Size = new System.Drawing.Size(473, 121);
            this.m_gbControl.TabIndex = 1;
            this.m_gbControl.TabStop = false;
            this.m_gbControl.Text = "Control";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel4.ColumnCount = 5;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbMicrostepsPerStep, 4, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_dlMotor, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label10, 3, 3);
            this.tableLayoutPanel4.Controls.Add(this.label9, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbHoldCurrent, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_tbSpecial, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.label2, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_tbMoveCurrent, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_tbAcceleration, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.label5, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_tbVelocity, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(12, 3, 20, 3);
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(467, 102);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(15, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Motor";
            // 
            // m_tbMicrostepsPerStep
            // 
            this.m_tbMicrostepsPerStep.BackColor = System.Drawing.SystemColors.Window;
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 2147483648D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 4;
            dataUnit10.Metric = Lorvovia.Metric.Metric.None;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 0D;
            this.m_tbMicrostepsPerStep.DataValue = dataValue5;
            this.m_tbMicrostepsPerStep.IncrementPercent = 1D;
            this.m_tbMicrostepsPerStep.Location = new System.Drawing.Point(347, 76);
            this.m_tbMicrostepsPerStep.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_tbMicrostepsPerStep.Name = "m_tbMicrostepsPerStep";
            this.m_tbMicrostepsPerStep.PrefixRange = null;
            this.m_tbMicrostepsPerStep.Size = new System.Drawing.Size(100, 20);
            this.m_tbMicrostepsPerStep.TabIndex = 13;
            // 
            // m_dlMotor
            // 
            this.m_dlMotor.FormattingEnabled = true;
            this.m_dlMotor.Location = new System.Drawing.Point(112, 4);
            this.m_dlMotor.Margin = new System.Windows.Forms.Padding(0, 1, 24, 2);
            this.m_dlMotor.Name = "m_dlMotor";
            this.m_dlMotor.Size = new System.Drawing.Size(100, 21);
            this.m_dlMotor.TabIndex = 1;
            this.m_dlMotor.Text = "M13";
            this.m_dlMotor.SelectedIndexChanged += new System.EventHandler(this.m_dlMotor_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(250, 78);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "uSteps/Step";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(250, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Special";
            // 
            // m_tbHoldCurrent
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 2147483648D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 4;
            dataUnit12.Metric = Lorvovia.Metric.Metric.None;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbHoldCurrent.DataValue = dataValue6;
            this.m_tbHoldCurrent.IncrementPercent = 1D;
            this.m_tbHoldCurrent.Location = new System.Drawing.Point(347, 52);
            this.m_tbHoldCurrent.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_tbHoldCurrent.Name = "m_tbHoldCurrent";
            this.m_tbHoldCurrent.PrefixRange = null;
            this.m_tbHoldCurrent.Size = new System.Drawing.Size(100, 20);
            this.m_tbHoldCurrent.TabIndex = 11;
            // 
            // m_tbSpecial
            // 
            this.m_tbSpecial.Location = new System.Drawing.Point(347, 4);
            this.m_tbSpecial.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_tbSpecial.Name = "m_tbSpecial";
            this.m_tbSpecial.Size = new System.Drawing.Size(100, 20);
            this.m_tbSpecial.TabIndex = 7;
            this.m_tbSpecial.Text = "o1500";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(250, 54);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Hold Current";
            // 
            // m_tbMoveCurrent
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 2147483648D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 4;
            dataUnit14.Metric = Lorvovia.Metric.Metric.None;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbMoveCurrent.DataValue = dataValue7;
            this.m_tbMoveCurrent.IncrementPercent = 1D;
            this.m_tbMoveCurrent.Location = new System.Drawing.Point(347, 28);
            this.m_tbMoveCurrent.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.m_tbMoveCurrent.Name = "m_tbMoveCurrent";
            this.m_tbMoveCurrent.PrefixRange = null;
            this.m_tbMoveCurrent.Size = new System.Drawing.Size(100, 20);
            this.m_tbMoveCurrent.TabIndex = 9;
            // 
            // m_tbAcceleration
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 2147483648D;
            dataValue8.RangeMin = 0D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 4;
            dataUnit16.Metric = Lorvovia.Metric.Metric.None;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 0D;
            this.m_tbAcceleration.DataValue = dataValue8;
            this.m_tbAcceleration.IncrementPercent = 1D;
            this.m_tbAcceleration.Location = new System.Drawing.Point(112, 76);
            this.m_tbAcceleration.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbAcceleration.Name = "m_tbAcceleration";
            this.m_tbAcceleration.PrefixRange = null;
            this.m_tbAcceleration.Size = new System.Drawing.Size(100, 20);
            this.m_tbAcceleration.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(250, 30);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Move Current";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(15, 78);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Acceleration";
            // 
            // m_tbVelocity
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 2147483648D;
            dataValue9.RangeMin = 0D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 4;
            dataUnit18.Metric = Lorvovia.Metric.Metric.None;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 0D;
            this.m_tbVelocity.DataValue = dataValue9;
            this.m_tbVelocity.IncrementPercent = 1D;
            this.m_tbVelocity.Location = new System.Drawing.Point(112, 52);
            this.m_tbVelocity.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbVelocity.Name = "m_tbVelocity";
            this.m_tbVelocity.PrefixRange = null;
            this.m_tbVelocity.Size = new System.Drawing.Size(100, 20);
            this.m_tbVelocity.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(15, 54);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Velocity";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.buttonHome, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonSweep, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCancel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonTest, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 314);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(473, 29);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_gbPosition, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_gbControl, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_gbSweep, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(491, 350);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // UtilityMotorTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(491, 350);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityMotorTest";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "IR Motor Utility";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityMotorTest_FormClosing);
            this.Load += new System.EventHandler(this.UtilityMotorTest_Load);
            this.m_gbPosition.ResumeLayout(false);
            this.m_gbPosition.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledSwitch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOpto2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledSwitch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledOpto1)).EndInit();
            this.m_gbSweep.ResumeLayout(false);
            this.m_gbSweep.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStart)).EndInit();
            this.m_gbControl.ResumeLayout(false);
            this.m_gbControl.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMicrostepsPerStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHoldCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMoveCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAcceleration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVelocity)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Lorvovia.Controls.ControlTAGroupBox m_gbControl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonTest;
        private Lorvovia.Controls.ControlTAGroupBox m_gbSweep;
        private System.Windows.Forms.CheckBox m_checkContinuous;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox m_dlMotor;
        private Lorvovia.Metric.DataTextBox m_tbAcceleration;
        private Lorvovia.Metric.DataTextBox m_tbVelocity;
        private Lorvovia.Metric.DataTextBox m_tbEnd;
        private Lorvovia.Metric.DataTextBox m_tbStart;
        private System.Windows.Forms.Button buttonSweep;
        private System.Windows.Forms.Label m_lbPosition;
        private System.Windows.Forms.Label label6;
        private Lorvovia.Metric.DataTextBox m_tbStepSize;
        private System.Windows.Forms.CheckBox m_checkUseSteps;
        private System.Windows.Forms.Button buttonHome;
        private Lorvovia.Controls.ControlTAGroupBox m_gbPosition;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox m_tbSpecial;
        private Lorvovia.Metric.DataTextBox m_tbHoldCurrent;
        private Lorvovia.Metric.DataTextBox m_tbMoveCurrent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private NationalInstruments.UI.WindowsForms.Led ledOpto2;
        private NationalInstruments.UI.WindowsForms.Led ledOpto1;
        private NationalInstruments.UI.WindowsForms.Led ledSwitch2;
        private NationalInstruments.UI.WindowsForms.Led ledSwitch1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private Lorvovia.Metric.DataTextBox m_tbMicrostepsPerStep;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private Lorvovia.Metric.DataTextBox m_tbStepDelay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    }
}
