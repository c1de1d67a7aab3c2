namespace Lorvovia.PlugIns.Analysis {
    partial class ControlWindowFunction {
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
            Metric.DataValue dataValue3 = new Metric.DataValue();
            Metric.DataUnit dataUnit5 = new Metric.DataUnit();
            Metric.DataUnit dataUnit6 = new Metric.DataUnit();
            this.m_lblWindowStart = new System.Windows.Forms.Label();
            this.m_tbWindowStart = new Metric.DataTextBox();
            this.m_lblWindowWidth = new System.Windows.Forms.Label();
            this.m_tbWindowWidth = new Metric.DataTextBox();
            this.m_lblEpsilon = new System.Windows.Forms.Label();
            this.m_tbEpsilon = new Metric.DataTextBox();
            this.m_lblUnits = new System.Windows.Forms.Label();
            this.m_lblWindow = new System.Windows.Forms.Label();
            this.m_pnlWindow = new System.Windows.Forms.Panel();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWindowStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWindowWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEpsilon)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblWindowStart
            // 
            this.m_lblWindowStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblWindowStart.AutoSize = true;
            this.m_lblWindowStart.Name = "m_lblWindowStart";
            this.m_lblWindowStart.Size = new System.Drawing.Size(60, 13);
            this.m_lblWindowStart.TabIndex = 0;
            this.m_lblWindowStart.Text = "Window start";
            // 
            // m_tbWindowStart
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
            dataValue1.Value = 0D;
            this.m_tbWindowStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbWindowStart.DataValue = dataValue1;
            this.m_tbWindowStart.IncrementMin = 0;
            this.m_tbWindowStart.IncrementPercent = 1;
            this.m_tbWindowStart.Name = "m_tbWindowStart";
            this.m_tbWindowStart.PrefixRange = null;
            this.m_tbWindowStart.Size = new System.Drawing.Size(104, 20);
            this.m_tbWindowStart.TabIndex = 1;
            // 
            // m_lblWindowWidth
            // 
            this.m_lblWindowWidth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblWindowWidth.AutoSize = true;
            this.m_lblWindowWidth.Name = "m_lblWindowWidth";
            this.m_lblWindowWidth.Size = new System.Drawing.Size(60, 13);
            this.m_lblWindowWidth.TabIndex = 2;
            this.m_lblWindowWidth.Text = "Window width";
            // 
            // m_tbWindowWidth
            // 
            dataUnit3.Metric = Metric.Metric.None;
            dataUnit3.Prefix = Metric.Prefix.Base;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1000000000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 4;
            dataUnit4.Metric = Metric.Metric.None;
            dataUnit4.Prefix = Metric.Prefix.Base;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1D;
            this.m_tbWindowWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbWindowWidth.DataValue = dataValue2;
            this.m_tbWindowWidth.IncrementMin = 0;
            this.m_tbWindowWidth.IncrementPercent = 1;
            this.m_tbWindowWidth.Name = "m_tbWindowWidth";
            this.m_tbWindowWidth.PrefixRange = null;
            this.m_tbWindowWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbWindowWidth.TabIndex = 3;
            // 
            // m_lblEpsilon
            // 
            this.m_lblEpsilon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblEpsilon.AutoSize = true;
            this.m_lblEpsilon.Name = "m_lblEpsilon";
            this.m_lblEpsilon.Size = new System.Drawing.Size(60, 13);
            this.m_lblEpsilon.TabIndex = 4;
            this.m_lblEpsilon.Text = "Epsilon";
            // 
            // m_tbEpsilon
            // 
            dataUnit5.Metric = Metric.Metric.None;
            dataUnit5.Prefix = Metric.Prefix.Base;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1000000000D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 4;
            dataUnit6.Metric = Metric.Metric.None;
            dataUnit6.Prefix = Metric.Prefix.Base;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0.1D;
            this.m_tbEpsilon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbEpsilon.DataValue = dataValue3;
            this.m_tbEpsilon.IncrementMin = 0;
            this.m_tbEpsilon.IncrementPercent = 1;
            this.m_tbEpsilon.Name = "m_tbEpsilon";
            this.m_tbEpsilon.PrefixRange = null;
            this.m_tbEpsilon.Size = new System.Drawing.Size(104, 20);
            this.m_tbEpsilon.TabIndex = 5;
            // 
            // m_lblUnits
            // 
            this.m_lblUnits.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblUnits.Name = "m_lblUnits";
            this.m_lblUnits.Size = new System.Drawing.Size(40, 13);
            this.m_lblUnits.TabIndex = 6;
            this.m_lblUnits.Text = "";
            // 
            // m_lblWindow
            // 
            this.m_lblWindow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblWindow.AutoSize = true;
            this.m_lblWindow.Name = "m_lblWindow";
            this.m_lblWindow.Size = new System.Drawing.Size(60, 13);
            this.m_lblWindow.TabIndex = 7;
            this.m_lblWindow.Text = "Window";
            // 
            // m_pnlWindow
            // 
            this.m_pnlWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pnlWindow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlWindow.Name = "m_pnlWindow";
            this.m_pnlWindow.Size = new System.Drawing.Size(160, 48);
            this.m_pnlWindow.TabIndex = 8;
            this.m_pnlWindow.Paint += new System.Windows.Forms.PaintEventHandler(this.m_pnlWindow_Paint);
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSize = true;
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 9;
            this.m_lblName.Text = "Output name";
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(160, 20);
            this.m_tbName.TabIndex = 10;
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
            this.m_cbMakeCopy.TabIndex = 11;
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
            this.m_tblLayoutMain.Controls.Add(this.m_lblWindowStart, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbWindowStart, 1, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblUnits, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblWindow, 3, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblWindowWidth, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbWindowWidth, 1, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_pnlWindow, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblEpsilon, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbEpsilon, 1, 2);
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
            this.m_tblLayoutMain.Size = new System.Drawing.Size(491, 104);
            this.m_tblLayoutMain.TabIndex = 12;
            // 
            // ControlWindowFunction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlWindowFunction";
            this.Size = new System.Drawing.Size(494, 107);
            this.Load += new System.EventHandler(this.ControlWindowFunction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWindowStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbWindowWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbEpsilon)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblWindowStart;
        private Metric.DataTextBox m_tbWindowStart;
        private System.Windows.Forms.Label m_lblWindowWidth;
        private Metric.DataTextBox m_tbWindowWidth;
        private System.Windows.Forms.Label m_lblEpsilon;
        private Metric.DataTextBox m_tbEpsilon;
        private System.Windows.Forms.Label m_lblUnits;
        private System.Windows.Forms.Label m_lblWindow;
        private System.Windows.Forms.Panel m_pnlWindow;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
    }
}
