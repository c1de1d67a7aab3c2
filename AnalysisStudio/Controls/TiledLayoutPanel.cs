/*
 * Panel that arranges its children in rows through a TiledLayoutPanelEngine instead of the default
 * layout. The four Boolean properties forward to that engine's options. In turn, these give a
 * row's leftover width to its last child, give all members of a row the tallest height, reverse
 * alternate rows, and make later rows copy the first row's column widths. When AutoSize is on, the
 * preferred size comes from the engine's row measurement plus padding.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AnalysisStudio.Controls
{
    public class TiledLayoutPanel : Panel
    {
        private TiledLayoutPanelEngine layoutEngine;

        /// <summary>
        /// Each property checks the engine's type; if LayoutEngine yields some other engine, reads
        /// return false and writes are dropped.
        /// </summary>
        public Boolean AlignRowEnds 
        {
            get
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    return ((TiledLayoutPanelEngine)LayoutEngine).AlignRowEnds;
                }
                return false;
            }
            set
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    ((TiledLayoutPanelEngine)LayoutEngine).AlignRowEnds = value;
                }
            }
        }

        public Boolean AlignRowHeights
        {
            get
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    return ((TiledLayoutPanelEngine)LayoutEngine).AlignRowHeights;
                }
                return false;
            }
            set
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    ((TiledLayoutPanelEngine)LayoutEngine).AlignRowHeights = value;
                }
            }
        }

        public Boolean Serpentine
        {
            get
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    return ((TiledLayoutPanelEngine)LayoutEngine).Serpentine;
                }
                return false;
            }
            set
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    ((TiledLayoutPanelEngine)LayoutEngine).Serpentine = value;
                }
            }
        }

        public Boolean AlignColumns
        {
            get
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    return ((TiledLayoutPanelEngine)LayoutEngine).AlignColumns;
                }
                return false;
            }
            set
            {
                if (LayoutEngine is TiledLayoutPanelEngine)
                {
                    ((TiledLayoutPanelEngine)LayoutEngine).AlignColumns = value;
                }
            }
        }



        public TiledLayoutPanel()
        {
            // Painting through a back buffer reduces flicker as children move during layout.
            DoubleBuffered = true;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Without AutoSize the base Panel sizing applies; the engine measures from the current
            // client rectangle rather than proposedSize.
            if (AutoSize && LayoutEngine is TiledLayoutPanelEngine)
            {
                return ((TiledLayoutPanelEngine)LayoutEngine).GetPreferredSize(this, proposedSize);
            }
            return base.GetPreferredSize(proposedSize);
        }

        public override System.Windows.Forms.Layout.LayoutEngine LayoutEngine
        {
            get
            {
                // Created on first access and then reused, so option values set through the
                // properties persist across layouts.
                if (layoutEngine == null)
                {
                    layoutEngine = new TiledLayoutPanelEngine();
                }
                return layoutEngine;
            }
        }
    }
}
