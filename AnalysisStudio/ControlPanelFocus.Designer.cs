namespace AnalysisStudio
{
namespace NanoIR
{
    partial class ControlPanelFocus
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Lorvovia.Controls.ControlTAGroupBox m_gbFocus;
        private System.Windows.Forms.Button m_btnDn;
        private System.Windows.Forms.Button m_btnUp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label m_lblPosition;
        private Lorvovia.Controls.ControlTAGroupBox m_gbOptical;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button m_btnOpticsDown;
        private System.Windows.Forms.Button m_btnOpticsUp;
        private System.Windows.Forms.Label m_lblOpticsPosition;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelFocus));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbOptical = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnOpticsDown = new System.Windows.Forms.Button();
            this.m_btnOpticsUp = new System.Windows.Forms.Button();
            this.m_lblOpticsPosition = new System.Windows.Forms.Label();
            this.m_gbFocus = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnDn = new System.Windows.Forms.Button();
            this.m_btnUp = new System.Windows.Forms.Button();
            this.m_lblPosition = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gbOptical.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.m_gbFocus.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_gbOptical, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbFocus, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(152, 113);
            this.tableLayoutPanel1.TabIndex = 52;
            // 
            // m_gbOptical
            // 
            this.m_gbOptical.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbOptical.CanCollapse = false;
            this.m_gbOptical.CanResize = false;
            this.m_gbOptical.CollapseWidth = 15;
            this.m_gbOptical.Controls.Add(this.tableLayoutPanel3);
            this.m_gbOptical.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbOptical.Expanded = true;
            this.m_gbOptical.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.LeftOrRight;
            this.m_gbOptical.FillColor = System.Drawing.Color.LightGray;
            this.m_gbOptical.Location = new System.Drawing.Point(79, 3);
            this.m_gbOptical.MinimumExpandWidth = 20;
            this.m_gbOptical.Name = "m_gbOptical";
            this.m_gbOptical.Size = new System.Drawing.Size(70, 107);
            this.m_gbOptical.TabIndex = 1;
            this.m_gbOptical.TabStop = false;
            this.m_gbOptical.Text = "Optics";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.m_btnOpticsDown, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.m_btnOpticsUp, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_lblOpticsPosition, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(64, 88);
            this.tableLayoutPanel3.TabIndex = 63;
            // 
            // m_btnOpticsDown
            // 
            this.m_btnOpticsDown.FlatAppearance.BorderSize = 0;
            this.m_btnOpticsDown.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOpticsDown.Image")));
            this.m_btnOpticsDown.Location = new System.Drawing.Point(20, 52);
            this.m_btnOpticsDown.Name = "m_btnOpticsDown";
            this.m_btnOpticsDown.Size = new System.Drawing.Size(24, 24);
            this.m_btnOpticsDown.TabIndex = 62;
            this.m_btnOpticsDown.UseVisualStyleBackColor = true;
            this.m_btnOpticsDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnOpticsDown_MouseDown);
            this.m_btnOpticsDown.MouseCaptureChanged += new System.EventHandler(this.m_btnOpticsDown_MouseCaptureChanged);
            // 
            // m_btnOpticsUp
            // 
            this.m_btnOpticsUp.FlatAppearance.BorderSize = 0;
            this.m_btnOpticsUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnOpticsUp.Image")));
            this.m_btnOpticsUp.Location = new System.Drawing.Point(20, 3);
            this.m_btnOpticsUp.Name = "m_btnOpticsUp";
            this.m_btnOpticsUp.Size = new System.Drawing.Size(24, 24);
            this.m_btnOpticsUp.TabIndex = 54;
            this.m_btnOpticsUp.UseVisualStyleBackColor = true;
            this.m_btnOpticsUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnOpticsUp_MouseDown);
            this.m_btnOpticsUp.MouseCaptureChanged += new System.EventHandler(this.m_btnOpticsUp_MouseCaptureChanged);
            // 
            // m_lblOpticsPosition
            // 
            this.m_lblOpticsPosition.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_lblOpticsPosition.AutoEllipsis = true;
            this.m_lblOpticsPosition.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.m_lblOpticsPosition, 3);
            this.m_lblOpticsPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOpticsPosition.Location = new System.Drawing.Point(1, 33);
            this.m_lblOpticsPosition.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.m_lblOpticsPosition.Name = "m_lblOpticsPosition";
            this.m_lblOpticsPosition.Size = new System.Drawing.Size(62, 13);
            this.m_lblOpticsPosition.TabIndex = 63;
            this.m_lblOpticsPosition.Text = "40000 um";
            this.m_lblOpticsPosition.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_gbFocus
            // 
            this.m_gbFocus.BackColor = System.Drawing.SystemColors.Control;
            this.m_gbFocus.CanCollapse = false;
            this.m_gbFocus.CanResize = false;
            this.m_gbFocus.CollapseWidth = 15;
            this.m_gbFocus.Controls.Add(this.tableLayoutPanel2);
            this.m_gbFocus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbFocus.Expanded = true;
            this.m_gbFocus.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.LeftOrRight;
            this.m_gbFocus.FillColor = System.Drawing.Color.LightGray;
            this.m_gbFocus.Location = new System.Drawing.Point(3, 3);
            this.m_gbFocus.MinimumExpandWidth = 20;
            this.m_gbFocus.Name = "m_gbFocus";
            this.m_gbFocus.Size = new System.Drawing.Size(70, 107);
            this.m_gbFocus.TabIndex = 0;
            this.m_gbFocus.TabStop = false;
            this.m_gbFocus.Text = "OAP";
            this.m_gbFocus.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.m_btnDn, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_btnUp, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lblPosition, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(64, 88);
            this.tableLayoutPanel2.TabIndex = 63;
            // 
            // m_btnDn
            // 
            this.m_btnDn.FlatAppearance.BorderSize = 0;
            this.m_btnDn.Image = ((System.Drawing.Image)(resources.GetObject("m_btnDn.Image")));
            this.m_btnDn.Location = new System.Drawing.Point(20, 52);
            this.m_btnDn.Name = "m_btnDn";
            this.m_btnDn.Size = new System.Drawing.Size(24, 24);
            this.m_btnDn.TabIndex = 62;
            this.m_btnDn.UseVisualStyleBackColor = true;
            this.m_btnDn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnDn_MouseDown);
            this.m_btnDn.MouseCaptureChanged += new System.EventHandler(this.m_btnDn_MouseCaptureChanged);
            // 
            // m_btnUp
            // 
            this.m_btnUp.FlatAppearance.BorderSize = 0;
            this.m_btnUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnUp.Image")));
            this.m_btnUp.Location = new System.Drawing.Point(20, 3);
            this.m_btnUp.Name = "m_btnUp";
            this.m_btnUp.Size = new System.Drawing.Size(24, 24);
            this.m_btnUp.TabIndex = 54;
            this.m_btnUp.UseVisualStyleBackColor = true;
            this.m_btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_btnUp_MouseDown);
            this.m_btnUp.MouseCaptureChanged += new System.EventHandler(this.m_btnUp_MouseCaptureChanged);
            // 
            // m_lblPosition
            // 
            this.m_lblPosition.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.m_lblPosition.AutoEllipsis = true;
            this.m_lblPosition.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.m_lblPosition, 3);
            this.m_lblPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPosition.Location = new System.Drawing.Point(3, 33);
            this.m_lblPosition.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.m_lblPosition.Name = "m_lblPosition";
            this.m_lblPosition.Size = new System.Drawing.Size(57, 13);
            this.m_lblPosition.TabIndex = 63;
            this.m_lblPosition.Text = "11000 pt";
            this.m_lblPosition.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ControlPanelFocus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(75, 127);
            this.Name = "ControlPanelFocus";
            this.Size = new System.Drawing.Size(154, 127);
            this.Title = "Focus";
            this.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(194)))));
            this.TitleTextColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.ControlPanelHeadStage_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.m_gbOptical.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.m_gbFocus.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
}
