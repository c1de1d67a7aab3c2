using System;

namespace AnalysisStudio.AFM
{
    partial class ControlPanelScanThumbnail 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelScanThumbnail));
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblChannel = new System.Windows.Forms.Label();
            this.m_cbChannel = new System.Windows.Forms.ComboBox();
            this.buttonConfigure = new System.Windows.Forms.Button();
            this.thumbnailControl = new AnalysisStudio.Controls.AFMThumbnail(this.components);
            this.controlTAGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailControl)).BeginInit();
            this.SuspendLayout();
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.CanCollapse = true;
            this.controlTAGroupBox1.CanResize = true;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.controlTAGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.EmbedHorizontally;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.LightGray;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.controlTAGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Size = new System.Drawing.Size(232, 253);
            this.controlTAGroupBox1.TabIndex = 0;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "Input";
            this.controlTAGroupBox1.ExpandStateChanged += new Lorvovia.Controls.ControlTAGroupBox.ExpandStateChangedHandler(this.controlTAGroupBox1_ExpandStateChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_lblChannel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_cbChannel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonConfigure, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.thumbnailControl, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(226, 234);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_lblChannel
            // 
            this.m_lblChannel.AutoSize = true;
            this.m_lblChannel.BackColor = System.Drawing.Color.Transparent;
            this.m_lblChannel.Location = new System.Drawing.Point(3, 3);
            this.m_lblChannel.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblChannel.Name = "m_lblChannel";
            this.m_lblChannel.Size = new System.Drawing.Size(46, 13);
            this.m_lblChannel.TabIndex = 6;
            this.m_lblChannel.Text = "Channel";
            // 
            // m_cbChannel
            // 
            this.m_cbChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel.FormattingEnabled = true;
            this.m_cbChannel.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel.Location = new System.Drawing.Point(55, 0);
            this.m_cbChannel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbChannel.Name = "m_cbChannel";
            this.m_cbChannel.Size = new System.Drawing.Size(140, 21);
            this.m_cbChannel.TabIndex = 7;
            this.m_cbChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel_SelectedIndexChanged);
            // 
            // buttonConfigure
            // 
            this.buttonConfigure.AutoSize = true;
            this.buttonConfigure.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonConfigure.Image = ((System.Drawing.Image)(resources.GetObject("buttonConfigure.Image")));
            this.buttonConfigure.Location = new System.Drawing.Point(201, 0);
            this.buttonConfigure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.Size = new System.Drawing.Size(22, 22);
            this.buttonConfigure.TabIndex = 8;
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new System.EventHandler(this.buttonConfigure_Click);
            // 
            // thumbnailControl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.thumbnailControl, 3);
            this.thumbnailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnailControl.Image = ((System.Drawing.Image)(resources.GetObject("thumbnailControl.Image")));
            this.thumbnailControl.LineFitMethod = Lorvovia.Data.LineFitType.Offset;
            this.thumbnailControl.Location = new System.Drawing.Point(3, 28);
            this.thumbnailControl.Name = "thumbnailControl";
            this.thumbnailControl.ScanLineDir = Lorvovia.Data.ScanLineDir.PrimaryTrace;
            this.thumbnailControl.Size = new System.Drawing.Size(220, 203);
            this.thumbnailControl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.thumbnailControl.SuspendUpdates = false;
            this.thumbnailControl.TabIndex = 9;
            this.thumbnailControl.TabStop = false;
            // 
            // ControlPanelScanThumbnail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlTAGroupBox1);
            this.Name = "ControlPanelScanThumbnail";
            this.Size = new System.Drawing.Size(232, 253);
            this.Load += new System.EventHandler(this.ControlPanelScanThumbnail_Load);
            this.controlTAGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnailControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label m_lblChannel;
        private System.Windows.Forms.ComboBox m_cbChannel;
        private System.Windows.Forms.Button buttonConfigure;
        private Controls.AFMThumbnail thumbnailControl;
    }
}
