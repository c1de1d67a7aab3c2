namespace AnalysisStudio
{
    partial class ConfigFormHardware
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox m_gbOptions;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cbSystem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox m_cbLaser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_tbControllerPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox m_tbStagePort;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_tbLaserPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_tbPowerMeterPort;
        private System.Windows.Forms.CheckBox m_chkNanoTA;
        private System.Windows.Forms.CheckBox m_chkSweep;
        private System.Windows.Forms.CheckBox m_chkForce;
        private System.Windows.Forms.CheckBox m_chkNuDMA;
        private System.Windows.Forms.CheckBox m_chkLCR;
        private System.Windows.Forms.CheckBox m_chkAFMIR;
        private System.Windows.Forms.CheckBox m_chkSNOM;
        private System.Windows.Forms.CheckBox m_chkBroadbandFTIR;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbSystem = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbLaser = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbControllerPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbStagePort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbLaserPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_tbPowerMeterPort = new System.Windows.Forms.TextBox();
            this.m_gbOptions = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_chkNanoTA = new System.Windows.Forms.CheckBox();
            this.m_chkSweep = new System.Windows.Forms.CheckBox();
            this.m_chkForce = new System.Windows.Forms.CheckBox();
            this.m_chkNuDMA = new System.Windows.Forms.CheckBox();
            this.m_chkLCR = new System.Windows.Forms.CheckBox();
            this.m_chkAFMIR = new System.Windows.Forms.CheckBox();
            this.m_chkSNOM = new System.Windows.Forms.CheckBox();
            this.m_chkBroadbandFTIR = new System.Windows.Forms.CheckBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbOptions.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "System:";
            // 
            // m_cbSystem
            // 
            this.m_cbSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbSystem.Location = new System.Drawing.Point(103, 3);
            this.m_cbSystem.Name = "m_cbSystem";
            this.m_cbSystem.Size = new System.Drawing.Size(180, 21);
            this.m_cbSystem.TabIndex = 1;
            this.m_cbSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Laser:";
            // 
            // m_cbLaser
            // 
            this.m_cbLaser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbLaser.Location = new System.Drawing.Point(103, 30);
            this.m_cbLaser.Name = "m_cbLaser";
            this.m_cbLaser.Size = new System.Drawing.Size(180, 21);
            this.m_cbLaser.TabIndex = 14;
            this.m_cbLaser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Controller port:";
            // 
            // m_tbControllerPort
            // 
            this.m_tbControllerPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbControllerPort.Location = new System.Drawing.Point(103, 30);
            this.m_tbControllerPort.Name = "m_tbControllerPort";
            this.m_tbControllerPort.Size = new System.Drawing.Size(180, 21);
            this.m_tbControllerPort.TabIndex = 3;
            this.m_tbControllerPort.Tag = "controller port";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Stage port:";
            // 
            // m_tbStagePort
            // 
            this.m_tbStagePort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbStagePort.Location = new System.Drawing.Point(103, 57);
            this.m_tbStagePort.Name = "m_tbStagePort";
            this.m_tbStagePort.Size = new System.Drawing.Size(180, 21);
            this.m_tbStagePort.TabIndex = 5;
            this.m_tbStagePort.Tag = "stage port";
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Laser port:";
            // 
            // m_tbLaserPort
            // 
            this.m_tbLaserPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbLaserPort.Location = new System.Drawing.Point(103, 84);
            this.m_tbLaserPort.Name = "m_tbLaserPort";
            this.m_tbLaserPort.Size = new System.Drawing.Size(180, 21);
            this.m_tbLaserPort.TabIndex = 7;
            this.m_tbLaserPort.Tag = "laser port";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 114);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Power meter port:";
            // 
            // m_tbPowerMeterPort
            // 
            this.m_tbPowerMeterPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbPowerMeterPort.Location = new System.Drawing.Point(103, 111);
            this.m_tbPowerMeterPort.Name = "m_tbPowerMeterPort";
            this.m_tbPowerMeterPort.Size = new System.Drawing.Size(180, 21);
            this.m_tbPowerMeterPort.TabIndex = 9;
            this.m_tbPowerMeterPort.Tag = "power meter port";
            // 
            // m_chkNanoTA
            // 
            this.m_chkNanoTA.AutoSize = true;
            this.m_chkNanoTA.Location = new System.Drawing.Point(3, 3);
            this.m_chkNanoTA.Name = "m_chkNanoTA";
            this.m_chkNanoTA.Size = new System.Drawing.Size(200, 17);
            this.m_chkNanoTA.TabIndex = 0;
            this.m_chkNanoTA.Text = "nanoTA";
            this.m_chkNanoTA.ThreeState = true;
            this.m_chkNanoTA.UseVisualStyleBackColor = true;
            // 
            // m_chkSweep
            // 
            this.m_chkSweep.AutoSize = true;
            this.m_chkSweep.Location = new System.Drawing.Point(3, 26);
            this.m_chkSweep.Name = "m_chkSweep";
            this.m_chkSweep.Size = new System.Drawing.Size(200, 17);
            this.m_chkSweep.TabIndex = 1;
            this.m_chkSweep.Text = "Sweep";
            this.m_chkSweep.ThreeState = true;
            this.m_chkSweep.UseVisualStyleBackColor = true;
            // 
            // m_chkForce
            // 
            this.m_chkForce.AutoSize = true;
            this.m_chkForce.Location = new System.Drawing.Point(3, 49);
            this.m_chkForce.Name = "m_chkForce";
            this.m_chkForce.Size = new System.Drawing.Size(200, 17);
            this.m_chkForce.TabIndex = 2;
            this.m_chkForce.Text = "Force curves";
            this.m_chkForce.ThreeState = true;
            this.m_chkForce.UseVisualStyleBackColor = true;
            // 
            // m_chkNuDMA
            // 
            this.m_chkNuDMA.AutoSize = true;
            this.m_chkNuDMA.Location = new System.Drawing.Point(3, 72);
            this.m_chkNuDMA.Name = "m_chkNuDMA";
            this.m_chkNuDMA.Size = new System.Drawing.Size(200, 17);
            this.m_chkNuDMA.TabIndex = 3;
            this.m_chkNuDMA.Text = "nuDMA";
            this.m_chkNuDMA.ThreeState = true;
            this.m_chkNuDMA.UseVisualStyleBackColor = true;
            // 
            // m_chkLCR
            // 
            this.m_chkLCR.AutoSize = true;
            this.m_chkLCR.Location = new System.Drawing.Point(3, 95);
            this.m_chkLCR.Name = "m_chkLCR";
            this.m_chkLCR.Size = new System.Drawing.Size(200, 17);
            this.m_chkLCR.TabIndex = 4;
            this.m_chkLCR.Text = "LCR";
            this.m_chkLCR.ThreeState = true;
            this.m_chkLCR.UseVisualStyleBackColor = true;
            // 
            // m_chkAFMIR
            // 
            this.m_chkAFMIR.AutoSize = true;
            this.m_chkAFMIR.Location = new System.Drawing.Point(3, 118);
            this.m_chkAFMIR.Name = "m_chkAFMIR";
            this.m_chkAFMIR.Size = new System.Drawing.Size(200, 17);
            this.m_chkAFMIR.TabIndex = 5;
            this.m_chkAFMIR.Text = "AFM-IR";
            this.m_chkAFMIR.ThreeState = true;
            this.m_chkAFMIR.UseVisualStyleBackColor = true;
            // 
            // m_chkSNOM
            // 
            this.m_chkSNOM.AutoSize = true;
            this.m_chkSNOM.Location = new System.Drawing.Point(3, 141);
            this.m_chkSNOM.Name = "m_chkSNOM";
            this.m_chkSNOM.Size = new System.Drawing.Size(200, 17);
            this.m_chkSNOM.TabIndex = 6;
            this.m_chkSNOM.Text = "s-SNOM";
            this.m_chkSNOM.ThreeState = true;
            this.m_chkSNOM.UseVisualStyleBackColor = true;
            // 
            // m_chkBroadbandFTIR
            // 
            this.m_chkBroadbandFTIR.AutoSize = true;
            this.m_chkBroadbandFTIR.Location = new System.Drawing.Point(3, 164);
            this.m_chkBroadbandFTIR.Name = "m_chkBroadbandFTIR";
            this.m_chkBroadbandFTIR.Size = new System.Drawing.Size(200, 17);
            this.m_chkBroadbandFTIR.TabIndex = 7;
            this.m_chkBroadbandFTIR.Text = "Broadband nano-FTIR";
            this.m_chkBroadbandFTIR.ThreeState = true;
            this.m_chkBroadbandFTIR.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.m_chkNanoTA);
            this.flowLayoutPanel1.Controls.Add(this.m_chkSweep);
            this.flowLayoutPanel1.Controls.Add(this.m_chkForce);
            this.flowLayoutPanel1.Controls.Add(this.m_chkNuDMA);
            this.flowLayoutPanel1.Controls.Add(this.m_chkLCR);
            this.flowLayoutPanel1.Controls.Add(this.m_chkAFMIR);
            this.flowLayoutPanel1.Controls.Add(this.m_chkSNOM);
            this.flowLayoutPanel1.Controls.Add(this.m_chkBroadbandFTIR);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(274, 184);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // m_gbOptions
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.m_gbOptions, 2);
            this.m_gbOptions.Controls.Add(this.flowLayoutPanel1);
            this.m_gbOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbOptions.Location = new System.Drawing.Point(3, 138);
            this.m_gbOptions.Name = "m_gbOptions";
            this.m_gbOptions.Size = new System.Drawing.Size(280, 212);
            this.m_gbOptions.TabIndex = 10;
            this.m_gbOptions.TabStop = false;
            this.m_gbOptions.Text = "Acquisition options (grey: controller default)";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(127, 347);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 11;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(208, 347);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 12;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_cbSystem, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_cbLaser, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_tbControllerPort, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_tbStagePort, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_tbLaserPort, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_tbPowerMeterPort, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_gbOptions, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.m_btnOK, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.m_btnCancel, 1, 7);
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(286, 376);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ConfigFormHardware
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(286, 376);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigFormHardware";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Hardware Configuration";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.m_gbOptions.ResumeLayout(false);
            this.m_gbOptions.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
