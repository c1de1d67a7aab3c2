namespace AnalysisStudio.Hyperspectral
{
    partial class DocHyperspectral3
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_wpfHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            this.m_docWPF = new DocHyperSpectralWPF();
            // 
            // m_wpfHost
            // 
            this.m_wpfHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_wpfHost.Location = new System.Drawing.Point(0, 0);
            this.m_wpfHost.Name = "m_wpfHost";
            this.m_wpfHost.Size = new System.Drawing.Size(733, 506);
            this.m_wpfHost.TabIndex = 0;
            this.m_wpfHost.Text = "elementHost1";
            this.m_wpfHost.Child = this.m_docWPF;
            // 
            // DocHyperspectral3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 506);
            this.Controls.Add(this.m_wpfHost);
            this.Name = "DocHyperSpectral3";
            this.Text = "DocHyperSpectral2";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Integration.ElementHost m_wpfHost;
        private DocHyperSpectralWPF m_docWPF;
    }
}
