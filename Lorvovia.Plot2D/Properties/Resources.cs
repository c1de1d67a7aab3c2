// Stands in for the designer-generated Resources of Lorvovia.Plot2D, whose .resx and cursor bitmaps are missing:
// blank placeholder cursor bitmaps (PlotImageMap2D builds its cursors from them).
using System.Drawing;

namespace Lorvovia.Plot2D.Properties
{
    /// <summary>
    /// Each getter builds a new blank 32 x 32 bitmap on every access. No instance is cached or
    /// shared between calls.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap CursorHand { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorHandClosed { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorZoom { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorTarget { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorAddTarget { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorScanBox { get { return new Bitmap(32, 32); } }
        internal static Bitmap CursorReference { get { return new Bitmap(32, 32); } }
    }
}
