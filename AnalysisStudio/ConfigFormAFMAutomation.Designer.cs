namespace AnalysisStudio
{
    partial class ConfigFormAFMAutomation
    {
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
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            this.m_gbSystem = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cbAFM = new System.Windows.Forms.ComboBox();
            this.m_gbNanoTAContact = new System.Windows.Forms.GroupBox();
            this.m_chkKeepFeedbackOn = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_chkEnableAFMAutomation = new System.Windows.Forms.CheckBox();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_gbNanoTATapping = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbTappingSetpointSendPrefix = new System.Windows.Forms.ComboBox();
            this.m_chkTappingSetpointMetric = new System.Windows.Forms.CheckBox();
            this.m_tbTappingSetpoint = new Lorvovia.Metric.DataTextBox();
            this.m_gbSystem.SuspendLayout();
            this.m_gbNanoTAContact.SuspendLayout();
            this.m_gbNanoTATapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTappingSetpoint)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbSystem
            // 
            this.m_gbSystem.Controls.Add(this.label2);
            this.m_gbSystem.Controls.Add(this.m_cbAFM);
            this.m_gbSystem.Location = new System.Drawing.Point(12, 12);
            this.m_gbSystem.Name = "m_gbSystem";
            this.m_gbSystem.Size = new System.Drawing.Size(188, 64);
            this.m_gbSystem.TabIndex = 0;
            this.m_gbSystem.TabStop = false;
            this.m_gbSystem.Text = "Select System";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "AFM";
            // 
            // m_cbAFM
            // 
            this.m_cbAFM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbAFM.FormattingEnabled = true;
            this.m_cbAFM.Items.AddRange(new object[] {
            "Nanoscope family"});
            this.m_cbAFM.Location = new System.Drawing.Point(6, 30);
            this.m_cbAFM.Name = "m_cbAFM";
            this.m_cbAFM.Size = new System.Drawing.Size(166, 21);
            this.m_cbAFM.TabIndex = 2;
            this.m_cbAFM.SelectedIndexChanged += new System.EventHandler(this.m_cbAFM_SelectedIndexChanged);
            // 
            // m_gbNanoTAContact
            // 
            this.m_gbNanoTAContact.Controls.Add(this.m_chkKeepFeedbackOn);
            this.m_gbNanoTAContact.Location = new System.Drawing.Point(12, 82);
            this.m_gbNanoTAContact.Name = "m_gbNanoTAContact";
            this.m_gbNanoTAContact.Size = new System.Drawing.Size(188, 43);
            this.m_gbNanoTAContact.TabIndex = 1;
            this.m_gbNanoTAContact.TabStop = false;
            this.m_gbNanoTAContact.Text = "Contact mode nanoTA";
            // 
            // m_chkKeepFeedbackOn
            // 
            this.m_chkKeepFeedbackOn.AutoSize = true;
            this.m_chkKeepFeedbackOn.Location = new System.Drawing.Point(9, 19);
            this.m_chkKeepFeedbackOn.Name = "m_chkKeepFeedbackOn";
            this.m_chkKeepFeedbackOn.Size = new System.Drawing.Size(114, 17);
            this.m_chkKeepFeedbackOn.TabIndex = 2;
            this.m_chkKeepFeedbackOn.Text = "Keep feedback on";
            this.m_chkKeepFeedbackOn.UseVisualStyleBackColor = true;
            this.m_chkKeepFeedbackOn.CheckedChanged += new System.EventHandler(this.m_chkKeepFeedbackOn_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Setpoint";
            // 
            // m_chkEnableAFMAutomation
            // 
            this.m_chkEnableAFMAutomation.AutoSize = true;
            this.m_chkEnableAFMAutomation.Checked = true;
            this.m_chkEnableAFMAutomation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkEnableAFMAutomation.Location = new System.Drawing.Point(12, 202);
            this.m_chkEnableAFMAutomation.Name = "m_chkEnableAFMAutomation";
            this.m_chkEnableAFMAutomation.Size = new System.Drawing.Size(140, 17);
            this.m_chkEnableAFMAutomation.TabIndex = 8;
            this.m_chkEnableAFMAutomation.Text = "Enable AFM Automation";
            this.m_chkEnableAFMAutomation.UseVisualStyleBackColor = true;
            this.m_chkEnableAFMAutomation.CheckedChanged += new System.EventHandler(this.m_chkEnableAFMAutomation_CheckedChanged);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(109, 225);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 10;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(28, 225);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 9;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_gbNanoTATapping
            // 
            this.m_gbNanoTATapping.Controls.Add(this.label1);
            this.m_gbNanoTATapping.Controls.Add(this.m_cbTappingSetpointSendPrefix);
            this.m_gbNanoTATapping.Controls.Add(this.m_chkTappingSetpointMetric);
            this.m_gbNanoTATapping.Controls.Add(this.label4);
            this.m_gbNanoTATapping.Controls.Add(this.m_tbTappingSetpoint);
            this.m_gbNanoTATapping.Location = new System.Drawing.Point(12, 131);
            this.m_gbNanoTATapping.Name = "m_gbNanoTATapping";
            this.m_gbNanoTATapping.Size = new System.Drawing.Size(188, 65);
            this.m_gbNanoTATapping.TabIndex = 11;
            this.m_gbNanoTATapping.TabStop = false;
            this.m_gbNanoTATapping.Text = "Tapping mode nanoTA";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Input format";
            // 
            // m_cbTappingSetpointSendPrefix
            // 
            this.m_cbTappingSetpointSendPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTappingSetpointSendPrefix.FormattingEnabled = true;
            this.m_cbTappingSetpointSendPrefix.Items.AddRange(new object[] {
            "Millivolts",
            "Volts"});
            this.m_cbTappingSetpointSendPrefix.Location = new System.Drawing.Point(95, 32);
            this.m_cbTappingSetpointSendPrefix.Name = "m_cbTappingSetpointSendPrefix";
            this.m_cbTappingSetpointSendPrefix.Size = new System.Drawing.Size(83, 21);
            this.m_cbTappingSetpointSendPrefix.TabIndex = 6;
            this.m_cbTappingSetpointSendPrefix.SelectedIndexChanged += new System.EventHandler(this.m_cbTappingSetpointSendPrefix_SelectedIndexChanged);
            // 
            // m_chkTappingSetpointMetric
            // 
            this.m_chkTappingSetpointMetric.AutoSize = true;
            this.m_chkTappingSetpointMetric.Location = new System.Drawing.Point(127, 9);
            this.m_chkTappingSetpointMetric.Name = "m_chkTappingSetpointMetric";
            this.m_chkTappingSetpointMetric.Size = new System.Drawing.Size(55, 17);
            this.m_chkTappingSetpointMetric.TabIndex = 5;
            this.m_chkTappingSetpointMetric.Text = "Metric";
            this.m_chkTappingSetpointMetric.UseVisualStyleBackColor = true;
            this.m_chkTappingSetpointMetric.Visible = false;
            this.m_chkTappingSetpointMetric.CheckedChanged += new System.EventHandler(this.m_chkTappingSetpointMetric_CheckedChanged);
            // 
            // m_tbTappingSetpoint
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000D;
            dataValue1.RangeMin = -1000000D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 9;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Volt;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.none;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.1D;
            this.m_tbTappingSetpoint.DataValue = dataValue1;
            this.m_tbTappingSetpoint.IncrementPercent = 1D;
            this.m_tbTappingSetpoint.Location = new System.Drawing.Point(6, 32);
            this.m_tbTappingSetpoint.Name = "m_tbTappingSetpoint";
            this.m_tbTappingSetpoint.PrefixRange = null;
            this.m_tbTappingSetpoint.Size = new System.Drawing.Size(83, 20);
            this.m_tbTappingSetpoint.TabIndex = 3;
            // 
            // ConfigFormAFMAutomation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(213, 255);
            this.Controls.Add(this.m_gbNanoTATapping);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_chkEnableAFMAutomation);
            this.Controls.Add(this.m_gbNanoTAContact);
            this.Controls.Add(this.m_gbSystem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigFormAFMAutomation";
            this.Text = "AFM Automation";
            this.m_gbSystem.ResumeLayout(false);
            this.m_gbSystem.PerformLayout();
            this.m_gbNanoTAContact.ResumeLayout(false);
            this.m_gbNanoTAContact.PerformLayout();
            this.m_gbNanoTATapping.ResumeLayout(false);
            this.m_gbNanoTATapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbTappingSetpoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
