/*
 * A group box wrapping a list box that collects height-map tree nodes by drag and drop. Each
 * dropped node is appended to both the public Items list and the displayed list, and then
 * MapSelected is raised with all of Items. Clicking an entry removes it from both lists at the
 * same index. The inner list box is laid out again on every resize with 8-pixel side margins and a
 * 16-pixel top.
 */
using Lorvovia.PlugIns;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    public class DropTargetListBox : GroupBox
    {
        public List<HeightMapTreeNode> Items { get; private set; }

        private ListBox dropBox = new ListBox();

        public DropTargetListBox()
        {
            Items = new List<HeightMapTreeNode>();

            Text = "Drag selections here";
            Controls.Add(dropBox);
            // Called once directly so the inner box is sized before any Resize event has fired;
            // the sender and args are not used.
            DropTargetListBox_Resize(null, null);

            dropBox.AllowDrop = true;
            dropBox.DragEnter += DropTargetListBox_DragEnter;
            dropBox.DragDrop += DropTargetListBox_DragDrop;
            dropBox.MouseDown += dropBox_MouseDown;

            Resize += DropTargetListBox_Resize;
        }

        public event MapSelectedHandler MapSelected;
        public delegate void MapSelectedHandler(Control sender, List<HeightMapTreeNode> maps);
        public void MapSelectedNotify()
        {
            if (MapSelected != null)
                MapSelected(this, Items);
        }

        private void dropBox_MouseDown(object sender, MouseEventArgs e)
        {
            int index = dropBox.IndexFromPoint(e.Location);
            if (index == -1)
                return;
            
            // Items and dropBox.Items share indices because DragDrop adds to both in the same
            // order, so removing from only one would make later clicks remove the wrong node.
            Items.RemoveAt(index);
            dropBox.Items.RemoveAt(index);
        }

        private void DropTargetListBox_Resize(object sender, System.EventArgs e)
        {
            dropBox.Location = new System.Drawing.Point(8, 16);
            dropBox.Size = new System.Drawing.Size(Width - 16, Height - 24);
        }

        private void DropTargetListBox_DragDrop(object sender, DragEventArgs e)
        {
            // Only data stored under the exact List<HeightMapTreeNode> type is read; any other
            // payload yields null and the drop is ignored.
            List<HeightMapTreeNode> new_items = (List<HeightMapTreeNode>)e.Data.GetData(new List<HeightMapTreeNode>().GetType());
            if (new_items == null || new_items.Count == 0)
                return;

            foreach (var item in new_items)
            {
                dropBox.Items.Add(item.PlugInData.Name + " (from " + item.Parent.Text + ")");
                Items.Add(item);
            }
            
            MapSelectedNotify();
        }

        private void DropTargetListBox_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered for any payload; the payload type is checked only in DragDrop.
            e.Effect = DragDropEffects.Copy;
        }
    }
}
