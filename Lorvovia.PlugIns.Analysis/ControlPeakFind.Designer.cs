namespace Lorvovia.PlugIns.Analysis
{
    partial class ControlPeakFind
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            m_gbRange = new System.Windows.Forms.GroupBox ();
            m_cbRangeMode = new System.Windows.Forms.ComboBox ();
            m_tbLimit = new Lorvovia.Metric.DataTextBox ();
            label2 = new System.Windows.Forms.Label ();
            m_gbPeak = new System.Windows.Forms.GroupBox ();
            m_lblStandardDeviation = new System.Windows.Forms.Label ();
            label8 = new System.Windows.Forms.Label ();
            m_lblAverage = new System.Windows.Forms.Label ();
            label5 = new System.Windows.Forms.Label ();
            m_gbPeakParams = new System.Windows.Forms.GroupBox ();
            m_cbPeakSelect = new System.Windows.Forms.ComboBox ();
            m_tbFitWidth = new Lorvovia.Metric.DataTextBox ();
            label4 = new System.Windows.Forms.Label ();
            m_gbMisc = new System.Windows.Forms.GroupBox ();
            m_cbSameSettingsForAllInputs = new System.Windows.Forms.CheckBox ();
            m_gbRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLimit)).BeginInit();
            m_gbPeak.SuspendLayout();
            m_gbPeakParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFitWidth)).BeginInit();
            m_gbMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbRange
            // 
            m_gbRange.Controls.Add(this.m_cbRangeMode);
            m_gbRange.Controls.Add(this.m_tbLimit);
            m_gbRange.Controls.Add(this.label2);
            m_gbRange.Location = new System.Drawing.Point(0, 0);
            m_gbRange.Name = "m_gbRange";
            m_gbRange.Size = new System.Drawing.Size(135, 69);
            m_gbRange.TabIndex = 0;
            m_gbRange.TabStop = false;
            m_gbRange.Text = "Range";
            // 
            // m_cbRangeMode
            // 
            m_cbRangeMode.FormattingEnabled = true;
            m_cbRangeMode.Items.AddRange(new object [] {
            "Peaks below limit",
            "Peaks above limit",
            "Use full range"});
            m_cbRangeMode.Location = new System.Drawing.Point(6, 16);
            m_cbRangeMode.Name = "m_cbRangeMode";
            m_cbRangeMode.Size = new System.Drawing.Size(123, 21);
            m_cbRangeMode.TabIndex = 4;
            m_cbRangeMode.Text = "Use full range";
            m_cbRangeMode.SelectedIndexChanged += new System.EventHandler(m_cbRangeMode_SelectedIndexChanged);
            // 
            // m_tbLimit
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 999999999D;
            dataValue1.RangeMin = -999999999D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.None;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbLimit.DataValue = dataValue1;
            this.m_tbLimit.Enabled = false;
            this.m_tbLimit.IncrementPercent = 1D;
            this.m_tbLimit.Location = new System.Drawing.Point(49, 39);
            this.m_tbLimit.Name = "m_tbLimit";
            this.m_tbLimit.PrefixRange = null;
            this.m_tbLimit.Size = new System.Drawing.Size(80, 20);
            this.m_tbLimit.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Limit";
            // 
            // m_gbPeak
            // 
            m_gbPeak.Controls.Add(this.m_lblStandardDeviation);
            m_gbPeak.Controls.Add(this.label8);
            m_gbPeak.Controls.Add(this.m_lblAverage);
            m_gbPeak.Controls.Add(this.label5);
            m_gbPeak.Location = new System.Drawing.Point(423, 0);
            m_gbPeak.Name = "m_gbPeak";
            m_gbPeak.Size = new System.Drawing.Size(312, 69);
            m_gbPeak.TabIndex = 5;
            m_gbPeak.TabStop = false;
            m_gbPeak.Text = "Peak";
            // 
            // m_lblStandardDeviation
            // 
            this.m_lblStandardDeviation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblStandardDeviation.Location = new System.Drawing.Point(175, 36);
            this.m_lblStandardDeviation.Name = "m_lblStandardDeviation";
            this.m_lblStandardDeviation.Size = new System.Drawing.Size(131, 24);
            this.m_lblStandardDeviation.TabIndex = 3;
            this.m_lblStandardDeviation.Text = "0.0";
            this.m_lblStandardDeviation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(167, 24);
            this.label8.TabIndex = 2;
            this.label8.Text = "Standard Deviation";
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAverage.Location = new System.Drawing.Point(171, 11);
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(135, 24);
            this.m_lblAverage.TabIndex = 1;
            this.m_lblAverage.Text = "0.0";
            this.m_lblAverage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 24);
            this.label5.TabIndex = 0;
            this.label5.Text = "Average";
            // 
            // m_gbPeakParams
            // 
            m_gbPeakParams.Controls.Add(this.m_cbPeakSelect);
            m_gbPeakParams.Controls.Add(this.m_tbFitWidth);
            m_gbPeakParams.Controls.Add(this.label4);
            m_gbPeakParams.Location = new System.Drawing.Point(141, 0);
            m_gbPeakParams.Name = "m_gbPeakParams";
            m_gbPeakParams.Size = new System.Drawing.Size(171, 69);
            m_gbPeakParams.TabIndex = 4;
            m_gbPeakParams.TabStop = false;
            m_gbPeakParams.Text = "Peak Fit";
            // 
            // m_cbPeakSelect
            // 
            m_cbPeakSelect.FormattingEnabled = true;
            m_cbPeakSelect.Items.AddRange(new object[] {
            "Peak with largest Y value",
            "Peak with smallest Y value",
            "Peak with largest X value",
            "Peak with smallest X value"});
            m_cbPeakSelect.Location = new System.Drawing.Point(9, 39);
            m_cbPeakSelect.Name = "m_cbPeakSelect";
            m_cbPeakSelect.Size = new System.Drawing.Size(155, 21);
            m_cbPeakSelect.TabIndex = 5;
            m_cbPeakSelect.Text = "Peak with largest Y value";
            m_cbPeakSelect.SelectedIndexChanged += new System.EventHandler(m_cbPeakSelect_SelectedIndexChanged);
            // 
            // m_tbFitWidth
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = double.PositiveInfinity;
            dataValue2.RangeMin = double.NegativeInfinity;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbFitWidth.DataValue = dataValue2;
            this.m_tbFitWidth.IncrementPercent = 1D;
            this.m_tbFitWidth.Location = new System.Drawing.Point(83, 16);
            this.m_tbFitWidth.Name = "m_tbFitWidth";
            this.m_tbFitWidth.PrefixRange = null;
            this.m_tbFitWidth.Size = new System.Drawing.Size(81, 20);
            this.m_tbFitWidth.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Peak fit width";
            // 
            // m_gbMisc
            // 
            m_gbMisc.Controls.Add(this.m_cbSameSettingsForAllInputs);
            m_gbMisc.Location = new System.Drawing.Point(318, 0);
            m_gbMisc.Name = "m_gbMisc";
            m_gbMisc.Size = new System.Drawing.Size(99, 69);
            m_gbMisc.TabIndex = 6;
            m_gbMisc.TabStop = false;
            m_gbMisc.Text = "Misc";
            // 
            // m_cbSameSettingsForAllInputs
            // 
            this.m_cbSameSettingsForAllInputs.Checked = true;
            this.m_cbSameSettingsForAllInputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbSameSettingsForAllInputs.Location = new System.Drawing.Point(6, 14);
            this.m_cbSameSettingsForAllInputs.Name = "m_cbSameSettingsForAllInputs";
            this.m_cbSameSettingsForAllInputs.Size = new System.Drawing.Size(87, 45);
            this.m_cbSameSettingsForAllInputs.TabIndex = 0;
            this.m_cbSameSettingsForAllInputs.Text = "Use same settings for all inputs";
            this.m_cbSameSettingsForAllInputs.UseVisualStyleBackColor = true;
            this.m_cbSameSettingsForAllInputs.CheckedChanged += new System.EventHandler(this.m_cbSameSettingsForAllInputs_CheckedChanged);
            // 
            // ControlPeakFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(m_gbMisc);
            this.Controls.Add(m_gbPeakParams);
            this.Controls.Add(m_gbPeak);
            this.Controls.Add(m_gbRange);
            this.Name = "ControlPeakFind";
            this.Size = new System.Drawing.Size(738, 72);
            m_gbRange.ResumeLayout(false);
            m_gbRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbLimit)).EndInit();
            m_gbPeak.ResumeLayout(false);
            m_gbPeak.PerformLayout();
            m_gbPeakParams.ResumeLayout(false);
            m_gbPeakParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFitWidth)).EndInit();
            m_gbMisc.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox m_gbRange;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox m_tbLimit;
        private System.Windows.Forms.GroupBox m_gbPeak;
        private System.Windows.Forms.Label m_lblStandardDeviation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label m_lblAverage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox m_gbPeakParams;
        private Lorvovia.Metric.DataTextBox m_tbFitWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox m_cbRangeMode;
        private System.Windows.Forms.ComboBox m_cbPeakSelect;
        private System.Windows.Forms.GroupBox m_gbMisc;
        private System.Windows.Forms.CheckBox m_cbSameSettingsForAllInputs;
    }
}
