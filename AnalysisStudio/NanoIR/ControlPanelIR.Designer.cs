// Layout written for the pieces of ControlPanelIR, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold. The meter's graphs keep the one x and y axis each ControlTAGraph has: the code puts
// its plots (deflection and laser power, FFT) and cursors on those.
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
            this.m_defMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_fftMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_graphFFT = new Lorvovia.Controls.ControlTAGraph();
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
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusTimer
            // 
            this.statusTimer.Tick += this.statusTimer_Tick;
            // 
            // m_graphDeflection
            // 
            this.m_graphDeflection.Name = "m_graphDeflection";
            this.m_graphDeflection.Location = new System.Drawing.Point(110, 18);
            this.m_graphDeflection.Size = new System.Drawing.Size(228, 150); // as the FFT graph: under Mono 148 px hold a plot area its y caption ("IR Amplitude", 84 px) stands beside whole
            this.m_graphDeflection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // m_defMeter
            // 
            this.m_defMeter.Name = "m_defMeter";
            this.m_defMeter.Location = new System.Drawing.Point(64, 18);
            this.m_defMeter.Size = new System.Drawing.Size(18, 268);
            // 
            // m_fftMeter
            // 
            this.m_fftMeter.Name = "m_fftMeter";
            this.m_fftMeter.Location = new System.Drawing.Point(86, 18);
            this.m_fftMeter.Size = new System.Drawing.Size(19, 268);
            // 
            // m_btnReset
            // 
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Location = new System.Drawing.Point(6, 300);
            this.m_btnReset.Size = new System.Drawing.Size(52, 22);
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.Click += this.m_btnReset_Click;
            // 
            // m_graphFFT
            // 
            this.m_graphFFT.Name = "m_graphFFT";
            this.m_graphFFT.Location = new System.Drawing.Point(110, 172);
            this.m_graphFFT.Size = new System.Drawing.Size(228, 150);
            this.m_graphFFT.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.m_gbMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMeter.Size = new System.Drawing.Size(344, 327);
            this.m_gbMeter.Controls.Add(this.label12);
            this.m_gbMeter.Controls.Add(this.m_ledLaser);
            this.m_gbMeter.Controls.Add(this.m_trkGain);
            this.m_gbMeter.Controls.Add(this.m_btnReset);
            this.m_gbMeter.Controls.Add(this.m_defMeter);
            this.m_gbMeter.Controls.Add(this.m_fftMeter);
            this.m_gbMeter.Controls.Add(this.m_lblPeak);
            this.m_gbMeter.Controls.Add(this.m_lblAmp);
            this.m_gbMeter.Controls.Add(this.m_graphDeflection);
            this.m_gbMeter.Controls.Add(this.m_graphFFT);
            this.m_gbMeter.Text = "Meter";
            this.m_gbMeter.Resize += this.m_gbMeter_Resize;
            // 
            // m_btnStartLaser
            // 
            this.m_btnStartLaser.Name = "m_btnStartLaser";
            this.m_btnStartLaser.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnStartLaser.Text = "Start Laser";
            this.m_btnStartLaser.Click += this.m_btnStartLaser_Click;
            // 
            // m_btnStopLaser
            // 
            this.m_btnStopLaser.Name = "m_btnStopLaser";
            this.m_btnStopLaser.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnStopLaser.Text = "Stop Laser";
            this.m_btnStopLaser.Visible = false;
            this.m_btnStopLaser.Click += this.m_btnStopLaser_Click;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Name = "toolStrip2";
            // 
            // m_btnAcquire
            // 
            this.m_btnAcquire.Name = "m_btnAcquire";
            this.m_btnAcquire.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnAcquire.Text = "Acquire";
            this.m_btnAcquire.Click += this.m_btnAcquire_Click;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(6, 18);
            this.label12.Text = "Laser";
            this.label12.AutoSize = true;
            // 
            // m_ledLaser
            // 
            this.m_ledLaser.Name = "m_ledLaser";
            this.m_ledLaser.Location = new System.Drawing.Point(44, 18);
            this.m_ledLaser.Size = new System.Drawing.Size(14, 14);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_btnArray
            // 
            this.m_btnArray.Name = "m_btnArray";
            this.m_btnArray.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnArray.Text = "Array";
            this.m_btnArray.Click += this.m_btnArray_Click;
            // 
            // m_btnAlignLaser
            // 
            this.m_btnAlignLaser.Name = "m_btnAlignLaser";
            this.m_btnAlignLaser.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnAlignLaser.Text = "Align Laser";
            this.m_btnAlignLaser.Click += this.m_btnAlignLaser_Click;
            // 
            // m_btnAlignLaserComplete
            // 
            this.m_btnAlignLaserComplete.Name = "m_btnAlignLaserComplete";
            this.m_btnAlignLaserComplete.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnAlignLaserComplete.Text = "Align Laser Complete";
            this.m_btnAlignLaserComplete.Click += this.m_btnAlignLaserComplete_Click;
            // 
            // m_btnOptimizeIRToolStripButton
            // 
            this.m_btnOptimizeIRToolStripButton.Name = "m_btnOptimizeIRToolStripButton";
            this.m_btnOptimizeIRToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnOptimizeIRToolStripButton.Text = "Optimize";
            this.m_btnOptimizeIRToolStripButton.Click += this.m_btnOptimizeIRToolStripButton_Click;
            // 
            // m_tbSpectrumCount
            // 
            this.m_tbSpectrumCount.Name = "m_tbSpectrumCount";
            this.m_tbSpectrumCount.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_tbSpectrumCount.Size = new System.Drawing.Size(24, 23);
            this.m_tbSpectrumCount.Text = "1";
            // 
            // m_lblSpectrumCount
            // 
            this.m_lblSpectrumCount.Name = "m_lblSpectrumCount";
            this.m_lblSpectrumCount.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_lblSpectrumCount.Text = "spectrum";
            // 
            // m_trkGain
            // 
            this.m_trkGain.Name = "m_trkGain";
            this.m_trkGain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.m_trkGain.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_trkGain.Location = new System.Drawing.Point(6, 38);
            this.m_trkGain.Size = new System.Drawing.Size(45, 255);
            this.m_trkGain.MouseUp += this.m_trkGain_MouseUp;
            this.m_trkGain.Scroll += this.m_trkGain_Scroll;
            // 
            // m_lblAmp
            // 
            this.m_lblAmp.Name = "m_lblAmp";
            this.m_lblAmp.Location = new System.Drawing.Point(86, 288); // under the meters beside Peak, in their small font as the first commit's meter (ControlDualPlotMeter)
            this.m_lblAmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.m_lblAmp.Text = "Amp";
            this.m_lblAmp.AutoSize = true;
            // 
            // m_lblPeak
            // 
            this.m_lblPeak.Name = "m_lblPeak";
            this.m_lblPeak.Location = new System.Drawing.Point(60, 288);
            this.m_lblPeak.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
            this.m_lblPeak.Text = "Peak";
            this.m_lblPeak.AutoSize = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.m_gbMeter, 0, 0);
            this.tableLayoutPanel5.SetRowSpan(this.m_gbMeter, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_gbGeneral, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_gbSpectra, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_gbPowerMaximizer, 1, 1);
            this.tableLayoutPanel5.SetColumnSpan(this.m_gbPowerMaximizer, 2);
            // 
            // m_gbGeneral
            // 
            this.m_gbGeneral.Name = "m_gbGeneral";
            this.m_gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbGeneral.Controls.Add(this.m_layoutGeneral);
            this.m_gbGeneral.Text = "General";
            // 
            // m_layoutGeneral
            // 
            this.m_layoutGeneral.Name = "m_layoutGeneral";
            this.m_layoutGeneral.AutoSize = true;
            this.m_layoutGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutGeneral.ColumnCount = 1;
            this.m_layoutGeneral.Controls.Add(this.flowPanelGeneralIRParams, 0, 0);
            this.m_layoutGeneral.Controls.Add(this.flowLayoutPanel2, 0, 1);
            this.m_layoutGeneral.Location = new System.Drawing.Point(3, 16);
            // 
            // flowPanelGeneralIRParams
            // 
            this.flowPanelGeneralIRParams.Name = "flowPanelGeneralIRParams";
            this.flowPanelGeneralIRParams.AutoSize = true;
            this.flowPanelGeneralIRParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanelGeneralIRParams.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelGeneralIRParams.WrapContents = false;
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramWavenumber);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramOversample);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramPulseRate);
            this.flowPanelGeneralIRParams.Controls.Add(this.paramPLLStatus);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramLaserPower);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramLaserPowerDiscrete);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_parameterPowerMaxHysteresis);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramPulseWidth);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramDutyCycle);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramPolarization);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramPolarizationDiscrete);
            this.flowPanelGeneralIRParams.Controls.Add(this.paramProbePower);
            this.flowPanelGeneralIRParams.Controls.Add(this.paramMirageDetector);
            this.flowPanelGeneralIRParams.Controls.Add(this.m_paramLaserStatus);
            this.flowPanelGeneralIRParams.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_paramWavenumber
            // 
            this.m_paramWavenumber.Name = "m_paramWavenumber";
            this.m_paramWavenumber.AutoSize = true;
            this.m_paramWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramWavenumber.ColumnCount = 2;
            this.m_paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramWavenumber.Controls.Add(this.label1, 0, 0);
            this.m_paramWavenumber.Controls.Add(this.m_tbWavenumber, 1, 0);
            this.m_paramWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Text = "Wavenumber";
            this.label1.AutoSize = true;
            // 
            // m_tbWavenumber
            // 
            this.m_tbWavenumber.Name = "m_tbWavenumber";
            this.m_tbWavenumber.Size = new System.Drawing.Size(104, 20);
            this.m_tbWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1450 cm-1");
            this.m_tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbWavenumber.ValueUpdated += this.m_tbWavenumber_ValueUpdated;
            // 
            // m_paramOversample
            // 
            this.m_paramOversample.Name = "m_paramOversample";
            this.m_paramOversample.AutoSize = true;
            this.m_paramOversample.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramOversample.ColumnCount = 2;
            this.m_paramOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramOversample.Controls.Add(this.label19, 0, 0);
            this.m_paramOversample.Controls.Add(this.m_cbOversample, 1, 0);
            this.m_paramOversample.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.Text = "Co-averages";
            this.label19.AutoSize = true;
            // 
            // m_cbOversample
            // 
            this.m_cbOversample.Name = "m_cbOversample";
            this.m_cbOversample.Size = new System.Drawing.Size(104, 21);
            this.m_cbOversample.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbOversample.SelectedIndexChanged += this.m_cbOversample_SelectedIndexChanged;
            // 
            // m_paramPulseRate
            // 
            this.m_paramPulseRate.Name = "m_paramPulseRate";
            this.m_paramPulseRate.AutoSize = true;
            this.m_paramPulseRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPulseRate.ColumnCount = 2;
            this.m_paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramPulseRate.Controls.Add(this.m_lblPulseRate, 0, 0);
            this.m_paramPulseRate.Controls.Add(this.m_tbPulseRate, 1, 0);
            this.m_paramPulseRate.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_lblPulseRate
            // 
            this.m_lblPulseRate.Name = "m_lblPulseRate";
            this.m_lblPulseRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPulseRate.Text = "Pulse Rate";
            this.m_lblPulseRate.AutoSize = true;
            // 
            // m_tbPulseRate
            // 
            this.m_tbPulseRate.Name = "m_tbPulseRate";
            this.m_tbPulseRate.Size = new System.Drawing.Size(104, 20);
            this.m_tbPulseRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbPulseRate.ValueUpdated += this.m_tbPulseRate_ValueUpdated;
            // 
            // m_paramLaserPower
            // 
            this.m_paramLaserPower.Name = "m_paramLaserPower";
            this.m_paramLaserPower.AutoSize = true;
            this.m_paramLaserPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramLaserPower.ColumnCount = 2;
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramLaserPower.Controls.Add(this.label2, 0, 0);
            this.m_paramLaserPower.Controls.Add(this.m_tbLaserPower, 1, 0);
            this.m_paramLaserPower.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramLaserPower.Visible = false;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Text = "Power";
            this.label2.AutoSize = true;
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.Size = new System.Drawing.Size(104, 20);
            this.m_tbLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("50 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            this.m_tbLaserPower.ValueUpdated += this.m_tbLaserPower_ValueUpdated;
            // 
            // m_paramDutyCycle
            // 
            this.m_paramDutyCycle.Name = "m_paramDutyCycle";
            this.m_paramDutyCycle.AutoSize = true;
            this.m_paramDutyCycle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramDutyCycle.ColumnCount = 3;
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramDutyCycle.Controls.Add(this.m_rbDutyCycle, 0, 0);
            this.m_paramDutyCycle.Controls.Add(this.m_lblDutyCycle, 1, 0);
            this.m_paramDutyCycle.Controls.Add(this.m_tbDutyCycle, 2, 0);
            this.m_paramDutyCycle.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_lblDutyCycle
            // 
            this.m_lblDutyCycle.Name = "m_lblDutyCycle";
            this.m_lblDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDutyCycle.Text = "Duty Cycle";
            this.m_lblDutyCycle.AutoSize = true;
            // 
            // m_tbDutyCycle
            // 
            this.m_tbDutyCycle.Name = "m_tbDutyCycle";
            this.m_tbDutyCycle.Size = new System.Drawing.Size(104, 20);
            this.m_tbDutyCycle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.m_tbDutyCycle.RangeMin = 0D;
            this.m_tbDutyCycle.RangeMax = 100D;
            this.m_tbDutyCycle.ValueUpdated += this.m_tbDutyCycle_ValueUpdated;
            // 
            // m_paramPolarization
            // 
            this.m_paramPolarization.Name = "m_paramPolarization";
            this.m_paramPolarization.AutoSize = true;
            this.m_paramPolarization.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPolarization.ColumnCount = 2;
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramPolarization.Controls.Add(this.m_lblPolarization, 0, 0);
            this.m_paramPolarization.Controls.Add(this.m_tbPolarization, 1, 0);
            this.m_paramPolarization.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramPolarization.Visible = false;
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.Size = new System.Drawing.Size(104, 20);
            this.m_tbPolarization.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPolarization.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.m_tbPolarization.RangeMin = -90D;
            this.m_tbPolarization.RangeMax = 90D;
            this.m_tbPolarization.ValueUpdated += this.m_tbPolarization_ValueUpdated;
            // 
            // m_lblPolarization
            // 
            this.m_lblPolarization.Name = "m_lblPolarization";
            this.m_lblPolarization.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPolarization.Text = "Polarization";
            this.m_lblPolarization.AutoSize = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.WrapContents = false;
            this.flowLayoutPanel2.Controls.Add(this.m_paramFreqSearchLoc);
            this.flowLayoutPanel2.Controls.Add(this.m_paramFreqSearchWidth);
            this.flowLayoutPanel2.Controls.Add(this.m_paramBandPassEn);
            this.flowLayoutPanel2.Controls.Add(this.m_paramBandPassFilterForce);
            this.flowLayoutPanel2.Controls.Add(this.m_paramIRImagingEnabled);
            this.flowLayoutPanel2.Controls.Add(this.paramTimeWindowEnable);
            this.flowLayoutPanel2.Controls.Add(this.paramTimeDelay);
            this.flowLayoutPanel2.Controls.Add(this.paramTimeWindow);
            this.flowLayoutPanel2.Controls.Add(this.paramEnhancedEn);
            this.flowLayoutPanel2.Controls.Add(this.paramIRFocus);
            this.flowLayoutPanel2.Controls.Add(this.paramTimeConstant);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_paramFreqSearchLoc
            // 
            this.m_paramFreqSearchLoc.Name = "m_paramFreqSearchLoc";
            this.m_paramFreqSearchLoc.AutoSize = true;
            this.m_paramFreqSearchLoc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramFreqSearchLoc.ColumnCount = 2;
            this.m_paramFreqSearchLoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramFreqSearchLoc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramFreqSearchLoc.Controls.Add(this.label17, 0, 0);
            this.m_paramFreqSearchLoc.Controls.Add(this.m_tbFreqSearchLoc, 1, 0);
            this.m_paramFreqSearchLoc.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.Text = "Search Frequency";
            this.label17.AutoSize = true;
            // 
            // m_tbFreqSearchLoc
            // 
            this.m_tbFreqSearchLoc.Name = "m_tbFreqSearchLoc";
            this.m_tbFreqSearchLoc.Size = new System.Drawing.Size(104, 20);
            this.m_tbFreqSearchLoc.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbFreqSearchLoc.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbFreqSearchLoc.RangeMin = 0D;
            this.m_tbFreqSearchLoc.ValueUpdated += this.m_tbFreqSearchLoc_ValueUpdated;
            // 
            // m_paramFreqSearchWidth
            // 
            this.m_paramFreqSearchWidth.Name = "m_paramFreqSearchWidth";
            this.m_paramFreqSearchWidth.AutoSize = true;
            this.m_paramFreqSearchWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramFreqSearchWidth.ColumnCount = 2;
            this.m_paramFreqSearchWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramFreqSearchWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramFreqSearchWidth.Controls.Add(this.label14, 0, 0);
            this.m_paramFreqSearchWidth.Controls.Add(this.m_tbFreqSearchWidth, 1, 0);
            this.m_paramFreqSearchWidth.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.Text = "Search Width";
            this.label14.AutoSize = true;
            // 
            // m_tbFreqSearchWidth
            // 
            this.m_tbFreqSearchWidth.Name = "m_tbFreqSearchWidth";
            this.m_tbFreqSearchWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbFreqSearchWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbFreqSearchWidth.DataValue = new Lorvovia.Metric.DataValue("50 kHz");
            this.m_tbFreqSearchWidth.RangeMin = 0D;
            this.m_tbFreqSearchWidth.ValueUpdated += this.m_tbFreqSearchWidth_ValueUpdated;
            // 
            // m_paramBandPassEn
            // 
            this.m_paramBandPassEn.Name = "m_paramBandPassEn";
            this.m_paramBandPassEn.AutoSize = true;
            this.m_paramBandPassEn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramBandPassEn.ColumnCount = 2;
            this.m_paramBandPassEn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramBandPassEn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramBandPassEn.Controls.Add(this.label20, 0, 0);
            this.m_paramBandPassEn.Controls.Add(this.m_chkBandPassEn, 1, 0);
            this.m_paramBandPassEn.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label20
            // 
            this.label20.Name = "label20";
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.Text = "Band Pass";
            this.label20.AutoSize = true;
            // 
            // m_chkBandPassEn
            // 
            this.m_chkBandPassEn.Name = "m_chkBandPassEn";
            this.m_chkBandPassEn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkBandPassEn.Text = "";
            this.m_chkBandPassEn.AutoSize = true;
            this.m_chkBandPassEn.CheckedChanged += this.m_chkBandPassEn_CheckedChanged;
            // 
            // m_paramBandPassFilterForce
            // 
            this.m_paramBandPassFilterForce.Name = "m_paramBandPassFilterForce";
            this.m_paramBandPassFilterForce.AutoSize = true;
            this.m_paramBandPassFilterForce.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramBandPassFilterForce.ColumnCount = 2;
            this.m_paramBandPassFilterForce.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramBandPassFilterForce.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramBandPassFilterForce.Controls.Add(this.label23, 0, 0);
            this.m_paramBandPassFilterForce.Controls.Add(this.m_tbBandPassFilterForce, 1, 0);
            this.m_paramBandPassFilterForce.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbBandPassFilterForce
            // 
            this.m_tbBandPassFilterForce.Name = "m_tbBandPassFilterForce";
            this.m_tbBandPassFilterForce.Size = new System.Drawing.Size(104, 20);
            this.m_tbBandPassFilterForce.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbBandPassFilterForce.DataValue = new Lorvovia.Metric.DataValue("50 %");
            this.m_tbBandPassFilterForce.RangeMin = 0D;
            this.m_tbBandPassFilterForce.RangeMax = 100D;
            this.m_tbBandPassFilterForce.ValueUpdated += this.m_tbBandPassFilterForce_ValueUpdated;
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label23.Text = "Filter Force";
            this.label23.AutoSize = true;
            // 
            // m_paramIRImagingEnabled
            // 
            this.m_paramIRImagingEnabled.Name = "m_paramIRImagingEnabled";
            this.m_paramIRImagingEnabled.AutoSize = true;
            this.m_paramIRImagingEnabled.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramIRImagingEnabled.ColumnCount = 2;
            this.m_paramIRImagingEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramIRImagingEnabled.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramIRImagingEnabled.Controls.Add(this.label15, 0, 0);
            this.m_paramIRImagingEnabled.Controls.Add(this.m_chkIRImagingEnabled, 1, 0);
            this.m_paramIRImagingEnabled.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_chkIRImagingEnabled
            // 
            this.m_chkIRImagingEnabled.Name = "m_chkIRImagingEnabled";
            this.m_chkIRImagingEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkIRImagingEnabled.Text = "";
            this.m_chkIRImagingEnabled.AutoSize = true;
            this.m_chkIRImagingEnabled.CheckedChanged += this.m_chkIRImagingEnabled_CheckedChanged;
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.Text = "IR Imaging";
            this.label15.AutoSize = true;
            // 
            // m_gbSpectra
            // 
            this.m_gbSpectra.Name = "m_gbSpectra";
            this.m_gbSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbSpectra.Controls.Add(this.m_layoutSpectra);
            this.m_gbSpectra.Text = "Spectra";
            // 
            // m_layoutSpectra
            // 
            this.m_layoutSpectra.Name = "m_layoutSpectra";
            this.m_layoutSpectra.AutoSize = true;
            this.m_layoutSpectra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutSpectra.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_layoutSpectra.WrapContents = false;
            this.m_layoutSpectra.Controls.Add(this.m_paramSpectraSize);
            this.m_layoutSpectra.Controls.Add(this.m_paramSpectraPointRes);
            this.m_layoutSpectra.Controls.Add(this.m_paramStartWavenumber);
            this.m_layoutSpectra.Controls.Add(this.m_paramEndWavenumber);
            this.m_layoutSpectra.Controls.Add(this.m_paramSpectraOversample);
            this.m_layoutSpectra.Controls.Add(this.m_paramEnableMulti);
            this.m_layoutSpectra.Controls.Add(this.m_paramMultiInfo1);
            this.m_layoutSpectra.Controls.Add(this.m_paramMultiInfo2);
            this.m_layoutSpectra.Controls.Add(this.m_paramMultiInfo3);
            this.m_layoutSpectra.Controls.Add(this.m_paramKeepRawData);
            this.m_layoutSpectra.Controls.Add(this.paramUseSpectraCoaveraging);
            this.m_layoutSpectra.Controls.Add(this.paramUseMinOffset);
            this.m_layoutSpectra.Controls.Add(this.paramBackgroundOption);
            this.m_layoutSpectra.Location = new System.Drawing.Point(3, 16);
            // 
            // m_paramSpectraSize
            // 
            this.m_paramSpectraSize.Name = "m_paramSpectraSize";
            this.m_paramSpectraSize.AutoSize = true;
            this.m_paramSpectraSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramSpectraSize.ColumnCount = 3;
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramSpectraSize.Controls.Add(this.m_rbResPt, 0, 0);
            this.m_paramSpectraSize.Controls.Add(this.label9, 1, 0);
            this.m_paramSpectraSize.Controls.Add(this.m_tbSpectraSize, 2, 0);
            this.m_paramSpectraSize.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.Text = "Points";
            this.label9.AutoSize = true;
            // 
            // m_rbResPt
            // 
            this.m_rbResPt.Name = "m_rbResPt";
            this.m_rbResPt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbResPt.Text = "";
            this.m_rbResPt.AutoSize = true;
            this.m_rbResPt.AutoCheck = false;
            this.m_rbResPt.CheckedChanged += this.m_rbResPt_CheckedChanged;
            this.m_rbResPt.Click += this.m_rbResPt_Click;
            // 
            // m_tbSpectraSize
            // 
            this.m_tbSpectraSize.Name = "m_tbSpectraSize";
            this.m_tbSpectraSize.Size = new System.Drawing.Size(104, 20);
            this.m_tbSpectraSize.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("100");
            this.m_tbSpectraSize.RangeMin = 2D;
            this.m_tbSpectraSize.ValueUpdated += this.m_tbSpectraSize_ValueUpdated;
            // 
            // m_paramSpectraPointRes
            // 
            this.m_paramSpectraPointRes.Name = "m_paramSpectraPointRes";
            this.m_paramSpectraPointRes.AutoSize = true;
            this.m_paramSpectraPointRes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramSpectraPointRes.ColumnCount = 3;
            this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramSpectraPointRes.Controls.Add(this.m_rbSpectraPointRes, 0, 0);
            this.m_paramSpectraPointRes.Controls.Add(this.m_labelSpectraPointRes, 1, 0);
            this.m_paramSpectraPointRes.Controls.Add(this.m_tbSpectraPointRes, 2, 0);
            this.m_paramSpectraPointRes.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbSpectraPointRes
            // 
            this.m_tbSpectraPointRes.Name = "m_tbSpectraPointRes";
            this.m_tbSpectraPointRes.Size = new System.Drawing.Size(104, 20);
            this.m_tbSpectraPointRes.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1/pt");
            this.m_tbSpectraPointRes.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbSpectraPointRes.RangeMin = 0D;
            this.m_tbSpectraPointRes.ValueUpdated += this.m_tbSpectraPointRes_ValueUpdated;
            // 
            // m_rbSpectraPointRes
            // 
            this.m_rbSpectraPointRes.Name = "m_rbSpectraPointRes";
            this.m_rbSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbSpectraPointRes.MinimumSize = new System.Drawing.Size(100, 0);
            this.m_rbSpectraPointRes.Text = "Resolution";
            this.m_rbSpectraPointRes.AutoSize = true;
            this.m_rbSpectraPointRes.AutoCheck = false;
            this.m_rbSpectraPointRes.Click += this.m_rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelSpectraPointRes.MinimumSize = new System.Drawing.Size(100, 0);
            this.m_labelSpectraPointRes.Visible = false;
            this.m_labelSpectraPointRes.Text = "Resolution";
            this.m_labelSpectraPointRes.AutoSize = true;
            // 
            // m_paramStartWavenumber
            // 
            this.m_paramStartWavenumber.Name = "m_paramStartWavenumber";
            this.m_paramStartWavenumber.AutoSize = true;
            this.m_paramStartWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramStartWavenumber.ColumnCount = 2;
            this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramStartWavenumber.Controls.Add(this.label7, 0, 0);
            this.m_paramStartWavenumber.Controls.Add(this.m_tbStartWavenumber, 1, 0);
            this.m_paramStartWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.Text = "Start";
            this.label7.AutoSize = true;
            // 
            // m_tbStartWavenumber
            // 
            this.m_tbStartWavenumber.Name = "m_tbStartWavenumber";
            this.m_tbStartWavenumber.Size = new System.Drawing.Size(104, 20);
            this.m_tbStartWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.m_tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbStartWavenumber.ValueUpdated += this.m_tbStartWavenumber_ValueUpdated;
            // 
            // m_paramEndWavenumber
            // 
            this.m_paramEndWavenumber.Name = "m_paramEndWavenumber";
            this.m_paramEndWavenumber.AutoSize = true;
            this.m_paramEndWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramEndWavenumber.ColumnCount = 2;
            this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramEndWavenumber.Controls.Add(this.label13, 0, 0);
            this.m_paramEndWavenumber.Controls.Add(this.m_tbEndWavenumber, 1, 0);
            this.m_paramEndWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.Text = "End";
            this.label13.AutoSize = true;
            // 
            // m_tbEndWavenumber
            // 
            this.m_tbEndWavenumber.Name = "m_tbEndWavenumber";
            this.m_tbEndWavenumber.Size = new System.Drawing.Size(104, 20);
            this.m_tbEndWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.m_tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbEndWavenumber.ValueUpdated += this.m_tbEndWavenumber_ValueUpdated;
            // 
            // m_paramSpectraOversample
            // 
            this.m_paramSpectraOversample.Name = "m_paramSpectraOversample";
            this.m_paramSpectraOversample.AutoSize = true;
            this.m_paramSpectraOversample.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramSpectraOversample.ColumnCount = 2;
            this.m_paramSpectraOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramSpectraOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramSpectraOversample.Controls.Add(this.label16, 0, 0);
            this.m_paramSpectraOversample.Controls.Add(this.m_cbSpectraOversample, 1, 0);
            this.m_paramSpectraOversample.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.Text = "Co-averages";
            this.label16.AutoSize = true;
            // 
            // m_cbSpectraOversample
            // 
            this.m_cbSpectraOversample.Name = "m_cbSpectraOversample";
            this.m_cbSpectraOversample.Size = new System.Drawing.Size(104, 21);
            this.m_cbSpectraOversample.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbSpectraOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbSpectraOversample.SelectedIndexChanged += this.m_cbSpectraOversample_SelectedIndexChanged;
            // 
            // m_paramMultiInfo1
            // 
            this.m_paramMultiInfo1.Name = "m_paramMultiInfo1";
            this.m_paramMultiInfo1.AutoSize = true;
            this.m_paramMultiInfo1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo1.ColumnCount = 2;
            this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramMultiInfo1.Controls.Add(this.m_labelMultiInfo1, 0, 0);
            this.m_paramMultiInfo1.SetColumnSpan(this.m_labelMultiInfo1, 2);
            this.m_paramMultiInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo1.Visible = false;
            // 
            // m_labelMultiInfo1
            // 
            this.m_labelMultiInfo1.Name = "m_labelMultiInfo1";
            this.m_labelMultiInfo1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo1.Text = "Multi Info1";
            this.m_labelMultiInfo1.AutoSize = true;
            // 
            // m_paramMultiInfo2
            // 
            this.m_paramMultiInfo2.Name = "m_paramMultiInfo2";
            this.m_paramMultiInfo2.AutoSize = true;
            this.m_paramMultiInfo2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo2.ColumnCount = 2;
            this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramMultiInfo2.Controls.Add(this.m_labelMultiInfo2, 0, 0);
            this.m_paramMultiInfo2.SetColumnSpan(this.m_labelMultiInfo2, 2);
            this.m_paramMultiInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo2.Visible = false;
            // 
            // m_labelMultiInfo2
            // 
            this.m_labelMultiInfo2.Name = "m_labelMultiInfo2";
            this.m_labelMultiInfo2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo2.Text = "Multi Info2";
            this.m_labelMultiInfo2.AutoSize = true;
            // 
            // m_gbPowerMaximizer
            // 
            this.m_gbPowerMaximizer.Name = "m_gbPowerMaximizer";
            this.m_gbPowerMaximizer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbPowerMaximizer.Size = new System.Drawing.Size(402, 110);
            this.m_gbPowerMaximizer.Controls.Add(this.m_layoutPowerMaximizer);
            this.m_gbPowerMaximizer.Visible = false;
            this.m_gbPowerMaximizer.Text = "Power Maximizer";
            // 
            // m_layoutPowerMaximizer
            // 
            this.m_layoutPowerMaximizer.Name = "m_layoutPowerMaximizer";
            this.m_layoutPowerMaximizer.AutoSize = true;
            this.m_layoutPowerMaximizer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutPowerMaximizer.ColumnCount = 4;
            this.m_layoutPowerMaximizer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_layoutPowerMaximizer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_layoutPowerMaximizer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_layoutPowerMaximizer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_layoutPowerMaximizer.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.m_layoutPowerMaximizer.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.tableLayoutPanel2, 2, 0);
            this.m_layoutPowerMaximizer.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.m_layoutPowerMaximizer.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_chkPowerFlattening, 2, 1);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_cbPowerFlatteningOversample, 3, 1);
            this.m_layoutPowerMaximizer.Controls.Add(this.label37, 0, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_tbTargetAmplitude, 1, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.label38, 2, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_tbAdjustIterations, 3, 2);
            this.m_layoutPowerMaximizer.Controls.Add(this.label39, 0, 3);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_tbMinAttenuation, 1, 3);
            this.m_layoutPowerMaximizer.Controls.Add(this.label40, 2, 3);
            this.m_layoutPowerMaximizer.Controls.Add(this.m_tbTrackingGain, 3, 3);
            this.m_layoutPowerMaximizer.Margin = new System.Windows.Forms.Padding(0);
            this.m_layoutPowerMaximizer.Location = new System.Drawing.Point(3, 16);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbPowerMaxAttenuation, 1, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbPowerMaxAttenuation
            // 
            this.m_tbPowerMaxAttenuation.Name = "m_tbPowerMaxAttenuation";
            this.m_tbPowerMaxAttenuation.Size = new System.Drawing.Size(104, 20);
            this.m_tbPowerMaxAttenuation.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPowerMaxAttenuation.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbPowerMaxAttenuation.RangeMin = 0D;
            this.m_tbPowerMaxAttenuation.RangeMax = 100D;
            this.m_tbPowerMaxAttenuation.ValueUpdated += this.m_tbPowerMaxAttenuation_ValueUpdated;
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.Text = "Attenuation";
            this.label8.AutoSize = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel4.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbPowerMaxRefWavenum, 1, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.Text = "Reference";
            this.label10.AutoSize = true;
            // 
            // m_tbPowerMaxRefWavenum
            // 
            this.m_tbPowerMaxRefWavenum.Name = "m_tbPowerMaxRefWavenum";
            this.m_tbPowerMaxRefWavenum.Size = new System.Drawing.Size(104, 20);
            this.m_tbPowerMaxRefWavenum.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPowerMaxRefWavenum.DataValue = new Lorvovia.Metric.DataValue("1350 cm-1");
            this.m_tbPowerMaxRefWavenum.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbPowerMaxRefWavenum.ValueUpdated += this.m_tbPowerMaxRefWavenum_ValueUpdated;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel3.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_chkPowerMaxEnabled, 1, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_chkPowerMaxEnabled
            // 
            this.m_chkPowerMaxEnabled.Name = "m_chkPowerMaxEnabled";
            this.m_chkPowerMaxEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkPowerMaxEnabled.Text = "";
            this.m_chkPowerMaxEnabled.AutoSize = true;
            this.m_chkPowerMaxEnabled.CheckedChanged += this.m_chkPowerMaxEnabled_CheckedChanged;
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.Text = "Enabled";
            this.label11.AutoSize = true;
            // 
            // m_paramKeepRawData
            // 
            this.m_paramKeepRawData.Name = "m_paramKeepRawData";
            this.m_paramKeepRawData.AutoSize = true;
            this.m_paramKeepRawData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramKeepRawData.ColumnCount = 2;
            this.m_paramKeepRawData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramKeepRawData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramKeepRawData.Controls.Add(this.label3, 0, 0);
            this.m_paramKeepRawData.Controls.Add(this.m_chkKeepRawData, 1, 0);
            this.m_paramKeepRawData.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramKeepRawData.Visible = false;
            // 
            // m_chkKeepRawData
            // 
            this.m_chkKeepRawData.Name = "m_chkKeepRawData";
            this.m_chkKeepRawData.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkKeepRawData.Text = "";
            this.m_chkKeepRawData.AutoSize = true;
            this.m_chkKeepRawData.CheckedChanged += this.m_chkKeepRawData_CheckedChanged;
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.Text = "Keep Raw Data";
            this.label3.AutoSize = true;
            // 
            // m_paramEnableMulti
            // 
            this.m_paramEnableMulti.Name = "m_paramEnableMulti";
            this.m_paramEnableMulti.AutoSize = true;
            this.m_paramEnableMulti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramEnableMulti.ColumnCount = 2;
            this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramEnableMulti.Controls.Add(this.label35, 0, 0);
            this.m_paramEnableMulti.Controls.Add(this.m_chkEnableMulti, 1, 0);
            this.m_paramEnableMulti.Controls.Add(this.btnMultiConfig, 1, 1);
            this.m_paramEnableMulti.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_chkEnableMulti
            // 
            this.m_chkEnableMulti.Name = "m_chkEnableMulti";
            this.m_chkEnableMulti.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkEnableMulti.Text = "";
            this.m_chkEnableMulti.AutoSize = true;
            this.m_chkEnableMulti.CheckedChanged += this.m_chkEnableMulti_CheckedChanged;
            // 
            // label35
            // 
            this.label35.Name = "label35";
            this.label35.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label35.Text = "Multi-Region";
            this.label35.AutoSize = true;
            // 
            // m_paramLaserPowerDiscrete
            // 
            this.m_paramLaserPowerDiscrete.Name = "m_paramLaserPowerDiscrete";
            this.m_paramLaserPowerDiscrete.AutoSize = true;
            this.m_paramLaserPowerDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramLaserPowerDiscrete.ColumnCount = 2;
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramLaserPowerDiscrete.Controls.Add(this.label4, 0, 0);
            this.m_paramLaserPowerDiscrete.Controls.Add(this.m_cbLaserPowerDiscrete, 1, 0);
            this.m_paramLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramLaserPowerDiscrete.Visible = false;
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(104, 21);
            this.m_cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbLaserPowerDiscrete.SelectedIndexChanged += this.m_cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // m_paramPulseWidth
            // 
            this.m_paramPulseWidth.Name = "m_paramPulseWidth";
            this.m_paramPulseWidth.AutoSize = true;
            this.m_paramPulseWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPulseWidth.ColumnCount = 3;
            this.m_paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.m_paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramPulseWidth.Controls.Add(this.m_rbPulseWidth, 0, 0);
            this.m_paramPulseWidth.Controls.Add(this.label5, 1, 0);
            this.m_paramPulseWidth.Controls.Add(this.m_tbPulseWidth, 2, 0);
            this.m_paramPulseWidth.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            // 
            // m_tbPulseWidth
            // 
            this.m_tbPulseWidth.Name = "m_tbPulseWidth";
            this.m_tbPulseWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbPulseWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.m_tbPulseWidth.ValueUpdated += this.m_tbPulseWidth_ValueUpdated;
            // 
            // m_paramLaserStatus
            // 
            this.m_paramLaserStatus.Name = "m_paramLaserStatus";
            this.m_paramLaserStatus.AutoSize = true;
            this.m_paramLaserStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramLaserStatus.ColumnCount = 2;
            this.m_paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramLaserStatus.Controls.Add(this.m_labelLaserStatus, 0, 0);
            this.m_paramLaserStatus.SetColumnSpan(this.m_labelLaserStatus, 2);
            this.m_paramLaserStatus.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramLaserStatus.Visible = false;
            // 
            // m_labelLaserStatus
            // 
            this.m_labelLaserStatus.Name = "m_labelLaserStatus";
            this.m_labelLaserStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelLaserStatus.Text = "Laser Status";
            this.m_labelLaserStatus.AutoSize = true;
            // 
            // m_parameterPowerMaxHysteresis
            // 
            this.m_parameterPowerMaxHysteresis.Name = "m_parameterPowerMaxHysteresis";
            this.m_parameterPowerMaxHysteresis.AutoSize = true;
            this.m_parameterPowerMaxHysteresis.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_parameterPowerMaxHysteresis.ColumnCount = 2;
            this.m_parameterPowerMaxHysteresis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_parameterPowerMaxHysteresis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_parameterPowerMaxHysteresis.Controls.Add(this.label18, 0, 0);
            this.m_parameterPowerMaxHysteresis.Controls.Add(this.m_tbHysteresisThreshold, 1, 0);
            this.m_parameterPowerMaxHysteresis.Margin = new System.Windows.Forms.Padding(0);
            this.m_parameterPowerMaxHysteresis.Visible = false;
            // 
            // m_tbHysteresisThreshold
            // 
            this.m_tbHysteresisThreshold.Name = "m_tbHysteresisThreshold";
            this.m_tbHysteresisThreshold.Size = new System.Drawing.Size(104, 20);
            this.m_tbHysteresisThreshold.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbHysteresisThreshold.DataValue = new Lorvovia.Metric.DataValue("10 %");
            this.m_tbHysteresisThreshold.RangeMin = 0D;
            this.m_tbHysteresisThreshold.RangeMax = 100D;
            this.m_tbHysteresisThreshold.ValueUpdated += this.m_tbHysteresisThreshold_ValueUpdated;
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label18.Text = "Hysteresis";
            this.label18.AutoSize = true;
            // 
            // paramTimeDelay
            // 
            this.paramTimeDelay.Name = "paramTimeDelay";
            this.paramTimeDelay.AutoSize = true;
            this.paramTimeDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimeDelay.ColumnCount = 2;
            this.paramTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramTimeDelay.Controls.Add(this.label22, 0, 0);
            this.paramTimeDelay.Controls.Add(this.m_tbTimeDelay, 1, 0);
            this.paramTimeDelay.Margin = new System.Windows.Forms.Padding(0);
            this.paramTimeDelay.Visible = false;
            // 
            // label22
            // 
            this.label22.Name = "label22";
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.Text = "Window Start";
            this.label22.AutoSize = true;
            // 
            // m_tbTimeDelay
            // 
            this.m_tbTimeDelay.Name = "m_tbTimeDelay";
            this.m_tbTimeDelay.Size = new System.Drawing.Size(104, 20);
            this.m_tbTimeDelay.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbTimeDelay.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.m_tbTimeDelay.RangeMin = 0D;
            this.m_tbTimeDelay.ValueUpdated += this.m_tbTimeDelay_ValueUpdated;
            // 
            // paramTimeWindow
            // 
            this.paramTimeWindow.Name = "paramTimeWindow";
            this.paramTimeWindow.AutoSize = true;
            this.paramTimeWindow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimeWindow.ColumnCount = 2;
            this.paramTimeWindow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramTimeWindow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramTimeWindow.Controls.Add(this.label24, 0, 0);
            this.paramTimeWindow.Controls.Add(this.m_tbTimeWindow, 1, 0);
            this.paramTimeWindow.Margin = new System.Windows.Forms.Padding(0);
            this.paramTimeWindow.Visible = false;
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.Text = "Window Width";
            this.label24.AutoSize = true;
            // 
            // m_tbTimeWindow
            // 
            this.m_tbTimeWindow.Name = "m_tbTimeWindow";
            this.m_tbTimeWindow.Size = new System.Drawing.Size(104, 20);
            this.m_tbTimeWindow.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbTimeWindow.DataValue = new Lorvovia.Metric.DataValue("0 us");
            this.m_tbTimeWindow.RangeMin = 0D;
            this.m_tbTimeWindow.ValueUpdated += this.m_tbTimeWindow_ValueUpdated;
            // 
            // paramTimeWindowEnable
            // 
            this.paramTimeWindowEnable.Name = "paramTimeWindowEnable";
            this.paramTimeWindowEnable.AutoSize = true;
            this.paramTimeWindowEnable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimeWindowEnable.ColumnCount = 2;
            this.paramTimeWindowEnable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramTimeWindowEnable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramTimeWindowEnable.Controls.Add(this.label25, 0, 0);
            this.paramTimeWindowEnable.Controls.Add(this.m_chkTimeWindowEnabled, 1, 0);
            this.paramTimeWindowEnable.Controls.Add(this.btnTimeWindowConfig, 1, 1);
            this.paramTimeWindowEnable.Margin = new System.Windows.Forms.Padding(0);
            this.paramTimeWindowEnable.Visible = false;
            // 
            // m_chkTimeWindowEnabled
            // 
            this.m_chkTimeWindowEnabled.Name = "m_chkTimeWindowEnabled";
            this.m_chkTimeWindowEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkTimeWindowEnabled.Text = "";
            this.m_chkTimeWindowEnabled.AutoSize = true;
            this.m_chkTimeWindowEnabled.CheckedChanged += this.m_chkTimeWindowEnabled_CheckedChanged;
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.Text = "Time Window";
            this.label25.AutoSize = true;
            // 
            // btnIRFocusUp
            // 
            this.btnIRFocusUp.Name = "btnIRFocusUp";
            this.btnIRFocusUp.Size = new System.Drawing.Size(84, 22);
            this.btnIRFocusUp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnIRFocusUp.Text = "Up";
            this.btnIRFocusUp.MouseCaptureChanged += this.btnIRFocusUp_MouseCaptureChanged;
            this.btnIRFocusUp.MouseDown += this.btnIRFocusUp_MouseDown;
            // 
            // btnIRFocusDn
            // 
            this.btnIRFocusDn.Name = "btnIRFocusDn";
            this.btnIRFocusDn.Size = new System.Drawing.Size(84, 22);
            this.btnIRFocusDn.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnIRFocusDn.Text = "Down";
            this.btnIRFocusDn.MouseCaptureChanged += this.btnIRFocusDn_MouseCaptureChanged;
            this.btnIRFocusDn.MouseDown += this.btnIRFocusDn_MouseDown;
            // 
            // paramEnhancedEn
            // 
            this.paramEnhancedEn.Name = "paramEnhancedEn";
            this.paramEnhancedEn.AutoSize = true;
            this.paramEnhancedEn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramEnhancedEn.ColumnCount = 2;
            this.paramEnhancedEn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramEnhancedEn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramEnhancedEn.Controls.Add(this.label26, 0, 0);
            this.paramEnhancedEn.Controls.Add(this.m_chkEnhancedMode, 1, 0);
            this.paramEnhancedEn.Controls.Add(this.btnEnhancedConfig, 1, 1);
            this.paramEnhancedEn.Margin = new System.Windows.Forms.Padding(0);
            this.paramEnhancedEn.Visible = false;
            // 
            // m_chkEnhancedMode
            // 
            this.m_chkEnhancedMode.Name = "m_chkEnhancedMode";
            this.m_chkEnhancedMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkEnhancedMode.Text = "";
            this.m_chkEnhancedMode.AutoSize = true;
            this.m_chkEnhancedMode.CheckedChanged += this.m_chkEnhancedMode_CheckedChanged;
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.Text = "MF-Enhanced";
            this.label26.AutoSize = true;
            // 
            // btnEnhancedConfig
            // 
            this.btnEnhancedConfig.Name = "btnEnhancedConfig";
            this.btnEnhancedConfig.Size = new System.Drawing.Size(84, 22);
            this.btnEnhancedConfig.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnEnhancedConfig.Visible = false;
            this.btnEnhancedConfig.Text = "Configure...";
            this.btnEnhancedConfig.Click += this.btnEnhancedConfig_Click;
            // 
            // btnMultiConfig
            // 
            this.btnMultiConfig.Name = "btnMultiConfig";
            this.btnMultiConfig.Size = new System.Drawing.Size(84, 22);
            this.btnMultiConfig.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnMultiConfig.Visible = false;
            this.btnMultiConfig.Text = "Configure...";
            this.btnMultiConfig.Click += this.m_btnConfigureMulti_Click;
            // 
            // m_paramMultiInfo3
            // 
            this.m_paramMultiInfo3.Name = "m_paramMultiInfo3";
            this.m_paramMultiInfo3.AutoSize = true;
            this.m_paramMultiInfo3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo3.ColumnCount = 2;
            this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramMultiInfo3.Controls.Add(this.m_labelMultiInfo3, 0, 0);
            this.m_paramMultiInfo3.SetColumnSpan(this.m_labelMultiInfo3, 2);
            this.m_paramMultiInfo3.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo3.Visible = false;
            // 
            // m_labelMultiInfo3
            // 
            this.m_labelMultiInfo3.Name = "m_labelMultiInfo3";
            this.m_labelMultiInfo3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo3.Text = "Multi Info3";
            this.m_labelMultiInfo3.AutoSize = true;
            // 
            // btnTimeWindowConfig
            // 
            this.btnTimeWindowConfig.Name = "btnTimeWindowConfig";
            this.btnTimeWindowConfig.Size = new System.Drawing.Size(84, 22);
            this.btnTimeWindowConfig.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnTimeWindowConfig.Visible = false;
            this.btnTimeWindowConfig.Text = "Configure...";
            this.btnTimeWindowConfig.Click += this.btnTimeWindowConfig_Click;
            // 
            // m_paramPolarizationDiscrete
            // 
            this.m_paramPolarizationDiscrete.Name = "m_paramPolarizationDiscrete";
            this.m_paramPolarizationDiscrete.AutoSize = true;
            this.m_paramPolarizationDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPolarizationDiscrete.ColumnCount = 2;
            this.m_paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.m_paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramPolarizationDiscrete.Controls.Add(this.label29, 0, 0);
            this.m_paramPolarizationDiscrete.Controls.Add(this.m_cbPolarizationDiscrete, 1, 0);
            this.m_paramPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramPolarizationDiscrete.Visible = false;
            // 
            // label29
            // 
            this.label29.Name = "label29";
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label29.Text = "Polarization";
            this.label29.AutoSize = true;
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(104, 21);
            this.m_cbPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbPolarizationDiscrete.SelectedIndexChanged += this.m_cbPolarizationDiscrete_SelectedIndexChanged;
            // 
            // m_rbPulseWidth
            // 
            this.m_rbPulseWidth.Name = "m_rbPulseWidth";
            this.m_rbPulseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbPulseWidth.Text = "";
            this.m_rbPulseWidth.AutoSize = true;
            this.m_rbPulseWidth.AutoCheck = false;
            this.m_rbPulseWidth.CheckedChanged += this.m_rbPulseWidth_CheckedChanged;
            this.m_rbPulseWidth.Click += this.m_rbPulseWidth_Click;
            // 
            // m_rbDutyCycle
            // 
            this.m_rbDutyCycle.Name = "m_rbDutyCycle";
            this.m_rbDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbDutyCycle.Text = "";
            this.m_rbDutyCycle.AutoSize = true;
            this.m_rbDutyCycle.AutoCheck = false;
            this.m_rbDutyCycle.Click += this.m_rbDutyCycle_Click;
            // 
            // btnPulseTune
            // 
            this.btnPulseTune.Name = "btnPulseTune";
            this.btnPulseTune.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnPulseTune.Text = "Pulse Tune";
            this.btnPulseTune.Click += this.btnPulseTune_Click;
            // 
            // btnIRSettings
            // 
            this.btnIRSettings.Name = "btnIRSettings";
            this.btnIRSettings.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnIRSettings.Text = "IR Settings";
            this.btnIRSettings.Click += this.toolStripButtonSettings_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // lblIRFocusPos
            // 
            this.lblIRFocusPos.Name = "lblIRFocusPos";
            this.lblIRFocusPos.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIRFocusPos.Text = "0 pt";
            this.lblIRFocusPos.AutoSize = true;
            // 
            // label27
            // 
            this.label27.Name = "label27";
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.Text = "IR Focus";
            this.label27.AutoSize = true;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Text = "Mode";
            this.label31.AutoSize = true;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // cbIRSpectrumMode
            // 
            this.cbIRSpectrumMode.Name = "cbIRSpectrumMode";
            this.cbIRSpectrumMode.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.cbIRSpectrumMode.AutoSize = false;
            this.cbIRSpectrumMode.Size = new System.Drawing.Size(130, 23);
            this.cbIRSpectrumMode.SelectedIndexChanged += this.cbIRSpectrumMode_SelectedIndexChanged;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // paramIRFocus
            // 
            this.paramIRFocus.Name = "paramIRFocus";
            this.paramIRFocus.AutoSize = true;
            this.paramIRFocus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramIRFocus.ColumnCount = 2;
            this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramIRFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramIRFocus.Controls.Add(this.label27, 0, 0);
            this.paramIRFocus.Controls.Add(this.lblIRFocusPos, 1, 0);
            this.paramIRFocus.Controls.Add(this.btnIRFocusUp, 0, 1);
            this.paramIRFocus.Controls.Add(this.btnIRFocusDn, 1, 1);
            this.paramIRFocus.Margin = new System.Windows.Forms.Padding(0);
            this.paramIRFocus.Visible = false;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // paramBackgroundOption
            // 
            this.paramBackgroundOption.Name = "paramBackgroundOption";
            this.paramBackgroundOption.AutoSize = true;
            this.paramBackgroundOption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramBackgroundOption.ColumnCount = 2;
            this.paramBackgroundOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramBackgroundOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramBackgroundOption.Controls.Add(this.label6, 0, 0);
            this.paramBackgroundOption.Controls.Add(this.cbBackgroundOption, 1, 0);
            this.paramBackgroundOption.Margin = new System.Windows.Forms.Padding(0);
            this.paramBackgroundOption.Visible = false;
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.Text = "Background";
            this.label6.AutoSize = true;
            // 
            // cbBackgroundOption
            // 
            this.cbBackgroundOption.Name = "cbBackgroundOption";
            this.cbBackgroundOption.Size = new System.Drawing.Size(104, 21);
            this.cbBackgroundOption.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbBackgroundOption.SelectedIndexChanged += this.cbBackgroundOption_SelectedIndexChanged;
            // 
            // m_btnOptimizeIRToolStripButton2
            // 
            this.m_btnOptimizeIRToolStripButton2.Name = "m_btnOptimizeIRToolStripButton2";
            this.m_btnOptimizeIRToolStripButton2.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_btnOptimizeIRToolStripButton2.Text = "Legacy Optimize";
            this.m_btnOptimizeIRToolStripButton2.Click += this.m_btnOptimizeIRToolStripButton2_Click;
            // 
            // paramTimeConstant
            // 
            this.paramTimeConstant.Name = "paramTimeConstant";
            this.paramTimeConstant.AutoSize = true;
            this.paramTimeConstant.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimeConstant.ColumnCount = 2;
            this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramTimeConstant.Controls.Add(this.label21, 0, 0);
            this.paramTimeConstant.SetColumnSpan(this.label21, 2);
            this.paramTimeConstant.Controls.Add(this.label28, 0, 1);
            this.paramTimeConstant.Controls.Add(this.tbTimeConstant, 1, 1);
            this.paramTimeConstant.Controls.Add(this.chkUseImagingTimeConstant, 0, 2);
            this.paramTimeConstant.SetColumnSpan(this.chkUseImagingTimeConstant, 2);
            this.paramTimeConstant.Controls.Add(this.label30, 0, 3);
            this.paramTimeConstant.Controls.Add(this.tbHarmonic, 1, 3);
            this.paramTimeConstant.Margin = new System.Windows.Forms.Padding(0);
            this.paramTimeConstant.Visible = false;
            // 
            // label28
            // 
            this.label28.Name = "label28";
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.Text = "Time Constant";
            this.label28.AutoSize = true;
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.Text = "Lock-in";
            this.label21.AutoSize = true;
            // 
            // tbTimeConstant
            // 
            this.tbTimeConstant.Name = "tbTimeConstant";
            this.tbTimeConstant.Size = new System.Drawing.Size(104, 20);
            this.tbTimeConstant.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbTimeConstant.DataValue = new Lorvovia.Metric.DataValue("0 s");
            this.tbTimeConstant.RangeMin = 0D;
            this.tbTimeConstant.ValueUpdated += this.tbTimeConstant_ValueUpdated;
            // 
            // chkUseImagingTimeConstant
            // 
            this.chkUseImagingTimeConstant.Name = "chkUseImagingTimeConstant";
            this.chkUseImagingTimeConstant.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUseImagingTimeConstant.Text = "Use Imaging Time Constant";
            this.chkUseImagingTimeConstant.AutoSize = true;
            this.chkUseImagingTimeConstant.CheckedChanged += this.chkUseImagingTimeConstant_CheckedChanged;
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.Text = "Harmonic";
            this.label30.AutoSize = true;
            // 
            // tbHarmonic
            // 
            this.tbHarmonic.Name = "tbHarmonic";
            this.tbHarmonic.Size = new System.Drawing.Size(104, 20);
            this.tbHarmonic.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbHarmonic.TextChanged += this.tbHarmonic_TextChanged;
            // 
            // paramUseSpectraCoaveraging
            // 
            this.paramUseSpectraCoaveraging.Name = "paramUseSpectraCoaveraging";
            this.paramUseSpectraCoaveraging.AutoSize = true;
            this.paramUseSpectraCoaveraging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramUseSpectraCoaveraging.ColumnCount = 2;
            this.paramUseSpectraCoaveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramUseSpectraCoaveraging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramUseSpectraCoaveraging.Controls.Add(this.label32, 0, 0);
            this.paramUseSpectraCoaveraging.Controls.Add(this.chkUseSpectraCoaveraging, 1, 0);
            this.paramUseSpectraCoaveraging.Margin = new System.Windows.Forms.Padding(0);
            // 
            // chkUseSpectraCoaveraging
            // 
            this.chkUseSpectraCoaveraging.Name = "chkUseSpectraCoaveraging";
            this.chkUseSpectraCoaveraging.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUseSpectraCoaveraging.Text = "";
            this.chkUseSpectraCoaveraging.AutoSize = true;
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.Text = "Co-average Spectra";
            this.label32.AutoSize = true;
            // 
            // paramUseMinOffset
            // 
            this.paramUseMinOffset.Name = "paramUseMinOffset";
            this.paramUseMinOffset.AutoSize = true;
            this.paramUseMinOffset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramUseMinOffset.ColumnCount = 2;
            this.paramUseMinOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramUseMinOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramUseMinOffset.Controls.Add(this.label33, 0, 0);
            this.paramUseMinOffset.Controls.Add(this.chkUseMinOffset, 1, 0);
            this.paramUseMinOffset.Margin = new System.Windows.Forms.Padding(0);
            this.paramUseMinOffset.Visible = false;
            // 
            // chkUseMinOffset
            // 
            this.chkUseMinOffset.Name = "chkUseMinOffset";
            this.chkUseMinOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUseMinOffset.Text = "";
            this.chkUseMinOffset.AutoSize = true;
            this.chkUseMinOffset.CheckedChanged += this.chkUseMinOffset_CheckedChanged;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.Text = "Min Offset";
            this.label33.AutoSize = true;
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.AutoSize = true;
            this.paramProbePower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramProbePower.ColumnCount = 2;
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramProbePower.Controls.Add(this.label34, 0, 0);
            this.paramProbePower.Controls.Add(this.cbProbePowerDiscrete, 1, 0);
            this.paramProbePower.Margin = new System.Windows.Forms.Padding(0);
            this.paramProbePower.Visible = false;
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label34.Text = "Probe Power";
            this.label34.AutoSize = true;
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(104, 21);
            this.cbProbePowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.AutoSize = true;
            this.paramMirageDetector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramMirageDetector.ColumnCount = 2;
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramMirageDetector.Controls.Add(this.label36, 0, 0);
            this.paramMirageDetector.Controls.Add(this.cbDetectorGain, 1, 0);
            this.paramMirageDetector.Margin = new System.Windows.Forms.Padding(0);
            this.paramMirageDetector.Visible = false;
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.Text = "Detector Gain";
            this.label36.AutoSize = true;
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Size = new System.Drawing.Size(104, 21);
            this.cbDetectorGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // btnAlignLaserToProbe
            // 
            this.btnAlignLaserToProbe.Name = "btnAlignLaserToProbe";
            this.btnAlignLaserToProbe.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.btnAlignLaserToProbe.Text = "Align Laser To Probe";
            this.btnAlignLaserToProbe.Click += this.btnAlignLaserToProbe_Click;
            // 
            // paramPLLStatus
            // 
            this.paramPLLStatus.Name = "paramPLLStatus";
            this.paramPLLStatus.AutoSize = true;
            this.paramPLLStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPLLStatus.ColumnCount = 2;
            this.paramPLLStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.paramPLLStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramPLLStatus.Controls.Add(this.pictureBox1, 1, 0);
            this.paramPLLStatus.Margin = new System.Windows.Forms.Padding(0);
            this.paramPLLStatus.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            // 
            // m_chkPowerFlattening
            // 
            this.m_chkPowerFlattening.Name = "m_chkPowerFlattening";
            this.m_chkPowerFlattening.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkPowerFlattening.Text = "Power Flattening";
            this.m_chkPowerFlattening.AutoSize = true;
            this.m_chkPowerFlattening.CheckedChanged += this.m_chkPowerFlattening_CheckedChanged;
            // 
            // m_cbPowerFlatteningOversample
            // 
            this.m_cbPowerFlatteningOversample.Name = "m_cbPowerFlatteningOversample";
            this.m_cbPowerFlatteningOversample.Size = new System.Drawing.Size(104, 21);
            this.m_cbPowerFlatteningOversample.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbPowerFlatteningOversample.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x" });
            this.m_cbPowerFlatteningOversample.SelectedIndexChanged += this.m_cbPowerFlatteningOversample_SelectedIndexChanged;
            // 
            // label37
            // 
            this.label37.Name = "label37";
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.Text = "Target Amplitude";
            this.label37.AutoSize = true;
            // 
            // m_tbTargetAmplitude
            // 
            this.m_tbTargetAmplitude.Name = "m_tbTargetAmplitude";
            this.m_tbTargetAmplitude.Size = new System.Drawing.Size(104, 20);
            this.m_tbTargetAmplitude.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbTargetAmplitude.DataValue = new Lorvovia.Metric.DataValue("0 V");
            this.m_tbTargetAmplitude.ValueUpdated += this.m_tbTargetAmplitude_ValueUpdated;
            // 
            // label38
            // 
            this.label38.Name = "label38";
            this.label38.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label38.Text = "Adjust Iterations";
            this.label38.AutoSize = true;
            // 
            // m_tbAdjustIterations
            // 
            this.m_tbAdjustIterations.Name = "m_tbAdjustIterations";
            this.m_tbAdjustIterations.Size = new System.Drawing.Size(104, 20);
            this.m_tbAdjustIterations.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbAdjustIterations.DataValue = new Lorvovia.Metric.DataValue("0");
            this.m_tbAdjustIterations.ValueUpdated += this.m_tbAdjustIterations_ValueUpdated;
            // 
            // label39
            // 
            this.label39.Name = "label39";
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label39.Text = "Min Attenuation";
            this.label39.AutoSize = true;
            // 
            // m_tbMinAttenuation
            // 
            this.m_tbMinAttenuation.Name = "m_tbMinAttenuation";
            this.m_tbMinAttenuation.Size = new System.Drawing.Size(104, 20);
            this.m_tbMinAttenuation.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbMinAttenuation.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.m_tbMinAttenuation.ValueUpdated += this.m_tbMinAttenuation_ValueUpdated;
            // 
            // label40
            // 
            this.label40.Name = "label40";
            this.label40.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label40.Text = "Tracking Gain";
            this.label40.AutoSize = true;
            // 
            // m_tbTrackingGain
            // 
            this.m_tbTrackingGain.Name = "m_tbTrackingGain";
            this.m_tbTrackingGain.Size = new System.Drawing.Size(104, 20);
            this.m_tbTrackingGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbTrackingGain.DataValue = new Lorvovia.Metric.DataValue("0");
            this.m_tbTrackingGain.ValueUpdated += this.m_tbTrackingGain_ValueUpdated;
            // 
            // m_graphDeflection
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_btnStartLaser,
            this.m_btnStopLaser,
            this.toolStripSeparator1,
            this.cbIRSpectrumMode,
            this.m_btnAcquire,
            this.m_tbSpectrumCount,
            this.m_lblSpectrumCount,
            this.m_btnCancel,
            this.toolStripSeparator2,
            this.m_btnArray,
            this.toolStripSeparator3,
            this.m_btnOptimizeIRToolStripButton,
            this.m_btnOptimizeIRToolStripButton2,
            this.m_btnAlignLaser,
            this.m_btnAlignLaserComplete,
            this.btnAlignLaserToProbe,
            this.btnPulseTune,
            this.toolStripSeparator5,
            this.btnIRSettings});
            // 
            // ControlPanelIR
            // 
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.toolStrip2);
            this.EnabledChanged += this.ControlPanelIR_EnabledChanged;
            this.Load += this.ControlPanelIR_Load;
            this.VisibleChanged += this.ControlPanelIR_VisibleChanged;
            this.AutoScroll = true;
            this.Name = "ControlPanelIR";
            this.Size = new System.Drawing.Size(760, 372);
            this.tableLayoutPanel5.ResumeLayout(false);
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
