namespace AnalysisStudio.AFM
{
    partial class ControlPanelAFMMeter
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox2 = new Lorvovia.Controls.ControlTAGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbSignal1 = new System.Windows.Forms.ComboBox();
            this.m_lblSignal4Value = new System.Windows.Forms.Label();
            this.m_lblSignal3Value = new System.Windows.Forms.Label();
            this.m_cbSignal4 = new System.Windows.Forms.ComboBox();
            this.m_cbSignal3 = new System.Windows.Forms.ComboBox();
            this.m_lblSignal2Value = new System.Windows.Forms.Label();
            this.m_cbSignal2 = new System.Windows.Forms.ComboBox();
            this.m_lblSignal1Value = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.CanCollapse = true;
            this.groupBox2.CanResize = false;
            this.groupBox2.CollapseWidth = 15;
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Expanded = true;
            this.groupBox2.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Vertical;
            this.groupBox2.FillColor = System.Drawing.Color.LightGray;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.MinimumExpandWidth = 20;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(247, 110);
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
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_cbSignal1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_lblSignal4Value, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_lblSignal3Value, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_cbSignal4, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_cbSignal3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_lblSignal2Value, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_cbSignal2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_lblSignal1Value, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.MaximumSize = new System.Drawing.Size(280, 108);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(241, 91);
            this.tableLayoutPanel2.TabIndex = 12;
            // 
            // m_cbSignal1
            // 
            this.m_cbSignal1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSignal1.FormattingEnabled = true;
            this.m_cbSignal1.Location = new System.Drawing.Point(3, 0);
            this.m_cbSignal1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_cbSignal1.Name = "m_cbSignal1";
            this.m_cbSignal1.Size = new System.Drawing.Size(115, 21);
            this.m_cbSignal1.TabIndex = 8;
            this.m_cbSignal1.SelectedIndexChanged += new System.EventHandler(this.m_cbSignal1_SelectedIndexChanged);
            // 
            // m_lblSignal4Value
            // 
            this.m_lblSignal4Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSignal4Value.BackColor = System.Drawing.Color.LightGray;
            this.m_lblSignal4Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblSignal4Value.ForeColor = System.Drawing.Color.DarkGreen;
            this.m_lblSignal4Value.Location = new System.Drawing.Point(125, 68);
            this.m_lblSignal4Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.m_lblSignal4Value.Name = "m_lblSignal4Value";
            this.m_lblSignal4Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lblSignal4Value.Size = new System.Drawing.Size(113, 19);
            this.m_lblSignal4Value.TabIndex = 5;
            this.m_lblSignal4Value.Text = "0.0";
            this.m_lblSignal4Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblSignal3Value
            // 
            this.m_lblSignal3Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSignal3Value.BackColor = System.Drawing.Color.LightGray;
            this.m_lblSignal3Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblSignal3Value.ForeColor = System.Drawing.Color.DarkGreen;
            this.m_lblSignal3Value.Location = new System.Drawing.Point(125, 46);
            this.m_lblSignal3Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.m_lblSignal3Value.Name = "m_lblSignal3Value";
            this.m_lblSignal3Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lblSignal3Value.Size = new System.Drawing.Size(113, 19);
            this.m_lblSignal3Value.TabIndex = 7;
            this.m_lblSignal3Value.Text = "0.0";
            this.m_lblSignal3Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbSignal4
            // 
            this.m_cbSignal4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSignal4.FormattingEnabled = true;
            this.m_cbSignal4.Location = new System.Drawing.Point(3, 66);
            this.m_cbSignal4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_cbSignal4.Name = "m_cbSignal4";
            this.m_cbSignal4.Size = new System.Drawing.Size(115, 21);
            this.m_cbSignal4.TabIndex = 9;
            this.m_cbSignal4.SelectedIndexChanged += new System.EventHandler(this.m_cbSignal4_SelectedIndexChanged);
            // 
            // m_cbSignal3
            // 
            this.m_cbSignal3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSignal3.FormattingEnabled = true;
            this.m_cbSignal3.Location = new System.Drawing.Point(3, 44);
            this.m_cbSignal3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_cbSignal3.Name = "m_cbSignal3";
            this.m_cbSignal3.Size = new System.Drawing.Size(115, 21);
            this.m_cbSignal3.TabIndex = 10;
            this.m_cbSignal3.SelectedIndexChanged += new System.EventHandler(this.m_cbSignal3_SelectedIndexChanged);
            // 
            // m_lblSignal2Value
            // 
            this.m_lblSignal2Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSignal2Value.BackColor = System.Drawing.Color.LightGray;
            this.m_lblSignal2Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblSignal2Value.ForeColor = System.Drawing.Color.DarkGreen;
            this.m_lblSignal2Value.Location = new System.Drawing.Point(125, 24);
            this.m_lblSignal2Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.m_lblSignal2Value.Name = "m_lblSignal2Value";
            this.m_lblSignal2Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lblSignal2Value.Size = new System.Drawing.Size(113, 19);
            this.m_lblSignal2Value.TabIndex = 3;
            this.m_lblSignal2Value.Text = "0.0";
            this.m_lblSignal2Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_cbSignal2
            // 
            this.m_cbSignal2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSignal2.FormattingEnabled = true;
            this.m_cbSignal2.Location = new System.Drawing.Point(3, 22);
            this.m_cbSignal2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_cbSignal2.Name = "m_cbSignal2";
            this.m_cbSignal2.Size = new System.Drawing.Size(115, 21);
            this.m_cbSignal2.TabIndex = 11;
            this.m_cbSignal2.SelectedIndexChanged += new System.EventHandler(this.m_cbSignal2_SelectedIndexChanged);
            // 
            // m_lblSignal1Value
            // 
            this.m_lblSignal1Value.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSignal1Value.BackColor = System.Drawing.Color.LightGray;
            this.m_lblSignal1Value.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblSignal1Value.ForeColor = System.Drawing.Color.DarkGreen;
            this.m_lblSignal1Value.Location = new System.Drawing.Point(125, 2);
            this.m_lblSignal1Value.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.m_lblSignal1Value.Name = "m_lblSignal1Value";
            this.m_lblSignal1Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lblSignal1Value.Size = new System.Drawing.Size(113, 19);
            this.m_lblSignal1Value.TabIndex = 1;
            this.m_lblSignal1Value.Text = "0.0";
            this.m_lblSignal1Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(253, 116);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ControlPanelAFMMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(255, 130);
            this.Name = "ControlPanelAFMMeter";
            this.Size = new System.Drawing.Size(255, 130);
            this.Title = "Meter";
            this.TitleColor = System.Drawing.Color.LightSteelBlue;
            this.Load += new System.EventHandler(this.ControlPanelAFMMeter_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Lorvovia.Controls.ControlTAGroupBox groupBox2;
        private System.Windows.Forms.Label m_lblSignal1Value;
        private System.Windows.Forms.Label m_lblSignal3Value;
        private System.Windows.Forms.Label m_lblSignal4Value;
        private System.Windows.Forms.Label m_lblSignal2Value;
        private System.Windows.Forms.ComboBox m_cbSignal2;
        private System.Windows.Forms.ComboBox m_cbSignal3;
        private System.Windows.Forms.ComboBox m_cbSignal4;
        private System.Windows.Forms.ComboBox m_cbSignal1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
