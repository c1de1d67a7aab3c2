using System.Linq;
using Lorvovia.Data;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelScan
    {
        /// <summary>
        /// Stops imaging the (analysis) data signal: the scan inputs that show it are set to the disabled channel.
        /// </summary>
        public void DisableAnalysisChannel(string dataSignal)
        {
            // Exact, case-sensitive match; every matching input is changed, and if none match,
            // nothing changes.
            foreach (ControlPanelScanThumbnail input in rtDirector.AFM.Inputs.Where(i => i.DataSignal == dataSignal))
            {
                input.DataSignal = DataChannel.DisabledDataSignal;
            }
        }
    }
}
