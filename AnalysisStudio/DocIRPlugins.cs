/*
 * Extends the DocIR document with the nanoIR spectrum acquisition flow, helpers for its spectra
 * tree and handlers for spectrum selection and background options. An acquisition starts in
 * m_rtManager_IRACQBegin, which builds an IRDocSpectra and its tree node and keeps them in
 * m_acqSpectra and m_acqNode. m_rtManager_RxCoAverageData then turns each incoming ring-down into
 * a deflection map row and one new point on every channel plot, using zero offsets averaged over
 * the pre-rings. m_rtManager_ScanComplete or m_rtManager_AbortRequest trims the wavenumber range
 * to the points actually received, loads the node, clears both fields and re-enables the tree. The
 * tree helpers find channel nodes and spectra from a WaveformPlot or a data signal name, and the
 * selection handler highlights the chosen plots and fills the property view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Plot;
using Lorvovia.AFMAutomation;
using Lorvovia.Data;
using Lorvovia.Config;

namespace AnalysisStudio
{
	public partial class DocIR : DocAXD,
		AnalysisStudio.NanoIR.INanoIRConsumer, AnalysisStudio.SNOM.IPointSpectraConsumer, AnalysisStudio.SNOM.ISNOMConsumer, AnalysisStudio.BroadbandFTIR.IOpusDataConsumer,
		AnalysisStudio.SNOM.ISNOMBroadbandConsumer
	{
        /// <summary>
        /// Duplicate an Opus FTIR spectra tree node
        /// </summary>
        /// <param name="node">node to duplicate</param>
        /// <returns>new node</returns>
        private TreeNode DuplicateOpuSTIRSpectraNode(TreeNode node)
        {
            // TreeNode.Clone copies the whole subtree, so the children are cleared and only this
            // single node is kept; the Tag is then set to the result of the spectrum's own Clone
            // instead of the source node's object.
            TreeNode newNode = (TreeNode)node.Clone();
            newNode.Nodes.Clear();
            newNode.Tag = (node.Tag as AnalysisStudio.NanoIR.OpusFtirSpectrum).Clone();
            return newNode;
        }

        /// <summary>
        /// Duplicate a SNOM spectra tree node
        /// </summary>
        /// <param name="node">node to duplicate</param>
        /// <returns>new node</returns>
        private TreeNode DuplicateSNOMSpectraNode(TreeNode node)
        {
            // Same pattern as the Opus duplicate: the cloned subtree's children are removed and
            // the Tag becomes a clone of the SNOMSpectraCommon object.
            TreeNode newNode = (TreeNode)node.Clone();
            newNode.Nodes.Clear();
            newNode.Tag = (node.Tag as SNOMSpectraCommon).Clone();
            return newNode;
        }

        /// <summary>
        /// Clone/spawn the entire tree of this document to return a new Node
        /// </summary>
        /// <param name="srcNode"> srcNode to copy from</param>
        /// <returns>A new node with a copy of the source tree</returns>
        private TreeNode CloneTree(TreeNode srcNode)
        {
            // Uses this document as the source, so callers copying within one document need not
            // pass it.
            return CloneTree(srcNode, this);
        }


        /// <summary>
        /// Clone/spawn the entire tree of this document to return a new Node
        /// </summary>
        /// <param name="srcNode">The node whose children will be cloned</param>
        /// <param name="srcDoc">The source AXD document</param>
        /// <returns>A new node with a copy of the source tree</returns>
        private TreeNode CloneTree(TreeNode srcNode, DocIR srcDoc)
        {
            // make a copy of root
            TreeNode node = DuplicateNode(srcNode, srcDoc);

            // for each child within the source node
            foreach (TreeNode src in srcNode.Nodes)
            {
                // clone the node recursively
                TreeNode child = CloneTree(src, srcDoc);

                // if the clone is valid, add it.
                if (child != null)
                {
                    // Children are rebuilt depth-first through DuplicateNode, and any child whose
                    // copy comes back null is left out, together with its whole subtree.
                    node.Nodes.Add(child);
                }
            }

            // return the new node
            return node;
        }

		#region Spectra tree code

        /// <summary>
        /// Removes the nodes from the tree first, then ReloadSpectra rebuilds the graph from what
        /// remains.
        /// </summary>
        private void Delete(SignalNodeCollection nodes)
		{
            // Deleting the nodes before the reload matters, since the reload works from the tree's
            // current contents.
            m_tvSpectra.DeleteNodes(nodes);
            this.ReloadSpectra();
		}

        /// <summary>
        /// Chooses the property view from the map's tags: an "IRWavenumber" tag wins over a
        /// "SNOMWavenumber" tag, and a map with neither gets the plain HeightMapPropertyView.
        /// </summary>
        private HeightMapPropertyView SelectPropertyView(PlotObjectHeightMap obj)
        {
            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "IRWavenumber")) != null)
            {
                return new IRHeightMapPropertyView(obj);
                
            }
            else if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "SNOMWavenumber")) != null)
            {
                return new SNOMHeightMapPropertyView(obj);
            }

            return new HeightMapPropertyView(obj);
        }

        private bool IsChannelVisible(string channel)
		{
            return this.ctrlChannelVisibility.IsChannelVisible(channel);
		}

		/// <summary>
		/// Searches every root of the spectra tree in order and returns the first node whose plot
		/// is the given object, or null if none matches.
		/// </summary>
		private TreeNode NodeByPlot(NationalInstruments.UI.WaveformPlot plot)
		{
            foreach (TreeNode node in m_tvSpectra.Nodes)
			{
                TreeNode result = NodeByPlot(node, plot);
                if (result != null)
                {
                    return result;
                }
			}

            return null;
		}

        /// <summary>
        /// Depth-first search from curNode; only WAVEFORM, SPECTRACHANNEL, OPUSChannel and
        /// SNOMChannel nodes are compared, and the comparison is by reference against the node's
        /// WaveformPlot tag.
        /// </summary>
        private TreeNode NodeByPlot(TreeNode curNode, NationalInstruments.UI.WaveformPlot plot)
		{
        	if (curNode != null)
			{
				switch (GetNodeType(curNode))
				{
                    case SignalTreeNodeType.WAVEFORM:
                    case SignalTreeNodeType.SPECTRACHANNEL:
                    case SignalTreeNodeType.OPUSChannel:
					case SignalTreeNodeType.SNOMChannel:
						if ((NationalInstruments.UI.WaveformPlot)curNode.Tag == plot)
						{
							return curNode;
						}
						break;
				}
			}

        	// Nodes of other types (spectrum nodes, for instance) are not matched themselves, but
        	// their children are still searched.
        	foreach (TreeNode childNode in curNode.Nodes)
        	{
                TreeNode result = NodeByPlot(childNode, plot);
        		if (result != null)
        		{
        			return result;
        		}
        	}
        	return null;
		}

		/// <summary>
		/// A channel node sits under its spectrum node, so the parent's Tag is the spectrum that
		/// owns the plot; null comes back when the plot has no node or its node is a root.
		/// </summary>
		private object SpectrumByPlot(NationalInstruments.UI.WaveformPlot plot)
		{
			TreeNode node = NodeByPlot(plot);
			if (node != null && node.Parent != null)
			{
				return node.Parent.Tag;
			}
			return null;
		}

		/// <summary>
		/// Looks only at the direct children in the given collection, not deeper, and matches a
		/// SPECTRACHANNEL node whose plot carries the channel's DataSignal string as its Tag.
		/// </summary>
		private TreeNode GetPlotNode(TreeNodeCollection nodes, DataChannel channel)
		{
			foreach (TreeNode node in nodes)
			{
				if (SignalTreeNodeType.SPECTRACHANNEL == GetNodeType(node))
				{
                    if (node.Tag is NationalInstruments.UI.WaveformPlot)
                    {
                        object plotTag = ((NationalInstruments.UI.WaveformPlot)node.Tag).Tag;
                        if (plotTag != null && plotTag is string && (string)plotTag == channel.DataSignal)
                        {
                            if (node.Tag != null)
                            {
                                return node;
                            }
                        }
                    }
				}
			}
			return null;
		}

		/// <summary>
		/// Null-tolerant: a null node, or a node whose Tag is not a WaveformPlot, gives null.
		/// </summary>
		private NationalInstruments.UI.WaveformPlot GetNodePlot(TreeNode plotNode)
		{
            if (plotNode != null)
            {
                return plotNode.Tag as NationalInstruments.UI.WaveformPlot;
            }
			
            return null;
        }

		/// <summary>
		/// Composes GetPlotNode and GetNodePlot, so a channel with no matching node yields null
		/// rather than throwing.
		/// </summary>
		private NationalInstruments.UI.WaveformPlot GetPlot(TreeNodeCollection nodes, DataChannel channel)
		{
			return GetNodePlot(GetPlotNode(nodes, channel));
		}

		/// <summary>
		/// The data signal name is stored in the plot's own Tag; a null plot gives an empty string,
		/// while a plot whose Tag is not a string gives null.
		/// </summary>
		private string GetPlotDataSignal(NationalInstruments.UI.WaveformPlot plot)
		{
			if (plot != null)
			{
				return plot.Tag as string;
			}
			return string.Empty;
		}

		/// <summary>
		/// Lazily yields the direct children whose Tag is a WaveformPlot; grandchildren are not
		/// visited.
		/// </summary>
		private IEnumerable<TreeNode> PlotNodes(TreeNode spectrumNode)
		{
			foreach (TreeNode node in spectrumNode.Nodes)
			{
				if (node.Tag is NationalInstruments.UI.WaveformPlot)
				{
					yield return node;
				}
			}
		}

		/// <summary>
		/// Filters the same child plot nodes down to one node type, for example only SPECTRACHANNEL
		/// nodes.
		/// </summary>
		private IEnumerable<TreeNode> PlotNodes(TreeNode spectrumNode, SignalTreeNodeType nodeType)
		{
			return PlotNodes(spectrumNode).Where(node => GetNodeType(node) == nodeType);
		}

		#endregion

		#region document events

        private void DocIR_Load(object sender, EventArgs e)
        {
			// Views are set up once, when the form loads.
			this.InitializeViews();
        }

        private void DocIR_Enter(object sender, EventArgs e)
        {
			// Entering the document restores the property view for the object that was last shown.
			this.LoadLastObjectIntoPropertyView();
		}

        private void DocIR_Leave(object sender, EventArgs e)
        {
		}

		#endregion

		#region Processor events

        private void m_rtManager_EnableControls()
        {
        }


        private void m_rtManager_DisableControls(object sender, DisableControlsEventArgs e)
        {
        }

        /// <summary>
        /// Prepares a new spectrum when an IR acquisition starts; background collection is skipped
        /// so the background sweep never creates a document spectrum.
        /// </summary>
        private void m_rtManager_IRACQBegin(double startWaveNum, double endWaveNum, int numPts)
        {
            if (m_rtManagerNanoIR.IRCollectingBackground)
            {
                return;
            }

            this.Dirty = true;

            // Both split panels are expanded so the spectra graph and tree are visible during the
            // sweep.
            splitContainer1.Panel1Collapsed = false;
            splitContainer2.Panel1Collapsed = false;

            //
            // setup for new spectra
            //
            foreach (NationalInstruments.UI.WaveformPlot plot in m_graphSpectra.Plots)
            {
                // Existing plots and Y axes are hidden so only the incoming spectrum is shown
                // while it grows.
                plot.Visible = false;
            }

            foreach (NationalInstruments.UI.Axis axis in m_graphSpectra.YAxes)
            {
                axis.Visible = false;
            }

            // The deflection map is sized from the point count and the configured sample size;
            // each received point later fills one row of it.
            MapData deflMap = CreateSpectraChannelMap(startWaveNum, endWaveNum, numPts, m_rtManagerNanoIR.IR6455Config.SampleSize);
            deflMap.DataType = "Deflection";
            // The FFT map is created with a fixed minimal size of two by two.
            MapData fftMap = CreateSpectraChannelMap(startWaveNum, endWaveNum, 2, 2);
            fftMap.DataType = "DeflectionFFT";

            //
            // make a copy of the background spectrum in the current project
            //
            AddBackground(m_rtManagerNanoIR.IRBackground);

            //
            // defaults for incremental acquisition
            //
            IRDocSpectra spectra = new IRDocSpectra();
            // Acquisition settings are copied into the spectrum now, so later changes on the
            // manager do not alter this record.
            spectra.DataPoints = numPts;
            spectra.SampleSize = m_rtManagerNanoIR.IR6455Config.SampleSize;
            spectra.SampleRate = m_rtManagerNanoIR.IR6455Config.SampleRateValue();
            spectra.CoAverages = m_rtManagerNanoIR.IRCoAverages;
            spectra.StartWavenumber = startWaveNum;
            spectra.EndWavenumber = endWaveNum;
            var probeLocation = m_rtDirector.AFM.GetAbsoluteProbeLocation();
            spectra.Location.X = probeLocation.X;
            spectra.Location.Y = probeLocation.Y;
            spectra.DeflectionMap = deflMap;
            spectra.FFTMap = fftMap;
            spectra.BackgroundID = m_rtManagerNanoIR.IRBackground.ID;
            spectra.BackgroundFileName = m_rtManagerNanoIR.IRBackground.FileName;
            spectra.BackgroundOption = ConfigFileNanoIR.Config.backgroundOption;
            // These per-point arrays are indexed by curPt while data arrives, so they must hold
            // numPts entries.
            spectra.Attenuation = new double[numPts];
            spectra.BeamShapeFactor = new double[numPts];
            spectra.DigitalGain = m_rtManagerNanoIR.IRDeflGain;
            spectra.BandPassEnabled = m_rtManagerNanoIR.BandPassEnabled;
            spectra.PowerMaximizerEnabled = m_rtManagerNanoIR.PowerMaximizerEnabled;
            spectra.Channels = m_rtManagerNanoIR.IRDefaultChannels;
            spectra.Dirty = true;

            // One frequency window entry is copied from each search window currently defined on
            // the nanoIR controls; the pre-ring and peak-to-peak code later reads FreqWindows[0],
            // so at least one window is expected.
            spectra.FreqWindows.Clear();
            foreach (AnalysisStudio.NanoIR.FrequencySearchWindow frequencyWindow in Program.TheMainForm.GetNanoIRControls().FrequencySearchWindows)
            {
                SpectrumFrequencyWindowData windowData = new SpectrumFrequencyWindowData();

                windowData.FrequencySearchLocation = frequencyWindow.Center;
                windowData.FrequencySearchWidth = frequencyWindow.Width;

                spectra.FreqWindows.Add(windowData);
            }

            //
            // Rotary Polarization
            //
            spectra.Polarization = null;
            // Optional hardware fields stay null when the hardware lacks the feature; the motor
            // position array is only allocated when the rotary polarizer is enabled, and data
            // handling checks it for null.
            spectra.RotaryPolarizerMotorPosition = null;
            if (m_rtManagerActuators.IRRotaryPolarizerEnabled)
            {
                spectra.Polarization = m_rtManagerNanoIR.RotaryPolarization;
                spectra.RotaryPolarizerMotorPosition = new double[numPts];
            }

            spectra.PulseRate = null;
            if (m_rtManagerNanoIR.IRSupportsPulseRate)
            {
                spectra.PulseRate = m_rtManagerNanoIR.PulseRate;
            }

            spectra.DutyCycle = null;
            if (m_rtManagerNanoIR.IRSupportsDutyCycle)
            {
                spectra.DutyCycle = m_rtManagerNanoIR.DutyCycle;
            }

            spectra.PulseWidth = null;
            if (m_rtManagerNanoIR.IRSupportsPulseWidth)
            {
                spectra.PulseWidth = m_rtManagerNanoIR.PulseWidth;
            }

            //
            // Focus Pos
            //
            spectra.OAPFocusPos = null;
            if (m_rtManagerActuators.IRHasOAPFocus)
            {
                spectra.OAPFocusPos = m_rtManagerActuators.IROAPFocusGetDisplayValue();
            }

            // One zero-offset record is created per acquisition channel; its accumulators are
            // filled during the pre-rings and averaged at the first real point.
            spectra.GenericZero = new List<SpectrumChannelZero>();
            foreach (DataChannel channel in Program.TheMainForm.GetNanoIRControls().Settings.AcqChannels)
            {
                spectra.GenericZero.Add(new SpectrumChannelZero(channel));
            }

            foreach (SpectrumChannelZero spectrumZero in spectra.GenericZero)
            {
                // ZI and compound channels are subscribed here, before any pre-ring calls sample
                // them through the AFM.
                ZIChannel zi = spectrumZero.Channel as ZIChannel;
                if (zi != null)
                {
                    zi.Subscribe();
                }

                CompoundChannel cc = spectrumZero.Channel as CompoundChannel;
                if (cc != null)
                {
                    cc.Subscribe();
                }
            }

            // Resets the acquisition state that m_rtManager_RxCoAverageData and the completion
            // handlers rely on; m_acqDataPoints counts only points actually written.
            m_acqSpectra = spectra;
            this.pointsAcquired.Clear();
            this.currentCoAvgIndex.Clear();
            m_acqDataPoints = 0;

            // The new spectrum gets its tree node now, so its channel plots exist before the first
            // data point arrives.
            m_acqNode = this.SpectraTreeAdd(spectra);

            m_tvSpectra.SelectNode(m_acqNode);

            this.ClearPropertyView();

            // The tree stays disabled until m_rtManager_ScanComplete or m_rtManager_AbortRequest
            // re-enables it, keeping the user from changing the acquisition node mid-sweep.
            m_tvSpectra.Enabled = false;
        }

        /// <summary>
        /// Handles one co-averaged ring-down for a single data point: negative curPt values are
        /// pre-rings used for zero offsets, and curPt of zero or more writes a map row and appends
        /// one point to each channel plot.
        /// </summary>
        private void m_rtManager_RxCoAverageData(
            Lorvovia.Ir6455Usb.CoAverageChannel channel,
            int curPt,
            double[] data,
            double wavenumber)
        {
            // Data arriving after an acquisition reset is ignored entirely.
            if (m_rtManagerNanoIR.IsIRACQReset)
            {
                return;
            }

            this.Dirty = true;

            // Graph updates are batched and zoom/pan suspended; both are restored after the try
            // block, which still runs after an error because the catch shows the message and
            // swallows it.
            m_graphSpectra.BeginUpdate();
            m_graphSpectra.SuspendZoomPan = true;
            try
            {
                if (channel == Lorvovia.Ir6455Usb.CoAverageChannel.IRREF && m_acqSpectra != null)
                {
                    if (curPt < 0)
                    {
                        // The pre-ring whose index equals minus the configured count starts the
                        // zero accumulation; for example with three pre-rings, curPt -3 resets the
                        // offsets and sets m_numPreRings to 3, then -3, -2 and -1 each add to the
                        // sums.
                        if (curPt == -m_rtManagerNanoIR.IR6455Config.NumberOfPreRings)
                        {
                            // clear zeroes memory
                            this.ResetAcqZeroOffsets();

                            m_numPreRings = 0 - curPt;
                        }

                        // accumulate all zero values during pre-rings
                        m_accumPeakZero += this.CalculateSpectrumValue(data, "ringpeaktopeak", m_acqSpectra, 1.0, 1.0, m_acqSpectra.FreqWindows[0]);
                        m_accumPeakIZero += this.CalculateSpectrumValue(data, "peakofintegral", m_acqSpectra, 1.0, 1.0, m_acqSpectra.FreqWindows[0]);

                        foreach (var indices in m_acqSpectra.GenericZero)
                        {
                            // channel zeros are in AFM voltage units
                            indices.accumZero += Lorvovia.Metric.DataValue.Convert(m_rtDirector.AFM.SampleChannel(indices.Channel), indices.DataChannel.Prefix, Lorvovia.Metric.Prefix.none); 
                        }

                        foreach (SpectrumFrequencyWindowData window in m_acqSpectra.FreqWindows)
                        {
                            window.accumAmpZero += CalculateSpectrumValue(data, "ringfreqamplitude", m_acqSpectra, 1.0, 1.0, window);
                            window.accumRMSZero += CalculateSpectrumValue(data, "rms", m_acqSpectra, 1.0, 1.0, window);
                            window.accumFreqRMSZero += CalculateSpectrumValue(data, "ringfreqrms", m_acqSpectra, 1.0, 1.0, window);
                        }
                    }
                    else
                    {
                        // At the first real point the sums are divided by the pre-ring count; for
                        // example peak zero sums of 0.3 over 3 pre-rings give PeakZero 0.1. When
                        // no pre-ring was counted this averaging is skipped.
                        if (curPt == 0 && m_numPreRings > 0)
                        {
                            // average zero values before starting with updated zeros for the remainder of acq
                            m_acqSpectra.PeakZero = m_accumPeakZero / m_numPreRings;
                            m_acqSpectra.PeakIZero = m_accumPeakIZero / m_numPreRings;

                            foreach (var indices in m_acqSpectra.GenericZero)
                            {
                                indices.Zero = indices.accumZero / m_numPreRings;
                            }

                            for (int i = 0; i < m_acqSpectra.FreqWindows.Count; ++i)
                            {
                                m_acqSpectra.FreqWindows[i].AmpZero = m_acqSpectra.FreqWindows[i].accumAmpZero / m_numPreRings;
                                m_acqSpectra.FreqWindows[i].RMSZero = m_acqSpectra.FreqWindows[i].accumRMSZero / m_numPreRings;
                                m_acqSpectra.FreqWindows[i].FreqRMSZero = m_acqSpectra.FreqWindows[i].accumFreqRMSZero / m_numPreRings;
                            }
                        }

                        LogLine(String.Format("RX Data: channel={0}, curPt={1}, data.Length={2}, wavenumber={3}", 
                            channel, curPt, data == null ? 0 : data.Length, wavenumber));

                        // copy spectrum to buffer
                        int n = data == null || 0 == data.Length ? 0 : data.Length;
                        MapData map = m_acqSpectra.DeflectionMap;
                        {
                            // Data longer than the map's row is skipped entirely, including the
                            // plot updates and the point count; shorter data is padded with NaN.
                            if (map != null && map.Columns >= n)
                            {
                                // Rows are filled from the bottom: with 100 rows, curPt 0 writes
                                // row 99 and curPt 99 writes row 0.
                                int index = (map.Rows - curPt - 1) * map.Columns;
                                for (int i = 0; i < n; ++i)
                                {
                                    map.Data[index + i] = (float)data[i];
                                }
                                for (int i = n; i < map.Columns; ++i)
                                {
                                    map.Data[index + i] = float.NaN; // do not exaggerate min/max
                                }

                                // The background scale at this wavenumber is forced to 1.0 when
                                // background correction is off, and further multiplied by the beam
                                // shape factor when the beam shape integral option is chosen.
                                double bkScale = m_rtManagerNanoIR.IRBackground.Scale(wavenumber);
                                if (ConfigFileNanoIR.BackgroundOption.Off == ConfigFileNanoIR.Config.backgroundOption)
                                {
                                    bkScale = 1.0;
                                }
                                LogLine(String.Format("bkScale={0}", bkScale));

                                // get the laser power (for attenuation scaling).
                                // the real time laser control (i.e.. laser is power stabilized) will set the
                                // QCLAttenuationRelative property that the real time actuators (actuators) will
                                // use for the Laser Power return value.
                                //
                                var laserPower = m_rtManagerActuators.IRHasAttenuationControl ? m_rtManagerNanoIR.GetLaserPower() : 1.0;
                                LogLine(String.Format("laserPower={0}", laserPower));

                                // The return value from GetStagePowerScaleFactor is the tuning curve percentage.
                                // The data is scaled by the inverse of the current tuning curve percentage to
                                // prevent correlation errors; a percentage of 0 leaves the scale at 1.0.
                                //
                                double laser_scale = m_rtManagerNanoIR.IRLaser.LaserCtrl.GetStagePowerScaleFactor(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetHardwareWavenumber(wavenumber));
                                // For example a tuning curve value of 0.5 gives an adjustment of
                                // 2.0, so a laser power of 0.8 is stored as attenuation 1.6.
                                double ATTENUATION_ADJUST = laser_scale == 0 ? 1.0 : 1.0 / laser_scale;
                                LogLine(string.Format("laser_scale={0}, adjust={1}, spectra_atten={2}", 
                                    laser_scale, ATTENUATION_ADJUST, (laserPower * ATTENUATION_ADJUST)));

                                // save attenuation to calculate attenuation (which is relative power - 1 (i.e. for visualization as an offset))
                                // since channels can be scaled by attenuation.
                                m_acqSpectra.Attenuation[curPt] = laserPower * ATTENUATION_ADJUST;
                                
                                // attenuation to scale the data
                                double attenScale = this.AttenuationScale(m_acqSpectra.Attenuation, curPt);
                                LogLine(string.Format("attenScale={0}", attenScale));

                                // The beam shape factor is stored for every point, even when the
                                // background option does not use it.
                                m_acqSpectra.BeamShapeFactor[curPt] = m_rtManagerNanoIR.IRLaser.LaserCtrl.GetBeamShapeFactor(wavenumber);

                                if (ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral == ConfigFileNanoIR.Config.backgroundOption)
                                {
                                    bkScale *= m_acqSpectra.BeamShapeFactor[curPt];
                                    LogLine(String.Format("bkScale adjusted for beam shape integral: bkScale={0}", bkScale));
                                }

                                if (m_acqSpectra.RotaryPolarizerMotorPosition != null)
                                {
                                    // Motor position is recorded only when the array was allocated
                                    // at acquisition start.
                                    m_acqSpectra.RotaryPolarizerMotorPosition[curPt] = m_rtManagerActuators.GetRotaryPolarizerMotorPosition();
                                }

                                // Finds the largest lock-in time constant among this spectrum's
                                // channels so sampling waits until every lock-in has settled; for
                                // example 0.1 s and 0.3 s give a 0.3 s wait, and no lock-in
                                // channels give no wait.
                                Double max_time_constant = 0;

                                // Update Graph
                                foreach (TreeNode node in m_acqNode.Nodes)
                                {
                                    if (GetNodeType(node) == SignalTreeNodeType.SPECTRACHANNEL)
                                    {
                                        NationalInstruments.UI.WaveformPlot plot = (NationalInstruments.UI.WaveformPlot)node.Tag;
                                        string chanStr = plot.Tag as string;

                                        // Get the zero even if not needed
                                        SpectrumChannelZero zero = this.m_acqSpectra.GenericZero.Find(z => chanStr == z.DataSignal);
                                        if (zero != null)
                                        {
                                            if (zero.DataChannel.IsLorvoviaLockin1Channel)
                                            {
                                                double timeConstant = this.m_rtDirector.NanoIR.IR6455.lockinGetTimeConstant(Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_0);
                                                if (timeConstant > max_time_constant)
                                                {
                                                    max_time_constant = timeConstant;
                                                }
                                            }

                                            if (zero.DataChannel.IsLorvoviaLockin2Channel)
                                            {
                                                double timeConstant = this.m_rtDirector.NanoIR.IR6455.lockinGetTimeConstant(Lorvovia.Ir6455Usb.LOCKIN.LOCKIN_1);
                                                if (timeConstant > max_time_constant)
                                                {
                                                    max_time_constant = timeConstant;
                                                }
                                            }

                                            if (zero.DataChannel.IsZI && this.m_rtDirector.SNOM.Lockin != null)
                                            {
                                                double timeConstant = this.m_rtDirector.SNOM.Lockin.TimeConstant;
                                                if (timeConstant > max_time_constant)
                                                {
                                                    max_time_constant = timeConstant;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Blocks the calling thread for that many seconds before any
                                // channel is sampled.
                                Thread.Sleep(TimeSpan.FromSeconds(max_time_constant));

                                foreach (TreeNode node in m_acqNode.Nodes)
                                {
                                    if (GetNodeType(node) == SignalTreeNodeType.SPECTRACHANNEL)
                                    {
                                        NationalInstruments.UI.WaveformPlot plot = (NationalInstruments.UI.WaveformPlot)node.Tag;
                                        string chanStr = plot.Tag as string;

                                        // Only channels that need background scaling get bkScale;
                                        // the rest use 1.0.
                                        double scale = DataChannels.IR.ChannelRequiresBackgroundScale(chanStr) ? bkScale : 1.0;

                                        // Get the zero even if not needed
                                        SpectrumChannelZero zero = this.m_acqSpectra.GenericZero.Find(z => chanStr == z.DataSignal);

                                        double y = 0;
                                        // Channels bound to a frequency search window are computed
                                        // from the ring-down within that window; other channels
                                        // fall through the named cases below.
                                        if (m_acqSpectra.FreqWindowDictionary.ContainsKey(node))
                                        {
                                            // calculate waveform bounded by search window for channel
                                            SpectrumFrequencyWindowData window = m_acqSpectra.FreqWindowDictionary[node];
                                            y = CalculateSpectrumValue(data, chanStr, m_acqSpectra, scale, attenScale, window);
                                        }
                                        else
                                        {
                                            if (chanStr == "attenuation") // attenuation
                                            {
                                                y = this.Attenuation(m_acqSpectra.Attenuation, curPt);
                                            }
                                            else if (chanStr == "background") // background
                                            {
                                                // The background channel shows the inverse of the
                                                // scale, for example a scale of 0.5 plots 2.0; a
                                                // zero scale plots 0 rather than dividing by zero.
                                                y = 0 == scale ? 0 : 1.0 / scale;
                                            }
                                            else if (chanStr == "ringpeaktopeak") // peak to peak
                                            {
                                                SpectrumFrequencyWindowData window = m_acqSpectra.FreqWindows[0];
                                                y = CalculateSpectrumValue(data, chanStr, m_acqSpectra, scale, attenScale, window);
                                            }
                                            else if (zero != null)
                                            {
                                                // Ordinary channels are sampled from the AFM,
                                                // converted to unprefixed units, then have the
                                                // pre-ring zero removed and are scaled by
                                                // attenuation and background, except phase and
                                                // frequency channels, which stay as sampled.
                                                y = Lorvovia.Metric.DataValue.Convert(m_rtDirector.AFM.SampleChannel(zero.Channel), zero.DataChannel.Prefix, Lorvovia.Metric.Prefix.none);

                                                // channel zero'd values are in AFM voltage units, so we need to put them back to raw units
                                                if (!zero.DataChannel.IsPhaseChannel && !zero.DataChannel.IsFrequencyChannel)
                                                {
                                                    y -= zero.Zero;
                                                    y *= System.Math.Abs(this.AttenuationScale(m_acqSpectra.Attenuation, curPt));
                                                    y *= scale;
                                                }
                                            }
                                            else
                                            {
                                                LogLine(String.Format("error! no calculation took place for '{0}'", chanStr));
                                            }
                                        }

                                        if (chanStr != "powermeter") // power Meter = wavenumber dependent acq
                                        {
                                            // The first point clears the plot and starts it again,
                                            // and later points append, so plot order follows
                                            // arrival order.
                                            if (curPt == 0)
                                            {
                                                plot.ClearData();
                                                plot.PlotY(y);
                                            }
                                            else
                                            {
                                                plot.PlotYAppend(y);
                                            }

                                            // Visibility follows the channel visibility control on
                                            // every update.
                                            plot.Visible = this.IsChannelVisible(chanStr);
                                        }
                                    }
                                }
                                // Counts only points that were written into the map; the
                                // completion handlers use this to trim the range.
                                m_acqDataPoints++;
                            }
                        }
                    }
                }

                // Power meter readings arrive on their own channel and update only the
                // "powermeter" plot, with the same clear-then-append rule.
                if (channel == Lorvovia.Ir6455Usb.CoAverageChannel.POWER_METER && m_acqSpectra != null)
                {
                    if (curPt >= 0)
                    {
                        // Update Graph
                        foreach (TreeNode node in m_acqNode.Nodes)
                        {
                            if (GetNodeType(node) == SignalTreeNodeType.SPECTRACHANNEL)
                            {
                                // same as the individual coaverage
                                NationalInstruments.UI.WaveformPlot plot = (NationalInstruments.UI.WaveformPlot)node.Tag;
                                string chanStr = plot.Tag as string;

                                if ("powermeter" == chanStr) //power meter channel 
                                {
                                    // the data is unmapped PTP 16 raw reading in this case
                                    double rawPTP = this.CalculatePeakToPeakAmplitude(data);

                                    // convert raw PTP to physical units
                                    double yView = this.m_rtManagerNanoIR.IR6455Config.PowerMeter.RawToUnits(rawPTP);

                                    if (curPt == 0)
                                    {
                                        plot.ClearData();
                                        plot.PlotY(yView);
                                    }
                                    else
                                    {
                                        plot.PlotYAppend(yView);
                                    }

                                    plot.Visible = IsChannelVisible(chanStr);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Spectrum ACQ error", null);
            }

            // Restores zoom/pan and ends the batched update, then rescales the axes to include the
            // new point.
            m_graphSpectra.SuspendZoomPan = false;
            m_graphSpectra.DoZoomPan();

            m_graphSpectra.EndUpdate();

            this.AutoScaleSpectraAxis();
        }


        /// <summary>
        /// Ends a completed sweep; background collection is ignored here as it was at start.
        /// </summary>
        private void m_rtManager_ScanComplete()
        {
            if (m_rtManagerNanoIR.IRCollectingBackground)
            {
                return;
            }

            this.Dirty = true;

            if (m_acqSpectra != null)
            {
                // correct the wavenumber range when aborting to keep spacing uniform
                if (m_acqDataPoints == 0)
                {
                    m_acqSpectra.EndWavenumber = m_acqSpectra.StartWavenumber;
                }
                else
                {
                    double spacing = (m_acqSpectra.EndWavenumber - m_acqSpectra.StartWavenumber) / (m_acqSpectra.DataPoints - 1);
                    m_acqSpectra.EndWavenumber = m_acqSpectra.StartWavenumber + (m_acqDataPoints - 1) * spacing;
                }
                m_acqSpectra.DataPoints = m_acqDataPoints;
            }

            if (m_acqNode != null)
            {
                // The spectrum is loaded from its node; RenderSpectra runs only when raw data is
                // not being kept.
                LoadSpectrum(m_acqNode);
                if (!m_rtManagerNanoIR.IRKeepRawData)
                {
                    RenderSpectra(m_acqNode);
                }
                m_tvSpectra.SelectNode(m_acqNode);
            }

            // Clearing both fields makes any late data call a no-op, since both data branches
            // check m_acqSpectra for null.
            m_acqNode = null;
            m_acqSpectra = null;

            m_tvSpectra.Enabled = true;

            this.ReloadSpectra();
            // After a completed scan the node is reselected, the graph reloaded and the document
            // auto-saved.
            AutoSaveDocument();
        }

		/// <summary>
		/// Same trimming and cleanup as a completed scan, but the acquisition node is not
		/// reselected, no auto-save runs and no background-collection check is made.
		/// </summary>
		private void m_rtManager_AbortRequest()
		{
            this.Dirty = true;

			if (m_acqSpectra != null)
			{
                // correct the wavenumber range when aborting to keep spacing uniform
                if (m_acqDataPoints == 0)
                {
                    m_acqSpectra.EndWavenumber = m_acqSpectra.StartWavenumber;
                }
                else
                {
                    double spacing = (m_acqSpectra.EndWavenumber - m_acqSpectra.StartWavenumber) / (m_acqSpectra.DataPoints - 1);
                    m_acqSpectra.EndWavenumber = m_acqSpectra.StartWavenumber + (m_acqDataPoints - 1) * spacing;
                }
                m_acqSpectra.DataPoints = m_acqDataPoints;
			}

			if (m_acqNode != null)
			{
				LoadSpectrum(m_acqNode);
                if (!m_rtManagerNanoIR.IRKeepRawData)
                {
                    RenderSpectra(m_acqNode);
                }
			}

			m_acqNode = null;
			m_acqSpectra = null;

			m_tvSpectra.Enabled = true;

            this.ReloadSpectra();
        }

		#endregion

		#region UI events

        /// <summary>
        /// Each background option handler marks the document dirty, but only the one whose option
        /// matches the configured backgroundOption marks all spectra dirty and reloads them, so an
        /// option change reprocesses the spectra once.
        /// </summary>
        private void m_rbBackgroundNormal_CheckedChanged(object sender, EventArgs e)
        {
            this.Dirty = true;

            if (ConfigFileNanoIR.BackgroundOption.Normal == ConfigFileNanoIR.Config.backgroundOption)
            {
				MakeSpectraDirty();
				ReloadSpectra();
            }
        }

        private void m_rbBackgroundOff_CheckedChanged(object sender, EventArgs e)
        {
            this.Dirty = true;

            if (ConfigFileNanoIR.BackgroundOption.Off == ConfigFileNanoIR.Config.backgroundOption)
            {
				MakeSpectraDirty();
				ReloadSpectra();
            }
        }

        private void m_rbBackgroundSmooth_CheckedChanged(object sender, EventArgs e)
        {
            this.Dirty = true;

            if (ConfigFileNanoIR.BackgroundOption.Smoothed == ConfigFileNanoIR.Config.backgroundOption)
            {
				MakeSpectraDirty();
				ReloadSpectra();
            }
        }

        private void m_rbBackgroundCorrelate_CheckedChanged(object sender, EventArgs e)
        {
            this.Dirty = true;

            if (ConfigFileNanoIR.BackgroundOption.Correlate == ConfigFileNanoIR.Config.backgroundOption)
            {
				MakeSpectraDirty();
				ReloadSpectra();
            }
        }

        private void m_rbBackgroundBeamShapeFactor_CheckedChanged(object sender, EventArgs e)
        {
            this.Dirty = true;

            if (ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral == ConfigFileNanoIR.Config.backgroundOption)
            {
				MakeSpectraDirty();
				ReloadSpectra();
            }
        }

		/// <summary>
		/// Highlights the selected spectra: all plot highlighting is cleared, then each selected
		/// spectrum node highlights its channel plots and each selected channel node highlights its
		/// own plot.
		/// </summary>
		private void m_tvSpectra_NodesSelected(SignalNodeCollection nodes)
		{
			m_graphSpectra.BeginUpdate();

			this.DeselectAllSpectra();

			if (nodes.Count > 0)
			{
				// The map selection is cleared only when something is selected; its markers are
				// then selected by the channel node names.
				m_map.Deselect();

				bool cursorAttached = false;

				foreach (TreeNode node in nodes)
				{
					switch (GetNodeType(node))
					{
						case SignalTreeNodeType.SPECTRA:
						case SignalTreeNodeType.SNOMSpectra:
                        case SignalTreeNodeType.OPUSSpectrum:
							foreach (TreeNode chanNode in node.Nodes)
							{
								switch (GetNodeType(chanNode))
								{
									case SignalTreeNodeType.WAVEFORM:
									case SignalTreeNodeType.SPECTRACHANNEL:
									case SignalTreeNodeType.SNOMChannel:
									case SignalTreeNodeType.OPUSChannel:
										NationalInstruments.UI.WaveformPlot plot = (NationalInstruments.UI.WaveformPlot)chanNode.Tag;
										
                                        plot.LineWidth = 2.0f;
										plot.AntiAliased = true;
										
                                        // The cursor attaches to the first visible plot met in
                                        // selection order and is not moved by later plots.
                                        if (!cursorAttached && plot.Visible)
										{
											m_spectraCursor.Plot = plot;
											cursorAttached = true;
										}
										m_map.SelectMarker(chanNode.Name);
										break;
								}
							}
							break;

						case SignalTreeNodeType.WAVEFORM:
						case SignalTreeNodeType.SPECTRACHANNEL:
						case SignalTreeNodeType.SNOMChannel:
                        case SignalTreeNodeType.OPUSChannel:
                            NationalInstruments.UI.WaveformPlot chanPlot = (NationalInstruments.UI.WaveformPlot)node.Tag;
							
                            chanPlot.LineWidth = 2.0f;
							chanPlot.AntiAliased = true;

							if (!cursorAttached && chanPlot.Visible)
							{
								m_spectraCursor.Plot = chanPlot;
								cursorAttached = true;
							}
						
                            m_map.SelectMarker(node.Name);
							break;
					}
				}
			}

			// A single selection fills the property view; none or several clear it.
			if (nodes.Count == 1)
			{
				LoadPropertyView(nodes[0]);
			}
			else
			{
				ClearPropertyView();
			}

			m_graphSpectra.EndUpdate();
		}
		#endregion
	}
}
