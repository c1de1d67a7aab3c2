namespace AnalysisStudio.NanoTA
{
    partial class ControlPanelNanoTAMeter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Lorvovia.Metric.DataValue dataValue7 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit13 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit14 = new Lorvovia.Metric.DataUnit();
            this.groupHeatOutput = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tbHeatOutput = new Lorvovia.Metric.DataTextBox();
            this.buttonSetHeatVoltage = new System.Windows.Forms.Button();
            this.groupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSignal1Name = new System.Windows.Forms.Label();
            this.labelSignal4Value = new System.Windows.Forms.Label();
            this.labelSignal3Value = new System.Windows.Forms.Label();
            this.labelSignal2Name = new System.Windows.Forms.Label();
            this.labelSignal3Name = new System.Windows.Forms.Label();
            this.labelSignal2Value = new System.Windows.Forms.Label();
            this.labelSignal4Name = new System.Windows.Forms.Label();
            this.labelSignal1Value = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupHeatOutput.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbHeatOutput)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupHeatOutput
            // 
            this.groupHeatOutput.CanCollapse = true;
            this.groupHeatOutput.CanResize = true;
            this.groupHeatOutput.CollapseWidth = 15;
            this.groupHeatOutput.Controls.Add(this.tableLayoutPanel3);
            this.groupHeatOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupHeatOutput.Expanded = true;
            this.groupHeatOutput.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.SmartExpand;
            this.groupHeatOutput.FillColor = System.Drawing.Color.LightGray;
            this.groupHeatOutput.Location = new System.Drawing.Point(3, 3);
            this.groupHeatOutput.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.groupHeatOutput.MinimumExpandWidth = 20;
            this.groupHeatOutput.Name = "groupHeatOutput";
            this.groupHeatOutput.Size = new System.Drawing.Size(242, 50);
            this.groupHeatOutput.TabIndex = 0;
            this.groupHeatOutput.TabStop = false;
            this.groupHeatOutput.Text = "Heating Voltage";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.tbHeatOutput, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonSetHeatVoltage, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.MaximumSize = new System.Drawing.Size(280, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(236, 31);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // tbHeatOutput
            // 
            dataUnit13.Metric = Lorvovia.Metric.Metric.None;
            dataUnit13.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.DenomUnits = dataUnit13;
            dataValue7.RangeMax = 10D;
            dataValue7.RangeMin = 0D;
            dataValue7.ShowAllSigDigits = false;
            dataValue7.SignificantDigits = 3;
            dataUnit14.Metric = Lorvovia.Metric.Metric.Voltage;
            dataUnit14.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue7.Units = dataUnit14;
            dataValue7.Value = 0D;
            this.tbHeatOutput.DataValue = dataValue7;
            this.tbHeatOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbHeatOutput.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.SignificantDigit;
            this.tbHeatOutput.IncrementMin = 0D;
            this.tbHeatOutput.IncrementPercent = 1D;
            this.tbHeatOutput.Location = new System.Drawing.Point(3, 3);
            this.tbHeatOutput.Name = "tbHeatOutput";
            this.tbHeatOutput.PrefixRange = null;
            this.tbHeatOutput.Size = new System.Drawing.Size(146, 20);
            this.tbHeatOutput.TabIndex = 0;
            this.tbHeatOutput.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.tbHeatOutput_ValueUpdated);
            // 
            // buttonSetHeatVoltage
            // 
            this.buttonSetHeatVoltage.Location = new System.Drawing.Point(155, 2);
            this.buttonSetHeatVoltage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.buttonSetHeatVoltage.Name = "buttonSetHeatVoltage";
            this.buttonSetHeatVoltage.Size = new System.Drawing.Size(78, 23);
            this.buttonSetHeatVoltage.TabIndex = 1;
            this.buttonSetHeatVoltage.Text = "Update";
            this.buttonSetHeatVoltage.UseVisualStyleBackColor = true;
            this.buttonSetHeatVoltage.Click += new System.EventHandler(this.buttonSetHeatVoltage_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox2.CanCollapse = false;
            this.groupBox2.CanResize = true;
            this.groupBox2.CollapseWidth = 15;
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Expanded = true;
            this.groupBox2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.SmartExpand;
            this.groupBox2.FillColor = System.Drawing.Color.LightGray;
            this.groupBox2.Location = new System.Drawing.Point(3, 58);
            this.groupBox2.MinimumExpandWidth = 20;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(242, 125);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Data Inputs";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.labelSignal1Name, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal4Value, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal3Value, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal2Name, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal3Name, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal2Value, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal4Name, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.labelSignal1Value, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.MaximumSize = new System.Drawing.Size(280, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(236, 100);
            this.tableLayoutPanel2.TabIndex = 8;
            // 
            // labelSignal1Name
            // 
            this.labelSignal1Name.AutoSize = true;
            this.labelSignal1Name.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal1Name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignal1Name.Location = new System.Drawing.Point(3, 3);
            this.labelSignal1Name.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal1Name.Name = "labelSignal1Name";
            this.labelSignal1Name.Size = new System.Drawing.Size(70, 19);
            this.labelSignal1Name.TabIndex = 0;
            this.labelSignal1Name.Text = "Signal 1";
            // 
            // labelSignal4Value
            // 
            this.labelSignal4Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignal4Value.AutoSize = true;
            this.labelSignal4Value.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal4Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelSignal4Value.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelSignal4Value.Location = new System.Drawing.Point(202, 78);
            this.labelSignal4Value.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal4Value.Name = "labelSignal4Value";
            this.labelSignal4Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSignal4Value.Size = new System.Drawing.Size(31, 19);
            this.labelSignal4Value.TabIndex = 5;
            this.labelSignal4Value.Text = "0.0";
            this.labelSignal4Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSignal3Value
            // 
            this.labelSignal3Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignal3Value.AutoSize = true;
            this.labelSignal3Value.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal3Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelSignal3Value.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelSignal3Value.Location = new System.Drawing.Point(202, 53);
            this.labelSignal3Value.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal3Value.Name = "labelSignal3Value";
            this.labelSignal3Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSignal3Value.Size = new System.Drawing.Size(31, 19);
            this.labelSignal3Value.TabIndex = 7;
            this.labelSignal3Value.Text = "0.0";
            this.labelSignal3Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSignal2Name
            // 
            this.labelSignal2Name.AutoSize = true;
            this.labelSignal2Name.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal2Name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignal2Name.Location = new System.Drawing.Point(3, 28);
            this.labelSignal2Name.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal2Name.Name = "labelSignal2Name";
            this.labelSignal2Name.Size = new System.Drawing.Size(70, 19);
            this.labelSignal2Name.TabIndex = 2;
            this.labelSignal2Name.Text = "Signal 2";
            // 
            // labelSignal3Name
            // 
            this.labelSignal3Name.AutoSize = true;
            this.labelSignal3Name.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal3Name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignal3Name.Location = new System.Drawing.Point(3, 53);
            this.labelSignal3Name.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal3Name.Name = "labelSignal3Name";
            this.labelSignal3Name.Size = new System.Drawing.Size(70, 19);
            this.labelSignal3Name.TabIndex = 6;
            this.labelSignal3Name.Text = "Signal 3";
            // 
            // labelSignal2Value
            // 
            this.labelSignal2Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignal2Value.AutoSize = true;
            this.labelSignal2Value.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal2Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelSignal2Value.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelSignal2Value.Location = new System.Drawing.Point(202, 28);
            this.labelSignal2Value.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal2Value.Name = "labelSignal2Value";
            this.labelSignal2Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSignal2Value.Size = new System.Drawing.Size(31, 19);
            this.labelSignal2Value.TabIndex = 3;
            this.labelSignal2Value.Text = "0.0";
            this.labelSignal2Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSignal4Name
            // 
            this.labelSignal4Name.AutoSize = true;
            this.labelSignal4Name.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal4Name.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSignal4Name.Location = new System.Drawing.Point(3, 78);
            this.labelSignal4Name.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal4Name.Name = "labelSignal4Name";
            this.labelSignal4Name.Size = new System.Drawing.Size(70, 19);
            this.labelSignal4Name.TabIndex = 4;
            this.labelSignal4Name.Text = "Signal 4";
            // 
            // labelSignal1Value
            // 
            this.labelSignal1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignal1Value.AutoSize = true;
            this.labelSignal1Value.BackColor = System.Drawing.Color.LightGray;
            this.labelSignal1Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelSignal1Value.ForeColor = System.Drawing.Color.SeaGreen;
            this.labelSignal1Value.Location = new System.Drawing.Point(202, 3);
            this.labelSignal1Value.Margin = new System.Windows.Forms.Padding(3);
            this.labelSignal1Value.Name = "labelSignal1Value";
            this.labelSignal1Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSignal1Value.Size = new System.Drawing.Size(31, 19);
            this.labelSignal1Value.TabIndex = 1;
            this.labelSignal1Value.Text = "0.0";
            this.labelSignal1Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.groupHeatOutput, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(248, 186);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ControlPanelNanoTAMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(250, 200);
            this.Name = "ControlPanelNanoTAMeter";
            this.Size = new System.Drawing.Size(250, 200);
            this.Title = "TA Meter";
            this.TitleColor = System.Drawing.Color.LightSkyBlue;
            this.VisibleChanged += new System.EventHandler(this.ControlPanelNanoTAMeter_VisibleChanged);
            this.groupHeatOutput.ResumeLayout(false);
            this.groupHeatOutput.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbHeatOutput)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Lorvovia.Controls.ControlTAGroupBox groupHeatOutput;
        private System.Windows.Forms.Button buttonSetHeatVoltage;
        private Lorvovia.Metric.DataTextBox tbHeatOutput;
        private Lorvovia.Controls.ControlTAGroupBox groupBox2;
        private System.Windows.Forms.Label labelSignal1Value;
        private System.Windows.Forms.Label labelSignal1Name;
        private System.Windows.Forms.Label labelSignal3Value;
        private System.Windows.Forms.Label labelSignal3Name;
        private System.Windows.Forms.Label labelSignal4Value;
        private System.Windows.Forms.Label labelSignal4Name;
        private System.Windows.Forms.Label labelSignal2Value;
        private System.Windows.Forms.Label labelSignal2Name;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
