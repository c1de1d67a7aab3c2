// Layout of the AFM scan panel (its designer code was not found): the tool strip of scan commands, then the scan group
// (two label | box pairs a row), feedback beside drive, fast-force-curve and KPFM groups, each a table of the labels and
// fields the panel uses, at the group's content origin (Mono grows an auto-size group around a fill-docked table).
// Mono keeps the stale overflow bounds of an item that returns from the overflow to the strip (its dropdown relays out its
// old items as the item's parent changes): the commands left of the chevron never go to the overflow.
namespace AnalysisStudio.AFM
{
    partial class ControlPanelScan
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_toolStrip = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_toolStripButtonScan = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.m_tbHeight = new Lorvovia.Metric.DataTextBox();
            this.m_tbScanRate = new Lorvovia.Metric.DataTextBox();
            this.m_tbPositionOffsetX = new Lorvovia.Metric.DataTextBox();
            this.m_tbPositionOffsetY = new Lorvovia.Metric.DataTextBox();
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.m_tbResolutionX = new Lorvovia.Metric.DataTextBox();
            this.m_tbResolutionY = new Lorvovia.Metric.DataTextBox();
            this.m_gbFeedback = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_tbPGain = new Lorvovia.Metric.DataTextBox();
            this.m_lblPGainFeedback = new System.Windows.Forms.Label();
            this.m_lblIGainFeedback = new System.Windows.Forms.Label();
            this.m_tbIGain = new Lorvovia.Metric.DataTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_toolStripButtonFrameUp = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonFrameDown = new System.Windows.Forms.ToolStripButton();
            this.m_lblSetpoint = new System.Windows.Forms.Label();
            this.m_tbSetpoint = new Lorvovia.Metric.DataTextBox();
            this.m_rbFeedbackDisabled = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackEnabled = new System.Windows.Forms.RadioButton();
            this.m_toolStripButtonScanAtLocation = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonScanUp = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonScanDown = new System.Windows.Forms.ToolStripButton();
            this.m_tbScanAngle = new Lorvovia.Metric.DataTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_cbAFMMode = new System.Windows.Forms.ToolStripComboBox();
            this.m_gbDrive = new Lorvovia.Controls.ControlTAGroupBox();
            this.labelACAmplitude = new System.Windows.Forms.Label();
            this.labelACFrequency = new System.Windows.Forms.Label();
            this.m_tbACDriveAmplitude = new Lorvovia.Metric.DataTextBox();
            this.m_tbACDriveFrequency = new Lorvovia.Metric.DataTextBox();
            this.m_toolStripButtonTune = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripButtonAutoSetpoint = new System.Windows.Forms.ToolStripButton();
            this.m_rbACDual = new System.Windows.Forms.RadioButton();
            this.m_rbACSingle = new System.Windows.Forms.RadioButton();
            this.labelACAmplitude2 = new System.Windows.Forms.Label();
            this.labelACFrequency2 = new System.Windows.Forms.Label();
            this.m_tbACDriveAmplitude2 = new Lorvovia.Metric.DataTextBox();
            this.m_tbACDriveFrequency2 = new Lorvovia.Metric.DataTextBox();
            this.m_tsbUpdateFreeAirAmplitude = new System.Windows.Forms.ToolStripButton();
            this.m_lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_rbACAux = new System.Windows.Forms.RadioButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_chkShowDriftPanel = new System.Windows.Forms.ToolStripButton();
            this.labelLockin2Info = new System.Windows.Forms.Label();
            this.m_tbLiftHeight = new Lorvovia.Metric.DataTextBox();
            this.labelLiftHeight = new System.Windows.Forms.Label();
            this.m_cbInterleaveMode = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelDrive = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripButtonSetup = new System.Windows.Forms.ToolStripButton();
            this.m_gbConfig = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelScanRate = new System.Windows.Forms.Label();
            this.m_lblOffsetY = new System.Windows.Forms.Label();
            this.m_lblOffsetX = new System.Windows.Forms.Label();
            this.m_lblResY = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.m_lblResX = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.m_tbAltScanRate = new Lorvovia.Metric.DataTextBox();
            this.labelAltScanRate = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.chkAsymScan = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbFFC = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tbFFCFrequency = new Lorvovia.Metric.DataTextBox();
            this.tbFFCHopHeight = new Lorvovia.Metric.DataTextBox();
            this.m_lblFreqFFC = new System.Windows.Forms.Label();
            this.m_lblHeightFFC = new System.Windows.Forms.Label();
            this.cbFFCShape = new System.Windows.Forms.ComboBox();
            this.chkFFCFBRelative = new System.Windows.Forms.CheckBox();
            this.m_lblDelayFFC = new System.Windows.Forms.Label();
            this.tbFFCDelay = new Lorvovia.Metric.DataTextBox();
            this.m_lblIntegFFC = new System.Windows.Forms.Label();
            this.tbFFCIntegTime = new Lorvovia.Metric.DataTextBox();
            this.gbKPFM = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tbKPFMFrequency = new Lorvovia.Metric.DataTextBox();
            this.tbKPFMDriveAmplitude = new Lorvovia.Metric.DataTextBox();
            this.m_lblFreqKPFM = new System.Windows.Forms.Label();
            this.tbKPFMPGain = new Lorvovia.Metric.DataTextBox();
            this.m_lblStrength = new System.Windows.Forms.Label();
            this.tbKPFMSampleBias = new Lorvovia.Metric.DataTextBox();
            this.tbKPFMIGain = new Lorvovia.Metric.DataTextBox();
            this.m_lblSampleBias = new System.Windows.Forms.Label();
            this.m_lblIGainKPFM = new System.Windows.Forms.Label();
            this.m_lblPGainKPFM = new System.Windows.Forms.Label();
            this.m_lblTapFreq = new System.Windows.Forms.Label();
            this.chkKPFMUseTapFreq = new System.Windows.Forms.CheckBox();
            this.m_lblDetectionFrequencyInfo = new System.Windows.Forms.Label();
            this.m_lblThetaOffset = new System.Windows.Forms.Label();
            this.tbKPFMPhaseOffset = new Lorvovia.Metric.DataTextBox();
            this.m_toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_cbLockin2FreqMode = new System.Windows.Forms.ToolStripComboBox();
            this.m_toolStrip.SuspendLayout();
            this.m_gbConfig.SuspendLayout();
            this.m_gbFeedback.SuspendLayout();
            this.m_gbDrive.SuspendLayout();
            this.gbFFC.SuspendLayout();
            this.gbKPFM.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonScan,
            this.m_toolStripButtonStop,
            this.toolStripSeparator1,
            this.m_toolStripButtonFrameUp,
            this.m_toolStripButtonFrameDown,
            this.m_toolStripButtonScanAtLocation,
            this.m_toolStripButtonScanUp,
            this.m_toolStripButtonScanDown,
            this.toolStripSeparator2,
            this.m_cbAFMMode,
            this.m_toolStripButtonTune,
            this.m_toolStripButtonAutoSetpoint,
            this.m_tsbUpdateFreeAirAmplitude,
            this.toolStripSeparator3,
            this.m_chkShowDriftPanel,
            this.m_cbInterleaveMode,
            this.toolStripSeparator4,
            this.toolStripSeparator5,
            this.toolStripButtonSetup,
            this.m_toolStripSeparator6,
            this.m_cbLockin2FreqMode});
            this.m_toolStrip.Name = "m_toolStrip";
            // 
            // m_toolStripButtonScan
            // 
            this.m_toolStripButtonScan.Name = "m_toolStripButtonScan";
            this.m_toolStripButtonScan.Text = "Scan";
            this.m_toolStripButtonScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_toolStripButtonScan.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_toolStripButtonStop
            // 
            this.m_toolStripButtonStop.Name = "m_toolStripButtonStop";
            this.m_toolStripButtonStop.Text = "Stop";
            this.m_toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_toolStripButtonStop.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_toolStripButtonFrameUp
            // 
            this.m_toolStripButtonFrameUp.Name = "m_toolStripButtonFrameUp";
            this.m_toolStripButtonFrameUp.Text = "Frame Up";
            this.m_toolStripButtonFrameUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_toolStripButtonFrameUp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_toolStripButtonFrameDown
            // 
            this.m_toolStripButtonFrameDown.Name = "m_toolStripButtonFrameDown";
            this.m_toolStripButtonFrameDown.Text = "Frame Down";
            this.m_toolStripButtonFrameDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_toolStripButtonFrameDown.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_toolStripButtonScanAtLocation
            // 
            this.m_toolStripButtonScanAtLocation.Name = "m_toolStripButtonScanAtLocation";
            this.m_toolStripButtonScanAtLocation.Text = "Scan At Location";
            this.m_toolStripButtonScanAtLocation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_toolStripButtonScanAtLocation.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            // 
            // m_toolStripButtonScanUp
            // 
            this.m_toolStripButtonScanUp.Name = "m_toolStripButtonScanUp";
            this.m_toolStripButtonScanUp.Text = "Scan Up";
            this.m_toolStripButtonScanUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // m_toolStripButtonScanDown
            // 
            this.m_toolStripButtonScanDown.Name = "m_toolStripButtonScanDown";
            this.m_toolStripButtonScanDown.Text = "Scan Down";
            this.m_toolStripButtonScanDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // m_cbAFMMode
            // 
            this.m_cbAFMMode.Name = "m_cbAFMMode";
            this.m_cbAFMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // m_toolStripButtonTune
            // 
            this.m_toolStripButtonTune.Name = "m_toolStripButtonTune";
            this.m_toolStripButtonTune.Text = "Tune";
            this.m_toolStripButtonTune.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // m_toolStripButtonAutoSetpoint
            // 
            this.m_toolStripButtonAutoSetpoint.Name = "m_toolStripButtonAutoSetpoint";
            this.m_toolStripButtonAutoSetpoint.Text = "Auto Setpoint";
            this.m_toolStripButtonAutoSetpoint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // m_tsbUpdateFreeAirAmplitude
            // 
            this.m_tsbUpdateFreeAirAmplitude.Name = "m_tsbUpdateFreeAirAmplitude";
            this.m_tsbUpdateFreeAirAmplitude.Text = "Free Air Amplitude";
            this.m_tsbUpdateFreeAirAmplitude.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // m_chkShowDriftPanel
            // 
            this.m_chkShowDriftPanel.Name = "m_chkShowDriftPanel";
            this.m_chkShowDriftPanel.Text = "Drift";
            this.m_chkShowDriftPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_chkShowDriftPanel.CheckOnClick = true;
            // 
            // m_cbInterleaveMode
            // 
            this.m_cbInterleaveMode.Name = "m_cbInterleaveMode";
            this.m_cbInterleaveMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripButtonSetup
            // 
            this.toolStripButtonSetup.Name = "toolStripButtonSetup";
            this.toolStripButtonSetup.Text = "Setup";
            this.toolStripButtonSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // m_toolStripSeparator6
            // 
            this.m_toolStripSeparator6.Name = "m_toolStripSeparator6";
            // 
            // m_cbLockin2FreqMode
            // 
            this.m_cbLockin2FreqMode.Name = "m_cbLockin2FreqMode";
            this.m_cbLockin2FreqMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // m_gbConfig
            // 
            this.m_gbConfig.Controls.Add(this.tableLayoutPanel2);
            this.m_gbConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbConfig.AutoSize = true;
            this.m_gbConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbConfig.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_gbConfig.Name = "m_gbConfig";
            this.m_gbConfig.Text = "Scan";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Controls.Add(this.label19, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbWidth, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label18, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_tbHeight, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lblOffsetX, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbPositionOffsetX, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lblOffsetY, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_tbPositionOffsetY, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lblResX, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_tbResolutionX, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_lblResY, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_tbResolutionY, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelScanRate, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_tbScanRate, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelAltScanRate, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_tbAltScanRate, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.label23, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_tbScanAngle, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.label1, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkAsymScan, 3, 4);
            // 
            // m_tbHeight
            // 
            this.m_tbHeight.Name = "m_tbHeight";
            this.m_tbHeight.DataValue = new Lorvovia.Metric.DataValue("10 um", 1E-09D, 0.0001D) { SignificantDigits = 3 };
            this.m_tbHeight.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbScanRate
            // 
            this.m_tbScanRate.Name = "m_tbScanRate";
            this.m_tbScanRate.DataValue = new Lorvovia.Metric.DataValue("1 Hz", 0.01D, 100D) { SignificantDigits = 3 };
            this.m_tbScanRate.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbPositionOffsetX
            // 
            this.m_tbPositionOffsetX.Name = "m_tbPositionOffsetX";
            this.m_tbPositionOffsetX.DataValue = new Lorvovia.Metric.DataValue("0 um", -5E-05D, 5E-05D) { SignificantDigits = 3 };
            this.m_tbPositionOffsetX.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbPositionOffsetY
            // 
            this.m_tbPositionOffsetY.Name = "m_tbPositionOffsetY";
            this.m_tbPositionOffsetY.DataValue = new Lorvovia.Metric.DataValue("0 um", -5E-05D, 5E-05D) { SignificantDigits = 3 };
            this.m_tbPositionOffsetY.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbWidth
            // 
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.DataValue = new Lorvovia.Metric.DataValue("10 um", 1E-09D, 0.0001D) { SignificantDigits = 3 };
            this.m_tbWidth.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbResolutionX
            // 
            this.m_tbResolutionX.Name = "m_tbResolutionX";
            this.m_tbResolutionX.DataValue = new Lorvovia.Metric.DataValue("128 px", 16D, 1024D) { SignificantDigits = 3 };
            this.m_tbResolutionX.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbResolutionY
            // 
            this.m_tbResolutionY.Name = "m_tbResolutionY";
            this.m_tbResolutionY.DataValue = new Lorvovia.Metric.DataValue("128 px", 16D, 1024D) { SignificantDigits = 3 };
            this.m_tbResolutionY.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbScanAngle
            // 
            this.m_tbScanAngle.Name = "m_tbScanAngle";
            this.m_tbScanAngle.DataValue = new Lorvovia.Metric.DataValue("0 deg", -360D, 360D) { SignificantDigits = 3 };
            this.m_tbScanAngle.Size = new System.Drawing.Size(90, 20);
            // 
            // labelScanRate
            // 
            this.labelScanRate.Name = "labelScanRate";
            this.labelScanRate.AutoSize = true;
            this.labelScanRate.Text = "Scan Rate";
            // 
            // m_lblOffsetY
            // 
            this.m_lblOffsetY.Name = "m_lblOffsetY";
            this.m_lblOffsetY.AutoSize = true;
            this.m_lblOffsetY.Text = "Offset Y";
            // 
            // m_lblOffsetX
            // 
            this.m_lblOffsetX.Name = "m_lblOffsetX";
            this.m_lblOffsetX.AutoSize = true;
            this.m_lblOffsetX.Text = "Offset X";
            // 
            // m_lblResY
            // 
            this.m_lblResY.Name = "m_lblResY";
            this.m_lblResY.AutoSize = true;
            this.m_lblResY.Text = "Lines";
            // 
            // label18
            // 
            this.label18.Name = "label18";
            this.label18.AutoSize = true;
            this.label18.Text = "Height";
            // 
            // m_lblResX
            // 
            this.m_lblResX.Name = "m_lblResX";
            this.m_lblResX.AutoSize = true;
            this.m_lblResX.Text = "Points";
            // 
            // label19
            // 
            this.label19.Name = "label19";
            this.label19.AutoSize = true;
            this.label19.Text = "Width";
            // 
            // label23
            // 
            this.label23.Name = "label23";
            this.label23.AutoSize = true;
            this.label23.Text = "Angle";
            // 
            // m_tbAltScanRate
            // 
            this.m_tbAltScanRate.Name = "m_tbAltScanRate";
            this.m_tbAltScanRate.DataValue = new Lorvovia.Metric.DataValue("1 Hz", 0.01D, 100D) { SignificantDigits = 3 };
            this.m_tbAltScanRate.Size = new System.Drawing.Size(90, 20);
            // 
            // labelAltScanRate
            // 
            this.labelAltScanRate.Name = "labelAltScanRate";
            this.labelAltScanRate.AutoSize = true;
            this.labelAltScanRate.Text = "Retrace Rate";
            // 
            // chkAsymScan
            // 
            this.chkAsymScan.Name = "chkAsymScan";
            this.chkAsymScan.AutoSize = true;
            this.chkAsymScan.Text = "";
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.Text = "Asymmetric";
            // 
            // m_gbFeedback
            // 
            this.m_gbFeedback.Controls.Add(this.tableLayoutPanel3);
            this.m_gbFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbFeedback.AutoSize = true;
            this.m_gbFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbFeedback.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_gbFeedback.Name = "m_gbFeedback";
            this.m_gbFeedback.Text = "Feedback";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Controls.Add(this.m_lblPGainFeedback, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_tbPGain, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lblIGainFeedback, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_tbIGain, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_lblSetpoint, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.m_tbSetpoint, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.m_rbFeedbackDisabled, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.m_rbFeedbackEnabled, 1, 3);
            // 
            // m_tbPGain
            // 
            this.m_tbPGain.Name = "m_tbPGain";
            this.m_tbPGain.DataValue = new Lorvovia.Metric.DataValue("10", 0D, 1000D) { SignificantDigits = 3 };
            this.m_tbPGain.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblPGainFeedback
            // 
            this.m_lblPGainFeedback.Name = "m_lblPGainFeedback";
            this.m_lblPGainFeedback.AutoSize = true;
            this.m_lblPGainFeedback.Text = "P Gain";
            // 
            // m_lblIGainFeedback
            // 
            this.m_lblIGainFeedback.Name = "m_lblIGainFeedback";
            this.m_lblIGainFeedback.AutoSize = true;
            this.m_lblIGainFeedback.Text = "I Gain";
            // 
            // m_tbIGain
            // 
            this.m_tbIGain.Name = "m_tbIGain";
            this.m_tbIGain.DataValue = new Lorvovia.Metric.DataValue("10", 0D, 1000D) { SignificantDigits = 3 };
            this.m_tbIGain.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblSetpoint
            // 
            this.m_lblSetpoint.Name = "m_lblSetpoint";
            this.m_lblSetpoint.AutoSize = true;
            this.m_lblSetpoint.Text = "Setpoint";
            // 
            // m_tbSetpoint
            // 
            this.m_tbSetpoint.Name = "m_tbSetpoint";
            this.m_tbSetpoint.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
            this.m_tbSetpoint.Size = new System.Drawing.Size(90, 20);
            // 
            // m_rbFeedbackDisabled
            // 
            this.m_rbFeedbackDisabled.Name = "m_rbFeedbackDisabled";
            this.m_rbFeedbackDisabled.AutoSize = true;
            this.m_rbFeedbackDisabled.Text = "Off";
            // 
            // m_rbFeedbackEnabled
            // 
            this.m_rbFeedbackEnabled.Name = "m_rbFeedbackEnabled";
            this.m_rbFeedbackEnabled.AutoSize = true;
            this.m_rbFeedbackEnabled.Text = "On";
            // 
            // m_gbDrive
            // 
            this.m_gbDrive.Controls.Add(this.tableLayoutPanelDrive);
            this.m_gbDrive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbDrive.AutoSize = true;
            this.m_gbDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbDrive.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_gbDrive.Name = "m_gbDrive";
            this.m_gbDrive.Text = "Drive";
            // 
            // tableLayoutPanelDrive
            // 
            this.tableLayoutPanelDrive.ColumnCount = 2;
            this.tableLayoutPanelDrive.AutoSize = true;
            this.tableLayoutPanelDrive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDrive.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelDrive.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelDrive.Name = "tableLayoutPanelDrive";
            this.tableLayoutPanelDrive.Controls.Add(this.labelACAmplitude, 0, 0);
            this.tableLayoutPanelDrive.Controls.Add(this.m_tbACDriveAmplitude, 1, 0);
            this.tableLayoutPanelDrive.Controls.Add(this.labelACFrequency, 0, 1);
            this.tableLayoutPanelDrive.Controls.Add(this.m_tbACDriveFrequency, 1, 1);
            this.tableLayoutPanelDrive.Controls.Add(this.m_rbACDual, 0, 2);
            this.tableLayoutPanelDrive.Controls.Add(this.m_rbACSingle, 1, 2);
            this.tableLayoutPanelDrive.Controls.Add(this.labelACAmplitude2, 0, 3);
            this.tableLayoutPanelDrive.Controls.Add(this.m_tbACDriveAmplitude2, 1, 3);
            this.tableLayoutPanelDrive.Controls.Add(this.labelACFrequency2, 0, 4);
            this.tableLayoutPanelDrive.Controls.Add(this.m_tbACDriveFrequency2, 1, 4);
            this.tableLayoutPanelDrive.Controls.Add(this.m_lnkShowAdvancedOptions, 0, 5);
            this.tableLayoutPanelDrive.Controls.Add(this.m_rbACAux, 1, 5);
            this.tableLayoutPanelDrive.Controls.Add(this.labelLiftHeight, 0, 6);
            this.tableLayoutPanelDrive.Controls.Add(this.m_tbLiftHeight, 1, 6);
            this.tableLayoutPanelDrive.Controls.Add(this.labelLockin2Info, 0, 7);
            this.tableLayoutPanelDrive.Controls.Add(this.m_lblDetectionFrequencyInfo, 1, 7);
            // 
            // labelACAmplitude
            // 
            this.labelACAmplitude.Name = "labelACAmplitude";
            this.labelACAmplitude.AutoSize = true;
            this.labelACAmplitude.Text = "Drive Strength";
            // 
            // labelACFrequency
            // 
            this.labelACFrequency.Name = "labelACFrequency";
            this.labelACFrequency.AutoSize = true;
            this.labelACFrequency.Text = "Drive Frequency";
            // 
            // m_tbACDriveAmplitude
            // 
            this.m_tbACDriveAmplitude.Name = "m_tbACDriveAmplitude";
            this.m_tbACDriveAmplitude.DataValue = new Lorvovia.Metric.DataValue("10 %", 0D, 100D) { SignificantDigits = 3 };
            this.m_tbACDriveAmplitude.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbACDriveFrequency
            // 
            this.m_tbACDriveFrequency.Name = "m_tbACDriveFrequency";
            this.m_tbACDriveFrequency.DataValue = new Lorvovia.Metric.DataValue("100 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.m_tbACDriveFrequency.Size = new System.Drawing.Size(90, 20);
            // 
            // m_rbACDual
            // 
            this.m_rbACDual.Name = "m_rbACDual";
            this.m_rbACDual.AutoSize = true;
            this.m_rbACDual.Text = "Dual";
            // 
            // m_rbACSingle
            // 
            this.m_rbACSingle.Name = "m_rbACSingle";
            this.m_rbACSingle.AutoSize = true;
            this.m_rbACSingle.Text = "Single";
            // 
            // labelACAmplitude2
            // 
            this.labelACAmplitude2.Name = "labelACAmplitude2";
            this.labelACAmplitude2.AutoSize = true;
            this.labelACAmplitude2.Text = "Drive Strength 2";
            // 
            // labelACFrequency2
            // 
            this.labelACFrequency2.Name = "labelACFrequency2";
            this.labelACFrequency2.AutoSize = true;
            this.labelACFrequency2.Text = "Drive Frequency 2";
            // 
            // m_tbACDriveAmplitude2
            // 
            this.m_tbACDriveAmplitude2.Name = "m_tbACDriveAmplitude2";
            this.m_tbACDriveAmplitude2.DataValue = new Lorvovia.Metric.DataValue("10 %", 0D, 100D) { SignificantDigits = 3 };
            this.m_tbACDriveAmplitude2.Size = new System.Drawing.Size(90, 20);
            // 
            // m_tbACDriveFrequency2
            // 
            this.m_tbACDriveFrequency2.Name = "m_tbACDriveFrequency2";
            this.m_tbACDriveFrequency2.DataValue = new Lorvovia.Metric.DataValue("100 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.m_tbACDriveFrequency2.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lnkShowAdvancedOptions
            // 
            this.m_lnkShowAdvancedOptions.Name = "m_lnkShowAdvancedOptions";
            this.m_lnkShowAdvancedOptions.AutoSize = true;
            this.m_lnkShowAdvancedOptions.Text = "Advanced...";
            // 
            // m_rbACAux
            // 
            this.m_rbACAux.Name = "m_rbACAux";
            this.m_rbACAux.AutoSize = true;
            this.m_rbACAux.Text = "Aux";
            // 
            // labelLockin2Info
            // 
            this.labelLockin2Info.Name = "labelLockin2Info";
            this.labelLockin2Info.AutoSize = true;
            this.labelLockin2Info.Text = "";
            // 
            // m_tbLiftHeight
            // 
            this.m_tbLiftHeight.Name = "m_tbLiftHeight";
            this.m_tbLiftHeight.DataValue = new Lorvovia.Metric.DataValue("100 nm", 0D, 1E-05D) { SignificantDigits = 3 };
            this.m_tbLiftHeight.Size = new System.Drawing.Size(90, 20);
            // 
            // labelLiftHeight
            // 
            this.labelLiftHeight.Name = "labelLiftHeight";
            this.labelLiftHeight.AutoSize = true;
            this.labelLiftHeight.Text = "Lift Height";
            // 
            // m_lblDetectionFrequencyInfo
            // 
            this.m_lblDetectionFrequencyInfo.Name = "m_lblDetectionFrequencyInfo";
            this.m_lblDetectionFrequencyInfo.AutoSize = true;
            this.m_lblDetectionFrequencyInfo.Text = "";
            // 
            // gbFFC
            // 
            this.gbFFC.Controls.Add(this.tableLayoutPanel4);
            this.gbFFC.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbFFC.AutoSize = true;
            this.gbFFC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbFFC.Name = "gbFFC";
            this.gbFFC.Text = "Fast Force Curves";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Controls.Add(this.m_lblFreqFFC, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tbFFCFrequency, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lblHeightFFC, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.tbFFCHopHeight, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.cbFFCShape, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.chkFFCFBRelative, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_lblDelayFFC, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.tbFFCDelay, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_lblIntegFFC, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.tbFFCIntegTime, 1, 4);
            // 
            // gbFFC
            // 
            this.gbFFC.Name = "gbFFC";
            // 
            // tbFFCFrequency
            // 
            this.tbFFCFrequency.Name = "tbFFCFrequency";
            this.tbFFCFrequency.DataValue = new Lorvovia.Metric.DataValue("100 Hz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.tbFFCFrequency.Size = new System.Drawing.Size(90, 20);
            // 
            // tbFFCHopHeight
            // 
            this.tbFFCHopHeight.Name = "tbFFCHopHeight";
            this.tbFFCHopHeight.DataValue = new Lorvovia.Metric.DataValue("10 um", 0D, 0.0001D) { SignificantDigits = 3 };
            this.tbFFCHopHeight.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblFreqFFC
            // 
            this.m_lblFreqFFC.Name = "m_lblFreqFFC";
            this.m_lblFreqFFC.AutoSize = true;
            this.m_lblFreqFFC.Text = "Frequency";
            // 
            // m_lblHeightFFC
            // 
            this.m_lblHeightFFC.Name = "m_lblHeightFFC";
            this.m_lblHeightFFC.AutoSize = true;
            this.m_lblHeightFFC.Text = "Hop Height";
            // 
            // cbFFCShape
            // 
            this.cbFFCShape.Name = "cbFFCShape";
            this.cbFFCShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // chkFFCFBRelative
            // 
            this.chkFFCFBRelative.Name = "chkFFCFBRelative";
            this.chkFFCFBRelative.AutoSize = true;
            this.chkFFCFBRelative.Text = "Relative Feedback";
            // 
            // m_lblDelayFFC
            // 
            this.m_lblDelayFFC.Name = "m_lblDelayFFC";
            this.m_lblDelayFFC.AutoSize = true;
            this.m_lblDelayFFC.Text = "Delay";
            // 
            // tbFFCDelay
            // 
            this.tbFFCDelay.Name = "tbFFCDelay";
            this.tbFFCDelay.DataValue = new Lorvovia.Metric.DataValue("0 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.tbFFCDelay.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblIntegFFC
            // 
            this.m_lblIntegFFC.Name = "m_lblIntegFFC";
            this.m_lblIntegFFC.AutoSize = true;
            this.m_lblIntegFFC.Text = "Integration";
            // 
            // tbFFCIntegTime
            // 
            this.tbFFCIntegTime.Name = "tbFFCIntegTime";
            this.tbFFCIntegTime.DataValue = new Lorvovia.Metric.DataValue("0 us", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.tbFFCIntegTime.Size = new System.Drawing.Size(90, 20);
            // 
            // gbKPFM
            // 
            this.gbKPFM.Controls.Add(this.tableLayoutPanel5);
            this.gbKPFM.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbKPFM.AutoSize = true;
            this.gbKPFM.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbKPFM.Name = "gbKPFM";
            this.gbKPFM.Text = "KPFM";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Controls.Add(this.m_lblFreqKPFM, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMFrequency, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_lblStrength, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMDriveAmplitude, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.m_lblSampleBias, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMSampleBias, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.m_lblIGainKPFM, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMIGain, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.m_lblPGainKPFM, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMPGain, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.m_lblTapFreq, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.chkKPFMUseTapFreq, 1, 5);
            this.tableLayoutPanel5.Controls.Add(this.m_lblThetaOffset, 0, 6);
            this.tableLayoutPanel5.Controls.Add(this.tbKPFMPhaseOffset, 1, 6);
            // 
            // gbKPFM
            // 
            this.gbKPFM.Name = "gbKPFM";
            // 
            // tbKPFMFrequency
            // 
            this.tbKPFMFrequency.Name = "tbKPFMFrequency";
            this.tbKPFMFrequency.DataValue = new Lorvovia.Metric.DataValue("0.1 kHz", 0D, double.PositiveInfinity) { SignificantDigits = 3 };
            this.tbKPFMFrequency.Size = new System.Drawing.Size(90, 20);
            // 
            // tbKPFMDriveAmplitude
            // 
            this.tbKPFMDriveAmplitude.Name = "tbKPFMDriveAmplitude";
            this.tbKPFMDriveAmplitude.DataValue = new Lorvovia.Metric.DataValue("10 %", 0D, 100D) { SignificantDigits = 3 };
            this.tbKPFMDriveAmplitude.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblFreqKPFM
            // 
            this.m_lblFreqKPFM.Name = "m_lblFreqKPFM";
            this.m_lblFreqKPFM.AutoSize = true;
            this.m_lblFreqKPFM.Text = "Frequency";
            // 
            // tbKPFMPGain
            // 
            this.tbKPFMPGain.Name = "tbKPFMPGain";
            this.tbKPFMPGain.DataValue = new Lorvovia.Metric.DataValue("10", 0D, 1000D) { SignificantDigits = 3 };
            this.tbKPFMPGain.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblStrength
            // 
            this.m_lblStrength.Name = "m_lblStrength";
            this.m_lblStrength.AutoSize = true;
            this.m_lblStrength.Text = "Strength";
            // 
            // tbKPFMSampleBias
            // 
            this.tbKPFMSampleBias.Name = "tbKPFMSampleBias";
            this.tbKPFMSampleBias.DataValue = new Lorvovia.Metric.DataValue("0 V", -10D, 10D) { SignificantDigits = 3 };
            this.tbKPFMSampleBias.Size = new System.Drawing.Size(90, 20);
            // 
            // tbKPFMIGain
            // 
            this.tbKPFMIGain.Name = "tbKPFMIGain";
            this.tbKPFMIGain.DataValue = new Lorvovia.Metric.DataValue("10", 0D, 1000D) { SignificantDigits = 3 };
            this.tbKPFMIGain.Size = new System.Drawing.Size(90, 20);
            // 
            // m_lblSampleBias
            // 
            this.m_lblSampleBias.Name = "m_lblSampleBias";
            this.m_lblSampleBias.AutoSize = true;
            this.m_lblSampleBias.Text = "Sample Bias";
            // 
            // m_lblIGainKPFM
            // 
            this.m_lblIGainKPFM.Name = "m_lblIGainKPFM";
            this.m_lblIGainKPFM.AutoSize = true;
            this.m_lblIGainKPFM.Text = "I Gain";
            // 
            // m_lblPGainKPFM
            // 
            this.m_lblPGainKPFM.Name = "m_lblPGainKPFM";
            this.m_lblPGainKPFM.AutoSize = true;
            this.m_lblPGainKPFM.Text = "P Gain";
            // 
            // m_lblTapFreq
            // 
            this.m_lblTapFreq.Name = "m_lblTapFreq";
            this.m_lblTapFreq.AutoSize = true;
            this.m_lblTapFreq.Text = "Tapping Frequency";
            // 
            // chkKPFMUseTapFreq
            // 
            this.chkKPFMUseTapFreq.Name = "chkKPFMUseTapFreq";
            this.chkKPFMUseTapFreq.AutoSize = true;
            this.chkKPFMUseTapFreq.Text = "Use Tapping Frequency";
            // 
            // m_lblThetaOffset
            // 
            this.m_lblThetaOffset.Name = "m_lblThetaOffset";
            this.m_lblThetaOffset.AutoSize = true;
            this.m_lblThetaOffset.Text = "Phase Offset";
            // 
            // tbKPFMPhaseOffset
            // 
            this.tbKPFMPhaseOffset.Name = "tbKPFMPhaseOffset";
            this.tbKPFMPhaseOffset.DataValue = new Lorvovia.Metric.DataValue("0 deg", -360D, 360D) { SignificantDigits = 3 };
            this.tbKPFMPhaseOffset.Size = new System.Drawing.Size(90, 20);
            // 
            // events
            // 
            this.m_toolStripButtonScan.Click += new System.EventHandler(this.m_toolStripButtonScan_Click);
            this.m_toolStripButtonStop.Click += new System.EventHandler(this.m_toolStripButtonStop_Click);
            this.m_toolStripButtonScanAtLocation.Click += new System.EventHandler(this.m_toolStripButtonScanAtLocation_Click);
            this.m_toolStripButtonFrameUp.Click += new System.EventHandler(this.m_toolStripButtonFrameUp_Click);
            this.m_toolStripButtonScanUp.Click += new System.EventHandler(this.m_toolStripButtonScanUp_Click);
            this.m_toolStripButtonScanDown.Click += new System.EventHandler(this.m_toolStripButtonScanDown_Click);
            this.m_toolStripButtonFrameDown.Click += new System.EventHandler(this.m_toolStripButtonFrameDown_Click);
            this.m_toolStripButtonTune.Click += new System.EventHandler(this.m_toolStripButtonTune_Click);
            this.m_toolStripButtonAutoSetpoint.Click += new System.EventHandler(this.m_toolStripButtonAutoSetpoint_Click);
            this.m_tsbUpdateFreeAirAmplitude.Click += new System.EventHandler(this.m_tsbUpdateFreeAirAmplitude_Click);
            this.toolStripButtonSetup.Click += new System.EventHandler(this.toolStripButtonSetup_Click);
            this.m_lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvancedOptions_LinkClicked);
            this.m_cbAFMMode.SelectedIndexChanged += new System.EventHandler(this.m_cbAFMMode_SelectedIndexChanged);
            this.m_cbInterleaveMode.SelectedIndexChanged += new System.EventHandler(this.m_cbInterleaveMode_SelectedIndexChanged);
            this.chkAsymScan.CheckedChanged += new System.EventHandler(this.chkAsymScan_CheckedChanged);
            this.m_rbFeedbackEnabled.CheckedChanged += new System.EventHandler(this.m_rbFeedbackEnabled_CheckedChanged);
            this.m_chkShowDriftPanel.CheckedChanged += new System.EventHandler(this.m_chkShowDriftPanel_CheckedChanged);
            this.m_cbLockin2FreqMode.SelectedIndexChanged += new System.EventHandler(this.m_cbLockin2FreqMode_SelectedIndexChanged);
            this.cbFFCShape.SelectedIndexChanged += new System.EventHandler(this.cbFFCShape_SelectedIndexChanged);
            this.chkFFCFBRelative.CheckedChanged += new System.EventHandler(this.chkFFCFBRelative_CheckedChanged);
            this.chkKPFMUseTapFreq.CheckedChanged += new System.EventHandler(this.chkKPFMUseTapFreq_CheckedChanged);
            this.m_rbACSingle.CheckedChanged += new System.EventHandler(this.m_rbACSingleDualAux_CheckedChanged);
            this.m_rbACDual.CheckedChanged += new System.EventHandler(this.m_rbACSingleDualAux_CheckedChanged);
            this.m_rbACAux.CheckedChanged += new System.EventHandler(this.m_rbACSingleDualAux_CheckedChanged);
            this.m_gbDrive.VisibleChanged += new System.EventHandler(this.m_gbDrive_VisibleChanged);
            this.m_tbACDriveFrequency.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbACDriveFrequency_ValueUpdated);
            this.m_tbACDriveFrequency2.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbACDriveFrequency2_ValueUpdated);
            this.m_tbACDriveAmplitude2.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbACDriveAmplitude2_ValueUpdated);
            this.tbFFCFrequency.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFFCFrequency_ValueUpdated);
            this.tbFFCHopHeight.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFFCHopHeight_ValueUpdated);
            this.tbFFCDelay.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFFCDelay_ValueUpdated);
            this.tbFFCIntegTime.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbFFCIntegTime_ValueUpdated);
            this.tbKPFMFrequency.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMFrequency_ValueUpdated);
            this.tbKPFMDriveAmplitude.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMDriveAmplitude_ValueUpdated);
            this.tbKPFMSampleBias.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMSampleBias_ValueUpdated);
            this.tbKPFMIGain.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMIGain_ValueUpdated);
            this.tbKPFMPGain.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMPGain_ValueUpdated);
            this.tbKPFMPhaseOffset.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbKPFMPhaseOffset_ValueUpdated);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Controls.Add(this.m_gbFeedback, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbDrive, 1, 0);
            // 
            // ControlPanelScan
            // 
            this.Controls.Add(this.gbKPFM);
            this.Controls.Add(this.gbFFC);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_gbConfig);
            this.Controls.Add(this.m_toolStrip);
            this.AutoScroll = true;
            this.Name = "ControlPanelScan";
            this.Size = new System.Drawing.Size(360, 640);
            this.Load += new System.EventHandler(this.ControlPanelScan_Load);
            this.m_gbConfig.ResumeLayout(false);
            this.m_gbConfig.PerformLayout();
            this.m_gbFeedback.ResumeLayout(false);
            this.m_gbFeedback.PerformLayout();
            this.m_gbDrive.ResumeLayout(false);
            this.m_gbDrive.PerformLayout();
            this.gbFFC.ResumeLayout(false);
            this.gbFFC.PerformLayout();
            this.gbKPFM.ResumeLayout(false);
            this.gbKPFM.PerformLayout();
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDrive;
    }
}
