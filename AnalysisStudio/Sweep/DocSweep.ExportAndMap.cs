/*
 * Turns the sweep document's curve tree and height-map panel into export and exchange forms, and
 * passes view and interaction commands on to the map control and the graph. The tree has three
 * levels: group, then waveform, then cursor. Each waveform node's Tag is a WaveformPlot, and that
 * plot's Tag is its data-channel string. The node's Name is the key that links a curve to its
 * sweep, its calibration, its map marker and the Reference of outgoing plug-in data. SetPlugInData
 * uses that same key to update a curve in place. Selection display is rebuilt by calling
 * UnPaintAllNodes and then PaintSelectedNodes.
 */
using Lorvovia.AXD;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using AnalysisStudio.Controls;
using AnalysisStudio.Force;
using AnalysisStudio.NanoTA;
using AnalysisStudio.NuDMA;
using NationalInstruments.Analysis.Math;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace AnalysisStudio.Sweep
{
	public partial class DocSweep : DocAXD, ISweepConsumer, IForceDistanceConsumer, INuDMASweepConsumer
	{
		/// <summary>
		/// Builds the AXD snapshot. It copies the settings, walks groups and then the waveforms and
		/// cursors inside them, and then splits the map's height maps. Bitmap maps go to Images and
		/// all others go to HeightMaps.
		/// </summary>
		public override Lorvovia.AXD.Document ToAXD()
		{
			DocumentFileAXDSweep aXDDocument = new DocumentFileAXDSweep();
			aXDDocument.AFMSettings = this.AFMSettings;
			aXDDocument.ForceCurveSettings = this.ForceCurveSettings;
			aXDDocument.NuDMASettings = this.NuDMASettings;
			aXDDocument.SNOMSettings = this.SNOMSettings;
			aXDDocument.YAxisInfo = this.YAxisInfo;
			foreach (TreeNode node in m_dataTree.Nodes)
			{
				// Only group nodes at the root are written. Any other node at that level is
				// skipped, together with its children.
				if (GetNodeType(node) != SignalTreeNodeType.GROUP)
				{
					continue;
				}
				AXDSweepGroup aXDSweepGroup = new AXDSweepGroup();
				aXDSweepGroup.Name = node.Text;
				aXDSweepGroup.Visible = node.Checked;
				aXDSweepGroup.Expanded = node.IsExpanded;
				aXDDocument.Groups.Add(aXDSweepGroup);
				foreach (TreeNode node2 in node.Nodes)
				{
					if (GetNodeType(node2) != SignalTreeNodeType.WAVEFORM)
					{
						continue;
					}
					// The casts assume a waveform node's Tag is a WaveformPlot whose Tag is a
					// string; any other content throws InvalidCastException.
					WaveformPlot waveformPlot = (WaveformPlot)node2.Tag;
					AXDSweepWaveform aXDSweepWaveform = new AXDSweepWaveform();
					aXDSweepWaveform.Name = node2.Text;
					aXDSweepWaveform.DataChannel = (string)waveformPlot.Tag;
					aXDSweepWaveform.Visible = node2.Checked;
					aXDSweepWaveform.Samples = waveformPlot.GetYData();
					double defaultStart = waveformPlot.DefaultStart;
					double defaultIncrement = waveformPlot.DefaultIncrement;
					double[] xData = waveformPlot.GetXData();
					// Start and increment come from the real X data when there are at least two
					// points, assuming even spacing. For example, xData {2,4,6,8} gives start 2
					// and increment (8-2)/3 = 2. Otherwise the plot's defaults are used.
					if (xData != null && xData.Length > 1)
					{
						defaultStart = xData[0];
						defaultIncrement = (xData[xData.Length - 1] - xData[0]) / (double)(xData.Length - 1);
					}
					aXDSweepWaveform.Start = defaultStart;
					aXDSweepWaveform.Increment = defaultIncrement;
					// The node Name serves as the ID and as the lookup key for GetSweep and
					// GetCalibration.
					aXDSweepWaveform.ID = node2.Name;
					aXDSweepGroup.Waveforms.Add(aXDSweepWaveform);
					Lorvovia.AXD.WaveformView waveformView = new Lorvovia.AXD.WaveformView();
					// If any style read throws, the remaining view fields keep their defaults, and
					// the waveform is still exported with that partial view.
					try
					{
						waveformView.Color = waveformPlot.LineColor.Name;
						waveformView.ColorARGB = waveformPlot.LineColor.ToArgb();
						waveformView.Style = waveformPlot.LineStyle.Name;
						waveformView.Width = waveformPlot.LineWidth;
						waveformView.PointColor = waveformPlot.PointColor.Name;
						waveformView.PointStyle = waveformPlot.PointStyle.Name;
						waveformView.PointWidth = waveformPlot.PointSize.Width;
						waveformView.PointHeight = waveformPlot.PointSize.Height;
					}
					catch
					{
					}
					aXDSweepWaveform.View = waveformView;
					aXDSweepWaveform.Sweep = GetSweep(node2.Name);
					aXDSweepWaveform.Calibration = GetCalibration(node2.Name);
					// Only cursor children are stored; other child node types are ignored.
					foreach (TreeNode node3 in node2.Nodes)
					{
						if (GetNodeType(node3) == SignalTreeNodeType.CURSOR)
						{
							XYCursor xYCursor = (XYCursor)node3.Tag;
							Lorvovia.AXD.Cursor cursor = new Lorvovia.AXD.Cursor();
							cursor.Name = node3.Text;
							cursor.Visible = node3.Checked;
							cursor.Color = xYCursor.Color.Name;
							cursor.X = xYCursor.XPosition;
							cursor.Y = xYCursor.YPosition;
							aXDSweepWaveform.Cursors.Add(cursor);
						}
					}
				}
			}
			// Each non-bitmap map is converted by the map control, then its ZMax is replaced by
			// the ZRangeMax of the channel view for its data channel.
			foreach (Lorvovia.AXD.HeightMap item in from map in m_map.HeightMaps
				where !(map is PlotObjectHeightMapBmp)
				select map into map
				select PlotHeightMapToAXD(map))
			{
				AFMChannelView aFMChannelViewSettings = m_map.GetAFMChannelViewSettings(item.DataChannel);
				item.ZMax = aFMChannelViewSettings.ZRangeMax;
				aXDDocument.HeightMaps.Add(item);
			}
			// Bitmap height maps are kept apart and written as Images, not as HeightMaps.
			IEnumerable<PlotObjectHeightMapBmp> source = from map in m_map.HeightMaps.Where((PlotObjectHeightMap map) => map is PlotObjectHeightMapBmp)
				select map as PlotObjectHeightMapBmp;
			foreach (Lorvovia.AXD.Image item2 in source.Select((PlotObjectHeightMapBmp map) => PlotHeightMapBmpToAXD(map)))
			{
				aXDDocument.Images.Add(item2);
			}
			aXDDocument.AFMChannelViews = m_map.ChannelViews;
			aXDDocument.AFMUIChannels = m_map.UIChannels;
			aXDDocument.AFMMarkerChannels = m_ctrlChannelVisibility.AXDMarkerChannels;
			return aXDDocument;
		}

		/// <summary>
		/// GSF output is only possible for a selected height map; otherwise a plain Exception is
		/// thrown, so callers must catch it.
		/// </summary>
		public override void ToGSF(Stream stream)
		{
			if (HasHeightMapSelected)
			{
				m_map.ToGSF(stream);
				return;
			}
			throw new Exception("No data selected.");
		}

		public override AXDCollection<AFMChannelView> GetAFMChannelViews()
		{
			return m_map.ChannelViews;
		}

		/// <summary>
		/// Curve data comes first, built recursively from every root node, followed by all of the
		/// map's data, so 1D items precede 2D items.
		/// </summary>
		public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
		{
			PlugInDataCollection collection = new PlugInDataCollection();
			foreach (TreeNode node in m_dataTree.Nodes)
			{
				AddToPlugInDataCollection(collection, node);
			}
			foreach (PlugInData datum in m_map.GetAllPlugInData(doUseGlobalCoordinates))
			{
				collection.Add(datum);
			}
			return collection;
		}

		/// <summary>
		/// A selected group adds every waveform under it. Selecting both a group and one of its
		/// waveforms therefore adds that waveform twice.
		/// </summary>
		public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
		{
			PlugInDataCollection collection = new PlugInDataCollection();
			foreach (TreeNode selectedNode in m_dataTree.SelectedNodes)
			{
				AddToPlugInDataCollection(collection, selectedNode);
			}
			foreach (PlugInData datum in m_map.GetPlugInData(doUseGlobalCoordinates))
			{
				collection.Add(datum);
			}
			return collection;
		}

		/// <summary>
		/// Applies results coming back from a plug-in. For a 1D item, a Reference that resolves to
		/// a node updates that waveform in place. Otherwise the node named by SrcReference is
		/// duplicated and filled as a new curve. 2D items are handed to the map. The selection is
		/// rebuilt from the items that were applied.
		/// </summary>
		public override void SetPlugInData(PlugInDataCollection input)
		{
			PlugInDataCollection plugInDataCollection = input;
			base.Dirty = true;
			m_dataTree.SelectedNodes.Clear();
			foreach (PlugInData item in plugInDataCollection)
			{
				if (item is PlugInData1D)
				{
					PlugInData1D pd = item as PlugInData1D;
					// A null Reference, or one that no longer resolves, makes the item count as a
					// new result.
					TreeNode treeNode = ((pd.Reference != null) ? NodeByReference(pd.Reference.ToString()) : null);
					if (treeNode != null)
					{
						if (GetNodeType(treeNode) == SignalTreeNodeType.WAVEFORM)
						{
							WaveformPlot waveformPlot = (WaveformPlot)treeNode.Tag;
							// Resolution is samples per X unit, so the increment is its
							// reciprocal: Resolution 4 gives an increment of 0.25. A Resolution of
							// 0 gives an infinite increment rather than an exception.
							waveformPlot.LineColor = Color.FromArgb(pd.ColorARGB);
							waveformPlot.DefaultStart = pd.Start;
							waveformPlot.DefaultIncrement = 1.0 / pd.Resolution;
							waveformPlot.PlotY(pd.Data);
							m_dataTree.SelectedNodes.Add(treeNode);
							m_map.UpdateMarkerColor(treeNode.Name, Color.FromArgb(pd.ColorARGB));
						}
						// A resolved node that is not a waveform causes the item to be skipped.
						continue;
					}
					TreeNode treeNode2 = ((pd.SrcReference != null) ? NodeByReference(pd.SrcReference.ToString()) : null);
					// The selection is cleared and repainted before the throw. Items processed
					// earlier in the loop stay applied, and later items are not processed.
					if (treeNode2 == null)
					{
						m_dataTree.SelectedNode = null;
						UnPaintAllNodes();
						PaintSelectedNodes();
						throw new Exception("Source data no longer exists");
					}
					// If duplication returns null, the item is skipped without error.
					TreeNode treeNode3 = DuplicateScanSignal(treeNode2);
					if (treeNode3 == null)
					{
						continue;
					}
					treeNode3.Text = pd.Name;
					WaveformPlot waveformPlot2 = (WaveformPlot)treeNode3.Tag;
					waveformPlot2.LineColor = pd.DrawColor;
					waveformPlot2.DefaultIncrement = 1.0 / pd.Resolution;
					waveformPlot2.DefaultStart = pd.Start;
					// The new curve takes the item's DataType as its channel Tag and gets a Y axis
					// for that type and node name.
					waveformPlot2.Tag = pd.DataType;
					waveformPlot2.YAxis = ObtainYAxis(pd.DataType, treeNode3.Name);
					waveformPlot2.PlotY(pd.Data);
					// Writing the new node name back into the item means that passing the same
					// item again updates this node rather than creating another copy.
					pd.Reference = treeNode3.Name;
					// A source at the root has no parent, so the duplicate is not added to the
					// tree. It is still added to SelectedNodes.
					if (treeNode2.Parent != null)
					{
						treeNode2.Parent.Nodes.Add(treeNode3);
						treeNode2.Parent.Checked = true;
						treeNode3.Checked = true;
						treeNode3.EnsureVisible();
					}
					m_dataTree.SelectedNodes.Add(treeNode3);
				}
				else if (item is PlugInData2D)
				{
					m_map.SetPlugInData(item as PlugInData2D);
				}
			}
			// Everything is unpainted first, because PaintSelectedNodes only touches selected
			// nodes and would leave old highlights in place.
			m_dataTree.SelectedNode = null;
			UnPaintAllNodes();
			PaintSelectedNodes();
		}

		/// <summary>
		/// The whole collection goes to the map first. Then each 1D item whose Reference resolves
		/// has its node removed, and the scans are reloaded once at the end.
		/// </summary>
		public override void RemovePlugInData(PlugInDataCollection input)
		{
			base.Dirty = true;
			m_map.RemovePlugInData(input);
			List<PlugInData> list = input.FindAll((PlugInData x) => x is PlugInData1D);
			foreach (PlugInData1D item in list)
			{
				if (item.Reference != null)
				{
					TreeNode treeNode = NodeByReference(item.Reference.ToString());
					if (treeNode != null)
					{
						treeNode.Remove();
					}
				}
			}
			ReloadScans();
		}

		/// <summary>
		/// Adds the map's figure to the count of Y samples of every waveform in the tree. Cursor
		/// nodes add nothing.
		/// </summary>
		public override double GetArraySize()
		{
			double num = 0.0;
			num = m_map.GetArraySize();
			foreach (TreeNode node in m_dataTree.Nodes)
			{
				num += GetNodeArraySize(node);
			}
			return num;
		}

		/// <summary>
		/// Recursive: a waveform gives its Y sample count and a group gives the sum of its
		/// children. Any other node type gives 0.
		/// </summary>
		private double GetNodeArraySize(TreeNode node)
		{
			double num = 0.0;
			if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
			{
				num = new PlugInData1DIR((node.Tag as WaveformPlot).GetYData()).Data.Length;
			}
			else if (GetNodeType(node) == SignalTreeNodeType.GROUP)
			{
				foreach (TreeNode node2 in node.Nodes)
				{
					num += GetNodeArraySize(node2);
				}
			}
			return num;
		}

		/// <summary>
		/// Whether a height map is selected decides between map export and curve export; the two
		/// never mix.
		/// </summary>
		public override void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
		{
			if (HasHeightMapSelected)
			{
				ExportHeightMapToCSV(writer, separator, includeColumnHeaders, option);
			}
			else
			{
				ExportCurvesToCSV(writer, separator, includeColumnHeaders, option);
			}
		}

		/// <summary>
		/// Bulk export covers only the map; curves are not written.
		/// </summary>
		public override void BulkExportToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
		{
			m_map.BulkToCSV(folder, separator, includeColumnHeaders, option);
		}

		/// <summary>
		/// When img is null, a bitmap the size of the graph is created. Either way, the whole image
		/// is painted white and then the graph is drawn at text scale 1 with axes.
		/// </summary>
		public override System.Drawing.Image ExportToImage(System.Drawing.Image img)
		{
			if (img == null)
			{
				img = new Bitmap(m_graph.Width, m_graph.Height);
			}
			Rectangle bounds = new Rectangle(0, 0, img.Width, img.Height);
			using (Graphics graphics = Graphics.FromImage(img))
			{
				using (SolidBrush brush = new SolidBrush(Color.White))
				{
					graphics.FillRectangle(brush, bounds);
				}
				m_graph.Draw(new ComponentDrawArgs(graphics, bounds), 1f, true);
			}
			return img;
		}

		/// <summary>
		/// Same as ExportToImage, but the caller picks the text scale and whether axes are drawn.
		/// </summary>
		public override System.Drawing.Image ExportDataPlotToImage(System.Drawing.Image img, float textScaling, bool showAxes)
		{
			if (img == null)
			{
				img = new Bitmap(m_graph.Width, m_graph.Height);
			}
			Rectangle bounds = new Rectangle(0, 0, img.Width, img.Height);
			using (Graphics graphics = Graphics.FromImage(img))
			{
				using (SolidBrush brush = new SolidBrush(Color.White))
				{
					graphics.FillRectangle(brush, bounds);
				}
				m_graph.Draw(new ComponentDrawArgs(graphics, bounds), textScaling, showAxes);
			}
			return img;
		}

		public override System.Drawing.Image ExportAFMMapToImage(System.Drawing.Size size)
		{
			return ExportAFMMapToImage(size, true, 1f, true);
		}

		/// <summary>
		/// Markers are hidden only for the export. The finally block restores their visibility even
		/// if the export throws.
		/// </summary>
		public override System.Drawing.Image ExportAFMMapToImage(System.Drawing.Size size, bool showMarkers, float textScaling, bool includeColorbar)
		{
			if (!showMarkers)
			{
				m_map.HideAllMarkers();
			}
			try
			{
				return m_map.ExportToImage(size, textScaling, includeColorbar);
			}
			finally
			{
				UpdateMarkerVisibility();
			}
		}

		/// <summary>
		/// Width over height of the map ranges, for example 20 / 10 gives 2.0. A zero or NaN height
		/// range falls back to 1.0 to avoid division by zero.
		/// </summary>
		public override double MapAspectRatio
		{
			get
			{
				double heightMapRangeY = m_map.HeightMapRangeY;
				if (heightMapRangeY == 0.0 || double.IsNaN(heightMapRangeY))
				{
					return 1.0;
				}
				return m_map.HeightMapRangeX / heightMapRangeY;
			}
		}

		public override double MapZoom
		{
			get
			{
				return m_map.ZoomValue;
			}
			set
			{
				// The value is narrowed to float, so precision beyond float is lost when read
				// back.
				m_map.ZoomValue = (float)value;
			}
		}

		public override bool MapShowAxis
		{
			set
			{
				m_map.ShowAxis = value;
			}
		}

		public override DataChannel GetCachedMapChannel(string dataSignal)
		{
			return m_map.GetChannelFromCache(dataSignal);
		}

		public override void SetInteractionStatePointer()
		{
			m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PointEdit;
			m_map.SetInteractionStatePointer();
		}

		public override void SetInteractionStatePan()
		{
			m_graph.InteractionModeDefault = GraphDefaultInteractionMode.Pan;
			m_map.SetInteractionStatePan();
		}

		public override void SetInteractionStateZoom()
		{
			m_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomRectangle;
			m_map.SetInteractionStateZoom();
		}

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

		/// <summary>
		/// Undo goes to both the curve graph and the map, so the two views step back together.
		/// </summary>
		public override void UndoZoomPan()
		{
			m_graph.UndoZoomPan();
			m_map.UndoZoomPan();
		}

		/// <summary>
		/// After resetting both views, tree visibility is recomputed to match.
		/// </summary>
		public override void ResetZoomPan()
		{
			m_graph.ResetZoomPan();
			m_map.ResetZoomPan();
			UpdateTreeVisibility();
		}

		public override int GetRulerCount()
		{
			return m_map.m_map_RulerCount();
		}

		public override void SetInteractionStateScanRegion()
		{
			m_map.SetInteractionStateScanRegion();
		}

		/// <summary>
		/// Subscriptions go straight through to the map's event, so handlers are called by the map
		/// control itself.
		/// </summary>
		public override event DrawScanboxHandler DrawedScanbox
		{
			add
			{
				m_map.DrawedScanbox += value;
			}
			remove
			{
				m_map.DrawedScanbox -= value;
			}
		}

		public override void HideScanbox()
		{
			m_map.HideScanbox();
		}

		public override void AcceptScanbox()
		{
			m_map.AcceptScanBox();
		}

		private bool HasCurveSelection
		{
			get
			{
				return m_dataTree.SelectedNodes != null && m_dataTree.SelectedNodes.Count > 0;
			}
		}

		/// <summary>
		/// Panel 2 is both collapsed and hidden, and both are reversed when shown.
		/// </summary>
		private bool ShowAFM
		{
			set
			{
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

		private Lorvovia.AXD.HeightMap PlotHeightMapToAXD(PlotObjectHeightMap p3dHeightMap)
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

		/// <summary>
		/// Compared after ToLower, so any letter case of "vheat" matches. A null channel throws.
		/// </summary>
		private bool CanCalibrateChannel(string channel)
		{
			return "vheat" == channel.ToLower();
		}

		private bool CanInsertCursorAt(TreeNode parentNode)
		{
			return SignalTreeNodeType.WAVEFORM == GetNodeType(parentNode);
		}

		/// <summary>
		/// Adds a labelled vertical cursor to the graph at the middle of the X-axis range, for
		/// example range 0..10 gives 5. The cursor gets a checked child node with image index 2. A
		/// non-waveform parent throws.
		/// </summary>
		private void InsertCursorAt(TreeNode parentNode)
		{
			if (CanInsertCursorAt(parentNode))
			{
				WaveformPlot waveformPlot = (WaveformPlot)parentNode.Tag;
				XYCursor xYCursor = new XYCursor(waveformPlot);
				xYCursor.HorizontalCrosshairMode = CursorCrosshairMode.Hide;
				xYCursor.LabelVisible = true;
				xYCursor.LabelDisplay = XYCursorLabelDisplay.XAndYValues;
				m_graph.Cursors.Add(xYCursor);
				try
				{
					xYCursor.XPosition = (waveformPlot.XAxis.Range.Minimum + waveformPlot.XAxis.Range.Maximum) / 2.0;
				}
				catch
				{
					// Fallback when reading the axis range throws: the middle sample is used. For
					// 5 points this is index 2. With fewer than two points, the cursor keeps its
					// default position.
					double[] xData = waveformPlot.GetXData();
					if (xData.Length > 1)
					{
						xYCursor.XPosition = xData[xData.Length / 2];
					}
				}
				TreeNode treeNode = new TreeNode("Cursor", 2, 2);
				treeNode.Tag = xYCursor;
				treeNode.Checked = true;
				parentNode.Nodes.Add(treeNode);
				parentNode.Expand();
				UpdateNodeVisibility(treeNode, NodePathVisible(treeNode), null);
			}
			else
			{
				throw new Exception("Please select a plot before adding a cursor");
			}
		}

		/// <summary>
		/// Paste is refused when the calibration state differs, unless this tree is empty. For a
		/// sweep source, the first copied node (or the first cut node if nothing is copied)
		/// decides. Waveforms go into groups or onto an UNKNOWN target, and cursors go onto
		/// waveforms. The exact-type checks mean subclasses of DocSweep or DocMap never match.
		/// </summary>
		private bool CanPaste(DocAXD srcDoc, TreeNode target)
		{
			if (srcDoc == null)
			{
				return false;
			}
			if (!IsDataTreeEmpty && ((Calibrated && !srcDoc.Calibrated) || (!Calibrated && srcDoc.Calibrated)))
			{
				return false;
			}
			if (srcDoc.GetType() == typeof(DocSweep))
			{
				DocSweep docSweep = (DocSweep)srcDoc;
				if (docSweep.CopyNodes.Count > 0 || docSweep.CutNodes.Count > 0)
				{
					SignalTreeNodeType nodeType = ((docSweep.CopyNodes.Count <= 0) ? ControlDataTree.GetNodeType(docSweep.CutNodes[0]) : ControlDataTree.GetNodeType(docSweep.CopyNodes[0]));
					SignalTreeNodeType target2 = ControlDataTree.GetNodeType(target);
					if (SignalTreeNodeType.WAVEFORM == nodeType && SignalTreeNodeType.GROUP == target2)
					{
						return true;
					}
					if (SignalTreeNodeType.CURSOR == nodeType && SignalTreeNodeType.WAVEFORM == target2)
					{
						return true;
					}
					if (SignalTreeNodeType.WAVEFORM == nodeType && SignalTreeNodeType.UNKNOWN == target2)
					{
						return true;
					}
				}
			}
			else if (srcDoc.GetType() == typeof(DocMap))
			{
				// A map source can only paste into a group, and only when it has selected plug-in
				// data.
				DocMap docMap = srcDoc as DocMap;
				SignalTreeNodeType nodeType2 = ControlDataTree.GetNodeType(target);
				PlugInDataCollection plugInData = docMap.GetPlugInData(doUseGlobalCoordinates: false);
				if (SignalTreeNodeType.GROUP == nodeType2 && plugInData != null && plugInData.Count > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The first selected node decides, using the same pairs as paste except that the UNKNOWN
		/// target is not allowed.
		/// </summary>
		private bool CanMove(TreeNode target)
		{
			if (m_dataTree.SelectedNodes.Count > 0 && target != null)
			{
				SignalTreeNodeType nodeType = ControlDataTree.GetNodeType(m_dataTree.SelectedNodes[0]);
				SignalTreeNodeType nodeType2 = ControlDataTree.GetNodeType(target);
				if (SignalTreeNodeType.WAVEFORM == nodeType && SignalTreeNodeType.GROUP == nodeType2)
				{
					return true;
				}
				if (SignalTreeNodeType.CURSOR == nodeType && SignalTreeNodeType.WAVEFORM == nodeType2)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every node can be deleted except a cursor whose own Tag is a CalibrationPoint.
		/// </summary>
		private bool CanDeleteNode(TreeNode node)
		{
			SignalTreeNodeType nodeType = ControlDataTree.GetNodeType(node);
			if (SignalTreeNodeType.CURSOR != nodeType || (SignalTreeNodeType.CURSOR == nodeType && !(((XYCursor)node.Tag).Tag is CalibrationPoint)))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Recursive: a waveform becomes one PlugInData1D and a group adds each child. Resolution
		/// is 1/increment, so an increment of 0.5 gives 2. The group label is the parent's text, or
		/// the node's own text when it is at the root.
		/// </summary>
		private void AddToPlugInDataCollection(PlugInDataCollection dataCollection, TreeNode node)
		{
			if (GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
			{
				WaveformPlot waveformPlot = (WaveformPlot)node.Tag;
				double num = waveformPlot.DefaultStart;
				double num2 = waveformPlot.DefaultIncrement;
				double[] xData = waveformPlot.GetXData();
				if (xData != null && xData.Length > 1)
				{
					num = xData[0];
					num2 = (xData[xData.Length - 1] - xData[0]) / (double)(xData.Length - 1);
				}
				PlugInData1D plugInData1D = new PlugInData1D(waveformPlot.GetYData());
				plugInData1D.Name = node.Text;
				plugInData1D.DataType = (string)waveformPlot.Tag;
				plugInData1D.Reference = node.Name;
				plugInData1D.Resolution = 1.0 / num2;
				plugInData1D.Start = num;
				plugInData1D.DrawColor = waveformPlot.LineColor;
				plugInData1D.GroupLabel = ((node.Parent != null) ? node.Parent.Text : node.Text);
				plugInData1D.YUnits = new DataUnit(Lorvovia.Metric.Metric.Unitless, Lorvovia.Metric.Prefix.None);
				// Y units are the text between the first '(' and the next ')'. "Height (nm)" gives
				// "nm". No parentheses, or an empty "()", leaves the units unitless.
				string text = waveformPlot.YAxis.Caption;
				int num3 = text.IndexOf('(');
				if (num3 >= 0 && text.Length > num3 + 1)
				{
					text = text.Substring(num3 + 1);
					num3 = text.IndexOf(')');
					if (num3 > 0)
					{
						plugInData1D.YUnits = new DataUnit(text.Substring(0, num3));
					}
				}
				// X units take the whole X caption, with no parsing.
				plugInData1D.XUnits = new DataUnit(waveformPlot.XAxis.Caption);
				plugInData1D.DataTypeLabel = waveformPlot.YAxis.Caption;
				plugInData1D.XLabel = waveformPlot.XAxis.Caption;
				// This field is overwritten for each waveform, so after a collection it holds the
				// caption of the last waveform processed.
				xAxisLabel = waveformPlot.XAxis.Caption;
				AXDSweep sweep = GetSweep(node.Name);
				if (sweep != null)
				{
					plugInData1D.SampleRate = sweep.DataRate;
				}
				dataCollection.Add(plugInData1D);
			}
			else if (GetNodeType(node) == SignalTreeNodeType.GROUP)
			{
				foreach (TreeNode node2 in node.Nodes)
				{
					AddToPlugInDataCollection(dataCollection, node2);
				}
			}
		}

		private void ExportHeightMapToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
		{
			m_map.ToCSV(writer, separator, includeColumnHeaders, option);
		}

		/// <summary>
		/// Switches to tab 1, fills the data grid according to the option, and then writes the grid
		/// out. Only commas in headers are replaced with semicolons. Cell values are written as
		/// they are, and each row ends in CRLF.
		/// </summary>
		private void ExportCurvesToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
		{
			m_tabControl.SelectedIndex = 1;
			if (option == ExportOption.SELECTIONONLY)
			{
				LoadDataGridData();
			}
			else if (option == ExportOption.SAMEASDOC)
			{
				LoadAllDataGridData(true);
			}
			else
			{
				LoadAllDataGridData();
			}
			int rowCount = m_dataGrid.RowCount;
			int columnCount = m_dataGrid.ColumnCount;
			if (includeColumnHeaders)
			{
				// The last header is written outside the loop so no separator trails the line.
				for (int i = 0; i < columnCount - 1; i++)
				{
					writer.Write(m_dataGrid.Columns[i].HeaderText.Replace(",", ";"));
					writer.Write(separator);
				}
				writer.Write(m_dataGrid.Columns[columnCount - 1].HeaderText.Replace(",", ";"));
				writer.Write("\r\n");
			}
			for (int j = 0; j < rowCount; j++)
			{
				for (int k = 0; k < columnCount - 1; k++)
				{
					// Write(object) uses the value's text form; a null cell writes nothing.
					writer.Write(m_dataGrid[k, j].Value);
					writer.Write(separator);
				}
				writer.Write(m_dataGrid[columnCount - 1, j].Value);
				writer.Write("\r\n");
			}
		}

		private SignalTreeNodeType GetNodeType(TreeNode node)
		{
			return ControlDataTree.GetNodeType(node);
		}

		/// <summary>
		/// BeginUpdate and EndUpdate batch the redraw. Selected waveforms are drawn 2 px wide with
		/// antialiasing and their map markers are selected, and selected cursors are also drawn 2
		/// px wide. The grid reload and the selection event come after the repaint.
		/// </summary>
		private void PaintSelectedNodes()
		{
			m_graph.BeginUpdate();
			try
			{
				foreach (TreeNode selectedNode in m_dataTree.SelectedNodes)
				{
					selectedNode.BackColor = SystemColors.Highlight;
					SignalTreeNodeType nodeType = ControlDataTree.GetNodeType(selectedNode);
					if (nodeType == SignalTreeNodeType.WAVEFORM)
					{
						((WaveformPlot)selectedNode.Tag).LineWidth = 2f;
						((WaveformPlot)selectedNode.Tag).AntiAliased = true;
						m_map.SelectMarker(selectedNode.Name);
					}
					else if (nodeType == SignalTreeNodeType.CURSOR)
					{
						((XYCursor)selectedNode.Tag).LineWidth = 2f;
					}
				}
			}
			finally
			{
				m_graph.EndUpdate();
			}
			LoadDataGridData();
			FireEditSelect();
		}

		/// <summary>
		/// Resets the whole tree's look in one batched redraw and then clears the marker selection
		/// on the map.
		/// </summary>
		private void UnPaintAllNodes()
		{
			m_graph.BeginUpdate();
			try
			{
				UnPaintAllNodes(m_dataTree.Nodes);
			}
			finally
			{
				m_graph.EndUpdate();
			}
			m_map.DeselectMarkers();
		}

		/// <summary>
		/// Restores the tree background color, 1 px lines and no antialiasing at every depth by
		/// recursing into the children.
		/// </summary>
		private void UnPaintAllNodes(TreeNodeCollection nodeCollection)
		{
			foreach (TreeNode node in nodeCollection)
			{
				node.BackColor = m_dataTree.BackColor;
				if (ControlDataTree.GetNodeType(node) == SignalTreeNodeType.WAVEFORM)
				{
					((WaveformPlot)node.Tag).LineWidth = 1f;
					((WaveformPlot)node.Tag).AntiAliased = false;
				}
				else if (ControlDataTree.GetNodeType(node) == SignalTreeNodeType.CURSOR)
				{
					((XYCursor)node.Tag).LineWidth = 1f;
				}
				UnPaintAllNodes(node.Nodes);
			}
		}
	}
}
