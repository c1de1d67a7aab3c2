namespace AnalysisStudio.Sweep
{
    partial class ControlPanelSweepSettings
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbInput = new System.Windows.Forms.GroupBox();
            this.m_cbChannel0 = new System.Windows.Forms.ComboBox();
            this.m_cbChannel1 = new System.Windows.Forms.ComboBox();
            this.m_cbChannel2 = new System.Windows.Forms.ComboBox();
            this.m_cbChannel3 = new System.Windows.Forms.ComboBox();
            this.m_cbSweepBothWays = new System.Windows.Forms.CheckBox();
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_gbInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbInput
            // 
            this.m_gbInput.Controls.Add(this.m_cbChannel0);
            this.m_gbInput.Controls.Add(this.m_cbChannel1);
            this.m_gbInput.Controls.Add(this.m_cbChannel2);
            this.m_gbInput.Controls.Add(this.m_cbChannel3);
            this.m_gbInput.Controls.Add(this.m_cbSweepBothWays);
            this.m_gbInput.Location = new System.Drawing.Point(8, 8);
            this.m_gbInput.Name = "m_gbInput";
            this.m_gbInput.Size = new System.Drawing.Size(200, 160);
            this.m_gbInput.TabIndex = 0;
            this.m_gbInput.TabStop = false;
            this.m_gbInput.Text = "Input";
            // 
            // m_cbChannel0..3
            // 
            System.Windows.Forms.ComboBox[] channels = { this.m_cbChannel0, this.m_cbChannel1, this.m_cbChannel2, this.m_cbChannel3 };
            for (int i = 0; i < channels.Length; i++)
            {
                channels[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                channels[i].Location = new System.Drawing.Point(8, 20 + 28 * i);
                channels[i].Name = "m_cbChannel" + i;
                channels[i].Size = new System.Drawing.Size(184, 21);
                channels[i].TabIndex = i;
            }
            // 
            // m_cbSweepBothWays
            // 
            this.m_cbSweepBothWays.AutoSize = true;
            this.m_cbSweepBothWays.Location = new System.Drawing.Point(8, 132);
            this.m_cbSweepBothWays.Name = "m_cbSweepBothWays";
            this.m_cbSweepBothWays.TabIndex = 4;
            this.m_cbSweepBothWays.Text = "Sweep both ways";
            this.m_cbSweepBothWays.UseVisualStyleBackColor = true;
            // 
            // m_btnClose
            // 
            this.m_btnClose.Location = new System.Drawing.Point(133, 176);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(75, 23);
            this.m_btnClose.TabIndex = 1;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.UseVisualStyleBackColor = true;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // ControlPanelSweepSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(216, 208);
            this.Controls.Add(this.m_gbInput);
            this.Controls.Add(this.m_btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ControlPanelSweepSettings";
            this.ShowInTaskbar = false;
            this.Text = "Sweep Settings";
            this.m_gbInput.ResumeLayout(false);
            this.m_gbInput.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox m_gbInput;
        private System.Windows.Forms.ComboBox m_cbChannel0;
        private System.Windows.Forms.ComboBox m_cbChannel1;
        private System.Windows.Forms.ComboBox m_cbChannel2;
        private System.Windows.Forms.ComboBox m_cbChannel3;
        private System.Windows.Forms.CheckBox m_cbSweepBothWays;
        private System.Windows.Forms.Button m_btnClose;
    }
}
