/*
 * Drives the AFM probe control panel: a Windows Forms panel that engages and withdraws the probe,
 * jogs and steps the stage, shows deflection, height and laser-sum meters, and opens the load,
 * unload, waypoint, go-to and registration popups. Setup runs in a fixed order. LoadRTDirector
 * stores the realtime director and builds the meters and option combos. LoadRTEvents subscribes to
 * AFM and stage events, starts a blink timer and starts two background monitor threads.
 * UnloadRTEvents removes those subscriptions, stops the timer and joins the threads. The monitor
 * threads poll the controller and stage and push values through Invoke-based helpers, while
 * m_bLoading blocks hardware writes until the first paint. Each speed is held in a text box and a
 * track bar linked by a doubling-and-rounding tick ladder, and speeds, hardware state and the last
 * XY position are kept under the current user's registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Interop;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Lorvovia;
using Lorvovia.Stage;
using Lorvovia.Config;
using Lorvovia.Metric;
using Lorvovia.Utilities;
using Lorvovia.Controls;
using AnalysisStudio.AFM;
using AnalysisStudio.Actuators;
using Microsoft.Win32;
using System.Windows;
using System.Threading;
using AnalysisStudio.Vesta;
using System.Windows.Forms.Integration;
using System.Windows.Media.Animation;
namespace AnalysisStudio.AFM
{
    public class ControlPanelAFM : ControlPanel, IRealtimeComponent, IRegistryPersistence
    {
        /// <summary>
        /// Signature shared by PreStageInit and PostStageInit, which InitializeStage raises around
        /// the modal stage initialization dialog.
        /// </summary>
        public delegate void StageInitEventHandler();
        /// <summary>
        /// Raised just before the stage initialization dialog is shown, so listeners can prepare
        /// for the stage being re-homed.
        /// </summary>
        public event StageInitEventHandler PreStageInit;
        /// <summary>
        /// Raised after the stage initialization dialog closes, whether it returned OK or not.
        /// </summary>
        public event StageInitEventHandler PostStageInit;
        /// <summary>
        /// Raised with the new state whenever the SampleIllumination property is set; the panel's
        /// own relay handler is attached on first paint.
        /// </summary>
        public event Action<bool> SampleIlluminationChanged;

        #region Private Members ///////////////////////////////////////////////////
        /// <summary>
        /// Realtime director supplied by LoadRTDirector; almost every method reaches the AFM, stage
        /// and actuators through it, so nothing that touches hardware may run before
        /// LoadRTDirector.
        /// </summary>
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Stays true until the first Paint event. While set, the EnvironChamberState setter only
        /// stores its value and UpdateStageXYSpeed returns at once, so startup selections do not
        /// reach the hardware.
        /// </summary>
        private bool m_bLoading = true;
        /// <summary>
        /// Last stage position read by the stage monitor thread or UpdateZStepLabel; the monitor
        /// thread replaces it and writes its z field from two different paths.
        /// </summary>
        private StagePosition stagePosition = new StagePosition();
        /// <summary>
        /// Stage hardware description captured when hardware is deinitialized and persisted in the
        /// registry; InitializeStage compares the live string with it to decide whether to re-run
        /// stage initialization.
        /// </summary>
        private string savedHardwareStateString = string.Empty;
        /// <summary>
        /// Current Z jog speed in the text box's micro-prefixed units, updated from the text box or
        /// track bar and sent to SetVelocityZ.
        /// </summary>
        private double m_stageZSpeed = 1000;
        private double m_stageXYSpeed = 1000;
        /// <summary>
        /// Set while the down button is held. The deflection thread reads it to freeze meter
        /// updates and to stop the motion when the laser sum drops too low, so the UI thread and
        /// that thread share it.
        /// </summary>
        private bool m_stageZMovingDown = false;
        /// <summary>
        /// Loop condition for both monitor threads; LoadRTEvents sets it and KillThreads clears it
        /// before joining them.
        /// </summary>
        private bool m_runThreads = true;
        /// <summary>
        /// Formatting holders whose Metric and Prefix come from the data channels; each poll stores
        /// a scaled value and reads back its String for a label. The infinite range means no
        /// clamping is applied here.
        /// </summary>
        private DataValue defDataValue = new DataValue("0 V", double.NegativeInfinity, double.PositiveInfinity);
        private DataValue heightDataValue = new DataValue("0 nm", double.NegativeInfinity, double.PositiveInfinity);
        private DataValue sumDataValue = new DataValue("0 V", double.NegativeInfinity, double.PositiveInfinity);
        /// <summary>
        /// Shared by the stage monitor thread and UpdateZStepLabel; each position is written to
        /// Value and immediately read back as String, one axis at a time.
        /// </summary>
        private DataValue stageDataValue = new DataValue("0.0 μm", double.NegativeInfinity, double.PositiveInfinity);
        /// <summary>
        /// Replaced by LoadMeterSensitivities with the configured deflection, height and sum
        /// channels, whose ScaleAndOffset turns raw controller readings into display units.
        /// </summary>
        private Lorvovia.Data.DataChannel defChannel = new Lorvovia.Data.DataChannel();
        private Lorvovia.Data.DataChannel heightChannel = new Lorvovia.Data.DataChannel();
        private Lorvovia.Data.DataChannel sumChannel = new Lorvovia.Data.DataChannel();
        /// <summary>
        /// Runs engageTimer_Tick every 333 ms after LoadRTEvents starts it, to blink the engaged
        /// indicator.
        /// </summary>
        private System.Windows.Forms.Timer m_engageTimer = new System.Windows.Forms.Timer();
        private Thread m_deflectionMonitorThread;
        private Thread m_stageMonitorThread;
        /// <summary>
        /// Single reusable message box shown by ShowMessageWindow during engage and cancel, and
        /// hidden again when the engage callback completes.
        /// </summary>
        private ActionFormMessage m_messageWindow = new ActionFormMessage("");
        /// <summary>
        /// Last chamber state requested, or the state the realtime callback reported back.
        /// </summary>
        private EnvironChamber environChamber;
        private SampleRegistration sampleRegistration;
        /// <summary>
        /// The one waypoint popup currently open, kept so that disabling controls, engaging or
        /// opening the load wizard can dispose it.
        /// </summary>
        private WaypointPopupControl waypointPopup = null;
        /// <summary>
        /// Set by the load wizard's Loaded handler and cleared in its Closing handler, so a second
        /// ShowLoadTipWizard call returns while a wizard window is open.
        /// </summary>
        private bool isLoadWizardOpen = false;

        /// <summary>
        /// Combo box item that pairs a chamber enum value with a display label; two items are equal
        /// only when both label and state match, so equality is safe for selection lookups.
        /// </summary>
        private class EnvStateObject : IEquatable<EnvStateObject>
        {
            private EnvironChamber state;
            private string label = EnvironChamber.None.ToString();

            public EnvStateObject(string label, EnvironChamber state)
            {
                this.label = label;
                this.state = state;
            }
            /// <summary>
            /// Lets callers cast a selected combo item straight back to the enum value, as
            /// cbEnvironmentalControl_SelectedIndexChanged does.
            /// </summary>
            public static explicit operator EnvironChamber(EnvStateObject obj) { return obj.state; }
            /// <summary>
            /// Yields one item per enum value in declaration order, giving None and Installed
            /// friendly labels and using the enum name for any other value.
            /// </summary>
            public static IEnumerable<EnvStateObject> List
            {
                get
                {
                    foreach (EnvironChamber c in Enum.GetValues(typeof(EnvironChamber)))
                    {
                        switch (c)
                        {
                            case EnvironChamber.None:
                                yield return new EnvStateObject("Normal", c);
                                break;
                            case EnvironChamber.Installed:
                                yield return new EnvStateObject("Env. Chamber", c);
                                break;
                            default:
                                yield return new EnvStateObject(c.ToString(), c);
                                break;
                        }
                    }
                }
            }

            #region IEquatable
            public bool Equals(EnvStateObject obj)
            {
                if (obj == null) { return false; }
                if (this == obj) { return true; }
                return string.Equals(label, obj.label) && state.Equals(obj.state);
            }

            public override string ToString()
            {
                // Falls back to the enum name when the label is null or empty, so the combo never
                // shows a blank entry.
                return string.IsNullOrEmpty(label) ? state.ToString() : label;
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as EnvStateObject);
            }

            public override int GetHashCode()
            {
                // see: http://stackoverflow.com/questions/720177
                unchecked
                {   // allow overflow...
                    // FNV-style mixing: start from the offset basis, multiply by the prime and XOR
                    // in each field's hash, so label and state both affect the result and a null
                    // label hashes like an empty one.
                    const int p = 16777619;
                    int hash = (int)2166136261;

                    hash = (hash * p) ^ (label ?? string.Empty).GetHashCode();
                    hash = (hash * p) ^ state.GetHashCode();

                    return hash;
                }
            }
            #endregion
        }

        /// <summary>
        /// Designer container for non-visual components, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolStripSeparator sepEnvironmentalControl;
        private ToolStripComboBox cbEnvironmentalControl;
        private Button buttonGoToZ;
        private Button buttonGoToZ2;
        private ToolStripSeparator sepSampleRegistration;
        private ToolStripButton btnSampleRegSettings;
        private ToolStripComboBox cbSampleRegistration;
        private ToolStripButton m_tsbtnCancel;
        /// <summary>
        /// Cancel signal for the engage in progress; Engage creates a fresh one each time and the
        /// Cancel button sets it.
        /// </summary>
        private ManualResetEvent m_cxEvent;
        #endregion

        #region Constructors & Initializaters ////////////////////////////////////
        /// <summary>
        /// Wires the hold-to-move stage buttons and the speed text boxes that the designer code
        /// leaves unconnected. Each MouseDown starts motion and each MouseCaptureChanged, raised
        /// when the button releases the mouse, stops it.
        /// </summary>
        public ControlPanelAFM()
        {
            InitializeComponent();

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

            // Forces the window handle to exist now, so Invoke and BeginInvoke from the monitor
            // threads and realtime callbacks have a target even before the panel is shown.
            base.CreateHandle();
        }
        #endregion

        #region Properties ///////////////////////////////////////////////////////
        /// <summary>
        /// Illumination state is held only in which of the two toolbar buttons is visible; the "on"
        /// button shows when illumination is on.
        /// </summary>
        public bool SampleIllumination
        {
            get
            {
                return btnSampleIllumOn.Visible;
            }
            set
            {
                // Setting either value hides one button and shows the other, then raises
                // SampleIlluminationChanged, which switches the relay once the paint handler has
                // subscribed.
                btnSampleIllumOff.Visible = !value;
                btnSampleIllumOn.Visible = value;
                SampleIlluminationChangedNotify(value);
            }
        }
        /// <summary>
        /// Reads return the last requested or reported state; writes are applied on a thread-pool
        /// thread so the UI does not block on the chamber.
        /// </summary>
        public EnvironChamber EnvironChamberState
        {
            get
            {
                return this.environChamber;
            }
            set
            {
                try
                {
                    this.environChamber = value;
                    // During startup the combo selection only records the state; no hardware
                    // request is sent until the first paint clears m_bLoading.
                    if (m_bLoading) { return; }

                    // The work item waits up to 30 seconds for the realtime callback. On timeout
                    // it sets the cancel event and waits 10 more seconds. Either way it throws a
                    // TimeoutException whose message depends on whether the cancel was
                    // acknowledged.
                    if (!(System.Threading.ThreadPool.QueueUserWorkItem((_) =>
                        {
                            try
                            {
                                TimeSpan timeOut = TimeSpan.FromSeconds(30);
                                Exception sharedException = null;
                                ManualResetEvent completionEvent = new ManualResetEvent(false);
                                ManualResetEvent cancelEvent = new ManualResetEvent(false);

                                // The callback runs on the realtime side: it records the state the
                                // hardware reports, passes any error back through sharedException
                                // and always signals completion.
                                rtDirector.AFM.SetEnvironChamberState(value, cancelEvent, (ecstate, error) =>
                                {
                                    try
                                    {
                                        this.environChamber = ecstate;
                                        if (error != null) { throw error; }
                                    }
                                    catch (Exception e)
                                    {
                                        sharedException = e;
                                    }
                                    finally
                                    {
                                        // ** let the task know it finished.
                                        completionEvent.Set();
                                    }
                                });

                                // wait for task to let us know completed or time-out.
                                if (!(completionEvent.WaitOne(timeOut)))
                                {
                                    cancelEvent.Set();
                                    // wait for response to known time-out from realtime thread
                                    if (!(completionEvent.WaitOne(TimeSpan.FromSeconds(10))))
                                    {
                                        throw new TimeoutException("System not responding while trying to set env. chamber state.");
                                    }
                                    else
                                    {
                                        throw new TimeoutException("Timeout waiting for env. chamber reset.");
                                    }
                                }
                                else if (sharedException != null)
                                {
                                    throw sharedException;
                                }
                            }
                            catch (Exception er)
                            {
                                // Errors cannot reach the caller from the pool thread, so they are
                                // reported here with the chamber context added.
                                Program.ShowErrorMessage(new Exception("Error setting env. chamber state.", er));
                            }
                        })))
                    { throw new Exception("Insufficient system resources."); }
                }
                catch (Exception er)
                {
                    throw new Exception("'SetEnvironChamberState' error.", er);
                }
            }
        }
        /// <summary>
        /// Writes recolor the X and Y position labels blue and show the settings button while
        /// registration is On, then pass the state to the AFM, which the stage monitor uses to
        /// transform displayed positions.
        /// </summary>
        public SampleRegistration SampleRegistrationState
        {
            get
            {
                return this.sampleRegistration;
            }
            set
            {
                this.sampleRegistration = value;

                if (SampleRegistration.On == value)
                {
                    m_lblXPosition.ForeColor = Color.RoyalBlue;
                    m_lblYPosition.ForeColor = Color.RoyalBlue;
                    btnSampleRegSettings.Visible = true;
                }
                else
                {
                    m_lblXPosition.ForeColor = System.Drawing.SystemColors.ControlText;
                    m_lblYPosition.ForeColor = System.Drawing.SystemColors.ControlText;
                    btnSampleRegSettings.Visible = false;
                }
                rtDirector.AFM.SetSampleRegistrationState(value);
            }
        }
        #endregion

        #region Private Methods //////////////////////////////////////////////////
        /// <summary>
        /// False on Mirage systems; every public setup, event and registry method returns early
        /// then, and LoadRTDirector hides the panel.
        /// </summary>
        private bool IsValidControl
        {
            get
            {
                SystemConfig sysType = ConfigFile<ConfigFileHardware>.Config.System;
                return sysType != SystemConfig.Mirage;
            }
        }
        /// <summary>
        /// Returns false only when the initialization dialog is shown and closed without OK. With
        /// auto-init defeated and no force, it just loads the speed ranges and reports success.
        /// </summary>
        public bool InitializeStage(bool forceInit)
        {
            if (rtDirector.AFM.StageConfig.DefeatAutoInit && !forceInit)
            {
                InitializeFromStageConfig();
                return true;
            }

            // Comparing with the string saved at the last deinitialization shows whether the stage
            // hardware differs from before.
            bool sameHardwareState = rtDirector.AFM.Stage.GetHardwareStateString() == savedHardwareStateString;
            // True only when every axis is missing or disabled; one usable axis is enough to count
            // as initialized.
            bool stageNotInitialized = (rtDirector.AFM.Stage.AxisX == null || rtDirector.AFM.Stage.AxisX.IsDisabled) && (rtDirector.AFM.Stage.AxisY == null || rtDirector.AFM.Stage.AxisY.IsDisabled) && (rtDirector.AFM.Stage.AxisZ == null || rtDirector.AFM.Stage.AxisZ.IsDisabled);
            bool bOK = true;

            // The dialog runs when forced, or when some axis is usable and the hardware state no
            // longer matches the saved one. A fully disabled stage with changed hardware does not
            // open it unless forced.
            if (forceInit || (!stageNotInitialized && !sameHardwareState))
            {
                PreStageInitNotify();

                // Display initialize stage form
                InitializeStageForm initForm = new InitializeStageForm(rtDirector);
                // Seeds the dialog with the XY position saved in the registry, which is NaN when
                // none has been recorded.
                initForm.SetInitialXYPosition(RegSavedStageXPosition, RegSavedStageYPosition);
                if (initForm.ShowDialog(this) != DialogResult.OK)
                {
                    bOK = false;
                }

                PostStageInitNotify();

                // hardware state may have changed, make sure things are updated
                UpdateStageZSpeed();
                // Both speeds are pushed again because initialization may have reset the stage's
                // velocities.
                UpdateStageXYSpeed();
            }

            // Runs on every path, so the track bar and text box ranges always follow the current
            // stage configuration.
            InitializeFromStageConfig();
            return bOK;
        }
        /// <summary>
        /// Opens the modeless load wizard. It first optionally runs a blocking sample-load step. It
        /// then picks the variant with an alignment page when both OAPX2 and OAPY2 actuators exist.
        /// While the wizard is loaded it disables the main forms and puts the microscope into
        /// optical calibration mode.
        /// </summary>
        public void ShowLoadTipWizard(bool startWithAlign = false)
        {
            try
            {
                // The flag is set only once the wizard window has loaded, so a call during that
                // short window is not blocked.
                if (this.isLoadWizardOpen) { return; }

                Window dlog = null;
                List<MainFormMicroscope.ViewState> cachedStates = null;

                // Any open waypoint popup is closed first so it cannot move the stage while the
                // wizard is in charge.
                EnsureWaypointPopupIsDisposed();

                #region Pop up a window to show Get Sample/LoadTip is loading
                if (rtDirector.AFM.IsLoadSampleCacheAvailable())
                {
                    ManualResetEvent wizCanceled = new ManualResetEvent(false);
                    var loadingCancelMsg = new CancelMessageBox("Please wait...", "Loading Sample", wizCanceled);
                    // Runs LoadSample under a modal cancel box sharing wizCanceled; pressing
                    // Cancel ends the whole wizard before any window is created.
                    var dialogResult = loadingCancelMsg.ShowDialog(this, () =>
                    {
                        try
                        {
                            rtDirector.AFM.LoadSample(wizCanceled);
                        }
                        catch (Exception er)
                        {
                            Program.ShowErrorMessage(er);
                        }
                    });
                    if (dialogResult == DialogResult.Cancel) { return; }
                }
                #endregion

                #region Load Tip Window - Canonical or LN Methods?
                // Forwards optical calibration clicks to whichever wizard type is open. The lambda
                // captures the dlog variable, not its value, so it sees the window assigned
                // further down.
                Action<double, double> 
                    microscope_CalibrationClick = (double x, double y) =>
                    {
                        if (dlog is LNLoadTipControl) { (dlog as LNLoadTipControl).UpdateCalibrationCoordinates(x, y); }
                        else if (dlog is LoadTipControl) { (dlog as LoadTipControl).UpdateCalibrationCoordinates(x, y); }
                    };

                // Records that Loaded disabled the main forms, so Closing re-enables them only in
                // that case.
                bool openedOk = false;
                Action<object, RoutedEventArgs> 
                    dlog_Loaded = (dlog_sender, dlog_e) =>
                    {
                        try
                        {
                            // Disables input on the control panel by whichever API its concrete
                            // type offers, falling back to plain Enabled for other forms.
                            var mainFormAsForm = Program.TheMainForm.TheControlPanel as System.Windows.Forms.Form;
                            var mainForm = Program.TheMainForm;
                            if (mainFormAsForm != null)
                            {
                                if (mainFormAsForm is MainFormControlPanel) { (mainFormAsForm as MainFormControlPanel).EnableInput(false); }
                                else if (mainFormAsForm is MainFormControlPanelVesta) { (mainFormAsForm as MainFormControlPanelVesta).EnableInput(false); }
                                else { mainFormAsForm.Enabled = false; }
                            }
                            if (mainForm != null) { mainForm.Enabled = false; }
                            openedOk = true;

                            var mv = Program.TheMainForm.TheMicroscope;
                            if (mv != null)
                            {
                                // The microscope tool layout is cached before the optical view is
                                // maximized, so Closing can restore it.
                                cachedStates = mv.ToolViewStates;
                                mv.BringToFront();
                                mv.MaximizeOpticalView();
                                mv.EnableOpticalCalibrationMode(true);
                                mv.CalibrationClick += microscope_CalibrationClick;
                            }
                            isLoadWizardOpen = true;
                        }
                        catch (Exception er)
                        {
                            Program.ShowErrorMessage(er);
                        }
                    };
                Action<object, CancelEventArgs> 
                    dlog_Closing = (dlog_sender, dlog_e) =>
                    {
                        // Every cleanup step runs even if an earlier one fails; failures are
                        // gathered and reported once at the end.
                        var collectedEx = new List<Exception>();
                        try
                        {
                            #region restore OAPX/Y to alignment positions.
                            try
                            {
                                // Assigns each alignment actuator its configured nominal position,
                                // or 0 when its configuration has no nominal value; this records a
                                // position rather than moving.
                                if (rtDirector.Actuators.OAPX2 != null && rtDirector.Actuators.OAPX2 is IAssignableActuator)
                                {
                                    (rtDirector.Actuators.OAPX2 as IAssignableActuator).AssignPosition((rtDirector.Actuators.OAPX2.Configuration is ILinearAdjustmentActuatorConfig ? (rtDirector.Actuators.OAPX2.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition : 0));
                                }
                                if (rtDirector.Actuators.OAPY2 != null && rtDirector.Actuators.OAPY2 is IAssignableActuator)
                                {
                                    (rtDirector.Actuators.OAPY2 as IAssignableActuator).AssignPosition((rtDirector.Actuators.OAPY2.Configuration is ILinearAdjustmentActuatorConfig ? (rtDirector.Actuators.OAPY2.Configuration as ILinearAdjustmentActuatorConfig).NominalPosition : 0));
                                }
                            }
                            catch (Exception er)
                            {
                                collectedEx.Add(new Exception("Error recording OAPX/Y positions.", er));
                            }
                            #endregion

                            try
                            {
                                if (openedOk)
                                {
                                    var mainFormAsForm = Program.TheMainForm.TheControlPanel as System.Windows.Forms.Form;
                                    var mainForm = Program.TheMainForm;
                                    if (mainFormAsForm != null)
                                    {
                                        if (mainFormAsForm is MainFormControlPanel) { (mainFormAsForm as MainFormControlPanel).EnableInput(true); }
                                        else if (mainFormAsForm is MainFormControlPanelVesta) { (mainFormAsForm as MainFormControlPanelVesta).EnableInput(true); }
                                        else { mainFormAsForm.Enabled = true; }
                                    }
                                    if (mainForm != null) { mainForm.Enabled = true; }
                                }
                                // The Load button is re-enabled even when Loaded never ran,
                                // because ShowLoadTipWizard disables it before showing the window.
                                btnLoadTip.Enabled = true;
                            }
                            catch (Exception er) {
                                collectedEx.Add(new Exception("Error enabling control panels.", er));
                            }
                            #region make sure the microscope window gets restored fully
                            try
                            {
                                var mv = Program.TheMainForm.TheMicroscope;
                                if (mv != null && cachedStates != null)
                                {
                                    // Restoring the layout is posted to the main form's message
                                    // queue so it runs after the wizard has closed. It first
                                    // re-applies both stage speeds and pauses half a second, for
                                    // the reason given by the note below.
                                    Program.TheMainForm.BeginInvoke(new Action<List<MainFormMicroscope.ViewState>>((state) =>
                                    {

                                        UpdateStageZSpeed();
                                        UpdateStageXYSpeed();

                                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.5));

                                        // The optical camera titlebar usually errors on first click, to avoid this, add in a wait time to give the program time to finish moving the focus and threads
                                        mv.ToolViewStates = state;

                                        var mainFormAsForm = Program.TheMainForm.TheControlPanel as System.Windows.Forms.Form;
                                        if (mainFormAsForm != null) { mainFormAsForm.BringToFront(); }
                                    }), cachedStates);
                                    // Calibration mode ends and the click forwarder is detached
                                    // immediately, while the layout restore still runs later from
                                    // the queue.
                                    mv.EnableOpticalCalibrationMode(false);
                                    mv.CalibrationClick -= microscope_CalibrationClick;
                                }
                            }
                            catch (Exception er) {
                                collectedEx.Add(new Exception("Error restoring microscope window.", er));
                            }
                            #endregion

                            if (collectedEx.Any())
                            {
                                // One failure is rethrown as it is; several are wrapped in an
                                // AggregateException so the user sees all of them.
                                throw collectedEx.Count() == 1 ? collectedEx.First() : new AggregateException(collectedEx);
                            }
                        }
                        catch (Exception er)
                        {
                            Program.ShowErrorMessage(er);
                        }
                        finally
                        {
                            // The flags are reset in finally so the next wizard starts clean even
                            // after a cleanup error.
                            openedOk = false;
                            cachedStates = null;
                            isLoadWizardOpen = false;
                        }
                    };

                // The alignment-capable wizard needs both OAP actuators; with only one, or none,
                // the plain wizard is used and an aligned start is rejected.
                if (rtDirector.Actuators.OAPX2 != null && rtDirector.Actuators.OAPY2 != null)
                {
                    var ctrl = new LNLoadTipControl(new LNLoadTipObject(rtDirector));
                    if (startWithAlign) { ctrl.CurrentPage = LNLoadTipControl.Page.AlignLaser; }
                    dlog = ctrl;
                }
                else
                {
                    if (startWithAlign) { throw new Exception("The current hardware does not have an 'alignment' step."); }
                    dlog = new LoadTipControl();
                }

                // Makes this panel's window handle the owner of the WPF window, so the wizard
                // stays above it.
                var owner = new WindowInteropHelper(dlog);
                owner.Owner = this.Handle;
                dlog.Loaded += new RoutedEventHandler(dlog_Loaded.Invoke);
                dlog.Closing += new CancelEventHandler(dlog_Closing.Invoke);

                try
                {
                    btnLoadTip.Enabled = false;
                    // Lets keyboard input reach the modeless WPF window while Windows Forms runs
                    // the message loop.
                    System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(dlog);
                    dlog.Show();
                }
                catch (Exception er)
                {
                    btnLoadTip.Enabled = true;
                    // If Show fails, the Closing handler is called by hand with null arguments to
                    // undo any state changes before rethrowing.
                    dlog_Closing(null, null);
                    throw er;
                }
                #endregion
            }
            catch (Exception er)
            {
                // Every wizard failure reaches the caller wrapped with this context;
                // btnLoadTip_Click reports it.
                throw new Exception("Load tip/sample wizard error.", er);
            }
        }
        /// <summary>
        /// Last X stage position in the current user's registry; CreateSubKey creates the key if
        /// missing, and reads return NaN when the value is absent.
        /// </summary>
        private double RegSavedStageXPosition
        {
            get
            {
                using (var cuKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
                {
                    return Program.RegGetDouble(cuKey, "StageXPosition", double.NaN);
                }
            }
            set
            {
                using (var cuKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
                {
                    Program.RegSet(cuKey, "StageXPosition", value);
                }
            }
        }
        private double RegSavedStageYPosition
        {
            get
            {
                using (var cuKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
                {
                    return Program.RegGetDouble(cuKey, "StageYPosition", double.NaN);
                }
            }
            set
            {
                using (var cuKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
                {
                    Program.RegSet(cuKey, "StageYPosition", value);
                }
            }
        }
        /// <summary>
        /// Sets the speed track bars and text boxes from the stage configuration. Errors are shown
        /// to the user rather than thrown, so an invalid configuration leaves the old ranges in
        /// place.
        /// </summary>
        private void InitializeFromStageConfig()
        {
            try
            {
                ConfigFileStage stageConfig = rtDirector.AFM.StageConfig;

                // init z speed
                m_trackBarZSpeed.Minimum = 0;
                // The track bar has one position per ladder value, so its Maximum is the ladder
                // length minus one; for example a 1 to 1000 range gives 10 values and Maximum 9.
                m_trackBarZSpeed.Maximum = GetTickCount((int)stageConfig.Z.SpeedMin, (int)stageConfig.Z.SpeedMax) - 1;
                m_tbZSpeed.RangeMin = DataValue.Convert(stageConfig.Z.SpeedMin, Prefix.None, Prefix.Micro);
                m_tbZSpeed.RangeMax = DataValue.Convert(stageConfig.Z.SpeedMax, Prefix.None, Prefix.Micro);

                // init xy speed

                double minSpeed = Math.Max(stageConfig.X.SpeedMin, stageConfig.Y.SpeedMin);
                // XY speed uses one shared range, the overlap of the X and Y ranges: X 10 to 5000
                // and Y 20 to 3000 give 20 to 3000.
                double maxSpeed = Math.Min(stageConfig.X.SpeedMax, stageConfig.Y.SpeedMax);

                m_trackBarXYSpeed.Minimum = 0;
                m_trackBarXYSpeed.Maximum = GetTickCount((int)minSpeed, (int)maxSpeed) - 1;
                m_tbXYSpeed.RangeMin = DataValue.Convert(minSpeed, Prefix.None, Prefix.Micro);
                m_tbXYSpeed.RangeMax = DataValue.Convert(maxSpeed, Prefix.None, Prefix.Micro);
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Invalid Stage Configuration");
            }
        }
        /// <summary>
        /// The event is copied to a local first so a handler removed on another thread between the
        /// null check and the call cannot cause a null invocation.
        /// </summary>
        private void PreStageInitNotify()
        {
            StageInitEventHandler preInit = PreStageInit;
            if (preInit != null)
            {
                preInit();
            }
        }
        private void PostStageInitNotify()
        {
            StageInitEventHandler postInit = PostStageInit;
            if (postInit != null)
            {
                postInit();
            }
        }
        /// <summary>
        /// Can be called from any thread; it re-enters itself on the UI thread. Repeated calls
        /// update the text of the one window and show it only if hidden.
        /// </summary>
        public void ShowMessageWindow(string msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(ShowMessageWindow), new object[] { msg });
                return;
            }
            m_messageWindow.Message = msg;
            if (!m_messageWindow.Visible)
            {
                m_messageWindow.Show(this);
            }
        }
        public void HideMessageWindow()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(HideMessageWindow));
                return;
            }
            m_messageWindow.Hide();
        }
        /// <summary>
        /// Starts an asynchronous engage. It swaps the Engage button for Cancel, disables other
        /// panels through the director and shows a status window. The completion callback restores
        /// all of this on the UI thread.
        /// </summary>
        private void Engage()
        {
            // A new event per engage keeps a Cancel press from an earlier run from aborting this
            // one.
            m_cxEvent = new ManualResetEvent(false);
            ShowMessageWindow("Engaging...");
            m_tsbtnEngage.Visible = false;
            m_tsbtnCancel.Visible = true;
            rtDirector.DoDisableControls(this, false);
            rtDirector.AFM.Engage(m_cxEvent, (err) =>
            {
                try
                {
                    // The callback may come from a realtime thread, so UI restoration goes through
                    // Invoke; Invoke waits, so the UI is restored before any engage error is
                    // shown.
                    this.Invoke(new Action(() =>
                    {
                        HideMessageWindow();
                        m_tsbtnEngage.Visible = true;
                        m_tsbtnCancel.Visible = false;
                        rtDirector.DoEnableControls();
                    }));
                }
                catch (Exception er)
                {
                    Program.ShowErrorMessage(er, "Engage Dialog Error");
                }
                finally
                {
                    // Shown in finally so an engage error is still reported when the UI
                    // restoration itself throws.
                    if (err != null) { Program.ShowErrorMessage(err, "Engage Error"); }
                }
            });
        }
        private void Withdraw()
        {
            // Asynchronous withdraw; on completion the Z speed is re-applied, since a withdraw may
            // leave a different velocity on the Z axis.
            rtDirector.AFM.Withdraw((err) =>
            {
                try
                {
                    UpdateStageZSpeed();
                }
                catch (Exception er)
                {
                    Program.ShowErrorMessage(er, "Z Speed Error");
                }
                finally
                {
                    if (err != null) { Program.ShowErrorMessage(err, "Withdraw Error"); }
                }
            });
        }
        /// <summary>
        /// Loads the deflection, height and sum channels by case-insensitive name and copies their
        /// units into the display holders. Height always displays with a micro prefix, whatever the
        /// channel's prefix. Runs at setup and again whenever the data channel configuration
        /// changes.
        /// </summary>
        private void LoadMeterSensitivities()
        {
            defChannel = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("deflection", StringComparison.InvariantCultureIgnoreCase);
            defDataValue.Metric = defChannel.Metric;
            defDataValue.Prefix = defChannel.Prefix;

            heightChannel = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("height", StringComparison.InvariantCultureIgnoreCase);
            heightDataValue.Metric = heightChannel.Metric;
            heightDataValue.Prefix = Prefix.Micro;

            sumChannel = ConfigFile<Lorvovia.Data.ConfigFileDataChannels>.Config.GetChannel("sum", StringComparison.InvariantCultureIgnoreCase);
            sumDataValue.Metric = sumChannel.Metric;
            sumDataValue.Prefix = sumChannel.Prefix;            
        }
        /// <summary>
        /// Gives the meters their color bands: ten for the deflection/Z meter and nine for the sum
        /// meter. How each band maps onto the bar is decided by the meter control.
        /// </summary>
        private void ConstructMeterBars()
        {
            List<Color> cList = new List<Color>();
            cList.Add(Color.DarkRed);
            cList.Add(Color.DarkRed);
            cList.Add(Color.DarkRed);
            cList.Add(Color.DarkRed);
            cList.Add(Color.Orange);
            cList.Add(Color.Orange);
            cList.Add(Color.Orange);
            cList.Add(Color.Yellow);
            cList.Add(Color.Yellow);
            cList.Add(Color.LimeGreen);

            // load color scheme for def & z
            m_meterDefAndZ.LoadColorList(cList);

            cList = new List<Color>();
            cList.Add(Color.DarkRed);
            cList.Add(Color.Orange);
            cList.Add(Color.Yellow);
            cList.Add(Color.Yellow);
            cList.Add(Color.LimeGreen);
            cList.Add(Color.LimeGreen);
            cList.Add(Color.LimeGreen);
            cList.Add(Color.LimeGreen);
            cList.Add(Color.LimeGreen);

            m_meterSum.LoadColorList(cList);
        }
        /// <summary>
        /// Counts the speeds in the ladder from min up to max. Each step doubles the value, then
        /// rounds its leading part (value divided by the largest power of ten below it) to 5 when
        /// above 2.5 and below 7.5, or to 10 when above 7.5. From 1 this gives 1, 2, 5, 10, 20, 50,
        /// 100, and so on. min must be at least 1, because doubling 0 never grows.
        /// </summary>
        private int GetTickCount(int min, int max)
        {
            // find appropriate steps
            int iNumTicks = 1;     // min
            int val = min;
            while (val < max)
            {
                val = val * 2;
                double resolution = 1;
                // resolution becomes the largest power of ten that stays at or below one tenth of
                // val times ten; for val 40 it is 10, so newval is 4.
                while (resolution * 10.0 < val) { resolution = resolution * 10.0; }
                double newval = (double)val / resolution;
                if ((newval > 2.5) && (newval < (2.5 * 3)))
                {
                    newval = 5;
                }
                else if (newval > (2.5 * 3))
                {
                    newval = 10;
                }
                val = (int)(newval * resolution);
                iNumTicks++;
            }
            return iNumTicks;
        }
        /// <summary>
        /// Inverse of GetSpeedFromTick: walks the same ladder (capped at max) and returns the tick
        /// whose value is nearest to speed, with ties going to the lower tick. With min 1, max 1000
        /// and speed 300, tick 7 is 200 and tick 8 is 500, and 500 is farther away, so tick 7 is
        /// returned.
        /// </summary>
        private int GetTickFromSpeed(TrackBar trackBar, int speed, int min, int max)
        {
            // find appropriate steps
            int val = min;
            int curDist = 0;
            int numTicks = trackBar.Maximum - trackBar.Minimum + 1;
            for (int i = 1; i < numTicks; i++)
            {
                val = val * 2;
                // Capping before rounding makes the last rung land exactly on max, so the top tick
                // always means max speed.
                val = (int)Math.Min(max, val);
                double resolution = 1;
                while (resolution * 10.0 < val) { resolution = resolution * 10.0; }

                if (val < max)
                {
                    double newval = (double)val / resolution;
                    if ((newval > 2.5) && (newval < (2.5 * 3)))
                    {
                        newval = 5;
                    }
                    else if (newval > (2.5 * 3))
                    {
                        newval = 10;
                    }
                    val = (int)(newval * resolution);
                }

                if (val > speed)
                {
                    // curDist is the distance below speed of the previous rung; when this rung
                    // overshoots by at least that much, the previous tick is nearer.
                    if (val - speed >= curDist)
                    {
                        return (i - 1);
                    }
                    return i;
                }
                curDist = speed - val;
            }
            // A speed above every rung maps to the last tick.
            return numTicks - 1;
        }
        /// <summary>
        /// Replays the ladder tick times from min and caps the result at max. With min 1 and max
        /// 1000, tick 3 gives 10 and tick 9 gives 1000.
        /// </summary>
        private int GetSpeedFromTick(int tick, int min, int max)
        {
            // find appropriate steps
            int val = min;
            for (int i = 1; i <= tick; i++)
            {
                val = val * 2;
                double resolution = 1;
                while (resolution * 10.0 < val) { resolution = resolution * 10.0; }
                double newval = (double)val / resolution;
                if ((newval > 2.5) && (newval < (2.5 * 3)))
                {
                    newval = 5;
                }
                else if (newval > (2.5 * 3))
                {
                    newval = 10;
                }
                val = (int)(newval * resolution);
            }
            return Math.Min(val, max);
        }
        /// <summary>
        /// Takes the Z speed from the text box, clamps it to the text box range, moves the track
        /// bar to match and sends it to the stage. It re-enters itself on the UI thread when called
        /// from a callback.
        /// </summary>
        private void UpdateStageZSpeed()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { UpdateStageZSpeed(); }));
                return;
            }
            // The range comes back from micro-prefixed text box units to plain numbers so it
            // matches the integer ladder used by the track bar.
            int min = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.None));
            int max = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.None));
            try
            {
                m_stageZSpeed = Math.Min(max, Math.Max(min, m_tbZSpeed.DataValue.ConvertValue(Prefix.Micro)));
                // The track bar is not moved while it has focus, so the user's drag is not
                // overridden during their own Scroll event.
                if (!m_trackBarZSpeed.Focused)
                {
                    m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, min, max);
                }
                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Invalid Stage Z Speed");
                // On failure the speed falls back to the track bar's current tick, and that value
                // is written back to the text box and the stage.
                m_stageZSpeed = GetSpeedFromTick(m_trackBarZSpeed.Value, min, max);
                m_tbZSpeed.Text = m_stageZSpeed.ToString();
                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
            }
        }
        private void UpdateStageXYSpeed()
        {
            // Also makes XY speed updates no-ops until the first paint has cleared m_bLoading.
            if (m_bLoading) { return; };    // doing speed updating when disabling hardware may generate an error, this fixes it

            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => { UpdateStageXYSpeed(); }));
                return;
            }
            int min = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
            int max = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
            try
            {
                // Unlike Z, the XY value is used as entered without clamping; the same speed goes
                // to both axes.
                m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro);
                if (!m_trackBarXYSpeed.Focused)
                {
                    m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, min, max);
                }
                rtDirector.AFM.Stage.SetVelocityX(m_stageXYSpeed);
                rtDirector.AFM.Stage.SetVelocityY(m_stageXYSpeed);
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Invalid Stage XY Speed");
                m_stageXYSpeed = GetSpeedFromTick(m_trackBarXYSpeed.Value, min, max);
                m_tbXYSpeed.Text = m_stageXYSpeed.ToString();
                rtDirector.AFM.Stage.SetVelocityX(m_stageXYSpeed);
                rtDirector.AFM.Stage.SetVelocityY(m_stageXYSpeed);
            }
        }
        /// <summary>
        /// Thread-safe label setter used by the monitor threads; it re-enters itself through the
        /// label's own Invoke.
        /// </summary>
        private void UpdateLabel(System.Windows.Forms.Label label, string text)
        {
            if (label.InvokeRequired)
            {
                label.Invoke(new Action<Label, string>(UpdateLabel), label, text);
                return;
            }
            label.Text = text;
        }
        /// <summary>
        /// Thread-safe meter update, marshalled the same way as UpdateLabel.
        /// </summary>
        private void UpdateMeter(ControlTAMeterBar mBar, double val)
        {
            if (mBar.InvokeRequired)
            {
                mBar.Invoke(new Action<ControlTAMeterBar, double>(UpdateMeter), mBar, val);
                return;
            }
            mBar.Value = val;
        }
        /// <summary>
        /// Thread-safe Enabled setter; the deflection thread uses it for the stage-down button.
        /// </summary>
        private void EnableButton(Button button, bool enable)
        {
            if (button.InvokeRequired)
            {
                button.Invoke(new Action<Button, bool>(EnableButton), button, enable);
                return;
            }
            button.Enabled = enable;
        }
        /// <summary>
        /// Sets the deflection/Z meter scale. Engaged, it spans the height channel's scaled -10 to
        /// +10. Otherwise it centers on the mode's target deflection with the largest half-width
        /// that stays inside raw -10 to +10.
        /// </summary>
        private void UpdateMeterRange(bool engaged)
        {
            if (engaged)
            {
                m_meterDefAndZ.Min = heightChannel.ScaleAndOffset(-10, Prefix.None);
                m_meterDefAndZ.Max = heightChannel.ScaleAndOffset(10, Prefix.None);
            }
            else
            {
                double targetDef = rtDirector.AFM.IsTappingMode ? rtDirector.AFM.EngageSettings.Calibration.TappingTargetDeflection : rtDirector.AFM.EngageSettings.Calibration.ContactTargetDeflection;
                // For a target of 2 the half-width is min(8, 12) = 8, so the meter spans raw -6 to
                // 10 before scaling; for 0 it spans -10 to 10.
                double range = Math.Min(Math.Abs(targetDef - 10), Math.Abs(targetDef + 10));
                m_meterDefAndZ.Min = defChannel.ScaleAndOffset(targetDef - range, Prefix.None);
                m_meterDefAndZ.Max = defChannel.ScaleAndOffset(targetDef + range, Prefix.None);
            }
        }
        /// <summary>
        /// Reads Z from the stage on the calling thread and shows it in micro units in both the
        /// Z-step and Z-control labels.
        /// </summary>
        private void UpdateZStepLabel()
        {
            stagePosition.z = rtDirector.AFM.Stage.GetPositionZ();
            stageDataValue.Value = DataValue.Convert(stagePosition.z, Prefix.None, Prefix.Micro);
            this.UpdateLabel(m_lblZStepPosition, stageDataValue.String);
            this.UpdateLabel(m_lblZPosition, stageDataValue.String);
        }
        /// <summary>
        /// Enabling starts with illumination off and the matching button shown; disabling hides
        /// both buttons so the feature disappears.
        /// </summary>
        private void EnableSampleIlluminationControl(bool enable)
        {
            if (enable)
            {
                this.SampleIllumination = false;
            }
            else
            {
                btnSampleIllumOff.Visible = false;
                btnSampleIllumOn.Visible = false;
            }
        }
        private void SampleIlluminationChangedNotify(bool illum)
        {
            if (SampleIlluminationChanged != null)
            {
                SampleIlluminationChanged(illum);
            }
        }
        /// <summary>
        /// Disposes any open waypoint popup and forgets it, so buttonWaypoints_Click always builds
        /// a new one.
        /// </summary>
        private void EnsureWaypointPopupIsDisposed()
        {
            EnsureDisposed(this.waypointPopup);
            this.waypointPopup = null;
        }
        /// <summary>
        /// Does nothing for null or already disposing controls, so it can be called repeatedly.
        /// </summary>
        private void EnsureDisposed(UserControl obj)
        {
            if(obj == null || obj.IsDisposed || obj.Disposing) { return; }
            obj.Dispose();
        }
        /// <summary>
        /// Shows the chamber combo only when the AFM reports the option. Its selection comes from
        /// the hardware config flag: Installed when the chamber is installed, otherwise None.
        /// </summary>
        private void InitializeEnvironmentalChamberControls()
        {
            try
            {
                if (rtDirector.AFM.HasEnvChamberOption)
                {
                    EnvStateObject[] items = EnvStateObject.List.ToArray();
                    this.cbEnvironmentalControl.Items.Clear();
                    this.cbEnvironmentalControl.Items.AddRange(items);
                    EnvironChamber curState = (EnvironChamber)(ConfigFile<ConfigFileHardware>.Config.EnvChamberInstalled ? EnvironChamber.Installed : EnvironChamber.None);
                    var selectedItem = items.FirstOrDefault((obj) => { return curState.Equals((EnvironChamber)obj); });
                    // Selecting an item raises SelectedIndexChanged and so the EnvironChamberState
                    // setter, which during startup only stores the state.
                    this.cbEnvironmentalControl.SelectedItem = selectedItem;
                    this.cbEnvironmentalControl.Visible = true;
                    this.sepEnvironmentalControl.Visible = true;
                }
                else
                {
                    this.cbEnvironmentalControl.Visible = false;
                    this.sepEnvironmentalControl.Visible = false;
                }
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Environmental Chamber UI Error");
            }
        }
        /// <summary>
        /// Fills the registration combo and selects the AFM's current state, then runs the change
        /// handler directly so the label colors, settings button and AFM state are applied even if
        /// the selection event did not fire.
        /// </summary>
        private void InitializeSampleRegistrationControls()
        {
            if (rtDirector.AFM.HasSampleRegOption)
            {
                SampleRegStateObject[] items = SampleRegStateObject.List.ToArray();
                this.cbSampleRegistration.Items.Clear();
                this.cbSampleRegistration.Items.AddRange(items);
                SampleRegistration curState = rtDirector.AFM.SampleRegistrationState;
                var selectedItem = items.FirstOrDefault((obj) => { return curState.Equals((SampleRegistration)obj); });
                this.cbSampleRegistration.SelectedItem = selectedItem;
                this.cbSampleRegistration.Visible = true;
                this.sepSampleRegistration.Visible = true;
                this.btnSampleRegSettings.Visible = (curState == SampleRegistration.On);
                cbSampleRegistration_SelectedIndexChanged(this.cbSampleRegistration, null);
            }
            else
            {
                this.cbSampleRegistration.Visible = false;
                this.sepSampleRegistration.Visible = false;
                this.btnSampleRegSettings.Visible = false;
            }
        }
        /// <summary>
        /// Runs every 100 ms while m_runThreads is set and the AFM is initialized. It reads
        /// deflection, height and sum and scales them through their channels. It blocks downward Z
        /// motion when the sum is low, then shows height when engaged and deflection otherwise.
        /// </summary>
        private void DeflectionMonitorThread()
        {
            try
            {
                while (m_runThreads)
                {
                    if (rtDirector.AFM.IsInitialized())
                    {
                        try
                        {
                            defDataValue.Value = defChannel.ScaleAndOffset(rtDirector.AFM.Controller.Deflection, Prefix.None);
                            // Height is negated so the displayed value has the opposite sign to
                            // the controller's raw reading.
                            heightDataValue.Value = -1.0 * heightChannel.ScaleAndOffset(rtDirector.AFM.Controller.Height, Prefix.None);
                            sumDataValue.Value = sumChannel.ScaleAndOffset(rtDirector.AFM.Controller.Sum, Prefix.None);

                            // clamp to fully retracted Z position if sum signal is too low.
                            if (rtDirector.AFM.StageConfig.SumCheck.Enabled && sumDataValue.Value <= rtDirector.AFM.StageConfig.SumCheck.Minimum)
                            {
                                // A downward jog in progress is stopped here, from this thread,
                                // and the flag cleared so the button's capture handler and this
                                // loop agree.
                                if (m_stageZMovingDown)
                                {
                                    rtDirector.AFM.Stage.StopZ();
                                    m_stageZMovingDown = false;
                                }
                                EnableButton(m_btnStageDown, false);
                            }
                            else if (!m_btnStageDown.Enabled)
                            {
                                EnableButton(m_btnStageDown, true);
                            }

                            // While jogging down the meters keep their last values.
                            if (!m_stageZMovingDown)    // don't update if currently moving z down
                            {
                                if (rtDirector.AFM.IsEngaged)
                                {
                                    UpdateLabel(m_lblDefAndZValue, heightDataValue.String);
                                    UpdateMeter(m_meterDefAndZ, heightDataValue.Value);
                                }
                                else
                                {
                                    UpdateLabel(m_lblDefAndZValue, defDataValue.String);
                                    UpdateMeter(m_meterDefAndZ, defDataValue.Value);
                                }
                                UpdateLabel(m_lblSumValue, sumDataValue.String);
                                UpdateMeter(m_meterSum, sumDataValue.Value);
                            }
                        }
                        catch (Exception e)
                        {
                            // Per-reading errors other than an interrupt are dropped so one bad
                            // reading does not stop the loop.
                            if (e is ThreadInterruptedException)
                            {
                                return;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                if (e is ThreadInterruptedException)
                {
                    return;
                }
                Program.ShowErrorMessage(new Exception("AFM threading error. Please restart Analysis Studio.", e), "Serious Error");
            }
        }
        /// <summary>
        /// Polls the stage for display. Before engage it shows the registration-transformed X, Y
        /// and Z every 250 ms. While engaging only Z is read, and when the AFM is not ready it
        /// checks again every second.
        /// </summary>
        private void StageMonitorThread()
        {
            try
            {
                while (m_runThreads && this.Created == false && this.IsHandleCreated == false && this.IsDisposed == false && this.Disposing == false)
                {
                    // wait until the control's handle has been created
                    System.Threading.Thread.Sleep(200);
                }
                while (m_runThreads)
                {
                    if (!rtDirector.AFM.IsEngaging)
                    {
                        if (rtDirector.AFM.IsInitialized() && !rtDirector.AFM.IsEngaged)
                        {
                            // Positions go through the sample registration transform, so with
                            // registration on the X and Y labels show sample coordinates rather
                            // than raw stage ones.
                            stagePosition = rtDirector.AFM.SampleRegistrationForwardTransform(rtDirector.AFM.StagePosition);

                            // Stops before Invoke when the control is gone or shutdown has begun,
                            // since Invoke needs a live handle.
                            if ((this.IsDisposed && !this.Disposing) || !m_runThreads) { return; }
                            this.Invoke(new Action(() =>
                            {
                                stageDataValue.Value = DataValue.Convert(stagePosition.x, Prefix.None, Prefix.Micro);
                                // Each label is checked before use because the panel may be torn
                                // down while this delegate waits in the UI queue; the first
                                // disposed label ends the update.
                                if (m_lblXPosition == null || m_lblXPosition.IsDisposed || m_lblXPosition.Disposing) { return; }
                                UpdateLabel(m_lblXPosition, stageDataValue.String);
                                
                                stageDataValue.Value = DataValue.Convert(stagePosition.y, Prefix.None, Prefix.Micro);
                                if (m_lblYPosition == null || m_lblYPosition.IsDisposed || m_lblYPosition.Disposing) { return; }
                                UpdateLabel(m_lblYPosition, stageDataValue.String);

                                stageDataValue.Value = DataValue.Convert(stagePosition.z, Prefix.None, Prefix.Micro);
                                if (m_lblZPosition == null || m_lblZPosition.IsDisposed || m_lblZPosition.Disposing) { return; }
                                UpdateLabel(m_lblZPosition, stageDataValue.String);
                            }));
                            System.Threading.Thread.Sleep(250);
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        // check only z position while engaging
                        try
                        {
                            stagePosition.z = rtDirector.AFM.StagePosition.z;
                            stageDataValue.Value = DataValue.Convert(stagePosition.z, Prefix.None, Prefix.Micro);
                            if (m_lblZPosition == null || m_lblZPosition.IsDisposed || m_lblZPosition.Disposing) { return; }
                            UpdateLabel(m_lblZPosition, stageDataValue.String);
                        }
                        catch { }
                        System.Threading.Thread.Sleep(250);
                    }
                }
            }
            catch (Exception e)
            {
                if (e is ThreadInterruptedException)
                {
                    return;
                }
                // Errors during teardown are only logged, as the panel is being disposed anyway.
                if (this.IsDisposed || this.Disposing)
                {
                    Program.WriteToErrorLog(e);
                    return;
                }
                Program.ShowErrorMessage(new Exception("AFM threading error. Please restart Analysis Studio.", e), "Serious Error");
            }
        }
        #endregion

        #region Public Methods ////////////////////////////////////////////////////
        /// <summary>
        /// Clears the run flag, gives each thread TimeOutThreadJoin to leave its loop, interrupts
        /// it if still running and waits once more; failures are logged, not thrown.
        /// </summary>
        public override void KillThreads()
        {
            base.KillThreads();

            m_runThreads = false;
            try
            {
                if (m_deflectionMonitorThread != null)
                {
                    if (!m_deflectionMonitorThread.Join(TimeOutThreadJoin)) m_deflectionMonitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                    m_deflectionMonitorThread.Join(TimeOutThreadJoin);
                }
                if (m_stageMonitorThread != null)
                {
                    if (!m_stageMonitorThread.Join(TimeOutThreadJoin)) m_stageMonitorThread.Interrupt(); // Mono raises an interrupt that finds the thread leaving at its exit, unhandled
                    m_stageMonitorThread.Join(TimeOutThreadJoin);
                }
            }
            catch (Exception e)
            {
                Program.WriteToErrorLog(e);
            }
        }
        #endregion
        #region RealtimeComponent /////////////////////////////////////////////////
        /// <summary>
        /// Re-enables the panel after the director's disable. Engage, Load and the XY jog controls
        /// stay off while engaged, and XY controls need at least one usable axis.
        /// </summary>
        private void AFM_EnableControls()
        {
            // Posted rather than invoked so a realtime thread raising the event is not blocked
            // waiting on the UI thread.
            if (this.InvokeRequired) { this.BeginInvoke(new Action(AFM_EnableControls)); return; }

            m_tsbtnEngage.Enabled = !(rtDirector.AFM.IsEngaged);
            m_tsbtnWithdraw.Enabled = true;
            m_tsbtnCancel.Enabled = false;

            buttonEngage2.Enabled = !(rtDirector.AFM.IsEngaged);
            buttonWithdraw2.Enabled = true;

            btnLoadTip.Enabled = !(rtDirector.AFM.IsEngaged);
            btnUnloadTip.Enabled = true;

            m_gbMeter.Enabled = true;
            m_gbZControls.Enabled = true;
            m_gbZStepControls.Enabled = true;

            bool xAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisX != null) && !rtDirector.AFM.Stage.AxisX.IsDisabled;
            bool yAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisY != null) && !rtDirector.AFM.Stage.AxisY.IsDisabled;
            m_gbXYControls.Enabled = (xAxis || yAxis);
            m_btnStageWest.Enabled = xAxis && !(rtDirector.AFM.IsEngaged);
            m_btnStageNorth.Enabled = yAxis && !(rtDirector.AFM.IsEngaged);
            m_btnStageEast.Enabled = xAxis && !(rtDirector.AFM.IsEngaged);
            m_btnStageSouth.Enabled = yAxis && !(rtDirector.AFM.IsEngaged);
            m_trackBarXYSpeed.Enabled = ((xAxis || yAxis) && !(rtDirector.AFM.IsEngaged));
            m_tbXYSpeed.Enabled = ((xAxis || yAxis) && !(rtDirector.AFM.IsEngaged));
        }
        /// <summary>
        /// Disables every input group and the engage/withdraw/load buttons, leaves only Cancel
        /// enabled, and closes any waypoint popup.
        /// </summary>
        private void AFM_DisableControls(object sender, DisableControlsEventArgs e)
        {
            if (this.InvokeRequired) { this.BeginInvoke(new Action(() => { AFM_DisableControls(sender, e); })); return; }
            m_tsbtnEngage.Enabled = false;
            m_tsbtnWithdraw.Enabled = false;
            m_tsbtnCancel.Enabled = true;

            buttonEngage2.Enabled = false;
            buttonWithdraw2.Enabled = false;

            btnLoadTip.Enabled = false;
            btnUnloadTip.Enabled = false;

            m_gbMeter.Enabled = false;
            m_gbZControls.Enabled = false;
            m_gbZStepControls.Enabled = false;
            m_gbXYControls.Enabled = false;

            EnsureWaypointPopupIsDisposed();
        }
        /// <summary>
        /// On hardware initialization the meter is rescaled for the current engage state and the
        /// stage is checked without forcing the dialog.
        /// </summary>
        private void AFM_InitializeHardware()
        {
            UpdateMeterRange(rtDirector.AFM.IsEngaged);
            this.InitializeStage(false);
        }
        /// <summary>
        /// Withdraws if engaged, turns CAFM off and records the hardware description and XY
        /// positions, so the next start can tell whether the stage changed. A disabled axis stores
        /// NaN.
        /// </summary>
        private void AFM_DeinitializeHardware()
        {
            // withdraw and save the stage state before hardware shuts down.

            if (rtDirector.AFM.IsEngaged) { rtDirector.AFM.Withdraw(null); }
            rtDirector.AFM.CAFMEnabled = false;
            try
            {
                savedHardwareStateString = rtDirector.AFM.Stage.GetHardwareStateString();
                RegSavedStageXPosition = rtDirector.AFM.Stage.AxisX.IsDisabled ? double.NaN : rtDirector.AFM.Stage.AxisX.GetPosition();
                RegSavedStageYPosition = rtDirector.AFM.Stage.AxisY.IsDisabled ? double.NaN : rtDirector.AFM.Stage.AxisY.GetPosition();
            }
            catch { }
        }
        private void AFM_InitializeStage(bool obj)
        {
            this.InitializeStage(obj);
        }
        private void AFM_EngageBegin()
        {
            if (this.InvokeRequired) { this.BeginInvoke(new Action(AFM_EngageBegin)); return; }

            EnsureWaypointPopupIsDisposed();
        }
        /// <summary>
        /// Marks the AFM engaged before building the UI update, because the update reads IsEngaged
        /// to disable XY jogging and load. It then swaps the Z-control group for the Z-step group
        /// and rescales the meter to height.
        /// </summary>
        private void AFM_Engaged()
        {
            try
            {
                // update the current state of engage
                rtDirector.AFM.IsEngaged = true;

                // This function can be called from either thread
                Action action = new Action(() =>
                {
                    // and update the controls
                    m_tsbtnEngage.Enabled = false;
                    btnLoadTip.Enabled = false;
                    buttonEngage2.Enabled = false;
                    cbEnvironmentalControl.Enabled = false;
                    m_lblDefAndZ.Text = "Z Position";
                    UpdateMeterRange(true);
                    // Layout is suspended while one group is hidden and the other shown, so the
                    // table lays out once instead of for each change.
                    tableLayoutPanel1.SuspendLayout();
                    try
                    {
                        m_gbZStepControls.Visible = true;
                        m_gbZControls.Visible = false;
                        UpdateZStepLabel();
                    }
                    finally
                    {
                        tableLayoutPanel1.ResumeLayout(false);
                        tableLayoutPanel1.PerformLayout();
                    }
                    bool xAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisX != null) && !rtDirector.AFM.Stage.AxisX.IsDisabled;
                    bool yAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisY != null) && !rtDirector.AFM.Stage.AxisY.IsDisabled;
                    m_btnStageWest.Enabled = xAxis && !(rtDirector.AFM.IsEngaged);
                    m_btnStageNorth.Enabled = yAxis && !(rtDirector.AFM.IsEngaged);
                    m_btnStageEast.Enabled = xAxis && !(rtDirector.AFM.IsEngaged);
                    m_btnStageSouth.Enabled = yAxis && !(rtDirector.AFM.IsEngaged);
                    m_trackBarXYSpeed.Enabled = ((xAxis || yAxis) && !(rtDirector.AFM.IsEngaged));
                    m_tbXYSpeed.Enabled = ((xAxis || yAxis) && !(rtDirector.AFM.IsEngaged));

                    m_gbZControls.Enabled = false;
                    EnsureWaypointPopupIsDisposed();
                });

                // This will accommodate slower task threads (if any).
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { action.Invoke(); }));
                else
                    action.Invoke();
            }
            catch (Exception e)
            {
                throw new Exception("AFM Control panel error processing AFM.Engaged event.", e);
            }
        }
        /// <summary>
        /// Reverse of AFM_Engaged: clears the engaged flag, restores the Z-control group, rescales
        /// the meter to deflection and re-enables XY jogging wherever an axis is usable.
        /// </summary>
        private void AFM_Withdrawn()
        {
            try
            {
                // update the current state of engage
                rtDirector.AFM.IsEngaged = false;

                // This function can be called from either thread
                Action action = new Action(() =>
                {
                    // and update the controls
                    m_tsbtnEngage.Enabled = true;
                    btnLoadTip.Enabled = true;
                    buttonEngage2.Enabled = true;
                    cbEnvironmentalControl.Enabled = true;
                    m_lblDefAndZ.Text = "Deflection";
                    UpdateMeterRange(false);
                    tableLayoutPanel1.SuspendLayout();
                    try
                    {
                        m_gbZControls.Visible = true;
                        m_gbZStepControls.Visible = false;
                    }
                    finally
                    {
                        tableLayoutPanel1.ResumeLayout(false);
                        tableLayoutPanel1.PerformLayout();
                    }
                    bool xAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisX != null) && !rtDirector.AFM.Stage.AxisX.IsDisabled;
                    bool yAxis = (rtDirector.AFM.Stage != null) && (rtDirector.AFM.Stage.AxisY != null) && !rtDirector.AFM.Stage.AxisY.IsDisabled;
                    m_gbXYControls.Enabled = (xAxis || yAxis);
                    m_btnStageWest.Enabled = xAxis;
                    m_btnStageNorth.Enabled = yAxis;
                    m_btnStageEast.Enabled = xAxis;
                    m_btnStageSouth.Enabled = yAxis;
                    m_trackBarXYSpeed.Enabled = ((xAxis || yAxis));
                    m_tbXYSpeed.Enabled = ((xAxis || yAxis));

                    m_gbZControls.Enabled = true;
                });

                // This will accommodate slower task threads (if any).
                if (this.InvokeRequired)
                    this.BeginInvoke(new Action(() => { action.Invoke(); }));
                else
                    action.Invoke();
            }
            catch (Exception e)
            {
                throw new Exception("AFM Control panel error processing AFM.Withdrawn event.", e);
            }
        }
        private void AFM_EngageSettingsChanged()
        {
            UpdateMeterRange(rtDirector.AFM.IsEngaged);
        }
        private void AFM_AFMModeUpdated(AFMMode mode)
        {
            UpdateMeterRange(rtDirector.AFM.IsEngaged);
        }
        /// <summary>
        /// After stage initialization both speeds are sent again, since the stage may have come up
        /// with its own velocities.
        /// </summary>
        private void AFM_StageInitialized()
        {
            UpdateStageXYSpeed();
            UpdateStageZSpeed();
        }
        /// <summary>
        /// Each Y move is written to the registry immediately, so the last position survives an
        /// abrupt exit.
        /// </summary>
        private void Stage_OnYAxisMove(double pos)
        {
            try
            {
                RegSavedStageYPosition = pos;
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e);
            }
        }
        private void Stage_OnXAxisMove(double pos)
        {
            try
            {
                RegSavedStageXPosition = pos;
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e);
            }
        }
        /// <summary>
        /// Reloads channel scaling and meter range when channel configuration changes; errors are
        /// ignored.
        /// </summary>
        private void Config_DataChannelsChanged()
        {
            try
            {
                LoadMeterSensitivities();
                UpdateMeterRange(rtDirector.AFM.IsEngaged);
            }
            catch { }
        }
        #endregion

        #region Form Events ///////////////////////////////////////////////////////

        // Connected to engage timer Tick event
        private void engageTimer_Tick(object sender, EventArgs e)
        {
            if (rtDirector.AFM.IsEngaged)
            {
                if (m_meterEngaged.Enabled)
                {
                    m_meterEngaged.Enabled = false;
                }
                else
                {
                    // The value is set before re-enabling, so the indicator comes back full.
                    m_meterEngaged.Value = 1;
                    m_meterEngaged.Enabled = true;
                }
            }
            else
            {
                m_meterEngaged.Enabled = false;
            }
        }

        private void m_tsbtnEngage_Click(object sender, EventArgs e)
        {
            try
            {
                this.Engage();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Engage Error");
            }
        }

        private void m_tsbtnWithdraw_Click(object sender, EventArgs e)
        {
            try
            {
                Withdraw();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Withdraw Error");
            }
        }

        /// <summary>
        /// Only signals the current engage's cancel event; the engage callback restores the buttons
        /// when the AFM finishes.
        /// </summary>
        private void m_tsbtnCancel_Click(object sender, EventArgs e)
        {
            ShowMessageWindow("Cancelling...");
            if(m_cxEvent != null) { m_cxEvent.Set(); }
        }

        private void buttonEngage2_Click(object sender, EventArgs e)
        {
            m_tsbtnEngage_Click(sender, e);
        }

        private void buttonWithdraw2_Click(object sender, EventArgs e)
        {
            m_tsbtnWithdraw_Click(sender, e);
        }

        /// <summary>
        /// Starts continuous upward Z motion at the text box speed until the button releases the
        /// mouse; optical focus sync follows the checkbox.
        /// </summary>
        private void m_btnStageUp_MouseDown(object sender, MouseEventArgs e)
        {
            try 
            {
                this.rtDirector.AFM.SynchronizeOpticalFocusToSample = this.chkSynchOptics.Checked;
                m_stageZSpeed = m_tbZSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirectionZ(m_stageZSpeed);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageUp_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // MouseCaptureChanged fires when the button loses capture on release, so this
                // stops the jog and reports the final Z.
                rtDirector.AFM.Stage.StopZ();
                OnStageZMovedNotify();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageDown_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Downward jogging is refused while the sum check is enabled and the sum is at or
                // below its minimum, matching the guard in the deflection thread.
                if (!rtDirector.AFM.StageConfig.SumCheck.Enabled || sumDataValue.Value > rtDirector.AFM.StageConfig.SumCheck.Minimum)
                {
                    this.rtDirector.AFM.SynchronizeOpticalFocusToSample = this.chkSynchOptics.Checked;
                    m_stageZSpeed = m_tbZSpeed.ValueMicro;
                    rtDirector.AFM.Stage.MoveDirectionZ(-m_stageZSpeed);
                    // Set only after motion starts, so the deflection thread stops and freezes
                    // meters only for a real downward jog.
                    m_stageZMovingDown = true;
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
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
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// Converts the track bar tick to a speed, writes it to the text box and lets
        /// UpdateStageZSpeed read the text back and apply it.
        /// </summary>
        private void m_trackBarZSpeed_Scroll(object sender, EventArgs e)
        {
            try
            {
                int min = System.Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.None));
                int max = System.Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.None));
                m_tbZSpeed.Text = GetSpeedFromTick(m_trackBarZSpeed.Value, min, max).ToString();
                this.UpdateStageZSpeed();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// After a typed speed is applied, the track bar is synced even if focused, because the
        /// change came from the text box.
        /// </summary>
        private void m_tbZSpeed_ValueUpdated()
        {
            try
            {
                UpdateStageZSpeed();
                int min = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.None));
                int max = Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.None));
                m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, min, max);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// One Z-step upward. The piezo step height is set to twice the step size, the stage moves
        /// by the step, and the axis is polled for up to a second. Z feedback, the Z label and
        /// listeners are then updated.
        /// </summary>
        private void m_btnZStepUp_Click(object sender, EventArgs e)
        {
            try
            {
                double stepDistance = Math.Abs(m_tbZStepSize.ValueMicro);
                this.rtDirector.AFM.StepZPiezoHeightUm(2.0 * Math.Abs(stepDistance));
                this.rtDirector.AFM.SynchronizeOpticalFocusToSample = this.chkSynchOptics.Checked;
                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
                rtDirector.AFM.Stage.MoveRelativeZ(stepDistance);
                var timeOut = TimeSpan.FromSeconds(1);
                var startTime = DateTime.Now;
                // Busy-waits on the UI thread; after one second it goes on even if the axis is
                // still moving.
                do
                {
                    if (!rtDirector.AFM.Stage.AxisZ.IsMoving()) { break; }
                }
                while (DateTime.Now.Subtract(startTime) < timeOut);
                rtDirector.AFM.DoUpdateZFeedback();
                UpdateZStepLabel();
                OnStageZMovedNotify();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// Mirror of the step-up handler with a negative relative move; the piezo step height is
        /// the same positive value.
        /// </summary>
        private void m_btnZStepDown_Click(object sender, EventArgs e)
        {
            try
            {
                double stepDistance = Math.Abs(m_tbZStepSize.ValueMicro);
                this.rtDirector.AFM.StepZPiezoHeightUm(2.0 * stepDistance);
                this.rtDirector.AFM.SynchronizeOpticalFocusToSample = this.chkSynchOptics.Checked;
                rtDirector.AFM.Stage.SetVelocityZ(m_stageZSpeed);
                rtDirector.AFM.Stage.MoveRelativeZ(-stepDistance);
                var timeOut = TimeSpan.FromSeconds(1);
                var startTime = DateTime.Now;
                do
                {
                    if (!rtDirector.AFM.Stage.AxisZ.IsMoving()) { break; }
                }
                while (DateTime.Now.Subtract(startTime) < timeOut);
                rtDirector.AFM.DoUpdateZFeedback();
                UpdateZStepLabel();
                OnStageZMovedNotify();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// North jogs +Y at the XY text box speed until release; South uses -Y, West -X and East
        /// +X.
        /// </summary>
        private void m_btnStageNorth_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirection(0, m_stageXYSpeed, 0);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageNorth_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                // Stops all stage axes, not only the one this button moved.
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageSouth_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirection(0, -m_stageXYSpeed, 0);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageSouth_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageWest_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirection(-m_stageXYSpeed, 0, 0);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageWest_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageEast_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                m_stageXYSpeed = m_tbXYSpeed.ValueMicro;
                rtDirector.AFM.Stage.MoveDirection(m_stageXYSpeed, 0, 0);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_btnStageEast_MouseCaptureChanged(object sender, EventArgs e)
        {
            try
            {
                rtDirector.AFM.Stage.Stop();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_trackBarXYSpeed_Scroll(object sender, EventArgs e)
        {
            try
            {
                int min = System.Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
                int max = System.Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
                m_tbXYSpeed.Text = GetSpeedFromTick(m_trackBarXYSpeed.Value, min, max).ToString();
                this.UpdateStageXYSpeed();
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void m_tbXYSpeed_ValueUpdated()
        {
            try
            {
                UpdateStageXYSpeed();
                int min = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
                int max = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
                m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, min, max);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// Reports the current Z stage position to the AFM after each manual Z move; skipped when
        /// the AFM or its stage is absent.
        /// </summary>
        private void OnStageZMovedNotify()
        {
            if (rtDirector.AFM != null && rtDirector.AFM.Stage != null)
            {
                double stageZPosition = rtDirector.AFM.Stage.GetPositionZ();
                rtDirector.AFM.ZStageMovedNotify(stageZPosition);
            }
        }
        private void ControlPanelAFM_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// One-time setup on first paint. It clears m_bLoading, enabling chamber writes and XY
        /// speed updates, and attaches the illumination relay handler. It shows Load/Unload when
        /// the hardware offers a head stage with optical focus or both alignment actuators, then
        /// detaches itself.
        /// </summary>
        private void ControlPanelAFM_Paint(object sender, PaintEventArgs e)
        {
            if (m_bLoading)
            {
                m_bLoading = false;
                this.SampleIlluminationChanged += new Action<bool>(ControlPanelAFM_SampleIlluminationChanged);

                bool hasManualTipLoadMthds = (rtDirector.AFM.HasHeadStage && rtDirector.AFM.HasOpticalFocus) || (rtDirector.Actuators.OAPX2 != null && rtDirector.Actuators.OAPY2 != null);
                btnLoadTip.Visible = hasManualTipLoadMthds;
                btnUnloadTip.Visible = hasManualTipLoadMthds;
                this.Paint -= new PaintEventHandler(ControlPanelAFM_Paint);
            }
        }
        private void chkSynchOptics_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.rtDirector.AFM.SynchronizeOpticalFocusToSample = this.chkSynchOptics.Checked;
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Settings Error");
            }
        }
        private void btnLoadTip_Click(object sender, EventArgs e)
        {
            try
            {
                ShowLoadTipWizard(false);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// Withdraws if engaged and unloads the sample under a modal cancel box. On cancel it
        /// offers to reload the previous position, reusing the same cancel event after Reset.
        /// Success is announced only for an OK result with no caught error.
        /// </summary>
        private void btnUnloadTip_Click(object sender, EventArgs e)
        {
            try
            {
                ManualResetEvent unloadCanclEvent = new ManualResetEvent(false);
                bool unloadFailed = false;
                var loadingCancelMsg = new CancelMessageBox("Please wait...", "Withdrawing Sample", unloadCanclEvent);
                var unloadResult = loadingCancelMsg.ShowDialog(this, () =>
                {
                    try
                    {
                        if (rtDirector.AFM.IsEngaged)
                        {
                            rtDirector.AFM.Withdraw(null);
                        }
                        rtDirector.AFM.UnloadSample(unloadCanclEvent);
                    }
                    catch (Exception er)
                    {
                        unloadFailed = true;
                        Program.ShowErrorMessage(er);
                    }
                });

                if (unloadResult != DialogResult.OK)
                {
                    if (unloadResult == DialogResult.Cancel)
                    {
                        if (System.Windows.Forms.DialogResult.Yes == Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, "Would you like to return to the previous sample position?", "Unload Cancelled", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
                        {
                            unloadCanclEvent.Reset();
                            var returningCancelMsg = new CancelMessageBox("Please wait...", "Restoring Position", unloadCanclEvent);
                            var returnResult = returningCancelMsg.ShowDialog(this, () =>
                            {
                                try
                                {
                                    rtDirector.AFM.LoadSample(unloadCanclEvent, null, true);
                                }
                                catch (Exception er)
                                {
                                    Program.ShowErrorMessage(er);
                                }
                            });
                        }
                    }
                }
                else if (!unloadFailed)
                {
                    Lorvovia.Utilities.MessageBox.Forms.ShowMessage(this, ("OK to retract AFM head."), "Sample Withdrawn", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Tip Unload Error");
            }
        }
        /// <summary>
        /// The visible "on" button turns illumination off and the "off" button turns it on, via the
        /// SampleIllumination setter.
        /// </summary>
        private void btnSampleIllumOn_Click(object sender, EventArgs e)
        {
            try
            {
                SampleIllumination = false;
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        private void btnSampleIllumOff_Click(object sender, EventArgs e)
        {
            try
            {
                SampleIllumination = true;
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        /// <summary>
        /// Switches the sample illumination relay on or off to match the new state.
        /// </summary>
        private void ControlPanelAFM_SampleIlluminationChanged(bool bState)
        {
            try
            {
                DigitalRelay.SetState(DigitalRelayFunction.SampleIllumination, bState ? DigitalRelayState.On : DigitalRelayState.Off);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }
        #endregion

        /// <summary>
        /// Opens a fresh waypoint popup anchored to the XY group, closing any earlier one. The
        /// popup does not auto-close, and the waypoint button stays disabled while it is visible.
        /// </summary>
        private void buttonWaypoints_Click(object sender, EventArgs e)
        {
            try
            {
                this.EnsureWaypointPopupIsDisposed();
                var ctrl = new WaypointPopupControl();
                this.waypointPopup = ctrl;

                ctrl.Disposed += (_sender, _e) =>
                {
                    this.buttonWaypoints2.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(ctrl);
                popup.AutoClose = false;
                popup.VisibleChanged += (_sender, _e) =>
                {
                    // The button comes back when the popup hides or is being disposed.
                    this.buttonWaypoints2.Enabled = popup.Disposing || !popup.Visible;
                };
                popup.Show(this.m_gbXYControls);
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Waypoint Error");
                this.buttonWaypoints2.Enabled = true;
                this.EnsureWaypointPopupIsDisposed();
            }
        }

        /// <summary>
        /// Opens the XY go-to popup. For a toolstrip button it anchors to the button's horizontal
        /// extent across the strip's full height; for a normal control it anchors to the control.
        /// </summary>
        private void buttonGoTo_Click(object sender, EventArgs e)
        {
            StageGoToPopupControl ctrl = null;
            try
            {
                ctrl = new StageGoToPopupControl(rtDirector, StageGoToPopupControl.Axes.XY);
                ctrl.Disposed += (_sender, _e) =>
                {
                    this.buttonGoTo.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(ctrl);
                popup.VisibleChanged += (_sender, _e) =>
                {
                    this.buttonGoTo.Enabled = popup.Disposing || !popup.Visible;
                };

                if (sender is ToolStripButton)
                {
                    var winFormControl = ((ToolStripButton)sender).GetCurrentParent();
                    var btnBound = ((ToolStripButton)sender).Bounds;
                    // ** Vertical positioning is off
                    btnBound.Y = 0;
                    // Stretching the anchor to the strip's height places the popup at the strip's
                    // edge rather than on the button's own rectangle.
                    btnBound.Height = winFormControl.Bounds.Height;
                    popup.Show(winFormControl, btnBound);
                }
                else if (sender is Control) { popup.Show(sender as Control); }
                else { throw new ArgumentException("No anchor location."); }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "X, Y Stage Error");
                // The half-built control is disposed so its Disposed handler re-enables the
                // button.
                if (ctrl != null) { ctrl.Dispose(); }
                this.buttonGoTo.Enabled = true;
            }
        }
        
        /// <summary>
        /// Same as buttonGoTo_Click but limited to the Z axis; both Z-control and Z-step "Go To"
        /// buttons use it.
        /// </summary>
        private void buttonGoToZ_Click(object sender, EventArgs e)
        {
            StageGoToPopupControl ctrl = null;
            try
            {
                ctrl = new StageGoToPopupControl(rtDirector, StageGoToPopupControl.Axes.Z);
                ctrl.Disposed += (_sender, _e) =>
                {
                    this.buttonGoTo.Enabled = true;
                };

                PopupControl.Popup popup = new PopupControl.Popup(ctrl);
                popup.VisibleChanged += (_sender, _e) =>
                {
                    this.buttonGoTo.Enabled = popup.Disposing || !popup.Visible;
                };

                if (sender is ToolStripButton)
                {
                    var winFormControl = ((ToolStripButton)sender).GetCurrentParent();
                    var btnBound = ((ToolStripButton)sender).Bounds;
                    // ** Vertical positioning is off
                    btnBound.Y = 0;
                    btnBound.Height = winFormControl.Bounds.Height;
                    popup.Show(winFormControl, btnBound);
                }
                else if (sender is Control) { popup.Show(sender as Control); }
                else { throw new ArgumentException("No anchor location."); }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er, "Z Stage Error");
                if (ctrl != null) { ctrl.Dispose(); }
                this.buttonGoTo.Enabled = true;
            }
        }

        /// <summary>
        /// The selected item must be an EnvStateObject; its explicit cast yields the enum value
        /// passed to EnvironChamberState.
        /// </summary>
        private void cbEnvironmentalControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox comboBox = sender as ToolStripComboBox;
                if (comboBox != null && comboBox.SelectedItem is EnvStateObject)
                {
                    this.EnvironChamberState = (EnvironChamber)(EnvStateObject)comboBox.SelectedItem;
                }
                else
                {
                    throw new Exception("Excpected list item type 'EnvStateObject' was not encountered.");
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }

        /// <summary>
        /// Applies the chosen registration state via SampleRegistrationState; other item types are
        /// reported as errors.
        /// </summary>
        private void cbSampleRegistration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ToolStripComboBox comboBox = sender as ToolStripComboBox;
                if (comboBox != null && comboBox.SelectedItem is SampleRegStateObject)
                {
                    this.SampleRegistrationState = (SampleRegistration)(SampleRegStateObject)comboBox.SelectedItem;
                }
                else
                {
                    throw new Exception("Excpected list item type 'SampleRegStateObject' was not encountered.");
                }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
            }
        }

        /// <summary>
        /// Opens the registration settings popup under the sender, which may be a control,
        /// toolstrip item or toolbar button. The popup closes itself on outside clicks and keeps
        /// the sender disabled while visible.
        /// </summary>
        private void btnSampleRegSettings_Click(object sender, EventArgs e)
        {
            UserControl ctrl = null;
            try
            {
                EnsureDisposed(ctrl);
                ctrl = new SampleRegSettingsPopupControl(this.rtDirector);
                ctrl.Disposed += (_sender, _e) =>
                {
                    if (sender is Control) { (sender as Control).Enabled = true; }
                    else if (sender is ToolStripItem) { (sender as ToolStripItem).Enabled = true; }
                    else if (sender is ToolBarButton) { (sender as ToolBarButton).Enabled = true; }
                };
                PopupControl.Popup popup = new PopupControl.Popup(ctrl);
                popup.AutoClose = true;
                popup.ShowingAnimation = 
                    PopupControl.PopupAnimations.Slide |
                    PopupControl.PopupAnimations.TopToBottom;
                popup.HidingAnimation = PopupControl.PopupAnimations.None;
                popup.VisibleChanged +=(_sender, _e) =>
                {
                    if (sender is Control) { (sender as Control).Enabled = popup.Disposing || !popup.Visible; }
                    else if (sender is ToolStripItem) { (sender as ToolStripItem).Enabled = popup.Disposing || !popup.Visible; }
                    else if (sender is ToolBarButton) { (sender as ToolBarButton).Enabled = popup.Disposing || !popup.Visible; }
                };

                if (sender is Control) { popup.Show(sender as Control); }
                else if (sender is ToolStripItem) { popup.Show((sender as ToolStripItem).GetCurrentParent().RectangleToScreen((sender as ToolStripItem).Bounds)); }
                else if (sender is ToolBarButton) { popup.Show((sender as ToolBarButton).Parent.RectangleToScreen((sender as ToolBarButton).Rectangle)); }
            }
            catch (Exception er)
            {
                Program.ShowErrorMessage(er);
                EnsureDisposed(ctrl);
                if (sender is Control) { (sender as Control).Enabled = true; }
                else if (sender is ToolStripItem) { (sender as ToolStripItem).Enabled = true; }
                else if (sender is ToolBarButton) { (sender as ToolBarButton).Enabled = true; }
            }
        }

        #region setup /////////////////////////////////////////////////////////////
        /// <summary>
        /// Must run before LoadRTEvents and before the handle is shown. It stores the director,
        /// prepares the meters, illumination buttons, chamber and registration combos and meter
        /// range, and sets display precision.
        /// </summary>
        public void LoadRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            if (!this.IsValidControl)
            {
                this.Visible = false;
                return;
            }
            this.rtDirector = rtDirector;
            LoadMeterSensitivities();
            this.ConstructMeterBars();
            try
            {
                // The illumination buttons appear only if a relay provides that function; an error
                // checking this hides them.
                EnableSampleIlluminationControl(DigitalRelay.HasFunction(DigitalRelayFunction.SampleIllumination));
            }
            catch
            {
                this.btnSampleIllumOn.Visible = false;
                this.btnSampleIllumOff.Visible = false;
            }
            InitializeEnvironmentalChamberControls();
            InitializeSampleRegistrationControls();
            UpdateMeterRange(false);

            // Set the number of digits for system and all meter bars
            defDataValue.SignificantDigits = 2;
            defDataValue.ShowAllSigDigits = true;

            heightDataValue.SignificantDigits = 2;
            heightDataValue.ShowAllSigDigits = true;

            sumDataValue.SignificantDigits = 2;
            sumDataValue.ShowAllSigDigits = true;

            // Stage positions show one significant digit, like the designer's "0.0" labels.
            stageDataValue.SignificantDigits = 1;
        }
        /// <summary>
        /// Subscribes the panel to AFM, stage and channel-configuration events, starts the engage
        /// blink timer and launches both monitor threads. It must be paired with one
        /// UnloadRTEvents, since a second call would subscribe twice.
        /// </summary>
        public void LoadRTEvents()
        {
            if (!this.IsValidControl)
            {
                return;
            }

            rtDirector.AFM.EnableControls += AFM_EnableControls;
            rtDirector.AFM.DisableControls += AFM_DisableControls;
            rtDirector.AFM.InitializeHardware += AFM_InitializeHardware;
            rtDirector.AFM.DeinitializeHardware += AFM_DeinitializeHardware;
            rtDirector.AFM.InitializeStage += AFM_InitializeStage;
            rtDirector.AFM.EngageBegin += AFM_EngageBegin;
            rtDirector.AFM.Engaged += AFM_Engaged;
            rtDirector.AFM.Withdrawn += AFM_Withdrawn;
            rtDirector.AFM.EngageSettingsChanged += AFM_EngageSettingsChanged;
            rtDirector.AFM.StageInitialized += AFM_StageInitialized;
            rtDirector.AFM.AFMModeUpdated += AFM_AFMModeUpdated;
            rtDirector.AFM.Stage.OnXAxisMove += Stage_OnXAxisMove;
            rtDirector.AFM.Stage.OnYAxisMove += Stage_OnYAxisMove;
            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged += new Action(Config_DataChannelsChanged);

            // setup engage timer timed at 1/3 second
            m_engageTimer.Interval = 333;
            m_engageTimer.Tick += new EventHandler(engageTimer_Tick);
            m_engageTimer.Start();

            // Set before the threads start so their loops do not exit at once after an earlier
            // KillThreads.
            m_runThreads = true;

            // Background threads do not keep the process alive; the deflection poller runs at
            // highest priority to keep the meters current.
            m_deflectionMonitorThread = new Thread(DeflectionMonitorThread);
            m_deflectionMonitorThread.IsBackground = true;
            m_deflectionMonitorThread.Priority = ThreadPriority.Highest;
            m_deflectionMonitorThread.Name = "Deflection monitor";
            m_deflectionMonitorThread.Start();

            m_stageMonitorThread = new Thread(StageMonitorThread);
            m_stageMonitorThread.IsBackground = true;
            m_stageMonitorThread.Name = "Stage monitor";
            m_stageMonitorThread.Start();

        }
        /// <summary>
        /// Undoes LoadRTEvents: removes each subscription, stops the timer and joins the monitor
        /// threads.
        /// </summary>
        public void UnloadRTEvents()
        {
            if (!this.IsValidControl)
            {
                return;
            }

            rtDirector.AFM.EnableControls -= AFM_EnableControls;
            rtDirector.AFM.DisableControls -= AFM_DisableControls;
            rtDirector.AFM.InitializeHardware -= AFM_InitializeHardware;
            rtDirector.AFM.DeinitializeHardware -= AFM_DeinitializeHardware;
            rtDirector.AFM.InitializeStage -= AFM_InitializeStage;
            rtDirector.AFM.EngageBegin -= AFM_EngageBegin;
            rtDirector.AFM.Engaged -= AFM_Engaged;
            rtDirector.AFM.Withdrawn -= AFM_Withdrawn;
            rtDirector.AFM.EngageSettingsChanged -= AFM_EngageSettingsChanged;
            rtDirector.AFM.StageInitialized -= AFM_StageInitialized;
            rtDirector.AFM.AFMModeUpdated -= AFM_AFMModeUpdated;
            rtDirector.AFM.Stage.OnXAxisMove -= Stage_OnXAxisMove;
            rtDirector.AFM.Stage.OnYAxisMove -= Stage_OnYAxisMove;
            Lorvovia.Data.ConfigFileDataChannels.DataChannelsChanged -= Config_DataChannelsChanged;

            m_engageTimer.Stop();
            // Removing a newly built delegate works because delegate equality compares target and
            // method.
            m_engageTimer.Tick -= new EventHandler(engageTimer_Tick);

            KillThreads();
        }
        #endregion setup

        #region Registry //////////////////////////////////////////////////////////
        /// <summary>
        /// Persists the hardware description and both speed texts as typed, units included, under
        /// the panel's registry key.
        /// </summary>
        public void RegistrySaveState()
        {
            if (!this.IsValidControl)
            {
                return;
            }

            using (RegistryKey cuRegKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
            {
                Program.RegSet(cuRegKey, "StageHardwareState", savedHardwareStateString);
                Program.RegSet(cuRegKey, "ZSpeed", m_tbZSpeed.Text);
                Program.RegSet(cuRegKey, "XYSpeed", m_tbXYSpeed.Text);
            }
        }
        /// <summary>
        /// Restores the saved hardware description and speed texts, defaulting each speed to "500",
        /// and moves both track bars to the nearest ladder tick. The stage velocities are sent
        /// later by the update methods.
        /// </summary>
        public void RegistryRestoreState()
        {
            if (!this.IsValidControl)
            {
                return;
            }

            using (RegistryKey cuRegKey = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\AFMProbeControls"))
            {
                savedHardwareStateString = Program.RegGet(cuRegKey, "StageHardwareState", savedHardwareStateString);
                m_tbZSpeed.Text = Program.RegGet(cuRegKey, "ZSpeed", "500");
                m_tbXYSpeed.Text = Program.RegGet(cuRegKey, "XYSpeed", "500");
            }
            // Z AXIS
            m_stageZSpeed = m_tbZSpeed.DataValue.ConvertValue(Prefix.Micro);
            int min = System.Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMin, m_tbZSpeed.DataValue.Prefix, Prefix.None));
            int max = System.Convert.ToInt32(DataValue.Convert(m_tbZSpeed.RangeMax, m_tbZSpeed.DataValue.Prefix, Prefix.None));
            m_trackBarZSpeed.Value = GetTickFromSpeed(m_trackBarZSpeed, (int)m_stageZSpeed, min, max);
            // XY AXIS
            m_stageXYSpeed = m_tbXYSpeed.DataValue.ConvertValue(Prefix.Micro);
            int min2 = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMin, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
            int max2 = Convert.ToInt32(DataValue.Convert(m_tbXYSpeed.RangeMax, m_tbXYSpeed.DataValue.Prefix, Prefix.None));
            m_trackBarXYSpeed.Value = GetTickFromSpeed(m_trackBarXYSpeed, (int)m_stageXYSpeed, min2, max2);
        }
        #endregion Registry

        /// <summary>
        /// Enables or disables the toolstrip and every top-level group except the meter group,
        /// which keeps its own state.
        /// </summary>
        public override void EnableInput(bool bEnable)
        {
            this.m_toolStrip.Enabled = bEnable;
            foreach (Control ctrl in this.tableLayoutPanel1.Controls)
            {
                if(ctrl == this.m_gbMeter) { continue; }
                ctrl.Enabled = bEnable;
            }
        }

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
        /// Designer-created controls. m_gbZControls and m_gbZStepControls share a table cell in
        /// turn, and engage and withdraw toggle which of them is visible.
        /// </summary>
        private global::Lorvovia.Controls.ControlTAGroupBox m_gbZControls;
        private System.Windows.Forms.Label m_lblZPosition;
        private global::Lorvovia.Metric.DataTextBox m_tbZSpeed;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TrackBar m_trackBarZSpeed;
        private System.Windows.Forms.Button m_btnStageUp;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button m_btnStageDown;
        private global::Lorvovia.Controls.ControlTAGroupBox m_gbMeter;
        private System.Windows.Forms.Label m_lblSumValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label m_lblDefAndZValue;
        private System.Windows.Forms.Label m_lblDefAndZ;
        private global::Lorvovia.Controls.ControlTAMeterBar m_meterDefAndZ;
        private global::Lorvovia.Controls.ControlTAMeterBar m_meterSum;
        private System.Windows.Forms.Label m_lblEngaged;
        private global::Lorvovia.Controls.ControlTAMeterBar m_meterEngaged;
        private global::AnalysisStudio.Controls.ClickToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbtnEngage;
        private System.Windows.Forms.ToolStripButton m_tsbtnWithdraw;
        private global::Lorvovia.Controls.ControlTAGroupBox m_gbXYControls;
        private System.Windows.Forms.Label m_lblYPosition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label m_lblXPosition;
        private global::Lorvovia.Metric.DataTextBox m_tbXYSpeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar m_trackBarXYSpeed;
        private System.Windows.Forms.Button m_btnStageNorth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button m_btnStageEast;
        private System.Windows.Forms.Button m_btnStageWest;
        private System.Windows.Forms.Button m_btnStageSouth;
        private global::Lorvovia.Controls.ControlTAGroupBox m_gbZStepControls;
        private System.Windows.Forms.Label m_lblZStepPosition;
        private global::Lorvovia.Metric.DataTextBox m_tbZStepSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button m_btnZStepUp;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button m_btnZStepDown;
        private System.Windows.Forms.CheckBox chkSynchOptics;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnLoadTip;
        private System.Windows.Forms.ToolStripButton btnUnloadTip;
        private System.Windows.Forms.ToolStripButton btnSampleIllumOn;
        private System.Windows.Forms.ToolStripButton btnSampleIllumOff;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonWaypoints2;
        private System.Windows.Forms.Button buttonGoTo;
        private System.Windows.Forms.ToolStripButton buttonEngage2;
        private System.Windows.Forms.ToolStripButton buttonWithdraw2;

        /// <summary>
        /// Builds the layout: a toolstrip above a one-row table holding the meter, Z-step,
        /// Z-control and XY groups. The speed text boxes accept only the micro prefix, and each
        /// track bar's Maximum of 12 holds until InitializeFromStageConfig replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            global::Lorvovia.Metric.DataValue dataValue1 = new global::Lorvovia.Metric.DataValue();
            global::Lorvovia.Metric.DataUnit dataUnit1 = new global::Lorvovia.Metric.DataUnit();
            global::Lorvovia.Metric.DataUnit dataUnit2 = new global::Lorvovia.Metric.DataUnit();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelAFM));
            global::Lorvovia.Metric.DataValue dataValue2 = new global::Lorvovia.Metric.DataValue();
            global::Lorvovia.Metric.DataUnit dataUnit3 = new global::Lorvovia.Metric.DataUnit();
            global::Lorvovia.Metric.DataUnit dataUnit4 = new global::Lorvovia.Metric.DataUnit();
            global::Lorvovia.Metric.DataValue dataValue3 = new global::Lorvovia.Metric.DataValue();
            global::Lorvovia.Metric.DataUnit dataUnit5 = new global::Lorvovia.Metric.DataUnit();
            global::Lorvovia.Metric.DataUnit dataUnit6 = new global::Lorvovia.Metric.DataUnit();
            this.m_gbZControls = new global::Lorvovia.Controls.ControlTAGroupBox();
            this.buttonGoToZ = new System.Windows.Forms.Button();
            this.chkSynchOptics = new System.Windows.Forms.CheckBox();
            this.m_lblZPosition = new System.Windows.Forms.Label();
            this.m_tbZSpeed = new global::Lorvovia.Metric.DataTextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.m_trackBarZSpeed = new System.Windows.Forms.TrackBar();
            this.m_btnStageUp = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.m_btnStageDown = new System.Windows.Forms.Button();
            this.m_gbZStepControls = new global::Lorvovia.Controls.ControlTAGroupBox();
            this.buttonGoToZ2 = new System.Windows.Forms.Button();
            this.m_lblZStepPosition = new System.Windows.Forms.Label();
            this.m_tbZStepSize = new global::Lorvovia.Metric.DataTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_btnZStepUp = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.m_btnZStepDown = new System.Windows.Forms.Button();
            this.m_gbMeter = new global::Lorvovia.Controls.ControlTAGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_lblDefAndZ = new System.Windows.Forms.Label();
            this.m_meterEngaged = new global::Lorvovia.Controls.ControlTAMeterBar();
            this.m_lblEngaged = new System.Windows.Forms.Label();
            this.m_meterSum = new global::Lorvovia.Controls.ControlTAMeterBar();
            this.m_meterDefAndZ = new global::Lorvovia.Controls.ControlTAMeterBar();
            this.m_lblSumValue = new System.Windows.Forms.Label();
            this.m_lblDefAndZValue = new System.Windows.Forms.Label();
            this.m_toolStrip = new global::AnalysisStudio.Controls.ClickToolStrip();
            this.m_tsbtnEngage = new System.Windows.Forms.ToolStripButton();
            this.m_tsbtnWithdraw = new System.Windows.Forms.ToolStripButton();
            this.m_tsbtnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLoadTip = new System.Windows.Forms.ToolStripButton();
            this.btnUnloadTip = new System.Windows.Forms.ToolStripButton();
            this.btnSampleIllumOn = new System.Windows.Forms.ToolStripButton();
            this.btnSampleIllumOff = new System.Windows.Forms.ToolStripButton();
            this.buttonEngage2 = new System.Windows.Forms.ToolStripButton();
            this.buttonWithdraw2 = new System.Windows.Forms.ToolStripButton();
            this.sepEnvironmentalControl = new System.Windows.Forms.ToolStripSeparator();
            this.cbEnvironmentalControl = new System.Windows.Forms.ToolStripComboBox();
            this.sepSampleRegistration = new System.Windows.Forms.ToolStripSeparator();
            this.cbSampleRegistration = new System.Windows.Forms.ToolStripComboBox();
            this.btnSampleRegSettings = new System.Windows.Forms.ToolStripButton();
            this.m_gbXYControls = new global::Lorvovia.Controls.ControlTAGroupBox();
            this.buttonGoTo = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnStageWest = new System.Windows.Forms.Button();
            this.m_btnStageSouth = new System.Windows.Forms.Button();
            this.m_btnStageEast = new System.Windows.Forms.Button();
            this.buttonWaypoints2 = new System.Windows.Forms.Button();
            this.m_btnStageNorth = new System.Windows.Forms.Button();
            this.m_lblYPosition = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_lblXPosition = new System.Windows.Forms.Label();
            this.m_tbXYSpeed = new global::Lorvovia.Metric.DataTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_trackBarXYSpeed = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbZControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarZSpeed)).BeginInit();
            this.m_gbZStepControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZStepSize)).BeginInit();
            this.m_gbMeter.SuspendLayout();
            this.m_toolStrip.SuspendLayout();
            this.m_gbXYControls.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbZControls
            // 
            this.m_gbZControls.CanCollapse = false;
            this.m_gbZControls.CanResize = false;
            this.m_gbZControls.CollapseWidth = 15;
            this.m_gbZControls.Controls.Add(this.buttonGoToZ);
            this.m_gbZControls.Controls.Add(this.chkSynchOptics);
            this.m_gbZControls.Controls.Add(this.m_lblZPosition);
            this.m_gbZControls.Controls.Add(this.m_tbZSpeed);
            this.m_gbZControls.Controls.Add(this.label44);
            this.m_gbZControls.Controls.Add(this.m_trackBarZSpeed);
            this.m_gbZControls.Controls.Add(this.m_btnStageUp);
            this.m_gbZControls.Controls.Add(this.label27);
            this.m_gbZControls.Controls.Add(this.m_btnStageDown);
            this.m_gbZControls.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_gbZControls.Enabled = false;
            this.m_gbZControls.Expanded = true;
            this.m_gbZControls.ExpandMode = global::Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbZControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbZControls.Location = new System.Drawing.Point(581, 3);
            this.m_gbZControls.MinimumExpandWidth = 20;
            this.m_gbZControls.Name = "m_gbZControls";
            this.m_gbZControls.Size = new System.Drawing.Size(200, 86);
            this.m_gbZControls.TabIndex = 2;
            this.m_gbZControls.TabStop = false;
            this.m_gbZControls.Text = "Z-Controls";
            // 
            // buttonGoToZ
            // 
            this.buttonGoToZ.Location = new System.Drawing.Point(134, 63);
            this.buttonGoToZ.Name = "buttonGoToZ";
            this.buttonGoToZ.Size = new System.Drawing.Size(60, 20);
            this.buttonGoToZ.TabIndex = 8;
            this.buttonGoToZ.Text = "Go To...";
            this.buttonGoToZ.UseVisualStyleBackColor = true;
            this.buttonGoToZ.Visible = false;
            this.buttonGoToZ.Click += new System.EventHandler(this.buttonGoToZ_Click);
            // 
            // chkSynchOptics
            // 
            this.chkSynchOptics.AutoSize = true;
            this.chkSynchOptics.BackColor = System.Drawing.Color.LightGray;
            this.chkSynchOptics.Location = new System.Drawing.Point(42, 67);
            this.chkSynchOptics.Name = "chkSynchOptics";
            this.chkSynchOptics.Size = new System.Drawing.Size(89, 17);
            this.chkSynchOptics.TabIndex = 7;
            this.chkSynchOptics.Text = "Synch Optics";
            this.chkSynchOptics.UseVisualStyleBackColor = false;
            this.chkSynchOptics.Visible = false;
            this.chkSynchOptics.CheckedChanged += new System.EventHandler(this.chkSynchOptics_CheckedChanged);
            // 
            // m_lblZPosition
            // 
            this.m_lblZPosition.AutoSize = true;
            this.m_lblZPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblZPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZPosition.Location = new System.Drawing.Point(60, 43);
            this.m_lblZPosition.Name = "m_lblZPosition";
            this.m_lblZPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblZPosition.TabIndex = 4;
            this.m_lblZPosition.Text = "0.0";
            this.m_lblZPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbZSpeed
            // 
            this.m_tbZSpeed.ConstIncrementValue = 100D;
            dataUnit1.Metric = global::Lorvovia.Metric.Metric.Second;
            dataUnit1.Prefix = global::Lorvovia.Metric.Prefix.None;
            dataValue1.DenomUnits = dataUnit1;
            dataValue1.RangeMax = 0.001D;
            dataValue1.RangeMin = 0.0001D;
            dataValue1.ShowAllSigDigits = false;
            dataValue1.SignificantDigits = 1;
            dataUnit2.Metric = global::Lorvovia.Metric.Metric.Meter;
            dataUnit2.Prefix = global::Lorvovia.Metric.Prefix.Micro;
            dataValue1.Units = dataUnit2;
            dataValue1.Value = 0.0001D;
            this.m_tbZSpeed.DataValue = dataValue1;
            this.m_tbZSpeed.IncrementBehavior = global::Lorvovia.Metric.DataTextBox.IncrementType.Constant;
            this.m_tbZSpeed.IncrementMax = double.MaxValue;
            this.m_tbZSpeed.IncrementMin = 0D;
            this.m_tbZSpeed.IncrementPercent = 1D;
            this.m_tbZSpeed.Location = new System.Drawing.Point(134, 40);
            this.m_tbZSpeed.Name = "m_tbZSpeed";
            this.m_tbZSpeed.PrefixRange = new global::Lorvovia.Metric.Prefix[] {
        global::Lorvovia.Metric.Prefix.Micro};
            this.m_tbZSpeed.Size = new System.Drawing.Size(60, 20);
            this.m_tbZSpeed.TabIndex = 5;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.BackColor = System.Drawing.Color.LightGray;
            this.label44.Location = new System.Drawing.Point(39, 43);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(23, 13);
            this.label44.TabIndex = 3;
            this.label44.Text = "Z =";
            // 
            // m_trackBarZSpeed
            // 
            this.m_trackBarZSpeed.AutoSize = false;
            this.m_trackBarZSpeed.BackColor = System.Drawing.Color.LightGray;
            this.m_trackBarZSpeed.LargeChange = 1;
            this.m_trackBarZSpeed.Location = new System.Drawing.Point(102, 16);
            this.m_trackBarZSpeed.Maximum = 12;
            this.m_trackBarZSpeed.Name = "m_trackBarZSpeed";
            this.m_trackBarZSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarZSpeed.TabIndex = 2;
            this.m_trackBarZSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarZSpeed.Value = 6;
            this.m_trackBarZSpeed.Scroll += new System.EventHandler(this.m_trackBarZSpeed_Scroll);
            // 
            // m_btnStageUp
            // 
            this.m_btnStageUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageUp.Image")));
            this.m_btnStageUp.Location = new System.Drawing.Point(9, 13);
            this.m_btnStageUp.Name = "m_btnStageUp";
            this.m_btnStageUp.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageUp.TabIndex = 0;
            this.m_btnStageUp.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.BackColor = System.Drawing.Color.LightGray;
            this.label27.Location = new System.Drawing.Point(39, 21);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 13);
            this.label27.TabIndex = 1;
            this.label27.Text = "Speed";
            // 
            // m_btnStageDown
            // 
            this.m_btnStageDown.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageDown.Image")));
            this.m_btnStageDown.Location = new System.Drawing.Point(9, 59);
            this.m_btnStageDown.Name = "m_btnStageDown";
            this.m_btnStageDown.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageDown.TabIndex = 6;
            this.m_btnStageDown.UseVisualStyleBackColor = true;
            // 
            // m_gbZStepControls
            // 
            this.m_gbZStepControls.CanCollapse = false;
            this.m_gbZStepControls.CanResize = false;
            this.m_gbZStepControls.CollapseWidth = 15;
            this.m_gbZStepControls.Controls.Add(this.buttonGoToZ2);
            this.m_gbZStepControls.Controls.Add(this.m_lblZStepPosition);
            this.m_gbZStepControls.Controls.Add(this.m_tbZStepSize);
            this.m_gbZStepControls.Controls.Add(this.label5);
            this.m_gbZStepControls.Controls.Add(this.m_btnZStepUp);
            this.m_gbZStepControls.Controls.Add(this.label7);
            this.m_gbZStepControls.Controls.Add(this.m_btnZStepDown);
            this.m_gbZStepControls.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_gbZStepControls.Enabled = false;
            this.m_gbZStepControls.Expanded = true;
            this.m_gbZStepControls.ExpandMode = global::Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbZStepControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbZStepControls.Location = new System.Drawing.Point(375, 3);
            this.m_gbZStepControls.MinimumExpandWidth = 20;
            this.m_gbZStepControls.Name = "m_gbZStepControls";
            this.m_gbZStepControls.Size = new System.Drawing.Size(200, 86);
            this.m_gbZStepControls.TabIndex = 1;
            this.m_gbZStepControls.TabStop = false;
            this.m_gbZStepControls.Text = "Z-Step";
            this.m_gbZStepControls.Visible = false;
            // 
            // buttonGoToZ2
            // 
            this.buttonGoToZ2.Location = new System.Drawing.Point(134, 63);
            this.buttonGoToZ2.Name = "buttonGoToZ2";
            this.buttonGoToZ2.Size = new System.Drawing.Size(60, 20);
            this.buttonGoToZ2.TabIndex = 6;
            this.buttonGoToZ2.Text = "Go To...";
            this.buttonGoToZ2.UseVisualStyleBackColor = true;
            this.buttonGoToZ2.Visible = false;
            this.buttonGoToZ2.Click += new System.EventHandler(this.buttonGoToZ_Click);
            // 
            // m_lblZStepPosition
            // 
            this.m_lblZStepPosition.AutoSize = true;
            this.m_lblZStepPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblZStepPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblZStepPosition.Location = new System.Drawing.Point(60, 43);
            this.m_lblZStepPosition.Name = "m_lblZStepPosition";
            this.m_lblZStepPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblZStepPosition.TabIndex = 4;
            this.m_lblZStepPosition.Text = "0.0";
            this.m_lblZStepPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbZStepSize
            // 
            this.m_tbZStepSize.ConstIncrementValue = 100D;
            dataUnit3.Metric = global::Lorvovia.Metric.Metric.None;
            dataUnit3.Prefix = global::Lorvovia.Metric.Prefix.None;
            dataValue2.DenomUnits = dataUnit3;
            dataValue2.RangeMax = 1E-05D;
            dataValue2.RangeMin = 1E-07D;
            dataValue2.ShowAllSigDigits = false;
            dataValue2.SignificantDigits = 1;
            dataUnit4.Metric = global::Lorvovia.Metric.Metric.Meter;
            dataUnit4.Prefix = global::Lorvovia.Metric.Prefix.Micro;
            dataValue2.Units = dataUnit4;
            dataValue2.Value = 1E-06D;
            this.m_tbZStepSize.DataValue = dataValue2;
            this.m_tbZStepSize.IncrementBehavior = global::Lorvovia.Metric.DataTextBox.IncrementType.Constant;
            this.m_tbZStepSize.IncrementMax = double.MaxValue;
            this.m_tbZStepSize.IncrementMin = 0D;
            this.m_tbZStepSize.IncrementPercent = 1D;
            this.m_tbZStepSize.Location = new System.Drawing.Point(134, 18);
            this.m_tbZStepSize.Name = "m_tbZStepSize";
            this.m_tbZStepSize.PrefixRange = new global::Lorvovia.Metric.Prefix[] {
        global::Lorvovia.Metric.Prefix.Micro};
            this.m_tbZStepSize.Size = new System.Drawing.Size(60, 20);
            this.m_tbZStepSize.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.Location = new System.Drawing.Point(39, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Z =";
            // 
            // m_btnZStepUp
            // 
            this.m_btnZStepUp.Image = ((System.Drawing.Image)(resources.GetObject("m_btnZStepUp.Image")));
            this.m_btnZStepUp.Location = new System.Drawing.Point(9, 13);
            this.m_btnZStepUp.Name = "m_btnZStepUp";
            this.m_btnZStepUp.Size = new System.Drawing.Size(24, 24);
            this.m_btnZStepUp.TabIndex = 0;
            this.m_btnZStepUp.UseVisualStyleBackColor = true;
            this.m_btnZStepUp.Click += new System.EventHandler(this.m_btnZStepUp_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.LightGray;
            this.label7.Location = new System.Drawing.Point(39, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Step Size";
            // 
            // m_btnZStepDown
            // 
            this.m_btnZStepDown.Image = ((System.Drawing.Image)(resources.GetObject("m_btnZStepDown.Image")));
            this.m_btnZStepDown.Location = new System.Drawing.Point(9, 59);
            this.m_btnZStepDown.Name = "m_btnZStepDown";
            this.m_btnZStepDown.Size = new System.Drawing.Size(24, 24);
            this.m_btnZStepDown.TabIndex = 5;
            this.m_btnZStepDown.UseVisualStyleBackColor = true;
            this.m_btnZStepDown.Click += new System.EventHandler(this.m_btnZStepDown_Click);
            // 
            // m_gbMeter
            // 
            this.m_gbMeter.CanCollapse = false;
            this.m_gbMeter.CanResize = false;
            this.m_gbMeter.CollapseWidth = 15;
            this.m_gbMeter.Controls.Add(this.label3);
            this.m_gbMeter.Controls.Add(this.m_lblDefAndZ);
            this.m_gbMeter.Controls.Add(this.m_meterEngaged);
            this.m_gbMeter.Controls.Add(this.m_lblEngaged);
            this.m_gbMeter.Controls.Add(this.m_meterSum);
            this.m_gbMeter.Controls.Add(this.m_meterDefAndZ);
            this.m_gbMeter.Controls.Add(this.m_lblSumValue);
            this.m_gbMeter.Controls.Add(this.m_lblDefAndZValue);
            this.m_gbMeter.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_gbMeter.Enabled = false;
            this.m_gbMeter.Expanded = true;
            this.m_gbMeter.ExpandMode = global::Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbMeter.FillColor = System.Drawing.Color.LightGray;
            this.m_gbMeter.Location = new System.Drawing.Point(3, 3);
            this.m_gbMeter.MinimumExpandWidth = 20;
            this.m_gbMeter.Name = "m_gbMeter";
            this.m_gbMeter.Size = new System.Drawing.Size(366, 86);
            this.m_gbMeter.TabIndex = 0;
            this.m_gbMeter.TabStop = false;
            this.m_gbMeter.Text = "Meter";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "Laser Sum";
            // 
            // m_lblDefAndZ
            // 
            this.m_lblDefAndZ.AutoSize = true;
            this.m_lblDefAndZ.BackColor = System.Drawing.Color.LightGray;
            this.m_lblDefAndZ.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDefAndZ.Location = new System.Drawing.Point(6, 36);
            this.m_lblDefAndZ.Name = "m_lblDefAndZ";
            this.m_lblDefAndZ.Size = new System.Drawing.Size(72, 16);
            this.m_lblDefAndZ.TabIndex = 2;
            this.m_lblDefAndZ.Text = "Deflection";
            // 
            // m_meterEngaged
            // 
            this.m_meterEngaged.BackColor = System.Drawing.Color.White;
            this.m_meterEngaged.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_meterEngaged.DisplayMode = global::Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.Normal;
            this.m_meterEngaged.Location = new System.Drawing.Point(343, 14);
            this.m_meterEngaged.Max = 1D;
            this.m_meterEngaged.Min = 0D;
            this.m_meterEngaged.Name = "m_meterEngaged";
            this.m_meterEngaged.Size = new System.Drawing.Size(14, 14);
            this.m_meterEngaged.TabIndex = 1;
            this.m_meterEngaged.Value = 0D;
            // 
            // m_lblEngaged
            // 
            this.m_lblEngaged.AutoSize = true;
            this.m_lblEngaged.BackColor = System.Drawing.Color.LightGray;
            this.m_lblEngaged.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEngaged.Location = new System.Drawing.Point(279, 14);
            this.m_lblEngaged.Name = "m_lblEngaged";
            this.m_lblEngaged.Size = new System.Drawing.Size(59, 16);
            this.m_lblEngaged.TabIndex = 0;
            this.m_lblEngaged.Text = "Engaged";
            // 
            // m_meterSum
            // 
            this.m_meterSum.BackColor = System.Drawing.Color.White;
            this.m_meterSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_meterSum.DisplayMode = global::Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.Normal;
            this.m_meterSum.Location = new System.Drawing.Point(151, 57);
            this.m_meterSum.Max = 5D;
            this.m_meterSum.Min = 0D;
            this.m_meterSum.Name = "m_meterSum";
            this.m_meterSum.Size = new System.Drawing.Size(206, 14);
            this.m_meterSum.TabIndex = 7;
            this.m_meterSum.Value = 0D;
            // 
            // m_meterDefAndZ
            // 
            this.m_meterDefAndZ.BackColor = System.Drawing.Color.White;
            this.m_meterDefAndZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_meterDefAndZ.DisplayMode = global::Lorvovia.Controls.ControlTAMeterBar.DisplayModeType.Centered;
            this.m_meterDefAndZ.Location = new System.Drawing.Point(151, 38);
            this.m_meterDefAndZ.Max = 10D;
            this.m_meterDefAndZ.Min = -10D;
            this.m_meterDefAndZ.Name = "m_meterDefAndZ";
            this.m_meterDefAndZ.Size = new System.Drawing.Size(206, 14);
            this.m_meterDefAndZ.TabIndex = 4;
            this.m_meterDefAndZ.Value = 0D;
            // 
            // m_lblSumValue
            // 
            this.m_lblSumValue.BackColor = System.Drawing.Color.LightGray;
            this.m_lblSumValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSumValue.Location = new System.Drawing.Point(72, 55);
            this.m_lblSumValue.Name = "m_lblSumValue";
            this.m_lblSumValue.Size = new System.Drawing.Size(71, 19);
            this.m_lblSumValue.TabIndex = 6;
            this.m_lblSumValue.Text = "0.0";
            this.m_lblSumValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lblDefAndZValue
            // 
            this.m_lblDefAndZValue.BackColor = System.Drawing.Color.LightGray;
            this.m_lblDefAndZValue.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDefAndZValue.Location = new System.Drawing.Point(69, 36);
            this.m_lblDefAndZValue.Name = "m_lblDefAndZValue";
            this.m_lblDefAndZValue.Size = new System.Drawing.Size(74, 19);
            this.m_lblDefAndZValue.TabIndex = 3;
            this.m_lblDefAndZValue.Text = "0.0";
            this.m_lblDefAndZValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbtnEngage,
            this.m_tsbtnCancel,
            this.m_tsbtnWithdraw,
            this.toolStripSeparator1,
            this.btnLoadTip,
            this.btnUnloadTip,
            this.btnSampleIllumOn,
            this.btnSampleIllumOff,
            this.buttonEngage2,
            this.buttonWithdraw2,
            this.sepEnvironmentalControl,
            this.cbEnvironmentalControl,
            this.sepSampleRegistration,
            this.cbSampleRegistration,
            this.btnSampleRegSettings});
            this.m_toolStrip.Location = new System.Drawing.Point(2, 14);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(1023, 25);
            this.m_toolStrip.TabIndex = 0;
            this.m_toolStrip.Text = "toolStrip1";
            // 
            // m_tsbtnEngage
            // 
            this.m_tsbtnEngage.Enabled = false;
            this.m_tsbtnEngage.Image = global::AnalysisStudio.Properties.Resources.toolbar_engage;
            this.m_tsbtnEngage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbtnEngage.Name = "m_tsbtnEngage";
            this.m_tsbtnEngage.Size = new System.Drawing.Size(66, 22);
            this.m_tsbtnEngage.Text = "Engage";
            this.m_tsbtnEngage.ToolTipText = "Engage the probe";
            this.m_tsbtnEngage.Click += new System.EventHandler(this.m_tsbtnEngage_Click);
            // 
            // m_tsbtnWithdraw
            // 
            this.m_tsbtnWithdraw.Enabled = false;
            this.m_tsbtnWithdraw.Image = global::AnalysisStudio.Properties.Resources.toolbar_withdraw;
            this.m_tsbtnWithdraw.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbtnWithdraw.Name = "m_tsbtnWithdraw";
            this.m_tsbtnWithdraw.Size = new System.Drawing.Size(78, 22);
            this.m_tsbtnWithdraw.Text = "Withdraw";
            this.m_tsbtnWithdraw.ToolTipText = "Withdraw the probe";
            this.m_tsbtnWithdraw.Click += new System.EventHandler(this.m_tsbtnWithdraw_Click);
            // 
            // m_tsbtnCancel
            // 
            this.m_tsbtnCancel.Enabled = false;
            this.m_tsbtnCancel.Visible = false;
            this.m_tsbtnCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_tsbtnCancel.Image")));
            this.m_tsbtnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbtnCancel.Name = "m_tsbtnCancel";
            this.m_tsbtnCancel.Size = new System.Drawing.Size(63, 22);
            this.m_tsbtnCancel.Text = "Cancel";
            this.m_tsbtnCancel.ToolTipText = "Abort the current acquisition";
            this.m_tsbtnCancel.Click += new System.EventHandler(this.m_tsbtnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnLoadTip
            // 
            this.btnLoadTip.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadTip.Image")));
            this.btnLoadTip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadTip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadTip.Name = "btnLoadTip";
            this.btnLoadTip.Size = new System.Drawing.Size(53, 22);
            this.btnLoadTip.Text = "Load";
            this.btnLoadTip.ToolTipText = "Load new probe/sample";
            this.btnLoadTip.Visible = false;
            this.btnLoadTip.Click += new System.EventHandler(this.btnLoadTip_Click);
            // 
            // btnUnloadTip
            // 
            this.btnUnloadTip.Image = ((System.Drawing.Image)(resources.GetObject("btnUnloadTip.Image")));
            this.btnUnloadTip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUnloadTip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnloadTip.Name = "btnUnloadTip";
            this.btnUnloadTip.Size = new System.Drawing.Size(65, 22);
            this.btnUnloadTip.Text = "Unload";
            this.btnUnloadTip.ToolTipText = "Unload tip/sample";
            this.btnUnloadTip.Visible = false;
            this.btnUnloadTip.Click += new System.EventHandler(this.btnUnloadTip_Click);
            // 
            // btnSampleIllumOn
            // 
            this.btnSampleIllumOn.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleIllumOn.Image")));
            this.btnSampleIllumOn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSampleIllumOn.Name = "btnSampleIllumOn";
            this.btnSampleIllumOn.Size = new System.Drawing.Size(91, 22);
            this.btnSampleIllumOn.Text = "Illumination";
            this.btnSampleIllumOn.ToolTipText = "Turn off sample illumination";
            this.btnSampleIllumOn.Visible = false;
            this.btnSampleIllumOn.Click += new System.EventHandler(this.btnSampleIllumOn_Click);
            // 
            // btnSampleIllumOff
            // 
            this.btnSampleIllumOff.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleIllumOff.Image")));
            this.btnSampleIllumOff.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSampleIllumOff.Name = "btnSampleIllumOff";
            this.btnSampleIllumOff.Size = new System.Drawing.Size(91, 22);
            this.btnSampleIllumOff.Text = "Illumination";
            this.btnSampleIllumOff.ToolTipText = "Turn on sample illumination";
            this.btnSampleIllumOff.Visible = false;
            this.btnSampleIllumOff.Click += new System.EventHandler(this.btnSampleIllumOff_Click);
            // 
            // buttonEngage2
            // 
            this.buttonEngage2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonEngage2.Image = ((System.Drawing.Image)(resources.GetObject("buttonEngage2.Image")));
            this.buttonEngage2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonEngage2.Name = "buttonEngage2";
            this.buttonEngage2.Size = new System.Drawing.Size(75, 22);
            this.buttonEngage2.Text = "Test Engage";
            this.buttonEngage2.Visible = false;
            this.buttonEngage2.Click += new System.EventHandler(this.buttonEngage2_Click);
            // 
            // buttonWithdraw2
            // 
            this.buttonWithdraw2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.buttonWithdraw2.Image = ((System.Drawing.Image)(resources.GetObject("buttonWithdraw2.Image")));
            this.buttonWithdraw2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonWithdraw2.Name = "buttonWithdraw2";
            this.buttonWithdraw2.Size = new System.Drawing.Size(87, 22);
            this.buttonWithdraw2.Text = "Test Withdraw";
            this.buttonWithdraw2.Visible = false;
            this.buttonWithdraw2.Click += new System.EventHandler(this.buttonWithdraw2_Click);
            // 
            // sepEnvironmentalControl
            // 
            this.sepEnvironmentalControl.Name = "sepEnvironmentalControl";
            this.sepEnvironmentalControl.Size = new System.Drawing.Size(6, 25);
            this.sepEnvironmentalControl.Visible = false;
            // 
            // cbEnvironmentalControl
            // 
            this.cbEnvironmentalControl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cbEnvironmentalControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnvironmentalControl.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.cbEnvironmentalControl.Name = "cbEnvironmentalControl";
            this.cbEnvironmentalControl.Size = new System.Drawing.Size(121, 23);
            this.cbEnvironmentalControl.ToolTipText = "Change environmental control mode";
            this.cbEnvironmentalControl.Visible = false;
            this.cbEnvironmentalControl.SelectedIndexChanged += new System.EventHandler(this.cbEnvironmentalControl_SelectedIndexChanged);
            // 
            // sepSampleRegistration
            // 
            this.sepSampleRegistration.Name = "sepSampleRegistration";
            this.sepSampleRegistration.Size = new System.Drawing.Size(6, 25);
            this.sepSampleRegistration.Visible = false;
            // 
            // cbSampleRegistration
            // 
            this.cbSampleRegistration.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cbSampleRegistration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleRegistration.Items.AddRange(new object[] {
            "Blue",
            "Bell",
            "Mine",
            "Fiasco"});
            this.cbSampleRegistration.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.cbSampleRegistration.Name = "cbSampleRegistration";
            this.cbSampleRegistration.Size = new System.Drawing.Size(121, 23);
            this.cbSampleRegistration.ToolTipText = "Change sample registration mode";
            this.cbSampleRegistration.Visible = false;
            this.cbSampleRegistration.SelectedIndexChanged += new System.EventHandler(this.cbSampleRegistration_SelectedIndexChanged);
            // 
            // btnSampleRegSettings
            // 
            this.btnSampleRegSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSampleRegSettings.Image")));
            this.btnSampleRegSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSampleRegSettings.Name = "btnSampleRegSettings";
            this.btnSampleRegSettings.Size = new System.Drawing.Size(69, 20);
            this.btnSampleRegSettings.Text = "Settings";
            this.btnSampleRegSettings.ToolTipText = "Sample Registration Settings";
            this.btnSampleRegSettings.Visible = false;
            this.btnSampleRegSettings.Click += new System.EventHandler(this.btnSampleRegSettings_Click);
            // 
            // m_gbXYControls
            // 
            this.m_gbXYControls.CanCollapse = false;
            this.m_gbXYControls.CanResize = false;
            this.m_gbXYControls.CollapseWidth = 15;
            this.m_gbXYControls.Controls.Add(this.buttonGoTo);
            this.m_gbXYControls.Controls.Add(this.tableLayoutPanel2);
            this.m_gbXYControls.Controls.Add(this.m_lblYPosition);
            this.m_gbXYControls.Controls.Add(this.label6);
            this.m_gbXYControls.Controls.Add(this.m_lblXPosition);
            this.m_gbXYControls.Controls.Add(this.m_tbXYSpeed);
            this.m_gbXYControls.Controls.Add(this.label2);
            this.m_gbXYControls.Controls.Add(this.m_trackBarXYSpeed);
            this.m_gbXYControls.Controls.Add(this.label4);
            this.m_gbXYControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbXYControls.Enabled = false;
            this.m_gbXYControls.Expanded = true;
            this.m_gbXYControls.ExpandMode = global::Lorvovia.Controls.ControlTAGroupBox.ExpandModeOption.Horizontal;
            this.m_gbXYControls.FillColor = System.Drawing.Color.LightGray;
            this.m_gbXYControls.Location = new System.Drawing.Point(787, 3);
            this.m_gbXYControls.MinimumExpandWidth = 20;
            this.m_gbXYControls.Name = "m_gbXYControls";
            this.m_gbXYControls.Size = new System.Drawing.Size(233, 86);
            this.m_gbXYControls.TabIndex = 3;
            this.m_gbXYControls.TabStop = false;
            this.m_gbXYControls.Text = "XY-Controls";
            // 
            // buttonGoTo
            // 
            this.buttonGoTo.Location = new System.Drawing.Point(167, 63);
            this.buttonGoTo.Name = "buttonGoTo";
            this.buttonGoTo.Size = new System.Drawing.Size(60, 20);
            this.buttonGoTo.TabIndex = 8;
            this.buttonGoTo.Text = "Go To...";
            this.buttonGoTo.UseVisualStyleBackColor = true;
            this.buttonGoTo.Click += new System.EventHandler(this.buttonGoTo_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.LightGray;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageWest, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageSouth, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageEast, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonWaypoints2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_btnStageNorth, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 13);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(72, 72);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_btnStageWest
            // 
            this.m_btnStageWest.FlatAppearance.BorderSize = 0;
            this.m_btnStageWest.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageWest.Image")));
            this.m_btnStageWest.Location = new System.Drawing.Point(0, 24);
            this.m_btnStageWest.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageWest.Name = "m_btnStageWest";
            this.m_btnStageWest.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageWest.TabIndex = 1;
            this.m_btnStageWest.UseVisualStyleBackColor = true;
            // 
            // m_btnStageSouth
            // 
            this.m_btnStageSouth.FlatAppearance.BorderSize = 0;
            this.m_btnStageSouth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageSouth.Image")));
            this.m_btnStageSouth.Location = new System.Drawing.Point(24, 48);
            this.m_btnStageSouth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageSouth.Name = "m_btnStageSouth";
            this.m_btnStageSouth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageSouth.TabIndex = 3;
            this.m_btnStageSouth.UseVisualStyleBackColor = true;
            // 
            // m_btnStageEast
            // 
            this.m_btnStageEast.FlatAppearance.BorderSize = 0;
            this.m_btnStageEast.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageEast.Image")));
            this.m_btnStageEast.Location = new System.Drawing.Point(48, 24);
            this.m_btnStageEast.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageEast.Name = "m_btnStageEast";
            this.m_btnStageEast.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageEast.TabIndex = 2;
            this.m_btnStageEast.UseVisualStyleBackColor = true;
            // 
            // buttonWaypoints2
            // 
            this.buttonWaypoints2.FlatAppearance.BorderSize = 0;
            this.buttonWaypoints2.Image = ((System.Drawing.Image)(resources.GetObject("buttonWaypoints2.Image")));
            this.buttonWaypoints2.Location = new System.Drawing.Point(24, 24);
            this.buttonWaypoints2.Margin = new System.Windows.Forms.Padding(0);
            this.buttonWaypoints2.Name = "buttonWaypoints2";
            this.buttonWaypoints2.Size = new System.Drawing.Size(24, 24);
            this.buttonWaypoints2.TabIndex = 4;
            this.buttonWaypoints2.UseVisualStyleBackColor = true;
            this.buttonWaypoints2.Click += new System.EventHandler(this.buttonWaypoints_Click);
            // 
            // m_btnStageNorth
            // 
            this.m_btnStageNorth.FlatAppearance.BorderSize = 0;
            this.m_btnStageNorth.Image = ((System.Drawing.Image)(resources.GetObject("m_btnStageNorth.Image")));
            this.m_btnStageNorth.Location = new System.Drawing.Point(24, 0);
            this.m_btnStageNorth.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnStageNorth.Name = "m_btnStageNorth";
            this.m_btnStageNorth.Size = new System.Drawing.Size(24, 24);
            this.m_btnStageNorth.TabIndex = 0;
            this.m_btnStageNorth.UseVisualStyleBackColor = true;
            // 
            // m_lblYPosition
            // 
            this.m_lblYPosition.AutoSize = true;
            this.m_lblYPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblYPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblYPosition.Location = new System.Drawing.Point(100, 67);
            this.m_lblYPosition.Name = "m_lblYPosition";
            this.m_lblYPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblYPosition.TabIndex = 7;
            this.m_lblYPosition.Text = "0.0";
            this.m_lblYPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightGray;
            this.label6.Location = new System.Drawing.Point(78, 67);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Y =";
            // 
            // m_lblXPosition
            // 
            this.m_lblXPosition.AutoSize = true;
            this.m_lblXPosition.BackColor = System.Drawing.Color.LightGray;
            this.m_lblXPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblXPosition.Location = new System.Drawing.Point(100, 43);
            this.m_lblXPosition.Name = "m_lblXPosition";
            this.m_lblXPosition.Size = new System.Drawing.Size(25, 13);
            this.m_lblXPosition.TabIndex = 4;
            this.m_lblXPosition.Text = "0.0";
            this.m_lblXPosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_tbXYSpeed
            // 
            this.m_tbXYSpeed.ConstIncrementValue = 100D;
            dataUnit5.Metric = global::Lorvovia.Metric.Metric.Second;
            dataUnit5.Prefix = global::Lorvovia.Metric.Prefix.None;
            dataValue3.DenomUnits = dataUnit5;
            dataValue3.RangeMax = 1D;
            dataValue3.RangeMin = 1E-06D;
            dataValue3.ShowAllSigDigits = false;
            dataValue3.SignificantDigits = 1;
            dataUnit6.Metric = global::Lorvovia.Metric.Metric.Meter;
            dataUnit6.Prefix = global::Lorvovia.Metric.Prefix.Micro;
            dataValue3.Units = dataUnit6;
            dataValue3.Value = 9.9999999999999991E-05D;
            this.m_tbXYSpeed.DataValue = dataValue3;
            this.m_tbXYSpeed.IncrementBehavior = global::Lorvovia.Metric.DataTextBox.IncrementType.Constant;
            this.m_tbXYSpeed.IncrementMax = double.MaxValue;
            this.m_tbXYSpeed.IncrementMin = 0D;
            this.m_tbXYSpeed.IncrementPercent = 1D;
            this.m_tbXYSpeed.Location = new System.Drawing.Point(167, 40);
            this.m_tbXYSpeed.Name = "m_tbXYSpeed";
            this.m_tbXYSpeed.PrefixRange = new global::Lorvovia.Metric.Prefix[] {
        global::Lorvovia.Metric.Prefix.Micro};
            this.m_tbXYSpeed.Size = new System.Drawing.Size(60, 20);
            this.m_tbXYSpeed.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.Location = new System.Drawing.Point(78, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "X =";
            // 
            // m_trackBarXYSpeed
            // 
            this.m_trackBarXYSpeed.AutoSize = false;
            this.m_trackBarXYSpeed.BackColor = System.Drawing.Color.LightGray;
            this.m_trackBarXYSpeed.LargeChange = 1;
            this.m_trackBarXYSpeed.Location = new System.Drawing.Point(136, 16);
            this.m_trackBarXYSpeed.Maximum = 12;
            this.m_trackBarXYSpeed.Name = "m_trackBarXYSpeed";
            this.m_trackBarXYSpeed.Size = new System.Drawing.Size(100, 23);
            this.m_trackBarXYSpeed.TabIndex = 2;
            this.m_trackBarXYSpeed.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarXYSpeed.Value = 6;
            this.m_trackBarXYSpeed.Scroll += new System.EventHandler(this.m_trackBarXYSpeed_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.Location = new System.Drawing.Point(78, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Speed";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_gbMeter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbXYControls, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbZControls, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_gbZStepControls, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 39);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1023, 92);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ControlPanelAFM
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.m_toolStrip);
            this.MinimumSize = new System.Drawing.Size(822, 131);
            this.Name = "ControlPanelAFM";
            this.Size = new System.Drawing.Size(1025, 131);
            this.Title = "AFM Probe";
            this.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(132)))), ((int)(((byte)(194)))));
            this.TitleTextColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.ControlPanelAFM_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlPanelAFM_Paint);
            this.m_gbZControls.ResumeLayout(false);
            this.m_gbZControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarZSpeed)).EndInit();
            this.m_gbZStepControls.ResumeLayout(false);
            this.m_gbZStepControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbZStepSize)).EndInit();
            this.m_gbMeter.ResumeLayout(false);
            this.m_gbMeter.PerformLayout();
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.m_gbXYControls.ResumeLayout(false);
            this.m_gbXYControls.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbXYSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarXYSpeed)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
