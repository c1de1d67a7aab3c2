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
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 254F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.m_gbParams, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel11, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.controlTAGroupBox2, 2, 0);
            // 
            // controlTAGroupBox2
            // 
            this.controlTAGroupBox2.Name = "controlTAGroupBox2";
            this.controlTAGroupBox2.Text = "Power Meter";
            this.controlTAGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox2.Controls.Add(this.tableLayoutPanel9);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowCount = 1;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.m_irPowerMeter, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 1, 0);
            // 
            // m_irPowerMeter
            // 
            this.m_irPowerMeter.Name = "m_irPowerMeter";
            this.m_irPowerMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_irPowerMeter.Margin = new System.Windows.Forms.Padding(2);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowCount = 4;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.Controls.Add(this.m_btn1X, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.m_btn10X, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.m_btn100X, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.m_btn1000X, 0, 3);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_btn1X
            // 
            this.m_btn1X.Name = "m_btn1X";
            this.m_btn1X.Text = "1X";
            this.m_btn1X.AutoSize = true;
            this.m_btn1X.Checked = true;
            this.m_btn1X.CheckedChanged += this.m_btn1X_CheckedChanged;
            // 
            // m_btn10X
            // 
            this.m_btn10X.Name = "m_btn10X";
            this.m_btn10X.Text = "10X";
            this.m_btn10X.AutoSize = true;
            this.m_btn10X.CheckedChanged += this.m_btn10X_CheckedChanged;
            // 
            // m_btn1000X
            // 
            this.m_btn1000X.Name = "m_btn1000X";
            this.m_btn1000X.Text = "1000X";
            this.m_btn1000X.AutoSize = true;
            this.m_btn1000X.CheckedChanged += this.m_btn1000X_CheckedChanged;
            // 
            // m_btn100X
            // 
            this.m_btn100X.Name = "m_btn100X";
            this.m_btn100X.Text = "100X";
            this.m_btn100X.AutoSize = true;
            this.m_btn100X.CheckedChanged += this.m_btn100X_CheckedChanged;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 6;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.Controls.Add(this.m_btnAcquire, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_btnCancel, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_btnSave, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_btnSaveToCSV, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.m_btnSaveAsRef, 4, 0);
            this.tableLayoutPanel8.Controls.Add(this.buttonTimedAcq, 5, 0);
            // 
            // m_btnSaveToCSV
            // 
            this.m_btnSaveToCSV.Name = "m_btnSaveToCSV";
            this.m_btnSaveToCSV.Text = "Save To CSV";
            this.m_btnSaveToCSV.Size = new System.Drawing.Size(100, 23);
            this.m_btnSaveToCSV.Click += this.m_btnSaveToCSV_Click;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 23);
            this.m_btnCancel.Click += this.m_btnCancel_Click;
            // 
            // m_btnSave
            // 
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Text = "Save";
            this.m_btnSave.Size = new System.Drawing.Size(100, 23);
            this.m_btnSave.Click += this.m_btnSave_Click;
            // 
            // m_btnAcquire
            // 
            this.m_btnAcquire.Name = "m_btnAcquire";
            this.m_btnAcquire.Text = "Acquire";
            this.m_btnAcquire.Size = new System.Drawing.Size(100, 23);
            this.m_btnAcquire.Click += this.m_btnAcquire_Click;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowCount = 4;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.Controls.Add(this.m_gbPowerPlot, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.m_gbBackground, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.m_pbComplete, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel8, 0, 3);
            // 
            // m_gbParams
            // 
            this.m_gbParams.Name = "m_gbParams";
            this.m_gbParams.Text = "Settings";
            this.m_gbParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbParams.Controls.Add(this.tableLayoutPanel30);
            // 
            // tableLayoutPanel30
            // 
            this.tableLayoutPanel30.Name = "tableLayoutPanel30";
            this.tableLayoutPanel30.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel30.AutoScroll = true;
            this.tableLayoutPanel30.ColumnCount = 1;
            this.tableLayoutPanel30.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel30.RowCount = 3;
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel30.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel30.Controls.Add(this.flowLayoutPanel7, 0, 0);
            this.tableLayoutPanel30.Controls.Add(this.flowLayoutPanel8, 0, 1);
            // 
            // m_pbComplete
            // 
            this.m_pbComplete.Name = "m_pbComplete";
            this.m_pbComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pbComplete.Height = 20;
            // 
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.AutoSize = true;
            this.flowLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel7.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel7.WrapContents = false;
            this.flowLayoutPanel7.Controls.Add(this.m_paramSpectraSize);
            this.flowLayoutPanel7.Controls.Add(this.m_paramSpectraPointRes);
            this.flowLayoutPanel7.Controls.Add(this.m_paramStartWavenumber);
            this.flowLayoutPanel7.Controls.Add(this.m_paramEndWavenumber);
            this.flowLayoutPanel7.Controls.Add(this.m_paramEnableMulti);
            this.flowLayoutPanel7.Controls.Add(this.m_paramMultiInfo1);
            this.flowLayoutPanel7.Controls.Add(this.m_paramMultiInfo2);
            this.flowLayoutPanel7.Controls.Add(this.m_paramMultiInfo3);
            this.flowLayoutPanel7.Controls.Add(this.m_paramAverageNBackgrounds);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            // 
            // m_paramSpectraSize
            // 
            this.m_paramSpectraSize.Name = "m_paramSpectraSize";
            this.m_paramSpectraSize.AutoSize = true;
            this.m_paramSpectraSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramSpectraSize.ColumnCount = 3;
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramSpectraSize.Controls.Add(this.m_rbResPt, 0, 0);
            this.m_paramSpectraSize.Controls.Add(this.label21, 1, 0);
            this.m_paramSpectraSize.Controls.Add(this.m_tbSpectraSize, 2, 0);
            this.m_paramSpectraSize.Margin = new System.Windows.Forms.Padding(0);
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
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.Text = "Points";
            this.label21.AutoSize = true;
            // 
            // m_tbSpectraSize
            // 
            this.m_tbSpectraSize.Name = "m_tbSpectraSize";
            this.m_tbSpectraSize.Size = new System.Drawing.Size(100, 20);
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
            this.m_paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_paramSpectraPointRes.Controls.Add(this.m_rbSpectraPointRes, 0, 0);
            this.m_paramSpectraPointRes.Controls.Add(this.m_labelSpectraPointRes, 1, 0);
            this.m_paramSpectraPointRes.Controls.Add(this.m_tbSpectraPointRes, 2, 0);
            this.m_paramSpectraPointRes.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbSpectraPointRes
            // 
            this.m_tbSpectraPointRes.Name = "m_tbSpectraPointRes";
            this.m_tbSpectraPointRes.Size = new System.Drawing.Size(100, 20);
            this.m_tbSpectraPointRes.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1/pt");
            this.m_tbSpectraPointRes.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbSpectraPointRes.RangeMin = 0D;
            this.m_tbSpectraPointRes.ValueUpdated += this.m_tbSpectraPointRes_ValueUpdated;
            // 
            // m_rbSpectraPointRes
            // 
            this.m_rbSpectraPointRes.Name = "m_rbSpectraPointRes";
            this.m_rbSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbSpectraPointRes.MinimumSize = new System.Drawing.Size(114, 0);
            this.m_rbSpectraPointRes.Text = "Resolution";
            this.m_rbSpectraPointRes.AutoSize = true;
            this.m_rbSpectraPointRes.AutoCheck = false;
            this.m_rbSpectraPointRes.Click += this.m_rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelSpectraPointRes.MinimumSize = new System.Drawing.Size(114, 0);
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
            this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramStartWavenumber.Controls.Add(this.label24, 0, 0);
            this.m_paramStartWavenumber.Controls.Add(this.m_tbStartWavenumber, 1, 0);
            this.m_paramStartWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.Text = "Start";
            this.label24.AutoSize = true;
            // 
            // m_tbStartWavenumber
            // 
            this.m_tbStartWavenumber.Name = "m_tbStartWavenumber";
            this.m_tbStartWavenumber.Size = new System.Drawing.Size(100, 20);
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
            this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramEndWavenumber.Controls.Add(this.label25, 0, 0);
            this.m_paramEndWavenumber.Controls.Add(this.m_tbEndWavenumber, 1, 0);
            this.m_paramEndWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.Text = "End";
            this.label25.AutoSize = true;
            // 
            // m_tbEndWavenumber
            // 
            this.m_tbEndWavenumber.Name = "m_tbEndWavenumber";
            this.m_tbEndWavenumber.Size = new System.Drawing.Size(100, 20);
            this.m_tbEndWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.m_tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.m_tbEndWavenumber.ValueUpdated += this.m_tbEndWavenumber_ValueUpdated;
            // 
            // m_paramMultiInfo1
            // 
            this.m_paramMultiInfo1.Name = "m_paramMultiInfo1";
            this.m_paramMultiInfo1.AutoSize = true;
            this.m_paramMultiInfo1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo1.ColumnCount = 2;
            this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramMultiInfo1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramMultiInfo1.Controls.Add(this.m_labelMultiInfo1, 0, 0);
            this.m_paramMultiInfo1.SetColumnSpan(this.m_labelMultiInfo1, 2);
            this.m_paramMultiInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo1.Visible = false;
            // 
            // m_labelMultiInfo1
            // 
            this.m_labelMultiInfo1.Name = "m_labelMultiInfo1";
            this.m_labelMultiInfo1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo1.MinimumSize = new System.Drawing.Size(214, 0);
            this.m_labelMultiInfo1.Text = "";
            this.m_labelMultiInfo1.AutoSize = true;
            // 
            // m_paramMultiInfo2
            // 
            this.m_paramMultiInfo2.Name = "m_paramMultiInfo2";
            this.m_paramMultiInfo2.AutoSize = true;
            this.m_paramMultiInfo2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo2.ColumnCount = 2;
            this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramMultiInfo2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramMultiInfo2.Controls.Add(this.m_labelMultiInfo2, 0, 0);
            this.m_paramMultiInfo2.SetColumnSpan(this.m_labelMultiInfo2, 2);
            this.m_paramMultiInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo2.Visible = false;
            // 
            // m_labelMultiInfo2
            // 
            this.m_labelMultiInfo2.Name = "m_labelMultiInfo2";
            this.m_labelMultiInfo2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo2.MinimumSize = new System.Drawing.Size(214, 0);
            this.m_labelMultiInfo2.Text = "";
            this.m_labelMultiInfo2.AutoSize = true;
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.AutoSize = true;
            this.flowLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel8.WrapContents = false;
            this.flowLayoutPanel8.Controls.Add(this.paramAcqType);
            this.flowLayoutPanel8.Controls.Add(this.paramSweepSpeed);
            this.flowLayoutPanel8.Controls.Add(this.m_paramOversample);
            this.flowLayoutPanel8.Controls.Add(this.paramCoAvgInfo);
            this.flowLayoutPanel8.Controls.Add(this.paramBoxcarScalar);
            this.flowLayoutPanel8.Controls.Add(this.m_paramLaserPower);
            this.flowLayoutPanel8.Controls.Add(this.m_paramLaserPowerDiscrete);
            this.flowLayoutPanel8.Controls.Add(this.m_paramPulseRate);
            this.flowLayoutPanel8.Controls.Add(this.m_paramPulseWidth);
            this.flowLayoutPanel8.Controls.Add(this.m_paramDutyCycle);
            this.flowLayoutPanel8.Controls.Add(this.m_paramPolarization);
            this.flowLayoutPanel8.Controls.Add(this.m_paramPolarizationDiscrete);
            this.flowLayoutPanel8.Controls.Add(this.paramProbePower);
            this.flowLayoutPanel8.Controls.Add(this.paramMirageDetector);
            this.flowLayoutPanel8.Controls.Add(this.m_paramUseTipTable);
            this.flowLayoutPanel8.Controls.Add(this.paramLockin);
            this.flowLayoutPanel8.Controls.Add(this.paramOscillator);
            this.flowLayoutPanel8.Controls.Add(this.paramSmoothing);
            this.flowLayoutPanel8.Controls.Add(this.paramShowReference);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            // 
            // m_paramOversample
            // 
            this.m_paramOversample.Name = "m_paramOversample";
            this.m_paramOversample.AutoSize = true;
            this.m_paramOversample.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramOversample.ColumnCount = 2;
            this.m_paramOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramOversample.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramOversample.Controls.Add(this.label26, 0, 0);
            this.m_paramOversample.Controls.Add(this.cbCoaveragesLog2, 1, 0);
            this.m_paramOversample.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label26
            // 
            this.label26.Name = "label26";
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.Text = "Co-averages";
            this.label26.AutoSize = true;
            // 
            // cbCoaveragesLog2
            // 
            this.cbCoaveragesLog2.Name = "cbCoaveragesLog2";
            this.cbCoaveragesLog2.Size = new System.Drawing.Size(100, 21);
            this.cbCoaveragesLog2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbCoaveragesLog2.Items.AddRange(new object[] { "1x (disabled)", "2x", "4x", "8x", "16x", "32x", "64x", "128x", "256x", "512x", "1024x", "2048x" });
            // 
            // m_paramLaserPower
            // 
            this.m_paramLaserPower.Name = "m_paramLaserPower";
            this.m_paramLaserPower.AutoSize = true;
            this.m_paramLaserPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramLaserPower.ColumnCount = 2;
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramLaserPower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramLaserPower.Controls.Add(this.label31, 0, 0);
            this.m_paramLaserPower.Controls.Add(this.m_tbLaserPower, 1, 0);
            this.m_paramLaserPower.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label31
            // 
            this.label31.Name = "label31";
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label31.Text = "Power";
            this.label31.AutoSize = true;
            // 
            // m_tbLaserPower
            // 
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.Size = new System.Drawing.Size(100, 20);
            this.m_tbLaserPower.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbLaserPower.DataValue = new Lorvovia.Metric.DataValue("100 %");
            this.m_tbLaserPower.RangeMin = 0D;
            this.m_tbLaserPower.RangeMax = 100D;
            // 
            // m_paramPulseRate
            // 
            this.m_paramPulseRate.Name = "m_paramPulseRate";
            this.m_paramPulseRate.AutoSize = true;
            this.m_paramPulseRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPulseRate.ColumnCount = 2;
            this.m_paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramPulseRate.Controls.Add(this.label30, 0, 0);
            this.m_paramPulseRate.Controls.Add(this.m_tbPulseRate, 1, 0);
            this.m_paramPulseRate.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.Text = "Pulse Rate";
            this.label30.AutoSize = true;
            // 
            // m_tbPulseRate
            // 
            this.m_tbPulseRate.Name = "m_tbPulseRate";
            this.m_tbPulseRate.Size = new System.Drawing.Size(100, 20);
            this.m_tbPulseRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.m_tbPulseRate.ValueUpdated += this.m_tbPulseRate_ValueUpdated;
            // 
            // m_paramDutyCycle
            // 
            this.m_paramDutyCycle.Name = "m_paramDutyCycle";
            this.m_paramDutyCycle.AutoSize = true;
            this.m_paramDutyCycle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramDutyCycle.ColumnCount = 3;
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramDutyCycle.Controls.Add(this.m_rbDutyCycle, 0, 0);
            this.m_paramDutyCycle.Controls.Add(this.label32, 1, 0);
            this.m_paramDutyCycle.Controls.Add(this.m_tbDutyCycle, 2, 0);
            this.m_paramDutyCycle.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.Text = "Duty Cycle";
            this.label32.AutoSize = true;
            // 
            // m_tbDutyCycle
            // 
            this.m_tbDutyCycle.Name = "m_tbDutyCycle";
            this.m_tbDutyCycle.Size = new System.Drawing.Size(100, 20);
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
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramPolarization.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramPolarization.Controls.Add(this.label33, 0, 0);
            this.m_paramPolarization.Controls.Add(this.m_tbPolarization, 1, 0);
            this.m_paramPolarization.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbPolarization
            // 
            this.m_tbPolarization.Name = "m_tbPolarization";
            this.m_tbPolarization.Size = new System.Drawing.Size(100, 20);
            this.m_tbPolarization.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPolarization.DataValue = new Lorvovia.Metric.DataValue("0 deg");
            this.m_tbPolarization.RangeMin = -90D;
            this.m_tbPolarization.RangeMax = 90D;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.Text = "Polarization";
            this.label33.AutoSize = true;
            // 
            // m_paramAverageNBackgrounds
            // 
            this.m_paramAverageNBackgrounds.Name = "m_paramAverageNBackgrounds";
            this.m_paramAverageNBackgrounds.AutoSize = true;
            this.m_paramAverageNBackgrounds.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramAverageNBackgrounds.ColumnCount = 2;
            this.m_paramAverageNBackgrounds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramAverageNBackgrounds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramAverageNBackgrounds.Controls.Add(this.label10, 0, 0);
            this.m_paramAverageNBackgrounds.Controls.Add(this.m_tbAverageNBackgrounds, 1, 0);
            this.m_paramAverageNBackgrounds.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_tbAverageNBackgrounds
            // 
            this.m_tbAverageNBackgrounds.Name = "m_tbAverageNBackgrounds";
            this.m_tbAverageNBackgrounds.Size = new System.Drawing.Size(100, 20);
            this.m_tbAverageNBackgrounds.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbAverageNBackgrounds.DataValue = new Lorvovia.Metric.DataValue("1");
            this.m_tbAverageNBackgrounds.RangeMin = 1D;
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.Text = "Averages";
            this.label10.AutoSize = true;
            // 
            // m_gbPowerPlot
            // 
            this.m_gbPowerPlot.Name = "m_gbPowerPlot";
            this.m_gbPowerPlot.Text = "Power Meter Signal";
            this.m_gbPowerPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbPowerPlot.Controls.Add(this.tableLayoutPanel12);
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.panelPowerInput, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.m_graphPower, 0, 1);
            // 
            // panelPowerInput
            // 
            this.panelPowerInput.Name = "panelPowerInput";
            this.panelPowerInput.AutoSize = true;
            this.panelPowerInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPowerInput.ColumnCount = 3;
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.panelPowerInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputPeakToPeak, 0, 0);
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputPeak, 1, 0);
            this.panelPowerInput.Controls.Add(this.m_rbPowerInputRMS, 2, 0);
            this.panelPowerInput.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_rbPowerInputPeak
            // 
            this.m_rbPowerInputPeak.Name = "m_rbPowerInputPeak";
            this.m_rbPowerInputPeak.Text = "Peak";
            this.m_rbPowerInputPeak.AutoSize = true;
            this.m_rbPowerInputPeak.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_rbPowerInputPeakToPeak
            // 
            this.m_rbPowerInputPeakToPeak.Name = "m_rbPowerInputPeakToPeak";
            this.m_rbPowerInputPeakToPeak.Text = "Peak-to-Peak";
            this.m_rbPowerInputPeakToPeak.AutoSize = true;
            this.m_rbPowerInputPeakToPeak.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_graphPower
            // 
            this.m_graphPower.Name = "m_graphPower";
            this.m_graphPower.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graphPower.XAxes.Add(this.xAxis2);
            this.m_graphPower.YAxes.Add(this.yAxis2);
            this.waveformPlot1.XAxis = this.xAxis2;
            this.waveformPlot1.YAxis = this.yAxis2;
            this.m_graphPower.Plots.Add(this.waveformPlot1);
            // 
            // m_gbBackground
            // 
            this.m_gbBackground.Name = "m_gbBackground";
            this.m_gbBackground.Text = "Background";
            this.m_gbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbBackground.Controls.Add(this.tableLayoutPanel14);
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.m_graph, 0, 0);
            // 
            // m_graph
            // 
            this.m_graph.Name = "m_graph";
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.XAxes.Add(this.xAxis1);
            this.m_graph.YAxes.Add(this.yAxis1);
            this.m_powerPlot.XAxis = this.xAxis1;
            this.m_powerPlot.YAxis = this.yAxis1;
            this.m_graph.Plots.Add(this.m_powerPlot);
            this.m_referencePlot.XAxis = this.xAxis1;
            this.m_referencePlot.YAxis = this.yAxis1;
            this.m_graph.Plots.Add(this.m_referencePlot);
            this.xAxis1.Caption = "Wavenumber (cm-1)";
            // 
            // paramOscillator
            // 
            this.paramOscillator.Name = "paramOscillator";
            this.paramOscillator.AutoSize = true;
            this.paramOscillator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramOscillator.ColumnCount = 2;
            this.paramOscillator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramOscillator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramOscillator.Controls.Add(this.label8, 0, 0);
            this.paramOscillator.Controls.Add(this.chkEnableOscillator, 1, 0);
            this.paramOscillator.Controls.Add(this.label9, 0, 1);
            this.paramOscillator.Controls.Add(this.tbOscillatorFreq, 1, 1);
            this.paramOscillator.Controls.Add(this.label11, 0, 2);
            this.paramOscillator.Controls.Add(this.tbOscillatorAmp, 1, 2);
            this.paramOscillator.Margin = new System.Windows.Forms.Padding(0);
            this.paramOscillator.Visible = false;
            // 
            // m_paramMultiInfo3
            // 
            this.m_paramMultiInfo3.Name = "m_paramMultiInfo3";
            this.m_paramMultiInfo3.AutoSize = true;
            this.m_paramMultiInfo3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMultiInfo3.ColumnCount = 2;
            this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramMultiInfo3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramMultiInfo3.Controls.Add(this.m_labelMultiInfo3, 0, 0);
            this.m_paramMultiInfo3.SetColumnSpan(this.m_labelMultiInfo3, 2);
            this.m_paramMultiInfo3.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMultiInfo3.Visible = false;
            // 
            // m_labelMultiInfo3
            // 
            this.m_labelMultiInfo3.Name = "m_labelMultiInfo3";
            this.m_labelMultiInfo3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelMultiInfo3.MinimumSize = new System.Drawing.Size(214, 0);
            this.m_labelMultiInfo3.Text = "";
            this.m_labelMultiInfo3.AutoSize = true;
            // 
            // m_paramEnableMulti
            // 
            this.m_paramEnableMulti.Name = "m_paramEnableMulti";
            this.m_paramEnableMulti.AutoSize = true;
            this.m_paramEnableMulti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramEnableMulti.ColumnCount = 2;
            this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramEnableMulti.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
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
            // m_paramUseTipTable
            // 
            this.m_paramUseTipTable.Name = "m_paramUseTipTable";
            this.m_paramUseTipTable.AutoSize = true;
            this.m_paramUseTipTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramUseTipTable.ColumnCount = 2;
            this.m_paramUseTipTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramUseTipTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramUseTipTable.Controls.Add(this.label3, 0, 0);
            this.m_paramUseTipTable.Controls.Add(this.m_chkUseTipTable, 1, 0);
            this.m_paramUseTipTable.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_chkUseTipTable
            // 
            this.m_chkUseTipTable.Name = "m_chkUseTipTable";
            this.m_chkUseTipTable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkUseTipTable.Text = "";
            this.m_chkUseTipTable.AutoSize = true;
            this.m_chkUseTipTable.CheckedChanged += this.m_chkUseTipTable_CheckedChanged;
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.Text = "Use Tip Table";
            this.label3.AutoSize = true;
            // 
            // m_paramLaserPowerDiscrete
            // 
            this.m_paramLaserPowerDiscrete.Name = "m_paramLaserPowerDiscrete";
            this.m_paramLaserPowerDiscrete.AutoSize = true;
            this.m_paramLaserPowerDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramLaserPowerDiscrete.ColumnCount = 2;
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramLaserPowerDiscrete.Controls.Add(this.label4, 0, 0);
            this.m_paramLaserPowerDiscrete.Controls.Add(this.m_cbLaserPowerDiscrete, 1, 0);
            this.m_paramLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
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
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(100, 21);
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
            this.m_paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.m_paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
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
            this.m_tbPulseWidth.Size = new System.Drawing.Size(100, 20);
            this.m_tbPulseWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.m_tbPulseWidth.ValueUpdated += this.m_tbPulseWidth_ValueUpdated;
            // 
            // m_btnSaveAsRef
            // 
            this.m_btnSaveAsRef.Name = "m_btnSaveAsRef";
            this.m_btnSaveAsRef.Text = "Save As Ref";
            this.m_btnSaveAsRef.Size = new System.Drawing.Size(100, 23);
            this.m_btnSaveAsRef.Click += this.m_btnSaveAsRef_Click;
            // 
            // m_chkShowReference
            // 
            this.m_chkShowReference.Name = "m_chkShowReference";
            this.m_chkShowReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_chkShowReference.Text = "";
            this.m_chkShowReference.AutoSize = true;
            this.m_chkShowReference.CheckedChanged += this.m_chkShowReference_CheckedChanged;
            // 
            // btnMultiConfig
            // 
            this.btnMultiConfig.Name = "btnMultiConfig";
            this.btnMultiConfig.Text = "Multi Config";
            this.btnMultiConfig.Size = new System.Drawing.Size(100, 22);
            this.btnMultiConfig.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.btnMultiConfig.Visible = false;
            this.btnMultiConfig.Click += this.m_btnConfigureMulti_Click;
            // 
            // m_rbPowerInputRMS
            // 
            this.m_rbPowerInputRMS.Name = "m_rbPowerInputRMS";
            this.m_rbPowerInputRMS.Text = "RMS";
            this.m_rbPowerInputRMS.AutoSize = true;
            this.m_rbPowerInputRMS.CheckedChanged += this.m_rbPowerInput_CheckedChanged;
            // 
            // m_paramPolarizationDiscrete
            // 
            this.m_paramPolarizationDiscrete.Name = "m_paramPolarizationDiscrete";
            this.m_paramPolarizationDiscrete.AutoSize = true;
            this.m_paramPolarizationDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPolarizationDiscrete.ColumnCount = 2;
            this.m_paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_paramPolarizationDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.m_paramPolarizationDiscrete.Controls.Add(this.label6, 0, 0);
            this.m_paramPolarizationDiscrete.Controls.Add(this.m_cbPolarizationDiscrete, 1, 0);
            this.m_paramPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.Text = "Polarization";
            this.label6.AutoSize = true;
            // 
            // m_cbPolarizationDiscrete
            // 
            this.m_cbPolarizationDiscrete.Name = "m_cbPolarizationDiscrete";
            this.m_cbPolarizationDiscrete.Size = new System.Drawing.Size(100, 21);
            this.m_cbPolarizationDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_cbPolarizationDiscrete.SelectedIndexChanged += this.m_cbPolarizationDiscrete_SelectedIndexChanged;
            // 
            // m_rbPulseWidth
            // 
            this.m_rbPulseWidth.Name = "m_rbPulseWidth";
            this.m_rbPulseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbPulseWidth.Text = "";
            this.m_rbPulseWidth.AutoSize = true;
            this.m_rbPulseWidth.CheckedChanged += this.m_rbPulseWidth_CheckedChanged;
            // 
            // m_rbDutyCycle
            // 
            this.m_rbDutyCycle.Name = "m_rbDutyCycle";
            this.m_rbDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbDutyCycle.Text = "";
            this.m_rbDutyCycle.AutoSize = true;
            this.m_rbDutyCycle.CheckedChanged += this.m_rbDutyCycle_CheckedChanged;
            // 
            // paramSmoothing
            // 
            this.paramSmoothing.Name = "paramSmoothing";
            this.paramSmoothing.AutoSize = true;
            this.paramSmoothing.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSmoothing.ColumnCount = 2;
            this.paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramSmoothing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramSmoothing.Controls.Add(this.label7, 0, 0);
            this.paramSmoothing.Controls.Add(this.chkUseSmoothing, 1, 0);
            this.paramSmoothing.Controls.Add(this.labelSmoothingIntensity, 0, 1);
            this.paramSmoothing.Controls.Add(this.tbSmoothingIntensity, 1, 1);
            this.paramSmoothing.Margin = new System.Windows.Forms.Padding(0);
            // 
            // chkUseSmoothing
            // 
            this.chkUseSmoothing.Name = "chkUseSmoothing";
            this.chkUseSmoothing.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUseSmoothing.Text = "";
            this.chkUseSmoothing.AutoSize = true;
            this.chkUseSmoothing.CheckedChanged += this.chkUseSmoothing_CheckedChanged;
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.Text = "Smoothing";
            this.label7.AutoSize = true;
            // 
            // tbSmoothingIntensity
            // 
            this.tbSmoothingIntensity.Name = "tbSmoothingIntensity";
            this.tbSmoothingIntensity.Size = new System.Drawing.Size(100, 20);
            this.tbSmoothingIntensity.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSmoothingIntensity.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbSmoothingIntensity.RangeMin = 0D;
            // 
            // labelSmoothingIntensity
            // 
            this.labelSmoothingIntensity.Name = "labelSmoothingIntensity";
            this.labelSmoothingIntensity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSmoothingIntensity.Text = "Smoothing Intensity";
            this.labelSmoothingIntensity.AutoSize = true;
            // 
            // paramShowReference
            // 
            this.paramShowReference.Name = "paramShowReference";
            this.paramShowReference.AutoSize = true;
            this.paramShowReference.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramShowReference.ColumnCount = 2;
            this.paramShowReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramShowReference.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramShowReference.Controls.Add(this.lblShowReference, 0, 0);
            this.paramShowReference.Controls.Add(this.m_chkShowReference, 1, 0);
            this.paramShowReference.Margin = new System.Windows.Forms.Padding(0);
            // 
            // lblShowReference
            // 
            this.lblShowReference.Name = "lblShowReference";
            this.lblShowReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShowReference.Text = "Show Reference";
            this.lblShowReference.AutoSize = true;
            // 
            // buttonTimedAcq
            // 
            this.buttonTimedAcq.Name = "buttonTimedAcq";
            this.buttonTimedAcq.Text = "Timed Acq";
            this.buttonTimedAcq.Size = new System.Drawing.Size(100, 23);
            this.buttonTimedAcq.Click += this.buttonTimedAcq_Click;
            // 
            // paramAcqType
            // 
            this.paramAcqType.Name = "paramAcqType";
            this.paramAcqType.AutoSize = true;
            this.paramAcqType.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramAcqType.WrapContents = false;
            this.paramAcqType.Controls.Add(this.label2);
            this.paramAcqType.Controls.Add(this.rbAcqNormal);
            this.paramAcqType.Controls.Add(this.rbAcqFast);
            this.paramAcqType.Margin = new System.Windows.Forms.Padding(0);
            // 
            // rbAcqNormal
            // 
            this.rbAcqNormal.Name = "rbAcqNormal";
            this.rbAcqNormal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAcqNormal.Text = "Normal";
            this.rbAcqNormal.AutoSize = true;
            this.rbAcqNormal.Margin = new System.Windows.Forms.Padding(0, 2, 3, 2);
            // 
            // rbAcqFast
            // 
            this.rbAcqFast.Name = "rbAcqFast";
            this.rbAcqFast.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAcqFast.Text = "Fast";
            this.rbAcqFast.AutoSize = true;
            this.rbAcqFast.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.rbAcqFast.CheckedChanged += this.rbAcqFast_CheckedChanged;
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.MinimumSize = new System.Drawing.Size(114, 0);
            this.label2.Text = "Acquisition";
            this.label2.AutoSize = true;
            // 
            // chkEnableOscillator
            // 
            this.chkEnableOscillator.Name = "chkEnableOscillator";
            this.chkEnableOscillator.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEnableOscillator.Text = "";
            this.chkEnableOscillator.AutoSize = true;
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.Text = "Oscillator";
            this.label8.AutoSize = true;
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.Text = "Frequency";
            this.label9.AutoSize = true;
            // 
            // label11
            // 
            this.label11.Name = "label11";
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.Text = "Amplitude";
            this.label11.AutoSize = true;
            // 
            // tbOscillatorFreq
            // 
            this.tbOscillatorFreq.Name = "tbOscillatorFreq";
            this.tbOscillatorFreq.Size = new System.Drawing.Size(100, 20);
            this.tbOscillatorFreq.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbOscillatorFreq.DataValue = new Lorvovia.Metric.DataValue("600 Hz");
            this.tbOscillatorFreq.RangeMin = 0D;
            this.tbOscillatorFreq.RangeMax = 600D;
            // 
            // tbOscillatorAmp
            // 
            this.tbOscillatorAmp.Name = "tbOscillatorAmp";
            this.tbOscillatorAmp.Size = new System.Drawing.Size(100, 20);
            this.tbOscillatorAmp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbOscillatorAmp.DataValue = new Lorvovia.Metric.DataValue("1 V");
            // 
            // paramLockin
            // 
            this.paramLockin.Name = "paramLockin";
            this.paramLockin.AutoSize = true;
            this.paramLockin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramLockin.ColumnCount = 2;
            this.paramLockin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramLockin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramLockin.Controls.Add(this.chkEnableLockin, 0, 0);
            this.paramLockin.SetColumnSpan(this.chkEnableLockin, 2);
            this.paramLockin.Controls.Add(this.label12, 0, 1);
            this.paramLockin.Controls.Add(this.cbLockinChannel, 1, 1);
            this.paramLockin.Controls.Add(this.label13, 0, 2);
            this.paramLockin.Controls.Add(this.tbLockinTimeConstant, 1, 2);
            this.paramLockin.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label12
            // 
            this.label12.Name = "label12";
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.Text = "Lock-in Channel";
            this.label12.AutoSize = true;
            // 
            // cbLockinChannel
            // 
            this.cbLockinChannel.Name = "cbLockinChannel";
            this.cbLockinChannel.Size = new System.Drawing.Size(100, 21);
            this.cbLockinChannel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbLockinChannel.SelectedIndexChanged += this.cbLockinChannel_SelectedIndexChanged;
            // 
            // chkEnableLockin
            // 
            this.chkEnableLockin.Name = "chkEnableLockin";
            this.chkEnableLockin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEnableLockin.Text = "Use Lock-in";
            this.chkEnableLockin.AutoSize = true;
            this.chkEnableLockin.CheckedChanged += this.chkEnableLockin_CheckedChanged;
            // 
            // tbLockinTimeConstant
            // 
            this.tbLockinTimeConstant.Name = "tbLockinTimeConstant";
            this.tbLockinTimeConstant.Size = new System.Drawing.Size(100, 20);
            this.tbLockinTimeConstant.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbLockinTimeConstant.DataValue = new Lorvovia.Metric.DataValue("10 ms");
            this.tbLockinTimeConstant.RangeMin = 0D;
            this.tbLockinTimeConstant.ValueUpdated += this.tbLockinTimeConstant_ValueUpdated;
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.Text = "Time Constant";
            this.label13.AutoSize = true;
            // 
            // paramSweepSpeed
            // 
            this.paramSweepSpeed.Name = "paramSweepSpeed";
            this.paramSweepSpeed.AutoSize = true;
            this.paramSweepSpeed.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSweepSpeed.ColumnCount = 2;
            this.paramSweepSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramSweepSpeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramSweepSpeed.Controls.Add(this.label14, 0, 0);
            this.paramSweepSpeed.Controls.Add(this.tbIRSweepSpeed, 1, 0);
            this.paramSweepSpeed.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label14
            // 
            this.label14.Name = "label14";
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.Text = "Sweep Speed";
            this.label14.AutoSize = true;
            // 
            // tbIRSweepSpeed
            // 
            this.tbIRSweepSpeed.Name = "tbIRSweepSpeed";
            this.tbIRSweepSpeed.Size = new System.Drawing.Size(100, 20);
            this.tbIRSweepSpeed.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbIRSweepSpeed.DataValue = new Lorvovia.Metric.DataValue("100 cm-1/s");
            this.tbIRSweepSpeed.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbIRSweepSpeed.RangeMin = 0D;
            this.tbIRSweepSpeed.ValueUpdated += this.tbIRSweepSpeed_ValueUpdated;
            // 
            // paramBoxcarScalar
            // 
            this.paramBoxcarScalar.Name = "paramBoxcarScalar";
            this.paramBoxcarScalar.AutoSize = true;
            this.paramBoxcarScalar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramBoxcarScalar.ColumnCount = 2;
            this.paramBoxcarScalar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramBoxcarScalar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramBoxcarScalar.Controls.Add(this.label15, 0, 0);
            this.paramBoxcarScalar.Controls.Add(this.tbBoxcarScalar, 1, 0);
            this.paramBoxcarScalar.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tbBoxcarScalar
            // 
            this.tbBoxcarScalar.Name = "tbBoxcarScalar";
            this.tbBoxcarScalar.Size = new System.Drawing.Size(100, 20);
            this.tbBoxcarScalar.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbBoxcarScalar.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbBoxcarScalar.RangeMin = 0D;
            this.tbBoxcarScalar.ValueUpdated += this.tbBoxcarScalar_ValueUpdated;
            // 
            // label15
            // 
            this.label15.Name = "label15";
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.Text = "Boxcar Scalar";
            this.label15.AutoSize = true;
            // 
            // paramCoAvgInfo
            // 
            this.paramCoAvgInfo.Name = "paramCoAvgInfo";
            this.paramCoAvgInfo.AutoSize = true;
            this.paramCoAvgInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramCoAvgInfo.ColumnCount = 2;
            this.paramCoAvgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramCoAvgInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramCoAvgInfo.Controls.Add(this.label16, 0, 0);
            this.paramCoAvgInfo.Controls.Add(this.lblCoAvg, 1, 0);
            this.paramCoAvgInfo.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label16
            // 
            this.label16.Name = "label16";
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.Text = "Co-averages";
            this.label16.AutoSize = true;
            // 
            // lblCoAvg
            // 
            this.lblCoAvg.Name = "lblCoAvg";
            this.lblCoAvg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCoAvg.Text = "1x";
            this.lblCoAvg.AutoSize = true;
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.AutoSize = true;
            this.paramProbePower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramProbePower.ColumnCount = 2;
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramProbePower.Controls.Add(this.label1, 0, 0);
            this.paramProbePower.Controls.Add(this.cbProbePowerDiscrete, 1, 0);
            this.paramProbePower.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Text = "Probe Power";
            this.label1.AutoSize = true;
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(100, 21);
            this.cbProbePowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.AutoSize = true;
            this.paramMirageDetector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramMirageDetector.ColumnCount = 2;
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramMirageDetector.Controls.Add(this.label17, 0, 0);
            this.paramMirageDetector.Controls.Add(this.cbDetectorGain, 1, 0);
            this.paramMirageDetector.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label17
            // 
            this.label17.Name = "label17";
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.Text = "Detector Gain";
            this.label17.AutoSize = true;
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Size = new System.Drawing.Size(100, 21);
            this.cbDetectorGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // UtilityCollectIRBackground
            // 
            this.Controls.Add(this.tableLayoutPanel7);
            this.FormClosing += this.UtilityCollectIRBackground_FormClosing;
            this.Load += this.UtilityCollectIRBackground_Load;
            this.AutoScroll = true;
            this.Name = "UtilityCollectIRBackground";
            this.Text = "IR Background";
            this.ClientSize = new System.Drawing.Size(1100, 660);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
