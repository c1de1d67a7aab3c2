using Lorvovia.Config;

namespace AnalysisStudio.NuDMA
{
    /// <summary>
    /// Base for NuDMA hardware links. Configure must run before Connect, because Connect works from
    /// the settings Configure stored. Connect and Disconnect return the resulting state, not
    /// whether the call changed anything, so Connect on an already connected object still returns
    /// true.
    /// </summary>
    public abstract class HardwareInterfaceNuDMA
    {
        /// <summary>
        /// Configures the HardwareInterfaceNuDMA object from a ConfigFileHardware instance.
        /// </summary>
        /// <param name="configFile">A ConfigfileHardware instance containing the configuration information.</param>
        public abstract void Configure(ConfigFileHardware configFile);

        /// <summary>
        /// Connects to the hardware using the information stored from a call to HardwareInterfaceNuDMA.Configure(...)
        /// </summary>
        /// <returns>True if the HardwareInterfaceNuDMA object is in a connected state.</returns>
        /// <seealso cref="HardwareInterfaceNuDMA.Configure(ConfigFileHardware)"/>
        public abstract bool Connect();

        /// <summary>
        /// Disconnect from the hardware.
        /// </summary>
        /// <returns>True if the HardwareInterfaceNuDMA object is in a disconnected state.</returns>
        public abstract bool Disconnect();

        /// <summary>
        /// Checks the connection state of the HardwareInterfaceNuDMA object.
        /// </summary>
        /// <returns>True if the HardwareInterfaceNuDMA object is in a connected state.</returns>
        public abstract bool IsConnected();

        /// <summary>
        /// Tests the connection to the hardware.
        /// </summary>
        /// <returns>Returns true if a good connection is present.</returns>
        public abstract bool TestConnection();
    }
}
