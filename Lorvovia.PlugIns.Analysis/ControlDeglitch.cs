/*
 * Builds the parameter panel for a deglitch step. An averaging count is kept in step between a
 * track bar and a numeric box, and an exclusion width is shown in nanometre units. Every user
 * change is reported through FireUpdateParameters. The Add and Remove buttons set AddCursor or
 * RemoveCursor before notifying, and this class only ever sets those flags to true.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlDeglitch : ControlParameters {
        public ControlDeglitch() {
            InitializeComponent();

            m_tbAverages.ValueUpdated += m_tbAverages_ValueUpdated;
            m_tbCursorWidth.ValueUpdated += m_tbWidth_ValueUpdated;
        }

        private void ControlAdd_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

                // In data-chain mode the output name and copy option are hidden, and they come
                // back when the mode is cleared.
                m_lblName.Visible = !value;
                m_tbName.Visible = !value;
                m_cbMakeCopy.Visible = !value;
            }
            get { return base.DataChainMode; }
        }

        /// <summary>
        /// The getter reads only the track bar, so a value outside its 1 to 100 range makes the
        /// TrackBar setter throw before the box is touched.
        /// </summary>
        public int Averages {
            set {
                m_tbarAverages.Value = value;
                m_tbAverages.Value = value;
            }
            get { return m_tbarAverages.Value; }
        }

        public double ExclusionWidth {
            // Callers pass and receive base units, while the box holds nanometre units, so the
            // getter and setter convert in opposite directions.
            set { m_tbCursorWidth.Value = Metric.DataValue.Convert(value, Metric.Prefix.Base, Metric.Prefix.Nano); }
            get { return Metric.DataValue.Convert(m_tbCursorWidth.Value, Metric.Prefix.Nano, Metric.Prefix.Base); }
        }

        public string OutputName {
            set { m_tbName.Text = value; }
            get { return m_tbName.Text; }
        }

        /// <summary>
        /// This is true exactly when Make a copy is unchecked.
        /// </summary>
        public bool Overwrite { get { return !m_cbMakeCopy.Checked; } }

        public bool AddCursor { set; get; }
        public bool RemoveCursor { set; get; }

        private void m_tbWidth_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e) {
            // The name box is usable only while copying.
            if(m_cbMakeCopy.Checked) {
                m_tbName.Enabled = true;
            }
            else {
                m_tbName.Enabled = false;
            }

            FireUpdateParameters();
        }

        private void m_tbarIntensity_Scroll(object sender, EventArgs e) {
            m_tbAverages.Value = m_tbarAverages.Value;
            FireUpdateParameters();
        }

        private void m_tbAverages_ValueUpdated() {
            // The cast truncates, so a typed 20.7 becomes 20 in both controls, keeping the bar and
            // box equal.
            Int32 oldValue = (Int32)m_tbAverages.Value;

            if(m_tbarAverages.Value != oldValue) {
                m_tbarAverages.Value = oldValue;
            }

            if(m_tbAverages.Value != oldValue) {
                m_tbAverages.Value = oldValue;
            }

            FireUpdateParameters();
        }

        private void Add_Click(object sender, EventArgs e) {
            AddCursor = true;
            FireUpdateParameters();
        }

        private void Remove_Click(object sender, EventArgs e) {
            RemoveCursor = true;
            FireUpdateParameters();
        }
    }
}
