namespace Lorvovia.PlugIns.Analysis {
    partial class ControlIIRLowPass {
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
            this.m_lblCutoffFreq = new System.Windows.Forms.Label();
            this.m_tbCutoffFreq = new Metric.DataTextBox();
            this.m_lblSlope = new System.Windows.Forms.Label();
            this.m_tbSlope = new Metric.DataTextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCutoffFreq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSlope)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblCutoffFreq
            // 
            this.m_lblCutoffFreq.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblCutoffFreq.AutoSize = true;
            this.m_lblCutoffFreq.Name = "m_lblCutoffFreq";
            this.m_lblCutoffFreq.Size = new System.Drawing.Size(60, 13);
            this.m_lblCutoffFreq.TabIndex = 0;
            this.m_lblCutoffFreq.Text = "Cutoff frequency";
            // 
            // m_tbCutoffFreq
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Metric.Metric.Hertz;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100D;
            this.m_tbCutoffFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbCutoffFreq.DataValue = dataValue1;
            this.m_tbCutoffFreq.IncrementMin = 0;
            this.m_tbCutoffFreq.IncrementPercent = 1;
            this.m_tbCutoffFreq.Name = "m_tbCutoffFreq";
            this.m_tbCutoffFreq.PrefixRange = null;
            this.m_tbCutoffFreq.Size = new System.Drawing.Size(104, 20);
            this.m_tbCutoffFreq.TabIndex = 1;
            // 
            // m_lblSlope
            // 
            this.m_lblSlope.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSlope.AutoSize = true;
            this.m_lblSlope.Name = "m_lblSlope";
            this.m_lblSlope.Size = new System.Drawing.Size(60, 13);
            this.m_lblSlope.TabIndex = 2;
            this.m_lblSlope.Text = "Slope";
            // 
            // m_tbSlope
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 100D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1D;
            this.m_tbSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSlope.DataValue = dataValue2;
            this.m_tbSlope.IncrementMin = 0;
            this.m_tbSlope.IncrementPercent = 1;
            this.m_tbSlope.Name = "m_tbSlope";
            this.m_tbSlope.PrefixRange = null;
            this.m_tbSlope.Size = new System.Drawing.Size(104, 20);
            this.m_tbSlope.TabIndex = 3;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSize = true;
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 4;
            this.m_lblName.Text = "Output name";
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(160, 20);
            this.m_tbName.TabIndex = 5;
            this.m_tbName.TextChanged += new System.EventHandler(this.m_tbName_TextChanged);
            // 
            // m_cbMakeCopy
            // 
            this.m_cbMakeCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbMakeCopy.AutoSize = true;
            this.m_cbMakeCopy.Checked = true;
            this.m_cbMakeCopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbMakeCopy.Name = "m_cbMakeCopy";
            this.m_cbMakeCopy.Size = new System.Drawing.Size(88, 17);
            this.m_cbMakeCopy.TabIndex = 6;
            this.m_cbMakeCopy.Text = "Make a copy";
            this.m_cbMakeCopy.UseVisualStyleBackColor = true;
            this.m_cbMakeCopy.CheckedChanged += new System.EventHandler(this.m_cbMakeCopy_CheckedChanged);
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 3;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblCutoffFreq, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbCutoffFreq, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSlope, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSlope, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_cbMakeCopy, 2, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(340, 78);
            this.m_tblLayoutMain.TabIndex = 7;
            // 
            // ControlIIRLowPass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlIIRLowPass";
            this.Size = new System.Drawing.Size(343, 81);
            this.Load += new System.EventHandler(this.ControlIIRLowPass_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCutoffFreq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSlope)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblCutoffFreq;
        private Metric.DataTextBox m_tbCutoffFreq;
        private System.Windows.Forms.Label m_lblSlope;
        private Metric.DataTextBox m_tbSlope;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
