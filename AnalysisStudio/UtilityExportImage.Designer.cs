namespace AnalysisStudio
{
    partial class UtilityExportImage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_dtbTextScale = new Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_chkUsePreviewDimensions = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_tbHeight = new Lorvovia.Metric.DataTextBox();
            this.m_tbWidth = new Lorvovia.Metric.DataTextBox();
            this.m_chkSpectra = new System.Windows.Forms.CheckBox();
            this.m_gbPlotOptions = new System.Windows.Forms.GroupBox();
            this.m_chkPlotShowAxes = new System.Windows.Forms.CheckBox();
            this.m_chkShowMarkers = new System.Windows.Forms.CheckBox();
            this.m_chkMapShowAxes = new System.Windows.Forms.CheckBox();
            this.m_chkAFMMap = new System.Windows.Forms.CheckBox();
            this.m_gbPreview = new System.Windows.Forms.GroupBox();
            this.m_pbPreview = new System.Windows.Forms.PictureBox();
            this.m_btnExport = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_gbOrientation = new System.Windows.Forms.GroupBox();
            this.m_rbPortrait2 = new System.Windows.Forms.RadioButton();
            this.m_rbPortrait1 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.m_rbLandscape2 = new System.Windows.Forms.RadioButton();
            this.m_rbLandscape1 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.m_chkShowColorBar = new System.Windows.Forms.CheckBox();
            this.m_gbMapOptions = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_dtbTextScale ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_tbHeight ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_tbWidth ) ).BeginInit();
            this.m_gbPlotOptions.SuspendLayout();
            this.m_gbPreview.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbPreview ) ).BeginInit();
            this.m_gbOrientation.SuspendLayout();
            this.m_gbMapOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.m_dtbTextScale );
            this.groupBox1.Controls.Add( this.label5 );
            this.groupBox1.Controls.Add( this.m_chkUsePreviewDimensions );
            this.groupBox1.Controls.Add( this.label3 );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.m_tbHeight );
            this.groupBox1.Controls.Add( this.m_tbWidth );
            this.groupBox1.Location = new System.Drawing.Point( 12, 12 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 175, 117 );
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image";
            // 
            // m_dtbTextScale
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 100D;
            dataValue1.RangeMin = 0.05D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 0;
            dataUnit2.Metric = Lorvovia.Metric.Metric.None;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 1D;
            this.m_dtbTextScale.DataValue = dataValue1;
            this.m_dtbTextScale.IncrementPercent = 0.1D;
            this.m_dtbTextScale.Location = new System.Drawing.Point( 64, 88 );
            this.m_dtbTextScale.Name = "m_dtbTextScale";
            this.m_dtbTextScale.PrefixRange = null;
            this.m_dtbTextScale.Size = new System.Drawing.Size( 81, 20 );
            this.m_dtbTextScale.TabIndex = 14;
            this.m_dtbTextScale.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler( this.UpdatePreview );
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 3, 91 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 56, 13 );
            this.label5.TabIndex = 13;
            this.label5.Text = "Text scale";
            // 
            // m_chkUsePreviewDimensions
            // 
            this.m_chkUsePreviewDimensions.AutoSize = true;
            this.m_chkUsePreviewDimensions.Checked = true;
            this.m_chkUsePreviewDimensions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkUsePreviewDimensions.Location = new System.Drawing.Point( 6, 19 );
            this.m_chkUsePreviewDimensions.Name = "m_chkUsePreviewDimensions";
            this.m_chkUsePreviewDimensions.Size = new System.Drawing.Size( 140, 17 );
            this.m_chkUsePreviewDimensions.TabIndex = 12;
            this.m_chkUsePreviewDimensions.Text = "Use preview dimensions";
            this.m_chkUsePreviewDimensions.UseVisualStyleBackColor = true;
            this.m_chkUsePreviewDimensions.CheckedChanged += new System.EventHandler( this.m_chkUsePreviewDimensions_CheckedChanged );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 3, 65 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 38, 13 );
            this.label3.TabIndex = 11;
            this.label3.Text = "Height";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point( 3, 39 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 35, 13 );
            this.label2.TabIndex = 10;
            this.label2.Text = "Width";
            // 
            // m_tbHeight
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 10000D;
            dataValue2.RangeMin = 100D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 1;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Pixels;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 600D;
            this.m_tbHeight.DataValue = dataValue2;
            this.m_tbHeight.Enabled = false;
            this.m_tbHeight.IncrementPercent = 1D;
            this.m_tbHeight.Location = new System.Drawing.Point( 64, 62 );
            this.m_tbHeight.Name = "m_tbHeight";
            this.m_tbHeight.PrefixRange = null;
            this.m_tbHeight.Size = new System.Drawing.Size( 81, 20 );
            this.m_tbHeight.TabIndex = 9;
            this.m_tbHeight.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler( this.UpdatePreview );
            // 
            // m_tbWidth
            // 
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 10000D;
            dataValue3.RangeMin = 100D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 1;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Pixels;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 800D;
            this.m_tbWidth.DataValue = dataValue3;
            this.m_tbWidth.Enabled = false;
            this.m_tbWidth.IncrementPercent = 1D;
            this.m_tbWidth.Location = new System.Drawing.Point( 64, 36 );
            this.m_tbWidth.Name = "m_tbWidth";
            this.m_tbWidth.PrefixRange = null;
            this.m_tbWidth.Size = new System.Drawing.Size( 81, 20 );
            this.m_tbWidth.TabIndex = 8;
            this.m_tbWidth.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler( this.UpdatePreview );
            // 
            // m_chkSpectra
            // 
            this.m_chkSpectra.AutoSize = true;
            this.m_chkSpectra.Checked = true;
            this.m_chkSpectra.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkSpectra.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_chkSpectra.Location = new System.Drawing.Point( 0, -2 );
            this.m_chkSpectra.Name = "m_chkSpectra";
            this.m_chkSpectra.Size = new System.Drawing.Size( 91, 20 );
            this.m_chkSpectra.TabIndex = 1;
            this.m_chkSpectra.Text = "Plot Image";
            this.m_chkSpectra.UseVisualStyleBackColor = true;
            this.m_chkSpectra.CheckedChanged += new System.EventHandler( this.m_chkSpectra_CheckedChanged );
            // 
            // m_gbPlotOptions
            // 
            this.m_gbPlotOptions.Controls.Add( this.m_chkPlotShowAxes );
            this.m_gbPlotOptions.Controls.Add( this.m_chkSpectra );
            this.m_gbPlotOptions.Location = new System.Drawing.Point( 12, 236 );
            this.m_gbPlotOptions.Name = "m_gbPlotOptions";
            this.m_gbPlotOptions.Size = new System.Drawing.Size( 175, 46 );
            this.m_gbPlotOptions.TabIndex = 2;
            this.m_gbPlotOptions.TabStop = false;
            // 
            // m_chkPlotShowAxes
            // 
            this.m_chkPlotShowAxes.AutoSize = true;
            this.m_chkPlotShowAxes.Checked = true;
            this.m_chkPlotShowAxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkPlotShowAxes.Location = new System.Drawing.Point( 6, 23 );
            this.m_chkPlotShowAxes.Name = "m_chkPlotShowAxes";
            this.m_chkPlotShowAxes.Size = new System.Drawing.Size( 79, 17 );
            this.m_chkPlotShowAxes.TabIndex = 2;
            this.m_chkPlotShowAxes.Text = "Show Axes";
            this.m_chkPlotShowAxes.UseVisualStyleBackColor = true;
            this.m_chkPlotShowAxes.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_chkShowMarkers
            // 
            this.m_chkShowMarkers.AutoSize = true;
            this.m_chkShowMarkers.Checked = true;
            this.m_chkShowMarkers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkShowMarkers.Location = new System.Drawing.Point( 6, 26 );
            this.m_chkShowMarkers.Name = "m_chkShowMarkers";
            this.m_chkShowMarkers.Size = new System.Drawing.Size( 94, 17 );
            this.m_chkShowMarkers.TabIndex = 4;
            this.m_chkShowMarkers.Text = "Show Markers";
            this.m_chkShowMarkers.UseVisualStyleBackColor = true;
            this.m_chkShowMarkers.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_chkMapShowAxes
            // 
            this.m_chkMapShowAxes.AutoSize = true;
            this.m_chkMapShowAxes.Checked = true;
            this.m_chkMapShowAxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkMapShowAxes.Location = new System.Drawing.Point( 6, 49 );
            this.m_chkMapShowAxes.Name = "m_chkMapShowAxes";
            this.m_chkMapShowAxes.Size = new System.Drawing.Size( 79, 17 );
            this.m_chkMapShowAxes.TabIndex = 3;
            this.m_chkMapShowAxes.Text = "Show Axes";
            this.m_chkMapShowAxes.UseVisualStyleBackColor = true;
            this.m_chkMapShowAxes.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_chkAFMMap
            // 
            this.m_chkAFMMap.AutoSize = true;
            this.m_chkAFMMap.Checked = true;
            this.m_chkAFMMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkAFMMap.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_chkAFMMap.Location = new System.Drawing.Point( 0, 0 );
            this.m_chkAFMMap.Name = "m_chkAFMMap";
            this.m_chkAFMMap.Size = new System.Drawing.Size( 95, 20 );
            this.m_chkAFMMap.TabIndex = 2;
            this.m_chkAFMMap.Text = "Map Image";
            this.m_chkAFMMap.UseVisualStyleBackColor = true;
            this.m_chkAFMMap.CheckedChanged += new System.EventHandler( this.m_chkAFMMap_CheckedChanged );
            // 
            // m_gbPreview
            // 
            this.m_gbPreview.Controls.Add( this.m_pbPreview );
            this.m_gbPreview.Location = new System.Drawing.Point( 193, 12 );
            this.m_gbPreview.Name = "m_gbPreview";
            this.m_gbPreview.Size = new System.Drawing.Size( 675, 550 );
            this.m_gbPreview.TabIndex = 3;
            this.m_gbPreview.TabStop = false;
            this.m_gbPreview.Text = "Preview";
            // 
            // m_pbPreview
            // 
            this.m_pbPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pbPreview.Location = new System.Drawing.Point( 3, 16 );
            this.m_pbPreview.Name = "m_pbPreview";
            this.m_pbPreview.Size = new System.Drawing.Size( 669, 531 );
            this.m_pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_pbPreview.TabIndex = 0;
            this.m_pbPreview.TabStop = false;
            // 
            // m_btnExport
            // 
            this.m_btnExport.Location = new System.Drawing.Point( 12, 539 );
            this.m_btnExport.Name = "m_btnExport";
            this.m_btnExport.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnExport.TabIndex = 4;
            this.m_btnExport.Text = "Export";
            this.m_btnExport.UseVisualStyleBackColor = true;
            this.m_btnExport.Click += new System.EventHandler( this.m_btnExport_Click );
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point( 93, 539 );
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // m_gbOrientation
            // 
            this.m_gbOrientation.Controls.Add( this.m_rbPortrait2 );
            this.m_gbOrientation.Controls.Add( this.m_rbPortrait1 );
            this.m_gbOrientation.Controls.Add( this.label4 );
            this.m_gbOrientation.Controls.Add( this.m_rbLandscape2 );
            this.m_gbOrientation.Controls.Add( this.m_rbLandscape1 );
            this.m_gbOrientation.Controls.Add( this.label1 );
            this.m_gbOrientation.Location = new System.Drawing.Point( 12, 288 );
            this.m_gbOrientation.Name = "m_gbOrientation";
            this.m_gbOrientation.Size = new System.Drawing.Size( 175, 140 );
            this.m_gbOrientation.TabIndex = 6;
            this.m_gbOrientation.TabStop = false;
            this.m_gbOrientation.Text = "Orientation";
            // 
            // m_rbPortrait2
            // 
            this.m_rbPortrait2.AutoSize = true;
            this.m_rbPortrait2.Location = new System.Drawing.Point( 22, 114 );
            this.m_rbPortrait2.Name = "m_rbPortrait2";
            this.m_rbPortrait2.Size = new System.Drawing.Size( 83, 17 );
            this.m_rbPortrait2.TabIndex = 5;
            this.m_rbPortrait2.Text = "Image / Plot";
            this.m_rbPortrait2.UseVisualStyleBackColor = true;
            this.m_rbPortrait2.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_rbPortrait1
            // 
            this.m_rbPortrait1.AutoSize = true;
            this.m_rbPortrait1.Location = new System.Drawing.Point( 22, 91 );
            this.m_rbPortrait1.Name = "m_rbPortrait1";
            this.m_rbPortrait1.Size = new System.Drawing.Size( 83, 17 );
            this.m_rbPortrait1.TabIndex = 4;
            this.m_rbPortrait1.Text = "Plot / Image";
            this.m_rbPortrait1.UseVisualStyleBackColor = true;
            this.m_rbPortrait1.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point( 3, 75 );
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size( 40, 13 );
            this.label4.TabIndex = 3;
            this.label4.Text = "Portrait";
            // 
            // m_rbLandscape2
            // 
            this.m_rbLandscape2.AutoSize = true;
            this.m_rbLandscape2.Location = new System.Drawing.Point( 22, 55 );
            this.m_rbLandscape2.Name = "m_rbLandscape2";
            this.m_rbLandscape2.Size = new System.Drawing.Size( 83, 17 );
            this.m_rbLandscape2.TabIndex = 2;
            this.m_rbLandscape2.Text = "Image / Plot";
            this.m_rbLandscape2.UseVisualStyleBackColor = true;
            this.m_rbLandscape2.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_rbLandscape1
            // 
            this.m_rbLandscape1.AutoSize = true;
            this.m_rbLandscape1.Checked = true;
            this.m_rbLandscape1.Location = new System.Drawing.Point( 22, 32 );
            this.m_rbLandscape1.Name = "m_rbLandscape1";
            this.m_rbLandscape1.Size = new System.Drawing.Size( 83, 17 );
            this.m_rbLandscape1.TabIndex = 1;
            this.m_rbLandscape1.TabStop = true;
            this.m_rbLandscape1.Text = "Plot / Image";
            this.m_rbLandscape1.UseVisualStyleBackColor = true;
            this.m_rbLandscape1.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 3, 16 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 60, 13 );
            this.label1.TabIndex = 0;
            this.label1.Text = "Landscape";
            // 
            // m_chkShowColorBar
            // 
            this.m_chkShowColorBar.AutoSize = true;
            this.m_chkShowColorBar.Checked = true;
            this.m_chkShowColorBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkShowColorBar.Location = new System.Drawing.Point( 6, 72 );
            this.m_chkShowColorBar.Name = "m_chkShowColorBar";
            this.m_chkShowColorBar.Size = new System.Drawing.Size( 99, 17 );
            this.m_chkShowColorBar.TabIndex = 5;
            this.m_chkShowColorBar.Text = "Show Color Bar";
            this.m_chkShowColorBar.UseVisualStyleBackColor = true;
            this.m_chkShowColorBar.CheckedChanged += new System.EventHandler( this.UpdatePreview );
            // 
            // m_gbMapOptions
            // 
            this.m_gbMapOptions.Controls.Add( this.m_chkShowColorBar );
            this.m_gbMapOptions.Controls.Add( this.m_chkAFMMap );
            this.m_gbMapOptions.Controls.Add( this.m_chkMapShowAxes );
            this.m_gbMapOptions.Controls.Add( this.m_chkShowMarkers );
            this.m_gbMapOptions.Location = new System.Drawing.Point( 12, 135 );
            this.m_gbMapOptions.Name = "m_gbMapOptions";
            this.m_gbMapOptions.Size = new System.Drawing.Size( 175, 95 );
            this.m_gbMapOptions.TabIndex = 7;
            this.m_gbMapOptions.TabStop = false;
            // 
            // UtilityExportImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size( 877, 574 );
            this.Controls.Add( this.m_gbMapOptions );
            this.Controls.Add( this.m_gbOrientation );
            this.Controls.Add( this.m_btnCancel );
            this.Controls.Add( this.m_btnExport );
            this.Controls.Add( this.m_gbPreview );
            this.Controls.Add( this.m_gbPlotOptions );
            this.Controls.Add( this.groupBox1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "UtilityExportImage";
            this.ShowIcon = false;
            this.Text = "Export to Image";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_dtbTextScale ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_tbHeight ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.m_tbWidth ) ).EndInit();
            this.m_gbPlotOptions.ResumeLayout( false );
            this.m_gbPlotOptions.PerformLayout();
            this.m_gbPreview.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.m_pbPreview ) ).EndInit();
            this.m_gbOrientation.ResumeLayout( false );
            this.m_gbOrientation.PerformLayout();
            this.m_gbMapOptions.ResumeLayout( false );
            this.m_gbMapOptions.PerformLayout();
            this.ResumeLayout( false );
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox m_chkSpectra;
        private System.Windows.Forms.CheckBox m_chkUsePreviewDimensions;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Lorvovia.Metric.DataTextBox m_tbHeight;
        private Lorvovia.Metric.DataTextBox m_tbWidth;
        private System.Windows.Forms.GroupBox m_gbPlotOptions;
        private System.Windows.Forms.CheckBox m_chkAFMMap;
        private System.Windows.Forms.GroupBox m_gbPreview;
        private System.Windows.Forms.PictureBox m_pbPreview;
        private System.Windows.Forms.Button m_btnExport;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.GroupBox m_gbOrientation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton m_rbLandscape2;
        private System.Windows.Forms.RadioButton m_rbLandscape1;
        private System.Windows.Forms.RadioButton m_rbPortrait2;
        private System.Windows.Forms.RadioButton m_rbPortrait1;
        private System.Windows.Forms.CheckBox m_chkMapShowAxes;
        private System.Windows.Forms.CheckBox m_chkShowMarkers;
        private Lorvovia.Metric.DataTextBox m_dtbTextScale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox m_chkShowColorBar;
        private System.Windows.Forms.GroupBox m_gbMapOptions;
        private System.Windows.Forms.CheckBox m_chkPlotShowAxes;
    }
}
