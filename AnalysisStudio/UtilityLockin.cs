/*
 * Holds the sample-rate labels on offer, from 50 MHz, each half the one before.
 */
namespace AnalysisStudio
{
    public static class UtilityLockin
    {

        public static readonly string[] ValidSampleRates = new[] { "50 MHz", "25 MHz", "12.5 MHz", "6.25 MHz", "3.125 MHz", "1.5625 MHz", "781.25 kHz", "390.625 kHz", "195.3125 kHz", "97.65625 kHz" };

    }
}
