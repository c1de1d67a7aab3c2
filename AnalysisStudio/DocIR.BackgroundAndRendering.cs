/*
 * Builds background curves for IR spectra and manages the spectra tree view and its map markers,
 * including turning SNOM interferograms into magnitude and phase spectra. GetBackground picks a
 * stored background by ID and shapes it according to the spectrum's option, using the shared
 * m_smooth plug-in for the smoothed and correlated variants; that plug-in keeps its input and
 * settings between calls. Methods that change the tree move themselves onto the UI thread with
 * Invoke, rethrow any failure on the caller's thread, and wrap their edits in
 * BeginUpdate/EndUpdate. PopulateSNOMSpectrumNode creates the plot nodes and stores their plots in
 * the spectrum's per-channel dictionaries. CalculateBroadbandSpectraSNOM later fills those plots
 * by channel lookup and deletes the nodes of any stage that failed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Lorvovia;
using Lorvovia.AXD;
using WeifenLuo.WinFormsUI.Docking;
using Lorvovia.Zurich;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Data;
using NationalInstruments.UI;
using static Lorvovia.Config.ConfigFileNanoIR;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using AnalysisStudio.Controls;
using AnalysisStudio.SNOM;
using AnalysisStudio.BroadbandFTIR;

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
    {
        #region Background Calculations

        /// <summary>
        /// Returns null when the spectrum is null or no stored background has its BackgroundID;
        /// otherwise it shapes the first match by BackgroundOption. For Normal, Correlate and
        /// BeamShapeIntegral the stored instance itself is returned, so changes made by the caller
        /// reach the object held in m_backgrounds. Off wraps it in IRBackgroundFlat, and Smoothed
        /// yields a smoothed copy. Correlate gets no correlation here; that is done separately by
        /// CreateCorrelatedBackground with the spectrum data.
        /// </summary>
        private IRBackground GetBackground(IRDocSpectraCommon spectrum)
        {
            if (spectrum == null)
                return null;

            IRBackground background = m_backgrounds.FirstOrDefault(bk => bk.ID == spectrum.BackgroundID);
            if (background == null)
                return null;

            switch (spectrum.BackgroundOption)
            {
                case BackgroundOption.Off:
                    return new IRBackgroundFlat(background);
                case BackgroundOption.Normal:
                case BackgroundOption.Correlate:
                case BackgroundOption.BeamShapeIntegral:
                    return background;

                case BackgroundOption.Smoothed:
                    return CreateSmoothBackground(background);

                // Any value outside the listed members, such as an integer cast to
                // BackgroundOption, ends up here and throws.
                default:
                    throw new ArgumentOutOfRangeException(@"BackgroundOption");
            }
        }

        /// <summary>
        /// Parses the stored option text by member name, case-sensitively as Enum.TryParse does by
        /// default, and falls back to Normal on unrecognized or null text. For example, "Smoothed"
        /// gives Smoothed while "smooth" gives Normal. A numeric string parses to that integer
        /// value even when no member has it, and GetBackground throws on such a value.
        /// </summary>
        private BackgroundOption GetBackgroundOption(string option)
        {
            if (Enum.TryParse(option, out BackgroundOption value))
                return value;

            return BackgroundOption.Normal;
        }

        /// <summary>
        /// Runs the shared m_smooth plug-in over the background's table with fixed settings: cutoff
        /// 0.03, slope 0.5 and intensity 4. Input is cleared first because the plug-in instance is
        /// reused and its input list would otherwise still hold data from earlier calls. The
        /// settings stay on the shared objects after return, so SmoothIt, which sets only
        /// intensity, runs with them.
        /// </summary>
        private IRBackground CreateSmoothBackground(IRBackground background)
        {
            PlugIn plugIn = m_smooth;
            plugIn.Input.Clear();
            plugIn.Input.Add(new PlugInData1D(background.Table));
            m_lowPassFilter.CutoffFrequency = 0.03;
            m_lowPassFilter.Slope = 0.5;
            m_smooth.Intensity = 4;
            plugIn.Do();

            // Only a 1-D result is accepted. The smoothed table goes onto the object returned by
            // Duplicate, so the passed-in background's own Table reference is left as it was.
            if (plugIn.Output.Count > 0)
            {
                if (plugIn.Output[0] is PlugInData1D)
                {
                    IRBackground smooth = background.Duplicate();
                    smooth.Table = (plugIn.Output[0] as PlugInData1D).Data;
                    return smooth;
                }
            }

            // Smoothing failed; return unsmoothed instead
            return background;
        }

        /// <summary>
        /// Smooths a raw array with the same plug-in instance at intensity 4 and returns its first
        /// output. The filter cutoff and slope are whatever CreateSmoothBackground last set;
        /// CreateCorrelatedBackground makes sure of this by calling it first.
        /// </summary>
        private double[] SmoothIt(double[] input)
        {
            //Smooth input curve
            m_smooth.Input.Clear();
            m_smooth.Input.Add(new PlugInData1D(input));
            m_smooth.Intensity = 4;
            m_smooth.Do();
            return (m_smooth.Output[0] as PlugInData1D).Data;
        }

        /// <summary>
        /// Builds a background whose fine structure is aligned to the spectrum's. For each curve,
        /// the detail is taken as raw minus smoothed, and GetCrossCorrelationOffset compares the
        /// two details. The background's detail is then added back onto the smoothed background,
        /// shifted by the returned offset. spectraData must hold at least as many points as the
        /// background table, because the loops run over the table length.
        /// </summary>
        private IRBackground CreateCorrelatedBackground(IRBackground background, double[] spectraData)
        {
            // Must run before SmoothIt so that the shared plug-in carries the same low-pass
            // settings for both smoothing passes.
            IRBackground smooth = CreateSmoothBackground(background);

            // Generate difference graph
            double[] input = SmoothIt(spectraData);

            int size = background.Table.Length;
            double[] difference = new double[size];
            double[] secondDiff = new double[size];

            // Both arrays keep only the detail that smoothing removes; for example, a background
            // point of 1.2 with a smoothed value of 1.0 gives 0.2.
            for (int index = 0; index < size; index++)
            {
                difference[index] = background.Table[index] - smooth.Table[index];
                secondDiff[index] = spectraData[index] - input[index];
            }

            // Find the location of peak cross correlation
            int offset = GetCrossCorrelationOffset(difference, secondDiff);

            // Adjust background
            IRBackground correlated = smooth.Duplicate();

            for (int index = 0; index < size; index++)
            {
                // Shifts the background detail by offset. With size 5 and offset 2, indexes 0 to 2
                // receive difference[2] to difference[4], and indexes 3 and 4 keep only the
                // smoothed value. With offset -1, index 0 keeps the smoothed value and index 1
                // gets difference[0].
                int diffIndex = index + offset;

                // Check for out-of-range
                if (diffIndex >= 0 && diffIndex < size)
                    correlated.Table[index] += difference[diffIndex];
            }

            return correlated;
        }

        #endregion

        #region Window Handling

        /// <summary>
        /// Turns a finished spectra node into its rendered form and marks the document dirty. For
        /// IRDocSpectra, the node's Tag is replaced by an IRDocRenderedSpectra with one channel
        /// entry per waveform child, carrying its plot, label, checked state and any frequency
        /// window data. The map marker tag is then moved to the new object. For SNOMSpectra, only
        /// the icon changes and the spectrum's raw data is purged.
        /// </summary>
        private void RenderSpectra(TreeNode spectraNode)
        {
            // When called off the control's thread, the method re-enters itself through Invoke so
            // that every tree and plot change happens on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<TreeNode>(RenderSpectra), spectraNode);
                return;
            }

            // Set before the type checks, so any call, even one for a node of another type, marks
            // the document as modified.
            this.Dirty = true;

            if (spectraNode.Tag is IRDocSpectra)
            {
                IRDocSpectra newSpectra = (IRDocSpectra)spectraNode.Tag;


                // From here on the node's Tag is the rendered object, so the SNOMSpectra check
                // below tests the replaced Tag rather than the original one.
                IRDocRenderedSpectra renderedSpectra = new IRDocRenderedSpectra(newSpectra);
                spectraNode.ImageIndex = 3;
                spectraNode.SelectedImageIndex = 3;
                spectraNode.Tag = renderedSpectra;

                // Only children classified as WAVEFORM become channels; other children are left
                // out of the rendered object.
                foreach (TreeNode node in spectraNode.Nodes)
                {
                    if(GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                    {
                        SpectrumFrequencyWindowData freqData = null;

                        // Frequency window data is looked up by the child node itself; waveform
                        // nodes without an entry get null.
                        if(newSpectra.FreqWindowDictionary.ContainsKey(node))
                        {
                            freqData = newSpectra.FreqWindowDictionary[node];
                        }

                        renderedSpectra.Channels.Add(new IRDocRenderedSpectraChannel((WaveformPlot)node.Tag, node.Text, node.Checked, freqData));
                    }
                }
                // Update FTIR spectra markers

                m_map.UpdateMarkerTag(newSpectra, renderedSpectra);
            }

            if(spectraNode.Tag is SNOMSpectra)
            {
                SNOMSpectra snomSpectra = spectraNode.Tag as SNOMSpectra;
                spectraNode.ImageIndex = 3;
                spectraNode.SelectedImageIndex = 3;

                snomSpectra.PurgeRawData();
            }
        }

        /// <summary>
        /// Marker helpers keyed by id. Callers pass the tree node's Name, which
        /// UpdateMarkerVisibility later uses to address the same marker.
        /// </summary>
        private void AddSpectraMarker(string id, Position pos, Color color)
        {
            m_map.AddMarker(id, pos, color);
        }

        private void RemoveSpectraMarker(string id)
        {
            m_map.RemoveMarker(id);
        }

        private void HideAllMarkers()
        {
            m_map.HideAllMarkers();
        }

        /// <summary>
        /// Walks every root of the spectra tree recursively; root nodes never get a marker update,
        /// only their waveform descendants.
        /// </summary>
        private void UpdateMarkerVisibility()
        {
            foreach (TreeNode child in m_tvSpectra.Nodes)
                UpdateMarkerVisibility(child);
        }

        private void UpdateMarkerVisibility(TreeNode node)
        {
            if (node.Parent != null && IsWaveform(node))
            {
                WaveformPlot plot = node.Tag as WaveformPlot;
                // A marker is shown only when its plot is visible and the channel visibility
                // control allows markers for the plot's channel id, which is taken from the plot's
                // Tag string.
                m_map.SetMarkerVisible(node.Name, plot.Visible && ctrlChannelVisibility.IsChannelMarkerVisible(plot.Tag as string));
            }

            foreach (TreeNode child in node.Nodes)
                UpdateMarkerVisibility(child);
        }


        /// <summary>
        /// Adds the channel node for an OPUS FTIR spectrum under its tree node. It then registers
        /// each child's channel with the visibility control and places a marker at the spectrum's
        /// absolute location in the channel's line color. Throws when the node's Tag is not an
        /// OpusFtirSpectrum.
        /// </summary>
        private void PopulateOpusSpectrumNode(TreeNode spectrumNode)
        {
            if (InvokeRequired)
            {
                Exception exObj = null;

                // Any exception raised on the UI thread is caught inside the delegate, stored in
                // exObj and rethrown once Invoke returns, so the calling thread sees the failure.
                Invoke(new Action(() =>
                {
                    try
                    {
                        PopulateOpusSpectrumNode(spectrumNode);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                    throw exObj;

                return;
            }

            OpusFtirSpectrum spectrum = spectrumNode.Tag as OpusFtirSpectrum;

            if (spectrum == null)
                throw new Exception(@"Specified node is not an OPUS Spectrum node.");

            m_tvSpectra.BeginUpdate();

            try
            {
                // The tree stays frozen until the finally block, so a failure while adding still
                // ends the update.
                TreeNode newSpectraNode = CreateChannelNode(spectrum);

                spectrumNode.Nodes.Add(newSpectraNode);
                spectrumNode.EnsureVisible();

                // Iterates all children, not only the one just added, so channels of earlier
                // children are passed to AddChannel and AddSpectraMarker again. Children whose
                // channel id is not in the cache get no marker but are still scrolled into view.
                foreach (TreeNode treeNode in spectrumNode.Nodes)
                {
                    var channel = GetCachedChannel((treeNode.Tag as WaveformPlot).Tag as string);

                    if (channel != null)
                    {
                        ctrlChannelVisibility.AddChannel(channel);
                        AddSpectraMarker(treeNode.Name, spectrum.AbsoluteLocation, channel.LineColor);
                    }

                    treeNode.EnsureVisible();
                }
            }
            finally
            {
                m_tvSpectra.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds the plot nodes of a SNOM spectrum node from its acquisition channels. It throws
        /// before touching the tree when the Tag is not a SNOMSpectra or when no acquisition
        /// channels are set. Existing children are deleted first, so repeated calls replace the
        /// nodes rather than duplicating them. Each created plot is stored in the spectrum's
        /// dictionary under its derived channel, which is where PlotSpectrum later looks it up to
        /// fill it.
        /// </summary>
        private void PopulateSNOMSpectrumNode(TreeNode newSpectraNode)
        {
		    if (InvokeRequired)
		    {
		        Exception exObj = null;

		        Invoke(new Action(() =>
		        {
		            try
		            {
		                PopulateSNOMSpectrumNode(newSpectraNode);
		            }
		            catch (Exception ex)
		            {
		                exObj = ex;
		            }
		        }));

		        if (exObj != null)
		            throw exObj;

		        return;
		    }

            SNOMSpectra snomSpectrum = newSpectraNode.Tag as SNOMSpectra;

            if (snomSpectrum == null)
                throw new Exception("Specified node is not a SNOM Spectrum node.");

            if (snomSpectrum.InterferogramParams == null || snomSpectrum.InterferogramParams.AcquisitionChannels.Length == 0)
                throw new Exception("No data channels are specified in the acquired spectrum.");


		    m_tvSpectra.BeginUpdate();
		    try
		    {
		        DeconstructSNOMSpectrumNode(newSpectraNode);


                // Reference data counts as available when a reference location is set or any
                // reference data exists; raw plots depend on the ShowRawSpectra setting.
                bool rawSpectraAvailable = snomSpectrum.ShowRawSpectra;
                bool referenceSpectraAvailable = snomSpectrum.ReferenceLocation != null || snomSpectrum.ReferenceData.Count() != 0;

		        if(snomSpectrum.IsBroadband)
		        {
		            foreach (DataChannel channel in snomSpectrum.InterferogramParams.AcquisitionChannels)
		            {
		                if (referenceSpectraAvailable)
		                {
		                    DataChannel subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.SnomMagnitude));
		                    TreeNode newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

                            // The plot is stored under the sub channel returned by GetDataChannel,
                            // so a later PlotSpectrum call finds it only if it builds the same
                            // channel key.
                            snomSpectrum.AmplitudePlots[subChannel] = newNode.Tag as WaveformPlot;
		                    newSpectraNode.Nodes.Add(newNode);
		                
		                    subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.SnomPhase));
		                    newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

                            snomSpectrum.PhasePlots[subChannel] = newNode.Tag as WaveformPlot;
		                    newSpectraNode.Nodes.Add(newNode);
		                }

		                if (!referenceSpectraAvailable || rawSpectraAvailable)
		                {
		                    DataChannel subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.RawSampleMagnitude));
		                    TreeNode newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

		                    snomSpectrum.RawMagnitudePlots[subChannel] = newNode.Tag as WaveformPlot;
                            newSpectraNode.Nodes.Add(newNode);
		                
		                    subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.RawSamplePhase));
		                    newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

                            snomSpectrum.RawPhasePlots[subChannel] = newNode.Tag as WaveformPlot;
		                    newSpectraNode.Nodes.Add(newNode);
		                }

		                if (referenceSpectraAvailable && rawSpectraAvailable)
		                {
		                    DataChannel subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.RawReferenceMagnitude));
		                    TreeNode newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

		                    snomSpectrum.RefMagnitudePlots[subChannel] = newNode.Tag as WaveformPlot;
                            newSpectraNode.Nodes.Add(newNode);

		                    subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.RawReferencePhase));
		                    newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

                            snomSpectrum.RefPhasePlots[subChannel] = newNode.Tag as WaveformPlot;
		                    newSpectraNode.Nodes.Add(newNode);
		                }
                    }
                }
                else
                {
		            // Non-broadband spectra always get one SNOM magnitude node and one SNOM phase
		            // node per acquisition channel.
		            foreach (DataChannel channel in snomSpectrum.InterferogramParams.AcquisitionChannels)
		            {
		                DataChannel subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.SnomMagnitude));
		                TreeNode newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

		                snomSpectrum.AmplitudePlots[subChannel] = newNode.Tag as WaveformPlot;
		                newSpectraNode.Nodes.Add(newNode);
		                
		                subChannel = snomSpectrum.GetDataChannel(MakeDerivedDataChannel(channel, DerivedWaveformType.SnomPhase));
		                newNode = CreateChannelNode(snomSpectrum, subChannel.Label, subChannel.DataSignal);

		                snomSpectrum.PhasePlots[subChannel] = newNode.Tag as WaveformPlot;
		                newSpectraNode.Nodes.Add(newNode);
                    }
                }

                newSpectraNode.EnsureVisible();

                // Children whose plot Tag holds no channel id string are skipped for registration
                // but still scrolled into view. The others get a channel entry and a marker at the
                // spectrum's Location.
                foreach (TreeNode treeNode in newSpectraNode.Nodes)
                {
                    var channelId = ((WaveformPlot)treeNode.Tag).Tag as string;
                    
                    if (!string.IsNullOrWhiteSpace(channelId))
                    {
                        var channel = snomSpectrum.GetDataChannel(channelId);

                        ctrlChannelVisibility.AddChannel(channel);
                        AddSpectraMarker(treeNode.Name, snomSpectrum.Location, channel.LineColor);
                    }

                    treeNode.EnsureVisible();
                }
             }
		    finally
		    {
		        m_tvSpectra.EndUpdate();
		    }
        }

        /// <summary>
        /// Removes every child of a spectrum node through the tree control's own DeleteNodes.
        /// Unlike this class's DeleteNodes, it leaves the spectrum node itself in place even when
        /// that node ends up empty.
        /// </summary>
        private void DeconstructSNOMSpectrumNode(TreeNode spectraNode)
        {
		    if (InvokeRequired)
		    {
		        Exception exObj = null;

		        Invoke(new Action(() =>
		        {
		            try
		            {
		                DeconstructSNOMSpectrumNode(spectraNode);
		            }
		            catch (Exception ex)
		            {
		                exObj = ex;
		            }
		        }));

		        if (exObj != null)
		            throw exObj;

		        return;
		    }

		    m_tvSpectra.BeginUpdate();
		    try
		    {
		        SignalNodeCollection collection = new SignalNodeCollection();

		        foreach (TreeNode treeNode in spectraNode.Nodes)
		            collection.Add(treeNode);

                m_tvSpectra.DeleteNodes(collection);
            }
		    finally
		    {
		        m_tvSpectra.EndUpdate();
		    }
        }

        /// <summary>
        /// Deletes the given nodes and then removes their parent if it has no children left. The
        /// parent is taken from the first node, so all nodes are expected to share it. Failures are
        /// wrapped in a new exception with the original as the inner exception.
        /// </summary>
        private void DeleteNodes(SignalNodeCollection nodes)
        {
		    if (InvokeRequired)
		    {
		        Exception exObj = null;

		        Invoke(new Action(() =>
		        {
		            try
		            {
		                DeleteNodes(nodes);
		            }
		            catch (Exception ex)
		            {
		                exObj = ex;
		            }
		        }));

		        if (exObj != null)
		            throw exObj;

		        return;
		    }

			m_tvSpectra.BeginUpdate();
			
			try
			{
			    // BeginUpdate comes before the try, so this early return on null or empty input
			    // still reaches the EndUpdate in finally and keeps the two calls balanced.
			    if (nodes == null || nodes.Count == 0)
				    return;

                TreeNode parent = nodes[0].Parent;	//Get parent node

                m_tvSpectra.DeleteNodes(nodes);

			    //Since Nodes belong to same parent, delete parent if empty
			    if (parent != null && parent.Nodes.Count == 0)
				    parent.Remove();
			}
			catch (Exception ex)
			{
				throw new Exception(@"Unable to delete nodes from tree", ex);
			}
			finally
			{
				m_tvSpectra.EndUpdate();
			}
        }

        /// <summary>
        /// Appends data to a plot on the UI thread and rethrows any failure on the caller's thread.
        /// </summary>
        private void AppendDataToPlot(WaveformPlot plot, double[] data)
        {
            if (InvokeRequired)
            {
                Exception exObj = null;

                Invoke(new Action(() =>
                {
                    try
                    {
                        plot.PlotYAppend(data);
                    }
                    catch (Exception  ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                    throw exObj;

                return;
            }

            plot.PlotYAppend(data);
        }
        #endregion

        #region SNOM data processing

        /// <summary>
        /// Fills the plot stored for channel, and does nothing when no plot was created for it, as
        /// with raw channels that PopulateSNOMSpectrumNode did not create. The x axis is set by a
        /// start and an increment. HistoryCapacity equal to the data length limits the plot to one
        /// spectrum's worth of points after the append.
        /// </summary>
        private void PlotSpectrum(DataChannel channel, Dictionary<DataChannel, WaveformPlot> plots, double[] data, double wavenumberStart, double wavenumberIncr)
        {
            if (plots.ContainsKey(channel))
            {
                WaveformPlot plot = plots[channel];
                plot.DefaultStart = wavenumberStart;
                plot.DefaultIncrement = wavenumberIncr;

                plot.HistoryCapacity = data.Length;
                AppendDataToPlot(plot, data);
            }
        }

        /// <summary>
        /// Turns one acquisition channel's test and reference interferograms into spectra in three
        /// stages: test, then reference, then their combination as a SNOM magnitude ratio and phase
        /// difference. When a stage fails, it deletes the tree nodes of the plots it could not
        /// fill, chosen by their text, and records its exception. The method then goes on with the
        /// next stage and throws one AggregateException at the end. Either interferogram may be
        /// null, but the combination stage needs both.
        /// </summary>
        private void CalculateBroadbandSpectraSNOM(SNOMSpectra acqSpectra, DataChannel acqChannel, double[] interferogramDataTest, double[] interferogramDataReference)
        {
            List<Exception> taskExceptions = new List<Exception>();

            // Sweep values are converted from micro to nano units; for example, a start of 0.5
            // becomes 500 and an increment of 0.01 becomes 10.
            double sweepStart = DataValue.Convert(acqSpectra.InterferogramParams.SweepStart, Prefix.micro, Prefix.nano);
            double sweepIncr = DataValue.Convert(acqSpectra.InterferogramParams.SweepIncrement, Prefix.micro, Prefix.nano);
            double[] xAxis = null;

            int dropSampleCount = acqSpectra.SpectrumCalculationParameters.DropSamplesNum;
            int zeroPadding = acqSpectra.SpectrumCalculationParameters.ZeroPaddingRatio;
            ApodizationFunctionType apodizationType = acqSpectra.SpectrumCalculationParameters.ApodizationFunction;
            int indexOfCenterburst = acqSpectra.SpectrumCalculationParameters.CenterBurstLocationInSamples;
            double phaseOffsetDeg = acqSpectra.SpectrumCalculationParameters.PhaseOffsetInDeg;
            double eWavenumberStart = acqSpectra.SpectrumCalculationParameters.WavenumberStart;
            double eWavenumberEnd = acqSpectra.SpectrumCalculationParameters.WavenumberEnd;
            double wavenumberIncrActual = 0, wavenumberStartActual = 0;
            System.Collections.Specialized.OrderedDictionary bkFFT = null;

            bool errorTestMagnitude = false;
            bool errorTestPhase = false;

            // Falls back to a detached empty node when no root node holds acqSpectra, so the
            // cleanup loops below find nothing to delete.
            TreeNode spectraNode = new TreeNode();
            foreach (TreeNode treeNode in m_tvSpectra.Nodes)
            {
                if ((treeNode.Tag is SNOMSpectra) && ((treeNode.Tag as SNOMSpectra) == acqSpectra))
                    spectraNode = treeNode;
            }

            SignalNodeCollection collection = new SignalNodeCollection();

            // Calculate and plot the spectra
            if (interferogramDataReference != null && interferogramDataTest != null)
            {
                // make the size of these interferograms the same, we need this in order to make sure their ABS difference doesn't return
                //  junk due to arrays not having the same size.
                int size = Math.Min(interferogramDataTest.Count(), interferogramDataReference.Count());
                // For example, 1024 test and 1000 reference samples trim the test array to its
                // first 1000 values. The trimmed array is also written back as the stored first
                // test record, so the stored data matches the processed data.
                if (interferogramDataTest.Count() > size)
                {
                    var data = interferogramDataTest.Take(size);
                    interferogramDataTest = data.ToArray();

                    acqSpectra.TestData[acqChannel][0] = interferogramDataTest;
                }
                if (interferogramDataReference.Count() > size)
                {
                    var data = interferogramDataReference.Take(size);
                    interferogramDataReference = data.ToArray();

                    acqSpectra.ReferenceData[acqChannel][0] = interferogramDataReference;
                }
            }

            // Stays null when the test stage fails, which later rules out the combination stage.
            IList<double[]> testMagnitudePhaseinDeg = null;

            if (interferogramDataTest != null)
            {
                try
                {
                    #region Test XAxis Calculation
                    try
                    {
                        // Position i is sweepStart + i * sweepIncr; with 500 and 10, index 3 is
                        // 530.
                        xAxis = new double[interferogramDataTest.Length];
                        for (int i = 0; i < interferogramDataTest.Length; i++)
                        {
                            xAxis[i] = sweepStart + (i) * sweepIncr;
                        }
                    }
                    catch (Exception wx)
                    {
                        errorTestMagnitude = true;
                        errorTestPhase = true;

                        throw new Exception("Test SNOM Spectrum calculation error. X-axis could not be calculated.", wx);
                    }
                    #endregion

                    #region Test Spectra Calcuation

                    try
                    {
                        // The test spectrum uses the configured center burst index and phase
                        // offset; the reference pass below uses 0 for both.
                        testMagnitudePhaseinDeg = PlugInSnomSpectrum.CalculateSnomSpectrum(xAxis, interferogramDataTest, eWavenumberStart, eWavenumberEnd, dropSampleCount, zeroPadding, apodizationType, out wavenumberIncrActual, out bkFFT, out wavenumberStartActual,
                                CircularShiftType.AroundCenterBurst, indexOfCenterburst, phaseOffsetDeg);

                        acqSpectra.WavenumberStartActual = wavenumberStartActual;
                        // Stores the reciprocal of the increment returned by the calculation. When
                        // both passes run, the reference pass overwrites the start and increment
                        // stored here, so the combined plots use the reference values.
                        acqSpectra.WavenumberIncrActual = 1.0 / wavenumberIncrActual;
                    }
                    catch (Exception ex)
                    {
                        errorTestMagnitude = true;
                        errorTestPhase = true;
                        testMagnitudePhaseinDeg = null;

                        throw new Exception("Test Spectrum calculation error.", ex);
                    }

                    #endregion

                    // Raw test plots are drawn only when ShowRawSpectra is set. Index 0 of the
                    // result goes to the magnitude plot and index 1 to the phase plot.
                    if (acqSpectra.ShowRawSpectra)
                    {
                        #region Test Raw Data Plot Creation

                        try
                        {
                            PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.RawSampleMagnitude)), acqSpectra.RawMagnitudePlots, testMagnitudePhaseinDeg[0], acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                        }
                        catch (Exception ex)
                        {
                            errorTestMagnitude = true;
                            throw new Exception("Test Spectrum Magnitude plotting error.", ex);
                        }

                        try
                        {
                            PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.RawSamplePhase)), acqSpectra.RawPhasePlots, testMagnitudePhaseinDeg[1], acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                        }
                        catch (Exception ex)
                        {
                            errorTestPhase = true;
                            throw new Exception("Test Spectrum Phase plotting error.", ex);
                        }

                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Each flag selects raw test nodes to delete by case-insensitive text:
                    // containing "raw" and "magnitude" (or "phase") but not "ref". Node labels
                    // must carry those words for this cleanup to reach them.
                    if (errorTestMagnitude)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((treeNode.Text.ToLower().Contains("raw")) &&
                                    (!treeNode.Text.ToLower().Contains("ref")) &&
                                        (treeNode.Text.ToLower().Contains("magnitude")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();

                        errorTestMagnitude = false;
                    }
                    if (errorTestPhase)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((treeNode.Text.ToLower().Contains("raw")) &&
                                    (!treeNode.Text.ToLower().Contains("ref")) &&
                                        (treeNode.Text.ToLower().Contains("phase")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();

                        errorTestPhase = false;
                    }

                    // The exception is kept rather than rethrown, so the reference and combination
                    // stages still run.
                    taskExceptions.Add(ex);
                }
            }

            bool errorRefMagnitude = false;
            bool errorRefPhase = false;
            IList<double[]> RefMagnitudePhasein = null;

            // The reference stage mirrors the test stage and reuses the same failure flags, which
            // the test cleanup has already reset to false.
            if (interferogramDataReference != null)
            {
                try
                {
                    #region Reference XAxis Calculation
                    // The x axis is built from the reference length only when the test stage did
                    // not build one.
                    if (xAxis == null)
                    {
                        try
                        {
                            xAxis = new double[interferogramDataReference.Length];
                            for (int i = 0; i < interferogramDataReference.Length; i++)
                            {
                                xAxis[i] = sweepStart + (i) * sweepIncr;
                            }
                        }
                        catch (Exception wx)
                        {
                            errorTestMagnitude = true;
                            errorTestPhase = true;

                            throw new Exception("Reference SNOM Spectrum calculation error. X-axis could not be calculated.", wx);
                        }
                    }
                    #endregion

                    #region Reference Spectra Calcuation

                    try
                    {
                        RefMagnitudePhasein = PlugInSnomSpectrum.CalculateSnomSpectrum(xAxis, interferogramDataReference, eWavenumberStart, eWavenumberEnd, dropSampleCount, zeroPadding, apodizationType, out wavenumberIncrActual, out bkFFT, out wavenumberStartActual,
                                CircularShiftType.AroundCenterBurst, 0, 0.0);

                        acqSpectra.WavenumberStartActual = wavenumberStartActual;
                        acqSpectra.WavenumberIncrActual = 1.0 / wavenumberIncrActual;
                    }
                    catch (Exception ex)
                    {
                        errorTestMagnitude = true;
                        errorTestPhase = true;
                        RefMagnitudePhasein = null;

                        throw new Exception("Reference Spectrum calculation error.", ex);
                    }
                    #endregion

                    if (acqSpectra.ShowRawSpectra)
                    {
                        #region Reference Raw Data Plot Creation
                        try
                        {
                            PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.RawReferenceMagnitude)), acqSpectra.RefMagnitudePlots, RefMagnitudePhasein[0], acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                        }
                        catch (Exception ex)
                        {
                            errorTestMagnitude = true;
                            throw new Exception("Reference Spectrum Magnitude plotting error.", ex);
                        }

                        try
                        {
                            PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.RawReferencePhase)), acqSpectra.RefPhasePlots, RefMagnitudePhasein[1], acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                        }
                        catch (Exception ex)
                        {
                            errorTestPhase = true;
                            throw new Exception("Reference SNOM Spectrum Phase plotting error.", ex);
                        }
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Here the deleted nodes are the raw reference ones, whose text contains
                    // "raw", "ref", and "magnitude" or "phase".
                    if (errorTestMagnitude)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((treeNode.Text.ToLower().Contains("raw")) &&
                                (treeNode.Text.ToLower().Contains("ref")) &&
                                    (treeNode.Text.ToLower().Contains("magnitude")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();

                        errorTestMagnitude = false;
                    }
                    if (errorTestPhase)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((treeNode.Text.ToLower().Contains("raw")) &&
                                (treeNode.Text.ToLower().Contains("ref")) &&
                                    (treeNode.Text.ToLower().Contains("phase")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();

                        errorTestPhase = false;
                    }

                    taskExceptions.Add(ex);
                }
            }

            // The point count comes from the test magnitude when present, and otherwise from the
            // reference magnitude.
            if ((testMagnitudePhaseinDeg != null) || (RefMagnitudePhasein != null))
            {
                acqSpectra.DataPoints = (testMagnitudePhaseinDeg ?? RefMagnitudePhasein)[0].Length;
            }

            #region Calculate SNOM Spectra
            // Give Both Magnitudes and Phases to Calculate SNOM spectra
            if (testMagnitudePhaseinDeg != null && RefMagnitudePhasein != null)
            {
                try
                {
                    try
                    {
                        // SNOM magnitude is test over reference, point by point; for example, 2.0
                        // / 4.0 gives 0.5. The reference array is indexed by test position.
                        PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.SnomMagnitude)), acqSpectra.AmplitudePlots, testMagnitudePhaseinDeg[0].Select((testMagnitude, index) => testMagnitude / RefMagnitudePhasein[0][index]).ToArray(), acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                    }
                    catch (Exception ex)
                    {
                        errorTestMagnitude = true;

                        throw new Exception("SNOM Spectrum Magnitude plotting error.", ex);
                    }

                    try
                    {
                        // SNOM phase is test minus reference, point by point; for example, 30
                        // minus 10 gives 20.
                        PlotSpectrum(acqSpectra.GetDataChannel(MakeDerivedDataSignal(acqChannel.DataSignal, DerivedWaveformType.SnomPhase)), acqSpectra.PhasePlots, testMagnitudePhaseinDeg[1].Select((testPhaseInRad, index) => testPhaseInRad - RefMagnitudePhasein[1][index]).ToArray(), acqSpectra.WavenumberStartActual, acqSpectra.WavenumberIncrActual);
                    }
                    catch (Exception ex)
                    {
                        errorTestPhase = true;

                        throw new Exception("SNOM Spectrum Phase plotting error.", ex);
                    }
                }
                catch (Exception ex)
                {
                    // Combination failures delete the non-raw magnitude or phase nodes, which are
                    // the SNOM plots.
                    if (errorTestMagnitude)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((!treeNode.Text.ToLower().Contains("raw")) &&
                                    (treeNode.Text.ToLower().Contains("magnitude")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();
                        errorTestMagnitude = false;
                    }
                    if (errorTestPhase)
                    {
                        foreach (TreeNode treeNode in spectraNode.Nodes)
                        {
                            if ((!treeNode.Text.ToLower().Contains("raw")) &&
                                    (treeNode.Text.ToLower().Contains("phase")))
                                collection.Add(treeNode);
                        }
                        DeleteNodes(collection);
                        collection.Clear();
                        errorTestPhase = false;
                    }

                    taskExceptions.Add(ex);
                }
            }
            else
            {
                // Without both results, every non-raw node is removed, because the ratio and
                // difference cannot be formed; raw nodes stay.
                foreach (TreeNode treeNode in spectraNode.Nodes)
                {
                    if (!treeNode.Text.ToLower().Contains("raw"))
                        collection.Add(treeNode);
                }
                DeleteNodes(collection);
                collection.Clear();
            }
            #endregion

            // All stage errors are reported together, after every stage has run and finished its
            // cleanup.
            if (taskExceptions.Count > 0)
                throw new AggregateException("Errors found while processing Spectrum: ", taskExceptions);
        }

        #endregion

        #region Spectra Tree

        /// <summary>
        /// Names each new spectrum "Spectrum n" from a counter shared by both overloads and
        /// incremented before use. With m_spectraCount at 4, the name is "Spectrum 5" and the
        /// counter becomes 5.
        /// </summary>
        private TreeNode SpectraTreeAdd(IRDocSpectra newSpectra)
        {
            string spectraName = string.Format(@"Spectrum {0}", ++m_spectraCount);
            return SpectraTreeAdd(newSpectra, spectraName);
        }

        private TreeNode SpectraTreeAdd(SNOMSpectra newSpectra)
        {
            string spectraName = string.Format(@"Spectrum {0}", ++m_spectraCount);
            return SpectraTreeAdd(newSpectra, spectraName);
        }

        #endregion
    }
}
