/*
 * Shows two ControlImageListMap views side by side, titled Channel 1 and Channel 2, and keeps them
 * in step: height maps, markers, rulers, scan box, pan, zoom and interaction mode are pushed to
 * both. The constructor subscribes to events of both maps and their plotters so that panning,
 * deleting, adding, relabelling or changing the view in one map is mirrored in the other, and
 * Dispose removes those subscriptions. Capture methods read the instrument through the
 * DirectorOfRealtimeManagement given to LoadRTManager, stamp and tag each new image with
 * acquisition settings, and hand it to AddMap. ShowMap and ResizeMaps split the width among
 * visible maps, and UIChannels stores each slot's data type and visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Plot;
using Lorvovia.PlugIns.Analysis2D;
using System.Drawing;
using Lorvovia.PlugIns;
using Lorvovia.AXD;
using System.IO;
using System.Drawing.Drawing2D;
using AnalysisStudio.Video;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using AnalysisStudio.Sweep;
using Lorvovia.Metric;
using AnalysisStudio.NanoTA;
using AnalysisStudio.Force;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.Data;

namespace AnalysisStudio.Controls
{
	public partial class ControlMultiImageListMap : UserControl
	{
		// Keeps the ruler clear button in step for the multi image list map and the single image list map.
		public delegate void RulerClearButtonEnableChanged(bool isEnabled);

		/// <summary>
		/// Map slots by index: index 0 is m_map1 (Channel 1) and index 1 is m_map2 (Channel 2).
		/// ShowMap, SetPlugInData and the capture code address maps by this index, so the order of
		/// the Add calls in the constructor matters.
		/// </summary>
		public System.Collections.Generic.List<ControlImageListMap> m_maps = new System.Collections.Generic.List<ControlImageListMap>();
		/// <summary>
		/// Parallel to m_maps: the button at index i shows map i. ShowMap indexes this list with
		/// the same index, so it must hold one entry per map.
		/// </summary>
		System.Collections.Generic.List<ToolStripButton> m_showButtons = new System.Collections.Generic.List<ToolStripButton>();
		/// <summary>
		/// Parallel to m_maps and m_showButtons; ShowMap makes exactly one of each show/hide pair
		/// visible at a time.
		/// </summary>
		System.Collections.Generic.List<ToolStripButton> m_hideButtons = new System.Collections.Generic.List<ToolStripButton>();
        /// <summary>
        /// Channels registered through AddChannel, looked up by DataSignal without regard to case.
        /// AddMap and the ViewChanged handlers use them to decide whether a map's Z range is
        /// unsigned.
        /// </summary>
        System.Collections.Generic.List<DataChannel> m_chachedDataChannel = new System.Collections.Generic.List<DataChannel>();
        /// <summary>
        /// Replaced wholesale by m_map_DataSelected whenever either map reports a selection;
        /// Delete, GetPlugInData, ToCSV and ToGSF all work from this list.
        /// </summary>
        public System.Collections.Generic.List<PlotObjectHeightMap> m_selectedHeightMaps = new System.Collections.Generic.List<PlotObjectHeightMap>();
		/// <summary>
		/// Shared by AFM and video captures and appended to each captured image's label, so images
		/// from one capture carry the same number. It only grows; nothing here resets it.
		/// </summary>
		private int m_captureCount = 0;
		/// <summary>
		/// Set by LoadRTManager and cleared by UnloadRTManager. While it is null, AFMCapture
		/// returns at once and the tag helpers add nothing.
		/// </summary>
		private DirectorOfRealtimeManagement rtDirector = null;

		/// <summary>
		/// Raised from Plotter_LocationClicked only while m_map1's plotter is in LOCATE cursor
		/// mode.
		/// </summary>
		public event LocationClickedHandler LocationClicked;
		/// <summary>
		/// Forwarded unchanged from either map's plotter by Plotter_MarkerClicked.
		/// </summary>
		public event MarkerClickedHandler MarkerClicked;
        /// <summary>
        /// Raised after m_selectedHeightMaps has been refilled, so subscribers can read the new
        /// selection from this control.
        /// </summary>
        public event ControlImageListMap.DataSelectedHandler DataSelected;
		/// <summary>
		/// Carries true when any ruler is created and false only when neither map has a ruler left.
		/// </summary>
		public event ControlMultiImageListMap.RulerClearButtonEnableChanged EnableChanged;


        #region constructor

		/// <summary>
		/// The field initializer for m_uiChannels runs before this body, so the collection already
		/// exists when it is padded below.
		/// </summary>
		public ControlMultiImageListMap()
        {
			// Must run first: the designer creates m_map1, m_map2 and the buttons that the
			// following lines place in the lists and subscribe to.
			InitializeComponent();
			m_maps.Add(m_map1);
			m_maps.Add(m_map2);
			m_showButtons.Add(m_btnShowCh1);
			m_showButtons.Add(m_btnShowCh2);
			m_hideButtons.Add(m_btnHideCh1);
			m_hideButtons.Add(m_btnHideCh2);

            // Pads the UI channel list to one entry per map, so a fresh control has two default
            // channels and ShowMap can record visibility for each slot.
            for (int i = m_uiChannels.Count; i < m_maps.Count; i++)
                m_uiChannels.Add(new AFMUIChannel());

            // Both maps feed the same handlers, so an action in either map reaches the shared
            // logic that applies it to all maps.
            m_map1.PointingTo += new ControlImageListMap.PointingToHandler(m_map_PointingTo);
            m_map2.PointingTo += new ControlImageListMap.PointingToHandler(m_map_PointingTo);

			m_map1.Plotter.LocationClicked += new LocationClickedHandler(Plotter_LocationClicked);
			m_map2.Plotter.LocationClicked += new LocationClickedHandler(Plotter_LocationClicked);

			m_map1.Plotter.MarkerClicked += new MarkerClickedHandler(Plotter_MarkerClicked);
			m_map2.Plotter.MarkerClicked += new MarkerClickedHandler(Plotter_MarkerClicked); ;

			// Pan and zoom on one plotter are replayed on both, which keeps the two views aligned
			// over the same area.
			m_map1.Plotter.PannedTo += new PannedToHandler(Plotter_PannedTo);
			m_map2.Plotter.PannedTo += new PannedToHandler(Plotter_PannedTo);

			m_map1.Plotter.Zoomed += new ZoomedHandler(Plotter_Zoomed);
			m_map2.Plotter.Zoomed += new ZoomedHandler(Plotter_Zoomed);

            m_map1.DataSelected += new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);
            m_map2.DataSelected += new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);

            m_map1.DataDeleted += new ControlImageListMap.DataDeletedHandler(m_map_DataDeleted);
            m_map2.DataDeleted += new ControlImageListMap.DataDeletedHandler(m_map_DataDeleted);

            m_map1.DataAdded += new ControlImageListMap.DataAddedHandler(m_map_DataAdded);
            m_map2.DataAdded += new ControlImageListMap.DataAddedHandler(m_map_DataAdded);

            // Each map has its own ViewChanged handler because the handler must know which map
            // changed and which UI channel slot to update.
            m_map1.ViewChanged += new ControlImageListMap.ViewChangedHandler(m_map1_ViewChanged);
            m_map2.ViewChanged += new ControlImageListMap.ViewChangedHandler(m_map2_ViewChanged);

			// Label edits cross over: a change in m_map1 updates the label in m_map2 and the other
			// way round.
			m_map1.LabelModified += new ControlImageListMap.LabelModifiedHandler(m_map1_LabelModified);
			m_map2.LabelModified += new ControlImageListMap.LabelModifiedHandler(m_map2_LabelModified);


			m_map1.CreatedRuler += new Lorvovia.Plot.CreateRulerHandler(m_map_CreatedRuler);

			m_map2.CreatedRuler += new Lorvovia.Plot.CreateRulerHandler(m_map_CreatedRuler);

			m_map1.RemovedRuler += new Lorvovia.Plot.RemoveRulerHandler(m_map_RemovedRuler);
			m_map2.RemovedRuler += new Lorvovia.Plot.RemoveRulerHandler(m_map_RemovedRuler);
			// A scan box drawn on either map is redrawn on both by m_map_DrawedScanbox.
			m_map1.DrawedScanbox += new DrawScanboxHandler(m_map_DrawedScanbox);
			m_map2.DrawedScanbox += new DrawScanboxHandler(m_map_DrawedScanbox);
		}
        #endregion


		/// <summary>
		/// The children are disposed before their handlers are detached; the Plotter properties are
		/// still read after Dispose, so any change here must keep them reachable.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            m_map1.Dispose();
            m_map2.Dispose();

            // Each -= mirrors a += in the constructor. C# delegates compare by target and method,
            // so the new delegate instances created here remove the ones added earlier.
            m_map1.PointingTo -= new ControlImageListMap.PointingToHandler(m_map_PointingTo);
            m_map2.PointingTo -= new ControlImageListMap.PointingToHandler(m_map_PointingTo);

			m_map1.Plotter.LocationClicked -= new LocationClickedHandler(Plotter_LocationClicked);
			m_map2.Plotter.LocationClicked -= new LocationClickedHandler(Plotter_LocationClicked);

			m_map1.Plotter.MarkerClicked -= new MarkerClickedHandler(Plotter_MarkerClicked);
			m_map2.Plotter.MarkerClicked -= new MarkerClickedHandler(Plotter_MarkerClicked); ;

			m_map1.Plotter.PannedTo -= new PannedToHandler(Plotter_PannedTo);
			m_map2.Plotter.PannedTo -= new PannedToHandler(Plotter_PannedTo);

			m_map1.Plotter.Zoomed -= new ZoomedHandler(Plotter_Zoomed);
			m_map2.Plotter.Zoomed -= new ZoomedHandler(Plotter_Zoomed);

			m_map1.DataSelected -= new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);
			m_map2.DataSelected -= new ControlImageListMap.DataSelectedHandler(m_map_DataSelected);

			m_map1.DataDeleted -= new ControlImageListMap.DataDeletedHandler(m_map_DataDeleted);
			m_map2.DataDeleted -= new ControlImageListMap.DataDeletedHandler(m_map_DataDeleted);

			m_map1.DataAdded -= new ControlImageListMap.DataAddedHandler(m_map_DataAdded);
			m_map2.DataAdded -= new ControlImageListMap.DataAddedHandler(m_map_DataAdded);

			m_map1.ViewChanged -= new ControlImageListMap.ViewChangedHandler(m_map1_ViewChanged);
			m_map2.ViewChanged -= new ControlImageListMap.ViewChangedHandler(m_map2_ViewChanged);

			m_map1.LabelModified -= new ControlImageListMap.LabelModifiedHandler(m_map1_LabelModified);
			m_map2.LabelModified -= new ControlImageListMap.LabelModifiedHandler(m_map2_LabelModified);


			m_map1.CreatedRuler -= new Lorvovia.Plot.CreateRulerHandler(m_map_CreatedRuler);

			m_map2.CreatedRuler -= new Lorvovia.Plot.CreateRulerHandler(m_map_CreatedRuler);

			m_map1.RemovedRuler -= new Lorvovia.Plot.RemoveRulerHandler(m_map_RemovedRuler);
			m_map2.RemovedRuler -= new Lorvovia.Plot.RemoveRulerHandler(m_map_RemovedRuler);
			m_map1.DrawedScanbox -= new DrawScanboxHandler(m_map_DrawedScanbox);
			m_map2.DrawedScanbox -= new DrawScanboxHandler(m_map_DrawedScanbox);

			// Designer components are disposed only on an explicit Dispose, not from a finalizer
			// path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region ruler and label methods

		/// <summary>
		/// The index argument is not used; the decision rests on both maps' ruler counts, so the
		/// clear button stays enabled while either map still has a ruler.
		/// </summary>
		private void m_map_RemovedRuler(int index)
		{
			if (m_map1.m_map_RulerCount() == 0 && m_map2.m_map_RulerCount() == 0)
			{
				if (EnableChanged != null)
					EnableChanged(false);
			}            
		}

		/// <summary>
		/// Any new ruler, in either map, enables the clear button.
		/// </summary>
		private void m_map_CreatedRuler()
		{
			if (EnableChanged != null)
				EnableChanged(true);
		}

		/// <summary>
		/// Reports the larger of the two counts; with 2 rulers in m_map1 and 3 in m_map2 it returns
		/// 3, not 5.
		/// </summary>
		public int m_map_RulerCount()
		{
			return Math.Max(m_map1.m_map_RulerCount(), m_map2.m_map_RulerCount());
		}

		/// <summary>
		/// Passes the edited height map to the other map so both show the same label.
		/// </summary>
		private void m_map2_LabelModified(object sender, PlotObjectHeightMap map)
		{
			m_map1.UpdateLabel(map);
		}

		private void m_map1_LabelModified(object sender, PlotObjectHeightMap map)
		{
			m_map2.UpdateLabel(map);
		}
        #endregion

		/// <summary>
		/// Applies the stored channel visibility only once the control loads, so layouts assigned
		/// through UIChannels before loading still show or hide the right maps, then starts both
		/// maps in pointer mode.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			for (int i = 0; i < UIChannels.Count; i++)
				ShowMap(i, UIChannels[i].Visible);

			SetInteractionStatePointer();
		}

		/// <summary>
		/// Any size change re-runs the layout so visible maps fill the new width.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ResizeMaps();
		}

		/// <summary>
		/// Skips layout while the control has no area, which happens while minimised or before it
		/// is sized.
		/// </summary>
		private void ResizeMaps()
		{
			if (this.Width <= 0 || this.Height <= 0)
				return;

			var visibleMaps = new System.Collections.Generic.List<ControlImageListMap>();
			foreach (var map in m_maps)
			{
				if (map.Visible)
					visibleMaps.Add(map);
			}
			var numOfMaps = visibleMaps.Count;

			// Splits the width evenly among visible maps. Example: Width 773 with both visible
			// gives mapWidth 773 / 2 - 2 = 384, so maps sit at Left 0 and 384, each 383 wide; with
			// Top 28 and Height 459 each is 430 tall. With one visible map it is 770 wide at Left
			// 0.
			if (numOfMaps > 0)
			{
				var mapWidth = (this.Width / numOfMaps -2);
				for (int i = 0; i < numOfMaps; i++)
				{
					visibleMaps[i].Left = i * mapWidth ;
					visibleMaps[i].Width = mapWidth-1;
					visibleMaps[i].Height = this.Height - visibleMaps[i].Top - 1;
				}
			}
		}

		/// <summary>
		/// Stores the director for capture and tagging here and hands it to both maps as well.
		/// </summary>
		public void LoadRTManager(DirectorOfRealtimeManagement rtDirector)
		{
			this.rtDirector = rtDirector;
			m_map1.LoadRTManager(rtDirector);
			m_map2.LoadRTManager(rtDirector);
		}

		/// <summary>
		/// After this call AFMCapture does nothing until LoadRTManager is called again.
		/// </summary>
		public void UnloadRTManager()
		{
			rtDirector = null;
			m_map1.UnloadRTManager();
			m_map2.UnloadRTManager();
		}

        #region HeightMap Conversion
		/// <summary>
		/// Conversions between plot objects and AXD types are delegated to m_map1 alone; m_map2 is
		/// not involved.
		/// </summary>
		public Lorvovia.AXD.HeightMap PlotHeightMapToAXD(Lorvovia.Plot.PlotObjectHeightMap p3dHeightMap)
		{
			return m_map1.PlotHeightMapToAXD(p3dHeightMap);
		}

		public Lorvovia.Plot.PlotObjectHeightMap AXDHeightMapToPlot(Lorvovia.AXD.HeightMap axdHeightMap)
		{
			return m_map1.AXDHeightMapToPlot(axdHeightMap);
		}

		public Lorvovia.AXD.Image PlotHeightMapBmpToAXD(Lorvovia.Plot2D.PlotObjectHeightMapBmp p3dHeightMap)
		{
			return m_map1.PlotHeightMapBmpToAXD(p3dHeightMap);
		}

		public Lorvovia.Plot2D.PlotObjectHeightMapBmp AXDImageToPlot(Lorvovia.AXD.Image axdImage)
		{
			return m_map1.AXDImageToPlot(axdImage);
		}
        #endregion

        #region image capture

		/// <summary>
		/// Capture data according to the current scan setup.
		/// </summary>
		/// <param name="useLastWholeFrame">Use data from last full frame if true. Use partial frame if false.</param>
		public void AFMCapture(bool useLastWholeFrame)
		{
			// Chooses the capture path by controller type: Nanoscope controllers deliver finished
			// images, other controllers are read input by input.
			if (rtDirector == null)
				return;
			if (rtDirector.AFM.Controller is HardwareInterfaceAFMNanoscope)
				AFMCaptureNanoscope();
			else
				AFMCaptureLorvovia(useLastWholeFrame);
		}

		/// <summary>
		/// Assumes rtDirector is set; AFMCapture checks that before calling here.
		/// </summary>
		public void AFMCaptureLorvovia(bool usePreviousFullFrame)
		{
			var manager = rtDirector.AFM;
			if (manager == null)
				return;

			// One timestamp and one counter value are shared by every image of this capture, so
			// images taken together can be matched by time and label number.
			var captureTime = System.DateTime.Now;
			m_captureCount++;

			int mapCount = 0;

			// Captures one image per enabled input. A disabled input or a null capture is skipped
			// and does not advance mapCount.
			foreach (var input in manager.Inputs)
			{
				if (input.IsDisabled == true)
					continue;

				var heightMap = manager.CaptureImage(input, usePreviousFullFrame);
				if (heightMap == null)
					continue;

				heightMap.TimeStamp = captureTime;
				// The label is the channel label from m_map1 plus the capture number, for example
				// a second capture yields labels ending in " 2".
				heightMap.Label = m_map1.GetAFMChannelLabel(heightMap.DataType) + " " + m_captureCount;
				// Each tag helper checks the acquisition mode itself, so all can be called here
				// and only the ones matching the current mode add tags.
				AddAFMTags(heightMap);
				AddAFMIRTags(heightMap);
				AddAFMTATags(heightMap);
				AddAFMSNOMTags(heightMap);
				AddAFMMirageTags(heightMap);
				heightMap.Tags.Add(new PlotTag("TraceRetrace", input.Direction.Direction));
				// ScanAngle is passed without conversion here, matching AddAFMTags, which prints
				// it in degrees.
				heightMap.Rotate((float)manager.ScanAngle, 0f, 0f);
				heightMap.DriftCorrectionX = (float)(manager.MeterDriftXLoc);
				heightMap.DriftCorrectionY = (float)(manager.MeterDriftYLoc);

				// AddMap places the image in both maps before the slot check below, so a slot that
				// is assigned can show it immediately.
				AddMap(heightMap);

				// if the map list is empty, make the first channel visible with the 
				// first acquired image

				if (mapCount < m_maps.Count &&
					m_maps[mapCount].SelectedDataType == "")
				{
					// Fills only map slots that have no data type yet. Example: with both slots
					// empty and enabled inputs producing Height then Phase, slot 0 gets Height and
					// slot 1 gets Phase; a third image leaves the slots unchanged because mapCount
					// is then 2.
					m_maps[mapCount].SelectedDataType = heightMap.DataType;
					m_maps[mapCount].LoadAFMChannelSettings();
					ShowMap(mapCount, true);
				}
				mapCount++;
			}
		}

		/// <summary>
		/// Unlike AFMCaptureLorvovia, this path checks rtDirector itself and adds only the general
		/// AFM tags.
		/// </summary>
		public void AFMCaptureNanoscope()
		{
			ManagerRealTimeAFM manager = null;
			if (rtDirector != null)
				manager = rtDirector.AFM;

			if (manager == null)
				return;

			try
			{
				var captureTime = System.DateTime.Now;
				m_captureCount++;
				// The controller returns all images of the capture at once; any exception here or
				// below is wrapped with a capture message.
				var images = (manager.Controller as HardwareInterfaceAFMNanoscope).AFMCapture();

				foreach (var image in images)
				{
					var m = m_map1.NanoscopeAFMImageToP3DHeightMap(image);
					m.Label = m_map1.GetAFMChannelLabel(m.DataType) + " " + m_captureCount;
					m.TimeStamp = captureTime;
					AddAFMTags(m);
					// The Nanoscope image's ScanAngle is in radians and is converted to degrees:
					// π/2 becomes 90.
					m.Rotate((float)(image.ScanAngle * 180 / System.Math.PI), 0, 0);

					// When a default capture fit is configured, the image data is replaced by the
					// fitted result before it is added.
					if (manager.AFMDefaultCaptureFit != AnalysisStudio.AFM.AFMCaptureFit.NONE)
					{
						// Do the fit
						PlugInModify2D plugin = null;
						// OFFSET and PLANEFIT both use a plane fit along X, with order 0 removing
						// only a constant level and order 1 removing a tilt; LINEFIT uses the
						// flatten plug-in.
						switch (manager.AFMDefaultCaptureFit)
						{
							case AnalysisStudio.AFM.AFMCaptureFit.OFFSET:
								plugin = new PlugInPlaneFit();
								((PlugInPlaneFit)plugin).PlaneFitView.FitAxis = ControlPlaneFit.PlaneFitAxis.X;
								((PlugInPlaneFit)plugin).PlaneFitView.Order = 0;
								break;
							case AnalysisStudio.AFM.AFMCaptureFit.PLANEFIT:
								plugin = new PlugInPlaneFit();
								((PlugInPlaneFit)plugin).PlaneFitView.FitAxis = ControlPlaneFit.PlaneFitAxis.X;
								((PlugInPlaneFit)plugin).PlaneFitView.Order = 1;
								break;
							case AnalysisStudio.AFM.AFMCaptureFit.LINEFIT:
								plugin = new PlugInFlatten();
								break;
						}

						// The plug-in works on a single input: the converted height map in local
						// coordinates.
						plugin.Input.Clear();
						plugin.Input.Add(m_map1.PlotHeightMapToPlugInData2D(m, false));

						plugin.Do();

						// Update the values with the correct double values if we got data back.
						if (plugin.Output.Count > 0)
						{
							var data = (PlugInData2D)plugin.Output[0];
							for (int y = 0; y < m.Rows; y++)
							{
								int offset = y * m.Columns;
								for (int x = 0; x < m.Columns; x++)
								{
									m.Data[offset + x] = (float)data.Data[x][y];
								}
							}
						}
					}

					AddMap(m);
				}
			}
			catch (Exception e)
			{
				throw new Exception("Error capturing AFM image.", e);
			}
		}

		/// <summary>
		/// Grabs a camera frame, scales it down unless full resolution is asked for, places it at
		/// the camera's absolute position and passes it to the other VideoCapture overload.
		/// </summary>
		public void VideoCapture(bool doUseFullResolution = false)
		{
			try
			{
				VideoCtrl theCtrl = AnalysisStudio.Program.TheMainForm.VideoCtrl;

				var captureTime = System.DateTime.Now;
				var fullimage = theCtrl.CaptureImage();
				if (fullimage == null)
					throw new Exception("Unable to capture video camera image.");
				// The counter grows only after a frame was actually captured, so a failed grab
				// does not use up a number.
				m_captureCount++;

				var img = fullimage;
				if (!doUseFullResolution)
				{
					// Scales to 600 pixels wide, keeping the aspect ratio. Example: a 1920 x 1080
					// frame gives ratio 0.5625 and a 600 x 337 image.
					var ratio = (double)fullimage.Height / (double)fullimage.Width;
					img = new System.Drawing.Bitmap(600, (int)(600 * ratio));
					using (var g = System.Drawing.Graphics.FromImage(img))
					{
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						g.DrawImage(fullimage, new System.Drawing.Rectangle(0, 0, img.Width, img.Height), new System.Drawing.Rectangle(0, 0, fullimage.Width, fullimage.Height), System.Drawing.GraphicsUnit.Pixel);
					}
				}

				// Find the absolute coordinates of the image (center, or upper left
				// corner)
				var ss = theCtrl.ImageSizeUm;
				// Requires rtDirector with an AFM manager; a missing one ends in the wrapped video
				// error below.
				var loc = rtDirector.AFM.GetAbsoluteCameraImageCornerLocation();

				// Create the heightmap plot object for this image
				var plotHeightMap = new Lorvovia.Plot2D.PlotObjectHeightMapBmp(img, ss.Width / (img.Width - 1), ss.Height / (img.Height - 1), loc.X, loc.Y);
				plotHeightMap.TimeStamp = captureTime;
				plotHeightMap.UnitPrefix = Prefix.Micro;

				// Send it on its way...
				VideoCapture(plotHeightMap);
			}
			catch (Exception e)
			{
				throw new Exception("Error capturing video image.", e);
			}
		}

		/// <summary>
		/// Also used for externally supplied bitmaps; it uses the current capture count without
		/// increasing it, so the label repeats the last capture's number.
		/// </summary>
		public void VideoCapture(Lorvovia.Plot2D.PlotObjectHeightMapBmp map)
		{
			try
			{
				map.DataType = "Video";
				map.Label = m_map1.GetAFMChannelLabel(map.DataType) + " " + m_captureCount;
				AddAFMTags(map);
				AddAFMIRTags(map);
				AddAFMTATags(map);
				AddAFMSNOMTags(map);
				AddAFMMirageTags(map);

				AddMap(map);
				// Resets both maps and their zoom and pan so the new video image is seen in full.
				Reset();
				ResetZoomPan();

				// Make it the active view for channel 0
				m_maps[0].SelectedDataType = map.DataType;
				ShowMap(0, true);
			}
			catch (Exception e)
			{
				throw new Exception("Error sending image to document.", e);
			}
		}

		/// <summary>
		/// Records the AFM scan and feedback settings as text tags on the image; does nothing
		/// without a director or AFM manager.
		/// </summary>
		private void AddAFMTags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
		{
			if (rtDirector == null || rtDirector.AFM == null)
				return;

			var scanRate = string.Format("{0:0.##} Hz", rtDirector.AFM.ScanRate);
			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ScanRate", scanRate));

			var scanAngle = string.Format("{0:0.##} deg", rtDirector.AFM.ScanAngle);
			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ScanAngle", scanAngle));

			var feedbackChannel = rtDirector.AFM.FeedbackInputChannel;
			// The setpoint is converted to volts with the feedback channel's scale and offset: a
			// setpoint of 0.5 with scale 2 and offset 0.1 is stored as "1.1 V".
			var setpoint = string.Format("{0:G6} V", rtDirector.AFM.Setpoint * feedbackChannel.Scale + feedbackChannel.Offset);
			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("Setpoint", setpoint));

			var igain = string.Format("{0:G6}", rtDirector.AFM.IGain);
			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IGain", igain));

			var pgain = string.Format("{0:G6}", rtDirector.AFM.PGain);
			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("PGain", pgain));

			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ScanMode", rtDirector.AFM.Controller.AFMMode.ToString()));
            // Exactly one drive branch runs: AC drive settings when enabled, fast force curve
            // settings in FFC mode with a capable controller, otherwise only the disabled drive
            // flag.
            if (this.rtDirector.AFM.Controller.DriveACEnabled == true)
            {
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveEnabled", rtDirector.AFM.Controller.DriveACEnabled.ToString()));
                // Frequency is shown in kHz (12500 Hz becomes "12.5 kHz") and amplitude as a
                // percentage of a fraction (0.25 becomes "25 %").
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveFrequency", string.Format("{0:0.##} kHz", (rtDirector.AFM.Controller.DriveFrequency / 1000d))));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveAmplitude", string.Format("{0:0.##} %", (rtDirector.AFM.Controller.DriveAmplitude * 100))));
            }
            else if (rtDirector.AFM.Controller is IFastForceCurveProvider && AFMMode.FFC == rtDirector.AFM.AFMMode)
            {
                IFastForceCurveProvider ffc = rtDirector.AFM.Controller as IFastForceCurveProvider;
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveEnabled", true.ToString()));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveFrequency", string.Format("{0:0.####} kHz", (ffc.Frequency / 1000d))));
                // HopHeight is printed with a percent sign but without the ×100 used for
                // DriveAmplitude above.
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveAmplitude", string.Format("{0:0.##} %", (ffc.HopHeight))));
                // Delay and integration time are converted from seconds to microseconds: 0.00002 s
                // becomes "20 us".
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("FFCDelay", string.Format("{0:0.##} us", (ffc.Delay * 1e6))));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("FFCIntegTime", string.Format("{0:0} us", (ffc.IntegrationTime * 1e6))));
            }
			else
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("ACDriveEnabled", rtDirector.AFM.Controller.DriveACEnabled.ToString()));

			if (rtDirector.AFM.AFMMode == AFMMode.CAFM)
			{
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("CAFMEnabled", rtDirector.AFM.Controller.CAFMEnabled.ToString()));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("CAFMGain", rtDirector.AFM.Controller.CAFMGain.ToString()));
				// The bias string is parsed into a DataValue so it is printed with three
				// significant digits and a metric prefix.
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("CAFMBias", new Lorvovia.Metric.DataValue(string.Format("{0} V", rtDirector.AFM.Controller.CAFMBias)) { SignificantDigits = 3 }.PrettyString));
			}

			// KPFM tags need both KPFM interleave mode and a controller offering IKPFMProvider.
			if (rtDirector.AFM.InterleaveMode == InterleaveMode.KPFM && rtDirector.AFM.Controller is IKPFMProvider)
			{
				var kpfm = rtDirector.AFM.Controller as IKPFMProvider;
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMDriveStrength", string.Format("{0:0.##} %", (kpfm.DriveStrength * 100.0))));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMFrequency", string.Format("{0:0.###} kHz", (kpfm.Frequency / 1000.0))));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMIGain", string.Format("{0:0.###}", kpfm.IGain)));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMPGain", string.Format("{0:0.###}", kpfm.PGain)));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMSampleBias", new Lorvovia.Metric.DataValue(string.Format("{0} V", kpfm.SampleBias)) { SignificantDigits = 3 }.PrettyString));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("KPFMPhaseOffset", string.Format("{0:0.###} deg", (kpfm.PhaseOffset))));
			}

            // LCR tags are added only in LCR mode; AddAFMLCRTags checks the mode again itself.
            if (rtDirector.AFM.AFMMode == AFMMode.LCR)
                AddAFMLCRTags(heightMap);

			heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("System", rtDirector.AFM.Hardware.System.ToString()));


		}
        
        /// <summary>
        /// Adds nanoIR laser and detection settings, only while the acquisition mode is NanoIR and
        /// the IR manager and actuators exist.
        /// </summary>
        private void AddAFMIRTags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
        {
			if (rtDirector == null || rtDirector.NanoIR == null || rtDirector.Actuators == null || rtDirector.AcquisitionMode != DirectorOfRealtimeManagement.AcqMode.NanoIR)
                return;
            var irManager = rtDirector.NanoIR;
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRWavenumber", string.Format("{0:0.##} cm⁻¹", irManager.Wavenumber)));
            // The laser power fraction is shown as a percentage: 0.3 becomes "30 %".
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRAttenuation", string.Format("{0:0.##} %", (irManager.GetLaserPower()*100))));
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRCoAverages", irManager.IRCoAverages.ToString()));
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRSearchLocation", string.Format("{0:0.##} kHz", irManager.SearchLocation)));
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRSearchWidth", string.Format("{0:0.##} kHz", irManager.SearchWidth)));
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRBandPassEnabled", irManager.BandPassEnabled.ToString()));
            heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPowerMaximizerEnabled", irManager.PowerMaximizerEnabled.ToString()));
            // Optional tags appear only when the hardware reports that feature, so tag sets differ
            // between systems.
            if (rtDirector.Actuators.IRRotaryPolarizerEnabled == true)
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPolarization", string.Format("{0:0.##} deg", irManager.RotaryPolarization)));
            if (irManager.IRSupportsDutyCycle == true)
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRDutyCycle", string.Format("{0:0.##} %", irManager.DutyCycle)));
            if (irManager.IRSupportsPulseRate == true)
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPulseRate", string.Format("{0:0.00} kHz", irManager.PulseRate)));
            if (irManager.IRSupportsPulseWidth == true)
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPulseWidth", string.Format("{0:0.##} ns", irManager.PulseWidth)));
        }

        /// <summary>
        /// Adds peak tracking settings from the sweep manager, guarded by the presence of the LCR
        /// config's PeakTrack section.
        /// </summary>
        private void AddAFMLCRTags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
        {
            if (rtDirector == null || rtDirector.AFM.AFMMode != AFMMode.LCR)
                return;

            Lorvovia.Config.ConfigFileLCR.PeakTrackParams pt = ConfigFile<ConfigFileLCR>.Config.PeakTrack;
            ManagerRealTimeSweep sweepMgr = rtDirector.Sweep;

            if (pt != null)
            {   
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackEnabled", sweepMgr.LCRPT_enable.ToString()));
                // Frequencies are converted from Hz to kHz with three decimals: 250000 Hz becomes
                // "250 kHz".
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackFreqWidth", string.Format("{0:0.###} kHz",sweepMgr.LCRPT_freqWidthHz / 1000d) ));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackThreshold", new Lorvovia.Metric.DataValue(string.Format("{0} V",sweepMgr.LCRPT_threshold)){SignificantDigits = 3}.PrettyString));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackMaxFreq", string.Format("{0:0.###} kHz", sweepMgr.LCRPT_maxFreqHz / 1000d)));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackMinFreq", string.Format("{0:0.###} kHz", sweepMgr.LCRPT_minFreqHz / 1000d)));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackSweepPoints", sweepMgr.LCRPT_numPoints.ToString()));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackSweepDuration", new Lorvovia.Metric.DataValue(string.Format("{0} s",sweepMgr.LCRPT_durationSec)){SignificantDigits = 3}.PrettyString));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackFilterEnabled", sweepMgr.LCRPT_enableFilter.ToString()));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackFilterPoints", sweepMgr.LCRPT_filterPts.ToString()));
                heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("LCRPeakTrackFilterDecay", string.Format("{0:0.###}", sweepMgr.LCRPT_filterDecay)));

            }
        }

		/// <summary>
		/// Adds the heating voltage, and its calibrated temperature when a calibration is loaded,
		/// in NanoTA or NuDMA acquisition mode.
		/// </summary>
		private void AddAFMTATags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
		{
			if (rtDirector == null)
				return;

			if ((rtDirector.AcquisitionMode == DirectorOfRealtimeManagement.AcqMode.NanoTA) || (DirectorOfRealtimeManagement.AcqMode.NuDMA == rtDirector.AcquisitionMode))
			{
				double heatingVoltage = rtDirector.NanoTA.HardwareInterface.HeatingVoltage;
				// In high power mode the stored voltage is multiplied by 4 before it is tagged and
				// before the calibration fit is evaluated, so 1.5 V becomes 6 V.
				if (rtDirector.NanoTA.HighPower4X) heatingVoltage *= 4;
				// A heating voltage of exactly zero is tagged as "*" instead of "0 V".
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("HeatingVoltage", 0.0 == heatingVoltage ? "*" : string.Format("{0:0.##} V", heatingVoltage)));

				if (rtDirector != null)
				{
					ManagerCalibration calMgr = rtDirector.ThermalCal;
					if (calMgr != null && calMgr.IsCalibrationLoaded == true)
						heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("CalHeat", string.Format("{0:0.##} C", calMgr.GetFitValue(heatingVoltage))));
				}
			}
		}

		/// <summary>
		/// Adds SNOM source and reference arm settings, plus lock-in settings for demodulated
		/// channels, only in SNOM acquisition mode.
		/// </summary>
		private void AddAFMSNOMTags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
		{
			if (rtDirector == null)
				return;

			if (DirectorOfRealtimeManagement.AcqMode.SNOM == rtDirector.AcquisitionMode)
			{
				// Reports "Broadband" for a broadband source that is not tunable; otherwise the
				// nanoIR wavenumber is used.
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("SNOMWavenumber", rtDirector.SNOM.IsBroadband && !rtDirector.SNOM.IsTunableBroadband ? "Broadband" : string.Format("{0:0.##} cm⁻¹", rtDirector.NanoIR.Wavenumber)));

				if (rtDirector.Actuators.IRHasAttenuationControl == true)
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("SNOMSourcePower", string.Format("{0:0.##} %", (rtDirector.NanoIR.GetLaserPower() * 100))));

				if (rtDirector.SNOM.HardwareInterface != null && rtDirector.SNOM.HardwareInterface.HasRefArmAttenuator)
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("SNOMRefArmPower", rtDirector.SNOM.HardwareInterface.RefArmAtten.ToString()));

				// if this is a demod (not Total or Ref signal), then add lockin settings
				if (rtDirector.SNOM.Lockin != null)
				{
					// Data types are matched without regard to case, so "Demods" and "demods" both
					// qualify.
					if (heightMap.DataType.ToLower().Contains("demods"))
					{
						var channel = ConfigFile<ConfigFileDataChannels>.Config.GetChannel(heightMap.DataType, StringComparison.InvariantCultureIgnoreCase);
						if (channel.IsZI)
						{
							var timeConst = rtDirector.SNOM.Lockin.GetTimeConstant(channel);
							var harmonic = rtDirector.SNOM.Lockin.GetHarmonic(channel);
							heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("SNOMTimeConstant", new Lorvovia.Metric.DataValue(timeConst.ToString()+" s").PrettyString));
							heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("SNOMHarmonic", harmonic.ToString()));
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the IR laser settings for Mirage acquisition mode; duty cycle and pulse width are
		/// tagged together when either is supported.
		/// </summary>
		private void AddAFMMirageTags(Lorvovia.Plot.PlotObjectHeightMap heightMap)
		{
			if (rtDirector == null || rtDirector.NanoIR == null || rtDirector.Actuators == null)
				return;

			if (DirectorOfRealtimeManagement.AcqMode.Mirage == rtDirector.AcquisitionMode)
			{
				var irManager = rtDirector.NanoIR;
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRWavenumber", string.Format("{0:0.##} cm⁻¹", irManager.Wavenumber)));
				heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRAttenuation", string.Format("{0:0.##} %", (irManager.GetLaserPower() * 100))));

				if (rtDirector.Actuators.IRRotaryPolarizerEnabled == true)
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPolarization", string.Format("{0:0.##} deg", irManager.RotaryPolarization)));

				if (irManager.IRSupportsPulseRate == true)
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPulseRate", string.Format("{0:0.00} kHz", irManager.PulseRate)));
				if ((irManager.IRSupportsDutyCycle == true) || (irManager.IRSupportsPulseWidth == true))
				{
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRDutyCycle", string.Format("{0:0.##} %", irManager.DutyCycle)));
					heightMap.Tags.Add(new Lorvovia.Plot.PlotTag("IRPulseWidth", string.Format("{0:0.##} ns", irManager.PulseWidth)));
				}
			}
		}
        #endregion

        #region map helpers
		public void Deselect()
		{
			m_map1.Deselect();
			m_map2.Deselect();
		}

		public void ClearHeightMaps()
		{
			m_map1.ClearHeightMaps();
			m_map2.ClearHeightMaps();
		}

		/// <summary>
		/// Builds the union of all maps' height maps, keeping first-seen order and dropping
		/// duplicates, then reloads each map with it, so both maps end up holding the same set.
		/// </summary>
		public void RefreshHeightMaps()
		{
			var allImages = new System.Collections.Generic.List<PlotObjectHeightMap>();
			foreach (ControlImageListMap map in m_maps)
			{
				foreach (PlotObjectHeightMap heightMap in map.HeightMaps)
				{
					if (!allImages.Contains(heightMap))
						allImages.Add(heightMap);
				}
			}

			foreach (ControlImageListMap map in m_maps)
				map.ReloadMaps(allImages);
		}

		public void AddMap(Lorvovia.AXD.HeightMap heightMap)
		{
			AddMap(AXDHeightMapToPlot(heightMap));
		}

		public void AddImage(Lorvovia.AXD.Image image)
		{
			AddMap(AXDImageToPlot(image));
		}

        /// <summary>
        /// Both maps receive the same height map object with one shared new GUID, which lets later
        /// operations refer to it in either map.
        /// </summary>
        public void AddMap(PlotObjectHeightMap p3dMap)
        {
            var dataChannel = m_chachedDataChannel.FirstOrDefault(item => string.Equals(item.DataSignal, p3dMap.DataType, StringComparison.InvariantCultureIgnoreCase));
            // The Z range of both maps becomes unsigned when the cached channel for this data type
            // is an amplitude or frequency channel; without a cached channel the current setting
            // is kept.
            if (dataChannel != null)
            {
                m_map1.ZRangeIsUnsigned = dataChannel.IsAmplitudeChannel || dataChannel.IsFrequencyChannel;
                m_map2.ZRangeIsUnsigned = dataChannel.IsAmplitudeChannel || dataChannel.IsFrequencyChannel;
            }
					
           
            string guid = System.Guid.NewGuid().ToString();
            m_map1.AddMap(p3dMap, guid, false);
            m_map2.AddMap(p3dMap, guid, false);
        }

        /// <summary>
        /// The cache keeps one entry per channel compared with ==, but both maps are sent the
        /// channel on every call.
        /// </summary>
        public void AddChannel(DataChannel channel)
        {
            if (m_chachedDataChannel.Exists(x => x == channel) == false)
                m_chachedDataChannel.Add(channel);

            m_map1.AddMapChannel(channel);
            m_map2.AddMapChannel(channel);
        }

        /// <summary>
        /// Returns a clone of the cached channel, so callers can change it without altering the
        /// cache; an unknown signal yields a new DataChannel for that signal.
        /// </summary>
        public DataChannel GetChannelFromCache(string dataSignal)
        {
            var dataChannel = m_chachedDataChannel.FirstOrDefault(ch => string.Equals(ch.DataSignal, dataSignal, StringComparison.InvariantCultureIgnoreCase));
            if (dataChannel == null)
                return new DataChannel(dataSignal);

            return dataChannel.Clone() as DataChannel;
        }

        /// <summary>
        /// True only when neither map holds any data.
        /// </summary>
        public bool IsEmpty
		{
			get
			{
				return m_map1.IsEmpty && m_map2.IsEmpty;
			}
		}

		public bool CanDelete
		{
			get
			{
				return m_map1.CanDelete || m_map2.CanDelete;
			}
		}

		/// <summary>
		/// Works on a copy, so later changes to m_selectedHeightMaps, such as m_map_DataSelected
		/// refilling it, cannot affect the list being deleted.
		/// </summary>
		public void Delete()
		{
			var selextedMaps = new System.Collections.Generic.List<PlotObjectHeightMap>();
			foreach(var map in this.m_selectedHeightMaps)
				selextedMaps.Add(map);

			DeleteImages(selextedMaps);
		}

		public void DeleteImages(System.Collections.Generic.List<Lorvovia.Plot.PlotObjectHeightMap> images)
		{
			m_map1.DeleteImages(images);
			m_map2.DeleteImages(images);

		}

		public bool HasHeightMapSelected
		{
			get
			{
				return m_map1.HasHeightMapSelected || m_map2.HasHeightMapSelected;
			}
		}

		public void AddMarker(object tag, Lorvovia.AXD.Position position, Color color)
		{
			m_map1.AddMarker(tag, position, color);
			m_map2.AddMarker(tag, position, color);
		}

		public void RemoveMarker(object tag)
		{
			m_map1.RemoveMarker(tag);
			m_map2.RemoveMarker(tag);
		}

		public void SelectMarker(object tag)
		{
			m_map1.SelectMarker(tag);
			m_map2.SelectMarker(tag);
		}

		public void ShowMarker(object tag, bool visible)
		{
			m_map1.Plotter.ShowMarker(tag, visible);
			m_map2.Plotter.ShowMarker(tag, visible);
		}

		public void HideAllMarkers()
		{
			m_map1.HideAllMarkers();
			m_map2.HideAllMarkers();
		}

		public void SetMarkerVisible(object tag, bool visible)
		{
			m_map1.SetMarkerVisible(tag, visible);
			m_map2.SetMarkerVisible(tag, visible);
		}

		public void DeselectMarkers()
		{
			m_map1.DeselectMarkers();
			m_map2.DeselectMarkers();
		}

		public void UpdateMarkerColor(object tag, System.Drawing.Color color)
		{
			m_map1.Plotter.UpdateMarkerColor(tag, color);
			m_map2.Plotter.UpdateMarkerColor(tag, color);
		}

		public void UpdateMarkerTag(object oldTag, object newTag)
		{
			m_map1.Plotter.UpdateMarkerTag(oldTag, newTag);
			m_map2.Plotter.UpdateMarkerTag(oldTag, newTag);
		}

        /// <summary>
        /// Returns the first non-empty reference found, searching maps in slot order, or an empty
        /// string if no map knows the height map.
        /// </summary>
        private string GetMapReference(PlotObjectHeightMap heightMap)
        {
            foreach (ControlImageListMap map in m_maps)
            {
                string label = map.GetMapReference(heightMap);
                if (label.Length > 0)
                {
                    return label;
                }
            }
            return "";
        }
		#endregion

		/// <summary>
		/// Sums the number of data values of m_map1's height maps; since AddMap puts each image in
		/// both maps, m_map1 is counted alone. Two 256 x 256 maps give 131072.
		/// </summary>
		public double GetArraySize()
		{
			double sz = 0;
			foreach (var heightMap in m_map1.HeightMaps)
			{
				sz += heightMap.Data.Length;
			}
			return sz;
		}

        /// <summary>
        /// Converts every height map of m_map1 into plug-in data, attaching the palette, Z range,
        /// contrast, offset and reference of its channel view; ZRangeIsUnsigned is always set to
        /// false here.
        /// </summary>
        public PlugInDataCollection GetAllPlugInData(bool doUseGlobalCoordinates = false)
        {
            var plugInDataCollection = new PlugInDataCollection();

            foreach (var map in m_map1.HeightMaps)
            {
                var channelView = GetAFMChannelViewSettings(map.DataType);
                var plugInData = m_map1.PlotHeightMapToPlugInData2D(map, doUseGlobalCoordinates);
                {
                    plugInData.DefaultPalette = channelView.Palette;
                    plugInData.DefaultZRange = channelView.ZRange;
                    plugInData.ZRangeIsUnsigned = false;
                    plugInData.DefaultContrast = channelView.Contrast;
                    plugInData.DefaultOffset = channelView.Offset;
                    plugInData.Reference = GetMapReference(map);
                }
                plugInDataCollection.Add(plugInData);
            }
            return plugInDataCollection;
        }

        /// <summary>
        /// Same as GetAllPlugInData but only for the current selection, in selection order.
        /// </summary>
        public PlugInDataCollection GetPlugInData(bool doUseGlobalCoordinates = false)
        {
            var plugInDataCollection = new PlugInDataCollection();

			foreach (var map in m_selectedHeightMaps)
			{
                var channelView = GetAFMChannelViewSettings(map.DataType);
                var plugInData = m_map1.PlotHeightMapToPlugInData2D(map, doUseGlobalCoordinates);
                {
                    plugInData.DefaultPalette = channelView.Palette;
                    plugInData.DefaultZRange = channelView.ZRange;
                    plugInData.ZRangeIsUnsigned = false;
                    plugInData.DefaultContrast = channelView.Contrast;
                    plugInData.DefaultOffset = channelView.Offset;
                    plugInData.Reference = GetMapReference(map);
                }
                plugInDataCollection.Add(plugInData);
			}
			return plugInDataCollection;
		}

        /// <summary>
        /// Data is always handed to map 0; the loop then shows the first map whose selected data
        /// type matches, and only a match at a later index needs its colours refreshed.
        /// </summary>
        public void SetPlugInData(PlugInData2D data)
		{
            if (m_maps.Count > 0)
            {
                m_maps[0].SetPlugInData(data);

                // find the correct channel to display the data on
                for (int i = 0; i < m_maps.Count; i++)
                {
                    if (data.DataType == m_maps[i].SelectedDataType)
                    {
                        ShowMap(i, true);

                        if (i != 0) m_maps[i].UpdateColors();
                        return;
                    }
                }

                // the data didn't match any existing channels, open a new channel to show the data
                m_maps[0].SelectedDataType = data.DataType;
                ShowMap(0, true);
            }
		}

		public void RemovePlugInData(PlugInDataCollection data)
		{
			foreach (ControlImageListMap map in m_maps)
			{
				map.RemovePlugInData(data);
			}
		}

		#region interaction modes

		public void SetInteractionStatePointer()
		{
			m_map1.SetInteractionStatePointer();
			m_map2.SetInteractionStatePointer();
		}

		public void SetInteractionStatePan()
		{
			m_map1.SetInteractionStatePan();
			m_map2.SetInteractionStatePan();
		}

		public void SetInteractionStateZoom()
		{
			m_map1.SetInteractionStateZoom();
			m_map2.SetInteractionStateZoom();
		}

		public void SetInteractionStateLocate()
		{
			m_map1.SetInteractionStateLocate();
			m_map2.SetInteractionStateLocate();
		}

		public void SetInteractionStateReference()
		{
			m_map1.SetInteractionStateReference();
			m_map2.SetInteractionStateReference();
		}

		public void SetInteractionStateRuler()
		{
			m_map1.SetInteractionStateRuler();
			m_map2.SetInteractionStateRuler();
		}

		public void RemoveRulers()
		{
			m_map1.RemoveRulers();
			m_map2.RemoveRulers();
		}

		public void UndoZoomPan()
		{
			m_map1.UndoZoomPan();
			m_map2.UndoZoomPan();
		}

		public void ResetZoomPan()
		{
			m_map1.ResetZoomPan();
			m_map2.ResetZoomPan();
		}

		public void SetInteractionStateScanRegion()
		{
			m_map1.SetInteractionStateScanRegion();
			m_map2.SetInteractionStateScanRegion();
		}

		/// <summary>
		/// Subscribers attach directly to both maps, so a handler added here runs for a box drawn
		/// in either map.
		/// </summary>
		public event DrawScanboxHandler DrawedScanbox
		{
			add
			{
				m_map1.DrawedScanbox += value;
				m_map2.DrawedScanbox += value;
			}
			remove
			{
				m_map1.DrawedScanbox -= value;
				m_map2.DrawedScanbox -= value;
			}
		}

		/// <summary>
		/// Redraws the reported box on both maps so they show the same scan region.
		/// </summary>
		void m_map_DrawedScanbox(PlotVertex startPoint, PlotVertex endPoint)
		{
			m_map1.DrawScanbox(startPoint, endPoint);
			m_map2.DrawScanbox(startPoint, endPoint);
		}

		public void HideScanbox()
		{
			m_map1.HideScanbox();
			m_map2.HideScanbox();
		}

		public void AcceptScanBox()
		{
			m_map1.AcceptScanBox();
		}

        #endregion

        #region properties

        /// <summary>
        /// Returns m_map1's list itself, not a copy, so changes to it affect that map.
        /// </summary>
        public System.Collections.Generic.List<PlotObjectHeightMap> HeightMaps
        {
            get { return m_map1.HeightMaps; }
        }

        /// <summary>
        /// Reads from m_map1 but writes to both maps, so both share one set of channel views.
        /// </summary>
        public AXDCollection<AFMChannelView> ChannelViews
        {
            get
            {
                return m_map1.ChannelViews;
            }
            set
            {
                m_map1.ChannelViews = value;
                m_map2.ChannelViews = value;
            }
        }

        AXDCollection<AFMUIChannel> m_uiChannels = new AXDCollection<AFMUIChannel>();
        // The channels the maps show, as the documents' layouts name them.
        public AXDCollection<AFMUIChannel> SelectedChannels { get { return m_uiChannels; } }

        /// <summary>
        /// The setter copies only up to the shortest of the current list, the new list and the
        /// maps, and never grows the list. Example: a 3-entry value with 2 maps updates slots 0 and
        /// 1 and ignores the third, applying each data type and visibility to its map.
        /// </summary>
        public AXDCollection<AFMUIChannel> UIChannels
        {
            get { return m_uiChannels; }
            set
            {
                int i = 0;
                while (i < m_uiChannels.Count && i < value.Count && i < m_maps.Count)
                {
                    m_uiChannels[i] = value[i];
                    m_maps[i].SelectedDataType = m_uiChannels[i].DataType;
                    ShowMap(i, m_uiChannels[i].Visible);
                    i++;
                }
            }
        }

        public AFMChannelView GetAFMChannelViewSettings(string dataType)
        {
            return m_map1.GetAFMChannelViewSettings(dataType);
        }

		public void Reset()
		{
			m_map1.Reset();
			m_map2.Reset();
		}

		public void UpdateColors()
		{
			foreach (var map in m_maps)
				map.UpdateColors();
		}

		public void UpdateColors(PlotObjectHeightMap heightMap)
		{
			foreach (var map in m_maps)
				map.UpdateColors(heightMap);
		}

		/// <summary>
		/// Reports the larger extent of the two maps so callers cover the content of both.
		/// </summary>
		public float HeightMapRangeX
		{
			get
			{
				return Math.Max(m_map1.HeightMapRangeX, m_map2.HeightMapRangeX);
			}
		}

		public float HeightMapRangeY
		{
			get
			{
				return Math.Max(m_map1.HeightMapRangeY, m_map2.HeightMapRangeY);
			}
		}

		/// <summary>
		/// Reading returns the larger zoom of the two maps; writing sets both to the same value.
		/// </summary>
		public float ZoomValue
		{
			get { return Math.Max(m_map1.ZoomValue, m_map2.ZoomValue) ; }
			set { m_map1.ZoomValue = value; m_map2.ZoomValue = value; }
		}

		/// <summary>
		/// Write-only: toggles both axes on both maps together.
		/// </summary>
		public bool ShowAxis
		{
			set
			{
				m_map1.X.Visible = value;
				m_map1.Y.Visible = value;
				m_map2.X.Visible = value;
				m_map2.Y.Visible = value;
			}
		}

        #endregion

        #region image exports

		public System.Drawing.Image ExportToImage(System.Drawing.Size size)
		{
			return ExportToImage(size, 1, true);
		}

		public System.Drawing.Image ExportToImage(System.Drawing.Size size, float textScaling, bool includeColorbar)
		{
			return GetImage(size.Width, size.Height, textScaling, includeColorbar);
		}

		/// <summary>
		/// Only maps that are visible and have a visible height map of their selected data type are
		/// drawn.
		/// </summary>
		public System.Drawing.Image GetImage(int width, int height, float textScaling, bool includeColorbar)
		{
			// get all the maps that are visible and have the selected data type
			var visibleMaps = new System.Collections.Generic.List<ControlImageListMap>();
			foreach (var map in m_maps)
			{
				if (map.Visible && map.HeightMaps.FindAll(x => x.Visible && x.DataType == map.SelectedDataType).Count > 0)
				{
					visibleMaps.Add(map);
				}
			}

			var result = new System.Drawing.Bitmap(width, height);
			using (var g = System.Drawing.Graphics.FromImage(result))
			{
				var numberOfMaps = visibleMaps.Count;
				// With no such map an empty bitmap of the requested size is returned.
				if (numberOfMaps == 0)
					return result;

				// Each map gets an equal share drawn left to right: width 800 with two maps gives
				// two 400-pixel panels at x = 0 and x = 400. Integer division can leave a few
				// pixels blank at the right.
				var mapWidth = width / numberOfMaps;
				var left = 0;
				foreach (var map in visibleMaps)
				{
					using (var mapImage = map.GetImage(mapWidth, height, textScaling, includeColorbar))
					{
						g.DrawImage(mapImage, left, 0);
						left += mapWidth;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only the first selected height map is written; nothing is written when nothing is
		/// selected.
		/// </summary>
		public void ToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
		{
			// export the first selected map
			if (m_selectedHeightMaps.Count > 0)
			{
				var heightMap = m_selectedHeightMaps[0] as Lorvovia.Plot.PlotObjectHeightMap;
				if (heightMap != null)
					heightMap.ExportToCSV(writer, separator);
			}
		}

		/// <summary>
		/// Each visible map exports its own images to the folder; hidden maps are skipped.
		/// </summary>
		public void BulkToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
		{
			if (m_map1.Visible)
				m_map1.BulkToCSV(folder, separator, includeColumnHeaders, option);

			if (m_map2.Visible)
				m_map2.BulkToCSV(folder, separator, includeColumnHeaders, option);
		}

		public void ToGSF(System.IO.Stream stream)
		{
			// export the first selected map
			if (m_selectedHeightMaps.Count > 0)
			{
				var heightMap = m_selectedHeightMaps[0];
				if (heightMap != null)
					heightMap.ToGSF(stream);
			}
		}
		#endregion

		/// <summary>
		/// Out-of-range indexes are ignored. Showing a map hides its show button and reveals its
		/// hide button, records the state in the UI channel and relays out the maps.
		/// </summary>
		public void ShowMap(int index, bool visible)
		{
			if (index < 0 || index >= m_maps.Count())
				return;
			m_maps[index].Visible = visible;
			m_showButtons[index].Visible = !visible;
			m_hideButtons[index].Visible = visible;
			if (index < m_uiChannels.Count)
				m_uiChannels[index].Visible = visible;
			ResizeMaps();
		}

		private void m_btnShowCh1_Click(object sender, EventArgs e)
		{
			ShowMap(0, true);
		}

		private void m_btnHideCh1_Click(object sender, EventArgs e)
		{
			ShowMap(0, false);
		}

		private void m_btnShowCh2_Click(object sender, EventArgs e)
		{
			ShowMap(1, true);
		}

		private void m_btnHideCh2_Click(object sender, EventArgs e)
		{
			ShowMap(1, false);
		}

		#region event handlers
		/// <summary>
		/// Moves the pointer on every map to the same location, then forces an immediate repaint so
		/// both cursors move together.
		/// </summary>
		private void m_map_PointingTo(PlotVertex location)
		{
			foreach (ControlImageListMap map in m_maps)
			{
				map.Plotter.PointTo(location);
				map.Plotter.Invalidate();
			}
			this.Update();
		}

		/// <summary>
		/// In LOCATE mode the click is passed to subscribers with its z value; in any other mode,
		/// and only with a director loaded, it becomes an AFM reference point with z set to 0.
		/// </summary>
		private void Plotter_LocationClicked(float x, float y, float z)
		{
			if (m_map1.Plotter.CursorType == Lorvovia.Plot.PlotCursorType.LOCATE)
			{
				if (LocationClicked != null)
					LocationClicked(x, y, z);
			}
			else if (rtDirector != null)
			{
				var loc = new PlotVertex((float)x, (float)y, 0);
				rtDirector.AFM.RaiseReferencePointEvent(loc);
			}
		}

		private void Plotter_MarkerClicked(PlotterMarker marker)
		{
			if (MarkerClicked != null)
				MarkerClicked(marker);
		}

		/// <summary>
		/// The pan is applied to both plotters, including the one that raised it, with false as the
		/// last argument; if that call raised PannedTo again the plotters would keep triggering
		/// each other.
		/// </summary>
		private void Plotter_PannedTo(float x, float y)
		{
			m_map1.Plotter.Pan(x, y, false);
			m_map2.Plotter.Pan(x, y, false);
		}

		/// <summary>
		/// Zoom works the same way as pan: the same rectangle is applied to both plotters.
		/// </summary>
		private void Plotter_Zoomed(float left, float top, float right, float bottom)
		{
			m_map1.Plotter.Zoom(left, top, right, bottom, false);
			m_map2.Plotter.Zoom(left, top, right, bottom, false);
		}

		private void m_map_DataSelected(System.Collections.Generic.List<Lorvovia.Plot.PlotObjectHeightMap> heightMaps)
		{
			// make a copy of the collection so that we don't modify the original
			m_selectedHeightMaps.Clear();
			foreach(var map in heightMaps)
				m_selectedHeightMaps.Add(map);

			if (DataSelected != null)
				DataSelected(heightMaps);
		}

		/// <summary>
		/// A deletion in one map is repeated in all maps, including the one that reported it.
		/// </summary>
		private void m_map_DataDeleted(System.Collections.Generic.List<Lorvovia.Plot.PlotObjectHeightMap> heightMaps)
		{
			foreach (ControlImageListMap map in m_maps)
			{
				map.DeleteImages(heightMaps);
			}
		}

		/// <summary>
		/// Adds each new height map to every map that lacks it, reusing the reference another map
		/// already has so both refer to it the same way.
		/// </summary>
		private void m_map_DataAdded(System.Collections.Generic.List<Lorvovia.Plot.PlotObjectHeightMap> heightMaps)
		{
			foreach (PlotObjectHeightMap h in heightMaps)
			{
				foreach (ControlImageListMap map in m_maps)
				{
					if (!map.HeightMaps.Contains(h))
						map.AddMap(h, GetMapReference(h), false);
				}
			}
		}

        /// <summary>
        /// After m_map1 changes view, every map's unsigned Z range is recomputed from the cache,
        /// maps showing the same data type reload their channel settings, and slot 0 records
        /// m_map1's data type.
        /// </summary>
        private void m_map1_ViewChanged()
        {
            foreach (ControlImageListMap map in m_maps)
            {
                var channel = m_chachedDataChannel.FirstOrDefault(item => string.Equals(item.DataSignal, map.SelectedDataType, StringComparison.InvariantCultureIgnoreCase));
                if (channel != null)
                {
                    map.ZRangeIsUnsigned = channel.IsAmplitudeChannel || channel.IsFrequencyChannel;
                    map.Invalidate();
                }

                if (map != m_map1 && map.SelectedDataType == m_map1.SelectedDataType)
                {
                    map.LoadAFMChannelSettings();
                }
            }
            if (m_uiChannels.Count > 0)
                m_uiChannels[0].DataType = m_map1.SelectedDataType;
        }

        /// <summary>
        /// Mirror of m_map1_ViewChanged for m_map2, recording its data type in slot 1 when that
        /// slot exists.
        /// </summary>
        private void m_map2_ViewChanged()
        {
            foreach (ControlImageListMap map in m_maps)
            {
                var channel = m_chachedDataChannel.FirstOrDefault(item => string.Equals(item.DataSignal, map.SelectedDataType, StringComparison.InvariantCultureIgnoreCase));
                if (channel != null)
                {
                    map.ZRangeIsUnsigned = channel.IsAmplitudeChannel || channel.IsFrequencyChannel;
                    map.Invalidate();
                }


                if (map != m_map2 && map.SelectedDataType == m_map2.SelectedDataType)
                {
                    map.LoadAFMChannelSettings();
                }
            }
            if (m_uiChannels.Count > 1)
                m_uiChannels[1].DataType = m_map2.SelectedDataType;
        }
        #endregion


    }
}
