/*
 * Builds and runs the microscope window: one optical video view and up to three AFM scan views
 * side by side, with a strip of scan thumbnails beneath them and toolbars for view, cursor and
 * capture commands. The constructor picks the view set, which differs when the real-time director
 * reports a Mirage system: the second column then hosts an embedded spectra-array form and there
 * is one scan view and six thumbnails fewer. LoadRTDirector must run before InputViews or
 * InputThumbnails are used, and LoadRTEvents and UnloadRTEvents attach and detach the same device,
 * video and AFM handlers as a pair. The m_views order, m_fullScreenView and m_cursorType are the
 * state shared by the layout code, the toolbar handlers and the registry save/restore.
 * Interactions on any one scan view (pointing, scan box, rulers, layout) are copied to the others
 * so all of them stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.Plot;
using Lorvovia.Plot2D;
using AnalysisStudio.AFM;
using AnalysisStudio.NanoIR;
using AnalysisStudio.Mirage;
using Lorvovia.Config;
using Lorvovia.Utilities;

namespace AnalysisStudio
{
    public partial class MainFormMicroscope : Form, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Needs a fully built director: its NanoIR and AFM members are read here and through the
        /// properties that LoadRTDirector makes usable.
        /// </summary>
        public MainFormMicroscope(DirectorOfRealtimeManagement rtDirector)
        {
            InitializeComponent();
            // Mirage systems show optical, array, image 1 and image 2, so the view buttons keep
            // their positions but get new captions; the third scan channel is never placed in the
            // layout.
            if (rtDirector.NanoIR.IsMirage)
            {
                // An empty host for now; LoadRTEvents fills it with the embedded array form once
                // real-time events are loaded.
                arrayHost = new UserControl();
                arrayHost.Dock = DockStyle.Fill;
                // Index in m_views is the column in layoutPanelControls and the number the view
                // buttons and full-screen buttons use, so this order must match the toolbar order.
                m_views = new UserControl[] { m_toolBoxVideo, arrayHost, m_toolBoxScanChannel1, m_toolBoxScanChannel2 };
                viewVideoToolStripButton.Text = "Optical";
                viewVideoToolStripButton.ToolTipText = "Show optical image";
                fullScreenVideoToolStripButton.Text = "Optical Full Screen";
                fullScreenVideoToolStripButton.ToolTipText = "Expand optical image to full screen";


                // Button 1 now toggles m_views[1], which is the array host rather than a scan
                // channel.
                viewChannel1ToolStripButton.Text = "Array";
                viewChannel1ToolStripButton.ToolTipText = "Show Array View";
                fullScreenChannel1ToolStripButton.Text = "Array View Full Screen";
                fullScreenChannel1ToolStripButton.ToolTipText = "Expand Array View to full screen";


                viewChannel2ToolStripButton.Text = "Image 1";
                viewChannel2ToolStripButton.ToolTipText = "Show Image View 1";
                fullScreenChannel2ToolStripButton.Text = "Image View 1 Full Screen";
                fullScreenChannel2ToolStripButton.ToolTipText = "Expand Image View 1 to full screen";


                viewChannel3ToolStripButton.Text = "Image 2";
                viewChannel3ToolStripButton.ToolTipText = "Show Image View 2";
                fullScreenChannel3ToolStripButton.Text = "Image View 2 Full Screen";
                fullScreenChannel3ToolStripButton.ToolTipText = "Expand Image View 2 to full screen";



            }
            else
            {
                // The standard layout keeps all three scan channels in columns 1 to 3.
                m_views = new UserControl[] { m_toolBoxVideo, m_toolBoxScanChannel1, m_toolBoxScanChannel2, m_toolBoxScanChannel3 };
            }

            // Clearing drops the designer's fixed placement so the columns follow m_views exactly;
            // on Mirage this is also what removes scan channel 3 from view.
            layoutPanelControls.Controls.Clear();
            int index = 0;
            foreach (UserControl view in m_views)
            {
                layoutPanelControls.Controls.Add(view, index++, 0);
            }

            // Must come before the loop below, because InputViews reads the rtDirector field that
            // this call sets.
            LoadRTDirector(rtDirector);

            // Load restores the saved location and first layout, Shown starts the video stream and
            // FormClosing stops it.
            Load += MainFormMicroscope_Load;
            Shown += MainFormMicroscope_Shown;
            FormClosing += MainFormMicroscope_FormClosing;

            // Every scan view's layout and expand state changes are relayed to its siblings, and
            // its image events are fanned out so pointing, scan boxes and rulers appear on every
            // view at once.
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.LayoutChanged += ToolScanChannel_LayoutChanged;
                obj.VisualStateChanged += ToolScanChannel_GroupExpandStateChanged;

                obj.Image.PointingTo += Image_PointingTo;
                obj.Image.DrawedScanbox += Image_DrawScanbox;
                obj.Image.DrawedSelectLine += Image_DrawRuler;
                obj.Image.CreatedRuler += Image_CreatedRuler;
                obj.Image.RemovedRuler += Image_RemovedRuler;

                // Each scan view also reacts to acquisition mode changes on its own, separate from
                // the form's handler added in LoadRTDirector.
                rtDirector.AcquisitionModeChanged += obj.m_rtDirector_AcquisitionModeChanged;
            }
        }

        /// <summary>
        /// Builds a new array on each read: two scan views on Mirage, three otherwise. Callers loop
        /// over it often, so the count always matches the live view set.
        /// </summary>
        public ToolScanChannel[] InputViews
        {
            get
            {
                if (rtDirector.NanoIR.IsMirage)
                {
                    return new ToolScanChannel[] { m_toolBoxScanChannel1, m_toolBoxScanChannel2 };
                }
                return new ToolScanChannel[] { m_toolBoxScanChannel1, m_toolBoxScanChannel2, m_toolBoxScanChannel3 };
            }
        }

        /// <summary>
        /// Returns two thumbnails on Mirage and all eight otherwise; position in this array gives
        /// the 1-based id handed to each thumbnail in LoadRTDirector.
        /// </summary>
        public ControlPanelScanThumbnail[] InputThumbnails
        {
            get
            {
                if (rtDirector.NanoIR.IsMirage)
                {
                    return new ControlPanelScanThumbnail[] { controlAFMThumbnail1, controlAFMThumbnail2 };
                }
                return new ControlPanelScanThumbnail[] {
                    controlAFMThumbnail1, controlAFMThumbnail2, controlAFMThumbnail3, controlAFMThumbnail4,
                    controlAFMThumbnail5, controlAFMThumbnail6, controlAFMThumbnail7, controlAFMThumbnail8 };
            }
        }

        /// <summary>
        /// Exposes the video control inside the optical tool box for start, stop and calibration
        /// state.
        /// </summary>
        public AnalysisStudio.Video.VideoCtrl Video { get { return m_toolBoxVideo.Video; } }

        /// <summary>
        /// Most scan-related work in this form is skipped when this is false, and the toolbar
        /// container is hidden by UpdateToolBarState.
        /// </summary>
        public bool HasScanner { get { return rtDirector.AFM.Hardware.HasScanStage; } }



        /// <summary>
        /// Holds the splitter position to return to when the thumbnails are expanded again;
        /// splitter moves update it only while the splitter is movable.
        /// </summary>
        private int CachedSplitterDistance
        {
            get;
            set;
        }

        #region Properties used to collect window state for registry persistence.

        /// <summary>
        /// One record per entry of m_views, used to persist which views are shown and which one
        /// fills the window.
        /// </summary>
        public class ViewState
        {
            /// <summary>
            /// Index of view
            /// </summary>
            public int Index;

            /// <summary>
            /// Flags if the view is visible
            /// </summary>
            public bool Visible;

            /// <summary>
            /// Flags if the view is to be maximized
            /// </summary>
            public bool FullScreen;
        }

        /// <summary>
        /// Reading yields one state per view in m_views order, so Index matches the layout column
        /// and the view buttons.
        /// </summary>
        public List<ViewState> ToolViewStates
        {
            get
            {
                List<ViewState> states = new List<ViewState>();

                // At most one entry can have FullScreen true, because only one view can be
                // m_fullScreenView.
                for (int i = 0; i < m_views.Length; i++)
                {
                    states.Add(new ViewState { Index = i, Visible = m_views[i].Visible, FullScreen = m_fullScreenView == m_views[i] });
                }

                return states;
            }
            // Applying a list replaces the full-screen choice; if several entries claim full
            // screen the last one wins, and entries left out keep their current visibility.
            set
            {
                try
                {
                    // Cleared first so a list with no full-screen entry returns to the normal
                    // side-by-side layout.
                    m_fullScreenView = null;
                    foreach (ViewState viewState in value)
                    {
                        // Set visible state
                        m_views[viewState.Index].Visible = viewState.Visible;

                        // Full screen if indicated
                        if (viewState.FullScreen)
                        {
                            m_fullScreenView = m_views[viewState.Index];
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An index outside m_views ends up here as IndexOutOfRangeException, wrapped
                    // so the caller sees which restore failed.
                    throw new Exception("Error restoring microscope window view states.", ex);
                }
                finally
                {
                    // Enable/disable buttons and update layout
                    UpdateLayout();
                    // Runs even after a failed restore so the columns, toolbar images and scan
                    // images match whatever state was applied.
                    ResetImages();
                }
            }
        }

        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                // Disable closing via X close button
                const int CP_NOCLOSE_BUTTON = 0x200;
                CreateParams myCp = base.CreateParams;
                // OR-ing keeps every style the base class set and only adds the no-close flag; the
                // designer also turns the control box off.
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        /// <summary>
        /// Used to enable optical calibration mode
        /// </summary>
        /// <param name="bEn"></param>
        public void EnableOpticalCalibrationMode(bool bEn)
        {
            // Calibration mode hides the whole toolbar container so only the views remain.
            if (bEn)
            {
                toolStripContainer1.Visible = false;
            }
            else
            {
                toolStripContainer1.Visible = true;
            }
            // Video_MouseUp checks this flag to send clicks to CalibrationClick instead of moving
            // the stage or tip.
            _opticalCalibrationMode = bEn;
        }

        /// <summary>
        /// Used to maximize the optical view
        /// </summary>
        public void MaximizeOpticalView()
        {
            // Also forces the optical view visible, since a full-screen view that is hidden would
            // leave the window empty.
            m_fullScreenView = m_views[0];
            m_views[0].Visible = true;
            UpdateLayout();
            ResetImages();
        }

        /// <summary>
        /// Used to capture an image of optical view
        /// </summary>
        public System.Drawing.Bitmap OpticalCapture(ref int sensorPixelWidth, ref int sensorPixelHeight)
        {
            // The sensor size is written to the ref arguments only when a capture happens; on the
            // null path the caller's values stay unchanged.
            if (m_toolBoxVideo != null)
            {
                sensorPixelWidth = m_toolBoxVideo.Video.CameraPixelWidth;
                sensorPixelHeight = m_toolBoxVideo.Video.CameraPixelHeight;
                return m_toolBoxVideo.CaptureImage();
            }
            return null;
        }
        /// <summary>
        /// Gets the current objective
        /// </summary>
        /// <returns></returns>
        public ConfigFileVideo.ObjectiveLensDefinition GetObjective()
        {
            return m_toolBoxVideo.CurrentObjective;
        }

        /// <summary>
        /// Set a new objective.
        /// </summary>
        /// <param name="obj"></param>
        public void SetObjective(ConfigFileVideo.ObjectiveLensDefinition obj, System.Threading.WaitHandle cxEvent, Action<Exception> callback = null)
        {
            // Passes straight through to the optical tool box, which owns objective changes, the
            // cancel handle and completion callback.
            m_toolBoxVideo.SetObjective(obj, cxEvent, callback);
        }
        public void SetFocusMode(bool focusMode, System.Threading.WaitHandle cxEvent, Action<Exception> callback)
        {
            m_toolBoxVideo.SetFocusMode(focusMode, cxEvent, callback);
        }
        public void ResetFocusMode()
        {
            m_toolBoxVideo.ResetFocusMode();
        }

        /// <summary>
        /// Update the layout to show visible views properly
        /// </summary>
        private void UpdateLayout()
        {
            // Guards against calls before the constructor has built the view list.
            if (m_views == null)
            {
                return;
            }

            // Column styles change one by one below; suspending layout keeps the panel from
            // relaying out after each change.
            layoutPanelControls.SuspendLayout();

            if (m_fullScreenView != null)
            {
                // Full-screen mode hides the thumbnail strip so the chosen view gets the whole
                // client area.
                splitContainer1.Panel2Collapsed = true;

                for (int i = 0; i < m_views.Length; i++)
                {
                    if (m_fullScreenView == m_views[i])
                    {
                        // The full screen view needs to be seen no matter what
                        layoutPanelControls.ColumnStyles[i].SizeType = SizeType.Percent;
                        // The chosen view is the only percent column, so its 50 takes all the
                        // width; the number itself only matters relative to other percent columns.
                        layoutPanelControls.ColumnStyles[i].Width = 50;
                    }
                    else
                    {
                        // All other views need to be hidden
                        layoutPanelControls.ColumnStyles[i].SizeType = SizeType.Absolute;
                        // Absolute width 0 hides the column while the control stays in the panel
                        // and keeps its own Visible flag.
                        layoutPanelControls.ColumnStyles[i].Width = 0;
                    }
                }
            }
            else
            {
                // The thumbnail strip is shown only on non-Mirage systems in the normal layout.
                splitContainer1.Panel2Collapsed = rtDirector.NanoIR.IsMirage;
                for (int i = 0; i < m_views.Length; i++)
                {
                    if (m_views[i].Visible)
                    {
                        // Visible views share the width equally: with three visible, each gets 50
                        // of 150 percent, about a third of the 1808-pixel panel, roughly 602
                        // pixels before margins.
                        layoutPanelControls.ColumnStyles[i].SizeType = SizeType.Percent;
                        layoutPanelControls.ColumnStyles[i].Width = 50;
                    }
                    else
                    {
                        layoutPanelControls.ColumnStyles[i].SizeType = SizeType.Absolute;
                        layoutPanelControls.ColumnStyles[i].Width = 0;
                    }
                }
            }

            // Resuming without an immediate layout, then forcing one, applies all column changes
            // in a single pass.
            layoutPanelControls.ResumeLayout(false);
            layoutPanelControls.PerformLayout();

            // Toolbar images and colours are derived from m_views visibility and m_fullScreenView,
            // so they are refreshed after every layout change.
            UpdateToolBarState();

            // Asks the AFM side to repaint the scan images for their new sizes.
            rtDirector.AFM.DoScanPaint();
        }


        /// <summary>
        /// Update all related toolbar buttons' state (images)
        /// </summary>
        private void UpdateToolBarState()
        {
            // Relies on m_views always having four entries, which both constructor branches
            // guarantee.
            if (HasScanner)
            {
                if (m_fullScreenView != null)
                {
                    // In full-screen mode only the full-screen view's buttons show the on image
                    // and highlight; every other view reads as off, whatever its own Visible flag.
                    viewVideoToolStripButton.Image = (m_fullScreenView == m_views[0]) ? GetImage(ToolBarImage.OPTICAL_ON) : GetImage(ToolBarImage.OPTICAL_OFF);
                    viewChannel1ToolStripButton.Image = (m_fullScreenView == m_views[1]) ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);
                    viewChannel2ToolStripButton.Image = (m_fullScreenView == m_views[2]) ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);
                    viewChannel3ToolStripButton.Image = (m_fullScreenView == m_views[3]) ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);

                    fullScreenVideoToolStripButton.Image = (m_fullScreenView == m_views[0]) ? GetImage(ToolBarImage.OPTICAL_FULL_ON) : GetImage(ToolBarImage.OPTICAL_FULL_OFF);
                    fullScreenChannel1ToolStripButton.Image = (m_fullScreenView == m_views[1]) ? GetImage(ToolBarImage.CHANNEL_FULL_ON) : GetImage(ToolBarImage.CHANNEL_FULL_OFF);
                    fullScreenChannel2ToolStripButton.Image = (m_fullScreenView == m_views[2]) ? GetImage(ToolBarImage.CHANNEL_FULL_ON) : GetImage(ToolBarImage.CHANNEL_FULL_OFF);
                    fullScreenChannel3ToolStripButton.Image = (m_fullScreenView == m_views[3]) ? GetImage(ToolBarImage.CHANNEL_FULL_ON) : GetImage(ToolBarImage.CHANNEL_FULL_OFF);

                    fullScreenVideoToolStripButton.BackColor = (m_fullScreenView == m_views[0]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    fullScreenChannel1ToolStripButton.BackColor = (m_fullScreenView == m_views[1]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    fullScreenChannel2ToolStripButton.BackColor = (m_fullScreenView == m_views[2]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    fullScreenChannel3ToolStripButton.BackColor = (m_fullScreenView == m_views[3]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;

                    viewVideoToolStripButton.BackColor = (m_fullScreenView == m_views[0]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel1ToolStripButton.BackColor = (m_fullScreenView == m_views[1]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel2ToolStripButton.BackColor = (m_fullScreenView == m_views[2]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel3ToolStripButton.BackColor = (m_fullScreenView == m_views[3]) ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                }
                else
                {
                    // Without a full-screen view, the full-screen buttons all show off and each
                    // view button follows its view's Visible flag.
                    fullScreenVideoToolStripButton.Image = GetImage(ToolBarImage.OPTICAL_FULL_OFF);
                    fullScreenChannel1ToolStripButton.Image = GetImage(ToolBarImage.CHANNEL_FULL_OFF);
                    fullScreenChannel2ToolStripButton.Image = GetImage(ToolBarImage.CHANNEL_FULL_OFF);
                    fullScreenChannel3ToolStripButton.Image = GetImage(ToolBarImage.CHANNEL_FULL_OFF);

                    fullScreenVideoToolStripButton.BackColor = SystemColors.Control;
                    fullScreenChannel1ToolStripButton.BackColor = SystemColors.Control;
                    fullScreenChannel2ToolStripButton.BackColor = SystemColors.Control;
                    fullScreenChannel3ToolStripButton.BackColor = SystemColors.Control;

                    viewVideoToolStripButton.Image = m_views[0].Visible ? GetImage(ToolBarImage.OPTICAL_ON) : GetImage(ToolBarImage.OPTICAL_OFF);
                    viewChannel1ToolStripButton.Image = m_views[1].Visible ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);
                    viewChannel2ToolStripButton.Image = m_views[2].Visible ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);
                    viewChannel3ToolStripButton.Image = m_views[3].Visible ? GetImage(ToolBarImage.CHANNEL_ON) : GetImage(ToolBarImage.CHANNEL_OFF);

                    viewVideoToolStripButton.BackColor = m_views[0].Visible ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel1ToolStripButton.BackColor = m_views[1].Visible ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel2ToolStripButton.BackColor = m_views[2].Visible ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                    viewChannel3ToolStripButton.BackColor = m_views[3].Visible ? SystemColors.GradientInactiveCaption : SystemColors.Control;
                }
            }
            else
            {
                // With no scan stage the toolbars serve no purpose, and LoadRTDirector has already
                // forced the optical view to full screen.
                toolStripContainer1.Visible = false;
            }
        }

        /// <summary>
        /// Recorded by the end-of-frame capture buttons so a later cancel knows which
        /// ScanFrameComplete handler to detach.
        /// </summary>
        private enum CaptureType { Now = 0, LastFrame, EOF, EOF_and_Withdraw }

        /// <summary>
        /// Values must stay in the same order as the image keys in m_toolbarImages: channel on/off,
        /// channel full on/off, optical on/off, optical full on/off, indexes 0 to 7.
        /// </summary>
        private enum ToolBarImage { CHANNEL_ON = 0, CHANNEL_OFF, CHANNEL_FULL_ON, CHANNEL_FULL_OFF, OPTICAL_ON, OPTICAL_OFF, OPTICAL_FULL_ON, OPTICAL_FULL_OFF }

        private Image GetImage(ToolBarImage img)
        {
            // The enum value is used directly as the ImageList index, so reordering either list
            // swaps toolbar images.
            return m_toolbarImages.Images[(int)img];
        }


        private void ResetImages()
        {
            if (HasScanner)
            {
                // Reset images of all available input views.
                foreach (ToolScanChannel view in InputViews)
                {
                    // Reset after layout changes so each image redraws for its new size.
                    view.Image.Reset();
                }
            }
        }


        /// <summary>
        /// Replays the click handler for the stored cursor type, passing null sender and args, so
        /// the restored cursor reaches every view and the toolbar check state.
        /// </summary>
        private void UpdateCursor()
        {
            if (HasScanner)
            {
                // Only these five cursor types are replayed; any other stored value leaves the
                // toolbar and views as they are.
                if (m_cursorType == PlotCursorType.Selector)
                {
                    pointerToolStripButton_Click(null, null);
                }
                else if (m_cursorType == PlotCursorType.Ruler)
                {
                    rulerToolStripButton_Click(null, null);
                }
                else if (m_cursorType == PlotCursorType.GrabHorPan)
                {
                    panToolStripButton_Click(null, null);
                }
                else if (m_cursorType == PlotCursorType.ZoomIn)
                {
                    zoomInToolStripButton_Click(null, null);
                }
                else if (m_cursorType == PlotCursorType.Cross)
                {
                    positionCursorToolStripButton_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Handling button selection change on the toolstrip
        /// </summary>
        private void DoSelectToolstripButton(object selected)
        {
            // Acts like a radio group: exactly the selected button ends up checked and all others
            // unchecked.
            ProcessButtonState(pointerToolStripButton, selected);
            ProcessButtonState(rulerToolStripButton, selected);
            ProcessButtonState(panToolStripButton, selected);
            ProcessButtonState(zoomInToolStripButton, selected);
            ProcessButtonState(positionCursorToolStripButton, selected);
            ProcessButtonState(rescanCursorToolStripButton, selected);
            ProcessButtonState(snomCursorToolStripButton, selected);
            // The accept and cancel buttons for a rescan box, and their separator, are shown only
            // while the rescan selection tool is active.
            bool showRescanSelection = selected == rescanCursorToolStripButton;
            toolStripSeparator5.Visible = showRescanSelection;
            afmScanSelectToolAccept.Visible = showRescanSelection;
            afmScanSelectToolCancel.Visible = showRescanSelection;
        }

        private void ProcessButtonState(ToolStripButton button, object selected)
        {
            // Comparison is by reference, so passing null unchecks every button.
            button.Checked = (button == selected);
        }

        private void ClearAllOptimizePoints()
        {
            // THIS MUST BE CALLED FROM THE CORRECT THREAD
            Program.AssureInvoke(this, () =>
            {
                // Focus offsets are cleared both in memory and in their registry copy, so they do
                // not come back on the next start.
                string regKey = ConfigFile<ConfigFileHardware>.Config.FocusOffsetRegKeyString;
                rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Clear();
                rtDirector.NanoIR.IRLaser.LaserCtrl.RegistryPurgeFocusOffsets(regKey);
            });
        }

        private void MoveTheTipAndSample(double dxUm, double dyUm)
        {
            // Shared with the cancel dialog: once set, every later step of the move below is
            // skipped.
            System.Threading.ManualResetEvent cxEvent = new System.Threading.ManualResetEvent(false);

            // Show Cancel message box
            CancelMessageBox msg = new CancelMessageBox("Please wait...", "Repositioning Probe Tip", cxEvent, null);
            // The dialog runs the action while showing a wait message with a cancel option; errors
            // from any step are shown to the user and stop the remaining steps.
            msg.ShowDialog(this, () =>
            {
                try
                {
                    // The tip is withdrawn first so the following stage moves happen with the
                    // probe off the surface.
                    rtDirector.AFM.Withdraw(null);
                    if (!cxEvent.WaitOne(0))
                    {
                        // Each step is entered only if cancel has not been requested; WaitOne(0)
                        // tests the event without blocking.
                        TranslateTipAndSample(dxUm, dyUm, cxEvent);

                        if (!cxEvent.WaitOne(0))
                        {
                            // Focus offsets are cleared before re-engaging because they were set
                            // for the old tip position.
                            ClearAllOptimizePoints();
                            rtDirector.AFM.Engage(cxEvent, null);

                            if (!cxEvent.WaitOne(0))
                            {
                                // Runs only after a successful, uncancelled engage at the new
                                // position.
                                rtDirector.AFM.AutoSetpoint();
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    Program.ShowErrorMessage(e);
                }
            });

        }

        private void TranslateTipAndSample(double dx, double dy, System.Threading.WaitHandle cxEvent)
        {
            // Distances are in microns, as computed from the video click in Video_MouseUp.
            double xoff = dx;
            double yoff = dy;

            if (!cxEvent.WaitOne(0))
            {
                // Sample stage and head stage move by equal and opposite amounts; for dx = 5, dy =
                // -3 the stage moves by (-5, 3) and the head stage by (5, -3).
                rtDirector.AFM.Stage.MoveRelative(-xoff, -yoff);
                rtDirector.AFM.HeadStage.MoveRelative(xoff, yoff);

                // Wait for stage to stop
                while (rtDirector.AFM.Stage.IsMovingX() && !cxEvent.WaitOne(50))
                {
                }
                // Each loop polls every 50 ms until that axis stops or cancel is signalled; the
                // axes are waited on one after another in X, Y order for each stage.
                while (rtDirector.AFM.Stage.IsMovingY() && !cxEvent.WaitOne(50))
                {
                }
                while (rtDirector.AFM.HeadStage.IsMovingX() && !cxEvent.WaitOne(50))
                {
                }
                while (rtDirector.AFM.HeadStage.IsMovingY() && !cxEvent.WaitOne(50))
                {
                }

                // Handle canceled
                if (cxEvent.WaitOne(0))
                {
                    // On cancel both stages are told to stop, since they may still be moving when
                    // the loops end early.
                    rtDirector.AFM.Stage.Stop();
                    rtDirector.AFM.HeadStage.Stop();
                }
            }
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            // Stored first: HasScanner, InputViews and InputThumbnails all read this field.
            this.rtDirector = rtDirector;

            m_toolBoxVideo.LoadRTDirector(this.rtDirector);

            // Inputs are cleared before being re-added so calling this more than once does not
            // register the thumbnails twice.
            this.rtDirector.AFM.ClearInputs();

            if (HasScanner)
            {
                // Thumbnail ids start at 1 and follow InputThumbnails order; each thumbnail is
                // also registered with the AFM as an input.
                int id = 1;
                foreach (ControlPanelScanThumbnail input in InputThumbnails)
                {
                    input.Initialize(this.rtDirector, id++);
                    input.ExpandStateChanged += obj_ExpandStateChanged;
                    this.rtDirector.AFM.AddInput(input);
                }

                // Scan view ids also start at 1, and every view gets the same thumbnail array as
                // its list of inputs.
                id = 1;
                foreach (ToolScanChannel view in InputViews)
                {
                    view.Initialize(this.rtDirector, id++, InputThumbnails);
                }
            }
            else
            {
                // Without a scan stage the optical view is forced to full screen and visible,
                // which is the only useful layout.
                m_fullScreenView = m_views[0];
                m_views[0].Visible = true;
            }

            // Enable focus control according to the focus drive status.
            try
            {
                // Each null check short-circuits, so a missing director, AFM or stage config gives
                // false rather than throwing.
                bool opticalZ = this.rtDirector != null && this.rtDirector.AFM != null && this.rtDirector.AFM.StageConfig != null && this.rtDirector.AFM.StageConfig.HasOpticalFocus;
                // Tip Z counts only on Mirage systems and only when the Z axis is configured and
                // enabled.
                bool tipZ = this.rtDirector != null && this.rtDirector.NanoIR != null && this.rtDirector.NanoIR.IsMirage && this.rtDirector.AFM != null && this.rtDirector.AFM.StageConfig != null && this.rtDirector.AFM.StageConfig.Z != null && this.rtDirector.AFM.StageConfig.Z.IsEnabled;
                // Focus drive buttons are shown if either an optical focus axis or an enabled
                // Mirage tip Z exists.
                m_toolBoxVideo.EnableFocusDriveControl = (opticalZ || tipZ);
            }
            catch (Exception ex)
            {
                // A failure here is only logged, leaving the focus control at the designer default
                // of disabled.
                Program.WriteToErrorLog(ex);
            }

            // Keeps the reference-point button visible only in SNOM mode.
            this.rtDirector.AcquisitionModeChanged += m_rtDirector_AcquisitionModeChanged;
        }
        public void LoadRTEvents()
        {
            if (HasScanner)
            {
                foreach (ToolScanChannel obj in InputViews)
                {
                    obj.LoadRTEvents();
                }

                foreach (ControlPanelScanThumbnail obj in InputThumbnails)
                {
                    obj.LoadRTEvents();
                }

                // Used to cancel any pending end-of-frame capture and lock the capture buttons
                // while an image sequence runs.
                rtDirector.AFM.ImageSequenceRunning += AFM_ImageSequenceRunning;


                // arrayHost exists only when the constructor took the Mirage branch, so both
                // checks are needed.
                if (rtDirector.NanoIR.IsMirage && arrayHost != null)
                {
                    // The array utility is built from the main form's Mirage controls and embedded
                    // in the array view column.
                    arrayForm = new UtilityArray(Program.TheMainForm.GetMirageControls());
                    arrayForm.Text = "IR Spectra Array";
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelMirage));
                    // Reuses the array button image from the Mirage control panel's resources.
                    arrayForm.scanToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("btnArray.Image")));

                    arrayForm.LoadRTManager(rtDirector);
                    // The create option and local cursor buttons are hidden because this form's
                    // toolbar drives the embedded array form's cursor.
                    arrayForm.parameterCreateTTM.Visible = false;
                    arrayForm.m_chkCreateTTM.Checked = false;
                    arrayForm.SetLocalCursorButtonsVisible(false);
                    // A form must stop being top level before it can be added to another control's
                    // Controls collection.
                    arrayForm.TopLevel = false;
                    arrayForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    arrayForm.Visible = true;
                    arrayForm.Dock = DockStyle.Fill;
                    // Scan boxes drawn on the array image enable the accept and cancel buttons and
                    // are mirrored onto the scan views, like the scan views' own boxes.
                    arrayForm.Image.DrawedScanbox += Image_DrawScanbox;

                    arrayHost.Controls.Add(arrayForm);
                }
            }

            // Enable and disable events from the AFM turn the position cursor button on and off.
            rtDirector.AFM.EnableControls += new EnableControlsHandler(AFM_EnableControls);
            rtDirector.AFM.DisableControls += new DisableControlsHandler(AFM_DisableControls);
            // Withdrawal or the alignment laser stopping both turn video calibration mode off.
            rtDirector.AFM.Withdrawn += AFM_Withdrawn;

            if (rtDirector != null && rtDirector.NanoIR != null)
            {
                rtDirector.NanoIR.AlignmentLaserStopped += NanoIR_AlignmentLaserStopped;
            }

            // FinalizeInit restores saved view and thumbnail states once the director has finished
            // starting up.
            rtDirector.FinalizeInit += m_rtDirector_FinalizeInit;


            // Video events drive stage moves, focus, sample illumination, alignment laser and
            // capture.
            m_toolBoxVideo.Video.MouseUp += Video_MouseUp;
            m_toolBoxVideo.FocusDrive += Video_FocusDrive;
            m_toolBoxVideo.Video.SampleIlluminationChanged += Video_SampleIlluminationChanged;
            m_toolBoxVideo.Video.CalibrationModeChanged += Video_CalibrationModeChanged;
            m_toolBoxVideo.Video.ImageCapture += Video_ImageCapture;



        }

        public void UnloadRTEvents()
        {
            // Mirrors LoadRTEvents so each handler attached there is detached here.
            if (HasScanner)
            {
                foreach (ToolScanChannel obj in InputViews)
                {
                    obj.UnloadRTEvents();
                }

                foreach (ControlPanelScanThumbnail obj in InputThumbnails)
                {
                    obj.UnloadRTEvents();
                }

                rtDirector.AFM.ImageSequenceRunning -= AFM_ImageSequenceRunning;
                rtDirector.AcquisitionModeChanged -= m_rtDirector_AcquisitionModeChanged;


                // The array form is disposed only if it is still hosted, so calling this twice
                // does not dispose it twice.
                if (rtDirector.NanoIR.IsMirage && arrayForm != null)
                {
                    if (arrayHost.Controls.Contains(arrayForm))
                    {
                        arrayHost.Controls.Remove(arrayForm);
                        arrayForm.Dispose();
                    }
                }
            }

            rtDirector.AFM.EnableControls -= new EnableControlsHandler(AFM_EnableControls);
            rtDirector.AFM.DisableControls -= new DisableControlsHandler(AFM_DisableControls);
            rtDirector.AFM.Withdrawn -= AFM_Withdrawn;

            if (rtDirector != null && rtDirector.NanoIR != null)
            {
                rtDirector.NanoIR.AlignmentLaserStopped -= NanoIR_AlignmentLaserStopped;
            }

            rtDirector.FinalizeInit -= m_rtDirector_FinalizeInit;

            m_toolBoxVideo.Video.MouseUp -= Video_MouseUp;
            m_toolBoxVideo.FocusDrive -= Video_FocusDrive;
            m_toolBoxVideo.Video.SampleIlluminationChanged -= Video_SampleIlluminationChanged;
            m_toolBoxVideo.Video.CalibrationModeChanged -= Video_CalibrationModeChanged;
            m_toolBoxVideo.Video.ImageCapture -= Video_ImageCapture;

        }

        private string LocalRegistryKey
        {
            get
            {
                // Builds "RegKeyString\MicroscopeView\System\Laser", with "default" when no laser
                // name is set, so each system and laser combination keeps its own saved layout.
                return string.Format("{0}\\{1}\\{2}\\{3}", Program.RegKeyString, "MicroscopeView", ConfigFile<ConfigFileHardware>.Config.System, ConfigFile<ConfigFileHardware>.Config.LaserName ?? "default");
            }
        }

        public void RegistrySaveState()
        {
            // Thumbnails and scan views save their own states under their own keys.
            if (HasScanner)
            {
                // Save state of expands
                foreach (ControlPanelScanThumbnail obj in InputThumbnails)
                {
                    obj.RegistrySaveState();
                }

                foreach (ToolScanChannel obj in InputViews)
                {
                    obj.RegistrySaveState();
                }
            }

            // Save microscope form state
            using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
            {
                // Stored as an int and read back with Selector as the default in
                // RegistryRestoreState.
                Program.RegSet(Key, "CursorType", (int)m_cursorType);
                // Window bounds are skipped while minimized so the minimized placement is not
                // saved.
                if (WindowState != FormWindowState.Minimized)
                {
                    Program.RegSet(Key, "X", Location.X);
                    Program.RegSet(Key, "Y", Location.Y);
                    Program.RegSet(Key, "Width", Width);
                    Program.RegSet(Key, "Height", Height);
                }

                // Save state of visibility for each and group expands
                if (Visible == true)
                {
                    Program.RegSet(Key, "ShowOptical", m_toolBoxVideo.Visible);
                    if (HasScanner)
                    {
                        int id = 1;
                        foreach (ToolScanChannel obj in InputViews)
                        {
                            // Keys are ShowChannel1, ShowChannel2, and so on in InputViews order,
                            // so Mirage saves two channel keys and other systems three.
                            Program.RegSet(Key, string.Format("ShowChannel{0}", id++), obj.Visible);
                        }

                        bool expanded;
                        {
                            // Expanded state is taken from the first thumbnail, since
                            // obj_ExpandStateChanged keeps all thumbnails in step.
                            expanded = false;
                            if (InputThumbnails != null && InputThumbnails.Any())
                            {
                                expanded = InputThumbnails.First().Expanded;
                            }
                            Program.RegSet(Key, "InputsExpanded", expanded);
                            // When the strip is collapsed the live splitter sits at its collapsed
                            // position, so the cached expanded position is stored instead.
                            Program.RegSet(Key, "InputsSplitterPos", (splitContainer1.Panel2Collapsed || !expanded) ? CachedSplitterDistance : splitContainer1.SplitterDistance);
                        }


                    }
                }
            }
            
        }

        public void RegistryRestoreState()
        {
            try
            {
                // Restore state of microscope form
                using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(LocalRegistryKey))
                {
                    // Defaults are position (0, 0) and size 800 by 300 when no value is saved.
                    int x = Program.RegGetInt(Key, "X", 0);
                    int y = Program.RegGetInt(Key, "Y", 0);
                    int width = Program.RegGetInt(Key, "Width", 800);
                    int height = Program.RegGetInt(Key, "Height", 300);

                    // Sizes below the minimums are raised, so a saved width of 500 is restored as
                    // 800.
                    if (width < 800)
                    {
                        width = 800;
                    }

                    if (height < 300)
                    {
                        height = 300;
                    }

                    // Negative coordinates, such as from a window on a monitor left of the primary
                    // one, are moved to 0.
                    x = Math.Max(0, x);
                    y = Math.Max(0, y);

                    // Bounds are applied only if the top-left corner lies inside the virtual
                    // screen; otherwise the form keeps its current bounds and defaultLocation
                    // stays (0, 0).
                    if (x < SystemInformation.VirtualScreen.Width &&
                        y < SystemInformation.VirtualScreen.Height)
                    {
                        // Also stored so MainFormMicroscope_Load can apply the same location when
                        // the form first loads.
                        defaultLocation = new Point(x, y);
                        Location = new Point(x, y);
                        Width = width;
                        Height = height;
                    }

                    if (HasScanner)
                    {
                        // Restore state of visible
                        m_toolBoxVideo.Visible = Program.RegGetBool(Key, "ShowOptical", true);
                        int channel = 1;
                        foreach (ToolScanChannel obj in InputViews)
                        {
                            // Missing keys default to visible, so a first start shows every
                            // channel.
                            obj.Visible = Program.RegGetBool(Key, string.Format("ShowChannel{0}", channel++), true);
                        }

                        // Restore Setting inputs visible 
                        // Restore thumbnail states (locked with the first one)
                        bool expanded = Program.RegGetBool(Key, "InputsExpanded", true);
                        // Falls back to the designer splitter distance when no position was saved.
                        CachedSplitterDistance = Program.RegGetInt(Key, "InputsSplitterPos", splitContainer1.SplitterDistance);

                        if ((InputThumbnails != null) && (InputThumbnails.Length > 0))
                        {

                            // SplitterDistance changes inside obj_ExpandStateChanged can raise
                            // SplitterMoved, which writes CachedSplitterDistance; this copy puts
                            // back the value read from the registry.
                            int cachedSplitterDistance = CachedSplitterDistance;
                            //Set all thumbnail's expanded state.
                            obj_ExpandStateChanged(null, expanded);

                            CachedSplitterDistance = cachedSplitterDistance;

                            // The splitter is moved to the saved position only in the expanded
                            // state; collapsed, it stays pinned near the bottom.
                            if (expanded)
                            {
                                splitContainer1.SplitterDistance = CachedSplitterDistance;
                            }
                        }


                    }


                    // Any failure in this block is swallowed, so a broken registry entry leaves
                    // the form with whatever was restored up to that point.
                    m_cursorType = (PlotCursorType)Program.RegGetInt(Key, "CursorType", (int)PlotCursorType.Selector);
                    UpdateCursor();

                }
            }
            catch
            {
            }
        }

        #region Local Variables

        /// <summary>
        /// Set by RegistryRestoreState and applied in the Load handler.
        /// </summary>
        private Point defaultLocation = new Point(0, 0);

        /// <summary>
        /// The realtime director associated with this form.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;


        /// <summary>
        /// Helper form for capturing image sequence
        /// </summary>
        private AnalysisStudio.AFM.UtilityImageSequence m_imageSequenceForm;

        /// <summary>
        /// Step 1: For changing logic choice order 
        /// Step 2: For calculating layout space
        /// Step 3: For saving/restoring full screen mode.
        /// </summary>
        private UserControl[] m_views;

        /// <summary>
        /// One of toolbox views with fullscreen mode.
        /// </summary>
        private UserControl m_fullScreenView;

        /// <summary>
        /// Currently selected cursor type.
        /// </summary>
        private PlotCursorType m_cursorType = PlotCursorType.Selector;

        /// <summary>
        /// Last requested capture command.
        /// </summary>
        private CaptureType lastCaptureCommand = CaptureType.Now;

        #endregion

        #region IRealtimeComponent Members
        /// <summary>
        /// Created only on Mirage systems in LoadRTEvents; cursor, ruler, zoom and scan box actions
        /// also reach it when present.
        /// </summary>
        UtilityArray arrayForm;
        UserControl arrayHost;
        bool _opticalCalibrationMode = false;
        /// <summary>
        /// Raised with the clicked offset in microns while optical calibration mode is on.
        /// </summary>
        public event Action<double, double> CalibrationClick;
        #endregion

        #region Window Events

        private void MainFormMicroscope_Load(object sender, EventArgs e)
        {
            // Applies the restored location and the first layout once the form is about to show.
            Location = defaultLocation;
            UpdateLayout();
        }

        private void MainFormMicroscope_Shown(object sender, EventArgs e)
        {
            // Video starts only once the window is visible and stops when it begins closing.
            Video.VideoStart();
        }

        private void MainFormMicroscope_FormClosing(object sender, FormClosingEventArgs e)
        {
            Video.VideoStop();
        }
        #endregion
        #region  AcquisitionMode events

        private void m_rtDirector_AcquisitionModeChanged(DirectorOfRealtimeManagement.AcqMode mode)
        {
            // The reference-point cursor button is only meaningful in SNOM mode.
            if (mode == DirectorOfRealtimeManagement.AcqMode.SNOM)
            {
                snomCursorToolStripButton.Visible = true;
            }
            else
            {
                snomCursorToolStripButton.Visible = false;
            }
        }

        #endregion

        #region RTDirector events

        private void m_rtDirector_FinalizeInit()
        {
            // Video finalization runs first; thumbnail states are restored before the views that
            // show them.
            m_toolBoxVideo.FinalizeInit();
            if (HasScanner)
            {
                foreach (ControlPanelScanThumbnail input in InputThumbnails)
                {
                    input.RegistryRestoreState();
                }

                foreach (ToolScanChannel view in InputViews)
                {
                    // Input selection is turned off on Mirage, where the views' inputs are fixed.
                    view.InputSelectEnabled = !rtDirector.NanoIR.IsMirage;

                    // Restore the visible state/properties
                    view.RegistryRestoreState();
                }
            }
        }

        private void AFM_EnableControls()
        {
            // The position cursor, which moves the tip, is usable only while the AFM allows
            // control.
            positionCursorToolStripButton.Enabled = true;
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            positionCursorToolStripButton.Enabled = false;
        }

        private void AFM_EnableSNOMControl()
        {
            snomCursorToolStripButton.Visible = true;
            snomCursorToolStripButton.Enabled = true;
        }

        private void AFM_DisableSNOMControls()
        {
            snomCursorToolStripButton.Visible = true;
            snomCursorToolStripButton.Enabled = true;
        }

        private void AFM_Withdrawn()
        {
            Video.CalibrationMode = false;
        }

        private void AFM_ScanFrameComplete_CaptureEOF()
        {
            // Detached first so each end-of-frame request triggers this handler at most once.
            rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureEOF;

            // BeginInvoke needs a live window handle, so nothing is posted after the form is gone.
            if (IsDisposed || !Created || !IsHandleCreated)
            {
                return;
            }

            // Queued onto the UI thread because the buttons must only be touched there.
            BeginInvoke(new Action(() =>
            {
                afmCaptureEOFAndWithdrawToolStripButton.Enabled = true;
                afmCaptureEOFToolStripButton.Enabled = true;
                afmCancelPending.Visible = false;
            }));
        }

        private void AFM_ScanFrameComplete_CaptureAndWithdraw()
        {
            // One-shot like the plain end-of-frame handler: detached before anything else.
            rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureAndWithdraw;

            if (IsDisposed || !Created || !IsHandleCreated)
            {
                return;
            }

            BeginInvoke(new Action(() =>
            {
                afmCaptureEOFAndWithdrawToolStripButton.Enabled = true;
                afmCaptureEOFToolStripButton.Enabled = true;
                afmCancelPending.Visible = false;
            }));

            // Withdraw is started after the UI reset is queued; a failed withdraw is reported but
            // does not change the buttons.
            rtDirector.AFM.Withdraw((ex) =>
            {
                if (ex != null)
                {
                    Program.ShowErrorMessage(ex, "Withdraw Error");
                }
            });
        }

        private void AFM_ImageSequenceRunning(bool isRunning)
        {
            // A starting sequence cancels any pending end-of-frame capture, detaches its handler,
            // then locks both end-of-frame buttons until the sequence stops.
            if (isRunning)
            {
                if (afmCancelPending.Visible)
                {
                    afmCancelPending.Visible = false;

                    rtDirector.AFM.DoRequestAFMEOFCaptureCancel();

                    // lastCaptureCommand tells which of the two one-shot handlers is attached; the
                    // Now and LastFrame values need no detach.
                    switch (lastCaptureCommand)
                    {
                        case MainFormMicroscope.CaptureType.EOF:
                            rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureEOF;
                            break;

                        case MainFormMicroscope.CaptureType.EOF_and_Withdraw:
                            rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureAndWithdraw;
                            break;
                    }
                }

                afmCaptureEOFToolStripButton.Enabled = false;
                afmCaptureEOFAndWithdrawToolStripButton.Enabled = false;
            }
            else
            {
                // Stopping a sequence unlocks the end-of-frame buttons again.
                afmCaptureEOFToolStripButton.Enabled = true;
                afmCaptureEOFAndWithdrawToolStripButton.Enabled = true;
            }
        }

        private void NanoIR_AlignmentLaserStopped()
        {
            Video.CalibrationMode = false;
        }

        private void ToolScanChannel_LayoutChanged(object sender, int imageHeight, int scopeHeight)
        {
            // The sender is skipped so the change is not applied back to the view that raised it.
            foreach (ToolScanChannel obj in InputViews.Where(obj => obj != sender))
            {
                obj.UpdateLayout(imageHeight, scopeHeight);
            }
        }

        private void ToolScanChannel_GroupExpandStateChanged(object sender, bool inputExpanded, bool showAdvanced, bool scopeExpanded)
        {
            foreach (ToolScanChannel obj in InputViews.Where(obj => obj != sender))
            {
                obj.UpdateVisualState(inputExpanded, showAdvanced, scopeExpanded);
            }
        }

        /// <summary>
        /// A point chosen on any view is shown on every scan view, then Update paints them all at
        /// once.
        /// </summary>
        private void Image_PointingTo(PlotVertex location)
        {
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.Image.PointTo(location);
                obj.Image.Invalidate();
            }
            Update();
        }

        private void Image_DrawScanbox(PlotVertex start, PlotVertex end)
        {
            // A drawn scan box can now be accepted or cancelled.
            afmScanSelectToolAccept.Enabled = true;
            afmScanSelectToolCancel.Enabled = true;
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.Image.DrawScanbox(start, end);
                obj.Image.Invalidate();
            }
            Update();
        }

        private void Image_DrawRuler(Point start, Point end)
        {
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.Image.DrawRuler(start, end);
                obj.Image.Invalidate();
            }
            Update();
        }

        private void Image_CreatedRuler()
        {
            foreach (ToolScanChannel obj in InputViews)
            {
                // A ruler created on one view is created on all, and the clear button becomes
                // available.
                obj.Image.CreateRuler();
            }
            rulerClearToolStripButton.Enabled = true;
        }

        private void Image_RemovedRuler(int index)
        {
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.Image.RemoveRuler(index);
                // The clear button is disabled as soon as any view reports no rulers left.
                if (obj.Image.GetRulerCount() == 0)
                {
                    rulerClearToolStripButton.Enabled = false;
                }
            }
        }


        #endregion

        private void Video_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // The crosshair position is a fraction of the video size, so it can be compared
                // directly with the click fraction.
                double crossX = Video.GetFractionalCrosshairXLocation();
                double crossY = Video.GetFractionalCrosshairYLocation();
                int videoWidth = Video.Width;
                int videoHeight = Video.Height;
                int cameraPixelWidth = Video.CameraPixelWidth;
                int cameraPixelHeight = Video.CameraPixelHeight;

                // Converts the click to microns relative to the crosshair: with 1000 camera
                // pixels, a 500-pixel-wide control, a click at X 300, crosshair 0.5 and 0.5 µm per
                // pixel, x = 1000 × (0.6 − 0.5) × 0.5 = 50.
                double x = cameraPixelWidth * (((double)e.X / (double)videoWidth) - crossX) * ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelX;
                // Operands are reversed because screen Y grows downward, so a click above the
                // crosshair gives a positive y.
                double y = cameraPixelHeight * (crossY - ((double)e.Y / (double)videoHeight)) * ConfigFile<ConfigFileVideo>.Config.MicronsPerPixelY;

                // In optical calibration mode the click is only reported, with no stage or tip
                // movement.
                if (_opticalCalibrationMode)
                {
                    CalibrationClick?.Invoke(x, y);
                }
                else
                {
                    // In video calibration mode the click moves the crosshair and the tip;
                    // otherwise it only moves the sample stage.
                    if (Video.CalibrationMode)
                    {
                        // The warning mentions losing optimization points only when focus offsets
                        // exist.
                        bool areOptimizationsSet = rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsets.Count > 0;

                        DialogResult rslt = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(Video, "Are you sure you want to move the tip and crosshairs?" + (areOptimizationsSet ? "\r\nThis will also clear your optimization points." : ""), "Reposition Tip and Crosshairs", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (DialogResult.OK == rslt)
                        {
                            // These must be set before MoveTheTipAndSample is called because it will Engage() the probe tip.
                            // After moving the tip back its positioin is optimized for the new crosshair positions.
                            ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetX_um += x;
                            ConfigFile<ConfigFileVideo>.Config.CrosshairOffsetY_um += y;
                            // Applies the updated crosshair offsets to the zoomed-in pan before
                            // the tip move starts.
                            Video.UpdateZoomedInPan();
                            // Offsets are passed in microns; see TranslateTipAndSample for how
                            // they are split between the two stages.
                            MoveTheTipAndSample(x, y);
                        }
                    }
                    else
                    {
                        // Clicks are ignored while the probe is engaged or engaging, so the sample
                        // never moves under the tip.
                        if ((!rtDirector.AFM.IsEngaged) && (!rtDirector.AFM.IsEngaging))
                        {
                            rtDirector.AFM.Stage.MoveRelative(x, y);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void Video_CalibrationModeChanged(bool obj)
        {
            try
            {
                if (rtDirector != null)
                {
                    if (rtDirector.NanoIR != null)
                    {
                        if (obj == true)
                        {
                            // The director's NanoIR part must implement ILaserControl; otherwise
                            // the exception is shown as an alignment laser error.
                            ILaserControl laser = rtDirector.NanoIR as ILaserControl;
                            if (laser == null)
                            {
                                throw new Exception("RTM does not support required laser control interface.");
                            }

                            // The IR laser is stopped first and the alignment laser turned on only
                            // in the callback, after a stop with no error.
                            laser.Stop(null, err =>
                            {
                                try
                                {
                                    if (err != null)
                                    {
                                        throw err;
                                    }

                                    rtDirector.NanoIR.TurnOnAlignmentLaser(true, null, null);
                                }
                                catch (Exception ex)
                                {
                                    Program.ShowErrorMessage(ex, "Align Laser Error");
                                }
                            });
                        }
                        else
                        {
                            // Leaving calibration mode only turns the alignment laser off; errors
                            // come back through the callback and are shown.
                            rtDirector.NanoIR.TurnOffAlignmentLaser(null, (on, err) =>
                            {
                                if (err != null)
                                {
                                    Program.ShowErrorMessage(err, "Align Laser Error");
                                }
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception, "Align Laser Error");
            }
        }

        private void Video_SampleIlluminationChanged(bool bState)
        {
            try
            {
                // The illumination relay follows the video control's toggle; a failed switch is
                // reported, not retried.
                DigitalRelay.SetState(Lorvovia.Config.DigitalRelayFunction.SampleIllumination, bState ? DigitalRelayState.On : DigitalRelayState.Off, null);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Sample Illumination Error");
            }
        }

        private void Video_FocusDrive(AnalysisStudio.Video.FocusAction obj)
        {
            try
            {
                // Focus requests are ignored when the AFM has no optical focus axis.
                if (rtDirector.AFM.HasOpticalFocus)
                {
                    double velocity = 0;
                    // Every system other than Mirage counts as upright, and on those systems "up"
                    // is a negative velocity.
                    bool isUpright = !(Lorvovia.Config.SystemConfig.Mirage == ConfigFile<ConfigFileHardware>.Config.System);
                    // Absolute values make the configured limits usable as magnitudes; the sign
                    // comes only from the direction and system type.
                    double fastSpeed = Math.Abs(rtDirector.AFM.OpticalFocus.DiscreteSpeedMax);
                    double slowSpeed = Math.Abs(rtDirector.AFM.OpticalFocus.DiscreteSpeedMin);

                    switch (obj)
                    {
                        case AnalysisStudio.Video.FocusAction.Stop:
                            rtDirector.AFM.OpticalFocus.Stop();
                            break;
                        // With a fast speed of 2.0, UpFast moves at −2.0 on an upright system and
                        // +2.0 on Mirage; Down and DownFast use the opposite signs.
                        case AnalysisStudio.Video.FocusAction.UpFast:
                            velocity = fastSpeed;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(isUpright ? -velocity : velocity);
                            break;
                        case AnalysisStudio.Video.FocusAction.Up:
                            velocity = slowSpeed;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(isUpright ? -velocity : velocity);
                            break;
                        case AnalysisStudio.Video.FocusAction.Down:
                            velocity = slowSpeed;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(isUpright ? velocity : -velocity);
                            break;
                        case AnalysisStudio.Video.FocusAction.DownFast:
                            velocity = fastSpeed;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(isUpright ? velocity : -velocity);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Optical Focus Error");
            }
        }

        private void Video_ImageCapture()
        {
            try
            {
                // Capture from the video control goes through the main form, the same path as the
                // Capture Video Image menu item.
                Program.TheMainForm.VideoCapture();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Image Capture Error");
            }
        }

        #region Button Clicked Events

        private void viewVideoToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicked while some view is full screen, the button leaves full screen and makes
                // its view visible; otherwise it toggles that view.
                m_views[0].Visible = (m_fullScreenView != null ? true : !m_views[0].Visible);
                m_fullScreenView = null;
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void fullScreenVideoToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicking the active full-screen view's button returns to the normal layout; any
                // other choice takes over full screen and is made visible.
                if (m_fullScreenView == m_views[0])
                {
                    m_fullScreenView = null;
                }
                else
                {
                    m_fullScreenView = m_views[0];
                    m_views[0].Visible = true;
                }
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void viewChannel1ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the optical button, for m_views[1], which is the array host on
                // Mirage.
                m_views[1].Visible = (m_fullScreenView != null ? true : !m_views[1].Visible);
                m_fullScreenView = null;
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void fullScreenChannel1ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_fullScreenView == m_views[1])
                {
                    m_fullScreenView = null;
                }
                else
                {
                    m_fullScreenView = m_views[1];
                    m_views[1].Visible = true;
                }
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void viewChannel2ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rule for m_views[2]: exits full screen or toggles visibility.
                m_views[2].Visible = (m_fullScreenView != null ? true : !m_views[2].Visible);
                m_fullScreenView = null;
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void fullScreenChannel2ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_fullScreenView == m_views[2])
                {
                    m_fullScreenView = null;
                }
                else
                {
                    m_fullScreenView = m_views[2];
                    m_views[2].Visible = true;
                }
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }
        private void viewChannel3ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Same rule for m_views[3].
                m_views[3].Visible = (m_fullScreenView != null ? true : !m_views[3].Visible);
                m_fullScreenView = null;
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void fullScreenChannel3ToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_fullScreenView == m_views[3])
                {
                    m_fullScreenView = null;
                }
                else
                {
                    m_fullScreenView = m_views[3];
                    m_views[3].Visible = true;
                }
                UpdateLayout();
                ResetImages();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }


        /// <summary>
        /// The cursor is pushed to every scan view and the array form, then stored for registry
        /// persistence and UpdateCursor.
        /// </summary>
        private void SetCursor(PlotCursorType cursorType)
        {
            foreach (ToolScanChannel obj in InputViews)
            {
                obj.SetCursor(cursorType);
            }

            if (arrayForm != null)
            {
                arrayForm.SetCursor(cursorType);
            }

            m_cursorType = cursorType;
        }

        private void pointerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Each cursor button sets the cursor on all views and then checks only its own
                // toolbar button.
                SetCursor(PlotCursorType.Selector);
                DoSelectToolstripButton(pointerToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void rulerToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetCursor(PlotCursorType.Ruler);
                DoSelectToolstripButton(rulerToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void rulerClearToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ToolScanChannel obj in InputViews)
                {
                    // Clearing rulers also switches every view, and the array form, to the ruler
                    // cursor, keeping the ruler tool active.
                    obj.SetCursor(PlotCursorType.Ruler);
                    obj.Image.ClearRulers();
                }

                if (arrayForm != null)
                {
                    arrayForm.SetCursor(PlotCursorType.Ruler);
                    arrayForm.ClearRulers();
                }


                rulerClearToolStripButton.Enabled = false;
                // Set directly because SetCursor is not called here.
                m_cursorType = PlotCursorType.Ruler;
                DoSelectToolstripButton(rulerToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }
        private void panToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetCursor(PlotCursorType.GrabHorPan);
                DoSelectToolstripButton(panToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void zoomInToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetCursor(PlotCursorType.ZoomIn);
                DoSelectToolstripButton(zoomInToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void resetZoomPanToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets zoom and pan on every scan view and the array form without changing the
                // cursor.
                foreach (ToolScanChannel obj in InputViews)
                {
                    obj.ResetZoomPan();
                }

                if (arrayForm != null)
                {
                    arrayForm.ResetZoomPan();
                }



            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void positionCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetCursor(PlotCursorType.Cross);
                DoSelectToolstripButton(positionCursorToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void snomCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Reference-point cursor, shown only in SNOM mode.
                SetCursor(PlotCursorType.Yellow_Cross);
                DoSelectToolstripButton(snomCursorToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void rescanCursorToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The rubber-band cursor draws the rescan box and shows the accept and cancel
                // buttons via DoSelectToolstripButton.
                SetCursor(PlotCursorType.Rubber_Band);
                DoSelectToolstripButton(rescanCursorToolStripButton);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmScanSelectBoxCancel_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ToolScanChannel obj in InputViews)
                {
                    // Hides the box on every view because Image_DrawScanbox copied it to all of
                    // them.
                    obj.Image.HideScanBox();
                }
                if (arrayForm != null)
                {
                    arrayForm.Image.HideScanBox();
                }
                // clear rescan selection box
                afmScanSelectToolAccept.Enabled = false;
                afmScanSelectToolCancel.Enabled = false;
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmScanSelectBoxAccept_Click(object sender, EventArgs e)
        {
            try
            {
                // Since all views hold the same box, the first view's corners are sent to the AFM;
                // with no input views nothing is sent, but the boxes are still hidden.
                if (InputViews.Any())
                {
                    PlotImageMap2D pii = InputViews.First().Image;
                    rtDirector.AFM.RaiseScanboxEvent(pii.m_ptScanBoxStart, pii.m_ptScanBoxEnd);
                }

                foreach (ToolScanChannel obj in InputViews)
                {
                    obj.Image.HideScanBox();
                }
                if (arrayForm != null)
                {
                    arrayForm.Image.HideScanBox();
                }

                // clear rescan selection box
                afmScanSelectToolAccept.Enabled = false;
                afmScanSelectToolCancel.Enabled = false;
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmCaptureToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // false captures now; the Last Frame button passes true for the previous complete
                // frame.
                rtDirector.AFM.DoRequestAFMCapture(false);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmCaptureLastFrameToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.DoRequestAFMCapture(true);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmCaptureEOFToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Ignores clicks while a capture is pending, so the one-shot handler is never
                // attached twice.
                if (!afmCaptureEOFToolStripButton.Enabled)
                {
                    return;
                }

                // Recorded before subscribing so a cancel or a starting image sequence detaches
                // the right handler.
                lastCaptureCommand = CaptureType.EOF;

                afmCaptureEOFAndWithdrawToolStripButton.Enabled = false;
                afmCaptureEOFToolStripButton.Enabled = false;
                afmCancelPending.Visible = true;

                // The request is made first, then the one-shot handler is attached to restore the
                // buttons when the frame completes.
                rtDirector.AFM.DoRequestAFMEOFCapture();
                rtDirector.AFM.ScanFrameComplete += AFM_ScanFrameComplete_CaptureEOF;
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }

        }

        private void afmCaptureEOFAndWithdrawToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!afmCaptureEOFAndWithdrawToolStripButton.Enabled)
                {
                    return;
                }

                lastCaptureCommand = CaptureType.EOF_and_Withdraw;

                afmCaptureEOFAndWithdrawToolStripButton.Enabled = false;
                afmCaptureEOFToolStripButton.Enabled = false;
                afmCancelPending.Visible = true;

                // Same sequence as the plain end-of-frame capture, but the handler also withdraws
                // the tip after the frame.
                rtDirector.AFM.DoRequestAFMEOFCapture();
                rtDirector.AFM.ScanFrameComplete += AFM_ScanFrameComplete_CaptureAndWithdraw;
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }

        }

        private void afmCancelPending_Click(object sender, EventArgs e)
        {
            try
            {
                // Buttons are restored first, then the AFM request is cancelled and the matching
                // handler detached.
                afmCaptureEOFAndWithdrawToolStripButton.Enabled = true;
                afmCaptureEOFToolStripButton.Enabled = true;
                afmCancelPending.Visible = false;

                rtDirector.AFM.DoRequestAFMEOFCaptureCancel();
                switch (lastCaptureCommand)
                {
                    case MainFormMicroscope.CaptureType.EOF:
                        rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureEOF;
                        break;

                    case MainFormMicroscope.CaptureType.EOF_and_Withdraw:
                        rtDirector.AFM.ScanFrameComplete -= AFM_ScanFrameComplete_CaptureAndWithdraw;
                        break;
                }
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void afmImageSequenceCaptureButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one sequence window exists at a time; its button stays disabled until the
                // window closes.
                if (m_imageSequenceForm == null)
                {
                    m_imageSequenceForm = new UtilityImageSequence(rtDirector);
                    m_imageSequenceForm.FormClosing += m_imageSequenceForm_FormClosing;



                    // The window gets a fixed 750 by 400 size when it is first created.
                    Size size = m_imageSequenceForm.Size;
                    size.Width = 750;
                    size.Height = 400;
                    m_imageSequenceForm.Size = size;
                    afmImageSequenceCaptureButton.Enabled = false;
                }

                // Shown owned by this form, so it stays in front of the microscope window.
                m_imageSequenceForm.Show(this);
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        private void captureVideoImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Program.TheMainForm.VideoCapture();
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }

        #endregion Button Clicked Events

#region SplitContainer Expanded methods

        void obj_ExpandStateChanged(ControlPanelScanThumbnail sender, bool expanded)
        {
            // Both panels are suspended so the thumbnail and splitter changes lay out in one pass.
            layoutPanelControls.SuspendLayout();
            layoutPanelAFMThumbnails.SuspendLayout();

            // Loop all and update
            foreach (ControlPanelScanThumbnail obj in InputThumbnails)
            {
                // All get the event but this one
                if (obj != sender)
                {
                    obj.Expanded = expanded;
                }
            }

            // A fixed splitter in the collapsed state also makes splitContainer1_SplitterMoved
            // skip caching, so the expanded position is kept.
            splitContainer1.IsSplitterFixed = !expanded;

            // The collapsed strip keeps 20 pixels visible so a thumbnail stays reachable to expand
            // it again.
            splitContainer1.Panel2MinSize = 20;
            if (expanded)
            {
                splitContainer1.SplitterDistance = CachedSplitterDistance;
            }
            else
            {
                // Collapsing pins the splitter at the bottom: with height 807 and the default
                // splitter width of 4, the distance is 807 − 20 − 4 = 783.
                splitContainer1.SplitterDistance = splitContainer1.Height
                                                   - splitContainer1.Panel2MinSize
                                                   - splitContainer1.SplitterWidth;
            }

            layoutPanelAFMThumbnails.ResumeLayout();
            layoutPanelAFMThumbnails.PerformLayout();
            layoutPanelControls.ResumeLayout();
            layoutPanelControls.PerformLayout();
        }

        private void toolStripContainer1_TopToolStripPanel_Resize(object sender, EventArgs e)
        {
            // The designer wires this handler, so it can fire during InitializeComponent before
            // LoadRTDirector has set rtDirector.
            if (rtDirector == null)
            {
                return;
            }

            // The container follows the top panel's height, such as when the toolstrips wrap into
            // a second row, and the views are laid out again.
            toolStripContainer1.Height = toolStripContainer1.TopToolStripPanel.Height;

            UpdateLayout();
        }


        void m_imageSequenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_imageSequenceForm != null)
            {
                // Dropping the reference lets the next button click create a fresh window, and the
                // button is enabled again.
                m_imageSequenceForm.FormClosing -= m_imageSequenceForm_FormClosing;
                m_imageSequenceForm = null;

                afmImageSequenceCaptureButton.Enabled = true;
            }
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                // Moves while the splitter is fixed are programmatic collapses and must not
                // overwrite the cached expanded position.
                if (splitContainer1.IsSplitterFixed)
                {
                    return;
                }

                // Only positions the user sets, or ones set while expanded, become the position
                // restored when expanding.
                CachedSplitterDistance = splitContainer1.SplitterDistance;
            }
            catch (Exception exception)
            {
                Program.ShowErrorMessage(exception);
            }
        }
#endregion

    }
}
