/*
 * Runs one live scan input: a channel drop-down, a settings popup and a thumbnail that fills with
 * scan lines from the real-time AFM manager. Settings such as direction, line fit, capture fit,
 * palette and z-range are stored in the popup control. This control's properties read and write
 * through to it, and its handlers copy changes into the thumbnail and re-raise them as this
 * control's own events. Initialize must run before LoadRTEvents, and LoadRTEvents and
 * UnloadRTEvents go in pairs. RegistrySaveState and RegistryRestoreState keep the settings per
 * input number, and SuspendEventNotification keeps outgoing events quiet during a restore and
 * while a handler runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Lorvovia.Data;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelScanThumbnail : UserControl
    {
        #region PRIVATE MEMBERS
        /// <summary>
        /// Set only by Initialize. Until then it and rtManager are null, so UpdateChannel and
        /// UpdateViewSettings do nothing, while LoadRTEvents, XDrift and YDrift would throw.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        private ManagerRealTimeAFM rtManager;
        /// <summary>
        /// The popup that hosts inputControls. The button click shows it above and to the left of
        /// the configure button.
        /// </summary>
        private PopupControl.Popup inputControlsPopup;
        /// <summary>
        /// Holds the live setting values. Most public properties here are pass-throughs to it, so a
        /// value set before Initialize is kept but raises no event from this control.
        /// </summary>
        private AFMInputPopupControl inputControls;
        /// <summary>
        /// Stays 1 until Initialize. It picks both the "Input n" title and the registry subkey
        /// "Input{n}", so two panels with the same number share saved settings.
        /// </summary>
        private int inputNum = 1;
        private bool loading = false;
        /// <summary>
        /// Set while an outgoing event handler runs and during RegistryRestoreState. While it is
        /// true every Notify method returns early, and so does the combo's SelectedIndexChanged
        /// handler.
        /// </summary>
        private bool SuspendEventNotification = false;
        /// <summary>
        /// Every value from here to scanAngle is a cache of the last ScanUpdateEvent. All are zero
        /// until the first one arrives.
        /// </summary>
        private double scanRate;
        private int resolutionX;
        private int resolutionY;
        private double xMin;
        private double xMax;
        private double yMin;
        private double yMax;
        private double scanAngle;
        #endregion

        #region CONSTRUCTOR AND INITIALIZATION
        public ControlPanelScanThumbnail()
        {
            InitializeComponent();

            // The popup's control is created first because LoadDataChannels, the last step, reads
            // this.DataChannel through inputControls.
            this.inputControlsPopup = new PopupControl.Popup(this.inputControls = new AFMInputPopupControl(this));
            // Follows the system combo-box animation setting. With animation the popup slides up
            // when shown and down when hidden; without it, both animations are off.
            if (SystemInformation.IsComboBoxAnimationEnabled)
            {
                this.inputControlsPopup.ShowingAnimation = PopupControl.PopupAnimations.Slide | PopupControl.PopupAnimations.BottomToTop;
                this.inputControlsPopup.HidingAnimation = PopupControl.PopupAnimations.Slide | PopupControl.PopupAnimations.TopToBottom;
            }
            else
            {
                this.inputControlsPopup.ShowingAnimation = this.inputControlsPopup.HidingAnimation = PopupControl.PopupAnimations.None;
            }

            LoadDataChannels();
        }
        #endregion

        #region GUI INPUT EVENTS
        // input controls value changed events 
        // global named events
        public event Action<ControlPanelScanThumbnail, DataChannel> DataChannelChanged;
        /// <summary>
        /// Each event is raised by a matching Notify method below, only after the new value has
        /// been applied to the thumbnail or the cached settings.
        /// </summary>
        public event Action<ControlPanelScanThumbnail, ScanLineDirection> ScanLineDirectionChanged;
        public event Action<ControlPanelScanThumbnail, LineFitMethod> ScanLineFitTypeChanged;
        public event Action<ControlPanelScanThumbnail, CaptureFitMethod> CaptureFitTypeChanged;
        public event Action<ControlPanelScanThumbnail, string> PaletteChanged;
        public event Action<ControlPanelScanThumbnail, Lorvovia.Metric.DataValue> ZRangeChanged;
        public event Action<ControlPanelScanThumbnail, bool> ExpandStateChanged;

        /// <summary>
        /// Copies the delegate before testing it for null, then sets SuspendEventNotification
        /// around the call. A subscriber that writes a setting back into this control cannot cause
        /// a second, nested notification. The finally block clears the flag even if a subscriber
        /// throws.
        /// </summary>
        private void DataChannelChangedNotify(DataChannel value)
        {
            var h = DataChannelChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same pattern as DataChannelChangedNotify: skipped with no subscribers or while
        /// suspended, and guarded against re-entry.
        /// </summary>
        private void ScanLineDirectionChangedNotify(ScanLineDirection value)
        {
            var h = ScanLineDirectionChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same re-entry guard as the other Notify methods.
        /// </summary>
        private void ScanLineFitTypeChangedNotify(LineFitMethod value)
        {
            var h = ScanLineFitTypeChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same re-entry guard as the other Notify methods.
        /// </summary>
        private void CaptureFitTypeChangedNotify(CaptureFitMethod value)
        {
            var h = CaptureFitTypeChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same re-entry guard as the other Notify methods.
        /// </summary>
        private void PaletteChangedNotify(string value)
        {
            var h = PaletteChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same re-entry guard as the other Notify methods.
        /// </summary>
        private void ZRangeChangedNotify(Lorvovia.Metric.DataValue value)
        {
            var h = ZRangeChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }
        /// <summary>
        /// Same re-entry guard as the other Notify methods. It runs when the group box is expanded
        /// or collapsed.
        /// </summary>
        private void ExpandStateChangedNotify(bool value)
        {
            var h = ExpandStateChanged;
            if (h == null) return;
            if (this.SuspendEventNotification) return;
            try
            {
                this.SuspendEventNotification = true;
                h(this, value);
            }
            finally
            {
                this.SuspendEventNotification = false;
            }
        }

        // trickle values down from top level controls to internal cache
        // else event notification should be sent
        void inputControls_DataChannelChanged(DataChannel obj)
        {
            // Keeps the drop-down in step with a channel chosen in the popup. Items are matched by
            // DataSignal string, not by reference, so a channel object rebuilt by LoadDataChannels
            // still matches. Setting SelectedItem can raise m_cbChannel_SelectedIndexChanged
            // unless SuspendEventNotification is set.
            if (this.loading) return;
            bool selected = false;
            if (obj != null)
            {
                foreach (DataChannel o in this.m_cbChannel.Items)
                {
                    if (obj.DataSignal == o.DataSignal)
                    {
                        this.m_cbChannel.SelectedItem = o;
                        selected = true;
                        break;
                    }
                }
            }
            // A null or unknown channel falls back to index 0, which LoadDataChannels always fills
            // with the disabled channel.
            if (!selected)
            {
                if (m_cbChannel.Items.Count > 0) m_cbChannel.SelectedIndex = 0;
            }
            DataChannelChangedNotify(obj);
        }
        void inputControls_ScanLineDirectionChanged(ScanLineDirection obj)
        {
            if (this.loading) return;
            // The thumbnail is given the new direction before subscribers hear of it, so they see
            // a thumbnail that already matches.
            this.thumbnailControl.ScanLineDir = obj.Direction;
            ScanLineDirectionChangedNotify(obj);
        }
        void inputControls_ScanLineFitTypeChanged(LineFitMethod obj)
        {
            if (this.loading) return;
            // The fit type is applied to the thumbnail before subscribers are notified.
            this.thumbnailControl.LineFitMethod = obj.Type;
            ScanLineFitTypeChangedNotify(obj);
        }
        void inputControls_CaptureFitTypeChanged(CaptureFitMethod obj)
        {
            if (this.loading) return;
            // Capture fit is not applied to the thumbnail. It is only read when
            // CaptureFitImageBuffer is requested.
            CaptureFitTypeChangedNotify(obj);
        }
        void inputControls_PaletteChanged(string obj)
        {
            if (this.loading) return;
            // Reloads the palette file for the new name, then passes the current settings to the
            // manager's cache before notifying subscribers.
            this.UpdatePalette();
            UpdateViewSettings();
            PaletteChangedNotify(obj);
        }
        void inputControls_ZRangeChanged(Lorvovia.Metric.DataValue obj)
        {
            if (this.loading) return;
            // Recomputes the thumbnail's symmetric data range from the new ZRange, then caches
            // settings and notifies.
            UpdateZRange();
            UpdateViewSettings();
            ZRangeChangedNotify(obj);
        }

        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            // The offset of (button width, button height) with AboveLeft anchors the popup at the
            // button's lower-right corner, opening upward and to the left.
            this.inputControlsPopup.Show(
                (sender as Button),
                new Point(this.buttonConfigure.Width, this.buttonConfigure.Height),
                ToolStripDropDownDirection.AboveLeft);
        }
        #endregion

        #region OTHER GUI CONTROL EVENTS
        /// <summary>
        /// Runs on user selection. It pushes the channel to the popup, then UpdateChannel loads
        /// that channel's defaults or cached settings. UpdateChannel must come first because the
        /// later steps read popup values it may have replaced. Old image data is cleared because it
        /// belongs to the previous channel, and UpdateThumbnail either resizes for the new channel
        /// or shows the resource image.
        /// </summary>
        private void m_cbChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.loading) return;
            if (this.SuspendEventNotification) return;
            this.inputControls.DataChannel = m_cbChannel.SelectedItem as DataChannel;
            UpdateChannel();
            UpdateZRange();
            UpdateViewSettings();
            this.thumbnailControl.ClearData();
            UpdateThumbnail();
        }

        private void ControlPanelScanThumbnail_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region REAL TIME MANAGER EVENTS
        /// <summary>
        /// After a hardware initialise or update, the channel defaults and z-range are reloaded,
        /// since the manager's per-channel settings may now differ.
        /// </summary>
        void rtManager_InitializeHardware()
        {
            UpdateChannel();
            UpdateZRange();
        }
        void rtManager_UpdateHardware()
        {
            UpdateChannel();
            UpdateZRange();
        }

        /// <summary>
        /// Engaging starts fresh data: the image is cleared and resized from the cached scan
        /// geometry.
        /// </summary>
        void rtManager_Engaged()
        {
            this.thumbnailControl.ClearData();
            UpdateThumbnail();
        }
        void rtManager_ScanResetEvent()
        {
            this.thumbnailControl.ClearData();
            UpdateThumbnail();
        }
        // when a new scan is started we need to update our image size
        void rtManager_ScanUpdateEvent(double scanRate, int resolutionX, int resolutionY, double xMin, double xMax, double yMin, double yMax, double scanAngle)
        {
            this.scanRate = scanRate;
            if (this.resolutionX != resolutionX ||
                this.resolutionY != resolutionY ||
                this.xMin != xMin ||
                this.xMax != xMax ||
                this.yMin != yMin ||
                this.yMax != yMax ||
                this.scanAngle != scanAngle)
            {
                this.resolutionX = resolutionX;
                this.resolutionY = resolutionY;
                this.xMin = xMin;
                this.xMax = xMax;
                this.yMin = yMin;
                this.yMax = yMax;
                this.scanAngle = scanAngle;
                UpdateThumbnail();
            }
        }
        void rtManager_ScanRxLine(string dataChannel, ScanLine line)
        {
            try
            {
                // Lines for other channels are ignored. The comparison is an exact string match
                // against the selected channel's DataSignal.
                if (dataChannel == this.DataSignal)
                {
                    // Indices past the last row fold back: with resolutionY 256, index 256 maps to
                    // row 254, 300 maps to 210 and 510 maps to 0. Row 255 is not written twice.
                    int index = line.index < this.resolutionY ? line.index : 2 * this.resolutionY - 2 - line.index;
                    this.thumbnailControl.PushLine(line.data, index, line.interleaved, (float)this.DataChannel.Scale, (float)this.DataChannel.Offset);
                }
            }
            catch (Exception e)
            {
                // Any failure, including an index still outside the image after folding, is
                // wrapped and rethrown to the manager's caller.
                throw new Exception("AFM Thumbnail: error receiving scan line.", e);
            }

        }
        void rtManager_ScanPaint()
        {
            try
            {
                // Repaints only while visible and with a real channel chosen. Drawing errors are
                // shown to the user instead of being thrown back into the manager.
                if (this.Visible && DataChannel.DisabledChannel.DataSignal != this.DataSignal)
                {
                    this.thumbnailControl.Invalidate();
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(new Exception("AFM Thumbnail: drawing error.", e));
            }
        }

        void rtManager_InterleaveModeChanged(InterleaveMode iMode)
        {
            // The popup rebuilds its direction choices for the new interleave mode.
            this.inputControls.ReloadScanDirections(iMode);
        }

        void Config_DataChannelsChanged()
        {
            // Reloading keeps the current selection where it still exists (see LoadDataChannels).
            LoadDataChannels();
        }

        private void controlTAGroupBox1_ExpandStateChanged(bool expanded)
        {
            ExpandStateChangedNotify(expanded);
        }
        #endregion

        #region PUBLIC PROPERTIES AND METHODS
        public bool IsDisabled
        {
            // True when there is no popup control, when the signal is null, empty or whitespace,
            // or when it equals the disabled channel's signal. RegistryRestoreState uses it to
            // leave thumbnail updates suspended for a disabled input.
            get { return inputControls == null || string.IsNullOrWhiteSpace(inputControls.DataSignal) || DataChannel.DisabledChannel.DataSignal == inputControls.DataSignal; }
        }
        
        public int InputNum
        {
            get { return this.inputNum; }
        }

        public DataChannel DataChannel
        {
            get { return inputControls.DataChannel; }
            set { inputControls.DataChannel = value; }
        }

        public string DataSignal
        {
            get { return inputControls.DataSignal; }
            set { inputControls.DataSignal = value; }
        }

        public ScanLineDirection Direction
        {
            get { return inputControls.Direction; }
            set { inputControls.Direction = value; }
        }

        public LineFitMethod LineFitMethod
        {
            get { return inputControls.LineFitMethod; }
            set { inputControls.LineFitMethod = value; }
        }

        public CaptureFitMethod CaptureFitMethod
        {
            get { return inputControls.CaptureFitMethod; }
            set { inputControls.CaptureFitMethod = value; }
        }

        public string Palette
        {
            get { return inputControls.Palette; }
            set { inputControls.Palette = value; }
        }

        public Lorvovia.Metric.DataValue ZRangeDataValue
        {
            get { return inputControls.ZRangeDataValue; }
            set { inputControls.ZRangeDataValue = value; }
        }

        /// <summary>
        /// ZRange = (ZMax - ZMin)
        /// </summary>
        public double ZRange
        {
            get { return inputControls.ZRange; }
            set { inputControls.ZRange = value; }
        }

        /// <summary>
        /// Topography Data to Analysis
        /// call GetLineFitImage()
        /// </summary>
        public float[] LineFitImageBuffer
        {
            // Computed on each get from the thumbnail's data, using the current direction and
            // line-fit type.
            get { return this.thumbnailControl.AFMImageData.GetLineFitImage(Direction.Direction, LineFitMethod.Type); }
        }

        /// <summary>
        /// Topography + LineFit Data to Analysis
        /// call GetCaptureFitImage()
        /// </summary>
        public float[] CaptureFitImageBuffer
        {
            // Like LineFitImageBuffer, but uses the capture-fit type. It is recomputed on each
            // read.
            get { return this.thumbnailControl.AFMImageData.GetCaptureFitImage(Direction.Direction, CaptureFitMethod.Type); }
        }

        public Lorvovia.Controls.ControlTAGroupBox ControlTAGroupBox => this.controlTAGroupBox1;

        public string TitleText
        {
            get { return this.controlTAGroupBox1.Text; }
            set { this.controlTAGroupBox1.Text = value; }
        }

        /// <summary>
        /// True: Expand, False: Collapse
        /// </summary>
        public bool Expanded
        {
            get { return this.controlTAGroupBox1.Expanded; }
            set
            {
                // Setting false collapses only when collapsing is allowed; otherwise it does
                // nothing. Setting true always asks the group box to expand.
                if (this.controlTAGroupBox1.CanCollapse && !value)
                {
                    this.controlTAGroupBox1.Collapse();
                }
                if (value)
                {
                    this.controlTAGroupBox1.Expand();
                }
            }
        }

        public Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption ExpandMode
        {
            get { return this.controlTAGroupBox1.ExpandMode; }
            set { this.controlTAGroupBox1.ExpandMode = value; }
        }

        public int CollapseWidth
        {
            get { return this.controlTAGroupBox1.CollapseWidth; }
            set { this.controlTAGroupBox1.CollapseWidth = value; }
        }

        public int MinimumExpandWidth
        {
            get { return this.controlTAGroupBox1.MinimumExpandWidth; }
            set { this.controlTAGroupBox1.MinimumExpandWidth = value; }
        }

        public Color FillColor
        {
            get { return this.controlTAGroupBox1.FillColor; }
            set { this.controlTAGroupBox1.FillColor = value; }
        }

        public bool CanResize
        {
            get { return this.controlTAGroupBox1.CanResize; }
            set { this.controlTAGroupBox1.CanResize = value; }
        }

        public bool CanCollapse
        {
            get { return this.controlTAGroupBox1.CanCollapse; }
            set { this.controlTAGroupBox1.CanCollapse = value; }
        }

        /// <summary>
        /// Cached Scan Parameters from Real-time Manager for Output
        /// </summary>
        public double ScanRate
        {
            get { return this.scanRate; }
        }

        public int XRes
        {
            get { return resolutionX; }
        }

        public int YRes
        {
            get { return resolutionY; }
        }

        public double XMin
        {
            get { return xMin; }
        }

        public double XMax
        {
            get { return xMax; }
        }

        public double YMin
        {
            get { return yMin; }
        }

        public double YMax
        {
            get { return yMax; }
        }

        public double ScanAngle
        {
            get { return scanAngle; }
        }

        public double XDrift
        {
            // Read live from the manager, not cached, so it needs Initialize to have run first.
            get { return rtManager.MeterDriftXLoc; }
        }

        public double YDrift
        {
            get { return rtManager.MeterDriftYLoc; }
        }

        public AFMImageData AFMImageData
        {
            get { return this.thumbnailControl.AFMImageData; }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Must run before LoadRTEvents and before the RegistrySaveState and RegistryRestoreState
        /// calls that depend on the input number. The popup handlers are added here, not in the
        /// constructor, so calling it twice would subscribe every handler twice.
        /// </summary>
        public void Initialize(DirectorOfRealtimeManagement rtDirector, int inputNum)
        {
            this.rtDirector = rtDirector;
            this.rtManager = this.rtDirector.AFM;
            this.inputNum = inputNum;
            this.controlTAGroupBox1.Text = string.Format("Input {0}", inputNum);
            this.inputControls.DataChannelChanged += inputControls_DataChannelChanged;
            this.inputControls.ScanLineDirectionChanged += inputControls_ScanLineDirectionChanged;
            this.inputControls.ScanLineFitTypeChanged += inputControls_ScanLineFitTypeChanged;
            this.inputControls.CaptureFitTypeChanged += inputControls_CaptureFitTypeChanged;
            this.inputControls.PaletteChanged += inputControls_PaletteChanged;
            this.inputControls.ZRangeChanged += inputControls_ZRangeChanged;
        }

        public void RegistrySaveState()
        {
            // CreateSubKey opens the key if it already exists, so saving overwrites the values for
            // this input number. Enums are stored as ints and ZRange as a double under "ZScale".
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(string.Format("{0}\\ScannerInputs\\Input{1}", Program.RegKeyString, InputNum)))
            {
                Program.RegSet(key, "Channel", DataSignal);
                Program.RegSet(key, "Palette", Palette);
                Program.RegSet(key, "LineFit", (int)LineFitMethod.Type);
                Program.RegSet(key, "ZScale", ZRange);
                Program.RegSet(key, "InputDirection", (int)Direction.Direction);
                Program.RegSet(key, "CaptureFit", (int)CaptureFitMethod.Type);
            }
        }

        public void RegistryRestoreState()
        {
            // All three suspend flags are raised first, so setting each property raises no events
            // and the thumbnail does not redraw halfway through. Each read falls back to a default
            // when the value is missing: disabled channel, "Rainbow", 10.0, Line, PrimaryTrace and
            // Plane.
            try
            {
                this.inputControls.SuspendEventNotification = true;
                this.thumbnailControl.SuspendUpdates = true;
                this.SuspendEventNotification = true;
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(string.Format("{0}\\ScannerInputs\\Input{1}", Program.RegKeyString, InputNum)))
                {
                    DataSignal = Program.RegGet(key, "Channel", DataChannel.DisabledChannel.DataSignal);
                    Palette = Program.RegGet(key, "Palette", "Rainbow");
                    ZRange = Program.RegGetDouble(key, "ZScale", 10.0);
                    LineFitMethod = new LineFitMethod((LineFitType)Program.RegGetInt(key, "LineFit", (int)LineFitType.Line), "bug");
                    Direction = new ScanLineDirection((ScanLineDir)Program.RegGetInt(key, "InputDirection", (int)ScanLineDir.PrimaryTrace), "bug");
                    CaptureFitMethod = new CaptureFitMethod((CaptureFitType)Program.RegGetInt(key, "CaptureFit", (int)CaptureFitType.Plane), "bug");
                    // Order matters here. The settings just restored are passed to
                    // CacheAFMChannelSettings before UpdateChannel reads the manager's settings
                    // for the channel. Any settings UpdateChannel finds then replace the restored
                    // direction, fits and palette.
                    UpdateViewSettings();
                    UpdateChannel();
                    // Selects the matching drop-down item. The notification at the end is
                    // swallowed because SuspendEventNotification is still set.
                    inputControls_DataChannelChanged(DataChannel);
                    this.thumbnailControl.LineFitMethod = LineFitMethod.Type;
                    this.thumbnailControl.ScanLineDir = Direction.Direction;
                    UpdateZRange();
                    UpdatePalette();
                }
            }
            catch
            {
                // If anything above throws, the settings are reset to fixed defaults. A second
                // failure is ignored so the finally block still runs.
                try
                {
                    this.DataSignal = DataChannel.DisabledChannel.DataSignal;
                    this.Direction = new ScanLineDirection(ScanLineDir.PrimaryTrace, "Trace");
                    this.LineFitMethod = new LineFitMethod(LineFitType.Line, "Line");
                    this.CaptureFitMethod = new CaptureFitMethod(CaptureFitType.Plane, "Plane Fit");
                    this.Palette = "Rainbow";
                }
                catch { }
            }
            finally
            {
                this.inputControls.SuspendEventNotification = false;
                // Updates resume only for an enabled channel. A disabled input keeps showing its
                // resource image.
                this.thumbnailControl.SuspendUpdates = this.IsDisabled;
                this.SuspendEventNotification = false;
            }
        }

        /// <summary>
        /// Event subscriptions add up in C#, so each call must be matched by one UnloadRTEvents, or
        /// every handler runs more than once per event. The static DataChannelsChanged subscription
        /// also keeps this control reachable until it is unloaded.
        /// </summary>
        public void LoadRTEvents()
        {
            rtManager.InitializeHardware += rtManager_InitializeHardware;
            rtManager.UpdateHardware += rtManager_UpdateHardware;
            rtManager.Engaged += rtManager_Engaged;
            rtManager.ScanResetEvent += rtManager_ScanResetEvent;
            rtManager.ScanUpdateEvent += rtManager_ScanUpdateEvent;
            rtManager.ScanRxLine += rtManager_ScanRxLine;
            rtManager.ScanPaint += rtManager_ScanPaint;
            rtManager.InterleaveModeChanged += rtManager_InterleaveModeChanged;
            ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;
        }
        public void UnloadRTEvents()
        {
            rtManager.InitializeHardware -= rtManager_InitializeHardware;
            rtManager.UpdateHardware -= rtManager_UpdateHardware;
            rtManager.Engaged -= rtManager_Engaged;
            rtManager.ScanResetEvent -= rtManager_ScanResetEvent;
            rtManager.ScanUpdateEvent -= rtManager_ScanUpdateEvent;
            rtManager.ScanRxLine -= rtManager_ScanRxLine;
            rtManager.ScanPaint -= rtManager_ScanPaint;
            rtManager.InterleaveModeChanged -= rtManager_InterleaveModeChanged;
            ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;
        }
        /// <summary>
        /// The drop-down is rebuilt with the disabled channel at index 0, followed by the
        /// configured channels in config-file order. The previous selection is read before clearing
        /// and set back afterwards, so it survives a reload of the channel list.
        /// </summary>
        public void LoadDataChannels()
        {
            var selected = this.DataChannel;
            this.m_cbChannel.Items.Clear();
            var c = DataChannel.DisabledChannel;
            this.m_cbChannel.Items.Add(c);
            // list the channels from the config file
            foreach (DataChannel ch in ConfigFileDataChannels.Config.Channels)
            {
                this.m_cbChannel.Items.Add(ch);
            }
            this.inputControls.LoadDataChannels();
            this.DataChannel = selected;
        }

        // get just the scope (forward and backward) in the specified line number
        public void GetScopeBuffers(int lineNum, out double[] trace, out double[] retrace)
        {
            // Valid rows are 0 to PixelHeight - 1. The trace and retrace pair is chosen from the
            // current direction: primary or interleave. Any other direction throws
            // NotImplementedException.
            if (lineNum < 0 || lineNum >= thumbnailControl.AFMImageData.PixelHeight)
            {
                throw new ArgumentOutOfRangeException();
            }

            ScanLineDir sldTrace, sldRetrace;

            //// get the values for Interleave, otherwise get the values for Trace and Retrace
            if (Direction.IsPrimary)
            {
                sldTrace = ScanLineDir.PrimaryTrace;
                sldRetrace = ScanLineDir.PrimaryRetrace;
            }
            else if (Direction.IsInterleave)
            {
                sldTrace = ScanLineDir.InterleaveTrace;
                sldRetrace = ScanLineDir.InterleaveRetrace;
            }
            else
            {
                throw new NotImplementedException();
            }

            LineFitType fitType = LineFitMethod.Type;
            // Use the new line level values, lineNum is the row value 
            trace = this.thumbnailControl.AFMImageData.GetLineD(lineNum, sldTrace, fitType);
            retrace = this.thumbnailControl.AFMImageData.GetLineD(lineNum, sldRetrace, fitType);
        }
        public override string ToString()
        {
            return string.Format("{0} : {1}", TitleText, DataChannel);
        }
        #endregion

        #region PRIVATE METHODS
        void UpdateChannel()
        {
            // Does nothing before Initialize. Otherwise it starts from metric-based defaults. For
            // an enabled channel with settings held by the manager, it takes the absolute ZRange,
            // direction, fits and palette from those settings. It always ends by giving the popup
            // the new z-range value.
            if (rtManager != null)
            {
                var ch = DataChannel;
                Lorvovia.Metric.DataValue dv = new Lorvovia.Metric.DataValue();
                UpdateChannelDataValue(dv, ch);
                if (!ch.IsDisabled)
                {
                    ManagerRealTimeAFM.AFMChannelSettings setting = rtManager.GetAFMChannelSettings(ch.DataSignal);
                    if (setting != null)
                    {
                        dv.Value = Math.Abs(setting.ZRange);
                        this.Direction = new ScanLineDirection(setting.Direction, "bug");
                        this.LineFitMethod = new LineFitMethod(setting.LineFitMethod, "bug");
                        this.CaptureFitMethod = new CaptureFitMethod(setting.CaptureFitMethod, "bug");
                        this.Palette = setting.Palette;
                    }
                }
                inputControls.ZRangeDataValue = dv;
            }
        }
        /// <summary>
        /// Fills default range values for a channel. The disabled channel gets Z in nano,
        /// unbounded, value 0.001. Any other channel gets its own prefix and metric, a minimum of
        /// 1e-12 and no maximum, with a value chosen by metric: Phase 90, VoltsDC 10, Z 100,
        /// Frequency 1000. For "ringfreq" the value comes from the absolute NanoIR SearchWidth
        /// converted from Nano to Kilo. Current, Stiffness, Adhesion and any other metric keep the
        /// new DataValue's own value.
        /// </summary>
        static void UpdateChannelDataValue(Lorvovia.Metric.DataValue dv, DataChannel ch)
        {
            if (DataChannel.DisabledChannel == ch)
            {
                dv.Metric = Lorvovia.Metric.Metric.Z;
                dv.Prefix = Lorvovia.Metric.Prefix.Nano;
                dv.RangeMin = double.NegativeInfinity;
                dv.RangeMax = double.PositiveInfinity;
                dv.Value = 0.001;
                return;
            }

            Lorvovia.Metric.Prefix p = ch.Prefix;
            Lorvovia.Metric.Metric m = ch.Metric;

            dv.RangeMin = 1e-12;
            dv.RangeMax = double.PositiveInfinity;

            dv.Prefix = p;
            dv.Metric = m;
            switch (m)
            {
                case Lorvovia.Metric.Metric.Phase:
                    dv.Value = 90;
                    break;

                case Lorvovia.Metric.Metric.Frequency:
                    if (ch.DataSignal == "ringfreq")
                    {
                        dv.Value = Lorvovia.Metric.DataValue.Convert(Math.Abs(Program.TheMainForm.RTDirector.NanoIR.SearchWidth), Lorvovia.Metric.Prefix.Nano, Lorvovia.Metric.Prefix.Kilo);
                    }
                    else
                    {
                        dv.Value = 1000;
                    }
                    break;
                case Lorvovia.Metric.Metric.VoltsDC:
                    dv.Value = 10;
                    break;

                // these metrics default to a range of 100
                case Lorvovia.Metric.Metric.Z:
                    dv.Value = 100;
                    break;

                // these metrics use default range and step values
                case Lorvovia.Metric.Metric.Current:
                case Lorvovia.Metric.Metric.Stiffness:
                case Lorvovia.Metric.Metric.Adhesion:
                default:
                    break;
            }
        }
        private void UpdateThumbnail()
        {
            // For the disabled signal, the resource image is shown again and updates are suspended
            // so incoming data cannot draw over it.
            if (DataChannel.DisabledChannel.DataSignal == DataSignal)
            {
                // the logo image is stored in resources
                ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlPanelScanThumbnail));
                this.thumbnailControl.SuspendUpdates = true;
                this.thumbnailControl.Image = ((System.Drawing.Image)(resources.GetObject("thumbnailControl.Image")));
            }
            else
            {
                var x = this.resolutionX;
                var y = this.resolutionY;
                // Extents are taken as absolute spans, so xMin -5 and xMax 5 give 10, as does the
                // reversed order. Units come from the popup's z-range value.
                var xRange = Math.Abs(xMax - xMin);
                var yRange = Math.Abs(yMax - yMin);
                var units = inputControls.ZRangeDataValue.Units.ToString();
                this.thumbnailControl.SetDataSize(x, y, xRange, yRange, units);
                this.thumbnailControl.SuspendUpdates = false;
            }
        }
        void UpdatePalette()
        {
            // Each file in the palette folder is compared by name, with its last four characters
            // removed when it is longer than four, so "Rainbow.bmp" compares as "Rainbow". Every
            // match is applied, the last one wins, and with no match or no folder the palette
            // stays as it was.
            string folder = Program.PaletteFolder;
            if (System.IO.Directory.Exists(folder))
            {
                foreach (string pal in System.IO.Directory.GetFiles(folder))
                {
                    string filename = Program.FileName(pal);
                    if (filename.Length > 4) filename = filename.Substring(0, filename.Length - 4);
                    if (filename == Palette)
                    {
                        thumbnailControl.SetPalette(PaletteFromFile(pal));
                    }
                }
            }
        }

        void UpdateZRange()
        {
            // Converts ZRange from the channel's prefix to Nano and centres the range on zero: a
            // converted value of 100 gives -50 to 50, and a negative value gives the same range.
            var val = Lorvovia.Metric.DataValue.Convert(ZRange, DataChannel.Prefix, Lorvovia.Metric.Prefix.Nano);
            thumbnailControl.SetDataRange(-Math.Abs(0.5 * val), Math.Abs(0.5 * val));
        }

        void UpdateViewSettings()
        {
            // Does nothing before Initialize. Otherwise it passes this control to the manager's
            // per-channel cache.
            if (this.rtManager != null)
            {
                this.rtManager.CacheAFMChannelSettings(this);
            }
        }
        #endregion

        #region STATIC METHODS
        /// <summary>
        /// Reads 256 colours from pixel column 0, bottom to top: entry 0 is row 255 and entry 255
        /// is row 0. If the file cannot be loaded or has fewer than 256 rows, every entry is
        /// replaced by a grey ramp from black to white.
        /// </summary>
        Color[] PaletteFromFile(string file)
        {
            Color[] p = new Color[256];
            try
            {
                Bitmap bmp = new Bitmap(file);
                for (int i = 0; i < 256; i++)
                {
                    p[i] = bmp.GetPixel(0, 255 - i);
                }
            }
            catch
            {
                for (int i = 0; i < 256; i++)
                {
                    p[i] = Color.FromArgb(i, i, i);
                }
            }

            return p;
        }
        #endregion
    }
}
