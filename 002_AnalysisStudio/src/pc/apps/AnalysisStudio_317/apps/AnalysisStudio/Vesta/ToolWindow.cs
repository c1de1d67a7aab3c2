using WeifenLuo.WinFormsUI.Docking;

namespace AnalysisStudio
{
    // Base of the dockable tool windows: docked at the side (auto-hide) rather than among the documents.
    public class ToolWindow : DockContent
    {
        public ToolWindow()
        {
            ShowHint = DockState.DockRightAutoHide;
        }
    }
}
