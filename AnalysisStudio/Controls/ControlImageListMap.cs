/*
 * Shows height-map images in a list beside a 2D map plotter and a panel of color and display
 * settings, and keeps the three in step. Maps come from live AFM captures, from stored HeightMap
 * and Image records, or from plug-in results. Each map is colored through the color bar, added to
 * m_map.HeightMaps, and tracked by a ListViewItem whose Tag is the map and whose Name is its
 * reference string. The channel combo box decides which maps are listed and colored. Per-channel
 * display settings live in AFMChannelView objects: they are loaded into the controls when the
 * channel changes and saved back on each user edit. The m_updating and m_loadingViewSettings flags
 * stop control handlers from re-entering while code sets values, and frame-end capture is
 * coordinated with the realtime manager under m_captureEOFLock.
 */
using Lorvovia;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.AXD;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using Lorvovia.Utilities;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IO = System.IO;
using Image = System.Drawing.Image;

namespace AnalysisStudio.Controls
{
    /// <summary>
    /// The list view shows only the maps of the selected channel, while m_imageListItems keeps an
    /// item for every map added through AddMapListItem. Lookups by reference or by map go through
    /// that full list, so an item still exists while its channel is not shown and is put back into
    /// the view when its channel is selected again.
    /// </summary>
    public class ControlImageListMap : UserControl
    {
        public delegate void DataAddedHandler(List<PlotObjectHeightMap> heightMaps);
        public delegate void DataDeletedHandler(List<PlotObjectHeightMap> heightMaps);
        public delegate void DataSelectedHandler(List<PlotObjectHeightMap> heightMaps);
        public delegate void LabelModifiedHandler(object sender, PlotObjectHeightMap map);
        public delegate void PannedToHandler(ControlImageListMap self, float x, float y);
        public delegate void PointingToHandler(PlotVertex location);
        public delegate void ViewChangedHandler();

        /// <summary>
        /// DataSelected receives m_selectedData itself rather than a copy, and that list is cleared
        /// and refilled on the next selection change; DataAdded and DataDeleted receive lists built
        /// for that one call.
        /// </summary>
        public event ControlImageListMap.DataSelectedHandler DataSelected;

        public event ControlImageListMap.DataAddedHandler DataAdded;

        public event ControlImageListMap.DataDeletedHandler DataDeleted;

        public event ControlImageListMap.ViewChangedHandler ViewChanged;

        public event ControlImageListMap.PannedToHandler PannedTo;

        public event ControlImageListMap.PointingToHandler PointingTo;

        public event ControlImageListMap.LabelModifiedHandler LabelModified;

        public event Lorvovia.Plot.CreateRulerHandler CreatedRuler;

        public event Lorvovia.Plot.RemoveRulerHandler RemovedRuler;

        /// <summary>
        /// Subscriptions pass straight through to the plotter, so m_map raises DrawedScanbox to
        /// these handlers with no forwarding step here, unlike PannedTo or CreatedRuler, which this
        /// control receives and then raises again.
        /// </summary>
        public event Lorvovia.Plot.DrawScanboxHandler DrawedScanbox
        {
            add
            {
                m_map.DrawedScanbox += value;
                return;
            }
            remove
            {
                m_map.DrawedScanbox -= value;
                return;
            }
        }

        public event Lorvovia.Plot.NormalizeCheckedHandler NormalizeChecked;
        /// <summary>
        /// Raised after display changes made through the controls; every raise site also checks
        /// isLoading, so nothing is raised before the Load handler has finished.
        /// </summary>
        public event Lorvovia.Plot.UpdateRegistry UpdateRegistry;
        /// <summary>
        /// Realtime manager given by LoadRTManager and cleared by UnloadRTManager; each capture,
        /// scanbox and menu path checks it for null before use.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;

        /// <summary>
        /// Wraps UpdateInterpolationSettings; the interpolation checkbox and the channel change
        /// handler call NotifyUpdate on it instead of recomputing interpolated data inline. It is
        /// disposed from the Disposed event, not from Dispose(bool).
        /// </summary>
        private AsyncUpdateWorker m_dataCalculationWorker;

        private PlotFactory2D m_plotFactory = new PlotFactory2D();
        private AXDCollection<AFMChannelView> m_afmChannelViews = new AXDCollection<AFMChannelView>();
        /// <summary>
        /// Every list item created by AddMapListItem, across all channels. In the shown code items
        /// leave it only through RemovePlugInData, so Delete and DeleteImages remove an item from
        /// the view but not from this list. UpdateMapChannelVisibility rebuilds m_lvMapImages.Items
        /// from it.
        /// </summary>
        private List<ListViewItem> m_imageListItems = new List<ListViewItem>();
        /// <summary>
        /// Rebuilt by UpdatePlugInDataList on every GetPlugInData call; callers get this same
        /// collection object each time, so a later call clears what an earlier caller holds.
        /// </summary>
        private PlugInDataCollection m_plugInInput = new PlugInDataCollection();
        /// <summary>
        /// Maps behind the currently selected list items, refilled on each selection change and
        /// emptied by Deselect.
        /// </summary>
        private List<PlotObjectHeightMap> m_selectedData = new List<PlotObjectHeightMap>();
        private string m_imageTitle = string.Empty;
        private Prefix m_curUnitPrefix = Prefix.NONE;
        private Metric m_curUnits;
        private int m_defaultSettingsWidth = 50;
        /// <summary>
        /// Fixed color range used by UpdateMapColorRange when autoscale is off; negative infinity
        /// means unset, in which case the range box is left alone. ClearHeightMaps returns it to
        /// negative infinity.
        /// </summary>
        public double m_curMaxMapValue = double.NegativeInfinity;
        /// <summary>
        /// Numbers capture labels: the third capture of a channel labelled Height becomes "Height
        /// 3". AFMCaptureLorvovia increments it once per capture, not once per channel, so all
        /// channels of one capture share the number; AFMCaptureNanoscope reads it without
        /// incrementing.
        /// </summary>
        private int m_captureCount;
        /// <summary>
        /// True while stored channel settings are copied into the controls, so
        /// SaveAFMChannelSettings ignores the control events that the copying raises and cannot
        /// overwrite the view being read.
        /// </summary>
        private bool m_loadingViewSettings;
        private bool m_bShowAdvancedParams;
        private bool m_bZRangeIsUnsigned;
        private bool m_movingZOrder;
        /// <summary>
        /// Re-entrancy guard: handlers that would save settings, recolor or mirror a group box skip
        /// their work while it is true. Most code that sets it saves the old value and restores it
        /// in finally, so a nested guarded section does not clear it early.
        /// </summary>
        private bool m_updating;
        /// <summary>
        /// Set by AFMCaptureAtEOF so that the next ScanFrameComplete event captures once; read and
        /// written only under m_captureEOFLock.
        /// </summary>
        private bool m_captureEOF;
        /// <summary>
        /// Records an UnloadRTManager request made while a frame-end capture was armed;
        /// AFM_ScanFrameComplete performs the unload after capturing, and LoadRTManager cancels the
        /// request.
        /// </summary>
        private bool m_unloadRTHandlersAfterCapture;
        /// <summary>
        /// True until the Load handler finishes; every UpdateRegistry raise checks it, so values
        /// applied during construction and loading are not reported.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Serialises the frame-end capture flags between the caller arming the capture and the
        /// ScanFrameComplete handler that performs it.
        /// </summary>
        private object m_captureEOFLock = new object();

        // Constructor
        public ControlImageListMap()
        {
            // The designer controls must exist before any of the handlers below can be attached to
            // them.
            InitializeComponent();

            // Check for Resize
            Resize += ControlImageListMap_Resize;

            Load += ControlImageListMap_Load;

            // Resize of the image list and the sample window
            m_gbAFMImages.UserResize += m_gbAFMImages_UserResize;
            m_gbAFMImages.ExpandStateChanged += m_gbAFMImages_ExpandStateChanged;

            // Resize of the channel list and the sample window
            m_gbMapColor.UserResize += m_gbMapColor_UserResize;
            m_gbMapColor.ExpandStateChanged += m_gbMapColor_ExpandStateChanged;

            // Handle palette adjustments
            m_tbMapColorRange.ValueUpdated += m_tbMapColorRange_ValueUpdated;
            m_tbMapColorOffset.ValueUpdated += m_tbMapColorOffset_ValueUpdated;
            m_tbMapContrast.ValueUpdated += MapContrast_ValueUpdated;
            m_tbMapOffset.ValueUpdated += MapOffset_ValueUpdated;
            m_tbDisplayAngle.ValueUpdated += m_tbDisplayAngle_ValueUpdated;

            // Hook up Z range
            m_tbMapZRange.ValueUpdated += m_tbMapZRange_ValueUpdated;

            // When the image list view changes selected images
            m_lvMapImages.GotFocus += m_lvMapImages_GotFocus;
            m_lvMapImages.ItemSelectionChanged += m_lvMapImages_ItemSelectionChanged;

            // Make the image list view re-orderable
            m_lvMapImages.ItemDrag += m_lvMapImages_ItemDrag;
            m_lvMapImages.DragOver += m_lvMapImages_DragOver;
            m_lvMapImages.DragDrop += m_lvMapImages_DragDrop;
            m_lvMapImages.DragLeave += m_lvMapImages_DragLeave;

            // Toggling visiblity of maps in the map plotter
            m_lvMapImages.ItemChecked += m_lvMapImages_ItemChecked;

            // allow deletion of items
            m_lvMapImages.KeyUp += m_lvMapImages_KeyUp;

            // allow renaming of items
            m_lvMapImages.AfterLabelEdit += m_lvMapImages_AfterLabelEdit;

            // Connect the plotter
            m_map.PannedTo += m_map_PannedTo;
            m_map.PointingTo += m_map_PointingTo;
            m_map.Resize += m_map_Resize;
            m_map.CreatedRuler += m_map_CreatedRuler;
            m_map.RemovedRuler += m_map_RemovedRuler;

            // Fills the palette combo from the palette folder before Load; no palette is selected
            // until a caller or stored channel settings set its text.
            LoadPaletteOptions();

            m_dataCalculationWorker = new AsyncUpdateWorker(UpdateInterpolationSettings);
            // The worker is released here on the Disposed event, while Dispose(bool) below only
            // detaches handlers and clears the plotter.
            Disposed += ControlImageListMap_Disposed;
        }

        private void ControlImageListMap_Disposed(object sender, EventArgs e)
        {
            m_dataCalculationWorker.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Check for Resize
            Resize -= ControlImageListMap_Resize;

            Load -= ControlImageListMap_Load;

            // Resize of the image list and the sample window
            m_gbAFMImages.UserResize -= m_gbAFMImages_UserResize;
            m_gbAFMImages.ExpandStateChanged -= m_gbAFMImages_ExpandStateChanged;

            // Resize of the channel list and the sample window
            m_gbMapColor.UserResize -= m_gbMapColor_UserResize;
            m_gbMapColor.ExpandStateChanged -= m_gbMapColor_ExpandStateChanged;

            // Handle palette adjustments
            m_tbMapColorRange.ValueUpdated -= m_tbMapColorRange_ValueUpdated;
            m_tbMapColorOffset.ValueUpdated -= m_tbMapColorOffset_ValueUpdated;
            m_tbMapContrast.ValueUpdated -= MapContrast_ValueUpdated;
            m_tbMapOffset.ValueUpdated -= MapOffset_ValueUpdated;
            m_tbDisplayAngle.ValueUpdated -= m_tbDisplayAngle_ValueUpdated;

            // Hook up Z range
            m_tbMapZRange.ValueUpdated -= m_tbMapZRange_ValueUpdated;

            // When the image list view changes selected images
            m_lvMapImages.GotFocus -= m_lvMapImages_GotFocus;
            m_lvMapImages.ItemSelectionChanged -= m_lvMapImages_ItemSelectionChanged;

            // Make the image list view re-orderable
            m_lvMapImages.ItemDrag -= m_lvMapImages_ItemDrag;
            m_lvMapImages.DragOver -= m_lvMapImages_DragOver;
            m_lvMapImages.DragDrop -= m_lvMapImages_DragDrop;
            m_lvMapImages.DragLeave -= m_lvMapImages_DragLeave;

            // Toggling visiblity of maps in the map plotter
            m_lvMapImages.ItemChecked -= m_lvMapImages_ItemChecked;

            // allow deletion of items
            m_lvMapImages.KeyUp -= m_lvMapImages_KeyUp;

            // allow renaming of items
            m_lvMapImages.AfterLabelEdit -= m_lvMapImages_AfterLabelEdit;

            // Connect the plotter
            m_map.PannedTo -= m_map_PannedTo;
            m_map.PointingTo -= m_map_PointingTo;
            m_map.Resize -= m_map_Resize;
            m_map.CreatedRuler -= m_map_CreatedRuler;
            m_map.RemovedRuler -= m_map_RemovedRuler;

            // Empties the list view and the plotter's maps and scene objects before base.Dispose,
            // while the child controls still exist. The detaching above runs whether disposing is
            // true or false.
            m_lvMapImages.Items.Clear();
            m_map.ClearHeightMaps();
            m_map.ClearSceneObjects();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        public bool IsEmpty
        {
            // Counts only the items shown for the selected channel, so it is true while other
            // channels still hold maps.
            get { return m_lvMapImages.Items.Count <= 0; }
        }

        public bool CanDelete
        {
            get { return m_lvMapImages.SelectedItems.Count > 0; }
        }

        public bool HasHeightMapSelected
        {
            get { return m_lvMapImages.SelectedItems.Count > 0; }
        }

        public string SelectedPalette
        {
            get
            {
                return m_cbMapPalette.Text;
            }
            set
            {
                m_cbMapPalette.Text = value;
            }
        }

        public PlotImageMap2D Plotter
        {
            get
            {
                return m_map;
            }
        }

        public List<PlotObjectHeightMap> HeightMaps
        {
            get
            {
                // Returns the plotter's own list, not a copy; adding to it directly skips the
                // coloring, channel registration and list item creation that AddMap performs.
                return m_map.HeightMaps;
            }
        }

        public IEnumerable<PlotObjectHeightMap> SelectedHeightMaps
        {
            get
            {
                // ToArray hands callers a snapshot, so later selection changes, which clear and
                // refill m_selectedData, do not change what they enumerate.
                return m_selectedData.ToArray();
            }
        }

        public AXDCollection<AFMChannelView> ChannelViews
        {
            get
            {
                return m_afmChannelViews;      
            }
            set
            {
                m_afmChannelViews = value;
            }
        }

        public double ZRange
        {
            get
            {
                return m_tbMapZRange.Value;
            }
            set
            {
                m_tbMapZRange.Value = value;
            }
        }

        public double ColorRange
        {
            get
            {
                return m_tbMapColorRange.Value;
            }
            set
            {
                m_tbMapColorRange.Value = value;
            }
        }

        public string ImageTitle
        {
            get
            {
                return m_imageTitle;
            }
            set
            {
                m_imageTitle = value;
                // For example, a title of AFM gives the group titles "AFM Map" and "AFM List".
                m_gbMap.Text = value + " Map";
                m_gbAFMImages.Text = value + " List";
            }
        }

        public bool ImageListVisible
        {
            get
            {
                return m_gbAFMImages.Visible;
            }
            set
            {
                // Layout is suspended so the column change below is applied in one pass. When the
                // list is shown it takes 100% of the width and the settings column sizes to its
                // content; when hidden, the list column collapses to zero, the settings column
                // takes 100%, and an expanded settings group shrinks to its minimum height.
                tableLayoutPanel7.SuspendLayout();

                m_gbAFMImages.Visible = value;
                if(value)
                {
                    tableLayoutPanel7.ColumnStyles[0].SizeType = SizeType.Percent;
                    tableLayoutPanel7.ColumnStyles[0].Width = 100f;
                    tableLayoutPanel7.ColumnStyles[1].SizeType = SizeType.AutoSize;
                }
                else
                {
                    tableLayoutPanel7.ColumnStyles[0].SizeType = SizeType.Absolute;
                    tableLayoutPanel7.ColumnStyles[0].Width = 0;

                    tableLayoutPanel7.ColumnStyles[1].SizeType = SizeType.Percent;
                    tableLayoutPanel7.ColumnStyles[1].Width = 100f;

                    if (m_gbMapColor.Expanded)
                    {
                        m_gbMapColor.Height = m_gbMapColor.MinimumSize.Height;
                    }
                }
                tableLayoutPanel7.ResumeLayout();

            }
        }

        public bool ZRangeIsUnsigned
        {
            get
            {
                return m_bZRangeIsUnsigned;
            }
            set
            {
                m_bZRangeIsUnsigned = value;
            }
        }

        public bool ZRangeUsesOffset
        {
            get
            {
                return m_tbMapColorOffset.Visible;
            }
            set
            {
                // The visibility of the Min box doubles as the flag that UpdateColorRange reads,
                // so hiding the box also removes the offset from the color bar limits.
                m_tbMapColorOffset.Visible = value;
                colorOffsetLabel.Visible = value;
            }
        }

        public double ZRangeOffset
        {
            get
            {
                return m_tbMapColorOffset.Value;
            }
            set
            {
                m_tbMapColorOffset.Value = value;
            }
        }

        public bool Enable3DControls
        {
            get
            {
                return m_gbMap3D.Visible;
            }
            set
            {
                m_gbMap3D.Visible = value;
            }
        }

        public double ZRangeContrast
        {
            get
            {
                return m_tbMapContrast.Value;
            }
            set
            {
                m_tbMapContrast.Value = value;
            }
        }

        public float HeightMapRangeX
        {
            get
            {
                return m_map.HeightMapRangeX;
            }
        }

        public float HeightMapRangeY
        {
            get
            {
                return m_map.HeightMapRangeY;
            }
        }

        public float ZoomValue
        {
            get
            {
                return m_map.ZoomValue;
            }
            set
            {
                m_map.ZoomValue = value;
            }
        }

        public bool Autoscale
        {
            get
            {
                return m_chkAutoScale.Checked;
            }
            set
            {
                SetAutoScale(value);
            }
        }

        public bool Normalize
        {
            get
            {
                return m_chkNormalize.Checked;
            }
            set
            {
                SetNormalize(value);
            }
        }

        public bool GlobalCoords
        {
            get
            {
                return m_chkAbsoluteCoordinates.Checked;
            }
            set
            {
                SetGlobalCoords(value);
            }
        }

        public double Angle
        {
            get
            {
                return m_tbDisplayAngle.Value;
            }
            set
            {
                SetAngle(value);
            }
        }

        public double MapOffset
        {
            get
            {
                return m_tbMapOffset.Value;
            }
            set
            {
                SetMapOffset(value);
            }
        }

        public PlotObjectAxis X
        {
            get
            {
                return m_map.X;
            }
        }

        public PlotObjectAxis Y
        {
            get
            {
                return m_map.Y;
            }
        }

        public bool UseInterpolation
        {
            get
            {
                return m_chkInterpolation.Checked;
            }
            set
            {
                m_chkInterpolation.Checked = value;
            }
        }

        public bool ShowAdvancedParams
        {
            get
            {
                return m_bShowAdvancedParams;
            }
            set
            {
                // The link handler flips m_bShowAdvancedParams and redoes the layout, so it runs
                // only on a real change; the field is then assigned again. Example: field false,
                // value true → the handler flips it to true and expands the panel, then it is set
                // to true again.
                if (m_bShowAdvancedParams != value)
                    m_lnkShowAdvancedOptions_LinkClicked(null, null);

                m_bShowAdvancedParams = value;
                // The registry is told about the change only after loading, so the default applied
                // during Load is not reported.
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();

            }
        }
        #endregion

        #region Public Functions

        #region AFM

        public void LoadRTManager(DirectorOfRealtimeManagement rtDirector)
        {
            // When an unload is still pending from an armed frame-end capture, the current
            // director and its existing subscription are kept and only the pending unload is
            // cancelled, so the frame handler is not subscribed a second time.
            lock (m_captureEOFLock)
            {
                // The parameter has the same name as the field, so the field is reached through
                // this.
                if (!m_unloadRTHandlersAfterCapture)
                {
                    this.rtDirector = rtDirector;
                    if ((Parent as ControlMultiImageListMap) == null)
                    {
                        // Disable new image capture at end of frame when using ControlMultiImageListMap
                        this.rtDirector.AFM.ScanFrameComplete += AFM_ScanFrameComplete;
                    }
                }
                // Both paths clear the pending unload, so a load always cancels an unload that was
                // deferred.
                m_unloadRTHandlersAfterCapture = false;
            }
        }

        public void UnloadRTManager()
        {
            lock (m_captureEOFLock)
            {
                // Unsubscribing while a frame-end capture is armed would lose that capture, so the
                // request is only recorded; AFM_ScanFrameComplete calls this method again after
                // capturing, when m_captureEOF is already false and the first branch runs.
                if (!m_captureEOF)
                {
                    if (rtDirector != null)
                    {
                        rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete;
                    }
                    rtDirector = null;
                    m_unloadRTHandlersAfterCapture = false;
                }
                else
                {
                    m_unloadRTHandlersAfterCapture = true;
                }
            }
        }

        public void Delete()
        {
            // Items are collected first because removing from m_lvMapImages while enumerating
            // SelectedItems would change that collection during the loop.
            List<ListViewItem> removeItems = new List<ListViewItem>();
            List<PlotObjectHeightMap> removedMaps = new List<PlotObjectHeightMap>();
            foreach (ListViewItem item in m_lvMapImages.SelectedItems)
            {
                PlotObjectHeightMap heightMap = (PlotObjectHeightMap)item.Tag;
                removeItems.Add(item);
                removedMaps.Add(heightMap);
            }
            foreach (ListViewItem singleItem in removeItems)
            {
                m_map.RemoveHeightMap((PlotObjectHeightMap)singleItem.Tag);
                m_lvMapImages.Items.Remove(singleItem);
            }

            // Listeners get every removed map in one list before the plotter resets; the items
            // stay in m_imageListItems.
            if (DataDeleted != null)
                DataDeleted(removedMaps);
            
            m_map.Reset();
        }

        public void DeleteImages(List<ListViewItem> items)
        {
            DeleteImages(items.ConvertAll(item => (PlotObjectHeightMap)item.Tag));
        }
        public void DeleteImages(List<PlotObjectHeightMap> images)
        {
            List<ListViewItem> removeItems = new List<ListViewItem>();
            // Each map is matched to at most one view item by reference equality. A map whose
            // channel is not shown has no view item but is still removed from the plotter. Unlike
            // Delete, no DataDeleted event is raised.
            foreach (var heightMap in images)
            {
                // Remove from the ListView
                foreach (ListViewItem lvi in m_lvMapImages.Items)
                {
                    if ((PlotObjectHeightMap)lvi.Tag == heightMap)
                    {
                        removeItems.Add(lvi);
                        break;
                    }
                }
                // Remove from the m_map (the plotter)
                m_map.RemoveHeightMap(heightMap);

            }
            foreach (ListViewItem item in removeItems)
            {
                // Remove from the ListView after the maps were removed from the plotter
                m_lvMapImages.Items.Remove(item);
            }

            m_map.Reset();
        }

        public void UpdateLabel(PlotObjectHeightMap map)
        {
            // Searches every item, not only the visible ones, so the label of a map in another
            // channel is updated too.
            ListViewItem item = MapListItemByHeightMap(map);
            if (item != null && map != null)
                item.Text = map.Label;
        }

        //  * Primary function for capturing AFM images
        public void AFMCapture(bool useLastWholeFrame = false)
        {
            // Dispatches on controller type: a HardwareInterfaceAFMNanoscope controller returns
            // finished images, and any other controller is read through
            // ManagerRealTimeAFM.CaptureImage, one input thumbnail at a time. Nothing happens
            // unless an initialized director is loaded.
            if (rtDirector != null && rtDirector.IsInitialized())
            {
                if (rtDirector.AFM.Controller is HardwareInterfaceAFMNanoscope)
                {
                    AFMCaptureNanoscope();
                }
                else
                {
                    AFMCaptureLorvovia(useLastWholeFrame);
                }
            }
        }

        //  * Lorvovia AFM Capture referencing the above function
        public void AFMCaptureLorvovia(bool usePreviousFullFrame)
        {
            AnalysisStudio.AFM.ManagerRealTimeAFM rtAFM = null;
            if (rtDirector != null)
            {
                rtAFM = rtDirector.AFM;
            }

            if (rtAFM == null)
                return;

            // One time stamp is shared by every channel of this capture; HeightMapByTimeStamp and
            // AllHeightMapsByTimeStamp rely on this to find the height channel and the sibling
            // channels of a map.
            DateTime timeStamp = DateTime.Now;

            m_captureCount++;

            // use the thumbnails since they contain whether the channel are checked
            foreach (ControlPanelScanThumbnail thumbnail in rtAFM.Inputs)
            {
                // Disabled thumbnails are skipped, and CaptureImage may return null, in which case
                // nothing is added for that input.
                if (!thumbnail.IsDisabled)
                {
                    PlotObjectHeightMap map = rtAFM.CaptureImage(thumbnail, usePreviousFullFrame);
                    if (map != null)
                    {
                        map.TimeStamp = timeStamp;
                        // Label includes channel info
                        map.Label = GetAFMChannelLabel(map.DataType) + " " + m_captureCount;

                        AddAFMTags(map, rtAFM);
                        AddAFMIRTags(map, rtDirector);
                        map.Tags.Add(new PlotTag("TraceRetrace", thumbnail.Direction.Direction));
                        // Rotation, drift values and tags are set before AddMap, so DataAdded
                        // listeners, which AddMap notifies, see a map that already carries them.
                        map.Rotate((float)rtAFM.ScanAngle, 0, 0);
                        map.DriftCorrectionX = (float)rtAFM.MeterDriftXLoc;
                        map.DriftCorrectionY = (float)rtAFM.MeterDriftYLoc;

                        AddMap(map);
                    }
                }
            }

            // When no channel is selected yet, the first channel in the combo becomes current;
            // changing SelectedIndex also runs the channel change handler.
            if (m_cbMapChannel.Text == "")
            {
                if (m_cbMapChannel.Items.Count > 0)
                {
                    m_cbMapChannel.SelectedIndex = 0;
                }
            }

            // Rebuilds the list for the current channel, adopts that channel's units, recomputes
            // the color range and recolors, then resets zoom so the new maps fit.
            UpdateMapChannelVisibility();
            UpdateChannelUnits();
            UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);

            m_map.ResetZoomPan();
        }

        public void AFMCaptureNanoscope()
        {
            var rtAFM = rtDirector == null ? null : rtDirector.AFM;
            if (rtAFM == null)
                return;

            try
            {
                DateTime timeStamp = DateTime.Now;

                // Each returned image becomes a height map, is optionally flattened by the default
                // capture fit, and is then added to the plotter directly rather than through
                // AddMap, so no DataAdded event is raised on this path.
                NanoscopeAFMImage[] nsImages = (rtAFM.Controller as HardwareInterfaceAFMNanoscope).AFMCapture().ToArray();

                foreach (var image in nsImages)
                {
                    PlotObjectHeightMap map = NanoscopeAFMImageToP3DHeightMap(image);
                    map.TimeStamp = timeStamp;
                    map.Label = GetAFMChannelLabel(map.DataType) + " " + m_captureCount;

                    AddAFMTags(map, rtAFM);
                    // The image angle is converted from radians to degrees for Rotate: π/2 becomes
                    // 90, matching the degree value the other capture path passes.
                    map.Rotate((float)(image.ScanAngle * 180 / Math.PI), 0, 0);

                    AddMapChannel(image.DataType.ToString(), image.Label);

                    if (rtAFM.AFMDefaultCaptureFit != AFMCaptureFit.NONE)
                    {
                        PlugInModify2D plugInFit = null;
                        // OFFSET is an order-0 plane fit over all axes, PLANEFIT an order-1 plane
                        // fit over all axes, and LINEFIT the flatten plug-in.
                        switch (rtAFM.AFMDefaultCaptureFit)
                        {
                            case AFMCaptureFit.OFFSET:
                                plugInFit = new PlugInPlaneFit();
                                (plugInFit as PlugInPlaneFit).PlaneFitView.FitAxis = ControlPlaneFit.PlaneFitAxis.ALL;
                                (plugInFit as PlugInPlaneFit).PlaneFitView.Order = 0;
                                break;
                            case AFMCaptureFit.PLANEFIT:
                                plugInFit = new PlugInPlaneFit();
                                (plugInFit as PlugInPlaneFit).PlaneFitView.FitAxis = ControlPlaneFit.PlaneFitAxis.ALL;
                                (plugInFit as PlugInPlaneFit).PlaneFitView.Order = 1;
                                break;
                            case AFMCaptureFit.LINEFIT:
                                plugInFit = new PlugInFlatten();
                                break;
                        }

                        // The plug-in works on a single PlugInData2D built from the map, and only
                        // its first output is written back.
                        plugInFit.Input.Clear();
                        plugInFit.Input.Add(PlotHeightMapToPlugInData2D(map));
                        plugInFit.Do();

                        if (plugInFit.Output.Count > 0)
                        {
                            PlugInData2D temp = (PlugInData2D)plugInFit.Output[0];
                            // Plug-in data is indexed [column][row] while map data is row-major,
                            // so the loop transposes: the value at column 3, row 2 of a 256-column
                            // map lands at 2·256+3 = 515.
                            for (int r = 0; r < map.Rows; r++)
                            {
                                int rowIdx = r * map.Columns;
                                for (int c = 0; c < map.Columns; c++)
                                {
                                    map.Data[rowIdx + c] = (float)temp.Data[c][r];
                                }
                            }
                            UpdateColors(map);
                        }
                    }

                    m_map.HeightMaps.Add(map);

                    // Channel view limits come from the image scale: ZRangeMax is ZScale/DataScale
                    // and ZRange is ZScale, both converted from base units into the image's unit
                    // prefix, and the view takes the image label.
                    Prefix prefix = DataUnit.GetPrefix(image.Units);
                    AFMChannelView view = GetAFMChannelViewSettings(map.DataType);
                    view.ZRangeMax = DataValue.Convert(image.ZScale / image.DataScale, Prefix.NONE, prefix);
                    view.ZRange = DataValue.Convert(image.ZScale, Prefix.NONE, prefix);
                    view.Label = image.Label;

                    // A fresh GUID becomes the item's Name, which is the reference
                    // MapListItemByReference and GetMapReference work with.
                    AddMapListItem(map, Guid.NewGuid().ToString());
                }

                if (m_cbMapChannel.Text == "")
                {
                    if (m_cbMapChannel.Items.Count > 0)
                    {
                        m_cbMapChannel.SelectedIndex = 0;
                    }
                }

                UpdateMapChannelVisibility();
                UpdateChannelUnits();
                m_map.ResetZoomPan();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user; images after the failing one in this capture
                // are not added, while those before it stay.
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        public void AFMCaptureAtEOF()
        {
            lock (m_captureEOFLock)
            {
                // Arms a single capture at the next frame-complete event; AFM_ScanFrameComplete
                // clears the flag when it captures, and AFMCaptureAtEOFCancel disarms it before
                // then.
                m_captureEOF = true;
            }
        }

        public void AFMCaptureAtEOFCancel()
        {
            lock (m_captureEOFLock)
            {
                m_captureEOF = false;
            }
        }

        public PlotObjectHeightMap NanoscopeAFMImageToP3DHeightMap(NanoscopeAFMImage nsImage)
        {
            // Sample spacing is extent/(count−1) and the origin is the center offset minus half
            // the extent: a width of 10 over 256 columns gives a step of 10/255 and, with XOffset
            // 0, a minimum X of −5.
            PlotObjectHeightMap pHeightMap = m_plotFactory.CreateHeightMap(
                nsImage.Columns, nsImage.Rows,
                (float)(nsImage.Width / (nsImage.Columns - 1)), (float)(nsImage.Height / (nsImage.Rows - 1)),
                (float)(nsImage.XOffset - nsImage.Width * 0.5), (float)(nsImage.YOffset - nsImage.Height * 0.5));

            pHeightMap.DataType = nsImage.DataType.ToString();
            pHeightMap.Units = DataUnit.GetMetric(nsImage.Units);
            pHeightMap.UnitPrefix = DataUnit.GetPrefix(nsImage.Units);


            // copy the data over
            // Striped on NS Scan data is written upside down
            try
            {
                // Any exception in the copy is swallowed, leaving the remaining samples uncopied,
                // and the map is still returned.
                int cols = nsImage.Columns;
                int rows = nsImage.Rows;
                // Folds the ZScale/DataScale ratio and the 2^32 divisor into one factor: with
                // ZScale 4 and DataScale 1, a raw value of 2^31 becomes 2.
                double dataScale = nsImage.ZScale / (nsImage.DataScale * 4294967296.0); // shift by 2^32

                // Source row j is written to destination row rows−1−j, flipping the image
                // vertically: with 256 rows, source row 255 becomes row 0.
                for (int j = rows - 1; j >= 0; j--)
                {
                    for (int i = 0; i < cols; i++)
                    {
                        pHeightMap.Data[(rows - 1 - j) * cols + i] = (float)(nsImage.Data[j * cols + i] * dataScale);
                    }
                }
            }
            catch
            {
            }


            return pHeightMap;
        }

        public void ReloadMaps(List<PlotObjectHeightMap> heightMaps)
        {
            // ClearHeightMaps empties the channel combo and re-adding the maps rebuilds it, which
            // can change the selection; the saved data type is then selected again by value.
            var type = SelectedDataType; // Load Maps will disturb this
            ClearHeightMaps();
            foreach (var heightMap in heightMaps)
            {
                AddMap(heightMap);
            }
            SelectedDataType = type; //Set it back to remember what we were doing..
        }
        #endregion

        #region Map

        public void Deselect()
        {
            // Clearing the view's selection may also raise ItemSelectionChanged; the event below
            // is raised with the emptied list either way.
            m_lvMapImages.SelectedItems.Clear();
            m_selectedData.Clear();

            if (DataSelected != null)
            {
                DataSelected(m_selectedData);
            }
        }

        public void ClearHeightMaps()
        {
            // Clears maps and combo entries but not list items, m_imageListItems or channel views;
            // the interpolation checkbox is then shown only if interpolated maps remain in the
            // plotter.
            m_curMaxMapValue = double.NegativeInfinity;
            m_map.ClearHeightMaps();
            m_cbMapChannel.Items.Clear();

            ValidateInterpolationControl();
        }

        public void AddMap(HeightMap heightMap)
        {
            var p3dMap = AXDHeightMapToPlot(heightMap);
            // The channel is registered with the record's own label before
            // AddMap(PlotObjectHeightMap) registers it again by data type; since AddMapChannel
            // matches by data type, this labelled entry is the one kept.
            AddMapChannel(heightMap.DataChannel, heightMap.Label);
            AddMap(p3dMap);
        }

        public void AddMap(PlotObjectHeightMap p3dMap)
        {
            AddMap(p3dMap, Guid.NewGuid().ToString());
        }

        public void AddMap(PlotObjectHeightMap p3dMap, string reference)
        {
            AddMap(p3dMap, reference, true);
        }

        public void AddMap(PlotObjectHeightMap p3dMap, bool notify)
        {
            AddMap(p3dMap, Guid.NewGuid().ToString(), notify);
        }

        public void AddMap(PlotObjectHeightMap p3dMap, string reference, bool notify)
        {
            // A map already in the plotter (same object) is ignored completely: no recolor, no
            // second list item and no event.
            if (!HeightMaps.Contains(p3dMap))
            {
                // The interpolation mode is set from the checkbox before coloring, because
                // UpdateColors reads InterpolatedData for these maps.
                if (p3dMap is PlotObjectHeightMap2DInterpolated)
                {
                    SetChkInterpolationVisibility(true);
                    ((PlotObjectHeightMap2DInterpolated)p3dMap).InterpolationMode = UseInterpolation
                        ? PlotObjectHeightMap2DInterpolated.InterpolationType.Bicubic
                        : PlotObjectHeightMap2DInterpolated.InterpolationType.None;
                }
                // Coloring happens before the map joins the plotter, so an autoscale run inside
                // UpdateColors does not yet include this map's values.
                UpdateColors(p3dMap);
                AddMapChannel(p3dMap.DataType);
                m_map.HeightMaps.Add(p3dMap);
                // The item is always stored in m_imageListItems but enters the view only when the
                // map's channel is the selected one.
                AddMapListItem(p3dMap, reference);

                // notify false lets callers add maps without raising DataAdded.
                if (notify && DataAdded != null)
                {
                    var newData = new List<PlotObjectHeightMap>();
                    newData.Add(p3dMap);
                    DataAdded(newData);
                }
            }
        }

        public string GetMapReference(PlotObjectHeightMap heightMap)
        {
            foreach (ListViewItem item in m_imageListItems)
            {
                if (item.Tag == heightMap)
                {
                    return item.Name;
                }
            }
            return "";
        }

        public PlotterMarker AddMarker(object tag, Position position, Color color)
        {
            // The hidden template images are cloned so each marker owns its bitmaps; the tag
            // becomes the key that RemoveMarker, SelectMarker and SetMarkerVisible use.
            PlotterMarker marker = new PlotterMarker((float)position.X, (float)position.Y,
                (Image)m_pbMarkerTemplate.Image.Clone(),
                (Image)m_pbMarkerTemplateSelected.Image.Clone(),
                color);

            marker.Tag = tag;
            m_map.AddMarker(marker);

            return marker;
        }

        public void RemoveMarker(object tag)
        {
            m_map.RemoveMarker(tag);
        }

        public void SelectMarker(object tag)
        {
            m_map.SelectMarker(tag);
        }

        public void HideAllMarkers()
        {
            m_map.HideAllMarkers();
        }

        public void SetMarkerVisible(object tag, bool visible)
        {
            PlotterMarker marker = m_map.GetMarker(tag);
            if (marker != null)
            {
                marker.Visible = visible;
            }
        }

        public void DeselectMarkers()
        {
            m_map.DeselectMarkers();
        }

        public void AddMapChannel(DataChannel channel)
        {
            AddMapChannel(channel.DataSignal, channel.Label);
        }

        public void AddMapChannel(string channel)
        {
            // The label comes from the channel view, which is created if missing; a new view's
            // label is the data type unless it was copied from the realtime manager's view.
            var view = GetAFMChannelViewSettings(channel);
            AddMapChannel(view.DataType, view.Label);
        }

        public void AddMapChannel(string channel, string label)
        {
            // The channel view is ensured first, even when the combo already lists the channel.
            AddAFMChannelView(channel);

            // Entries match by data type only, so a later call with a different label keeps the
            // first label.
            for (int i = 0, n = m_cbMapChannel.Items.Count; i < n; i++)
            {
                var mc = m_cbMapChannel.Items[i];
                if (mc is IRDocAFMImageLabel)
                {
                    var il = (IRDocAFMImageLabel)mc;
                    if (il.DataType == channel)
                    {
                        return; //Present Already..
                    }
                }
            }

            if (label == null || label.Length <= 0)
            {
                AddItemToMapChannel(channel, channel);
            }
            else
            {
                AddItemToMapChannel(channel, label);
            }
        }

        public void UpdateChannelUnits()
        {
            string curChannel = GetSelectedDataType();
            // Units and prefix are taken from the first map of the selected channel and applied to
            // the color bar axis and both range boxes; nothing changes when that channel has no
            // map.
            var map = HeightMaps.FirstOrDefault(map1 => map1.DataType == curChannel);

            if (map != null)
            {
                m_curUnitPrefix = map.UnitPrefix;
                m_curUnits = map.Units;

                m_mapColorBar.Axis.Min.Prefix = m_curUnitPrefix;
                m_mapColorBar.Axis.Min.Metric = m_curUnits;
                m_mapColorBar.Axis.Max.Prefix = m_curUnitPrefix;
                m_mapColorBar.Axis.Max.Metric = m_curUnits;

                // Box values are written with this flag set so SaveAFMChannelSettings ignores
                // them; UpdateValue is then called once per box so each refreshes with its final
                // range and units.
                m_loadingViewSettings = true;

                var channelView = GetAFMChannelViewSettings(curChannel);
                double colorRangeMax = channelView.ZRangeMax;

                m_tbMapColorRange.RangeMin = 0;
                m_tbMapColorRange.RangeMax = colorRangeMax;
                m_tbMapColorRange.Prefix = m_curUnitPrefix;
                m_tbMapColorRange.Metric = m_curUnits;
                m_tbMapColorRange.Value = channelView.ZRange;

                // The offset box is bounded at ±600 base units expressed in the current prefix.
                m_tbMapColorOffset.RangeMin = DataValue.Convert(-600, Prefix.NONE, m_curUnitPrefix);
                m_tbMapColorOffset.RangeMax = DataValue.Convert(600, Prefix.NONE, m_curUnitPrefix);
                m_tbMapColorOffset.Prefix = m_curUnitPrefix;
                m_tbMapColorOffset.Metric = m_curUnits;
                m_tbMapColorOffset.Value = channelView.ZRangeOffset;
                m_loadingViewSettings = false;

                m_tbMapColorRange.UpdateValue();
                m_tbMapColorOffset.UpdateValue();
            }

        }

        public void LoadPaletteOptions()
        {

            string dir = Program.PaletteFolder;
            m_cbMapPalette.Items.Clear();
            if (IO.Directory.Exists(dir))
            {
                string[] files = IO.Directory.GetFiles(dir);
                foreach (string path in files)
                {
                    string file = path.ToLower();
                    // The extension test runs on the lowercased path, so a file ending in .PNG is
                    // accepted as well.
                    if (file.EndsWith(".png") ||
                        file.EndsWith(".jpg") ||
                        file.EndsWith(".bmp") ||
                        file.EndsWith(".gif") ||
                        file.EndsWith(".tif"))
                    {
                        string name = Program.FileName(path);
                        // Display names are Program.FileName's result minus its last four
                        // characters; names of four characters or fewer are skipped. LoadPalette
                        // trims the same way, so the two stay matched.
                        if (name.Length > 4)
                        {
                            string cname = name.Substring(0, name.Length - 4);
                            m_cbMapPalette.Items.Add(cname);
                        }
                    }
                }
            }
        }

        public void LoadPalette(PlotColorBar2D colorBar, String palette)
        {
            string dir = Program.PaletteFolder;
            if (IO.Directory.Exists(dir))
            {
                // If several files trim to the same name, each is applied in turn and the last one
                // wins; nothing happens when the folder is missing or no file matches.
                string[] files = IO.Directory.GetFiles(dir);
                foreach (string path in files)
                {
                    string temp = Program.FileName(path);
                    if (temp.Length > 4)
                        temp = temp.Substring(0, temp.Length - 4);
                    if (temp == palette)
                    {
                        colorBar.PaletteFile = path;
                        // The fixed 0.5 arguments set the color bar's contrast and offset;
                        // UpdateColors(PlotObjectHeightMap) later applies the contrast and offset
                        // box values again.
                        colorBar.UpdateColors(.5, .5);
                    }
                }
            }
        }

        public void Reset()
        {
            m_map.Reset();
        }

        public void UpdateColorRange()
        {
            UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
        }

        public void UpdateColorRange(double colorOffset, double colorRange, double colorRangeMax)
        {
            // Writes the same range, offset and maximum into the view of every channel that has a
            // map, so all plotted channels share them afterwards.
            foreach(var map in HeightMaps)
            {
                AFMChannelView view = GetAFMChannelViewSettings(map.DataType);
                if(view != null)
                {
                    view.ZRange = colorRange;
                    view.ZRangeOffset = colorOffset;
                    view.ZRangeMax = colorRangeMax;
                }
            }

            // Both boxes get symmetric bounds: colorRangeMax 10 gives each box the range −10 to
            // 10.
            m_tbMapColorOffset.RangeMax = m_tbMapColorRange.RangeMax = colorRangeMax;
            m_tbMapColorOffset.RangeMin = m_tbMapColorRange.RangeMin = -Math.Abs(colorRangeMax);
            m_tbMapColorOffset.Value = colorOffset;
            m_tbMapColorRange.Value = colorRange;

            UpdateColorRange(m_tbMapColorRange, Plotter, m_mapColorBar);
        }

        public void UpdateColors()
        {
            try
            {
                foreach (var map in m_map.HeightMaps)
                {
                    // Only maps of the selected channel are recolored; maps of other channels keep
                    // their color buffers until their channel is selected.
                    if (map.DataType == SelectedDataType)
                    {
                        UpdateColors(map);
                    }
                }

                m_map.Invalidate();
            }
            catch (Exception e)
            {
                throw new Exception("'ControlImageListMap.UpdateColors' error.", e);
            }
        }

        public void UpdateColors(PlotObjectHeightMap heightMap)
        {
            try
            {
                // The range is refreshed before coloring: autoscale computes it from the data, and
                // normalizing sets it to 1 converted into the range box's prefix.
                if (Autoscale)
                {
                    UpdateMapColorRange();
                }
                else if (m_chkNormalize.Checked == true)
                {
                    SetMapColorRange(DataValue.Convert(1, Prefix.NONE, m_tbMapColorRange.Prefix));
                }

                // The palette is rebuilt with the contrast and offset box values before any color
                // lookup below.
                m_mapColorBar.UpdateColors(m_tbMapContrast.ValueHecto, m_tbMapOffset.ValueHecto);

                if (heightMap != null && heightMap.DataType == GetSelectedDataType())
                {
                    // Color bar limits are shown in the map's prefix and converted back to base
                    // units to compare with raw samples. Example: limits −5 and 5 give k = 0.1, so
                    // a value of 2 maps to 0.7 and a value of 8 to 1.3, clamped to 1. NaN samples
                    // are drawn white.
                    double min = DataValue.Convert(m_mapColorBar.Axis.Min.Value, heightMap.UnitPrefix, Prefix.NONE);
                    double max = DataValue.Convert(m_mapColorBar.Axis.Max.Value, heightMap.UnitPrefix, Prefix.NONE);
                    double range = max - min;
                    double offset = min;
                    double k = 1.0 / range;
                    Color nanColor = Color.FromArgb(255, 255, 255, 255);  // white for NaN

                    float[] data = heightMap.Data;
                    // Interpolated maps are colored from their interpolated samples, so the color
                    // buffer length follows InterpolatedData rather than Rows×Columns.
                    if (heightMap is PlotObjectHeightMap2DInterpolated)
                    {
                        data = ((PlotObjectHeightMap2DInterpolated)heightMap).InterpolatedData;
                    }
                    int dataLength = data.Length;
                    Color[] heightMapColors = new Color[dataLength];
                    for (int x = 0; x < dataLength; x++)
                    {
                        if (float.IsNaN(data[x]))
                        {
                            heightMapColors[x] = nanColor;
                        }
                        else
                        {
                            double normalizedTraceAmp = k * (data[x] - offset);

                            normalizedTraceAmp = Math.Min(1, Math.Max(0, normalizedTraceAmp));

                            heightMapColors[x] = m_mapColorBar.GetColor(normalizedTraceAmp);
                        }

                    }

                    heightMap.UpdateColorBuffer(heightMapColors);

                    // Z values are set after the colors are stored; UpdateTopography takes them
                    // from the height channel captured at the same time stamp.
                    UpdateTopography(heightMap);
                }

            }
            catch (Exception e)
            {
                throw new Exception("'ControlImageListMap.UpdateColors:PlotObjectHeightMap' error.", e);
            }
        }

        public void SelectChannel(int index)
        {
            // Only an upper bound is checked; the plotter's primary data type changes only when
            // the entry is an IRDocAFMImageLabel.
            if (m_cbMapChannel.Items.Count > index)
            {
                SetSelectedMapChannelIndex(index);
                var obj = m_cbMapChannel.Items[index];
                if (obj is IRDocAFMImageLabel)
                {
                    m_map.PrimaryHeightMapDataType = ((IRDocAFMImageLabel)obj).DataType;
                }
            }
        }

        public void SelectChannel(string obj)
        {
            SelectedDataType = obj;
        }

        public void SelectChannel(DataChannel obj)
        {
            SelectedDataType = obj.DataSignal;
        }

        public string SelectedDataType
        {
            get
            {
                // Returns the empty string when nothing is selected or the entry is not an
                // IRDocAFMImageLabel.
                var item = m_cbMapChannel.SelectedItem;
                if (item is IRDocAFMImageLabel)
                {
                    return ((IRDocAFMImageLabel)item).DataType;
                }
                return "";
            }
            set
            {
                // The plotter's primary type is set first, even when no combo entry matches; a
                // match then changes SelectedIndex, which runs the channel change handler.
                m_map.PrimaryHeightMapDataType = value;
                for (int i = 0; i < m_cbMapChannel.Items.Count; i++)
                {
                    var obj = m_cbMapChannel.Items[i];
                    if (obj is IRDocAFMImageLabel)
                    {
                        if (((IRDocAFMImageLabel)obj).DataType == value)
                        {
                            m_cbMapChannel.SelectedIndex = i;
                            return;
                        }
                    }
                }
            }
        }

        public AFMChannelView GetAFMChannelViewSettings(string dataType)
        {
            foreach (AFMChannelView view in m_afmChannelViews)
            {
                if (view.DataType == dataType)
                {
                    return view;
                }
            }
            // Does not return null: an unknown data type gets a new view created and stored.
            return AddAFMChannelView(dataType);
        }

        public AFMChannelView AddAFMChannelView(string dataType)
        {
            foreach (AFMChannelView view1 in m_afmChannelViews)
            {
                if (view1.DataType == dataType)
                {
                    return view1;
                }
            }

            AFMChannelView view = new AFMChannelView();
            AFMChannelView oldView = null;
            // A view from the realtime manager for the same type is copied when available;
            // otherwise defaults are built from the current boxes.
            oldView = this.rtDirector == null ? null : this.rtDirector.AFM.GetAFMChannelView(dataType);

            if (oldView != null)
            {
                oldView.CopyTo(view);
            }
            else
            {
                view.Label = dataType;
                view.DataType = dataType;
                view.Palette = GetMapPalette();
                view.ZRange = m_tbMapColorRange.Value;
                // Types whose name contains phase get a span of 360 starting at −180, so −180 to
                // 180; ratio types and all others get an unbounded maximum and zero offset.
                if (dataType.ToLowerInvariant().Contains("phase"))
                {
                    view.ZRangeMax = 360;
                    view.ZRangeOffset = -180;
                }
                else if (dataType.ToLowerInvariant().Contains("ratio"))
                {
                    view.ZRangeMax = double.PositiveInfinity;
                    view.ZRangeOffset = 0;
                }
                else
                {
                    view.ZRangeMax = double.PositiveInfinity;
                    view.ZRangeOffset = 0;
                }
                view.Offset = m_tbMapOffset.Value;
                view.Contrast = m_tbMapContrast.Value;
            }
            m_afmChannelViews.Add(view);

            return view;
        }

        public void LoadAFMChannelSettings()
        {
            m_loadingViewSettings = true;
            var oldUpdating = m_updating;
            try
            {
                // The stored view for the selected channel is pushed into the controls with both
                // guard flags set, so control events raised here neither save settings back nor
                // recolor.
                m_updating = true;
                AFMChannelView view = GetAFMChannelViewSettings(SelectedDataType);
                // The palette text is set under the guards too, so the palette handler's save is
                // skipped while the rest of the view loads.
                m_cbMapPalette.Text = view.Palette;

                m_tbMapColorRange.RangeMax = view.ZRangeMax;
                m_tbMapColorRange.Value = view.ZRange;
                m_tbMapColorRange.UpdateValue();

                m_tbMapContrast.Value = view.Contrast;
                m_tbMapOffset.Value = view.Offset;

                // The Min box shares ZRangeMax with the Range box as its upper bound.
                m_tbMapColorOffset.RangeMax = view.ZRangeMax;
                m_tbMapColorOffset.Value = view.ZRangeOffset;
                m_tbMapColorOffset.UpdateValue();

                m_chkAbsoluteCoordinates.Checked = view.AbsoluteCoordinates;
                m_chkInterpolation.Checked = view.UseInterpolation;

                m_tbDisplayAngle.Value = view.DisplayAngle;
                m_tbDisplayAngle.UpdateValue();
            }
            finally
            {
                m_updating = oldUpdating;
                m_loadingViewSettings = false;
            }
        }

        public void SaveAFMChannelSettings()
        {
            // Skipped while settings are being loaded, so loading cannot overwrite the view it
            // reads from.
            if (!m_loadingViewSettings)
            {
                AFMChannelView view = GetAFMChannelViewSettings(SelectedDataType);
                view.Palette = m_cbMapPalette.Text;

                view.ZRange = m_tbMapColorRange.Value;
                view.ZRangeMax = m_tbMapColorRange.RangeMax;
                view.ZRangeOffset = m_tbMapColorOffset.Value;
                view.Contrast = m_tbMapContrast.Value;
                view.Offset = m_tbMapOffset.Value;
                view.AbsoluteCoordinates = m_chkAbsoluteCoordinates.Checked;
                view.UseInterpolation = m_chkInterpolation.Checked;

                view.DisplayAngle = m_tbDisplayAngle.Value;

                // ViewChanged follows every real save, including those from palette, range,
                // contrast, angle and checkbox edits.
                if (ViewChanged != null)
                    ViewChanged();
            }
        }

        public string GetAFMChannelLabel(string dataType)
        {
            foreach (AFMChannelView view in m_afmChannelViews)
            {
                if (view.DataType == dataType)
                {
                    return view.Label;
                }
            }

            var channelView = AddAFMChannelView(dataType);
            return channelView.Label;
        }

        //  * Convert a Plotter3D.HeightMap to an AXD.HeightMap
        public Lorvovia.AXD.HeightMap PlotHeightMapToAXD(PlotObjectHeightMap p3dHeightMap)
        {
            // The stored position is the center: a map whose Location.x is −5 and width 10 is
            // saved at X 0.
            float width = p3dHeightMap.Size.X;
            float height = p3dHeightMap.Size.Y;

            HeightMap heightMap = new HeightMap();
            heightMap.DataChannel = p3dHeightMap.DataType;
            heightMap.Label = p3dHeightMap.Label;

            heightMap.Size.X = width;
            heightMap.Size.Y = height;

            heightMap.Position.X = p3dHeightMap.Location.x + width * 0.5f;
            heightMap.Position.Y = p3dHeightMap.Location.y + height * 0.5f;
            heightMap.Position.Z = 0;

            heightMap.Resolution.X = p3dHeightMap.Columns;
            heightMap.Resolution.Y = p3dHeightMap.Rows;

            heightMap.Rotation.Yaw = p3dHeightMap.Yaw;
            heightMap.Rotation.Pitch = p3dHeightMap.Pitch;
            heightMap.Rotation.Roll = p3dHeightMap.Roll;

            heightMap.Units = DataUnit.GetMetricString(p3dHeightMap.Units);
            heightMap.UnitPrefix = DataUnit.GetPrefixString(p3dHeightMap.UnitPrefix);

            heightMap.TimeStamp = p3dHeightMap.TimeStamp;

            heightMap.DriftCorrectionX = p3dHeightMap.DriftCorrectionX;
            heightMap.DriftCorrectionY = p3dHeightMap.DriftCorrectionY;

            //add tags
            foreach (PlotTag tag in p3dHeightMap.Tags)
            {
                heightMap.Tags.Add(new Tag(tag.Name, tag.Value));
            }

            //copy data points
            float[] data = new float[p3dHeightMap.Rows * p3dHeightMap.Columns];
            // Samples are copied into a new row-major array of Rows×Columns values, so the stored
            // record does not share the plot's data array.
            for (int row = 0; row < p3dHeightMap.Rows; row++)
            {
                for (int col = 0; col < p3dHeightMap.Columns; col++)
                {
                    int index = row * p3dHeightMap.Columns + col;
                    data[index] = p3dHeightMap.Data[index];
                }
            }
            heightMap.Samples = data;

            return heightMap;
        }

        //  * Convert an AXD.HeightMap to a Plotter3D.HeightMap
        public PlotObjectHeightMap AXDHeightMapToPlot(Lorvovia.AXD.HeightMap axdHeightMap)
        {
            // Reverses PlotHeightMapToAXD: spacing is Size/(Resolution−1) and the minimum corner
            // is Position−Size/2, so 10 units over 11 samples centered at 0 gives a step of 1
            // starting at −5.
            float sampleWidth = (float)((axdHeightMap.Size.X) / (axdHeightMap.Resolution.X - 1));
            float sampleHeight = (float)((axdHeightMap.Size.Y) / (axdHeightMap.Resolution.Y - 1));
            float minX = (float)(axdHeightMap.Position.X - (axdHeightMap.Size.X * 0.5));
            float minY = (float)(axdHeightMap.Position.Y - (axdHeightMap.Size.Y * 0.5));

            PlotObjectHeightMap p3dHeightMap = m_plotFactory.CreateHeightMap(
                axdHeightMap.Resolution.X, axdHeightMap.Resolution.Y,
                sampleWidth, sampleHeight,
                minX, minY,
                (float)axdHeightMap.Rotation.Yaw, (float)axdHeightMap.Rotation.Pitch, (float)axdHeightMap.Rotation.Roll);

            p3dHeightMap.DataType = axdHeightMap.DataChannel;
            p3dHeightMap.Label = axdHeightMap.Label;
            p3dHeightMap.Units = DataUnit.GetMetric(axdHeightMap.Units);
            p3dHeightMap.UnitPrefix = DataUnit.GetPrefix(axdHeightMap.UnitPrefix);
            p3dHeightMap.TimeStamp = axdHeightMap.TimeStamp;

            p3dHeightMap.DriftCorrectionX = (float)axdHeightMap.DriftCorrectionX;
            p3dHeightMap.DriftCorrectionY = (float)axdHeightMap.DriftCorrectionY;

            foreach (Tag tag in axdHeightMap.Tags)
            {
                p3dHeightMap.Tags.Add(new PlotTag(tag.Name, tag.Value));
            }

            // Samples are loaded through WriteDataBuffer after geometry and metadata are set.
            p3dHeightMap.WriteDataBuffer(axdHeightMap.Samples);

            return p3dHeightMap;
        }

        //  * Convert a PlotObjectHeightMapBmp to an AXD.Image
        public Lorvovia.AXD.Image PlotHeightMapBmpToAXD(PlotObjectHeightMapBmp p3dHeightMap)
        {
            Lorvovia.AXD.Image img = new Lorvovia.AXD.Image();

            var width = p3dHeightMap.Size.X;
            var height = p3dHeightMap.Size.Y;

            img.DataChannel = p3dHeightMap.DataType;
            img.Label = p3dHeightMap.Label;

            img.Size.X = width;
            img.Size.Y = height;

            img.Position.X = p3dHeightMap.Location.x + width * 0.5f;
            img.Position.Y = p3dHeightMap.Location.y + height * 0.5f;
            img.Position.Z = 0;

            img.Resolution.X = p3dHeightMap.Columns;
            img.Resolution.Y = p3dHeightMap.Rows;

            img.Units = DataUnit.GetMetricString(p3dHeightMap.Units);
            img.UnitPrefix = DataUnit.GetPrefixString(p3dHeightMap.UnitPrefix);

            img.TimeStamp = p3dHeightMap.TimeStamp;


            // Bitmap maps are stored with their rendered colors as ARGB integers instead of
            // samples; AXDImageToPlot reads them back through LoadColors.
            img.Tags = p3dHeightMap.Tags.Select(tag => new Tag(tag.Name, tag.Value)).ToList();

            img.Colors = p3dHeightMap.GetColors().Select(c => c.ToArgb()).ToArray();

            return img;
        }

        //  * Convert an AXD.Image to a PlotObjectHeightMapBmp
        public PlotObjectHeightMapBmp AXDImageToPlot(Lorvovia.AXD.Image axdImage)
        {
            float sampleWidth = (float)((axdImage.Size.X) / (axdImage.Resolution.X - 1));
            float sampleHeight = (float)((axdImage.Size.Y) / (axdImage.Resolution.Y - 1));
            float minX = (float)(axdImage.Position.X - (axdImage.Size.X * 0.5));
            float minY = (float)(axdImage.Position.Y - (axdImage.Size.Y * 0.5));

            // Uses the same center-to-corner geometry as AXDHeightMapToPlot but builds the bitmap
            // map with its own constructor rather than the plot factory.
            PlotObjectHeightMapBmp p3dHeightMap = new PlotObjectHeightMapBmp(
                axdImage.Resolution.X, axdImage.Resolution.Y,
                sampleWidth, sampleHeight,
                minX, minY
                );
            p3dHeightMap.DataType = axdImage.DataChannel;
            p3dHeightMap.Label = axdImage.Label;
            p3dHeightMap.Units = DataUnit.GetMetric(axdImage.Units);
            p3dHeightMap.UnitPrefix = DataUnit.GetPrefix(axdImage.UnitPrefix);
            p3dHeightMap.TimeStamp = axdImage.TimeStamp;

            foreach (Tag tag in axdImage.Tags)
            {
                p3dHeightMap.Tags.Add(new PlotTag(tag.Name, tag.Value));
            }

            p3dHeightMap.LoadColors(axdImage.Colors);

            return p3dHeightMap;
        }

        //  * Convert a Plotter3D.HeightMap to an Analysis2D.PlugInData2D
        public PlugInData2D PlotHeightMapToPlugInData2D(PlotObjectHeightMap heightMap, bool doUseGlobalCoordinates = false)
        {
            if (heightMap is PlotObjectHeightMapBmp)
            {
                // The bitmap subtype is checked first so bitmap maps keep their colors in the
                // plug-in data.
                return new PlugInData2DBitmap(heightMap as PlotObjectHeightMapBmp, doUseGlobalCoordinates);
            }

            return new PlugInData2D(heightMap, doUseGlobalCoordinates);
        }

        //  * Convert an Analysis2D.PlugInData2D to a Plotter3D.HeightMap
        public PlotObjectHeightMap PlugInData2DToPlotHeightMap(PlugInData2D plugInData)
        {
            try
            {
                PlotObjectHeightMap heightMap = m_plotFactory.CreateHeightMap(
                    plugInData.Columns, plugInData.Rows,
                    (float)plugInData.ResolutionX, (float)plugInData.ResolutionY,
                    (float)plugInData.MinX, (float)plugInData.MinY);

                if (heightMap != null)
                {
                    for (int x = 0; x < heightMap.Columns; x++)
                    {
                        for (int y = 0; y < heightMap.Rows; y++)
                        {
                            // Plug-in data is indexed [x][y] and written row-major at y·Columns+x;
                            // ResolutionX and ResolutionY are passed as the sample spacing.
                            heightMap.Data[y * heightMap.Columns + x] = (float)plugInData.Data[x][y];
                        }
                    }

                    heightMap.TimeStamp = plugInData.TimeStamp;
                    heightMap.DataType = plugInData.DataType;
                    // Both the unit and the prefix are parsed from the one MetricZ string.
                    heightMap.Units = DataUnit.GetMetric(plugInData.MetricZ);
                    heightMap.UnitPrefix = DataUnit.GetPrefix(plugInData.MetricZ);
                    heightMap.Label = plugInData.Name;
                    heightMap.DriftCorrectionX = (float)plugInData.DriftCorrectionX;
                    heightMap.DriftCorrectionY = (float)plugInData.DriftCorrectionY;

                    return heightMap;
                }
            }
            catch
            {
            }
            return null;
        }

        public PlugInDataCollection GetPlugInData()
        {
            // Rebuilds the plug-in input from the current selection before returning it.
            UpdatePlugInDataList();
            return m_plugInInput;
        }

        public void RemovePlugInData(PlugInDataCollection data)
        {
            // Only PlugInData2D entries are resolved to list items by reference and deleted;
            // afterwards each item whose Name equals any entry's Reference is dropped from
            // m_imageListItems, so later reference lookups no longer find it.
            DeleteImages(
                data.FindAll(
                    pidata => pidata is PlugInData2D
                ).ConvertAll(
                    data2D => (data2D as PlugInData2D)
                ).ConvertAll(
                    data2D => MapListItemByReference(data2D.Reference.ToString())
                )
            );

            m_imageListItems.RemoveAll(lvItem => data.Find(piData => lvItem.Name.Equals(piData.Reference)) != null);
        }

        #endregion

        #region Plotter Interactions
        public void SetInteractionStatePointer()
        {
            m_map.CursorType = PlotCursorType.Pointer;
        }

        public void SetInteractionStatePan()
        {
            // In 3D the pan cursor becomes the magnifying pan variant; the 3D checkbox handler
            // calls this again when 3D is toggled.
            m_map.CursorType = m_chk3D.Checked ? PlotCursorType.Mag_Pan : PlotCursorType.Pan;
        }

        public void SetInteractionStateZoom()
        {
            m_map.CursorType = PlotCursorType.Zoom;
        }

        public void SetInteractionStateLocate()
        {
            // The pointer state is applied first and then replaced by the locate cursor; the
            // reference and ruler states below follow the same pattern.
            SetInteractionStatePointer();
            m_map.CursorType = PlotCursorType.Locate;
        }

        public void SetInteractionStateReference()
        {
            SetInteractionStatePointer();
            m_map.CursorType = PlotCursorType.Reference;
        }

        public void SetInteractionStateRuler()
        {
            SetInteractionStatePointer();
            m_map.CursorType = PlotCursorType.Ruler;
        }
        #endregion


        public void RemoveRulers()
        {
            m_map.ClearRulers();
        }

        //  * Return the number of rulers in the plotter
        public int m_map_RulerCount()
        {
            return m_map.GetRulerCount();
        }

        public void UndoZoomPan()
        {
        }

        public void ResetZoomPan()
        {
            // Also resets rotation; m_map_Resize calls this, so resizing the plotter discards both
            // zoom and rotation.
            m_map.ResetZoomPan();
            m_map.ResetRotate();
        }

        public void SetInteractionStateScanRegion()
        {
            m_map.CursorType = PlotCursorType.Scanbox;
        }

        //  * Handles hiding user selection scanbox
        public void HideScanbox()
        {
            try
            {
                m_map.HideScanBox();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        //  * Handles accepting user selection scanbox
        public void AcceptScanBox()
        {
            try
            {
                if (rtDirector != null)
                {
                    // Passes the plotter's current scan box corners to the realtime AFM manager,
                    // which raises its scanbox event; nothing happens without a director.
                    rtDirector.AFM.RaiseScanboxEvent(m_map.m_ptScanBoxStart, m_map.m_ptScanBoxEnd);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");

            }
        }

        public void DrawScanbox(PlotVertex start, PlotVertex end)
        {
            m_map.DrawScanbox(start, end);
            // Update forces an immediate repaint instead of waiting for the next paint message.
            m_map.Invalidate();
            this.Update();
        }



        public void OverwriteLimits(double min, double max)
        {
            // Changes only the Range box bounds; m_updating is held so any ValueUpdated raised by
            // the change is ignored by its handler.
            bool oldUpdating = m_updating;
            m_updating = true;
            try
            {
                m_tbMapColorRange.RangeMin = min;
                m_tbMapColorRange.RangeMax = max;
            }
            finally
            {
                m_updating = oldUpdating;
            }

        }

        // Applies plugin results to the matching child image, adding a new
        // image when no image with the data's reference exists yet
        public void SetPlugInData(PlugInData2D data)
        {
            PlugInData2D pi_data = data;
            // Lookup order: an item with the data's own Reference is updated in place; otherwise a
            // new map is built, inheriting tags, position and yaw from the item named by
            // SrcReference when that item exists.
            var item = data.Reference != null ? MapListItemByReference(data.Reference.ToString()) : null;

            PlotObjectHeightMap map = null;
            if (item == null)
            {                
                var sourceItem = data.SrcReference != null ? MapListItemByReference(data.SrcReference.ToString()) : null;
                if (sourceItem != null)
                {
                    PlotObjectHeightMap old = (PlotObjectHeightMap)sourceItem.Tag;
                    PlotObjectHeightMap omap = PlugInData2DToPlotHeightMap(data);
                    omap.CopyTagsFrom(old);
                    omap.PositionXUm = old.PositionXUm;
                    omap.PositionYUm = old.PositionYUm;
                    omap.Label = data.Name;
                    omap.Rotate(old.Yaw, 0, 0);

                    AddMap(omap, data.Reference != null ? data.Reference.ToString() : Guid.NewGuid().ToString());
                    map = omap;
                }
                else
                {
                    PlotObjectHeightMap omap = PlugInData2DToPlotHeightMap(data);
                    AddMap(omap, data.Reference != null ? data.Reference.ToString() : Guid.NewGuid().ToString());
                    map = omap;
                }

                
            }
            else
            {
                map = (PlotObjectHeightMap)item.Tag;
            }

            if(map != null)
            {
                // Samples are copied only when the dimensions match, transposing [x][y] into
                // row-major order; recoloring follows whether or not they matched.
                if(map.Rows == pi_data.Rows && map.Columns == pi_data.Columns)
                {
                    for (int y = 0; y < map.Rows; y++)
                    {
                        int rowIdx = y * map.Columns;
                        for (int x = 0; x < map.Columns; x++)
                        {
                            map.Data[rowIdx + x] = (float)pi_data.Data[x][y];
                        }
                    }
                }
                UpdateColors();
            }
            
        }

        /// <summary>
        /// Export the plotted data and the color bar as an image.
        /// </summary>
        public Image ExportToImage(Image img)
        {
            return ExportToImage(img, 1.0f);
        }


        public Image ExportToImage(Image img, float textScaling)
        {
            if (img == null)
            {
                img = new Bitmap(this.Width, this.Height);
            }
            var rect = new Rectangle(0, 0, img.Width, img.Height);
            var gfx = Graphics.FromImage(img);
            var brush = new SolidBrush(Color.White);
            gfx.FillRectangle(brush, rect);

            // The plot gets the map's on-screen share of the width plus a third, leaving at least
            // 20 pixels: a 471-wide control with a 391-wide map and a 942-wide image gives 782+260
            // = 1042, capped at 922, so the color bar gets 20 pixels, itself capped at the bar's
            // on-screen width.
            int plotWidth = (int)((double)m_map.Width / this.Width * img.Width);
            plotWidth += plotWidth / 3;
            plotWidth = Math.Min(plotWidth, img.Width - 20);

            int coloBarWidth = img.Width - plotWidth;

            coloBarWidth = Math.Min(coloBarWidth, m_mapColorBar.Width);

            var plotImage = m_map.GetImage(plotWidth, img.Height, textScaling);
            var colorBarImage = m_mapColorBar.GetImage(coloBarWidth, img.Height, 1.0f);

            gfx.DrawImage(plotImage, 0, 0);
            gfx.DrawImage(colorBarImage, plotWidth, 0);

            return img;
        }

        public Image GetImage(int width, int height, float textScaling, bool includeColorbar = true)
        {
            var img = new Bitmap(width, height);
            var gfx = Graphics.FromImage(img);
            using (var brush = new SolidBrush(Color.White))
                gfx.FillRectangle(brush, 0, 0, width, height);

            // The color bar width scales with textScaling (a 60-pixel bar at 2.0 becomes 120), and
            // the plot takes the rest, with a minimum of 1.
            int coloBarWidth;
            if (includeColorbar)
                coloBarWidth = (int)(m_mapColorBar.Width * textScaling);
            else
                coloBarWidth = 0;

            using (var plotImage = m_map.GetImage(Math.Max(width - coloBarWidth, 1), height, textScaling))
                gfx.DrawImage(plotImage, 0, 0);

            if (includeColorbar)
            {
                // Render the colorbar to the right of the content area, widthwise,
                // and render it with the same vertical height to get a direct match.
                var vHeight = Math.Min(m_map.LastPxRenderHeight, height);
                // The bar matches the plot's last rendered height and top and sits 5 pixels right
                // of its last rendered right edge; its border is turned off for the render and
                // then restored.
                if (vHeight > 0 && coloBarWidth > 0)
                {
                    var borderSaved = m_mapColorBar.HasBorder;
                    m_mapColorBar.HasBorder = false;
                    using (var colorBarImage = m_mapColorBar.GetImage(coloBarWidth, vHeight, textScaling))
                        gfx.DrawImage(colorBarImage, m_map.LastPxRenderRight + 5, Math.Max(0, m_map.LastPxRenderTop));
                    m_mapColorBar.HasBorder = borderSaved;
                }
            }

            return img;
        }


        public void ToCSV(TextWriter writer, char separator, bool includeColumnHeaders, ExportOption option)
        {
            if (HasHeightMapSelected)
            {
                // Only the first selected item's map is written, using the given separator.
                PlotObjectHeightMap heightMap = (PlotObjectHeightMap)m_lvMapImages.SelectedItems[0].Tag;
                if (heightMap != null)
                {
                    heightMap.ExportToCSV(writer, separator);
                }
            }
        }

        // Export all checked AFM channels
        public void BulkToCSV(string folder, char separator, bool includeColumnHeaders, ExportOption option)
        {
            // Writes each checked item in the view, which holds only the selected channel; the
            // folder is created if missing.
            if (!IO.Directory.Exists(folder))
            {
                IO.Directory.CreateDirectory(folder);
            }
            foreach (ListViewItem item in m_lvMapImages.Items)
            {
                var heightMap = item.Tag as PlotObjectHeightMap;
                if(heightMap != null && item.Checked)
                {
                    // A comma gives .csv and any other separator .txt; trailing dots are trimmed
                    // from the label, and MakeFileName removes invalid characters and avoids
                    // overwriting existing files.
                    var ext = separator == ',' ? ".csv" : ".txt";
                    var pathName = item.Text.TrimEnd(new char[] { '.' });
                    using (var fs = new StreamWriter(MakeFileName(folder, pathName + ext)))
                        heightMap.ExportToCSV(fs, separator);
                }
            }
        }

        public void ToGSF(System.IO.Stream stream)
        {
            if (HasHeightMapSelected)
            {
                // Writes only the first selected item's map to the stream.
                var heightMap = (PlotObjectHeightMap)m_lvMapImages.SelectedItems[0].Tag;
                if (heightMap != null)
                {
                    heightMap.ToGSF(stream);
                }
            }
        }

        #endregion
        #region Private Functions

        private void UpdateMenuRequest(ContextMenuStrip menu)
        {
            if (menu == m_contextMenu)
            {
                // Refreshes the context menu's state just before it is shown: select and deselect
                // need items in the view, and exports need a selection.
                contextMenuItemSelectAll.Enabled = (m_lvMapImages.Items.Count > 0);
                contextMenuItemDeselectAll.Enabled = (m_lvMapImages.Items.Count > 0);
                editDeleteToolStripMenuItem.Enabled = this.CanDelete;
                fileExportCSVToolStripMenuItem.Enabled = this.HasHeightMapSelected;
                fileExportTSVToolStripMenuItem.Enabled = this.HasHeightMapSelected;
                fileExportImageToolStripMenuItem.Enabled = this.HasHeightMapSelected;
                fileExportGwyddionToolStripMenuItem.Enabled = this.HasHeightMapSelected;
                this.contextMenuItemView3D.Enabled = this.HasHeightMapSelected;
                // Send To Array appears only when an initialized director has a UtilityArray
                // registered.
                this.sendToArrayToolStripMenuItem.Visible = rtDirector != null && rtDirector.IsInitialized() && rtDirector.FirstRegisteredComponent(obj => obj is UtilityArray) != null;
                this.sendToArrayToolStripMenuItem.Enabled = HasHeightMapSelected;
            }
        }

        /// <summary>
        /// Tag values are formatted strings with units: a scan rate of 1.5 gives "1.5 Hz", and a
        /// scan angle of 30 gives "30 deg".
        /// </summary>
        private void AddAFMTags(PlotObjectHeightMap heightMap, ManagerRealTimeAFM rtAFM)
        {
            if (rtAFM == null)
                return;

            //Fix for 6499: Export/View Image as does not reflect current Gain
            string scanRate = string.Format("{0:0.##} Hz", rtAFM.ScanRate);
            heightMap.Tags.Add(new PlotTag("ScanRate", scanRate));
            //Fix for 6500: Export/View Image as does not reflect current Angle(deg).
            string scanAngle = string.Format("{0:0.##} deg", rtAFM.ScanAngle);
            heightMap.Tags.Add(new PlotTag("ScanAngle", scanAngle));

            DataChannel fdbChannel = rtAFM.FeedbackInputChannel;
            // The setpoint is converted through the feedback channel's scale and offset: 0.5 × 2 +
            // 0.1 gives "1.1 V".
            string setpoint = string.Format("{0:G6} V", rtAFM.Setpoint * fdbChannel.Scale + fdbChannel.Offset);
            heightMap.Tags.Add(new PlotTag("Setpoint", setpoint));
            string iGain = string.Format("{0:G6}", rtAFM.IGain);
            heightMap.Tags.Add(new PlotTag("IGain", iGain));
            string pGain = string.Format("{0:G6}", rtAFM.PGain);
            heightMap.Tags.Add(new PlotTag("PGain", pGain));

            //Mantis: 3833
            // This creates a tag indicating which system the data is being collected on.
            heightMap.Tags.Add(new PlotTag("System", rtAFM.Hardware.System.ToString()));
        }

        private void AddAFMIRTags(PlotObjectHeightMap heightMap, DirectorOfRealtimeManagement drtm)
        {
            if (drtm == null || drtm.NanoIR == null || drtm.Actuators == null)
                return;

            ManagerRealTimeNanoIR rtIR = drtm.NanoIR;
            // Attenuation is GetLaserPower()×100, so 0.25 becomes "25 %"; polarization, duty
            // cycle, pulse rate and pulse width tags are added only when enabled or supported.
            heightMap.Tags.Add(new PlotTag("IRWavenumber", $"{rtIR.Wavenumber:0.##} cm⁻¹"));
            heightMap.Tags.Add(new PlotTag("IRAttenuation", $"{rtIR.GetLaserPower() * 100:0.##} %"));
            heightMap.Tags.Add(new PlotTag("IRCoAverages", rtIR.IRCoAverages.ToString()));
            heightMap.Tags.Add(new PlotTag("IRSearchLocation", $"{rtIR.SearchLocation:0.##} kHz"));
            heightMap.Tags.Add(new PlotTag("IRSearchWidth", $"{rtIR.SearchWidth:0.##} kHz"));
            heightMap.Tags.Add(new PlotTag("IRBandPassEnabled", rtIR.BandPassEnabled.ToString()));
            heightMap.Tags.Add(new PlotTag("IRPowerMaximizerEnabled", rtIR.PowerMaximizerEnabled.ToString()));

            if (drtm.Actuators.IRRotaryPolarizerEnabled)
            {
                heightMap.Tags.Add(new PlotTag("IRPolarization", $"{rtIR.RotaryPolarization:0.##} deg"));
            }
            if (rtIR.IRSupportsDutyCycle)
            {
                heightMap.Tags.Add(new PlotTag("IRDutyCycle", $"{rtIR.DutyCycle:0.##} %"));
            }
            if (rtIR.IRSupportsPulseRate)
            {
                heightMap.Tags.Add(new PlotTag("IRPulseRate", $"{rtIR.PulseRate:0.00} kHz"));
            }
            if (rtIR.IRSupportsPulseWidth)
            {
                heightMap.Tags.Add(new PlotTag("IRPulseWidth", $"{rtIR.PulseWidth:0.##} ns"));
            }
        }

        //  * Add a plugin object to the list of plugin
        private PlugInData AddPlugInDataToList(ListViewItem item)
        {
            PlotObjectHeightMap heightMap = (PlotObjectHeightMap)item.Tag;
            if (heightMap != null)
            {
                // The item's Name becomes the plug-in data's Reference, so SetPlugInData can later
                // find this item and update it in place.
                PlugInData2D output = (PlugInData2D)AddPlugInDataToList(heightMap);
                output.Reference = item.Name;
                return output;
            }
            return null;
        }

        private PlugInData AddPlugInDataToList(PlotObjectHeightMap heightMap)
        {
            AFMChannelView view = GetAFMChannelViewSettings(heightMap.DataType);
            PlugInData2D pi_data = PlotHeightMapToPlugInData2D(heightMap, false);
            // Display defaults come from the channel view, which is created if missing;
            // ZRangeIsUnsigned is always false here.
            pi_data.DefaultPalette = view.Palette;
            pi_data.DefaultZRange = view.ZRange;
            pi_data.ZRangeIsUnsigned = false;
            pi_data.DefaultContrast = view.Contrast;
            pi_data.DefaultOffset = view.Offset;

            m_plugInInput.Add(pi_data);

            return pi_data;
        }

        //  * Update the list of plugin PlugInDataCollection object
        private void UpdatePlugInDataList()
        {
            // For each selected item, its map is added with a Reference and then every other map
            // with the same time stamp is added without one, so a selected height map brings along
            // the channels captured with it.
            m_plugInInput.Clear();

            foreach (ListViewItem item in m_lvMapImages.SelectedItems)
            {
                AddPlugInDataToList(item);

                PlotObjectHeightMap map = (PlotObjectHeightMap)item.Tag;
                if (map != null)
                {
                    foreach (PlotObjectHeightMap item1 in AllHeightMapsByTimeStamp(map.TimeStamp))
                    {
                        if (item1 != map)
                        {
                            AddPlugInDataToList(item1);
                        }
                    }
                }
            }
        }

        #region Map ListView Functions

        //  * Add a map to the image list
        private ListViewItem AddMapListItem(PlotObjectHeightMap heightMap, string reference)
        {
            string timestamp = heightMap.TimeStamp.ToLongTimeString() + " " + heightMap.TimeStamp.ToShortDateString();
            ListViewItem lvItem = new ListViewItem(heightMap.Label);
            lvItem.SubItems.Add(timestamp);
            // The map is the item's Tag, and the check box starts from the map's Visible flag.
            lvItem.Tag = heightMap;
            lvItem.Name = reference;
            lvItem.Checked = heightMap.Visible;
            m_imageListItems.Add(lvItem);

            // Only maps of the selected channel enter the view, at the top;
            // UpdateMapChannelVisibility shows the others when their channel is chosen.
            if (heightMap.DataType == GetSelectedDataType())
                m_lvMapImages.Items.Insert(0, lvItem);

            return lvItem;
        }

        private ListViewItem MapListItemByReference(string reference)
        {
            // An empty reference never matches, so the null return stands for both "empty" and
            // "not found".
            if (reference != "")
            {
                foreach (ListViewItem item in m_imageListItems)
                {
                    if (item.Name == reference)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        private ListViewItem MapListItemByHeightMap(PlotObjectHeightMap heightMap)
        {
            // Matches by reference equality against all stored items, not only the visible ones.
            foreach (ListViewItem item in m_imageListItems)
            {
                if (item.Tag == heightMap)
                {
                    return item;
                }
            }
            return null;
        }

        private PlotObjectHeightMap HeightMapByTimeStamp(DateTime timeStamp, string dataType)
        {
            PlotObjectHeightMap res = null;
            foreach (PlotObjectHeightMap map in m_map.HeightMaps)
            {
                // Matches by data type or by the lowercased channel label, so a channel labelled
                // "Height Sensor" answers to "height sensor"; GetAFMChannelLabel creates a view
                // for any type it has not seen. When several maps match, the last one in plotter
                // order is returned.
                if (map.DataType == dataType || GetAFMChannelLabel(map.DataType).ToLower() == dataType)
                {
                    if (map.TimeStamp == timeStamp)
                    {
                        res = map;
                    }
                }
            }
            return res;
        }

        private List<PlotObjectHeightMap> AllHeightMapsByTimeStamp(DateTime timeStamp)
        {
            List<PlotObjectHeightMap> res = new List<PlotObjectHeightMap>();
            foreach (PlotObjectHeightMap map in m_map.HeightMaps)
            {
                if (map.TimeStamp == timeStamp)
                {
                    res.Add(map);
                }
            }
            return res;
        }

        private void UpdateMapZOrder()
        {
            //Reorder the image list for the right ordering on the image map
            foreach (ListViewItem item in m_lvMapImages.Items)
            {
                // Each list item's map is moved to the front of the plotter list, so the list
                // order ends up reversed there: list [A, B, C] over plotter [A, B, C, D] gives [C,
                // B, A, D].
                PlotObjectHeightMap map = (PlotObjectHeightMap)item.Tag;
                m_map.HeightMaps.Remove(map);
                m_map.HeightMaps.Insert(0, map);
            }
            m_map.Invalidate();
        }
        private void UpdateMapChannelVisibility()
        {
            string channel = SelectedDataType;
            m_map.PrimaryHeightMapDataType = channel;

            // the list view only shows the items of the selected channel
            m_lvMapImages.Items.Clear();

            foreach (PlotObjectHeightMap map in m_map.HeightMaps)
            {
                if (map.DataType == channel)
                {
                    ListViewItem item = MapListItemByHeightMap(map);
                    if (item != null)
                    {
                        // sync the plot object's visibility with the list view item
                        map.Visible = item.Checked;
                        // Inserting each at index 0 lists the channel's maps in reverse plotter
                        // order, and the item's check state is pushed into map.Visible, so hiding
                        // a map survives channel switches.
                        m_lvMapImages.Items.Insert(0, item);
                    } 
                }
            }

            UpdateMapZOrder();  // just to make sure that the ZOrder is correct since we just updated and flipped
            m_map.Reset();
        }

        private string MapChannelLabel(string dataType)
        {
            for (int i = 0, n = m_cbMapChannel.Items.Count; i < n; i++)
            {
                var mc = m_cbMapChannel.Items[i];
                if (mc is IRDocAFMImageLabel)
                {
                    var il = (IRDocAFMImageLabel)mc;
                    if (il.DataType == dataType)
                    {
                        // Returns the combo entry's display text; a data type not in the combo
                        // returns itself.
                        return mc.ToString();
                    }
                }
            }
            return dataType;
        }

        /// <summary>
        /// Update the color ranges in the color bar, plotter, and inputs based on the range
        /// </summary>
        private void UpdateColorRange(DataTextBox rangeInput, PlotImageMap2D plotter, PlotColorBar2D colorBar)
        {
            try
            {
                // A NaN or infinite range is rejected and, like any failure here, wrapped in an
                // exception naming this method.
                if (double.IsNaN(rangeInput.Value) || double.IsInfinity(rangeInput.Value))
                {
                    throw new ArgumentOutOfRangeException("rangeInput");
                }

                // Limits with a range of 10: signed without offset −5 to 5; signed with offset 3
                // gives −2 to 8; unsigned without offset 0 to 10; unsigned with offset 3 gives 3
                // to 13. The maximum is always the minimum plus the range.
                double rangeHalfHeight = rangeInput.Value / 2.0;

                colorBar.Axis.Min.Metric = rangeInput.Metric;
                colorBar.Axis.Min.Prefix = rangeInput.Prefix;
                colorBar.Axis.Min.SignificantDigits = 4;
                colorBar.Axis.Min.ShowAllSigDigits = true;

                colorBar.Axis.Max.Metric = rangeInput.Metric;
                colorBar.Axis.Max.Prefix = rangeInput.Prefix;
                colorBar.Axis.Max.SignificantDigits = 4;
                colorBar.Axis.Max.ShowAllSigDigits = true;

                if (ZRangeIsUnsigned)
                {
                    if (ZRangeUsesOffset)
                    {
                        colorBar.Axis.Min.Value = m_tbMapColorOffset.Value;
                    }
                    else
                    {
                        colorBar.Axis.Min.Value = 0;
                    }
                }
                else
                {
                    if (ZRangeUsesOffset)
                    {
                        colorBar.Axis.Min.Value = m_tbMapColorOffset.Value - rangeHalfHeight;
                    }
                    else
                    {
                        colorBar.Axis.Min.Value = -rangeHalfHeight;
                    }
                }
                colorBar.Axis.Max.Value = colorBar.Axis.Min.Value + rangeInput.Value;

                colorBar.Reset();
                UpdateColors();

            }
            catch (Exception ex)
            {
                throw new Exception("ControlImageListMap.UpdateColorRange' error.", ex);
            }

        }

        /// <summary>
        /// Update the z coordinate values of a heightmap
        /// </summary>
        /// <param name="heightMap">the heightmap to update</param>
        private void UpdateTopography(PlotObjectHeightMap heightMap)
        {
            try
            {
                if (heightMap != null)
                {
                    // Z values come from the map captured at the same time stamp whose channel is
                    // "height sensor", falling back to "height"; nothing changes without one or
                    // when the sample counts differ.
                    PlotObjectHeightMap map = HeightMapByTimeStamp(heightMap.TimeStamp, "height sensor");
                    if (map == null)
                        map = HeightMapByTimeStamp(heightMap.TimeStamp, "height");

                    if (map != null && map.Data.Length == heightMap.Data.Length)
                    {
                        double rangeSpm = DataValue.Convert(m_tbMapZRange.Value, map.UnitPrefix, Prefix.NONE);
                        double normScaleSpm = 1 / rangeSpm;
                        // The Z range box is converted into base units and inverted: 10 µm becomes
                        // 1e−5 m, so a height sample of 2e−6 m becomes z 0.2. With 3D off the
                        // multiplier is 0 and every Z is flattened to 0.
                        float multiplier = m_chk3D.Checked ? (float)normScaleSpm : 0;

                        for (int i = 0, n = heightMap.Data.Length; i < n; i++)
                        {
                            heightMap.SetZ(i, map.Data[i] * multiplier);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("'ControlImageListMap.UpdateTopography' error.", ex);
            }
        }

        private void ValidateInterpolationControl()
        {
            bool interpolatedMapsExist = false;

            foreach (PlotObjectHeightMap map in m_map.HeightMaps)
            {
                // The checkbox is shown while at least one interpolated map is plotted, and hidden
                // otherwise.
                if (map is PlotObjectHeightMap2DInterpolated)
                {
                    interpolatedMapsExist = true;
                    break;
                }
            }
            m_chkInterpolation.Visible = interpolatedMapsExist;
        }

        private void UpdateInterpolationSettings()
        {
            foreach (PlotObjectHeightMap map in m_map.HeightMaps)
            {
                PlotObjectHeightMap2DInterpolated plI = map as PlotObjectHeightMap2DInterpolated;
                if (plI != null)
                {
                    // The checkbox state is applied to each interpolated map, its interpolated
                    // samples are recomputed, and it is recolored; runs through
                    // m_dataCalculationWorker.
                    if (m_chkInterpolation.Checked)
                    {
                        plI.InterpolationMode = PlotObjectHeightMap2DInterpolated.InterpolationType.Bicubic;
                    }
                    else
                    {
                        plI.InterpolationMode = PlotObjectHeightMap2DInterpolated.InterpolationType.None;
                    }

                    plI.CalculateInterpolatedData();
                    UpdateColors(plI);
                }
            }
            m_map.Invalidate();
        }

        private void UpdateAdvancedParams()
        {
            flowLayoutPanel1.SuspendLayout();
            try
            {
                string curChannel = GetSelectedDataType();
                PlotObjectHeightMap curMap = HeightMaps.FirstOrDefault(map1 => map1.DataType == curChannel);

                //determine m_gbMap mode for image map
                bool imageMap = curMap != null && (curMap is PlotObjectHeightMapBmp);

                //determine expand mode for analysis parameter GroupBox
                bool expanded = !imageMap && ShowAdvancedParams;

                // Bitmap maps carry stored colors, so the range, palette, min, color bar and
                // more/less link are hidden and only the first toggle panel stays. Example: not a
                // bitmap and ShowAdvancedParams true shows every row, with the link reading
                // "...less".
                m_paramRange.Visible = !imageMap;
                m_paramPalette.Visible = !imageMap;
                m_paramMin.Visible = !imageMap;
                m_mapColorBar.Visible = !imageMap;

                m_paramDisplayAngle.Visible = expanded;
                m_paramContrast.Visible = expanded;
                m_paramOffset.Visible = expanded;
                m_panelToggles.Visible = expanded | imageMap;
                m_panelToggles2.Visible = expanded;
                m_panelToggles3.Visible = expanded;
                m_panelToggles4.Visible = expanded;

                m_panelAdvancedOptions.Visible = !imageMap;
                m_lnkShowAdvancedOptions.Text = expanded ? "...less" : "more...";
            }
            finally
            {
                flowLayoutPanel1.ResumeLayout(false);
                flowLayoutPanel1.PerformLayout();
            }
        }

        private void ValidateAdvancedParameterLayout()
        {
            if (m_gbMapColor.Expanded && m_gbAFMImages.Expanded)
            {
                // Runs only when both groups are expanded: the minimum height is the bottom of the
                // lowest visible child plus 17, set on both groups, so a last row ending at 200
                // gives 217.
                int bottom = 0;
                foreach (Control control in flowLayoutPanel1.Controls)
                {
                    if (control.Visible)
                        bottom = Math.Max(bottom, control.Bottom);
                }

                //account for flow control padding
                bottom += 17;
                
                // both groups get the height of the visible options
                m_gbMapColor.MinimumSize = new Size(m_gbMapColor.MinimumSize.Width, bottom);
                m_gbAFMImages.MinimumSize = new Size(m_gbAFMImages.MinimumSize.Width, bottom);

                if (m_gbAFMImages.Visible == false)    // Height check if single channel mode.
                {
                    if (m_gbMapColor.Expanded)
                    {
                        m_gbMapColor.Height = m_gbMapColor.MinimumSize.Height;
                        if (m_gbAFMImages.Expanded)
                        {
                            m_gbAFMImages.Height = m_gbMapColor.MinimumSize.Height;
                        }
                    }
                }
            }
        }


        #endregion

        #region Utilities

        static string MakeFileName(string dirName, string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c.ToString(), string.Empty);
            }

            // Invalid characters are removed, then a counter is added until the name is free: if
            // scan.csv exists the result is scan(1).csv, then scan(2).csv.
            string filePrefix = Path.GetFileNameWithoutExtension(fileName);
            string fileSuffix = Path.GetExtension(fileName);
            string fullFileName = Path.Combine(dirName, fileName);
            int count = 1;
            while (File.Exists(fullFileName))
            {
                fullFileName = Path.Combine(dirName, string.Format("{0}({1}){2}", filePrefix, count++, fileSuffix));
            }
            return fullFileName;

        }
        #endregion

        #region Thread invoke helpers

        private void TryInvoke(Action action)
        {
            if (InvokeRequired)
            {
                // The action runs on the UI thread; an exception thrown there is captured and
                // thrown again on the calling thread once Invoke returns.
                Exception locEx = null;
                Invoke(new Action(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        locEx = ex;
                    }
                }));

                if (locEx != null)
                    throw locEx;
            }
            else
            {
                action();
            }
        }
        private object TryInvoke(Delegate method, params object[] args)
        {
            if (InvokeRequired)
            {
                // The return value is carried back from the UI thread; exceptions from the target
                // arrive wrapped in TargetInvocationException, as DynamicInvoke raises them.
                Exception locEx = null;
                object rVal = null;
                Invoke(new Action(() =>
                {
                    try
                    {
                        rVal = method.DynamicInvoke(args);
                    }
                    catch (Exception ex)
                    {
                        locEx = ex;
                    }
                }));

                if (locEx != null)
                    throw locEx;

                return rVal;
            }
            else
            {
                return method.DynamicInvoke(args);
            }
        }

        private string GetSelectedDataType()
        {
            if (InvokeRequired)
            {
                // Reads the combo on the UI thread when called from another thread, such as during
                // a frame-end capture.
                return (string)Invoke(new Func<string>(GetSelectedDataType));
            }
            return SelectedDataType;
        }
        private string GetMapPalette()
        {
            // Invoke needs a window handle, so before one exists the empty palette name is
            // returned.
            if (!IsHandleCreated)
                return string.Empty;

            if (InvokeRequired)
            {
                return (string)Invoke(new Func<string>(GetMapPalette));
            }
            return m_cbMapPalette.Text;
        }

        private void AddItemToMapChannel(string channel, string label)
        {
            if (InvokeRequired)
            {
                TryInvoke(new Action<string, string>(AddItemToMapChannel), channel, label);
            }
            else
            {
                try
                {
                    m_cbMapChannel.Items.Add(new IRDocAFMImageLabel(channel, label));
                }
                catch (Exception ex)
                {
                    throw new Exception("'ControlImageListMap.AddItemToMapChannel' error.", ex);
                }
            }
        }

        private void SetSelectedMapChannelIndex(int index)
        {
            if (InvokeRequired)
            {
                TryInvoke(new Action<int>(SetSelectedMapChannelIndex), index);
            }
            else
            {
                try
                {
                    m_cbMapChannel.SelectedIndex = index;
                }
                catch (Exception ex)
                {
                    throw new Exception("'ControlImageListMap.SetSelectedMapChannelIndex' error.", ex);
                }
            }
        }

        private void SetMapColorRange(double val)
        {
            if (InvokeRequired)
            {
                TryInvoke(new Action<double>(SetMapColorRange), val);
            }
            else
            {
                try
                {
                    m_tbMapColorRange.Value = val;
                }
                catch (Exception ex)
                {
                    throw new Exception("'ControlImageListMap.SetMapColorRange' error.", ex);
                }
            }
        }

        private void SetMapColorRange(double range, double min)
        {
            if (InvokeRequired)
            {
                TryInvoke(new Action<double, double>(SetMapColorRange), range, min);
            }
            else
            {
                try
                {
                    Prefix prefix = m_tbMapColorRange.Prefix;

                    // The offset is set with m_updating held so its handler does not redraw before
                    // the range is set; setting the range afterwards is unguarded.
                    bool oldUpdating = m_updating;
                    m_updating = true;
                    try
                    {
                        m_tbMapColorOffset.Value = min;
                        // Each box's formatted text is parsed again to pick up the prefix it
                        // displays with, and that prefix is applied to the box.
                        prefix = new DataValue(m_tbMapColorOffset.DataValue.PrettyString).Prefix;
                        m_tbMapColorOffset.Prefix = prefix;
                    }
                    finally
                    {
                        m_updating = oldUpdating;
                    }
                    m_tbMapColorRange.Value = range;
                    prefix = new DataValue(m_tbMapColorRange.DataValue.PrettyString).Prefix;
                    m_tbMapColorRange.Prefix = prefix;
                }
                catch (Exception ex)
                {
                    throw new Exception("'ControlImageListMap.SetMapColorRange' error.", ex);
                }
            }
        }

        private void UpdateMapColorRange()
        {
            try
            {
                if (Autoscale)
                {
                    string curType = GetSelectedDataType();
                    if (string.IsNullOrWhiteSpace(curType))
                        return;

                    // Collects every finite sample of the visible maps of the selected channel,
                    // each converted into its own map's prefix; nothing changes when there is no
                    // selected channel or no finite sample.
                    var validData = HeightMaps
                        .Where(item => item.Visible && string.Equals(item.DataType, curType)) // match curType
                        .SelectMany(map => map.Data.Where(n => !double.IsNaN(n) && !double.IsInfinity(n))
                           .Select(x => DataValue.Convert(x, Prefix.NONE, map.UnitPrefix))
                        ).ToArray(); // get all values in non-NaN and convert to match unit in m_tbMapColorRange

                    if (validData.Length < 1)
                        return;

                    // Range and minimum follow the data: samples 1, 3 and 4 give a range of 3
                    // starting at 1.
                    var max = validData.Max();
                    var min = validData.Min();

                    if (double.IsNaN(max) || double.IsInfinity(max) ||
                        double.IsNaN(min) || double.IsInfinity(min))
                        return;

                    SetMapColorRange(max - min, min);
                }
                else
                {
                    // With autoscale off, the fixed m_curMaxMapValue is applied when set; at its
                    // initial negative infinity nothing changes.
                    if(!double.IsInfinity(m_curMaxMapValue))
                        SetMapColorRange(m_curMaxMapValue);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("'ControlImageListMap.UpdateMapColorRange' error.", ex);
            }
        }

        private void SetNormalize(bool normalize)
        {
            if (InvokeRequired)
            {
                // These setters switch to the UI thread; setting Checked or Value here raises the
                // control's change handler just as a user edit would.
                Invoke(new Action(() => m_chkNormalize.Checked = normalize));
            }
            else
            {
                m_chkNormalize.Checked = normalize;
            }
        }

        private void SetChkInterpolationVisibility(bool visibility)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => m_chkInterpolation.Visible = visibility));
            }
            else
            {
                m_chkInterpolation.Visible = visibility;
            }
        }

        private void SetAutoScale(bool autoScale)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(SetAutoScale), autoScale);
            }
            else
            {
                m_chkAutoScale.Checked = autoScale;
            }
        }

        private void SetGlobalCoords(bool global)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => m_chkAbsoluteCoordinates.Checked = global));
            }
            else
            {
                m_chkAbsoluteCoordinates.Checked = global;
            }
        }

        private void SetAngle(double angle)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => m_tbDisplayAngle.Value = angle));
            }
            else
            {
                m_tbDisplayAngle.Value = angle;
            }
        }

        private void SetMapOffset(double offset)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => m_tbMapOffset.Value = offset));
            }
            else
            {
                m_tbMapOffset.Value = offset;
            }
        }

        public void SetChkNormalizeVisibility(bool visibility)
        {
            if (InvokeRequired)
            {
                // Only the normalize checkbox is affected; SetAutoScaleVisible below shows or
                // hides it together with autoscale.
                Invoke(new Action(() => m_chkNormalize.Visible = visibility));
            }
            else
            {
                m_chkNormalize.Visible = visibility;
            }
        }

        public void SetAutoScaleVisible(bool visible)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    m_chkAutoScale.Visible = visible;
                    m_chkNormalize.Visible = visible;
                }));
            }
            else
            {
                m_chkAutoScale.Visible = visible;
                m_chkNormalize.Visible = visible;
            }
        }


        #endregion

        #endregion

        #region Delegate Functions

        private void ControlImageListMap_Load(object sender, System.EventArgs e)
        {
            m_defaultSettingsWidth = m_gbMapColor.Width;

            // temporarily disable layout while changing the advanced options visibility
            SuspendLayout();
            // Trace: the field starts false, the link handler flips it to true and lays out the
            // expanded panel, then the setter sees a change, calls the handler again to flip it
            // back to false, and stores false, so the panel ends collapsed.
            m_lnkShowAdvancedOptions_LinkClicked(null, null);
            ShowAdvancedParams = false;                         // hide by default
            ResumeLayout();

            // Applies the initial range to the color bar and colors any maps added before Load.
            UpdateColorRange();
            SetInteractionStatePointer();

            isLoading = false;
        }

        private void AFM_ScanFrameComplete()
        {
            lock (m_captureEOFLock)
            {
                // AFMCapture runs while the lock is held, so arm, cancel and unload calls from
                // other threads wait until the capture finishes. The flag is cleared first, so the
                // nested UnloadRTManager call re-enters the lock (Monitor locks are re-entrant)
                // and unsubscribes immediately.
                if (m_captureEOF)
                {
                    m_captureEOF = false;
                    AFMCapture();
                    if (m_unloadRTHandlersAfterCapture)
                    {
                        UnloadRTManager();
                    }
                }
            }
        }

        #endregion

        #region Event Handlers 
        private void ControlImageListMap_Resize(object sender, EventArgs e)
        {
            // Keeps both groups at least as tall as the visible settings rows after a resize.
            ValidateAdvancedParameterLayout();
        }

        // Resize of the image list and the sample window
        private void m_gbAFMImages_UserResize(object sender, EventArgs e)
        {
            // Group heights are mirrored so the list and settings groups stay the same height.
            m_gbMapColor.Height = m_gbAFMImages.Height;
        }

        // Resize of the image list and the sample window
        private void m_gbAFMImages_ExpandStateChanged(bool expanded)
        {
            if (!m_updating)
            {
                // Expanding one group raises the other's ExpandStateChanged; m_updating makes that
                // second handler return at once instead of echoing the change back.
                m_updating = true;
                if (expanded)
                {
                    m_gbMapColor.Expand();
                }
                else
                {
                    m_gbMapColor.Collapse();
                }
                m_updating = false;
            }
        }

        // Resize of the channel list and the sample window
        private void m_gbMapColor_UserResize(object sender, EventArgs e)
        {
            m_gbAFMImages.Height = m_gbMapColor.Height;
        }

        private void m_gbMapColor_ExpandStateChanged(bool expanded)
        {
            if (!m_updating)
            {
                m_updating = true;
                if (expanded)
                {
                    m_gbAFMImages.Expand();
                }
                else
                {
                    m_gbAFMImages.Collapse();
                }
                m_updating = false;
            }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ValidateAdvancedParameterLayout();
        }

        private void m_map_Resize(object sender, EventArgs e)
        {
            // Any plotter resize refits the view, discarding zoom, pan and rotation.
            ResetZoomPan();
        }

        private void m_cbMapChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool oldUpdating = m_updating;
            m_updating = true;
            try
            {
                // Order matters: the list is rebuilt for the new channel, its stored settings are
                // loaded under the guards, units follow the first map, the panel layout is
                // updated, interpolation is recomputed, and the color range and colors are applied
                // last with the loaded values.
                UpdateMapChannelVisibility();
                LoadAFMChannelSettings();
                UpdateChannelUnits();
                UpdateAdvancedParams();
                m_dataCalculationWorker.NotifyUpdate();
                UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
            }
            finally
            {
                m_updating = oldUpdating;
            }
            if (ViewChanged != null)
                ViewChanged();
        }
        // Palette changed by the selected index of the combobox
        private void m_cbMapPalette_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The palette file is applied to the color bar, the selected channel is recolored, and
            // the palette is stored in that channel's view.
            LoadPalette(m_mapColorBar, m_cbMapPalette.Text);
            UpdateColors();
            SaveAFMChannelSettings();

            if (UpdateRegistry != null && !isLoading)
                UpdateRegistry();
        }

        private void m_tbMapColorRange_ValueUpdated()
        {
            if (!m_updating)
            {
                // A user edit of the range recomputes the color bar limits, recolors and saves;
                // edits made by code while m_updating is set are ignored.
                UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
                SaveAFMChannelSettings();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void m_tbMapColorOffset_ValueUpdated()
        {
            if (!m_updating)
            {
                UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
                SaveAFMChannelSettings();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void MapContrast_ValueUpdated()
        {
            if (!m_updating)
            {
                // Contrast changes only the palette, so the color bar is reset and maps are
                // recolored without recomputing limits.
                m_mapColorBar.Reset();
                UpdateColors();
                SaveAFMChannelSettings();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void MapOffset_ValueUpdated()
        {
            if (!m_updating)
            {
                m_mapColorBar.Reset();
                UpdateColors();
                SaveAFMChannelSettings();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void m_tbDisplayAngle_ValueUpdated()
        {
            // The angle reaches the plotter even while m_updating is set, so loaded channel
            // settings take effect; saving and the plotter reset happen only for user edits.
            m_map.DisplayAngle = m_tbDisplayAngle.Value;
            if (!m_updating)
            {
                SaveAFMChannelSettings();
                m_map.Reset();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void m_chkAbsoluteCoordinates_CheckedChanged(object sender, EventArgs e)
        {
            // Like the angle, the absolute position flag always reaches the plotter, while saving
            // and resetting are skipped during guarded updates.
            m_map.DisplayAbsolutePosition = m_chkAbsoluteCoordinates.Checked;
            if (!m_updating)
            {
                SaveAFMChannelSettings();
                m_map.Reset();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }


        private void m_chk3D_CheckedChanged(object sender, System.EventArgs e)
        {
            // The pan cursor depends on 3D, and recoloring reruns UpdateTopography, which flattens
            // or raises Z by the checkbox state.
            SetInteractionStatePan();
            UpdateColors();
        }

        private void m_tbMapZRange_ValueUpdated()
        {
            // This handler has no m_updating guard, so a Z range change from code also recolors,
            // saves and notifies.
            UpdateColorRange(m_tbMapColorRange, m_map, m_mapColorBar);
            SaveAFMChannelSettings();
            if (UpdateRegistry != null && !isLoading)
                UpdateRegistry();
        }

        private void m_lvMapImages_GotFocus(object sender, EventArgs e)
        {
            // Focusing the list re-raises DataSelected with the current selection through the
            // selection handler.
            m_lvMapImages_ItemSelectionChanged(sender, null);
        }
        private void m_lvMapImages_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The whole selection is rebuilt on each change rather than adding or removing only
            // the changed item.
            m_selectedData.Clear();

            foreach (ListViewItem item in m_lvMapImages.SelectedItems)
            {
                m_selectedData.Add((PlotObjectHeightMap)item.Tag);
            }

            if (DataSelected != null)
            {
                DataSelected(m_selectedData);
            }
        }

        /// <summary>
        /// The drag payload is only the first selected item's text; DragOver and DragDrop work from
        /// the current selection and pointer position, not from this payload.
        /// </summary>
        private void m_lvMapImages_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // create the drag data
            string name = m_lvMapImages.SelectedItems[0].Text;

            // Start the Drag and drop 
            m_lvMapImages.DoDragDrop(name, DragDropEffects.Move | DragDropEffects.Scroll);
        }

        private void m_lvMapImages_DragOver(object sender, DragEventArgs e)
        {
            // A drop is allowed only over an item other than the selected one; the insertion mark
            // points up when dragging toward the top of the list and down otherwise, and is
            // redrawn only when the item under the cursor changes.
            if (m_lvMapImages.SelectedItems.Count > 0)
            {
                // Retrieve the item on the list at the e(X, Y) position.
                Point pos = m_lvMapImages.PointToClient(new Point(e.X, e.Y));

                //GET THE SELECTED ITEM 
                ListViewItem selectedItem = m_lvMapImages.SelectedItems[0];
                //if there is an item underneath.  There can be no drop if there 
                // is no item.
                ListViewItem item = m_lvMapImages.GetItemAt(pos.X, pos.Y);
                if (item != null && item != selectedItem)
                {
                    e.Effect = DragDropEffects.Move;

                    // If this new item is different to the one under
                    // the cursor previously, then set up the InsertionMark.
                    if (item != m_lvMapImages.DropItem)
                    {
                        // set the orientation of the insert bar
                        if (selectedItem.Index > item.Index)
                        {
                            m_lvMapImages.DragDirection = AFMImageListView.Direction.UP;
                        }
                        else
                        {
                            m_lvMapImages.DragDirection = AFMImageListView.Direction.DOWN;
                        }
                        m_lvMapImages.DropItem = item;
                        m_lvMapImages.Invalidate();
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void m_lvMapImages_DragDrop(object sender, DragEventArgs e)
        {
            if (m_lvMapImages.SelectedItems.Count > 0)
            {
                // Retrieve the item on the list at the e(X, Y) position.
                Point pos = m_lvMapImages.PointToClient(new Point(e.X, e.Y));
                ListViewItem selectedItem = m_lvMapImages.SelectedItems[0];

                //if there is an item underneath.  There cannot be a drop
                // if the user is hovering over themselves in the listview
                ListViewItem item = m_lvMapImages.GetItemAt(pos.X, pos.Y);
                if (item != null && item != selectedItem)
                {
                    // Set while the item is re-inserted so the ItemChecked handler skips range and
                    // zoom resets during the move.
                    m_movingZOrder = true;
                    int newIndex;
                    // Moving up inserts at the target's index; moving down inserts after it.
                    // Selected 4 onto 1 puts the copy at 1; selected 1 onto 4 inserts at 5, and
                    // removing the original leaves the copy at 4.
                    if (selectedItem.Index > item.Index)
                    {
                        newIndex = item.Index;
                    }
                    else
                    {
                        newIndex = item.Index + 1;
                    }
                    // A clone is inserted and the original removed; its Name is copied onto the
                    // clone so reference lookups in the view still match.
                    ListViewItem nextItem = (ListViewItem)selectedItem.Clone();
                    nextItem.Name = selectedItem.Name;
                    m_lvMapImages.Items.Insert(newIndex, nextItem);
                    m_lvMapImages.Items.Remove(selectedItem);
                    m_lvMapImages.Invalidate();

                    UpdateMapZOrder();
                    m_map.Invalidate();
                    m_movingZOrder = false;
                }
            }
            // reset the InsertionMark
            m_lvMapImages.DropItem = null;
        }


        //  * Disable the insertion bar when leaving the list view
        private void m_lvMapImages_DragLeave(object sender, EventArgs e)
        {
            m_lvMapImages.DropItem = null;
        }


        //  * Toggling whether the image associated with text view item is visible
        private void m_lvMapImages_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ((PlotObjectHeightMap)e.Item.Tag).Visible = e.Item.Checked;
            // The visibility change is always applied; range, axis and zoom are refit only outside
            // a drag move, and autoscale recomputes from the maps now visible.
            if (!m_movingZOrder)
            {
                // update the vertex range so that auto scale uses the visible maps
                m_map.UpdateRange();
                m_map.UpdateAxis();
                m_map.ResetZoomPan();
            }
            if (Autoscale)
            {
                UpdateMapColorRange();
            }
        }

        #endregion

        private void m_lvMapImages_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete removes the selection only after the user confirms in the dialog.
            if (e.KeyCode == Keys.Delete && this.CanDelete)
            {
                DialogResult drLocal = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?",
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (drLocal == DialogResult.No ||
                                drLocal == DialogResult.Abort ||
                                drLocal == DialogResult.Cancel)
                    return;
                else
                    Delete();
            }
        }

        /// <summary>
        /// e.Item indexes the view's current items, so it names a map of the selected channel; only
        /// the map's label is changed here.
        /// </summary>
        private void m_lvMapImages_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // ignore invalid or unchanged labels
            if (e.Label == null)
                return;

            // get the associated height map
            PlotObjectHeightMap heightMap = (PlotObjectHeightMap)m_lvMapImages.Items[e.Item].Tag;

            // update the label in the data object
            heightMap.Label = e.Label;

            // notify any listeners that a label was updated
            if (LabelModified != null)
                LabelModified(this, heightMap);
        }

        //  * Handle panning inside of the plotter
        private void m_map_PannedTo(float x, float y)
        {
            // The plotter's pan position is raised again with this control as the sender, so
            // listeners can tell which list map panned.
            if (PannedTo != null)
            {    
                PannedTo(this, x, y);
            }
        }

        //  * Forward the pointed location of the plotter
        private void m_map_PointingTo(PlotVertex location)
        {
            if (PointingTo != null)
            {
                PointingTo(location);
            }
        }

        //  * Handle the creation of a new ruler
        private void m_map_CreatedRuler()
        {
            // The plotter's request is carried out by creating the ruler on m_map, then reported
            // to listeners; removal below follows the same pattern.
            m_map.CreateRuler();

            if (CreatedRuler != null)
            {
                CreatedRuler();
            }
        }

        //  * Handle the removal of a ruler
        private void m_map_RemovedRuler(int index)
        {
            m_map.RemoveRuler(index);

            if (RemovedRuler != null)
            {
                RemovedRuler(index);
            }
        }

        #region Context Menu

        private void m_lvMapImages_MouseUp(object sender, MouseEventArgs e)
        {
            // The menu items are enabled for the current state before the menu is shown.
            if (e.Button == MouseButtons.Right && m_contextMenu != null)
            {
                UpdateMenuRequest(m_contextMenu);
                m_contextMenu.Show(this, e.Location);
            }
        }

        private void contextMenuItemSelectAll_Click(object sender, EventArgs e)
        {
            // Checking every item raises ItemChecked for each, making every map of the selected
            // channel visible and refitting the view.
            foreach(var obj in m_lvMapImages.Items)
            {
                ((ListViewItem)obj).Checked = true;
            }
        }

        private void contextMenuItemDeselectAll_Click(object sender, EventArgs e)
        {
            foreach (var obj in m_lvMapImages.Items)
            {
                ((ListViewItem)obj).Checked = false;
            }
        }

        private void fileExportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export itself is done by the main form; this only checks that a map is selected.
            if (this.HasHeightMapSelected)
                Program.TheMainForm.fileExportCSVToolStripMenuItem_Click(sender, e);
        }

        private void fileExportTSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.HasHeightMapSelected)
                Program.TheMainForm.fileExportTSVToolStripMenuItem_Click(sender, e);
        }

        private void fileExportImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.HasHeightMapSelected)
                Program.TheMainForm.fileExportImageToolStripMenuItem_Click(sender, e);
        }

        private void fileExportGwyddionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.HasHeightMapSelected)
                Program.TheMainForm.fileExportGwyddionToolStripMenuItem_Click(sender, e);
        }

        private void sendToArrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Missing director, empty selection or no array tool each raise an exception that
                // the catch below turns into an error message.
                if(this.rtDirector != null && this.rtDirector.IsInitialized())
                {
                    if (!SelectedHeightMaps.Any()) throw new Exception("No images are selected.");
                    var arrayTool = this.rtDirector.FirstRegisteredComponent(item => item is UtilityArray) as UtilityArray;
                    if (arrayTool != null)
                    {
                        arrayTool.ReplaceImages(SelectedHeightMaps);
                    } 
                    else
                    {
                        throw new Exception("No array tool was found.");
                    }
                }
                else
                {
                    throw new Exception("RTM is not initialized.");
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        private void editDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(this.CanDelete)
            {
                DialogResult drLocal = Lorvovia.Utilities.MessageBox.Forms.ShowMessage("Are you sure you want to delete the selected data?",
                    "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (drLocal == DialogResult.No ||
                                drLocal == DialogResult.Abort ||
                                drLocal == DialogResult.Cancel)
                    return;
                else
                    Delete();
            }
        }
        private void contextMenuItemView3D_Click(object sender, EventArgs e)
        {
            // the 3D view is not available
            Program.ShowErrorMessage(new NotImplementedException(), "Error");
        }

        #endregion

        #region Show Advanced Parameter Options

        private void m_lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Flips the flag, updates which rows are visible, recomputes the minimum heights, and
            // then snaps both expanded groups to that height.
            m_bShowAdvancedParams = !ShowAdvancedParams;

            // this fixes some of the resizing issue associated with the control image list - no more size pop
            tableLayoutPanel7.SuspendLayout();
            try
            {
                UpdateAdvancedParams();
                ValidateAdvancedParameterLayout();

                if (m_gbMapColor.Expanded)
                {
                    m_gbMapColor.Height = m_gbMapColor.MinimumSize.Height;
                    if (m_gbAFMImages.Expanded)
                    {
                        m_gbAFMImages.Height = m_gbMapColor.MinimumSize.Height;
                    }
                }
            }
            finally
            {
                tableLayoutPanel7.ResumeLayout();
            }
        }
        #endregion

        private void flowLayoutPanel1_Layout(object sender, LayoutEventArgs e)
        {
            // Rechecks the minimum group heights whenever the settings panel lays out with both
            // groups expanded.
            if (m_gbMapColor.Expanded && m_gbAFMImages.Expanded)
            {
                ValidateAdvancedParameterLayout();
            }
        }

        private void m_contextMenu_Opening(object sender, CancelEventArgs e)
        {
          
        }

        private void m_chkInterpolation_CheckedChanged(object sender, EventArgs e)
        {
            // A user change is saved and the interpolation recompute is queued on the worker;
            // changes made while loading settings do neither.
            if (!m_updating)
            {
                SaveAFMChannelSettings();
                m_dataCalculationWorker.NotifyUpdate();
            }
        }

        private void m_chkAutoScale_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_updating)
            {
                // Autoscale disables the manual range and min boxes and recomputes the range at
                // once.
                SaveAFMChannelSettings();
                m_tbMapColorRange.Enabled = !Autoscale;
                m_tbMapColorOffset.Enabled = !Autoscale;
                UpdateMapColorRange();
                if (UpdateRegistry != null && !isLoading)
                    UpdateRegistry();
            }
        }

        private void m_chkNormalize_CheckedChanged(object sender, EventArgs e)
        {
            // The normalize state is only reported to listeners here; UpdateColors reads the
            // checkbox itself when it next runs.
            if(!m_updating)
                NormalizeChecked?.Invoke(m_chkNormalize.Checked);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private ControlTAGroupBox m_gbMap;
        private System.Windows.Forms.GroupBox m_gbMap3D;
        private System.Windows.Forms.CheckBox m_chk3D;
        /// <summary>
        /// Z scale for the 3D topography, read by UpdateTopography; its box sits in the hidden 3D
        /// group.
        /// </summary>
        private DataTextBox m_tbMapZRange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox m_pbAfmTip;
        /// <summary>
        /// Hidden picture box holding the selected-marker image that AddMarker clones for each
        /// marker.
        /// </summary>
        private System.Windows.Forms.PictureBox m_pbMarkerTemplateSelected;
        private System.Windows.Forms.PictureBox m_pbMarkerTemplate;
        /// <summary>
        /// The plotter that holds the height maps, markers, rulers and scan box.
        /// </summary>
        private PlotImageMap2D m_map;
        private ControlTAGroupBox m_gbMapColor;
        /// <summary>
        /// Width of the color scale; UpdateColorRange turns it into the color bar limits.
        /// </summary>
        private DataTextBox m_tbMapColorRange;
        private System.Windows.Forms.Label colorRangeLabel;
        /// <summary>
        /// Palette offset slider; its ValueHecto is passed to the color bar when colors are
        /// rebuilt.
        /// </summary>
        private DataTextPopupSliderBox m_tbMapOffset;
        private System.Windows.Forms.Label m_lblMapOffset;
        private DataTextPopupSliderBox m_tbMapContrast;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_lblMapContrast;
        private System.Windows.Forms.ComboBox m_cbMapPalette;
        private System.Windows.Forms.ComboBox m_cbMapChannel;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Color bar whose limits and palette drive every pixel color in UpdateColors.
        /// </summary>
        private PlotColorBar2D m_mapColorBar;
        private ControlTAGroupBox m_gbAFMImages;
        /// <summary>
        /// Shows the maps of the selected channel; each item's Tag is its map and its Name is the
        /// map reference.
        /// </summary>
        private AFMImageListView m_lvMapImages;
        private System.Windows.Forms.ColumnHeader m_colMapImagesName;
        private System.Windows.Forms.ColumnHeader m_colMapImagesTimeStamp;
        /// <summary>
        /// Min. box: offset for the color scale, used only while it is visible.
        /// </summary>
        private DataTextBox m_tbMapColorOffset;
        private System.Windows.Forms.Label colorOffsetLabel;
        private System.Windows.Forms.Label label3;
        private DataTextBox m_tbDisplayAngle;
        private System.Windows.Forms.CheckBox m_chkAbsoluteCoordinates;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemDeselectAll;
        private System.Windows.Forms.ToolStripMenuItem fileExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileExportCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileExportTSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileExportExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileExportImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileExportGwyddionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editDeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemView3D;
        private System.Windows.Forms.TableLayoutPanel m_panelToggles;
        private System.Windows.Forms.CheckBox m_chkInterpolation;
        private System.Windows.Forms.CheckBox m_chkAutoScale;
        private System.Windows.Forms.CheckBox m_chkNormalize;
        private System.Windows.Forms.TableLayoutPanel m_paramChannel;
        private System.Windows.Forms.TableLayoutPanel m_paramDisplayAngle;
        private System.Windows.Forms.TableLayoutPanel m_paramContrast;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel m_paramOffset;
        private System.Windows.Forms.TableLayoutPanel m_paramMin;
        private System.Windows.Forms.TableLayoutPanel m_paramPalette;
        private System.Windows.Forms.TableLayoutPanel m_paramRange;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.LinkLabel m_lnkShowAdvancedOptions;
        private System.Windows.Forms.TableLayoutPanel m_panelToggles2;
        private System.Windows.Forms.TableLayoutPanel m_panelToggles3;
        private System.Windows.Forms.TableLayoutPanel m_panelToggles4;
        private System.Windows.Forms.TableLayoutPanel m_panelAdvancedOptions;
        private System.Windows.Forms.ToolStripMenuItem gwyddionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToArrayToolStripMenuItem;

        /// <summary>
        /// The list and settings groups share the top row, the map group spans both columns below,
        /// and panel1, which holds the 3D group and the marker template images, is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlImageListMap));
            DataValue dataValue1 = new DataValue();
            DataUnit dataUnit1 = new DataUnit();
            DataUnit dataUnit2 = new DataUnit();
            DataValue dataValue2 = new DataValue();
            DataUnit dataUnit3 = new DataUnit();
            DataUnit dataUnit4 = new DataUnit();
            DataValue dataValue3 = new DataValue();
            DataUnit dataUnit5 = new DataUnit();
            DataUnit dataUnit6 = new DataUnit();
            DataValue dataValue4 = new DataValue();
            DataUnit dataUnit7 = new DataUnit();
            DataUnit dataUnit8 = new DataUnit();
            DataValue dataValue5 = new DataValue();
            DataUnit dataUnit9 = new DataUnit();
            DataUnit dataUnit10 = new DataUnit();
            DataValue dataValue6 = new DataValue();
            DataUnit dataUnit11 = new DataUnit();
            DataUnit dataUnit12 = new DataUnit();
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemDeselectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportTSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportGwyddionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemView3D = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pbAfmTip = new System.Windows.Forms.PictureBox();
            this.m_pbMarkerTemplateSelected = new System.Windows.Forms.PictureBox();
            this.m_pbMarkerTemplate = new System.Windows.Forms.PictureBox();
            this.m_gbMap3D = new System.Windows.Forms.GroupBox();
            this.m_chk3D = new System.Windows.Forms.CheckBox();
            this.m_tbMapZRange = new DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbAFMImages = new ControlTAGroupBox();
            this.m_lvMapImages = new AFMImageListView();
            this.m_colMapImagesName = new System.Windows.Forms.ColumnHeader();
            this.m_colMapImagesTimeStamp = new System.Windows.Forms.ColumnHeader();
            this.m_gbMapColor = new ControlTAGroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_paramChannel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_cbMapChannel = new System.Windows.Forms.ComboBox();
            this.m_paramRange = new System.Windows.Forms.TableLayoutPanel();
            this.colorRangeLabel = new System.Windows.Forms.Label();
            this.m_tbMapColorRange = new DataTextBox();
            this.m_paramPalette = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cbMapPalette = new System.Windows.Forms.ComboBox();
            this.m_paramMin = new System.Windows.Forms.TableLayoutPanel();
            this.colorOffsetLabel = new System.Windows.Forms.Label();
            this.m_tbMapColorOffset = new DataTextBox();
            this.m_paramDisplayAngle = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbDisplayAngle = new DataTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_paramContrast = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblMapContrast = new System.Windows.Forms.Label();
            this.m_tbMapContrast = new DataTextPopupSliderBox();
            this.m_paramOffset = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbMapOffset = new DataTextPopupSliderBox();
            this.m_lblMapOffset = new System.Windows.Forms.Label();
            this.m_panelToggles = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkAbsoluteCoordinates = new System.Windows.Forms.CheckBox();
            this.m_panelToggles2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkInterpolation = new System.Windows.Forms.CheckBox();
            this.m_panelToggles3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkAutoScale = new System.Windows.Forms.CheckBox();
            this.m_panelToggles4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkNormalize = new System.Windows.Forms.CheckBox();
            this.m_panelAdvancedOptions = new System.Windows.Forms.TableLayoutPanel();
            this.m_lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_gbMap = new ControlTAGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_map = new PlotImageMap2D();
            this.m_mapColorBar = new PlotColorBar2D();
            this.gwyddionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToArrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplateSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplate)).BeginInit();
            this.m_gbMap3D.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapZRange)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.m_gbAFMImages.SuspendLayout();
            this.m_gbMapColor.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.m_paramChannel.SuspendLayout();
            this.m_paramRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorRange)).BeginInit();
            this.m_paramPalette.SuspendLayout();
            this.m_paramMin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorOffset)).BeginInit();
            this.m_paramDisplayAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayAngle)).BeginInit();
            this.m_paramContrast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).BeginInit();
            this.m_paramOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).BeginInit();
            this.m_panelToggles.SuspendLayout();
            this.m_panelToggles2.SuspendLayout();
            this.m_panelToggles3.SuspendLayout();
            this.m_panelToggles4.SuspendLayout();
            this.m_panelAdvancedOptions.SuspendLayout();
            this.m_gbMap.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemSelectAll,
            this.contextMenuItemDeselectAll,
            this.fileExportToolStripMenuItem,
            this.sendToArrayToolStripMenuItem,
            this.contextMenuItemView3D,
            this.toolStripSeparator1,
            this.editDeleteToolStripMenuItem});
            this.m_contextMenu.Name = "contextMenuStrip1";
            this.m_contextMenu.Size = new System.Drawing.Size(158, 164);
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenu_Opening);
            // 
            // contextMenuItemSelectAll
            // 
            this.contextMenuItemSelectAll.Name = "contextMenuItemSelectAll";
            this.contextMenuItemSelectAll.Size = new System.Drawing.Size(157, 22);
            this.contextMenuItemSelectAll.Text = "Select All";
            this.contextMenuItemSelectAll.Click += new System.EventHandler(this.contextMenuItemSelectAll_Click);
            // 
            // contextMenuItemDeselectAll
            // 
            this.contextMenuItemDeselectAll.Name = "contextMenuItemDeselectAll";
            this.contextMenuItemDeselectAll.Size = new System.Drawing.Size(157, 22);
            this.contextMenuItemDeselectAll.Text = "Deselect All";
            this.contextMenuItemDeselectAll.Click += new System.EventHandler(this.contextMenuItemDeselectAll_Click);
            // 
            // fileExportToolStripMenuItem
            // 
            this.fileExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileExportCSVToolStripMenuItem,
            this.fileExportTSVToolStripMenuItem,
            this.fileExportExcelToolStripMenuItem,
            this.fileExportImageToolStripMenuItem,
            this.fileExportGwyddionToolStripMenuItem});
            this.fileExportToolStripMenuItem.Name = "fileExportToolStripMenuItem";
            this.fileExportToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.fileExportToolStripMenuItem.Text = "Export";
            // 
            // fileExportCSVToolStripMenuItem
            // 
            this.fileExportCSVToolStripMenuItem.Name = "fileExportCSVToolStripMenuItem";
            this.fileExportCSVToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fileExportCSVToolStripMenuItem.Text = "CSV";
            this.fileExportCSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportCSVToolStripMenuItem_Click);
            // 
            // fileExportTSVToolStripMenuItem
            // 
            this.fileExportTSVToolStripMenuItem.Name = "fileExportTSVToolStripMenuItem";
            this.fileExportTSVToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fileExportTSVToolStripMenuItem.Text = "TSV";
            this.fileExportTSVToolStripMenuItem.Click += new System.EventHandler(this.fileExportTSVToolStripMenuItem_Click);
            // 
            // fileExportExcelToolStripMenuItem
            // 
            this.fileExportExcelToolStripMenuItem.Name = "fileExportExcelToolStripMenuItem";
            this.fileExportExcelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fileExportExcelToolStripMenuItem.Text = "Excel";
            this.fileExportExcelToolStripMenuItem.Visible = false;
            // 
            // fileExportImageToolStripMenuItem
            // 
            this.fileExportImageToolStripMenuItem.Name = "fileExportImageToolStripMenuItem";
            this.fileExportImageToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fileExportImageToolStripMenuItem.Text = "Image";
            this.fileExportImageToolStripMenuItem.Click += new System.EventHandler(this.fileExportImageToolStripMenuItem_Click);
            // 
            // fileExportGwyddionToolStripMenuItem
            // 
            this.fileExportGwyddionToolStripMenuItem.Name = "fileExportGwyddionToolStripMenuItem";
            this.fileExportGwyddionToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.fileExportGwyddionToolStripMenuItem.Text = "Gwyddion";
            this.fileExportGwyddionToolStripMenuItem.Click += new System.EventHandler(this.fileExportGwyddionToolStripMenuItem_Click);
            // 
            // contextMenuItemView3D
            // 
            this.contextMenuItemView3D.Name = "contextMenuItemView3D";
            this.contextMenuItemView3D.Size = new System.Drawing.Size(157, 22);
            this.contextMenuItemView3D.Text = "View 3D...";
            this.contextMenuItemView3D.Visible = false;
            this.contextMenuItemView3D.Click += new System.EventHandler(this.contextMenuItemView3D_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // 
            // editDeleteToolStripMenuItem
            // 
            this.editDeleteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editDeleteToolStripMenuItem.Image")));
            this.editDeleteToolStripMenuItem.Name = "editDeleteToolStripMenuItem";
            this.editDeleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.editDeleteToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.editDeleteToolStripMenuItem.Text = "Delete";
            this.editDeleteToolStripMenuItem.Click += new System.EventHandler(this.editDeleteToolStripMenuItem_Click);
            // 
            // m_pbAfmTip
            // 
            this.m_pbAfmTip.BackColor = System.Drawing.Color.Transparent;
            this.m_pbAfmTip.Image = ((System.Drawing.Image)(resources.GetObject("m_pbAfmTip.Image")));
            this.m_pbAfmTip.Location = new System.Drawing.Point(130, 20);
            this.m_pbAfmTip.Name = "m_pbAfmTip";
            this.m_pbAfmTip.Size = new System.Drawing.Size(16, 16);
            this.m_pbAfmTip.TabIndex = 11;
            this.m_pbAfmTip.TabStop = false;
            this.m_pbAfmTip.Visible = false;
            // 
            // m_pbMarkerTemplateSelected
            // 
            this.m_pbMarkerTemplateSelected.BackColor = System.Drawing.Color.Transparent;
            this.m_pbMarkerTemplateSelected.Image = ((System.Drawing.Image)(resources.GetObject("m_pbMarkerTemplateSelected.Image")));
            this.m_pbMarkerTemplateSelected.Location = new System.Drawing.Point(152, 20);
            this.m_pbMarkerTemplateSelected.Name = "m_pbMarkerTemplateSelected";
            this.m_pbMarkerTemplateSelected.Size = new System.Drawing.Size(12, 12);
            this.m_pbMarkerTemplateSelected.TabIndex = 10;
            this.m_pbMarkerTemplateSelected.TabStop = false;
            this.m_pbMarkerTemplateSelected.Visible = false;
            // 
            // m_pbMarkerTemplate
            // 
            this.m_pbMarkerTemplate.BackColor = System.Drawing.Color.Transparent;
            this.m_pbMarkerTemplate.Image = ((System.Drawing.Image)(resources.GetObject("m_pbMarkerTemplate.Image")));
            this.m_pbMarkerTemplate.Location = new System.Drawing.Point(182, 20);
            this.m_pbMarkerTemplate.Name = "m_pbMarkerTemplate";
            this.m_pbMarkerTemplate.Size = new System.Drawing.Size(8, 8);
            this.m_pbMarkerTemplate.TabIndex = 9;
            this.m_pbMarkerTemplate.TabStop = false;
            this.m_pbMarkerTemplate.Visible = false;
            // 
            // m_gbMap3D
            // 
            this.m_gbMap3D.BackColor = System.Drawing.Color.Transparent;
            this.m_gbMap3D.Controls.Add(this.m_chk3D);
            this.m_gbMap3D.Controls.Add(this.m_tbMapZRange);
            this.m_gbMap3D.Controls.Add(this.label5);
            this.m_gbMap3D.Location = new System.Drawing.Point(12, 10);
            this.m_gbMap3D.Name = "m_gbMap3D";
            this.m_gbMap3D.Size = new System.Drawing.Size(103, 90);
            this.m_gbMap3D.TabIndex = 0;
            this.m_gbMap3D.TabStop = false;
            this.m_gbMap3D.Text = "3D";
            this.m_gbMap3D.Visible = false;
            // 
            // m_chk3D
            // 
            this.m_chk3D.AutoSize = true;
            this.m_chk3D.Location = new System.Drawing.Point(9, 19);
            this.m_chk3D.Name = "m_chk3D";
            this.m_chk3D.Size = new System.Drawing.Size(65, 17);
            this.m_chk3D.TabIndex = 0;
            this.m_chk3D.Text = "Enabled";
            this.m_chk3D.UseVisualStyleBackColor = true;
            this.m_chk3D.CheckedChanged += new System.EventHandler(this.m_chk3D_CheckedChanged);
            // 
            // m_tbMapZRange
            // 
            dataUnit1.Metric = Metric.NONE;
            dataUnit1.Prefix = Prefix.NONE;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 1E-05D;
            dataValue1.RangeMin = 1E-09D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 3;
            dataUnit2.Metric = Metric.METER;
            dataUnit2.Prefix = Prefix.MICRO;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 9.999999999999999E-06D;
            this.m_tbMapZRange.DataValue = dataValue1;
            this.m_tbMapZRange.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbMapZRange.IncrementMin = 0D;
            this.m_tbMapZRange.IncrementPercent = 0.1D;
            this.m_tbMapZRange.Location = new System.Drawing.Point(9, 58);
            this.m_tbMapZRange.Name = "m_tbMapZRange";
            this.m_tbMapZRange.PrefixRange = null;
            this.m_tbMapZRange.Size = new System.Drawing.Size(84, 20);
            this.m_tbMapZRange.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Z range";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.PeachPuff;
            this.panel1.Controls.Add(this.m_gbMap3D);
            this.panel1.Controls.Add(this.m_pbMarkerTemplate);
            this.panel1.Controls.Add(this.m_pbAfmTip);
            this.panel1.Controls.Add(this.m_pbMarkerTemplateSelected);
            this.panel1.Location = new System.Drawing.Point(3, 477);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(220, 112);
            this.panel1.TabIndex = 3;
            this.panel1.Visible = false;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.m_gbAFMImages, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_gbMapColor, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.m_gbMap, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(471, 592);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // m_gbAFMImages
            // 
            this.m_gbAFMImages.BackColor = System.Drawing.Color.White;
            this.m_gbAFMImages.CanCollapse = true;
            this.m_gbAFMImages.CanResize = true;
            this.m_gbAFMImages.CollapseWidth = 15;
            this.m_gbAFMImages.Controls.Add(this.m_lvMapImages);
            this.m_gbAFMImages.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbAFMImages.Expanded = true;
            this.m_gbAFMImages.ExpandMode = ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbAFMImages.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbAFMImages.Location = new System.Drawing.Point(3, 3);
            this.m_gbAFMImages.MinimumExpandWidth = 100;
            this.m_gbAFMImages.Name = "m_gbAFMImages";
            this.m_gbAFMImages.Size = new System.Drawing.Size(284, 176);
            this.m_gbAFMImages.TabIndex = 0;
            this.m_gbAFMImages.TabStop = false;
            this.m_gbAFMImages.Text = "AFM List";
            // 
            // m_lvMapImages
            // 
            this.m_lvMapImages.AllowDrop = true;
            this.m_lvMapImages.CheckBoxes = true;
            this.m_lvMapImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colMapImagesName,
            this.m_colMapImagesTimeStamp});
            this.m_lvMapImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvMapImages.FullRowSelect = true;
            this.m_lvMapImages.LabelEdit = true;
            this.m_lvMapImages.LabelWrap = false;
            this.m_lvMapImages.Location = new System.Drawing.Point(3, 16);
            this.m_lvMapImages.Name = "m_lvMapImages";
            this.m_lvMapImages.OwnerDraw = true;
            this.m_lvMapImages.Size = new System.Drawing.Size(278, 157);
            this.m_lvMapImages.TabIndex = 0;
            this.m_lvMapImages.UseCompatibleStateImageBehavior = false;
            this.m_lvMapImages.View = System.Windows.Forms.View.Details;
            this.m_lvMapImages.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_lvMapImages_MouseUp);
            // 
            // m_colMapImagesName
            // 
            this.m_colMapImagesName.Text = "Name";
            this.m_colMapImagesName.Width = 80;
            // 
            // m_colMapImagesTimeStamp
            // 
            this.m_colMapImagesTimeStamp.Text = "Time";
            this.m_colMapImagesTimeStamp.Width = 100;
            // 
            // m_gbMapColor
            // 
            this.m_gbMapColor.BackColor = System.Drawing.Color.White;
            this.m_gbMapColor.CanCollapse = true;
            this.m_gbMapColor.CanResize = false;
            this.m_gbMapColor.CollapseWidth = 15;
            this.m_gbMapColor.Controls.Add(this.flowLayoutPanel1);
            this.m_gbMapColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMapColor.Expanded = true;
            this.m_gbMapColor.ExpandMode = ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbMapColor.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbMapColor.Location = new System.Drawing.Point(293, 3);
            this.m_gbMapColor.MinimumExpandWidth = 20;
            this.m_gbMapColor.MinimumSize = new System.Drawing.Size(175, 97);
            this.m_gbMapColor.Name = "m_gbMapColor";
            this.m_gbMapColor.Size = new System.Drawing.Size(175, 176);
            this.m_gbMapColor.TabIndex = 1;
            this.m_gbMapColor.TabStop = false;
            this.m_gbMapColor.Text = "Settings";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.flowLayoutPanel1.Controls.Add(this.m_paramChannel);
            this.flowLayoutPanel1.Controls.Add(this.m_paramRange);
            this.flowLayoutPanel1.Controls.Add(this.m_paramPalette);
            this.flowLayoutPanel1.Controls.Add(this.m_paramMin);
            this.flowLayoutPanel1.Controls.Add(this.m_paramDisplayAngle);
            this.flowLayoutPanel1.Controls.Add(this.m_paramContrast);
            this.flowLayoutPanel1.Controls.Add(this.m_paramOffset);
            this.flowLayoutPanel1.Controls.Add(this.m_panelToggles);
            this.flowLayoutPanel1.Controls.Add(this.m_panelToggles2);
            this.flowLayoutPanel1.Controls.Add(this.m_panelToggles3);
            this.flowLayoutPanel1.Controls.Add(this.m_panelToggles4);
            this.flowLayoutPanel1.Controls.Add(this.m_panelAdvancedOptions);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(169, 157);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.Layout += new System.Windows.Forms.LayoutEventHandler(this.flowLayoutPanel1_Layout);
            // 
            // m_paramChannel
            // 
            this.m_paramChannel.AutoSize = true;
            this.m_paramChannel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramChannel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramChannel.ColumnCount = 1;
            this.m_paramChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramChannel.Controls.Add(this.label1, 0, 0);
            this.m_paramChannel.Controls.Add(this.m_cbMapChannel, 0, 1);
            this.m_paramChannel.Location = new System.Drawing.Point(0, 0);
            this.m_paramChannel.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramChannel.Name = "m_paramChannel";
            this.m_paramChannel.RowCount = 3;
            this.m_paramChannel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramChannel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramChannel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramChannel.Size = new System.Drawing.Size(104, 40);
            this.m_paramChannel.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Channel";
            // 
            // m_cbMapChannel
            // 
            this.m_cbMapChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMapChannel.FormattingEnabled = true;
            this.m_cbMapChannel.Location = new System.Drawing.Point(5, 16);
            this.m_cbMapChannel.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.m_cbMapChannel.Name = "m_cbMapChannel";
            this.m_cbMapChannel.Size = new System.Drawing.Size(96, 21);
            this.m_cbMapChannel.TabIndex = 1;
            this.m_cbMapChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbMapChannel_SelectedIndexChanged);
            // 
            // m_paramRange
            // 
            this.m_paramRange.AutoSize = true;
            this.m_paramRange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramRange.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramRange.ColumnCount = 1;
            this.m_paramRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramRange.Controls.Add(this.colorRangeLabel, 0, 0);
            this.m_paramRange.Controls.Add(this.m_tbMapColorRange, 0, 1);
            this.m_paramRange.Location = new System.Drawing.Point(104, 0);
            this.m_paramRange.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramRange.Name = "m_paramRange";
            this.m_paramRange.RowCount = 2;
            this.m_paramRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramRange.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramRange.Size = new System.Drawing.Size(65, 40);
            this.m_paramRange.TabIndex = 1;
            // 
            // colorRangeLabel
            // 
            this.colorRangeLabel.AutoSize = true;
            this.colorRangeLabel.Location = new System.Drawing.Point(3, 0);
            this.colorRangeLabel.Name = "colorRangeLabel";
            this.colorRangeLabel.Size = new System.Drawing.Size(39, 13);
            this.colorRangeLabel.TabIndex = 0;
            this.colorRangeLabel.Text = "Range";
            // 
            // m_tbMapColorRange
            // 
            dataUnit3.Metric = Metric.NONE;
            dataUnit3.Prefix = Prefix.NONE;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 20D;
            dataValue2.RangeMin = 0.001D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 3;
            dataUnit4.Metric = Metric.VOLT;
            dataUnit4.Prefix = Prefix.NONE;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 10D;
            this.m_tbMapColorRange.DataValue = dataValue2;
            this.m_tbMapColorRange.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbMapColorRange.IncrementMin = 0D;
            this.m_tbMapColorRange.IncrementPercent = 1D;
            this.m_tbMapColorRange.Location = new System.Drawing.Point(5, 16);
            this.m_tbMapColorRange.Margin = new System.Windows.Forms.Padding(5, 3, 3, 4);
            this.m_tbMapColorRange.Name = "m_tbMapColorRange";
            this.m_tbMapColorRange.PrefixRange = null;
            this.m_tbMapColorRange.Size = new System.Drawing.Size(57, 20);
            this.m_tbMapColorRange.TabIndex = 1;
            // 
            // m_paramPalette
            // 
            this.m_paramPalette.AutoSize = true;
            this.m_paramPalette.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramPalette.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramPalette.ColumnCount = 1;
            this.m_paramPalette.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramPalette.Controls.Add(this.label2, 0, 0);
            this.m_paramPalette.Controls.Add(this.m_cbMapPalette, 0, 1);
            this.m_paramPalette.Location = new System.Drawing.Point(0, 40);
            this.m_paramPalette.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramPalette.Name = "m_paramPalette";
            this.m_paramPalette.RowCount = 2;
            this.m_paramPalette.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramPalette.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramPalette.Size = new System.Drawing.Size(104, 40);
            this.m_paramPalette.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Palette";
            // 
            // m_cbMapPalette
            // 
            this.m_cbMapPalette.FormattingEnabled = true;
            this.m_cbMapPalette.Location = new System.Drawing.Point(5, 16);
            this.m_cbMapPalette.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.m_cbMapPalette.Name = "m_cbMapPalette";
            this.m_cbMapPalette.Size = new System.Drawing.Size(96, 21);
            this.m_cbMapPalette.TabIndex = 1;
            this.m_cbMapPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbMapPalette_SelectedIndexChanged);
            // 
            // m_paramMin
            // 
            this.m_paramMin.AutoSize = true;
            this.m_paramMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramMin.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramMin.ColumnCount = 1;
            this.m_paramMin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramMin.Controls.Add(this.colorOffsetLabel, 0, 0);
            this.m_paramMin.Controls.Add(this.m_tbMapColorOffset, 0, 1);
            this.m_paramMin.Location = new System.Drawing.Point(104, 40);
            this.m_paramMin.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramMin.Name = "m_paramMin";
            this.m_paramMin.RowCount = 2;
            this.m_paramMin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramMin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramMin.Size = new System.Drawing.Size(65, 40);
            this.m_paramMin.TabIndex = 3;
            // 
            // colorOffsetLabel
            // 
            this.colorOffsetLabel.AutoSize = true;
            this.colorOffsetLabel.BackColor = System.Drawing.Color.Transparent;
            this.colorOffsetLabel.Location = new System.Drawing.Point(3, 0);
            this.colorOffsetLabel.Name = "colorOffsetLabel";
            this.colorOffsetLabel.Size = new System.Drawing.Size(27, 13);
            this.colorOffsetLabel.TabIndex = 0;
            this.colorOffsetLabel.Text = "Min.";
            this.colorOffsetLabel.Visible = false;
            // 
            // m_tbMapColorOffset
            // 
            dataUnit5.Metric = Metric.NONE;
            dataUnit5.Prefix = Prefix.NONE;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 20D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 3;
            dataUnit6.Metric = Metric.VOLT;
            dataUnit6.Prefix = Prefix.NONE;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 0D;
            this.m_tbMapColorOffset.DataValue = dataValue3;
            this.m_tbMapColorOffset.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbMapColorOffset.IncrementMin = 0D;
            this.m_tbMapColorOffset.IncrementPercent = 1D;
            this.m_tbMapColorOffset.Location = new System.Drawing.Point(5, 16);
            this.m_tbMapColorOffset.Margin = new System.Windows.Forms.Padding(5, 3, 3, 4);
            this.m_tbMapColorOffset.Name = "m_tbMapColorOffset";
            this.m_tbMapColorOffset.PrefixRange = null;
            this.m_tbMapColorOffset.Size = new System.Drawing.Size(57, 20);
            this.m_tbMapColorOffset.TabIndex = 1;
            this.m_tbMapColorOffset.Visible = false;
            // 
            // m_paramDisplayAngle
            // 
            this.m_paramDisplayAngle.AutoSize = true;
            this.m_paramDisplayAngle.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramDisplayAngle.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramDisplayAngle.ColumnCount = 1;
            this.m_paramDisplayAngle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramDisplayAngle.Controls.Add(this.m_tbDisplayAngle, 0, 1);
            this.m_paramDisplayAngle.Controls.Add(this.label3, 0, 0);
            this.m_paramDisplayAngle.Location = new System.Drawing.Point(0, 80);
            this.m_paramDisplayAngle.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramDisplayAngle.Name = "m_paramDisplayAngle";
            this.m_paramDisplayAngle.RowCount = 2;
            this.m_paramDisplayAngle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramDisplayAngle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramDisplayAngle.Size = new System.Drawing.Size(65, 40);
            this.m_paramDisplayAngle.TabIndex = 4;
            // 
            // m_tbDisplayAngle
            // 
            dataUnit7.Metric = Metric.NONE;
            dataUnit7.Prefix = Prefix.NONE;
            dataValue4.DenomUnits = dataUnit7;
            dataValue4.RangeMax = 360D;
            dataValue4.RangeMin = -360D;
            dataValue4.ShowAllSigDigits = false;
            dataValue4.SignificantDigits = 3;
            dataUnit8.Metric = Metric.DEGREE;
            dataUnit8.Prefix = Prefix.NONE;
            dataValue4.Units = dataUnit8;
            dataValue4.Value = 0D;
            this.m_tbDisplayAngle.DataValue = dataValue4;
            this.m_tbDisplayAngle.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbDisplayAngle.IncrementMin = 0D;
            this.m_tbDisplayAngle.IncrementPercent = 1D;
            this.m_tbDisplayAngle.Location = new System.Drawing.Point(5, 16);
            this.m_tbDisplayAngle.Margin = new System.Windows.Forms.Padding(5, 3, 3, 4);
            this.m_tbDisplayAngle.Name = "m_tbDisplayAngle";
            this.m_tbDisplayAngle.PrefixRange = null;
            this.m_tbDisplayAngle.Size = new System.Drawing.Size(57, 20);
            this.m_tbDisplayAngle.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Angle";
            // 
            // m_paramContrast
            // 
            this.m_paramContrast.AutoSize = true;
            this.m_paramContrast.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramContrast.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramContrast.ColumnCount = 1;
            this.m_paramContrast.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramContrast.Controls.Add(this.m_lblMapContrast, 0, 0);
            this.m_paramContrast.Controls.Add(this.m_tbMapContrast, 0, 1);
            this.m_paramContrast.Location = new System.Drawing.Point(65, 80);
            this.m_paramContrast.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramContrast.Name = "m_paramContrast";
            this.m_paramContrast.RowCount = 2;
            this.m_paramContrast.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramContrast.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramContrast.Size = new System.Drawing.Size(52, 40);
            this.m_paramContrast.TabIndex = 5;
            // 
            // m_lblMapContrast
            // 
            this.m_lblMapContrast.AutoSize = true;
            this.m_lblMapContrast.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_lblMapContrast.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMapContrast.Location = new System.Drawing.Point(3, 0);
            this.m_lblMapContrast.Name = "m_lblMapContrast";
            this.m_lblMapContrast.Size = new System.Drawing.Size(46, 13);
            this.m_lblMapContrast.TabIndex = 0;
            this.m_lblMapContrast.Text = "Contrast";
            // 
            // m_tbMapContrast
            // 
            this.m_tbMapContrast.BackColor = System.Drawing.Color.White;
            dataUnit9.Metric = Metric.NONE;
            dataUnit9.Prefix = Prefix.NONE;
            dataValue5.DenomUnits = dataUnit9;
            dataValue5.RangeMax = 100D;
            dataValue5.RangeMin = 0D;
            dataValue5.ShowAllSigDigits = false;
            dataValue5.SignificantDigits = 1;
            dataUnit10.Metric = Metric.PERCENT;
            dataUnit10.Prefix = Prefix.NONE;
            dataValue5.Units = dataUnit10;
            dataValue5.Value = 50D;
            this.m_tbMapContrast.DataValue = dataValue5;
            this.m_tbMapContrast.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbMapContrast.IncrementMin = 0D;
            this.m_tbMapContrast.IncrementPercent = 1D;
            this.m_tbMapContrast.Location = new System.Drawing.Point(5, 16);
            this.m_tbMapContrast.Margin = new System.Windows.Forms.Padding(5, 3, 3, 4);
            this.m_tbMapContrast.Name = "m_tbMapContrast";
            this.m_tbMapContrast.PrefixRange = null;
            this.m_tbMapContrast.Size = new System.Drawing.Size(44, 20);
            this.m_tbMapContrast.TabIndex = 1;
            // 
            // m_paramOffset
            // 
            this.m_paramOffset.AutoSize = true;
            this.m_paramOffset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_paramOffset.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_paramOffset.ColumnCount = 1;
            this.m_paramOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_paramOffset.Controls.Add(this.m_tbMapOffset, 0, 1);
            this.m_paramOffset.Controls.Add(this.m_lblMapOffset, 0, 0);
            this.m_paramOffset.Location = new System.Drawing.Point(117, 80);
            this.m_paramOffset.Margin = new System.Windows.Forms.Padding(0);
            this.m_paramOffset.Name = "m_paramOffset";
            this.m_paramOffset.RowCount = 2;
            this.m_paramOffset.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramOffset.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_paramOffset.Size = new System.Drawing.Size(52, 40);
            this.m_paramOffset.TabIndex = 3;
            // 
            // m_tbMapOffset
            // 
            this.m_tbMapOffset.BackColor = System.Drawing.Color.White;
            dataUnit11.Metric = Metric.NONE;
            dataUnit11.Prefix = Prefix.NONE;
            dataValue6.DenomUnits = dataUnit11;
            dataValue6.RangeMax = 100D;
            dataValue6.RangeMin = 0D;
            dataValue6.ShowAllSigDigits = false;
            dataValue6.SignificantDigits = 1;
            dataUnit12.Metric = Metric.PERCENT;
            dataUnit12.Prefix = Prefix.NONE;
            dataValue6.Units = dataUnit12;
            dataValue6.Value = 50D;
            this.m_tbMapOffset.DataValue = dataValue6;
            this.m_tbMapOffset.IncrementBehavior = DataTextBox.IncrementType.Percent;
            this.m_tbMapOffset.IncrementMin = 0D;
            this.m_tbMapOffset.IncrementPercent = 1D;
            this.m_tbMapOffset.Location = new System.Drawing.Point(5, 16);
            this.m_tbMapOffset.Margin = new System.Windows.Forms.Padding(5, 3, 3, 4);
            this.m_tbMapOffset.Name = "m_tbMapOffset";
            this.m_tbMapOffset.PrefixRange = null;
            this.m_tbMapOffset.Size = new System.Drawing.Size(44, 20);
            this.m_tbMapOffset.TabIndex = 1;
            // 
            // m_lblMapOffset
            // 
            this.m_lblMapOffset.AutoSize = true;
            this.m_lblMapOffset.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_lblMapOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMapOffset.Location = new System.Drawing.Point(3, 0);
            this.m_lblMapOffset.Name = "m_lblMapOffset";
            this.m_lblMapOffset.Size = new System.Drawing.Size(35, 13);
            this.m_lblMapOffset.TabIndex = 0;
            this.m_lblMapOffset.Text = "Offset";
            // 
            // m_panelToggles
            // 
            this.m_panelToggles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_panelToggles.AutoSize = true;
            this.m_panelToggles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelToggles.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_panelToggles.ColumnCount = 1;
            this.m_panelToggles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelToggles.Controls.Add(this.m_chkAbsoluteCoordinates, 0, 0);
            this.m_panelToggles.Location = new System.Drawing.Point(0, 120);
            this.m_panelToggles.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelToggles.Name = "m_panelToggles";
            this.m_panelToggles.RowCount = 1;
            this.m_panelToggles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelToggles.Size = new System.Drawing.Size(104, 20);
            this.m_panelToggles.TabIndex = 30;
            // 
            // m_chkAbsoluteCoordinates
            // 
            this.m_chkAbsoluteCoordinates.Location = new System.Drawing.Point(0, 0);
            this.m_chkAbsoluteCoordinates.Margin = new System.Windows.Forms.Padding(0);
            this.m_chkAbsoluteCoordinates.Name = "m_chkAbsoluteCoordinates";
            this.m_chkAbsoluteCoordinates.Padding = new System.Windows.Forms.Padding(5, 3, 3, 0);
            this.m_chkAbsoluteCoordinates.Size = new System.Drawing.Size(104, 20);
            this.m_chkAbsoluteCoordinates.TabIndex = 0;
            this.m_chkAbsoluteCoordinates.Text = "Global Coords.";
            this.m_chkAbsoluteCoordinates.UseVisualStyleBackColor = true;
            this.m_chkAbsoluteCoordinates.CheckedChanged += new System.EventHandler(this.m_chkAbsoluteCoordinates_CheckedChanged);
            // 
            // m_panelToggles2
            // 
            this.m_panelToggles2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_panelToggles2.AutoSize = true;
            this.m_panelToggles2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelToggles2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_panelToggles2.ColumnCount = 1;
            this.m_panelToggles2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelToggles2.Controls.Add(this.m_chkInterpolation, 0, 0);
            this.m_panelToggles2.Location = new System.Drawing.Point(0, 140);
            this.m_panelToggles2.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelToggles2.Name = "m_panelToggles2";
            this.m_panelToggles2.RowCount = 1;
            this.m_panelToggles2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelToggles2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_panelToggles2.Size = new System.Drawing.Size(104, 20);
            this.m_panelToggles2.TabIndex = 31;
            // 
            // m_chkInterpolation
            // 
            this.m_chkInterpolation.Location = new System.Drawing.Point(0, 0);
            this.m_chkInterpolation.Margin = new System.Windows.Forms.Padding(0);
            this.m_chkInterpolation.Name = "m_chkInterpolation";
            this.m_chkInterpolation.Padding = new System.Windows.Forms.Padding(5, 3, 3, 0);
            this.m_chkInterpolation.Size = new System.Drawing.Size(104, 20);
            this.m_chkInterpolation.TabIndex = 0;
            this.m_chkInterpolation.Text = "Interpolation";
            this.m_chkInterpolation.UseVisualStyleBackColor = true;
            this.m_chkInterpolation.CheckedChanged += new System.EventHandler(this.m_chkInterpolation_CheckedChanged);
            // 
            // m_panelToggles3
            // 
            this.m_panelToggles3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_panelToggles3.AutoSize = true;
            this.m_panelToggles3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelToggles3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_panelToggles3.ColumnCount = 1;
            this.m_panelToggles3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelToggles3.Controls.Add(this.m_chkAutoScale, 0, 0);
            this.m_panelToggles3.Location = new System.Drawing.Point(0, 160);
            this.m_panelToggles3.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelToggles3.Name = "m_panelToggles3";
            this.m_panelToggles3.RowCount = 1;
            this.m_panelToggles3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelToggles3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_panelToggles3.Size = new System.Drawing.Size(104, 20);
            this.m_panelToggles3.TabIndex = 31;
            // 
            // m_chkAutoScale
            // 
            this.m_chkAutoScale.Location = new System.Drawing.Point(0, 0);
            this.m_chkAutoScale.Margin = new System.Windows.Forms.Padding(0);
            this.m_chkAutoScale.Name = "m_chkAutoScale";
            this.m_chkAutoScale.Padding = new System.Windows.Forms.Padding(5, 3, 3, 0);
            this.m_chkAutoScale.Size = new System.Drawing.Size(104, 20);
            this.m_chkAutoScale.TabIndex = 0;
            this.m_chkAutoScale.Text = "Auto scale";
            this.m_chkAutoScale.UseVisualStyleBackColor = true;
            this.m_chkAutoScale.CheckedChanged += new System.EventHandler(this.m_chkAutoScale_CheckedChanged);
            // 
            // m_panelToggles4
            // 
            this.m_panelToggles4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_panelToggles4.AutoSize = true;
            this.m_panelToggles4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelToggles4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_panelToggles4.ColumnCount = 1;
            this.m_panelToggles4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelToggles4.Controls.Add(this.m_chkNormalize, 0, 0);
            this.m_panelToggles4.Location = new System.Drawing.Point(0, 180);
            this.m_panelToggles4.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelToggles4.Name = "m_panelToggles4";
            this.m_panelToggles4.RowCount = 1;
            this.m_panelToggles4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelToggles4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_panelToggles4.Size = new System.Drawing.Size(104, 20);
            this.m_panelToggles4.TabIndex = 31;
            // 
            // m_chkNormalize
            // 
            this.m_chkNormalize.Location = new System.Drawing.Point(0, 0);
            this.m_chkNormalize.Margin = new System.Windows.Forms.Padding(0);
            this.m_chkNormalize.Name = "m_chkNormalize";
            this.m_chkNormalize.Padding = new System.Windows.Forms.Padding(5, 3, 3, 0);
            this.m_chkNormalize.Size = new System.Drawing.Size(104, 20);
            this.m_chkNormalize.TabIndex = 0;
            this.m_chkNormalize.Text = "Normalize";
            this.m_chkNormalize.UseVisualStyleBackColor = true;
            this.m_chkNormalize.Visible = false;
            this.m_chkNormalize.CheckedChanged += new System.EventHandler(this.m_chkNormalize_CheckedChanged);
            // 
            // m_panelAdvancedOptions
            // 
            this.m_panelAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelAdvancedOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelAdvancedOptions.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_panelAdvancedOptions.ColumnCount = 1;
            this.m_panelAdvancedOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_panelAdvancedOptions.Controls.Add(this.m_lnkShowAdvancedOptions, 0, 0);
            this.m_panelAdvancedOptions.Location = new System.Drawing.Point(104, 180);
            this.m_panelAdvancedOptions.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelAdvancedOptions.Name = "m_panelAdvancedOptions";
            this.m_panelAdvancedOptions.RowCount = 1;
            this.m_panelAdvancedOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_panelAdvancedOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_panelAdvancedOptions.Size = new System.Drawing.Size(65, 20);
            this.m_panelAdvancedOptions.TabIndex = 7;
            // 
            // m_lnkShowAdvancedOptions
            // 
            this.m_lnkShowAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lnkShowAdvancedOptions.AutoSize = true;
            this.m_lnkShowAdvancedOptions.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_lnkShowAdvancedOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lnkShowAdvancedOptions.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.m_lnkShowAdvancedOptions.Location = new System.Drawing.Point(27, 5);
            this.m_lnkShowAdvancedOptions.Margin = new System.Windows.Forms.Padding(3);
            this.m_lnkShowAdvancedOptions.Name = "m_lnkShowAdvancedOptions";
            this.m_lnkShowAdvancedOptions.Size = new System.Drawing.Size(35, 12);
            this.m_lnkShowAdvancedOptions.TabIndex = 0;
            this.m_lnkShowAdvancedOptions.TabStop = true;
            this.m_lnkShowAdvancedOptions.Text = "more...";
            this.m_lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lnkShowAdvancedOptions_LinkClicked);
            // 
            // m_gbMap
            // 
            this.m_gbMap.BackColor = System.Drawing.Color.White;
            this.m_gbMap.CanCollapse = false;
            this.m_gbMap.CanResize = false;
            this.m_gbMap.CollapseWidth = 15;
            this.tableLayoutPanel7.SetColumnSpan(this.m_gbMap, 2);
            this.m_gbMap.Controls.Add(this.tableLayoutPanel1);
            this.m_gbMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMap.Expanded = true;
            this.m_gbMap.ExpandMode = ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbMap.FillColor = System.Drawing.SystemColors.ActiveBorder;
            this.m_gbMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_gbMap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_gbMap.Location = new System.Drawing.Point(3, 185);
            this.m_gbMap.MinimumExpandWidth = 260;
            this.m_gbMap.Name = "m_gbMap";
            this.m_gbMap.Padding = new System.Windows.Forms.Padding(0, 0, 2, 1);
            this.m_gbMap.Size = new System.Drawing.Size(465, 286);
            this.m_gbMap.TabIndex = 2;
            this.m_gbMap.TabStop = false;
            this.m_gbMap.Text = "AFM Map";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_map, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_mapColorBar, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(463, 272);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_map
            // 
            this.m_map.AxisUseVertexUnits = true;
            this.m_map.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_map.CursorType = PlotCursorType.Pointer;
            this.m_map.DisplayAbsolutePosition = false;
            this.m_map.DisplayAngle = 0D;
            this.m_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_map.HasBorder = true;
            this.m_map.HeightMapMode = HeightMapDisplayMode.Image;
            this.m_map.InputEnabled = true;
            this.m_map.Location = new System.Drawing.Point(3, 3);
            this.m_map.Name = "m_map";
            this.m_map.PrimaryHeightMapDataType = "";
            this.m_map.Size = new System.Drawing.Size(391, 266);
            this.m_map.TabIndex = 0;
            this.m_map.ZMax = 1F;
            this.m_map.ZMin = 0F;
            this.m_map.ZoomValue = 1F;
            // 
            // m_mapColorBar
            // 
            this.m_mapColorBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mapColorBar.HasBorder = true;
            this.m_mapColorBar.Location = new System.Drawing.Point(400, 3);
            this.m_mapColorBar.MinimumSize = new System.Drawing.Size(60, 0);
            this.m_mapColorBar.Name = "m_mapColorBar";
            this.m_mapColorBar.Orientation = PlotColorBar.ColorBarOrientation.Vertical;
            this.m_mapColorBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_mapColorBar.ShowTicks = true;
            this.m_mapColorBar.Size = new System.Drawing.Size(60, 266);
            this.m_mapColorBar.TabIndex = 1;
            // 
            // gwyddionToolStripMenuItem
            // 
            this.gwyddionToolStripMenuItem.Name = "gwyddionToolStripMenuItem";
            this.gwyddionToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // sendToArrayToolStripMenuItem
            // 
            this.sendToArrayToolStripMenuItem.Name = "sendToArrayToolStripMenuItem";
            this.sendToArrayToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.sendToArrayToolStripMenuItem.Text = "Send To Array...";
            this.sendToArrayToolStripMenuItem.Click += new System.EventHandler(this.sendToArrayToolStripMenuItem_Click);
            // 
            // ControlImageListMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.tableLayoutPanel7);
            this.Name = "ControlImageListMap";
            this.Size = new System.Drawing.Size(471, 592);
            this.m_contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplateSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbMarkerTemplate)).EndInit();
            this.m_gbMap3D.ResumeLayout(false);
            this.m_gbMap3D.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapZRange)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.m_gbAFMImages.ResumeLayout(false);
            this.m_gbMapColor.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.m_paramChannel.ResumeLayout(false);
            this.m_paramChannel.PerformLayout();
            this.m_paramRange.ResumeLayout(false);
            this.m_paramRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorRange)).EndInit();
            this.m_paramPalette.ResumeLayout(false);
            this.m_paramPalette.PerformLayout();
            this.m_paramMin.ResumeLayout(false);
            this.m_paramMin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapColorOffset)).EndInit();
            this.m_paramDisplayAngle.ResumeLayout(false);
            this.m_paramDisplayAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbDisplayAngle)).EndInit();
            this.m_paramContrast.ResumeLayout(false);
            this.m_paramContrast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapContrast)).EndInit();
            this.m_paramOffset.ResumeLayout(false);
            this.m_paramOffset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbMapOffset)).EndInit();
            this.m_panelToggles.ResumeLayout(false);
            this.m_panelToggles2.ResumeLayout(false);
            this.m_panelToggles3.ResumeLayout(false);
            this.m_panelToggles4.ResumeLayout(false);
            this.m_panelAdvancedOptions.ResumeLayout(false);
            this.m_panelAdvancedOptions.PerformLayout();
            this.m_gbMap.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
