namespace Lorvovia.PlugIns.Analysis {
    partial class ControlABScaledOp {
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
            this.m_rbAB = new System.Windows.Forms.RadioButton();
            this.m_rbBA = new System.Windows.Forms.RadioButton();
            this.m_lblScaleA = new System.Windows.Forms.Label();
            this.m_tbScaleA = new Metric.DataTextBox();
            this.m_lblScaleB = new System.Windows.Forms.Label();
            this.m_tbScaleB = new Metric.DataTextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleB)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_rbAB
            // 
            this.m_rbAB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbAB.AutoSize = true;
            this.m_rbAB.Checked = true;
            this.m_rbAB.Name = "m_rbAB";
            this.m_rbAB.Size = new System.Drawing.Size(88, 17);
            this.m_rbAB.TabIndex = 0;
            this.m_rbAB.Text = "A op B";
            this.m_rbAB.UseVisualStyleBackColor = true;
            this.m_rbAB.CheckedChanged += new System.EventHandler(this.m_rbAB_CheckedChanged);
            // 
            // m_rbBA
            // 
            this.m_rbBA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_rbBA.AutoSize = true;
            this.m_rbBA.Name = "m_rbBA";
            this.m_rbBA.Size = new System.Drawing.Size(88, 17);
            this.m_rbBA.TabIndex = 1;
            this.m_rbBA.Text = "B op A";
            this.m_rbBA.UseVisualStyleBackColor = true;
            this.m_rbBA.CheckedChanged += new System.EventHandler(this.m_rbBA_CheckedChanged);
            // 
            // m_lblScaleA
            // 
            this.m_lblScaleA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblScaleA.AutoSize = true;
            this.m_lblScaleA.Name = "m_lblScaleA";
            this.m_lblScaleA.Size = new System.Drawing.Size(60, 13);
            this.m_lblScaleA.TabIndex = 2;
            this.m_lblScaleA.Text = "Scale A";
            // 
            // m_tbScaleA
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
            dataValue1.Value = 1D;
            this.m_tbScaleA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbScaleA.DataValue = dataValue1;
            this.m_tbScaleA.IncrementMin = 0;
            this.m_tbScaleA.IncrementPercent = 1;
            this.m_tbScaleA.Name = "m_tbScaleA";
            this.m_tbScaleA.PrefixRange = null;
            this.m_tbScaleA.Size = new System.Drawing.Size(104, 20);
            this.m_tbScaleA.TabIndex = 3;
            // 
            // m_lblScaleB
            // 
            this.m_lblScaleB.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblScaleB.AutoSize = true;
            this.m_lblScaleB.Name = "m_lblScaleB";
            this.m_lblScaleB.Size = new System.Drawing.Size(60, 13);
            this.m_lblScaleB.TabIndex = 4;
            this.m_lblScaleB.Text = "Scale B";
            // 
            // m_tbScaleB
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
            dataValue2.Value = 1D;
            this.m_tbScaleB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbScaleB.DataValue = dataValue2;
            this.m_tbScaleB.IncrementMin = 0;
            this.m_tbScaleB.IncrementPercent = 1;
            this.m_tbScaleB.Name = "m_tbScaleB";
            this.m_tbScaleB.PrefixRange = null;
            this.m_tbScaleB.Size = new System.Drawing.Size(104, 20);
            this.m_tbScaleB.TabIndex = 5;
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
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 3;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblScaleA, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbScaleA, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_rbAB, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblScaleB, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbScaleB, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_rbBA, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(295, 78);
            this.m_tblLayoutMain.TabIndex = 8;
            // 
            // ControlABScaledOp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlABScaledOp";
            this.Size = new System.Drawing.Size(298, 81);
            this.Load += new System.EventHandler(this.ControlABScaledOp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbScaleB)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton m_rbAB;
        private System.Windows.Forms.RadioButton m_rbBA;
        private System.Windows.Forms.Label m_lblScaleA;
        private Metric.DataTextBox m_tbScaleA;
        private System.Windows.Forms.Label m_lblScaleB;
        private Metric.DataTextBox m_tbScaleB;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
