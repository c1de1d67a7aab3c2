/*
 * Partial class holding the sweep document's state and its edit, capture and file-loading
 * commands. Waveform nodes in m_dataTree carry their plots in Tag and are drawn on m_graph, while
 * height maps, images and channels live in m_map. Copy and Cut fill the node or image lists, and a
 * target document's Paste reads those lists back from the source document and duplicates them into
 * its own tree or map. The realtime and acquisition Load/Unload pairs are guarded by flags, so
 * repeated calls never subscribe or register twice. LoadAXD rebuilds the tree, channel list and
 * maps from a sweep file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.AXD;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Utilities;
using AnalysisStudio.Controls;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using AnalysisStudio.Force;

using WeifenLuo.WinFormsUI.Docking;

using Lorvovia.Plot2D;
using Lorvovia.Plot;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.IO;
using MessageBox = Lorvovia.Utilities.MessageBox;
using Image = Lorvovia.AXD.Image;

namespace AnalysisStudio.Sweep
{
    /// <summary>
    /// DocSweep extends the DocAXD for single point spectroscopy documents. 
    /// </summary>
    public partial class DocSweep : DocAXD, ISweepConsumer, IForceDistanceConsumer, INuDMASweepConsumer
    {
        /// <summary>
        /// Supplied by the constructor; its Sweep, NuDMA and Force managers are the sources this
        /// document subscribes to and registers with.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;

        #region Class Data
        // AXD related items
        private AXDCollection<AXDSweep> Sweeps = new AXDCollection<AXDSweep>();
        /// <summary>
        /// LoadAXD replaces these settings collections with the file's own, so the empty
        /// collections created here last only until a document is loaded.
        /// </summary>
        private AXDCollection<AXDNanoTAAFMSettings> AFMSettings = new AXDCollection<AXDNanoTAAFMSettings>();
        private AXDCollection<AXDForceCurveSettings> ForceCurveSettings = new AXDCollection<AXDForceCurveSettings>();
        private AXDCollection<AXDNuDMASettings> NuDMASettings = new AXDCollection<AXDNuDMASettings>();
        private AXDCollection<AXDSNOMSettings> SNOMSettings = new AXDCollection<AXDSNOMSettings>();
        private AXDCollection<AXDDataAxisInfo> YAxisInfo = new AXDCollection<AXDDataAxisInfo>();
        /// <summary>
        /// Calibrated reports true only when both Sweeps and Calibrations hold at least one entry.
        /// </summary>
        private AXDCollection<Calibration> Calibrations = new AXDCollection<Calibration>();

        /// <summary>
        /// Array of exactly two string-keyed node dictionaries, both created empty.
        /// </summary>
        private Dictionary<string,TreeNode>[] channelNodes = new Dictionary<string, TreeNode>[] { new Dictionary<string, TreeNode>(), new Dictionary<string, TreeNode>() };

        private TreeNode m_currentScanNode;
        private int m_currentScanIndex;

        /// <summary>
        /// Copy fills m_copyNodes and clears m_cutNodes, and Cut does the reverse, so after either
        /// command only one list holds nodes. Paste in a target document reads them back through
        /// the source's CopyNodes and CutNodes.
        /// </summary>
        private List<TreeNode> m_copyNodes = new List<TreeNode>();
        private List<TreeNode> m_cutNodes = new List<TreeNode>();

        /// <summary>
        /// Written only through the CopySrcDoc setter.
        /// </summary>
        private DocAXD m_copySrcDoc;
        private WaveformPropertyView m_copyPropertyView;
        private bool isShowingOrHiding;
        #endregion

        #region Constructors

        /// <summary>
        /// DocSweep constructor. 
        /// </summary>
        public DocSweep(DirectorOfRealtimeManagement rtDirector)
        {
            // Must run first, because every following line subscribes to or clears a
            // designer-created control.
            InitializeComponent();
            this.rtDirector = rtDirector;

            // Each handler added here is removed in Dispose. A new delegate with the same target
            // and method compares equal, so the -= there detaches it.
            this.m_dataTree.NodesSelected += new ControlDataTree.UpdateNodesHandler(this.m_dataTree_NodesSelected);
            this.m_dataTree.NodesDeleted += new ControlDataTree.UpdateNodesHandler(this.m_dataTree_NodesDeleted);
            this.m_dataTree.AfterCheck += new TreeViewEventHandler(this.m_dataTree_AfterCheck);
            this.m_dataTree.UpdateMenuRequest += new ControlDataTree.UpdateMenuRequestHandler(this.m_dataTree_UpdateMenuRequest);
            this.m_dataTree.DragDrop += new DragEventHandler(this.m_dataTree_DragDrop);
            this.m_dataTree.RightClickMenu = this.m_signalTreeContextMenu;

            this.m_ctrlChannelVisibility.ChannelVisibilityChanged += new ControlChannelVisibility.VisibilityChangedHandler(this.m_ctrlChannelVisibility_ChannelVisibilityChanged);
            this.m_ctrlChannelVisibility.MarkerVisibilityChanged += new ControlChannelVisibility.VisibilityChangedHandler(this.m_ctrlChannelVisibility_MarkerVisibilityChanged);
            this.m_tabControl.SelectedIndexChanged += new EventHandler(this.m_tabControl_SelectedIndexChanged);
            this.m_dataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.m_dataGrid_EditingControlShowing);
            this.m_dataGrid.CellEndEdit += new DataGridViewCellEventHandler(this.m_dataGrid_CellEndEdit);
            this.m_map.LocationClicked += new LocationClickedHandler(m_map_LocationClicked);
            this.m_map.MarkerClicked += new MarkerClickedHandler(m_map_MarkerClicked);
            this.m_map.DataSelected += new ControlImageListMap.DataSelectedHandler(this.m_map_DataSelected);
            this.m_graph.PlotSelectEvent += new ControlTAGraph.PlotSelectEventHandler(this.m_graph_PlotSelectEvent);
            
            // The map starts without height maps and the AFM panel hidden. Captures, image pastes
            // and LoadAXD set ShowAFM back to true when maps appear.
            m_map.ClearHeightMaps();
            ShowAFM = false;
        }

        /// <summary>
        /// Detaches every constructor subscription before disposing components and the base, so the
        /// child controls keep no delegates pointing at this document.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.m_dataTree.NodesSelected -= new ControlDataTree.UpdateNodesHandler(this.m_dataTree_NodesSelected);
            this.m_dataTree.NodesDeleted -= new ControlDataTree.UpdateNodesHandler(this.m_dataTree_NodesDeleted);
            this.m_dataTree.AfterCheck -= new TreeViewEventHandler(this.m_dataTree_AfterCheck);
            this.m_dataTree.UpdateMenuRequest -= new ControlDataTree.UpdateMenuRequestHandler(this.m_dataTree_UpdateMenuRequest);
            this.m_dataTree.DragDrop -= new DragEventHandler(this.m_dataTree_DragDrop);

            this.m_ctrlChannelVisibility.ChannelVisibilityChanged -= new ControlChannelVisibility.VisibilityChangedHandler(this.m_ctrlChannelVisibility_ChannelVisibilityChanged);
            this.m_ctrlChannelVisibility.MarkerVisibilityChanged -= new ControlChannelVisibility.VisibilityChangedHandler(this.m_ctrlChannelVisibility_MarkerVisibilityChanged);
            this.m_tabControl.SelectedIndexChanged -= new EventHandler(this.m_tabControl_SelectedIndexChanged);
            this.m_dataGrid.EditingControlShowing -= new DataGridViewEditingControlShowingEventHandler(this.m_dataGrid_EditingControlShowing);
            this.m_dataGrid.CellEndEdit -= new DataGridViewCellEventHandler(this.m_dataGrid_CellEndEdit);
            this.m_map.LocationClicked -= new LocationClickedHandler(m_map_LocationClicked);
            this.m_map.MarkerClicked -= new MarkerClickedHandler(m_map_MarkerClicked);
            this.m_map.DataSelected -= new ControlImageListMap.DataSelectedHandler(this.m_map_DataSelected);
            this.m_graph.PlotSelectEvent -= new ControlTAGraph.PlotSelectEventHandler(this.m_graph_PlotSelectEvent);

            // Designer components are released only on an explicit dispose, not from a finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region RealtimeEnableHandlers

        /// <summary>
        /// The RTEventsLoaded flag makes this idempotent. All three managers share the single
        /// Sweep_EnableControls handler.
        /// </summary>
        public override void LoadRTEventHandlers()
        {
            if (!RTEventsLoaded)
            {
                rtDirector.Sweep.EnableControls += Sweep_EnableControls;
                rtDirector.NuDMA.EnableControls += Sweep_EnableControls;
                rtDirector.Force.EnableControls += Sweep_EnableControls;

                this.m_map.LoadRTManager(this.rtDirector);

                this.m_map.EnableChanged += new ControlMultiImageListMap.RulerClearButtonEnableChanged(m_map_EnableChanged);
                RTEventsLoaded = true;
            }
        }

        /// <summary>
        /// Reverses LoadRTEventHandlers in the same order and only when it has run, clearing the
        /// flag so a later load can subscribe again.
        /// </summary>
        public override void UnloadRTEventHandlers()
        {
            if (RTEventsLoaded)
            {
                rtDirector.Sweep.EnableControls -= Sweep_EnableControls;
                rtDirector.NuDMA.EnableControls -= Sweep_EnableControls;
                rtDirector.Force.EnableControls -= Sweep_EnableControls;

                this.m_map.UnloadRTManager();
                this.m_map.EnableChanged -= new ControlMultiImageListMap.RulerClearButtonEnableChanged(m_map_EnableChanged);
                RTEventsLoaded = false;
            }
        }

        /// <summary>
        /// Registers this document as a data target with the sweep, force and NuDMA managers, which
        /// it can be because it implements their consumer interfaces. AcqEventsLoaded prevents
        /// double registration.
        /// </summary>
        public override void LoadAcquisitionEventHandlers()
        {
            if (!AcqEventsLoaded)
            {
                rtDirector.Sweep.RegisterDataTarget(this);
                rtDirector.Force.RegisterDataTarget(this);
                rtDirector.NuDMA.RegisterSweepDataTarget(this);
                AcqEventsLoaded = true;
            }
        }

        /// <summary>
        /// Unregisters from all three managers only if they were registered, then clears the flag.
        /// </summary>
        public override void UnloadAcquisitionEventHandlers()
        {
            if (AcqEventsLoaded)
            {
                rtDirector.Sweep.UnregisterDataTarget(this);
                rtDirector.Force.UnregisterDataTarget(this);
                rtDirector.NuDMA.UnregisterSweepDataTarget(this);

                AcqEventsLoaded = false;
            }
        }
        #endregion

        #region DocAXD Overrides
        /// <summary>
        /// Property editing is driven entirely by the selected tree node.
        /// </summary>
        public override void LoadPropertyEditor()
        {
            LoadSelectedTreeNodeProperties();
        }

        public override void LoadDocumentProperties()
        {
        }

        /// <summary>
        /// Only colour edits from a PropertyViewSweepPlot are forwarded here; every other change is
        /// ignored. The map marker is found by the plot node's Name, which is a Guid string for
        /// groups created in this file.
        /// </summary>
        public override void PropertyValueModify(object s, PropertyValueChangedEventArgs e)
        {
            if (s is PropertyViewSweepPlot)
            {
                TreeNode node = ((PropertyViewSweepPlot)s).GetPlotNode();
                if (e.ChangedItem.Label == "Color")
                {
                    // The type test keeps the unboxing cast below from failing if the changed
                    // value is not a Color.
                    if (e.ChangedItem.Value is Color)
                    {
                        m_map.UpdateMarkerColor(node.Name, (Color)e.ChangedItem.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Each selected node's Tag is cast to WaveformPlot and that plot is removed from the
        /// graph, so the selection is expected to hold waveform nodes. The node is detached from
        /// the tree but kept in m_cutNodes so a later Paste can recreate it.
        /// </summary>
        public override void Cut()
        {
            Dirty = true;
            m_cutNodes.Clear();
            foreach (TreeNode node in m_dataTree.SelectedNodes)
            {
                m_cutNodes.Add(node);
                m_graph.Plots.Remove((WaveformPlot)node.Tag);
                node.Remove();
            }

            FireEditCut();
            // Copy nodes are cleared so that a paste after this cut duplicates only the cut nodes.
            m_copyNodes.Clear();
            UpdateTreeVisibility();
            LoadSelectedTreeNodeProperties();
        }

        public override void Copy()
        {
            // A height-map selection takes priority: only images are copied and the tree copy
            // lists are left untouched. CutImages is cleared because Paste uses CopyImages when it
            // is non-empty and otherwise falls back to CutImages.
            if (m_map.HasHeightMapSelected)
            {
                CopyImages.Clear();
                CutImages.Clear();
                foreach (PlotObjectHeightMap image in SelectedImages)
                {
                    CopyImages.Add(image);
                }
                FireEditCopy();
                return;
            }

            //clear out existing copy paste date:
            m_copyNodes.Clear();

            foreach (TreeNode node in m_dataTree.SelectedNodes)
            {
                m_copyNodes.Add(node);
            }

            FireEditCopy();
            // Clearing cut nodes keeps a later paste from also recreating nodes cut earlier.
            m_cutNodes.Clear();
        }

        /// <summary>
        /// Handles three kinds of source. DocSweep tree nodes are duplicated, a hyperspectral
        /// document contributes its channels to the map, and images copied or cut from any document
        /// become new height maps. Every failure inside is reported to the user instead of
        /// propagating.
        /// </summary>
        public override void Paste(DocAXD srcDoc)
        {
            Dirty = true;

            try
            {
                // An exact type comparison, so only a DocSweep itself, not a subclass, takes the
                // node-paste path.
                if (srcDoc.GetType() == typeof(DocSweep))
                {
                    DocSweep srcSweepDoc = (DocSweep)srcDoc;
                    if (srcSweepDoc == null) return;

                    // The paste target is the first selected node, or null when nothing is
                    // selected.
                    TreeNode sourceNode = m_dataTree.SelectedNodes.Count > 0 ? m_dataTree.SelectedNodes[0] : null;


                    m_dataTree.SelectedNodes.Clear();
                    //paste for copies

                    if (CanPaste(srcSweepDoc, sourceNode))
                    {
                        // Copied nodes are duplicated under the target node with the source
                        // document passed along.
                        foreach (TreeNode srcNode in srcSweepDoc.CopyNodes)
                        {
                            DuplicateNode(srcNode, sourceNode, srcSweepDoc);
                        }

                        //paste for cuts 
                        if (srcSweepDoc.CutNodes.Count > 0)
                        {
                            // After a cut is duplicated, its nodes move into the source's copy
                            // list and the cut list is emptied. A second paste from the same
                            // source then duplicates them again as ordinary copies instead of
                            // treating them as cuts.
                            srcSweepDoc.CopyNodes.Clear();
                            foreach (TreeNode srcNode in srcSweepDoc.CutNodes)
                            {
                                DuplicateNode(srcNode, sourceNode, srcSweepDoc);
                                srcSweepDoc.CopyNodes.Add(srcNode);
                            }
                            srcSweepDoc.CutNodes.Clear();
                        }

                        UnPaintAllNodes();
                        if (sourceNode != null)
                        {
                            m_dataTree.SelectedNodes.Add(sourceNode);
                            sourceNode.Expand();
                        }

                        PaintSelectedNodes();
                    }

                    // With no target selected, each copied node of SWEEP type is rebuilt as a new
                    // top-level group with a fresh Guid name and the source's check state, and its
                    // children are duplicated into it. Copied nodes of other types are skipped
                    // here.
                    if (sourceNode == null)
                    {
                        foreach (TreeNode srcNode in srcSweepDoc.CopyNodes)
                        {
                            if ((ControlDataTree.GetNodeType(srcNode) == SignalTreeNodeType.SWEEP))
                            {
                                TreeNode node = new TreeNode(srcNode.Text, (int)SignalTreeNodeType.SWEEP, (int)SignalTreeNodeType.SWEEP);
                                node.Name = Guid.NewGuid().ToString();
                                node.Checked = srcNode.Checked;
                                m_dataTree.Nodes.Add(node);
                                foreach (TreeNode child in srcNode.Nodes)
                                {
                                    DuplicateNode(child, node, srcSweepDoc);
                                }
                                // Each new group in turn is added to the selection and expanded,
                                // then the selection painting is refreshed.
                                UnPaintAllNodes();
                                if (node != null)
                                {
                                    m_dataTree.SelectedNodes.Add(node);
                                    node.Expand();
                                }
                                PaintSelectedNodes();
                            }
                        }
                    }
                }

                else if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3")) // by name: Mono cannot load the WPF document type
                {
                    foreach (DataChannel ch in srcDoc.HyperDataChannels)
                    {
                        m_map.AddChannel(ch);
                    }
                }

                // Copied images are preferred; cut images are used only when the copy list is
                // empty.
                List<PlotObjectHeightMap> images = srcDoc.CopyImages.Count > 0 ? srcDoc.CopyImages : srcDoc.CutImages;
                if (images.Count > 0)
                {
                    foreach (PlotObjectHeightMap image in images)
                    {
                        // Each pasted image is an independent duplicate stamped with the current
                        // time and labelled "Copy of" plus the original label.
                        PlotObjectHeightMap dupImage = (PlotObjectHeightMap)image.Duplicate();
                        dupImage.TimeStamp = DateTime.Now;
                        dupImage.Label = "Copy of " + image.Label;

                        m_map.UpdateColors(dupImage);
                        m_map.AddMap(dupImage);

                        // Finds every map view whose selected data type equals the image's type.
                        // For example, with views showing [Height, Phase] and a Phase image,
                        // matchingMaps is [1] and the image is shown in view 1. With no match,
                        // view 0 is used and switched to the image's data type.
                        int[] matchingMaps = m_map.m_maps
                            .Select((map, index) => string.Equals(map.SelectedDataType, dupImage.DataType) ? index : -1)
                            .Where(index => index >= 0)
                            .ToArray();
                        var pastefromdoc = 0;
                        if (matchingMaps.Length != 0)
                        {
                            pastefromdoc = matchingMaps.First();
                        }

                        m_map.m_maps[pastefromdoc].SelectedDataType = dupImage.DataType;

                        m_map.ShowMap(pastefromdoc, true);
                        ShowAFM = true;
                    }
                    // Called once all images have been added to this map.
                    srcDoc.DeleteCutImages();
                }

                // Refreshes the calibration axis, tree visibility and property editor after any
                // kind of paste.
                UpdateCalibrationAxis(Calibrated);
                UpdateTreeVisibility();
                LoadSelectedTreeNodeProperties();
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Paste Error", null, "Paste", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\Sweep\\DocSweep.cs", 415);
            }
        }

        /// <summary>
        /// The map selection is handled first and ends the command. Otherwise tab 0 deletes tree
        /// nodes and tab 1 deletes grid data. Both the map and tree paths ask for confirmation and
        /// continue only on Yes.
        /// </summary>
        public override void Delete()
        {
            Dirty = true;
            DialogResult resultDialog;

            // Map deletion takes precedence even when tree nodes are also selected.
            if (m_map.CanDelete)
            {
                resultDialog = MessageBox.Forms.ShowMessage(
                    "Are you sure you want to delete the selected data?",
                    "Confirm Delete",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                if ((resultDialog == DialogResult.Cancel) || (resultDialog == DialogResult.Abort) || (resultDialog == DialogResult.No))
                {
                    return;
                }

                m_map.Delete();
                return;
            }

            if (m_tabControl.SelectedIndex == 0 && CanDelete())
            {
                resultDialog = MessageBox.Forms.ShowMessage(
                    "Are you sure you want to delete the selected data?",
                    "Confirm Delete",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                if ((resultDialog == DialogResult.Cancel) || (resultDialog == DialogResult.Abort) || (resultDialog == DialogResult.No))
                {
                    return;
                }

                foreach (TreeNode node in m_dataTree.SelectedNodes)
                {

                    // Nodes that CanDeleteNode rejects stay in the tree; only the others are
                    // removed.
                    if (CanDeleteNode(node))
                    {
                        RemoveNode(node);
                    }
                }

                // The selection is emptied after removal, then painting, visibility and properties
                // are refreshed against the empty selection.
                m_dataTree.SelectedNodes.Clear();
                UnPaintAllNodes();
                PaintSelectedNodes();
                UpdateTreeVisibility();
                LoadSelectedTreeNodeProperties();
            }
            else if (m_tabControl.SelectedIndex == 1)
            {
                // The grid tab deletes without a confirmation prompt.
                DeleteSelectedDataGridData();
            }
        }

        /// <summary>
        /// Only tree nodes can be cut; a height-map selection alone does not enable Cut.
        /// </summary>
        public override bool CanCut()
        {
            return (m_dataTree.SelectedNodes.Count > 0);
        }

        /// <summary>
        /// Check if the Copy method will do something or not.
        /// </summary>
        /// <returns></returns>
        public override bool CanCopy()
        {
            return (m_dataTree.SelectedNodes.Count > 0 || m_map.HasHeightMapSelected);
        }

        /// <summary>
        /// A source of exact type DocMap, or any DocSweep, defers to the two-argument overload for
        /// the selected node. With no selection, a DocSweep needs copy nodes, so one with only cut
        /// nodes falls through to the image checks. Images copied or cut in any document also make
        /// paste possible.
        /// </summary>
        public override bool CanPaste(DocAXD srcDoc)
        {
            if (srcDoc != null)
            {
                if (srcDoc.GetType() == typeof(AnalysisStudio.NanoTA.DocMap) || srcDoc is DocSweep)
                {
                    if (m_dataTree.SelectedNodes.Count > 0)
                    {
                        return CanPaste(srcDoc, m_dataTree.SelectedNodes[0]);
                    }
                    else if (srcDoc is DocSweep && (srcDoc as DocSweep).CopyNodes.Count > 0)
                    {
                        return true;
                    }
                }
                if (srcDoc.CopyImages.Count > 0 || srcDoc.CutImages.Count > 0)
                {
                    return true;
                }
                if (MainForm.IsWpfDoc(srcDoc, "AnalysisStudio.Hyperspectral.DocHyperspectral3"))
                {
                    return srcDoc.CopyImages.Count > 0 ? true : false;
                }
            }

            return false;
        }

        /// <summary>
        /// True if either the map or the tree has something to delete, matching the two main
        /// branches of Delete.
        /// </summary>
        public override bool CanDelete()
        {
            return m_map.CanDelete || m_dataTree.SelectedNodes.Count > 0;
        }

        /// <summary>
        /// Stores whatever is assigned, null included.
        /// </summary>
        public override DocAXD CopySrcDoc
        {
            set
            {
                if (value != null)
                    m_copySrcDoc = value;
                else
                    m_copySrcDoc = null;
            }
        }

        /// <summary>
        /// Requires a non-empty selection made only of WAVEFORM nodes. Selecting one waveform and
        /// one sweep group gives a FindAll count of 1, so the result is false.
        /// </summary>
        public override bool CanInsertCursor()
        {
            return
                (m_dataTree.SelectedNodes.Count > 0) &&
                    (m_dataTree.SelectedNodes.FindAll(w => SignalTreeNodeType.WAVEFORM != GetNodeType(w)).Count == 0);
        }

        /// <summary>
        /// Adds a cursor at each selected waveform. BeginUpdate and EndUpdate bracket the loop so
        /// the tree redraws once, and the finally block ends the update even if InsertCursorAt
        /// throws.
        /// </summary>
        public override void InsertCursor()
        {
            if (CanInsertCursor())
            {
                Dirty = true;
                m_dataTree.BeginUpdate();
                try
                {
                    foreach (TreeNode node in m_dataTree.SelectedNodes)
                    {
                        InsertCursorAt(node);
                    }
                }
                finally
                {
                    m_dataTree.EndUpdate();
                }
            }
            else
            {
                // Throws a general Exception whose text is meant for the user, so callers should
                // check CanInsertCursor first.
                throw new Exception("Please select a plot before adding a cursor");
            }
        }

        public override bool CanInsertFolder()
        {
            return true;
        }

        /// <summary>
        /// Creates a checked SWEEP group node with a fresh Guid name and a generated label.
        /// </summary>
        public override void InsertFolder()
        {
            Dirty = true;
            TreeNode node = new TreeNode(CreateNewScanGroupLabel(), (int)SignalTreeNodeType.SWEEP, (int)SignalTreeNodeType.SWEEP);
            node.Name = Guid.NewGuid().ToString();
            node.Checked = true;

            // When a waveform is selected, the folder goes into the root collection at the last
            // selected node's Index plus one. That Index is counted within the node's own parent,
            // so a waveform that is the third child of a group (Index 2) places the folder at root
            // position 3.
            if (this.m_dataTree.SelectedNodeType == SignalTreeNodeType.WAVEFORM)
            {
                TreeNode temp = m_dataTree.SelectedNodes[m_dataTree.SelectedNodes.Count - 1];
                this.m_dataTree.Nodes.Insert(temp.Index + 1, node);
            }
            else
            {
                this.m_dataTree.Nodes.Add(node);
            }
        }

        /// <summary>
        /// True when either curves or height maps are selected.
        /// </summary>
        public override bool HasSelection()
        {
            return this.HasCurveSelection || this.HasHeightMapSelected;
        }

        public override bool HasHeightMapSelected
        {
            get
            {
                return m_map.HasHeightMapSelected;
            }
        }

        public override bool Any1D()
        {
            return m_dataTree.SelectedNodes.Count > 0;
        }

        public override bool Any2D()
        {
            return m_map.m_selectedHeightMaps.Count > 0;
        }

        /// <summary>
        /// Counts tree nodes and selected height maps together; for example, 2 nodes and 1 map give
        /// 3.
        /// </summary>
        public override int SelectedCount()
        {
            return m_dataTree.SelectedNodes.Count + m_map.m_selectedHeightMaps.Count;
        }

        public override bool IsImageTreeEmpty
        {
            get
            {
                return m_map.IsEmpty ? true : false;
            }
        }

        /// <summary>
        /// True when no top-level node has a child, so a tree holding only empty groups counts as
        /// empty. The inner loop returns on the first child it meets.
        /// </summary>
        public override bool IsDataTreeEmpty
        {
            get
            {
                foreach (TreeNode sweepNode in m_dataTree.Nodes)
                {
                    foreach (TreeNode waveformNode in sweepNode.Nodes)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        public override bool Calibrated
        {
            get
            {
                if (Sweeps.Count > 0 && Calibrations.Count > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// AFM and video capture are always offered for this document type.
        /// </summary>
        public override bool CanAFMCapture
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The AFM panel is shown before the map captures into it.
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
        /// Whether the frame is grabbed at full resolution comes from the video configuration file.
        /// </summary>
        public override void VideoCapture()
        {
            Dirty = true;
            ShowAFM = true;
            m_map.VideoCapture(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.IsVideoCaptureAtFullResolution);
        }

        /// <summary>
        /// Captures into the given bitmap map instead of choosing the resolution from
        /// configuration.
        /// </summary>
        public override void VideoCapture(PlotObjectHeightMapBmp map)
        {
            Dirty = true;
            ShowAFM = true;
            m_map.VideoCapture(map);
        }

        #endregion

        #region AXD
        /// <summary>
        /// Acts only when the document is exactly a DocumentFileAXDSweep and ignores anything else.
        /// Unreadable waveforms are collected and reported together without stopping the load,
        /// while any other failure is rethrown as a format error with the original as inner
        /// exception.
        /// </summary>
        public override void LoadAXD(Lorvovia.AXD.Document doc)
        {
            if (doc.GetType() == typeof(DocumentFileAXDSweep))
            {
                try
                {
                    DocumentFileAXDSweep p = (DocumentFileAXDSweep)doc;

                    if (this.m_graph.YAxes.Count == 1 && this.m_graph.YAxes[0].Caption.Length == 0) this.m_graph.YAxes.Clear();	//	Hack to get rid of empty axis
                    if (this.m_graph.XAxes.Count == 1 && this.m_graph.XAxes[0].Caption.Length == 0) this.m_graph.XAxes.Clear();	//	Hack to get rid of empty axis

                    // The document's settings and axis-info collections replace this document's
                    // own; YAxisInfo is consulted below for channel labels and colours.
                    AFMSettings = p.AFMSettings;
                    ForceCurveSettings = p.ForceCurveSettings;
                    NuDMASettings = p.NuDMASettings;
                    SNOMSettings = p.SNOMSettings;
                    YAxisInfo = p.YAxisInfo;
                    // Holds one message per waveform that failed to build, so a single bad
                    // waveform does not abort its group.
                    List<string> errors = new List<string>();
                    foreach (AXDSweepGroup sGroup in p.Groups)
                    {
                        TreeNode groupNode = CreateGroupNode(sGroup);
                        m_dataTree.Nodes.Add(groupNode);
                        foreach (AXDSweepWaveform sWaveform in sGroup.Waveforms)
                        {
                            try
                            {
                                TreeNode waveformNode = CreateWaveformNode(sWaveform);
                                groupNode.Nodes.Add(waveformNode);
                            }
                            catch
                            {
                                // The message names the group and the waveform when the waveform
                                // has a non-blank name, and only the group otherwise.
                                var errorMessage = sWaveform != null && !string.IsNullOrWhiteSpace(sWaveform.Name) ?
                                    $"The data in '{sGroup.Name} / {sWaveform.Name}' is unreadable." :
                                    $"Unreadable data found in '{sGroup.Name}'.";
                                errors.Add(errorMessage);
                            }
                        }
                        // Recomputed after each group, because Calibrated depends on the Sweeps
                        // and Calibrations collections.
                        UpdateCalibrationAxis(Calibrated);


                        if (sGroup.Expanded)
                        {
                            groupNode.Expand();
                        }
                        else
                        {
                            groupNode.Collapse();
                        }
                        // Called after each group's expand or collapse state is restored from the
                        // file.
                        m_dataTree.ResetExpanding();
                    }

                    if (errors.Count > 0)
                    {
                        // A single error is shown alone. With two, the text is the header, a line
                        // break, the first message, another line break and the second message,
                        // because a break is added before each message once the text is non-blank.
                        var errorMessages = errors.Count > 1 ? "The following errors were encountered:\r\n" : "";
                        foreach (var errorMessage in errors)
                        {
                            if (!string.IsNullOrWhiteSpace(errorMessages))
                            {
                                errorMessages += "\r\n";
                            }

                            errorMessages += errorMessage;
                        }

                        Program.ShowErrorMessage(errorMessages, "File Error", null, "LoadAXD", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\apps\\AnalysisStudio\\Sweep\\DocSweep.cs", 762);
                    }


                    // Each data type found in the tree gets a channel-visibility entry. Label and
                    // colour default to DSLabel and DSColor and are overridden by a YAxisInfo
                    // entry whose DataSignal matches.
                    foreach (string dataType in m_dataTree.GetDataTypes())
                    {
                        string label = DSLabel(dataType);
                        string color = DSColor(dataType);

                        try
                        {
                            // An exception from the lookup is swallowed, leaving the defaults in
                            // place.
                            AXDDataAxisInfo axis = YAxisInfo.Find(delegate (AXDDataAxisInfo i)
                            {
                                return i.DataSignal == dataType;
                            });
                            if (axis != null)
                            {
                                label = axis.Label;
                                color = axis.Color;
                            }
                        }
                        catch { }

                        // Blank data types are not added as channels.
                        if (!string.IsNullOrWhiteSpace(dataType))
                        {
                            m_ctrlChannelVisibility.AddChannel(label, dataType, DataChannel.ColorFromString(color));
                        }
                    }

                    UpdateTreeVisibility();

                    // Channel views are assigned before the maps are added so
                    // GetAFMChannelViewSettings can be used during the loop, and assigned again
                    // after the other map settings.
                    m_map.ChannelViews = p.AFMChannelViews;
                    m_map.ClearHeightMaps();
                    foreach (HeightMap h in p.HeightMaps)
                    {
                        m_map.AddMap(h);
                        AFMChannelView channelView = m_map.GetAFMChannelViewSettings(h.DataChannel);
                        // Widens the view's Z range to cover each map; a view max of 50 and a map
                        // ZMax of 80 gives 80, while a map ZMax of 30 leaves 50.
                        channelView.ZRangeMax = Math.Max(channelView.ZRangeMax, h.ZMax);
                    }

                    foreach (Image i in p.Images)
                        m_map.AddImage(i);

                    // reset the zoom after first adding the height maps
                    m_map.ResetZoomPan();

                    // now assign everything else
                    m_map.UIChannels = p.AFMUIChannels;
                    m_map.ChannelViews = p.AFMChannelViews;
                    m_ctrlChannelVisibility.AXDMarkerChannels = p.AFMMarkerChannels;
                    
                    // The AFM panel is shown only when the file brought at least one height map.
                    if (m_map.HeightMaps.Count > 0)
                        ShowAFM = true;
                }
                catch (Exception e)
                {
                    // Wraps any failure so callers see one format error with the original
                    // exception attached.
                    throw new Exception("AXD Document format error", e);
                }


            }
        }

        #endregion
    }
}
