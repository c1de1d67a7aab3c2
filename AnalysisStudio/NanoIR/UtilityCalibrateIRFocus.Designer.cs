namespace AnalysisStudio.NanoIR
{
    partial class UtilityCalibrateIRFocus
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
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            this.controlTAGroupBox1 = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_cbStageCorrect = new System.Windows.Forms.CheckBox();
            this.m_btnStartLaser = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.m_tbLaserPower = new Lorvovia.Metric.DataTextBox();
            this.m_gbMeter = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_rbXAxis = new System.Windows.Forms.RadioButton();
            this.m_rbWavenumber = new System.Windows.Forms.RadioButton();
            this.m_btnUpdate = new System.Windows.Forms.Button();
            this.m_lbFocusTable = new System.Windows.Forms.ListBox();
            this.m_trkGain = new System.Windows.Forms.TrackBar();
            this.m_defMeter = new Lorvovia.Controls.IRPowerMeter();
            this.m_btnReset = new System.Windows.Forms.Button();
            this.m_cbLaserPowerDiscrete = new System.Windows.Forms.ComboBox();
            this.controlTAGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).BeginInit();
            this.m_gbMeter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trkGain)).BeginInit();
            this.SuspendLayout();
            // 
            // controlTAGroupBox1
            // 
            this.controlTAGroupBox1.CanCollapse = true;
            this.controlTAGroupBox1.CanResize = false;
            this.controlTAGroupBox1.CollapseWidth = 15;
            this.controlTAGroupBox1.Controls.Add(this.m_cbStageCorrect);
            this.controlTAGroupBox1.Controls.Add(this.m_btnStartLaser);
            this.controlTAGroupBox1.Controls.Add(this.label10);
            this.controlTAGroupBox1.Controls.Add(this.m_tbLaserPower);
            this.controlTAGroupBox1.Controls.Add(this.m_cbLaserPowerDiscrete);
            this.controlTAGroupBox1.Expanded = true;
            this.controlTAGroupBox1.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.controlTAGroupBox1.FillColor = System.Drawing.Color.White;
            this.controlTAGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.controlTAGroupBox1.MinimumExpandWidth = 20;
            this.controlTAGroupBox1.Name = "controlTAGroupBox1";
            this.controlTAGroupBox1.Size = new System.Drawing.Size(269, 81);
            this.controlTAGroupBox1.TabIndex = 308;
            this.controlTAGroupBox1.TabStop = false;
            this.controlTAGroupBox1.Text = "IR Laser";
            // 
            // m_cbStageCorrect
            // 
            this.m_cbStageCorrect.AutoSize = true;
            this.m_cbStageCorrect.BackColor = System.Drawing.Color.Transparent;
            this.m_cbStageCorrect.Location = new System.Drawing.Point(29, 52);
            this.m_cbStageCorrect.Name = "m_cbStageCorrect";
            this.m_cbStageCorrect.Size = new System.Drawing.Size(127, 17);
            this.m_cbStageCorrect.TabIndex = 54;
            this.m_cbStageCorrect.Text = "Use Stage Correction";
            this.m_cbStageCorrect.UseVisualStyleBackColor = false;
            this.m_cbStageCorrect.CheckedChanged += new System.EventHandler(this.m_cbStageCorrect_CheckedChanged);
            // 
            // m_btnStartLaser
            // 
            this.m_btnStartLaser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnStartLaser.Location = new System.Drawing.Point(185, 52);
            this.m_btnStartLaser.Name = "m_btnStartLaser";
            this.m_btnStartLaser.Size = new System.Drawing.Size(75, 19);
            this.m_btnStartLaser.TabIndex = 32;
            this.m_btnStartLaser.Text = "Start";
            this.m_btnStartLaser.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnStartLaser.UseVisualStyleBackColor = true;
            this.m_btnStartLaser.Click += new System.EventHandler(this.m_btnStartLaser_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(26, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 53;
            this.label10.Text = "Power";
            // 
            // m_tbLaserPower
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = -100D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 2;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100D;
            this.m_tbLaserPower.DataValue = dataValue1;
            this.m_tbLaserPower.IncrementPercent = 1D;
            this.m_tbLaserPower.Location = new System.Drawing.Point(160, 19);
            this.m_tbLaserPower.Name = "m_tbLaserPower";
            this.m_tbLaserPower.PrefixRange = null;
            this.m_tbLaserPower.Size = new System.Drawing.Size(100, 20);
            this.m_tbLaserPower.TabIndex = 52;
            // 
            // m_gbMeter
            // 
            this.m_gbMeter.CanCollapse = true;
            this.m_gbMeter.CanResize = false;
            this.m_gbMeter.CollapseWidth = 15;
            this.m_gbMeter.Controls.Add(this.m_btnRemove);
            this.m_gbMeter.Controls.Add(this.m_rbXAxis);
            this.m_gbMeter.Controls.Add(this.m_rbWavenumber);
            this.m_gbMeter.Controls.Add(this.m_btnUpdate);
            this.m_gbMeter.Controls.Add(this.m_lbFocusTable);
            this.m_gbMeter.Controls.Add(this.m_trkGain);
            this.m_gbMeter.Controls.Add(this.m_defMeter);
            this.m_gbMeter.Controls.Add(this.m_btnReset);
            this.m_gbMeter.Expanded = true;
            this.m_gbMeter.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.m_gbMeter.FillColor = System.Drawing.Color.White;
            this.m_gbMeter.Location = new System.Drawing.Point(12, 99);
            this.m_gbMeter.MinimumExpandWidth = 20;
            this.m_gbMeter.Name = "m_gbMeter";
            this.m_gbMeter.Size = new System.Drawing.Size(269, 415);
            this.m_gbMeter.TabIndex = 307;
            this.m_gbMeter.TabStop = false;
            this.m_gbMeter.Text = "Focus";
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnRemove.Location = new System.Drawing.Point(104, 390);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(75, 19);
            this.m_btnRemove.TabIndex = 34;
            this.m_btnRemove.Text = "Remove";
            this.m_btnRemove.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Visible = false;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_rbXAxis
            // 
            this.m_rbXAxis.AutoSize = true;
            this.m_rbXAxis.BackColor = System.Drawing.Color.Transparent;
            this.m_rbXAxis.Location = new System.Drawing.Point(104, 42);
            this.m_rbXAxis.Name = "m_rbXAxis";
            this.m_rbXAxis.Size = new System.Drawing.Size(54, 17);
            this.m_rbXAxis.TabIndex = 33;
            this.m_rbXAxis.Text = "X Axis";
            this.m_rbXAxis.UseVisualStyleBackColor = false;
            // 
            // m_rbWavenumber
            // 
            this.m_rbWavenumber.AutoSize = true;
            this.m_rbWavenumber.BackColor = System.Drawing.Color.Transparent;
            this.m_rbWavenumber.Checked = true;
            this.m_rbWavenumber.Location = new System.Drawing.Point(104, 19);
            this.m_rbWavenumber.Name = "m_rbWavenumber";
            this.m_rbWavenumber.Size = new System.Drawing.Size(89, 17);
            this.m_rbWavenumber.TabIndex = 32;
            this.m_rbWavenumber.TabStop = true;
            this.m_rbWavenumber.Text = "Wavenumber";
            this.m_rbWavenumber.UseVisualStyleBackColor = false;
            this.m_rbWavenumber.CheckedChanged += new System.EventHandler(this.m_rbWavenumber_CheckedChanged);
            // 
            // m_btnUpdate
            // 
            this.m_btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnUpdate.Location = new System.Drawing.Point(185, 390);
            this.m_btnUpdate.Name = "m_btnUpdate";
            this.m_btnUpdate.Size = new System.Drawing.Size(75, 19);
            this.m_btnUpdate.TabIndex = 31;
            this.m_btnUpdate.Text = "Update";
            this.m_btnUpdate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnUpdate.UseVisualStyleBackColor = true;
            this.m_btnUpdate.Click += new System.EventHandler(this.m_btnUpdate_Click);
            // 
            // m_lbFocusTable
            // 
            this.m_lbFocusTable.FormattingEnabled = true;
            this.m_lbFocusTable.Location = new System.Drawing.Point(104, 71);
            this.m_lbFocusTable.Name = "m_lbFocusTable";
            this.m_lbFocusTable.Size = new System.Drawing.Size(156, 316);
            this.m_lbFocusTable.TabIndex = 30;
            this.m_lbFocusTable.SelectedIndexChanged += new System.EventHandler(this.m_lbFocusTable_SelectedIndexChanged);
            // 
            // m_trkGain
            // 
            this.m_trkGain.BackColor = System.Drawing.Color.White;
            this.m_trkGain.Location = new System.Drawing.Point(6, 19);
            this.m_trkGain.Maximum = 200;
            this.m_trkGain.Minimum = 1;
            this.m_trkGain.Name = "m_trkGain";
            this.m_trkGain.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.m_trkGain.Size = new System.Drawing.Size(45, 390);
            this.m_trkGain.TabIndex = 29;
            this.m_trkGain.TickFrequency = 20;
            this.m_trkGain.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.m_trkGain.Value = 1;
            this.m_trkGain.Scroll += new System.EventHandler(this.m_trkGain_Scroll);
            // 
            // m_defMeter
            // 
            this.m_defMeter.BarColor = System.Drawing.Color.DodgerBlue;
            this.m_defMeter.BarColorHot = System.Drawing.Color.DarkTurquoise;
            this.m_defMeter.BorderColor = System.Drawing.Color.Black;
            this.m_defMeter.Enabled = false;
            this.m_defMeter.Location = new System.Drawing.Point(57, 19);
            this.m_defMeter.Maximum = 2D;
            this.m_defMeter.Minimum = 0D;
            this.m_defMeter.Name = "m_defMeter";
            this.m_defMeter.PeakColor = System.Drawing.Color.DarkBlue;
            this.m_defMeter.Size = new System.Drawing.Size(41, 368);
            this.m_defMeter.TabIndex = 3;
            this.m_defMeter.Text = "irPowerMeter1";
            this.m_defMeter.Value = -10D;
            // 
            // m_btnReset
            // 
            this.m_btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnReset.Location = new System.Drawing.Point(57, 390);
            this.m_btnReset.Name = "m_btnReset";
            this.m_btnReset.Size = new System.Drawing.Size(41, 19);
            this.m_btnReset.TabIndex = 6;
            this.m_btnReset.Text = "Reset";
            this.m_btnReset.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_btnReset.UseVisualStyleBackColor = true;
            this.m_btnReset.Click += new System.EventHandler(this.m_btnReset_Click);
            // 
            // m_cbLaserPowerDiscrete
            // 
            this.m_cbLaserPowerDiscrete.FormattingEnabled = true;
            this.m_cbLaserPowerDiscrete.Location = new System.Drawing.Point(160, 19);
            this.m_cbLaserPowerDiscrete.Name = "m_cbLaserPowerDiscrete";
            this.m_cbLaserPowerDiscrete.Size = new System.Drawing.Size(100, 21);
            this.m_cbLaserPowerDiscrete.TabIndex = 55;
            this.m_cbLaserPowerDiscrete.Visible = false;
            // 
            // UtilityCalibrateIRFocus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 522);
            this.Controls.Add(this.controlTAGroupBox1);
            this.Controls.Add(this.m_gbMeter);
            this.Name = "UtilityCalibrateIRFocus";
            this.Text = "Calibrate IR Focus";
            this.controlTAGroupBox1.ResumeLayout(false);
            this.controlTAGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLaserPower)).EndInit();
            this.m_gbMeter.ResumeLayout(false);
            this.m_gbMeter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trkGain)).EndInit();
            this.ResumeLayout(false);
        }

        private Lorvovia.Controls.ControlTAGroupBox m_gbMeter;
        private System.Windows.Forms.TrackBar m_trkGain;
        private Lorvovia.Controls.IRPowerMeter m_defMeter;
        private System.Windows.Forms.Button m_btnReset;
        private System.Windows.Forms.ListBox m_lbFocusTable;
        private System.Windows.Forms.Button m_btnUpdate;
        private Lorvovia.Controls.ControlTAGroupBox controlTAGroupBox1;
        private System.Windows.Forms.Button m_btnStartLaser;
        private System.Windows.Forms.Label label10;
        private Lorvovia.Metric.DataTextBox m_tbLaserPower;
        private System.Windows.Forms.RadioButton m_rbWavenumber;
        private System.Windows.Forms.RadioButton m_rbXAxis;
        private System.Windows.Forms.CheckBox m_cbStageCorrect;
        private System.Windows.Forms.Button m_btnRemove;
        private System.Windows.Forms.ComboBox m_cbLaserPowerDiscrete;
    }
}
