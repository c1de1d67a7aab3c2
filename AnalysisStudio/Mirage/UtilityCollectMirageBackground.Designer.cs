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
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 244F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.gbParams, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel11, 1, 0);
            // 
            // gbParams
            // 
            this.gbParams.Name = "gbParams";
            this.gbParams.Text = "Params";
            this.gbParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParams.Controls.Add(this.tableLayoutPanel30);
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
            // flowLayoutPanel7
            // 
            this.flowLayoutPanel7.Name = "flowLayoutPanel7";
            this.flowLayoutPanel7.AutoSize = true;
            this.flowLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel7.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel7.WrapContents = false;
            this.flowLayoutPanel7.Controls.Add(this.paramSpectraSize);
            this.flowLayoutPanel7.Controls.Add(this.paramSpectraPointRes);
            this.flowLayoutPanel7.Controls.Add(this.paramStartWavenumber);
            this.flowLayoutPanel7.Controls.Add(this.paramEndWavenumber);
            this.flowLayoutPanel7.Controls.Add(this.paramAverageNBackgrounds);
            this.flowLayoutPanel7.Controls.Add(this.paramSweepSpeed);
            this.flowLayoutPanel7.Controls.Add(this.paramLockinChannel);
            this.flowLayoutPanel7.Controls.Add(this.paramTimeConstant);
            this.flowLayoutPanel7.Controls.Add(this.paramShowReference);
            this.flowLayoutPanel7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            // 
            // flowLayoutPanel8
            // 
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            this.flowLayoutPanel8.AutoSize = true;
            this.flowLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel8.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel8.WrapContents = false;
            this.flowLayoutPanel8.Controls.Add(this.paramLaserPowerDiscrete);
            this.flowLayoutPanel8.Controls.Add(this.paramPulseRate);
            this.flowLayoutPanel8.Controls.Add(this.paramPulseWidth);
            this.flowLayoutPanel8.Controls.Add(this.paramDutyCycle);
            this.flowLayoutPanel8.Controls.Add(this.paramProbePower);
            this.flowLayoutPanel8.Controls.Add(this.paramMirageDetector);
            this.flowLayoutPanel8.Controls.Add(this.btnPulseTune);
            this.flowLayoutPanel8.Controls.Add(this.paramAutoFocus);
            this.flowLayoutPanel8.Controls.Add(this.btnSaveRefPos);
            this.flowLayoutPanel8.Controls.Add(this.paramTimedAcq);
            this.flowLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            // 
            // paramSpectraSize
            // 
            this.paramSpectraSize.Name = "paramSpectraSize";
            this.paramSpectraSize.AutoSize = true;
            this.paramSpectraSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSpectraSize.ColumnCount = 3;
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramSpectraSize.Controls.Add(this.rbResPt, 0, 0);
            this.paramSpectraSize.Controls.Add(this.label21, 1, 0);
            this.paramSpectraSize.Controls.Add(this.tbSpectraSize, 2, 0);
            this.paramSpectraSize.Margin = new System.Windows.Forms.Padding(0);
            // 
            // rbResPt
            // 
            this.rbResPt.Name = "rbResPt";
            this.rbResPt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbResPt.Text = "";
            this.rbResPt.AutoSize = true;
            this.rbResPt.AutoCheck = false;
            this.rbResPt.CheckedChanged += this.rbResPt_CheckedChanged;
            this.rbResPt.Click += this.rbResPt_Click;
            // 
            // label21
            // 
            this.label21.Name = "label21";
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.Text = "Points";
            this.label21.AutoSize = true;
            // 
            // tbSpectraSize
            // 
            this.tbSpectraSize.Name = "tbSpectraSize";
            this.tbSpectraSize.Size = new System.Drawing.Size(100, 20);
            this.tbSpectraSize.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("100");
            this.tbSpectraSize.RangeMin = 2D;
            this.tbSpectraSize.ValueUpdated += this.tbSpectraSize_ValueUpdated;
            // 
            // paramSpectraPointRes
            // 
            this.paramSpectraPointRes.Name = "paramSpectraPointRes";
            this.paramSpectraPointRes.AutoSize = true;
            this.paramSpectraPointRes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSpectraPointRes.ColumnCount = 3;
            this.paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramSpectraPointRes.Controls.Add(this.rbSpectraPointRes, 0, 0);
            this.paramSpectraPointRes.Controls.Add(this.m_labelSpectraPointRes, 1, 0);
            this.paramSpectraPointRes.Controls.Add(this.tbSpectraPointRes, 2, 0);
            this.paramSpectraPointRes.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tbSpectraPointRes
            // 
            this.tbSpectraPointRes.Name = "tbSpectraPointRes";
            this.tbSpectraPointRes.Size = new System.Drawing.Size(100, 20);
            this.tbSpectraPointRes.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSpectraPointRes.DataValue = new Lorvovia.Metric.DataValue("10 cm-1/pt");
            this.tbSpectraPointRes.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbSpectraPointRes.RangeMin = 0D;
            this.tbSpectraPointRes.ValueUpdated += this.tbSpectraPointRes_ValueUpdated;
            // 
            // rbSpectraPointRes
            // 
            this.rbSpectraPointRes.Name = "rbSpectraPointRes";
            this.rbSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbSpectraPointRes.Text = "";
            this.rbSpectraPointRes.AutoSize = true;
            this.rbSpectraPointRes.AutoCheck = false;
            this.rbSpectraPointRes.Click += this.rbSpectraPointRes_Click;
            // 
            // m_labelSpectraPointRes
            // 
            this.m_labelSpectraPointRes.Name = "m_labelSpectraPointRes";
            this.m_labelSpectraPointRes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelSpectraPointRes.Text = "Resolution";
            this.m_labelSpectraPointRes.AutoSize = true;
            // 
            // paramStartWavenumber
            // 
            this.paramStartWavenumber.Name = "paramStartWavenumber";
            this.paramStartWavenumber.AutoSize = true;
            this.paramStartWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramStartWavenumber.ColumnCount = 2;
            this.paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramStartWavenumber.Controls.Add(this.label24, 0, 0);
            this.paramStartWavenumber.Controls.Add(this.tbStartWavenumber, 1, 0);
            this.paramStartWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label24
            // 
            this.label24.Name = "label24";
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.Text = "Start";
            this.label24.AutoSize = true;
            // 
            // tbStartWavenumber
            // 
            this.tbStartWavenumber.Name = "tbStartWavenumber";
            this.tbStartWavenumber.Size = new System.Drawing.Size(100, 20);
            this.tbStartWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbStartWavenumber.ValueUpdated += this.tbStartWavenumber_ValueUpdated;
            // 
            // paramEndWavenumber
            // 
            this.paramEndWavenumber.Name = "paramEndWavenumber";
            this.paramEndWavenumber.AutoSize = true;
            this.paramEndWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramEndWavenumber.ColumnCount = 2;
            this.paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramEndWavenumber.Controls.Add(this.label25, 0, 0);
            this.paramEndWavenumber.Controls.Add(this.tbEndWavenumber, 1, 0);
            this.paramEndWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label25
            // 
            this.label25.Name = "label25";
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.Text = "End";
            this.label25.AutoSize = true;
            // 
            // tbEndWavenumber
            // 
            this.tbEndWavenumber.Name = "tbEndWavenumber";
            this.tbEndWavenumber.Size = new System.Drawing.Size(100, 20);
            this.tbEndWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2800 cm-1");
            this.tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbEndWavenumber.ValueUpdated += this.tbEndWavenumber_ValueUpdated;
            // 
            // paramPulseRate
            // 
            this.paramPulseRate.Name = "paramPulseRate";
            this.paramPulseRate.AutoSize = true;
            this.paramPulseRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPulseRate.ColumnCount = 2;
            this.paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramPulseRate.Controls.Add(this.label30, 0, 0);
            this.paramPulseRate.Controls.Add(this.tbPulseRate, 1, 0);
            this.paramPulseRate.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label30
            // 
            this.label30.Name = "label30";
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.Text = "Pulse Rate";
            this.label30.AutoSize = true;
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.Size = new System.Drawing.Size(100, 20);
            this.tbPulseRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // paramDutyCycle
            // 
            this.paramDutyCycle.Name = "paramDutyCycle";
            this.paramDutyCycle.AutoSize = true;
            this.paramDutyCycle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramDutyCycle.ColumnCount = 3;
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramDutyCycle.Controls.Add(this.rbDutyCycle, 0, 0);
            this.paramDutyCycle.Controls.Add(this.label32, 1, 0);
            this.paramDutyCycle.Controls.Add(this.tbDutyCycle, 2, 0);
            this.paramDutyCycle.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label32
            // 
            this.label32.Name = "label32";
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.Text = "Duty Cycle";
            this.label32.AutoSize = true;
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Size = new System.Drawing.Size(100, 20);
            this.tbDutyCycle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("1 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // paramAverageNBackgrounds
            // 
            this.paramAverageNBackgrounds.Name = "paramAverageNBackgrounds";
            this.paramAverageNBackgrounds.AutoSize = true;
            this.paramAverageNBackgrounds.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramAverageNBackgrounds.ColumnCount = 2;
            this.paramAverageNBackgrounds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramAverageNBackgrounds.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramAverageNBackgrounds.Controls.Add(this.label10, 0, 0);
            this.paramAverageNBackgrounds.Controls.Add(this.tbAverages, 1, 0);
            this.paramAverageNBackgrounds.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tbAverages
            // 
            this.tbAverages.Name = "tbAverages";
            this.tbAverages.Size = new System.Drawing.Size(100, 20);
            this.tbAverages.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbAverages.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbAverages.RangeMin = 1D;
            // 
            // label10
            // 
            this.label10.Name = "label10";
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.Text = "Averages";
            this.label10.AutoSize = true;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.Controls.Add(this.gbBackground, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.pbComplete, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel8, 0, 2);
            // 
            // gbBackground
            // 
            this.gbBackground.Name = "gbBackground";
            this.gbBackground.Text = "Background";
            this.gbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBackground.Controls.Add(this.tableLayoutPanel14);
            // 
            // tableLayoutPanel14
            // 
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.ColumnCount = 1;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.Controls.Add(this.graph, 0, 0);
            // 
            // graph
            // 
            this.graph.Name = "graph";
            this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.paramLaserPowerDiscrete.AutoSize = true;
            this.paramLaserPowerDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramLaserPowerDiscrete.ColumnCount = 2;
            this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramLaserPowerDiscrete.Controls.Add(this.label4, 0, 0);
            this.paramLaserPowerDiscrete.Controls.Add(this.cbLaserPowerDiscrete, 1, 0);
            this.paramLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            // 
            // cbLaserPowerDiscrete
            // 
            this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(100, 21);
            this.cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // paramPulseWidth
            // 
            this.paramPulseWidth.Name = "paramPulseWidth";
            this.paramPulseWidth.AutoSize = true;
            this.paramPulseWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPulseWidth.ColumnCount = 3;
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramPulseWidth.Controls.Add(this.rbPulseWidth, 0, 0);
            this.paramPulseWidth.Controls.Add(this.label5, 1, 0);
            this.paramPulseWidth.Controls.Add(this.tbPulseWidth, 2, 0);
            this.paramPulseWidth.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            // 
            // tbPulseWidth
            // 
            this.tbPulseWidth.Name = "tbPulseWidth";
            this.tbPulseWidth.Size = new System.Drawing.Size(100, 20);
            this.tbPulseWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("100 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // btnSaveAsRef
            // 
            this.btnSaveAsRef.Name = "btnSaveAsRef";
            this.btnSaveAsRef.Text = "Save As Ref";
            this.btnSaveAsRef.Size = new System.Drawing.Size(100, 23);
            this.btnSaveAsRef.Click += this.btnSaveAsRef_Click;
            // 
            // chkShowReference
            // 
            this.chkShowReference.Name = "chkShowReference";
            this.chkShowReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkShowReference.Text = "";
            this.chkShowReference.AutoSize = true;
            this.chkShowReference.CheckedChanged += this.chkShowReference_CheckedChanged;
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbPulseWidth.Text = "";
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDutyCycle.Text = "";
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.CheckedChanged += this.rbDutyCycle_CheckedChanged;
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
            this.paramShowReference.Controls.Add(this.chkShowReference, 1, 0);
            this.paramShowReference.Margin = new System.Windows.Forms.Padding(0);
            // 
            // lblShowReference
            // 
            this.lblShowReference.Name = "lblShowReference";
            this.lblShowReference.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblShowReference.Text = "Show Reference";
            this.lblShowReference.AutoSize = true;
            // 
            // paramLockinChannel
            // 
            this.paramLockinChannel.Name = "paramLockinChannel";
            this.paramLockinChannel.AutoSize = true;
            this.paramLockinChannel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramLockinChannel.ColumnCount = 2;
            this.paramLockinChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramLockinChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramLockinChannel.Controls.Add(this.label12, 0, 0);
            this.paramLockinChannel.Controls.Add(this.cbLockinChannel, 1, 0);
            this.paramLockinChannel.Margin = new System.Windows.Forms.Padding(0);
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
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 6;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 0F));
            this.tableLayoutPanel8.Controls.Add(this.btnAcquire, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnSave, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnSaveToCSV, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnSaveAsRef, 4, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnClose, 5, 0);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Text = "Close";
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.Click += this.btnClose_Click;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Size = new System.Drawing.Size(100, 23);
            this.btnSave.Click += this.btnSave_Click;
            // 
            // btnSaveToCSV
            // 
            this.btnSaveToCSV.Name = "btnSaveToCSV";
            this.btnSaveToCSV.Text = "Save To CSV";
            this.btnSaveToCSV.Size = new System.Drawing.Size(100, 23);
            this.btnSaveToCSV.Click += this.btnSaveToCSV_Click;
            // 
            // btnAcquire
            // 
            this.btnAcquire.Name = "btnAcquire";
            this.btnAcquire.Text = "Acquire";
            this.btnAcquire.Size = new System.Drawing.Size(100, 23);
            this.btnAcquire.Click += this.btnAcquire_Click;
            // 
            // pbComplete
            // 
            this.pbComplete.Name = "pbComplete";
            this.pbComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbComplete.Height = 20;
            // 
            // btnPulseTune
            // 
            this.btnPulseTune.Name = "btnPulseTune";
            this.btnPulseTune.Text = "Pulse Tune";
            this.btnPulseTune.Size = new System.Drawing.Size(120, 23);
            this.btnPulseTune.Click += this.btnPulseTune_Click;
            // 
            // paramTimeConstant
            // 
            this.paramTimeConstant.Name = "paramTimeConstant";
            this.paramTimeConstant.AutoSize = true;
            this.paramTimeConstant.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimeConstant.ColumnCount = 2;
            this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramTimeConstant.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramTimeConstant.Controls.Add(this.label3, 0, 0);
            this.paramTimeConstant.Controls.Add(this.tbLockinTimeConstant, 1, 0);
            this.paramTimeConstant.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.Text = "Time Constant";
            this.label3.AutoSize = true;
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
            // btnSaveRefPos
            // 
            this.btnSaveRefPos.Name = "btnSaveRefPos";
            this.btnSaveRefPos.Text = "Save Ref Pos";
            this.btnSaveRefPos.Size = new System.Drawing.Size(120, 23);
            this.btnSaveRefPos.Click += this.btnSaveRefPos_Click;
            // 
            // paramTimedAcq
            // 
            this.paramTimedAcq.Name = "paramTimedAcq";
            this.paramTimedAcq.AutoSize = true;
            this.paramTimedAcq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramTimedAcq.ColumnCount = 2;
            this.paramTimedAcq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramTimedAcq.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.paramTimedAcq.Controls.Add(this.btnTimedAcq, 0, 0);
            this.paramTimedAcq.Controls.Add(this.tbTimedAcqInterval, 1, 0);
            this.paramTimedAcq.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tbTimedAcqInterval
            // 
            this.tbTimedAcqInterval.Name = "tbTimedAcqInterval";
            this.tbTimedAcqInterval.Size = new System.Drawing.Size(100, 20);
            this.tbTimedAcqInterval.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbTimedAcqInterval.Anchor = System.Windows.Forms.AnchorStyles.Left;
            // 
            // btnTimedAcq
            // 
            this.btnTimedAcq.Name = "btnTimedAcq";
            this.btnTimedAcq.Text = "Timed Acq";
            this.btnTimedAcq.Size = new System.Drawing.Size(114, 23);
            this.btnTimedAcq.Click += this.btnTimedAcq_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // paramAutoFocus
            // 
            this.paramAutoFocus.Name = "paramAutoFocus";
            this.paramAutoFocus.AutoSize = true;
            this.paramAutoFocus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramAutoFocus.ColumnCount = 1;
            this.paramAutoFocus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.paramAutoFocus.Controls.Add(this.btnFocusOptimize, 0, 0);
            this.paramAutoFocus.Margin = new System.Windows.Forms.Padding(0);
            // 
            // btnFocusOptimize
            // 
            this.btnFocusOptimize.Name = "btnFocusOptimize";
            this.btnFocusOptimize.Text = "Focus Optimize";
            this.btnFocusOptimize.Size = new System.Drawing.Size(114, 23);
            this.btnFocusOptimize.Click += this.btnFocusOptimize_Click;
            // 
            // UtilityCollectMirageBackground
            // 
            this.Controls.Add(this.tableLayoutPanel7);
            this.FormClosing += this.UtilityCollectMirageBackground_FormClosing;
            this.Load += this.UtilityCollectMirageBackground_Load;
            this.AutoScroll = true;
            this.Name = "UtilityCollectMirageBackground";
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
