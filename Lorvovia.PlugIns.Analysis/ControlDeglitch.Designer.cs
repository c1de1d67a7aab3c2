namespace Lorvovia.PlugIns.Analysis {
    partial class ControlDeglitch {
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
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_cbMakeCopy = new System.Windows.Forms.CheckBox();
            this.m_lblIntensity = new System.Windows.Forms.Label();
            this.m_lblExclusion = new System.Windows.Forms.Label();
            this.m_lblWidth = new System.Windows.Forms.Label();
            this.m_btAdd = new System.Windows.Forms.Button();
            this.m_btRemove = new System.Windows.Forms.Button();
            this.m_tbarAverages = new System.Windows.Forms.TrackBar();
            this.m_tbAverages = new Metric.DataTextBox();
            this.m_tbCursorWidth = new Metric.DataTextBox();
            this.m_tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbarAverages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCursorWidth)).BeginInit();
            this.m_tblLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbName
            // 
            this.m_tbName.Location = new System.Drawing.Point(133, 16);
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(278, 20);
            this.m_tbName.TabIndex = 4;
            this.m_tbName.TextChanged += new System.EventHandler(this.m_tbName_TextChanged);
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(133, 0);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(68, 13);
            this.m_lblName.TabIndex = 7;
            this.m_lblName.Text = "Output name";
            // 
            // m_cbMakeCopy
            // 
            this.m_cbMakeCopy.AutoSize = true;
            this.m_cbMakeCopy.Checked = true;
            this.m_cbMakeCopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbMakeCopy.Location = new System.Drawing.Point(417, 18);
            this.m_cbMakeCopy.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.m_cbMakeCopy.Name = "m_cbMakeCopy";
            this.m_cbMakeCopy.Size = new System.Drawing.Size(88, 17);
            this.m_cbMakeCopy.TabIndex = 8;
            this.m_cbMakeCopy.Text = "Make a copy";
            this.m_cbMakeCopy.UseVisualStyleBackColor = true;
            this.m_cbMakeCopy.CheckedChanged += new System.EventHandler(this.m_cbMakeCopy_CheckedChanged);
            // 
            // m_lblIntensity
            // 
            this.m_lblIntensity.AutoSize = true;
            this.m_lblIntensity.Location = new System.Drawing.Point(3, 0);
            this.m_lblIntensity.Name = "m_lblIntensity";
            this.m_lblIntensity.Size = new System.Drawing.Size(46, 13);
            this.m_lblIntensity.TabIndex = 10;
            this.m_lblIntensity.Text = "Intensity";
            // 
            // m_tbarAverages
            // 
            this.m_tbarAverages.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbarAverages.Location = new System.Drawing.Point(3, 16);
            this.m_tbarAverages.Maximum = 100;
            this.m_tbarAverages.Minimum = 1;
            this.m_tbarAverages.Name = "m_tbarAverages";
            this.m_tbarAverages.Size = new System.Drawing.Size(104, 24);
            this.m_tbarAverages.TabIndex = 9;
            this.m_tbarAverages.TickFrequency = 10;
            this.m_tbarAverages.Value = 20;
            this.m_tbarAverages.Scroll += new System.EventHandler(this.m_tbarIntensity_Scroll);
            // 
            // m_tbAverages
            // 
            dataUnit1.Metric = Metric.Metric.None;
            dataUnit1.Prefix = Metric.Prefix.Base;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = 1D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Metric.Metric.None;
            dataUnit2.Prefix = Metric.Prefix.Base;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 20D;
            this.m_tbAverages.DataValue = dataValue1;
            this.m_tbAverages.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbAverages.IncrementBehavior = Metric.DataTextBox.IncrementType.PercentValue;
            this.m_tbAverages.IncrementMin = 0;
            this.m_tbAverages.IncrementPercent = 1;
            this.m_tbAverages.Location = new System.Drawing.Point(3, 46);
            this.m_tbAverages.Name = "m_tbAverages";
            this.m_tbAverages.PrefixRange = null;
            this.m_tbAverages.Size = new System.Drawing.Size(104, 20);
            this.m_tbAverages.TabIndex = 13;
            // 
            // m_lblExclusion
            // 
            this.m_lblExclusion.AutoSize = true;
            this.m_lblExclusion.Location = new System.Drawing.Point(3, 0);
            this.m_lblExclusion.Name = "m_lblExclusion";
            this.m_lblExclusion.Size = new System.Drawing.Size(46, 13);
            this.m_lblExclusion.TabIndex = 10;
            this.m_lblExclusion.Text = "Exclusion";
            // 
            // m_btAdd
            // 
            this.m_btAdd.Location = new System.Drawing.Point(3, 3);
            this.m_btAdd.Name = "m_btAdd";
            this.m_btAdd.Size = new System.Drawing.Size(75, 23);
            this.m_btAdd.TabIndex = 0;
            this.m_btAdd.Text = "Add";
            this.m_btAdd.UseVisualStyleBackColor = true;
            this.m_btAdd.Click += new System.EventHandler(this.Add_Click);
            // 
            // m_btRemove
            // 
            this.m_btRemove.Location = new System.Drawing.Point(3, 32);
            this.m_btRemove.Name = "m_btRemove";
            this.m_btRemove.Size = new System.Drawing.Size(75, 23);
            this.m_btRemove.TabIndex = 1;
            this.m_btRemove.Text = "Remove";
            this.m_btRemove.UseVisualStyleBackColor = true;
            this.m_btRemove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // m_lblWidth
            // 
            this.m_lblWidth.AutoSize = true;
            this.m_lblWidth.Location = new System.Drawing.Point(3, 0);
            this.m_lblWidth.Name = "m_lblWidth";
            this.m_lblWidth.Size = new System.Drawing.Size(46, 13);
            this.m_lblWidth.TabIndex = 10;
            this.m_lblWidth.Text = "Width";
            // 
            // m_tbCursorWidth
            // 
            this.m_tbCursorWidth.ConstIncrementValue = 100D;
            dataValue2.DenomUnits = dataUnit2;
            dataValue2.RangeMax = 10000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 0;
            dataUnit3.Metric = Metric.Metric.Length;
            dataUnit3.Prefix = Metric.Prefix.Nano;
            dataValue2.Units = dataUnit3;
            dataValue2.Value = 0.2D;
            this.m_tbCursorWidth.DataValue = dataValue2;
            this.m_tbCursorWidth.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbCursorWidth.IncrementBehavior = Metric.DataTextBox.IncrementType.PercentValue;
            this.m_tbCursorWidth.IncrementMin = 0;
            this.m_tbCursorWidth.IncrementPercent = 1;
            this.m_tbCursorWidth.Location = new System.Drawing.Point(3, 46);
            this.m_tbCursorWidth.Name = "m_tbCursorWidth";
            this.m_tbCursorWidth.PrefixRange = null;
            this.m_tbCursorWidth.Size = new System.Drawing.Size(104, 20);
            this.m_tbCursorWidth.TabIndex = 13;
            // 
            // m_tblLayoutMain
            // 
            this.m_tblLayoutMain.ColumnCount = 7;
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblLayoutMain.Controls.Add(this.m_lblIntensity, 0, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbAverages, 0, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_tbarAverages, 0, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_cbMakeCopy, 3, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_tbName, 2, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_lblName, 2, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_lblExclusion, 4, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_btAdd, 4, 1);
            this.m_tblLayoutMain.Controls.Add(this.m_btRemove, 4, 2);
            this.m_tblLayoutMain.Controls.Add(this.m_lblWidth, 5, 0);
            this.m_tblLayoutMain.Controls.Add(this.m_tbCursorWidth, 5, 1);
            this.m_tblLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblLayoutMain.Name = "m_tblLayoutMain";
            this.m_tblLayoutMain.RowCount = 3;
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.m_tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblLayoutMain.Size = new System.Drawing.Size(700, 69);
            this.m_tblLayoutMain.TabIndex = 14;
            // 
            // ControlDeglitch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.m_tblLayoutMain);
            this.Name = "ControlDeglitch";
            this.Size = new System.Drawing.Size(700, 69);
            this.Load += new System.EventHandler(this.ControlAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbarAverages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbAverages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbCursorWidth)).EndInit();
            this.m_tblLayoutMain.ResumeLayout(false);
            this.m_tblLayoutMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox m_tbName;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.CheckBox m_cbMakeCopy;
        private System.Windows.Forms.Label m_lblIntensity;
        private System.Windows.Forms.Label m_lblExclusion;
        private System.Windows.Forms.Label m_lblWidth;
        private System.Windows.Forms.TrackBar m_tbarAverages;
        private Metric.DataTextBox m_tbAverages;
        private Metric.DataTextBox m_tbCursorWidth;
        private System.Windows.Forms.TableLayoutPanel m_tblLayoutMain;
        private System.Windows.Forms.Button m_btAdd;
        private System.Windows.Forms.Button m_btRemove;
    }
}
