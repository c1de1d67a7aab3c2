/*
 * Holds public, mutable settings with defaults: a mode number, two gains starting at 1, a limit
 * range and four channel numbers.
 */
using System.Windows;
using System.Windows.Forms;
using Lorvovia.Exceptions;

namespace AnalysisStudio.NanoTA
{
    public class NanoTAModeState
    {
        public int feedbackMode;
        public double iGain = 1;
        public double pGain = 1;
        public double limitMax = 10;
        /// <summary>
        /// Defaults to zero, so a fresh instance has a limit range of 0 to 10.
        /// </summary>
        public double limitMin;
        public int channel1 = 0;
        public int channel2 = 0;
        public int channel3 = 0;
        public int channel4 = 0;
    }

}
