/*
 * Edits the parameters of a cascade offset step: a stride, an output name and whether to write a
 * copy. The state lives only in the child controls, which the properties wrap. Each control change
 * calls FireUpdateParameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlOffsetCascade : ControlParameters {
        public ControlOffsetCascade() {
            InitializeComponent();

            m_tbStride.ValueUpdated += m_tbStride_ValueUpdated;
        }

        private void ControlOffsetCascade_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

                // When data-chain mode is on, the name label, name box and copy box are hidden,
                // leaving only the stride row.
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

        public double Stride {
            set { m_tbStride.Value = value; }
            get { return m_tbStride.Value; }
        }

        private void m_tbStride_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        /// <summary>
        /// The name box is enabled only while "Make a copy" is checked. The box starts checked, so
        /// the name can be edited by default.
        /// </summary>
        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
