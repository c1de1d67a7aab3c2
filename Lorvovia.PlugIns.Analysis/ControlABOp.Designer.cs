namespace Lorvovia.PlugIns.Analysis {
    partial class ControlABOp {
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
            this.m_rbAB = new System.Windows.Forms.RadioButton();
            this.m_rbBA = new System.Windows.Forms.RadioButton();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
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
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 2;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_rbAB, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_rbBA, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 1, 2);
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(235, 74);
            this.m_tblLayoutMain.TabIndex = 4;
            // 
            // ControlABOp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlABOp";
            this.Size = new System.Drawing.Size(238, 77);
            this.Load += new System.EventHandler(this.ControlABOp_Load);
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton m_rbAB;
        private System.Windows.Forms.RadioButton m_rbBA;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
