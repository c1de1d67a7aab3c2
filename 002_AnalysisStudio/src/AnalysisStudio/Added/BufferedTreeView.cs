// The tree view the document data trees derive from (no copy was found): a TreeView drawn double-buffered,
// so large signal trees don't flicker while they fill.
using System.Windows.Forms;

namespace AnalysisStudio
{
    public class BufferedTreeView : TreeView
    {
        public BufferedTreeView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
