/*
 * Connects the IR document to the real-time and acquisition managers, moves plug-in data in and
 * out of its spectra tree and map control, passes interaction modes to both the spectra graph and
 * the map, and builds the saved document. Real-time handlers are loaded and unloaded under
 * m_captureEOFLock. While m_captureEOF is set, an unload is deferred through
 * m_unloadRTHandlersAfterCapture; acquisition handlers are guarded only by AcqEventsLoaded.
 * Plug-in output flows through SetPlugInData2: one-dimensional results create or update waveform
 * nodes in m_tvSpectra, and two-dimensional results go to m_map. ToAXD walks the same tree and map
 * to build a DocumentFileAXDIR, and ToGSF exports from the map.
 */
using Lorvovia.AXD;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using AnalysisStudio.Controls;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using NationalInstruments.DAQmx;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using AnalysisStudio.BroadbandFTIR;
using Lorvovia.Utilities;

#pragma warning disable CS0612

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, BroadbandFTIR.IOpusDataConsumer
    {
        /// <summary>
        /// Subscribes the control handlers and connects the map to the director. RTEventsLoaded
        /// stops a repeat call from attaching handlers twice. If a deferred unload is pending
        /// (m_unloadRTHandlersAfterCapture true), subscribing is also skipped, because the handlers
        /// were never detached. Clearing the flag afterwards cancels that pending unload. Example:
        /// an unload during capture sets the flag; a load before capture ends then leaves the
        /// handlers attached and the flag false.
        /// </summary>
        public override void LoadRTEventHandlers()
        {
            // UnloadRTEventHandlers takes the same lock, so the flag checks and handler changes of
            // the two methods cannot interleave.
            lock (m_captureEOFLock)
            {
                if (!m_unloadRTHandlersAfterCapture)
                {
                    if (RTEventsLoaded == false)
                    {
                        m_rtManagerNanoIR.EnableControls += new EnableControlsHandler(m_rtManager_EnableControls);
                        m_rtManagerNanoIR.DisableControls += new DisableControlsHandler(m_rtManager_DisableControls);

                        // The map receives the director, and EnableChanged is wired here, so the
                        // map is subscribed exactly as long as the real-time handlers are.
                        m_map.LoadRTManager(m_rtDirector);
                        m_map.EnableChanged += new AnalysisStudio.Controls.ControlMultiImageListMap.RulerClearButtonEnableChanged(m_map_EnableChanged);

                        RTEventsLoaded = true;
                    }
                }
                // Always Reset the Unload Flag
                m_unloadRTHandlersAfterCapture = false;
            }
        }

        /// <summary>
        /// While m_captureEOF is true, the handlers stay attached and only the request is recorded
        /// in m_unloadRTHandlersAfterCapture. Otherwise they are detached if loaded, and the flag
        /// is cleared.
        /// </summary>
        public override void UnloadRTEventHandlers()
        {
            lock (m_captureEOFLock)
            {
                if (!m_captureEOF)
                {
                    if (RTEventsLoaded)
                    {
                        // Removing with a freshly constructed delegate works because delegate
                        // equality compares the target object and the method. This therefore
                        // detaches the instance added in LoadRTEventHandlers.
                        m_rtManagerNanoIR.EnableControls -= new EnableControlsHandler(m_rtManager_EnableControls);
                        m_rtManagerNanoIR.DisableControls -= new DisableControlsHandler(m_rtManager_DisableControls);

                        // Reverses LoadRTManager and the EnableChanged subscription, pairing each
                        // removal with a step of the load path.
                        m_map.UnloadRTManager();
                        m_map.EnableChanged -= new AnalysisStudio.Controls.ControlMultiImageListMap.RulerClearButtonEnableChanged(m_map_EnableChanged);

                        RTEventsLoaded = false;
                    }
                    // Always Reset the Unload Flag
                    m_unloadRTHandlersAfterCapture = false;
                }
                else
                {
                    // Records the unload for later instead of detaching while the capture is still
                    // ending; a later LoadRTEventHandlers call clears this flag again.
                    m_unloadRTHandlersAfterCapture = true;
                }
            }
        }

        /// <summary>
        /// Register DocIR data targets with acquisition modules
        /// </summary>
        public override void LoadAcquisitionEventHandlers()
        {
            // AcqEventsLoaded keeps registrations and subscriptions one-to-one across repeated
            // calls; unlike the real-time path, this one takes no lock and has no deferral.
            if (!AcqEventsLoaded)
            {
                // RT Manager Zurich Acq register Doc as data target with the relevant acq manager
                m_rtDirector.NanoIR.RegisterDataTarget(this);
                // The document is registered with the NanoIR, SNOM and BroadbandFTIR managers;
                // UnloadAcquisitionEventHandlers unregisters the same three.
                m_rtDirector.SNOM.RegisterDataTarget(this);
                m_rtDirector.BroadbandFTIR.RegisterDataTarget(this);

                // The co-average, acquisition-begin, scan-complete and abort events are all taken
                // from m_rtManagerNanoIR, not from the director's SNOM or BroadbandFTIR managers.
                m_rtManagerNanoIR.RxCoAverageData += new NanoIR.RxCoAverageDataHandler(m_rtManager_RxCoAverageData);
                m_rtManagerNanoIR.IRACQBegin += new NanoIR.IRACQBeginHandler(m_rtManager_IRACQBegin);

                m_rtManagerNanoIR.ScanComplete += new ScanCompleteHandler(m_rtManager_ScanComplete);
                m_rtManagerNanoIR.AbortRequest += new AbortRequestHandler(m_rtManager_AbortRequest);
                AcqEventsLoaded = true;
            }
        }

        /// <summary>
        /// Unregister DocIR data targets with the acquisition modules
        /// </summary>
        public override void UnloadAcquisitionEventHandlers()
        {
            // Mirrors LoadAcquisitionEventHandlers step for step, so a load followed by an unload
            // leaves no registration or event subscription behind.
            if (AcqEventsLoaded)
            {
                // RT Manager Zurich Acq unregister Doc as data target with the relevant acq manager
                m_rtDirector.NanoIR.UnregisterDataTarget(this);
                m_rtDirector.SNOM.UnregisterDataTarget(this);
                m_rtDirector.BroadbandFTIR.UnregisterDataTarget(this);

                m_rtManagerNanoIR.RxCoAverageData -= new NanoIR.RxCoAverageDataHandler(m_rtManager_RxCoAverageData);
                m_rtManagerNanoIR.IRACQBegin -= new NanoIR.IRACQBeginHandler(m_rtManager_IRACQBegin);

                m_rtManagerNanoIR.ScanComplete -= new ScanCompleteHandler(m_rtManager_ScanComplete);
                m_rtManagerNanoIR.AbortRequest -= new AbortRequestHandler(m_rtManager_AbortRequest);
                AcqEventsLoaded = false;
            }
        }

        public override int GetRulerCount()
        {
            // The ruler count comes entirely from the map; the spectra graph adds nothing to it.
            return m_map.m_map_RulerCount();
        }

        /// <summary>
        /// Returns array of AFMChannelView dependent on rendering view
        /// </summary>
        public override AXDCollection<AFMChannelView> GetAFMChannelViews()
        {
            return m_map.ChannelViews;
        }

        /// <summary>
        /// Get the input plugin data for the Curves
        /// </summary>
        public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            // Collects data from every top-level spectra node first, then appends the map's data,
            // so tree entries come before map entries in the result. doUseGlobalCoordinates is
            // passed only to the map here.
            PlugInDataCollection ppd = new PlugInDataCollection();
            foreach (TreeNode node in m_tvSpectra.Nodes)
            {
                AddPlugInDataToList(node, ppd);
            }

            var mapData = m_map.GetAllPlugInData(doUseGlobalCoordinates);
            foreach (var data in mapData)
            {
                ppd.Add(data);
            }
            return ppd;
        }

        /// <summary>
        /// Updates and returns the data for the plugin
        /// </summary>
        public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            // Returns the m_plugInInput field after UpdatePlugInDataList has refreshed it;
            // SetPlugInData2 reads the same field when deciding whether to place spectra markers.
            UpdatePlugInDataList(doUseGlobalCoordinates);
            return m_plugInInput;
        }

        /// <summary>
        /// Sets the plugin data and adds a child with the data
        /// </summary>
        public override void SetPlugInData(PlugInDataCollection input)
        { 
            // The list of plots created by SetPlugInData2 is discarded here; callers that need
            // those plots call SetPlugInData2 directly.
            SetPlugInData2(input);
        }

        /// <summary>
        /// Applies each plug-in result in turn. A 1D item whose Reference matches an existing
        /// waveform node is replotted in place. An item with no match but a matching SrcReference
        /// becomes a copy of the source waveform inside a copy of its parent spectrum. 2D items go
        /// to the map. Only plots made by the copy path are returned. New spectrum nodes are
        /// selected at the end, and the map is reset.
        /// </summary>
        public IEnumerable<WaveformPlot> SetPlugInData2(PlugInDataCollection input)
        {
            List<WaveformPlot> plots = new List<WaveformPlot>();

            // Set before anything else, so input that ends up changing nothing still marks the
            // document as modified.
            Dirty = true;

            // list for grouping new waveforms
            SignalNodeCollection tnc = new SignalNodeCollection();

            // for each waveform
            foreach (PlugInData data in input)
            {
                // Any 1D item uncollapses the first panel of both split containers, even if that
                // item later matches no node and changes nothing else.
                if (data is PlugInData1D)
                {
                    splitContainer1.Panel1Collapsed = false;
                    splitContainer2.Panel1Collapsed = false;

                    // The Reference string is the name of an existing node. A null Reference, or
                    // no match, sends the item down the copy path below.
                    TreeNode tnSrc = data.Reference != null ? NodeByReference(data.Reference.ToString()) : null;
                    if (tnSrc == null)
                    {
                        // Without a matching Reference, the item is treated as new output derived
                        // from the node named by SrcReference. If that also matches nothing, the
                        // item is dropped without any message.
                        TreeNode srcTn = data.SrcReference != null ? NodeByReference(data.SrcReference.ToString()) : null;
                        if (srcTn != null)
                        {
                            // duplicate waveform
                            TreeNode tn = DuplicateNode(srcTn);
                            // The source waveform must have a parent, because the copy is placed
                            // inside a duplicate of that parent spectrum. For a top-level source,
                            // the duplicate is never added to the tree.
                            if (tn != null && srcTn.Parent != null)
                            {
                                // get reference
                                RemoveSpectraMarker(tn.Name);
                                // Any marker stored under the duplicate's current name is removed
                                // first, then the node is renamed to the Reference, so markers
                                // added below are keyed by the new name. With a null Reference,
                                // the old name is kept.
                                tn.Name = data.Reference != null ? data.Reference.ToString() : tn.Name;

                                // plot data
                                if (IsWaveform(tn))
                                {
                                    WaveformPlot wf = (WaveformPlot)tn.Tag;
                                    if (data is PlugInData1D)
                                    {
                                        // Start and increment come from the plug-in data; the
                                        // increment is the reciprocal of Resolution. For example,
                                        // Resolution 4 gives steps of 0.25. Resolution 0 gives an
                                        // infinite increment, since this is double division.
                                        wf.DefaultStart = ((PlugInData1D)data).Start;
                                        wf.DefaultIncrement = 1.0 / ((PlugInData1D)data).Resolution;
                                    }
                                    wf.PlotY(((PlugInData1D)data).Data);
                                    // After plotting, the plot's own Tag is replaced with the
                                    // item's DataType.
                                    wf.Tag = data.DataType;
                                                                       
                                    // A SNOM parent resolves the data channel through its own
                                    // spectrum; any other parent uses the document-level
                                    // GetDataChannel. Either channel then supplies the new plot's
                                    // y axis.
                                    if (srcTn.Parent != null && srcTn.Parent.Tag is SNOMSpectraCommon)
                                    {
                                        SNOMSpectraCommon spectrum = (SNOMSpectraCommon)srcTn.Parent.Tag;
                                        DataChannel dataChannel = spectrum.GetDataChannel(data.DataType);
                                        wf.YAxis = ObtainYAxis(dataChannel);
                                    }
                                    else
                                    {
                                        DataChannel dataChannel = GetDataChannel(data.DataType);
                                        wf.YAxis = ObtainYAxis(dataChannel);
                                    }
                                                                        
                                    plots.Add(wf);

                                    // add waveform to new collection
                                    TreeNode tnDup = DuplicateNode(srcTn.Parent);
                                    // The parent spectrum is duplicated and emptied, so the new
                                    // spectrum node contains only the one new waveform node.
                                    tnDup.Nodes.Clear();

                                    // add spectra if it doesn't already exist as a node
                                    if (IsSpectra(tnDup))
                                    {
                                        // When the copied parent is not a spectra node, it is
                                        // neither added to the tree nor selected, although the
                                        // waveform is still plotted, returned and renamed.
                                        tnDup.Text += " (modified)";
                                        tnDup.Nodes.Add(tn);

                                        if (tnDup.Tag is IRDocSpectraCommon)
                                        {
                                            IRDocSpectraCommon spectrum = (IRDocSpectraCommon)tnDup.Tag;
                                            // The new node's tag becomes a clone of the source
                                            // spectrum; the label, frequency-window and channel
                                            // changes below are applied to that clone.
                                            IRDocSpectraCommon newSpectrum = (IRDocSpectraCommon)spectrum.Clone();
                                            
                                            SpectrumFrequencyWindowData spectrumFreqWindowData = null;                                            
                                            // A frequency window is copied only when the source
                                            // waveform node had one, and the copy is keyed by the
                                            // new node tn. Otherwise spectrumFreqWindowData stays
                                            // null and is passed as null to the rendered channel.
                                            if (spectrum.FreqWindowDictionary.ContainsKey(srcTn))
                                            {
                                                newSpectrum.FreqWindowDictionary.Add(tn, (SpectrumFrequencyWindowData)spectrum.FreqWindowDictionary[srcTn].Clone());
                                                spectrumFreqWindowData = newSpectrum.FreqWindowDictionary[tn];
                                            }
                                            if (newSpectrum is IRDocRenderedSpectra)
                                            {
                                                IRDocRenderedSpectra spectra = (IRDocRenderedSpectra)newSpectrum;
                                                // A rendered spectrum's channels are replaced by a
                                                // single channel for the new plot, carrying the item
                                                // name and the node's checked state.
                                                spectra.Channels.Clear();
                                                spectra.Channels.Add(new IRDocRenderedSpectraChannel(wf, data.Name, tn.Checked, spectrumFreqWindowData));
                                            }

                                            tnDup.Tag = newSpectrum;
                                            newSpectrum.Label = tnDup.Text;
                                            // A marker at the spectrum's location, in the plot's
                                            // line color, is added only when the current input has
                                            // a single location or maps one-to-one onto this
                                            // DataType. Otherwise both location coordinates are
                                            // set to positive infinity and no marker is added.
                                            if (CheckFor1Location(m_plugInInput) || 
                                                CheckForPlugIn1to1(m_plugInInput, input, data.DataType))
                                            {
                                                AddSpectraMarker(tn.Name, newSpectrum.Location, wf.LineColor);
                                            }
                                            else
                                            {
                                                newSpectrum.Location.X = double.PositiveInfinity;
                                                newSpectrum.Location.Y = double.PositiveInfinity;
                                            }
                                        }
                                        else if (tnDup.Tag is SNOMSpectraCommon)
                                        {
                                            // SNOM spectra follow the same clone, label and marker
                                            // rules as the IR branch above.
                                            SNOMSpectraCommon snomSpectrumDup = (SNOMSpectraCommon)((SNOMSpectraCommon)tnDup.Tag).Clone();
                                            tnDup.Tag = snomSpectrumDup;
                                            snomSpectrumDup.Label = tnDup.Text;

                                            if (CheckFor1Location(m_plugInInput) ||
                                                CheckForPlugIn1to1(m_plugInInput, input, data.DataType))
                                            {
                                                AddSpectraMarker(tn.Name, snomSpectrumDup.Location, wf.LineColor);
                                            }
                                            else
                                            {
                                                snomSpectrumDup.Location.X = double.PositiveInfinity;
                                                snomSpectrumDup.Location.Y = double.PositiveInfinity;
                                            }

                                            // For a full SNOMSpectra, the clone's plot references
                                            // are dropped and rebuilt around the one new plot. The
                                            // plot is registered under the source waveform's
                                            // source channel, in whichever of the amplitude, phase
                                            // and magnitude tables held the source plot.
                                            if (tnDup.Tag is SNOMSpectra)
                                            {
                                                SNOMSpectra srcSNOMSpectrum = srcTn.Parent.Tag as SNOMSpectra;
                                                SNOMSpectra dupSNOMSpectrum = (SNOMSpectra)snomSpectrumDup;
                                                
                                                WaveformPlot srcWaveformPlot = srcTn.Tag as WaveformPlot;
                                                DataChannel dc = srcSNOMSpectrum.GetSourceChannel(srcWaveformPlot);

                                                dupSNOMSpectrum.DereferenceAllPlots();

                                                // When the source waveform has no source channel,
                                                // the clone is left with no channel and no plot
                                                // mapping.
                                                if (dc != null)
                                                {
                                                    dupSNOMSpectrum.AddDataChannel(dc);

                                                    if (srcSNOMSpectrum.IsAmplitudePlot(srcWaveformPlot))
                                                    {
                                                        // tn.Tag is the plot wf prepared above, so the same
                                                        // plot object is mapped here.
                                                        dupSNOMSpectrum.AmplitudePlots[dc] = tn.Tag as WaveformPlot;
                                                    }

                                                    if (srcSNOMSpectrum.IsPhasePlot(srcWaveformPlot))
                                                    {
                                                        dupSNOMSpectrum.PhasePlots[dc] = tn.Tag as WaveformPlot;
                                                    }

                                                    if (srcSNOMSpectrum.IsMagnitudePlot(srcWaveformPlot))
                                                    {
                                                        dupSNOMSpectrum.RawMagnitudePlots[dc] = tn.Tag as WaveformPlot;
                                                    }
                                                }
                                            }
                                        }

                                        // The new spectrum node is appended at the top level of
                                        // the tree and collected for selection at the end.
                                        m_tvSpectra.Nodes.Add(tnDup);

                                        tnc.Add(tnDup);
                                    }
                                }

                                // The waveform node takes the plug-in item's name whether or not
                                // its parent copy was added to the tree.
                                tn.Text = data.Name;
                                // EnsureVisible expands the node's ancestors and scrolls the tree
                                // so the new waveform node is in view.
                                tn.EnsureVisible();
                            }
                        }
                    }
                    else if (IsWaveform(tnSrc) && data is PlugInData1D)
                    {
                        WaveformPlot wfd = tnSrc.Tag as WaveformPlot;
                        wfd.DefaultStart = ((PlugInData1D)data).Start;
                        wfd.DefaultIncrement = 1.0 / ((PlugInData1D)data).Resolution;
                        wfd.PlotY(((PlugInData1D)data).Data);
                    }
                }
                else if (data is PlugInData2D)
                {
                    // 2D results are handed straight to the map.
                    m_map.SetPlugInData((PlugInData2D)data);
                }
            }

            // deselect nodes
            if (tnc.Count() > 0)
            {
                // The selection is replaced only when the copy path created spectrum nodes.
                // Everything is deselected, the new nodes are added to SelectedNodes without
                // duplicates, and SelectNodes then applies the selection.
                m_tvSpectra.DeselectAllNodes();

                // select new waveforms
                foreach (TreeNode atn in tnc)
                {
                    if (!m_tvSpectra.SelectedNodes.Contains(atn))
                    {
                        m_tvSpectra.SelectedNodes.Add(atn);
                    }
                }

                m_tvSpectra.SelectNodes(tnc);
            }

            // The map is reset on every call, including calls whose input holds only 1D data.
            m_map.Reset();

            return plots;
        }

        /// <summary>
        /// Removes plug-in outputs in two passes over the tree. First the 1D items are resolved by
        /// Reference and deleted. Then every top-level node left with no children is deleted, so a
        /// spectrum node goes once its last waveform is removed. The whole input, 1D items
        /// included, is passed to the map first.
        /// </summary>
        public override void RemovePlugInData(PlugInDataCollection input)
        {
            Dirty = true;

            m_map.RemovePlugInData(input);

            SignalNodeCollection tnc = new SignalNodeCollection();
            // Items with a null Reference, or whose Reference names no node, are skipped.
            foreach (PlugInData1D data1d in input.FindAll(x => x is PlugInData1D))
            {
                if (data1d.Reference != null)
                {
                    TreeNode tn = NodeByReference(data1d.Reference.ToString());
                    if (tn != null)
                    {
                        tnc.Add(tn);
                    }
                }
            }

            m_tvSpectra.DeleteNodes(tnc);

            // The collection is reused for the second pass. Candidates are gathered first and
            // deleted together, so the loop never changes m_tvSpectra.Nodes while indexing into
            // it.
            tnc.Clear();

            // Every top-level node without children is removed, including one that already had
            // none before this call.
            for (int i = 0; i < m_tvSpectra.Nodes.Count; i++)
            {
                TreeNode tn = m_tvSpectra.Nodes[i];
                if (tn.Nodes.Count == 0)
                {
                    tnc.Add(tn);
                }
            }

            m_tvSpectra.DeleteNodes(tnc);
        }

        /// <summary>
        /// The total is the map's size plus each top-level spectra node's size; the initial zero is
        /// overwritten by the map's value.
        /// </summary>
        public override double GetArraySize()
        {
            double size = 0;

            size = m_map.GetArraySize();

            foreach (TreeNode tnSpectra in m_tvSpectra.Nodes)
            {
                size += GetNodeArraySize(tnSpectra);
            }

            return size;
        }

        /// <summary>
        /// Each interaction state sets the spectra graph's default mode and the matching map mode,
        /// so both views respond to the same tool.
        /// </summary>
        public override void SetInteractionStatePointer()
        {
            m_graphSpectra.InteractionModeDefault = GraphDefaultInteractionMode.Pointer;
            m_map.SetInteractionStatePointer();
        }

        public override void SetInteractionStatePan()
        {
            m_graphSpectra.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
            m_map.SetInteractionStatePan();
        }

        public override void SetInteractionStateZoom()
        {
            m_graphSpectra.InteractionModeDefault = GraphDefaultInteractionMode.ZoomFree;
            m_map.SetInteractionStateZoom();
        }

        /// <summary>
        /// Locate, reference and ruler modes exist only on the map. The graph is put in pointer
        /// mode first; that call also sets the map to pointer, which the specific map state then
        /// replaces, so the order of the two calls matters.
        /// </summary>
        public override void SetInteractionStateLocate()
        {
            SetInteractionStatePointer();

            m_map.SetInteractionStateLocate();
        }

        public override void SetInteractionStateReference()
        {
            SetInteractionStatePointer();

            m_map.SetInteractionStateReference();
        }

        public override void SetInteractionStateRuler()
        {
            SetInteractionStatePointer();

            m_map.SetInteractionStateRuler();
        }

        public override void RemoveRulers()
        {
            m_map.RemoveRulers();
        }

        /// <summary>
        /// Undo applies only to the spectra graph; the map's zoom and pan are left unchanged.
        /// </summary>
        public override void UndoZoomPan()
        {
            m_graphSpectra.UndoZoomPan();
        }

        /// <summary>
        /// Reset covers both the graph and the map, and ReloadSpectra runs after both resets.
        /// </summary>
        public override void ResetZoomPan()
        {
            m_graphSpectra.ResetZoomPan();
            m_map.ResetZoomPan();
            ReloadSpectra();
        }

        /// <summary>
        /// Scan-region selection is set on the map only; the graph keeps its current mode.
        /// </summary>
        public override void SetInteractionStateScanRegion()
        {
            m_map.SetInteractionStateScanRegion();
        }

        /// <summary>
        /// The event keeps no subscriber list of its own: handlers are attached directly to the
        /// map's DrawedScanbox, so the map is the one that raises them.
        /// </summary>
        public override event Lorvovia.Plot.DrawScanboxHandler DrawedScanbox
        {
            add { m_map.DrawedScanbox += value; }
            remove { m_map.DrawedScanbox -= value; }
        }

        public override void HideScanbox()
        {
            m_map.HideScanbox();
        }

        public override void AcceptScanbox()
        {
            m_map.AcceptScanBox();
        }

        /// <summary>
        /// Builds a new DocumentFileAXDIR from the current state: height maps and images from the
        /// map, channel views, backgrounds, then one entry per top-level spectra node chosen by its
        /// node type. IR, rendered IR, SNOM and OPUS spectra go to separate collections. Node types
        /// with no case, and nodes whose tag is not the expected type, add nothing.
        /// </summary>
        public override Lorvovia.AXD.Document ToAXD()
        {
            DocumentFileAXDIR doc = new DocumentFileAXDIR();

            // Maps
            var heightMaps = m_map.HeightMaps
                .Where(map => !(map is PlotObjectHeightMapBmp))
                .Select(PlotHeightMapToAXD);
            // Non-bitmap maps become height maps and bitmap maps become images. The LINQ queries
            // run lazily, so each conversion happens as its loop reaches it.
            foreach (var heightMap in heightMaps)
            {
                // when save the axd file, save image min max.
                AFMChannelView afmChannelView = m_map.GetAFMChannelViewSettings(heightMap.DataChannel);
                heightMap.ZMax = afmChannelView.ZRangeMax;

                doc.HeightMaps.Add(heightMap);
            }

            var imageMaps = m_map.HeightMaps
                .Where(map => map is PlotObjectHeightMapBmp)
                .Cast<PlotObjectHeightMapBmp>()
                .Select(PlotHeightMapBmpToAXD);
            foreach (var imageMap in imageMaps)
            {
                doc.Images.Add(imageMap);
            }

            // Channel Views for all height maps
            doc.AFMChannelViews = m_map.ChannelViews;
            // Channel views and UI channels are taken from the map as whole collections.
            doc.AFMUIChannels = m_map.UIChannels;

            // Channel views for marker lines
            doc.AFMMarkerChannels = this.ctrlChannelVisibility.AXDMarkerChannels;

            // Channel views for spectra
            doc.SpectraChannelViews = new AXDCollection<IRSpectraChannelView>();
            // Each channel in the visibility control becomes one spectra channel view, holding its
            // signal, label, color and visibility.
            foreach (AnalysisStudio.Controls.ControlChannelVisibility.ChannelPropertySet spectraCView in ctrlChannelVisibility.GetChannels())
            {
                doc.SpectraChannelViews.Add(new IRSpectraChannelView(spectraCView.DataSignal, spectraCView.Label, spectraCView.Color, spectraCView.isVisible));
            }

            // Backgrounds
            doc.Backgrounds = m_backgrounds;

            // Spectra
            foreach (TreeNode tnSpectra in m_tvSpectra.Nodes)
            {
                switch (GetNodeType(tnSpectra))
                {
                    case SignalTreeNodeType.SPECTRA:
                        {
                            IRDocSpectraCommon spectrumCommon = tnSpectra.Tag as IRDocSpectraCommon;
                            if (spectrumCommon != null)
                            {
                                // irsc stays null when the tag is an IRDocSpectraCommon of neither
                                // handled subtype; in that case nothing is saved for this node.
                                IRSpectraCommon irsc = null;
                                if (spectrumCommon is IRDocSpectra)
                                {
                                    IRDocSpectra spectra = (IRDocSpectra)spectrumCommon;

                                    IRSpectra irs = new IRSpectra();
                                    irs.Attenuation = spectra.Attenuation;
                                    irs.BeamShapeFactor = spectra.BeamShapeFactor;
                                    // Deflection and FFT maps are converted only when present, so
                                    // a saved spectrum carries zero, one or two data channels from
                                    // them.
                                    if (spectra.DeflectionMap != null)
                                    {
                                        irs.DataChannels.Add(MapDataToAXD(spectra.DeflectionMap));
                                    }
                                    if (spectra.FFTMap != null)
                                    {
                                        irs.DataChannels.Add(MapDataToAXD(spectra.FFTMap));
                                    }
                                    irs.RotaryPolarizerMotorPosition = spectra.RotaryPolarizerMotorPosition;

                                    // Remove old input/outputs from plugins since we're preserving the whole context in the first object
                                    foreach (PlugInDataChain pdc in spectra.Channels)
                                    {
                                        // The clearing acts on the plug-ins reached through the
                                        // spectrum's channels, before those channels are attached
                                        // to the saved object.
                                        foreach (PlugIn pi in pdc.PlugIns)
                                        {
                                            pi.Input.Clear();
                                            pi.Output.Clear();
                                        }
                                    }

                                    irs.SpectraChannels = spectra.Channels;

                                    irsc = irs;
                                    doc.Spectra.Add(irs);
                                }
                                else if (spectrumCommon is IRDocRenderedSpectra)
                                {
                                    IRDocRenderedSpectra spectra = (IRDocRenderedSpectra)spectrumCommon;

                                    IRRenderedSpectra irs = new IRRenderedSpectra();
                                    irs.Attenuation = spectra.Attenuation;
                                    irs.BeamShapeFactor = spectra.BeamShapeFactor;
                                    irs.RotaryPolarizerMotorPosition = spectra.RotaryPolarizerMotorPosition;
                                    // Rendered spectra save one waveform per child node, with the
                                    // node's text and checked state. A child whose Tag is not a
                                    // WaveformPlot is passed on as null.
                                    foreach (TreeNode tn in tnSpectra.Nodes)
                                    {
                                        irs.DataChannels.Add(new IRSpectraWaveform(tn.Tag as WaveformPlot, tn.Text, tn.Checked));
                                    }

                                    irsc = irs;
                                    doc.RenderedSpectra.Add(irs);
                                }

                                // Fields shared by both IR types are copied once here. The
                                // background option is stored as a string, and GenericZero and the
                                // frequency windows pass through the Convert overloads.
                                if (irsc != null)
                                {
                                    irsc.Label = spectrumCommon.Label;
                                    irsc.StartWavenumber = spectrumCommon.StartWavenumber;
                                    irsc.EndWavenumber = spectrumCommon.EndWavenumber;
                                    irsc.OffsetWavenumber = spectrumCommon.OffsetWavenumber;
                                    irsc.DataPoints = spectrumCommon.DataPoints;
                                    irsc.SampleSize = spectrumCommon.SampleSize;
                                    irsc.SampleRate = spectrumCommon.SampleRate;
                                    irsc.CoAverages = spectrumCommon.CoAverages;
                                    irsc.TimeStamp = spectrumCommon.TimeStamp;
                                    irsc.Location = spectrumCommon.Location;
                                    irsc.BackgroundID = spectrumCommon.BackgroundID;
                                    irsc.BackgroundFileName = spectrumCommon.BackgroundFileName;
                                    irsc.BackgroundOption = spectrumCommon.BackgroundOption.ToString();
                                    irsc.Visible = spectrumCommon.Visible;
                                    irsc.PeakZero = spectrumCommon.PeakZero;
                                    irsc.GenericZero = Convert(spectrumCommon.GenericZero);
                                    irsc.DigitalGain = spectrumCommon.DigitalGain;
                                    irsc.BandPassEnabled = spectrumCommon.BandPassEnabled;
                                    irsc.PowerMaximizerEnabled = spectrumCommon.PowerMaximizerEnabled;
                                    irsc.AFMMode = spectrumCommon.AFMMode;
                                    irsc.FreqWindowData = Convert(spectrumCommon.FreqWindows);
                                    // ToList receives the spectrum node together with the
                                    // dictionary keyed by its child waveform nodes.
                                    irsc.FreqWindowMap = ToList(tnSpectra, spectrumCommon.FreqWindowDictionary); // Frequency windows
                                    irsc.Polarization = spectrumCommon.Polarization;
                                    irsc.DutyCycle = spectrumCommon.DutyCycle;
                                    irsc.PulseRate = spectrumCommon.PulseRate;
                                    irsc.OAPFocusPos = spectrumCommon.OAPFocusPos;
                                    irsc.StageZPos = spectrumCommon.StageZPos;
                                    irsc.ProbePower = spectrumCommon.ProbePower;
                                    irsc.DetectorGain = spectrumCommon.DetectorGain;
                                }
                            }
                            break;
                        }
                    case SignalTreeNodeType.SNOMSpectra:
                        {
                            // SNOM spectra are saved with their properties, data sources and
                            // rendered waveforms, plus interferograms when raw data exists.
                            SNOMSpectra srcSpectrum = tnSpectra.Tag as SNOMSpectra;

                            // In the initializer below, a null ReferenceLocation stays null.
                            // Otherwise X and Y are kept and Z is saved as 0, and SpectrumStyle is
                            // stored as its integer value.
                            if (srcSpectrum != null)
                            {
                                // Spectrum Properties
                                var dstSpectrum = new AXDSNOMSpectrum
                                {
                                    Label = srcSpectrum.Label,
                                    Visible = srcSpectrum.Visible,
                                    DataPoints = srcSpectrum.DataPoints,
                                    WavenumberStart = srcSpectrum.WavenumberStartActual,
                                    WavenumberIncr = srcSpectrum.WavenumberIncrActual,
                                    Location = srcSpectrum.Location,
                                    TimeStamp = srcSpectrum.TimeStamp,
                                    LaserPower = srcSpectrum.LaserPower,
                                    RefArmPower = srcSpectrum.RefArmPower,
                                    Polarization = srcSpectrum.Polarization,
                                    OAPFocusPos = srcSpectrum.OAPFocusPos,
                                    InterferogramParams = new AXDInterferogramAcqParams()
                                    {
                                        sweepStart = srcSpectrum.InterferogramParams.SweepStart,
                                        sweepEnd = srcSpectrum.InterferogramParams.SweepEnd,
                                        sweepUnits = srcSpectrum.InterferogramParams.SweepUnits,
                                        sweepTime = srcSpectrum.InterferogramParams.SweepTime,
                                        acqPoints = srcSpectrum.InterferogramParams.AcquisitionPointCount,
                                        biDirectional = srcSpectrum.InterferogramIsBiDirectional,
                                        isBroadband = srcSpectrum.IsBroadband,
                                        DataSignals = new AXDCollection<string>(srcSpectrum.InterferogramParams.AcquisitionChannels.Select(ch => ch.DataSignal)),
                                    },
                                    ReferenceLocation = srcSpectrum.ReferenceLocation == null ? null : new Position(srcSpectrum.ReferenceLocation.X, srcSpectrum.ReferenceLocation.Y, 0),
                                    ViewParams = new AXDSNOMSpectraViewParams()
                                    {
                                        ShowRawSpectra = srcSpectrum.ShowRawSpectra,
                                        SpectrumStyle = (int)srcSpectrum.SpectrumStyle,
                                    }
                                };

                                // Calculation parameters are converted only when present;
                                // otherwise the field is left unset here.
                                if (srcSpectrum.SpectrumCalculationParameters != null)
                                {
                                    dstSpectrum.SpectrumCalculationParameters = srcSpectrum.SpectrumCalculationParameters.ToAXDSNOMSpectrumCalculationParameters();
                                }

                                // One residual record is written per channel key, holding that
                                // channel's data under its signal name.
                                foreach (DataChannel dcRms in srcSpectrum.RmsResiduals.Keys)
                                {
                                    dstSpectrum.RmsResiduals.Add(new AXDChannelData()
                                    {
                                        acqChannel = dcRms.DataSignal,
                                        data = srcSpectrum.RmsResiduals[dcRms],
                                    });
                                }

                                // Null and repeated component channels are dropped, so each data
                                // source is written once; Distinct compares by DataChannel
                                // equality.
                                foreach (DataChannel dc in srcSpectrum.ComponentChannels.Where(c => c != null).Distinct())
                                {
                                    dstSpectrum.DataSources.Add(new AXDDataChannel
                                    {
                                        DataSignal = dc.DataSignal,
                                        Label = dc.Label,
                                        Units = dc.Units,
                                        Scale = dc.Scale,
                                        Offset = dc.Offset,
                                        Sens = dc.Sensitivity,
                                        SensOffset = dc.SensitivityOffset,
                                        SigDigits = dc.DisplaySigDigits,
                                        Color = dc.Color,
                                        LineType = dc.LineType.ToString(),
                                        HighPower = dc.HighPower4X,
                                    });
                                }

                                // Render views
                                foreach (TreeNode layer in tnSpectra.Nodes)
                                {
                                    // Only child nodes holding a WaveformPlot are saved. Each
                                    // records its source channel signal when one is found, and its
                                    // derived type, tested as amplitude, then phase, then
                                    // magnitude. A plot matching none keeps its PlotType unset
                                    // here.
                                    if (layer.Tag is WaveformPlot)
                                    {
                                        var plot = layer.Tag as WaveformPlot;

                                        var srcWaveform = new SNOMSpectraWaveform(plot, layer.Text, layer.Checked);
                                        var source = srcSpectrum.GetSourceChannel(plot);
                                        if (source != null)
                                        {
                                            srcWaveform.SourceDataSignal = source.DataSignal;
                                        }
                                        if (srcSpectrum.IsAmplitudePlot(plot))
                                        {
                                            srcWaveform.PlotType = SNOMSpectraWaveform.DerivedType.Amplitude;
                                        }
                                        else if (srcSpectrum.IsPhasePlot(plot))
                                        {
                                            srcWaveform.PlotType = SNOMSpectraWaveform.DerivedType.Phase;
                                        }
                                        else if (srcSpectrum.IsMagnitudePlot(plot))
                                        {
                                            srcWaveform.PlotType = SNOMSpectraWaveform.DerivedType.Magnitude;
                                        }

                                        dstSpectrum.DataChannels.Add(srcWaveform);
                                    }
                                }

                                // Interferograms
                                if (srcSpectrum.HasRawData)
                                {
                                    // Flattens a channel-to-wavenumber-to-samples dictionary into
                                    // one record per channel and wavenumber, copying the shared
                                    // sweep settings into each record. Example: two channels with
                                    // three wavenumbers each give six records. Keys are copied to
                                    // arrays before iterating.
                                    Action<Dictionary<DataChannel, Dictionary<double, double[]>>, AXDCollection<AXDSNOMInterferogram>> convertOne = (src, target) =>
                                    {
                                        foreach (DataChannel dc in src.Keys.ToArray())
                                        {
                                            foreach (double n in src[dc].Keys.ToArray())
                                            {
                                                var ia = new AXDSNOMInterferogram();

                                                ia.wavenumber = n;
                                                ia.sweepStart = srcSpectrum.InterferogramParams.SweepStart;
                                                ia.sweepEnd = srcSpectrum.InterferogramParams.SweepEnd;
                                                ia.sweepUnits = srcSpectrum.InterferogramParams.SweepUnits;
                                                ia.sweepTime = srcSpectrum.InterferogramParams.SweepTime;
                                                ia.acqChannel = dc.DataSignal;
                                                ia.acqPoints = srcSpectrum.InterferogramParams.AcquisitionPointCount;
                                                ia.biDirectional = srcSpectrum.InterferogramIsBiDirectional;
                                                ia.data = src[dc][n];

                                                target.Add(ia);
                                            }
                                        }
                                    };

                                    // Test and reference collections are created only when there
                                    // is data; with none, those fields are left unset here.
                                    if (srcSpectrum.TestData != null && srcSpectrum.TestData.Count > 0)
                                    {
                                        dstSpectrum.TestInterferograms = new AXDCollection<AXDSNOMInterferogram>();
                                        convertOne(srcSpectrum.TestData, dstSpectrum.TestInterferograms);
                                    }
                                    if (srcSpectrum.ReferenceData != null && srcSpectrum.ReferenceData.Count > 0)
                                    {
                                        dstSpectrum.RefInterferograms = new AXDCollection<AXDSNOMInterferogram>();
                                        convertOne(srcSpectrum.ReferenceData, dstSpectrum.RefInterferograms);
                                    }
                                }

                                doc.PointSpectra.Add(dstSpectrum);
                            }
                            break;
                        }
                    // OPUS spectra are wrapped whole in AXDOpusFtirSpectrum; a node whose tag is
                    // not an OpusFtirSpectrum is skipped.
                    case SignalTreeNodeType.OPUSSpectrum:
                        {
                            OpusFtirSpectrum of = tnSpectra.Tag as OpusFtirSpectrum;
                            if(of != null)
                            {
                                doc.OpusSpectra.Add(new AXDOpusFtirSpectrum(of));
                            }
                            break;

                        }
                    // Node types not listed above are not written to the document.
                    default:
                        break;
                }
            }

            return doc;
        }

        /// <summary>
        /// Export requires a selected height map; otherwise a plain Exception is thrown and nothing
        /// is written to the stream.
        /// </summary>
        public override void ToGSF(Stream stream)
        {
            if (this.HasHeightMapSelected)
            {
                m_map.ToGSF(stream);
            }
            else
            {
                throw new Exception("No data selected.");
            }
        }


    }
}
