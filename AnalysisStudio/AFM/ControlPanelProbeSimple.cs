/*
 * Drives the AFM view's stage panel. Jog buttons move the Z and X/Y axes continuously while held
 * and stop when the button loses mouse capture. Speed sliders and text boxes are kept in step
 * through a 1-2-5 speed ladder. Load, Unload and Load Prev. run automated moves that first raise
 * Z, then travel in X/Y, then set Z. LoadRTDirector must run first to store the realtime director
 * every other member uses; LoadRTEvents then subscribes to AFM events and starts a background
 * thread that polls stage positions into the labels, and UnloadRTEvents undoes both. Speeds, the
 * hardware state string and the last X/Y positions persist under the current user's
 * AFMProbeControls registry key.
 */
using Lorvovia.Controls;
using Lorvovia.Metric;
using Lorvovia.Stage;
using AnalysisStudio.Vesta;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Linq;
using System.Collections.Generic;
using Stage = Lorvovia.Stage;

namespace AnalysisStudio.AFM
{
    public partial class ControlPanelProbeSimple : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Set only by LoadRTDirector, and it stays null when IsValidControl is false. Nearly every
        /// handler and the monitor thread dereference it, so LoadRTDirector must run before any of
        /// them.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector = null;

        /// <summary>
        /// True until ControlPanelProbeSimple_Load finishes. While it is true, UpdateStageXYSpeed
        /// returns at once, so XY speed pushes made during stage initialization before the panel
        /// loads are dropped.
        /// </summary>
        private bool m_bLoading = true;

        /// <summary>
        /// The monitor thread overwrites this with the sample-registration-transformed stage
        /// position on every poll, except while engaging, when only z is updated.
        /// </summary>
        private Stage.StagePosition stagePosition = new Stage.StagePosition();
        /// <summary>
        /// Hardware state string captured at deinitialization and persisted in the registry.
        /// InitializeStage compares it with the live string to decide whether the stored stage
        /// position can be trusted without running the initialization dialog again.
        /// </summary>
        private string savedHardwareStateString = string.Empty;
        /// <summary>
        /// Last speed sent to the hardware or read from the speed controls. The starting values are
        /// replaced by RegistryRestoreState, the jog handlers and the Update*Speed methods.
        /// </summary>
        private double m_stageZSpeed = 1000;
        private double m_stageXYSpeed = 1000;
        /// <summary>
        /// Loop condition of StageMonitorThread. LoadRTEvents sets it true before starting the
        /// thread, and KillThreads sets it false to let the thread finish.
        /// </summary>
        private bool m_runThreads = true;
        private bool m_stageZMovingDown = false;

        /// <summary>
        /// One formatter the monitor thread reuses for X, Y and Z in turn. Its unbounded range lets
        /// any position format, and LoadRTDirector sets it to one significant digit.
        /// </summary>
        private DataValue stageDataValue = new DataValue("0.0 μm", double.NegativeInfinity, double.PositiveInfinity);
        /// <summary>
        /// The Load handler replaces this with the trans-focus actuator's RangeMax DataValue. The
        /// monitor thread then writes the actuator position into its Value and shows its String.
        /// </summary>
        private DataValue transFocusDataValue = new DataValue();

        /// <summary>
        /// Backing store for SampleRegistrationState.
        /// </summary>
        private SampleRegistration sampleRegistration;
        Thread m_stageMonitorThread = null;

        WaypointPopupControl waypointPopup = null;
        /// <summary>
        /// Position that UnloadSample captures before moving away. It is null until the first
        /// unload, and btnLoadPrevious is enabled only while it is non-null.
        /// </summary>
        Stage.StagePosition cachedPreviousStagePosition = null;

        public delegate void StageInitEventHandler();
        /// <summary>
        /// PreStageInit and PostStageInit are raised immediately before and after the
        /// InitializeStageForm dialog, and only when InitializeStage decides to show it.
        /// </summary>
        public event StageInitEventHandler PreStageInit;
        public event StageInitEventHandler PostStageInit;

        #region Constructor...
        public ControlPanelProbeSimple()
        {
            InitializeComponent();
            // The cache is always null at construction, so Load Prev. starts disabled until an
            // unload stores a position.
            btnLoadPrevious.Enabled = (null != cachedPreviousStagePosition);

            // The speed text boxes and jog buttons are wired here. Each jog button pairs
            // MouseDown, which starts a continuous move, with MouseCaptureChanged, which stops it;
            // capture changes when the button is released or loses the mouse.
            m_tbZSpeed.ValueUpdated += new ValueUpdatedHandler(m_tbZSpeed_ValueUpdated);
            m_btnStageUp.MouseDown += new MouseEventHandler(m_btnStageUp_MouseDown);
            m_btnStageUp.MouseCaptureChanged += new EventHandler(m_btnStageUp_MouseCaptureChanged);

            m_btnStageDown.MouseDown += new MouseEventHandler(m_btnStageDown_MouseDown);
            m_btnStageDown.MouseCaptureChanged += new EventHandler(m_btnStageDown_MouseCaptureChanged);

            m_tbXYSpeed.ValueUpdated += new ValueUpdatedHandler(m_tbXYSpeed_ValueUpdated);
            m_btnStageNorth.MouseDown += new MouseEventHandler(m_btnStageNorth_MouseDown);
            m_btnStageNorth.MouseCaptureChanged += new EventHandler(m_btnStageNorth_MouseCaptureChanged);

            m_btnStageSouth.MouseDown += new MouseEventHandler(m_btnStageSouth_MouseDown);
            m_btnStageSouth.MouseCaptureChanged += new EventHandler(m_btnStageSouth_MouseCaptureChanged);

            m_btnStageWest.MouseDown += new MouseEventHandler(m_btnStageWest_MouseDown);
            m_btnStageWest.MouseCaptureChanged += new EventHandler(m_btnStageWest_MouseCaptureChanged);

            m_btnStageEast.MouseDown += new MouseEventHandler(m_btnStageEast_MouseDown);
            m_btnStageEast.MouseCaptureChanged += new EventHandler(m_btnStageEast_MouseCaptureChanged);
        }
        #endregion

        #region Properties...
        /// <summary>
        /// Setting the state colours the X and Y position labels RoyalBlue when On, shows the
        /// registration settings button only when On, and forwards the state to the AFM. The setter
        /// dereferences rtDirector, so it can only run after LoadRTDirector.
        /// </summary>
        public SampleRegistration SampleRegistrationState
        {
            get { return sampleRegistration; }
            set
            {
                sampleRegistration = value;

                if (SampleRegistration.On == value)
                {
                    m_lblXPosition.ForeColor = Color.RoyalBlue;
                    m_lblYPosition.ForeColor = Color.RoyalBlue;
                    btnSampleRegSettings.Visible = true;
                }
                else
                {
                    m_lblXPosition.ForeColor = SystemColors.ControlText;
                    m_lblYPosition.ForeColor = SystemColors.ControlText;
                    btnSampleRegSettings.Visible = false;
                }

                rtDirector.AFM.SetSampleRegistrationState(value);
            }
        }
        #endregion

        /**
         * @brief   Initializes the sample stage.
         * @date    4/3/2019
         * @param   forceInit   True when force init.
         * @return  True if it succeeds, false if it fails.
         */
        public bool InitializeStage(bool forceInit)
        {
            // When the stage config defeats auto-init and the call is not forced, only the speed
            // control ranges are refreshed. Success is reported without touching the hardware.
            if (rtDirector.AFM.StageConfig.DefeatAutoInit && !forceInit)
            {
                InitializeFromStageConfig();
                return true;
            }

            // The stored position is trusted only if the hardware reports exactly the state string
            // saved at the last deinitialization or restored from the registry.
            bool bSoftPositionValid = rtDirector.AFM.Stage.GetHardwareStateString() == savedHardwareStateString;
            // True only when X, Y and Z are each missing or disabled. In that case no dialog runs
            // unless the call is forced.
            bool bTwoAxisControl
                = (null == rtDirector.AFM.Stage.AxisX || rtDirector.AFM.Stage.AxisX.IsDisabled)
                && (null == rtDirector.AFM.Stage.AxisY || rtDirector.AFM.Stage.AxisY.IsDisabled)
                && (null == rtDirector.AFM.Stage.AxisZ || rtDirector.AFM.Stage.AxisZ.IsDisabled)
                ;

            // forceInit true always runs the dialog. With forceInit false, the dialog runs when at
            // least one axis is usable and the state string has changed. Matching strings, or no
            // usable axis, skip it.
            bool doInitialize = forceInit || (!bTwoAxisControl && (!bSoftPositionValid));

            bool retVal = true;
            if (doInitialize)
            {
                PreStageInitNotify();

                // The dialog is seeded with the X/Y positions saved at the last deinitialization.
                // Each is NaN when no value was stored or the axis was disabled.
                InitializeStageForm isf = new InitializeStageForm(rtDirector);
                isf.SetInitialXYPosition(RegSavedStageXPosition, RegSavedStageYPosition);

                // Any result other than OK makes the method return false. The post-init
                // notification and speed pushes below still run.
                if (isf.ShowDialog(this) != DialogResult.OK)
                {
                    retVal = false;
                }

                PostStageInitNotify();

                // Reapplies the jog speeds to the hardware. The XY push is ignored while
                // m_bLoading is still true.
                UpdateStageZSpeed();
                UpdateStageXYSpeed();
            }

            // Runs on every path that reaches here, so the slider and text box ranges follow the
            // current stage config.
            InitializeFromStageConfig();
            return retVal;
        }


        #region Private Properties...
        /// <summary>
        /// Gate used by LoadRTDirector, LoadRTEvents, UnloadRTEvents and both registry methods. It
        /// is true only when the hardware config names the Mirage system; otherwise the panel hides
        /// itself and those members do nothing.
        /// </summary>
        private bool IsValidControl
        {
            get
            {
                Lorvovia.Config.SystemConfig system = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileHardware>.Config.System;

                if (system == Lorvovia.Config.SystemConfig.Mirage)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Last X position saved at hardware deinitialization. CreateSubKey opens the
        /// AFMProbeControls key, creating it if needed, and a missing value reads back as NaN.
        /// </summary>
        private double RegSavedStageXPosition
        {
            get
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
                {
                    return Program.RegGetDouble(key, "StageXPosition", double.NaN);
                }
            }
            set
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
                {
                    Program.RegSet(key, "StageXPosition", value);
                }
            }
        }

        /// <summary>
        /// Y counterpart of RegSavedStageXPosition, with the same key and the same NaN default.
        /// </summary>
        private double RegSavedStageYPosition
        {
            get
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
                {
                    return Program.RegGetDouble(key, "StageYPosition", double.NaN);
                }
            }
            set
            {
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
                {
                    Program.RegSet(key, "StageYPosition", value);
                }
            }
        }

        #endregion

        #region Private Methods...
        #region Initialize Stage Related...
        private void InitializeFromStageConfig()
        {
            try
            {
                Lorvovia.Config.ConfigFileStage stageConfig = rtDirector.AFM.StageConfig;

                m_trackBarZSpeed.Minimum = 0;
                // GetTickCount counts the ladder values from min to max, so Maximum is one less.
                // For example, SpeedMin 100 and SpeedMax 10000 give 100, 200, 500, 1000, 2000,
                // 5000, 10000: seven ticks, Maximum 6.
                m_trackBarZSpeed.Maximum = GetTickCount((int)stageConfig.Z.SpeedMin, (int)stageConfig.Z.SpeedMax) - 1;

                m_tbZSpeed.RangeMin = DataValue.Convert(stageConfig.Z.SpeedMin, Prefix.none, Prefix.micro);
                m_tbZSpeed.RangeMax = DataValue.Convert(stageConfig.Z.SpeedMax, Prefix.none, Prefix.micro);

                // X and Y share one speed, so the range is the overlap of both axes. For example,
                // X 10..5000 and Y 20..8000 give 20..5000.
                double speedMinXY = Math.Max(stageConfig.X.SpeedMin, stageConfig.Y.SpeedMin);
                double speedMaxXY = Math.Min(stageConfig.X.SpeedMax, stageConfig.Y.SpeedMax);

                m_trackBarXYSpeed.Minimum = 0;
                m_trackBarXYSpeed.Maximum = GetTickCount((int)speedMinXY, (int)speedMaxXY) - 1;

                m_tbXYSpeed.RangeMin = DataValue.Convert(speedMinXY, Prefix.none, Prefix.micro);
                m_tbXYSpeed.RangeMax = DataValue.Convert(speedMaxXY, Prefix.none, Prefix.micro);
            }
            catch(Exception ex)
            {
                // An exception stops the remaining assignments, and whatever was set before it is
                // kept.
                Program.ShowErrorMessage(ex, "Invalid Stage Configuration");
            }
        }

        private void PreStageInitNotify()
        {
            // Copying the event to a local first means an unsubscribe on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            var handler = PreStageInit;
            if(null != handler) { handler(); }
        }

        private void PostStageInitNotify()
        {
            var handler = PostStageInit;
            if(null != handler) { handler(); }
        }

        /// <summary>
        /// Counts the steps of a 1-2-5 ladder. Each step doubles the value and finds power10, the
        /// smallest power of ten (at least 1) with power10*10 &gt;= value. It then snaps the
        /// mantissa: values between 2.5 and 7.5 become 5, values above 7.5 become 10, and exactly
        /// 2.5 or 7.5 is kept. From 100: 200 stays 200, 400 becomes 500, 1000 stays 1000. The count
        /// includes min and the first value at or past max, which can overshoot it.
        /// </summary>
        private int GetTickCount(int min, int max)
        {
            int value = min;
            int tick = 1;

            while(value < max)
            {
                value *= 2;

                double power10 = 1.0;

                while(power10 * 10 < value)
                {
                    power10 *= 10.0;
                }

                double valueN = (double)value / power10;

                if(valueN > 2.5 && valueN < 7.5) { valueN = 5.0; }
                else if(valueN > 7.5) { valueN = 10.0; }

                value = (int)(valueN * power10);

                tick++;
            }

            return tick;
        }
        #endregion

        #region Move Stage Track Bar Related...
        /// <summary>
        /// Maps a speed to the nearest ladder tick, with ties going to the lower tick. value walks
        /// the same ladder capped at max; the capped top value is not snapped, so the last tick is
        /// exactly max. delta holds how far the speed lay above the value on the previous pass; it
        /// is 0 before the first pass, so any speed below the first doubled value gives tick 0.
        /// With min 100 and max 10000, speed 800 gives tick 3 (1000 is 200 away, 500 is 300), and
        /// 600 gives tick 2. Speeds past the last value give count-1.
        /// </summary>
        private int GetTickFromSpeed(TrackBar trackBar, int speed, int min, int max)
        {
            int value = min;
            int delta = 0;

            int count = trackBar.Maximum - trackBar.Minimum + 1;

            for(int i = 1; i < count; i++)
            {
                value *= 2;

                value = Math.Min(max, value);

                double power10 = 1.0;

                while(power10 * 10 < value)
                {
                    power10 *= 10.0;
                }

                if(value < max)
                {
                    double valueN = (double)value / power10;

                    if(valueN > 2.5 && valueN < 7.5) { valueN = 5.0; }
                    else if(valueN > 7.5) { valueN = 10.0; }

                    value = (int)(valueN * power10);
                }

                if(value > speed)
                {
                    if(value - speed >= delta)
                    {
                        return i - 1;
                    }

                    return i;
                }

                delta = speed - value;
            }

            return count - 1;
        }

        /// <summary>
        /// Walks the same ladder tick times from min and clamps only the final result to max. With
        /// min 100, tick 3 passes 200 and 500 and returns 1000; tick 0 returns min.
        /// </summary>
        private int GetSpeedFromTick(int tick, int min, int max)
        {
            int value = min;

            for(int i = 1; i <= tick; i++)
            {
                value *= 2;

                double power10 = 1.0;

                while(power10 * 10 < value)
                {
                    power10 *= 10.0;
                }

                double valueN = (double)value / power10;

                if(valueN > 2.5 && valueN < 7.5) { valueN = 5.0; }
                else if(valueN > 7.5) { valueN = 10.0; }

                value = (int)(valueN * power10);
            }

            return Math.Min(value, max);
        }

        private void UpdateStageZSpeed()
        {
            // Invoke blocks the calling thread until the UI thread has run the update, because the
            // method reads and sets controls.
            if(InvokeRequired)
            {
                Invoke(new Action(UpdateStageZSpeed));
                return;
            }

            // The range limits come from the text box, converted from its prefix to Prefix.none
            // and rounded to int for the tick ladder.
            int min = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.none));
            int max = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.none));

            try
            {
                // The entered value is clamped to min..max before use, so an out-of-range entry
                // still sends a bounded speed.
                m_stageZSpeed = Math.Min(max, Math.Max(min, m_tbZSpeed.DataValue.ConvertValue(Prefix.micro)));

                // The bar has focus while the user drags it; leaving its Value alone keeps the
                // drag from being overwritten.
                if(!m_trackBarZSpeed.Focused)
                {
                    m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, min, max);
                }

                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
            }
            catch(Exception ex)
            {
                // On any failure, such as bad text or a hardware error, the speed falls back to
                // the ladder value of the current slider tick. That value is written back into the
                // text box and sent again.
                Program.ShowErrorMessage(ex, "Invalid Stage Z Speed");

                m_stageZSpeed = GetSpeedFromTick(m_trackBarZSpeed.Value, min, max);

                m_tbZSpeed.Text = m_stageZSpeed.ToString();

                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
            }
        }

        private void UpdateStageXYSpeed()
        {
            // XY is skipped until the Load handler clears m_bLoading; the Z path has no such
            // guard.
            if(m_bLoading) { return; }

            if(InvokeRequired)
            {
                Invoke(new Action(UpdateStageXYSpeed));
                return;
            }

            int min = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.none));
            int max = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.none));

            try
            {
                // The entered value is sent as read, and the same speed is applied to both X and
                // Y.
                m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.micro);

                if(!m_trackBarXYSpeed.Focused)
                {
                    m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, min, max);
                }

                rtDirector.AFM.Stage.SetVelocityX(m_stageXYSpeed);
                rtDirector.AFM.Stage.SetVelocityY(m_stageXYSpeed);
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex, "Invalid Stage XY Speed");

                m_stageXYSpeed = GetSpeedFromTick(m_trackBarXYSpeed.Value, min, max);

                m_tbXYSpeed.Text = m_stageXYSpeed.ToString();

                rtDirector.AFM.Stage.SetVelocityX(m_stageXYSpeed);
                rtDirector.AFM.Stage.SetVelocityY(m_stageXYSpeed);
            }
        }
        #endregion
        #region Realtime UI Updates...
        /// <summary>
        /// Marshals itself onto the label's UI thread with a blocking Invoke. The monitor thread
        /// uses it to write positions.
        /// </summary>
        private void UpdateLabel(Label label, string text)
        {
            if(label.InvokeRequired)
            {
                label.Invoke(new Action<Label, string>(UpdateLabel), label, text);
                return;
            }

            label.Text = text;
        }

        /// <summary>
        /// Same self-marshalling pattern, here for a meter bar value.
        /// </summary>
        private void UpdateMeter(ControlTAMeterBar mBar, double val)
        {
            if(mBar.InvokeRequired)
            {
                mBar.Invoke(new Action<ControlTAMeterBar, double>(UpdateMeter), mBar, val);
                return;
            }

            mBar.Value = val;
        }

        /// <summary>
        /// Same self-marshalling pattern, here for a button's Enabled state.
        /// </summary>
        private void EnableButton(Button button, bool enable)
        {
            if(button.InvokeRequired)
            {
                button.Invoke(new Action<Button, bool>(EnableButton), button, enable);
                return;
            }

            button.Enabled = enable;
        }
        #endregion
        #region Dispose Pop-up Related...
        /// <summary>
        /// Clearing the field after disposal lets the next waypoint click start fresh.
        /// </summary>
        private void EnsureWaypointPopupIsDisposed()
        {
            EnsureDisposed(waypointPopup);
            waypointPopup = null;
        }

        private void EnsureDisposed(UserControl obj)
        {
            // Null, already-disposed and mid-dispose controls are skipped, so repeated calls are
            // harmless.
            if(null == obj || obj.IsDisposed || obj.Disposing) { return; }
            obj.Dispose();
        }
        #endregion

        /// <summary>
        /// Reads the Z position once a jog stops and reports it to the AFM. Nothing happens while
        /// the AFM or its stage is null.
        /// </summary>
        private void OnStageZMovedNotify()
        {
            if(null != rtDirector.AFM && null != rtDirector.AFM.Stage)
            {
                double m_zPosition = rtDirector.AFM.Stage.GetPositionZ();
                rtDirector.AFM.ZStageMovedNotify(m_zPosition);
            }
        }

        #region Sample Manual Move Related...
        private void LoadSample()
        {
            // Loading puts X and Y at 0 and Z at the height from GetAutomatedStageMoveZPositionUm,
            // so Z ends no lower than it is now.
            Stage.StagePosition pos = new Stage.StagePosition()
            {
                x = 0,
                y = 0,
                z = GetAutomatedStageMoveZPositionUm()
            };

            // The default objective is applied only when the video config has an objective
            // selector; null leaves the objective unchanged.
            Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition defaultObjective =
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.HasObjectiveSelector ?
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.ObjectiveSelector.DefaultObjectiveDefinition : null;

            MoveToSamplePosition("Loading sample...", pos, defaultObjective);
        }

        private void UnloadSample()
        {
            // Unloading sends X to 0 and Y and Z to their range maximums.
            Stage.StagePosition pos = new Stage.StagePosition()
            {
                x = 0,
                y = rtDirector.AFM.Stage.AxisY.RangeMax,
                z = rtDirector.AFM.Stage.AxisZ.RangeMax
            };

            // The current position is cached before the move so Load Prev. can return to it later.
            cachedPreviousStagePosition = rtDirector.AFM.StagePosition;

            btnLoadPrevious.Enabled = (null != cachedPreviousStagePosition);

            Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition defaultObjective =
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.HasObjectiveSelector ?
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.ObjectiveSelector.DefaultObjectiveDefinition : null;

            MoveToSamplePosition("Unloading sample...", pos, defaultObjective);
        }

        private void LoadPreviousSamplePos()
        {
            Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition defaultObjective =
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.HasObjectiveSelector ?
                Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.ObjectiveSelector.DefaultObjectiveDefinition : null;

            // Called only after btnLoadPrevious_Click has found a cached position and the user has
            // confirmed.
            MoveToSamplePosition("Loading sample...", cachedPreviousStagePosition, defaultObjective);
        }

        /// <summary>
        /// Runs the objective change and the stage move inside a cancellable wait dialog that
        /// shares cxEvent with the move loops, so those loops stop when the event is signalled. The
        /// position and objective are captured first; if the move is interrupted, the user may
        /// restore them in a second dialog.
        /// </summary>
        private void MoveToSamplePosition(
            string message, Stage.StagePosition stagePos,
            Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition objective = null)
        {
            // The microscope form supplies the current objective and performs objective changes.
            MainFormMicroscope objControl = Program.TheMainForm.TheMicroscope;

            // A clone is kept as the restore target, rather than the AFM's own StagePosition
            // object.
            Stage.StagePosition prevPos = rtDirector.AFM.StagePosition.Clone() as Stage.StagePosition;
            Lorvovia.Config.ConfigFileVideo.ObjectiveLensDefinition prevObjective = objControl.GetObjective();

            ManualResetEvent cxEvent = new ManualResetEvent(false);
            CancelMessageBox cancelForm = new CancelMessageBox(message, "Please Wait", cxEvent);

            DialogResult res = cancelForm.ShowDialog(this,
                () =>
                {
                    // A null objective leaves the lens as it is. The objective change runs before
                    // the stage move and watches the same cancel event.
                    if(null != objective) { objControl.SetObjective(objective, cxEvent); }
                    PerformAutomatedStageMove(stagePos, cxEvent);
                });

            // Abort, Cancel and No all count as an interrupted move. The restore offer appears
            // only if a previous position or objective was captured.
            if((res == DialogResult.Abort) || (res == DialogResult.Cancel) || res == DialogResult.No)
            {
                if((null != prevPos) || (null != prevObjective))
                {
                    var result = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Would you like to return to the previous position?",
                        "Move Cancelled", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                    if(DialogResult.Yes == result)
                    {
                        // A ManualResetEvent stays signalled until it is reset. Clearing it here
                        // means a signal left over from the cancelled move cannot make the restore
                        // move's WaitOne polls return true at once.
                        cxEvent.Reset();
                        CancelMessageBox prevCancelForm = new CancelMessageBox("Please wait...", "Restoring Position", cxEvent);
                        prevCancelForm.ShowDialog(this,
                            () =>
                            {
                                if(null != prevObjective) { objControl.SetObjective(prevObjective, cxEvent); }
                                if(null != prevPos) { PerformAutomatedStageMove(prevPos, cxEvent); }
                            });
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Z height used for automated moves: the higher of the current Z and an upper
        /// target. The upper target is the axis RangeMax, capped by the background config's
        /// stageMoveZPos when that config exists. With RangeMax 10000 and stageMoveZPos 5000, a
        /// current Z of 3000 gives 5000 and a current Z of 7000 gives 7000. A missing or disabled Z
        /// axis gives 0.
        /// </summary>
        private double GetAutomatedStageMoveZPositionUm()
        {
            Stage.StageAxis axisZ = rtDirector.AFM.Stage.AxisZ;

            if(null == axisZ || axisZ.IsDisabled) { return 0; }

            double maxZ = axisZ.RangeMax;
            double curZ = axisZ.GetPosition();

            //  Vesta's stage starts at a position DIFFERNT - backed way off - from the fully backed out position.
            if(null != Lorvovia.Config.ConfigFileNanoIR.Config.Background)
            {
                maxZ = Math.Min(maxZ, Lorvovia.Config.ConfigFileNanoIR.Config.Background.stageMoveZPos.ConvertValue(Prefix.micro));
            }

            return Math.Max(curZ, maxZ);
        }


        /// <summary>
        /// Moves in three phases. Z is first raised to the higher of the target and the height from
        /// GetAutomatedStageMoveZPositionUm before any X/Y motion; then X/Y move; then Z goes to
        /// the target. Each phase polls every 50 ms. If cxEvent is signalled, the moving axes are
        /// stopped and the method returns, leaving later phases undone. Axis velocities are set to
        /// SpeedMax and stay there afterwards.
        /// </summary>
        private void PerformAutomatedStageMove(Stage.StagePosition pos, WaitHandle cxEvent)
        {
            TimeSpan sleepTimeout = TimeSpan.FromMilliseconds(50);

            try
            {
                Stage.StageAxis axisZ = rtDirector.AFM.Stage.AxisZ;
                // A target z of 2000 with a height of 5000 raises Z to 5000 first. A target of
                // 8000 goes straight to 8000, and the last phase then has no distance left.
                double maxZ = Math.Max(pos.z, GetAutomatedStageMoveZPositionUm());

                axisZ.SetVelocity(axisZ.SpeedMax); axisZ.MoveAbsolute(maxZ);
                while(axisZ.IsMoving())
                {
                    // WaitOne doubles as the 50 ms sleep: false after the timeout keeps polling,
                    // and true means cancel.
                    if(cxEvent.WaitOne(sleepTimeout))
                    {
                        axisZ.Stop();
                        return;
                    }
                }

                // A combined XY stage moves both axes with one command. Otherwise each axis is
                // started separately and the loop waits until neither is moving.
                if(rtDirector.AFM.Stage.HasStageXY)
                {
                    IXYStage stageXY = rtDirector.AFM.Stage.StageXY;
                    Stage.StageAxis axisX = rtDirector.AFM.Stage.AxisX;
                    Stage.StageAxis axisY = rtDirector.AFM.Stage.AxisY;

                    axisX.SetVelocity(axisX.SpeedMax);
                    axisY.SetVelocity(axisY.SpeedMax);

                    stageXY.MoveAbsolute(pos.x, pos.y);
                    while(stageXY.IsMoving)
                    {
                        if(cxEvent.WaitOne(sleepTimeout))
                        {
                            stageXY.Stop();
                            return;
                        }
                    }
                }
                else
                {
                    Stage.StageAxis axisX = rtDirector.AFM.Stage.AxisX;
                    Stage.StageAxis axisY = rtDirector.AFM.Stage.AxisY;

                    axisX.SetVelocity(axisX.SpeedMax);
                    axisY.SetVelocity(axisY.SpeedMax);

                    axisX.MoveAbsolute(pos.x); axisY.MoveAbsolute(pos.y);
                    while(axisX.IsMoving() || axisY.IsMoving())
                    {
                        if(cxEvent.WaitOne(sleepTimeout))
                        {
                            axisX.Stop();
                            axisY.Stop();
                            return;
                        }
                    }
                }

                // The first phase left Z at or above pos.z, so this phase lowers Z to the target
                // or leaves it in place.
                axisZ.SetVelocity(axisZ.SpeedMax); axisZ.MoveAbsolute(pos.z);
                while(axisZ.IsMoving())
                {
                    if(cxEvent.WaitOne(sleepTimeout))
                    {
                        axisZ.Stop();
                        return;
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception in the move is wrapped with a stage-move message and rethrown to
                // the caller.
                throw new Exception("Error moving stage position.", ex);
            }
        }
        #endregion

        #region Update Control Layout...
        /// <summary>
        /// Runs an action on the UI thread. When marshalled, it captures any exception there and
        /// rethrows it on the calling thread, so callers see failures as if the action had run
        /// directly.
        /// </summary>
        private void TryInvoke(Action action)
        {
            if(InvokeRequired)
            {
                Exception locEx = null;

                Invoke(new Action(() =>
                {
                    try { action.Invoke(); }
                    catch(Exception ex) { locEx = ex; }
                }));

                if(null != locEx) { throw locEx; }
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Invokes a delegate with arguments on the UI thread and returns its result. An exception
        /// raised during a marshalled call is rethrown on the caller's thread.
        /// </summary>
        public object TryInvoke(Delegate method, params object[] args)
        {
            if(InvokeRequired)
            {
                Exception locEx = null;
                object rVal = null;

                Invoke(new Action(() =>
                {
                    try { rVal = Invoke(method, args); }
                    catch(Exception ex) { locEx = ex; }
                }));

                if(null != locEx) { throw locEx; }
                return rVal;
            }
            else
            {
                return Invoke(method, args);
            }
        }

        /// <summary>
        /// BeginInvoke queues the layout change without blocking the caller.
        /// </summary>
        private void AdjustControlLayout()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new Action(AdjustControlLayout));
                return;
            }

            SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            try
            {
                gbTransFocus.Visible = this.HasTransFocus;
                // 571 is the panel's designed width and 457 its designed minimum. The 114
                // difference is the trans-focus group's width of 108 plus its 3-pixel margins on
                // each side, so the minimum grows only when that group is shown.
                this.MinimumSize = new Size((HasTransFocus ? 571 : 457), this.MinimumSize.Height);
            }
            finally
            {
                // The finally block resumes layout even if a property set throws, so neither
                // container stays suspended.
                tableLayoutPanel1.ResumeLayout(false);
                tableLayoutPanel1.PerformLayout();
                ResumeLayout(false);
                PerformLayout();
            }
        }

        /// <summary>
        /// Set once in the Load handler. The monitor thread reads it to decide whether to poll the
        /// trans-focus position.
        /// </summary>
        private bool HasTransFocus
        {
            set;
            get;
        }


        /// <summary>
        /// Shows the registration combo box, separator and settings button only when the AFM offers
        /// the option, and selects the entry that matches the AFM's current state.
        /// </summary>
        private void InitializeSampleRegistrationControls()
        {
            if(rtDirector.AFM.HasSampleRegOption)
            {
                var objList = SampleRegStateObject.List.ToArray();

                cbSampleRegistration.Items.Clear();

                cbSampleRegistration.Items.AddRange(objList);

                var curState = rtDirector.AFM.SampleRegistrationState;
                // Picks the list entry whose converted SampleRegistration equals the current
                // state; if none matches, the result is null.
                var curVal = objList.FirstOrDefault(obj => (curState.Equals((SampleRegistration)obj)));

                cbSampleRegistration.SelectedItem = curVal;
                cbSampleRegistration.Visible = true;
                sepSampleRegistration.Visible = true;

                btnSampleRegSettings.Visible = (curState == SampleRegistration.On);

                // Called directly so the setter runs even when setting SelectedItem raised no
                // change event. With a null selection, the handler reports an error through
                // ShowErrorMessage instead.
                cbSampleRegistration_SelectedIndexChanged(cbSampleRegistration, null);
            }
            else
            {
                cbSampleRegistration.Visible = false;
                sepSampleRegistration.Visible = false;
                btnSampleRegSettings.Visible = false;
            }
        }
        #endregion

        #region Monitor Threads...
        /// <summary>
        /// Background poller that writes stage and trans-focus positions into the labels until
        /// m_runThreads is cleared or the panel is disposed.
        /// </summary>
        private void StageMonitorThread()
        {
            try
            {
                // Waits in 200 ms steps until the control is created, has a handle, or is
                // disposed, so the label Invoke calls have a window to target.
                while(m_runThreads && !(Created || IsHandleCreated || IsDisposed || Disposing))
                {
                    Thread.Sleep(200);
                }

                // While engaging, only Z is refreshed and its errors are ignored. When the AFM is
                // initialized, X, Y, Z and optionally trans focus refresh every 250 ms. When it is
                // not initialized, the loop checks once a second.
                while(m_runThreads)
                {
                    if(!rtDirector.AFM.IsEngaging)
                    {
                        if(rtDirector.AFM.IsInitialized())
                        {
                            stagePosition = rtDirector.AFM.SampleRegistrationForwardTransform(rtDirector.AFM.StagePosition);

                            // Each label is checked before it is updated, and the thread ends once
                            // the panel or any label is disposed or being disposed.
                            if(IsDisposed && !Disposing) { return; }

                            if(null == m_lblXPosition || m_lblXPosition.IsDisposed || m_lblXPosition.Disposing) { return; }
                            // stageDataValue is reused for each axis: setting Value converts to
                            // the micro prefix, and reading String formats it for the label.
                            stageDataValue.Value = DataValue.Convert(stagePosition.x, Prefix.none, Prefix.micro);
                            UpdateLabel(m_lblXPosition, stageDataValue.String);

                            if(null == m_lblYPosition || m_lblYPosition.IsDisposed || m_lblYPosition.Disposing) { return; }
                            stageDataValue.Value = DataValue.Convert(stagePosition.y, Prefix.none, Prefix.micro);
                            UpdateLabel(m_lblYPosition, stageDataValue.String);

                            if(null == m_lblZPosition || m_lblZPosition.IsDisposed || m_lblZPosition.Disposing) { return; }
                            stageDataValue.Value = DataValue.Convert(stagePosition.z, Prefix.none, Prefix.micro);
                            UpdateLabel(m_lblZPosition, stageDataValue.String);

                            // Needs both the layout flag recorded at load and a trans-focus
                            // actuator present now.
                            if(HasTransFocus && rtDirector.Actuators.IRHasTransFocus)
                            {
                                if(null == lblTransFocusPos || lblTransFocusPos.IsDisposed || lblTransFocusPos.Disposing) { return; }
                                transFocusDataValue.Value = rtDirector.Actuators.TransFocus.Position;
                                UpdateLabel(lblTransFocusPos, transFocusDataValue.String);
                            }

                            Thread.Sleep(250);
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        try
                        {
                            stagePosition.z = rtDirector.AFM.StagePosition.z;
                            stageDataValue.Value = DataValue.Convert(stagePosition.z, Prefix.none, Prefix.micro);
                            UpdateLabel(m_lblZPosition, stageDataValue.String);
                        }
                        catch { }

                        Thread.Sleep(250);
                    }
                }
            }
            catch(Exception ex)
            {
                // KillThreads' Interrupt wakes a sleeping thread with ThreadInterruptedException,
                // which ends the thread quietly.
                if(ex is ThreadInterruptedException) { return; }

                // Errors during teardown only go to the log; at other times the user sees a
                // serious-error message, and the thread ends either way.
                if(IsDisposed || Disposing) { Program.WriteToErrorLog(ex); }
                else { Program.ShowErrorMessage(new Exception("AFM threading error. Please restart Analysis Studio.", ex), "Serious Error"); }
            }
        }
        #endregion
        #endregion

        #region Threading Methods
        /// <summary>
        /// Stops the monitor thread: clears the loop flag and waits up to TimeOutThreadJoin. If the
        /// thread has not exited, it interrupts the thread's sleep and waits once more.
        /// </summary>
        public override void KillThreads()
        {
            base.KillThreads();

            m_runThreads = false;

            if(m_stageMonitorThread != null)
            {
                if (!m_stageMonitorThread.Join(TimeOutThreadJoin)) m_stageMonitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                m_stageMonitorThread.Join(TimeOutThreadJoin);
            }
        }
        #endregion

        #region Directory Control Events

        private void ControlPanelProbeSimple_Load(object sender, EventArgs e)
        {
            // Records trans-focus support once and adjusts the layout for it. It then clears
            // m_bLoading, so XY speed updates are accepted from here on.
            if (rtDirector.Actuators.IRHasTransFocus)
            {
                transFocusDataValue = rtDirector.Actuators.TransFocus.RangeMax;
                HasTransFocus = true;
            }
            else
            {
                HasTransFocus = false;
            }

            AdjustControlLayout();

            m_bLoading = false;
        }

        private void AFM_EnableControls()
        {
            if (InvokeRequired)
            {
                // The AFM may raise this on another thread; BeginInvoke queues it on the UI thread
                // without waiting.
                BeginInvoke(new Action(AFM_EnableControls));
                return;
            }

            btnLoad.Enabled = true;
            btnUnload.Enabled = true;

            m_gbZControls.Enabled = true;

            // The XY group and each of its jog and speed controls are enabled only when X and Y
            // both exist and are enabled. The Z group and Load/Unload are enabled unconditionally.
            m_gbXYControls.Enabled =
                  ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
               && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);


            m_btnStageWest.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);
            m_btnStageNorth.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);
            m_btnStageEast.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);
            m_btnStageSouth.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);

            m_trackBarXYSpeed.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);
            m_tbXYSpeed.Enabled =
                ((null != rtDirector.AFM.Stage.AxisX) && !rtDirector.AFM.Stage.AxisX.IsDisabled)
             && ((null != rtDirector.AFM.Stage.AxisY) && !rtDirector.AFM.Stage.AxisY.IsDisabled);

        }

        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => { AFM_DisableControls(sender, e); }));
                return;
            }

            btnLoad.Enabled = false;
            btnUnload.Enabled = false;

            m_gbZControls.Enabled = false;
            m_gbXYControls.Enabled = false;

            // Disabling also closes any open waypoint popup.
            EnsureWaypointPopupIsDisposed();
        }

        private void AFM_InitializeHardware()
        {
            InitializeStage(false);
        }

        /// <summary>
        /// Turns off CAFM, then records the hardware state string and the X/Y positions (NaN for
        /// disabled axes) for the next InitializeStage. Any failure is ignored, and whatever was
        /// saved before it stays.
        /// </summary>
        private void AFM_DeinitializeHardware()
        {
            rtDirector.AFM.CAFMEnabled = false;

            try
            {
                savedHardwareStateString = rtDirector.AFM.Stage.GetHardwareStateString();

                RegSavedStageXPosition = (rtDirector.AFM.Stage.AxisX.IsDisabled) ?
                                                    double.NaN : rtDirector.AFM.Stage.AxisX.GetPosition();

                RegSavedStageYPosition = (rtDirector.AFM.Stage.AxisY.IsDisabled) ?
                                                    double.NaN : rtDirector.AFM.Stage.AxisY.GetPosition();
            }
            catch { }
        }

        private void AFM_InitializeStage(bool obj)
        {
            InitializeStage(obj);
        }

        private void AFM_StageInitialized()
        {
            // Pushes the current speed settings to the freshly initialized stage.
            UpdateStageXYSpeed();
            UpdateStageZSpeed();
        }

        private void AFM_ScanStartEvent()
        {
            try
            {
                // Events are raised from a worker thread - need to invoke on the UI thread.
                if (InvokeRequired)
                {
                    // TryInvoke carries any exception from the UI thread back here, where the
                    // catch wraps it with the event name.
                    TryInvoke(new Action(AFM_ScanStartEvent));
                    return;
                }

                m_gbZControls.Enabled = false;
                m_gbXYControls.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error processing the AFM.ScanStart event.", ex);
            }
        }

        private void AFM_ScanStopEvent()
        {
            try
            {
                // Events are raised from a worker thread - need to invoke on the UI thread.
                if (InvokeRequired)
                {
                    TryInvoke(new Action(AFM_ScanStopEvent));
                    return;
                }

                // Re-enables both groups without the per-axis checks made in AFM_EnableControls.
                m_gbZControls.Enabled = true;
                m_gbXYControls.Enabled = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error processing the AFM.ScanStop event.", ex);
            }
        }

        private void Config_DataChannelsChanged()
        {
        }

        #endregion

        #region Z Control Events
        private void m_btnStageUp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The move runs at the text box's current speed. Up passes a positive speed to
                // MoveDirectionZ and Down passes the negative.
                m_stageZSpeed = m_tbZSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionZ(m_stageZSpeed);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs when the button releases mouse capture, normally on mouse-up. Stopping here
                // ends the continuous move, and the new Z is then reported.
                rtDirector.AFM.Stage.StopZ();
                OnStageZMovedNotify();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageDown_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageZSpeed = m_tbZSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionZ(-m_stageZSpeed);
                // The flag marks a downward jog until the capture-change handler clears it.
                m_stageZMovingDown = true;
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageDown_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.StopZ();
                m_stageZMovingDown = false;
                OnStageZMovedNotify();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_trackBarZSpeed_Scroll(object sender, EventArgs e)
        {
            try
            {
                int min = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.none));
                int max = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.none));

                // Writes the tick's ladder speed into the text box, and UpdateStageZSpeed reads it
                // back. The bar has focus while it is scrolled, so UpdateStageZSpeed leaves its
                // Value alone.
                m_tbZSpeed.Text = GetSpeedFromTick(m_trackBarZSpeed.Value, min, max).ToString();

                UpdateStageZSpeed();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_tbZSpeed_ValueUpdated()
        {
            try
            {
                UpdateStageZSpeed();

                int min = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.none));
                int max = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.none));

                // Once a typed value is applied, the bar snaps to the nearest ladder tick even if
                // it has focus.
                m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, min, max);
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #endregion

        #region XY Control Events
        private void m_btnStageNorth_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                // North passes +Y, South -Y, West -X and East +X, all at the XY text box speed.
                rtDirector.AFM.Stage.MoveDirectionY(m_stageXYSpeed);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageNorth_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // Every XY button stops through Stage.Stop rather than an axis-specific stop.
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageSouth_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionY(-m_stageXYSpeed);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageSouth_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageWest_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionX(-m_stageXYSpeed);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageWest_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageEast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionX(m_stageXYSpeed);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_btnStageEast_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #endregion

        #region Trans Focus Events
        private void btnTransFocusUp_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Actuators that support continuous moves run in the chosen direction. Others are
                // sent to their range limit, and releasing the button calls Stop to halt them
                // wherever they are.
                if (rtDirector.Actuators.IRHasTransFocus)
                {
                    if (rtDirector.Actuators.TransFocus is Actuators.IActuatorContinuousMove)
                    {
                        (rtDirector.Actuators.TransFocus as Actuators.IActuatorContinuousMove).MovePos();
                    }
                    else
                    {
                        rtDirector.Actuators.TransFocus.MoveTo(rtDirector.Actuators.TransFocus.RangeMax.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnTransFocusUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                if (rtDirector.Actuators.IRHasTransFocus)
                {
                    rtDirector.Actuators.TransFocus.Stop();
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnTransFocusDown_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (rtDirector.Actuators.IRHasTransFocus)
                {
                    if (rtDirector.Actuators.TransFocus is Actuators.IActuatorContinuousMove)
                    {
                        (rtDirector.Actuators.TransFocus as Actuators.IActuatorContinuousMove).MoveNeg();
                    }
                    else
                    {
                        rtDirector.Actuators.TransFocus.MoveTo(rtDirector.Actuators.TransFocus.RangeMin.Value);
                    }
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnTransFocusDown_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                if (rtDirector.Actuators.IRHasTransFocus)
                {
                    rtDirector.Actuators.TransFocus.Stop();
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnTransFocusGoTo_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region XY Speed Control Events
        private void m_trackBarXYSpeed_Scroll(object sender, EventArgs e)
        {
            try
            {
                int min = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.none));
                int max = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.none));

                // Same slider-to-text path as the Z speed, here through UpdateStageXYSpeed.
                m_tbXYSpeed.Text = GetSpeedFromTick(m_trackBarXYSpeed.Value, min, max).ToString();

                UpdateStageXYSpeed();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void m_tbXYSpeed_ValueUpdated()
        {
            try
            {
                UpdateStageXYSpeed();

                int min = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.none));
                int max = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.none));

                // Snaps the XY slider to the nearest ladder tick of the value just applied.
                m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, min, max);
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }
        #endregion

        #region Load/Unload Events
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                LoadSample();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnLoadPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                if(null == cachedPreviousStagePosition)
                {
                    Program.ShowErrorMessage("No previous sample position is stored.", "Warning");
                    return;
                }

                // The confirmation shows X and Y rounded to two decimals and Z to whole units.
                // Either OK or Yes proceeds with the move.
                var res = Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this,
                    $"This operation will move all axes to the previous location:\nX : {Math.Round(cachedPreviousStagePosition.x, 2)} um\nY : {Math.Round(cachedPreviousStagePosition.y, 2)} um\nZ : {Math.Round(cachedPreviousStagePosition.z)} um",
                    "Are You Sure?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if(res == DialogResult.OK || res == DialogResult.Yes) { LoadPreviousSamplePos(); }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnUnload_Click(object sender, EventArgs e)
        {
            try
            {
                // The button stays disabled during the move, and the finally block re-enables it
                // even after a failure.
                btnUnload.Enabled = false;
                rtDirector.NanoIR.IRStopLaser();   // Should immediately turn off the laser driver.

                UnloadSample();
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                btnUnload.Enabled = true;
            }
        }
        #endregion

        #region Sample/Probe Position Control Events
        private void buttonWaypoints_Click(object sender, EventArgs e)
        {
            try
            {
                // Only one waypoint popup exists at a time; any earlier one is disposed first.
                EnsureWaypointPopupIsDisposed();

                waypointPopup = new WaypointPopupControl();
                waypointPopup.Disposed += (_sender, _e) =>
                {
                    buttonWaypoints2.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(waypointPopup);
                // With AutoClose off, the popup stays open until it is closed explicitly. The
                // waypoint button is disabled while the popup is visible and re-enabled when it
                // hides or its content is disposed.
                popup.AutoClose = false;
                popup.VisibleChanged += (_sender, _e) =>
                {
                    buttonWaypoints2.Enabled = popup.Disposing || !popup.Visible;
                };
                popup.Show(this.m_gbXYControls);
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Waypoint Error");
                buttonWaypoints2.Enabled = true;

                EnsureWaypointPopupIsDisposed();
            }
        }

        private void buttonGoTo_Click(object sender, EventArgs e)
        {
            StageGoToPopupControl visionPositionControl = null;

            try
            {
                visionPositionControl = new StageGoToPopupControl(rtDirector, StageGoToPopupControl.Axes.XY);
                visionPositionControl.Disposed += (_sender, _e) =>
                {
                    buttonGoTo.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(visionPositionControl);
                popup.VisibleChanged += (_sender, _e) =>
                {
                    buttonGoTo.Enabled = popup.Disposing || !popup.Visible;
                };

                // A tool-strip button anchors the popup to a rectangle spanning the strip's full
                // height, a control anchors it to itself, and anything else is an error.
                // buttonGoTo is a Button, so the Control branch is the one taken.
                if (sender is ToolStripButton)
                {
                    ToolStrip parent = (sender as ToolStripButton).GetCurrentParent();
                    var rect = (sender as ToolStripButton).Bounds;
                    rect.Y = 0;
                    rect.Height = parent.Bounds.Height;

                    popup.Show(parent, rect);
                }
                else if (sender is Control)
                {
                    popup.Show(sender as Control);
                }
                else
                {
                    throw new ArgumentException("No anchor location.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "X, Y Stage Error");

                // On failure, the popup content is disposed and the button re-enabled so it does
                // not stay greyed out.
                if (visionPositionControl != null)
                {
                    visionPositionControl.Dispose();
                }

                buttonGoTo.Enabled = true;
            }
        }

        private void buttonGoToZ_Click(object sender, EventArgs e)
        {
            StageGoToPopupControl visionPositionControl = null;

            try
            {
                // Same flow as buttonGoTo_Click, but the popup controls the Z axis.
                visionPositionControl = new StageGoToPopupControl(rtDirector, StageGoToPopupControl.Axes.Z);
                visionPositionControl.Disposed += (_sender, _e) =>
                {
                    buttonGoToZ.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(visionPositionControl);
                popup.VisibleChanged += (_sender, _e) =>
                {
                    buttonGoToZ.Enabled = popup.Disposing || !popup.Visible;
                };

                if (sender is ToolStripButton)
                {
                    ToolStrip parent = (sender as ToolStripButton).GetCurrentParent();
                    var rect = (sender as ToolStripButton).Bounds;
                    rect.Y = 0;
                    rect.Height = parent.Bounds.Height;

                    popup.Show(parent, rect);
                }
                else if (sender is Control)
                {
                    popup.Show(sender as Control);
                }
                else
                {
                    throw new ArgumentException("No anchor location.");
                }
            }
            catch (Exception ex)
            {
                Program.ShowErrorMessage(ex, "Z Stage Error");

                if (visionPositionControl != null)
                {
                    visionPositionControl.Dispose();
                }

                buttonGoToZ.Enabled = true;
            }
        }
        #endregion

        #region Sample Registration Settings Events
        private void cbSampleRegistration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox cbxSender = sender as ToolStripComboBox;

                if(null != cbxSender && (cbxSender.SelectedItem is SampleRegStateObject))
                {
                    // The selected item is converted to SampleRegistration and applied through the
                    // property setter, which updates the label colours, the settings button and
                    // the AFM.
                    this.SampleRegistrationState = (SampleRegistration)(cbxSender.SelectedItem as SampleRegStateObject);
                }
                else
                {
                    throw new Exception("Excpected list item type 'SampleRegStateObject' was not encountered.");
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);
            }
        }

        private void btnSampleRegSettings_Click(object sender, EventArgs e)
        {
            UserControl ctl1 = null;

            try
            {
                EnsureDisposed(ctl1);
                ctl1 = new SampleRegSettingsPopupControl(rtDirector);
                ctl1.Disposed += (_sender, _e) =>
                    {
                        if(sender is Control) { (sender as Control).Enabled = true; return; }
                        if(sender is ToolStripItem) { (sender as ToolStripItem).Enabled = true; return; }
                        if(sender is ToolBarButton) { (sender as ToolBarButton).Enabled = true; return; }
                    };


                
                // The popup closes on its own, slides in from the top, and keeps the clicked item
                // disabled while it is visible; all three sender kinds are handled alike.
                PopupControl.Popup popup = new PopupControl.Popup(ctl1);
                popup.AutoClose = true;
                popup.ShowingAnimation = PopupControl.PopupAnimations.TopToBottom | PopupControl.PopupAnimations.Slide;
                popup.HidingAnimation = PopupControl.PopupAnimations.None;
                popup.VisibleChanged += (_sender, _e) =>
                    {
                        if(sender is Control) { (sender as Control).Enabled = popup.Disposing || !popup.Visible; return; }
                        if(sender is ToolStripItem) { (sender as ToolStripItem).Enabled = popup.Disposing || !popup.Visible; return; }
                        if(sender is ToolBarButton) { (sender as ToolBarButton).Enabled = popup.Disposing || !popup.Visible; return; }
                    };

                if(sender is Control)
                {
                    popup.Show(sender as Control);
                }
                else if(sender is ToolStripItem)
                {
                    // btnSampleRegSettings is a ToolStripItem, so this branch places the popup at
                    // the item's screen rectangle.
                    popup.Show((sender as ToolStripItem).GetCurrentParent().RectangleToScreen((sender as ToolStripItem).Bounds));
                }
                else if(sender is ToolBarButton)
                {
                    popup.Show((sender as ToolBarButton).Parent.RectangleToScreen((sender as ToolBarButton).Rectangle));
                }
            }
            catch(Exception ex)
            {
                Program.ShowErrorMessage(ex);

                EnsureDisposed(ctl1);

                if(sender is Control) { (sender as Control).Enabled = true; }
                else if(sender is ToolStripItem) { (sender as ToolStripItem).Enabled = true; }
                else if(sender is ToolBarButton) { (sender as ToolBarButton).Enabled = true; }
            }
        }

        #endregion

        #region Realtime Component Handlers
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            // On systems other than Mirage, the panel hides and rtDirector stays null. The event
            // and registry members then return early as well.
            if(!IsValidControl)
            {
                Visible = false;
                return;
            }
            
            this.rtDirector = rtDirector;

            bool enableFrameOption = true;
            // Load and Unload are always shown, because the flag is fixed to true.
            btnLoad.Visible = enableFrameOption;
            btnUnload.Visible = enableFrameOption;

            stageDataValue.SignificantDigits = 1;

            InitializeSampleRegistrationControls();
        }

        public void LoadRTEvents()
        {
            if(!IsValidControl) { return; }

            //  Setup AFM __________________________________ Begin
            rtDirector.AFM.EnableControls += AFM_EnableControls;
            rtDirector.AFM.DisableControls += AFM_DisableControls;
            rtDirector.AFM.InitializeHardware += AFM_InitializeHardware;
            rtDirector.AFM.DeinitializeHardware += AFM_DeinitializeHardware;
            rtDirector.AFM.InitializeStage += AFM_InitializeStage;
            rtDirector.AFM.StageInitialized += AFM_StageInitialized;
            rtDirector.AFM.ScanStartEvent += AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent += AFM_ScanStopEvent;

            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged += Config_DataChannelsChanged;

            // The flag must be true before the thread starts, or its loops exit immediately.
            m_runThreads = true;

            m_stageMonitorThread = new Thread(StageMonitorThread);
            // As a background thread, it does not keep the process alive on exit.
            m_stageMonitorThread.IsBackground = true;
            m_stageMonitorThread.Name = "Stage monitor";
            m_stageMonitorThread.Start();
        }

        public void UnloadRTEvents()
        {
            if(!IsValidControl) { return; }

            //  Setup AFM __________________________________ End
            rtDirector.AFM.EnableControls -= AFM_EnableControls;
            rtDirector.AFM.DisableControls -= AFM_DisableControls;
            rtDirector.AFM.InitializeHardware -= AFM_InitializeHardware;
            rtDirector.AFM.DeinitializeHardware -= AFM_DeinitializeHardware;
            rtDirector.AFM.InitializeStage -= AFM_InitializeStage;
            rtDirector.AFM.StageInitialized -= AFM_StageInitialized;
            rtDirector.AFM.ScanStartEvent -= AFM_ScanStartEvent;
            rtDirector.AFM.ScanStopEvent -= AFM_ScanStopEvent;

            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;

            // Removes every subscription made in LoadRTEvents, then stops the monitor thread.
            KillThreads();
        }

        #region IRegistryPersistence Members
        /// <summary>
        /// Persists the hardware state string and both speed texts under the AFMProbeControls key.
        /// </summary>
        public void RegistrySaveState()
        {
            if(!IsValidControl) { return; }

            using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
            {
                // Save the last live tip position as a string.
                // This string is to be used for comparison on the next time through.
                Program.RegSet(key, "StageHardwareState", savedHardwareStateString);

                // Save the speed controls.
                Program.RegSet(key, "ZSpeed", m_tbZSpeed.Text);
                Program.RegSet(key, "XYSpeed", m_tbXYSpeed.Text);
            }
        }

        public void RegistryRestoreState()
        {
            if(!IsValidControl) { return; }

            using(Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Program.RegKeyString + @"\AFMProbeControls"))
            {
                // Restore the last live tip position as a string.
                // This string is to be used for comparison on the next time through.
                savedHardwareStateString = Program.RegGet(key, "StageHardwareState", savedHardwareStateString);

                // Restore the speed controls.
                m_tbZSpeed.Text = Program.RegGet(key, "ZSpeed", "500");
                // Missing values fall back to the state string already held and to "500" for both
                // speeds.
                m_tbXYSpeed.Text = Program.RegGet(key, "XYSpeed", "500");
            }

            // Stores the restored speeds and moves each slider to its nearest ladder tick, using
            // the text boxes' current ranges.
            m_stageZSpeed = m_tbZSpeed.DataValue.ConvertValue(Prefix.micro);
            int minZ = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.none));
            int maxZ = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.none));
            m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, minZ, maxZ);

            m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.micro);
            int minXY = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.none));
            int maxXY = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.none));
            m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, minXY, maxXY);
        }
        #endregion
        #endregion
    }
}
