/*
 * Shows a spectrum channel's plot in the property grid: the base view gets the node's Tag as a
 * WaveformPlot, and Name shows the node's text.
 */
using NationalInstruments.UI;
using System.Windows.Forms;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Provides the property interface for an OPUS Spectrum Channel (XY Plot)
    /// </summary>
    public class OpusFTIRChannelPropertyView : WaveformPropertyView
    {
        protected TreeNode m_plotNode;

        public OpusFTIRChannelPropertyView( TreeNode plotNode ) : base( plotNode.Tag as WaveformPlot )
        {
            m_plotNode = plotNode;
        }

        /// <summary>
        /// The owning spectrum is read from the parent node's Tag and is null when that Tag is not
        /// an OpusFtirSpectrum.
        /// </summary>
        protected OpusFtirSpectrum Spectrum { get { return m_plotNode.Parent.Tag as OpusFtirSpectrum; } }

        public override TreeNode GetPlotNode()
        {
            return m_plotNode;
        }

        [System.ComponentModel.DisplayName("Name")]
        [System.ComponentModel.Category("Channel")]
        public string Name
        {
            get { return m_plotNode.Text; }
        }
    }
}
