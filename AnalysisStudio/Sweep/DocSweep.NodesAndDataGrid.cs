/*
 * Manages the signal tree of a sweep document and the data tied to each waveform in it. Each
 * waveform node's Name is an ID that keys its entries in Sweeps, Calibrations, AFMSettings,
 * ForceCurveSettings, NuDMASettings and SNOMSettings, and its map marker. Duplicating a node gives
 * it a new GUID and copies every record from the source document under that GUID. The data grid
 * shows each waveform as an adjacent x/y column pair tagged with the same ID. Deleting selected
 * grid cells edits the plot data and then rebuilds the grid from the plots. Tree nodes for stored
 * groups and waveforms are built here too, and loaded sweeps and calibrations are registered under
 * the node's Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using Lorvovia.AXD;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using AnalysisStudio.Force;
using AnalysisStudio.NuDMA;
using AnalysisStudio.NanoTA;
using Cursor = System.Windows.Forms.Cursor;

namespace AnalysisStudio.Sweep
{
    public partial class DocSweep : DocAXD, ISweepConsumer, IForceDistanceConsumer, INuDMASweepConsumer
    {
        #region LoadTree methods
        /// <summary>
        /// Lets the two-argument overload build the copy, then registers it with the document. A
        /// cursor pasted under a waveform is added to the graph and bound to that waveform's plot;
        /// a cursor pasted anywhere else is not added to the graph. A waveform copy registers its
        /// channel with the channel visibility control. The new node goes under destNode, or
        /// becomes a top-level node when destNode is null.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, TreeNode destNode, DocSweep srcDoc)
        {
            TreeNode newNode = DuplicateNode(srcNode, srcDoc);

            SignalTreeNodeType srcNodeType = GetNodeType(newNode);
            SignalTreeNodeType destNodeType = GetNodeType(destNode);

            // handle copied cursors
            if (srcNodeType == SignalTreeNodeType.CURSOR && destNodeType == SignalTreeNodeType.WAVEFORM)
            {
                // DuplicateCursor takes the cloned cursor out of the graph's collection, so it
                // only reappears when it is pasted under a waveform.
                m_graph.Cursors.Add((XYCursor)newNode.Tag);
                ((XYCursor)newNode.Tag).Plot = (WaveformPlot)destNode.Tag;
            }

            // handle copied waveforms
            if (srcNodeType == SignalTreeNodeType.WAVEFORM)
            {
                // The plot's Tag holds the channel string. Label and color start from
                // DSLabel/DSColor and are replaced by the y-axis info stored under the source
                // node's Name when one exists. A failed lookup is swallowed, so the channel
                // defaults remain.
                String channel = (String)((WaveformPlot)srcNode.Tag).Tag;
                string name = DSLabel(channel);
                string color = DSColor(channel);
                try
                {
                    AXDDataAxisInfo axisInfo = GetYAxisInfo(srcNode.Name);
                    if (axisInfo != null)
                    {
                        name = axisInfo.Label;
                        color = axisInfo.Color;
                    }
                }
                catch (Exception) { }

                m_ctrlChannelVisibility.AddChannel(name, channel, DataChannel.ColorFromString(color));
            }

            // A null destination means the copy becomes a root node of the data tree.
            if (destNode == null)
                m_dataTree.Nodes.Add(newNode);
            else
                destNode.Nodes.Add(newNode);
            return newNode;
        }
        /// <summary>
        /// Only group nodes are copied. The copy keeps the text and check state but gets a fresh
        /// GUID Name and no children or Tag. Any other node type returns null.
        /// </summary>
        private TreeNode DuplicateScan(TreeNode scanNode)
        {
            if (GetNodeType(scanNode) == SignalTreeNodeType.GROUP)
            {
                TreeNode node = new TreeNode(scanNode.Text, (int)SignalTreeNodeType.GROUP, (int)SignalTreeNodeType.GROUP);
                node.Name = Guid.NewGuid().ToString();
                node.Checked = scanNode.Checked;
                return node;
            }
            return null;
        }
        /// <summary>
        /// Uses this document as the source, so an AFM-backed copy also gets a scan marker on the
        /// map.
        /// </summary>
        private TreeNode DuplicateScanSignal(TreeNode plotNode)
        {
            return DuplicateScanSignal(plotNode, this);
        }
        /// <summary>
        /// Copies a waveform node from srcDoc into this document and returns null for any other
        /// node type. Each per-ID record found in srcDoc under the old Name (sweep, calibration,
        /// AFM, force curve, nuDMA, SNOM) is cloned and stored here under the new GUID. The cloned
        /// plot is added to this document's graph.
        /// </summary>
        private TreeNode DuplicateScanSignal(TreeNode plotNode, DocSweep srcDoc)
        {
            if (GetNodeType(plotNode) == SignalTreeNodeType.WAVEFORM)
            {
                TreeNode node = (TreeNode)plotNode.Clone();
                // TreeNode.Clone copies the whole subtree. Clearing the children drops cursor
                // nodes, so only the waveform itself is duplicated.
                node.Nodes.Clear();
                // Replaces the Tag with a cloned plot so the copy and the original don't share one
                // WaveformPlot. The channel string and a y axis for the new ID are set on it next.
                node.Tag = (WaveformPlot)((WaveformPlot)plotNode.Tag).Clone();
                // Every record added below is stored under this new Name, not the source's.
                node.Name = Guid.NewGuid().ToString();
                ((WaveformPlot)node.Tag).Tag = (String)((WaveformPlot)plotNode.Tag).Tag;
                ((WaveformPlot)node.Tag).YAxis = ObtainYAxis((String)((WaveformPlot)plotNode.Tag).Tag, plotNode.Name);

                // add the waveform to the plot
                m_graph.Plots.Add((WaveformPlot)node.Tag);

                // add the corresponding sweep...
                AXDSweep axdSweep = (AXDSweep)srcDoc.GetSweep(plotNode.Name);
                // The lookup uses the source ID. AddSweep clones the sweep and re-IDs the clone,
                // so the source document's sweep is left unchanged.
                if (axdSweep != null)
                {
                    AddSweep(axdSweep, node.Name);
                }

                // ...calibration...
                Calibration calibration = (Calibration)srcDoc.GetCalibration(plotNode.Name);
                if (calibration != null)
                {
                    AddCalibration(calibration, node.Name);
                }

                // ...and AFM settings...
                AXDNanoTAAFMSettings axdAFM = (AXDNanoTAAFMSettings)srcDoc.GetAFMSettings(plotNode.Name);
                if (axdAFM != null)
                {
                    AXDNanoTAAFMSettings cloneAFM = axdAFM.Duplicate();
                    cloneAFM.ID = node.Name;
                    AFMSettings.Add(cloneAFM);

                    // A scan marker is added only when copying within this document. A copy from
                    // another document gets its AFM settings here but no marker from this method.
                    if (this == srcDoc)
                    {
                        AddScanMarker(node.Name, ((WaveformPlot)plotNode.Tag).LineColor);
                    }
                }

                // ...force curve settings...
                AXDForceCurveSettings axdForceCurve = (AXDForceCurveSettings)srcDoc.GetForceCurveSettings(plotNode.Name);
                if (axdForceCurve != null)
                {
                    var cloneForceSettings = axdForceCurve.Clone() as AXDForceCurveSettings;
                    cloneForceSettings.ID = node.Name;
                    ForceCurveSettings.Add(cloneForceSettings);
                }

                //...nuDMA settings...
                AXDNuDMASettings axdNuDMA = (AXDNuDMASettings)srcDoc.GetNuDMASettings(plotNode.Name);
                if (axdNuDMA != null)
                {
                    AXDNuDMASettings cloneNuDMASettings = axdNuDMA.Clone() as AXDNuDMASettings;
                    cloneNuDMASettings.ID = node.Name;
                    NuDMASettings.Add(cloneNuDMASettings);
                }

                //...SNOM settings
                AXDSNOMSettings axdSNOM = srcDoc.GetSNOMSettings(plotNode.Name);
                if (axdSNOM != null)
                {
                    AXDSNOMSettings cloneSNOMSettings = axdSNOM.Clone() as AXDSNOMSettings;
                    cloneSNOMSettings.ID = node.Name;
                    SNOMSettings.Add(cloneSNOMSettings);
                }

                return node;
            }
            return null;
        }
        /// <summary>
        /// Clones the node and its XYCursor. The clone is kept out of the graph's cursor collection
        /// until DuplicateNode binds it to a waveform plot.
        /// </summary>
        private TreeNode DuplicateCursor(TreeNode cursorNode)
        {
            TreeNode node = cursorNode.Clone() as TreeNode;
            node.Tag = (cursorNode.Tag as XYCursor).Clone();
            m_graph.Cursors.Remove(node.Tag as XYCursor);
            return node;
        }
        /// <summary>
        /// Places the marker at the location in the stored AFM settings for this ID. When there are
        /// none, a default-constructed settings object supplies the location.
        /// </summary>
        private void AddScanMarker(string waveformID, System.Drawing.Color color)
        {
            AXDNanoTAAFMSettings axdAFM = GetAFMSettings(waveformID);
            if (axdAFM == null)
            {
                axdAFM = new AXDNanoTAAFMSettings();
            }
            m_map.AddMarker(waveformID, axdAFM.Location, color);
        }
        private void RemoveScanMarker(String waveformID)
        {
            m_map.RemoveMarker(waveformID);
        }
        private void HideAllMarkers()
        {
            m_map.HideAllMarkers();
        }
        /// <summary>
        /// Walks every root node and its subtree to sync each waveform's map marker.
        /// </summary>
        private void UpdateMarkerVisibility()
        {
            foreach (TreeNode node in m_dataTree.Nodes)
            {
                UpdateMarkerVisibility(node);
            }
        }
        /// <summary>
        /// A waveform's marker is shown only when NodePathVisible reports its path visible and the
        /// channel's marker is enabled in the visibility control. Children are visited whatever
        /// this node's type is.
        /// </summary>
        private void UpdateMarkerVisibility(TreeNode node)
        {
            if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot waveform = (WaveformPlot)node.Tag;
                m_map.SetMarkerVisible((String)node.Name, NodePathVisible(node) && m_ctrlChannelVisibility.IsChannelMarkerVisible((String)waveform.Tag));
            }
            foreach (TreeNode n in node.Nodes)
            {
                UpdateMarkerVisibility(n);
            }
        }
        #endregion

        #region Data grid methods
        /// <summary>
        /// Adds one x column and one y column, both tagged with the waveform ID. Pair k therefore
        /// sits at columns 2k and 2k+1, which PlotDataGridData and DeleteSelectedDataGridData
        /// depend on. The x header is "Temperature" when Calibrated and "Voltage" otherwise.
        /// </summary>
        private void AddDataGridColumnPair(String id, String label)
        {
            Dirty = true;
            // column0 = x values, labelled by calibration state
            string xLabel = Calibrated ? "Temperature" : "Voltage";
            DataGridViewColumn column0 = m_dataGrid.Columns[m_dataGrid.Columns.Add(xLabel, xLabel)];
            column0.FillWeight = 1;
            column0.Width = 80;
            column0.Tag = id;

            // column1 = y values
            DataGridViewColumn column = m_dataGrid.Columns[m_dataGrid.Columns.Add(label, label)];
            column.FillWeight = 1;
            column.Width = 80;
            column.Tag = id;
        }

        /// <summary>
        /// Fills pair number index: y values go into column index*2+1 and generated x values into
        /// column index*2.
        /// </summary>
        private void PlotDataGridData(int index, WaveformPlot plot, AXDSweep sweep)
        {
            // plot Y values
            double[] axdYData = plot.GetYData();
            int numRows = axdYData.Length;
            // Rows are added but never removed. A grid holding a longer waveform leaves blank
            // cells below a shorter one.
            if (numRows > m_dataGrid.Rows.Count)
            {
                m_dataGrid.Rows.Add(numRows - m_dataGrid.Rows.Count);
            }
            for (int i = 0; i < numRows; i++)
            {
                m_dataGrid[index * 2 + 1, i].Value = axdYData[i];
            }

            // plot X values
            try
            {
                // The x column is linear, start + i*increment. When the plot has more than one x
                // value, the start becomes the first x and the increment becomes the average
                // spacing. Example: xData {0, 0.5, 1.5} gives increment 1.5/2 = 0.75, so the
                // column reads 0, 0.75, 1.5.
                double x = plot.DefaultStart;
                double increment = plot.DefaultIncrement;
                double[] xData = plot.GetXData();
                if (xData != null && xData.Length > 1)
                {
                    x = xData[0];
                    increment = (xData[xData.Length - 1] - xData[0]) / (xData.Length - 1);
                }
                for (int i = 0; i < numRows; i++)
                {
                    m_dataGrid[index * 2, i].Value = x;
                    x += increment;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles each y column (odd index) separately. Its selected rows are sorted and split
        /// into runs of consecutive rows, and each run edits the waveform. A run starting at row 0
        /// trims the front, and a run ending at the plot's last row trims the end. Any other run of
        /// two or more cells keeps its first and last cells and replaces the values between them
        /// with a straight line. The grid is rebuilt afterwards, even when an error was shown.
        /// </summary>
        private void DeleteSelectedDataGridData()
        {
            Dirty = true;
            try
            {
                #region For each selected column...
                for (int i = 1; i < m_dataGrid.Columns.Count; i += 2)
                {
                    #region Get list of selected indices
                    List<int> indices = new List<int>();
                    foreach (DataGridViewCell cell in m_dataGrid.SelectedCells)
                    {
                        if (cell.ColumnIndex == i)
                            indices.Add(cell.RowIndex);
                    }
                    indices.Sort();
                    #endregion
                    #region Break index list into consecutive groups
                    List<List<int>> indexGroups = new List<List<int>>();
                    List<int> group = null;
                    // The sentinel is far below -1, so the first index (0 or more) always opens a
                    // new group. Example: rows 2,3,4,7 become the groups {2,3,4} and {7}.
                    int prev = -255;
                    foreach (int idx in indices)
                    {
                        if (idx != (prev + 1))
                        {
                            group = new List<int>();
                            indexGroups.Add(group);
                        }
                        group.Add(idx);
                        prev = idx;
                    }
                    #endregion
                    #region For each group, adjust the waveform data
                    string plotID = (String)m_dataGrid.Columns[i].Tag;
                    TreeNode node = NodeByReference(plotID);
                    // The column Tag is the waveform ID. The node is resolved by that ID so the
                    // edit goes to the plot behind the tree node.
                    if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                    {
                        WaveformPlot plot = (WaveformPlot)node.Tag;
                        // The length is taken before any trimming, so the end-run test below
                        // compares against the original last row.
                        int plotNumRows = plot.GetYData().Length;
                        int offset = 0;
                        foreach (List<int> grp in indexGroups)
                        {
                            DataGridViewCell startCell = m_dataGrid[i, grp[0]];
                            DataGridViewCell endCell = m_dataGrid[i, grp[grp.Count - 1]];
                            if (startCell.RowIndex == 0)
                            {
                                #region The entire beginning of the Y data is selected: simply slice off the beginning
                                // The indices are sorted, so a leading run is handled first. Its
                                // length becomes the offset by which later interior rows map into
                                // the shortened array.
                                offset = grp.Count;
                                double[] trimmedArray = plot.GetYData();
                                if (trimmedArray.Length > grp.Count)
                                {
                                    int newLength = trimmedArray.Length - grp.Count;
                                    double[] array = new double[newLength];
                                    Buffer.BlockCopy(trimmedArray, grp.Count * sizeof(double), array, 0, sizeof(double) * newLength);
                                    // The new start is the x value still in the grid at row
                                    // grp.Count, the first row that remains. Example: deleting
                                    // rows 0-2 sets DefaultStart to the x in row 3. The grid still
                                    // holds the values from before the delete.
                                    plot.DefaultStart = (Program.Double(m_dataGrid[i - 1, grp.Count].Value.ToString()));
                                    plot.PlotY(array);
                                }
                                else
                                {
                                    plot.ClearData();
                                }
                                #endregion
                            }
                            else if (endCell.RowIndex == plotNumRows - 1)
                            {
                                #region The entire end of the Y data is selected: simply slice off the end
                                double[] trimmedArray = plot.GetYData();
                                // Deleting the whole waveform, or more, clears the plot instead of
                                // building an empty array.
                                if (trimmedArray.Length > grp.Count)
                                {
                                    int newLength = trimmedArray.Length - grp.Count;
                                    double[] array = new double[newLength];
                                    Buffer.BlockCopy(trimmedArray, 0, array, 0, sizeof(double) * newLength);
                                    plot.PlotY(array);
                                }
                                else
                                {
                                    plot.ClearData();
                                }
                                #endregion
                            }
                            else if (startCell != endCell)
                            {
                                #region The middle of the Y data is selected: tweak the middle values to connect the start and end
                                double[] yData = plot.GetYData();
                                double startVal = Program.Double(startCell.Value.ToString());
                                double inc = (Program.Double(endCell.Value.ToString()) - startVal) / (endCell.RowIndex - startCell.RowIndex);
                                for (int j = startCell.RowIndex + 1; j < endCell.RowIndex; j++)
                                {
                                    startVal += inc;
                                    // Subtracting offset shifts the grid row onto the array left
                                    // after a leading trim.
                                    yData[j - offset] = startVal;
                                }
                                plot.PlotY(yData);
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception, "Unable to delete data.");
            }
            // The grid is rebuilt from the edited plots, tree visibility refreshed and the x axis
            // autoscaled. This runs after a failure too.
            LoadDataGridData();
            UpdateTreeVisibility();
            AutoScaleAxis(m_graph.XAxes[0]);
        }

        /// <summary>
        /// Works only while tab index 1 is selected. The grid is rebuilt from empty for the
        /// currently selected nodes. A selected waveform adds one pair, and a selected group adds
        /// its direct waveform children but not deeper levels. The running index keeps each pair's
        /// columns aligned with the columns just added.
        /// </summary>
        private void LoadDataGridData()
        {
            if (m_tabControl.SelectedIndex == 1)
            {
                Cursor cursor = Cursor;
                Cursor = Cursors.WaitCursor;

                #region For each selected node, create the appropriate columns in the data grid and populate them with data
                m_dataGrid.Columns.Clear();
                m_dataGrid.Rows.Clear();
                int index = 0;
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                {
                    SignalTreeNodeType type = GetNodeType(node);
                    if (type == SignalTreeNodeType.WAVEFORM)
                    {
                        AddDataGridColumnPair(node.Name, node.Text);
                        PlotDataGridData(index++, (WaveformPlot)node.Tag, GetSweep(node.Name));
                    }
                    else if (type == SignalTreeNodeType.GROUP)
                    {
                        foreach (TreeNode n in node.Nodes)
                        {
                            if (GetNodeType(n) == SignalTreeNodeType.WAVEFORM)
                            {
                                AddDataGridColumnPair(n.Name, n.Text);
                                PlotDataGridData(index++, (WaveformPlot)n.Tag, GetSweep(n.Name));
                            }
                        }
                    }
                }
                m_dataGrid.Update();
                #endregion

                Cursor = cursor;
            }
        }
        private void LoadAllDataGridData()
        {
            LoadAllDataGridData(false);
        }
        /// <summary>
        /// Rebuilds the grid from every waveform below the root nodes. Root nodes themselves are
        /// only walked, never added as waveforms. With ensureVisible set, unchecked roots and their
        /// whole subtrees are skipped.
        /// </summary>
        private void LoadAllDataGridData(bool ensureVisible)
        {
            if (m_tabControl.SelectedIndex == 1)
            {
                Cursor cursor = Cursor;
                Cursor = Cursors.WaitCursor;

                #region For all waveform nodes, create the appropriate columns in the data grid and populate them with data
                m_dataGrid.Columns.Clear();
                m_dataGrid.Rows.Clear();

                foreach (TreeNode node in m_dataTree.Nodes)
                {
                    // if only visible node data is required, return here if node is not visible
                    if (ensureVisible && !node.Checked) continue;

                    // grab the node data...
                    LoadAllDataGridData(node, ensureVisible);
                }
                #endregion

                #region Refresh the data grid cell contents
                m_dataGrid.Update();
                #endregion

                Cursor = cursor;
            }
        }
        /// <summary>
        /// The pair index comes from the current column count / 2, so each waveform's pair follows
        /// whatever earlier calls added. Every child is recursed into, including waveforms. Under
        /// ensureVisible an unchecked node's subtree is skipped.
        /// </summary>
        private void LoadAllDataGridData(TreeNode curNode, bool ensureVisible)
        {
            foreach (TreeNode node in curNode.Nodes)
            {
                if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                {
                    // if only visible node data is required, continue to next node if node is not visible...
                    if (ensureVisible && !node.Checked) continue;

                    // ...otherwise grab the node data
                    int index = m_dataGrid.ColumnCount / 2;
                    AddDataGridColumnPair(node.Name, node.Text);
                    PlotDataGridData(index, (WaveformPlot)node.Tag, GetSweep(node.Name));
                }
                // if only visible node data is required, continue to next node if node is not visible...
                if (ensureVisible && !node.Checked) continue;

                LoadAllDataGridData(node, ensureVisible);
            }
        }
        #endregion

        #region Data vector methods
        /// <summary>
        /// Builds a sweep record from live sweep parameters. Both triggers are stored as disabled
        /// with empty settings.
        /// </summary>
        private void AddSweep(SweepParameters sweepParams, String id)
        {
            Dirty = true;
            // now save the sweep
            AXDSweep sweep = new AXDSweep();
            sweep.SweepChannel = sweepParams.SweepChannel.Name;
            sweep.Units = sweepParams.SweepChannel.Units;
            sweep.Start = sweepParams.Start;
            sweep.End = sweepParams.End;
            sweep.SweepRate = sweepParams.SweepRate;
            sweep.DataRate = sweepParams.DataRate;
            sweep.TriggerEnabled = false;
            sweep.TriggerInput = string.Empty;
            sweep.TriggerAverageTimeStr = string.Empty;
            sweep.TriggerMinimumStr = string.Empty;
            sweep.TriggerPeakDeltaStr = string.Empty;
            sweep.Trigger2Enabled = false;
            sweep.Trigger2Input = string.Empty;
            sweep.Trigger2AverageTimeStr = string.Empty;
            sweep.Trigger2MinimumStr = string.Empty;
            sweep.Trigger2PeakDeltaStr = string.Empty;
            sweep.SweepTime = sweepParams.TimeStamp;
            sweep.ID = id;
            Sweeps.Add(sweep);
        }
        /// <summary>
        /// The sweep channel is fixed to "vheat" and both trigger setups are copied from the nuDMA
        /// parameters. Example for the rate: Resolution 100 and CycleRate 2 store a SweepRate of
        /// 200.
        /// </summary>
        private void AddSweep(NuDMAParameters nudmaParams, String id)
        {
            Dirty = true;
            // now save the sweep
            AXDSweep sweep = new AXDSweep();
            sweep.SweepChannel = "vheat";
            sweep.Units = nudmaParams.Units;
            sweep.Start = nudmaParams.Start;
            sweep.End = nudmaParams.End;
            sweep.SweepRate = (nudmaParams.Resolution * nudmaParams.CycleRate); // nanoTA records the sweep rate as points/sec
            sweep.DataRate = nudmaParams.CycleRate;
            sweep.TriggerEnabled = nudmaParams.TriggerEnabled;
            sweep.TriggerInput = nudmaParams.TriggerInput;
            sweep.TriggerAverageTimeStr = nudmaParams.TriggerAverageTime;
            sweep.TriggerMinimumStr = nudmaParams.TriggerMinimum;
            sweep.TriggerPeakDeltaStr = nudmaParams.TriggerPeakDelta;
            sweep.Trigger2Enabled = nudmaParams.Trigger2Enabled;
            sweep.Trigger2Input = nudmaParams.Trigger2Input;
            sweep.Trigger2AverageTimeStr = nudmaParams.Trigger2AverageTime;
            sweep.Trigger2MinimumStr = nudmaParams.Trigger2Minimum;
            sweep.Trigger2PeakDeltaStr = nudmaParams.Trigger2PeakDelta;
            sweep.SweepTime = nudmaParams.TimeStamp;
            sweep.ID = id;
            Sweeps.Add(sweep);
        }
        /// <summary>
        /// End is derived from the sample count and resolution. Example: Start 10, 101 samples and
        /// Resolution 20 give End = 10 + 100/20 = 15. SweepTime is the moment of the call.
        /// </summary>
        private void AddSweep(Lorvovia.PlugIns.PlugInData1D pid, String id)
        {
            Dirty = true;
            // now save the sweep
            AXDSweep axdSweep = new AXDSweep()
            {
                ID = id,
                SweepTime = DateTime.Now,
                SweepChannel = pid.XLabel,
                Units = pid.XUnits.ToString(),
                Start = pid.Start,
                End = pid.Start + (pid.YData.Length - 1) / pid.Resolution,
                SweepRate = pid.ScanRate,
                DataRate = pid.SampleRate,
                TriggerEnabled = false,
                TriggerInput = string.Empty,
                TriggerAverageTimeStr = string.Empty,
                TriggerMinimumStr = string.Empty,
                TriggerPeakDeltaStr = string.Empty,
                Trigger2Enabled = false,
                Trigger2Input = string.Empty,
                Trigger2AverageTimeStr = string.Empty,
                Trigger2MinimumStr = string.Empty,
                Trigger2PeakDeltaStr = string.Empty
            };
            Sweeps.Add(axdSweep);
        }
        /// <summary>
        /// Stores a clone under the new ID, so the caller's sweep keeps its own ID. A null sweep is
        /// ignored and leaves Dirty alone.
        /// </summary>
        private void AddSweep(AXDSweep sweep, String id)
        {
            if (sweep != null)
            {
                Dirty = true;
                AXDSweep axdSweep = sweep.Clone() as AXDSweep;
                axdSweep.ID = id;
                Sweeps.Add(axdSweep);
            }
        }
        /// <summary>
        /// Needs a sweep already stored under id, so it must follow AddSweep. The current thermal
        /// calibration is recorded only when its type isn't NONE and the sweep's channel can be
        /// calibrated.
        /// </summary>
        private void AddCalibration(String id)
        {
            AXDSweep sweep = GetSweep(id);
            if (sweep != null)
            {
                if (rtDirector.ThermalCal.Type != AnalysisStudio.NanoTA.CalibrationType.NONE &&
                    CanCalibrateChannel(sweep.SweepChannel))
                {
                    Dirty = true;
                    Calibration axdCalibration = rtDirector.ThermalCal.ToAXD();
                    axdCalibration.ID = id;
                    Calibrations.Add(axdCalibration);
                }
            }
        }
        /// <summary>
        /// Builds a new Calibration from the file name, fit type and input fields, tagged with the
        /// new ID.
        /// </summary>
        private void AddCalibration(Calibration calibration, String id)
        {
            if (calibration != null)
            {
                Dirty = true;
                Calibration clone = new Calibration();
                clone.FileName = calibration.FileName;
                clone.FitType = calibration.FitType;
                clone.InputX = calibration.InputX;
                clone.InputY = calibration.InputY;
                clone.ID = id;
                Calibrations.Add(clone);
            }
        }

        #endregion

        #region cut/copy/paste properties
        private List<TreeNode> CutNodes
        {
            get { return m_cutNodes; }
        }
        private List<TreeNode> CopyNodes
        {
            get { return m_copyNodes; }
        }
        #endregion

        #region Property view methods
        /// <summary>
        /// Acts only when exactly one node is selected. A waveform gets the view of the first
        /// settings kind found under its Name, checked in the order force curve, SNOM, nuDMA, AFM,
        /// and otherwise the plain plot view. This order decides when several kinds exist. Other
        /// node types clear the editor.
        /// </summary>
        private void LoadSelectedTreeNodeProperties()
        {
            if (m_dataTree.SelectedNodes.Count == 1)
            {
                TreeNode node = (TreeNode)m_dataTree.SelectedNodes[0];
                SignalTreeNodeType type = ControlDataTree.GetNodeType(node);
                if (type == SignalTreeNodeType.WAVEFORM)
                {
                    if (HasForceCurveSettings(node.Name))
                    {
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepForceCurvePlot(node, this));
                    }
                    else if (HasSNOMSettings(node.Name))
                    {
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepSNOMPlot(node, this));
                    }
                    else if (HasNuDMASettings(node.Name))
                    {
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepNuDMAPlot(node, this));
                    }
                    else if (HasAFMSettings(node.Name))
                    {
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepVestaPlot(node, this));
                    }
                    else
                    {
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepPlot(node, this));
                    }
                }
                else if (type == SignalTreeNodeType.CURSOR)
                {
                    Program.LoadObjectIntoPropertyEditor(new PropertyViewSweepCursor((XYCursor)node.Tag));
                }
                else
                {
                    Program.ClearPropertyEditor();
                }
            }
            else
            {
                Program.ClearPropertyEditor();
            }
        }
        /// <summary>
        /// Chooses the view from the first tag name present, checked in the order shown. A height
        /// map carrying several of these tags gets the earliest one's view.
        /// </summary>
        private HeightMapPropertyView SelectPropertyView(PlotObjectHeightMap obj)
        {
            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "LCRPeakTrackEnabled")) != null)
            {
                return new LCRHeightMapPropertyView(obj);
            }
            else if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "KPFMFrequency")) != null)
            {
                return new KPFMHeightMapPropertyView(obj);
            }
            else if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "CAFMEnabled")) != null)
            {
                return new CAFMHeightMapPropertyView(obj);
            }
            else if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "IRWavenumber")) != null)
            {
                return new IRHeightMapPropertyView(obj);
            }
            else if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "SNOMWavenumber")) != null)
            {
                return new SNOMHeightMapPropertyView(obj);
            }
            else
            {
                return new HeightMapPropertyView(obj);
            }
        }
        #endregion

        #region Public Node creation methods
        /// <summary>
        /// Create the corresponding group tree node based on the sweep group.
        /// </summary>
        /// <param name="group">Scan Group to be created</param>
        /// <returns>The new scan group TreeNode</returns>
        public TreeNode CreateGroupNode(AXDSweepGroup group)
        {
            // A group node gets a fresh GUID each time, so its Name differs on every load. Its
            // check state comes from the group's Visible flag.
            TreeNode node = new TreeNode(group.Name, (int)SignalTreeNodeType.GROUP, (int)SignalTreeNodeType.GROUP);
            node.Name = Guid.NewGuid().ToString();
            node.Checked = group.Visible;
            return node;
        }
        /// <summary>
        /// Create the corresponding waveform tree node based on the sweep waveform.
        /// </summary>
        /// <param name="waveform">Sweep Waveform to be created</param>
        /// <returns>The new sweep TreeNode</returns>
        public TreeNode CreateWaveformNode(AXDSweepWaveform waveform)
        {
            // Builds a plot from the stored samples, adds it to the graph and registers the
            // waveform's sweep (and calibration, when it has a fit) under the node's Name.
            AXDSweep sweep = waveform.Sweep;
            var prefix = DataUnit.GetPrefix(sweep.Units); // NOTE: ignore the prefix for now
            double xStart = sweep.Start;
            double xEnd = sweep.End;
            // The sign follows the sweep direction. Example: Start 5, End 1, SweepRate 2 and
            // DataRate 10 give an increment of -0.2. A non-zero waveform.Increment overrides this
            // value.
            double xIncrement = (xStart < xEnd ? 1 : -1) * Math.Abs(sweep.SweepRate / sweep.DataRate);
            int capacity = (int)Math.Abs(0.5 + (xEnd - xStart) / xIncrement);
            if (0 != waveform.Increment)
            {
                xIncrement = waveform.Increment;
            }
            // The start and sample count always come from the waveform itself, not from the sweep.
            xStart = waveform.Start;
            capacity = waveform.Samples.Length;
            // Example: Start 0, 5 samples and increment -0.2 give End -0.8. The Min/Max below
            // keeps the axis range ordered for decreasing sweeps.
            xEnd = xStart + (waveform.Samples.Length - 1) * xIncrement;
            WaveformPlot plot = new WaveformPlot();
            m_graph.Plots.Add(plot);
            plot.HistoryCapacity = capacity;
            plot.ClearData();
            plot.DefaultStart = xStart;
            plot.DefaultIncrement = xIncrement;
            plot.XAxis = ObtainXAxis(sweep.Units);
            plot.XAxis.Range = new Range(Math.Min(xStart, xEnd), Math.Max(xStart, xEnd));
            plot.Tag = waveform.DataChannel;
            // A style value that fails to parse stops the remaining style assignments, leaving
            // them at their defaults.
            try
            {
                plot.LineColor = DataChannel.ColorFromString(waveform.View.Color);
                plot.LineStyle = (LineStyle)EnumObject.Parse(typeof(LineStyle), waveform.View.Style);
                plot.LineWidth = waveform.View.Width;
                plot.PointColor = DataChannel.ColorFromString(waveform.View.PointColor);
                plot.PointStyle = (PointStyle)EnumObject.Parse(typeof(PointStyle), waveform.View.PointStyle);
                plot.PointSize = new System.Drawing.Size(waveform.View.PointWidth, waveform.View.PointHeight);
            }
            catch { }
            plot.YAxis = ObtainYAxis(waveform.DataChannel, waveform.ID);
            // The y axis is made visible when the plot is, and is never hidden here.
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
            if (waveform.Samples != null && waveform.Samples.Length > 0)
            {
                plot.PlotY(waveform.Samples);
            }
            TreeNode node = new TreeNode(waveform.Name, (int)SignalTreeNodeType.WAVEFORM, (int)SignalTreeNodeType.WAVEFORM);
            node.Tag = plot;
            node.Checked = waveform.Visible;
            // A stored ID is kept so settings already loaded under it (for example AFM settings)
            // still match. Otherwise a new GUID is used.
            if (waveform.ID.Length > 0)
            {
                node.Name = waveform.ID;
            }
            else
            {
                node.Name = Guid.NewGuid().ToString();
            }
            // The sweep takes the node's Name as its ID before being stored. The calibration is
            // stored only when its fit type exists and is not "none" in any letter case.
            sweep.ID = node.Name;
            Sweeps.Add(sweep);
            if (waveform.Calibration != null &&
                waveform.Calibration.FitType != null && 
                waveform.Calibration.FitType.ToLower() != "none")
            {
                Calibrations.Add(waveform.Calibration);
            }

            // The marker depends on AFM settings already loaded under this ID, so AFM settings
            // must be loaded before the waveform nodes for markers to appear.
            if (this.HasAFMSettings(sweep.ID))
            {
                AddScanMarker(sweep.ID, plot.LineColor);
            }

            return node;
        }

        /// <summary>
        /// Returns the sweep from the set of scan objects that matches the ID
        /// </summary>
        /// <param name="id">ID of the corresponding sweep</param>
        /// <returns>The matching sweep, or null if none exists</returns>
        public AXDSweep GetSweep(String id)
        {
            // Linear scan: with duplicate IDs the first stored sweep wins.
            foreach (AXDSweep sweep in Sweeps)
            {
                if (sweep.ID == id)
                {
                    return sweep;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the calibration from the set of calibration objects that matches the ID
        /// </summary>
        /// <param name="id">ID of the corresponding calibration</param>
        /// <returns>The matching calibration, or null if none exists</returns>
        public Calibration GetCalibration(String id)
        {
            // Linear scan: with duplicate IDs the first stored calibration wins.
            foreach (Calibration calibration in Calibrations)
            {
                if (calibration.ID == id)
                {
                    return calibration;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the AFM settings from the set of AFM settings objects that matches the ID
        /// </summary>
        /// <param name="id">ID of the corresponding AFM settings</param>
        /// <returns>The matching AFM settings, or null if none exists</returns>
        public AXDNanoTAAFMSettings GetAFMSettings(String id)
        {
            // Linear scan: with duplicate IDs the first stored settings object wins. AddScanMarker
            // falls back to defaults when this returns null.
            foreach (AXDNanoTAAFMSettings afm in AFMSettings)
            {
                if (afm.ID == id)
                {
                    return afm;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns true if the data series contains AFM settings that match the ID
        /// </summary>
        /// <param name="id">ID of the corresponding AFM settings</param>
        /// <returns>True if the data series contains AFM settings</returns>
        public bool HasAFMSettings(String id)
        {
            // Gives the same answer as GetAFMSettings(id) != null.
            foreach (AXDNanoTAAFMSettings afm in AFMSettings)
            {
                if (afm.ID == id)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
