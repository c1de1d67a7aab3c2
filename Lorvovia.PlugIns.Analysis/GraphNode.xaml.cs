using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// wpf control for drawing current peak using label node and line node user controls
    /// </summary>
    public partial class GraphNode : UserControl
    {
        /// <summary>
        /// Subscribers receive this control rather than the inner element that raised the mouse
        /// event, so they can tell which node was hit.
        /// </summary>
        public delegate void MouseEnterOverLine(UserControl sender);
        public delegate void MouseLeftButtonDownOverLine(UserControl sender);
        public delegate void MouseLeaveLine(UserControl sender);

        public event MouseEnterOverLine MouseEnterOverLineNode;
        public event MouseLeftButtonDownOverLine MouseLeftButtonDownOverLineNode;
        public event MouseLeaveLine MouseLeaveLineNode;

        /// <summary>
        /// Color of line
        /// </summary>
        public Color LineColor { get; set; }

        /// <summary>
        /// Collection of doubles specifying the dashes and gaps that comprise the stroke.
        /// </summary>
        public DoubleCollection StrokeDashArray { get; set; }

        /// <summary>
        /// Color of point
        /// </summary>
        public Color PointColor { get; set; }

        /// <summary>
        /// init
        /// </summary>
        public GraphNode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// m_Line_MouseLeftButtonDown event - expose this programmatically to clients.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Line_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // An event with no subscribers is null and invoking it would throw, so raising waits
            // until a client attaches. The routed event is not marked handled and keeps bubbling.
            if (MouseLeftButtonDownOverLineNode != null)
                MouseLeftButtonDownOverLineNode(this);
        }

        /// <summary>
        /// m_Line_MouseEnter event - expose this programmatically to clients.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Line_MouseEnter(object sender, MouseEventArgs e)
        {
            // The original MouseEventArgs are dropped, so subscribers get no mouse position.
            if (MouseEnterOverLineNode != null)
                MouseEnterOverLineNode(this);
        }

        /// <summary>
        /// m_Line_MouseLeave event - expose this programmatically to clients.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Line_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MouseLeaveLineNode != null)
                MouseLeaveLineNode(this);
        }
    }
}
