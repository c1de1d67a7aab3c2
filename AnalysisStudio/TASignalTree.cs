using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.AXD;


namespace AnalysisStudio
{
	// Node edit events
	public class TASignalTreeNodeEditEvent
	{
		private TreeNode Node;
		public bool Cancel;			// set Cancel = true to cancel the edit event

		public TASignalTreeNodeEditEvent()
		{
		}		

		public TASignalTreeNodeEditEvent(TreeNode node) { Node = node; }

	}	// TASignalTreeNodeEditEvent

	// Node can edit events
	public class TASignalTreeNodeCanEditEvent
	{
		public TreeNode Node;
		/// <summary>
		/// Defaults to true, so handlers need only veto.
		/// </summary>
		public bool CanEdit = true;		// Set this to false to prevent the edit from happening

		public TASignalTreeNodeCanEditEvent()
		{
		}

		public TASignalTreeNodeCanEditEvent(TreeNode node) { Node = node; }

	}	// TASignalTreeNodeCanEditEvent

	// Node can move events
	public class TASignalTreeNodeCanMoveEvent
	{
		private TreeNode SrcNode;
		private TreeNode DestNode;
		public bool CanMove = true;		// Set this to false to prevent the move from happening

		public TASignalTreeNodeCanMoveEvent()
		{
		}

		public TASignalTreeNodeCanMoveEvent(TreeNode srcNode, TreeNode destNode) 
		{
			SrcNode = srcNode;
			DestNode = destNode;
		}

	}	// TASignalTreeNodeCanMoveEvent
    
    public class SignalNodeCollection : AXDCollection<TreeNode>
    {
        public SignalNodeCollection() : base() { }
    }

    public class TASignalTreeSelectBox : System.Windows.Forms.Control
    {
        public TASignalTreeSelectBox()
        {
            // With Opaque set, no background is painted first, so the alpha 100 fill blends over
            // whatever pixels the area already holds instead of over the parent's colours.
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.Opaque, true);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            SolidBrush fillBrush = new SolidBrush(Color.FromArgb(100, Color.LightSkyBlue));

            // Only the invalidated clip area is filled, so a partial repaint tints just that part.
            g.FillRectangle(fillBrush, e.ClipRectangle);
        }
    }
}
