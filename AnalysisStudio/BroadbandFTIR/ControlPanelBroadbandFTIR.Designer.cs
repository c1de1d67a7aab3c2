namespace AnalysisStudio.BroadbandFTIR
{
	partial class ControlPanelBroadbandFTIR
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Integration.ElementHost m_elementHost;
		private ControlPanelBroadbandFtirWpf m_controlPanelWPF;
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
			this.m_elementHost = new System.Windows.Forms.Integration.ElementHost();
			this.m_controlPanelWPF = new AnalysisStudio.BroadbandFTIR.ControlPanelBroadbandFtirWpf();
			this.SuspendLayout();
			// 
			// m_elementHost
			//
			this.m_elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_elementHost.Location = new System.Drawing.Point(2, 14);
			this.m_elementHost.Name = "m_elementHost";
			this.m_elementHost.Size = new System.Drawing.Size(1043, 363);
			this.m_elementHost.TabIndex = 0;
			this.m_elementHost.Text = "elementHost1";
			this.m_elementHost.Child = this.m_controlPanelWPF;
			//
			// ControlPanelBroadbandFTIR
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_elementHost);
			this.Name = "ControlPanelBroadbandFTIR";
			this.Size = new System.Drawing.Size(1045, 377);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
