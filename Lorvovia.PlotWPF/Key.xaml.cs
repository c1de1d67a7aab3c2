/*
 * Builds a legend for plot lines: each added PlotLine gets one KeyItem in its own auto-height grid
 * row, tracked in a dictionary keyed by that line. On each render the control matches every item's
 * visibility to its line's Visible flag, then recomputes one shared item height from the dock
 * panel's height, clamped to 30–60. It then shows the vertical scroll bar when the stacked items
 * are taller than the control. RenderToBitmap draws the same items into a caller-supplied
 * rectangle instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace Lorvovia.PlotWPF {
    public partial class Key : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The grid holds the item controls; this map decides which plot lines already have one.
        /// </summary>
        protected System.Collections.Generic.Dictionary<PlotLine, KeyItem> m_dictKeyItems = new System.Collections.Generic.Dictionary<PlotLine, KeyItem>();

        protected int m_iLineThickness = 4;
        protected int m_iLeftLabelPadding = 1;
        protected int m_iLineLength = 20;
        /// <summary>
        /// Replaced by UpdateKeyItemHeights on every render, so a value set through KeyItemHeight
        /// holds only until the next OnRender.
        /// </summary>
        protected int m_iItemHeight = 38;
        protected System.Windows.Media.SolidColorBrush m_textColor = System.Windows.Media.Brushes.Black;

        public Key() { InitializeComponent(); }
        public int LeftLabelPadding { get { return m_iLeftLabelPadding; } set { m_iLeftLabelPadding = value; this.InvalidateVisual(); } }
        public int KeyLineLength { get { return m_iLineLength; } set { m_iLineLength = value; this.InvalidateVisual(); } }
        public int KeyItemHeight { get { return m_iItemHeight; } set { m_iItemHeight = value; this.InvalidateVisual(); } }
        public int LineThickness { get { return m_iLineThickness; } set { m_iLineThickness = value; this.InvalidateVisual(); } }
        /// <summary>
        /// The setter does not invalidate; the brush is passed to KeyItem only at creation, so
        /// existing items keep their old colour.
        /// </summary>
        public System.Windows.Media.SolidColorBrush TextColor { get { return m_textColor; } set { m_textColor = value; } }

        public virtual void AddKeyItem(PlotLine plotLine)
        {
            // A line already in the legend is ignored, so calling this twice adds no second row.
            if (m_dictKeyItems.ContainsKey(plotLine)) return;

            KeyItem keyItem = new KeyItem(plotLine, m_textColor);

            m_dictKeyItems.Add(plotLine, keyItem);

            keyItem.ControlHeight = m_iItemHeight;
            keyItem.LineThickness = m_iLineThickness;
            keyItem.KeyLineLength = m_iLineLength;
            keyItem.LeftLabelPadding = m_iLeftLabelPadding;
            keyItem.Visibility = Visibility.Visible;

            RowDefinition rowdefinition = new RowDefinition();
            rowdefinition.Height = GridLength.Auto;

            m_gridForKeyItems.RowDefinitions.Add(rowdefinition);

            keyItem.HorizontalAlignment = HorizontalAlignment.Stretch;
            keyItem.VerticalAlignment = VerticalAlignment.Stretch;

            // After the add, Count - 1 is the index of the row just created, so the item takes the
            // last row.
            Grid.SetRow(keyItem, m_gridForKeyItems.RowDefinitions.Count - 1);

            // The dictionary already holds the new item, so it is included both in the division
            // and in the height loop.
            UpdateKeyItemHeights();

            m_gridForKeyItems.Children.Add(keyItem);

        }

        public virtual void RemoveKeyItem(PlotLine plotLine)
        {
            if (m_dictKeyItems.ContainsKey(plotLine))
            {
                m_gridForKeyItems.Children.Remove(m_dictKeyItems[plotLine]);
                m_dictKeyItems.Remove(plotLine);
            }
        }
        public virtual void RemoveAllKeyItems()
        {
            foreach (KeyItem keyItem in m_dictKeyItems.Values)
            {
                m_gridForKeyItems.Children.Remove(keyItem);
            }

            // The map is replaced rather than cleared; the grid's row definitions stay as they
            // are.
            m_dictKeyItems = new Dictionary<PlotLine, KeyItem>();
        }
        public void UpdateKey()
        {
            foreach (PlotLine line in m_dictKeyItems.Keys)
            {
                if (line.Visible)
                {
                    m_dictKeyItems[line].Visibility = Visibility.Visible;
                }
                else
                {
                    m_dictKeyItems[line].Visibility = Visibility.Collapsed;
                }
            }
        }
        protected void UpdateKeyItemHeights()
        {
            double totalDockExtents = m_dockpanelForKey.ActualHeight;
            int iItemCount = m_dictKeyItems.Count();
            // Example: dock height 300 with 4 items gives 75, clamped to 60; with 12 items gives
            // 25, raised to 30.
            m_iItemHeight = (int)(totalDockExtents / iItemCount);
            if (m_iItemHeight > 60)
            {
                m_iItemHeight = 60;
            }
            else if (m_iItemHeight < 30)
            {
                m_iItemHeight = 30;
            }
            foreach (KeyItem item in m_dictKeyItems.Values)
            {
                item.ControlHeight = m_iItemHeight;
            }
            UpdateScrollBar();
        }

        protected void UpdateScrollBar()
        {
            // Uses the control's own height, not the dock panel's: 5 items at 60 is 300, so a
            // 250-high control shows the bar.
            if (m_iItemHeight * m_dictKeyItems.Count() > this.ActualHeight)
            {
                m_scrollviewerForDock.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else
            {
                m_scrollviewerForDock.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
        }
        public virtual void RenderToBitmap(System.Windows.Media.DrawingContext drawingContext, System.Windows.Rect renderRect)
        {
            double xBegin = renderRect.Left;
            double yBegin = renderRect.Top;
            double xEnd = renderRect.Right;
            // Bottom minus Top, so this is the rectangle's height rather than an end coordinate.
            double yEnd = renderRect.Bottom - yBegin;
            int iNumberOfItems = m_dictKeyItems.Count();
            if (iNumberOfItems > 0)
            {
                // Integer truncation: height 100 with 3 items gives 33 each, leaving 1 unit unused
                // at the bottom.
                int iHeightForItem = (int)(yEnd / iNumberOfItems);

                Rect trueKeyItemArea = new System.Windows.Rect(xBegin, yBegin, (xEnd - xBegin), (double)iHeightForItem);
                // Items are drawn in dictionary order, each band starting where the previous one
                // ended.
                foreach (KeyItem item in m_dictKeyItems.Values)
                {
                    item.RenderToBitmap(drawingContext, trueKeyItemArea);
                    yBegin += iHeightForItem;
                    trueKeyItemArea = new System.Windows.Rect(xBegin, yBegin, (xEnd - xBegin), (double)iHeightForItem);
                }
            }
        }
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Visibility is synced before heights are recomputed; collapsed items still count in
            // the height division.
            UpdateKey();
            UpdateKeyItemHeights();
        }
    }
}
