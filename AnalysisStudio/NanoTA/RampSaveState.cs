/*
 * Holds a ramp's start and end, heating and cooling rates, and two trigger minimums.
 */
namespace AnalysisStudio.NanoTA
{
    public class RampSaveState
    {
        public double Start;
        public double End;
        public double HeatingRate;
        public double CoolingRate;
        public double MinTriggerValue;
        public double MinTriggerValue2;
    }
}
