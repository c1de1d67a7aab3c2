/*
 * Parameter panel holding a start and end frequency, each read and written through its box's
 * ValueCenti; a change in either box calls the inherited FireUpdateParameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlFTIR : ControlParameters {
        public ControlFTIR() {
            InitializeComponent();

            // Hooked only after InitializeComponent, so values set while the boxes are being built
            // raise no update.
            m_tbStartFrequency.ValueUpdated += m_tbStartFrequency_ValueUpdated;
            m_tbEndFrequency.ValueUpdated += m_tbEndFrequency_ValueUpdated;
        }

        private void ControlFTIR_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public double StartFrequency {
            set { m_tbStartFrequency.ValueCenti = value; }
            get { return m_tbStartFrequency.ValueCenti; }
        }
        public double EndFrequency {
            set { m_tbEndFrequency.ValueCenti = value; }
            get { return m_tbEndFrequency.ValueCenti; }
        }

        private void m_tbStartFrequency_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbEndFrequency_ValueUpdated() { FireUpdateParameters(); }
    }
}
