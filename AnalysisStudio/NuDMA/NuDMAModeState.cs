/*
 * Plain mutable settings holder: an integer mode, two gains defaulting to 1, a 0–10 limit range
 * and four channel integers.
 */
namespace AnalysisStudio.NuDMA
{
    public class NuDMAModeState
    {
        public int feedbackMode;
        public double iGain = 1f;
        public double pGain = 1f;
        public double limitMin = 0;
        public double limitMax = 10;
        public int channel1 = 0;
        public int channel2 = 0;
        public int channel3 = 0;
        public int channel4 = 0;
    }
}
