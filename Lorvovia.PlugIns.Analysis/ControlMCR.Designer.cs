namespace Lorvovia.PlugIns.Analysis {
    partial class ControlMCR {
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
            this.m_lblNumberOfComponents = new System.Windows.Forms.Label();
            this.m_tbNumberOfComponents = new Metric.DataTextBox();
            this.m_cbAverageInputModes = new System.Windows.Forms.CheckBox();
            this.m_cbZeroBaseline = new System.Windows.Forms.CheckBox();
            this.m_cbNormalizeHeight = new System.Windows.Forms.CheckBox();
            this.m_cbSpectraPositive = new System.Windows.Forms.CheckBox();
            this.m_cbSpectraUnimodal = new System.Windows.Forms.CheckBox();
            this.m_cbSpectraClosure = new System.Windows.Forms.CheckBox();
            this.m_cbConcentrationsPositive = new System.Windows.Forms.CheckBox();
            this.m_cbConcentrationsUnimodal = new System.Windows.Forms.CheckBox();
            this.m_cbConcentrationsClosure = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbNumberOfComponents)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblNumberOfComponents
            // 
            this.m_lblNumberOfComponents.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblNumberOfComponents.AutoSize = true;
            this.m_lblNumberOfComponents.Name = "m_lblNumberOfComponents";
            this.m_lblNumberOfComponents.Size = new System.Drawing.Size(60, 13);
            this.m_lblNumberOfComponents.TabIndex = 0;
            this.m_lblNumberOfComponents.Text = "Components";
            // 
            // m_tbNumberOfComponents
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 1D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 2D;
            this.m_tbNumberOfComponents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbNumberOfComponents.DataValue = dataValue1;
            this.m_tbNumberOfComponents.IncrementMin = 0;
            this.m_tbNumberOfComponents.IncrementPercent = 1;
            this.m_tbNumberOfComponents.Name = "m_tbNumberOfComponents";
            this.m_tbNumberOfComponents.PrefixRange = null;
            this.m_tbNumberOfComponents.Size = new System.Drawing.Size(104, 20);
            this.m_tbNumberOfComponents.TabIndex = 1;
            // 
            // m_cbAverageInputModes
            // 
            this.m_cbAverageInputModes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbAverageInputModes.AutoSize = true;
            this.m_cbAverageInputModes.Name = "m_cbAverageInputModes";
            this.m_cbAverageInputModes.Size = new System.Drawing.Size(88, 17);
            this.m_cbAverageInputModes.TabIndex = 2;
            this.m_cbAverageInputModes.Text = "Average input modes";
            this.m_cbAverageInputModes.UseVisualStyleBackColor = true;
            this.m_cbAverageInputModes.CheckedChanged += new System.EventHandler(this.m_cbAverageInputModes_CheckedChanged);
            // 
            // m_cbZeroBaseline
            // 
            this.m_cbZeroBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbZeroBaseline.AutoSize = true;
            this.m_cbZeroBaseline.Name = "m_cbZeroBaseline";
            this.m_cbZeroBaseline.Size = new System.Drawing.Size(88, 17);
            this.m_cbZeroBaseline.TabIndex = 3;
            this.m_cbZeroBaseline.Text = "Zero baseline";
            this.m_cbZeroBaseline.UseVisualStyleBackColor = true;
            this.m_cbZeroBaseline.CheckedChanged += new System.EventHandler(this.m_cbZeroBaseline_CheckedChanged);
            // 
            // m_cbNormalizeHeight
            // 
            this.m_cbNormalizeHeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbNormalizeHeight.AutoSize = true;
            this.m_cbNormalizeHeight.Name = "m_cbNormalizeHeight";
            this.m_cbNormalizeHeight.Size = new System.Drawing.Size(88, 17);
            this.m_cbNormalizeHeight.TabIndex = 4;
            this.m_cbNormalizeHeight.Text = "Normalize height";
            this.m_cbNormalizeHeight.UseVisualStyleBackColor = true;
            this.m_cbNormalizeHeight.CheckedChanged += new System.EventHandler(this.m_cbNormalizeHeight_CheckedChanged);
            // 
            // m_cbSpectraPositive
            // 
            this.m_cbSpectraPositive.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbSpectraPositive.AutoSize = true;
            this.m_cbSpectraPositive.Checked = true;
            this.m_cbSpectraPositive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbSpectraPositive.Name = "m_cbSpectraPositive";
            this.m_cbSpectraPositive.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraPositive.TabIndex = 5;
            this.m_cbSpectraPositive.Text = "Spectra positive";
            this.m_cbSpectraPositive.UseVisualStyleBackColor = true;
            this.m_cbSpectraPositive.CheckedChanged += new System.EventHandler(this.m_cbSpectraPositive_CheckedChanged);
            // 
            // m_cbSpectraUnimodal
            // 
            this.m_cbSpectraUnimodal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbSpectraUnimodal.AutoSize = true;
            this.m_cbSpectraUnimodal.Name = "m_cbSpectraUnimodal";
            this.m_cbSpectraUnimodal.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraUnimodal.TabIndex = 6;
            this.m_cbSpectraUnimodal.Text = "Spectra unimodal";
            this.m_cbSpectraUnimodal.UseVisualStyleBackColor = true;
            this.m_cbSpectraUnimodal.CheckedChanged += new System.EventHandler(this.m_cbSpectraUnimodal_CheckedChanged);
            // 
            // m_cbSpectraClosure
            // 
            this.m_cbSpectraClosure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbSpectraClosure.AutoSize = true;
            this.m_cbSpectraClosure.Name = "m_cbSpectraClosure";
            this.m_cbSpectraClosure.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraClosure.TabIndex = 7;
            this.m_cbSpectraClosure.Text = "Spectra closure";
            this.m_cbSpectraClosure.UseVisualStyleBackColor = true;
            this.m_cbSpectraClosure.CheckedChanged += new System.EventHandler(this.m_cbSpectraClosure_CheckedChanged);
            // 
            // m_cbConcentrationsPositive
            // 
            this.m_cbConcentrationsPositive.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbConcentrationsPositive.AutoSize = true;
            this.m_cbConcentrationsPositive.Checked = true;
            this.m_cbConcentrationsPositive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbConcentrationsPositive.Name = "m_cbConcentrationsPositive";
            this.m_cbConcentrationsPositive.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsPositive.TabIndex = 8;
            this.m_cbConcentrationsPositive.Text = "Concentrations positive";
            this.m_cbConcentrationsPositive.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsPositive.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsPositive_CheckedChanged);
            // 
            // m_cbConcentrationsUnimodal
            // 
            this.m_cbConcentrationsUnimodal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbConcentrationsUnimodal.AutoSize = true;
            this.m_cbConcentrationsUnimodal.Name = "m_cbConcentrationsUnimodal";
            this.m_cbConcentrationsUnimodal.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsUnimodal.TabIndex = 9;
            this.m_cbConcentrationsUnimodal.Text = "Concentrations unimodal";
            this.m_cbConcentrationsUnimodal.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsUnimodal.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsUnimodal_CheckedChanged);
            // 
            // m_cbConcentrationsClosure
            // 
            this.m_cbConcentrationsClosure.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbConcentrationsClosure.AutoSize = true;
            this.m_cbConcentrationsClosure.Name = "m_cbConcentrationsClosure";
            this.m_cbConcentrationsClosure.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsClosure.TabIndex = 10;
            this.m_cbConcentrationsClosure.Text = "Concentrations closure";
            this.m_cbConcentrationsClosure.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsClosure.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsClosure_CheckedChanged);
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
            this.m_tblLayoutMain.Controls.Add(this.m_lblNumberOfComponents, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbNumberOfComponents, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_cbAverageInputModes, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_cbZeroBaseline, 3, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_cbNormalizeHeight, 4, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraPositive, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraUnimodal, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraClosure, 4, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsPositive, 2, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsUnimodal, 3, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsClosure, 4, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(608, 74);
            this.m_tblLayoutMain.TabIndex = 11;
            // 
            // ControlMCR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlMCR";
            this.Size = new System.Drawing.Size(611, 77);
            this.Load += new System.EventHandler(this.ControlMCR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbNumberOfComponents)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblNumberOfComponents;
        private Metric.DataTextBox m_tbNumberOfComponents;
        private System.Windows.Forms.CheckBox m_cbAverageInputModes;
        private System.Windows.Forms.CheckBox m_cbZeroBaseline;
        private System.Windows.Forms.CheckBox m_cbNormalizeHeight;
        private System.Windows.Forms.CheckBox m_cbSpectraPositive;
        private System.Windows.Forms.CheckBox m_cbSpectraUnimodal;
        private System.Windows.Forms.CheckBox m_cbSpectraClosure;
        private System.Windows.Forms.CheckBox m_cbConcentrationsPositive;
        private System.Windows.Forms.CheckBox m_cbConcentrationsUnimodal;
        private System.Windows.Forms.CheckBox m_cbConcentrationsClosure;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
