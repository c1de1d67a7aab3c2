// Layout written for the pieces of ControlPanelMirage, whose designer code is missing: creates the controls they declare
// and wires the handlers they hold.
namespace AnalysisStudio.Mirage
{
    partial class ControlPanelMirage
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAcquire = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnStartIR = new System.Windows.Forms.ToolStripButton();
            this.btnStopIR = new System.Windows.Forms.ToolStripButton();
            this.btnOptimize = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowPanelSpectra = new System.Windows.Forms.FlowLayoutPanel();
            this.paramSpectraSize = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.rbResPt = new System.Windows.Forms.RadioButton();
            this.tbSpectraSize = new Lorvovia.Metric.DataTextBox();
            this.paramSpectraPointRes = new System.Windows.Forms.TableLayoutPanel();
            this.tbSpectraPointRes = new Lorvovia.Metric.DataTextBox();
            this.rbSpectraPointRes = new System.Windows.Forms.RadioButton();
            this.paramStartWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.tbStartWavenumber = new Lorvovia.Metric.DataTextBox();
            this.paramEndWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label13 = new System.Windows.Forms.Label();
            this.tbEndWavenumber = new Lorvovia.Metric.DataTextBox();
            this.paramUseMinOffset = new System.Windows.Forms.TableLayoutPanel();
            this.chkUseMinOffset = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.paramBackgroundOption = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.cbBackgroundOption = new System.Windows.Forms.ComboBox();
            this.flowPanelGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.paramWavenumber = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbWavenumber = new Lorvovia.Metric.DataTextBox();
            this.paramLaserPowerDiscrete = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramPulseRate = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblPulseRate = new System.Windows.Forms.Label();
            this.tbPulseRate = new Lorvovia.Metric.DataTextBox();
            this.paramPulseWidth = new System.Windows.Forms.TableLayoutPanel();
            this.rbPulseWidth = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.tbPulseWidth = new Lorvovia.Metric.DataTextBox();
            this.paramDutyCycle = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDutyCycle = new System.Windows.Forms.Label();
            this.rbDutyCycle = new System.Windows.Forms.RadioButton();
            this.tbDutyCycle = new Lorvovia.Metric.DataTextBox();
            this.paramProbePower = new System.Windows.Forms.TableLayoutPanel();
            this.label34 = new System.Windows.Forms.Label();
            this.cbProbePowerDiscrete = new System.Windows.Forms.ComboBox();
            this.paramMirageDetector = new System.Windows.Forms.TableLayoutPanel();
            this.label36 = new System.Windows.Forms.Label();
            this.cbDetectorGain = new System.Windows.Forms.ComboBox();
            this.paramLaserStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblLaserStatus = new System.Windows.Forms.Label();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnArray = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMeterReset = new System.Windows.Forms.Button();
            this.lblMeterBlue = new System.Windows.Forms.Label();
            this.lblMeterRed = new System.Windows.Forms.Label();
            this.panelLaserStatus = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTimeSpan = new System.Windows.Forms.Label();
            this.tbTimeSpan = new Lorvovia.Metric.DataTextBox();
            this.extensionsLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSignalBlue = new System.Windows.Forms.Label();
            this.lblSignalRed = new System.Windows.Forms.Label();
            this.paramSpectraAverages = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbSpectraCount = new Lorvovia.Metric.DataTextBox();
            this.paramSpacer = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRangeUpBlue = new System.Windows.Forms.Button();
            this.btnRangeDownBlue = new System.Windows.Forms.Button();
            this.lblProbeStatus = new System.Windows.Forms.Label();
            this.btnFocusOptimize = new System.Windows.Forms.ToolStripButton();
            this.paramSpectraProgress = new System.Windows.Forms.TableLayoutPanel();
            this.clickToolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.gbSpectra = new Lorvovia.Controls.ControlTAGroupBox();
            this.gbGeneral = new Lorvovia.Controls.ControlTAGroupBox();
            this.gbMeter = new Lorvovia.Controls.ControlTAGroupBox();
            this.meterBlue = new Lorvovia.Controls.IRPowerMeter();
            this.meterRed = new Lorvovia.Controls.IRPowerMeter();
            this.ledLaser = new Lorvovia.Controls.ControlTAMeterBar();
            this.stripChart = new Lorvovia.Controls.ControlStripChart();
            this.spectraProgressBar = new Lorvovia.Controls.TextProgressBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAcquire
            // 
            this.btnAcquire.Name = "btnAcquire";
            this.btnAcquire.Text = "Acquire";
            this.btnAcquire.Click += this.btnAcquire_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += this.btnCancel_Click;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // btnSettings
            // 
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += this.btnSettings_Click;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // btnStartIR
            // 
            this.btnStartIR.Name = "btnStartIR";
            this.btnStartIR.Text = "Start IR";
            this.btnStartIR.Click += this.btnStartIR_Click;
            // 
            // btnStopIR
            // 
            this.btnStopIR.Name = "btnStopIR";
            this.btnStopIR.Text = "Stop IR";
            this.btnStopIR.Click += this.btnStopIR_Click;
            // 
            // btnOptimize
            // 
            this.btnOptimize.Name = "btnOptimize";
            this.btnOptimize.Text = "Optimize";
            this.btnOptimize.Click += this.btnOptimize_Click;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 204F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbSpectra, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbGeneral, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.gbMeter, 2, 0);
            // 
            // flowPanelSpectra
            // 
            this.flowPanelSpectra.Name = "flowPanelSpectra";
            this.flowPanelSpectra.AutoSize = true;
            this.flowPanelSpectra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanelSpectra.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelSpectra.WrapContents = false;
            this.flowPanelSpectra.Controls.Add(this.paramSpectraSize);
            this.flowPanelSpectra.Controls.Add(this.paramSpectraPointRes);
            this.flowPanelSpectra.Controls.Add(this.paramStartWavenumber);
            this.flowPanelSpectra.Controls.Add(this.paramEndWavenumber);
            this.flowPanelSpectra.Controls.Add(this.paramSpectraAverages);
            this.flowPanelSpectra.Controls.Add(this.paramUseMinOffset);
            this.flowPanelSpectra.Controls.Add(this.paramBackgroundOption);
            this.flowPanelSpectra.Controls.Add(this.paramSpectraProgress);
            this.flowPanelSpectra.Location = new System.Drawing.Point(3, 16);
            // 
            // paramSpectraSize
            // 
            this.paramSpectraSize.Name = "paramSpectraSize";
            this.paramSpectraSize.AutoSize = true;
            this.paramSpectraSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSpectraSize.ColumnCount = 3;
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.paramSpectraSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramSpectraSize.Controls.Add(this.rbResPt, 0, 0);
            this.paramSpectraSize.Controls.Add(this.label9, 1, 0);
            this.paramSpectraSize.Controls.Add(this.tbSpectraSize, 2, 0);
            this.paramSpectraSize.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.Text = "Points";
            this.label9.AutoSize = true;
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
            this.rbResPt.Checked = true;
            // 
            // tbSpectraSize
            // 
            this.tbSpectraSize.Name = "tbSpectraSize";
            this.tbSpectraSize.Size = new System.Drawing.Size(84, 20);
            this.tbSpectraSize.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("101");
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
            this.paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.paramSpectraPointRes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramSpectraPointRes.Controls.Add(this.rbSpectraPointRes, 0, 0);
            this.paramSpectraPointRes.SetColumnSpan(this.rbSpectraPointRes, 2);
            this.paramSpectraPointRes.Controls.Add(this.tbSpectraPointRes, 2, 0);
            this.paramSpectraPointRes.Margin = new System.Windows.Forms.Padding(0);
            // 
            // tbSpectraPointRes
            // 
            this.tbSpectraPointRes.Name = "tbSpectraPointRes";
            this.tbSpectraPointRes.Size = new System.Drawing.Size(84, 20);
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
            this.rbSpectraPointRes.Text = "Resolution";
            this.rbSpectraPointRes.AutoSize = true;
            this.rbSpectraPointRes.AutoCheck = false;
            this.rbSpectraPointRes.Click += this.rbSpectraPointRes_Click;
            // 
            // paramStartWavenumber
            // 
            this.paramStartWavenumber.Name = "paramStartWavenumber";
            this.paramStartWavenumber.AutoSize = true;
            this.paramStartWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramStartWavenumber.ColumnCount = 2;
            this.paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramStartWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramStartWavenumber.Controls.Add(this.label7, 0, 0);
            this.paramStartWavenumber.Controls.Add(this.tbStartWavenumber, 1, 0);
            this.paramStartWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.Text = "Start";
            this.label7.AutoSize = true;
            // 
            // tbStartWavenumber
            // 
            this.tbStartWavenumber.Name = "tbStartWavenumber";
            this.tbStartWavenumber.Size = new System.Drawing.Size(84, 20);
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
            this.paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramEndWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramEndWavenumber.Controls.Add(this.label13, 0, 0);
            this.paramEndWavenumber.Controls.Add(this.tbEndWavenumber, 1, 0);
            this.paramEndWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.Text = "End";
            this.label13.AutoSize = true;
            // 
            // tbEndWavenumber
            // 
            this.tbEndWavenumber.Name = "tbEndWavenumber";
            this.tbEndWavenumber.Size = new System.Drawing.Size(84, 20);
            this.tbEndWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2000 cm-1");
            this.tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbEndWavenumber.ValueUpdated += this.tbEndWavenumber_ValueUpdated;
            // 
            // paramUseMinOffset
            // 
            this.paramUseMinOffset.Name = "paramUseMinOffset";
            this.paramUseMinOffset.AutoSize = true;
            this.paramUseMinOffset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramUseMinOffset.ColumnCount = 2;
            this.paramUseMinOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramUseMinOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramUseMinOffset.Controls.Add(this.label33, 0, 0);
            this.paramUseMinOffset.Controls.Add(this.chkUseMinOffset, 1, 0);
            this.paramUseMinOffset.Margin = new System.Windows.Forms.Padding(0);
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
            // paramBackgroundOption
            // 
            this.paramBackgroundOption.Name = "paramBackgroundOption";
            this.paramBackgroundOption.AutoSize = true;
            this.paramBackgroundOption.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramBackgroundOption.ColumnCount = 2;
            this.paramBackgroundOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramBackgroundOption.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramBackgroundOption.Controls.Add(this.label6, 0, 0);
            this.paramBackgroundOption.Controls.Add(this.cbBackgroundOption, 1, 0);
            this.paramBackgroundOption.Margin = new System.Windows.Forms.Padding(0);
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
            this.cbBackgroundOption.Size = new System.Drawing.Size(84, 21);
            this.cbBackgroundOption.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbBackgroundOption.SelectedIndexChanged += this.cbBackgroundOption_SelectedIndexChanged;
            // 
            // flowPanelGeneral
            // 
            this.flowPanelGeneral.Name = "flowPanelGeneral";
            this.flowPanelGeneral.AutoSize = true;
            this.flowPanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPanelGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowPanelGeneral.WrapContents = false;
            this.flowPanelGeneral.Controls.Add(this.paramWavenumber);
            this.flowPanelGeneral.Controls.Add(this.paramLaserPowerDiscrete);
            this.flowPanelGeneral.Controls.Add(this.paramPulseRate);
            this.flowPanelGeneral.Controls.Add(this.paramPulseWidth);
            this.flowPanelGeneral.Controls.Add(this.paramDutyCycle);
            this.flowPanelGeneral.Controls.Add(this.paramProbePower);
            this.flowPanelGeneral.Controls.Add(this.paramMirageDetector);
            this.flowPanelGeneral.Controls.Add(this.paramLaserStatus);
            this.flowPanelGeneral.Location = new System.Drawing.Point(3, 16);
            // 
            // paramWavenumber
            // 
            this.paramWavenumber.Name = "paramWavenumber";
            this.paramWavenumber.AutoSize = true;
            this.paramWavenumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramWavenumber.ColumnCount = 2;
            this.paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramWavenumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramWavenumber.Controls.Add(this.label1, 0, 0);
            this.paramWavenumber.Controls.Add(this.tbWavenumber, 1, 0);
            this.paramWavenumber.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Text = "Wavenumber";
            this.label1.AutoSize = true;
            // 
            // tbWavenumber
            // 
            this.tbWavenumber.Name = "tbWavenumber";
            this.tbWavenumber.Size = new System.Drawing.Size(84, 20);
            this.tbWavenumber.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1452 cm-1");
            this.tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbWavenumber.ValueUpdated += this.tbWavenumber_ValueUpdated;
            // 
            // paramLaserPowerDiscrete
            // 
            this.paramLaserPowerDiscrete.Name = "paramLaserPowerDiscrete";
            this.paramLaserPowerDiscrete.AutoSize = true;
            this.paramLaserPowerDiscrete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramLaserPowerDiscrete.ColumnCount = 2;
            this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramLaserPowerDiscrete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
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
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(84, 21);
            this.cbLaserPowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // paramPulseRate
            // 
            this.paramPulseRate.Name = "paramPulseRate";
            this.paramPulseRate.AutoSize = true;
            this.paramPulseRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPulseRate.ColumnCount = 2;
            this.paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramPulseRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramPulseRate.Controls.Add(this.m_lblPulseRate, 0, 0);
            this.paramPulseRate.Controls.Add(this.tbPulseRate, 1, 0);
            this.paramPulseRate.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_lblPulseRate
            // 
            this.m_lblPulseRate.Name = "m_lblPulseRate";
            this.m_lblPulseRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPulseRate.Text = "Pulse Rate";
            this.m_lblPulseRate.AutoSize = true;
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.Size = new System.Drawing.Size(84, 20);
            this.tbPulseRate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // paramPulseWidth
            // 
            this.paramPulseWidth.Name = "paramPulseWidth";
            this.paramPulseWidth.AutoSize = true;
            this.paramPulseWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramPulseWidth.ColumnCount = 3;
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.paramPulseWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramPulseWidth.Controls.Add(this.rbPulseWidth, 0, 0);
            this.paramPulseWidth.Controls.Add(this.label5, 1, 0);
            this.paramPulseWidth.Controls.Add(this.tbPulseWidth, 2, 0);
            this.paramPulseWidth.Margin = new System.Windows.Forms.Padding(0);
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbPulseWidth.Text = "";
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.AutoCheck = false;
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            this.rbPulseWidth.Click += this.rbPulseWidth_Click;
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
            this.tbPulseWidth.Size = new System.Drawing.Size(84, 20);
            this.tbPulseWidth.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("0 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // paramDutyCycle
            // 
            this.paramDutyCycle.Name = "paramDutyCycle";
            this.paramDutyCycle.AutoSize = true;
            this.paramDutyCycle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramDutyCycle.ColumnCount = 3;
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.paramDutyCycle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramDutyCycle.Controls.Add(this.rbDutyCycle, 0, 0);
            this.paramDutyCycle.Controls.Add(this.m_lblDutyCycle, 1, 0);
            this.paramDutyCycle.Controls.Add(this.tbDutyCycle, 2, 0);
            this.paramDutyCycle.Margin = new System.Windows.Forms.Padding(0);
            // 
            // m_lblDutyCycle
            // 
            this.m_lblDutyCycle.Name = "m_lblDutyCycle";
            this.m_lblDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDutyCycle.Text = "Duty Cycle";
            this.m_lblDutyCycle.AutoSize = true;
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbDutyCycle.Text = "";
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.AutoCheck = false;
            this.rbDutyCycle.Click += this.rbDutyCycle_Click;
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Size = new System.Drawing.Size(84, 20);
            this.tbDutyCycle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.AutoSize = true;
            this.paramProbePower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramProbePower.ColumnCount = 2;
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramProbePower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramProbePower.Controls.Add(this.label34, 0, 0);
            this.paramProbePower.Controls.Add(this.cbProbePowerDiscrete, 1, 0);
            this.paramProbePower.Margin = new System.Windows.Forms.Padding(0);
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
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(84, 21);
            this.cbProbePowerDiscrete.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.AutoSize = true;
            this.paramMirageDetector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramMirageDetector.ColumnCount = 2;
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramMirageDetector.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramMirageDetector.Controls.Add(this.label36, 0, 0);
            this.paramMirageDetector.Controls.Add(this.cbDetectorGain, 1, 0);
            this.paramMirageDetector.Margin = new System.Windows.Forms.Padding(0);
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
            this.cbDetectorGain.Size = new System.Drawing.Size(84, 21);
            this.cbDetectorGain.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // paramLaserStatus
            // 
            this.paramLaserStatus.Name = "paramLaserStatus";
            this.paramLaserStatus.AutoSize = true;
            this.paramLaserStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramLaserStatus.ColumnCount = 2;
            this.paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramLaserStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramLaserStatus.Controls.Add(this.lblLaserStatus, 0, 0);
            this.paramLaserStatus.SetColumnSpan(this.lblLaserStatus, 2);
            this.paramLaserStatus.Margin = new System.Windows.Forms.Padding(0);
            // 
            // lblLaserStatus
            // 
            this.lblLaserStatus.Name = "lblLaserStatus";
            this.lblLaserStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLaserStatus.Text = "Laser Status";
            this.lblLaserStatus.AutoSize = true;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnArray
            // 
            this.btnArray.Name = "btnArray";
            this.btnArray.Text = "Array";
            this.btnArray.Click += this.btnArray_Click;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // btnMeterReset
            // 
            this.btnMeterReset.Name = "btnMeterReset";
            this.btnMeterReset.Location = new System.Drawing.Point(254, 247);
            this.btnMeterReset.Size = new System.Drawing.Size(84, 22);
            this.btnMeterReset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnMeterReset.Text = "Meter Reset";
            this.btnMeterReset.Click += this.btnMeterReset_Click;
            // 
            // lblMeterBlue
            // 
            this.lblMeterBlue.Name = "lblMeterBlue";
            this.lblMeterBlue.Location = new System.Drawing.Point(130, 40);
            this.lblMeterBlue.Text = "Meter Blue";
            this.lblMeterBlue.AutoSize = true;
            // 
            // lblMeterRed
            // 
            this.lblMeterRed.Name = "lblMeterRed";
            this.lblMeterRed.Location = new System.Drawing.Point(130, 64);
            this.lblMeterRed.Text = "Meter Red";
            this.lblMeterRed.AutoSize = true;
            // 
            // panelLaserStatus
            // 
            this.panelLaserStatus.Name = "panelLaserStatus";
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(6, 18);
            this.label8.Text = "Laser";
            this.label8.AutoSize = true;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // labelTimeSpan
            // 
            this.labelTimeSpan.Name = "labelTimeSpan";
            this.labelTimeSpan.Location = new System.Drawing.Point(52, 251);
            this.labelTimeSpan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelTimeSpan.Text = "Time Span";
            this.labelTimeSpan.AutoSize = true;
            // 
            // tbTimeSpan
            // 
            this.tbTimeSpan.Name = "tbTimeSpan";
            this.tbTimeSpan.Location = new System.Drawing.Point(112, 248);
            this.tbTimeSpan.Size = new System.Drawing.Size(84, 20);
            this.tbTimeSpan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tbTimeSpan.DataValue = new Lorvovia.Metric.DataValue("30 s");
            this.tbTimeSpan.RangeMin = 1D;
            this.tbTimeSpan.ValueUpdated += this.tbTimeSpan_ValueUpdated;
            // 
            // extensionsLayoutPanel
            // 
            this.extensionsLayoutPanel.Name = "extensionsLayoutPanel";
            // 
            // lblSignalBlue
            // 
            this.lblSignalBlue.Name = "lblSignalBlue";
            this.lblSignalBlue.Location = new System.Drawing.Point(52, 40);
            this.lblSignalBlue.Text = "Signal Blue";
            this.lblSignalBlue.AutoSize = true;
            // 
            // lblSignalRed
            // 
            this.lblSignalRed.Name = "lblSignalRed";
            this.lblSignalRed.Location = new System.Drawing.Point(52, 64);
            this.lblSignalRed.Text = "Signal Red";
            this.lblSignalRed.AutoSize = true;
            // 
            // paramSpectraAverages
            // 
            this.paramSpectraAverages.Name = "paramSpectraAverages";
            this.paramSpectraAverages.AutoSize = true;
            this.paramSpectraAverages.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSpectraAverages.ColumnCount = 2;
            this.paramSpectraAverages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramSpectraAverages.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramSpectraAverages.Controls.Add(this.label2, 0, 0);
            this.paramSpectraAverages.Controls.Add(this.tbSpectraCount, 1, 0);
            this.paramSpectraAverages.Margin = new System.Windows.Forms.Padding(0);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.Text = "Spectra";
            this.label2.AutoSize = true;
            // 
            // tbSpectraCount
            // 
            this.tbSpectraCount.Name = "tbSpectraCount";
            this.tbSpectraCount.Size = new System.Drawing.Size(84, 20);
            this.tbSpectraCount.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tbSpectraCount.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbSpectraCount.RangeMin = 1D;
            this.tbSpectraCount.ValueUpdated += this.tbSpectraCount_ValueUpdated;
            // 
            // paramSpacer
            // 
            this.paramSpacer.Name = "paramSpacer";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // btnRangeUpBlue
            // 
            this.btnRangeUpBlue.Name = "btnRangeUpBlue";
            this.btnRangeUpBlue.Location = new System.Drawing.Point(188, 36);
            this.btnRangeUpBlue.Size = new System.Drawing.Size(90, 22);
            this.btnRangeUpBlue.Text = "Range Up Blue";
            this.btnRangeUpBlue.Click += this.btnRange_Click;
            // 
            // btnRangeDownBlue
            // 
            this.btnRangeDownBlue.Name = "btnRangeDownBlue";
            this.btnRangeDownBlue.Location = new System.Drawing.Point(280, 36);
            this.btnRangeDownBlue.Size = new System.Drawing.Size(90, 22);
            this.btnRangeDownBlue.Text = "Range Down Blue";
            this.btnRangeDownBlue.Click += this.btnRange_Click;
            // 
            // lblProbeStatus
            // 
            this.lblProbeStatus.Name = "lblProbeStatus";
            this.lblProbeStatus.Location = new System.Drawing.Point(66, 18);
            this.lblProbeStatus.Text = "Probe Status";
            this.lblProbeStatus.AutoSize = true;
            // 
            // btnFocusOptimize
            // 
            this.btnFocusOptimize.Name = "btnFocusOptimize";
            this.btnFocusOptimize.Text = "Focus Optimize";
            this.btnFocusOptimize.Click += this.btnFocusOptimize_Click;
            // 
            // paramSpectraProgress
            // 
            this.paramSpectraProgress.Name = "paramSpectraProgress";
            this.paramSpectraProgress.AutoSize = true;
            this.paramSpectraProgress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.paramSpectraProgress.ColumnCount = 2;
            this.paramSpectraProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.paramSpectraProgress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.paramSpectraProgress.Controls.Add(this.spectraProgressBar, 0, 0);
            this.paramSpectraProgress.SetColumnSpan(this.spectraProgressBar, 2);
            this.paramSpectraProgress.Margin = new System.Windows.Forms.Padding(0);
            // 
            // clickToolStrip1
            // 
            this.clickToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAcquire,
            this.btnCancel,
            this.toolStripSeparator2,
            this.btnSettings,
            this.toolStripSeparator3,
            this.btnStartIR,
            this.btnStopIR,
            this.btnOptimize,
            this.btnFocusOptimize,
            this.toolStripSeparator1,
            this.btnArray,
            });
            this.clickToolStrip1.Name = "clickToolStrip1";
            // 
            // gbSpectra
            // 
            this.gbSpectra.Name = "gbSpectra";
            this.gbSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSpectra.Controls.Add(this.flowPanelSpectra);
            this.gbSpectra.Text = "Spectra";
            // 
            // gbGeneral
            // 
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGeneral.Controls.Add(this.flowPanelGeneral);
            this.gbGeneral.Text = "General";
            // 
            // gbMeter
            // 
            this.gbMeter.Name = "gbMeter";
            this.gbMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbMeter.Size = new System.Drawing.Size(344, 275);
            this.gbMeter.Controls.Add(this.label8);
            this.gbMeter.Controls.Add(this.ledLaser);
            this.gbMeter.Controls.Add(this.lblProbeStatus);
            this.gbMeter.Controls.Add(this.meterBlue);
            this.gbMeter.Controls.Add(this.meterRed);
            this.gbMeter.Controls.Add(this.lblSignalBlue);
            this.gbMeter.Controls.Add(this.lblMeterBlue);
            this.gbMeter.Controls.Add(this.btnRangeUpBlue);
            this.gbMeter.Controls.Add(this.btnRangeDownBlue);
            this.gbMeter.Controls.Add(this.lblSignalRed);
            this.gbMeter.Controls.Add(this.lblMeterRed);
            this.gbMeter.Controls.Add(this.stripChart);
            this.gbMeter.Controls.Add(this.labelTimeSpan);
            this.gbMeter.Controls.Add(this.tbTimeSpan);
            this.gbMeter.Controls.Add(this.btnMeterReset);
            this.gbMeter.Text = "Meter";
            // 
            // meterBlue
            // 
            this.meterBlue.Name = "meterBlue";
            this.meterBlue.Location = new System.Drawing.Point(6, 38);
            this.meterBlue.Size = new System.Drawing.Size(18, 200);
            // 
            // meterRed
            // 
            this.meterRed.Name = "meterRed";
            this.meterRed.Location = new System.Drawing.Point(28, 38);
            this.meterRed.Size = new System.Drawing.Size(18, 200);
            // 
            // ledLaser
            // 
            this.ledLaser.Name = "ledLaser";
            this.ledLaser.Location = new System.Drawing.Point(44, 18);
            this.ledLaser.Size = new System.Drawing.Size(14, 14);
            // 
            // stripChart
            // 
            this.stripChart.Name = "stripChart";
            this.stripChart.Location = new System.Drawing.Point(52, 84);
            this.stripChart.Size = new System.Drawing.Size(286, 160);
            this.stripChart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // spectraProgressBar
            // 
            this.spectraProgressBar.Name = "spectraProgressBar";
            this.spectraProgressBar.Size = new System.Drawing.Size(194, 20);
            this.spectraProgressBar.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            // 
            // ControlPanelMirage
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.clickToolStrip1);
            this.Load += this.ControlPanelMirage_Load;
            this.VisibleChanged += this.ControlPanelMirage_VisibleChanged;
            this.AutoScroll = true;
            this.Name = "ControlPanelMirage";
            this.Size = new System.Drawing.Size(760, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
