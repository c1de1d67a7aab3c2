/*
 * Holds a low-pass filter's cutoff and slope as plain serialized fields, with defaults of 5000 and
 * 1.
 */
using Lorvovia.Metric;
using System.Xml.Serialization;
using NationalInstruments.UI.WindowsForms;
using AnalysisStudio.Actuators;
using NationalInstruments.UI;
using NationalInstruments.Analysis.Dsp.Filters;

namespace Lorvovia
{
    namespace Config
    {
        public class LowPassFilter
        {
            public double Cutoff = 5000.0;
            public double Slope = 1.0;
        }
    }
}
