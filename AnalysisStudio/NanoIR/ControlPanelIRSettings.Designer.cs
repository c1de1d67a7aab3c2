namespace AnalysisStudio.NanoIR
{
    partial class ControlPanelIRSettings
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
            this.lblChannels = new System.Windows.Forms.Label();
            this.clbChannels = new System.Windows.Forms.CheckedListBox();
            this.chkAlternateSweep = new System.Windows.Forms.CheckBox();
            this.chkAttenuation = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblChannels
            // 
            this.lblChannels.AutoSize = true;
            this.lblChannels.Location = new System.Drawing.Point(12, 9);
            this.lblChannels.Name = "lblChannels";
            this.lblChannels.Size = new System.Drawing.Size(108, 13);
            this.lblChannels.Text = "Acquisition channels:";
            // 
            // clbChannels
            // 
            this.clbChannels.CheckOnClick = true;
            this.clbChannels.DisplayMember = "Label";
            this.clbChannels.Location = new System.Drawing.Point(12, 28);
            this.clbChannels.Name = "clbChannels";
            this.clbChannels.Size = new System.Drawing.Size(236, 154);
            this.clbChannels.TabIndex = 0;
            // 
            // chkAlternateSweep
            // 
            this.chkAlternateSweep.AutoSize = true;
            this.chkAlternateSweep.Location = new System.Drawing.Point(12, 192);
            this.chkAlternateSweep.Name = "chkAlternateSweep";
            this.chkAlternateSweep.Size = new System.Drawing.Size(171, 17);
            this.chkAlternateSweep.TabIndex = 1;
            this.chkAlternateSweep.Text = "Alternate sweep direction";
            // 
            // chkAttenuation
            // 
            this.chkAttenuation.AutoSize = true;
            this.chkAttenuation.Location = new System.Drawing.Point(12, 215);
            this.chkAttenuation.Name = "chkAttenuation";
            this.chkAttenuation.Size = new System.Drawing.Size(171, 17);
            this.chkAttenuation.TabIndex = 2;
            this.chkAttenuation.Text = "Record attenuation";
            // 
            // ControlPanelIRSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 243);
            this.Controls.Add(this.lblChannels);
            this.Controls.Add(this.clbChannels);
            this.Controls.Add(this.chkAlternateSweep);
            this.Controls.Add(this.chkAttenuation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ControlPanelIRSettings";
            this.ShowInTaskbar = false;
            this.Text = "nanoIR Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblChannels;
        private System.Windows.Forms.CheckedListBox clbChannels;
        private System.Windows.Forms.CheckBox chkAlternateSweep;
        private System.Windows.Forms.CheckBox chkAttenuation;
    }
}
