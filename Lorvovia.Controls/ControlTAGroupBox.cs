using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvovia.Controls
{
    public class ControlTAGroupBox : GroupBox
    {
        /// <summary>
        /// Only two distinct values exist, and every other name is an alias of one of them, so
        /// comparing against HORIZONTAL or VERTICAL covers every name and the else-if chains below
        /// never fall through.
        /// </summary>
        public enum ExpandModeOption
        {
            HORIZONTAL,
            VERTICAL,
            Horizontal = HORIZONTAL, HorizontalExpansion = HORIZONTAL, ToRight = HORIZONTAL, ExpandWidth = HORIZONTAL,
            RightStatic = HORIZONTAL, LeftOrRight = HORIZONTAL, EmbedHorizontally = HORIZONTAL,
            // the others collapse as the default, vertically
            Vertical = VERTICAL, Both = VERTICAL, SmartExpand = VERTICAL, TwoState = VERTICAL, Dynamic = VERTICAL,
            FadedView = VERTICAL, FilledRect = VERTICAL, FullGroup = VERTICAL, OnClick = VERTICAL, Persistent = VERTICAL
        };

        // Used for public delegate
        public delegate void ExpandStateChangedHandler(bool expanded);

        public event System.EventHandler UserResize;
        public event ExpandStateChangedHandler ExpandStateChanged;


        #region Members
        private bool m_expanded = true;
        private bool m_resizing = false;

        private int m_collapseWidth = 15;
        /// <summary>
        /// Saved extent along the expand axis: the height in vertical mode and the width in
        /// horizontal mode. Expand restores it.
        /// </summary>
        private int m_expandWidth = 20;
        private int m_minimumExpandWidth = 20;
        private Size m_minimumSize; // as set, under Mono: its Control clamps to its own field, not to MinimumSize as Windows, so that stays empty
        /// <summary>
        /// Evaluated once per process; every Mono-specific branch below depends on it.
        /// </summary>
        private static readonly bool s_mono = Type.GetType("Mono.Runtime") != null;

        private ExpandModeOption m_expandMode = ExpandModeOption.VERTICAL;
        private bool m_canResize = true;
        private bool m_canCollapse = true;

        /// <summary>
        /// Indexed by position in Controls, so a saved bit is matched to whatever child sits at
        /// that index when restored.
        /// </summary>
        private bool[] m_controlVisibility;

        private Color m_fillColor = Color.White;
        private Rectangle m_labelRect;
        private Rectangle m_resizeRect;
        #endregion

        #region Constructors

        public ControlTAGroupBox()
            : base()
        {
            // With UserPaint and Opaque set, no background is painted for this control, so OnPaint
            // must cover the whole client area itself.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);
            // Any size change while expanded is saved as the size to restore, so the expanded size
            // follows layout as well as user drags.
            SizeChanged += new System.EventHandler(ControlTAGroupBox_SizeChanged);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns or sets whether the control is expanded
        /// Expanded = it's open as normal.
        /// 
        /// In any case, Expand() or Collapse() should be used
        /// to change this value
        /// </summary>
        public bool Expanded
        {
            get { return m_expanded; }
            set { m_expanded = value; }
        }

        public ExpandModeOption ExpandMode
        {
            get { return m_expandMode; }
            set { m_expandMode = value; }
        }

        public int CollapseWidth
        {
            get { return m_collapseWidth; }
            set { m_collapseWidth = value; }
        }

        public int MinimumExpandWidth
        {
            get { return m_minimumExpandWidth; }
            set { m_minimumExpandWidth = value; }
        }

        public Color FillColor
        {
            get { return m_fillColor; }
            set { m_fillColor = value; }
        }

        public bool CanResize
        {
            get { return m_canResize; }
            set { m_canResize = value; }
        }

        public bool CanCollapse
        {
            get { return m_canCollapse; }
            set { m_canCollapse = value; }
        }


        #endregion

        #region Expand/Collapse

        /// <summary>
        /// Saves the width/height of the control when expanded
        /// Also resets the width/height fields in private resizeRect rectangle
        /// 
        /// First step of toggling expand state (ToggleExpandState())
        /// </summary>
        protected void SaveExpandState()
        {
            // Does nothing while collapsed, so the collapsed size never overwrites the saved
            // expanded size.
            if (Expanded)
            {
                if (ExpandMode == ExpandModeOption.VERTICAL)
                {
                    m_expandWidth = Height;
                    // The resize handle is a 5 px strip along the bottom edge (vertical) or the
                    // right edge (horizontal). It is only recomputed here.
                    m_resizeRect = new Rectangle(0, Height - 5, Width, 5);
                }
                else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                {
                    m_expandWidth = Width;
                    m_resizeRect = new Rectangle(Width - 5, 0, 5, Height);
                }
            }
        }

        /// <summary>
        /// Restores the width/height previously saved
        /// 
        /// Used when expanding the control
        /// </summary>
        protected void RestoreExpandState()
        {
            if (ExpandMode == ExpandModeOption.VERTICAL)
                Height = m_expandWidth;
            else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                Width = m_expandWidth;
        }

        /// <summary>
        /// Nothing too fancy. Just verifies that the control is collapsed.
        /// If so, its expanded, its children restored, and its size restored
        /// 
        /// Also forces a refresh
        /// </summary>
        public void Expand()
        {
            if (!m_expanded)
            {
                // Runs while m_expanded is still false, so SizeChanged does not save anything
                // partway through the transition.
                RestoreExpandState();
                RestoreChildVisibility();
                m_expanded = true;
                // Applied again once m_expanded is true, so the size is checked against the
                // expanded MinimumSize instead of the collapsed one.
                if (ExpandMode == ExpandModeOption.VERTICAL)
                    Height = m_expandWidth;
                else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                    Width = m_expandWidth;

                this.Invalidate();
            }
        }

        // When collapsed, the minimum size along the expand direction is the
        // "Collapsed Width"; otherwise the base minimum size is used.
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                // Under Mono the value comes from the local field set below, not from the base
                // control.
                Size min = s_mono ? m_minimumSize : base.MinimumSize;
                if (!m_expanded)
                {
                    // Only the expand axis is overridden. For example, with a collapse width of 15
                    // and a minimum of (100, 50), a collapsed vertical box reports (100, 15).
                    if (ExpandMode == ExpandModeOption.VERTICAL)
                        return new Size(min.Width, m_collapseWidth);
                    else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                        return new Size(m_collapseWidth, min.Height);
                }

                return min;
            }
            set
            {
                // On Windows the base control stores and enforces the value, and the local field
                // stays unused.
                if (!s_mono) { base.MinimumSize = value; return; }
                m_minimumSize = value;
                Size = Size; // grown to it, as Windows
            }
        }

        /// <summary>
        /// Collapses the control so that it's saved child visibility
        /// is saved. Also makes it so that no child is visible. At the
        /// end, size is set minimum size and the control is invalidated
        /// </summary>
        public void Collapse()
        {
            if (m_expanded)
            {
                // Both saves must run while m_expanded is still true. SaveExpandState skips work
                // when collapsed, and the children are still in their user-set visibility at this
                // point.
                SaveExpandState();
                SaveChildVisibility();
                // Cleared before shrinking, so MinimumSize allows the collapse width and
                // SizeChanged does not save the collapsed height as the expanded size.
                m_expanded = false;

                // Hidden after their state is saved. Expand brings them back through
                // RestoreChildVisibility.
                foreach (Control c in Controls)
                {
                    c.Visible = false;
                }

                if (ExpandMode == ExpandModeOption.VERTICAL)
                    Height = m_collapseWidth;
                else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                    Width = m_collapseWidth;

                this.Invalidate();
            }
        }

        /// <summary>
        /// Toggles expand state of control. This is bound to the control's click
        /// </summary>
        protected void ToggleExpandState()
        {
            if (m_expanded)
                Collapse();
            else
                Expand();

            // Raised only by this toggle. Calling Expand or Collapse directly raises no event.
            if (ExpandStateChanged != null)
            {
                ExpandStateChanged(Expanded);
            }
        }

        /// <summary>
        /// Called during collapse
        /// 
        /// Saves the visibility bits of the control's children so they can be
        /// properly restored when the control is later expanded.
        /// </summary>
        protected void SaveChildVisibility()
        {
            // Early exit
            if ((Controls.Count <= 0) || !Visible)
                return;

            // Generate list of control vis bits
            m_controlVisibility = new bool[Controls.Count];

            // Only reached while this control is shown. A child's Visible reads false whenever a
            // parent is hidden, so saving at that point would mark every child hidden; the
            // previous array is kept instead.
            for (int i = 0; i < Controls.Count; i++)
            {
                m_controlVisibility[i] = Controls[i].Visible;
            }
        }

        /// <summary>
        /// Restores the child visibility bits of the control under specific conditions.
        /// 
        /// The first condition is that it no children's visibility bits were saved
        /// The second condition is that there are more controls now than when originally
        /// saved
        /// </summary>
        protected void RestoreChildVisibility()
        {
            // Restore child visibility conditions
            if ((m_controlVisibility != null) && (Controls.Count < m_controlVisibility.Length))
                return;

            // Set new control visibility
            // Set as visible if none were saved or if added since, as well
            for (int i = 0; i < Controls.Count; i++)
            {
                // If fewer children exist than were saved, restoring is skipped and all children
                // stay hidden. With no saved array, every child is shown. Children beyond the
                // saved length are also shown.
                Controls[i].Visible = (m_controlVisibility == null) || (i >= m_controlVisibility.Length) || m_controlVisibility[i];
            }
        }
        #endregion

        #region Overridden Functions

        // Windows applies MinimumSize (collapsed: the collapse width) to the bounds asked and records them so (a table's
        // auto-size row takes them); Mono records them as asked (Scope's 141 px row under its 176 px minimum): as Windows.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // MinimumSize already reflects the collapsed state here, so collapsing to the collapse
            // width is not clamped back up.
            if (s_mono) { width = Math.Max(width, MinimumSize.Width); height = Math.Max(height, MinimumSize.Height); }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        // Mono's GroupBox measures a fill-docked child by its present bounds and adds the font height once more, so an
        // auto-size group around one grew a line at each layout (the Test Panel 1501 px high): as Windows, the child's
        // preferred size within the group's frame.
        public override Size GetPreferredSize(Size proposedSize)
        {
            Control fill = null;
            // If several children are fill-docked, the last one in Controls order is used.
            foreach (Control c in Controls) if (c.Dock == DockStyle.Fill) fill = c;
            if (fill == null || !AutoSize || !m_expanded || !s_mono) return base.GetPreferredSize(proposedSize);
            // The frame is the outer size minus the display area. For example, a 200x100 box with
            // a 194x81 display area adds 6x19 to the child's preferred size.
            return fill.PreferredSize + (Size - DisplayRectangle.Size);
        }

        /// <summary>
        /// Custom paint method
        /// Each panel has the option to show it's own text, though only in this specific font
        /// and position
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // A zero-sized Bitmap cannot be created, so nothing is painted while either
                // dimension is zero.
                if ((Width > 0) && (Height > 0))
                {
                    // Drawn off-screen first so the corner pixels can be edited before the single
                    // blit to the screen.
                    using (Bitmap bmp = new Bitmap(Width, Height))
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (SolidBrush fillBrush = new SolidBrush(m_fillColor))
                    {
                    g.FillRectangle(fillBrush, ClientRectangle);

                    string text = "";
                    // The "-" or "+" marker appears only when collapsing is allowed; otherwise the
                    // bare text is drawn.
                    if (m_canCollapse)
                    {
                        if (m_expanded)
                            text = " - " + Text + " ";
                        else
                            text = " + " + Text + " ";
                    }
                    else
                    {
                        text = Text;
                    }

                    SizeF sz = g.MeasureString(text, this.Font);
                    // Hit-testing for clicks and the hand cursor uses this rectangle, so it always
                    // matches the most recently painted text.
                    m_labelRect = new Rectangle(10, 0, (int)sz.Width, (int)sz.Height);

                    using (SolidBrush textBrush = new SolidBrush(Enabled ? ForeColor : Color.DarkGray))
                    {
                        g.FillRectangle(fillBrush, 10f, 0f, sz.Width, sz.Height);
                        g.DrawString(text, this.Font, textBrush, 10f, 0f);
                    }

                    // Three pixels in each corner are reset to BackColor so the filled box appears
                    // to have rounded corners.
                    bmp.SetPixel(0, 0, BackColor);
                    bmp.SetPixel(1, 0, BackColor);
                    bmp.SetPixel(0, 1, BackColor);

                    bmp.SetPixel(Width - 1, 0, BackColor);
                    bmp.SetPixel(Width - 2, 0, BackColor);
                    bmp.SetPixel(Width - 1, 1, BackColor);

                    bmp.SetPixel(0, Height - 1, BackColor);
                    bmp.SetPixel(1, Height - 1, BackColor);
                    bmp.SetPixel(0, Height - 2, BackColor);

                    bmp.SetPixel(Width - 1, Height - 1, BackColor);
                    bmp.SetPixel(Width - 2, Height - 1, BackColor);
                    bmp.SetPixel(Width - 1, Height - 2, BackColor);

                    e.Graphics.DrawImage(bmp, 0, 0);
                    }
                }
            }
            catch { base.OnPaint(e); }
        }


        /// <summary>
        /// Allow user resizes
        /// </summary>
        private void ControlTAGroupBox_SizeChanged(object sender, System.EventArgs e)
        {
            if (Expanded)
            {
                SaveExpandState();
            }
            // Raised only during a drag started on the resize strip, not for programmatic or
            // layout resizes.
            if (m_resizing && UserResize != null)
            {
                UserResize(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Custom mouse movement function - used for resizing and changing default
        /// resize cursor
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (m_resizing)
            {
                // Mouse coordinates are relative to this control, so the pointer's Y (or X)
                // becomes the new height (or width), never less than MinimumExpandWidth.
                if (ExpandMode == ExpandModeOption.VERTICAL)
                    Height = Math.Max(e.Y, m_minimumExpandWidth);
                else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                    Width = Math.Max(e.X, m_minimumExpandWidth);

                this.Invalidate();
            }
            else
            {
                // The label is tested first, so where it overlaps the resize strip, the hand
                // cursor wins.
                if (PointContained(e.Location, m_labelRect))
                {
                    Cursor = Cursors.Hand;
                }
                else if (CanResize && Expanded && PointContained(e.Location, m_resizeRect))
                {
                    if (ExpandMode == ExpandModeOption.VERTICAL)
                        Cursor = Cursors.SizeNS;
                    else if (ExpandMode == ExpandModeOption.HORIZONTAL)
                        Cursor = Cursors.SizeWE;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
        }


        /// <summary>
        /// When clicked, if within label, toggle expand state (click of label only)
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (m_canCollapse && PointContained(e.Location, m_labelRect))
            {
                ToggleExpandState();
            }
        }

        /// <summary>
        /// On MouseDown, if the mouse is over the resize rectangle, resizing is set
        /// to true so that the control can be dynamically resized
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (CanResize && Expanded &&
                PointContained(e.Location, m_resizeRect))
            {
                // Capture keeps mouse moves arriving while the pointer is outside the control, so
                // the drag can grow the box.
                Capture = true;
                m_resizing = true;
            }
        }

        /// <summary>
        /// If resizing was set, the control saves its new position and sets its
        /// resizing status to false
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Cleared on any button release, whether or not a resize was in progress.
            Capture = false;
            m_resizing = false;

            if (Expanded)
                SaveExpandState();
        }

        /// <summary>
        /// This is a custom setting for when the mouse leaves the control
        /// If no resizing occurred, then the cursor is returned to its 
        /// default 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // During a drag the resize cursor is kept even after the pointer leaves the control.
            if (!m_resizing)
            {
                Cursor = Cursors.Arrow;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Exactly what it sounds like
        /// </summary>
        protected bool PointContained(Point pt, Rectangle box)
        {
            // Inclusive on all four edges, unlike Rectangle.Contains, so a point at Right or
            // Bottom still counts as inside.
            if (pt.X > box.Right)
                return false;
            else if (pt.X < box.Left)
                return false;
            else if (pt.Y < box.Top)
                return false;
            else if (pt.Y > box.Bottom)
                return false;

            return true;
        }
        #endregion
    }
}
