namespace Lorvovia.PlugIns.Analysis {
    partial class ControlSavitzkyGolay {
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
            this.m_lblPolynomialOrder = new System.Windows.Forms.Label();
            this.m_tbPolynomialOrder = new Metric.DataTextBox();
            this.m_lblSidePoints = new System.Windows.Forms.Label();
            this.m_tbSidePoints = new Metric.DataTextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolynomialOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSidePoints)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblPolynomialOrder
            // 
            this.m_lblPolynomialOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblPolynomialOrder.AutoSize = true;
            this.m_lblPolynomialOrder.Name = "m_lblPolynomialOrder";
            this.m_lblPolynomialOrder.Size = new System.Drawing.Size(60, 13);
            this.m_lblPolynomialOrder.TabIndex = 0;
            this.m_lblPolynomialOrder.Text = "Polynomial order";
            // 
            // m_tbPolynomialOrder
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 2D;
            this.m_tbPolynomialOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbPolynomialOrder.DataValue = dataValue1;
            this.m_tbPolynomialOrder.IncrementMin = 0;
            this.m_tbPolynomialOrder.IncrementPercent = 1;
            this.m_tbPolynomialOrder.Name = "m_tbPolynomialOrder";
            this.m_tbPolynomialOrder.PrefixRange = null;
            this.m_tbPolynomialOrder.Size = new System.Drawing.Size(104, 20);
            this.m_tbPolynomialOrder.TabIndex = 1;
            // 
            // m_lblSidePoints
            // 
            this.m_lblSidePoints.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSidePoints.AutoSize = true;
            this.m_lblSidePoints.Name = "m_lblSidePoints";
            this.m_lblSidePoints.Size = new System.Drawing.Size(60, 13);
            this.m_lblSidePoints.TabIndex = 2;
            this.m_lblSidePoints.Text = "Side points";
            // 
            // m_tbSidePoints
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000D;
            dataValue2.RangeMin = 1D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 5D;
            this.m_tbSidePoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSidePoints.DataValue = dataValue2;
            this.m_tbSidePoints.IncrementMin = 0;
            this.m_tbSidePoints.IncrementPercent = 1;
            this.m_tbSidePoints.Name = "m_tbSidePoints";
            this.m_tbSidePoints.PrefixRange = null;
            this.m_tbSidePoints.Size = new System.Drawing.Size(104, 20);
            this.m_tbSidePoints.TabIndex = 3;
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
            this.m_tblLayoutMain.Controls.Add(this.m_lblPolynomialOrder, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbPolynomialOrder, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblSidePoints, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbSidePoints, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_cbMakeCopy, 2, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(341, 78);
            this.m_tblLayoutMain.TabIndex = 7;
            // 
            // ControlSavitzkyGolay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlSavitzkyGolay";
            this.Size = new System.Drawing.Size(344, 81);
            this.Load += new System.EventHandler(this.ControlSavitzkyGolay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbPolynomialOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbSidePoints)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblPolynomialOrder;
        private Metric.DataTextBox m_tbPolynomialOrder;
        private System.Windows.Forms.Label m_lblSidePoints;
        private Metric.DataTextBox m_tbSidePoints;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
