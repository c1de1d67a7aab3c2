using System.Threading;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR
    {
        /// <summary>
        /// Waits until no IR acquisition is running, so the optimizer gets the laser and the controller to itself.
        /// </summary>
        public void WaitForABA_IdleAndTimeSlot()
        {
            // Polls every 50 ms with no timeout, and returns at once when no acquisition is
            // running.
            while (IRAcquiring)
            {
                Thread.Sleep(50);
            }
        }
    }
}
