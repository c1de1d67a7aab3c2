/*
 * Parameter panel for an operation on two operands: a scale for each operand, a choice between "A
 * op B" and "B op A", and an output name. Each edit to a scale, the name or m_rbAB's checked state
 * calls FireUpdateParameters so the host can read the properties again. Setting Operation,
 * AOpDescription or BOpDescription rebuilds both radio-button captions from the three stored
 * strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis {
    public partial class ControlABScaledOp : ControlParameters {
        public ControlABScaledOp() {
            InitializeComponent();

            // The scale boxes raise ValueUpdated, wired here, while the name box's TextChanged
            // handler is attached in InitializeComponent.
            m_tbScaleA.ValueUpdated += m_tbScaleA_ValueUpdated;
            m_tbScaleB.ValueUpdated += m_tbScaleB_ValueUpdated;
        }

        private void ControlABScaledOp_Load(object sender, EventArgs e) {
            this.Focus();
        }

        public override bool DataChainMode {
            set {
                base.DataChainMode = value;

                // True hides the output-name label and box; false shows them again.
                m_lblName.Visible = !value;
                m_tbName.Visible = !value;
            }
            get { return base.DataChainMode; }
        }

        public string OutputName {
            set { m_tbName.Text = value; }
            get { return m_tbName.Text; }
        }

        public double ScaleA {
            set { m_tbScaleA.Value = value; }
            get { return m_tbScaleA.Value; }
        }
        public double ScaleB {
            set { m_tbScaleB.Value = value; }
            get { return m_tbScaleB.Value; }
        }

        /// <summary>
        /// The captions are built from these three values, so the operation part stays empty until
        /// Operation is set.
        /// </summary>
        private string m_operation = "";
        private string m_aDescription = "A";
        private string m_bDescription = "B";

        /// <summary>
        /// True for "A op B", false for "B op A".
        /// </summary>
        public bool ABChecked {
            // Both buttons are set explicitly, so m_rbAB's checked state changes whenever this
            // value changes, and its CheckedChanged handler reports it.
            set { m_rbAB.Checked = value; m_rbBA.Checked = !value; }
            get { return m_rbAB.Checked; }
        }

        public string Operation {
            set { m_operation = value; UpdateDescriptions(); }
            get { return m_operation; }
        }

        public string AOpDescription {
            set { m_aDescription = value; UpdateDescriptions(); }
            get { return m_aDescription; }
        }

        public string BOpDescription {
            set { m_bDescription = value; UpdateDescriptions(); }
            get { return m_bDescription; }
        }

        /// <summary>
        /// Example: with descriptions "A" and "B" and Operation "-", the captions become "A - B"
        /// and "B - A"; with the default empty Operation they read "A  B", with two spaces.
        /// </summary>
        private void UpdateDescriptions() {
            m_rbAB.Text = m_aDescription + " " + m_operation + " " + m_bDescription;
            m_rbBA.Text = m_bDescription + " " + m_operation + " " + m_aDescription;
        }

        private void m_rbAB_CheckedChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_rbBA_CheckedChanged(object sender, EventArgs e) { }

        private void m_tbScaleA_ValueUpdated() { FireUpdateParameters(); }
        private void m_tbScaleB_ValueUpdated() { FireUpdateParameters(); }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }
    }
}
