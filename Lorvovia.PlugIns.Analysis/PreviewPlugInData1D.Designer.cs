namespace Lorvovia.PlugIns.Analysis
{
    partial class PreviewPlugInData1D
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewPlugInData1D));
            this.panZoomToolStrip = new System.Windows.Forms.ToolStrip();
            this.pointerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.undoZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resetZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.insertCursortoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsBtnPrint = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnExportImage = new System.Windows.Forms.ToolStripButton();
            this.m_tsBtnExportCSV = new System.Windows.Forms.ToolStripButton();
            this.m_graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.m_plotChannel1 = new NationalInstruments.UI.WaveformPlot();
            this.XAxis = new NationalInstruments.UI.XAxis();
            this.YAxis1 = new NationalInstruments.UI.YAxis();
            this.m_plotChannel2 = new NationalInstruments.UI.WaveformPlot();
            this.m_plotChannel3 = new NationalInstruments.UI.WaveformPlot();
            this.m_plotChannel4 = new NationalInstruments.UI.WaveformPlot();
            this.m_splitter = new System.Windows.Forms.SplitContainer();
            this.m_ioSplitter = new System.Windows.Forms.SplitContainer();
            this.m_lvInput = new System.Windows.Forms.ListView();
            this.InputIndex = new System.Windows.Forms.ColumnHeader();
            this.InputName = new System.Windows.Forms.ColumnHeader();
            this.InputSignal = new System.Windows.Forms.ColumnHeader();
            this.m_ilSignals = new System.Windows.Forms.ImageList(this.components);
            this.m_lvOutput = new System.Windows.Forms.ListView();
            this.OutputIndex = new System.Windows.Forms.ColumnHeader();
            this.OutputName = new System.Windows.Forms.ColumnHeader();
            this.OutputSignal = new System.Windows.Forms.ColumnHeader();
            this.m_cbOutputColor = new System.Windows.Forms.ComboBox();
            this.m_lblOutputColor = new System.Windows.Forms.Label();
            this.m_outputRightClickMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvValues = new System.Windows.Forms.ListView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panZoomToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_graph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitter)).BeginInit();
            this.m_splitter.Panel1.SuspendLayout();
            this.m_splitter.Panel2.SuspendLayout();
            this.m_splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ioSplitter)).BeginInit();
            this.m_ioSplitter.Panel1.SuspendLayout();
            this.m_ioSplitter.Panel2.SuspendLayout();
            this.m_ioSplitter.SuspendLayout();
            this.m_outputRightClickMenu.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panZoomToolStrip
            // 
            this.panZoomToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.panZoomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointerToolStripButton,
            this.panToolStripButton,
            this.zoomInToolStripButton,
            this.undoZoomPanToolStripButton,
            this.resetZoomPanToolStripButton,
            this.insertCursortoolStripButton,
            this.toolStripSeparator3,
            this.m_tsBtnPrint,
            this.m_tsBtnExportImage,
            this.m_tsBtnExportCSV});
            this.panZoomToolStrip.Location = new System.Drawing.Point(0, 0);
            this.panZoomToolStrip.Name = "panZoomToolStrip";
            this.panZoomToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.panZoomToolStrip.Size = new System.Drawing.Size(179, 25);
            this.panZoomToolStrip.TabIndex = 6;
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
            // undoZoomPanToolStripButton
            // 
            this.undoZoomPanToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoZoomPanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("undoZoomPanToolStripButton.Image")));
            this.undoZoomPanToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoZoomPanToolStripButton.Name = "undoZoomPanToolStripButton";
            this.undoZoomPanToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoZoomPanToolStripButton.Text = "Undo Zoom/Pan";
            this.undoZoomPanToolStripButton.Click += new System.EventHandler(this.undoZoomPanToolStripButton_Click);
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
            // insertCursortoolStripButton
            // 
            this.insertCursortoolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.insertCursortoolStripButton.Enabled = false;
            this.insertCursortoolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("insertCursortoolStripButton.Image")));
            this.insertCursortoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.insertCursortoolStripButton.Name = "insertCursortoolStripButton";
            this.insertCursortoolStripButton.Size = new System.Drawing.Size(23, 22);
            this.insertCursortoolStripButton.Text = "Insert a cursor";
            this.insertCursortoolStripButton.Visible = false;
            this.insertCursortoolStripButton.Click += new System.EventHandler(this.insertCursortoolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsBtnPrint
            // 
            this.m_tsBtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnPrint.Image")));
            this.m_tsBtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnPrint.Name = "m_tsBtnPrint";
            this.m_tsBtnPrint.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnPrint.Text = "&Print";
            this.m_tsBtnPrint.Click += new System.EventHandler(this.printToolStripButton1_Click);
            // 
            // m_tsBtnExportImage
            // 
            this.m_tsBtnExportImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnExportImage.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportImage.Image")));
            this.m_tsBtnExportImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnExportImage.Name = "m_tsBtnExportImage";
            this.m_tsBtnExportImage.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnExportImage.Text = "Capture image";
            this.m_tsBtnExportImage.Click += new System.EventHandler(this.imageCaptureToolStripButton_Click);
            // 
            // m_tsBtnExportCSV
            // 
            this.m_tsBtnExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsBtnExportCSV.Image = ((System.Drawing.Image)(resources.GetObject("m_tsBtnExportCSV.Image")));
            this.m_tsBtnExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsBtnExportCSV.Name = "m_tsBtnExportCSV";
            this.m_tsBtnExportCSV.Size = new System.Drawing.Size(23, 22);
            this.m_tsBtnExportCSV.Text = "Export CSV";
            this.m_tsBtnExportCSV.ToolTipText = "Export to CSV";
            this.m_tsBtnExportCSV.Visible = false;
            // 
            // m_graph
            // 
            this.m_graph.CaptionFont = new System.Drawing.Font("Calibri", 9.75F);
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.Font = new System.Drawing.Font("Calibri", 9.75F);
            this.m_graph.Location = new System.Drawing.Point(0, 0);
            this.m_graph.Name = "m_graph";
            this.m_graph.PlotAreaColor = System.Drawing.Color.White;
            this.m_graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.m_plotChannel1,
            this.m_plotChannel2,
            this.m_plotChannel3,
            this.m_plotChannel4});
            this.m_graph.SelectionColor = System.Drawing.Color.CornflowerBlue;
            this.m_graph.Size = new System.Drawing.Size(611, 431);
            this.m_graph.TabIndex = 7;
            this.m_graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.XAxis});
            this.m_graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.YAxis1});
            // 
            // m_plotChannel1
            // 
            this.m_plotChannel1.HistoryCapacity = 10000;
            this.m_plotChannel1.LineColor = System.Drawing.Color.DodgerBlue;
            this.m_plotChannel1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_plotChannel1.XAxis = this.XAxis;
            this.m_plotChannel1.YAxis = this.YAxis1;
            // 
            // XAxis
            // 
            this.XAxis.Caption = "Heat";
            this.XAxis.CaptionFont = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // m_plotChannel2
            // 
            this.m_plotChannel2.HistoryCapacity = 10000;
            this.m_plotChannel2.XAxis = this.XAxis;
            this.m_plotChannel2.YAxis = this.YAxis1;
            // 
            // m_plotChannel3
            // 
            this.m_plotChannel3.HistoryCapacity = 10000;
            this.m_plotChannel3.XAxis = this.XAxis;
            this.m_plotChannel3.YAxis = this.YAxis1;
            // 
            // m_plotChannel4
            // 
            this.m_plotChannel4.HistoryCapacity = 10000;
            this.m_plotChannel4.XAxis = this.XAxis;
            this.m_plotChannel4.YAxis = this.YAxis1;
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitter.Location = new System.Drawing.Point(3, 3);
            this.m_splitter.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_splitter.Name = "m_splitter";
            // 
            // m_splitter.Panel1
            // 
            this.m_splitter.Panel1.Controls.Add(this.m_graph);
            // 
            // m_splitter.Panel2
            // 
            this.m_splitter.Panel2.Controls.Add(this.m_ioSplitter);
            this.m_splitter.Size = new System.Drawing.Size(904, 431);
            this.m_splitter.SplitterDistance = 611;
            this.m_splitter.TabIndex = 8;
            // 
            // m_ioSplitter
            // 
            this.m_ioSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ioSplitter.Location = new System.Drawing.Point(0, 0);
            this.m_ioSplitter.Name = "m_ioSplitter";
            this.m_ioSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_ioSplitter.Panel1
            // 
            this.m_ioSplitter.Panel1.Controls.Add(this.m_lvInput);
            // 
            // m_ioSplitter.Panel2
            // 
            this.m_ioSplitter.Panel2.Controls.Add(this.m_lvOutput);
            this.m_ioSplitter.Size = new System.Drawing.Size(289, 431);
            this.m_ioSplitter.SplitterDistance = 211;
            this.m_ioSplitter.TabIndex = 1;
            // 
            // m_lvInput
            // 
            this.m_lvInput.CheckBoxes = true;
            this.m_lvInput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.InputIndex,
            this.InputName,
            this.InputSignal});
            this.m_lvInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvInput.FullRowSelect = true;
            this.m_lvInput.Location = new System.Drawing.Point(0, 0);
            this.m_lvInput.Name = "m_lvInput";
            this.m_lvInput.OwnerDraw = true;
            this.m_lvInput.Size = new System.Drawing.Size(289, 211);
            this.m_lvInput.SmallImageList = this.m_ilSignals;
            this.m_lvInput.TabIndex = 0;
            this.m_lvInput.UseCompatibleStateImageBehavior = false;
            this.m_lvInput.View = System.Windows.Forms.View.Details;
            // 
            // InputIndex
            // 
            this.InputIndex.Text = "";
            this.InputIndex.Width = 45;
            // 
            // InputName
            // 
            this.InputName.Text = "Input";
            this.InputName.Width = 150;
            // 
            // InputSignal
            // 
            this.InputSignal.Text = "Signal";
            this.InputSignal.Width = 50;
            // 
            // m_ilSignals
            // 
            this.m_ilSignals.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ilSignals.ImageStream")));
            this.m_ilSignals.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ilSignals.Images.SetKeyName(0, "signal_black.png");
            // 
            // m_lvOutput
            // 
            this.m_lvOutput.CheckBoxes = true;
            this.m_lvOutput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.OutputIndex,
            this.OutputName,
            this.OutputSignal});
            this.m_lvOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvOutput.FullRowSelect = true;
            this.m_lvOutput.Location = new System.Drawing.Point(0, 0);
            this.m_lvOutput.Name = "m_lvOutput";
            this.m_lvOutput.OwnerDraw = true;
            this.m_lvOutput.Size = new System.Drawing.Size(289, 216);
            this.m_lvOutput.SmallImageList = this.m_ilSignals;
            this.m_lvOutput.TabIndex = 1;
            this.m_lvOutput.UseCompatibleStateImageBehavior = false;
            this.m_lvOutput.View = System.Windows.Forms.View.Details;
            // 
            // OutputIndex
            // 
            this.OutputIndex.Text = "";
            this.OutputIndex.Width = 55;
            // 
            // OutputName
            // 
            this.OutputName.Text = "Output";
            this.OutputName.Width = 150;
            // 
            // OutputSignal
            // 
            this.OutputSignal.Text = "Signal";
            this.OutputSignal.Width = 50;
            // 
            // m_cbOutputColor
            // 
            this.m_cbOutputColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbOutputColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbOutputColor.FormattingEnabled = true;
            this.m_cbOutputColor.Location = new System.Drawing.Point(842, 3);
            this.m_cbOutputColor.Name = "m_cbOutputColor";
            this.m_cbOutputColor.Size = new System.Drawing.Size(153, 21);
            this.m_cbOutputColor.TabIndex = 9;
            // 
            // m_lblOutputColor
            // 
            this.m_lblOutputColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblOutputColor.AutoSize = true;
            this.m_lblOutputColor.Location = new System.Drawing.Point(766, 7);
            this.m_lblOutputColor.Margin = new System.Windows.Forms.Padding(7);
            this.m_lblOutputColor.Name = "m_lblOutputColor";
            this.m_lblOutputColor.Size = new System.Drawing.Size(66, 13);
            this.m_lblOutputColor.TabIndex = 10;
            this.m_lblOutputColor.Text = "Output Color";
            // 
            // m_outputRightClickMenu
            // 
            this.m_outputRightClickMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToClipboardToolStripMenuItem});
            this.m_outputRightClickMenu.Name = "m_outputRightClickMenu";
            this.m_outputRightClickMenu.Size = new System.Drawing.Size(170, 26);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy to clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // m_lvValues
            // 
            this.m_lvValues.CheckBoxes = true;
            this.m_lvValues.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_lvValues.FullRowSelect = true;
            this.m_lvValues.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvValues.Location = new System.Drawing.Point(913, 3);
            this.m_lvValues.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.m_lvValues.MultiSelect = false;
            this.m_lvValues.Name = "m_lvValues";
            this.m_lvValues.Size = new System.Drawing.Size(82, 431);
            this.m_lvValues.TabIndex = 12;
            this.m_lvValues.UseCompatibleStateImageBehavior = false;
            this.m_lvValues.View = System.Windows.Forms.View.List;
            this.m_lvValues.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(998, 461);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.m_splitter, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lvValues, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 27);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(998, 434);
            this.tableLayoutPanel3.TabIndex = 14;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.panZoomToolStrip, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lblOutputColor, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_cbOutputColor, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(998, 27);
            this.tableLayoutPanel2.TabIndex = 14;
            // 
            // PreviewPlugInData1D
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PreviewPlugInData1D";
            this.Size = new System.Drawing.Size(998, 461);
            this.panZoomToolStrip.ResumeLayout(false);
            this.panZoomToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_graph)).EndInit();
            this.m_splitter.Panel1.ResumeLayout(false);
            this.m_splitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitter)).EndInit();
            this.m_splitter.ResumeLayout(false);
            this.m_ioSplitter.Panel1.ResumeLayout(false);
            this.m_ioSplitter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ioSplitter)).EndInit();
            this.m_ioSplitter.ResumeLayout(false);
            this.m_outputRightClickMenu.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip panZoomToolStrip;
        private System.Windows.Forms.ToolStripButton pointerToolStripButton;
        private System.Windows.Forms.ToolStripButton panToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton undoZoomPanToolStripButton;
        private System.Windows.Forms.ToolStripButton resetZoomPanToolStripButton;
        private System.Windows.Forms.ToolStripButton insertCursortoolStripButton;
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_graph;
        private NationalInstruments.UI.WaveformPlot m_plotChannel1;
        private NationalInstruments.UI.XAxis XAxis;
        private NationalInstruments.UI.YAxis YAxis1;
        private NationalInstruments.UI.WaveformPlot m_plotChannel2;
        private NationalInstruments.UI.WaveformPlot m_plotChannel3;
        private NationalInstruments.UI.WaveformPlot m_plotChannel4;
        private System.Windows.Forms.SplitContainer m_splitter;
        private System.Windows.Forms.ListView m_lvInput;
        private System.Windows.Forms.ColumnHeader InputName;
        private System.Windows.Forms.ColumnHeader InputSignal;
        private System.Windows.Forms.SplitContainer m_ioSplitter;
        private System.Windows.Forms.ListView m_lvOutput;
        private System.Windows.Forms.ColumnHeader OutputName;
        private System.Windows.Forms.ColumnHeader OutputSignal;
        private System.Windows.Forms.ImageList m_ilSignals;
        private System.Windows.Forms.ComboBox m_cbOutputColor;
        private System.Windows.Forms.Label m_lblOutputColor;
        private System.Windows.Forms.ColumnHeader InputIndex;
        private System.Windows.Forms.ColumnHeader OutputIndex;
        private System.Windows.Forms.ContextMenuStrip m_outputRightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ListView m_lvValues;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton m_tsBtnPrint;
        private System.Windows.Forms.ToolStripButton m_tsBtnExportImage;
        private System.Windows.Forms.ToolStripButton m_tsBtnExportCSV;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
