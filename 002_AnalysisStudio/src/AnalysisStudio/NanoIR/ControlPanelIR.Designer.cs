// Layout written for the pieces of ControlPanelIR, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.NanoIR
{
    partial class ControlPanelIR
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusTimer = new System.Windows.Forms.Timer(this.components);
            this.m_graphDeflection = new Lorvovia.Controls.ControlTAGraph();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.m_xAxisDeflection = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.m_defMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_fftMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_graphFFT = new Lorvovia.Controls.ControlTAGraph();
            this.waveformPlot2 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis4 = new NationalInstruments.UI.YAxis();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.m_gbMeter = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_btnStartLaser = new System.Windows.Forms.ToolStripButton();
            this.m_btnStopLaser = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_btnAcquire = new System.Windows.Forms.ToolStripButton();
            this.m_btnCancel = new System.Windows.Forms.ToolStripButton();
            this.label12 = new System.Windows.Forms.Label();
            this.m_ledLaser = new Lorvovia.Controls.ControlTAMeterBar();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnArray = new System.Windows.Forms.ToolStripButton();
            this.m_btnAlignLaser = new System.Windows.Forms.ToolStripButton();
            this.m_btnAlignLaserComplete = new System.Windows.Forms.ToolStripButton();
            this.m_btnOptimizeIRToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_tbSpectrumCount = new System.Windows.Forms.ToolStripTextBox();
            this.m_lblSpectrumCount = new System.Windows.Forms.ToolStripLabel();
            this.m_trkGain = new System.Windows.Forms.TrackBar();
            this.m_lblAmp = new System.Windows.Forms.Label();
            this.m_lblPeak = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbGeneral = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_layoutGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.flowPanelGeneralIRParams = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramOversample = new System.Windows.Forms.TableLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.m_cbOversample = new System.Windows.Forms.ComboBox();
            this.m_paramPulseRate = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblPulseRate = new System.Windows.Forms.Label();
            this.m_tbPulseRate = new Lorvovia.Metric.DataTextBox();
            this.m_paramLaserPower = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.m_paramDutyCycle = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDutyCycle = new System.Windows.Forms.Label();
            this.m_tbDutyCycle = new Lorvovia.Metric.DataTextBox();
            this.m_paramPolarization = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbPolarization = new Lorvovia.Metric.DataTextBox();
            this.m_lblPolarization = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramFreqSearchLoc = new System.Windows.Forms.TableLayoutPanel();
            this.label17 = new System.Windows.Forms.Label();
            this.m_tbFreqSearchLoc = new Lorvovia.Metric.DataTextBox();
            this.m_paramFreqSearchWidth = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.m_tbFreqSearchWidth = new Lorvovia.Metric.DataTextBox();
            this.m_paramBandPassEn = new System.Windows.Forms.TableLayoutPanel();
            this.label20 = new System.Windows.Forms.Label();
            this.m_chkBandPassEn = new System.Windows.Forms.CheckBox();
            this.m_paramBandPassFilterForce = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbBandPassFilterForce = new Lorvovia.Metric.DataTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.m_paramIRImagingEnabled = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkIRImagingEnabled = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.m_gbSpectra = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_layoutSpectra = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramSpectraSize = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_rbResPt = new System.Windows.Forms.RadioButton();
            this.m_tbSpectraSize = new Lorvovia.Metric.DataTextBox();
            this.m_paramSpectraPointRes = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbSpectraPointRes = new Lorvovia.Metric.DataTextBox();
            this.m_rbSpectraPointRes = new System.Windows.Forms.RadioButton();
            this.m_labelSpectraPointRes = new System.Windows.Forms.Label();
            this.m_paramStartWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_tbStartWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramEndWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.m_tbEndWavenumber = new Lorvovia.Metric.DataTextBox();
            this.m_paramSpectraOversample = new System.Windows.Forms.TableLayoutPanel();
            this.label16 = new System.Windows.Forms.Label();
            this.m_cbSpectraOversample = new System.Windows.Forms.ComboBox();
            this.m_paramMultiInfo1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo1 = new System.Windows.Forms.Label();
            this.m_paramMultiInfo2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo2 = new System.Windows.Forms.Label();
            this.m_gbPowerMaximizer = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_layoutPowerMaximizer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbPowerMaxAttenuation = new Lorvovia.Metric.DataTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tbPowerMaxRefWavenum = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkPowerMaxEnabled = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.m_paramKeepRawData = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkKeepRawData = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_paramEnableMulti = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkEnableMulti = new System.Windows.Forms.CheckBox();
            this.label35 = new System.Windows.Forms.Label();
            this.m_paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.m_paramPulseWidth = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.m_paramLaserStatus = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelLaserStatus = new System.Windows.Forms.Label();
            this.m_parameterPowerMaxHysteresis = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbHysteresisThreshold = new Lorvovia.Metric.DataTextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.paramTimeDelay = new System.Windows.Forms.TableLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.m_tbTimeDelay = new Lorvovia.Metric.DataTextBox();
            this.paramTimeWindow = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.m_tbTimeWindow = new Lorvovia.Metric.DataTextBox();
            this.paramTimeWindowEnable = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkTimeWindowEnabled = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.btnIRFocusUp = new System.Windows.Forms.Button();
            this.btnIRFocusDn = new System.Windows.Forms.Button();
            this.paramEnhancedEn = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkEnhancedMode = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.btnEnhancedConfig = new System.Windows.Forms.Button();
            this.btnMultiConfig = new System.Windows.Forms.Button();
            this.m_paramMultiInfo3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelMultiInfo3 = new System.Windows.Forms.Label();
            this.btnTimeWindowConfig = new System.Windows.Forms.Button();
            this.m_paramPolarizationDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label29 = new System.Windows.Forms.Label();
            this.m_cbPolarizationDiscrete = new System.Windows.Forms.ComboBox();
            this.m_rbPulseWidth = new System.Windows.Forms.RadioButton();
            this.m_rbDutyCycle = new System.Windows.Forms.RadioButton();
            this.btnPulseTune = new System.Windows.Forms.ToolStripButton();
            this.btnIRSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblIRFocusPos = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.label31 = new System.Windows.Forms.Label();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.cbIRSpectrumMode = new System.Windows.Forms.ToolStripComboBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.paramIRFocus = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.paramBackgroundOption = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.cbBackgroundOption = new System.Windows.Forms.ComboBox();
            this.m_btnOptimizeIRToolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.paramTimeConstant = new System.Windows.Forms.TableLayoutPanel();
            this.label28 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tbTimeConstant = new Lorvovia.Metric.DataTextBox();
            this.chkUseImagingTimeConstant = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tbHarmonic = new Lorvovia.Metric.DataTextBox();
            this.paramUseSpectraCoaveraging = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseSpectraCoaveraging = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.paramUseMinOffset = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseMinOffset = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.paramProbePower = new System.Windows.Forms.TableLayoutPanel();
            this.label34 = new System.Windows.Forms.Label();
            this.cbProbePowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramMirageDetector = new System.Windows.Forms.TableLayoutPanel();
            this.label36 = new System.Windows.Forms.Label();
            this.cbDetectorGain = new System.Windows.Forms.ComboBox();
            this.btnAlignLaserToProbe = new System.Windows.Forms.ToolStripButton();
            this.paramPLLStatus = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_chkPowerFlattening = new System.Windows.Forms.CheckBox();
            this.m_cbPowerFlatteningOversample = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.m_tbTargetAmplitude = new Lorvovia.Metric.DataTextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.m_tbAdjustIterations = new Lorvovia.Metric.DataTextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.m_tbMinAttenuation = new Lorvovia.Metric.DataTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.m_tbTrackingGain = new Lorvovia.Metric.DataTextBox();
            this.SuspendLayout();
            // 
            // statusTimer
            // 
            this.statusTimer.Tick += this.statusTimer_Tick;
            // 
            // m_graphDeflection
            // 
            this.m_graphDeflection.Name = "m_graphDeflection";
            this.m_graphDeflection.Location = new System.Drawing.Point(3, 3);
            this.m_graphDeflection.Size = new System.Drawing.Size(300, 150);
            // 
            // waveformPlot1
            // 
            // 
            // m_xAxisDeflection
            // 
            // 
            // yAxis1
            // 
            // 
            // m_defMeter
            // 
            this.m_defMeter.Name = "m_defMeter";
            this.m_defMeter.Location = new System.Drawing.Point(3, 157);
            this.m_defMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // m_fftMeter
            // 
            this.m_fftMeter.Name = "m_fftMeter";
            this.m_fftMeter.Location = new System.Drawing.Point(3, 184);
            this.m_fftMeter.Size = new System.Drawing.Size(110, 23);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.Location = new System.Drawing.Point(3, 211);
            this.m_btnReset.Size = new System.Drawing.Size(110, 23);
            this.m_btnReset.Click += this.m_btnReset_Click;
            // 
            // m_graphFFT
            // 
            this.m_graphFFT.Name = "m_graphFFT";
            this.m_graphFFT.Location = new System.Drawing.Point(3, 238);
            this.m_graphFFT.Size = new System.Drawing.Size(300, 150);
            // 
            // waveformPlot2
            // 
            // 
            // xAxis1
            // 
            // 
            // yAxis4
            // 
            // 
            // xyCursor1
            // 
            // 
            // xyCursor2
            // 
            // 
            // m_gbMeter
            // 
            this.m_gbMeter.Name = "m_gbMeter";
            this.m_gbMeter.Text = "Meter";
            this.m_gbMeter.Location = new System.Drawing.Point(3, 392);
            this.m_gbMeter.Size = new System.Drawing.Size(300, 150);
            this.m_gbMeter.Resize += this.m_gbMeter_Resize;
            // 
            // m_btnStartLaser
            // 
            this.m_btnStartLaser.Name = "m_btnStartLaser";
            this.m_btnStartLaser.Text = "Start Laser";
            this.m_btnStartLaser.Click += this.m_btnStartLaser_Click;
            // 
            // m_btnStopLaser
            // 
            this.m_btnStopLaser.Name = "m_btnStopLaser";
            this.m_btnStopLaser.Text = "Stop Laser";
            this.m_btnStopLaser.Click += this.m_btnStopLaser_Click;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Name = "toolStrip2";
            // 
            // m_btnAcquire
            // 
            this.m_btnAcquire.Name = "m_btnAcquire";
            this.m_btnAcquire.Text = "Acquire";
            this.m_btnAcquire.Click += this.m_btnAcquire_Click;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Text = "Laser";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 546);
            this.label12.Size = new System.Drawing.Size(110, 23);
            // 
            // m_ledLaser
            // 
            this.m_ledLaser.Name = "m_ledLaser";
            this.m_ledLaser.Location = new System.Drawing.Point(3, 573);
            this.m_ledLaser.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // m_btnArray
            // 
            this.m_btnArray.Name = "m_btnArray";
            this.m_btnArray.Text = "Array";
            this.m_btnArray.Click += this.m_btnArray_Click;
            // 
            // m_btnAlignLaser
            // 
            this.m_btnAlignLaser.Name = "m_btnAlignLaser";
            this.m_btnAlignLaser.Text = "Align Laser";
            this.m_btnAlignLaser.Click += this.m_btnAlignLaser_Click;
            // 
            // m_btnAlignLaserComplete
            // 
            this.m_btnAlignLaserComplete.Name = "m_btnAlignLaserComplete";
            this.m_btnAlignLaserComplete.Text = "Align Laser Complete";
            this.m_btnAlignLaserComplete.Click += this.m_btnAlignLaserComplete_Click;
            // 
            // m_btnOptimizeIRToolStripButton
            // 
            this.m_btnOptimizeIRToolStripButton.Name = "m_btnOptimizeIRToolStripButton";
            this.m_btnOptimizeIRToolStripButton.Text = "Optimize IRTool Strip Button";
            this.m_btnOptimizeIRToolStripButton.Click += this.m_btnOptimizeIRToolStripButton_Click;
            // 
            // m_tbSpectrumCount
            // 
            this.m_tbSpectrumCount.Name = "m_tbSpectrumCount";
            // 
            // m_lblSpectrumCount
            // 
            this.m_lblSpectrumCount.Name = "m_lblSpectrumCount";
            this.m_lblSpectrumCount.Text = "Spectrum Count";
            // 
            // m_trkGain
            // 
            this.m_trkGain.Name = "m_trkGain";
            this.m_trkGain.Location = new System.Drawing.Point(3, 600);
            this.m_trkGain.Size = new System.Drawing.Size(110, 23);
            this.m_trkGain.MouseUp += this.m_trkGain_MouseUp;
            this.m_trkGain.Scroll += this.m_trkGain_Scroll;
            // 
            // m_lblAmp
            // 
            this.m_lblAmp.Name = "m_lblAmp";
            this.m_lblAmp.Text = "Amp";
            this.m_lblAmp.AutoSize = true;
            this.m_lblAmp.Location = new System.Drawing.Point(3, 627);
            this.m_lblAmp.Size = new System.Drawing.Size(110, 23);
            // 
            // m_lblPeak
            // 
            this.m_lblPeak.Name = "m_lblPeak";
            this.m_lblPeak.Text = "Peak";
            this.m_lblPeak.AutoSize = true;
            this.m_lblPeak.Location = new System.Drawing.Point(3, 654);
            this.m_lblPeak.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 681);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(300, 150);
            // 
            // m_gbGeneral
            // 
            this.m_gbGeneral.Name = "m_gbGeneral";
            this.m_gbGeneral.Text = "General";
            this.m_gbGeneral.Location = new System.Drawing.Point(3, 835);
            this.m_gbGeneral.Size = new System.Drawing.Size(300, 150);
            // 
            // m_layoutGeneral
            // 
            this.m_layoutGeneral.Name = "m_layoutGeneral";
            this.m_layoutGeneral.Location = new System.Drawing.Point(313, 3);
            this.m_layoutGeneral.Size = new System.Drawing.Size(300, 150);
            // 
            // flowPanelGeneralIRParams
            // 
            this.flowPanelGeneralIRParams.Name = "flowPanelGeneralIRParams";
            this.flowPanelGeneralIRParams.Location = new System.Drawing.Point(313, 157);
            this.flowPanelGeneralIRParams.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramWavenumber
            // 
            this.m_paramWavenumber.Name = "m_paramWavenumber";
            this.m_paramWavenumber.Location = new System.Drawing.Point(313, 311);
            this.m_paramWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Wavenumber";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(313, 465);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbWavenumber
            // 
            this.m_tbWavenumber.Name = "m_tbWavenumber";
            this.m_tbWavenumber.Location = new System.Drawing.Point(313, 492);
            this.m_tbWavenumber.Size = new System.Drawing.Size(110, 23);
            this.m_tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1450 cm-1");
            this.m_tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbWavenumber.ValueUpdated += this.m_tbWavenumber_ValueUpdated;
            // 
            // m_paramOversample
            // 
            this.m_paramOversample.Name = "m_paramOversample";
            this.m_paramOversample.Location = new System.Drawing.Point(313, 519);
            this.m_paramOversample.Size = new System.Drawing.Size(300, 150);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Text = "Co-averages";
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(313, 673);
            this.label19.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbOversample.Location = new System.Drawing.Point(313, 700);
            this.m_cbOversample.Size = new System.Drawing.Size(110, 23);
            this.m_cbOversample.SelectedIndexChanged += this.m_cbOversample_SelectedIndexChanged;
            // 
            // m_paramPulseRate
            // 
            this.m_paramPulseRate.Name = "m_paramPulseRate";
            this.m_paramPulseRate.Location = new System.Drawing.Point(313, 727);
            this.m_paramPulseRate.Size = new System.Drawing.Size(300, 150);
            // 
            // m_lblPulseRate
            // 
            this.m_lblPulseRate.Name = "m_lblPulseRate";
            this.m_lblPulseRate.Text = "Pulse Rate";
            this.m_lblPulseRate.AutoSize = true;
            this.m_lblPulseRate.Location = new System.Drawing.Point(313, 881);
            this.m_lblPulseRate.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPulseRate
            // 
            this.m_tbPulseRate.Name = "m_tbPulseRate";
            this.m_tbPulseRate.Location = new System.Drawing.Point(623, 3);
            this.m_tbPulseRate.Size = new System.Drawing.Size(110, 23);
            this.m_tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbPulseRate.ValueUpdated += this.m_tbPulseRate_ValueUpdated;
            // 
            // m_paramLaserPower
            // 
            this.m_paramLaserPower.Name = "m_paramLaserPower";
            this.m_paramLaserPower.Location = new System.Drawing.Point(623, 30);
            this.m_paramLaserPower.Size = new System.Drawing.Size(300, 150);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Power";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(623, 184);
            this.label2.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.Location = new System.Drawing.Point(623, 211);
            this.m_tbLaserPower.Size = new System.Drawing.Size(110, 23);
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("50 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            this.m_tbLaserPower.ValueUpdated += this.m_tbLaserPower_ValueUpdated;
            // 
            // m_paramDutyCycle
            // 
            this.m_paramDutyCycle.Name = "m_paramDutyCycle";
            this.m_paramDutyCycle.Location = new System.Drawing.Point(623, 238);
            this.m_paramDutyCycle.Size = new System.Drawing.Size(300, 150);
            // 
            // m_lblDutyCycle
            // 
            this.m_lblDutyCycle.Name = "m_lblDutyCycle";
            this.m_lblDutyCycle.Text = "Duty Cycle";
            this.m_lblDutyCycle.AutoSize = true;
            this.m_lblDutyCycle.Location = new System.Drawing.Point(623, 392);
            this.m_lblDutyCycle.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbDutyCycle
            // 
            this.m_tbDutyCycle.Name = "m_tbDutyCycle";
            this.m_tbDutyCycle.Location = new System.Drawing.Point(623, 419);
            this.m_tbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.m_tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.m_tbDutyCycle.RangeMin = 0D;
            this.m_tbDutyCycle.RangeMax = 100D;
            this.m_tbDutyCycle.ValueUpdated += this.m_tbDutyCycle_ValueUpdated;
            // 
            // m_paramPolarization
            // 
            this.m_paramPolarization.Name = "m_paramPolarization";
            this.m_paramPolarization.Location = new System.Drawing.Point(623, 446);
            this.m_paramPolarization.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.Location = new System.Drawing.Point(623, 600);
            this.m_tbPolarization.Size = new System.Drawing.Size(110, 23);
            this.m_tbPolarization.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.m_tbPolarization.RangeMin = -90D;
            this.m_tbPolarization.RangeMax = 90D;
            this.m_tbPolarization.ValueUpdated += this.m_tbPolarization_ValueUpdated;
            // 
            // m_lblPolarization
            // 
            this.m_lblPolarization.Name = "m_lblPolarization";
            this.m_lblPolarization.Text = "Polarization";
            this.m_lblPolarization.AutoSize = true;
            this.m_lblPolarization.Location = new System.Drawing.Point(623, 627);
            this.m_lblPolarization.Size = new System.Drawing.Size(110, 23);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Location = new System.Drawing.Point(623, 654);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramFreqSearchLoc
            // 
            this.m_paramFreqSearchLoc.Name = "m_paramFreqSearchLoc";
            this.m_paramFreqSearchLoc.Location = new System.Drawing.Point(623, 808);
            this.m_paramFreqSearchLoc.Size = new System.Drawing.Size(300, 150);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Text = "Search Frequency";
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(933, 3);
            this.label17.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbFreqSearchLoc
            // 
            this.m_tbFreqSearchLoc.Name = "m_tbFreqSearchLoc";
            this.m_tbFreqSearchLoc.Location = new System.Drawing.Point(933, 30);
            this.m_tbFreqSearchLoc.Size = new System.Drawing.Size(110, 23);
            this.m_tbFreqSearchLoc.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbFreqSearchLoc.RangeMin = 0D;
            this.m_tbFreqSearchLoc.ValueUpdated += this.m_tbFreqSearchLoc_ValueUpdated;
            // 
            // m_paramFreqSearchWidth
            // 
            this.m_paramFreqSearchWidth.Name = "m_paramFreqSearchWidth";
            this.m_paramFreqSearchWidth.Location = new System.Drawing.Point(933, 57);
            this.m_paramFreqSearchWidth.Size = new System.Drawing.Size(300, 150);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Text = "Search Width";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(933, 211);
            this.label14.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbFreqSearchWidth
            // 
            this.m_tbFreqSearchWidth.Name = "m_tbFreqSearchWidth";
            this.m_tbFreqSearchWidth.Location = new System.Drawing.Point(933, 238);
            this.m_tbFreqSearchWidth.Size = new System.Drawing.Size(110, 23);
            this.m_tbFreqSearchWidth.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.m_tbFreqSearchWidth.RangeMin = 0D;
            this.m_tbFreqSearchWidth.ValueUpdated += this.m_tbFreqSearchWidth_ValueUpdated;
            // 
            // m_paramBandPassEn
            // 
            this.m_paramBandPassEn.Name = "m_paramBandPassEn";
            this.m_paramBandPassEn.Location = new System.Drawing.Point(933, 265);
            this.m_paramBandPassEn.Size = new System.Drawing.Size(300, 150);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Text = "Band Pass";
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(933, 419);
            this.label20.Size = new System.Drawing.Size(110, 23);
            // 
            // m_chkBandPassEn
            // 
            this.m_chkBandPassEn.Name = "m_chkBandPassEn";
            this.m_chkBandPassEn.Text = "Band Pass En";
            this.m_chkBandPassEn.AutoSize = true;
            this.m_chkBandPassEn.Location = new System.Drawing.Point(933, 446);
            this.m_chkBandPassEn.Size = new System.Drawing.Size(110, 23);
            this.m_chkBandPassEn.CheckedChanged += this.m_chkBandPassEn_CheckedChanged;
            // 
            // m_paramBandPassFilterForce
            // 
            this.m_paramBandPassFilterForce.Name = "m_paramBandPassFilterForce";
            this.m_paramBandPassFilterForce.Location = new System.Drawing.Point(933, 473);
            this.m_paramBandPassFilterForce.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbBandPassFilterForce
            // 
            this.m_tbBandPassFilterForce.Name = "m_tbBandPassFilterForce";
            this.m_tbBandPassFilterForce.Location = new System.Drawing.Point(933, 627);
            this.m_tbBandPassFilterForce.Size = new System.Drawing.Size(110, 23);
            this.m_tbBandPassFilterForce.DataValue = new Lorvovia.Metric.DataValue("50 %");
            this.m_tbBandPassFilterForce.RangeMin = 0D;
            this.m_tbBandPassFilterForce.RangeMax = 100D;
            this.m_tbBandPassFilterForce.ValueUpdated += this.m_tbBandPassFilterForce_ValueUpdated;
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Text = "Filter Force";
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(933, 654);
            this.label23.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramIRImagingEnabled
            // 
            this.m_paramIRImagingEnabled.Name = "m_paramIRImagingEnabled";
            this.m_paramIRImagingEnabled.Location = new System.Drawing.Point(933, 681);
            this.m_paramIRImagingEnabled.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkIRImagingEnabled
            // 
            this.m_chkIRImagingEnabled.Name = "m_chkIRImagingEnabled";
            this.m_chkIRImagingEnabled.Text = "IRImaging Enabled";
            this.m_chkIRImagingEnabled.AutoSize = true;
            this.m_chkIRImagingEnabled.Location = new System.Drawing.Point(933, 835);
            this.m_chkIRImagingEnabled.Size = new System.Drawing.Size(110, 23);
            this.m_chkIRImagingEnabled.CheckedChanged += this.m_chkIRImagingEnabled_CheckedChanged;
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Text = "IR Imaging";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(933, 862);
            this.label15.Size = new System.Drawing.Size(110, 23);
            // 
            // m_gbSpectra
            // 
            this.m_gbSpectra.Name = "m_gbSpectra";
            this.m_gbSpectra.Text = "Spectra";
            this.m_gbSpectra.Location = new System.Drawing.Point(933, 889);
            this.m_gbSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // m_layoutSpectra
            // 
            this.m_layoutSpectra.Name = "m_layoutSpectra";
            this.m_layoutSpectra.Location = new System.Drawing.Point(1243, 3);
            this.m_layoutSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // m_paramSpectraSize
            // 
            this.m_paramSpectraSize.Name = "m_paramSpectraSize";
            this.m_paramSpectraSize.Location = new System.Drawing.Point(1243, 157);
            this.m_paramSpectraSize.Size = new System.Drawing.Size(300, 150);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Points";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1243, 311);
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // m_rbResPt
            // 
            this.m_rbResPt.Name = "m_rbResPt";
            this.m_rbResPt.Text = "Res Pt";
            this.m_rbResPt.AutoSize = true;
            this.m_rbResPt.Location = new System.Drawing.Point(1243, 338);
            this.m_rbResPt.Size = new System.Drawing.Size(110, 23);
            this.m_rbResPt.AutoCheck = false;
            this.m_rbResPt.CheckedChanged += this.m_rbResPt_CheckedChanged;
            this.m_rbResPt.Click += this.m_rbResPt_Click;
            // 
            // m_tbSpectraSize
            // 
            this.m_tbSpectraSize.Name = "m_tbSpectraSize";
            this.m_tbSpectraSize.Location = new System.Drawing.Point(1243, 365);
            this.m_tbSpectraSize.Size = new System.Drawing.Size(110, 23);
            this.m_tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("100");
            this.m_tbSpectraSize.RangeMin = 2D;
            this.m_tbSpectraSize.ValueUpdated += this.m_tbSpectraSize_ValueUpdated;
            // 
            // m_paramSpectraPointRes
            // 
            this.m_paramSpectraPointRes.Name = "m_paramSpectraPointRes";
            this.m_paramSpectraPointRes.Location = new System.Drawing.Point(1243, 392);
            this.m_paramSpectraPointRes.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbSpectraPointRes
            // 
            this.m_tbSpectraPointRes.Name = "m_tbSpectraPointRes";
            this.m_tbSpectraPointRes.Location = new System.Drawing.Point(1243, 546);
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
            this.m_rbSpectraPointRes.Location = new System.Drawing.Point(1243, 573);
            this.m_rbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.m_rbSpectraPointRes.AutoCheck = false;
            this.m_rbSpectraPointRes.Click += this.m_rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Text = "Resolution";
            this.m_labelSpectraPointRes.AutoSize = true;
            this.m_labelSpectraPointRes.Location = new System.Drawing.Point(1243, 600);
            this.m_labelSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramStartWavenumber
            // 
            this.m_paramStartWavenumber.Name = "m_paramStartWavenumber";
            this.m_paramStartWavenumber.Location = new System.Drawing.Point(1243, 627);
            this.m_paramStartWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Text = "Start";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1243, 781);
            this.label7.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbStartWavenumber
            // 
            this.m_tbStartWavenumber.Name = "m_tbStartWavenumber";
            this.m_tbStartWavenumber.Location = new System.Drawing.Point(1243, 808);
            this.m_tbStartWavenumber.Size = new System.Drawing.Size(110, 23);
            this.m_tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.m_tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbStartWavenumber.ValueUpdated += this.m_tbStartWavenumber_ValueUpdated;
            // 
            // m_paramEndWavenumber
            // 
            this.m_paramEndWavenumber.Name = "m_paramEndWavenumber";
            this.m_paramEndWavenumber.Location = new System.Drawing.Point(1243, 835);
            this.m_paramEndWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Text = "End";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(1553, 3);
            this.label13.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbEndWavenumber
            // 
            this.m_tbEndWavenumber.Name = "m_tbEndWavenumber";
            this.m_tbEndWavenumber.Location = new System.Drawing.Point(1553, 30);
            this.m_tbEndWavenumber.Size = new System.Drawing.Size(110, 23);
            this.m_tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.m_tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbEndWavenumber.ValueUpdated += this.m_tbEndWavenumber_ValueUpdated;
            // 
            // m_paramSpectraOversample
            // 
            this.m_paramSpectraOversample.Name = "m_paramSpectraOversample";
            this.m_paramSpectraOversample.Location = new System.Drawing.Point(1553, 57);
            this.m_paramSpectraOversample.Size = new System.Drawing.Size(300, 150);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Text = "Co-averages";
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(1553, 211);
            this.label16.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbSpectraOversample
            // 
            this.m_cbSpectraOversample.Name = "m_cbSpectraOversample";
            this.m_cbSpectraOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbSpectraOversample.Location = new System.Drawing.Point(1553, 238);
            this.m_cbSpectraOversample.Size = new System.Drawing.Size(110, 23);
            this.m_cbSpectraOversample.SelectedIndexChanged += this.m_cbSpectraOversample_SelectedIndexChanged;
            // 
            // m_paramMultiInfo1
            // 
            this.m_paramMultiInfo1.Name = "m_paramMultiInfo1";
            this.m_paramMultiInfo1.Location = new System.Drawing.Point(1553, 265);
            this.m_paramMultiInfo1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo1
            // 
            this.m_labelMultiInfo1.Name = "m_labelMultiInfo1";
            this.m_labelMultiInfo1.Text = "Multi Info1";
            this.m_labelMultiInfo1.AutoSize = true;
            this.m_labelMultiInfo1.Location = new System.Drawing.Point(1553, 419);
            this.m_labelMultiInfo1.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramMultiInfo2
            // 
            this.m_paramMultiInfo2.Name = "m_paramMultiInfo2";
            this.m_paramMultiInfo2.Location = new System.Drawing.Point(1553, 446);
            this.m_paramMultiInfo2.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo2
            // 
            this.m_labelMultiInfo2.Name = "m_labelMultiInfo2";
            this.m_labelMultiInfo2.Text = "Multi Info2";
            this.m_labelMultiInfo2.AutoSize = true;
            this.m_labelMultiInfo2.Location = new System.Drawing.Point(1553, 600);
            this.m_labelMultiInfo2.Size = new System.Drawing.Size(110, 23);
            // 
            // m_gbPowerMaximizer
            // 
            this.m_gbPowerMaximizer.Name = "m_gbPowerMaximizer";
            this.m_gbPowerMaximizer.Text = "Power Maximizer";
            this.m_gbPowerMaximizer.Location = new System.Drawing.Point(1553, 627);
            this.m_gbPowerMaximizer.Size = new System.Drawing.Size(300, 150);
            // 
            // m_layoutPowerMaximizer
            // 
            this.m_layoutPowerMaximizer.Name = "m_layoutPowerMaximizer";
            this.m_layoutPowerMaximizer.Location = new System.Drawing.Point(1553, 781);
            this.m_layoutPowerMaximizer.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Location = new System.Drawing.Point(1863, 3);
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbPowerMaxAttenuation
            // 
            this.m_tbPowerMaxAttenuation.Name = "m_tbPowerMaxAttenuation";
            this.m_tbPowerMaxAttenuation.Location = new System.Drawing.Point(1863, 157);
            this.m_tbPowerMaxAttenuation.Size = new System.Drawing.Size(110, 23);
            this.m_tbPowerMaxAttenuation.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbPowerMaxAttenuation.RangeMin = 0D;
            this.m_tbPowerMaxAttenuation.RangeMax = 100D;
            this.m_tbPowerMaxAttenuation.ValueUpdated += this.m_tbPowerMaxAttenuation_ValueUpdated;
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Text = "Attenuation";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1863, 184);
            this.label8.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Location = new System.Drawing.Point(1863, 211);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 150);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Text = "Reference";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1863, 365);
            this.label10.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPowerMaxRefWavenum
            // 
            this.m_tbPowerMaxRefWavenum.Name = "m_tbPowerMaxRefWavenum";
            this.m_tbPowerMaxRefWavenum.Location = new System.Drawing.Point(1863, 392);
            this.m_tbPowerMaxRefWavenum.Size = new System.Drawing.Size(110, 23);
            this.m_tbPowerMaxRefWavenum.DataValue = new Lorvovia.Metric.DataValue("1350 cm-1");
            this.m_tbPowerMaxRefWavenum.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbPowerMaxRefWavenum.ValueUpdated += this.m_tbPowerMaxRefWavenum_ValueUpdated;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1863, 419);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkPowerMaxEnabled
            // 
            this.m_chkPowerMaxEnabled.Name = "m_chkPowerMaxEnabled";
            this.m_chkPowerMaxEnabled.Text = "Power Max Enabled";
            this.m_chkPowerMaxEnabled.AutoSize = true;
            this.m_chkPowerMaxEnabled.Location = new System.Drawing.Point(1863, 573);
            this.m_chkPowerMaxEnabled.Size = new System.Drawing.Size(110, 23);
            this.m_chkPowerMaxEnabled.CheckedChanged += this.m_chkPowerMaxEnabled_CheckedChanged;
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Text = "Enabled";
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(1863, 600);
            this.label11.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramKeepRawData
            // 
            this.m_paramKeepRawData.Name = "m_paramKeepRawData";
            this.m_paramKeepRawData.Location = new System.Drawing.Point(1863, 627);
            this.m_paramKeepRawData.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkKeepRawData
            // 
            this.m_chkKeepRawData.Name = "m_chkKeepRawData";
            this.m_chkKeepRawData.Text = "Keep Raw Data";
            this.m_chkKeepRawData.AutoSize = true;
            this.m_chkKeepRawData.Location = new System.Drawing.Point(1863, 781);
            this.m_chkKeepRawData.Size = new System.Drawing.Size(110, 23);
            this.m_chkKeepRawData.CheckedChanged += this.m_chkKeepRawData_CheckedChanged;
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Keep Raw Data";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1863, 808);
            this.label3.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramEnableMulti
            // 
            this.m_paramEnableMulti.Name = "m_paramEnableMulti";
            this.m_paramEnableMulti.Location = new System.Drawing.Point(1863, 835);
            this.m_paramEnableMulti.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkEnableMulti
            // 
            this.m_chkEnableMulti.Name = "m_chkEnableMulti";
            this.m_chkEnableMulti.Text = "Enable Multi";
            this.m_chkEnableMulti.AutoSize = true;
            this.m_chkEnableMulti.Location = new System.Drawing.Point(2173, 3);
            this.m_chkEnableMulti.Size = new System.Drawing.Size(110, 23);
            this.m_chkEnableMulti.CheckedChanged += this.m_chkEnableMulti_CheckedChanged;
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Text = "Multi-Region";
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(2173, 30);
            this.label35.Size = new System.Drawing.Size(110, 23);
            // 
            // m_paramLaserPowerDiscrete
            // 
            this.m_paramLaserPowerDiscrete.Name = "m_paramLaserPowerDiscrete";
            this.m_paramLaserPowerDiscrete.Location = new System.Drawing.Point(2173, 57);
            this.m_paramLaserPowerDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2173, 211);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(2173, 238);
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.m_cbLaserPowerDiscrete.SelectedIndexChanged += this.m_cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // m_paramPulseWidth
            // 
            this.m_paramPulseWidth.Name = "m_paramPulseWidth";
            this.m_paramPulseWidth.Location = new System.Drawing.Point(2173, 265);
            this.m_paramPulseWidth.Size = new System.Drawing.Size(300, 150);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2173, 419);
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbPulseWidth
            // 
            this.m_tbPulseWidth.Name = "m_tbPulseWidth";
            this.m_tbPulseWidth.Location = new System.Drawing.Point(2173, 446);
            this.m_tbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.m_tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.m_tbPulseWidth.ValueUpdated += this.m_tbPulseWidth_ValueUpdated;
            // 
            // m_paramLaserStatus
            // 
            this.m_paramLaserStatus.Name = "m_paramLaserStatus";
            this.m_paramLaserStatus.Location = new System.Drawing.Point(2173, 473);
            this.m_paramLaserStatus.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelLaserStatus
            // 
            this.m_labelLaserStatus.Name = "m_labelLaserStatus";
            this.m_labelLaserStatus.Text = "Laser Status";
            this.m_labelLaserStatus.AutoSize = true;
            this.m_labelLaserStatus.Location = new System.Drawing.Point(2173, 627);
            this.m_labelLaserStatus.Size = new System.Drawing.Size(110, 23);
            // 
            // m_parameterPowerMaxHysteresis
            // 
            this.m_parameterPowerMaxHysteresis.Name = "m_parameterPowerMaxHysteresis";
            this.m_parameterPowerMaxHysteresis.Location = new System.Drawing.Point(2173, 654);
            this.m_parameterPowerMaxHysteresis.Size = new System.Drawing.Size(300, 150);
            // 
            // m_tbHysteresisThreshold
            // 
            this.m_tbHysteresisThreshold.Name = "m_tbHysteresisThreshold";
            this.m_tbHysteresisThreshold.Location = new System.Drawing.Point(2173, 808);
            this.m_tbHysteresisThreshold.Size = new System.Drawing.Size(110, 23);
            this.m_tbHysteresisThreshold.DataValue = new Lorvovia.Metric.DataValue("10 %");
            this.m_tbHysteresisThreshold.RangeMin = 0D;
            this.m_tbHysteresisThreshold.RangeMax = 100D;
            this.m_tbHysteresisThreshold.ValueUpdated += this.m_tbHysteresisThreshold_ValueUpdated;
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Text = "Hysteresis";
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(2173, 835);
            this.label18.Size = new System.Drawing.Size(110, 23);
            // 
            // paramTimeDelay
            // 
            this.paramTimeDelay.Name = "paramTimeDelay";
            this.paramTimeDelay.Location = new System.Drawing.Point(2173, 862);
            this.paramTimeDelay.Size = new System.Drawing.Size(300, 150);
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Text = "Window Start";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(2483, 3);
            this.label22.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbTimeDelay
            // 
            this.m_tbTimeDelay.Name = "m_tbTimeDelay";
            this.m_tbTimeDelay.Location = new System.Drawing.Point(2483, 30);
            this.m_tbTimeDelay.Size = new System.Drawing.Size(110, 23);
            this.m_tbTimeDelay.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.m_tbTimeDelay.RangeMin = 0D;
            this.m_tbTimeDelay.ValueUpdated += this.m_tbTimeDelay_ValueUpdated;
            // 
            // paramTimeWindow
            // 
            this.paramTimeWindow.Name = "paramTimeWindow";
            this.paramTimeWindow.Location = new System.Drawing.Point(2483, 57);
            this.paramTimeWindow.Size = new System.Drawing.Size(300, 150);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Text = "Window Width";
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(2483, 211);
            this.label24.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbTimeWindow
            // 
            this.m_tbTimeWindow.Name = "m_tbTimeWindow";
            this.m_tbTimeWindow.Location = new System.Drawing.Point(2483, 238);
            this.m_tbTimeWindow.Size = new System.Drawing.Size(110, 23);
            this.m_tbTimeWindow.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.m_tbTimeWindow.RangeMin = 0D;
            this.m_tbTimeWindow.ValueUpdated += this.m_tbTimeWindow_ValueUpdated;
            // 
            // paramTimeWindowEnable
            // 
            this.paramTimeWindowEnable.Name = "paramTimeWindowEnable";
            this.paramTimeWindowEnable.Location = new System.Drawing.Point(2483, 265);
            this.paramTimeWindowEnable.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkTimeWindowEnabled
            // 
            this.m_chkTimeWindowEnabled.Name = "m_chkTimeWindowEnabled";
            this.m_chkTimeWindowEnabled.Text = "Time Window Enabled";
            this.m_chkTimeWindowEnabled.AutoSize = true;
            this.m_chkTimeWindowEnabled.Location = new System.Drawing.Point(2483, 419);
            this.m_chkTimeWindowEnabled.Size = new System.Drawing.Size(110, 23);
            this.m_chkTimeWindowEnabled.CheckedChanged += this.m_chkTimeWindowEnabled_CheckedChanged;
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Text = "Time Window";
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(2483, 446);
            this.label25.Size = new System.Drawing.Size(110, 23);
            // 
            // btnIRFocusUp
            // 
            this.btnIRFocusUp.Name = "btnIRFocusUp";
            this.btnIRFocusUp.Text = "IRFocus Up";
            this.btnIRFocusUp.Location = new System.Drawing.Point(2483, 473);
            this.btnIRFocusUp.Size = new System.Drawing.Size(110, 23);
            this.btnIRFocusUp.MouseCaptureChanged += this.btnIRFocusUp_MouseCaptureChanged;
            this.btnIRFocusUp.MouseDown += this.btnIRFocusUp_MouseDown;
            // 
            // btnIRFocusDn
            // 
            this.btnIRFocusDn.Name = "btnIRFocusDn";
            this.btnIRFocusDn.Text = "IRFocus Dn";
            this.btnIRFocusDn.Location = new System.Drawing.Point(2483, 500);
            this.btnIRFocusDn.Size = new System.Drawing.Size(110, 23);
            this.btnIRFocusDn.MouseCaptureChanged += this.btnIRFocusDn_MouseCaptureChanged;
            this.btnIRFocusDn.MouseDown += this.btnIRFocusDn_MouseDown;
            // 
            // paramEnhancedEn
            // 
            this.paramEnhancedEn.Name = "paramEnhancedEn";
            this.paramEnhancedEn.Location = new System.Drawing.Point(2483, 527);
            this.paramEnhancedEn.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkEnhancedMode
            // 
            this.m_chkEnhancedMode.Name = "m_chkEnhancedMode";
            this.m_chkEnhancedMode.Text = "Enhanced Mode";
            this.m_chkEnhancedMode.AutoSize = true;
            this.m_chkEnhancedMode.Location = new System.Drawing.Point(2483, 681);
            this.m_chkEnhancedMode.Size = new System.Drawing.Size(110, 23);
            this.m_chkEnhancedMode.CheckedChanged += this.m_chkEnhancedMode_CheckedChanged;
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Text = "MF-Enhanced";
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(2483, 708);
            this.label26.Size = new System.Drawing.Size(110, 23);
            // 
            // btnEnhancedConfig
            // 
            this.btnEnhancedConfig.Name = "btnEnhancedConfig";
            this.btnEnhancedConfig.Text = "Enhanced Config";
            this.btnEnhancedConfig.Location = new System.Drawing.Point(2483, 735);
            this.btnEnhancedConfig.Size = new System.Drawing.Size(110, 23);
            this.btnEnhancedConfig.Click += this.btnEnhancedConfig_Click;
            // 
            // btnMultiConfig
            // 
            this.btnMultiConfig.Name = "btnMultiConfig";
            this.btnMultiConfig.Text = "Multi Config";
            this.btnMultiConfig.Location = new System.Drawing.Point(2483, 762);
            this.btnMultiConfig.Size = new System.Drawing.Size(110, 23);
            this.btnMultiConfig.Click += this.m_btnConfigureMulti_Click;
            // 
            // m_paramMultiInfo3
            // 
            this.m_paramMultiInfo3.Name = "m_paramMultiInfo3";
            this.m_paramMultiInfo3.Location = new System.Drawing.Point(2483, 789);
            this.m_paramMultiInfo3.Size = new System.Drawing.Size(300, 150);
            // 
            // m_labelMultiInfo3
            // 
            this.m_labelMultiInfo3.Name = "m_labelMultiInfo3";
            this.m_labelMultiInfo3.Text = "Multi Info3";
            this.m_labelMultiInfo3.AutoSize = true;
            this.m_labelMultiInfo3.Location = new System.Drawing.Point(2793, 3);
            this.m_labelMultiInfo3.Size = new System.Drawing.Size(110, 23);
            // 
            // btnTimeWindowConfig
            // 
            this.btnTimeWindowConfig.Name = "btnTimeWindowConfig";
            this.btnTimeWindowConfig.Text = "Time Window Config";
            this.btnTimeWindowConfig.Location = new System.Drawing.Point(2793, 30);
            this.btnTimeWindowConfig.Size = new System.Drawing.Size(110, 23);
            this.btnTimeWindowConfig.Click += this.btnTimeWindowConfig_Click;
            // 
            // m_paramPolarizationDiscrete
            // 
            this.m_paramPolarizationDiscrete.Name = "m_paramPolarizationDiscrete";
            this.m_paramPolarizationDiscrete.Location = new System.Drawing.Point(2793, 57);
            this.m_paramPolarizationDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Text = "Polarization";
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(2793, 211);
            this.label29.Size = new System.Drawing.Size(110, 23);
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Location = new System.Drawing.Point(2793, 238);
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(110, 23);
            this.m_cbPolarizationDiscrete.SelectedIndexChanged += this.m_cbPolarizationDiscrete_SelectedIndexChanged;
            // 
            // m_rbPulseWidth
            // 
            this.m_rbPulseWidth.Name = "m_rbPulseWidth";
            this.m_rbPulseWidth.Text = "Pulse Width";
            this.m_rbPulseWidth.AutoSize = true;
            this.m_rbPulseWidth.Location = new System.Drawing.Point(2793, 265);
            this.m_rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.m_rbPulseWidth.AutoCheck = false;
            this.m_rbPulseWidth.CheckedChanged += this.m_rbPulseWidth_CheckedChanged;
            this.m_rbPulseWidth.Click += this.m_rbPulseWidth_Click;
            // 
            // m_rbDutyCycle
            // 
            this.m_rbDutyCycle.Name = "m_rbDutyCycle";
            this.m_rbDutyCycle.Text = "Duty Cycle";
            this.m_rbDutyCycle.AutoSize = true;
            this.m_rbDutyCycle.Location = new System.Drawing.Point(2793, 292);
            this.m_rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.m_rbDutyCycle.AutoCheck = false;
            this.m_rbDutyCycle.Click += this.m_rbDutyCycle_Click;
            // 
            // btnPulseTune
            // 
            this.btnPulseTune.Name = "btnPulseTune";
            this.btnPulseTune.Text = "Pulse Tune";
            this.btnPulseTune.Click += this.btnPulseTune_Click;
            // 
            // btnIRSettings
            // 
            this.btnIRSettings.Name = "btnIRSettings";
            this.btnIRSettings.Text = "IRSettings";
            this.btnIRSettings.Click += this.toolStripButtonSettings_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // lblIRFocusPos
            // 
            this.lblIRFocusPos.Name = "lblIRFocusPos";
            this.lblIRFocusPos.Text = "IRFocus Pos";
            this.lblIRFocusPos.AutoSize = true;
            this.lblIRFocusPos.Location = new System.Drawing.Point(2793, 319);
            this.lblIRFocusPos.Size = new System.Drawing.Size(110, 23);
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Text = "IR Focus";
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(2793, 346);
            this.label27.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Text = "Mode";
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(2793, 373);
            this.label31.Size = new System.Drawing.Size(110, 23);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // cbIRSpectrumMode
            // 
            this.cbIRSpectrumMode.Name = "cbIRSpectrumMode";
            this.cbIRSpectrumMode.SelectedIndexChanged += this.cbIRSpectrumMode_SelectedIndexChanged;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.Location = new System.Drawing.Point(2793, 400);
            this.tableLayoutPanel8.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Location = new System.Drawing.Point(2793, 554);
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2793, 708);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(2793, 862);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // paramIRFocus
            // 
            this.paramIRFocus.Name = "paramIRFocus";
            this.paramIRFocus.Location = new System.Drawing.Point(3103, 3);
            this.paramIRFocus.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3103, 157);
            this.tableLayoutPanel9.Size = new System.Drawing.Size(300, 150);
            // 
            // paramBackgroundOption
            // 
            this.paramBackgroundOption.Name = "paramBackgroundOption";
            this.paramBackgroundOption.Location = new System.Drawing.Point(3103, 311);
            this.paramBackgroundOption.Size = new System.Drawing.Size(300, 150);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Text = "Background";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3103, 465);
            this.label6.Size = new System.Drawing.Size(110, 23);
            // 
            // cbBackgroundOption
            // 
            this.cbBackgroundOption.Name = "cbBackgroundOption";
            this.cbBackgroundOption.Location = new System.Drawing.Point(3103, 492);
            this.cbBackgroundOption.Size = new System.Drawing.Size(110, 23);
            this.cbBackgroundOption.SelectedIndexChanged += this.cbBackgroundOption_SelectedIndexChanged;
            // 
            // m_btnOptimizeIRToolStripButton2
            // 
            this.m_btnOptimizeIRToolStripButton2.Name = "m_btnOptimizeIRToolStripButton2";
            this.m_btnOptimizeIRToolStripButton2.Text = "Optimize IRTool Strip Button2";
            this.m_btnOptimizeIRToolStripButton2.Click += this.m_btnOptimizeIRToolStripButton2_Click;
            // 
            // paramTimeConstant
            // 
            this.paramTimeConstant.Name = "paramTimeConstant";
            this.paramTimeConstant.Location = new System.Drawing.Point(3103, 519);
            this.paramTimeConstant.Size = new System.Drawing.Size(300, 150);
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Text = "Time Constant";
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(3103, 673);
            this.label28.Size = new System.Drawing.Size(110, 23);
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Text = "Lock-in";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3103, 700);
            this.label21.Size = new System.Drawing.Size(110, 23);
            // 
            // tbTimeConstant
            // 
            this.tbTimeConstant.Name = "tbTimeConstant";
            this.tbTimeConstant.Location = new System.Drawing.Point(3103, 727);
            this.tbTimeConstant.Size = new System.Drawing.Size(110, 23);
            this.tbTimeConstant.DataValue = new Lorvovia.Metric.DataValue("0 s");
            this.tbTimeConstant.RangeMin = 0D;
            this.tbTimeConstant.ValueUpdated += this.tbTimeConstant_ValueUpdated;
            // 
            // chkUseImagingTimeConstant
            // 
            this.chkUseImagingTimeConstant.Name = "chkUseImagingTimeConstant";
            this.chkUseImagingTimeConstant.Text = "Use Imaging Time Constant";
            this.chkUseImagingTimeConstant.AutoSize = true;
            this.chkUseImagingTimeConstant.Location = new System.Drawing.Point(3103, 754);
            this.chkUseImagingTimeConstant.Size = new System.Drawing.Size(110, 23);
            this.chkUseImagingTimeConstant.CheckedChanged += this.chkUseImagingTimeConstant_CheckedChanged;
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Text = "Harmonic";
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(3103, 781);
            this.label30.Size = new System.Drawing.Size(110, 23);
            // 
            // tbHarmonic
            // 
            this.tbHarmonic.Name = "tbHarmonic";
            this.tbHarmonic.Location = new System.Drawing.Point(3103, 808);
            this.tbHarmonic.Size = new System.Drawing.Size(110, 23);
            this.tbHarmonic.TextChanged += this.tbHarmonic_TextChanged;
            // 
            // paramUseSpectraCoaveraging
            // 
            this.paramUseSpectraCoaveraging.Name = "paramUseSpectraCoaveraging";
            this.paramUseSpectraCoaveraging.Location = new System.Drawing.Point(3103, 835);
            this.paramUseSpectraCoaveraging.Size = new System.Drawing.Size(300, 150);
            // 
            // chkUseSpectraCoaveraging
            // 
            this.chkUseSpectraCoaveraging.Name = "chkUseSpectraCoaveraging";
            this.chkUseSpectraCoaveraging.Text = "Use Spectra Coaveraging";
            this.chkUseSpectraCoaveraging.AutoSize = true;
            this.chkUseSpectraCoaveraging.Location = new System.Drawing.Point(3413, 3);
            this.chkUseSpectraCoaveraging.Size = new System.Drawing.Size(110, 23);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Text = "Co-average Spectra";
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(3413, 30);
            this.label32.Size = new System.Drawing.Size(110, 23);
            // 
            // paramUseMinOffset
            // 
            this.paramUseMinOffset.Name = "paramUseMinOffset";
            this.paramUseMinOffset.Location = new System.Drawing.Point(3413, 57);
            this.paramUseMinOffset.Size = new System.Drawing.Size(300, 150);
            // 
            // chkUseMinOffset
            // 
            this.chkUseMinOffset.Name = "chkUseMinOffset";
            this.chkUseMinOffset.Text = "Use Min Offset";
            this.chkUseMinOffset.AutoSize = true;
            this.chkUseMinOffset.Location = new System.Drawing.Point(3413, 211);
            this.chkUseMinOffset.Size = new System.Drawing.Size(110, 23);
            this.chkUseMinOffset.CheckedChanged += this.chkUseMinOffset_CheckedChanged;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Text = "Min Offset";
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(3413, 238);
            this.label33.Size = new System.Drawing.Size(110, 23);
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.Location = new System.Drawing.Point(3413, 265);
            this.paramProbePower.Size = new System.Drawing.Size(300, 150);
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Text = "Probe Power";
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(3413, 419);
            this.label34.Size = new System.Drawing.Size(110, 23);
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Location = new System.Drawing.Point(3413, 446);
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.Location = new System.Drawing.Point(3413, 473);
            this.paramMirageDetector.Size = new System.Drawing.Size(300, 150);
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Text = "Detector Gain";
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(3413, 627);
            this.label36.Size = new System.Drawing.Size(110, 23);
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Location = new System.Drawing.Point(3413, 654);
            this.cbDetectorGain.Size = new System.Drawing.Size(110, 23);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // btnAlignLaserToProbe
            // 
            this.btnAlignLaserToProbe.Name = "btnAlignLaserToProbe";
            this.btnAlignLaserToProbe.Text = "Align Laser To Probe";
            this.btnAlignLaserToProbe.Click += this.btnAlignLaserToProbe_Click;
            // 
            // paramPLLStatus
            // 
            this.paramPLLStatus.Name = "paramPLLStatus";
            this.paramPLLStatus.Location = new System.Drawing.Point(3413, 681);
            this.paramPLLStatus.Size = new System.Drawing.Size(300, 150);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Location = new System.Drawing.Point(3413, 835);
            this.pictureBox1.Size = new System.Drawing.Size(300, 150);
            // 
            // m_chkPowerFlattening
            // 
            this.m_chkPowerFlattening.Name = "m_chkPowerFlattening";
            this.m_chkPowerFlattening.Text = "Power Flattening";
            this.m_chkPowerFlattening.AutoSize = true;
            this.m_chkPowerFlattening.Location = new System.Drawing.Point(3723, 3);
            this.m_chkPowerFlattening.Size = new System.Drawing.Size(110, 23);
            this.m_chkPowerFlattening.CheckedChanged += this.m_chkPowerFlattening_CheckedChanged;
            // 
            // m_cbPowerFlatteningOversample
            // 
            this.m_cbPowerFlatteningOversample.Name = "m_cbPowerFlatteningOversample";
            this.m_cbPowerFlatteningOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbPowerFlatteningOversample.Location = new System.Drawing.Point(3723, 30);
            this.m_cbPowerFlatteningOversample.Size = new System.Drawing.Size(110, 23);
            this.m_cbPowerFlatteningOversample.SelectedIndexChanged += this.m_cbPowerFlatteningOversample_SelectedIndexChanged;
            // 
            // label37
            // 
            this.label37.Name = "label37";
            this.label37.Text = "Target Amplitude";
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(3723, 57);
            this.label37.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbTargetAmplitude
            // 
            this.m_tbTargetAmplitude.Name = "m_tbTargetAmplitude";
            this.m_tbTargetAmplitude.DataValue = new Lorvovia.Metric.DataValue("0 V");
            this.m_tbTargetAmplitude.Location = new System.Drawing.Point(3723, 84);
            this.m_tbTargetAmplitude.Size = new System.Drawing.Size(110, 23);
            this.m_tbTargetAmplitude.ValueUpdated += this.m_tbTargetAmplitude_ValueUpdated;
            // 
            // label38
            // 
            this.label38.Name = "label38";
            this.label38.Text = "Adjust Iterations";
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(3723, 111);
            this.label38.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbAdjustIterations
            // 
            this.m_tbAdjustIterations.Name = "m_tbAdjustIterations";
            this.m_tbAdjustIterations.DataValue = new Lorvovia.Metric.DataValue("0");
            this.m_tbAdjustIterations.Location = new System.Drawing.Point(3723, 138);
            this.m_tbAdjustIterations.Size = new System.Drawing.Size(110, 23);
            this.m_tbAdjustIterations.ValueUpdated += this.m_tbAdjustIterations_ValueUpdated;
            // 
            // label39
            // 
            this.label39.Name = "label39";
            this.label39.Text = "Min Attenuation";
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(3723, 165);
            this.label39.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbMinAttenuation
            // 
            this.m_tbMinAttenuation.Name = "m_tbMinAttenuation";
            this.m_tbMinAttenuation.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.m_tbMinAttenuation.Location = new System.Drawing.Point(3723, 192);
            this.m_tbMinAttenuation.Size = new System.Drawing.Size(110, 23);
            this.m_tbMinAttenuation.ValueUpdated += this.m_tbMinAttenuation_ValueUpdated;
            // 
            // label40
            // 
            this.label40.Name = "label40";
            this.label40.Text = "Tracking Gain";
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(3723, 219);
            this.label40.Size = new System.Drawing.Size(110, 23);
            // 
            // m_tbTrackingGain
            // 
            this.m_tbTrackingGain.Name = "m_tbTrackingGain";
            this.m_tbTrackingGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.m_tbTrackingGain.Location = new System.Drawing.Point(3723, 246);
            this.m_tbTrackingGain.Size = new System.Drawing.Size(110, 23);
            this.m_tbTrackingGain.ValueUpdated += this.m_tbTrackingGain_ValueUpdated;
            // 
            // m_graphDeflection
            // 
            this.m_graphDeflection.XAxes.Add(this.m_xAxisDeflection);
            this.m_graphDeflection.XAxes.Add(this.xAxis1);
            this.m_graphDeflection.YAxes.Add(this.yAxis1);
            this.m_graphDeflection.YAxes.Add(this.yAxis4);
            this.waveformPlot1.XAxis = this.m_xAxisDeflection;
            this.waveformPlot1.YAxis = this.yAxis1;
            this.m_graphDeflection.Plots.Add(this.waveformPlot1);
            this.waveformPlot2.XAxis = this.xAxis1;
            this.waveformPlot2.YAxis = this.yAxis4;
            this.m_graphDeflection.Plots.Add(this.waveformPlot2);
            this.xyCursor1.Plot = this.waveformPlot1;
            this.m_graphDeflection.Cursors.Add(this.xyCursor1);
            this.xyCursor2.Plot = this.waveformPlot1;
            this.m_graphDeflection.Cursors.Add(this.xyCursor2);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnStartLaser,
            this.m_btnStopLaser,
            this.m_btnAcquire,
            this.m_btnCancel,
            this.toolStripSeparator1,
            this.m_btnArray,
            this.m_btnAlignLaser,
            this.m_btnAlignLaserComplete,
            this.m_btnOptimizeIRToolStripButton,
            this.m_tbSpectrumCount,
            this.m_lblSpectrumCount,
            this.btnPulseTune,
            this.btnIRSettings,
            this.toolStripSeparator2,
            this.toolStripSeparator3,
            this.toolStripSeparator5,
            this.cbIRSpectrumMode,
            this.m_btnOptimizeIRToolStripButton2,
            this.btnAlignLaserToProbe});
            // 
            // ControlPanelIR
            // 
            // the tool strip first: in front of the controls laid out under it
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.m_graphDeflection);
            this.Controls.Add(this.m_defMeter);
            this.Controls.Add(this.m_fftMeter);
            this.Controls.Add(this.m_btnReset);
            this.Controls.Add(this.m_graphFFT);
            this.Controls.Add(this.m_gbMeter);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.m_ledLaser);
            this.Controls.Add(this.m_trkGain);
            this.Controls.Add(this.m_lblAmp);
            this.Controls.Add(this.m_lblPeak);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.m_gbGeneral);
            this.Controls.Add(this.m_layoutGeneral);
            this.Controls.Add(this.flowPanelGeneralIRParams);
            this.Controls.Add(this.m_paramWavenumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_tbWavenumber);
            this.Controls.Add(this.m_paramOversample);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.m_cbOversample);
            this.Controls.Add(this.m_paramPulseRate);
            this.Controls.Add(this.m_lblPulseRate);
            this.Controls.Add(this.m_tbPulseRate);
            this.Controls.Add(this.m_paramLaserPower);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_tbLaserPower);
            this.Controls.Add(this.m_paramDutyCycle);
            this.Controls.Add(this.m_lblDutyCycle);
            this.Controls.Add(this.m_tbDutyCycle);
            this.Controls.Add(this.m_paramPolarization);
            this.Controls.Add(this.m_tbPolarization);
            this.Controls.Add(this.m_lblPolarization);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.m_paramFreqSearchLoc);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.m_tbFreqSearchLoc);
            this.Controls.Add(this.m_paramFreqSearchWidth);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.m_tbFreqSearchWidth);
            this.Controls.Add(this.m_paramBandPassEn);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.m_chkBandPassEn);
            this.Controls.Add(this.m_paramBandPassFilterForce);
            this.Controls.Add(this.m_tbBandPassFilterForce);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.m_paramIRImagingEnabled);
            this.Controls.Add(this.m_chkIRImagingEnabled);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.m_gbSpectra);
            this.Controls.Add(this.m_layoutSpectra);
            this.Controls.Add(this.m_paramSpectraSize);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.m_rbResPt);
            this.Controls.Add(this.m_tbSpectraSize);
            this.Controls.Add(this.m_paramSpectraPointRes);
            this.Controls.Add(this.m_tbSpectraPointRes);
            this.Controls.Add(this.m_rbSpectraPointRes);
            this.Controls.Add(this.m_labelSpectraPointRes);
            this.Controls.Add(this.m_paramStartWavenumber);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.m_tbStartWavenumber);
            this.Controls.Add(this.m_paramEndWavenumber);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.m_tbEndWavenumber);
            this.Controls.Add(this.m_paramSpectraOversample);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.m_cbSpectraOversample);
            this.Controls.Add(this.m_paramMultiInfo1);
            this.Controls.Add(this.m_labelMultiInfo1);
            this.Controls.Add(this.m_paramMultiInfo2);
            this.Controls.Add(this.m_labelMultiInfo2);
            this.Controls.Add(this.m_gbPowerMaximizer);
            this.Controls.Add(this.m_layoutPowerMaximizer);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.m_tbPowerMaxAttenuation);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.m_tbPowerMaxRefWavenum);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.m_chkPowerMaxEnabled);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.m_paramKeepRawData);
            this.Controls.Add(this.m_chkKeepRawData);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.m_paramEnableMulti);
            this.Controls.Add(this.m_chkEnableMulti);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.m_paramLaserPowerDiscrete);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.m_cbLaserPowerDiscrete);
            this.Controls.Add(this.m_paramPulseWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_tbPulseWidth);
            this.Controls.Add(this.m_paramLaserStatus);
            this.Controls.Add(this.m_labelLaserStatus);
            this.Controls.Add(this.m_parameterPowerMaxHysteresis);
            this.Controls.Add(this.m_tbHysteresisThreshold);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.paramTimeDelay);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.m_tbTimeDelay);
            this.Controls.Add(this.paramTimeWindow);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.m_tbTimeWindow);
            this.Controls.Add(this.paramTimeWindowEnable);
            this.Controls.Add(this.m_chkTimeWindowEnabled);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.btnIRFocusUp);
            this.Controls.Add(this.btnIRFocusDn);
            this.Controls.Add(this.paramEnhancedEn);
            this.Controls.Add(this.m_chkEnhancedMode);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.btnEnhancedConfig);
            this.Controls.Add(this.btnMultiConfig);
            this.Controls.Add(this.m_paramMultiInfo3);
            this.Controls.Add(this.m_labelMultiInfo3);
            this.Controls.Add(this.btnTimeWindowConfig);
            this.Controls.Add(this.m_paramPolarizationDiscrete);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.m_cbPolarizationDiscrete);
            this.Controls.Add(this.m_rbPulseWidth);
            this.Controls.Add(this.m_rbDutyCycle);
            this.Controls.Add(this.lblIRFocusPos);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.tableLayoutPanel8);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.paramIRFocus);
            this.Controls.Add(this.tableLayoutPanel9);
            this.Controls.Add(this.paramBackgroundOption);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbBackgroundOption);
            this.Controls.Add(this.paramTimeConstant);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tbTimeConstant);
            this.Controls.Add(this.chkUseImagingTimeConstant);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.tbHarmonic);
            this.Controls.Add(this.paramUseSpectraCoaveraging);
            this.Controls.Add(this.chkUseSpectraCoaveraging);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.paramUseMinOffset);
            this.Controls.Add(this.chkUseMinOffset);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.paramProbePower);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.cbProbePowerDiscrete);
            this.Controls.Add(this.paramMirageDetector);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.cbDetectorGain);
            this.Controls.Add(this.paramPLLStatus);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_chkPowerFlattening);
            this.Controls.Add(this.m_cbPowerFlatteningOversample);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.m_tbTargetAmplitude);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.m_tbAdjustIterations);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.m_tbMinAttenuation);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.m_tbTrackingGain);
            this.EnabledChanged += this.ControlPanelIR_EnabledChanged;
            this.Load += this.ControlPanelIR_Load;
            this.VisibleChanged += this.ControlPanelIR_VisibleChanged;
            this.AutoScroll = true;
            this.Name = "ControlPanelIR";
            this.Size = new System.Drawing.Size(4043, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // the power-flattening settings, which the pieces handle but don't declare
        private System.Windows.Forms.CheckBox m_chkPowerFlattening;
        private System.Windows.Forms.ComboBox m_cbPowerFlatteningOversample;
        private System.Windows.Forms.Label label37;
        private Lorvovia.Metric.DataTextBox m_tbTargetAmplitude;
        private System.Windows.Forms.Label label38;
        private Lorvovia.Metric.DataTextBox m_tbAdjustIterations;
        private System.Windows.Forms.Label label39;
        private Lorvovia.Metric.DataTextBox m_tbMinAttenuation;
        private System.Windows.Forms.Label label40;
        private Lorvovia.Metric.DataTextBox m_tbTrackingGain;
    }
}
