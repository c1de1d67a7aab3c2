namespace AnalysisStudio.NanoTA
{
    partial class UtilityTACalibrate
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilityTACalibrate));
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.m_grpParams = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_btnRemove = new System.Windows.Forms.Button();
            this.m_btnAdd = new System.Windows.Forms.Button();
            this.m_lvDataPoints = new System.Windows.Forms.ListView();
            this.columnVoltage = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnTemperature = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_btnSave = new System.Windows.Forms.Button();
            this.m_gbFitPlot = new System.Windows.Forms.GroupBox();
            this.m_cbFitPlotShow = new System.Windows.Forms.CheckBox();
            this.m_gbFitType = new System.Windows.Forms.GroupBox();
            this.m_rbFitTypeQuadratic = new System.Windows.Forms.RadioButton();
            this.m_rbFitTypeExponential = new System.Windows.Forms.RadioButton();
            this.m_rbFitTypeLinear = new System.Windows.Forms.RadioButton();
            this.m_graph = new Lorvovia.Controls.ControlTAGraph();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            this.m_grpParams.SuspendLayout();
            this.m_gbFitPlot.SuspendLayout();
            this.m_gbFitType.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grpParams
            // 
            this.m_grpParams.CanResize = true;
            this.m_grpParams.CollapseWidth = 15;
            this.m_grpParams.Controls.Add(this.m_btnRemove);
            this.m_grpParams.Controls.Add(this.m_btnAdd);
            this.m_grpParams.Controls.Add(this.m_lvDataPoints);
            this.m_grpParams.Controls.Add(this.m_btnCancel);
            this.m_grpParams.Controls.Add(this.m_btnSave);
            this.m_grpParams.Controls.Add(this.m_gbFitPlot);
            this.m_grpParams.Controls.Add(this.m_gbFitType);
            this.m_grpParams.Expanded = true;
            this.m_grpParams.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.TwoState;
            this.m_grpParams.FillColor = System.Drawing.Color.White;
            this.m_grpParams.Location = new System.Drawing.Point(524, 1);
            this.m_grpParams.MinimumExpandWidth = 20;
            this.m_grpParams.Name = "m_grpParams";
            this.m_grpParams.Size = new System.Drawing.Size(268, 393);
            this.m_grpParams.TabIndex = 16;
            this.m_grpParams.TabStop = false;
            this.m_grpParams.Text = "Calibration fit";
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Location = new System.Drawing.Point(139, 224);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(75, 23);
            this.m_btnRemove.TabIndex = 14;
            this.m_btnRemove.Text = "Remove";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Location = new System.Drawing.Point(53, 224);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(75, 23);
            this.m_btnAdd.TabIndex = 13;
            this.m_btnAdd.Text = "Add";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_lvDataPoints
            // 
            this.m_lvDataPoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnVoltage,
            this.columnTemperature});
            this.m_lvDataPoints.FullRowSelect = true;
            this.m_lvDataPoints.Location = new System.Drawing.Point(9, 19);
            this.m_lvDataPoints.Name = "m_lvDataPoints";
            this.m_lvDataPoints.Size = new System.Drawing.Size(251, 195);
            this.m_lvDataPoints.TabIndex = 0;
            this.m_lvDataPoints.UseCompatibleStateImageBehavior = false;
            this.m_lvDataPoints.View = System.Windows.Forms.View.Details;
            // 
            // columnVoltage
            // 
            this.columnVoltage.Text = "Voltage";
            this.columnVoltage.Width = 122;
            // 
            // columnTemperature
            // 
            this.columnTemperature.Text = "Temperature";
            this.columnTemperature.Width = 120;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(141, 359);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 12;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnSave
            // 
            this.m_btnSave.Location = new System.Drawing.Point(53, 359);
            this.m_btnSave.Name = "m_btnSave";
            this.m_btnSave.Size = new System.Drawing.Size(75, 23);
            this.m_btnSave.TabIndex = 11;
            this.m_btnSave.Text = "Save";
            this.m_btnSave.UseVisualStyleBackColor = true;
            this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
            // 
            // m_gbFitPlot
            // 
            this.m_gbFitPlot.BackColor = System.Drawing.Color.Transparent;
            this.m_gbFitPlot.Controls.Add(this.m_cbFitPlotShow);
            this.m_gbFitPlot.Location = new System.Drawing.Point(141, 251);
            this.m_gbFitPlot.Name = "m_gbFitPlot";
            this.m_gbFitPlot.Size = new System.Drawing.Size(119, 96);
            this.m_gbFitPlot.TabIndex = 10;
            this.m_gbFitPlot.TabStop = false;
            this.m_gbFitPlot.Text = "Fit Plot";
            // 
            // m_cbFitPlotShow
            // 
            this.m_cbFitPlotShow.AutoSize = true;
            this.m_cbFitPlotShow.Checked = true;
            this.m_cbFitPlotShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbFitPlotShow.Location = new System.Drawing.Point(9, 21);
            this.m_cbFitPlotShow.Name = "m_cbFitPlotShow";
            this.m_cbFitPlotShow.Size = new System.Drawing.Size(64, 17);
            this.m_cbFitPlotShow.TabIndex = 7;
            this.m_cbFitPlotShow.Text = "Show fit";
            this.m_cbFitPlotShow.UseVisualStyleBackColor = true;
            this.m_cbFitPlotShow.CheckedChanged += new System.EventHandler(this.m_cbFitPlotShow_CheckedChanged);
            // 
            // m_gbFitType
            // 
            this.m_gbFitType.BackColor = System.Drawing.Color.Transparent;
            this.m_gbFitType.Controls.Add(this.m_rbFitTypeQuadratic);
            this.m_gbFitType.Controls.Add(this.m_rbFitTypeExponential);
            this.m_gbFitType.Controls.Add(this.m_rbFitTypeLinear);
            this.m_gbFitType.Location = new System.Drawing.Point(9, 251);
            this.m_gbFitType.Name = "m_gbFitType";
            this.m_gbFitType.Size = new System.Drawing.Size(119, 96);
            this.m_gbFitType.TabIndex = 9;
            this.m_gbFitType.TabStop = false;
            this.m_gbFitType.Text = "Fit Type";
            // 
            // m_rbFitTypeQuadratic
            // 
            this.m_rbFitTypeQuadratic.AutoSize = true;
            this.m_rbFitTypeQuadratic.Location = new System.Drawing.Point(6, 43);
            this.m_rbFitTypeQuadratic.Name = "m_rbFitTypeQuadratic";
            this.m_rbFitTypeQuadratic.Size = new System.Drawing.Size(71, 17);
            this.m_rbFitTypeQuadratic.TabIndex = 6;
            this.m_rbFitTypeQuadratic.Text = "Quadratic";
            this.m_rbFitTypeQuadratic.UseVisualStyleBackColor = true;
            this.m_rbFitTypeQuadratic.CheckedChanged += new System.EventHandler(this.m_rbFitTypeQuadratic_CheckedChanged);
            // 
            // m_rbFitTypeExponential
            // 
            this.m_rbFitTypeExponential.AutoSize = true;
            this.m_rbFitTypeExponential.Location = new System.Drawing.Point(6, 66);
            this.m_rbFitTypeExponential.Name = "m_rbFitTypeExponential";
            this.m_rbFitTypeExponential.Size = new System.Drawing.Size(80, 17);
            this.m_rbFitTypeExponential.TabIndex = 5;
            this.m_rbFitTypeExponential.Text = "Exponential";
            this.m_rbFitTypeExponential.UseVisualStyleBackColor = true;
            this.m_rbFitTypeExponential.CheckedChanged += new System.EventHandler(this.m_rbFitTypeExponential_CheckedChanged);
            // 
            // m_rbFitTypeLinear
            // 
            this.m_rbFitTypeLinear.AutoSize = true;
            this.m_rbFitTypeLinear.Location = new System.Drawing.Point(6, 20);
            this.m_rbFitTypeLinear.Name = "m_rbFitTypeLinear";
            this.m_rbFitTypeLinear.Size = new System.Drawing.Size(54, 17);
            this.m_rbFitTypeLinear.TabIndex = 4;
            this.m_rbFitTypeLinear.Text = "Linear";
            this.m_rbFitTypeLinear.UseVisualStyleBackColor = true;
            this.m_rbFitTypeLinear.CheckedChanged += new System.EventHandler(this.m_rbFitTypeLinear_CheckedChanged);
            // 
            // m_graph
            // 
            this.m_graph.BackColor = System.Drawing.Color.White;
            this.m_graph.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.None;
            this.m_graph.Location = new System.Drawing.Point(1, 1);
            this.m_graph.Name = "m_graph";
            this.m_graph.Size = new System.Drawing.Size(517, 393);
            this.m_graph.TabIndex = 15;
            // 
            // UtilityTACalibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(795, 398);
            this.Controls.Add(this.m_grpParams);
            this.Controls.Add(this.m_graph);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UtilityTACalibrate";
            this.Text = "Calibration";
            this.Load += new System.EventHandler(this.ToolCalibration_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ToolCalibration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            this.m_grpParams.ResumeLayout(false);
            this.m_gbFitPlot.ResumeLayout(false);
            this.m_gbFitPlot.PerformLayout();
            this.m_gbFitType.ResumeLayout(false);
            this.m_gbFitType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

		private Lorvovia.Metric.DataTextBox m_tbVoltage = new Lorvovia.Metric.DataTextBox();
		private Lorvovia.Metric.DataTextBox m_tbTemperature = new Lorvovia.Metric.DataTextBox();
		private System.Windows.Forms.ListView m_lvDataPoints;
		private System.Windows.Forms.ColumnHeader columnVoltage;
		private System.Windows.Forms.ColumnHeader columnTemperature;
        private System.Windows.Forms.RadioButton m_rbFitTypeLinear;
        private System.Windows.Forms.RadioButton m_rbFitTypeExponential;
        private System.Windows.Forms.RadioButton m_rbFitTypeQuadratic;
        private System.Windows.Forms.GroupBox m_gbFitType;
        private System.Windows.Forms.Button m_btnSave;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnAdd;
        private System.Windows.Forms.Button m_btnRemove;
        private Lorvovia.Controls.ControlTAGraph m_graph;
        private Lorvovia.Controls.ControlTAGroupBox m_grpParams;
        private System.Windows.Forms.GroupBox m_gbFitPlot;
        private System.Windows.Forms.CheckBox m_cbFitPlotShow;
        private NationalInstruments.UI.XYCursor xyCursor1;
        private NationalInstruments.UI.XYCursor xyCursor2;
    }
}
