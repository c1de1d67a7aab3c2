/*
 * Holds thermal-analysis ramp curves for one document window: a check-box tree of root scan
 * folders, their waveform curves and each curve's cursors, a graph that draws the curves, a Data
 * tab grid that lists them as value pairs, and a height-map panel. Each waveform node's Tag is its
 * graph plot and its Name is a GUID that keys its entries in the Ramps, Calibrations, AFMSettings
 * and NuDMASettings collections, so copy, paste, save and export all look data up by that name.
 * During acquisition the realtime manager drives the flow: a ramp start builds a new scan with one
 * curve per enabled channel, each data packet is scaled and appended to the matching curve of that
 * scan, and the enable-controls event unlocks the tree and restores visibility.
 * LoadAcquisitionEventHandlers has to run before a ramp starts for any packet to reach the
 * document. Saving walks the same tree into an AXD document, and LoadAXD rebuilds tree, plots and
 * settings from one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using Lorvovia.Data;
using Lorvovia.Controls;
using Lorvovia.AXD;
using Lorvovia.Plot2D;
using Lorvovia.Plot;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using AnalysisStudio.NuDMA;
using AnalysisStudio.Sweep;
using AnalysisStudio.AFM;
using AnalysisStudio.Controls;
using AnalysisStudio.Hyperspectral;
using System.Drawing;
using Lorvovia.PlugIns.Analysis2D;
using Range = NationalInstruments.UI.Range;

namespace AnalysisStudio.NanoTA
{
    /// <summary>
    /// Node roles come from ControlDataTree.GetNodeType; nodes created here use image index 0 for
    /// scans, 1 for waveforms and 2 for cursors, and cursor nodes carry an XYCursor as Tag, bound
    /// to the plot of their parent waveform.
    /// </summary>
    public class DocNanoTA : DocAXD
    {
        /// <summary>
        /// Shared converter for incoming raw samples: the constructor fixes its range to -10..10,
        /// and the packet handler writes each raw count into LSB and reads back Value before
        /// applying channel scale and offset.
        /// </summary>
        private DataValue m_dataValue = new DataValue();

        /// <summary>
        /// Same signature as the RxDataPacket handler, so the handler can wrap itself in this
        /// delegate and re-run on the UI thread through Invoke.
        /// </summary>
        private delegate void RxDataCallback(int channel, ushort[] data);

        #region Member Variables
        //Visual Controls
        private System.ComponentModel.IContainer components;
        private SplitContainer m_splitContainerTA;
        private ControlDataTree m_dataTree;
        private SplitContainer splitContainer2;
        /// <summary>
        /// Graph that owns every curve plot and cursor; tree operations add and remove plots here,
        /// and ReloadScans rebuilds its plot, axis and cursor lists from the tree.
        /// </summary>
        private Lorvovia.Controls.ControlTAGraph m_graph;
        /// <summary>
        /// Height-map and marker panel; waveform nodes that have AFM settings get a marker here
        /// keyed by the node Name, and 2D plug-in data, images and GSF/CSV map exports all go
        /// through it.
        /// </summary>
        private AnalysisStudio.Controls.ControlMultiImageListMap m_map;
        private ImageList m_ilSignalTree;
        private TabControl m_tabControl;
        private TabPage tabGraph;
        private TabPage tabData;
        /// <summary>
        /// Data tab grid; columns come in pairs per curve, even index for the X value and odd index
        /// for the Y value, both tagged with the curve's node Name.
        /// </summary>
        private DataGridView m_dataGrid;
        /// <summary>
        /// Context menu shown on right click in the tree; its item states are refreshed in the
        /// UpdateMenuRequest handler before it opens.
        /// </summary>
        private ContextMenuStrip m_signalTreeContextMenu;
        private ToolStripMenuItem m_copyToolStripMenuItem;
        private ToolStripMenuItem m_cutToolStripMenuItem;
        private ToolStripMenuItem m_pasteToolStripMenuItem;
        private ToolStripSeparator m_formatToolStripSeparator;
        private ToolStripMenuItem m_copyFormatToolStripMenuItem;
        private ToolStripMenuItem m_pasteFormatToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_renameToolStripMenuItem;
        private ToolStripMenuItem m_deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem m_collapseSelectedFoldersToolStripMenuItem;
        private ToolStripMenuItem m_expandSelectedFoldersToolStripMenuItem;
        private ToolStripMenuItem m_showToolStripMenuItem;
        private ToolStripMenuItem hideToolStripMenuItem;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem m_selectAllToolStripMenuItem;
        private ToolStripMenuItem m_selectLikeSignalsToolStripMenuItem;
        private ToolStripSeparator m_renderToolStripSeparator;
        private ToolStripMenuItem m_renderSpectraDataToolStripMenuItem;
        private ControlTAGroupBox m_gbRampList;
        private ControlTAGroupBox m_gbChannelVisibility;
        /// <summary>
        /// Per-data-signal filter: a curve is drawn only when its channel is visible here, and its
        /// map marker only when the channel's marker is visible too.
        /// </summary>
        private AnalysisStudio.Controls.ControlChannelVisibility m_ctrlChannelVisibility;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_insertFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_insertCursorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportTSVToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        //Management/Control Members
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Realtime manager whose channel table supplies labels, units, scale and offset, and whose
        /// events drive acquisition into this document.
        /// </summary>
        private ManagerRealTimeNanoTA m_rtManager;
        /// <summary>
        /// AFM manager; when it is initialized new curves snapshot its settings and get a map
        /// marker, and DSLabel falls back to it for labels.
        /// </summary>
        private AnalysisStudio.AFM.ManagerRealTimeAFM m_rtManagerAFM;
        /// <summary>
        /// Thermal calibration manager; its current fit is copied onto new curves and is used to
        /// convert the heating voltage in AFM snapshots.
        /// </summary>
        private ManagerCalibration m_calManager;

        //Data Members
        public AXDCollection<Ramp> Ramps = new AXDCollection<Ramp>();
        /// <summary>
        /// One Calibration per calibrated curve, matched by ID to the waveform node Name; the
        /// Calibrated property is true only while this and Ramps are both non-empty.
        /// </summary>
        public AXDCollection<Calibration> Calibrations = new AXDCollection<Calibration>();
        /// <summary>
        /// AFM state captured per curve, keyed by node Name; a curve with an entry here gets a map
        /// marker and the Vesta property view.
        /// </summary>
        public AXDCollection<AXDNanoTAAFMSettings> AFMSettings = new AXDCollection<AXDNanoTAAFMSettings>();
        /// <summary>
        /// NuDMA settings per curve, keyed by node Name; an entry here selects the NuDMA property
        /// view ahead of the AFM one.
        /// </summary>
        public AXDCollection<AnalysisStudio.Sweep.AXDNuDMASettings> NuDMASettings = new AXDCollection<AnalysisStudio.Sweep.AXDNuDMASettings>();
        /// <summary>
        /// Clipboard lists read by whichever document receives the paste, through CopyNodes and
        /// CutNodes; RemoveNode drops deleted nodes from both so a later paste cannot resurrect
        /// them.
        /// </summary>
        private List<TreeNode> m_copyNodes = new List<TreeNode>();
        private List<TreeNode> m_cutNodes = new List<TreeNode>();

        /// <summary>
        /// The exact delegate instances are kept so the unload method can unsubscribe them and null
        /// them out, making a second unload skip the removal.
        /// </summary>
        private RxDataPacketHandler rxDataPackHandler;
        private UpdateRampParametersHandler updateRampParametersHandler;

        /// <summary>
        /// Source document for the tree context menu's Paste; the menu's enable state and the paste
        /// itself both read it.
        /// </summary>
        private DocAXD m_copySrcDoc = null;
        /// <summary>
        /// Calibration fit curve; UpdateTreeVisibility never hides its Y axis, and ReloadScans
        /// re-adds it to the graph with a Temperature axis while it is visible.
        /// </summary>
        private WaveformPlot m_calibrationFitPlot = new WaveformPlot();

        //Realtime Members
        private TreeNode m_currentScanNode = null;
        /// <summary>
        /// Scan counter for group labels; CreateNewScanGroupLabel increments it before use, so the
        /// first scan ends in 1, and AddScanSignal appends the same number to each signal label.
        /// The scan node stored next to it receives every incoming data packet.
        /// </summary>
        private int m_currentScanIndex = 0;
        /// <summary>
        /// Plot style held by Copy format and applied by Paste format; Paste format stays hidden
        /// while this is null.
        /// </summary>
        private WaveformPropertyView m_copyPropertyView = null;
        /// <summary>
        /// Set by the Show and Hide menu handlers while they change many check boxes, so any
        /// UpdateTreeVisibility call in between returns early and one full pass runs afterwards.
        /// </summary>
        private bool isShowingOrHiding = false;
        #endregion

        #region Constructor / Deconstructor
        /// <summary>
        /// InitializeComponent has to run first, because every control wired below is created
        /// there; the managers come from the director, and realtime events are wired later by
        /// LoadRTEventHandlers and LoadAcquisitionEventHandlers.
        /// </summary>
        public DocNanoTA(DirectorOfRealtimeManagement rtDirector) : base()
        {
            //Create Visual Components
            InitializeComponent();

            // Range used when a raw sample count is converted to a value in the packet handler.
            m_dataValue.RangeMin = -10;
            m_dataValue.RangeMax = 10;

            //Setup Managers
            this.rtDirector = rtDirector;
            // The three managers are cached from the director; packet scaling, labels, AFM
            // snapshots and calibration all read them.
            m_rtManager = this.rtDirector.NanoTA;
            m_rtManagerAFM = this.rtDirector.AFM;
            m_calManager = this.rtDirector.ThermalCal;

            //Register Events
            m_dataTree.NodesSelected += new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesSelected);
            m_dataTree.NodesDeleted += new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesDeleted);
            m_dataTree.AfterCheck += new TreeViewEventHandler(m_tvSpectra_AfterCheck);
            m_dataTree.AfterLabelEdit += new NodeLabelEditEventHandler(m_tvSpectra_AfterLabelEdit);
            m_dataTree.UpdateMenuRequest += new ControlDataTree.UpdateMenuRequestHandler(m_tvSpectra_UpdateMenuRequest);
            // Hands the context menu to the tree so it opens on right click; the tree raises
            // UpdateMenuRequest for it.
            m_dataTree.RightClickMenu = m_signalTreeContextMenu;

            m_ctrlChannelVisibility.ChannelVisibilityChanged += new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(m_ctrlChannelVisibility_ChannelVisibilityChanged);
            m_ctrlChannelVisibility.MarkerVisibilityChanged += new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(m_ctrlChannelVisibility_MarkerVisibilityChanged);

            m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
            m_dataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(m_dataGrid_EditingControlShowing);
            m_dataGrid.CellEndEdit += new DataGridViewCellEventHandler(m_dataGrid_CellEndEdit);

            m_map.LocationClicked += new Lorvovia.Plot.LocationClickedHandler(m_map_LocationClicked);
            m_map.MarkerClicked += new Lorvovia.Plot.MarkerClickedHandler(m_map_MarkerClicked);
            m_map.DataSelected += new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);
            m_graph.PlotSelectEvent += new Lorvovia.Controls.ControlTAGraph.PlotSelectEventHandler(m_graph_PlotSelectEvent);

            // Starts with no height maps and the map panel collapsed; loading maps, pasting images
            // and AFM or video capture open it again.
            m_map.ClearHeightMaps();
            ShowAFM = false;
        }
        /// <summary>
        /// Each unsubscribe builds a new delegate, which still removes the earlier one because
        /// delegates compare equal when target and method match.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Unregister events
            m_dataTree.NodesSelected -= new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesSelected);
            m_dataTree.NodesDeleted -= new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesDeleted);
            m_dataTree.AfterCheck -= new TreeViewEventHandler(m_tvSpectra_AfterCheck);
            m_dataTree.AfterLabelEdit -= new NodeLabelEditEventHandler(m_tvSpectra_AfterLabelEdit);
            m_dataTree.UpdateMenuRequest -= new ControlDataTree.UpdateMenuRequestHandler(m_tvSpectra_UpdateMenuRequest);

            m_ctrlChannelVisibility.ChannelVisibilityChanged -= new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(m_ctrlChannelVisibility_ChannelVisibilityChanged);
            m_ctrlChannelVisibility.MarkerVisibilityChanged -= new AnalysisStudio.Controls.ControlChannelVisibility.VisibilityChangedHandler(m_ctrlChannelVisibility_MarkerVisibilityChanged);

            m_tabControl.SelectedIndexChanged -= new EventHandler(m_tabControl_SelectedIndexChanged);
            m_dataGrid.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(m_dataGrid_EditingControlShowing);
            m_dataGrid.CellEndEdit -= new DataGridViewCellEventHandler(m_dataGrid_CellEndEdit);

            m_map.LocationClicked -= new Lorvovia.Plot.LocationClickedHandler(m_map_LocationClicked);
            m_map.MarkerClicked -= new Lorvovia.Plot.MarkerClickedHandler(m_map_MarkerClicked);
            m_map.DataSelected -= new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);
            m_graph.PlotSelectEvent -= new Lorvovia.Controls.ControlTAGraph.PlotSelectEventHandler(m_graph_PlotSelectEvent);

            // Designer components are disposed only on an explicit dispose, not from a finalizer
            // pass.
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }
        #endregion

        #region Overridden/Abstract Members

        /// <summary>
        /// RTEventsLoaded makes this idempotent, so repeated calls never subscribe the handlers
        /// twice.
        /// </summary>
        public override void LoadRTEventHandlers()
        {
            if (!RTEventsLoaded)
            {
                // ArrayComplete refreshes visibility and EnableControls unlocks the view after
                // acquisition.
                m_rtManager.ArrayComplete += new ArrayCompleteHandler(m_rtManager_ArrayComplete);
                m_rtManager.EnableControls += new EnableControlsHandler(m_rtManager_EnableControls);
                // The map also needs the director for its own realtime features, released again by
                // UnloadRTManager.
                m_map.LoadRTManager(rtDirector);
                m_map.EnableChanged += new ControlMultiImageListMap.RulerClearButtonEnableChanged( m_map_EnableChanged );
                RTEventsLoaded = true;
            }
        }
        /// <summary>
        /// Mirror of LoadRTEventHandlers; it does nothing unless the handlers are currently loaded.
        /// </summary>
        public override void UnloadRTEventHandlers()
        {
            if (RTEventsLoaded)
            {
                m_rtManager.ArrayComplete -= new ArrayCompleteHandler(m_rtManager_ArrayComplete);
                m_rtManager.EnableControls -= new EnableControlsHandler(m_rtManager_EnableControls);
                m_map.UnloadRTManager();
                m_map.EnableChanged -= new ControlMultiImageListMap.RulerClearButtonEnableChanged(m_map_EnableChanged);
                RTEventsLoaded = false;
            }
        }

        /// <summary>
        /// Bind acquisition events from the data manager to come feed back data to this doc
        /// </summary>
        public override void LoadAcquisitionEventHandlers()
        {
            // AcqEventsLoaded guards against double subscription, which would append every packet
            // twice.
            if (!AcqEventsLoaded)
            {
                //Called when there's new data from the hardware (called several times a second)
                rxDataPackHandler = new RxDataPacketHandler(m_rtManager_RxDataPacket);
                // Packets arrive several times a second, possibly off the UI thread; the handler
                // marshals itself with Invoke.
                m_rtManager.RxDataPacket += rxDataPackHandler;
                //Called when ramp is started to setup the new ramp
                updateRampParametersHandler = new UpdateRampParametersHandler(m_rtManager_UpdateRampParameters);
                m_rtManager.UpdateRampParameters += updateRampParametersHandler;
                // The end of the ramp-up phase triggers an auto-save of the document.
                m_rtManager.RampUpComplete += new RampUpCompleteHandler(m_rtManager_RampUpComplete);
                AcqEventsLoaded = true;
            }
        }
        /// <summary>
        /// Unbinds the acquisition events from the data manager, stopping new data from affecting this doc
        /// </summary>
        public override void UnloadAcquisitionEventHandlers()
        {
            // Removes the stored handler instances and then the RampUpComplete handler, leaving
            // the document unaffected by further packets.
            if (AcqEventsLoaded)
            {
                if (rxDataPackHandler != null)
                {
                    m_rtManager.RxDataPacket -= rxDataPackHandler;
                    rxDataPackHandler = null;
                }
                if (updateRampParametersHandler != null)
                {
                    m_rtManager.UpdateRampParameters -= updateRampParametersHandler;
                    updateRampParametersHandler = null;
                }
                m_rtManager.RampUpComplete -= new RampUpCompleteHandler(m_rtManager_RampUpComplete);
                AcqEventsLoaded = false;
            }
        }
        /// <summary>
        /// The property grid shows the selected curve or cursor, or is cleared when the selection
        /// is not a single node.
        /// </summary>
        public override void LoadPropertyEditor()
        {
            //Load this doc as the default in the Property Grid control
            LoadSelectedTreeNodeProperties();
        }

        /// <summary>
        /// Nothing is loaded at document level; properties come from the selected tree node or
        /// height map instead.
        /// </summary>
        public override void LoadDocumentProperties()
        {
        }

        private void m_map_EnableChanged(bool isEnabled)
        {
            OnEnableChanged(isEnabled);
        }

        /// <summary>
        /// Rulers exist only on the map, so the count comes from there.
        /// </summary>
        public override int GetRulerCount()
        {
            return m_map.m_map_RulerCount();
        }

        /// <summary>
        /// Turns a waveform node into a PlugInData1D, or recurses one level into a scan's children;
        /// cursor nodes and other types add nothing. Reference carries the node Name so
        /// SetPlugInData can find the curve again.
        /// </summary>
        private void AddToPlugInDataCollection(PlugInDataCollection dataCollection, TreeNode node)
        {
            if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                PlugInData1D pData = new PlugInData1D(plot.GetYData());
                
                pData.Name = node.Text;
                pData.DataType = (string)plot.Tag;
                pData.Reference = node.Name;
                // Resolution is points per X unit, the reciprocal of the plot step: an increment
                // of 0.01 gives 100.
                pData.Resolution = 1 / plot.DefaultIncrement;
                pData.Start = plot.DefaultStart;
                pData.DrawColor = plot.LineColor;

                // Group label is the parent scan's text, or the node's own text when it sits at
                // the root.
                if (node.Parent != null)
                    pData.GroupLabel = node.Parent.Text;
                else pData.GroupLabel = node.Text;

                // Units default to none and are replaced only by text found in the axis caption
                // below.
                pData.YUnits = new DataUnit(Metric.None, Prefix.None);

                // Reads the unit between parentheses: "Amplitude (V)" gives "V" after cutting at
                // '(' and then at ')'; a caption with no '(' or with "()" keeps the default.
                string label = plot.YAxis.Caption;
                int index = label.IndexOf('(');
                if (index >= 0 && label.Length > index + 1)
                {
                    label = label.Substring(index + 1);
                    index = label.IndexOf(')');
                    if (index > 0)
                        pData.YUnits = new DataUnit(label.Substring(0, index));
                }

                // X units follow the document's calibration state, not the individual curve.
                pData.XUnits = Calibrated ? new DataUnit(Metric.Thermal) : new DataUnit(Metric.Volts);
                pData.DataTypeLabel = plot.YAxis.Caption;
                pData.XLabel = plot.XAxis.Caption;

                // Side effect on the base-class label; with several curves the last one visited
                // wins.
                xAxisLabel = plot.XAxis.Caption;

                // The ramp stores its data rate as text with units; DataValue parses it, clamped
                // between 1e-10 and 1e12, so only the number is handed on.
                Ramp ramp = GetRamp(node.Name);
                if (ramp != null)
                {
                    DataValue sampleRate = new DataValue("1 pt/s", 1e-10, 1e12);
                    sampleRate.String = ramp.DataRate;
                    pData.SampleRate = sampleRate.Value;
                }
                dataCollection.Add(pData);
            }
            else if (GetNodeType(node) == SignalTreeNodeType.SCAN)
            {
                // Only a scan's direct children are visited, which is where waveforms live.
                foreach (TreeNode sigNode in node.Nodes)
                    AddToPlugInDataCollection(dataCollection, sigNode);
            }
        }

        public override AXDCollection<AFMChannelView> GetAFMChannelViews()
        {
            return m_map.ChannelViews;
        }

        /// <summary>
        /// Adds the map's own size to the number of samples held by every curve in the tree.
        /// </summary>
        public override double GetArraySize()
        {
            double currentTotalSize = 0;
            currentTotalSize = m_map.GetArraySize();

            foreach (TreeNode scanNode in m_dataTree.Nodes)
                currentTotalSize += GetNodeArraySize(scanNode);

            return currentTotalSize;
        }

        /// <summary>
        /// Recurses like AddToPlugInDataCollection and counts samples, wrapping the Y data only to
        /// read its length.
        /// </summary>
        private double GetNodeArraySize(TreeNode node)
        {
            double arraySize = 0;

            if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
            {
                PlugInData1D pData = new PlugInData1DIR(((node.Tag as WaveformPlot).GetYData()));
                arraySize = pData.Data.Length;
            }
            else if (GetNodeType(node) == SignalTreeNodeType.SCAN)
            {
                foreach (TreeNode childNode in node.Nodes)
                    arraySize += GetNodeArraySize(childNode);
            }
            return arraySize;
        }

        /// <summary>
        /// Every root node plus every map item, regardless of selection.
        /// </summary>
        public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            //combine our preview plot data with the 2d maps
            PlugInDataCollection data = new PlugInDataCollection();

            foreach (TreeNode node in m_dataTree.Nodes)
                AddToPlugInDataCollection(data, node);
            
            foreach( PlugInData pd in m_map.GetAllPlugInData(doUseGlobalCoordinates) )
                data.Add(pd);
            
            return data;
        }

        /// <summary>
        /// Selected tree nodes plus the map's current selection; a selected scan contributes all of
        /// its curves.
        /// </summary>
        public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            //combine our preview plot data with the 2d maps
            PlugInDataCollection data = new PlugInDataCollection();

            foreach (TreeNode node in m_dataTree.SelectedNodes)
                AddToPlugInDataCollection(data, node);

            foreach (PlugInData pd in m_map.GetPlugInData(doUseGlobalCoordinates))
                data.Add(pd);

            return data;
        }

        /// <summary>
        /// Takes processed data back. A 1D item whose Reference names an existing waveform
        /// overwrites that plot's data and axis spacing; otherwise its SrcReference waveform is
        /// duplicated and the copy receives the data. 2D items go to the map. Each touched curve
        /// ends up selected.
        /// </summary>
        public override void SetPlugInData(PlugInDataCollection input)
        {
            // Marked dirty up front, before any item can throw part way through the loop.
            Dirty = true;

            //clear previously selected nodes
            m_dataTree.SelectedNodes.Clear();

            //update tree nodes or create new ones
            foreach (PlugInData pd in input)
            {
                if(pd is PlugInData1D)
                {
                    PlugInData1D pd1D = pd as PlugInData1D;

                    // A Reference that matches no node falls through to the source-duplicate path.
                    TreeNode node = pd.Reference != null ? NodeByReference(pd.Reference.ToString()) : null;
                    if (node != null)
                    {
                        // Only waveform nodes are updated in place; a reference to a scan or
                        // cursor is silently skipped.
                        if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                        {
                            WaveformPlot waveform = (WaveformPlot)node.Tag;

                            waveform.DefaultStart = pd1D.Start;
                            // Increment is the reciprocal of resolution: resolution 100 gives an X
                            // step of 0.01.
                            waveform.DefaultIncrement = 1 / pd1D.Resolution;
                            waveform.PlotY(pd1D.Data);
                            m_dataTree.SelectedNodes.Add(node);
                        }
                    }
                    else
                    {
                        // The source waveform lets the result inherit ramp, calibration and AFM
                        // data through DuplicateScanSignal.
                        TreeNode sourceNode = pd.SrcReference != null ? NodeByReference(pd.SrcReference.ToString()) : null;
                        if (sourceNode != null)
                        {
                            // DuplicateScanSignal adds the new plot to the graph and copies every
                            // settings entry keyed by the source name onto a fresh GUID.
                            TreeNode newNode = DuplicateScanSignal(sourceNode);
                            if (newNode != null)
                            {
                                newNode.Text = pd.Name;
                                WaveformPlot waveformPlot = (WaveformPlot)newNode.Tag;

                                // Color, axis and data come from the result item, not from the
                                // source curve.
                                waveformPlot.LineColor = pd1D.DrawColor;

                                waveformPlot.DefaultIncrement = 1 / pd1D.Resolution;
                                waveformPlot.DefaultStart = pd1D.Start;
                                waveformPlot.Tag = pd.DataType;
                                waveformPlot.YAxis = ObtainYAxis(pd.DataType);
                                waveformPlot.PlotY(pd1D.Data);
                                // The new node Name is written back into the item so the caller
                                // can address this curve later.
                                pd.Reference = newNode.Name;

                                // Only a source inside a scan gets the copy attached; parent and
                                // copy are checked so the new curve shows.
                                if (sourceNode.Parent != null)
                                {
                                    sourceNode.Parent.Nodes.Add(newNode);
                                    sourceNode.Parent.Checked = true;
                                    newNode.Checked = true;
                                    newNode.EnsureVisible();
                                }
                                m_dataTree.SelectedNodes.Add(newNode);
                            }
                        }
                        else
                        {
                            // Before throwing, the selection and highlights are reset; items
                            // already processed stay applied.
                            m_dataTree.SelectedNode = null;
                            UnPaintAllNodes();
                            PaintSelectedNodes();
                            throw new Exception("Source data no longer exists");
                        }
                    }
                }
                else if (pd is PlugInData2D)
                {
                    m_map.SetPlugInData((pd as PlugInData2D));
                }
            }
            // Selection highlight and the data grid are refreshed once for all updated curves, and
            // the map is reset.
            m_dataTree.SelectedNode = null;
            UnPaintAllNodes();
            PaintSelectedNodes();
            m_map.Reset();
        }

        /// <summary>
        /// 2D items go to the map; 1D items are found by Reference and detached from the tree, then
        /// ReloadScans rebuilds the graph so their plots and cursors disappear too.
        /// </summary>
        public override void RemovePlugInData(PlugInDataCollection input)
        {
            //Remove all 2D images
            m_map.RemovePlugInData(input);

            // Only 1D entries are matched against the tree here.
            var iData = input.FindAll(x => { return x is PlugInData1D; });
            foreach (PlugInData1D pData in iData)
            {
                if (pData.Reference != null)
                {
                    TreeNode node = NodeByReference(pData.Reference.ToString());
                    if (node != null)
                        node.Remove();
                }
            }
            // Node.Remove alone leaves plots on the graph; rebuilding the graph from the tree
            // drops them.
            ReloadScans();
        }
        
        /// <summary>
        /// Adds the given plug in data to the current document as a predominately display only plugin. This presents a manual editable
        /// plot on the graph window.
        /// </summary>
        /// <param name="pData">Plug In Data to add to the graph window</param>
        /// <param name="parentNode">Parent node to add these curves under</param>
        /// <param name="ramp">Ramp to apply to these curves</param>
        /// <param name="calibration">Calibration to apply to these curves</param>
        /// <param name="afmSettings">AFM settings to copy onto these curves</param>
        public void AddPlugInData(PlugInDataCollection pData, TreeNode parentNode, Ramp ramp, Calibration calibration, AXDNanoTAAFMSettings afmSettings)
        {
            // The loop casts each item to PlugInData1D, so a 2D item in the collection raises
            // InvalidCastException.
            foreach (PlugInData1D plugInData in pData)
            {
                    //Create plot from data
                    int plotIndex = m_graph.Plots.Add(new WaveformPlot());
                    // The plot history is sized to exactly the incoming sample count before the
                    // data is appended.
                    m_graph.Plots[plotIndex].HistoryCapacity = plugInData.Length;
                    m_graph.Plots[plotIndex].ClearData();
                    m_graph.Plots[plotIndex].DefaultStart = plugInData.Start;
                    m_graph.Plots[plotIndex].DefaultIncrement = 1 / plugInData.Resolution;
                    m_graph.Plots[plotIndex].LineColor = plugInData.DrawColor;
                    m_graph.Plots[plotIndex].Tag = plugInData.DataType;
                    // The data is appended to a freshly cleared plot, so the curve starts at
                    // DefaultStart.
                    m_graph.Plots[plotIndex].PlotYAppend(plugInData.Data);
                    m_graph.Plots[plotIndex].YAxis = ObtainYAxis(plugInData.DataType);
                    // An axis is only ever switched on here, never off, because it may be shared
                    // with other curves.
                    m_graph.Plots[plotIndex].YAxis.Visible = m_graph.Plots[plotIndex].YAxis.Visible || m_graph.Plots[plotIndex].Visible;

                    //Create tree node from plot
                    TreeNode waveformNode = new TreeNode(plugInData.Name, 1, 1);
                    waveformNode.Tag = m_graph.Plots[plotIndex];
                    waveformNode.Checked = true;
                    // A fresh GUID keys this curve's ramp, calibration and AFM settings.
                    waveformNode.Name = System.Guid.NewGuid().ToString();
                    parentNode.Nodes.Add(waveformNode);

                    //add the ramp, calibration and AFM settings
                    AddRamp(ramp, waveformNode.Name);
                    // Ramp and calibration are copied under the new name and skipped when null.
                    AddCalibration(calibration, waveformNode.Name);
                    // AFM settings are duplicated when given, otherwise a default set is stored,
                    // so every curve added here has an AFM entry.
                    AXDNanoTAAFMSettings settings = (afmSettings != null ? afmSettings.Duplicate() : new AXDNanoTAAFMSettings());
                    settings.ID = waveformNode.Name;
                    AFMSettings.Add(settings);
            }
        }

        /// <summary>
        /// Walks the graph's plots rather than the tree; plots with no tree node, such as the
        /// calibration fit, are skipped.
        /// </summary>
        public PlugInDataCollection GetAllVisibleCurves()
        {
            PlugInDataCollection pData = new PlugInDataCollection();
            // The loop casts every graph plot to WaveformPlot.
            foreach (WaveformPlot plot in this.Graph.Plots)
            {
                if (plot.Visible)
                {
                    TreeNode rowNode = NodeByPlot(plot);
                    // The node supplies name and reference; the plot supplies data, spacing and
                    // color.
                    if (rowNode != null)
                    {
                        PlugInData1D pdsp = new PlugInData1D(plot.GetYData());
                        pdsp.Name = rowNode.Text;
                        pdsp.DataType = (string)plot.Tag;
                        pdsp.Reference = rowNode.Name;
                        pdsp.Resolution = 1 / plot.DefaultIncrement;
                        pdsp.Start = plot.DefaultStart;
                        pdsp.DrawColor = plot.LineColor;
                        // As in AddToPlugInDataCollection, X units follow the document's
                        // calibration state.
                        pdsp.XUnits = Calibrated ? new DataUnit(Lorvovia.Metric.Metric.Thermal) : new DataUnit(Lorvovia.Metric.Metric.Volts);

                        Ramp ramp = GetRamp(rowNode.Name);
                        if (ramp != null)
                        {
                            DataValue sampleRate = new DataValue("1 pt/s", 1e-10, 1e12);
                            sampleRate.String = ramp.DataRate;
                            pdsp.SampleRate = sampleRate.Value;
                        }
                        pData.Add(pdsp);
                    }
                }
            }
            return pData;
        }

        /// <summary>
        /// Writes each root scan with its waveform children and each waveform's cursors, then the
        /// map's height maps and images. Waveform nodes sitting at the root are not written.
        /// </summary>
        public override Lorvovia.AXD.Document ToAXD()
        {
            DocumentFileAXDNanoTA axdTADocument = new DocumentFileAXDNanoTA();
            axdTADocument.AFMSettings = AFMSettings;
            axdTADocument.NuDMASettings = NuDMASettings;

            // Only root-level nodes are walked, and only those of scan type become groups.
            foreach (TreeNode scanNode in m_dataTree.Nodes)
            {
                if (GetNodeType(scanNode) == SignalTreeNodeType.SCAN)
                {
                    Group axdScan = new Group();
                    axdScan.Name = scanNode.Text;
                    // Visible and Expanded record the tree state so LoadAXD can restore it.
                    axdScan.Visible = scanNode.Checked ? true : false;
                    axdScan.Expanded = scanNode.IsExpanded;
                    axdTADocument.Groups.Add(axdScan);

                    foreach (TreeNode dataNode in scanNode.Nodes)
                    {
                        if (GetNodeType(dataNode) == SignalTreeNodeType.WAVEFORM)
                        {
                            WaveformPlot plot = (WaveformPlot)dataNode.Tag;

                            //Write Data

                            Waveform axdSignal = new Waveform();						
						    axdSignal.Name = dataNode.Text;
						    axdSignal.DataChannel = (string)plot.Tag;
                            axdSignal.Visible = dataNode.Checked ? true : false;
						    // Samples and Start are written but not the step; CreateWaveformNode
						    // recomputes the step from the saved ramp's rates.
						    axdSignal.Samples = plot.GetYData();
						    axdSignal.Start = plot.DefaultStart;
                            axdSignal.ID = dataNode.Name;
                            axdScan.Waveforms.Add(axdSignal);

                            //Write View
                            WaveformView view = new WaveformView();
                            // Any failure while reading a style property leaves the remaining view
                            // fields at their defaults.
                            try
                            {
                                view.Color = plot.LineColor.Name;
                                view.Style = plot.LineStyle.Name;
                                view.Width = plot.LineWidth;
                                view.PointColor = plot.PointColor.Name;
                                view.PointStyle = plot.PointStyle.Name;
                                view.PointWidth = plot.PointSize.Width;
                                view.PointHeight = plot.PointSize.Height;
                            }
                            catch { }
                            // Ramp and calibration are looked up by node Name; either may be null.
                            axdSignal.View = view;

                            //Write Ramp
                            axdSignal.Ramp = GetRamp(dataNode.Name);

                            //Write Calibration
                            axdSignal.Calibration = GetCalibration(dataNode.Name);
                           
                            //Write Cursors
                            foreach (TreeNode cursorNode in dataNode.Nodes)
                            {
                                // Only cursor children are written; each keeps its color name and
                                // position.
                                if (GetNodeType(cursorNode) == SignalTreeNodeType.CURSOR)
                                {
                                    XYCursor cursor = (XYCursor)cursorNode.Tag;

                                    Lorvovia.AXD.Cursor axdCursor = new Lorvovia.AXD.Cursor();
                                    axdCursor.Name = cursorNode.Text;
                                    axdCursor.Visible = cursorNode.Checked;
                                    axdCursor.Color = cursor.Color.Name;
                                    axdCursor.X = cursor.XPosition;
                                    axdCursor.Y = cursor.YPosition;
                                    axdSignal.Cursors.Add(axdCursor);
                                }
                            }
                        }
                    }
                }
            }
            // Non-bitmap height maps become HeightMaps, with ZMax taken from the channel view's Z
            // range.
            foreach (var hm in m_map.HeightMaps
                .Where(map => !(map is PlotObjectHeightMapBmp))
                .Select(PlotHeightMapToAXD))
            {
                var chan = m_map.GetAFMChannelViewSettings(hm.DataChannel);
                hm.ZMax = chan.ZRangeMax;

                axdTADocument.HeightMaps.Add(hm);
            }

            // Bitmap height maps are written separately as Images.
            foreach (var last in m_map.HeightMaps
                .Where(map => map is PlotObjectHeightMapBmp)
                .Cast<PlotObjectHeightMapBmp>()
                .Select(PlotHeightMapBmpToAXD))
            {
                axdTADocument.Images.Add(last);
            }

            // Channel views, UI channels and marker channel settings are saved so the map appears
            // the same after loading.
            axdTADocument.AFMChannelViews = m_map.ChannelViews;
            axdTADocument.AFMUIChannels = m_map.UIChannels;
            axdTADocument.AFMMarkerChannels = m_ctrlChannelVisibility.AXDMarkerChannels;

            return axdTADocument;
        }

        /// <summary>
        /// GSF export covers only the selected height map; with none selected an exception is
        /// thrown.
        /// </summary>
        public override void ToGSF(Stream stream)
        {
            if (HasHeightMapSelected)
                m_map.ToGSF(stream);
            else
                throw new Exception("No data selected.");
        }

        /// <summary>
        /// Any type other than exactly DocumentFileAXDNanoTA is ignored without error. Every
        /// failure inside is rethrown wrapped as an AXD format error with the cause kept as the
        /// inner exception.
        /// </summary>
        public override void LoadAXD(Lorvovia.AXD.Document doc)
        {
            if (doc.GetType() == typeof(DocumentFileAXDNanoTA))
            {
                try
                {

                    DocumentFileAXDNanoTA axdTADocument = (DocumentFileAXDNanoTA)doc;
                    // The settings collections are replaced before waveforms are built, because
                    // CreateWaveformNode checks HasAFMSettings to decide whether a curve gets a
                    // map marker.
                    AFMSettings = axdTADocument.AFMSettings;
                    NuDMASettings = axdTADocument.NuDMASettings;

                    // Scans
                    foreach (Lorvovia.AXD.Group axdScan in axdTADocument.Groups)
                    {
                        // Each group becomes a root scan node with a new GUID.
                        TreeNode scanNode = CreateGroupNode(axdScan);
                        m_dataTree.Nodes.Add(scanNode);

                        // Waveforms
                        foreach (Waveform axdWaveform in axdScan.Waveforms)
                        {
                            // CreateWaveformNode also registers the curve's ramp and calibration
                            // and adds its plot to the graph.
                            TreeNode eachWaveform = CreateWaveformNode(axdWaveform);
                            scanNode.Nodes.Add(eachWaveform);
                        }

                        //Set Calibartion Axis
                        UpdateCalibrationAxis(Calibrated);

                        //Expand the scan if it was 
                        if (axdScan.Expanded)
                            scanNode.Expand();
                        else
                            scanNode.Collapse();

                        // Resets the tree's expansion tracking after each scan's expand state is
                        // applied.
                        m_dataTree.ResetExpanding();
                    }

                    //Update channel visibility
                    foreach (String dataType in m_dataTree.GetDataTypes())
                    {
                        // A channel with an empty DataSignal is not added to the visibility
                        // control.
                        DataChannel channel = m_rtManager.GetChannel(dataType);
                        if (channel.DataSignal != "")
                        {
                            m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
                        }
                    }
                    // Applies check state and channel filtering now that every plot exists.
                    UpdateTreeVisibility();

                    // Channel views are set before maps are added so GetAFMChannelViewSettings
                    // finds them, and set again after UI channels below.
                    m_map.ChannelViews = axdTADocument.AFMChannelViews;
                    // Heightmaps
                    m_map.ClearHeightMaps();
                    foreach (HeightMap axdHeightMap in axdTADocument.HeightMaps)
                    {
                        this.m_map.AddMap(axdHeightMap);
                        var chan = m_map.GetAFMChannelViewSettings(axdHeightMap.DataChannel);
                        // The channel's Z range only grows to cover the largest saved ZMax: 5 and
                        // then 3 leaves 5.
                        chan.ZRangeMax = Math.Max(chan.ZRangeMax, axdHeightMap.ZMax);
                    }

                    // Images
                    foreach (Lorvovia.AXD.Image axdImage in axdTADocument.Images)
                    {
                        this.m_map.AddImage(axdImage);
                    }

                    m_map.ResetZoomPan();

                    m_map.UIChannels = axdTADocument.AFMUIChannels;
                    m_map.ChannelViews = axdTADocument.AFMChannelViews;
                    m_ctrlChannelVisibility.AXDMarkerChannels = (axdTADocument.AFMMarkerChannels);


                    // The map panel opens only when at least one height map was loaded.
                    if (m_map.HeightMaps.Count > 0)
                        ShowAFM = true;

                    // Cleared last so the freshly loaded document counts as unmodified.
                    Dirty = false;

                }
                catch (Exception e)
                {
                    // The original exception stays attached as the inner exception.
                    throw new Exception("AXD Document format error", e);
                }
            } 
        }

        /// <summary>
        /// A selected height map takes priority; otherwise the curves are exported through the data
        /// grid.
        /// </summary>
        public override void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
        {
            if (HasHeightMapSelected)
                ExportHeightMapToCSV(writer, separator, includeColumnHeaders, option);
            else
                ExportCurvesToCSV(writer, separator, includeColumnHeaders, option);
        }

        /// <summary>
        /// Bulk export covers map data only.
        /// </summary>
        public override void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
        {
            m_map.BulkToCSV(folder, separator, includeColumnHeaders, option);
        }

        private void ExportHeightMapToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
        {
            m_map.ToCSV(writer, separator, includeColumnHeaders, option);
        }

        /// <summary>
        /// Exports curves by filling the data grid and writing its cells. Values are written as raw
        /// cell objects rather than in the grid's N6 display format.
        /// </summary>
        private void ExportCurvesToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
        {
            // Set up the data grid
            m_tabControl.SelectedIndex = 1;
            // The tab is switched to Data first because the grid loaders fill nothing unless index
            // 1 is selected. SELECTIONONLY uses the selection, SAMEASDOC only checked nodes,
            // anything else every curve.
            if (option == ExportOption.SELECTIONONLY)
                LoadDataGridData();
            else if (option == ExportOption.SAMEASDOC)
            {
                LoadAllDataGridData(true);
            }
            else LoadAllDataGridData();
            // Row and column counts are read after loading so they match the exported curves.
            int numberOfRows = m_dataGrid.RowCount;
            int numberOfColumns = m_dataGrid.ColumnCount;

            // Export the headers

            if (includeColumnHeaders)
            {
                // Commas in headers become semicolons; the last header gets no trailing separator.
                // With no columns at all, the index of the last column is -1 and that access
                // throws.
                for (int column = 0; column < numberOfColumns - 1; column++)
                {
                    writer.Write(m_dataGrid.Columns[column].HeaderText.Replace(",", ";"));
                    writer.Write(separator);
                }
                writer.Write(m_dataGrid.Columns[numberOfColumns - 1].HeaderText.Replace(",", ";"));
                writer.Write("\r\n");
            }
            

            // Export the data

            for (int row = 0; row < numberOfRows; row++)
            {
                for (int column = 0; column < numberOfColumns - 1; column++)
                {
                    // Each row has the same shape: separator between cells and CRLF at the end, so
                    // three curves give six cells per row.
                    writer.Write(m_dataGrid[column, row].Value);
                    writer.Write(separator);
                }
                writer.Write(m_dataGrid[numberOfColumns - 1, row].Value);
                writer.Write("\r\n");
            }
        }

        /// <summary>
        /// Draws the graph onto the given image, or onto a new one the graph's size when none is
        /// passed, at text scale 1 with axes shown.
        /// </summary>
        public override System.Drawing.Image ExportToImage(System.Drawing.Image img)
        {
            if (img == null)
                img = new Bitmap(m_graph.Width, m_graph.Height);

            // The whole image is painted white first so transparent areas do not show through.
            Rectangle bounds = new Rectangle(0, 0, img.Width, img.Height);

            Graphics g = Graphics.FromImage(img);
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, bounds);
            m_graph.Draw(new ComponentDrawArgs(g, bounds), 1, true);
            
            return img;
        }

        /// <summary>
        /// Same as ExportToImage but with caller-chosen text scaling and axis visibility.
        /// </summary>
        public override System.Drawing.Image ExportDataPlotToImage(System.Drawing.Image img, float textScaling, bool showAxes)
        {
            if (img == null)
                img = new Bitmap(m_graph.Width, m_graph.Height);

            Rectangle bounds = new Rectangle(0, 0, img.Width, img.Height);

            Graphics g = Graphics.FromImage(img);
            // The brush is disposed right after filling the background.
            using (SolidBrush brush = new SolidBrush(Color.White))
                g.FillRectangle(brush, bounds);
            m_graph.Draw(new ComponentDrawArgs(g, bounds), textScaling, showAxes);

            return img;
        }

        public override System.Drawing.Image ExportAFMMapToImage(Size size)
        {
            return ExportAFMMapToImage(size, true, 1, true);
        }

        /// <summary>
        /// Markers are hidden only for the capture; UpdateMarkerVisibility then restores them from
        /// tree checks and channel settings.
        /// </summary>
        public override System.Drawing.Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
        {
            if (!showMarkers)
                m_map.HideAllMarkers();
            System.Drawing.Image image = m_map.ExportToImage(size, textScaling, includeColorbar);

            UpdateMarkerVisibility();

            return image;
        }

        /// <summary>
        /// Width over height of the map's data range, for example 20 by 10 gives 2.
        /// </summary>
        public override double MapAspectRatio
        {
            get
            {
                double yRange = m_map.HeightMapRangeY;
                // A zero or NaN height would break the division, so 1 is returned instead.
                if (yRange == 0 || double.IsNaN(yRange))
                {
                    return 1;
                }

                return m_map.HeightMapRangeX / yRange;
            }
        }

        /// <summary>
        /// The map keeps zoom as float, so the value is narrowed on set.
        /// </summary>
        public override double MapZoom
        {
            get { return m_map.ZoomValue; }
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

        /// <summary>
        /// Only the first X axis caption changes; plots keep their data.
        /// </summary>
        public override void UpdateCalibrationAxis(bool calibrated)
        {
            if (calibrated)
                this.m_graph.XAxes[0].Caption = "Heating Temperature (C)";
            else
                this.m_graph.XAxes[0].Caption = "Heating Voltage (V)";
        }

        public override bool IsImageTreeEmpty
        {
            get { return m_map.IsEmpty; }
        }

        /// <summary>
        /// Empty means no root node has children; empty scan folders alone still count as empty.
        /// </summary>
        public override bool IsDataTreeEmpty
        {
            get
            {
                // The inner loop returns on its first child, so only existence is checked.
                foreach (object scanNode in m_dataTree.Nodes)
                {
                    foreach (object child in ((TreeNode)scanNode).Nodes)
                    {
                        // not empty
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// True only when both collections hold entries; Ramps gets one for nearly every curve, so
        /// in practice this turns on whether any calibration is stored.
        /// </summary>
        public override bool Calibrated
        {
            get { return Ramps.Count > 0 && Calibrations.Count > 0; }
        }

        #endregion

        #region Interaction State Handling

        /// <summary>
        /// Pointer, pan and zoom set both the graph and the map; ruler, locate and reference below
        /// exist only on the map.
        /// </summary>
        public override void SetInteractionStatePointer()
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PointSelection;
            m_map.SetInteractionStatePointer();
        }

        public override void SetInteractionStatePan()
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.XYPan;
            m_map.SetInteractionStatePan();
        }

        public override void SetInteractionStateZoom()
        {
            m_graph.InteractionModeDefault = GraphDefaultInteractionMode.RectangleZoom;
            m_map.SetInteractionStateZoom();
        }

        /// <summary>
        /// Rulers, locate and reference points act on the map only.
        /// </summary>
        public override void SetInteractionStateRuler()
        {
            m_map.SetInteractionStateRuler();
        }

        public override void SetInteractionStateLocate()
        {
            m_map.SetInteractionStateLocate();
        }

        public override void SetInteractionStateReference()
        {
            m_map.SetInteractionStateReference();
        }

        public override void RemoveRulers()
        {
            m_map.RemoveRulers();
        }

        public override void UndoZoomPan()
        {
            m_graph.UndoZoomPan();
            m_map.UndoZoomPan();
        }

        /// <summary>
        /// After resetting both views, visibility is refreshed, which also re-autoscales the axes
        /// of visible curves.
        /// </summary>
        public override void ResetZoomPan()
        {
            m_graph.ResetZoomPan();
            m_map.ResetZoomPan();
            // Recomputes visibility so axes of hidden curves stay hidden after the reset.
            UpdateTreeVisibility();
        }

        #endregion

        #region Scan Box Handling

        public override void SetInteractionStateScanRegion()
        {
            this.m_map.SetInteractionStateScanRegion();
        }

        /// <summary>
        /// The scan-box event lives on the map; this forwards subscriptions straight through.
        /// </summary>
        public override event DrawScanboxHandler DrawedScanbox
        {
            add { this.m_map.DrawedScanbox += value; }
            remove { this.m_map.DrawedScanbox -= value; }
        }

        public override void HideScanbox()
        {
           this.m_map.HideScanbox();
        }

        public override void AcceptScanbox()
        {
            this.m_map.AcceptScanBox();
        }

        #endregion

        #region Tree handling

        /// <summary>
        /// A cursor needs exactly one selected waveform to attach to.
        /// </summary>
        public override bool CanInsertCursor()
        {
            if (m_dataTree.SelectedNodes.Count == 1 && m_dataTree.SelectedNodeType == SignalTreeNodeType.WAVEFORM)
                return true;

            return false;
        }

        /// <summary>
        /// Adds a cursor to the selected curve and places it mid-range; with no valid selection it
        /// throws so the menu handler can show the message.
        /// </summary>
        public override void InsertCursor()
        {
            if (CanInsertCursor())
            {
                Dirty = true;

                TreeNode node = m_dataTree.SelectedNodes[0];

                WaveformPlot plot = (WaveformPlot)node.Tag;
                XYCursor cursor = new XYCursor(plot);
                cursor.HorizontalCrosshairMode = CursorCrosshairMode.None;
                cursor.LabelVisible = true;
                cursor.LabelDisplay = XYCursorLabelDisplay.XOnly;
                m_graph.Cursors.Add(cursor);

                try
                {
                    // Middle of the X axis range: a range of 25 to 125 gives 75.
                    cursor.XPosition = (plot.XAxis.Range.Minimum + plot.XAxis.Range.Maximum) / 2;
                }
                catch
                {
                    // If reading the range fails, the middle sample's X is used: 5 points give
                    // index 2. With one point or none the cursor keeps its default position.
                    double[] points = plot.GetXData();

                    if (points.Length > 1)
                        cursor.XPosition = points[points.Length / 2];
                }

                // Image index 2 is the cursor icon.
                TreeNode cursorNode = new TreeNode("Cursor", 2, 2);
                cursorNode.Tag = cursor;
                cursorNode.Checked = true;
                node.Nodes.Add(cursorNode);
                node.Expand();

                // The cursor is visible only if its node and all of its ancestors are checked.
                UpdateNodeVisibility(cursorNode, NodePathVisible(cursorNode));
            }
            else
                throw new Exception("Please select a plot before adding a cursor");
        }

        public override bool CanInsertFolder()
        {
            return true;
        }

        /// <summary>
        /// New root folder; after a selected waveform it goes right below that waveform's position,
        /// otherwise it is appended.
        /// </summary>
        public override void InsertFolder()
        {
            Dirty = true;

            // The label draws the next scan number from the shared counter, so folders and
            // acquisitions share one numbering.
            TreeNode scan = new TreeNode(CreateNewScanGroupLabel(), 0, 0);
            scan.Name = System.Guid.NewGuid().ToString();
            scan.Checked = true;

            // The last selected node's Index is its position among its siblings, reused here as
            // the root insertion position.
            if (m_dataTree.SelectedNodeType == SignalTreeNodeType.WAVEFORM)
            {
                TreeNode lastNode = m_dataTree.SelectedNodes[m_dataTree.SelectedNodes.Count - 1];
                m_dataTree.Nodes.Insert(lastNode.Index + 1, scan);
            }
            else
                m_dataTree.Nodes.Add(scan);
        }

        /// <summary>
        /// Checks whether this document's own clipboard can go under the target.
        /// </summary>
        private bool CanPaste(TreeNode target)
        {
            return CanPaste(this, target);
        }

        /// <summary>
        /// Paste rules: a waveform into a scan, a cursor onto a waveform, or a scan with an UNKNOWN
        /// target; from a map document, 1D data into a scan and 2D data anywhere. Types are
        /// compared exactly, so subclasses are refused.
        /// </summary>
        private bool CanPaste(DocAXD srcDoc, TreeNode target)
        {
            if (srcDoc == null)
            {
                return false;
            }

            // Calibration must match only once this tree holds curves; an empty tree accepts
            // either kind.
            if (!IsDataTreeEmpty)
            {
                // Refuses when exactly one of the two documents is calibrated.
                if (((Calibrated == true) && (srcDoc.Calibrated == false)) || ((Calibrated == false) && (srcDoc.Calibrated == true)))
                {
                    return false;
                }
            }

            // The node rules apply only to another document of exactly this type.
            if (srcDoc.GetType() == typeof(DocNanoTA))
            {
                DocNanoTA copyDoc = (DocNanoTA)srcDoc;

                if (copyDoc.CopyNodes.Count > 0 || copyDoc.CutNodes.Count > 0)
                {
                    // The first copied node, or the first cut node, stands for the whole
                    // clipboard's type.
                    SignalTreeNodeType srcType = copyDoc.CopyNodes.Count > 0 ? 
                        ControlDataTree.GetNodeType(copyDoc.CopyNodes[0]) : ControlDataTree.GetNodeType(copyDoc.CutNodes[0]);
                    // The target type is compared with the source type; any other pairing falls
                    // through to false.
                    SignalTreeNodeType dstType = ControlDataTree.GetNodeType(target);

                    //signal to scan
                    if (srcType == SignalTreeNodeType.WAVEFORM && dstType == SignalTreeNodeType.SCAN)
                        return true;
                    //cursor to signal
                    if (srcType == SignalTreeNodeType.CURSOR && dstType == SignalTreeNodeType.WAVEFORM)
                        return true;
                    //scan to nothing
                    if (srcType == SignalTreeNodeType.SCAN && dstType == SignalTreeNodeType.UNKNOWN)
                        return true;
                }

            }
            else if ( srcDoc.GetType() == typeof( DocMap ) )
            {
                // For a map source, the first item of its selection decides what may be pasted.
                DocMap mapDoc = (DocMap)srcDoc;
                SignalTreeNodeType dstType = ControlDataTree.GetNodeType(target);
            
                // Reads the map document's current selection; an empty one allows nothing.
                PlugInDataCollection data = mapDoc.GetPlugInData();
                if( data.Count > 0 )
                {
                    if ( data[0] is PlugInData1D )
                    {
                        if( dstType == SignalTreeNodeType.SCAN )
                        {
                            return true;
                        }
                    }
                    else if( data[0] is PlugInData2D )
                    {
                        // 2D images are accepted whatever tree node is targeted.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Drag and drop allows only waveform into scan and cursor onto waveform; scans cannot be
        /// moved.
        /// </summary>
        private bool CanMove(TreeNode target)
        {
            if (m_dataTree.SelectedNodes.Count > 0 && target != null)
            {
                SignalTreeNodeType srcType = ControlDataTree.GetNodeType(m_dataTree.SelectedNodes[0]);
                SignalTreeNodeType dstType = ControlDataTree.GetNodeType(target);

                //signal to scan
                if (srcType == SignalTreeNodeType.WAVEFORM && dstType == SignalTreeNodeType.SCAN)
                    return true;
                //cursor to signal
                if (srcType == SignalTreeNodeType.CURSOR && dstType == SignalTreeNodeType.WAVEFORM)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Every node may be deleted except a cursor whose Tag is a CalibrationPoint.
        /// </summary>
        private bool CanDeleteNode(TreeNode node)
        {
            SignalTreeNodeType nodeType = ControlDataTree.GetNodeType(node);

            // The second half is reached only for cursors, so the XYCursor cast is valid there.
            return nodeType != SignalTreeNodeType.CURSOR ||
                (nodeType == SignalTreeNodeType.CURSOR && !(((XYCursor)node.Tag).Tag is CalibrationPoint));
        }

        /// <summary>
        /// Removes the nodes on the cut list after they have been pasted elsewhere.
        /// </summary>
        public void DeleteCutNodes()
        {
            // The list is copied first because RemoveNode removes each node from m_cutNodes, and
            // changing a list while enumerating it throws.
            SignalNodeCollection cutNodes = new SignalNodeCollection();
            foreach (TreeNode node in CutNodes)
                cutNodes.Add(node);

            foreach (TreeNode node in cutNodes)
            {
                if (CanDeleteNode(node))
                {
                    RemoveNode(node);
                }
            }
            // Protected calibration cursors that were skipped are still dropped from the list.
            CutNodes.Clear();
        }

        #endregion

        #region Copy / Paste / Cut / Delete

        /// <summary>
        /// Cut only records what to move; nothing leaves the tree until a paste calls
        /// DeleteCutNodes or DeleteCutImages.
        /// </summary>
        public override void Cut()
        {
            Dirty = true;
            m_cutNodes.Clear();
            m_copyNodes.Clear();
            CopyImages.Clear();
            CutImages.Clear();

            // Tree selection wins; map images are considered only when no tree node is selected.
            if (m_dataTree.SelectedNodes.Count > 0)
            {
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                    m_cutNodes.Add(node);
                FireEditCut();
            }
            else if (m_map.HasHeightMapSelected)
            {
                // Selected height maps go onto the image cut list.
                foreach (PlotObjectHeightMap pomap in SelectedImages)
                    CutImages.Add(pomap);
                FireEditCopy();
            }

            // Visibility and the property grid are refreshed after the lists change.
            UpdateTreeVisibility();
            LoadSelectedTreeNodeProperties();
        }

        /// <summary>
        /// Same as Cut but fills the copy lists; copying does not mark the document dirty.
        /// </summary>
        public override void Copy()
        {
            m_cutNodes.Clear();
            m_copyNodes.Clear();
            CopyImages.Clear();
            CutImages.Clear();


            if (m_dataTree.SelectedNodes.Count > 0)
            {
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                    m_copyNodes.Add(node);

                FireEditCopy();
            }
            else
            if (m_map.HasHeightMapSelected)
            {
                foreach (PlotObjectHeightMap pomap in SelectedImages)
                    CopyImages.Add(pomap);

                    FireEditCopy();
            }
        }

        /// <summary>
        /// Pastes another document's clipboard into this one. Tree nodes, map curves and images are
        /// handled in turn; a node paste that succeeds returns early, otherwise control falls
        /// through to the image clipboard. Every exception is shown as a paste error rather than
        /// rethrown.
        /// </summary>
        public override void Paste(DocAXD srcDoc)
        {
            Dirty = true;
			// All paste work runs inside this block, so errors end in a message box.
			try
			{
            

            // Exact type match: only documents of exactly this type contribute tree nodes.
            if (srcDoc.GetType() == typeof(DocNanoTA))
            {
                DocNanoTA copyDoc = (DocNanoTA)srcDoc;

                if (copyDoc != null)
                {
                    if (copyDoc.CopyNodes.Count > 0 || copyDoc.CutNodes.Count > 0)
                    {
                        // The target is the first selected node, or none; the selection is cleared
                        // and set again afterwards.
                        TreeNode selectedNode = m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null;

                        m_dataTree.SelectedNodes.Clear();

                        // If the rules refuse the target, nothing is duplicated and the image
                        // clipboard is tried instead.
                        if (CanPaste(copyDoc, selectedNode))
                        {
                            // Copied nodes are duplicated under the target and the originals stay
                            // in the source document.
                            foreach (TreeNode node in copyDoc.CopyNodes)
                            {
                                DuplicateNode(node, selectedNode, copyDoc);
                            }
                            // Cut nodes are duplicated, then added to the source's copy list and
                            // removed from its tree; afterwards that copy list still holds the
                            // removed nodes, so pasting again duplicates them once more.
                            if (copyDoc.CutNodes.Count > 0)
                            {
                                //Clear the saved copy list as we moved nodes and don't need to keep track of any copies
                                copyDoc.CopyNodes.Clear();

                                //Must move them into the copy (instead of cut) list to use duplicatenode as that doesn't clear cut nodes
                                foreach (TreeNode node in copyDoc.CutNodes)
                                {
                                    DuplicateNode(node, selectedNode, copyDoc);
                                    copyDoc.CopyNodes.Add(node);
                                }
                                // The source removes its originals through RemoveNode, which also
                                // removes their plots and markers.
                                copyDoc.DeleteCutNodes();
                            }

                            // Highlights, axes, visibility, markers and the property grid are
                            // refreshed once after all nodes are placed.
                            UnPaintAllNodes();

                            if (selectedNode != null)
                            {
                                m_dataTree.SelectedNodes.Add(selectedNode);
                                selectedNode.Expand();
                            }

                            PaintSelectedNodes();

                            UpdateCalibrationAxis(Calibrated);
                            UpdateTreeVisibility();
                            UpdateMarkerVisibility();
                            LoadSelectedTreeNodeProperties();
                            // The map is reset after pasting curves.
                            m_map.Reset();
                            return;
                        }
                    }
                }
                else
                    return;
            }
            //Paste Maps?
            else if (srcDoc.GetType() == typeof(DocMap))
            {
                // From a map document only 1D data is pasted into the tree.
                DocMap copyDoc = (DocMap)srcDoc;
                // Process 1D spectra;
                PlugInDataCollection pData = copyDoc.GetPlugInData();
                if (pData.Count > 0 && pData[0] is PlugInData1D)
                {
                    // The curves go under the first selected node, so a paste with nothing
                    // selected throws and ends in the error message.
                    AddPlugInData(pData, m_dataTree.SelectedNodes[0], copyDoc.Ramp, copyDoc.Calibration, copyDoc.AFMSettings);
                    UnPaintAllNodes();

                    // The target node is added back to the selection and expanded so the pasted
                    // curves are visible.
                    TreeNode selectedNode = m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null;
                    if (selectedNode != null)
                    {
                        m_dataTree.SelectedNodes.Add(selectedNode);
                        selectedNode.Expand();
                    }

                    PaintSelectedNodes();
                    UpdateCalibrationAxis(Calibrated);
                    UpdateTreeVisibility();
                    UpdateMarkerVisibility();
                    LoadSelectedTreeNodeProperties();
                    m_map.Reset();
                    return;
                }
            }
            else if (srcDoc is DocHyperspectral3)
            {
                // A hyperspectral source contributes its data channels to the map, then its images
                // are pasted below.
                foreach (DataChannel channel in srcDoc.HyperDataChannels)
                    m_map.AddChannel(channel);
            }

            // Copied images take priority; cut images are used only when the copy list is empty.
            List<PlotObjectHeightMap> clipboard = (srcDoc.CopyImages.Count > 0 ? srcDoc.CopyImages : srcDoc.CutImages);

            if( clipboard.Count > 0)
            {
                //Paste all selected images
                foreach (PlotObjectHeightMap pomap in clipboard)
                {
                    //Duplicate the image
                    PlotObjectHeightMap pomap2 = pomap.Duplicate() as PlotObjectHeightMap;
                    // Each pasted image gets a fresh timestamp and a "Copy of " label so it can be
                    // told apart from its source.
                    pomap2.TimeStamp = DateTime.Now;
                    pomap2.Label = "Copy of " + pomap.Label;

                    // Colors are refreshed before the map is added.
                    m_map.UpdateColors(pomap2);

                    //Add the image
                    m_map.AddMap(pomap2);

                    //Get all display windows correspondig to the current data type
                    var displayIndices = m_map.m_maps
                        .Select((x, i) => string.Equals(x.SelectedDataType, pomap2.DataType) ? i : -1)
                        .Where(i => i >= 0)
                        .ToArray();

                    // The image is shown in the first display already set to its data type, or in
                    // display 0 when none is; display 0 is then switched to that type.
                    int displayIndex = 0;

                    if (displayIndices.Length > 0)
                    {
                        displayIndex = displayIndices.First();
                    }

                    // The display shows the pasted image's data type.
                    m_map.m_maps[displayIndex].SelectedDataType = pomap2.DataType;

                    m_map.ShowMap(displayIndex, true);

                    ShowAFM = true;
                }
                // Removes cut images from the source; after a copy its cut list is empty, so
                // nothing is removed.
                srcDoc.DeleteCutImages();
            }
            }
            catch(Exception Ex)
            {
                // Paste errors end here and are not passed on to the caller.
                AnalysisStudio.Program.ShowErrorMessage(Ex, "Paste Error");
            }
        }

        /// <summary>
        /// Map data takes priority; otherwise the active tab decides: the Graph tab deletes tree
        /// nodes, the Data tab deletes selected grid cells.
        /// </summary>
        public override void Delete()
        {
            Dirty = true;
            //Delete Plot Images
            if (m_map.CanDelete)
            {
                // Only a Yes answer continues; No, Cancel and Abort leave everything untouched.
                DialogResult result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?",
                        "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Checks every negative answer the message box could return.
                if (result == DialogResult.Cancel || result == DialogResult.Abort || result == DialogResult.No)
                    return;
                m_map.Delete();
            }
            //Delete Curves
            else if (m_tabControl.SelectedIndex == 0)
            {
                // Curves are deleted only with a selection; calibration cursors are skipped by
                // CanDeleteNode.
                if (CanDelete())
                {
                    DialogResult result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?",
                        "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel || result == DialogResult.Abort || result == DialogResult.No)
                        return;
                    foreach (TreeNode node in m_dataTree.SelectedNodes)
                    {
                        // RemoveNode also removes the node's plots, cursors and marker and drops
                        // it from the clipboard lists.
                        if (CanDeleteNode(node))
                        {
                            RemoveNode(node);
                        }
                    }
                    // The selection is cleared and visuals, visibility and properties are
                    // refreshed after the deletion.
                    m_dataTree.SelectedNodes.Clear();
                    UnPaintAllNodes();
                    PaintSelectedNodes();
                    UpdateTreeVisibility();
                    LoadSelectedTreeNodeProperties();
                }
            }
            else if (m_tabControl.SelectedIndex == 1)
                DeleteSelectedDataGridData();
        }

        /// <summary>
        /// Called by the receiving document after a cut images paste; removes the images and
        /// empties the list.
        /// </summary>
        public override void DeleteCutImages()
        {
            m_map.DeleteImages(CutImages);
            CutImages.Clear();
        }

        public override bool CanCut()
        {
            return m_dataTree.SelectedNodes.Count > 0 || m_map.HasHeightMapSelected;
        }

        public override bool CanCopy()
        {
            return (m_dataTree.SelectedNodes.Count > 0 || m_map.HasHeightMapSelected);
        }

        /// <summary>
        /// For a source of this type with nodes on its clipboard, the tree rules decide and images
        /// are not considered; otherwise any copied or cut image makes paste possible.
        /// </summary>
        public override bool CanPaste(DocAXD srcDoc)
        {
            if (srcDoc != null)
            {
                if (srcDoc is DocNanoTA)
                {
                    DocNanoTA copyDoc = srcDoc as DocNanoTA;

                    // Tree nodes on the clipboard take priority over images.
                    if (copyDoc.CopyNodes.Count > 0 || copyDoc.CutNodes.Count > 0)
                    {
                        TreeNode targetNode = m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null;
                        return CanPaste(srcDoc, targetNode);
                    }
                }
                // Images can be pasted whatever the tree selection.
                if (srcDoc.CopyImages.Count > 0 || srcDoc.CutImages.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public override bool CanDelete()
        {
            return m_map.CanDelete || m_dataTree.SelectedNodes.Count > 0;
        }

        /// <summary>
        /// The lists are exposed directly, so the pasting document can change them.
        /// </summary>
        public List <TreeNode> CutNodes
        {
            get { return m_cutNodes; }
        }

        public List<TreeNode> CopyNodes
        {
            get { return m_copyNodes; }
        }

        /// <summary>
        /// Write-only; the source for the context-menu paste, null when nothing is on the
        /// clipboard.
        /// </summary>
        public override DocAXD CopySrcDoc
        {
            set
            { 
                if (value != null)
                { 
                    m_copySrcDoc = value; 
                }
                else
                {
                    m_copySrcDoc = null;
                }

            }
        }

        #endregion

        #region NanoTA Doc Specific functions
        public ControlTAGraph Graph { get { return m_graph; } }

        private SignalTreeNodeType GetNodeType(System.Windows.Forms.TreeNode node)
        {
            return ControlDataTree.GetNodeType(node);
        }

        /// <summary>
        /// Highlights the selected nodes: waveforms get width 2, antialiasing and a selected map
        /// marker; cursors get width 2. It never resets unselected nodes, so callers run
        /// UnPaintAllNodes first.
        /// </summary>
        private void PaintSelectedNodes()
        {
            m_graph.BeginUpdate();
            foreach (System.Windows.Forms.TreeNode node in m_dataTree.SelectedNodes)
            {
                node.BackColor = System.Drawing.SystemColors.Highlight;
                SignalTreeNodeType type = ControlDataTree.GetNodeType(node);
                if (type == SignalTreeNodeType.WAVEFORM)
                {
                    ((WaveformPlot)node.Tag).LineWidth = 2;
                    ((WaveformPlot)node.Tag).AntiAliased = true;
                    // The map marker is found by the waveform node Name.
                    m_map.SelectMarker(node.Name);
                }
                else if (type == SignalTreeNodeType.CURSOR)
                {
                    ((XYCursor)node.Tag).LineWidth = 2;
                }
            }
            m_graph.EndUpdate();
            // The grid follows the selection, but only fills while the Data tab is showing.
            LoadDataGridData();
            FireEditSelect();
        }

        /// <summary>
        /// Resets every node in the tree and deselects all map markers.
        /// </summary>
        private void UnPaintAllNodes()
        {
            m_graph.BeginUpdate();
            UnPaintAllNodes(m_dataTree.Nodes);
            m_graph.EndUpdate();
            m_map.DeselectMarkers();
        }

        /// <summary>
        /// Recursive: background back to the tree's color, lines back to width 1 without
        /// antialiasing.
        /// </summary>
        private void UnPaintAllNodes(TreeNodeCollection nodeCollection)
        {
            foreach (System.Windows.Forms.TreeNode node in nodeCollection)
            {
                node.BackColor = m_dataTree.BackColor;
                if (ControlDataTree.GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                {
                    ((WaveformPlot)node.Tag).LineWidth = 1;
                    ((WaveformPlot)node.Tag).AntiAliased = false;
                }
                else if (ControlDataTree.GetNodeType(node) == SignalTreeNodeType.CURSOR)
                {
                    ((XYCursor)node.Tag).LineWidth = 1;
                }
                UnPaintAllNodes(node.Nodes);
            }
        }

        /// <summary>
        /// Exactly one selected node is needed; any other count clears the property grid.
        /// </summary>
        public void LoadSelectedTreeNodeProperties()
        {
            if (m_dataTree.SelectedNodes.Count == 1)
            {
                System.Windows.Forms.TreeNode node = m_dataTree.SelectedNodes[0];
                SignalTreeNodeType type = ControlDataTree.GetNodeType(node);
                if (type == SignalTreeNodeType.WAVEFORM)
                {
                    // Settings decide the view in a fixed order: NuDMA first, then AFM, then the
                    // plain plot view.
                    if (HasNuDMASettings(node.Name))
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewNuDMAPlot(node, this));
                    else if (HasAFMSettings(node.Name))
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewNanoTAVestaPlot(node, this));
                    else
                        Program.LoadObjectIntoPropertyEditor(new PropertyViewNanoTAPlot(node, this));
                }
                else if (type == SignalTreeNodeType.CURSOR)
                    Program.LoadObjectIntoPropertyEditor(new PropertyViewNanoTACursor((XYCursor)node.Tag));
                else Program.ClearPropertyEditor();
            }
            else Program.ClearPropertyEditor();
        }

        //Selects proper property view based upon whether or not IR parameters are attached
        private HeightMapPropertyView SelectPropertyView(PlotObjectHeightMap obj)
        {
            // Tag names are checked in a fixed order and the first match wins: a map tagged with
            // both KPFMFrequency and IRWavenumber gets the KPFM view.
            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "LCRPeakTrackEnabled")) != null)
                return new LCRHeightMapPropertyView(obj);

            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "KPFMFrequency")) != null)
                return new KPFMHeightMapPropertyView(obj);

	        if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "CAFMEnabled")) != null)
                return new CAFMHeightMapPropertyView(obj);

            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "IRWavenumber")) != null)
                return new IRHeightMapPropertyView(obj);

            if (obj.Tags.FirstOrDefault(tag => string.Equals(tag.Name, "SNOMWavenumber")) != null)
                return new SNOMHeightMapPropertyView(obj);

            // A map with none of the known tags gets the generic view.
            return new HeightMapPropertyView(obj);
        }

        /// <summary>
        /// Recomputes plot, cursor, axis and marker visibility from the whole tree. Nothing happens
        /// during acquisition, array mode or a bulk show or hide, and every Y axis is hidden first
        /// so only axes used by visible curves come back.
        /// </summary>
        private void UpdateTreeVisibility()
        {
            // AcquisitionMode stays set from HideAllForAquisition until EnableControls clears it.
            if (AcquisitionMode)
                return; //while we are acquiring, don't deal with visibility;

            if (m_rtManager.ArrayMode)
                return;

            if (isShowingOrHiding)
                return;

            m_graph.BeginUpdate();
            foreach (YAxis axis in m_graph.YAxes)
            {
                // The calibration fit axis is never hidden here.
                if(axis != m_calibrationFitPlot.YAxis)
                {
                    axis.Visible = false;
                }
            }

            // Axes are collected and autoscaled once each after the pass, rather than once per
            // curve.
            List<Axis> axesToUpdate = new List<Axis>();

            foreach (System.Windows.Forms.TreeNode scanNode in m_dataTree.Nodes)
                UpdateNodeVisibility(scanNode, scanNode.Checked, axesToUpdate);

            // Distinct avoids rescaling an axis shared by several curves more than once.
            foreach( var axis in axesToUpdate.Distinct())
                AutoScaleAxis(axis);

            m_graph.EndUpdate();
        }

        /// <summary>
        /// Applies visibility to a node and its subtree; visible is the check state of the path
        /// above. When no axis list is given the axes are autoscaled right away.
        /// </summary>
        private void UpdateNodeVisibility(TreeNode node, bool visible, List<Axis> axes = null)
        {
            bool visible2 = node.Checked && visible;
            SignalTreeNodeType nodeType = GetNodeType(node);
            if (nodeType == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                // A curve is drawn only if checked, its path is visible and its channel passes the
                // visibility filter.
                plot.Visible = node.Checked && visible && m_ctrlChannelVisibility.IsChannelVisible((string)plot.Tag);
                visible2 = plot.Visible;
                // An axis is only ever turned on here; it is turned off in UpdateTreeVisibility or
                // HideAllForAquisition.
                plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                // Axes are collected whenever the path is visible, even when the channel filter
                // hides the plot itself.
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
                // The marker also needs the channel's marker visibility on.
                m_map.ShowMarker(node.Name, plot.Visible && m_ctrlChannelVisibility.IsChannelMarkerVisible((string)plot.Tag));
            }
            else if (nodeType == SignalTreeNodeType.CURSOR)
            {
                ((XYCursor)node.Tag).Visible = node.Checked && visible;
            }

            //Update appearance since it "looks" more complicated to determine which other signals are on the same axis
            if (visible2)
            {
                // Hidden nodes are shown in light gray in the tree.
                node.ForeColor = m_dataTree.ForeColor;
            } else
            {
                node.ForeColor = Color.LightGray;
            }

            // Children receive the path state, not the filter result, so a cursor stays visible
            // when only its curve's channel is hidden.
            foreach (TreeNode child in node.Nodes)
                UpdateNodeVisibility(child, visible && child.Checked, axes);
        }

        /// <summary>
        /// Depth-first: removes all plots and cursors under the node from the graph, and the
        /// markers of its waveforms.
        /// </summary>
        private void RemoveNodeGraphItems(TreeNode node)
        {
            foreach (System.Windows.Forms.TreeNode childNode in node.Nodes)
                RemoveNodeGraphItems(childNode);

            SignalTreeNodeType type = GetNodeType(node);

            if (type == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                m_graph.Plots.Remove(plot);

                RemoveScanMarker(node.Name);
            }
            else if (type == SignalTreeNodeType.CURSOR)
            {
                XYCursor cursor = (XYCursor)node.Tag;
                m_graph.Cursors.Remove(cursor);
            }
        }

        /// <summary>
        /// Removes graph items first and then the node itself, and drops it from both clipboard
        /// lists so a later paste cannot bring it back.
        /// </summary>
        private void RemoveNode(TreeNode node)
        {
            Dirty = true;
            RemoveNodeGraphItems(node);
            // Contains is checked before each Remove.
            if (m_copyNodes.Contains(node))
                m_copyNodes.Remove(node);
            if (m_cutNodes.Contains(node))
                m_cutNodes.Remove(node);
            node.Remove();
        }

        /// <summary>
        /// Follows Parent links up to the root-level ancestor.
        /// </summary>
        private TreeNode RootNode(TreeNode node)
        {
            if (node.Parent == null) return node;
            else return RootNode(node.Parent);
        }

        /// <summary>
        /// True only when the node and every ancestor are checked.
        /// </summary>
        private bool NodePathVisible(TreeNode node)
        {
            if (!node.Checked) return false;
            else if (node.Parent != null) return NodePathVisible(node.Parent);
            else return node.Checked;
        }

        /// <summary>
        /// Group name and visibility come from the file; the GUID is always new.
        /// </summary>
        public TreeNode CreateGroupNode(Lorvovia.AXD.Group group)
        {
            return new System.Windows.Forms.TreeNode(group.Name, 0, 0) { Name = System.Guid.NewGuid().ToString(), Checked = group.Visible ? true : false };
        }

        /// <summary>
        /// Rebuilds a curve from a saved waveform. Point count and X step are derived from the
        /// saved ramp's data rate, start, end and ramp rate; ramp and calibration are registered
        /// under the node Name, and a map marker is added when AFM settings for that name exist.
        /// </summary>
        public TreeNode CreateWaveformNode(Waveform waveform)
        {

            Ramp ramp = waveform.Ramp;
            // The variable start holds the ramp's End value and end holds its Start value; all
            // later arithmetic uses them that way round.
            DataValue dataRate = new DataValue(ramp.DataRate, 0, 4294967295);
            DataValue start = new DataValue(ramp.End, -4294967295, 4294967295);
            // A ramp with no Start gets one built from the waveform's start value and the End
            // value's units.
            if (ramp.Start == null) ramp.Start = (waveform.Start) + " " + start.Units;
            DataValue end = new DataValue(ramp.Start, -4294967295, 4294967295);
            DataValue rampRate = new DataValue(ramp.RampUpRate, -4294967295, 4294967295);
            // A zero waveform start is replaced by the ramp's start value.
            if (waveform.Start == 0)
                waveform.Start = end.Value;

            //---Get ramps and calibrations from waveform
            Ramps.Add(ramp);
            // A calibration is registered only when a fit type is present and is not "none" in any
            // letter case.
            if (waveform.Calibration != null && waveform.Calibration.FitType != null)
            {
                if (waveform.Calibration.FitType.ToLower() != "none")
                {
                    Calibrations.Add(waveform.Calibration);
                }
            }
            //---

            //Create a new scan waveform
            int rampsize = (int)((dataRate.Value * (start.Value - end.Value)) / (rampRate.Value));
            WaveformPlot plot = new WaveformPlot();
            m_graph.Plots.Add(plot);
            // Data with a computed size below 1 is refused; without data, the plot gets a history
            // of 1.
            if(waveform.Samples != null && rampsize < 1)
                throw new ArgumentOutOfRangeException("Rampsize is less or equal than 0.");
            // Without samples the curve stays empty, so a history of 1 is enough.
            if ((waveform.Samples == null) && (rampsize < 1))
            {
                plot.HistoryCapacity = 1;
            }
            else
            {
                plot.HistoryCapacity = rampsize;
            }
            plot.ClearData();

            plot.DefaultStart = waveform.Start;
            // Step = ramp rate / data rate. With 100 pt/s, ramp Start 1 V, End 5 V and 0.5 V/s:
            // size is 100 × (5 − 1) / 0.5 = 800 points and step 0.5 / 100 = 0.005 V, which covers
            // the 4 V span.
            plot.DefaultIncrement = rampRate.Value / dataRate.Value;
            // X range runs from the ramp's Start value to its End value.
            plot.XAxis.Range = new Range(end.Value, start.Value);
            plot.Tag = waveform.DataChannel;

            //Set view
            try
            {
                // A bad color or style name stops the remaining style settings and keeps the
                // plot's defaults.
                plot.LineColor = Lorvovia.Data.DataChannel.ColorFromString(waveform.View.Color);
                plot.LineStyle = (LineStyle)LineStyle.Parse(typeof(LineStyle), waveform.View.Style);
                plot.LineWidth = waveform.View.Width;
                plot.PointColor = Lorvovia.Data.DataChannel.ColorFromString(waveform.View.PointColor);
                plot.PointStyle = (PointStyle)PointStyle.Parse(typeof(PointStyle), waveform.View.PointStyle);
                plot.PointSize = new Size(waveform.View.PointWidth, waveform.View.PointHeight);
            }
            catch { }

            // Curves with the same label share one Y axis.
            plot.YAxis = ObtainYAxis(waveform.DataChannel);
            plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;

            //---Add to plot
            if (waveform.Samples != null && waveform.Samples.Length > 0)
            {
                plot.PlotY(waveform.Samples);
            }

            TreeNode node = new TreeNode(waveform.Name, 1, 1);
            node.Tag = plot;
            node.Checked = waveform.Visible ? true : false;

            // The saved ID keeps links to AFM and NuDMA settings; a missing ID gets a new GUID.
            if (waveform.ID.Length > 0)
                node.Name = waveform.ID;
            else node.Name = System.Guid.NewGuid().ToString();

            ramp.ID = node.Name;
            // The same ramp object is added again after taking the node Name as its ID.
            Ramps.Add(ramp);

            // The marker needs the location stored in the AFM settings loaded earlier.
            if (HasAFMSettings(ramp.ID))
            {
                AddScanMarker(ramp.ID, plot.LineColor);
            }

            return node;
        }

        /// <summary>
        /// Adds one live curve for a channel to a new scan, sizes its buffer for the whole ramp and
        /// stores the ramp, calibration and, when the hardware is up, AFM and NuDMA snapshots under
        /// a new GUID.
        /// </summary>
        private TreeNode AddScanSignal(TreeNode scanNode, RampParameters rampParams, DataChannel channel)
        {
            // Points = data rate × span / heat rate: 1000 pt/s over 25 to 325 at 10 per second
            // gives 30000.
            double rampsize = ((double)rampParams.DataRate * (rampParams.EndTemp - rampParams.StartTemp)) / rampParams.HeatRate;
            double datarate = rampsize / (rampParams.EndTemp - rampParams.StartTemp);
            int plotIndex = m_graph.Plots.Add(new WaveformPlot());
            // Rounded half up, with at least 1: 30000 stays 30000 and 0.3 becomes 1.
            m_graph.Plots[plotIndex].HistoryCapacity = rampsize + 0.5 > 1 ? (int)(rampsize + 0.5) : 1;
            m_graph.Plots[plotIndex].ClearData();
            m_graph.Plots[plotIndex].DefaultStart = rampParams.StartTemp;
            // The step simplifies to heat rate / data rate: 10 / 1000 = 0.01 per point.
            m_graph.Plots[plotIndex].DefaultIncrement = (1 / datarate);
            m_graph.Plots[plotIndex].XAxis.Range = new Range(rampParams.StartTemp, rampParams.EndTemp);
            m_graph.Plots[plotIndex].LineColor = channel.LineColor;
            m_graph.Plots[plotIndex].Tag = channel.DataSignal;

            if (channel.LineType == Lorvovia.Data.LineType.DASH)
                m_graph.Plots[plotIndex].LineStyle = LineStyle.Dash;
            else if (channel.LineType == Lorvovia.Data.LineType.DOT)
                m_graph.Plots[plotIndex].LineStyle = LineStyle.Dot;

            // Curves from the same signal share an axis.
            m_graph.Plots[plotIndex].YAxis = ObtainYAxis(channel);
            m_graph.Plots[plotIndex].YAxis.Visible = m_graph.Plots[plotIndex].YAxis.Visible || m_graph.Plots[plotIndex].Visible;

            // Label is the channel label followed by the scan number.
            TreeNode node = new TreeNode(channel.Label + " " + m_currentScanIndex, 1, 1);
            node.Tag = m_graph.Plots[plotIndex];
            node.Checked = true;
            node.Name = System.Guid.NewGuid().ToString();
            scanNode.Nodes.Add(node);

            // The calibration stored is the manager's current one, and only when its type is not
            // NONE.
            AddRamp(rampParams, node.Name);
            AddCalibration(node.Name);

            // AFM settings snapshot the live AFM state and the marker sits at the probe location.
            if (m_rtManagerAFM.IsInitialized())
            {
                AddAFMSetting(node.Name);
                AddScanMarker(node.Name, channel.LineColor);
            }

            // NuDMA settings are captured only in NuDMA acquisition mode.
            if (m_rtManager.IsInitialized() && DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
                AddNuDMASettings(node.Name);

            // Registers the channel with the visibility control so it can be filtered.
            m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);

            return node;
        }

        /// <summary>
        /// Hides existing curves, adds a root scan with one child per enabled channel and makes it
        /// the target for incoming packets.
        /// </summary>
        private TreeNode CreateNewScan(RampParameters rampParams)
        {
            HideAllForAquisition();
            // A single Y axis with no caption is dropped before new axes are created.
            if ((m_graph.YAxes.Count == 1) && (m_graph.YAxes[0].Caption.Length == 0))
                m_graph.YAxes.Clear();

            TreeNode scanNode = new TreeNode(CreateNewScanGroupLabel(), 0, 0);
            scanNode.Name = System.Guid.NewGuid().ToString();
            m_dataTree.Nodes.Add(scanNode);
            scanNode.Checked = true;

            // Only the first four channels are checked, and only enabled ones get a child, in
            // channel order; the packet handler finds a channel's curve by position among these
            // children.
            for (int i = 0; i < 4; i++)
                if (m_rtManager.Channel[i].Enabled)
                    AddScanSignal(scanNode, rampParams, m_rtManager.Channel[i]);

            scanNode.Expand();
            Dirty = true;
            // The new scan is selected and stored as the current scan node for RxDataPacket.
            m_dataTree.SelectedNode = scanNode;
            return m_currentScanNode = scanNode;
        }

        /// <summary>
        /// Rebuilds the graph from the tree: plots, Y axes and cursors are cleared, then each curve
        /// under a root scan is added back with a fresh axis and its cursors relinked. Curves
        /// placed at the root are not re-added.
        /// </summary>
        private void ReloadScans()
        {
            m_graph.BeginUpdate();
            UnPaintAllNodes();
            m_dataTree.SelectedNodes.Clear();
            m_graph.Plots.Clear();
            m_graph.YAxes.Clear();
            m_graph.Cursors.Clear();

            // The grid reload runs inside this loop, once per root node while the Data tab is
            // showing.
            foreach (System.Windows.Forms.TreeNode scanNode in m_dataTree.Nodes)
            {
                for (int i = 0; i < scanNode.Nodes.Count; i++)
                    if (GetNodeType(scanNode.Nodes[i]) == SignalTreeNodeType.WAVEFORM)
                    {
                        TreeNode plotNode = scanNode.Nodes[i];
                        WaveformPlot plot = (WaveformPlot)plotNode.Tag;
                        // Curve visibility here follows only the tree check path, not the channel
                        // filter.
                        plot.Visible = NodePathVisible(plotNode);
                        // Axes were cleared above, so ObtainYAxis creates one per label again.
                        plot.YAxis = ObtainYAxis((string)plot.Tag);
                        plot.YAxis.Visible = plot.YAxis.Visible || plot.Visible;
                        m_graph.Plots.Add(plot);
                        foreach (System.Windows.Forms.TreeNode cursorNode in scanNode.Nodes[i].Nodes)
                            if (GetNodeType(cursorNode) == SignalTreeNodeType.CURSOR)
                            {
                                XYCursor cursor = (XYCursor)cursorNode.Tag;
                                // Cursors are rebound to the plot object of their parent waveform.
                                cursor.Plot = plot;
                                cursor.Visible = NodePathVisible(cursorNode);
                                m_graph.Cursors.Add(cursor);
                            }

                    }
                // The grid is refreshed only when the Data tab is showing.
                if (m_tabControl.SelectedIndex == 1)
                    LoadDataGridData();
            }

            // The calibration fit curve is added back while visible, on a Temperature axis.
            if(m_calibrationFitPlot.Visible)
            {
                m_graph.Plots.Add(m_calibrationFitPlot);
                m_calibrationFitPlot.YAxis = ObtainYAxis("Temperature");            
            }
            m_graph.EndUpdate();
        }

        /// <summary>
        /// Returns the graph's axis whose caption equals the signal label, or creates one; curves
        /// with the same label therefore share an axis.
        /// </summary>
        private YAxis ObtainYAxis(string dataSignal)
        {
            string label = DSLabel(dataSignal);
            foreach (YAxis axis in m_graph.YAxes)
                if (axis.Caption == label )
                    return axis;

            // New axes start hidden until a visible curve turns them on.
            YAxis newAxis = new YAxis();
            newAxis.Caption = label;
            newAxis.Visible = false;
            newAxis.BaseLineVisible = true;
            m_graph.YAxes.Add(newAxis);
            return newAxis;
        }

        private YAxis ObtainYAxis(Lorvovia.Data.DataChannel channel)
        {
            return ObtainYAxis(channel.DataSignal);
        }

        /// <summary>
        /// In rectangle-zoom mode nothing changes, keeping the user's zoom; otherwise the mode is
        /// set to Fixed and then back to AutoScaleExpandOnly, so the assignment never repeats the
        /// current mode.
        /// </summary>
        private void AutoScaleAxis(Axis axis)
        {
            if (m_graph.InteractionModeDefault != GraphDefaultInteractionMode.RectangleZoom)
            {
                axis.Mode = AxisMode.Fixed;
                axis.Mode = AxisMode.AutoScaleExpandOnly;
            }
        }

        /// <summary>
        /// Label lookup in order: a realtime channel with that signal, the manager's channel label,
        /// then the AFM manager. A channel labelled "Heater" with units "C" gives "Heater (C)".
        /// </summary>
        private string DSLabel(string dataSignal, bool bUnits = true)
        {
            int numChan = m_rtManager.Channel.Length;
            for (int chan = 0; chan < numChan; chan++)
            {
                if (m_rtManager.Channel[chan].DataSignal == dataSignal)
                {
                    // Uncalibrated, the heating signal is shown in volts whatever its channel
                    // units are.
                    if (("Vheat" == dataSignal) && !Calibrated)
                    {
                        return m_rtManager.Channel[chan].Label + (bUnits ? " (V)" : "");
                    }
                    return m_rtManager.Channel[chan].Label + (bUnits ? " (" + m_rtManager.Channel[chan].Units + ")" : "");
                }
            }

            // The manager returns the signal itself when it has no label, which is what the
            // comparison detects.
            String returnString = m_rtManager.ChannelLabel(dataSignal);
            if (returnString != dataSignal)
            {
                return returnString + (bUnits ? " (" + m_rtManager.ChannelUnits(dataSignal) + ")" : "");
            }

            // Signals unknown to the realtime manager fall through to the AFM manager.
            return m_rtManagerAFM.DSLabel(dataSignal, bUnits);
        }

        /// <summary>
        /// Pre-increments the counter: from 0 the first label is the acquisition title followed by
        /// " 1".
        /// </summary>
        private String CreateNewScanGroupLabel()
        {
            m_currentScanIndex++;
            return m_rtManager.AcquisitionTitle + " " + m_currentScanIndex;
        }

        /// <summary>
        /// Puts the view into acquisition state: AcquisitionMode blocks UpdateTreeVisibility, the
        /// tree is disabled, and every curve, axis and cursor is hidden until EnableControls.
        /// </summary>
        private void HideAllForAquisition()
        {
            AcquisitionMode = true;
            m_dataTree.Enabled = false;
            foreach (TreeNode node in m_dataTree.Nodes)
                HideAllForAquisition(node);
        }

        /// <summary>
        /// Recursive: plots and their axes are hidden and the axes autoscaled, cursors hidden, and
        /// every node grayed out.
        /// </summary>
        private void HideAllForAquisition(TreeNode node)
        {
            SignalTreeNodeType type = GetNodeType(node);
            if (type == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                plot.Visible = false;

                plot.YAxis.Visible = false;
                AutoScaleAxis(plot.YAxis);
            }
            else if (type == SignalTreeNodeType.CURSOR)
            {
                ((XYCursor)node.Tag).Visible = false;
            }
            node.ForeColor = Color.LightGray;
            foreach (TreeNode childNode in node.Nodes)
                HideAllForAquisition(childNode);
        }

        /// <summary>
        /// First checked signal of any scan; the scan's own check is not considered.
        /// </summary>
        private TreeNode GetFirstVisibleScanSignal()
        {
            foreach (TreeNode scanNode in m_dataTree.Nodes)
                foreach (TreeNode signalNode in scanNode.Nodes)
                    if (signalNode.Checked)
                        return signalNode;
            return null;
        }

        /// <summary>
        /// Last checked signal whose scan is also checked.
        /// </summary>
        private TreeNode GetLastVisibleScanSignal()
        {
            TreeNode lastSignal = null;

            foreach (TreeNode scanNode in m_dataTree.Nodes)
                foreach (TreeNode signalNode in scanNode.Nodes)
                    if (signalNode.Checked && scanNode.Checked)
                        lastSignal = signalNode;

            return lastSignal;
        }

        /// <summary>
        /// Same as above, limited to waveforms whose data signal equals type.
        /// </summary>
        private TreeNode GetLastVisibleScanSignal(string type)
        {
            TreeNode lastSignal = null;

            foreach (TreeNode scanNode in m_dataTree.Nodes)
                foreach (TreeNode signalNode in scanNode.Nodes)
                    if (signalNode.Checked && scanNode.Checked &&
                        GetNodeType(signalNode) == SignalTreeNodeType.WAVEFORM && (string)((WaveformPlot)(signalNode.Tag)).Tag == type)
                        lastSignal = signalNode;

            return lastSignal;
        }

        /// <summary>
        /// Searches the whole tree depth-first for the node whose Name matches, starting at the
        /// first root.
        /// </summary>
        private TreeNode NodeByReference(string guid)
        {
            if (m_dataTree.Nodes.Count == 0)
                return null;
            return NodeByReference(m_dataTree.Nodes[0], guid);
        }
        /// <summary>
        /// Checks the node, then its children through FirstNode, then its following siblings
        /// through NextNode, which covers every root as well.
        /// </summary>
        private TreeNode NodeByReference(TreeNode curNode, string guid)
        {
            if (curNode == null)
                return null;
            if (curNode.Name == guid)
                return curNode;
           
            // Children are searched before siblings.
            TreeNode ret = NodeByReference(curNode.FirstNode, guid);
            if (ret == null)
                return NodeByReference(curNode.NextNode, guid);
            return ret;
        }

        /// <summary>
        /// Matches by plot identity: the waveform node whose Tag is this same plot object.
        /// </summary>
        private TreeNode NodeByPlot(WaveformPlot plot)
        {
            foreach (TreeNode root in m_dataTree.Nodes)
            {
                TreeNode theNode = NodeByPlot(root, plot);
                if (theNode != null)
                    return theNode;
            }
            return null;
        }
        /// <summary>
        /// Depth-first; the first matching waveform node is returned.
        /// </summary>
        private TreeNode NodeByPlot(TreeNode curNode, WaveformPlot plot)
        {
            if (curNode != null &&
                GetNodeType(curNode) == SignalTreeNodeType.WAVEFORM &&
                curNode.Tag == plot)
                return curNode;
            else
            {
                foreach (TreeNode childNode in curNode.Nodes)
                {
                    TreeNode theNode = NodeByPlot(childNode, plot);
                    if (theNode != null)
                        return theNode;
                }
                return null;
            }
        }
        /// <summary>
        /// Same search for the cursor node whose Tag is the given cursor.
        /// </summary>
        private TreeNode NodeByCursor(XYCursor cursor)
        {
            foreach (TreeNode root in m_dataTree.Nodes)
            {
                TreeNode theNode = NodeByCursor(root, cursor);
                if (theNode != null)
                    return theNode;
            }
            return null;
        }
        private TreeNode NodeByCursor(TreeNode curNode, XYCursor cursor)
        {
            if (curNode != null &&
                GetNodeType(curNode) == SignalTreeNodeType.CURSOR &&
                curNode.Tag == cursor)
                return curNode;
            else
            {
                foreach (TreeNode childNode in curNode.Nodes)
                {
                    TreeNode theNode = NodeByCursor(childNode, cursor);
                    if (theNode != null)
                        return theNode;
                }
                return null;
            }
        }
        /// <summary>
        /// Follows LastNode down to the deepest last descendant; a node with no children returns
        /// itself.
        /// </summary>
        private System.Windows.Forms.TreeNode LastLeaf(System.Windows.Forms.TreeNode node)
        {
            System.Windows.Forms.TreeNode first = node;
            while (first.LastNode != null)
                first = first.LastNode;
            if (first != node)
            {
                System.Windows.Forms.TreeNode next = first;
                while (next.NextNode != null)
                    next = next.NextNode;
                return next;
            }
            else
                return first;
        }


        /// <summary>
        /// Duplicates within this document, reading settings from this document too.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode)
        {
            return DuplicateNode(srcNode, this);
        }

        /// <summary>
        /// Deep copy of one node and its subtree, returned detached; settings are read from srcDoc
        /// by the old names.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, DocNanoTA srcDoc)
        {
            SignalTreeNodeType nodeType = GetNodeType(srcNode);
            switch (nodeType)
            {
                case SignalTreeNodeType.SCAN:
                    TreeNode newScanNode = DuplicateScan(srcNode);
                    // The copy is detached so the three-argument overload can attach it where it
                    // belongs.
                    newScanNode.Remove();
                    foreach (System.Windows.Forms.TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newScanNode, srcDoc);
                    return newScanNode;
                case SignalTreeNodeType.WAVEFORM:
                    TreeNode newPlotNode = DuplicateScanSignal(srcNode, srcDoc);
                    newPlotNode.Remove();
                    foreach (System.Windows.Forms.TreeNode childNode in srcNode.Nodes)
                        DuplicateNode(childNode, newPlotNode, srcDoc);
                    return newPlotNode;
                case SignalTreeNodeType.CURSOR:
                    TreeNode newCursorNode = DuplicateCursor(srcNode, srcDoc);
                    newCursorNode.Remove();
                    return newCursorNode;

                // Other node types cannot be duplicated and give null.
                default:
                    return null;

            }
        }

        /// <summary>
        /// Duplicates srcNode and attaches the copy under destNode, or at the root when destNode is
        /// null.
        /// </summary>
        private TreeNode DuplicateNode(TreeNode srcNode, TreeNode destNode, DocNanoTA srcDoc)
        {
            TreeNode dupNode = DuplicateNode(srcNode, srcDoc);
            SignalTreeNodeType dupNodeType = GetNodeType(dupNode);
            SignalTreeNodeType destNodeType = GetNodeType(destNode);

            // A copied cursor is added to this graph and bound to the target waveform's plot.
            if (dupNodeType == SignalTreeNodeType.CURSOR && destNodeType == SignalTreeNodeType.WAVEFORM)
            {
                Graph.Cursors.Add((XYCursor)dupNode.Tag);
                ((XYCursor)dupNode.Tag).Plot = (WaveformPlot)destNode.Tag;
            }
            if (dupNodeType == SignalTreeNodeType.WAVEFORM)
            {
                // The channel comes from the source plot's data signal and is registered for
                // visibility filtering.
                DataChannel channel = m_rtManager.GetChannel((string)(((WaveformPlot)srcNode.Tag)).Tag);
                m_ctrlChannelVisibility.AddChannel(channel.Label, channel.DataSignal, channel.LineColor);
            }

            // A null destination makes the copy a root node.
            if (destNode == null)
                m_dataTree.Nodes.Add(dupNode);
            else destNode.Nodes.Add(dupNode);
            return dupNode;
        }

        /// <summary>
        /// Copies only name and check state with a new GUID; DuplicateNode adds the children.
        /// </summary>
        private TreeNode DuplicateScan(TreeNode scanNode)
        {
            if (GetNodeType(scanNode) == SignalTreeNodeType.SCAN)
                return new TreeNode(scanNode.Text, 0, 0) { Name = System.Guid.NewGuid().ToString(), Checked = scanNode.Checked };
            else return null;
        }

        private TreeNode DuplicateScanSignal(TreeNode plotNode)
        {
            return DuplicateScanSignal(plotNode, this);
        }

        /// <summary>
        /// Clones a waveform node and its plot under a new GUID, adds the plot to this graph and
        /// copies ramp, calibration, AFM and NuDMA entries from srcDoc onto the new name.
        /// </summary>
        private TreeNode DuplicateScanSignal(TreeNode plotNode, DocNanoTA srcDoc)
        {
            if (GetNodeType(plotNode) == SignalTreeNodeType.WAVEFORM)
            {
                // TreeNode.Clone copies the child nodes too.
                TreeNode newPlotNode = (TreeNode)plotNode.Clone();
                // Children are removed so cursors can be duplicated separately with their own plot
                // binding.
                newPlotNode.Nodes.Clear();
                newPlotNode.Tag = ((WaveformPlot)plotNode.Tag).Clone();
                newPlotNode.Name = System.Guid.NewGuid().ToString();
                ((WaveformPlot)newPlotNode.Tag).Tag = (string)((WaveformPlot)plotNode.Tag).Tag;
                ((WaveformPlot)newPlotNode.Tag).YAxis = ObtainYAxis((string)((WaveformPlot)plotNode.Tag).Tag);
                // The cloned plot is given this graph's axis for its signal before it is added to
                // the graph.
                m_graph.Plots.Add((WaveformPlot)newPlotNode.Tag);

                // Settings are looked up in the source document under the old node name and stored
                // here under the new one.
                Ramp rampSrc = srcDoc.GetRamp(plotNode.Name);
                if (rampSrc != null)
                    AddRamp(rampSrc, newPlotNode.Name);

                Calibration calibSrc = srcDoc.GetCalibration(plotNode.Name);
                if (calibSrc != null)
                    AddCalibration(calibSrc, newPlotNode.Name);

                // AFM settings are duplicated and re-keyed.
                AXDNanoTAAFMSettings afmSettingsSrc = srcDoc.GetAFMSettings(plotNode.Name);
                if (afmSettingsSrc != null)
                {
                    AXDNanoTAAFMSettings afmNodeSettings = afmSettingsSrc.Duplicate();
                    afmNodeSettings.ID = newPlotNode.Name;
                    AFMSettings.Add(afmNodeSettings);

                    // A map marker is added only when copying within the same document.
                    if (this == srcDoc)
                        AddScanMarker(newPlotNode.Name, ((WaveformPlot)plotNode.Tag).LineColor);
                }

                // NuDMA settings are cloned and re-keyed the same way.
                AnalysisStudio.Sweep.AXDNuDMASettings nudmaSettings = srcDoc.GetNuDMASettings(plotNode.Name);
                if (nudmaSettings != null)
                {
                    AXDNuDMASettings nudmaNodeSettings = nudmaSettings.Clone() as AXDNuDMASettings;
                    nudmaNodeSettings.ID = newPlotNode.Name;
                    NuDMASettings.Add(nudmaNodeSettings);
                }

                return newPlotNode;
            }
            else return null;
        }

        private TreeNode DuplicateCursor(TreeNode cursorNode)
        {
            return DuplicateCursor(cursorNode, this);
        }

        /// <summary>
        /// Clones the node and its cursor, then removes the clone from the source graph's cursor
        /// list; the caller adds it to this graph and binds it to the target plot.
        /// </summary>
        private TreeNode DuplicateCursor(TreeNode cursorNode, DocNanoTA srcDoc)
        {
            TreeNode newCursorNode = (TreeNode)cursorNode.Clone();
            newCursorNode.Tag = ((XYCursor)cursorNode.Tag).Clone();
            // The clone leaves the source graph so only the target graph holds it.
            srcDoc.Graph.Cursors.Remove((XYCursor)newCursorNode.Tag);
            return newCursorNode;
        }

        /// <summary>
        /// Places the marker at the stored AFM location, or at a default settings location when
        /// none exist.
        /// </summary>
        private void AddScanMarker(string waveformID, Color color)
        {
            AXDNanoTAAFMSettings afmSettings = GetAFMSettings(waveformID);
            if (afmSettings == null)
                afmSettings = new AXDNanoTAAFMSettings();
            //add the marker object
            m_map.AddMarker(waveformID, afmSettings.Location, color);
        }

        private void RemoveScanMarker(string waveformID)
        {
            m_map.RemoveMarker(waveformID);
        }
        private void HideAllMarkers()
        {
            m_map.HideAllMarkers();
        }
        /// <summary>
        /// Shows each curve's marker only when its tree path is checked and its channel's markers
        /// are visible.
        /// </summary>
        private void UpdateMarkerVisibility()
        {
            foreach (System.Windows.Forms.TreeNode scanNode in m_dataTree.Nodes)
                UpdateMarkerVisibility(scanNode);
        }
        private void UpdateMarkerVisibility(System.Windows.Forms.TreeNode node)
        {
            if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
            {
                WaveformPlot plot = (WaveformPlot)node.Tag;
                // Unlike UpdateNodeVisibility, the channel's curve filter is not checked here.
                m_map.SetMarkerVisible(node.Name, NodePathVisible(node) && m_ctrlChannelVisibility.IsChannelMarkerVisible((string)plot.Tag));
            }
            foreach (System.Windows.Forms.TreeNode childNode in node.Nodes)
                UpdateMarkerVisibility(childNode);
        }

        /// <summary>
        /// Adds one X column, titled Temperature or Voltage by calibration state, and one data
        /// column titled with the curve's label, both tagged with the curve's node Name.
        /// </summary>
        private void AddDataGridColumnPair(string id, string label)
        {
            Dirty = true;
            string header = Calibrated ? "Temperature" : "Voltage";
            // Columns.Add returns the new index, which is used to fetch the column.
            DataGridViewColumn tempColumn = m_dataGrid.Columns[m_dataGrid.Columns.Add(header, header)];
            tempColumn.FillWeight = 1;
            tempColumn.Width = 80;
            tempColumn.Tag = id;

            DataGridViewColumn dataColumn = m_dataGrid.Columns[m_dataGrid.Columns.Add(label, label)];
            dataColumn.FillWeight = 1;
            dataColumn.Width = 80;
            dataColumn.Tag = id;
        }

        /// <summary>
        /// Fills the pair at columns index×2 and index×2+1: Y from the plot, X counted from
        /// DefaultStart in steps of ramp rate / data rate. Start 25, 10 per second, 1000 pt/s gives
        /// 25, 25.01, 25.02.
        /// </summary>
        private void PlotDataGridData(int index, WaveformPlot plot, Ramp ramp)
        {
            double[] yData = plot.GetYData();
            int rowCount = yData.Length;

            // Rows are only ever added, so a longer earlier curve keeps its row count.
            if (rowCount > m_dataGrid.Rows.Count)
                m_dataGrid.Rows.Add(rowCount - m_dataGrid.Rows.Count);

            for (int i = 0; i < rowCount; i++)
                m_dataGrid[index * 2 + 1, i].Value = yData[i];

            // If the ramp is missing or its rates do not parse, the X column stays empty.
            try
            {
                DataValue rampUpRate = new DataValue(ramp.RampUpRate, 0, 4294967295);
                DataValue dataRate = new DataValue(ramp.DataRate, 0, 4294967295);

                double dT = plot.DefaultStart;
                // Step is ramp rate / data rate, as in CreateWaveformNode.
                double increment = rampUpRate.Value / dataRate.Value;
                for (int i = 0; i < rowCount; i++)
                {
                    m_dataGrid[index * 2, i].Value = dT;
                    dT += increment;
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes selected cells per data column: a run at the start trims leading points and
        /// moves DefaultStart, a run at the end trims trailing points, and an interior run of two
        /// or more cells has its inner points replaced by a straight line between its first and
        /// last values.
        /// </summary>
        private void DeleteSelectedDataGridData()
        {
            Dirty = true;
            try
            {

                // Only odd columns, the data columns, are considered; selected X cells are
                // ignored.
                for (int i = 1; i < m_dataGrid.Columns.Count; i += 2)
                {
                    List<int> indicies = new List<int>();
                    foreach (DataGridViewCell cell in m_dataGrid.SelectedCells)
                    {
                        if (cell.ColumnIndex == i)
                            indicies.Add(cell.RowIndex);
                    }
                    indicies.Sort();

                    // Selected rows 0, 1, 2, 5, 6 and 9 form the runs [0,1,2], [5,6] and [9].
                    List<List<int>> contigiousSegments = new List<List<int>>();
                    List<int> currentSegment = null;
                    // The start value keeps row 0 from counting as continuing an earlier run.
                    int lastSelected = -255;

                    foreach (int index in indicies)
                    {
                        if (index != lastSelected + 1)
                        {
                            currentSegment = new List<int>();
                            contigiousSegments.Add(currentSegment);
                        }
                        currentSegment.Add(index);
                        lastSelected = index;
                    }

                    // The column Tag holds the node Name of the curve shown there.
                    string id = (string)m_dataGrid.Columns[i].Tag;
                    TreeNode node = NodeByReference(id);
                    if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                    {
                        WaveformPlot plot = (WaveformPlot)node.Tag;
                        // The original length is read before any change, so the trailing-run test
                        // uses the unmodified size.
                        int currentPlotSize = plot.GetYData().Length;
                        int offset = 0;

                        foreach (List<int> segment in contigiousSegments)
                        {

                            DataGridViewCell firstCell = m_dataGrid[i, segment[0]];
                            DataGridViewCell lastCell = m_dataGrid[i, segment[segment.Count - 1]];

                            // Removing the first n points records n so later interior edits index
                            // the shortened data correctly.
                            if (firstCell.RowIndex == 0)
                            {
                                offset = segment.Count;
                                double[] originalData = plot.GetYData();
                                if (originalData.Length > segment.Count)
                                {
                                    int lengthAfterDelete = originalData.Length - segment.Count;
                                    double[] newData = new double[lengthAfterDelete];
                                    // The new first point is copied along with the rest, and
                                    // DefaultStart is then taken from the X cell of the first kept
                                    // row.
                                    Buffer.BlockCopy(originalData, segment.Count * sizeof(double), newData, 0, sizeof(double) * lengthAfterDelete);

                                    //Fix plot settings based upon new plot data (assumes other settings were set properly when data was imported)
                                    plot.DefaultStart = Program.Double(m_dataGrid[i - 1, segment.Count].Value.ToString());

                                    plot.PlotY(newData);
                                }
                                else plot.ClearData();
                            }
                            else if (lastCell.RowIndex == currentPlotSize - 1)
                            {
                                // A trailing run just drops that many points from the end.
                                double[] originalData = plot.GetYData();
                                if (originalData.Length > segment.Count)
                                {
                                    int lengthAfterDelete = originalData.Length - segment.Count;
                                    double[] newData = new double[lengthAfterDelete];
                                    Buffer.BlockCopy(originalData, 0, newData, 0, sizeof(double) * lengthAfterDelete);

                                    plot.PlotY(newData);
                                }
                                else plot.ClearData();
                            }
                            else if (firstCell != lastCell)
                            {
                                // A single interior cell is left unchanged; longer runs keep their
                                // end values.
                                double[] yData = plot.GetYData();
                                double yStart = Program.Double(firstCell.Value.ToString());
                                double yEnd = Program.Double(lastCell.Value.ToString());
                                // Rows 5 to 8 holding 2.0 and 8.0 give a step of 6 / 3 = 2, so
                                // rows 6 and 7 become 4 and 6.
                                double increment = (yEnd - yStart) / (lastCell.RowIndex - firstCell.RowIndex);
                                for (int j = firstCell.RowIndex + 1; j < lastCell.RowIndex; j++)
                                {
                                    yStart += increment;
                                    // Positions are shifted back by the count of leading points
                                    // removed.
                                    yData[j - offset] = yStart;
                                }
                                plot.PlotY(yData);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Unable to delete data.");
            }
            // The grid and axes are refreshed even after an error.
            LoadDataGridData();
            UpdateTreeVisibility();
            AutoScaleAxis(m_graph.XAxes[0]);
        }

        /// <summary>
        /// Rebuilds the grid from the current selection: each selected waveform, and each waveform
        /// directly under a selected scan, gets a column pair. It does nothing unless the Data tab
        /// is showing.
        /// </summary>
        private void LoadDataGridData()
        {
            if (m_tabControl.SelectedIndex == 1)
            {
                System.Windows.Forms.Cursor saveCursor = Cursor;
                Cursor = Cursors.WaitCursor;
                //Clear the grid
                m_dataGrid.Columns.Clear();
                m_dataGrid.Rows.Clear();

                //Add & Populate selected waveforms
                int index = 0;
                // index counts curves, so curve k fills columns 2k and 2k+1.
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                {
                    SignalTreeNodeType type = GetNodeType(node);
                    if (type == SignalTreeNodeType.WAVEFORM)
                    {
                        AddDataGridColumnPair(node.Name, node.Text);
                        PlotDataGridData(index++, (WaveformPlot)node.Tag, GetRamp(node.Name));
                    }
                    else if (type == SignalTreeNodeType.SCAN)
                    {
                        // Cursors and nested nodes under a selected scan are not shown.
                        foreach (TreeNode childNode in node.Nodes)
                            if (GetNodeType(childNode) == SignalTreeNodeType.WAVEFORM)
                            {
                                AddDataGridColumnPair(childNode.Name, childNode.Text);
                                PlotDataGridData(index++, (WaveformPlot)childNode.Tag, GetRamp(childNode.Name));
                            }
                    }
                }
                m_dataGrid.Update();
                Cursor = saveCursor;
            }
        }

        private void LoadAllDataGridData()
        {
            LoadAllDataGridData(false);
        }

        /// <summary>
        /// Rebuilds the grid from the whole tree; when ensureVisible is set, only checked nodes
        /// with checked ancestors are shown.
        /// </summary>
        private void LoadAllDataGridData(bool ensureVisible)
        {
            if (m_tabControl.SelectedIndex == 1)
            {
                System.Windows.Forms.Cursor saveCursor = Cursor;
                Cursor = Cursors.WaitCursor;

                //Clear the grid
                m_dataGrid.Columns.Clear();
                m_dataGrid.Rows.Clear();

                //Add & Populate selected waveforms
                foreach (TreeNode node in m_dataTree.Nodes)
                {
                    // An unchecked root hides its whole subtree when ensureVisible is set.
                    if (!ensureVisible || node.Checked)
                    {
                        LoadAllDataGridData(node, ensureVisible);
                    }
                }
                m_dataGrid.Update();
                Cursor = saveCursor;
            }
        }

        /// <summary>
        /// Recurses into every node; an unchecked node stops descent when only visible nodes are
        /// wanted.
        /// </summary>
        private void LoadAllDataGridData(TreeNode curNode, bool ensureVisible)
        {
            foreach (TreeNode node in curNode.Nodes)
            {
                if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                {
                    if (!ensureVisible || node.Checked)
                    {
                        // The curve index comes from the number of existing pairs, read before
                        // this pair is added.
                        int index = m_dataGrid.ColumnCount / 2;
                        AddDataGridColumnPair(node.Name, node.Text);
                        PlotDataGridData(index, (WaveformPlot)node.Tag, GetRamp(node.Name));
                    }
                }

                if (!ensureVisible || node.Checked)
                {
                    LoadAllDataGridData(node, ensureVisible);
                }
            }
        }

        /// <summary>
        /// Converts numeric ramp parameters into unit text, stored under id. One DataValue per unit
        /// kind is reused: start for temperatures and trigger minimum, delay for times, heatRate
        /// for both rates.
        /// </summary>
        protected void AddRamp(RampParameters rampParams, string id)
        {
            Dirty = true;
            Ramp ramp = new Ramp();
            // Bounds are 0 to just under 1e12; the trigger peak delta alone accepts negatives.
            DataValue start = new DataValue("0 " + rampParams.Units, 0, .999999999999e12);
            DataValue delay = new DataValue("0 s", 0, .999999999999e12);
            DataValue heatRate = new DataValue("0 " + rampParams.Units + "/s", 0, .999999999999e12);
            DataValue dataRate = new DataValue("0 pt/s", 0, .999999999999e12);
            DataValue triggerPeakDelta = new DataValue("0 V", -.999999999999e12, .999999999999e12);


            start.Value = rampParams.StartTemp;
            // Reading String after each assignment gives the text for that value in its units.
            ramp.Start = start.String;
            start.Value = rampParams.EndTemp;
            ramp.End = start.String;

            delay.Value = rampParams.Delay;
            ramp.Delay = delay.String;
            delay.Value = rampParams.Hold;
            ramp.Hold = delay.String;
            heatRate.Value = rampParams.HeatRate;
            ramp.RampUpRate = heatRate.String;
            heatRate.Value = rampParams.CoolingRate;
            ramp.RampDownRate = heatRate.String;
            dataRate.Value = rampParams.DataRate;
            ramp.DataRate = dataRate.String;

            ramp.TriggerEnabled = rampParams.TriggerEnabled;
            ramp.TriggerInput = rampParams.TriggerInput;
            // The trigger average time is expressed with a milli prefix.
            delay.Prefix = Prefix.Milli;
            delay.Value = rampParams.TriggerAverageTime;
            ramp.TriggerAverageTime = delay.String;
            start.Value = rampParams.TriggerMinimum;
            ramp.TriggerMinimum = start.String;
            triggerPeakDelta.Value = rampParams.TriggerPeakDelta;
            ramp.TriggerPeakDelta = triggerPeakDelta.String;
            // Ramp time is stored with plain ToString, without units.
            ramp.RampTime = rampParams.RampTime.ToString();
            ramp.ID = id;

            Ramps.Add(ramp);
        }
        /// <summary>
        /// Stores a clone with the new id; null is ignored, so curves may have no ramp.
        /// </summary>
        protected void AddRamp(Ramp ramp, string id)
        {
            if (ramp != null)
            {
                Dirty = true;
                Ramp newRamp = ramp.Clone();
                newRamp.ID = id;
                Ramps.Add(newRamp);
            }
        }
        /// <summary>
        /// Snapshots the calibration manager's current fit when a calibration type is set.
        /// </summary>
        protected void AddCalibration(string id)
        {
            if (m_calManager.Type != CalibrationType.NONE)
            {
                Dirty = true;
                Calibration calibration = m_calManager.ToAXD();
                calibration.ID = id;
                Calibrations.Add(calibration);
            }
        }
        /// <summary>
        /// Copies only file name, fit type and input arrays into a new Calibration under id.
        /// </summary>
        protected void AddCalibration(Calibration calibration, string id)
        {
            if (calibration != null)
            {
                Dirty = true;
                Calibration newCalibration = new Calibration();

                newCalibration.FileName = calibration.FileName;
                newCalibration.FitType = calibration.FitType;
                newCalibration.InputX = calibration.InputX;
                newCalibration.InputY = calibration.InputY;

                newCalibration.ID = id;
                Calibrations.Add(newCalibration);
            }
        }

        /// <summary>
        /// Linear search; the first ramp with the id wins.
        /// </summary>
        public Ramp GetRamp(string id)
        {
            foreach (Ramp ramp in Ramps)
                if (ramp.ID == id)
                    return ramp;
            return null;
        }

        public Calibration GetCalibration(string id)
        {
            foreach (Calibration calibration in Calibrations)
                if (calibration.ID == id)
                    return calibration;
            return null;
        }
        #endregion

        #region "AXD Helper Functions"
        /// <summary>
        /// Conversions between map objects and AXD types are done by the map.
        /// </summary>
        private Lorvovia.AXD.HeightMap PlotHeightMapToAXD(Lorvovia.Plot.PlotObjectHeightMap p3dHeightMap)
        {
            return m_map.PlotHeightMapToAXD(p3dHeightMap);
        }

        private Lorvovia.AXD.Image PlotHeightMapBmpToAXD(PlotObjectHeightMapBmp p3dHeightMap)
        {
            return m_map.PlotHeightMapBmpToAXD(p3dHeightMap);
        }

        private PlotObjectHeightMapBmp AXDImageToPlot(Lorvovia.AXD.Image axdImage)
        {
            return m_map.AXDImageToPlot(axdImage);
        }
        #endregion

        #region AFM/NuDMA Members
        /// <summary>
        /// Linear search by id; null when the curve has no AFM entry.
        /// </summary>
        public AXDNanoTAAFMSettings GetAFMSettings(string id)
        {
            foreach (AXDNanoTAAFMSettings settings in AFMSettings)
                if (settings.ID == id)
                    return settings;
            return null;
        }

        public bool HasAFMSettings(string id)
        {
            foreach (AXDNanoTAAFMSettings settings in AFMSettings)
                if (settings.ID == id)
                    return true;
            return false;
        }

        /// <summary>
        /// Snapshots live AFM and heater state for a curve; an existing entry is kept unchanged and
        /// returned.
        /// </summary>
        public AXDNanoTAAFMSettings AddAFMSetting(string id)
        {
            // Only one entry per id is ever created here.
            if (!HasAFMSettings(id))
            {
                Dirty = true;
                AXDNanoTAAFMSettings settings = new AXDNanoTAAFMSettings();
                settings.ID = id;
                settings.EngageSetpoint = m_rtManagerAFM.EngageSettings.DeltaSetpoint;

                settings.Setpoint = m_rtManagerAFM.Setpoint;

                settings.SettleTime = m_rtManagerAFM.EngageSettings.SettleTime;
                settings.ZFeedbackOn = m_rtManagerAFM.EngageSettings.NanoTA.ScanWithZFeedback;
                settings.WithdrawHeight = m_rtManagerAFM.EngageSettings.Withdraw.Height;
                settings.ACDriveOn = m_rtManagerAFM.Controller.DriveACEnabled;
                settings.ACDriveFreqency = m_rtManagerAFM.Controller.DriveFrequency;
                settings.ACDriveAmplitude = m_rtManagerAFM.Controller.DriveAmplitude;
                settings.AuxDriveOn = m_rtManagerAFM.Controller.AuxDriveACEnabled;
                settings.AuxDriveFrequency = m_rtManagerAFM.Controller.AuxDriveFrequency;
                settings.AuxDriveAmplitude = m_rtManagerAFM.Controller.AuxDriveAmplitude;
                // The heating voltage is recorded as applied; high power mode multiplies it by 4.
                settings.VHeat = m_rtManager.HardwareInterface.HeatingVoltage;
                if (m_rtManager.HighPower4X) settings.VHeat *= 4;
                // With a calibration loaded, the fit value is formatted with up to two decimals,
                // for example 123.456 becomes "123.46 C".
                if (m_calManager.IsCalibrationLoaded)
                    settings.calHeat = string.Format("{0:0.##} C", m_calManager.GetFitValue(settings.VHeat));

                AnalysisStudio.AFM.Location loc = rtDirector.AFM.GetAbsoluteProbeLocation();
                // Probe location is rounded to three decimals.
                settings.Location.X = Math.Round((double)loc.X, 3);
                settings.Location.Y = Math.Round((double)loc.Y, 3);



                AFMSettings.Add(settings);
            }
            // Returns whichever entry now exists for id.
            return GetAFMSettings(id);
        }

        /// <summary>
        /// Linear search by id; null when absent.
        /// </summary>
        public AnalysisStudio.Sweep.AXDNuDMASettings GetNuDMASettings(string id)
        {
            foreach (AnalysisStudio.Sweep.AXDNuDMASettings settings in NuDMASettings)
                if (settings.ID == id)
                    return settings;
            return null;
        }
        public bool HasNuDMASettings(string id)
        {
            return (GetNuDMASettings(id) != null);
        }

        /// <summary>
        /// Captures NuDMA settings from the main form; with no NuDMA manager nothing is added and
        /// null may be returned.
        /// </summary>
        public AnalysisStudio.Sweep.AXDNuDMASettings AddNuDMASettings(string id)
        {
            AnalysisStudio.NuDMA.ManagerRealTimeNuDMA rtManagerNuDMA = rtDirector.NuDMA;
            if (!HasNuDMASettings(id) && rtManagerNuDMA != null)
            {
                AnalysisStudio.Sweep.AXDNuDMASettings settings = new AnalysisStudio.Sweep.AXDNuDMASettings();
                settings.ID = id;
                // The main form fills the settings object passed by reference.
                AnalysisStudio.Program.TheMainForm.CaptureSettings(ref settings);
                NuDMASettings.Add(settings);
            }
            return GetNuDMASettings(id);
        }

        /// <summary>
        /// True when curves or height maps are selected.
        /// </summary>
        public override bool HasSelection()
        {
            return HasCurveSelection || HasHeightMapSelected;
        }

        public bool HasCurveSelection
        {
            get { return m_dataTree.SelectedNodes != null && m_dataTree.SelectedNodes.Count > 0; }
        }

        public override bool HasHeightMapSelected
        {
            get { return m_map.HasHeightMapSelected; }
        }

        public override bool Any1D()
        {
            return (m_dataTree.SelectedNodes.Count > 0);
        }

        public override bool Any2D()
        {
            // Counts the map's selected height maps.
            return (m_map.m_selectedHeightMaps.Count > 0);
        }

        /// <summary>
        /// Total of selected tree nodes and selected height maps.
        /// </summary>
        public override int SelectedCount()
        {
            return m_dataTree.SelectedNodes.Count + m_map.m_selectedHeightMaps.Count;
        }

        #endregion

        #region AFM Capture functions

        /// <summary>
        /// Capture is always allowed for this document.
        /// </summary>
        public override bool CanAFMCapture
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Opens the map panel first so the captured frame is visible.
        /// </summary>
        public override void AFMCapture(bool useLastWholeFrame)
        {
            Dirty = true;
            ShowAFM = true;
            m_map.AFMCapture(useLastWholeFrame);
        }

        public override bool CanVideoCapture
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Resolution follows the video config's full-resolution flag.
        /// </summary>
        public override void VideoCapture()
        {
            Dirty = true;
            ShowAFM = true;
            m_map.VideoCapture(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.IsVideoCaptureAtFullResolution);
        }

        public override void VideoCapture(Lorvovia.Plot2D.PlotObjectHeightMapBmp map)
        {
            Dirty = true;
            ShowAFM = true;
            m_map.VideoCapture(map);
        }

        #endregion

        #region AFM Map Visibility
        /// <summary>
        /// Write-only; collapses or restores the map panel to the right of the graph.
        /// </summary>
        public bool ShowAFM
        {
            set
            {
                // The panel is both collapsed and hidden so nothing is drawn.
                splitContainer2.Panel2Collapsed = !value;

                if(value)
                    splitContainer2.Panel2.Show();
                else
                    splitContainer2.Panel2.Hide();
            }
        }
        #endregion

        #region nanoTAManager Event Handlers

        /// <summary>
        /// Runs when a ramp starts: builds the new scan, shows the graph and locks tabs and tree
        /// with a wait cursor until EnableControls.
        /// </summary>
        private void m_rtManager_UpdateRampParameters(RampParameters rampParams)
        {
            Dirty = true;
            CreateNewScan(rampParams);
            // The Graph tab is selected so the live curves can be seen.
            m_tabControl.SelectedIndex = 0;
            m_graph.ResetZoomPan();
            Cursor = Cursors.WaitCursor;
            // Tree and tabs stay disabled while data arrives.
            m_tabControl.Enabled = false;
            m_dataTree.Enabled = false;
        }

        /// <summary>
        /// Turns one raw packet into values and appends them to the current scan's curve for that
        /// channel; errors are shown rather than passed to the caller.
        /// </summary>
        private void m_rtManager_RxDataPacket(int channel, ushort[] data)
        {
            // Packets may come from another thread; Invoke re-runs this on the UI thread and
            // blocks until it finishes.
            if (this.InvokeRequired)
            {
                RxDataCallback d = new RxDataCallback(m_rtManager_RxDataPacket);
                this.Invoke(d, new object[] { channel, data });
            }
            else
            {
                try
                {
                    // Packets arriving before any scan exists are dropped.
                    if (m_currentScanNode != null)
                    {
                        // The manager maps the channel to its position among enabled channels,
                        // matching the child order from CreateNewScan.
                        int index = m_rtManager.ActiveChannelIndex(channel);
                        if ((index >= 0) && (index < m_currentScanNode.Nodes.Count))
                        {
                            TreeNode node = m_currentScanNode.Nodes[index];
                            if (node != null && GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                            {
                                WaveformPlot plot = (WaveformPlot)node.Tag;
                                // Channel numbers are one-based here.
                                DataChannel nChan = m_rtManager.Channel[channel - 1];
                                double scale = nChan.Scale;
                                double offset = nChan.Offset;

                                // High power applies only when both the channel and the manager
                                // use it: scale × 4, and × 16 for the power signal.
                                if (nChan.HighPower4X && m_rtManager.HighPower4X)
                                {
                                    scale *= 4;
                                    if (nChan.DataSignal == "Vpwr")
                                        scale *= 4;
                                }

                                // Value = converted count × scale + offset.
                                double[] buffer = new double[data.Length];

                                for (int i = 0; i < data.Length; i++)
                                {
                                    // The shared converter's range of -10..10 applies to each
                                    // count.
                                    m_dataValue.LSB = data[i];
                                    buffer[i] = m_dataValue.Value * scale + offset;
                                }

                                //Fix dynamic resizing due to inaccurate NuDMA ramp size calculation
                                if (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode)
                                {
                                    // In NuDMA mode the buffer grows to the points received so far
                                    // and the step is recomputed to span the heating range.
                                    double[] oldYData = plot.GetYData();
                                    // History is old plus new points, at least 1.
                                    int realHistory = Math.Max(oldYData.Length + buffer.Length, 1);
                                    plot.ClearData();
                                    //---Fix Plot for the new amount of data
                                    double defStart = plot.DefaultStart;
                                    plot.HistoryCapacity = realHistory;
                                    double heatingMultiplier = m_rtManager.HighPower4X ? 4 : 1;//In high power mode, the device is switched by a relay that divides the voltage by 4
                                    // Step = (heating voltage × multiplier − start) / points:
                                    // start 0, heating 2 V in high power mode and 400 points give
                                    // 8 / 400 = 0.02.
                                    plot.DefaultIncrement = ((heatingMultiplier * m_rtManager.HeatingVoltage - defStart) / realHistory);
                                    if (oldYData.Length > 0)
                                        plot.PlotY(oldYData);
                                }

                                // New values are appended after the existing curve.
                                plot.PlotYAppend(buffer);
                                // The shared X axis is rescaled as the curve grows.
                                AutoScaleAxis(m_graph.XAxes[0]);
                            }

                        }
                    }
                }
                catch (Exception err)
                {
                    Program.ShowErrorMessage(err, "Error receiving nanoTA data");
                }
            }
        }

        /// <summary>
        /// Marks changes and refreshes visibility when an array of scans ends.
        /// </summary>
        private void m_rtManager_ArrayComplete()
        {
            Dirty = true;
            UpdateTreeVisibility();
        }

        /// <summary>
        /// Ends acquisition state: clears AcquisitionMode so visibility updates run again and
        /// unlocks tree and tabs.
        /// </summary>
        private void m_rtManager_EnableControls()
        {
            try
            {
                // Must be cleared before UpdateTreeVisibility, which returns early in acquisition
                // mode.
                AcquisitionMode = false;
                m_dataTree.Enabled = true;
                m_tabControl.Enabled = true;
                Cursor = Cursors.Arrow;

                UpdateTreeVisibility();
            }
            catch (Exception err)
            {
                // The rethrown error names this document and whether it has been disposed.
                throw new Exception(string.Format("'Enable' event handler error.\nFile: {0}\nType: {1}\nDisposed: {2}", this.Text ?? "<null>", this.ToString(), this.IsDisposed), err);
            }
        }

        /// <summary>
        /// Auto-saves once the ramp-up phase ends.
        /// </summary>
        private void m_rtManager_RampUpComplete()
        {
            AutoSaveDocument();
        }

        #endregion

        #region Property Modify
        /// <summary>
        /// Keeps a curve's map marker color in step with a color change in the property grid.
        /// </summary>
        public override void PropertyValueModify(object s, PropertyValueChangedEventArgs e)
        {
            if (s is PropertyViewNanoTAPlot)
            {
                TreeNode node = ((PropertyViewNanoTAPlot)s).GetPlotNode();
                // Only the Color property with a Color value is mirrored.
                if (e.ChangedItem.Label == "Color" && e.ChangedItem.Value is Color)
                {
                    m_map.UpdateMarkerColor(node.Name, (Color)e.ChangedItem.Value);
                }
            }
        }
        #endregion


        /// <summary>
        /// Identifies whether or not calibration fit plot is active and visible
        /// </summary>
        public bool FitVisible
        {
            // Read-only view of the fit curve's visibility.
            get
            {
                return m_calibrationFitPlot.Visible;
            }
        }

        #region Calibration
        /// <summary>
        /// Removes every cursor tied to a calibration point from the graph and the tree.
        /// </summary>
        private void RemoveAllCalibrationCursors()
        {
            // The list is copied first because removing nodes during enumeration would disturb it.
            foreach (var node in m_dataTree.CollectNodes(SignalTreeNodeType.CURSOR).ToList())
            {
                XYCursor cursor = (XYCursor)node.Tag;

                if (cursor.Tag is CalibrationPoint)
                {
                    m_graph.Cursors.Remove(cursor);

                    node.Remove();
                }
            }
        }

        /// <summary>
        /// The cursor's Tag must be a CalibrationPoint; its new X is passed to the calibration
        /// manager.
        /// </summary>
        private void calibrationCursor_AfterMove(object sender, AfterMoveXYCursorEventArgs e)
        {
            CalibrationPoint cp = (CalibrationPoint)e.Cursor.Tag;
            m_calManager.UpdateCalibrationPoint(this, cp, e.Cursor.XPosition);
        }

        #endregion

        #region Event Handlers
        void m_tvSpectra_NodesSelected(SignalNodeCollection nodes)
        {
            // Repaints from scratch; a non-empty tree selection also clears the map selection.
            UnPaintAllNodes();
            PaintSelectedNodes();

            //Update the selection counts & enable states (edit & delete)
            if (nodes.Count > 0)
                m_map.Deselect();

            LoadSelectedTreeNodeProperties();
        }

        /// <summary>
        /// Runs after the tree deletes nodes: removes their graph items and refreshes visuals,
        /// visibility and properties.
        /// </summary>
        void m_tvSpectra_NodesDeleted(SignalNodeCollection nodes)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
                RemoveNode(node);
            //Update browser
            UnPaintAllNodes();
            PaintSelectedNodes();
            UpdateTreeVisibility();

            LoadSelectedTreeNodeProperties();
        }

        /// <summary>
        /// Updates only the changed node's subtree while keeping any zoom the user set.
        /// </summary>
        void m_tvSpectra_AfterCheck(object sender, TreeViewEventArgs e)
        {
            m_graph.BeginUpdate();
            try
            {
                System.Object zoomState = null;
                // The zoom state is saved before autoscaling and restored afterwards.
                if (m_graph.IsZoomed())
                    zoomState = m_graph.FetchZoomPanState();

                Dirty = true;
                //Update the Visibility based upon the check status
                System.Windows.Forms.TreeNode node = e.Node;
                if (node != null)
                {
                    List<Axis> axesToUpdate = new List<Axis>();

                    // The path counts as visible when the node and its direct parent are checked.
                    UpdateNodeVisibility(node, node.Checked && (node.Parent == null || node.Parent.Checked), axesToUpdate);

                    foreach (var axis in axesToUpdate.Distinct())
                        AutoScaleAxis(axis);
                }
                // Restoring the zoom overrides the autoscale from above.
                if (zoomState != null)
                    m_graph.RestoreZoomPanState(zoomState);
            }
            finally
            {
                m_graph.EndUpdate();
            }
        }

        void m_tvSpectra_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Dirty = true;
        }

        /// <summary>
        /// Sets menu item states from the selection before the menu opens.
        /// </summary>
        void m_tvSpectra_UpdateMenuRequest(ContextMenuStrip menu)
        {
            if (menu == m_signalTreeContextMenu)
            {
                //Update the selection counts & enable states(edit & delete)
                int selectedCount = m_dataTree.SelectedNodes.Count;
                TreeNode selectedNode = (m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null);

                // Check whether the user can insert nodes
                bool canCopy = CanCopy();
                // Scan insertion, spectra rendering and cursor insertion depend on the first
                // selected node's type.
                bool canInsertScan = (selectedCount > 0 &&
                    GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.SPECTRACHANNEL);
                bool canRenderSpectra = (selectedCount > 0 &&
                    GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.SPECTRA);
                bool canInsertCursor = (selectedCount > 0 &&
                    GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.WAVEFORM);

                m_copyToolStripMenuItem.Enabled = canCopy;
                m_cutToolStripMenuItem.Enabled = canCopy;
                // Paste uses the stored source document and the first selected node as target.
                m_pasteToolStripMenuItem.Enabled = CanPaste(m_copySrcDoc, selectedNode);
                m_renameToolStripMenuItem.Enabled = (selectedCount == 1);
                m_deleteToolStripMenuItem.Enabled = CanDelete();
                m_showToolStripMenuItem.Enabled = (selectedCount > 0);
                hideToolStripMenuItem.Enabled = (selectedCount > 0);

                m_selectLikeSignalsToolStripMenuItem.Visible = (canInsertScan || canInsertCursor);

                m_renderToolStripSeparator.Visible = canRenderSpectra;
                m_renderSpectraDataToolStripMenuItem.Visible = canRenderSpectra;
                m_insertCursorToolStripMenuItem.Visible = (canInsertScan || canInsertCursor);
                // Export is enabled when the tree has root nodes, counted without subtrees.
                exportCSVToolStripMenuItem.Enabled = m_dataTree.GetNodeCount(false) > 0;
                exportTSVToolStripMenuItem.Enabled = m_dataTree.GetNodeCount(false) > 0;

                bool canCopyFormat = (selectedCount == 1);
                // Paste format needs a stored style and a selected waveform.
                bool canPasteFormat = (canInsertCursor && m_copyPropertyView != null);
                m_copyFormatToolStripMenuItem.Visible = canCopyFormat;
                m_pasteFormatToolStripMenuItem.Visible = canPasteFormat;
                m_formatToolStripSeparator.Visible = (canCopyFormat || canPasteFormat);
            }
        }

        /// <summary>
        /// Moves dragged nodes by duplicating them under the drop target and removing the
        /// originals.
        /// </summary>
        private void m_dataTree_DragDrop(object sender, DragEventArgs e)
        {
            // Only tree node payloads are handled.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                Point dropPoint = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

                TreeNode destination = ((TreeView)sender).GetNodeAt(dropPoint);

                // CanMove checks the type of the first selected node against the drop target.
                if (CanMove(destination))
                {
                    Dirty = true;
                    foreach (System.Windows.Forms.TreeNode draggedNode in m_dataTree.SelectedNodes)
                    {
                        // Each node is duplicated first and then removed, so plots and settings
                        // carry over under new names.
                        DuplicateNode(draggedNode, destination, this);
                        RemoveNode(draggedNode);
                    }
                    destination.Expand();
                    m_dataTree.SelectedNode = null;
                    m_dataTree.SelectedNodes.Clear();
                    UnPaintAllNodes();
                    UpdateTreeVisibility();
                    UpdateMarkerVisibility();
                    m_map.Reset();
                }
            }
        }
        #endregion

        #region Context Menu Event Handlers
        /// <summary>
        /// Only root-level folders are collapsed.
        /// </summary>
        private void m_collapseSelectedFoldersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Nodes with a parent are skipped.
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                    if (node.Parent == null)
                        node.Collapse();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        private void m_expandSelectedFoldersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (TreeNode node in m_dataTree.SelectedNodes)
                    if (node.Parent == null)
                        node.Expand();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Recomputes visibility after a channel filter change while keeping the current zoom.
        /// </summary>
        private void m_ctrlChannelVisibility_ChannelVisibilityChanged(string dataType, bool visible)
        {
            m_graph.BeginUpdate();
            try
            {

                System.Object zoomState = null;
                // The zoom is saved first because UpdateTreeVisibility autoscales the axes.
                if (m_graph.IsZoomed())
                    zoomState = m_graph.FetchZoomPanState();

                Dirty = true;
                UpdateTreeVisibility();

                if (zoomState != null)
                    m_graph.RestoreZoomPanState(zoomState);
            }
            finally
            {
                m_graph.EndUpdate();
            }
        }

        /// <summary>
        /// Only a change to visible refreshes the markers here.
        /// </summary>
        private void m_ctrlChannelVisibility_MarkerVisibilityChanged(string dataType, bool visible)
        {
            if (visible)
            {
                UpdateMarkerVisibility();
            }
        }

        #endregion

        #region Tree and Data Grid Event Handlers
        /// <summary>
        /// The grid loads only when the Data tab is showing, which LoadDataGridData checks.
        /// </summary>
        private void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadDataGridData();
        }



        /// <summary>
        /// The editing control can be reused, so the handler is removed before it is added to avoid
        /// stacking.
        /// </summary>
        private void m_dataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Removing a handler that was never added has no effect.
            e.Control.KeyPress -= new KeyPressEventHandler(m_dataGrid_KeyPress);
            e.Control.KeyPress += new KeyPressEventHandler(m_dataGrid_KeyPress);
        }
        /// <summary>
        /// Allows digits, '.', '-' and backspace (8) and rejects every other key, so exponent
        /// notation cannot be typed.
        /// </summary>
        private void m_dataGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Check the input
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == 8 || e.KeyChar == '.')
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Writes an edited data cell back into its curve; edits to X columns do not change the
        /// plot.
        /// </summary>
        private void m_dataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Dirty = true;
            try
            {
                string id = (string)m_dataGrid.Columns[e.ColumnIndex].Tag;
                TreeNode node = NodeByReference(id);
                // Odd columns hold data and map to the curve named in the column Tag.
                if (node != null && e.ColumnIndex % 2 == 1 && GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                {
                    WaveformPlot plot = (WaveformPlot)node.Tag;
                    double newValue = Program.Double(m_dataGrid[e.ColumnIndex, e.RowIndex].Value.ToString());
                    double[] yValues = plot.GetYData();
                    // The row index is the sample index in the curve.
                    yValues[e.RowIndex] = newValue;
                    plot.PlotY(yValues);
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "Unable to update data value.");
            }
        }
        #endregion

        #region ContextMenu Handlers
        /// <summary>
        /// Menu handlers show errors in a message box instead of passing them on.
        /// </summary>
        private void m_copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Copy();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        private void m_cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cut();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Pastes from the stored source document.
        /// </summary>
        private void m_pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Paste(m_copySrcDoc);
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Starts label editing only with exactly one selected node.
        /// </summary>
        private void m_renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_dataTree.SelectedNodes.Count == 1)
                {
                    m_dataTree.SelectedNodes[0].BeginEdit();
                }
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        private void m_deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Delete();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Checks every selected node, then runs one visibility pass.
        /// </summary>
        private void m_showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag makes UpdateTreeVisibility return early until all checks have changed.
                isShowingOrHiding = true;
                foreach (System.Windows.Forms.TreeNode node in m_dataTree.SelectedNodes)
                    node.Checked = true;
                isShowingOrHiding = false;
                UpdateTreeVisibility();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Same as Show, unchecking the selected nodes.
        /// </summary>
        private void m_hideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                isShowingOrHiding = true;
                foreach (System.Windows.Forms.TreeNode node in m_dataTree.SelectedNodes)
                    node.Checked = false;
                isShowingOrHiding = false;
                UpdateTreeVisibility();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Adds a root folder, placed after the selected curve.
        /// </summary>
        private void m_insertFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertFolder();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Errors from InsertCursor, including the no-selection message, are shown here.
        /// </summary>
        private void m_insertCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                InsertCursor();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        // Stores the style of the selected plot
        private void m_copyFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy format needs exactly one selected waveform.
            try
            {
                if (m_dataTree.SelectedNodes.Count == 1 &&
                    GetNodeType(m_dataTree.SelectedNodes[0]) == SignalTreeNodeType.WAVEFORM)
                {
                    // Paste format reads line color and style and point color, style and size from
                    // this view.
                    m_copyPropertyView = new WaveformPropertyView(
                        (WaveformPlot)m_dataTree.SelectedNodes[0].Tag);
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        // Applies the stored style to the selected plots
        private void m_pasteFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Applies the stored style to the selected waveforms and spectra channels and updates
            // their marker colors.
            try
            {
                if (m_copyPropertyView != null)
                {
                    Dirty = true;
                    foreach (System.Windows.Forms.TreeNode node in m_dataTree.SelectedNodes)
                    {
                        SignalTreeNodeType nodeType = GetNodeType(node);
                        // Other node types are skipped.
                        if (nodeType == SignalTreeNodeType.WAVEFORM || nodeType == SignalTreeNodeType.SPECTRACHANNEL)
                        {
                            WaveformPlot plot = (WaveformPlot)node.Tag;

                            plot.LineColor = m_copyPropertyView.LineColor;
                            plot.LineStyle = m_copyPropertyView.LineStyle;
                            plot.PointColor = m_copyPropertyView.PointColor;
                            plot.PointStyle = m_copyPropertyView.PointStyle;
                            plot.PointSize = m_copyPropertyView.PointSize;

                            // The marker color follows the new line color.
                            m_map.UpdateMarkerColor(node.Name, plot.LineColor);
                        }
                    }
                    LoadSelectedTreeNodeProperties();
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }
        #endregion

        #region Map event handlers
        /// <summary>
        /// Moves the probe or stage to the clicked map location; errors, including an uninitialized
        /// system, are shown in a message box.
        /// </summary>
        void m_map_LocationClicked(float x, float y, float z)
        {
            try
            {
                // Moves need an initialized system.
                if (!rtDirector.IsInitialized())
                    throw new Exception("System not initialized.");

                // In this mode the stage moves absolutely, at maximum speed, after any scan is
                // stopped.
                if (rtDirector.NanoIR.IsMirage)
                {
                    ScanPosition currentPosition = rtDirector.AFM.Controller.Position;

                    double dx = Math.Abs(currentPosition.X - x);
                    double dy = Math.Abs(currentPosition.Y - y);

                    // Clicks farther than 70% of the map range from the current position on either
                    // axis are ignored: range 100, position 10, click 90 is 80 away and is
                    // refused.
                    double relativeMoveCutOff = .7;
                    double maxXDistance = Math.Abs(relativeMoveCutOff * m_map.HeightMapRangeX);
                    double maxYDistance = Math.Abs(relativeMoveCutOff * m_map.HeightMapRangeY);


                    // Either axis alone exceeding its limit cancels the move.
                    if (dx > maxXDistance || dy > maxYDistance)
                    {
                        return;
                    }

                    // A running scan is stopped before the stage moves.
                    if (rtDirector.AFM.IsScanning)
                        rtDirector.AFM.ScanStop();
                    Lorvovia.Stage.StagePositioner stage = rtDirector.AFM.Stage;
                    // Both axes are set to maximum speed first.
                    stage.SetVelocityX(stage.AxisX.SpeedMax);
                    stage.SetVelocityY(stage.AxisY.SpeedMax);
                    stage.SetPosition(x, y);
                }
                else
                {
                    // Otherwise the move is made relative to the current stage position.
                    Lorvovia.Stage.StagePosition position = rtDirector.AFM.StagePosition;
                    rtDirector.AFM.ScanMove(x - position.x, y - position.y, 20);
                }
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Selects the curve whose marker was clicked; the marker Tag holds the waveform node Name.
        /// </summary>
        void m_map_MarkerClicked(PlotterMarker marker)
        {
            try
            {
                // Ignored while the tree is disabled during acquisition.
                if (m_dataTree.Enabled)
                {

                    // A marker with no matching waveform selects nothing.
                    TreeNode node = NodeByReference((string)(marker.Tag));
                    if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
                        m_dataTree.SelectNode(node);
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Mirrors the map selection into SelectedImages; selecting maps clears the tree selection.
        /// </summary>
        void m_map_DataSelected(List<PlotObjectHeightMap> heightMaps)
        {
            try
            {
                // The list is rebuilt from the event each time.
                SelectedImages.Clear();
                foreach (PlotObjectHeightMap heightMap in heightMaps)
                    SelectedImages.Add(heightMap);
                if (heightMaps.Count > 0)
                {
                    // The property grid shows a map only when exactly one is selected.
                    m_dataTree.DeselectAllNodes();
                    if (heightMaps.Count == 1)
                        Program.LoadObjectIntoPropertyEditor(SelectPropertyView(heightMaps[0]));
                }
                else Program.ClearPropertyEditor();
            }
            catch (Exception err)
            {
                AnalysisStudio.Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Clicking a plot selects its tree node; a plot with no node clears the tree selection.
        /// </summary>
        void m_graph_PlotSelectEvent(object sender, Lorvovia.Controls.TAGraphPlotSelectEventArgs e)
        {
            try
            {
                // NodeByPlot matches the exact plot object.
                TreeNode node = NodeByPlot((WaveformPlot)e.m_plot);
                if (node != null)
                {
                    m_dataTree.SelectNode(node);
                    node.EnsureVisible();
                }
                else m_dataTree.DeselectAllNodes();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }
        #endregion

        #region Extra ContextMenu items
        /// <summary>
        /// Selects every node in the tree.
        /// </summary>
        private void m_selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                m_dataTree.SelectAll();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// For each selected waveform or spectra channel, the tree selects matching signals.
        /// </summary>
        private void m_selectLikeSignalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A copy of the selection is iterated because selecting changes the collection.
                foreach (System.Windows.Forms.TreeNode node in m_dataTree.SelectedNodes.ToArray())
                {
                    SignalTreeNodeType nodeType = GetNodeType(node);
                    if (nodeType == SignalTreeNodeType.WAVEFORM || nodeType == SignalTreeNodeType.SPECTRACHANNEL)
                        m_dataTree.SelectLikeSignals(node);
                }
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Runs the base class's CSV export.
        /// </summary>
        private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportToCSV();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }

        /// <summary>
        /// Runs the base class's TSV export.
        /// </summary>
        private void exportTSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.ExportToTSV();
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err);
            }
        }
        #endregion

        #region Windows Form code
        /// <summary>
        /// Builds the layout: the left panel stacks the ramp tree above the auto-sized channel
        /// visibility box, and the right split holds the Graph/Data tabs and the map. The tree has
        /// check boxes, label editing and drag and drop; the grid shows values as N6 and users
        /// cannot add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocNanoTA));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            AFMChannelView afmChannelView1 = new AFMChannelView();
            AFMUIChannel afmChannel1 = new AFMUIChannel();
            AFMUIChannel afmChannel2 = new AFMUIChannel();
            this.m_splitContainerTA = new System.Windows.Forms.SplitContainer();
            this.m_gbRampList = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_dataTree = new ControlDataTree();
            this.m_ilSignalTree = new System.Windows.Forms.ImageList(this.components);
            this.m_gbChannelVisibility = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_ctrlChannelVisibility = new AnalysisStudio.Controls.ControlChannelVisibility();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.m_graph = new Lorvovia.Controls.ControlTAGraph();
            this.tabData = new System.Windows.Forms.TabPage();
            this.m_dataGrid = new System.Windows.Forms.DataGridView();
            this.m_map = new AnalysisStudio.Controls.ControlMultiImageListMap();
            this.m_signalTreeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_formatToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_copyFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pasteFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_collapseSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_expandSelectedFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_selectLikeSignalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_insertFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_insertCursorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportTSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_renderToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.m_renderSpectraDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainerTA)).BeginInit();
            this.m_splitContainerTA.Panel1.SuspendLayout();
            this.m_splitContainerTA.Panel2.SuspendLayout();
            this.m_splitContainerTA.SuspendLayout();
            this.m_gbRampList.SuspendLayout();
            this.m_gbChannelVisibility.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.tabGraph.SuspendLayout();
            this.tabData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).BeginInit();
            this.m_signalTreeContextMenu.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainerTA
            // 
            this.m_splitContainerTA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitContainerTA.Location = new System.Drawing.Point(0, 0);
            this.m_splitContainerTA.Name = "m_splitContainerTA";
            // 
            // m_splitContainerTA.Panel1
            // 
            this.m_splitContainerTA.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // m_splitContainerTA.Panel2
            // 
            this.m_splitContainerTA.Panel2.Controls.Add(this.splitContainer2);
            this.m_splitContainerTA.Size = new System.Drawing.Size(1409, 510);
            this.m_splitContainerTA.SplitterDistance = 187;
            this.m_splitContainerTA.TabIndex = 0;
            // 
            // m_gbRampList
            // 
            this.m_gbRampList.CanCollapse = false;
            this.m_gbRampList.CanResize = false;
            this.m_gbRampList.CollapseWidth = 15;
            this.m_gbRampList.Controls.Add(this.m_dataTree);
            this.m_gbRampList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbRampList.Expanded = true;
            this.m_gbRampList.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.HorizontalExpansion;
            this.m_gbRampList.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbRampList.Location = new System.Drawing.Point(2, 2);
            this.m_gbRampList.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.m_gbRampList.MinimumExpandWidth = 100;
            this.m_gbRampList.Name = "m_gbRampList";
            this.m_gbRampList.Size = new System.Drawing.Size(185, 467);
            this.m_gbRampList.TabIndex = 16;
            this.m_gbRampList.TabStop = false;
            this.m_gbRampList.Text = "TA Ramp List";
            // 
            // m_dataTree
            // 
            this.m_dataTree.AllowDrop = true;
            this.m_dataTree.CheckBoxes = true;
            this.m_dataTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataTree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.m_dataTree.ImageIndex = 0;
            this.m_dataTree.ImageList = this.m_ilSignalTree;
            this.m_dataTree.LabelEdit = true;
            this.m_dataTree.Location = new System.Drawing.Point(3, 16);
            this.m_dataTree.Name = "m_dataTree";
            this.m_dataTree.RightClickMenu = null;
            this.m_dataTree.SelectedImageIndex = 0;
            this.m_dataTree.Size = new System.Drawing.Size(179, 448);
            this.m_dataTree.TabIndex = 0;
            this.m_dataTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_dataTree_DragDrop);
            // 
            // m_ilSignalTree
            // 
            this.m_ilSignalTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ilSignalTree.ImageStream")));
            this.m_ilSignalTree.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ilSignalTree.Images.SetKeyName(0, "signal_group.png");
            this.m_ilSignalTree.Images.SetKeyName(1, "signal_black.png");
            this.m_ilSignalTree.Images.SetKeyName(2, "signal_cursor.png");
            this.m_ilSignalTree.Images.SetKeyName(3, "spectra.png");
            this.m_ilSignalTree.Images.SetKeyName(4, "signal_black.png");
            // 
            // m_gbChannelVisibility
            // 
            this.m_gbChannelVisibility.AutoSize = true;
            this.m_gbChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbChannelVisibility.CanCollapse = true;
            this.m_gbChannelVisibility.CanResize = false;
            this.m_gbChannelVisibility.CollapseWidth = 15;
            this.m_gbChannelVisibility.Controls.Add(this.m_ctrlChannelVisibility);
            this.m_gbChannelVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbChannelVisibility.Expanded = true;
            this.m_gbChannelVisibility.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.HorizontalExpansion;
            this.m_gbChannelVisibility.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbChannelVisibility.Location = new System.Drawing.Point(2, 473);
            this.m_gbChannelVisibility.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.m_gbChannelVisibility.MinimumExpandWidth = 100;
            this.m_gbChannelVisibility.Name = "m_gbChannelVisibility";
            this.m_gbChannelVisibility.Padding = new System.Windows.Forms.Padding(7, 3, 7, 7);
            this.m_gbChannelVisibility.Size = new System.Drawing.Size(185, 35);
            this.m_gbChannelVisibility.TabIndex = 6;
            this.m_gbChannelVisibility.TabStop = false;
            this.m_gbChannelVisibility.Text = "Channel visibility";
            // 
            // m_ctrlChannelVisibility
            // 
            this.m_ctrlChannelVisibility.AutoSize = true;
            this.m_ctrlChannelVisibility.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_ctrlChannelVisibility.BackColor = System.Drawing.Color.Transparent;
            this.m_ctrlChannelVisibility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlChannelVisibility.Location = new System.Drawing.Point(7, 16);
            this.m_ctrlChannelVisibility.Name = "m_ctrlChannelVisibility";
            this.m_ctrlChannelVisibility.Size = new System.Drawing.Size(171, 12);
            this.m_ctrlChannelVisibility.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.m_tabControl);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.m_map);
            this.splitContainer2.Size = new System.Drawing.Size(1218, 510);
            this.splitContainer2.SplitterDistance = 647;
            this.splitContainer2.TabIndex = 0;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.tabGraph);
            this.m_tabControl.Controls.Add(this.tabData);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(647, 510);
            this.m_tabControl.TabIndex = 3;
            // 
            // tabGraph
            // 
            this.tabGraph.Controls.Add(this.m_graph);
            this.tabGraph.Location = new System.Drawing.Point(4, 22);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Padding = new System.Windows.Forms.Padding(3);
            this.tabGraph.Size = new System.Drawing.Size(639, 484);
            this.tabGraph.TabIndex = 0;
            this.tabGraph.Text = "Graph";
            this.tabGraph.UseVisualStyleBackColor = true;
            // 
            // m_graph
            // 
            this.m_graph.AutoScale = true;
            this.m_graph.BackColor = System.Drawing.Color.White;
            this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_graph.InteractionModeDefault = NationalInstruments.UI.GraphDefaultInteractionMode.PointSelection;
            this.m_graph.Location = new System.Drawing.Point(3, 3);
            this.m_graph.Name = "m_graph";
            this.m_graph.Size = new System.Drawing.Size(633, 478);
            this.m_graph.TabIndex = 0;
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.m_dataGrid);
            this.tabData.Location = new System.Drawing.Point(4, 22);
            this.tabData.Name = "tabData";
            this.tabData.Padding = new System.Windows.Forms.Padding(3);
            this.tabData.Size = new System.Drawing.Size(639, 484);
            this.tabData.TabIndex = 1;
            this.tabData.Text = "Data";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // m_dataGrid
            // 
            this.m_dataGrid.AllowUserToAddRows = false;
            this.m_dataGrid.AllowUserToDeleteRows = false;
            this.m_dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Format = "N6";
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_dataGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataGrid.Location = new System.Drawing.Point(3, 3);
            this.m_dataGrid.Name = "m_dataGrid";
            this.m_dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.m_dataGrid.Size = new System.Drawing.Size(633, 478);
            this.m_dataGrid.TabIndex = 0;
            // 
            // m_map
            // 
            this.m_map.BackColor = System.Drawing.Color.Transparent;
            this.m_map.ChannelViews = ((Lorvovia.AXD.AXDCollection<AFMChannelView>)(new Lorvovia.AXD.AXDCollection<AFMChannelView>() {
            afmChannelView1}));
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.Location = new System.Drawing.Point(0, 0);
            this.m_map.Name = "m_map";
            this.m_map.Size = new System.Drawing.Size(567, 510);
            this.m_map.TabIndex = 0;
            this.m_map.UIChannels = ((Lorvovia.AXD.AXDCollection<AFMUIChannel>)(new Lorvovia.AXD.AXDCollection<AFMUIChannel>() {
            afmChannel1,
            afmChannel2}));
            this.m_map.ZoomValue = 1F;
            // 
            // m_signalTreeContextMenu
            // 
            this.m_signalTreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_copyToolStripMenuItem,
            this.m_cutToolStripMenuItem,
            this.m_pasteToolStripMenuItem,
            this.m_formatToolStripSeparator,
            this.m_copyFormatToolStripMenuItem,
            this.m_pasteFormatToolStripMenuItem,
            this.toolStripSeparator1,
            this.m_renameToolStripMenuItem,
            this.m_deleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_expandSelectedFoldersToolStripMenuItem,
            this.m_collapseSelectedFoldersToolStripMenuItem,
            this.m_showToolStripMenuItem,
            this.hideToolStripMenuItem,
            this.selectToolStripMenuItem,
            this.toolStripSeparator3,
            this.insertToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.m_renderToolStripSeparator,
            this.m_renderSpectraDataToolStripMenuItem});
            this.m_signalTreeContextMenu.Name = "m_signalTreeContextMenu";
            this.m_signalTreeContextMenu.Size = new System.Drawing.Size(179, 342);
            // 
            // m_copyToolStripMenuItem
            // 
            this.m_copyToolStripMenuItem.Name = "m_copyToolStripMenuItem";
            this.m_copyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_copyToolStripMenuItem.Text = "Copy";
            this.m_copyToolStripMenuItem.Click += new System.EventHandler(this.m_copyToolStripMenuItem_Click);
            // 
            // m_cutToolStripMenuItem
            // 
            this.m_cutToolStripMenuItem.Name = "m_cutToolStripMenuItem";
            this.m_cutToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_cutToolStripMenuItem.Text = "Cut";
            this.m_cutToolStripMenuItem.Click += new System.EventHandler(this.m_cutToolStripMenuItem_Click);
            // 
            // m_pasteToolStripMenuItem
            // 
            this.m_pasteToolStripMenuItem.Name = "m_pasteToolStripMenuItem";
            this.m_pasteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_pasteToolStripMenuItem.Text = "Paste";
            this.m_pasteToolStripMenuItem.Click += new System.EventHandler(this.m_pasteToolStripMenuItem_Click);
            // 
            // m_formatToolStripSeparator
            // 
            this.m_formatToolStripSeparator.Name = "m_formatToolStripSeparator";
            this.m_formatToolStripSeparator.Size = new System.Drawing.Size(175, 6);
            // 
            // m_copyFormatToolStripMenuItem
            // 
            this.m_copyFormatToolStripMenuItem.Name = "m_copyFormatToolStripMenuItem";
            this.m_copyFormatToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_copyFormatToolStripMenuItem.Text = "Copy format";
            this.m_copyFormatToolStripMenuItem.Click += new System.EventHandler(this.m_copyFormatToolStripMenuItem_Click);
            // 
            // m_pasteFormatToolStripMenuItem
            // 
            this.m_pasteFormatToolStripMenuItem.Name = "m_pasteFormatToolStripMenuItem";
            this.m_pasteFormatToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_pasteFormatToolStripMenuItem.Text = "Paste format";
            this.m_pasteFormatToolStripMenuItem.Click += new System.EventHandler(this.m_pasteFormatToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // m_renameToolStripMenuItem
            // 
            this.m_renameToolStripMenuItem.Name = "m_renameToolStripMenuItem";
            this.m_renameToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_renameToolStripMenuItem.Text = "Rename";
            this.m_renameToolStripMenuItem.Click += new System.EventHandler(this.m_renameToolStripMenuItem_Click);
            // 
            // m_deleteToolStripMenuItem
            // 
            this.m_deleteToolStripMenuItem.Name = "m_deleteToolStripMenuItem";
            this.m_deleteToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_deleteToolStripMenuItem.Text = "Delete";
            this.m_deleteToolStripMenuItem.Click += new System.EventHandler(this.m_deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
            // 
            // m_expandSelectedFoldersToolStripMenuItem
            // 
            this.m_expandSelectedFoldersToolStripMenuItem.Name = "m_expandSelectedFoldersToolStripMenuItem";
            this.m_expandSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_expandSelectedFoldersToolStripMenuItem.Text = "Expand";
            this.m_expandSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_expandSelectedFoldersToolStripMenuItem_Click);
            // 
            // m_collapseSelectedFoldersToolStripMenuItem
            // 
            this.m_collapseSelectedFoldersToolStripMenuItem.Name = "m_collapseSelectedFoldersToolStripMenuItem";
            this.m_collapseSelectedFoldersToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_collapseSelectedFoldersToolStripMenuItem.Text = "Collapse";
            this.m_collapseSelectedFoldersToolStripMenuItem.Click += new System.EventHandler(this.m_collapseSelectedFoldersToolStripMenuItem_Click);
            // 
            // m_showToolStripMenuItem
            // 
            this.m_showToolStripMenuItem.Name = "m_showToolStripMenuItem";
            this.m_showToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_showToolStripMenuItem.Text = "Show";
            this.m_showToolStripMenuItem.Click += new System.EventHandler(this.m_showToolStripMenuItem_Click);
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.hideToolStripMenuItem.Text = "Hide";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.m_hideToolStripMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_selectAllToolStripMenuItem,
            this.m_selectLikeSignalsToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // m_selectAllToolStripMenuItem
            // 
            this.m_selectAllToolStripMenuItem.Name = "m_selectAllToolStripMenuItem";
            this.m_selectAllToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.m_selectAllToolStripMenuItem.Text = "All";
            this.m_selectAllToolStripMenuItem.Click += new System.EventHandler(this.m_selectAllToolStripMenuItem_Click);
            // 
            // m_selectLikeSignalsToolStripMenuItem
            // 
            this.m_selectLikeSignalsToolStripMenuItem.Name = "m_selectLikeSignalsToolStripMenuItem";
            this.m_selectLikeSignalsToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.m_selectLikeSignalsToolStripMenuItem.Text = "Like Signals";
            this.m_selectLikeSignalsToolStripMenuItem.Click += new System.EventHandler(this.m_selectLikeSignalsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(175, 6);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_insertFolderToolStripMenuItem,
            this.m_insertCursorToolStripMenuItem});
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.insertToolStripMenuItem.Text = "Insert";
            // 
            // m_insertFolderToolStripMenuItem
            // 
            this.m_insertFolderToolStripMenuItem.Name = "m_insertFolderToolStripMenuItem";
            this.m_insertFolderToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_insertFolderToolStripMenuItem.Text = "Folder";
            this.m_insertFolderToolStripMenuItem.Click += new System.EventHandler(this.m_insertFolderToolStripMenuItem_Click);
            // 
            // m_insertCursorToolStripMenuItem
            // 
            this.m_insertCursorToolStripMenuItem.Name = "m_insertCursorToolStripMenuItem";
            this.m_insertCursorToolStripMenuItem.Size = new System.Drawing.Size(109, 22);
            this.m_insertCursorToolStripMenuItem.Text = "Cursor";
            this.m_insertCursorToolStripMenuItem.Click += new System.EventHandler(this.m_insertCursorToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportCSVToolStripMenuItem,
            this.exportTSVToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // exportCSVToolStripMenuItem
            // 
            this.exportCSVToolStripMenuItem.Name = "exportCSVToolStripMenuItem";
            this.exportCSVToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.exportCSVToolStripMenuItem.Text = "CSV";
            this.exportCSVToolStripMenuItem.Click += new System.EventHandler(this.exportCSVToolStripMenuItem_Click);
            // 
            // exportTSVToolStripMenuItem
            // 
            this.exportTSVToolStripMenuItem.Name = "exportTSVToolStripMenuItem";
            this.exportTSVToolStripMenuItem.Size = new System.Drawing.Size(95, 22);
            this.exportTSVToolStripMenuItem.Text = "TSV";
            this.exportTSVToolStripMenuItem.Click += new System.EventHandler(this.exportTSVToolStripMenuItem_Click);
            // 
            // m_renderToolStripSeparator
            // 
            this.m_renderToolStripSeparator.Name = "m_renderToolStripSeparator";
            this.m_renderToolStripSeparator.Size = new System.Drawing.Size(175, 6);
            // 
            // m_renderSpectraDataToolStripMenuItem
            // 
            this.m_renderSpectraDataToolStripMenuItem.Name = "m_renderSpectraDataToolStripMenuItem";
            this.m_renderSpectraDataToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.m_renderSpectraDataToolStripMenuItem.Text = "Render spectra data";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbChannelVisibility, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gbRampList, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(187, 510);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // DocNanoTA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1409, 510);
            this.Controls.Add(this.m_splitContainerTA);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DocNanoTA";
            this.Text = "DocNanoTA2";
            this.m_splitContainerTA.Panel1.ResumeLayout(false);
            this.m_splitContainerTA.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitContainerTA)).EndInit();
            this.m_splitContainerTA.ResumeLayout(false);
            this.m_gbRampList.ResumeLayout(false);
            this.m_gbChannelVisibility.ResumeLayout(false);
            this.m_gbChannelVisibility.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.tabGraph.ResumeLayout(false);
            this.tabData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).EndInit();
            this.m_signalTreeContextMenu.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
