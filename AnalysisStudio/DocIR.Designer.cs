namespace AnalysisStudio
{
  partial class DocIR
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocIR));
        AnalysisStudio.AFMChannelView afmChannelView1 = new AnalysisStudio.AFMChannelView();
        AnalysisStudio.AFMUIChannel afmUIChannel1 = new AnalysisStudio.AFMUIChannel();
        AnalysisStudio.AFMUIChannel afmUIChannel2 = new AnalysisStudio.AFMUIChannel();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.m_gbChannelVisibility = new Lorvovia.Controls.ControlTAGroupBox();
        this.ctrlChannelVisibility = new AnalysisStudio.Controls.ControlChannelVisibility();
        this.m_gbSpectraList = new Lorvovia.Controls.ControlTAGroupBox();
        this.m_tvSpectra = new ControlDataTree();
        this.m_ilSignalTree = new System.Windows.Forms.ImageList(this.components);
        this.m_gbBackgroundOptions = new Lorvovia.Controls.ControlTAGroupBox();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.m_rbBackgroundNormal = new System.Windows.Forms.RadioButton();
        this.m_rbBackgroundSmooth = new System.Windows.Forms.RadioButton();
        this.m_rbBackgroundOff = new System.Windows.Forms.RadioButton();
        this.m_rbBackgroundCorrelate = new System.Windows.Forms.RadioButton();
        this.m_rbBackgroundBeamShapeFactor = new System.Windows.Forms.RadioButton();
        this.splitContainer2 = new System.Windows.Forms.SplitContainer();
        this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        this.m_gbSpectra = new Lorvovia.Controls.ControlTAGroupBox();
        this.m_graphSpectra = new Lorvovia.Controls.ControlTAGraph();
        this.m_map = new AnalysisStudio.Controls.ControlMultiImageListMap();
        this.m_spectraCursor = new NationalInstruments.UI.XYCursor();
        this.m_spectraPlot = new NationalInstruments.UI.WaveformPlot();
        this.xAxis1 = new NationalInstruments.UI.XAxis();
        this.yAxis1 = new NationalInstruments.UI.YAxis();
        this.button5 = new System.Windows.Forms.Button();
        this.label6 = new System.Windows.Forms.Label();
        this.comboBox4 = new System.Windows.Forms.ComboBox();
        this.button6 = new System.Windows.Forms.Button();
        this.comboBox5 = new System.Windows.Forms.ComboBox();
        this.label7 = new System.Windows.Forms.Label();
        this.m_signalTreeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.m_copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_formatToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.m_copyFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_pasteFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.m_renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.m_expandSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_collapseSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_selectLikeSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_renderToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.m_renderSpectraDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.recalculateSpectraBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.recalculateChannelSpectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_insertToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.m_insertFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_insertCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.m_recalculateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        this.m_gbChannelVisibility.SuspendLayout();
        this.m_gbSpectraList.SuspendLayout();
        this.m_gbBackgroundOptions.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
        this.splitContainer2.Panel1.SuspendLayout();
        this.splitContainer2.Panel2.SuspendLayout();
        this.splitContainer2.SuspendLayout();
        this.tableLayoutPanel4.SuspendLayout();
        this.m_gbSpectra.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_spectraCursor)).BeginInit();
        this.m_signalTreeContextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // splitContainer1
        // 
        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer1.Location = new System.Drawing.Point(0, 0);
        this.splitContainer1.Name = "splitContainer1";
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.AutoScroll = true;
        this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel3);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.AutoScroll = true;
        this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
        this.splitContainer1.Size = new System.Drawing.Size(1201, 437);
        this.splitContainer1.SplitterDistance = 209;
        this.splitContainer1.TabIndex = 0;
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel3.ColumnCount = 1;
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.Controls.Add(this.m_gbChannelVisibility, 0, 2);
        this.tableLayoutPanel3.Controls.Add(this.m_gbSpectraList, 0, 0);
        this.tableLayoutPanel3.Controls.Add(this.m_gbBackgroundOptions, 0, 1);
        this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        this.tableLayoutPanel3.RowCount = 3;
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        this.tableLayoutPanel3.Size = new System.Drawing.Size(209, 437);
        this.tableLayoutPanel3.TabIndex = 0;
        // 
        // m_gbChannelVisibility
        // 
        this.m_gbChannelVisibility.AutoSize = true;
        this.m_gbChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_gbChannelVisibility.CanCollapse = true;
        this.m_gbChannelVisibility.CanResize = false;
        this.m_gbChannelVisibility.CollapseWidth = 15;
        this.m_gbChannelVisibility.Controls.Add(this.ctrlChannelVisibility);
        this.m_gbChannelVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_gbChannelVisibility.Expanded = true;
        this.m_gbChannelVisibility.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ExpandWidth;
        this.m_gbChannelVisibility.FillColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_gbChannelVisibility.Location = new System.Drawing.Point(2, 400);
        this.m_gbChannelVisibility.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
        this.m_gbChannelVisibility.MinimumExpandWidth = 100;
        this.m_gbChannelVisibility.Name = "m_gbChannelVisibility";
        this.m_gbChannelVisibility.Padding = new System.Windows.Forms.Padding(7, 3, 7, 7);
        this.m_gbChannelVisibility.Size = new System.Drawing.Size(207, 35);
        this.m_gbChannelVisibility.TabIndex = 2;
        this.m_gbChannelVisibility.TabStop = false;
        this.m_gbChannelVisibility.Text = "Channel visibility";
        // 
        // ctrlChannelVisibility
        // 
        this.ctrlChannelVisibility.AutoSize = true;
        this.ctrlChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ctrlChannelVisibility.BackColor = System.Drawing.Color.Transparent;
        this.ctrlChannelVisibility.Dock = System.Windows.Forms.DockStyle.Top;
        this.ctrlChannelVisibility.Location = new System.Drawing.Point(7, 16);
        this.ctrlChannelVisibility.Name = "ctrlChannelVisibility";
        this.ctrlChannelVisibility.Size = new System.Drawing.Size(193, 12);
        this.ctrlChannelVisibility.TabIndex = 16;
        this.ctrlChannelVisibility.VisibleMarkerChannel = "";
        this.ctrlChannelVisibility.VisibleMarkerChannelIndex = -1;
        this.ctrlChannelVisibility.ChannelVisibilityChanged += new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(this.ctrlChannelVisibility_ChannelVisibilityChanged);
        this.ctrlChannelVisibility.MarkerVisibilityChanged += new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(this.ctrlChannelVisibility_MarkerVisibilityChanged);
        // 
        // m_gbSpectraList
        // 
        this.m_gbSpectraList.CanCollapse = false;
        this.m_gbSpectraList.CanResize = false;
        this.m_gbSpectraList.CollapseWidth = 15;
        this.m_gbSpectraList.Controls.Add(this.m_tvSpectra);
        this.m_gbSpectraList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_gbSpectraList.Expanded = true;
        this.m_gbSpectraList.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ExpandWidth;
        this.m_gbSpectraList.FillColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_gbSpectraList.Location = new System.Drawing.Point(2, 2);
        this.m_gbSpectraList.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
        this.m_gbSpectraList.MinimumExpandWidth = 100;
        this.m_gbSpectraList.Name = "m_gbSpectraList";
        this.m_gbSpectraList.Size = new System.Drawing.Size(207, 298);
        this.m_gbSpectraList.TabIndex = 0;
        this.m_gbSpectraList.TabStop = false;
        this.m_gbSpectraList.Text = "Spectra List";
        // 
        // m_tvSpectra
        // 
        this.m_tvSpectra.CheckBoxes = true;
        this.m_tvSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_tvSpectra.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
        this.m_tvSpectra.ImageIndex = 0;
        this.m_tvSpectra.ImageList = this.m_ilSignalTree;
        this.m_tvSpectra.LabelEdit = true;
        this.m_tvSpectra.Location = new System.Drawing.Point(3, 16);
        this.m_tvSpectra.Name = "m_tvSpectra";
        this.m_tvSpectra.RightClickMenu = null;
        this.m_tvSpectra.SelectedImageIndex = 0;
        this.m_tvSpectra.Size = new System.Drawing.Size(201, 279);
        this.m_tvSpectra.TabIndex = 0;
        // 
        // m_ilSignalTree
        // 
        this.m_ilSignalTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ilSignalTree.ImageStream")));
        this.m_ilSignalTree.TransparentColor = System.Drawing.Color.Transparent;
        this.m_ilSignalTree.Images.SetKeyName(0, "spectra.png");
        this.m_ilSignalTree.Images.SetKeyName(1, "signal_black.png");
        this.m_ilSignalTree.Images.SetKeyName(2, "signal_cursor.png");
        this.m_ilSignalTree.Images.SetKeyName(3, "signal_group.png");
        // 
        // m_gbBackgroundOptions
        // 
        this.m_gbBackgroundOptions.AutoSize = true;
        this.m_gbBackgroundOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_gbBackgroundOptions.CanCollapse = true;
        this.m_gbBackgroundOptions.CanResize = false;
        this.m_gbBackgroundOptions.CollapseWidth = 15;
        this.m_gbBackgroundOptions.Controls.Add(this.tableLayoutPanel2);
        this.m_gbBackgroundOptions.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_gbBackgroundOptions.Expanded = true;
        this.m_gbBackgroundOptions.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ExpandWidth;
        this.m_gbBackgroundOptions.FillColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_gbBackgroundOptions.Location = new System.Drawing.Point(2, 304);
        this.m_gbBackgroundOptions.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
        this.m_gbBackgroundOptions.MinimumExpandWidth = 100;
        this.m_gbBackgroundOptions.Name = "m_gbBackgroundOptions";
        this.m_gbBackgroundOptions.Padding = new System.Windows.Forms.Padding(7, 3, 7, 7);
        this.m_gbBackgroundOptions.Size = new System.Drawing.Size(207, 92);
        this.m_gbBackgroundOptions.TabIndex = 1;
        this.m_gbBackgroundOptions.TabStop = false;
        this.m_gbBackgroundOptions.Text = "Background options";
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.AutoSize = true;
        this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel2.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.Controls.Add(this.m_rbBackgroundNormal, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.m_rbBackgroundSmooth, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.m_rbBackgroundOff, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.m_rbBackgroundCorrelate, 1, 1);
        this.tableLayoutPanel2.Controls.Add(this.m_rbBackgroundBeamShapeFactor, 0, 2);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel2.Location = new System.Drawing.Point(7, 16);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 3;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel2.Size = new System.Drawing.Size(193, 69);
        this.tableLayoutPanel2.TabIndex = 0;
        // 
        // m_rbBackgroundNormal
        // 
        this.m_rbBackgroundNormal.AutoSize = true;
        this.m_rbBackgroundNormal.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_rbBackgroundNormal.Checked = true;
        this.m_rbBackgroundNormal.Location = new System.Drawing.Point(3, 3);
        this.m_rbBackgroundNormal.Name = "m_rbBackgroundNormal";
        this.m_rbBackgroundNormal.Size = new System.Drawing.Size(58, 17);
        this.m_rbBackgroundNormal.TabIndex = 0;
        this.m_rbBackgroundNormal.TabStop = true;
        this.m_rbBackgroundNormal.Text = "Normal";
        this.m_rbBackgroundNormal.UseVisualStyleBackColor = false;
        this.m_rbBackgroundNormal.CheckedChanged += new System.EventHandler(this.m_rbBackgroundNormal_CheckedChanged);
        // 
        // m_rbBackgroundSmooth
        // 
        this.m_rbBackgroundSmooth.AutoSize = true;
        this.m_rbBackgroundSmooth.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_rbBackgroundSmooth.Location = new System.Drawing.Point(3, 26);
        this.m_rbBackgroundSmooth.Name = "m_rbBackgroundSmooth";
        this.m_rbBackgroundSmooth.Size = new System.Drawing.Size(61, 17);
        this.m_rbBackgroundSmooth.TabIndex = 2;
        this.m_rbBackgroundSmooth.TabStop = true;
        this.m_rbBackgroundSmooth.Text = "Smooth";
        this.m_rbBackgroundSmooth.UseVisualStyleBackColor = false;
        this.m_rbBackgroundSmooth.CheckedChanged += new System.EventHandler(this.m_rbBackgroundSmooth_CheckedChanged);
        // 
        // m_rbBackgroundOff
        // 
        this.m_rbBackgroundOff.AutoSize = true;
        this.m_rbBackgroundOff.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_rbBackgroundOff.Location = new System.Drawing.Point(99, 3);
        this.m_rbBackgroundOff.Name = "m_rbBackgroundOff";
        this.m_rbBackgroundOff.Size = new System.Drawing.Size(39, 17);
        this.m_rbBackgroundOff.TabIndex = 1;
        this.m_rbBackgroundOff.Text = "Off";
        this.m_rbBackgroundOff.UseVisualStyleBackColor = false;
        this.m_rbBackgroundOff.CheckedChanged += new System.EventHandler(this.m_rbBackgroundOff_CheckedChanged);
        // 
        // m_rbBackgroundCorrelate
        // 
        this.m_rbBackgroundCorrelate.AutoSize = true;
        this.m_rbBackgroundCorrelate.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_rbBackgroundCorrelate.Location = new System.Drawing.Point(99, 26);
        this.m_rbBackgroundCorrelate.Name = "m_rbBackgroundCorrelate";
        this.m_rbBackgroundCorrelate.Size = new System.Drawing.Size(67, 17);
        this.m_rbBackgroundCorrelate.TabIndex = 3;
        this.m_rbBackgroundCorrelate.TabStop = true;
        this.m_rbBackgroundCorrelate.Text = "Correlate";
        this.m_rbBackgroundCorrelate.UseVisualStyleBackColor = false;
        this.m_rbBackgroundCorrelate.CheckedChanged += new System.EventHandler(this.m_rbBackgroundCorrelate_CheckedChanged);
        // 
        // m_rbBackgroundBeamShapeFactor
        // 
        this.m_rbBackgroundBeamShapeFactor.AutoSize = true;
        this.tableLayoutPanel2.SetColumnSpan(this.m_rbBackgroundBeamShapeFactor, 2);
        this.m_rbBackgroundBeamShapeFactor.Location = new System.Drawing.Point(3, 49);
        this.m_rbBackgroundBeamShapeFactor.Name = "m_rbBackgroundBeamShapeFactor";
        this.m_rbBackgroundBeamShapeFactor.Size = new System.Drawing.Size(124, 17);
        this.m_rbBackgroundBeamShapeFactor.TabIndex = 4;
        this.m_rbBackgroundBeamShapeFactor.TabStop = true;
        this.m_rbBackgroundBeamShapeFactor.Text = "Beam Shape Integral";
        this.m_rbBackgroundBeamShapeFactor.UseVisualStyleBackColor = true;
        this.m_rbBackgroundBeamShapeFactor.CheckedChanged += new System.EventHandler(this.m_rbBackgroundBeamShapeFactor_CheckedChanged);
        // 
        // splitContainer2
        // 
        this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer2.Location = new System.Drawing.Point(0, 0);
        this.splitContainer2.Name = "splitContainer2";
        // 
        // splitContainer2.Panel1
        // 
        this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel4);
        // 
        // splitContainer2.Panel2
        // 
        this.splitContainer2.Panel2.Controls.Add(this.m_map);
        this.splitContainer2.Size = new System.Drawing.Size(988, 437);
        this.splitContainer2.SplitterDistance = 578;
        this.splitContainer2.TabIndex = 4;
        // 
        // tableLayoutPanel4
        // 
        this.tableLayoutPanel4.ColumnCount = 1;
        this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel4.Controls.Add(this.m_gbSpectra, 0, 0);
        this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel4.Name = "tableLayoutPanel4";
        this.tableLayoutPanel4.RowCount = 1;
        this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel4.Size = new System.Drawing.Size(578, 437);
        this.tableLayoutPanel4.TabIndex = 0;
        // 
        // m_gbSpectra
        // 
        this.m_gbSpectra.CanCollapse = true;
        this.m_gbSpectra.CanResize = false;
        this.m_gbSpectra.CollapseWidth = 15;
        this.m_gbSpectra.Controls.Add(this.m_graphSpectra);
        this.m_gbSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_gbSpectra.Expanded = true;
        this.m_gbSpectra.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.ExpandWidth;
        this.m_gbSpectra.FillColor = System.Drawing.SystemColors.ActiveBorder;
        this.m_gbSpectra.Location = new System.Drawing.Point(0, 2);
        this.m_gbSpectra.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
        this.m_gbSpectra.MinimumExpandWidth = 100;
        this.m_gbSpectra.Name = "m_gbSpectra";
        this.m_gbSpectra.Padding = new System.Windows.Forms.Padding(4);
        this.m_gbSpectra.Size = new System.Drawing.Size(578, 433);
        this.m_gbSpectra.TabIndex = 0;
        this.m_gbSpectra.TabStop = false;
        this.m_gbSpectra.Text = "Spectra";
        // 
        // m_graphSpectra
        // 
        this.m_graphSpectra.AutoScale = true;
        this.m_graphSpectra.BackColor = System.Drawing.Color.White;
        this.m_graphSpectra.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_graphSpectra.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.None;
        this.m_graphSpectra.Location = new System.Drawing.Point(4, 17);
        this.m_graphSpectra.Name = "m_graphSpectra";
        this.m_graphSpectra.Size = new System.Drawing.Size(570, 412);
        this.m_graphSpectra.TabIndex = 0;
        // 
        // m_map
        // 
        this.m_map.BackColor = System.Drawing.Color.Transparent;
        afmChannelView1.ZRange = 10D;
        afmChannelView1.ZRangeMax = 20D;
        this.m_map.ChannelViews.Add(afmChannelView1);
        this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_map.Location = new System.Drawing.Point(0, 0);
        this.m_map.Margin = new System.Windows.Forms.Padding(0, 2, 3, 1);
        this.m_map.Name = "m_map";
        this.m_map.Size = new System.Drawing.Size(406, 437);
        this.m_map.TabIndex = 0;
        this.m_map.SelectedChannels.Add(afmUIChannel1);
        this.m_map.SelectedChannels.Add(afmUIChannel2);
        this.m_map.ZoomValue = 1F;
        // 
        // m_spectraCursor
        // 
        this.m_spectraCursor.Color = System.Drawing.Color.LimeGreen;
        this.m_spectraCursor.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
        this.m_spectraCursor.LabelVisible = true;
        this.m_spectraCursor.XPosition = 0D;
        // 
        // m_spectraPlot
        // 
        this.m_spectraPlot.LineColor = System.Drawing.Color.SteelBlue;
        this.m_spectraPlot.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
        this.m_spectraPlot.XAxis = this.xAxis1;
        this.m_spectraPlot.YAxis = this.yAxis1;
        // 
        // xAxis1
        // 
        this.xAxis1.Caption = "Wavenumber";
        // 
        // yAxis1
        // 
        this.yAxis1.Caption = "Amplitude";
        // 
        // button5
        // 
        this.button5.Location = new System.Drawing.Point(66, 19);
        this.button5.Name = "button5";
        this.button5.Size = new System.Drawing.Size(43, 23);
        this.button5.TabIndex = 8;
        this.button5.Text = "3D";
        this.button5.UseVisualStyleBackColor = true;
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(6, 45);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(46, 13);
        this.label6.TabIndex = 2;
        this.label6.Text = "Channel";
        // 
        // comboBox4
        // 
        this.comboBox4.FormattingEnabled = true;
        this.comboBox4.Location = new System.Drawing.Point(9, 101);
        this.comboBox4.Name = "comboBox4";
        this.comboBox4.Size = new System.Drawing.Size(100, 21);
        this.comboBox4.TabIndex = 6;
        // 
        // button6
        // 
        this.button6.Location = new System.Drawing.Point(9, 19);
        this.button6.Name = "button6";
        this.button6.Size = new System.Drawing.Size(43, 23);
        this.button6.TabIndex = 7;
        this.button6.Text = "2D";
        this.button6.UseVisualStyleBackColor = true;
        // 
        // comboBox5
        // 
        this.comboBox5.FormattingEnabled = true;
        this.comboBox5.Location = new System.Drawing.Point(9, 61);
        this.comboBox5.Name = "comboBox5";
        this.comboBox5.Size = new System.Drawing.Size(100, 21);
        this.comboBox5.TabIndex = 3;
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(6, 85);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(40, 13);
        this.label7.TabIndex = 5;
        this.label7.Text = "Palette";
        // 
        // m_signalTreeContextMenu
        // 
        this.m_signalTreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_copyToolStripMenuItem,
            this.m_cutToolStripMenuItem,
            this.m_pasteToolStripMenuItem,
            this.m_formatToolStripSeparator,
            this.m_copyFormatToolStripMenuItem,
            this.m_pasteFormatToolStripMenuItem,
            this.toolStripSeparator1,
            this.m_renameToolStripMenuItem,
            this.m_deleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_expandSelectedFoldersToolStripMenuItem,
            this.m_collapseSelectedFoldersToolStripMenuItem,
            this.m_showToolStripMenuItem,
            this.hideToolStripMenuItem,
            this.selectToolStripMenuItem,
            this.m_renderToolStripSeparator,
            this.m_renderSpectraDataToolStripMenuItem,
            this.m_recalculateToolStripSeparator,
            this.recalculateSpectraBatchToolStripMenuItem,
            this.recalculateChannelSpectrumToolStripMenuItem,
            this.m_insertToolStripSeparator,
            this.m_insertFolderToolStripMenuItem,
            this.m_insertCursorToolStripMenuItem});
        this.m_signalTreeContextMenu.Name = "m_signalTreeContextMenu";
        this.m_signalTreeContextMenu.Size = new System.Drawing.Size(267, 430);
        // 
        // m_copyToolStripMenuItem
        // 
        this.m_copyToolStripMenuItem.Name = "m_copyToolStripMenuItem";
        this.m_copyToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_copyToolStripMenuItem.Text = "Copy";
        this.m_copyToolStripMenuItem.Click += new System.EventHandler(this.m_copyToolStripMenuItem_Click);
        // 
        // m_cutToolStripMenuItem
        // 
        this.m_cutToolStripMenuItem.Name = "m_cutToolStripMenuItem";
        this.m_cutToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_cutToolStripMenuItem.Text = "Cut";
        this.m_cutToolStripMenuItem.Click += new System.EventHandler(this.m_cutToolStripMenuItem_Click);
        // 
        // m_pasteToolStripMenuItem
        // 
        this.m_pasteToolStripMenuItem.Name = "m_pasteToolStripMenuItem";
        this.m_pasteToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_pasteToolStripMenuItem.Text = "Paste";
        this.m_pasteToolStripMenuItem.Click += new System.EventHandler(this.m_pasteToolStripMenuItem_Click);
        // 
        // m_formatToolStripSeparator
        // 
        this.m_formatToolStripSeparator.Name = "m_formatToolStripSeparator";
        this.m_formatToolStripSeparator.Size = new System.Drawing.Size(263, 6);
        // 
        // m_copyFormatToolStripMenuItem
        // 
        this.m_copyFormatToolStripMenuItem.Name = "m_copyFormatToolStripMenuItem";
        this.m_copyFormatToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_copyFormatToolStripMenuItem.Text = "Copy format";
        this.m_copyFormatToolStripMenuItem.Click += new System.EventHandler(this.m_copyFormatToolStripMenuItem_Click);
        // 
        // m_pasteFormatToolStripMenuItem
        // 
        this.m_pasteFormatToolStripMenuItem.Name = "m_pasteFormatToolStripMenuItem";
        this.m_pasteFormatToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_pasteFormatToolStripMenuItem.Text = "Paste format";
        this.m_pasteFormatToolStripMenuItem.Click += new System.EventHandler(this.m_pasteFormatToolStripMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(263, 6);
        // 
        // m_renameToolStripMenuItem
        // 
        this.m_renameToolStripMenuItem.Name = "m_renameToolStripMenuItem";
        this.m_renameToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_renameToolStripMenuItem.Text = "Rename";
        this.m_renameToolStripMenuItem.Click += new System.EventHandler(this.m_renameToolStripMenuItem_Click);
        // 
        // m_deleteToolStripMenuItem
        // 
        this.m_deleteToolStripMenuItem.Name = "m_deleteToolStripMenuItem";
        this.m_deleteToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_deleteToolStripMenuItem.Text = "Delete";
        this.m_deleteToolStripMenuItem.Click += new System.EventHandler(this.m_deleteToolStripMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(263, 6);
        // 
        // m_expandSelectedFoldersToolStripMenuItem
        // 
        this.m_expandSelectedFoldersToolStripMenuItem.Name = "m_expandSelectedFoldersToolStripMenuItem";
        this.m_expandSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_expandSelectedFoldersToolStripMenuItem.Text = "Expand";
        this.m_expandSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_expandSelectedFoldersToolStripMenuItem_Click);
        // 
        // m_collapseSelectedFoldersToolStripMenuItem
        // 
        this.m_collapseSelectedFoldersToolStripMenuItem.Name = "m_collapseSelectedFoldersToolStripMenuItem";
        this.m_collapseSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_collapseSelectedFoldersToolStripMenuItem.Text = "Collapse";
        this.m_collapseSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_collapseSelectedFoldersToolStripMenuItem_Click);
        // 
        // m_showToolStripMenuItem
        // 
        this.m_showToolStripMenuItem.Name = "m_showToolStripMenuItem";
        this.m_showToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_showToolStripMenuItem.Text = "Show";
        this.m_showToolStripMenuItem.Click += new System.EventHandler(this.m_showToolStripMenuItem_Click);
        // 
        // hideToolStripMenuItem
        // 
        this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
        this.hideToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.hideToolStripMenuItem.Text = "Hide";
        this.hideToolStripMenuItem.Click += new System.EventHandler(this.m_hideToolStripMenuItem_Click);
        // 
        // selectToolStripMenuItem
        // 
        this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_selectAllToolStripMenuItem,
            this.m_selectLikeSignalsToolStripMenuItem});
        this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
        this.selectToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.selectToolStripMenuItem.Text = "Select";
        // 
        // m_selectAllToolStripMenuItem
        // 
        this.m_selectAllToolStripMenuItem.Name = "m_selectAllToolStripMenuItem";
        this.m_selectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.m_selectAllToolStripMenuItem.Text = "All";
        this.m_selectAllToolStripMenuItem.Click += new System.EventHandler(this.m_selectAllToolStripMenuItem_Click);
        // 
        // m_selectLikeSignalsToolStripMenuItem
        // 
        this.m_selectLikeSignalsToolStripMenuItem.Name = "m_selectLikeSignalsToolStripMenuItem";
        this.m_selectLikeSignalsToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
        this.m_selectLikeSignalsToolStripMenuItem.Text = "Like Signals";
        this.m_selectLikeSignalsToolStripMenuItem.Click += new System.EventHandler(this.m_selectLikeSignalsToolStripMenuItem_Click);
        // 
        // m_renderToolStripSeparator
        // 
        this.m_renderToolStripSeparator.Name = "m_renderToolStripSeparator";
        this.m_renderToolStripSeparator.Size = new System.Drawing.Size(263, 6);
        // 
        // m_renderSpectraDataToolStripMenuItem
        // 
        this.m_renderSpectraDataToolStripMenuItem.Name = "m_renderSpectraDataToolStripMenuItem";
        this.m_renderSpectraDataToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_renderSpectraDataToolStripMenuItem.Text = "Render spectra data";
        this.m_renderSpectraDataToolStripMenuItem.Click += new System.EventHandler(this.m_renderSpectraDataToolStripMenuItem_Click);
        // 
        // recalculateSpectraBatchToolStripMenuItem
        // 
        this.recalculateSpectraBatchToolStripMenuItem.Name = "recalculateSpectraBatchToolStripMenuItem";
        this.recalculateSpectraBatchToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.recalculateSpectraBatchToolStripMenuItem.Text = "Batch Recalculate spectra...";
        this.recalculateSpectraBatchToolStripMenuItem.Click += new System.EventHandler(this.recalculateSpectraBatchToolStripMenuItem_Click);
        // 
        // recalculateChannelSpectrumToolStripMenuItem
        // 
        this.recalculateChannelSpectrumToolStripMenuItem.Name = "recalculateChannelSpectrumToolStripMenuItem";
        this.recalculateChannelSpectrumToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.recalculateChannelSpectrumToolStripMenuItem.Text = "Recalculate Single Channel spectra...";
        this.recalculateChannelSpectrumToolStripMenuItem.Click += new System.EventHandler(this.recalculateChannelSpectrumToolStripMenuItem_Click);
        // 
        // m_insertToolStripSeparator
        // 
        this.m_insertToolStripSeparator.Name = "m_insertToolStripSeparator";
        this.m_insertToolStripSeparator.Size = new System.Drawing.Size(263, 6);
        // 
        // m_insertFolderToolStripMenuItem
        // 
        this.m_insertFolderToolStripMenuItem.Enabled = false;
        this.m_insertFolderToolStripMenuItem.Name = "m_insertFolderToolStripMenuItem";
        this.m_insertFolderToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_insertFolderToolStripMenuItem.Text = "Insert Folder";
        this.m_insertFolderToolStripMenuItem.Visible = false;
        // 
        // m_insertCursorToolStripMenuItem
        // 
        this.m_insertCursorToolStripMenuItem.Enabled = false;
        this.m_insertCursorToolStripMenuItem.Name = "m_insertCursorToolStripMenuItem";
        this.m_insertCursorToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
        this.m_insertCursorToolStripMenuItem.Text = "Insert Cursor";
        this.m_insertCursorToolStripMenuItem.Visible = false;
        // 
        // m_recalculateToolStripSeparator
        // 
        this.m_recalculateToolStripSeparator.Name = "m_recalculateToolStripSeparator";
        this.m_recalculateToolStripSeparator.Size = new System.Drawing.Size(263, 6);
        // 
        // DocIR
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(1201, 437);
        this.Controls.Add(this.splitContainer1);
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Name = "DocIR";
        this.TabText = "nanoIR spectra document";
        this.Text = "nanoIR spectra document";
        this.Enter += new System.EventHandler(this.DocIR_Enter);
        this.Leave += new System.EventHandler(this.DocIR_Leave);
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.m_gbChannelVisibility.ResumeLayout(false);
        this.m_gbChannelVisibility.PerformLayout();
        this.m_gbSpectraList.ResumeLayout(false);
        this.m_gbBackgroundOptions.ResumeLayout(false);
        this.m_gbBackgroundOptions.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.splitContainer2.Panel1.ResumeLayout(false);
        this.splitContainer2.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
        this.splitContainer2.ResumeLayout(false);
        this.tableLayoutPanel4.ResumeLayout(false);
        this.m_gbSpectra.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_spectraCursor)).EndInit();
        this.m_signalTreeContextMenu.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
  }
}
