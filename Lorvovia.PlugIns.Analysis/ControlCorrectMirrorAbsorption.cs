/*
 * Parameter panel for a mirror-absorption correction: an attenuator angle and a polarization
 * angle, each limited by the designer to -360 to 360 degrees, a scale factor that starts at 1, an
 * output name and a make-a-copy option. A change to any field calls FireUpdateParameters so the
 * host can read the properties again. In data-chain mode the name and copy fields are hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlCorrectMirrorAbsorption : ControlParameters {
        public ControlCorrectMirrorAbsorption() {
            InitializeComponent();

            // ValueUpdated from the three value boxes is wired here; the name and checkbox events
            // are attached in InitializeComponent.
            m_tbAttenuatorAngle.ValueUpdated += m_tbAttenuatorAngle_ValueUpdated;
            m_tbPolarizationAngle.ValueUpdated += m_tbPolarizationAngle_ValueUpdated;
            m_tbScaleFactor.ValueUpdated += m_tbScaleFactor_ValueUpdated;
        }

        private void ControlCorrectMirrorAbsorption_Load(object sender, EventArgs e) {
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

        /// <summary>
        /// Inverse of the checkbox: checked, the designer default, gives Overwrite false.
        /// </summary>
        public bool Overwrite {
            set { m_cbMakeCopy.Checked = !value; }
            get { return !m_cbMakeCopy.Checked; }
        }

        public double AttenuatorAngle {
            set { m_tbAttenuatorAngle.Value = value; }
            get { return m_tbAttenuatorAngle.Value; }
        }
        public double PolarizationAngle {
            set { m_tbPolarizationAngle.Value = value; }
            get { return m_tbPolarizationAngle.Value; }
        }
        public double ScaleFactor {
            set { m_tbScaleFactor.Value = value; }
            get { return m_tbScaleFactor.Value; }
        }

        private void m_tbAttenuatorAngle_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbPolarizationAngle_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbScaleFactor_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // Unchecking disables the name box, which stays enabled only while a copy is made.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
