namespace Lorvovia.PlugIns.Analysis {
    partial class ControlSnapIn {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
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
            Metric.DataValue dataValue1 = new Metric.DataValue();
            Metric.DataUnit dataUnit1 = new Metric.DataUnit();
            Metric.DataUnit dataUnit2 = new Metric.DataUnit();
            Metric.DataValue dataValue2 = new Metric.DataValue();
            Metric.DataUnit dataUnit3 = new Metric.DataUnit();
            Metric.DataUnit dataUnit4 = new Metric.DataUnit();
            Metric.DataValue dataValue3 = new Metric.DataValue();
            Metric.DataUnit dataUnit5 = new Metric.DataUnit();
            Metric.DataUnit dataUnit6 = new Metric.DataUnit();
            this.m_lblAverages = new System.Windows.Forms.Label();
            this.m_tbAverages = new Metric.DataTextBox();
            this.m_lblExclusionWidth = new System.Windows.Forms.Label();
            this.m_tbExclusionWidth = new Metric.DataTextBox();
            this.m_lblFitWidth = new System.Windows.Forms.Label();
            this.m_tbFitWidth = new Metric.DataTextBox();
            this.m_lblAverage = new System.Windows.Forms.Label();
            this.m_tbAverage = new System.Windows.Forms.TextBox();
            this.m_lblStandardDeviation = new System.Windows.Forms.Label();
            this.m_tbStandardDeviation = new System.Windows.Forms.TextBox();
            this.m_lblSlopeLeftAverage = new System.Windows.Forms.Label();
            this.m_tbSlopeLeftAverage = new System.Windows.Forms.TextBox();
            this.m_lblSlopeLeftStdDev = new System.Windows.Forms.Label();
            this.m_tbSlopeLeftStdDev = new System.Windows.Forms.TextBox();
            this.m_lblSlopeRightAverage = new System.Windows.Forms.Label();
            this.m_tbSlopeRightAverage = new System.Windows.Forms.TextBox();
            this.m_lblSlopeRightStdDev = new System.Windows.Forms.Label();
            this.m_tbSlopeRightStdDev = new System.Windows.Forms.TextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbExclusionWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFitWidth)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblAverages
            // 
            this.m_lblAverages.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAverages.AutoSize = true;
            this.m_lblAverages.Name = "m_lblAverages";
            this.m_lblAverages.Size = new System.Drawing.Size(60, 13);
            this.m_lblAverages.TabIndex = 0;
            this.m_lblAverages.Text = "Averages";
            // 
            // m_tbAverages
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = 1D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 1D;
            this.m_tbAverages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbAverages.DataValue = dataValue1;
            this.m_tbAverages.IncrementMin = 0;
            this.m_tbAverages.IncrementPercent = 1;
            this.m_tbAverages.Name = "m_tbAverages";
            this.m_tbAverages.PrefixRange = null;
            this.m_tbAverages.Size = new System.Drawing.Size(104, 20);
            this.m_tbAverages.TabIndex = 1;
            // 
            // m_lblExclusionWidth
            // 
            this.m_lblExclusionWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblExclusionWidth.AutoSize = true;
            this.m_lblExclusionWidth.Name = "m_lblExclusionWidth";
            this.m_lblExclusionWidth.Size = new System.Drawing.Size(60, 13);
            this.m_lblExclusionWidth.TabIndex = 2;
            this.m_lblExclusionWidth.Text = "Exclusion width";
            // 
            // m_tbExclusionWidth
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbExclusionWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbExclusionWidth.DataValue = dataValue2;
            this.m_tbExclusionWidth.IncrementMin = 0;
            this.m_tbExclusionWidth.IncrementPercent = 1;
            this.m_tbExclusionWidth.Name = "m_tbExclusionWidth";
            this.m_tbExclusionWidth.PrefixRange = null;
            this.m_tbExclusionWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbExclusionWidth.TabIndex = 3;
            // 
            // m_lblFitWidth
            // 
            this.m_lblFitWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblFitWidth.AutoSize = true;
            this.m_lblFitWidth.Name = "m_lblFitWidth";
            this.m_lblFitWidth.Size = new System.Drawing.Size(60, 13);
            this.m_lblFitWidth.TabIndex = 4;
            this.m_lblFitWidth.Text = "Fit width";
            // 
            // m_tbFitWidth
            // 
            dataUnit5.Metric = Metric.Metric.None;
            dataUnit5.Prefix = Metric.Prefix.Base;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000000000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Metric.Metric.None;
            dataUnit6.Prefix = Metric.Prefix.Base;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbFitWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFitWidth.DataValue = dataValue3;
            this.m_tbFitWidth.IncrementMin = 0;
            this.m_tbFitWidth.IncrementPercent = 1;
            this.m_tbFitWidth.Name = "m_tbFitWidth";
            this.m_tbFitWidth.PrefixRange = null;
            this.m_tbFitWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbFitWidth.TabIndex = 5;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAverage.AutoSize = true;
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(60, 13);
            this.m_lblAverage.TabIndex = 6;
            this.m_lblAverage.Text = "Snap-in";
            // 
            // m_tbAverage
            // 
            this.m_tbAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbAverage.Name = "m_tbAverage";
            this.m_tbAverage.ReadOnly = true;
            this.m_tbAverage.Size = new System.Drawing.Size(104, 20);
            this.m_tbAverage.TabIndex = 7;
            // 
            // m_lblStandardDeviation
            // 
            this.m_lblStandardDeviation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblStandardDeviation.AutoSize = true;
            this.m_lblStandardDeviation.Name = "m_lblStandardDeviation";
            this.m_lblStandardDeviation.Size = new System.Drawing.Size(60, 13);
            this.m_lblStandardDeviation.TabIndex = 8;
            this.m_lblStandardDeviation.Text = "Std. deviation";
            // 
            // m_tbStandardDeviation
            // 
            this.m_tbStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbStandardDeviation.Name = "m_tbStandardDeviation";
            this.m_tbStandardDeviation.ReadOnly = true;
            this.m_tbStandardDeviation.Size = new System.Drawing.Size(104, 20);
            this.m_tbStandardDeviation.TabIndex = 9;
            // 
            // m_lblSlopeLeftAverage
            // 
            this.m_lblSlopeLeftAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSlopeLeftAverage.AutoSize = true;
            this.m_lblSlopeLeftAverage.Name = "m_lblSlopeLeftAverage";
            this.m_lblSlopeLeftAverage.Size = new System.Drawing.Size(60, 13);
            this.m_lblSlopeLeftAverage.TabIndex = 10;
            this.m_lblSlopeLeftAverage.Text = "Left slope";
            // 
            // m_tbSlopeLeftAverage
            // 
            this.m_tbSlopeLeftAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSlopeLeftAverage.Name = "m_tbSlopeLeftAverage";
            this.m_tbSlopeLeftAverage.ReadOnly = true;
            this.m_tbSlopeLeftAverage.Size = new System.Drawing.Size(104, 20);
            this.m_tbSlopeLeftAverage.TabIndex = 11;
            // 
            // m_lblSlopeLeftStdDev
            // 
            this.m_lblSlopeLeftStdDev.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSlopeLeftStdDev.AutoSize = true;
            this.m_lblSlopeLeftStdDev.Name = "m_lblSlopeLeftStdDev";
            this.m_lblSlopeLeftStdDev.Size = new System.Drawing.Size(60, 13);
            this.m_lblSlopeLeftStdDev.TabIndex = 12;
            this.m_lblSlopeLeftStdDev.Text = "Left std. dev.";
            // 
            // m_tbSlopeLeftStdDev
            // 
            this.m_tbSlopeLeftStdDev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSlopeLeftStdDev.Name = "m_tbSlopeLeftStdDev";
            this.m_tbSlopeLeftStdDev.ReadOnly = true;
            this.m_tbSlopeLeftStdDev.Size = new System.Drawing.Size(104, 20);
            this.m_tbSlopeLeftStdDev.TabIndex = 13;
            // 
            // m_lblSlopeRightAverage
            // 
            this.m_lblSlopeRightAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSlopeRightAverage.AutoSize = true;
            this.m_lblSlopeRightAverage.Name = "m_lblSlopeRightAverage";
            this.m_lblSlopeRightAverage.Size = new System.Drawing.Size(60, 13);
            this.m_lblSlopeRightAverage.TabIndex = 14;
            this.m_lblSlopeRightAverage.Text = "Right slope";
            // 
            // m_tbSlopeRightAverage
            // 
            this.m_tbSlopeRightAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSlopeRightAverage.Name = "m_tbSlopeRightAverage";
            this.m_tbSlopeRightAverage.ReadOnly = true;
            this.m_tbSlopeRightAverage.Size = new System.Drawing.Size(104, 20);
            this.m_tbSlopeRightAverage.TabIndex = 15;
            // 
            // m_lblSlopeRightStdDev
            // 
            this.m_lblSlopeRightStdDev.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSlopeRightStdDev.AutoSize = true;
            this.m_lblSlopeRightStdDev.Name = "m_lblSlopeRightStdDev";
            this.m_lblSlopeRightStdDev.Size = new System.Drawing.Size(60, 13);
            this.m_lblSlopeRightStdDev.TabIndex = 16;
            this.m_lblSlopeRightStdDev.Text = "Right std. dev.";
            // 
            // m_tbSlopeRightStdDev
            // 
            this.m_tbSlopeRightStdDev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSlopeRightStdDev.Name = "m_tbSlopeRightStdDev";
            this.m_tbSlopeRightStdDev.ReadOnly = true;
            this.m_tbSlopeRightStdDev.Size = new System.Drawing.Size(104, 20);
            this.m_tbSlopeRightStdDev.TabIndex = 17;
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 6;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblAverages, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverages, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblAverage, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverage, 3, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblStandardDeviation, 4, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbStandardDeviation, 5, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblExclusionWidth, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbExclusionWidth, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSlopeLeftAverage, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSlopeLeftAverage, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSlopeLeftStdDev, 4, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSlopeLeftStdDev, 5, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblFitWidth, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbFitWidth, 1, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSlopeRightAverage, 2, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSlopeRightAverage, 3, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSlopeRightStdDev, 4, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSlopeRightStdDev, 5, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(543, 78);
            this.m_tblLayoutMain.TabIndex = 18;
            // 
            // ControlSnapIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlSnapIn";
            this.Size = new System.Drawing.Size(546, 81);
            this.Load += new System.EventHandler(this.ControlSnapIn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbExclusionWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFitWidth)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblAverages;
        private Metric.DataTextBox m_tbAverages;
        private System.Windows.Forms.Label m_lblExclusionWidth;
        private Metric.DataTextBox m_tbExclusionWidth;
        private System.Windows.Forms.Label m_lblFitWidth;
        private Metric.DataTextBox m_tbFitWidth;
        private System.Windows.Forms.Label m_lblAverage;
        private System.Windows.Forms.TextBox m_tbAverage;
        private System.Windows.Forms.Label m_lblStandardDeviation;
        private System.Windows.Forms.TextBox m_tbStandardDeviation;
        private System.Windows.Forms.Label m_lblSlopeLeftAverage;
        private System.Windows.Forms.TextBox m_tbSlopeLeftAverage;
        private System.Windows.Forms.Label m_lblSlopeLeftStdDev;
        private System.Windows.Forms.TextBox m_tbSlopeLeftStdDev;
        private System.Windows.Forms.Label m_lblSlopeRightAverage;
        private System.Windows.Forms.TextBox m_tbSlopeRightAverage;
        private System.Windows.Forms.Label m_lblSlopeRightStdDev;
        private System.Windows.Forms.TextBox m_tbSlopeRightStdDev;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
