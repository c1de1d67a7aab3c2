using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlFTIR : ControlParameters {
        public ControlFTIR() {
            InitializeComponent();

            m_tbStartFrequency.ValueUpdated += m_tbStartFrequency_ValueUpdated;
            m_tbEndFrequency.ValueUpdated += m_tbEndFrequency_ValueUpdated;
        }

        private void ControlFTIR_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public double StartFrequency {
            set { m_tbStartFrequency.Value = value; }
            get { return m_tbStartFrequency.Value; }
        }
        public double EndFrequency {
            set { m_tbEndFrequency.Value = value; }
            get { return m_tbEndFrequency.Value; }
        }

        private void m_tbStartFrequency_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbEndFrequency_ValueUpdated() { FireUpdateParameters(); }
    }
}
