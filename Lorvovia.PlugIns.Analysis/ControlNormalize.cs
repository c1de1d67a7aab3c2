/*
 * Edits the parameters of a normalize step: the value to normalize to, an output name and whether
 * to write a copy. The properties read and write the child controls directly, so the controls hold
 * all the state. Any edit to the value box, the name box or the copy box calls
 * FireUpdateParameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlNormalize : ControlParameters {
        public ControlNormalize() {
            InitializeComponent();

            // Subscribed here because m_tbNormal exists only after InitializeComponent has run.
            m_tbNormal.ValueUpdated += m_tbNormal_ValueUpdated;
        }

        private void ControlNormalize_Load(object sender, EventArgs e) {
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
            // Inverse of the copy box. Setting true unchecks it, which raises CheckedChanged,
            // disables the name box and calls FireUpdateParameters.
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public double Normal {
            set { m_tbNormal.Value = value; }
            get { return m_tbNormal.Value; }
        }

        private void m_tbNormal_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
