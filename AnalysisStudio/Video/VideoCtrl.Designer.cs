namespace AnalysisStudio.Video
{
    partial class VideoCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoCtrl));
            this.m_btnCapture = new System.Windows.Forms.Button();
            this.m_btnZoomOut = new System.Windows.Forms.Button();
            this.m_btnZoomIn = new System.Windows.Forms.Button();
            this.m_labelNOCAM = new System.Windows.Forms.Label();
            this.buttonAdjust = new System.Windows.Forms.Button();
            this.buttonImageCapture = new System.Windows.Forms.Button();
            this.DisplayWindow = new System.Windows.Forms.PictureBox();
            this.chkShowOpticalFocus = new System.Windows.Forms.CheckBox();
            this.btnOpticsMoveDownFast = new System.Windows.Forms.Button();
            this.btnOpticsMoveDown = new System.Windows.Forms.Button();
            this.btnOpticsMoveUp = new System.Windows.Forms.Button();
            this.btnOpticsMoveUpFast = new System.Windows.Forms.Button();
            this.btnSampleIllumOff = new System.Windows.Forms.Button();
            this.btnSampleIllumOn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonExitCalibrationMode = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DisplayWindow)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnCapture
            // 
            this.m_btnCapture.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_btnCapture.Image = ((System.Drawing.Image)(resources.GetObject("m_btnCapture.Image")));
            this.m_btnCapture.Location = new System.Drawing.Point(1, 1);
            this.m_btnCapture.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnCapture.Name = "m_btnCapture";
            this.m_btnCapture.Size = new System.Drawing.Size(25, 25);
            this.m_btnCapture.TabIndex = 0;
            this.toolTip1.SetToolTip(this.m_btnCapture, "Save image to file");
            this.m_btnCapture.UseVisualStyleBackColor = true;
            this.m_btnCapture.Click += new System.EventHandler(this.m_btnCapture_Click);
            // 
            // m_btnZoomOut
            // 
            this.m_btnZoomOut.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_btnZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("m_btnZoomOut.Image")));
            this.m_btnZoomOut.Location = new System.Drawing.Point(51, 1);
            this.m_btnZoomOut.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnZoomOut.Name = "m_btnZoomOut";
            this.m_btnZoomOut.Size = new System.Drawing.Size(25, 25);
            this.m_btnZoomOut.TabIndex = 2;
            this.toolTip1.SetToolTip(this.m_btnZoomOut, "Zoom out");
            this.m_btnZoomOut.UseVisualStyleBackColor = true;
            this.m_btnZoomOut.Click += new System.EventHandler(this.m_btnZoomOut_Click);
            // 
            // m_btnZoomIn
            // 
            this.m_btnZoomIn.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_btnZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("m_btnZoomIn.Image")));
            this.m_btnZoomIn.Location = new System.Drawing.Point(26, 1);
            this.m_btnZoomIn.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnZoomIn.Name = "m_btnZoomIn";
            this.m_btnZoomIn.Size = new System.Drawing.Size(25, 25);
            this.m_btnZoomIn.TabIndex = 1;
            this.toolTip1.SetToolTip(this.m_btnZoomIn, "Zoom in");
            this.m_btnZoomIn.UseVisualStyleBackColor = true;
            this.m_btnZoomIn.Click += new System.EventHandler(this.m_btnZoomIn_Click);
            // 
            // m_labelNOCAM
            // 
            this.m_labelNOCAM.AutoSize = true;
            this.m_labelNOCAM.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelNOCAM.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_labelNOCAM.Location = new System.Drawing.Point(3, 29);
            this.m_labelNOCAM.Name = "m_labelNOCAM";
            this.m_labelNOCAM.Size = new System.Drawing.Size(165, 24);
            this.m_labelNOCAM.TabIndex = 13;
            this.m_labelNOCAM.Text = "Camera not found.";
            this.m_labelNOCAM.Visible = false;
            // 
            // buttonAdjust
            // 
            this.buttonAdjust.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonAdjust.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdjust.Image")));
            this.buttonAdjust.Location = new System.Drawing.Point(76, 1);
            this.buttonAdjust.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAdjust.Name = "buttonAdjust";
            this.buttonAdjust.Size = new System.Drawing.Size(25, 25);
            this.buttonAdjust.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonAdjust, "Adjust brightness");
            this.buttonAdjust.UseVisualStyleBackColor = true;
            this.buttonAdjust.Click += new System.EventHandler(this.buttonAdjust_Click);
            // 
            // buttonImageCapture
            // 
            this.buttonImageCapture.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonImageCapture.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonImageCapture.Image = ((System.Drawing.Image)(resources.GetObject("buttonImageCapture.Image")));
            this.buttonImageCapture.Location = new System.Drawing.Point(101, 1);
            this.buttonImageCapture.Margin = new System.Windows.Forms.Padding(0);
            this.buttonImageCapture.Name = "buttonImageCapture";
            this.buttonImageCapture.Size = new System.Drawing.Size(25, 25);
            this.buttonImageCapture.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonImageCapture, "Capture Image");
            this.buttonImageCapture.UseVisualStyleBackColor = true;
            this.buttonImageCapture.Click += new System.EventHandler(this.buttonImageCapture_Click);
            // 
            // DisplayWindow
            // 
            this.DisplayWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DisplayWindow.Location = new System.Drawing.Point(0, 0);
            this.DisplayWindow.Name = "DisplayWindow";
            this.DisplayWindow.Size = new System.Drawing.Size(516, 433);
            this.DisplayWindow.TabIndex = 12;
            this.DisplayWindow.TabStop = false;
            // 
            // chkShowOpticalFocus
            // 
            this.chkShowOpticalFocus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowOpticalFocus.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowOpticalFocus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.chkShowOpticalFocus.Image = ((System.Drawing.Image)(resources.GetObject("chkShowOpticalFocus.Image")));
            this.chkShowOpticalFocus.Location = new System.Drawing.Point(491, 2);
            this.chkShowOpticalFocus.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.chkShowOpticalFocus.Name = "chkShowOpticalFocus";
            this.chkShowOpticalFocus.Size = new System.Drawing.Size(24, 24);
            this.chkShowOpticalFocus.TabIndex = 8;
            this.toolTip1.SetToolTip(this.chkShowOpticalFocus, "Optical focus controls");
            this.chkShowOpticalFocus.UseVisualStyleBackColor = true;
            this.chkShowOpticalFocus.CheckedChanged += new System.EventHandler(this.chkShowOpticalFocus_CheckedChanged);
            // 
            // btnOpticsMoveDownFast
            // 
            this.btnOpticsMoveDownFast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpticsMoveDownFast.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnOpticsMoveDownFast.FlatAppearance.BorderSize = 0;
            this.btnOpticsMoveDownFast.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
            this.btnOpticsMoveDownFast.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnOpticsMoveDownFast.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDownFast.Image")));
            this.btnOpticsMoveDownFast.Location = new System.Drawing.Point(491, 103);
            this.btnOpticsMoveDownFast.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.btnOpticsMoveDownFast.Name = "btnOpticsMoveDownFast";
            this.btnOpticsMoveDownFast.Size = new System.Drawing.Size(24, 24);
            this.btnOpticsMoveDownFast.TabIndex = 12;
            this.btnOpticsMoveDownFast.UseVisualStyleBackColor = true;
            this.btnOpticsMoveDownFast.Visible = false;
            this.btnOpticsMoveDownFast.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDownFast_MouseCaptureChanged);
            this.btnOpticsMoveDownFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDownFast_MouseDown);
            // 
            // btnOpticsMoveDown
            // 
            this.btnOpticsMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpticsMoveDown.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnOpticsMoveDown.FlatAppearance.BorderSize = 0;
            this.btnOpticsMoveDown.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
            this.btnOpticsMoveDown.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnOpticsMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveDown.Image")));
            this.btnOpticsMoveDown.Location = new System.Drawing.Point(491, 78);
            this.btnOpticsMoveDown.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.btnOpticsMoveDown.Name = "btnOpticsMoveDown";
            this.btnOpticsMoveDown.Size = new System.Drawing.Size(24, 24);
            this.btnOpticsMoveDown.TabIndex = 11;
            this.btnOpticsMoveDown.UseVisualStyleBackColor = true;
            this.btnOpticsMoveDown.Visible = false;
            this.btnOpticsMoveDown.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveDown_MouseCaptureChanged);
            this.btnOpticsMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveDown_MouseDown);
            // 
            // btnOpticsMoveUp
            // 
            this.btnOpticsMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpticsMoveUp.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnOpticsMoveUp.FlatAppearance.BorderSize = 0;
            this.btnOpticsMoveUp.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
            this.btnOpticsMoveUp.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnOpticsMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUp.Image")));
            this.btnOpticsMoveUp.Location = new System.Drawing.Point(491, 53);
            this.btnOpticsMoveUp.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.btnOpticsMoveUp.Name = "btnOpticsMoveUp";
            this.btnOpticsMoveUp.Size = new System.Drawing.Size(24, 24);
            this.btnOpticsMoveUp.TabIndex = 10;
            this.btnOpticsMoveUp.UseVisualStyleBackColor = true;
            this.btnOpticsMoveUp.Visible = false;
            this.btnOpticsMoveUp.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUp_MouseCaptureChanged);
            this.btnOpticsMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUp_MouseDown);
            // 
            // btnOpticsMoveUpFast
            // 
            this.btnOpticsMoveUpFast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpticsMoveUpFast.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnOpticsMoveUpFast.FlatAppearance.BorderSize = 0;
            this.btnOpticsMoveUpFast.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Highlight;
            this.btnOpticsMoveUpFast.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnOpticsMoveUpFast.Image = ((System.Drawing.Image)(resources.GetObject("btnOpticsMoveUpFast.Image")));
            this.btnOpticsMoveUpFast.Location = new System.Drawing.Point(491, 28);
            this.btnOpticsMoveUpFast.Margin = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.btnOpticsMoveUpFast.Name = "btnOpticsMoveUpFast";
            this.btnOpticsMoveUpFast.Size = new System.Drawing.Size(24, 24);
            this.btnOpticsMoveUpFast.TabIndex = 9;
            this.btnOpticsMoveUpFast.UseVisualStyleBackColor = true;
            this.btnOpticsMoveUpFast.Visible = false;
            this.btnOpticsMoveUpFast.MouseCaptureChanged += new System.EventHandler(this.btnOpticsMoveUpFast_MouseCaptureChanged);
            this.btnOpticsMoveUpFast.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnOpticsMoveUpFast_MouseDown);
            // 
            // btnSampleIllumOff
            // 
            this.btnSampleIllumOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSampleIllumOff.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.btnSampleIllumOff.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleIllumOff.Image")));
            this.btnSampleIllumOff.Location = new System.Drawing.Point(466, 2);
            this.btnSampleIllumOff.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.btnSampleIllumOff.Name = "btnSampleIllumOff";
            this.btnSampleIllumOff.Size = new System.Drawing.Size(24, 24);
            this.btnSampleIllumOff.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnSampleIllumOff, "Sample illumination on");
            this.btnSampleIllumOff.UseVisualStyleBackColor = true;
            this.btnSampleIllumOff.Click += new System.EventHandler(this.btnSampleIllumOff_Click);
            // 
            // btnSampleIllumOn
            // 
            this.btnSampleIllumOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSampleIllumOn.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleIllumOn.Image")));
            this.btnSampleIllumOn.Location = new System.Drawing.Point(466, 2);
            this.btnSampleIllumOn.Margin = new System.Windows.Forms.Padding(0, 1, 1, 1);
            this.btnSampleIllumOn.Name = "btnSampleIllumOn";
            this.btnSampleIllumOn.Size = new System.Drawing.Size(24, 24);
            this.btnSampleIllumOn.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnSampleIllumOn, "Sample illumnation off");
            this.btnSampleIllumOn.UseVisualStyleBackColor = true;
            this.btnSampleIllumOn.Visible = false;
            this.btnSampleIllumOn.Click += new System.EventHandler(this.btnSampleIllumOn_Click);
            // 
            // buttonExitCalibrationMode
            // 
            this.buttonExitCalibrationMode.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonExitCalibrationMode.BackColor = System.Drawing.Color.LimeGreen;
            this.buttonExitCalibrationMode.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.buttonExitCalibrationMode.Image = ((System.Drawing.Image)(resources.GetObject("buttonExitCalibrationMode.Image")));
            this.buttonExitCalibrationMode.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExitCalibrationMode.Location = new System.Drawing.Point(174, 1);
            this.buttonExitCalibrationMode.Name = "buttonExitCalibrationMode";
            this.buttonExitCalibrationMode.Size = new System.Drawing.Size(175, 25);
            this.buttonExitCalibrationMode.TabIndex = 5;
            this.buttonExitCalibrationMode.Text = "Exit Calibration Mode";
            this.buttonExitCalibrationMode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonExitCalibrationMode.UseVisualStyleBackColor = false;
            this.buttonExitCalibrationMode.Visible = false;
            this.buttonExitCalibrationMode.Click += new System.EventHandler(this.buttonExitCalibrationMode_Click);
            // 
            // VideoCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.Controls.Add(this.m_btnCapture);
            this.Controls.Add(this.m_btnZoomIn);
            this.Controls.Add(this.m_btnZoomOut);
            this.Controls.Add(this.buttonExitCalibrationMode);
            this.Controls.Add(this.buttonAdjust);
            this.Controls.Add(this.chkShowOpticalFocus);
            this.Controls.Add(this.buttonImageCapture);
            this.Controls.Add(this.btnOpticsMoveDownFast);
            this.Controls.Add(this.btnOpticsMoveDown);
            this.Controls.Add(this.btnOpticsMoveUp);
            this.Controls.Add(this.btnOpticsMoveUpFast);
            this.Controls.Add(this.btnSampleIllumOff);
            this.Controls.Add(this.btnSampleIllumOn);
            this.Controls.Add(this.m_labelNOCAM);
            this.Controls.Add(this.DisplayWindow);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "VideoCtrl";
            this.Size = new System.Drawing.Size(516, 433);
            this.Load += new System.EventHandler(this.VideoCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DisplayWindow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnZoomIn;
        private System.Windows.Forms.Button m_btnZoomOut;
        private System.Windows.Forms.Button m_btnCapture;
        private System.Windows.Forms.Label m_labelNOCAM;
        private System.Windows.Forms.Button buttonAdjust;
        private System.Windows.Forms.Button buttonImageCapture;
        private System.Windows.Forms.PictureBox DisplayWindow;
        private System.Windows.Forms.CheckBox chkShowOpticalFocus;
        private System.Windows.Forms.Button btnOpticsMoveDownFast;
        private System.Windows.Forms.Button btnOpticsMoveDown;
        private System.Windows.Forms.Button btnOpticsMoveUp;
        private System.Windows.Forms.Button btnOpticsMoveUpFast;
        private System.Windows.Forms.Button btnSampleIllumOff;
        private System.Windows.Forms.Button btnSampleIllumOn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonExitCalibrationMode;
    }
}
