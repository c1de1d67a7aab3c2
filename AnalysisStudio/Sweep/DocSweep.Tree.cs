// DocSweep's tree, axis and scan helpers (no copy of them was found), after the nanoTA document's: a scan is a
// group node holding one waveform node per acquired channel; channelNodes maps a channel to its node, set 0 for the
// trace and set 1 for the retrace of a bidirectional sweep.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using NationalInstruments.UI;
using AnalysisStudio.Force;
using AnalysisStudio.NuDMA;

namespace AnalysisStudio.Sweep
{
    public partial class DocSweep
    {
        /// <summary>
        /// Both the image and the selected image of a node use the same index.
        /// </summary>
        private static class Constants
        {
            /// <summary>Image list index of a scan (group) node.</summary>
            public const int IMGLIST_MEMORY_SCAN = 0;
            /// <summary>Image list index of a signal node.</summary>
            public const int IMGLIST_SIGNAL = 1;
        }

        /// <summary>
        /// Any mode other than ForceCurves and NuDMA maps to the sweep manager. The result only
        /// supplies the title of new scan groups.
        /// </summary>
        private ManagerRealTime AcquisitionManager
        {
            get
            {
                switch (rtDirector.AcquisitionMode)
                {
                    case DirectorOfRealtimeManagement.AcqMode.ForceCurves: return rtDirector.Force;
                    case DirectorOfRealtimeManagement.AcqMode.NuDMA: return rtDirector.NuDMA;
                    default: return rtDirector.Sweep;
                }
            }
        }

        private string CreateNewScanGroupLabel()
        {
            // The index goes up before the label is built, so a count of 0 gives "Title 1".
            // NewScanNode adds the same index to channel labels, so channel nodes carry their
            // scan's number.
            m_currentScanIndex++;
            return AcquisitionManager.AcquisitionTitle + " " + m_currentScanIndex;
        }

        private string DSLabel(string dataSignal)
        {
            // Labels and colours always come from the sweep manager, whatever the acquisition
            // mode.
            return rtDirector.Sweep.DSLabel(dataSignal);
        }

        private string DSColor(string dataSignal)
        {
            return rtDirector.Sweep.DSColor(dataSignal);
        }

        #region Scans

        private TreeNode CreateNewScan(SweepParameters sweepParams)
        {
            // A null SweepChannel gives empty units, which selects or creates an X axis with an
            // empty caption.
            string units = sweepParams.SweepChannel != null ? sweepParams.SweepChannel.Units : "";
            return CreateNewScan(sweepParams.AcqChannels, sweepParams.Start, sweepParams.End, sweepParams.Resolution, units, sweepParams.IsBiDirectional);
        }

        private TreeNode CreateNewScan(ForceCurveParameters forceParams)
        {
            // For example, ZStart 5 and ZRange 2 give a trace from 5 to 3 and a retrace from 3 to
            // 5. Units are always empty and the scan is always two-way.
            return CreateNewScan(forceParams.AcqChannels, forceParams.ZStart, forceParams.ZStart - forceParams.ZRange, forceParams.Resolution, "", true); // approach down by the range, then retract
        }

        private TreeNode CreateNewScan(NuDMAParameters nuDMAParams)
        {
            return CreateNewScan(nuDMAParams.AcqChannels, nuDMAParams.Start, nuDMAParams.End, nuDMAParams.Resolution, nuDMAParams.Units, nuDMAParams.IsBiDirectional);
        }

        private TreeNode CreateNewScan(IEnumerable<DataChannel> acqChannels, double start, double end, int resolution, string units, bool biDirectional)
        {
            // A single Y axis without a caption is removed, because ObtainYAxis finds and adds
            // axes only by caption.
            if (m_graph.YAxes.Count == 1 && string.IsNullOrEmpty(m_graph.YAxes[0].Caption))
                m_graph.YAxes.Clear();

            // Name is a new GUID, which NodeByReference searches for; the group starts checked.
            TreeNode scanNode = new TreeNode(CreateNewScanGroupLabel(), Constants.IMGLIST_MEMORY_SCAN, Constants.IMGLIST_MEMORY_SCAN) { Name = Guid.NewGuid().ToString(), Checked = true };
            m_dataTree.Nodes.Add(scanNode);

            // Both sets are cleared so they map only this scan's nodes; set 1 stays empty for a
            // one-way scan.
            channelNodes[0].Clear();
            channelNodes[1].Clear();
            // A null channel list gives an empty scan group.
            foreach (DataChannel channel in acqChannels ?? Enumerable.Empty<DataChannel>())
            {
                TreeNode node = NewScanNode(channel, start, end, resolution, units);
                scanNode.Nodes.Add(node);
                // Keyed by DataSignal, so a repeated signal overwrites the earlier node.
                channelNodes[0][channel.DataSignal] = node;
                if (biDirectional)
                {
                    // Start and end are swapped. With start 0, end 10 and resolution 11, the trace
                    // runs from 0 in steps of 1 and the retrace runs from 10 in steps of -1.
                    TreeNode node2 = NewScanNode(channel, end, start, resolution, units);
                    node.Text += " Up";
                    node2.Text += " Dn";
                    scanNode.Nodes.Add(node2);
                    channelNodes[1][channel.DataSignal] = node2;
                }
                // One entry per channel for each new scan, added for one-way and two-way scans
                // alike.
                m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
            }

            scanNode.Expand();
            Dirty = true;
            m_dataTree.SelectedNode = scanNode;
            // The group is stored as the current scan and also returned.
            return m_currentScanNode = scanNode;
        }

        /// <summary>
        /// Passes the channel and the sweep's range, resolution and units to the main overload.
        /// </summary>
        private TreeNode NewScanNode(SweepParameters sweepParams, DataChannel channel)
        {
            string units = sweepParams.SweepChannel != null ? sweepParams.SweepChannel.Units : "";
            return NewScanNode(channel, sweepParams.Start, sweepParams.End, sweepParams.Resolution, units);
        }

        /// <summary>
        /// A waveform node for one channel of a scan, its plot on the graph.
        /// </summary>
        private TreeNode NewScanNode(DataChannel channel, double start, double end, int resolution, string units)
        {
            WaveformPlot plot = new WaveformPlot();
            m_graph.Plots.Add(plot);
            // A resolution of 0 or less still gives a capacity of 1.
            plot.HistoryCapacity = Math.Max(resolution, 1);
            plot.ClearData();
            plot.DefaultStart = start;
            // Dividing by resolution - 1 puts the last point on end: start 0, end 2 and resolution
            // 5 give 0.5, so the points are 0, 0.5, 1, 1.5, 2. A resolution of 1 or less gives 0
            // and avoids a division by zero.
            plot.DefaultIncrement = resolution > 1 ? (end - start) / (resolution - 1) : 0.0;
            plot.LineColor = channel.LineColor;
            plot.Tag = channel.DataSignal;
            // Any other line type keeps the plot's default style.
            if (channel.LineType == LineType.DASH)
                plot.LineStyle = LineStyle.Dash;
            else if (channel.LineType == LineType.DOT)
                plot.LineStyle = LineStyle.Dot;

            // AddYAxisInfo must come before ObtainYAxis, which looks up axis info by this node's
            // Name.
            TreeNode node = new TreeNode(channel.Label + " " + m_currentScanIndex, Constants.IMGLIST_SIGNAL, Constants.IMGLIST_SIGNAL) { Name = Guid.NewGuid().ToString(), Tag = plot, Checked = true };
            AddYAxisInfo(node.Name, channel);
            plot.XAxis = ObtainXAxis(units);
            // Min and Max keep the range ascending for a retrace. X axes are shared by caption, so
            // this sets the range for every plot on that axis.
            plot.XAxis.Range = new NationalInstruments.UI.Range(Math.Min(start, end), Math.Max(start, end));
            plot.YAxis = ObtainYAxis(channel.DataSignal, node.Name);
            // A visible plot turns its axis on; a hidden one never turns it off here.
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
            return node;
        }

        /// <summary>
        /// A waveform node for a plug-in result, its plot on the graph (the data is plotted by the caller).
        /// </summary>
        private TreeNode NewScanNode(PlugInData1D pid)
        {
            // No capacity, start or increment is set; the plot keeps its defaults.
            WaveformPlot plot = new WaveformPlot();
            m_graph.Plots.Add(plot);
            plot.LineColor = pid.DrawColor;
            plot.Tag = pid.DataType;

            TreeNode node = new TreeNode(pid.Name, Constants.IMGLIST_SIGNAL, Constants.IMGLIST_SIGNAL) { Name = Guid.NewGuid().ToString(), Tag = plot, Checked = true };
            // The plug-in data keeps the node's GUID name, which NodeByReference can find.
            pid.Reference = node.Name;
            // The first existing X axis is reused; an axis with an empty caption is made only when
            // none exists.
            plot.XAxis = m_graph.XAxes.Count > 0 ? m_graph.XAxes[0] : ObtainXAxis("");
            plot.YAxis = ObtainYAxis(pid.DataType, node.Name);
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
            return node;
        }

        private void ReloadScans()
        {
            // Plots, Y axes and cursors are cleared and rebuilt from the tree; X axes stay, so
            // plots keep theirs. Y axes are recreated by caption in tree order.
            m_graph.BeginUpdate();
            m_dataTree.SelectedNodes.Clear();
            m_graph.Plots.Clear();
            m_graph.YAxes.Clear();
            m_graph.Cursors.Clear();

            foreach (TreeNode scanNode in m_dataTree.Nodes)
            {
                foreach (TreeNode plotNode in scanNode.Nodes)
                {
                    // Only direct children of top-level nodes are checked for waveforms, and
                    // cursors only directly under those.
                    if (GetNodeType(plotNode) != SignalTreeNodeType.WAVEFORM)
                        continue;

                    WaveformPlot plot = (WaveformPlot)plotNode.Tag;
                    // Visibility here depends only on the checked state of the node and its
                    // ancestors.
                    plot.Visible = NodePathVisible(plotNode);
                    plot.YAxis = ObtainYAxis((string)plot.Tag, plotNode.Name);
                    plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                    m_graph.Plots.Add(plot);
                    foreach (TreeNode cursorNode in plotNode.Nodes)
                    {
                        if (GetNodeType(cursorNode) == SignalTreeNodeType.CURSOR)
                        {
                            XYCursor cursor = (XYCursor)cursorNode.Tag;
                            // Each cursor is bound again to the plot of its parent node.
                            cursor.Plot = plot;
                            cursor.Visible = NodePathVisible(cursorNode);
                            m_graph.Cursors.Add(cursor);
                        }
                    }
                }
            }
            m_graph.EndUpdate();
        }

        #endregion

        #region Axes

        /// <summary>
        /// Null and empty units share one axis with an empty caption.
        /// </summary>
        private XAxis ObtainXAxis(string units)
        {
            string caption = units ?? "";
            foreach (XAxis axis in m_graph.XAxes)
                if (axis.Caption == caption)
                    return axis;

            XAxis newAxis = new XAxis();
            newAxis.Caption = caption;
            m_graph.XAxes.Add(newAxis);
            return newAxis;
        }

        /// <summary>
        /// The Y axis of a signal: one per caption, the caption from the node's axis info where it has one.
        /// </summary>
        private YAxis ObtainYAxis(string dataSignal, string id)
        {
            // id is the node's Name. A non-empty caption in its axis info takes precedence over
            // the signal's label.
            AXDDataAxisInfo info = GetYAxisInfo(id);
            string caption = (info != null && !string.IsNullOrEmpty(info.Caption)) ? info.Caption : DSLabel(dataSignal);
            foreach (YAxis axis in m_graph.YAxes)
                if (axis.Caption == caption)
                    return axis;

            YAxis newAxis = new YAxis();
            newAxis.Caption = caption;
            // New axes start hidden; callers show them once a visible plot uses them.
            newAxis.Visible = false;
            newAxis.BaseLineVisible = true;
            m_graph.YAxes.Add(newAxis);
            return newAxis;
        }

        private void AutoScaleAxis(Axis axis)
        {
            // In RectangleZoom mode the axes are left alone. Otherwise the mode is set to Fixed
            // and then to AutoScaleExpandOnly, so the axis leaves and re-enters expand-only
            // scaling even when it is already in that mode.
            if (m_graph.InteractionModeDefault != GraphDefaultInteractionMode.RectangleZoom)
            {
                axis.Mode = AxisMode.Fixed;
                axis.Mode = AxisMode.AutoScaleExpandOnly;
            }
        }

        #endregion

        #region Tree

        private void UpdateTreeVisibility()
        {
            // Nothing is done during acquisition or while the document is showing or hiding.
            if (AcquisitionMode || isShowingOrHiding)
                return;

            m_graph.BeginUpdate();
            // Every Y axis is hidden first; UpdateNodeVisibility shows again those that have a
            // visible plot.
            foreach (YAxis axis in m_graph.YAxes)
                axis.Visible = false;

            List<Axis> axesToUpdate = new List<Axis>();
            foreach (TreeNode scanNode in m_dataTree.Nodes)
                UpdateNodeVisibility(scanNode, scanNode.Checked, axesToUpdate);

            // Plots often share axes, so Distinct autoscales each axis once.
            foreach (Axis axis in axesToUpdate.Distinct())
                AutoScaleAxis(axis);
            m_graph.EndUpdate();
        }

        private void UpdateNodeVisibility(TreeNode node, bool visible, List<Axis> axes = null)
        {
            // visible2 sets the text colour; for a waveform it becomes the plot's visibility,
            // which includes the channel filter.
            bool visible2 = node.Checked && visible;
            SignalTreeNodeType nodeType = GetNodeType(node);
            if (nodeType == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                // A plot shows only when its node is checked, its ancestors are visible and the
                // channel visibility control shows its signal.
                plot.Visible = node.Checked && visible && m_ctrlChannelVisibility.IsChannelVisible((string)plot.Tag);
                visible2 = plot.Visible;
                plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                // Axes are rescaled whenever the ancestors are visible, even if this node is
                // unchecked.
                if (visible)
                {
                    // Without a list the axes are rescaled at once, which suits a call for a
                    // single node.
                    if (axes != null)
                    {
                        axes.Add(plot.XAxis);
                        axes.Add(plot.YAxis);
                    }
                    else
                    {
                        AutoScaleAxis(plot.YAxis);
                        AutoScaleAxis(plot.XAxis);
                    }
                }
                // The map marker follows the plot and the channel's marker setting, keyed by node
                // Name.
                m_map.SetMarkerVisible(node.Name, plot.Visible && m_ctrlChannelVisibility.IsChannelMarkerVisible((string)plot.Tag));
            }
            else if (nodeType == SignalTreeNodeType.CURSOR)
            {
                ((XYCursor)node.Tag).Visible = node.Checked && visible;
            }

            // Nodes that are not shown get grey text.
            node.ForeColor = visible2 ? m_dataTree.ForeColor : Color.LightGray;

            foreach (TreeNode child in node.Nodes)
                UpdateNodeVisibility(child, visible && child.Checked, axes);
        }

        /// <summary>
        /// True only when the node and every ancestor are checked, walking up to the root.
        /// </summary>
        private bool NodePathVisible(TreeNode node)
        {
            if (!node.Checked) return false;
            if (node.Parent != null) return NodePathVisible(node.Parent);
            return true;
        }

        /// <summary>
        /// Children are handled before the node; the tree node itself stays in place.
        /// </summary>
        private void RemoveNodeGraphItems(TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
                RemoveNodeGraphItems(childNode);

            SignalTreeNodeType type = GetNodeType(node);
            if (type == SignalTreeNodeType.WAVEFORM)
            {
                m_graph.Plots.Remove((WaveformPlot)node.Tag);
                m_map.RemoveMarker(node.Name);
            }
            else if (type == SignalTreeNodeType.CURSOR)
            {
                m_graph.Cursors.Remove((XYCursor)node.Tag);
            }
        }

        /// <summary>
        /// Only this node is dropped from the copy and cut lists, not its descendants, before it is
        /// detached from the tree.
        /// </summary>
        private void RemoveNode(TreeNode node)
        {
            Dirty = true;
            RemoveNodeGraphItems(node);
            m_copyNodes.Remove(node);
            m_cutNodes.Remove(node);
            node.Remove();
        }

        /// <summary>The node whose name (a GUID) is given, anywhere in the tree.</summary>
        private TreeNode NodeByReference(string guid)
        {
            // Null or empty returns null without a search; otherwise every level is searched by
            // Name and the first match is returned.
            if (string.IsNullOrEmpty(guid))
                return null;
            return m_dataTree.Nodes.Find(guid, true).FirstOrDefault();
        }

        /// <summary>The waveform node that holds the plot.</summary>
        private TreeNode NodeByPlot(WaveformPlot plot)
        {
            // Roots are searched in order, depth first, and the first match is returned.
            foreach (TreeNode root in m_dataTree.Nodes)
            {
                TreeNode theNode = NodeByPlot(root, plot);
                if (theNode != null)
                    return theNode;
            }
            return null;
        }

        private TreeNode NodeByPlot(TreeNode curNode, WaveformPlot plot)
        {
            // Tag is compared with the plot by reference.
            if (GetNodeType(curNode) == SignalTreeNodeType.WAVEFORM && curNode.Tag == plot)
                return curNode;
            foreach (TreeNode childNode in curNode.Nodes)
            {
                TreeNode theNode = NodeByPlot(childNode, plot);
                if (theNode != null)
                    return theNode;
            }
            return null;
        }

        #endregion
    }
}
