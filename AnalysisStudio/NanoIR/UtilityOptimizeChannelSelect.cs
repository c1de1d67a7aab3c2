namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// The channel choice of the IR optimize tool: the nanoIR channel settings window shown as a dialog,
    /// kept under the optimize tool's own registry key.
    /// </summary>
    public class UtilityOptimizeChannelSelect : ControlPanelIRSettings
    {
        string registryPath = "\\IR\\FocusLaser\\Settings";

        public UtilityOptimizeChannelSelect()
        {
            Text = "Optimize Channels";
        }

        /// <summary>
        /// Save and restore with a given path switch the key this property returns, and the key
        /// stays switched after the call returns.
        /// </summary>
        protected override string RegistryPath { get { return registryPath; } }

        public void RegistrySaveState(string path)
        {
            // Set before the base call so that it reads the new key through RegistryPath.
            registryPath = path;
            RegistrySaveState();
        }

        public void RegistryRestoreState(string path)
        {
            registryPath = path;
            RegistryRestoreState();
        }
    }
}
