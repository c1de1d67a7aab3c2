/*
 * Implements the instrument's laser control contract and pulse parameter API on top of the
 * real-time director's actuators and the IR laser driver. Each ILaserControl operation runs
 * synchronously when no callback is given; with a callback it queues itself on the thread pool,
 * re-enters the synchronous path, and reports the outcome through the callback. Start, Stop and
 * TuneTo overlap work by launching SteerBeam or StopEmit in the background, then joining on a
 * ManualResetEvent before returning. Failures from every step are gathered into one list and
 * rethrown together. SetPulseParameters updates the cached pulse properties at once, then commands
 * pulse width before pulse rate and polls the laser until readings converge, with a cancel wait
 * handle able to cut each wait short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Lorvovia.Plot;
using Lorvovia.AFMAutomation;
using Lorvovia.AFMAutomation.Nanoscope;
using Lorvovia.IIC;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Lorvovia.IRLaserCtrl;
using Lorvovia.PlugIns.Analysis;

using AnalysisStudio.Hyperspectral;
using AnalysisStudio.NanoIR;
using Logger = Lorvovia.Logger;
using Utilities = Lorvovia.Utilities;




namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region ILaserControl

        /// <summary>
        /// Moves the flippers to the requested target and then drives the beam path to the
        /// requested wavenumber, power and polarization. A null callback means the call blocks and
        /// throws on failure. A non-null callback means it returns at once and reports through the
        /// callback instead.
        /// </summary>
        void ILaserControl.SteerBeam(BeamSteeringControl steeringControl, WaitHandle cxEvent, Action<Exception> callback)
        {
            // Explicit interface members are only reachable through an interface reference, so ctx
            // lets the queued worker call back into SteerBeam without a cast.
            ILaserControl ctx = this;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.SteerBeam: commencing steer beam");
                    // A null handle becomes an unsignalled event so later WaitOne(0) checks need
                    // no null tests. An already signalled handle ends the call immediately with no
                    // error.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    // Each step catches its own failure into this list so that a failed flipper
                    // move does not prevent the beam path step from being attempted.
                    List<Exception> errors = new List<Exception>();
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: ir set flippers");
                        // The same converted target is used for the flippers here and for the
                        // laser focus below, so both agree on where the beam goes.
                        rtDirector.Actuators.IRSetFlippers(IRLaser, ConvertBeamTarget(steeringControl.Target));
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: wait for flippers");
                        // Waits at most five seconds for the flippers to settle, and returns early
                        // if cancel fires.
                        rtDirector.Actuators.IRWaitForFlippers(TimeSpan.FromSeconds(5), cxEvent);
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: flippers done");
                        // A cancel seen after the flippers settle returns quietly, skipping the
                        // beam path move entirely.
                        if (cxEvent.WaitOne(0)) return;
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }

                    // Runs even when the flipper step has thrown. Both failures are then reported
                    // together at the end.
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: IRMoveBeamPath2");
                        IRLaser.LaserCtrl.Focus = ConvertBeamTarget(steeringControl.Target);
                        IRMoveBeamPath2(steeringControl.Wavenumber,
                                        steeringControl.Power,
                                        steeringControl.Polarization,
                                        steeringControl.UseSoftOffsets,
                                        steeringControl.BlockBeam,
                                        steeringControl.Exclude,
                                        cxEvent);
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: IRMoveBeamPath2 done");
                        // The cached wavenumber, power and polarization change only when
                        // IRMoveBeamPath2 returned without throwing, so they never claim a
                        // position the beam path did not reach.
                        Wavenumber = steeringControl.Wavenumber;
                        Power = steeringControl.Power;
                        RotaryPolarization = steeringControl.Polarization;
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }

                    // One failure is rethrown as it is; two become an AggregateException. For
                    // example, a flipper timeout plus a beam path fault yields an aggregate of
                    // both. The catch below then wraps either in an exception naming the
                    // operation.
                    if (errors.Any()) throw errors.Count > 1 ? new AggregateException(errors) : errors.First();
                    Program.WriteDebugToLog("ILaserControl.SteerBeam: finished steer beam");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'SteerBeam' error.", ex);
                }
            }
            else
            {
                // The worker re-enters the synchronous branch and converts its outcome into a
                // callback argument: null on success, or the wrapped exception on failure.
                bool scheduled = ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception exception = null;
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.SteerBeam: starting steer beam asynchronously");
                        ctx.SteerBeam(steeringControl, cxEvent);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    finally
                    {
                        try
                        {
                            Program.WriteDebugToLog("ILaserControl.SteerBeam: invoking asynchronous callback");
                            // Called from finally so the caller always hears back, whether the
                            // work succeeded or failed. An exception thrown by the callback itself
                            // is shown to the user instead of escaping the pool thread.
                            callback(exception);
                            Program.WriteDebugToLog("ILaserControl.SteerBeam: finished steer beam asynchronously");
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex);
                        }
                    }
                });

                // When QueueUserWorkItem returns false the work never runs and the callback never
                // fires, so the caller learns of it through this exception.
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Drives the actuators to block the beam path, using the same synchronous and queued
        /// shapes as SteerBeam. A failure surfaces as the inner exception of a 'BlockBeam' error.
        /// </summary>
        void ILaserControl.BlockBeam(WaitHandle cxEvent, Action<Exception> callback)
        {
            ILaserControl ctx = this;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.BlockBeam: start block beam");
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    // A handle that is already signalled skips the actuator move without reporting
                    // any error.
                    if (cxEvent.WaitOne(0)) return;

                    List<Exception> errors = new List<Exception>();
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.BlockBeam: move actuators to block beam path");
                        // This is the only step. The error list keeps the reporting shape
                        // identical to the other operations, so any failure becomes the single
                        // inner exception.
                        rtDirector.Actuators.BlockBeamPath(true, cxEvent);
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }

                    if (errors.Any()) throw errors.Count > 1 ? new AggregateException(errors) : errors.First();
                    Program.WriteDebugToLog("ILaserControl.BlockBeam: finished block beam");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'BlockBeam' error.", ex);
                }
            }
            else
            {
                bool scheduled = ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception exception = null;
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.BlockBeam: start block beam asynchronously");
                        // The synchronous branch is used here so the callback receives either null
                        // or the already wrapped 'BlockBeam' exception.
                        ctx.BlockBeam(cxEvent);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    finally
                    {
                        try
                        {
                            Program.WriteDebugToLog("ILaserControl.BlockBeam: invoke asynchronous callback");
                            callback(exception);
                            Program.WriteDebugToLog("ILaserControl.BlockBeam: finished block beam asynchronously");
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex);
                        }
                    }
                });
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Steers the beam, moves the laser-on actuators, optionally clears and later configures
        /// the boxcar, then tunes and starts emission. Steering overlaps the actuator move and
        /// boxcar clear, and tuning waits until steering has finished.
        /// </summary>
        void ILaserControl.Start(BeamSteeringControl steerOptions, BoxcarControl trigOptions, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            ILaserControl ctx = this;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.Start: commencing");
                    // Start relies on a non-null handle for its own WaitOne call on the settle
                    // time, so a null one is replaced with an event that is never signalled.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    ManualResetEvent steerComplete = new ManualResetEvent(false);

                    List<Exception> errors = new List<Exception>();

                    Program.WriteDebugToLog("ILaserControl.Start: steering beam asynchronously");
                    // Steering is queued on the thread pool. Its callback records any failure in
                    // the shared list and signals steerComplete, which is the join point before
                    // tuning.
                    ctx.SteerBeam(steerOptions, cxEvent, ex => {
                      if (ex != null) errors.Add(ex);
                      steerComplete.Set();
                    });

                    Program.WriteDebugToLog("ILaserControl.Start: moving actuators to Laser ON positions");
                    // This call sits outside the inner try. A failure here goes straight to the
                    // outer wrapper, while the queued steering keeps running in the background.
                    rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);

                    try
                    {
                        if (trigOptions != null)
                        {
                            Program.WriteDebugToLog("ILaserControl.Start: clear boxcar");
                            // The boxcar is touched only when trigger options are supplied.
                            // Without them Start neither clears nor configures it.
                            ctx.Boxcar.Clear(cxEvent);
                        }

                        Program.WriteDebugToLog("ILaserControl.Start: waiting for beam steering to complete");
                        // The wait has no timeout. The steering worker signals from a callback
                        // invoked in its finally block, so this returns once steering ends,
                        // whether it succeeded or failed.
                        steerComplete.WaitOne();
                        Program.WriteDebugToLog("ILaserControl.Start: beam steering completed");

                        Program.WriteDebugToLog($"ILaserControl.Start: tuning to {steerOptions.Wavenumber}cm-1");
                        // A steering failure does not stop tuning or emission, because steering
                        // errors only join the list and are thrown after the remaining steps.
                        ctx.Tune(steerOptions.Wavenumber, cxEvent);

                        Program.WriteDebugToLog("ILaserControl.Start: start emit");
                        ctx.StartEmit(cxEvent);

                        // The boxcar is configured after the settle time has elapsed. If the
                        // handle is signalled during the settle time, WaitOne returns true, the
                        // boxcar stays unconfigured, and Start finishes without error.
                        if (trigOptions != null && !cxEvent.WaitOne(trigOptions.SettleTime))
                        {
                            Program.WriteDebugToLog("ILaserControl.Start: configuring boxcar");
                            ctx.Boxcar.Configure(trigOptions, true, cxEvent);
                        }
                    }
                    catch(Exception ex)
                    {
                        errors.Add(ex);
                    }

                    if (errors.Any()) throw errors.Count > 1 ? new AggregateException(errors) : errors.First();
                    Program.WriteDebugToLog("ILaserControl.Start: finished start");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Start' error.", ex);
                }
            }
            else
            {
                // On success the callback receives the manager's Wavenumber as it stands after
                // Start. On failure it receives 0 together with the exception.
                bool scheduled = ThreadPool.QueueUserWorkItem(_ =>
                {
                  Program.WriteDebugToLog("ILaserControl.Start: starting IR laser asynchronously");
                  Exception exception = null;
                  double wavenumber = 0;

                  try
                  {
                    ctx.Start(steerOptions, trigOptions, cxEvent);
                    wavenumber = ctx.Wavenumber;
                  }
                  catch(Exception ex)
                  {
                    exception = ex;
                  }
                  finally
                  {
                    try
                    {
                      Program.WriteDebugToLog("ILaserControl.Start: invoking asynchronous callback");
                      callback(wavenumber, exception);
                    }
                    catch (Exception ex)
                    {
                      Program.ShowErrorMessage(ex);
                    }
                  }

                  Program.WriteDebugToLog("ILaserControl.Start: Finished IR laser asynchronous startup");
                });
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Stops emission in the background while clearing the boxcar and, when configured,
        /// blocking the beam. It then waits for emission to stop before reporting every failure
        /// together.
        /// </summary>
        void ILaserControl.Stop(WaitHandle cxEvent, Action<Exception> callback)
        {
            ILaserControl ctx = this;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.Stop: stopping");
                    // Set by the StopEmit callback whether or not stopping succeeded, so the wait
                    // below always ends once StopEmit reports back.
                    ManualResetEvent stopEmitComplete = new ManualResetEvent(false);
                    List<Exception> errors = new List<Exception>();

                    Program.WriteDebugToLog("ILaserControl.Stop: stopping emit asynchronously");
                    // StopEmit reports through this callback, which records any error and releases
                    // the join below.
                    ctx.StopEmit(cxEvent, ex =>
                    {
                        if (ex != null) errors.Add(ex);
                        stopEmitComplete.Set();
                    });
                    
                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.Stop: clearing boxcar");
                        // Unlike Start, Stop clears the boxcar unconditionally.
                        ctx.Boxcar.Clear(cxEvent);

                        // The beam is blocked only when the configuration asks for it and
                        // alignment mode is not holding the laser on.
                        if (IR6455Config.BlockBeamPath && !AlignLaserOn)
                        {
                            Program.WriteDebugToLog("ILaserControl.Stop: blocking beam");
                            ctx.BlockBeam(cxEvent);
                        }

                        Program.WriteDebugToLog("ILaserControl.Stop: waiting for emit to stop");
                        // Waits without a timeout. A failure in the boxcar clear or the block
                        // skips this wait, because those steps share the try with it.
                        stopEmitComplete.WaitOne();
                        Program.WriteDebugToLog("ILaserControl.Stop: emit has stopped");
                    }
                    catch(Exception ex)
                    {
                        errors.Add(ex);
                    }

                    if (errors.Any()) throw errors.Count > 1 ? new AggregateException(errors) : errors.First();
                    Program.WriteDebugToLog("ILaserControl.Stop: finished laser stop");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Stop' error.", ex);
                }
            }
            else
            {
                // Same queued pattern as the other operations; the callback receives null or the
                // wrapped 'Stop' exception.
                bool scheduled = ThreadPool.QueueUserWorkItem(_ =>
                {
                    Program.WriteDebugToLog("ILaserControl.Stop: stopping IR laser asynchronously");
                    Exception exception = null;
                    try
                    {
                        ctx.Stop(cxEvent);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }
                    finally
                    {
                        try
                        {
                            Program.WriteDebugToLog("ILaserControl.Stop: invoking asynchronous callback");
                            callback(exception);
                        }
                        catch (Exception ex)
                        {
                            Program.ShowErrorMessage(ex);
                        }
                    }
                    Program.WriteDebugToLog("ILaserControl.Stop: Finished stopping IR laser asynchronously");
                });
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Retunes to a new wavenumber while steering the beam path in parallel. Unlike Start, it
        /// moves no actuators and does not touch the boxcar.
        /// </summary>
        void ILaserControl.TuneTo(BeamSteeringControl steerOptions, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            ILaserControl ctx = this;
            if (callback == null)
            {
                try
                {
                    Program.WriteDebugToLog("ILaserControl.TuneTo: commencing IR laser tune");
                    ManualResetEvent steerComplete = new ManualResetEvent(false);
                    List<Exception> errors = new List<Exception>();

                    Program.WriteDebugToLog("ILaserControl.TuneTo: steering beam asynchronously");
                    // Steering runs in the background so that tuning below starts without waiting
                    // for the beam path.
                    ctx.SteerBeam(steerOptions, cxEvent, ex => {
                      if (ex != null) errors.Add(ex);
                      steerComplete.Set();
                    });

                    try
                    {
                        Program.WriteDebugToLog("ILaserControl.TuneTo: tuning");
                        // Tuning runs on this thread while steering proceeds. If Tune throws, the
                        // join below is skipped and TuneTo fails without waiting for steering to
                        // finish.
                        ctx.Tune(steerOptions.Wavenumber, cxEvent);
                        Program.WriteDebugToLog("ILaserControl.TuneTo: wait for beam steer to complete");
                        // This join ensures TuneTo returns only after the beam path has reached
                        // its target.
                        steerComplete.WaitOne();
                        Program.WriteDebugToLog("ILaserControl.TuneTo: beam steering has finished");
                    }
                    catch(Exception ex)
                    {
                        errors.Add(ex);
                    }

                    if (errors.Any()) throw errors.Count > 1 ? new AggregateException(errors) : errors.First();
                    Program.WriteDebugToLog("ILaserControl.TuneTo: finished laser tune");
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'TuneTo' error.", ex);
                }
            }
            else
            {
                bool scheduled = ThreadPool.QueueUserWorkItem(_ =>
                {
                  Program.WriteDebugToLog("ILaserControl.TuneTo: tuning IR laser asynchronously");
                  Exception exception = null;
                  // Stays 0 when TuneTo fails. On success it holds the manager's Wavenumber, read
                  // after TuneTo returns.
                  double wavenumber = 0;
                  try
                  {
                    ctx.TuneTo(steerOptions, cxEvent);
                    wavenumber = ctx.Wavenumber;
                  }
                  catch(Exception ex)
                  {
                    exception = ex;
                  }
                  finally
                  {
                    try
                    {
                      Program.WriteDebugToLog("ILaserControl.TuneTo: invoking TuneTo asynchronous callback");
                      callback(wavenumber, exception);
                    }
                    catch (Exception ex)
                    {
                      Program.ShowErrorMessage(ex);
                    }
                  }
                  Program.WriteDebugToLog("ILaserControl.TuneTo: finished tuning IR laser asynchronously");
                });
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// A wavenumber counts as valid only when a laser is present and the laser can map that
        /// wavenumber to one of its stages.
        /// </summary>
        bool ILaserControl.ValidWavenumber(double wavenumber)
        {
            if (IRLaser == null) return false;
            return (IRLaser.GetStage(wavenumber) != null);
        }

        #endregion

        #region Pulse Parameter API

        /// <summary>
        /// Gets the current pulse parameters (PRF, PW, DC, DCP) of the laser.
        /// </summary>
        /// <returns>The current pulse parameters of the laser.</returns>
        public PulseParams GetPulseParameters()
        {
            // Built from the cached properties, not read from the laser. During an asynchronous
            // set it therefore already shows the requested values.
            return new PulseParams
            {
                DutyCycle_Percent = DutyCycle,
                DutyCyclePrimacy = DutyCyclePrimacy,
                PulseRate_kHz = PulseRate,
                PulseWidth_ns = PulseWidth
            };
        }

        /// <summary>
        /// Sets the pulse parameters (PRF, PW, DC, DCP) of the laser.
        /// </summary>
        /// <param name="pulseParams">The settings the pulse params should be set to.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetPulseParameters(PulseParams pulseParams, Action<PulseParams, Exception> callback = null)
        {
            // Not forced: once pulse parameters have been set once, a rate or width that rounds to
            // the cached value is not resent.
            return SetPulseParameters(pulseParams, false, callback);
        }

        /// <summary>
        /// Sets the pulse parameters (PRF, PW, DC, DCP) of the laser.
        /// </summary>
        /// <param name="pulseParams">The settings the pulse params should be set to.</param>
        /// <param name="forceUpdate">Whether to force the laser pulse update, even if pulse parameters don't appear to have changed.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetPulseParameters(PulseParams pulseParams, bool forceUpdate, Action<PulseParams, Exception> callback = null)
        {
            // cache previous pulse params
            PulseParams prevPP = GetPulseParameters();

            // sanitize users' preview pulse params
            PulseParams toSetPP = PreviewPulseParameters(pulseParams);

            // should update laser?
            bool updatePulseRate = forceUpdate || !pulseParamsSetOnce || 0 != Math.Round(prevPP.PulseRate_kHz, 4) - Math.Round(toSetPP.PulseRate_kHz, 4);
            // Rates compare at four decimals in kHz and widths at two in ns. For example,
            // 100.00004 and 100.00001 kHz both round to 100.0000, so no rate command is sent. The
            // first call always sends both, because pulseParamsSetOnce is still false.
            bool updatePulseWidth = forceUpdate || !pulseParamsSetOnce || 0 != Math.Round(prevPP.PulseWidth_ns, 2) - Math.Round(toSetPP.PulseWidth_ns, 2);

            // update properties
            // DCP needs to be update to the new value immediately
            DutyCyclePrimacy = toSetPP.DutyCyclePrimacy;
            // mimic what the laser drivers does except do async
            PulseRate = toSetPP.PulseRate_kHz;
            // These targets become visible at once through GetPulseParameters. setLaserPP later
            // overwrites rate and width with what the laser steps return.
            PulseWidth = toSetPP.PulseWidth_ns;
            // When neither rate nor width needs sending, the function returns right after these
            // assignments, so duty cycle and primacy change only in the cache.
            DutyCycle = toSetPP.DutyCycle_Percent;

            // update laser
            if (!(updatePulseRate || updatePulseWidth)) return GetPulseParameters();

            // Confirms the laser answers a pulse rate query by trying the board parameter read
            // first and the laser driver second. Once either source answers, the requested rate is
            // returned and the value read goes only to the log.
            Func<double, double> getLaserPulseRate = pulseRate_ =>
            {
                DateTime t0 = DateTime.Now;
                double pulseRate = 0;
                foreach(var f in new List<Func<double>>()
                {
                    () => IR6455.GetBoardParamF300(Lorvovia.Ir6455.IR6455._F300PARAM.IR6455_PARAM_F300_PULSERATE_SPL),
                    () => IRLaser.GetPulseRate()
                })
                {
                    int tryCount = 0;
                    int maxTries = 3;
                    TimeSpan tryDelay = TimeSpan.FromMilliseconds(20);

                    // Up to three attempts per source, with 20 ms between failed attempts. A
                    // cancel breaks only this loop; the next source then exits at its first check.
                    while (++tryCount <= maxTries)
                    {
                        if (cxEvent.WaitOne(0)) break;

                        Program.WriteDebugToLog($"  Manager.GetPulseRate: attempt {tryCount} at {DateTime.Now - t0}");
                        try
                        {
                            pulseRate = f.Invoke();
                            double pulseRate_kHz = pulseRate / 1E3;
                            Program.WriteDebugToLog($"  Manager.GetPulseRate: read laser of {pulseRate_kHz}kHz (updatePulseRate={updatePulseRate})");
                            Program.WriteDebugToLog($"  Manager.GetPulseRate: returning pulseRate_={pulseRate_}kHz");
                            return pulseRate_;
                        }
                        catch (Exception ex)
                        {
                            Program.WriteDebugToLog($"  Manager.GetPulseRate: error on attempt {tryCount} after {DateTime.Now - t0}: {ex.Message}");
                            if (tryCount == maxTries) break;
                            if (cxEvent.WaitOne(tryDelay)) break;
                        }
                    }
                }

                Program.WriteDebugToLog($"  Manager.GetPulseRate: could not read laser, returning input pr");
                // When neither source answers, or a cancel fires, the requested rate is still
                // returned, so the cache holds the commanded value.
                return pulseRate_;
            };

            Func<double, double> setLaserPulseRate = pulseRate_kHz =>
            {
                double pulseRate = 0;
                // toGet_pulseRate is in Hz. For example, 100.5 kHz becomes 100500 Hz, which is
                // also the whole number Convert.ToUInt32 sends.
                double toGet_pulseRate = pulseRate_kHz * 1E3;
                string pulseRateStr = pulseRate_kHz.ToString("F3");
                Program.WriteDebugToLog(String.Format("  Manager.PulseRate: commanded pulse rate to {0}kHz (updatePulseRate={1})", pulseRateStr, updatePulseRate));
                if (updatePulseRate)
                {
                    CurrentOperationText = String.Format("Setting the pulse rate to {0} kHz", pulseRateStr);
                    IRLaser.SetPulseRate(Convert.ToUInt32(pulseRate_kHz * 1E3));

                    // wait for pulse rate to converge
                    var t0 = DateTime.Now;
                    const double tolerance = 1;
                    const int maxTries = 12;
                    // Polls up to 12 times, waiting 100 ms before each read, so about 1.2 s plus
                    // read time at most. The delta is in kHz: a reading of 99600 Hz against a 100
                    // kHz target gives 0.4, which is under the tolerance of 1 and ends the wait.
                    // Read errors are logged and polling continues.
                    for (int tryCount = 0; tryCount < maxTries; tryCount++)
                    {
                        if (cxEvent.WaitOne(100)) break; // pulse rate needs time to change!

                        try
                        {
                            Program.WriteDebugToLog($"  Manager.PulseRate: try {tryCount} after {DateTime.Now - t0}");

                            pulseRate = IRLaser.GetPulseRate();
                            double delta = Math.Abs(pulseRate - toGet_pulseRate) / 1E3;
                            Program.WriteDebugToLog($"  Manager.PulseRate: received {pulseRate / 1E3}kHz - delta {delta}kHz");

                            if (delta < tolerance) break;
                        }
                        catch(Exception ex)
                        {
                            Program.WriteDebugToLog($"  Manager.PulseRate: error on attempt {tryCount} after {DateTime.Now - t0}: {ex.Message}");
                        }
                    }

                    // Whether or not convergence was seen, the result passes through the read-back
                    // helper, which returns the requested rate.
                    return getLaserPulseRate(pulseRate_kHz);
                }
                else
                {
                    Program.WriteDebugToLog($"  Manager.PulseRate: no commanded pulse rate - re-reading PRF {sizeof(float)} bytes from board");
                    return getLaserPulseRate(pulseRate_kHz);
                }
            };

            Func<double, double> setLaserPulseWidth = pulseWidth_ns =>
            {
                double pulseWidth = 0;
                string pulseWidthStr = pulseWidth_ns.ToString("F3");
                Program.WriteDebugToLog($"  Manager.PulseWidth: commanded pulse width to {pulseWidthStr}ns (updatePulseWidth={updatePulseWidth})");
                if (updatePulseWidth)
                {
                    CurrentOperationText = String.Format("Setting the pulse width to {0} ns", pulseWidthStr);
                    // Width is rounded to whole nanoseconds before sending; for example, 40.6 ns
                    // is sent as 41.
                    IRLaser.SetPulseWidth(Convert.ToUInt32(Math.Round(pulseWidth_ns)));

                    // wait for pulse width to converge
                    DateTime t0 = DateTime.Now;
                    const double tolerance = 1;
                    const int maxTries = 12;
                    TimeSpan readDelay = TimeSpan.FromMilliseconds(25);
                    // Up to 12 reads, 25 ms apart (about 300 ms); a reading within 1 ns of the
                    // request ends the loop. Unlike the rate path, the last value read is
                    // returned. It stays 0 if every read failed or a cancel fired before the first
                    // read.
                    for (int tryCount = 0; tryCount < maxTries; tryCount++)
                    {
                        if (cxEvent.WaitOne(readDelay)) break;
                        try
                        {
                            Program.WriteDebugToLog("  Manager.PulseWidth: try " + tryCount + " after " + (DateTime.Now - t0));

                            pulseWidth = IRLaser.GetPulseWidth();
                            double delta = Math.Abs(pulseWidth - pulseWidth_ns);
                            Program.WriteDebugToLog($"  Manager.PulseWidth: received {pulseWidth}ns - delta {delta}ns");

                            if (delta < tolerance) break;
                        }
                        catch(Exception ex)
                        {
                            Program.WriteDebugToLog($"  Manager.PulseWidth: error on attempt {tryCount} after {DateTime.Now - t0}: {ex.Message}");
                        }
                    }
                    return pulseWidth;
                }
                else
                {
                    Program.WriteDebugToLog("  Manager.PulseWidth: no commanded pulse width - re-reading pulse width from board");
                    // Without a command the width is read straight from the laser. A read failure
                    // here is caught by updateAction's catch and marks the operation failed.
                    return IRLaser.GetPulseWidth();
                }
            };

            // The cached rate and width end up as the values returned by the two laser steps,
            // while duty cycle and primacy keep the requested values.
            Func<PulseParams, PulseParams, PulseParams> setLaserPP = (prev_, to_set_) =>
            {
                // set PW first, then PRF (see ticket #2619)
                prev_.PulseWidth_ns = setLaserPulseWidth(to_set_.PulseWidth_ns);
                prev_.PulseRate_kHz = setLaserPulseRate(to_set_.PulseRate_kHz);

                // the duty cycle primacy doesn't come from the driver... reapply it
                prev_.DutyCyclePrimacy = to_set_.DutyCyclePrimacy;

                // update our cached parameters
                DutyCyclePrimacy = prev_.DutyCyclePrimacy;
                PulseRate = prev_.PulseRate_kHz;
                PulseWidth = prev_.PulseWidth_ns;
                DutyCycle = to_set_.DutyCycle_Percent;

                return prev_;
            };
            
            // Sends to the laser, then raises IRLaserPulseRateChanged with the cached rate so
            // listeners see the final value. The JSON dumps run only in debug mode, and their
            // failures are swallowed.
            Action setAllTheThings = () =>
            {
                setLaserPP(prevPP, toSetPP);

                // the panels show the pulse rate set
                IRLaserPulseRateChanged?.Invoke(PulseRate);

                // only waste CPU printing this junk when we care
                if (Program.DebugMode)
                {
                    Program.WriteDebugToLog("  Manager.PulseParams.SetAllTheThings: commande laser pulse params");
                    try { Program.WriteDebugToLog("    prevPP=" + prevPP.ToJSON()); }
                    catch(Exception ex) { Program.WriteDebugToLog("    prevPP=<FAILED JSON>"); }
                    try { Program.WriteDebugToLog("    toSetPP=" + toSetPP.ToJSON()); }
                    catch(Exception ex) { Program.WriteDebugToLog("    toSetPP=<FAILED JSON>"); }
                }
            };

            // blow past Action if single-threaded
            Action updateAction = () =>
            {
                // A cancel before the work starts returns without touching the laser and without
                // invoking the callback.
                if (cxEvent.WaitOne(0)) return;

                try
                {
                    Program.WriteDebugToLog("ManagerRealTimeNanoIR.UpdatePulseParameters: start");

                    Program.WriteDebugToLog("  ManagerRealTimeNanoIR.UpdatePulseParameters: delegating to ManagerInstrument");
                    try
                    {
                        if (!cxEvent.WaitOne(0))
                        {
                            // The parameters go to the actuator layer first. Failures there are
                            // logged and swallowed, so the direct laser commands below still run.
                            rtDirector.Actuators.IRSetParameters(toSetPP);
                        }
                        else
                        {
                            Program.WriteDebugToLog("  ManagerRealTimeNanoIR.UpdatePulseParameters: aborting");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Lorvovia.Logger.Logger.Instance.LogError(ex);
                        Program.WriteDebugToLog("    ManagerInstrument.UpdatePulseParameters: " + ex.Message);
                    }

                    setAllTheThings();
                    // The status turns Done only on calls after the first; the first successful
                    // call just sets the flag.
                    if (pulseParamsSetOnce)
                    {
                      OperationStatus = Lorvovia.WorkStatus.Done;
                      CurrentOperationText = "Done";
                    }
                    pulseParamsSetOnce = true;

                    Program.WriteDebugToLog("ManagerRealTimeNanoIR.UpdatePulseParameters: Done");
                    // This runs inside the try. An exception from the callback itself lands in the
                    // catch below, where, unless cancelled, the callback is invoked a second time
                    // with that exception.
                    if (callback != null) callback.Invoke(prevPP, null);
                }
                catch (Exception ex)
                {
                    Logger.Logger.Instance.LogError(ex);

                    // Once cancelled, the failure is only logged: no status change, no callback,
                    // no message box.
                    if (!cxEvent.WaitOne(0)) // don't bother showing errors since we're stopping anyway
                    {
                        OperationStatus = Lorvovia.WorkStatus.Failed;
                        // An ExceptionRepeat message is shown as it is; any other message gets the
                        // error prefix.
                        if (ex is ExceptionRepeat) CurrentOperationText = ex.Message;
                        else CurrentOperationText = "Error. " + ex.Message;

                        if (callback != null) callback.Invoke(prevPP, ex);
                        else Program.ShowErrorMessage(CurrentOperationText);
                    }
                }
            };

            // go
            if (callback == null) updateAction();
            else
            {
                // updateAction catches its own errors, so this wrapper's catch only sees
                // exceptions raised from within that catch block, such as one thrown by the
                // callback there.
                bool scheduled = System.Threading.ThreadPool.QueueUserWorkItem(_ => {
                    Exception exception = null;
                    // perform action
                    try
                    {
                        updateAction();
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    // invoke callback if fails/incomplete
                    if (exception != null && callback != null) callback(prevPP, exception);
                });
                if (!scheduled) throw new Exception("Insufficient system resources.");
            }

            // In the asynchronous case this snapshot is taken before or while the worker runs. It
            // reflects the values assigned above, not what the laser later reports.
            return GetPulseParameters();
        }

        /// <summary>
        /// Sets the pulse rate of the laser.
        /// </summary>
        /// <param name="pulseRate_kHz">The pulse rate, in kHz, to set the laser to.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetPulseRate(double pulseRate_kHz, Action<PulseParams, Exception> callback = null)
        {
            // Starts from the cached parameters so only the rate differs when they reach
            // PreviewPulseParameters. The setters below follow the same pattern for their own
            // field.
            var pp = GetPulseParameters();
            pp.PulseRate_kHz = pulseRate_kHz;
            return SetPulseParameters(pp, callback);
        }
        /// <summary>
        /// Sets the pulse width of the laser.
        /// </summary>
        /// <param name="pulseWidth_ns">The pulse width, in ns, to set the laser to.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetPulseWidth(double pulseWidth_ns, Action<PulseParams, Exception> callback = null)
        {
            var pp = GetPulseParameters();
            pp.PulseWidth_ns = pulseWidth_ns;
            // Only the width differs from the cache, so unless preview adjusts the rate, the rate
            // comparison matches and only a width command is sent.
            return SetPulseParameters(pp, callback);
        }
        /// <summary>
        /// Sets the duty cycle of the laser.
        /// </summary>
        /// <param name="dutyCycle_Percent">The duty cycle, between [0.0,1.0], to set the laser to.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetDutyCycle(double dutyCycle_Percent, Action<PulseParams, Exception> callback = null)
        {
            var pp = GetPulseParameters();
            pp.DutyCycle_Percent = dutyCycle_Percent;
            // Duty cycle is not compared for changes. It reaches the laser only when preview
            // alters rate or width, or on the first call.
            return SetPulseParameters(pp, callback);
        }
        /// <summary>
        /// Sets the how the laser pulse rate and pulse width are computed.
        /// </summary>
        /// <param name="dutyCyclePrimacy">True to set the DCP; False to set the PW.</param>
        /// <param name="callback">An optional callback to be invoked indicating that the set is complete.</param>
        /// <returns>The previous pulse parameters of the laser.</returns>
        public PulseParams SetDutyCyclePrimacy(bool dutyCyclePrimacy, Action<PulseParams, Exception> callback = null)
        {
            var pp = GetPulseParameters();
            pp.DutyCyclePrimacy = dutyCyclePrimacy;
            // Changing only primacy sends nothing to the laser once parameters have been set,
            // unless preview changes rate or width; otherwise only the cached primacy updates.
            return SetPulseParameters(pp, callback);
        }

        #endregion
    }
}
