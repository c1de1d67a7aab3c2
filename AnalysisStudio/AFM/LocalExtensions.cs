/*
 * Adds EnableInput to both main control panel forms: one passes the flag to each hosted control
 * panel, the other enables or disables the whole form.
 */
namespace AnalysisStudio.AFM
{
    internal static class LocalExtensions
    {
        public static void EnableInput(this MainFormControlPanel mcp, bool bEnable)
        {
            foreach (ControlPanel cp in mcp.ControlPanels)
            {
                cp.EnableInput(bEnable);
            }
        }

        public static void EnableInput(this MainFormControlPanelVesta mcp, bool bEnable)
        {
            mcp.Enabled = bEnable;
        }
    }
}
