/*
 * Declares the abstract hardware link used by force code: configure, connect, disconnect, and
 * check or test the connection, plus a TTL pulse update that does nothing unless overridden.
 */
using Lorvovia.Config;

namespace AnalysisStudio.Force
{
    /// <summary>
    /// Class used to communicate with hardware
    /// </summary>
    /// 
    public abstract class HardwareInterfaceForce
    {
        public abstract void Configure(ConfigFileHardware configFile);
        public abstract bool Connect();
        public abstract bool Disconnect();
        public abstract bool IsConnected();
        public abstract bool TestConnection();
        public virtual void UpdateTTLPulse() {}
    }
}
