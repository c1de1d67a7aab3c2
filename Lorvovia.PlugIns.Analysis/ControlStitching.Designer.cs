namespace Lorvovia.PlugIns.Analysis {
  partial class ControlStitching {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.m_MainLayoutTable = new System.Windows.Forms.TableLayoutPanel();
      this.m_scrollSignalSlope = new System.Windows.Forms.HScrollBar();
      this.m_btnSignalSlopeReset = new System.Windows.Forms.Button();
      this.m_scrollSignalOffset = new System.Windows.Forms.HScrollBar();
      this.m_btnSignalOffsetAuto = new System.Windows.Forms.Button();
      this.m_cbDoShowIntermediateSignals = new System.Windows.Forms.CheckBox();
      this.m_cbDoInvertFreqAxis = new System.Windows.Forms.CheckBox();
      this.m_btnSignalOffsetReset = new System.Windows.Forms.Button();
      this.m_chkDoEnableSlope = new System.Windows.Forms.CheckBox();
      this.m_chkDoEnableOffset = new System.Windows.Forms.CheckBox();
      this.m_MainLayoutTable.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_MainLayoutTable
      // 
      this.m_MainLayoutTable.AutoSize = true;
      this.m_MainLayoutTable.ColumnCount = 4;
      this.m_MainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_MainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_MainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_MainLayoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_MainLayoutTable.Controls.Add(this.m_scrollSignalSlope, 1, 0);
      this.m_MainLayoutTable.Controls.Add(this.m_btnSignalSlopeReset, 2, 0);
      this.m_MainLayoutTable.Controls.Add(this.m_scrollSignalOffset, 1, 1);
      this.m_MainLayoutTable.Controls.Add(this.m_btnSignalOffsetAuto, 3, 1);
      this.m_MainLayoutTable.Controls.Add(this.m_cbDoShowIntermediateSignals, 0, 3);
      this.m_MainLayoutTable.Controls.Add(this.m_cbDoInvertFreqAxis, 0, 4);
      this.m_MainLayoutTable.Controls.Add(this.m_btnSignalOffsetReset, 2, 1);
      this.m_MainLayoutTable.Controls.Add(this.m_chkDoEnableSlope, 0, 0);
      this.m_MainLayoutTable.Controls.Add(this.m_chkDoEnableOffset, 0, 1);
      this.m_MainLayoutTable.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_MainLayoutTable.Location = new System.Drawing.Point(0, 0);
      this.m_MainLayoutTable.Name = "m_MainLayoutTable";
      this.m_MainLayoutTable.RowCount = 5;
      this.m_MainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_MainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_MainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
      this.m_MainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_MainLayoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_MainLayoutTable.Size = new System.Drawing.Size(450, 105);
      this.m_MainLayoutTable.TabIndex = 0;
      // 
      // m_scrollSignalSlope
      // 
      this.m_scrollSignalSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_scrollSignalSlope.Enabled = false;
      this.m_scrollSignalSlope.Location = new System.Drawing.Point(166, 1);
      this.m_scrollSignalSlope.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
      this.m_scrollSignalSlope.Maximum = 99;
      this.m_scrollSignalSlope.Minimum = -90;
      this.m_scrollSignalSlope.Name = "m_scrollSignalSlope";
      this.m_scrollSignalSlope.Size = new System.Drawing.Size(140, 23);
      this.m_scrollSignalSlope.TabIndex = 1;
      this.m_scrollSignalSlope.ValueChanged += new System.EventHandler(this.m_scrollSignalSlope_ValueChanged);
      // 
      // m_btnSignalSlopeReset
      // 
      this.m_btnSignalSlopeReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.m_btnSignalSlopeReset.Enabled = false;
      this.m_btnSignalSlopeReset.Location = new System.Drawing.Point(314, 3);
      this.m_btnSignalSlopeReset.Name = "m_btnSignalSlopeReset";
      this.m_btnSignalSlopeReset.Size = new System.Drawing.Size(45, 19);
      this.m_btnSignalSlopeReset.TabIndex = 2;
      this.m_btnSignalSlopeReset.Text = "Reset";
      this.m_btnSignalSlopeReset.UseVisualStyleBackColor = true;
      this.m_btnSignalSlopeReset.Click += new System.EventHandler(this.m_btnSignalSlopeReset_Click);
      // 
      // m_scrollSignalOffset
      // 
      this.m_scrollSignalOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_scrollSignalOffset.Enabled = false;
      this.m_scrollSignalOffset.Location = new System.Drawing.Point(166, 26);
      this.m_scrollSignalOffset.Margin = new System.Windows.Forms.Padding(5, 1, 5, 1);
      this.m_scrollSignalOffset.Maximum = 1000000000;
      this.m_scrollSignalOffset.Minimum = -1000000000;
      this.m_scrollSignalOffset.Name = "m_scrollSignalOffset";
      this.m_scrollSignalOffset.Size = new System.Drawing.Size(140, 23);
      this.m_scrollSignalOffset.TabIndex = 3;
      this.m_scrollSignalOffset.ValueChanged += new System.EventHandler(this.m_scrollSignalOffset_ValueChanged);
      // 
      // m_cbDoShowIntermediateSignals
      // 
      this.m_cbDoShowIntermediateSignals.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_cbDoShowIntermediateSignals.AutoSize = true;
      this.m_cbDoShowIntermediateSignals.Location = new System.Drawing.Point(7, 63);
      this.m_cbDoShowIntermediateSignals.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
      this.m_cbDoShowIntermediateSignals.Name = "m_cbDoShowIntermediateSignals";
      this.m_cbDoShowIntermediateSignals.Size = new System.Drawing.Size(151, 17);
      this.m_cbDoShowIntermediateSignals.TabIndex = 5;
      this.m_cbDoShowIntermediateSignals.Text = "Show Intermediate Signals";
      this.m_cbDoShowIntermediateSignals.UseVisualStyleBackColor = true;
      this.m_cbDoShowIntermediateSignals.CheckedChanged += new System.EventHandler(this.m_cbDoShowIntermediateSignals_CheckedChanged);
      // 
      // m_cbDoInvertFreqAxis
      // 
      this.m_cbDoInvertFreqAxis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_cbDoInvertFreqAxis.AutoSize = true;
      this.m_cbDoInvertFreqAxis.Checked = true;
      this.m_cbDoInvertFreqAxis.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_cbDoInvertFreqAxis.Location = new System.Drawing.Point(7, 86);
      this.m_cbDoInvertFreqAxis.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
      this.m_cbDoInvertFreqAxis.Name = "m_cbDoInvertFreqAxis";
      this.m_cbDoInvertFreqAxis.Size = new System.Drawing.Size(151, 17);
      this.m_cbDoInvertFreqAxis.TabIndex = 6;
      this.m_cbDoInvertFreqAxis.Text = "Invert Frequency Axis";
      this.m_cbDoInvertFreqAxis.UseVisualStyleBackColor = true;
      this.m_cbDoInvertFreqAxis.CheckedChanged += new System.EventHandler(this.m_cbDoInvertFreqAxis_CheckedChanged);
      // 
      // m_btnSignalOffsetReset
      // 
      this.m_btnSignalOffsetReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.m_btnSignalOffsetReset.Enabled = false;
      this.m_btnSignalOffsetReset.Location = new System.Drawing.Point(314, 28);
      this.m_btnSignalOffsetReset.Name = "m_btnSignalOffsetReset";
      this.m_btnSignalOffsetReset.Size = new System.Drawing.Size(45, 19);
      this.m_btnSignalOffsetReset.TabIndex = 8;
      this.m_btnSignalOffsetReset.Text = "Reset";
      this.m_btnSignalOffsetReset.UseVisualStyleBackColor = true;
      this.m_btnSignalOffsetReset.Click += new System.EventHandler(this.m_btnSignalOffsetReset_Click);
      // 
      // m_chkDoEnableSlope
      // 
      this.m_chkDoEnableSlope.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_chkDoEnableSlope.AutoSize = true;
      this.m_chkDoEnableSlope.Location = new System.Drawing.Point(7, 5);
      this.m_chkDoEnableSlope.Margin = new System.Windows.Forms.Padding(7, 5, 3, 3);
      this.m_chkDoEnableSlope.Name = "m_chkDoEnableSlope";
      this.m_chkDoEnableSlope.Size = new System.Drawing.Size(151, 17);
      this.m_chkDoEnableSlope.TabIndex = 9;
      this.m_chkDoEnableSlope.Text = "Signal Slope Correction";
      this.m_chkDoEnableSlope.UseVisualStyleBackColor = true;
      this.m_chkDoEnableSlope.CheckedChanged += new System.EventHandler(this.m_chkDoEnableSlope_CheckedChanged);
      // 
      // m_chkDoEnableOffset
      // 
      this.m_chkDoEnableOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.m_chkDoEnableOffset.AutoSize = true;
      this.m_chkDoEnableOffset.Location = new System.Drawing.Point(7, 30);
      this.m_chkDoEnableOffset.Margin = new System.Windows.Forms.Padding(7, 5, 3, 3);
      this.m_chkDoEnableOffset.Name = "m_chkDoEnableOffset";
      this.m_chkDoEnableOffset.Size = new System.Drawing.Size(151, 17);
      this.m_chkDoEnableOffset.TabIndex = 10;
      this.m_chkDoEnableOffset.Text = "Signal Offset Correction";
      this.m_chkDoEnableOffset.UseVisualStyleBackColor = true;
      this.m_chkDoEnableOffset.CheckedChanged += new System.EventHandler(this.m_chkDoEnableOffset_CheckedChanged);
      // 
      // m_btnSignalOffsetAuto
      // 
      this.m_btnSignalOffsetAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.m_btnSignalOffsetAuto.Enabled = false;
      this.m_btnSignalOffsetAuto.Location = new System.Drawing.Point(365, 28);
      this.m_btnSignalOffsetAuto.Name = "m_btnSignalOffsetAuto";
      this.m_btnSignalOffsetAuto.Size = new System.Drawing.Size(45, 19);
      this.m_btnSignalOffsetAuto.TabIndex = 4;
      this.m_btnSignalOffsetAuto.Text = "Auto";
      this.m_btnSignalOffsetAuto.UseVisualStyleBackColor = true;
      this.m_btnSignalOffsetAuto.Click += new System.EventHandler(this.m_btnSignalOffsetAuto_Click);
      // 
      // ControlStitching
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.m_MainLayoutTable);
      this.Name = "ControlStitching";
      this.Size = new System.Drawing.Size(450, 105);
      this.Load += new System.EventHandler(this.ControlAdd_Load);
      this.m_MainLayoutTable.ResumeLayout(false);
      this.m_MainLayoutTable.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel m_MainLayoutTable;
    private System.Windows.Forms.HScrollBar m_scrollSignalSlope;
    private System.Windows.Forms.Button m_btnSignalSlopeReset;
    private System.Windows.Forms.CheckBox m_cbDoShowIntermediateSignals;
    private System.Windows.Forms.CheckBox m_cbDoInvertFreqAxis;
    private System.Windows.Forms.HScrollBar m_scrollSignalOffset;
    private System.Windows.Forms.Button m_btnSignalOffsetAuto;
    private System.Windows.Forms.Button m_btnSignalOffsetReset;
    private System.Windows.Forms.CheckBox m_chkDoEnableSlope;
    private System.Windows.Forms.CheckBox m_chkDoEnableOffset;
  }
}
