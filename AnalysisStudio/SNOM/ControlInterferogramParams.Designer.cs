namespace AnalysisStudio.SNOM
{
    partial class ControlInterferogramParams
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblStart = new System.Windows.Forms.Label();
            this.m_tbStart = new Lorvovia.Metric.DataTextBox();
            this.m_lblEnd = new System.Windows.Forms.Label();
            this.m_tbEnd = new Lorvovia.Metric.DataTextBox();
            this.m_lblRate = new System.Windows.Forms.Label();
            this.m_tbSweepRate = new Lorvovia.Metric.DataTextBox();
            this.m_lblDataRate = new System.Windows.Forms.Label();
            this.m_tbDataRate = new Lorvovia.Metric.DataTextBox();
            this.m_lblDistanceSync = new System.Windows.Forms.Label();
            this.m_tbDistanceSync = new Lorvovia.Metric.DataTextBox();
            this.m_tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // m_tableLayoutPanel
            //
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_lblStart, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_tbStart, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblEnd, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_tbEnd, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblRate, 0, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_tbSweepRate, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblDataRate, 0, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_tbDataRate, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_lblDistanceSync, 0, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_tbDistanceSync, 1, 4);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 5;
            this.m_tableLayoutPanel.TabIndex = 0;
            //
            // labels
            //
            this.m_lblStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblStart.AutoSize = true;
            this.m_lblStart.Name = "m_lblStart";
            this.m_lblStart.Text = "Start";
            this.m_lblEnd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblEnd.AutoSize = true;
            this.m_lblEnd.Name = "m_lblEnd";
            this.m_lblEnd.Text = "End";
            this.m_lblRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblRate.AutoSize = true;
            this.m_lblRate.Name = "m_lblRate";
            this.m_lblRate.Text = "Sweep Rate";
            this.m_lblDataRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDataRate.AutoSize = true;
            this.m_lblDataRate.Name = "m_lblDataRate";
            this.m_lblDataRate.Text = "Data Rate";
            this.m_lblDistanceSync.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblDistanceSync.AutoSize = true;
            this.m_lblDistanceSync.Name = "m_lblDistanceSync";
            this.m_lblDistanceSync.Text = "Distance Sync";
            //
            // text boxes
            //
            this.m_tbStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbStart.Name = "m_tbStart";
            this.m_tbStart.DataValue = new Lorvovia.Metric.DataValue("0 um") { SignificantDigits = 3 };
            this.m_tbEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbEnd.Name = "m_tbEnd";
            this.m_tbEnd.DataValue = new Lorvovia.Metric.DataValue("10 um") { SignificantDigits = 3 };
            this.m_tbSweepRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbSweepRate.Name = "m_tbSweepRate";
            this.m_tbSweepRate.DataValue = new Lorvovia.Metric.DataValue("10 um/s") { SignificantDigits = 3 };
            this.m_tbDataRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbDataRate.Name = "m_tbDataRate";
            this.m_tbDataRate.DataValue = new Lorvovia.Metric.DataValue("100 pt/s", 1E-06D, 20000D) { SignificantDigits = 3 };
            this.m_tbDistanceSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbDistanceSync.Name = "m_tbDistanceSync";
            this.m_tbDistanceSync.DataValue = new Lorvovia.Metric.DataValue("10 nm") { SignificantDigits = 3 };
            //
            // ControlInterferogramParams
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "ControlInterferogramParams";
            this.Size = new System.Drawing.Size(240, 106);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
