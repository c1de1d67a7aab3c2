/*
 * Copies a tree node by its kind: for a group or waveform node it makes a new node and copies each
 * child beneath it, it copies a cursor on its own, and it returns null for any other kind.
 */
using System.Windows.Forms;

namespace AnalysisStudio.Sweep
{
    public partial class DocSweep
    {
        /// <summary>
        /// Copy a node of this or another sweep document, with the nodes under it (after the nanoTA document's).
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, DocSweep srcDoc)
        {
            switch (GetNodeType(srcNode))
            {
                case SignalTreeNodeType.GROUP:
                    TreeNode newScanNode = DuplicateScan(srcNode);
                    foreach (TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newScanNode, srcDoc);
                    return newScanNode;
                case SignalTreeNodeType.WAVEFORM:
                    // Only the waveform copy takes srcDoc. DuplicateScan and DuplicateCursor get
                    // the node alone.
                    TreeNode newPlotNode = DuplicateScanSignal(srcNode, srcDoc);
                    foreach (TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newPlotNode, srcDoc);
                    return newPlotNode;
                case SignalTreeNodeType.CURSOR:
                    return DuplicateCursor(srcNode);
                default:
                    return null;
            }
        }
    }
}
