// Layout written for the pieces of UtilityCollectMirageBackground, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.Mirage
{
    partial class UtilityCollectMirageBackground
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.gbParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel30 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.paramSpectraSize = new System.Windows.Forms.TableLayoutPanel();
            this.rbResPt = new System.Windows.Forms.RadioButton();
            this.label21 = new System.Windows.Forms.Label();
            this.tbSpectraSize = new Lorvovia.Metric.DataTextBox();
            this.paramSpectraPointRes = new System.Windows.Forms.TableLayoutPanel();
            this.tbSpectraPointRes = new Lorvovia.Metric.DataTextBox();
            this.rbSpectraPointRes = new System.Windows.Forms.RadioButton();
            this.m_labelSpectraPointRes = new System.Windows.Forms.Label();
            this.paramStartWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.tbStartWavenumber = new Lorvovia.Metric.DataTextBox();
            this.paramEndWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.tbEndWavenumber = new Lorvovia.Metric.DataTextBox();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.paramPulseRate = new System.Windows.Forms.TableLayoutPanel();
            this.label30 = new System.Windows.Forms.Label();
            this.tbPulseRate = new Lorvovia.Metric.DataTextBox();
            this.paramDutyCycle = new System.Windows.Forms.TableLayoutPanel();
            this.label32 = new System.Windows.Forms.Label();
            this.tbDutyCycle = new Lorvovia.Metric.DataTextBox();
            this.paramAverageNBackgrounds = new System.Windows.Forms.TableLayoutPanel();
            this.tbAverages = new Lorvovia.Metric.DataTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.gbBackground = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.m_powerPlot = new NationalInstruments.UI.WaveformPlot();
            this.m_referencePlot = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramPulseWidth = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.btnSaveAsRef = new System.Windows.Forms.Button();
            this.chkShowReference = new System.Windows.Forms.CheckBox();
            this.rbPulseWidth = new System.Windows.Forms.RadioButton();
            this.rbDutyCycle = new System.Windows.Forms.RadioButton();
            this.paramShowReference = new System.Windows.Forms.TableLayoutPanel();
            this.lblShowReference = new System.Windows.Forms.Label();
            this.paramLockinChannel = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.cbLockinChannel = new System.Windows.Forms.ComboBox();
            this.paramSweepSpeed = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.tbIRSweepSpeed = new Lorvovia.Metric.DataTextBox();
            this.paramProbePower = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbProbePowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramMirageDetector = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.cbDetectorGain = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSaveToCSV = new System.Windows.Forms.Button();
            this.btnAcquire = new System.Windows.Forms.Button();
            this.pbComplete = new System.Windows.Forms.ProgressBar();
            this.btnPulseTune = new System.Windows.Forms.Button();
            this.paramTimeConstant = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbLockinTimeConstant = new Lorvovia.Metric.DataTextBox();
            this.btnSaveRefPos = new System.Windows.Forms.Button();
            this.paramTimedAcq = new System.Windows.Forms.TableLayoutPanel();
            this.tbTimedAcqInterval = new Lorvovia.Metric.DataTextBox();
            this.btnTimedAcq = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.paramAutoFocus = new System.Windows.Forms.TableLayoutPanel();
            this.btnFocusOptimize = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 157);
            this.tableLayoutPanel11.Size = new System.Drawing.Size(300, 150);
            // 
            // gbParams
            // 
            this.gbParams.Name = "gbParams";
            this.gbParams.Text = "Params";
            this.gbParams.Location = new System.Drawing.Point(3, 311);
            this.gbParams.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel30
            // 
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";
            this.tableLayoutPanel30.Location = new System.Drawing.Point(3, 465);
            this.tableLayoutPanel30.Size = new System.Drawing.Size(300, 150);
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.Location = new System.Drawing.Point(3, 619);
            this.flowLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // paramSpectraSize
            // 
            this.paramSpectraSize.Name = "paramSpectraSize";
            this.paramSpectraSize.Location = new System.Drawing.Point(3, 773);
            this.paramSpectraSize.Size = new System.Drawing.Size(300, 150);
            // 
            // rbResPt
            // 
            this.rbResPt.Name = "rbResPt";
            this.rbResPt.Text = "Res Pt";
            this.rbResPt.AutoSize = true;
            this.rbResPt.Location = new System.Drawing.Point(313, 3);
            this.rbResPt.Size = new System.Drawing.Size(110, 23);
            this.rbResPt.AutoCheck = false;
            this.rbResPt.CheckedChanged += this.rbResPt_CheckedChanged;
            this.rbResPt.Click += this.rbResPt_Click;
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Text = "Points";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(313, 30);
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // tbSpectraSize
            // 
            this.tbSpectraSize.Name = "tbSpectraSize";
            this.tbSpectraSize.Location = new System.Drawing.Point(313, 57);
            this.tbSpectraSize.Size = new System.Drawing.Size(110, 23);
            this.tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("100");
            this.tbSpectraSize.RangeMin = 2D;
            this.tbSpectraSize.ValueUpdated += this.tbSpectraSize_ValueUpdated;
            // 
            // paramSpectraPointRes
            // 
            this.paramSpectraPointRes.Name = "paramSpectraPointRes";
            this.paramSpectraPointRes.Location = new System.Drawing.Point(313, 84);
            this.paramSpectraPointRes.Size = new System.Drawing.Size(300, 150);
            // 
            // tbSpectraPointRes
            // 
            this.tbSpectraPointRes.Name = "tbSpectraPointRes";
            this.tbSpectraPointRes.Location = new System.Drawing.Point(313, 238);
            this.tbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1/pt");
            this.tbSpectraPointRes.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbSpectraPointRes.RangeMin = 0D;
            this.tbSpectraPointRes.ValueUpdated += this.tbSpectraPointRes_ValueUpdated;
            // 
            // rbSpectraPointRes
            // 
            this.rbSpectraPointRes.Name = "rbSpectraPointRes";
            this.rbSpectraPointRes.Text = "Spectra Point Res";
            this.rbSpectraPointRes.AutoSize = true;
            this.rbSpectraPointRes.Location = new System.Drawing.Point(313, 265);
            this.rbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.rbSpectraPointRes.AutoCheck = false;
            this.rbSpectraPointRes.Click += this.rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Text = "Resolution";
            this.m_labelSpectraPointRes.AutoSize = true;
            this.m_labelSpectraPointRes.Location = new System.Drawing.Point(313, 292);
            this.m_labelSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            // 
            // paramStartWavenumber
            // 
            this.paramStartWavenumber.Name = "paramStartWavenumber";
            this.paramStartWavenumber.Location = new System.Drawing.Point(313, 319);
            this.paramStartWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "Start";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(313, 473);
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // tbStartWavenumber
            // 
            this.tbStartWavenumber.Name = "tbStartWavenumber";
            this.tbStartWavenumber.Location = new System.Drawing.Point(313, 500);
            this.tbStartWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbStartWavenumber.ValueUpdated += this.tbStartWavenumber_ValueUpdated;
            // 
            // paramEndWavenumber
            // 
            this.paramEndWavenumber.Name = "paramEndWavenumber";
            this.paramEndWavenumber.Location = new System.Drawing.Point(313, 527);
            this.paramEndWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "End";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(313, 681);
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // tbEndWavenumber
            // 
            this.tbEndWavenumber.Name = "tbEndWavenumber";
            this.tbEndWavenumber.Location = new System.Drawing.Point(313, 708);
            this.tbEndWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbEndWavenumber.ValueUpdated += this.tbEndWavenumber_ValueUpdated;
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.Location = new System.Drawing.Point(313, 735);
            this.flowLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // paramPulseRate
            // 
            this.paramPulseRate.Name = "paramPulseRate";
            this.paramPulseRate.Location = new System.Drawing.Point(313, 889);
            this.paramPulseRate.Size = new System.Drawing.Size(300, 150);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Text = "Pulse Rate";
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(623, 3);
            this.label30.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.Location = new System.Drawing.Point(623, 30);
            this.tbPulseRate.Size = new System.Drawing.Size(110, 23);
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // paramDutyCycle
            // 
            this.paramDutyCycle.Name = "paramDutyCycle";
            this.paramDutyCycle.Location = new System.Drawing.Point(623, 57);
            this.paramDutyCycle.Size = new System.Drawing.Size(300, 150);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Text = "Duty Cycle";
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(623, 211);
            this.label32.Size = new System.Drawing.Size(110, 23);
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Location = new System.Drawing.Point(623, 238);
            this.tbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // paramAverageNBackgrounds
            // 
            this.paramAverageNBackgrounds.Name = "paramAverageNBackgrounds";
            this.paramAverageNBackgrounds.Location = new System.Drawing.Point(623, 265);
            this.paramAverageNBackgrounds.Size = new System.Drawing.Size(300, 150);
            // 
            // tbAverages
            // 
            this.tbAverages.Name = "tbAverages";
            this.tbAverages.Location = new System.Drawing.Point(623, 419);
            this.tbAverages.Size = new System.Drawing.Size(110, 23);
            this.tbAverages.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbAverages.RangeMin = 1D;
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Averages";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(623, 446);
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // gbBackground
            // 
            this.gbBackground.Name = "gbBackground";
            this.gbBackground.Text = "Background";
            this.gbBackground.Location = new System.Drawing.Point(623, 473);
            this.gbBackground.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Location = new System.Drawing.Point(623, 627);
            this.tableLayoutPanel14.Size = new System.Drawing.Size(300, 150);
            // 
            // graph
            // 
            this.graph.Name = "graph";
            this.graph.Location = new System.Drawing.Point(623, 781);
            this.graph.Size = new System.Drawing.Size(300, 150);
            this.graph.XAxes.Add(this.xAxis1);
            this.graph.YAxes.Add(this.yAxis1);
            this.m_powerPlot.XAxis = this.xAxis1;
            this.m_powerPlot.YAxis = this.yAxis1;
            this.graph.Plots.Add(this.m_powerPlot);
            this.m_referencePlot.XAxis = this.xAxis1;
            this.m_referencePlot.YAxis = this.yAxis1;
            this.graph.Plots.Add(this.m_referencePlot);
            // 
            // paramLaserPowerDiscrete
            // 
            this.paramLaserPowerDiscrete.Name = "paramLaserPowerDiscrete";
            this.paramLaserPowerDiscrete.Location = new System.Drawing.Point(623, 781);
            this.paramLaserPowerDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(933, 3);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // cbLaserPowerDiscrete
            // 
            this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
            this.cbLaserPowerDiscrete.Location = new System.Drawing.Point(933, 30);
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // paramPulseWidth
            // 
            this.paramPulseWidth.Name = "paramPulseWidth";
            this.paramPulseWidth.Location = new System.Drawing.Point(933, 57);
            this.paramPulseWidth.Size = new System.Drawing.Size(300, 150);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(933, 211);
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPulseWidth
            // 
            this.tbPulseWidth.Name = "tbPulseWidth";
            this.tbPulseWidth.Location = new System.Drawing.Point(933, 238);
            this.tbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // btnSaveAsRef
            // 
            this.btnSaveAsRef.Name = "btnSaveAsRef";
            this.btnSaveAsRef.Text = "Save As Ref";
            this.btnSaveAsRef.Location = new System.Drawing.Point(933, 265);
            this.btnSaveAsRef.Size = new System.Drawing.Size(110, 23);
            this.btnSaveAsRef.Click += this.btnSaveAsRef_Click;
            // 
            // chkShowReference
            // 
            this.chkShowReference.Name = "chkShowReference";
            this.chkShowReference.Text = "Show Reference";
            this.chkShowReference.AutoSize = true;
            this.chkShowReference.Location = new System.Drawing.Point(933, 292);
            this.chkShowReference.Size = new System.Drawing.Size(110, 23);
            this.chkShowReference.CheckedChanged += this.chkShowReference_CheckedChanged;
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Text = "Pulse Width";
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.Location = new System.Drawing.Point(933, 319);
            this.rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Text = "Duty Cycle";
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.Location = new System.Drawing.Point(933, 346);
            this.rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.rbDutyCycle.CheckedChanged += this.rbDutyCycle_CheckedChanged;
            // 
            // paramShowReference
            // 
            this.paramShowReference.Name = "paramShowReference";
            this.paramShowReference.Location = new System.Drawing.Point(933, 373);
            this.paramShowReference.Size = new System.Drawing.Size(300, 150);
            // 
            // lblShowReference
            // 
            this.lblShowReference.Name = "lblShowReference";
            this.lblShowReference.Text = "Show Reference";
            this.lblShowReference.AutoSize = true;
            this.lblShowReference.Location = new System.Drawing.Point(933, 527);
            this.lblShowReference.Size = new System.Drawing.Size(110, 23);
            // 
            // paramLockinChannel
            // 
            this.paramLockinChannel.Name = "paramLockinChannel";
            this.paramLockinChannel.Location = new System.Drawing.Point(933, 554);
            this.paramLockinChannel.Size = new System.Drawing.Size(300, 150);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Lock-in Channel";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(933, 708);
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // cbLockinChannel
            // 
            this.cbLockinChannel.Name = "cbLockinChannel";
            this.cbLockinChannel.Location = new System.Drawing.Point(933, 735);
            this.cbLockinChannel.Size = new System.Drawing.Size(110, 23);
            this.cbLockinChannel.SelectedIndexChanged += this.cbLockinChannel_SelectedIndexChanged;
            // 
            // paramSweepSpeed
            // 
            this.paramSweepSpeed.Name = "paramSweepSpeed";
            this.paramSweepSpeed.Location = new System.Drawing.Point(933, 762);
            this.paramSweepSpeed.Size = new System.Drawing.Size(300, 150);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Text = "Sweep Speed";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(1243, 3);
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // tbIRSweepSpeed
            // 
            this.tbIRSweepSpeed.Name = "tbIRSweepSpeed";
            this.tbIRSweepSpeed.Location = new System.Drawing.Point(1243, 30);
            this.tbIRSweepSpeed.Size = new System.Drawing.Size(110, 23);
            this.tbIRSweepSpeed.DataValue = new Lorvovia.Metric.DataValue("100 cm-1/s");
            this.tbIRSweepSpeed.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbIRSweepSpeed.RangeMin = 0D;
            this.tbIRSweepSpeed.ValueUpdated += this.tbIRSweepSpeed_ValueUpdated;
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.Location = new System.Drawing.Point(1243, 57);
            this.paramProbePower.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Probe Power";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1243, 211);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Location = new System.Drawing.Point(1243, 238);
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.Location = new System.Drawing.Point(1243, 265);
            this.paramMirageDetector.Size = new System.Drawing.Size(300, 150);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Text = "Detector Gain";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(1243, 419);
            this.label17.Size = new System.Drawing.Size(110, 23);
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Location = new System.Drawing.Point(1243, 446);
            this.cbDetectorGain.Size = new System.Drawing.Size(110, 23);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Location = new System.Drawing.Point(1243, 473);
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Location = new System.Drawing.Point(1243, 627);
            this.btnClose.Size = new System.Drawing.Size(110, 23);
            this.btnClose.Click += this.btnClose_Click;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Location = new System.Drawing.Point(1243, 654);
            this.btnSave.Size = new System.Drawing.Size(110, 23);
            this.btnSave.Click += this.btnSave_Click;
            // 
            // btnSaveToCSV
            // 
            this.btnSaveToCSV.Name = "btnSaveToCSV";
            this.btnSaveToCSV.Text = "Save To CSV";
            this.btnSaveToCSV.Location = new System.Drawing.Point(1243, 681);
            this.btnSaveToCSV.Size = new System.Drawing.Size(110, 23);
            this.btnSaveToCSV.Click += this.btnSaveToCSV_Click;
            // 
            // btnAcquire
            // 
            this.btnAcquire.Name = "btnAcquire";
            this.btnAcquire.Text = "Acquire";
            this.btnAcquire.Location = new System.Drawing.Point(1243, 708);
            this.btnAcquire.Size = new System.Drawing.Size(110, 23);
            this.btnAcquire.Click += this.btnAcquire_Click;
            // 
            // pbComplete
            // 
            this.pbComplete.Name = "pbComplete";
            this.pbComplete.Location = new System.Drawing.Point(1243, 735);
            this.pbComplete.Size = new System.Drawing.Size(110, 23);
            // 
            // btnPulseTune
            // 
            this.btnPulseTune.Name = "btnPulseTune";
            this.btnPulseTune.Text = "Pulse Tune";
            this.btnPulseTune.Location = new System.Drawing.Point(1243, 762);
            this.btnPulseTune.Size = new System.Drawing.Size(110, 23);
            this.btnPulseTune.Click += this.btnPulseTune_Click;
            // 
            // paramTimeConstant
            // 
            this.paramTimeConstant.Name = "paramTimeConstant";
            this.paramTimeConstant.Location = new System.Drawing.Point(1243, 789);
            this.paramTimeConstant.Size = new System.Drawing.Size(300, 150);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Time Constant";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1553, 3);
            this.label3.Size = new System.Drawing.Size(110, 23);
            // 
            // tbLockinTimeConstant
            // 
            this.tbLockinTimeConstant.Name = "tbLockinTimeConstant";
            this.tbLockinTimeConstant.Location = new System.Drawing.Point(1553, 30);
            this.tbLockinTimeConstant.Size = new System.Drawing.Size(110, 23);
            this.tbLockinTimeConstant.DataValue = new Lorvovia.Metric.DataValue("10 ms");
            this.tbLockinTimeConstant.RangeMin = 0D;
            this.tbLockinTimeConstant.ValueUpdated += this.tbLockinTimeConstant_ValueUpdated;
            // 
            // btnSaveRefPos
            // 
            this.btnSaveRefPos.Name = "btnSaveRefPos";
            this.btnSaveRefPos.Text = "Save Ref Pos";
            this.btnSaveRefPos.Location = new System.Drawing.Point(1553, 57);
            this.btnSaveRefPos.Size = new System.Drawing.Size(110, 23);
            this.btnSaveRefPos.Click += this.btnSaveRefPos_Click;
            // 
            // paramTimedAcq
            // 
            this.paramTimedAcq.Name = "paramTimedAcq";
            this.paramTimedAcq.Location = new System.Drawing.Point(1553, 84);
            this.paramTimedAcq.Size = new System.Drawing.Size(300, 150);
            // 
            // tbTimedAcqInterval
            // 
            this.tbTimedAcqInterval.Name = "tbTimedAcqInterval";
            this.tbTimedAcqInterval.Location = new System.Drawing.Point(1553, 238);
            this.tbTimedAcqInterval.Size = new System.Drawing.Size(110, 23);
            // 
            // btnTimedAcq
            // 
            this.btnTimedAcq.Name = "btnTimedAcq";
            this.btnTimedAcq.Text = "Timed Acq";
            this.btnTimedAcq.Location = new System.Drawing.Point(1553, 265);
            this.btnTimedAcq.Size = new System.Drawing.Size(110, 23);
            this.btnTimedAcq.Click += this.btnTimedAcq_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(1553, 292);
            this.btnCancel.Size = new System.Drawing.Size(110, 23);
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // paramAutoFocus
            // 
            this.paramAutoFocus.Name = "paramAutoFocus";
            this.paramAutoFocus.Location = new System.Drawing.Point(1553, 319);
            this.paramAutoFocus.Size = new System.Drawing.Size(300, 150);
            // 
            // btnFocusOptimize
            // 
            this.btnFocusOptimize.Name = "btnFocusOptimize";
            this.btnFocusOptimize.Text = "Focus Optimize";
            this.btnFocusOptimize.Location = new System.Drawing.Point(1553, 473);
            this.btnFocusOptimize.Size = new System.Drawing.Size(110, 23);
            this.btnFocusOptimize.Click += this.btnFocusOptimize_Click;
            // 
            // UtilityCollectMirageBackground
            // 
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.tableLayoutPanel11);
            this.Controls.Add(this.gbParams);
            this.Controls.Add(this.tableLayoutPanel30);
            this.Controls.Add(this.flowLayoutPanel7);
            this.Controls.Add(this.paramSpectraSize);
            this.Controls.Add(this.rbResPt);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tbSpectraSize);
            this.Controls.Add(this.paramSpectraPointRes);
            this.Controls.Add(this.tbSpectraPointRes);
            this.Controls.Add(this.rbSpectraPointRes);
            this.Controls.Add(this.m_labelSpectraPointRes);
            this.Controls.Add(this.paramStartWavenumber);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.tbStartWavenumber);
            this.Controls.Add(this.paramEndWavenumber);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.tbEndWavenumber);
            this.Controls.Add(this.flowLayoutPanel8);
            this.Controls.Add(this.paramPulseRate);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.tbPulseRate);
            this.Controls.Add(this.paramDutyCycle);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.tbDutyCycle);
            this.Controls.Add(this.paramAverageNBackgrounds);
            this.Controls.Add(this.tbAverages);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.gbBackground);
            this.Controls.Add(this.tableLayoutPanel14);
            this.Controls.Add(this.graph);
            this.Controls.Add(this.paramLaserPowerDiscrete);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbLaserPowerDiscrete);
            this.Controls.Add(this.paramPulseWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbPulseWidth);
            this.Controls.Add(this.btnSaveAsRef);
            this.Controls.Add(this.chkShowReference);
            this.paramPulseWidth.Controls.Add(this.rbPulseWidth);
            this.paramDutyCycle.Controls.Add(this.rbDutyCycle);
            this.Controls.Add(this.paramShowReference);
            this.Controls.Add(this.lblShowReference);
            this.Controls.Add(this.paramLockinChannel);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.cbLockinChannel);
            this.Controls.Add(this.paramSweepSpeed);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbIRSweepSpeed);
            this.Controls.Add(this.paramProbePower);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbProbePowerDiscrete);
            this.Controls.Add(this.paramMirageDetector);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cbDetectorGain);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSaveToCSV);
            this.Controls.Add(this.btnAcquire);
            this.Controls.Add(this.pbComplete);
            this.Controls.Add(this.btnPulseTune);
            this.Controls.Add(this.paramTimeConstant);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbLockinTimeConstant);
            this.Controls.Add(this.btnSaveRefPos);
            this.Controls.Add(this.paramTimedAcq);
            this.Controls.Add(this.tbTimedAcqInterval);
            this.Controls.Add(this.btnTimedAcq);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.paramAutoFocus);
            this.Controls.Add(this.btnFocusOptimize);
            this.FormClosing += this.UtilityCollectMirageBackground_FormClosing;
            this.Load += this.UtilityCollectMirageBackground_Load;
            this.AutoScroll = true;
            this.Name = "UtilityCollectMirageBackground";
            this.Size = new System.Drawing.Size(1873, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
