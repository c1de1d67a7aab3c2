/*
 * Adapts spectrum items in a tree view for display in a property grid. WaveformPropertyView passes
 * display settings straight through to a waveform plot, so edits in the grid change the plot. Its
 * two subclasses wrap a channel tree node whose Tag is that plot and whose parent node's Tag is
 * the spectrum, and add per-channel values; for the non-SNOM spectra, an edited zero offset is
 * handed to the source document. SNOMSpectraNodePropertyView instead wraps the spectrum's own node
 * and shows its range, location, laser settings and acquisition time. A "*" marks a value that is
 * absent or does not apply.
 */
using System;
using System.Text;
using Lorvovia.Plot;

namespace AnalysisStudio
{
    /// <summary>
    /// Holds base properties for an IR style waveform in the TreeView.
    /// </summary>
    public class WaveformPropertyView
    {
        /// <summary>
        /// Holds the constructor argument as given, so it is null when a subclass passes a node
        /// whose Tag is not a waveform plot, and the display properties then throw.
        /// </summary>
        protected NationalInstruments.UI.WaveformPlot m_waveform;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plot">The waveform plot to get info about.</param>
        public WaveformPropertyView(NationalInstruments.UI.WaveformPlot plot)
        {
            m_waveform = plot;
        }

        /// <summary>
        /// The getter and setter both act on the plot itself; nothing is cached here, so a grid
        /// edit is written straight to the plot.
        /// </summary>
        [System.ComponentModel.DisplayName("Color")]
        [System.ComponentModel.Category("Display")]
        public System.Drawing.Color LineColor
        {
            get { return m_waveform.LineColor; }
            set { m_waveform.LineColor = value; }
        }

        [System.ComponentModel.DisplayName("Style")]
        [System.ComponentModel.Category("Display")]
        public NationalInstruments.UI.LineStyle LineStyle
        {
            get { return m_waveform.LineStyle; }
            set { m_waveform.LineStyle = value; }
        }

        [System.ComponentModel.DisplayName("Point Color")]
        [System.ComponentModel.Category("Display")]
        public System.Drawing.Color PointColor
        {
            get { return m_waveform.PointColor; }
            set { m_waveform.PointColor = value; }
        }

        [System.ComponentModel.DisplayName("Point Style")]
        [System.ComponentModel.Category("Display")]
        public NationalInstruments.UI.PointStyle PointStyle
        {
            get { return m_waveform.PointStyle; }
            set { m_waveform.PointStyle = value; }
        }

        [System.ComponentModel.DisplayName("Point Size")]
        [System.ComponentModel.Category("Display")]
        public System.Drawing.Size PointSize
        {
            get { return m_waveform.PointSize; }
            set { m_waveform.PointSize = value; }
        }

        /// <summary>
        /// The base returns null, and the channel subclasses return the tree node they wrap.
        /// </summary>
        public virtual System.Windows.Forms.TreeNode GetPlotNode()
        {
            return null;
        }
    }

    /// <summary>
    /// Wraps the spectrum's tree node rather than the spectrum, and reads the node's Tag again on
    /// every property access.
    /// </summary>
    public class SNOMSpectraNodePropertyView
    {
        protected System.Windows.Forms.TreeNode spectraNode;

        public SNOMSpectraNodePropertyView(System.Windows.Forms.TreeNode spectraNode)
        {
            this.spectraNode = spectraNode;
        }

        private SNOMSpectraCommon Spectrum
        {
            // Null when the node's Tag is not a SNOMSpectraCommon, and every property below then
            // throws.
            get { return spectraNode.Tag as SNOMSpectraCommon; }
        }

        [System.ComponentModel.DisplayName("Start")]
        [System.ComponentModel.Category("Spectral Range")]
        public string Start
        {
            get
            {
                // Uses WavenumberStart from the calculation parameters when they exist and
                // WavenumberStartActual otherwise. The value is rounded to a whole number, so
                // 1234.6 shows as "1235 cm⁻¹".
                return string.Format("{0:0} cm⁻¹",
                    Spectrum.SpectrumCalculationParameters == null ? 
                    Spectrum.WavenumberStartActual : 
                    Spectrum.SpectrumCalculationParameters.WavenumberStart);
            }
        }

        [System.ComponentModel.DisplayName("End")]
        [System.ComponentModel.Category("Spectral Range")]
        public string End
        {
            get
            {
                // Makes the same choice as Start, for the end of the range.
                return string.Format("{0:0} cm⁻¹",
                    Spectrum.SpectrumCalculationParameters == null ? 
                    Spectrum.WavenumberEndActual : 
                    Spectrum.SpectrumCalculationParameters.WavenumberEnd);
            }
        }

        [System.ComponentModel.DisplayName("X")]
        [System.ComponentModel.Category("Location")]
        public string X
        {
            // Location is shown as stored, with three decimals and no half-size offset as used for
            // height maps.
            get { return String.Format("{0:0.###} μm", Spectrum.Location.X); }
        }

        [System.ComponentModel.DisplayName("Y")]
        [System.ComponentModel.Category("Location")]
        public string Y
        {
            get { return String.Format("{0:0.###} μm", Spectrum.Location.Y); }
        }

        [System.ComponentModel.DisplayName("Source Power")]
        [System.ComponentModel.Category("Laser Settings")]
        public string StartAttenuation
        {
            // Multiplied by 100 for display with up to two decimals, so 0.255 shows as "25.5 %";
            // no value shows "*".
            get { return Spectrum.LaserPower.HasValue? String.Format("{0:0.##} %", Spectrum.LaserPower * 100.0) : "*"; }
        }

        [System.ComponentModel.DisplayName("Interferometer")]
        [System.ComponentModel.Category("Laser Settings")]
        public string RefArmAttenuation
        {
            // Same scaling and "*" fallback for RefArmPower, labelled Interferometer.
            get { return Spectrum.RefArmPower.HasValue? String.Format("{0:0.##} %", Spectrum.RefArmPower * 100.0) : "*"; }
        }

        [System.ComponentModel.DisplayName("Polarization")]
        [System.ComponentModel.Category("Laser Settings")]
        public string Polarization
        {
            // Shown with no scaling, with up to two decimals and a "deg" suffix.
            get { return Spectrum.Polarization.HasValue? String.Format("{0:0.##} deg", Spectrum.Polarization) : "*"; }
        }

        [System.ComponentModel.DisplayName("Spectrum Size")]
        [System.ComponentModel.Category("Spectrum Data")]
        public string SpectraSize
        {
            get { return String.Format("{0} pts", Spectrum.DataPoints); }
        }

        [System.ComponentModel.DisplayName("Time")]
        [System.ComponentModel.Category("Acquisition Date")]
        public string Time
        {
            // Uses the current culture's short time format, and Date below uses its short date
            // format.
            get { return Spectrum.TimeStamp.ToShortTimeString(); }
        }

        [System.ComponentModel.DisplayName("Date")]
        [System.ComponentModel.Category("Acquisition Date")]
        public string Date
        {
            get { return Spectrum.TimeStamp.ToShortDateString(); }
        }

        [System.ComponentModel.DisplayName("IR Focus")]
        [System.ComponentModel.Category("Misc.")]
        public string OAPFocus
        {
            // Rounded to a whole number with a "pt" suffix; "*" when no position is stored.
            get { return Spectrum.OAPFocusPos.HasValue? String.Format("{0:0} pt", Spectrum.OAPFocusPos) : "*"; }
        }
    }

    /// <summary>
    /// Holds specific properties for a SNOM waveform in the TreeView.
    /// </summary>
    public class SNOMSpectraChannelNodePropertyView : WaveformPropertyView
    {
        protected DocIR srcDoc = null;
        protected System.Windows.Forms.TreeNode plotNode = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plotNode">TreeNode for the waveform GUI item.</param>
        /// <param name="srcDoc">The parent document of the treenode.</param>
        public SNOMSpectraChannelNodePropertyView(System.Windows.Forms.TreeNode plotNode, DocIR srcDoc)
            : base(plotNode.Tag as NationalInstruments.UI.WaveformPlot)
        {
            // The base call has already read plotNode.Tag, so a null node throws before these
            // assignments run.
            this.plotNode = plotNode;
            this.srcDoc = srcDoc;
        }

        protected SNOMSpectraCommon Spectrum
        {
            // Reads the parent node's Tag, so the channel node must sit directly under its
            // spectrum's node. A node without a parent throws, and a parent holding another type
            // yields null.
            get { return plotNode.Parent.Tag as SNOMSpectraCommon; }
        }

        public override System.Windows.Forms.TreeNode GetPlotNode()
        {
            return plotNode;
        }

        #region SNOM Properties

        [System.ComponentModel.DisplayName("Name")]
        [System.ComponentModel.Category("Channel")]
        public string Name
        {
            get { return plotNode.Text; }
        }

        [System.ComponentModel.DisplayName("Sweep Start")]
        [System.ComponentModel.Category("Interferogram")]
        public string SweepStart
        {
            get 
            {
                // Only SNOMSpectra carry interferogram parameters, so other SNOMSpectraCommon
                // kinds, or a null spectrum, show "*".
                if (!(Spectrum is SNOMSpectra))
                    return "*";
                SNOMSpectra specs = Spectrum as SNOMSpectra;
                // Converts from the prefix that DataUnit.GetPrefix derives from SweepUnits to
                // Prefix.None, then appends the SweepUnits text.
                return String.Format("{0} {1}", Lorvovia.Metric.DataValue.Convert(
                    specs.InterferogramParams.SweepStart, 
                    Lorvovia.Metric.DataUnit.GetPrefix(specs.InterferogramParams.SweepUnits), 
                    Lorvovia.Metric.Prefix.None), specs.InterferogramParams.SweepUnits); 
            }
        }

        [System.ComponentModel.DisplayName("Sweep End")]
        [System.ComponentModel.Category("Interferogram")]
        public string SweepEnd
        {
            get 
            {
                // Same type check and conversion as Sweep Start, applied to SweepEnd.
                if (!(Spectrum is SNOMSpectra))
                    return "*";
                SNOMSpectra specs = Spectrum as SNOMSpectra;
                return String.Format("{0} {1}", Lorvovia.Metric.DataValue.Convert(
                    specs.InterferogramParams.SweepEnd, 
                    Lorvovia.Metric.DataUnit.GetPrefix(specs.InterferogramParams.SweepUnits), 
                    Lorvovia.Metric.Prefix.None), specs.InterferogramParams.SweepUnits); 
            }
        }

        [System.ComponentModel.DisplayName("Sweep Time")]
        [System.ComponentModel.Category("Interferogram")]
        public string SweepTime
        {
            get 
            {
                if (!(Spectrum is SNOMSpectra))
                    return "*";
                SNOMSpectra specs = Spectrum as SNOMSpectra;
                // Shows the TimeSpan as total seconds with up to three decimals, for example "1.5
                // s".
                return String.Format("{0:0.###} s", specs.InterferogramParams.SweepTime.TotalSeconds); 
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds specific properties for a AFM-IR waveform in the TreeView.
    /// </summary>
    public class SpectraChannelNodePropertyView : WaveformPropertyView
    {
        protected DocIR m_srcDoc = null;
        /// <summary>
        /// The parent of this node holds the spectrum, and m_srcDoc above receives zero-offset
        /// edits.
        /// </summary>
        protected System.Windows.Forms.TreeNode m_plotNode = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="plotNode">TreeNode for the waveform GUI item.</param>
        /// <param name="srcDoc">The parent document of the treenode.</param>
        public SpectraChannelNodePropertyView(System.Windows.Forms.TreeNode plotNode, DocIR srcDoc)
            : base(plotNode.Tag as NationalInstruments.UI.WaveformPlot)
        {
            m_plotNode = plotNode;
            m_srcDoc = srcDoc;
        }

        public override System.Windows.Forms.TreeNode GetPlotNode()
        {
            return m_plotNode;
        }

        #region AFM-IR Properties

        [System.ComponentModel.DisplayName("Name")]
        [System.ComponentModel.Category("Channel")]
        public string Name
        {
            get { return m_plotNode.Text; }
        }
        
        [System.ComponentModel.DisplayName("Zero Offset")]
        [System.ComponentModel.Category("Channel")]
        public string ZeroOffset
        {
            get 
            {
                // The waveform's Tag holds the channel name and the parent node's Tag holds the
                // spectrum. The direct casts throw if either Tag holds another non-null type.
                string channelName = (string)m_waveform.Tag;
                IRDocSpectraCommon spectrum = (IRDocSpectraCommon)m_plotNode.Parent.Tag;
                // Only channels accepted by ChannelRequiresZeroOffset show a number, and that
                // number is read per node from the spectrum; all other channels show "*".
                if (DataChannels.IR.ChannelRequiresZeroOffset(channelName))
                {
                    double zero = spectrum.GetZeroOffset(channelName, m_plotNode);
                    return String.Format("{0:0.####}", zero);
                }
                else
                {
                    return "*";
                }
            }

            set 
            {
                string channelName = (string)m_waveform.Tag;
                IRDocSpectraCommon spectrum = (IRDocSpectraCommon)m_plotNode.Parent.Tag;
                if (DataChannels.IR.ChannelRequiresZeroOffset(channelName) && spectrum != null)
                {
                    // Double.Parse uses the current culture and throws on text it cannot read. The
                    // parsed value goes to the source document together with the spectrum, plot
                    // and node, and nothing is stored in this view. A channel that needs no
                    // offset, or a null spectrum, skips the parse and ignores the edit.
                    m_srcDoc.SetChannelOffset(channelName, spectrum, m_waveform, Double.Parse(value), m_plotNode);
                }
            }
        }

        [System.ComponentModel.DisplayName("Digital Gain")]
        [System.ComponentModel.Category("Channel")]
        public string DigitalGain
        {
            get
            {
                IRDocSpectraCommon spectrum = (IRDocSpectraCommon)m_plotNode.Parent.Tag;
                if (spectrum != null)
                {
                    string channelName = (string)m_waveform.Tag;
                    // The ringfreq channel always shows a gain of 1; any other channel shows the
                    // spectrum's DigitalGain with up to two decimals.
                    if (channelName == "ringfreq")
                    {
                        return ("1");
                    }
                    return String.Format("{0:0.##}", spectrum.DigitalGain);
                }
                else
                {
                    return "*";
                }
            }
        }

        [System.ComponentModel.DisplayName("Freq. Window")]
        [System.ComponentModel.Category("Channel")]
        public string FreqSearchWindow
        {
            get
            {
                IRDocSpectraCommon spectrum = (IRDocSpectraCommon)m_plotNode.Parent.Tag;
                // The dictionary is keyed by the tree node object itself, so each channel node has
                // its own window. A node with no entry, or a null spectrum, shows "*".
                if (spectrum != null && spectrum.FreqWindowDictionary.ContainsKey(m_plotNode))
                {
                    SpectrumFrequencyWindowData freqWindow = spectrum.FreqWindowDictionary[m_plotNode];
                    // Location and width each go through DataValue.Convert with Kilo and None as
                    // the prefixes. They are shown with up to two decimals as "location kHz,
                    // [width kHz]".
                    return String.Format("{0:0.##} kHz, [{1:0.##} kHz]", Lorvovia.Metric.DataValue.Convert(freqWindow.FrequencySearchLocation, Lorvovia.Metric.Prefix.Kilo, Lorvovia.Metric.Prefix.None),
                        Lorvovia.Metric.DataValue.Convert(freqWindow.FrequencySearchWidth, Lorvovia.Metric.Prefix.Kilo, Lorvovia.Metric.Prefix.None));
                }
                else
                {
                    return "*";
                }
            }
        }
        #endregion
    }
}
