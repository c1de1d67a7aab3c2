/*
 * Models a laser, a boxcar trigger, a positioning actuator, a meter source and a beam optimizer in
 * one object, keeping all of its state in five private fields. Laser and boxcar operations wait on
 * a cancel handle for computed durations and then update those fields. Every operation that takes
 * a callback has two paths: with a null callback it runs on the calling thread, and otherwise it
 * queues itself on the thread pool and reports the result through the callback. Start, Stop and
 * TuneTo combine these primitives, running steering or stopping emission on the pool while the
 * calling thread does the rest, and then joining through a ManualResetEvent. Optimize walks a
 * generated path and, at each point, passes values computed from a rotated two-dimensional
 * Gaussian (TestDataLS and TestDataHS) to the data callbacks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using AnalysisStudio.Actuators;
using Lorvovia.Data;
using Lorvovia.Metric;
using System.Windows;
using Lorvovia.Config;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// This class provides the laser controller with a TestObject-compatible interface -and- 
    /// uses the same interface to bridge those multiple instruments into a resource that exposes a
    /// single class the other modules can interface with.
    /// </summary>
    class NanoIRTestObject : IOptimizeProvider, ILaserControl, IActuator, IMeterable, IDisposable, IBoxcar
    {


        #region IOptimizeProvider Implementation

        /// <summary>
        /// A new four-entry array is built on every read. X and Y of every entry are this object,
        /// so both axes resolve to the single IActuator implementation below, which holds one
        /// position value. The M13/M14 and M20/M30 sets use 3.0 units per step and the other two
        /// use 1.0.
        /// </summary>
        SteeringSet[] IOptimizeProvider.AvailableSteeringSets => new List<SteeringSet>
        {
            new SteeringSet
            {
                Value     = ConfigFileIR6455.SteeringSet.M13M14,
                Name      = "M13/M14",
                Units     = new DataUnit("um"),  
                UnitsPerX = 3.0,
                UnitsPerY = 3.0,
                X         = this,
                Y         = this
            },
            new SteeringSet
            {
                Value     = ConfigFileIR6455.SteeringSet.M20M30,
                Name      = "M20/M30",
                Units     = new DataUnit("um"),  
                UnitsPerX = 3.0,
                UnitsPerY = 3.0,
                X         = this,
                Y         = this
            },
            new SteeringSet
            {
                Value     = ConfigFileIR6455.SteeringSet.OAPXY,
                Name      = "OAPX/Y",
                Units     = new DataUnit("um"),  
                UnitsPerX = 1.0,
                UnitsPerY = 1.0,
                X         = this,
                Y         = this
            },
            new SteeringSet
            {
                Value     = ConfigFileIR6455.SteeringSet.MOVETIP,
                Name      = "Tip Position",
                Units     = new DataUnit("um"),  
                UnitsPerX = 1.0,
                UnitsPerY = 1.0,
                X         = this,
                Y         = this
            },
        }.ToArray();

        /// <summary>
        /// Describes the sample axis of high-speed data. It starts at 0, and the increment is
        /// 0.08e-6 converted from the base unit to the milli prefix, which is 8e-5 ms per sample.
        /// </summary>
        void IOptimizeProvider.GetHSDataXInfo(out string unitStr, out double xStart, out double xIncrement)
        {
            unitStr    = "ms";
            xStart     = 0;
            xIncrement = DataValue.Convert(0.08e-6, Prefix.None, Prefix.Milli);
        }

        /// <summary>
        /// Returns one scan range per zoom level, in ascending order, for every set. With numZooms
        /// 3 and resolution 11 the results are: M13M14 gives 3*10*1, *2, *4 = 30, 60, 120; M20M30
        /// gives 50, 100, 200; MOVETIP gives 12.5, 25, 50; OAPXY gives 20, 40, 80. A numZooms of
        /// zero or less yields an empty array, and only M13M14 depends on resolution.
        /// </summary>
        double[] IOptimizeProvider.GetRangeArrayUm(SteeringSet set, int numZooms, int resolution)
        {
            var res = new List<double>();

            switch (set.Value)
            {
                case ConfigFileIR6455.SteeringSet.M13M14:
                {
                    // The 3 matches the UnitsPerX of 3.0 given for this set, so the range spans
                    // resolution-1 steps of one unit each at the first zoom.
                    double moveSize = 3;
                    for (int i = 0; i < numZooms; i++)
                        res.Add(moveSize*(resolution - 1)*Math.Pow(2, i));
                    break;
                }
                case ConfigFileIR6455.SteeringSet.M20M30:
                {
                    for (int zoom = 0; zoom < numZooms; zoom++)
                        res.Add(50*Math.Pow(2, zoom));
                    break;
                }
                case ConfigFileIR6455.SteeringSet.MOVETIP:
                {
                    for (int zoom = 0; zoom < numZooms; zoom++)
                        res.Add((25/2.0)*Math.Pow(2, zoom));
                    break;
                }
                case ConfigFileIR6455.SteeringSet.OAPXY:
                {
                    double zoomOutBeamMaxSize = 20;
                    double zoomOutBeamSize    = 1;
                    for (int zoom = 0; zoom < numZooms; zoom++)
                        res.Add(zoomOutBeamSize*zoomOutBeamMaxSize*Math.Pow(2, numZooms - 1 - zoom));
                    // Reversing gives 20, 40, 80, the same smallest-first order that the other
                    // sets produce directly.
                    res.Reverse();
                    break;
                }
                default:
                    // Reached for any SteeringSet whose Value is not one of the four cases above.
                    throw new ArgumentOutOfRangeException("SteeringSet");
            }

            return res.ToArray();
        }

        /// <summary>
        /// No table offset is applied for any actuator or wavenumber.
        /// </summary>
        double IOptimizeProvider.GetActuatorTableOffset(IActuator actuator, double wavenumber) => 0;

        /// <summary>
        /// A null completeCallback runs the scan on the caller's thread. Otherwise the else branch
        /// queues a pool work item, which calls Optimize again without completeCallback so that the
        /// synchronous branch does the work, and then reports the outcome.
        /// </summary>
        void IOptimizeProvider.Optimize(OptimizeAxisInfo x, OptimizeAxisInfo y, Pattern pattern,
            TimeSpan firstPointSettleTime, TimeSpan perPointSettleTime, TimeSpan timeConstant, IBoxcar acqTrigger,
            IEnumerable<HSDataChannel> hsChannels, IEnumerable<DataChannel> lsChannels,
            HSOptimizeDataHandler rxHSDataCallback, LSOptimizeDataHandler rxLSDataCallback,
            WaitHandle cxEvent, OptimizeCompleteHandler completeCallback)
        {
            // Null channel lists become empty arrays, so the loop over channels simply delivers
            // nothing.
            hsChannels = hsChannels ?? new HSDataChannel[0];
            lsChannels = lsChannels ?? new DataChannel[0];
            // A fresh unsignalled event is never set, so each WaitOne below just sleeps for its
            // settle time.
            cxEvent    = cxEvent ?? new ManualResetEvent(false);

            //
            // Synchronous optimize.
            //
            if (completeCallback == null)
            {

                var path    = ManagerRealTimeNanoIR.GeneratePath(pattern, x, y);
                var pathLen = path.Length;
                // HSDataChannel entries are upcast to DataChannel and merged with the low-speed
                // list. Distinct means a channel present in both lists gets one callback per
                // point.
                var dataCh  = hsChannels.Concat<DataChannel>(lsChannels).Distinct().ToArray();

                for (int idx = 0; idx < pathLen; idx++)
                {
                    TimeSpan ts;
                    if (idx == 0)
                        ts = firstPointSettleTime;
                    else
                        ts = perPointSettleTime;

                    // The first point waits firstPointSettleTime and every later one waits
                    // perPointSettleTime. If the cancel handle is set during a wait, the scan
                    // returns at once and the remaining points get no callbacks.
                    if (cxEvent.WaitOne(ts)) return;
                    // On this object Arm does nothing, but a caller may pass a different boxcar
                    // here.
                    if (acqTrigger != null) acqTrigger.Arm();

                    Debug.WriteLine($"Acquired pt {path[idx]}");


                    //fake data           
                    var pos0    = new System.Windows.Point(x.StartPos, y.StartPos);
                    // pos1 is the span of the scan, not its end point. For example, StepSize 2 and
                    // Points 11 give 20. It is passed as the sz argument that scales the Gaussian.
                    var pos1    = new System.Windows.Point((x.StepSize*(x.Points - 1)), (y.StepSize*(y.Points - 1)));
                    // Both values depend only on the path point and the scan geometry. The
                    // high-speed array is 4096 samples long.
                    var hsFake  = TestDataHS(path[idx], pos0, pos1, resolutionHardCodedHS);
                    var val=TestDataLS(path[idx], pos0, pos1);

                    foreach (var ch in dataCh)
                    {
                        // A high-speed channel with a null rxHSDataCallback is skipped; it does
                        // not fall through to the low-speed callback.
                        if ((ch as HSDataChannel) != null)
                        {
                            if (rxHSDataCallback != null)
                                rxHSDataCallback(idx, path[idx], (ch as HSDataChannel), hsFake);
                        }
                        else if (rxLSDataCallback != null)
                        {
                            rxLSDataCallback(idx, path[idx], ch, val);
                        }
                    }
                }
            }

            //
            // Asynchronous optimize.
            // Spawn a background thread, and pumpimate events to the caller.
            //
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ((IOptimizeProvider) this).Optimize(x, y, pattern, firstPointSettleTime, perPointSettleTime, timeConstant, acqTrigger, hsChannels, lsChannels, rxHSDataCallback, rxLSDataCallback, cxEvent); }
                    catch (Exception ex) { exception = ex; }
                    finally { completeCallback(exception); }
                });
                // QueueUserWorkItem returning false is turned into an exception on the caller's
                // thread, and no callback is invoked.
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        #endregion

        #region ILaserControl Implementation

        /// <summary>
        /// These properties read the private fields that Tune, StartEmit, StopEmit, SteerBeam and
        /// BlockBeam update. IsReady is constant, and Boxcar returns this same object.
        /// </summary>
        double ILaserControl.Wavenumber => ilcWavenumber;
        bool ILaserControl.IsTuned => ilcIsTuned;
        bool ILaserControl.IsEmitting => ilcIsEmitting;
        bool ILaserControl.IsMoving => ilcIsMoving;
        bool ILaserControl.IsReady => true;
        IBoxcar ILaserControl.Boxcar => this;

        /// <summary>
        /// Synchronous path: returns at once if cxEvent is already set. Otherwise it ramps
        /// ilcWavenumber linearly toward the target at 100 cm^-1 per second, updating it about
        /// every 50 ms so that readers see intermediate values.
        /// </summary>
        void ILaserControl.Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        if (wavenumber != ilcWavenumber)
                        {
                            // IsTuned stays false for the length of the ramp. A request equal to
                            // the current wavenumber skips the ramp and leaves the value
                            // unchanged.
                            ilcIsTuned = false;
                            const double stabilizeRate = 100; // cm^-1/s
                            var timeDelta = wavenumber - ilcWavenumber;
                            // For example, going from 1000 to 1200 gives a delta of 200 and a ramp
                            // of 200/100 = 2 s.
                            var ts = TimeSpan.FromSeconds(Math.Abs(timeDelta/stabilizeRate));
                            var endTime = DateTime.Now + ts;
                            while (DateTime.Now < endTime)
                            {
                                // Seconds ramped-up to endTime --OR--> completeness.
                                var completeness = -(DateTime.Now - endTime).TotalSeconds/ts.TotalSeconds;
                                ilcWavenumber = wavenumber - timeDelta*completeness;
                                // A cancellation returns with the wavenumber left at its
                                // intermediate value. Because this return is inside the try, the
                                // finally below still sets IsTuned to true.
                                if (cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) return;
                            }
                            ilcWavenumber = wavenumber;
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex);
                    }
                    finally
                    {
                        ilcIsTuned = true;
                    }

                    // Collected errors are wrapped in an AggregateException. The outer catch wraps
                    // that again, so callers see Exception, then AggregateException, then the
                    // original error.
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Tune' error.", ex);
                }
            }
            else
            {
                // Asynchronous path: runs the synchronous Tune on a pool thread. On success it
                // replaces wavenumber with the value actually reached, so the callback gets the
                // current reading; on failure it gets the requested value. Exceptions thrown by
                // the callback itself are shown through Program.ShowErrorMessage instead of
                // escaping the pool thread.
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try
                    {
                        ctx.Tune(wavenumber, cxEvent);
                        wavenumber = ctx.Wavenumber;
                    }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(wavenumber, exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Turns emission on after a 0.75 s wait. If emission is already on it returns immediately,
        /// and if cancelled during the wait it leaves IsEmitting false. Errors are wrapped the same
        /// way as in Tune.
        /// </summary>
        void ILaserControl.StartEmit(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        if (ilcIsEmitting) return;
                        const double settleTime = 0.75; // seconds
                        if (cxEvent.WaitOne(TimeSpan.FromSeconds(settleTime))) return;
                        ilcIsEmitting = true;
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StartEmit' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ctx.StartEmit(cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// The counterpart of StartEmit: a 0.3 s wait, after which IsEmitting becomes false. It
        /// does nothing if emission is already off, and a cancellation leaves emission on.
        /// </summary>
        void ILaserControl.StopEmit(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        if (!ilcIsEmitting) return;
                        const double settleTime = 0.3; // seconds
                        if (cxEvent.WaitOne(TimeSpan.FromSeconds(settleTime))) return;
                        ilcIsEmitting = false;
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StopEmit' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ctx.StopEmit(cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Holds IsMoving true for a time proportional to the distance between the requested and
        /// current wavenumber.
        /// </summary>
        void ILaserControl.SteerBeam(BeamSteeringControl steeringControl, WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        const double pixelsPerSec = 1000; // * wavenumbers/sec^-1
                        // For example, a target 500 cm^-1 away from ilcWavenumber gives 0.5 s.
                        // When queued from Start or TuneTo, this value is read on the pool thread
                        // while Tune may already be ramping, so the duration depends on timing. A
                        // null steeringControl fails here and is reported wrapped as a SteerBeam
                        // error.
                        var ts = TimeSpan.FromSeconds(Math.Abs(steeringControl.Wavenumber - ilcWavenumber)/pixelsPerSec);
                        ilcIsMoving = true;
                        // The result of the wait is ignored, so a cancellation only shortens the
                        // wait and IsMoving is still cleared.
                        cxEvent.WaitOne(ts);
                        ilcIsMoving = false;
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'SteerBeam' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ctx.SteerBeam(steeringControl, cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Raises IsMoving for a fixed 0.25 s, or less if cancelled, and then clears it. As in
        /// SteerBeam, a cancellation does not skip the clearing.
        /// </summary>
        void ILaserControl.BlockBeam(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        var ts = TimeSpan.FromSeconds(0.25);
                        ilcIsMoving = true;
                        cxEvent.WaitOne(ts);
                        ilcIsMoving = false;
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'BlockBeam' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ctx.BlockBeam(cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Steering is queued on the thread pool because it gets a callback, while Tune and then
        /// StartEmit run on the calling thread. The two paths join at steerComplete, and errors
        /// from both end up in one AggregateException.
        /// </summary>
        void ILaserControl.Start(BeamSteeringControl steerOptions, BoxcarControl trigOptions, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    // The handle is filled in before steering starts, so the pool thread and this
                    // thread share one cancel event.
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    var steerComplete = new ManualResetEvent(false);
                    var errors = new List<Exception>();

                    // Steer and tune in parallel.
                    ctx.SteerBeam(steerOptions, cxEvent, ex =>
                    {
                        if (ex != null) errors.Add(ex);
                        steerComplete.Set();
                    });

                    try
                    {
                        ctx.Tune(steerOptions.Wavenumber, cxEvent);
                        ctx.StartEmit(cxEvent);

                        // This wait has no timeout. A cancellation still lets it finish, because
                        // SteerBeam's own wait returns when the handle is set.
                        steerComplete.WaitOne();
                        if (trigOptions != null)
                        {
                            // The boxcar is configured and armed only if the trigger settle time
                            // passes without a cancellation. A null trigOptions skips the settle
                            // wait and the boxcar step entirely.
                            if (!cxEvent.WaitOne(trigOptions.SettleTime))
                                ctx.Boxcar.Configure(trigOptions, true, cxEvent);
                        }
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Start' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    double wavenumber = 0;
                    try
                    {
                        ctx.Start(steerOptions, trigOptions, cxEvent);
                        // Reports the wavenumber reached, or 0 if Start threw.
                        wavenumber = ctx.Wavenumber;
                    }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(wavenumber, exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// StopEmit is queued on the pool while the boxcar is cleared and the beam is blocked on
        /// this thread, and then the two paths are joined. cxEvent is not replaced here when null;
        /// each callee substitutes its own unsignalled event.
        /// </summary>
        void ILaserControl.Stop(WaitHandle cxEvent, Action<Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    var stopEmitComplete = new ManualResetEvent(false);
                    var errors = new List<Exception>();

                    // Stop the emitting and shut-off the steering at the same time.
                    ctx.StopEmit(cxEvent, ex =>
                    {
                        if (ex != null) errors.Add(ex);
                        stopEmitComplete.Set();
                    });

                    try
                    {
                        ctx.Boxcar.Clear(cxEvent);
                        ctx.BlockBeam(cxEvent);
                        stopEmitComplete.WaitOne();
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);

                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'Stop' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { ctx.Stop(cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// The same parallel steer-and-tune as Start, without emission or boxcar setup. A null
        /// cxEvent is passed on as is, and each callee substitutes its own event.
        /// </summary>
        void ILaserControl.TuneTo(BeamSteeringControl steerOptions, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            var ctx = this as ILaserControl;
            if (callback == null)
            {
                try
                {
                    var steerComplete = new ManualResetEvent(false);
                    var errors = new List<Exception>();

                    // Steer and tune in parallel.
                    ctx.SteerBeam(steerOptions, cxEvent, ex =>
                    {
                        if (ex != null) errors.Add(ex);
                        steerComplete.Set();
                    });

                    try
                    {
                        ctx.Tune(steerOptions.Wavenumber, cxEvent);
                        steerComplete.WaitOne();
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'TuneTo' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    double wavenumber   = 0;
                    try
                    {
                        ctx.TuneTo(steerOptions, cxEvent);
                        wavenumber = ctx.Wavenumber;
                    }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(wavenumber, exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Every wavenumber is accepted.
        /// </summary>
        bool ILaserControl.ValidWavenumber(double wavenumber)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Waits 100 ms, or until cancelled, and otherwise changes no state. trigControl and armNow
        /// are not read. Errors are reported under the StartAcqTrigger message.
        /// </summary>
        void IBoxcar.Configure(BoxcarControl trigControl, bool armNow, WaitHandle cxEvent, Action<Exception> callback)
        {
            var boxcar = this as IBoxcar;
            if (callback == null)
            {
                try

                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        var ts = TimeSpan.FromMilliseconds(100.0);
                        cxEvent.WaitOne(ts);
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StartAcqTrigger' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { boxcar.Configure(trigControl, armNow, cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Called by Optimize before each point's data is produced, and it has no effect here.
        /// </summary>
        void IBoxcar.Arm()
        {
        }

        /// <summary>
        /// Waits 50 ms, or until cancelled. Stop calls it before blocking the beam.
        /// </summary>
        void IBoxcar.Clear(WaitHandle cxEvent, Action<Exception> callback)
        {
            var boxcar = this as IBoxcar;
            if (callback == null)
            {
                try
                {
                    cxEvent = cxEvent ?? new ManualResetEvent(false);
                    if (cxEvent.WaitOne(0)) return;

                    var errors = new List<Exception>();
                    try
                    {
                        var ts = TimeSpan.FromMilliseconds(50.0);
                        cxEvent.WaitOne(ts);
                    }
                    catch (Exception ex) { errors.Add(ex); }
                    if (errors.Count > 0) throw new AggregateException(errors);
                }
                catch (Exception ex)
                {
                    throw new Exception("Laser 'StopAcqTrigger' error.", ex);
                }
            }
            else
            {
                var asyncThreadProc = new WaitCallback(_ =>
                {
                    Exception exception = null;
                    try     { boxcar.Clear(cxEvent); }
                    catch (Exception x) { exception = x; }
                    finally
                    {
                        try     { callback(exception); }
                        catch (Exception x) { Program.ShowErrorMessage(x); }
                    }
                });
                if (!ThreadPool.QueueUserWorkItem(asyncThreadProc)) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Always reports no samples ready for any channel, and GetData below always returns an
        /// empty array.
        /// </summary>
        int IBoxcar.DataReady(HSCaptureChannel hsChannel)
        {
            return 0;
        }

        double[] IBoxcar.GetData(HSCaptureChannel hsChannel)
        {
            return new double[0];
        }

        /// <summary>
        /// MoveTo and the two step methods are the only writers of iactPos. MoveTo stores any value
        /// as given, without comparing it to RangeMin or RangeMax, and the actuator never reports
        /// itself as moving.
        /// </summary>
        string IActuator.Name         => "test actuator";
        bool IActuator.IsEnabled      => true;
        object IActuator.Configuration   => iactConfig;
        /// <summary>
        /// A plain object instance created once per NanoIR test object and returned as the
        /// actuator's Configuration.
        /// </summary>
        object iactConfig                = new object();
        DataValue IActuator.RangeMin  => new DataValue("-1000 mm", double.NegativeInfinity, double.PositiveInfinity);
        DataValue IActuator.RangeMax  => new DataValue("1000 mm", double.NegativeInfinity, double.PositiveInfinity);
        double IActuator.Position     => iactPos;
        bool IActuator.IsMoving       => false;
        void IActuator.MoveTo(double position) { iactPos = position; }
        void IActuator.WaitStopped(TimeSpan timeout, WaitHandle cxEvent) {}
        void IActuator.Stop() { }

        /// <summary>
        /// Returns a new array of four steps on each read, from largest to smallest.
        /// </summary>
        IStep[] IActuator.StepControl
        {
            get
            {             
                return new IStep[]
                {
                    new Step("1000", 1000.0),
                    new Step("100",  100.0),
                    new Step("10",   10.0),
                    new Step("1",    1.0)
                };
            }
        }

        /// <summary>
        /// The cast requires a Step; any other IStep becomes null here and dereferencing it throws
        /// NullReferenceException.
        /// </summary>
        void IActuator.StepPos(IStep step) { iactPos += (step as Step).Value; }
        void IActuator.StepNeg(IStep step) { iactPos -= (step as Step).Value; }
        /// <summary>
        /// A labelled step size. Instances compare by Value, so a list of steps can be sorted by
        /// size.
        /// </summary>
        public class Step : IStep, IComparable
        {
            public string Label { get; private set; }
            public double Value { get; private set; }
            public Step()                                 {}
            public Step(string label, double value)
            {
                Label = label;
                Value = value;
            }

            string IStep.Label => Label;

            int IComparable.CompareTo(object obj)
            {
                // A null counts as smaller than any Step, and an object that is not a Step throws.
                if (obj == null) return  1;
                if (obj is Step) return Value.CompareTo((obj as Step).Value);
                throw new ArgumentException("Parameter object does not define an actuator 'Step'.");            
            }
        }

        /// <summary>
        /// These members tell a meter to show Sample() as a distance with the milli prefix and one
        /// significant digit.
        /// </summary>
        public Metric Metric => Metric.Distance;
        public Prefix Prefix => Prefix.Milli;
        public int SigFigs   => 1;
        public Color Color   => Color.Tomato;
        public void SetMeterParameters(DataValue meterDataValue)
        {
            // A null target is ignored; otherwise the three meter properties are copied through
            // the IMeterable view of this object.
            if (meterDataValue == null) return;
            meterDataValue.Metric             = (this as IMeterable).Metric;
            meterDataValue.Prefix             = (this as IMeterable).Prefix;
            meterDataValue.SignificantDigits  = (this as IMeterable).SigFigs;
        }
        /// <summary>
        /// The sampled value is the actuator position set by MoveTo or the step methods.
        /// </summary>
        public double Sample() { return (this as IActuator).Position; }

        /// <summary>
        /// The length of every high-speed array that Optimize passes to rxHSDataCallback.
        /// </summary>
        const int resolutionHardCodedHS = 4096;

        /// <summary>
        /// Computes the value of a rotated 2D Gaussian with peak 1 at normalized position (6.9,
        /// 5.25).
        /// </summary>
        public static double TestDataLS(System.Windows.Point pt, System.Windows.Point pt0, System.Windows.Point sz)
        {
            int max = 1;
            double x0 = 6.9, y0 = 5.25;

          
            // Offsets from pt0 are divided by one tenth of the larger span, so a point across the
            // full span maps to 10. If both spans are 0, maxS is 0 and x and y become infinite or
            // NaN.
            double maxS = System.Math.Max(sz.X, sz.Y) / 10;
            double x = (pt.X - pt0.X) / maxS;
            double y = (pt.Y - pt0.Y) / maxS;



            double alpha=-System.Math.PI/8;
            double beta = -3.0*System.Math.PI / 8;

            // a, b and c are the usual coefficients of a Gaussian rotated by alpha (-pi/8), with
            // variance 2.25 along its first axis and 1 along the second.
            double a = 0.5*System.Math.Cos(alpha)*System.Math.Cos(alpha)/2.25 + 0.5*System.Math.Sin(alpha) * System.Math.Sin(alpha) / 1;
            double b = -0.25*System.Math.Sin(2*alpha)/2.25 + 0.25*System.Math.Sin(2*alpha) / 1;
            double c = 0.5*System.Math.Sin(alpha) * System.Math.Sin(alpha) / 2.25 + 0.5*System.Math.Cos(alpha) * System.Math.Cos(alpha) / 1;

            // Math.Pow(E, -q) equals exp(-q). For example, with sz (20, 20), maxS is 2; a point
            // offset by (13.8, 10.5) from pt0 maps to (6.9, 5.25), giving z = 1. Points farther
            // from that center fall toward 0.
            double z=max * System.Math.Pow(System.Math.E, -(a * (x - x0) * (x - x0) + 2 * b * (x - x0) * (y - y0) + c * (y - y0) * (y - y0)));

            return z;
        }

        /// <summary>
        /// Scales a sine of period 2*pi*100, about 628 samples, by the Gaussian value at the same
        /// point. For example, sample 157 gives about z*sin(1.57), close to z. A length of 4096
        /// covers about 6.5 periods.
        /// </summary>
        public static double[] TestDataHS(System.Windows.Point pt, System.Windows.Point pt0, System.Windows.Point sz, int length)
        {
            double[] res = new double[length];
            double z = TestDataLS(pt, pt0, sz);
            for (int i = 0; i < length; i++)
            {
                res[i] = z*System.Math.Sin(i/100.0);
            }
            return res;
        }

        #region Bookkeeping

        /// <summary>
        /// There is nothing to release, so Dispose does nothing.
        /// </summary>
        public void Dispose() {}

        /// <summary>
        /// These flags start false, so IsTuned reads false until the first Tune completes. They are
        /// written from both calling threads and thread-pool work items.
        /// </summary>
        bool   ilcIsEmitting;
        bool   ilcIsTuned;
        bool   ilcIsMoving;
        /// <summary>
        /// The starting wavenumber. The first Tune, SteerBeam and ramp durations are measured from
        /// 1000.
        /// </summary>
        double ilcWavenumber = 1000;
        /// <summary>
        /// The actuator position starts at 0 and is changed only by MoveTo, StepPos and StepNeg.
        /// </summary>
        double iactPos;

        #endregion
    }
}
