/*
 * Declares an LCR provider. TestImaging takes the parameters of SetupImaging except enable,
 * returns an array, and reports the Q value, peak frequency and peak amplitude through out
 * parameters.
 */
using Lorvovia.Data;

namespace AnalysisStudio.Sweep
{
    public interface ILCRProvider
    {
        void SetupImaging(bool enable, double freqCenterHz, double freqWidthHz, DataChannel thresholdChannel, double threshold, double maxFreqHz, double minFreqHz, int numPoints, double durationSec, bool enableFilter, int filterPts, double filterDecay);
        double[] TestImaging(double freqCenterHz, double freqWidthHz, DataChannel thresholdChannel, double threshold, double maxFreqHz, double minFreqHz, int numPoints, double durationSec, bool enableFilter, int filterPts, double filterDecay, out double qValue, out double peakFreqHz, out double peakAmp);
    }
}
