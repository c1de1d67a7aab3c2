/*
 * Drives the motion hardware used to load and approach an AFM tip: the optical focus stage, the
 * sample XYZ stage, an IR focus actuator and two alignment-laser actuators. It also exposes their
 * positions as bindable properties. Interface members turn button actions and velocity modes into
 * calls on private move and stop helpers, which reach the hardware through the realtime director
 * given to the constructor. A 50 ms dispatcher timer polls motion state, raises PropertyChanged
 * for moving values, and hands sample-focus travel between the optical focus and the Z stage.
 * Approach relies on positions recorded earlier by SaveFocusPos and UpdateApproachValues, and runs
 * either blocking or on a thread-pool thread that reports through a callback.
 */
using Lorvovia.Metric;

using AnalysisStudio.Hardware;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Every ITipLoadProvider member is implemented explicitly, so callers reach them only through
    /// the interface. The explicit members mostly forward to the private helpers below, which hold
    /// the hardware logic.
    /// </summary>
    internal class LNLoadTipObject : ITipLoadProvider, INotifyPropertyChanged
    {
        private DirectorOfRealtimeManagement rtDirector;
        /// <summary>
        /// Reset and passed as the cancellation handle to the NanoIR laser calls in the
        /// AlignLaserOn setter. The Approach methods use their own parameter of the same name, not
        /// this field.
        /// </summary>
        private ManualResetEvent cxEvent = new ManualResetEvent(false);
        private ManualResetEvent moveEvent = new ManualResetEvent(false);
        /// <summary>
        /// The DataValue fields carry ranges and units for UI binding. The matching double fields
        /// hold the same numbers as plain values and are compared in the property setters.
        /// </summary>
        private DataValue _standoffHeightDataValue;
        private DataValue _crosshairOffsetXDataValue;
        private DataValue _crosshairOffsetYDataValue;
        private DataValue _alignLaserOffsetXDataValue;
        private DataValue _alignLaserOffsetYDataValue;
        /// <summary>
        /// Last optical focus position read by the FocusValue getter. UpdateApproachValues copies
        /// it, so the copy is only as recent as the getter's last call.
        /// </summary>
        private double _focusValue;
        /// <summary>
        /// Reference focus for both the sample-focus soft limit and the approach targets. It is
        /// written by SaveFocusPos or the SavedFocusValue setter.
        /// </summary>
        private double _savedFocusValue;
        private double _crosshairOffsetXValue;
        private double _crosshairOffsetYValue;
        private bool _isTipReflectionFocus;
        /// <summary>
        /// Snapshot of focus and Z taken together by UpdateApproachValues. Approach and
        /// ApproachAndEngage compute their targets from these two values.
        /// </summary>
        private double _sampleFocusValue;
        private double _sampleZValue;
        private double _alignLaserOffsetXValue;
        private double _alignLaserOffsetYValue;
        /// <summary>
        /// True while sample-focus travel is running on the Z stage rather than the optical focus.
        /// The tick handler reads it to decide when to hand travel to the other axis.
        /// </summary>
        private bool movingSampleZ;
        /// <summary>
        /// Signed speed of the current sample-focus move: positive for up, negative for down. Zero
        /// means no move, and the tick handler then does no Z/focus switching.
        /// </summary>
        private double sampleFocusSpeed;
        /// <summary>
        /// While true, each timer tick raises IRFocusMicrons so the display follows the moving IR
        /// focus.
        /// </summary>
        private bool movingIRFocus;
        private System.Windows.Threading.DispatcherTimer dispatcherTimer;
        private AnalysisStudio.Actuators.IActuator alignLaserActuatorX;
        private AnalysisStudio.Actuators.IActuator alignLaserActuatorY;
        private AlignmentLaserControlBase m_alignmentLaserControl;

        #region Constructor/Destructor
        public LNLoadTipObject(DirectorOfRealtimeManagement director)
        {
            rtDirector = director;

            // monitor position changes
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            // Every 50 ms the tick handler polls motion state. A DispatcherTimer raises Tick on
            // the dispatcher thread it was created on, so handlers of PropertyChanged run there
            // too.
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(50);
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Start();

            var video = Program.TheMainForm.TheMicroscope.Video;
            // Lets bindings on IsCameraZoomed refresh when the zoom changes from the video side as
            // well.
            video.ZoomStateChanged += this.camera_ZoomStateChanged;

            #region limits for crosshair offset
            // Each limit is half the sensor extent times the configured microns per pixel. For
            // example, 1920 pixels at 0.5 per pixel gives 480 before conversion. This keeps the
            // crosshair offset within half the image on each side of centre.
            var xlim = Math.Abs(DataValue.Convert(video.SensorPixels.Width * Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.MicronsPerPixelX / 2.0, Prefix.None, Prefix.Micro));
            var ylim = Math.Abs(DataValue.Convert(video.SensorPixels.Height * Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.MicronsPerPixelY / 2.0, Prefix.None, Prefix.Micro));
            // The ranges are symmetric around zero because the offset is measured from the image
            // centre.
            _crosshairOffsetXDataValue = new DataValue("0.0 μm", -xlim, xlim);
            _crosshairOffsetYDataValue = new DataValue("0.0 μm", -ylim, ylim);
            #endregion

            #region init crosshair offset
            // Config stores micrometre values. They are converted with the same None-to-Micro
            // conversion used by SetCrosshairX, so the double field, the DataValue and config
            // start out in agreement.
            _crosshairOffsetXValue = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetX_um, Prefix.None, Prefix.Micro);
            _crosshairOffsetXDataValue.Value = _crosshairOffsetXValue;
            _crosshairOffsetYValue = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetY_um, Prefix.None, Prefix.Micro);
            _crosshairOffsetYDataValue.Value = _crosshairOffsetYValue;
            #endregion

            #region init standoff height
            var standoffMin = DataValue.Convert(50, Prefix.None, Prefix.Micro);    // set standoff height range, this is a very rough estimate, tune as needed
            var standoffMax = DataValue.Convert(10000, Prefix.None, Prefix.Micro);    // set standoff height range, this is a very rough estimate, tune as needed
            // The standoff starts at the bottom of its range, 50 μm.
            _standoffHeightDataValue = new DataValue("50.0 μm", standoffMin, standoffMax);
            #endregion

            #region get align laser setpoints
            alignLaserActuatorX = rtDirector.Actuators.OAPX2;
            alignLaserActuatorY = rtDirector.Actuators.OAPY2;

            // When the actuator is missing, the DataValue has no range, and every later use of the
            // actuator checks for null first.
            if (alignLaserActuatorX != null)
            {
                var actuator = alignLaserActuatorX;
                _alignLaserOffsetXDataValue = new DataValue("0 um", actuator.RangeMin.Value, actuator.RangeMax.Value) { Value = actuator.Position };
            }
            else
            {
                _alignLaserOffsetXDataValue = new DataValue("0 um");
            }

            if (alignLaserActuatorY != null)
            {
                var actuator = alignLaserActuatorY;
                _alignLaserOffsetYDataValue = new DataValue("0 um", actuator.RangeMin.Value, actuator.RangeMax.Value) { Value = actuator.Position };
            }
            else
            {
                _alignLaserOffsetYDataValue = new DataValue("0 um");
            }
            #endregion

            m_alignmentLaserControl = director.NanoIR.AlignmentLaser;
        }

        #endregion

        #region Motor Commands

        /// <summary>
        /// Does nothing when the AFM has no optical focus stage. MoveFocus follows the same rule.
        /// </summary>
        protected void StopFocus()
        {
            if (rtDirector.AFM.HasOpticalFocus)
                rtDirector.AFM.OpticalFocus.Stop();
        }

        protected void MoveFocus(double speed)
        {
            if (rtDirector.AFM.HasOpticalFocus)
                rtDirector.AFM.OpticalFocus.MoveVelocity(speed);
        }

        /// <summary>
        /// IRFocusMicrons is raised even when the stop command throws, so the display rereads the
        /// position either way.
        /// </summary>
        protected void StopIRFocus()
        {
            try
            {
                rtDirector.Actuators.IROAPFocusStop();
                movingIRFocus = false;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "IR-Focus Error");
            }

            OnPropertyChanged("IRFocusMicrons");
        }

        /// <summary>
        /// movingIRFocus is set only when the command returns without throwing, so a failed start
        /// never turns on the tick-driven IR updates.
        /// </summary>
        protected void MoveIRFocusForward()
        {
            try
            {
                rtDirector.Actuators.IROAPFocusMoveForward();
                movingIRFocus = true;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "IR-Focus Error");
            }
        }

        protected void MoveIRFocusBackward()
        {
            try
            {
                rtDirector.Actuators.IROAPFocusMoveBackward();
                movingIRFocus = true;
            }
            catch (Exception err)
            {
                Program.ShowErrorMessage(err, "IR-Focus Error");
            }
        }

        // these subs are a band-aid for race conditions from binding to both
        // double and datavalue

        private void SetCrosshairX(double x_um)
        {
            // The micrometre input is converted into the internal form held by the double field
            // and the DataValue, while config keeps the raw micrometre number.
            _crosshairOffsetXValue = DataValue.Convert(x_um, Prefix.None, Prefix.Micro);
            _crosshairOffsetXDataValue.Value = _crosshairOffsetXValue;
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetX_um = x_um;
            OnPropertyChanged("CrosshairOffsetXValue");
            // The zoomed-in pan is refreshed after each single-axis change so the view follows the
            // new crosshair position.
            Program.TheMainForm.VideoCtrl.UpdateZoomedInPan();
        }

        private void SetCrosshairY(double y_um)
        {
            _crosshairOffsetYValue = DataValue.Convert(y_um, Prefix.None, Prefix.Micro);
            _crosshairOffsetYDataValue.Value = _crosshairOffsetYValue;
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetY_um = y_um;
            OnPropertyChanged("CrosshairOffsetYValue");
            Program.TheMainForm.VideoCtrl.UpdateZoomedInPan();
        }

        /// <summary>
        /// Config is written first and unconditionally. Notifications fire only for axes whose
        /// value changed, and the pan is refreshed once, only if either axis changed.
        /// </summary>
        private void SetCrosshairXYOffset(double x_um, double y_um)
        {
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetX_um = x_um;
            Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetY_um = y_um;

            var x_nm = DataValue.Convert(x_um, Prefix.None, Prefix.Micro);
            var y_nm = DataValue.Convert(y_um, Prefix.None, Prefix.Micro);

            bool posChanged = false;

            // object.Equals on two boxed doubles compares their values exactly, so any difference,
            // however small, counts as a change.
            if (!object.Equals(x_nm, _crosshairOffsetXValue))
            {
                posChanged = true;
                _crosshairOffsetXValue = x_nm;
                _crosshairOffsetXDataValue.Value = x_nm;
                OnPropertyChanged("CrosshairOffsetXValue");
            }

            if (!object.Equals(y_nm, _crosshairOffsetYValue))
            {
                posChanged = true;
                _crosshairOffsetYValue = y_nm;
                _crosshairOffsetYDataValue.Value = y_nm;
                OnPropertyChanged("CrosshairOffsetYValue");
            }

            if (posChanged == true)
                Program.TheMainForm.VideoCtrl.UpdateZoomedInPan();
        }

        /// <summary>
        /// Stops both axes that sample-focus travel may be using. Zeroing sampleFocusSpeed ends the
        /// tick handler's switching between them.
        /// </summary>
        private void StopSampleFocus()
        {
            rtDirector.AFM.Stage.StopZ();

            if (rtDirector.AFM.HasOpticalFocus)
                rtDirector.AFM.OpticalFocus.Stop();

            sampleFocusSpeed = 0;

            OnPropertyChanged("FocusValue");
        }

        /// <summary>
        /// Upward travel uses the optical focus until it reaches the soft limit at saved focus plus
        /// the configured maximum delta. Only then does the Z stage move. Z is used only while it
        /// is below its range maximum. The comparisons are in raw stage units, because the saved
        /// focus and the delta are converted back with Micro-to-None.
        /// </summary>
        private void MoveSampleFocusUp(double speed)
        {
            double maxZ = rtDirector.AFM.StageConfig.Z.RangeMax;
            // GetSampleZPosition blocks until any Z motion has stopped before reading the
            // position.
            double curZ = GetSampleZPosition();
            double maxDelta = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileEngage>.Config.LoadSampleMaxFocusDelta, Prefix.Micro, Prefix.None);
            double maxFocus = DataValue.Convert(_savedFocusValue, Prefix.Micro, Prefix.None) + maxDelta;
            double curFocus = rtDirector.AFM.HasOpticalFocus ? rtDirector.AFM.OpticalFocus.GetPosition() : 0;

            // Both positions are rounded to one decimal. For example, 12.26 and 12.34 both become
            // 12.3 and count as being at the limit.
            if (curZ < maxZ && Math.Round(curFocus, 1) == Math.Round(maxFocus, 1))
            {
                // The engaged check guards only the Z branch. Optical-focus motion is still
                // allowed while engaged.
                if (rtDirector.AFM.IsEngaged)
                {
                    Program.ShowErrorMessage("Cannot move while engaged.", "Sample Focus Error");
                    return;
                }

                movingSampleZ = true;
                rtDirector.AFM.Stage.MoveDirectionZ(speed);
            }
            else
            {
                movingSampleZ = false;
                if (rtDirector.AFM.HasOpticalFocus)
                    rtDirector.AFM.OpticalFocus.MoveVelocity(-speed);
            }

            // A positive value lets the tick handler switch to the optical focus once Z stops at
            // its limit.
            sampleFocusSpeed = speed;  // watch for when to toggle between Z and optical focus
        }

        private void MoveSampleFocusDown(double speed)
        {
            // soft limit on the sample focus down buttons
            double maxDelta = DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileEngage>.Config.LoadSampleMaxFocusDelta, Prefix.Micro, Prefix.None);
            double maxFocus = DataValue.Convert(_savedFocusValue, Prefix.Micro, Prefix.None) + maxDelta;
            double curFocus = rtDirector.AFM.HasOpticalFocus ? rtDirector.AFM.OpticalFocus.GetPosition() : 0;
            // Downward travel first drives the optical focus toward the soft limit. Once the focus
            // is at or past that limit, the Z stage moves down instead, and only when the AFM is
            // not engaged.
            if (curFocus < maxFocus)
            {
                movingSampleZ = false;
                if (rtDirector.AFM.HasOpticalFocus)
                {
                    rtDirector.AFM.OpticalFocus.SetVelocity(speed);
                    // An absolute move ends exactly at maxFocus. When the focus stops there, the
                    // tick handler sees a negative sampleFocusSpeed and a stopped focus, and
                    // continues the descent on Z.
                    rtDirector.AFM.OpticalFocus.MoveAbsolute(maxFocus);
                }
            }
            else
            {
                if (rtDirector.AFM.IsEngaged)
                {
                    Program.ShowErrorMessage("Cannot move while engaged.", "Sample Focus Error");
                    return;
                }

                movingSampleZ = true;
                rtDirector.AFM.Stage.MoveDirectionZ(-speed);
            }

            // The negative value is what the tick handler checks for the focus-to-Z handoff.
            sampleFocusSpeed = -speed;   // watch for when to toggle between Z and optical focus
        }

        /// <summary>
        /// Stops the whole stage, then refreshes the X and Y position bindings.
        /// </summary>
        private void StopSample()
        {
            rtDirector.AFM.Stage.Stop();

            OnPropertyChanged("SampleOffsetXValue");
            OnPropertyChanged("SampleOffsetYValue");
        }

        private void MoveSampleX(double speed_ums)
        {
            rtDirector.AFM.Stage.MoveDirectionX(speed_ums);
        }

        private void MoveSampleY(double speed_ums)
        {
            rtDirector.AFM.Stage.MoveDirectionY(speed_ums);
        }

        /// <summary>
        /// Polls every 50 ms with Thread.Sleep, blocking the calling thread until Z motion stops,
        /// then returns the settled position.
        /// </summary>
        private double GetSampleZPosition()
        {
            while (rtDirector.AFM.Stage.IsMovingZ())
                Thread.Sleep(TimeSpan.FromMilliseconds(50));

            return rtDirector.AFM.Stage.GetPositionZ();
        }

        /// <summary>
        /// Without a callback, the approach runs on the calling thread and throws on failure. With
        /// a callback, the same work is queued to the thread pool and the method returns at once.
        /// The handle cancels the approach when signalled: every step checks it, and a signal
        /// during the wait loops stops both motors.
        /// </summary>
        private void Approach(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if (callback == null)
            {
                Exception exception = null;

                try
                {
                    // WaitOne(0) tests whether the handle is signalled without blocking. An
                    // already-signalled handle makes the approach fail before any motor moves.
                    if (cxEvent.WaitOne(0) == false)
                    {
                        double savedFocus = _savedFocusValue;
                        double sampleZ = _sampleZValue;
                        double sampleFocus = _sampleFocusValue;
                        double standoffHeight = _standoffHeightDataValue.Value;
                        // The Z target adds the focus change scaled by the tilt factor, plus the
                        // standoff. With sampleZ 1000, savedFocus 200, sampleFocus 150 and
                        // standoff 50, Z goes to 1000+50+50=1100. In tip-reflection mode the
                        // factor is 0.5, giving 1075. The optical focus target is
                        // savedFocus+standoff=250.
                        double sampleTiltFactor = _isTipReflectionFocus ? 0.5 : 1.0;
                        double absoluteApproach = sampleZ + sampleTiltFactor * (savedFocus - sampleFocus) + standoffHeight;
                        double opticalFocusApproach = savedFocus + standoffHeight;

                        if (rtDirector.AFM.HasOpticalFocus && cxEvent.WaitOne(0) == false)
                        {
                            if (rtDirector.AFM.OpticalFocus.SetVelocity(rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax) == false)
                                throw new Exception("Could not set optical focus stage velocity.");

                            if (rtDirector.AFM.OpticalFocus.MoveAbsolute(DataValue.Convert(opticalFocusApproach, Prefix.Micro, Prefix.None)) == false)
                                throw new Exception("Could not move optical focus stage.");

                            // Waits the configured coordinated-move delay before starting Z,
                            // ending the wait early if the handle is signalled.
                            cxEvent.WaitOne(rtDirector.AFM.StageConfig.OpticalFocus.CoordinatedMoveDelay);
                        }

                        if (cxEvent.WaitOne(0) == false)
                        {
                            if (rtDirector.AFM.Stage.SetVelocityZ(rtDirector.AFM.StageConfig.Z.SpeedMax) == false)
                                throw new Exception("Unable to set Z-axis velocity.");

                            // Both targets are converted Micro-to-None before being sent to the
                            // stages.
                            if (rtDirector.AFM.Stage.SetPositionZ(DataValue.Convert(absoluteApproach, Prefix.Micro, Prefix.None)) == false)
                                throw new Exception("Unable to move Z-axis motor.");
                        }

                        // Polls every 50 ms until the stage has stopped or the handle is
                        // signalled. The optical focus is waited on first, then Z.
                        if (rtDirector.AFM.HasOpticalFocus)
                            do; while (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) == false && rtDirector.AFM.OpticalFocus.IsMoving());

                        do; while (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50)) == false && rtDirector.AFM.Stage.IsMovingZ());

                        // A signalled handle here means the approach was cancelled, so both motors
                        // are halted rather than left running toward their targets.
                        if (cxEvent.WaitOne(0))
                        {
                            rtDirector.AFM.Stage.Stop();

                            if (rtDirector.AFM.HasOpticalFocus)
                                rtDirector.AFM.OpticalFocus.Stop();
                        }
                    }
                    else
                        throw new Exception("Approach failed to start");
                }
                catch (Exception err)
                {
                    exception = err;
                    throw;
                }
            }
            else
            {
                // The worker calls Approach with a null callback, which runs the synchronous
                // branch on the pool thread.
                if (ThreadPool.QueueUserWorkItem
                (
                    _ =>
                    {
                        Exception err = null;

                        try
                        {
                            Approach(cxEvent, null);
                        }
                        catch (Exception error)
                        {
                            err = error;
                            // A failure on the pool thread is shown to the user and passed to the
                            // callback, not rethrown.
                            Program.ShowErrorMessage(error, "Approach Error");
                        }
                        finally
                        {
                            try
                            {
                                // The callback runs in finally, so it is always invoked, with null
                                // on success. An exception from the callback itself is shown, not
                                // propagated.
                                callback(err);
                            }
                            catch (Exception x)
                            {
                                Program.ShowErrorMessage(x, "Approach Callback Error");
                            }
                        }
                    }
                ) == false)
                    throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Runs Approach, then Engage, then moves the optical focus back to the sample plane. It
        /// uses the same blocking or thread-pool split as Approach, decided by whether a callback
        /// is given.
        /// </summary>
        private void ApproachAndEngage(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            if (callback == null)
            {
                Exception exception = null;

                try
                {
                    // The callback is null in this branch, so Approach runs synchronously and has
                    // finished before Engage starts.
                    Approach(cxEvent, callback);

                    if (cxEvent.WaitOne(0) == false)
                        rtDirector.AFM.Engage(cxEvent, null);

                    if (cxEvent.WaitOne(0) == false && rtDirector.AFM.HasOpticalFocus)
                    {
                        // Minimum speed gives a slow refocus after engaging.
                        rtDirector.AFM.OpticalFocus.SetVelocity(rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin);

                        // Restores the focus-to-Z offset recorded by UpdateApproachValues at the
                        // current Z. With sampleFocus 150 and sampleZ 1000, the offset is -850
                        // before conversion, which is added to the settled Z position.
                        double value = DataValue.Convert(_sampleFocusValue - _sampleZValue, Prefix.Micro, Prefix.None) + GetSampleZPosition();
                        rtDirector.AFM.OpticalFocus.MoveAbsolute(value);
                    }
                }
                catch (Exception err)
                {
                    exception = err;
                    throw;
                }
            }
            else
            {
                if (ThreadPool.QueueUserWorkItem
                (
                    _ =>
                    {
                        Exception err = null;

                        try
                        {
                            ApproachAndEngage(cxEvent, null);
                        }
                        catch (Exception error)
                        {
                            err = error;
                            Program.ShowErrorMessage(error, "Engage Error");
                        }
                        finally
                        {
                            try
                            {
                                callback(err);
                            }
                            catch (Exception x)
                            {
                                Program.ShowErrorMessage(x, "Engage Callback Error");
                            }
                        }
                    }
                ) == false)
                    throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Each actuator is stopped only when present.
        /// </summary>
        private void StopAlignLaser()
        {
            if (alignLaserActuatorX != null)
                alignLaserActuatorX.Stop();

            if (alignLaserActuatorY != null)
                alignLaserActuatorY.Stop();
        }

        private void MoveAlignLaserX(double speed_ums)
        {
            var actuator = alignLaserActuatorX;

            // Only continuous-velocity actuators get a speed. The sign of speed_ums picks the
            // direction, and its magnitude sets the speed.
            if (actuator is AnalysisStudio.Actuators.IContinuousVelocity cvActuator)
                cvActuator.Velocity = DataValue.Convert(Math.Abs(speed_ums), Prefix.None, Prefix.Micro);

            // The move is open-ended toward a range end: positive speed heads for RangeMax, and
            // zero or negative heads for RangeMin. The move ends on a Stop call or at that end.
            if (actuator != null)
                actuator.MoveTo(speed_ums > 0 ? actuator.RangeMax.Value : actuator.RangeMin.Value);
        }

        private void MoveAlignLaserY(double speed_ums)
        {
            var actuator = alignLaserActuatorY;

            if (actuator is AnalysisStudio.Actuators.IContinuousVelocity cvActuator)
                cvActuator.Velocity = DataValue.Convert(Math.Abs(speed_ums), Prefix.None, Prefix.Micro);

            if (actuator != null)
                actuator.MoveTo(speed_ums > 0 ? actuator.RangeMax.Value : actuator.RangeMin.Value);
        }

        private void SetAlignLaserX(double x_um)
        {
            var actuator = alignLaserActuatorX;

            // Absolute set-point moves always run at the actuator's maximum velocity.
            if (actuator is AnalysisStudio.Actuators.IContinuousVelocity cvActuator)
                cvActuator.Velocity = cvActuator.VelocityMax.Value;

            if (actuator != null)
                actuator.MoveTo(DataValue.Convert(x_um, Prefix.None, Prefix.Micro));

            // Raised as the move starts. The tick handler raises it again while the actuator moves
            // and once after it stops.
            OnPropertyChanged("AlignLaserOffsetXValue");
        }

        private void SetAlignLaserY(double y_um)
        {
            var actuator = alignLaserActuatorY;

            if (actuator is AnalysisStudio.Actuators.IContinuousVelocity cvActuator)
                cvActuator.Velocity = cvActuator.VelocityMax.Value;

            if (actuator != null)
                actuator.MoveTo(DataValue.Convert(y_um, Prefix.None, Prefix.Micro));

            OnPropertyChanged("AlignLaserOffsetYValue");
        }

        /// <summary>
        /// X is commanded before Y, and the two moves overlap because MoveTo is not awaited here.
        /// </summary>
        private void SetAlignLaserPosition(double x_um, double y_um)
        {
            SetAlignLaserX(x_um);
            SetAlignLaserY(y_um);
        }

        #endregion

        #region ITipLoadProvider Implementation

        /// <summary>
        /// Reading this property also refreshes _focusValue from hardware when an optical focus
        /// exists. Without one, it returns the last stored value.
        /// </summary>
        double ITipLoadProvider.FocusValue
        {
            get
            {
                if (rtDirector.AFM.HasOpticalFocus)
                    _focusValue = DataValue.Convert(rtDirector.AFM.OpticalFocus.GetPosition(), Prefix.None, Prefix.Micro);

                return _focusValue;
            }
        }

        double ITipLoadProvider.SavedFocusValue
        {
            get { return _savedFocusValue; }
            set { _savedFocusValue = value; }
        }

        AlignmentLaserControlBase ITipLoadProvider.AlignmentLaserControl
        {
            get { return m_alignmentLaserControl;  }
            set { m_alignmentLaserControl = value; }
        }

        /// <summary>
        /// The getter reads VideoCtrl directly. The setter marshals the change to the control's
        /// thread with BeginInvoke and raises the notification right away, possibly before the zoom
        /// has been applied.
        /// </summary>
        bool ITipLoadProvider.IsCameraZoomed
        {
            get
            {
                return Program.TheMainForm.VideoCtrl.IsZoomed;
            }
            set
            {
                if (Program.TheMainForm.VideoCtrl != null)
                {
                    Program.TheMainForm.VideoCtrl.BeginInvoke((Action)(() => { Program.TheMainForm.VideoCtrl.IsZoomed = value; }));

                    OnPropertyChanged("IsCameraZoomed");
                }
            }
        }

        DataValue ITipLoadProvider.CrosshairOffsetXDataValue
        {
            get { return _crosshairOffsetXDataValue; }
        }

        DataValue ITipLoadProvider.CrosshairOffsetYDataValue
        {
            get { return _crosshairOffsetYDataValue; }
        }

        /// <summary>
        /// The getter reads config rather than the backing field, so it reflects whichever setter
        /// path last wrote config.
        /// </summary>
        double ITipLoadProvider.CrosshairOffsetXValue
        {
            get { return DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetX_um, Prefix.None, Prefix.Micro); }
            set
            {
                // The setter takes the internal form, compares it with the field, and converts it
                // back Micro-to-None for config. This is the reverse of SetCrosshairX's
                // conversion.
                if (_crosshairOffsetXValue != value)
                {
                    _crosshairOffsetXValue = value;
                    _crosshairOffsetXDataValue.Value = value;
                    var micron_value = DataValue.Convert(value, Prefix.Micro, Prefix.None);
                    Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetX_um = micron_value;
                    OnPropertyChanged("CrosshairOffsetXValue");
                }
            }
        }

        double ITipLoadProvider.CrosshairOffsetYValue
        {
            get { return DataValue.Convert(Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetY_um, Prefix.None, Prefix.Micro); }
            set
            {
                if (_crosshairOffsetYValue != value)
                {
                    _crosshairOffsetYValue = value;
                    _crosshairOffsetYDataValue.Value = value;
                    var micron_value = DataValue.Convert(value, Prefix.Micro, Prefix.None);
                    Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileVideo>.Config.CrosshairOffsetY_um = micron_value;
                    OnPropertyChanged("CrosshairOffsetYValue");
                }
            }
        }

        bool ITipLoadProvider.IsTipReflectionFocus
        {
            get { return _isTipReflectionFocus; }
            set { _isTipReflectionFocus = value; }
        }

        /// <summary>
        /// Sample X and Y are read live from the stage on every get.
        /// </summary>
        double ITipLoadProvider.SampleOffsetXValue
        {
            get { return DataValue.Convert(rtDirector.AFM.Stage.GetPositionX(), Prefix.None, Prefix.Micro); }
        }

        double ITipLoadProvider.SampleOffsetYValue
        {
            get { return DataValue.Convert(rtDirector.AFM.Stage.GetPositionY(), Prefix.None, Prefix.Micro); }
        }

        DataValue ITipLoadProvider.StandoffHeightDataValue
        {
            get { return _standoffHeightDataValue; }
        }

        bool ITipLoadProvider.IsEngaged
        {
            get { return rtDirector.AFM.IsEngaged; }
        }

        /// <summary>
        /// Subscriptions go straight to the AFM's events, so handlers are raised by the AFM, not by
        /// this object.
        /// </summary>
        event EngagedHandler ITipLoadProvider.Engaged
        {
            add { rtDirector.AFM.Engaged += value; }
            remove { rtDirector.AFM.Engaged -= value; }
        }

        event WithdrawnHandler ITipLoadProvider.Withdrawn
        {
            add { rtDirector.AFM.Withdrawn += value; }
            remove { rtDirector.AFM.Withdrawn -= value; }
        }

        double ITipLoadProvider.IRFocusMicrons
        {
            get { return rtDirector.Actuators.IROAPFocusGetDisplayValue(); }
        }

        /// <summary>
        /// Each read refreshes the DataValue from the actuator's current position before returning
        /// it.
        /// </summary>
        DataValue ITipLoadProvider.AlignLaserOffsetXDataValue
        {
            get
            {
                if (alignLaserActuatorX != null)
                    _alignLaserOffsetXDataValue.Value = alignLaserActuatorX.Position;

                return _alignLaserOffsetXDataValue;
            }
        }

        DataValue ITipLoadProvider.AlignLaserOffsetYDataValue
        {
            get
            {
                if (alignLaserActuatorY != null)
                    _alignLaserOffsetYDataValue.Value = alignLaserActuatorY.Position;

                return _alignLaserOffsetYDataValue;
            }
        }

        /// <summary>
        /// Reads the actuator directly and returns 0 when there is no actuator.
        /// </summary>
        double ITipLoadProvider.AlignLaserOffsetXValue
        {
            get
            {
                if (alignLaserActuatorX != null)
                    return alignLaserActuatorX.Position;

                return 0;
            }

            set
            {
                // A value equal to the last one set through this property is ignored, even if the
                // actuator has moved since. Without an actuator the setter does nothing.
                if (_alignLaserOffsetXValue != value && alignLaserActuatorX != null)
                {
                    _alignLaserOffsetXValue = value;
                    _alignLaserOffsetXDataValue.Value = value;
                    alignLaserActuatorX.MoveTo(value);
                    OnPropertyChanged("AlignLaserOffsetXValue");
                }
            }
        }

        double ITipLoadProvider.AlignLaserOffsetYValue
        {
            get
            {
                if (alignLaserActuatorY != null)
                    return alignLaserActuatorY.Position;

                return 0;
            }

            set
            {
                if (_alignLaserOffsetYValue != value && alignLaserActuatorY != null)
                {
                    _alignLaserOffsetYValue = value;
                    _alignLaserOffsetYDataValue.Value = value;
                    alignLaserActuatorY.MoveTo(value);
                    OnPropertyChanged("AlignLaserOffsetYValue");
                }
            }
        }

        /// <summary>
        /// Errors are shown to the user rather than thrown, both here and inside the completion
        /// callbacks.
        /// </summary>
        bool ITipLoadProvider.AlignLaserOn
        {
            get { return rtDirector.NanoIR.AlignLaserOn; }
            set
            {
                try
                {
                    // Resetting the shared handle makes sure a previous signal does not cancel the
                    // new laser commands.
                    cxEvent.Reset();

                    if (value == true)
                    {
                        // Turning on requires the NanoIR object to expose ILaserControl.
                        if (!(rtDirector.NanoIR is AnalysisStudio.NanoIR.ILaserControl ctrlIR))
                            throw new Exception("RTM does not support required laser control interface.");

                        // The alignment laser is switched on only from the completion of
                        // ctrlIR.Stop, and only when that stop reported no error.
                        ctrlIR.Stop(cxEvent, err =>
                        {
                            try
                            {
                                if (err != null)
                                    throw err;

                                rtDirector.NanoIR.TurnOnAlignmentLaser(true, cxEvent, null);
                            }
                            catch (Exception exc)
                            {
                                Program.ShowErrorMessage(exc, "Align Laser Error");
                            }
                        });
                    }
                    else
                    {
                        rtDirector.NanoIR.TurnOffAlignmentLaser(cxEvent, (on, err) =>
                        {
                            if (err != null)
                                Program.ShowErrorMessage(err, "Align Laser Error");
                        });
                    }
                }
                catch (System.Exception ex)
                {
                    Program.ShowErrorMessage(ex, "Align Laser Error");
                }
            }
        }

        /// <summary>
        /// True while either present actuator reports motion.
        /// </summary>
        bool ITipLoadProvider.MovingAlignLaser
        {
            get { return (alignLaserActuatorX != null && alignLaserActuatorX.IsMoving) || (alignLaserActuatorY != null && alignLaserActuatorY.IsMoving); }
        }

        event Action ITipLoadProvider.AlignLaserStarted
        {
            add { rtDirector.NanoIR.AlignmentLaserStarted += value; }
            remove { rtDirector.NanoIR.AlignmentLaserStarted -= value; }
        }

        event Action ITipLoadProvider.AlignLaserStopped
        {
            add { rtDirector.NanoIR.AlignmentLaserStopped += value; }
            remove { rtDirector.NanoIR.AlignmentLaserStopped -= value; }
        }

        /// <summary>
        /// Fixed speeds for the Fast and Slow modes. Any other mode gets a default-constructed
        /// DataValue.
        /// </summary>
        DataValue ITipLoadProvider.GetCrosshairXYVelocity(VelocityMode vMode)
        {
            switch (vMode)
            {
                case VelocityMode.Fast:
                    return new DataValue("200.0 um/s");

                case VelocityMode.Slow:
                    return new DataValue("50.0 um/s");

                default:
                    return new DataValue();
            }
        }

        DataValue ITipLoadProvider.GetSampleXYVelocity(VelocityMode vMode)
        {
            // vMinNm takes the smaller of the two axis maximum speeds, the fastest both axes can
            // do. vMaxNm takes the larger of the two minimum speeds, the slowest both can do. The
            // returned range runs from vMaxNm up to vMinNm.
            double vMinNm = Math.Min(rtDirector.AFM.StageConfig.X.SpeedMax, rtDirector.AFM.StageConfig.Y.SpeedMax);
            double vMaxNm = Math.Max(rtDirector.AFM.StageConfig.X.SpeedMin, rtDirector.AFM.StageConfig.Y.SpeedMin);
            double vCurNm = vMinNm;

            // Fast and any other mode use the full common maximum. For example, with maxima 1000
            // and 800 and minima 5 and 10, Fast gives 800, Medium max(10,400)=400 and Slow
            // max(10,80)=80.
            switch (vMode)
            {
                case VelocityMode.Medium:
                    vCurNm = Math.Max(vMaxNm, vCurNm / 2);
                    break;

                case VelocityMode.Slow:
                    vCurNm = Math.Max(vMaxNm, vCurNm / 10);
                    break;
            }

            vMinNm = DataValue.Convert(vMinNm, Prefix.None, Prefix.Micro);
            vMaxNm = DataValue.Convert(vMaxNm, Prefix.None, Prefix.Micro);

            return new DataValue("50 um/s", vMaxNm, vMinNm)
            {
                SignificantDigits = 0,
                DenomUnits = new DataUnit(Metric.Time, Prefix.None),
                Value = DataValue.Convert(vCurNm, Prefix.None, Prefix.Micro)
            };
        }

        /// <summary>
        /// The same common-range logic is applied to the alignment-laser actuators that implement
        /// IContinuousVelocity.
        /// </summary>
        DataValue ITipLoadProvider.GetAlignLaserXYVelocity(VelocityMode vMode)
        {
            double vMin = double.PositiveInfinity;
            double vMax = 0;
            var actuatorX = alignLaserActuatorX;
            var actuatorY = alignLaserActuatorY;
            var cvActuatorX = actuatorX as AnalysisStudio.Actuators.IContinuousVelocity;
            var cvActuatorY = actuatorY as AnalysisStudio.Actuators.IContinuousVelocity;

            if (cvActuatorX != null)
            {
                vMin = Math.Min(vMin, cvActuatorX.VelocityMax.Value);
                vMax = Math.Max(vMax, cvActuatorX.VelocityMin.Value);
            }

            if (cvActuatorY != null)
            {
                vMin = Math.Min(vMin, cvActuatorY.VelocityMax.Value);
                vMax = Math.Max(vMax, cvActuatorY.VelocityMin.Value);
            }

            // If neither actuator implements IContinuousVelocity, vMin stays positive infinity,
            // and so do the current value and upper bound.
            double vCur = vMin;

            // Only Slow reduces the speed, to a tenth, never going below the common minimum. Every
            // other mode uses the full common maximum.
            if (vMode == VelocityMode.Slow)
                vCur = Math.Max(vMax, vCur / 10);

            return new DataValue("0 um/s", vMax, vMin)
            {
                DenomUnits = new DataUnit(Metric.Time, Prefix.None),
                SignificantDigits = 0,
                Value = vCur
            };
        }

        /// <summary>
        /// Up uses negative velocity and Down positive. Fast and Slow pick the configured maximum
        /// and minimum speeds. Without an optical focus, every action is ignored, including Stop.
        /// </summary>
        void ITipLoadProvider.FocusMove(FocusAction action)
        {
            if (rtDirector.AFM.HasOpticalFocus)
            {
                double speed = 0;

                switch (action)
                {
                    default:
                        return;

                    case FocusAction.Stop:
                        StopFocus();
                        return;

                    case FocusAction.UpFast:
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                        MoveFocus(-speed);
                        break;

                    case FocusAction.UpSlow:
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                        MoveFocus(-speed);
                        break;

                    case FocusAction.DnSlow:
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;
                        MoveFocus(speed);
                        break;

                    case FocusAction.DnFast:
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                        MoveFocus(speed);
                        break;
                }
            }
        }

        /// <summary>
        /// Only Stop, UpFast and DnFast do anything. UpSlow and DnSlow fall to the default case and
        /// are ignored.
        /// </summary>
        void ITipLoadProvider.IRFocusMove(FocusAction action)
        {
            switch (action)
            {
                default:
                    return;

                case FocusAction.Stop:
                    StopIRFocus();
                    return;

                case FocusAction.UpFast:
                    this.MoveIRFocusForward();
                    return;

                case FocusAction.DnFast:
                    this.MoveIRFocusBackward();
                    return;
            }
        }

        void ITipLoadProvider.CrosshairXYMove(StageAction action, VelocityMode vMode)
        {
            return;
        }

        /// <summary>
        /// The speed is taken from the optical focus configuration. Without an optical focus it
        /// stays 0, so Z moves at zero speed and the tick handler does no switching.
        /// </summary>
        void ITipLoadProvider.SampleFocusMove(FocusAction action)
        {
            double speed = 0;

            switch (action)
            {
                default:
                    return;

                case FocusAction.Stop:
                    StopSampleFocus();
                    return;

                case FocusAction.UpFast:
                    if (rtDirector.AFM.HasOpticalFocus)
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;

                    MoveSampleFocusUp(speed);
                    return;

                case FocusAction.UpSlow:
                    if (rtDirector.AFM.HasOpticalFocus)
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;

                    MoveSampleFocusUp(speed);
                    return;

                case FocusAction.DnSlow:
                    if (rtDirector.AFM.HasOpticalFocus)
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMin;

                    MoveSampleFocusDown(speed);
                    return;

                case FocusAction.DnFast:
                    if (rtDirector.AFM.HasOpticalFocus)
                        speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;

                    MoveSampleFocusDown(speed);
                    return;
            }
        }

        /// <summary>
        /// The mode's velocity is converted Micro-to-None into stage units. Up and Right move the
        /// positive Y and X directions, Down and Left the negative.
        /// </summary>
        void ITipLoadProvider.SampleXYMove(StageAction action, VelocityMode vMode)
        {
            var vel = ((ITipLoadProvider)this).GetSampleXYVelocity(vMode).Value;
            double stepSpeed = Lorvovia.Metric.DataValue.Convert(vel, Prefix.Micro, Prefix.None);

            switch (action)
            {
                default:
                    return;

                case StageAction.Stop:
                    StopSample();
                    return;

                case StageAction.Up:
                    MoveSampleY(stepSpeed);
                    return;

                case StageAction.Down:
                    MoveSampleY(-stepSpeed);
                    return;

                case StageAction.Right:
                    MoveSampleX(stepSpeed);
                    return;

                case StageAction.Left:
                    MoveSampleX(-stepSpeed);
                    return;
            }
        }

        void ITipLoadProvider.AlignLaserXYMove(StageAction action, VelocityMode vMode)
        {
            // Unlike the sample stage, Right drives X negative and Left drives X positive, while
            // Up and Down follow the sign of Y.
            var vel = ((ITipLoadProvider)this).GetAlignLaserXYVelocity(vMode).Value;
            double stepSpeed = DataValue.Convert(vel, Prefix.Micro, Prefix.None);

            switch (action)
            {
                default:
                    return;

                case StageAction.Stop:
                    StopAlignLaser();
                    return;

                case StageAction.Up:
                    MoveAlignLaserY(stepSpeed);
                    return;

                case StageAction.Down:
                    MoveAlignLaserY(-stepSpeed);
                    return;

                case StageAction.Right:
                    MoveAlignLaserX(-stepSpeed);
                    return;

                case StageAction.Left:
                    MoveAlignLaserX(stepSpeed);
                    return;
            }
        }

        /// <summary>
        /// Moves at the configured maximum speed, and only when an optical focus exists.
        /// </summary>
        void ITipLoadProvider.SetFocus(double focus_um)
        {
            if (rtDirector.AFM.HasOpticalFocus)
            {
                double speed = rtDirector.AFM.StageConfig.OpticalFocus.SpeedMax;
                rtDirector.AFM.OpticalFocus.SetVelocity(speed);
                rtDirector.AFM.OpticalFocus.MoveAbsolute(focus_um);
            }
        }

        void ITipLoadProvider.SetCrosshairOffsetX(double x_um)
        {
            SetCrosshairX(x_um);
        }

        void ITipLoadProvider.SetCrosshairOffsetY(double y_um)
        {
            SetCrosshairY(y_um);
        }

        void ITipLoadProvider.SetCrosshairOffset(double x_um, double y_um)
        {
            SetCrosshairXYOffset(x_um, y_um);
        }

        void ITipLoadProvider.SetAlignLaserOffsetX(double x_um)
        {
            SetAlignLaserX(x_um);
        }

        void ITipLoadProvider.SetAlignLaserOffsetY(double y_um)
        {
            SetAlignLaserY(y_um);
        }

        void ITipLoadProvider.SetAlignLaserOffset(double x_um, double y_um)
        {
            SetAlignLaserPosition(x_um, y_um);
        }

        void ITipLoadProvider.SetStandoffHeight(double standoff)
        {
            // Changes the standoff that the next Approach adds to both targets.
            _standoffHeightDataValue.Value = standoff;
        }

        /// <summary>
        /// Must run before Approach, and after the FocusValue getter has read a fresh focus,
        /// because _focusValue is only updated by that getter.
        /// </summary>
        void ITipLoadProvider.UpdateApproachValues()
        {
            _sampleFocusValue = _focusValue;
            // Reads Z directly without waiting for motion to stop, unlike GetSampleZPosition.
            _sampleZValue = DataValue.Convert(rtDirector.AFM.Stage.GetPositionZ(), Prefix.None, Prefix.Micro);
        }

        void ITipLoadProvider.Approach(WaitHandle cxEvent, Action<Exception> callback)
        {
            Approach(cxEvent, callback);
        }

        void ITipLoadProvider.ApproachAndEngage(WaitHandle cxEvent, Action<Exception> callback)
        {
            ApproachAndEngage(cxEvent, callback);
        }

        void ITipLoadProvider.CameraOpenSettings()
        {
            Program.TheMainForm.VideoCtrl.DoPropertiesDialog(false);
            return;
        }

        void ITipLoadProvider.SaveCameraImage()
        {
            Program.TheMainForm.VideoCtrl.DoCaptureImageDialog();
            return;
        }

        /// <summary>
        /// Without an optical focus the saved value is left unchanged.
        /// </summary>
        void ITipLoadProvider.SaveFocusPos()
        {
            if (rtDirector.AFM.HasOpticalFocus)
                _savedFocusValue = DataValue.Convert(rtDirector.AFM.OpticalFocus.GetPosition(), Prefix.None, Prefix.Micro);
        }

        /// <summary>
        /// Stopping the timer also ends the tick-driven notifications and the Z/focus handoff, and
        /// nothing in this class starts the timer again.
        /// </summary>
        void ITipLoadProvider.StopAllMotors()
        {
            StopFocus();
            StopSampleFocus();
            StopSample();
            StopAlignLaser();

            dispatcherTimer.Stop();
        }

        #endregion

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first so that a concurrent unsubscribe cannot null it
        /// between the check and the call.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false without notifying when the value is equal under the type's default
        /// comparer. Otherwise it stores the value, notifies and returns true.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion

        #region Helpers

        // monitor movement state transitions so we can tell when values have changed
        private bool wasMovingFocus = false;
        /// <summary>
        /// Each flag produces one final notification after motion stops, so the bound value shows
        /// the settled position.
        /// </summary>
        private bool wasMovingAlignLaserX = false;
        private bool wasMovingAlignLaserY = false;

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Z motion counts as focus motion here because sample-focus travel may be running
                // on either axis.
                if ((rtDirector.AFM.HasOpticalFocus && rtDirector.AFM.OpticalFocus.IsMoving()) || rtDirector.AFM.Stage.IsMovingZ())
                {
                    wasMovingFocus = true;
                    OnPropertyChanged("FocusValue");
                }
                else if (wasMovingFocus)
                {
                    wasMovingFocus = false;
                    OnPropertyChanged("FocusValue");
                }

                if (rtDirector.AFM.Stage.IsMovingX())
                    OnPropertyChanged("SampleOffsetXValue");

                if (rtDirector.AFM.Stage.IsMovingY())
                    OnPropertyChanged("SampleOffsetYValue");

                if (movingIRFocus)
                    OnPropertyChanged("IRFocusMicrons");

                if (alignLaserActuatorX != null && alignLaserActuatorX.IsMoving)
                {
                    wasMovingAlignLaserX = true;
                    OnPropertyChanged("AlignLaserOffsetXValue");
                }
                else if (wasMovingAlignLaserX)
                {
                    wasMovingAlignLaserX = false;
                    OnPropertyChanged("AlignLaserOffsetXValue");
                }

                if (alignLaserActuatorY != null && alignLaserActuatorY.IsMoving)
                {
                    wasMovingAlignLaserY = true;
                    OnPropertyChanged("AlignLaserOffsetYValue");
                }
                else if (wasMovingAlignLaserY)
                {
                    wasMovingAlignLaserY = false;
                    OnPropertyChanged("AlignLaserOffsetYValue");
                }

                // This block performs the handoffs started by MoveSampleFocusUp and
                // MoveSampleFocusDown.
                if (sampleFocusSpeed != 0)
                {
                    if (movingSampleZ)
                    {
                        // Upward travel on Z that has stopped, such as at its range maximum,
                        // continues on the optical focus at the same speed with the focus's upward
                        // sign.
                        if (sampleFocusSpeed > 0 && rtDirector.AFM.Stage.IsMovingZ() == false)
                        {
                            movingSampleZ = false;
                            rtDirector.AFM.Stage.StopZ();

                            if (rtDirector.AFM.HasOpticalFocus)
                                rtDirector.AFM.OpticalFocus.MoveVelocity(-sampleFocusSpeed);
                        }
                    }
                    else
                    {
                        // Downward travel on the optical focus that has stopped at the soft limit
                        // continues on Z. When there is no optical focus, the switch to Z happens
                        // on the first tick.
                        if (sampleFocusSpeed < 0)
                        {
                            if (!rtDirector.AFM.HasOpticalFocus || rtDirector.AFM.OpticalFocus.IsMoving() == false)
                            {
                                movingSampleZ = true;

                                if (rtDirector.AFM.HasOpticalFocus)
                                    rtDirector.AFM.OpticalFocus.Stop();

                                rtDirector.AFM.Stage.MoveDirectionZ(sampleFocusSpeed);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any error stops the timer so it is not reported again every 50 ms. If stopping
                // also fails, both errors are shown together.
                try
                {
                    dispatcherTimer.Stop();
                }
                catch (Exception err2)
                {
                    err = new AggregateException(new Exception[] { err, err2 });
                }

                Program.ShowErrorMessage(err, "Serious Error");
            }
        }

        /// <summary>
        /// Forwards the camera's zoom change as an IsCameraZoomed notification.
        /// </summary>
        private void camera_ZoomStateChanged(Video.Zoom obj)
        {
            OnPropertyChanged("IsCameraZoomed");
        }

        #endregion
    }
}
