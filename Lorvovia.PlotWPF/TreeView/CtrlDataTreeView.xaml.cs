/*
 * Wraps a WPF TreeView whose nodes must be TreeViewItems that also implement IDataTreeViewItem.
 * Each node lives in two parallel structures: the WPF Items of its visual parent and the Children
 * list of its data parent. AddChild fills both and wires the selection, right-click and check
 * handlers. Lookups and flattening walk Children below the root level. The last selected node is
 * kept in m_selectedTreeItem, which the up/down buttons use to reorder that node among its
 * siblings. Check changes dim a subtree to half opacity or restore it, and selection, check and
 * button actions are re-raised to the host through the control's events.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Lorvovia.EventArguments;

namespace Lorvovia.PlotWPF.TreeView
{
    public partial class CtrlDataTreeView : UserControl
    {
        public CtrlDataTreeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// These events are raised from the per-node handlers that AddChild attaches. The sender is
        /// this control and the args carry the affected node.
        /// </summary>
        public event EventHandler<EventArgsDataTreeItem> ItemSelected;
        public event EventHandler<EventArgsDataTreeItem> ItemUnselected;
        public event EventHandler<EventArgsDataTreeItem> ItemChecked;
        public event EventHandler<EventArgsDataTreeItem> ItemUnchecked;
        /// <summary>
        /// TreeClicked, UpBtnClicked and DownBtnClicked fire after the control's own handling and
        /// pass on the original routed args.
        /// </summary>
        public event EventHandler<EventArgs> TreeClicked;
        public event EventHandler<EventArgs> UpBtnClicked;
        public event EventHandler<EventArgs> DownBtnClicked;

        /// <summary>
        /// Set by Tvi_Selected and cleared only by a left click on the tree, not by Tvi_Unselected.
        /// </summary>
        public IDataTreeViewItem SelectedTreeItem
        {
            get { return m_selectedTreeItem; }
        }

        private IDataTreeViewItem m_selectedTreeItem;

        /// <summary>
        /// Write-only switch that shows or collapses the reorder toolbar column, its border and
        /// both arrow buttons together.
        /// </summary>
        public bool ZArrowVisibility
        {
            set
            {
                if (value)
                {
                    m_colToolBar.Width = GridLength.Auto;
                    m_border.Visibility = Visibility.Visible;
                    m_btnUp.Visibility = Visibility.Visible;
                    m_btnDown.Visibility = Visibility.Visible;
                }
                else
                {
                    // The column is given zero width as well, so the hidden toolbar takes no
                    // space.
                    m_colToolBar.Width = new GridLength(0);
                    m_border.Visibility = Visibility.Collapsed;
                    m_btnUp.Visibility = Visibility.Collapsed;
                    m_btnDown.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Adds a top-level node; AddChild then places its whole subtree.
        /// </summary>
        public void Add(IDataTreeViewItem item)
        {
            AddChild(item, m_treeView);
        }

        public void AddChild(IDataTreeViewItem item, ItemsControl parent)
        {
            // The node must also be a TreeViewItem; otherwise an exception is thrown before
            // anything is added.
            TreeViewItem tvi = item as TreeViewItem;
            if (tvi == null)
            {
                throw new Exception("IDataTreeViewItem is not a Tree Item");
            }

            // The node goes into the parent's WPF Items. When the parent is a data node, the node
            // is also added to its Children unless already there. During recursion the child is
            // already in Children, so the Contains check prevents duplicates.
            parent.Items.Add(item);
            IDataTreeViewItem parentItem = parent as IDataTreeViewItem;
            if (parentItem != null)
            {
                if (!parentItem.Children.Contains(item))
                {
                    parentItem.Children.Add(item);
                }
            }

            // Each call attaches a fresh set of handlers, so a node added twice raises its events
            // twice.
            tvi.MouseRightButtonDown += new MouseButtonEventHandler(Tvi_RightClick);
            tvi.Selected += new RoutedEventHandler(Tvi_Selected);
            tvi.Unselected += new RoutedEventHandler(Tvi_Unselected);
            item.CheckChanged += new EventHandler<EventArgsDataTreeItem>(Item_CheckChanged);

            // Places each existing child under tvi in the visual tree. Children already holds
            // every child, so AddChild never adds to the list it is enumerating.
            foreach (IDataTreeViewItem childItem in item.Children)
            {
                AddChild(childItem, tvi);
            }

            // This runs after the recursion, so the parent's state overrides its descendants'
            // states. An unchecked parent leaves a checked child at 0.5, and a checked parent
            // lifts an unchecked child to 1.
            SetOpacity(item, item.IsChecked ? 1 : 0.5);
        }

        /// <summary>
        /// Removes the item based off with the reference T given to the IDataTreeViewItem
        /// that contains it. Removes whole line including children of selected item.
        /// </summary>
        public bool Remove<T>(T reference)
        {
            // The subtree leaves with the node, because its children sit in the node's own Items.
            TreeViewItem itemTvi = GetItem(reference) as TreeViewItem;
            if (itemTvi != null)
            {
                // A node whose WPF parent is not a TreeViewItem is treated as top level and
                // removed from m_treeView.
                if (!(itemTvi.Parent is TreeViewItem))
                {
                    m_treeView.Items.Remove(itemTvi);
                    return true;
                }
                else
                {
                    TreeViewItem parent = (itemTvi.Parent as TreeViewItem);
                    parent.Items.Remove(itemTvi);
                    IDataTreeViewItem parentItem = parent as IDataTreeViewItem;
                    if (parentItem != null)
                    {
                        // Keeps the parent's Children in sync, so GetItems and GetItem no longer
                        // reach the removed node.
                        parentItem.Children.Remove(itemTvi as IDataTreeViewItem);
                    }
                    return true;
                }
            }
            // False when no node holds the reference.
            return false;
        }

        public void Clear()
        {
            // Only the root Items are cleared; m_selectedTreeItem keeps whatever it held.
            m_treeView.Items.Clear();
        }


        /// <summary>
        /// Retrieves a - flattened - list of all items in the tree
        /// </summary>
        public List<IDataTreeViewItem> GetItems()
        {
            List<IDataTreeViewItem> items = new List<IDataTreeViewItem>();

            // The list is built in pre-order, each root followed by its descendants. Roots A
            // (holding B, which holds C) and D give A, B, C, D. The foreach casts every root, so a
            // non-data object in Items throws InvalidCastException.
            foreach (IDataTreeViewItem item in m_treeView.Items)
            {
                items.Add(item);
                items.AddRange(GetItems(item));
            }

            return items;
        }

        /// <summary>
        /// Retrieves a - flattened - list of all child items included this one
        /// </summary>
        private List<IDataTreeViewItem> GetItems(IDataTreeViewItem item)
        {
            // The node itself is left out; only its descendants are returned, in pre-order.
            List<IDataTreeViewItem> items = new List<IDataTreeViewItem>();

            foreach (IDataTreeViewItem childItem in item.Children)
            {
                items.Add(childItem);
                items.AddRange(GetItems(childItem));
            }

            return items;
        }


        /// <summary>
        /// Finds and returns the IDataTreeViewItem that contains reference "T"
        /// </summary>
        /// <returns>Returns null if reference item is not found.</returns>
        public IDataTreeViewItem GetItem<T>(T reference)
        {
            // Depth-first search: a root and its whole subtree are searched before the next root,
            // so the first match in pre-order wins.
            foreach (IDataTreeViewItem treeItem in m_treeView.Items)
            {
                // Nodes that do not implement IReferenceItem for this exact T are skipped, but
                // their children are still searched.
                IReferenceItem<T> iReferenceItem = treeItem as IReferenceItem<T>;
                if (iReferenceItem != null)
                {
                    T itemRef = iReferenceItem.Reference;
                    // Equals is called on the stored Reference, so a null stored reference of a
                    // reference type throws NullReferenceException.
                    if (itemRef.Equals(reference))
                    {
                        return treeItem;
                    }
                }

                IDataTreeViewItem foundItem = GetItem(reference, treeItem);
                if (foundItem != null)
                {
                    return foundItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Helper function to find and return the IDataTreeViewItem that contains reference "T"
        /// </summary>
        private IDataTreeViewItem GetItem<T>(T reference, IDataTreeViewItem parent)
        {
            // Same matching as the public overload, applied recursively to the Children lists.
            foreach (IDataTreeViewItem treeItem in parent.Children)
            {
                IReferenceItem<T> iReferenceItem = treeItem as IReferenceItem<T>;
                if (iReferenceItem != null)
                {
                    T itemRef = iReferenceItem.Reference;
                    if (itemRef.Equals(reference))
                    {
                        return treeItem;
                    }
                }

                IDataTreeViewItem foundItem = GetItem(reference, treeItem);
                if (foundItem != null)
                {
                    return foundItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Gives the node's position among its siblings: in its parent TreeViewItem's Items, or in
        /// the root Items for a top-level node. A null node returns 0, and a node absent from that
        /// collection gives -1.
        /// </summary>
        public int GetItemIndex(IDataTreeViewItem dtvi)
        {
            if (dtvi != null)
            {
                var tvi = dtvi as TreeViewItem;
                TreeViewItem tviParent = tvi.Parent as TreeViewItem;

                // It is the root item, return the index of the treeview that it belongs to
                if (tviParent == null)
                {
                    return m_treeView.Items.IndexOf(tvi);
                }

                return tviParent.Items.IndexOf(tvi);
            }

            return 0;
        }

        /// <summary>
        /// Returns the selected top-level items
        /// </summary>
        public List<IDataTreeViewItem> GetSelectedItems()
        {
            // Only top-level nodes are checked, so a selected child never appears. Every root must
            // be a TreeViewItem.
            List<IDataTreeViewItem> items = new List<IDataTreeViewItem>();
            foreach (IDataTreeViewItem treeItem in m_treeView.Items)
            {
                TreeViewItem item = treeItem as TreeViewItem;
                if (item.IsSelected)
                {
                    items.Add(treeItem);
                }
            }
            return items;
        }


        public void SetIcon<T>(T reference, ImageSource img)
        {
            IDataTreeViewItem item = GetItem(reference);
            if (item != null)
            {
                item.Icon = img;
            }
        }

        /// <summary>
        /// Gives the node and every descendant reached through Children the same opacity, replacing
        /// any value set earlier on a child.
        /// </summary>
        private void SetOpacity(IDataTreeViewItem item, double opacity)
        {
            item.Opacity = opacity;
            foreach (IDataTreeViewItem childItem in item.Children)
            {
                SetOpacity(childItem, opacity);
            }
        }

        #region UI Events

        private void Item_CheckChanged(object sender, EventArgsDataTreeItem e)
        {
            // The subtree goes to full opacity when checked and to 0.5 when unchecked. The host
            // then gets the same args through ItemChecked or ItemUnchecked.
            if (e.Item.IsChecked)
            {
                SetOpacity(e.Item, 1);
                if (ItemChecked != null)
                {
                    ItemChecked(this, e);
                }
            }
            else
            {
                SetOpacity(e.Item, 0.5);
                if (ItemUnchecked != null)
                {
                    ItemUnchecked(this, e);
                }
            }
        }

        private void Tvi_Unselected(object sender, RoutedEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Selected and Unselected bubble through ancestor TreeViewItems, which carry this same
            // handler. Marking the event handled lets only the innermost node raise it.
            e.Handled = true;

            IDataTreeViewItem tvi = sender as IDataTreeViewItem;
            if (tvi == null)
            {
                throw new Exception("TreeviewItem is not a IDataTreeViewItem");
            }

            if (ItemUnselected != null)
            {
                ItemUnselected(this, new EventArgsDataTreeItem() { Item = tvi });
            }
        }

        private void Tvi_Selected(object sender, RoutedEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            e.Handled = true;

            IDataTreeViewItem tvi = sender as IDataTreeViewItem;
            // The selection is recorded before ItemSelected is raised, so handlers can read
            // SelectedTreeItem.
            m_selectedTreeItem = tvi;
            (tvi as TreeViewItem).IsSelected = true;
            if (tvi == null)
            {
                throw new Exception("TreeviewItem is not a IDataTreeViewItem");
            }

            GetSelectedItems();
            if (ItemSelected != null)
            {
                ItemSelected(this, new EventArgsDataTreeItem() { Item = tvi });
            }
        }

        /// <summary>
        /// Selecting the node routes through Tvi_Selected. Marking the event handled keeps ancestor
        /// nodes' copies of this handler from running.
        /// </summary>
        private void Tvi_RightClick(object sender, RoutedEventArgs e)
        {
            TreeViewItem tvi = sender as TreeViewItem;
            if (!(sender is TreeViewItem))
            {
                throw new Exception("TreeviewItem is not a IDataTreeViewItem");
            }
            tvi.IsSelected = true;
            e.Handled = true;
        }

        private void treeView_LeftClick(object sender, RoutedEventArgs e)
        {
            // Deselecting raises Unselected, and so ItemUnselected, before the stored selection is
            // cleared. After that the up/down buttons do nothing until a node is selected again.
            if (SelectedTreeItem != null)
            {
                (SelectedTreeItem as TreeViewItem).IsSelected = false;
                m_selectedTreeItem = null;
            }
            if (TreeClicked != null)
            {
                TreeClicked(this, e);
            }
        }

        /// <summary>
        /// Moves the selection one place earlier among its siblings by removing and reinserting it.
        /// With siblings A, B, C and C selected, the order becomes A, C, B; a node at index 0 stays
        /// put.
        /// </summary>
        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            // Reorder the stack, bringing the selected below up by one
            if (SelectedTreeItem != null)
            {
                var selectedTvi = m_selectedTreeItem as TreeViewItem;
                // Only the WPF Items order changes; the parent's Children list keeps its old
                // order, and GetItems still follows that order.
                TreeViewItem parentTviparent = selectedTvi.Parent as TreeViewItem;
                // It is the root item, manipulate the treeview
                if (parentTviparent == null)
                {
                    int index = m_treeView.Items.IndexOf(selectedTvi);

                    if (index > 0)
                    {
                        m_treeView.Items.RemoveAt(index);
                        m_treeView.Items.Insert(index - 1, selectedTvi);
                    }
                }
                else
                {
                    int index = parentTviparent.Items.IndexOf(selectedTvi);

                    if (index > 0)
                    {
                        parentTviparent.Items.RemoveAt(index);
                        parentTviparent.Items.Insert(index - 1, selectedTvi);
                    }
                }
                selectedTvi.Focus();
            }

            // Raised even when nothing is selected or nothing moved.
            if (UpBtnClicked != null)
            {
                UpBtnClicked(this, e);
            }
        }

        /// <summary>
        /// Moves the selection one place later among its siblings. With A, B, C and A selected, the
        /// order becomes B, A, C; the last sibling stays put.
        /// </summary>
        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            // Reorder the stack, bringing the selected above down by one
            if (SelectedTreeItem != null)
            {
                var selectedTvi = (m_selectedTreeItem as TreeViewItem);
                TreeViewItem parentTviparent = selectedTvi.Parent as TreeViewItem;

                // It is the root item, manipulate the treeview
                if (parentTviparent == null)
                {
                    int index = m_treeView.Items.IndexOf(selectedTvi);

                    if (index < m_treeView.Items.Count - 1 && m_treeView.Items.Count > 1)
                    {
                        m_treeView.Items.RemoveAt(index);
                        m_treeView.Items.Insert(index + 1, selectedTvi);
                    }
                }
                else
                {
                    int index = parentTviparent.Items.IndexOf(selectedTvi);

                    if (index < parentTviparent.Items.Count - 1 && parentTviparent.Items.Count > 1)
                    {
                        parentTviparent.Items.RemoveAt(index);
                        parentTviparent.Items.Insert(index + 1, selectedTvi);
                    }
                }

                selectedTvi.Focus();
            }

            // Raised even when nothing is selected or nothing moved.
            if (DownBtnClicked != null)
            {
                DownBtnClicked(this, e);
            }
        }

        #endregion
    }
}
