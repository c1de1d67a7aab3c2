/*
 * Runs a WPF wizard that guides an AFM tip load in three steps: focus the optics on the tip, then
 * on the sample or on the tip's reflection, then approach or engage by driving sample Z to a
 * position computed from those readings. Assigning rtDirector runs every Setup method and then
 * restores the saved wizard state from the LoadTipWizard registry subkey. The focus buttons drive
 * the optical focus directly on most pages, but on the sample focus page they go through
 * MoveSampleFocusDown and MoveSampleFocusUp. Those two methods coordinate the focus stage and the
 * Z stage through thread-pool work items that share moveThreadCompleteEvent, moveThreadCxEvent and
 * SampleFocusMovedSample. A separate meter thread polls stage positions every 0.25 s and marshals
 * the text onto the labels, while the static Approach and Engage either run in the calling thread
 * or queue themselves when given a callback, and stop early when their wait handle is set.
 */
using AnalysisStudio.Video;
using System;
using System.Windows.Controls;
using Lorvovia.Metric;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Windows.Forms.Integration;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using Microsoft.Win32;
using Lorvovia.Ir6455Usb;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.MessageBox;

namespace AnalysisStudio.AFM
{
	public partial class LoadTipControl : Window
	{
        #region Interface Properties

        /// <summary>
        /// The getter is private; the setter does more than store the value, because SetRTDirector
        /// rebuilds every control group and reloads the registry state, so each assignment repeats
        /// that whole setup.
        /// </summary>
        public DirectorOfRealtimeManagement rtDirector
        {
            private get
            {
                return localRTDirector;
            }
            set
            {
                SetRTDirector(value);
            }
        }

        /// <summary>
        /// May be null; SetupCameraControls and SetCameraZoom skip every camera call while it is
        /// null.
        /// </summary>
        public VideoCtrl VideoCtrl
        {
            private get; set;
        }
        #endregion

        /// <summary>
        /// The standoff box is configured before rtDirector is assigned, because that assignment
        /// runs SetupEngageControls and RegistryRestoreState, which write to the same box; the
        /// range set here is then replaced by the one in SetupEngageControls.
        /// </summary>
        public LoadTipControl() 
        {
            InitializeComponent();

            tbStandoffHeight.Metric = Metric.Linear;
            tbStandoffHeight.Prefix = Prefix.Micro;
			// Restricting the prefix range to micro keeps the entered standoff in one unit, which
			// btnEngage_Click and btnApproach_Click read through ValueMicro.
			tbStandoffHeight.PrefixRange = new[] { Prefix.Micro };
            tbStandoffHeight.SignificantDigits = 1;
            tbStandoffHeight.ShowAllSigDigits = false;
            tbStandoffHeight.RangeMin = DataValue.Convert(50.0, Prefix.None, Prefix.Micro);
            tbStandoffHeight.RangeMax = DataValue.Convert(5000.0, Prefix.None, Prefix.Micro);
            // tbStandoffHeight is created by its field initializer, which runs before this
            // constructor body, so it exists here and only has to be placed into the host element.
            hostStandoffHeight.Child = tbStandoffHeight;
            // The handler subscribed here has an empty body, so edits to the standoff have no
            // effect until RegistrySaveState or the engage and approach buttons read the text.
            tbStandoffHeight.ValueUpdated += tbStandoffHeight_ValueUpdated;

            // Defaults from MainForm
            rtDirector = Program.TheMainForm.RTDirector;

            // This runs after rtDirector was assigned, so the SetupCameraControls call made during
            // that assignment still saw a null VideoCtrl and chose zoom Out; pageFocusTip_Enter
            // calls SetupCameraControls again once this is set.
            VideoCtrl = Program.TheMainForm.VideoCtrl;
        }

        /// <summary>
        /// Called once the window has its native source, which is the earliest point at which
        /// RemoveIcon can act on the window frame.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            this.RemoveIcon();
        }

        public void UpdateCalibrationCoordinates(double x, double y)
        {
            
        }

        #region RTSoftware Management

        /// <summary>
        /// Backing store for rtDirector; every motion, readout and setup method reads it through
        /// the property getter.
        /// </summary>
        private DirectorOfRealtimeManagement localRTDirector;

        /// <summary>
        /// The director is stored first because each Setup method below reads rtDirector; the
        /// registry restore comes last so the saved standoff text and focus mode overwrite the
        /// defaults those methods apply.
        /// </summary>
        protected void SetRTDirector(DirectorOfRealtimeManagement rtDirector)
        {
            localRTDirector = rtDirector;

            SetupTipControls();
            SetupFocusControls();
            SetupCameraControls();
            SetupSampleZControls();
            SetupSampleXYControls();
            SetupEngageControls();

            RegistryRestoreState();
        }
        #endregion

        #region Storage

        /// <summary>
        /// CreateSubKey opens the subkey or creates it when missing, so saving works on first use;
        /// btnEngage_Click, btnApproach_Click and Wizard_Finish call this before moving any motor.
        /// </summary>
        protected void RegistrySaveState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
            {
                Program.RegSet(key, "TipPos", lastKnownOpticsTipPos);
                Program.RegSet(key, "Standoff", tbStandoffHeight.Text);
                Program.RegSet(key, "FocusOnReflection", IsTipReflectionFocus);
            }
        }
        /// <summary>
        /// Writes only the tip focus position, leaving the saved standoff and focus mode untouched;
        /// CheckSaveTipPos calls this when the user answers Yes on close.
        /// </summary>
        protected void SaveTipPos()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
            {
                Program.RegSet(key, "TipPos", lastKnownOpticsTipPos);
            }
        }
        /// <summary>
        /// Each read falls back to a default: the tip position keeps its current value (0 until
        /// set), the standoff keeps the box's current text, and the focus mode falls back to false;
        /// assigning IsTipReflectionFocus also updates the radio button and the sample page texts.
        /// </summary>
        protected void RegistryRestoreState()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
            {
                lastKnownOpticsTipPos = Program.RegGetDouble(key, "TipPos", lastKnownOpticsTipPos);
                tbStandoffHeight.Text = Program.RegGet(key, "Standoff", tbStandoffHeight.Text);
                IsTipReflectionFocus = Program.RegGetBool(key, "FocusOnReflection", false);
            }
        }

        /// <summary>
        /// Reads the registry on every access rather than a cached field, returning 0 when nothing
        /// was saved; CheckSaveTipPos compares it with lastKnownOpticsTipPos to decide whether the
        /// tip position has changed.
        /// </summary>
        static public double TipFocusPos
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\LoadTipWizard"))
                {
                    return Program.RegGetDouble(key, "TipPos", 0);
                }
            }
        }
        #endregion

        // Combined stop button for every motor
        protected void StopAllMotors()
        {
            // MoveFocus(Stop) depends on the current page: on the sample focus page it also
            // cancels the coordinated focus/Z work item, elsewhere it stops the optical focus and
            // records its position; MoveSampleZ accepts only Stop.
            MoveFocus(FocusAction.Stop);
            MoveSampleXY(StageAction.Stop);
            MoveSampleZ(StageAction.Stop);
        }

        #region Engage

        /// <summary>
        /// Moves the optical focus and sample-Z to the passed in positions.
        /// Runs on a background thread when a callback is given.
        /// </summary>
        protected static void Approach(EventWaitHandle cxEvent, double opticalFocusPos, double sampleZPos, DirectorOfRealtimeManagement rtDirector, Action<Exception> callback = null)
        {
            // With no callback the work runs in the calling thread: the optical focus starts
            // first, the Z move starts after the configured coordinated delay, and the method then
            // waits until both have stopped or cxEvent is set. Within this branch callback is
            // null, so the finally block only rethrows a caught exception.
            if (callback == null)
            {
                Exception exToThrow = null;
                try
                {
                    // WaitOne(0) tests the cancellation event without blocking, so a move that was
                    // cancelled before it started is skipped.
                    if (rtDirector.AFM.HasOpticalFocus && !cxEvent.WaitOne(0))
                    {
                        if (!rtDirector.AFM.OpticalFocus.SetVelocity(rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax))
                            throw new Exception("Could not set optical focus stage velocity.");

                        if (!rtDirector.AFM.OpticalFocus.MoveAbsolute(opticalFocusPos))
                            throw new Exception("Could not move optical focus stage.");

                        // This wait is the delay between starting the focus move and starting the
                        // Z move; setting cxEvent ends it early.
                        cxEvent.WaitOne(rtDirector.AFM.StageConfig.OpticalFocus.CoordinatedMoveDelay);
                    }

                    // The Z move is issued even without an optical focus stage, as long as the
                    // operation has not been cancelled.
                    if (!cxEvent.WaitOne(0))
                    {
                        if (!rtDirector.AFM.Stage.SetVelocityZ(rtDirector.AFM.StageConfig.Z.SpeedMax))
                            throw new Exception("Unable to set Z-axis velocity."); 

                        if (!rtDirector.AFM.Stage.SetPositionZ(sampleZPos))
                            throw new Exception("Unable to move Z-axis motor.");
                    }

                    if (rtDirector.AFM.HasOpticalFocus)
                    {
                        // Each pass blocks for up to 50 ms; the loop ends as soon as cxEvent is
                        // set or the focus motor reports it is no longer moving.
                        while (!(cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) || !rtDirector.AFM.OpticalFocus.IsMoving()))
                            ;
                    }

                    // The Z stage is waited on after the focus stage, so the method returns only
                    // when both motors have stopped or the event is set.
                    while (!(cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) || !rtDirector.AFM.Stage.IsMovingZ()))
                        ;


                    // After a cancellation the motors may still be running from the commands
                    // above, so both are stopped explicitly.
                    if (cxEvent.WaitOne(0))
                    {
                        rtDirector.AFM.Stage.Stop();
                        rtDirector.AFM.OpticalFocus.Stop();
                    }
                }
                catch (Exception ex)
                {
                    exToThrow = ex;
                }
                finally
                {
                    if (callback != null)
                    {
                        callback(exToThrow);
                    }
                    else if (exToThrow != null)
                    {
                        // ExceptionDispatchInfo rethrows the original exception with its original
                        // stack trace instead of starting a new one at this line.
                        ExceptionDispatchInfo.Capture(exToThrow).Throw();
                    }
                }
            }
            else
            {
                // The queued item calls the synchronous branch (callback null), reports any
                // failure in a message box and then passes the exception, or null on success, to
                // the callback. The callback therefore runs on a thread-pool thread, and an
                // exception it throws is reported separately.
                bool created = ThreadPool.QueueUserWorkItem((_delegate) =>
                {
                    Exception exToThrow = null;
                    try
                    {
                        Approach(cxEvent, opticalFocusPos, sampleZPos, rtDirector, null);
                    }
                    catch (Exception ex)
                    {
                        exToThrow = ex;
                        Program.ShowErrorMessage(ex, "Engage Error");
                    }
                    finally
                    {
                        try
                        {
                            callback(exToThrow);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Engage Callback Error");
                        }
                    }
                });

                // QueueUserWorkItem returns false when the item could not be queued; in that case
                // the exception reaches the caller and the callback is not invoked.
                if (!created)
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
        /// <summary>
        /// Perform an engage operation, on a background thread when a callback is given.
        /// Will move the optical focus and sample-Z to the passed in positions before attempting engage
        /// </summary>
        protected static void Engage(EventWaitHandle cxEvent, double opticalFocusPos, double sampleZPos, DirectorOfRealtimeManagement rtDirector, Action<Exception> callback = null)
        {

            // Runs Approach and then the AFM engage in the calling thread; the engage is skipped
            // when cxEvent was set during the approach.
            if (callback == null)
            {
                Exception exToThrow = null;
                try
                {
                    // The callback is null in this branch, so Approach also runs in this thread
                    // and any failure it raises lands in the catch below.
                    AnalysisStudio.AFM.LoadTipControl.Approach(cxEvent, opticalFocusPos,sampleZPos,rtDirector,callback);


                    // exToThrow is assigned only in the catch block, so here it is still null and
                    // the test depends only on cancellation.
                    if (!cxEvent.WaitOne(0) && exToThrow == null)
                    {
                        // The same cancellation event goes to the AFM engage, so one Set stops
                        // either phase.
                        rtDirector.AFM.Engage(cxEvent, null);
                    }
                }
                catch (Exception ex)
                {
                    exToThrow = ex;
                }
                finally
                {
                    if (callback != null)
                    {
                        callback(exToThrow);
                    }
                    else if (exToThrow != null)
                    {
                        ExceptionDispatchInfo.Capture(exToThrow).Throw();
                    }
                }
            }
            else
            {
                // Same queuing pattern as in Approach: the synchronous branch runs in the pool
                // thread, errors are shown, and the callback receives the exception or null.
                bool created = ThreadPool.QueueUserWorkItem((_delegate) =>
                {
                    Exception exToThrow = null;
                    try
                    {
                        Engage(cxEvent, opticalFocusPos, sampleZPos, rtDirector, null);
                    }
                    catch (Exception ex)
                    {
                        exToThrow = ex;
                        Program.ShowErrorMessage(ex, "Engage Error");
                    }
                    finally
                    {
                        try
                        {
                            callback(exToThrow);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex, "Engage Callback Error");
                        }
                    }
                });

                // A failed queue throws to the caller without invoking the callback.
                if (!created)
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
        #endregion

        #region Meter Code
        /// <summary>
        /// Stops the move-to-tip thread (if it is running) and stops the Z-Stage and OpticalFocus motors.
        /// </summary>
        protected void StopSampleFocus()
        {
            // The cancel event is set before the motors are stopped, so a running work item sees
            // it and issues no further move commands. The wait gives the work item up to 0.5 s to
            // finish; after that the method returns even if it is still running. The event stays
            // set until the next down or up move resets it.
            moveThreadCxEvent.Set();
            rtDirector.AFM.Stage.StopZ();
            rtDirector.AFM.OpticalFocus.Stop();
            moveThreadCompleteEvent.WaitOne(TimeSpan.FromSeconds(0.5));
        }

        /// <summary>
        /// Moves the Z-Stage down. If the OpticalFocus stage is not at the tip focus position + LoadSampleMaxFocusDelta, 
        /// moves the stage to that position first.
        /// </summary>
        /// <param name="speed">The speed to use for the move-to-tip and Z-Stage move.</param>
        protected void MoveSampleFocusDown(double speed)
        {
            // Only the magnitude is kept; the direction comes from the sign passed to each move
            // call below.
            speed = Math.Abs(speed);
            double delta = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileEngage>.Config.LoadSampleMaxFocusDelta, Prefix.Micro, Prefix.None);
            // The target is the saved tip position plus the configured delta; for example, a tip
            // position of 1000 and a converted delta of 200 give 1200, and a focus already at 1250
            // skips straight to the Z move.
            double targetPos = lastKnownOpticsTipPos + delta;

            // If the optical focus is at least at the tip, no need to wait.
            if (rtDirector.AFM.OpticalFocus.GetPosition() >= targetPos)
            {
                // The Z stage moves in the negative direction at the requested speed until a Stop
                // is sent.
                rtDirector.AFM.Stage.MoveDirectionZ(-speed);
                SampleFocusMovedSample = true;
            }
            else
            {
                // Move the optical focus up to our desired position.
                rtDirector.AFM.OpticalFocus.SetVelocity(speed);
                rtDirector.AFM.OpticalFocus.MoveAbsolute((targetPos));

                // Cleared because the Z stage has not moved yet; the work item sets it again once
                // it starts the Z move.
                SampleFocusMovedSample = false;

                // A signaled completion event means no work item is running; if one is still
                // running, none is queued and only the new focus target takes effect.
                if (moveThreadCompleteEvent.WaitOne(0))
                {
                    // Both events are reset before queuing: the completion event so
                    // StopSampleFocus can wait on this item, and the cancel event so a previous
                    // stop does not end the new loop at once.
                    moveThreadCompleteEvent.Reset();
                    moveThreadCxEvent.Reset();

                    // We're waiting now for min focus delta, so move the Z stage lower as we wait.
                    // The 'moveThreadCxEvent' will be set to stop this thread in the event of a stop call
                    // from the user.
                    bool created = ThreadPool.QueueUserWorkItem(((_delegate) =>
                    {
                        try
                        {

                            // Thread.Yield keeps this a polling loop that gives up the processor
                            // between status checks rather than sleeping a fixed time.
                            while (!moveThreadCxEvent.WaitOne(0))
                            {
                                Thread.Yield();

                                // Cancellation is checked again right before the Z move so a stop
                                // that arrived while polling is not followed by a new move.
                                if (!rtDirector.AFM.OpticalFocus.IsMoving() && !moveThreadCxEvent.WaitOne(0))
                                {
                                    rtDirector.AFM.Stage.MoveDirectionZ(-speed);

                                    // if we waited to see if moveThreadCxEvent was set, we might not have
                                    // seen the stage actually starting to move.
                                    if (moveThreadCxEvent.WaitOne(0))
                                    {
                                        rtDirector.AFM.Stage.StopZ();
                                    }

                                    SampleFocusMovedSample = true;
                                    // The cancel event also serves as the loop's exit signal, so
                                    // setting it here ends the loop after one successful Z start.
                                    moveThreadCxEvent.Set();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Each motor is stopped in its own try so a failure to stop one does
                            // not skip the other; the original error is shown first, followed by
                            // any stop errors.
                            Exception zStageEx = null;
                            Exception opticalFocusEx = null;
                            try
                            {
                                rtDirector.AFM.Stage.StopZ();
                            }
                            catch (Exception zex)
                            {
                                zStageEx = zex;
                            }
                            try
                            {
                                rtDirector.AFM.OpticalFocus.Stop();
                            }
                            catch (Exception optex)
                            {
                                opticalFocusEx = optex;
                            }

                            Program.ShowErrorMessage(ex, "Error");

                            if (zStageEx != null)
                            {
                                Program.ShowErrorMessage(zStageEx, "Z-Stage Error");
                            }
                            if (opticalFocusEx != null)
                            {
                                Program.ShowErrorMessage(opticalFocusEx, "Optical Focus Error");
                            }

                        }
                        finally
                        {
                            // Setting the completion event in finally lets later moves queue a new
                            // work item and releases the wait in StopSampleFocus, whether the loop
                            // ended normally or by an exception.
                            moveThreadCompleteEvent.Set();
                        }
                    }));
                    if (!created)
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
        }
        /// <summary>
        /// If the last down move lowered the Z-Stage, raises the Z-Stage by the focus delta and then
        /// moves the optical focus up; otherwise just moves the optical focus up.
        /// </summary>
        /// <param name="speed">The speed to set for the Z-Stage and optical focus.</param>
        protected void MoveSampleFocusUp(double speed)
        {
            // The sign is removed for the same reason as in MoveSampleFocusDown: direction comes
            // from the calls below.
            speed = Math.Abs(speed);
            // if we were doing down-during-up focus, just move the optical focus up.
            if (SampleFocusMovedSample)
            {
                double delta = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileEngage>.Config.LoadSampleMaxFocusDelta, Prefix.Micro, Prefix.None);

                rtDirector.AFM.Stage.SetVelocityZ(speed);
                // The Z stage goes back up by the absolute configured delta, the opposite
                // direction to the negative-speed Z move started by MoveSampleFocusDown.
                rtDirector.AFM.Stage.MoveRelativeZ(Math.Abs(delta));

                // As in MoveSampleFocusDown, a work item is queued only when none is running;
                // otherwise the relative Z move is issued but no focus move follows it.
                if (moveThreadCompleteEvent.WaitOne(0))
                {
                    moveThreadCompleteEvent.Reset();
                    moveThreadCxEvent.Reset();

                    // Wait for the Z stage move to finish, then move the optical focus.
                    bool created = ThreadPool.QueueUserWorkItem(((_delegate) =>
                    {
                        try
                        {
                            while (!moveThreadCxEvent.WaitOne(0))
                            {
                                Thread.Yield();


                                // The loop exits when the Z stage stops or when a cancellation
                                // arrives.
                                if (!rtDirector.AFM.Stage.IsMovingZ())
                                {
                                    break;
                                }
                            }

                            // A stop during the Z raise leaves the cancel event set, so the focus
                            // move is skipped.
                            if (!moveThreadCxEvent.WaitOne(0))
                            {
                                SampleFocusMovedSample = false;
                                // The flag is cleared before the focus move, so the next up
                                // command moves only the optical focus; negative velocity is the
                                // same direction MoveFocus uses for the Up actions.
                                rtDirector.AFM.OpticalFocus.MoveVelocity(-speed);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Cleanup mirrors the down work item: each motor is stopped in its own
                            // try, and every error collected is shown.
                            Exception zStageEx = null;
                            Exception opticalFocusEx = null;
                            try
                            {
                                rtDirector.AFM.Stage.StopZ();
                            }
                            catch (Exception zex)
                            {
                                zStageEx = zex;
                            }
                            try
                            {
                                rtDirector.AFM.OpticalFocus.Stop();
                            }
                            catch (Exception optex)
                            {
                                opticalFocusEx = optex;
                            }

                            Program.ShowErrorMessage(ex, "Error");

                            if (zStageEx != null)
                            {
                                Program.ShowErrorMessage(zStageEx, "Z-Stage Error");
                            }
                            if (opticalFocusEx != null)
                            {
                                Program.ShowErrorMessage(opticalFocusEx, "Optical Focus Error");
                            }
                        }
                        finally
                        {
                            // Released in finally for the same reason as in the down work item.
                            moveThreadCompleteEvent.Set();
                        }
                    }));
                    if (!created)
                    {
                        throw new Exception("Insufficient system resources.");
                    }
                }
            }
            // Else just move the focus normally.
            else
            {
                // With no earlier Z lowering, up is a plain optical focus move at negative
                // velocity.
                rtDirector.AFM.OpticalFocus.MoveVelocity(-speed);
            }
        }


        /// <summary>
        /// Starts up the thread that updates various position/velocity readouts on timed intervals
        /// </summary>
        protected void StartMeterThread()
        {
            // Each call creates a new thread. The 0.25 s wait on cxMeterEvent is both the polling
            // interval and the exit test, so StopMeterThread ends the loop within one interval.
            // cxMeterEvent is not reset here, so once StopMeterThread has set it, any thread
            // started later ends at its first wait.
            meterThread = new System.Threading.Thread(new ParameterizedThreadStart((_delegate) =>
            {
                try
                {
                    // One DataValue, initialized from a μm string with the range -50000 to 50000
                    // and one significant digit, is reused for every readout.
                    DataValue meterval = new DataValue("0.0 μm", -50000, 50000);
                    meterval.SignificantDigits = 1;

                    while (!(cxMeterEvent.WaitOne(TimeSpan.FromSeconds(0.25))))
                    {
                        // The director and its AFM are checked on every pass, so the loop keeps
                        // running and only skips updates while either is null.
                        if (rtDirector != null && rtDirector.AFM != null)
                        {
                            // Focus readout
                            if (rtDirector.AFM.OpticalFocus != null)
                            {
                                // Positions are scaled by 1e-6 before assignment, so meterval
                                // holds the value in base units and formats it in the μm unit it
                                // was created with.
                                meterval.Value = rtDirector.AFM.OpticalFocus.GetPosition() * 1.0e-6;  // microns to meters
                                var s = meterval.String;
                                // The same text goes to two labels so the focus position is shown
                                // in both places.
                                SetContent(labelFocusPos, s);
                                SetContent(labelFocusPos2, s);
                            }

                            // Sample XY readouts
                            meterval.Value = rtDirector.AFM.StagePosition.x * 1.0e-6;  // microns to meters
                            SetContent(labelSampleX, meterval.String);
                            meterval.Value = rtDirector.AFM.StagePosition.y * 1.0e-6;  // microns to meters
                            SetContent(labelSampleY, meterval.String);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the meter thread after the error is shown; the readouts
                    // then stop updating.
                    Program.ShowErrorMessage(ex, "Meter Error");
                }
            }));

            meterThread.Start();
        }

        /// <summary>
        /// Shuts down the thread that reads out positions.
        /// </summary>
        protected void StopMeterThread()
        {
            // Stop the meter thread
            if (meterThread != null)
            {
                // Only signals the thread; it does not wait for it to exit, and meterThread keeps
                // its reference.
                cxMeterEvent.Set();
            }
        }

        #endregion

        #region User Control Events

        /// <summary>
        /// Set text in the given label. This is thread safe
        /// </summary>
        /// <param name="obj">reference to label object</param>
        /// <param name="content">text to place in label</param>
        private void SetContent(Label obj, string content)
        {
            // CheckAccess compares the thread ID of the calling thread
            // to the thread ID of the label's dispatcher.
            if (obj.Dispatcher.CheckAccess())
            {
                // Already on the label's thread, so the content can be assigned directly.
                obj.Content = content;
            }
            else
            {
                // Invoke waits until the UI thread has applied the text, so the meter thread's
                // next poll starts only after the previous labels are updated.
                obj.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => obj.Content = content));
            }
        }

        // Async button task cancellation support.
        protected System.Threading.ManualResetEvent moveThreadCompleteEvent = new System.Threading.ManualResetEvent(true);
        /// <summary>
        /// The work items of the sample focus moves treat this as both cancel and loop-exit signal;
        /// it starts unsignaled and each new work item resets it. moveThreadCompleteEvent, declared
        /// above, starts signaled to mean that no work item is running.
        /// </summary>
        protected System.Threading.ManualResetEvent moveThreadCxEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// True when the last down command on the sample focus page actually moved the Z stage;
        /// MoveSampleFocusUp reads it to decide whether to raise Z first. It is written by both the
        /// UI thread and the work items.
        /// </summary>
        protected bool SampleFocusMovedSample;

        /// <summary>
        /// Custom control is being loaded
        /// </summary>
        /// <remarks>Starts the meter thread</remarks>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Start the meter thread
            StartMeterThread();
        }

        /// <summary>
        /// Custom control is being closed
        /// </summary>
        /// <remarks>Stops the meter thread</remarks>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stop the meter & update thread
            StopMeterThread();
        }

           // Private stuff
        private ManualResetEvent cxMeterEvent = new ManualResetEvent(false);
        /// <summary>
        /// Null until StartMeterThread runs; StopMeterThread uses this to tell whether a thread was
        /// ever started.
        /// </summary>
        private Thread meterThread = null;

        /// <summary>
        /// Chosen by the zoom buttons and mapped to VideoCtrl.IsZoomed in SetCameraZoom.
        /// </summary>
        enum CameraZoom
        {
            In,
            Out,
        };

        /// <summary>
        /// The Up actions move the optical focus with negative velocity and the Down actions with
        /// positive velocity; the Fast variants use the configured maximum speed and the others the
        /// minimum.
        /// </summary>
        enum FocusAction
        {
            Stop,
            UpFast,
            Up,
            Down,
            DownFast,
        };

        /// <summary>
        /// Shared by the tip head stage, the sample XY stage and the sample Z stop; Up and Right
        /// are positive directions, Down and Left negative.
        /// </summary>
        enum StageAction
        {
            Stop,
            Up,
            Down,
            Left,
            Right,
        };

        /// <summary>
        /// The focus position at which the tip is sharp; it is updated on every focus Stop outside
        /// the sample focus page, saved as TipPos, and used as the base for the down target and the
        /// engage calculation.
        /// </summary>
        double lastKnownOpticsTipPos = 0;
        /// <summary>
        /// Recorded when the engage page is entered, after the Z stage has come to rest.
        /// </summary>
        double lastKnownSampleZPos = 0;
        /// <summary>
        /// Optical focus position with the sample in focus, recorded on entering the engage page,
        /// used against the tip position to derive the Z target.
        /// </summary>
        double lastKnownSampleFocusPos = 0;
        /// <summary>
        /// Set by any manual focus move outside the sample focus page, and required before the
        /// close prompt offers to save the tip position.
        /// </summary>
        bool enableTipPosNagDialog = false;



        /// <summary>
        /// Set by Finish or by a successful approach or engage, so closing after those does not
        /// prompt about the tip position.
        /// </summary>
        bool wizardFinished = false;
        bool isTipReflectionFocus = false;

        /// <summary>
        /// Asks the user whether to save the Optical Focus position when the window is closed
        /// before the wizard has finished.
        /// </summary>
        private void Window_Closing(object sender, EventArgs e)
        {
            // The prompt is skipped once the wizard has finished, because Finish has already saved
            // the registry state.
            if (!wizardFinished)
                CheckSaveTipPos();
        }


        private void CheckSaveTipPos()
        {
            // The prompt needs an optical focus stage, a manual focus move since opening, and a
            // position that differs exactly from the saved one; any floating-point difference
            // counts as a change.
            if (rtDirector.AFM.HasOpticalFocus)
            {
                if (enableTipPosNagDialog && TipFocusPos != lastKnownOpticsTipPos)
                {
                    var result = Lorvovia.Utilities.MessageBox.WPF.ShowMessage(this, "Do you want to save the current Tip-Focus position?", "Tip-Focus Changed", MessageBoxButton.YesNo, MessageBoxImage.Question);
                    switch (result)
                    {
                        case MessageBoxResult.Yes:
                            // Yes saves only the tip position; the other answers leave the
                            // registry as it was.
                            SaveTipPos();
                            break;
                        case MessageBoxResult.No:
                            break;
                        case MessageBoxResult.Cancel:
                            break;
                    }
                }
            }
        }
        private void radioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Events raised before the window is loaded are ignored, so the radio button
            // assignment made by the IsTipReflectionFocus setter during RegistryRestoreState does
            // not feed back into the setter.
            if (!this.IsLoaded)
                return;
            
            // IsChecked is a nullable bool, so comparing with true maps both false and null to
            // sample focus mode.
            IsTipReflectionFocus = (true == rbTipReflectMode.IsChecked);
        }
        private bool IsTipReflectionFocus
        {
            get
            {
                return isTipReflectionFocus;
            }
            set
            {
                // The radio button is set before the early exit, so it matches the value even when
                // nothing else changes; when the restored value is false, matching the field's
                // initial false, the page image and texts are left as they were.
                rbTipReflectMode.IsChecked = value;
				// early exit
				if (isTipReflectionFocus == value)
					return;
				
				isTipReflectionFocus = value;
                // Reflection mode swaps the sample focus page's image, title, description and
                // group header; the mode also halves the focus-difference term in the engage and
                // approach calculations.
                if (value)
                {
                    // The pack URI loads the image from the application's embedded resources.
                    BitmapImage src = new BitmapImage(new Uri("pack://application:,,,/AnalysisStudio;component/Resources/FocusReflection.png"));
                    imageFocusSample.Source = src;
                    pageFocusSample.Title = "Focus on Tip Reflection";
                    pageFocusSample.Description = "Use the controls to bring the image of the tip's reflection in the sample into focus. Click 'Next' when you are done.";
                    groupBoxFocus2.Header = "Focus on Reflection";
                }
                else
                {
                    BitmapImage src = new BitmapImage(new Uri("pack://application:,,,/AnalysisStudio;component/Resources/FocusSample.png"));
                    imageFocusSample.Source = src;
                    pageFocusSample.Title = "Focus on Sample";
                    pageFocusSample.Description = "Use the controls to bring the sample surface into focus. Click 'Next' when you are done.";
                    groupBoxFocus2.Header = "Focus on Sample";
                }
            }
        }

        /// <summary>
        /// Moves the optical focus stage toward the tip. This is the first step of a tip-load 'wizard' dialog.
        /// </summary>
        private void pageFocusTip_Enter(object sender, RoutedEventArgs e)
        {
            // Entering the first page drives the optical focus to the saved tip position at
            // maximum speed, and reruns camera setup so the zoom buttons reflect VideoCtrl, which
            // was still null during the constructor's setup.
            MoveToFocusPosition(lastKnownOpticsTipPos);
            SetupCameraControls();
        }

        private void pageFocusSample_Enter(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Performs bookkeeping on the Z-Stage focus with respect to the sample as we are being led to this page
        /// of the dialog wizard.
        /// </summary>
        private void pageEngage_Enter(object sender, RoutedEventArgs e)
        {
            // Both reads block the UI thread, polling every 50 ms until the motor stops, so the
            // stored positions are taken at rest; these are the values the engage and approach
            // buttons use.
            lastKnownSampleZPos = GetSampleZPosition();
            lastKnownSampleFocusPos = GetFocusPosition();
        }

        private void Wizard_PageChanged(object sender, RoutedEventArgs e)
        {
        }

        private void Wizard_Next(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
        {
           
        }

        private void Wizard_Previous(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
        {
			
		}

        /// <summary>
        /// Saves all registry settings and moves the Optical Focus stage to its last known position.
        /// Sets WizFinished to true to avoid triggering the 'Save check' dialog during closing.
        /// </summary>
        private void Wizard_Finish(object sender, RoutedEventArgs e)
        {
            // The state is saved and wizardFinished set before the focus move, so closing does not
            // prompt even while the focus is still moving.
            RegistrySaveState();

            wizardFinished = true;

            if (rtDirector.AFM.HasOpticalFocus)
            {
                rtDirector.AFM.OpticalFocus.SetVelocity(rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax);
                // The focus returns to the tip position at maximum speed; the move is only started
                // here, not waited on.
                rtDirector.AFM.OpticalFocus.MoveAbsolute(lastKnownOpticsTipPos);
            }
        }

        private void Wizard_Cancel(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region Tip Methods

        enum TipVelocityMode
        {
            Fast,
            Slow
        };
        TipVelocityMode tipSpeedMode = TipVelocityMode.Fast;
        double tipSpeedMin;
        double tipSpeedMax;

        /// <summary>
        /// Sets up controls for how fast the tip moves. This is usually used for calibration.
        /// </summary>
        private void SetupTipControls()
        {
            try
            {
                // The tip speed range depends on which head axes exist: one axis uses its own
                // limits, and two axes use the range both support; for example, X 1 to 100 and Y 2
                // to 80 give 2 to 80.
                var stageConfig = rtDirector.AFM.StageConfig;

                // With no head axis both limits stay 0, and the tip group is hidden below.
                var min = 0d;
                var max = 0d;
                if (stageConfig.HasHeadX && !stageConfig.HasHeadY)
                {
                    min = stageConfig.HeadX.SpeedMin;
                    max = stageConfig.HeadX.SpeedMax;
                }
                else if (!stageConfig.HasHeadX && stageConfig.HasHeadY)
                {
                    min = stageConfig.HeadY.SpeedMin;
                    max = stageConfig.HeadY.SpeedMax;
                }
                else if (stageConfig.HasHeadX && stageConfig.HasHeadY)
                {
                    min = Math.Max(stageConfig.HeadX.SpeedMin, stageConfig.HeadY.SpeedMin);
                    max = Math.Min(stageConfig.HeadX.SpeedMax, stageConfig.HeadY.SpeedMax);
                }

                // The limits are stored after conversion from no prefix to micro, and
                // TipVelocityMicrons converts back before any motor call.
                tipSpeedMin = DataValue.Convert(min, Prefix.None, Prefix.Micro);
                tipSpeedMax = DataValue.Convert(max, Prefix.None, Prefix.Micro);

                SetTipVelocity(TipVelocityMode.Fast);
                btnTipXLeft.IsEnabled = btnTipXRight.IsEnabled = stageConfig.HasHeadX;
                btnTipYUp.IsEnabled = btnTipYDown.IsEnabled = stageConfig.HasHeadY;
                // Hidden rather than Collapsed, so the group keeps its space in the layout.
                groupBoxTip.Visibility = (stageConfig.HasHeadX || stageConfig.HasHeadY) ? Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Invalid Tip-Stage Configuration");
                // A configuration error leaves the group visible but disabled, so the tip buttons
                // cannot start moves.
                groupBoxTip.IsEnabled = false;
            }
        }
        /// <summary>
        /// Sets the tip velocity slow or fast
        /// </summary>
        /// <param name="velocityMode">one of two velocity settings: Fast, Slow</param>
        private void SetTipVelocity(TipVelocityMode velocityMode)
        {
            tipSpeedMode = velocityMode;

            // Both toggle buttons are set on each call so exactly one is checked after a click.
            buttonTipSlow.IsChecked = (TipVelocityMode.Slow == velocityMode);
            buttonTipFast.IsChecked = (velocityMode == TipVelocityMode.Fast);


            // The DataValue is built only to format the label; its initial text is replaced by the
            // Value assignment, and the time denominator makes it read as a speed.
            DataValue val = new DataValue("50 um/s", tipSpeedMin, tipSpeedMax);
            DataUnit units = new DataUnit(Metric.Time, Prefix.None);
            val.SignificantDigits = 0;
            val.DenomUnits = units;
            // TipVelocityMicrons returns the speed converted from micro to no prefix, so it is
            // converted back here for display.
            val.Value = DataValue.Convert(TipVelocityMicrons, Prefix.None, Prefix.Micro);

            labelTipSpeed.Content = val.String;
        }

        /// <summary>
        /// Gets tip velocity
        /// </summary>
        /// <returns>velocity in microns</returns>
        private double TipVelocityMicrons
        {
            get
            {
                // Fast uses the maximum; Slow uses one fifth of it but not less than the minimum,
                // so with 2 to 80 Slow is 16, and with 20 to 80 it is 20.
                double velocityValue = 0;
                switch (tipSpeedMode)
                {
                    case TipVelocityMode.Fast:
                        velocityValue = tipSpeedMax;
                        break;
                    case TipVelocityMode.Slow:
                        velocityValue = Math.Max(tipSpeedMin, tipSpeedMax / 5);
                        break;
                }
                // Converted from micro to no prefix, the form the head stage move calls receive.
                return DataValue.Convert(velocityValue, Prefix.Micro, Prefix.None);
            }
        }

        /// <summary>
        /// Mouse went down on the 'Move Y Up' button for the tip
        /// </summary>
        private void btnTipYUp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The move continues until the button loses mouse capture, whose handler sends Stop.
            MoveTip(StageAction.Up);
        }

        /// <summary>
        /// Lost focus from the 'Move Y Up' button the tip; move has stopped
        /// </summary>
        private void btnTipYUp_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveTip(StageAction.Stop);
        }

        /// <summary>
        /// Mouse went down on the 'Move Y Down' button for the tip
        /// </summary>
        private void btnTipYDown_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveTip(StageAction.Down);
        }

        /// <summary>
        /// Lost focus from the 'Move Y Down' button the tip; move has stopped
        /// </summary>
        private void btnTipYDown_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveTip(StageAction.Stop);
        }

        /// <summary>
        /// Mouse went down on the 'Move X Left' button for the tip
        /// </summary>
        private void btnTipXLeft_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveTip(StageAction.Left);
        }

        /// <summary>
        /// Lost focus from the 'Move X Left' button the tip; move has stopped
        /// </summary>
        private void btnTipXLeft_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveTip(StageAction.Stop);
        }

        /// <summary>
        /// Mouse went down on the 'Move X Right' button for the tip
        /// </summary>
        private void btnTipXRight_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveTip(StageAction.Right);
        }

        /// <summary>
        /// Lost focus from the 'Move X Right' button the tip; move has stopped
        /// </summary>
        private void btnTipXRight_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveTip(StageAction.Stop);
        }

        /// <summary>
        /// Sets the tip velocity to slow.
        /// </summary>
        private void buttonTipSlow_Click(object sender, RoutedEventArgs e)
        {
            SetTipVelocity(TipVelocityMode.Slow);
        }

        /// <summary>
        /// Sets the tip velocity to fast.
        /// </summary>
        private void buttonTipFast_Click(object sender, RoutedEventArgs e)
        {
            SetTipVelocity(TipVelocityMode.Fast);
        }

        /// <summary>
        /// Moves the tip by the given action
        /// </summary>
        /// <param name="action">Stop, Up, Down, Left, or Right</param>
        private void MoveTip(StageAction action)
        {
            // Without a head stage every action, including Stop, does nothing; the velocity is
            // read even for Stop, where it is unused.
            if (rtDirector.AFM.HasHeadStage)
            {
                double velocity = TipVelocityMicrons;
                switch (action)
                {
                    case StageAction.Stop:
                        rtDirector.AFM.HeadStage.Stop();
                        // BeginInvoke queues the position save so this handler returns first, but
                        // the queued wait still runs on the UI thread, sleeping in 10 ms steps
                        // until X and then Y have stopped.
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            while (rtDirector.AFM.HeadStage.IsMovingX())
                                Thread.Sleep(TimeSpan.FromMilliseconds(10));
                            double xPos = rtDirector.AFM.HeadStage.GetPositionX();

                            while (rtDirector.AFM.HeadStage.IsMovingY())
                                Thread.Sleep(TimeSpan.FromMilliseconds(10));
                            double yPos = rtDirector.AFM.HeadStage.GetPositionY();

                            // The final head position is written to a separate TipStage subkey,
                            // not the wizard's LoadTipWizard subkey.
                            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Program.RegKeyString + "\\TipStage"))
                            {
                                Program.RegSet(key, "XPos", xPos);
                                Program.RegSet(key, "YPos", yPos);
                            }
                        }));
                        break;
                    case StageAction.Up:
                        rtDirector.AFM.HeadStage.MoveDirectionY(velocity);
                        break;
                    case StageAction.Down:
                        rtDirector.AFM.HeadStage.MoveDirectionY(-velocity);
                        break;
                    case StageAction.Left:
                        rtDirector.AFM.HeadStage.MoveDirectionX(-velocity);
                        break;
                    case StageAction.Right:
                        rtDirector.AFM.HeadStage.MoveDirectionX(velocity);
                        break;
                }
            }
        }
        #endregion

        #region Camera Zoom

        /// <summary>
        /// Sets up controls for how the camera is to be zoomed and for the sample illumination.
        /// </summary>
        private void SetupCameraControls()
        {
            // Zoom
            CameraZoom zoom = CameraZoom.Out;
            // Without a video control the zoom buttons show Out.
            if (VideoCtrl != null)
            {
                zoom = VideoCtrl.IsZoomed ? CameraZoom.In : CameraZoom.Out;
            }
            SetCameraZoom(zoom);

            // Sample illumination
            bool bIllumEnabled = false;
            try
            {
                // Illumination controls are shown only when a digital relay has the sample
                // illumination function and the main form provides an AFM control panel; the
                // current panel state is mirrored into the buttons.
                if (DigitalRelay.HasFunction(Lorvovia.Config.DigitalRelayFunction.SampleIllumination))
                {

                    ControlPanelAFM controlPanel = Program.TheMainForm.GetAFMControls();
                    if (null != controlPanel)
                    {
                        SetSampleIllum(controlPanel.SampleIllumination);
                        bIllumEnabled = true;
                    }
                }
            }
            catch
            {
                // Any exception while checking the relay or panel is treated as no illumination
                // support, which hides the buttons below.
                bIllumEnabled = false;
            }

            // Both on/off pairs are hidden, because the illumination buttons appear in two places
            // in the wizard.
            if (!bIllumEnabled)
            {
                buttonSampleIllumOn.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOff.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOn2.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOff2.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Sets the camera zoom to be in (Zoom) or out (No zoom)
        /// </summary>
        private void SetCameraZoom(CameraZoom zoom)
        {
            // Both zoom button pairs are kept in step so each page shows the same state.
            buttonZoomIn.IsChecked = (zoom == CameraZoom.In);
            buttonZoomOut.IsChecked = (CameraZoom.Out == zoom);
            buttonZoomIn2.IsChecked = (zoom == CameraZoom.In);
            buttonZoomOut2.IsChecked = (CameraZoom.Out == zoom);

            // The zoom value is passed as the delegate's argument, and BeginInvoke returns without
            // waiting for the video control to apply it.
            if (VideoCtrl != null)
            {
                // Required for dx calls, but 'begininvoke' to avoid hang
                VideoCtrl.BeginInvoke(new Action<CameraZoom>(zm =>
                {
                    VideoCtrl.IsZoomed = (zm == CameraZoom.In);
                }), zoom);
            }
        }

        private void SetSampleIllum(bool bOn)
        {
            // Only the button that reverses the current state is visible: with illumination on,
            // the Off buttons show and the On buttons collapse.
            if (bOn)
            {
                buttonSampleIllumOn.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOff.Visibility = System.Windows.Visibility.Visible;
                buttonSampleIllumOn2.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOff2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                buttonSampleIllumOff.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOn.Visibility = System.Windows.Visibility.Visible;
                buttonSampleIllumOff2.Visibility = System.Windows.Visibility.Collapsed;
                buttonSampleIllumOn2.Visibility = System.Windows.Visibility.Visible;
            }

            // set in main form GUI
            ControlPanelAFM controlPanel = Program.TheMainForm.GetAFMControls();
            // The state is pushed to the main form's control panel, which SetupCameraControls
            // reads the next time it runs.
            if (null != controlPanel)
            {
                controlPanel.SampleIllumination = bOn;
            }
        }

        /// <summary>
        /// Mouse down on the 'Zoom in' button.
        /// </summary>
        private void buttonZoomIn_Click(object sender, RoutedEventArgs e)
        {
            SetCameraZoom(CameraZoom.In);
        }

        /// <summary>
        /// Mouse up on the 'Zoom out' button.
        /// </summary>
        private void buttonZoomOut_Click(object sender, RoutedEventArgs e)
        {
            SetCameraZoom(CameraZoom.Out);
        }

        private void buttonCameraAdjust_Click(object sender, RoutedEventArgs e)
        {
            // Opens the video control's properties dialog; this handler has no null check on
            // VideoCtrl.
            VideoCtrl.DoPropertiesDialog(false);
        }

        private void buttonSaveImage_Click(object sender, RoutedEventArgs e)
        {
            // Opens the video control's image capture dialog.
            VideoCtrl.DoCaptureImageDialog();
        }

        private void buttonSampleIllumOn_Click(object sender, RoutedEventArgs e)
        {
            SetSampleIllum(true);
        }

        private void buttonSampleIllumOff_Click(object sender, RoutedEventArgs e)
        {
            SetSampleIllum(false);
        }
        #endregion

        #region Focus Methods
        private void SetupFocusControls()
        {
           
        }

        /// <summary>
        /// Fast moves up.
        /// </summary>
        private void btnFocusUpFast_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The move continues until the button loses mouse capture or the mouse is released,
            // and both of those handlers send Stop.
            MoveFocus(FocusAction.UpFast);
        }
        /// <summary>
        /// Stops the fast move up.
        /// </summary>
        private void btnFocusUpFast_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveFocus(FocusAction.Stop);
        }
        /// <summary>
        /// Stops the fast move up.
        /// </summary>
        private void btnFocusUpFast_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release can raise both this and LostMouseCapture, sending Stop twice; on the
            // sample focus page each Stop sets the cancel event again and waits up to 0.5 s.
            MoveFocus(FocusAction.Stop);
        }
        /// <summary>
        /// Slow moves up.
        /// </summary>
        private void btnFocusUp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveFocus(FocusAction.Up);
        }
        /// <summary>
        /// Stops the slow move up.
        /// </summary>
        private void btnFocusUp_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveFocus(FocusAction.Stop);
        }

        /// <summary>
        /// Slow moves down.
        /// </summary>
        private void btnFocusDown_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveFocus(FocusAction.Down);
        }
        /// <summary>
        /// Stops the slow move down.
        /// </summary>
        private void btnFocusDown_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveFocus(FocusAction.Stop);
        }

        /// <summary>
        /// Fast moves down.
        /// </summary>
        private void btnFocusDownFast_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveFocus(FocusAction.DownFast);
        }
        /// <summary>
        /// Stops the fast move down.
        /// </summary>
        private void btnFocusDownFast_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveFocus(FocusAction.Stop);
        }
        #endregion //Focus Methods

        #region Sample Focus Methods
        /// <summary>
        /// Moves the optical focus or Z-Stage depending on context.
        /// </summary>
        /// <param name="action"></param>
        private void MoveFocus(FocusAction action)
        {
            // Without an optical focus stage none of the focus buttons have any effect, on any
            // page.
            if (rtDirector.AFM.HasOpticalFocus)
            {
                double velocity = 0;
                // The sample focus page routes through the coordinated focus/Z moves; the Z stage
                // there also runs at the optical focus speed limits.
                if (pageFocusSample == TheWiz.CurrentPage) // on sample focus page, focus z-stage
                {
                    switch (action)
                    {
                        case FocusAction.Stop:
                            StopSampleFocus();
                            break;
                        case FocusAction.UpFast:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                            MoveSampleFocusUp(velocity);
                            break;
                        case FocusAction.Up:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                            MoveSampleFocusUp(velocity);
                            break;
                        case FocusAction.Down:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                            MoveSampleFocusDown(velocity);
                            break;
                        case FocusAction.DownFast:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                            MoveSampleFocusDown(velocity);
                            break;
                    }
                }
                else  // for all other page use Optical focus normally (MoveFocus), move-to-tip methods won't be used.
                {
                    switch (action)
                    {
                        case FocusAction.Stop:
                            rtDirector.AFM.OpticalFocus.Stop();
                            // A Stop on any page other than the sample focus page, the engage page
                            // included, records the position as the tip focus position;
                            // GetFocusPosition blocks the UI thread until the motor has stopped.
                            lastKnownOpticsTipPos = GetFocusPosition();
                            break;
                        case FocusAction.UpFast:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(-velocity);
                            // Any manual move here arms the close prompt in CheckSaveTipPos.
                            enableTipPosNagDialog = true;
                            break;
                        case FocusAction.Up:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(-velocity);
                            enableTipPosNagDialog = true;
                            break;
                        case FocusAction.Down:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(velocity);
                            enableTipPosNagDialog = true;
                            break;
                        case FocusAction.DownFast:
                            velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                            rtDirector.AFM.OpticalFocus.MoveVelocity(velocity);
                            enableTipPosNagDialog = true;
                            break;
                    }
                }
            }
        }

        private void MoveToFocusPosition(double pos)
        {
            if (rtDirector.AFM.HasOpticalFocus)
            {
                // The absolute move is started at maximum speed and not waited on.
                double velocity = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                rtDirector.AFM.OpticalFocus.SetVelocity(velocity);
                rtDirector.AFM.OpticalFocus.MoveAbsolute(pos);
            }
        }

        private double GetFocusPosition()
        {
            // Blocks the calling thread, polling every 50 ms, so the returned position is read
            // only after the motor has stopped.
            while (rtDirector.AFM.OpticalFocus.IsMoving())
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(50));
            }
            return rtDirector.AFM.OpticalFocus.GetPosition();
        }
        #endregion //Sample Focus and Optical Focus Methods

        #region Sample Z
        /// <summary>
        /// Nothing to set up for the sample Z controls.
        /// </summary>
        private void SetupSampleZControls()
        {
        }

        /// <summary>
        /// Moves sample Z. We only support stopping currently.
        /// </summary>
        /// <param name="action">Currently only supports Stop</param>
        private void MoveSampleZ(StageAction action)
        {
            // Only Stop is handled; any other action throws NotSupportedException, and
            // StopAllMotors passes only Stop.
            if (rtDirector.AFM.HasStage)
            {
                switch (action)
                {
                    case StageAction.Stop:
                        rtDirector.AFM.Stage.StopZ();
                        break;
                    default:
                        throw new NotSupportedException(string.Format("MoveSampleZ | {0}", action));
                }
            }
        }

        private double GetSampleZPosition()
        {
            // Returns 0 when there is no stage; otherwise it waits, polling every 50 ms, for Z to
            // stop before reading it.
            if (rtDirector.AFM.Stage != null)
            {
                while (rtDirector.AFM.Stage.IsMovingZ())
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(50));
                }
                return rtDirector.AFM.Stage.GetPositionZ();
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region Sample XY
        enum XYVelocityMode
        {
            Slow,
            Medium,
            Fast
        };
        XYVelocityMode xySpeedMode = XYVelocityMode.Fast;
        double xySpeedMin;
        double xySpeedMax;

        /// <summary>
        /// Sets up controls for how fast the X or Y move during the engage wizard.
        /// </summary>
        private void SetupSampleXYControls()
        {
            try
            {
                var stageConfig = rtDirector.AFM.StageConfig;

                // The XY range is the span both axes support, whichever axes are enabled; for
                // example, X 5 to 300 and Y 10 to 200 give 10 to 200.
                double min = Math.Max(stageConfig.X.SpeedMin, stageConfig.Y.SpeedMin);
                double max = Math.Min(stageConfig.X.SpeedMax, stageConfig.Y.SpeedMax);

                xySpeedMin = DataValue.Convert(min, Prefix.None, Prefix.Micro);
                xySpeedMax = DataValue.Convert(max, Prefix.None, Prefix.Micro);

                SetXYVelocity(XYVelocityMode.Fast);
                // Each button pair is enabled by its own axis's enabled flag, so a disabled axis
                // keeps its buttons greyed out.
                btnSampleXYUp.IsEnabled = btnSampleXYDown.IsEnabled = stageConfig.Y.IsEnabled;
                btnSampleXYLeft.IsEnabled = btnSampleXYRight.IsEnabled = stageConfig.X.IsEnabled;
            }
            catch (Exception e)
            {
                Program.ShowErrorMessage(e, "Invalid XY-Stage Configuration");
                // A configuration error disables the whole XY group.
                groupBoxXY.IsEnabled = false;
            }
        }

        /// <summary>
        /// Sets the velocity for XY moves to the value given.
        /// </summary>
        /// <param name="velocityMode"></param>
        private void SetXYVelocity(XYVelocityMode velocityMode)
        {
            xySpeedMode = velocityMode;

            // All three toggles are set so exactly one reflects the selected mode.
            buttonXYSlow.IsChecked = (velocityMode == XYVelocityMode.Slow);
            buttonXYMed.IsChecked = (XYVelocityMode.Medium == velocityMode);
            buttonXYFast.IsChecked = (XYVelocityMode.Fast == velocityMode);


            // As in SetTipVelocity, this DataValue only formats the speed label.
            DataValue val = new DataValue("50 um/s", xySpeedMin, xySpeedMax);
            DataUnit units = new DataUnit(Metric.Time, Prefix.None);
            val.SignificantDigits = 0;
            val.DenomUnits = units;
            val.Value = DataValue.Convert(XYVelocityMicrons, Prefix.None, Prefix.Micro);

            labelXYSpeed.Content = val.String;
        }

        /// <summary>
        /// Gets the XY velocity in microns per second;
        /// </summary>
        private double XYVelocityMicrons
        {
            get
            {
                // Fast keeps the maximum; Medium halves it and Slow divides it by 10, each floored
                // at the minimum, so 10 to 200 gives 200, 100 and 20, while a minimum of 30 makes
                // Slow 30.
                double velocityValue = xySpeedMax;
                switch (xySpeedMode)
                {
                    case XYVelocityMode.Slow:
                        velocityValue = Math.Max(xySpeedMin, velocityValue / 10);
                        break;
                    case XYVelocityMode.Medium:
                        velocityValue = Math.Max(xySpeedMin, velocityValue / 2);
                        break;
                }
                return DataValue.Convert(velocityValue, Prefix.Micro, Prefix.None);
            }
        }

        /// <summary>
        /// Pushes down on the 'Move Sample Y+' button, so begin moving
        /// </summary>
        private void btnSampleXYUp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The move continues until the button loses mouse capture, whose handler sends Stop.
            MoveSampleXY(StageAction.Up);
        }
        
        /// <summary>
        /// Released the 'Move Sample Y+' button, so stop moving
        /// </summary>
        private void btnSampleXYUp_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveSampleXY(StageAction.Stop);
        }

        /// <summary>
        /// Pushes down on the 'Move Sample Y-' button, so begin moving
        /// </summary>
        private void btnSampleXYDown_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveSampleXY(StageAction.Down);
        }

        /// <summary>
        /// Released the 'Move Sample Y-' button, so stop moving
        /// </summary>
        private void btnSampleXYDown_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveSampleXY(StageAction.Stop);
        }

        /// <summary>
        /// Pushes down on the 'Move Sample X-' button, so begin moving
        /// </summary>
        private void btnSampleXYLeft_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveSampleXY(StageAction.Left);
        }

        /// <summary>
        /// Released the 'Move Sample X-' button, so stop moving
        /// </summary>
        private void btnSampleXYLeft_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveSampleXY(StageAction.Stop);
        }

        /// <summary>
        /// Pushes down on the 'Move Sample X+' button, so begin moving
        /// </summary>
        private void btnSampleXYRight_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MoveSampleXY(StageAction.Right);
        }

        /// <summary>
        /// Released the 'Move Sample X+' button, so stop moving
        /// </summary>
        private void btnSampleXYRight_LostMouseCapture(object sender, MouseEventArgs e)
        {
            MoveSampleXY(StageAction.Stop);
        }

        /// <summary>
        /// Sets the velocity for XY moves. Slow velocity
        /// </summary>
        private void buttonXYSlow_Click(object sender, RoutedEventArgs e)
        {
            SetXYVelocity(XYVelocityMode.Slow);
        }

        /// <summary>
        /// Sets the velocity for XY moves. Medium velocity
        /// </summary>
        private void buttonXYMed_Click(object sender, RoutedEventArgs e)
        {
            SetXYVelocity(XYVelocityMode.Medium);
        }
        
        /// <summary>
        /// Sets the velocity for XY moves. Fast velocity
        /// </summary>
        private void buttonXYFast_Click(object sender, RoutedEventArgs e)
        {
            SetXYVelocity(XYVelocityMode.Fast);
        }

        /// <summary>
        /// Moves the sample XY stage depending on action; stop, move up/down/left/right
        /// </summary>
        /// <param name="action">Left, Up, Right, Down, or Stop</param>
        private void MoveSampleXY(StageAction action)
        {
            // Without a stage every action is ignored; the velocity is read even for Stop, where
            // it is unused.
            if (rtDirector.AFM.HasStage)
            {
                var velocity = XYVelocityMicrons;
                switch (action)
                {
                    case StageAction.Stop:
                        // Stop calls the stage's general Stop rather than StopZ, which MoveSampleZ
                        // uses.
                        rtDirector.AFM.Stage.Stop();
                        break;
                    case StageAction.Up:
                        rtDirector.AFM.Stage.MoveDirectionY(velocity);
                        break;
                    case StageAction.Down:
                        rtDirector.AFM.Stage.MoveDirectionY(-velocity);
                        break;
                    case StageAction.Left:
                        rtDirector.AFM.Stage.MoveDirectionX(-velocity);
                        break;
                    case StageAction.Right:
                        rtDirector.AFM.Stage.MoveDirectionX(velocity);
                        break;
                }
            }
        }
        #endregion
        #region Engage
        /// <summary>
        /// Created at field initialization and placed into its host in the constructor; its
        /// ValueMicro supplies the standoff added to the Z target.
        /// </summary>
        private Lorvovia.Metric.DataTextBox tbStandoffHeight = new Lorvovia.Metric.DataTextBox();
        /// <summary>
        /// Sets up UI elements for the engage wizard page.
        /// </summary>
        private void SetupEngageControls()
        {
            // These limits replace the ones set in the constructor, because this runs later,
            // during the rtDirector assignment.
            tbStandoffHeight.RangeMin = 0;
            tbStandoffHeight.RangeMax = DataValue.Convert(10000, Prefix.None, Prefix.Micro);
        }

        /// <summary>
        /// User has commanded the sample to move to the tip's position and engage it.
        /// </summary>
        private void btnEngage_Click(object sender, RoutedEventArgs e)
        {
            // save registry settings
            RegistrySaveState();

            // The inputs are copied into locals on the UI thread before the dialog's delegate
            // runs.
            double tipFocusPos = lastKnownOpticsTipPos;
            double sampleZPos = lastKnownSampleZPos;
            double sampleFocusPos = lastKnownSampleFocusPos;
            double standoff = tbStandoffHeight.ValueMicro;
            double reflectionFactor = IsTipReflectionFocus ? 0.5 : 1.0;
            // The Z target adds the tip-to-sample focus difference, halved in reflection mode,
            // plus the standoff; with Z 100, tip focus 300, sample focus 200 and standoff 50 it is
            // 250, or 200 in reflection mode.
            double finalSampleZPos = sampleZPos + (reflectionFactor * (tipFocusPos - sampleFocusPos)) + standoff;

            // The same event goes to the message box and to Engage, and Engage treats it as
            // cancellation.
            ManualResetEvent cxReady = new ManualResetEvent(false);

            var cxEvent = cxReady;
            var msg = new CancelMessageBox("Moving tip to sample and engaging...", "Please Wait", cxReady, null);

            msg.ShowDialog(Program.TheMainForm, () =>
            {
                try
                {
                    // Called without a callback, so Engage runs inside this delegate and any
                    // failure is caught below.
                    AnalysisStudio.AFM.LoadTipControl.Engage(cxEvent, tipFocusPos, finalSampleZPos, rtDirector);
                    // The window is closed only when the operation was not cancelled; Close goes
                    // through Dispatcher.Invoke so it runs on the window's thread whichever thread
                    // runs this delegate.
                    if (!cxReady.WaitOne(0))
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            wizardFinished = true;
                            Close();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Engage Error");
                    // Returning skips the focus adjustment below after a failed engage.
                    return;
                }

                if (!cxReady.WaitOne(0) && rtDirector.AFM.HasOpticalFocus)
                {
                    rtDirector.AFM.OpticalFocus.SetVelocity(rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin);
                    // The focus goes back to the sample focus position shifted by how far Z moved:
                    // with sample focus 200, Z recorded at 100 and now at 250, the target is 350;
                    // GetSampleZPosition first waits for Z to stop.
                    rtDirector.AFM.OpticalFocus.MoveAbsolute(sampleFocusPos - sampleZPos + GetSampleZPosition());

                }

            });
        }

        private void btnApproach_Click(object sender, RoutedEventArgs e)
        {
            // save registry settings
            RegistrySaveState();

            // Same Z target as btnEngage_Click; see that method for a worked example.
            double tipFocusPos = lastKnownOpticsTipPos;
            double sampleZPos = lastKnownSampleZPos;
            double sampleFocusPos = lastKnownSampleFocusPos;
            double standoff = tbStandoffHeight.ValueMicro;
            double reflectionFactor = IsTipReflectionFocus ? 0.5 : 1.0;
            double finalSampleZPos = sampleZPos + (reflectionFactor * (tipFocusPos - sampleFocusPos)) + standoff;

            ManualResetEvent cxReady = new ManualResetEvent(false);

            var cxEvent = cxReady;
            var msg = new CancelMessageBox("Moving tip to sample...", "Please Wait", cxReady, null);

            msg.ShowDialog(Program.TheMainForm, () =>
            {
                try
                {
                    // Unlike Engage, the optical focus target here also includes the standoff, and
                    // no AFM engage follows the moves.
                    AnalysisStudio.AFM.LoadTipControl.Approach(cxEvent, tipFocusPos + standoff, finalSampleZPos, rtDirector);
                    if (!cxReady.WaitOne(0))
                    {
                        // As in btnEngage_Click, the window closes only when the approach was not
                        // cancelled.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            wizardFinished = true;
                            Close();
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown and the window stays open; no focus correction follows an
                    // approach.
                    Program.ShowErrorMessage(ex, "Approach Error");
                }

            });
        }

        void tbStandoffHeight_ValueUpdated()
        {
        }
        #endregion
    }
}
