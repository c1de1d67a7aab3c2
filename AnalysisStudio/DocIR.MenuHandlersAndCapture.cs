/*
 * Handles the spectra tree's context-menu commands and the map and capture members of the
 * document. Batch recalculation takes one set of parameters from a dialog, applies it to every
 * selected broadband spectrum that has raw data, and recomputes each channel's spectrum on a
 * thread-pool worker. Single-channel recalculation builds the test and reference interferograms of
 * one channel, hands them to a spectrum plug-in dialog and passes the plug-in's output to
 * SetPlugInData. Copy and paste of plot formatting share m_copyPropertyView, which the copy
 * handler fills and the paste handler reads. The map, zoom and capture members mostly forward to
 * m_map.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using AnalysisStudio.Controls;
using AnalysisStudio.Controls.WPFTreeView;
using AnalysisStudio.SNOM;
using NationalInstruments.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
namespace AnalysisStudio
{
	/// <summary>
	/// AnalysisStudio New Document object for an AFM file.
	/// </summary>
	public partial class DocIR : DocAXD, NanoIR.INanoIRConsumer, SNOM.IPointSpectraConsumer, SNOM.ISNOMConsumer, SNOM.ISNOMBroadbandConsumer, BroadbandFTIR.IOpusDataConsumer
	{
        #region Methods

        private void recalculateSpectraBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only broadband SNOMSpectra nodes that still hold raw data can be recalculated,
                // so the other selected nodes are filtered out here.
                TreeNode[] specNodes = m_tvSpectra.SelectedNodes
                    .Where(node => node.Tag is SNOMSpectra)
                    .Where(node => (node.Tag as SNOMSpectra).IsBroadband)
                    .Where(node => (node.Tag as SNOMSpectra).HasRawData)
                    .ToArray();
                if (specNodes == null || specNodes.Length < 1) { throw new Exception("No selected data can be recalculated."); }
                // The one dialog result is applied to every node in specNodes, so all of them get
                // the same reference and calculation settings.
                UtilityRecalculateBroadband paramDlog = new UtilityRecalculateBroadband(m_rtDirector, specNodes);
                if (DialogResult.OK != paramDlog.ShowDialog(this)) { return; }
				// Runs on the worker thread for one node: it updates the reference, copies the
				// dialog settings, rebuilds the node and then recalculates every test channel.
				Action<TreeNode> recalcNode = (specNode) =>
				{
					SNOMSpectra spec = specNode.Tag as SNOMSpectra;
					// Loaded with a non-null Reference replaces all reference data; Loaded with a
					// null Reference keeps the existing reference; NotLoaded and Mismatched remove
					// it; any other status leaves it as it is.
					switch (paramDlog.ReferenceStatus)
					{
                        case ControlPanelSNOM.RefStatus.Loaded:
							if (paramDlog.Reference != null)
							{
								spec.ReferenceData.Clear();
								foreach (DataChannel ch in paramDlog.Reference.Data.Keys)
								{
									// Each loaded reference channel is stored as a single
									// measurement under key 0.0, which is the key that the lookup
									// below and GetChannelInterferograms read.
									spec.ReferenceData[ch] = new Dictionary<double, double[]>();
									spec.ReferenceData[ch][0.0] = paramDlog.Reference.Data[ch];
								}
								spec.ReferenceLocation = paramDlog.Reference.Location;
							}
							break;
                        case ControlPanelSNOM.RefStatus.NotLoaded:
                        case ControlPanelSNOM.RefStatus.Mismatched:
							spec.ReferenceData.Clear();
							spec.ReferenceLocation = null;
							break;
					}
					spec.ShowRawSpectra = paramDlog.ShowRaw;
					spec.SpectrumStyle = paramDlog.SpectrumStyle;
                    spec.SpectrumCalculationParameters.DropSamplesNum = paramDlog.DropSamplesNum;
                    spec.SpectrumCalculationParameters.ZeroPaddingRatio = paramDlog.ZeroPaddingRatio;
                    spec.SpectrumCalculationParameters.ApodizationFunction = paramDlog.ApodizationFunction;
                    spec.SpectrumCalculationParameters.WavenumberStart = paramDlog.WavenumberStart;
                    spec.SpectrumCalculationParameters.WavenumberEnd = paramDlog.WavenumberEnd;
					// The node is rebuilt after the settings are copied and before the spectra are
					// calculated, so the calculation works on the updated spectrum settings.
					this.PopulateSNOMSpectrumNode(specNode);
					foreach (DataChannel ch in spec.TestData.Keys)
					{
						// A channel with no 0.0 entry passes a null test interferogram. A channel
						// with no matching reference passes a null reference interferogram, so it
						// is calculated without one.
						double[] testIgram = spec.TestData[ch].ContainsKey(0.0) ?
											        spec.TestData[ch][0.0] : null;
						double[] refIgram = spec.ReferenceData.ContainsKey(ch) &&
										   spec.ReferenceData[ch].ContainsKey(0.0) ?
											       spec.ReferenceData[ch][0.0] : null;
						this.CalculateBroadbandSpectraSNOM(spec, ch, testIgram, refIgram);
					}
				};       // End of recalcNode Action
                // The tree stays disabled from here until the worker's finally block, or the outer
                // catch if queuing fails, enables it again.
                m_tvSpectra.Enabled = false;
				bool success = ThreadPool.QueueUserWorkItem((_) =>
                {
                    // Failures are collected per node so that one bad spectrum does not stop the
                    // rest of the batch. They are reported together after the loop.
                    Dictionary<TreeNode, Exception> exceptions = new Dictionary<TreeNode, Exception>();
					// Graph updates are held back for the whole batch. BeginUpdate and the
					// matching EndUpdate are invoked on the form's thread because this code runs
					// on a pool thread.
					this.Invoke(new Action(() => { m_graphSpectra.BeginUpdate(); }));
                    try
                    {
                        foreach (TreeNode n in specNodes)
                        {
                            Program.TheMainForm.ShowMessageWindow(string.Format("Recalculating {0}...", n.Text));
                            try { recalcNode(n); }
                            catch (Exception ex) { exceptions.Add(n, ex); }
                        }
                        foreach (TreeNode n in exceptions.Keys)
                        { Program.ShowErrorMessage(new Exception(string.Format("Unable to recalculate spectrum '{0}'", n.Text),
                                                                 exceptions[n]), "Spectrum Recalculation Error"); }
                    }
                    finally
                    {
                        // The finally block always ends the graph update and enables the tree
                        // again, even if reporting the errors throws.
                        this.Invoke(new Action(() =>
                        {
                            this.m_graphSpectra.EndUpdate();
                            m_tvSpectra.Enabled = true;
                        }));
                        Program.TheMainForm.HideMessageWindow();
                    }
                });
				// QueueUserWorkItem returning false means the work never started, so the outer
				// catch reports the error and enables the tree again.
				if (!success) { throw new Exception("Insufficient system resources"); }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex); m_tvSpectra.Enabled = true; }
        }

        private void recalculateChannelSpectrumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode[] specNodes = m_tvSpectra.SelectedNodes
                    .Where(node => node.Tag is SNOMSpectra)
                    .Where(node => (node.Tag as SNOMSpectra).IsBroadband)
                    .Where(node => (node.Tag as SNOMSpectra).HasRawData)
                    .ToArray();
                // This handler works on exactly one eligible spectrum. An empty selection and a
                // selection of more than one both end in an error message.
                if (specNodes == null || specNodes.Length < 1) { throw new Exception("No selected data can be recalculated."); }
                if (specNodes.Length > 1) { throw new Exception("Cannot process more than one spectrum"); }
                TreeNode specNode = specNodes[0];
                SNOMSpectra spec = specNode.Tag as SNOMSpectra;
                DataChannel channel = SelectChannelInSpectrum(spec);
                // A null channel means the user cancelled the channel chooser, so nothing is done.
                if (channel == null) { return; }
                PlugInSnomSpectrum plug = new PlugInSnomSpectrum();
                plug.Input = GetChannelInterferograms(specNode, channel);
                // The plug-in is given the names of the existing sub-nodes for this channel,
                // matched by their text, so that its output can refer to them. A missing sub-node
                // leaves the reference null.
                var specSubNodes = specNode.Nodes.Cast<TreeNode>().ToArray().Where(n => n.Text.Contains(channel.Label)).ToArray();
                plug.RawSampleMagnitudeReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("Raw Sample Magnitude")) as TreeNode)?.Name;
                plug.RawReferenceMagnitudeReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("Raw Reference Magnitude")) as TreeNode)?.Name;
                plug.RelativeMagnitudeReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("SNOM Magnitude")) as TreeNode)?.Name;
                plug.RawSamplePhaseReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("Raw Sample Phase")) as TreeNode)?.Name;
                plug.RawReferencePhaseReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("Raw Reference Phase")) as TreeNode)?.Name;
                plug.RelativePhaseReference = (specSubNodes.FirstOrDefault(n => n.Text.Contains("SNOM Phase")) as TreeNode)?.Name;
                plug.InitPlugin();

                plug.DropFirstSamplesNum = spec.SpectrumCalculationParameters.DropSamplesNum;
                plug.ZeroPaddingRatio = spec.SpectrumCalculationParameters.ZeroPaddingRatio;
                plug.ApodizationFunction = spec.SpectrumCalculationParameters.ApodizationFunction;
                plug.CenterBurstLocationInSamples = spec.SpectrumCalculationParameters.CenterBurstLocationInSamples;
                plug.PhaseOffsetInDeg = spec.SpectrumCalculationParameters.PhaseOffsetInDeg / 57.29577951308232;
                plug.WavenumberStart = spec.SpectrumCalculationParameters.WavenumberStart;
                plug.WavenumberEnd = spec.SpectrumCalculationParameters.WavenumberEnd;

                // More than one input means GetChannelInterferograms added a reference
                // interferogram after the test one, so signal 2 is marked as the reference.
                if (plug.Input.Count > 1)
                {
                    plug.RefSignalId = 2;
                }
                DialogResult result = plug.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // The settings are copied back into the spectrum only when the plug-in returns
                    // more than two outputs. The output is passed to SetPlugInData whenever the
                    // dialog returns OK.
                    if (plug.Output.Count() > 2)
                    {
                        spec.SpectrumCalculationParameters.DropSamplesNum = plug.DropFirstSamplesNum;
                        spec.SpectrumCalculationParameters.ZeroPaddingRatio = plug.ZeroPaddingRatio;
                        spec.SpectrumCalculationParameters.ApodizationFunction = plug.ApodizationFunction;
                        spec.SpectrumCalculationParameters.WavenumberStart = plug.WavenumberStart;
                        spec.SpectrumCalculationParameters.WavenumberEnd = plug.WavenumberEnd;
                    }
                    SetPlugInData(plug.Output);
                }
            }
            catch (Exception ex) { Program.ShowErrorMessage(ex); m_tvSpectra.Enabled = true; }
        }

        /// <summary>
        /// Returns the channel to recalculate: null if the user cancels, the only channel directly
        /// without a dialog, or the user's choice from a list sorted by label. Throws when the
        /// spectrum has no test channels.
        /// </summary>
        private DataChannel SelectChannelInSpectrum(SNOMSpectra spectrum)
        {
            List<DataChannel> channels = spectrum.TestData.Keys.ToList();
            channels.AddRange(spectrum.TestData.Keys);
            // Distinct removes the duplicates left by the two AddRange calls over the same keys,
            // so each channel is listed once.
            channels = channels.Distinct().OrderBy(ch => ch.Label).ToList();
            if (channels.Count < 1) { throw new Exception("No channels to recalculate"); }
            if (channels.Count == 1) { return channels[0]; }
            TreeViewSelector chooser = new TreeViewSelector();
            chooser.Title = "Select a channel";
            chooser.Label = "Channels in Spectrum";
            foreach (DataChannel ch in channels)
            {
                var item = new AnalysisStudio.Controls.WPFTreeView.MenuItem();
                item.Title = ch.Label;
                item.Data = ch;
                chooser.AddToTreeView(item);
            }
            if (chooser.ShowDialog() == true)
            {
                // Each tree item carries its DataChannel in Data, so the selected item maps
                // straight back to a channel.
                return (chooser.SelectedItem as AnalysisStudio.Controls.WPFTreeView.MenuItem).Data as DataChannel;
            }
            return null;
        }

        /// <summary>
        /// Get a collection of data objects comprising all available interferograms for a single chanel from a given spectrum
        /// </summary>
        private PlugInDataCollection GetChannelInterferograms(TreeNode node, Lorvovia.Data.DataChannel channel)
        {
            PlugInDataCollection interferograms = new PlugInDataCollection();
            SNOMSpectra spec = node.Tag as SNOMSpectra;

            // Only the raw sub-nodes of this channel are kept. The Sample or Reference Magnitude
            // node found among them becomes the Reference of each interferogram.
            var specSubNodes = node.Nodes.Cast<TreeNode>().ToArray().Where(n => n.Text.Contains(channel.Label)).Where(n => n.Text.Contains("Raw")).ToArray();

            if (spec.TestData.Count > 0)
            {
                // Exactly one measurement per channel is supported, and it is read at key 0.0. A
                // channel with zero or several entries is rejected.
                if (spec.TestData[channel].Keys.Count() != 1)
                {
                    throw new Exception("This method currently only works for single-measurement broadband spectra. Need to implement wavenumber selection!");
                }
                double[] wavelengthMagnitude = spec.TestData[channel][0.0];
                // Sweep values are converted from the prefix of the sweep unit, or of "um" when no
                // unit is stored, to the unprefixed base unit before the data object is built.
                DataUnit wavelengthUnits = new DataUnit(spec.InterferogramParams.SweepUnits ?? "um");
                double wavelengthStart = DataValue.Convert(spec.InterferogramParams.SweepStart, wavelengthUnits.Prefix, Prefix.None);
                double wavelengthIncrement = 1.0 / DataValue.Convert(spec.InterferogramParams.SweepIncrement, wavelengthUnits.Prefix, Prefix.None);
                PlugInData1D signalInterferogram = new PlugInData1D(wavelengthMagnitude, wavelengthStart, wavelengthIncrement);
                signalInterferogram.XLabel = $"( {wavelengthUnits} )";
                signalInterferogram.XUnits = wavelengthUnits;
                signalInterferogram.YUnits = new DataUnit(channel.Units);
                signalInterferogram.Color = channel.Color;
                signalInterferogram.Name = channel.Label;
                signalInterferogram.GroupLabel = spec.Label;
                var testSubNodes = specSubNodes.Where(n => n.Text.Contains("Sample")).Where(n => n.Text.Contains("Magnitude")).ToArray();
                // No matching sub-node leaves Reference null, one match sets it to that node's
                // name, and more than one match stops the recalculation.
                if (testSubNodes.Count() == 0) { signalInterferogram.Reference = null; }
                else if (testSubNodes.Count() == 1) { signalInterferogram.Reference = testSubNodes[0].Name; }
                else { throw new Exception("More than one Sample Magnitude reference found, this will cause problems later. Canceling"); }
                signalInterferogram.SrcReference = node.Name;
                signalInterferogram.DataType = channel.DataSignal;
                signalInterferogram.DataTypeLabel = channel.Label;
                signalInterferogram.SampleRate = spec.InterferogramParams.DataRate;
                signalInterferogram.ScanRate = spec.InterferogramParams.SweepVelocity;
                signalInterferogram.XAxisInverted = false;

                interferograms.Add(signalInterferogram);
            }
            if (spec.ReferenceData.ContainsKey(channel))
            {
                if (spec.ReferenceData[channel].Keys.Count() != 1)
                {
                    throw new Exception("This method currently only works for single-measurement broadband spectra. Need to implement wavenumber selection!");
                }
                double[] wavelengthMagnitude = spec.ReferenceData[channel][0.0];
                DataUnit wavelengthUnits = new DataUnit(spec.InterferogramParams.SweepUnits ?? "um");
                double wavelengthStart = DataValue.Convert(spec.InterferogramParams.SweepStart, wavelengthUnits.Prefix, Prefix.None);
                double wavelengthIncrement = 1.0 / DataValue.Convert(spec.InterferogramParams.SweepIncrement, wavelengthUnits.Prefix, Prefix.None);
                PlugInData1D referenceInterferogram = new PlugInData1D(wavelengthMagnitude, wavelengthStart, wavelengthIncrement);
                referenceInterferogram.XLabel = $"( {wavelengthUnits} )";
                referenceInterferogram.XUnits = wavelengthUnits;
                referenceInterferogram.YUnits = new DataUnit(channel.Units);
                referenceInterferogram.Color = channel.Color;
                // The " Ref" suffix keeps the reference interferogram's name apart from the test
                // interferogram, which uses the bare channel label.
                referenceInterferogram.Name = $"{channel.Label} Ref";
                referenceInterferogram.GroupLabel = spec.Label;
                var refSubNodes = specSubNodes.Where(n => n.Text.Contains("Reference")).Where(n => n.Text.Contains("Magnitude")).ToArray();
                if (refSubNodes.Count() == 0) { referenceInterferogram.Reference = null; }
                else if (refSubNodes.Count() == 1) { referenceInterferogram.Reference = refSubNodes[0].Name; }
                else { throw new Exception("More than one Reference Magnitude reference found, this will cause problems later. Canceling"); }
                referenceInterferogram.SrcReference = node.Name;
                referenceInterferogram.DataType = channel.DataSignal;
                referenceInterferogram.DataTypeLabel = channel.Label;
                referenceInterferogram.SampleRate = spec.InterferogramParams.DataRate;
                referenceInterferogram.ScanRate = spec.InterferogramParams.SweepVelocity;
                referenceInterferogram.XAxisInverted = false;

                interferograms.Add(referenceInterferogram);
            }
            // When both interferograms are present, the longer one is cut to the length of the
            // shorter. For example, 2048 and 2000 samples both end up with 2000.
            if (interferograms.Count() > 1)
            {
                var minLength = interferograms.Min(interferogram => (interferogram as PlugInData1D).Data.Count());
                foreach (PlugInData1D interferogram in interferograms)
                {
                    if (interferogram.Length > minLength)
                    {
                        interferogram.Data = interferogram.Data.Take(minLength).ToArray();
                    }
                }
            }
            return interferograms;
        }


        private void m_copyFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Formatting is copied only when exactly one node is selected and it is a
                // waveform. In any other case the earlier copy is kept.
                if (m_tvSpectra.SelectedNodes.Count == 1 && IsWaveform(m_tvSpectra.SelectedNodes[0]))
                {
                    m_copyPropertyView = new WaveformPropertyView((WaveformPlot)m_tvSpectra.SelectedNodes[0].Tag);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_pasteFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The document is marked dirty before the check, so it is marked even when nothing
                // has been copied.
                Dirty = true;
                if (m_copyPropertyView != null)
                {
                    foreach (TreeNode node in m_tvSpectra.SelectedNodes)
                    {
                        // Only selected spectra channel nodes receive the format. The map marker
                        // is recoloured to match the new line colour, matched by the node's name.
                        if (IsSpectraChannel(node))
                        {
                            WaveformPlot plot = (WaveformPlot)node.Tag;
                            plot.LineColor = m_copyPropertyView.LineColor;
                            plot.LineStyle = m_copyPropertyView.LineStyle;
                            plot.PointColor = m_copyPropertyView.PointColor;
                            plot.PointStyle = m_copyPropertyView.PointStyle;
                            plot.PointSize = m_copyPropertyView.PointSize;
                            m_map.UpdateMarkerColor(node.Name, plot.LineColor);
                        }
                    }

                    // The property view shows one node at a time, so it is reloaded for a single
                    // selection and cleared for several.
                    if (m_tvSpectra.SelectedNodes.Count == 1)
                    {
                        LoadPropertyView(m_tvSpectra.SelectedNodes[0]);
                    }
                    else
                    {
                        ClearPropertyView();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_tvSpectra.SelectAll();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_selectLikeSignalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is copied to an array because SelectLikeSignals adds to the
                // selection while this loop runs.
                foreach (TreeNode node in m_tvSpectra.SelectedNodes.ToArray())
                {
                    if (IsWaveform(node))
                    {
                        m_tvSpectra.SelectLikeSignals(node);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// Clicking a plot selects its tree node and scrolls to it. A click on a plot with no
        /// matching node clears the selection instead.
        /// </summary>
        private void m_graphSpectra_PlotSelectEvent(object sender, Lorvovia.Controls.TAGraphPlotSelectEventArgs e)
        {
            TreeNode node = NodeByPlot((WaveformPlot)e.m_plot);
            if (node != null)
            {
                m_tvSpectra.SelectNode(node);
                node.EnsureVisible();
            }
            else
            {
                m_tvSpectra.DeselectAllNodes();
            }
        }

		public override bool HasHeightMapSelected
		{
			get { return m_map.HasHeightMapSelected; }
		}

		public override bool IsImageTreeEmpty
		{
			get { return m_map.IsEmpty; }
		}

		/// <summary>
		/// The tree counts as empty unless some top-level spectra node has a waveform as a direct
		/// child. Deeper nodes are not checked.
		/// </summary>
		public override bool IsDataTreeEmpty
		{
			get
			{
				foreach (TreeNode node in m_tvSpectra.Nodes)
				{
					if (IsSpectra(node))
					{
						foreach (TreeNode child in node.Nodes)
						{
							if (IsWaveform(child)) return false;
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// The ratio is X range over Y range, for example 20 / 10 gives 2.0. A zero or NaN Y range
		/// gives 1.0, which avoids dividing by zero.
		/// </summary>
		public override double MapAspectRatio
		{
			get
			{
				double mapRangeY = m_map.HeightMapRangeY;
				if (mapRangeY == 0 || Double.IsNaN(mapRangeY)) return 1.0;
				return m_map.HeightMapRangeX / mapRangeY;
			}
		}

		public override double MapZoom
		{
			get { return m_map.ZoomValue; }
			// The map stores zoom as a float, so setting it drops precision beyond float range.
			set { m_map.ZoomValue = (float)value; }
		}

		public override bool MapShowAxis
		{
			set { m_map.ShowAxis = value; }
		}

		public override DataChannel GetCachedMapChannel(string dataSignal)
		{
			return m_map.GetChannelFromCache(dataSignal);
		}

		public override DocAXD CopySrcDoc
		{
			set
			{
				if (value != null) m_copySrcDoc = value;
				else m_copySrcDoc = null;
			}
		}

		public override bool CanAFMCapture
		{
			get { return true; }
		}

		/// <summary>
		/// Marks the document dirty and turns on the AFM display before the map captures.
		/// useLastWholeFrame is passed through unchanged.
		/// </summary>
		public override void AFMCapture(bool useLastWholeFrame)
		{
			Dirty = true;
			ShowAFM = true;
			m_map.AFMCapture(useLastWholeFrame);
		}

		public override bool CanVideoCapture
		{
			get { return true; }
		}

		/// <summary>
		/// Whether the capture uses full resolution comes from the video configuration file, not
		/// from the caller.
		/// </summary>
		public override void VideoCapture()
		{
			Dirty = true;
			ShowAFM = true;
			m_map.VideoCapture(ConfigFile<ConfigFileVideo>.Config.IsVideoCaptureAtFullResolution);
		}

		/// <summary>
		/// Takes an existing height map and passes it to m_map.VideoCapture in place of a new
		/// capture. It marks the document dirty and turns on the AFM display first.
		/// </summary>
		public override void VideoCapture(PlotObjectHeightMapBmp map)
		{
			Dirty = true;
			ShowAFM = true;
			m_map.VideoCapture(map);
		}

        #endregion Methods
    }	// end of class DocIR
}	    // end of namespace AnalysisStudio
