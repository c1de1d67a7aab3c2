/*
 * Shows one row with two labelled DataTextBox editors, one for a search window's center and one
 * for its width. A one-pixel separator strip sits across the top of its two-row, five-column
 * table. A parent such as FrequencySelector reads and subscribes to the boxes through
 * FreqSearchLoc and FreqSearchWidth, and uses ShowSeparator to hide the strip on its first row.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;
using Lorvovia.Plot;

#endregion


namespace AnalysisStudio
{
    /// <summary>
    /// FrequencyVariableControl edits the center and width of one frequency search window
    /// </summary>
    public class FrequencyVariableControl : UserControl
    {
        #region Construction, initialization, disposal

        /// <summary>
        /// Constructor
        /// </summary>
        public FrequencyVariableControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FrequencyVariableControl(double center, double width)
        {
            InitializeComponent();

            // Assigned after InitializeComponent, replacing the designer defaults of 100000 and
            // 200000; the designer gives both boxes a range of 0 to 6250000.
            FreqSearchLoc.Value = center;
            FreqSearchWidth.Value = width;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label17;
        private Lorvovia.Metric.DataTextBox m_tbFreqSearchLoc;
        private System.Windows.Forms.Label label14;
        private Lorvovia.Metric.DataTextBox m_tbFreqSearchWidth;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel separator;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            this.label17 = new System.Windows.Forms.Label();
            this.m_tbFreqSearchLoc = new Lorvovia.Metric.DataTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.m_tbFreqSearchWidth = new Lorvovia.Metric.DataTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.separator = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFreqSearchLoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFreqSearchWidth)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(0, 7);
            this.label17.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Freq. Center";
            // 
            // m_tbFreqSearchLoc
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.frequency;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.kilo;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 6250000D;
            dataValue1.RangeMin = 0D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 2;
            dataUnit2.Metric = Lorvovia.Metric.Metric.wavenumber;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.centi;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 100000D;
            this.m_tbFreqSearchLoc.DataValue = dataValue1;
            this.m_tbFreqSearchLoc.IncrementPercent = 1;
            this.m_tbFreqSearchLoc.Location = new System.Drawing.Point(65, 4);
            this.m_tbFreqSearchLoc.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbFreqSearchLoc.Name = "m_tbFreqSearchLoc";
            this.m_tbFreqSearchLoc.PrefixRange = null;
            this.m_tbFreqSearchLoc.Size = new System.Drawing.Size(65, 20);
            this.m_tbFreqSearchLoc.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(136, 7);
            this.label14.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "Freq. Window";
            // 
            // m_tbFreqSearchWidth
            // 
            dataUnit3.Metric = Lorvovia.Metric.Metric.frequency;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.kilo;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 6250000D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 2;
            dataUnit4.Metric = Lorvovia.Metric.Metric.wavenumber;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.centi;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 200000D;
            this.m_tbFreqSearchWidth.DataValue = dataValue2;
            this.m_tbFreqSearchWidth.IncrementPercent = 1;
            this.m_tbFreqSearchWidth.Location = new System.Drawing.Point(209, 4);
            this.m_tbFreqSearchWidth.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbFreqSearchWidth.Name = "m_tbFreqSearchWidth";
            this.m_tbFreqSearchWidth.PrefixRange = null;
            this.m_tbFreqSearchWidth.Size = new System.Drawing.Size(65, 20);
            this.m_tbFreqSearchWidth.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label17, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label14, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_tbFreqSearchWidth, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_tbFreqSearchLoc, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.separator, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(274, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // separator
            // 
            this.separator.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.tableLayoutPanel1.SetColumnSpan(this.separator, 5);
            this.separator.Dock = System.Windows.Forms.DockStyle.Top;
            this.separator.ForeColor = System.Drawing.SystemColors.ControlText;
            this.separator.Location = new System.Drawing.Point(3, 0);
            this.separator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(268, 1);
            this.separator.TabIndex = 0;
            // 
            // FrequencyVariableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrequencyVariableControl";
            this.Size = new System.Drawing.Size(277, 27);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFreqSearchLoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbFreqSearchWidth)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code
        #endregion Component Designer generated code

        #region Public Properties

        /// <summary>
        /// Exposes the box itself rather than a number, so callers read Value and attach
        /// ValueUpdated directly.
        /// </summary>
        public Lorvovia.Metric.DataTextBox FreqSearchLoc
        {
            get
            {
                return m_tbFreqSearchLoc;
            }
        }

        public Lorvovia.Metric.DataTextBox FreqSearchWidth
        {
            get
            {
                return m_tbFreqSearchWidth;
            }
        }

        public bool ShowSeparator
        {
            get
            {
                return separator.Visible;
            }

            set
            {
                // The separator spans all five columns of row 0 and stays visible unless hidden
                // here.
                separator.Visible = value;
            }
        }

        #endregion Public Properties
    }
}
