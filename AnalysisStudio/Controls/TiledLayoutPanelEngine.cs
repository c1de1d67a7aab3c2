using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace AnalysisStudio.Controls
{
    public class TiledLayoutPanelEngine : LayoutEngine
    {
        private class LayoutBlock
        {
            public LayoutBlock(Control c)
            {
                control = c;
            }

            public void PushLayout()
            {
                if (control != null)
                {
                    // an expander's own width is its minimum only until the first layout widens it
                    if (IsWidthExpander && (control.MinimumSize.Width == 0))
                        control.MinimumSize = new Size(control.Width, control.MinimumSize.Height);
                    TiledLayoutPanelEngine.SetBlockLocation(control, Location);
                    TiledLayoutPanelEngine.SetBlockWidth(control, Width);
                    TiledLayoutPanelEngine.SetBlockHeight(control, Height);
                }
            }

            public Boolean Visible
            {
                get { return control != null && control.Visible; }
            }

            public int MinWidth
            {
                get { return control != null ? TiledLayoutPanelEngine.MinBlockWidth(control) : 0; }
            }

            public int MinHeight
            {
                get { return control != null ? TiledLayoutPanelEngine.MinBlockHeight(control) : 0; }
            }

            public Size MinSize
            {
                get { return new Size(MinWidth, MinHeight); }
            }

            public bool IsWidthExpander
            {
                get { return control != null && TiledLayoutPanelEngine.IsWidthExpander(control); }
            }

            public bool IsHeightExpander
            {
                get { return control != null && TiledLayoutPanelEngine.IsHeightExpander(control); }
            }

            public Control control;
            public Point Location;
            public int Width;
            public int Height;
        }

        public Boolean AlignRowEnds { get; set; }

        public Boolean AlignRowHeights { get; set; }

        public Boolean Serpentine { get; set; }

        public Boolean AlignColumns { get; set; }

        public Size GetPreferredSize(object container, Size proposedSize)
        {
            List<List<LayoutBlock>> rows = CalculateLayout(container, proposedSize);

            int width = 0;
            int height = 0;

            foreach (List<LayoutBlock> row in rows)
            {
                width = Math.Max(width, RowWidth(row));
                height = height + RowHeight(row);
            }

            Control ctrl = container as Control;
            if (ctrl != null)
            {
                width = width + ctrl.Padding.Left + ctrl.Padding.Right;
                height = height + ctrl.Padding.Top + ctrl.Padding.Bottom;
            }

            return new Size(width, height);
        }

        /// <summary>
        /// CalculateLayout divides the control's children into rows based on their preferred sizes
        /// and the size of the current control.   The children will be arranged horizontally into
        /// rows.  The arrangement of the children within each row will be best effort, given the 
        /// minimum sizes of the children and the size of the overall client rectangle.   
        /// </summary>
        /// <remarks>
        /// The LayoutBlock is not a real Block object.   Rather it's a collection of values that are checkpointed
        /// during the layout process and only pushed into the final object in PushLayout;
        /// </remarks>
        /// <param name="container">Control within which we are layed out</param>
        /// <param name="proposedSize">Desired size of the rows.  This may be ignored.</param>
        /// <returns>A two dimensional array of LayoutBlocks organized as rows.</returns>
        private List<List<LayoutBlock>> CalculateLayout(object container, Size proposedSize)
        {
            //Desired values:
            List<List<LayoutBlock>> rows = new List<List<LayoutBlock>>();
            Control ctrl = container as Control;
            int proposedWidth = proposedSize.Width;
            int proposedHeight = proposedSize.Height;

            //We always use the ClientRectangle for the available width and height.  
            //The proposed width and height are difficult to make use of because
            // they must be squared up against padding, margins and the size of the controls.
            // For instance: a proposed width of zero will guarantee that little or nothing
            // can be seen, but there are hints that this method is sometimes called with
            // a zero-sized rectangle in the GetPreferredSize method above.   In testing I've found
            // that the Panel's ClientRectangle is the best source of an accurate width and height.
            Rectangle displayRect = ctrl.DisplayRectangle;
            proposedWidth = ctrl.ClientRectangle.Width;
            proposedHeight = ctrl.ClientRectangle.Height;

            // DisplayRect contains an offset to bump us towards the center of the client rectangle; we'll
            // need to accommodate the offset when we calculate our rows.   Similarly, we need to scale back the
            // preferred size by applying the Margin.
            Size availableSize = new Size(proposedWidth-ctrl.Margin.Left-ctrl.Margin.Right, proposedHeight-ctrl.Margin.Top-ctrl.Margin.Bottom);
            
            List<LayoutBlock> line = null;
            //Arrange children into rows.
            foreach (Control c in ctrl.Controls)
            {
                if (c.Visible)
                {
                    if (line == null || 
                        ((line.Count > 0) && ((MinRowWidth(line) + MinBlockWidth(c)) > (availableSize.Width+10))))
                    {
                        rows.Add(new List<LayoutBlock>());
                        line = rows.Count > 0 ? rows[rows.Count - 1] : null;
                    }
                    if (line != null)
                    {
                        line.Add(new LayoutBlock(c));
                    }
                }
            }

            //Sizing and location calculations
            Point location = displayRect.Location;
            Boolean forward = true;
            foreach (List<LayoutBlock> row in rows)
            {
                if (Serpentine)
                {
                    if (false == forward)
                    {
                        row.Reverse();
                    }
                    forward = !forward; //Toggle 
                }

                bool firstRow = (row == rows[0]);
                int minRowHeight = MinRowHeight(row);

                Point nextLoc = location;
                int expandableWidth = Math.Max(0, availableSize.Width - MinRowWidth(row));
                int widthExpanders = GetNumWidthExpanders(row);

                int col = 0; //Keep track of the column #
                foreach (LayoutBlock block in row)
                {
                    block.Location = nextLoc;
                    if (firstRow || !AlignColumns || col >= rows[0].Count)
                    {
                        if (block.IsWidthExpander)
                        {
                            int w = expandableWidth / widthExpanders;
                            expandableWidth = expandableWidth - w;
                            widthExpanders--;
                            block.Width = block.MinWidth + w;
                        }
                        else
                        {
                            block.Width = block.MinWidth;
                        }
                    }
                    else
                    {
                        // Width of the first row in the column
                        block.Width = rows[0][col].Width;
                        expandableWidth = 0;
                    }

                    //Optionally resize items to make their row heights even.
                    if (AlignRowHeights)
                    {
                        block.Height = minRowHeight;
                    }
                    else
                    {
                        block.Height = block.MinHeight;
                    }

                    nextLoc.X = nextLoc.X + block.Width;
                    col++;
                }

                // Optionally justify the ends of rows to make them even
                if (AlignRowEnds && (row.Count > 0) && (expandableWidth > 0))
                {
                    row[row.Count - 1].Width = row[row.Count - 1].Width + expandableWidth;
                    expandableWidth = 0;
                }

                location.Y = location.Y + RowHeight(row);
            }

            //Expand heights if height expanders are present.
            int numHeightExpanders = 0;
            int rowsTotalHeight = 0;
            foreach (List<LayoutBlock> row in rows)
            {
                rowsTotalHeight = rowsTotalHeight + RowHeight(row);
                if (0 < GetNumHeightExpanders(row))
                {
                    numHeightExpanders++;
                }
            }

            int extraHeight = Math.Max(0, availableSize.Height - rowsTotalHeight);
            if (extraHeight > 0 && numHeightExpanders > 0)
            {
                location = displayRect.Location;
                foreach (List<LayoutBlock> row in rows)
                {
                    Point rowLocation = location;
                    int rowExtraHeight = 0;
                    if ((0 < GetNumHeightExpanders(row)) && (extraHeight > 0) && (numHeightExpanders > 0))
                    {
                        rowExtraHeight = extraHeight / numHeightExpanders;
                        extraHeight = extraHeight - rowExtraHeight;
                        numHeightExpanders--;
                    }

                    foreach (LayoutBlock block in row)
                    {
                        block.Location = rowLocation;
                        rowLocation.X = rowLocation.X + block.Width;
                        if (rowExtraHeight > 0)
                        {
                            if (block.IsHeightExpander || AlignRowHeights)
                            {
                                block.Height = block.Height + rowExtraHeight;
                            }
                        }
                    }
                    location.Y = location.Y + RowHeight(row);
                }
            }


            return rows;
        }

        override public bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control ctrl = container as Control;
            
            List<List<LayoutBlock>> rows = CalculateLayout(container, ctrl.ClientSize);
            foreach (List<LayoutBlock> row in rows)
            {
                foreach (LayoutBlock block in row)
                {
                    block.PushLayout();
                }
            }

            if (ctrl.AutoSize)
            {
                int width = 0;
                int height = 0;

                foreach (List<LayoutBlock> row in rows)
                {
                    width = Math.Max(width, RowWidth(row));
                    height = height + RowHeight(row);
                }

                if (ctrl != null)
                {
                    width = width + ctrl.Padding.Left + ctrl.Padding.Right;
                    height = height + ctrl.Padding.Top + ctrl.Padding.Bottom;
                }
                ctrl.Width = width;
                ctrl.Height = height;
            }

            return false;
        }

        static public int MinBlockWidth(Control c)
        {
            return (c.MinimumSize.Width == 0 ? c.Width : c.MinimumSize.Width) + c.Margin.Left + c.Margin.Right;
        }

        static public int MinBlockHeight(Control c)
        {
            return (c.MinimumSize.Height == 0 ? c.Height : c.MinimumSize.Height) + c.Margin.Top + c.Margin.Bottom;
        }

        static public Size MinBlockSize(Control c)
        {
            return new Size(MinBlockWidth(c), MinBlockHeight(c));
        }

        static public int BlockWidth(Control c)
        {
            return c.Width + c.Margin.Left + c.Margin.Right;
        }

        static public int BlockHeight(Control c)
        {
            return c.Height + c.Margin.Top + c.Margin.Bottom;
        }

        static public Size BlockSize(Control c)
        {
            return new Size(BlockWidth(c), BlockHeight(c));
        }

        static public bool IsWidthExpander(Control c)
        {
            return (DockStyle.Fill == c.Dock) || (DockStyle.Top == c.Dock) || (DockStyle.Bottom == c.Dock);
        }

        static public bool IsHeightExpander(Control c)
        {
            return (DockStyle.Fill == c.Dock) || (DockStyle.Left == c.Dock) || (DockStyle.Right == c.Dock);
        }

        static public void SetBlockLocation(Control c, Point location)
        {
            location.Offset(c.Margin.Left, c.Margin.Top);
            c.Location = location;
        }

        /// <summary>
        /// Set the width of a control; the margin will be subtracted from 'width'.
        /// </summary>
        /// <param name="c">The control</param>
        /// <param name="width">New width, inclusive of the margin</param>
        static public void SetBlockWidth(Control c, int width)
        {
            c.Width = width - c.Margin.Left - c.Margin.Right;
        }

        /// <summary>
        /// Set the height of a control; the margin will be subtracted from 'height'.
        /// </summary>
        /// <param name="c">The control</param>
        /// <param name="height">New height, inclusive of the margin</param>
        static public void SetBlockHeight(Control c, int height)
        {
            c.Height = height - c.Margin.Top - c.Margin.Bottom;
        }


        /// <summary>
        /// Set the size of a control; the margin will be subtracted from 'sz'.
        /// </summary>
        /// <param name="c">The control</param>
        /// <param name="sz">New size inclusive of the margin</param>
        static public void SetBlockSize(Control c, Size sz)
        {
            SetBlockWidth(c, sz.Width);
            SetBlockHeight(c, sz.Height);
        }

        static private int MinRowWidth(List<LayoutBlock> row)
        {
            int width = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible)
                    {
                        width = width + block.MinWidth;
                    }
                }
            }
            return width;
        }

        static private int MinRowHeight(List<LayoutBlock> row)
        {
            int height = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible)
                    {
                        height = Math.Max(height, block.MinHeight);
                    }
                }
            }
            return height;
        }

        static private int RowWidth(List<LayoutBlock> row)
        {
            int width = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible)
                    {
                        width = width + block.Width;
                    }
                }
            }
            return width;
        }

        static private int RowHeight(List<LayoutBlock> row)
        {
            int height = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible)
                    {
                        height = Math.Max(height, block.Height);
                    }
                }
            }
            return height;
        }

        static private int GetNumWidthExpanders(List<LayoutBlock> row)
        {
            int actors = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible && block.IsWidthExpander)
                    {
                        actors++;
                    }
                }
            }
            return actors;
        }

        static private int GetNumHeightExpanders(List<LayoutBlock> row)
        {
            int actors = 0;
            if (row != null)
            {
                foreach (LayoutBlock block in row)
                {
                    if (block.Visible && block.IsHeightExpander)
                    {
                        actors++;
                    }
                }
            }
            return actors;
        }
    }
}
