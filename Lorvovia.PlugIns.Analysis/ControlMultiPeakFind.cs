/*
 * Maps a smoothing-average count and a minimum amplitude onto two metric text boxes, and calls
 * FireUpdateParameters whenever either value is updated. The designer limits the count to 1–100
 * and the amplitude to 0–1, shown with four significant digits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlMultiPeakFind : ControlParameters {
        public ControlMultiPeakFind() {
            InitializeComponent();

            m_tbAverages.ValueUpdated += m_tbAverages_ValueUpdated;
            m_tbMinAmplitude.ValueUpdated += m_tbMinAmplitude_ValueUpdated;
        }

        private void ControlMultiPeakFind_Load(object sender, EventArgs e) {
            this.Focus();
        }

        /// <summary>
        /// The box stores a double, so the value is rounded on read: 7.4 reads as 7.
        /// </summary>
        public int Averages {
            set { m_tbAverages.Value = value; }
            get { return (int)Math.Round(m_tbAverages.Value); }
        }
        public double MinAmplitude {
            set { m_tbMinAmplitude.Value = value; }
            get { return m_tbMinAmplitude.Value; }
        }

        private void m_tbAverages_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbMinAmplitude_ValueUpdated() { FireUpdateParameters(); }
    }
}
