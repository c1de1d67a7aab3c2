namespace AnalysisStudio
{
    partial class UtilityArray 
    {
        /// <summary>
        /// Required method for Designers support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityArray));
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue5 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit9 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit10 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue6 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit11 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit12 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue8 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit15 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit16 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue9 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit17 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit18 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue10 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit19 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit20 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue11 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit21 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit22 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue12 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit23 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit24 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue13 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit25 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit26 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue14 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit27 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit28 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue15 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit29 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit30 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue16 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit31 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit32 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue17 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit33 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit34 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue18 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit35 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit36 = new Lorvovia.Metric.DataUnit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.layoutPanelPointModes = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpPoints = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnClearPoints = new System.Windows.Forms.Button();
            this.m_btnRemovePoint = new System.Windows.Forms.Button();
            this.m_lvPoints = new System.Windows.Forms.ListView();
            this.NumPoints = new System.Windows.Forms.Label();
            this.m_gbLineParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_gbMapParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_gbResolution = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_gbOptions = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_gbMap = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_rbAFMView = new System.Windows.Forms.RadioButton();
            this.m_rbOptical = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.m_map = new Lorvovia.Plot2D.PlotImageMap2D();
            this.m_mapColorBar = new Lorvovia.Plot2D.PlotColorBar2D();
            this.m_gbMapView = new System.Windows.Forms.GroupBox();
            this.m_tbMapOffset = new Lorvovia.Controls.DataTextPopupSliderBox();
            this.m_tbMapZRange = new Lorvovia.Metric.DataTextBox();
            this.m_lblMapOffset = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_tbMapContrast = new Lorvovia.Controls.DataTextPopupSliderBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_lblMapContrast = new System.Windows.Forms.Label();
            this.m_cbMapPalette = new System.Windows.Forms.ComboBox();
            this.m_cbMapChannel = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_pbMarkerTemplate = new System.Windows.Forms.PictureBox();
            this.m_pbMarkerTemplateSelected = new System.Windows.Forms.PictureBox();
            this.m_pbAfmTip = new System.Windows.Forms.PictureBox();
            this.m_gbRepeat = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbStepStart = new Lorvovia.Metric.DataTextBox();
            this.m_tbStepEnd = new Lorvovia.Metric.DataTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.m_lnkShowAdvanced = new System.Windows.Forms.LinkLabel();
            this.m_gbThermalFeedback = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbPGain = new Lorvovia.Metric.DataTextBox();
            this.m_tbIGain = new Lorvovia.Metric.DataTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rbFeedbackNone = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackDual = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackPower = new System.Windows.Forms.RadioButton();
            this.m_rbFeedbackResistance = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.m_tbRepeatCount = new Lorvovia.Metric.DataTextBox();
            this.m_gbThermalConfig = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbHighPower = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_rbModeSingle = new System.Windows.Forms.RadioButton();
            this.m_rbModeDual = new System.Windows.Forms.RadioButton();
            this.m_rbModeMirror = new System.Windows.Forms.RadioButton();
            this.m_cbStepChannel = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbIterateByCoAverage = new System.Windows.Forms.RadioButton();
            this.m_rbIterateByArray = new System.Windows.Forms.RadioButton();
            this.m_rbIterateByPoint = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.m_arrayProgressBar = new Lorvovia.Controls.TextProgressBar();
            this.tiledLayoutPanelLine = new AnalysisStudio.Controls.TiledLayoutPanel();
            this.panelLineLength = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.m_tbLineLength = new Lorvovia.Metric.DataTextBox();
            this.panelLinePoints = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tbLinePts = new Lorvovia.Metric.DataTextBox();
            this.panelLineSpacing = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbLineSpacing = new Lorvovia.Metric.DataTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tiledLayoutPanelGridSize = new AnalysisStudio.Controls.TiledLayoutPanel();
            this.panelGridWidth = new System.Windows.Forms.TableLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.panelGridHeight = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbHeight = new Lorvovia.Metric.DataTextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tiledLayoutPanelGridResolution = new AnalysisStudio.Controls.TiledLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label25 = new System.Windows.Forms.Label();
            this.m_tbColumns = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.m_tbRows = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbHorzSpacing = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbVertSpacing = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tiledLayoutPanelOptions = new AnalysisStudio.Controls.TiledLayoutPanel();
            this.parameterGridPattern = new System.Windows.Forms.TableLayoutPanel();
            this.cbGridPattern = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.parameterGridOrder = new System.Windows.Forms.TableLayoutPanel();
            this.cbGridOrder = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.parameterHyperspectral = new System.Windows.Forms.TableLayoutPanel();
            this.chkHyperspectral = new System.Windows.Forms.CheckBox();
            this.parameterStopIRWhenComplete = new System.Windows.Forms.TableLayoutPanel();
            this.chkStopIRWhenComplete = new System.Windows.Forms.CheckBox();
            this.parameterWithdrawOnComplete = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkWithdrawOnCompletion = new System.Windows.Forms.CheckBox();
            this.parameterUseForceReset = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkUseForceReset = new System.Windows.Forms.CheckBox();
            this.parameterCreateTTM = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkCreateTTM = new System.Windows.Forms.CheckBox();
            this.parameterImageEveryN = new System.Windows.Forms.TableLayoutPanel();
            this.tbImageEveryN = new Lorvovia.Metric.DataTextBox();
            this.chkImageEveryN = new System.Windows.Forms.CheckBox();
            this.parameterAutoDriftCorrect = new System.Windows.Forms.TableLayoutPanel();
            this.chkAutoDriftCorrect = new System.Windows.Forms.CheckBox();
            this.parameterAutoFocusOptimize = new System.Windows.Forms.TableLayoutPanel();
            this.chkAutoFocusOptimize = new System.Windows.Forms.CheckBox();
            this.m_toolStripTool = new AnalysisStudio.Controls.ClickToolStrip();
            this.pointerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerCancelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resetZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addPointToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addLineToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.addGridToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonPointsToCSV = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new AnalysisStudio.Controls.ClickToolStrip();
            this.scanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.abortToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.btnSkip = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonRefresh2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.buttonRefreshImage = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCaptureImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.layoutPanelPointModes.SuspendLayout();
            this.m_grpPoints.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_gbLineParams.SuspendLayout();
            this.m_gbMapParams.SuspendLayout();
            this.m_gbResolution.SuspendLayout();
            this.m_gbOptions.SuspendLayout();
            this.m_gbMap.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.m_gbMapView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapZRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplateSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).BeginInit();
            this.m_gbRepeat.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepEnd)).BeginInit();
            this.m_gbThermalFeedback.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).BeginInit();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRepeatCount)).BeginInit();
            this.m_gbThermalConfig.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tiledLayoutPanelLine.SuspendLayout();
            this.panelLineLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLineLength)).BeginInit();
            this.panelLinePoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLinePts)).BeginInit();
            this.panelLineSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLineSpacing)).BeginInit();
            this.tiledLayoutPanelGridSize.SuspendLayout();
            this.panelGridWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).BeginInit();
            this.panelGridHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).BeginInit();
            this.tiledLayoutPanelGridResolution.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbColumns)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRows)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHorzSpacing)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVertSpacing)).BeginInit();
            this.tiledLayoutPanelOptions.SuspendLayout();
            this.parameterGridPattern.SuspendLayout();
            this.parameterGridOrder.SuspendLayout();
            this.parameterHyperspectral.SuspendLayout();
            this.parameterStopIRWhenComplete.SuspendLayout();
            this.parameterWithdrawOnComplete.SuspendLayout();
            this.parameterUseForceReset.SuspendLayout();
            this.parameterCreateTTM.SuspendLayout();
            this.parameterImageEveryN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageEveryN)).BeginInit();
            this.parameterAutoDriftCorrect.SuspendLayout();
            this.parameterAutoFocusOptimize.SuspendLayout();
            this.m_toolStripTool.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanel1.Controls.Add(this.layoutPanelPointModes, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbOptions, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_gbMap, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_gbRepeat, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_arrayProgressBar, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(584, 717);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // layoutPanelPointModes
            // 
            this.layoutPanelPointModes.AutoSize = true;
            this.layoutPanelPointModes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanelPointModes.ColumnCount = 2;
            this.layoutPanelPointModes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.layoutPanelPointModes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.layoutPanelPointModes.Controls.Add(this.m_grpPoints, 0, 0);
            this.layoutPanelPointModes.Controls.Add(this.m_gbLineParams, 0, 1);
            this.layoutPanelPointModes.Controls.Add(this.m_gbMapParams, 0, 2);
            this.layoutPanelPointModes.Controls.Add(this.m_gbResolution, 1, 2);
            this.layoutPanelPointModes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelPointModes.Location = new System.Drawing.Point(0, 0);
            this.layoutPanelPointModes.Margin = new System.Windows.Forms.Padding(0);
            this.layoutPanelPointModes.Name = "layoutPanelPointModes";
            this.layoutPanelPointModes.RowCount = 3;
            this.layoutPanelPointModes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelPointModes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelPointModes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanelPointModes.Size = new System.Drawing.Size(584, 223);
            this.layoutPanelPointModes.TabIndex = 0;
            // 
            // m_grpPoints
            // 
            this.m_grpPoints.AutoSize = true;
            this.m_grpPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_grpPoints.CanCollapse = false;
            this.m_grpPoints.CanResize = false;
            this.m_grpPoints.CollapseWidth = 15;
            this.layoutPanelPointModes.SetColumnSpan(this.m_grpPoints, 2);
            this.m_grpPoints.Controls.Add(this.tableLayoutPanel3);
            this.m_grpPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpPoints.Expanded = true;
            this.m_grpPoints.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_grpPoints.FillColor = System.Drawing.Color.LightGray;
            this.m_grpPoints.Location = new System.Drawing.Point(3, 3);
            this.m_grpPoints.MinimumExpandWidth = 20;
            this.m_grpPoints.Name = "m_grpPoints";
            this.m_grpPoints.Size = new System.Drawing.Size(578, 97);
            this.m_grpPoints.TabIndex = 0;
            this.m_grpPoints.TabStop = false;
            this.m_grpPoints.Text = "Points";
            this.m_grpPoints.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.m_btnClearPoints, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_btnRemovePoint, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lvPoints, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.NumPoints, 1, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(572, 78);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // m_btnClearPoints
            // 
            this.m_btnClearPoints.Enabled = false;
            this.m_btnClearPoints.Location = new System.Drawing.Point(513, 32);
            this.m_btnClearPoints.Name = "m_btnClearPoints";
            this.m_btnClearPoints.Size = new System.Drawing.Size(55, 23);
            this.m_btnClearPoints.TabIndex = 2;
            this.m_btnClearPoints.Text = "Clear";
            this.m_btnClearPoints.UseVisualStyleBackColor = true;
            this.m_btnClearPoints.Click += new System.EventHandler(this.m_btnClearPoints_Click);
            // 
            // m_btnRemovePoint
            // 
            this.m_btnRemovePoint.Enabled = false;
            this.m_btnRemovePoint.Location = new System.Drawing.Point(513, 3);
            this.m_btnRemovePoint.Name = "m_btnRemovePoint";
            this.m_btnRemovePoint.Size = new System.Drawing.Size(55, 23);
            this.m_btnRemovePoint.TabIndex = 1;
            this.m_btnRemovePoint.Text = "Remove";
            this.m_btnRemovePoint.UseVisualStyleBackColor = true;
            this.m_btnRemovePoint.Click += new System.EventHandler(this.m_btnRemovePoint_Click);
            // 
            // m_lvPoints
            // 
            this.m_lvPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvPoints.LabelWrap = false;
            this.m_lvPoints.Location = new System.Drawing.Point(3, 3);
            this.m_lvPoints.Name = "m_lvPoints";
            this.tableLayoutPanel3.SetRowSpan(this.m_lvPoints, 3);
            this.m_lvPoints.Size = new System.Drawing.Size(504, 72);
            this.m_lvPoints.TabIndex = 0;
            this.m_lvPoints.UseCompatibleStateImageBehavior = false;
            this.m_lvPoints.View = System.Windows.Forms.View.List;
            // 
            // NumPoints
            // 
            this.NumPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NumPoints.AutoSize = true;
            this.NumPoints.BackColor = System.Drawing.Color.LightGray;
            this.NumPoints.Location = new System.Drawing.Point(513, 61);
            this.NumPoints.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.NumPoints.Name = "NumPoints";
            this.NumPoints.Size = new System.Drawing.Size(56, 13);
            this.NumPoints.TabIndex = 3;
            this.NumPoints.Text = "Number: 0";
            this.NumPoints.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_gbLineParams
            // 
            this.m_gbLineParams.AutoSize = true;
            this.m_gbLineParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbLineParams.CanCollapse = false;
            this.m_gbLineParams.CanResize = false;
            this.m_gbLineParams.CollapseWidth = 15;
            this.layoutPanelPointModes.SetColumnSpan(this.m_gbLineParams, 2);
            this.m_gbLineParams.Controls.Add(this.tiledLayoutPanelLine);
            this.m_gbLineParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbLineParams.Expanded = true;
            this.m_gbLineParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbLineParams.FillColor = System.Drawing.Color.LightGray;
            this.m_gbLineParams.Location = new System.Drawing.Point(3, 106);
            this.m_gbLineParams.MinimumExpandWidth = 20;
            this.m_gbLineParams.Name = "m_gbLineParams";
            this.m_gbLineParams.Size = new System.Drawing.Size(578, 43);
            this.m_gbLineParams.TabIndex = 1;
            this.m_gbLineParams.TabStop = false;
            this.m_gbLineParams.Text = "Line";
            this.m_gbLineParams.Visible = false;
            // 
            // m_gbMapParams
            // 
            this.m_gbMapParams.AutoSize = true;
            this.m_gbMapParams.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbMapParams.CanCollapse = false;
            this.m_gbMapParams.CanResize = false;
            this.m_gbMapParams.CollapseWidth = 15;
            this.m_gbMapParams.Controls.Add(this.tiledLayoutPanelGridSize);
            this.m_gbMapParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMapParams.Expanded = true;
            this.m_gbMapParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbMapParams.FillColor = System.Drawing.Color.LightGray;
            this.m_gbMapParams.Location = new System.Drawing.Point(3, 155);
            this.m_gbMapParams.MinimumExpandWidth = 20;
            this.m_gbMapParams.MinimumSize = new System.Drawing.Size(170, 0);
            this.m_gbMapParams.Name = "m_gbMapParams";
            this.m_gbMapParams.Size = new System.Drawing.Size(227, 65);
            this.m_gbMapParams.TabIndex = 2;
            this.m_gbMapParams.TabStop = false;
            this.m_gbMapParams.Text = "Size";
            this.m_gbMapParams.Visible = false;
            // 
            // m_gbResolution
            // 
            this.m_gbResolution.AutoSize = true;
            this.m_gbResolution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbResolution.CanCollapse = false;
            this.m_gbResolution.CanResize = false;
            this.m_gbResolution.CollapseWidth = 15;
            this.m_gbResolution.Controls.Add(this.tiledLayoutPanelGridResolution);
            this.m_gbResolution.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbResolution.Expanded = true;
            this.m_gbResolution.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbResolution.FillColor = System.Drawing.Color.LightGray;
            this.m_gbResolution.Location = new System.Drawing.Point(236, 155);
            this.m_gbResolution.MinimumExpandWidth = 20;
            this.m_gbResolution.Name = "m_gbResolution";
            this.m_gbResolution.Size = new System.Drawing.Size(345, 65);
            this.m_gbResolution.TabIndex = 3;
            this.m_gbResolution.TabStop = false;
            this.m_gbResolution.Text = "Resolution";
            this.m_gbResolution.Visible = false;
            // 
            // m_gbOptions
            // 
            this.m_gbOptions.AutoSize = true;
            this.m_gbOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbOptions.CanCollapse = false;
            this.m_gbOptions.CanResize = false;
            this.m_gbOptions.CollapseWidth = 15;
            this.m_gbOptions.Controls.Add(this.tiledLayoutPanelOptions);
            this.m_gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbOptions.Expanded = true;
            this.m_gbOptions.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbOptions.FillColor = System.Drawing.Color.LightGray;
            this.m_gbOptions.Location = new System.Drawing.Point(3, 604);
            this.m_gbOptions.MinimumExpandWidth = 20;
            this.m_gbOptions.MinimumSize = new System.Drawing.Size(192, 0);
            this.m_gbOptions.Name = "m_gbOptions";
            this.m_gbOptions.Size = new System.Drawing.Size(578, 82);
            this.m_gbOptions.TabIndex = 3;
            this.m_gbOptions.TabStop = false;
            this.m_gbOptions.Text = "Options";
            // 
            // m_gbMap
            // 
            this.m_gbMap.BackColor = System.Drawing.Color.White;
            this.m_gbMap.CanCollapse = false;
            this.m_gbMap.CanResize = false;
            this.m_gbMap.CollapseWidth = 15;
            this.tableLayoutPanel1.SetColumnSpan(this.m_gbMap, 2);
            this.m_gbMap.Controls.Add(this.m_rbAFMView);
            this.m_gbMap.Controls.Add(this.m_rbOptical);
            this.m_gbMap.Controls.Add(this.tableLayoutPanel9);
            this.m_gbMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMap.Expanded = true;
            this.m_gbMap.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbMap.FillColor = System.Drawing.Color.LightGray;
            this.m_gbMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_gbMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_gbMap.Location = new System.Drawing.Point(3, 374);
            this.m_gbMap.MinimumExpandWidth = 260;
            this.m_gbMap.Name = "m_gbMap";
            this.m_gbMap.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_gbMap.Size = new System.Drawing.Size(578, 224);
            this.m_gbMap.TabIndex = 2;
            this.m_gbMap.TabStop = false;
            // 
            // m_rbAFMView
            // 
            this.m_rbAFMView.AutoSize = true;
            this.m_rbAFMView.BackColor = System.Drawing.Color.LightGray;
            this.m_rbAFMView.Checked = true;
            this.m_rbAFMView.Location = new System.Drawing.Point(80, 0);
            this.m_rbAFMView.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbAFMView.Name = "m_rbAFMView";
            this.m_rbAFMView.Size = new System.Drawing.Size(47, 17);
            this.m_rbAFMView.TabIndex = 1;
            this.m_rbAFMView.TabStop = true;
            this.m_rbAFMView.Text = "AFM";
            this.m_rbAFMView.UseVisualStyleBackColor = false;
            this.m_rbAFMView.CheckedChanged += new System.EventHandler(this.m_rbAFMView_CheckedChanged);
            // 
            // m_rbOptical
            // 
            this.m_rbOptical.AutoSize = true;
            this.m_rbOptical.BackColor = System.Drawing.Color.LightGray;
            this.m_rbOptical.Location = new System.Drawing.Point(13, 0);
            this.m_rbOptical.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbOptical.Name = "m_rbOptical";
            this.m_rbOptical.Size = new System.Drawing.Size(61, 17);
            this.m_rbOptical.TabIndex = 0;
            this.m_rbOptical.Text = "Camera";
            this.m_rbOptical.UseVisualStyleBackColor = false;
            this.m_rbOptical.CheckedChanged += new System.EventHandler(this.m_rbOptical_CheckedChanged);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel9.ColumnCount = 3;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.m_map, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.m_mapColorBar, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.m_gbMapView, 2, 0);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(572, 208);
            this.tableLayoutPanel9.TabIndex = 2;
            // 
            // m_map
            // 
            this.m_map.AxisUseVertexUnits = true;
            this.m_map.Cursor = System.Windows.Forms.Cursors.Cross;
            this.m_map.CursorType = Lorvovia.Plot.PlotCursorType.Crosshair;
            this.m_map.DisplayAbsolutePosition = true;
            this.m_map.DisplayAngle = 0;
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.HasBorder = true;
            this.m_map.HeightMapMode = Lorvovia.Plot2D.HeightMapDisplayMode.ShowZ;
            this.m_map.InputEnabled = true;
            this.m_map.Location = new System.Drawing.Point(3, 6);
            this.m_map.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.m_map.Name = "m_map";
            this.m_map.PrimaryHeightMapDataType = "";
            this.tableLayoutPanel9.SetRowSpan(this.m_map, 2);
            this.m_map.Size = new System.Drawing.Size(391, 199);
            this.m_map.TabIndex = 0;
            this.m_map.ZMax = 1F;
            this.m_map.ZMin = 0F;
            this.m_map.ZoomValue = 1F;
            // 
            // m_mapColorBar
            // 
            this.m_mapColorBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_mapColorBar.HasBorder = true;
            this.m_mapColorBar.Location = new System.Drawing.Point(400, 6);
            this.m_mapColorBar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.m_mapColorBar.Name = "m_mapColorBar";
            this.m_mapColorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            this.tableLayoutPanel9.SetRowSpan(this.m_mapColorBar, 2);
            this.m_mapColorBar.ShowTicks = true;
            this.m_mapColorBar.Size = new System.Drawing.Size(60, 199);
            this.m_mapColorBar.TabIndex = 1;
            // 
            // m_gbMapView
            // 
            this.m_gbMapView.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMapView.Controls.Add(this.m_tbMapOffset);
            this.m_gbMapView.Controls.Add(this.m_tbMapZRange);
            this.m_gbMapView.Controls.Add(this.m_lblMapOffset);
            this.m_gbMapView.Controls.Add(this.label6);
            this.m_gbMapView.Controls.Add(this.m_tbMapContrast);
            this.m_gbMapView.Controls.Add(this.label7);
            this.m_gbMapView.Controls.Add(this.m_lblMapContrast);
            this.m_gbMapView.Controls.Add(this.m_cbMapPalette);
            this.m_gbMapView.Controls.Add(this.m_cbMapChannel);
            this.m_gbMapView.Controls.Add(this.label8);
            this.m_gbMapView.Controls.Add(this.m_pbMarkerTemplate);
            this.m_gbMapView.Controls.Add(this.m_pbMarkerTemplateSelected);
            this.m_gbMapView.Controls.Add(this.m_pbAfmTip);
            this.m_gbMapView.Location = new System.Drawing.Point(466, 0);
            this.m_gbMapView.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_gbMapView.Name = "m_gbMapView";
            this.m_gbMapView.Size = new System.Drawing.Size(103, 190);
            this.m_gbMapView.TabIndex = 2;
            this.m_gbMapView.TabStop = false;
            this.m_gbMapView.Text = "View options";
            // 
            // m_tbMapOffset
            // 
            this.m_tbMapOffset.BackColor = System.Drawing.Color.White;
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = -100D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbMapOffset.DataValue = dataValue1;
            this.m_tbMapOffset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbMapOffset.IncrementMin = 0;
            this.m_tbMapOffset.IncrementPercent = 1;
            this.m_tbMapOffset.Location = new System.Drawing.Point(51, 39);
            this.m_tbMapOffset.Name = "m_tbMapOffset";
            this.m_tbMapOffset.PrefixRange = null;
            this.m_tbMapOffset.Size = new System.Drawing.Size(45, 20);
            this.m_tbMapOffset.TabIndex = 3;
            // 
            // m_tbMapZRange
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 20D;
            dataValue2.RangeMin = 0.001D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 20D;
            this.m_tbMapZRange.DataValue = dataValue2;
            this.m_tbMapZRange.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbMapZRange.IncrementMin = 0;
            this.m_tbMapZRange.IncrementPercent = 1;
            this.m_tbMapZRange.Location = new System.Drawing.Point(11, 159);
            this.m_tbMapZRange.Name = "m_tbMapZRange";
            this.m_tbMapZRange.PrefixRange = null;
            this.m_tbMapZRange.Size = new System.Drawing.Size(84, 20);
            this.m_tbMapZRange.TabIndex = 9;
            // 
            // m_lblMapOffset
            // 
            this.m_lblMapOffset.AutoSize = true;
            this.m_lblMapOffset.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMapOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMapOffset.Location = new System.Drawing.Point(7, 39);
            this.m_lblMapOffset.Name = "m_lblMapOffset";
            this.m_lblMapOffset.Size = new System.Drawing.Size(31, 12);
            this.m_lblMapOffset.TabIndex = 2;
            this.m_lblMapOffset.Text = "Offset";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 143);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Z range";
            // 
            // m_tbMapContrast
            // 
            this.m_tbMapContrast.BackColor = System.Drawing.Color.White;
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 100D;
            dataValue3.RangeMin = -100D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 1;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbMapContrast.DataValue = dataValue3;
            this.m_tbMapContrast.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbMapContrast.IncrementMin = 0;
            this.m_tbMapContrast.IncrementPercent = 1;
            this.m_tbMapContrast.Location = new System.Drawing.Point(50, 15);
            this.m_tbMapContrast.Name = "m_tbMapContrast";
            this.m_tbMapContrast.PrefixRange = null;
            this.m_tbMapContrast.Size = new System.Drawing.Size(45, 20);
            this.m_tbMapContrast.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Channel";
            // 
            // m_lblMapContrast
            // 
            this.m_lblMapContrast.AutoSize = true;
            this.m_lblMapContrast.BackColor = System.Drawing.Color.Transparent;
            this.m_lblMapContrast.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMapContrast.Location = new System.Drawing.Point(7, 16);
            this.m_lblMapContrast.Name = "m_lblMapContrast";
            this.m_lblMapContrast.Size = new System.Drawing.Size(41, 12);
            this.m_lblMapContrast.TabIndex = 0;
            this.m_lblMapContrast.Text = "Contrast";
            // 
            // m_cbMapPalette
            // 
            this.m_cbMapPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMapPalette.FormattingEnabled = true;
            this.m_cbMapPalette.Location = new System.Drawing.Point(9, 119);
            this.m_cbMapPalette.Name = "m_cbMapPalette";
            this.m_cbMapPalette.Size = new System.Drawing.Size(86, 21);
            this.m_cbMapPalette.TabIndex = 7;
            this.m_cbMapPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbMapPalette_SelectedIndexChanged);
            // 
            // m_cbMapChannel
            // 
            this.m_cbMapChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMapChannel.FormattingEnabled = true;
            this.m_cbMapChannel.Location = new System.Drawing.Point(9, 79);
            this.m_cbMapChannel.Name = "m_cbMapChannel";
            this.m_cbMapChannel.Size = new System.Drawing.Size(86, 21);
            this.m_cbMapChannel.TabIndex = 5;
            this.m_cbMapChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbMapChannel_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Palette";
            // 
            // m_pbMarkerTemplate
            // 
            this.m_pbMarkerTemplate.BackColor = System.Drawing.Color.Transparent;
            this.m_pbMarkerTemplate.Image = ((System.Drawing.Image)(resources.GetObject("m_pbMarkerTemplate.Image")));
            this.m_pbMarkerTemplate.InitialImage = null;
            this.m_pbMarkerTemplate.Location = new System.Drawing.Point(80, 108);
            this.m_pbMarkerTemplate.Name = "m_pbMarkerTemplate";
            this.m_pbMarkerTemplate.Size = new System.Drawing.Size(8, 8);
            this.m_pbMarkerTemplate.TabIndex = 9;
            this.m_pbMarkerTemplate.TabStop = false;
            this.m_pbMarkerTemplate.Visible = false;
            // 
            // m_pbMarkerTemplateSelected
            // 
            this.m_pbMarkerTemplateSelected.BackColor = System.Drawing.Color.Transparent;
            this.m_pbMarkerTemplateSelected.Image = ((System.Drawing.Image)(resources.GetObject("m_pbMarkerTemplateSelected.Image")));
            this.m_pbMarkerTemplateSelected.InitialImage = null;
            this.m_pbMarkerTemplateSelected.Location = new System.Drawing.Point(58, 108);
            this.m_pbMarkerTemplateSelected.Name = "m_pbMarkerTemplateSelected";
            this.m_pbMarkerTemplateSelected.Size = new System.Drawing.Size(8, 8);
            this.m_pbMarkerTemplateSelected.TabIndex = 10;
            this.m_pbMarkerTemplateSelected.TabStop = false;
            this.m_pbMarkerTemplateSelected.Visible = false;
            // 
            // m_pbAfmTip
            // 
            this.m_pbAfmTip.BackColor = System.Drawing.Color.Transparent;
            this.m_pbAfmTip.Image = ((System.Drawing.Image)(resources.GetObject("m_pbAfmTip.Image")));
            this.m_pbAfmTip.InitialImage = null;
            this.m_pbAfmTip.Location = new System.Drawing.Point(58, 143);
            this.m_pbAfmTip.Name = "m_pbAfmTip";
            this.m_pbAfmTip.Size = new System.Drawing.Size(16, 16);
            this.m_pbAfmTip.TabIndex = 11;
            this.m_pbAfmTip.TabStop = false;
            this.m_pbAfmTip.Visible = false;
            // 
            // m_gbRepeat
            // 
            this.m_gbRepeat.AutoSize = true;
            this.m_gbRepeat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbRepeat.CanCollapse = true;
            this.m_gbRepeat.CanResize = false;
            this.m_gbRepeat.CollapseWidth = 15;
            this.tableLayoutPanel1.SetColumnSpan(this.m_gbRepeat, 2);
            this.m_gbRepeat.Controls.Add(this.tableLayoutPanel12);
            this.m_gbRepeat.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbRepeat.Expanded = true;
            this.m_gbRepeat.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbRepeat.FillColor = System.Drawing.Color.LightGray;
            this.m_gbRepeat.Location = new System.Drawing.Point(3, 226);
            this.m_gbRepeat.MinimumExpandWidth = 20;
            this.m_gbRepeat.Name = "m_gbRepeat";
            this.m_gbRepeat.Size = new System.Drawing.Size(578, 142);
            this.m_gbRepeat.TabIndex = 1;
            this.m_gbRepeat.TabStop = false;
            this.m_gbRepeat.Text = "Repeat";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel12.ColumnCount = 5;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel13, 3, 1);
            this.tableLayoutPanel12.Controls.Add(this.m_lnkShowAdvanced, 3, 0);
            this.tableLayoutPanel12.Controls.Add(this.m_gbThermalFeedback, 3, 2);
            this.tableLayoutPanel12.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.label15, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.m_tbRepeatCount, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.m_gbThermalConfig, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.m_cbStepChannel, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.label14, 2, 0);
            this.tableLayoutPanel12.Controls.Add(this.flowLayoutPanel4, 4, 0);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel12.Size = new System.Drawing.Size(572, 123);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel13.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel13.ColumnCount = 4;
            this.tableLayoutPanel12.SetColumnSpan(this.tableLayoutPanel13, 2);
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel13.Controls.Add(this.m_tbStepStart, 1, 1);
            this.tableLayoutPanel13.Controls.Add(this.m_tbStepEnd, 3, 1);
            this.tableLayoutPanel13.Controls.Add(this.label11, 2, 1);
            this.tableLayoutPanel13.Controls.Add(this.label12, 0, 1);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(220, 26);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tableLayoutPanel13.RowCount = 2;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.Size = new System.Drawing.Size(349, 23);
            this.tableLayoutPanel13.TabIndex = 7;
            // 
            // m_tbStepStart
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 10000D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 1;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbStepStart.DataValue = dataValue4;
            this.m_tbStepStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbStepStart.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbStepStart.IncrementMin = 0;
            this.m_tbStepStart.IncrementPercent = 1;
            this.m_tbStepStart.Location = new System.Drawing.Point(56, 0);
            this.m_tbStepStart.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbStepStart.Name = "m_tbStepStart";
            this.m_tbStepStart.PrefixRange = null;
            this.m_tbStepStart.Size = new System.Drawing.Size(115, 20);
            this.m_tbStepStart.TabIndex = 1;
            // 
            // m_tbStepEnd
            // 
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 10000D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 3;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 1D;
            this.m_tbStepEnd.DataValue = dataValue5;
            this.m_tbStepEnd.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbStepEnd.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbStepEnd.IncrementMin = 0;
            this.m_tbStepEnd.IncrementPercent = 1;
            this.m_tbStepEnd.Location = new System.Drawing.Point(225, 0);
            this.m_tbStepEnd.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbStepEnd.Name = "m_tbStepEnd";
            this.m_tbStepEnd.PrefixRange = null;
            this.m_tbStepEnd.Size = new System.Drawing.Size(116, 20);
            this.m_tbStepEnd.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.LightGray;
            this.label11.Location = new System.Drawing.Point(177, 3);
            this.label11.Margin = new System.Windows.Forms.Padding(3);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "End";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.LightGray;
            this.label12.Location = new System.Drawing.Point(8, 3);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Start";
            // 
            // m_lnkShowAdvanced
            // 
            this.m_lnkShowAdvanced.AutoSize = true;
            this.m_lnkShowAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.m_lnkShowAdvanced.Location = new System.Drawing.Point(220, 3);
            this.m_lnkShowAdvanced.Margin = new System.Windows.Forms.Padding(3);
            this.m_lnkShowAdvanced.Name = "m_lnkShowAdvanced";
            this.m_lnkShowAdvanced.Size = new System.Drawing.Size(39, 13);
            this.m_lnkShowAdvanced.TabIndex = 5;
            this.m_lnkShowAdvanced.TabStop = true;
            this.m_lnkShowAdvanced.Text = "more...";
            this.m_lnkShowAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvanced_LinkClicked);
            // 
            // m_gbThermalFeedback
            // 
            this.m_gbThermalFeedback.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbThermalFeedback.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.SetColumnSpan(this.m_gbThermalFeedback, 2);
            this.m_gbThermalFeedback.Controls.Add(this.tableLayoutPanel11);
            this.m_gbThermalFeedback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbThermalFeedback.Location = new System.Drawing.Point(220, 55);
            this.m_gbThermalFeedback.Name = "m_gbThermalFeedback";
            this.m_gbThermalFeedback.Size = new System.Drawing.Size(349, 65);
            this.m_gbThermalFeedback.TabIndex = 9;
            this.m_gbThermalFeedback.TabStop = false;
            this.m_gbThermalFeedback.Text = "Thermal Feedback";
            this.m_gbThermalFeedback.Visible = false;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel11.ColumnCount = 4;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Controls.Add(this.m_tbPGain, 3, 1);
            this.tableLayoutPanel11.Controls.Add(this.m_tbIGain, 1, 1);
            this.tableLayoutPanel11.Controls.Add(this.label16, 2, 1);
            this.tableLayoutPanel11.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(343, 46);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // m_tbPGain
            // 
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 1000D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 0;
            dataUnit12.Metric = Lorvovia.Metric.Metric.None;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 0D;
            this.m_tbPGain.DataValue = dataValue6;
            this.m_tbPGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbPGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbPGain.IncrementMin = 0;
            this.m_tbPGain.IncrementPercent = 1;
            this.m_tbPGain.Location = new System.Drawing.Point(222, 23);
            this.m_tbPGain.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbPGain.Name = "m_tbPGain";
            this.m_tbPGain.PrefixRange = null;
            this.m_tbPGain.Size = new System.Drawing.Size(115, 20);
            this.m_tbPGain.TabIndex = 4;
            // 
            // m_tbIGain
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 1000D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 0;
            dataUnit14.Metric = Lorvovia.Metric.Metric.None;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.m_tbIGain.DataValue = dataValue7;
            this.m_tbIGain.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbIGain.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbIGain.IncrementMin = 0;
            this.m_tbIGain.IncrementPercent = 1;
            this.m_tbIGain.Location = new System.Drawing.Point(54, 23);
            this.m_tbIGain.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbIGain.Name = "m_tbIGain";
            this.m_tbIGain.PrefixRange = null;
            this.m_tbIGain.Size = new System.Drawing.Size(114, 20);
            this.m_tbIGain.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.LightGray;
            this.label16.Location = new System.Drawing.Point(174, 26);
            this.label16.Margin = new System.Windows.Forms.Padding(3);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "P Gain";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel11.SetColumnSpan(this.flowLayoutPanel2, 4);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackNone);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackDual);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackPower);
            this.flowLayoutPanel2.Controls.Add(this.m_rbFeedbackResistance);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 0);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(337, 23);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // m_rbFeedbackNone
            // 
            this.m_rbFeedbackNone.AutoSize = true;
            this.m_rbFeedbackNone.BackColor = System.Drawing.Color.LightGray;
            this.m_rbFeedbackNone.Location = new System.Drawing.Point(3, 3);
            this.m_rbFeedbackNone.Name = "m_rbFeedbackNone";
            this.m_rbFeedbackNone.Size = new System.Drawing.Size(51, 17);
            this.m_rbFeedbackNone.TabIndex = 0;
            this.m_rbFeedbackNone.TabStop = true;
            this.m_rbFeedbackNone.Text = "None";
            this.m_rbFeedbackNone.UseVisualStyleBackColor = false;
            // 
            // m_rbFeedbackDual
            // 
            this.m_rbFeedbackDual.AutoSize = true;
            this.m_rbFeedbackDual.BackColor = System.Drawing.Color.LightGray;
            this.m_rbFeedbackDual.Location = new System.Drawing.Point(60, 3);
            this.m_rbFeedbackDual.Name = "m_rbFeedbackDual";
            this.m_rbFeedbackDual.Size = new System.Drawing.Size(47, 17);
            this.m_rbFeedbackDual.TabIndex = 1;
            this.m_rbFeedbackDual.TabStop = true;
            this.m_rbFeedbackDual.Text = "Dual";
            this.m_rbFeedbackDual.UseVisualStyleBackColor = false;
            this.m_rbFeedbackDual.Visible = false;
            // 
            // m_rbFeedbackPower
            // 
            this.m_rbFeedbackPower.AutoSize = true;
            this.m_rbFeedbackPower.BackColor = System.Drawing.Color.LightGray;
            this.m_rbFeedbackPower.Location = new System.Drawing.Point(113, 3);
            this.m_rbFeedbackPower.Name = "m_rbFeedbackPower";
            this.m_rbFeedbackPower.Size = new System.Drawing.Size(55, 17);
            this.m_rbFeedbackPower.TabIndex = 2;
            this.m_rbFeedbackPower.TabStop = true;
            this.m_rbFeedbackPower.Text = "Power";
            this.m_rbFeedbackPower.UseVisualStyleBackColor = false;
            // 
            // m_rbFeedbackResistance
            // 
            this.m_rbFeedbackResistance.AutoSize = true;
            this.m_rbFeedbackResistance.BackColor = System.Drawing.Color.LightGray;
            this.m_rbFeedbackResistance.Location = new System.Drawing.Point(174, 3);
            this.m_rbFeedbackResistance.Name = "m_rbFeedbackResistance";
            this.m_rbFeedbackResistance.Size = new System.Drawing.Size(78, 17);
            this.m_rbFeedbackResistance.TabIndex = 3;
            this.m_rbFeedbackResistance.TabStop = true;
            this.m_rbFeedbackResistance.Text = "Resistance";
            this.m_rbFeedbackResistance.UseVisualStyleBackColor = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.LightGray;
            this.label17.Location = new System.Drawing.Point(6, 26);
            this.label17.Margin = new System.Windows.Forms.Padding(3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "I Gain";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(3, 3);
            this.label13.Margin = new System.Windows.Forms.Padding(3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Acquire array";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(3, 29);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(71, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Step Channel";
            // 
            // m_tbRepeatCount
            // 
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 500D;
            dataValue8.RangeMin = 1D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 1;
            dataUnit16.Metric = Lorvovia.Metric.Metric.None;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 1D;
            this.m_tbRepeatCount.DataValue = dataValue8;
            this.m_tbRepeatCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbRepeatCount.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbRepeatCount.IncrementMin = 0;
            this.m_tbRepeatCount.IncrementPercent = 1;
            this.m_tbRepeatCount.Location = new System.Drawing.Point(80, 0);
            this.m_tbRepeatCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbRepeatCount.Name = "m_tbRepeatCount";
            this.m_tbRepeatCount.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_tbRepeatCount.Size = new System.Drawing.Size(74, 20);
            this.m_tbRepeatCount.TabIndex = 1;
            // 
            // m_gbThermalConfig
            // 
            this.m_gbThermalConfig.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.SetColumnSpan(this.m_gbThermalConfig, 3);
            this.m_gbThermalConfig.Controls.Add(this.tableLayoutPanel10);
            this.m_gbThermalConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbThermalConfig.Location = new System.Drawing.Point(3, 55);
            this.m_gbThermalConfig.Name = "m_gbThermalConfig";
            this.m_gbThermalConfig.Size = new System.Drawing.Size(211, 65);
            this.m_gbThermalConfig.TabIndex = 8;
            this.m_gbThermalConfig.TabStop = false;
            this.m_gbThermalConfig.Text = "Thermal Config";
            this.m_gbThermalConfig.Visible = false;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.m_cbHighPower, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.flowLayoutPanel3, 0, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.Size = new System.Drawing.Size(205, 46);
            this.tableLayoutPanel10.TabIndex = 0;
            // 
            // m_cbHighPower
            // 
            this.m_cbHighPower.AutoSize = true;
            this.m_cbHighPower.BackColor = System.Drawing.Color.LightGray;
            this.m_cbHighPower.Location = new System.Drawing.Point(6, 26);
            this.m_cbHighPower.Name = "m_cbHighPower";
            this.m_cbHighPower.Size = new System.Drawing.Size(147, 17);
            this.m_cbHighPower.TabIndex = 1;
            this.m_cbHighPower.Text = "High Power Mode Enable";
            this.m_cbHighPower.UseVisualStyleBackColor = false;
            this.m_cbHighPower.CheckedChanged += new System.EventHandler(this.m_cbHighPower_CheckedChanged);
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.AutoSize = true;
            this.flowLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel3.BackColor = System.Drawing.Color.LightGray;
            this.flowLayoutPanel3.Controls.Add(this.m_rbModeSingle);
            this.flowLayoutPanel3.Controls.Add(this.m_rbModeDual);
            this.flowLayoutPanel3.Controls.Add(this.m_rbModeMirror);
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(186, 23);
            this.flowLayoutPanel3.TabIndex = 0;
            // 
            // m_rbModeSingle
            // 
            this.m_rbModeSingle.AutoSize = true;
            this.m_rbModeSingle.BackColor = System.Drawing.Color.LightGray;
            this.m_rbModeSingle.Location = new System.Drawing.Point(3, 3);
            this.m_rbModeSingle.Name = "m_rbModeSingle";
            this.m_rbModeSingle.Size = new System.Drawing.Size(63, 17);
            this.m_rbModeSingle.TabIndex = 0;
            this.m_rbModeSingle.TabStop = true;
            this.m_rbModeSingle.Text = "nanoTA";
            this.m_rbModeSingle.UseVisualStyleBackColor = false;
            this.m_rbModeSingle.CheckedChanged += new System.EventHandler(this.m_rbModeSingle_CheckedChanged);
            // 
            // m_rbModeDual
            // 
            this.m_rbModeDual.AutoSize = true;
            this.m_rbModeDual.BackColor = System.Drawing.Color.LightGray;
            this.m_rbModeDual.Location = new System.Drawing.Point(72, 3);
            this.m_rbModeDual.Name = "m_rbModeDual";
            this.m_rbModeDual.Size = new System.Drawing.Size(54, 17);
            this.m_rbModeDual.TabIndex = 1;
            this.m_rbModeDual.TabStop = true;
            this.m_rbModeDual.Text = "SThM";
            this.m_rbModeDual.UseVisualStyleBackColor = false;
            this.m_rbModeDual.CheckedChanged += new System.EventHandler(this.m_rbModeDual_CheckedChanged);
            // 
            // m_rbModeMirror
            // 
            this.m_rbModeMirror.AutoSize = true;
            this.m_rbModeMirror.BackColor = System.Drawing.Color.LightGray;
            this.m_rbModeMirror.Enabled = false;
            this.m_rbModeMirror.Location = new System.Drawing.Point(132, 3);
            this.m_rbModeMirror.Name = "m_rbModeMirror";
            this.m_rbModeMirror.Size = new System.Drawing.Size(51, 17);
            this.m_rbModeMirror.TabIndex = 2;
            this.m_rbModeMirror.TabStop = true;
            this.m_rbModeMirror.Text = "Mirror";
            this.m_rbModeMirror.UseVisualStyleBackColor = false;
            this.m_rbModeMirror.Visible = false;
            this.m_rbModeMirror.CheckedChanged += new System.EventHandler(this.m_rbModeMirror_CheckedChanged);
            // 
            // m_cbStepChannel
            // 
            this.tableLayoutPanel12.SetColumnSpan(this.m_cbStepChannel, 2);
            this.m_cbStepChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbStepChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbStepChannel.FormattingEnabled = true;
            this.m_cbStepChannel.Location = new System.Drawing.Point(80, 26);
            this.m_cbStepChannel.Name = "m_cbStepChannel";
            this.m_cbStepChannel.Size = new System.Drawing.Size(134, 21);
            this.m_cbStepChannel.TabIndex = 4;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(160, 3);
            this.label14.Margin = new System.Windows.Forms.Padding(3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "times";
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.AutoSize = true;
            this.flowLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel4.BackColor = System.Drawing.Color.LightGray;
            this.flowLayoutPanel4.Controls.Add(this.rbIterateByCoAverage);
            this.flowLayoutPanel4.Controls.Add(this.m_rbIterateByArray);
            this.flowLayoutPanel4.Controls.Add(this.m_rbIterateByPoint);
            this.flowLayoutPanel4.Controls.Add(this.label20);
            this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel4.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel4.Location = new System.Drawing.Point(277, 0);
            this.flowLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(295, 21);
            this.flowLayoutPanel4.TabIndex = 6;
            this.flowLayoutPanel4.WrapContents = false;
            // 
            // rbIterateByCoAverage
            // 
            this.rbIterateByCoAverage.AutoSize = true;
            this.rbIterateByCoAverage.BackColor = System.Drawing.Color.LightGray;
            this.rbIterateByCoAverage.Location = new System.Drawing.Point(211, 1);
            this.rbIterateByCoAverage.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.rbIterateByCoAverage.Name = "rbIterateByCoAverage";
            this.rbIterateByCoAverage.Size = new System.Drawing.Size(81, 17);
            this.rbIterateByCoAverage.TabIndex = 3;
            this.rbIterateByCoAverage.Text = "Co-Average";
            this.rbIterateByCoAverage.UseVisualStyleBackColor = false;
            this.rbIterateByCoAverage.Visible = false;
            // 
            // m_rbIterateByArray
            // 
            this.m_rbIterateByArray.AutoSize = true;
            this.m_rbIterateByArray.BackColor = System.Drawing.Color.LightGray;
            this.m_rbIterateByArray.Location = new System.Drawing.Point(156, 1);
            this.m_rbIterateByArray.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbIterateByArray.Name = "m_rbIterateByArray";
            this.m_rbIterateByArray.Size = new System.Drawing.Size(49, 17);
            this.m_rbIterateByArray.TabIndex = 2;
            this.m_rbIterateByArray.Text = "Array";
            this.m_rbIterateByArray.UseVisualStyleBackColor = false;
            // 
            // m_rbIterateByPoint
            // 
            this.m_rbIterateByPoint.AutoSize = true;
            this.m_rbIterateByPoint.BackColor = System.Drawing.Color.LightGray;
            this.m_rbIterateByPoint.Checked = true;
            this.m_rbIterateByPoint.Location = new System.Drawing.Point(101, 1);
            this.m_rbIterateByPoint.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.m_rbIterateByPoint.Name = "m_rbIterateByPoint";
            this.m_rbIterateByPoint.Size = new System.Drawing.Size(49, 17);
            this.m_rbIterateByPoint.TabIndex = 1;
            this.m_rbIterateByPoint.TabStop = true;
            this.m_rbIterateByPoint.Text = "Point";
            this.m_rbIterateByPoint.UseVisualStyleBackColor = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.Location = new System.Drawing.Point(44, 3);
            this.label20.Margin = new System.Windows.Forms.Padding(3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(51, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Iterate by";
            // 
            // m_arrayProgressBar
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_arrayProgressBar, 2);
            this.m_arrayProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_arrayProgressBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_arrayProgressBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_arrayProgressBar.Location = new System.Drawing.Point(3, 692);
            this.m_arrayProgressBar.Message = "";
            this.m_arrayProgressBar.MessageColor = System.Drawing.SystemColors.ControlText;
            this.m_arrayProgressBar.MessageFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.m_arrayProgressBar.Name = "m_arrayProgressBar";
            this.m_arrayProgressBar.ShowPercent = false;
            this.m_arrayProgressBar.Size = new System.Drawing.Size(578, 22);
            this.m_arrayProgressBar.TabIndex = 4;
            // 
            // tiledLayoutPanelLine
            // 
            this.tiledLayoutPanelLine.AlignColumns = false;
            this.tiledLayoutPanelLine.AlignRowEnds = false;
            this.tiledLayoutPanelLine.AlignRowHeights = false;
            this.tiledLayoutPanelLine.AutoSize = true;
            this.tiledLayoutPanelLine.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tiledLayoutPanelLine.BackColor = System.Drawing.Color.LightGray;
            this.tiledLayoutPanelLine.Controls.Add(this.panelLineLength);
            this.tiledLayoutPanelLine.Controls.Add(this.panelLinePoints);
            this.tiledLayoutPanelLine.Controls.Add(this.panelLineSpacing);
            this.tiledLayoutPanelLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.tiledLayoutPanelLine.Location = new System.Drawing.Point(3, 16);
            this.tiledLayoutPanelLine.Name = "tiledLayoutPanelLine";
            this.tiledLayoutPanelLine.Serpentine = false;
            this.tiledLayoutPanelLine.Size = new System.Drawing.Size(480, 24);
            this.tiledLayoutPanelLine.TabIndex = 1;
            // 
            // panelLineLength
            // 
            this.panelLineLength.AutoSize = true;
            this.panelLineLength.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLineLength.BackColor = System.Drawing.Color.LightGray;
            this.panelLineLength.ColumnCount = 2;
            this.panelLineLength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelLineLength.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineLength.Controls.Add(this.label21, 0, 0);
            this.panelLineLength.Controls.Add(this.m_tbLineLength, 1, 0);
            this.panelLineLength.Location = new System.Drawing.Point(0, 0);
            this.panelLineLength.Margin = new System.Windows.Forms.Padding(0);
            this.panelLineLength.MaximumSize = new System.Drawing.Size(160, 0);
            this.panelLineLength.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelLineLength.Name = "panelLineLength";
            this.panelLineLength.RowCount = 1;
            this.panelLineLength.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineLength.Size = new System.Drawing.Size(160, 24);
            this.panelLineLength.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(3, 3);
            this.label21.Margin = new System.Windows.Forms.Padding(3);
            this.label21.Name = "label21";
            this.label21.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label21.Size = new System.Drawing.Size(46, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Length";
            // 
            // m_tbLineLength
            // 
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 10000D;
            dataValue9.RangeMin = 0D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 3;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 0D;
            this.m_tbLineLength.DataValue = dataValue9;
            this.m_tbLineLength.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbLineLength.IncrementMin = 0;
            this.m_tbLineLength.IncrementPercent = 1;
            this.m_tbLineLength.Location = new System.Drawing.Point(78, 0);
            this.m_tbLineLength.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbLineLength.Name = "m_tbLineLength";
            this.m_tbLineLength.PrefixRange = null;
            this.m_tbLineLength.Size = new System.Drawing.Size(79, 20);
            this.m_tbLineLength.TabIndex = 1;
            this.m_tbLineLength.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbLineLength_ValueUpdated);
            // 
            // panelLinePoints
            // 
            this.panelLinePoints.AutoSize = true;
            this.panelLinePoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLinePoints.BackColor = System.Drawing.Color.LightGray;
            this.panelLinePoints.ColumnCount = 2;
            this.panelLinePoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelLinePoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLinePoints.Controls.Add(this.label10, 0, 0);
            this.panelLinePoints.Controls.Add(this.m_tbLinePts, 1, 0);
            this.panelLinePoints.Location = new System.Drawing.Point(160, 0);
            this.panelLinePoints.Margin = new System.Windows.Forms.Padding(0);
            this.panelLinePoints.MaximumSize = new System.Drawing.Size(160, 0);
            this.panelLinePoints.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelLinePoints.Name = "panelLinePoints";
            this.panelLinePoints.RowCount = 1;
            this.panelLinePoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLinePoints.Size = new System.Drawing.Size(160, 24);
            this.panelLinePoints.TabIndex = 1;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Points";
            // 
            // m_tbLinePts
            // 
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 5000D;
            dataValue10.RangeMin = 2D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 1;
            dataUnit20.Metric = Lorvovia.Metric.Metric.None;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 2D;
            this.m_tbLinePts.DataValue = dataValue10;
            this.m_tbLinePts.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbLinePts.IncrementMin = 0;
            this.m_tbLinePts.IncrementPercent = 1;
            this.m_tbLinePts.Location = new System.Drawing.Point(78, 0);
            this.m_tbLinePts.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbLinePts.Name = "m_tbLinePts";
            this.m_tbLinePts.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_tbLinePts.Size = new System.Drawing.Size(79, 20);
            this.m_tbLinePts.TabIndex = 1;
            // 
            // panelLineSpacing
            // 
            this.panelLineSpacing.BackColor = System.Drawing.Color.LightGray;
            this.panelLineSpacing.ColumnCount = 2;
            this.panelLineSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelLineSpacing.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineSpacing.Controls.Add(this.m_tbLineSpacing, 1, 0);
            this.panelLineSpacing.Controls.Add(this.label9, 0, 0);
            this.panelLineSpacing.Location = new System.Drawing.Point(320, 0);
            this.panelLineSpacing.Margin = new System.Windows.Forms.Padding(0);
            this.panelLineSpacing.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelLineSpacing.Name = "panelLineSpacing";
            this.panelLineSpacing.RowCount = 1;
            this.panelLineSpacing.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineSpacing.Size = new System.Drawing.Size(160, 24);
            this.panelLineSpacing.TabIndex = 2;
            // 
            // m_tbLineSpacing
            // 
            dataUnit21.Metric = Lorvovia.Metric.Metric.None;
            dataUnit21.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue11.DenomUnits = dataUnit21;
            dataValue11.RangeMax = 10000D;
            dataValue11.RangeMin = 0D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 3;
            dataUnit22.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit22.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue11.Units = dataUnit22;
            dataValue11.Value = 0D;
            this.m_tbLineSpacing.DataValue = dataValue11;
            this.m_tbLineSpacing.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbLineSpacing.IncrementMin = 0;
            this.m_tbLineSpacing.IncrementPercent = 1;
            this.m_tbLineSpacing.Location = new System.Drawing.Point(78, 0);
            this.m_tbLineSpacing.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbLineSpacing.Name = "m_tbLineSpacing";
            this.m_tbLineSpacing.PrefixRange = null;
            this.m_tbLineSpacing.Size = new System.Drawing.Size(79, 20);
            this.m_tbLineSpacing.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label9.Size = new System.Drawing.Size(52, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Spacing";
            // 
            // tiledLayoutPanelGridSize
            // 
            this.tiledLayoutPanelGridSize.AlignColumns = true;
            this.tiledLayoutPanelGridSize.AlignRowEnds = false;
            this.tiledLayoutPanelGridSize.AlignRowHeights = true;
            this.tiledLayoutPanelGridSize.AutoSize = true;
            this.tiledLayoutPanelGridSize.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tiledLayoutPanelGridSize.BackColor = System.Drawing.Color.LightGray;
            this.tiledLayoutPanelGridSize.Controls.Add(this.panelGridWidth);
            this.tiledLayoutPanelGridSize.Controls.Add(this.panelGridHeight);
            this.tiledLayoutPanelGridSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.tiledLayoutPanelGridSize.Location = new System.Drawing.Point(3, 16);
            this.tiledLayoutPanelGridSize.MinimumSize = new System.Drawing.Size(160, 0);
            this.tiledLayoutPanelGridSize.Name = "tiledLayoutPanelGridSize";
            this.tiledLayoutPanelGridSize.Serpentine = false;
            this.tiledLayoutPanelGridSize.Size = new System.Drawing.Size(160, 46);
            this.tiledLayoutPanelGridSize.TabIndex = 4;
            // 
            // panelGridWidth
            // 
            this.panelGridWidth.AutoSize = true;
            this.panelGridWidth.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelGridWidth.BackColor = System.Drawing.Color.LightGray;
            this.panelGridWidth.ColumnCount = 2;
            this.panelGridWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelGridWidth.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelGridWidth.Controls.Add(this.label22, 0, 0);
            this.panelGridWidth.Controls.Add(this.m_tbWidth, 1, 0);
            this.panelGridWidth.Location = new System.Drawing.Point(0, 0);
            this.panelGridWidth.Margin = new System.Windows.Forms.Padding(0);
            this.panelGridWidth.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelGridWidth.Name = "panelGridWidth";
            this.panelGridWidth.RowCount = 1;
            this.panelGridWidth.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelGridWidth.Size = new System.Drawing.Size(160, 23);
            this.panelGridWidth.TabIndex = 0;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.Location = new System.Drawing.Point(3, 3);
            this.label22.Margin = new System.Windows.Forms.Padding(3);
            this.label22.Name = "label22";
            this.label22.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label22.Size = new System.Drawing.Size(41, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Width";
            // 
            // m_tbWidth
            // 
            dataUnit23.Metric = Lorvovia.Metric.Metric.None;
            dataUnit23.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue12.DenomUnits = dataUnit23;
            dataValue12.RangeMax = 1000D;
            dataValue12.RangeMin = 0D;
            dataValue12.ShowAllSigDigits = false;
            dataValue12.SignificantDigits = 1;
            dataUnit24.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit24.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue12.Units = dataUnit24;
            dataValue12.Value = 9.999999999999999E-05D;
            this.m_tbWidth.DataValue = dataValue12;
            this.m_tbWidth.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbWidth.IncrementMin = 0;
            this.m_tbWidth.IncrementPercent = 1;
            this.m_tbWidth.Location = new System.Drawing.Point(78, 0);
            this.m_tbWidth.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.PrefixRange = null;
            this.m_tbWidth.Size = new System.Drawing.Size(79, 20);
            this.m_tbWidth.TabIndex = 1;
            // 
            // panelGridHeight
            // 
            this.panelGridHeight.AutoSize = true;
            this.panelGridHeight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelGridHeight.BackColor = System.Drawing.Color.LightGray;
            this.panelGridHeight.ColumnCount = 2;
            this.panelGridHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelGridHeight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelGridHeight.Controls.Add(this.m_tbHeight, 1, 0);
            this.panelGridHeight.Controls.Add(this.label23, 0, 0);
            this.panelGridHeight.Location = new System.Drawing.Point(0, 23);
            this.panelGridHeight.Margin = new System.Windows.Forms.Padding(0);
            this.panelGridHeight.MinimumSize = new System.Drawing.Size(160, 0);
            this.panelGridHeight.Name = "panelGridHeight";
            this.panelGridHeight.RowCount = 1;
            this.panelGridHeight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelGridHeight.Size = new System.Drawing.Size(160, 23);
            this.panelGridHeight.TabIndex = 1;
            // 
            // m_tbHeight
            // 
            dataUnit25.Metric = Lorvovia.Metric.Metric.None;
            dataUnit25.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue13.DenomUnits = dataUnit25;
            dataValue13.RangeMax = 10000D;
            dataValue13.RangeMin = 0D;
            dataValue13.ShowAllSigDigits = false;
            dataValue13.SignificantDigits = 1;
            dataUnit26.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit26.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue13.Units = dataUnit26;
            dataValue13.Value = 9.999999999999999E-05D;
            this.m_tbHeight.DataValue = dataValue13;
            this.m_tbHeight.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbHeight.IncrementMin = 0;
            this.m_tbHeight.IncrementPercent = 1;
            this.m_tbHeight.Location = new System.Drawing.Point(78, 0);
            this.m_tbHeight.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbHeight.Name = "m_tbHeight";
            this.m_tbHeight.PrefixRange = null;
            this.m_tbHeight.Size = new System.Drawing.Size(79, 20);
            this.m_tbHeight.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(3, 3);
            this.label23.Margin = new System.Windows.Forms.Padding(3);
            this.label23.Name = "label23";
            this.label23.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label23.Size = new System.Drawing.Size(44, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Height";
            // 
            // tiledLayoutPanelGridResolution
            // 
            this.tiledLayoutPanelGridResolution.AlignColumns = true;
            this.tiledLayoutPanelGridResolution.AlignRowEnds = false;
            this.tiledLayoutPanelGridResolution.AlignRowHeights = true;
            this.tiledLayoutPanelGridResolution.AutoSize = true;
            this.tiledLayoutPanelGridResolution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tiledLayoutPanelGridResolution.BackColor = System.Drawing.Color.LightGray;
            this.tiledLayoutPanelGridResolution.Controls.Add(this.tableLayoutPanel7);
            this.tiledLayoutPanelGridResolution.Controls.Add(this.tableLayoutPanel4);
            this.tiledLayoutPanelGridResolution.Controls.Add(this.tableLayoutPanel5);
            this.tiledLayoutPanelGridResolution.Controls.Add(this.tableLayoutPanel8);
            this.tiledLayoutPanelGridResolution.Dock = System.Windows.Forms.DockStyle.Top;
            this.tiledLayoutPanelGridResolution.Location = new System.Drawing.Point(3, 16);
            this.tiledLayoutPanelGridResolution.Name = "tiledLayoutPanelGridResolution";
            this.tiledLayoutPanelGridResolution.Serpentine = false;
            this.tiledLayoutPanelGridResolution.Size = new System.Drawing.Size(320, 46);
            this.tiledLayoutPanelGridResolution.TabIndex = 5;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.label25, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_tbColumns, 1, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel7.MinimumSize = new System.Drawing.Size(160, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(160, 23);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.BackColor = System.Drawing.Color.Transparent;
            this.label25.Location = new System.Drawing.Point(3, 3);
            this.label25.Margin = new System.Windows.Forms.Padding(3);
            this.label25.Name = "label25";
            this.label25.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label25.Size = new System.Drawing.Size(53, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Columns";
            // 
            // m_tbColumns
            // 
            dataUnit27.Metric = Lorvovia.Metric.Metric.None;
            dataUnit27.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue14.DenomUnits = dataUnit27;
            dataValue14.RangeMax = 500D;
            dataValue14.RangeMin = 1D;
            dataValue14.ShowAllSigDigits = false;
            dataValue14.SignificantDigits = 1;
            dataUnit28.Metric = Lorvovia.Metric.Metric.None;
            dataUnit28.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue14.Units = dataUnit28;
            dataValue14.Value = 2D;
            this.m_tbColumns.DataValue = dataValue14;
            this.m_tbColumns.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbColumns.IncrementMin = 0;
            this.m_tbColumns.IncrementPercent = 1;
            this.m_tbColumns.Location = new System.Drawing.Point(78, 0);
            this.m_tbColumns.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbColumns.Name = "m_tbColumns";
            this.m_tbColumns.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_tbColumns.Size = new System.Drawing.Size(79, 20);
            this.m_tbColumns.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label24, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbRows, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(160, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.MinimumSize = new System.Drawing.Size(160, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(160, 23);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(3, 3);
            this.label24.Margin = new System.Windows.Forms.Padding(3);
            this.label24.Name = "label24";
            this.label24.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label24.Size = new System.Drawing.Size(40, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Rows";
            // 
            // m_tbRows
            // 
            dataUnit29.Metric = Lorvovia.Metric.Metric.None;
            dataUnit29.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue15.DenomUnits = dataUnit29;
            dataValue15.RangeMax = 500D;
            dataValue15.RangeMin = 1D;
            dataValue15.ShowAllSigDigits = false;
            dataValue15.SignificantDigits = 1;
            dataUnit30.Metric = Lorvovia.Metric.Metric.None;
            dataUnit30.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue15.Units = dataUnit30;
            dataValue15.Value = 2D;
            this.m_tbRows.DataValue = dataValue15;
            this.m_tbRows.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbRows.IncrementMin = 0;
            this.m_tbRows.IncrementPercent = 1;
            this.m_tbRows.Location = new System.Drawing.Point(78, 0);
            this.m_tbRows.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbRows.Name = "m_tbRows";
            this.m_tbRows.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.m_tbRows.Size = new System.Drawing.Size(79, 20);
            this.m_tbRows.TabIndex = 1;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_tbHorzSpacing, 1, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 23);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.MinimumSize = new System.Drawing.Size(160, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(160, 23);
            this.tableLayoutPanel5.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label4.Size = new System.Drawing.Size(69, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Horz. Spacing";
            // 
            // m_tbHorzSpacing
            // 
            dataUnit31.Metric = Lorvovia.Metric.Metric.None;
            dataUnit31.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue16.DenomUnits = dataUnit31;
            dataValue16.RangeMax = 10000D;
            dataValue16.RangeMin = 0D;
            dataValue16.ShowAllSigDigits = false;
            dataValue16.SignificantDigits = 3;
            dataUnit32.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit32.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue16.Units = dataUnit32;
            dataValue16.Value = 0D;
            this.m_tbHorzSpacing.DataValue = dataValue16;
            this.m_tbHorzSpacing.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbHorzSpacing.IncrementMin = 0;
            this.m_tbHorzSpacing.IncrementPercent = 1;
            this.m_tbHorzSpacing.Location = new System.Drawing.Point(78, 0);
            this.m_tbHorzSpacing.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbHorzSpacing.Name = "m_tbHorzSpacing";
            this.m_tbHorzSpacing.PrefixRange = null;
            this.m_tbHorzSpacing.Size = new System.Drawing.Size(79, 20);
            this.m_tbHorzSpacing.TabIndex = 1;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.m_tbVertSpacing, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(160, 23);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.MinimumSize = new System.Drawing.Size(160, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(160, 23);
            this.tableLayoutPanel8.TabIndex = 3;
            // 
            // m_tbVertSpacing
            // 
            dataUnit33.Metric = Lorvovia.Metric.Metric.None;
            dataUnit33.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue17.DenomUnits = dataUnit33;
            dataValue17.RangeMax = 10000D;
            dataValue17.RangeMin = 0D;
            dataValue17.ShowAllSigDigits = false;
            dataValue17.SignificantDigits = 3;
            dataUnit34.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit34.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue17.Units = dataUnit34;
            dataValue17.Value = 0D;
            this.m_tbVertSpacing.DataValue = dataValue17;
            this.m_tbVertSpacing.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.m_tbVertSpacing.IncrementMin = 0;
            this.m_tbVertSpacing.IncrementPercent = 1;
            this.m_tbVertSpacing.Location = new System.Drawing.Point(78, 0);
            this.m_tbVertSpacing.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbVertSpacing.Name = "m_tbVertSpacing";
            this.m_tbVertSpacing.PrefixRange = null;
            this.m_tbVertSpacing.Size = new System.Drawing.Size(79, 20);
            this.m_tbVertSpacing.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F);
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label5.Size = new System.Drawing.Size(67, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Vert. Spacing";
            // 
            // tiledLayoutPanelOptions
            // 
            this.tiledLayoutPanelOptions.AlignColumns = true;
            this.tiledLayoutPanelOptions.AlignRowEnds = false;
            this.tiledLayoutPanelOptions.AlignRowHeights = true;
            this.tiledLayoutPanelOptions.AutoSize = true;
            this.tiledLayoutPanelOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tiledLayoutPanelOptions.BackColor = System.Drawing.Color.LightGray;
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterGridPattern);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterGridOrder);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterHyperspectral);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterStopIRWhenComplete);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterWithdrawOnComplete);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterUseForceReset);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterCreateTTM);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterImageEveryN);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterAutoDriftCorrect);
            this.tiledLayoutPanelOptions.Controls.Add(this.parameterAutoFocusOptimize);
            this.tiledLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tiledLayoutPanelOptions.Location = new System.Drawing.Point(3, 16);
            this.tiledLayoutPanelOptions.Name = "tiledLayoutPanelOptions";
            this.tiledLayoutPanelOptions.Padding = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.tiledLayoutPanelOptions.Serpentine = true;
            this.tiledLayoutPanelOptions.Size = new System.Drawing.Size(489, 63);
            this.tiledLayoutPanelOptions.TabIndex = 0;
            // 
            // parameterGridPattern
            // 
            this.parameterGridPattern.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.parameterGridPattern.BackColor = System.Drawing.Color.LightGray;
            this.parameterGridPattern.ColumnCount = 2;
            this.parameterGridPattern.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.parameterGridPattern.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.parameterGridPattern.Controls.Add(this.cbGridPattern, 1, 0);
            this.parameterGridPattern.Controls.Add(this.label18, 0, 0);
            this.parameterGridPattern.Location = new System.Drawing.Point(6, 0);
            this.parameterGridPattern.Margin = new System.Windows.Forms.Padding(0);
            this.parameterGridPattern.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterGridPattern.Name = "parameterGridPattern";
            this.parameterGridPattern.RowCount = 1;
            this.parameterGridPattern.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.parameterGridPattern.Size = new System.Drawing.Size(160, 21);
            this.parameterGridPattern.TabIndex = 0;
            this.parameterGridPattern.Visible = false;
            // 
            // cbGridPattern
            // 
            this.cbGridPattern.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbGridPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGridPattern.FormattingEnabled = true;
            this.cbGridPattern.Location = new System.Drawing.Point(63, 0);
            this.cbGridPattern.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbGridPattern.Name = "cbGridPattern";
            this.cbGridPattern.Size = new System.Drawing.Size(94, 21);
            this.cbGridPattern.TabIndex = 1;
            this.cbGridPattern.SelectedIndexChanged += new System.EventHandler(this.cbGridPattern_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 3);
            this.label18.Margin = new System.Windows.Forms.Padding(3);
            this.label18.Name = "label18";
            this.label18.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Pattern";
            // 
            // parameterGridOrder
            // 
            this.parameterGridOrder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.parameterGridOrder.BackColor = System.Drawing.Color.LightGray;
            this.parameterGridOrder.ColumnCount = 2;
            this.parameterGridOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.parameterGridOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.parameterGridOrder.Controls.Add(this.cbGridOrder, 1, 0);
            this.parameterGridOrder.Controls.Add(this.label19, 0, 0);
            this.parameterGridOrder.Location = new System.Drawing.Point(166, 0);
            this.parameterGridOrder.Margin = new System.Windows.Forms.Padding(0);
            this.parameterGridOrder.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterGridOrder.Name = "parameterGridOrder";
            this.parameterGridOrder.RowCount = 1;
            this.parameterGridOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.parameterGridOrder.Size = new System.Drawing.Size(160, 21);
            this.parameterGridOrder.TabIndex = 1;
            this.parameterGridOrder.Visible = false;
            // 
            // cbGridOrder
            // 
            this.cbGridOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbGridOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGridOrder.FormattingEnabled = true;
            this.cbGridOrder.Location = new System.Drawing.Point(63, 0);
            this.cbGridOrder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cbGridOrder.Name = "cbGridOrder";
            this.cbGridOrder.Size = new System.Drawing.Size(94, 21);
            this.cbGridOrder.TabIndex = 1;
            this.cbGridOrder.SelectedIndexChanged += new System.EventHandler(this.cbGridOrder_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 3);
            this.label19.Margin = new System.Windows.Forms.Padding(3);
            this.label19.Name = "label19";
            this.label19.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label19.Size = new System.Drawing.Size(39, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Order";
            // 
            // parameterHyperspectral
            // 
            this.parameterHyperspectral.BackColor = System.Drawing.Color.LightGray;
            this.parameterHyperspectral.ColumnCount = 1;
            this.parameterHyperspectral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterHyperspectral.Controls.Add(this.chkHyperspectral, 0, 0);
            this.parameterHyperspectral.Location = new System.Drawing.Point(326, 0);
            this.parameterHyperspectral.Margin = new System.Windows.Forms.Padding(0);
            this.parameterHyperspectral.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterHyperspectral.Name = "parameterHyperspectral";
            this.parameterHyperspectral.RowCount = 1;
            this.parameterHyperspectral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterHyperspectral.Size = new System.Drawing.Size(160, 21);
            this.parameterHyperspectral.TabIndex = 2;
            // 
            // chkHyperspectral
            // 
            this.chkHyperspectral.AutoSize = true;
            this.chkHyperspectral.BackColor = System.Drawing.Color.Transparent;
            this.chkHyperspectral.Location = new System.Drawing.Point(5, 2);
            this.chkHyperspectral.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.chkHyperspectral.Name = "chkHyperspectral";
            this.chkHyperspectral.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkHyperspectral.Size = new System.Drawing.Size(97, 17);
            this.chkHyperspectral.TabIndex = 0;
            this.chkHyperspectral.Text = "Hyperspectral";
            this.chkHyperspectral.UseVisualStyleBackColor = false;
            this.chkHyperspectral.CheckedChanged += new System.EventHandler(this.chkHyperspectral_CheckedChanged);
            // 
            // parameterStopIRWhenComplete
            // 
            this.parameterStopIRWhenComplete.BackColor = System.Drawing.Color.LightGray;
            this.parameterStopIRWhenComplete.ColumnCount = 1;
            this.parameterStopIRWhenComplete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterStopIRWhenComplete.Controls.Add(this.chkStopIRWhenComplete, 0, 0);
            this.parameterStopIRWhenComplete.Location = new System.Drawing.Point(326, 21);
            this.parameterStopIRWhenComplete.Margin = new System.Windows.Forms.Padding(0);
            this.parameterStopIRWhenComplete.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterStopIRWhenComplete.Name = "parameterStopIRWhenComplete";
            this.parameterStopIRWhenComplete.RowCount = 1;
            this.parameterStopIRWhenComplete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterStopIRWhenComplete.Size = new System.Drawing.Size(160, 21);
            this.parameterStopIRWhenComplete.TabIndex = 3;
            this.parameterStopIRWhenComplete.Visible = false;
            // 
            // chkStopIRWhenComplete
            // 
            this.chkStopIRWhenComplete.AutoSize = true;
            this.chkStopIRWhenComplete.BackColor = System.Drawing.Color.Transparent;
            this.chkStopIRWhenComplete.Location = new System.Drawing.Point(5, 2);
            this.chkStopIRWhenComplete.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.chkStopIRWhenComplete.Name = "chkStopIRWhenComplete";
            this.chkStopIRWhenComplete.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkStopIRWhenComplete.Size = new System.Drawing.Size(143, 17);
            this.chkStopIRWhenComplete.TabIndex = 0;
            this.chkStopIRWhenComplete.Text = "Stop IR when complete";
            this.chkStopIRWhenComplete.UseVisualStyleBackColor = false;
            // 
            // parameterWithdrawOnComplete
            // 
            this.parameterWithdrawOnComplete.BackColor = System.Drawing.Color.LightGray;
            this.parameterWithdrawOnComplete.ColumnCount = 1;
            this.parameterWithdrawOnComplete.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterWithdrawOnComplete.Controls.Add(this.m_chkWithdrawOnCompletion, 0, 0);
            this.parameterWithdrawOnComplete.Location = new System.Drawing.Point(166, 21);
            this.parameterWithdrawOnComplete.Margin = new System.Windows.Forms.Padding(0);
            this.parameterWithdrawOnComplete.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterWithdrawOnComplete.Name = "parameterWithdrawOnComplete";
            this.parameterWithdrawOnComplete.RowCount = 1;
            this.parameterWithdrawOnComplete.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterWithdrawOnComplete.Size = new System.Drawing.Size(160, 21);
            this.parameterWithdrawOnComplete.TabIndex = 4;
            // 
            // m_chkWithdrawOnCompletion
            // 
            this.m_chkWithdrawOnCompletion.AutoSize = true;
            this.m_chkWithdrawOnCompletion.BackColor = System.Drawing.Color.Transparent;
            this.m_chkWithdrawOnCompletion.Location = new System.Drawing.Point(5, 2);
            this.m_chkWithdrawOnCompletion.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.m_chkWithdrawOnCompletion.Name = "m_chkWithdrawOnCompletion";
            this.m_chkWithdrawOnCompletion.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.m_chkWithdrawOnCompletion.Size = new System.Drawing.Size(152, 17);
            this.m_chkWithdrawOnCompletion.TabIndex = 0;
            this.m_chkWithdrawOnCompletion.Text = "Withdraw when complete";
            this.m_chkWithdrawOnCompletion.UseVisualStyleBackColor = false;
            // 
            // parameterUseForceReset
            // 
            this.parameterUseForceReset.BackColor = System.Drawing.Color.LightGray;
            this.parameterUseForceReset.ColumnCount = 1;
            this.parameterUseForceReset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterUseForceReset.Controls.Add(this.m_chkUseForceReset, 0, 0);
            this.parameterUseForceReset.Location = new System.Drawing.Point(6, 21);
            this.parameterUseForceReset.Margin = new System.Windows.Forms.Padding(0);
            this.parameterUseForceReset.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterUseForceReset.Name = "parameterUseForceReset";
            this.parameterUseForceReset.RowCount = 1;
            this.parameterUseForceReset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterUseForceReset.Size = new System.Drawing.Size(160, 21);
            this.parameterUseForceReset.TabIndex = 5;
            // 
            // m_chkUseForceReset
            // 
            this.m_chkUseForceReset.AutoSize = true;
            this.m_chkUseForceReset.BackColor = System.Drawing.Color.Transparent;
            this.m_chkUseForceReset.Location = new System.Drawing.Point(5, 2);
            this.m_chkUseForceReset.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.m_chkUseForceReset.Name = "m_chkUseForceReset";
            this.m_chkUseForceReset.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.m_chkUseForceReset.Size = new System.Drawing.Size(104, 17);
            this.m_chkUseForceReset.TabIndex = 0;
            this.m_chkUseForceReset.Text = "Use force reset";
            this.m_chkUseForceReset.UseVisualStyleBackColor = false;
            this.m_chkUseForceReset.Click += new System.EventHandler(this.m_chkUseForceReset_Click);
            // 
            // parameterCreateTTM
            // 
            this.parameterCreateTTM.BackColor = System.Drawing.Color.LightGray;
            this.parameterCreateTTM.ColumnCount = 1;
            this.parameterCreateTTM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterCreateTTM.Controls.Add(this.m_chkCreateTTM, 0, 0);
            this.parameterCreateTTM.Location = new System.Drawing.Point(6, 42);
            this.parameterCreateTTM.Margin = new System.Windows.Forms.Padding(0);
            this.parameterCreateTTM.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterCreateTTM.Name = "parameterCreateTTM";
            this.parameterCreateTTM.RowCount = 1;
            this.parameterCreateTTM.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterCreateTTM.Size = new System.Drawing.Size(160, 21);
            this.parameterCreateTTM.TabIndex = 6;
            // 
            // m_chkCreateTTM
            // 
            this.m_chkCreateTTM.AutoSize = true;
            this.m_chkCreateTTM.BackColor = System.Drawing.Color.Transparent;
            this.m_chkCreateTTM.Location = new System.Drawing.Point(5, 2);
            this.m_chkCreateTTM.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.m_chkCreateTTM.Name = "m_chkCreateTTM";
            this.m_chkCreateTTM.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.m_chkCreateTTM.Size = new System.Drawing.Size(89, 17);
            this.m_chkCreateTTM.TabIndex = 0;
            this.m_chkCreateTTM.Text = "Create TTM";
            this.m_chkCreateTTM.UseVisualStyleBackColor = false;
            // 
            // parameterImageEveryN
            // 
            this.parameterImageEveryN.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.parameterImageEveryN.BackColor = System.Drawing.Color.LightGray;
            this.parameterImageEveryN.ColumnCount = 2;
            this.parameterImageEveryN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.parameterImageEveryN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.parameterImageEveryN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.parameterImageEveryN.Controls.Add(this.tbImageEveryN, 1, 0);
            this.parameterImageEveryN.Controls.Add(this.chkImageEveryN, 0, 0);
            this.parameterImageEveryN.Location = new System.Drawing.Point(166, 42);
            this.parameterImageEveryN.Margin = new System.Windows.Forms.Padding(0);
            this.parameterImageEveryN.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterImageEveryN.Name = "parameterImageEveryN";
            this.parameterImageEveryN.RowCount = 1;
            this.parameterImageEveryN.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.parameterImageEveryN.Size = new System.Drawing.Size(160, 21);
            this.parameterImageEveryN.TabIndex = 7;
            this.parameterImageEveryN.Visible = false;
            // 
            // tbImageEveryN
            // 
            dataUnit35.Metric = Lorvovia.Metric.Metric.None;
            dataUnit35.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue18.DenomUnits = dataUnit35;
            dataValue18.RangeMax = 1000D;
            dataValue18.RangeMin = 1D;
            dataValue18.ShowAllSigDigits = false;
            dataValue18.SignificantDigits = 1;
            dataUnit36.Metric = Lorvovia.Metric.Metric.Point;
            dataUnit36.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue18.Units = dataUnit36;
            dataValue18.Value = 10D;
            this.tbImageEveryN.DataValue = dataValue18;
            this.tbImageEveryN.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbImageEveryN.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Static;
            this.tbImageEveryN.IncrementMin = 1;
            this.tbImageEveryN.IncrementPercent = 1;
            this.tbImageEveryN.Location = new System.Drawing.Point(101, 0);
            this.tbImageEveryN.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tbImageEveryN.MaximumSize = new System.Drawing.Size(100, 0);
            this.tbImageEveryN.MinimumSize = new System.Drawing.Size(50, 0);
            this.tbImageEveryN.Name = "tbImageEveryN";
            this.tbImageEveryN.PrefixRange = new Lorvovia.Metric.Prefix[] {
        Lorvovia.Metric.Prefix.None};
            this.tbImageEveryN.Size = new System.Drawing.Size(59, 20);
            this.tbImageEveryN.TabIndex = 1;
            this.tbImageEveryN.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbImageEveryN_ValueUpdated);
            // 
            // chkImageEveryN
            // 
            this.chkImageEveryN.AutoSize = true;
            this.chkImageEveryN.BackColor = System.Drawing.Color.Transparent;
            this.chkImageEveryN.Location = new System.Drawing.Point(5, 2);
            this.chkImageEveryN.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.chkImageEveryN.Name = "chkImageEveryN";
            this.chkImageEveryN.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkImageEveryN.Size = new System.Drawing.Size(90, 17);
            this.chkImageEveryN.TabIndex = 0;
            this.chkImageEveryN.Text = "Image every";
            this.chkImageEveryN.UseVisualStyleBackColor = false;
            this.chkImageEveryN.CheckedChanged += new System.EventHandler(this.chkImageEveryN_CheckedChanged);
            // 
            // parameterAutoDriftCorrect
            // 
            this.parameterAutoDriftCorrect.BackColor = System.Drawing.Color.LightGray;
            this.parameterAutoDriftCorrect.ColumnCount = 1;
            this.parameterAutoDriftCorrect.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterAutoDriftCorrect.Controls.Add(this.chkAutoDriftCorrect, 0, 0);
            this.parameterAutoDriftCorrect.Location = new System.Drawing.Point(326, 42);
            this.parameterAutoDriftCorrect.Margin = new System.Windows.Forms.Padding(0);
            this.parameterAutoDriftCorrect.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterAutoDriftCorrect.Name = "parameterAutoDriftCorrect";
            this.parameterAutoDriftCorrect.RowCount = 1;
            this.parameterAutoDriftCorrect.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterAutoDriftCorrect.Size = new System.Drawing.Size(160, 21);
            this.parameterAutoDriftCorrect.TabIndex = 8;
            // 
            // chkAutoDriftCorrect
            // 
            this.chkAutoDriftCorrect.AutoSize = true;
            this.chkAutoDriftCorrect.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoDriftCorrect.Enabled = false;
            this.chkAutoDriftCorrect.Location = new System.Drawing.Point(5, 2);
            this.chkAutoDriftCorrect.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.chkAutoDriftCorrect.Name = "chkAutoDriftCorrect";
            this.chkAutoDriftCorrect.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkAutoDriftCorrect.Size = new System.Drawing.Size(127, 17);
            this.chkAutoDriftCorrect.TabIndex = 0;
            this.chkAutoDriftCorrect.Text = "Auto Drift Correction";
            this.chkAutoDriftCorrect.UseVisualStyleBackColor = false;
            this.chkAutoDriftCorrect.CheckedChanged += new System.EventHandler(this.chkAutoDriftCorrect_CheckedChanged);
            // 
            // parameterAutoFocusOptimize
            // 
            this.parameterAutoFocusOptimize.BackColor = System.Drawing.Color.LightGray;
            this.parameterAutoFocusOptimize.ColumnCount = 1;
            this.parameterAutoFocusOptimize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterAutoFocusOptimize.Controls.Add(this.chkAutoFocusOptimize, 0, 0);
            this.parameterAutoFocusOptimize.Margin = new System.Windows.Forms.Padding(0);
            this.parameterAutoFocusOptimize.MinimumSize = new System.Drawing.Size(160, 21);
            this.parameterAutoFocusOptimize.Name = "parameterAutoFocusOptimize";
            this.parameterAutoFocusOptimize.RowCount = 1;
            this.parameterAutoFocusOptimize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.parameterAutoFocusOptimize.Size = new System.Drawing.Size(160, 21);
            this.parameterAutoFocusOptimize.TabIndex = 9;
            // 
            // chkAutoFocusOptimize
            // 
            this.chkAutoFocusOptimize.AutoSize = true;
            this.chkAutoFocusOptimize.BackColor = System.Drawing.Color.Transparent;
            this.chkAutoFocusOptimize.Enabled = true;
            this.chkAutoFocusOptimize.Location = new System.Drawing.Point(5, 2);
            this.chkAutoFocusOptimize.Margin = new System.Windows.Forms.Padding(5, 2, 3, 0);
            this.chkAutoFocusOptimize.Name = "chkAutoFocusOptimize";
            this.chkAutoFocusOptimize.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.chkAutoFocusOptimize.Size = new System.Drawing.Size(127, 17);
            this.chkAutoFocusOptimize.TabIndex = 0;
            this.chkAutoFocusOptimize.Text = "Auto Focus";
            this.chkAutoFocusOptimize.UseVisualStyleBackColor = false;
            this.chkAutoFocusOptimize.CheckedChanged += new System.EventHandler(this.chkAutoFocusOptimize_CheckedChanged);
            // 
            // m_toolStripTool
            // 
            this.m_toolStripTool.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolStripTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointerToolStripButton,
            this.rulerToolStripButton,
            this.rulerCancelToolStripButton,
            this.panToolStripButton,
            this.zoomInToolStripButton,
            this.resetZoomPanToolStripButton,
            this.toolStripSeparator1,
            this.addPointToolStripButton,
            this.addLineToolStripButton,
            this.addGridToolStripButton,
            this.toolStripSeparator2,
            this.buttonPointsToCSV});
            this.m_toolStripTool.Location = new System.Drawing.Point(325, 0);
            this.m_toolStripTool.Name = "m_toolStripTool";
            this.m_toolStripTool.Size = new System.Drawing.Size(254, 25);
            this.m_toolStripTool.TabIndex = 1;
            // 
            // pointerToolStripButton
            // 
            this.pointerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pointerToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("pointerToolStripButton.Image")));
            this.pointerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.pointerToolStripButton.Name = "pointerToolStripButton";
            this.pointerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.pointerToolStripButton.Text = "Pointer";
            this.pointerToolStripButton.Click += new System.EventHandler(this.pointerToolStripButton_Click);
            // 
            // rulerToolStripButton
            // 
            this.rulerToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rulerToolStripButton.Image = global::AnalysisStudio.Properties.Resources.Ruler;
            this.rulerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rulerToolStripButton.Name = "rulerToolStripButton";
            this.rulerToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rulerToolStripButton.Text = "Ruler Tool";
            this.rulerToolStripButton.Click += new System.EventHandler(this.rulerToolStripButton_Click);
            // 
            // rulerCancelToolStripButton
            // 
            this.rulerCancelToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rulerCancelToolStripButton.Enabled = false;
            this.rulerCancelToolStripButton.Image = global::AnalysisStudio.Properties.Resources.ClearRulerButton;
            this.rulerCancelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rulerCancelToolStripButton.Name = "rulerCancelToolStripButton";
            this.rulerCancelToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rulerCancelToolStripButton.Text = "Ruler Cancel Tool";
            this.rulerCancelToolStripButton.Click += new System.EventHandler(this.rulerCancelToolStripButton_Click);
            // 
            // panToolStripButton
            // 
            this.panToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.panToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("panToolStripButton.Image")));
            this.panToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.panToolStripButton.Name = "panToolStripButton";
            this.panToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.panToolStripButton.Text = "Pan";
            this.panToolStripButton.Click += new System.EventHandler(this.panToolStripButton_Click);
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomInToolStripButton.Image")));
            this.zoomInToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomInToolStripButton.Text = "Zoom In";
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // resetZoomPanToolStripButton
            // 
            this.resetZoomPanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.resetZoomPanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("resetZoomPanToolStripButton.Image")));
            this.resetZoomPanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.resetZoomPanToolStripButton.Name = "resetZoomPanToolStripButton";
            this.resetZoomPanToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.resetZoomPanToolStripButton.Text = "Reset Zoom and Pan";
            this.resetZoomPanToolStripButton.Click += new System.EventHandler(this.resetZoomPanToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // addPointToolStripButton
            // 
            this.addPointToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addPointToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addPointToolStripButton.Image")));
            this.addPointToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addPointToolStripButton.Name = "addPointToolStripButton";
            this.addPointToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addPointToolStripButton.Text = "add a scan point";
            this.addPointToolStripButton.Click += new System.EventHandler(this.addPointToolStripButton_Click);
            // 
            // addLineToolStripButton
            // 
            this.addLineToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addLineToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addLineToolStripButton.Image")));
            this.addLineToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addLineToolStripButton.Name = "addLineToolStripButton";
            this.addLineToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addLineToolStripButton.Text = "add a scan point";
            this.addLineToolStripButton.Click += new System.EventHandler(this.addLineToolStripButton_Click);
            // 
            // addGridToolStripButton
            // 
            this.addGridToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addGridToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addGridToolStripButton.Image")));
            this.addGridToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addGridToolStripButton.Name = "addGridToolStripButton";
            this.addGridToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.addGridToolStripButton.Text = "add a scan point";
            this.addGridToolStripButton.Click += new System.EventHandler(this.addGridToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonPointsToCSV
            // 
            this.buttonPointsToCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonPointsToCSV.Image = ((System.Drawing.Image)(resources.GetObject("buttonPointsToCSV.Image")));
            this.buttonPointsToCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonPointsToCSV.Name = "buttonPointsToCSV";
            this.buttonPointsToCSV.Size = new System.Drawing.Size(23, 22);
            this.buttonPointsToCSV.Text = "To CSV";
            this.buttonPointsToCSV.ToolTipText = "Export X/Y to CSV";
            this.buttonPointsToCSV.Click += new System.EventHandler(this.buttonPointsToCSV_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scanToolStripButton,
            this.abortToolStripButton,
            this.btnSkip,
            this.btnPause,
            this.toolStripSeparator3,
            this.buttonRefresh2,
            this.toolStripDropDownButton1});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(584, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // scanToolStripButton
            // 
            this.scanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("scanToolStripButton.Image")));
            this.scanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.scanToolStripButton.Name = "scanToolStripButton";
            this.scanToolStripButton.Size = new System.Drawing.Size(68, 22);
            this.scanToolStripButton.Text = "Acquire";
            this.scanToolStripButton.Click += new System.EventHandler(this.scanToolStripButton_Click);
            // 
            // abortToolStripButton
            // 
            this.abortToolStripButton.Enabled = false;
            this.abortToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("abortToolStripButton.Image")));
            this.abortToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.abortToolStripButton.Name = "abortToolStripButton";
            this.abortToolStripButton.Size = new System.Drawing.Size(57, 22);
            this.abortToolStripButton.Text = "Abort";
            this.abortToolStripButton.Click += new System.EventHandler(this.abortToolStripButton_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Enabled = false;
            this.btnSkip.Image = ((System.Drawing.Image)(resources.GetObject("btnSkip.Image")));
            this.btnSkip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(49, 22);
            this.btnSkip.Text = "Skip";
            this.btnSkip.ToolTipText = "Abort the current measurement.";
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // btnPause
            // 
            this.btnPause.Enabled = false;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(58, 22);
            this.btnPause.Text = "Pause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonRefresh2
            // 
            this.buttonRefresh2.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh2.Image")));
            this.buttonRefresh2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRefresh2.Name = "buttonRefresh2";
            this.buttonRefresh2.Size = new System.Drawing.Size(66, 22);
            this.buttonRefresh2.Text = "Refresh";
            this.buttonRefresh2.Click += new System.EventHandler(this.buttonRefreshImage_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonRefreshImage,
            this.buttonCaptureImage});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(69, 22);
            this.toolStripDropDownButton1.Text = "Image";
            this.toolStripDropDownButton1.Visible = false;
            // 
            // buttonRefreshImage
            // 
            this.buttonRefreshImage.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefreshImage.Image")));
            this.buttonRefreshImage.Name = "buttonRefreshImage";
            this.buttonRefreshImage.Size = new System.Drawing.Size(116, 22);
            this.buttonRefreshImage.Text = "Refresh";
            this.buttonRefreshImage.Click += new System.EventHandler(this.buttonRefreshImage_Click);
            // 
            // buttonCaptureImage
            // 
            this.buttonCaptureImage.Image = ((System.Drawing.Image)(resources.GetObject("buttonCaptureImage.Image")));
            this.buttonCaptureImage.Name = "buttonCaptureImage";
            this.buttonCaptureImage.Size = new System.Drawing.Size(116, 22);
            this.buttonCaptureImage.Text = "Capture";
            this.buttonCaptureImage.Click += new System.EventHandler(this.buttonCaptureImage_Click);
            // 
            // UtilityArray
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(584, 742);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_toolStripTool);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UtilityArray";
            this.ShowIcon = false;
            this.Text = "Array";
            this.ClientSizeChanged += new System.EventHandler(this.UtilityArray_ClientSizeChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.layoutPanelPointModes.ResumeLayout(false);
            this.layoutPanelPointModes.PerformLayout();
            this.m_grpPoints.ResumeLayout(false);
            this.m_grpPoints.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_gbLineParams.ResumeLayout(false);
            this.m_gbLineParams.PerformLayout();
            this.m_gbMapParams.ResumeLayout(false);
            this.m_gbMapParams.PerformLayout();
            this.m_gbResolution.ResumeLayout(false);
            this.m_gbResolution.PerformLayout();
            this.m_gbOptions.ResumeLayout(false);
            this.m_gbOptions.PerformLayout();
            this.m_gbMap.ResumeLayout(false);
            this.m_gbMap.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.m_gbMapView.ResumeLayout(false);
            this.m_gbMapView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapZRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplateSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).EndInit();
            this.m_gbRepeat.ResumeLayout(false);
            this.m_gbRepeat.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStepEnd)).EndInit();
            this.m_gbThermalFeedback.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPGain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbIGain)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRepeatCount)).EndInit();
            this.m_gbThermalConfig.ResumeLayout(false);
            this.m_gbThermalConfig.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.tiledLayoutPanelLine.ResumeLayout(false);
            this.tiledLayoutPanelLine.PerformLayout();
            this.panelLineLength.ResumeLayout(false);
            this.panelLineLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLineLength)).EndInit();
            this.panelLinePoints.ResumeLayout(false);
            this.panelLinePoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLinePts)).EndInit();
            this.panelLineSpacing.ResumeLayout(false);
            this.panelLineSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLineSpacing)).EndInit();
            this.tiledLayoutPanelGridSize.ResumeLayout(false);
            this.tiledLayoutPanelGridSize.PerformLayout();
            this.panelGridWidth.ResumeLayout(false);
            this.panelGridWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).EndInit();
            this.panelGridHeight.ResumeLayout(false);
            this.panelGridHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).EndInit();
            this.tiledLayoutPanelGridResolution.ResumeLayout(false);
            this.tiledLayoutPanelGridResolution.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbColumns)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRows)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHorzSpacing)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVertSpacing)).EndInit();
            this.tiledLayoutPanelOptions.ResumeLayout(false);
            this.parameterGridPattern.ResumeLayout(false);
            this.parameterGridPattern.PerformLayout();
            this.parameterGridOrder.ResumeLayout(false);
            this.parameterGridOrder.PerformLayout();
            this.parameterHyperspectral.ResumeLayout(false);
            this.parameterHyperspectral.PerformLayout();
            this.parameterStopIRWhenComplete.ResumeLayout(false);
            this.parameterStopIRWhenComplete.PerformLayout();
            this.parameterWithdrawOnComplete.ResumeLayout(false);
            this.parameterWithdrawOnComplete.PerformLayout();
            this.parameterUseForceReset.ResumeLayout(false);
            this.parameterUseForceReset.PerformLayout();
            this.parameterCreateTTM.ResumeLayout(false);
            this.parameterCreateTTM.PerformLayout();
            this.parameterImageEveryN.ResumeLayout(false);
            this.parameterImageEveryN.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbImageEveryN)).EndInit();
            this.parameterAutoDriftCorrect.ResumeLayout(false);
            this.parameterAutoDriftCorrect.PerformLayout();
            this.parameterAutoFocusOptimize.ResumeLayout(false);
            this.parameterAutoFocusOptimize.PerformLayout();
            this.m_toolStripTool.ResumeLayout(false);
            this.m_toolStripTool.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
