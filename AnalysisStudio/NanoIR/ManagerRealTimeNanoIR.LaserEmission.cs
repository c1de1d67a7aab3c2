/*
 * Drives the IR laser for the real-time nanoIR manager. It covers a single ringdown capture, the
 * ILaserControl tune, start-emit and stop-emit operations, focus correction when the stage moves
 * in X, beam-target conversion, and polling helpers for cancellation and lockin reference lock.
 * LaserRingdownAcq and Deflection_RxCoAverageData pass one packet between threads through
 * rxPacketComplete and rxPacketData. StartEmit clears LaserStopRequested and StopEmit sets it; the
 * ringdown wait and StartEmit's emission check both read it. m_laserEmitChangeComplete is reset
 * while emission is changing and set again when the change ends. Each asynchronous ILaserControl
 * call runs its synchronous form on the thread pool and reports the result through its callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Lorvovia;
using Lorvovia.AXD;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using FocusLocation = Lorvovia.IRLaserCtrl.IRLaserCtrl.FocusLocation;
using Lorvovia.Stage;
using Lorvovia.Utilities;
using static Lorvovia.Utilities.MessageBox;
using Aerotech;
using AnalysisStudio.AFM;

using NationalInstruments.UI;

using NamedSizeF = System.Collections.Generic.KeyValuePair<string, System.Drawing.SizeF>;
using System.Collections.Concurrent;
using AnalysisStudio.Hyperspectral;
using Parameter = Lorvovia.IRLaserCtrl.Parameter;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region ILaserControl and Laser control methods

        /// <summary>
        /// Handler that LaserRingdownAcq attaches while it waits. It keeps only the first Chan1
        /// packet that arrives after rxPacketComplete is reset. The curPt and wavenumber arguments
        /// are not read.
        /// </summary>
        private void Deflection_RxCoAverageData(CoAverageChannel channel, int curPt, double[] data, double wavenumber)
        { 
            // Only care about the first deflection channel here
            if (channel != CoAverageChannel.Chan1)
            {
                return;
            }
            
            // This is unlocked and allows for a race, but we didn't lock in the other functions that set this, so this is fine
            if (rxPacketComplete.WaitOne(0))
            {
                return;
            }

            // The array is stored before the event is set, so the thread woken by rxPacketComplete
            // finds the data already in place.
            rxPacketData = data;
            rxPacketComplete.Set();
        }
        
        /// <summary>
        /// Captures one ringdown. It configures co-averaging, tunes, starts emission, waits
        /// acqDelay if given, arms once and waits up to 5 s for the first Chan1 packet. It returns
        /// that packet, or null if cxEvent or LaserStopRequested signals first. Every failure,
        /// including a tuning timeout and a laser that is not emitting, is rethrown wrapped as
        /// "Failure to acquire ringdown."
        /// </summary>
        public double[] LaserRingdownAcq(WaitHandle cxEvent, double wavenumber, int coaveragesLog2, TimeSpan acqDelay)
        {
            try
            {
                IRStopLaser(true);
                
                // Background collection and the HR co-average trigger are switched off, and the
                // beam is focused on the tip, before the co-averager thread starts.
                IRCollectingBackground = false;
                HRCoAvgTrigEnabled = false;

                IRLaser.LaserCtrl.Focus = FocusLocation.TIP;
                
                IRCoAverageStartACQThread();

                // The reset must come before the handler is attached. While the event stays set,
                // the handler drops every packet.
                rxPacketComplete.Reset();

                // The finally block detaches a new delegate instance for the same method. Delegate
                // removal matches on target and method, so this detaches the handler added here.
                RxCoAverageData += new RxCoAverageDataHandler(Deflection_RxCoAverageData);

                try
                {
                    // With manual re-arm the co-averager captures only after the explicit
                    // ArmCoAverager call below. The trigger is Laser2Trigger when
                    // Trig2LaserPulseEnabled is true in the config, and SystemTrigger otherwise.
                    IRConfigureHSCoAvg(
                        ConfigFile<ConfigFileIR6455>.Config.HSSampleRate,
                        coaveragesLog2,
                        CoAvgReArm.Manual,
                        ConfigFile<ConfigFileIR6455>.Config.Trig2LaserPulseEnabled ? CoAvgTrigger.Laser2Trigger : CoAvgTrigger.SystemTrigger,
                        IR6455Config.Delay
                        );

                    var wait = new ManualResetEvent(false);
                    Exception savedException = null;

                    // IRSetWavelength reports through a callback. The lambda stores any exception
                    // and signals wait, which turns the call into a blocking one with a timeout.
                    IRSetWavelength(wavenumber, Power, RotaryPolarization, (wn, ex) => { savedException = ex; wait.Set(); });

                    // Waits at most 20 s. A timeout (inner exception null) or a reported error
                    // (kept as the inner exception) both abort the capture.
                    if (!wait.WaitOne(TimeSpan.FromSeconds(20)) || savedException != null)
                    {
                        throw new Exception("Laser failed to tune.", savedException);
                    }

                    wait.Reset();

                    // Pulse parameters are reapplied after tuning, with null as the second
                    // argument, whereas StartEmit passes true.
                    SetPulseParameters(GetPulseParameters(), null);

                    // Starts emission with a three-minute limit. cxEvent is passed so the start
                    // can be cancelled.
                    IRStartLaser(TimeSpan.FromMinutes(3), cxEvent);

                    // Cheap cancel
                    if (LaserStopRequested.WaitOne(0) || cxEvent.WaitOne(0))
                    {
                        return null;
                    }

                    // wait for the delay before we arm. Can be cancelled
                    if (acqDelay > TimeSpan.Zero && WaitHandle.WaitAny(new[] {cxEvent, LaserStopRequested}, acqDelay) != WaitHandle.WaitTimeout)
                    {
                        return null;
                    }

                    // Arming while the laser is off would leave nothing to trigger the
                    // co-averager. The capture therefore throws instead of arming.
                    if (IRLaserOn)
                    {
                        Program.WriteDebugToLog("LaserRingdownAcq: IR6455.ArmCoAverager");
                        IR6455.ArmCoAverager();
                    }
                    else
                    {
                        throw new Exception("Laser not emitting.");
                    }

                    // Wait for the CoAvg
                    var nWaitRetVal = WaitHandle.WaitAny(new[] { rxPacketComplete, cxEvent, LaserStopRequested }, TimeSpan.FromSeconds(5));

                    // The event is tested directly rather than through nWaitRetVal. A packet that
                    // lands just after a cancel woke the wait is still returned.
                    if (rxPacketComplete.WaitOne(0))
                    {
                        return rxPacketData;
                    }

                    // Neither a packet nor a cancel arrived within 5 s. The TimeoutException
                    // becomes the inner exception of the ringdown failure.
                    if (nWaitRetVal == WaitHandle.WaitTimeout)
                    {
                        throw new TimeoutException();
                    }

                    // Reached only when cxEvent or LaserStopRequested ended the wait with no
                    // packet stored.
                    return null;
                }
                finally
                {
                    RxCoAverageData -= new RxCoAverageDataHandler(Deflection_RxCoAverageData);

                    // The return value has already been evaluated when finally runs, so the caller
                    // keeps the array. The handler is detached first, so no new packet can be
                    // stored after this line.
                    rxPacketData = null;

                    // Runs on every exit path, including cancellation, timeout and failure.
                    StopIRSteppedAcq();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failure to acquire ringdown.", ex);
            }
        }

        #endregion

        #region Laser stage coupling to laser focus z
        /// <summary>
        /// Stage X-move handler. Correction applies only when UseFocusAxisCorrection is on and
        /// either the IR or alignment laser is on. Both the focus and OAP focus actuators, where
        /// present, get the same value, computed from the current Wavenumber and the new X
        /// position.
        /// </summary>
        public void Stage_OnXAxisMove(double pos)
        {
            if (rtDirector.Actuators.UseFocusAxisCorrection)
            {
                if (IRLaserOn || AlignLaserOn)
                {
                    if (rtDirector.Actuators.IRHasFocus)
                        rtDirector.Actuators.IRFocusAdjustPosition(rtDirector.Actuators.GetFocusValue(Wavenumber, pos));

                    if (rtDirector.Actuators.IRHasOAPFocus)
                        rtDirector.Actuators.IROAPFocusAdjustPosition(rtDirector.Actuators.GetFocusValue(Wavenumber, pos));
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reset while StartEmit or StopEmit changes emission and set when they finish. Callers can
        /// wait on it until emission state has settled.
        /// </summary>
        public WaitHandle IRLaserEmitChangeComplete
        {
            get
            {
                return m_laserEmitChangeComplete;
            }
        }

        #region ILaserControl implementation

        double ILaserControl.Wavenumber
        {
            // Reads from the laser on every access rather than returning a cached value.
            get { return IRLaser.GetWavelength(); }
        }

        bool ILaserControl.IsEmitting
        {
            get { return IRLaser.IsEmitting; }
        }

        bool ILaserControl.IsReady
        {
            get { return IsLaserReady; }
        }

        // set while a tune is under way
        volatile bool ilcTuning;

        /// <summary>
        /// IsTuned and IsMoving are exact opposites, both taken only from ilcTuning. A laser that
        /// has never been tuned therefore reports tuned.
        /// </summary>
        bool ILaserControl.IsTuned
        {
            get { return !ilcTuning; }
        }

        bool ILaserControl.IsMoving
        {
            get { return ilcTuning; }
        }

        IBoxcar ILaserControl.Boxcar
        {
            get { return BoxcarCoAverager; }
        }

        /// <summary>
        /// With no callback it runs on the caller's thread. It returns at once if cxEvent is
        /// already set, applies DG mode, then sets the wavelength, and throws any errors wrapped as
        /// "Laser 'Tune' error." With a callback it queues the same work on the thread pool and
        /// reports through the callback.
        /// </summary>
        void ILaserControl.Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.Tune: commencing tune");

                    // A null cancel handle becomes an unsignalled event. Cancellation is checked
                    // only here, before any laser command.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    var errors = new List<Exception>();

                    // DG mode and wavelength each have their own try, so a DG mode failure still
                    // lets the tune be attempted. Both errors are reported together.
                    try
                    {
                        Program.WriteDebugToLog(string.Format("ILaserControl.Tune: setting DG mode, {0}, parameter on laser", IR6455Config.DGMode));
                        IRLaser.SetParameter(Parameter.DGMode, IR6455Config.DGMode);
                    }
                    catch (Exception ex) { errors.Add(ex); }

                    try
                    {
                        Program.WriteDebugToLog(string.Format("ILaserControl.Tune: tune to wavenumber, {0}", wavenumber));
                        ilcTuning = true;
                        IRLaser.SetWavelength(wavenumber);
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    finally { ilcTuning = false; }

                    if (errors.Any())
                    {
                        // For example, if both steps fail the caller gets an AggregateException of
                        // two; if only one fails, that exception itself is thrown.
                        throw (errors.Count > 1 ? new AggregateException(errors) : errors.First());
                    }

                    Program.WriteDebugToLog("ILaserControl.Tune: finished tune");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Tune' error.", ex);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;
                try
                {
                    Program.WriteDebugToLog("ILaserControl.Tune: Beginning tune asynchronously");
                    // Calls the synchronous form through the interface, with no callback, so the
                    // real tune runs on the pool thread.
                    ctx.Tune(wavenumber, cxEvent);
                    // After a successful tune the callback gets the laser's read-back value. After
                    // a failure it gets the requested wavenumber together with the exception.
                    wavenumber = ctx.Wavenumber;
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.Tune: Invoking tune asynchronous callback");
                        callback(wavenumber, exception);
                        Program.WriteDebugToLog("ILaserControl.Tune: Finished tune asynchronously");
                    }
                    catch (Exception ex)
                    {
                        // A callback exception is shown to the user rather than left unhandled on
                        // a pool thread, where it would end the process.
                        Program.ShowErrorMessage(ex);
                    }
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// With no callback it runs on the caller's thread. It asks the laser to emit, records
        /// IRLaserOn, applies pulse parameters, and if emitting, moves actuators, may switch the
        /// AFM to contact mode, and raises the started event. Errors are collected and thrown
        /// wrapped as "Laser 'StartEmit' error." With a callback it runs the same work on the
        /// thread pool.
        /// </summary>
        void ILaserControl.StartEmit(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.StartEmit: beginning start emit");
                    
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }
                    
                    var errors = new List<Exception>();

                    // Reset before any laser command, so waiters on IRLaserEmitChangeComplete
                    // block until the finally block below sets it.
                    m_laserEmitChangeComplete.Reset();

                    try
                    {
                        // Clears a stop left over from an earlier StopEmit. A StopEmit that
                        // arrives during this call sets it again, and the check below then leaves
                        // IRLaserOn false.
                        LaserStopRequested.Reset();

                        try
                        {
                            Program.WriteDebugToLog("ILaserControl.StartEmit: request laser to start emit");
                            // Its own try lets the emission state still be read and pulse
                            // parameters applied even if the start request throws.
                            IRLaser.StartEmit();
                        }
                        catch (Exception ex) { errors.Add(ex); }

                        try
                        {
                            Program.WriteDebugToLog("ILaserControl.StartEmit: checking if laser is emitting");
                            // Example: the laser reports emitting, but StopEmit ran in between.
                            // IRLaserOn becomes false, so no actuators move and no started event
                            // fires.
                            IRLaserOn = IRLaser.IsEmitting && !LaserStopRequested.WaitOne(0);
                            Program.WriteDebugToLog(string.Format("ILaserControl.StartEmit: is laser emitting? {0}", IRLaserOn));

                            Program.WriteDebugToLog("ILaserControl.StartEmit: set pulse parameters");
                            // Applied whether or not the laser came on, after IRLaserOn has been
                            // decided.
                            SetPulseParameters(GetPulseParameters(), true);

                            if (IRLaserOn)
                            {
                                Program.WriteDebugToLog("ILaserControl.StartEmit: move actuators to laser on position");
                                rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);

                                // This is only applicable to the OAP/PTIR mode
                                if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode &&
                                    rtDirector.AFM.IsHotSwapRequired && // This is for PTIR
                                    !rtDirector.NanoIR.IRCollectingBackground)
                                {
                                    Program.WriteDebugToLog("ILaserControl.StartEmit: coercing AFM contact mode");
                                    rtDirector.AFM.CoerceAFMMode(AFMMode.Contact);
                                }

                                FireIRLaserStartedEvent();
                            }
                        }
                        catch (Exception ex) { errors.Add(ex); }
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    finally
                    {
                        // Set in finally, so waiters are released even when a step threw.
                        m_laserEmitChangeComplete.Set();
                    }

                    if (errors.Any())
                    {
                        throw (errors.Count > 1 ? new AggregateException(errors) : errors.First());
                    }

                    Program.WriteDebugToLog("ILaserControl.StartEmit: finished start emit");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StartEmit' error.", ex);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;
                try
                {
                    Program.WriteDebugToLog("ILaserControl.StartEmit: beginning start emit asynchronously");
                    ctx.StartEmit(cxEvent);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.StartEmit: invoking start emit asynchronous callback");
                        callback(exception);
                        Program.WriteDebugToLog("ILaserControl.StartEmit: finished start emit asynchronously");
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex);
                    }
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// With no callback it sets LaserStopRequested, stops emission, reads IRLaserOn, configures
        /// the pulse source, and if the laser is off, moves actuators and sends the stopped
        /// notification; it then parks the laser. Errors are wrapped as "Laser 'StopEmit' error."
        /// With a callback it runs the same work on the thread pool.
        /// </summary>
        void ILaserControl.StopEmit(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.StopEmit: beginning stop emit");
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    var errors = new List<Exception>();
                    
                    Program.WriteDebugToLog("ILaserControl.StopEmit: LaserStopRequested manual reset event set");
                    // Set before the early returns below, so a running ringdown wait or StartEmit
                    // sees the stop even when the laser is missing, not ready or shutting down.
                    LaserStopRequested.Set();

                    // Flag to prevent disposal races
                    if (IRLaser == null)
                    {
                        return;
                    }

                    if (!IsLaserReady)
                    {
                        return;
                    }

                    if (IsIRLaserShuttingDown)
                    {
                        return;
                    }

                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.StopEmit: call stop emit");
                        IRLaser.StopEmit();
                    }
                    catch (Exception ex) { errors.Add(ex); }

                    Program.WriteDebugToLog("ILaserControl.StopEmit: reset m_laserEmitChangeComplete manual reset event");
                    // Unlike StartEmit, the handle is reset only after the stop request. The
                    // finally block below sets it again.
                    m_laserEmitChangeComplete.Reset();

                    try
                    {
                        IRLaserOn = IRLaser.IsEmitting;
                        Program.WriteDebugToLog(string.Format("ILaserControl.StopEmit: is IR laser is on? {0}", IRLaserOn));

                        Program.WriteDebugToLog("ILaserControl.StopEmit: call ConfigLaserPulseSource");
                        ConfigLaserPulseSource();

                        // Actuators move and the stopped notification goes out only when the laser
                        // confirms it is no longer emitting.
                        if (!IRLaserOn)
                        {
                            Program.WriteDebugToLog("ILaserControl.StopEmit: Move actuators to laser off position");
                            rtDirector.Actuators.MoveLaserOffActuators(rtDirector.AcquisitionMode);

                            Program.WriteDebugToLog("ILaserControl.StopEmit: IRLaserStoppedNotify");
                            IRLaserStoppedNotify();
                        }
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    finally
                    {
                        Program.WriteDebugToLog("ILaserControl.StopEmit: m_laserEmitChangeComplete.Set()");
                        m_laserEmitChangeComplete.Set();
                    }

                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.StopEmit: stop emit park");
                        // Parking is attempted even if the earlier steps failed. Its error is
                        // wrapped as "Laser 'Park' error."
                        IRLaser.LaserCtrl.StopEmitPark();
                    }
                    catch (Exception ex) { errors.Add(new Exception("Laser 'Park' error.", ex)); }

                    // Collected errors are dropped if shutdown began, or the laser stopped being
                    // ready, while this call ran.
                    if (errors.Any() && !IsIRLaserShuttingDown && IsLaserReady)
                    {
                        throw (errors.Count > 1 ? new AggregateException(errors) : errors.First());
                    }

                    Program.WriteDebugToLog("ILaserControl.StopEmit: Stop emit finished");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StopEmit' error.", ex);
                }
            }
            else if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exception = null;
                try
                {
                    Program.WriteDebugToLog("ILaserControl.StopEmit: Commencing stop emit ansychronously");
                    ctx.StopEmit(cxEvent);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.StopEmit: invoking asynchronous callback");
                        callback(exception);
                        Program.WriteDebugToLog("ILaserControl.StopEmit: Finished stop emit ansychronously");
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex);
                    }
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        #endregion

        #region IRLaserOn property
        /// <summary>
        /// The Laser On state of our laser.
        /// </summary>
        public bool IRLaserOn
        {
            get;
            private set;
        }

        /// <summary>
        /// Read by Stage_OnXAxisMove, so focus correction also runs while the alignment laser is
        /// on.
        /// </summary>
        public bool AlignLaserOn
        {
            get;
            private set;
        }

        /// <summary>
        /// Only PowerMeter and Tip have a laser focus location. Any other BeamTarget throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        static FocusLocation ConvertBeamTarget(BeamTarget obj)
        {
            switch (obj)
            {
                case BeamTarget.PowerMeter:
                    return FocusLocation.POWERMETER;

                case BeamTarget.Tip:
                    return FocusLocation.TIP;

                default:
                    throw new ArgumentOutOfRangeException("BeamTarget");
            }
        }

        /// <summary>
        /// Inverse of ConvertBeamTarget. For example, Tip maps to TIP and back to Tip; any other
        /// FocusLocation throws.
        /// </summary>
        static BeamTarget ConvertFocusLocation(FocusLocation obj)
        {
            switch (obj)
            {
                case FocusLocation.POWERMETER:
                    return BeamTarget.PowerMeter;

                case FocusLocation.TIP:
                    return BeamTarget.Tip;

                default:
                    throw new ArgumentOutOfRangeException("FocusLocation");
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Tests if a CancelEvent has been signaled.
        /// If a waithandle is not given, we call thread.sleep, because this helper is often used for polling.
        /// </summary>
        /// <param name="cxEvent">The CancelEvent to test.</param>
        /// <param name="millisecondsTimeout">The number of milliseconds to test.</param>
        private static bool IsCanceled(WaitHandle cxEvent, int millisecondsTimeout = 0)
        {
            // The default of 0 makes this a non-blocking check. With a null handle it becomes
            // Thread.Sleep(0), which only yields. For example, IsCanceled(null, 50) sleeps 50 ms
            // and returns false.
            return IsCanceled(cxEvent, TimeSpan.FromMilliseconds(millisecondsTimeout));
        }

        /// <summary>
        /// Tests if a CancelEvent has been signaled.
        /// If a waithandle is not given, we call thread.sleep, because this helper is often used for polling.
        /// </summary>
        /// <param name="cxEvent">The CancelEvent to test.</param>
        /// <param name="timeout">A timeout to test for.</param>
        private static bool IsCanceled(WaitHandle cxEvent, TimeSpan timeout)
        {
            if (cxEvent == null)
            {
                Thread.Sleep(timeout);
                return false;
            }
            // True only if the handle is signalled within the timeout. A zero timeout tests the
            // current state without waiting.
            return cxEvent.WaitOne(timeout);
        }

        /// <summary>
        /// Tests if a CancelEvent has been signaled.
        /// If a waithandle is not given, we call thread.sleep, because this helper is often used for polling.
        /// </summary>
        /// <param name="cxEvents">The CancelEvents to test.</param>
        /// <param name="millisecondsTimeout">The number of milliseconds to test.</param>
        private static bool IsCanceled(IEnumerable<WaitHandle> cxEvents, int millisecondsTimeout = 0)
        {
            return IsCanceled(cxEvents, TimeSpan.FromMilliseconds(millisecondsTimeout));
        }

        /// <summary>
        /// Tests if a CancelEvent has been signaled.
        /// If a waithandle is not given, we call thread.sleep, because this helper is often used for polling.
        /// </summary>
        /// <param name="cxEvents">The CancelEvents to test.</param>
        /// <param name="timeout">A timeout to test for.</param>
        private static bool IsCanceled(IEnumerable<WaitHandle> cxEvents, TimeSpan timeout)
        {
            // A null or empty collection sleeps for the whole timeout and returns false, just like
            // a null single handle.
            if (cxEvents != null)
            {
                // Materialised once because WaitAny takes an array. The result is true if any
                // handle is signalled before the timeout.
                var cxes = cxEvents.ToArray();
                if (cxes.Length != 0)
                {
                    return WaitHandle.WaitTimeout != WaitHandle.WaitAny(cxes, timeout);
                }
            }
            Thread.Sleep(timeout);
            return false;
        }

        /// <summary>
        /// The cancel tests under the name some pieces call them by.
        /// </summary>
        private static class ProcessManager
        {
            public static bool IsCanceled(IEnumerable<WaitHandle> cxEvents, int millisecondsTimeout = 0) { return ManagerRealTimeNanoIR.IsCanceled(cxEvents, millisecondsTimeout); }
            public static bool IsCanceled(IEnumerable<WaitHandle> cxEvents, TimeSpan timeout) { return ManagerRealTimeNanoIR.IsCanceled(cxEvents, timeout); }
        }

        /// <summary>
        /// Checks that the lockin channels are locked to a reference.
        /// If not, it alerts the user and prompts to continue waiting.
        /// Returns true if canceled or the reference is locked.
        /// </summary>
        /// <param name="cxEvt"></param>
        /// <returns></returns>
        private bool TestForRefLock(IEnumerable<DataChannel> acqChannels, WaitHandle cxEvt)
        {
            return TestForRefLock(acqChannels, new[] { cxEvt });
        }

        /// <summary>
        /// Checks that the lockin channels are locked to a reference.
        /// If not, it alerts the user and prompts to continue waiting.
        /// Returns true if canceled or the reference is locked.
        /// </summary>
        /// <param name="cxEvts"></param>
        /// <returns></returns>
        private bool TestForRefLock(IEnumerable<DataChannel> acqChannels, IEnumerable<WaitHandle> cxEvts)
        {
            // A deferred query: every Any call below enumerates acqChannels again. Reference lock
            // is checked only for channels with IsZI set; if there are none, the method returns
            // true at once.
            var zi = acqChannels.Where(ch => ch.IsZI);

            if (zi.Any())
            {
                // lock in must be reference locked
                DateTime endTest = DateTime.Now + TimeSpan.FromSeconds(5);
                bool goForeverOut = true;
                // The loop ends when the user stops waiting, every ZI channel is locked, or a
                // cancel handle signals. The IsCanceled call also serves as the 50 ms poll delay.
                while (goForeverOut &&
                        zi.Any(ch => !rtDirector.Hardware.Lockin.IsRefLocked(ch)) &&
                        !IsCanceled(cxEvts, TimeSpan.FromMilliseconds(50)))
                {
                    // Example: still unlocked after 5 s, the user is asked. Yes allows 10 more
                    // seconds, so the next prompt comes at about 15 s if lock still has not
                    // arrived.
                    if (DateTime.Now > endTest)
                    {
                        switch (Lorvovia.Utilities.MessageBox.Forms.ShowMessage(
                            "The lockin is not currently reference locked.\nWould you like to continue waiting for reference lock?",
                            "No Reference Lock",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                        {
                            case DialogResult.OK:
                            case DialogResult.Retry:
                            case DialogResult.Yes:
                                endTest = DateTime.Now + TimeSpan.FromSeconds(10);
                                break;

                            case DialogResult.None:
                            case DialogResult.Abort:
                            case DialogResult.No:
                                // No stops waiting without lock, and the method still returns
                                // true, as it does after a cancel.
                                goForeverOut = false;
                                break;

                            default:
                                // Cancel, or any result not listed above, returns false. This is
                                // the only path that does.
                                return false;
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        #endregion
    }
}
