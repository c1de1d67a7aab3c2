namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Provides static output for a direct-AFM instrument setup
    /// (currently CAFM only)
    /// </summary>
    public partial class ControlPanelDirectOutput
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbCAFM = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbCAFMBias = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_rbCAFMGainLow = new System.Windows.Forms.RadioButton();
            this.m_rbCAFMGainHigh = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbCAFM.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCAFMBias)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbCAFM, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(175, 78);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_gbCAFM
            // 
            this.m_gbCAFM.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbCAFM.CanCollapse = false;
            this.m_gbCAFM.CanResize = false;
            this.m_gbCAFM.CollapseWidth = 15;
            this.m_gbCAFM.Controls.Add(this.tableLayoutPanel3);
            this.m_gbCAFM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbCAFM.Expanded = true;
            this.m_gbCAFM.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Persistent;
            this.m_gbCAFM.FillColor = System.Drawing.Color.LightGray;
            this.m_gbCAFM.Location = new System.Drawing.Point(3, 3);
            this.m_gbCAFM.MinimumExpandWidth = 20;
            this.m_gbCAFM.Name = "m_gbCAFM";
            this.m_gbCAFM.Padding = new System.Windows.Forms.Padding(6, 3, 6, 9);
            this.m_gbCAFM.Size = new System.Drawing.Size(169, 72);
            this.m_gbCAFM.TabIndex = 0;
            this.m_gbCAFM.TabStop = false;
            this.m_gbCAFM.Text = "Conductive-AFM";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.m_tbCAFMBias, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_rbCAFMGainLow, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_rbCAFMGainHigh, 2, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(156, 49);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // m_tbCAFMBias
            // 
            this.tableLayoutPanel3.SetColumnSpan(this.m_tbCAFMBias, 2);
            dataUnit1.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.NONE;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 10D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.VOLT;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.NONE;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbCAFMBias.DataValue = dataValue1;
            this.m_tbCAFMBias.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbCAFMBias.IncrementPercent = 1D;
            this.m_tbCAFMBias.Location = new System.Drawing.Point(52, 0);
            this.m_tbCAFMBias.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_tbCAFMBias.Name = "m_tbCAFMBias";
            this.m_tbCAFMBias.PrefixRange = null;
            this.m_tbCAFMBias.Size = new System.Drawing.Size(104, 20);
            this.m_tbCAFMBias.TabIndex = 1;
            this.m_tbCAFMBias.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbCAFMBias_ValueUpdated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bias";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 26);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Gain";
            // 
            // m_rbCAFMGainLow
            // 
            this.m_rbCAFMGainLow.AutoSize = true;
            this.m_rbCAFMGainLow.Checked = true;
            this.m_rbCAFMGainLow.Location = new System.Drawing.Point(55, 26);
            this.m_rbCAFMGainLow.Name = "m_rbCAFMGainLow";
            this.m_rbCAFMGainLow.Size = new System.Drawing.Size(45, 17);
            this.m_rbCAFMGainLow.TabIndex = 3;
            this.m_rbCAFMGainLow.TabStop = true;
            this.m_rbCAFMGainLow.Text = "Low";
            this.m_rbCAFMGainLow.UseVisualStyleBackColor = true;
            this.m_rbCAFMGainLow.CheckedChanged += new System.EventHandler(this.m_rbCAFMGainLow_CheckedChanged);
            // 
            // m_rbCAFMGainHigh
            // 
            this.m_rbCAFMGainHigh.AutoSize = true;
            this.m_rbCAFMGainHigh.Location = new System.Drawing.Point(106, 26);
            this.m_rbCAFMGainHigh.Name = "m_rbCAFMGainHigh";
            this.m_rbCAFMGainHigh.Size = new System.Drawing.Size(47, 17);
            this.m_rbCAFMGainHigh.TabIndex = 4;
            this.m_rbCAFMGainHigh.Text = "High";
            this.m_rbCAFMGainHigh.UseVisualStyleBackColor = true;
            // 
            // ControlPanelCAFM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(177, 92);
            this.Name = "ControlPanelCAFM";
            this.Size = new System.Drawing.Size(177, 92);
            this.Title = "Output";
            this.TitleColor = System.Drawing.Color.Olive;
            this.TitleTextColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.ControlPanelCAFM_Load);
            this.VisibleChanged += new System.EventHandler(this.ControlPanelCAFM_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_gbCAFM.ResumeLayout(false);
            this.m_gbCAFM.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCAFMBias)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbCAFM;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Lorvovia.Metric.DataTextBox m_tbCAFMBias;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton m_rbCAFMGainLow;
        private System.Windows.Forms.RadioButton m_rbCAFMGainHigh;
    }
}
