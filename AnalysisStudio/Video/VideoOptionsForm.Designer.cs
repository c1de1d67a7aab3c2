namespace AnalysisStudio.Video
{
	partial class VideoOptionsForm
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
			Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
			Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
			Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
			Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataValue dataValue4 = new Lorvovia.Metric.DataValue();
			Lorvovia.Metric.DataUnit dataUnit7 = new Lorvovia.Metric.DataUnit();
			Lorvovia.Metric.DataUnit dataUnit8 = new Lorvovia.Metric.DataUnit();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoOptionsForm));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.m_cbAutoExposure = new System.Windows.Forms.CheckBox();
			this.m_tbExposure = new System.Windows.Forms.TrackBar();
			this.m_cbAutoGain = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_tbGain = new System.Windows.Forms.TrackBar();
			this.groupAdvanced = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblEngageSetpoint = new System.Windows.Forms.Label();
			this.tbResolutionX = new Lorvovia.Metric.DataTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tbCrosshairsOffsetX = new Lorvovia.Metric.DataTextBox();
			this.tbResolutionY = new Lorvovia.Metric.DataTextBox();
			this.tbCrosshairsOffsetY = new Lorvovia.Metric.DataTextBox();
			this.chkRestartOnError = new System.Windows.Forms.CheckBox();
			this.chkEnableLogFile = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbExposure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbGain)).BeginInit();
			this.groupAdvanced.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbResolutionX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCrosshairsOffsetX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbResolutionY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCrosshairsOffsetY)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.m_cbAutoExposure);
			this.groupBox1.Controls.Add(this.m_tbExposure);
			this.groupBox1.Controls.Add(this.m_cbAutoGain);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.m_tbGain);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(10, 12, 10, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(269, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Video";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(51, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Exposure";
			// 
			// m_cbAutoExposure
			// 
			this.m_cbAutoExposure.AutoSize = true;
			this.m_cbAutoExposure.Location = new System.Drawing.Point(63, 72);
			this.m_cbAutoExposure.Name = "m_cbAutoExposure";
			this.m_cbAutoExposure.Size = new System.Drawing.Size(48, 17);
			this.m_cbAutoExposure.TabIndex = 5;
			this.m_cbAutoExposure.Text = "Auto";
			this.m_cbAutoExposure.UseVisualStyleBackColor = true;
			this.m_cbAutoExposure.CheckedChanged += new System.EventHandler(this.m_cbAutoExposure_CheckedChanged);
			// 
			// m_tbExposure
			// 
			this.m_tbExposure.Location = new System.Drawing.Point(9, 88);
			this.m_tbExposure.Maximum = 100;
			this.m_tbExposure.Name = "m_tbExposure";
			this.m_tbExposure.Size = new System.Drawing.Size(254, 45);
			this.m_tbExposure.TabIndex = 4;
			this.m_tbExposure.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_tbExposure.Scroll += new System.EventHandler(this.m_tbExposure_Scroll);
			// 
			// m_cbAutoGain
			// 
			this.m_cbAutoGain.AutoSize = true;
			this.m_cbAutoGain.Location = new System.Drawing.Point(63, 24);
			this.m_cbAutoGain.Name = "m_cbAutoGain";
			this.m_cbAutoGain.Size = new System.Drawing.Size(48, 17);
			this.m_cbAutoGain.TabIndex = 1;
			this.m_cbAutoGain.Text = "Auto";
			this.m_cbAutoGain.UseVisualStyleBackColor = true;
			this.m_cbAutoGain.CheckedChanged += new System.EventHandler(this.m_cbAutoGain_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Gain";
			// 
			// m_tbGain
			// 
			this.m_tbGain.Location = new System.Drawing.Point(9, 40);
			this.m_tbGain.Maximum = 100;
			this.m_tbGain.Name = "m_tbGain";
			this.m_tbGain.Size = new System.Drawing.Size(254, 45);
			this.m_tbGain.TabIndex = 2;
			this.m_tbGain.TickStyle = System.Windows.Forms.TickStyle.None;
			this.m_tbGain.Scroll += new System.EventHandler(this.m_tbGain_Scroll);
			// 
			// groupAdvanced
			// 
			this.groupAdvanced.Controls.Add(this.tableLayoutPanel1);
			this.groupAdvanced.Location = new System.Drawing.Point(12, 162);
			this.groupAdvanced.Margin = new System.Windows.Forms.Padding(10, 12, 10, 12);
			this.groupAdvanced.Name = "groupAdvanced";
			this.groupAdvanced.Size = new System.Drawing.Size(269, 182);
			this.groupAdvanced.TabIndex = 1;
			this.groupAdvanced.TabStop = false;
			this.groupAdvanced.Text = "Advanced";
			this.groupAdvanced.Visible = false;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.m_lblEngageSetpoint, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tbResolutionX, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.tbCrosshairsOffsetX, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.tbResolutionY, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tbCrosshairsOffsetY, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.chkRestartOnError, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.chkEnableLogFile, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.label6, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.label7, 0, 5);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(33, 19);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(202, 150);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// m_lblEngageSetpoint
			// 
			this.m_lblEngageSetpoint.AutoSize = true;
			this.m_lblEngageSetpoint.BackColor = System.Drawing.Color.Transparent;
			this.m_lblEngageSetpoint.Location = new System.Drawing.Point(3, 3);
			this.m_lblEngageSetpoint.Margin = new System.Windows.Forms.Padding(3);
			this.m_lblEngageSetpoint.Name = "m_lblEngageSetpoint";
			this.m_lblEngageSetpoint.Size = new System.Drawing.Size(67, 13);
			this.m_lblEngageSetpoint.TabIndex = 0;
			this.m_lblEngageSetpoint.Text = "Resolution X";
			// 
			// tbResolutionX
			// 
			dataUnit1.Metric = Lorvovia.Metric.Metric.Pixel;
			dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue1.DenomUnits = dataUnit1;
			dataValue1.RangeMax = 1E-05D;
			dataValue1.RangeMin = -1E-05D;
			dataValue1.ShowAllSigDigits = false;
			dataValue1.SignificantDigits = 3;
			dataUnit2.Metric = Lorvovia.Metric.Metric.Meter;
			dataUnit2.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue1.Units = dataUnit2;
			dataValue1.Value = 3E-06D;
			this.tbResolutionX.DataValue = dataValue1;
			this.tbResolutionX.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
			this.tbResolutionX.IncrementMin = 0D;
			this.tbResolutionX.IncrementPercent = 1D;
			this.tbResolutionX.Location = new System.Drawing.Point(102, 0);
			this.tbResolutionX.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.tbResolutionX.Name = "tbResolutionX";
			this.tbResolutionX.PrefixRange = new Lorvovia.Metric.Prefix[] {
				Lorvovia.Metric.Prefix.Micro};
			this.tbResolutionX.Size = new System.Drawing.Size(100, 20);
			this.tbResolutionX.TabIndex = 1;
			this.tbResolutionX.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbResolutionX_ValueUpdated);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(3, 29);
			this.label2.Margin = new System.Windows.Forms.Padding(3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Resolution Y";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(3, 55);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Crosshairs Offset X";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(3, 81);
			this.label5.Margin = new System.Windows.Forms.Padding(3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 13);
			this.label5.TabIndex = 6;
			this.label5.Text = "Crosshairs Offset Y";
			// 
			// tbCrosshairsOffsetX
			// 
			dataUnit3.Metric = Lorvovia.Metric.Metric.None;
			dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue2.DenomUnits = dataUnit3;
			dataValue2.RangeMax = 0.01D;
			dataValue2.RangeMin = -0.01D;
			dataValue2.ShowAllSigDigits = false;
			dataValue2.SignificantDigits = 3;
			dataUnit4.Metric = Lorvovia.Metric.Metric.Meter;
			dataUnit4.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue2.Units = dataUnit4;
			dataValue2.Value = 0D;
			this.tbCrosshairsOffsetX.DataValue = dataValue2;
			this.tbCrosshairsOffsetX.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
			this.tbCrosshairsOffsetX.IncrementMin = 0D;
			this.tbCrosshairsOffsetX.IncrementPercent = 1D;
			this.tbCrosshairsOffsetX.Location = new System.Drawing.Point(102, 52);
			this.tbCrosshairsOffsetX.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.tbCrosshairsOffsetX.Name = "tbCrosshairsOffsetX";
			this.tbCrosshairsOffsetX.PrefixRange = new Lorvovia.Metric.Prefix[] {
				Lorvovia.Metric.Prefix.Micro};
			this.tbCrosshairsOffsetX.Size = new System.Drawing.Size(100, 20);
			this.tbCrosshairsOffsetX.TabIndex = 5;
			this.tbCrosshairsOffsetX.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbCrosshairsOffsetX_ValueUpdated);
			// 
			// tbResolutionY
			// 
			dataUnit5.Metric = Lorvovia.Metric.Metric.Pixel;
			dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue3.DenomUnits = dataUnit5;
			dataValue3.RangeMax = 10D;
			dataValue3.RangeMin = -10D;
			dataValue3.ShowAllSigDigits = false;
			dataValue3.SignificantDigits = 3;
			dataUnit6.Metric = Lorvovia.Metric.Metric.Meter;
			dataUnit6.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue3.Units = dataUnit6;
			dataValue3.Value = 3E-06D;
			this.tbResolutionY.DataValue = dataValue3;
			this.tbResolutionY.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
			this.tbResolutionY.IncrementMin = 0D;
			this.tbResolutionY.IncrementPercent = 1D;
			this.tbResolutionY.Location = new System.Drawing.Point(102, 26);
			this.tbResolutionY.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.tbResolutionY.Name = "tbResolutionY";
			this.tbResolutionY.PrefixRange = new Lorvovia.Metric.Prefix[] {
				Lorvovia.Metric.Prefix.Micro};
			this.tbResolutionY.Size = new System.Drawing.Size(100, 20);
			this.tbResolutionY.TabIndex = 3;
			this.tbResolutionY.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbResolutionY_ValueUpdated);
			// 
			// tbCrosshairsOffsetY
			// 
			dataUnit7.Metric = Lorvovia.Metric.Metric.None;
			dataUnit7.Prefix = Lorvovia.Metric.Prefix.None;
			dataValue4.DenomUnits = dataUnit7;
			dataValue4.RangeMax = 0.01D;
			dataValue4.RangeMin = -0.01D;
			dataValue4.ShowAllSigDigits = false;
			dataValue4.SignificantDigits = 3;
			dataUnit8.Metric = Lorvovia.Metric.Metric.Meter;
			dataUnit8.Prefix = Lorvovia.Metric.Prefix.Micro;
			dataValue4.Units = dataUnit8;
			dataValue4.Value = 0D;
			this.tbCrosshairsOffsetY.DataValue = dataValue4;
			this.tbCrosshairsOffsetY.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.Percent;
			this.tbCrosshairsOffsetY.IncrementMin = 0D;
			this.tbCrosshairsOffsetY.IncrementPercent = 1D;
			this.tbCrosshairsOffsetY.Location = new System.Drawing.Point(102, 78);
			this.tbCrosshairsOffsetY.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.tbCrosshairsOffsetY.Name = "tbCrosshairsOffsetY";
			this.tbCrosshairsOffsetY.PrefixRange = new Lorvovia.Metric.Prefix[] {
				Lorvovia.Metric.Prefix.Micro};
			this.tbCrosshairsOffsetY.Size = new System.Drawing.Size(96, 20);
			this.tbCrosshairsOffsetY.TabIndex = 7;
			this.tbCrosshairsOffsetY.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbCrosshairsOffsetY_ValueUpdated);
			// 
			// chkRestartOnError
			// 
			this.chkRestartOnError.AutoSize = true;
			this.chkRestartOnError.Location = new System.Drawing.Point(102, 107);
			this.chkRestartOnError.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
			this.chkRestartOnError.Name = "chkRestartOnError";
			this.chkRestartOnError.Size = new System.Drawing.Size(15, 14);
			this.chkRestartOnError.TabIndex = 9;
			this.chkRestartOnError.UseVisualStyleBackColor = true;
			this.chkRestartOnError.CheckedChanged += new System.EventHandler(this.chkRestartOnError_CheckedChanged);
			// 
			// chkEnableLogFile
			// 
			this.chkEnableLogFile.AutoSize = true;
			this.chkEnableLogFile.Location = new System.Drawing.Point(102, 130);
			this.chkEnableLogFile.Margin = new System.Windows.Forms.Padding(0, 3, 0, 6);
			this.chkEnableLogFile.Name = "chkEnableLogFile";
			this.chkEnableLogFile.Size = new System.Drawing.Size(15, 14);
			this.chkEnableLogFile.TabIndex = 11;
			this.chkEnableLogFile.UseVisualStyleBackColor = true;
			this.chkEnableLogFile.CheckedChanged += new System.EventHandler(this.chkEnableLogFile_CheckedChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(3, 107);
			this.label6.Margin = new System.Windows.Forms.Padding(3);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(81, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Restart on Error";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(3, 130);
			this.label7.Margin = new System.Windows.Forms.Padding(3);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Enable Log File";
			// 
			// VideoOptionsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(296, 359);
			this.Controls.Add(this.groupAdvanced);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VideoOptionsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Video Configuration";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_tbExposure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_tbGain)).EndInit();
			this.groupAdvanced.ResumeLayout(false);
			this.groupAdvanced.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbResolutionX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCrosshairsOffsetX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbResolutionY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbCrosshairsOffsetY)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox m_cbAutoGain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar m_tbGain;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox m_cbAutoExposure;
		private System.Windows.Forms.TrackBar m_tbExposure;
		private System.Windows.Forms.GroupBox groupAdvanced;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label m_lblEngageSetpoint;
		private Lorvovia.Metric.DataTextBox tbResolutionX;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private Lorvovia.Metric.DataTextBox tbCrosshairsOffsetX;
		private Lorvovia.Metric.DataTextBox tbResolutionY;
		private Lorvovia.Metric.DataTextBox tbCrosshairsOffsetY;
		private System.Windows.Forms.CheckBox chkRestartOnError;
		private System.Windows.Forms.CheckBox chkEnableLogFile;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
	}
}
