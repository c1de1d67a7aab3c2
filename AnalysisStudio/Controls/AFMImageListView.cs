using System.Windows.Forms;
using System.Drawing;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// Extended ListView for showing thumbnail images of items in the list.
    /// This List View will resemble a check list, and allow drag and drop
    /// reordering.
    /// </summary>
    public class AFMImageListView : ListView
    {
        public enum Direction
        {
            UP,
            DOWN
        }

        /// <summary>
        /// Item currently under the drag cursor. Only this item gets the orange drop line, so null
        /// draws no line.
        /// </summary>
        public ListViewItem DropItem;
        /// <summary>
        /// UP draws the drop line on the item's top edge and DOWN on its bottom edge.
        /// </summary>
        public Direction DragDirection;

        #region Draw Methods
        /// <summary>
        /// Shows that an item is selected when selection changed
        /// </summary>
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            // Invalidates the whole control so the item that lost selection also loses its gray
            // fill.
            Invalidate();
        }

        /// <summary>
        /// Manually handles drawing list view item
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Draws focus box
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                // Same LightGray as the column-0 background in OnDrawSubItem, so text and row fill
                // match.
                e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds);
                e.DrawFocusRectangle();
            }

            // Draw check box
            if (e.Item.Checked)
                ControlPaint.DrawCheckBox(e.Graphics, e.Bounds.X, e.Bounds.Top + 1, 15, 15, ButtonState.Checked | ButtonState.Flat);
            else ControlPaint.DrawCheckBox(e.Graphics, e.Bounds.X, e.Bounds.Top + 1, 15, 15, ButtonState.Flat);

            // Draw item text outside of the details view
            if (View != View.Details)
                e.DrawText();

            // Draw drop position line for the item being dragged over
            if (DropItem == e.Item)
            {
                Graphics g = e.Graphics;
                using (Pen p = new Pen(Brushes.Orange, 1.0f))
                {
                    if (DragDirection == Direction.UP)
                        g.DrawLine(p, new Point(e.Bounds.Left, e.Bounds.Top + 1), new Point(e.Bounds.Right, e.Bounds.Top + 1));
                    else g.DrawLine(p, new Point(e.Bounds.Left, e.Bounds.Bottom - 1), new Point(e.Bounds.Right, e.Bounds.Bottom - 1));
                }
            }
        }

        /// <summary>
        /// Manually handles drawing reports view items
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);

            if (e.ColumnIndex == 0)
            {
                var backcolor = ((e.ItemState & ListViewItemStates.Selected) == 0) ? Color.White : Color.LightGray;
                // The 20-pixel offset clears the 15-pixel check box that OnDrawItem paints at the
                // item's left edge.
                TextRenderer.DrawText(e.Graphics, e.Item.Text, e.Item.Font, new Point(e.Bounds.Left + 20, e.Bounds.Top + 1), e.Item.ForeColor, backcolor);
            }
            else
            {
                e.DrawText();
            }

        }

        /// <summary>
        /// Draws the column headers the default way
        /// </summary>
        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            // Only item rows are custom drawn, so headers keep the system look.
            e.DrawDefault = true;
        }
        #endregion
    }
}
