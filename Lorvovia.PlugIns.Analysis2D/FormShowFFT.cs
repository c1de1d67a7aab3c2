/*
 * Builds one waveform plot per profile. Each input is cast to PlugInData1D, so non-1D data throws
 * InvalidCastException. The cast data goes through PlugInFFT.FFT, and the result's Y data is
 * plotted from its first X value with a constant step.
 */
using System;
using System.Windows.Forms;

using Lorvovia.Controls;
using Lorvovia.PlugIns.Analysis;
using NationalInstruments.UI;

namespace Lorvovia.PlugIns.Analysis2D
{
    /// <summary>
    /// Shows the FFT magnitude of profiles taken from a map (the profile viewer's "Show FFT").
    /// </summary>
    public class FormShowFFT : PlugInForm
    {
        private ControlTAGraph m_graph = new ControlTAGraph();

        public FormShowFFT(PlugInDataCollection data)
        {
            Text = "FFT";
            ClientSize = new System.Drawing.Size(700, 450);
            BackColor = System.Drawing.Color.White;
            m_graph.Dock = DockStyle.Fill;
            Controls.Add(m_graph);

            foreach (PlugInData pdata in data)
            {
                PlugInData1D fft = PlugInFFT.FFT((PlugInData1D)pdata, false, false, false, pdata.Name + " (FFT)");
                WaveformPlot plot = new WaveformPlot();
                m_graph.Plots.Add(plot);
                double[] x = fft.XData;
                // The step is the gap between the first two X values, so evenly spaced X is
                // assumed. A single point gets a step of 1, and an empty XData throws at x[0].
                plot.PlotY(fft.YData, x[0], x.Length > 1 ? x[1] - x[0] : 1);
            }
        }
    }
}
