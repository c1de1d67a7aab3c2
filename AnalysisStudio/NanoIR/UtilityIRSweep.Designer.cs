namespace AnalysisStudio.NanoIR
{
    partial class UtilityIRSweep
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
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue11 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit21 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit22 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue12 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit23 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit24 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue13 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit25 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit26 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue14 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit27 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit28 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue15 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit29 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit30 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue16 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit31 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit32 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue17 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit33 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit34 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityIRSweep));
            Lorvovia.Metric.DataValue dataValue18 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit35 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit36 = new Lorvovia.Metric.DataUnit();
            this.m_btnAcquire = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnCopyPosition = new System.Windows.Forms.Button();
            this.m_btnGetFocusPosition = new System.Windows.Forms.Button();
            this.m_gbConfig = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1RotaryPolarizer = new System.Windows.Forms.Label();
            this.m_tbPolarization = new Lorvovia.Metric.DataTextBox();
            this.m_chkPolarizerAngle = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tbM12Position = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbM13Position = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbAttenuatorAngle = new Lorvovia.Metric.DataTextBox();
            this.m_tbM14Position = new Lorvovia.Metric.DataTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_cbOversample = new System.Windows.Forms.ComboBox();
            this.m_tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tbReloadMirrorPositions = new System.Windows.Forms.Button();
            this.m_btnMoveNow = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.m_tbFocus = new Lorvovia.Metric.DataTextBox();
            this.m_chkUseFocusAxisCorrection = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.m_tbM20Position = new Lorvovia.Metric.DataTextBox();
            this.m_tbM30Position = new Lorvovia.Metric.DataTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.m_tbYAxisPosition = new Lorvovia.Metric.DataTextBox();
            this.m_tbXAxisPosition = new Lorvovia.Metric.DataTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.m_gbGraph = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.m_calPlot = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_irPowerMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_btn1000X = new System.Windows.Forms.RadioButton();
            this.m_btn100X = new System.Windows.Forms.RadioButton();
            this.m_btn10X = new System.Windows.Forms.RadioButton();
            this.m_btn1X = new System.Windows.Forms.RadioButton();
            this.m_gbSweepParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cbMirror = new System.Windows.Forms.ComboBox();
            this.m_tbStartValue = new Lorvovia.Metric.DataTextBox();
            this.m_tbEndValue = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tbSettleTime = new Lorvovia.Metric.DataTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbResolution = new Lorvovia.Metric.DataTextBox();
            this.m_chkGreenLaser = new System.Windows.Forms.CheckBox();
            this.m_rbtnDeflection = new System.Windows.Forms.RadioButton();
            this.m_rbtnPower = new System.Windows.Forms.RadioButton();
            this.labelXYSpeed = new System.Windows.Forms.Label();
            this.m_trackBarXYSpeed = new System.Windows.Forms.TrackBar();
            this.m_tbXYSpeed = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbStage = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnStageNorth = new System.Windows.Forms.Button();
            this.m_btnStageSouth = new System.Windows.Forms.Button();
            this.m_btnStageWest = new System.Windows.Forms.Button();
            this.m_btnStageEast = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.m_tbM40Position = new Lorvovia.Metric.DataTextBox();
            this.m_gbConfig.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarization)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM12Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM13Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAttenuatorAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM14Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFocus)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM20Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM30Position)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYAxisPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXAxisPosition)).BeginInit();
            this.m_gbGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_graph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            this.controlTAGroupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_gbSweepParams.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSettleTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolution)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_gbStage.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM40Position)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnAcquire
            // 
            this.m_btnAcquire.Location = new System.Drawing.Point(324, 3);
            this.m_btnAcquire.Name = "m_btnAcquire";
            this.m_btnAcquire.Size = new System.Drawing.Size(75, 23);
            this.m_btnAcquire.TabIndex = 2;
            this.m_btnAcquire.Text = "Sweep";
            this.m_btnAcquire.UseVisualStyleBackColor = true;
            this.m_btnAcquire.Click += new System.EventHandler(this.m_btnAcquire_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(524, 3);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnSave
            // 
            this.m_btnSave.Enabled = false;
            this.m_btnSave.Location = new System.Drawing.Point(443, 3);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 23);
            this.m_btnSave.TabIndex = 3;
            this.m_btnSave.Text = "Save";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Visible = false;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_btnCopyPosition
            // 
            this.m_btnCopyPosition.Location = new System.Drawing.Point(1, 3);
            this.m_btnCopyPosition.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.m_btnCopyPosition.Name = "m_btnCopyPosition";
            this.m_btnCopyPosition.Size = new System.Drawing.Size(171, 23);
            this.m_btnCopyPosition.TabIndex = 0;
            this.m_btnCopyPosition.Text = "Copy cursor position to clipboard";
            this.m_btnCopyPosition.UseVisualStyleBackColor = true;
            this.m_btnCopyPosition.Click += new System.EventHandler(this.m_btnCopyPosition_Click);
            // 
            // m_btnGetFocusPosition
            // 
            this.m_btnGetFocusPosition.Location = new System.Drawing.Point(178, 3);
            this.m_btnGetFocusPosition.Name = "m_btnGetFocusPosition";
            this.m_btnGetFocusPosition.Size = new System.Drawing.Size(102, 23);
            this.m_btnGetFocusPosition.TabIndex = 1;
            this.m_btnGetFocusPosition.Text = "Get focus position";
            this.m_btnGetFocusPosition.UseVisualStyleBackColor = true;
            this.m_btnGetFocusPosition.Click += new System.EventHandler(this.m_btnGetFocusPosition_Click);
            // 
            // m_gbConfig
            // 
            this.m_gbConfig.AutoSize = true;
            this.m_gbConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbConfig.CanCollapse = true;
            this.m_gbConfig.CanResize = true;
            this.m_gbConfig.CollapseWidth = 15;
            this.m_gbConfig.Controls.Add(this.tableLayoutPanel4);
            this.m_gbConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbConfig.Expanded = true;
            this.m_gbConfig.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbConfig.FillColor = System.Drawing.Color.White;
            this.m_gbConfig.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbConfig.Location = new System.Drawing.Point(136, 188);
            this.m_gbConfig.MinimumExpandWidth = 20;
            this.m_gbConfig.Name = "m_gbConfig";
            this.m_gbConfig.Size = new System.Drawing.Size(473, 246);
            this.m_gbConfig.TabIndex = 1;
            this.m_gbConfig.TabStop = false;
            this.m_gbConfig.Text = "Configuration";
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
            this.tableLayoutPanel4.Controls.Add(this.label1RotaryPolarizer, 0, 7);
            this.tableLayoutPanel4.Controls.Add(this.m_tbPolarization, 1, 7);
            this.tableLayoutPanel4.Controls.Add(this.m_chkPolarizerAngle, 0, 6);
            this.tableLayoutPanel4.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM12Position, 4, 0);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM13Position, 4, 1);
            this.tableLayoutPanel4.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbAttenuatorAngle, 1, 6);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM14Position, 4, 2);
            this.tableLayoutPanel4.Controls.Add(this.label9, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.label8, 3, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_cbOversample, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.m_tbWavenumber, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label7, 3, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_tbReloadMirrorPositions, 3, 8);
            this.tableLayoutPanel4.Controls.Add(this.m_btnMoveNow, 4, 8);
            this.tableLayoutPanel4.Controls.Add(this.label14, 3, 6);
            this.tableLayoutPanel4.Controls.Add(this.m_tbFocus, 4, 6);
            this.tableLayoutPanel4.Controls.Add(this.m_chkUseFocusAxisCorrection, 3, 7);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel8, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM20Position, 4, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM30Position, 4, 4);
            this.tableLayoutPanel4.Controls.Add(this.label15, 3, 3);
            this.tableLayoutPanel4.Controls.Add(this.label16, 3, 4);
            this.tableLayoutPanel4.Controls.Add(this.label17, 3, 5);
            this.tableLayoutPanel4.Controls.Add(this.m_tbM40Position, 4, 5);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(12, 3, 20, 3);
            this.tableLayoutPanel4.RowCount = 9;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(467, 227);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // label1RotaryPolarizer
            // 
            this.label1RotaryPolarizer.AutoSize = true;
            this.label1RotaryPolarizer.BackColor = System.Drawing.Color.Transparent;
            this.label1RotaryPolarizer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1RotaryPolarizer.Location = new System.Drawing.Point(15, 174);
            this.label1RotaryPolarizer.Margin = new System.Windows.Forms.Padding(3);
            this.label1RotaryPolarizer.Name = "label1RotaryPolarizer";
            this.label1RotaryPolarizer.Size = new System.Drawing.Size(81, 13);
            this.label1RotaryPolarizer.TabIndex = 8;
            this.label1RotaryPolarizer.Text = "Rotary Polarizer";
            // 
            // m_tbPolarization
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 90D;
            dataValue1.RangeMin = -90D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 2;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbPolarization.DataValue = dataValue1;
            this.m_tbPolarization.Enabled = false;
            this.m_tbPolarization.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbPolarization.IncrementMin = 0D;
            this.m_tbPolarization.IncrementPercent = 1D;
            this.m_tbPolarization.Location = new System.Drawing.Point(112, 172);
            this.m_tbPolarization.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.PrefixRange = null;
            this.m_tbPolarization.Size = new System.Drawing.Size(100, 20);
            this.m_tbPolarization.TabIndex = 9;
            // 
            // m_chkPolarizerAngle
            // 
            this.m_chkPolarizerAngle.AutoSize = true;
            this.m_chkPolarizerAngle.BackColor = System.Drawing.Color.Transparent;
            this.m_chkPolarizerAngle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_chkPolarizerAngle.Location = new System.Drawing.Point(18, 150);
            this.m_chkPolarizerAngle.Margin = new System.Windows.Forms.Padding(6, 3, 3, 0);
            this.m_chkPolarizerAngle.Name = "m_chkPolarizerAngle";
            this.m_chkPolarizerAngle.Size = new System.Drawing.Size(91, 17);
            this.m_chkPolarizerAngle.TabIndex = 6;
            this.m_chkPolarizerAngle.Text = "Polarizer angle";
            this.m_chkPolarizerAngle.UseVisualStyleBackColor = false;
            this.m_chkPolarizerAngle.CheckedChanged += new System.EventHandler(this.m_chkPolarizerAngle_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(15, 54);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Power";
            // 
            // m_tbM12Position
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 32000D;
            dataValue2.RangeMin = -32000D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.None;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbM12Position.DataValue = dataValue2;
            this.m_tbM12Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM12Position.IncrementMin = 0D;
            this.m_tbM12Position.IncrementPercent = 1D;
            this.m_tbM12Position.Location = new System.Drawing.Point(347, 4);
            this.m_tbM12Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM12Position.Name = "m_tbM12Position";
            this.m_tbM12Position.PrefixRange = null;
            this.m_tbM12Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM12Position.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(15, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Co-averages";
            // 
            // m_tbM13Position
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 2147483648D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Lorvovia.Metric.Metric.None;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbM13Position.DataValue = dataValue3;
            this.m_tbM13Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM13Position.IncrementMin = 0D;
            this.m_tbM13Position.IncrementPercent = 1D;
            this.m_tbM13Position.Location = new System.Drawing.Point(347, 28);
            this.m_tbM13Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM13Position.Name = "m_tbM13Position";
            this.m_tbM13Position.PrefixRange = null;
            this.m_tbM13Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM13Position.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(15, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Wave number";
            // 
            // m_tbAttenuatorAngle
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 360D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 2;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbAttenuatorAngle.DataValue = dataValue4;
            this.m_tbAttenuatorAngle.Enabled = false;
            this.m_tbAttenuatorAngle.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbAttenuatorAngle.IncrementMin = 0D;
            this.m_tbAttenuatorAngle.IncrementPercent = 1D;
            this.m_tbAttenuatorAngle.Location = new System.Drawing.Point(112, 148);
            this.m_tbAttenuatorAngle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbAttenuatorAngle.Name = "m_tbAttenuatorAngle";
            this.m_tbAttenuatorAngle.PrefixRange = null;
            this.m_tbAttenuatorAngle.Size = new System.Drawing.Size(100, 20);
            this.m_tbAttenuatorAngle.TabIndex = 7;
            // 
            // m_tbM14Position
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 2147483648D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 4;
            dataUnit10.Metric = Lorvovia.Metric.Metric.None;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 0D;
            this.m_tbM14Position.DataValue = dataValue5;
            this.m_tbM14Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM14Position.IncrementMin = 0D;
            this.m_tbM14Position.IncrementPercent = 1D;
            this.m_tbM14Position.Location = new System.Drawing.Point(347, 52);
            this.m_tbM14Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM14Position.Name = "m_tbM14Position";
            this.m_tbM14Position.PrefixRange = null;
            this.m_tbM14Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM14Position.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(250, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "M12 Position";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label8.Location = new System.Drawing.Point(250, 30);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "M13 position";
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.FormattingEnabled = true;
            this.m_cbOversample.Items.AddRange(new object[] {
            "1x (disabled)",
            "2x",
            "4x",
            "8x",
            "16x",
            "32x",
            "64x",
            "128x",
            "256x"});
            this.m_cbOversample.Location = new System.Drawing.Point(112, 27);
            this.m_cbOversample.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Size = new System.Drawing.Size(100, 21);
            this.m_cbOversample.TabIndex = 3;
            // 
            // m_tbWavenumber
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 40D;
            dataValue6.RangeMin = 10D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 0;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Wavenumber;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Centi;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 10D;
            this.m_tbWavenumber.DataValue = dataValue6;
            this.m_tbWavenumber.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbWavenumber.IncrementMin = 0D;
            this.m_tbWavenumber.IncrementPercent = 1D;
            this.m_tbWavenumber.Location = new System.Drawing.Point(112, 4);
            this.m_tbWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbWavenumber.Name = "m_tbWavenumber";
            this.m_tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.Centi};
            this.m_tbWavenumber.Size = new System.Drawing.Size(100, 20);
            this.m_tbWavenumber.TabIndex = 1;
            this.m_tbWavenumber.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbWavenumber_ValueUpdated);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(250, 54);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "M14 position";
            // 
            // m_tbReloadMirrorPositions
            // 
            this.m_tbReloadMirrorPositions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbReloadMirrorPositions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_tbReloadMirrorPositions.Location = new System.Drawing.Point(255, 198);
            this.m_tbReloadMirrorPositions.Name = "m_tbReloadMirrorPositions";
            this.m_tbReloadMirrorPositions.Size = new System.Drawing.Size(89, 23);
            this.m_tbReloadMirrorPositions.TabIndex = 19;
            this.m_tbReloadMirrorPositions.Text = "Reload from file";
            this.m_tbReloadMirrorPositions.UseVisualStyleBackColor = true;
            this.m_tbReloadMirrorPositions.Click += new System.EventHandler(this.m_tbReloadMirrorPositions_Click);
            // 
            // m_btnMoveNow
            // 
            this.m_btnMoveNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnMoveNow.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btnMoveNow.Location = new System.Drawing.Point(355, 198);
            this.m_btnMoveNow.Name = "m_btnMoveNow";
            this.m_btnMoveNow.Size = new System.Drawing.Size(89, 23);
            this.m_btnMoveNow.TabIndex = 20;
            this.m_btnMoveNow.Text = "Move now";
            this.m_btnMoveNow.UseVisualStyleBackColor = true;
            this.m_btnMoveNow.Click += new System.EventHandler(this.m_btnMoveNow_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Location = new System.Drawing.Point(250, 150);
            this.label14.Margin = new System.Windows.Forms.Padding(3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Focus";
            // 
            // m_tbFocus
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 2147483648D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 4;
            dataUnit14.Metric = Lorvovia.Metric.Metric.None;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbFocus.DataValue = dataValue7;
            this.m_tbFocus.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbFocus.IncrementMin = 0D;
            this.m_tbFocus.IncrementPercent = 1D;
            this.m_tbFocus.Location = new System.Drawing.Point(347, 148);
            this.m_tbFocus.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbFocus.Name = "m_tbFocus";
            this.m_tbFocus.PrefixRange = null;
            this.m_tbFocus.Size = new System.Drawing.Size(100, 20);
            this.m_tbFocus.TabIndex = 17;
            // 
            // m_chkUseFocusAxisCorrection
            // 
            this.m_chkUseFocusAxisCorrection.AutoSize = true;
            this.m_chkUseFocusAxisCorrection.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.SetColumnSpan(this.m_chkUseFocusAxisCorrection, 2);
            this.m_chkUseFocusAxisCorrection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_chkUseFocusAxisCorrection.Location = new System.Drawing.Point(253, 174);
            this.m_chkUseFocusAxisCorrection.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.m_chkUseFocusAxisCorrection.Name = "m_chkUseFocusAxisCorrection";
            this.m_chkUseFocusAxisCorrection.Size = new System.Drawing.Size(155, 17);
            this.m_chkUseFocusAxisCorrection.TabIndex = 18;
            this.m_chkUseFocusAxisCorrection.Text = "Use focus X-axis correction";
            this.m_chkUseFocusAxisCorrection.UseVisualStyleBackColor = false;
            this.m_chkUseFocusAxisCorrection.CheckedChanged += new System.EventHandler(this.m_chkUseFocusAxisCorrection_CheckedChanged);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.m_cbLaserPowerDiscrete, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_tbLaserPower, 0, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(112, 52);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(100, 21);
            this.tableLayoutPanel8.TabIndex = 21;
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbLaserPowerDiscrete.FormattingEnabled = true;
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(50, 0);
            this.m_cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(50, 21);
            this.m_cbLaserPowerDiscrete.TabIndex = 6;
            // 
            // m_tbLaserPower
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 100D;
            dataValue8.RangeMin = -100D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 2;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 100D;
            this.m_tbLaserPower.DataValue = dataValue8;
            this.m_tbLaserPower.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbLaserPower.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbLaserPower.IncrementMin = 0D;
            this.m_tbLaserPower.IncrementPercent = 1D;
            this.m_tbLaserPower.Location = new System.Drawing.Point(0, 0);
            this.m_tbLaserPower.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.PrefixRange = null;
            this.m_tbLaserPower.Size = new System.Drawing.Size(50, 20);
            this.m_tbLaserPower.TabIndex = 5;
            // 
            // m_tbM20Position
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 10D;
            dataValue9.RangeMin = -10D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 4;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 0D;
            this.m_tbM20Position.DataValue = dataValue9;
            this.m_tbM20Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM20Position.IncrementMin = 0D;
            this.m_tbM20Position.IncrementPercent = 1D;
            this.m_tbM20Position.Location = new System.Drawing.Point(347, 76);
            this.m_tbM20Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM20Position.Name = "m_tbM20Position";
            this.m_tbM20Position.PrefixRange = null;
            this.m_tbM20Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM20Position.TabIndex = 22;
            // 
            // m_tbM30Position
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 10D;
            dataValue10.RangeMin = -10D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 4;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 0D;
            this.m_tbM30Position.DataValue = dataValue10;
            this.m_tbM30Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM30Position.IncrementMin = 0D;
            this.m_tbM30Position.IncrementPercent = 1D;
            this.m_tbM30Position.Location = new System.Drawing.Point(347, 100);
            this.m_tbM30Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM30Position.Name = "m_tbM30Position";
            this.m_tbM30Position.PrefixRange = null;
            this.m_tbM30Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM30Position.TabIndex = 23;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label15.Location = new System.Drawing.Point(250, 78);
            this.label15.Margin = new System.Windows.Forms.Padding(3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "M20 position";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(250, 102);
            this.label16.Margin = new System.Windows.Forms.Padding(3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(67, 13);
            this.label16.TabIndex = 25;
            this.label16.Text = "M30 position";
            // 
            // m_tbYAxisPosition
            // 
            dataUnit21.Metric = Lorvovia.Metric.Metric.None;
            dataUnit21.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue11.DenomUnits = dataUnit21;
            dataValue11.RangeMax = 2147483648D;
            dataValue11.RangeMin = 0D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 4;
            dataUnit22.Metric = Lorvovia.Metric.Metric.Distance;
            dataUnit22.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue11.Units = dataUnit22;
            dataValue11.Value = 0D;
            this.m_tbYAxisPosition.DataValue = dataValue11;
            this.m_tbYAxisPosition.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbYAxisPosition.IncrementMin = 0D;
            this.m_tbYAxisPosition.IncrementPercent = 1D;
            this.m_tbYAxisPosition.Location = new System.Drawing.Point(112, 28);
            this.m_tbYAxisPosition.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbYAxisPosition.Name = "m_tbYAxisPosition";
            this.m_tbYAxisPosition.PrefixRange = null;
            this.m_tbYAxisPosition.Size = new System.Drawing.Size(100, 20);
            this.m_tbYAxisPosition.TabIndex = 3;
            this.m_tbYAxisPosition.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbYAxisPosition_ValueUpdated);
            // 
            // m_tbXAxisPosition
            // 
            dataUnit23.Metric = Lorvovia.Metric.Metric.None;
            dataUnit23.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue12.DenomUnits = dataUnit23;
            dataValue12.RangeMax = 2147483648D;
            dataValue12.RangeMin = 0D;
            dataValue12.ShowAllSigDigits = false;
            dataValue12.SignificantDigits = 4;
            dataUnit24.Metric = Lorvovia.Metric.Metric.Distance;
            dataUnit24.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue12.Units = dataUnit24;
            dataValue12.Value = 0D;
            this.m_tbXAxisPosition.DataValue = dataValue12;
            this.m_tbXAxisPosition.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbXAxisPosition.IncrementMin = 0D;
            this.m_tbXAxisPosition.IncrementPercent = 1D;
            this.m_tbXAxisPosition.Location = new System.Drawing.Point(112, 4);
            this.m_tbXAxisPosition.Margin = new System.Windows.Forms.Padding(0, 1, 24, 3);
            this.m_tbXAxisPosition.Name = "m_tbXAxisPosition";
            this.m_tbXAxisPosition.PrefixRange = null;
            this.m_tbXAxisPosition.Size = new System.Drawing.Size(100, 20);
            this.m_tbXAxisPosition.TabIndex = 1;
            this.m_tbXAxisPosition.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbXAxisPosition_ValueUpdated);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(15, 30);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(74, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Y-axis position";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(15, 6);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "X-axis position";
            // 
            // m_gbGraph
            // 
            this.m_gbGraph.CanCollapse = false;
            this.m_gbGraph.CanResize = false;
            this.m_gbGraph.CollapseWidth = 15;
            this.m_gbGraph.Controls.Add(this.m_graph);
            this.m_gbGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbGraph.Expanded = true;
            this.m_gbGraph.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbGraph.FillColor = System.Drawing.Color.White;
            this.m_gbGraph.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbGraph.Location = new System.Drawing.Point(136, 9);
            this.m_gbGraph.MinimumExpandWidth = 20;
            this.m_gbGraph.Name = "m_gbGraph";
            this.m_gbGraph.Padding = new System.Windows.Forms.Padding(9);
            this.m_gbGraph.Size = new System.Drawing.Size(473, 173);
            this.m_gbGraph.TabIndex = 0;
            this.m_gbGraph.TabStop = false;
            this.m_gbGraph.Text = "Input";
            // 
            // m_graph
            // 
            this.m_graph.BackColor = System.Drawing.Color.Transparent;
            this.m_graph.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1});
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.Location = new System.Drawing.Point(9, 22);
            this.m_graph.Name = "m_graph";
            this.m_graph.PlotAreaColor = System.Drawing.Color.Transparent;
            this.m_graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.m_calPlot});
            this.m_graph.Size = new System.Drawing.Size(455, 142);
            this.m_graph.TabIndex = 0;
            this.m_graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.m_graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // xyCursor1
            // 
            this.xyCursor1.LabelVisible = true;
            this.xyCursor1.LabelXFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Generic, "G15");
            this.xyCursor1.LabelYFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Generic, "G15");
            this.xyCursor1.Plot = this.m_calPlot;
            // 
            // m_calPlot
            // 
            this.m_calPlot.LineColor = System.Drawing.Color.DarkTurquoise;
            this.m_calPlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_calPlot.XAxis = this.xAxis1;
            this.m_calPlot.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Caption = "Mirror Position";
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.AutoSize = true;
            this.controlTAGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlTAGroupBox1.CanCollapse = false;
            this.controlTAGroupBox1.CanResize = false;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel3);
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(9, 9);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.tableLayoutPanel2.SetRowSpan(this.controlTAGroupBox1, 4);
            this.controlTAGroupBox1.Size = new System.Drawing.Size(121, 677);
            this.controlTAGroupBox1.TabIndex = 0;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "Meter";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.m_irPowerMeter, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_btn1000X, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.m_btn100X, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.m_btn10X, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_btn1X, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(115, 658);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // m_irPowerMeter
            // 
            this.m_irPowerMeter.BarColor = System.Drawing.Color.MediumTurquoise;
            this.m_irPowerMeter.BarColorHot = System.Drawing.Color.Aquamarine;
            this.m_irPowerMeter.BorderColor = System.Drawing.Color.Black;
            this.m_irPowerMeter.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_irPowerMeter.Location = new System.Drawing.Point(6, 6);
            this.m_irPowerMeter.Maximum = 100D;
            this.m_irPowerMeter.Minimum = 0D;
            this.m_irPowerMeter.Name = "m_irPowerMeter";
            this.m_irPowerMeter.PeakColor = System.Drawing.Color.DarkCyan;
            this.tableLayoutPanel3.SetRowSpan(this.m_irPowerMeter, 4);
            this.m_irPowerMeter.Size = new System.Drawing.Size(38, 646);
            this.m_irPowerMeter.TabIndex = 0;
            this.m_irPowerMeter.Text = "irPowerMeter1";
            this.m_irPowerMeter.Value = 50D;
            // 
            // m_btn1000X
            // 
            this.m_btn1000X.AutoSize = true;
            this.m_btn1000X.BackColor = System.Drawing.Color.Transparent;
            this.m_btn1000X.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btn1000X.Location = new System.Drawing.Point(50, 75);
            this.m_btn1000X.Name = "m_btn1000X";
            this.m_btn1000X.Size = new System.Drawing.Size(59, 17);
            this.m_btn1000X.TabIndex = 4;
            this.m_btn1000X.Text = "1000 X";
            this.m_btn1000X.UseVisualStyleBackColor = false;
            this.m_btn1000X.CheckedChanged += new System.EventHandler(this.m_btn1000X_CheckedChanged);
            // 
            // m_btn100X
            // 
            this.m_btn100X.AutoSize = true;
            this.m_btn100X.BackColor = System.Drawing.Color.Transparent;
            this.m_btn100X.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btn100X.Location = new System.Drawing.Point(50, 52);
            this.m_btn100X.Name = "m_btn100X";
            this.m_btn100X.Size = new System.Drawing.Size(53, 17);
            this.m_btn100X.TabIndex = 3;
            this.m_btn100X.Text = "100 X";
            this.m_btn100X.UseVisualStyleBackColor = false;
            this.m_btn100X.CheckedChanged += new System.EventHandler(this.m_btn100X_CheckedChanged);
            // 
            // m_btn10X
            // 
            this.m_btn10X.AutoSize = true;
            this.m_btn10X.BackColor = System.Drawing.Color.Transparent;
            this.m_btn10X.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btn10X.Location = new System.Drawing.Point(50, 29);
            this.m_btn10X.Name = "m_btn10X";
            this.m_btn10X.Size = new System.Drawing.Size(47, 17);
            this.m_btn10X.TabIndex = 2;
            this.m_btn10X.Text = "10 X";
            this.m_btn10X.UseVisualStyleBackColor = false;
            this.m_btn10X.CheckedChanged += new System.EventHandler(this.m_btn10X_CheckedChanged);
            // 
            // m_btn1X
            // 
            this.m_btn1X.AutoSize = true;
            this.m_btn1X.BackColor = System.Drawing.Color.Transparent;
            this.m_btn1X.Checked = true;
            this.m_btn1X.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_btn1X.Location = new System.Drawing.Point(50, 6);
            this.m_btn1X.Name = "m_btn1X";
            this.m_btn1X.Size = new System.Drawing.Size(41, 17);
            this.m_btn1X.TabIndex = 1;
            this.m_btn1X.TabStop = true;
            this.m_btn1X.Text = "1 X";
            this.m_btn1X.UseVisualStyleBackColor = false;
            this.m_btn1X.CheckedChanged += new System.EventHandler(this.m_btn1X_CheckedChanged);
            // 
            // m_gbSweepParams
            // 
            this.m_gbSweepParams.AutoSize = true;
            this.m_gbSweepParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbSweepParams.CanCollapse = true;
            this.m_gbSweepParams.CanResize = true;
            this.m_gbSweepParams.CollapseWidth = 15;
            this.m_gbSweepParams.Controls.Add(this.tableLayoutPanel5);
            this.m_gbSweepParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbSweepParams.Expanded = true;
            this.m_gbSweepParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbSweepParams.FillColor = System.Drawing.Color.White;
            this.m_gbSweepParams.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbSweepParams.Location = new System.Drawing.Point(136, 440);
            this.m_gbSweepParams.MinimumExpandWidth = 20;
            this.m_gbSweepParams.Name = "m_gbSweepParams";
            this.m_gbSweepParams.Size = new System.Drawing.Size(473, 120);
            this.m_gbSweepParams.TabIndex = 2;
            this.m_gbSweepParams.TabStop = false;
            this.m_gbSweepParams.Text = "Sweep";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel5.ColumnCount = 5;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_cbMirror, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_tbStartValue, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_tbEndValue, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_tbSettleTime, 4, 2);
            this.tableLayoutPanel5.Controls.Add(this.label13, 3, 2);
            this.tableLayoutPanel5.Controls.Add(this.label4, 3, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_tbResolution, 4, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_chkGreenLaser, 4, 3);
            this.tableLayoutPanel5.Controls.Add(this.m_rbtnDeflection, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.m_rbtnPower, 0, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(12, 3, 20, 3);
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(467, 101);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(15, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Motor";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(15, 29);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Start value";
            // 
            // m_cbMirror
            // 
            this.m_cbMirror.FormattingEnabled = true;
            this.m_cbMirror.Items.AddRange(new object[] {
            "M12",
            "M13",
            "M14",
            "Focus"});
            this.m_cbMirror.Location = new System.Drawing.Point(112, 3);
            this.m_cbMirror.Margin = new System.Windows.Forms.Padding(0, 0, 24, 2);
            this.m_cbMirror.Name = "m_cbMirror";
            this.m_cbMirror.Size = new System.Drawing.Size(100, 21);
            this.m_cbMirror.TabIndex = 1;
            this.m_cbMirror.Text = "M13";
            this.m_cbMirror.SelectedIndexChanged += new System.EventHandler(this.m_cbMirror_SelectedIndexChanged);
            // 
            // m_tbStartValue
            // 
            dataUnit25.Metric = Lorvovia.Metric.Metric.None;
            dataUnit25.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue13.DenomUnits = dataUnit25;
            dataValue13.RangeMax = 360D;
            dataValue13.RangeMin = 0D;
            dataValue13.ShowAllSigDigits = false;
            dataValue13.SignificantDigits = 4;
            dataUnit26.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit26.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue13.Units = dataUnit26;
            dataValue13.Value = 0D;
            this.m_tbStartValue.DataValue = dataValue13;
            this.m_tbStartValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbStartValue.IncrementMin = 0D;
            this.m_tbStartValue.IncrementPercent = 1D;
            this.m_tbStartValue.Location = new System.Drawing.Point(112, 27);
            this.m_tbStartValue.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbStartValue.Name = "m_tbStartValue";
            this.m_tbStartValue.PrefixRange = null;
            this.m_tbStartValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbStartValue.TabIndex = 3;
            // 
            // m_tbEndValue
            // 
            dataUnit27.Metric = Lorvovia.Metric.Metric.None;
            dataUnit27.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue14.DenomUnits = dataUnit27;
            dataValue14.RangeMax = 360D;
            dataValue14.RangeMin = 0D;
            dataValue14.ShowAllSigDigits = false;
            dataValue14.SignificantDigits = 4;
            dataUnit28.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit28.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue14.Units = dataUnit28;
            dataValue14.Value = 0D;
            this.m_tbEndValue.DataValue = dataValue14;
            this.m_tbEndValue.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbEndValue.IncrementMin = 0D;
            this.m_tbEndValue.IncrementPercent = 1D;
            this.m_tbEndValue.Location = new System.Drawing.Point(112, 51);
            this.m_tbEndValue.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbEndValue.Name = "m_tbEndValue";
            this.m_tbEndValue.PrefixRange = null;
            this.m_tbEndValue.Size = new System.Drawing.Size(100, 20);
            this.m_tbEndValue.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(15, 53);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "End value";
            // 
            // m_tbSettleTime
            // 
            dataUnit29.Metric = Lorvovia.Metric.Metric.None;
            dataUnit29.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue15.DenomUnits = dataUnit29;
            dataValue15.RangeMax = 2D;
            dataValue15.RangeMin = 0D;
            dataValue15.ShowAllSigDigits = false;
            dataValue15.SignificantDigits = 3;
            dataUnit30.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit30.Prefix = Lorvovia.Metric.Prefix.Milli;
            dataValue15.Units = dataUnit30;
            dataValue15.Value = 0D;
            this.m_tbSettleTime.DataValue = dataValue15;
            this.m_tbSettleTime.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbSettleTime.IncrementMin = 0D;
            this.m_tbSettleTime.IncrementPercent = 1D;
            this.m_tbSettleTime.Location = new System.Drawing.Point(347, 51);
            this.m_tbSettleTime.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbSettleTime.Name = "m_tbSettleTime";
            this.m_tbSettleTime.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.Milli,
        Lorvovia.Metric.Prefix.Unit};
            this.m_tbSettleTime.Size = new System.Drawing.Size(100, 20);
            this.m_tbSettleTime.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label13.Location = new System.Drawing.Point(250, 53);
            this.label13.Margin = new System.Windows.Forms.Padding(3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Settle time";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(250, 29);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Resolution";
            // 
            // m_tbResolution
            // 
            dataUnit31.Metric = Lorvovia.Metric.Metric.None;
            dataUnit31.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue16.DenomUnits = dataUnit31;
            dataValue16.RangeMax = 360D;
            dataValue16.RangeMin = 0D;
            dataValue16.ShowAllSigDigits = false;
            dataValue16.SignificantDigits = 4;
            dataUnit32.Metric = Lorvovia.Metric.Metric.Angle;
            dataUnit32.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue16.Units = dataUnit32;
            dataValue16.Value = 1D;
            this.m_tbResolution.DataValue = dataValue16;
            this.m_tbResolution.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbResolution.IncrementMin = 0D;
            this.m_tbResolution.IncrementPercent = 1D;
            this.m_tbResolution.Location = new System.Drawing.Point(347, 27);
            this.m_tbResolution.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbResolution.Name = "m_tbResolution";
            this.m_tbResolution.PrefixRange = null;
            this.m_tbResolution.Size = new System.Drawing.Size(100, 20);
            this.m_tbResolution.TabIndex = 9;
            // 
            // m_chkGreenLaser
            // 
            this.m_chkGreenLaser.AutoSize = true;
            this.m_chkGreenLaser.BackColor = System.Drawing.Color.Transparent;
            this.m_chkGreenLaser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_chkGreenLaser.Location = new System.Drawing.Point(347, 77);
            this.m_chkGreenLaser.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_chkGreenLaser.Name = "m_chkGreenLaser";
            this.m_chkGreenLaser.Size = new System.Drawing.Size(95, 17);
            this.m_chkGreenLaser.TabIndex = 12;
            this.m_chkGreenLaser.Text = "Green laser on";
            this.m_chkGreenLaser.UseVisualStyleBackColor = false;
            this.m_chkGreenLaser.CheckedChanged += new System.EventHandler(this.m_chkGreenLaser_CheckedChanged);
            // 
            // m_rbtnDeflection
            // 
            this.m_rbtnDeflection.AutoSize = true;
            this.m_rbtnDeflection.BackColor = System.Drawing.Color.Transparent;
            this.m_rbtnDeflection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_rbtnDeflection.Location = new System.Drawing.Point(115, 77);
            this.m_rbtnDeflection.Name = "m_rbtnDeflection";
            this.m_rbtnDeflection.Size = new System.Drawing.Size(73, 17);
            this.m_rbtnDeflection.TabIndex = 7;
            this.m_rbtnDeflection.Text = "Deflection";
            this.m_rbtnDeflection.UseVisualStyleBackColor = false;
            // 
            // m_rbtnPower
            // 
            this.m_rbtnPower.AutoSize = true;
            this.m_rbtnPower.BackColor = System.Drawing.Color.Transparent;
            this.m_rbtnPower.Checked = true;
            this.m_rbtnPower.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_rbtnPower.Location = new System.Drawing.Point(18, 77);
            this.m_rbtnPower.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.m_rbtnPower.Name = "m_rbtnPower";
            this.m_rbtnPower.Size = new System.Drawing.Size(55, 17);
            this.m_rbtnPower.TabIndex = 6;
            this.m_rbtnPower.TabStop = true;
            this.m_rbtnPower.Text = "Power";
            this.m_rbtnPower.UseVisualStyleBackColor = false;
            // 
            // labelXYSpeed
            // 
            this.labelXYSpeed.AutoSize = true;
            this.labelXYSpeed.BackColor = System.Drawing.Color.Transparent;
            this.labelXYSpeed.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelXYSpeed.Location = new System.Drawing.Point(15, 54);
            this.labelXYSpeed.Margin = new System.Windows.Forms.Padding(3);
            this.labelXYSpeed.Name = "labelXYSpeed";
            this.labelXYSpeed.Size = new System.Drawing.Size(38, 13);
            this.labelXYSpeed.TabIndex = 4;
            this.labelXYSpeed.Text = "Speed";
            // 
            // m_trackBarXYSpeed
            // 
            this.m_trackBarXYSpeed.AutoSize = false;
            this.m_trackBarXYSpeed.BackColor = System.Drawing.Color.White;
            this.m_trackBarXYSpeed.Location = new System.Drawing.Point(112, 51);
            this.m_trackBarXYSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.m_trackBarXYSpeed.Maximum = 1000;
            this.m_trackBarXYSpeed.Minimum = 1;
            this.m_trackBarXYSpeed.Name = "m_trackBarXYSpeed";
            this.m_trackBarXYSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarXYSpeed.TabIndex = 5;
            this.m_trackBarXYSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarXYSpeed.Value = 100;
            this.m_trackBarXYSpeed.Scroll += new System.EventHandler(this.m_trackBarXYSpeed_Scroll);
            // 
            // m_tbXYSpeed
            // 
            dataUnit33.Metric = Lorvovia.Metric.Metric.Time;
            dataUnit33.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue17.DenomUnits = dataUnit33;
            dataValue17.RangeMax = 0.001D;
            dataValue17.RangeMin = 0.0001D;
            dataValue17.ShowAllSigDigits = false;
            dataValue17.SignificantDigits = 1;
            dataUnit34.Metric = Lorvovia.Metric.Metric.Distance;
            dataUnit34.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue17.Units = dataUnit34;
            dataValue17.Value = 0.0001D;
            this.m_tbXYSpeed.DataValue = dataValue17;
            this.m_tbXYSpeed.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbXYSpeed.IncrementMin = 0D;
            this.m_tbXYSpeed.IncrementPercent = 1D;
            this.m_tbXYSpeed.Location = new System.Drawing.Point(112, 75);
            this.m_tbXYSpeed.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbXYSpeed.Name = "m_tbXYSpeed";
            this.m_tbXYSpeed.PrefixRange = null;
            this.m_tbXYSpeed.Size = new System.Drawing.Size(100, 20);
            this.m_tbXYSpeed.TabIndex = 6;
            this.m_tbXYSpeed.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbXYSpeed_ValueUpdated);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_btnCopyPosition, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnGetFocusPosition, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnCancel, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnSave, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_btnAcquire, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(9, 692);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(600, 29);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_gbSweepParams, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_gbConfig, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.controlTAGroupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_gbGraph, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_gbStage, 1, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(618, 730);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_gbStage
            // 
            this.m_gbStage.AutoSize = true;
            this.m_gbStage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbStage.CanCollapse = true;
            this.m_gbStage.CanResize = true;
            this.m_gbStage.CollapseWidth = 15;
            this.m_gbStage.Controls.Add(this.tableLayoutPanel6);
            this.m_gbStage.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbStage.Expanded = true;
            this.m_gbStage.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbStage.FillColor = System.Drawing.Color.White;
            this.m_gbStage.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_gbStage.Location = new System.Drawing.Point(136, 566);
            this.m_gbStage.MinimumExpandWidth = 20;
            this.m_gbStage.Name = "m_gbStage";
            this.m_gbStage.Size = new System.Drawing.Size(473, 120);
            this.m_gbStage.TabIndex = 3;
            this.m_gbStage.TabStop = false;
            this.m_gbStage.Text = "XY-Controls";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel6.Controls.Add(this.m_tbYAxisPosition, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_tbXAxisPosition, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.labelXYSpeed, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.m_trackBarXYSpeed, 1, 2);
            this.tableLayoutPanel6.Controls.Add(this.m_tbXYSpeed, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 2, 0);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Padding = new System.Windows.Forms.Padding(12, 3, 20, 3);
            this.tableLayoutPanel6.RowCount = 4;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(467, 101);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 5;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel7.Controls.Add(this.m_btnStageNorth, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_btnStageSouth, 2, 2);
            this.tableLayoutPanel7.Controls.Add(this.m_btnStageWest, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.m_btnStageEast, 3, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(236, 3);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel6.SetRowSpan(this.tableLayoutPanel7, 4);
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(211, 72);
            this.tableLayoutPanel7.TabIndex = 7;
            // 
            // m_btnStageNorth
            // 
            this.m_btnStageNorth.FlatAppearance.BorderSize = 0;
            this.m_btnStageNorth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageNorth.Image")));
            this.m_btnStageNorth.Location = new System.Drawing.Point(93, 0);
            this.m_btnStageNorth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageNorth.Name = "m_btnStageNorth";
            this.m_btnStageNorth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageNorth.TabIndex = 0;
            this.m_btnStageNorth.UseVisualStyleBackColor = true;
            this.m_btnStageNorth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnStageNorth_MouseDown);
            this.m_btnStageNorth.MouseCaptureChanged += new System.EventHandler(this.m_btnStageNorth_MouseCaptureChanged);
            // 
            // m_btnStageSouth
            // 
            this.m_btnStageSouth.FlatAppearance.BorderSize = 0;
            this.m_btnStageSouth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageSouth.Image")));
            this.m_btnStageSouth.Location = new System.Drawing.Point(93, 48);
            this.m_btnStageSouth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageSouth.Name = "m_btnStageSouth";
            this.m_btnStageSouth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageSouth.TabIndex = 3;
            this.m_btnStageSouth.UseVisualStyleBackColor = true;
            this.m_btnStageSouth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnStageSouth_MouseDown);
            this.m_btnStageSouth.MouseCaptureChanged += new System.EventHandler(this.m_btnStageSouth_MouseCaptureChanged);
            // 
            // m_btnStageWest
            // 
            this.m_btnStageWest.FlatAppearance.BorderSize = 0;
            this.m_btnStageWest.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageWest.Image")));
            this.m_btnStageWest.Location = new System.Drawing.Point(69, 24);
            this.m_btnStageWest.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageWest.Name = "m_btnStageWest";
            this.m_btnStageWest.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageWest.TabIndex = 1;
            this.m_btnStageWest.UseVisualStyleBackColor = true;
            this.m_btnStageWest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnStageWest_MouseDown);
            this.m_btnStageWest.MouseCaptureChanged += new System.EventHandler(this.m_btnStageWest_MouseCaptureChanged);
            // 
            // m_btnStageEast
            // 
            this.m_btnStageEast.FlatAppearance.BorderSize = 0;
            this.m_btnStageEast.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageEast.Image")));
            this.m_btnStageEast.Location = new System.Drawing.Point(117, 24);
            this.m_btnStageEast.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageEast.Name = "m_btnStageEast";
            this.m_btnStageEast.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageEast.TabIndex = 2;
            this.m_btnStageEast.UseVisualStyleBackColor = true;
            this.m_btnStageEast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnStageEast_MouseDown);
            this.m_btnStageEast.MouseCaptureChanged += new System.EventHandler(this.m_btnStageEast_MouseCaptureChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(250, 126);
            this.label17.Margin = new System.Windows.Forms.Padding(3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 13);
            this.label17.TabIndex = 25;
            this.label17.Text = "M40 position";
            // 
            // m_tbM40Position
            // 
            dataUnit35.Metric = Lorvovia.Metric.Metric.None;
            dataUnit35.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue18.DenomUnits = dataUnit35;
            dataValue18.RangeMax = 2147483648D;
            dataValue18.RangeMin = 0D;
            dataValue18.ShowAllSigDigits = false;
            dataValue18.SignificantDigits = 4;
            dataUnit36.Metric = Lorvovia.Metric.Metric.None;
            dataUnit36.Prefix = Lorvovia.Metric.Prefix.Unit;
            dataValue18.Units = dataUnit36;
            dataValue18.Value = 0D;
            this.m_tbM40Position.DataValue = dataValue18;
            this.m_tbM40Position.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_tbM40Position.IncrementMin = 0D;
            this.m_tbM40Position.IncrementPercent = 1D;
            this.m_tbM40Position.Location = new System.Drawing.Point(347, 124);
            this.m_tbM40Position.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.m_tbM40Position.Name = "m_tbM40Position";
            this.m_tbM40Position.PrefixRange = null;
            this.m_tbM40Position.Size = new System.Drawing.Size(100, 20);
            this.m_tbM40Position.TabIndex = 23;
            // 
            // UtilityIRSweep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 730);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilityIRSweep";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IR Sweep utility";
            this.m_gbConfig.ResumeLayout(false);
            this.m_gbConfig.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarization)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM12Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM13Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAttenuatorAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM14Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWavenumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFocus)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM20Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM30Position)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbYAxisPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXAxisPosition)).EndInit();
            this.m_gbGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_graph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            this.controlTAGroupBox1.ResumeLayout(false);
            this.controlTAGroupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_gbSweepParams.ResumeLayout(false);
            this.m_gbSweepParams.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSettleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbResolution)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.m_gbStage.ResumeLayout(false);
            this.m_gbStage.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbM40Position)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Lorvovia.Controls.IRPowerMeter m_irPowerMeter;
        private System.Windows.Forms.Button m_btnAcquire;
        private System.Windows.Forms.RadioButton m_btn1000X;
        private System.Windows.Forms.RadioButton m_btn100X;
        private System.Windows.Forms.RadioButton m_btn10X;
        private System.Windows.Forms.RadioButton m_btn1X;
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_graph;
        private NationalInstruments.UI.WaveformPlot m_calPlot;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbSweepParams;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbGraph;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnSave;
        private Lorvovia.Metric.DataTextBox m_tbStartValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox m_tbWavenumber;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cbOversample;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox m_cbMirror;
        private Lorvovia.Metric.DataTextBox m_tbResolution;
        private Lorvovia.Metric.DataTextBox m_tbEndValue;
        private System.Windows.Forms.Label label5;
        private NationalInstruments.UI.XYCursor xyCursor1;
        private System.Windows.Forms.Button m_btnCopyPosition;
        private System.Windows.Forms.RadioButton m_rbtnDeflection;
        private System.Windows.Forms.RadioButton m_rbtnPower;
        private Lorvovia.Controls.ControlTAGroupBox m_gbConfig;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private Lorvovia.Metric.DataTextBox m_tbM13Position;
        private Lorvovia.Metric.DataTextBox m_tbM14Position;
        private Lorvovia.Metric.DataTextBox m_tbM12Position;
        private System.Windows.Forms.Button m_tbReloadMirrorPositions;
        private System.Windows.Forms.Label label10;
        private Lorvovia.Metric.DataTextBox m_tbLaserPower;
        private System.Windows.Forms.Button m_btnGetFocusPosition;
        private System.Windows.Forms.Button m_btnMoveNow;
        private System.Windows.Forms.CheckBox m_chkGreenLaser;
        private Lorvovia.Metric.DataTextBox m_tbAttenuatorAngle;
        private System.Windows.Forms.CheckBox m_chkPolarizerAngle;
        private Lorvovia.Metric.DataTextBox m_tbPolarization;
        private System.Windows.Forms.Label label1RotaryPolarizer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Lorvovia.Metric.DataTextBox m_tbYAxisPosition;
        private Lorvovia.Metric.DataTextBox m_tbXAxisPosition;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label labelXYSpeed;
        private System.Windows.Forms.TrackBar m_trackBarXYSpeed;
        private Lorvovia.Metric.DataTextBox m_tbXYSpeed;
        private Lorvovia.Metric.DataTextBox m_tbSettleTime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private Lorvovia.Metric.DataTextBox m_tbFocus;
        private System.Windows.Forms.CheckBox m_chkUseFocusAxisCorrection;
        private Lorvovia.Controls.ControlTAGroupBox m_gbStage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button m_btnStageWest;
        private System.Windows.Forms.Button m_btnStageEast;
        private System.Windows.Forms.Button m_btnStageNorth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button m_btnStageSouth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.ComboBox m_cbLaserPowerDiscrete;
        private Lorvovia.Metric.DataTextBox m_tbM20Position;
        private Lorvovia.Metric.DataTextBox m_tbM30Position;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private Lorvovia.Metric.DataTextBox m_tbM40Position;
    }
}
