using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using NationalInstruments.UI;
using AnalysisStudio.NanoIR;
using Lorvovia.Utilities;

namespace AnalysisStudio {
    internal class ControlDataTree : BufferedTreeView {
        // Handles the request to update the context menu
        public delegate void UpdateMenuRequestHandler(ContextMenuStrip menu);
        public delegate void UpdateNodesHandler(SignalNodeCollection nodes);
        public delegate void EditNodeHandler(TASignalTreeNodeEditEvent e);
        public delegate void CanEditNodeHandler(TASignalTreeNodeCanEditEvent e);
        public delegate void CanMoveNodeHandler(TASignalTreeNodeCanMoveEvent e);
        public event UpdateNodesHandler NodesSelected;
        public event UpdateNodesHandler NodesDeleted;
        public event UpdateMenuRequestHandler UpdateMenuRequest;

        // Vertical scroll message and its line up/down parameters
        private const int WM_VSCROLL = 0x115;
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;

        private Keys m_selectedKey = Keys.None; // Which key is selected
        private SignalNodeCollection m_selectedNodes = new SignalNodeCollection();
        private SignalNodeCollection m_copyNodes = new SignalNodeCollection();
        private SignalNodeCollection m_cutNodes = new SignalNodeCollection();
        private DateTime m_clickTime = DateTime.Now;

        // Holds this if the expanding was triggered outside of a user interaction
        private bool m_expandOnly = false;
        // Holds if the mouse is down to determine the selected range of nodes
        private bool m_mouseDown = false;
        // Holds the mouse location so it can be paried with the current location when going to select
        // the appropriate nodes
        private Point m_mouseDownLoc = new Point();
        // Holds the current mouse location
        private Point m_mouseLoc = new Point();
        // First index of our images
        private int m_iFirstCustomImage; // This is the first index of our custom color images
        // Is this the first time the nodes are drawn
        private bool m_drawingFirstTime = true;
        // Rectangle that is drawn around selected nodes
        private Rectangle m_selectRect = new Rectangle(0, 0, 0, 0);
        // Menu that pops up when the right mouse button is clicked
        private ContextMenuStrip m_rightClickMenu = null;


        // Always double buffer the control
        protected override bool DoubleBuffered {
            // The setter ignores assignments, so double buffering stays on.
            get { return true; }
            set { }
        }
        // Get the item that is selected for the current object
        public SignalNodeCollection SelectedNodes { get { return m_selectedNodes; } }
        public SignalTreeNodeType SelectedNodeType {
            get {
                // The first selected node stands for the whole selection. Range and keyboard
                // selection keep the selection to one type.
                if (m_selectedNodes.Count > 0) { return GetNodeType(m_selectedNodes[0]); }
                return SignalTreeNodeType.UNKNOWN;
            }
        }
        public ContextMenuStrip RightClickMenu {
            get { return m_rightClickMenu; }
            set { m_rightClickMenu = value; }
        }

        // Scroll the list when the mouse is near the top or bottom edge of the control
        public void ctrlDataTreeAutoScroll() {
            Point pt = PointToClient(Cursor.Position);
            // There is a 20-pixel band at each edge. Scrolling down wins and returns, so one call
            // scrolls at most one line in one direction.
            if (pt.Y + 20 > this.Height) {
                BufferedTreeView.SendMessage(this.Handle, WM_VSCROLL, (IntPtr)SB_LINEDOWN, (IntPtr)0);
                return;
            }
            if (pt.Y < 20) {
                BufferedTreeView.SendMessage(this.Handle, WM_VSCROLL, (IntPtr)SB_LINEUP, (IntPtr)0);
            }
        }


        // Tell us how to draw the nodes
        protected override void OnDrawNode(DrawTreeNodeEventArgs e) {
            e.DrawDefault = true;  // Let the control draw the node itself
            base.OnDrawNode(e);

            // a little hacky but we need the first index of the custom images so 
            // we know what color image to compare to
            if (m_drawingFirstTime) {
                // Images added from here on are treated as tinted copies. The count is taken at
                // the first draw, so any image in the list before then is never searched as a
                // custom image.
                m_iFirstCustomImage = ImageList.Images.Count;
                m_drawingFirstTime = false;
            }

            // Any exception while tinting is swallowed. Drawing never throws, and the node keeps
            // whatever image it had.
            try {
                SignalTreeNodeType nodeType = GetNodeType(e.Node);

                // Change teh color of the icons to the color of the channel
                if ((nodeType == SignalTreeNodeType.SPECTRACHANNEL)
                    || nodeType == SignalTreeNodeType.WAVEFORM
                    || nodeType == SignalTreeNodeType.SNOMChannel) {
                    // GetNodeType only returns these three types for nodes whose Tag is a
                    // WaveformPlot, so this cast cannot fail for them.
                    Color chanColor = ((WaveformPlot)e.Node.Tag).LineColor;

                    int imageIndex = e.Node.ImageIndex;

                    // This function doesn't execute during a forced updated so we need to check to make sure
                    // the bitmaps and imagelist exists
                    if (ImageList == null || ImageList.Images == null) { return; }

                    // Go over our already created bitmaps to see if we can use one of them instead of creating it again
                    for (int i = m_iFirstCustomImage; i < ImageList.Images.Count; i++) {
                        Image tempImage = ImageList.Images[i];
                        if (tempImage is Bitmap) {
                            // Pixel (0,0) of each tinted copy holds the exact channel color (see
                            // below). It is the cache key, and only RGB is compared, so alpha
                            // never causes a miss.
                            Color bmpColor = ((Bitmap)tempImage).GetPixel(0, 0);
                            if ((bmpColor.R == chanColor.R) && (bmpColor.G == chanColor.G) && (bmpColor.B == chanColor.B)) {
                                // A node already showing the matching image is left untouched.
                                if (imageIndex != i) {
                                    e.Node.ImageIndex = i;
                                    e.Node.SelectedImageIndex = i;
                                }
                                return;
                            }
                        }
                    }

                    // If we don't have one of the bitmaps already created then create the
                    // the bitmap and add it to our imagelist
                    Bitmap newBitmap = (Bitmap)ImageList.Images[1].Clone();
                    for (int j = 0; j < newBitmap.Width; j++) {
                        for (int k = 0; k < newBitmap.Height; k++) {
                            Color curColor = newBitmap.GetPixel(j, k);

                            double percent = curColor.R / 255d;
                            int r = (int)(chanColor.R + ((255d - chanColor.R) * percent));
                            int g = (int)(chanColor.G + ((255d - chanColor.G) * percent));
                            int b = (int)(chanColor.B + ((255d - chanColor.B) * percent)); ;

                            newBitmap.SetPixel(j, k, Color.FromArgb(r, g, b));
                        }
                    }
                    // The tint leaves pixel (0,0) at a blended color, so it is overwritten with
                    // the exact channel color at full alpha. This keeps the cache lookup above
                    // matching this bitmap for later nodes of the same color.
                    Color color = Color.FromArgb(255, chanColor);
                    newBitmap.SetPixel(0, 0, color);
                    ImageList.Images.Add(newBitmap);

                    // Images.Add appends, so the new bitmap is the last index.
                    int newImageIndex = ImageList.Images.Count - 1;
                    e.Node.ImageIndex = newImageIndex;
                    e.Node.SelectedImageIndex = newImageIndex;
                }
            } catch {
            }
        }

        // When the control repaints itself
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
        }

        // Clear the default selection (we keep track of the selection ourselves)
        protected override void OnAfterSelect(TreeViewEventArgs e) {
            // The base method is not called, so the AfterSelect event is never raised. The
            // built-in selection is cleared because selection is tracked in m_selectedNodes and
            // shown through BackColor.
            SelectedNode = null;
        }

        // When we have an item being dragged
        protected override void OnItemDrag(ItemDragEventArgs e) {
            // A drag ends the rubber-band selection. Otherwise OnMouseMove would keep drawing the
            // rectangle while items are dragged.
            m_mouseDown = false;
            base.OnItemDrag(e);
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        // While something is being dragged over us
        protected override void OnDragOver(DragEventArgs drgevent) {
            base.OnDragOver(drgevent);

            // Scroll the list based on where the mouse is hovering
            ctrlDataTreeAutoScroll();

            // Make sure we have valid nodes selected and they are being dragged
            // so we can process it
            if ((m_selectedNodes.Count > 0) &&
                    drgevent.Data.GetDataPresent("System.Windows.Forms.TreeNode", false)) {

                // Figure out where the mouse is over the node (get the node)
                Point p = PointToClient(new Point(drgevent.X, drgevent.Y));
                TreeNode destNode = GetNodeAt(p);

                // See if the first node to move can be dragged over this node
                if (CanMove(m_selectedNodes[0], destNode)) {
                    // Oh yea it can
                    drgevent.Effect = DragDropEffects.Move;
                    return;
                }
            }

            // Oh no it can NOT
            drgevent.Effect = DragDropEffects.None;
        }

        // When something is no longer dragging over us
        protected override void OnDragLeave(EventArgs e) {
            base.OnDragLeave(e);
        }

        // When something is dragged onto us
        protected override void OnDragEnter(DragEventArgs drgevent) {
            base.OnDragEnter(drgevent);
            // Move is always offered on entry. OnDragOver then narrows it per target node.
            drgevent.Effect = DragDropEffects.Move;
        }

        // When something is dropped onto us
        protected override void OnDragDrop(DragEventArgs drgevent) {
            base.OnDragDrop(drgevent);
        }

        // When we lose focus reset the modifier key
        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            m_selectedKey = Keys.None;
        }

        // Handle a special key that has been released
        protected override void OnKeyUp(KeyEventArgs e) {
            base.OnKeyUp(e);
            // Any key release clears the modifier. Ctrl/Shift only count from their KeyDown until
            // the next release of any key.
            m_selectedKey = Keys.None;

            // See if the delete key was pressed
            if (e.KeyCode == Keys.Delete && e.Modifiers == 0) {
                // Ask the user if they are sure they want to delete the nodes
                if (Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?", "Confirm Delete",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.No) {
                    // Delete the nodes
                    DeleteNodes(m_selectedNodes);
                    // The selection is cleared whether or not DeleteNodes removed anything.
                    m_selectedNodes.Clear();
                }
            }
        }

		// If a navigation key (up or down) is pressed, select the appropriate node
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);

			if ((e.KeyCode == Keys.ControlKey) || (e.KeyCode == Keys.ShiftKey)) {
				m_selectedKey = e.KeyCode;
			}

			// If up or down was pressed select the unique node above or below the 
			// currently selected node
			if (m_selectedNodes.Count > 0) {
				if (e.KeyCode == Keys.Down) {
					// Up/Down replaces the selection with the single nearest node of the same
					// type. Handled stops the TreeView from also moving its own selection.
					SelectNextLikeNode(m_selectedNodes[0]);
					SelectNodes(m_selectedNodes);
					e.Handled = true;
				} else if (e.KeyCode == Keys.Up) {
					SelectPreviousLikeNode(m_selectedNodes[0]);
					SelectNodes(m_selectedNodes);
					e.Handled = true;
				}
			}
		}

        // Handles when the left mouse button is pressed down on the control
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);

            // Keep track of where the mouse went down at for determining
            // the selection rectangle and mouse is now down
            m_mouseDownLoc = e.Location;
            m_mouseDown = true;
        }

        // Handles when the mouse button is let up from the control
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);

            // Releases the capture taken in OnMouseMove during a rubber-band drag.
            this.Capture = false;

            // If we are just expanding/collapsing nodes then do nothing and reset our selections
            if (m_expandOnly) {
                m_mouseDown = false;
                m_expandOnly = false;
                return;
            }

            // If the mouse button was down then figure out the range of selected nodes
            if (m_mouseDown) {
                m_mouseDown = false;

                // Remove the selection rectangle
                ControlPaint.DrawReversibleFrame(m_selectRect, this.BackColor, FrameStyle.Dashed);

                // Select our range of nodes
                SelectNodeRange(m_selectRect);
                RefreshNodeSelections();

                // Reset the selection rectangle
                m_selectRect = new Rectangle(0, 0, 0, 0);

                // If you right clicked then raise the events after the selection is changed
                // and show the right click menu
                if (e.Button != MouseButtons.Right) { SelectNodes(m_selectedNodes); }
            }

            // See if the user right clicked on the control
            if ((e.Button == MouseButtons.Right) && (m_rightClickMenu != null)) {
                // Get the context menu items and its text from the application
                if (UpdateMenuRequest != null) {
                    UpdateMenuRequest(m_rightClickMenu);
                }

                m_rightClickMenu.Show(this, e.Location);
            }
        }


		// Handles when the mouse moves over the control
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			if (m_expandOnly) {
				return;
			} 

			m_mouseLoc = e.Location;

			// If the mouse is being dragged then draw the selection rectangle
			if (m_mouseDown) {
				// Capture keeps mouse moves coming while the pointer is outside the control, so
				// the rectangle and auto-scroll still follow it.
				Capture = true;
				ctrlDataTreeAutoScroll();

				// Figure out where the lower left and upper right corners
				// of the rectangle should be drawn (in screen coordinates)
				Point ptDr = PointToScreen(m_mouseDownLoc);
				Point ptUl = PointToScreen(m_mouseLoc);

				int x1 = Math.Min(ptDr.X, ptUl.X);
				int x2 = Math.Max(ptDr.X, ptUl.X);
				int y1 = Math.Min(ptDr.Y, ptUl.Y);
				int y2 = Math.Max(ptDr.Y, ptUl.Y);

				// IF the control is not selected then clear all our selections
				if (m_selectedKey != Keys.ControlKey
				    && m_selectedKey != Keys.Control) {
					UnPaintAllNodes(m_selectedNodes);
					m_selectedNodes.Clear();
				}

				// Select the nodes inside the current rectangle then refresh our selections
				SelectNodeRange(m_selectRect);
				PaintSelectedNodes();

				// Remove the old selection rectangle and draw the new one
				ControlPaint.DrawReversibleFrame(m_selectRect, this.BackColor, FrameStyle.Dashed);

				// Corners are ordered so width and height are never negative. Down at (50,80) and
				// current at (10,30) give (10,30,40,50).
				m_selectRect = new Rectangle(x1, y1, x2 - x1, y2 - y1);
				ControlPaint.DrawReversibleFrame(m_selectRect, this.BackColor, FrameStyle.Dashed);
			}
		}

        // Handles when the mouse leaves the control
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
        }

        // Handles when a node on the control is clicked
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) {
            base.OnNodeMouseClick(e);

            // Ignore clicks that only expand or collapse nodes
            if (m_expandOnly) {
                return;
            }

            // Perform a hittest to determine the item that has been clicked
            Point pt = new Point(e.X, e.Y);
            TreeNode selNode = e.Node;

            // Handle left mouse clicks
            if (e.Button == MouseButtons.Left) {
                if (selNode != null) {
                    // Handle the control modifier key (multiple un-unique selections)
                    if (m_selectedKey == Keys.ControlKey || m_selectedKey == Keys.Control) {
                        // If the node already selected then deselect it
                        if (m_selectedNodes.Contains(selNode)) {
                            BeginUpdate();
                            UnPaintAllNodes(selNode);
                            m_selectedNodes.Remove(selNode);

                            SelectedNode = null;
                            EndUpdate();
                        } else {
                            // The node is not selected so add it (if the select event allows it)
                            if (CanSelectNode(selNode)) {
                                m_selectedNodes.Add(selNode);
                                selNode.BackColor = SystemColors.Highlight;
                            }
                        }
                    } else if (m_selectedKey == Keys.ShiftKey && m_selectedNodes.Count > 0) {
                        // Clear the old selection and select all the unique nodes within the range
                        TreeNode tempNode = m_selectedNodes[m_selectedNodes.Count - 1];

                        BeginUpdate();
                        UnPaintAllNodes(m_selectedNodes);

                        m_selectedNodes.Clear();
                        SelectNodeRange(tempNode, selNode);

                        PaintSelectedNodes();
                        EndUpdate();
                    } else {
                        // If the node isn't in the selection already then clear the selection
                        // and make sure this node is selected
                        if (!m_selectedNodes.Contains(selNode)) {
                            BeginUpdate();
                            UnPaintAllNodes(m_selectedNodes);
                            m_selectedNodes.Clear();

                            m_selectedNodes.Add(selNode);

                            PaintSelectedNodes();
                            EndUpdate();
                        }
                    }

	                if (NodesSelected != null) {
		                NodesSelected(m_selectedNodes);
	                }
				}
            } else if (e.Button == MouseButtons.Right) {
                // Handle right mouse button modifiers
                // If the node isn't in the selection already then clear the selection
                // and make sure this node is selected
                bool contained = m_selectedNodes.Contains(selNode);
                if (!contained) {
                    BeginUpdate();
                    UnPaintAllNodes(m_selectedNodes);
                    m_selectedNodes.Clear();

                    m_selectedNodes.Add(selNode);

                    PaintSelectedNodes();
                    EndUpdate();
                }

                // Show the context menu for current node click on.
                if (m_rightClickMenu != null) {
                    // Get the context menu items and its text from the application
                    if (UpdateMenuRequest != null) {
                        UpdateMenuRequest(m_rightClickMenu);
                    }

                    m_rightClickMenu.Show(this, pt);
                }

                // Nodes have already been selected, so return.
                if (contained) { return; }
            }

            // Raise the event for the nodes selected
            SelectNodes(m_selectedNodes);
        }

        // Raise the before expand event
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
            // Set before the base call so that the click and mouse-up following the expand are
            // ignored.
            m_expandOnly = true;
            base.OnBeforeExpand(e);
        }

        // Raise the before collapse event
        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) {
            // Same flag as OnBeforeExpand, so collapsing also leaves the selection unchanged.
            m_expandOnly = true;
            base.OnBeforeCollapse(e);
        }

        // When someone does a label edit make sure we have a right to before the edit ok
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e) {
            // Label is null when the edit was cancelled or the text was left unchanged. Cancelling
            // keeps the node's existing text.
            if (e.Label == null) { e.CancelEdit = true; }
            base.OnAfterLabelEdit(e);
        }

        // Raise the after check event
        protected override void OnAfterCheck(TreeViewEventArgs e) {
            base.OnAfterCheck(e);
        }

        // Function called when the nodes are selected (causes nodes selected to be raised)
        public void SelectNodes(SignalNodeCollection nodes) {
            // All or nothing: if any node is refused, no event is raised. An empty collection
            // always raises it.
            foreach(TreeNode node in nodes) {
                if (!CanSelectNode(node)) { return; }
            }
            if (NodesSelected != null) { NodesSelected(nodes); }
        }

        // Deselect all the nodes and remove their highlighting
        public void DeselectAllNodes() {
            BeginUpdate();
            UnPaintAllNodes(m_selectedNodes);
            EndUpdate();
            m_selectedNodes.Clear();
        }

        // Function called when the nodes need to get deleted (causes nodes removed to be raised)
        public void DeleteNodes(SignalNodeCollection nodes) {
            // Deletion is all or nothing, like selection. The event is raised before removal, so
            // handlers still see the nodes attached to their parents.
            foreach(TreeNode node in nodes) {
                if (!CanDelete(node)) { return; }
            }
            if (NodesDeleted != null) { NodesDeleted(nodes); }

            // Actually remove the nodes
            foreach (TreeNode node in nodes) {
                node.Remove();
            }
        }

        // Reset the expanding variable (usually needs to happen when a new object gets selected
        // and we need to disable the selected node expanding/collapsing)
        public void ResetExpanding() {
            m_expandOnly = false;
        }

        // Determines if the point is inside the rectangle (inclusive)
        protected bool PointContained(Point pt, Rectangle box) {
            // Bounds are inclusive on all four sides, including Right and Bottom.
            return pt.X <= box.Right && pt.X >= box.Left && pt.Y >= box.Top && pt.Y <= box.Bottom;
        }

        // Repaint all the selected nodes
        private void RefreshNodeSelections() {
            BeginUpdate();
            UnPaintAllNodes();
            PaintSelectedNodes();
            EndUpdate();
        }

        // Redraw all the nodes that are in the tree
        private void PaintSelectedNodes() {
            foreach (TreeNode node in m_selectedNodes) {
                node.BackColor = SystemColors.Highlight;
            }
        }

        // Remove the selection from the nodes
        private void UnPaintAllNodes() {
            UnPaintAllNodes(this.Nodes);
        }

        // Unpaint this node and a appropriate children nodes
        private void UnPaintAllNodes(TreeNode node) {
            node.BackColor = this.BackColor;
            UnPaintAllNodes(node.Nodes);
        }

        // Unpaint a bunch of nodes and there children
        private void UnPaintAllNodes(List<TreeNode> nodeCollection) {
            foreach (TreeNode node in nodeCollection) {
                node.BackColor = this.BackColor;
                UnPaintAllNodes(node.Nodes);
            }
        }

        // Unpaint all the nodes in the collection along with their children
        private void UnPaintAllNodes(TreeNodeCollection nodeCollection) {
            foreach (TreeNode node in nodeCollection) {
                node.BackColor = this.BackColor;
                UnPaintAllNodes(node.Nodes);
            }
        }

        // Selects a series of nodes like the node passed in
        public void SelectLikeSignals(TreeNode node) {
            SignalTreeNodeType nodeType = GetNodeType(node);
            if (SignalTreeNodeType.SPECTRACHANNEL == nodeType
                || SignalTreeNodeType.SNOMChannel == nodeType
                || SignalTreeNodeType.OPUSChannel == nodeType
                || SignalTreeNodeType.WAVEFORM == nodeType
                ) {
                UnPaintAllNodes(m_selectedNodes);
                m_selectedNodes.Clear();

                // Find all the nodes that are spectra channels and the same type
                // as the one passed in
                string chanName = (string)((WaveformPlot)node.Tag).Tag;
                SweepDirection dir = ControlDataTree.GetNodeDirection(node);
                // Only the direct children of root nodes are searched, two levels deep. Matching
                // nodes nested further down are not selected.
                foreach (TreeNode spec_node in Nodes) {
                    foreach (TreeNode chan_node in spec_node.Nodes) {
                        if ((GetNodeType(chan_node) == nodeType) && ((string)((WaveformPlot)chan_node.Tag).Tag == chanName) &&
                            (GetNodeDirection(chan_node) == dir)) {
                            m_selectedNodes.Add(chan_node);
                        }
                    }
                }

                PaintSelectedNodes();
                SelectNodes(m_selectedNodes);
            }
        }

        // Selects all the nodes that are in the tree
        public void SelectAll() {
            // Only root nodes are selected, and no selection event is raised.
            m_selectedNodes.Clear();
            foreach(TreeNode node in Nodes) {
                m_selectedNodes.Add(node);
            }

            BeginUpdate();
            PaintSelectedNodes();
            EndUpdate();
        }

        // Select this one node in the selection and raise the node selected event
        public void SelectNode(TreeNode node) {
            m_selectedNodes.Clear();
            m_selectedNodes.Add(node);

            // The whole tree is unpainted, so highlights left on nodes outside the old selection
            // are also cleared.
            UnPaintAllNodes();
            PaintSelectedNodes();
            SelectNodes(m_selectedNodes);
        }

        // Selects all the nodes from the start node to the end node
        // (in depth-first search (DFS) order)
        private void SelectNodeRange(TreeNode startNode, TreeNode endNode) {
            // Make sure root nodes exist in the tree
            if (this.Nodes.Count > 0) {
                // Get the starting and ending search indicies
                int startDFSIndex = DFSIndex(startNode);
                int endDFSIndex = DFSIndex(endNode);
                
                TreeNode rootNode = this.Nodes[0];
                // Search the tree in depth-first order in a certian range
                if (startDFSIndex < endDFSIndex) {
					SelectNodeRange(GetNodeType(startNode), rootNode, startDFSIndex, endDFSIndex);
				} else {
					SelectNodeRange(GetNodeType(startNode), rootNode, endDFSIndex, startDFSIndex);
				}
            }
        }

        // Searches the tree in depth-first search order within a certain range of indices
        // (in depth-first search (DFS) order)
        private void SelectNodeRange(SignalTreeNodeType nodeType, TreeNode curNode, int startDFSIndex, int endDFSIndex) {
            if (curNode == null) { return; }
            
            // Search this node first
            int curIndex = DFSIndex(curNode);
            // Only nodes of the anchor's type inside the inclusive index range are added.
            if (GetNodeType(curNode) == nodeType && curIndex >= startDFSIndex && curIndex <= endDFSIndex) {
                m_selectedNodes.Add(curNode);
            }

            // Search the children and sibling nodes
            if (curIndex < endDFSIndex) {
                SelectNodeRange(nodeType, curNode.FirstNode, startDFSIndex, endDFSIndex);
                SelectNodeRange(nodeType, curNode.NextNode, startDFSIndex, endDFSIndex);
            }
        }

        // Selects all the nodes that fit within a bounding rectange
        private void SelectNodeRange(Rectangle selectRect) {
            // Convert the bounding rectangle from screen coordinates to client coordinates
            Point upperLeft = PointToClient(new Point(selectRect.Left, selectRect.Top));
            Point lowerRight = PointToClient(new Point(selectRect.Right, selectRect.Bottom));

            // Search every visible node. If a visible node is within the bounding rectangle, select it.
			for (int cur_y = upperLeft.Y; cur_y < lowerRight.Y; cur_y += ItemHeight) {
                       
	                TreeNode curNode = GetNodeAt(0, cur_y);
	                if (curNode != null) {
		                if (m_selectedNodes.Count == 0 || GetNodeType(m_selectedNodes[0]) == GetNodeType(curNode)) {
			                if (!m_selectedNodes.Contains(curNode)) {
				                m_selectedNodes.Add(curNode);
			                }
		                }
	                }

			}
        }

        // Selects the next node in the tree with the same node type as the node passed in
		private bool SelectNextLikeNode(TreeNode node) {
			// Make sure nodes exist
			if (node != null) {
				SignalTreeNodeType nodeType = GetNodeType(node);

				// Search this node first for a child with the same node type
				if (SelectNextLikeNode(node.FirstNode, nodeType) || SelectNextLikeNode(node.NextNode, nodeType)) {
					return true;
				}

				if (node.Parent != null) {
					return SelectNextLikeNode(node.Parent.NextNode, nodeType);
				} else {
					return false;
				}
			}
			return false;
		}

        // Selects the next node in the tree with the specified node type
        private bool SelectNextLikeNode(TreeNode node, SignalTreeNodeType type) {
            if (node == null) { return false; }
            if (GetNodeType(node) == type) {
                m_selectedNodes.Clear();
                m_selectedNodes.Add(node);
                node.EnsureVisible();

                UnPaintAllNodes();
                PaintSelectedNodes();
                return true;
            }

            if (SelectNextLikeNode(node.FirstNode, type) ||
                SelectNextLikeNode(node.NextNode, type)) {
                return true;
            }

            // Climbing to the parent's next sibling continues the walk past the end of a child
            // list.
            return (node.Parent != null && SelectNextLikeNode(node.Parent.NextNode, type));
        }

        // Selects the previous node in the tree with the same node type as the node passed in
        private bool SelectPreviousLikeNode(TreeNode node) {
            if (node != null) {
                SignalTreeNodeType type = GetNodeType(node);
                // The previous node in display order is the last leaf of the previous sibling, or
                // the parent if there is no previous sibling.
                if (SelectPreviousLikeNode(node.PrevNode, type)) { return true; }
                return SelectPreviousLikeNode(node.Parent, type);
            }
            return false;
        }

        // Selects the previous node in the tree with the specified node type
        private bool SelectPreviousLikeNode(TreeNode node, SignalTreeNodeType type) {
            if (node == null) { return false; }
            if (GetNodeType(node) == type) {
                m_selectedNodes.Clear();
                m_selectedNodes.Add(node);
                node.EnsureVisible();

                UnPaintAllNodes();
                PaintSelectedNodes();
                return true;
            }

            // LastLeaf gives the deepest last descendant, which is the node shown just above this
            // one.
            if (node.PrevNode != null) { return SelectPreviousLikeNode(LastLeaf(node.PrevNode), type); }
            return SelectPreviousLikeNode(node.Parent, type);
        }

        // Collects all the nodes of similar type in the tree
        public SignalNodeCollection CollectNodes(SignalTreeNodeType type) {
            SignalNodeCollection nodes = new SignalNodeCollection();

            // Search the root nodes
            foreach (TreeNode node in Nodes) {
                if (GetNodeType(node) == type) {
                    nodes.Add(node);
                }

                CollectNodes(nodes, node, type);
            }

            return nodes;
        }

        // Collects the nodes of similar type under the search node
        private void CollectNodes(SignalNodeCollection collection, TreeNode searchNode,
            SignalTreeNodeType type) {
            foreach (TreeNode node in searchNode.Nodes) {
                if (GetNodeType(node) == type) {
                    collection.Add(node);
                }

                CollectNodes(collection, node, type);
            }
        }

        // Gets the index of the node in depth-first-search order
        private int DFSIndex(TreeNode node) {
            // Make sure a root node exists in the tree
            if (this.Nodes.Count > 0) {
                // The start search node is the root node
                TreeNode rootNode = this.Nodes[0];

                // Find the index of the node in depth-first-search order
                return DFSIndex(rootNode, node, 0);
            }

            return 0;
        }

        // Searches the tree in depth-first-search order until the search node is found
        private int DFSIndex(TreeNode curNode, TreeNode searchNode, int count) {
            // Each visited node adds one. For root A with children B and C and a second root D,
            // the indices are A=1, B=2, C=3, D=4. A node that is not found yields the total node
            // count.
            if (curNode == null) { return count; }

            // We found the search node, so we're done
            if (curNode == searchNode) { return (++count); }

            // The searched node is a descendant of the curent node, so search the descendant
            if (IsDescendant(curNode, searchNode)) {
                // We don't find the searched node
                // Increment the count once for the current node
                count++;

                // Search children (child first)
                return DFSIndex(curNode.FirstNode, searchNode, count);
            } else {
                // We don't find the searched node
                // Increment the count once for the current node
                count++;

                // Search children (child first)
                int nextCount = DFSIndex(curNode.FirstNode, searchNode, count);

                // Search siblings (siblings second)
                return (nextCount + DFSIndex(curNode.NextNode, searchNode, 0));
            }
        }

        // Check if the searched node is a descendant of the current node.
        private bool IsDescendant(TreeNode curNode, TreeNode searchNode) {
            // The searched node is a descendant if it reaches the search node
            if (curNode == searchNode) { return true; }

            // Recursively search the children
            foreach (TreeNode childNode in curNode.Nodes) {
                if (IsDescendant(childNode, searchNode)) {
                    return true;
                }
            }

            return false;
        }

        // Checks if the searched node resides in the tree.  The searched node resides
        // in the tree if the first root node has the searched node
        private bool Contains(TreeNode searchNode) {
            // Following NextNode from the first root also covers the other roots.
            return Contains(Nodes[0], searchNode);
        }

        // Searches the tree for the search node in a sibling and child first manner
        private bool Contains(TreeNode curNode, TreeNode searchNode) {
            // Reached the end of a sibling or child series
            if (curNode == null) { return false; }

            // The current element equals the searched node
            if (curNode == searchNode) { return true; }

            // Search the childrend first then search the siblings
            return (Contains(curNode.FirstNode, searchNode) ||
                Contains(curNode.NextNode, searchNode));
        }

        // Gets the last last child of the node
        private TreeNode LastLeaf(TreeNode node) {
            TreeNode lastNode = node;
            // Follows LastNode down to the deepest last descendant.
            for (; lastNode.LastNode != null; lastNode = lastNode.LastNode);

            if (lastNode != node) {
                TreeNode temp;
                for (temp = lastNode; temp.NextNode != null; temp = temp.NextNode);
                return temp;
            }

            return lastNode;
        }

        // Gets the node type of the current node
		public static SignalTreeNodeType GetNodeType(TreeNode node) {

			// A node with no Tag is a group. The order of these checks decides the type of a Tag
			// that matches more than one of them.
			if (node == null) { return SignalTreeNodeType.UNKNOWN; }

			// is this a group
			if (node.Tag == null) { return SignalTreeNodeType.GROUP; }

			// See if the node or the parents tags (if an ir channel) have the delegate we are searching for
			if (node.Tag is IRDocSpectraCommon) { return SignalTreeNodeType.SPECTRA; }

			if (node.Tag is SNOMSpectraCommon) { return SignalTreeNodeType.SNOMSpectra; }

			if (node.Tag is OpusFtirSpectrum) { return SignalTreeNodeType.OPUSSpectrum; }

			if (node.Tag is WaveformPlot) {

				// A WaveformPlot takes its type from its parent's Tag. With no parent, or any
				// other parent Tag, it is a plain WAVEFORM.
				if (node.Parent != null) {
					if (node.Parent.Tag is OpusFtirSpectrum) { return SignalTreeNodeType.OPUSChannel; }
					if (node.Parent.Tag is SNOMSpectra) { return SignalTreeNodeType.SNOMChannel; }
					if (node.Parent.Tag is IRDocSpectra) { return SignalTreeNodeType.SPECTRACHANNEL; }
				}

				return SignalTreeNodeType.WAVEFORM;
			}

			if (node.Tag is XYCursor) { return SignalTreeNodeType.CURSOR; }

			return SignalTreeNodeType.UNKNOWN;
		}

        // See if we are allowed to select the node
        private bool CanSelectNode(TreeNode node) {
            TASignalTreeNodeCanEditEvent args = new TASignalTreeNodeCanEditEvent(node);
            return args.CanEdit;
        }

        // See if we are allowed to paste the nodes
        private bool CanPaste(TreeNode srcNode, TreeNode destNode)
        {
            TASignalTreeNodeCanMoveEvent args = new TASignalTreeNodeCanMoveEvent(srcNode, destNode);
            return args.CanMove;
        }

        // See if we are allowed to move the node
        private bool CanMove(TreeNode srcNode, TreeNode destNode) {
            TASignalTreeNodeCanMoveEvent args = new TASignalTreeNodeCanMoveEvent(srcNode, destNode);
            return args.CanMove;
        }

        // See if we can delete the node or not
        private bool CanDelete(TreeNode node) {
            TASignalTreeNodeCanEditEvent args = new TASignalTreeNodeCanEditEvent(node);
            return args.CanEdit;
        }

        // Direction of the curve that a node represents
        public enum SweepDirection
        {
            Up = 0,
            Down = 1
        }

        // Gets the direction of the curve that can be represented by the specified node
        public static SweepDirection GetNodeDirection(TreeNode node)
        {
            if (SignalTreeNodeType.WAVEFORM == GetNodeType(node))
            {
                WaveformPlot wf = node.Tag as WaveformPlot;
                // Only WAVEFORM nodes can be Down, and only when the increment is negative. A zero
                // increment and every channel type count as Up.
                if (wf != null && wf.DefaultIncrement < 0)
                {
                    return SweepDirection.Down;
                }
            }

            return SweepDirection.Up;
        }

        // Gets all the types of data in this control data tree
        public List<string> GetDataTypes() {
            List<string> types = new List<string>();

            foreach (TreeNode node in Nodes) {
                AppendType(node, types);
            }

            return types;
        }

        // Finds the type names in the tree and appends them to the list of types if unique
        private void AppendType(TreeNode node, List<string> types) {
            // If the node has a waveform plot and not previously added, add it
            if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM) {
                // Only WAVEFORM nodes contribute a label. Labels are kept unique, in the order
                // first seen depth-first.
                string label = (string)((WaveformPlot)node.Tag).Tag;

                // The node type name does NOT exist in the list yet, so add it.
                if (!types.Contains(label)) {
                    types.Add(label);
                }
            }
            
            // Append type names in the children of the node
            foreach (TreeNode child in node.Nodes) {
                AppendType(child, types);
            }
        }
    }
}
