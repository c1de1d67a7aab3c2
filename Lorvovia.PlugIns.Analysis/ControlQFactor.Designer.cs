namespace Lorvovia.PlugIns.Analysis
{
    partial class ControlQFactor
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
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_gbPeak = new System.Windows.Forms.GroupBox();
            this.m_lblStandardDeviation = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.m_lblAverage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_gbSearchWindowParams = new System.Windows.Forms.GroupBox();
            this.m_tbCenter = new Lorvovia.Metric.DataTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_gbQFactor = new System.Windows.Forms.GroupBox();
            this.m_lblSD_Q = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblAve_Q = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_gbExport = new System.Windows.Forms.GroupBox();
            this.m_btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).BeginInit();
            this.m_gbPeak.SuspendLayout();
            this.m_gbSearchWindowParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCenter)).BeginInit();
            this.m_gbQFactor.SuspendLayout();
            this.m_gbExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbWidth
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.OccurrenceScalar;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.One;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 999999999D;
            dataValue1.RangeMin = -999999999D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.One;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0;
            this.m_tbWidth.DataValue = dataValue1;
            this.m_tbWidth.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.PercentValue;
            this.m_tbWidth.IncrementMin = 0F;
            this.m_tbWidth.IncrementPercent = 1F;
            this.m_tbWidth.Location = new System.Drawing.Point(86, 41);
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.PrefixRange = null;
            this.m_tbWidth.Size = new System.Drawing.Size(80, 20);
            this.m_tbWidth.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Window Width";
            // 
            // m_gbPeak
            // 
            this.m_gbPeak.Controls.Add(this.m_lblStandardDeviation);
            this.m_gbPeak.Controls.Add(this.label8);
            this.m_gbPeak.Controls.Add(this.m_lblAverage);
            this.m_gbPeak.Controls.Add(this.label5);
            this.m_gbPeak.Location = new System.Drawing.Point(177, 3);
            this.m_gbPeak.Name = "m_gbPeak";
            this.m_gbPeak.Size = new System.Drawing.Size(312, 69);
            this.m_gbPeak.TabIndex = 5;
            this.m_gbPeak.TabStop = false;
            this.m_gbPeak.Text = "Peak";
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
            // m_gbSearchWindowParams
            // 
            this.m_gbSearchWindowParams.Controls.Add(this.m_tbWidth);
            this.m_gbSearchWindowParams.Controls.Add(this.m_tbCenter);
            this.m_gbSearchWindowParams.Controls.Add(this.label2);
            this.m_gbSearchWindowParams.Controls.Add(this.label4);
            this.m_gbSearchWindowParams.Location = new System.Drawing.Point(0, 0);
            this.m_gbSearchWindowParams.Name = "m_gbSearchWindowParams";
            this.m_gbSearchWindowParams.Size = new System.Drawing.Size(171, 69);
            this.m_gbSearchWindowParams.TabIndex = 4;
            this.m_gbSearchWindowParams.TabStop = false;
            this.m_gbSearchWindowParams.Text = "Search Window";
            // 
            // m_tbCenter
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.OccurrenceScalar;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.One;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = double.PositiveInfinity;
            dataValue2.RangeMin = double.NegativeInfinity;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.One;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0;
            this.m_tbCenter.DataValue = dataValue2;
            this.m_tbCenter.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.PercentValue;
            this.m_tbCenter.IncrementMin = 0F;
            this.m_tbCenter.IncrementPercent = 1F;
            this.m_tbCenter.Location = new System.Drawing.Point(86, 16);
            this.m_tbCenter.Name = "m_tbCenter";
            this.m_tbCenter.PrefixRange = null;
            this.m_tbCenter.Size = new System.Drawing.Size(81, 20);
            this.m_tbCenter.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Window Center";
            // 
            // m_gbQFactor
            // 
            this.m_gbQFactor.Controls.Add(this.m_lblSD_Q);
            this.m_gbQFactor.Controls.Add(this.label3);
            this.m_gbQFactor.Controls.Add(this.m_lblAve_Q);
            this.m_gbQFactor.Controls.Add(this.label7);
            this.m_gbQFactor.Location = new System.Drawing.Point(495, 6);
            this.m_gbQFactor.Name = "m_gbQFactor";
            this.m_gbQFactor.Size = new System.Drawing.Size(313, 69);
            this.m_gbQFactor.TabIndex = 6;
            this.m_gbQFactor.TabStop = false;
            this.m_gbQFactor.Text = "Q Factor";
            // 
            // m_lblSD_Q
            // 
            this.m_lblSD_Q.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSD_Q.Location = new System.Drawing.Point(175, 39);
            this.m_lblSD_Q.Name = "m_lblSD_Q";
            this.m_lblSD_Q.Size = new System.Drawing.Size(131, 24);
            this.m_lblSD_Q.TabIndex = 3;
            this.m_lblSD_Q.Text = "0.0";
            this.m_lblSD_Q.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(167, 24);
            this.label3.TabIndex = 2;
            this.label3.Text = "Standard Deviation";
            // 
            // m_lblAve_Q
            // 
            this.m_lblAve_Q.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAve_Q.Location = new System.Drawing.Point(171, 11);
            this.m_lblAve_Q.Name = "m_lblAve_Q";
            this.m_lblAve_Q.Size = new System.Drawing.Size(135, 24);
            this.m_lblAve_Q.TabIndex = 1;
            this.m_lblAve_Q.Text = "0.0";
            this.m_lblAve_Q.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 24);
            this.label7.TabIndex = 0;
            this.label7.Text = "Average";
            // 
            // m_gbExport
            // 
            this.m_gbExport.Controls.Add(this.m_btnSave);
            this.m_gbExport.Location = new System.Drawing.Point(814, 5);
            this.m_gbExport.Name = "m_gbExport";
            this.m_gbExport.Size = new System.Drawing.Size(92, 69);
            this.m_gbExport.TabIndex = 4;
            this.m_gbExport.TabStop = false;
            this.m_gbExport.Text = "Save Data";
            // 
            // m_btnSave
            // 
            this.m_btnSave.AccessibleDescription = "Export data to csv file";
            this.m_btnSave.Location = new System.Drawing.Point(7, 19);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 36);
            this.m_btnSave.TabIndex = 0;
            this.m_btnSave.Text = "Export to CSV";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Pressed);
            // 
            // ControlQFactor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_gbExport);
            this.Controls.Add(this.m_gbQFactor);
            this.Controls.Add(this.m_gbSearchWindowParams);
            this.Controls.Add(this.m_gbPeak);
            this.Name = "ControlQFactor";
            this.Size = new System.Drawing.Size(909, 78);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).EndInit();
            this.m_gbPeak.ResumeLayout(false);
            this.m_gbPeak.PerformLayout();
            this.m_gbSearchWindowParams.ResumeLayout(false);
            this.m_gbSearchWindowParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCenter)).EndInit();
            this.m_gbQFactor.ResumeLayout(false);
            this.m_gbQFactor.PerformLayout();
            this.m_gbExport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private Metric.DataTextBox m_tbWidth;
        private System.Windows.Forms.GroupBox m_gbPeak;
        private System.Windows.Forms.Label m_lblStandardDeviation;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label m_lblAverage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox m_gbSearchWindowParams;
        private Metric.DataTextBox m_tbCenter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox m_gbQFactor;
        private System.Windows.Forms.Label m_lblSD_Q;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_lblAve_Q;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox m_gbExport;
        private System.Windows.Forms.Button m_btnSave;
    }
}
