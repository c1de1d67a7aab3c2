namespace AnalysisStudio
{
    partial class MainFormMicroscope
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormMicroscope));
            Lorvovia.Data.DataChannel dataChannel1 = new Lorvovia.Data.DataChannel();
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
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
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.m_toolStripTool = new AnalysisStudio.Controls.ClickToolStrip();
            this.pointerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rulerClearToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.resetZoomPanToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.positionCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.snomCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rescanCursorToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.afmScanSelectToolAccept = new System.Windows.Forms.ToolStripButton();
            this.afmScanSelectToolCancel = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripView = new AnalysisStudio.Controls.ClickToolStrip();
            this.viewVideoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fullScreenVideoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.viewChannel1ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fullScreenChannel1ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.viewChannel2ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fullScreenChannel2ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewChannel3ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fullScreenChannel3ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripCapture = new AnalysisStudio.Controls.ClickToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.afmCaptureToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.afmCaptureLastFrameToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.afmCaptureEOFToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.afmCancelPending = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.afmCaptureEOFAndWithdrawToolStripButton = new System.Windows.Forms.ToolStripMenuItem();
            this.afmImageSequenceCaptureButton = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolbarImages = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.layoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.m_toolBoxVideo = new AnalysisStudio.Video.ToolVideo();
            this.m_toolBoxScanChannel3 = new AnalysisStudio.AFM.ToolScanChannel();
            this.m_toolBoxScanChannel1 = new AnalysisStudio.AFM.ToolScanChannel();
            this.m_toolBoxScanChannel2 = new AnalysisStudio.AFM.ToolScanChannel();
            this.layoutPanelAFMThumbnails = new System.Windows.Forms.TableLayoutPanel();
            this.controlAFMThumbnail8 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail7 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail6 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail5 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail4 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail3 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail2 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.controlAFMThumbnail1 = new AnalysisStudio.AFM.ControlPanelScanThumbnail();
            this.captureVideoImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.m_toolStripTool.SuspendLayout();
            this.m_toolStripView.SuspendLayout();
            this.m_toolStripCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.layoutPanelControls.SuspendLayout();
            this.layoutPanelAFMThumbnails.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1808, 4);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(1808, 29);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.m_toolStripCapture);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.m_toolStripTool);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.m_toolStripView);
            this.toolStripContainer1.TopToolStripPanel.Resize += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Resize);
            // 
            // m_toolStripTool
            // 
            this.m_toolStripTool.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolStripTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pointerToolStripButton,
            this.rulerToolStripButton,
            this.rulerClearToolStripButton,
            this.panToolStripButton,
            this.zoomInToolStripButton,
            this.resetZoomPanToolStripButton,
            this.positionCursorToolStripButton,
            this.snomCursorToolStripButton,
            this.rescanCursorToolStripButton,
            this.toolStripSeparator5,
            this.afmScanSelectToolAccept,
            this.afmScanSelectToolCancel});
            this.m_toolStripTool.Location = new System.Drawing.Point(4, 0);
            this.m_toolStripTool.Name = "m_toolStripTool";
            this.m_toolStripTool.Size = new System.Drawing.Size(271, 25);
            this.m_toolStripTool.TabIndex = 0;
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
            // rulerClearToolStripButton
            // 
            this.rulerClearToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rulerClearToolStripButton.Enabled = false;
            this.rulerClearToolStripButton.Image = global::AnalysisStudio.Properties.Resources.ClearRulerButton;
            this.rulerClearToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rulerClearToolStripButton.Name = "rulerClearToolStripButton";
            this.rulerClearToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rulerClearToolStripButton.Text = "Clear Rulers";
            this.rulerClearToolStripButton.Click += new System.EventHandler(this.rulerClearToolStripButton_Click);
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
            // positionCursorToolStripButton
            // 
            this.positionCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.positionCursorToolStripButton.Enabled = false;
            this.positionCursorToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("positionCursorToolStripButton.Image")));
            this.positionCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.positionCursorToolStripButton.Name = "positionCursorToolStripButton";
            this.positionCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.positionCursorToolStripButton.Text = "Move the AFM tip to specified position";
            this.positionCursorToolStripButton.Click += new System.EventHandler(this.positionCursorToolStripButton_Click);
            // 
            // snomCursorToolStripButton
            // 
            this.snomCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.snomCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.ReferenceButton;
            this.snomCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.snomCursorToolStripButton.Name = "snomCursorToolStripButton";
            this.snomCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.snomCursorToolStripButton.Text = "Reference point";
            this.snomCursorToolStripButton.Click += new System.EventHandler(this.snomCursorToolStripButton_Click);
            // 
            // rescanCursorToolStripButton
            // 
            this.rescanCursorToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rescanCursorToolStripButton.Image = global::AnalysisStudio.Properties.Resources.selectionButton;
            this.rescanCursorToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rescanCursorToolStripButton.Name = "rescanCursorToolStripButton";
            this.rescanCursorToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rescanCursorToolStripButton.Text = "Select rescanning square";
            this.rescanCursorToolStripButton.Click += new System.EventHandler(this.rescanCursorToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // afmScanSelectToolAccept
            // 
            this.afmScanSelectToolAccept.Enabled = false;
            this.afmScanSelectToolAccept.Image = global::AnalysisStudio.Properties.Resources.selectionButton_accept;
            this.afmScanSelectToolAccept.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmScanSelectToolAccept.Name = "afmScanSelectToolAccept";
            this.afmScanSelectToolAccept.Size = new System.Drawing.Size(23, 22);
            this.afmScanSelectToolAccept.ToolTipText = "Accept selection";
            this.afmScanSelectToolAccept.Click += new System.EventHandler(this.afmScanSelectBoxAccept_Click);
            // 
            // afmScanSelectToolCancel
            // 
            this.afmScanSelectToolCancel.Enabled = false;
            this.afmScanSelectToolCancel.Image = global::AnalysisStudio.Properties.Resources.selectionButton_reject;
            this.afmScanSelectToolCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmScanSelectToolCancel.Name = "afmScanSelectToolCancel";
            this.afmScanSelectToolCancel.Size = new System.Drawing.Size(23, 22);
            this.afmScanSelectToolCancel.ToolTipText = "Cancel selection";
            this.afmScanSelectToolCancel.Click += new System.EventHandler(this.afmScanSelectBoxCancel_Click);
            // 
            // m_toolStripView
            // 
            this.m_toolStripView.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewVideoToolStripButton,
            this.fullScreenVideoToolStripButton,
            this.toolStripSeparator1,
            this.viewChannel1ToolStripButton,
            this.fullScreenChannel1ToolStripButton,
            this.toolStripSeparator2,
            this.viewChannel2ToolStripButton,
            this.fullScreenChannel2ToolStripButton,
            this.toolStripSeparator3,
            this.viewChannel3ToolStripButton,
            this.fullScreenChannel3ToolStripButton});
            this.m_toolStripView.Location = new System.Drawing.Point(360, 0);
            this.m_toolStripView.Name = "m_toolStripView";
            this.m_toolStripView.Size = new System.Drawing.Size(391, 25);
            this.m_toolStripView.TabIndex = 1;
            this.m_toolStripView.Text = "toolStrip1";
            // 
            // viewVideoToolStripButton
            // 
            this.viewVideoToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.viewVideoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewVideoToolStripButton.Image")));
            this.viewVideoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewVideoToolStripButton.Name = "viewVideoToolStripButton";
            this.viewVideoToolStripButton.Size = new System.Drawing.Size(65, 22);
            this.viewVideoToolStripButton.Text = "Optical";
            this.viewVideoToolStripButton.ToolTipText = "Show optical image";
            this.viewVideoToolStripButton.Click += new System.EventHandler(this.viewVideoToolStripButton_Click);
            // 
            // fullScreenVideoToolStripButton
            // 
            this.fullScreenVideoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenVideoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fullScreenVideoToolStripButton.Image")));
            this.fullScreenVideoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenVideoToolStripButton.Name = "fullScreenVideoToolStripButton";
            this.fullScreenVideoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fullScreenVideoToolStripButton.Text = "Optical Full Screen";
            this.fullScreenVideoToolStripButton.ToolTipText = "Expand optical image to full screen";
            this.fullScreenVideoToolStripButton.Click += new System.EventHandler(this.fullScreenVideoToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(1, 0, 6, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // viewChannel1ToolStripButton
            // 
            this.viewChannel1ToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.viewChannel1ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewChannel1ToolStripButton.Image")));
            this.viewChannel1ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewChannel1ToolStripButton.Name = "viewChannel1ToolStripButton";
            this.viewChannel1ToolStripButton.Size = new System.Drawing.Size(61, 22);
            this.viewChannel1ToolStripButton.Text = "View 1";
            this.viewChannel1ToolStripButton.ToolTipText = "Show AFM View 1";
            this.viewChannel1ToolStripButton.Click += new System.EventHandler(this.viewChannel1ToolStripButton_Click);
            // 
            // fullScreenChannel1ToolStripButton
            // 
            this.fullScreenChannel1ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenChannel1ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fullScreenChannel1ToolStripButton.Image")));
            this.fullScreenChannel1ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenChannel1ToolStripButton.Name = "fullScreenChannel1ToolStripButton";
            this.fullScreenChannel1ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fullScreenChannel1ToolStripButton.Text = "AFM View 1 Full Screen";
            this.fullScreenChannel1ToolStripButton.ToolTipText = "Expand AFM View 1 to full screen";
            this.fullScreenChannel1ToolStripButton.Click += new System.EventHandler(this.fullScreenChannel1ToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(1, 0, 6, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // viewChannel2ToolStripButton
            // 
            this.viewChannel2ToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.viewChannel2ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewChannel2ToolStripButton.Image")));
            this.viewChannel2ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewChannel2ToolStripButton.Name = "viewChannel2ToolStripButton";
            this.viewChannel2ToolStripButton.Size = new System.Drawing.Size(61, 22);
            this.viewChannel2ToolStripButton.Text = "View 2";
            this.viewChannel2ToolStripButton.ToolTipText = "Show AFM View 2";
            this.viewChannel2ToolStripButton.Click += new System.EventHandler(this.viewChannel2ToolStripButton_Click);
            // 
            // fullScreenChannel2ToolStripButton
            // 
            this.fullScreenChannel2ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenChannel2ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fullScreenChannel2ToolStripButton.Image")));
            this.fullScreenChannel2ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenChannel2ToolStripButton.Name = "fullScreenChannel2ToolStripButton";
            this.fullScreenChannel2ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fullScreenChannel2ToolStripButton.Text = "AFM View 2 Full Screen";
            this.fullScreenChannel2ToolStripButton.ToolTipText = "Expand AFM View 2 to full screen";
            this.fullScreenChannel2ToolStripButton.Click += new System.EventHandler(this.fullScreenChannel2ToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(1, 0, 6, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // viewChannel3ToolStripButton
            // 
            this.viewChannel3ToolStripButton.BackColor = System.Drawing.SystemColors.Control;
            this.viewChannel3ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("viewChannel3ToolStripButton.Image")));
            this.viewChannel3ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.viewChannel3ToolStripButton.Name = "viewChannel3ToolStripButton";
            this.viewChannel3ToolStripButton.Size = new System.Drawing.Size(61, 22);
            this.viewChannel3ToolStripButton.Text = "View 3";
            this.viewChannel3ToolStripButton.ToolTipText = "Show AFM View 3";
            this.viewChannel3ToolStripButton.Click += new System.EventHandler(this.viewChannel3ToolStripButton_Click);
            // 
            // fullScreenChannel3ToolStripButton
            // 
            this.fullScreenChannel3ToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fullScreenChannel3ToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fullScreenChannel3ToolStripButton.Image")));
            this.fullScreenChannel3ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fullScreenChannel3ToolStripButton.Name = "fullScreenChannel3ToolStripButton";
            this.fullScreenChannel3ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fullScreenChannel3ToolStripButton.Text = "AFM View 3 Full Screen";
            this.fullScreenChannel3ToolStripButton.ToolTipText = "Expand AFM View 3 to full screen";
            this.fullScreenChannel3ToolStripButton.Click += new System.EventHandler(this.fullScreenChannel3ToolStripButton_Click);
            // 
            // m_toolStripCapture
            // 
            this.m_toolStripCapture.Dock = System.Windows.Forms.DockStyle.None;
            this.m_toolStripCapture.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.afmCaptureToolStripButton,
            this.afmCaptureLastFrameToolStripButton,
            this.afmCaptureEOFToolStripButton,
            this.afmCancelPending,
            this.toolStripSeparator4,
            this.toolStripDropDownButton1});
            this.m_toolStripCapture.Location = new System.Drawing.Point(880, 0);
            this.m_toolStripCapture.Name = "m_toolStripCapture";
            this.m_toolStripCapture.Size = new System.Drawing.Size(367, 25);
            this.m_toolStripCapture.TabIndex = 2;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(68, 22);
            this.toolStripLabel1.Text = "Capture:";
            // 
            // afmCaptureToolStripButton
            // 
            this.afmCaptureToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("afmCaptureToolStripButton.Image")));
            this.afmCaptureToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmCaptureToolStripButton.Name = "afmCaptureToolStripButton";
            this.afmCaptureToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.afmCaptureToolStripButton.Text = "Now";
            this.afmCaptureToolStripButton.ToolTipText = "Capture AFM image immediately";
            this.afmCaptureToolStripButton.Click += new System.EventHandler(this.afmCaptureToolStripButton_Click);
            // 
            // afmCaptureLastFrameToolStripButton
            // 
            this.afmCaptureLastFrameToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("afmCaptureLastFrameToolStripButton.Image")));
            this.afmCaptureLastFrameToolStripButton.Name = "afmCaptureLastFrameToolStripButton";
            this.afmCaptureLastFrameToolStripButton.Size = new System.Drawing.Size(84, 22);
            this.afmCaptureLastFrameToolStripButton.Text = "Last Frame";
            this.afmCaptureLastFrameToolStripButton.ToolTipText = "Capture previous whole AFM image";
            this.afmCaptureLastFrameToolStripButton.Click += new System.EventHandler(this.afmCaptureLastFrameToolStripButton_Click);
            // 
            // afmCaptureEOFToolStripButton
            // 
            this.afmCaptureEOFToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("afmCaptureEOFToolStripButton.Image")));
            this.afmCaptureEOFToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmCaptureEOFToolStripButton.Name = "afmCaptureEOFToolStripButton";
            this.afmCaptureEOFToolStripButton.Size = new System.Drawing.Size(97, 22);
            this.afmCaptureEOFToolStripButton.Text = "End of Frame";
            this.afmCaptureEOFToolStripButton.ToolTipText = "Capture AFM image on frame completion";
            this.afmCaptureEOFToolStripButton.Click += new System.EventHandler(this.afmCaptureEOFToolStripButton_Click);
            // 
            // afmCancelPending
            // 
            this.afmCancelPending.Image = ((System.Drawing.Image)(resources.GetObject("afmCancelPending.Image")));
            this.afmCancelPending.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.afmCancelPending.Name = "afmCancelPending";
            this.afmCancelPending.Size = new System.Drawing.Size(110, 22);
            this.afmCancelPending.Text = "Cancel Pending";
            this.afmCancelPending.ToolTipText = "Cancel the pending capture at end of frame.";
            this.afmCancelPending.Visible = false;
            this.afmCancelPending.Click += new System.EventHandler(this.afmCancelPending_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.afmCaptureEOFAndWithdrawToolStripButton,
            this.afmImageSequenceCaptureButton,
            this.captureVideoImageToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(48, 22);
            this.toolStripDropDownButton1.Text = "More";
            // 
            // afmCaptureEOFAndWithdrawToolStripButton
            // 
            this.afmCaptureEOFAndWithdrawToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("afmCaptureEOFAndWithdrawToolStripButton.Image")));
            this.afmCaptureEOFAndWithdrawToolStripButton.Name = "afmCaptureEOFAndWithdrawToolStripButton";
            this.afmCaptureEOFAndWithdrawToolStripButton.Size = new System.Drawing.Size(266, 22);
            this.afmCaptureEOFAndWithdrawToolStripButton.Text = "Capture End of Frame and Withdraw";
            this.afmCaptureEOFAndWithdrawToolStripButton.ToolTipText = "Capture AFM image on frame completion and withdraw";
            this.afmCaptureEOFAndWithdrawToolStripButton.Click += new System.EventHandler(this.afmCaptureEOFAndWithdrawToolStripButton_Click);
            // 
            // afmImageSequenceCaptureButton
            // 
            this.afmImageSequenceCaptureButton.Image = ((System.Drawing.Image)(resources.GetObject("afmImageSequenceCaptureButton.Image")));
            this.afmImageSequenceCaptureButton.Name = "afmImageSequenceCaptureButton";
            this.afmImageSequenceCaptureButton.Size = new System.Drawing.Size(266, 22);
            this.afmImageSequenceCaptureButton.Text = "Capture Sequence...";
            this.afmImageSequenceCaptureButton.ToolTipText = "Open Image-Sequence tool.";
            this.afmImageSequenceCaptureButton.Click += new System.EventHandler(this.afmImageSequenceCaptureButton_Click);
            // 
            // m_toolbarImages
            // 
            this.m_toolbarImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_toolbarImages.ImageStream")));
            this.m_toolbarImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_toolbarImages.Images.SetKeyName(0, "afm_channel_on.png");
            this.m_toolbarImages.Images.SetKeyName(1, "afm_channel_off.png");
            this.m_toolbarImages.Images.SetKeyName(2, "full_screen_on.png");
            this.m_toolbarImages.Images.SetKeyName(3, "full_screen_off.png");
            this.m_toolbarImages.Images.SetKeyName(4, "optical_on.png");
            this.m_toolbarImages.Images.SetKeyName(5, "optical_off.png");
            this.m_toolbarImages.Images.SetKeyName(6, "optical_full_screen_on.png");
            this.m_toolbarImages.Images.SetKeyName(7, "optical_full_screen_off.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 29);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.layoutPanelControls);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.layoutPanelAFMThumbnails);
            this.splitContainer1.Size = new System.Drawing.Size(1808, 807);
            this.splitContainer1.SplitterDistance = 602;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // layoutPanelControls
            // 
            this.layoutPanelControls.ColumnCount = 4;
            this.layoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.layoutPanelControls.Controls.Add(this.m_toolBoxVideo, 0, 0);
            this.layoutPanelControls.Controls.Add(this.m_toolBoxScanChannel3, 3, 0);
            this.layoutPanelControls.Controls.Add(this.m_toolBoxScanChannel1, 1, 0);
            this.layoutPanelControls.Controls.Add(this.m_toolBoxScanChannel2, 2, 0);
            this.layoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelControls.Location = new System.Drawing.Point(0, 0);
            this.layoutPanelControls.Name = "layoutPanelControls";
            this.layoutPanelControls.RowCount = 1;
            this.layoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelControls.Size = new System.Drawing.Size(1808, 602);
            this.layoutPanelControls.TabIndex = 0;
            // 
            // m_toolBoxVideo
            // 
            this.m_toolBoxVideo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolBoxVideo.EnableFocusDriveControl = false;
            this.m_toolBoxVideo.Location = new System.Drawing.Point(3, 3);
            this.m_toolBoxVideo.Name = "m_toolBoxVideo";
            this.m_toolBoxVideo.Size = new System.Drawing.Size(446, 596);
            this.m_toolBoxVideo.TabIndex = 0;
            // 
            // m_toolBoxScanChannel3
            // 
            this.m_toolBoxScanChannel3.AutoScroll = true;
            this.m_toolBoxScanChannel3.AutoScrollMinSize = new System.Drawing.Size(255, 360);
            this.m_toolBoxScanChannel3.BackColor = System.Drawing.SystemColors.Control;
            this.m_toolBoxScanChannel3.DataChannel = dataChannel1;
            this.m_toolBoxScanChannel3.DataSignal = "Disabled";
            this.m_toolBoxScanChannel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolBoxScanChannel3.Location = new System.Drawing.Point(1359, 3);
            this.m_toolBoxScanChannel3.Name = "m_toolBoxScanChannel3";
            this.m_toolBoxScanChannel3.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.m_toolBoxScanChannel3.Palette = "Disabled";
            this.m_toolBoxScanChannel3.Size = new System.Drawing.Size(446, 596);
            this.m_toolBoxScanChannel3.TabIndex = 3;
            this.m_toolBoxScanChannel3.ZRange = 20D;
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 0.001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 20D;
            this.m_toolBoxScanChannel3.ZRangeDataValue = dataValue1;
            // 
            // m_toolBoxScanChannel1
            // 
            this.m_toolBoxScanChannel1.AutoScroll = true;
            this.m_toolBoxScanChannel1.AutoScrollMinSize = new System.Drawing.Size(255, 360);
            this.m_toolBoxScanChannel1.BackColor = System.Drawing.SystemColors.Control;
            this.m_toolBoxScanChannel1.DataChannel = dataChannel1;
            this.m_toolBoxScanChannel1.DataSignal = "Disabled";
            this.m_toolBoxScanChannel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolBoxScanChannel1.Location = new System.Drawing.Point(455, 3);
            this.m_toolBoxScanChannel1.Name = "m_toolBoxScanChannel1";
            this.m_toolBoxScanChannel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.m_toolBoxScanChannel1.Palette = "Disabled";
            this.m_toolBoxScanChannel1.Size = new System.Drawing.Size(446, 596);
            this.m_toolBoxScanChannel1.TabIndex = 1;
            this.m_toolBoxScanChannel1.ZRange = 20D;
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 20D;
            dataValue2.RangeMin = 0.001D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 20D;
            this.m_toolBoxScanChannel1.ZRangeDataValue = dataValue2;
            // 
            // m_toolBoxScanChannel2
            // 
            this.m_toolBoxScanChannel2.AutoScroll = true;
            this.m_toolBoxScanChannel2.AutoScrollMinSize = new System.Drawing.Size(255, 360);
            this.m_toolBoxScanChannel2.BackColor = System.Drawing.SystemColors.Control;
            this.m_toolBoxScanChannel2.DataChannel = dataChannel1;
            this.m_toolBoxScanChannel2.DataSignal = "Disabled";
            this.m_toolBoxScanChannel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_toolBoxScanChannel2.Location = new System.Drawing.Point(907, 3);
            this.m_toolBoxScanChannel2.Name = "m_toolBoxScanChannel2";
            this.m_toolBoxScanChannel2.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.m_toolBoxScanChannel2.Palette = "Disabled";
            this.m_toolBoxScanChannel2.Size = new System.Drawing.Size(446, 596);
            this.m_toolBoxScanChannel2.TabIndex = 2;
            this.m_toolBoxScanChannel2.ZRange = 20D;
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 20D;
            dataValue3.RangeMin = 0.001D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 20D;
            this.m_toolBoxScanChannel2.ZRangeDataValue = dataValue3;
            // 
            // layoutPanelAFMThumbnails
            // 
            this.layoutPanelAFMThumbnails.ColumnCount = 8;
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail8, 7, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail7, 6, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail6, 5, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail5, 4, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail4, 3, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail3, 2, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail2, 1, 0);
            this.layoutPanelAFMThumbnails.Controls.Add(this.controlAFMThumbnail1, 0, 0);
            this.layoutPanelAFMThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanelAFMThumbnails.Location = new System.Drawing.Point(0, 0);
            this.layoutPanelAFMThumbnails.Name = "layoutPanelAFMThumbnails";
            this.layoutPanelAFMThumbnails.RowCount = 1;
            this.layoutPanelAFMThumbnails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutPanelAFMThumbnails.Size = new System.Drawing.Size(1808, 201);
            this.layoutPanelAFMThumbnails.TabIndex = 0;
            // 
            // controlAFMThumbnail8
            // 
            this.controlAFMThumbnail8.CanCollapse = true;
            this.controlAFMThumbnail8.CanResize = true;
            this.controlAFMThumbnail8.CollapseWidth = 15;
            this.controlAFMThumbnail8.DataChannel = dataChannel1;
            this.controlAFMThumbnail8.DataSignal = "Disabled";
            this.controlAFMThumbnail8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail8.Expanded = true;
            this.controlAFMThumbnail8.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail8.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail8.Location = new System.Drawing.Point(1585, 3);
            this.controlAFMThumbnail8.MinimumExpandWidth = 20;
            this.controlAFMThumbnail8.Name = "controlAFMThumbnail8";
            this.controlAFMThumbnail8.Palette = "invisible";
            this.controlAFMThumbnail8.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail8.TabIndex = 7;
            this.controlAFMThumbnail8.TabStop = false;
            this.controlAFMThumbnail8.TitleText = "Input";
            this.controlAFMThumbnail8.ZRange = 20D;
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 20D;
            dataValue4.RangeMin = 0.001D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 4;
            dataUnit8.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 20D;
            this.controlAFMThumbnail8.ZRangeDataValue = dataValue4;
            // 
            // controlAFMThumbnail7
            // 
            this.controlAFMThumbnail7.CanCollapse = true;
            this.controlAFMThumbnail7.CanResize = true;
            this.controlAFMThumbnail7.CollapseWidth = 15;
            this.controlAFMThumbnail7.DataChannel = dataChannel1;
            this.controlAFMThumbnail7.DataSignal = "Disabled";
            this.controlAFMThumbnail7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail7.Expanded = true;
            this.controlAFMThumbnail7.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail7.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail7.Location = new System.Drawing.Point(1359, 3);
            this.controlAFMThumbnail7.MinimumExpandWidth = 20;
            this.controlAFMThumbnail7.Name = "controlAFMThumbnail7";
            this.controlAFMThumbnail7.Palette = "invisible";
            this.controlAFMThumbnail7.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail7.TabIndex = 6;
            this.controlAFMThumbnail7.TabStop = false;
            this.controlAFMThumbnail7.TitleText = "Input";
            this.controlAFMThumbnail7.ZRange = 20D;
            dataUnit9.Metric = Lorvovia.Metric.Metric.None;
            dataUnit9.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 20D;
            dataValue5.RangeMin = 0.001D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 4;
            dataUnit10.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit10.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 20D;
            this.controlAFMThumbnail7.ZRangeDataValue = dataValue5;
            // 
            // controlAFMThumbnail6
            // 
            this.controlAFMThumbnail6.CanCollapse = true;
            this.controlAFMThumbnail6.CanResize = true;
            this.controlAFMThumbnail6.CollapseWidth = 15;
            this.controlAFMThumbnail6.DataChannel = dataChannel1;
            this.controlAFMThumbnail6.DataSignal = "Disabled";
            this.controlAFMThumbnail6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail6.Expanded = true;
            this.controlAFMThumbnail6.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail6.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail6.Location = new System.Drawing.Point(1133, 3);
            this.controlAFMThumbnail6.MinimumExpandWidth = 20;
            this.controlAFMThumbnail6.Name = "controlAFMThumbnail6";
            this.controlAFMThumbnail6.Palette = "invisible";
            this.controlAFMThumbnail6.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail6.TabIndex = 5;
            this.controlAFMThumbnail6.TabStop = false;
            this.controlAFMThumbnail6.TitleText = "Input";
            this.controlAFMThumbnail6.ZRange = 20D;
            dataUnit11.Metric = Lorvovia.Metric.Metric.None;
            dataUnit11.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 20D;
            dataValue6.RangeMin = 0.001D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 4;
            dataUnit12.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit12.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 20D;
            this.controlAFMThumbnail6.ZRangeDataValue = dataValue6;
            // 
            // controlAFMThumbnail5
            // 
            this.controlAFMThumbnail5.CanCollapse = true;
            this.controlAFMThumbnail5.CanResize = true;
            this.controlAFMThumbnail5.CollapseWidth = 15;
            this.controlAFMThumbnail5.DataChannel = dataChannel1;
            this.controlAFMThumbnail5.DataSignal = "Disabled";
            this.controlAFMThumbnail5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail5.Expanded = true;
            this.controlAFMThumbnail5.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail5.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail5.Location = new System.Drawing.Point(907, 3);
            this.controlAFMThumbnail5.MinimumExpandWidth = 20;
            this.controlAFMThumbnail5.Name = "controlAFMThumbnail5";
            this.controlAFMThumbnail5.Palette = "invisible";
            this.controlAFMThumbnail5.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail5.TabIndex = 4;
            this.controlAFMThumbnail5.TabStop = false;
            this.controlAFMThumbnail5.TitleText = "Input";
            this.controlAFMThumbnail5.ZRange = 20D;
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 20D;
            dataValue7.RangeMin = 0.001D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 4;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 20D;
            this.controlAFMThumbnail5.ZRangeDataValue = dataValue7;
            // 
            // controlAFMThumbnail4
            // 
            this.controlAFMThumbnail4.CanCollapse = true;
            this.controlAFMThumbnail4.CanResize = true;
            this.controlAFMThumbnail4.CollapseWidth = 15;
            this.controlAFMThumbnail4.DataChannel = dataChannel1;
            this.controlAFMThumbnail4.DataSignal = "Disabled";
            this.controlAFMThumbnail4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail4.Expanded = true;
            this.controlAFMThumbnail4.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail4.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail4.Location = new System.Drawing.Point(681, 3);
            this.controlAFMThumbnail4.MinimumExpandWidth = 20;
            this.controlAFMThumbnail4.Name = "controlAFMThumbnail4";
            this.controlAFMThumbnail4.Palette = "invisible";
            this.controlAFMThumbnail4.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail4.TabIndex = 3;
            this.controlAFMThumbnail4.TabStop = false;
            this.controlAFMThumbnail4.TitleText = "Input";
            this.controlAFMThumbnail4.ZRange = 20D;
            dataUnit15.Metric = Lorvovia.Metric.Metric.None;
            dataUnit15.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue8.DenomUnits = dataUnit15;
            dataValue8.RangeMax = 20D;
            dataValue8.RangeMin = 0.001D;
            dataValue8.ShowAllSigDigits = false;
            dataValue8.SignificantDigits = 4;
            dataUnit16.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit16.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue8.Units = dataUnit16;
            dataValue8.Value = 20D;
            this.controlAFMThumbnail4.ZRangeDataValue = dataValue8;
            // 
            // controlAFMThumbnail3
            // 
            this.controlAFMThumbnail3.CanCollapse = true;
            this.controlAFMThumbnail3.CanResize = true;
            this.controlAFMThumbnail3.CollapseWidth = 15;
            this.controlAFMThumbnail3.DataChannel = dataChannel1;
            this.controlAFMThumbnail3.DataSignal = "Disabled";
            this.controlAFMThumbnail3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail3.Expanded = true;
            this.controlAFMThumbnail3.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail3.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail3.Location = new System.Drawing.Point(455, 3);
            this.controlAFMThumbnail3.MinimumExpandWidth = 20;
            this.controlAFMThumbnail3.Name = "controlAFMThumbnail3";
            this.controlAFMThumbnail3.Palette = "invisible";
            this.controlAFMThumbnail3.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail3.TabIndex = 2;
            this.controlAFMThumbnail3.TabStop = false;
            this.controlAFMThumbnail3.TitleText = "Input";
            this.controlAFMThumbnail3.ZRange = 20D;
            dataUnit17.Metric = Lorvovia.Metric.Metric.None;
            dataUnit17.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue9.DenomUnits = dataUnit17;
            dataValue9.RangeMax = 20D;
            dataValue9.RangeMin = 0.001D;
            dataValue9.ShowAllSigDigits = false;
            dataValue9.SignificantDigits = 4;
            dataUnit18.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit18.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue9.Units = dataUnit18;
            dataValue9.Value = 20D;
            this.controlAFMThumbnail3.ZRangeDataValue = dataValue9;
            // 
            // controlAFMThumbnail2
            // 
            this.controlAFMThumbnail2.CanCollapse = true;
            this.controlAFMThumbnail2.CanResize = true;
            this.controlAFMThumbnail2.CollapseWidth = 15;
            this.controlAFMThumbnail2.DataChannel = dataChannel1;
            this.controlAFMThumbnail2.DataSignal = "Disabled";
            this.controlAFMThumbnail2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail2.Expanded = true;
            this.controlAFMThumbnail2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail2.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail2.Location = new System.Drawing.Point(229, 3);
            this.controlAFMThumbnail2.MinimumExpandWidth = 20;
            this.controlAFMThumbnail2.Name = "controlAFMThumbnail2";
            this.controlAFMThumbnail2.Palette = "invisible";
            this.controlAFMThumbnail2.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail2.TabIndex = 1;
            this.controlAFMThumbnail2.TabStop = false;
            this.controlAFMThumbnail2.TitleText = "Input";
            this.controlAFMThumbnail2.ZRange = 20D;
            dataUnit19.Metric = Lorvovia.Metric.Metric.None;
            dataUnit19.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue10.DenomUnits = dataUnit19;
            dataValue10.RangeMax = 20D;
            dataValue10.RangeMin = 0.001D;
            dataValue10.ShowAllSigDigits = false;
            dataValue10.SignificantDigits = 4;
            dataUnit20.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit20.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue10.Units = dataUnit20;
            dataValue10.Value = 20D;
            this.controlAFMThumbnail2.ZRangeDataValue = dataValue10;
            // 
            // controlAFMThumbnail1
            // 
            this.controlAFMThumbnail1.CanCollapse = true;
            this.controlAFMThumbnail1.CanResize = true;
            this.controlAFMThumbnail1.CollapseWidth = 15;
            this.controlAFMThumbnail1.DataChannel = dataChannel1;
            this.controlAFMThumbnail1.DataSignal = "Disabled";
            this.controlAFMThumbnail1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlAFMThumbnail1.Expanded = true;
            this.controlAFMThumbnail1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.controlAFMThumbnail1.FillColor = System.Drawing.Color.LightGray;
            this.controlAFMThumbnail1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlAFMThumbnail1.Location = new System.Drawing.Point(3, 3);
            this.controlAFMThumbnail1.MinimumExpandWidth = 20;
            this.controlAFMThumbnail1.Name = "controlAFMThumbnail1";
            this.controlAFMThumbnail1.Palette = "invisible";
            this.controlAFMThumbnail1.Size = new System.Drawing.Size(220, 195);
            this.controlAFMThumbnail1.TabIndex = 0;
            this.controlAFMThumbnail1.TabStop = false;
            this.controlAFMThumbnail1.TitleText = "Input";
            this.controlAFMThumbnail1.ZRange = 20D;
            dataUnit21.Metric = Lorvovia.Metric.Metric.None;
            dataUnit21.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue11.DenomUnits = dataUnit21;
            dataValue11.RangeMax = 20D;
            dataValue11.RangeMin = 0.001D;
            dataValue11.ShowAllSigDigits = false;
            dataValue11.SignificantDigits = 4;
            dataUnit22.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit22.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue11.Units = dataUnit22;
            dataValue11.Value = 20D;
            this.controlAFMThumbnail1.ZRangeDataValue = dataValue11;
            // 
            // captureVideoImageToolStripMenuItem
            // 
            this.captureVideoImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("captureVideoImageToolStripMenuItem.Image")));
            this.captureVideoImageToolStripMenuItem.Name = "captureVideoImageToolStripMenuItem";
            this.captureVideoImageToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.captureVideoImageToolStripMenuItem.Text = "Capture Video Image";
            this.captureVideoImageToolStripMenuItem.Click += new System.EventHandler(this.captureVideoImageToolStripMenuItem_Click);
            // 
            // MainFormMicroscope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1808, 836);
            this.ControlBox = false;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStripContainer1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainFormMicroscope";
            this.ShowInTaskbar = false;
            this.Text = "Microscope";
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.m_toolStripTool.ResumeLayout(false);
            this.m_toolStripTool.PerformLayout();
            this.m_toolStripView.ResumeLayout(false);
            this.m_toolStripView.PerformLayout();
            this.m_toolStripCapture.ResumeLayout(false);
            this.m_toolStripCapture.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.layoutPanelControls.ResumeLayout(false);
            this.layoutPanelAFMThumbnails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private AnalysisStudio.Controls.ClickToolStrip m_toolStripView;
        private System.Windows.Forms.ToolStripButton viewVideoToolStripButton;
        private System.Windows.Forms.ToolStripButton fullScreenVideoToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton viewChannel1ToolStripButton;
        private System.Windows.Forms.ToolStripButton fullScreenChannel1ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton viewChannel2ToolStripButton;
        private System.Windows.Forms.ToolStripButton fullScreenChannel2ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton viewChannel3ToolStripButton;
        private System.Windows.Forms.ToolStripButton fullScreenChannel3ToolStripButton;
        private System.Windows.Forms.ImageList m_toolbarImages;
        private AnalysisStudio.Controls.ClickToolStrip m_toolStripTool;
        private System.Windows.Forms.ToolStripButton pointerToolStripButton;
        private System.Windows.Forms.ToolStripButton panToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton resetZoomPanToolStripButton;
        private System.Windows.Forms.ToolStripButton positionCursorToolStripButton;
        private System.Windows.Forms.ToolStripButton rescanCursorToolStripButton;
        private System.Windows.Forms.ToolStripButton snomCursorToolStripButton;
        private System.Windows.Forms.ToolStripButton afmScanSelectToolCancel;
        private System.Windows.Forms.ToolStripButton afmScanSelectToolAccept;
        private AnalysisStudio.Controls.ClickToolStrip m_toolStripCapture;
        private System.Windows.Forms.ToolStripButton afmCaptureToolStripButton;
        private System.Windows.Forms.ToolStripButton afmCaptureLastFrameToolStripButton;
        private System.Windows.Forms.ToolStripButton afmCaptureEOFToolStripButton;
        private System.Windows.Forms.ToolStripButton rulerToolStripButton;
        private System.Windows.Forms.ToolStripButton rulerClearToolStripButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel layoutPanelControls;
        private System.Windows.Forms.TableLayoutPanel layoutPanelAFMThumbnails;
        private AnalysisStudio.Video.ToolVideo m_toolBoxVideo;
        private AnalysisStudio.AFM.ToolScanChannel m_toolBoxScanChannel1;
        private AnalysisStudio.AFM.ToolScanChannel m_toolBoxScanChannel2;
        private AnalysisStudio.AFM.ToolScanChannel m_toolBoxScanChannel3;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail8;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail7;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail6;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail5;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail4;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail3;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail2;
        private AnalysisStudio.AFM.ControlPanelScanThumbnail controlAFMThumbnail1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem afmCaptureEOFAndWithdrawToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem afmImageSequenceCaptureButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton afmCancelPending;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem captureVideoImageToolStripMenuItem;
    }
}
