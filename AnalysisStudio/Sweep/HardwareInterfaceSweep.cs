using Lorvovia.Config;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// Abstract class used as a base class for all sweep hardware interfaces.
    /// </summary>
    public abstract class HardwareInterfaceSweep
    {
        #region Public Methods

        /// <summary>
        /// Updates the hardware signal that starts the sweep - only used on a subset of the hardware.
        /// </summary>
        public virtual void UpdateTTLPulse()
        {
        }

        /// <summary>
        /// Configures the hardware based on the input hardware configuration file.
        /// </summary>
        /// <param name="configFile">ConfigFileHardware</param>
        public abstract void Configure(ConfigFileHardware configFile);

        /// <summary>
        /// Connect to the hardware.
        /// </summary>
        /// <returns>True if connection is successful.</returns>
        public abstract bool Connect();

        /// <summary>
        /// Disconnect from the hardware.
        /// </summary>
        /// <returns>True if process is successful.</returns>
        public abstract bool Disconnect();

        /// <summary>
        /// Checks to see if there is a hardware connection.
        /// </summary>
        /// <returns>True if connection has been made.</returns>
        public abstract bool IsConnected();

        /// <summary>
        /// Checks to see if appropriate initialization and setup to verify the hardware is connectable to the system.
        /// </summary>
        /// <returns>True if successful.</returns>
        public abstract bool TestConnection();

        #endregion
    }
}
