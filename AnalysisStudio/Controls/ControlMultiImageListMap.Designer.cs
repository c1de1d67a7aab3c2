namespace AnalysisStudio.Controls
{
	partial class ControlMultiImageListMap
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlMultiImageListMap));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.m_btnShowCh1 = new System.Windows.Forms.ToolStripButton();
			this.m_btnHideCh1 = new System.Windows.Forms.ToolStripButton();
			this.m_btnShowCh2 = new System.Windows.Forms.ToolStripButton();
			this.m_btnHideCh2 = new System.Windows.Forms.ToolStripButton();
			this.m_map2 = new AnalysisStudio.Controls.ControlImageListMap();
			this.m_map1 = new AnalysisStudio.Controls.ControlImageListMap();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_btnShowCh1,
			this.m_btnHideCh1,
			this.m_btnShowCh2,
			this.m_btnHideCh2});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(773, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// m_btnShowCh1
			// 
			this.m_btnShowCh1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_btnShowCh1.Image = ((System.Drawing.Image)(resources.GetObject("m_btnShowCh1.Image")));
			this.m_btnShowCh1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_btnShowCh1.Name = "m_btnShowCh1";
			this.m_btnShowCh1.Size = new System.Drawing.Size(23, 22);
			this.m_btnShowCh1.Text = "Ch. 1";
			this.m_btnShowCh1.Click += new System.EventHandler(this.m_btnShowCh1_Click);
			// 
			// m_btnHideCh1
			// 
			this.m_btnHideCh1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_btnHideCh1.Image = ((System.Drawing.Image)(resources.GetObject("m_btnHideCh1.Image")));
			this.m_btnHideCh1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_btnHideCh1.Name = "m_btnHideCh1";
			this.m_btnHideCh1.Size = new System.Drawing.Size(23, 22);
			this.m_btnHideCh1.Text = "Ch. 1";
			this.m_btnHideCh1.Visible = false;
			this.m_btnHideCh1.Click += new System.EventHandler(this.m_btnHideCh1_Click);
			// 
			// m_btnShowCh2
			// 
			this.m_btnShowCh2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_btnShowCh2.Image = ((System.Drawing.Image)(resources.GetObject("m_btnShowCh2.Image")));
			this.m_btnShowCh2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_btnShowCh2.Name = "m_btnShowCh2";
			this.m_btnShowCh2.Size = new System.Drawing.Size(23, 22);
			this.m_btnShowCh2.Text = "Ch. 2";
			this.m_btnShowCh2.Click += new System.EventHandler(this.m_btnShowCh2_Click);
			// 
			// m_btnHideCh2
			// 
			this.m_btnHideCh2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_btnHideCh2.Image = ((System.Drawing.Image)(resources.GetObject("m_btnHideCh2.Image")));
			this.m_btnHideCh2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_btnHideCh2.Name = "m_btnHideCh2";
			this.m_btnHideCh2.Size = new System.Drawing.Size(23, 22);
			this.m_btnHideCh2.Text = "Ch. 2";
			this.m_btnHideCh2.Visible = false;
			this.m_btnHideCh2.Click += new System.EventHandler(this.m_btnHideCh2_Click);
			// 
			// m_map2
			// 
			this.m_map2.BackColor = System.Drawing.Color.Transparent;
			this.m_map2.ColorRange = 10D;
			this.m_map2.Enable3DControls = false;
			this.m_map2.ImageListVisible = true;
			this.m_map2.ImageTitle = "Channel 2";
			this.m_map2.Location = new System.Drawing.Point(389, 28);
			this.m_map2.Name = "m_map2";
			this.m_map2.SelectedDataType = "";
			this.m_map2.SelectedPalette = "";
			this.m_map2.Size = new System.Drawing.Size(378, 428);
			this.m_map2.TabIndex = 1;
			this.m_map2.ZoomValue = 1F;
			this.m_map2.ZRange = 9.999999747378752E-06D;
			this.m_map2.ZRangeIsUnsigned = false;
			this.m_map2.ZRangeOffset = 0D;
			this.m_map2.ZRangeUsesOffset = false;
			// 
			// m_map1
			// 
			this.m_map1.BackColor = System.Drawing.Color.Transparent;
			this.m_map1.ColorRange = 10D;
			this.m_map1.Enable3DControls = false;
			this.m_map1.ImageListVisible = true;
			this.m_map1.ImageTitle = "Channel 1";
			this.m_map1.Location = new System.Drawing.Point(3, 28);
			this.m_map1.Name = "m_map1";
			this.m_map1.SelectedDataType = "";
			this.m_map1.SelectedPalette = "";
			this.m_map1.Size = new System.Drawing.Size(380, 428);
			this.m_map1.TabIndex = 0;
			this.m_map1.ZoomValue = 1F;
			this.m_map1.ZRange = 9.999999747378752E-06D;
			this.m_map1.ZRangeIsUnsigned = false;
			this.m_map1.ZRangeOffset = 0D;
			this.m_map1.ZRangeUsesOffset = false;
			// 
			// ControlMultiImageListMap
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.m_map2);
			this.Controls.Add(this.m_map1);
			this.Name = "ControlMultiImageListMap";
			this.Size = new System.Drawing.Size(773, 459);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ControlImageListMap m_map1;
		private ControlImageListMap m_map2;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton m_btnShowCh1;
		private System.Windows.Forms.ToolStripButton m_btnShowCh2;
		private System.Windows.Forms.ToolStripButton m_btnHideCh1;
		private System.Windows.Forms.ToolStripButton m_btnHideCh2;
	}
}
