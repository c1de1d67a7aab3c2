/*
 * A WPF window, built in code, that shows a peak-labelling plug-in's parameters, a graph and a
 * table of peaks. Data arrives in steps: LoadInputPlots and LoadOutputPlots store point series,
 * and the latter also empties the peak list. LoadOutputPeak then adds peaks one at a time,
 * ConsolidatePeaks merges duplicates, DisplayPeakPoints fills the table and RefreshGraph draws.
 * Predicted ranges are held until ZoomToFit applies them. The window computes nothing itself; it
 * only raises RefreshGraphEvent when the parameters ask for a recalculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;

namespace Lorvovia.PlugIns.Analysis
{
    /// <summary>
    /// The WPF dialog of a 1D view plug-in (Label Peaks): its parameters on top, the input and smoothed
    /// signals with the peaks found on a graph, and the list of peaks.
    /// </summary>
    public class WPFWindowPlugInView1D : Window
    {
        /// <summary>Occurs when the peaks must be computed again (the plug-in does it off the UI thread).</summary>
        public event Action RefreshGraphEvent;

        private readonly PlugInView1D m_plugIn;
        private readonly Graph m_graph = new Graph { MinHeight = 300 };
        private readonly AxisDouble m_xAxis = new AxisDouble { Orientation = Orientation.Horizontal };
        private readonly AxisDouble m_yAxis = new AxisDouble { Orientation = Orientation.Vertical };
        private readonly ListView m_peakList = new ListView { Height = 150 };
        private readonly List<Point[]> m_inputPlots = new List<Point[]>();
        /// <summary>
        /// Smoothed signals, drawn only while m_showAveraging is set.
        /// </summary>
        private readonly List<Point[]> m_outputPlots = new List<Point[]>();
        /// <summary>
        /// Each entry is { location, smoothed amplitude, peak amplitude }, the order that both the
        /// table columns and the markers read.
        /// </summary>
        private readonly List<double[]> m_peaks = new List<double[]>();
        /// <summary>
        /// These are held here until ZoomToFit copies them to the axes.
        /// </summary>
        private Range<double> m_xRange = new Range<double>(0, 1);
        private Range<double> m_yRange = new Range<double>(0, 1);
        private bool m_showAveraging = true;

        public WPFWindowPlugInView1D(PlugInView1D plugIn, UserControl parameters)
        {
            m_plugIn = plugIn;
            Title = plugIn.Name;
            Width = 900;
            Height = 650;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            m_graph.Axes.Add(m_xAxis);
            m_graph.Axes.Add(m_yAxis);

            GridView columns = new GridView();
            // The "[0]" path binds to the indexer of each row, which DisplayPeakPoints makes a
            // string array.
            columns.Columns.Add(new GridViewColumn { Header = "Peak location", DisplayMemberBinding = new System.Windows.Data.Binding("[0]"), Width = 150 });
            columns.Columns.Add(new GridViewColumn { Header = "Smoothed amp.", DisplayMemberBinding = new System.Windows.Data.Binding("[1]"), Width = 150 });
            columns.Columns.Add(new GridViewColumn { Header = "Peak amp.", DisplayMemberBinding = new System.Windows.Data.Binding("[2]"), Width = 150 });
            m_peakList.View = columns;

            Button ok = new Button { Content = "OK", Width = 80, Margin = new Thickness(4), IsDefault = true };
            // Setting DialogResult closes the window when it was opened with ShowDialog.
            ok.Click += (s, e) => { DialogResult = true; };
            Button cancel = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(4), IsCancel = true };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);

            DockPanel root = new DockPanel();
            DockPanel.SetDock(parameters, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            // Docked in this order, the buttons take the very bottom and the list sits above them;
            // the graph, added last, fills the rest.
            DockPanel.SetDock(m_peakList, Dock.Bottom);
            root.Children.Add(parameters);
            root.Children.Add(buttons);
            root.Children.Add(m_peakList);
            root.Children.Add(m_graph);
            Content = root;
        }

        public void SetGraphAxesLabels(string xLabel, string yLabel)
        {
            m_xAxis.Label = xLabel;
            m_yAxis.Label = yLabel;
        }

        public void SetRangePrediction(Range<double> xRange, Range<double> yRange)
        {
            m_xRange = xRange;
            m_yRange = yRange;
        }

        public void LoadInputPlots(IEnumerable<PlugInData1D> input)
        {
            m_inputPlots.Clear();
            m_inputPlots.AddRange(input.Select(ToPoints));
        }

        public void LoadOutputPlots(IEnumerable<PlugInData1D> output)
        {
            m_outputPlots.Clear();
            m_outputPlots.AddRange(output.Select(ToPoints));
            // Because the peaks are cleared here, LoadOutputPeak calls must come after
            // LoadOutputPlots or their peaks are lost.
            m_peaks.Clear();
        }

        public void LoadOutputPeak(double location, double smoothedAmplitude, double peakAmplitude)
        {
            m_peaks.Add(new double[] { location, smoothedAmplitude, peakAmplitude });
        }

        /// <summary>Keeps one peak per location (the largest).</summary>
        public void ConsolidatePeaks()
        {
            // Peaks at exactly equal locations merge into the one with the largest peak amplitude,
            // and the result is sorted by location: (5, 1, 2), (2, 1, 1) and (5, 1, 3) become (2,
            // 1, 1) and (5, 1, 3).
            List<double[]> peaks = m_peaks.GroupBy(p => p[0]).Select(g => g.OrderByDescending(p => p[2]).First()).OrderBy(p => p[0]).ToList();
            m_peaks.Clear();
            m_peaks.AddRange(peaks);
        }

        public void DisplayPeakPoints()
        {
            // Each value is formatted to six significant digits.
            m_peakList.ItemsSource = m_peaks.Select(p => p.Select(v => v.ToString("G6")).ToArray()).ToList();
        }

        /// <summary>Plots the inputs, the smoothed signals (when shown) and a marker on each peak.</summary>
        public void RefreshGraph()
        {
            List<Point[]> series = new List<Point[]>(m_inputPlots);
            if (m_showAveraging)
                series.AddRange(m_outputPlots);
            // Markers are sized from the predicted Y range, not the axis: a range of 0 to 100
            // gives 3, so each marker is a vertical stroke from 3 to 9 above its peak. The floor
            // keeps a flat range from giving zero-length strokes.
            double height = Math.Max(m_yRange.Maximum - m_yRange.Minimum, 1e-12) * 0.03;
            foreach (double[] peak in m_peaks)
                series.Add(new Point[] { new Point(peak[0], peak[2] + height), new Point(peak[0], peak[2] + 3 * height) });
            // The series are replaced as a whole, so each call redraws everything from the stored
            // lists.
            m_graph.DataSource = series.ToArray();
        }

        public void ZoomToFit()
        {
            // Only here do the ranges given to SetRangePrediction reach the axes.
            m_xAxis.Range = m_xRange;
            m_yAxis.Range = m_yRange;
        }

        /// <summary>Handler of the parameters' RecalculatePeaksEvent.</summary>
        public void RefreshFoundPeaks()
        {
            // Nothing is recomputed here, and without a handler the event does nothing.
            RefreshGraphEvent?.Invoke();
        }

        /// <summary>Handler of the parameters' ShowAveragingEvent.</summary>
        public void ShowAveraging(bool show)
        {
            m_showAveraging = show;
            // This redraws at once from the stored series without recomputing the peaks.
            RefreshGraph();
        }

        private static Point[] ToPoints(PlugInData1D data)
        {
            double[] x = data.XData;
            // X values are read at each Y index, so XData must be at least as long as YData.
            return data.YData.Select((y, i) => new Point(x[i], y)).ToArray();
        }
    }
}
