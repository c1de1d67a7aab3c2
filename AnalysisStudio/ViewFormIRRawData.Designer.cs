namespace AnalysisStudio
{
    partial class ViewFormIRRawData
    {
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
            this.m_gbView = new System.Windows.Forms.GroupBox();
            this.m_tbZRange = new Lorvovia.Metric.DataTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.m_btnView3D = new Lorvovia.Controls.ControlTAThinButton();
            this.m_cbPalette = new System.Windows.Forms.ComboBox();
            this.m_btnView2D = new Lorvovia.Controls.ControlTAThinButton();
            this.label9 = new System.Windows.Forms.Label();
            this.m_colorBar = new Lorvovia.Plot2D.PlotColorBar2D();
            this.m_plot = new Lorvovia.Plot2D.PlotImageMap2D();
            this.m_gbView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gbView
            // 
            this.m_gbView.BackColor = System.Drawing.Color.Transparent;
            this.m_gbView.Controls.Add(this.m_tbZRange);
            this.m_gbView.Controls.Add(this.label8);
            this.m_gbView.Controls.Add(this.m_btnView3D);
            this.m_gbView.Controls.Add(this.m_cbPalette);
            this.m_gbView.Controls.Add(this.m_btnView2D);
            this.m_gbView.Controls.Add(this.label9);
            this.m_gbView.Location = new System.Drawing.Point(576, 7);
            this.m_gbView.Name = "m_gbView";
            this.m_gbView.Size = new System.Drawing.Size(116, 134);
            this.m_gbView.TabIndex = 13;
            this.m_gbView.TabStop = false;
            this.m_gbView.Text = "View options";
            // 
            // m_tbZRange
            // 
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            dataUnit1.Metric = Lorvovia.Metric.Metric.NONE;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.NONE;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 0.001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Lorvovia.Metric.Metric.LENGTH;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.NONE;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 20D;
            this.m_tbZRange.DataValue = dataValue1;
            this.m_tbZRange.IncrementPercent = 1D;
            this.m_tbZRange.Location = new System.Drawing.Point(9, 101);
            this.m_tbZRange.Name = "m_tbZRange";
            this.m_tbZRange.PrefixRange = null;
            this.m_tbZRange.Size = new System.Drawing.Size(100, 20);
            this.m_tbZRange.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 85);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(44, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Z range";
            // 
            // m_btnView3D
            // 
            this.m_btnView3D.Location = new System.Drawing.Point(66, 19);
            this.m_btnView3D.Name = "m_btnView3D";
            this.m_btnView3D.Size = new System.Drawing.Size(43, 23);
            this.m_btnView3D.TabIndex = 8;
            this.m_btnView3D.Text = "3D";
            this.m_btnView3D.ThinText = "";
            this.m_btnView3D.UseVisualStyleBackColor = true;
            this.m_btnView3D.Click += new System.EventHandler(this.m_btnView3D_Click);
            // 
            // m_cbPalette
            // 
            this.m_cbPalette.FormattingEnabled = true;
            this.m_cbPalette.Location = new System.Drawing.Point(9, 61);
            this.m_cbPalette.Name = "m_cbPalette";
            this.m_cbPalette.Size = new System.Drawing.Size(100, 21);
            this.m_cbPalette.TabIndex = 6;
            this.m_cbPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbPalette_SelectedIndexChanged);
            // 
            // m_btnView2D
            // 
            this.m_btnView2D.Location = new System.Drawing.Point(9, 19);
            this.m_btnView2D.Name = "m_btnView2D";
            this.m_btnView2D.Size = new System.Drawing.Size(43, 23);
            this.m_btnView2D.TabIndex = 7;
            this.m_btnView2D.Text = "2D";
            this.m_btnView2D.ThinText = "";
            this.m_btnView2D.UseVisualStyleBackColor = true;
            this.m_btnView2D.Click += new System.EventHandler(this.m_btnView2D_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Palette";
            // 
            // m_colorBar
            // 
            this.m_colorBar.HasBorder = false;
            this.m_colorBar.Location = new System.Drawing.Point(495, 7);
            this.m_colorBar.Name = "m_colorBar";
            this.m_colorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            this.m_colorBar.ShowTicks = true;
            this.m_colorBar.Size = new System.Drawing.Size(49, 209);
            this.m_colorBar.TabIndex = 12;
            // 
            // m_plot
            // 
            this.m_plot.AxisUseVertexUnits = false;
            this.m_plot.Cursor = System.Windows.Forms.Cursors.Cross;
            this.m_plot.CursorType = Lorvovia.Plot.PlotCursorType.BlockZoomCursor;
            this.m_plot.DisplayAbsolutePosition = true;
            this.m_plot.DisplayAngle = 0D;
            this.m_plot.HasBorder = false;
            this.m_plot.HeightMapMode = Lorvovia.Plot2D.HeightMapDisplayMode.FlatColor;
            this.m_plot.InputEnabled = true;
            this.m_plot.Location = new System.Drawing.Point(12, 7);
            this.m_plot.Name = "m_plot";
            this.m_plot.PrimaryHeightMapDataType = "";
            this.m_plot.Size = new System.Drawing.Size(424, 212);
            this.m_plot.TabIndex = 11;
            this.m_plot.ZMax = 1F;
            this.m_plot.ZMin = 0F;
            this.m_plot.ZoomValue = 1F;
            // 
            // ViewFormIRRawData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(704, 489);
            this.Controls.Add(this.m_gbView);
            this.Controls.Add(this.m_colorBar);
            this.Controls.Add(this.m_plot);
            this.Name = "ViewFormIRRawData";
            this.Text = "View cantilever ring";
            this.m_gbView.ResumeLayout(false);
            this.m_gbView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox m_gbView;
        private Lorvovia.Metric.DataTextBox m_tbZRange;
        private System.Windows.Forms.Label label8;
        private Lorvovia.Controls.ControlTAThinButton m_btnView3D;
        private System.Windows.Forms.ComboBox m_cbPalette;
        private Lorvovia.Controls.ControlTAThinButton m_btnView2D;
        private System.Windows.Forms.Label label9;
        private Lorvovia.Plot2D.PlotColorBar2D m_colorBar;
        private Lorvovia.Plot2D.PlotImageMap2D m_plot;
    }
}
