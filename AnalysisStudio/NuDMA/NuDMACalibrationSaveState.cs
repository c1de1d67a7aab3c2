/*
 * Holds the start, end, heating rate and point resolution values for a thermal-analysis
 * calibration.
 */
using Lorvovia;

namespace AnalysisStudio.NuDMA
{
    public class NuDMACalibrationSaveState
    {
        #region public
        public double TAStart;
        public double TAEnd;
        public double TAHeatingRate;
        public double TAPointResolution;
        #endregion
    }
}
