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
            this.m_lblNumberOfComponents.AutoSize = true;
            this.m_lblNumberOfComponents.Location = new System.Drawing.Point(3, 0);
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
            this.m_tbNumberOfComponents.DataValue = dataValue1;
            this.m_tbNumberOfComponents.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbNumberOfComponents.IncrementMin = 0;
            this.m_tbNumberOfComponents.IncrementPercent = 1;
            this.m_tbNumberOfComponents.Location = new System.Drawing.Point(3, 16);
            this.m_tbNumberOfComponents.Name = "m_tbNumberOfComponents";
            this.m_tbNumberOfComponents.PrefixRange = null;
            this.m_tbNumberOfComponents.Size = new System.Drawing.Size(104, 20);
            this.m_tbNumberOfComponents.TabIndex = 1;
            // 
            // m_cbAverageInputModes
            // 
            this.m_cbAverageInputModes.AutoSize = true;
            this.m_cbAverageInputModes.Location = new System.Drawing.Point(113, 18);
            this.m_cbAverageInputModes.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbAverageInputModes.Name = "m_cbAverageInputModes";
            this.m_cbAverageInputModes.Size = new System.Drawing.Size(88, 17);
            this.m_cbAverageInputModes.TabIndex = 2;
            this.m_cbAverageInputModes.Text = "Average modes";
            this.m_cbAverageInputModes.UseVisualStyleBackColor = true;
            this.m_cbAverageInputModes.CheckedChanged += new System.EventHandler(this.m_cbAverageInputModes_CheckedChanged);
            // 
            // m_cbZeroBaseline
            // 
            this.m_cbZeroBaseline.AutoSize = true;
            this.m_cbZeroBaseline.Location = new System.Drawing.Point(223, 18);
            this.m_cbZeroBaseline.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbZeroBaseline.Name = "m_cbZeroBaseline";
            this.m_cbZeroBaseline.Size = new System.Drawing.Size(88, 17);
            this.m_cbZeroBaseline.TabIndex = 3;
            this.m_cbZeroBaseline.Text = "Zero baseline";
            this.m_cbZeroBaseline.UseVisualStyleBackColor = true;
            this.m_cbZeroBaseline.CheckedChanged += new System.EventHandler(this.m_cbZeroBaseline_CheckedChanged);
            // 
            // m_cbNormalizeHeight
            // 
            this.m_cbNormalizeHeight.AutoSize = true;
            this.m_cbNormalizeHeight.Location = new System.Drawing.Point(333, 18);
            this.m_cbNormalizeHeight.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbNormalizeHeight.Name = "m_cbNormalizeHeight";
            this.m_cbNormalizeHeight.Size = new System.Drawing.Size(88, 17);
            this.m_cbNormalizeHeight.TabIndex = 4;
            this.m_cbNormalizeHeight.Text = "Normalize height";
            this.m_cbNormalizeHeight.UseVisualStyleBackColor = true;
            this.m_cbNormalizeHeight.CheckedChanged += new System.EventHandler(this.m_cbNormalizeHeight_CheckedChanged);
            // 
            // m_cbSpectraPositive
            // 
            this.m_cbSpectraPositive.AutoSize = true;
            this.m_cbSpectraPositive.Checked = true;
            this.m_cbSpectraPositive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbSpectraPositive.Location = new System.Drawing.Point(443, 18);
            this.m_cbSpectraPositive.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbSpectraPositive.Name = "m_cbSpectraPositive";
            this.m_cbSpectraPositive.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraPositive.TabIndex = 5;
            this.m_cbSpectraPositive.Text = "Spectra positive";
            this.m_cbSpectraPositive.UseVisualStyleBackColor = true;
            this.m_cbSpectraPositive.CheckedChanged += new System.EventHandler(this.m_cbSpectraPositive_CheckedChanged);
            // 
            // m_cbSpectraUnimodal
            // 
            this.m_cbSpectraUnimodal.AutoSize = true;
            this.m_cbSpectraUnimodal.Location = new System.Drawing.Point(553, 18);
            this.m_cbSpectraUnimodal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbSpectraUnimodal.Name = "m_cbSpectraUnimodal";
            this.m_cbSpectraUnimodal.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraUnimodal.TabIndex = 6;
            this.m_cbSpectraUnimodal.Text = "Spectra unimodal";
            this.m_cbSpectraUnimodal.UseVisualStyleBackColor = true;
            this.m_cbSpectraUnimodal.CheckedChanged += new System.EventHandler(this.m_cbSpectraUnimodal_CheckedChanged);
            // 
            // m_cbSpectraClosure
            // 
            this.m_cbSpectraClosure.AutoSize = true;
            this.m_cbSpectraClosure.Location = new System.Drawing.Point(663, 18);
            this.m_cbSpectraClosure.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbSpectraClosure.Name = "m_cbSpectraClosure";
            this.m_cbSpectraClosure.Size = new System.Drawing.Size(88, 17);
            this.m_cbSpectraClosure.TabIndex = 7;
            this.m_cbSpectraClosure.Text = "Spectra closure";
            this.m_cbSpectraClosure.UseVisualStyleBackColor = true;
            this.m_cbSpectraClosure.CheckedChanged += new System.EventHandler(this.m_cbSpectraClosure_CheckedChanged);
            // 
            // m_cbConcentrationsPositive
            // 
            this.m_cbConcentrationsPositive.AutoSize = true;
            this.m_cbConcentrationsPositive.Checked = true;
            this.m_cbConcentrationsPositive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbConcentrationsPositive.Location = new System.Drawing.Point(773, 18);
            this.m_cbConcentrationsPositive.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbConcentrationsPositive.Name = "m_cbConcentrationsPositive";
            this.m_cbConcentrationsPositive.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsPositive.TabIndex = 8;
            this.m_cbConcentrationsPositive.Text = "Conc. positive";
            this.m_cbConcentrationsPositive.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsPositive.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsPositive_CheckedChanged);
            // 
            // m_cbConcentrationsUnimodal
            // 
            this.m_cbConcentrationsUnimodal.AutoSize = true;
            this.m_cbConcentrationsUnimodal.Location = new System.Drawing.Point(883, 18);
            this.m_cbConcentrationsUnimodal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbConcentrationsUnimodal.Name = "m_cbConcentrationsUnimodal";
            this.m_cbConcentrationsUnimodal.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsUnimodal.TabIndex = 9;
            this.m_cbConcentrationsUnimodal.Text = "Conc. unimodal";
            this.m_cbConcentrationsUnimodal.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsUnimodal.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsUnimodal_CheckedChanged);
            // 
            // m_cbConcentrationsClosure
            // 
            this.m_cbConcentrationsClosure.AutoSize = true;
            this.m_cbConcentrationsClosure.Location = new System.Drawing.Point(993, 18);
            this.m_cbConcentrationsClosure.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbConcentrationsClosure.Name = "m_cbConcentrationsClosure";
            this.m_cbConcentrationsClosure.Size = new System.Drawing.Size(88, 17);
            this.m_cbConcentrationsClosure.TabIndex = 10;
            this.m_cbConcentrationsClosure.Text = "Conc. closure";
            this.m_cbConcentrationsClosure.UseVisualStyleBackColor = true;
            this.m_cbConcentrationsClosure.CheckedChanged += new System.EventHandler(this.m_cbConcentrationsClosure_CheckedChanged);
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.ColumnCount = 11;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblLayoutMain.Controls.Add(this.m_lblNumberOfComponents, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbNumberOfComponents, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbAverageInputModes, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbZeroBaseline, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbNormalizeHeight, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraPositive, 4, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraUnimodal, 5, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbSpectraClosure, 6, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsPositive, 7, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsUnimodal, 8, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbConcentrationsClosure, 9, 1);
            this.m_tblLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblLayoutMain.Size = new System.Drawing.Size(700, 69);
            this.m_tblLayoutMain.TabIndex = 11;
            // 
            // ControlMCR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlMCR";
            this.Size = new System.Drawing.Size(700, 69);
            this.Load += new System.EventHandler(this.ControlMCR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbNumberOfComponents)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);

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
