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
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 157);
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(3, 311);
            this.btnCancel.Size = new System.Drawing.Size(110, 23);
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(3, 338);
            this.btnOK.Size = new System.Drawing.Size(110, 23);
            this.btnOK.Click += this.btnOK_Click;
            // 
            // btnAcquire
            // 
            this.btnAcquire.Name = "btnAcquire";
            this.btnAcquire.Text = "Acquire";
            this.btnAcquire.Location = new System.Drawing.Point(3, 365);
            this.btnAcquire.Size = new System.Drawing.Size(110, 23);
            this.btnAcquire.Click += this.btnAcquire_Click;
            // 
            // groupGraph
            // 
            this.groupGraph.Name = "groupGraph";
            this.groupGraph.Text = "Group Graph";
            this.groupGraph.Location = new System.Drawing.Point(3, 392);
            this.groupGraph.Size = new System.Drawing.Size(300, 150);
            // 
            // graph
            // 
            this.graph.Name = "graph";
            this.graph.Location = new System.Drawing.Point(3, 546);
            this.graph.Size = new System.Drawing.Size(300, 150);
            this.graph.MouseDown += this.graph_MouseDown;
            this.graph.MouseMove += this.graph_MouseMove;
            this.graph.MouseUp += this.graph_MouseUp;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 700);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // groupIRLaser
            // 
            this.groupIRLaser.Name = "groupIRLaser";
            this.groupIRLaser.Text = "Group IRLaser";
            this.groupIRLaser.Location = new System.Drawing.Point(3, 854);
            this.groupIRLaser.Size = new System.Drawing.Size(300, 150);
            // 
            // tbPoints
            // 
            this.tbPoints.Name = "tbPoints";
            this.tbPoints.Location = new System.Drawing.Point(313, 3);
            this.tbPoints.Size = new System.Drawing.Size(110, 23);
            this.tbPoints.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbPoints.RangeMin = 2D;
            // 
            // tbSweepDuration
            // 
            this.tbSweepDuration.Name = "tbSweepDuration";
            this.tbSweepDuration.Location = new System.Drawing.Point(313, 30);
            this.tbSweepDuration.Size = new System.Drawing.Size(110, 23);
            this.tbSweepDuration.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbSweepDuration.RangeMin = 0D;
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Points";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(313, 57);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Duration";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 84);
            this.label2.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Location = new System.Drawing.Point(313, 111);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(300, 150);
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.Location = new System.Drawing.Point(313, 265);
            this.tbPulseRate.Size = new System.Drawing.Size(110, 23);
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Pulse Rate";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(313, 292);
            this.label3.Size = new System.Drawing.Size(110, 23);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Range";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(313, 319);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Wavenumber";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(313, 346);
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Text = "Power";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(313, 373);
            this.label6.Size = new System.Drawing.Size(110, 23);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Text = "Pulse Width";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(313, 400);
            this.label7.Size = new System.Drawing.Size(110, 23);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Text = "Duty Cycle";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(313, 427);
            this.label8.Size = new System.Drawing.Size(110, 23);
            // 
            // tbWavenumber
            // 
            this.tbWavenumber.Name = "tbWavenumber";
            this.tbWavenumber.Location = new System.Drawing.Point(313, 454);
            this.tbWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1450 cm-1");
            this.tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbWavenumber.ValueUpdated += this.tbWavenumber_ValueUpdated;
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Location = new System.Drawing.Point(313, 481);
            this.tbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // tbPulseWidth
            // 
            this.tbPulseWidth.Name = "tbPulseWidth";
            this.tbPulseWidth.Location = new System.Drawing.Point(313, 508);
            this.tbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Text = "Pulse Width";
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.Location = new System.Drawing.Point(313, 535);
            this.rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.rbPulseWidth.AutoCheck = false;
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            this.rbPulseWidth.Click += this.rbPulseWidth_Click;
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Text = "Duty Cycle";
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.Location = new System.Drawing.Point(313, 562);
            this.rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.rbDutyCycle.AutoCheck = false;
            this.rbDutyCycle.Click += this.rbDutyCycle_Click;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Location = new System.Drawing.Point(313, 589);
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // tbLaserPower
            // 
            this.tbLaserPower.Name = "tbLaserPower";
            this.tbLaserPower.Location = new System.Drawing.Point(313, 743);
            this.tbLaserPower.Size = new System.Drawing.Size(110, 23);
            this.tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.tbLaserPower.RangeMin = 0D;
            this.tbLaserPower.RangeMax = 100D;
            this.tbLaserPower.ValueUpdated += this.tbLaserPower_ValueUpdated;
            // 
            // cbLaserPowerDiscrete
            // 
            this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
            this.cbLaserPowerDiscrete.Location = new System.Drawing.Point(313, 770);
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // tbRange
            // 
            this.tbRange.Name = "tbRange";
            this.tbRange.Location = new System.Drawing.Point(313, 797);
            this.tbRange.Size = new System.Drawing.Size(110, 23);
            this.tbRange.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbRange.ValueUpdated += this.tbRange_ValueUpdated;
            // 
            // indicatorLaserOn
            // 
            this.indicatorLaserOn.Name = "indicatorLaserOn";
            this.indicatorLaserOn.Location = new System.Drawing.Point(313, 824);
            this.indicatorLaserOn.Size = new System.Drawing.Size(300, 150);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Location = new System.Drawing.Point(623, 3);
            this.pictureBox1.Size = new System.Drawing.Size(300, 150);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Laser On";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(623, 157);
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // groupAdvanced
            // 
            this.groupAdvanced.Name = "groupAdvanced";
            this.groupAdvanced.Text = "Group Advanced";
            this.groupAdvanced.Location = new System.Drawing.Point(623, 184);
            this.groupAdvanced.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(623, 338);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Text = "Ref 2 Multiplier";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(623, 492);
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // tbRef2Multiplier
            // 
            this.tbRef2Multiplier.Name = "tbRef2Multiplier";
            this.tbRef2Multiplier.Location = new System.Drawing.Point(623, 519);
            this.tbRef2Multiplier.Size = new System.Drawing.Size(110, 23);
            this.tbRef2Multiplier.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbRef2Multiplier.RangeMin = 1D;
            this.tbRef2Multiplier.RangeMax = 2048D;
            // 
            // btnAutoTune
            // 
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Text = "Auto Tune";
            this.btnAutoTune.Location = new System.Drawing.Point(623, 546);
            this.btnAutoTune.Size = new System.Drawing.Size(110, 23);
            this.btnAutoTune.Click += this.btnAutoTune_Click;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Location = new System.Drawing.Point(623, 573);
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // gbAutoTuneGeneral
            // 
            this.gbAutoTuneGeneral.Name = "gbAutoTuneGeneral";
            this.gbAutoTuneGeneral.Text = "Auto Tune General";
            this.gbAutoTuneGeneral.Location = new System.Drawing.Point(623, 727);
            this.gbAutoTuneGeneral.Size = new System.Drawing.Size(300, 150);
            // 
            // gbChirpSpectra
            // 
            this.gbChirpSpectra.Name = "gbChirpSpectra";
            this.gbChirpSpectra.Text = "Chirp Spectra";
            this.gbChirpSpectra.Location = new System.Drawing.Point(623, 881);
            this.gbChirpSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Location = new System.Drawing.Point(933, 3);
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // labelAutoTuneRangeSpectra
            // 
            this.labelAutoTuneRangeSpectra.Name = "labelAutoTuneRangeSpectra";
            this.labelAutoTuneRangeSpectra.Text = "Auto Tune Range Spectra";
            this.labelAutoTuneRangeSpectra.AutoSize = true;
            this.labelAutoTuneRangeSpectra.Location = new System.Drawing.Point(933, 157);
            this.labelAutoTuneRangeSpectra.Size = new System.Drawing.Size(110, 23);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Points";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(933, 184);
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTunePointsSpectra
            // 
            this.tbAutoTunePointsSpectra.Name = "tbAutoTunePointsSpectra";
            this.tbAutoTunePointsSpectra.Location = new System.Drawing.Point(933, 211);
            this.tbAutoTunePointsSpectra.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTunePointsSpectra.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbAutoTunePointsSpectra.RangeMin = 2D;
            this.tbAutoTunePointsSpectra.ValueUpdated += this.tbAutoTunePointsSpectra_ValueUpdated;
            // 
            // tbAutoTuneRangeSpectra
            // 
            this.tbAutoTuneRangeSpectra.Name = "tbAutoTuneRangeSpectra";
            this.tbAutoTuneRangeSpectra.Location = new System.Drawing.Point(933, 238);
            this.tbAutoTuneRangeSpectra.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneRangeSpectra.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbAutoTuneRangeSpectra.ValueUpdated += this.tbAutoTuneRangeSpectra_ValueUpdated;
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Duration";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(933, 265);
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Text = "Enabled";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(933, 292);
            this.label13.Size = new System.Drawing.Size(110, 23);
            // 
            // chkAutoTuneEnabledSpectra
            // 
            this.chkAutoTuneEnabledSpectra.Name = "chkAutoTuneEnabledSpectra";
            this.chkAutoTuneEnabledSpectra.Text = "Auto Tune Enabled Spectra";
            this.chkAutoTuneEnabledSpectra.AutoSize = true;
            this.chkAutoTuneEnabledSpectra.Location = new System.Drawing.Point(933, 319);
            this.chkAutoTuneEnabledSpectra.Size = new System.Drawing.Size(110, 23);
            this.chkAutoTuneEnabledSpectra.CheckedChanged += this.chkAutoTuneEnabledSpectra_CheckedChanged;
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Text = "Threshold";
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(933, 346);
            this.label18.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneThreshold
            // 
            this.tbAutoTuneThreshold.Name = "tbAutoTuneThreshold";
            this.tbAutoTuneThreshold.Location = new System.Drawing.Point(933, 373);
            this.tbAutoTuneThreshold.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneThreshold.DataValue = new Lorvovia.Metric.DataValue("0 V");
            this.tbAutoTuneThreshold.ValueUpdated += this.tbAutoTuneThreshold_ValueUpdated;
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Text = "Keep IR Laser On";
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(933, 400);
            this.label19.Size = new System.Drawing.Size(110, 23);
            // 
            // chkKeepIRLaserOn
            // 
            this.chkKeepIRLaserOn.Name = "chkKeepIRLaserOn";
            this.chkKeepIRLaserOn.Text = "Keep IRLaser On";
            this.chkKeepIRLaserOn.AutoSize = true;
            this.chkKeepIRLaserOn.Location = new System.Drawing.Point(933, 427);
            this.chkKeepIRLaserOn.Size = new System.Drawing.Size(110, 23);
            this.chkKeepIRLaserOn.CheckedChanged += this.chkKeepIRLaserOn_CheckedChanged;
            // 
            // labelPhase2
            // 
            this.labelPhase2.Name = "labelPhase2";
            this.labelPhase2.Text = "Phase2";
            this.labelPhase2.AutoSize = true;
            this.labelPhase2.Location = new System.Drawing.Point(933, 454);
            this.labelPhase2.Size = new System.Drawing.Size(110, 23);
            // 
            // chkPhase2
            // 
            this.chkPhase2.Name = "chkPhase2";
            this.chkPhase2.Text = "Phase2";
            this.chkPhase2.AutoSize = true;
            this.chkPhase2.Location = new System.Drawing.Point(933, 481);
            this.chkPhase2.Size = new System.Drawing.Size(110, 23);
            this.chkPhase2.CheckedChanged += this.chkPhase2_CheckedChanged;
            // 
            // labelAutoTuneMinFreq
            // 
            this.labelAutoTuneMinFreq.Name = "labelAutoTuneMinFreq";
            this.labelAutoTuneMinFreq.Text = "Auto Tune Min Freq";
            this.labelAutoTuneMinFreq.AutoSize = true;
            this.labelAutoTuneMinFreq.Location = new System.Drawing.Point(933, 508);
            this.labelAutoTuneMinFreq.Size = new System.Drawing.Size(110, 23);
            // 
            // labelAutoTuneMaxFreq
            // 
            this.labelAutoTuneMaxFreq.Name = "labelAutoTuneMaxFreq";
            this.labelAutoTuneMaxFreq.Text = "Auto Tune Max Freq";
            this.labelAutoTuneMaxFreq.AutoSize = true;
            this.labelAutoTuneMaxFreq.Location = new System.Drawing.Point(933, 535);
            this.labelAutoTuneMaxFreq.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneMinFreq
            // 
            this.tbAutoTuneMinFreq.Name = "tbAutoTuneMinFreq";
            this.tbAutoTuneMinFreq.Location = new System.Drawing.Point(933, 562);
            this.tbAutoTuneMinFreq.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneMinFreq.DataValue = new Lorvovia.Metric.DataValue("0 kHz");
            this.tbAutoTuneMinFreq.ValueUpdated += this.tbAutoTuneMinFreq_ValueUpdated;
            // 
            // tbAutoTuneMaxFreq
            // 
            this.tbAutoTuneMaxFreq.Name = "tbAutoTuneMaxFreq";
            this.tbAutoTuneMaxFreq.Location = new System.Drawing.Point(933, 589);
            this.tbAutoTuneMaxFreq.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneMaxFreq.DataValue = new Lorvovia.Metric.DataValue("0 kHz");
            this.tbAutoTuneMaxFreq.ValueUpdated += this.tbAutoTuneMaxFreq_ValueUpdated;
            // 
            // gbChirpImaging
            // 
            this.gbChirpImaging.Name = "gbChirpImaging";
            this.gbChirpImaging.Text = "Chirp Imaging";
            this.gbChirpImaging.Location = new System.Drawing.Point(933, 616);
            this.gbChirpImaging.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Location = new System.Drawing.Point(933, 770);
            this.tableLayoutPanel10.Size = new System.Drawing.Size(300, 150);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "Enabled";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(1243, 3);
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // chkAutoTuneEnabledImaging
            // 
            this.chkAutoTuneEnabledImaging.Name = "chkAutoTuneEnabledImaging";
            this.chkAutoTuneEnabledImaging.Text = "Auto Tune Enabled Imaging";
            this.chkAutoTuneEnabledImaging.AutoSize = true;
            this.chkAutoTuneEnabledImaging.Location = new System.Drawing.Point(1243, 30);
            this.chkAutoTuneEnabledImaging.Size = new System.Drawing.Size(110, 23);
            this.chkAutoTuneEnabledImaging.CheckedChanged += this.chkAutoTuneEnabledImaging_CheckedChanged;
            // 
            // labelAutoTuneRangeImaging
            // 
            this.labelAutoTuneRangeImaging.Name = "labelAutoTuneRangeImaging";
            this.labelAutoTuneRangeImaging.Text = "Auto Tune Range Imaging";
            this.labelAutoTuneRangeImaging.AutoSize = true;
            this.labelAutoTuneRangeImaging.Location = new System.Drawing.Point(1243, 57);
            this.labelAutoTuneRangeImaging.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneRangeImaging
            // 
            this.tbAutoTuneRangeImaging.Name = "tbAutoTuneRangeImaging";
            this.tbAutoTuneRangeImaging.Location = new System.Drawing.Point(1243, 84);
            this.tbAutoTuneRangeImaging.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneRangeImaging.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbAutoTuneRangeImaging.ValueUpdated += this.tbAutoTuneRangeImaging_ValueUpdated;
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Text = "Duration";
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(1243, 111);
            this.label26.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTuneDurationImaging
            // 
            this.tbAutoTuneDurationImaging.Name = "tbAutoTuneDurationImaging";
            this.tbAutoTuneDurationImaging.Location = new System.Drawing.Point(1243, 138);
            this.tbAutoTuneDurationImaging.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneDurationImaging.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbAutoTuneDurationImaging.RangeMin = 0D;
            this.tbAutoTuneDurationImaging.ValueUpdated += this.tbAutoTuneDurationImaging_ValueUpdated;
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Text = "Points";
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(1243, 165);
            this.label27.Size = new System.Drawing.Size(110, 23);
            // 
            // tbAutoTunePointsImaging
            // 
            this.tbAutoTunePointsImaging.Name = "tbAutoTunePointsImaging";
            this.tbAutoTunePointsImaging.Location = new System.Drawing.Point(1243, 192);
            this.tbAutoTunePointsImaging.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTunePointsImaging.DataValue = new Lorvovia.Metric.DataValue("500 pt");
            this.tbAutoTunePointsImaging.RangeMin = 2D;
            this.tbAutoTunePointsImaging.ValueUpdated += this.tbAutoTunePointsImaging_ValueUpdated;
            // 
            // btnAutoTuneTestImaging
            // 
            this.btnAutoTuneTestImaging.Name = "btnAutoTuneTestImaging";
            this.btnAutoTuneTestImaging.Text = "Auto Tune Test Imaging";
            this.btnAutoTuneTestImaging.Location = new System.Drawing.Point(1243, 219);
            this.btnAutoTuneTestImaging.Size = new System.Drawing.Size(110, 23);
            this.btnAutoTuneTestImaging.Click += this.btnAutoTuneTestImaging_Click;
            // 
            // tbEffectiveRate
            // 
            this.tbEffectiveRate.Name = "tbEffectiveRate";
            this.tbEffectiveRate.Location = new System.Drawing.Point(1243, 246);
            this.tbEffectiveRate.Size = new System.Drawing.Size(110, 23);
            this.tbEffectiveRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbEffectiveRate.ValueUpdated += this.tbEffectiveRate_ValueUpdated;
            // 
            // tbEffectiveRange
            // 
            this.tbEffectiveRange.Name = "tbEffectiveRange";
            this.tbEffectiveRange.Location = new System.Drawing.Point(1243, 273);
            this.tbEffectiveRange.Size = new System.Drawing.Size(110, 23);
            this.tbEffectiveRange.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.tbEffectiveRange.ValueUpdated += this.tbEffectiveRange_ValueUpdated;
            // 
            // labelEffectiveRate
            // 
            this.labelEffectiveRate.Name = "labelEffectiveRate";
            this.labelEffectiveRate.Text = "Effective Rate";
            this.labelEffectiveRate.AutoSize = true;
            this.labelEffectiveRate.Location = new System.Drawing.Point(1243, 300);
            this.labelEffectiveRate.Size = new System.Drawing.Size(110, 23);
            // 
            // labelEffectiveRange
            // 
            this.labelEffectiveRange.Name = "labelEffectiveRange";
            this.labelEffectiveRange.Text = "Effective Range";
            this.labelEffectiveRange.AutoSize = true;
            this.labelEffectiveRange.Location = new System.Drawing.Point(1243, 327);
            this.labelEffectiveRange.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Location = new System.Drawing.Point(1243, 354);
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            // 
            // chkFilterEnable
            // 
            this.chkFilterEnable.Name = "chkFilterEnable";
            this.chkFilterEnable.Text = "Filter Enable";
            this.chkFilterEnable.AutoSize = true;
            this.chkFilterEnable.Location = new System.Drawing.Point(1243, 508);
            this.chkFilterEnable.Size = new System.Drawing.Size(110, 23);
            // 
            // tbFilterPoints
            // 
            this.tbFilterPoints.Name = "tbFilterPoints";
            this.tbFilterPoints.Location = new System.Drawing.Point(1243, 535);
            this.tbFilterPoints.Size = new System.Drawing.Size(110, 23);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Text = "Filter";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(1243, 562);
            this.label11.Size = new System.Drawing.Size(110, 23);
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Text = "Points";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(1243, 589);
            this.label15.Size = new System.Drawing.Size(110, 23);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Text = "Decay";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(1243, 616);
            this.label17.Size = new System.Drawing.Size(110, 23);
            // 
            // tbFilterDecay
            // 
            this.tbFilterDecay.Name = "tbFilterDecay";
            this.tbFilterDecay.Location = new System.Drawing.Point(1243, 643);
            this.tbFilterDecay.Size = new System.Drawing.Size(110, 23);
            // 
            // groupAutoTune
            // 
            this.groupAutoTune.Name = "groupAutoTune";
            this.groupAutoTune.Text = "Group Auto Tune";
            this.groupAutoTune.Location = new System.Drawing.Point(1243, 670);
            this.groupAutoTune.Size = new System.Drawing.Size(300, 150);
            // 
            // tbAutoTuneDurationSpectra
            // 
            this.tbAutoTuneDurationSpectra.Name = "tbAutoTuneDurationSpectra";
            this.tbAutoTuneDurationSpectra.Location = new System.Drawing.Point(1243, 824);
            this.tbAutoTuneDurationSpectra.Size = new System.Drawing.Size(110, 23);
            this.tbAutoTuneDurationSpectra.DataValue = new Lorvovia.Metric.DataValue("2 s");
            this.tbAutoTuneDurationSpectra.RangeMin = 0D;
            this.tbAutoTuneDurationSpectra.ValueUpdated += this.tbAutoTuneDurationSpectra_ValueUpdated;
            // 
            // btnAutoTuneTestSpectra
            // 
            this.btnAutoTuneTestSpectra.Name = "btnAutoTuneTestSpectra";
            this.btnAutoTuneTestSpectra.Text = "Auto Tune Test Spectra";
            this.btnAutoTuneTestSpectra.Location = new System.Drawing.Point(1243, 851);
            this.btnAutoTuneTestSpectra.Size = new System.Drawing.Size(110, 23);
            this.btnAutoTuneTestSpectra.Click += this.btnAutoTuneTest_Click;
            // 
            // labelChan1
            // 
            this.labelChan1.Name = "labelChan1";
            this.labelChan1.Text = "Chan1";
            this.labelChan1.AutoSize = true;
            this.labelChan1.Location = new System.Drawing.Point(1243, 878);
            this.labelChan1.Size = new System.Drawing.Size(110, 23);
            // 
            // labelChan2
            // 
            this.labelChan2.Name = "labelChan2";
            this.labelChan2.Text = "Chan2";
            this.labelChan2.AutoSize = true;
            this.labelChan2.Location = new System.Drawing.Point(1553, 3);
            this.labelChan2.Size = new System.Drawing.Size(110, 23);
            // 
            // cbChan1
            // 
            this.cbChan1.Name = "cbChan1";
            this.cbChan1.Location = new System.Drawing.Point(1553, 30);
            this.cbChan1.Size = new System.Drawing.Size(110, 23);
            this.cbChan1.SelectedIndexChanged += this.cbChan1_SelectedIndexChanged;
            // 
            // cbChan2
            // 
            this.cbChan2.Name = "cbChan2";
            this.cbChan2.Location = new System.Drawing.Point(1553, 57);
            this.cbChan2.Size = new System.Drawing.Size(110, 23);
            this.cbChan2.SelectedIndexChanged += this.cbChan2_SelectedIndexChanged;
            // 
            // chkChanOverride
            // 
            this.chkChanOverride.Name = "chkChanOverride";
            this.chkChanOverride.Text = "Chan Override";
            this.chkChanOverride.AutoSize = true;
            this.chkChanOverride.Location = new System.Drawing.Point(1553, 84);
            this.chkChanOverride.Size = new System.Drawing.Size(110, 23);
            this.chkChanOverride.CheckedChanged += this.chkChanOverride_CheckedChanged;
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Text = "Override";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(1553, 111);
            this.label16.Size = new System.Drawing.Size(110, 23);
            // 
            // gbPLL
            // 
            this.gbPLL.Name = "gbPLL";
            this.gbPLL.Text = "PLL";
            this.gbPLL.Location = new System.Drawing.Point(1553, 138);
            this.gbPLL.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Location = new System.Drawing.Point(1553, 292);
            this.tableLayoutPanel12.Size = new System.Drawing.Size(300, 150);
            // 
            // chkPLLEnable
            // 
            this.chkPLLEnable.Name = "chkPLLEnable";
            this.chkPLLEnable.Text = "PLLEnable";
            this.chkPLLEnable.AutoSize = true;
            this.chkPLLEnable.Location = new System.Drawing.Point(1553, 446);
            this.chkPLLEnable.Size = new System.Drawing.Size(110, 23);
            this.chkPLLEnable.CheckedChanged += this.chkPLLEnable_CheckedChanged;
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Text = "Enabled";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(1553, 473);
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Text = "Setpoint";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(1553, 500);
            this.label22.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPLLSetpoint
            // 
            this.tbPLLSetpoint.Name = "tbPLLSetpoint";
            this.tbPLLSetpoint.Location = new System.Drawing.Point(1553, 527);
            this.tbPLLSetpoint.Size = new System.Drawing.Size(110, 23);
            this.tbPLLSetpoint.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.tbPLLSetpoint.ValueUpdated += this.tbPLLSetpoint_ValueUpdated;
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Text = "I Gain";
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(1553, 554);
            this.label20.Size = new System.Drawing.Size(110, 23);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "P Gain";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(1553, 581);
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPLLIGain
            // 
            this.tbPLLIGain.Name = "tbPLLIGain";
            this.tbPLLIGain.Location = new System.Drawing.Point(1553, 608);
            this.tbPLLIGain.Size = new System.Drawing.Size(110, 23);
            this.tbPLLIGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbPLLIGain.ValueUpdated += this.tbPLLIGain_ValueUpdated;
            // 
            // tbPLLPGain
            // 
            this.tbPLLPGain.Name = "tbPLLPGain";
            this.tbPLLPGain.Location = new System.Drawing.Point(1553, 635);
            this.tbPLLPGain.Size = new System.Drawing.Size(110, 23);
            this.tbPLLPGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.tbPLLPGain.ValueUpdated += this.tbPLLPGain_ValueUpdated;
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Text = "Phase Offset";
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(1553, 662);
            this.label23.Size = new System.Drawing.Size(110, 23);
            // 
            // btnZeroPhase
            // 
            this.btnZeroPhase.Name = "btnZeroPhase";
            this.btnZeroPhase.Text = "Zero Phase";
            this.btnZeroPhase.Location = new System.Drawing.Point(1553, 689);
            this.btnZeroPhase.Size = new System.Drawing.Size(110, 23);
            this.btnZeroPhase.Click += this.btnZeroPhase_Click;
            // 
            // tbPLLPhaseOffset
            // 
            this.tbPLLPhaseOffset.Name = "tbPLLPhaseOffset";
            this.tbPLLPhaseOffset.Location = new System.Drawing.Point(1553, 716);
            this.tbPLLPhaseOffset.Size = new System.Drawing.Size(110, 23);
            this.tbPLLPhaseOffset.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.tbPLLPhaseOffset.ValueUpdated += this.tbPLLPhaseOffset_ValueUpdated;
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Text = "Unwrap Phase";
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(1553, 743);
            this.label28.Size = new System.Drawing.Size(110, 23);
            // 
            // chkUnwrapPhase
            // 
            this.chkUnwrapPhase.Name = "chkUnwrapPhase";
            this.chkUnwrapPhase.Text = "Unwrap Phase";
            this.chkUnwrapPhase.AutoSize = true;
            this.chkUnwrapPhase.Location = new System.Drawing.Point(1553, 770);
            this.chkUnwrapPhase.Size = new System.Drawing.Size(110, 23);
            // 
            // lblPLLOn
            // 
            this.lblPLLOn.Name = "lblPLLOn";
            this.lblPLLOn.Text = "PLLOn";
            this.lblPLLOn.AutoSize = true;
            this.lblPLLOn.Location = new System.Drawing.Point(1553, 797);
            this.lblPLLOn.Size = new System.Drawing.Size(110, 23);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1553, 824);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // rbAutoTuneOff
            // 
            this.rbAutoTuneOff.Name = "rbAutoTuneOff";
            this.rbAutoTuneOff.Text = "Auto Tune Off";
            this.rbAutoTuneOff.AutoSize = true;
            this.rbAutoTuneOff.Location = new System.Drawing.Point(1863, 3);
            this.rbAutoTuneOff.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTuneOff.CheckedChanged += this.rbAutoTune_CheckedChanged;
            // 
            // rbAutoTunePLL
            // 
            this.rbAutoTunePLL.Name = "rbAutoTunePLL";
            this.rbAutoTunePLL.Text = "Auto Tune PLL";
            this.rbAutoTunePLL.AutoSize = true;
            this.rbAutoTunePLL.Location = new System.Drawing.Point(1863, 30);
            this.rbAutoTunePLL.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTunePLL.CheckedChanged += this.rbAutoTune_CheckedChanged;
            // 
            // rbAutoTuneChirp
            // 
            this.rbAutoTuneChirp.Name = "rbAutoTuneChirp";
            this.rbAutoTuneChirp.Text = "Auto Tune Chirp";
            this.rbAutoTuneChirp.AutoSize = true;
            this.rbAutoTuneChirp.Location = new System.Drawing.Point(1863, 57);
            this.rbAutoTuneChirp.Size = new System.Drawing.Size(110, 23);
            this.rbAutoTuneChirp.CheckedChanged += this.rbAutoTune_CheckedChanged;
            // 
            // graph
            // 
            // 
            // UtilityPulseTune
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAcquire);
            this.Controls.Add(this.groupGraph);
            this.Controls.Add(this.graph);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.groupIRLaser);
            this.Controls.Add(this.tbPoints);
            this.Controls.Add(this.tbSweepDuration);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.tbPulseRate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbWavenumber);
            this.Controls.Add(this.tbDutyCycle);
            this.Controls.Add(this.tbPulseWidth);
            this.Controls.Add(this.rbPulseWidth);
            this.Controls.Add(this.rbDutyCycle);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tbLaserPower);
            this.Controls.Add(this.cbLaserPowerDiscrete);
            this.Controls.Add(this.tbRange);
            this.Controls.Add(this.indicatorLaserOn);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupAdvanced);
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbRef2Multiplier);
            this.Controls.Add(this.btnAutoTune);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.gbAutoTuneGeneral);
            this.Controls.Add(this.gbChirpSpectra);
            this.Controls.Add(this.tableLayoutPanel9);
            this.Controls.Add(this.labelAutoTuneRangeSpectra);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tbAutoTunePointsSpectra);
            this.Controls.Add(this.tbAutoTuneRangeSpectra);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.chkAutoTuneEnabledSpectra);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.tbAutoTuneThreshold);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.chkKeepIRLaserOn);
            this.Controls.Add(this.labelPhase2);
            this.Controls.Add(this.chkPhase2);
            this.Controls.Add(this.labelAutoTuneMinFreq);
            this.Controls.Add(this.labelAutoTuneMaxFreq);
            this.Controls.Add(this.tbAutoTuneMinFreq);
            this.Controls.Add(this.tbAutoTuneMaxFreq);
            this.Controls.Add(this.gbChirpImaging);
            this.Controls.Add(this.tableLayoutPanel10);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.chkAutoTuneEnabledImaging);
            this.Controls.Add(this.labelAutoTuneRangeImaging);
            this.Controls.Add(this.tbAutoTuneRangeImaging);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.tbAutoTuneDurationImaging);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.tbAutoTunePointsImaging);
            this.Controls.Add(this.btnAutoTuneTestImaging);
            this.Controls.Add(this.tbEffectiveRate);
            this.Controls.Add(this.tbEffectiveRange);
            this.Controls.Add(this.labelEffectiveRate);
            this.Controls.Add(this.labelEffectiveRange);
            this.Controls.Add(this.tableLayoutPanel11);
            this.Controls.Add(this.chkFilterEnable);
            this.Controls.Add(this.tbFilterPoints);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.tbFilterDecay);
            this.Controls.Add(this.groupAutoTune);
            this.Controls.Add(this.tbAutoTuneDurationSpectra);
            this.Controls.Add(this.btnAutoTuneTestSpectra);
            this.Controls.Add(this.labelChan1);
            this.Controls.Add(this.labelChan2);
            this.Controls.Add(this.cbChan1);
            this.Controls.Add(this.cbChan2);
            this.Controls.Add(this.chkChanOverride);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.gbPLL);
            this.Controls.Add(this.tableLayoutPanel12);
            this.Controls.Add(this.chkPLLEnable);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.tbPLLSetpoint);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.tbPLLIGain);
            this.Controls.Add(this.tbPLLPGain);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.btnZeroPhase);
            this.Controls.Add(this.tbPLLPhaseOffset);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.chkUnwrapPhase);
            this.Controls.Add(this.lblPLLOn);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.rbAutoTuneOff);
            this.Controls.Add(this.rbAutoTunePLL);
            this.Controls.Add(this.rbAutoTuneChirp);
            this.FormClosing += this.UtilityPulseTune_FormClosing;
            this.Load += this.UtilityPulseTune_Load;
            this.Shown += this.UtilityPulseTune_Shown;
            this.AutoScroll = true;
            this.Name = "UtilityPulseTune";
            this.Size = new System.Drawing.Size(2183, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
