namespace AnalysisStudio.LCR
{
    /// <summary>
    /// Control panel settings for the LCR (contact resonance) sweep: the sweep settings, kept under their own registry key.
    /// </summary>
    public class ControlPanelLCRSettings : AnalysisStudio.Sweep.ControlPanelSweepSettings
    {
        public ControlPanelLCRSettings()
        {
            Text = "LCR Settings";
        }

        /// <summary>
        /// Overrides the base key so LCR sweep settings are stored apart from other sweep settings.
        /// </summary>
        protected override string RegistryName
        {
            get { return "LCRSettings"; }
        }
    }
}
