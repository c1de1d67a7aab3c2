/*
 * A Windows Forms control that lists loaded files as top-level nodes, each with one child node per
 * 2D data item. It selects height maps its own way: a plain click replaces the selection, Ctrl
 * toggles one node, Shift picks a range, and the result can be dragged out. The TreeView's native
 * selection is always cancelled in BeforeSelect. The real selection lives in m_selection and is
 * shown by recoloring nodes. A combo box filters children by channel label, rebuilding the tree
 * from clones saved in m_savedNodes when the view leaves "All channels";
 * FileTreeNode.AddPlugInData adds each new label to that combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.PlugIns.Analysis2D;
using System.Drawing;
using Lorvovia.PlugIns;
using Lorvovia.Plot;

namespace AnalysisStudio.Controls
{
    public class ControlHeightMapTree : UserControl
    {
        #region fields

        /// <summary>
        /// Kept by BeforeCheck: a node is added when it is about to become checked and removed when
        /// it is about to be unchecked. Children checked by the cascade in AfterCheck also raise
        /// BeforeCheck, so they are tracked too.
        /// </summary>
        private List<TreeNode> m_checked = new List<TreeNode>();
        /// <summary>
        /// Selected height map nodes, in the order they were added; SelectedData maps this list to
        /// its data items in the same order.
        /// </summary>
        private List<HeightMapTreeNode> m_selection = new List<HeightMapTreeNode>();
        /// <summary>
        /// Anchor for Shift ranges, set after each non-Shift click and reset to null when the
        /// filter rebuilds the tree.
        /// </summary>
        private TreeNode m_lastClick;
        private List<TreeNode> m_allChannels = new List<TreeNode>();

        private TreeView m_tvTree = new TreeView();
        private ComboBox m_cbChannel = new ComboBox();

        /// <summary>
        /// Unfiltered clones of the file nodes, taken when the view leaves index 0; every filtered
        /// view is built from clones of these.
        /// </summary>
        private List<FileTreeNode> m_savedNodes = new List<FileTreeNode>();
        /// <summary>
        /// Combo index the tree currently shows; 0 is the unfiltered "All channels" view.
        /// </summary>
        private int m_prevSelectedIndex;
        #endregion

        #region properties

        public bool CheckBoxes
        {
            get { return m_tvTree.CheckBoxes; }
            set { m_tvTree.CheckBoxes = value; }
        }

        public List<PlugInData2D> SelectedData
        {
            get
            {
                return m_selection.ConvertAll(x => x.PlugInData);
            }
        }

        public List<TreeNode> FlatList
        {
            get
            {
                // Pre-order depth-first walk; children are pushed in reverse so they pop in
                // display order. Roots A, B with A holding a1, a2 give A, a1, a2, B.
                List<TreeNode> list = new List<TreeNode>();
                Stack<TreeNode> stack = new Stack<TreeNode>();
                for (int i = m_tvTree.Nodes.Count - 1; i >= 0; i--)
                {
                    stack.Push(m_tvTree.Nodes[i]);
                }
                while (stack.Count != 0)
                {
                    TreeNode node = stack.Pop();
                    list.Add(node);
                    if (node.Nodes != null && node.Nodes.Count != 0)
                    {
                        for (int i = node.Nodes.Count - 1; i >= 0; i--)
                        {
                            stack.Push(node.Nodes[i]);
                        }
                    }
                }
                return list;
            }
        }

        public ComboBox Filter { get { return m_cbChannel; } }
        #endregion

        public ControlHeightMapTree()
        {
            InitializeComponent();

            m_cbChannel.Items.Add("All channels");
            m_cbChannel.DropDownStyle = ComboBoxStyle.DropDownList;
            // The change handler is attached further down, so this initial index does not trigger
            // a rebuild.
            m_cbChannel.SelectedIndex = 0;
            Controls.Add(m_tvTree);
            Controls.Add(m_cbChannel);

            m_cbChannel.Location = new Point( 0, 0 );
            m_cbChannel.Width = Width;

            // Leaves a 5 pixel gap under the combo box; ControlHeightMapTree_SizeChanged repeats
            // this layout on resize.
            m_tvTree.Location = new Point( 0, m_cbChannel.Bottom + 5 );
            m_tvTree.Width = Width;
            m_tvTree.Height = Height - ( m_cbChannel.Bottom + 5 );
            m_tvTree.CheckBoxes = true;
            m_tvTree.Nodes.Clear();
            m_tvTree.ExpandAll();

            m_tvTree.BeforeCheck += m_tvTree_BeforeCheck;
            m_tvTree.AfterCheck += m_tvTree_AfterCheck;
            m_tvTree.BeforeSelect += m_tvTree_BeforeSelect;
            m_tvTree.ItemDrag += m_tvTree_ItemDrag;
            m_cbChannel.SelectedIndexChanged += m_cbChannel_SelectedIndexChanged;
        }

        #region events
        public event Action SelectionChanged;
        #endregion

        #region event handlers
        private void ControlHeightMapTree_SizeChanged(object sender, EventArgs e)
        {
            m_cbChannel.Width = this.Width;
            m_tvTree.Width = this.Width;
            m_tvTree.Height = Height - ( m_cbChannel.Bottom + 5 );
        }

        private void m_cbChannel_SelectedIndexChanged( object sender, EventArgs e )
        {
            // While the tree is empty or the index is unchanged, nothing is rebuilt and
            // m_prevSelectedIndex stays as it was.
            if ( m_tvTree.Nodes.Count == 0 || m_prevSelectedIndex == m_cbChannel.SelectedIndex )
            {
                return;
            }

            string filter = (string)m_cbChannel.Items[m_cbChannel.SelectedIndex];

            // The snapshot is taken only when leaving the unfiltered view, so moving from one
            // channel to another filters the saved full tree, not the already filtered one.
            if(m_prevSelectedIndex == 0)
            {
                m_savedNodes.Clear();
                for(int i = 0; i < m_tvTree.Nodes.Count; i++)
                {
                    m_savedNodes.Add((FileTreeNode)m_tvTree.Nodes[i].Clone());
                }
            }
            m_prevSelectedIndex = m_cbChannel.SelectedIndex;

            // The old nodes are about to leave the tree, so the selection and anchor must not keep
            // pointing at them.
            m_selection.Clear();
            m_lastClick = null;

            m_tvTree.Nodes.Clear();

            
            if(m_cbChannel.SelectedIndex ==0)
            {
                // The saved clones themselves go into the tree; the next time the view leaves
                // index 0 they are cloned again.
                m_tvTree.Nodes.AddRange(m_savedNodes.ToArray());
            }
            else
            {
                foreach(FileTreeNode tnSaved in m_savedNodes)
                {
                    // Filtering a clone removes children only from the copy, so m_savedNodes keeps
                    // every child.
                    FileTreeNode node = (FileTreeNode)tnSaved.Clone();
                    node.FilterTypes(filter);

                    m_tvTree.Nodes.Add(node);
                }
            }
            m_tvTree.ExpandAll();
            m_tvTree.Nodes[0].EnsureVisible();
        }

        private void m_tvTree_ItemDrag( object sender, ItemDragEventArgs e )
        {
            if ( !( e.Item is HeightMapTreeNode ) )
                return;

            HeightMapTreeNode hmNode = (HeightMapTreeNode)e.Item;
            // Dragging a node outside the selection makes it the sole selection; dragging a
            // selected node carries the whole selection. The list object itself is the drag
            // payload.
            if ( !m_selection.Contains( hmNode ) )
            {
                DeselectAll();
                m_selection.Add((HeightMapTreeNode)e.Item);
            }

            DoDragDrop(m_selection, DragDropEffects.Copy);
        }

        private void m_tvTree_BeforeSelect( object sender, TreeViewCancelEventArgs e )
        {
            m_tvTree.BeginUpdate();
            List<PlugInData2D> priorSelectedData = SelectedData;

            // Always cancelled, so the TreeView's own selection never moves; only m_selection and
            // node colors change.
            e.Cancel = true;
            if ( !( e.Node is HeightMapTreeNode ) )
            {
                m_tvTree.EndUpdate();
                return;
            }

            // With any other combination, such as Ctrl+Shift, the selection is cleared here and
            // none of the branches below adds the node.
            if ( ModifierKeys != Keys.Control && ModifierKeys != Keys.Shift )
                DeselectAll();

            HeightMapTreeNode node = (HeightMapTreeNode)e.Node;

            if ( ModifierKeys == Keys.Control )
            {
                // ToggleSelect returns the node's new state, which decides whether it joins or
                // leaves m_selection.
                if ( node.ToggleSelect() )
                {
                    m_selection.Add( node );
                }
                else
                {
                    m_selection.Remove( node );
                }
            }
            else if ( ModifierKeys == Keys.None )
            {
                node.Select();
                m_selection.Add( node );
            }
            else if ( ModifierKeys == Keys.Shift )
            {
                DeselectAll();
                if ( m_lastClick == null )
                {
                    // Without an anchor, the range starts at the first root node.
                    m_lastClick = m_tvTree.Nodes[0];
                }

                List<TreeNode> flatList = FlatList;
                // For a flat list A, a1, a2, B, b1, an anchor a1 (index 1) and a click on b1
                // (index 4) give the range 1..4. That range selects a1, a2 and b1; B is skipped
                // because it is not a HeightMapTreeNode.
                int firstIndex = flatList.IndexOf(m_lastClick);
                int secondIndex = flatList.IndexOf(node);
                int startIndex = Math.Min(firstIndex, secondIndex);
                int endIndex = Math.Max(firstIndex,secondIndex);
                for ( int i = startIndex; i <= endIndex; i++ )
                {
                    if ( flatList[i] is HeightMapTreeNode )
                    {
                        HeightMapTreeNode newNode = (HeightMapTreeNode)flatList[i];
                        newNode.Select();
                        newNode.EnsureVisible();
                        m_selection.Add( newNode );
                    }
                }
            }
            m_tvTree.EndUpdate();
            List<PlugInData2D> newSelectedData = SelectedData;

            // Despite its name, this is true when the two sequences are equal. [X] to [X] raises
            // no event, while [X] to [X, Y] or [X] to [Y] raises SelectionChanged.
            bool selectionChanged = newSelectedData.Count == priorSelectedData.Count;
            for ( int j = 0; j < Math.Min( newSelectedData.Count, priorSelectedData.Count ); j++ )
            {
                if ( priorSelectedData[j] != newSelectedData[j] )
                {
                    selectionChanged = false;
                }
            }

            if ( !selectionChanged && SelectionChanged != null )
            {
                SelectionChanged();
            }
            // Shift clicks keep the anchor, so repeated Shift clicks all measure from the same
            // node.
            if ( ModifierKeys != Keys.Shift )
                m_lastClick = node;
        }

        private void m_tvTree_BeforeCheck( object sender, TreeViewCancelEventArgs e )
        {
            // Before the check changes, Checked still holds the old state.
            if ( e.Node.Checked == false )
                m_checked.Add( e.Node );
            else
                m_checked.Remove( e.Node );
        }
        private void m_tvTree_AfterCheck( object sender, TreeViewEventArgs e )
        {
            // Copies the node's state to its children. Each assignment raises the check events
            // again for that child, so the state cascades through deeper levels.
            if ( e.Node != null && e.Node.Nodes != null )
            {
                foreach ( TreeNode childNode in e.Node.Nodes )
                {
                    if ( childNode.Checked != e.Node.Checked )
                    {
                        childNode.Checked = e.Node.Checked;
                    }
                }
            }

        }
        #endregion
        
        #region public methods
        /// <summary>
        /// Under an active filter, the new node itself is also put into m_savedNodes, so it shows
        /// unfiltered in the current view and stays when the view returns to "All channels". Data
        /// items added to it later appear in both places because it is the same object.
        /// </summary>
        public FileTreeNode AddFile(string name, List<AFMChannelView> afmChannelViews)
        {
            FileTreeNode tn = new FileTreeNode(name,this,afmChannelViews);
            m_tvTree.Nodes.Add(tn);
            if (m_prevSelectedIndex != 0)
            {
                m_savedNodes.Add(tn);
            }
            tn.ExpandAll();
            return tn;
        }

        public void ExpandAll()
        {
            m_tvTree.ExpandAll();
        }

        public void DeselectAll()
        {
            // Restores each node's colors before the list is emptied.
            foreach ( HeightMapTreeNode node in m_selection )
            {
                node.Unselect();
            }
            m_selection.Clear();
        }
        #endregion

        #region hidden
        private IContainer components;
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlHeightMapTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ControlHeightMapTree";
            this.Size = new System.Drawing.Size(484, 168);
            this.SizeChanged += new System.EventHandler(this.ControlHeightMapTree_SizeChanged);
            this.ResumeLayout(false);

        }
        #endregion

    }

    /// <summary>
    /// Top-level node for one file. It holds the owning control and the file's channel views, which
    /// map data types to channel labels.
    /// </summary>
    public class FileTreeNode : TreeNode
    {
        private ControlHeightMapTree m_parent;
        private List<AFMChannelView> m_afmChannelViews;

        public FileTreeNode( string name, ControlHeightMapTree parent, List<AFMChannelView> afmChannelViews )
            : base( name )
        {
            m_parent = parent;
            m_afmChannelViews = afmChannelViews;
        }
        /// <summary>
        /// Children are copied through their own Clone overrides; the channel view list is shared,
        /// not copied. The node is built from Text only, so properties such as Name or Checked are
        /// not carried over.
        /// </summary>
        public override object Clone()
        {
            FileTreeNode node = new FileTreeNode(Text, m_parent, m_afmChannelViews);
            for(int i = 0; i < Nodes.Count; i++)
            {
                node.Nodes.Add((TreeNode)Nodes[i].Clone());
            }

            return node;
        }

        public AFMChannelView ViewOfDataChannel(string dataChannel)
        {
            return m_afmChannelViews.Find(v => (v.DataType == dataChannel));
        }

        /// <summary>
        /// Resolves the label to a data type through this file's views. If the file has no view
        /// with that label, all children are removed, leaving an empty file node. The cast assumes
        /// every child is a HeightMapTreeNode, as AddPlugInData creates.
        /// </summary>
        public void FilterTypes(string channelLabel)
        {
            var selectedView = m_afmChannelViews.Find(v => (v.Label == channelLabel));
            if(selectedView == null)
            {
                Nodes.Clear();
                return;
            }
            string selectedDataType = selectedView.DataType;
            for(int i = 0; i < Nodes.Count; i++)
            {
                if(((HeightMapTreeNode)Nodes[i]).PlugInData.DataType != selectedDataType)
                {
                    Nodes.RemoveAt(i);
                    // RemoveAt shifts later children down one place, so the index steps back to
                    // test the node that moved into slot i.
                    i--;
                }
            }
        }

        public void AddPlugInData(PlugInData2D data2D, string reference)
        {
            TreeNode newNode = new HeightMapTreeNode(data2D);

            // The reference string becomes the node's Name, the key TreeNodeCollection uses for
            // lookups by name.
            newNode.Name = reference;
            Nodes.Add(newNode);

            // If this file has no view for the data type, Find returns null and reading Label
            // throws a NullReferenceException after the node is already added.
            AFMChannelView chView = this.ViewOfDataChannel(data2D.DataType);
            string channelLabel = chView.Label;
            if (!m_parent.Filter.Items.Contains(channelLabel))
            {
                m_parent.Filter.Items.Add(channelLabel);
            }
        }
    }
    /// <summary>
    /// Leaf node for one data item. Its selection flag is kept apart from the TreeView's own
    /// selection and shown by background and text colors.
    /// </summary>
    public class HeightMapTreeNode : TreeNode
    {
        public HeightMapTreeNode(PlugInData2D plugInData)
            : base(plugInData.Name)
        {
            PlugInData = plugInData;
        }

        public override object Clone()
        {
            // The copy takes the same data item and the Selected flag; its colors start at the
            // defaults.
            var node = new HeightMapTreeNode(PlugInData);
            node.Selected = this.Selected;

            return node;
        }

        public PlugInData2D PlugInData
        {
            get;
            private set;
        }

        bool Selected = false;
        public void Unselect()
        {
            Selected = false;
            BackColor = Color.White;
            ForeColor = SystemColors.ControlText;
        }

        public void Select()
        {
            Selected = true;
            BackColor = SystemColors.Highlight;
            ForeColor = SystemColors.HighlightText;
        }

        public bool ToggleSelect()
        {
            if ( Selected )
            {
                Unselect();
            }
            else
            {
                Select();
            }
            // Returns the state after the toggle: true if the node is now selected.
            return Selected;
        }
    }

}
