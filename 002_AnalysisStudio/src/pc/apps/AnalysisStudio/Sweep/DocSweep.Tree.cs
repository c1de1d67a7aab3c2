using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Config;
using Lorvovia.Data;
using AnalysisStudio.Force;
using AnalysisStudio.NuDMA;
using NationalInstruments.UI;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// The signal tree of the sweep document: scan groups and their waveforms, their axes and visibility.
    /// </summary>
    public partial class DocSweep
    {
        #region New scans

        private string CreateNewScanGroupLabel()
        {
            return string.Format("Sweep {0} ({1})", ++m_currentScanIndex, DateTime.Now.ToString("G"));
        }

        private TreeNode CreateNewScanGroup()
        {
            if (m_graph.YAxes.Count == 1 && string.IsNullOrEmpty(m_graph.YAxes[0].Caption))
                m_graph.YAxes.Clear();
            if (m_graph.XAxes.Count == 1 && string.IsNullOrEmpty(m_graph.XAxes[0].Caption))
                m_graph.XAxes.Clear();

            TreeNode groupNode = new TreeNode(CreateNewScanGroupLabel(), (int)SignalTreeNodeType.GROUP, (int)SignalTreeNodeType.GROUP) { Name = Guid.NewGuid().ToString(), Checked = true };
            m_dataTree.Nodes.Add(groupNode);
            return groupNode;
        }

        /// <summary>
        /// A waveform node whose plot runs from start to end over the given number of points.
        /// </summary>
        private TreeNode NewScanNode(string label, string dataSignal, Color color, double start, double end, int points, string xUnits)
        {
            WaveformPlot plot = new WaveformPlot();
            m_graph.Plots.Add(plot);
            plot.Tag = dataSignal;
            plot.LineColor = color;
            plot.HistoryCapacity = Math.Max(points, 1);
            plot.ClearData();
            plot.DefaultStart = start;
            plot.DefaultIncrement = points > 1 ? (end - start) / (points - 1) : 0.0;
            plot.XAxis = ObtainXAxis(xUnits);

            TreeNode node = new TreeNode(label, (int)SignalTreeNodeType.WAVEFORM, (int)SignalTreeNodeType.WAVEFORM) { Name = Guid.NewGuid().ToString(), Tag = plot, Checked = true };
            plot.YAxis = ObtainYAxis(dataSignal, node.Name);
            plot.YAxis.Visible = true;
            return node;
        }

        private TreeNode NewScanNode(SweepParameters sweepParams, DataChannel channel)
        {
            TreeNode node = NewScanNode(channel.Label, channel.DataSignal, channel.LineColor, sweepParams.Start, sweepParams.End,
                sweepParams.Resolution * Math.Max(sweepParams.NumIterations, 1), sweepParams.SweepChannel == null ? string.Empty : sweepParams.SweepChannel.Units);
            AddSweep(sweepParams, node.Name);
            return node;
        }

        private TreeNode NewScanNode(Lorvovia.PlugIns.PlugInData1D pid)
        {
            int points = pid.YData == null ? 1 : pid.YData.Length;
            TreeNode node = NewScanNode(pid.DataTypeLabel, pid.DataType, pid.DrawColor, pid.Start, pid.Start + (points - 1) / pid.Resolution, points, pid.XUnits.ToString());
            AddSweep(pid, node.Name);
            return node;
        }

        /// <summary>
        /// Start a scan group for an acquisition: a waveform per channel, a second one for the way back.
        /// </summary>
        private TreeNode CreateNewScan(IEnumerable<DataChannel> channels, bool biDirectional, Func<DataChannel, bool, TreeNode> newNode)
        {
            TreeNode groupNode = CreateNewScanGroup();
            foreach (DataChannel channel in channels)
            {
                TreeNode node = newNode(channel, false);
                groupNode.Nodes.Add(node);
                channelNodes[0][channel.DataSignal] = node;
                if (biDirectional)
                {
                    TreeNode node2 = newNode(channel, true);
                    node.Text += " Up";
                    node2.Text += " Dn";
                    groupNode.Nodes.Add(node2);
                    channelNodes[1][channel.DataSignal] = node2;
                }
                m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
            }
            foreach (TreeNode node in groupNode.Nodes)
            {
                if (rtDirector != null && rtDirector.AFM != null && rtDirector.AFM.IsInitialized())
                {
                    AddAFMSettings(node.Name);
                }
            }
            groupNode.Expand();
            Dirty = true;
            m_dataTree.SelectedNode = groupNode;
            return m_currentScanNode = groupNode;
        }

        private TreeNode CreateNewScan(SweepParameters sweepParams)
        {
            return CreateNewScan(sweepParams.AcqChannels, sweepParams.IsBiDirectional, (channel, back) =>
            {
                SweepParameters p = sweepParams;
                if (back)
                {
                    p = sweepParams.Clone() as SweepParameters;
                    p.Start = sweepParams.End;
                    p.End = sweepParams.Start;
                }
                return NewScanNode(p, channel);
            });
        }

        private TreeNode CreateNewScan(ForceCurveParameters forceParams)
        {
            // the approach and the retract of each curve
            TreeNode groupNode = CreateNewScan(forceParams.AcqChannels, true, (channel, back) =>
            {
                double zEnd = forceParams.ZStart + forceParams.ZRange;
                TreeNode node = NewScanNode(channel.Label, channel.DataSignal, channel.LineColor, back ? zEnd : forceParams.ZStart, back ? forceParams.ZStart : zEnd,
                    forceParams.Resolution * Math.Max(forceParams.NumIterations, 1), "m");
                AddSweep(new AXDSweep() { SweepChannel = "Z", Units = "m", Start = forceParams.ZStart, End = zEnd, SweepRate = forceParams.SweepRate, DataRate = forceParams.DataRate, SweepTime = forceParams.TimeStamp }, node.Name);
                return node;
            });
            foreach (TreeNode node in groupNode.Nodes)
            {
                AddForceCurveSettings(node.Name);
            }
            return groupNode;
        }

        private TreeNode CreateNewScan(NuDMAParameters nuDMAParams)
        {
            TreeNode groupNode = CreateNewScan(nuDMAParams.AcqChannels, nuDMAParams.IsBiDirectional, (channel, back) =>
            {
                TreeNode node = NewScanNode(channel.Label, channel.DataSignal, channel.LineColor, back ? nuDMAParams.End : nuDMAParams.Start, back ? nuDMAParams.Start : nuDMAParams.End,
                    nuDMAParams.Resolution * Math.Max(nuDMAParams.NumIterations, 1), nuDMAParams.Units);
                AddSweep(nuDMAParams, node.Name);
                return node;
            });
            foreach (TreeNode node in groupNode.Nodes)
            {
                AddNuDMASettings(node.Name);
            }
            return groupNode;
        }

        private void ReloadScans()
        {
            m_graph.BeginUpdate();
            try
            {
                UnPaintAllNodes();
                m_dataTree.SelectedNodes.Clear();
                m_graph.Plots.Clear();
                m_graph.YAxes.Clear();
                m_graph.Cursors.Clear();

                foreach (TreeNode scanNode in m_dataTree.Nodes)
                {
                    foreach (TreeNode plotNode in scanNode.Nodes)
                    {
                        if (GetNodeType(plotNode) != SignalTreeNodeType.WAVEFORM)
                            continue;
                        WaveformPlot plot = (WaveformPlot)plotNode.Tag;
                        plot.Visible = NodePathVisible(plotNode);
                        plot.YAxis = ObtainYAxis((string)plot.Tag, plotNode.Name);
                        plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                        m_graph.Plots.Add(plot);
                        foreach (TreeNode cursorNode in plotNode.Nodes)
                        {
                            if (GetNodeType(cursorNode) == SignalTreeNodeType.CURSOR)
                            {
                                XYCursor cursor = (XYCursor)cursorNode.Tag;
                                cursor.Plot = plot;
                                cursor.Visible = NodePathVisible(cursorNode);
                                m_graph.Cursors.Add(cursor);
                            }
                        }
                    }
                }
                if (m_tabControl.SelectedIndex == 1)
                    LoadDataGridData();
            }
            finally
            {
                m_graph.EndUpdate();
            }
        }

        private void RemoveNode(TreeNode node)
        {
            Dirty = true;
            RemoveNodeGraphItems(node);
            m_copyNodes.Remove(node);
            m_cutNodes.Remove(node);
            node.Remove();
        }

        private void RemoveNodeGraphItems(TreeNode node)
        {
            foreach (TreeNode childNode in node.Nodes)
                RemoveNodeGraphItems(childNode);

            SignalTreeNodeType type = GetNodeType(node);
            if (type == SignalTreeNodeType.WAVEFORM)
            {
                m_graph.Plots.Remove((WaveformPlot)node.Tag);
                RemoveScanMarker(node.Name);
                foreach (var list in channelNodes)
                    foreach (var key in list.Where(kv => kv.Value == node).Select(kv => kv.Key).ToList())
                        list.Remove(key);
            }
            else if (type == SignalTreeNodeType.CURSOR)
            {
                m_graph.Cursors.Remove((XYCursor)node.Tag);
            }
        }

        #endregion

        #region Visibility

        private void UpdateTreeVisibility()
        {
            if (isShowingOrHiding)
                return;

            m_graph.BeginUpdate();
            try
            {
                foreach (YAxis axis in m_graph.YAxes)
                    axis.Visible = false;

                List<Axis> axesToUpdate = new List<Axis>();
                foreach (TreeNode scanNode in m_dataTree.Nodes)
                    UpdateNodeVisibility(scanNode, scanNode.Checked, axesToUpdate);

                foreach (var axis in axesToUpdate.Distinct())
                    AutoScaleAxis(axis);
            }
            finally
            {
                m_graph.EndUpdate();
            }
        }

        private void UpdateNodeVisibility(TreeNode node, bool visible, List<Axis> axes)
        {
            bool visible2 = node.Checked && visible;
            SignalTreeNodeType nodeType = GetNodeType(node);
            if (nodeType == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                plot.Visible = node.Checked && visible && m_ctrlChannelVisibility.IsChannelVisible((string)plot.Tag);
                visible2 = plot.Visible;
                plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                if (visible)
                {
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
                m_map.SetMarkerVisible(node.Name, plot.Visible && m_ctrlChannelVisibility.IsChannelMarkerVisible((string)plot.Tag));
            }
            else if (nodeType == SignalTreeNodeType.CURSOR)
            {
                ((XYCursor)node.Tag).Visible = visible2;
            }

            node.ForeColor = visible2 ? m_dataTree.ForeColor : Color.LightGray;

            foreach (TreeNode child in node.Nodes)
                UpdateNodeVisibility(child, visible && child.Checked, axes);
        }

        private bool NodePathVisible(TreeNode node)
        {
            if (!node.Checked) return false;
            return node.Parent == null || NodePathVisible(node.Parent);
        }

        #endregion

        #region Axes and labels

        private XAxis ObtainXAxis(string units)
        {
            foreach (XAxis axis in m_graph.XAxes)
                if (axis.Caption == units)
                    return axis;

            XAxis newAxis = new XAxis();
            newAxis.Caption = units;
            m_graph.XAxes.Add(newAxis);
            return newAxis;
        }

        /// <summary>
        /// The Y axis of a signal: one per label, the label kept in the document for the waveform if there is one.
        /// </summary>
        private YAxis ObtainYAxis(string dataSignal, string id)
        {
            AXDDataAxisInfo axisInfo = null;
            try { axisInfo = GetYAxisInfo(id); }
            catch (Exception) { }
            string label = axisInfo != null && !string.IsNullOrEmpty(axisInfo.Label) ? axisInfo.Label : DSLabel(dataSignal);

            foreach (YAxis axis in m_graph.YAxes)
                if (axis.Caption == label)
                    return axis;

            YAxis newAxis = new YAxis();
            newAxis.Caption = label;
            newAxis.Visible = false;
            newAxis.BaseLineVisible = true;
            m_graph.YAxes.Add(newAxis);
            return newAxis;
        }

        private YAxis ObtainYAxis(DataChannel channel, string id)
        {
            return ObtainYAxis(channel.DataSignal, id);
        }

        private void AutoScaleAxis(Axis axis)
        {
            if (m_graph.InteractionModeDefault != GraphDefaultInteractionMode.RectangleZoom)
            {
                axis.Mode = AxisMode.Fixed;
                axis.Mode = AxisMode.AutoScaleExpandOnly;
            }
        }

        private string DSLabel(string dataSignal)
        {
            DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
            return channel == null ? dataSignal : string.Format("{0} ({1})", channel.Label, channel.Units);
        }

        private string DSColor(string dataSignal)
        {
            DataChannel channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
            return channel == null ? "Black" : channel.Color;
        }

        #endregion

        #region Node lookup

        /// <summary>
        /// Copy a node of this or another sweep document, with the nodes under it.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, DocSweep srcDoc)
        {
            switch (GetNodeType(srcNode))
            {
                case SignalTreeNodeType.GROUP:
                    TreeNode newScanNode = DuplicateScan(srcNode);
                    foreach (TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newScanNode, srcDoc);
                    return newScanNode;
                case SignalTreeNodeType.WAVEFORM:
                    TreeNode newPlotNode = DuplicateScanSignal(srcNode, srcDoc);
                    foreach (TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newPlotNode, srcDoc);
                    return newPlotNode;
                case SignalTreeNodeType.CURSOR:
                    return DuplicateCursor(srcNode);
                default:
                    return null;
            }
        }

        private TreeNode NodeByReference(string guid)
        {
            foreach (TreeNode root in m_dataTree.Nodes)
            {
                TreeNode node = NodeByReference(root, guid);
                if (node != null)
                    return node;
            }
            return null;
        }

        private TreeNode NodeByReference(TreeNode curNode, string guid)
        {
            if (curNode.Name == guid)
                return curNode;
            foreach (TreeNode child in curNode.Nodes)
            {
                TreeNode node = NodeByReference(child, guid);
                if (node != null)
                    return node;
            }
            return null;
        }

        private TreeNode NodeByPlot(WaveformPlot plot)
        {
            foreach (TreeNode root in m_dataTree.Nodes)
            {
                TreeNode node = NodeByPlot(root, plot);
                if (node != null)
                    return node;
            }
            return null;
        }

        private TreeNode NodeByPlot(TreeNode curNode, WaveformPlot plot)
        {
            if (GetNodeType(curNode) == SignalTreeNodeType.WAVEFORM && curNode.Tag == plot)
                return curNode;
            foreach (TreeNode child in curNode.Nodes)
            {
                TreeNode node = NodeByPlot(child, plot);
                if (node != null)
                    return node;
            }
            return null;
        }

        #endregion
    }
}
