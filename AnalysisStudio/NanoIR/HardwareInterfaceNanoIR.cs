/*
 * Base hardware connection whose default Connect and Disconnect do nothing and which reports never
 * connected.
 */
namespace AnalysisStudio.NanoIR
{
    public abstract class HardwareInterfaceNanoIR
    {
        public virtual void Connect()
        {
        }

        public virtual void Disconnect()
        {
        }

        public virtual bool IsConnected
        {
            get { return false; }
        }
    }
}
