/*
 * Lets the user edit copies of IR data chains, one per tab, while a graph shows three results per
 * spectra (ring amplitude, ring frequency, peak-to-peak) across its wavenumber range. The spectra
 * constructor clones the first spectra's chains into tabs, subscribes to their parameter-change
 * events, builds the plots and runs Recalculate; every later parameter change reruns Recalculate.
 * Recalculate feeds each row of a spectra's deflection map through the chain whose ID matches the
 * signal and scales the result by background and attenuation. The caller reads the edited clones
 * through Channels, and the handlers are removed when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.PlugIns;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.Document;
using Lorvovia.Data;
using NationalInstruments.UI;
using Lorvovia.Config;
using Lorvovia.PlugIns.Analysis;

namespace AnalysisStudio
{
	public partial class ViewFormIRChannelParams : Form
	{

        #region Members

        /// <summary>
        /// Set only by the spectra constructor; the channels-only constructor leaves it null and
        /// calls neither InitializePlots nor LoadDataChainEvents.
        /// </summary>
        private List<IRDocSpectra> m_spectra = null;
        /// <summary>
        /// Replaced by the constructor argument; GetBackground searches it by ID to pair each
        /// spectra with its background.
        /// </summary>
        private AXDCollection<IRBackground> m_backgrounds = new AXDCollection<IRBackground>();
        /// <summary>
        /// Holds the cloned chains in the same order as the tabs, so Channels returns the edited
        /// copies rather than the caller's chains.
        /// </summary>
        private AXDCollection<PlugInDataChain> m_channels = new AXDCollection<PlugInDataChain>();
        /// <summary>
        /// One input collection reused for every chain run: it is cleared and refilled with the
        /// current line on each call of CalculateSpectraValue.
        /// </summary>
        private PlugInDataCollection m_plugInInput = new PlugInDataCollection();

		#endregion
		#region Constructor / Destructor

		/// <summary>
		/// InitializeComponent must run first because LoadDataChains and InitializePlots add to the
		/// tab control and graph, and m_spectra must be stored before LoadDataChains reads it;
		/// InitializePlots ends with Recalculate, so the graph is filled before the form is shown.
		/// </summary>
		public ViewFormIRChannelParams(List<IRDocSpectra> spectra, AXDCollection<IRBackground> backgrounds)
		{
            // create controls
			InitializeComponent();

            // store data
            m_spectra = spectra;
            m_backgrounds = backgrounds;

            // add events
            this.Load += new EventHandler(ViewFormIRChannelParams_Load);
            this.Resize += new EventHandler(ViewFormIRChannelParams_Resize);
            this.FormClosing += new FormClosingEventHandler(ViewFormIRChannelParams_FormClosing);

            // load data
            LoadDataChains();
            InitializePlots();
        }

        /// <summary>
        /// Builds the editing tabs only: no plots, no recalculation and no parameter-change
        /// subscription, so edits are simply kept in the clones exposed by Channels.
        /// </summary>
        public ViewFormIRChannelParams(AXDCollection<PlugInDataChain> channels)
        {
            // create controls
            InitializeComponent();

            // add events
            this.Load += new EventHandler(ViewFormIRChannelParams_Load);
            this.Resize += new EventHandler(ViewFormIRChannelParams_Resize);
            this.FormClosing += new FormClosingEventHandler(ViewFormIRChannelParams_FormClosing);

            // load data
            LoadDataChains(channels);
        }

		#endregion
        #region Private Methods

        /// <summary>
        /// Load all available Data Chains from the spectra.
        /// All we need to do is get the first spectra and its collection of Data Chains.
        /// </summary>
        private void LoadDataChains()
        {
            // Existing tabs are not removed here; this runs once from the constructor while the
            // tab control is still empty.
            m_channels.Clear();

            // With no spectra no tabs or chains are created, and Recalculate then has nothing to
            // draw.
            if (m_spectra.Count > 0)
            {
                // Only the first spectra's chains are loaded, but GetDataChain finds chains by ID
                // in the shared tabs, so the same edited chains are used for every spectra in
                // Recalculate.
                IRDocSpectra spectra = m_spectra[0];
                LoadDataChains(spectra.Channels);
                // Must follow tab creation because the subscription walks the tab pages that
                // LoadDataChains just added.
                LoadDataChainEvents();

                if (m_tcSpectraChannels.TabPages.Count > 0)
                {
                    m_tcSpectraChannels.SelectedIndex = 0;
                }
            }
        }

        private void LoadDataChains(AXDCollection<PlugInDataChain> channels)
        {
            // load the data chains
            foreach (PlugInDataChain chain in channels)
            {
                // This runs on the caller's original chain before duplication, so the original's
                // I/O data is cleared too.
                chain.ClearIOData();

                // The tab edits the clone; the original chains are left untouched apart from the
                // cleared I/O data.
                PlugInDataChain chainClone = chain.Duplicate();
                m_channels.Add(chainClone);

                // The caption comes from DataChannels.IR for the chain ID, so each chain ID is
                // looked up there as a channel.
                TabPage tabPage = new TabPage(DSLabel(chainClone.ID));
                m_tcSpectraChannels.TabPages.Add(tabPage);

                PlugInDataChainCtrl chainCtrl = new PlugInDataChainCtrl();
                chainCtrl.DataChain = chainClone;
                chainCtrl.ShowEditBar = false;
                tabPage.Controls.Add(chainCtrl);
                chainCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                chainCtrl.BackColor = this.BackColor;
            }        
        }

        /// <summary>
        /// Being informed once any parameter is changed.
        /// </summary>
        private void LoadDataChainEvents()
        {
            // Walks exactly the same path as UnloadDataChainEvents, so every handler added here is
            // removed on closing.
            foreach (TabPage page in m_tcSpectraChannels.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    if (control is PlugInDataChainCtrl)
                    {
                        foreach (PlugIn plugIn in (control as PlugInDataChainCtrl).DataChain.PlugIns)
                        {
                            // Only plug-ins whose View is a ControlParameters raise update events;
                            // changes in other plug-ins do not trigger a recalculation.
                            if (plugIn.View is ControlParameters)
                            {
                                (plugIn.View as ControlParameters).UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(DocIR_UpdateParameters);
                            }
                        }
                    }
                }
            }
        }

        private void UnloadDataChainEvents()
        {
            // A new delegate of the same method and target removes the earlier subscription
            // because delegate equality compares target and method.
            foreach (TabPage page in m_tcSpectraChannels.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    if (control is PlugInDataChainCtrl)
                    {
                        foreach (PlugIn plugIn in (control as PlugInDataChainCtrl).DataChain.PlugIns)
                        {
                            if (plugIn.View is ControlParameters)
                            {
                                (plugIn.View as ControlParameters).UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(DocIR_UpdateParameters);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the plots and their Y axes.
        /// Three plots are generated per spectra:
        /// 1) Amplitude
        /// 2) Frequency
        /// 3) Peak to Peak
        /// </summary>
        private void InitializePlots()
        {
            // setup plots
            foreach (IRDocSpectra spectra in m_spectra)
            {
                // The third argument is the signal ID stored in the plot tag; Recalculate finds
                // plots and chains by these same three IDs, so they must match the chain IDs.
                m_graph.Plots.Add(CreateChannelPlot(spectra, DataChannels.IR.GetChannel("ringfreqamplitude").Name, "ringfreqamplitude"));
                m_graph.Plots.Add(CreateChannelPlot(spectra, DataChannels.IR.GetChannel("ringfreq").Name, "ringfreq"));
                m_graph.Plots.Add(CreateChannelPlot(spectra, DataChannels.IR.GetChannel("ringpeaktopeak").Name, "ringpeaktopeak"));
            }

            // plot
            Recalculate();
        }

        /// <summary>
        /// Spaces the points evenly from start to end wavenumber: start 1000, end 2000 and 101
        /// points give an increment of 10, putting the last point at 2000.
        /// </summary>
        private WaveformPlot CreateChannelPlot(IRDocSpectra spectra, string label, string channel)
        {
            // create plot and attach the y-axis
            WaveformPlot plot = new WaveformPlot();
            plot.DefaultStart = spectra.StartWavenumber;
            plot.DefaultIncrement = (spectra.EndWavenumber - spectra.StartWavenumber) / (spectra.DataPoints - 1);
            // Capacity equals the point count so one PlotY call with DataPoints values fits
            // completely.
            plot.HistoryCapacity = spectra.DataPoints;
            // Plots of the same signal from different spectra share one axis because ObtainYAxis
            // matches by caption.
            plot.YAxis = ObtainYAxis(channel);
            plot.Visible = true;
            // Since the plot was just made visible this always shows the axis, which ObtainYAxis
            // creates hidden.
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
            // GetWaveformplot matches this tag on both the spectra reference and the signal ID.
            plot.Tag = new ViewIRChannel(channel, spectra);

            // color
            if (DataChannels.IR.IsValidDataSignal(channel))
            {
                plot.LineColor = DataChannels.IR.GetChannel(channel).Color;
            }
            else
            {
                Lorvovia.Data.DataChannel dataChannel = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel(channel, StringComparison.InvariantCultureIgnoreCase);
                plot.LineColor = dataChannel.LineColor;
            }

            return plot;
        }

        /// <summary>
        /// Used to create or find an existing Y Axis upon which to place the plot, provided the data signal.
        /// Y Axes are compared based on their labels.
        /// </summary>
        private YAxis ObtainYAxis(string dataSignal)
        {
            // Existing
            string label = DSLabel(dataSignal);
            // Returns the first axis with the same caption, so two signals with the same label
            // share an axis.
            foreach (YAxis axis in m_graph.YAxes)
            {
                if (axis.Caption == label)
                {
                    return axis;
                }
            }

            // create axis
            YAxis graphAxis = new YAxis();
            graphAxis.Caption = label;
            // Created hidden; CreateChannelPlot makes it visible once a visible plot is attached.
            graphAxis.Visible = false;
            m_graph.YAxes.Add(graphAxis);

            return graphAxis;
        }



        /// <summary>
        /// Used for both tab captions and axis captions, so a signal's tab and its axis show the
        /// same text.
        /// </summary>
        private string DSLabel(string dataSignal)
        {
            return DataChannels.IR.GetChannel(dataSignal).GetLabel(false);
        }

        /// <summary>
        /// Returns the first background with a matching ID, or null; Recalculate skips spectra
        /// whose background is null, leaving their plots unchanged.
        /// </summary>
        private IRBackground GetBackground(string id)
        {
            foreach (IRBackground iBackground in m_backgrounds)
            {
                if (iBackground.ID == id)
                {
                    return iBackground;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for plots without a ViewIRChannel tag, such as the designer's
        /// waveformPlot1, and for spectra with no plots.
        /// </summary>
        private WaveformPlot GetWaveformplot(IRDocSpectra spectra, string datasignal)
        {
            foreach (WaveformPlot plot in m_graph.Plots)
            {
                if (plot.Tag is ViewIRChannel)
                {
                    ViewIRChannel irChannel = (ViewIRChannel)plot.Tag;
                    if (irChannel.Spectra == spectra && irChannel.DataSignal == datasignal)
                    {
                        return plot;
                    }
                }
            }

            return null;
        }

        /// <summary> Provides a number to multiply the attenuation data by. </summary>
        /// <param name="atten"> The attenuation data. </param>
        /// <returns> A value to multiply the attenuation data by. </returns>
        private double AttenuationScale(double[] atten, int index)
        {
            // Returns the reciprocal of the attenuation at the index, e.g. 0.5 gives 2; a zero
            // entry yields 0 rather than infinity, and a null or too short array yields 1, meaning
            // no scaling.
            if (atten != null && atten.Length > index)
            {
                if (atten[index] == 0)
                {
                    return 0;
                }
                else
                {
                    return 1 / atten[index];
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns the chain's first output value times bkScale times attenScale, e.g. output 5
        /// with bkScale 0.8 and attenScale 2 gives 8; NaN marks an unusable background scale or
        /// empty line, and 0 marks a missing chain or an unusable result.
        /// </summary>
        private double CalculateSpectraValue(double[] line, string channel, double sampleRate, double bkScale, double attenScale)
        {
            // can't do anything if the background scale isn't set
            if (double.IsNaN(bkScale) || 0 == bkScale || line == null || line.Length == 0)
            {
                return double.NaN;
            }

            // Align each spectra data's subtraction and attenuation with the wavenumber it
            // represents. Note this is only required for the IR spectrums.
            if (!DataChannels.IR.ChannelRequiresBackgroundScale(channel))
            {
                // The NaN and zero check above runs first, so even channels that ignore the
                // background scale return NaN when it is unset.
                bkScale = 1;
            }

            double scale = bkScale * attenScale;

            // compute value using channel.
            PlugInDataChain chain = GetDataChain(channel);
            if (null == chain) { return 0; }

            PlugInData1D data = new PlugInData1D(line);
            data.SampleRate = sampleRate;         
            m_plugInInput.Clear();
            m_plugInInput.Add(data);

            // Runs the whole chain once per call; Recalculate calls this three times per data
            // point, so each parameter change costs three times DataPoints chain runs per spectra.
            PlugInDataCollection result = chain.Do(m_plugInInput);
            try
            {
                // Only the first output item is used; if it is not a PlugInDataValue the null
                // dereference throws and the catch returns 0.
                foreach (PlugInData item in result)
                    return (item as PlugInDataValue).Value * scale;
            }
            catch
            {
                return 0;
            }
            
            return 0;
        }

        /// <summary>
        /// Returns the first chain with the given ID in any tab, or null when no tab holds one.
        /// </summary>
        private PlugInDataChain GetDataChain(string id)
        {
            foreach (TabPage page in m_tcSpectraChannels.TabPages)
            {
                foreach (Control control in page.Controls)
                {
                    if (control is PlugInDataChainCtrl && (control as PlugInDataChainCtrl).DataChain.ID == id)
                    {
                        return (control as PlugInDataChainCtrl).DataChain;
                    }
                }
            }

            return null;
        }

        #endregion
        #region Properties

        /// <summary>
        /// The cloned chains as edited in the tabs, filled by either constructor.
        /// </summary>
        public AXDCollection<PlugInDataChain> Channels
        {
            get
            {
                return m_channels;
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// For each spectra with a background, copies row i of the row-major deflection map into
        /// line and stores the three results at the reversed index DataPoints - 1 - i; with 5
        /// points, row 0 fills index 4 and row 4 fills index 0.
        /// </summary>
        private void Recalculate()
        {
            foreach (IRDocSpectra spectra in m_spectra)
            {
                IRBackground background = GetBackground(spectra.BackgroundID);
                if (null != background)
                {
                    double[] amplitude = new double[spectra.DataPoints];
                    double[] frequency = new double[spectra.DataPoints];
                    double[] p2p = new double[spectra.DataPoints];

                    int columns = spectra.DeflectionMap.Columns;
                    double[] line = new double[columns];
                    float[] fdata = spectra.DeflectionMap.Data;

                    for (int i = 0; i < spectra.DataPoints; ++i)
                    {
                        // read IR data
                        int ilin = i * columns;
                        for (int j = 0; j < columns; ++j)
                        {
                            // Row i starts at i times columns, so the map data must hold at least
                            // DataPoints times columns values.
                            line[j] = fdata[ilin + j];
                        }

                        // compute background
                        int reverse2 = spectra.DataPoints - i - 1;
                        // Background scale and attenuation are taken at the same reversed index
                        // the results are stored at.
                        double scale = background.Scale(spectra.IndexToWavenum(reverse2));
                        double attenScale = AttenuationScale(spectra.Attenuation, reverse2);
                        amplitude[reverse2] = CalculateSpectraValue(line, "ringfreqamplitude", spectra.SampleRate, scale, attenScale);
                        frequency[reverse2] = CalculateSpectraValue(line, "ringfreq", spectra.SampleRate, scale, attenScale);
                        p2p[reverse2] = CalculateSpectraValue(line, "ringpeaktopeak", spectra.SampleRate, scale, attenScale);
                    }

                    // display
                    WaveformPlot amplitudePlot = GetWaveformplot(spectra, "ringfreqamplitude");
                    if (null != amplitudePlot)
                    {
                        amplitudePlot.PlotY(amplitude);
                    }

                    // display
                    WaveformPlot frequencyPlot = GetWaveformplot(spectra, "ringfreq");
                    if (null != frequencyPlot)
                    {
                        frequencyPlot.PlotY(frequency);
                    }

                    // Display
                    WaveformPlot p2pPlot = GetWaveformplot(spectra, "ringpeaktopeak");
                    if (null != p2pPlot)
                    {
                        p2pPlot.PlotY(p2p);
                    }
                }
            }
        }

        private void AdjustControls()
        {
            // Places Cancel 5 pixels from the lower panel's bottom-right corner, OK 5 pixels to
            // its left, and stretches the tab control to full width, ending 5 pixels above the
            // buttons.
            this.m_btnCancel.Left = this.splitContainer1.Panel2.Width - this.m_btnCancel.Width - 5;
            this.m_btnCancel.Top = this.splitContainer1.Panel2.Height - this.m_btnCancel.Height - 5;
            this.m_btnOK.Top = this.m_btnCancel.Top;
            this.m_btnOK.Left = this.m_btnCancel.Left - this.m_btnOK.Width - 5;
            this.m_tcSpectraChannels.Width = this.splitContainer1.Panel2.Width;
            this.m_tcSpectraChannels.Height = this.m_btnOK.Top - 5;
        }

		#endregion
        #region Event Handlers

        void ViewFormIRChannelParams_Load(object sender, EventArgs e)
        {
            // Layout runs before the plug-in views are updated so they are sized against the final
            // tab page sizes.
            AdjustControls();

            // adjust the plugin view sizes
            foreach (TabPage page in this.m_tcSpectraChannels.TabPages)
            {
                foreach (Control cl in page.Controls)
                {
                    if (cl is PlugInDataChainCtrl)
                    {
                        (cl as PlugInDataChainCtrl).UpdatePlugInViews();
                    }
                }
            }
        }

        void ViewFormIRChannelParams_Resize(object sender, EventArgs e)
        {
            AdjustControls();
        }

        void ViewFormIRChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the parameter handlers so plug-in views stop calling Recalculate on this
            // form after it closes.
            UnloadDataChainEvents();
        }

			private void AddPlugIn(PlugInDataChainCtrl chainCtrl, PlugIn plugIn)
			{
				// Subscribes the plug-in's parameter changes to recalculation before handing it to
				// the chain control, as LoadDataChainEvents does for loaded plug-ins.
				if (plugIn.View is ControlParameters)
				{
					(plugIn.View as ControlParameters).UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(DocIR_UpdateParameters);
				}

				chainCtrl.AddPlugIn(plugIn);
			}


        /// <summary>
        /// Each time a parameter is modified, we get told.
        /// This allows for a smoother experience when constructing the data chain.
        /// </summary>
        private void DocIR_UpdateParameters(ControlParameters sender)
        {
            // Every parameter change recomputes all spectra and redraws all their plots.
            Recalculate();
        }

        #endregion
	}

    /// <summary>
    /// Plot tag pairing a signal ID with its spectra; GetWaveformplot compares the spectra by
    /// reference and the signal by string equality.
    /// </summary>
    public class ViewIRChannel
    {
        #region Members

        public IRDocSpectra Spectra;
        public string DataSignal = "";

        #endregion
        #region Constructor / Destructor

        public ViewIRChannel(string datasignal, IRDocSpectra spectra)
        {
            DataSignal = datasignal;
            Spectra = spectra;
		}

        #endregion
    }


}
