/*
 * Edits two integer settings, a polynomial order and a side-point count, next to the usual output
 * name and copy box, and every edit calls FireUpdateParameters. The number boxes hold doubles, so
 * the integer properties round on read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlSavitzkyGolay : ControlParameters {
        public ControlSavitzkyGolay() {
            InitializeComponent();

            // Subscribed after InitializeComponent, which creates both boxes.
            m_tbPolynomialOrder.ValueUpdated += m_tbPolynomialOrder_ValueUpdated;
            m_tbSidePoints.ValueUpdated += m_tbSidePoints_ValueUpdated;
        }

        private void ControlSavitzkyGolay_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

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

        public bool Overwrite {
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public int PolynomialOrder {
            set { m_tbPolynomialOrder.Value = value; }
            // Math.Round uses banker's rounding by default, so 2.6 reads as 3 but 2.5 reads as 2.
            // The designer sets a range of 0 to 20 with a default of 2.
            get { return (int)Math.Round(m_tbPolynomialOrder.Value); }
        }
        public int SidePoints {
            set { m_tbSidePoints.Value = value; }
            // The designer sets a range of 1 to 1000 with a default of 5.
            get { return (int)Math.Round(m_tbSidePoints.Value); }
        }

        private void m_tbPolynomialOrder_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbSidePoints_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
