/*
 * Presents the zero-pad and shift-DC flags, output name and overwrite choice as properties over
 * checkboxes and a text box, and calls the base FireUpdateParameters after every edit.
 * DataChainMode hides only the naming controls and leaves the two flags visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlFFT : ControlParameters {
        public ControlFFT() {
            InitializeComponent();

        }

        private void ControlFFT_Load(object sender, EventArgs e) {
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
            // Make a copy starts checked, so Overwrite defaults to false and the name box starts
            // enabled.
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        /// <summary>
        /// Both flags start unchecked, so ZeroPad and ShiftDC default to false.
        /// </summary>
        public bool ZeroPad {
            set { m_cbZeroPad.Checked = value; }
            get { return m_cbZeroPad.Checked; }
        }
        public bool ShiftDC {
            set { m_cbShiftDC.Checked = value; }
            get { return m_cbShiftDC.Checked; }
        }

        private void m_cbZeroPad_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbShiftDC_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // Runs before the notification, so the name box's enabled state already matches the
            // new choice.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
