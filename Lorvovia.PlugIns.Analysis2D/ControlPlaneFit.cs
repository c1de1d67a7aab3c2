/*
 * Parameter panel shared by the plane fit and the line flatten. It has an order drop-down (0 for
 * offset, 1 for linear, with linear selected at start) and an axis drop-down that starts on both
 * axes. Either change calls FireUpdateParameters so the plug-in can recompute. Both properties map
 * drop-down indices directly to values, so the item lists and the enum must stay in step.
 */
using System;
using System.Windows.Forms;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Parameters of the plane fit (and of the line flatten): the order of the fit and the axis it runs along.
    /// </summary>
    public class ControlPlaneFit : ControlOutputName
    {
        /// <summary>
        /// X, Y and ALL share the values of XONLY, YONLY and XY. Index 0, 1 or 2 therefore casts to
        /// the same three values, matching the items "X", "Y", "X and Y" in that order.
        /// </summary>
        public enum PlaneFitAxis { XONLY, YONLY, XY, X = XONLY, Y = YONLY, ALL = XY }

        private Label m_lblOrder = new Label();
        private ComboBox m_cbOrder = new ComboBox();
        private Label m_lblAxis = new Label();
        private ComboBox m_cbAxis = new ComboBox();

        public ControlPlaneFit()
        {
            ControlMakeCopy.Visible = true;
            m_lblOrder.Text = "Order";
            m_lblOrder.SetBounds(390, 0, 120, 13);
            m_cbOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbOrder.Items.AddRange(new object[] { "0 (offset)", "1 (linear)" });
            m_cbOrder.SelectedIndex = 1;
            m_cbOrder.SetBounds(390, 16, 120, 21);
            m_lblAxis.Text = "Axis";
            m_lblAxis.SetBounds(520, 0, 100, 13);
            m_cbAxis.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbAxis.Items.AddRange(new object[] { "X", "Y", "X and Y" });
            m_cbAxis.SelectedIndex = (int)PlaneFitAxis.XY;
            m_cbAxis.SetBounds(520, 16, 100, 21);
            m_cbOrder.SelectedIndexChanged += (s, e) => FireUpdateParameters();
            m_cbAxis.SelectedIndexChanged += (s, e) => FireUpdateParameters();
            Controls.AddRange(new Control[] { m_lblOrder, m_cbOrder, m_lblAxis, m_cbAxis });
        }

        public int Order
        {
            // The order is the selected index itself: 0 means the offset-only fit and 1 means the
            // linear fit.
            get { return m_cbOrder.SelectedIndex; }
            set { m_cbOrder.SelectedIndex = value; }
        }

        public PlaneFitAxis FitAxis
        {
            get { return (PlaneFitAxis)m_cbAxis.SelectedIndex; }
            set { m_cbAxis.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Overwriting is the inverse of the make-copy box.
        /// </summary>
        public new bool Overwrite
        {
            get { return !ControlMakeCopy.Checked; }
            set { ControlMakeCopy.Checked = !value; }
        }
    }
}
