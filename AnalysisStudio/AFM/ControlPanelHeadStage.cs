/*
 * Lets the user jog the AFM tip (head) stage in X and Y with four direction buttons, set a shared
 * XY speed, and watch live X/Y position readouts. LoadRTDirector must run before LoadRTEvents,
 * which subscribes to the AFM's events and, when a head stage exists, starts a background thread
 * that polls the stage position and pushes formatted text to the labels on the GUI thread. The
 * speed is held in micrometres per second in m_stageXYSpeed and kept in step between the track bar
 * and the metric text box. UpdateStageXYSpeed then sends it to both axes. UnloadRTEvents detaches
 * the handlers and stops the thread through KillThreads.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Lorvovia.Stage;
using Lorvovia.Metric;
using Lorvovia.Config;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelHeadStage : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {

        /// <summary>
        /// Source of the AFM object, its stage configuration and its head stage; most handlers
        /// dereference it without a null check, so it must be set before events fire.
        /// </summary>
        private DirectorOfRealtimeManagement m_rtDirector = null;
        /// <summary>
        /// Stays true until the Load handler has applied the stage configuration; while true,
        /// UpdateStageXYSpeed returns at once, so nothing is sent to hardware.
        /// </summary>
        private bool m_bLoading = true;
        /// <summary>
        /// Magnitude passed to MoveDirection and to both axis velocity setters;
        /// RegistryRestoreState and UpdateStageXYSpeed replace this default.
        /// </summary>
        private double m_stageXYSpeed = 1000; // speed in ums/sec
        /// <summary>
        /// Loop condition of the monitor thread, cleared by KillThreads and set again when
        /// LoadRTEvents starts a new thread.
        /// </summary>
        private bool m_runThreads = true;
        private Thread m_stageMonitorThread = null;
        /// <summary>
        /// Reused by the monitor thread to turn each position reading into display text.
        /// </summary>
        private DataValue m_stagePosVal = new DataValue("0.0 μm", -15000.0, 15000.0);
        /// <summary>
        /// Last X and Y readings, written only by the monitor thread.
        /// </summary>
        private StagePosition m_stagePosition = new StagePosition();

        public ControlPanelHeadStage()
        {
            InitializeComponent();

            // Wire up events
            m_tbXYSpeed.ValueUpdated += new ValueUpdatedHandler(m_tbXYSpeed_ValueUpdated);
            // MouseDown starts a continuous move, and MouseCaptureChanged stops it; capture is
            // lost when the button is released or capture is taken away, so the stage stops in
            // either case.
            m_btnStageNorth.MouseDown += new MouseEventHandler(m_btnStageNorth_MouseDown);
            m_btnStageNorth.MouseCaptureChanged += new EventHandler(m_btnStageNorth_MouseCaptureChanged);
            m_btnStageSouth.MouseDown += new MouseEventHandler(m_btnStageSouth_MouseDown);
            m_btnStageSouth.MouseCaptureChanged += new EventHandler(m_btnStageSouth_MouseCaptureChanged);
            m_btnStageWest.MouseDown += new MouseEventHandler(m_btnStageWest_MouseDown);
            m_btnStageWest.MouseCaptureChanged += new EventHandler(m_btnStageWest_MouseCaptureChanged);
            m_btnStageEast.MouseDown += new MouseEventHandler(m_btnStageEast_MouseDown);
            m_btnStageEast.MouseCaptureChanged += new EventHandler(m_btnStageEast_MouseCaptureChanged);

            // Sig Digits to 1 for displaying position values
            m_stagePosVal.SignificantDigits = 1;
        }

        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            m_rtDirector = rtDirector;
        }

        /// <summary>
        /// Besides subscribing, this decides visibility and whether the position monitor thread
        /// runs, so it must follow LoadRTDirector.
        /// </summary>
        public void LoadRTEvents()
        {
            m_rtDirector.AFM.EnableControls += new EnableControlsHandler(AFM_EnableControls);
            m_rtDirector.AFM.DisableControls += new DisableControlsHandler(AFM_DisableControls);
            m_rtDirector.AFM.UpdateHardware += new UpdateHardwareHandler(AFM_UpdateHardware);
            m_rtDirector.AFM.Engaged += AFM_Engaged;
            m_rtDirector.AFM.Withdrawn += AFM_Withdrawn;

            // Control visibility
            bool bVisible = (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.HasHeadStage);
            Visible = bVisible;

            // create thread to periodically read the stage position, if we have one
            if (bVisible)
            {
                // Set before Start so that a thread started after an earlier KillThreads does not
                // leave its loop at once.
                m_runThreads = true;
                m_stageMonitorThread = new Thread(StageMonitorThread);
                // A background thread does not keep the process alive if KillThreads is never
                // called.
                m_stageMonitorThread.IsBackground = true;
                m_stageMonitorThread.Name = "Tip Stage monitor";
                m_stageMonitorThread.Start();
            }
            else
            {
                // Leaves KillThreads with no thread to join.
                m_runThreads = false;
                m_stageMonitorThread = null;
            }
        }

        public void UnloadRTEvents()
        {
            if (m_rtDirector != null && m_rtDirector.AFM != null)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method, so it matches the one added in LoadRTEvents.
                m_rtDirector.AFM.EnableControls -= new EnableControlsHandler(AFM_EnableControls);
                m_rtDirector.AFM.DisableControls -= new DisableControlsHandler(AFM_DisableControls);
                m_rtDirector.AFM.UpdateHardware -= new UpdateHardwareHandler(AFM_UpdateHardware);
                m_rtDirector.AFM.Engaged -= AFM_Engaged;
                m_rtDirector.AFM.Withdrawn -= AFM_Withdrawn;
            }

            KillThreads();
        }

        private void ControlPanelHeadStage_Load(object sender, EventArgs e)
        {
            InitializeFromStageConfig();
            m_bLoading = false;
        }

        public void RegistrySaveState()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMHead"))
            {
                Program.RegSet(key, "XYSpeed", m_tbXYSpeed.Text);
            }
        }

        public void RegistryRestoreState()
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMHead"))
            {
                // Falls back to "500" when no value has been saved yet; the text is read in the
                // text box's own units.
                m_tbXYSpeed.Text = Program.RegGet(key, "XYSpeed", "500");
            }
            // Sets the field directly rather than through UpdateStageXYSpeed, which does nothing
            // while m_bLoading is true.
            m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.u); ;
            // The int cast truncates, for example 250.7 becomes 250; a value outside the track
            // bar's Minimum..Maximum makes this assignment throw.
            m_trackBarXYSpeed.Value = (int)(m_stageXYSpeed);
        }
        
        #region Private Functions

        /// <summary>
        /// Init the stage and scanner controls.
        /// </summary>
        private void InitializeFromStageConfig()
        {
            try 
            {
                ConfigFileStage stageConfig = m_rtDirector.AFM.StageConfig;
                // Velocity
                double speedMin = 0, speedMax = 0;
                // The speed limits come from whichever axes exist; when both exist, the overlap of
                // their ranges is used. For example, X 5..2000 and Y 10..1500 give 10..1500, a
                // speed both axes accept.
                if (stageConfig.HasHeadX && !stageConfig.HasHeadY) // Only X
                {
                    speedMin = stageConfig.HeadX.SpeedMin;
                    speedMax = stageConfig.HeadX.SpeedMax;
                }
                else if (!stageConfig.HasHeadX && stageConfig.HasHeadY) // Only Y
                {
                    speedMin = stageConfig.HeadY.SpeedMin;
                    speedMax = stageConfig.HeadY.SpeedMax;
                }
                else if (stageConfig.HasHeadX && stageConfig.HasHeadY) // Min/Max of X and Y
                {
                    speedMin = Math.Max(stageConfig.HeadX.SpeedMin, stageConfig.HeadY.SpeedMin);
                    speedMax = Math.Min(stageConfig.HeadX.SpeedMax, stageConfig.HeadY.SpeedMax);
                }
                // If neither axis exists, both limits stay 0, and the panel is hidden below
                // anyway.
                m_trackBarXYSpeed.Minimum = (int)speedMin;
                m_trackBarXYSpeed.Maximum = (int)speedMax;
                m_tbXYSpeed.RangeMin = DataValue.Convert(speedMin, Prefix.m, Prefix.u);
                m_tbXYSpeed.RangeMax = DataValue.Convert(speedMax, Prefix.m, Prefix.u);

                // Each button pair is enabled only when its axis exists, so a single-axis stage
                // cannot be jogged along the missing axis.
                m_btnStageEast.Enabled = m_btnStageWest.Enabled = stageConfig.HasHeadX;
                m_btnStageNorth.Enabled = m_btnStageSouth.Enabled = stageConfig.HasHeadY;

                Visible = stageConfig.HasHeadX || stageConfig.HasHeadY;
            }
            catch (Exception) 
            {
                // Any failure reading the configuration, including a missing director or AFM,
                // hides the panel.
                Visible = false;
            }
        }
        
        private void AFM_UpdateHardware()
        {
        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            m_gbHeadXYControls.Enabled = false;
        }

        private void AFM_EnableControls()
        {
            // enable if tip stage is present and not engaged
            var hasHeadStage = (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.HasHeadStage);
            // Short-circuiting keeps HeadStage from being touched when no head stage is present;
            // the group is enabled only if both axes are enabled and the tip is not engaged.
            m_gbHeadXYControls.Enabled = hasHeadStage && !m_rtDirector.AFM.HeadStage.AxisX.IsDisabled && !m_rtDirector.AFM.HeadStage.AxisY.IsDisabled 
                && !m_rtDirector.AFM.IsEngaged;
        }

        private void AFM_Withdrawn()
        {
            // enable if tip stage is present and not engaged
            var hasHeadStage = (m_rtDirector != null && m_rtDirector.AFM != null && m_rtDirector.AFM.HasHeadStage);
            // Same rule as AFM_EnableControls, applied after a withdraw.
            m_gbHeadXYControls.Enabled = hasHeadStage && !m_rtDirector.AFM.HeadStage.AxisX.IsDisabled && !m_rtDirector.AFM.HeadStage.AxisY.IsDisabled 
                && !m_rtDirector.AFM.IsEngaged;
        }

        private void AFM_Engaged()
        {
            // user can't change these controls during a scan
            m_gbHeadXYControls.Enabled = false;
        }

        private void ControlPanelHeadStage_VisibleChanged(object sender, EventArgs e)
        {
            if (m_bLoading)
                return;
        }

        #endregion

        #region Tip Stage joystick events

        /// <summary>
        /// North moves +Y, South −Y, West −X and East +X at m_stageXYSpeed; the third argument is
        /// always 0.
        /// </summary>
        private void m_btnStageNorth_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.MoveDirection(0, m_stageXYSpeed, 0);
        }
        private void m_btnStageNorth_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.Stop();
        }
        private void m_btnStageSouth_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.MoveDirection(0, -m_stageXYSpeed, 0);
        }
        private void m_btnStageSouth_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.Stop();
        }
        private void m_btnStageWest_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.MoveDirection(-m_stageXYSpeed, 0, 0);
        }
        private void m_btnStageWest_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.Stop();
        }
        private void m_btnStageEast_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.MoveDirection(m_stageXYSpeed, 0, 0);
        }
        private void m_btnStageEast_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_rtDirector.AFM.HasHeadStage)
                m_rtDirector.AFM.HeadStage.Stop();
        }

        #endregion

        #region Tip Stage XY controls events

        /// <summary>
        /// The track bar's integer value is written as text, so it is read in the text box's units
        /// before UpdateStageXYSpeed converts it back.
        /// </summary>
        private void m_trackBarXYSpeed_Scroll(object sender, EventArgs e)
        {
            m_tbXYSpeed.Text = m_trackBarXYSpeed.Value.ToString();
            UpdateStageXYSpeed();
        }
        private void m_tbXYSpeed_ValueUpdated()
        {
            UpdateStageXYSpeed();
            // Keeps the track bar in step with a typed value, truncated by the int cast.
            m_trackBarXYSpeed.Value = (int)m_stageXYSpeed;
        }

        /// <summary>
        /// Sets stage speed based on tb_XYSpeed textbox
        /// </summary>
        private void UpdateStageXYSpeed()
        {
            if (m_bLoading)
                return;

            // The text box and track bar belong to the GUI thread, so calls from other threads are
            // re-run there synchronously.
            if (this.InvokeRequired)
            {
                Action act = UpdateStageXYSpeed;
                this.Invoke(act);
                return;
            }

            // A conversion error, a track bar range error or a hardware error is shown to the user
            // here instead of propagating to the event source.
            try
            {
                // get the user's setting
                m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.u);
                m_trackBarXYSpeed.Value = (int)m_stageXYSpeed;

                // pass it along to the hardware, if exists
                if (m_rtDirector.AFM.HasHeadStage)
                {
                    // Both axes get the same velocity, matching the single XY speed shown in the
                    // panel.
                    m_rtDirector.AFM.HeadStage.SetVelocityX(m_stageXYSpeed);
                    m_rtDirector.AFM.HeadStage.SetVelocityY(m_stageXYSpeed);
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Invalid Stage XY Speed");
            }
        }

        #endregion

        /// <summary>
        /// Reads the position only while the AFM is initialized, not engaged and has a head stage,
        /// checking every 250 ms in that state and every second otherwise; the longer wait is also
        /// the longest delay before a cleared m_runThreads is noticed.
        /// </summary>
        private void StageMonitorThread()
        {
            try
            {
                double pos = 0;
                while (m_runThreads)
                {
                    if (m_rtDirector.AFM.IsInitialized() && !m_rtDirector.AFM.IsEngaged && m_rtDirector.AFM.HasHeadStage)
                    {
                        try
                        {
                            pos = m_rtDirector.AFM.HeadStage.GetPositionX();
                            m_stagePosition.x = pos;
                            // The stage reports micrometres, and the formatter takes metres; for
                            // example, 1250 becomes 0.00125.
                            m_stagePosVal.Value = pos * 1e-6; // make it meters
                            UpdateLabel(m_lblXPosition, m_stagePosVal.String);

                            pos = m_rtDirector.AFM.HeadStage.GetPositionY();
                            m_stagePosition.y = pos;
                            m_stagePosVal.Value = pos * 1e-6; // make it meters
                            UpdateLabel(m_lblYPosition, m_stagePosVal.String);
                        }
                        catch { }
                        Thread.Sleep(250);
                    }
                    else
                        Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                // KillThreads interrupts the thread when it does not finish in time, and that
                // interrupt is treated as a normal exit, not an error.
                if (ex is ThreadInterruptedException)
                    return;
                Program.ShowErrorMessage(new Exception("Tip-stage threading error. Please restart Analysis Studio.", ex), "Serious Error");
            }
        }

        void UpdateLabel(Label label, string text)
        {
            if (label.InvokeRequired)
            {
                // Execute the same method, but this time on the GUI thread
                label.Invoke(new Action<Label, string>(UpdateLabel), label, text);
                // Without the return, Text would be set a second time from the worker thread.
                return;                    // Must return here!!!
            }
            label.Text = text;
        }

        /// <summary>
        /// Makes background threads stop (cleanup).
        /// </summary>
        public override void KillThreads()
        {
            base.KillThreads();

            // The loop sees the cleared flag only after its current sleep, which can be up to one
            // second.
            m_runThreads = false;
            if (m_stageMonitorThread != null)
            {
                // A thread still running after the first timed wait is woken from its Sleep by
                // Interrupt, then waited for once more; if it is still alive after that second
                // wait, it is left running.
                if (!m_stageMonitorThread.Join(TimeOutThreadJoin)) m_stageMonitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                m_stageMonitorThread.Join(TimeOutThreadJoin);
            }
        }
    }
}
