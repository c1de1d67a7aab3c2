/*
 * Shows an EnhancedSpectraParameters object in a PropertyGrid inside a fixed-layout dialog whose
 * OK and Cancel buttons close it through their DialogResult values. The grid edits a private copy
 * that Parameters replaces and hands out as clones, and CoaveragesLog2 only changes the caption.
 */
using System;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Dialog editing the enhanced-spectra search parameters (wavenumber, frequency windows, minimum amplitude,
    /// averages, fixed windows) for the IR panel's manager. The caller reads Parameters back when the dialog closes with OK.
    /// </summary>
    public class ConfigFormEnhancedSpectra : Form
    {
        /// <summary>
        /// Starts as default parameters, so the grid shows defaults until a caller sets Parameters.
        /// </summary>
        private EnhancedSpectraParameters m_parameters = new EnhancedSpectraParameters();
        private PropertyGrid m_propertyGrid;
        private Button m_btnOK;
        private Button m_btnCancel;

        public ConfigFormEnhancedSpectra(ManagerRealTimeNanoIR rtManager)
        {
            InitializeComponent();
            m_propertyGrid.SelectedObject = m_parameters;
        }

        /// <summary>
        /// The parameters edited (a copy: the caller's object changes only when it takes them back).
        /// </summary>
        public EnhancedSpectraParameters Parameters
        {
            // Each read returns a new clone, so later grid edits don't reach objects already
            // handed out.
            get { return m_parameters.Clone(); }
            set
            {
                // A null value resets the grid to default parameters.
                m_parameters = (value ?? new EnhancedSpectraParameters()).Clone();
                m_propertyGrid.SelectedObject = m_parameters;
            }
        }

        /// <summary>
        /// The spectra co-averages (log2) the panel acquires with, shown in the title.
        /// </summary>
        public int CoaveragesLog2
        {
            get { return m_coaveragesLog2; }
            // The caption shows 2^value: 3 gives "8 co-averages", and negative values show 1.
            set { m_coaveragesLog2 = value; Text = string.Format("Enhanced Spectra ({0} co-averages)", 1 << Math.Max(0, value)); }
        }
        private int m_coaveragesLog2;

        private void InitializeComponent()
        {
            this.m_propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_propertyGrid
            // 
            this.m_propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_propertyGrid.Location = new System.Drawing.Point(12, 12);
            this.m_propertyGrid.Name = "m_propertyGrid";
            this.m_propertyGrid.Size = new System.Drawing.Size(360, 300);
            this.m_propertyGrid.TabIndex = 0;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(216, 322);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 1;
            this.m_btnOK.Text = "OK";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(297, 322);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "Cancel";
            // 
            // ConfigFormEnhancedSpectra
            // 
            this.AcceptButton = this.m_btnOK;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 357);
            this.Controls.Add(this.m_propertyGrid);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.m_btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "ConfigFormEnhancedSpectra";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enhanced Spectra";
            this.ResumeLayout(false);
        }
    }
}
