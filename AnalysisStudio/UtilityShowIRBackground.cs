/*
 * Builds a window for one IR background: a graph of its table converted to power units, and below
 * it a read-only text box with the file, range, power statistics, polarizer and ID. Everything is
 * computed once in the constructor, so the window does not follow later changes to the background.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AnalysisStudio.Document.Calibration;
using Lorvovia.Controls;
using NationalInstruments.UI;

namespace AnalysisStudio
{
    /// <summary>
    /// Tools > IR Background > Show Stats: the IR background in use, plotted against wavenumber, with its statistics
    /// </summary>
    public class UtilityShowIRBackground : Form
    {
        public UtilityShowIRBackground(IRBackground background)
        {
            Text = "IR Background";
            ClientSize = new System.Drawing.Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;

            // A null table becomes an empty array, so the point count reads 0 and the power line
            // says "No data" instead of Min and Max throwing on an empty sequence.
            double[] power = (background.Table ?? new double[0]).Select(background.RawToUnits).ToArray();
            var stats = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                Dock = DockStyle.Bottom,
                Height = 110,
                Text = string.Join(Environment.NewLine, new[]
                {
                    string.Format("File: {0}", background.FileName),
                    string.Format("Range: {0:0.##} - {1:0.##} cm-1, {2} points, {3:0.###} cm-1 apart", background.StartWavenumber, background.EndWavenumber, power.Length, background.WavenumIncr),
                    power.Length == 0 ? "No data" : string.Format("Power: min {0:0.###} {3}, max {1:0.###} {3}, mean {2:0.###} {3}", power.Min(), power.Max(), power.Average(), background.Units),
                    background.PolarizerPosition.HasValue ? string.Format("Polarizer: {0:0.##}", background.PolarizerPosition.Value) : "Polarizer: -",
                    string.Format("ID: {0}", background.ID),
                })
            };

            var graph = new ControlTAGraph { Dock = DockStyle.Fill };
            var xAxis = new XAxis();
            var yAxis = new YAxis();
            var plot = new WaveformPlot(xAxis, yAxis);
            graph.XAxes.Add(xAxis);
            graph.YAxes.Add(yAxis);
            graph.Plots.Add(plot);
            // Point i is drawn at StartWavenumber + i × WavenumIncr. For example, a start of 1000
            // and a step of 2 put the third point at 1004.
            plot.PlotY(power, background.StartWavenumber, background.WavenumIncr);

            // The graph is added before the bottom-docked text box. WinForms docks later-added
            // controls first, so the box takes its 110 pixels at the bottom and the graph fills
            // the rest.
            Controls.Add(graph);
            Controls.Add(stats);
        }
    }
}
