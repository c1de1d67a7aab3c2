/*
 * Event data that carries one XYPlot in the public field m_plot for a plot-selection event; the
 * parameterless constructor leaves m_plot null, and the other constructor stores the given plot.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Lorvovia.Controls;

namespace Lorvovia.Controls
{
    public class TAGraphPlotSelectEventArgs : EventArgs
    {
        public XYPlot m_plot;
        public TAGraphPlotSelectEventArgs()
        {
            
        }
        public TAGraphPlotSelectEventArgs(XYPlot plot)
        {
            m_plot = plot;
        }
    }
}
