// Layout written for the pieces of UtilityPulseTune, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.CantileverTune
{
    partial class UtilityPulseTune
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAcquire = new System.Windows.Forms.Button();
            this.groupGraph = new Lorvovia.Controls.ControlTAGroupBox();
            this.graph = new Lorvovia.Controls.ControlTAGraph();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupIRLaser = new Lorvovia.Controls.ControlTAGroupBox();
            this.tbPoints = new Lorvovia.Metric.DataTextBox();
            this.tbSweepDuration = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tbPulseRate = new Lorvovia.Metric.DataTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.tbDutyCycle = new Lorvovia.Metric.DataTextBox();
            this.tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.rbPulseWidth = new System.Windows.Forms.RadioButton();
            this.rbDutyCycle = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.tbRange = new Lorvovia.Metric.DataTextBox();
            this.indicatorLaserOn = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupAdvanced = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.tbRef2Multiplier = new Lorvovia.Metric.DataTextBox();
            this.btnAutoTune = new System.Windows.Forms.Button();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.gbAutoTuneGeneral = new System.Windows.Forms.GroupBox();
            this.gbChirpSpectra = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAutoTuneRangeSpectra = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbAutoTunePointsSpectra = new Lorvovia.Metric.DataTextBox();
            this.tbAutoTuneRangeSpectra = new Lorvovia.Metric.DataTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chkAutoTuneEnabledSpectra = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbAutoTuneThreshold = new Lorvovia.Metric.DataTextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.chkKeepIRLaserOn = new System.Windows.Forms.CheckBox();
            this.labelPhase2 = new System.Windows.Forms.Label();
            this.chkPhase2 = new System.Windows.Forms.CheckBox();
            this.labelAutoTuneMinFreq = new System.Windows.Forms.Label();
            this.labelAutoTuneMaxFreq = new System.Windows.Forms.Label();
            this.tbAutoTuneMinFreq = new Lorvovia.Metric.DataTextBox();
            this.tbAutoTuneMaxFreq = new Lorvovia.Metric.DataTextBox();
            this.gbChirpImaging = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.chkAutoTuneEnabledImaging = new System.Windows.Forms.CheckBox();
            this.labelAutoTuneRangeImaging = new System.Windows.Forms.Label();
            this.tbAutoTuneRangeImaging = new Lorvovia.Metric.DataTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.tbAutoTuneDurationImaging = new Lorvovia.Metric.DataTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.tbAutoTunePointsImaging = new Lorvovia.Metric.DataTextBox();
            this.btnAutoTuneTestImaging = new System.Windows.Forms.Button();
            this.tbEffectiveRate = new Lorvovia.Metric.DataTextBox();
            this.tbEffectiveRange = new Lorvovia.Metric.DataTextBox();
            this.labelEffectiveRate = new System.Windows.Forms.Label();
            this.labelEffectiveRange = new System.Windows.Forms.Label();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.chkFilterEnable = new System.Windows.Forms.CheckBox();
            this.tbFilterPoints = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbFilterDecay = new Lorvovia.Metric.DataTextBox();
            this.groupAutoTune = new Lorvovia.Controls.ControlTAGroupBox();
            this.tbAutoTuneDurationSpectra = new Lorvovia.Metric.DataTextBox();
            this.btnAutoTuneTestSpectra = new System.Windows.Forms.Button();
            this.labelChan1 = new System.Windows.Forms.Label();
            this.labelChan2 = new System.Windows.Forms.Label();
            this.cbChan1 = new System.Windows.Forms.ComboBox();
            this.cbChan2 = new System.Windows.Forms.ComboBox();
            this.chkChanOverride = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.gbPLL = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.chkPLLEnable = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tbPLLSetpoint = new Lorvovia.Metric.DataTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tbPLLIGain = new Lorvovia.Metric.DataTextBox();
            this.tbPLLPGain = new Lorvovia.Metric.DataTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.btnZeroPhase = new System.Windows.Forms.Button();
            this.tbPLLPhaseOffset = new Lorvovia.Metric.DataTextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.chkUnwrapPhase = new System.Windows.Forms.CheckBox();
            this.lblPLLOn = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbAutoTuneOff = new System.Windows.Forms.RadioButton();
            this.rbAutoTunePLL = new System.Windows.Forms.RadioButton();
            this.rbAutoTuneChirp = new System.Windows.Forms.RadioButton();
            this.tableLayoutAutoTuneGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupGraph.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupIRLaser.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.indicatorLaserOn.SuspendLayout();
            this.groupAdvanced.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.gbAutoTuneGeneral.SuspendLayout();
            this.gbChirpSpectra.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.gbChirpImaging.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.groupAutoTune.SuspendLayout();
            this.gbPLL.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutAutoTuneGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // components
            // 
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 216F));
            this.tableLayoutPanel1.Controls.Add(this.groupGraph, 0, 0);
            this.tableLayoutPanel1.SetRowSpan(this.groupGraph, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupIRLaser, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupAdvanced, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupAutoTune, 1, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.groupAutoTune, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.Controls.Add(this.indicatorLaserOn, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPLLOn, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAcquire, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 5, 0);
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // btnOK
            // 
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += this.btnOK_Click;
            // 
            // btnAcquire
            // 
            this.btnAcquire.Size = new System.Drawing.Size(90, 25);
            this.btnAcquire.Name = "btnAcquire";
            this.btnAcquire.Text = "Acquire";
            this.btnAcquire.Click += this.btnAcquire_Click;
            // 
            // groupGraph
            // 
            this.groupGraph.Controls.Add(this.graph);
            this.groupGraph.Controls.Add(this.tableLayoutPanel3);
            this.groupGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupGraph.Name = "groupGraph";
            this.groupGraph.Size = new System.Drawing.Size(300, 150);
            this.groupGraph.Text = "Tune";
            // 
            // graph
            // 
            this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph.Size = new System.Drawing.Size(400, 300);
            this.graph.Name = "graph";
            this.graph.MouseDown += this.graph_MouseDown;
            this.graph.MouseMove += this.graph_MouseMove;
            this.graph.MouseUp += this.graph_MouseUp;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbPoints, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.tbSweepDuration, 3, 0);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // groupIRLaser
            // 
            this.groupIRLaser.Controls.Add(this.tableLayoutPanel5);
            this.groupIRLaser.AutoSize = true;
            this.groupIRLaser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupIRLaser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupIRLaser.Name = "groupIRLaser";
            this.groupIRLaser.Size = new System.Drawing.Size(300, 150);
            this.groupIRLaser.Text = "IR Laser";
            // 
            // tbPoints
            // 
            this.tbPoints.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPoints.Size = new System.Drawing.Size(84, 20);
            this.tbPoints.Name = "tbPoints";
            this.tbPoints.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbPoints.RangeMin = 2D;
            // 
            // tbSweepDuration
            // 
            this.tbSweepDuration.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSweepDuration.Size = new System.Drawing.Size(84, 20);
            this.tbSweepDuration.Name = "tbSweepDuration";
            this.tbSweepDuration.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbSweepDuration.RangeMin = 0D;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            this.label1.Text = "Points";
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Text = "Duration";
            this.label2.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel5.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbWavenumber, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tbPulseRate, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelEffectiveRate, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.tbEffectiveRate, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tbRange, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.labelEffectiveRange, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.tbEffectiveRange, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.tbLaserPower, 1, 5);
            this.tableLayoutPanel5.Controls.Add(this.cbLaserPowerDiscrete, 1, 6);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 7);
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel6, 2);
            this.tableLayoutPanel5.RowCount = 8;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Size = new System.Drawing.Size(300, 150);
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseRate.Size = new System.Drawing.Size(84, 20);
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.Text = "Pulse Rate";
            this.label3.Size = new System.Drawing.Size(110, 23);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            this.label4.Text = "Range";
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.Text = "Wavenumber";
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            this.label6.Text = "Power";
            this.label6.Size = new System.Drawing.Size(110, 23);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            this.label7.Text = "Pulse Width";
            this.label7.Size = new System.Drawing.Size(110, 23);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Name = "label8";
            this.label8.Text = "Duty Cycle";
            this.label8.Size = new System.Drawing.Size(110, 23);
            // 
            // tbWavenumber
            // 
            this.tbWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbWavenumber.Size = new System.Drawing.Size(84, 20);
            this.tbWavenumber.Name = "tbWavenumber";
            this.tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1450 cm-1");
            this.tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbWavenumber.ValueUpdated += this.tbWavenumber_ValueUpdated;
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbDutyCycle.Size = new System.Drawing.Size(84, 20);
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // tbPulseWidth
            // 
            this.tbPulseWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseWidth.Size = new System.Drawing.Size(84, 20);
            this.tbPulseWidth.Name = "tbPulseWidth";
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.rbPulseWidth.AutoCheck = false;
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            this.rbPulseWidth.Click += this.rbPulseWidth_Click;
            this.rbPulseWidth.Text = "";
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.rbDutyCycle.AutoCheck = false;
            this.rbDutyCycle.Click += this.rbDutyCycle_Click;
            this.rbDutyCycle.Text = "";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 3;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel6.Controls.Add(this.rbPulseWidth, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.label7, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.tbPulseWidth, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.rbDutyCycle, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.label8, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.tbDutyCycle, 2, 1);
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // tbLaserPower
            // 
            this.tbLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbLaserPower.Size = new System.Drawing.Size(84, 20);
            this.tbLaserPower.Name = "tbLaserPower";
            this.tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.tbLaserPower.RangeMin = 0D;
            this.tbLaserPower.RangeMax = 100D;
            this.tbLaserPower.ValueUpdated += this.tbLaserPower_ValueUpdated;
            // 
            // cbLaserPowerDiscrete
            // 
            this.cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(84, 21);
            this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // tbRange
            // 
            this.tbRange.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbRange.Size = new System.Drawing.Size(84, 20);
            this.tbRange.Name = "tbRange";
            this.tbRange.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbRange.ValueUpdated += this.tbRange_ValueUpdated;
            // 
            // indicatorLaserOn
            // 
            this.indicatorLaserOn.ColumnCount = 2;
            this.indicatorLaserOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.indicatorLaserOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.indicatorLaserOn.Controls.Add(this.pictureBox1, 0, 0);
            this.indicatorLaserOn.Controls.Add(this.label9, 1, 0);
            this.indicatorLaserOn.RowCount = 1;
            this.indicatorLaserOn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.indicatorLaserOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.indicatorLaserOn.AutoSize = true;
            this.indicatorLaserOn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.indicatorLaserOn.Name = "indicatorLaserOn";
            this.indicatorLaserOn.Size = new System.Drawing.Size(300, 150);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Name = "label9";
            this.label9.Text = "Laser On";
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.Controls.Add(this.tableLayoutPanel7);
            this.groupAdvanced.AutoSize = true;
            this.groupAdvanced.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Size = new System.Drawing.Size(300, 150);
            this.groupAdvanced.Text = "Advanced";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel7.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tbRef2Multiplier, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.label16, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.chkChanOverride, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.labelChan1, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.cbChan1, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.labelChan2, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.cbChan2, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel11, 0, 4);
            this.tableLayoutPanel7.SetColumnSpan(this.tableLayoutPanel11, 2);
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            this.label14.Text = "Ref 2 Multiplier";
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // tbRef2Multiplier
            // 
            this.tbRef2Multiplier.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbRef2Multiplier.Size = new System.Drawing.Size(84, 20);
            this.tbRef2Multiplier.Name = "tbRef2Multiplier";
            this.tbRef2Multiplier.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbRef2Multiplier.RangeMin = 1D;
            this.tbRef2Multiplier.RangeMax = 2048D;
            // 
            // btnAutoTune
            // 
            this.btnAutoTune.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.btnAutoTune.Size = new System.Drawing.Size(100, 23);
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Text = "Auto Tune";
            this.btnAutoTune.Click += this.btnAutoTune_Click;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 206F));
            this.tableLayoutPanel8.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.gbPLL, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.gbAutoTuneGeneral, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.gbChirpSpectra, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.btnAutoTune, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.gbChirpImaging, 1, 2);
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // gbAutoTuneGeneral
            // 
            this.gbAutoTuneGeneral.Controls.Add(this.tableLayoutAutoTuneGeneral);
            this.gbAutoTuneGeneral.AutoSize = true;
            this.gbAutoTuneGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbAutoTuneGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAutoTuneGeneral.Name = "gbAutoTuneGeneral";
            this.gbAutoTuneGeneral.Size = new System.Drawing.Size(300, 150);
            this.gbAutoTuneGeneral.Text = "General";
            // 
            // gbChirpSpectra
            // 
            this.gbChirpSpectra.Controls.Add(this.tableLayoutPanel9);
            this.gbChirpSpectra.AutoSize = true;
            this.gbChirpSpectra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbChirpSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbChirpSpectra.Name = "gbChirpSpectra";
            this.gbChirpSpectra.Text = "Chirp Spectra";
            this.gbChirpSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel9.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.chkAutoTuneEnabledSpectra, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelAutoTuneRangeSpectra, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.tbAutoTuneRangeSpectra, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.label10, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.tbAutoTunePointsSpectra, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.tbAutoTuneDurationSpectra, 1, 3);
            this.tableLayoutPanel9.Controls.Add(this.btnAutoTuneTestSpectra, 0, 4);
            this.tableLayoutPanel9.SetColumnSpan(this.btnAutoTuneTestSpectra, 2);
            this.tableLayoutPanel9.RowCount = 5;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // labelAutoTuneRangeSpectra
            // 
            this.labelAutoTuneRangeSpectra.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAutoTuneRangeSpectra.AutoSize = true;
            this.labelAutoTuneRangeSpectra.Name = "labelAutoTuneRangeSpectra";
            this.labelAutoTuneRangeSpectra.Size = new System.Drawing.Size(110, 23);
            this.labelAutoTuneRangeSpectra.Text = "Range";
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.Text = "Points";
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTunePointsSpectra
            // 
            this.tbAutoTunePointsSpectra.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTunePointsSpectra.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTunePointsSpectra.Name = "tbAutoTunePointsSpectra";
            this.tbAutoTunePointsSpectra.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbAutoTunePointsSpectra.RangeMin = 2D;
            this.tbAutoTunePointsSpectra.ValueUpdated += this.tbAutoTunePointsSpectra_ValueUpdated;
            // 
            // tbAutoTuneRangeSpectra
            // 
            this.tbAutoTuneRangeSpectra.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneRangeSpectra.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneRangeSpectra.Name = "tbAutoTuneRangeSpectra";
            this.tbAutoTuneRangeSpectra.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbAutoTuneRangeSpectra.ValueUpdated += this.tbAutoTuneRangeSpectra_ValueUpdated;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.Text = "Duration";
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            this.label13.Text = "Enabled";
            this.label13.Size = new System.Drawing.Size(110, 23);
            // 
            // chkAutoTuneEnabledSpectra
            // 
            this.chkAutoTuneEnabledSpectra.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAutoTuneEnabledSpectra.AutoSize = true;
            this.chkAutoTuneEnabledSpectra.Name = "chkAutoTuneEnabledSpectra";
            this.chkAutoTuneEnabledSpectra.Size = new System.Drawing.Size(110, 23);
            this.chkAutoTuneEnabledSpectra.CheckedChanged += this.chkAutoTuneEnabledSpectra_CheckedChanged;
            this.chkAutoTuneEnabledSpectra.Text = "";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.AutoSize = true;
            this.label18.Name = "label18";
            this.label18.Text = "Threshold";
            this.label18.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneThreshold
            // 
            this.tbAutoTuneThreshold.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneThreshold.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneThreshold.Name = "tbAutoTuneThreshold";
            this.tbAutoTuneThreshold.DataValue = new Lorvovia.Metric.DataValue("0 V");
            this.tbAutoTuneThreshold.ValueUpdated += this.tbAutoTuneThreshold_ValueUpdated;
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Name = "label19";
            this.label19.Text = "Keep IR Laser On";
            this.label19.Size = new System.Drawing.Size(110, 23);
            // 
            // chkKeepIRLaserOn
            // 
            this.chkKeepIRLaserOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkKeepIRLaserOn.AutoSize = true;
            this.chkKeepIRLaserOn.Name = "chkKeepIRLaserOn";
            this.chkKeepIRLaserOn.Size = new System.Drawing.Size(110, 23);
            this.chkKeepIRLaserOn.CheckedChanged += this.chkKeepIRLaserOn_CheckedChanged;
            this.chkKeepIRLaserOn.Text = "";
            // 
            // labelPhase2
            // 
            this.labelPhase2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPhase2.AutoSize = true;
            this.labelPhase2.Name = "labelPhase2";
            this.labelPhase2.Size = new System.Drawing.Size(110, 23);
            this.labelPhase2.Text = "Phase 2";
            // 
            // chkPhase2
            // 
            this.chkPhase2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPhase2.AutoSize = true;
            this.chkPhase2.Name = "chkPhase2";
            this.chkPhase2.Size = new System.Drawing.Size(110, 23);
            this.chkPhase2.CheckedChanged += this.chkPhase2_CheckedChanged;
            this.chkPhase2.Text = "";
            // 
            // labelAutoTuneMinFreq
            // 
            this.labelAutoTuneMinFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAutoTuneMinFreq.AutoSize = true;
            this.labelAutoTuneMinFreq.Name = "labelAutoTuneMinFreq";
            this.labelAutoTuneMinFreq.Size = new System.Drawing.Size(110, 23);
            this.labelAutoTuneMinFreq.Text = "Minimum";
            // 
            // labelAutoTuneMaxFreq
            // 
            this.labelAutoTuneMaxFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAutoTuneMaxFreq.AutoSize = true;
            this.labelAutoTuneMaxFreq.Name = "labelAutoTuneMaxFreq";
            this.labelAutoTuneMaxFreq.Size = new System.Drawing.Size(110, 23);
            this.labelAutoTuneMaxFreq.Text = "Maximum";
            // 
            // tbAutoTuneMinFreq
            // 
            this.tbAutoTuneMinFreq.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneMinFreq.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneMinFreq.Name = "tbAutoTuneMinFreq";
            this.tbAutoTuneMinFreq.DataValue = new Lorvovia.Metric.DataValue("0 kHz");
            this.tbAutoTuneMinFreq.ValueUpdated += this.tbAutoTuneMinFreq_ValueUpdated;
            // 
            // tbAutoTuneMaxFreq
            // 
            this.tbAutoTuneMaxFreq.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneMaxFreq.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneMaxFreq.Name = "tbAutoTuneMaxFreq";
            this.tbAutoTuneMaxFreq.DataValue = new Lorvovia.Metric.DataValue("0 kHz");
            this.tbAutoTuneMaxFreq.ValueUpdated += this.tbAutoTuneMaxFreq_ValueUpdated;
            // 
            // gbChirpImaging
            // 
            this.gbChirpImaging.Controls.Add(this.tableLayoutPanel10);
            this.gbChirpImaging.AutoSize = true;
            this.gbChirpImaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbChirpImaging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbChirpImaging.Name = "gbChirpImaging";
            this.gbChirpImaging.Text = "Chirp Imaging";
            this.gbChirpImaging.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel10.Controls.Add(this.label25, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.chkAutoTuneEnabledImaging, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.labelAutoTuneRangeImaging, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.tbAutoTuneRangeImaging, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.label27, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.tbAutoTunePointsImaging, 1, 2);
            this.tableLayoutPanel10.Controls.Add(this.label26, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.tbAutoTuneDurationImaging, 1, 3);
            this.tableLayoutPanel10.Controls.Add(this.btnAutoTuneTestImaging, 0, 4);
            this.tableLayoutPanel10.SetColumnSpan(this.btnAutoTuneTestImaging, 2);
            this.tableLayoutPanel10.RowCount = 5;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Size = new System.Drawing.Size(300, 150);
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Name = "label25";
            this.label25.Text = "Enabled";
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // chkAutoTuneEnabledImaging
            // 
            this.chkAutoTuneEnabledImaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAutoTuneEnabledImaging.AutoSize = true;
            this.chkAutoTuneEnabledImaging.Name = "chkAutoTuneEnabledImaging";
            this.chkAutoTuneEnabledImaging.Size = new System.Drawing.Size(110, 23);
            this.chkAutoTuneEnabledImaging.CheckedChanged += this.chkAutoTuneEnabledImaging_CheckedChanged;
            this.chkAutoTuneEnabledImaging.Text = "";
            // 
            // labelAutoTuneRangeImaging
            // 
            this.labelAutoTuneRangeImaging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelAutoTuneRangeImaging.AutoSize = true;
            this.labelAutoTuneRangeImaging.Name = "labelAutoTuneRangeImaging";
            this.labelAutoTuneRangeImaging.Size = new System.Drawing.Size(110, 23);
            this.labelAutoTuneRangeImaging.Text = "Range";
            // 
            // tbAutoTuneRangeImaging
            // 
            this.tbAutoTuneRangeImaging.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneRangeImaging.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneRangeImaging.Name = "tbAutoTuneRangeImaging";
            this.tbAutoTuneRangeImaging.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbAutoTuneRangeImaging.ValueUpdated += this.tbAutoTuneRangeImaging_ValueUpdated;
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.Name = "label26";
            this.label26.Text = "Duration";
            this.label26.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneDurationImaging
            // 
            this.tbAutoTuneDurationImaging.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneDurationImaging.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneDurationImaging.Name = "tbAutoTuneDurationImaging";
            this.tbAutoTuneDurationImaging.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbAutoTuneDurationImaging.RangeMin = 0D;
            this.tbAutoTuneDurationImaging.ValueUpdated += this.tbAutoTuneDurationImaging_ValueUpdated;
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.AutoSize = true;
            this.label27.Name = "label27";
            this.label27.Text = "Points";
            this.label27.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTunePointsImaging
            // 
            this.tbAutoTunePointsImaging.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTunePointsImaging.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTunePointsImaging.Name = "tbAutoTunePointsImaging";
            this.tbAutoTunePointsImaging.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbAutoTunePointsImaging.RangeMin = 2D;
            this.tbAutoTunePointsImaging.ValueUpdated += this.tbAutoTunePointsImaging_ValueUpdated;
            // 
            // btnAutoTuneTestImaging
            // 
            this.btnAutoTuneTestImaging.Margin = new System.Windows.Forms.Padding(110, 1, 0, 1);
            this.btnAutoTuneTestImaging.Size = new System.Drawing.Size(84, 23);
            this.btnAutoTuneTestImaging.Name = "btnAutoTuneTestImaging";
            this.btnAutoTuneTestImaging.Click += this.btnAutoTuneTestImaging_Click;
            this.btnAutoTuneTestImaging.Text = "Test";
            // 
            // tbEffectiveRate
            // 
            this.tbEffectiveRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbEffectiveRate.Size = new System.Drawing.Size(84, 20);
            this.tbEffectiveRate.Name = "tbEffectiveRate";
            this.tbEffectiveRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbEffectiveRate.ValueUpdated += this.tbEffectiveRate_ValueUpdated;
            // 
            // tbEffectiveRange
            // 
            this.tbEffectiveRange.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbEffectiveRange.Size = new System.Drawing.Size(84, 20);
            this.tbEffectiveRange.Name = "tbEffectiveRange";
            this.tbEffectiveRange.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbEffectiveRange.ValueUpdated += this.tbEffectiveRange_ValueUpdated;
            // 
            // labelEffectiveRate
            // 
            this.labelEffectiveRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEffectiveRate.AutoSize = true;
            this.labelEffectiveRate.Name = "labelEffectiveRate";
            this.labelEffectiveRate.Text = "Effective Rate";
            this.labelEffectiveRate.Size = new System.Drawing.Size(110, 23);
            // 
            // labelEffectiveRange
            // 
            this.labelEffectiveRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEffectiveRange.AutoSize = true;
            this.labelEffectiveRange.Name = "labelEffectiveRange";
            this.labelEffectiveRange.Text = "Effective Range";
            this.labelEffectiveRange.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.ColumnCount = 2;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel11.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.chkFilterEnable, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.label15, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.tbFilterPoints, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.label17, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.tbFilterDecay, 1, 2);
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            // 
            // chkFilterEnable
            // 
            this.chkFilterEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkFilterEnable.AutoSize = true;
            this.chkFilterEnable.Name = "chkFilterEnable";
            this.chkFilterEnable.Size = new System.Drawing.Size(110, 23);
            this.chkFilterEnable.Text = "";
            // 
            // tbFilterPoints
            // 
            this.tbFilterPoints.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbFilterPoints.Size = new System.Drawing.Size(84, 20);
            this.tbFilterPoints.Name = "tbFilterPoints";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            this.label11.Text = "Filter";
            this.label11.Size = new System.Drawing.Size(110, 23);
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(110, 23);
            this.label15.Text = "Filter Points";
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(110, 23);
            this.label17.Text = "Filter Decay";
            // 
            // tbFilterDecay
            // 
            this.tbFilterDecay.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbFilterDecay.Size = new System.Drawing.Size(84, 20);
            this.tbFilterDecay.Name = "tbFilterDecay";
            // 
            // groupAutoTune
            // 
            this.groupAutoTune.Controls.Add(this.tableLayoutPanel8);
            this.groupAutoTune.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAutoTune.Name = "groupAutoTune";
            this.groupAutoTune.Size = new System.Drawing.Size(300, 150);
            this.groupAutoTune.Text = "Auto Tune";
            // 
            // tbAutoTuneDurationSpectra
            // 
            this.tbAutoTuneDurationSpectra.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAutoTuneDurationSpectra.Size = new System.Drawing.Size(84, 20);
            this.tbAutoTuneDurationSpectra.Name = "tbAutoTuneDurationSpectra";
            this.tbAutoTuneDurationSpectra.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbAutoTuneDurationSpectra.RangeMin = 0D;
            this.tbAutoTuneDurationSpectra.ValueUpdated += this.tbAutoTuneDurationSpectra_ValueUpdated;
            // 
            // btnAutoTuneTestSpectra
            // 
            this.btnAutoTuneTestSpectra.Margin = new System.Windows.Forms.Padding(110, 1, 0, 1);
            this.btnAutoTuneTestSpectra.Size = new System.Drawing.Size(84, 23);
            this.btnAutoTuneTestSpectra.Name = "btnAutoTuneTestSpectra";
            this.btnAutoTuneTestSpectra.Click += this.btnAutoTuneTest_Click;
            this.btnAutoTuneTestSpectra.Text = "Test";
            // 
            // labelChan1
            // 
            this.labelChan1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelChan1.AutoSize = true;
            this.labelChan1.Name = "labelChan1";
            this.labelChan1.Size = new System.Drawing.Size(110, 23);
            this.labelChan1.Text = "Channel 1";
            // 
            // labelChan2
            // 
            this.labelChan2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelChan2.AutoSize = true;
            this.labelChan2.Name = "labelChan2";
            this.labelChan2.Size = new System.Drawing.Size(110, 23);
            this.labelChan2.Text = "Channel 2";
            // 
            // cbChan1
            // 
            this.cbChan1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbChan1.Size = new System.Drawing.Size(84, 21);
            this.cbChan1.Name = "cbChan1";
            this.cbChan1.SelectedIndexChanged += this.cbChan1_SelectedIndexChanged;
            // 
            // cbChan2
            // 
            this.cbChan2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.cbChan2.Size = new System.Drawing.Size(84, 21);
            this.cbChan2.Name = "cbChan2";
            this.cbChan2.SelectedIndexChanged += this.cbChan2_SelectedIndexChanged;
            // 
            // chkChanOverride
            // 
            this.chkChanOverride.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkChanOverride.AutoSize = true;
            this.chkChanOverride.Name = "chkChanOverride";
            this.chkChanOverride.Size = new System.Drawing.Size(110, 23);
            this.chkChanOverride.CheckedChanged += this.chkChanOverride_CheckedChanged;
            this.chkChanOverride.Text = "";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Name = "label16";
            this.label16.Text = "Override";
            this.label16.Size = new System.Drawing.Size(110, 23);
            // 
            // gbPLL
            // 
            this.gbPLL.Controls.Add(this.tableLayoutPanel12);
            this.gbPLL.AutoSize = true;
            this.gbPLL.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbPLL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbPLL.Name = "gbPLL";
            this.gbPLL.Text = "PLL";
            this.gbPLL.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.ColumnCount = 2;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel12.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.chkPLLEnable, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.label22, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.tbPLLSetpoint, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.label24, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.tbPLLPGain, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.label20, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.tbPLLIGain, 1, 3);
            this.tableLayoutPanel12.Controls.Add(this.label23, 0, 4);
            this.tableLayoutPanel12.Controls.Add(this.tbPLLPhaseOffset, 1, 4);
            this.tableLayoutPanel12.Controls.Add(this.label28, 0, 5);
            this.tableLayoutPanel12.Controls.Add(this.chkUnwrapPhase, 1, 5);
            this.tableLayoutPanel12.Controls.Add(this.btnZeroPhase, 0, 6);
            this.tableLayoutPanel12.SetColumnSpan(this.btnZeroPhase, 2);
            this.tableLayoutPanel12.RowCount = 7;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Size = new System.Drawing.Size(300, 150);
            // 
            // chkPLLEnable
            // 
            this.chkPLLEnable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPLLEnable.AutoSize = true;
            this.chkPLLEnable.Name = "chkPLLEnable";
            this.chkPLLEnable.Size = new System.Drawing.Size(110, 23);
            this.chkPLLEnable.CheckedChanged += this.chkPLLEnable_CheckedChanged;
            this.chkPLLEnable.Text = "";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            this.label21.Text = "Enabled";
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Name = "label22";
            this.label22.Text = "Setpoint";
            this.label22.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPLLSetpoint
            // 
            this.tbPLLSetpoint.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPLLSetpoint.Size = new System.Drawing.Size(84, 20);
            this.tbPLLSetpoint.Name = "tbPLLSetpoint";
            this.tbPLLSetpoint.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.tbPLLSetpoint.ValueUpdated += this.tbPLLSetpoint_ValueUpdated;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Name = "label20";
            this.label20.Text = "I Gain";
            this.label20.Size = new System.Drawing.Size(110, 23);
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            this.label24.Text = "P Gain";
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPLLIGain
            // 
            this.tbPLLIGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPLLIGain.Size = new System.Drawing.Size(84, 20);
            this.tbPLLIGain.Name = "tbPLLIGain";
            this.tbPLLIGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbPLLIGain.ValueUpdated += this.tbPLLIGain_ValueUpdated;
            // 
            // tbPLLPGain
            // 
            this.tbPLLPGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPLLPGain.Size = new System.Drawing.Size(84, 20);
            this.tbPLLPGain.Name = "tbPLLPGain";
            this.tbPLLPGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbPLLPGain.ValueUpdated += this.tbPLLPGain_ValueUpdated;
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.AutoSize = true;
            this.label23.Name = "label23";
            this.label23.Text = "Phase Offset";
            this.label23.Size = new System.Drawing.Size(110, 23);
            // 
            // btnZeroPhase
            // 
            this.btnZeroPhase.Margin = new System.Windows.Forms.Padding(110, 1, 0, 1);
            this.btnZeroPhase.Size = new System.Drawing.Size(84, 23);
            this.btnZeroPhase.Name = "btnZeroPhase";
            this.btnZeroPhase.Text = "Zero Phase";
            this.btnZeroPhase.Click += this.btnZeroPhase_Click;
            // 
            // tbPLLPhaseOffset
            // 
            this.tbPLLPhaseOffset.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPLLPhaseOffset.Size = new System.Drawing.Size(84, 20);
            this.tbPLLPhaseOffset.Name = "tbPLLPhaseOffset";
            this.tbPLLPhaseOffset.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.tbPLLPhaseOffset.ValueUpdated += this.tbPLLPhaseOffset_ValueUpdated;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            this.label28.Text = "Unwrap Phase";
            this.label28.Size = new System.Drawing.Size(110, 23);
            // 
            // chkUnwrapPhase
            // 
            this.chkUnwrapPhase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUnwrapPhase.AutoSize = true;
            this.chkUnwrapPhase.Name = "chkUnwrapPhase";
            this.chkUnwrapPhase.Size = new System.Drawing.Size(110, 23);
            this.chkUnwrapPhase.Text = "";
            // 
            // lblPLLOn
            // 
            this.lblPLLOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPLLOn.AutoSize = true;
            this.lblPLLOn.Name = "lblPLLOn";
            this.lblPLLOn.Size = new System.Drawing.Size(110, 23);
            this.lblPLLOn.Text = "PLL On";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbAutoTuneOff);
            this.flowLayoutPanel1.Controls.Add(this.rbAutoTunePLL);
            this.flowLayoutPanel1.Controls.Add(this.rbAutoTuneChirp);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // rbAutoTuneOff
            // 
            this.rbAutoTuneOff.AutoSize = true;
            this.rbAutoTuneOff.Name = "rbAutoTuneOff";
            this.rbAutoTuneOff.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTuneOff.CheckedChanged += this.rbAutoTune_CheckedChanged;
            this.rbAutoTuneOff.Text = "Off";
            // 
            // rbAutoTunePLL
            // 
            this.rbAutoTunePLL.AutoSize = true;
            this.rbAutoTunePLL.Name = "rbAutoTunePLL";
            this.rbAutoTunePLL.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTunePLL.CheckedChanged += this.rbAutoTune_CheckedChanged;
            this.rbAutoTunePLL.Text = "PLL";
            // 
            // rbAutoTuneChirp
            // 
            this.rbAutoTuneChirp.AutoSize = true;
            this.rbAutoTuneChirp.Name = "rbAutoTuneChirp";
            this.rbAutoTuneChirp.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTuneChirp.CheckedChanged += this.rbAutoTune_CheckedChanged;
            this.rbAutoTuneChirp.Text = "Chirp";
            // 
            // tableLayoutAutoTuneGeneral
            // 
            this.tableLayoutAutoTuneGeneral.Name = "tableLayoutAutoTuneGeneral";
            this.tableLayoutAutoTuneGeneral.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutAutoTuneGeneral.ColumnCount = 2;
            this.tableLayoutAutoTuneGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutAutoTuneGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.label18, 0, 0);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.tbAutoTuneThreshold, 1, 0);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.labelAutoTuneMinFreq, 0, 1);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.tbAutoTuneMinFreq, 1, 1);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.labelAutoTuneMaxFreq, 0, 2);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.tbAutoTuneMaxFreq, 1, 2);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.label19, 0, 3);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.chkKeepIRLaserOn, 1, 3);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.labelPhase2, 0, 4);
            this.tableLayoutAutoTuneGeneral.Controls.Add(this.chkPhase2, 1, 4);
            this.tableLayoutAutoTuneGeneral.RowCount = 5;
            this.tableLayoutAutoTuneGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoTuneGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoTuneGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoTuneGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoTuneGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutAutoTuneGeneral.AutoSize = true;
            this.tableLayoutAutoTuneGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutAutoTuneGeneral.Margin = new System.Windows.Forms.Padding(0);
            // 
            // UtilityPulseTune
            // 
            this.ClientSize = new System.Drawing.Size(1000, 620);
            this.Text = "Pulse Tune";
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormClosing += this.UtilityPulseTune_FormClosing;
            this.Load += this.UtilityPulseTune_Load;
            this.Shown += this.UtilityPulseTune_Shown;
            this.Name = "UtilityPulseTune";
            this.tableLayoutAutoTuneGeneral.ResumeLayout(false);
            this.tableLayoutAutoTuneGeneral.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.gbPLL.ResumeLayout(false);
            this.gbPLL.PerformLayout();
            this.groupAutoTune.ResumeLayout(false);
            this.groupAutoTune.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.gbChirpImaging.ResumeLayout(false);
            this.gbChirpImaging.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.gbChirpSpectra.ResumeLayout(false);
            this.gbChirpSpectra.PerformLayout();
            this.gbAutoTuneGeneral.ResumeLayout(false);
            this.gbAutoTuneGeneral.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupAdvanced.ResumeLayout(false);
            this.groupAdvanced.PerformLayout();
            this.indicatorLaserOn.ResumeLayout(false);
            this.indicatorLaserOn.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupIRLaser.ResumeLayout(false);
            this.groupIRLaser.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupGraph.ResumeLayout(false);
            this.groupGraph.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutAutoTuneGeneral;
    }
}
