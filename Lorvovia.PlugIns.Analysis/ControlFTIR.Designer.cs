namespace Lorvovia.PlugIns.Analysis {
    partial class ControlFTIR {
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
            this.m_lblStartFrequency = new System.Windows.Forms.Label();
            this.m_tbStartFrequency = new Metric.DataTextBox();
            this.m_lblEndFrequency = new System.Windows.Forms.Label();
            this.m_tbEndFrequency = new Metric.DataTextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndFrequency)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblStartFrequency
            // 
            this.m_lblStartFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblStartFrequency.AutoSize = true;
            this.m_lblStartFrequency.Name = "m_lblStartFrequency";
            this.m_lblStartFrequency.Size = new System.Drawing.Size(60, 13);
            this.m_lblStartFrequency.TabIndex = 0;
            this.m_lblStartFrequency.Text = "Start";
            // 
            // m_tbStartFrequency
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Metric.Metric.Wavenumber;
            dataUnit2.Prefix = Metric.Prefix.Centi;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbStartFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbStartFrequency.DataValue = dataValue1;
            this.m_tbStartFrequency.IncrementMin = 0;
            this.m_tbStartFrequency.IncrementPercent = 1;
            this.m_tbStartFrequency.Name = "m_tbStartFrequency";
            this.m_tbStartFrequency.PrefixRange = null;
            this.m_tbStartFrequency.Size = new System.Drawing.Size(104, 20);
            this.m_tbStartFrequency.TabIndex = 1;
            // 
            // m_lblEndFrequency
            // 
            this.m_lblEndFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblEndFrequency.AutoSize = true;
            this.m_lblEndFrequency.Name = "m_lblEndFrequency";
            this.m_lblEndFrequency.Size = new System.Drawing.Size(60, 13);
            this.m_lblEndFrequency.TabIndex = 2;
            this.m_lblEndFrequency.Text = "End";
            // 
            // m_tbEndFrequency
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.Wavenumber;
            dataUnit4.Prefix = Metric.Prefix.Centi;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbEndFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbEndFrequency.DataValue = dataValue2;
            this.m_tbEndFrequency.IncrementMin = 0;
            this.m_tbEndFrequency.IncrementPercent = 1;
            this.m_tbEndFrequency.Name = "m_tbEndFrequency";
            this.m_tbEndFrequency.PrefixRange = null;
            this.m_tbEndFrequency.Size = new System.Drawing.Size(104, 20);
            this.m_tbEndFrequency.TabIndex = 3;
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 2;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblStartFrequency, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbStartFrequency, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblEndFrequency, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbEndFrequency, 1, 1);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(141, 52);
            this.m_tblLayoutMain.TabIndex = 4;
            // 
            // ControlFTIR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlFTIR";
            this.Size = new System.Drawing.Size(144, 55);
            this.Load += new System.EventHandler(this.ControlFTIR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbStartFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEndFrequency)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblStartFrequency;
        private Metric.DataTextBox m_tbStartFrequency;
        private System.Windows.Forms.Label m_lblEndFrequency;
        private Metric.DataTextBox m_tbEndFrequency;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
