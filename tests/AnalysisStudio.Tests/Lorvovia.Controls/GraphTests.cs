/*
 * Tests two graph controls. A TAGraph switches its Y axis between fixed and exact auto-scale,
 * scales over its visible plots, adds cursors, and exports its plots as CSV columns. A strip chart
 * keys channels by name and lays appended samples out on a time axis at a fixed interval.
 */
using System;
using System.Drawing;
using System.IO;
using Lorvovia.Controls;
using NationalInstruments.UI;
using Xunit;

namespace AnalysisStudio.Tests.Controls
{
    public class GraphTests
    {
        [Fact]
        public void TAGraph_PlotsAutoScalesInsertsCursorAndExportsItsPlots()
        {
            using (var graph = new ControlTAGraph())
            {
                graph.AutoScale = false;
                Assert.Equal(AxisMode.Fixed, graph.YAxes[0].Mode);
                graph.AutoScale = true;
                graph.Plots[0].PlotY(new[] { 10.0, 20.0, 30.5 }, 1.0, 1.0);
                var second = new WaveformPlot(graph.XAxes[0], graph.YAxes[0]);
                graph.Plots.Add(second);
                second.PlotY(new[] { 5.0, 6.0 }, 1.5, 1.0);
                // A hidden plot is added so the check can show that the auto-scale range and the
                // export both leave it out.
                graph.Plots.Add(new WaveformPlot(graph.XAxes[0], graph.YAxes[0]) { Visible = false });

                Assert.Equal(AxisMode.AutoScaleExact, graph.YAxes[0].Mode);
                Assert.Equal(5.0, graph.YAxes[0].Range.Minimum);
                Assert.Equal(30.5, graph.YAxes[0].Range.Maximum);

                graph.InsertCursor();
                Assert.Equal(3, graph.Cursors.Count);
                Assert.Equal(2.0, graph.Cursors[0].XPosition, 9);

                var csv = new StringWriter();
                graph.ExportToCSV(csv, ',');
                // Each row pairs x and y for each visible plot. The second plot starts at 1.5 and
                // has only two points, so its columns are empty on the third row.
                Assert.Equal("1,10,1.5,5\r\n2,20,2.5,6\r\n3,30.5,,\r\n", csv.ToString());
            }
        }

        [Fact]
        public void StripChart_AppendsChannelDataAgainstTime()
        {
            using (var chart = new ControlStripChart())
            {
                chart.AddTargetChannel("T", "Temperature", Color.Red);
                chart.AddTargetChannel("T", "Temperature", Color.Blue);   // a reused key replaces its channel
                chart.TimeIntervalSec = 0.5;
                chart.AddData("T", 1.0);
                chart.AddData("T", new[] { 2.0, 3.0 });

                WaveformPlot plot = chart.Targets["T"];
                Assert.Single(chart.Targets);
                Assert.Equal(Color.Blue, plot.LineColor);
                // X values come from TimeIntervalSec: 0.5 s per sample, starting at 0 and
                // continuing across both AddData calls.
                Assert.Equal(new[] { 0.0, 0.5, 1.0 }, plot.GetXData());
                Assert.Equal(new[] { 1.0, 2.0, 3.0 }, plot.GetYData());
                Assert.Throws<Exception>(() => chart.AddData("missing", 1.0));
            }
        }

        [Fact]
        public void StripChart_ChannelAddedAfterTheSpanIsSetKeepsTheWholeSpan()
        {
            using (var chart = new ControlStripChart())
            {
                chart.TimeIntervalSec = 0.001;
                chart.DisplaySpan = TimeSpan.FromSeconds(60); // 60000 points on screen
                chart.AddTargetChannel("P", "Power", Color.Green);
                // All 60000 samples must remain in the history of a channel that was created after
                // DisplaySpan was set.
                chart.AddData("P", new double[60000]);
                Assert.Equal(60000, chart.Targets["P"].HistoryCount);
            }
        }
    }
}
