using Lorvovia.Config;
using Lorvovia.Metric;

namespace AnalysisStudio.Mirage
{
    /// <summary>
    /// The settings window of the mIRage control panel: the nanoIR acquisition settings plus the
    /// meter channels of the mIRage configuration.
    /// </summary>
    public class ControlPanelMirageSettings : NanoIR.ControlPanelIRSettings
    {
        public ControlPanelMirageSettings()
        {
            Text = "mIRage Settings";
        }

        protected override string RegistryPath { get { return "\\Mirage\\Settings"; } }

        /// <summary>
        /// Keep the range chosen on the panel's blue (first) meter in the mIRage configuration
        /// </summary>
        public void PushMeterRangeBlue(DataValue max)
        {
            var settings = ConfigFile<ConfigFileMirage>.Config.Settings;
            // Leaves the configuration untouched when it has no settings or no meter channels.
            // Only the first channel's maximum is replaced, so the rest of its range stays as it
            // was.
            if (settings == null || settings.meterSignals == null || settings.meterSignals.Length == 0)
                return;
            settings.meterSignals[0].range.strMax = max.FriendlyString;
        }
    }
}
