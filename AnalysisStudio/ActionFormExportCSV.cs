/*
 * Shows a modal choice of CSV export options for one document and exposes the user's choices as
 * read-only properties once the dialog closes. The constructor adapts the controls to the document
 * type: it sets the default data scope, enables or disables the raw-data and header boxes, and
 * swaps in the AFM image radios when a height map is selected. Radio changes re-run
 * UpdateRawDataCb so that the raw-data box stays consistent with the chosen scope for DocIR
 * documents. Option and BulkExport turn the radio states into the values the export code acts on.
 */
using System;
using System.Windows.Forms;
using Lorvovia.Data;
using System.Windows.Controls;
using AnalysisStudio.NanoTA;
using Lorvovia;
namespace AnalysisStudio
{
    /// <summary>
    /// Form for exporting CSV data
    /// </summary>
    public class ActionFormExportCSV : Form
    {
        /// <summary>
        /// Constructor, lets the user determine which data is to be exported
        /// </summary>
        /// <param name="srcDoc">Source document being exported</param>
        public ActionFormExportCSV(DocAXD srcDoc)
        {
            // Stored before any radio is changed in code, because setting Checked raises
            // CheckedChanged, and that path reaches UpdateRawDataCb, which reads m_srcDoc.
            m_srcDoc = srcDoc;
            InitializeComponent();

            // The raw-data box keeps its designer state here (enabled, unchecked), and no type
            // check below touches it.
            if (srcDoc is AnalysisStudio.NanoTA.DocMap)
            {
                // default option for NanoTA is all Data
                m_rbAllData.Checked = true;
                //makes no sense for NanoTA please see support request 11182
                m_rbSelectionOnly.Enabled = false;
                m_rbSameAsDocument.Enabled = false;
                m_cbColumnHeaders.Text = "Include header";
            }
            else
            {
                // raw data can only be exported if all data points are stored
                m_cbRawDataOnly.Enabled = false;
                // The designer checks "Same as document" by default, so availability is first
                // computed for SAMEASDOC, the same case UpdateRawDataCb picks when nothing has
                // been changed yet.
                if (srcDoc is DocIR)
                {
                    DocIR srcDocIR = srcDoc as DocIR;
                    m_cbRawDataOnly.Enabled = srcDocIR.CanExportCSVRawData(ExportOption.SAMEASDOC);
                }
                else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.DocIR2"))
                {
                    // The document is matched by its type name string, not by an is-test.
                    m_cbRawDataOnly.Enabled = CanExportRawData2();
                }
                bool CanExportRawData2() => (srcDoc as DocIR2).CanExportRawData(); // apart, so that Mono (no WPF to load DocIR2) still compiles this constructor

                // Headers are forced off and locked for this document type, so
                // IncludeColumnHeaders reports false.
                if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3"))
                {
                    m_cbColumnHeaders.Checked = false;
                    m_cbColumnHeaders.Enabled = false;
                }

                // enable selection only iff there's a selection made
                m_rbSelectionOnly.Enabled = srcDoc.HasSelection();

                // The header box and the three data-scope radios are hidden. The two AFM radios
                // take the screen positions of "Same as document" and "All data", so the dialog
                // does not show gaps.
                if (srcDoc.HasHeightMapSelected)
                {
                    // we only support AFM image mode as it won't bring any
                    // other data with it.
                    m_cbColumnHeaders.Visible = false;
                    m_rbAllData.Visible = false;
                    m_rbSelectionOnly.Visible = false;
                    m_rbSameAsDocument.Visible = false;
                    m_rbSelectedAFMOnly.Location = m_rbSameAsDocument.Location;
                    m_rbAllVisibleAFM.Location = m_rbAllData.Location;
                    m_rbSelectedAFMOnly.Visible = true;
                    m_rbAllVisibleAFM.Visible = true;
                }
            }
        }

        /// <summary>
        /// OptionsInvalid property, used to determine if it's likely to export blank data
        /// </summary>
        public bool OptionsInvalid
        {
            get { return false; }
        }

        /// <summary>
        /// True only when a document is held, a height map is selected and "All Visible AFM Images"
        /// is checked. With any other layout it is false, even if that radio's state is stale.
        /// </summary>
        public bool BulkExport
        {
            get { return (m_srcDoc != null && m_srcDoc.HasHeightMapSelected && m_rbAllVisibleAFM.Checked); }
        }

        public bool SameAsDocument
        {
            get { return m_rbSameAsDocument.Checked; }
        }

        /// <summary>
        /// Controls whether all data or the data within a simple rect should be saved
        /// </summary>
        public bool SelectionOnly
        {
            get { return m_rbSelectionOnly.Checked; }
        }

        /// <summary>
        /// Determines if column headers should be included in the saved data file
        /// </summary>
        public bool IncludeColumnHeaders
        {
            get { return m_cbColumnHeaders.Checked; }
        }

        /// <summary>
        /// Determines whether raw data (not calibrated) should be saved
        /// </summary>
        public bool RawDataOnly
        {
            get { return m_cbRawDataOnly.Checked; }
        }

        /// <summary>
        /// SameAsDocument takes precedence over SelectionOnly, and ALLDATA is the fallback. For
        /// example, with "Selection only" checked the result is SELECTIONONLY, and with only "All
        /// data" checked it is ALLDATA.
        /// </summary>
        public ExportOption Option
        {
            get
            {
                if (SameAsDocument)
                {
                    return ExportOption.SAMEASDOC;
                }
                else if (SelectionOnly)
                {
                    return ExportOption.SELECTIONONLY;
                }
                return ExportOption.ALLDATA;
            }
        }        

        /// <summary>
        /// Called when a radio button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // WinForms raises CheckedChanged on both the radio being cleared and the one being
            // set, so this usually runs twice for each user click. Both calls end in the same
            // state.
            UpdateRawDataCb();
        }

        /// <summary>
        /// Only DocIR documents have scope-dependent raw-data support, so other types keep the
        /// enabled state the constructor gave them. The radio-to-option mapping mirrors Option.
        /// </summary>
        private void UpdateRawDataCb()
        {
            if (!(m_srcDoc is DocIR))
            {
                return;
            }
            DocIR srcDocIR = m_srcDoc as DocIR;
            if (SameAsDocument)
            {
                m_cbRawDataOnly.Enabled = srcDocIR.CanExportCSVRawData(ExportOption.SAMEASDOC);
            }
            else if (SelectionOnly)
            {
                m_cbRawDataOnly.Enabled = srcDocIR.CanExportCSVRawData(ExportOption.SELECTIONONLY);
            }
            else
            {
                m_cbRawDataOnly.Enabled = srcDocIR.CanExportCSVRawData(ExportOption.ALLDATA);
            }

            // Unchecking a disabled box stops RawDataOnly from reporting true for a scope that
            // cannot export raw data.
            if (!m_cbRawDataOnly.Enabled)
            {
                m_cbRawDataOnly.Checked = false;
            }
        }

#region Data members

        /// <summary>
        /// The document passed to the constructor. It is read by UpdateRawDataCb and BulkExport.
        /// </summary>
        private DocAXD m_srcDoc;

        #endregion

#region Form designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal. It releases designer-held components only when called
            // from Dispose(), not from a finalizer.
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
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.m_rbAllData = new System.Windows.Forms.RadioButton();
            this.m_rbSelectionOnly = new System.Windows.Forms.RadioButton();
            this.m_cbColumnHeaders = new System.Windows.Forms.CheckBox();
            this.m_cbRawDataOnly = new System.Windows.Forms.CheckBox();
            this.m_rbSameAsDocument = new System.Windows.Forms.RadioButton();
            this.m_rbSelectedAFMOnly = new System.Windows.Forms.RadioButton();
            this.m_rbAllVisibleAFM = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(26, 192);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(109, 192);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Please select export options";
            // 
            // m_rbAllData
            // 
            this.m_rbAllData.AutoSize = true;
            this.m_rbAllData.Location = new System.Drawing.Point(28, 91);
            this.m_rbAllData.Name = "m_rbAllData";
            this.m_rbAllData.Size = new System.Drawing.Size(60, 17);
            this.m_rbAllData.TabIndex = 3;
            this.m_rbAllData.Text = "All data";
            this.m_rbAllData.UseVisualStyleBackColor = true;
            this.m_rbAllData.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // m_rbSelectionOnly
            // 
            this.m_rbSelectionOnly.AutoSize = true;
            this.m_rbSelectionOnly.Location = new System.Drawing.Point(28, 114);
            this.m_rbSelectionOnly.Name = "m_rbSelectionOnly";
            this.m_rbSelectionOnly.Size = new System.Drawing.Size(91, 17);
            this.m_rbSelectionOnly.TabIndex = 4;
            this.m_rbSelectionOnly.Text = "Selection only";
            this.m_rbSelectionOnly.UseVisualStyleBackColor = true;
            this.m_rbSelectionOnly.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // m_cbColumnHeaders
            // 
            this.m_cbColumnHeaders.AutoSize = true;
            this.m_cbColumnHeaders.Checked = true;
            this.m_cbColumnHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_cbColumnHeaders.Location = new System.Drawing.Point(28, 25);
            this.m_cbColumnHeaders.Name = "m_cbColumnHeaders";
            this.m_cbColumnHeaders.Size = new System.Drawing.Size(139, 17);
            this.m_cbColumnHeaders.TabIndex = 5;
            this.m_cbColumnHeaders.Text = "Include column headers";
            this.m_cbColumnHeaders.UseVisualStyleBackColor = true;
            // 
            // m_cbRawDataOnly
            // 
            this.m_cbRawDataOnly.AutoSize = true;
            this.m_cbRawDataOnly.Location = new System.Drawing.Point(28, 45);
            this.m_cbRawDataOnly.Name = "m_cbRawDataOnly";
            this.m_cbRawDataOnly.Size = new System.Drawing.Size(94, 17);
            this.m_cbRawDataOnly.TabIndex = 5;
            this.m_cbRawDataOnly.Text = "Raw data only";
            this.m_cbRawDataOnly.UseVisualStyleBackColor = true;
            // 
            // m_rbSameAsDocument
            // 
            this.m_rbSameAsDocument.AutoSize = true;
            this.m_rbSameAsDocument.Checked = true;
            this.m_rbSameAsDocument.Location = new System.Drawing.Point(28, 68);
            this.m_rbSameAsDocument.Name = "m_rbSameAsDocument";
            this.m_rbSameAsDocument.Size = new System.Drawing.Size(116, 17);
            this.m_rbSameAsDocument.TabIndex = 6;
            this.m_rbSameAsDocument.TabStop = true;
            this.m_rbSameAsDocument.Text = "Same as document";
            this.m_rbSameAsDocument.UseVisualStyleBackColor = true;
            this.m_rbSameAsDocument.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // m_rbSelectedAFMOnly
            // 
            this.m_rbSelectedAFMOnly.AutoSize = true;
            this.m_rbSelectedAFMOnly.Checked = true;
            this.m_rbSelectedAFMOnly.Location = new System.Drawing.Point(28, 137);
            this.m_rbSelectedAFMOnly.Name = "m_rbSelectedAFMOnly";
            this.m_rbSelectedAFMOnly.Size = new System.Drawing.Size(124, 17);
            this.m_rbSelectedAFMOnly.TabIndex = 8;
            this.m_rbSelectedAFMOnly.TabStop = true;
            this.m_rbSelectedAFMOnly.Text = "Selected AFM Image";
            this.m_rbSelectedAFMOnly.UseVisualStyleBackColor = true;
            this.m_rbSelectedAFMOnly.Visible = false;
            // 
            // m_rbAllVisibleAFM
            // 
            this.m_rbAllVisibleAFM.AutoSize = true;
            this.m_rbAllVisibleAFM.Location = new System.Drawing.Point(28, 160);
            this.m_rbAllVisibleAFM.Name = "m_rbAllVisibleAFM";
            this.m_rbAllVisibleAFM.Size = new System.Drawing.Size(131, 17);
            this.m_rbAllVisibleAFM.TabIndex = 7;
            this.m_rbAllVisibleAFM.Text = "All Visible AFM Images";
            this.m_rbAllVisibleAFM.UseVisualStyleBackColor = true;
            this.m_rbAllVisibleAFM.Visible = false;
            // 
            // ActionFormExportCSV
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(210, 227);
            this.ControlBox = false;
            this.Controls.Add(this.m_rbSelectedAFMOnly);
            this.Controls.Add(this.m_rbAllVisibleAFM);
            this.Controls.Add(this.m_rbSameAsDocument);
            this.Controls.Add(this.m_cbColumnHeaders);
            this.Controls.Add(this.m_cbRawDataOnly);
            this.Controls.Add(this.m_rbSelectionOnly);
            this.Controls.Add(this.m_rbAllData);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionFormExportCSV";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton m_rbAllData;
        private System.Windows.Forms.RadioButton m_rbSelectionOnly;
        private System.Windows.Forms.CheckBox m_cbColumnHeaders;
        private System.Windows.Forms.CheckBox m_cbRawDataOnly;
        private System.Windows.Forms.RadioButton m_rbSameAsDocument;
        private System.Windows.Forms.RadioButton m_rbSelectedAFMOnly;
        private System.Windows.Forms.RadioButton m_rbAllVisibleAFM;
    }

#endregion
}
