// The tree view the document data trees derive from (no copy was found): a TreeView drawn double-buffered,
// so large signal trees don't flicker while they fill, with the window-message call the data tree scrolls by.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AnalysisStudio
{
    public class BufferedTreeView : TreeView
    {
        public BufferedTreeView()
        {
            // AllPaintingInWmPaint skips the separate background erase. Together with
            // OptimizedDoubleBuffer, each repaint is drawn off-screen and shown in a single step.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>Sends a window message (where there is no user32, as under Mono, nothing is sent).</summary>
        public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            try { return SendMessageNative(hWnd, msg, wParam, lParam); }
            catch (DllNotFoundException) { return IntPtr.Zero; }
            catch (EntryPointNotFoundException) { return IntPtr.Zero; }
        }
    }
}
