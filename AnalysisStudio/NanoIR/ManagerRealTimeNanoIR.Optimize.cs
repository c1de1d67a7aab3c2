/*
 * Runs an optimization scan over two actuator axes and exposes hyperspectral acquisition state.
 * Optimize builds a point path, then at each point moves both actuators, waits to settle, and
 * samples low-speed lock-in channels and high-speed boxcar channels, passing each value to the
 * caller's callbacks. Without a completion callback it runs on the calling thread; with one, it
 * queues itself on the thread pool with a null callback, so the inner call takes the synchronous
 * branch and any exception is handed to the completion callback. A cancel wait handle is polled
 * after moves, during the settle wait and between channels. GeneratePath orders points as raster,
 * serpentine or spiral.
 */
#define ALLOW_DEBUG_LOGGING
#define USE_OPTIMIZE_ACQDIRECT_TO_ACQUIRE

namespace AnalysisStudio.NanoIR
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Actuators;
    using Aerotech.Ensemble;
    using Lorvovia;
    using Lorvovia.Data;
    using Lorvovia.IRLaserCtrl;
    using AFM;
    using Microsoft.Win32;
    using WinForms = System.Windows.Forms;
    using Point = System.Windows.Point;
    using Color = System.Windows.Media.Color;
    using Lorvovia.Metric;
    using Lorvovia.Plot;
    using Lorvovia.AXD;
    using Hyperspectral;

    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region IOptimizeProvider

        /// <summary>
        /// Explicit interface implementation. The single method serves both blocking and
        /// asynchronous use: the null test on completeCallback picks the mode, and the asynchronous
        /// branch re-enters this method with a null callback.
        /// </summary>
        void IOptimizeProvider.Optimize(
            OptimizeAxisInfo x, OptimizeAxisInfo y, Pattern pattern, TimeSpan firstPointSettleTime, TimeSpan perPointSettleTime, TimeSpan timeConstant,
            IBoxcar acqTrigger, IEnumerable<HSDataChannel> hsChannels, IEnumerable<DataChannel> lsChannels,
            HSOptimizeDataHandler rxHSDataCallback, LSOptimizeDataHandler rxLSDataCallback, WaitHandle cxEvent, OptimizeCompleteHandler completeCallback)
        {
            Program.WriteDebugToLog("IOptimizeProvider.Optimize: beginning optimize", "Optimize");

            // Null channel lists become empty arrays so the sampling loops run zero times. A fresh
            // unsignalled event as cxEvent means cancellation can never fire, so every WaitOne on
            // it just waits out its timeout.
            if (hsChannels == null) { hsChannels = new HSDataChannel[] { }; }
            if (lsChannels == null) { lsChannels = new DataChannel[] { }; }
            if (cxEvent == null) { cxEvent = new ManualResetEvent(false); }

            // Synchronous branch: everything inside runs on the calling thread and errors
            // propagate as exceptions.
            if (completeCallback == null)
            {
                // Maps each low-speed channel to the object its CreateChannel returned; sampling
                // looks objects up here, and the finally block disposes them.
                Dictionary<DataChannel, object> channels = new Dictionary<DataChannel, object>();
                try
                {
                    // Clamps the time constant to at least 1 ms, e.g. TimeSpan.Zero gives 0.001 s.
                    double optimizeTimeConst = Math.Max(timeConstant.TotalSeconds, 0.001);

                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: Update lockin time constanstant", "Optimize");
                    this.rtDirector.Hardware.UpdateLockinTimeConstant(lsChannels, optimizeTimeConst);
                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: Test for reference lock", "Optimize");
                    // A failed reference lock ends the scan without an exception; the finally
                    // block still stops the axes, and in the thread-pool case the completion
                    // callback then receives a null exception.
                    if (!this.TestForRefLock(lsChannels, cxEvent))
                    {
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: returning early due to failed reference lock", "Optimize");
                        return;
                    }

                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: subscribe to channel objects", "Optimize");
                    foreach (DataChannel channel in lsChannels)
                    {
                        Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: create channel for {0}", channel.ToString()), "Optimize");
                        object channelInfo = channel.CreateChannel();

                        // The ZIChannel and CompoundChannel checks are independent; an object of
                        // neither type is stored unsubscribed.
                        ZIChannel zChannel = channelInfo as ZIChannel;
                        if (zChannel != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: subscribe to zurich channel", "Optimize");
                            zChannel.Subscribe();
                        }

                        CompoundChannel cChannel = channelInfo as CompoundChannel;
                        if (cChannel != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: subscribe to compound channel", "Optimize");
                            cChannel.Subscribe();
                        }

                        // Dictionary.Add throws on a duplicate channel, which the outer catch
                        // wraps.
                        channels.Add(channel, channelInfo);
                    }

                    //get the path, initialize the timing stuff
                    Point[] path = GeneratePath(pattern, x, y);
                    // The first point settles for firstPointSettleTime; after it, curSettleTime
                    // switches to perPointSettleTime.
                    TimeSpan curSettleTime = firstPointSettleTime;


                    //set max velocity
                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: prepare x and y actuators", "Optimize");
                    // Only actuators implementing IContinuousVelocity are set to their maximum
                    // velocity; others keep their current settings.
                    IContinuousVelocity cVelX = x.Actuator as IContinuousVelocity;
                    IContinuousVelocity cVelY = y.Actuator as IContinuousVelocity;
                    if (cVelX != null)
                    {
                        Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: set x axis actuator, {0}, velocity", x.Actuator.ToString()), "Optimize");
                        cVelX.Velocity = cVelX.VelocityMax.Value;
                    }
                    if (cVelY != null)
                    {
                        Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: set y axis actuator, {0}, velocity", y.Actuator.ToString()), "Optimize");
                        cVelY.Velocity = cVelY.VelocityMax.Value;
                    }

                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: iterate over path", "Optimize");
                    for (int i = 0; i < path.Length; i++)
                    {
                        Point curP = path[i];
                        Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: move actuator to point {0}", curP.ToString()), "Optimize");

                        //Move to current point
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: move x actuator", "Optimize");
                        // Both moves are issued before either wait, and each wait lasts up to a
                        // day or until cxEvent is signalled.
                        x.Actuator.MoveTo(curP.X);
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: move y actuator", "Optimize");
                        y.Actuator.MoveTo(curP.Y);
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: wait for actuators", "Optimize");
                        x.Actuator.WaitStopped(TimeSpan.FromDays(1), cxEvent);
                        // The WaitStopped results are ignored; a cancellation during the move is
                        // detected by the settle wait below.
                        y.Actuator.WaitStopped(TimeSpan.FromDays(1), cxEvent);
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: actuators finished", "Optimize");

                        //Check whether the optimize has been cancelled via the cancel handle, if so - exit quietly, as this is a self-imposed exit condition
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: check cancel manual reset event", "Optimize");
                        // WaitOne with the settle time is both the settle delay and the cancel
                        // check: it returns true as soon as cxEvent is signalled, otherwise false
                        // after the full delay.
                        if (cxEvent.WaitOne(curSettleTime))
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: cancelled, exiting early", "Optimize");
                            return;
                        }
                        curSettleTime = perPointSettleTime;



                        //Get low speed sample data
                        if (acqTrigger != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: arm acqTrigger", "Optimize");
                            // Arming happens after settling and before any data is read, so the
                            // trigger's acquisition belongs to this point.
                            acqTrigger.Arm();
                        }

                        if (rxLSDataCallback != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: get low speed data", "Optimize");
                            foreach (DataChannel channel in lsChannels)
                            {
                                Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: get data for {0}", channel), "Optimize");
                                // SampleChannel receives the object created for the channel, not
                                // the DataChannel itself.
                                double val = this.rtDirector.AFM.SampleChannel(channels[channel]);

                                Program.WriteDebugToLog("IOptimizeProvider.Optimize: call rxLSDataCallback", "Optimize");
                                // The callback gets the point index and its coordinates, so
                                // callers can place the value on the path.
                                rxLSDataCallback(i, path[i], channel, val);

                                // A non-blocking cancel check after each channel lets a long
                                // channel list stop part way through a point.
                                if (cxEvent.WaitOne(0))
                                {
                                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: cancelled, exiting early", "Optimize");
                                    return;
                                }
                            }
                        }

                        if (rxHSDataCallback != null)
                        {
                            //Get high speed sample data
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: get high speed data", "Optimize");
                            foreach (HSDataChannel channel in hsChannels)
                            {
                                Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: get data for {0}", channel), "Optimize");

                                // The armed trigger is preferred as the data source; otherwise the
                                // shared BoxcarCoAverager is used, and having neither is an error.
                                IBoxcar boxcar = acqTrigger ?? this.BoxcarCoAverager;
                                if (boxcar == null)
                                    throw new Exception("Boxcar coaverager interface not available.");

                                while (boxcar.DataReady(channel.HSChannel) <= 0 && !cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))) ;

                                // The preceding loop polls DataReady every 50 ms until it is
                                // positive or cxEvent is set; this check tells those two exits
                                // apart.
                                if (cxEvent.WaitOne(0))
                                {
                                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: cancelled, exiting early", "Optimize");
                                    return;
                                }

                                Program.WriteDebugToLog("IOptimizeProvider.Optimize: call boxcar to get data", "Optimize");
                                double[] data = boxcar.GetData(channel.HSChannel);
                                // A null or empty array from the boxcar is treated as an error
                                // rather than passed on.
                                if (data == null || data.Count() <= 0)
                                    throw new Exception("Invalid boxcar data received.");

                                Program.WriteDebugToLog("IOptimizeProvider.Optimize: call rxHSDataCallback", "Optimize");
                                rxHSDataCallback(i, path[i], channel, data);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Every failure above, including the boxcar errors, leaves as one wrapper
                    // exception with the original as inner exception.
                    throw new Exception("\'Optimize Provider\' error.", exc);
                }
                finally
                {
                    // Each cleanup step has its own try so a failure stopping one axis does not
                    // skip stopping the other or disposing channels; stop errors are discarded.
                    try
                    {
                        if (x != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: stop x actuator", "Optimize");
                            x.Actuator.Stop();
                        }
                    }
                    catch { }

                    try
                    {
                        if (y != null)
                        {
                            Program.WriteDebugToLog("IOptimizeProvider.Optimize: stop y actuator", "Optimize");
                            y.Actuator.Stop();
                        }
                    }
                    catch { }

                    try
                    {
                        Program.WriteDebugToLog("IOptimizeProvider.Optimize: dispose channel objects", "Optimize");
                        // Only channel objects that implement IDisposable are disposed; a disposal
                        // error is shown to the user instead of being thrown out of the finally
                        // block.
                        foreach (IDisposable disp in channels.Values.Where(o => o is IDisposable).Cast<IDisposable>())
                        {
                            Program.WriteDebugToLog(string.Format("IOptimizeProvider.Optimize: dispose {0} channel", disp.ToString()), "Optimize");
                            disp.Dispose();
                        }
                    }
                    catch (Exception exc)
                    {
                        Program.ShowErrorMessage(exc, "Error disposing of channel information.");
                    }
                }

                return;
            }

            // Asynchronous branch: the whole scan runs on a thread-pool thread, and a false return
            // from QueueUserWorkItem is reported as an exception.
            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception exc = null;

                try {
                    // The inner call passes null as the callback so it runs synchronously on this
                    // pool thread; x, y and cxEvent are the values already null-checked above.
                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: begin Optimize asynchronously", "Optimize");
                    ((IOptimizeProvider)this).Optimize(x, y, pattern,
                        firstPointSettleTime, perPointSettleTime, timeConstant,
                        acqTrigger,
                        hsChannels, lsChannels,
                        rxHSDataCallback, rxLSDataCallback,
                        cxEvent, null);
                }
                catch(Exception e) {
                    // Captured instead of rethrown, because an exception left unhandled on a pool
                    // thread would not reach the caller.
                    exc = e;
                }
                finally {
                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: invoke asynchronous callback", "Optimize");
                    // Runs after success, cancellation, early return or failure; exc is null in
                    // every case but failure.
                    completeCallback(exc);
                    Program.WriteDebugToLog("IOptimizeProvider.Optimize: finished Optimize asynchronously", "Optimize");
                }
            }))
            {
                throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Generates path list for calling Optimize routine.
        /// </summary>
        /// <param name="pattern">Path shape to generate sample locations.</param>
        /// <param name="x">X dimension parameters to use when generating path.</param>
        /// <param name="y">Y dimension parameters to use when generating path.</param>
        /// <returns>Sequence of optimization points.</returns>
        public static Point[] GeneratePath(Pattern pattern, OptimizeAxisInfo x, OptimizeAxisInfo y)
        {
            // Converts each axis's start, step and point count into a SampledRange, taking units
            // from the actuator's RangeMax, and materializes the lazy sequence into an array.
            return GeneratePath(pattern,
                new SampledRange() { Start = x.StartPos, Increment = x.StepSize, NumPoints = x.Points, Units = x.Actuator.RangeMax.Units.ToString() },
                new SampledRange() { Start = y.StartPos, Increment = y.StepSize, NumPoints = y.Points, Units = y.Actuator.RangeMax.Units.ToString() }
            ).ToArray();
        }

        /// <summary>
        /// Lazy iterator: points are produced only as the caller enumerates. Point i lies at Start
        /// + i * Increment on each axis, and a zero NumPoints on either axis gives no points.
        /// </summary>
        public static IEnumerable<Point> GeneratePath(Pattern pattern, SampledRange x, SampledRange y)
        {
            switch (pattern)
            {
                case Pattern.Raster:
                // Values without a case of their own fall through to raster. Rows go in y order,
                // each scanned x ascending: 3 x points and 2 y points from 0 step 1 give
                // (0,0),(1,0),(2,0),(0,1),(1,1),(2,1).
                default:
                    for (int iy = 0; iy < y.NumPoints; iy++)
                        for (int ix = 0; ix < x.NumPoints; ix++)
                            yield return new Point(x.Start + ix * x.Increment, y.Start + iy * y.Increment);
                    yield break;

                case Pattern.Serpentine:
                    for (int iy = 0; iy < y.NumPoints; iy++)
                    {
                        double yCoord = y.Start + iy * y.Increment;
                        // Even rows run x ascending and odd rows descending, so the same 3 by 2
                        // grid gives (0,0),(1,0),(2,0),(2,1),(1,1),(0,1) with no return jump
                        // between rows.
                        if (iy % 2 == 0)
                        {
                            for (int ix = 0; ix < x.NumPoints; ix++)
                                yield return new Point(x.Start + ix * x.Increment, yCoord);
                        }
                        else
                        {
                            for (int ix = x.NumPoints - 1; ix >= 0; ix--)
                                yield return new Point(x.Start + ix * x.Increment, yCoord);
                        }
                    }
                    yield break;

                case Pattern.Spiral:
                    int iStart, jStart, dx, dy;
                    // The spiral walks a square whose side is the larger point count, raised to
                    // odd if even: a 4 by 3 grid walks a 5 by 5 square, 25 steps.
                    int square = Math.Max(x.NumPoints, y.NumPoints);     //get the max length in either direction
                    if ((square & 0x1) == 0) { square++; }              //make sure it is odd (even squares cause problems due to rounding)
                    int maxI = square * square;                         //mazimum total square points

                    //start at the center for the spiral mode
                    iStart = x.NumPoints / 2;
                    // The walk starts at the integer middle index of each axis, and the first turn
                    // at the centre sets its first step to +x.
                    jStart = y.NumPoints / 2;
                    dx = 0; dy = -1;

                    //subsample a square region that is at least as big as the largest required dimension
                    for (int i = 0; i < maxI; i++)
                    {
                        //only returns point that are inside the sample region (subsampling a square)
                        if (iStart >= 0 && iStart < x.NumPoints && jStart >= 0 && jStart < y.NumPoints)
                            yield return new Point(x.Start + iStart * x.Increment, y.Start + jStart * y.Increment);

                        //determine direction (threshold here caused a non-square path, so rounding is preferred to it all)
                        int xDiff = iStart - (x.NumPoints / 2);
                        int yDiff = jStart - (y.NumPoints / 2);
                        // At a corner of the current ring the direction turns: (dx, dy) becomes
                        // (-dy, dx). For a 3 by 3 grid the visit order is
                        // (1,1),(2,1),(2,2),(1,2),(0,2),(0,1),(0,0),(1,0),(2,0), covering all 9
                        // points in 9 steps.
                        if ((xDiff == yDiff) ||
                            (xDiff < 0 && xDiff == -yDiff) ||
                            (xDiff > 0 && xDiff == (1 - yDiff)))
                        { int temp = dx; dx = -dy; dy = temp; }

                        //start at the center then loop around
                        iStart += dx;
                        jStart += dy;
                    }
                    yield break;

            }
        }

        #endregion

        #region IHyperProvider

        /// <summary>
        /// Hyperspectral acquisition needs both an IArrayProvider2 controller and an
        /// ILaserSweepable2 laser; the getter reports whether both are present.
        /// </summary>
        bool IHyperProvider.Enabled
        {
            get
            {
                return this.rtDirector.AFM.Controller is IArrayProvider2 && this.rtDirector.NanoIR.IRLaser is ILaserSweepable2;
            }
        }

        bool IHyperProvider.IsAcquiring
        {
            get
            {
                // A zero timeout makes this a non-blocking test: acquisition counts as running
                // while acqComplete is unsignalled.
                return !this.acqComplete.WaitOne(0);
            }
        }

        int IHyperProvider.CurrentScan
        {
            get
            {
                IArrayProvider2 arrayProvider = this.rtDirector.AFM.Controller as IArrayProvider2;
                // Throws NotImplementedException when the controller lacks IArrayProvider2, so
                // callers should check Enabled first.
                if (arrayProvider == null)
                    throw new NotImplementedException();

                return arrayProvider.CurPointNum;
            }
        }

        #endregion
    }
}
