/*
 * Declares configuration access where factory settings are only read, user settings can be read
 * and replaced, and a reset returns to factory defaults.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Block.SELDERO.Controller
{
    public interface IConfiguration
    {
        FactorySettingsType GetFactorySetttings();

        UserSettingsType GetUserSettings();
        void SetUserSettings(UserSettingsType settings);

        void ResetToFactoryDefaults();

        VersionInfo GetVersionDetails();
        IList<AppConfigurationType> GetAppConfigurations();
    }
}
