namespace Lorvovia.PlugIns.Analysis {
    partial class ControlGaussianWindow {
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
            this.m_lblOmega = new System.Windows.Forms.Label();
            this.m_tbOmega = new Metric.DataTextBox();
            this.m_lblOffset = new System.Windows.Forms.Label();
            this.m_tbOffset = new Metric.DataTextBox();
            this.m_cbOffsetToPeak = new System.Windows.Forms.CheckBox();
            this.m_lblWindow = new System.Windows.Forms.Label();
            this.m_pnlWindow = new System.Windows.Forms.Panel();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOmega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOffset)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblOmega
            // 
            this.m_lblOmega.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblOmega.AutoSize = true;
            this.m_lblOmega.Name = "m_lblOmega";
            this.m_lblOmega.Size = new System.Drawing.Size(60, 13);
            this.m_lblOmega.TabIndex = 0;
            this.m_lblOmega.Text = "Omega";
            // 
            // m_tbOmega
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1000000000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.2D;
            this.m_tbOmega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbOmega.DataValue = dataValue1;
            this.m_tbOmega.IncrementMin = 0;
            this.m_tbOmega.IncrementPercent = 1;
            this.m_tbOmega.Name = "m_tbOmega";
            this.m_tbOmega.PrefixRange = null;
            this.m_tbOmega.Size = new System.Drawing.Size(104, 20);
            this.m_tbOmega.TabIndex = 1;
            // 
            // m_lblOffset
            // 
            this.m_lblOffset.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblOffset.AutoSize = true;
            this.m_lblOffset.Name = "m_lblOffset";
            this.m_lblOffset.Size = new System.Drawing.Size(60, 13);
            this.m_lblOffset.TabIndex = 2;
            this.m_lblOffset.Text = "Offset";
            // 
            // m_tbOffset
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
            dataValue2.Value = 0D;
            this.m_tbOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbOffset.DataValue = dataValue2;
            this.m_tbOffset.IncrementMin = 0;
            this.m_tbOffset.IncrementPercent = 1;
            this.m_tbOffset.Name = "m_tbOffset";
            this.m_tbOffset.PrefixRange = null;
            this.m_tbOffset.Size = new System.Drawing.Size(104, 20);
            this.m_tbOffset.TabIndex = 3;
            // 
            // m_cbOffsetToPeak
            // 
            this.m_cbOffsetToPeak.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_cbOffsetToPeak.AutoSize = true;
            this.m_cbOffsetToPeak.Name = "m_cbOffsetToPeak";
            this.m_cbOffsetToPeak.Size = new System.Drawing.Size(88, 17);
            this.m_cbOffsetToPeak.TabIndex = 4;
            this.m_cbOffsetToPeak.Text = "Offset to peak";
            this.m_cbOffsetToPeak.UseVisualStyleBackColor = true;
            this.m_cbOffsetToPeak.CheckedChanged += new System.EventHandler(this.m_cbOffsetToPeak_CheckedChanged);
            // 
            // m_lblWindow
            // 
            this.m_lblWindow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblWindow.AutoSize = true;
            this.m_lblWindow.Name = "m_lblWindow";
            this.m_lblWindow.Size = new System.Drawing.Size(60, 13);
            this.m_lblWindow.TabIndex = 5;
            this.m_lblWindow.Text = "Window";
            // 
            // m_pnlWindow
            // 
            this.m_pnlWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pnlWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlWindow.Name = "m_pnlWindow";
            this.m_pnlWindow.Size = new System.Drawing.Size(160, 48);
            this.m_pnlWindow.TabIndex = 6;
            this.m_pnlWindow.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pnlWindow_Paint);
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSize = true;
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 7;
            this.m_lblName.Text = "Output name";
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(160, 20);
            this.m_tbName.TabIndex = 8;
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
            this.m_cbMakeCopy.TabIndex = 9;
            this.m_cbMakeCopy.Text = "Make a copy";
            this.m_cbMakeCopy.UseVisualStyleBackColor = true;
            this.m_cbMakeCopy.CheckedChanged += new System.EventHandler(this.m_cbMakeCopy_CheckedChanged);
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.AutoSize = true;
            this.m_tblLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tblLayoutMain.ColumnCount = 4;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.Controls.Add(this.m_lblOmega, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbOmega, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblWindow, 3, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblOffset, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbOffset, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_pnlWindow, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbOffsetToPeak, 1, 2);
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
            this.m_tblLayoutMain.SetRowSpan(this.m_pnlWindow, 3);
            this.m_tblLayoutMain.Size = new System.Drawing.Size(488, 102);
            this.m_tblLayoutMain.TabIndex = 10;
            // 
            // ControlGaussianWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlGaussianWindow";
            this.Size = new System.Drawing.Size(491, 105);
            this.Load += new System.EventHandler(this.ControlGaussianWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOmega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOffset)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblOmega;
        private Metric.DataTextBox m_tbOmega;
        private System.Windows.Forms.Label m_lblOffset;
        private Metric.DataTextBox m_tbOffset;
        private System.Windows.Forms.CheckBox m_cbOffsetToPeak;
        private System.Windows.Forms.Label m_lblWindow;
        private System.Windows.Forms.Panel m_pnlWindow;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
