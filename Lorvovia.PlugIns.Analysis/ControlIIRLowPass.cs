/*
 * Parameter editor for an IIR low-pass plug-in. Its cutoff-frequency and slope properties read and
 * write the two value boxes, and the output-name and overwrite properties read and write the name
 * box and copy checkbox. Every edit reaches FireUpdateParameters through the handlers wired here
 * or in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlIIRLowPass : ControlParameters {
        public ControlIIRLowPass() {
            InitializeComponent();

            m_tbCutoffFreq.ValueUpdated += m_tbCutoffFreq_ValueUpdated;
            m_tbSlope.ValueUpdated += m_tbSlope_ValueUpdated;
        }

        private void ControlIIRLowPass_Load(object sender, EventArgs e) {
            this.Focus();
        }

        /// <summary>
        /// When true, the name label, name box and copy checkbox are hidden; the flag itself is
        /// stored by the base class.
        /// </summary>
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
            // Overwrite is the inverse of Make a copy.
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public double CutoffFreq {
            set { m_tbCutoffFreq.Value = value; }
            get { return m_tbCutoffFreq.Value; }
        }
        public double Slope {
            set { m_tbSlope.Value = value; }
            get { return m_tbSlope.Value; }
        }

        private void m_tbCutoffFreq_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbSlope_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // The name box is enabled only while a copy is made.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
