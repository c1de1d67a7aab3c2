namespace Lorvovia.PlugIns.Analysis {
    partial class ControlMultiPeakFind {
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
            this.m_lblAverages = new System.Windows.Forms.Label();
            this.m_tbAverages = new Metric.DataTextBox();
            this.m_lblMinAmplitude = new System.Windows.Forms.Label();
            this.m_tbMinAmplitude = new Metric.DataTextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinAmplitude)).BeginInit();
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
            // m_lblMinAmplitude
            // 
            this.m_lblMinAmplitude.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblMinAmplitude.AutoSize = true;
            this.m_lblMinAmplitude.Name = "m_lblMinAmplitude";
            this.m_lblMinAmplitude.Size = new System.Drawing.Size(60, 13);
            this.m_lblMinAmplitude.TabIndex = 2;
            this.m_lblMinAmplitude.Text = "Min. amplitude";
            // 
            // m_tbMinAmplitude
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbMinAmplitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbMinAmplitude.DataValue = dataValue2;
            this.m_tbMinAmplitude.IncrementMin = 0;
            this.m_tbMinAmplitude.IncrementPercent = 1;
            this.m_tbMinAmplitude.Name = "m_tbMinAmplitude";
            this.m_tbMinAmplitude.PrefixRange = null;
            this.m_tbMinAmplitude.Size = new System.Drawing.Size(104, 20);
            this.m_tbMinAmplitude.TabIndex = 3;
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 2;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblAverages, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverages, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblMinAmplitude, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbMinAmplitude, 1, 1);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(186, 52);
            this.m_tblLayoutMain.TabIndex = 4;
            // 
            // ControlMultiPeakFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlMultiPeakFind";
            this.Size = new System.Drawing.Size(189, 55);
            this.Load += new System.EventHandler(this.ControlMultiPeakFind_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMinAmplitude)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblAverages;
        private Metric.DataTextBox m_tbAverages;
        private System.Windows.Forms.Label m_lblMinAmplitude;
        private Metric.DataTextBox m_tbMinAmplitude;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
