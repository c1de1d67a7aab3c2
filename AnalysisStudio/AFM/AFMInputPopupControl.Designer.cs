namespace AnalysisStudio.AFM
{
    partial class AFMInputPopupControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::Lorvovia.Metric.DataValue dataValue1 = new global::Lorvovia.Metric.DataValue();
            global::Lorvovia.Metric.DataUnit dataUnit1 = new global::Lorvovia.Metric.DataUnit();
            global::Lorvovia.Metric.DataUnit dataUnit2 = new global::Lorvovia.Metric.DataUnit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblChannel = new System.Windows.Forms.Label();
            this.m_cbChannel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbInputDirection = new System.Windows.Forms.ComboBox();
            this.m_lblPalette = new System.Windows.Forms.Label();
            this.m_cbPalette = new System.Windows.Forms.ComboBox();
            this.m_lblLineFit = new System.Windows.Forms.Label();
            this.m_cbLineFit = new System.Windows.Forms.ComboBox();
            this.m_lblCaptureFit = new System.Windows.Forms.Label();
            this.m_cbCaptureFit = new System.Windows.Forms.ComboBox();
            this.m_lblZRange = new System.Windows.Forms.Label();
            this.m_tbZRange = new global::Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.m_lblChannel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_cbChannel, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_cbInputDirection, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lblPalette, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_cbPalette, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_lblLineFit, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_cbLineFit, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_lblCaptureFit, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_cbCaptureFit, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_lblZRange, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.m_tbZRange, 1, 5);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(198, 149);
            this.tableLayoutPanel2.TabIndex = 18;
            // 
            // m_lblChannel
            // 
            this.m_lblChannel.AutoSize = true;
            this.m_lblChannel.BackColor = System.Drawing.Color.Transparent;
            this.m_lblChannel.Location = new System.Drawing.Point(6, 6);
            this.m_lblChannel.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblChannel.Name = "m_lblChannel";
            this.m_lblChannel.Size = new System.Drawing.Size(46, 13);
            this.m_lblChannel.TabIndex = 5;
            this.m_lblChannel.Text = "Channel";
            // 
            // m_cbChannel
            // 
            this.m_cbChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel.FormattingEnabled = true;
            this.m_cbChannel.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbChannel.Location = new System.Drawing.Point(67, 3);
            this.m_cbChannel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbChannel.Name = "m_cbChannel";
            this.m_cbChannel.Size = new System.Drawing.Size(125, 21);
            this.m_cbChannel.TabIndex = 4;
            this.m_cbChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(6, 30);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Direction";
            // 
            // m_cbInputDirection
            // 
            this.m_cbInputDirection.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbInputDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbInputDirection.FormattingEnabled = true;
            this.m_cbInputDirection.Items.AddRange(new object[] {
            "Trace (blue)",
            "Retrace (red)"});
            this.m_cbInputDirection.Location = new System.Drawing.Point(67, 27);
            this.m_cbInputDirection.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbInputDirection.Name = "m_cbInputDirection";
            this.m_cbInputDirection.Size = new System.Drawing.Size(125, 21);
            this.m_cbInputDirection.TabIndex = 13;
            this.m_cbInputDirection.SelectedIndexChanged += new System.EventHandler(this.m_cbInputDirection_SelectedIndexChanged);
            // 
            // m_lblPalette
            // 
            this.m_lblPalette.AutoSize = true;
            this.m_lblPalette.BackColor = System.Drawing.Color.Transparent;
            this.m_lblPalette.Location = new System.Drawing.Point(6, 102);
            this.m_lblPalette.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblPalette.Name = "m_lblPalette";
            this.m_lblPalette.Size = new System.Drawing.Size(40, 13);
            this.m_lblPalette.TabIndex = 7;
            this.m_lblPalette.Text = "Palette";
            // 
            // m_cbPalette
            // 
            this.m_cbPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPalette.FormattingEnabled = true;
            this.m_cbPalette.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbPalette.Location = new System.Drawing.Point(67, 99);
            this.m_cbPalette.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbPalette.Name = "m_cbPalette";
            this.m_cbPalette.Size = new System.Drawing.Size(125, 21);
            this.m_cbPalette.TabIndex = 6;
            this.m_cbPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbPalette_SelectedIndexChanged);
            // 
            // m_lblLineFit
            // 
            this.m_lblLineFit.AutoSize = true;
            this.m_lblLineFit.BackColor = System.Drawing.Color.Transparent;
            this.m_lblLineFit.Location = new System.Drawing.Point(6, 54);
            this.m_lblLineFit.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblLineFit.Name = "m_lblLineFit";
            this.m_lblLineFit.Size = new System.Drawing.Size(38, 13);
            this.m_lblLineFit.TabIndex = 9;
            this.m_lblLineFit.Text = "Line fit";
            // 
            // m_cbLineFit
            // 
            this.m_cbLineFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbLineFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLineFit.FormattingEnabled = true;
            this.m_cbLineFit.Items.AddRange(new object[] {
            "None",
            "Offset",
            "Line"});
            this.m_cbLineFit.Location = new System.Drawing.Point(67, 51);
            this.m_cbLineFit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbLineFit.Name = "m_cbLineFit";
            this.m_cbLineFit.Size = new System.Drawing.Size(125, 21);
            this.m_cbLineFit.TabIndex = 8;
            this.m_cbLineFit.SelectedIndexChanged += new System.EventHandler(this.m_cbLineFit_SelectedIndexChanged);
            // 
            // m_lblCaptureFit
            // 
            this.m_lblCaptureFit.AutoSize = true;
            this.m_lblCaptureFit.BackColor = System.Drawing.Color.Transparent;
            this.m_lblCaptureFit.Location = new System.Drawing.Point(6, 78);
            this.m_lblCaptureFit.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblCaptureFit.Name = "m_lblCaptureFit";
            this.m_lblCaptureFit.Size = new System.Drawing.Size(55, 13);
            this.m_lblCaptureFit.TabIndex = 16;
            this.m_lblCaptureFit.Text = "Capture fit";
            // 
            // m_cbCaptureFit
            // 
            this.m_cbCaptureFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbCaptureFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCaptureFit.FormattingEnabled = true;
            this.m_cbCaptureFit.Items.AddRange(new object[] {
            "None",
            "Offset",
            "Plane Fit",
            "Line Fit"});
            this.m_cbCaptureFit.Location = new System.Drawing.Point(67, 75);
            this.m_cbCaptureFit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbCaptureFit.Name = "m_cbCaptureFit";
            this.m_cbCaptureFit.Size = new System.Drawing.Size(125, 21);
            this.m_cbCaptureFit.TabIndex = 15;
            this.m_cbCaptureFit.SelectedIndexChanged += new System.EventHandler(this.m_cbCaptureFit_SelectedIndexChanged);
            // 
            // m_lblZRange
            // 
            this.m_lblZRange.AutoSize = true;
            this.m_lblZRange.BackColor = System.Drawing.Color.Transparent;
            this.m_lblZRange.Location = new System.Drawing.Point(6, 126);
            this.m_lblZRange.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblZRange.Name = "m_lblZRange";
            this.m_lblZRange.Size = new System.Drawing.Size(44, 13);
            this.m_lblZRange.TabIndex = 11;
            this.m_lblZRange.Text = "Z range";
            // 
            // m_tbZRange
            // 
            dataUnit1.Metric = ((global::Lorvovia.Metric.Metric)(0));
            dataUnit1.Prefix = ((global::Lorvovia.Metric.Prefix)(10));
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 0.001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = ((global::Lorvovia.Metric.Metric)(1));
            dataUnit2.Prefix = ((global::Lorvovia.Metric.Prefix)(10));
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 20D;
            this.m_tbZRange.DataValue = dataValue1;
            this.m_tbZRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbZRange.IncrementPercent = 1D;
            this.m_tbZRange.Location = new System.Drawing.Point(67, 123);
            this.m_tbZRange.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbZRange.Name = "m_tbZRange";
            this.m_tbZRange.PrefixRange = null;
            this.m_tbZRange.Size = new System.Drawing.Size(125, 20);
            this.m_tbZRange.TabIndex = 12;
            this.m_tbZRange.ValueUpdated += new global::Lorvovia.Metric.ValueUpdatedHandler(this.m_tbZRange_ValueUpdated);
            // 
            // AFMInputPopupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel2);
            this.MinimumSize = new System.Drawing.Size(200, 2);
            this.Name = "AFMInputPopupControl";
            this.Size = new System.Drawing.Size(198, 149);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label m_lblChannel;
        private System.Windows.Forms.Label m_lblZRange;
        private System.Windows.Forms.Label m_lblCaptureFit;
        private System.Windows.Forms.ComboBox m_cbChannel;
        private System.Windows.Forms.ComboBox m_cbCaptureFit;
        private System.Windows.Forms.Label m_lblLineFit;
        private global::Lorvovia.Metric.DataTextBox m_tbZRange;
        private System.Windows.Forms.ComboBox m_cbLineFit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox m_cbInputDirection;
        private System.Windows.Forms.Label m_lblPalette;
        private System.Windows.Forms.ComboBox m_cbPalette;
    }
}
