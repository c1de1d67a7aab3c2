using System.Windows.Media;
using Lorvovia.HDF5;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// A spectrum line of an .ahdf document: the HDF5 channel it comes from (nanoIR or SNOM spectra)
    /// and the brush it is drawn with, which starts as the line colour stored in the channel.
    /// </summary>
    public class PlotLineHDFSpectra
    {
        /// <summary>
        /// Each instance holds exactly one channel: the spectra or the SNOM spectra. The other
        /// property stays null.
        /// </summary>
        public PlotLineHDFSpectra(ChannelSpectra channel)
        {
            ChannelSpectra = channel;
            Brush = BrushOf(channel?.LineColor?.Value);
        }

        public PlotLineHDFSpectra(ChannelSnomSpectra channel)
        {
            ChannelSnomSpectra = channel;
            Brush = BrushOf(channel?.LineColor?.Value);
        }

        public ChannelSpectra ChannelSpectra { get; private set; }

        public ChannelSnomSpectra ChannelSnomSpectra { get; private set; }

        public SolidColorBrush Brush { get; set; }

        static SolidColorBrush BrushOf(string color)
        {
            // A null channel or an empty colour gives DarkBlue. A colour string the converter
            // cannot parse throws here and does not fall back.
            return new SolidColorBrush(string.IsNullOrEmpty(color) ? Colors.DarkBlue : (Color)ColorConverter.ConvertFromString(color));
        }
    }
}
