/*
 * Edits a plug-in's output name next to a make-a-copy check box, which starts hidden and checked;
 * each text or check change raises the parameter-update event inherited from ControlParameters,
 * and data chain mode hides the name label and box.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns
{
    public partial class ControlOutputName : ControlParameters
    {
        public ControlOutputName()
        {
            InitializeComponent();
        }

        public override bool DataChainMode
        {
            set
            {
                base.DataChainMode = value;

                m_lblName.Visible = !value;
                m_tbName.Visible = !value;
            }
            get { return base.DataChainMode; }
        }

        public string OutputName
        {
            set { m_tbName.Text = value; }
            get { return m_tbName.Text; }
        }

        /// <summary>
        /// Negation of the check box, so it reads false until the box is unchecked.
        /// </summary>
        public bool Overwrite { get { return !m_cbMakeCopy.Checked; } }

        public CheckBox ControlMakeCopy { get { return m_cbMakeCopy; } }

        private void m_tbName_TextChanged(object sender, EventArgs e) { FireUpdateParameters(); }

        private void m_cbMakeCopy_CheckedChanged(object sender, EventArgs e)
        {
            // The name box is editable only while a copy is being made.
            m_tbName.Enabled = m_cbMakeCopy.Checked;
            FireUpdateParameters();
        }
    }
}
