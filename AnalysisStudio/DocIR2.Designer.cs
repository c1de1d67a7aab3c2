using AnalysisStudio.NanoIR;

namespace AnalysisStudio
{
    partial class DocIR2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Integration.ElementHost m_wpfDocHost;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_wpfDocHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // wpfDocHost
            // 
            this.m_wpfDocHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_wpfDocHost.Location = new System.Drawing.Point(0, 0);
            this.m_wpfDocHost.Name = "wpfDocHost";
            this.m_wpfDocHost.Size = new System.Drawing.Size(800, 450);
            this.m_wpfDocHost.TabIndex = 0;
            this.m_wpfDocHost.Text = "elementHost1";
            // 
            // DocIR2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.m_wpfDocHost);
            this.Name = "DocIR2";
            this.Text = "DocIR2";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
