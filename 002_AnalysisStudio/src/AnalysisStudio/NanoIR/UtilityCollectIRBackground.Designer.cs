// Layout written for the pieces of UtilityCollectIRBackground, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.NanoIR
{
    partial class UtilityCollectIRBackground
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.controlTAGroupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.m_irPowerMeter = new Lorvovia.Controls.IRPowerMeter();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btn1X = new System.Windows.Forms.RadioButton();
            this.m_btn10X = new System.Windows.Forms.RadioButton();
            this.m_btn1000X = new System.Windows.Forms.RadioButton();
            this.m_btn100X = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnSaveToCSV = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_btnAcquire = new System.Windows.Forms.Button();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel30 = new System.Windows.Forms.TableLayoutPanel();
            this.m_pbComplete = new System.Windows.Forms.ProgressBar();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramSpectraSize = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbResPt = new System.Windows.Forms.RadioButton();
            this.label21 = new System.Windows.Forms.Label();
            this.m_tbSpectraSize = new Lorvovia.Metric.DataTextBox();
            this.m_paramSpectraPointRes = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbSpectraPointRes = new Lorvovia.Metric.DataTextBox();
            this.m_rbSpectraPointRes = new System.Windows.Forms.RadioButton();
            this.m_labelSpectraPointRes = new System.Windows.Forms.Label();
            this.m_paramStartWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.m_tbStartWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramEndWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.m_tbEndWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramMultiInfo1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo1 = new System.Windows.Forms.Label();
            this.m_paramMultiInfo2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo2 = new System.Windows.Forms.Label();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramOversample = new System.Windows.Forms.TableLayoutPanel();
            this.label26 = new System.Windows.Forms.Label();
            this.cbCoaveragesLog2 = new System.Windows.Forms.ComboBox();
            this.m_paramLaserPower = new System.Windows.Forms.TableLayoutPanel();
            this.label31 = new System.Windows.Forms.Label();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.m_paramPulseRate = new System.Windows.Forms.TableLayoutPanel();
            this.label30 = new System.Windows.Forms.Label();
            this.m_tbPulseRate = new Lorvovia.Metric.DataTextBox();
            this.m_paramDutyCycle = new System.Windows.Forms.TableLayoutPanel();
            this.label32 = new System.Windows.Forms.Label();
            this.m_tbDutyCycle = new Lorvovia.Metric.DataTextBox();
            this.m_paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbPolarization = new Lorvovia.Metric.DataTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.m_paramAverageNBackgrounds = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbAverageNBackgrounds = new Lorvovia.Metric.DataTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_gbPowerPlot = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.panelPowerInput = new System.Windows.Forms.TableLayoutPanel();
            this.m_rbPowerInputPeak = new System.Windows.Forms.RadioButton();
            this.m_rbPowerInputPeakToPeak = new System.Windows.Forms.RadioButton();
            this.m_graphPower = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis2 = new NationalInstruments.UI.XAxis();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this.m_gbBackground = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.m_graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.m_powerPlot = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.paramOscillator = new System.Windows.Forms.TableLayoutPanel();
            this.m_paramMultiInfo3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo3 = new System.Windows.Forms.Label();
            this.m_paramEnableMulti = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkEnableMulti = new System.Windows.Forms.CheckBox();
            this.label35 = new System.Windows.Forms.Label();
            this.m_paramUseTipTable = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkUseTipTable = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.m_paramPulseWidth = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.m_btnSaveAsRef = new System.Windows.Forms.Button();
            this.m_referencePlot = new NationalInstruments.UI.WaveformPlot();
            this.m_chkShowReference = new System.Windows.Forms.CheckBox();
            this.btnMultiConfig = new System.Windows.Forms.Button();
            this.m_rbPowerInputRMS = new System.Windows.Forms.RadioButton();
            this.m_paramPolarizationDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbPolarizationDiscrete = new System.Windows.Forms.ComboBox();
            this.m_rbPulseWidth = new System.Windows.Forms.RadioButton();
            this.m_rbDutyCycle = new System.Windows.Forms.RadioButton();
            this.paramSmoothing = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseSmoothing = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbSmoothingIntensity = new Lorvovia.Metric.DataTextBox();
            this.labelSmoothingIntensity = new System.Windows.Forms.Label();
            this.paramShowReference = new System.Windows.Forms.TableLayoutPanel();
            this.lblShowReference = new System.Windows.Forms.Label();
            this.buttonTimedAcq = new System.Windows.Forms.Button();
            this.paramAcqType = new System.Windows.Forms.FlowLayoutPanel();
            this.rbAcqNormal = new System.Windows.Forms.RadioButton();
            this.rbAcqFast = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.chkEnableOscillator = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tbOscillatorFreq = new Lorvovia.Metric.DataTextBox();
            this.tbOscillatorAmp = new Lorvovia.Metric.DataTextBox();
            this.paramLockin = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.cbLockinChannel = new System.Windows.Forms.ComboBox();
            this.chkEnableLockin = new System.Windows.Forms.CheckBox();
            this.tbLockinTimeConstant = new Lorvovia.Metric.DataTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.paramSweepSpeed = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.tbIRSweepSpeed = new Lorvovia.Metric.DataTextBox();
            this.paramBoxcarScalar = new System.Windows.Forms.TableLayoutPanel();
            this.tbBoxcarScalar = new Lorvovia.Metric.DataTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.paramCoAvgInfo = new System.Windows.Forms.TableLayoutPanel();
            this.label16 = new System.Windows.Forms.Label();
            this.lblCoAvg = new System.Windows.Forms.Label();
            this.paramProbePower = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbProbePowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramMirageDetector = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.cbDetectorGain = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Text = "Control TAGroup Box2";
            this.controlTAGroupBox2.Location = new System.Drawing.Point(3, 157);
            this.controlTAGroupBox2.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 311);
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // m_irPowerMeter
            // 
            this.m_irPowerMeter.Name = "m_irPowerMeter";
            this.m_irPowerMeter.Location = new System.Drawing.Point(3, 465);
            this.m_irPowerMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 492);
            this.tableLayoutPanel10.Size = new System.Drawing.Size(300, 150);
            // 
            // m_btn1X
            // 
            this.m_btn1X.Name = "m_btn1X";
            this.m_btn1X.Text = "1X";
            this.m_btn1X.AutoSize = true;
            this.m_btn1X.Location = new System.Drawing.Point(3, 646);
            this.m_btn1X.Size = new System.Drawing.Size(110, 23);
            this.m_btn1X.CheckedChanged += this.m_btn1X_CheckedChanged;
            // 
            // m_btn10X
            // 
            this.m_btn10X.Name = "m_btn10X";
            this.m_btn10X.Text = "10X";
            this.m_btn10X.AutoSize = true;
            this.m_btn10X.Location = new System.Drawing.Point(3, 673);
            this.m_btn10X.Size = new System.Drawing.Size(110, 23);
            this.m_btn10X.CheckedChanged += this.m_btn10X_CheckedChanged;
            // 
            // m_btn1000X
            // 
            this.m_btn1000X.Name = "m_btn1000X";
            this.m_btn1000X.Text = "1000X";
            this.m_btn1000X.AutoSize = true;
            this.m_btn1000X.Location = new System.Drawing.Point(3, 700);
            this.m_btn1000X.Size = new System.Drawing.Size(110, 23);
            this.m_btn1000X.CheckedChanged += this.m_btn1000X_CheckedChanged;
            // 
            // m_btn100X
            // 
            this.m_btn100X.Name = "m_btn100X";
            this.m_btn100X.Text = "100X";
            this.m_btn100X.AutoSize = true;
            this.m_btn100X.Location = new System.Drawing.Point(3, 727);
            this.m_btn100X.Size = new System.Drawing.Size(110, 23);
            this.m_btn100X.CheckedChanged += this.m_btn100X_CheckedChanged;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 754);
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // m_btnSaveToCSV
            // 
            this.m_btnSaveToCSV.Name = "m_btnSaveToCSV";
            this.m_btnSaveToCSV.Text = "Save To CSV";
            this.m_btnSaveToCSV.Location = new System.Drawing.Point(313, 3);
            this.m_btnSaveToCSV.Size = new System.Drawing.Size(110, 23);
            this.m_btnSaveToCSV.Click += this.m_btnSaveToCSV_Click;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Location = new System.Drawing.Point(313, 30);
            this.m_btnCancel.Size = new System.Drawing.Size(110, 23);
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // m_btnSave
            // 
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Text = "Save";
            this.m_btnSave.Location = new System.Drawing.Point(313, 57);
            this.m_btnSave.Size = new System.Drawing.Size(110, 23);
            this.m_btnSave.Click += this.m_btnSave_Click;
            // 
            // m_btnAcquire
            // 
            this.m_btnAcquire.Name = "m_btnAcquire";
            this.m_btnAcquire.Text = "Acquire";
            this.m_btnAcquire.Location = new System.Drawing.Point(313, 84);
            this.m_btnAcquire.Size = new System.Drawing.Size(110, 23);
            this.m_btnAcquire.Click += this.m_btnAcquire_Click;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Location = new System.Drawing.Point(313, 111);
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            // 
            // m_gbParams
            // 
            this.m_gbParams.Name = "m_gbParams";
            this.m_gbParams.Text = "Params";
            this.m_gbParams.Location = new System.Drawing.Point(313, 265);
            this.m_gbParams.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel30
            // 
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";
            this.tableLayoutPanel30.Location = new System.Drawing.Point(313, 419);
            this.tableLayoutPanel30.Size = new System.Drawing.Size(300, 150);
            // 
            // m_pbComplete
            // 
            this.m_pbComplete.Name = "m_pbComplete";
            this.m_pbComplete.Location = new System.Drawing.Point(313, 573);
            this.m_pbComplete.Size = new System.Drawing.Size(110, 23);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Location = new System.Drawing.Point(313, 600);
            this.flowLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramSpectraSize
            // 
            this.m_paramSpectraSize.Name = "m_paramSpectraSize";
            this.m_paramSpectraSize.Location = new System.Drawing.Point(313, 754);
            this.m_paramSpectraSize.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbResPt
            // 
            this.m_rbResPt.Name = "m_rbResPt";
            this.m_rbResPt.Text = "Res Pt";
            this.m_rbResPt.AutoSize = true;
            this.m_rbResPt.Location = new System.Drawing.Point(623, 3);
            this.m_rbResPt.Size = new System.Drawing.Size(110, 23);
            this.m_rbResPt.AutoCheck = false;
            this.m_rbResPt.CheckedChanged += this.m_rbResPt_CheckedChanged;
            this.m_rbResPt.Click += this.m_rbResPt_Click;
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Text = "Points";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(623, 30);
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbSpectraSize
            // 
            this.m_tbSpectraSize.Name = "m_tbSpectraSize";
            this.m_tbSpectraSize.Location = new System.Drawing.Point(623, 57);
            this.m_tbSpectraSize.Size = new System.Drawing.Size(110, 23);
            this.m_tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("100");
            this.m_tbSpectraSize.RangeMin = 2D;
            this.m_tbSpectraSize.ValueUpdated += this.m_tbSpectraSize_ValueUpdated;
            // 
            // m_paramSpectraPointRes
            // 
            this.m_paramSpectraPointRes.Name = "m_paramSpectraPointRes";
            this.m_paramSpectraPointRes.Location = new System.Drawing.Point(623, 84);
            this.m_paramSpectraPointRes.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbSpectraPointRes
            // 
            this.m_tbSpectraPointRes.Name = "m_tbSpectraPointRes";
            this.m_tbSpectraPointRes.Location = new System.Drawing.Point(623, 238);
            this.m_tbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.m_tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1/pt");
            this.m_tbSpectraPointRes.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbSpectraPointRes.RangeMin = 0D;
            this.m_tbSpectraPointRes.ValueUpdated += this.m_tbSpectraPointRes_ValueUpdated;
            // 
            // m_rbSpectraPointRes
            // 
            this.m_rbSpectraPointRes.Name = "m_rbSpectraPointRes";
            this.m_rbSpectraPointRes.Text = "Spectra Point Res";
            this.m_rbSpectraPointRes.AutoSize = true;
            this.m_rbSpectraPointRes.Location = new System.Drawing.Point(623, 265);
            this.m_rbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.m_rbSpectraPointRes.AutoCheck = false;
            this.m_rbSpectraPointRes.Click += this.m_rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Text = "Resolution";
            this.m_labelSpectraPointRes.AutoSize = true;
            this.m_labelSpectraPointRes.Location = new System.Drawing.Point(623, 292);
            this.m_labelSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramStartWavenumber
            // 
            this.m_paramStartWavenumber.Name = "m_paramStartWavenumber";
            this.m_paramStartWavenumber.Location = new System.Drawing.Point(623, 319);
            this.m_paramStartWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "Start";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(623, 473);
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbStartWavenumber
            // 
            this.m_tbStartWavenumber.Name = "m_tbStartWavenumber";
            this.m_tbStartWavenumber.Location = new System.Drawing.Point(623, 500);
            this.m_tbStartWavenumber.Size = new System.Drawing.Size(110, 23);
            this.m_tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.m_tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbStartWavenumber.ValueUpdated += this.m_tbStartWavenumber_ValueUpdated;
            // 
            // m_paramEndWavenumber
            // 
            this.m_paramEndWavenumber.Name = "m_paramEndWavenumber";
            this.m_paramEndWavenumber.Location = new System.Drawing.Point(623, 527);
            this.m_paramEndWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "End";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(623, 681);
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbEndWavenumber
            // 
            this.m_tbEndWavenumber.Name = "m_tbEndWavenumber";
            this.m_tbEndWavenumber.Location = new System.Drawing.Point(623, 708);
            this.m_tbEndWavenumber.Size = new System.Drawing.Size(110, 23);
            this.m_tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.m_tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbEndWavenumber.ValueUpdated += this.m_tbEndWavenumber_ValueUpdated;
            // 
            // m_paramMultiInfo1
            // 
            this.m_paramMultiInfo1.Name = "m_paramMultiInfo1";
            this.m_paramMultiInfo1.Location = new System.Drawing.Point(623, 735);
            this.m_paramMultiInfo1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo1
            // 
            this.m_labelMultiInfo1.Name = "m_labelMultiInfo1";
            this.m_labelMultiInfo1.Text = "Multi Info1";
            this.m_labelMultiInfo1.AutoSize = true;
            this.m_labelMultiInfo1.Location = new System.Drawing.Point(623, 889);
            this.m_labelMultiInfo1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramMultiInfo2
            // 
            this.m_paramMultiInfo2.Name = "m_paramMultiInfo2";
            this.m_paramMultiInfo2.Location = new System.Drawing.Point(933, 3);
            this.m_paramMultiInfo2.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo2
            // 
            this.m_labelMultiInfo2.Name = "m_labelMultiInfo2";
            this.m_labelMultiInfo2.Text = "Multi Info2";
            this.m_labelMultiInfo2.AutoSize = true;
            this.m_labelMultiInfo2.Location = new System.Drawing.Point(933, 157);
            this.m_labelMultiInfo2.Size = new System.Drawing.Size(110, 23);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Location = new System.Drawing.Point(933, 184);
            this.flowLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramOversample
            // 
            this.m_paramOversample.Name = "m_paramOversample";
            this.m_paramOversample.Location = new System.Drawing.Point(933, 338);
            this.m_paramOversample.Size = new System.Drawing.Size(300, 150);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Text = "Co-averages";
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(933, 492);
            this.label26.Size = new System.Drawing.Size(110, 23);
            // 
            // cbCoaveragesLog2
            // 
            this.cbCoaveragesLog2.Name = "cbCoaveragesLog2";
            this.cbCoaveragesLog2.Location = new System.Drawing.Point(933, 519);
            this.cbCoaveragesLog2.Size = new System.Drawing.Size(110, 23);
            this.cbCoaveragesLog2.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x", "512x", "1024x", "2048x" });
            // 
            // m_paramLaserPower
            // 
            this.m_paramLaserPower.Name = "m_paramLaserPower";
            this.m_paramLaserPower.Location = new System.Drawing.Point(933, 546);
            this.m_paramLaserPower.Size = new System.Drawing.Size(300, 150);
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Text = "Power";
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(933, 700);
            this.label31.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.Location = new System.Drawing.Point(933, 727);
            this.m_tbLaserPower.Size = new System.Drawing.Size(110, 23);
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            // 
            // m_paramPulseRate
            // 
            this.m_paramPulseRate.Name = "m_paramPulseRate";
            this.m_paramPulseRate.Location = new System.Drawing.Point(933, 754);
            this.m_paramPulseRate.Size = new System.Drawing.Size(300, 150);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Text = "Pulse Rate";
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(1243, 3);
            this.label30.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPulseRate
            // 
            this.m_tbPulseRate.Name = "m_tbPulseRate";
            this.m_tbPulseRate.Location = new System.Drawing.Point(1243, 30);
            this.m_tbPulseRate.Size = new System.Drawing.Size(110, 23);
            this.m_tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbPulseRate.ValueUpdated += this.m_tbPulseRate_ValueUpdated;
            // 
            // m_paramDutyCycle
            // 
            this.m_paramDutyCycle.Name = "m_paramDutyCycle";
            this.m_paramDutyCycle.Location = new System.Drawing.Point(1243, 57);
            this.m_paramDutyCycle.Size = new System.Drawing.Size(300, 150);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Text = "Duty Cycle";
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(1243, 211);
            this.label32.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbDutyCycle
            // 
            this.m_tbDutyCycle.Name = "m_tbDutyCycle";
            this.m_tbDutyCycle.Location = new System.Drawing.Point(1243, 238);
            this.m_tbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.m_tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.m_tbDutyCycle.RangeMin = 0D;
            this.m_tbDutyCycle.RangeMax = 100D;
            this.m_tbDutyCycle.ValueUpdated += this.m_tbDutyCycle_ValueUpdated;
            // 
            // m_paramPolarization
            // 
            this.m_paramPolarization.Name = "m_paramPolarization";
            this.m_paramPolarization.Location = new System.Drawing.Point(1243, 265);
            this.m_paramPolarization.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.Location = new System.Drawing.Point(1243, 419);
            this.m_tbPolarization.Size = new System.Drawing.Size(110, 23);
            this.m_tbPolarization.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.m_tbPolarization.RangeMin = -90D;
            this.m_tbPolarization.RangeMax = 90D;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Text = "Polarization";
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(1243, 446);
            this.label33.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramAverageNBackgrounds
            // 
            this.m_paramAverageNBackgrounds.Name = "m_paramAverageNBackgrounds";
            this.m_paramAverageNBackgrounds.Location = new System.Drawing.Point(1243, 473);
            this.m_paramAverageNBackgrounds.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbAverageNBackgrounds
            // 
            this.m_tbAverageNBackgrounds.Name = "m_tbAverageNBackgrounds";
            this.m_tbAverageNBackgrounds.Location = new System.Drawing.Point(1243, 627);
            this.m_tbAverageNBackgrounds.Size = new System.Drawing.Size(110, 23);
            this.m_tbAverageNBackgrounds.DataValue = new Lorvovia.Metric.DataValue("1");
            this.m_tbAverageNBackgrounds.RangeMin = 1D;
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Averages";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1243, 654);
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // m_gbPowerPlot
            // 
            this.m_gbPowerPlot.Name = "m_gbPowerPlot";
            this.m_gbPowerPlot.Text = "Power Plot";
            this.m_gbPowerPlot.Location = new System.Drawing.Point(1243, 681);
            this.m_gbPowerPlot.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Location = new System.Drawing.Point(1243, 835);
            this.tableLayoutPanel12.Size = new System.Drawing.Size(300, 150);
            // 
            // panelPowerInput
            // 
            this.panelPowerInput.Name = "panelPowerInput";
            this.panelPowerInput.Location = new System.Drawing.Point(1553, 3);
            this.panelPowerInput.Size = new System.Drawing.Size(300, 150);
            // 
            // m_rbPowerInputPeak
            // 
            this.m_rbPowerInputPeak.Name = "m_rbPowerInputPeak";
            this.m_rbPowerInputPeak.Text = "Peak";
            this.m_rbPowerInputPeak.AutoSize = true;
            this.m_rbPowerInputPeak.Location = new System.Drawing.Point(1553, 157);
            this.m_rbPowerInputPeak.Size = new System.Drawing.Size(110, 23);
            this.m_rbPowerInputPeak.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_rbPowerInputPeakToPeak
            // 
            this.m_rbPowerInputPeakToPeak.Name = "m_rbPowerInputPeakToPeak";
            this.m_rbPowerInputPeakToPeak.Text = "Peak-to-Peak";
            this.m_rbPowerInputPeakToPeak.AutoSize = true;
            this.m_rbPowerInputPeakToPeak.Location = new System.Drawing.Point(1553, 184);
            this.m_rbPowerInputPeakToPeak.Size = new System.Drawing.Size(110, 23);
            this.m_rbPowerInputPeakToPeak.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_graphPower
            // 
            this.m_graphPower.Name = "m_graphPower";
            this.m_graphPower.Location = new System.Drawing.Point(1553, 211);
            this.m_graphPower.Size = new System.Drawing.Size(300, 150);
            // 
            // waveformPlot1
            // 
            // 
            // xAxis2
            // 
            // 
            // yAxis2
            // 
            // 
            // m_gbBackground
            // 
            this.m_gbBackground.Name = "m_gbBackground";
            this.m_gbBackground.Text = "Background";
            this.m_gbBackground.Location = new System.Drawing.Point(1553, 365);
            this.m_gbBackground.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Location = new System.Drawing.Point(1553, 519);
            this.tableLayoutPanel14.Size = new System.Drawing.Size(300, 150);
            // 
            // m_graph
            // 
            this.m_graph.Name = "m_graph";
            this.m_graph.Location = new System.Drawing.Point(1553, 673);
            this.m_graph.Size = new System.Drawing.Size(300, 150);
            // 
            // m_powerPlot
            // 
            // 
            // xAxis1
            // 
            // 
            // yAxis1
            // 
            // 
            // paramOscillator
            // 
            this.paramOscillator.Name = "paramOscillator";
            this.paramOscillator.Location = new System.Drawing.Point(1553, 827);
            this.paramOscillator.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramMultiInfo3
            // 
            this.m_paramMultiInfo3.Name = "m_paramMultiInfo3";
            this.m_paramMultiInfo3.Location = new System.Drawing.Point(1863, 3);
            this.m_paramMultiInfo3.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo3
            // 
            this.m_labelMultiInfo3.Name = "m_labelMultiInfo3";
            this.m_labelMultiInfo3.Text = "Multi Info3";
            this.m_labelMultiInfo3.AutoSize = true;
            this.m_labelMultiInfo3.Location = new System.Drawing.Point(1863, 157);
            this.m_labelMultiInfo3.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramEnableMulti
            // 
            this.m_paramEnableMulti.Name = "m_paramEnableMulti";
            this.m_paramEnableMulti.Location = new System.Drawing.Point(1863, 184);
            this.m_paramEnableMulti.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkEnableMulti
            // 
            this.m_chkEnableMulti.Name = "m_chkEnableMulti";
            this.m_chkEnableMulti.Text = "Enable Multi";
            this.m_chkEnableMulti.AutoSize = true;
            this.m_chkEnableMulti.Location = new System.Drawing.Point(1863, 338);
            this.m_chkEnableMulti.Size = new System.Drawing.Size(110, 23);
            this.m_chkEnableMulti.CheckedChanged += this.m_chkEnableMulti_CheckedChanged;
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Text = "Multi-Region";
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(1863, 365);
            this.label35.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramUseTipTable
            // 
            this.m_paramUseTipTable.Name = "m_paramUseTipTable";
            this.m_paramUseTipTable.Location = new System.Drawing.Point(1863, 392);
            this.m_paramUseTipTable.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkUseTipTable
            // 
            this.m_chkUseTipTable.Name = "m_chkUseTipTable";
            this.m_chkUseTipTable.Text = "Use Tip Table";
            this.m_chkUseTipTable.AutoSize = true;
            this.m_chkUseTipTable.Location = new System.Drawing.Point(1863, 546);
            this.m_chkUseTipTable.Size = new System.Drawing.Size(110, 23);
            this.m_chkUseTipTable.CheckedChanged += this.m_chkUseTipTable_CheckedChanged;
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Tip Table";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1863, 573);
            this.label3.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramLaserPowerDiscrete
            // 
            this.m_paramLaserPowerDiscrete.Name = "m_paramLaserPowerDiscrete";
            this.m_paramLaserPowerDiscrete.Location = new System.Drawing.Point(1863, 600);
            this.m_paramLaserPowerDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1863, 754);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(1863, 781);
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.m_cbLaserPowerDiscrete.SelectedIndexChanged += this.m_cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // m_paramPulseWidth
            // 
            this.m_paramPulseWidth.Name = "m_paramPulseWidth";
            this.m_paramPulseWidth.Location = new System.Drawing.Point(1863, 808);
            this.m_paramPulseWidth.Size = new System.Drawing.Size(300, 150);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2173, 3);
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPulseWidth
            // 
            this.m_tbPulseWidth.Name = "m_tbPulseWidth";
            this.m_tbPulseWidth.Location = new System.Drawing.Point(2173, 30);
            this.m_tbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.m_tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.m_tbPulseWidth.ValueUpdated += this.m_tbPulseWidth_ValueUpdated;
            // 
            // m_btnSaveAsRef
            // 
            this.m_btnSaveAsRef.Name = "m_btnSaveAsRef";
            this.m_btnSaveAsRef.Text = "Save As Ref";
            this.m_btnSaveAsRef.Location = new System.Drawing.Point(2173, 57);
            this.m_btnSaveAsRef.Size = new System.Drawing.Size(110, 23);
            this.m_btnSaveAsRef.Click += this.m_btnSaveAsRef_Click;
            // 
            // m_referencePlot
            // 
            // 
            // m_chkShowReference
            // 
            this.m_chkShowReference.Name = "m_chkShowReference";
            this.m_chkShowReference.Text = "Show Reference";
            this.m_chkShowReference.AutoSize = true;
            this.m_chkShowReference.Location = new System.Drawing.Point(2173, 84);
            this.m_chkShowReference.Size = new System.Drawing.Size(110, 23);
            this.m_chkShowReference.CheckedChanged += this.m_chkShowReference_CheckedChanged;
            // 
            // btnMultiConfig
            // 
            this.btnMultiConfig.Name = "btnMultiConfig";
            this.btnMultiConfig.Text = "Multi Config";
            this.btnMultiConfig.Location = new System.Drawing.Point(2173, 111);
            this.btnMultiConfig.Size = new System.Drawing.Size(110, 23);
            this.btnMultiConfig.Click += this.m_btnConfigureMulti_Click;
            // 
            // m_rbPowerInputRMS
            // 
            this.m_rbPowerInputRMS.Name = "m_rbPowerInputRMS";
            this.m_rbPowerInputRMS.Text = "RMS";
            this.m_rbPowerInputRMS.AutoSize = true;
            this.m_rbPowerInputRMS.Location = new System.Drawing.Point(2173, 138);
            this.m_rbPowerInputRMS.Size = new System.Drawing.Size(110, 23);
            this.m_rbPowerInputRMS.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_paramPolarizationDiscrete
            // 
            this.m_paramPolarizationDiscrete.Name = "m_paramPolarizationDiscrete";
            this.m_paramPolarizationDiscrete.Location = new System.Drawing.Point(2173, 165);
            this.m_paramPolarizationDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Text = "Polarization";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(2173, 319);
            this.label6.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Location = new System.Drawing.Point(2173, 346);
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(110, 23);
            this.m_cbPolarizationDiscrete.SelectedIndexChanged += this.m_cbPolarizationDiscrete_SelectedIndexChanged;
            // 
            // m_rbPulseWidth
            // 
            this.m_rbPulseWidth.Name = "m_rbPulseWidth";
            this.m_rbPulseWidth.Text = "Pulse Width";
            this.m_rbPulseWidth.AutoSize = true;
            this.m_rbPulseWidth.Location = new System.Drawing.Point(2173, 373);
            this.m_rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.m_rbPulseWidth.CheckedChanged += this.m_rbPulseWidth_CheckedChanged;
            // 
            // m_rbDutyCycle
            // 
            this.m_rbDutyCycle.Name = "m_rbDutyCycle";
            this.m_rbDutyCycle.Text = "Duty Cycle";
            this.m_rbDutyCycle.AutoSize = true;
            this.m_rbDutyCycle.Location = new System.Drawing.Point(2173, 400);
            this.m_rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.m_rbDutyCycle.CheckedChanged += this.m_rbDutyCycle_CheckedChanged;
            // 
            // paramSmoothing
            // 
            this.paramSmoothing.Name = "paramSmoothing";
            this.paramSmoothing.Location = new System.Drawing.Point(2173, 427);
            this.paramSmoothing.Size = new System.Drawing.Size(300, 150);
            // 
            // chkUseSmoothing
            // 
            this.chkUseSmoothing.Name = "chkUseSmoothing";
            this.chkUseSmoothing.Text = "Use Smoothing";
            this.chkUseSmoothing.AutoSize = true;
            this.chkUseSmoothing.Location = new System.Drawing.Point(2173, 581);
            this.chkUseSmoothing.Size = new System.Drawing.Size(110, 23);
            this.chkUseSmoothing.CheckedChanged += this.chkUseSmoothing_CheckedChanged;
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Text = "Smoothing";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(2173, 608);
            this.label7.Size = new System.Drawing.Size(110, 23);
            // 
            // tbSmoothingIntensity
            // 
            this.tbSmoothingIntensity.Name = "tbSmoothingIntensity";
            this.tbSmoothingIntensity.Location = new System.Drawing.Point(2173, 635);
            this.tbSmoothingIntensity.Size = new System.Drawing.Size(110, 23);
            this.tbSmoothingIntensity.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbSmoothingIntensity.RangeMin = 0D;
            // 
            // labelSmoothingIntensity
            // 
            this.labelSmoothingIntensity.Name = "labelSmoothingIntensity";
            this.labelSmoothingIntensity.Text = "Smoothing Intensity";
            this.labelSmoothingIntensity.AutoSize = true;
            this.labelSmoothingIntensity.Location = new System.Drawing.Point(2173, 662);
            this.labelSmoothingIntensity.Size = new System.Drawing.Size(110, 23);
            // 
            // paramShowReference
            // 
            this.paramShowReference.Name = "paramShowReference";
            this.paramShowReference.Location = new System.Drawing.Point(2173, 689);
            this.paramShowReference.Size = new System.Drawing.Size(300, 150);
            // 
            // lblShowReference
            // 
            this.lblShowReference.Name = "lblShowReference";
            this.lblShowReference.Text = "Show Reference";
            this.lblShowReference.AutoSize = true;
            this.lblShowReference.Location = new System.Drawing.Point(2173, 843);
            this.lblShowReference.Size = new System.Drawing.Size(110, 23);
            // 
            // buttonTimedAcq
            // 
            this.buttonTimedAcq.Name = "buttonTimedAcq";
            this.buttonTimedAcq.Text = "Timed Acq";
            this.buttonTimedAcq.Location = new System.Drawing.Point(2173, 870);
            this.buttonTimedAcq.Size = new System.Drawing.Size(110, 23);
            this.buttonTimedAcq.Click += this.buttonTimedAcq_Click;
            // 
            // paramAcqType
            // 
            this.paramAcqType.Name = "paramAcqType";
            this.paramAcqType.Location = new System.Drawing.Point(2173, 897);
            this.paramAcqType.Size = new System.Drawing.Size(300, 150);
            // 
            // rbAcqNormal
            // 
            this.rbAcqNormal.Name = "rbAcqNormal";
            this.rbAcqNormal.Text = "Acq Normal";
            this.rbAcqNormal.AutoSize = true;
            this.rbAcqNormal.Location = new System.Drawing.Point(2483, 3);
            this.rbAcqNormal.Size = new System.Drawing.Size(110, 23);
            // 
            // rbAcqFast
            // 
            this.rbAcqFast.Name = "rbAcqFast";
            this.rbAcqFast.Text = "Acq Fast";
            this.rbAcqFast.AutoSize = true;
            this.rbAcqFast.Location = new System.Drawing.Point(2483, 30);
            this.rbAcqFast.Size = new System.Drawing.Size(110, 23);
            this.rbAcqFast.CheckedChanged += this.rbAcqFast_CheckedChanged;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Acquisition";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2483, 57);
            this.label2.Size = new System.Drawing.Size(110, 23);
            // 
            // chkEnableOscillator
            // 
            this.chkEnableOscillator.Name = "chkEnableOscillator";
            this.chkEnableOscillator.Text = "Enable Oscillator";
            this.chkEnableOscillator.AutoSize = true;
            this.chkEnableOscillator.Location = new System.Drawing.Point(2483, 84);
            this.chkEnableOscillator.Size = new System.Drawing.Size(110, 23);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Text = "Oscillator";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(2483, 111);
            this.label8.Size = new System.Drawing.Size(110, 23);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Frequency";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(2483, 138);
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Text = "Amplitude";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(2483, 165);
            this.label11.Size = new System.Drawing.Size(110, 23);
            // 
            // tbOscillatorFreq
            // 
            this.tbOscillatorFreq.Name = "tbOscillatorFreq";
            this.tbOscillatorFreq.Location = new System.Drawing.Point(2483, 192);
            this.tbOscillatorFreq.Size = new System.Drawing.Size(110, 23);
            this.tbOscillatorFreq.DataValue = new Lorvovia.Metric.DataValue("600 Hz");
            this.tbOscillatorFreq.RangeMin = 0D;
            this.tbOscillatorFreq.RangeMax = 600D;
            // 
            // tbOscillatorAmp
            // 
            this.tbOscillatorAmp.Name = "tbOscillatorAmp";
            this.tbOscillatorAmp.Location = new System.Drawing.Point(2483, 219);
            this.tbOscillatorAmp.Size = new System.Drawing.Size(110, 23);
            this.tbOscillatorAmp.DataValue = new Lorvovia.Metric.DataValue("1 V");
            // 
            // paramLockin
            // 
            this.paramLockin.Name = "paramLockin";
            this.paramLockin.Location = new System.Drawing.Point(2483, 246);
            this.paramLockin.Size = new System.Drawing.Size(300, 150);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Lock-in Channel";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(2483, 400);
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // cbLockinChannel
            // 
            this.cbLockinChannel.Name = "cbLockinChannel";
            this.cbLockinChannel.Location = new System.Drawing.Point(2483, 427);
            this.cbLockinChannel.Size = new System.Drawing.Size(110, 23);
            this.cbLockinChannel.SelectedIndexChanged += this.cbLockinChannel_SelectedIndexChanged;
            // 
            // chkEnableLockin
            // 
            this.chkEnableLockin.Name = "chkEnableLockin";
            this.chkEnableLockin.Text = "Enable Lockin";
            this.chkEnableLockin.AutoSize = true;
            this.chkEnableLockin.Location = new System.Drawing.Point(2483, 454);
            this.chkEnableLockin.Size = new System.Drawing.Size(110, 23);
            this.chkEnableLockin.CheckedChanged += this.chkEnableLockin_CheckedChanged;
            // 
            // tbLockinTimeConstant
            // 
            this.tbLockinTimeConstant.Name = "tbLockinTimeConstant";
            this.tbLockinTimeConstant.Location = new System.Drawing.Point(2483, 481);
            this.tbLockinTimeConstant.Size = new System.Drawing.Size(110, 23);
            this.tbLockinTimeConstant.DataValue = new Lorvovia.Metric.DataValue("10 ms");
            this.tbLockinTimeConstant.RangeMin = 0D;
            this.tbLockinTimeConstant.ValueUpdated += this.tbLockinTimeConstant_ValueUpdated;
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Text = "Time Constant";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(2483, 508);
            this.label13.Size = new System.Drawing.Size(110, 23);
            // 
            // paramSweepSpeed
            // 
            this.paramSweepSpeed.Name = "paramSweepSpeed";
            this.paramSweepSpeed.Location = new System.Drawing.Point(2483, 535);
            this.paramSweepSpeed.Size = new System.Drawing.Size(300, 150);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Text = "Sweep Speed";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(2483, 689);
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // tbIRSweepSpeed
            // 
            this.tbIRSweepSpeed.Name = "tbIRSweepSpeed";
            this.tbIRSweepSpeed.Location = new System.Drawing.Point(2483, 716);
            this.tbIRSweepSpeed.Size = new System.Drawing.Size(110, 23);
            this.tbIRSweepSpeed.DataValue = new Lorvovia.Metric.DataValue("100 cm-1/s");
            this.tbIRSweepSpeed.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbIRSweepSpeed.RangeMin = 0D;
            this.tbIRSweepSpeed.ValueUpdated += this.tbIRSweepSpeed_ValueUpdated;
            // 
            // paramBoxcarScalar
            // 
            this.paramBoxcarScalar.Name = "paramBoxcarScalar";
            this.paramBoxcarScalar.Location = new System.Drawing.Point(2483, 743);
            this.paramBoxcarScalar.Size = new System.Drawing.Size(300, 150);
            // 
            // tbBoxcarScalar
            // 
            this.tbBoxcarScalar.Name = "tbBoxcarScalar";
            this.tbBoxcarScalar.Location = new System.Drawing.Point(2483, 897);
            this.tbBoxcarScalar.Size = new System.Drawing.Size(110, 23);
            this.tbBoxcarScalar.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbBoxcarScalar.RangeMin = 0D;
            this.tbBoxcarScalar.ValueUpdated += this.tbBoxcarScalar_ValueUpdated;
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Text = "Boxcar Scalar";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(2793, 3);
            this.label15.Size = new System.Drawing.Size(110, 23);
            // 
            // paramCoAvgInfo
            // 
            this.paramCoAvgInfo.Name = "paramCoAvgInfo";
            this.paramCoAvgInfo.Location = new System.Drawing.Point(2793, 30);
            this.paramCoAvgInfo.Size = new System.Drawing.Size(300, 150);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Text = "Co-averages";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(2793, 184);
            this.label16.Size = new System.Drawing.Size(110, 23);
            // 
            // lblCoAvg
            // 
            this.lblCoAvg.Name = "lblCoAvg";
            this.lblCoAvg.Text = "Co Avg";
            this.lblCoAvg.AutoSize = true;
            this.lblCoAvg.Location = new System.Drawing.Point(2793, 211);
            this.lblCoAvg.Size = new System.Drawing.Size(110, 23);
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.Location = new System.Drawing.Point(2793, 238);
            this.paramProbePower.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Probe Power";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2793, 392);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Location = new System.Drawing.Point(2793, 419);
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.Location = new System.Drawing.Point(2793, 446);
            this.paramMirageDetector.Size = new System.Drawing.Size(300, 150);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Text = "Detector Gain";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(2793, 600);
            this.label17.Size = new System.Drawing.Size(110, 23);
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Location = new System.Drawing.Point(2793, 627);
            this.cbDetectorGain.Size = new System.Drawing.Size(110, 23);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // m_graphPower
            // 
            this.m_graphPower.XAxes.Add(this.xAxis2);
            this.m_graphPower.XAxes.Add(this.xAxis1);
            this.m_graphPower.YAxes.Add(this.yAxis2);
            this.m_graphPower.YAxes.Add(this.yAxis1);
            this.waveformPlot1.XAxis = this.xAxis2;
            this.waveformPlot1.YAxis = this.yAxis2;
            this.m_graphPower.Plots.Add(this.waveformPlot1);
            this.m_powerPlot.XAxis = this.xAxis1;
            this.m_powerPlot.YAxis = this.yAxis1;
            this.m_graphPower.Plots.Add(this.m_powerPlot);
            this.m_referencePlot.XAxis = this.xAxis1;
            this.m_referencePlot.YAxis = this.yAxis1;
            this.m_graphPower.Plots.Add(this.m_referencePlot);
            // 
            // UtilityCollectIRBackground
            // 
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.controlTAGroupBox2);
            this.Controls.Add(this.tableLayoutPanel9);
            this.Controls.Add(this.m_irPowerMeter);
            this.Controls.Add(this.tableLayoutPanel10);
            this.tableLayoutPanel10.Controls.Add(this.m_btn1X);
            this.tableLayoutPanel10.Controls.Add(this.m_btn10X);
            this.tableLayoutPanel10.Controls.Add(this.m_btn1000X);
            this.tableLayoutPanel10.Controls.Add(this.m_btn100X);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.m_btnSaveToCSV);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnSave);
            this.Controls.Add(this.m_btnAcquire);
            this.Controls.Add(this.tableLayoutPanel11);
            this.Controls.Add(this.m_gbParams);
            this.Controls.Add(this.tableLayoutPanel30);
            this.Controls.Add(this.m_pbComplete);
            this.Controls.Add(this.flowLayoutPanel7);
            this.Controls.Add(this.m_paramSpectraSize);
            this.Controls.Add(this.m_rbResPt);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.m_tbSpectraSize);
            this.Controls.Add(this.m_paramSpectraPointRes);
            this.Controls.Add(this.m_tbSpectraPointRes);
            this.Controls.Add(this.m_rbSpectraPointRes);
            this.Controls.Add(this.m_labelSpectraPointRes);
            this.Controls.Add(this.m_paramStartWavenumber);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.m_tbStartWavenumber);
            this.Controls.Add(this.m_paramEndWavenumber);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.m_tbEndWavenumber);
            this.Controls.Add(this.m_paramMultiInfo1);
            this.Controls.Add(this.m_labelMultiInfo1);
            this.Controls.Add(this.m_paramMultiInfo2);
            this.Controls.Add(this.m_labelMultiInfo2);
            this.Controls.Add(this.flowLayoutPanel8);
            this.Controls.Add(this.m_paramOversample);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.cbCoaveragesLog2);
            this.Controls.Add(this.m_paramLaserPower);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.m_tbLaserPower);
            this.Controls.Add(this.m_paramPulseRate);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.m_tbPulseRate);
            this.Controls.Add(this.m_paramDutyCycle);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.m_tbDutyCycle);
            this.Controls.Add(this.m_paramPolarization);
            this.Controls.Add(this.m_tbPolarization);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.m_paramAverageNBackgrounds);
            this.Controls.Add(this.m_tbAverageNBackgrounds);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_gbPowerPlot);
            this.Controls.Add(this.tableLayoutPanel12);
            this.Controls.Add(this.panelPowerInput);
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputPeak);
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputPeakToPeak);
            this.Controls.Add(this.m_graphPower);
            this.Controls.Add(this.m_gbBackground);
            this.Controls.Add(this.tableLayoutPanel14);
            this.Controls.Add(this.m_graph);
            this.Controls.Add(this.paramOscillator);
            this.Controls.Add(this.m_paramMultiInfo3);
            this.Controls.Add(this.m_labelMultiInfo3);
            this.Controls.Add(this.m_paramEnableMulti);
            this.Controls.Add(this.m_chkEnableMulti);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.m_paramUseTipTable);
            this.Controls.Add(this.m_chkUseTipTable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_paramLaserPowerDiscrete);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_cbLaserPowerDiscrete);
            this.Controls.Add(this.m_paramPulseWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_tbPulseWidth);
            this.Controls.Add(this.m_btnSaveAsRef);
            this.Controls.Add(this.m_chkShowReference);
            this.Controls.Add(this.btnMultiConfig);
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputRMS);
            this.Controls.Add(this.m_paramPolarizationDiscrete);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.m_cbPolarizationDiscrete);
            this.m_paramPulseWidth.Controls.Add(this.m_rbPulseWidth);
            this.m_paramDutyCycle.Controls.Add(this.m_rbDutyCycle);
            this.Controls.Add(this.paramSmoothing);
            this.Controls.Add(this.chkUseSmoothing);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbSmoothingIntensity);
            this.Controls.Add(this.labelSmoothingIntensity);
            this.Controls.Add(this.paramShowReference);
            this.Controls.Add(this.lblShowReference);
            this.Controls.Add(this.buttonTimedAcq);
            this.Controls.Add(this.paramAcqType);
            this.paramAcqType.Controls.Add(this.rbAcqNormal);
            this.paramAcqType.Controls.Add(this.rbAcqFast);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkEnableOscillator);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tbOscillatorFreq);
            this.Controls.Add(this.tbOscillatorAmp);
            this.Controls.Add(this.paramLockin);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbLockinChannel);
            this.Controls.Add(this.chkEnableLockin);
            this.Controls.Add(this.tbLockinTimeConstant);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.paramSweepSpeed);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbIRSweepSpeed);
            this.Controls.Add(this.paramBoxcarScalar);
            this.Controls.Add(this.tbBoxcarScalar);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.paramCoAvgInfo);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.lblCoAvg);
            this.Controls.Add(this.paramProbePower);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbProbePowerDiscrete);
            this.Controls.Add(this.paramMirageDetector);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cbDetectorGain);
            this.FormClosing += this.UtilityCollectIRBackground_FormClosing;
            this.Load += this.UtilityCollectIRBackground_Load;
            this.AutoScroll = true;
            this.Name = "UtilityCollectIRBackground";
            this.Size = new System.Drawing.Size(3113, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
