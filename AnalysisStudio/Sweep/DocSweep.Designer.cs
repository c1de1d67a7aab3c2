using AnalysisStudio.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AnalysisStudio.Force;
using AnalysisStudio.NuDMA;

namespace AnalysisStudio.Sweep
{
    partial class DocSweep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Lorvovia.Controls.ControlTAGraph m_graph;
        private ControlMultiImageListMap m_map;
        private ImageList m_ilSignalTree;
        private TabControl m_tabControl;
        private TabPage tabGraph;
        private TabPage tabData;
        private DataGridView m_dataGrid;
        private ContextMenuStrip m_signalTreeContextMenu;
        private ToolStripMenuItem m_copyToolStripMenuItem;
        private ToolStripMenuItem m_cutToolStripMenuItem;
        private ToolStripMenuItem m_pasteToolStripMenuItem;
        private ToolStripSeparator m_formatToolStripSeparator;
        private ToolStripMenuItem m_copyFormatToolStripMenuItem;
        private ToolStripMenuItem m_pasteFormatToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_renameToolStripMenuItem;
        private ToolStripMenuItem m_deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem m_collapseSelectedFoldersToolStripMenuItem;
        private ToolStripMenuItem m_expandSelectedFoldersToolStripMenuItem;
        private ToolStripMenuItem m_showToolStripMenuItem;
        private ToolStripMenuItem hideToolStripMenuItem;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem m_selectAllToolStripMenuItem;
        private ToolStripMenuItem m_selectLikeSignalsToolStripMenuItem;
        private ToolStripSeparator m_renderToolStripSeparator;
        private ToolStripMenuItem m_renderSpectraDataToolStripMenuItem;
        private Lorvovia.Controls.ControlTAGroupBox m_gbRampList;
        private ControlDataTree m_dataTree;
        private Lorvovia.Controls.ControlTAGroupBox m_gbChannelVisibility;
        private ControlChannelVisibility m_ctrlChannelVisibility;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem m_insertFolderToolStripMenuItem;
        private ToolStripMenuItem m_insertCursorToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem fileExportTSVToolStripMenuItem;
        private ToolStripMenuItem fileExportCSVToolStripMenuItem;
        private ToolStripMenuItem fileExportGwyddionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private TableLayoutPanel tableLayoutPanel1;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocSweep));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            AnalysisStudio.AFMChannelView afmChannelView1 = new AnalysisStudio.AFMChannelView();
            AnalysisStudio.AFMUIChannel afmuiChannel1 = new AnalysisStudio.AFMUIChannel();
            AnalysisStudio.AFMUIChannel afmuiChannel2 = new AnalysisStudio.AFMUIChannel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbChannelVisibility = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_ctrlChannelVisibility = new ControlChannelVisibility();
            this.m_gbRampList = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_dataTree = new AnalysisStudio.ControlDataTree();
            this.m_ilSignalTree = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.m_graph = new Lorvovia.Controls.ControlTAGraph();
            this.tabData = new System.Windows.Forms.TabPage();
            this.m_dataGrid = new System.Windows.Forms.DataGridView();
            this.m_map = new AnalysisStudio.Controls.ControlMultiImageListMap();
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
            this.m_collapseSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_expandSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_selectLikeSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_insertFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_insertCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportTSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportGwyddionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_renderToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_renderSpectraDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbChannelVisibility.SuspendLayout();
            this.m_gbRampList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.tabGraph.SuspendLayout();
            this.tabData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1409, 510);
            this.splitContainer1.SplitterDistance = 187;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbChannelVisibility, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gbRampList, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(187, 510);
            this.tableLayoutPanel1.TabIndex = 19;
            // 
            // m_gbChannelVisibility
            // 
            this.m_gbChannelVisibility.AutoSize = true;
            this.m_gbChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbChannelVisibility.CanCollapse = true;
            this.m_gbChannelVisibility.CanResize = false;
            this.m_gbChannelVisibility.CollapseWidth = 15;
            this.m_gbChannelVisibility.Controls.Add(this.m_ctrlChannelVisibility);
            this.m_gbChannelVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbChannelVisibility.Expanded = true;
            this.m_gbChannelVisibility.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Both;
            this.m_gbChannelVisibility.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbChannelVisibility.Location = new System.Drawing.Point(2, 473);
            this.m_gbChannelVisibility.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.m_gbChannelVisibility.MinimumExpandWidth = 100;
            this.m_gbChannelVisibility.Name = "m_gbChannelVisibility";
            this.m_gbChannelVisibility.Padding = new System.Windows.Forms.Padding(7, 3, 7, 7);
            this.m_gbChannelVisibility.Size = new System.Drawing.Size(185, 35);
            this.m_gbChannelVisibility.TabIndex = 17;
            this.m_gbChannelVisibility.TabStop = false;
            this.m_gbChannelVisibility.Text = "Channel visibility";
            // 
            // m_ctrlChannelVisibility
            // 
            this.m_ctrlChannelVisibility.AutoSize = true;
            this.m_ctrlChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ctrlChannelVisibility.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlChannelVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlChannelVisibility.Location = new System.Drawing.Point(7, 16);
            this.m_ctrlChannelVisibility.Name = "m_ctrlChannelVisibility";
            this.m_ctrlChannelVisibility.Size = new System.Drawing.Size(171, 12);
            this.m_ctrlChannelVisibility.TabIndex = 0;
            // 
            // m_gbRampList
            // 
            this.m_gbRampList.CanCollapse = false;
            this.m_gbRampList.CanResize = false;
            this.m_gbRampList.CollapseWidth = 15;
            this.m_gbRampList.Controls.Add(this.m_dataTree);
            this.m_gbRampList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbRampList.Expanded = true;
            this.m_gbRampList.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Both;
            this.m_gbRampList.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbRampList.Location = new System.Drawing.Point(2, 2);
            this.m_gbRampList.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.m_gbRampList.MinimumExpandWidth = 100;
            this.m_gbRampList.Name = "m_gbRampList";
            this.m_gbRampList.Size = new System.Drawing.Size(185, 467);
            this.m_gbRampList.TabIndex = 18;
            this.m_gbRampList.TabStop = false;
            this.m_gbRampList.Text = "Sweep List";
            // 
            // m_dataTree
            // 
            this.m_dataTree.AllowDrop = true;
            this.m_dataTree.CheckBoxes = true;
            this.m_dataTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.m_dataTree.ImageIndex = 0;
            this.m_dataTree.ImageList = this.m_ilSignalTree;
            this.m_dataTree.LabelEdit = true;
            this.m_dataTree.Location = new System.Drawing.Point(3, 16);
            this.m_dataTree.Name = "m_dataTree";
            this.m_dataTree.RightClickMenu = null;
            this.m_dataTree.SelectedImageIndex = 0;
            this.m_dataTree.Size = new System.Drawing.Size(179, 448);
            this.m_dataTree.TabIndex = 0;
            // 
            // m_ilSignalTree
            // 
            this.m_ilSignalTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ilSignalTree.ImageStream")));
            this.m_ilSignalTree.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ilSignalTree.Images.SetKeyName(0, "signal_group.png");
            this.m_ilSignalTree.Images.SetKeyName(1, "signal_black.png");
            this.m_ilSignalTree.Images.SetKeyName(2, "signal_cursor.png");
            this.m_ilSignalTree.Images.SetKeyName(3, "spectra.png");
            this.m_ilSignalTree.Images.SetKeyName(4, "signal_black.png");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.m_tabControl);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.m_map);
            this.splitContainer2.Size = new System.Drawing.Size(1218, 510);
            this.splitContainer2.SplitterDistance = 647;
            this.splitContainer2.TabIndex = 0;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabGraph);
            this.m_tabControl.Controls.Add(this.tabData);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(647, 510);
            this.m_tabControl.TabIndex = 3;
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.m_graph);
            this.tabGraph.Location = new System.Drawing.Point(4, 22);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabGraph.Size = new System.Drawing.Size(639, 484);
            this.tabGraph.TabIndex = 0;
            this.tabGraph.Text = "Graph";
            this.tabGraph.UseVisualStyleBackColor = true;
            // 
            // m_graph
            // 
            this.m_graph.AutoScale = true;
            this.m_graph.BackColor = System.Drawing.Color.White;
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.ZoomXY;
            this.m_graph.Location = new System.Drawing.Point(3, 3);
            this.m_graph.Name = "m_graph";
            this.m_graph.Size = new System.Drawing.Size(633, 478);
            this.m_graph.TabIndex = 0;
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.m_dataGrid);
            this.tabData.Location = new System.Drawing.Point(4, 22);
            this.tabData.Name = "tabData";
            this.tabData.Padding = new System.Windows.Forms.Padding(3);
            this.tabData.Size = new System.Drawing.Size(639, 484);
            this.tabData.TabIndex = 1;
            this.tabData.Text = "Data";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // m_dataGrid
            // 
            this.m_dataGrid.AllowUserToAddRows = false;
            this.m_dataGrid.AllowUserToDeleteRows = false;
            this.m_dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Format = "N6";
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataGrid.Location = new System.Drawing.Point(3, 3);
            this.m_dataGrid.Name = "m_dataGrid";
            this.m_dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_dataGrid.Size = new System.Drawing.Size(633, 478);
            this.m_dataGrid.TabIndex = 0;
            // 
            // m_map
            // 
            this.m_map.BackColor = System.Drawing.Color.Transparent;
            this.m_map.ChannelViews.Add(afmChannelView1);
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.Location = new System.Drawing.Point(0, 0);
            this.m_map.Name = "m_map";
            this.m_map.Size = new System.Drawing.Size(567, 510);
            this.m_map.TabIndex = 0;
            this.m_map.UIChannels.Add(afmuiChannel1);
            this.m_map.UIChannels.Add(afmuiChannel2);
            this.m_map.ZoomValue = 1F;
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
            this.toolStripSeparator3,
            this.toolStripMenuItem1,
            this.exportToolStripMenuItem,
            this.m_renderToolStripSeparator,
            this.m_renderSpectraDataToolStripMenuItem});
            this.m_signalTreeContextMenu.Name = "m_signalTreeContextMenu";
            this.m_signalTreeContextMenu.Size = new System.Drawing.Size(179, 342);
            // 
            // m_copyToolStripMenuItem
            // 
            this.m_copyToolStripMenuItem.Name = "m_copyToolStripMenuItem";
            this.m_copyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_copyToolStripMenuItem.Text = "Copy";
            this.m_copyToolStripMenuItem.Click += new System.EventHandler(this.m_copyToolStripMenuItem_Click);
            // 
            // m_cutToolStripMenuItem
            // 
            this.m_cutToolStripMenuItem.Name = "m_cutToolStripMenuItem";
            this.m_cutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_cutToolStripMenuItem.Text = "Cut";
            this.m_cutToolStripMenuItem.Click += new System.EventHandler(this.m_cutToolStripMenuItem_Click);
            // 
            // m_pasteToolStripMenuItem
            // 
            this.m_pasteToolStripMenuItem.Name = "m_pasteToolStripMenuItem";
            this.m_pasteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_pasteToolStripMenuItem.Text = "Paste";
            this.m_pasteToolStripMenuItem.Click += new System.EventHandler(this.m_pasteToolStripMenuItem_Click);
            // 
            // m_formatToolStripSeparator
            // 
            this.m_formatToolStripSeparator.Name = "m_formatToolStripSeparator";
            this.m_formatToolStripSeparator.Size = new System.Drawing.Size(175, 6);
            // 
            // m_copyFormatToolStripMenuItem
            // 
            this.m_copyFormatToolStripMenuItem.Name = "m_copyFormatToolStripMenuItem";
            this.m_copyFormatToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_copyFormatToolStripMenuItem.Text = "Copy format";
            this.m_copyFormatToolStripMenuItem.Click += new System.EventHandler(this.m_copyFormatToolStripMenuItem_Click);
            // 
            // m_pasteFormatToolStripMenuItem
            // 
            this.m_pasteFormatToolStripMenuItem.Name = "m_pasteFormatToolStripMenuItem";
            this.m_pasteFormatToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_pasteFormatToolStripMenuItem.Text = "Paste format";
            this.m_pasteFormatToolStripMenuItem.Click += new System.EventHandler(this.m_pasteFormatToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // m_renameToolStripMenuItem
            // 
            this.m_renameToolStripMenuItem.Name = "m_renameToolStripMenuItem";
            this.m_renameToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_renameToolStripMenuItem.Text = "Rename";
            this.m_renameToolStripMenuItem.Click += new System.EventHandler(this.m_renameToolStripMenuItem_Click);
            // 
            // m_deleteToolStripMenuItem
            // 
            this.m_deleteToolStripMenuItem.Name = "m_deleteToolStripMenuItem";
            this.m_deleteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_deleteToolStripMenuItem.Text = "Delete";
            this.m_deleteToolStripMenuItem.Click += new System.EventHandler(this.m_deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // m_expandSelectedFoldersToolStripMenuItem
            // 
            this.m_expandSelectedFoldersToolStripMenuItem.Name = "m_expandSelectedFoldersToolStripMenuItem";
            this.m_expandSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_expandSelectedFoldersToolStripMenuItem.Text = "Expand";
            this.m_expandSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_expandSelectedFoldersToolStripMenuItem_Click);
            // 
            // m_collapseSelectedFoldersToolStripMenuItem
            // 
            this.m_collapseSelectedFoldersToolStripMenuItem.Name = "m_collapseSelectedFoldersToolStripMenuItem";
            this.m_collapseSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_collapseSelectedFoldersToolStripMenuItem.Text = "Collapse";
            this.m_collapseSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_collapseSelectedFoldersToolStripMenuItem_Click);
            // 
            // m_showToolStripMenuItem
            // 
            this.m_showToolStripMenuItem.Name = "m_showToolStripMenuItem";
            this.m_showToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_showToolStripMenuItem.Text = "Show";
            this.m_showToolStripMenuItem.Click += new System.EventHandler(this.m_showToolStripMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.m_hideToolStripMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_selectAllToolStripMenuItem,
            this.m_selectLikeSignalsToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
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
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_insertFolderToolStripMenuItem,
            this.m_insertCursorToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem1.Text = "Insert";
            // 
            // m_insertFolderToolStripMenuItem
            // 
            this.m_insertFolderToolStripMenuItem.Name = "m_insertFolderToolStripMenuItem";
            this.m_insertFolderToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_insertFolderToolStripMenuItem.Text = "Folder";
            this.m_insertFolderToolStripMenuItem.Click += new System.EventHandler(this.m_insertFolderToolStripMenuItem_Click);
            // 
            // m_insertCursorToolStripMenuItem
            // 
            this.m_insertCursorToolStripMenuItem.Name = "m_insertCursorToolStripMenuItem";
            this.m_insertCursorToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_insertCursorToolStripMenuItem.Text = "Cursor";
            this.m_insertCursorToolStripMenuItem.Click += new System.EventHandler(this.m_insertCursorToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileExportCSVToolStripMenuItem,
            this.fileExportTSVToolStripMenuItem,
            this.fileExportGwyddionToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // fileExportCSVToolStripMenuItem
            // 
            this.fileExportCSVToolStripMenuItem.Name = "fileExportCSVToolStripMenuItem";
            this.fileExportCSVToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.fileExportCSVToolStripMenuItem.Text = "CSV";
            this.fileExportCSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportCSVToolStripMenuItem_Click);
            // 
            // fileExportTSVToolStripMenuItem
            // 
            this.fileExportTSVToolStripMenuItem.Name = "fileExportTSVToolStripMenuItem";
            this.fileExportTSVToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.fileExportTSVToolStripMenuItem.Text = "TSV";
            this.fileExportTSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportTSVToolStripMenuItem_Click);
            // 
            // fileExportGwyddionToolStripMenuItem
            // 
            this.fileExportGwyddionToolStripMenuItem.Name = "fileExportGwyddionToolStripMenuItem";
            this.fileExportGwyddionToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.fileExportGwyddionToolStripMenuItem.Text = "Gwyddion";
            this.fileExportGwyddionToolStripMenuItem.Click += new System.EventHandler(this.fileExportGwyddionToolStripMenuItem_Click);
            // 
            // m_renderToolStripSeparator
            // 
            this.m_renderToolStripSeparator.Name = "m_renderToolStripSeparator";
            this.m_renderToolStripSeparator.Size = new System.Drawing.Size(175, 6);
            // 
            // m_renderSpectraDataToolStripMenuItem
            // 
            this.m_renderSpectraDataToolStripMenuItem.Name = "m_renderSpectraDataToolStripMenuItem";
            this.m_renderSpectraDataToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_renderSpectraDataToolStripMenuItem.Text = "Render spectra data";
            // 
            // DocSweep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1409, 510);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DocSweep";
            this.Text = "DocNanoTA2";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_gbChannelVisibility.ResumeLayout(false);
            this.m_gbChannelVisibility.PerformLayout();
            this.m_gbRampList.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.tabGraph.ResumeLayout(false);
            this.tabData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).EndInit();
            this.m_signalTreeContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
