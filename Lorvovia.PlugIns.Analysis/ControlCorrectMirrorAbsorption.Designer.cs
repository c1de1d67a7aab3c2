namespace Lorvovia.PlugIns.Analysis {
    partial class ControlCorrectMirrorAbsorption {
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
            this.m_lblAttenuatorAngle = new System.Windows.Forms.Label();
            this.m_tbAttenuatorAngle = new Metric.DataTextBox();
            this.m_lblPolarizationAngle = new System.Windows.Forms.Label();
            this.m_tbPolarizationAngle = new Metric.DataTextBox();
            this.m_lblScaleFactor = new System.Windows.Forms.Label();
            this.m_tbScaleFactor = new Metric.DataTextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAttenuatorAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarizationAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleFactor)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblAttenuatorAngle
            // 
            this.m_lblAttenuatorAngle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAttenuatorAngle.AutoSize = true;
            this.m_lblAttenuatorAngle.Name = "m_lblAttenuatorAngle";
            this.m_lblAttenuatorAngle.Size = new System.Drawing.Size(60, 13);
            this.m_lblAttenuatorAngle.TabIndex = 0;
            this.m_lblAttenuatorAngle.Text = "Attenuator angle";
            // 
            // m_tbAttenuatorAngle
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 360D;
            dataValue1.RangeMin = -360D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Metric.Metric.Degrees;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbAttenuatorAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbAttenuatorAngle.DataValue = dataValue1;
            this.m_tbAttenuatorAngle.IncrementMin = 0;
            this.m_tbAttenuatorAngle.IncrementPercent = 1;
            this.m_tbAttenuatorAngle.Name = "m_tbAttenuatorAngle";
            this.m_tbAttenuatorAngle.PrefixRange = null;
            this.m_tbAttenuatorAngle.Size = new System.Drawing.Size(104, 20);
            this.m_tbAttenuatorAngle.TabIndex = 1;
            // 
            // m_lblPolarizationAngle
            // 
            this.m_lblPolarizationAngle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPolarizationAngle.AutoSize = true;
            this.m_lblPolarizationAngle.Name = "m_lblPolarizationAngle";
            this.m_lblPolarizationAngle.Size = new System.Drawing.Size(60, 13);
            this.m_lblPolarizationAngle.TabIndex = 2;
            this.m_lblPolarizationAngle.Text = "Polarization angle";
            // 
            // m_tbPolarizationAngle
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 360D;
            dataValue2.RangeMin = -360D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.Degrees;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbPolarizationAngle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbPolarizationAngle.DataValue = dataValue2;
            this.m_tbPolarizationAngle.IncrementMin = 0;
            this.m_tbPolarizationAngle.IncrementPercent = 1;
            this.m_tbPolarizationAngle.Name = "m_tbPolarizationAngle";
            this.m_tbPolarizationAngle.PrefixRange = null;
            this.m_tbPolarizationAngle.Size = new System.Drawing.Size(104, 20);
            this.m_tbPolarizationAngle.TabIndex = 3;
            // 
            // m_lblScaleFactor
            // 
            this.m_lblScaleFactor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblScaleFactor.AutoSize = true;
            this.m_lblScaleFactor.Name = "m_lblScaleFactor";
            this.m_lblScaleFactor.Size = new System.Drawing.Size(60, 13);
            this.m_lblScaleFactor.TabIndex = 4;
            this.m_lblScaleFactor.Text = "Scale factor";
            // 
            // m_tbScaleFactor
            // 
            dataUnit5.Metric = Metric.Metric.None;
            dataUnit5.Prefix = Metric.Prefix.Base;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000000000D;
            dataValue3.RangeMin = -1000000000D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Metric.Metric.None;
            dataUnit6.Prefix = Metric.Prefix.Base;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 1D;
            this.m_tbScaleFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbScaleFactor.DataValue = dataValue3;
            this.m_tbScaleFactor.IncrementMin = 0;
            this.m_tbScaleFactor.IncrementPercent = 1;
            this.m_tbScaleFactor.Name = "m_tbScaleFactor";
            this.m_tbScaleFactor.PrefixRange = null;
            this.m_tbScaleFactor.Size = new System.Drawing.Size(104, 20);
            this.m_tbScaleFactor.TabIndex = 5;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSize = true;
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 6;
            this.m_lblName.Text = "Output name";
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(160, 20);
            this.m_tbName.TabIndex = 7;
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
            this.m_cbMakeCopy.TabIndex = 8;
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
            this.m_tblLayoutMain.Controls.Add(this.m_lblAttenuatorAngle, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAttenuatorAngle, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblPolarizationAngle, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbPolarizationAngle, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblScaleFactor, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbScaleFactor, 1, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 3);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 3);
            this.m_tblLayoutMain.Controls.Add(this.m_cbMakeCopy, 2, 3);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 4;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(345, 104);
            this.m_tblLayoutMain.TabIndex = 9;
            // 
            // ControlCorrectMirrorAbsorption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlCorrectMirrorAbsorption";
            this.Size = new System.Drawing.Size(348, 107);
            this.Load += new System.EventHandler(this.ControlCorrectMirrorAbsorption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAttenuatorAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolarizationAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleFactor)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblAttenuatorAngle;
        private Metric.DataTextBox m_tbAttenuatorAngle;
        private System.Windows.Forms.Label m_lblPolarizationAngle;
        private Metric.DataTextBox m_tbPolarizationAngle;
        private System.Windows.Forms.Label m_lblScaleFactor;
        private Metric.DataTextBox m_tbScaleFactor;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
