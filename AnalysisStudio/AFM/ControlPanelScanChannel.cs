#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;

using Lorvovia;
using Lorvovia.Controls;
using Lorvovia.Data;
using Lorvovia.Metric;
using Lorvovia.Plot;
using Lorvovia.Plot2D;

using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using AnalysisStudio.Controls;


#endregion


namespace AnalysisStudio.AFM
{
    /// <summary>
    /// This control contains the controls that allow the user to select
    /// the channel the view displays, set the palette, set the scan line direction, etc.
    /// </summary>
    public class ToolScanChannel : UserControl
    {

        #region Private Fields

        /// <summary>
        /// The rt director
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;

        // Collections
        /// <summary>
        /// The inputs
        /// </summary>
        private ControlPanelScanThumbnail[] inputs = new ControlPanelScanThumbnail[] { };

        /// <summary>
        /// The rt manager
        /// </summary>
        private ManagerRealTimeAFM m_rtManager;
        /// <summary>
        /// The hooked input
        /// </summary>
        private ControlPanelScanThumbnail hookedInput;

        /// <summary>
        /// The view number this control panel is initialized for
        /// </summary>
        private int m_viewNum = -1;

        /// <summary>
        /// A flag to stop UI event handling
        /// </summary>
        private bool loading;

        // Plot
        /// <summary>
        /// The m_afm tip marker
        /// </summary>
        PlotterMarker m_afmTipMarker;

        /// <summary>The snom marker</summary>
        PlotterMarker m_snomMarker;

        /// <summary>The height map</summary>
        PlotObjectHeightMap m_heightMap;

        /// <summary>
        /// The plot factory
        /// </summary>
        private PlotFactory m_plotFactory = new PlotFactory2D();

        /// <summary>
        /// The x resolution
        /// </summary>
        private int m_resX;
        /// <summary>
        /// The y resolution
        /// </summary>
        private int m_resY;
        /// <summary>
        /// The x minimum
        /// </summary>
        private double m_xMin;
        /// <summary>
        /// The x maximum
        /// </summary>
        private double m_xMax;
        /// <summary>
        /// The y minimum
        /// </summary>
        private double m_yMin;
        /// <summary>
        /// The y maximum
        /// </summary>
        private double m_yMax;
        /// <summary>
        /// The x offset
        /// </summary>
        private double m_xOffset;
        /// <summary>
        /// The y offset
        /// </summary>
        private double m_yOffset;
        /// <summary>
        /// The scan angle
        /// </summary>
        private double m_scanAngle;

        /// <summary>
        /// The metric scale
        /// </summary>
        private double m_metricScale = 1.0;
        /// <summary>
        /// The metric offset
        /// </summary>
        private double m_metricOffset;

        /// <summary>
        /// The metric thread
        /// </summary>
        private Thread m_meterThread;

        /// <summary>
        /// Whether or not to keep running the metric thread
        /// </summary>
        private bool m_runMeter = true;

        /// <summary>
        /// The resolution changed
        /// </summary>
        private bool m_resolutionChanged;

        /// <summary>
        /// _reference point
        /// </summary>
        private PlotVertex _referencePoint;

        /// <summary>
        /// The update color buffer async result
        /// </summary>
        private IAsyncResult updateColorBufferAsyncResult = null;

        // Settings
        /// <summary>
        /// The sel input
        /// </summary>
        private ControlPanelScanThumbnail selInput;

        /// <summary>
        /// The sel data channel
        /// </summary>
        private DataChannel selDataChannel = DataChannel.DisabledChannel;
        /// <summary>
        /// The sel direction
        /// </summary>
        private ScanLineDirection selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
        /// <summary>
        /// The sel line fit method
        /// </summary>
        private LineFitMethod selLineFitMethod = new LineFitMethod(LineFitType.None, "None");
        /// <summary>
        /// The sel capture fit method
        /// </summary>
        private CaptureFitMethod selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None");
        /// <summary>
        /// The sel palette
        /// </summary>
        private string selPalette = "invisible";

        // Input Select Enabled
        /// <summary>
        /// The input select enabled
        /// </summary>
        private bool _inputSelectEnabled = true;

        // Scan Line
        /// <summary>
        /// The trace line
        /// </summary>
        double[] m_traceLine = new double[] { };
        /// <summary>
        /// The retrace line
        /// </summary>
        double[] m_retraceLine = new double[] { };
        /// <summary>
        /// The kill update thread
        /// </summary>
        private ManualResetEvent killUpdateThread = new ManualResetEvent(false);
        /// <summary>
        /// The scan line waiting
        /// </summary>
        private AutoResetEvent scanLineWaiting = new AutoResetEvent(false);

        /// <summary>
        /// The tick tip loc async result
        /// </summary>
        private IAsyncResult tickTipLocAsyncResult = null;

        /// <summary>
        /// The cached marker visibility
        /// </summary>
        Nullable<bool> cachedMarkerVisibility = null;

        /// <summary>
        /// The scan line update thread
        /// </summary>
        private Thread scanLineUpdateThread;

        #endregion


        #region Public Events

        /// <summary>
        /// Delegate call back function for layout control
        /// </summary>
        /// <param name="sender">Control panel sending the notification</param>
        /// <param name="imageHeight">Height of the scan image</param>
        /// <param name="scopeHeight">Height of the scan line scope</param>
        public delegate void LayoutChangedHandler(object sender, int imageHeight, int scopeHeight);
        /// <summary>
        /// Event notification callback for layout adjustments
        /// </summary>
        public event LayoutChangedHandler LayoutChanged;

        /// <summary>
        /// Delegate call back function for visual state management
        /// </summary>
        /// <param name="sender">Control panel sending the notify</param>
        /// <param name="inputExpanded">Whether the input controls are expanded or not</param>
        /// <param name="showAdvanced">Whether the advanced options are expanded or not</param>
        /// <param name="scopeExpanded">Whether the scan line controls are expanded or not</param>
        public delegate void VisualStateChangedHandler(object sender, bool inputExpanded, bool showAdvanced, bool scopeExpanded);
        /// <summary>
        /// Event to handle notification when the the visual sate of the panel has changed
        /// </summary>
        public event VisualStateChangedHandler VisualStateChanged;

        #endregion


        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolScanChannel"/> class.
        /// </summary>
        public ToolScanChannel()
        {
            // Initialize UI components
            InitializeComponent();
            // The three group boxes report user resizes and expand or collapse changes back to
            // this panel, which turns them into LayoutChanged and VisualStateChanged notifications
            // for the host.
            m_gbInput.UserResize += new System.EventHandler(m_gbInput_UserResize);
            m_gbImage.UserResize += new System.EventHandler(m_gbImage_UserResize);
            m_gbScope.UserResize += new System.EventHandler(m_gbScope_UserResize);
            m_gbInput.ExpandStateChanged += new ControlTAGroupBox.ExpandStateChangedHandler(m_gbInput_ExpandStateChanged);
            m_gbImage.ExpandStateChanged += new ControlTAGroupBox.ExpandStateChangedHandler(m_gbImage_ExpandStateChanged);
            m_gbScope.ExpandStateChanged += new ControlTAGroupBox.ExpandStateChangedHandler(m_gbScope_ExpandStateChanged);
            // Set sub-controls
            m_image.LocationClicked += new LocationClickedHandler(m_image_LocationClicked);
            // Both markers reuse the images of hidden picture boxes in the scope group, so the tip
            // and reference icons come from the designer resources; each marker starts at (0, 0)
            // until the meter thread or the ReferencePoint setter moves it.
            m_afmTipMarker = new PlotterMarker(0f, 0f, m_pbAfmTip.Image, m_pbAfmTip.Image);
            m_image.AddMarker(m_afmTipMarker);
            m_snomMarker = new PlotterMarker(0f, 0f, m_referenceTip.Image, m_referenceTip.Image);
            m_image.AddMarker(m_snomMarker);
            // Overrides the designer's true setting for DisplayAbsolutePosition on the image plot.
            m_image.DisplayAbsolutePosition = false;
            // Contrast and offset changes only recolor the map; they are wired here because the
            // designer hooks ValueUpdated only for the z-range box.
            m_tbContrast.ValueUpdated += new ValueUpdatedHandler(ContrastTextBox_ValueUpdated);
            m_tbOffset.ValueUpdated += new ValueUpdatedHandler(OffsetTextBox_ValueUpdated);

        }
        #endregion


        #region Realtime Event Handlers

        /// <summary>
        /// Handles the AcquisitionModeChanged event of the m_rtDirector control.
        /// </summary>
        /// <param name="mode">The mode.</param>
        public void m_rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // The reference marker is shown only in SNOM acquisition mode and hidden in every
            // other mode; its position is kept by ReferencePoint whether or not it is visible.
            if (mode == DirectorOfRealtimeManagement.AcqMode.SNOM)
                m_snomMarker.Visible = true;
            else
                m_snomMarker.Visible = false;
        }

        /// <summary>
        /// Handles the InitializeHardware event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_InitializeHardware()
        {
        }

        /// <summary>
        /// Handles the UpdateHardware event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_UpdateHardware()
        {
        }

        /// <summary>
        /// Handles the EnableControls event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_EnableControls()
        {
        }

        /// <summary>
        /// Handles the DisableControls event of the m_rtManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DisableControlsEventArgs"/> instance containing the event data.</param>
        private void m_rtManager_DisableControls(object sender, DisableControlsEventArgs e)
        {
        }

        /// <summary>
        /// Handles the ReferencePointChanged event of the m_rtManager control.
        /// </summary>
        /// <param name="point">The point.</param>
        private void m_rtManager_ReferencePointChanged(PlotVertex point)
        {
            // Assigning goes through the ReferencePoint setter, which moves the marker and raises
            // the manager's reference event again; if that event comes back here with the same
            // point, the coordinate comparison stops a second assignment.
            if (ReferencePoint.x != point.x && ReferencePoint.y != point.y)
            {
                ReferencePoint = point;
            }
        }

        /// <summary>
        /// Handles the InterleaveModeChanged event of the m_rtManager control.
        /// </summary>
        /// <param name="iMode">i mode.</param>
        private void m_rtManager_InterleaveModeChanged(InterleaveMode iMode)
        {
            // The old selection is taken before Clear drops it, so the same ScanLineDir can be
            // looked up in the list built for the new interleave mode.
            ScanLineDirection oldSelDirection = m_cbInputDirection.SelectedItem as ScanLineDirection;
            m_cbInputDirection.Items.Clear();
            m_cbInputDirection.Items.AddRange(Collections.GetScanLineDirections(iMode));

            // Selecting an item raises m_cbInputDirection_SelectedIndexChanged, which caches the
            // direction and writes it to the selected input; any exception from that chain is
            // swallowed here.
            try
            {
                bool directionIsChanged = false;
                if (oldSelDirection != null)
                {
                    foreach (ScanLineDirection direction in m_cbInputDirection.Items)
                    {
                        if (direction.Direction == oldSelDirection.Direction)
                        {
                            m_cbInputDirection.SelectedItem = direction;
                            directionIsChanged = true;
                            break;
                        }
                    }
                }
                // If the old direction is not offered for the new mode, or nothing was selected
                // before, the first entry is chosen; with an empty list nothing is selected.
                if (!directionIsChanged && m_cbInputDirection.Items.Count > 0)
                    m_cbInputDirection.SelectedIndex = 0;
            }
            catch
            {
                // Eat error
            }
        }

        /// <summary>
        /// Handles the ScanStartEvent event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_ScanStartEvent()
        {
        }

        /// <summary>
        /// Handles the ScanStopEvent event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_ScanStopEvent()
        {
            // Stopping the scan blanks both scope plots; the height map keeps its image until a
            // reset or a new geometry.
            m_plotScopeTrace.ClearData();
            m_plotScopeRetrace.ClearData();
        }

        /// <summary>
        /// Handles the ScanResetEvent event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_ScanResetEvent()
        {
            // Before the first ScanUpdateEvent there is no height map, so a reset at that point
            // does nothing.
            if (m_heightMap != null)
                m_heightMap.ClearData();
        }

        /// <summary>
        /// Handles the ScanUpdateEvent event of the m_rtManager control.
        /// </summary>
        /// <param name="scanRate">The scan rate.</param>
        /// <param name="resolutionX">The resolution X.</param>
        /// <param name="resolutionY">The resolution Y.</param>
        /// <param name="xMin">The x minimum.</param>
        /// <param name="xMax">The x maximum.</param>
        /// <param name="yMin">The y minimum.</param>
        /// <param name="yMax">The y maximum.</param>
        /// <param name="scanAngle">The scan angle.</param>
        private void m_rtManager_ScanUpdateEvent(double scanRate, int resolutionX, int resolutionY,
            double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            // Update if something changed
            m_resolutionChanged = (m_resX != resolutionX || m_resY != resolutionY);
            // Only a change of resolution, range or angle rebuilds the map; a new scanRate alone
            // is ignored. Example: a new yMax with an unchanged 256 by 256 resolution still enters
            // this branch.
            if (m_resolutionChanged ||
                m_xMin != xMin ||
                m_xMax != xMax ||
                m_yMin != yMin ||
                m_yMax != yMax ||
                m_scanAngle != scanAngle)
            {
                // The new geometry is stored before DoScanUpdate, which reads these fields to
                // compute the center offsets, the steps and the map size.
                m_resX = resolutionX;
                m_resY = resolutionY;
                m_xMin = xMin;
                m_xMax = xMax;
                m_yMin = yMin;
                m_yMax = yMax;
                m_scanAngle = scanAngle;

                // Forced to true whatever the comparison found, so DoScanUpdate always replaces
                // the image's height maps with the newly created map, not only when the resolution
                // changed.
                m_resolutionChanged = true;
                DoScanUpdate(); // Full update to make sure all related data are correct
            }
        }

        /// <summary>
        /// Handles the ScanRxLine event of the m_rtManager control.
        /// </summary>
        /// <param name="dataSignal">The data signal.</param>
        /// <param name="line">The line.</param>
        private void m_rtManager_ScanRxLine(string dataSignal, ScanLine line)
        {
            // Paint scope and active buffer only for included data signals
            if (String.Equals(dataSignal, DataSignal))
            {
                // Lines of other signals were dropped by the check above, so only the selected
                // channel is drawn; errors from ProcessScanLine are wrapped and rethrown to the
                // raiser of ScanRxLine rather than shown as a message.
                try
                {
                    ProcessScanLine(dataSignal, line);
                }
                catch (Exception ex)
                {
                    throw new Exception("AFM channel control: error processing scan line.", ex);
                }
            }
        }

        /// <summary>
        /// Handles the ScanPaint event of the m_rtManager control.
        /// </summary>
        private void m_rtManager_ScanPaint()
        {
            try
            {
                // Hidden panels skip both the image invalidation and the scope wake-up. The scope
                // thread plots whatever m_traceLine and m_retraceLine hold when it wakes, so
                // several lines received between two paints show only the latest one; drawing
                // errors are shown, not rethrown.
                if (this.Visible)
                {
                    m_image.Invalidate();
                    this.scanLineWaiting.Set();
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("AFM channel control: An unusual drawing error.", ex));
            }
        }

        /// <summary>
        /// Configurations the data channels changed.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                // Refresh channel list 
                string channelText = m_cbChannel.Text;
                // The channel text is kept because UpdateChannelOptions rebuilds the list from the
                // configuration; setting Text afterwards reselects the entry with the same display
                // text, and if that throws the first entry, the disabled channel, is chosen.
                UpdateChannelOptions();
                try
                {
                    m_cbChannel.Text = channelText;
                }
                catch
                {
                    m_cbChannel.SelectedIndex = 0;
                }
            }
            catch
            {
                // Eat exception
            }
        }
        #endregion


        #region UI Event Handlers

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbInput control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selInput = m_cbInput.SelectedItem as ToolScanChannel.InputObject; }
            catch { selInput = null; }

            // The selection is cached before the loading check so selInput stays in step with the
            // combo even while handling is suppressed; the as cast gives null for a plain string
            // item such as the designer's "1" to "8", and the implicit operator on InputObject
            // keeps null as null.
            if (loading)
                return;
            // Update visuals
            UpdateInput();
            // UpdateInput moves the event hooks and copies the new input's settings into the
            // controls, and UpdateColors then repaints the whole map from that input's buffer.
            UpdateColors();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbChannel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selDataChannel = m_cbChannel.SelectedItem as DataChannel; }
            catch { selDataChannel = DataChannel.DisabledChannel; }

            // After the loading check the chosen channel is written to the selected input, the
            // input list is rebuilt because each InputObject's text shows its input's channel, and
            // the map's data type and units follow the channel.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.DataChannel = DataChannel;

            // Update options
            UpdateInputOptions();
            // UpdateChannel sets the map's data type and calls UpdateChannelUnits, which reloads
            // scale, offset and axis units and recolors.
            UpdateChannel();
        
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbPalette control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbPalette_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selPalette = m_cbPalette.Text; }
            catch { selPalette = "invisible"; }

            // The palette name is the combo text, a file name without its four-character
            // extension; LoadPalette finds the matching file and sets it on the color bar before
            // the recolor.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.Palette = Palette;
            // Update visual
            LoadPalette(m_cbPalette.Text);
            UpdateColors();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbLineFit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbLineFit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selLineFitMethod = m_cbLineFit.SelectedItem as LineFitMethod; }
            catch { selLineFitMethod = new LineFitMethod(LineFitType.None, "None"); }

            // The fit is written to the input and the map recolored from the input's
            // LineFitImageBuffer; scan lines received later also use the new fit through
            // DoLineFit.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.LineFitMethod = LineFitMethod;
            // Update visual
            UpdateColors();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbInputDirection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbInputDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selDirection = m_cbInputDirection.SelectedItem as ScanLineDirection; }
            catch { selDirection = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace"); }

            // The direction decides which part of each received line ProcessScanLine reads and
            // whether the trace or the retrace array is drawn; the stored image is recolored at
            // once.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.Direction = Direction;
            // Update visual
            UpdateColors();
        }

        /// <summary>
        /// Handles the ValueUpdated event of the m_tbZRange control.
        /// </summary>
        private void m_tbZRange_ValueUpdated()
        {
            // Unlike the combo handlers there is no cached field: the z range is read straight
            // from the box wherever it is needed.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.ZRangeDataValue = ZRangeDataValue.Clone();

            // Update visual
            double maxMagnitude = m_tbZRange.Value / 2;
            // The z range is the full span of the color bar, centered on zero, in the box's own
            // metric and prefix: a value of 20 sets the bar from -10 to +10.
            m_colorBar.Axis.Min.Metric = m_tbZRange.Metric;
            m_colorBar.Axis.Min.Prefix = m_tbZRange.Prefix;
            m_colorBar.Axis.Min.Value = -maxMagnitude;
            m_colorBar.Axis.Max.Metric = m_tbZRange.Metric;
            m_colorBar.Axis.Max.Prefix = m_tbZRange.Prefix;
            m_colorBar.Axis.Max.Value = maxMagnitude;
            m_colorBar.Reset();

            UpdateColors();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_cbCaptureFit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_cbCaptureFit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cache the scan input
            try { selCaptureFitMethod = m_cbCaptureFit.SelectedItem as CaptureFitMethod; }
            catch { selCaptureFitMethod = new CaptureFitMethod(CaptureFitType.None, "None"); }

            // The capture fit is only stored on the input; nothing in this panel draws with it, so
            // there is no recolor.
            if (loading)
                return;
            // Update input settings
            if (Input != null)
                Input.CaptureFitMethod = CaptureFitMethod;
        }

        /// <summary>
        /// Contrasts the text box value updated.
        /// </summary>
        private void ContrastTextBox_ValueUpdated()
        {
            // Contrast and offset reach UpdateColors through ValueHecto, which hands both to the
            // color bar before any pixel is looked up, so changing either recolors the whole map.
            if (loading)
                return;
            // Update visual
            m_colorBar.Reset();
            UpdateColors();
        }

        /// <summary>
        /// Offsets the text box value updated.
        /// </summary>
        private void OffsetTextBox_ValueUpdated()
        {
            if (loading)
                return;
            // Update visual
            m_colorBar.Reset();
            UpdateColors();
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkShowAdvancedOptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkShowAdvancedOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text holds the state, so toggling reads it and writes the opposite; see
            // ShowAdvanced.
            ShowAdvanced = !ShowAdvanced;
        }

        /// <summary>
        /// Handles the DataChannelChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_DataChannelChanged(ControlPanelScanThumbnail sender, DataChannel value)
        {
            // Input change events update this panel only when they come from the selected input,
            // but the input list is rebuilt for any input because each entry's text includes its
            // channel.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                DataChannel = value;
            // Update options
            UpdateInputOptions();
        }

        /// <summary>
        /// Handles the ScanLineDirectionChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_ScanLineDirectionChanged(ControlPanelScanThumbnail sender, ScanLineDirection value)
        {
            // Setting Direction selects the matching combo entry, whose handler writes the value
            // back to the input; selecting the entry that is already selected raises no
            // SelectedIndexChanged, which ends the round trip.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                Direction = value;
            // No further action needed for direction change
        }

        /// <summary>
        /// Handles the ScanLineFitTypeChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_ScanLineFitTypeChanged(ControlPanelScanThumbnail sender, LineFitMethod value)
        {
            // Same pattern as the direction handler: select the matching entry, and only for the
            // selected input.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                LineFitMethod = value;
            // No further action needed for line fit change
        }

        /// <summary>
        /// Handles the CaptureFitTypeChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_CaptureFitTypeChanged(ControlPanelScanThumbnail sender, CaptureFitMethod value)
        {
            // Same pattern; the capture fit has no visual effect in this panel.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                CaptureFitMethod = value;
            // No further action needed for capture fit change
        }

        /// <summary>
        /// Handles the PaletteChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_PaletteChanged(ControlPanelScanThumbnail sender, string value)
        {
            // Palette names that are not in the list fall back to the first palette through the
            // Palette setter.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                Palette = value;
            // No further action needed for palette change
        }

        /// <summary>
        /// Handles the ZRangeChanged event of the input control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="value">The value.</param>
        private void input_ZRangeChanged(ControlPanelScanThumbnail sender, DataValue value)
        {
            // ZRangeDataValue stores a clone in the box; a null value throws inside that setter
            // and is shown as a message.
            if (loading)
                return;
            // Update settings
            if (sender == Input)
                ZRangeDataValue = value;
            // No further action needed for z-range change
        }

        /// <summary>
        /// Handles the Load event of the ToolScanChannel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ToolScanChannel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the ClientSizeChanged event of the ToolScanChannel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ToolScanChannel_ClientSizeChanged(object sender, EventArgs e)
        {
            // Lays out again for the new client size so the option tiles and the input group box
            // follow the width.
            tiledLayoutPanel1.PerformLayout();
            m_gbInput.PerformLayout();
        }

        /// <summary>
        /// Handles the UserResize event of the m_gbInput control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_gbInput_UserResize(object sender, EventArgs e)
        {
            // Nothing to do.
        }

        /// <summary>
        /// Handles the UserResize event of the m_gbImage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_gbImage_UserResize(object sender, EventArgs e)
        {
            if (m_gbScope.Expanded)
            {
                // The scope takes the height left under the image, at least 60: with Height 602,
                // image bottom 470 and the designer margins of 3, 3, 3 and 0, it gets 602 - 1 -
                // 470 - 9 = 122.
                m_gbScope.Height = Math.Max(60,
                    Height
                        - 1
                        - m_gbImage.Bottom
                        - m_gbImage.Margin.Bottom
                        - m_gbImage.Margin.Top
                        - m_gbScope.Margin.Top
                        - m_gbScope.Margin.Bottom);
            }
            // LayoutChanged carries the resulting heights so a host can pass them on, for example
            // to UpdateLayout of other panels.
            LayoutChangedNotify(m_gbImage.Height, m_gbScope.Height);
        }

        /// <summary>
        /// Handles the UserResize event of the m_gbScope control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_gbScope_UserResize(object sender, EventArgs e)
        {
            LayoutChangedNotify(m_gbImage.Height, m_gbScope.Height);
        }

        /// <summary>
        /// Handles the ExpandStateChanged event of the m_gbInput control.
        /// </summary>
        /// <param name="expanded">if set to <c>true</c> [expanded].</param>
        private void m_gbInput_ExpandStateChanged(bool expanded)
        {
            // Both visual-state notifications send the full current state of all three flags, not
            // just the box that changed.
            VisualStateChangedNotify();
        }

        /// <summary>
        /// Handles the ExpandStateChanged event of the m_gbImage control.
        /// </summary>
        /// <param name="expanded">if set to <c>true</c> [expanded].</param>
        private void m_gbImage_ExpandStateChanged(bool expanded)
        {
        }

        /// <summary>
        /// Handles the ExpandStateChanged event of the m_gbScope control.
        /// </summary>
        /// <param name="expanded">if set to <c>true</c> [expanded].</param>
        private void m_gbScope_ExpandStateChanged(bool expanded)
        {
            VisualStateChangedNotify();
        }

        /// <summary>
        /// Handles the SizeChanged event of the m_gbScope control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void m_gbScope_SizeChanged(object sender, EventArgs e)
        {
            // Layout is suspended so the move causes a single layout pass; finally resumes it even
            // if the calculation throws.
            this.SuspendLayout();
            try
            {
                // Keeps pictureBox1 at the right edge of the scope group: its left is the group
                // width minus its own width, its right margin and the group's right padding.
                pictureBox1.Location = new Point(
                    m_gbScope.Width - pictureBox1.Width - pictureBox1.Margin.Right - m_gbScope.Padding.Right,
                    pictureBox1.Location.Y);
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        #endregion

        /// <summary>
        /// Auto scale sets the z range to twice the largest absolute height in the current map
        /// data, so the symmetric color range just covers the data: heights from -3 to 5 give maxZ
        /// 5 and a range of 10. The box is disabled while checked; unchecking only re-enables it
        /// and keeps the value. Nothing happens without a map and a selected input, and Max and Min
        /// throw on an empty data array.
        /// </summary>
        private void m_chkAutoScale_CheckedChanged(object sender, EventArgs e)
        {
            if (m_heightMap != null && Input != null)
            {
                if (m_chkAutoScale.Checked)
                {
                    float maxZ = Math.Max(m_heightMap.Data.Max(), Math.Abs(m_heightMap.Data.Min()));
                    m_tbZRange.Value = maxZ * 2;
                    m_tbZRange.Enabled = false;
                }
                else
                {
                    m_tbZRange.Enabled = true;
                }
            }
        }

        #region Interactive Scan Control
        /// <summary>
        /// Turns a click on the unrotated image into scan coordinates by rotating it by the scan
        /// angle around the scan center (m_xOffset, m_yOffset), then either moves the tip there or
        /// sets the reference point, depending on the cursor type. The ReferencePoint setter and
        /// TickTipLocMeter use the inverse rotation, by the negative angle, to place markers, so
        /// the three must stay consistent.
        /// </summary>
        private void m_image_LocationClicked(float x, float y, float z)
        {
            try
            {
                // Protect against rounding issues when transforming to vertex for scan settings
                x = (float)(x - m_xOffset);
                // The point is shifted so the scan center becomes the origin before rotating; the
                // center is added back after the rotation.
                y = (float)(y - m_yOffset);

                // Calculate new location
                double radAngle = m_scanAngle * Math.PI / 180.0;
                // Worked example: angle 90 degrees and center (5, 5); a click at (6, 5) becomes
                // (1, 0) after the shift, rotates to (0, 1), and the tip goes to (5, 6).
                double newX = (x * Math.Cos(radAngle) - y * Math.Sin(radAngle)) + m_xOffset;
                double newY = (x * Math.Sin(radAngle) + y * Math.Cos(radAngle)) + m_yOffset;

                // Move tip to that location
                if (m_image.CursorType != PlotCursorType.SnomReferenceMoveDrag)
                {
                    // The move speed scales with the scan width: a ScanRate of 1 and a scan from 0
                    // to 10 give 1 * 2 * 10 = 20 for ScanMove.
                    double scanRate = m_rtManager.ScanRate * 2 * Math.Abs(m_xMax - m_xMin);
                    m_rtManager.ScanMove(newX, newY, scanRate);
                }
                else
                {
                    // In reference-drag mode no tip move is made; the setter places the reference
                    // marker and raises the manager's reference event.
                    ReferencePoint = new PlotVertex(
                        (float)newX,
                        (float)newY,
                        0);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("AFM channel control: Interpret location error.", ex));
            }
        }
        #endregion
        
        #region Public Properties

        /// <summary>
        /// Gets or sets the input channel.
        /// </summary>
        /// <value>The input.</value>
        public DataChannel DataChannel
        {
            get { return selDataChannel; }
            set
            {
                try
                {
                    // Channels are matched by DataSignal rather than by reference, so a channel
                    // held by an input or taken from an older list still finds its entry after the
                    // list is rebuilt; a null or unknown channel selects the first entry, which
                    // UpdateChannelOptions makes the disabled channel. The cached selDataChannel
                    // changes only through the combo's SelectedIndexChanged handler.
                    bool channelIsChanged = false;
                    if (value != null)
                    {
                        foreach (DataChannel channel in m_cbChannel.Items)
                        {
                            if (value.DataSignal == channel.DataSignal)
                            {
                                // Change input selection to new one
                                m_cbChannel.SelectedItem = channel;
                                channelIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!channelIsChanged && m_cbChannel.Items.Count > 0)
                        m_cbChannel.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the input channel signal.
        /// </summary>
        /// <value>The data signal.</value>
        public string DataSignal
        {
            get { return DataChannel.DataSignal; }
            set
            {
                try
                {
                    bool channelIsChanged = false;
                    // Same matching as DataChannel but by the signal string; a null, empty or
                    // whitespace signal selects the first entry.
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        foreach (DataChannel channel in m_cbChannel.Items)
                        {
                            if (value == channel.DataSignal)
                            {
                                // Change input selection to new one
                                m_cbChannel.SelectedItem = channel;
                                channelIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!channelIsChanged && m_cbChannel.Items.Count > 0)
                        m_cbChannel.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel signal error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the input channel direction.
        /// </summary>
        /// <value>The direction.</value>
        public ScanLineDirection Direction
        {
            get { return selDirection; }
            set
            {
                try
                {
                    // Matched by the ScanLineDir value rather than by reference, so a direction
                    // stored on an input selects the entry in the current list; an unknown
                    // direction selects the first entry.
                    bool directionIsChanged = false;
                    if (value != null)
                    {
                        foreach (ScanLineDirection direction in m_cbInputDirection.Items)
                        {
                            if (value.Direction == direction.Direction)
                            {
                                // Change input selection to new one
                                m_cbInputDirection.SelectedItem = direction;
                                directionIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!directionIsChanged && m_cbInputDirection.Items.Count > 0)
                        m_cbInputDirection.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel direction error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the input channel line fit.
        /// </summary>
        /// <value>The line fit method.</value>
        public LineFitMethod LineFitMethod
        {
            get { return selLineFitMethod; }
            set
            {
                try
                {
                    // Line fits are matched by their Type, and the first entry is the fallback.
                    bool lineFitMethodIsChanged = false;
                    if (value != null)
                    {
                        foreach (LineFitMethod method in m_cbLineFit.Items)
                        {
                            if (value.Type == method.Type)
                            {
                                // Change input selection to new one
                                m_cbLineFit.SelectedItem = method;
                                lineFitMethodIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!lineFitMethodIsChanged && m_cbLineFit.Items.Count > 0)
                        m_cbLineFit.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel line-fit error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the input channel capture fit.
        /// </summary>
        /// <value>The capture fit method.</value>
        public CaptureFitMethod CaptureFitMethod
        {
            get { return selCaptureFitMethod; }
            set
            {
                try
                {
                    // Capture fits are matched by their Type, and the first entry is the fallback.
                    bool captureFitMethodIsChanged = false;
                    if (value != null)
                    {
                        foreach (CaptureFitMethod method in m_cbCaptureFit.Items)
                        {
                            if (value.Type == method.Type)
                            {
                                // Change input selection to new one
                                m_cbCaptureFit.SelectedItem = method;
                                captureFitMethodIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!captureFitMethodIsChanged && m_cbCaptureFit.Items.Count > 0)
                        m_cbCaptureFit.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel capture-fit error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the input channel palette.
        /// </summary>
        /// <value>The palette.</value>
        public string Palette
        {
            get { return selPalette; }
            set
            {
                try
                {
                    // Palette names are compared as exact, case-sensitive strings against the
                    // names LoadPaletteOptions found; an unknown name selects the first name in
                    // the list.
                    bool paletteIsChanged = false;
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        foreach (string paletteItem in m_cbPalette.Items)
                        {
                            if (value == paletteItem)
                            {
                                // Change input selection to new one
                                m_cbPalette.SelectedItem = paletteItem;
                                paletteIsChanged = true;
                                break;
                            }
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!paletteIsChanged && m_cbPalette.Items.Count > 0)
                        m_cbPalette.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel palette error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the z-range.
        /// </summary>
        /// <value>The z range value.</value>
        public DataValue ZRangeDataValue
        {
            // Both directions go through Clone; a null value makes the setter throw, and the error
            // is shown as a message instead of being rethrown.
            get { return m_tbZRange.DataValue.Clone(); }
            set
            {
                try
                {
                    m_tbZRange.DataValue = value.Clone();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel z-range value error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the z-range.
        /// </summary>
        /// <value>The z range.</value>
        public double ZRange
        {
            // The raw number in the box, in its current prefix; UpdateColors and ProcessScanLine
            // convert it to no prefix before scaling colors.
            get { return m_tbZRange.Value; }
            set { m_tbZRange.Value = value; }
        }

        /// <summary>
        /// Gets the z-data array.
        /// </summary>
        /// <value>The active view buffer.</value>
        public float[] ActiveViewBuffer
        {
            get
            {
                // With no selected input an empty array is returned, never null.
                if (Input != null)
                    return Input.LineFitImageBuffer;
                return new float[] { };
            }
        }

        /// <summary>
        /// Gets the input scan line direction.
        /// </summary>
        /// <value>The scan line direction.</value>
        public ScanLineDir ScanLineDirection
        {
            get { return Direction.Direction; }
        }

        /// <summary>
        /// Gets the image control.
        /// </summary>
        /// <value>The image.</value>
        public PlotImageMap2D Image
        {
            get { return m_image; }
        }

        /// <summary>
        /// Gets or sets the reference point.
        /// </summary>
        /// <value>The reference point.</value>
        public PlotVertex ReferencePoint
        {
            get { return _referencePoint; }
            set
            {
                // The field is stored first because the lines below read it back through the
                // getter.
                _referencePoint = value;

                // Convert reference point vertex to screen point
                double tempX = ReferencePoint.x - m_xOffset;
                double tempY = ReferencePoint.y - m_yOffset;
                // Rotating by the negative angle undoes the rotation in m_image_LocationClicked:
                // with 90 degrees and center (5, 5), the point (5, 6) maps back to (6, 5) on the
                // image.
                double radAngle = -m_scanAngle * Math.PI / 180.0;
                double newX = (tempX * Math.Cos(radAngle) - tempY * Math.Sin(radAngle)) + m_xOffset;
                double newY = (tempX * Math.Sin(radAngle) + tempY * Math.Cos(radAngle)) + m_yOffset;
                m_image.MoveMarker(
                    m_snomMarker,
                    (float)newX,
                    (float)newY);

                // Notify change
                if (m_rtManager != null)
                {
                    // Before Initialize the manager is null and the change is not announced;
                    // afterwards every assignment is announced, including the one made from
                    // m_rtManager_ReferencePointChanged.
                    m_rtManager.RaiseReferencePointEvent(ReferencePoint);
                }               
            }
        }

        /// <summary>
        /// Gets or sets whether or not the panel allows input selection.
        /// </summary>
        /// <value><c>true</c> if [input select enabled]; otherwise, <c>false</c>.</value>
        public bool InputSelectEnabled
        {
            get { return _inputSelectEnabled; }
            set
            {
                _inputSelectEnabled = value;
                // Turning selection off pins the input to the view's own number and hides the
                // input row; turning it on only shows the row and keeps the current input.
                if (!value)
                    InputNum = m_viewNum;
                panelInput.Visible = value;
            }
        }

        #endregion			
			

        #region Settings Interface

        /// <summary>
        /// Gets or sets the selected input.
        /// </summary>
        /// <value>The input.</value>
        private ControlPanelScanThumbnail Input
        {
            get { return selInput; }
            set
            {
                // Inputs are matched by InputNum; the cast relies on every item being an
                // InputObject, which holds once UpdateInputOptions has replaced the designer's
                // placeholder strings. A null or unmatched input selects the first entry.
                bool inputIsChanged = false;
                if (value != null)
                {
                    for (int i = 0; i < m_cbInput.Items.Count; ++i)
                    {
                        // Try to select an input whose number is matching
                        if (value.InputNum == (m_cbInput.Items[i] as InputObject).Input.InputNum)
                        {
                            // Change input selection to new one
                            m_cbInput.SelectedItem = m_cbInput.Items[i];
                            inputIsChanged = true;
                            break;
                        }
                    }
                }
                // If there's a mismatch somewhere, choose the first
                if (!inputIsChanged && m_cbInput.Items.Count > 0)
                    m_cbInput.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Gets or sets the selected input number.
        /// </summary>
        /// <value>The input number.</value>
        private int InputNum
        {
            get
            {
                // -1 stands for no selected input.
                if (Input != null)
                    return Input.InputNum;
                return -1;
            }
            set
            {
                try
                {
                    // Try to select state manager with matching number
                    bool inputIsChanged = false;
                    // Selects by number; a number not found, such as -1, falls back to the first
                    // input. Placeholder string items make the foreach cast throw, which is caught
                    // and shown as a message.
                    foreach (InputObject input in m_cbInput.Items)
                    {
                        if (value == input.Input.InputNum)
                        {
                            // Change input selection to new one
                            m_cbInput.SelectedItem = input;
                            inputIsChanged = true;
                            break;
                        }
                    }
                    // If there's a mismatch somewhere, choose the first
                    if (!inputIsChanged && m_cbInput.Items.Count > 0)
                        m_cbInput.SelectedIndex = 0;
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(new Exception("AFM channel control: Input channel id error.", ex));
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag whether or not the extra controls are shown
        /// </summary>
        /// <value><c>true</c> if [show advanced]; otherwise, <c>false</c>.</value>
        private bool ShowAdvanced
        {
            // The visible link text is the state: text containing "less" means the advanced rows
            // are shown, and the designer starts with "...less".
            get { return lnkShowAdvancedOptions.Text.ToLower().Contains("less"); }
            set
            {
                // Only a real change relayouts and notifies, so setting the current value does
                // nothing.
                if (value != ShowAdvanced)
                {
                    lnkShowAdvancedOptions.Text = value ? "...less" : "more...";

                    // Layout is suspended from the outer container inward and resumed from the
                    // inner one outward, so hiding or showing five rows causes one reflow per
                    // container rather than one per row.
                    this.SuspendLayout();
                    tableLayoutPanel1.SuspendLayout();
                    m_gbInput.SuspendLayout();
                    tiledLayoutPanel1.SuspendLayout();

                    panelDirection.Visible = value;
                    panelLineFit.Visible = value;
                    panelCaptureFit.Visible = value;
                    panelContrastOffset.Visible = value;
                    panelAutoscale.Visible = value;

                    tiledLayoutPanel1.ResumeLayout(false);
                    tiledLayoutPanel1.PerformLayout();
                    m_gbInput.ResumeLayout(false);
                    m_gbInput.PerformLayout();
                    tableLayoutPanel1.ResumeLayout(false);
                    tableLayoutPanel1.PerformLayout();
                    this.ResumeLayout(false);
                    // Reported after layout so listeners see the final state of the panel.
                    VisualStateChangedNotify();
                }
            }
        }

        #endregion
      

        #region Initialization

        /// <summary>
        /// Initializes the specified director.
        /// </summary>
        /// <param name="rtDirector">The real-time director.</param>
        /// <param name="viewNum">The index of the view.</param>
        /// <param name="inputs">The input.</param>
        public void Initialize(DirectorOfRealtimeManagement rtDirector, int viewNum, ControlPanelScanThumbnail[] inputs)
        {
            // Initialize must run before LoadRTEvents, RegistryRestoreState or any scan event,
            // since it sets m_rtManager, fills the option lists and creates the meter thread that
            // LoadRTEvents starts.
            this.rtDirector = rtDirector;
            m_rtManager = this.rtDirector.AFM;
            m_viewNum = viewNum;
            // For viewNum 2 the group title reads "Imaging View 2".
            m_gbInput.Text = String.Format("Imaging View {0}", m_viewNum);
            this.inputs = inputs;

            // Fill all the combo boxes
            m_cbChannel.Items.Clear();
            m_cbInputDirection.Items.Clear();
            // The direction list depends on the manager's current interleave mode; later mode
            // changes rebuild it in m_rtManager_InterleaveModeChanged.
            m_cbInputDirection.Items.AddRange(Collections.GetScanLineDirections(m_rtManager.InterleaveMode));
            m_cbLineFit.Items.Clear();
            m_cbLineFit.Items.AddRange(Collections.LineFitTypes);
            m_cbCaptureFit.Items.Clear();
            m_cbCaptureFit.Items.AddRange(Collections.CaptureFitTypes);
            // Replaces the designer's placeholder inputs with wrappers for the given thumbnails;
            // an input is reselected only if one was selected before.
            UpdateInputOptions();
            // The disabled channel first, then every configured channel, with the previous channel
            // reselected by signal.
            UpdateChannelOptions();
            // Palette names come from the files in Program.PaletteFolder.
            LoadPaletteOptions();

            // Subscribe to data management events
            m_rtManager.InterleaveModeChanged += new Action<InterleaveMode>(m_rtManager_InterleaveModeChanged);
            // These two subscriptions are made here rather than in LoadRTEvents, and
            // UnloadRTEvents does not remove them, so they last as long as the panel.
            m_rtManager.ReferencePointChanged += new ReferencePointChangedHandler(m_rtManager_ReferencePointChanged);

            // Set up the meter thread
            m_meterThread = new System.Threading.Thread(this.MeterThread);
            // A background thread does not keep the process alive; the thread is only created here
            // and is started in LoadRTEvents when the hardware has a scan stage.
            m_meterThread.IsBackground = true;
            m_meterThread.Name = "Scan channel view meter";

            // The scope thread starts at once and waits for ScanPaint; InitializeUpdateThread
            // throws if the thread field is already set, and DisposeUpdateThread never clears it,
            // so Initialize can run only once per instance.
            InitializeUpdateThread();
        }

        /// <summary>
        /// Registry the save state.
        /// </summary>
        public void RegistrySaveState()
        {
            // State is kept per view under the current user, in the subkey ScannerViews\View{n}
            // below Program.RegKeyString; CreateSubKey opens the key or creates it.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
                String.Format("{0}\\ScannerViews\\View{1}", Program.RegKeyString, m_viewNum)))
            {
                // The saved input number is used on restore only when input selection is enabled.
                Program.RegSet(key, "Input", InputNum);
                Program.RegSet(key, "ShowAdvanced", ShowAdvanced);
                Program.RegSet(key, "InputsExpanded", m_gbInput.Expanded);
                Program.RegSet(key, "ScopeExpanded", m_gbScope.Expanded);
            }
        }

        /// <summary>
        /// Registries the restore state.
        /// </summary>
        public void RegistryRestoreState()
        {
            try
            {
                // The input list is rebuilt first so the saved number is matched against the
                // current thumbnails.
                UpdateInputOptions();
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(
                    String.Format("{0}\\ScannerViews\\View{1}", Program.RegKeyString, m_viewNum)))
                {
                    // With selection disabled the stored number is ignored and the view uses its
                    // own number; a missing value also defaults to the view number.
                    InputNum = InputSelectEnabled ? Program.RegGetInt(key, "Input", m_viewNum) : m_viewNum;
                    bool showAdvanced = Program.RegGetBool(key, "ShowAdvanced", ShowAdvanced);
                    // The current ShowAdvanced value is the default for all three flags when they
                    // are missing.
                    bool inputsExpanded = Program.RegGetBool(key, "InputsExpanded", ShowAdvanced);
                    bool scopeExpanded = Program.RegGetBool(key, "ScopeExpanded", ShowAdvanced);
                    // Applies the three flags in the order input group, advanced rows, scope.
                    UpdateVisualState(inputsExpanded, showAdvanced, scopeExpanded);
                }
            }
            catch
            {
                // Any failure, such as a registry error, still binds the view to the input with
                // its own number.
                InputNum = m_viewNum;
            }
        }

        /// <summary>
        /// Loads the rt events.
        /// </summary>
        public void LoadRTEvents()
        {
            // Subscribe to data management events
            m_rtManager.InitializeHardware += new InitializeHardwareHandler(m_rtManager_InitializeHardware);
            // Every handler added here is removed in UnloadRTEvents with a new delegate of the
            // same target and method, which delegate removal matches by equality.
            m_rtManager.UpdateHardware += new UpdateHardwareHandler(m_rtManager_UpdateHardware);
            m_rtManager.EnableControls += new EnableControlsHandler(m_rtManager_EnableControls);
            m_rtManager.DisableControls += new DisableControlsHandler(m_rtManager_DisableControls);
            m_rtManager.ScanStartEvent += new ScanStartHandler(m_rtManager_ScanStartEvent);
            m_rtManager.ScanStopEvent += new ScanStopHandler(m_rtManager_ScanStopEvent);
            m_rtManager.ScanResetEvent += new ScanResetHandler(m_rtManager_ScanResetEvent);
            // ScanUpdateEvent rebuilds the map, ScanRxLine fills it row by row, and ScanPaint
            // redraws the image and wakes the scope thread.
            m_rtManager.ScanUpdateEvent += new ScanUpdateHandler(m_rtManager_ScanUpdateEvent);
            m_rtManager.ScanRxLine += new ScanRxLineHandler(m_rtManager_ScanRxLine);
            m_rtManager.ScanPaint += new ScanPaintHandler(m_rtManager_ScanPaint);
            // A change to the configured channel list rebuilds the channel combo through
            // Config_DataChannelsChanged.
            ConfigFileDataChannels.DataChannelsChanged += new Action(Config_DataChannelsChanged);

            // Subscribe to channel events
            foreach (ControlPanelScanThumbnail input in inputs)
                input.DataChannelChanged += new Action<ControlPanelScanThumbnail, DataChannel>(input_DataChannelChanged);

            // Start the meter thread
            if (m_rtManager.Hardware.HasScanStage)
                m_meterThread.Start();
        }

        /// <summary>
        /// Unloads the rt events.
        /// </summary>
        public void UnloadRTEvents()
        {
            // Cleanup thread
            m_runMeter = false;
            // The meter loop checks m_runMeter between ticks, so clearing it lets the thread leave
            // after its current tick and sleep; if still alive after one second it is aborted and
            // given half a second. A thread never started, because there is no scan stage, is not
            // alive and is skipped.
            if (m_meterThread != null && m_meterThread.IsAlive &&
                !m_meterThread.Join(TimeSpan.FromSeconds(1)))
            {
                m_meterThread.Abort();
                Thread.Sleep(TimeSpan.FromSeconds(0.5));
            }

            // Unsubscribe to data management events
            m_rtManager.InitializeHardware -= new InitializeHardwareHandler(m_rtManager_InitializeHardware);
            m_rtManager.UpdateHardware -= new UpdateHardwareHandler(m_rtManager_UpdateHardware);
            m_rtManager.EnableControls -= new EnableControlsHandler(m_rtManager_EnableControls);
            m_rtManager.DisableControls -= new DisableControlsHandler(m_rtManager_DisableControls);
            m_rtManager.ScanStartEvent -= new ScanStartHandler(m_rtManager_ScanStartEvent);
            m_rtManager.ScanStopEvent -= new ScanStopHandler(m_rtManager_ScanStopEvent);
            m_rtManager.ScanResetEvent -= new ScanResetHandler(m_rtManager_ScanResetEvent);
            m_rtManager.ScanUpdateEvent -= new ScanUpdateHandler(m_rtManager_ScanUpdateEvent);
            m_rtManager.ScanRxLine -= new ScanRxLineHandler(m_rtManager_ScanRxLine);
            m_rtManager.ScanPaint -= new ScanPaintHandler(m_rtManager_ScanPaint);
            ConfigFileDataChannels.DataChannelsChanged -= new Action(Config_DataChannelsChanged);

            // Unsubscribe to channel events
            foreach(ControlPanelScanThumbnail input in inputs)
                input.DataChannelChanged -= new Action<ControlPanelScanThumbnail,DataChannel>(input_DataChannelChanged);

            // The scope thread is stopped last, after the ScanPaint handler that signals it has
            // been removed.
            DisposeUpdateThread();
        }


        /// <summary>
        /// Sets the cursor.
        /// </summary>
        /// <param name="cursorType">The cursor type.</param>
        public void SetCursor(Lorvovia.Plot.PlotCursorType cursorType)
        {
            // The cursor type also decides in m_image_LocationClicked whether a click moves the
            // tip or the reference point.
            m_image.CursorType = cursorType;
        }

        /// <summary>
        /// Resets the zoom pan.
        /// </summary>
        public void ResetZoomPan()
        {
            m_image.ResetZoomPan();
        }

        /// <summary>
        /// Updates the layout.
        /// </summary>
        /// <param name="imageHeight">Height of the image.</param>
        /// <param name="scopeHeight">Height of the scope.</param>
        public void UpdateLayout(int imageHeight, int scopeHeight)
        {
            // Only the scope height is applied, and only while the scope is expanded; imageHeight
            // is not used.
            if (m_gbScope.Expanded)
                m_gbScope.Height = scopeHeight;
        }

        /// <summary>
        /// Updates the state of the visual.
        /// </summary>
        /// <param name="inputExpanded">if set to <c>true</c> [input expanded].</param>
        /// <param name="showAdvanced">if set to <c>true</c> [show advanced].</param>
        /// <param name="scopeExpanded">if set to <c>true</c> [scope expanded].</param>
        public void UpdateVisualState(bool inputExpanded, bool showAdvanced, bool scopeExpanded)
        {
            // Expanding or collapsing may raise VisualStateChanged through the expand handlers,
            // and ShowAdvanced raises it only when the value changes.
            if (inputExpanded)
                m_gbInput.Expand();
            else
                m_gbInput.Collapse();

            ShowAdvanced = showAdvanced;

            if (scopeExpanded)
                m_gbScope.Expand();
            else
                m_gbScope.Collapse();
        }

        #endregion


        #region Management

        /// <summary>
        /// Loads the input events.
        /// </summary>
        /// <param name="input">The input.</param>
        private void LoadInputEvents(ControlPanelScanThumbnail input)
        {
            // Six change events keep this panel in step with the hooked input; UnloadInputEvents
            // removes the same six.
            input.DataChannelChanged += new Action<ControlPanelScanThumbnail, DataChannel>(input_DataChannelChanged);
            input.ScanLineDirectionChanged += new Action<ControlPanelScanThumbnail, ScanLineDirection>(input_ScanLineDirectionChanged);
            input.ScanLineFitTypeChanged += new Action<ControlPanelScanThumbnail, LineFitMethod>(input_ScanLineFitTypeChanged);
            input.CaptureFitTypeChanged += new Action<ControlPanelScanThumbnail, CaptureFitMethod>(input_CaptureFitTypeChanged);
            input.PaletteChanged += new Action<ControlPanelScanThumbnail, string>(input_PaletteChanged);
            input.ZRangeChanged += new Action<ControlPanelScanThumbnail, DataValue>(input_ZRangeChanged);
        }

        /// <summary>
        /// Unloads the input events.
        /// </summary>
        /// <param name="input">The input.</param>
        private void UnloadInputEvents(ControlPanelScanThumbnail input)
        {
            input.DataChannelChanged -= new Action<ControlPanelScanThumbnail, DataChannel>(input_DataChannelChanged);
            input.ScanLineDirectionChanged -= new Action<ControlPanelScanThumbnail, ScanLineDirection>(input_ScanLineDirectionChanged);
            input.ScanLineFitTypeChanged -= new Action<ControlPanelScanThumbnail, LineFitMethod>(input_ScanLineFitTypeChanged);
            input.CaptureFitTypeChanged -= new Action<ControlPanelScanThumbnail, CaptureFitMethod>(input_CaptureFitTypeChanged);
            input.PaletteChanged -= new Action<ControlPanelScanThumbnail, string >(input_PaletteChanged);
            input.ZRangeChanged -= new Action<ControlPanelScanThumbnail, DataValue>(input_ZRangeChanged);
        }

        /// <summary>
        /// Synchronizes to input.
        /// </summary>
        /// <param name="input">The input.</param>
        private void SyncToInput(ControlPanelScanThumbnail input)
        {
            if (input != null)
            {
                // Each setter selects the matching entry, whose SelectedIndexChanged handler
                // caches it and writes it to the input, which by now is already the selected one.
                DataChannel = input.DataChannel;
                Direction = input.Direction;
                LineFitMethod = input.LineFitMethod;
                CaptureFitMethod = input.CaptureFitMethod;
                Palette = input.Palette;
                ZRangeDataValue = input.ZRangeDataValue;
            }
        }

        #endregion


        #region Data Management

        /// <summary>
        /// Loads the palettes.
        /// </summary>
        private void LoadPaletteOptions()
        {
            // A missing palette folder leaves the list empty, so the Palette setter then selects
            // nothing.
            string path = Program.PaletteFolder;

            m_cbPalette.Items.Clear();
            if (Directory.Exists(path))
            {
                foreach (string fname in Directory.GetFiles(path))
                {
                    string lcname = fname.ToLower();
                    // Only image files are listed, matched case-insensitively by extension: png,
                    // jpg, bmp, gif and tif.
                    if (lcname.EndsWith(".png") || lcname.EndsWith(".jpg") ||
                        lcname.EndsWith(".bmp") || lcname.EndsWith(".gif") ||
                        lcname.EndsWith(".tif"))
                    {
                        string fileName = Program.FileName(fname);
                        // The last four characters of the name from Program.FileName are cut,
                        // removing a dot and a three-letter extension: "Rainbow.png" becomes
                        // "Rainbow"; names of four characters or fewer are skipped.
                        if (fileName.Length > 4)
                            m_cbPalette.Items.Add(fileName.Substring(0, fileName.Length - 4));
                    }
                }
            }
        }

        /// <summary>
        /// Loads the palette.
        /// </summary>
        /// <param name="palette">The palette.</param>
        private void LoadPalette(string palette)
        {
            // Load palettes
            string path = Program.PaletteFolder;
            // Every file in the folder is compared, whatever its extension, after cutting four
            // characters; if several match, the last one listed is used.
            if (Directory.Exists(path))
            {
                foreach (string fname in Directory.GetFiles(path))
                {
                    string name = Program.FileName(fname);
                    if (name.Length > 4)
                        name = name.Substring(0, name.Length - 4);
                    if (name == palette)
                        m_colorBar.PaletteFile = fname;
                }
            }
            
            // Updating the text may fire 
            try
            {
                // The combo text is set to the palette name; errors from that are shown, not
                // rethrown.
                m_cbPalette.Text = palette;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(new Exception("AFM channel control: Input channel load-palette error.", ex));
            }
        }

        /// <summary>
        /// Updates the input options.
        /// </summary>
        private void UpdateInputOptions()
        {
            // Remember the current input
            ControlPanelScanThumbnail input = Input;

            // Update the inputs
            m_cbInput.Items.Clear();
            // The selected input was taken before Clear, which drops the selection, and is
            // reselected by number afterwards; every thumbnail gets a fresh InputObject whose text
            // includes its current channel.
            foreach (ControlPanelScanThumbnail curInput in inputs)
                m_cbInput.Items.Add(new InputObject(curInput));

            // Re-select the input
            if (input != null)
                Input = input;
        }

        /// <summary>
        /// Updates the channel options.
        /// </summary>
        private void UpdateChannelOptions()
        {
            // Get current input
            DataChannel currentInput = DataChannel;

            // Add the disabled channel
            m_cbChannel.Items.Clear();
            // The disabled channel is always first, which makes it the fallback for every
            // DataChannel and DataSignal assignment that finds no match.
            DataChannel disabledChannel = DataChannel.DisabledChannel;
            m_cbChannel.Items.Add(disabledChannel);

            // Update available channels
            foreach (DataChannel channel in Lorvovia.Config.ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.Channels)
                m_cbChannel.Items.Add(channel);

            // Re-select current channel
            DataChannel = currentInput;
        }

        /// <summary>
        /// Updates the channel.
        /// </summary>
        private void UpdateChannel()
        {
            // The map's data type is the channel's signal string, the same string ScanRxLine
            // filters lines on.
            if (m_heightMap != null && DataChannel != null)
                m_heightMap.DataType = DataSignal;
            UpdateChannelUnits();
        }

        /// <summary>
        /// Updates the channel units.
        /// </summary>
        private void UpdateChannelUnits()
        {
            DataChannel channel = DataChannel;
            if (channel != null)
            {
                // Scale and offset are kept for DoMetricConvert, which turns each later sample
                // into value * scale + offset; lines already painted are not converted again.
                m_metricScale = channel.Scale;
                m_metricOffset = channel.Offset;
                Prefix prefix = channel.Prefix;
                Metric metric = channel.Metric;

                m_colorBar.Axis.Min.Prefix = prefix;
                m_colorBar.Axis.Min.Metric = metric;
                m_colorBar.Axis.Min.SignificantDigits = 4;
                m_colorBar.Axis.Min.ShowAllSigDigits = true;
                m_colorBar.Axis.Max.SignificantDigits = 4;
                m_colorBar.Axis.Max.ShowAllSigDigits = true;
                m_colorBar.Axis.Max.Prefix = prefix;
                m_colorBar.Axis.Max.Metric = metric;
                // The scope axis caption replaces the designer's "Volts (V)" with the channel's
                // label.
                m_scope.YAxes[0].Caption = channel.GetLabel(true);

                if (m_heightMap != null)
                {
                    m_heightMap.Units = metric;
                    m_heightMap.UnitPrefix = prefix;
                }
                // The color bar axis and the map are redrawn with the new units.
                m_colorBar.UpdateAxis(1.0f);
                UpdateColors();
            }
        }

        /// <summary>
        /// Updates the input.
        /// </summary>
        private void UpdateInput()
        {
            // The implicit operator turns the selected InputObject into its thumbnail; a string
            // item or no selection gives null.
            ControlPanelScanThumbnail input = m_cbInput.SelectedItem as ToolScanChannel.InputObject;
            // Hooks move only when the input really changes; reselecting the same input leaves its
            // events untouched.
            ControlPanelScanThumbnail lastHookedInput = hookedInput;
            // Update settings
            if (lastHookedInput != input)
            {
                // Remove channel listener
                if (lastHookedInput != null)
                {
                    // The old input is unhooked first so its later changes no longer reach this
                    // panel.
                    UnloadInputEvents(lastHookedInput);
                    hookedInput = null;
                }
                // Select new input
                if (input != null)
                {
                    // Settings are copied before hooking, so write-backs caused by the copy do not
                    // come back through the per-input handlers, except DataChannelChanged, which
                    // LoadRTEvents hooks for all inputs.
                    SyncToInput(input);
                    LoadInputEvents(input);
                    hookedInput = input;
                }
            }
        }

        /// <summary>
        /// Updates the colors.
        /// </summary>
        private void UpdateColors()
        {            
            // Contrast and offset go to the color bar first, so GetColor below already uses them.
            m_colorBar.UpdateColors(m_tbContrast.ValueHecto, m_tbOffset.ValueHecto);
            if (m_heightMap != null && Input != null)
            {
                float[] data = Input.LineFitImageBuffer;
                // A full recolor runs only when the input's buffer has exactly one value per map
                // cell; otherwise only the bar and the image are refreshed.
                if (data.Length == m_heightMap.Data.Length)
                {
                    // The z range is converted from the map's unit prefix to no prefix before it
                    // scales the buffer values.
                    double bufMetricRange = Lorvovia.Metric.DataValue.Convert(
                        m_tbZRange.Value, m_heightMap.UnitPrefix, Prefix.None);
                    double invZRange = 1 / bufMetricRange;
                    // The offset is normally half the range, because the z-range handler sets the
                    // bar minimum to minus half the range; only a non-negative minimum is used as
                    // the offset itself.
                    double offset = m_colorBar.Axis.Min.Value >= 0
                        ? m_colorBar.Axis.Min.Value : bufMetricRange / 2.0;

                    int count = data.Length;
                    Color[] colors = new Color[count];

                    for (int i = 0; i < count; ++i)
                    {
                        // Values map linearly onto 0 to 1 and are clamped: with a range of 20 and
                        // offset 10, -10 gives 0, 0 gives 0.5, and 15 gives 1.25, clamped to 1.
                        double normalized = invZRange * (data[i] + offset);
                        normalized = Math.Min(1, Math.Max(0, normalized));
                        colors[i] = m_colorBar.GetColor(normalized);
                    }
                    m_heightMap.UpdateColorBuffer(colors);
                }
            }
            // The image is reset in every case, including when no recolor ran.
            m_image.Reset();
        }

        #endregion


        #region Scan Interface Input

        /// <summary>
        /// Runs the tip location meter loop.
        /// </summary>
        private void MeterThread()
        {
            // Runs until UnloadRTEvents clears m_runMeter; each tick posts work to the UI thread
            // and then sleeps 30 ms, so there are at most about 33 ticks a second.
            while (m_runMeter)
            {
                try
                {
                    if (m_rtManager != null && m_rtManager.IsInitialized())
                    {
                        TickTipLocMeter();
                        Thread.Sleep(30);
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown only while the loop should still run, so an abort or a
                    // shutdown during teardown stays silent.
                    if (m_runMeter)
                        Program.ShowErrorMessage(ex);
                }
            }
        }

        /// <summary>
        /// Scans the update.
        /// </summary>
        private void DoScanUpdate()
        {
            // Refresh scan data setup
            m_xOffset = m_xMin + (m_xMax - m_xMin) * 0.5;
            // Offsets are the scan center, and steps split the span into resolution minus one
            // gaps: xMin 0, xMax 10 and resX 11 give xOffset 5 and xStep 1; with a resolution of 1
            // the divisor is zero and the step is infinite.
            m_yOffset = m_yMin + (m_yMax - m_yMin) * 0.5;
            float xStep = (float)(Math.Abs(m_xMax - m_xMin) / (m_resX - 1));
            float yStep = (float)(Math.Abs(m_yMax - m_yMin) / (m_resY - 1));

            // A new map is created on every geometry change, so data already painted is dropped;
            // its origin is the minimum corner of the scan.
            m_heightMap = m_plotFactory.CreateHeightMap(m_resX, m_resY, xStep, yStep, (float)m_xMin, (float)m_yMin);
            m_heightMap.DataType = DataSignal;
            m_heightMap.TargetsEnabled = false;
            // Yaw stays 0: the map is drawn unrotated, and the scan angle is applied only to click
            // and marker coordinates.
            m_heightMap.Yaw = 0;
            if (m_resolutionChanged)
            {
                DataChannel channel = DataChannel;
                if (channel != null)
                {
                    Prefix prefix = channel.Prefix;
                    Metric metric = channel.Metric;
                    m_heightMap.Units = metric;
                    m_heightMap.UnitPrefix = prefix;
                }
                // Afterwards the image holds only this map.
                m_image.ClearHeightMaps();
                m_image.HeightMaps.Add(m_heightMap);
            }
            m_image.ResetZoomPan();
        }
        /// <summary>
        /// Loop called to update the location meter
        /// </summary>
        private void TickTipLocMeter()
        {
            // Returns quietly while the image has no handle or is disposed, which covers ticks
            // before the panel is shown and after it closes.
            if (this.m_image == null || !this.m_image.Created || !this.m_image.IsHandleCreated || this.m_image.IsDisposed)
            {
                return;
            }

            // The helper caches the last visibility and returns early when it is unchanged, so a
            // steady state costs no cross-thread call; the cache is updated only after the marker
            // has taken the value.
            Action<bool> SetMarkerVisibility = delegate(bool vis)
                {
                    try
                    {
                        if (this.cachedMarkerVisibility != null && vis == cachedMarkerVisibility)
                        {
                            return;
                        }
                        // Before the marker has a handle nothing is changed or cached, so the next
                        // tick tries again.
                        if (this.m_afmTipMarker != null && this.m_afmTipMarker.IsHandleCreated)
                        {
                            if (this.m_afmTipMarker.InvokeRequired)
                            {
                                Exception objEx = null;
                                // Invoke blocks until the marker's thread has run the change; an
                                // exception raised there is carried out in objEx and rethrown
                                // here.
                                this.m_afmTipMarker.Invoke((Action)delegate
                                {
                                    try
                                    {
                                        this.m_afmTipMarker.Visible = vis;
                                        this.cachedMarkerVisibility = vis;
                                    }
                                    catch (Exception exEx)
                                    {
                                        objEx = exEx;
                                    }
                                });
                                if (objEx != null)
                                {
                                    throw objEx;
                                }
                            }
                            else
                            {
                                this.m_afmTipMarker.Visible = vis;
                                this.cachedMarkerVisibility = vis;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unable to set marker visibility.", ex);
                    }
                };

            // From the meter thread the method posts itself to the image's UI thread with
            // BeginInvoke.
            if (this.m_image.InvokeRequired)
            {
                // A new post is made only after the previous one completed, so ticks arriving
                // while the UI is busy are dropped rather than queued.
                if (this.tickTipLocAsyncResult == null || this.tickTipLocAsyncResult.IsCompleted)
                {
                    this.tickTipLocAsyncResult = this.m_image.BeginInvoke((Action)delegate
                    {
                        try
                        {
                            TickTipLocMeter();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(new Exception("Tip location meter error.", ex));
                        }
                    });
                }
            }
            else
            {
                try
                {
                    // Update tip location
                    if (this.m_rtManager.IsInitialized() && this.m_heightMap != null)
                    {
                        // Transform tip location to screen point
                        double tempX = this.m_rtManager.MeterScanXLoc - m_xOffset;
                        double tempY = this.m_rtManager.MeterScanYLoc - m_yOffset;
                        // Negative angle as in the ReferencePoint setter: the tip's scan
                        // coordinates become image coordinates.
                        double radAngle = -m_scanAngle * Math.PI / 180.0;
                        double newX = (tempX * Math.Cos(radAngle) - tempY * Math.Sin(radAngle)) + m_xOffset;
                        double newY = (tempX * Math.Sin(radAngle) + tempY * Math.Cos(radAngle)) + m_yOffset;

                        // If it is a scope mode, set x to max, else remain unchanged
                        if (this.m_rtManager.ScanState == ScannerState.Scope)
                        {
                            // In scope mode the marker is held at the right edge of the scan, x =
                            // m_xMax, and only its y follows the tip.
                            m_image.MoveMarker(
                                this.m_afmTipMarker,
                                (float)m_xMax,
                                (float)newY);
                        }
                        else
                        {
                            m_image.MoveMarker(
                                this.m_afmTipMarker,
                                (float)newX,
                                (float)newY);
                        }
                        // The tip marker is shown only while the manager is initialized and a map
                        // exists; otherwise it is hidden.
                        SetMarkerVisibility(true);

                        this.m_afmTipMarker.Invalidate();
                    }
                    else
                    {
                        SetMarkerVisibility(false);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("AFM channel control: Tip location meter error.", ex);
                }
            }
        }

        #endregion


        #region Scan Line Input

        /// <summary>
        /// Processes the scan line.
        /// </summary>
        /// <param name="dataSignal">The data signal.</param>
        /// <param name="line">The line.</param>
        private void ProcessScanLine(string dataSignal, ScanLine line)
        {
            // Analyze whether or not the line has been interleaved,
            // sort out the trace and retrace into separate arrays
            bool interleaved = line.interleaved;
            // A line holds trace and retrace halves, and an interleaved line holds a second pair
            // after them: 512 samples give 256 points per half, or 128 when interleaved.
            int halfLinePoints = 
                interleaved ? (line.data.Length / 4) : (line.data.Length / 2);
            // Interleave directions need interleaved data; a plain line under such a direction
            // gives zero-filled arrays.
            bool isInterleaveDir =
                ScanLineDir.InterleaveTrace == Direction.Direction || ScanLineDir.InterleaveRetrace == Direction.Direction;

            try
            {
                // Fewer than two samples, or four when interleaved, give zero points per half and
                // skip this block; the drawing step below still runs.
                if (halfLinePoints > 0)
                {
                    // Create new line arrays if the resolution changed
                    if (m_traceLine.Length != halfLinePoints)
                    {
                        // The arrays are reused between lines and replaced only when the half
                        // length changes; the scope thread clones them before plotting.
                        m_traceLine = new double[halfLinePoints];
                        m_retraceLine = new double[halfLinePoints];
                    }

                    // Scale, offset and line fit below run after either branch, so they also see
                    // zero-filled arrays.
                    if (isInterleaveDir && !interleaved)
                    {
                        for (int i = 0; i < halfLinePoints; ++i)
                        {
                            m_traceLine[i] = m_retraceLine[i] = 0;
                        }
                    }
                    else
                    {
                        // Standardize the direction of the trace and retrace data,
                        // and select based on trace/retrace selection
                        if (Direction.IsPrimary)
                        {
                            // The first half is read backwards so trace and retrace run the same
                            // way: with 4 points per half, trace[0] = data[3] through trace[3] =
                            // data[0], and retrace[i] = data[4 + i].
                            int localIndex = halfLinePoints;
                            for (int i = 0; i < halfLinePoints; i++)
                            {
                                m_traceLine[i] = line.data[localIndex - i - 1];
                                m_retraceLine[i] = line.data[localIndex + i];
                            }
                        }
                        else if (Direction.IsInterleave)
                        {
                            // Same pattern on the second pair: with 4 points per half, trace reads
                            // data[11] down to data[8] and retrace reads data[12] to data[15].
                            int localIndex = 3 * halfLinePoints;
                            for (int i = 0; i < halfLinePoints; i++)
                            {
                                m_traceLine[i] = line.data[localIndex - i - 1];
                                m_retraceLine[i] = line.data[localIndex + i];
                            }
                        }
                        else if (Direction.IsDifference)
                        {
                            // Difference subtracts the second pair from the first at matching
                            // positions after the same reordering: with 4 points per half,
                            // trace[0] = data[3] - data[11] and retrace[0] = data[4] - data[12].
                            int index1 = halfLinePoints;
                            int index2 = 3 * halfLinePoints;
                            for (int i = 0; i < halfLinePoints; i++)
                            {
                                m_traceLine[i] = line.data[index1 - i - 1] - line.data[index2 - i - 1];
                                m_retraceLine[i] = line.data[index1 + i] - line.data[index2 + i];
                            }
                        }
                        else
                        {
                            // A direction that is neither primary, interleave nor difference stops
                            // the line; the exception is wrapped below as a read error.
                            throw new ArgumentOutOfRangeException("The 'direction' setting is invalid.");
                        }
                    }

                    // Perform metric-base conversion
                    DoMetricConvert(m_traceLine, m_retraceLine);

                    // Perform line-based correction
                    DoLineFit(m_traceLine, m_retraceLine);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error reading scan line.", ex);
            }

            try
            {
                // Update image based on image resolution and z-range
                if (m_heightMap != null && halfLinePoints <= m_heightMap.Columns)
                {
                    int index = (line.index < m_resY) ? line.index : (2 * m_resY - 2 - line.index);
                    int startIndex = index * m_resX;
                    // Rows past the map are ignored, and the check above keeps a line wider than
                    // the map from being drawn.
                    if (index < m_heightMap.Rows)
                    {
                        // Manually update color map points
                        double pixelRange = Lorvovia.Metric.DataValue.Convert(m_tbZRange.Value, m_heightMap.UnitPrefix, Prefix.None);
                        double invZRange = 1 / pixelRange;
                        double offset = pixelRange / 2.0;

                        double[] bufferData;
                        try
                        {
                            // Trace-type directions draw the trace array and retrace-type
                            // directions the retrace array.
                            switch (Direction.Direction)
                            {
                                case ScanLineDir.PrimaryTrace:
                                case ScanLineDir.InterleaveTrace:
                                case ScanLineDir.DifferenceTrace:
                                    bufferData = m_traceLine;
                                    break;
                                case ScanLineDir.PrimaryRetrace:
                                case ScanLineDir.InterleaveRetrace:
                                case ScanLineDir.DifferenceRetrace:
                                    bufferData = m_retraceLine;
                                    break;
                                default:
                                    bufferData = m_traceLine;
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("'Direction' is invalid.", ex);
                        }

                        // Only this row's cells, from startIndex to startIndex plus the half
                        // length, are rewritten in the color array taken from the map.
                        Color[] colors = m_heightMap.GetColors();
                        for (int i = 0; i < halfLinePoints; ++i)
                        {
                            double normalized = invZRange * (bufferData[i] + offset);
                            normalized = Math.Min(1, Math.Max(0, normalized));
                            try
                            {
                                colors[startIndex + i] = m_colorBar.GetColor(normalized);
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("'GetColor' is invalid",ex);
                            }
                        }

                        // Post asyncronous color buffer update; exit if last request not complete
                        if (updateColorBufferAsyncResult == null || updateColorBufferAsyncResult.IsCompleted)
                        {
                            // The buffer update is posted to the UI thread, and a new post is made
                            // only when the previous one has completed, so a line arriving while a
                            // post is pending does not post its own update.
                            updateColorBufferAsyncResult = this.BeginInvoke((Action)delegate()
                            {
                                try
                                {
                                    m_heightMap.UpdateColorBuffer(colors);
                                }
                                catch (Exception ex)
                                {
                                    Program.ShowErrorMessage(new Exception("Error redrawing image.", ex));
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error drawing scan line.",ex);
            }

        }


        // Update thread management functions
        /// <summary>
        /// Initializes the update thread.
        /// </summary>
        /// <exception cref="System.Exception">Update thread already exists.</exception>
        private void InitializeUpdateThread()
        {
            // Start update thread
            if (scanLineUpdateThread != null)
            {
                // Only one scope thread per panel; see Initialize.
                throw new Exception("Update thread already exists.");
            }
            // The scope thread waits on the kill event and the scan-line event together; WaitAny
            // returns 1 for scanLineWaiting, which runs another plot, and 0 for killUpdateThread,
            // which ends the loop. As scanLineWaiting is an auto-reset event, several ScanPaint
            // signals before a wake give one plot.
            scanLineUpdateThread = new Thread(
                (ParameterizedThreadStart)delegate(object para)
                {
                    try
                    {
                        // Loops while data is updated
                        WaitHandle[] waitHandles = new WaitHandle[]{this.killUpdateThread, this.scanLineWaiting};
                        int failures = 0;
                        while(1 == WaitHandle.WaitAny(waitHandles))
                        {
                            try
                            {
                                Exception exObj = null;
                                // Invoke blocks until the UI thread has plotted clones of both
                                // arrays, taken on this thread, so ProcessScanLine can keep
                                // overwriting the originals.
                                this.Invoke((Action<double[],double[]>)delegate(double[] trace, double[] retrace)
                                {
                                    try
                                    {
                                        m_plotScopeTrace.PlotY(trace);
                                        m_plotScopeRetrace.PlotY(retrace);                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        exObj = ex;
                                    }
                                }, new object[]{m_traceLine.Clone(), m_retraceLine.Clone()});
                                // A plot error on the UI thread is carried back and rethrown here
                                // so it counts as a failure.
                                if (exObj != null)
                                {
                                    throw exObj;
                                }
                                failures = 0;
                            }
                            catch (Exception ex)
                            {
                                // Consecutive failures are counted and reset on success: the fifth
                                // in a row ends the thread with a message, and earlier ones wait
                                // 50 ms, less if kill is set, then re-signal scanLineWaiting to
                                // retry.
                                if (failures++ > 3)
                                {
                                    throw ex;
                                }
                                killUpdateThread.WaitOne(TimeSpan.FromMilliseconds(50));
                                scanLineWaiting.Set();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An abort from DisposeUpdateThread ends the thread without a message.
                        if (ex is ThreadAbortException)
                        {
                            return;
                        }
                        Program.ShowErrorMessage(ex, "Update Scan Line Error");
                    }
                });
            scanLineUpdateThread.IsBackground = true;
            scanLineUpdateThread.Start();
        }

        /// <summary>
        /// Disposes the update thread.
        /// </summary>
        private void DisposeUpdateThread()
        {
            try
            {
                // Shutdown thread activity
                killUpdateThread.Set();
                // Setting the kill event wakes the WaitAny; the thread gets one second to finish a
                // plot in progress before it is aborted and given half a second more.
                if (scanLineUpdateThread != null && scanLineUpdateThread.IsAlive)
                {
                    if (!scanLineUpdateThread.Join(TimeSpan.FromSeconds(1)))
                    {
                        scanLineUpdateThread.Abort();
                        Thread.Sleep(TimeSpan.FromSeconds(0.5));
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Update Thread Cleanup Error");
            }
        }

        
        // Sub functions 
        /// <summary>
        /// Does the metric convert.
        /// </summary>
        /// <param name="line">The line.</param>
        private void DoMetricConvert(ScanLine line)
        {
            // Apply conversion factor
            for (int i = 0; i < line.data.Length; ++i)
                line.data[i] = (float)(line.data[i] * m_metricScale + m_metricOffset);
        }

        /// <summary>
        /// Does the metric convert.
        /// </summary>
        /// <param name="traceData">The trace data.</param>
        /// <param name="retraceData">The retrace data.</param>
        private void DoMetricConvert(double[] traceData, double[] retraceData)
        {
            // Skip convert if factor equal to unity
            if (m_metricScale == 1.0 && m_metricOffset == 0.0)
                return;

            // Apply conversion factor
            int length = traceData.Length;
            // Each sample becomes value * scale + offset: with scale 2 and offset 0.5, 3 becomes
            // 6.5; the identity case, scale 1 and offset 0, returned early above. The trace length
            // drives the loop, so both arrays must be the same length.
            for (int i = 0; i < length; ++i)
            {
                traceData[i] = (double)(traceData[i] * m_metricScale + m_metricOffset);
                retraceData[i] = (double)(retraceData[i] * m_metricScale + m_metricOffset);
            }
        }

        /// <summary>
        /// Does the line fit.
        /// </summary>
        /// <param name="traceData">The trace data.</param>
        /// <param name="retraceData">The retrace data.</param>
        private void DoLineFit(double[] traceData, double[] retraceData)
        {
            // None leaves the data alone; Offset and Line correct trace and retrace separately,
            // LineCombined fits both together, and any other type leaves them unchanged.
            switch (LineFitMethod.Type)
            {
                case LineFitType.None:
                    break;
                case LineFitType.Offset:
                    AFMImageData.SubtractAverage(traceData);
                    AFMImageData.SubtractAverage(retraceData);
                    break;
                case LineFitType.Line:
                    AFMImageData.SubtractBestFitLine(traceData);
                    AFMImageData.SubtractBestFitLine(retraceData);
                    break;
                case LineFitType.LineCombined:
                    AFMImageData.SubtractBestFitLineCombined(traceData, retraceData, true, true);
                    break;
            }
        }
        #endregion


        #region Event Notification

        /// <summary>
        /// Layouts the changed notify.
        /// </summary>
        /// <param name="imageHeight">Height of the image.</param>
        /// <param name="scopeHeight">Height of the scope.</param>
        private void LayoutChangedNotify(int imageHeight, int scopeHeight)
        {
            // The delegate is copied before the null check, so a handler removed on another thread
            // between the check and the call cannot leave null to invoke.
            LayoutChangedHandler handler = this.LayoutChanged;
            if (handler != null)
                handler(this, imageHeight, scopeHeight);
        }

        /// <summary>
        /// Visuals the state changed notify.
        /// </summary>
        private void VisualStateChangedNotify()
        {
            // Reads the current state of all three flags for the notification.
            VisualStateChangedNotify(m_gbInput.Expanded, ShowAdvanced, m_gbScope.Expanded);
        }

        /// <summary>
        /// Visuals the state changed notify.
        /// </summary>
        /// <param name="inputExpanded">if set to <c>true</c> [input expanded].</param>
        /// <param name="showAdvanced">if set to <c>true</c> [show advanced].</param>
        /// <param name="scopeExpanded">if set to <c>true</c> [scope expanded].</param>
        private void VisualStateChangedNotify(bool inputExpanded, bool showAdvanced, bool scopeExpanded)
        {
            VisualStateChangedHandler handler = this.VisualStateChanged;
            if (handler != null)
                handler(this, inputExpanded, showAdvanced, scopeExpanded);
        }
        #endregion


        /// <summary>
        /// Disposes the designer components; threads and event subscriptions are released by
        /// UnloadRTEvents, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolScanChannel));
            Lorvovia.Metric.DataValue dataValue1 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit1 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit2 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue2 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit3 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit4 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataValue dataValue3 = new Lorvovia.Metric.DataValue();
            Lorvovia.Metric.DataUnit dataUnit5 = new Lorvovia.Metric.DataUnit();
            Lorvovia.Metric.DataUnit dataUnit6 = new Lorvovia.Metric.DataUnit();
            this.m_gbInput = new Lorvovia.Controls.ControlTAGroupBox();
            this.tiledLayoutPanel1 = new AnalysisStudio.Controls.TiledLayoutPanel();
            this.panelInput = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_cbInput = new System.Windows.Forms.ComboBox();
            this.panelChannel = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_cbChannel = new System.Windows.Forms.ComboBox();
            this.panelDirection = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.m_cbInputDirection = new System.Windows.Forms.ComboBox();
            this.panelLineFit = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.m_cbLineFit = new System.Windows.Forms.ComboBox();
            this.panelCaptureFit = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.m_cbCaptureFit = new System.Windows.Forms.ComboBox();
            this.panelPalette = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.m_cbPalette = new System.Windows.Forms.ComboBox();
            this.panelZRange = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.m_tbZRange = new Lorvovia.Metric.DataTextBox();
            this.panelContrastOffset = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tbOffset = new Lorvovia.Controls.DataTextPopupSliderBox();
            this.m_lblContrast = new System.Windows.Forms.Label();
            this.m_lblOffset = new System.Windows.Forms.Label();
            this.m_tbContrast = new Lorvovia.Controls.DataTextPopupSliderBox();
            this.lnkShowAdvancedOptions = new System.Windows.Forms.LinkLabel();
            this.m_gbImage = new Lorvovia.Controls.ControlTAGroupBox();
            this.m_colorBar = new Lorvovia.Plot2D.PlotColorBar2D();
            this.m_image = new Lorvovia.Plot2D.PlotImageMap2D();
            this.m_gbScope = new Lorvovia.Controls.ControlTAGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_pbAfmTip = new System.Windows.Forms.PictureBox();
            this.m_referenceTip = new System.Windows.Forms.PictureBox();
            this.m_scope = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.m_plotScopeTrace = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.m_plotScopeRetrace = new NationalInstruments.UI.WaveformPlot();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelAutoscale = new System.Windows.Forms.TableLayoutPanel();
            this.m_chkAutoScale = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.m_gbScope.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_referenceTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_scope)).BeginInit();
            this.m_gbInput.SuspendLayout();
            this.tiledLayoutPanel1.SuspendLayout();
            this.panelInput.SuspendLayout();
            this.panelChannel.SuspendLayout();
            this.panelDirection.SuspendLayout();
            this.panelLineFit.SuspendLayout();
            this.panelCaptureFit.SuspendLayout();
            this.panelPalette.SuspendLayout();
            this.panelZRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).BeginInit();
            this.panelContrastOffset.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbContrast)).BeginInit();
            this.m_gbImage.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbInput
            // 
            this.m_gbInput.AutoSize = true;
            this.m_gbInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_gbInput.CanCollapse = true;
            this.m_gbInput.CanResize = false;
            this.m_gbInput.CollapseWidth = 15;
            this.m_gbInput.Controls.Add(this.tiledLayoutPanel1);
            this.m_gbInput.Controls.Add(this.lnkShowAdvancedOptions);
            this.m_gbInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbInput.Expanded = true;
            this.m_gbInput.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.RightStatic;
            this.m_gbInput.FillColor = System.Drawing.Color.LightGray;
            this.m_gbInput.Location = new System.Drawing.Point(0, 0);
            this.m_gbInput.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_gbInput.MinimumExpandWidth = 20;
            this.m_gbInput.MinimumSize = new System.Drawing.Size(0, 15);
            this.m_gbInput.Name = "m_gbInput";
            this.m_gbInput.Size = new System.Drawing.Size(517, 115);
            this.m_gbInput.TabIndex = 301;
            this.m_gbInput.TabStop = false;
            this.m_gbInput.Text = "AFM View";
            // 
            // tiledLayoutPanel1
            // 
            this.tiledLayoutPanel1.AlignColumns = true;
            this.tiledLayoutPanel1.AlignRowEnds = true;
            this.tiledLayoutPanel1.AlignRowHeights = true;
            this.tiledLayoutPanel1.AutoSize = true;
            this.tiledLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tiledLayoutPanel1.BackColor = System.Drawing.Color.LightGray;
            this.tiledLayoutPanel1.Controls.Add(this.panelInput);
            this.tiledLayoutPanel1.Controls.Add(this.panelChannel);
            this.tiledLayoutPanel1.Controls.Add(this.panelDirection);
            this.tiledLayoutPanel1.Controls.Add(this.panelLineFit);
            this.tiledLayoutPanel1.Controls.Add(this.panelCaptureFit);
            this.tiledLayoutPanel1.Controls.Add(this.panelPalette);
            this.tiledLayoutPanel1.Controls.Add(this.panelZRange);
            this.tiledLayoutPanel1.Controls.Add(this.panelContrastOffset);
            this.tiledLayoutPanel1.Controls.Add(this.panelAutoscale);
            this.tiledLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tiledLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tiledLayoutPanel1.MinimumSize = new System.Drawing.Size(0, 48);
            this.tiledLayoutPanel1.Name = "tiledLayoutPanel1";
            this.tiledLayoutPanel1.Serpentine = false;
            this.tiledLayoutPanel1.Size = new System.Drawing.Size(511, 96);
            this.tiledLayoutPanel1.TabIndex = 28;
            // 
            // panelInput
            // 
            this.panelInput.AutoSize = true;
            this.panelInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelInput.ColumnCount = 2;
            this.panelInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelInput.Controls.Add(this.label3, 0, 0);
            this.panelInput.Controls.Add(this.m_cbInput, 1, 0);
            this.panelInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInput.Location = new System.Drawing.Point(0, 0);
            this.panelInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelInput.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelInput.Name = "panelInput";
            this.panelInput.RowCount = 1;
            this.panelInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelInput.Size = new System.Drawing.Size(252, 24);
            this.panelInput.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Input";
            // 
            // m_cbInput
            // 
            this.m_cbInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbInput.FormattingEnabled = true;
            this.m_cbInput.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.m_cbInput.Location = new System.Drawing.Point(78, 0);
            this.m_cbInput.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.m_cbInput.Name = "m_cbInput";
            this.m_cbInput.Size = new System.Drawing.Size(171, 21);
            this.m_cbInput.TabIndex = 18;
            this.m_cbInput.SelectedIndexChanged += new System.EventHandler(this.m_cbInput_SelectedIndexChanged);
            // 
            // panelChannel
            // 
            this.panelChannel.AutoSize = true;
            this.panelChannel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelChannel.ColumnCount = 2;
            this.panelChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelChannel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelChannel.Controls.Add(this.label4, 0, 0);
            this.panelChannel.Controls.Add(this.m_cbChannel, 1, 0);
            this.panelChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelChannel.Location = new System.Drawing.Point(252, 0);
            this.panelChannel.Margin = new System.Windows.Forms.Padding(0);
            this.panelChannel.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelChannel.Name = "panelChannel";
            this.panelChannel.RowCount = 1;
            this.panelChannel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelChannel.Size = new System.Drawing.Size(253, 24);
            this.panelChannel.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Channel";
            // 
            // m_cbChannel
            // 
            this.m_cbChannel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbChannel.FormattingEnabled = true;
            this.m_cbChannel.Location = new System.Drawing.Point(78, 0);
            this.m_cbChannel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbChannel.Name = "m_cbChannel";
            this.m_cbChannel.Size = new System.Drawing.Size(172, 21);
            this.m_cbChannel.TabIndex = 4;
            this.m_cbChannel.SelectedIndexChanged += new System.EventHandler(this.m_cbChannel_SelectedIndexChanged);
            // 
            // panelDirection
            // 
            this.panelDirection.AutoSize = true;
            this.panelDirection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDirection.ColumnCount = 2;
            this.panelDirection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelDirection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelDirection.Controls.Add(this.label6, 0, 0);
            this.panelDirection.Controls.Add(this.m_cbInputDirection, 1, 0);
            this.panelDirection.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDirection.Location = new System.Drawing.Point(0, 24);
            this.panelDirection.Margin = new System.Windows.Forms.Padding(0);
            this.panelDirection.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelDirection.Name = "panelDirection";
            this.panelDirection.RowCount = 1;
            this.panelDirection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelDirection.Size = new System.Drawing.Size(252, 24);
            this.panelDirection.TabIndex = 30;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(3, 3);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Direction";
            // 
            // m_cbInputDirection
            // 
            this.m_cbInputDirection.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbInputDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbInputDirection.FormattingEnabled = true;
            this.m_cbInputDirection.Items.AddRange(new object[] {
            "Trace (blue)",
            "Retrace (red)"});
            this.m_cbInputDirection.Location = new System.Drawing.Point(78, 0);
            this.m_cbInputDirection.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbInputDirection.Name = "m_cbInputDirection";
            this.m_cbInputDirection.Size = new System.Drawing.Size(171, 21);
            this.m_cbInputDirection.TabIndex = 13;
            this.m_cbInputDirection.SelectedIndexChanged += new System.EventHandler(this.m_cbInputDirection_SelectedIndexChanged);
            // 
            // panelLineFit
            // 
            this.panelLineFit.AutoSize = true;
            this.panelLineFit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelLineFit.ColumnCount = 2;
            this.panelLineFit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelLineFit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineFit.Controls.Add(this.label7, 0, 0);
            this.panelLineFit.Controls.Add(this.m_cbLineFit, 1, 0);
            this.panelLineFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLineFit.Location = new System.Drawing.Point(252, 24);
            this.panelLineFit.Margin = new System.Windows.Forms.Padding(0);
            this.panelLineFit.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelLineFit.Name = "panelLineFit";
            this.panelLineFit.RowCount = 1;
            this.panelLineFit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelLineFit.Size = new System.Drawing.Size(253, 24);
            this.panelLineFit.TabIndex = 31;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(3, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Line fit";
            // 
            // m_cbLineFit
            // 
            this.m_cbLineFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbLineFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLineFit.FormattingEnabled = true;
            this.m_cbLineFit.Items.AddRange(new object[] {
            "None",
            "Offset",
            "Line",
            "Line Combined"});
            this.m_cbLineFit.Location = new System.Drawing.Point(78, 0);
            this.m_cbLineFit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbLineFit.Name = "m_cbLineFit";
            this.m_cbLineFit.Size = new System.Drawing.Size(172, 21);
            this.m_cbLineFit.TabIndex = 8;
            this.m_cbLineFit.SelectedIndexChanged += new System.EventHandler(this.m_cbLineFit_SelectedIndexChanged);
            // 
            // panelCaptureFit
            // 
            this.panelCaptureFit.AutoSize = true;
            this.panelCaptureFit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCaptureFit.ColumnCount = 2;
            this.panelCaptureFit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelCaptureFit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelCaptureFit.Controls.Add(this.label8, 0, 0);
            this.panelCaptureFit.Controls.Add(this.m_cbCaptureFit, 1, 0);
            this.panelCaptureFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaptureFit.Location = new System.Drawing.Point(0, 48);
            this.panelCaptureFit.Margin = new System.Windows.Forms.Padding(0);
            this.panelCaptureFit.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelCaptureFit.Name = "panelCaptureFit";
            this.panelCaptureFit.RowCount = 1;
            this.panelCaptureFit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelCaptureFit.Size = new System.Drawing.Size(252, 24);
            this.panelCaptureFit.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(3, 3);
            this.label8.Margin = new System.Windows.Forms.Padding(3);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label8.Size = new System.Drawing.Size(61, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Capture fit";
            // 
            // m_cbCaptureFit
            // 
            this.m_cbCaptureFit.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbCaptureFit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbCaptureFit.FormattingEnabled = true;
            this.m_cbCaptureFit.Items.AddRange(new object[] {
            "None",
            "Offset",
            "Plane Fit",
            "Line Fit"});
            this.m_cbCaptureFit.Location = new System.Drawing.Point(78, 0);
            this.m_cbCaptureFit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbCaptureFit.Name = "m_cbCaptureFit";
            this.m_cbCaptureFit.Size = new System.Drawing.Size(171, 21);
            this.m_cbCaptureFit.TabIndex = 15;
            this.m_cbCaptureFit.SelectedIndexChanged += new System.EventHandler(this.m_cbCaptureFit_SelectedIndexChanged);
            // 
            // panelPalette
            // 
            this.panelPalette.AutoSize = true;
            this.panelPalette.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPalette.ColumnCount = 2;
            this.panelPalette.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelPalette.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelPalette.Controls.Add(this.label5, 0, 0);
            this.panelPalette.Controls.Add(this.m_cbPalette, 1, 0);
            this.panelPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPalette.Location = new System.Drawing.Point(252, 48);
            this.panelPalette.Margin = new System.Windows.Forms.Padding(0);
            this.panelPalette.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelPalette.Name = "panelPalette";
            this.panelPalette.RowCount = 1;
            this.panelPalette.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelPalette.Size = new System.Drawing.Size(253, 24);
            this.panelPalette.TabIndex = 29;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Palette";
            // 
            // m_cbPalette
            // 
            this.m_cbPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_cbPalette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPalette.FormattingEnabled = true;
            this.m_cbPalette.Items.AddRange(new object[] {
            "Disabled"});
            this.m_cbPalette.Location = new System.Drawing.Point(78, 0);
            this.m_cbPalette.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_cbPalette.Name = "m_cbPalette";
            this.m_cbPalette.Size = new System.Drawing.Size(172, 21);
            this.m_cbPalette.TabIndex = 6;
            this.m_cbPalette.SelectedIndexChanged += new System.EventHandler(this.m_cbPalette_SelectedIndexChanged);
            // 
            // panelZRange
            // 
            this.panelZRange.AutoSize = true;
            this.panelZRange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelZRange.ColumnCount = 2;
            this.panelZRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelZRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelZRange.Controls.Add(this.label9, 0, 0);
            this.panelZRange.Controls.Add(this.m_tbZRange, 1, 0);
            this.panelZRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelZRange.Location = new System.Drawing.Point(0, 72);
            this.panelZRange.Margin = new System.Windows.Forms.Padding(0);
            this.panelZRange.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelZRange.Name = "panelZRange";
            this.panelZRange.RowCount = 1;
            this.panelZRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelZRange.Size = new System.Drawing.Size(252, 24);
            this.panelZRange.TabIndex = 32;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Margin = new System.Windows.Forms.Padding(3);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "Z range";
            // 
            // m_tbZRange
            // 
            dataUnit1.Metric = Lorvovia.Metric.Metric.None;
            dataUnit1.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 20D;
            dataValue1.RangeMin = 0.001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 4;
            dataUnit2.Metric = Lorvovia.Metric.Metric.Distance;
            dataUnit2.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 20D;
            this.m_tbZRange.DataValue = dataValue1;
            this.m_tbZRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tbZRange.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.LowerUpperLimits;
            this.m_tbZRange.IncrementMin = 0D;
            this.m_tbZRange.IncrementPercent = 1D;
            this.m_tbZRange.Location = new System.Drawing.Point(78, 0);
            this.m_tbZRange.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.m_tbZRange.Name = "m_tbZRange";
            this.m_tbZRange.PrefixRange = null;
            this.m_tbZRange.Size = new System.Drawing.Size(171, 20);
            this.m_tbZRange.TabIndex = 12;
            this.m_tbZRange.ValueUpdated += new Lorvovia.Metric.ValueUpdatedHandler(this.m_tbZRange_ValueUpdated);
            // 
            // panelContrastOffset
            // 
            this.panelContrastOffset.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelContrastOffset.BackColor = System.Drawing.Color.Transparent;
            this.panelContrastOffset.ColumnCount = 1;
            this.panelContrastOffset.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelContrastOffset.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.panelContrastOffset.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelContrastOffset.Location = new System.Drawing.Point(252, 72);
            this.panelContrastOffset.Margin = new System.Windows.Forms.Padding(0);
            this.panelContrastOffset.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelContrastOffset.Name = "panelContrastOffset";
            this.panelContrastOffset.RowCount = 1;
            this.panelContrastOffset.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelContrastOffset.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelContrastOffset.Size = new System.Drawing.Size(253, 24);
            this.panelContrastOffset.TabIndex = 33;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.m_tbOffset, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lblContrast, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lblOffset, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_tbContrast, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(76, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(174, 20);
            this.tableLayoutPanel4.TabIndex = 18;
            // 
            // m_tbOffset
            // 
            this.m_tbOffset.BackColor = System.Drawing.Color.White;
            dataUnit3.Metric = Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 100D;
            dataValue2.RangeMin = 0D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 1;
            dataUnit4.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit4.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 50D;
            this.m_tbOffset.DataValue = dataValue2;
            this.m_tbOffset.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.LowerUpperLimits;
            this.m_tbOffset.IncrementMin = 0D;
            this.m_tbOffset.IncrementPercent = 1D;
            this.m_tbOffset.Location = new System.Drawing.Point(129, 0);
            this.m_tbOffset.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbOffset.Name = "m_tbOffset";
            this.m_tbOffset.PrefixRange = null;
            this.m_tbOffset.Size = new System.Drawing.Size(45, 20);
            this.m_tbOffset.TabIndex = 0;
            // 
            // m_lblContrast
            // 
            this.m_lblContrast.AutoSize = true;
            this.m_lblContrast.BackColor = System.Drawing.Color.Transparent;
            this.m_lblContrast.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblContrast.Location = new System.Drawing.Point(3, 0);
            this.m_lblContrast.Name = "m_lblContrast";
            this.m_lblContrast.Size = new System.Drawing.Size(41, 12);
            this.m_lblContrast.TabIndex = 16;
            this.m_lblContrast.Text = "Contrast";
            // 
            // m_lblOffset
            // 
            this.m_lblOffset.AutoSize = true;
            this.m_lblOffset.BackColor = System.Drawing.Color.Transparent;
            this.m_lblOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOffset.Location = new System.Drawing.Point(95, 0);
            this.m_lblOffset.Name = "m_lblOffset";
            this.m_lblOffset.Size = new System.Drawing.Size(31, 12);
            this.m_lblOffset.TabIndex = 18;
            this.m_lblOffset.Text = "Offset";
            // 
            // m_tbContrast
            // 
            this.m_tbContrast.BackColor = System.Drawing.Color.White;
            dataUnit5.Metric = Lorvovia.Metric.Metric.None;
            dataUnit5.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 100D;
            dataValue3.RangeMin = 0D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 1;
            dataUnit6.Metric = Lorvovia.Metric.Metric.Percent;
            dataUnit6.Prefix = Lorvovia.Metric.Prefix.None;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 50D;
            this.m_tbContrast.DataValue = dataValue3;
            this.m_tbContrast.IncrementBehavior = Lorvovia.Metric.DataTextBox.IncrementType.LowerUpperLimits;
            this.m_tbContrast.IncrementMin = 0D;
            this.m_tbContrast.IncrementPercent = 1D;
            this.m_tbContrast.Location = new System.Drawing.Point(47, 0);
            this.m_tbContrast.Margin = new System.Windows.Forms.Padding(0);
            this.m_tbContrast.Name = "m_tbContrast";
            this.m_tbContrast.PrefixRange = null;
            this.m_tbContrast.Size = new System.Drawing.Size(45, 20);
            this.m_tbContrast.TabIndex = 0;
            // 
            // lnkShowAdvancedOptions
            // 
            this.lnkShowAdvancedOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkShowAdvancedOptions.AutoSize = true;
            this.lnkShowAdvancedOptions.BackColor = System.Drawing.Color.Transparent;
            this.lnkShowAdvancedOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkShowAdvancedOptions.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.lnkShowAdvancedOptions.Location = new System.Drawing.Point(473, 0);
            this.lnkShowAdvancedOptions.Margin = new System.Windows.Forms.Padding(3);
            this.lnkShowAdvancedOptions.Name = "lnkShowAdvancedOptions";
            this.lnkShowAdvancedOptions.Size = new System.Drawing.Size(31, 12);
            this.lnkShowAdvancedOptions.TabIndex = 28;
            this.lnkShowAdvancedOptions.TabStop = true;
            this.lnkShowAdvancedOptions.Text = "...less";
            this.lnkShowAdvancedOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowAdvancedOptions_LinkClicked);
            // 
            // m_gbImage
            // 
            this.m_gbImage.CanCollapse = false;
            this.m_gbImage.CanResize = true;
            this.m_gbImage.CollapseWidth = 15;
            this.m_gbImage.Controls.Add(this.m_colorBar);
            this.m_gbImage.Controls.Add(this.m_image);
            this.m_gbImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbImage.Expanded = true;
            this.m_gbImage.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.RightStatic;
            this.m_gbImage.FillColor = System.Drawing.Color.LightGray;
            this.m_gbImage.Location = new System.Drawing.Point(0, 121);
            this.m_gbImage.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.m_gbImage.MinimumExpandWidth = 20;
            this.m_gbImage.Name = "m_gbImage";
            this.m_gbImage.Size = new System.Drawing.Size(517, 355);
            this.m_gbImage.TabIndex = 302;
            this.m_gbImage.TabStop = false;
            // 
            // m_colorBar
            // 
            this.m_colorBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_colorBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_colorBar.HasBorder = false;
            this.m_colorBar.Location = new System.Drawing.Point(451, 6);
            this.m_colorBar.Name = "m_colorBar";
            this.m_colorBar.Orientation = Lorvovia.Plot.PlotColorBar.ColorBarOrientation.Vertical;
            this.m_colorBar.ShowTicks = true;
            this.m_colorBar.Size = new System.Drawing.Size(60, 343);
            this.m_colorBar.TabIndex = 1;
            // 
            // m_image
            // 
            this.m_image.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_image.AxisUseVertexUnits = true;
            this.m_image.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_image.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_image.CursorType = Lorvovia.Plot.PlotCursorType.LocationCursor;
            this.m_image.DisplayAbsolutePosition = true;
            this.m_image.DisplayAngle = 0;
            this.m_image.HasBorder = false;
            this.m_image.HeightMapMode = Lorvovia.Plot2D.HeightMapDisplayMode.Color;
            this.m_image.InputEnabled = true;
            this.m_image.Location = new System.Drawing.Point(6, 6);
            this.m_image.Name = "m_image";
            this.m_image.PrimaryHeightMapDataType = "";
            this.m_image.Size = new System.Drawing.Size(439, 343);
            this.m_image.TabIndex = 0;
            this.m_image.ZMax = 1F;
            this.m_image.ZMin = 0F;
            this.m_image.ZoomValue = 1F;
            // 
            // m_gbScope
            // 
            this.m_gbScope.CanCollapse = true;
            this.m_gbScope.CanResize = false;
            this.m_gbScope.CollapseWidth = 15;
            this.m_gbScope.Controls.Add(this.pictureBox1);
            this.m_gbScope.Controls.Add(this.m_pbAfmTip);
            this.m_gbScope.Controls.Add(this.m_referenceTip);
            this.m_gbScope.Controls.Add(this.m_scope);
            this.m_gbScope.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_gbScope.Expanded = true;
            this.m_gbScope.ExpandMode = Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.RightStatic;
            this.m_gbScope.FillColor = System.Drawing.Color.LightGray;
            this.m_gbScope.Location = new System.Drawing.Point(0, 482);
            this.m_gbScope.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.m_gbScope.MaximumSize = new System.Drawing.Size(0, 300);
            this.m_gbScope.MinimumExpandWidth = 20;
            this.m_gbScope.MinimumSize = new System.Drawing.Size(0, 15);
            this.m_gbScope.Name = "m_gbScope";
            this.m_gbScope.Size = new System.Drawing.Size(517, 120);
            this.m_gbScope.TabIndex = 303;
            this.m_gbScope.TabStop = false;
            this.m_gbScope.Text = "Scope";
            this.m_gbScope.SizeChanged += new System.EventHandler(this.m_gbScope_SizeChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(415, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(95, 11);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // m_pbAfmTip
            // 
            this.m_pbAfmTip.Image = ((System.Drawing.Image)(resources.GetObject("m_pbAfmTip.Image")));
            this.m_pbAfmTip.Location = new System.Drawing.Point(59, 0);
            this.m_pbAfmTip.Name = "m_pbAfmTip";
            this.m_pbAfmTip.Size = new System.Drawing.Size(16, 16);
            this.m_pbAfmTip.TabIndex = 15;
            this.m_pbAfmTip.TabStop = false;
            this.m_pbAfmTip.Visible = false;
            // 
            // m_referenceTip
            // 
            this.m_referenceTip.Image = global::AnalysisStudio.Properties.Resources.ReferenceScreen;
            this.m_referenceTip.Location = new System.Drawing.Point(59, 0);
            this.m_referenceTip.Name = "m_referenceTip";
            this.m_referenceTip.Size = new System.Drawing.Size(16, 16);
            this.m_referenceTip.TabIndex = 15;
            this.m_referenceTip.TabStop = false;
            this.m_referenceTip.Visible = false;
            // 
            // m_scope
            // 
            this.m_scope.BackColor = System.Drawing.Color.Transparent;
            this.m_scope.Border = NationalInstruments.UI.Border.None;
            this.m_scope.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_scope.Location = new System.Drawing.Point(3, 16);
            this.m_scope.Name = "m_scope";
            this.m_scope.PlotAreaColor = System.Drawing.Color.White;
            this.m_scope.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.m_plotScopeTrace,
            this.m_plotScopeRetrace});
            this.m_scope.Size = new System.Drawing.Size(511, 101);
            this.m_scope.TabIndex = 0;
            this.m_scope.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.m_scope.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            // 
            // m_plotScopeTrace
            // 
            this.m_plotScopeTrace.HistoryCapacity = 8192;
            this.m_plotScopeTrace.LineColor = System.Drawing.Color.DodgerBlue;
            this.m_plotScopeTrace.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_plotScopeTrace.XAxis = this.xAxis1;
            this.m_plotScopeTrace.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Visible = false;
            // 
            // yAxis1
            // 
            this.yAxis1.Caption = "Volts (V)";
            // 
            // m_plotScopeRetrace
            // 
            this.m_plotScopeRetrace.LineColor = System.Drawing.Color.Tomato;
            this.m_plotScopeRetrace.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.m_plotScopeRetrace.XAxis = this.xAxis1;
            this.m_plotScopeRetrace.YAxis = this.yAxis1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_gbInput, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbImage, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gbScope, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(517, 602);
            this.tableLayoutPanel1.TabIndex = 304;
            // 
            // panelAutoscale
            // 
            this.panelAutoscale.AutoSize = true;
            this.panelAutoscale.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelAutoscale.ColumnCount = 2;
            this.panelAutoscale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.panelAutoscale.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelAutoscale.Controls.Add(this.label10, 0, 0);
            this.panelAutoscale.Controls.Add(this.m_chkAutoScale, 1, 0);
            this.panelAutoscale.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAutoscale.Location = new System.Drawing.Point(0, 0);
            this.panelAutoscale.Margin = new System.Windows.Forms.Padding(0);
            this.panelAutoscale.MinimumSize = new System.Drawing.Size(200, 0);
            this.panelAutoscale.Name = "panelAutoscale";
            this.panelAutoscale.RowCount = 1;
            this.panelAutoscale.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelAutoscale.Size = new System.Drawing.Size(252, 24);
            this.panelAutoscale.TabIndex = 27;
            this.panelAutoscale.Visible = false;
            // 
            // m_chkAutoScale
            // 
            this.m_chkAutoScale.AutoSize = true;
            this.m_chkAutoScale.Location = new System.Drawing.Point(9, 19);
            this.m_chkAutoScale.Name = "m_chkAutoScale";
            this.m_chkAutoScale.Size = new System.Drawing.Size(65, 17);
            this.m_chkAutoScale.TabIndex = 24;
            this.m_chkAutoScale.UseVisualStyleBackColor = true;
            this.m_chkAutoScale.CheckedChanged += new System.EventHandler(this.m_chkAutoScale_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 3);
            this.label10.Margin = new System.Windows.Forms.Padding(3);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Autoscale";
            // 
            // ToolScanChannel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(255, 360);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ToolScanChannel";
            this.Size = new System.Drawing.Size(517, 602);
            this.Load += new System.EventHandler(this.ToolScanChannel_Load);
            this.ClientSizeChanged += new System.EventHandler(this.ToolScanChannel_ClientSizeChanged);
            this.m_gbScope.ResumeLayout(false);
            this.m_gbScope.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbAfmTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_referenceTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_scope)).EndInit();
            this.m_gbInput.ResumeLayout(false);
            this.m_gbInput.PerformLayout();
            this.tiledLayoutPanel1.ResumeLayout(false);
            this.tiledLayoutPanel1.PerformLayout();
            this.panelInput.ResumeLayout(false);
            this.panelInput.PerformLayout();
            this.panelChannel.ResumeLayout(false);
            this.panelChannel.PerformLayout();
            this.panelDirection.ResumeLayout(false);
            this.panelDirection.PerformLayout();
            this.panelLineFit.ResumeLayout(false);
            this.panelLineFit.PerformLayout();
            this.panelCaptureFit.ResumeLayout(false);
            this.panelCaptureFit.PerformLayout();
            this.panelPalette.ResumeLayout(false);
            this.panelPalette.PerformLayout();
            this.panelZRange.ResumeLayout(false);
            this.panelZRange.PerformLayout();
            this.panelAutoscale.ResumeLayout(false);
            this.panelAutoscale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZRange)).EndInit();
            this.panelContrastOffset.ResumeLayout(false);
            this.panelContrastOffset.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbContrast)).EndInit();
            this.m_gbImage.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region Designer Fields

        /// <summary>
        /// Container for designer components, disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Group box for the option rows; Initialize sets its title to the view number.
        /// </summary>
        private Lorvovia.Controls.ControlTAGroupBox m_gbInput;
        /// <summary>
        /// Holds the disabled channel followed by the configured channels; the choice is cached in
        /// selDataChannel.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbChannel;
        /// <summary>
        /// Palette names from the palette folder; LoadPaletteOptions replaces the designer's
        /// "Disabled" entry.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbPalette;
        /// <summary>
        /// Resizable group holding the image and the color bar; its user resizes set the scope
        /// height.
        /// </summary>
        private Lorvovia.Controls.ControlTAGroupBox m_gbImage;
        private Lorvovia.Controls.ControlTAGroupBox m_gbScope;
        /// <summary>
        /// Its palette file, contrast, offset and axis limits decide every pixel color through
        /// GetColor.
        /// </summary>
        private Lorvovia.Plot2D.PlotColorBar2D m_colorBar;
        /// <summary>
        /// Image plot holding the single height map, the tip marker and the reference marker.
        /// </summary>
        private Lorvovia.Plot2D.PlotImageMap2D m_image;
        /// <summary>
        /// Scope graph for the latest trace and retrace; UpdateChannelUnits sets its first y-axis
        /// caption.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.WaveformGraph m_scope;
        /// <summary>
        /// Trace plot, drawn in blue with a history capacity of 8192.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot m_plotScopeTrace;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        /// <summary>
        /// Retrace plot, drawn in tomato red; both plots are fed by the scope thread and cleared
        /// when the scan stops.
        /// </summary>
        private NationalInstruments.UI.WaveformPlot m_plotScopeRetrace;
        /// <summary>
        /// Initialize replaces the designer items with Collections.LineFitTypes.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbLineFit;
        /// <summary>
        /// Full z span of the color range; designer default 20, limits 0.001 to 20, Distance units
        /// with no prefix.
        /// </summary>
        private Lorvovia.Metric.DataTextBox m_tbZRange;
        /// <summary>
        /// Initialize and interleave mode changes replace the designer items.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbInputDirection;
        /// <summary>
        /// Hidden picture box used only as the image source of the tip marker.
        /// </summary>
        private System.Windows.Forms.PictureBox m_pbAfmTip;
        /// <summary>
        /// Hidden picture box used only as the image source of the reference marker.
        /// </summary>
        private System.Windows.Forms.PictureBox m_referenceTip;
        private System.Windows.Forms.Label m_lblContrast;
        /// <summary>
        /// Contrast in percent, 0 to 100, default 50.
        /// </summary>
        private Lorvovia.Controls.DataTextPopupSliderBox m_tbContrast;
        private System.Windows.Forms.Label m_lblOffset;
        /// <summary>
        /// Offset in percent, 0 to 100, default 50.
        /// </summary>
        private Lorvovia.Controls.DataTextPopupSliderBox m_tbOffset;
        /// <summary>
        /// Initialize replaces the designer items with Collections.CaptureFitTypes.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbCaptureFit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The designer items "1" to "8" are placeholders that UpdateInputOptions replaces with
        /// InputObject wrappers.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbInput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Its text is the advanced-options state read by ShowAdvanced.
        /// </summary>
        private System.Windows.Forms.LinkLabel lnkShowAdvancedOptions;
        private AnalysisStudio.Controls.TiledLayoutPanel tiledLayoutPanel1;
        /// <summary>
        /// Input row, hidden when InputSelectEnabled is false.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel panelInput;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel panelChannel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel panelPalette;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel panelDirection;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel panelLineFit;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel panelCaptureFit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel panelZRange;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TableLayoutPanel panelContrastOffset;
        /// <summary>
        /// Kept at the right edge of the scope group by m_gbScope_SizeChanged.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Hidden in the designer and shown or hidden with the other advanced rows.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel panelAutoscale;
        private System.Windows.Forms.CheckBox m_chkAutoScale;
        private System.Windows.Forms.Label label10;

        #endregion


        #region Data Structures

        /// <summary>
        /// Data structure to allow user disabling of input item
        /// </summary>
        private class InputObject
        {
            /// <summary>
            /// The wrapped
            /// </summary>
            private ControlPanelScanThumbnail wrapped;
            /// <summary>
            /// Initializes a new instance of the <see cref="InputObject"/> class.
            /// </summary>
            /// <param name="obj">The object.</param>
            public InputObject(ControlPanelScanThumbnail obj)
            {
                // The wrapper holds only the thumbnail, so the combo can show a title with its
                // channel while the selection still yields the thumbnail.
                this.wrapped = obj;
            }
            /// <summary>
            /// Returns a <see cref="System.String" /> that represents this instance.
            /// </summary>
            /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
            public override string ToString()
            {
                // The text is built on each call from the thumbnail's title and current channel,
                // which is why a channel change rebuilds the input list.
                return String.Format("{0} : {1}", this.wrapped.TitleText, this.wrapped.DataChannel);
            }
            /// <summary>
            /// Gets the input.
            /// </summary>
            /// <value>The input.</value>
            public ControlPanelScanThumbnail Input
            {
                get 
                {
                    return this.wrapped;
                }
            }
            /// <summary>
            /// Performs an implicit conversion from <see cref="InputObject"/> to <see cref="ControlPanelScanThumbnail"/>.
            /// </summary>
            /// <param name="obj">The object.</param>
            /// <returns>The result of the conversion.</returns>
            public static implicit operator ControlPanelScanThumbnail(InputObject obj)
            {
                // Lets a combo item cast with as be assigned straight to a thumbnail; null stays
                // null.
                if (obj != null)
                    return obj.Input;
                return null;
            }
        }
        #endregion
    }
}
