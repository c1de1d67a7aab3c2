/*
 * Builds and maintains the IR document's spectra tree, where each IR, SNOM, OPUS or rendered
 * spectrum is a root node whose child nodes hold the WaveformPlot drawn on m_graphSpectra. Each
 * SpectraTreeAdd overload runs on the UI thread, marks the document dirty, expands the collapsed
 * tree panels and creates the spectrum node with a fresh GUID as its Name. It then adds channel
 * nodes, either through CreateChannelNode, a populate helper or ready-made plots, and registers
 * map markers keyed by each child's GUID. The remaining helpers classify nodes by
 * SignalTreeNodeType, search the tree by GUID or for waveform nodes, derive s-SNOM channel names
 * and colours, choose the property-grid view, and duplicate nodes with cloned plots.
 */
using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Data;
using Lorvovia.IIC;
using Lorvovia.PlugIns;
using AnalysisStudio.BroadbandFTIR;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Analysis.Math;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Lorvovia.Utilities;

namespace AnalysisStudio
{
    public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer, IOpusDataConsumer
    {
        #region Private Members

        #region Methods

        #region Spectra Node Tree methods

        /// <summary>
        /// Pre-increments m_spectraCount to build the label, so a count of 2 gives "Spectrum 3".
        /// The counter has already advanced even if the add that follows throws.
        /// </summary>
        private TreeNode SpectraTreeAdd(OpusFtirSpectrum newSpectrum)
        {
            string strLabel = string.Format("Spectrum {0}", ++m_spectraCount);
            return SpectraTreeAdd(newSpectrum, strLabel);
        }

        /// <summary>
        /// Adds an IR spectrum as a root node with one child per enabled channel. The spectrum
        /// currently being acquired also gets live-only channels. Returns the node and sets the
        /// spectrum's Label at the end.
        /// </summary>
        private TreeNode SpectraTreeAdd(IRDocSpectra newSpectra, string label)
        {
            // Off the UI thread, the method calls itself synchronously through Invoke. Any
            // exception is caught inside the delegate and thrown again on the calling thread, so
            // the caller sees the failure instead of losing it on the UI thread.
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = SpectraTreeAdd(newSpectra, label);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            /// IR specific tree node changes
            Dirty = true;

            // The first panel of each splitter may be collapsed while the tree is empty. Both are
            // uncollapsed so the new spectrum node can be seen.
            if (splitContainer1.Panel1Collapsed || splitContainer2.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
            }
            // The GUID Name is the key that AddSpectraMarker and NodeByReference use to find this
            // node. Tag holds the spectrum object, which GetNodeType and the property views read.
            TreeNode spectraNode = new TreeNode(label, 0, 0)
            {
                Tag = newSpectra,
                Name = Guid.NewGuid().ToString(),
                Checked = newSpectra.Visible
            };

            // FreqWindowDictionary maps child nodes to frequency windows. It is emptied first, so
            // it only holds entries for the child nodes created below.
            newSpectra.FreqWindowDictionary.Clear();
            foreach (PlugInDataChain channel in newSpectra.Channels)
            {
                if (channel.Enabled)
                {
                    // Ring-frequency channels get one child node per frequency window. For
                    // example, two windows with "ringfreq" enabled give two "ringfreq" children,
                    // each mapped to its own window. With no windows, such a channel gets no node
                    // at all.
                    if (channel.ID == "ringfreq" ||
                        channel.ID == "ringfreqamplitude" ||
                        channel.ID == "ringfreqrms")
                    {
                        foreach (SpectrumFrequencyWindowData freqWindow in newSpectra.FreqWindows)
                        {
                            TreeNode channelNode = CreateChannelNode(newSpectra, DSLabel(channel.ID, false), channel.ID);
                            spectraNode.Nodes.Add(channelNode);

                            newSpectra.FreqWindowDictionary.Add(channelNode, freqWindow);
                        }
                    }
                    else
                    {
                        TreeNode channelNode = CreateChannelNode(newSpectra, DSLabel(channel.ID, false), channel.ID);
                        spectraNode.Nodes.Add(channelNode);
                    }
                }
            }
            // Only the spectrum under acquisition gets the power meter, attenuation and
            // GenericZero children. Each of these is gated by the current acquisition settings
            // rather than by the spectrum's Channels list.
            if (m_acqSpectra == newSpectra)
            {
                if (m_rtManagerNanoIR != null && m_rtManagerNanoIR.IRPowerAcqEnabled)
                {
                    spectraNode.Nodes.Add(CreateChannelNode(newSpectra, DSLabel("powermeter", false), "powermeter"));
                }

                if (Program.TheMainForm.GetNanoIRControls() != null && Program.TheMainForm.GetNanoIRControls().Settings.Attenuation)
                {
                    spectraNode.Nodes.Add(CreateChannelNode(newSpectra, DSLabel("attenuation", false), "attenuation"));
                }

                if (m_acqSpectra != null)
                {
                    foreach (var channel in m_acqSpectra.GenericZero)
                    {
                        // GenericZero children are labelled with DSLabel(..., true), while the
                        // other channels use false.
                        spectraNode.Nodes.Add(CreateChannelNode(newSpectra, DSLabel(channel.DataSignal, true), channel.DataSignal));
                    }
                }
            }

            // The root node is added to the tree before markers are created, and EnsureVisible
            // expands and scrolls so that it is shown.
            m_tvSpectra.Nodes.Add(spectraNode);
            spectraNode.EnsureVisible();

            // Every child created above carries a WaveformPlot whose Tag is the data signal. Each
            // signal is registered with the channel-visibility control and gets a map marker at
            // the spectrum location. The marker is keyed by the child's GUID name and uses the
            // channel's line colour.
            foreach (TreeNode node in spectraNode.Nodes)
            {
                var dataSignal = (((WaveformPlot)node.Tag) as WaveformPlot).Tag as string;
                if (dataSignal != null)
                {
                    ctrlChannelVisibility.AddChannel(GetDataChannel(dataSignal));
                    AddSpectraMarker(node.Name, newSpectra.Location, GetDataChannel(dataSignal).LineColor);
                }
            }

            // Label is set only after the tree work succeeds, so an exception above leaves the old
            // label unchanged.
            newSpectra.Label = label;
            
            return spectraNode;
        }

        /// <summary>
        /// Adds a SNOM spectrum under a given label. Unlike the IR overload, Label is set first,
        /// the empty root node is added to the tree, and PopulateSNOMSpectrumNode then fills in its
        /// channels.
        /// </summary>
        private TreeNode SpectraTreeAdd(SNOMSpectra newSpectra, string label)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = SpectraTreeAdd(newSpectra, label);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }
            
            newSpectra.Label = label;
            Dirty = true;
            if (splitContainer1.Panel1Collapsed || splitContainer2.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
            }
            TreeNode spectraNode = new TreeNode(label, 0, 0)
            {
                Tag = newSpectra,
                Name = Guid.NewGuid().ToString(),
                Checked = newSpectra.Visible
            };

            // No EnsureVisible call is made here, unlike the IR and ready-made-channel overloads.
            m_tvSpectra.Nodes.Add(spectraNode);

            PopulateSNOMSpectrumNode(spectraNode);

            return spectraNode;
        }

        /// <summary>
        /// Adds an OPUS FTIR spectrum. Visibility comes from IsVisible, and the image index is 3
        /// rather than the 0 used for IR spectra.
        /// </summary>
        private TreeNode SpectraTreeAdd(OpusFtirSpectrum newSpectrum, string label)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = SpectraTreeAdd(newSpectrum, label);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            newSpectrum.Label = label;

            Dirty = true;
            if (splitContainer1.Panel1Collapsed || splitContainer2.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
            }

            // Image index 3 is used for both the normal and selected image; LoadPropertyView and
            // DuplicateNode route OPUS nodes by their node type.
            TreeNode spectraNode = new TreeNode(label, 3, 3)
            {
                Tag = newSpectrum,
                Name = Guid.NewGuid().ToString(),
                Checked = newSpectrum.IsVisible
            };

            m_tvSpectra.Nodes.Add(spectraNode);

            //add normal OPUS data plot not derived from SNOM
            PopulateOpusSpectrumNode(spectraNode);

            return spectraNode;
        }

        /// <summary>
        /// Adds a SNOM spectrum from an existing list of channels. The children reuse each
        /// channel's Plot instead of building new ones, and these plots are not added to
        /// m_graphSpectra here.
        /// </summary>
        private TreeNode SpectraTreeAdd(SNOMSpectra newSpectra, List<SNOMDocSpectraChannel> waveforms)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = SpectraTreeAdd(newSpectra, waveforms);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            /// IR specific tree node changes
            Dirty = true;

            if (splitContainer1.Panel1Collapsed || splitContainer2.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
            }

            // Starts with image 3 normally and 0 when selected. If the spectrum has raw data, both
            // switch to 0.
            TreeNode spectraNode = new TreeNode(newSpectra.Label, 3, 0);
            if (newSpectra.HasRawData)
            {
                spectraNode.ImageIndex = 0;
                spectraNode.SelectedImageIndex = 0;
            }
            spectraNode.Tag = newSpectra;
            spectraNode.Name = Guid.NewGuid().ToString();
            spectraNode.Checked = newSpectra.Visible;

            // Each channel child gets its own GUID and a marker at the spectrum location in the
            // plot's colour. Markers are created before the root joins the tree, which is the
            // reverse of the IR overload's order.
            foreach (SNOMDocSpectraChannel waveform in waveforms)
            {
                TreeNode waveformNode = new TreeNode(waveform.Label, 1, 1);
                waveformNode.Tag = waveform.Plot;
                waveformNode.Name = Guid.NewGuid().ToString();
                waveformNode.Checked = waveform.Visible;

                spectraNode.Nodes.Add(waveformNode);
                AddSpectraMarker(waveformNode.Name, newSpectra.Location, waveform.Plot.LineColor);
            }

            m_tvSpectra.Nodes.Add(spectraNode);
            spectraNode.EnsureVisible();

            // Only children whose plot Tag holds a non-blank signal are registered for visibility.
            // The data channel is looked up through the spectrum's own GetDataChannel rather than
            // the document's.
            foreach (TreeNode node in spectraNode.Nodes)
            {
                var dataSignal = (((NationalInstruments.UI.WaveformPlot)node.Tag).Tag as string);
                if (!string.IsNullOrWhiteSpace(dataSignal))
                {
                    ctrlChannelVisibility.AddChannel(newSpectra.GetDataChannel(dataSignal));
                }
            }

            return spectraNode;
        }

        /// <summary>
        /// Adds a rendered spectrum whose channels already own their plots. Each channel becomes a
        /// child with a fresh GUID and a marker. Only channels with a FreqWindow get an entry in
        /// FreqWindowDictionary, which is not cleared first here.
        /// </summary>
        private TreeNode SpectraTreeAdd(IRDocRenderedSpectra newSpectra)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = SpectraTreeAdd(newSpectra);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            Dirty = true;

            if (splitContainer1.Panel1Collapsed || splitContainer2.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer2.Panel1Collapsed = false;
            }

            TreeNode spectraNode = new TreeNode(newSpectra.Label, 3, 3);
            spectraNode.Tag = newSpectra;
            spectraNode.Name = Guid.NewGuid().ToString();
            spectraNode.Checked = newSpectra.Visible;

            foreach (IRDocRenderedSpectraChannel channel in newSpectra.Channels)
            {
                TreeNode channelNode = new TreeNode(channel.Label, 1, 1);
                channelNode.Tag = channel.Plot;
                channelNode.Name = Guid.NewGuid().ToString();
                channelNode.Checked = channel.Visible;

                spectraNode.Nodes.Add(channelNode);
                AddSpectraMarker(channelNode.Name, newSpectra.Location, channel.Plot.LineColor);

                if (channel.FreqWindow != null)
                {
                    newSpectra.FreqWindowDictionary.Add(channelNode, channel.FreqWindow);
                }
            }

            m_tvSpectra.Nodes.Add(spectraNode);
            spectraNode.EnsureVisible();

            return spectraNode;
        }
        #endregion

        #region Spectra Channel Node Tree methods

        /// <summary>
        /// Builds, but does not attach to the tree, a checked child node for one IR data signal. It
        /// creates an empty WaveformPlot laid out over the spectrum's wavenumber range, adds the
        /// plot to m_graphSpectra and stores it in the node's Tag.
        /// </summary>
        private TreeNode CreateChannelNode(IRDocSpectra newSpectra, string label, string dataSignal)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = CreateChannelNode(newSpectra, label, dataSignal);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            Dirty = true;

            TreeNode channelNode = new TreeNode(label, 1, 1)
            {
                Name = Guid.NewGuid().ToString(),
                Checked = true
            };

            WaveformPlot plot = new WaveformPlot();
            plot.DefaultStart = newSpectra.StartWavenumber;
            // Spreads the wavenumber range over DataPoints minus one gaps. For example, start
            // 1000, end 1100 and 101 points give an increment of 1 per point, so the last point
            // lands exactly on 1100.
            plot.DefaultIncrement = (newSpectra.EndWavenumber - newSpectra.StartWavenumber) / (newSpectra.DataPoints - 1);
            // Capacity is kept at 1 or more, so a spectrum reporting zero points still yields a
            // valid plot buffer.
            plot.HistoryCapacity = Math.Max(newSpectra.DataPoints, 1);
            plot.YAxis = ObtainYAxis(dataSignal);
            plot.Visible = IsChannelVisible(dataSignal);

            // The axis is only ever switched on here, never off, so an axis that other plots share
            // stays visible even when this plot is hidden.
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;

            // The plot starts with no data. Plot.Tag keeps the signal name, which later tree walks
            // read back.
            plot.ClearData();
            plot.Tag = dataSignal;

            // Signals known to the IR channel table take its colour. Any other signal is looked
            // up, ignoring case, in the configured data-channel list.
            if (DataChannels.IR.IsValidDataSignal(dataSignal))
            {
                plot.LineColor = DataChannels.IR.GetChannel(dataSignal).Color;
            }
            else
            {
                Lorvovia.Data.DataChannel dataChannel = Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
                plot.LineColor = dataChannel.LineColor;
            }

            m_graphSpectra.Plots.Add(plot);

            channelNode.Tag = plot;

            return channelNode;
        }

        /// <summary>
        /// SNOM variant of CreateChannelNode. It takes start and increment directly from the
        /// spectrum's actual wavenumber values, and takes the Y axis and colour from the spectrum's
        /// own data channel rather than the document's tables.
        /// </summary>
        private TreeNode CreateChannelNode(SNOMSpectra newSpectra, string label, string dataSignal)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = CreateChannelNode(newSpectra, label, dataSignal);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            Dirty = true;

            TreeNode channelNode = new TreeNode(label, 1, 1)
            {
                Name = Guid.NewGuid().ToString(),
                Checked = true
            };

            Lorvovia.Data.DataChannel dataChannel = newSpectra.GetDataChannel(dataSignal);

            WaveformPlot plot = new WaveformPlot();
            plot.DefaultStart = newSpectra.WavenumberStartActual;
            plot.DefaultIncrement = newSpectra.WavenumberIncrActual;
            plot.HistoryCapacity = Math.Max(newSpectra.DataPoints, 1);
            plot.YAxis = ObtainYAxis(dataChannel);
            plot.Visible = IsChannelVisible(dataSignal);

            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;

            plot.ClearData();
            plot.Tag = dataSignal;

            plot.LineColor = dataChannel.LineColor;

            m_graphSpectra.Plots.Add(plot);

            channelNode.Tag = plot;

            return channelNode;
        }

        /// <summary>
        /// Builds the single "OPUS Data" child for an OPUS spectrum. A plot is created only when
        /// the spectrum has none yet; otherwise the returned node's Tag is left null.
        /// </summary>
        private TreeNode CreateChannelNode(OpusFtirSpectrum spectrum)
        {
            if (InvokeRequired)
            {
                TreeNode retVal = null;
                Exception exObj = null;

                Invoke((System.Action)(() =>
                {
                    try
                    {
                        retVal = CreateChannelNode(spectrum);
                    }
                    catch (Exception ex)
                    {
                        exObj = ex;
                    }
                }));

                if (exObj != null)
                {
                    throw exObj;
                }
                return retVal;
            }

            Dirty = true;

            string label = "OPUS Data";
            string dataSignal = "OPUS Data";
            
            // Creates a new tree node that represents a data channel and add information about the data channel to the newly created node
            TreeNode channelNode = new TreeNode(label, 1, 1);
            channelNode.Name = Guid.NewGuid().ToString();
            channelNode.Checked = true;

            //always create new OPUS data spectrum graph data never comes from elsewhere
            if (spectrum.DataPlot == null)
            {
                // Each new OPUS plot gets its own DataChannel, added to channelCache, so the
                // document's channel list gains one entry per OPUS spectrum populated this way.
                Lorvovia.Data.DataChannel dataChannel = new Lorvovia.Data.DataChannel(dataSignal, label);

                //Adds information for generating the x-axis of the spectrum to the node
                WaveformPlot plot = new WaveformPlot();
                plot.DefaultStart = spectrum.WnStart;
                // X spacing comes from the spectral resolution in wavenumbers, starting at
                // WnStart.
                plot.DefaultIncrement = spectrum.SpectralResolution_Wn;
                plot.HistoryCapacity = Math.Max(spectrum.DataPointsNum, 1);
                plot.YAxis = ObtainYAxis(dataChannel);
                plot.Visible = IsChannelVisible(dataSignal);

                plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;

                plot.ClearData();
                plot.LineColor = dataChannel.LineColor;
                plot.Tag = dataSignal;

                //Add this data channel to the doc data channel list
                channelCache.Add(dataChannel);

                // Storing the plot on the spectrum is what makes a later call skip creation and
                // return a node without a plot.
                spectrum.DataPlot = plot;

                m_graphSpectra.Plots.Add(plot);
                channelNode.Tag = plot;

                // When data exists, capacity is set to the exact point count and the data is
                // plotted at once. The IR and SNOM overloads instead leave their plots empty.
                if (spectrum.DataPointsNum > 0)
                {
                    plot.HistoryCapacity = spectrum.DataPointsNum;
                    plot.PlotY(spectrum.Data);
                }
            }

            return channelNode;
        }
        #endregion

        /// <summary>
        /// Collects waveform nodes from the whole spectra tree, starting at its root collection.
        /// </summary>
        private IEnumerable<TreeNode> GetWaveformNodes()
        {
            return GetWaveformNodes(m_tvSpectra.Nodes);
        }

        /// <summary>
        /// Depth-first search by GUID Name: it checks the node, then its first child's subtree,
        /// then the following siblings. Starting from the tree's first root therefore covers every
        /// node. Returns null when nothing matches.
        /// </summary>
        private TreeNode NodeByReference(TreeNode curNode, string guid)
        {
            if (curNode == null)
            {
                return null;
            }

            if (curNode.Name == guid)
            {
                return curNode;
            }

            TreeNode retVal = NodeByReference(curNode.FirstNode, guid);
            if (retVal == null)
            {
                return NodeByReference(curNode.NextNode, guid);
            }
            return retVal;
        }

        private static SignalTreeNodeType GetNodeType(TreeNode node)
        {
            return ControlDataTree.GetNodeType(node);
        }

        /// <summary>Enumerates all waveform tree nodes in a given node collection</summary>
        /// <param name="nodes">The collection of nodes to search</param>
        /// <returns>All waveform tree nodes in the given collection</returns>
        /// <remarks>
        /// The given collection is searched recursively. Any subnode collections of spectra nodes in the given collection will also be searched.
        /// </remarks>
        /// <seealso cref="ControlDataTree.GetWaveformNodes(TreeNodeCollection)"/>
        private static IEnumerable<TreeNode> GetWaveformNodes(TreeNodeCollection nodes)
        {
            // Waveform nodes are yielded directly, and spectra nodes are descended into. Any other
            // node, such as a group, is skipped without looking at its children, so waveforms
            // under it are not returned.
            foreach (TreeNode node in nodes)
            {
                if (IsWaveform(node))
                {
                    yield return node;
                }
                else if (IsSpectra(node))
                {
                    foreach (TreeNode subnode in GetWaveformNodes(node.Nodes))
                    {
                        yield return subnode;
                    }
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>Enumerates all waveform tree nodes in a given node collection</summary>
        /// <param name="nodes">The collection of nodes to search</param>
        /// <returns>All waveform tree nodes in the given collection</returns>
        /// <remarks>
        /// The given collection is searched recursively. Any subnode collections of spectra nodes in the given collection will also be searched.
        /// </remarks>
        /// <seealso cref="ControlDataTree.GetWaveformNodes(SignalNodeCollection)"/>
        private static IEnumerable<TreeNode> GetWaveformNodes(SignalNodeCollection nodes)
        {
            // Same walk for a SignalNodeCollection. node.Nodes is a TreeNodeCollection, so the
            // recursion continues in the other overload.
            foreach (TreeNode node in nodes)
            {
                if (IsWaveform(node))
                {
                    yield return node;
                }
                else if (IsSpectra(node))
                {
                    foreach (TreeNode subnode in GetWaveformNodes(node.Nodes))
                    {
                        yield return subnode;
                    }
                }
                else
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// All three spectrum node types (IR, SNOM, OPUS) count as spectra.
        /// </summary>
        private static bool IsSpectra(TreeNode node)
        {
            switch (GetNodeType(node))
            {
                case SignalTreeNodeType.SPECTRA:
                    return true;
                case SignalTreeNodeType.SNOMSpectra:
                    return true;
                case SignalTreeNodeType.OPUSSpectrum:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Looks only at the given level, not at deeper nodes.
        /// </summary>
        private static bool ContainsSpectra(SignalNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (IsSpectra(node))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsSpectraChannel(TreeNode node)
        {
            switch (GetNodeType(node))
            {
                case SignalTreeNodeType.SPECTRACHANNEL:
                    return true;
                case SignalTreeNodeType.SNOMChannel:
                    return true;
                case SignalTreeNodeType.OPUSChannel:
                    return true;
                default:
                    return false;
            }
        }

        private static bool ContainsSpectraChannels(SignalNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (IsSpectraChannel(node))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Spectrum channel nodes of every kind also count as waveforms; spectrum nodes themselves
        /// do not.
        /// </summary>
        private static bool IsWaveform(TreeNode node)
        {
            switch (GetNodeType(node))
            {
                case SignalTreeNodeType.WAVEFORM:
                case SignalTreeNodeType.SPECTRACHANNEL:
                case SignalTreeNodeType.SNOMChannel:
                case SignalTreeNodeType.OPUSChannel:
                    return true;

                default:
                    return false;
            }
        }

        private static bool ContainsWaveform(SignalNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (IsWaveform(node))
                {
                    return true;
                }
            }
            return false;
        }

        #region Derived Waveform Calculation methods

        /// <summary>
        /// A new dictionary is built on each access. Its order decides which prefix GetDerivedType
        /// matches first. Raw and Unknown have no decorator, so looking them up by index throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<DerivedWaveformType, string> DerivedChannelDecorators
        {
            get
            {
                return new Dictionary<DerivedWaveformType, string>
                {
                    {DerivedWaveformType.SnomMagnitude, "s-SNOM Magnitude"},
                    {DerivedWaveformType.SnomPhase, "s-SNOM Phase"},
                    {DerivedWaveformType.RawSampleMagnitude, "raw Sample Magnitude"},
                    {DerivedWaveformType.RawSamplePhase, "raw Sample Phase"},
                    {DerivedWaveformType.RawReferenceMagnitude, "raw Reference Magnitude"},
                    {DerivedWaveformType.RawReferencePhase, "raw Reference Phase"},
                };
            }
        }

        /// <summary>
        /// Raw returns the signal unchanged. Other types prepend the decorator with no separator,
        /// so SnomPhase on "Height" gives "s-SNOM PhaseHeight".
        /// </summary>
        private string MakeDerivedDataSignal(string dataSignal, DerivedWaveformType wfmType)
        {
            if (string.IsNullOrWhiteSpace(dataSignal))
            {
                throw new ArgumentException("Root dataSignal may not be empty.");
            }

            if (wfmType == DerivedWaveformType.Raw)
            {
                return dataSignal;
            }
            else
            {   
                return string.Format("{0}{1}", DerivedChannelDecorators[wfmType], dataSignal);
            }
        }

        /// <summary>
        /// Clones the source channel, renames its signal with the derived prefix and gives it
        /// units, colour and label to suit the derived type. The source channel itself is not
        /// modified for the listed derived types.
        /// </summary>
        private DataChannel MakeDerivedDataChannel(DataChannel dataChannel, DerivedWaveformType wfmType)
        {
            DataChannel derivedDataChannel = dataChannel.Clone() as DataChannel;
            derivedDataChannel.DataSignal = MakeDerivedDataSignal(dataChannel.DataSignal, wfmType);

            // Scale and offset are reset to 1 and 0, so derived values are shown as computed,
            // without the source channel's scaling.
            derivedDataChannel.Scale = 1.0;
            derivedDataChannel.Offset = 0.0;

            switch (wfmType)
            {
                case DerivedWaveformType.SnomMagnitude:
                    derivedDataChannel.Units = string.Empty;
                    derivedDataChannel.Label = string.Format("s-SNOM Magnitude - {0}", dataChannel.GetLabel(false));
                    break;

                // Phase channels use degrees and the source colour's alternate colour, so phase
                // and magnitude traces of one signal differ.
                case DerivedWaveformType.SnomPhase:
                    derivedDataChannel.Units = DataUnit.GetMetricString(Metric.degrees);
                    derivedDataChannel.Color = Lorvovia.Data.DataChannel.GetAltColor(dataChannel.LineColor).Name;
                    derivedDataChannel.Label = string.Format("s-SNOM Phase - {0}", dataChannel.GetLabel(false));
                    break;

                case DerivedWaveformType.RawSampleMagnitude:
                    // Raw sample traces are lightened by 1.5 and raw reference traces by 1.2,
                    // which keeps sample, reference and s-SNOM traces of one signal apart.
                    derivedDataChannel.Color = Lorvovia.Data.DataChannel.Lighten(dataChannel.LineColor, 1.5).Name;
                    derivedDataChannel.Label = string.Format("s-SNOM Raw Sample Magnitude - {0}", dataChannel.GetLabel(false));
                    break;

                case DerivedWaveformType.RawSamplePhase:
                    derivedDataChannel.Units = DataUnit.GetMetricString(Metric.degrees);
                    derivedDataChannel.Color = Lorvovia.Data.DataChannel.Lighten(Lorvovia.Data.DataChannel.GetAltColor(dataChannel.LineColor), 1.5).Name;
                    derivedDataChannel.Label = string.Format("s-SNOM Raw Sample Phase - {0}", dataChannel.GetLabel(false));
                    break;

                case DerivedWaveformType.RawReferenceMagnitude:
                    derivedDataChannel.Color = Lorvovia.Data.DataChannel.Lighten(dataChannel.LineColor, 1.2).Name;
                    derivedDataChannel.Label = string.Format("s-SNOM Raw Reference Magnitude - {0}", dataChannel.GetLabel(false));
                    break;

                case DerivedWaveformType.RawReferencePhase:
                    derivedDataChannel.Units = DataUnit.GetMetricString(Metric.degrees);
                    derivedDataChannel.Color = Lorvovia.Data.DataChannel.Lighten(Lorvovia.Data.DataChannel.GetAltColor(dataChannel.LineColor), 1.2).Name;
                    derivedDataChannel.Label = string.Format("s-SNOM Raw Reference Phase - {0}", dataChannel.GetLabel(false));
                    break;
                case DerivedWaveformType.Unknown:
                    return dataChannel; //can't define so return original channel.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return derivedDataChannel;
        }

        /// <summary>
        /// Evaluates a signal label, if it is a derived one, determine the DerivedWaveformType.
        /// </summary>
        /// <param name="dataSignal">Channel label</param>
        /// <returns>DerivedWaveformType - which derived type of waveform the signal label represents</returns>
        private DerivedWaveformType GetDerivedType(string dataSignal)
        {
            // Matches the signal against the decorators as prefixes and takes the first hit in
            // dictionary order. "s-SNOM PhaseHeight" gives SnomPhase, and a plain signal gives
            // Unknown. Raw is never returned, because undecorated names match no prefix.
            var type = DerivedChannelDecorators.Where(kvp => dataSignal.StartsWith(kvp.Value)).ToList();

            return type.Count <= 0 ? DerivedWaveformType.Unknown : type[0].Key;
        }
        #endregion

        #region Property View methods
        /// <summary>
        /// Chooses a property-grid object by node type and remembers it in m_lastPropertyViewObject
        /// so LoadLastObjectIntoPropertyView can show it again. Unhandled node types clear both the
        /// remembered object and the editor.
        /// </summary>
        private void LoadPropertyView(TreeNode selectedNode)
        {
            switch (GetNodeType(selectedNode))
            {
                case SignalTreeNodeType.WAVEFORM:
                case SignalTreeNodeType.SPECTRACHANNEL:
                    m_lastPropertyViewObject = new SpectraChannelNodePropertyView(selectedNode, this);
                    break;
                case SignalTreeNodeType.SPECTRA:
                {
                    // An IR spectrum whose ProbePower is set gets the Mirage view; a blank or
                    // whitespace ProbePower gets the plain spectra view.
                    IRDocSpectraCommon spectra = selectedNode.Tag as IRDocSpectraCommon;
                    if (string.IsNullOrWhiteSpace(spectra.ProbePower))
                    {
                        m_lastPropertyViewObject = new SpectraPropertyView(selectedNode.Tag as IRDocSpectraCommon);
                    }
                    else
                    {
                        m_lastPropertyViewObject = new MirageSpectraPropertyView(selectedNode.Tag as IRDocSpectraCommon);
                    }

                    break;
                }
                case SignalTreeNodeType.SNOMSpectra:

                    SNOMSpectraNodePropertyView spectraPropertyView = new SNOMSpectraNodePropertyView(selectedNode);
                    m_lastPropertyViewObject = spectraPropertyView;
                    break;

                case SignalTreeNodeType.SNOMChannel:

                    SNOMSpectraChannelNodePropertyView snomPropertyView = new SNOMSpectraChannelNodePropertyView(selectedNode, this);
                    m_lastPropertyViewObject = snomPropertyView;
                    break;
                case SignalTreeNodeType.OPUSSpectrum:
                    AnalysisStudio.NanoIR.OpusFTIRSpectrumPropertyView spectrumPropertyView = new AnalysisStudio.NanoIR.OpusFTIRSpectrumPropertyView(selectedNode);
                    m_lastPropertyViewObject = spectrumPropertyView;
                    break;
                case SignalTreeNodeType.OPUSChannel:
                    AnalysisStudio.NanoIR.OpusFTIRChannelPropertyView channelPropertyView = new AnalysisStudio.NanoIR.OpusFTIRChannelPropertyView(selectedNode);
                    m_lastPropertyViewObject = channelPropertyView;
                    break;
                default:
                    ClearPropertyView();
                    break;
            }

            // After the default branch the field is null, so the editor is not reloaded.
            if (m_lastPropertyViewObject != null)
            {
                Program.LoadObjectIntoPropertyEditor(m_lastPropertyViewObject);
            }
         }

        /// <summary>
        /// Shows the remembered view object again, or clears the editor when there is none.
        /// </summary>
        private void LoadLastObjectIntoPropertyView()
        {
            if (m_lastPropertyViewObject != null)
            {
                Program.LoadObjectIntoPropertyEditor(m_lastPropertyViewObject);
            }
            else
            {
                ClearPropertyView();
            }
        }

        /// <summary>
        /// The remembered object is cleared too, so a later restore clears the editor instead of
        /// reloading a stale view.
        /// </summary>
        private void ClearPropertyView()
        {
            /// Clear the property view.
            m_lastPropertyViewObject = null;
            Program.ClearPropertyEditor();
        }
        #endregion //property view region.

        #region Node Duplication methods
        /// <summary>
        /// Dispatches duplication by node type. Every channel type goes through the waveform path,
        /// while IR, SNOM and OPUS spectrum nodes each have their own duplicator. Groups and
        /// unknown nodes return null.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, DocIR srcDoc)
        {
            switch (GetNodeType(srcNode))
            {
                case SignalTreeNodeType.WAVEFORM:
                case SignalTreeNodeType.SPECTRACHANNEL:
                case SignalTreeNodeType.SNOMChannel:
                case SignalTreeNodeType.OPUSChannel:
                    return DuplicateWaveformNode(srcNode, srcDoc);
                case SignalTreeNodeType.SPECTRA:
                    return DuplicateSpectraNode(srcNode);
                case SignalTreeNodeType.SNOMSpectra:
                    return DuplicateSNOMSpectraNode(srcNode);
                case SignalTreeNodeType.OPUSSpectrum:
                    return DuplicateOpuSTIRSpectraNode(srcNode);

                case SignalTreeNodeType.GROUP:
                case SignalTreeNodeType.UNKNOWN:
                default:
                    return null;
            }
        }

        private TreeNode DuplicateNode(TreeNode srcNode)
        {
            return DuplicateNode(srcNode, this);
        }

        private TreeNode DuplicateWaveformNode(TreeNode node)
        {
            return DuplicateWaveformNode(node, this);
        }

        /// <summary>
        /// Copies one waveform node into this document. srcDoc is the document the node came from,
        /// and this is the target. Returns null for non-waveform nodes.
        /// </summary>
        private TreeNode DuplicateWaveformNode(TreeNode node, DocIR srcDoc)
        {
            if (IsWaveform(node))
            {
                YAxis yAxis = null;
                Lorvovia.AXD.Position location = null;

                // The parent spectrum's type decides where the marker location and the Y axis come
                // from. A node without a parent gets no location and a null axis.
                if (node.Parent != null)
                {
                    if (node.Parent.Tag is SNOMSpectraCommon)
                    {
                        location = (node.Parent.Tag as SNOMSpectraCommon).Location;
                        yAxis = ObtainYAxis((node.Parent.Tag as SNOMSpectraCommon).GetDataChannel((node.Tag as WaveformPlot).Tag as string));
                    }
                    else if (node.Parent.Tag is OpusFtirSpectrum)
                    {
                        location = (node.Parent.Tag as OpusFtirSpectrum).AbsoluteLocation;
                        yAxis = ObtainYAxis((node.Tag as WaveformPlot).Tag.ToString());
                    }
                    else if (node.Parent.Tag is IRDocSpectraCommon)
                    {
                        location = (node.Parent.Tag as IRDocSpectraCommon).Location;
                        yAxis = ObtainYAxis((node.Tag as WaveformPlot).Tag as string);
                    }
                }

                // The clone gets a fresh GUID so its marker and lookups do not collide with the
                // source. Its children are dropped.
                TreeNode dup = node.Clone() as TreeNode;
                dup.Name = Guid.NewGuid().ToString();
                dup.Nodes.Clear();
                // The plot is cloned rather than shared, and the source plot's Tag (the data
                // signal) is copied onto the clone explicitly.
                dup.Tag = (node.Tag as WaveformPlot).Clone();

                WaveformPlot plot = dup.Tag as WaveformPlot;
                plot.Tag = (node.Tag as WaveformPlot).Tag;
                // The axis was obtained through this document's ObtainYAxis, so the copy binds to
                // the target document's axes.
                plot.YAxis = yAxis;

                m_graphSpectra.Plots.Add(plot);

                // A marker is added only when the copy stays in the same document and a location
                // was found.
                if (this == srcDoc && location != null)
                {
                    AddSpectraMarker(dup.Name, location, (node.Tag as WaveformPlot).LineColor);
                }
                return dup;
            }

            return null;
        }

        /// <summary>
        /// Copies an IR spectrum node and clones its spectrum object. The children are not copied,
        /// and no plots or markers are created.
        /// </summary>
        private TreeNode DuplicateSpectraNode(TreeNode node)
        {
            TreeNode retVal = (TreeNode)node.Clone();
            retVal.Nodes.Clear();
            retVal.Tag = (node.Tag as IRDocSpectraCommon).Clone();
            return retVal;
        }

        #endregion

        /// <summary>
        /// Make a node type string as shown in the property grid.
        /// </summary>
        /// <param name="node">Node to evaluate.</param>
        /// <returns>String to use with PropertyItemNames.TreeNodeType</returns>
        private string MakeNodeTypeString(TreeNode node)
        {
            switch (GetNodeType(node))
            {
                case SignalTreeNodeType.WAVEFORM:
                case SignalTreeNodeType.SPECTRACHANNEL:
                    return "Waveform";
                case SignalTreeNodeType.SNOMChannel:
                case SignalTreeNodeType.SNOMSpectra:
                    return "SNOM";
                case SignalTreeNodeType.OPUSChannel:
                case SignalTreeNodeType.OPUSSpectrum:
                    return "OPUS";
                case SignalTreeNodeType.SPECTRA:
                    return "Spectra";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #endregion
    }
}
