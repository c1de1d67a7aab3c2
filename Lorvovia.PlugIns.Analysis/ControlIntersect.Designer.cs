namespace Lorvovia.PlugIns.Analysis {
    partial class ControlIntersect {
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
            this.m_lblAverage = new System.Windows.Forms.Label();
            this.m_tbAverage = new System.Windows.Forms.TextBox();
            this.m_lblStandardDeviation = new System.Windows.Forms.Label();
            this.m_tbStandardDeviation = new System.Windows.Forms.TextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblAverage
            // 
            this.m_lblAverage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblAverage.AutoSize = true;
            this.m_lblAverage.Name = "m_lblAverage";
            this.m_lblAverage.Size = new System.Drawing.Size(60, 13);
            this.m_lblAverage.TabIndex = 0;
            this.m_lblAverage.Text = "Average";
            // 
            // m_tbAverage
            // 
            this.m_tbAverage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbAverage.Name = "m_tbAverage";
            this.m_tbAverage.ReadOnly = true;
            this.m_tbAverage.Size = new System.Drawing.Size(104, 20);
            this.m_tbAverage.TabIndex = 1;
            // 
            // m_lblStandardDeviation
            // 
            this.m_lblStandardDeviation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblStandardDeviation.AutoSize = true;
            this.m_lblStandardDeviation.Name = "m_lblStandardDeviation";
            this.m_lblStandardDeviation.Size = new System.Drawing.Size(60, 13);
            this.m_lblStandardDeviation.TabIndex = 2;
            this.m_lblStandardDeviation.Text = "Std. deviation";
            // 
            // m_tbStandardDeviation
            // 
            this.m_tbStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbStandardDeviation.Name = "m_tbStandardDeviation";
            this.m_tbStandardDeviation.ReadOnly = true;
            this.m_tbStandardDeviation.Size = new System.Drawing.Size(104, 20);
            this.m_tbStandardDeviation.TabIndex = 3;
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 2;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblAverage, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverage, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblStandardDeviation, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbStandardDeviation, 1, 1);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 2;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(182, 52);
            this.m_tblLayoutMain.TabIndex = 4;
            // 
            // ControlIntersect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlIntersect";
            this.Size = new System.Drawing.Size(185, 55);
            this.Load += new System.EventHandler(this.ControlIntersect_Load);
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblAverage;
        private System.Windows.Forms.TextBox m_tbAverage;
        private System.Windows.Forms.Label m_lblStandardDeviation;
        private System.Windows.Forms.TextBox m_tbStandardDeviation;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
