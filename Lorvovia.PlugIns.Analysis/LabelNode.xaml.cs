/*
 * Hosts a peak label and passes its mouse enter, left-button-down and leave events on to
 * subscribers, with this LabelNode rather than the inner element as the sender. Each handler
 * checks for subscribers first, so nothing is raised when none are attached.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// wpf control for drawing current peak using label node and line node user controls
    /// </summary>
    public partial class LabelNode : UserControl
    {
        public delegate void MouseEnterOverLabel(UserControl sender);
        public delegate void MouseLeftButtonDownOverLabel(UserControl sender);
        public delegate void MouseLeaveLabel(UserControl sender);

        public event MouseEnterOverLabel MouseEnterOverLabelNode;
        public event MouseLeftButtonDownOverLabel MouseLeftButtonDownOverLabelNode;
        public event MouseLeaveLabel MouseLeaveLabelNode;
        
        public LabelNode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards to MouseLeftButtonDownOverLabelNode; the routed event args, including Handled,
        /// are neither passed on nor changed.
        /// </summary>
        private void m_peakLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (MouseLeftButtonDownOverLabelNode != null)
                MouseLeftButtonDownOverLabelNode(this);
        }

        private void m_peakLabel_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MouseEnterOverLabelNode != null)
                MouseEnterOverLabelNode(this);
        }

        private void m_peakLabel_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MouseLeaveLabelNode != null)
                MouseLeaveLabelNode(this);
        }
    }
}
