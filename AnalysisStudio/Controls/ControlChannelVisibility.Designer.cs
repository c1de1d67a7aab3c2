namespace AnalysisStudio.Controls
{
    partial class ControlChannelVisibility
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.m_lblMarkers = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, -1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Channel";
            // 
            // m_lblMarkers
            // 
            this.m_lblMarkers.AutoSize = true;
            this.m_lblMarkers.Location = new System.Drawing.Point(125, -1);
            this.m_lblMarkers.Name = "m_lblMarkers";
            this.m_lblMarkers.Size = new System.Drawing.Size(45, 13);
            this.m_lblMarkers.TabIndex = 10;
            this.m_lblMarkers.Text = "Markers";
            // 
            // ControlChannelVisibility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblMarkers);
            this.Name = "ControlChannelVisibility";
            this.Size = new System.Drawing.Size(204, 389);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblMarkers;
    }
}
