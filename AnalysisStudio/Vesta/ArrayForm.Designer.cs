namespace AnalysisStudio.Vesta
{
    partial class ArrayForm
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

        #region Windows Form Designer generated code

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
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
            this.m_gbArrayParms = new System.Windows.Forms.GroupBox();
            this.m_cbWithdraw = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tbBaseFileName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbVertSpacing = new Lorvovia.Metric.DataTextBox();
            this.m_tbHorzSpacing = new Lorvovia.Metric.DataTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.WidthLabel = new System.Windows.Forms.Label();
            this.m_tbHeight = new Lorvovia.Metric.DataTextBox();
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_lblCurCol = new System.Windows.Forms.Label();
            this.m_lblCurRow = new System.Windows.Forms.Label();
            this.m_btnScan = new System.Windows.Forms.Button();
            this.m_btnAbort = new System.Windows.Forms.Button();
            this.m_gbArrayParms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVertSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHorzSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbArrayParms
            // 
            this.m_gbArrayParms.Controls.Add(this.m_cbWithdraw);
            this.m_gbArrayParms.Controls.Add(this.label4);
            this.m_gbArrayParms.Controls.Add(this.m_tbBaseFileName);
            this.m_gbArrayParms.Controls.Add(this.label2);
            this.m_gbArrayParms.Controls.Add(this.label3);
            this.m_gbArrayParms.Controls.Add(this.m_tbVertSpacing);
            this.m_gbArrayParms.Controls.Add(this.m_tbHorzSpacing);
            this.m_gbArrayParms.Controls.Add(this.label1);
            this.m_gbArrayParms.Controls.Add(this.WidthLabel);
            this.m_gbArrayParms.Controls.Add(this.m_tbHeight);
            this.m_gbArrayParms.Controls.Add(this.m_tbWidth);
            this.m_gbArrayParms.Location = new System.Drawing.Point(12, 12);
            this.m_gbArrayParms.Name = "m_gbArrayParms";
            this.m_gbArrayParms.Size = new System.Drawing.Size(198, 195);
            this.m_gbArrayParms.TabIndex = 0;
            this.m_gbArrayParms.TabStop = false;
            this.m_gbArrayParms.Text = "Array Parameters";
            // 
            // m_cbWithdraw
            // 
            this.m_cbWithdraw.AutoSize = true;
            this.m_cbWithdraw.Checked = true;
            this.m_cbWithdraw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbWithdraw.Location = new System.Drawing.Point(11, 117);
            this.m_cbWithdraw.Name = "m_cbWithdraw";
            this.m_cbWithdraw.Size = new System.Drawing.Size(146, 17);
            this.m_cbWithdraw.TabIndex = 10;
            this.m_cbWithdraw.Text = "Withdraw between points";
            this.m_cbWithdraw.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Base file name";
            // 
            // m_tbBaseFileName
            // 
            this.m_tbBaseFileName.Location = new System.Drawing.Point(11, 163);
            this.m_tbBaseFileName.Name = "m_tbBaseFileName";
            this.m_tbBaseFileName.Size = new System.Drawing.Size(173, 20);
            this.m_tbBaseFileName.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(100, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Vertical spacing";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(100, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Horizontal spacing";
            // 
            // m_tbVertSpacing
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 10000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0D;
            this.m_tbVertSpacing.DataValue = dataValue1;
            this.m_tbVertSpacing.IncrementPercent = 1D;
            this.m_tbVertSpacing.Location = new System.Drawing.Point(100, 85);
            this.m_tbVertSpacing.Name = "m_tbVertSpacing";
            this.m_tbVertSpacing.PrefixRange = null;
            this.m_tbVertSpacing.Size = new System.Drawing.Size(84, 20);
            this.m_tbVertSpacing.TabIndex = 4;
            // 
            // m_tbHorzSpacing
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 10000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 1;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Length;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.Micro;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 0D;
            this.m_tbHorzSpacing.DataValue = dataValue2;
            this.m_tbHorzSpacing.IncrementPercent = 1D;
            this.m_tbHorzSpacing.Location = new System.Drawing.Point(100, 37);
            this.m_tbHorzSpacing.Name = "m_tbHorzSpacing";
            this.m_tbHorzSpacing.PrefixRange = null;
            this.m_tbHorzSpacing.Size = new System.Drawing.Size(84, 20);
            this.m_tbHorzSpacing.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Rows";
            // 
            // WidthLabel
            // 
            this.WidthLabel.AutoSize = true;
            this.WidthLabel.Location = new System.Drawing.Point(11, 21);
            this.WidthLabel.Name = "WidthLabel";
            this.WidthLabel.Size = new System.Drawing.Size(47, 13);
            this.WidthLabel.TabIndex = 2;
            this.WidthLabel.Text = "Columns";
            // 
            // m_tbHeight
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 10000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 1;
            dataUnit6.Metric = Lorvovia.Metric.Metric.None;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 1D;
            this.m_tbHeight.DataValue = dataValue3;
            this.m_tbHeight.IncrementPercent = 1D;
            this.m_tbHeight.Location = new System.Drawing.Point(11, 85);
            this.m_tbHeight.Name = "m_tbHeight";
            this.m_tbHeight.PrefixRange = null;
            this.m_tbHeight.Size = new System.Drawing.Size(67, 20);
            this.m_tbHeight.TabIndex = 3;
            // 
            // m_tbWidth
            // 
            dataUnit7.Metric = Lorvovia.Metric.Metric.None;
            dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 10000D;
            dataValue4.RangeMin = 0D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 1;
            dataUnit8.Metric = Lorvovia.Metric.Metric.None;
            dataUnit8.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 1D;
            this.m_tbWidth.DataValue = dataValue4;
            this.m_tbWidth.IncrementPercent = 1D;
            this.m_tbWidth.Location = new System.Drawing.Point(11, 37);
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.PrefixRange = null;
            this.m_tbWidth.Size = new System.Drawing.Size(67, 20);
            this.m_tbWidth.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_lblCurCol);
            this.groupBox1.Controls.Add(this.m_lblCurRow);
            this.groupBox1.Location = new System.Drawing.Point(12, 213);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 38);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Current Position";
            // 
            // m_lblCurCol
            // 
            this.m_lblCurCol.AutoSize = true;
            this.m_lblCurCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCurCol.Location = new System.Drawing.Point(102, 16);
            this.m_lblCurCol.Name = "m_lblCurCol";
            this.m_lblCurCol.Size = new System.Drawing.Size(59, 13);
            this.m_lblCurCol.TabIndex = 1;
            this.m_lblCurCol.Text = "Column 1";
            // 
            // m_lblCurRow
            // 
            this.m_lblCurRow.AutoSize = true;
            this.m_lblCurRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCurRow.Location = new System.Drawing.Point(13, 16);
            this.m_lblCurRow.Name = "m_lblCurRow";
            this.m_lblCurRow.Size = new System.Drawing.Size(43, 13);
            this.m_lblCurRow.TabIndex = 0;
            this.m_lblCurRow.Text = "Row 1";
            // 
            // m_btnScan
            // 
            this.m_btnScan.Location = new System.Drawing.Point(25, 257);
            this.m_btnScan.Name = "m_btnScan";
            this.m_btnScan.Size = new System.Drawing.Size(75, 23);
            this.m_btnScan.TabIndex = 6;
            this.m_btnScan.Text = "Scan";
            this.m_btnScan.UseVisualStyleBackColor = true;
            this.m_btnScan.Click += new System.EventHandler(this.m_btnScan_Click);
            // 
            // m_btnAbort
            // 
            this.m_btnAbort.Enabled = false;
            this.m_btnAbort.Location = new System.Drawing.Point(114, 257);
            this.m_btnAbort.Name = "m_btnAbort";
            this.m_btnAbort.Size = new System.Drawing.Size(75, 23);
            this.m_btnAbort.TabIndex = 7;
            this.m_btnAbort.Text = "Abort";
            this.m_btnAbort.UseVisualStyleBackColor = true;
            this.m_btnAbort.Click += new System.EventHandler(this.m_btnAbort_Click);
            // 
            // ArrayForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(222, 293);
            this.Controls.Add(this.m_btnAbort);
            this.Controls.Add(this.m_btnScan);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_gbArrayParms);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArrayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Array Scan";
            this.m_gbArrayParms.ResumeLayout(false);
            this.m_gbArrayParms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbVertSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHorzSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWidth)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private System.Windows.Forms.GroupBox m_gbArrayParms;
        private System.Windows.Forms.Label WidthLabel;
        private Lorvovia.Metric.DataTextBox m_tbHeight;
        private Lorvovia.Metric.DataTextBox m_tbWidth;
        private System.Windows.Forms.TextBox m_tbBaseFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Lorvovia.Metric.DataTextBox m_tbVertSpacing;
        private Lorvovia.Metric.DataTextBox m_tbHorzSpacing;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label m_lblCurCol;
        private System.Windows.Forms.Label m_lblCurRow;
        private System.Windows.Forms.Button m_btnScan;
        private System.Windows.Forms.Button m_btnAbort;
        private System.Windows.Forms.CheckBox m_cbWithdraw;
    }
}
