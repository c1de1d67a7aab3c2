namespace Lorvovia.PlugIns.Analysis {
    partial class ControlGain {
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
            this.m_lblGain = new System.Windows.Forms.Label();
            this.m_tbGain = new Metric.DataTextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbGain)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblGain
            // 
            this.m_lblGain.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblGain.AutoSize = true;
            this.m_lblGain.Name = "m_lblGain";
            this.m_lblGain.Size = new System.Drawing.Size(60, 13);
            this.m_lblGain.TabIndex = 0;
            this.m_lblGain.Text = "Gain";
            // 
            // m_tbGain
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
            this.m_tbGain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbGain.DataValue = dataValue1;
            this.m_tbGain.IncrementMin = 0;
            this.m_tbGain.IncrementPercent = 1;
            this.m_tbGain.Name = "m_tbGain";
            this.m_tbGain.PrefixRange = null;
            this.m_tbGain.Size = new System.Drawing.Size(104, 20);
            this.m_tbGain.TabIndex = 1;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSize = true;
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 2;
            this.m_lblName.Text = "Output name";
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(160, 20);
            this.m_tbName.TabIndex = 3;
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
            this.m_cbMakeCopy.TabIndex = 4;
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
            this.m_tblLayoutMain.Controls.Add(this.m_lblGain, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbGain, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbMakeCopy, 2, 1);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(323, 52);
            this.m_tblLayoutMain.TabIndex = 5;
            // 
            // ControlGain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlGain";
            this.Size = new System.Drawing.Size(326, 55);
            this.Load += new System.EventHandler(this.ControlGain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbGain)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblGain;
        private Metric.DataTextBox m_tbGain;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
