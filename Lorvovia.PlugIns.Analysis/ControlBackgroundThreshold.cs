/*
 * Parameter panel for a threshold: one value box whose units and range are fitted to the data by
 * SetControlLimits, plus an output name and a make-a-copy option. Edits to any of these call
 * FireUpdateParameters. Until SetControlLimits runs, the box keeps the designer's range of 0 to
 * 1e9 with no units.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlBackgroundThreshold : ControlParameters {
        public ControlBackgroundThreshold() {
            InitializeComponent();

            m_tbThreshold.ValueUpdated += m_tbThreshold_ValueUpdated;
        }

        private void ControlBackgroundThreshold_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

                // True hides the name row and the copy checkbox; false shows them again.
                m_lblName.Visible = !value;
                m_tbName.Visible = !value;
                m_cbMakeCopy.Visible = !value;
            }
            get { return base.DataChainMode; }
        }

        public string OutputName {
            set { m_tbName.Text = value; }
            get { return m_tbName.Text; }
        }

        /// <summary>
        /// Inverse of the checkbox: checked, the designer default, means a copy is made and
        /// Overwrite is false.
        /// </summary>
        public bool Overwrite {
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        /// <summary>
        /// The threshold, in the units of the data it is compared with.
        /// </summary>
        public Metric.DataValue Threshold { get { return m_tbThreshold.DataValue.Clone(); } }

        /// <summary>
        /// Scans the data for its minimum and maximum, clamps a negative minimum to 0, takes metric
        /// and prefix from the units string, sets the range, then resets the value to the new
        /// minimum. Example: {-3, 2, 7} gives a range of 0 to 7 before prefix conversion. An empty
        /// array leaves minV at positive infinity and maxV at negative infinity, and both are
        /// passed on as they are; NaN entries fail both comparisons and are skipped.
        /// </summary>
        public void SetControlLimits(double[] data, string units) {
            double minV = double.PositiveInfinity, maxV = double.NegativeInfinity;
            for (int i = 0; i < data.Length; i++) {
                if (data[i] < minV) minV = data[i];
                if (data[i] > maxV) maxV = data[i];
            }
            minV = minV < 0 ? 0 : minV;

            m_tbThreshold.Units.Metric = Metric.DataUnit.GetMetric(units);
            m_tbThreshold.Units.Prefix = Metric.DataUnit.GetPrefix(units);
            m_tbThreshold.RangeMin = Metric.DataValue.Convert(minV, Metric.Prefix.None, Metric.DataUnit.GetPrefix(units));
            m_tbThreshold.RangeMax = Metric.DataValue.Convert(maxV, Metric.Prefix.None, Metric.DataUnit.GetPrefix(units));
            m_tbThreshold.Value = m_tbThreshold.RangeMin;
        }

        public void SetControlLimits(PlugInData1DIR.IRBackground background) {
            SetControlLimits(background.table, background.units);
        }

        private void m_tbThreshold_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // The name box is enabled only while Make a copy is checked.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
