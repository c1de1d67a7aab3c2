namespace AnalysisStudio.AFM
{
    partial class ControlPanelHeadStage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelHeadStage));
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbHeadXYControls = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_btnStageEast = new System.Windows.Forms.Button();
            this.m_btnStageWest = new System.Windows.Forms.Button();
            this.m_btnStageSouth = new System.Windows.Forms.Button();
            this.m_lblYPosition = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblXPosition = new System.Windows.Forms.Label();
            this.m_tbXYSpeed = new Lorvovia.Metric.DataTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.m_trackBarXYSpeed = new System.Windows.Forms.TrackBar();
            this.m_btnStageNorth = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbHeadXYControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbHeadXYControls, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(243, 92);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // m_gbHeadXYControls
            // 
            this.m_gbHeadXYControls.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbHeadXYControls.CanCollapse = false;
            this.m_gbHeadXYControls.CanResize = false;
            this.m_gbHeadXYControls.CollapseWidth = 15;
            this.m_gbHeadXYControls.Controls.Add(this.m_btnStageEast);
            this.m_gbHeadXYControls.Controls.Add(this.m_btnStageWest);
            this.m_gbHeadXYControls.Controls.Add(this.m_btnStageSouth);
            this.m_gbHeadXYControls.Controls.Add(this.m_lblYPosition);
            this.m_gbHeadXYControls.Controls.Add(this.label3);
            this.m_gbHeadXYControls.Controls.Add(this.m_lblXPosition);
            this.m_gbHeadXYControls.Controls.Add(this.m_tbXYSpeed);
            this.m_gbHeadXYControls.Controls.Add(this.label7);
            this.m_gbHeadXYControls.Controls.Add(this.m_trackBarXYSpeed);
            this.m_gbHeadXYControls.Controls.Add(this.m_btnStageNorth);
            this.m_gbHeadXYControls.Controls.Add(this.label8);
            this.m_gbHeadXYControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbHeadXYControls.Expanded = true;
            this.m_gbHeadXYControls.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbHeadXYControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbHeadXYControls.Location = new System.Drawing.Point(3, 3);
            this.m_gbHeadXYControls.MinimumExpandWidth = 20;
            this.m_gbHeadXYControls.Name = "m_gbHeadXYControls";
            this.m_gbHeadXYControls.Padding = new System.Windows.Forms.Padding(6, 3, 6, 9);
            this.m_gbHeadXYControls.Size = new System.Drawing.Size(237, 86);
            this.m_gbHeadXYControls.TabIndex = 0;
            this.m_gbHeadXYControls.TabStop = false;
            this.m_gbHeadXYControls.Text = "XY-Controls";
            // 
            // m_btnStageEast
            // 
            this.m_btnStageEast.FlatAppearance.BorderSize = 0;
            this.m_btnStageEast.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageEast.Image")));
            this.m_btnStageEast.Location = new System.Drawing.Point(49, 35);
            this.m_btnStageEast.Name = "m_btnStageEast";
            this.m_btnStageEast.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageEast.TabIndex = 64;
            this.m_btnStageEast.UseVisualStyleBackColor = true;
            // 
            // m_btnStageWest
            // 
            this.m_btnStageWest.FlatAppearance.BorderSize = 0;
            this.m_btnStageWest.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageWest.Image")));
            this.m_btnStageWest.Location = new System.Drawing.Point(3, 34);
            this.m_btnStageWest.Name = "m_btnStageWest";
            this.m_btnStageWest.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageWest.TabIndex = 63;
            this.m_btnStageWest.UseVisualStyleBackColor = true;
            // 
            // m_btnStageSouth
            // 
            this.m_btnStageSouth.FlatAppearance.BorderSize = 0;
            this.m_btnStageSouth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageSouth.Image")));
            this.m_btnStageSouth.Location = new System.Drawing.Point(26, 59);
            this.m_btnStageSouth.Name = "m_btnStageSouth";
            this.m_btnStageSouth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageSouth.TabIndex = 62;
            this.m_btnStageSouth.UseVisualStyleBackColor = true;
            // 
            // m_lblYPosition
            // 
            this.m_lblYPosition.AutoSize = true;
            this.m_lblYPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblYPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYPosition.Location = new System.Drawing.Point(101, 67);
            this.m_lblYPosition.Name = "m_lblYPosition";
            this.m_lblYPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblYPosition.TabIndex = 61;
            this.m_lblYPosition.Text = "0.0";
            this.m_lblYPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Location = new System.Drawing.Point(79, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 60;
            this.label3.Text = "Y =";
            // 
            // m_lblXPosition
            // 
            this.m_lblXPosition.AutoSize = true;
            this.m_lblXPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblXPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXPosition.Location = new System.Drawing.Point(101, 43);
            this.m_lblXPosition.Name = "m_lblXPosition";
            this.m_lblXPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblXPosition.TabIndex = 59;
            this.m_lblXPosition.Text = "0.0";
            this.m_lblXPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbXYSpeed
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.Second;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.m;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 0.001D;
            dataValue1.RangeMin = 0.0001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Meter;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.u;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.0001D;
            this.m_tbXYSpeed.DataValue = dataValue1;
            this.m_tbXYSpeed.IncrementPercent = 1D;
            this.m_tbXYSpeed.Location = new System.Drawing.Point(170, 48);
            this.m_tbXYSpeed.Name = "m_tbXYSpeed";
            this.m_tbXYSpeed.PrefixRange = null;
            this.m_tbXYSpeed.Size = new System.Drawing.Size(60, 20);
            this.m_tbXYSpeed.TabIndex = 57;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.Location = new System.Drawing.Point(79, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 13);
            this.label7.TabIndex = 58;
            this.label7.Text = "X =";
            // 
            // m_trackBarXYSpeed
            // 
            this.m_trackBarXYSpeed.AutoSize = false;
            this.m_trackBarXYSpeed.BackColor = System.Drawing.Color.LightGray;
            this.m_trackBarXYSpeed.Location = new System.Drawing.Point(130, 16);
            this.m_trackBarXYSpeed.Maximum = 1000;
            this.m_trackBarXYSpeed.Minimum = 1;
            this.m_trackBarXYSpeed.Name = "m_trackBarXYSpeed";
            this.m_trackBarXYSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarXYSpeed.TabIndex = 56;
            this.m_trackBarXYSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarXYSpeed.Value = 100;
            this.m_trackBarXYSpeed.Scroll += new System.EventHandler(this.m_trackBarXYSpeed_Scroll);
            // 
            // m_btnStageNorth
            // 
            this.m_btnStageNorth.FlatAppearance.BorderSize = 0;
            this.m_btnStageNorth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageNorth.Image")));
            this.m_btnStageNorth.Location = new System.Drawing.Point(26, 13);
            this.m_btnStageNorth.Name = "m_btnStageNorth";
            this.m_btnStageNorth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageNorth.TabIndex = 54;
            this.m_btnStageNorth.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.LightGray;
            this.label8.Location = new System.Drawing.Point(79, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 55;
            this.label8.Text = "Speed";
            // 
            // ControlPanelHeadStage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(245, 106);
            this.Name = "ControlPanelHeadStage";
            this.Size = new System.Drawing.Size(245, 106);
            this.Title = "AFM Tip";
            this.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(194)))));
            this.TitleTextColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.ControlPanelHeadStage_Load);
            this.VisibleChanged += new System.EventHandler(this.ControlPanelHeadStage_VisibleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_gbHeadXYControls.ResumeLayout(false);
            this.m_gbHeadXYControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbHeadXYControls;
        private System.Windows.Forms.Button m_btnStageEast;
        private System.Windows.Forms.Button m_btnStageWest;
        private System.Windows.Forms.Button m_btnStageSouth;
        private System.Windows.Forms.Label m_lblYPosition;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_lblXPosition;
        private Lorvovia.Metric.DataTextBox m_tbXYSpeed;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TrackBar m_trackBarXYSpeed;
        private System.Windows.Forms.Button m_btnStageNorth;
        private System.Windows.Forms.Label label8;
    }
}
