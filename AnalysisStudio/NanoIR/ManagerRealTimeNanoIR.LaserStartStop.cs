/*
 * Starts and stops IR laser emission and the IR acquisition thread, and moves the actuators that
 * set the beam path for a given wavenumber, power and polarization. Laser start and beam-path
 * moves run synchronously, or, when given a callback, on a thread-pool work item. That work item
 * calls the same method again without a callback and passes any exception to the callback.
 * Cancellation is polled on a WaitHandle between steps. IRStartLaser falls back to
 * LaserStopRequested, which IRStopLaser sets, so a stop request also cancels a start in progress.
 * m_laserEmitChangeComplete is reset while an emission change runs and set again when it ends.
 * Starting and halting the acquisition thread are serialized by locking acqRun.
 */
using Lorvovia.Config;
using AnalysisStudio.AFM;
using Lorvovia.IRLaserCtrl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio.Actuators;
using AnalysisStudio.Hardware;
using AnalysisStudio.Hyperspectral;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region Properties
        /// <summary>
        /// Read the stage x position
        /// </summary>
        /// <returns>Stage x position in um</returns>
        public double GetStagePositionX()
        {
            // Stays 0 when there is no AFM or no stage, so callers get 0 rather than an exception;
            // a stage really at zero also reads 0.
            double x = 0;

            if (rtDirector.AFM != null &&
                rtDirector.AFM.Stage != null)
            {
                x = rtDirector.AFM.Stage.GetPositionX();
            }

            return x;
        }

        #endregion

        #region Real Time IR1 Functionality

        #region IR Start, Stop

        /// <summary>
        /// This function will move the required actuators to the beam path based on wavenumber, power, and polarization.
        /// </summary>
        /// <param name="wavenumber">wavenumber desired on the laser</param>
        /// <param name="power">power desired on the laser in mW</param>
        /// <param name="polarization">polarization rotation angle in degrees</param>
        /// <param name="callback">This paramater will run the actuator in async mode if not null</param>
        public void IRMoveBeamPath2(
            double wavenumber,
            double power,
            double polarization,
            bool withFocusOffsets = true,
            bool keepBeamBlocked = false,
            IEnumerable<IActuator> exempt = null,
            WaitHandle cxEvent = null,
            Action<Exception> callback = null
            )
        {
            // A null callback selects the blocking path; otherwise the same arguments go to a
            // thread-pool item that calls this method again without a callback.
            if (callback == null)
            {

                #region Synchronous execution
                try
                {
                    // Without a caller event, a local never-signaled event is used, so the cancel
                    // checks below never fire and the move runs to the end.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    // An empty exempt set means every actuator present below is moved.
                    exempt = exempt ?? new IActuator[0];

                    // WaitOne(0) polls without blocking; an already signaled event returns before
                    // any hardware is touched.
                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    IRLaserCtrl laser = IRLaser.LaserCtrl;
                    ManagerRealTimeActuators actuators = rtDirector.Actuators;
                    bool ignoreHardware = ConfigFile<ConfigFileAppSettings>.Config.IgnoreHardware;

                    // The focus offset settings are put on the laser controller before the
                    // Get...Value lookups below. The polarization offset is 0 when the rotary
                    // polarizer is disabled. Attenuation keying needs both the rotary and the
                    // wire-grid polarizer enabled.
                    laser.FocusOffsetKeyedToPolarization = actuators.IRRotaryPolarizerEnabled;
                    laser.FocusOffsetKeyedToAttenuation = actuators.IRRotaryPolarizerEnabled && actuators.IsWireGridPolarizerEnabled;
                    laser.FocusOffsetAttenuation = power;
                    laser.FocusOffsetPolarization = actuators.IRRotaryPolarizerEnabled ? polarization : 0;

                    // check for and block the beam path first
                    List<IActuator> beamBlockList = actuators.GetBeamBlockIActuators();
                    // The beam is blocked if beam-block actuators exist and the mesh attenuator
                    // must change for this power and wavenumber, or if the caller asks to keep it
                    // blocked. For example, keepBeamBlocked true with an empty block list still
                    // takes the blocking branch.
                    bool beamBlocked = ((beamBlockList.Count > 0) && actuators.IRMeshAttenuatorMustChange(power, wavenumber)) || keepBeamBlocked;

                    if (beamBlocked)
                    {
                        actuators.BlockBeamPath(false);
                        // Waits up to 5 s (0 s when hardware is ignored) for the block before
                        // other motors move.
                        actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(ignoreHardware ? 0 : 5), cxEvent);
                    }
                    else
                    {
                        // When the beam is not blocked, the list is emptied so those actuators are
                        // not exempted and get their normal positions below.
                        beamBlockList.Clear();
                    }

                    // Beam-block actuators join the exempt set, so the per-actuator moves skip
                    // them while the beam stays blocked. Distinct drops duplicates, and ToList
                    // materializes the sequence once for the many Contains calls.
                    exempt = exempt.Concat(beamBlockList).Distinct().ToList();

                    if (cxEvent.WaitOne(0))
                    {
                        return;
                    }

                    // Power and rotary polarizer are set before the mirrors, while the beam may
                    // still be blocked.
                    IRSetLaserPower(power, wavenumber);
                    actuators.IRSetRotaryPolarizer(polarization, power, wavenumber);

                    // set focusing mirrors for pesturbed focus
                    if (laser.Focus == IRLaserCtrl.FocusLocation.Inside)
                    {
                        // Only with the focus Inside are both focus adjusters moved, each to the
                        // same GetFocusValue(wavenumber) result.
                        actuators.IRFocusAdjustPosition(actuators.GetFocusValue(wavenumber));
                        actuators.IROAPFocusAdjustPosition(actuators.GetFocusValue(wavenumber));
                    }

                    // set up the rest of the actuators
                    IActuator m13 = actuators.M13;
                    // M13, M14, M20 and M30 each move to a wavenumber-dependent value from the
                    // laser controller when present and not exempt. M40 is set from the focus
                    // location instead.
                    if (m13 != null && !exempt.Contains(m13))
                        actuators.IRSetM13(laser.GetM13Value(wavenumber, withFocusOffsets));
                    IActuator m14 = actuators.M14;
                    if (m14 != null && !exempt.Contains(m14))
                        actuators.IRSetM14(laser.GetM14Value(wavenumber, withFocusOffsets));
                    IActuator m20 = actuators.M20;
                    if (m20 != null && !exempt.Contains(m20))
                        actuators.IRSetM20(laser.GetM20Value(wavenumber, withFocusOffsets));
                    IActuator m30 = actuators.M30;
                    if (m30 != null && !exempt.Contains(m30))
                        actuators.IRSetM30(laser.GetM30Value(wavenumber, withFocusOffsets));
                    IActuator m40 = actuators.M40;
                    if (m40 != null && !exempt.Contains(m40))
                        actuators.IRSetM40(laser.Focus);

                    IActuator oapx = actuators.OAPX;
                    if (oapx != null && !exempt.Contains(oapx))
                    {
                        // withFocusOffsets chooses the wavenumber-offset nominal position or the
                        // plain nominal position; OAPY, OAPX2 and OAPY2 follow the same rule.
                        if (withFocusOffsets)
                            actuators.IRSetOAPXToNominalPositionWithOffset(laser, wavenumber);
                        else
                            actuators.IRSetOAPXToNominalPosition();
                    }
                    IActuator oapy = actuators.OAPY;
                    if (oapy != null && !exempt.Contains(oapy))
                    {
                        if (withFocusOffsets)
                            actuators.IRSetOAPYToNominalPositionWithOffset(laser, wavenumber);
                        else
                            actuators.IRSetOAPYToNominalPosition();
                    }
                    IActuator oapx2 = actuators.OAPX2;
                    if (oapx2 != null && !exempt.Contains(oapx2))
                    {
                        if (withFocusOffsets)
                            actuators.IRSetOAPX2ToNominalPositionWithOffset(laser, wavenumber);
                        else
                            actuators.IRSetOAPX2ToNominalPosition();
                    }
                    IActuator oapy2 = actuators.OAPY2;
                    if (oapy2 != null && !exempt.Contains(oapy2))
                    {
                        if (withFocusOffsets)
                            actuators.IRSetOAPY2ToNominalPositionWithOffset(laser, wavenumber);
                        else
                            actuators.IRSetOAPY2ToNominalPosition();
                    }
                    // MREFX and MREFY take wavenumber-dependent values whether or not
                    // withFocusOffsets is set.
                    IActuator mrefx = actuators.MREFX;
                    if (mrefx != null && !exempt.Contains(mrefx))
                        actuators.IRMREFXAdjustPosition(laser.GetMREFXValue(wavenumber));
                    IActuator mrefy = actuators.MREFY;
                    if (mrefy != null && !exempt.Contains(mrefy))
                        actuators.IRMREFYAdjustPosition(laser.GetMREFYValue(wavenumber));

                    // wait for all motors to travel to mesh and filter positions before pulling blocking mechanism, then wait for all motors
                    if (beamBlocked && (!keepBeamBlocked))
                    {
                        // Reached only when this call blocked the beam and the caller did not ask
                        // to keep it blocked. Waits up to 8 s (0 when hardware is ignored) so the
                        // mirrors are in place before the block is lifted.
                        actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(ignoreHardware ? 0 : 8), cxEvent);

                        // A cancel here returns with the beam still blocked.
                        if (cxEvent.WaitOne(0))
                        {
                            return;
                        }

                        // Turn the beam back on
                        if (m13 != null && beamBlockList.Contains(m13))
                        {
                            // Moving the exempted beam-block actuators back to their wavenumber
                            // positions lifts the block; only M13 to M40 entries that are in
                            // beamBlockList are moved here.
                            actuators.IRSetM13(laser.GetM13Value(wavenumber, withFocusOffsets));
                        }
                        if (m14 != null && beamBlockList.Contains(m14))
                        {
                            actuators.IRSetM14(laser.GetM14Value(wavenumber, withFocusOffsets));
                        }
                        if (m20 != null && beamBlockList.Contains(m20))
                        {
                            actuators.IRSetM20(laser.GetM20Value(wavenumber, withFocusOffsets));
                        }
                        if (m30 != null && beamBlockList.Contains(m30))
                        {
                            actuators.IRSetM30(laser.GetM30Value(wavenumber, withFocusOffsets));
                        }
                        if (m40 != null && beamBlockList.Contains(m40))
                        {
                            actuators.IRSetM40(laser.Focus);
                        }
                    }
                    // The final wait of up to 5 s covers all moves, including the unblock, and
                    // also runs when the beam stays blocked.
                    actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(ignoreHardware ? 0 : 5), cxEvent);
                }
                catch (Exception ex)
                {
                    // Any exception in the sequence is wrapped with the method name, keeping the
                    // original as the inner exception.
                    throw new Exception("'IRMoveBeamPath2' error.", ex);
                }
                #endregion Synchronous execution
            }
            else
            {
                #region Asynchronous execution
                // QueueUserWorkItem returning false means nothing was queued and the callback will
                // not run, so the caller gets an exception instead.
                if (!ThreadPool.QueueUserWorkItem((_) =>
                {
                    Exception error = null;
                    try
                    {
                        // The nested call omits callback, so it takes the synchronous branch on
                        // the pool thread.
                        this.IRMoveBeamPath2(
                            wavenumber,
                            power,
                            polarization,
                            withFocusOffsets,
                            keepBeamBlocked,
                            exempt,
                            cxEvent);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        // In finally, the callback runs once per work item, with null on success
                        // or the wrapped exception on failure.
                        callback(error);
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }
                #endregion Asynchronous execution
            }
        }

        /// <summary>
        /// Gets the IR acquisition thread and starts it running
        /// </summary>
        public void IRCoAverageStartACQThread()
        {
            try
            {
                // acqRun is both the lock object and the run signal; holding the lock keeps this
                // start and HaltACQThread from interleaving.
                lock (acqRun)
                {
                    // Start IR acquisition thread
                    acqRun.Set();
                    cancelAcq = false;
                    // A thread is created only when none is recorded. HaltACQThread clears the
                    // reference, so after a halt the next start builds a new thread, while a start
                    // with a thread still recorded only resets co-averaging.
                    if (m_irAcqThread == null)
                    {
                        //Create new thread for data acquisition
                        m_irAcqThread = new Thread(IRAcqThread);
                        // A foreground thread keeps the process alive until it exits.
                        m_irAcqThread.IsBackground = false;
                        m_irAcqThread.Priority = ThreadPriority.Highest;
                        m_irAcqThread.Name = "IR Acquisition";
                        //Re-start the data acquisition thread
                        m_irAcqThread.Start();
                    }
                    else
                    {
                        IRCoAverageACQReset();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are wrapped, with the original as the inner exception.
                throw new Exception("Failed to start ir-acquisition process.", ex);
            }
        }

        /// <summary>
        /// Stops the IR Acquisition thread
        /// </summary>
        public void HaltACQThread()
        {
            try
            {

                Program.WriteDebugToLog("HaltACQThread: starting");
                Program.WriteDebugToLog("HaltACQThread: waiting for acqRun lock");

                // Resetting acqRun under the lock signals the acquisition thread to stop, and the
                // reference is read once into a local for the checks below.
                lock (acqRun)
                {
                    Program.WriteDebugToLog("HaltACQThread: acqRun lock acquired");

                    var thread = m_irAcqThread;

                    Program.WriteDebugToLog(@"HaltACQThread: acqRun.Reset tell thread to stop");

                    acqRun.Reset();

                    if (thread != null && thread.IsAlive)
                    {
                        // Off the UI thread, the halt joins for up to 3 s and aborts on timeout.
                        // On the UI thread it polls with Application.DoEvents instead, so window
                        // messages keep being processed while waiting.
                        if (Program.TheMainForm.InvokeRequired)
                        {
                            // wait for 'Finalizing' to complete
                            Program.WriteDebugToLog(@"HaltACQThread: wait three seconds for thread to end");
                            if (!thread.Join(TimeSpan.FromSeconds(3)))
                            {
                                // thread not responding, abort
                                Program.WriteDebugToLog(@"HaltACQThread: aborting thread, it has not stopped");
                                // Abort is used only after the 3 s join fails, followed by a
                                // half-second pause before the state is cleared.
                                thread.Abort();
                                Thread.Sleep(TimeSpan.FromSeconds(0.5));
                            }
                        }
                        else
                        {
                            // wait for 'Finalizing' to complete
                            Program.WriteDebugToLog(@"HaltACQThread: wait three seconds for thread to end");
                            DateTime timeout = DateTime.Now + TimeSpan.FromSeconds(3);
                            while (thread.IsAlive)
                            {
                                if (DateTime.Now > timeout)
                                {
                                    Program.WriteDebugToLog(@"HaltACQThread: thread failed to end");
                                    // On the UI thread, a thread still alive after 3 s raises
                                    // TimeoutException, which the catch wraps. m_irAcqThread and
                                    // cancelAcq are then left unchanged.
                                    throw new System.TimeoutException();
                                }
                                Application.DoEvents();
                            }
                        }
                    }

                    Program.WriteDebugToLog(@"HaltACQThread: thread halted");
                    // Cleared whether or not a thread existed, so the next
                    // IRCoAverageStartACQThread creates a fresh one.
                    m_irAcqThread = null;
                    cancelAcq = false;

                    Program.WriteDebugToLog(@"HaltACQThread: finished");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Failed to halt ir-acqusition process.", ex);
            }
        }


        /// <summary>
        /// <para>Start IRLaser emission async on laser</para>
        /// <para>Note: It will block until the laser has finished start up -- OR -- cxEvent has been signaled.</para>
        /// </summary>
        /// <param name="callback">If not null then the start laser process will be called async</param>
        public void IRStartLaser(WaitHandle cxEvent, Action<Exception> callback = null)
        {
            // If user doesnt ask for a cancel event use the laser hardware stop event.
            cxEvent = cxEvent ?? LaserStopRequested;

            // A null callback runs the start on the calling thread, blocking until flippers and
            // emission start finish or cxEvent is signaled.
            if (callback == null)
            {
                #region Synchronous start laser
                Program.WriteDebugToLog(@"IRStartLaser: commencing");

                // Reset all events at start
                Program.WriteDebugToLog(@"IRStartLaser: LaserStopRequested.Reset");
                // Reset before the flippers move, so a stop from an earlier run does not cancel
                // this start; an IRStopLaser during the start sets it again.
                LaserStopRequested.Reset();
                Program.WriteDebugToLog(@"IRStartLaser: laserEmitChangeComplete.Reset");
                // Stays reset until the finally below sets it, which happens on every exit,
                // including cancel and failure.
                m_laserEmitChangeComplete.Reset();

                try
                {
                    Program.WriteDebugToLog(@"IRStartLaser: IRSetFlippers");
                    this.rtDirector.Actuators.IRSetFlippers(this.IRLaser, null, cxEvent);
                    Program.WriteDebugToLog(@"IRStartLaser: IRWaitForFlippers");
                    // Waits up to 5 s for the flippers, honoring cxEvent.
                    this.rtDirector.Actuators.IRWaitForFlippers(TimeSpan.FromSeconds(5), cxEvent);

                    if (cxEvent.WaitOne(0))
                    {
                        Program.WriteDebugToLog(@"IRStartLaser: Cancelled");
                        return;
                    }


                    try
                    {
                        Program.WriteDebugToLog(@"IRStartLaser: Start Emit");
                        IRLaser.StartEmit();

                        // The laser counts as on only if it reports emitting and no stop was
                        // requested. For example, a stop arriving during StartEmit leaves
                        // IRLaserOn false, skipping the actuator moves and the started event.
                        IRLaserOn = IRLaser.IsEmitting && !LaserStopRequested.WaitOne(0);

                        Program.WriteDebugToLog(@"IRStartLaser: SetPulseParameters");
                        // Pulse parameters are re-applied whether or not the laser came on.
                        SetPulseParameters(GetPulseParameters(), true);

                        if (IRLaserOn)
                        {
                            Program.WriteDebugToLog(@"IRStartLaser: Move actuators");
                            rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);

                            // Contact mode is forced only in NanoIR acquisition, when the AFM
                            // requires a hot swap and no background is being collected.
                            if (DirectorOfRealtimeManagement.AcqMode.NanoIR == rtDirector.AcquisitionMode &&
                                rtDirector.AFM.IsHotSwapRequired &&
                                !rtDirector.NanoIR.IRCollectingBackground)
                            {
                                Program.WriteDebugToLog(@"IRStartLaser: coerce afm mode");
                                rtDirector.AFM.CoerceAFMMode(AnalysisStudio.AFM.AFMMode.Contact);
                            }

                            Program.WriteDebugToLog(@"IRStartLaser: FireIRLaserStartedEvent");
                            FireIRLaserStartedEvent();

                            Program.WriteDebugToLog(@"IRStartLaser: finished");
                        }
                        // Returns without error even when IRLaserOn is false.
                        return;
                    }
                    catch (Exception ex)
                    {
                        // failed to start the laser properly
                        try
                        {
                            // On any failure after the flippers, the laser is stopped. An error
                            // from that stop is shown to the user, and the original start error is
                            // rethrown.
                            Program.WriteDebugToLog(@"IRStartLaser: Failed to start laser, stopping laser");

                            IRStopLaser();
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2, "Laser Error 2");
                        }
                        // return the laser error message
                        throw ex;
                    }
                }
                finally
                {
                    Program.WriteDebugToLog(@"IRStartLaser: m_laserEmitChangeComplete.Set");
                    m_laserEmitChangeComplete.Set();
                }

                #endregion Synchronous start laser
            }
            else
            {
                #region Asynchronous start laser

                // The pool item calls the synchronous overload and passes the outcome to callback
                // from finally, so callback sees success or failure.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception error = null;

                    try
                    {
                        Program.WriteDebugToLog(@"IRStartLaser: starting laser async");

                        // cxEvent already holds LaserStopRequested if the caller passed null, so
                        // the nested call keeps the same cancel source.
                        IRStartLaser(cxEvent, callback: null);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        Program.WriteDebugToLog(@"IRStartLaser: invoking async callback");
                        callback(error);

                        Program.WriteDebugToLog(@"IRStartLaser: finished async");
                    }
                }))
                {
                    throw new Exception("Insufficient system resources.");
                }

                #endregion Asynchronous start laser
            }
        }

        /// <summary>
        /// <para>Start IRLaser emission async on laser</para>
        /// <para>Note: It will block until the laser has finished start up -- OR -- the specified timeout has expired -- OR -- cxEvent has been signaled.</para>
        /// </summary>
        public void IRStartLaser(TimeSpan timeout, WaitHandle cxEvent = null)
        {
            // If user doesnt ask for a cancel event use the laser hardware stop event.
            cxEvent = cxEvent ?? LaserStopRequested;

            // start the laser async
            Exception localEx = null;
            // complete is set by the start's callback. cancelEvent is the cancel handle given to
            // the start, kept apart from cxEvent so this method can cancel the start itself after
            // a timeout or cxEvent.
            var complete = new ManualResetEvent(false);
            var cancelEvent = new ManualResetEvent(false);
            IRStartLaser(
                cancelEvent,
                ex =>
                {
                    localEx = ex;
                    complete.Set();
                });

            // wait for a cancel event, completion, or time out
            int result = WaitHandle.WaitAny(new WaitHandle[] { cxEvent, complete }, timeout);

            // tell hardware to stop start up
            cancelEvent.Set();

            // WaitAny returns WaitTimeout when neither cxEvent nor complete fired in time; the
            // TimeoutException is then thrown without waiting for the start to end.
            if (WaitHandle.WaitTimeout == result)
            {
                throw new TimeoutException();
            }

            // After cxEvent or completion, this waits for the start's callback, so localEx is
            // final before it is checked and rethrown.
            complete.WaitOne();

            if (localEx != null)
            {
                throw localEx;
            }
        }

        /// <summary>
        /// Stop IRLaser emission
        /// </summary>
        /// <param name="bWait">If true this method will block until the operation completes</param>
        public void IRStopLaser(bool bWait = false)
        {
            // Reset all events at start
            Program.WriteDebugToLog(@"IRStopLaser: LaserStopRequested.Set");
            // Setting LaserStopRequested first cancels a start that uses it as its cancel event.
            // If the start has not yet evaluated IRLaserOn, IRLaserOn also comes out false.
            LaserStopRequested.Set();

            Program.WriteDebugToLog(@"IRStopLaser: IR6455.DisarmCoAverager");
            this.IR6455.DisarmCoAverager();

            // The beam is blocked only when the config asks for it, beam-path startup is complete
            // and the alignment laser is off; the callback re-checks the same condition before
            // waiting on motors.
            if (ConfigFile<ConfigFileIR6455>.Config.BlockBeamPath && this.IsBeamPathStartupComplete && !AlignLaserOn)
            {
                Program.WriteDebugToLog(@"IRStopLaser: Actuators block beam path");
                this.rtDirector.Actuators.BlockBeamPath(false);
            }

            // Emission is stopped only when the laser is ready and not already shutting down;
            // otherwise the method returns after disarming and, if configured, blocking.
            if (IsLaserReady && !IsIRLaserShuttingDown)
            {
                // IRLaser.StopEmit() is an async operation, the next bit of code needs to wait for it to complete
                EventWaitHandle stopComplete = new ManualResetEvent(!bWait);

                // stopComplete starts signaled when bWait is false, so the WaitOne below returns
                // at once. With bWait true, it blocks until the callback sets it after
                // ConfigLaserPulseSource, or in its finally if an earlier step threw.
                Program.WriteDebugToLog(@"IRStopLaser: Stop emit async");
                IRLaser.StopEmit(

                    // This part of the IRStopLaser loop to hardware
                    // will occur after the laser is stopped
                    ex =>
                    {
                        Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback");

                        if (ConfigFile<ConfigFileIR6455>.Config.BlockBeamPath && this.IsBeamPathStartupComplete && !AlignLaserOn)
                        {
                            Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - IRWaitForAllMotors");
                            this.rtDirector.Actuators.IRWaitForAllMotors(TimeSpan.FromSeconds(5));
                        }

                        Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - DisarmCoAverager");
                        IR6455.DisarmCoAverager();

                        Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - FlushCoAverager");
                        IR6455.FlushCoAverager();

                        Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - laserEmitChangecomplete.Reset");
                        // The change-complete event is reset only inside the callback and set
                        // again in its finally, covering the status read and actuator moves.
                        m_laserEmitChangeComplete.Reset();
                        try
                        {
                            IRLaserOn = IRLaser.IsEmitting;

                            Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - ConfigLaserPulseSource");
                            ConfigLaserPulseSource();

                            Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - stopComplete.Set");
                            // Set before the laser-off actuator moves, so a waiting caller resumes
                            // without waiting for them.
                            stopComplete.Set();

                            // The laser-off actuators and the stopped notification run only if the
                            // laser reports it is no longer emitting.
                            if (!IRLaserOn)
                            {
                                Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - move actuators to laser OFF position");
                                rtDirector.Actuators.MoveLaserOffActuators(rtDirector.AcquisitionMode);

                                Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - IRLaserStoppedNotify");
                                IRLaserStoppedNotify();
                            }
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2, "Laser Error");
                        }
                        finally
                        {
                            Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - stopComplete.Set");
                            stopComplete.Set();

                            Program.WriteDebugToLog(@"IRStopLaser: Stop emit async callback - m_laserEmitChangeComplete.Set");
                            m_laserEmitChangeComplete.Set();
                        }

                        // Show any errors raised by IRLaser.StopEmit()
                        try
                        {
                            // A StopEmit error is thrown only to pass it to ShowErrorMessage, and
                            // only while the laser is still ready and present.
                            if (ex != null && IsLaserReady && this.IRLaser != null)
                            {
                                throw ex;
                            }
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2, "Laser Error");
                        }
                    });

                Program.WriteDebugToLog(@"IRStopLaser: waiting for emission to stop");
                stopComplete.WaitOne();
                Program.WriteDebugToLog(@"IRStopLaser: emission stopped");

                try
                {
                    Program.WriteDebugToLog(@"IRStopLaser: Stop emit park");
                    // Parking follows the stopComplete wait; with bWait false, that can be before
                    // emission has stopped. A park failure is shown, not thrown.
                    IRLaser.LaserCtrl.StopEmitPark();
                }
                catch (Exception ex)
                {
                    Program.ShowErrorMessage(
                        new Exception("Unable to park laser wavenumber on 'stop emit'.", ex),
                        "Error");
                }
            }
        }
        #endregion

        #region Alignment Laser
        /// <summary>
        /// Raises AlignmentLaserStarted only when it has subscribers, since invoking a null
        /// delegate throws.
        /// </summary>
        private void AlignmentLaserStartedNotify()
        {
            if (AlignmentLaserStarted != null)
            {
                AlignmentLaserStarted();
            }
        }

        /// <summary>
        /// Same subscriber check as the started notification.
        /// </summary>
        private void AlignmentLaserStoppedNotify()
        {
            if (AlignmentLaserStopped != null)
            {
                AlignmentLaserStopped();
            }
        }
        #endregion

        #region Support
        /// <summary>
        /// This method will initialize the aligmnet laser based on the hardware config
        /// </summary>
        private void InitializeAlignmentLaser()
        {
            //get the configuration, check the specified align laser and init it
            ConfigFileHardware configHardware = ConfigFile<ConfigFileHardware>.Config;
            // Replaces AlignmentLaser with the instance built from the hardware config for this
            // director, then initializes it.
            AlignmentLaser = configHardware.AlignmentLaserConfig.Create(rtDirector);
            AlignmentLaser.Init();
        }
        #endregion
        #endregion
    }
}
