/*
 * Hosts a thermal map document: a grid of Columns x Rows vertices, each holding one heating-ramp
 * curve per data channel. The curves are shown as colour height maps beside a waveform graph.
 * During acquisition, UpdateRampParameters creates the current vertex's curves, RxDataPacket
 * appends scaled samples, RampUpComplete finalises them and ArrayComplete recomputes every map.
 * Each map cell is the peak-find plug-in's Average over one curve, and m_dataChannels, HeightMaps
 * and each m_allPlots entry share one channel order. ToAXD saves the document, and LoadAXD
 * rebuilds it on a worker thread that marshals UI steps through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using Lorvovia.PlugIns.Analysis;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.Metric;
using Lorvovia.Data;
using Lorvovia.AXD;
using Lorvovia.PlugIns;

using AnalysisStudio.Controls;
using Image = System.Drawing.Image;

namespace AnalysisStudio.NanoTA
{
	public class DocMap : DocAXD
	{
		#region Destructor
		/// <summary>
		/// Detaches the handlers the constructor attached before disposing designer components; the
		/// real-time and acquisition subscriptions are paired separately through the Unload
		/// methods.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.FormClosed -= new FormClosedEventHandler(DocMap2_FormClosed);
			m_map.Plotter.VertexSelected -= new VertexSelectedHandler(m_map_VertexSelected);
			m_map.Plotter.VerticesSelected -= new VerticesSelectedHandler(m_map_VerticesSelected);
			m_map.Plotter.VerticesDeselected -= new VerticesDeselectedHandler(Plotter_VerticesDeselected);
			m_mainSplitter.Panel1.SizeChanged -= new EventHandler(Panel1_SizeChanged);

			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Variables and Constructors

		/// <summary>
		/// Set while LoadPlugInData changes the peak-find controls, so
		/// m_tmpPeakFindCtrls_UpdateParameters skips recalculating every map during that change.
		/// </summary>
		private bool m_updating;
		private DirectorOfRealtimeManagement m_rtDirector;
		private ManagerRealTimeNanoTA m_rtManagerNanoTA;
		private ManagerCalibration m_calManager;
		private RxDataPacketHandler rxDataPackHandler;
		private UpdateRampParametersHandler updateRampParametersHandler;
		/// <summary>
		/// Indexed by vertex (row * Columns + column); each entry holds that vertex's curves in
		/// m_dataChannels order, or null when the vertex has no scan yet. Example: a 2x2 map has
		/// four entries, and vertex 3 is row 1, column 1.
		/// </summary>
		private WaveformPlot[][] m_allPlots;
		private ControlPeakFind m_tmpPeakFindCtrls;
		/// <summary>
		/// Backs IsDataTreeEmpty; it is cleared once a scan curve is created or an AXD map document
		/// is loaded.
		/// </summary>
		private bool m_empty = true;
		/// <summary>
		/// Vertex whose curves the graph shows after a single selection; it is reset to -1 after a
		/// multi-selection so the next single click always reloads.
		/// </summary>
		private int m_currentSingleScanIndex = -1;
		/// <summary>
		/// Channel signals that have a height map, in map order. DataChannelIndex searches this
		/// list, so a signal's position is both its HeightMaps index and its slot in each
		/// m_allPlots entry.
		/// </summary>
		private List<string> m_dataChannels = new List<string>();
		/// <summary>
		/// Reused by m_rtManager_RxDataPacket to turn each raw sample into a value through its LSB
		/// setter.
		/// </summary>
		private DataValue m_dataValue = new DataValue();
		/// <summary>
		/// Holds the 1D curves of the selected channel for the vertices shown in the graph. When it
		/// is non-empty, it replaces the 2D map as both plug-in input and copy source.
		/// </summary>
		private PlugInDataCollection m_plugInInput = new PlugInDataCollection();
		/// <summary>
		/// One peak-find instance drives both the per-vertex map values and the Average and
		/// standard deviation shown for the selected curves; its Input is overwritten on every use.
		/// </summary>
		private PlugInPeakFind m_tmpPeakFind = new PlugInPeakFind();
		private Calibration m_calibration = new Calibration();
		private AXDNanoTAAFMSettings m_afmSettings = new AXDNanoTAAFMSettings();
		private PlotFactory2D m_plotFactory = new PlotFactory2D();

		// designer controls
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer m_mainSplitter;
		private AnalysisStudio.Controls.ControlImageListMap m_map;
		private System.Windows.Forms.SplitContainer m_graphSplitter;
		private NationalInstruments.UI.WindowsForms.WaveformGraph m_graph;
		private NationalInstruments.UI.WaveformPlot waveformPlot1;
		private NationalInstruments.UI.XAxis xAxis1;
		private NationalInstruments.UI.YAxis yAxis1;

		// Map Settings (auto-saved for CL)
		public double MapWidth { get; private set; }
		public double MapHeight { get; private set; }

		public int Columns { get; private set; } // 2 for a 2x2 TTM map
		public int Rows { get; private set; }

		public Ramp Ramp { get; private set; }
		/// <summary>
		/// Returns null when uncalibrated, so PropertyViewTTM2 reports type None and file name '*'
		/// instead of the stored fit.
		/// </summary>
		public Calibration Calibration {
			get {
				if (!Calibrated) {
					return null;
				}
				return m_calibration;
			}
		}
		public AXDNanoTAAFMSettings AFMSettings {
			get {
				return m_afmSettings;
			}
		}

		public DocMap(DirectorOfRealtimeManagement rtDirector)
		{
			// The controls object comes from the plug-in and is taken before InitializeComponent
			// so it can be docked into the graph splitter below.
			m_tmpPeakFindCtrls = m_tmpPeakFind.Controls;

			this.InitializeComponent();

			// These defaults describe a 2x2 map, 100 by 100, which is enough for
			// LoadRTChannelOptions to build placeholder height maps until InitMaps or LoadAXD sets
			// the real grid.
			this.MapWidth = 100;
			this.MapHeight = 100;
			this.Columns = 2;
			this.Rows = 2;
			this.Ramp = new Ramp();
			// These limits configure the DataValue that m_rtManager_RxDataPacket uses to convert
			// raw samples.
			this.m_dataValue.RangeMin = -10;
			this.m_dataValue.RangeMax = 10;
			this.m_rtDirector = rtDirector;
			this.m_rtManagerNanoTA = m_rtDirector.NanoTA;
			this.m_calManager = m_rtDirector.ThermalCal;
			// Snapshot of the thermal calibration at creation; Calibrated, the axis captions and
			// the peak-find X metric all read it.
			this.m_calibration = this.m_calManager.ToAXD();

			this.FormClosed += new FormClosedEventHandler(DocMap2_FormClosed);
			this.m_map.Plotter.VertexSelected += new VertexSelectedHandler(m_map_VertexSelected);
			this.m_map.Plotter.VerticesSelected += new VerticesSelectedHandler(m_map_VerticesSelected);
			this.m_map.Plotter.VerticesDeselected += new VerticesDeselectedHandler(Plotter_VerticesDeselected);
			this.m_mainSplitter.Panel1.SizeChanged += new EventHandler(Panel1_SizeChanged);

			// Adding control panel
			this.m_graphSplitter.Panel2.Controls.Add(m_tmpPeakFindCtrls);
			m_tmpPeakFindCtrls.Dock = DockStyle.Fill;
			m_tmpPeakFindCtrls.FitWidth = 0.01;
			m_tmpPeakFind.MapMode = true;
			m_tmpPeakFind.MapMode = true;
			// The X metric follows calibration: Celsius when a fit is present, volts otherwise.
			// LoadPlugInData reapplies it whenever curves are reloaded.
			m_tmpPeakFindCtrls.XMetric = (this.Calibrated) ? Lorvovia.Metric.Metric.Celsius : Lorvovia.Metric.Metric.Volt;
			m_tmpPeakFindCtrls.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(m_tmpPeakFindCtrls_UpdateParameters);

			// Initializing map configuration.
			this.m_map.Plotter.AxisUseVertexUnits = true;
			this.m_map.Plotter.CursorType = PlotCursorType.Marker;
			this.m_map.ClearHeightMaps();
			// Builds one empty height map per enabled real-time channel and selects the first one.
			LoadRTChannelOptions();

		}
		#endregion

		#region Property/Function/Handler Overrides
		/// <summary>
		/// RTEventsLoaded guards against subscribing twice; each Load must be matched by the Unload
		/// below so the same handlers are detached.
		/// </summary>
		public override void LoadRTEventHandlers()
		{
			if (!RTEventsLoaded) {
				this.m_rtManagerNanoTA.ArrayComplete += new ArrayCompleteHandler(m_rtManager_ArrayComplete);
				this.m_rtManagerNanoTA.EnableControls += new EnableControlsHandler(m_rtManager_EnableControls);
				this.m_rtManagerNanoTA.DisableControls += new DisableControlsHandler(m_rtManager_DisableControls);
				this.m_map.CreatedRuler += new CreateRulerHandler(m_map_CreatedRuler);
				this.m_map.RemovedRuler += new RemoveRulerHandler(m_map_RemovedRuler);
				RTEventsLoaded = true;
			}
		}
		public override void UnloadRTEventHandlers()
		{
			if (RTEventsLoaded) {
				this.m_rtManagerNanoTA.ArrayComplete -= new ArrayCompleteHandler(m_rtManager_ArrayComplete);
				this.m_rtManagerNanoTA.EnableControls -= new EnableControlsHandler(m_rtManager_EnableControls);
				this.m_rtManagerNanoTA.DisableControls -= new DisableControlsHandler(m_rtManager_DisableControls);
				this.m_map.CreatedRuler -= new CreateRulerHandler(m_map_CreatedRuler);
				this.m_map.RemovedRuler -= new RemoveRulerHandler(m_map_RemovedRuler);
				RTEventsLoaded = false;
			}
		}
		/// <summary>
		/// The data-packet and ramp handlers are kept in fields, so unloading removes the same
		/// delegate instances and a non-null field skips resubscription.
		/// </summary>
		public override void LoadAcquisitionEventHandlers()
		{
			if (!AcqEventsLoaded) {
				if (this.rxDataPackHandler == null) {
					this.rxDataPackHandler = new RxDataPacketHandler(m_rtManager_RxDataPacket);
					this.m_rtManagerNanoTA.RxDataPacket += this.rxDataPackHandler;
				}
				if (this.updateRampParametersHandler == null) {
					this.updateRampParametersHandler = new UpdateRampParametersHandler(m_rtManager_UpdateRampParameters);
					this.m_rtManagerNanoTA.UpdateRampParameters += this.updateRampParametersHandler;
				}
				this.m_rtManagerNanoTA.RampUpComplete += new RampUpCompleteHandler(m_rtManager_RampUpComplete);
				this.m_rtManagerNanoTA.AbortRequest += new AbortRequestHandler(m_rtManagerNanoTA_AbortRequest);
				this.AcqEventsLoaded = true;
			}
		}

		public override void UnloadAcquisitionEventHandlers()
		{
			if (this.AcqEventsLoaded) {
				if (this.rxDataPackHandler != null) {
					this.m_rtManagerNanoTA.RxDataPacket -= this.rxDataPackHandler;
					this.rxDataPackHandler = null;
				}
				if (this.updateRampParametersHandler != null) {
					this.m_rtManagerNanoTA.UpdateRampParameters -= this.updateRampParametersHandler;
					this.updateRampParametersHandler = null;
				}
				this.m_rtManagerNanoTA.RampUpComplete -= new RampUpCompleteHandler(m_rtManager_RampUpComplete);
				this.m_rtManagerNanoTA.AbortRequest -= new AbortRequestHandler(m_rtManagerNanoTA_AbortRequest);
				this.AcqEventsLoaded = false;
			}
		}

		public override void LoadPropertyEditor()
		{
			this.LoadDocumentProperties();
		}
		public override void LoadDocumentProperties()
		{
			Program.TheMainForm.LoadObjectIntoPropertyEditor(new PropertyViewTTM2(this));
		}

		public override bool CanCopy()
		{
			return true;
		}

		/// <summary>
		/// After clearing images from an earlier copy, this copies either the selected curves'
		/// plug-in data, when any vertex curves are loaded, or the height map of the selected
		/// channel.
		/// </summary>
		public override void Copy()
		{
			CopyImages.Clear();
			if (m_plugInInput.Count > 0) {
				FireEditCopy();
				return;
			}

			PlotObjectHeightMap heightMap = m_map.HeightMaps[DataChannelIndex(m_map.SelectedDataType)];
			if (heightMap != null) {
				CopyImages.Add(heightMap);
			}
			FireEditCopy();
		}

		public override AXDCollection<AFMChannelView> GetAFMChannelViews()
		{
			return new AXDCollection<AFMChannelView>();
		}

		public override PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
		{
			throw new NotImplementedException("GetAllPluginData not implemented in DocMap");
		}

		/// <summary>
		/// Prefers the 1D curves collected by LoadScansFromVertex. Only without them does it fall
		/// back to the selected channel's 2D height map, which can be absent and give an empty
		/// collection.
		/// </summary>
		public override PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
		{
			if (doUseGlobalCoordinates) {
				Program.ShowWarningMessage("The use of global coordinates has not been implemented", "Plug In Data Error");
			}

			if (m_plugInInput.Count > 0) {
				return m_plugInInput;
			}

			PlugInDataCollection dataCollection = new PlugInDataCollection();
			Lorvovia.PlugIns.Analysis2D.PlugInData2D graphData = Get2DPlugInData();
			if (graphData != null) {
				dataCollection.Add(graphData);
			}
			return dataCollection;
		}

		/// <summary>
		/// Optional header lines come from a fresh PropertyViewTTM2; after them, the selected
		/// channel's interpolated height map is written row by row in G6 format.
		/// </summary>
		public override void ExportToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option, bool isRawData = false)
		{
			if (includeColumnHeaders) {
				PropertyViewTTM2 view = new PropertyViewTTM2(this);
				writer.WriteLine("Date: " + view.DateTime);
				writer.WriteLine("Calibration Type: " + view.CalibrationType);
				writer.WriteLine("Calibration File: " + view.CalibrationFileName);
				writer.WriteLine("Size: " + view.TTMSize);
				writer.WriteLine("Spacing: " + view.TTMSpacing);
				writer.WriteLine("Resolution: " + view.TTMResolution);
				writer.WriteLine("Channel: " + this.DSLabel(m_map.SelectedDataType));
			}

			PlotObjectHeightMap heightMap = m_map.HeightMaps[DataChannelIndex(m_map.SelectedDataType)];
			if (heightMap != null) {
				for (int i = 0; i < heightMap.Rows; i++) {
					// The data is row-major: with 200 columns, row 3 starts at index 600.
					int currentRow = i * heightMap.Columns;
					for (int j = 0; j < heightMap.Columns - 1; j++) {
						writer.Write(string.Format("{0:G6} ", heightMap.Data[currentRow + j]));
						writer.Write(separator);
					}
					writer.Write(string.Format("{0:G6} ", heightMap.Data[currentRow + heightMap.Columns - 1]));
					writer.Write(separator);
					writer.Write("\r\n");
				}
			}
		}

		public override Image ExportToImage(Image img)
		{
			return this.m_map.ExportToImage(img);
		}

		/// <summary>
		/// Renders the waveform graph into img, or into a new bitmap of the graph's size, with
		/// fonts scaled by textScaling; the fonts and any hidden axes are restored afterwards.
		/// </summary>
		public override Image ExportDataPlotToImage(Image img, float textScaling, bool showAxes)
		{
			if (img == null) {
				img = new Bitmap(m_graph.Width, m_graph.Height);
			}
			Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
			Graphics g = Graphics.FromImage(img);
			using (SolidBrush brush = new SolidBrush(Color.White)) {
				g.FillRectangle(brush, rect);
			}
			Font captionFont = m_graph.CaptionFont;
			Font font = m_graph.Font;
			m_graph.BeginUpdate();
			// The scaled font copies are disposed when these using blocks end, so the original
			// fonts are put back inside them, before disposal.
			using (Font secondCaptionFont = new Font(m_graph.CaptionFont.FontFamily, m_graph.CaptionFont.Size * textScaling)) {
				using (Font secondFont = new Font(m_graph.Font.FontFamily, m_graph.Font.Size * textScaling)) {
					m_graph.CaptionFont = secondCaptionFont;
					m_graph.Font = secondFont;
					List<XAxis> xAxes = null;
					List<YAxis> yAxes = null;
					// Only axes that were visible are hidden and recorded, so restoring them
					// leaves already-hidden axes unchanged.
					if (!showAxes) {
						xAxes = new List<XAxis>();
						yAxes = new List<YAxis>();
						for (int i = 0; i < m_graph.XAxes.Count; i++) {
							if (m_graph.XAxes[i].Visible) {
								xAxes.Add(m_graph.XAxes[i]);
								m_graph.XAxes[i].Visible = false;
							}
						}
						for (int i = 0; i < m_graph.YAxes.Count; i++) {
							if (m_graph.YAxes[i].Visible) {
								yAxes.Add(m_graph.YAxes[i]);
								m_graph.YAxes[i].Visible = false;
							}
						}
					}
					m_graph.Draw(new ComponentDrawArgs(g, rect));

					m_graph.CaptionFont = captionFont;
					m_graph.Font = font;

					if (!showAxes) {
						for (int i = 0; i < xAxes.Count; i++) {
							xAxes[i].Visible = true;
						}
						for (int i = 0; i < yAxes.Count; i++) {
							yAxes[i].Visible = true;
						}
					}
				}
			}

			m_graph.EndUpdate();


			return img;
		}

		public override Image ExportAFMMapToImage(Size size)
		{
			return ExportAFMMapToImage(size, true, 1.0f, true);
		}

		/// <summary>
		/// Only the first height map's target markers are switched for the snapshot, and they are
		/// restored afterwards.
		/// </summary>
		public override Image ExportAFMMapToImage(Size size, bool showMarkers, float textScaling, bool includeColorbar)
		{
			bool old = this.m_map.Plotter.HeightMaps[0].TargetsEnabled;
			this.m_map.Plotter.HeightMaps[0].TargetsEnabled = showMarkers;
			Image image = this.m_map.GetImage(size.Width, size.Height, textScaling, includeColorbar);
			this.m_map.Plotter.HeightMaps[0].TargetsEnabled = old;
			return image;
		}

		/// <summary>
		/// Write-only: shows or hides both map axes together.
		/// </summary>
		public override bool MapShowAxis
		{
			set
			{
				this.m_map.X.Visible = value;
				this.m_map.Y.Visible = value;
			}
		}

		public override DataChannel GetCachedMapChannel(string dataSignal)
		{
			return new DataChannel(dataSignal); // new maps, data channel isn't cached
		}

		/// <summary>
		/// Pointer mode turns off mouse interaction on the graph and uses the marker cursor on the
		/// map; ruler mode starts from this state and only swaps the cursor.
		/// </summary>
		public override void SetInteractionStatePointer()
		{
			this.m_graph.InteractionModeDefault = GraphDefaultInteractionMode.None;
			this.m_map.Plotter.CursorType = PlotCursorType.Marker;
		}
		public override void SetInteractionStateRuler()
		{
			this.SetInteractionStatePointer();
			this.m_map.Plotter.CursorType = PlotCursorType.Ruler;
		}
		public override void SetInteractionStatePan()
		{
			this.m_graph.InteractionModeDefault = GraphDefaultInteractionMode.PanXY;
			this.m_map.Plotter.CursorType = PlotCursorType.Move;
		}
		public override void SetInteractionStateZoom()
		{
			this.m_graph.InteractionModeDefault = GraphDefaultInteractionMode.ZoomPlotArea;
			this.m_map.Plotter.CursorType = PlotCursorType.Zoom;
		}
		public override void SetInteractionStateScanRegion()
		{
			this.m_map.SetInteractionStateScanRegion();
		}
		public override void RemoveRulers()
		{
			this.m_map.RemoveRulers();
		}
		public override int GetRulerCount()
		{
			return this.m_map.m_map_RulerCount();
		}
		/// <summary>
		/// Undo affects only the graph, whereas reset restores zoom on both the graph and the map.
		/// </summary>
		public override void UndoZoomPan()
		{
			this.m_graph.UndoZoomPan();
		}
		public override void ResetZoomPan()
		{
			this.m_graph.ResetZoomPan();
			this.m_map.ResetZoomPan();
		}
		/// <summary>
		/// Scan-box subscriptions are forwarded straight to the map control.
		/// </summary>
		public override event DrawScanboxHandler DrawedScanbox
		{
			add
			{
				this.m_map.DrawedScanbox += value;
			}
			remove
			{
				this.m_map.DrawedScanbox -= value;
			}
		}
		public override void HideScanbox()
		{
			this.m_map.HideScanbox();
		}
		public override void AcceptScanbox()
		{
			this.m_map.AcceptScanBox();
		}
		public override bool IsDataTreeEmpty
		{
			get
			{
				return m_empty;
			}
		}
		/// <summary>
		/// Any fit type whose lower-case text contains 'none' counts as uncalibrated.
		/// </summary>
		public override bool Calibrated
		{
			get
			{
				return !m_calibration.FitType.ToLower().Contains("none");
			}
		}
		/// <summary>
		/// Switches the graph X caption and every height map's units between Celsius and volts,
		/// then lets the map control refresh its unit display.
		/// </summary>
		public override void UpdateCalibrationAxis(bool calibrated)
		{
			if (calibrated) {
				// draw deltaT
				this.m_graph.XAxes[0].Caption = "Heating Temperature (C)";
				foreach (PlotObjectHeightMap heightmap in m_map.HeightMaps) {
					heightmap.Units = Lorvovia.Metric.Metric.Celsius; // by virtue of being an axd calibrated TTM
					heightmap.UnitPrefix = Lorvovia.Metric.Prefix.None;
				}
			} else {
				// draw V
				this.m_graph.XAxes[0].Caption = "Heating Voltage (V)";
				foreach (PlotObjectHeightMap heightmap in m_map.HeightMaps) {
					heightmap.Units = Lorvovia.Metric.Metric.Volt;
					heightmap.UnitPrefix = Lorvovia.Metric.Prefix.None;
				}
			}
			m_map.UpdateChannelUnits();
		}
		#endregion Global Functions

		/// <summary>
		/// AXD File Save Function for Map TTM
		/// </summary>
		/// <returns></returns>
		public override Lorvovia.AXD.Document ToAXD()
		{
			// convert all data into an AXD file
			DocumentFileAXDMap doc = new DocumentFileAXDMap();

			// set the map parameters of the plot
			doc.Columns = this.Columns;
			doc.Rows = this.Rows;
			doc.Width = this.MapWidth;
			doc.Height = this.MapHeight;

			// used current channel/image settings for this document
			AFMChannelView view = m_map.GetAFMChannelViewSettings(m_map.SelectedDataType);
			// properties to save into AXD are for all Maps in this Map document
			doc.Channel = this.DataChannelIndex(view.DataType);
			// Colour settings are taken only from the selected channel's view and are stored once
			// for the whole document.
			doc.Maximum = view.ZRange;
			doc.Minimum = view.ZRangeOffset;
			// Offset and Contrast are stored as fractions, with contrast inverted: a view contrast
			// of 30 is saved as 0.7 and an offset of 50 as 0.5. UpdateChannelSettings applies the
			// inverse on load.
			doc.Offset = view.Offset / 100.0;
			doc.Contrast = (100.0 - view.Contrast) / 100.0;
			doc.UseInterpolation = view.UseInterpolation;
			doc.Peak_RangeMode = (int)m_tmpPeakFindCtrls.RangeMode;
			doc.Peak_Limit = m_tmpPeakFindCtrls.Limit;
			doc.Peak_PeakSelect = (int)m_tmpPeakFindCtrls.PeakSelect;
			doc.Peak_FitWidth = m_tmpPeakFindCtrls.FitWidth;
			doc.Palette = view.Palette;
			doc.Ramp = this.Ramp;
			doc.Calibration = this.m_calibration;
			doc.AFMSettings = this.m_afmSettings;

			// save all waveforms of Map Document
			if (m_allPlots != null) {
				int maximumLength = this.Columns * this.Rows; // acount for all vertices in the map
				for (int i = 0; i < maximumLength; i++) {
					// Vertices without a scan are skipped, so on reload a vertex's index comes
					// from its position in doc.Vertices, not from its grid position here.
					NationalInstruments.UI.WaveformPlot[] polyline = m_allPlots[i];
					if (polyline != null) {
						MapVertex vertex = new MapVertex();
						foreach (NationalInstruments.UI.WaveformPlot waveform in polyline) {
							if (waveform != null) {
								MapWaveform waveformResult = new MapWaveform();
								// Tag carries the channel signal set by AddScanSignal or
								// CreateWaveform; LoadAXDVertex uses it to rebuild m_dataChannels.
								waveformResult.DataChannel = (string)waveform.Tag;
								waveformResult.Samples = waveform.GetYData();
								waveformResult.Start = waveform.DefaultStart;
								vertex.Waveforms.Add(waveformResult);

								// save the waveform view settings
								WaveformView waveformView = new WaveformView();
								try {
									waveformView.Color = waveform.LineColor.Name;
									waveformView.Style = waveform.LineStyle.Name;
									waveformView.Width = waveform.LineWidth;

									waveformView.PointColor = waveform.PointColor.Name;
									waveformView.PointStyle = waveform.PointStyle.Name;
									waveformView.PointWidth = waveform.PointSize.Width;
									waveformView.PointHeight = waveform.PointSize.Height;
								} catch {
									// some error, maybe using legacy format.
								}
								waveformResult.View = waveformView;
							}
						}
						doc.Vertices.Add(vertex);
					}
				}
			}

			return doc;
		}

		public override void LoadAXD(Lorvovia.AXD.Document doc)
		{
			// Only exact DocumentFileAXDMap instances are loaded; any other document type is
			// ignored and leaves m_empty unchanged.
			if (doc.GetType() == typeof(DocumentFileAXDMap)) {
				try {
					DocumentFileAXDMap mapDoc = (DocumentFileAXDMap)doc;

					// load ramp, calibration, and afm settings.
					this.Ramp = mapDoc.Ramp;
					this.m_calibration = mapDoc.Calibration;
					this.m_afmSettings = mapDoc.AFMSettings;

					// load map settings
					this.MapWidth = mapDoc.Width;
					this.MapHeight = mapDoc.Height;
					this.Columns = mapDoc.Columns;
					this.Rows = mapDoc.Rows;

					// loading peakfind settings
					m_tmpPeakFindCtrls.RangeMode = (Lorvovia.PlugIns.Analysis.PlugInPeakFind.RangeMode)mapDoc.Peak_RangeMode;
					m_tmpPeakFindCtrls.Limit = mapDoc.Peak_Limit;
					m_tmpPeakFindCtrls.PeakSelect = (Lorvovia.PlugIns.Analysis.PlugInPeakFind.PeakSelect)mapDoc.Peak_PeakSelect;
					m_tmpPeakFindCtrls.FitWidth = mapDoc.Peak_FitWidth;

					// map settings for plot/UI
					int vertexCount = this.Columns * this.Rows;
					// Existing plots are disposed and one empty slot per vertex is allocated;
					// LoadAXDVertex fills these slots from the worker thread.
					DisposeAllPlots();
					this.m_allPlots = new WaveformPlot[vertexCount][];

					// load waveforms from AXD document in a new thread
					Thread loadAXDWaveforms = new Thread(LoadAXDWaveforms) { Name = "Load AXD Waveforms" };
					// LoadAXDWaveforms runs in the background and calls back to the UI thread, so
					// the properties and Dirty are set here before its curves are in place.
					loadAXDWaveforms.Start(mapDoc);
					this.LoadDocumentProperties();
					this.Dirty = false;
				} catch (Exception ex) {
					throw new Exception("AXD Document format error", ex);
				}
				this.m_empty = false;
			}
		}

		/// <summary>
		/// Prepares a fresh grid for acquisition. CreateNewScan and m_rtManager_RxDataPacket index
		/// m_allPlots by the current vertex, so this must run before the first scan.
		/// </summary>
		public void InitMaps(MapParameters mapParams)
		{
			// set the map parameters of the plot
			this.MapWidth = mapParams.Width;
			this.MapHeight = mapParams.Height;
			this.Columns = mapParams.Columns;
			this.Rows = mapParams.Rows;

			// map settings for plot/UI
			int vertexCount = this.Columns * this.Rows;
			DisposeAllPlots();
			this.m_allPlots = new WaveformPlot[vertexCount][];
			this.m_graph.YAxes.Clear();

			LoadRTChannelOptions();
		}

		/// <summary>
		/// Clears the graph first so it holds no plot that is about to be disposed, then disposes
		/// every stored plot and leaves m_allPlots null for the caller to reallocate. Exceptions
		/// during disposal are ignored.
		/// </summary>
		private void DisposeAllPlots()
		{
			m_graph.ClearData();
			m_graph.Plots.Clear();
			try {
				if (m_allPlots != null) {
					for (int i = 0; i < m_allPlots.Length; i++) {
						if (m_allPlots[i] != null) {
							for (int j = 0; j < m_allPlots[i].Length; j++) {
								if (m_allPlots[i][j] != null) {
									m_allPlots[i][j].Dispose();
								}
								m_allPlots[i][j] = null;
							}
							m_allPlots[i] = null;
						}
					}
					m_allPlots = null;
				}
			} catch {
			}
		}
		/// <summary>
		/// Rebuilds m_dataChannels and the height maps from the enabled channels in channel order,
		/// which is the order CreateNewScan uses to fill each vertex's slots, and then selects
		/// channel 0.
		/// </summary>
		private void LoadRTChannelOptions()
		{
			this.m_map.ClearHeightMaps();
			this.m_dataChannels.Clear();
			foreach (var channel in m_rtManagerNanoTA.Channel) {
				if (channel.Enabled) { // only add enabled channels
					this.m_dataChannels.Add(channel.DataSignal);
					this.m_map.AddMap(ConstructEmptyMap(channel.DataSignal));
				}
			}
			this.UpdateCalibrationAxis(Calibrated);
			this.m_map.SelectChannel(0);
			this.m_map.ResetZoomPan();
		}

		#region UI Feedback Functions
		/// <summary>
		/// Creates an empty curve for one channel, sized for the full ramp. Example: 1000 pt/s from
		/// 25 to 225 at 20 per second gives capacity 1000 * 200 / 20 = 10000, ratio 10000 / 200 =
		/// 50 points per degree and an X increment of 0.02.
		/// </summary>
		private WaveformPlot AddScanSignal(RampParameters rampParams, DataChannel channel)
		{
			// mark dirty
			this.Dirty = true;

			int capacity = (int)(rampParams.DataRate * (rampParams.EndTemp - rampParams.StartTemp) / rampParams.HeatRate); // the expected number of data points at end of ramp
			double ratio = capacity / (rampParams.EndTemp - rampParams.StartTemp);

			WaveformPlot plot = new WaveformPlot();
			int index = this.m_graph.Plots.Add(plot);
			this.m_graph.Plots[index].HistoryCapacity = capacity;
			this.m_graph.Plots[index].ClearData();
			this.m_graph.Plots[index].DefaultStart = rampParams.StartTemp;
			this.m_graph.Plots[index].DefaultIncrement = 1 / ratio; //increment is the resulting temperature for each point
			this.m_graph.Plots[index].XAxis.Range = new NationalInstruments.UI.Range(rampParams.StartTemp, rampParams.EndTemp);
			this.m_graph.Plots[index].LineColor = channel.LineColor;
			this.m_graph.Plots[index].Tag = channel.DataSignal;
			if (channel.LineType == LineType.DASH) {
				this.m_graph.Plots[index].LineStyle = LineStyle.Dash;
			} else if (channel.LineType == LineType.DOT) {
				this.m_graph.Plots[index].LineStyle = LineStyle.Dot;
			}
			// Curves of the same channel share one Y axis, found by caption. The axis becomes
			// visible once a visible curve uses it, and nothing here hides it again.
			this.m_graph.Plots[index].YAxis = ObtainYAxis(channel);
			this.m_graph.Plots[index].YAxis.Visible |= this.m_graph.Plots[index].Visible;
			m_empty = false;
			return plot;
		}
		/// <summary>
		/// Starts the current vertex. Its slot array has one entry per real-time channel, but only
		/// enabled channels are filled, in order, so trailing slots stay null when channels are
		/// disabled.
		/// </summary>
		private void CreateNewScan(RampParameters rampParams)
		{
			// mark dirty
			this.Dirty = true;

			ClearScans(); // clear any existing waveforms and plugin data
			int numEnabledChannel = m_rtManagerNanoTA.Channel.Length;
			this.m_allPlots[m_rtManagerNanoTA.CurrentMapVertex] = new WaveformPlot[numEnabledChannel];
			int waveformIndex = 0;
			foreach (var channel in this.m_rtManagerNanoTA.Channel) {
				if (channel.Enabled) {
					m_allPlots[m_rtManagerNanoTA.CurrentMapVertex][waveformIndex++] = AddScanSignal(rampParams, channel);
				}
			}

			// select the last vertex as current waveform
			m_map.Plotter.SelectVertex(m_rtManagerNanoTA.CurrentMapVertex);
			this.m_map.Plotter.Invalidate();

			// Only the first vertex sets the colour range from the ramp: a start of 25 and an end
			// of 225 give minimum 25 and span 200.
			if (m_rtManagerNanoTA.CurrentMapVertex == 0) {
				UpdateMapRange(rampParams.StartTemp, rampParams.EndTemp);
			}
		}

		// Can be called from background thread
		private void ClearScans()
		{
			// Removes curves from the graph only; the plots stay in m_allPlots and can be added
			// back by LoadScansFromVertex.
			this.m_graph.BeginUpdate();
			this.m_graph.Plots.Clear();
			this.m_graph.ClearData();
			this.m_graph.EndUpdate();
			this.m_plugInInput.Clear();
		}

		/// <summary>
		/// Returns the existing Y axis whose caption equals the channel label, or else adds a
		/// hidden one, so all vertices share one axis per channel.
		/// </summary>
		private YAxis ObtainYAxis(string dataSignal)
		{
			string yaxisLabel = DSLabel(dataSignal);
			foreach (YAxis yaxis in this.m_graph.YAxes) {
				if (yaxis.Caption == yaxisLabel) {
					return yaxis;
				}
			}

			YAxis yAxis = new YAxis();
			yAxis.Caption = yaxisLabel;
			yAxis.Visible = false;
			yAxis.BaseLineVisible = true;
			this.m_graph.YAxes.Add(yAxis);
			return yAxis;
		}
		private YAxis ObtainYAxis(DataChannel channel)
		{
			return ObtainYAxis(channel.DataSignal);
		}
		/// <summary>
		/// Labels a signal with its channel's label and units, except that Vheat shows volts while
		/// uncalibrated. A signal that is not among the real-time channels is returned unchanged.
		/// </summary>
		private string DSLabel(string dataSignal)
		{
			int dataChannels = this.m_rtManagerNanoTA.Channel.Length;
			for (int i = 0; i < dataChannels; i++) {
				if (this.m_rtManagerNanoTA.Channel[i].DataSignal == dataSignal) {
					if (dataSignal == "Vheat" && !this.Calibrated) {
						return this.m_rtManagerNanoTA.Channel[i].Label + " (V)";
					}
					return this.m_rtManagerNanoTA.Channel[i].Label + " (" + this.m_rtManagerNanoTA.Channel[i].Units + ")";
				}
			}
			return dataSignal;
		}

		// returns -1 if no data channel found
		private int DataChannelIndex(string dataChannel)
		{
			return this.m_dataChannels.FindIndex(str => str == dataChannel);
		}
		/// <summary>
		/// A vertex counts as scanned only when its slot array is at least as long as the current
		/// channel list, and with no channels every vertex is empty. Example: three channels and a
		/// slot array of two give empty.
		/// </summary>
		private bool VertexEmpty(int iVertex)
		{
			int separatedHeatMaps = this.m_dataChannels.Count;
			if (separatedHeatMaps > 0 && m_allPlots.Length > iVertex && m_allPlots[iVertex] != null && m_allPlots[iVertex].Length >= separatedHeatMaps) {
				return false;
			}
			return true;
		}
		#endregion

		#region Map Functions
		// Called from both main and background threads
		private PlotObjectHeightMap ConstructEmptyMap(string dataChannel)
		{
			// Spacing between grid points: a width of 100 with 2 columns gives 100 per step, and
			// with 5 columns gives 25. Columns and Rows must exceed 1 for a finite spacing.
			float dx = (float)(MapWidth / (Columns - 1));
			float dy = (float)(MapHeight / (Rows - 1));


			// Resolution of interpolation in final map
			int rows = Math.Min(400, Math.Max(200, this.Rows * 10));
			int columns = Math.Min(400, Math.Max(200, this.Columns * 10));

			// Update to add the waveform to the Plot form 
			PlotObjectHeightMap2DInterpolated heightMap = m_plotFactory.CreateHeightMapInterpolated(Columns, Rows, columns, rows, dx, dy, 0, 0, 0, 0, 0);
			if (heightMap != null) {
				heightMap.InterpolationMode = (m_map.UseInterpolation ? PlotObjectHeightMap2DInterpolated.InterpolationType.Cubic : PlotObjectHeightMap2DInterpolated.InterpolationType.Nearest);
				heightMap.TargetsEnabled = true;

				// NaN marks every cell as having no data until CalculateMap writes computed
				// values.
				for (int i = 0; i < heightMap.Data.Length; i++) {
					heightMap.Data[i] = float.NaN;
				}
				// DataType is set only for channels already in m_dataChannels;
				// LoadRTChannelOptions and LoadAXDVertex add a channel before building its map.
				if (DataChannelIndex(dataChannel) >= 0) {
					heightMap.DataType = dataChannel;
				}
			}
			return heightMap;
		}

		// Can be called from background thread
		private void CalculateMap(PlotObjectHeightMap heightMap)
		{
			// A map whose data type is not in m_dataChannels is left untouched.
			if (heightMap != null) {
				int index = DataChannelIndex(heightMap.DataType);
				if (index >= 0) {
					heightMap.WriteDataBuffer(CalculateTTM(index)); // calculate TTM Heat, TTM deltaT, approximate thermal conductivity
				}
			}
		}
		/// <summary>
		/// Converts a ramp's start and end into the start and span that the map control takes.
		/// </summary>
		private void UpdateMapRange(double min, double max)
		{
			m_map.UpdateColorRange(min, max - min, 1000);
		}
		/// <summary>
		/// Recomputes every channel map on the UI thread, marshalling through Invoke when called
		/// from the loading or acquisition thread.
		/// </summary>
		private void RecalculateMaps()
		{
			if (this.InvokeRequired) {
				UpdateCallback callback = new UpdateCallback(RecalculateMaps);
				this.Invoke(callback);
				return;
			}
			foreach (PlotObjectHeightMap heightMap in m_map.HeightMaps) {
				CalculateMap(heightMap);
			}
		}
		///////////////////////////////////////////////////////
		// math functions
		///////////////////////////////////////////////////////
		private float[] CalculateTTM(int channel)
		{
			// initialize data buffer
			int maximumLength = this.Columns * this.Rows; // acount for all vertices in the map
			float[] ttm = new float[maximumLength];
			// Cells are computed only when m_allPlots covers the whole grid; otherwise the
			// zero-filled buffer is returned.
			if (ttm != null && maximumLength <= m_allPlots.Length) {
				for (int k = 0; k < maximumLength; k++) {
					if (VertexEmpty(k)) {
						ttm[k] = float.NaN;
					} else {
						// calculate from waveform
						PlugInDataCollection dataCollection = new PlugInDataCollection();
						// Each cell is the peak-find Average of the vertex's curve for this
						// channel, using the current control settings; empty vertices stay NaN.
						PlugInData1D graphData = Get1DPlugInData(m_allPlots[k][channel], k);
						if (graphData != null) {
							dataCollection.Add(graphData);
						}
						m_tmpPeakFind.Input = dataCollection;
						m_tmpPeakFind.SyncAllInputParamsToControls();
						m_tmpPeakFind.Do();
						ttm[k] = (float)m_tmpPeakFind.Average;
					}
				}
			}
			return ttm;
		}

		/// <summary>
		/// Runs on the peak-find controls' thread and updates their X metric without triggering a
		/// map recalculation. It then shows the Average and standard deviation of the curves
		/// selected in the graph, or zeros when none are selected.
		/// </summary>
		private void LoadPlugInData()
		{
			if (m_tmpPeakFindCtrls.InvokeRequired) {
				UpdateCallback callback = new UpdateCallback(LoadPlugInData);
				m_tmpPeakFindCtrls.Invoke(callback);
				return;
			}

			m_updating = true; // this is added to prevent SyncAllInputParamsToControls() from potentially calling the Update Controller handler and thus performing unnecessary calculations
			// Detaching and reattaching the handler around the metric change, with m_updating set,
			// keeps this change from running m_tmpPeakFindCtrls_UpdateParameters.
			m_tmpPeakFindCtrls.UpdateParameters -= new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(m_tmpPeakFindCtrls_UpdateParameters);
			m_tmpPeakFindCtrls.XMetric = (this.Calibrated) ? Lorvovia.Metric.Metric.Celsius : Lorvovia.Metric.Metric.Volt;
			m_tmpPeakFindCtrls.UpdateParameters += new Lorvovia.PlugIns.ControlParameters.UpdateParametersHandler(m_tmpPeakFindCtrls_UpdateParameters);
			m_updating = false;

			PlugInDataCollection plugInData = GetPlugInData();
			if (plugInData.Count > 0) {
				m_tmpPeakFind.Input = plugInData;
				m_tmpPeakFind.SyncAllInputParamsToControls();
				m_tmpPeakFind.Do();


				m_tmpPeakFindCtrls.Average = m_tmpPeakFind.Average;
				m_tmpPeakFindCtrls.StandardDeviation = m_tmpPeakFind.StdDeviation;
			} else {
				// auto update background form, hidden from user but useful for invisible background functionality
				m_tmpPeakFindCtrls.Average = 0;
				m_tmpPeakFindCtrls.StandardDeviation = 0;
			}
		}
		#endregion Map Functions

		#region Document Loading Code
		/// <summary>
		/// Worker-thread body started by LoadAXD. Every UI step goes through Invoke, and the graph
		/// stays in BeginUpdate with the peak-find controls disabled until all vertices are loaded.
		/// </summary>
		private void LoadAXDWaveforms(Object mapDocObj)
		{
			m_rtManager_DisableControls(this, new DisableControlsEventArgs() { IsCancellableOperation = true });
			UpdateCallback clearGraph = delegate () {
				this.m_graph.YAxes.Clear();
				this.m_graph.ClearData();
			};
			// Invoke blocks until the UI thread has cleared the old axes and data.
			this.Invoke(clearGraph);

			m_graph_BeginUpdate();
			try {
				DocumentFileAXDMap mapDoc = (DocumentFileAXDMap)mapDocObj;
				int vertexCount = 0;
				foreach (var vertex in mapDoc.Vertices) {
					LoadAXDVertex(vertex, vertexCount++);
					// Channel view settings are applied after the first vertex, because loading
					// vertex 0 is what rebuilds the height maps they apply to.
					if (vertexCount == 1) {
						UpdateChannelSettings(mapDoc);
					}
					// Partial redraws happen every Columns * max(Rows / 10, 1) vertices. Example:
					// a 50x50 map refreshes every 250 vertices, which is five rows, and a 5x5 map
					// after each row.
					int rowIncrement = Math.Max(this.Rows / 10, 1);
					if ((vertexCount % (this.Columns * rowIncrement)) == 0 && m_allPlots[vertexCount - 1][0] != null) {
						LoadAXDGUIUpdate(mapDoc.Channel);
						Thread.Sleep(20); //this extra delay allows users to scroll around the plot though there is still jutter. 
					}
				}
				// A final redraw covers the vertices after the last partial refresh; every channel
				// map is then recomputed and the graph reloads the current selection.
				LoadAXDGUIUpdate(mapDoc.Channel);
				this.RecalculateMaps();
				m_map.Plotter.FireVerticesSelected();
			} catch (Exception ex) {
				Program.ShowErrorMessage(ex, "Error loading AXD document");
			}

			m_graph_EndUpdate();
			m_rtManager_EnableControls();

			// ViewChanged is attached only after loading, so the channel view changes made by
			// UpdateChannelSettings do not mark the document dirty through m_map_ViewChanged.
			m_map.ViewChanged += new ControlImageListMap.ViewChangedHandler(m_map_ViewChanged);
		}
		/// <summary>
		/// Applies the saved palette, range, contrast and offset to every channel view, inverting
		/// the conversion in ToAXD: a stored contrast of 0.7 becomes 30 and an offset of 0.5
		/// becomes 50.
		/// </summary>
		private void UpdateChannelSettings(Object mapDocObj)
		{
			if (this.InvokeRequired) {
				ObjectCallback callback = new ObjectCallback(UpdateChannelSettings);
				this.Invoke(callback, new object[] { mapDocObj });
				return;
			}
			DocumentFileAXDMap mapDoc = (DocumentFileAXDMap)mapDocObj;

			foreach (PlotObjectHeightMap heightMap in m_map.HeightMaps) {
				AFMChannelView channelView = m_map.GetAFMChannelViewSettings(heightMap.DataType);
				if (channelView != null) {
					channelView.ZRangeMax = 1000;
					channelView.Palette = mapDoc.Palette;
					channelView.ZRange = mapDoc.Maximum;
					channelView.ZRangeOffset = mapDoc.Minimum;
					channelView.Contrast = 100.0 * (1.0 - mapDoc.Contrast);
					channelView.Offset = 100.0 * mapDoc.Offset;
					channelView.UseInterpolation = mapDoc.UseInterpolation;
				}
			}
			this.UpdateCalibrationAxis(this.Calibrated);
			m_map.SelectChannel(mapDoc.Channel);
			m_map.ResetZoomPan();
		}
		/// <summary>
		/// Builds the plots of one saved vertex on the UI thread. Vertex 0 also defines the channel
		/// list and height maps from its waveform order, and later vertices are indexed by that
		/// same order.
		/// </summary>
		private void LoadAXDVertex(MapVertex vertex, int index)
		{
			if (this.InvokeRequired) {
				LoadAXDVertexCallback callback = new LoadAXDVertexCallback(LoadAXDVertex);
				this.Invoke(callback, new object[] { vertex, index });
				return;
			}

			if (vertex.Waveforms.Count > 0) {
				m_graph.BeginUpdate();
				if (index == 0) {
					m_map.ClearHeightMaps();
					this.m_dataChannels.Clear();
					foreach (var waveform in vertex.Waveforms) {
						this.m_dataChannels.Add(waveform.DataChannel);
						this.m_map.AddMap(ConstructEmptyMap(waveform.DataChannel));
					}
				}

				WaveformPlot[] waveformArray = new WaveformPlot[vertex.Waveforms.Count];
				int i = 0;
				// create a WaveformPlot Object for each waveform of current vertex.
				foreach (var waveform in vertex.Waveforms) {
					waveformArray[i++] = CreateWaveform(waveform);
				}
				m_allPlots[index] = waveformArray; // add these waveforms to the allPlots data structure
				// The plots are kept only in m_allPlots; the graph is emptied so loaded curves
				// appear only when a vertex is selected.
				m_graph.Plots.Clear();
				m_graph.EndUpdate();
			}
		}
		/// <summary>
		/// channel is an index into HeightMaps: this recomputes that map, recolours it and resets
		/// the plotter.
		/// </summary>
		private void LoadAXDGUIUpdate(int channel)
		{
			if (this.InvokeRequired) {
				LoadAXDGUIUpdateCallback callback = new LoadAXDGUIUpdateCallback(LoadAXDGUIUpdate);
				this.Invoke(callback, new object[] { channel });
				return;
			}

			PlotObjectHeightMap heightMap = this.m_map.HeightMaps[channel];
			if (heightMap != null) {
				this.CalculateMap(heightMap);
				this.m_map.UpdateColors(heightMap);
				this.m_map.Plotter.Reset();
			}
		}
		/// <summary>
		/// Adds every stored curve of the vertex to the graph and one 1D plug-in entry for the
		/// selected channel. Errors while building that entry are swallowed, so the curves still
		/// show.
		/// </summary>
		private void LoadScansFromVertex(int iVertex)
		{
			if (m_allPlots != null) {
				WaveformPlot[] waveformArray = m_allPlots[iVertex];
				if (waveformArray != null) {
					int waveforms = waveformArray.Length;
					for (int j = 0; j < waveforms; j++) {
						if (waveformArray[j] != null) {
							m_graph.Plots.Add(waveformArray[j]);
						}
					}

					// find waveform with the same data channel as dataType and saves to plugInInput. currently planned as input into Average Plugin. Requires 1D waveforms and a callback function to feed it into Average.
					try {
						// A slot's position equals its channel index because slots are filled in
						// m_dataChannels order.
						int index = DataChannelIndex(m_map.SelectedDataType);
						if (index >= 0 && waveformArray[index] != null) {
							// currently, the only plugin is for Average. Therefore, set the current selected indexed waveform's data plot, to be passed through DocMap,m_plugInInput->DocCollection->TabPageAnalysis.Do(), then the crUpdateAvgPlugin(1DData2D)
							m_plugInInput.Add(Get1DPlugInData(waveformArray[index], iVertex));
						}
					} catch {
					}
				}
			}
		}
		#endregion

		#region Get PlugInData Functions
		/// <summary>
		/// Converts one curve into peak-find input. The vertex number becomes a row and column:
		/// with 2 columns, vertex 5 is row 2, column 1, and the name is 'label, TTM 2,1'.
		/// </summary>
		private PlugInData1D Get1DPlugInData(WaveformPlot waveform, int vertex)
		{
			if (waveform != null) {
				// X axis is auto to 0 and 1, causing average to be directly opposite, needs fixing in the plugin then.
				int row = vertex / Columns;
				int column = vertex - row * Columns;
				PlugInData1D plugInData = new PlugInData1D(waveform.GetYData());
				plugInData.DataType = (string)waveform.Tag;
				plugInData.Name = DSLabel(plugInData.DataType) + ", TTM " + row + "," + column;
				plugInData.Reference = Guid.NewGuid().ToString();
				// Points per X unit: an increment of 0.02 gives 50.
				plugInData.Resolution = 1 / waveform.DefaultIncrement;
				plugInData.Start = waveform.DefaultStart;
				plugInData.DrawColor = waveform.LineColor;
				plugInData.YUnits = new DataUnit(Lorvovia.Metric.Metric.None, Prefix.None);
				string yaxisLabel = waveform.YAxis.Caption;
				// Y units are read from the axis caption between '(' and ')', so 'Vheat (V)' gives
				// 'V'; without parentheses the units stay None.
				int inx = yaxisLabel.IndexOf('(');
				if (inx >= 0 && yaxisLabel.Length > inx + 1) {
					yaxisLabel = yaxisLabel.Substring(inx + 1);
					inx = yaxisLabel.IndexOf(')');
					if (inx > 0) {
						// only supports prefix none specifications
						plugInData.YUnits = new DataUnit(yaxisLabel.Substring(0, inx));
					}
				}
				plugInData.XUnits = (this.Calibrated) ? new DataUnit(Lorvovia.Metric.Metric.Celsius) : new DataUnit(Lorvovia.Metric.Metric.Volt);
				plugInData.DataTypeLabel = waveform.YAxis.Caption;
				plugInData.XLabel = waveform.XAxis.Caption;
				// Also records the X caption on the document itself.
				this.xAxisLabel = waveform.XAxis.Caption;

				return plugInData;
			}
			return null;
		}

		/// <summary>
		/// Returns the selected channel's height map as 2D plug-in input, or null when the selected
		/// channel has no map.
		/// </summary>
		private Lorvovia.PlugIns.Analysis2D.PlugInData2D Get2DPlugInData()
		{
			if ((DataChannelIndex(m_map.SelectedDataType) >= m_map.HeightMaps.Count || DataChannelIndex(m_map.SelectedDataType) < 0)) {
				return null; // exception, index was outside the bounds of the array. handled by only allowing a map to be saved if dataType = channel is within heightMaps.
			}
			PlotObjectHeightMap plotData = m_map.HeightMaps[DataChannelIndex(m_map.SelectedDataType)];
			if (plotData == null) {
				return null;
			}

			// Transposes row-major map data into data[column][row]: with 200 columns, data[3][2]
			// comes from index 2 * 200 + 3 = 403.
			double[][] data = new double[plotData.Columns][];
			for (int i = 0; i < plotData.Columns; i++) {
				data[i] = new double[plotData.Rows];
				for (int j = 0; j < plotData.Rows; j++) {
					data[i][j] = plotData.Data[j * plotData.Columns + i];
				}
			}
			var result = new Lorvovia.PlugIns.Analysis2D.PlugInData2D(data, "μm", 0, plotData.Size.X, "μm", 0, (double)plotData.Size.Y,
				DataUnit.GetPrefixString(plotData.UnitPrefix) + DataUnit.GetMetricString(plotData.Units));
			result.DataType = plotData.DataType;
			result.DefaultContrast = 50; // these are overwritten fairly quickly.
			result.DefaultOffset = 50;
			result.DefaultPalette = m_map.SelectedPalette;
			result.DefaultZRange = m_map.ColorRange;
			result.ZRangeIsUnsigned = m_map.ZRangeIsUnsigned;
			return result;
		}
		#endregion


		#region Create AXD Functions
		/// <summary>
		/// Formats the ramp parameters into the unit strings an AXD Ramp stores. Each DataValue is
		/// a reusable formatter whose Value is set and whose String is read, so one formatter
		/// serves both Start and End.
		/// </summary>
		private Ramp CreateAXDRamp(RampParameters rampParams, string id)
		{
			Ramp ramp = new Ramp();
			DataValue degDataValue = new DataValue("0 " + rampParams.Units, 0, 9.99999999999e+11);
			DataValue timeDataValue = new DataValue("0 s", 0, 9.99999999999e+11);
			DataValue rateDataValue = new DataValue("0 " + rampParams.Units + "/s", 0, 9.99999999999e+11);
			DataValue freqDataValue = new DataValue("0 pt/s", 0, 9.99999999999e+11);
			DataValue voltDataValue = new DataValue("0 V", -9.99999999999e+11, 9.99999999999e+11);

			degDataValue.Value = rampParams.StartTemp;
			ramp.Start = degDataValue.String;
			degDataValue.Value = rampParams.EndTemp;
			ramp.End = degDataValue.String;
			timeDataValue.Value = rampParams.Delay;
			ramp.Delay = timeDataValue.String;
			timeDataValue.Value = rampParams.Hold;
			ramp.Hold = timeDataValue.String;
			rateDataValue.Value = rampParams.HeatRate;
			ramp.RampUpRate = rateDataValue.String;
			rateDataValue.Value = rampParams.CoolingRate;
			ramp.RampDownRate = rateDataValue.String;
			freqDataValue.Value = rampParams.DataRate;
			ramp.DataRate = freqDataValue.String;
			ramp.TriggerEnabled = rampParams.TriggerEnabled;
			ramp.TriggerInput = rampParams.TriggerInput;
			// Trigger average time is formatted with a micro prefix; the time formatter is reused
			// here after Delay and Hold have already been read with no prefix change.
			timeDataValue.Prefix = Prefix.Micro;
			timeDataValue.Value = rampParams.TriggerAverageTime;
			ramp.TriggerAverageTime = timeDataValue.String;
			degDataValue.Value = rampParams.TriggerMinimum;
			ramp.TriggerMinimum = degDataValue.String;
			voltDataValue.Value = rampParams.TriggerPeakDelta;
			ramp.TriggerPeakDelta = voltDataValue.String;
			ramp.RampTime = rampParams.RampTime.ToString();
			ramp.ID = id;
			return ramp;
		}

		/// <summary>
		/// Rebuilds a plot from a saved waveform, reading the data rate, start, end and heating
		/// rate back from the strings that CreateAXDRamp wrote into this.Ramp.
		/// </summary>
		private WaveformPlot CreateWaveform(MapWaveform waveform)
		{
			Ramp ramp = this.Ramp;

			DataValue hertz = new DataValue(ramp.DataRate, 0, 4294967295.0);
			DataValue start = new DataValue(ramp.Start, -4294967295.0, 4294967295.0);
			DataValue end = new DataValue(ramp.End, -4294967295.0, 4294967295.0);
			DataValue degsPerSecond = new DataValue(ramp.RampUpRate, -4294967295.0, 4294967295.0);


			if (waveform.Start == 0) {
				waveform.Start = start.Value; // safety if json file doesn't have this
			}

			// This gives the same point count as AddScanSignal: 1000 pt/s over 200 degrees at 20
			// per second gives 10000.
			int capacity = (int)((hertz.Value * (end.Value - start.Value)) / degsPerSecond.Value); // the expected number of data points at end of ramp

			m_graph.Plots.Clear();
			WaveformPlot plot = new WaveformPlot();
			plot.HistoryCapacity = capacity;
			plot.ClearData();
			plot.DefaultStart = waveform.Start;
			// 20 per second at 1000 pt/s gives 0.02 per point, matching AddScanSignal's 1 / ratio.
			plot.DefaultIncrement = degsPerSecond.Value / hertz.Value; //increment is the resulting temperature for each point
			// All loaded curves share the graph's first X axis.
			plot.XAxis = this.m_graph.XAxes[0];
			plot.XAxis.Range = new NationalInstruments.UI.Range(start.Value, end.Value);
			plot.Tag = waveform.DataChannel;
			// parse view settings
			try {
				plot.LineColor = DataChannel.ColorFromString(waveform.View.Color);
				plot.LineStyle = (LineStyle)LineStyle.Parse(typeof(LineStyle), waveform.View.Style);
				plot.LineWidth = waveform.View.Width;
				plot.PointColor = DataChannel.ColorFromString(waveform.View.PointColor);
				plot.PointStyle = (PointStyle)PointStyle.Parse(typeof(PointStyle), waveform.View.PointStyle);
				plot.PointSize = new Size(waveform.View.PointWidth, waveform.View.PointHeight);
			} catch {
				// view settings missing or invalid, keep defaults.
			}

			plot.YAxis = this.ObtainYAxis(waveform.DataChannel);
			plot.YAxis.Visible |= plot.Visible;
			// Samples are plotted only when present; otherwise the curve is left empty.
			if (waveform.Samples != null && waveform.Samples.Length > 0) {
				plot.PlotY(waveform.Samples);
			}
			return plot;
		}

		/// <summary>
		/// Returns new default settings, which m_rtManager_UpdateRampParameters stores for each
		/// scan.
		/// </summary>
		private AXDNanoTAAFMSettings CreateAXDNanoTAAFMSettings()
		{
			AXDNanoTAAFMSettings axdSettings = new AXDNanoTAAFMSettings();
			return axdSettings;
		}
		#endregion

		#region UI Events Functions
		/// <summary>
		/// Disposes the stored plots, the graph and the map when the form closes.
		/// </summary>
		private void DocMap2_FormClosed(object sender, FormClosedEventArgs e)
		{
			DisposeAllPlots();
			m_graph.Dispose();
			m_map.Dispose();
		}
		/// <summary>
		/// Raised at the start of a ramp. It locks map and peak-find input, creates the current
		/// vertex's curves and snapshots the calibration, ramp and AFM settings for saving.
		/// </summary>
		private void m_rtManager_UpdateRampParameters(RampParameters rampParams)
		{
			// mark dirty
			this.Dirty = true;

			this.m_map.Plotter.InputEnabled = false;
			this.m_tmpPeakFindCtrls.Enabled = false;
			CreateNewScan(rampParams);

			this.m_calibration = this.m_calManager.ToAXD();
			this.Ramp = CreateAXDRamp(rampParams, "");
			this.m_afmSettings = CreateAXDNanoTAAFMSettings();

			this.LoadDocumentProperties();
		}
		/// <summary>
		/// Appends a packet of raw samples for a 1-based channel to the current vertex's curve; the
		/// document is marked dirty before the call moves to the UI thread.
		/// </summary>
		private void m_rtManager_RxDataPacket(int channel, ushort[] data)
		{
			// mark dirty
			this.Dirty = true;

			if (this.InvokeRequired) {
				RxDataCallback callback = new RxDataCallback(m_rtManager_RxDataPacket);
				this.Invoke(callback, new object[] { channel, data });
				return;
			}
			WaveformPlot[] waveformArray = this.m_allPlots[m_rtManagerNanoTA.CurrentMapVertex];
			// channel is 1-based, and the slot index counts the enabled channels before it.
			// Example: with A on, B off and C on, a packet for channel 3 gives plot 2 and slot 1,
			// which is the curve created for C.
			int plot = channel - 1;
			int waveformIndex = 0;
			for (int k = 0; k < plot && k < m_rtManagerNanoTA.Channel.Length; k++) {
				if (m_rtManagerNanoTA.Channel[k].Enabled) {
					waveformIndex++;
				}
			}
			// Packets for disabled channels, missing slots or a vertex with no curves are dropped.
			if (waveformArray != null && waveformArray.Length > waveformIndex && waveformArray[waveformIndex] != null && m_rtManagerNanoTA.Channel[plot].Enabled) {
				WaveformPlot waveform = waveformArray[waveformIndex];
				DataChannel dataChannel = m_rtManagerNanoTA.Channel[plot];
				double scale = dataChannel.Scale;
				double offset = dataChannel.Offset;

				// On some systems the gain is 4x larger than the input range (not possible with AFM modes)
				// The 4x gain bit is cleared by setting the array scan bit.
				// To display the plots correctly we have to compensate for any gain after clearing the 4x gain bit.
				// Only Vpwr or Vheater are the only waveforms that can support a 4x gain (they are DAC driven signals).
				if (dataChannel.HighPower4X && m_rtManagerNanoTA.HighPower4X) {
					// With both the channel and the manager in high-power 4X mode, the scale is
					// multiplied by 4, and by 16 for Vpwr; a channel scale of 0.5 becomes 2, or 8
					// for Vpwr.
					scale *= 4.0;
					if (dataChannel.DataSignal == "Vpwr") {
						scale *= 4.0;
					}
				}

				// don't use DataData_LSB32 for new line wise ints(since this converts into 24 bits) 
				double[] newData = new double[data.Length];
				for (int i = 0; i < data.Length; i++) {
					m_dataValue.LSB = data[i];
					// Each raw value goes through m_dataValue and then through the channel's
					// linear scale and offset.
					newData[i] = (m_dataValue.Value * scale) + offset;
				}

				double[] oldData = waveform.GetYData();
				// Old and new samples are joined using byte counts: 100 old and 50 new doubles
				// give a 150-element array, with the new samples copied in from byte 800.
				double[] ret = new double[oldData.Length + newData.Length];
				System.Buffer.BlockCopy(oldData, 0, ret, 0, oldData.Length * sizeof(double));
				System.Buffer.BlockCopy(newData, 0, ret, oldData.Length * sizeof(double), newData.Length * sizeof(double));

				// QUICK FIX. need to replace waveform need some method to clearData and that may lead to out of memory exceptions.
				waveform.ClearData();
				waveform.HistoryCapacity = 1;
				GC.Collect();
				GC.WaitForPendingFinalizers();
				// Capacity is set to exactly the combined length before replotting, so no earlier
				// sample is dropped from the history.
				waveform.HistoryCapacity = ret.Length;

				waveform.PlotY(ret);
			}
		}
		/// <summary>
		/// At ramp end, each curve of the current vertex is replaced by a new plot with the same
		/// settings and samples, and the old plot is removed from the graph and disposed. The
		/// selected channel's map is then recoloured and the document auto-saved.
		/// </summary>
		private void m_rtManager_RampUpComplete()
		{
			// mark dirty
			this.Dirty = true;

			WaveformPlot[] waveformArray = this.m_allPlots[m_rtManagerNanoTA.CurrentMapVertex];

			// set the waveform's array capacity to the exact number of points and replace elements in allPlots array with these finalized waveforms
			if (waveformArray != null) {
				int waveforms = waveformArray.Length;
				for (int i = 0; i < waveforms; i++) {
					WaveformPlot oldPlot = waveformArray[i];
					if (oldPlot != null) {
						WaveformPlot waveform = new WaveformPlot();

						waveform.HistoryCapacity = oldPlot.HistoryCapacity;
						waveform.DefaultStart = oldPlot.DefaultStart;
						waveform.DefaultIncrement = oldPlot.DefaultIncrement;
						waveform.XAxis = oldPlot.XAxis;
						waveform.YAxis = oldPlot.YAxis;
						waveform.XAxis.Range = oldPlot.XAxis.Range;
						waveform.LineColor = oldPlot.LineColor;
						waveform.Tag = oldPlot.Tag;
						waveform.LineStyle = oldPlot.LineStyle;
						waveform.Visible = oldPlot.Visible;
						waveform.PlotY(oldPlot.GetYData());


						m_graph.Plots.Remove(oldPlot);
						oldPlot.ClearData();
						oldPlot.Dispose();

						waveformArray[i] = waveform;
					}
				}

				LoadAXDGUIUpdate(DataChannelIndex(m_map.SelectedDataType)); // recalculate and set color of map
				AutoSaveDocument();
				Thread.Sleep(20); // added to force a delay for UI to catch up. 
			}
		}
		private void m_rtManagerNanoTA_AbortRequest()
		{
			AutoSaveDocument();
		}
		/// <summary>
		/// Unlocks map and peak-find input after a full array, recomputes all channel maps and
		/// reloads the selected curves.
		/// </summary>
		private void m_rtManager_ArrayComplete()
		{
			// mark dirty
			this.Dirty = true;

			this.m_map.Plotter.InputEnabled = true;
			this.m_tmpPeakFindCtrls.Enabled = true;
			RecalculateMaps();
			this.m_map.Plotter.Invalidate();
			this.m_map.Plotter.FireVerticesSelected();
		}
		/// <summary>
		/// Marshals onto the UI thread; no controls are changed here.
		/// </summary>
		private void m_rtManager_DisableControls(object sender, DisableControlsEventArgs e)
		{
			if (this.InvokeRequired) {
				UpdateCallback callback = delegate () { this.m_rtManager_DisableControls(sender, e); };
				this.Invoke(callback);
				return;
			}
		}
		private void m_rtManager_EnableControls()
		{
			if (this.InvokeRequired) {
				UpdateCallback callback = new UpdateCallback(m_rtManager_EnableControls);
				this.Invoke(callback);
				return;
			}
			// In array mode the controls stay locked until m_rtManager_ArrayComplete unlocks them.
			if (!this.m_rtManagerNanoTA.ArrayMode) {
				this.m_map.Plotter.InputEnabled = true;
				this.m_map.Enabled = true;
				this.m_tmpPeakFindCtrls.Enabled = true;
			}
		}

		// when changes occur, save to disk dialog is prompted, 1) Yes, 2) No, 3) Cancel
		private void m_map_ViewChanged()
		{
			this.Dirty = true;
		}
		/// <summary>
		/// Reloads the graph only when a different vertex is chosen; negative indexes are ignored.
		/// </summary>
		private void m_map_VertexSelected(int i)
		{
			if (i != m_currentSingleScanIndex) {
				if (i >= 0) {
					m_currentSingleScanIndex = i;
					ClearScans();
					LoadScansFromVertex(i);
					LoadPlugInData();
				}
			}
		}
		// vertices argument contains all vertices currently being displayed. Could possibly combine with above handler, don't know if have benefit but as of 2014/Jan/22, all plotting is handled by this function.
		private void m_map_VerticesSelected(int[] iVertices)
		{
			// Rebuilds the graph from every displayed vertex inside one update, then refreshes the
			// peak-find results for them.
			m_graph.BeginUpdate();
			this.ClearScans();
			// Resetting the single index makes the next single selection reload even if it matches
			// the previous one.
			m_currentSingleScanIndex = -1;
			if (iVertices != null) {
				int length = iVertices.Length;
				for (int j = 0; j < length; j++) {
					int iVertex = iVertices[j];
					if (iVertex >= 0) {
						LoadScansFromVertex(iVertex);
					}
				}
			}
			LoadPlugInData();
			m_graph.EndUpdate();
		}
		/// <summary>
		/// Saving plot options is disabled once the last ruler is removed and enabled again
		/// whenever a ruler is created.
		/// </summary>
		private void m_map_RemovedRuler(int index)
		{
			if (m_map.m_map_RulerCount() == 0) {
				// disable plot options for saving if no rulers are available
				this.OnEnableChanged(false);
			}
		}
		private void m_map_CreatedRuler()
		{
			this.OnEnableChanged(true);
		}


		private void Plotter_VerticesDeselected()
		{
			this.ClearScans();
		}

		private void Panel1_SizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Any peak-find setting change made outside LoadPlugInData recomputes all maps with the
		/// new settings, recolours them and reloads the selected curves.
		/// </summary>
		private void m_tmpPeakFindCtrls_UpdateParameters(ControlParameters sender)
		{
			if (!m_updating) {
				this.Dirty = true;
				RecalculateMaps();
				m_map.UpdateColors();
				m_map.Plotter.FireVerticesSelected();
			}
		}
		#endregion
		#region Thread Save UI operations
		/// <summary>
		/// Safe to call from the loading thread. Bulk updates also lock the peak-find controls so
		/// their changes cannot trigger a map recalculation mid-load, and m_graph_EndUpdate unlocks
		/// them.
		/// </summary>
		private void m_graph_BeginUpdate()
		{
			if (m_graph.InvokeRequired) {
				UpdateCallback callback = new UpdateCallback(m_graph_BeginUpdate);
				m_graph.Invoke(callback);
				return;
			}
			m_graph.BeginUpdate();
			m_tmpPeakFindCtrls.Enabled = false;
		}
		private void m_graph_EndUpdate()
		{
			if (m_graph.InvokeRequired) {
				UpdateCallback callback = new UpdateCallback(m_graph_EndUpdate);
				m_graph.Invoke(callback);
				return;
			}
			m_graph.EndUpdate();
			m_tmpPeakFindCtrls.Enabled = true;
		}
		#endregion

		#region Designer Layout
		/// <summary>
		/// Designer layout: the map fills the left panel of the main splitter and the graph fills
		/// the top of the right splitter; the constructor docks the peak-find controls into the
		/// remaining bottom panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_mainSplitter = new System.Windows.Forms.SplitContainer();
			this.m_map = new AnalysisStudio.Controls.ControlImageListMap();
			this.m_graphSplitter = new System.Windows.Forms.SplitContainer();
			this.m_graph = new NationalInstruments.UI.WindowsForms.WaveformGraph();
			this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
			this.xAxis1 = new NationalInstruments.UI.XAxis();
			this.yAxis1 = new NationalInstruments.UI.YAxis();
			((System.ComponentModel.ISupportInitialize)(this.m_mainSplitter)).BeginInit();
			this.m_mainSplitter.Panel1.SuspendLayout();
			this.m_mainSplitter.Panel2.SuspendLayout();
			this.m_mainSplitter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_graphSplitter)).BeginInit();
			this.m_graphSplitter.Panel1.SuspendLayout();
			this.m_graphSplitter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_graph)).BeginInit();
			this.SuspendLayout();
			// 
			// m_mainSplitter
			// 
			this.m_mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_mainSplitter.Location = new System.Drawing.Point(0, 0);
			this.m_mainSplitter.Name = "m_mainSplitter";
			this.m_mainSplitter.Panel1.Controls.Add(this.m_map);
			this.m_mainSplitter.Panel2.Controls.Add(this.m_graphSplitter);
			this.m_mainSplitter.Size = new System.Drawing.Size(1362, 596);
			this.m_mainSplitter.SplitterDistance = 620;
			this.m_mainSplitter.TabIndex = 0;
			// 
			// m_map
			// 
			this.m_map.BackColor = System.Drawing.Color.Transparent;
			this.m_map.ColorRange = 10D;
			this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_map.Enable3DControls = false;
			this.m_map.ImageListVisible = false;
			this.m_map.ImageTitle = "TTM";
			this.m_map.Location = new System.Drawing.Point(0, 0);
			this.m_map.Name = "m_map";
			this.m_map.SelectedDataType = "";
			this.m_map.SelectedPalette = "Rainbow";
			this.m_map.Size = new System.Drawing.Size(620, 596);
			this.m_map.TabIndex = 0;
			this.m_map.ZoomValue = 1F;
			this.m_map.ZRange = 9.9999997473787516E-06D;
			this.m_map.ZRangeIsUnsigned = true;
			this.m_map.ZRangeOffset = 0D;
			this.m_map.ZRangeUsesOffset = true;
			// 
			// m_graphSplitter
			// 
			this.m_graphSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_graphSplitter.Location = new System.Drawing.Point(0, 0);
			this.m_graphSplitter.Name = "m_graphSplitter";
			this.m_graphSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.m_graphSplitter.Panel1.Controls.Add(this.m_graph);
			this.m_graphSplitter.Panel2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.m_graphSplitter.Size = new System.Drawing.Size(738, 596);
			this.m_graphSplitter.SplitterDistance = 481;
			this.m_graphSplitter.TabIndex = 0;
			// 
			// m_graph
			// 
			this.m_graph.BackColor = System.Drawing.Color.White;
			this.m_graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_graph.Location = new System.Drawing.Point(0, 0);
			this.m_graph.Name = "m_graph";
			this.m_graph.PlotAreaColor = System.Drawing.Color.White;
			this.m_graph.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
			this.waveformPlot1});
			this.m_graph.Size = new System.Drawing.Size(738, 481);
			this.m_graph.TabIndex = 1;
			this.m_graph.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
			this.xAxis1});
			this.m_graph.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
			this.yAxis1});
			// 
			// waveformPlot1
			// 
			this.waveformPlot1.XAxis = this.xAxis1;
			this.waveformPlot1.YAxis = this.yAxis1;
			// 
			// xAxis1
			// 
			this.xAxis1.BaseLineVisible = true;
			// 
			// DocMap
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1362, 596);
			this.Controls.Add(this.m_mainSplitter);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "DocMap";
			this.Text = "DocMap2";
			this.m_mainSplitter.Panel1.ResumeLayout(false);
			this.m_mainSplitter.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_mainSplitter)).EndInit();
			this.m_mainSplitter.ResumeLayout(false);
			this.m_graphSplitter.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_graphSplitter)).EndInit();
			this.m_graphSplitter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_graph)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region PropertyView Nested Class
		// class defines the property view used in DocMap.
		public class PropertyViewTTM2
		{
			/// <summary>
			/// The ramp, calibration and AFM settings are captured when the view is built, while
			/// name and map size are read from the document on each access, so a view made before a
			/// new scan shows the old ramp.
			/// </summary>
			private DocMap m_srcDoc;
			private Ramp m_ramp;
			private Calibration m_calibration;
			private AXDNanoTAAFMSettings m_afmSettings;

			public PropertyViewTTM2(DocMap srcDoc)
			{
				this.m_srcDoc = srcDoc;
				this.m_ramp = srcDoc.Ramp;
				this.m_calibration = srcDoc.Calibration;
				this.m_afmSettings = srcDoc.AFMSettings;
			}

			#region Property Tuples
			[
			DisplayName("Name"),
			Category("Identification")
			]
			public string Name
			{
				get
				{
					return Program.FileName(m_srcDoc.Text);
				}
			}
			[
			DisplayName("Date/Time"),
			Category("Identification")
			]
			public string DateTime
			{
				get
				{
					return this.m_ramp.RampTime;
				}
			}
			[
			Category("Heating Ramp")
			]
			public string Start
			{
				get
				{
					return this.m_ramp.Start;
				}
			}
			[
			Category("Heating Ramp")
			]
			public string End
			{
				get
				{
					return this.m_ramp.End;
				}
			}
			[
			Category("Heating Ramp")
			]
			public string Delay
			{
				get
				{
					return this.m_ramp.Delay;
				}
			}
			[
			Category("Heating Ramp")
			]
			public string Hold
			{
				get
				{
					return this.m_ramp.Hold;
				}
			}
			[
			DisplayName("Heating Rate"),
			Category("Heating Ramp")
			]
			public string RampUpRate
			{
				get
				{
					return this.m_ramp.RampUpRate;
				}
			}
			[
			DisplayName("Cooling Rate"),
			Category("Heating Ramp")
			]
			public string RampDownRate
			{
				get
				{
					return this.m_ramp.RampDownRate;
				}
			}
			[
			DisplayName("Data Rate"),
			Category("Heating Ramp")
			]
			public string DataRate
			{
				get
				{
					return this.m_ramp.DataRate;
				}
			}
			[
			DisplayName("Enabled"),
			Category("Trigger")
			]
			public bool TriggerEnabled
			{
				get
				{
					return this.m_ramp.TriggerEnabled;
				}
			}
			[
			DisplayName("Input"),
			Category("Trigger")
			]
			public string TriggerInput
			{
				get
				{
					// Trigger details show '*' whenever triggering is off.
					if (!this.m_ramp.TriggerEnabled) {
						return "*";
					}
					return this.m_ramp.TriggerInput;
				}
			}
			[
			DisplayName("Average Time"),
			Category("Trigger")
			]
			public string TriggerAverageTime
			{
				get
				{
					if (!this.m_ramp.TriggerEnabled) {
						return "*";
					}
					return this.m_ramp.TriggerAverageTime;
				}
			}
			[
			DisplayName("Minimum"),
			Category("Trigger")
			]
			public string TriggerMinimum
			{
				get
				{
					if (!this.m_ramp.TriggerEnabled) {
						return "*";
					}
					return this.m_ramp.TriggerMinimum;
				}
			}
			[
			DisplayName("Max (Peak - Avg.)"),
			Category("Trigger")
			]
			public string TriggerPeakDelta
			{
				get
				{
					if (!this.m_ramp.TriggerEnabled) {
						return "*";
					}
					return this.m_ramp.TriggerPeakDelta;
				}
			}
			[
			DisplayName("Type"),
			Category("Calibration")
			]
			public string CalibrationType
			{
				get
				{
					// m_calibration is null for an uncalibrated document, because it was taken
					// from the Calibration property.
					if (this.m_calibration != null) {
						return this.m_calibration.FitType;
					}
					return "None";
				}
			}
			[
			DisplayName("File Name"),
			Category("Calibration")
			]
			public string CalibrationFileName
			{
				get
				{
					if (this.m_calibration != null) {
						return this.m_calibration.FileName;
					}
					return "*";
				}
			}
			[
			DisplayName("Size"),
			Category("TTM")
			]
			public string TTMSize
			{
				get
				{
					return String.Format("{0,0:0.00} μm X {1,0:0.00} μm", m_srcDoc.MapWidth, m_srcDoc.MapHeight);
				}
			}
			[
			DisplayName("Spacing"),
			Category("TTM")
			]
			public string TTMSpacing
			{
				get
				{
					// Grid spacing is size / (count - 1): 100 μm over 2 columns gives 100.00 μm,
					// and over 5 columns gives 25.00 μm.
					return String.Format("{0,0:0.00} μm X {1,0:0.00} μm", m_srcDoc.MapWidth / (m_srcDoc.Columns - 1), m_srcDoc.MapHeight / (m_srcDoc.Rows - 1));
				}
			}
			[
			DisplayName("Resolution"),
			Category("TTM")
			]
			public string TTMResolution
			{
				get
				{
					return String.Format("{0,0} pts X {1,0} pts", m_srcDoc.Columns, m_srcDoc.Rows);
				}
			}
			[
			DisplayName("Engage Setpoint"),
			Category("AFM")
			]
			public string EngageSetpoint
			{
				get
				{
					if (this.m_afmSettings == null) {
						return "*";
					}
					return string.Format("{0:G6} V", this.m_afmSettings.EngageSetpoint);
				}
			}
			[
			DisplayName("Setpoint"),
			Category("AFM")
			]
			public string Setpoint
			{
				get
				{
					// A NaN setpoint is shown as '*', the same as missing settings.
					if (this.m_afmSettings == null || double.IsNaN(this.m_afmSettings.Setpoint)) {
						return "*";
					}
					return string.Format("{0:G6} V", this.m_afmSettings.Setpoint);
				}
			}
			[
			DisplayName("Settle Time"),
			Category("AFM")
			]
			public string SettleTime
			{
				get
				{
					if (this.m_afmSettings == null) {
						return "*";
					}
					return string.Format("{0:G6} ms", this.m_afmSettings.SettleTime);
				}
			}
			[
			DisplayName("Withdraw Height"),
			Category("AFM")
			]
			public string WithdrawHeight
			{
				get
				{
					if (this.m_afmSettings == null) {
						return "*";
					}
					return string.Format("{0:G6} μm", this.m_afmSettings.WithdrawHeight);
				}
			}
			[
			DisplayName("Z Feedback"),
			Category("AFM")
			]
			public string ZFeedback
			{
				get
				{
					if (this.m_afmSettings == null) {
						return "*";
					}
					if (!this.m_afmSettings.ZFeedbackOn) {
						return "disabled";
					}
					return "enabled";
				}
			}
			#endregion
		}
		#endregion
		
		#region Delegates
		/// <summary>
		/// Delegates used to re-invoke methods on the UI thread through Control.Invoke.
		/// </summary>
		private delegate void UpdateCallback();
		private delegate void RxDataCallback(int channel, ushort[] data);
		private delegate void LoadAXDGUIUpdateCallback(int channel);
		private delegate void LoadAXDVertexCallback(MapVertex vertex, int index);
		private delegate void ObjectCallback(object docObject);
		#endregion
	}
}
