using System.Linq;
using Lorvovia.Data;
using AnalysisStudio.AFM;

namespace AnalysisStudio
{
    public partial class MainForm
    {
        /// <summary>
        /// The AFM scan control panel of the running program.
        /// </summary>
        public static ControlPanelScan ControlPanelScan
        {
            // Fetched from the main form on every read, so callers always get the panel it
            // currently holds.
            get { return Program.TheMainForm.GetAFMScanControls(); }
        }

        /// <summary>
        /// Cancels the line-fit filter of the scan images that show the data signal.
        /// </summary>
        public static void CancelFilter(string dataSignal)
        {
            // Inputs showing other data signals are not touched; if none match, nothing changes.
            foreach (ControlPanelScanThumbnail input in Program.TheMainForm.RTDirector.AFM.Inputs.Where(i => i.DataSignal == dataSignal))
            {
                // Entry 0 of LineFitTypes is the setting used to cancel the fit.
                input.LineFitMethod = Collections.LineFitTypes[0];
            }
        }
    }
}
