/*
 * Adds a mirror-action drop-down to the output-name panel and calls FireUpdateParameters whenever
 * the selection changes, so the owning plug-in can recompute. The make-copy box is shown, and
 * Overwrite is its inverse.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the mirror plug-in: which way to flip the map.
    /// </summary>
    public class ControlMirror : ControlOutputName
    {
        private Label m_lblAction = new Label();
        private ComboBox m_cbAction = new ComboBox();

        public ControlMirror()
        {
            ControlMakeCopy.Visible = true;
            m_lblAction.Text = "Mirror";
            m_lblAction.SetBounds(390, 0, 120, 13);
            m_cbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are the enum's names in declaration order, so MirrorAction casts
            // SelectedIndex straight to the enum; this holds only while the enum's values run 0,
            // 1, 2… in that same order.
            m_cbAction.Items.AddRange(Enum.GetNames(typeof(PlugInMirror.MirrorAction)));
            m_cbAction.SelectedIndex = 0;
            m_cbAction.SetBounds(390, 16, 120, 21);
            m_cbAction.SelectedIndexChanged += (s, e) => FireUpdateParameters();
            Controls.AddRange(new Control[] { m_lblAction, m_cbAction });
        }

        public PlugInMirror.MirrorAction MirrorAction
        {
            get { return (PlugInMirror.MirrorAction)m_cbAction.SelectedIndex; }
            set { m_cbAction.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Hides the base Overwrite: overwriting means the make-copy box is unchecked.
        /// </summary>
        public new bool Overwrite
        {
            get { return !ControlMakeCopy.Checked; }
            set { ControlMakeCopy.Checked = !value; }
        }
    }
}
