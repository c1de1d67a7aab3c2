namespace Lorvovia.PlugIns.Analysis {
    partial class ControlSlope {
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
            this.m_lblRangeMin = new System.Windows.Forms.Label();
            this.m_tbRangeMin = new Metric.DataTextBox();
            this.m_lblRangeMax = new System.Windows.Forms.Label();
            this.m_tbRangeMax = new Metric.DataTextBox();
            this.m_lblAverage = new System.Windows.Forms.Label();
            this.m_tbAverage = new System.Windows.Forms.TextBox();
            this.m_lblStandardDeviation = new System.Windows.Forms.Label();
            this.m_tbStandardDeviation = new System.Windows.Forms.TextBox();
            this.m_cbFitPointsToLine = new System.Windows.Forms.CheckBox();
            this.m_cbSlopeInverse = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRangeMax)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblRangeMin
            // 
            this.m_lblRangeMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblRangeMin.AutoSize = true;
            this.m_lblRangeMin.Name = "m_lblRangeMin";
            this.m_lblRangeMin.Size = new System.Drawing.Size(60, 13);
            this.m_lblRangeMin.TabIndex = 0;
            this.m_lblRangeMin.Text = "Range min";
            // 
            // m_tbRangeMin
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000000D;
            dataValue1.RangeMin = -1000000000D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbRangeMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbRangeMin.DataValue = dataValue1;
            this.m_tbRangeMin.IncrementMin = 0;
            this.m_tbRangeMin.IncrementPercent = 1;
            this.m_tbRangeMin.Name = "m_tbRangeMin";
            this.m_tbRangeMin.PrefixRange = null;
            this.m_tbRangeMin.Size = new System.Drawing.Size(104, 20);
            this.m_tbRangeMin.TabIndex = 1;
            // 
            // m_lblRangeMax
            // 
            this.m_lblRangeMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblRangeMax.AutoSize = true;
            this.m_lblRangeMax.Name = "m_lblRangeMax";
            this.m_lblRangeMax.Size = new System.Drawing.Size(60, 13);
            this.m_lblRangeMax.TabIndex = 2;
            this.m_lblRangeMax.Text = "Range max";
            // 
            // m_tbRangeMax
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000000D;
            dataValue2.RangeMin = -1000000000D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1000D;
            this.m_tbRangeMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbRangeMax.DataValue = dataValue2;
            this.m_tbRangeMax.IncrementMin = 0;
            this.m_tbRangeMax.IncrementPercent = 1;
            this.m_tbRangeMax.Name = "m_tbRangeMax";
            this.m_tbRangeMax.PrefixRange = null;
            this.m_tbRangeMax.Size = new System.Drawing.Size(104, 20);
            this.m_tbRangeMax.TabIndex = 3;
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAverage.AutoSize = true;
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(60, 13);
            this.m_lblAverage.TabIndex = 4;
            this.m_lblAverage.Text = "Average";
            // 
            // m_tbAverage
            // 
            this.m_tbAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbAverage.Name = "m_tbAverage";
            this.m_tbAverage.ReadOnly = true;
            this.m_tbAverage.Size = new System.Drawing.Size(104, 20);
            this.m_tbAverage.TabIndex = 5;
            // 
            // m_lblStandardDeviation
            // 
            this.m_lblStandardDeviation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblStandardDeviation.AutoSize = true;
            this.m_lblStandardDeviation.Name = "m_lblStandardDeviation";
            this.m_lblStandardDeviation.Size = new System.Drawing.Size(60, 13);
            this.m_lblStandardDeviation.TabIndex = 6;
            this.m_lblStandardDeviation.Text = "Std. deviation";
            // 
            // m_tbStandardDeviation
            // 
            this.m_tbStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbStandardDeviation.Name = "m_tbStandardDeviation";
            this.m_tbStandardDeviation.ReadOnly = true;
            this.m_tbStandardDeviation.Size = new System.Drawing.Size(104, 20);
            this.m_tbStandardDeviation.TabIndex = 7;
            // 
            // m_cbFitPointsToLine
            // 
            this.m_cbFitPointsToLine.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbFitPointsToLine.AutoSize = true;
            this.m_cbFitPointsToLine.Name = "m_cbFitPointsToLine";
            this.m_cbFitPointsToLine.Size = new System.Drawing.Size(88, 17);
            this.m_cbFitPointsToLine.TabIndex = 8;
            this.m_cbFitPointsToLine.Text = "Fit points to line";
            this.m_cbFitPointsToLine.UseVisualStyleBackColor = true;
            this.m_cbFitPointsToLine.CheckedChanged += new System.EventHandler(this.m_cbFitPointsToLine_CheckedChanged);
            // 
            // m_cbSlopeInverse
            // 
            this.m_cbSlopeInverse.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbSlopeInverse.AutoSize = true;
            this.m_cbSlopeInverse.Name = "m_cbSlopeInverse";
            this.m_cbSlopeInverse.Size = new System.Drawing.Size(88, 17);
            this.m_cbSlopeInverse.TabIndex = 9;
            this.m_cbSlopeInverse.Text = "Inverse slope";
            this.m_cbSlopeInverse.UseVisualStyleBackColor = true;
            this.m_cbSlopeInverse.CheckedChanged += new System.EventHandler(this.m_cbSlopeInverse_CheckedChanged);
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 5;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblRangeMin, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbRangeMin, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblAverage, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverage, 3, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_cbFitPointsToLine, 4, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblRangeMax, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbRangeMax, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblStandardDeviation, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbStandardDeviation, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSlopeInverse, 4, 1);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(456, 52);
            this.m_tblLayoutMain.TabIndex = 10;
            // 
            // ControlSlope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlSlope";
            this.Size = new System.Drawing.Size(459, 55);
            this.Load += new System.EventHandler(this.ControlSlope_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbRangeMax)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblRangeMin;
        private Metric.DataTextBox m_tbRangeMin;
        private System.Windows.Forms.Label m_lblRangeMax;
        private Metric.DataTextBox m_tbRangeMax;
        private System.Windows.Forms.Label m_lblAverage;
        private System.Windows.Forms.TextBox m_tbAverage;
        private System.Windows.Forms.Label m_lblStandardDeviation;
        private System.Windows.Forms.TextBox m_tbStandardDeviation;
        private System.Windows.Forms.CheckBox m_cbFitPointsToLine;
        private System.Windows.Forms.CheckBox m_cbSlopeInverse;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
