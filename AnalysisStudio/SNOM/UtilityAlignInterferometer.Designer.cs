namespace AnalysisStudio.SNOM
{
    partial class UtilityAlignInterferometer
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelWindowControlButtons;
        private System.Windows.Forms.Button m_ButtonCancel;
        private System.Windows.Forms.Button m_ButtonOK;
        private System.Windows.Forms.TableLayoutPanel m_IndicatorLaserOn;
        private System.Windows.Forms.PictureBox m_PictureBoxLaser;
        private System.Windows.Forms.Label m_LabelLaserOn;
        private System.Windows.Forms.Button m_ButtonAutoTune;
        private AnalysisStudio.Controls.ClickToolStrip m_ClickToolStripMainMenu;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonSettings;
        private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparatorSettings;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonContinuous;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonAbort;
        private System.Windows.Forms.ToolStripSeparator m_ToolStripSeparatorRunStop;
        private System.Windows.Forms.ToolStripButton m_ToolStripButtonCapture;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelMainView;
        private Lorvovia.Controls.ControlTAGroupBox m_GroupBoxInterferogram;
        private Lorvovia.Controls.ControlTAGroupBox m_GroupBoxMeter;
        private Lorvovia.Controls.ControlTAGroupBox m_GroupBoxStripChart;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelSignalMirrorControl;
        private Lorvovia.Controls.IRPowerMeter m_MeterSignal;
        private System.Windows.Forms.Button m_ButtonSignalMeterReset;
        private Lorvovia.Controls.ControlTAGraph m_GraphInterferogram;
        private System.Windows.Forms.Label m_LabelSignal1Value;
        private System.Windows.Forms.Label m_LabelSignal1Name;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelHistory;
        private Lorvovia.Controls.ControlStripChart m_StripChartHistory;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelInterferogram;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelHistoryControls;
        private System.Windows.Forms.Label m_LabelTimeSpan;
        private Lorvovia.Metric.DataTextBox m_TextBoxTimeSpan;
        private System.Windows.Forms.TableLayoutPanel m_TableLayoutPanelInterferogramControls;
        private System.Windows.Forms.Label m_LabelTimeConstant;
        private Lorvovia.Metric.DataTextBox m_TextBoxTimeConstant;
        private System.Windows.Forms.ToolStripButton m_ButtonActuators;
        private System.Windows.Forms.Label m_LabelRefArm;
        private System.Windows.Forms.ComboBox m_ComboBoxRefArmAtten;
        private System.Windows.Forms.TableLayoutPanel m_LayoutPanelMREF;
        private System.Windows.Forms.Button m_ButtonUpFast;
        private System.Windows.Forms.Button m_ButtonUp;
        private System.Windows.Forms.Button m_ButtonDown;
        private System.Windows.Forms.Button m_ButtonDownFast;
        private System.Windows.Forms.Button m_ButtonLeftFast;
        private System.Windows.Forms.Button m_ButtonLeft;
        private System.Windows.Forms.Button m_ButtonRight;
        private System.Windows.Forms.Button m_ButtonRightFast;
        private System.Windows.Forms.TableLayoutPanel m_TableRefPos;
        private System.Windows.Forms.Label m_LabelMREFXLabel;
        private System.Windows.Forms.Label m_LabelMREFYLabel;
        private System.Windows.Forms.Label m_LabelMREFXValue;
        private System.Windows.Forms.Label m_LabelMREFYValue;
        private System.Windows.Forms.Button m_ButtonAcquire;
        private System.Windows.Forms.Button m_ButtonResetPosition;
        private System.Windows.Forms.FlowLayoutPanel m_FlowLayoutPanelHistory;
        private System.Windows.Forms.Button m_ButtonPresetRefPoints;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityAlignInterferometer));
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            this.m_TableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_TableLayoutPanelWindowControlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_ButtonCancel = new System.Windows.Forms.Button();
            this.m_ButtonOK = new System.Windows.Forms.Button();
            this.m_ButtonAcquire = new System.Windows.Forms.Button();
            this.m_IndicatorLaserOn = new System.Windows.Forms.TableLayoutPanel();
            this.m_PictureBoxLaser = new System.Windows.Forms.PictureBox();
            this.m_LabelLaserOn = new System.Windows.Forms.Label();
            this.m_ButtonAutoTune = new System.Windows.Forms.Button();
            this.m_ButtonResetPosition = new System.Windows.Forms.Button();
            this.m_TableLayoutPanelMainView = new System.Windows.Forms.TableLayoutPanel();
            this.m_GroupBoxMeter = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_TableLayoutPanelSignalMirrorControl = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelSignal1Name = new System.Windows.Forms.Label();
            this.m_LabelSignal1Value = new System.Windows.Forms.Label();
            this.m_ButtonSignalMeterReset = new System.Windows.Forms.Button();
            this.m_MeterSignal = new Lorvovia.Controls.IRPowerMeter();
            this.m_LayoutPanelMREF = new System.Windows.Forms.TableLayoutPanel();
            this.m_ButtonUpFast = new System.Windows.Forms.Button();
            this.m_ButtonUp = new System.Windows.Forms.Button();
            this.m_ButtonDown = new System.Windows.Forms.Button();
            this.m_ButtonDownFast = new System.Windows.Forms.Button();
            this.m_ButtonLeftFast = new System.Windows.Forms.Button();
            this.m_ButtonLeft = new System.Windows.Forms.Button();
            this.m_ButtonRight = new System.Windows.Forms.Button();
            this.m_ButtonRightFast = new System.Windows.Forms.Button();
            this.m_TableRefPos = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelMREFXLabel = new System.Windows.Forms.Label();
            this.m_LabelMREFYLabel = new System.Windows.Forms.Label();
            this.m_LabelMREFXValue = new System.Windows.Forms.Label();
            this.m_LabelMREFYValue = new System.Windows.Forms.Label();
            this.m_GroupBoxStripChart = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_TableLayoutPanelHistory = new System.Windows.Forms.TableLayoutPanel();
            this.m_StripChartHistory = new Lorvovia.Controls.ControlStripChart();
            this.m_TableLayoutPanelHistoryControls = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelTimeSpan = new System.Windows.Forms.Label();
            this.m_TextBoxTimeSpan = new Lorvovia.Metric.DataTextBox();
            this.m_FlowLayoutPanelHistory = new System.Windows.Forms.FlowLayoutPanel();
            this.m_GroupBoxInterferogram = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_TableLayoutPanelInterferogram = new System.Windows.Forms.TableLayoutPanel();
            this.m_TableLayoutPanelInterferogramControls = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelTimeConstant = new System.Windows.Forms.Label();
            this.m_TextBoxTimeConstant = new Lorvovia.Metric.DataTextBox();
            this.m_LabelRefArm = new System.Windows.Forms.Label();
            this.m_ComboBoxRefArmAtten = new System.Windows.Forms.ComboBox();
            this.m_GraphInterferogram = new Lorvovia.Controls.ControlTAGraph();
            this.m_ClickToolStripMainMenu = new AnalysisStudio.Controls.ClickToolStrip();
            this.m_ToolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripSeparatorSettings = new System.Windows.Forms.ToolStripSeparator();
            this.m_ToolStripButtonContinuous = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripButtonAbort = new System.Windows.Forms.ToolStripButton();
            this.m_ToolStripSeparatorRunStop = new System.Windows.Forms.ToolStripSeparator();
            this.m_ToolStripButtonCapture = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonActuators = new System.Windows.Forms.ToolStripButton();
            this.m_ButtonPresetRefPoints = new System.Windows.Forms.Button();
            this.m_TableLayoutPanelMain.SuspendLayout();
            this.m_TableLayoutPanelWindowControlButtons.SuspendLayout();
            this.m_IndicatorLaserOn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxLaser)).BeginInit();
            this.m_TableLayoutPanelMainView.SuspendLayout();
            this.m_GroupBoxMeter.SuspendLayout();
            this.m_TableLayoutPanelSignalMirrorControl.SuspendLayout();
            this.m_LayoutPanelMREF.SuspendLayout();
            this.m_TableRefPos.SuspendLayout();
            this.m_GroupBoxStripChart.SuspendLayout();
            this.m_TableLayoutPanelHistory.SuspendLayout();
            this.m_TableLayoutPanelHistoryControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBoxTimeSpan)).BeginInit();
            this.m_GroupBoxInterferogram.SuspendLayout();
            this.m_TableLayoutPanelInterferogram.SuspendLayout();
            this.m_TableLayoutPanelInterferogramControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBoxTimeConstant)).BeginInit();
            this.m_ClickToolStripMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TableLayoutPanelMain
            // 
            this.m_TableLayoutPanelMain.ColumnCount = 1;
            this.m_TableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelMain.Controls.Add(this.m_TableLayoutPanelWindowControlButtons, 0, 1);
            this.m_TableLayoutPanelMain.Controls.Add(this.m_TableLayoutPanelMainView, 0, 0);
            this.m_TableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelMain.Location = new System.Drawing.Point(0, 25);
            this.m_TableLayoutPanelMain.Name = "m_TableLayoutPanelMain";
            this.m_TableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(6);
            this.m_TableLayoutPanelMain.RowCount = 2;
            this.m_TableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelMain.Size = new System.Drawing.Size(868, 570);
            this.m_TableLayoutPanelMain.TabIndex = 1;
            // 
            // m_TableLayoutPanelWindowControlButtons
            // 
            this.m_TableLayoutPanelWindowControlButtons.AutoSize = true;
            this.m_TableLayoutPanelWindowControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_TableLayoutPanelWindowControlButtons.ColumnCount = 9;
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonPresetRefPoints, 0, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonCancel, 8, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonOK, 7, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonAcquire, 5, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_IndicatorLaserOn, 0, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonAutoTune, 4, 0);
            this.m_TableLayoutPanelWindowControlButtons.Controls.Add(this.m_ButtonResetPosition, 3, 0);
            this.m_TableLayoutPanelWindowControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_TableLayoutPanelWindowControlButtons.Location = new System.Drawing.Point(9, 531);
            this.m_TableLayoutPanelWindowControlButtons.Name = "m_TableLayoutPanelWindowControlButtons";
            this.m_TableLayoutPanelWindowControlButtons.RowCount = 1;
            this.m_TableLayoutPanelWindowControlButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelWindowControlButtons.Size = new System.Drawing.Size(850, 30);
            this.m_TableLayoutPanelWindowControlButtons.TabIndex = 1;
            // 
            // m_ButtonCancel
            // 
            this.m_ButtonCancel.Location = new System.Drawing.Point(774, 3);
            this.m_ButtonCancel.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.m_ButtonCancel.Name = "m_ButtonCancel";
            this.m_ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonCancel.TabIndex = 4;
            this.m_ButtonCancel.Text = "Close";
            this.m_ButtonCancel.UseVisualStyleBackColor = true;
            this.m_ButtonCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_ButtonOK
            // 
            this.m_ButtonOK.Location = new System.Drawing.Point(693, 3);
            this.m_ButtonOK.Name = "m_ButtonOK";
            this.m_ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonOK.TabIndex = 3;
            this.m_ButtonOK.Text = "Save & Close";
            this.m_ButtonOK.UseVisualStyleBackColor = true;
            this.m_ButtonOK.Visible = false;
            this.m_ButtonOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // m_ButtonAcquire
            // 
            this.m_ButtonAcquire.Location = new System.Drawing.Point(572, 3);
            this.m_ButtonAcquire.Name = "m_ButtonAcquire";
            this.m_ButtonAcquire.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonAcquire.TabIndex = 2;
            this.m_ButtonAcquire.Text = "Acquire";
            this.m_ButtonAcquire.UseVisualStyleBackColor = true;
            this.m_ButtonAcquire.Visible = false;
            // 
            // m_IndicatorLaserOn
            // 
            this.m_IndicatorLaserOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_IndicatorLaserOn.AutoSize = true;
            this.m_IndicatorLaserOn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_IndicatorLaserOn.ColumnCount = 2;
            this.m_IndicatorLaserOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_IndicatorLaserOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_IndicatorLaserOn.Controls.Add(this.m_PictureBoxLaser, 0, 0);
            this.m_IndicatorLaserOn.Controls.Add(this.m_LabelLaserOn, 1, 0);
            this.m_IndicatorLaserOn.Location = new System.Drawing.Point(3, 3);
            this.m_IndicatorLaserOn.Name = "m_IndicatorLaserOn";
            this.m_IndicatorLaserOn.RowCount = 1;
            this.m_IndicatorLaserOn.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_IndicatorLaserOn.Size = new System.Drawing.Size(113, 24);
            this.m_IndicatorLaserOn.TabIndex = 0;
            this.m_IndicatorLaserOn.Visible = false;
            // 
            // m_PictureBoxLaser
            // 
            this.m_PictureBoxLaser.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_PictureBoxLaser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_PictureBoxLaser.Image = ((System.Drawing.Image)(resources.GetObject("m_PictureBoxLaser.Image")));
            this.m_PictureBoxLaser.Location = new System.Drawing.Point(3, 0);
            this.m_PictureBoxLaser.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_PictureBoxLaser.Name = "m_PictureBoxLaser";
            this.m_PictureBoxLaser.Size = new System.Drawing.Size(24, 24);
            this.m_PictureBoxLaser.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_PictureBoxLaser.TabIndex = 3;
            this.m_PictureBoxLaser.TabStop = false;
            // 
            // m_LabelLaserOn
            // 
            this.m_LabelLaserOn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_LabelLaserOn.AutoSize = true;
            this.m_LabelLaserOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelLaserOn.ForeColor = System.Drawing.Color.Maroon;
            this.m_LabelLaserOn.Location = new System.Drawing.Point(33, 3);
            this.m_LabelLaserOn.Name = "m_LabelLaserOn";
            this.m_LabelLaserOn.Size = new System.Drawing.Size(77, 17);
            this.m_LabelLaserOn.TabIndex = 0;
            this.m_LabelLaserOn.Text = "Laser ON";
            // 
            // m_ButtonAutoTune
            // 
            this.m_ButtonAutoTune.Location = new System.Drawing.Point(491, 3);
            this.m_ButtonAutoTune.Name = "m_ButtonAutoTune";
            this.m_ButtonAutoTune.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonAutoTune.TabIndex = 1;
            this.m_ButtonAutoTune.Text = "Auto-Tune";
            this.m_ButtonAutoTune.UseVisualStyleBackColor = true;
            this.m_ButtonAutoTune.Visible = false;
            // 
            // m_ButtonResetPosition
            // 
            this.m_ButtonResetPosition.Location = new System.Drawing.Point(410, 3);
            this.m_ButtonResetPosition.Name = "m_ButtonResetPosition";
            this.m_ButtonResetPosition.Size = new System.Drawing.Size(75, 23);
            this.m_ButtonResetPosition.TabIndex = 5;
            this.m_ButtonResetPosition.Text = "Reset";
            this.m_ButtonResetPosition.UseVisualStyleBackColor = true;
            this.m_ButtonResetPosition.Visible = false;
            this.m_ButtonResetPosition.Click += new System.EventHandler(this.btnResetPosition_Click);
            // 
            // m_TableLayoutPanelMainView
            // 
            this.m_TableLayoutPanelMainView.ColumnCount = 2;
            this.m_TableLayoutPanelMainView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableLayoutPanelMainView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelMainView.Controls.Add(this.m_GroupBoxMeter, 0, 0);
            this.m_TableLayoutPanelMainView.Controls.Add(this.m_GroupBoxStripChart, 1, 1);
            this.m_TableLayoutPanelMainView.Controls.Add(this.m_GroupBoxInterferogram, 1, 0);
            this.m_TableLayoutPanelMainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelMainView.Location = new System.Drawing.Point(6, 6);
            this.m_TableLayoutPanelMainView.Margin = new System.Windows.Forms.Padding(0);
            this.m_TableLayoutPanelMainView.Name = "m_TableLayoutPanelMainView";
            this.m_TableLayoutPanelMainView.RowCount = 2;
            this.m_TableLayoutPanelMainView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_TableLayoutPanelMainView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_TableLayoutPanelMainView.Size = new System.Drawing.Size(856, 522);
            this.m_TableLayoutPanelMainView.TabIndex = 0;
            // 
            // m_GroupBoxMeter
            // 
            this.m_GroupBoxMeter.AutoSize = true;
            this.m_GroupBoxMeter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_GroupBoxMeter.CanCollapse = false;
            this.m_GroupBoxMeter.CanResize = false;
            this.m_GroupBoxMeter.CollapseWidth = 15;
            this.m_GroupBoxMeter.Controls.Add(this.m_TableLayoutPanelSignalMirrorControl);
            this.m_GroupBoxMeter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GroupBoxMeter.Expanded = true;
            this.m_GroupBoxMeter.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_GroupBoxMeter.FillColor = System.Drawing.Color.White;
            this.m_GroupBoxMeter.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_GroupBoxMeter.Location = new System.Drawing.Point(3, 3);
            this.m_GroupBoxMeter.MinimumExpandWidth = 20;
            this.m_GroupBoxMeter.Name = "m_GroupBoxMeter";
            this.m_TableLayoutPanelMainView.SetRowSpan(this.m_GroupBoxMeter, 2);
            this.m_GroupBoxMeter.Size = new System.Drawing.Size(144, 516);
            this.m_GroupBoxMeter.TabIndex = 0;
            this.m_GroupBoxMeter.TabStop = false;
            this.m_GroupBoxMeter.Text = "Meter";
            // 
            // m_TableLayoutPanelSignalMirrorControl
            // 
            this.m_TableLayoutPanelSignalMirrorControl.AutoSize = true;
            this.m_TableLayoutPanelSignalMirrorControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_TableLayoutPanelSignalMirrorControl.BackColor = System.Drawing.Color.White;
            this.m_TableLayoutPanelSignalMirrorControl.ColumnCount = 1;
            this.m_TableLayoutPanelSignalMirrorControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_LabelSignal1Name, 0, 0);
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_LabelSignal1Value, 0, 1);
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_ButtonSignalMeterReset, 0, 3);
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_MeterSignal, 0, 2);
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_LayoutPanelMREF, 0, 5);
            this.m_TableLayoutPanelSignalMirrorControl.Controls.Add(this.m_TableRefPos, 0, 4);
            this.m_TableLayoutPanelSignalMirrorControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_TableLayoutPanelSignalMirrorControl.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_TableLayoutPanelSignalMirrorControl.Location = new System.Drawing.Point(3, 16);
            this.m_TableLayoutPanelSignalMirrorControl.Name = "m_TableLayoutPanelSignalMirrorControl";
            this.m_TableLayoutPanelSignalMirrorControl.Padding = new System.Windows.Forms.Padding(6);
            this.m_TableLayoutPanelSignalMirrorControl.RowCount = 6;
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelSignalMirrorControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_TableLayoutPanelSignalMirrorControl.Size = new System.Drawing.Size(138, 497);
            this.m_TableLayoutPanelSignalMirrorControl.TabIndex = 0;
            // 
            // m_LabelSignal1Name
            // 
            this.m_LabelSignal1Name.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_LabelSignal1Name.AutoSize = true;
            this.m_LabelSignal1Name.BackColor = System.Drawing.Color.White;
            this.m_LabelSignal1Name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelSignal1Name.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_LabelSignal1Name.Location = new System.Drawing.Point(34, 6);
            this.m_LabelSignal1Name.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_LabelSignal1Name.Name = "m_LabelSignal1Name";
            this.m_LabelSignal1Name.Size = new System.Drawing.Size(70, 19);
            this.m_LabelSignal1Name.TabIndex = 0;
            this.m_LabelSignal1Name.Text = "Signal 1";
            // 
            // m_LabelSignal1Value
            // 
            this.m_LabelSignal1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_LabelSignal1Value.BackColor = System.Drawing.Color.White;
            this.m_LabelSignal1Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_LabelSignal1Value.ForeColor = System.Drawing.Color.DodgerBlue;
            this.m_LabelSignal1Value.Location = new System.Drawing.Point(16, 28);
            this.m_LabelSignal1Value.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_LabelSignal1Value.Name = "m_LabelSignal1Value";
            this.m_LabelSignal1Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_LabelSignal1Value.Size = new System.Drawing.Size(113, 19);
            this.m_LabelSignal1Value.TabIndex = 1;
            this.m_LabelSignal1Value.Text = "0.0 mV";
            this.m_LabelSignal1Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_ButtonSignalMeterReset
            // 
            this.m_ButtonSignalMeterReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_ButtonSignalMeterReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ButtonSignalMeterReset.Location = new System.Drawing.Point(48, 311);
            this.m_ButtonSignalMeterReset.Name = "m_ButtonSignalMeterReset";
            this.m_ButtonSignalMeterReset.Size = new System.Drawing.Size(41, 19);
            this.m_ButtonSignalMeterReset.TabIndex = 3;
            this.m_ButtonSignalMeterReset.Text = "Reset";
            this.m_ButtonSignalMeterReset.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_ButtonSignalMeterReset.UseVisualStyleBackColor = true;
            this.m_ButtonSignalMeterReset.Click += new System.EventHandler(this.buttonSignalMeterReset_Click);
            // 
            // m_MeterSignal
            // 
            this.m_MeterSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.m_MeterSignal.BarColor = System.Drawing.Color.DodgerBlue;
            this.m_MeterSignal.BarColorHot = System.Drawing.Color.Turquoise;
            this.m_MeterSignal.BorderColor = System.Drawing.Color.Black;
            this.m_MeterSignal.Enabled = false;
            this.m_MeterSignal.Location = new System.Drawing.Point(60, 50);
            this.m_MeterSignal.Margin = new System.Windows.Forms.Padding(0);
            this.m_MeterSignal.Maximum = 2D;
            this.m_MeterSignal.Minimum = 0D;
            this.m_MeterSignal.Name = "m_MeterSignal";
            this.m_MeterSignal.PeakColor = System.Drawing.Color.DarkBlue;
            this.m_MeterSignal.Size = new System.Drawing.Size(18, 258);
            this.m_MeterSignal.TabIndex = 2;
            this.m_MeterSignal.Text = "Signal";
            this.m_MeterSignal.Value = -10D;
            // 
            // m_LayoutPanelMREF
            // 
            this.m_LayoutPanelMREF.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_LayoutPanelMREF.AutoSize = true;
            this.m_LayoutPanelMREF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_LayoutPanelMREF.ColumnCount = 5;
            this.m_LayoutPanelMREF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_LayoutPanelMREF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_LayoutPanelMREF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_LayoutPanelMREF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_LayoutPanelMREF.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonUpFast, 2, 0);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonUp, 2, 1);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonDown, 2, 3);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonDownFast, 2, 4);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonLeftFast, 0, 2);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonLeft, 1, 2);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonRight, 3, 2);
            this.m_LayoutPanelMREF.Controls.Add(this.m_ButtonRightFast, 4, 2);
            this.m_LayoutPanelMREF.Location = new System.Drawing.Point(9, 368);
            this.m_LayoutPanelMREF.Name = "m_LayoutPanelMREF";
            this.m_LayoutPanelMREF.RowCount = 5;
            this.m_LayoutPanelMREF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_LayoutPanelMREF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_LayoutPanelMREF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_LayoutPanelMREF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_LayoutPanelMREF.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_LayoutPanelMREF.Size = new System.Drawing.Size(120, 120);
            this.m_LayoutPanelMREF.TabIndex = 4;
            // 
            // m_ButtonUpFast
            // 
            this.m_ButtonUpFast.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonUpFast.Image")));
            this.m_ButtonUpFast.Location = new System.Drawing.Point(48, 0);
            this.m_ButtonUpFast.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonUpFast.Name = "m_ButtonUpFast";
            this.m_ButtonUpFast.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonUpFast.TabIndex = 1;
            this.m_ButtonUpFast.UseVisualStyleBackColor = true;
            this.m_ButtonUpFast.MouseCaptureChanged += new System.EventHandler(this.buttonVert_MouseCaptureChanged);
            this.m_ButtonUpFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpFast_MouseDown);
            // 
            // m_ButtonUp
            // 
            this.m_ButtonUp.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonUp.Image")));
            this.m_ButtonUp.Location = new System.Drawing.Point(48, 24);
            this.m_ButtonUp.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonUp.Name = "m_ButtonUp";
            this.m_ButtonUp.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonUp.TabIndex = 2;
            this.m_ButtonUp.UseVisualStyleBackColor = true;
            this.m_ButtonUp.MouseCaptureChanged += new System.EventHandler(this.buttonVert_MouseCaptureChanged);
            this.m_ButtonUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUp_MouseDown);
            // 
            // m_ButtonDown
            // 
            this.m_ButtonDown.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonDown.Image")));
            this.m_ButtonDown.Location = new System.Drawing.Point(48, 72);
            this.m_ButtonDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonDown.Name = "m_ButtonDown";
            this.m_ButtonDown.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonDown.TabIndex = 4;
            this.m_ButtonDown.UseVisualStyleBackColor = true;
            this.m_ButtonDown.MouseCaptureChanged += new System.EventHandler(this.buttonVert_MouseCaptureChanged);
            this.m_ButtonDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDown_MouseDown);
            // 
            // m_ButtonDownFast
            // 
            this.m_ButtonDownFast.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonDownFast.Image")));
            this.m_ButtonDownFast.Location = new System.Drawing.Point(48, 96);
            this.m_ButtonDownFast.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonDownFast.Name = "m_ButtonDownFast";
            this.m_ButtonDownFast.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonDownFast.TabIndex = 6;
            this.m_ButtonDownFast.UseVisualStyleBackColor = true;
            this.m_ButtonDownFast.MouseCaptureChanged += new System.EventHandler(this.buttonVert_MouseCaptureChanged);
            this.m_ButtonDownFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDownFast_MouseDown);
            // 
            // m_ButtonLeftFast
            // 
            this.m_ButtonLeftFast.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonLeftFast.Image")));
            this.m_ButtonLeftFast.Location = new System.Drawing.Point(0, 48);
            this.m_ButtonLeftFast.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonLeftFast.Name = "m_ButtonLeftFast";
            this.m_ButtonLeftFast.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonLeftFast.TabIndex = 1;
            this.m_ButtonLeftFast.UseVisualStyleBackColor = true;
            this.m_ButtonLeftFast.MouseCaptureChanged += new System.EventHandler(this.buttonHorz_MouseCaptureChanged);
            this.m_ButtonLeftFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeftFast_MouseDown);
            // 
            // m_ButtonLeft
            // 
            this.m_ButtonLeft.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonLeft.Image")));
            this.m_ButtonLeft.Location = new System.Drawing.Point(24, 48);
            this.m_ButtonLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonLeft.Name = "m_ButtonLeft";
            this.m_ButtonLeft.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonLeft.TabIndex = 2;
            this.m_ButtonLeft.UseVisualStyleBackColor = true;
            this.m_ButtonLeft.MouseCaptureChanged += new System.EventHandler(this.buttonHorz_MouseCaptureChanged);
            this.m_ButtonLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonLeft_MouseDown);
            // 
            // m_ButtonRight
            // 
            this.m_ButtonRight.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonRight.Image")));
            this.m_ButtonRight.Location = new System.Drawing.Point(72, 48);
            this.m_ButtonRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonRight.Name = "m_ButtonRight";
            this.m_ButtonRight.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonRight.TabIndex = 4;
            this.m_ButtonRight.UseVisualStyleBackColor = true;
            this.m_ButtonRight.MouseCaptureChanged += new System.EventHandler(this.buttonHorz_MouseCaptureChanged);
            this.m_ButtonRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRight_MouseDown);
            // 
            // m_ButtonRightFast
            // 
            this.m_ButtonRightFast.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonRightFast.Image")));
            this.m_ButtonRightFast.Location = new System.Drawing.Point(96, 48);
            this.m_ButtonRightFast.Margin = new System.Windows.Forms.Padding(0);
            this.m_ButtonRightFast.Name = "m_ButtonRightFast";
            this.m_ButtonRightFast.Size = new System.Drawing.Size(24, 24);
            this.m_ButtonRightFast.TabIndex = 6;
            this.m_ButtonRightFast.UseVisualStyleBackColor = true;
            this.m_ButtonRightFast.MouseCaptureChanged += new System.EventHandler(this.buttonHorz_MouseCaptureChanged);
            this.m_ButtonRightFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRightFast_MouseDown);
            // 
            // m_TableRefPos
            // 
            this.m_TableRefPos.AutoSize = true;
            this.m_TableRefPos.ColumnCount = 2;
            this.m_TableRefPos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_TableRefPos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableRefPos.Controls.Add(this.m_LabelMREFXLabel, 0, 0);
            this.m_TableRefPos.Controls.Add(this.m_LabelMREFYLabel, 0, 1);
            this.m_TableRefPos.Controls.Add(this.m_LabelMREFXValue, 1, 0);
            this.m_TableRefPos.Controls.Add(this.m_LabelMREFYValue, 1, 1);
            this.m_TableRefPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableRefPos.Location = new System.Drawing.Point(9, 336);
            this.m_TableRefPos.Name = "m_TableRefPos";
            this.m_TableRefPos.RowCount = 2;
            this.m_TableRefPos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableRefPos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableRefPos.Size = new System.Drawing.Size(120, 26);
            this.m_TableRefPos.TabIndex = 5;
            // 
            // m_LabelMREFXLabel
            // 
            this.m_LabelMREFXLabel.AutoSize = true;
            this.m_LabelMREFXLabel.Location = new System.Drawing.Point(3, 0);
            this.m_LabelMREFXLabel.Name = "m_LabelMREFXLabel";
            this.m_LabelMREFXLabel.Size = new System.Drawing.Size(44, 13);
            this.m_LabelMREFXLabel.TabIndex = 0;
            this.m_LabelMREFXLabel.Text = "MREFX";
            this.m_LabelMREFXLabel.Visible = false;
            // 
            // m_LabelMREFYLabel
            // 
            this.m_LabelMREFYLabel.AutoSize = true;
            this.m_LabelMREFYLabel.Location = new System.Drawing.Point(3, 13);
            this.m_LabelMREFYLabel.Name = "m_LabelMREFYLabel";
            this.m_LabelMREFYLabel.Size = new System.Drawing.Size(44, 13);
            this.m_LabelMREFYLabel.TabIndex = 1;
            this.m_LabelMREFYLabel.Text = "MREFY";
            this.m_LabelMREFYLabel.Visible = false;
            // 
            // m_LabelMREFXValue
            // 
            this.m_LabelMREFXValue.AutoSize = true;
            this.m_LabelMREFXValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_LabelMREFXValue.Location = new System.Drawing.Point(53, 0);
            this.m_LabelMREFXValue.Name = "m_LabelMREFXValue";
            this.m_LabelMREFXValue.Size = new System.Drawing.Size(64, 13);
            this.m_LabelMREFXValue.TabIndex = 2;
            this.m_LabelMREFXValue.Text = "0";
            this.m_LabelMREFXValue.Visible = false;
            // 
            // m_LabelMREFYValue
            // 
            this.m_LabelMREFYValue.AutoSize = true;
            this.m_LabelMREFYValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_LabelMREFYValue.Location = new System.Drawing.Point(53, 13);
            this.m_LabelMREFYValue.Name = "m_LabelMREFYValue";
            this.m_LabelMREFYValue.Size = new System.Drawing.Size(64, 13);
            this.m_LabelMREFYValue.TabIndex = 3;
            this.m_LabelMREFYValue.Text = "0";
            this.m_LabelMREFYValue.Visible = false;
            // 
            // m_GroupBoxStripChart
            // 
            this.m_GroupBoxStripChart.CanCollapse = false;
            this.m_GroupBoxStripChart.CanResize = false;
            this.m_GroupBoxStripChart.CollapseWidth = 15;
            this.m_GroupBoxStripChart.Controls.Add(this.m_TableLayoutPanelHistory);
            this.m_GroupBoxStripChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GroupBoxStripChart.Expanded = true;
            this.m_GroupBoxStripChart.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_GroupBoxStripChart.FillColor = System.Drawing.Color.White;
            this.m_GroupBoxStripChart.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_GroupBoxStripChart.Location = new System.Drawing.Point(153, 264);
            this.m_GroupBoxStripChart.MinimumExpandWidth = 20;
            this.m_GroupBoxStripChart.Name = "m_GroupBoxStripChart";
            this.m_GroupBoxStripChart.Size = new System.Drawing.Size(700, 255);
            this.m_GroupBoxStripChart.TabIndex = 2;
            this.m_GroupBoxStripChart.TabStop = false;
            this.m_GroupBoxStripChart.Text = "History";
            // 
            // m_TableLayoutPanelHistory
            // 
            this.m_TableLayoutPanelHistory.BackColor = System.Drawing.Color.White;
            this.m_TableLayoutPanelHistory.ColumnCount = 2;
            this.m_TableLayoutPanelHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelHistory.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_TableLayoutPanelHistory.Controls.Add(this.m_StripChartHistory, 0, 0);
            this.m_TableLayoutPanelHistory.Controls.Add(this.m_TableLayoutPanelHistoryControls, 1, 0);
            this.m_TableLayoutPanelHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelHistory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_TableLayoutPanelHistory.Location = new System.Drawing.Point(3, 16);
            this.m_TableLayoutPanelHistory.Margin = new System.Windows.Forms.Padding(0);
            this.m_TableLayoutPanelHistory.Name = "m_TableLayoutPanelHistory";
            this.m_TableLayoutPanelHistory.RowCount = 1;
            this.m_TableLayoutPanelHistory.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelHistory.Size = new System.Drawing.Size(694, 236);
            this.m_TableLayoutPanelHistory.TabIndex = 0;
            // 
            // m_StripChartHistory
            // 
            this.m_StripChartHistory.BackColor = System.Drawing.Color.White;
            this.m_StripChartHistory.DisplaySpan = System.TimeSpan.Parse("00:00:05");
            this.m_StripChartHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_StripChartHistory.Location = new System.Drawing.Point(3, 3);
            this.m_StripChartHistory.Name = "m_StripChartHistory";
            this.m_StripChartHistory.Size = new System.Drawing.Size(568, 230);
            this.m_StripChartHistory.TabIndex = 0;
            this.m_StripChartHistory.TimeIntervalSec = 1D;
            // 
            // m_TableLayoutPanelHistoryControls
            // 
            this.m_TableLayoutPanelHistoryControls.ColumnCount = 1;
            this.m_TableLayoutPanelHistoryControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelHistoryControls.Controls.Add(this.m_LabelTimeSpan, 0, 0);
            this.m_TableLayoutPanelHistoryControls.Controls.Add(this.m_TextBoxTimeSpan, 0, 1);
            this.m_TableLayoutPanelHistoryControls.Controls.Add(this.m_FlowLayoutPanelHistory, 0, 2);
            this.m_TableLayoutPanelHistoryControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelHistoryControls.Location = new System.Drawing.Point(577, 3);
            this.m_TableLayoutPanelHistoryControls.MaximumSize = new System.Drawing.Size(114, 0);
            this.m_TableLayoutPanelHistoryControls.Name = "m_TableLayoutPanelHistoryControls";
            this.m_TableLayoutPanelHistoryControls.RowCount = 3;
            this.m_TableLayoutPanelHistoryControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelHistoryControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelHistoryControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelHistoryControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_TableLayoutPanelHistoryControls.Size = new System.Drawing.Size(114, 230);
            this.m_TableLayoutPanelHistoryControls.TabIndex = 1;
            // 
            // m_LabelTimeSpan
            // 
            this.m_LabelTimeSpan.AutoSize = true;
            this.m_LabelTimeSpan.Location = new System.Drawing.Point(0, 3);
            this.m_LabelTimeSpan.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_LabelTimeSpan.Name = "m_LabelTimeSpan";
            this.m_LabelTimeSpan.Size = new System.Drawing.Size(58, 13);
            this.m_LabelTimeSpan.TabIndex = 0;
            this.m_LabelTimeSpan.Text = "Time Span";
            // 
            // m_TextBoxTimeSpan
            // 
            this.m_TextBoxTimeSpan.ConstIncrementValue = 100D;
            dataUnit1.Metric = Lorvovia.Metric.Metric.none;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 3000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.second;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 5D;
            this.m_TextBoxTimeSpan.DataValue = dataValue1;
            this.m_TextBoxTimeSpan.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TextBoxTimeSpan.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_TextBoxTimeSpan.IncrementMax = double.MaxValue;
            this.m_TextBoxTimeSpan.IncrementMin = 1D;
            this.m_TextBoxTimeSpan.IncrementPercent = 1D;
            this.m_TextBoxTimeSpan.Location = new System.Drawing.Point(3, 17);
            this.m_TextBoxTimeSpan.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_TextBoxTimeSpan.Name = "m_TextBoxTimeSpan";
            this.m_TextBoxTimeSpan.PrefixRange = null;
            this.m_TextBoxTimeSpan.Size = new System.Drawing.Size(108, 20);
            this.m_TextBoxTimeSpan.TabIndex = 1;
            this.m_TextBoxTimeSpan.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTimeSpan_ValueUpdated);
            // 
            // m_FlowLayoutPanelHistory
            // 
            this.m_FlowLayoutPanelHistory.AutoScroll = true;
            this.m_FlowLayoutPanelHistory.AutoSize = true;
            this.m_FlowLayoutPanelHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_FlowLayoutPanelHistory.Location = new System.Drawing.Point(3, 43);
            this.m_FlowLayoutPanelHistory.Name = "m_FlowLayoutPanelHistory";
            this.m_FlowLayoutPanelHistory.Size = new System.Drawing.Size(108, 184);
            this.m_FlowLayoutPanelHistory.TabIndex = 2;
            // 
            // m_GroupBoxInterferogram
            // 
            this.m_GroupBoxInterferogram.CanCollapse = false;
            this.m_GroupBoxInterferogram.CanResize = true;
            this.m_GroupBoxInterferogram.CollapseWidth = 15;
            this.m_GroupBoxInterferogram.Controls.Add(this.m_TableLayoutPanelInterferogram);
            this.m_GroupBoxInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GroupBoxInterferogram.Expanded = true;
            this.m_GroupBoxInterferogram.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_GroupBoxInterferogram.FillColor = System.Drawing.Color.White;
            this.m_GroupBoxInterferogram.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.m_GroupBoxInterferogram.Location = new System.Drawing.Point(153, 3);
            this.m_GroupBoxInterferogram.MinimumExpandWidth = 20;
            this.m_GroupBoxInterferogram.Name = "m_GroupBoxInterferogram";
            this.m_GroupBoxInterferogram.Size = new System.Drawing.Size(700, 255);
            this.m_GroupBoxInterferogram.TabIndex = 1;
            this.m_GroupBoxInterferogram.TabStop = false;
            this.m_GroupBoxInterferogram.Text = "Interferogram";
            // 
            // m_TableLayoutPanelInterferogram
            // 
            this.m_TableLayoutPanelInterferogram.BackColor = System.Drawing.Color.White;
            this.m_TableLayoutPanelInterferogram.ColumnCount = 2;
            this.m_TableLayoutPanelInterferogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelInterferogram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.m_TableLayoutPanelInterferogram.Controls.Add(this.m_TableLayoutPanelInterferogramControls, 1, 0);
            this.m_TableLayoutPanelInterferogram.Controls.Add(this.m_GraphInterferogram, 0, 0);
            this.m_TableLayoutPanelInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelInterferogram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_TableLayoutPanelInterferogram.Location = new System.Drawing.Point(3, 16);
            this.m_TableLayoutPanelInterferogram.Margin = new System.Windows.Forms.Padding(0);
            this.m_TableLayoutPanelInterferogram.Name = "m_TableLayoutPanelInterferogram";
            this.m_TableLayoutPanelInterferogram.RowCount = 1;
            this.m_TableLayoutPanelInterferogram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelInterferogram.Size = new System.Drawing.Size(694, 236);
            this.m_TableLayoutPanelInterferogram.TabIndex = 0;
            // 
            // m_TableLayoutPanelInterferogramControls
            // 
            this.m_TableLayoutPanelInterferogramControls.ColumnCount = 1;
            this.m_TableLayoutPanelInterferogramControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelInterferogramControls.Controls.Add(this.m_LabelTimeConstant, 0, 0);
            this.m_TableLayoutPanelInterferogramControls.Controls.Add(this.m_TextBoxTimeConstant, 0, 1);
            this.m_TableLayoutPanelInterferogramControls.Controls.Add(this.m_LabelRefArm, 0, 6);
            this.m_TableLayoutPanelInterferogramControls.Controls.Add(this.m_ComboBoxRefArmAtten, 0, 7);
            this.m_TableLayoutPanelInterferogramControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TableLayoutPanelInterferogramControls.Location = new System.Drawing.Point(577, 3);
            this.m_TableLayoutPanelInterferogramControls.MaximumSize = new System.Drawing.Size(114, 0);
            this.m_TableLayoutPanelInterferogramControls.Name = "m_TableLayoutPanelInterferogramControls";
            this.m_TableLayoutPanelInterferogramControls.RowCount = 9;
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_TableLayoutPanelInterferogramControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_TableLayoutPanelInterferogramControls.Size = new System.Drawing.Size(114, 230);
            this.m_TableLayoutPanelInterferogramControls.TabIndex = 0;
            // 
            // m_LabelTimeConstant
            // 
            this.m_LabelTimeConstant.AutoSize = true;
            this.m_LabelTimeConstant.Location = new System.Drawing.Point(0, 3);
            this.m_LabelTimeConstant.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_LabelTimeConstant.Name = "m_LabelTimeConstant";
            this.m_LabelTimeConstant.Size = new System.Drawing.Size(75, 13);
            this.m_LabelTimeConstant.TabIndex = 0;
            this.m_LabelTimeConstant.Text = "Time Constant";
            // 
            // m_TextBoxTimeConstant
            // 
            this.m_TextBoxTimeConstant.ConstIncrementValue = 100D;
            dataUnit3.Metric = Lorvovia.Metric.Metric.none;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 600D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.second;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.milli;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0.01D;
            this.m_TextBoxTimeConstant.DataValue = dataValue2;
            this.m_TextBoxTimeConstant.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_TextBoxTimeConstant.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
            this.m_TextBoxTimeConstant.IncrementMax = double.MaxValue;
            this.m_TextBoxTimeConstant.IncrementMin = 1D;
            this.m_TextBoxTimeConstant.IncrementPercent = 1D;
            this.m_TextBoxTimeConstant.Location = new System.Drawing.Point(3, 17);
            this.m_TextBoxTimeConstant.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_TextBoxTimeConstant.Name = "m_TextBoxTimeConstant";
            this.m_TextBoxTimeConstant.PrefixRange = null;
            this.m_TextBoxTimeConstant.Size = new System.Drawing.Size(108, 20);
            this.m_TextBoxTimeConstant.TabIndex = 1;
            this.m_TextBoxTimeConstant.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbTimeConstant_ValueUpdated);
            // 
            // m_LabelRefArm
            // 
            this.m_LabelRefArm.AutoSize = true;
            this.m_LabelRefArm.Location = new System.Drawing.Point(0, 43);
            this.m_LabelRefArm.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.m_LabelRefArm.Name = "m_LabelRefArm";
            this.m_LabelRefArm.Size = new System.Drawing.Size(48, 13);
            this.m_LabelRefArm.TabIndex = 6;
            this.m_LabelRefArm.Text = "Ref. Arm";
            // 
            // m_ComboBoxRefArmAtten
            // 
            this.m_ComboBoxRefArmAtten.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ComboBoxRefArmAtten.FormattingEnabled = true;
            this.m_ComboBoxRefArmAtten.Location = new System.Drawing.Point(3, 57);
            this.m_ComboBoxRefArmAtten.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_ComboBoxRefArmAtten.Name = "m_ComboBoxRefArmAtten";
            this.m_ComboBoxRefArmAtten.Size = new System.Drawing.Size(108, 21);
            this.m_ComboBoxRefArmAtten.TabIndex = 7;
            this.m_ComboBoxRefArmAtten.SelectedIndexChanged += new System.EventHandler(this.cbRefArmAtten_SelectedIndexChanged);
            // 
            // m_GraphInterferogram
            // 
            this.m_GraphInterferogram.AutoScale = true;
            this.m_GraphInterferogram.BackColor = System.Drawing.Color.White;
            this.m_GraphInterferogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GraphInterferogram.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_GraphInterferogram.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.ZoomXY;
            this.m_GraphInterferogram.Location = new System.Drawing.Point(3, 3);
            this.m_GraphInterferogram.Name = "m_GraphInterferogram";
            this.m_GraphInterferogram.Size = new System.Drawing.Size(568, 230);
            this.m_GraphInterferogram.TabIndex = 0;
            // 
            // m_ClickToolStripMainMenu
            // 
            this.m_ClickToolStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ToolStripButtonSettings,
            this.m_ToolStripSeparatorSettings,
            this.m_ToolStripButtonContinuous,
            this.m_ToolStripButtonAbort,
            this.m_ToolStripSeparatorRunStop,
            this.m_ToolStripButtonCapture,
            this.m_ButtonActuators});
            this.m_ClickToolStripMainMenu.Location = new System.Drawing.Point(0, 0);
            this.m_ClickToolStripMainMenu.Name = "m_ClickToolStripMainMenu";
            this.m_ClickToolStripMainMenu.Size = new System.Drawing.Size(868, 25);
            this.m_ClickToolStripMainMenu.TabIndex = 0;
            // 
            // m_ToolStripButtonSettings
            // 
            this.m_ToolStripButtonSettings.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonSettings.Image")));
            this.m_ToolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolStripButtonSettings.Name = "m_ToolStripButtonSettings";
            this.m_ToolStripButtonSettings.Size = new System.Drawing.Size(69, 22);
            this.m_ToolStripButtonSettings.Text = "Settings";
            this.m_ToolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // m_ToolStripSeparatorSettings
            // 
            this.m_ToolStripSeparatorSettings.Name = "m_ToolStripSeparatorSettings";
            this.m_ToolStripSeparatorSettings.Size = new System.Drawing.Size(6, 25);
            // 
            // m_ToolStripButtonContinuous
            // 
            this.m_ToolStripButtonContinuous.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonContinuous.Image")));
            this.m_ToolStripButtonContinuous.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolStripButtonContinuous.Name = "m_ToolStripButtonContinuous";
            this.m_ToolStripButtonContinuous.Size = new System.Drawing.Size(89, 22);
            this.m_ToolStripButtonContinuous.Text = "Continuous";
            this.m_ToolStripButtonContinuous.Click += new System.EventHandler(this.toolStripButtonContinuous_Click);
            // 
            // m_ToolStripButtonAbort
            // 
            this.m_ToolStripButtonAbort.Enabled = false;
            this.m_ToolStripButtonAbort.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonAbort.Image")));
            this.m_ToolStripButtonAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolStripButtonAbort.Name = "m_ToolStripButtonAbort";
            this.m_ToolStripButtonAbort.Size = new System.Drawing.Size(51, 22);
            this.m_ToolStripButtonAbort.Text = "Stop";
            this.m_ToolStripButtonAbort.Click += new System.EventHandler(this.toolStripButtonAbort_Click);
            // 
            // m_ToolStripSeparatorRunStop
            // 
            this.m_ToolStripSeparatorRunStop.Name = "m_ToolStripSeparatorRunStop";
            this.m_ToolStripSeparatorRunStop.Size = new System.Drawing.Size(6, 25);
            // 
            // m_ToolStripButtonCapture
            // 
            this.m_ToolStripButtonCapture.Image = ((System.Drawing.Image)(resources.GetObject("m_ToolStripButtonCapture.Image")));
            this.m_ToolStripButtonCapture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ToolStripButtonCapture.Name = "m_ToolStripButtonCapture";
            this.m_ToolStripButtonCapture.Size = new System.Drawing.Size(69, 22);
            this.m_ToolStripButtonCapture.Text = "Capture";
            this.m_ToolStripButtonCapture.Click += new System.EventHandler(this.toolStripButtonCapture_Click);
            // 
            // m_ButtonActuators
            // 
            this.m_ButtonActuators.Image = ((System.Drawing.Image)(resources.GetObject("m_ButtonActuators.Image")));
            this.m_ButtonActuators.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ButtonActuators.Name = "m_ButtonActuators";
            this.m_ButtonActuators.Size = new System.Drawing.Size(78, 22);
            this.m_ButtonActuators.Text = "Actuators";
            this.m_ButtonActuators.Visible = false;
            this.m_ButtonActuators.Click += new System.EventHandler(this.buttonActuators_Click);
            // 
            // m_ButtonPresetRefPoints
            // 
            this.m_ButtonPresetRefPoints.Location = new System.Drawing.Point(264, 3);
            this.m_ButtonPresetRefPoints.Name = "m_ButtonPresetRefPoints";
            this.m_ButtonPresetRefPoints.Size = new System.Drawing.Size(100, 23);
            this.m_ButtonPresetRefPoints.TabIndex = 6;
            this.m_ButtonPresetRefPoints.Text = "Preset Positions";
            this.m_ButtonPresetRefPoints.UseVisualStyleBackColor = true;
            this.m_ButtonPresetRefPoints.Visible = true;
            this.m_ButtonPresetRefPoints.Click += new System.EventHandler(this.m_ButtonPresetRefPoints_Click);
            // 
            // UtilityAlignInterferometer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 595);
            this.Controls.Add(this.m_TableLayoutPanelMain);
            this.Controls.Add(this.m_ClickToolStripMainMenu);
            this.Name = "UtilityAlignInterferometer";
            this.ShowIcon = false;
            this.Text = "Align Interferometer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UtilityAlignInterferometer_FormClosing);
            this.Load += new System.EventHandler(this.UtilityAlignInterferometer_Load);
            this.m_TableLayoutPanelMain.ResumeLayout(false);
            this.m_TableLayoutPanelMain.PerformLayout();
            this.m_TableLayoutPanelWindowControlButtons.ResumeLayout(false);
            this.m_TableLayoutPanelWindowControlButtons.PerformLayout();
            this.m_IndicatorLaserOn.ResumeLayout(false);
            this.m_IndicatorLaserOn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxLaser)).EndInit();
            this.m_TableLayoutPanelMainView.ResumeLayout(false);
            this.m_TableLayoutPanelMainView.PerformLayout();
            this.m_GroupBoxMeter.ResumeLayout(false);
            this.m_GroupBoxMeter.PerformLayout();
            this.m_TableLayoutPanelSignalMirrorControl.ResumeLayout(false);
            this.m_TableLayoutPanelSignalMirrorControl.PerformLayout();
            this.m_LayoutPanelMREF.ResumeLayout(false);
            this.m_TableRefPos.ResumeLayout(false);
            this.m_TableRefPos.PerformLayout();
            this.m_GroupBoxStripChart.ResumeLayout(false);
            this.m_TableLayoutPanelHistory.ResumeLayout(false);
            this.m_TableLayoutPanelHistoryControls.ResumeLayout(false);
            this.m_TableLayoutPanelHistoryControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBoxTimeSpan)).EndInit();
            this.m_GroupBoxInterferogram.ResumeLayout(false);
            this.m_TableLayoutPanelInterferogram.ResumeLayout(false);
            this.m_TableLayoutPanelInterferogramControls.ResumeLayout(false);
            this.m_TableLayoutPanelInterferogramControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TextBoxTimeConstant)).EndInit();
            this.m_ClickToolStripMainMenu.ResumeLayout(false);
            this.m_ClickToolStripMainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
