// The project's image resources (Resources.resx was not found): blank placeholders of toolbar size.
using System.Drawing;

namespace AnalysisStudio.Properties
{
    /// <summary>
    /// Each image property calls Blank, which builds a new 16 by 16 Bitmap on every read. Nothing
    /// is cached, so every access allocates its own image and leaves disposing of it to the caller.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Two reads of one property give distinct Bitmap objects, so reference comparison between
        /// them never matches.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// All fourteen properties forward to Blank, so a change to its size changes every image at
        /// once.
        /// </summary>
        internal static Bitmap Cancel { get { return Blank(); } }
        internal static Bitmap ClearRulerButton { get { return Blank(); } }
        internal static Bitmap Exit { get { return Blank(); } }
        internal static Bitmap garvodor_logo { get { return Blank(); } }
        internal static Bitmap ReferenceButton { get { return Blank(); } }
        internal static Bitmap ReferenceScreen { get { return Blank(); } }
        internal static Bitmap Ruler { get { return Blank(); } }
        internal static Bitmap selectionButton { get { return Blank(); } }
        internal static Bitmap selectionButton_accept { get { return Blank(); } }
        internal static Bitmap selectionButton_reject { get { return Blank(); } }
        internal static Bitmap toolbar_engage { get { return Blank(); } }
        internal static Bitmap toolbar_initoff { get { return Blank(); } }
        internal static Bitmap toolbar_initon { get { return Blank(); } }
        internal static Bitmap toolbar_withdraw { get { return Blank(); } }
    }
}
