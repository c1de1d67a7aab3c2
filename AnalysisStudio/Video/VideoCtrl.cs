/*
 * Shows live video from a uEye camera inside a Windows Forms user control. VideoStart opens and
 * configures the device, SetAOI chooses the image area (either a subsampled full-sensor view or an
 * unsubsampled window panned around the crosshair), and VideoStop closes the device again. Gain,
 * exposure, flip and zoom live in cached fields. Each property writes its field first and pushes
 * the value to the camera only when the camera is open and updates are not suspended, so the
 * values can be loaded from the video config file, saved back to it, and reapplied after every
 * reinitialization. EventFrame is used only for software rendering. EventCaptureStatus is posted
 * to the UI thread, where it logs diagnostics and can restart the camera. Buttons over the view
 * raise events for focus drive, sample illumination, zoom, calibration mode and image capture, and
 * the host handles those events.
 */
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Exceptions;
using uEye;
using uEye.Defines;
using uEye.Types;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

namespace AnalysisStudio.Video
{
    public partial class VideoCtrl : UserControl
    {
        /// <summary>
        /// Cached auto-exposure flag. Like the other m_cache fields, it holds the requested value
        /// while the camera is closed, and CameraConfigure and SavePropertiesToConfigFile read it
        /// from here.
        /// </summary>
        bool m_cacheUseAutoExposure = false;
        /// <summary>
        /// Cached zoom state. The IsZoomed setter compares against this value to decide whether the
        /// AOI must change.
        /// </summary>
        bool m_cacheIsZoomed = false;
        bool m_cacheFlipVertical = false;

        /// <summary>
        /// Distance in sensor pixels by which the last zoomed window asked for by SetAOI went past
        /// a sensor edge. A negative value means past the left or top edge. It is zero when the
        /// window fit, and the crosshair fraction methods use it to move the crosshair off centre.
        /// </summary>
        int m_zoomedXOvershoot = 0;
        int m_zoomedYOvershoot = 0;
        /// <summary>
        /// Form with the brightness and exposure controls. It is given this control in the
        /// constructor so it can read and set the properties below.
        /// </summary>
        VideoControlsPopup videoControlsForm;
        /// <summary>
        /// Drop-down wrapper around videoControlsForm. buttonAdjust opens it, and closing it saves
        /// the settings to the config file.
        /// </summary>
        PopupControl.Popup videoControlsPopup;

        /// <summary>
        /// Created together with the control but opened only by InitializeCamera or the
        /// capture-status restart. CameraIsActive reports whether it is currently open.
        /// </summary>
        private Camera m_Camera = new Camera();
        /// <summary>
        /// The sensor AOI size limits, which the GetSizeRange call in InitializeCamera overwrites.
        /// Until then these defaults describe a 1600 by 1200 sensor, and SensorPixels, SetAOI and
        /// the crosshair math use the maximums.
        /// </summary>
        private int minSensorWidth = 32;
        private int minSensorHeight = 32;
        private int maxSensorWidth = 1600;
        private int maxSensorHeight = 1200;
        /// <summary>
        /// Step sizes the camera accepts for AOI width and height. SetAOI rounds sizes and offsets
        /// down to a multiple of these.
        /// </summary>
        private int incrSensorWidth = 2;
        private int incrSensorHeight = 2;
        /// <summary>
        /// Factor by which the full sensor is reduced for the unzoomed view. InitializeCamera
        /// recomputes it, and every unzoomed pixel reported by CameraPixelWidth or ImageSizeUm is
        /// multiplied back by it.
        /// </summary>
        private int sensorSubsample = 2;


        /// <summary>
        /// Requested pan of the zoomed window from the sensor centre, in full-resolution sensor
        /// pixels. ZoomedInPanPx sets it.
        /// </summary>
        private int zoomInPanX = 0;
        private int zoomInPanY = 0;

        /// <summary>
        /// Master gain as a fraction from 0.0 to 1.0. The MasterGain setter converts it to the
        /// camera's 0 to 100 scale.
        /// </summary>
        private double m_cacheMasterGain = 1.0;
        private bool m_cacheUseAutoGain = true;
        /// <summary>
        /// Exposure as a fraction of the camera's exposure range: 0.0 is the minimum and 1.0 the
        /// maximum.
        /// </summary>
        private double m_cacheExposure = 0.5;
        private bool m_cacheFlipHorizontal = true;
        /// <summary>
        /// Backing field for CalibrationMode. The setter compares against it so the change event
        /// fires only on a real change.
        /// </summary>
        bool calibrationMode = false;

        /// <summary>
        /// Requested acquisition state. It can be true while the camera is closed, and the next
        /// SetAOI after the camera opens then starts capture by toggling IsLive off and back on.
        /// </summary>
        volatile bool isLive = false;
        /// <summary>
        /// While true, the cached property setters only record values and skip the camera.
        /// LoadPropertiesFromConfigFile sets it through SuspendPropertyUpdates and clears it
        /// through ResumePropertyUpdates.
        /// </summary>
        private bool suspendPropUpdates = false;

        /// <summary>
        /// Events for the host application. The control never acts on illumination, focus or image
        /// capture itself; it only raises these events.
        /// </summary>
        public event Action<bool> SampleIlluminationChanged;
        public event Action<FocusAction> FocusDrive;
        public event Action<Zoom> ZoomStateChanged;
        public event Action ZoomedInPanChanged;
        public event Action ZoomChangeBegin;
        public event Action ZoomChangeEnd;
        public event Action<bool> CalibrationModeChanged;
        public event Action ImageCapture;

        /// <summary>
        /// Each Notify wrapper below raises its event only when something is subscribed. An
        /// exception thrown by a handler propagates to the caller of the wrapper.
        /// </summary>
        private void SampleIlluminationChangedNotify(bool illum)
        {
            if (SampleIlluminationChanged != null)
            {
                SampleIlluminationChanged(illum);
            }
        }

        /// <summary>
        /// Raised with a direction when a focus button is pressed, and with FocusAction.Stop when
        /// the button loses mouse capture.
        /// </summary>
        private void FocusDriveNotify(FocusAction action)
        {
            if (FocusDrive != null)
            {
                FocusDrive(action);
            }
        }

        /// <summary>
        /// Raised by IsZoomed and ResumePropertyUpdates after the new AOI is in place, between
        /// ZoomChangeBegin and ZoomChangeEnd.
        /// </summary>
        private void ZoomStateChangedNotify(Zoom zoom)
        {
            if (ZoomStateChanged != null)
            {
                ZoomStateChanged(zoom);
            }
        }

        /// <summary>
        /// Raised on every ZoomedInPanPx assignment, including when the pan does not change or the
        /// view is not zoomed.
        /// </summary>
        private void ZoomedInPanChangedNotify()
        {
            if (ZoomedInPanChanged != null)
            {
                ZoomedInPanChanged();
            }
        }

        private void ZoomChangeBeginNotify()
        {
            if (ZoomChangeBegin != null)
            {
                ZoomChangeBegin();
            }
        }

        private void ZoomChangeEndNotify()
        {
            if (ZoomChangeEnd != null)
            {
                ZoomChangeEnd();
            }
        }
        /// <summary>
        /// Raised by the CalibrationMode setter on the thread that set the property, not on the
        /// thread that updates the UI.
        /// </summary>
        private void CalibrationModeChangedNotify(bool calMode)
        {
            if (CalibrationModeChanged != null)
            {
                CalibrationModeChanged(calMode);
            }
        }

        private void ImageCaptureNotify()
        {
            if (ImageCapture != null)
            {
                ImageCapture();
            }
        }

        /// <summary>
        /// InitializeComponent must run first because everything below touches the designer-created
        /// buttons and DisplayWindow. The camera is not opened here; the host calls VideoStart for
        /// that.
        /// </summary>
        public VideoCtrl()
        {
            InitializeComponent();

            // Both groups of optional controls start hidden. With false,
            // EnableSampleIlluminationControl hides both illumination buttons without raising
            // SampleIlluminationChanged.
            EnableSampleIlluminationControl = false;
            EnableFocusDriveControl = false;

            // The popup form receives this control, so its sliders read and write the same cached
            // properties as the rest of the class.
            this.videoControlsPopup = new PopupControl.Popup(this.videoControlsForm = new VideoControlsPopup(this));
            // The showing animation follows the system's combo-box animation setting. The popup
            // slides down only when that setting is on and never animates on hide.
            if (SystemInformation.IsComboBoxAnimationEnabled)
            {
                this.videoControlsPopup.ShowingAnimation = (PopupControl.PopupAnimations.Slide | PopupControl.PopupAnimations.TopToBottom);
                this.videoControlsPopup.HidingAnimation = PopupControl.PopupAnimations.None;
            }
            else
            {
                this.videoControlsPopup.ShowingAnimation = this.videoControlsPopup.HidingAnimation = PopupControl.PopupAnimations.None;
            }
            // Closing the popup persists whatever gain, exposure and flip values were changed
            // through it.
            this.videoControlsPopup.Closed += videoControlsPopup_Closed;

            // Assign event handlers.
            this.DisplayWindow.MouseUp += DisplayWindow_MouseUp;

            // Assign camera event handlers.
            m_Camera.EventCaptureStatus += m_Camera_EventCaptureStatus;
        }

        /// <summary>
        /// Forwards clicks on the video picture to this control's own MouseUp event, so subscribers
        /// of VideoCtrl.MouseUp see them. DisplayWindow sits at (0,0) and fills the control, so e.X
        /// and e.Y can be compared directly with the sibling controls' Bounds.
        /// </summary>
        void DisplayWindow_MouseUp(object sender, MouseEventArgs e)
        {
            Point mouseDown = new Point(e.X, e.Y);

            // If the mouse is clicked on one of the buttons, don't fire a MouseUp event.
            foreach (Control control in this.Controls)
            {
                // Hidden buttons occupy no screen space, so only visible ones can swallow the
                // click.
                if (control.Visible)
                {
                    // CheckBox derives from ButtonBase, so a click over the focus check box is
                    // suppressed too. The "Camera not found." label is a Label and does not
                    // suppress clicks.
                    if ((control as ButtonBase) != null)
                    {
                        if (control.Bounds.Contains(mouseDown))
                        {
                            return;
                        }
                    }
                }
            }

            // Reached only when the point lies outside every visible button, for example a click
            // in the middle of the image.
            this.OnMouseUp(e);
        }
        #region User interface controls

        private void VideoCtrl_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region Private Members

        /// <summary>
        /// Saves to the config file when the popup closes, not on each slider change.
        /// </summary>
        void videoControlsPopup_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            SavePropertiesToConfigFile();
        }

        /// <summary>
        /// Going through the property hides this button and resets the cursor through the
        /// property's callback.
        /// </summary>
        private void buttonExitCalibrationMode_Click(object sender, EventArgs e)
        {
            CalibrationMode = false;
        }

        /// <summary>
        /// The buttons are toggled here even when the camera is closed. When the camera is open,
        /// the IsZoomed setter sets them the same way again.
        /// </summary>
        private void m_btnZoomIn_Click(object sender, EventArgs e)
        {
            m_btnZoomIn.Enabled = false;
            m_btnZoomOut.Enabled = true;

            IsZoomed = true;
        }

        private void m_btnZoomOut_Click(object sender, EventArgs e)
        {
            m_btnZoomIn.Enabled = true;
            m_btnZoomOut.Enabled = false;

            IsZoomed = false;
        }

        /// <summary>
        /// Frame handler used only in software render mode, where InitializeCamera attaches it when
        /// neither OpenGL nor Direct3D rendering is supported. It draws the active image buffer
        /// into DisplayWindow scaled to fit.
        /// </summary>
        void m_Camera_EventFrame(object sender, EventArgs e)
        {
            try
            {
                Camera camera = sender as Camera;
                
                // GetActive yields the buffer the camera last filled. The buffer is locked for the
                // render so the driver cannot reuse it while it is being drawn.
                TryCmd(camera.Memory.GetActive(out int memId));
                TryCmd(camera.Memory.Lock(memId));
                try
                {
                    TryCmd(camera.Display.Render(memId, DisplayWindow.Handle, DisplayRenderMode.FitToWindow));
                }
                finally
                {
                    // Unlock runs in finally so a failed Render cannot leave the buffer locked and
                    // out of the capture cycle.
                    camera.Memory.Unlock(memId);
                }
            }
            catch
            {
                // Any failure in getting, locking or rendering the buffer is treated as stale
                // image memory. SetAOI stops capture, reallocates the buffers for the current AOI
                // and restarts capture.
                try
                {
                    SetAOI();
                }
                catch (Exception ex)
                {
                    try
                    {
                        // If the rebuild fails, capture is switched off before the error is shown.
                        // The inner catch keeps a second failure from hiding the original
                        // exception.
                        IsLive = false;
                    }
                    catch
                    {

                    }
                    Program.ShowErrorMessage(ex, "Camera Error");
                }
            }
        }

        /// <summary>
        /// The camera raises this when its capture status changes. All work is posted to the UI
        /// thread with BeginInvoke, because it touches DisplayWindow and the controls, and this
        /// handler returns at once.
        /// </summary>
        void m_Camera_EventCaptureStatus(object sender, EventArgs e)
        {
            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        // The camera may have been closed between the event and the posted
                        // callback running, so the state is checked again on the UI thread.
                        if (CameraIsActive)
                        {
                            // Status and settings are logged only when LogFileEnabled is set.
                            // Either log call can throw and end in the error dialog below.
                            LogCaptureStatus();
                            LogCameraSettings();

                            // With RestartOnCaptureEvent off, a capture event only produces log
                            // output. With it on, the camera is closed and reopened with the
                            // current cached settings.
                            if (Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.RestartOnCaptureEvent)
                            {
                                // The requested live state is remembered before the restart so
                                // capture resumes in the same mode afterwards.
                                bool liveMode = IsLive;

                                // Reinitialize camera display.
                                if (m_Camera != null)
                                {
                                    // Free old image memory.
                                    bool useDirectRender = false;
                                    bool useDirectRenderScaled = false;
                                    DisplayMode supportedDisplayModes;
                                    int[] memoryIds;
                                    // The teardown mirrors DeinitializeCamera but leaves the UI in
                                    // its camera-present state.
                                    if (m_Camera.IsOpened)
                                    {
                                        m_Camera.DirectRenderer.GetSupported(out supportedDisplayModes);
                                        useDirectRender = (supportedDisplayModes & DisplayMode.Direct3D) == DisplayMode.Direct3D;
                                        useDirectRenderScaled = (supportedDisplayModes & DisplayMode.OpenGL) == DisplayMode.OpenGL;

                                        // Remove event handler of EventFrame.
                                        if (!(useDirectRender | useDirectRenderScaled))
                                        {
                                            // EventFrame is detached under the same condition
                                            // under which it was attached. Otherwise the Init
                                            // below would attach it again and every frame would
                                            // render twice.
                                            m_Camera.EventFrame -= m_Camera_EventFrame;
                                        }

                                        // Has to release any image memory string that was allocated before.
                                        m_Camera.Memory.GetList(out memoryIds);
                                        // Buffers are freed before Exit so no image memory
                                        // outlives the camera handle.
                                        m_Camera.Memory.Free(memoryIds);

                                        // Close camera before reinitializing.
                                        m_Camera.Exit();
                                    }

                                    // Connect camera by ID if an ID is available. 
                                    int cameraID = ConfigFile<ConfigFileVideo>.Config.HasCameraID ? ConfigFile<ConfigFileVideo>.Config.CameraID : 0;
                                    // Unlike InitializeCamera, this restart neither validates the
                                    // camera ID against the camera list nor queries the sensor
                                    // size again. The sensor fields and sensorSubsample from the
                                    // first initialization stay in use.
                                    TryCmd(m_Camera.Init(cameraID, DisplayWindow.Handle.ToInt32()));

                                    // Use direct render mode if it is supported. This will give better performance.
                                    TryCmd(m_Camera.DirectRenderer.GetSupported(out supportedDisplayModes));
                                    useDirectRender = (supportedDisplayModes & DisplayMode.Direct3D) == DisplayMode.Direct3D;
                                    useDirectRenderScaled = (supportedDisplayModes & DisplayMode.OpenGL) == DisplayMode.OpenGL;
                                    // Preference order: OpenGL with scaling, then Direct3D with
                                    // scaling, then software rendering through EventFrame. This is
                                    // the same order as InitializeCamera.
                                    if (useDirectRenderScaled)
                                    {
                                        TryCmd(m_Camera.Display.Mode.Set(DisplayMode.OpenGL));
                                        TryCmd(m_Camera.DirectRenderer.EnableImageScaling());
                                    }
                                    else if (useDirectRender)
                                    {
                                        TryCmd(m_Camera.Display.Mode.Set(DisplayMode.Direct3D));
                                        TryCmd(m_Camera.DirectRenderer.EnableImageScaling());
                                    }
                                    else
                                    {
                                        TryCmd(m_Camera.Display.AutoRender.SetMode(DisplayRenderMode.FitToWindow));
                                        m_Camera.EventFrame += m_Camera_EventFrame;
                                    }

                                    // Disable hardware gain boost.
                                    m_Camera.Gain.Hardware.Boost.Enabled = false;
                                    // CameraConfigure pushes every cached setting to the fresh
                                    // camera and ends with SetAOI, which reallocates image memory
                                    // for the current zoom.
                                    CameraConfigure();

                                    // Capture restarts only if it was live before the restart, so
                                    // a stopped view stays stopped.
                                    IsLive = liveMode;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the restart leaves capture off and reports through the
                        // error dialog. Nothing is rethrown into the message loop.
                        try
                        {
                            IsLive = false;
                        }
                        catch
                        {

                        }
                        Program.ShowErrorMessage(ex, "Camera Error");
                    }
                }));
            }
            catch (Exception ex)
            {
                // Reached only if BeginInvoke itself throws. Exceptions inside the posted callback
                // are handled inside the callback.
                Program.ShowErrorMessage(ex, "IDS EventCaptureStatus Error");
            }
        }

        /// <summary>
        /// Opens a save dialog and writes the current frame to the chosen file. This does nothing
        /// when the camera is closed.
        /// </summary>
        private void m_btnCapture_Click(object sender, EventArgs e)
        {
            DoCaptureImageDialog();
        }

        private void buttonAdjust_Click(object sender, EventArgs e)
        {
            // The popup is positioned relative to the button that opened it.
            this.videoControlsPopup.Show(sender as Button);
        }

        /// <summary>
        /// Image capture is left to the host through the ImageCapture event. A handler's exception
        /// is shown in a dialog instead of escaping the click.
        /// </summary>
        private void buttonImageCapture_Click(object sender, EventArgs e)
        {
            try
            {
                ImageCaptureNotify();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Error");
            }
        }

        /// <summary>
        /// The Off button is the one shown while illumination is off, so clicking it turns
        /// illumination on and swaps which button is visible.
        /// </summary>
        private void btnSampleIllumOff_Click(object sender, EventArgs e)
        {
            this.SampleIllumination = true;
        }

        private void btnSampleIllumOn_Click(object sender, EventArgs e)
        {
            this.SampleIllumination = false;
        }

        /// <summary>
        /// Shows or hides the four focus drive buttons together with the check box state.
        /// </summary>
        private void chkShowOpticalFocus_CheckedChanged(object sender, EventArgs e)
        {
            this.ShowOpticalFocusComponents = chkShowOpticalFocus.Checked;
        }

        /// <summary>
        /// Driving starts on mouse down. It stops in the matching MouseCaptureChanged handler,
        /// which fires when the button releases capture on mouse up or loses it another way, so the
        /// drive cannot keep running after the press ends.
        /// </summary>
        private void btnOpticsMoveUpFast_MouseDown(object sender, MouseEventArgs e)
        {
            FocusDriveNotify(FocusAction.UpFast);
        }

        private void btnOpticsMoveUpFast_MouseCaptureChanged(object sender, EventArgs e)
        {
            FocusDriveNotify(FocusAction.Stop);
        }

        private void btnOpticsMoveUp_MouseDown(object sender, MouseEventArgs e)
        {
            FocusDriveNotify(FocusAction.Up);
        }

        private void btnOpticsMoveUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            FocusDriveNotify(FocusAction.Stop);
        }

        private void btnOpticsMoveDown_MouseDown(object sender, MouseEventArgs e)
        {
            FocusDriveNotify(FocusAction.Down);
        }

        private void btnOpticsMoveDown_MouseCaptureChanged(object sender, EventArgs e)
        {
            FocusDriveNotify(FocusAction.Stop);
        }

        private void btnOpticsMoveDownFast_MouseDown(object sender, MouseEventArgs e)
        {
            FocusDriveNotify(FocusAction.DownFast);
        }

        private void btnOpticsMoveDownFast_MouseCaptureChanged(object sender, EventArgs e)
        {
            FocusDriveNotify(FocusAction.Stop);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Makes control characters visible for log text. For example, "a\r\n\tb" becomes
        /// "a&lt;CR&gt;&lt;LF&gt;&lt;TAB&gt;b". Other characters pass through unchanged, and an
        /// empty string returns empty.
        /// </summary>
        protected static string encodeCrLf(string s)
        {
            string sResult = string.Empty;
            // Builds the result by string concatenation, so each character creates a new string.
            foreach (char ch in s)
            {
                switch (ch)
                {
                    case '\r':
                        sResult += "<CR>";
                        break;
                    case '\n':
                        sResult += "<LF>";
                        break;
                    case '\t':
                        sResult += "<TAB>";
                        break;
                    default:
                        sResult += ch;
                        break;
                }
            }
            return sResult;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Write-only switch for the four focus drive buttons. Callers combine it with the check
        /// box state, so this setter itself applies no condition.
        /// </summary>
        private bool ShowOpticalFocusComponents
        {
            set
            {
                this.btnOpticsMoveUpFast.Visible =
                    this.btnOpticsMoveUp.Visible =
                        this.btnOpticsMoveDown.Visible =
                            this.btnOpticsMoveDownFast.Visible =
                                value;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// False when there is no camera object or it is not open. Every camera-touching member
        /// checks this before calling the library.
        /// </summary>
        public bool CameraIsActive
        {
            get
            {
                return m_Camera?.IsOpened ?? false;
            }
        }

        /// <summary>
        /// Enables/disables automatic video gain.
        /// </summary>
#pragma warning disable 0618
        public bool UseAutoGain
        {
            get
            {
                return m_cacheUseAutoGain;
            }
            // The cache is written before the suspend check, so a suspended load still keeps the
            // value for CameraConfigure to apply later.
            set
            {
                this.m_cacheUseAutoGain = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    try
                    {
                        // After the write, the cache is refreshed from the camera so it holds what
                        // the camera accepted. If either call throws, the requested value stays
                        // cached and the error is ignored.
                        m_Camera.AutoFeatures.Software.Gain.Enabled = value;
                        m_cacheUseAutoGain = m_Camera.AutoFeatures.Software.Gain.Enabled;
                    }
                    catch
                    {
                    }
                }
            }
        }
#pragma warning restore 0618

        /// <summary>
        /// Gets/sets the master gain between 0.0 and 1.0.
        /// </summary>
#pragma warning disable 0618
        public double MasterGain
        {
            get
            {
                return m_cacheMasterGain;
            }
            // While auto gain is on, the value is only cached. It reaches the camera later, when
            // auto gain is turned off and CameraConfigure or SetAOI reassigns it.
            set
            {
                this.m_cacheMasterGain = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    if (!UseAutoGain)
                    {
                        try
                        {
                            // The fraction is scaled to the camera's 0 to 100 range, clamped, and
                            // truncated. For example, 0.376 becomes 37, -0.2 becomes 0, and 1.5
                            // becomes 100.
                            int iMasterGain = (int)Math.Min(100.0, Math.Max(0.0, value * 100.0));
                            m_Camera.Gain.Hardware.Scaled.SetMaster(iMasterGain);
                            // The camera's accepted value is read back and converted back, so
                            // after 0.376 the cache holds 0.37.
                            m_Camera.Gain.Hardware.Scaled.GetMaster(out iMasterGain);
                            m_cacheMasterGain = Math.Min(100.0, Math.Max(0.0, (((double)iMasterGain) / 100.0)));
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Camera Error");
                        }
                    }

                }
            }
        }
#pragma warning restore 0618
#pragma warning disable 0618
        public int RedGain
        {
            // The colour gains have no cache and ignore suspension. They act only while the camera
            // is open, and CameraConfigure reapplies them from the config file after each
            // initialization.
            set
            {
                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    try
                    {
                        // The input is clamped to 0 to 100 before it is sent, so 150 becomes 100
                        // and -5 becomes 0.
                        int iGain = Math.Min(100, Math.Max(0, value));
                        TryCmd(m_Camera.Gain.Hardware.Scaled.SetRed(iGain));
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Camera Error");
                    }
                }
            }
        }
#pragma warning restore 0618
#pragma warning disable 0618
        public int GreenGain
        {
            // Same clamping and error handling as RedGain, for the green channel.
            set
            {
                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    try
                    {
                        int iGain = Math.Min(100, Math.Max(0, value));
                        TryCmd(m_Camera.Gain.Hardware.Scaled.SetGreen(iGain));
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Camera Error");
                    }
                }
            }
        }
#pragma warning restore 0618
#pragma warning disable 0618
        public int BlueGain
        {
            // Same clamping and error handling as RedGain, for the blue channel.
            set
            {
                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    try
                    {
                        int iGain = Math.Min(100, Math.Max(0, value));
                        TryCmd(m_Camera.Gain.Hardware.Scaled.SetBlue(iGain));
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Camera Error");
                    }
                }
            }
        }

#pragma warning restore 0618

        /// <summary>
        /// Enables/disables automatic exposure time.
        /// </summary>
        public bool UseAutoExposure
        {
            get
            {
                return m_cacheUseAutoExposure;
            }
            // Mirrors UseAutoGain for the exposure time: the value is cached, pushed when the
            // camera is active and not suspended, then read back, and failures are ignored.
            set
            {
                this.m_cacheUseAutoExposure = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    try
                    {
                        m_Camera.AutoFeatures.Software.Shutter.Enabled = value;
                        m_cacheUseAutoExposure = m_Camera.AutoFeatures.Software.Shutter.Enabled;
                    }
                    catch
                    {
                    }
                }
            }
        }

        public bool UseMaxExposure
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Gets/sets Exposure as a ratio of minimum to maximum exposure time between 0.0 and 1.0.
        /// </summary>
        public double Exposure
        {
            get
            {
                return this.m_cacheExposure;
            }
            // The fraction is cached first. Like MasterGain, it is pushed only while auto exposure
            // is off.
            set
            {
                this.m_cacheExposure = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    if (!UseAutoExposure)
                    {
                        try
                        {
                            uEye.Types.Range<double> range;
                            // The camera's exposure range is read at the moment of the write, so
                            // the same fraction can map to a different time after pixel clock or
                            // frame rate changes.
                            m_Camera.Timing.Exposure.GetRange(out range);

                            // Linear mapping into the range. For example, with a minimum of 0.1
                            // and a maximum of 100.1, a fraction of 0.5 requests 50.1.
                            double dExposure = range.Minimum + (((range.Maximum - range.Minimum) * value));
                            m_Camera.Timing.Exposure.Set(dExposure);
                            m_Camera.Timing.Exposure.Get(out dExposure);

                            // The camera may round the time, so the cache is rebuilt from the
                            // value actually set. The getter then reports the effective fraction,
                            // not the requested one.
                            this.m_cacheExposure = (dExposure - range.Minimum) / (range.Maximum - range.Minimum);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables/disables flipping video along the horizontal axis.
        /// </summary>
        public bool FlipHorizontal
        {
            get
            {
                return this.m_cacheFlipHorizontal;
            }
            // Flip settings are not read back and have no try/catch, so camera errors here
            // propagate to the caller.
            set
            {
                this.m_cacheFlipHorizontal = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                // Stays 0 when the camera is closed; it is then never used, because the flip is
                // applied only while the camera is active.
                RopEffectMode ropEffectMode = 0;

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    // Read-modify-write of the ROP flags leaves the vertical flip bit intact. For
                    // example, with UpDown set, turning this on gives UpDown plus LeftRight, and
                    // turning it off gives UpDown only.
                    m_Camera.RopEffect.Get(out ropEffectMode);
                    if (value)
                    {
                        ropEffectMode |= RopEffectMode.LeftRight;
                    }
                    else
                    {
                        ropEffectMode &= ~RopEffectMode.LeftRight;
                    }

                    // The flip also reverses the sign of the horizontal pan in SetAOI and mirrors
                    // the crosshair fraction, so the flip and the pan must agree.
                    m_Camera.RopEffect.Set(ropEffectMode, true);
                }
            }
        }

        /// <summary>
        /// Enables/disables flipping video along the vertical axis.
        /// </summary>
        public bool FlipVertical
        {
            get
            {
                return this.m_cacheFlipVertical;
            }
            // Same read-modify-write as FlipHorizontal, on the UpDown bit. The vertical flip
            // likewise reverses the sign of zoomInPanY in SetAOI.
            set
            {
                this.m_cacheFlipVertical = value;

                if (suspendPropUpdates)
                {
                    return;
                }

                RopEffectMode ropEffectMode = 0;

                // Update only when a camera object exists.
                if (CameraIsActive)
                {
                    m_Camera.RopEffect.Get(out ropEffectMode);
                    if (value)
                    {
                        ropEffectMode |= RopEffectMode.UpDown;
                    }
                    else
                    {
                        ropEffectMode &= ~RopEffectMode.UpDown;
                    }

                    m_Camera.RopEffect.Set(ropEffectMode, true);
                }
            }
        }

        /// <summary>
        /// Gets/sets the state of digital zoom.
        /// </summary>
        public bool IsZoomed
        {
            get
            {
                return m_cacheIsZoomed;
            }
            // The previous value is captured before the cache is overwritten, because the change
            // test below needs both.
            set
            {
                bool isZoomed = IsZoomed;
                this.m_cacheIsZoomed = value;

                // A suspended assignment only records the state. It neither changes the AOI nor
                // schedules a save; ResumePropertyUpdates applies it later.
                if (suspendPropUpdates)
                {
                    return;
                }

                // Update only when zoomed state changes.
                if (value != isZoomed)
                {
                    // Update only when a camera object exists.
                    if (CameraIsActive)
                    {
                        try
                        {
                            // The buttons are set before SetAOI, so the one that was clicked is
                            // already disabled while the slow AOI change runs.
                            this.m_btnZoomIn.Enabled = !value;
                            this.m_btnZoomOut.Enabled = value;
                            // ZoomChangeBegin and ZoomChangeEnd bracket the AOI change so
                            // listeners can pause work that depends on the image geometry.
                            // ZoomStateChanged fires only after SetAOI has succeeded.
                            ZoomChangeBeginNotify();
                            SetAOI();
                            ZoomStateChangedNotify(value ? Zoom.Zoomed : Zoom.Normal);
                            ZoomChangeEndNotify();
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Camera Error");
                        }
                    }

                    // The save is posted to the message loop instead of running inline. It runs
                    // for every real change, even when the camera is closed.
                    this.BeginInvoke(new Action(() =>
                    {
                        SavePropertiesToConfigFile();
                    }));
                }
            }
        }

        /// <summary>
        /// Gets/sets the pan position when digital zoom is on.
        /// </summary>
        public Size ZoomedInPanPx
        {
            get
            {
                return new System.Drawing.Size(zoomInPanX, zoomInPanY);
            }
            // The pan is stored even when the view is not zoomed, and SetAOI uses it at the next
            // zoom in.
            set
            {
                zoomInPanX = value.Width;
                zoomInPanY = value.Height;

                // Update only when a camera object exists.
                if (CameraIsActive && IsZoomed)
                {
                    // Applied at once only while zoomed, because the unzoomed AOI always starts at
                    // (0,0).
                    SetAOI();
                }

                ZoomedInPanChangedNotify();
            }
        }

        /// <summary>
        /// Gets the width of the camera output in pixels. The width is affected by zoom state.
        /// </summary>
        public int CameraPixelWidth
        {
            // Unzoomed AOI values are in subsampled units and are multiplied back to sensor
            // pixels. For example, an unzoomed AOI width of 800 with subsample 2 reports 1600,
            // while a zoomed width of 800 reports 800.
            get
            {
                if (CameraIsActive)
                {
                    Rectangle AOI;
                    m_Camera.Size.AOI.Get(out AOI);
                    int sub = IsZoomed ? 1 : sensorSubsample;
                    return AOI.Width * sub;
                }

                // With no open camera, a fixed 1600 by 1200 is reported (1200 for the height), not
                // the sensor fields.
                return 1600;
            }
        }

        /// <summary>
        /// Gets the height of the camera output in pixels. The height is affected by zoom state.
        /// </summary>
        public int CameraPixelHeight
        {
            // Same conversion as CameraPixelWidth, for the height.
            get
            {
                if (CameraIsActive)
                {
                    Rectangle AOI;
                    m_Camera.Size.AOI.Get(out AOI);
                    int sub = IsZoomed ? 1 : sensorSubsample;
                    return AOI.Height * sub;
                }

                return 1200;
            }
        }

        /// <summary>
        /// Gets the sensor width, height. The width and height are not affected by zoom state.
        /// </summary>
        public Size SensorPixels
        {
            // Reports the maximum AOI size from GetSizeRange, or the 1600 by 1200 field defaults
            // before the camera has been initialized.
            get
            {
                return new Size(maxSensorWidth, maxSensorHeight);
            }
        }

        /// <summary>
        /// Gets the size of the visible image, corrected for zoom whether on or off.
        /// </summary>
        public SizeF ImageSizeUm
        {
            // The image size in micrometres is the visible pixel count times the configured
            // micrometres per pixel.
            get
            {
                // Hardware zoom should be taken into account to calculate the actual image size in microns.
                float umPerPixX = Convert.ToSingle(ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX);
                float umPerPixY = Convert.ToSingle(ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY);

                // This reads the AOI from the camera without checking CameraIsActive first.
                m_Camera.Size.AOI.Get(out Rectangle AOI);

                int sub = IsZoomed ? 1 : sensorSubsample;
                int widthPx = AOI.Width * sub;
                int heightPx = AOI.Height * sub;

                // For example, an unzoomed AOI of 800 by 600 with subsample 2 at 0.5 micrometres
                // per pixel gives 800 by 600 micrometres, and zoomed it gives 400 by 300.
                return new SizeF(widthPx * umPerPixX, heightPx * umPerPixY);
            }
        }

        /// <summary>
        /// Turns the crosshair's fractional position into a signed micrometre offset from the image
        /// centre. X grows to the right and Y grows upward.
        /// </summary>
        public SizeF GetCrosshairDistanceFromCenterUm()
        {
            double fx = GetFractionalCrosshairXLocation();
            double fy = GetFractionalCrosshairYLocation();
            SizeF imageSizeUm = ImageSizeUm;
            // With fx 0.5625 and an image width of 800 micrometres, the offset is 800 × 0.0625 =
            // 50.
            imageSizeUm.Width = Convert.ToSingle(imageSizeUm.Width * (fx - 0.5));
            // The operands are reversed because screen fractions grow downward. With fy 0.45 and a
            // height of 600, the offset is +30, meaning above the centre.
            imageSizeUm.Height = Convert.ToSingle(imageSizeUm.Height * (0.5 - fy));
            return imageSizeUm;
        }

        /// <summary>
        /// Measures from the bottom-left corner of the image. With fx 0.5625 and fy 0.45 on an 800
        /// by 600 micrometre image, the result is 450 by 330.
        /// </summary>
        public SizeF GetCrosshairDistanceFromCornerUm()
        {
            double fx = GetFractionalCrosshairXLocation();
            double fy = 1.0 - GetFractionalCrosshairYLocation(); // top-left-to-bottom-left origin correction
            SizeF imageSizeUm = ImageSizeUm;
            imageSizeUm.Width = Convert.ToSingle(imageSizeUm.Width * fx);
            imageSizeUm.Height = Convert.ToSingle(imageSizeUm.Height * fy);
            return imageSizeUm;
        }

        /// <summary>
        /// Enable/disable the sample illumination on/off controls.
        /// </summary>
        public bool EnableSampleIlluminationControl
        {
            // Enabling shows the Off button by setting illumination to false, which also raises
            // SampleIlluminationChanged(false). Disabling hides both buttons and raises nothing.
            set
            {
                if (value)
                {
                    SampleIllumination = false;
                }
                else
                {
                    btnSampleIllumOff.Visible = false;
                    btnSampleIllumOn.Visible = false;
                }
            }
        }

        /// <summary>
        /// Show/hide the sample illumination on/off controls.
        /// </summary>
        public bool ShowSampleIlluminationControls
        {
            // True when either button is visible. Because Visible also reflects the parents'
            // visibility, this reads false while the control itself is hidden.
            get
            {
                return btnSampleIllumOn.Visible || btnSampleIllumOff.Visible;
            }
            set
            {
                EnableSampleIlluminationControl = value;
            }
        }

        /// <summary>
        /// Sets the display of the sample illumination controls.
        /// </summary>
        public bool SampleIllumination
        {
            // Exactly one of the two buttons is shown, matching the state. The event fires on
            // every assignment, even when the state is unchanged.
            set
            {
                btnSampleIllumOff.Visible = !value;
                btnSampleIllumOn.Visible = value;
                SampleIlluminationChangedNotify(value);
            }
        }

        /// <summary>
        /// Enable/disable the focus drive controls.
        /// </summary>
        public bool EnableFocusDriveControl
        {
            // The drive buttons appear only when the check box is both enabled and checked, so
            // disabling hides them while keeping the checked state for later.
            set
            {
                this.chkShowOpticalFocus.Visible = value;
                this.ShowOpticalFocusComponents = value && this.chkShowOpticalFocus.Checked;
            }
        }

        /// <summary>
        /// Control whether to show or hide focus drive controls.
        /// </summary>
        public bool ShowFocusDriveComponents
        {
            // Reports the check box state, not whether the buttons are actually visible.
            get
            {
                return this.chkShowOpticalFocus.Checked;
            }

            set
            {
                // Changing Checked raises CheckedChanged, which shows the buttons from Checked
                // alone. The next line then applies the visibility condition on top of that.
                this.chkShowOpticalFocus.Checked = value;
                this.ShowOpticalFocusComponents = value && this.chkShowOpticalFocus.Visible;
            }
        }

        /// <summary>
        /// In calibration mode, the exit button is shown and the cursor over the control becomes a
        /// cross. Leaving the mode restores the arrow.
        /// </summary>
        public bool CalibrationMode
        {
            get
            {
                return calibrationMode;
            }
            set
            {
                bool prev = this.calibrationMode;
                
                this.calibrationMode = value;

                // The UI update reads the field when it runs, not when it is queued, so two quick
                // assignments leave the UI showing the last value.
                Action callback = () =>
                {
                    this.buttonExitCalibrationMode.Visible = this.calibrationMode;
                    this.Cursor = calibrationMode ? Cursors.Cross : Cursors.Arrow;
                };
                
                // The property can be set from another thread. The controls are changed only on
                // their own thread, through BeginInvoke.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(callback);
                }
                else
                {
                    callback();
                }

                // The event fires only on a real change and is raised on the caller's thread.
                if (prev != this.calibrationMode)
                {
                    this.CalibrationModeChangedNotify(calibrationMode);
                }
            }
        }

        /// <summary>
        /// Starts/stops live video acquisition.
        /// </summary>
        public bool IsLive
        {
            private get
            {
                return isLive;
            }
            // Acts only on a change, so repeated assignments of the same value make no camera
            // calls.
            set
            {
                if (value != isLive)
                {
                    // The flag is updated before the camera call and keeps the new value even if
                    // the call fails.
                    isLive = value;

                    // Update only when a camera object exists.
                    if (CameraIsActive)
                    {
                        try
                        {
                            if (isLive)
                            {
                                // Capture starts continuous acquisition. The frames then reach the
                                // display either through direct rendering or through EventFrame.
                                TryCmd(m_Camera.Acquisition.Capture());
                            }
                            else
                            {
                                // DeviceParameter.Force is passed to Stop, so capture is stopped
                                // through the forced path.
                                TryCmd(m_Camera.Acquisition.Stop(DeviceParameter.Force));
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                // On failure, the camera message label takes the error text and
                                // the camera is closed, which shows the label. The exception is
                                // then rethrown to the caller.
                                m_labelNOCAM.Text = ex.Message;
                                DeinitializeCamera();
                            }
                            finally
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Opens and prepares the camera: checks the driver version and camera ID, initializes the
        /// device, sizes the sensor view, picks a render mode, and loads the saved settings. On any
        /// failure, the camera is closed and the exception reaches the caller.
        /// </summary>
        private void InitializeCamera()
        {
            try
            {
                if (CameraIsActive)
                {
                    // Reinitializing an open camera first closes it, so buffers and the EventFrame
                    // subscription are not duplicated.
                    DeinitializeCamera();
                }

                // The driver API version is compared with 4.70.15 using Version ordering. For
                // example, 4.70.9 is rejected because 9 is less than 15.
                uEye.Info.System.GetApiVersion(out var driverIdsVersion);
                var minDriverIdsVersion = new Version(4, 70, 15);
                if (driverIdsVersion < minDriverIdsVersion)
                {
                    throw new Exception(string.Format("Microscope camera requires IDS driver v{0} or later.\nCurrent version is v{1}.", minDriverIdsVersion, driverIdsVersion));
                }

                // Connect camera by ID if an ID is available. 
                int cameraID = 0;
                // Without a configured ID, 0 is passed to Init and no camera list check is made.
                if (ConfigFile<ConfigFileVideo>.Config.HasCameraID)
                {
                    cameraID = ConfigFile<ConfigFileVideo>.Config.CameraID;

                    // Throws exception if camera id not found.
                    TryCmd(uEye.Info.Camera.GetCameraList(out CameraInformation[] camList));
                    // A configured ID that is missing from the connected cameras fails here with a
                    // clear message, before Init is tried.
                    if (!camList.Any(item => item.CameraID == cameraID))
                    {
                        throw new Exception($"Camera was not found that has ID '{cameraID}'.");
                    }
                }

                // Initialize camera device.
                TryCmd(m_Camera.Init(cameraID, DisplayWindow.Handle.ToInt32()));

                // Query information about the sensor AOI sizes
                m_Camera.Size.AOI.GetSizeRange(out minSensorWidth, out minSensorHeight, out maxSensorWidth, out maxSensorHeight, out incrSensorWidth, out incrSensorHeight);

                // Calculate what subsampling to apply for sensor AOI to fit on the screen
                sensorSubsample = 1;
                // Finds the smallest factor in 1, 2, 3, 4, 5, 6, 8, 16 that fits the sensor within
                // 860 by 640. For example, 1600 by 1200 needs 2 (800 by 600), and 2560 by 1920
                // needs 3 (853 by 640).
                while (sensorSubsample < 16 && (maxSensorWidth / sensorSubsample > 860 || maxSensorHeight / sensorSubsample > 640))
                {
                    // The steps follow the factors that GetSubsamplingMode can turn into camera
                    // modes, which is why 7 and 9 to 15 are skipped.
                    switch (sensorSubsample)
                    {
                        case 1:
                            sensorSubsample = 2;
                            break;
                        case 2:
                            sensorSubsample = 3;
                            break;
                        case 3:
                            sensorSubsample = 4;
                            break;
                        case 4:
                            sensorSubsample = 5;
                            break;
                        case 5:
                            sensorSubsample = 6;
                            break;
                        case 6:
                            sensorSubsample = 8;
                            break;
                        case 8:
                            sensorSubsample = 16;
                            break;
                        default:
                            // Every value the loop can produce has a case, so this throw only
                            // guards against edits to the sequence.
                            throw new Exception("Logic error calculating subsampling parameter.");
                    }
                }

                DisplayMode supportedDisplayModes;

                // Use direct render mode if it is supported. This will give better performance.
                TryCmd(m_Camera.DirectRenderer.GetSupported(out supportedDisplayModes));
                bool useDirectRender = (supportedDisplayModes & DisplayMode.Direct3D) == DisplayMode.Direct3D;
                bool useDirectRenderScaled = (supportedDisplayModes & DisplayMode.OpenGL) == DisplayMode.OpenGL;
                // Same preference order as the capture-status restart: OpenGL, then Direct3D, then
                // software rendering.
                if ((supportedDisplayModes & DisplayMode.OpenGL) == DisplayMode.OpenGL)
                {
                    TryCmd(m_Camera.Display.Mode.Set(DisplayMode.OpenGL));
                    TryCmd(m_Camera.DirectRenderer.EnableImageScaling());
                }
                else if (useDirectRender)
                {
                    TryCmd(m_Camera.Display.Mode.Set(DisplayMode.Direct3D));
                    TryCmd(m_Camera.DirectRenderer.EnableImageScaling());
                }
                else
                {
                    // Software rendering: the library renders scaled to the window, and EventFrame
                    // draws each frame into DisplayWindow.
                    TryCmd(m_Camera.Display.AutoRender.SetMode(DisplayRenderMode.FitToWindow));
                    m_Camera.EventFrame += m_Camera_EventFrame;
                }

                // Disable hardware gain boost.
                m_Camera.Gain.Hardware.Boost.Enabled = false;

                // Loads the cached settings. Its ResumePropertyUpdates pushes them to the camera
                // and calls SetAOI, which sets subsampling, timing and image memory for the first
                // time.
                LoadPropertiesFromConfigFile();
            }
            catch (Exception ex)
            {
                // The exception is rethrown only after DeinitializeCamera has run in finally, so
                // the UI is already in the no-camera state when VideoStart catches it.
                try
                {
                    throw ex;
                }
                finally
                {
                    DeinitializeCamera();
                }
            }
        }

        /// <summary>
        /// Closes the camera if it is open and switches the UI to the no-camera state. The label
        /// text is left unchanged, so an error message written before this call stays visible.
        /// </summary>
        private void DeinitializeCamera()
        {
            if (m_Camera != null)
            {
                if (m_Camera.IsOpened)
                {
                    // Detaching EventFrame uses the same OpenGL and Direct3D test as attaching it.
                    // If the two conditions drift apart, the handler leaks or is removed when it
                    // was never added.
                    m_Camera.DirectRenderer.GetSupported(out DisplayMode supportedDisplayModes);

                    // Remove event handler of EventFrame.
                    bool useDirectRender = (supportedDisplayModes & DisplayMode.Direct3D) == DisplayMode.Direct3D;
                    bool useDirectRenderScaled = (supportedDisplayModes & DisplayMode.OpenGL) == DisplayMode.OpenGL;
                    if (!(useDirectRender | useDirectRenderScaled))
                    {
                        m_Camera.EventFrame -= m_Camera_EventFrame;
                    }

                    // Has to release any image memory string that was allocated before.
                    m_Camera.Memory.GetList(out int[] memoryIds);
                    // Image memory is freed before Exit, matching the capture-status restart.
                    m_Camera.Memory.Free(memoryIds);

                    // Close camera.
                    m_Camera.Exit();
                }

                // This runs whenever the camera object exists, open or not, so a failed
                // initialization also ends with the capture, zoom and adjust buttons disabled.
                m_labelNOCAM.Visible = true;
                m_btnCapture.Enabled = false;
                m_btnZoomIn.Enabled = false;
                m_btnZoomOut.Enabled = false;
                buttonAdjust.Enabled = false;
                DisplayWindow.Visible = false;
            }
        }

        /// <summary>
        /// Reapplies every cached setting to the open camera through the property setters.
        /// </summary>
        private void CameraConfigure()
        {
            // The auto flags go first, because the MasterGain and Exposure setters push to the
            // camera only when the matching auto flag is off.
            UseAutoGain = m_cacheUseAutoGain;
            UseAutoExposure = m_cacheUseAutoExposure;
            MasterGain = m_cacheMasterGain;
            Exposure = m_cacheExposure;
            FlipHorizontal = m_cacheFlipHorizontal;
            FlipVertical = m_cacheFlipVertical;
            // The cache already holds this value, so the setter sees no change and does not call
            // SetAOI. The explicit SetAOI at the end applies the zoom instead.
            IsZoomed = m_cacheIsZoomed;

            // Colour gains have no cache and come only from the config file, and only when
            // ColorAdjustSpecified is set.
            if (ConfigFile<ConfigFileVideo>.Config.ColorAdjustSpecified)
            {
                RedGain = ConfigFile<ConfigFileVideo>.Config.ColorAdjust.R;
                GreenGain = ConfigFile<ConfigFileVideo>.Config.ColorAdjust.G;
                BlueGain = ConfigFile<ConfigFileVideo>.Config.ColorAdjust.B;
            }

            SetAOI();
        }

        /// <summary>
        /// Sets the camera pixel clock and frame rate.
        /// </summary>
        private void SetPixelTiming()
        {
            // These defaults are used when the config has no FrameRate or PixelClock setting.
            int pixelClockMHz = 22;
            double framesPerSecond = 16.0;

            ConfigFileVideo configVideo = ConfigFile<ConfigFileVideo>.Config;
            if (configVideo != null)
            {
                if (configVideo.HasFrameRate)
                {
                    framesPerSecond = configVideo.FrameRate.Value;
                }

                if (configVideo.HasPixelClock)
                {
                    // The configured clock is converted to mega units and rounded to a whole
                    // number. For example, 24.6 becomes 25.
                    pixelClockMHz = Convert.ToInt32(Math.Round(configVideo.PixelClock.ConvertValue(Lorvovia.Metric.Prefix.Mega)));
                }
            }

            try
            {
                uEye.Types.Range<int> pixelClockRange;
                TryCmd(m_Camera.Timing.PixelClock.GetRange(out pixelClockRange));
                // An out-of-range request is clamped to the nearest end. Only a value inside the
                // bounds that the range still does not contain falls through to the search for the
                // nearest step.
                if (!pixelClockRange.ContainsValue(pixelClockMHz))
                {
                    if (pixelClockMHz < pixelClockRange.Minimum)
                    {
                        pixelClockMHz = pixelClockRange.Minimum;
                    }
                    else if (pixelClockMHz > pixelClockRange.Maximum)
                    {
                        pixelClockMHz = pixelClockRange.Maximum;
                    }
                    else
                    {
                        // The camera's default is the starting value and is replaced by the
                        // closest step found by the loop.
                        TryCmd(m_Camera.Timing.PixelClock.GetDefault(out int pixelClockMHzDefault));
                        int minDist = int.MaxValue;
                        // Scans every step from the minimum. For a range of 5 to 43 in steps of 2,
                        // a request of 22 finds 21 and 23 at distance 1. The strict comparison
                        // keeps the first one found, so the result is 21.
                        for (int i = pixelClockRange.Minimum; i <= pixelClockRange.Maximum; i += pixelClockRange.Increment)
                        {
                            int dist = Math.Abs(i - pixelClockMHz);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                pixelClockMHzDefault = i;
                            }
                        }

                        pixelClockMHz = pixelClockMHzDefault;
                    }
                }

                // The pixel clock is set before the frame rate is queried, so the frame rate range
                // is read with the new clock in place.
                TryCmd(m_Camera.Timing.PixelClock.Set(pixelClockMHz));

                uEye.Types.Range<double> fpsRange;
                TryCmd(m_Camera.Timing.Framerate.GetFrameRateRange(out fpsRange));
                // Same clamp-then-nearest-step rule as the pixel clock, on doubles.
                if (!fpsRange.ContainsValue(framesPerSecond))
                {
                    if (framesPerSecond < fpsRange.Minimum)
                    {
                        framesPerSecond = fpsRange.Minimum;
                    }
                    else if (framesPerSecond > fpsRange.Maximum)
                    {
                        framesPerSecond = fpsRange.Maximum;
                    }
                    else
                    {
                        TryCmd(m_Camera.Timing.Framerate.GetDefault(out double framesPerSecondDefault));
                        double minDist = double.PositiveInfinity;
                        // The loop adds Increment repeatedly, so floating-point drift can make it
                        // stop a step earlier or later than an exact grid would.
                        for (double i = fpsRange.Minimum; i <= fpsRange.Maximum; i += fpsRange.Increment)
                        {
                            double dist = Math.Abs(i - framesPerSecond);
                            if (dist < minDist)
                            {
                                minDist = dist;
                                framesPerSecondDefault = i;
                            }
                        }

                        framesPerSecond = framesPerSecondDefault;
                    }
                }

                // Failures here are logged and shown but not rethrown, so SetAOI continues with
                // image memory allocation even when timing could not be set.
                TryCmd(m_Camera.Timing.Framerate.Set(framesPerSecond));
            }
            catch (Exception ex)
            {
                // A logger failure is swallowed so the error dialog below still appears.
                try
                {
                    Lorvovia.Logger.Logger.Instance.LogError(ex);
                }
                catch
                {

                }

                Program.ShowErrorMessage(ex, "Camera Error");

            }
        }

        /// <summary>
        /// Applies the current zoom state to the camera: computes and sets the AOI and subsampling,
        /// sets timing, and reallocates image memory. The live state, gain and exposure are
        /// restored in finally, even when a step fails.
        /// </summary>
        private void SetAOI()
        {
            // The values are captured before any change, because the steps below overwrite the
            // cached fields through the setters.
            bool liveMode = IsLive;
            double savedExposure = Exposure;
            double savedMasterGain = MasterGain;
            bool savedUseAutoExposure = UseAutoExposure;
            bool savedUseAutoGain = UseAutoGain;

            // Pause video, set exposure to minimum to speed up frame rate
            try
            {
                // Capture stops before the AOI and image memory are replaced. The liveMode
                // captured above restarts it in finally.
                IsLive = false;
                UseAutoExposure = false;
                UseAutoGain = false;

                // The auto flags were just cleared so these zeros reach the camera. With auto
                // still on, the setters would only have written the cache.
                MasterGain = 0.0;
                Exposure = 0.0;

                int AOIX;
                int AOIY;
                int AOIWidth;
                int AOIHeight;
                // Determine desire AOI
                if (IsZoomed)
                {
                    // The zoomed window has the same pixel count as the unzoomed view but without
                    // subsampling. For example, a 1600 by 1200 sensor with subsample 2 gives an
                    // 800 by 600 window of full-resolution pixels.
                    int iWidth = maxSensorWidth / sensorSubsample;
                    int iHeight = maxSensorHeight / sensorSubsample;

                    // Calculate desired image size accounting for the sensor allowable increment.
                    iWidth = iWidth - (iWidth % incrSensorWidth);
                    iHeight = iHeight - (iHeight % incrSensorHeight);

                    // The centred window starts here. For 800 by 600 on 1600 by 1200, the start is
                    // (400, 300).
                    int iMinOffsetX = (maxSensorWidth - iWidth) / 2;
                    int iMinOffsetY = (maxSensorHeight - iHeight) / 2;

                    bool flipVertical = FlipVertical;

                    int iOffsetX;
                    // With horizontal flip, the pan is added; without it, the pan is subtracted.
                    // For example, a pan of -100 moves the unflipped window from 400 to 500,
                    // toward the crosshair on the right.
                    if (FlipHorizontal)
                    {
                        iOffsetX = iMinOffsetX + zoomInPanX;
                    }
                    else
                    {
                        iOffsetX = iMinOffsetX - zoomInPanX;
                    }

                    int iOffsetY;
                    // The vertical sign is the reverse of the horizontal one. For example, an
                    // unflipped pan of -60 moves the window from 300 up to 240.
                    if (flipVertical)
                    {
                        iOffsetY = iMinOffsetY - zoomInPanY;
                    }
                    else
                    {
                        iOffsetY = iMinOffsetY + zoomInPanY;
                    }

                    // The overshoots are reset on every zoomed call, so a window that fits leaves
                    // both at zero and the crosshair at the centre.
                    m_zoomedXOvershoot = 0;
                    m_zoomedYOvershoot = 0;

                    // The overshoot is recorded before clamping. For example, an unflipped pan of
                    // 500 gives an offset of -100, so the overshoot is -100 and the window is
                    // clamped to 0.
                    if (iOffsetX < 0)
                    {
                        m_zoomedXOvershoot = iOffsetX;
                    }
                    else if (iOffsetX > maxSensorWidth - iWidth)
                    {
                        m_zoomedXOvershoot = iOffsetX - (maxSensorWidth - iWidth);
                    }

                    if (iOffsetY < 0)
                    {
                        m_zoomedYOvershoot = iOffsetY;
                    }
                    else if (iOffsetY > maxSensorHeight - iHeight)
                    {
                        m_zoomedYOvershoot = iOffsetY - (maxSensorHeight - iHeight);
                    }

                    // Clamping keeps the window on the sensor, from 0 up to the maximum size minus
                    // the window size.
                    iOffsetX = Math.Max(0, iOffsetX);
                    iOffsetY = Math.Max(0, iOffsetY);
                    iOffsetX = Math.Min(maxSensorWidth - iWidth, iOffsetX);
                    iOffsetY = Math.Min(maxSensorHeight - iHeight, iOffsetY);

                    // Calculate actual offset accounting for the sensor allowable increment. 
                    iOffsetX = iOffsetX - (iOffsetX % incrSensorWidth);
                    iOffsetY = iOffsetY - (iOffsetY % incrSensorHeight);

                    // Remove subsampling from AOI before applying it.
                    SubsamplingMode currentSubsample;
                    // Zoomed mode needs full resolution, so subsampling is switched off.
                    TryCmd(m_Camera.Size.Subsampling.Get(out currentSubsample));
                    // The mode is read once, before the loop. When it differs from Disable, Set is
                    // issued up to five times, and each failure throws through TryCmd.
                    int setSubsampleCount = 5; // Try max 5 times to avoid deadlocking.
                    while (currentSubsample != SubsamplingMode.Disable && setSubsampleCount-- > 0)
                    {
                        TryCmd(m_Camera.Size.Subsampling.Set(SubsamplingMode.Disable));
                    }

                    AOIX = iOffsetX;
                    AOIY = iOffsetY;
                    AOIWidth = iWidth;
                    AOIHeight = iHeight;
                }
                else
                {
                    // The unzoomed view covers the whole sensor in subsampled units, starting at
                    // (0,0). The pan is not used here.
                    int iWidth = maxSensorWidth / sensorSubsample;
                    int iHeight = maxSensorHeight / sensorSubsample;

                    // Calculate desired image size accounting for the sensor allowable increment.
                    iWidth = iWidth - (iWidth % incrSensorWidth);
                    iHeight = iHeight - (iHeight % incrSensorHeight);

                    // Calculate actual offset accounting for the sensor allowable increment. 
                    int iOffsetX = 0;
                    int iOffsetY = 0;

                    SubsamplingMode currentSubsample;
                    TryCmd(m_Camera.Size.Subsampling.Get(out currentSubsample));
                    int setSubsampleCount = 5; // Try max 5 times to avoid deadlocking.
                    // Converts the factor chosen in InitializeCamera to the matching horizontal
                    // and vertical mode.
                    SubsamplingMode desiredSubSampling = GetSubsamplingMode(sensorSubsample);
                    while (currentSubsample != desiredSubSampling && setSubsampleCount-- > 0)
                    {
                        TryCmd(m_Camera.Size.Subsampling.Set(desiredSubSampling));
                    }

                    AOIX = iOffsetX;
                    AOIY = iOffsetY;
                    AOIWidth = iWidth;
                    AOIHeight = iHeight;
                }

                // Set new camera digital zoom. 
                TryCmd(m_Camera.Size.AOI.Set(AOIX, AOIY, AOIWidth, AOIHeight));
                TryCmd(m_Camera.Size.AOI.Get(out AOIX, out AOIY, out AOIWidth, out AOIHeight));

                // Timing is set after the new AOI and subsampling are in place, so the pixel clock
                // and frame rate ranges are queried for the final image size.
                SetPixelTiming();

                // Free old image memory string that has the old AOI taken into account.
                TryCmd(m_Camera.Memory.GetList(out int[] memoryIds));
                TryCmd(m_Camera.Memory.Free(memoryIds));
                // A fresh buffer is allocated once the AOI, subsampling and timing are final.
                // EventFrame's renderer and the direct renderers draw from this memory.
                TryCmd(m_Camera.Memory.Allocate());
            }
            finally
            {
                // Restore camera exposure
                MasterGain = savedMasterGain;
                // These are restored while both auto flags are still off from the try block, so
                // the saved manual values reach the camera.
                Exposure = savedExposure;
                // Auto modes are turned back on only when they were on before. Otherwise the false
                // set in the try block already matches the saved state.
                if (savedUseAutoGain)
                {
                    UseAutoGain = savedUseAutoGain;
                }
                if (savedUseAutoExposure)
                {
                    UseAutoExposure = savedUseAutoExposure;
                }
                // Pauses the UI thread for 100 ms before capture is resumed.
                Thread.Sleep(100);
                // Resume video.
                IsLive = liveMode;
            }
        }

        /// <summary>
        /// Maps a subsample factor to a mode that applies it equally on both axes. Factor 1 means
        /// no subsampling, and any factor not listed throws ArgumentOutOfRangeException.
        /// </summary>
        private SubsamplingMode GetSubsamplingMode(int subsample)
        {
            switch (subsample)
            {
                case 1:
                    return SubsamplingMode.Disable;
                case 2:
                    return SubsamplingMode.Vertical2X | SubsamplingMode.Horizontal2X;
                case 3:
                    return SubsamplingMode.Vertical3X | SubsamplingMode.Horizontal3X;
                case 4:
                    return SubsamplingMode.Vertical4X | SubsamplingMode.Horizontal4X;
                case 5:
                    return SubsamplingMode.Vertical5X | SubsamplingMode.Horizontal5X;
                case 6:
                    return SubsamplingMode.Vertical6X | SubsamplingMode.Horizontal6X;
                case 8:
                    return SubsamplingMode.Vertical8X | SubsamplingMode.Horizontal8X;
                case 16:
                    return SubsamplingMode.Vertical16X | SubsamplingMode.Horizontal16X;
                default:
                    throw new ArgumentOutOfRangeException("subsampling", "The subsample value provided is not supported.");
            }
        }

        /// <summary>
        /// Returns the crosshair's horizontal position as a fraction of the displayed image width,
        /// where 0 is the left edge.
        /// </summary>
        private double GetFractionalCrosshairXLocation(bool isZoomed)
        {
            if (isZoomed)
            {
                // When zoomed, the window was centred on the crosshair unless clamping stopped it,
                // so the crosshair sits at the centre when there was no overshoot.
                if (m_zoomedXOvershoot == 0)
                {
                    return 0.50;
                }
                else
                {
                    int iWidthScope = maxSensorWidth / sensorSubsample;
                    // The overshoot shifts the crosshair by its share of the window width. For
                    // example, -100 over an 800-pixel window gives 0.375, and with horizontal
                    // flip, 1 − 0.375 = 0.625.
                    double fraction = 0.50 + (((double)m_zoomedXOvershoot) / Convert.ToDouble(iWidthScope));
                    if (FlipHorizontal)
                    {
                        fraction = 1.0 - fraction;
                    }
                    return fraction;
                }
            }
            else
            {
                // Unzoomed, the crosshair position comes from the configured micrometre offset
                // from the sensor centre.
                double dCrosshairOffsetX = ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetX_um;
                double dUmPerPixX = ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX;
                int iArrayWidth = maxSensorWidth;
                double dCrossPixelOffsetX = dCrosshairOffsetX / dUmPerPixX;
                // For example, with an offset of 50 micrometres at 0.5 micrometres per pixel, the
                // shift is 100 pixels; divided by 1600, that gives 0.5 + 0.0625 = 0.5625.
                return 0.50 + (dCrossPixelOffsetX / iArrayWidth);
            }
        }

        /// <summary>
        /// The vertical counterpart of the X method, with 0 at the top edge. The vertical flip
        /// mirrors the zoomed result.
        /// </summary>
        private double GetFractionalCrosshairYLocation(bool isZoomed)
        {
            if (isZoomed)
            {
                if (m_zoomedYOvershoot == 0)
                {
                    return 0.50;
                }
                else
                {
                    int iHeightScope = maxSensorHeight / sensorSubsample;
                    // The same overshoot rule as X. For example, +60 over a 600-pixel window gives
                    // 0.6, or 0.4 with vertical flip.
                    double fraction = 0.50 + (((double)m_zoomedYOvershoot) / Convert.ToDouble(iHeightScope));
                    if (FlipVertical)
                    {
                        fraction = 1.0 - fraction;
                    }
                    return fraction;
                }
            }
            else
            {
                double dCrosshairOffsetY = ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetY_um;
                double dUmPerPixY = ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY;
                int iArrayHeight = maxSensorHeight;
                double dCrossPixelOffsetY = dCrosshairOffsetY / dUmPerPixY;
                // Subtracted because a positive offset means above centre while fractions grow
                // downward. For example, 30 micrometres at 0.5 per pixel is 60 pixels; divided by
                // 1200, that gives 0.45.
                return 0.50 - (dCrossPixelOffsetY / iArrayHeight);
            }
        }

        /// <summary>
        /// Uses the current zoom state. GetCrosshairDistanceFromCenterUm and
        /// GetCrosshairDistanceFromCornerUm build on these public overloads.
        /// </summary>
        public double GetFractionalCrosshairXLocation()
        {
            return GetFractionalCrosshairXLocation(IsZoomed);
        }

        public double GetFractionalCrosshairYLocation()
        {
            return GetFractionalCrosshairYLocation(IsZoomed);
        }

        /// <summary>
        /// Computes the pan that centres the zoomed window on the configured crosshair. The
        /// unzoomed fractions are used because the configured micrometre offsets do not depend on
        /// zoom.
        /// </summary>
        private Size GetZoomedInPanPixels()
        {
            // Converts the fractional offset to sensor pixels and rounds half up. For example, X
            // at 0.5625 on 1600 gives Floor(0.5 − 100) = -100, and Y at 0.45 on 1200 gives -60.
            int iPanX = (int)Math.Floor(0.5 + (((0.5 - GetFractionalCrosshairXLocation(false))) * maxSensorWidth));
            int iPanY = (int)Math.Floor(0.5 + (((GetFractionalCrosshairYLocation(false) - 0.5)) * maxSensorHeight));
            return new Size(iPanX, iPanY);
        }

        /// <summary>
        /// Recomputes the pan from the config and assigns it through ZoomedInPanPx, which
        /// re-applies the AOI when zoomed and raises ZoomedInPanChanged.
        /// </summary>
        public void UpdateZoomedInPan()
        {
            this.ZoomedInPanPx = GetZoomedInPanPixels();
        }

        /// <summary>
        /// Must be paired with ResumePropertyUpdates; until then, the cached setters never reach
        /// the camera.
        /// </summary>
        private void SuspendPropertyUpdates()
        {
            suspendPropUpdates = true;
        }

        /// <summary>
        /// Resuming syncs the zoom buttons to the cached state. If the camera is open, it pushes
        /// every cached value through CameraConfigure, bracketed by the same zoom notifications as
        /// the IsZoomed setter.
        /// </summary>
        private void ResumePropertyUpdates()
        {
            suspendPropUpdates = false;

            m_btnZoomIn.Enabled = !IsZoomed;
            m_btnZoomOut.Enabled = IsZoomed;

            // Apply the cached settings to the camera.
            if (CameraIsActive)
            {
                ZoomChangeBeginNotify();
                CameraConfigure();
                ZoomStateChangedNotify(IsZoomed ? Zoom.Zoomed : Zoom.Normal);
                ZoomChangeEndNotify();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the saved video settings into the cache with camera updates suspended, then pushes
        /// them to the camera in one pass when updates resume.
        /// </summary>
        public void LoadPropertiesFromConfigFile()
        {
            SuspendPropertyUpdates();
            try
            {
                this.MasterGain = ConfigFile<ConfigFileVideo>.Config.Gain;
                this.Exposure = ConfigFile<ConfigFileVideo>.Config.Exposure;
                this.UseAutoGain = ConfigFile<ConfigFileVideo>.Config.UseAutoGain;
                this.UseAutoExposure = ConfigFile<ConfigFileVideo>.Config.UseAutoExposure;
                this.FlipHorizontal = ConfigFile<ConfigFileVideo>.Config.FlipHorizontal;
                this.FlipVertical = ConfigFile<ConfigFileVideo>.Config.FlipVertical;
                // Because updates are suspended, this assignment neither changes the AOI nor
                // schedules a save.
                this.IsZoomed = ConfigFile<ConfigFileVideo>.Config.IsZoomed;
                // The pan is not stored in the config; it is rebuilt from the crosshair offset on
                // every load.
                UpdateZoomedInPan();
            }
            finally
            {
                // Resuming runs in finally so a failed config read does not leave the setters
                // suspended.
                ResumePropertyUpdates();
            }
        }

        /// <summary>
        /// Writes the cached values to the config, not values read from the camera, then serializes
        /// the file. The pan and colour gains are not saved here.
        /// </summary>
        public void SavePropertiesToConfigFile()
        {
            ConfigFile<ConfigFileVideo>.Config.Gain = this.MasterGain;
            ConfigFile<ConfigFileVideo>.Config.UseAutoGain = this.UseAutoGain;
            ConfigFile<ConfigFileVideo>.Config.UseAutoExposure = this.UseAutoExposure;
            ConfigFile<ConfigFileVideo>.Config.Exposure = this.Exposure;
            ConfigFile<ConfigFileVideo>.Config.FlipHorizontal = this.FlipHorizontal;
            ConfigFile<ConfigFileVideo>.Config.FlipVertical = this.FlipVertical;
            ConfigFile<ConfigFileVideo>.Config.IsZoomed = this.IsZoomed;

            ConfigFile<ConfigFileVideo>.Serialize();
        }

        /// <summary>
        /// The settings are saved after the modal dialog closes, whatever it returned.
        /// </summary>
        public void DoPropertiesDialog(bool showAdvanced)
        {
            if (CameraIsActive)
            {
                VideoOptionsForm dlg = new VideoOptionsForm(this, showAdvanced);
                dlg.ShowDialog(this);
                SavePropertiesToConfigFile();
            }
        }

        public void DoCaptureImageDialog()
        {
            if (CameraIsActive)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // Colons from the time are replaced by underscores because Windows file names
                // cannot contain a colon.
                dlg.FileName = "VideoCapture " + DateTime.Now.ToLongTimeString().Replace(':', '_');
                dlg.Filter = "PNG|*.png|JPEG|*.jpg|BMP|*.bmp";
                dlg.AddExtension = true;
                // The file format follows from the chosen path; see CaptureImage(string).
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CaptureImage(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Opens the camera and sets the UI to match. A failure is not rethrown; its message
        /// replaces the "Camera not found." text.
        /// </summary>
        public void VideoStart()
        {
            try
            {
                // InitializeCamera closes any open camera first, so calling VideoStart again
                // restarts from scratch.
                InitializeCamera();
                // Checked after a successful return as well, because the camera may still not be
                // open.
                if (CameraIsActive)
                {
                    m_labelNOCAM.Visible = false;
                    m_btnCapture.Enabled = true;
                    m_btnZoomIn.Enabled = !IsZoomed;
                    m_btnZoomOut.Enabled = IsZoomed;
                    buttonAdjust.Enabled = true;
                    DisplayWindow.Visible = true;
                }
                else
                {
                    m_labelNOCAM.Visible = true;
                    m_btnCapture.Enabled = false;
                    m_btnZoomIn.Enabled = false;
                    m_btnZoomOut.Enabled = false;
                    buttonAdjust.Enabled = false;
                    DisplayWindow.Visible = false;
                }
            }
            catch (Exception ex)
            {
                m_labelNOCAM.Text = ex.Message;
                m_labelNOCAM.Visible = true;
                m_btnCapture.Enabled = false;
                m_btnZoomIn.Enabled = false;
                m_btnZoomOut.Enabled = false;
                buttonAdjust.Enabled = false;
                DisplayWindow.Visible = false;
            }
        }

        /// <summary>
        /// DeinitializeCamera already sets the same UI state while the camera object exists; the
        /// lines below repeat it here without that condition.
        /// </summary>
        public void VideoStop()
        {
            DeinitializeCamera();

            m_labelNOCAM.Visible = true;
            m_btnCapture.Enabled = false;
            m_btnZoomIn.Enabled = false;
            m_btnZoomOut.Enabled = false;
            buttonAdjust.Enabled = false;
            DisplayWindow.Visible = false;
        }

        /// <summary>
        /// Returns the current frame as an in-memory Bitmap by saving it to a temporary BMP file
        /// and reading it back. Returns null when the camera is closed.
        /// </summary>
        public Bitmap CaptureImage()
        {
            if (!CameraIsActive)
            {
                return null;
            }

            // GetTempFileName creates an empty, uniquely named file, which the camera save then
            // overwrites.
            string filePath = Path.GetTempFileName();
            m_Camera.Image.Save(filePath, ImageFormat.Bmp);

            Bitmap bitmap = null;
            // The image is copied into a new Bitmap inside using, because Image.FromFile keeps the
            // file locked until disposed; without the copy, the delete below would fail.
            using (Image image = Image.FromFile(filePath))
            {
                bitmap = new Bitmap(image);
            }

            // A failed delete only leaves a temporary file behind; the captured bitmap is still
            // returned.
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            catch
            {

            }
            return bitmap;
        }

        /// <summary>
        /// Saves the current frame to the given path. This does nothing when the camera is closed.
        /// </summary>
        public void CaptureImage(string fullPath)
        {
            if (!CameraIsActive)
            {
                return;
            }

            m_Camera.Image.Save(fullPath);
        }
        #endregion



        #region UEye Functions

        /// <summary>
        /// Turns any non-success status from a camera call into a HardwareException, so callers can
        /// use ordinary try/catch and every failed call stops the sequence it is in.
        /// </summary>
        private void TryCmd(uEye.Defines.Status ret)
        {
            if (ret != uEye.Defines.Status.Success)
            {
                throw new HardwareException(GetErrorMessage(ret));
            }
        }

        /// <summary>
        /// Maps a camera status to a readable message for HardwareException. Success also has a
        /// text even though TryCmd never passes it.
        /// </summary>
        private static string GetErrorMessage(uEye.Defines.Status status)
        {
            switch (status)
            {
                case uEye.Defines.Status.NoSuccess:
                    return "An error was encountered.";
                case uEye.Defines.Status.Success:
                    return "Function executed successfully.";
                case uEye.Defines.Status.IoRequestFailed:
                    return "An IO request from the uEye driver failed.";
                case uEye.Defines.Status.CantOpenDevice:
                    return "An attempt to initialize or select the camera failed.";
                case uEye.Defines.Status.CantOpenRegistry:
                    return "Error opening a Windows registry key.";
                case uEye.Defines.Status.CantReadRegistry:
                    return "Error reading settings from the Windows registry.";
                case uEye.Defines.Status.NoImageMemAllocated:
                    return "The driver could not allocate memory.";
                case uEye.Defines.Status.CantCleanupMemory:
                    return "The driver could not release the allocated memory.";
                case uEye.Defines.Status.CantCommunicateWithDriver:
                    return "Communication with the driver failed because no driver has been loaded.";
                case uEye.Defines.Status.FunctionNotSupportedYet:
                    return "The function is not supported yet.";
                case uEye.Defines.Status.InvalidCaptureMode:
                    return "The function can not be executed in the current camera operating mode.";
                case uEye.Defines.Status.InvalidMemoryPointer:
                    return "Invalid pointer or invalid memory ID.";
                case uEye.Defines.Status.FileWriteOpenError:
                    return "File cannot be opened for writing or reading.";
                case uEye.Defines.Status.FileReadOpenError:
                    return "The file cannot be opened.";
                case uEye.Defines.Status.FileReadInvalidBmpId:
                    return "The specified file is not a valid bitmap file.";
                case uEye.Defines.Status.FileReadInvalidBmpSize:
                    return "The bitmap size is not correct (bitmap too large).";
                case uEye.Defines.Status.NoActiveImgMem:
                    return "No active image memory available.";
                case uEye.Defines.Status.SequenceListEmpty:
                    return "The sequence list is empty and cannot be deleted.";
                case uEye.Defines.Status.CantAddToSequence:
                    return "The image memory is already included in the sequence and cannot be added again.";
                case uEye.Defines.Status.SequenceBufAlreadyLocked:
                    return "The memory could not be locked. The pointer to the buffer is invalid.";
                case uEye.Defines.Status.InvalidDeviceId:
                    return "The device ID is invalid. Valid IDs start from 1 for USB cameras, and from 1001 for GigE cameras.";
                case uEye.Defines.Status.InvalidBoardId:
                    return "The board ID is invalid. Valid IDs range from 1 through 255.";
                case uEye.Defines.Status.AllDevicesBusy:
                    return "All cameras are in use.";
                case uEye.Defines.Status.TimedOut:
                    return "A timeout occurred. An image capturing process could not be terminated within the allowable period.";
                case uEye.Defines.Status.NullPointer:
                    return "Invalid array";
                case uEye.Defines.Status.InvalidParameter:
                    return "One of the submitted parameters is outside the valid range or is not supported for this sensor or is not available in this mode.";
                case uEye.Defines.Status.OutOfMemory:
                    return "No memory could be allocated.";
                case uEye.Defines.Status.AccessViolation:
                    return "An internal error has occurred.";
                case uEye.Defines.Status.NoUsb20:
                    return "The camera is connected to a port which does not support the USB 2.0 high-speed standard.\nCameras without a memory board cannot be operated on a USB 1.1 port.";
                case uEye.Defines.Status.CaptureRunning:
                    return "A capturing operation is in progress and must be terminated first.";
                case uEye.Defines.Status.ImageNotPresent:
                    return "The requested image is not available in the camera memory or is no longer valid.";
                case uEye.Defines.Status.TriggerActivated:
                    return "The function cannot be used because the camera is waiting for a trigger signal.";
                case uEye.Defines.Status.CrcError:
                    return "A CRC error-correction problem occurred while reading the settings.";
                case uEye.Defines.Status.NotYetReleased:
                    return "This function has not been enabled yet in this version.";
                case uEye.Defines.Status.NotCalibrated:
                    return "The camera does not contain any calibration data.";
                case uEye.Defines.Status.WaitingForKernel:
                    return "The system is waiting for the kernel driver to respond.";
                case uEye.Defines.Status.NotSupported:
                    return "The camera model used here does not support this function or setting.";
                case uEye.Defines.Status.TriggerNotActivated:
                    return "The function is not possible as trigger is disabled.";
                case uEye.Defines.Status.OperationAborted:
                    return "The dialog was canceled without a selection so that no file could be saved.";
                case uEye.Defines.Status.BadStructureSize:
                    return "An internal structure has an incorrect size.";
                case uEye.Defines.Status.InvalidBufferSize:
                    return "The image memory has an inappropriate size to store the image in the desired format.";
                case uEye.Defines.Status.InvalidPixelClock:
                    return "This setting is not available for the currently set pixel clock frequency.";
                case uEye.Defines.Status.InvalidExposureTime:
                    return "This setting is not available for the currently set exposure time.";
                case uEye.Defines.Status.AutoExposureRunning:
                    return "This setting cannot be changed while automatic exposure time control is enabled.";
                case uEye.Defines.Status.CannotCreateBbSurf:
                    return "The BackBuffer surface cannot be created.";
                case uEye.Defines.Status.CannotCreateBbMix:
                    return "The BackBuffer mix surface cannot be created.";
                case uEye.Defines.Status.BbOvlmemNull:
                    return "The BackBuffer overlay memory cannot be locked.";
                case uEye.Defines.Status.CannotCreateBbOvl:
                    return "The BackBuffer overlay memory cannot be created.";
                case uEye.Defines.Status.NotSuppInOvlSurfMode:
                    return "Not supported in BackBuffer Overlay mode.";
                case uEye.Defines.Status.InvalidSurface:
                    return "Back buffer surface invalid.";
                case uEye.Defines.Status.SurfaceLost:
                    return "Back buffer surface not found.";
                case uEye.Defines.Status.ReleaseBbOvlDc:
                    return "Error releasing the overlay device context.";
                case uEye.Defines.Status.BbTimerNotCreated:
                    return "The back buffer timer could not be created.";
                case uEye.Defines.Status.BbOvlNotEn:
                    return "The back buffer overlay was not enabled.";
                case uEye.Defines.Status.OnlyInBbMode:
                    return "Only possible in BackBuffer mode.";
                case uEye.Defines.Status.InvalidColorFormat:
                    return "Invalid color format";
                case uEye.Defines.Status.InvalidWbBinningMode:
                    return "Mono binning/mono sub-sampling do not support automatic white balance.";
                case uEye.Defines.Status.InvalidI2cDeviceAddress:
                    return "Invalid I2C device address";
                case uEye.Defines.Status.CouldNotConvert:
                    return "The current image could not be processed.";
                case uEye.Defines.Status.TransferError:
                    return "Transfer error. Frequent transfer errors can mostly be avoided by reducing the pixel rate.";
                case uEye.Defines.Status.ParameterSetNotPresent:
                    return "Parameter set is not present.";
                case uEye.Defines.Status.InvalidCameraType:
                    return "The camera type defined in the .ini file does not match the current camera model.";
                case uEye.Defines.Status.InvalidHostIpHibyte:
                    return "Invalid HIBYTE of host address";
                case uEye.Defines.Status.CmNotSuppInCurrDisplaymode:
                    return "The color mode is not supported in the current display mode.";
                case uEye.Defines.Status.NoIrFilter:
                    return "No IR filter available";
                case uEye.Defines.Status.StarterFwUploadNeeded:
                    return "The camera's starter firmware is not compatible with the driver and needs to be updated.";
                case uEye.Defines.Status.DrLibraryNotFound:
                    return "The DirectRenderer library could not be found.";
                case uEye.Defines.Status.DrDeviceOutOfMemory:
                    return "Not enough graphics memory available.";
                case uEye.Defines.Status.DrCannotCreateSurface:
                    return "The image surface or overlay surface could not be created.";
                case uEye.Defines.Status.DrCannotCreateVertexBuffer:
                    return "The vertex buffer could not be created.";
                case uEye.Defines.Status.DrCannotCreateTexture:
                    return "The texture could not be created.";
                case uEye.Defines.Status.DrCannotLockOverlaySurface:
                    return "The overlay surface could not be locked.";
                case uEye.Defines.Status.DrCannotUnlockOverlaySurface:
                    return "The overlay surface could not be unlocked.";
                case uEye.Defines.Status.DrCannotGetOverlayDc:
                    return "Could not get the device context handle for the overlay.";
                case uEye.Defines.Status.DrCannotReleaseOverlayDc:
                    return "Could not release the device context handle for the overlay.";
                case uEye.Defines.Status.DrDeviceCapsInsufficient:
                    return "Function is not supported by the graphics hardware.";
                case uEye.Defines.Status.IncompatibleSetting:
                    return "Because of other incompatible settings the function is not possible.";
                case uEye.Defines.Status.DrNotAllowedWhileDcIsActive:
                    return "A device context handle is still open in the application.";
                case uEye.Defines.Status.DeviceAlreadyPaired:
                    return "The device is already paired.";
                case uEye.Defines.Status.SubnetmaskMismatch:
                    return "The subnet mask of the camera and PC network card are different.";
                case uEye.Defines.Status.SubnetMismatch:
                    return "The subnet of the camera and PC network card are different.";
                case uEye.Defines.Status.InvalidIpConfiguration:
                    return "The configuration of the IP address is invalid.";
                case uEye.Defines.Status.DeviceNotCompatible:
                    return "The device is not compatible to the drivers.";
                case uEye.Defines.Status.NetworkFrameSizeIncompatible:
                    return "The settings for the image size of the camera are not compatible to the PC network card.";
                case uEye.Defines.Status.NetworkConfigurationInvalid:
                    return "The configuration of the network card is invalid.";
                case uEye.Defines.Status.ErrorCpuIdleStatesConfiguration:
                    return "The configuration of the CPU idle has failed.";
                // Any status not listed above gets its enum name in the message, so new codes are
                // still identifiable.
                default:
                    return $"Unknown camera error: '{status}'";
            }
        }
        #endregion

        /// <summary>
        /// Builds a multi-line text dump of the current timing, pixel format, AOI, binning,
        /// subsampling and measured frame rate. The read results are not checked, so a failed read
        /// shows whatever value came back.
        /// </summary>
        string GetCameraSettings()
        {
            try
            {
                string strMsg = "*** Camera Settings Dump ***";

                // The value is logged exactly as the camera returns it.
                this.m_Camera.Timing.PixelClock.Get(out int pixelClockHz);
                strMsg += "\r\n             PixelClock: " + pixelClockHz;

                this.m_Camera.Timing.Framerate.Get(out double framesPerSecond);
                strMsg += "\r\n             Framerate:  " + framesPerSecond;

                double exposure;
                this.m_Camera.Timing.Exposure.Get(out exposure);
                strMsg += "\r\n             Exposure:   " + exposure;

                ColorMode pixelFormat;
                this.m_Camera.PixelFormat.Get(out pixelFormat);
                strMsg += "\r\n             PixelFormat: " + pixelFormat.ToString();

                Rectangle AOI;
                this.m_Camera.Size.AOI.Get(out AOI);
                strMsg += "\r\n             Size.AOI: " + AOI.ToString();

                BinningMode binning;
                this.m_Camera.Size.Binning.Get(out binning);
                strMsg += "\r\n             Size.Binning: " + binning.ToString();

                SubsamplingMode subsampling;
                this.m_Camera.Size.Subsampling.Get(out subsampling);
                strMsg += "\r\n             Size.Subsampling: " + subsampling.ToString();

                this.m_Camera.Timing.Framerate.GetCurrentFps(out double currentFps);
                strMsg += "\r\n             Fps: " + currentFps.ToString("00.00");

                // Every line after the header starts with a line break and the same indent, so the
                // dump reads as one aligned block in the log.
                return strMsg;
            }
            catch (Exception ex)
            {
                // The failure is wrapped, so the log shows which dump failed with the camera error
                // kept as the inner exception.
                throw new Exception("Error dumping camera settings.", ex);
            }
        }

        /// <summary>
        /// Builds a dump of the capture error counters reported by the camera. Only counters with a
        /// non-zero value are listed.
        /// </summary>
        string GetCaptureStatus()
        {
            try
            {
                // The dump starts with a header, so a status with every counter at zero produces
                // just the header line.
                string strMsg = "*** Capture Status Dump ***";

                CaptureStatus capStatus;
                // Unlike GetCameraSettings, a failed status read throws through TryCmd and no
                // partial dump is returned.
                TryCmd(this.m_Camera.Information.GetCaptureStatus(out capStatus));

                // Each non-zero counter is appended on its own continuation line. For example, a
                // missed-image count of 3 adds "Eth.MissedImages = 3".
                if (capStatus.Api.ConversionFailed != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Api.ConversionFailed = {0}", capStatus.Api.ConversionFailed);
                }
                if (capStatus.Api.ImageLocked != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Api.ImageLocked = {0}", capStatus.Api.ImageLocked);
                }
                if (capStatus.Api.NoDestMem != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Api.NoDestMem = {0}", capStatus.Api.NoDestMem);
                }
                if (capStatus.DevTimeout != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("DevTimeout = {0}", capStatus.DevTimeout);
                }
                if (capStatus.Driver.DeviceNotReady != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Driver.DeviceNotReady = {0}", capStatus.Driver.DeviceNotReady);
                }
                if (capStatus.Driver.OutOfBuffer != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Driver.OutOfBuffer = {0}", capStatus.Driver.OutOfBuffer);
                }
                if (capStatus.Eth.BufferOverrun != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Eth.BufferOverrun = {0}", capStatus.Eth.BufferOverrun);
                }
                if (capStatus.Eth.MissedImages != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Eth.MissedImages = {0}", capStatus.Eth.MissedImages);
                }
                if (capStatus.Total != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Total = {0}", capStatus.Total);
                }
                if (capStatus.Usb.TransferFailed != 0)
                {
                    if (!string.IsNullOrWhiteSpace(strMsg))
                    {
                        strMsg += "\r\n             ";
                    }
                    strMsg += string.Format("Usb.TransferFailed = {0}", capStatus.Usb.TransferFailed);
                }

                // Reaches LogCaptureStatus, which writes it at info level.
                return strMsg;
            }
            catch (Exception ex)
            {
                throw new Exception("Error dumping camera capture status.", ex);
            }
        }

        /// <summary>
        /// Writes the camera settings dump to the log when LogFileEnabled is set.
        /// </summary>
        void LogCameraSettings()
        {
            // With logging off, the method returns before the camera is queried, so it cannot
            // fail.
            if (!ConfigFile<ConfigFileVideo>.Config.LogFileEnabled)
            {
                return;
            }

            // Starts empty, so when the dump throws, the finally block below has nothing to write.
            string strSettingsMsg = string.Empty;
            try
            {
                // Get camera settings and status.
                strSettingsMsg = GetCameraSettings();
            }
            catch (Exception ex)
            {
                try
                {
                    Lorvovia.Logger.Logger.Instance.LogError(ex);
                }
                catch
                {

                }
                // The error is logged first and then rethrown, so the capture-status handler stops
                // capture and shows the error dialog.
                throw ex;
            }
            finally
            {
                // Try log something regardless if there is an exception or not.
                try
                {
                    // Whatever was gathered is written at info level, and a logger failure here is
                    // swallowed.
                    if (!string.IsNullOrWhiteSpace(strSettingsMsg))
                    {
                        Lorvovia.Logger.Logger.Instance.LogInfo(strSettingsMsg);
                    }
                }
                catch (Exception ex)
                {
                    // A failure to write the info entry is logged as an error, and a failure of
                    // that is ignored.
                    try
                    {
                        Lorvovia.Logger.Logger.Instance.LogError(ex);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as LogCameraSettings, for the capture status dump: skipped when logging is
        /// off, logged and rethrown on failure.
        /// </summary>
        void LogCaptureStatus()
        {
            if (!ConfigFile<ConfigFileVideo>.Config.LogFileEnabled)
            {
                return;
            }

            string strStatusMsg = string.Empty;
            try
            {
                // Get camera settings and status.
                strStatusMsg = GetCaptureStatus();
            }
            catch (Exception ex)
            {
                try
                {
                    Lorvovia.Logger.Logger.Instance.LogError(ex);
                }
                catch
                {

                }
                // Rethrows into the capture-status handler, which ends with capture stopped and an
                // error dialog.
                throw ex;
            }
            finally
            {
                // Try log something regardless if there is an exception or not.
                try
                {
                    // An empty message means the dump failed, so nothing is written at info level.
                    if (!string.IsNullOrWhiteSpace(strStatusMsg))
                    {
                        Lorvovia.Logger.Logger.Instance.LogInfo(strStatusMsg);
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        Lorvovia.Logger.Logger.Instance.LogError(ex);
                    }
                    catch
                    {

                    }
                }
            }
        }
    }
}
