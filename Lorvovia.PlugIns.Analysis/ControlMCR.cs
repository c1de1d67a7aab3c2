/*
 * Wraps a component-count box and nine check boxes in typed properties, and reports every edit by
 * calling FireUpdateParameters from the base class. The check boxes reach their handlers through
 * CheckedChanged wiring done in InitializeComponent. The count box's ValueUpdated is subscribed in
 * the constructor, after InitializeComponent has created the box. The designer sets the defaults:
 * two components within a range of 1 to 20, with only the two positivity boxes checked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlMCR : ControlParameters {
        public ControlMCR() {
            InitializeComponent();

            // This must follow InitializeComponent, which creates the text box. The event carries
            // no sender or arguments, so it gets its own parameterless handler.
            m_tbNumberOfComponents.ValueUpdated += m_tbNumberOfComponents_ValueUpdated;
        }

        /// <summary>
        /// Gives the control keyboard focus when it is first loaded.
        /// </summary>
        private void ControlMCR_Load(object sender, EventArgs e) {
            this.Focus();
        }

        /// <summary>
        /// The box holds a double, so the getter rounds it with Math.Round's default round-to-even
        /// rule: 2.6 gives 3 and 2.5 gives 2.
        /// </summary>
        public int NumberOfComponents {
            set { m_tbNumberOfComponents.Value = value; }
            get { return (int)Math.Round(m_tbNumberOfComponents.Value); }
        }
        /// <summary>
        /// Each flag reads and writes its check box directly. Setting a different value from code
        /// raises CheckedChanged and so fires an update, just as a user click does.
        /// </summary>
        public bool AverageInputModes {
            set { m_cbAverageInputModes.Checked = value; }
            get { return m_cbAverageInputModes.Checked; }
        }
        public bool ZeroBaseline {
            set { m_cbZeroBaseline.Checked = value; }
            get { return m_cbZeroBaseline.Checked; }
        }
        public bool NormalizeHeight {
            set { m_cbNormalizeHeight.Checked = value; }
            get { return m_cbNormalizeHeight.Checked; }
        }
        public bool SpectraPositive {
            set { m_cbSpectraPositive.Checked = value; }
            get { return m_cbSpectraPositive.Checked; }
        }
        public bool SpectraUnimodal {
            set { m_cbSpectraUnimodal.Checked = value; }
            get { return m_cbSpectraUnimodal.Checked; }
        }
        public bool SpectraClosure {
            set { m_cbSpectraClosure.Checked = value; }
            get { return m_cbSpectraClosure.Checked; }
        }
        public bool ConcentrationsPositive {
            set { m_cbConcentrationsPositive.Checked = value; }
            get { return m_cbConcentrationsPositive.Checked; }
        }
        public bool ConcentrationsUnimodal {
            set { m_cbConcentrationsUnimodal.Checked = value; }
            get { return m_cbConcentrationsUnimodal.Checked; }
        }
        public bool ConcentrationsClosure {
            set { m_cbConcentrationsClosure.Checked = value; }
            get { return m_cbConcentrationsClosure.Checked; }
        }

        private void m_tbNumberOfComponents_ValueUpdated() { FireUpdateParameters(); }
        private void m_cbAverageInputModes_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbZeroBaseline_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbNormalizeHeight_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbSpectraPositive_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbSpectraUnimodal_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbSpectraClosure_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbConcentrationsPositive_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbConcentrationsUnimodal_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
        private void m_cbConcentrationsClosure_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }
    }
}
