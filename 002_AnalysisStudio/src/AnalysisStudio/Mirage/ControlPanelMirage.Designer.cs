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
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 150);
            // 
            // flowPanelSpectra
            // 
            this.flowPanelSpectra.Name = "flowPanelSpectra";
            this.flowPanelSpectra.Location = new System.Drawing.Point(3, 157);
            this.flowPanelSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // paramSpectraSize
            // 
            this.paramSpectraSize.Name = "paramSpectraSize";
            this.paramSpectraSize.Location = new System.Drawing.Point(3, 311);
            this.paramSpectraSize.Size = new System.Drawing.Size(300, 150);
            // 
            // label9
            // 
            this.label9.Name = "label9";
            this.label9.Text = "Points";
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 465);
            this.label9.Size = new System.Drawing.Size(110, 23);
            // 
            // rbResPt
            // 
            this.rbResPt.Name = "rbResPt";
            this.rbResPt.Text = "Res Pt";
            this.rbResPt.AutoSize = true;
            this.rbResPt.Location = new System.Drawing.Point(3, 492);
            this.rbResPt.Size = new System.Drawing.Size(110, 23);
            this.rbResPt.AutoCheck = false;
            this.rbResPt.CheckedChanged += this.rbResPt_CheckedChanged;
            this.rbResPt.Click += this.rbResPt_Click;
            this.rbResPt.Checked = true;
            // 
            // tbSpectraSize
            // 
            this.tbSpectraSize.Name = "tbSpectraSize";
            this.tbSpectraSize.Location = new System.Drawing.Point(3, 519);
            this.tbSpectraSize.Size = new System.Drawing.Size(110, 23);
            this.tbSpectraSize.DataValue = new Lorvovia.Metric.DataValue("101");
            this.tbSpectraSize.RangeMin = 2D;
            this.tbSpectraSize.ValueUpdated += this.tbSpectraSize_ValueUpdated;
            // 
            // paramSpectraPointRes
            // 
            this.paramSpectraPointRes.Name = "paramSpectraPointRes";
            this.paramSpectraPointRes.Location = new System.Drawing.Point(3, 546);
            this.paramSpectraPointRes.Size = new System.Drawing.Size(300, 150);
            // 
            // tbSpectraPointRes
            // 
            this.tbSpectraPointRes.Name = "tbSpectraPointRes";
            this.tbSpectraPointRes.Location = new System.Drawing.Point(3, 700);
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
            this.rbSpectraPointRes.Location = new System.Drawing.Point(3, 727);
            this.rbSpectraPointRes.Size = new System.Drawing.Size(110, 23);
            this.rbSpectraPointRes.AutoCheck = false;
            this.rbSpectraPointRes.Click += this.rbSpectraPointRes_Click;
            // 
            // paramStartWavenumber
            // 
            this.paramStartWavenumber.Name = "paramStartWavenumber";
            this.paramStartWavenumber.Location = new System.Drawing.Point(3, 754);
            this.paramStartWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Text = "Start";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(313, 3);
            this.label7.Size = new System.Drawing.Size(110, 23);
            // 
            // tbStartWavenumber
            // 
            this.tbStartWavenumber.Name = "tbStartWavenumber";
            this.tbStartWavenumber.Location = new System.Drawing.Point(313, 30);
            this.tbStartWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbStartWavenumber.DataValue = new Lorvovia.Metric.DataValue("1000 cm-1");
            this.tbStartWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbStartWavenumber.ValueUpdated += this.tbStartWavenumber_ValueUpdated;
            // 
            // paramEndWavenumber
            // 
            this.paramEndWavenumber.Name = "paramEndWavenumber";
            this.paramEndWavenumber.Location = new System.Drawing.Point(313, 57);
            this.paramEndWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label13
            // 
            this.label13.Name = "label13";
            this.label13.Text = "End";
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(313, 211);
            this.label13.Size = new System.Drawing.Size(110, 23);
            // 
            // tbEndWavenumber
            // 
            this.tbEndWavenumber.Name = "tbEndWavenumber";
            this.tbEndWavenumber.Location = new System.Drawing.Point(313, 238);
            this.tbEndWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbEndWavenumber.DataValue = new Lorvovia.Metric.DataValue("2000 cm-1");
            this.tbEndWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbEndWavenumber.ValueUpdated += this.tbEndWavenumber_ValueUpdated;
            // 
            // paramUseMinOffset
            // 
            this.paramUseMinOffset.Name = "paramUseMinOffset";
            this.paramUseMinOffset.Location = new System.Drawing.Point(313, 265);
            this.paramUseMinOffset.Size = new System.Drawing.Size(300, 150);
            // 
            // chkUseMinOffset
            // 
            this.chkUseMinOffset.Name = "chkUseMinOffset";
            this.chkUseMinOffset.Text = "Use Min Offset";
            this.chkUseMinOffset.AutoSize = true;
            this.chkUseMinOffset.Location = new System.Drawing.Point(313, 419);
            this.chkUseMinOffset.Size = new System.Drawing.Size(110, 23);
            this.chkUseMinOffset.CheckedChanged += this.chkUseMinOffset_CheckedChanged;
            // 
            // label33
            // 
            this.label33.Name = "label33";
            this.label33.Text = "Min Offset";
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(313, 446);
            this.label33.Size = new System.Drawing.Size(110, 23);
            // 
            // paramBackgroundOption
            // 
            this.paramBackgroundOption.Name = "paramBackgroundOption";
            this.paramBackgroundOption.Location = new System.Drawing.Point(313, 473);
            this.paramBackgroundOption.Size = new System.Drawing.Size(300, 150);
            // 
            // label6
            // 
            this.label6.Name = "label6";
            this.label6.Text = "Background";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(313, 627);
            this.label6.Size = new System.Drawing.Size(110, 23);
            // 
            // cbBackgroundOption
            // 
            this.cbBackgroundOption.Name = "cbBackgroundOption";
            this.cbBackgroundOption.Location = new System.Drawing.Point(313, 654);
            this.cbBackgroundOption.Size = new System.Drawing.Size(110, 23);
            this.cbBackgroundOption.SelectedIndexChanged += this.cbBackgroundOption_SelectedIndexChanged;
            // 
            // flowPanelGeneral
            // 
            this.flowPanelGeneral.Name = "flowPanelGeneral";
            this.flowPanelGeneral.Location = new System.Drawing.Point(313, 681);
            this.flowPanelGeneral.Size = new System.Drawing.Size(300, 150);
            // 
            // paramWavenumber
            // 
            this.paramWavenumber.Name = "paramWavenumber";
            this.paramWavenumber.Location = new System.Drawing.Point(313, 835);
            this.paramWavenumber.Size = new System.Drawing.Size(300, 150);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Wavenumber";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(623, 3);
            this.label1.Size = new System.Drawing.Size(110, 23);
            // 
            // tbWavenumber
            // 
            this.tbWavenumber.Name = "tbWavenumber";
            this.tbWavenumber.Location = new System.Drawing.Point(623, 30);
            this.tbWavenumber.Size = new System.Drawing.Size(110, 23);
            this.tbWavenumber.DataValue = new Lorvovia.Metric.DataValue("1452 cm-1");
            this.tbWavenumber.PrefixRange = new Lorvovia.Metric.Prefix[] { Lorvovia.Metric.Prefix.CENTI };
            this.tbWavenumber.ValueUpdated += this.tbWavenumber_ValueUpdated;
            // 
            // paramLaserPowerDiscrete
            // 
            this.paramLaserPowerDiscrete.Name = "paramLaserPowerDiscrete";
            this.paramLaserPowerDiscrete.Location = new System.Drawing.Point(623, 57);
            this.paramLaserPowerDiscrete.Size = new System.Drawing.Size(300, 150);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Text = "Power";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(623, 211);
            this.label4.Size = new System.Drawing.Size(110, 23);
            // 
            // cbLaserPowerDiscrete
            // 
            this.cbLaserPowerDiscrete.Name = "cbLaserPowerDiscrete";
            this.cbLaserPowerDiscrete.Location = new System.Drawing.Point(623, 238);
            this.cbLaserPowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbLaserPowerDiscrete.SelectedIndexChanged += this.cbLaserPowerDiscrete_SelectedIndexChanged;
            // 
            // paramPulseRate
            // 
            this.paramPulseRate.Name = "paramPulseRate";
            this.paramPulseRate.Location = new System.Drawing.Point(623, 265);
            this.paramPulseRate.Size = new System.Drawing.Size(300, 150);
            // 
            // m_lblPulseRate
            // 
            this.m_lblPulseRate.Name = "m_lblPulseRate";
            this.m_lblPulseRate.Text = "Pulse Rate";
            this.m_lblPulseRate.AutoSize = true;
            this.m_lblPulseRate.Location = new System.Drawing.Point(623, 419);
            this.m_lblPulseRate.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPulseRate
            // 
            this.tbPulseRate.Name = "tbPulseRate";
            this.tbPulseRate.Location = new System.Drawing.Point(623, 446);
            this.tbPulseRate.Size = new System.Drawing.Size(110, 23);
            this.tbPulseRate.DataValue = new Lorvovia.Metric.DataValue("100 kHz");
            this.tbPulseRate.ValueUpdated += this.tbPulseRate_ValueUpdated;
            // 
            // paramPulseWidth
            // 
            this.paramPulseWidth.Name = "paramPulseWidth";
            this.paramPulseWidth.Location = new System.Drawing.Point(623, 473);
            this.paramPulseWidth.Size = new System.Drawing.Size(300, 150);
            // 
            // rbPulseWidth
            // 
            this.rbPulseWidth.Name = "rbPulseWidth";
            this.rbPulseWidth.Text = "Pulse Width";
            this.rbPulseWidth.AutoSize = true;
            this.rbPulseWidth.Location = new System.Drawing.Point(623, 627);
            this.rbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.rbPulseWidth.AutoCheck = false;
            this.rbPulseWidth.CheckedChanged += this.rbPulseWidth_CheckedChanged;
            this.rbPulseWidth.Click += this.rbPulseWidth_Click;
            // 
            // label5
            // 
            this.label5.Name = "label5";
            this.label5.Text = "Pulse Width";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(623, 654);
            this.label5.Size = new System.Drawing.Size(110, 23);
            // 
            // tbPulseWidth
            // 
            this.tbPulseWidth.Name = "tbPulseWidth";
            this.tbPulseWidth.Location = new System.Drawing.Point(623, 681);
            this.tbPulseWidth.Size = new System.Drawing.Size(110, 23);
            this.tbPulseWidth.DataValue = new Lorvovia.Metric.DataValue("0 ns");
            this.tbPulseWidth.ValueUpdated += this.tbPulseWidth_ValueUpdated;
            // 
            // paramDutyCycle
            // 
            this.paramDutyCycle.Name = "paramDutyCycle";
            this.paramDutyCycle.Location = new System.Drawing.Point(623, 708);
            this.paramDutyCycle.Size = new System.Drawing.Size(300, 150);
            // 
            // m_lblDutyCycle
            // 
            this.m_lblDutyCycle.Name = "m_lblDutyCycle";
            this.m_lblDutyCycle.Text = "Duty Cycle";
            this.m_lblDutyCycle.AutoSize = true;
            this.m_lblDutyCycle.Location = new System.Drawing.Point(623, 862);
            this.m_lblDutyCycle.Size = new System.Drawing.Size(110, 23);
            // 
            // rbDutyCycle
            // 
            this.rbDutyCycle.Name = "rbDutyCycle";
            this.rbDutyCycle.Text = "Duty Cycle";
            this.rbDutyCycle.AutoSize = true;
            this.rbDutyCycle.Location = new System.Drawing.Point(623, 889);
            this.rbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.rbDutyCycle.AutoCheck = false;
            this.rbDutyCycle.Click += this.rbDutyCycle_Click;
            // 
            // tbDutyCycle
            // 
            this.tbDutyCycle.Name = "tbDutyCycle";
            this.tbDutyCycle.Location = new System.Drawing.Point(933, 3);
            this.tbDutyCycle.Size = new System.Drawing.Size(110, 23);
            this.tbDutyCycle.DataValue = new Lorvovia.Metric.DataValue("0 %");
            this.tbDutyCycle.RangeMin = 0D;
            this.tbDutyCycle.RangeMax = 100D;
            this.tbDutyCycle.ValueUpdated += this.tbDutyCycle_ValueUpdated;
            // 
            // paramProbePower
            // 
            this.paramProbePower.Name = "paramProbePower";
            this.paramProbePower.Location = new System.Drawing.Point(933, 30);
            this.paramProbePower.Size = new System.Drawing.Size(300, 150);
            // 
            // label34
            // 
            this.label34.Name = "label34";
            this.label34.Text = "Probe Power";
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(933, 184);
            this.label34.Size = new System.Drawing.Size(110, 23);
            // 
            // cbProbePowerDiscrete
            // 
            this.cbProbePowerDiscrete.Name = "cbProbePowerDiscrete";
            this.cbProbePowerDiscrete.Location = new System.Drawing.Point(933, 211);
            this.cbProbePowerDiscrete.Size = new System.Drawing.Size(110, 23);
            this.cbProbePowerDiscrete.SelectedIndexChanged += this.cbProbePowerDiscrete_SelectedIndexChanged;
            // 
            // paramMirageDetector
            // 
            this.paramMirageDetector.Name = "paramMirageDetector";
            this.paramMirageDetector.Location = new System.Drawing.Point(933, 238);
            this.paramMirageDetector.Size = new System.Drawing.Size(300, 150);
            // 
            // label36
            // 
            this.label36.Name = "label36";
            this.label36.Text = "Detector Gain";
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(933, 392);
            this.label36.Size = new System.Drawing.Size(110, 23);
            // 
            // cbDetectorGain
            // 
            this.cbDetectorGain.Name = "cbDetectorGain";
            this.cbDetectorGain.Location = new System.Drawing.Point(933, 419);
            this.cbDetectorGain.Size = new System.Drawing.Size(110, 23);
            this.cbDetectorGain.SelectedIndexChanged += this.cbDetectorGain_SelectedIndexChanged;
            // 
            // paramLaserStatus
            // 
            this.paramLaserStatus.Name = "paramLaserStatus";
            this.paramLaserStatus.Location = new System.Drawing.Point(933, 446);
            this.paramLaserStatus.Size = new System.Drawing.Size(300, 150);
            // 
            // lblLaserStatus
            // 
            this.lblLaserStatus.Name = "lblLaserStatus";
            this.lblLaserStatus.Text = "Laser Status";
            this.lblLaserStatus.AutoSize = true;
            this.lblLaserStatus.Location = new System.Drawing.Point(933, 600);
            this.lblLaserStatus.Size = new System.Drawing.Size(110, 23);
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
            this.tableLayoutPanel2.Location = new System.Drawing.Point(933, 627);
            this.tableLayoutPanel2.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.Location = new System.Drawing.Point(933, 781);
            this.tableLayoutPanel7.Size = new System.Drawing.Size(300, 150);
            // 
            // btnMeterReset
            // 
            this.btnMeterReset.Name = "btnMeterReset";
            this.btnMeterReset.Text = "Meter Reset";
            this.btnMeterReset.Location = new System.Drawing.Point(1243, 3);
            this.btnMeterReset.Size = new System.Drawing.Size(110, 23);
            this.btnMeterReset.Click += this.btnMeterReset_Click;
            // 
            // lblMeterBlue
            // 
            this.lblMeterBlue.Name = "lblMeterBlue";
            this.lblMeterBlue.Text = "Meter Blue";
            this.lblMeterBlue.AutoSize = true;
            this.lblMeterBlue.Location = new System.Drawing.Point(1243, 30);
            this.lblMeterBlue.Size = new System.Drawing.Size(110, 23);
            // 
            // lblMeterRed
            // 
            this.lblMeterRed.Name = "lblMeterRed";
            this.lblMeterRed.Text = "Meter Red";
            this.lblMeterRed.AutoSize = true;
            this.lblMeterRed.Location = new System.Drawing.Point(1243, 57);
            this.lblMeterRed.Size = new System.Drawing.Size(110, 23);
            // 
            // panelLaserStatus
            // 
            this.panelLaserStatus.Name = "panelLaserStatus";
            this.panelLaserStatus.Location = new System.Drawing.Point(1243, 84);
            this.panelLaserStatus.Size = new System.Drawing.Size(300, 150);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Text = "Laser";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1243, 238);
            this.label8.Size = new System.Drawing.Size(110, 23);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Location = new System.Drawing.Point(1243, 265);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Location = new System.Drawing.Point(1243, 419);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(300, 150);
            // 
            // labelTimeSpan
            // 
            this.labelTimeSpan.Name = "labelTimeSpan";
            this.labelTimeSpan.Text = "Time Span";
            this.labelTimeSpan.AutoSize = true;
            this.labelTimeSpan.Location = new System.Drawing.Point(1243, 573);
            this.labelTimeSpan.Size = new System.Drawing.Size(110, 23);
            // 
            // tbTimeSpan
            // 
            this.tbTimeSpan.Name = "tbTimeSpan";
            this.tbTimeSpan.Location = new System.Drawing.Point(1243, 600);
            this.tbTimeSpan.Size = new System.Drawing.Size(110, 23);
            this.tbTimeSpan.DataValue = new Lorvovia.Metric.DataValue("30 s");
            this.tbTimeSpan.RangeMin = 1D;
            this.tbTimeSpan.ValueUpdated += this.tbTimeSpan_ValueUpdated;
            // 
            // extensionsLayoutPanel
            // 
            this.extensionsLayoutPanel.Name = "extensionsLayoutPanel";
            this.extensionsLayoutPanel.Location = new System.Drawing.Point(1243, 627);
            this.extensionsLayoutPanel.Size = new System.Drawing.Size(300, 150);
            // 
            // lblSignalBlue
            // 
            this.lblSignalBlue.Name = "lblSignalBlue";
            this.lblSignalBlue.Text = "Signal Blue";
            this.lblSignalBlue.AutoSize = true;
            this.lblSignalBlue.Location = new System.Drawing.Point(1243, 781);
            this.lblSignalBlue.Size = new System.Drawing.Size(110, 23);
            // 
            // lblSignalRed
            // 
            this.lblSignalRed.Name = "lblSignalRed";
            this.lblSignalRed.Text = "Signal Red";
            this.lblSignalRed.AutoSize = true;
            this.lblSignalRed.Location = new System.Drawing.Point(1243, 808);
            this.lblSignalRed.Size = new System.Drawing.Size(110, 23);
            // 
            // paramSpectraAverages
            // 
            this.paramSpectraAverages.Name = "paramSpectraAverages";
            this.paramSpectraAverages.Location = new System.Drawing.Point(1243, 835);
            this.paramSpectraAverages.Size = new System.Drawing.Size(300, 150);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Spectra";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1553, 3);
            this.label2.Size = new System.Drawing.Size(110, 23);
            // 
            // tbSpectraCount
            // 
            this.tbSpectraCount.Name = "tbSpectraCount";
            this.tbSpectraCount.Location = new System.Drawing.Point(1553, 30);
            this.tbSpectraCount.Size = new System.Drawing.Size(110, 23);
            this.tbSpectraCount.DataValue = new Lorvovia.Metric.DataValue("1");
            this.tbSpectraCount.RangeMin = 1D;
            this.tbSpectraCount.ValueUpdated += this.tbSpectraCount_ValueUpdated;
            // 
            // paramSpacer
            // 
            this.paramSpacer.Name = "paramSpacer";
            this.paramSpacer.Location = new System.Drawing.Point(1553, 57);
            this.paramSpacer.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.Location = new System.Drawing.Point(1553, 211);
            this.tableLayoutPanel6.Size = new System.Drawing.Size(300, 150);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Location = new System.Drawing.Point(1553, 365);
            this.tableLayoutPanel3.Size = new System.Drawing.Size(300, 150);
            // 
            // btnRangeUpBlue
            // 
            this.btnRangeUpBlue.Name = "btnRangeUpBlue";
            this.btnRangeUpBlue.Text = "Range Up Blue";
            this.btnRangeUpBlue.Location = new System.Drawing.Point(1553, 519);
            this.btnRangeUpBlue.Size = new System.Drawing.Size(110, 23);
            this.btnRangeUpBlue.Click += this.btnRange_Click;
            // 
            // btnRangeDownBlue
            // 
            this.btnRangeDownBlue.Name = "btnRangeDownBlue";
            this.btnRangeDownBlue.Text = "Range Down Blue";
            this.btnRangeDownBlue.Location = new System.Drawing.Point(1553, 546);
            this.btnRangeDownBlue.Size = new System.Drawing.Size(110, 23);
            this.btnRangeDownBlue.Click += this.btnRange_Click;
            // 
            // lblProbeStatus
            // 
            this.lblProbeStatus.Name = "lblProbeStatus";
            this.lblProbeStatus.Text = "Probe Status";
            this.lblProbeStatus.AutoSize = true;
            this.lblProbeStatus.Location = new System.Drawing.Point(1553, 573);
            this.lblProbeStatus.Size = new System.Drawing.Size(110, 23);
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
            this.paramSpectraProgress.Location = new System.Drawing.Point(1553, 600);
            this.paramSpectraProgress.Size = new System.Drawing.Size(300, 150);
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
            this.clickToolStrip1.Location = new System.Drawing.Point(0, 0);
            // 
            // gbSpectra
            // 
            this.gbSpectra.Name = "gbSpectra";
            this.gbSpectra.Text = "Spectra";
            this.gbSpectra.Location = new System.Drawing.Point(1863, 3);
            this.gbSpectra.Size = new System.Drawing.Size(300, 150);
            // 
            // gbGeneral
            // 
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Text = "General";
            this.gbGeneral.Location = new System.Drawing.Point(1863, 157);
            this.gbGeneral.Size = new System.Drawing.Size(300, 150);
            // 
            // gbMeter
            // 
            this.gbMeter.Name = "gbMeter";
            this.gbMeter.Text = "Meter";
            this.gbMeter.Location = new System.Drawing.Point(1863, 311);
            this.gbMeter.Size = new System.Drawing.Size(300, 150);
            // 
            // meterBlue
            // 
            this.meterBlue.Name = "meterBlue";
            this.meterBlue.Location = new System.Drawing.Point(1863, 465);
            this.meterBlue.Size = new System.Drawing.Size(110, 23);
            // 
            // meterRed
            // 
            this.meterRed.Name = "meterRed";
            this.meterRed.Location = new System.Drawing.Point(1863, 492);
            this.meterRed.Size = new System.Drawing.Size(110, 23);
            // 
            // ledLaser
            // 
            this.ledLaser.Name = "ledLaser";
            this.ledLaser.Location = new System.Drawing.Point(1863, 519);
            this.ledLaser.Size = new System.Drawing.Size(110, 23);
            // 
            // stripChart
            // 
            this.stripChart.Name = "stripChart";
            this.stripChart.Location = new System.Drawing.Point(1863, 546);
            this.stripChart.Size = new System.Drawing.Size(300, 150);
            // 
            // spectraProgressBar
            // 
            this.spectraProgressBar.Name = "spectraProgressBar";
            this.spectraProgressBar.Location = new System.Drawing.Point(1863, 700);
            this.spectraProgressBar.Size = new System.Drawing.Size(110, 23);
            // 
            // ControlPanelMirage
            // 
            // the tool strip first: in front of the controls laid out under it
            this.Controls.Add(this.clickToolStrip1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.flowPanelSpectra);
            this.Controls.Add(this.paramSpectraSize);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.rbResPt);
            this.Controls.Add(this.tbSpectraSize);
            this.Controls.Add(this.paramSpectraPointRes);
            this.Controls.Add(this.tbSpectraPointRes);
            this.Controls.Add(this.rbSpectraPointRes);
            this.Controls.Add(this.paramStartWavenumber);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbStartWavenumber);
            this.Controls.Add(this.paramEndWavenumber);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbEndWavenumber);
            this.Controls.Add(this.paramUseMinOffset);
            this.Controls.Add(this.chkUseMinOffset);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.paramBackgroundOption);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbBackgroundOption);
            this.Controls.Add(this.flowPanelGeneral);
            this.Controls.Add(this.paramWavenumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbWavenumber);
            this.Controls.Add(this.paramLaserPowerDiscrete);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbLaserPowerDiscrete);
            this.Controls.Add(this.paramPulseRate);
            this.Controls.Add(this.m_lblPulseRate);
            this.Controls.Add(this.tbPulseRate);
            this.Controls.Add(this.paramPulseWidth);
            this.Controls.Add(this.rbPulseWidth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbPulseWidth);
            this.Controls.Add(this.paramDutyCycle);
            this.Controls.Add(this.m_lblDutyCycle);
            this.Controls.Add(this.rbDutyCycle);
            this.Controls.Add(this.tbDutyCycle);
            this.Controls.Add(this.paramProbePower);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.cbProbePowerDiscrete);
            this.Controls.Add(this.paramMirageDetector);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.cbDetectorGain);
            this.Controls.Add(this.paramLaserStatus);
            this.Controls.Add(this.lblLaserStatus);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel7);
            this.Controls.Add(this.btnMeterReset);
            this.Controls.Add(this.lblMeterBlue);
            this.Controls.Add(this.lblMeterRed);
            this.Controls.Add(this.panelLaserStatus);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tableLayoutPanel5);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.labelTimeSpan);
            this.Controls.Add(this.tbTimeSpan);
            this.Controls.Add(this.extensionsLayoutPanel);
            this.Controls.Add(this.lblSignalBlue);
            this.Controls.Add(this.lblSignalRed);
            this.Controls.Add(this.paramSpectraAverages);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbSpectraCount);
            this.Controls.Add(this.paramSpacer);
            this.Controls.Add(this.tableLayoutPanel6);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.btnRangeUpBlue);
            this.Controls.Add(this.btnRangeDownBlue);
            this.Controls.Add(this.lblProbeStatus);
            this.Controls.Add(this.paramSpectraProgress);
            this.Controls.Add(this.gbSpectra);
            this.Controls.Add(this.gbGeneral);
            this.Controls.Add(this.gbMeter);
            this.Controls.Add(this.meterBlue);
            this.Controls.Add(this.meterRed);
            this.Controls.Add(this.ledLaser);
            this.Controls.Add(this.stripChart);
            this.Controls.Add(this.spectraProgressBar);
            this.Load += this.ControlPanelMirage_Load;
            this.VisibleChanged += this.ControlPanelMirage_VisibleChanged;
            this.AutoScroll = true;
            this.Name = "ControlPanelMirage";
            this.Size = new System.Drawing.Size(2183, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
