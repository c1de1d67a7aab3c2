/*
 * Sets up a spectra document that pairs a tree of spectra with a graph and a map, and works out
 * what the current tree selection allows. The constructor builds the controls, caches the realtime
 * managers and wires the tree, map and graph events, and Dispose unhooks those same handlers. The
 * properties read the tree's selection and check state to tell callers what can be shown, edited
 * or exported. For raw export, GetRawData picks nodes by export option and thins each parent's
 * children with PruneNodesForSweep. It then turns the test and reference sweeps of each
 * SNOMSpectra into plug-in data through CreateSweepPlugInData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Stage;
using AnalysisStudio.Actuators;
using AnalysisStudio.Controls;
using AnalysisStudio.Document;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.NanoIR;
using AnalysisStudio.SNOM;
using Lorvovia.Exceptions;
using NationalInstruments.UI;
using Lorvovia.Utilities;

namespace AnalysisStudio
{
  /// <summary>
  ///   NanoIR Graph Map Document
  /// </summary>
  public partial class DocIR : DocAXD, INanoIRConsumer, IPointSpectraConsumer, ISNOMConsumer, ISNOMBroadbandConsumer,BroadbandFTIR.IOpusDataConsumer
  {
    /// <summary>
    /// Realtime director passed to the constructor; the NanoIR and actuator managers below are read
    /// from it there, so a null director fails construction.
    /// </summary>
    private DirectorOfRealtimeManagement m_rtDirector;
    private ManagerRealTimeNanoIR m_rtManagerNanoIR;
    private ManagerRealTimeActuators m_rtManagerActuators;
    private IRDocSpectra m_acqSpectra;
    private TreeNode m_acqNode;
    private int m_acqDataPoints;
    private int m_spectraCount;
    private double m_accumPeakZero;
    private double m_accumPeakIZero;
    private object m_lastPropertyViewObject;
    /// <summary>
    /// Last folder chosen in a bulk ringdown export; while it is null, ExportRingDown suggests the
    /// folder taken from the document's Text instead.
    /// </summary>
    private string m_exportDir;
    private bool m_loadingViewSettings;
    private bool m_captureEOF;
    private bool m_unloadRTHandlersAfterCapture;
    private WaveformPropertyView m_copyPropertyView;
    private DocAXD m_copySrcDoc;

    private readonly Lorvovia.PlugIns.PlugInDataCollection m_plugInInput = new Lorvovia.PlugIns.PlugInDataCollection();
    /// <summary>
    /// DICTIONARY FOR LABVIEW REALTIME PLOTTING...LabView needs a distinct entry in the dictionary for plots so let's use an int that won't be added to e.g Count - total points for real time plotting
    /// </summary>
    private readonly Dictionary<DataChannel,int> pointsAcquired=new Dictionary<DataChannel,int>();
    private readonly Dictionary<DataChannel, int> currentCoAvgIndex = new Dictionary<DataChannel, int>();
    private System.Windows.Forms.ToolTip m_spectraToolTip = new System.Windows.Forms.ToolTip();
    private int m_numPreRings = 1;
    private System.Windows.Forms.Timer m_tipLocTimer = new System.Windows.Forms.Timer();
    private Lorvovia.PlugIns.Analysis.PlugInSmooth m_smooth = new Lorvovia.PlugIns.Analysis.PlugInSmooth();
    private Lorvovia.PlugIns.Analysis.PlugInIIRLowPass m_lowPassFilter = new Lorvovia.PlugIns.Analysis.PlugInIIRLowPass();
    private Lorvovia.PlugIns.Analysis.PlugInIIRHighPass m_highPassFilter = new Lorvovia.PlugIns.Analysis.PlugInIIRHighPass();
    private AXDCollection<IRBackground> m_backgrounds = new AXDCollection<IRBackground>();
    private object m_captureEOFLock = new object();
    /// <summary>
    /// Copy buffer handed out by CopyNodes; the getter returns this same instance, so callers fill
    /// and clear the document's own collection.
    /// </summary>
    private SignalNodeCollection m_copyNodes = new SignalNodeCollection();
    /// <summary>
    /// Cut buffer handed out by CutNodes, shared with callers in the same way as the copy buffer.
    /// </summary>
    private SignalNodeCollection m_cutNodes = new SignalNodeCollection();
    private PlotFactory2D m_plotFactory = new PlotFactory2D();
    /// <summary>
    /// Channels searched by DataSignal in GetDataChannel when a looked-up definition is still named
    /// as unknown; the first match found is returned.
    /// </summary>
    private List<DataChannel> channelCache = new List<DataChannel>();

    #region designer fields
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private Lorvovia.Controls.ControlTAGraph m_graphSpectra;
    private NationalInstruments.UI.WaveformPlot m_spectraPlot;
    private NationalInstruments.UI.XAxis xAxis1;
    private NationalInstruments.UI.YAxis yAxis1;
    private ControlDataTree m_tvSpectra;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox comboBox4;
    private System.Windows.Forms.Button button6;
    private System.Windows.Forms.ComboBox comboBox5;
    private System.Windows.Forms.Label label7;
    private Lorvovia.Controls.ControlTAGroupBox m_gbSpectra;
    private Lorvovia.Controls.ControlTAGroupBox m_gbSpectraList;
    private System.Windows.Forms.ImageList m_ilSignalTree;
    private Lorvovia.Controls.ControlTAGroupBox m_gbChannelVisibility;
    private System.Windows.Forms.ContextMenuStrip m_signalTreeContextMenu;
    private System.Windows.Forms.ToolStripMenuItem m_copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_cutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_pasteToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem m_renameToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_deleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem m_collapseSelectedFoldersToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_expandSelectedFoldersToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_showToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_selectAllToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_selectLikeSignalsToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator m_insertToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem m_insertFolderToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_insertCursorToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator m_renderToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem m_renderSpectraDataToolStripMenuItem;
    private NationalInstruments.UI.XYCursor m_spectraCursor;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.ToolStripSeparator m_formatToolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem m_copyFormatToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_pasteFormatToolStripMenuItem;
    private Lorvovia.Controls.ControlTAGroupBox m_gbBackgroundOptions;
    private System.Windows.Forms.RadioButton m_rbBackgroundNormal;
    private System.Windows.Forms.RadioButton m_rbBackgroundSmooth;
    private System.Windows.Forms.RadioButton m_rbBackgroundCorrelate;
    private System.Windows.Forms.RadioButton m_rbBackgroundOff;
    public AnalysisStudio.Controls.ControlMultiImageListMap m_map;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.RadioButton m_rbBackgroundBeamShapeFactor;
    private AnalysisStudio.Controls.ControlChannelVisibility ctrlChannelVisibility;
    private System.Windows.Forms.ToolStripMenuItem recalculateChannelSpectrumToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recalculateSpectraBatchToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator m_recalculateToolStripSeparator;
    #endregion // designer fields

    #region logging
    protected static void Log(string s)
    {
    }

    protected static void LogLine(string s)
    {
    }

    protected static void LogLine(Exception ex)
    {
    }
    #endregion // logging

    #region Constructor

    /// <summary>
    ///   construct a nanoir document 
    /// </summary>
    public DocIR(DirectorOfRealtimeManagement rtDirector)
    {
      // windows form designer generated method
      // its instantiating the GUI page!
      InitializeComponent();

      // Forces the first panel of both split containers open, whatever the designer left, before
      // the map panel is set up by ShowAFM below.
      splitContainer2.Panel1Collapsed = false;
      splitContainer1.Panel1Collapsed = false;

      // The managers are read once here, so later code uses these cached references rather than
      // asking the director again.
      m_rtDirector = rtDirector;
      m_rtManagerNanoIR = m_rtDirector.NanoIR;
      m_rtManagerActuators =  m_rtDirector.Actuators;

      // Defers load-time work to DocIR_Load, which runs only when the form is first shown, after
      // this constructor has finished.
      this.Load += new EventHandler(DocIR_Load);

      // register callbacks
      // spectra data visibility control and measurment tree view
      m_tvSpectra.NodesSelected += new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesSelected);
      // Each handler added here is removed with an equal delegate in Dispose, so any new
      // subscription should be added there as well.
      m_tvSpectra.NodesDeleted += new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesDeleted);
      m_tvSpectra.AfterCheck += new TreeViewEventHandler(m_tvSpectra_AfterCheck);
      m_tvSpectra.AfterLabelEdit += new NodeLabelEditEventHandler(m_tvSpectra_AfterLabelEdit);
      m_tvSpectra.UpdateMenuRequest += new ControlDataTree.UpdateMenuRequestHandler(m_tvSpectra_UpdateMenuRequest);
      // The tree shows this context menu on right click; UpdateMenuRequest above lets the document
      // adjust its items first.
      m_tvSpectra.RightClickMenu = m_signalTreeContextMenu;

      // height map area and controls
      m_map.LocationClicked += new LocationClickedHandler(m_map_LocationClicked);
      // Map clicks and data selections come back to the document through these handlers.
      m_map.MarkerClicked += new MarkerClickedHandler(m_map_MarkerClicked);
      m_map.DataSelected += new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);

      // holds the spectra signals
      m_graphSpectra.PlotSelectEvent += new Lorvovia.Controls.ControlTAGraph.PlotSelectEventHandler(m_graphSpectra_PlotSelectEvent);

      // Empties the graph's plot list so spectra plots are added only as data is loaded.
      m_graphSpectra.Plots.Clear();
      // The cursor is added only when missing, so the graph never holds it twice even if the
      // designer already placed it.
      if (!m_graphSpectra.Cursors.Contains(m_spectraCursor))
      {
        m_graphSpectra.Cursors.Add(m_spectraCursor);
      }




      // Reset to indicate unchanged data.
      Dirty = false;

      // Starts with the map panel collapsed and hidden; the ShowAFM setter does both steps
      // together.
      ShowAFM = false;
    }
    #endregion // Constructor

    #region Dispose
    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Removal works with a fresh delegate because delegates for the same method on the same
      // instance compare equal.
      m_tvSpectra.NodesSelected -= new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesSelected);
      m_tvSpectra.NodesDeleted -= new ControlDataTree.UpdateNodesHandler(m_tvSpectra_NodesDeleted);
      m_tvSpectra.AfterCheck -= new TreeViewEventHandler(m_tvSpectra_AfterCheck);
      m_tvSpectra.AfterLabelEdit -= new NodeLabelEditEventHandler(m_tvSpectra_AfterLabelEdit);
      m_tvSpectra.UpdateMenuRequest -= new ControlDataTree.UpdateMenuRequestHandler(m_tvSpectra_UpdateMenuRequest);

      // height map
      m_map.LocationClicked -= new LocationClickedHandler(m_map_LocationClicked);
      m_map.MarkerClicked -= new MarkerClickedHandler(m_map_MarkerClicked);
      m_map.DataSelected -= new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);

      // spectra graph
      m_graphSpectra.PlotSelectEvent -= new Lorvovia.Controls.ControlTAGraph.PlotSelectEventHandler(m_graphSpectra_PlotSelectEvent);

      // Designer components are disposed only on the disposing path, but the event handlers above
      // are unhooked on both paths.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Base disposal runs last, after this document has let go of its own controls' events.
      base.Dispose(disposing);
    }
    #endregion //Dispose

    #region properties 

    /// <summary>
    /// whether or not to show the raw data menu
    /// </summary>
    public bool CanShowRawData
    {
      get
      {
        // True only for exactly one selected node whose tag is an IRDocSpectra; ShowRawRingdown
        // and ShowRawRingdownFFT rely on this before casting SelectedNodes[0].Tag.
        return (m_tvSpectra.SelectedNodes.Count == 1) && (m_tvSpectra.SelectedNodes[0].Tag is IRDocSpectra);
      }
    }

    /// <summary>
    /// whether or not to export the raw data menu
    /// </summary>
    public bool CanExportRawData
    {
      get
      {
        // Returns true at the first selected node tagged IRDocSpectra or SNOMSpectra; an empty
        // selection, or one with neither tag, gives false.
        if (m_tvSpectra.SelectedNodes.Count > 0)
        {
          foreach (TreeNode node in m_tvSpectra.SelectedNodes)
          {
            if (node.Tag is IRDocSpectra)
            {
              return true;
            }
            
            if (node.Tag is SNOMSpectra)
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    /// <summary>
    /// whether or not ac-lo chain editing option should be enabled
    /// </summary>
    public bool CanEditChannels
    {
      get
      {
        bool rval = false;
        // Every selected node must be tagged IRDocSpectra: a selection of two IRDocSpectra nodes
        // gives true, and adding one SNOMSpectra node gives false at once. An empty selection
        // gives false because rval starts false.
        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          if (node.Tag is IRDocSpectra)
            rval = true;
          else
            return false;
        }
        return rval;

      }
    }

    /// <summary>
    /// whether or not there is spectra data selected
    /// </summary>
    public bool IsSpectraSelected
    {
      get
      {
        if (m_tvSpectra.SelectedNodes.Count > 0)
        {
          // Decided by the tree's SelectedNodeType for the whole selection; only these three node
          // types count as spectra.
          switch (m_tvSpectra.SelectedNodeType)
          {
            case SignalTreeNodeType.SPECTRA:
            case SignalTreeNodeType.SNOMSpectra:
            case SignalTreeNodeType.OPUSSpectrum:
              return true;
            default:
              break;
          }
        }
        return false;
      }
    }

    /// <summary>
    /// whether or not there is an AFM image selected
    /// </summary>
    public bool IsAFMImageSelected
    {
      get
      {
        // Reports the map control's own height-map selection state.
        return m_map.HasHeightMapSelected;
      }
    }
    

    /// <summary>
    /// Holds the collection of copied SignalNode objects
    /// </summary>
    public SignalNodeCollection CopyNodes
    {
      get
      {
        return m_copyNodes;
      }
    }

		/// <summary>
		/// Holds the collection of cut SignalNode objects
		/// </summary>
    public SignalNodeCollection CutNodes
    {
      get
      {
        return m_cutNodes;
      }
    }

    /// <summary>
    /// returns a list of spectra tvList nodes that are currently selected
    /// </summary>
    public List<TreeNode> SelectedNodes
    {
      get
      {
        return m_tvSpectra.SelectedNodes;
      }
    }

    /// <summary>
    /// returns a list of spectra tvList nodes that are currently checked
    /// </summary>
    public List<TreeNode> CheckedNodes
    {
      get
      {
        List<TreeNode> nodes = new List<TreeNode>();
        // Collects the checked direct children of one parent; deeper descendants are not visited.
        Func<TreeNode, IEnumerable<TreeNode>> mapChannel = parent =>
        {
          List<TreeNode> rval = new List<TreeNode>();
          foreach (TreeNode node in parent.Nodes)
          {
            if (node.Checked)
            {
              rval.Add(node);
            }
          }
          return rval;
        };
        // Walks only two levels. Each checked top-level node is added, then its checked children,
        // so a parent always comes before its children. An unchecked parent with one checked child
        // of two adds just that child.
        foreach (TreeNode parent in m_tvSpectra.Nodes)
        {
          if (parent.Checked)
          {
            nodes.Add(parent);
          }
          if (parent.Nodes != null)
          {
            var childNodes = mapChannel(parent);
            // mapChannel always returns a list, so the null test never fails here; empty lists add
            // nothing.
            if (childNodes != null && childNodes.Count() > 0)
              nodes.AddRange(childNodes);
          }
        }
        return nodes;
      }
    }

    /// <summary>
    /// returns whether there is a selection or not.
    /// </summary>
    public bool HasSpectraSelection
    {
      get
      {
        // Guards against a null list as well as an empty one.
        return m_tvSpectra.SelectedNodes != null && m_tvSpectra.SelectedNodes.Count > 0;
      }
    }

    /// <summary>
    /// whether to show the AFM image
    /// </summary>
    public bool ShowAFM
    {
      set
      {
        // Collapsing and hiding are done together so the panel takes up no space and is not drawn
        // while the map is off.
        splitContainer2.Panel2Collapsed = !value;
        if (value)
        {
          splitContainer2.Panel2.Show();
        }
        else
        {
          splitContainer2.Panel2.Hide();
        }
      }
    }

    #endregion

    #region public methods 
    /// <summary>
    /// Get the DataChannel associated with the string
    /// </summary>
    /// <param name="dataSignal">The given DataSignal string</param>
    /// <returns>The DataChannel</returns>
    public DataChannel GetDataChannel(string dataSignal)
    {
      // Looks the signal up in the configured channels, ignoring case; a signal not found there
      // gets a new DataChannel built from the signal text.
      DataChannel dataChannel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(dataSignal, StringComparison.InvariantCultureIgnoreCase);
      if (dataChannel == null)
      {
        dataChannel = new DataChannel(dataSignal);
      }
      // This label marks a channel that is still unresolved; the IR channel definitions are then
      // tried for its label, units and colour name.
      if (dataChannel.Label == "Unknown data signal")
      {
        var channelDefinition = DataChannels.IR.GetChannel(dataSignal);
        if (channelDefinition != null)
        {
          dataChannel.Label = channelDefinition.Name;
          dataChannel.Units = channelDefinition.Units;
          dataChannel.Color = channelDefinition.Color.Name;
        }

        // Okay, it is possible that the order of the calls to SnomRawData() etc. caused more than one type of "unknown" text to get into cache..
        if (channelDefinition != null && channelDefinition.Name.Contains("Unknown") && channelCache.Exists(x => x.DataSignal == dataSignal))
        {
          dataChannel = channelCache.FirstOrDefault(x => x.DataSignal == dataSignal);
        }
      }
      return dataChannel;
    }

    /// <summary>
    /// list of s-snomm structure classes
    /// </summary>
    public List<SNOMSpectra> GetAllPlugInData(SignalTreeNodeType type)
    {
      List<SNOMSpectra> returnSpectrums = new List<SNOMSpectra>();
      // Only top-level nodes are scanned. Each match is cast straight to SNOMSpectra, so type must
      // be a node type whose tags are SNOMSpectra.
      foreach (TreeNode node in m_tvSpectra.Nodes)
      {
          if (GetNodeType(node) == type)
          {
            returnSpectrums.Add((SNOMSpectra)node.Tag);
          }
      }
      return returnSpectrums;
    }
    
    /// <summary>
    /// when exporting raw data...
    /// </summary>
    public PlugInDataCollection GetRawData(ExportOption option)
    {
      PlugInDataCollection collection = new PlugInDataCollection();
      List<TreeNode> selectedNodes = new List<TreeNode>();
      // ALLDATA takes every top-level node whether checked or not. SAMEASDOC takes checked nodes
      // over two levels, SELECTIONONLY takes the current selection, and any other option throws.
      switch (option)
      {
        case ExportOption.ALLDATA:
          selectedNodes = m_tvSpectra.Nodes.OfType<TreeNode>().ToList(); // all the nodes (checked or unchecked)
          break;
        case ExportOption.SAMEASDOC:
          selectedNodes = CheckedNodes;
          break;
        case ExportOption.SELECTIONONLY:
          selectedNodes = SelectedNodes;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }

      // Thins the list so each parent keeps only the sweep plots wanted, and parents whose
      // children are listed are replaced by those children.
      selectedNodes = PruneNodesForSweep(selectedNodes);

      foreach (TreeNode node in selectedNodes)
      {
        if (IsSpectra(node) || IsSpectra(node.Parent))
        {
          // A whole SNOMSpectra node contributes both its test and its reference sweeps.
          if (GetNodeType(node) == SignalTreeNodeType.SNOMSpectra)
          {
            SNOMSpectra spectrum = node.Tag as SNOMSpectra;
            if (spectrum != null)
            {
              AddRawTestDataToPlugInCollection(spectrum,collection);
              AddRawRefDataToPlugInCollection(spectrum, collection);
            }
          }
          else if (GetNodeType(node.Parent) == SignalTreeNodeType.SNOMSpectra && node.Tag is WaveformPlot)
          {
            // For a plot under a SNOMSpectra, the plot's tag text picks which data of the parent
            // spectrum are exported.
            var plot = node.Tag as WaveformPlot;
            var spectrum = node.Parent.Tag as SNOMSpectra;
            if (plot != null && spectrum != null)
            {
              // Matching is done on the lower-cased tag. For example a tag of "Raw Reference"
              // contains both "raw" and "ref" and sends reference data only, while "Raw Amplitude"
              // sends test data only.
              string plotString = plot.Tag.ToString().ToLower();
              if (plotString .Contains("raw")) // only doing raw input spectrum data for now...proc spectra will have to check the spectra recipe - transformations and phasing
              {
                if (plotString.Contains("reference") || plotString.Contains("ref"))
                {
                  AddRawRefDataToPlugInCollection(spectrum,collection);
                }
                else
                {
                  AddRawTestDataToPlugInCollection(spectrum, collection);
                }
                  
              }
              else // will be user doing PSD or profile...just send all data
              {
                // A plot whose tag lacks "raw" sends both test and reference data.
                AddRawTestDataToPlugInCollection(spectrum, collection);
                AddRawRefDataToPlugInCollection(spectrum,collection);
              }
            }
          }
         }
      }
      return collection;
    }

    /// <summary>
    /// Returns top-level nodes in their source order, then for each parent its kept children in
    /// source order. Each parent is seen once, however many of its children are listed.
    /// </summary>
    public List<TreeNode> PruneNodesForSweep(List<TreeNode> lstSourceNodes)
    {
        var collection = new List<TreeNode>();
        var lstParentNodes = new List<TreeNode>();
        foreach (var node in lstSourceNodes)
        {
            // A child records its parent once; a top-level node goes straight into the output and
            // also counts as a parent, so its own listed children can replace it.
            if ((node.Parent != null) && !lstParentNodes.Contains(node.Parent))
                lstParentNodes.Add(node.Parent);
            else if((node.Parent==null)&&!lstParentNodes.Contains(node))
            {
                lstParentNodes.Add(node);
                collection.Add(node);
            }
        }

        foreach (var parentNode in lstParentNodes)
        {
            //we are going to prune every collection at parentNode level.
            var isForwardSweepFound = false;
            var isReverseSweepFound = false;
            // Children of this parent that were in the source list, in source order.
            var sourcefilteredCollection = lstSourceNodes.Where(node => node.Parent == parentNode).ToList();//every node for this parent
            var lstSweeps = new List<TreeNode>();

            if (sourcefilteredCollection.Count > 0)//If it is about to be added to the collection
            {
                // A parent is dropped from the output when any of its children were listed, so the
                // children stand for it.
                if (collection.Contains(parentNode)) //and this parent node is in it
                    collection.Remove(parentNode); //take that parent node of the output collection.
            }



            // Only children tagged WaveformPlot can be kept. A parent whose listed children carry
            // other tags is removed above and adds nothing.
            foreach (var node in sourcefilteredCollection)
            {
                if (node.Tag is WaveformPlot)
                {
                    var plotString = (node.Tag as WaveformPlot).Tag.ToString().ToLower();
                    // Scanning continues until a raw reference and a raw non-reference plot have
                    // both been kept. Raw non-reference plots before the first raw reference are
                    // all kept: with rawA, rawB, rawRef all three stay, but with rawA, rawRef,
                    // rawB only rawA and rawRef stay.
                    if (!isForwardSweepFound || !isReverseSweepFound)//we havent found at least one sweep yet.
                    {

                        if (plotString.Contains("raw")) //looking for raw sweeps
                        {
                            // Only the first raw reference is kept; a later one is skipped, since
                            // it can only be reached after a non-reference plot has already been
                            // found.
                            if (plotString.Contains("ref") && !isReverseSweepFound)//if it is a ref then we only need one.
                            {
                                lstSweeps.Add(node);
                                isReverseSweepFound = true;

                            }
                            else if (!plotString.Contains("ref") || isForwardSweepFound)//we keep anything that's not a ref. and late refs. later one..
                            {
                                lstSweeps.Add(node);
                                isForwardSweepFound = true;
                            }
                        }
                        else//if it's not raw, it's all we've got..so return it and clear out any raws.
                        {
                            // A non-raw plot reached before both kinds are found replaces
                            // everything gathered for this parent and ends the scan. In rawA,
                            // procX the result is procX alone.
                            lstSweeps.Clear();
                            lstSweeps.Add(node);
                            break;
                        }
                    }
                }
            }
            isForwardSweepFound = false;
            isReverseSweepFound = false;
            // Adds this parent's kept plots to the output after its top-level nodes; the flags and
            // list are reset for the next parent.
            collection.AddRange(lstSweeps);
            lstSweeps.Clear();
    }
        
        return collection;

    }
    public void AddRawTestDataToPlugInCollection(SNOMSpectra spectrum,PlugInDataCollection collection)
    {
        // One plug-in data item is added per channel and per wavenumber key, in dictionary order;
        // null test data adds nothing.
        if (spectrum.TestData != null)
        {
          foreach (var dataChannel in spectrum.TestData.Keys)
          {
            foreach (var wn in spectrum.TestData[dataChannel].Keys)
            {
              var YData = spectrum.TestData[dataChannel][wn];
              var pd = CreateSweepPlugInData(spectrum, dataChannel, wn, YData, false);
              collection.Add(pd);
            }
          }
          
        }
    }
    public void AddRawRefDataToPlugInCollection(SNOMSpectra spectrum, PlugInDataCollection collection)
    {
        // Same walk as the test data, with isReference set so the names carry "Ref"; null
        // reference data adds nothing.
        if (spectrum.ReferenceData != null)
        {
          foreach (var dataChannel in spectrum.ReferenceData.Keys)
          {
            foreach (var wn in spectrum.ReferenceData[dataChannel].Keys)
            {
              var YData = spectrum.ReferenceData[dataChannel][wn];
              var pd = CreateSweepPlugInData(spectrum, dataChannel, wn, YData, true);
              collection.Add(pd);
            }
          }
          
        }
    }
    public PlugInData1D CreateSweepPlugInData(SNOMSpectra spectrum, DataChannel ch, double wn, double[] data, bool isReference)
    {
          // Sweep units default to "um" when none are stored; their prefix drives the conversions
          // below.
          var sweepUnit = new DataUnit(spectrum.InterferogramParams.SweepUnits ?? "um");

          // Start and step are converted from the sweep unit's prefix to micro. The rate is points
          // per micro unit, so a step of 0.5 in "um" gives a rate of 2. A zero step gives an
          // infinite double rate rather than an exception.
          var sweepStart = Lorvovia.Metric.DataValue.Convert(spectrum.InterferogramParams.SweepStart, sweepUnit.Prefix, Lorvovia.Metric.Prefix.micro);
          var dataRate = 1.0 / Lorvovia.Metric.DataValue.Convert(spectrum.InterferogramParams.SweepIncrement, sweepUnit.Prefix, Lorvovia.Metric.Prefix.micro);
          var plugInData = new Lorvovia.PlugIns.PlugInData1D(data, sweepStart, dataRate);
          plugInData.XLabel = string.Format("( {0} )", sweepUnit);
          plugInData.XUnits = sweepUnit;
          plugInData.YUnits = new DataUnit(ch.Units);
          plugInData.Color = ch.Color;
          // A wavenumber of 0 leaves the "/ cm-1" suffix off. For example, a reference on a
          // channel labelled Amp at 1700 is named "s-SNOM Ref Amp / 1700 cm-1".
          if (isReference)
          {
            if (wn == 0)
              plugInData.Name = string.Format("s-SNOM Ref {0}",ch.Label);
            else
              plugInData.Name = String.Format("s-SNOM Ref {0} / {1} cm-1", ch.Label, wn);
          }
          else
          {
            if (wn == 0)
              plugInData.Name = String.Format("s-SNOM {0}", ch.Label);

            else
              plugInData.Name = String.Format("s-SNOM {0} / {1} cm-1", ch.Label, wn);
          }
          // The item points back at its source spectrum and takes the channel's DataSignal as its
          // data type, so consumers can trace it to the tree.
          plugInData.Reference = spectrum;
          plugInData.DataType = ch.DataSignal;
          plugInData.DataTypeLabel = ch.Label;
          plugInData.SampleRate = spectrum.InterferogramParams.DataRate;
          plugInData.ScanRate = spectrum.InterferogramParams.SweepVelocity;
          plugInData.XAxisInverted = false;

      return plugInData;
    }


    /// <summary>
    /// whether or not the CSV raw data option should be shown
    /// </summary>
    public bool CanExportCSVRawData(ExportOption option)
    {
      // check to see if we can export the raw data
      bool rVal = false;
      // rawCount is compared against a total for each option; true needs every counted node to
      // have raw data and at least one of them.
      int rawCount = 0;
      switch (option)
      {
        case ExportOption.ALLDATA:
          // Only top-level nodes count here. With three nodes, two of them SNOMSpectra with raw
          // data and one other, rawCount is 2 against 3, so the result is false.
          foreach (TreeNode node in m_tvSpectra.Nodes)
          {
            if (node.Tag is SNOMSpectra)
            {
              SNOMSpectra spectrum = node.Tag as SNOMSpectra;
              if (spectrum == null && node.Parent != null)   // the first case is here to cover one-data point data (SNOMSpectra itself is a child of a Document tree node)
              {
                if (node.Parent.Tag is SNOMSpectra) // in this case, user may have created multiple chains via mapping.
                {
                  spectrum = (SNOMSpectra)node.Parent.Tag;
                }
                else
                  return false;
              }
              if (spectrum.HasRawData)
                rawCount++;
            }

          }
          if (rawCount == m_tvSpectra.Nodes.Count && rawCount != 0)
            rVal = true;
          break;
        case ExportOption.SAMEASDOC:
          // Only children of top-level nodes are counted. Every checked child adds to
          // checkedNodes, but only checked children that are a SNOMSpectra, or sit under one, and
          // have raw data add to rawCount.
          int checkedNodes = 0;
          foreach (TreeNode parent in m_tvSpectra.Nodes)
          {
            foreach (TreeNode node in parent.Nodes)
            {
              if (node.Checked)
                checkedNodes++;
              if (node.Tag is SNOMSpectra || node.Parent.Tag is SNOMSpectra)
              {
                if (node.Checked)  // only export scans that are checked
                {
                  SNOMSpectra spectrum = node.Tag as SNOMSpectra;
                  if (spectrum == null)
                  {
                    spectrum = (SNOMSpectra)node.Parent.Tag;
                  }
                  if (spectrum.HasRawData)
                    rawCount++;
                }
              }
            }
          }
          if (rawCount == checkedNodes && rawCount != 0)
            rVal = true;
          break;
        case ExportOption.SELECTIONONLY:
          // Every selected node must be a SNOMSpectra, or a child of one, with raw data, for
          // rawCount to equal the selection count.
          foreach (TreeNode node in m_tvSpectra.SelectedNodes)
          {

            if (node.Tag is SNOMSpectra || (node.Parent != null && node.Parent.Tag is SNOMSpectra))
            {
              SNOMSpectra spectrum = node.Tag as SNOMSpectra;
              if (spectrum == null && node.Parent != null)   // the first case is here to cover one-data point data (SNOMSpectra itself is a child of a Document tree node)
              {
                if (node.Parent.Tag is SNOMSpectra) // in this case, user may have created multiple chains via mapping.
                {
                  spectrum = (SNOMSpectra)node.Parent.Tag;
                }
                else
                  return false;
              }
              if (spectrum.HasRawData)
                rawCount++;
            }
          }
          if (rawCount == m_tvSpectra.SelectedNodes.Count && rawCount != 0)
            rVal = true;
          break;
        default:
          // Unknown options never allow CSV export.
          return false;
      }
      return rVal;
    }

    /// <summary>
    /// show a window with raw data plots
    /// </summary>
    public void ShowRawRingdown()
    {
      // The guard ensures exactly one IRDocSpectra is selected, so the cast below cannot fail. The
      // dialog is modal and owned by this document.
      if (CanShowRawData)
      {
        IRDocSpectra spectra = (IRDocSpectra)m_tvSpectra.SelectedNodes[0].Tag;
        ViewFormIRRawData viewRawDataForm = new ViewFormIRRawData();
        viewRawDataForm.LoadDeflectionData(spectra);
        viewRawDataForm.ShowDialog(this);
      }
    }

    /// <summary>
    /// show a window with raw data plots
    /// </summary>
    public void ShowRawRingdownFFT()
    {
      // Same guard and cast as ShowRawRingdown, but loads the FFT view of the same spectrum.
      if (CanShowRawData)
      {
        IRDocSpectra spectra = (IRDocSpectra)m_tvSpectra.SelectedNodes[0].Tag;
        ViewFormIRRawData viewRawDataForm = new ViewFormIRRawData();
        viewRawDataForm.LoadFFTData(spectra);
        viewRawDataForm.ShowDialog(this);
      }
    }

    /// <summary>
    /// export the current ringdown data to the text file
    /// </summary>
    public void ExportRingDown()
    {
      // get a list of all checked spectra containinging ringdown information
      try
      {

        // targets and sources are filled together, so the node text at each index names the
        // spectrum at the same index.
        List<string> targets = new List<string>();
        List<IRDocSpectra> sources = new List<IRDocSpectra>();

        foreach (TreeNode node in m_tvSpectra.SelectedNodes)
        {
          if (node.Tag is IRDocSpectra)
          {
            targets.Add(node.Text);
            sources.Add(node.Tag as IRDocSpectra);
          }
        }
        if (sources.Count <= 0)
        {
          // This error goes to the catch below, so an empty selection appears as the same error
          // message as a failed write.
          throw new Exception("No spectra containing ringdown data was selected.");
        }

        if (sources.Count == 1)
        {
          // export a single file...prompt user
          SaveFileDialog dlgSave = new SaveFileDialog();
          // Suggests the document's file name without its extension as the default name.
          dlgSave.FileName = Program.FileName(Text).Replace("." + Program.Ext(Text), "");
          dlgSave.Filter = "Tab Separated Values (*.txt)|*.txt";
          if (dlgSave.ShowDialog(this) == DialogResult.OK)
          {
            using (StreamWriter writer = new StreamWriter(dlgSave.FileName))
            {
              ExportRawRingDown(writer, sources[0]);
            }
          }
        }
        else  // export multiple files...prompt user for type
        {
          // make some suggestions
          ActionFormBulkFilename baseNameFinder = new ActionFormBulkFilename(Path.GetFileNameWithoutExtension(Text), ".txt", targets);
          baseNameFinder.Text = "Bulk Export Ringdown";
          // A folder chosen in an earlier bulk export is offered again; otherwise the folder comes
          // from the document's Text.
          if (m_exportDir == null)
          {
            baseNameFinder.TargetDirectory = Path.GetDirectoryName(Text);
          }
          else
          {
            baseNameFinder.TargetDirectory = m_exportDir;
          }

          if (baseNameFinder.ShowDialog(this) == DialogResult.OK)
          {
            // Remembers the chosen folder for the next bulk export from this document.
            m_exportDir = baseNameFinder.TargetDirectory;
            var currentverified = baseNameFinder.TargetPaths;
            // Only pairs that have both a target path and a source are written; any extra paths or
            // spectra are ignored.
            int min = Math.Min(currentverified.Count, sources.Count);
            for (int i = 0; i < min; i++)
            {
              // Each writer is closed even when writing fails. A failure stops the remaining files
              // and goes to the error message below.
              using (StreamWriter writer = new StreamWriter(currentverified[i]))
              {
                ExportRawRingDown(writer, sources[i]);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Every failure, including an empty selection, is reported through this one message
        // instead of reaching the caller.
        Program.ShowErrorMessage(ex, "Unable to write to text file.");
      }
    }
    #endregion

  }
}
