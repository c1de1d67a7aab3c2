/*
 * Simulates an AFM tip-load device in software. The ITipLoadProvider members turn focus, sample,
 * crosshair and alignment-laser commands into per-axis speeds. A 50 ms DispatcherTimer integrates
 * those speeds into positions, clamps each position to its DataValue range and raises
 * PropertyChanged. The speed fields are the state shared between the command methods and the
 * timer: a Move call only sets a speed, and motion happens on later ticks until a Stop call zeroes
 * it. Approach and ApproachAndEngage simulate timed operations by waiting on a cancel handle,
 * either on the caller's thread or on the thread pool with a completion callback.
 */
using Lorvovia.Metric;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using AnalysisStudio.Hardware;

namespace AnalysisStudio.AFM
{
    /// <summary>
    /// Each axis keeps a raw double and a DataValue. The timer and the getters use the double, and
    /// the timer reads the DataValue's range bounds. The timer and the Set methods write both
    /// copies, while the interface property setters write only the double.
    /// </summary>
    public class AFMTestObject : ITipLoadProvider, INotifyPropertyChanged
    {
        /// <summary>
        /// The timer divides each range bound by 1.0e6 before clamping, so a range of 0 to 200
        /// bounds the double to 0 to 2.0e-4, and -1000 to 1000 bounds it to ±1.0e-3.
        /// </summary>
        private DataValue _focusDataValue;
        private DataValue _sampleZDataValue;
        private DataValue _standoffHeightDataValue;
        private DataValue _crosshairOffsetXDataValue;
        private DataValue _crosshairOffsetYDataValue;
        private DataValue _sampleOffsetXDataValue;
        private DataValue _sampleOffsetYDataValue;
        private DataValue _alignLaserOffsetXDataValue;
        private DataValue _alignLaserOffsetYDataValue;

        private double _focusValue;
        /// <summary>
        /// Has no DataValue of its own. It is derived either as focus plus sample Z in
        /// UpdateSampleFocus, or as focus alone in the focus branch of the timer.
        /// </summary>
        private double _sampleFocusValue;
        private double _sampleZValue;
        private double _standoffHeightValue;
        private double _crosshairOffsetXValue;
        private double _crosshairOffsetYValue;
        private double _sampleOffsetXValue;
        private double _sampleOffsetYValue;
        private double _alignLaserOffsetXValue;
        private double _alignLaserOffsetYValue;

        /// <summary>
        /// Only the IsCameraZoomed property reads or writes this; nothing else in the class uses
        /// it.
        /// </summary>
        private bool _isCameraZoomed;

        private bool _alignLaserOn;

        /// <summary>
        /// Only stored and returned by the AlignmentLaserControl property; nothing here calls into
        /// it.
        /// </summary>
        private AlignmentLaserControlBase m_alignmentLaserControl;

        /// <summary>
        /// Chooses which axis a sample-focus move drives: false moves the focus value and true
        /// moves the sample Z value. It is set when focus reaches its upper bound and cleared when
        /// sample Z reaches its lower bound.
        /// </summary>
        bool movingSampleZ;

        /// <summary>
        /// A nonzero speed makes the timer step that axis on every tick. These fields are written
        /// by the Move and Stop helpers and read only in dispatcherTimer_Tick.
        /// </summary>
        double focusSpeed;
        double sampleFocusSpeed;
        double crosshairOffsetXSpeed;
        double crosshairOffsetYSpeed;
        double sampleOffsetXSpeed;
        double sampleOffsetYSpeed;
        double alignLaserOffsetXSpeed;
        double alignLaserOffsetYSpeed;

        private DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Holds Environment.TickCount from the last tick, so each tick scales motion by the real
        /// elapsed time rather than the nominal interval.
        /// </summary>
        private int lastUpdateTime;

        public AFMTestObject()
        {
            // Focus starts at zero, and the timer keeps it within this DataValue's range divided
            // by 1.0e6.
            _focusDataValue = new DataValue("0 um", 0, 200);
            _focusValue = 0.0;

            _crosshairOffsetXDataValue = new DataValue("0 um", -1000, 1000);
            _crosshairOffsetYDataValue = new DataValue("0 um", -1000, 1000);
            _crosshairOffsetXValue = 0.0;
            _crosshairOffsetYValue = 0.0;

            // Sample Z shares focus's range, so the focus-then-sample chain can add up to twice
            // that range to the sample focus value.
            _sampleZDataValue = new DataValue("0 um", 0, 200);
            _sampleZValue = 0.0;
            movingSampleZ = false;

            _sampleOffsetXDataValue = new DataValue("0 um", -1000, 1000);
            _sampleOffsetYDataValue = new DataValue("10 um", -1000, 1000);
            _sampleOffsetXValue = 0.0;
            _sampleOffsetYValue = 0.0;

            _standoffHeightDataValue = new DataValue("50 um", 0, 1000);
            // 5.0e-5 is the "50 um" of the DataValue above expressed in metres.
            _standoffHeightValue = 5.0e-5;

            _alignLaserOffsetXDataValue = new DataValue("0 um", -1000, 1000);
            _alignLaserOffsetYDataValue = new DataValue("0 um", -1000, 1000);
            _alignLaserOffsetXValue = 0.0;
            _alignLaserOffsetYValue = 0.0;

            focusSpeed = 0.0;
            sampleFocusSpeed = 0.0;
            crosshairOffsetXSpeed = 0.0;
            crosshairOffsetYSpeed = 0.0;
            sampleOffsetXSpeed = 0.0;
            sampleOffsetYSpeed = 0.0;
            alignLaserOffsetXSpeed = 0.0;
            alignLaserOffsetYSpeed = 0.0;

            // new DispatcherTimer() binds to the dispatcher of the constructing thread, so ticks
            // and the PropertyChanged events they raise run on that thread. If that thread runs no
            // dispatcher loop, ticks never fire.
            dispatcherTimer = new DispatcherTimer();
            // Seeded before Start so the first tick measures from construction time.
            lastUpdateTime = Environment.TickCount;
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(50);
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            // The timer runs until StopAllMotors stops it; nothing in this class starts it again.
            dispatcherTimer.Start();
        }

        // Function which gets called continuously with a timeout
        // corresponding to dispatcherTimer.Interval
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            var timeSinceLastUpdate = TimeSpan.FromMilliseconds(Environment.TickCount - lastUpdateTime);
            // deltaTime is in seconds, so a 50 ms gap gives 0.05. At a speed of 1.0e-5 the axis
            // then moves 5.0e-7 per tick.
            double deltaTime = ((double)timeSinceLastUpdate.Milliseconds) / 1000.0;

            // Every axis below follows the same pattern: skip it when its speed is zero, step by
            // speed times deltaTime, clamp with Min and then Max against the scaled range, store
            // both copies and notify.
            if (focusSpeed != 0.0)
            {
                double newFocusValue = _focusValue + focusSpeed * deltaTime;
                // Limit _focusValue within min and max ranges
                newFocusValue = Math.Min(newFocusValue, _focusDataValue.RangeMax / 1.0e6);
                newFocusValue = Math.Max(newFocusValue, _focusDataValue.RangeMin / 1.0e6);
                _focusValue = newFocusValue;
                // The clamp runs before this write, so timer motion never pushes the DataValue
                // outside its own range.
                _focusDataValue.Value = newFocusValue;

                OnPropertyChanged("FocusValue");

                // Assume sample as flat as focus, in which case we should keep sampleFocusValue the same as focus
                _sampleFocusValue = newFocusValue;
                OnPropertyChanged("SampleFocusValue");
            }

            if (crosshairOffsetXSpeed != 0.0)
            {
                double newCrosshairOffsetXValue = _crosshairOffsetXValue + crosshairOffsetXSpeed * deltaTime;
                // Example: at 9.99e-4 with speed 1.0e-4 and deltaTime 0.05, the step gives
                // 1.004e-3, which Math.Min caps at 1.0e-3.
                newCrosshairOffsetXValue = Math.Min(newCrosshairOffsetXValue, _crosshairOffsetXDataValue.RangeMax / 1.0e6);
                newCrosshairOffsetXValue = Math.Max(newCrosshairOffsetXValue, _crosshairOffsetXDataValue.RangeMin / 1.0e6);
                _crosshairOffsetXValue = newCrosshairOffsetXValue;
                _crosshairOffsetXDataValue.Value = newCrosshairOffsetXValue;

                OnPropertyChanged("CrosshairOffsetXValue");
            }

            if (crosshairOffsetYSpeed != 0.0)
            {
                double newCrosshairOffsetYValue = _crosshairOffsetYValue + crosshairOffsetYSpeed * deltaTime;
                newCrosshairOffsetYValue = Math.Min(newCrosshairOffsetYValue, _crosshairOffsetYDataValue.RangeMax / 1.0e6);
                newCrosshairOffsetYValue = Math.Max(newCrosshairOffsetYValue, _crosshairOffsetYDataValue.RangeMin / 1.0e6);
                _crosshairOffsetYValue = newCrosshairOffsetYValue;
                _crosshairOffsetYDataValue.Value = newCrosshairOffsetYValue;

                OnPropertyChanged("CrosshairOffsetYValue");
            }

            // Sample focus drives focus first and sample Z second. Moving up, focus rises to its
            // maximum and then sample Z takes over; moving down after that, sample Z falls back to
            // its minimum before focus moves again.
            if (sampleFocusSpeed != 0.0)
            {
                // On upward moves the flag is recomputed from the current focus, so sample Z only
                // moves while focus sits exactly at its maximum. The Math.Min clamp stores that
                // exact bound, so the equality holds. Downward moves keep the flag as earlier
                // ticks left it.
                if (sampleFocusSpeed > 0)
                {
                    if (_focusValue == _focusDataValue.RangeMax / 1.0e6)
                    {
                        movingSampleZ = true;
                    }
                    else
                    {
                        movingSampleZ = false;
                    }
                }


                if (!movingSampleZ)
                {
                    double newFocusValue = _focusValue + sampleFocusSpeed * deltaTime; 
                    // Example: focus 1.999e-4 plus 1.0e-5 times 0.05 gives 2.004e-4, which is at
                    // least 2.0e-4. The flag is set for the next tick, and this tick still clamps
                    // focus to 2.0e-4, dropping the excess.
                    if ( newFocusValue >= _focusDataValue.RangeMax / 1.0e6)
                    {
                        movingSampleZ = true;
                    }
                    // Limit _focusValue within min and max ranges
                    newFocusValue = Math.Min(newFocusValue, _focusDataValue.RangeMax / 1.0e6);
                    newFocusValue = Math.Max(newFocusValue, _focusDataValue.RangeMin / 1.0e6);
                    _focusValue = newFocusValue;
                    _focusDataValue.Value = newFocusValue;

                    OnPropertyChanged("FocusValue");

                }
                else
                {
                    double newSampleZValue = _sampleZValue + sampleFocusSpeed * deltaTime;

                    // Reaching the minimum returns the next tick to focus motion, so a downward
                    // move retracts sample Z first and then lowers focus.
                    if (newSampleZValue <= _sampleZDataValue.RangeMin / 1.0e6)
                    {
                        movingSampleZ = false;
                    }
                    newSampleZValue = Math.Min(newSampleZValue, _sampleZDataValue.RangeMax / 1.0e6);
                    newSampleZValue = Math.Max(newSampleZValue, _sampleZDataValue.RangeMin / 1.0e6);
                    _sampleZValue = newSampleZValue;
                    _sampleZDataValue.Value = newSampleZValue;

                    OnPropertyChanged("SampleZValue");
                }

                // Runs after either branch so that sample focus is focus plus sample Z; for
                // example, focus 2.0e-4 and sample Z 3.0e-5 give 2.3e-4.
                UpdateSampleFocus();
            }

            if (sampleOffsetXSpeed != 0.0)
            {
                double newSampleOffsetXValue = _sampleOffsetXValue + sampleOffsetXSpeed * deltaTime;
                newSampleOffsetXValue = Math.Min(newSampleOffsetXValue, _sampleOffsetXDataValue.RangeMax / 1.0e6);
                newSampleOffsetXValue = Math.Max(newSampleOffsetXValue, _sampleOffsetYDataValue.RangeMin / 1.0e6);
                _sampleOffsetXValue = newSampleOffsetXValue;
                _sampleOffsetXDataValue.Value = newSampleOffsetXValue;

                OnPropertyChanged("SampleOffsetXValue");
            }

            if (sampleOffsetYSpeed != 0.0)
            {
                double newSampleOffsetYValue = _sampleOffsetYValue + sampleOffsetYSpeed * deltaTime;
                newSampleOffsetYValue = Math.Min(newSampleOffsetYValue, _sampleOffsetYDataValue.RangeMax / 1.0e6);
                newSampleOffsetYValue = Math.Max(newSampleOffsetYValue, _sampleOffsetYDataValue.RangeMin / 1.0e6);
                _sampleOffsetYValue = newSampleOffsetYValue;
                _sampleOffsetYDataValue.Value = newSampleOffsetYValue;

                OnPropertyChanged("SampleOffsetYValue");
            }

            if (alignLaserOffsetXSpeed != 0.0)
            {
                double newAlignLaserOffsetXValue = _alignLaserOffsetXValue + alignLaserOffsetXSpeed * deltaTime;
                newAlignLaserOffsetXValue = Math.Min(newAlignLaserOffsetXValue, _alignLaserOffsetXDataValue.RangeMax / 1.0e6);
                newAlignLaserOffsetXValue = Math.Max(newAlignLaserOffsetXValue, _alignLaserOffsetXDataValue.RangeMin / 1.0e6);
                _alignLaserOffsetXValue = newAlignLaserOffsetXValue;
                _alignLaserOffsetXDataValue.Value = newAlignLaserOffsetXValue;

                OnPropertyChanged("AlignLaserOffsetXValue");
            }

            if (alignLaserOffsetYSpeed != 0.0)
            {
                double newAlignLaserOffsetYValue = _alignLaserOffsetYValue + alignLaserOffsetYSpeed * deltaTime;
                newAlignLaserOffsetYValue = Math.Min(newAlignLaserOffsetYValue, _alignLaserOffsetYDataValue.RangeMax / 1.0e6);
                newAlignLaserOffsetYValue = Math.Max(newAlignLaserOffsetYValue, _alignLaserOffsetYDataValue.RangeMin / 1.0e6);
                _alignLaserOffsetYValue = newAlignLaserOffsetYValue;
                _alignLaserOffsetYDataValue.Value = newAlignLaserOffsetYValue;

                OnPropertyChanged("AlignLaserOffsetYValue");
            }

            // Stamped after all axes so that the next tick's deltaTime covers the time since this
            // one.
            lastUpdateTime = Environment.TickCount;
        }

        /// <summary>
        /// Stops ticking entirely, so every axis freezes at its current value even if its speed
        /// stays nonzero.
        /// </summary>
        private void dispatcherTimer_Stop()
        {
            dispatcherTimer.Stop();
        }


        #region Imagers: Move, Stop, Ret_Pos, Set_Zero_Pos, Set_Zero_Offsets

        #region Focus
        private void StopFocus()
        {
            focusSpeed = 0.0;
        }

        private void MoveFocus(double speed /* m/s */)
        {
            // The speed is only stored; the timer applies it on every tick until StopFocus or
            // another MoveFocus replaces it.
            focusSpeed = speed;
        }

        /// <summary>
        /// The focus argument is not used. The caller has already stored the value, and this only
        /// notifies and refreshes the derived sample focus.
        /// </summary>
        private void SetFocus(double focus)
        {
            OnPropertyChanged("FocusValue");
            UpdateSampleFocus();
        }
        #endregion Focus

        #region Crosshair
        private void StopCrosshair()
        {
            crosshairOffsetXSpeed = 0.0;
            crosshairOffsetYSpeed = 0.0;
        }

        private void MoveCrosshairX(double speed /* m/s */)
        {
            crosshairOffsetXSpeed = speed;
        }

        private void MoveCrosshairY(double speed /* m/s */)
        {
            crosshairOffsetYSpeed = speed;
        }

        /// <summary>
        /// Does nothing. SetCrosshairOffsetX has already written the value before calling this, so
        /// no notification is raised for that change.
        /// </summary>
        private void SetCrosshairX(double x_um)
        {
            
        }

        private void SetCrosshairY(double y_um)
        {
            
        }
        #endregion Crosshair

        #region Sample
        private void StopSampleFocus()
        {
            sampleFocusSpeed = 0.0;
        }

        private void MoveSampleFocus(double speed /* m/s */)
        {
            sampleFocusSpeed = speed;
        }

        /// <summary>
        /// Called after every sample-focus tick and from SetFocus. The focus branch of the timer
        /// instead sets sample focus to focus alone, ignoring sample Z.
        /// </summary>
        private void UpdateSampleFocus()
        {
            _sampleFocusValue = _focusValue + _sampleZValue;
            OnPropertyChanged("SampleFocusValue");
        }

        /// <summary>
        /// Stops both sample axes together; a single axis cannot be stopped on its own.
        /// </summary>
        private void StopSample()
        {
            sampleOffsetXSpeed = 0.0;
            sampleOffsetYSpeed = 0.0;
        }

        private void MoveSampleX(double speed /* m/s */)
        {
            sampleOffsetXSpeed = speed;
        }

        private void MoveSampleY(double speed /* m/s */)
        {
            sampleOffsetYSpeed = speed;
        }
        #endregion Sample
        #endregion Imagers: Move, Stop, Ret_Pos, Set_Zero_Pos, Set_Zero_Offsets

        #region Tip Load

        #region Timeout/Cancel Utilities

        /// <summary>
        /// Returns true if the wait was canceled, otherwise the wait timed out and false is returned
        /// </summary>
        /// <param name="cxEvent"></param>
        /// <param name="millisecondsTimeout"></param>
        /// <returns></returns>
        private static bool IsCanceled(WaitHandle cxEvent, int millisecondsTimeout = 0)
        {
            // Converts the timeout to a TimeSpan. The default of 0 makes this an immediate,
            // non-blocking poll of the handle.
            return IsCanceled(cxEvent, TimeSpan.FromMilliseconds(millisecondsTimeout));
        }

        /// <summary>
        /// Returns true if the wait was canceled, otherwise the wait timed out and false is returned
        /// </summary>
        /// <param name="cxEvent"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private static bool IsCanceled(WaitHandle cxEvent, TimeSpan timeout)
        {
            // Without a handle the full timeout is slept and false is returned, so the wait cannot
            // be cut short and always lasts its whole duration.
            if (cxEvent == null)
            {
                Thread.Sleep(timeout);
                return false;
            }

            // WaitOne returns true as soon as the handle is signaled, and false once the timeout
            // passes.
            return cxEvent.WaitOne(timeout);
        }

        #endregion  Timeout/Cancel Utilities

        #region Approach

        /// <summary>
        /// Asynchronously queue an approach
        /// </summary>
        /// <param name="cxEvent"></param>
        /// <param name="callback"></param>
        /// <param name="silent"></param>
        private void Approach(WaitHandle cxEvent, Action<Exception> callback = null, bool silent = false)
        {
            // A null callback means the approach runs synchronously on the caller's thread,
            // blocking it for up to 5 seconds.
            if (callback == null)
            {
                Exception ex = null;
                try
                {
                    // A handle already signaled on entry aborts before the simulated approach
                    // begins.
                    if (IsCanceled(cxEvent, 0))
                    {
                        throw new Exception("Approach failed to start");
                    }
                    // This 5-second wait stands for the approach itself; a signal during it
                    // cancels the approach.
                    if (IsCanceled(cxEvent, TimeSpan.FromMilliseconds(5000)))
                    {
                        throw new Exception("Approach was canceled");
                    }
                }
                catch (Exception e)
                {
                    ex = e;
                    // Silent callers get the exception rethrown. The finally below then skips the
                    // message, so the error is reported only once, by the caller.
                    if (silent) throw;
                }
                finally
                {
                    // Non-silent errors are shown here and not rethrown, so a synchronous caller
                    // returns normally after a failure.
                    if (ex != null && !silent)
                    {
                        Program.ShowErrorMessage(ex, "Approach Error");
                    }
                }
            }
            else
            {
                // With a callback, the work is queued to the thread pool and this method returns
                // at once.
                if (!ThreadPool.QueueUserWorkItem(
                    _ =>
                    {
                        Exception ex = null;
                        try
                        {
                            // Runs the synchronous path silently so that failures arrive here as
                            // exceptions instead of being shown twice.
                            Approach(cxEvent, null, silent: true);
                        }
                        catch (Exception e)
                        {
                            ex = e;
                            Program.ShowErrorMessage(e, "Approach Error");
                        }
                        finally
                        {
                            try
                            {
                                // Called once per queued run, with null on success or with the
                                // caught exception. It runs on the pool thread, not the thread
                                // that queued the work.
                                callback(ex);
                            }
                            catch (Exception e2)
                            {
                                // A throwing callback is reported and swallowed so that its
                                // exception does not escape the pool thread.
                                Program.ShowErrorMessage(e2, "Approach Callback Error");                                
                            }
                        }
                     }))
                {
                    // QueueUserWorkItem returns false when the work could not be queued; in that
                    // case the callback is never called.
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
        #endregion Approach

        #region ApproachAndEngage 

        /// <summary>
        /// Asynchronously queue an approach which engages afterward
        /// </summary>
        /// <param name="cxEvent"></param>
        /// <param name="callback"></param>
        private void ApproachAndEngage(WaitHandle cxEvent, Action<Exception> callback = null, bool silent = false)
        {
            // The synchronous path runs a silent Approach and then a second 5-second wait for the
            // engage step, so it can block for about 10 seconds in total.
            if (callback == null)
            {
                Exception ex = null;
                try
                {
                    // callback is null in this branch, so Approach runs synchronously here, and
                    // silent lets its exceptions propagate to the catch below.
                    Approach(cxEvent, callback: callback, silent: true);
                    // An immediate poll between the two phases: a handle signaled right at the end
                    // of the approach is reported as an approach cancel.
                    if (IsCanceled(cxEvent, 0))
                    {
                        throw new Exception("Approach was canceled");
                    }
                    // This second wait stands for the engage step.
                    if (IsCanceled(cxEvent, TimeSpan.FromMilliseconds(5000)))
                    {
                        throw new Exception("Engage was canceled");
                    }
                }
                catch (Exception e)
                {
                    ex = e;
                    if (silent) throw;
                }
                finally
                {
                    if (ex != null && !silent)
                    {
                        Program.ShowErrorMessage(ex, "Approach and Engage Error");                                                
                    }
                }
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(
                _ =>
                {
                    Exception ex = null;
                    try
                    {
                        // As with Approach, the queued work runs the synchronous path silently,
                        // and failures are reported here before the callback runs.
                        ApproachAndEngage(cxEvent, null, silent: true);
                    }
                    catch (Exception e)
                    {
                        ex = e;
                        Program.ShowErrorMessage(e, "Engage Error");
                    }
                    finally
                    {
                        try
                        {
                            callback(ex);
                        }
                        catch (Exception e2)
                        {
                            Program.ShowErrorMessage(e2, "Engage Callback Error");
                        }
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        #endregion ApproachAndEngage
        #endregion Tip Load

        #region Align Laser: Move, Stop, Ret_Pos, Set_Zero_Pos, Set_Zero_Offsets

        private void StopAlignLaser()
        {
            // Stops both laser axes together; there is no single-axis stop.
            alignLaserOffsetXSpeed = 0.0;
            alignLaserOffsetYSpeed = 0.0;
        }

        private void MoveAlignLaserX(double speed /* m/s */)
        {
            alignLaserOffsetXSpeed = speed;
        }

        private void MoveAlignLaserY(double speed /* m/s */)
        {
            alignLaserOffsetYSpeed = speed;
        }

        private void SetAlignLaserX(double x_um)
        {

        }

        private void SetAlignLaserY(double y_um)
        {

        }

        #endregion Align Laser: Move, Stop, Ret_Pos, Set_Zero_Pos, Set_Zero_Offsets


        /// <summary>
        /// Gets the current AFM FocusOffset value.        
        /// </summary>
        double ITipLoadProvider.FocusValue
        {
            get { return _focusValue; }
        }

        /// <summary>
        /// An auto-property with no behaviour; SaveFocusPos does not write to it.
        /// </summary>
        double ITipLoadProvider.SavedFocusValue { get; set; }

        bool ITipLoadProvider.IsCameraZoomed
        {
            get { return _isCameraZoomed; }
            set { _isCameraZoomed = value; }
        }

        /// <summary>
        /// Gets the DataValue that represents the AFM's CrosshairOffset value along the X axis.
        /// This data type is a metric type, which allows for a strongly typed value,
        /// automatic error checking and user-configured units of measure.            
        /// </summary>
        DataValue ITipLoadProvider.CrosshairOffsetXDataValue
        {
            get { return _crosshairOffsetXDataValue; }
        }

        /// <summary>
        /// Gets the DataValue that represents the AFM's CrosshairOffset value along the Y axis.
        /// This data type is a metric type, which allows for a strongly typed value,
        /// automatic error checking and user-configured units of measure.            
        /// </summary>
        DataValue ITipLoadProvider.CrosshairOffsetYDataValue
        {
            get { return _crosshairOffsetYDataValue; }
        }


        double ITipLoadProvider.CrosshairOffsetXValue
        {
            get { return _crosshairOffsetXValue; }
            set {
                // object.Equals on the boxed doubles skips the write and the notification when the
                // value is unchanged. Unlike SetCrosshairOffsetX, this setter leaves the DataValue
                // untouched.
                if (object.Equals(_crosshairOffsetXValue, value))
                {
                    return;
                }
                _crosshairOffsetXValue = value;
                OnPropertyChanged("CrosshairOffsetXValue");
            }
        }

        double ITipLoadProvider.CrosshairOffsetYValue
        {
            get { return _crosshairOffsetYValue; }
            set
            {
                if (object.Equals(_crosshairOffsetYValue, value))
                {
                    return;
                }
                _crosshairOffsetYValue = value;
                OnPropertyChanged("CrosshairOffsetYValue");
            }
        }

        /// <summary>
        /// Always reads false, and assignments are discarded.
        /// </summary>
        bool ITipLoadProvider.IsTipReflectionFocus
        {
            get { return false;}
            set {   }
        }
        double ITipLoadProvider.SampleOffsetXValue
        {
            get { return _sampleOffsetXValue; }
        }

        double ITipLoadProvider.SampleOffsetYValue
        {
            get { return _sampleOffsetYValue; }
        }

        DataValue ITipLoadProvider.StandoffHeightDataValue
        {
            get { return _standoffHeightDataValue; }
        }

        /// <summary>
        /// Always false. The Engaged and Withdrawn events below never fire, because their accessors
        /// discard subscribers.
        /// </summary>
        bool ITipLoadProvider.IsEngaged
        {
            get { return false; }            
        }

        event EngagedHandler ITipLoadProvider.Engaged
        {
            add { }
            remove { }
        }

        event WithdrawnHandler ITipLoadProvider.Withdrawn
        {
            add { }
            remove { }
        }

        double ITipLoadProvider.IRFocusMicrons
        {
            // IR focus is not simulated, so this is a constant zero.
            get { return 0.0; }
        }

        DataValue ITipLoadProvider.AlignLaserOffsetXDataValue
        {
            get { return _alignLaserOffsetXDataValue; }
        }

        DataValue ITipLoadProvider.AlignLaserOffsetYDataValue
        {
            get { return _alignLaserOffsetYDataValue; }
        }

        /// <summary>
        /// The setter writes only the double: no DataValue update and no PropertyChanged, unlike
        /// SetAlignLaserOffsetX.
        /// </summary>
        double ITipLoadProvider.AlignLaserOffsetXValue
        {
            get { return _alignLaserOffsetXValue; }
            set { _alignLaserOffsetXValue = value; }
        }

        double ITipLoadProvider.AlignLaserOffsetYValue
        {
            get { return _alignLaserOffsetYValue; }
            set { _alignLaserOffsetYValue = value; }
        }

        bool ITipLoadProvider.AlignLaserOn
        {
            get { return _alignLaserOn; }
            set { _alignLaserOn = value; }
        }

        bool ITipLoadProvider.MovingAlignLaser
        {
            // Reports false even while the timer is moving the alignment laser.
            get { return false; }
        }

        AlignmentLaserControlBase ITipLoadProvider.AlignmentLaserControl
        {
            get { return m_alignmentLaserControl; }
            set { m_alignmentLaserControl = value; }
        }

        event Action ITipLoadProvider.AlignLaserStarted
        {
            add { }
            remove { }
        }

        event Action ITipLoadProvider.AlignLaserStopped
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Medium is not handled here and falls to a default-constructed DataValue.
        /// </summary>
        DataValue ITipLoadProvider.GetCrosshairXYVelocity(VelocityMode vMode)
        {
            switch (vMode)
            {
                case VelocityMode.Fast:
                    return new DataValue("100.0 um/s");
                case VelocityMode.Slow:
                    return new DataValue("50.0 um/s");
                default:
                    return new DataValue();
            }
        }

        /// <summary>
        /// Unlike the crosshair and alignment laser, the sample supports all three modes.
        /// </summary>
        DataValue ITipLoadProvider.GetSampleXYVelocity(VelocityMode vMode)
        {
            switch (vMode)
            {
                case VelocityMode.Fast:
                    return new DataValue("100 um/s");
                case VelocityMode.Medium:
                    return new DataValue("50 um/s");
                case VelocityMode.Slow:
                    return new DataValue("10 um/s");
                default:
                    return new DataValue();
            }
        }

        /// <summary>
        /// Only Fast and Slow are handled and any other mode throws. AlignLaserXYMove looks up the
        /// velocity before its switch, so even a Stop with another mode throws without stopping the
        /// laser.
        /// </summary>
        DataValue ITipLoadProvider.GetAlignLaserXYVelocity(VelocityMode vMode)
        {
            switch (vMode)
            {
                case VelocityMode.Fast:
                    return new DataValue("100 um/s");
                case VelocityMode.Slow:
                    return new DataValue("50 um/s");
            }

            throw new NotImplementedException();
        }

        void ITipLoadProvider.FocusMove(FocusAction  action)
        {
            // Speeds are in m/s: 1.0e-5 fast and 1.0e-6 slow. Starting from 0, a fast upward move
            // reaches the 2.0e-4 focus maximum after about 20 s, and a slow one after about 200 s.
            switch (action)
            {
                case FocusAction.Stop:
                    {
                        StopFocus();
                        break;
                    }
                case FocusAction.UpFast:
                    {
                        MoveFocus(1.0e-5);
                        break;
                    }
                case FocusAction.UpSlow:
                    {
                        MoveFocus(1.0e-6);
                        break;
                    }

                case FocusAction.DnSlow:
                    {
                        MoveFocus(-1.0e-6);
                        break;
                    }

                case FocusAction.DnFast:
                    {
                        MoveFocus(-1.0e-5);
                        break;
                    }

                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        void ITipLoadProvider.IRFocusMove(FocusAction action)
        {            
            // IR focus has no simulated motion, so every action throws.
            throw new NotImplementedException();
        }

        void ITipLoadProvider.SampleFocusMove(FocusAction action)
        {
            // Uses the same speeds as FocusMove, but drives the focus-then-sample-Z chain in the
            // timer.
            switch (action)
            {
                case FocusAction.Stop:
                    {
                        StopSampleFocus();
                        break;
                    }
                case FocusAction.UpFast:
                    {
                        MoveSampleFocus(1.0e-5);
                        break;
                    }
                case FocusAction.UpSlow:
                    {
                        MoveSampleFocus(1.0e-6);
                        break;
                    }

                case FocusAction.DnSlow:
                    {
                        MoveSampleFocus(-1.0e-6);
                        break;
                    }

                case FocusAction.DnFast:
                    {
                        MoveSampleFocus(-1.0e-5);
                        break;
                    }

                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        void ITipLoadProvider.CrosshairXYMove(StageAction action, VelocityMode vMode)
        {
            // The velocity is resolved before the switch, and its Value is used as the speed. Up
            // and Down drive Y, Right and Left drive X, and the speed is negated for Down and
            // Left.
            var speed = ((ITipLoadProvider)this).GetCrosshairXYVelocity(vMode).Value;
            switch (action)
            {
                case StageAction.Stop:
                    {
                        StopCrosshair();
                        break;
                    }
                case StageAction.Up:
                    {
                        MoveCrosshairY(speed);
                        break;
                    }
                case StageAction.Down:
                    {
                        MoveCrosshairY(-speed);
                        break;
                    }
                case StageAction.Right:
                    {
                        MoveCrosshairX(speed);
                        break;
                    }
                case StageAction.Left:
                    {
                        MoveCrosshairX(-speed);
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        void ITipLoadProvider.SampleXYMove(StageAction action, VelocityMode vMode)
        {
            // The Stop case still looks up a velocity first; every mode resolves here, so that
            // lookup cannot throw.
            var speed = ((ITipLoadProvider)this).GetSampleXYVelocity(vMode).Value;
            switch (action)
            {
                case StageAction.Stop:
                    {
                        StopSample();
                        break;
                    }
                case StageAction.Up:
                    {
                        MoveSampleY(speed);
                        break;
                    }
                case StageAction.Down:
                    {
                        MoveSampleY(-speed);
                        break;
                    }
                case StageAction.Right:
                    {
                        MoveSampleX(speed);
                        break;
                    }
                case StageAction.Left:
                    {
                        MoveSampleX(-speed);
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        void ITipLoadProvider.AlignLaserXYMove(StageAction action, VelocityMode vMode)
        {
            var speed = ((ITipLoadProvider)this).GetAlignLaserXYVelocity(vMode).Value;
            switch (action)
            {
                case StageAction.Stop:
                    {
                        StopAlignLaser();
                        break;
                    }
                case StageAction.Up:
                    {
                        MoveAlignLaserY(speed);
                        break;
                    }
                case StageAction.Down:
                    {
                        MoveAlignLaserY(-speed);
                        break;
                    }
                case StageAction.Right:
                    {
                        MoveAlignLaserX(speed);
                        break;
                    }
                case StageAction.Left:
                    {
                        MoveAlignLaserX(-speed);
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes focus directly, without the range clamp the timer applies, then notifies and
        /// refreshes sample focus.
        /// </summary>
        void ITipLoadProvider.SetFocus(double focus)
        {
            _focusValue = focus;
            _focusDataValue.Value = focus;
            SetFocus(focus);
        }

        /// <summary>
        /// Writes both copies and then calls a helper that does nothing, so no PropertyChanged is
        /// raised for this change.
        /// </summary>
        void ITipLoadProvider.SetCrosshairOffsetX(double x_um)
        {
            _crosshairOffsetXValue = x_um;
            _crosshairOffsetXDataValue.Value = x_um;
            SetCrosshairX(x_um);
        }

        void ITipLoadProvider.SetCrosshairOffsetY(double y_um)
        {
            _crosshairOffsetYValue = y_um;
            _crosshairOffsetYDataValue.Value = y_um;
            SetCrosshairY(y_um);
        }

        /// <summary>
        /// Sets both axes in one call, with the same lack of notification as the single-axis
        /// setters.
        /// </summary>
        void ITipLoadProvider.SetCrosshairOffset(double x_um, double y_um)
        {
            _crosshairOffsetXValue = x_um;
            _crosshairOffsetYValue = y_um;
            _crosshairOffsetXDataValue.Value = x_um;
            _crosshairOffsetYDataValue.Value = y_um;
            SetCrosshairX(x_um);
            SetCrosshairY(y_um);
        }



        /// <summary>
        /// As with the crosshair, both copies are written unclamped and no notification is raised.
        /// </summary>
        void ITipLoadProvider.SetAlignLaserOffsetX(double x_um)
        {
            _alignLaserOffsetXValue = x_um;
            _alignLaserOffsetXDataValue.Value = x_um;
            SetAlignLaserX(x_um);
        }

        void ITipLoadProvider.SetAlignLaserOffsetY(double y_um)
        {
            _alignLaserOffsetYValue = y_um;
            _alignLaserOffsetYDataValue.Value = y_um;
            SetAlignLaserY(y_um);
        }

        void ITipLoadProvider.SetAlignLaserOffset(double x_um, double y_um)
        {
            _alignLaserOffsetXValue = x_um;
            _alignLaserOffsetYValue = y_um;
            _alignLaserOffsetXDataValue.Value = x_um;
            _alignLaserOffsetYDataValue.Value = y_um;
            SetAlignLaserX(x_um);
            SetAlignLaserY(y_um);
        }

        /// <summary>
        /// Sets both copies without raising a notification; nothing else in the class reads the
        /// standoff double.
        /// </summary>
        void ITipLoadProvider.SetStandoffHeight(double standoff)
        {
            _standoffHeightValue = standoff;
            _standoffHeightDataValue.Value = standoff;
        }

        /// <summary>
        /// No approach values are kept, so this does nothing.
        /// </summary>
        void ITipLoadProvider.UpdateApproachValues()
        {
        }

        void ITipLoadProvider.Approach(WaitHandle cxEvent, Action<Exception> callback)
        {
            // Passes silent false, so a synchronous call with a null callback shows its own error
            // message and returns normally.
            Approach(cxEvent, callback, silent: false);
        }

        void ITipLoadProvider.ApproachAndEngage(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            // With the default null callback this runs synchronously on the calling thread for up
            // to about 10 seconds.
            ApproachAndEngage(cxEvent, callback);
        }

        /// <summary>
        /// Display the camera's UI which allows the user to modify the camera settings.
        /// </summary>
        void ITipLoadProvider.CameraOpenSettings()
        {             
        }

        /// <summary>
        /// Camera image and focus-position saving do nothing here.
        /// </summary>
        void ITipLoadProvider.SaveCameraImage()
        {
        }

        void ITipLoadProvider.SaveFocusPos()
        {
        }

        void ITipLoadProvider.StopAllMotors()
        {
            // Stops the timer rather than zeroing the speeds. Because nothing restarts it, a later
            // Move call sets a speed that is never applied.
            dispatcherTimer_Stop();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so that a handler removed on another thread between the null check
            // and the call cannot cause a null reference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
