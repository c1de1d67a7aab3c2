namespace AnalysisStudio
{
    partial class ChannelsEditor
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView m_grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colSignal;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colUnits;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colScale;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colDigits;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_colColor;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_grid = new System.Windows.Forms.DataGridView();
            this.m_colSignal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colScale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colDigits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            this.m_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colSignal,
            this.m_colLabel,
            this.m_colUnits,
            this.m_colScale,
            this.m_colOffset,
            this.m_colDigits,
            this.m_colColor});
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grid.Location = new System.Drawing.Point(0, 0);
            this.m_grid.Name = "m_grid";
            this.m_grid.Size = new System.Drawing.Size(684, 330);
            this.m_grid.TabIndex = 0;
            // 
            // m_colSignal
            // 
            this.m_colSignal.HeaderText = "Data Signal";
            this.m_colSignal.Name = "m_colSignal";
            this.m_colSignal.Width = 140;
            // 
            // m_colLabel
            // 
            this.m_colLabel.HeaderText = "Label";
            this.m_colLabel.Name = "m_colLabel";
            this.m_colLabel.Width = 140;
            // 
            // m_colUnits
            // 
            this.m_colUnits.HeaderText = "Units";
            this.m_colUnits.Name = "m_colUnits";
            this.m_colUnits.Width = 60;
            // 
            // m_colScale
            // 
            this.m_colScale.HeaderText = "Scale";
            this.m_colScale.Name = "m_colScale";
            this.m_colScale.Width = 70;
            // 
            // m_colOffset
            // 
            this.m_colOffset.HeaderText = "Offset";
            this.m_colOffset.Name = "m_colOffset";
            this.m_colOffset.Width = 70;
            // 
            // m_colDigits
            // 
            this.m_colDigits.HeaderText = "Digits";
            this.m_colDigits.Name = "m_colDigits";
            this.m_colDigits.Width = 50;
            // 
            // m_colColor
            // 
            this.m_colColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_colColor.HeaderText = "Color";
            this.m_colColor.MinimumWidth = 80;
            this.m_colColor.Name = "m_colColor";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.m_btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.m_btnOK);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 330);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(684, 29);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(525, 3);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(606, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // ChannelsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 359);
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.flowLayoutPanel1);
            this.MinimizeBox = false;
            this.Name = "ChannelsEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Data Channels";
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
