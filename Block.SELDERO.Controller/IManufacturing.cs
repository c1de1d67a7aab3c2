using System.ServiceModel;

namespace Block.SELDERO.Controller
{
    internal interface IManufacturing
    {
        void SetFactorySetttings(FactorySettingsType settings);  // FactorySettings here, we don't publish the factory settings via WCF for the customer.
        /// <summary>
        /// TarFile defaults to null, so callers may pass only the configuration.
        /// </summary>
        void UpdateAppConfiguration(AppConfigurationType App, byte[] TarFile = null);
    }
}
