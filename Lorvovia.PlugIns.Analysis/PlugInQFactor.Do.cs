/*
 * Measures, for each one-dimensional input of at least three points, the highest sample inside a
 * window and its quality factor. The sample's X value is the peak location. QCal derives Q from
 * the data around that index, and the line width follows as location divided by Q. The three
 * values go out as one series per input and into the per-input summary arrays.
 */
using System;
using System.Collections.Generic;

namespace Lorvovia.PlugIns.Analysis
{
    public partial class PlugInQFactor
    {
        /// <summary>
        /// Finds the peak of each input inside its window (center, width) and outputs
        /// { peak location, Q factor, line width } for it.
        /// </summary>
        public override void Do()
        {
            Output.Clear();
            LoadConfigurationFromControls();

            List<double> locations = new List<double>();
            List<double> amplitudes = new List<double>();
            List<double> qFactors = new List<double>();
            List<double> lineWidths = new List<double>();
            for (int i = 0; i < Input.Count; i++)
            {
                PlugInData1D data = Input[i] as PlugInData1D;
                if (data == null || data.Length < 3)
                    continue;

                // The window is inclusive and the sign of the width is ignored: center 100 with
                // width 20 or -20 gives 90 to 110.
                double lower = m_winCenter[i] - Math.Abs(m_winWidth[i]) / 2;
                double upper = m_winCenter[i] + Math.Abs(m_winWidth[i]) / 2;
                double[] x = data.XData;
                int index = -1;
                for (int j = 0; j < data.Length; j++)
                {
                    if (x[j] < lower || x[j] > upper)
                        continue;
                    // The strict comparison keeps the first of equal maxima; no fit refines this
                    // location.
                    if (index < 0 || data[j] > data[index])
                        index = j;
                }
                if (index < 0)
                    continue;

                double peak = x[index];
                double q = QCal(data, index, peak);
                // For example, a peak at 1500 with a Q of 300 gives a line width of 5 in X units.
                double lineWidth = peak / q;

                PlugInData1D output = new PlugInData1D(new double[] { peak, q, lineWidth });
                output.Name = data.Name;
                output.DataType = data.DataType;
                output.GroupLabel = data.GroupLabel;
                output.XUnits = data.XUnits;
                output.YUnits = data.YUnits;
                output.SrcReference = data.Reference;
                Output.Add(output);

                locations.Add(peak);
                amplitudes.Add(data[index]);
                qFactors.Add(q);
                lineWidths.Add(lineWidth);
            }

            m_peakLocations = locations.ToArray();
            m_peakAmplitudes = amplitudes.ToArray();
            m_qFactor = qFactors.ToArray();
            m_deltaF = lineWidths.ToArray();
        }
    }
}
