/*
 * Drives two Thorlabs axes as one XY stage and runs a raster scan on a background thread. Movement
 * commands go to both axes even when one fails, and their errors are merged into one exception.
 * The constructor starts the scan thread, which waits on two manual-reset events: scanCtrl_scan,
 * set by Start and reset by Stop, keeps it scanning line after line, and scanCtrl_endThread, set
 * by Dispose, ends it. The timing, range and resolutions stored by Update feed the velocity,
 * overscan and line-to-Y helpers, so a scan started before Update fails in the thread and is
 * logged. Update and the frame jumps pause the thread, change the shared line index, then restart
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lorvovia.Stage.Thorlabs;
using Logger = Lorvovia.Logger.Logger;

namespace Lorvovia.Stage
{
    public class StageXYThorlabs : IDisposable, IXYStage, IScanController
    {
        /// <summary>
        /// WaitAny returns the lowest signalled index, and this event is index 0, so a halt request
        /// wins over a pending scan.
        /// </summary>
        private ManualResetEvent scanCtrl_endThread = new ManualResetEvent(false);
        private ManualResetEvent scanCtrl_scan = new ManualResetEvent(false);
        StageComThorlabs serCom;
        StageAxisThorlabs axisX;
        StageAxisThorlabs axisY;
        MOTORINFO_THORLABS infoX;
        MOTORINFO_THORLABS infoY;
        StageScanTiming scanCtrl_Timing;
        StageRange scanCtrl_Range;
        int scanCtrl_resX;
        int scanCtrl_resY;
        /// <summary>
        /// Position in a cycle of 2*(resY-1) lines. Indices 0 to resY-1 step from the larger Y
        /// toward the smaller, and the remaining indices step back. Both the scan thread and the
        /// IScanController methods read and write it.
        /// </summary>
        int scanCtrl_curLine;
        Thread scanCtrl_thread;
        /// <summary>
        /// True while the scan thread is working on a line; ScanStopAndWait polls it.
        /// </summary>
        bool scanCtrl_inProgress;
        /// <summary>
        /// When true the scan thread rearms the trace trigger before its next trace. Start, an
        /// interrupted line and an error all set it again.
        /// </summary>
        bool tdi_dirty = true;

        public StageXYThorlabs(StageComThorlabs comObj, StageAxisThorlabs axisX, StageAxisThorlabs axisY)
        {
            serCom = comObj;
            this.axisX = axisX;
            this.axisY = axisY;
            infoX = axisX.AxisInfo as MOTORINFO_THORLABS;
            infoY = axisY.AxisInfo as MOTORINFO_THORLABS;
            StartScanThread();
            Status = "Idle";
        }

        public string Status
        {
            // Reads from axisX unless it is null; the setter writes both axes, so either reports
            // the same text.
            get { return (axisX ?? axisY).Status; }
            private set
            {
                if (axisX != null)
                    axisX.Status = value;
                if (axisY != null)
                    axisY.Status = value;
            }
        }

        public void Dispose()
        {
            HaltScanThread();
        }

        bool IXYStage.IsMoving
        {
            get
            {
                try
                {
                    return IsMoving;
                }
                catch (Exception e)
                {
                    throw new Exception("Error sending 'IsMoving' command.", e);
                }
            }
        }

        /// <summary>
        /// Validates configuration, homes both axes at the slower of their two maximum speeds, then
        /// moves each axis to its saved position or to its configured home. The saved position is
        /// used when OverrideHomePosition is set and the value is not NaN. If either axis is
        /// disabled, only "Disabled" is set. A cancel from either axis during a 500 ms poll stops
        /// both axes and returns without throwing. Any error sets "Error", stops both axes and
        /// rethrows. If that stop also fails, an AggregateException of both errors is thrown.
        /// </summary>
        void IXYStage.Initialize()
        {
            IXYStage _this = this;
            try
            {
                if (infoX == null || infoY == null || infoX.Config == null || infoY.Config == null)
                    throw new Exception("Missing X/Y stage configuration information.");

                // X,Y axes may be disabled; we still allow serial communication
                if (!infoX.Config.Enabled || !infoY.Config.Enabled)
                {
                    Status = "Disabled";
                    return;
                }

                if (!axisX.Configure() || !axisY.Configure())
                    throw new Exception("Stage configure failed");

                // Commence homing... Axes may home out of lockstep
                SetVelocity(Math.Min(infoX.SpeedMax, infoY.SpeedMax));

                Status = "Drive to limit";
                if (!axisX.Home() || !axisY.Home())
                    throw new Exception("Stage limit failed");

                while (IsMoving)
                {
                    if (InitCanceled)
                    {
                        _this.Stop();
                        Status = "Initialize canceled";
                        return;
                    }
                    Thread.Sleep(500);
                }

                // Commence Moving to home position... Axes may move out of lockstep
                if (axisX.OverrideHomePosition && !double.IsNaN(axisX.SavedPosition))
                {
                    Status = "Move to saved position";
                    axisX.MoveAbsolute(axisX.SavedPosition);
                }
                else
                {
                    Status = "Move to home position";
                    axisX.MoveAbsolute(infoX.Home);
                }

                if (axisY.OverrideHomePosition && !double.IsNaN(axisY.SavedPosition))
                {
                    Status = "Move to saved position";
                    axisY.MoveAbsolute(axisY.SavedPosition);
                }
                else
                {
                    Status = "Move to home position";
                    axisY.MoveAbsolute(infoY.Home);
                }

                while (IsMoving)
                {
                    if (InitCanceled)
                    {
                        _this.Stop();
                        Status = "Initialize canceled";
                        return;
                    }
                    Thread.Sleep(500);
                }

                Status = "Initialized and ready";
            }
            catch (Exception e)
            {
                Status = "Error";
                try { _this.Stop(); }
                catch (Exception ss) { throw new AggregateException(e, ss); }
                throw e;
            }
        }

        /// <summary>
        /// Each axis is called regardless of the other's outcome. A null result means that axis
        /// threw, and false means it reported failure. One collected error is thrown as is and
        /// several as an AggregateException; the outer catch wraps either in an exception naming
        /// the command. The three move methods below follow the same pattern.
        /// </summary>
        void IXYStage.Stop()
        {
            try
            {
                List<Exception> exceptions = new List<Exception>();

                bool? retX = null;
                bool? retY = null;

                // Try to stop each axis, regardless of failure from any other.
                try { retX = axisX.Stop(); }
                catch (Exception e0) { exceptions.Add(new Exception("X-axis error.", e0)); }    // device error
                try { retY = axisY.Stop(); }
                catch (Exception e0) { exceptions.Add(new Exception("Y-axis error.", e0)); }    // device error

                // Log errors coming from each axis
                if (!(retX ?? true))
                    exceptions.Add(new Exception("X-axis reported an error."));  // command failed!
                if (!(retY ?? true))
                    exceptions.Add(new Exception("Y-axis reported an error."));  // command failed!

                // Throw appropriately
                if (exceptions.Any())
                {
                    if (exceptions.Count() == 1)
                        throw exceptions.First();   // commmand failed!
                    else
                        throw new AggregateException(exceptions);
                }
                return;
            }
            catch (Exception e)
            {
                throw new Exception("Error sending 'Stop' command.", e);
            }
        }

        /// <summary>
        /// Each axis receives its own argument; errors are combined as in Stop.
        /// </summary>
        void IXYStage.MoveVelocity(double x_umPerSec, double y_umPerSec)
        {
            try
            {
                List<Exception> exceptions = new List<Exception>();

                bool? retX = null;
                bool? retY = null;

                // Try to move each axis, regardless of failure from any other.
                try { retX = axisX.MoveVelocity(x_umPerSec); }
                catch (Exception e0) { exceptions.Add(new Exception("X-axis error.", e0)); }    // device error
                try { retY = axisY.MoveVelocity(y_umPerSec); }
                catch (Exception e0) { exceptions.Add(new Exception("Y-axis error.", e0)); }    // device error

                // Log errors coming from each axis
                if (!(retX ?? true))
                    exceptions.Add(new Exception("X-axis reported an error."));  // command failed!
                if (!(retY ?? true))
                    exceptions.Add(new Exception("Y-axis reported an error."));  // command failed!

                // Throw appropriately
                if (exceptions.Any())
                {
                    if (exceptions.Count() == 1)
                        throw exceptions.First();   // commmand failed!
                    else
                        throw new AggregateException(exceptions);
                }
                return;
            }
            catch (Exception e)
            {
                throw new Exception("Error sending 'MoveVelocity' command.", e);
            }
        }

        /// <summary>
        /// Each axis moves by its own offset; errors are combined as in Stop.
        /// </summary>
        void IXYStage.MoveRelative(double x_um, double y_um)
        {
            try
            {
                List<Exception> exceptions = new List<Exception>();

                bool? retX = null;
                bool? retY = null;

                // Try to move each axis, regardless of failure from any other.
                try { retX = axisX.MoveRelative(x_um); }
                catch (Exception e0) { exceptions.Add(new Exception("X-axis error.", e0)); }    // device error
                try { retY = axisY.MoveRelative(y_um); }
                catch (Exception e0) { exceptions.Add(new Exception("Y-axis error.", e0)); }    // device error

                // Log errors coming from each axis
                if (!(retX ?? true))
                    exceptions.Add(new Exception("X-axis reported an error."));  // command failed!
                if (!(retY ?? true))
                    exceptions.Add(new Exception("Y-axis reported an error."));  // command failed!

                // Throw appropriately
                if (exceptions.Any())
                {
                    if (exceptions.Count() == 1)
                        throw exceptions.First();   // commmand failed!
                    else
                        throw new AggregateException(exceptions);
                }
                return;
            }
            catch (Exception e)
            {
                throw new Exception("Error sending 'MoveRelative' command.", e);
            }
        }

        /// <summary>
        /// The scan thread and IScanController.Move use this for every positioning; errors are
        /// combined as in Stop.
        /// </summary>
        void IXYStage.MoveAbsolute(double x_um, double y_um)
        {
            try
            {
                List<Exception> exceptions = new List<Exception>();

                bool? retX = null;
                bool? retY = null;

                // Try to move each axis, regardless of failure from any other.
                try { retX = axisX.MoveAbsolute(x_um); }
                catch (Exception e0) { exceptions.Add(new Exception("X-axis error.", e0)); }    // device error
                try { retY = axisY.MoveAbsolute(y_um); }
                catch (Exception e0) { exceptions.Add(new Exception("Y-axis error.", e0)); }    // device error

                // Log errors coming from each axis
                if (!(retX ?? true))
                    exceptions.Add(new Exception("X-axis reported an error."));  // command failed!
                if (!(retY ?? true))
                    exceptions.Add(new Exception("Y-axis reported an error."));  // command failed!

                // Throw appropriately
                if (exceptions.Any())
                {
                    if (exceptions.Count() == 1)
                        throw exceptions.First();   // commmand failed!
                    else
                        throw new AggregateException(exceptions);
                }
                return;
            }
            catch (Exception e)
            {
                throw new Exception("Error sending 'MoveAbsolute' command.", e);
            }
        }

        /// <summary>
        /// True if either axis reports motion; an exception from an axis propagates to the caller.
        /// </summary>
        private bool IsMoving
        {
            get { return axisX.IsMoving() || axisY.IsMoving(); }
        }
        /// <summary>
        /// Polls every 100 ms until both axes stop, leaving early if either axis reports a cancel.
        /// </summary>
        private void WaitStopped()
        {
            while (IsMoving)
            {
                if (InitCanceled) break;
                Thread.Sleep(TimeSpan.FromMilliseconds(100));
            }
        }
        private bool InitCanceled
        {
            get { return axisX.WasCanceled || axisY.WasCanceled; }
        }

        /// <summary>
        /// Distance v²/(2a) needed to reach scan speed, taken from the X acceleration. With width
        /// 100 and a trace rate of 5, v = 1000; with acceleration 10000, d =
        /// ceil(0.5*1000*1000/10000) = 50. The configured minimum overscan, converted with the
        /// Micro prefix, is used when it is larger.
        /// </summary>
        private float OverscanDistance
        {
            get
            {
                float w = Math.Abs(scanCtrl_Range.Width);
                float v = 2f * w * scanCtrl_Timing.RateTraceHz;
                if (scanCtrl_Timing.HasRetrace)
                    v = Math.Max(v, 2f * w * scanCtrl_Timing.RateRetraceHz);

                double a = Math.Abs(axisX.Acceleration);
                double d = Math.Ceiling(0.5 * v * v / a);
                double d0 = Math.Abs(infoX.Config.MinOverscan.ConvertValue(Lorvovia.Metric.Prefix.Micro));

                return Convert.ToSingle(Math.Max(d, d0));
            }
        }
        /// <summary>
        /// Covers the width twice per period: width 100 at rate 5 gives 1000.
        /// </summary>
        private float ScanTraceVelocity
        {
            get
            {
                float w = Math.Abs(scanCtrl_Range.Width);
                float f = scanCtrl_Timing.RateTraceHz;
                return Convert.ToSingle((2.0 * w) * (1.0 * f));
            }
        }
        private float ScanRetraceVelocity
        {
            get
            {
                float w = Math.Abs(scanCtrl_Range.Width);
                float f = scanCtrl_Timing.RateRetraceHz;
                return Convert.ToSingle((2.0 * w) * (1.0 * f));
            }
        }
        /// <summary>
        /// Uses the larger of the trace and retrace rates even when HasRetrace is false, unlike
        /// OverscanDistance.
        /// </summary>
        private float ScanMaxVelocity
        {
            get
            {
                float w = Math.Abs(scanCtrl_Range.Width);
                float f = Math.Max(scanCtrl_Timing.RateTraceHz, scanCtrl_Timing.RateRetraceHz);
                return Convert.ToSingle((2.0 * w) * (1.0 * f));
            }
        }
        private class Line
        {
            public float start;
            public float end;
        };
        /// <summary>
        /// Every trace runs from the larger X plus overscan to the smaller X minus overscan; an X
        /// range of 0..100 with overscan 50 gives start 150 and end -50.
        /// </summary>
        private Line GetLineMotionXLimits()
        {
            StageRange r = scanCtrl_Range;

            return new Line()
            {
                start = Math.Max(r.xMin, r.xMax) + OverscanDistance,
                end = Math.Min(r.xMin, r.xMax) - OverscanDistance
            };
        }
        /// <summary>
        /// Here yMin holds the larger Y and yMax the smaller. With resY 5 and a Y range of 0..100
        /// the step is 25: indices 0-4 give 100, 75, 50, 25, 0, indices 5-7 give 25, 50, 75, and 8
        /// wraps to 0. A resY of 1 makes the modulus zero, and the % throws DivideByZeroException.
        /// </summary>
        private float GetYByLine(int lineIndex)
        {
            StageRange r = scanCtrl_Range;
            int resY = scanCtrl_resY;

            float yMin = Math.Max(r.yMin, r.yMax);
            float yMax = Math.Min(r.yMin, r.yMax);
            lineIndex = lineIndex % (2 * (resY - 1));
            float smallStep = Math.Abs((yMin - yMax) / (resY - 1));
            if (lineIndex < resY)
            {
                int lineIndex_ = lineIndex;
                return yMin - lineIndex_ * smallStep;
            }
            else
            {
                int lineIndex_ = lineIndex - resY + 1;
                return yMax + lineIndex_ * smallStep;
            }
        }
        /// <summary>
        /// Inverse of GetYByLine. With the same example, y = 30 gives 70/100*4 = 2.8, which rounds
        /// to 3. If scanCtrl_curLine is at or past resY-1, that line is mirrored onto the return
        /// leg as 8 - 3 = 5, which has the same Y of 25. Math.Round rounds halves to even, so 2.5
        /// becomes 2.
        /// </summary>
        private int GetLineByY(double y)
        {
            StageRange r = scanCtrl_Range;
            int resY = scanCtrl_resY;

            float yMin = Math.Max(r.yMin, r.yMax);
            float yMax = Math.Min(r.yMin, r.yMax);
            float span = yMin - yMax;
            int lineIndex = 0;
            if (y >= yMin)
            {
                lineIndex = 0;
            }
            else if (y <= yMax)
            {
                lineIndex = resY - 1;
            }
            else
            {
                lineIndex = Convert.ToInt32(Math.Round(Math.Min(1, Math.Max(0, (yMin - y) / (span))) * (resY - 1)));
            }
            // The leg is chosen from the current scanCtrl_curLine, which Update has not yet
            // replaced when it calls this.
            if (scanCtrl_curLine >= (scanCtrl_resY - 1))
            {
                return 2 * (scanCtrl_resY - 1) - lineIndex;
            }
            else
            {
                return lineIndex;
            }
        }

        private void SetVelocity(double v)
        {
            axisX.SetVelocity(v);
            axisY.SetVelocity(v);
        }
        /// <summary>
        /// Arms resX pulses on the X axis starting at the larger X with a negative step, matching
        /// the trace direction: an X range of 0..100 with resX 11 gives pulses at 100, 90, ..., 0.
        /// </summary>
        private void SetTraceTrigger()
        {
            StageRange r = scanCtrl_Range;
            int line_res = scanCtrl_resX;

            float line_start = Math.Max(r.xMin, r.xMax);
            float line_end = Math.Min(r.xMin, r.xMax);
            double tpulse_width = 0.1;
            Pulse.Edge polarity = Pulse.Edge.Low;
            axisX.SetupTDITrigger(line_start, (line_end - line_start) / (line_res - 1), line_res, polarity, tpulse_width);
        }
        /// <summary>
        /// Mirror of SetTraceTrigger: the same pulses start at the smaller X and step upward.
        /// </summary>
        private void SetRetraceTrigger()
        {
            StageRange r = scanCtrl_Range;
            int line_res = scanCtrl_resX;

            float line_start = Math.Max(r.xMin, r.xMax);
            float line_end = Math.Min(r.xMin, r.xMax);
            double tpulse_width = 0.1;
            Pulse.Edge polarity = Pulse.Edge.Low;
            axisX.SetupTDITrigger(line_end, (line_start - line_end) / (line_res - 1), line_res, polarity, tpulse_width);
        }
        private void DisarmTrigger()
        {
            axisX.ClearTDITriggers();
        }
        /// <summary>
        /// The assumptions for calling this function is that it runs
        /// on a thread different from the Scan thread, and that the 
        /// Scan thread can be stopped.
        /// </summary>
        /// <param name="timeout">The maximal amount of time to wait for the scan thread 
        /// before the call gives up on stopping it.</param>
        private void ScanStopAndWait(TimeSpan timeout)
        {
            scanCtrl_scan.Reset();
            DateTime timeout_tp = DateTime.Now + timeout;
            while (scanCtrl_inProgress && (DateTime.Now < timeout_tp))
            {
                Thread.Sleep(50);
            }
        }
        /// <summary>
        /// The assumptions for calling this function is that it is called
        /// from a single thread, unless it is protected from multithreading
        /// by other means
        /// </summary>
        private void StartScanThread()
        {
            try
            {
                if (scanCtrl_thread == null)
                {
                    scanCtrl_endThread.Reset();
                    scanCtrl_thread = new Thread(new ThreadStart(ScanThreadProc));
                    scanCtrl_thread.Start();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error starting ProScanIII scan thread.", ex);
            }
        }
        /// <summary>
        /// The assumptions for calling this function is that it runs on
        /// separate thread than the Scan thread, and that the Scan thread
        /// is stopped first.
        /// </summary>
        private void HaltScanThread()
        {
            try
            {
                scanCtrl_endThread.Set();   // signal the Scan thread to end
                if (scanCtrl_thread != null)
                {
                    // under normal circumstances, thread should end quickly
                    // in case the worker thread got stuck in the free-running mode
                    // as a result of the last driving command hanging, we give it
                    // a time out of 1 second. Thereafter, the thread is aborted.
                    if (scanCtrl_thread.IsAlive)
                    {
                        if (!scanCtrl_thread.Join(TimeSpan.FromSeconds(1)))
                        {
                            scanCtrl_thread.Abort();
                            Thread.Sleep(TimeSpan.FromSeconds(0.5));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error halting ProScanIII scan thread.", ex);
            }
            finally
            {
                scanCtrl_thread = null;
            }
        }
        /// <summary>
        /// Each pass waits on the two events, then runs one line. It moves to the line start at
        /// maximum velocity, arms the trace trigger if it is dirty, and traces to the line end at
        /// trace velocity. It retraces at retrace velocity when enabled, then advances
        /// scanCtrl_curLine modulo 2*(resY-1). Because scanCtrl_scan is manual-reset and stays set,
        /// lines repeat until Stop resets it. An interruption after any move stops the axes and
        /// skips the advance, so the same line is redone on restart.
        /// </summary>
        private void ScanThreadProc()
        {
            try
            {
                WaitHandle[] handles = new WaitHandle[] { scanCtrl_endThread, scanCtrl_scan };
                Func<bool> isScanStopped = (() => { return (!scanCtrl_scan.WaitOne(0)); });
                Func<bool> isEndRequested = (() => { return scanCtrl_endThread.WaitOne(0); });
                // Spins with Thread.Yield instead of sleeping, and also returns on a stop or end
                // request, so those requests cut a move short.
                Action waitStop = (() =>
                {
                    while (IsMoving && !isScanStopped() && !scanCtrl_endThread.WaitOne(0)) Thread.Yield();
                });

                IXYStage _this = this;
                while (true)
                {
                    scanCtrl_inProgress = false;
                    switch (WaitHandle.WaitAny(handles))
                    {
                        case 0: return;
                        case 1: break;
                        default: continue;
                    }

                    try
                    {
                        scanCtrl_inProgress = true;
                        SetVelocity(ScanMaxVelocity);
                        StageRange r = scanCtrl_Range;
                        Line lineMotionLimits = GetLineMotionXLimits();
                        float lineY = GetYByLine(scanCtrl_curLine);
                        _this.MoveAbsolute(lineMotionLimits.start, lineY);
                        waitStop();

                        // The trigger is not touched yet on this line, so only the axes are
                        // stopped.
                        if (isScanStopped() || isEndRequested())
                        {
                            _this.Stop();
                            continue;
                        }

                        if (tdi_dirty)
                        {
                            SetTraceTrigger();
                            tdi_dirty = false;
                        }
                        SetVelocity(ScanTraceVelocity);
                        _this.MoveAbsolute(lineMotionLimits.end, lineY);
                        waitStop();

                        if (isScanStopped() || isEndRequested())
                        {
                            tdi_dirty = true;
                            _this.Stop();
                            DisarmTrigger();
                            continue;
                        }

                        if (scanCtrl_Timing.HasRetrace)
                        {
                            SetVelocity(ScanRetraceVelocity);
                            _this.MoveAbsolute(lineMotionLimits.start, lineY);
                            waitStop();

                            if (isScanStopped() || isEndRequested())
                            {
                                tdi_dirty = true;
                                _this.Stop();
                                DisarmTrigger();
                                continue;
                            }
                        }

                        // Reached only when the whole line finished uninterrupted.
                        scanCtrl_curLine = (scanCtrl_curLine + 1) % (2 * (scanCtrl_resY - 1));
                    }
                    catch (Exception ex)
                    {
                        Lorvovia.Logger.Logger.Instance.LogError(ex);
                        tdi_dirty = true;
                        scanCtrl_scan.Reset();
                        _this.Stop();
                    }
                    finally
                    {
                        scanCtrl_inProgress = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Lorvovia.Logger.Logger.Instance.LogError(ex);
                return;
            }
            finally
            {
                tdi_dirty = true;
                scanCtrl_inProgress = false;
            }
        }

        #region IScanController Members

        StageScanTiming IScanController.Timing
        {
            get { return scanCtrl_Timing.Clone() as StageScanTiming; }
        }
        StageRange IScanController.Range
        {
            get { return scanCtrl_Range.Clone() as StageRange; }
        }
        int IScanController.ResolutionX
        {
            get { return scanCtrl_resX; }
        }
        int IScanController.ResolutionY
        {
            get { return scanCtrl_resY; }
        }
        StagePosition IScanController.Position
        {
            get
            {
                return new StagePosition() { x = axisX.GetPosition(), y = axisY.GetPosition() };
            }
        }
        int IScanController.LineIndex
        {
            // The index is reduced again so a value stored as 2*(resY-1) by Up reads as 0.
            get { return scanCtrl_curLine % (2 * (scanCtrl_resY - 1)); }
        }
        StageRange IScanController.RangeLimit
        {
            get
            {
                return new StageRange(Convert.ToSingle(infoX.RangeMin), Convert.ToSingle(infoX.RangeMax),
                                      Convert.ToSingle(infoY.RangeMin), Convert.ToSingle(infoY.RangeMax));
            }
        }
        bool IScanController.IsScanning
        {
            get { return scanCtrl_scan.WaitOne(0); }
        }

        /// <summary>
        /// Marking the trigger dirty makes the thread rearm it with the current range before its
        /// next trace.
        /// </summary>
        void IScanController.Start()
        {
            tdi_dirty = true;
            scanCtrl_scan.Set();
        }
        void IScanController.Stop()
        {
            scanCtrl_scan.Reset();
        }
        /// <summary>
        /// On the downward leg, below resY-1, the line is mirrored onto the return leg at the same
        /// Y, reversing direction: with resY 5, index 1 becomes 7. The thread is not paused, and at
        /// the end of its current line it adds one to whatever index it then finds.
        /// </summary>
        void IScanController.Up()
        {
            IScanController _this = this;
            int lineIndex = _this.LineIndex;
            int resolutionY = _this.ResolutionY;
            if (lineIndex < (resolutionY - 1))
            {
                scanCtrl_curLine = 2 * (resolutionY - 1) - lineIndex;
            }
        }
        /// <summary>
        /// Mirror of Up for the return leg: with resY 5, index 7 becomes 1. Index resY-1 stays
        /// unchanged.
        /// </summary>
        void IScanController.Down()
        {
            IScanController _this = this;
            int lineIndex = _this.LineIndex;
            int resolutionY = _this.ResolutionY;
            if (lineIndex >= (resolutionY))
            {
                scanCtrl_curLine = 2 * (resolutionY - 1) - lineIndex;
            }
        }
        void IScanController.FrameUp()
        {
            IScanController _this = this;
            bool isScanActive = _this.IsScanning;
            if (isScanActive)
            {
                ScanStopAndWait(TimeSpan.FromSeconds(1));
            }
            scanCtrl_curLine = 0;
            if (isScanActive)
            {
                _this.Start();
            }
        }
        /// <summary>
        /// Jumps to line resY-1, the smaller Y where the downward leg turns, pausing and restarting
        /// a running scan as FrameUp does.
        /// </summary>
        void IScanController.FrameDown()
        {
            IScanController _this = this;
            bool isScanActive = _this.IsScanning;
            int frameSize = _this.ResolutionY;
            if (isScanActive)
            {
                ScanStopAndWait(TimeSpan.FromSeconds(1));
            }
            scanCtrl_curLine = frameSize - 1;
            if (isScanActive)
            {
                _this.Start();
            }
        }
        /// <summary>
        /// The speed applies to both axes. Without one, ScanMaxVelocity is used, which needs a
        /// stored timing and range.
        /// </summary>
        void IScanController.Move(double x, double y, double? speed)
        {
            IScanController _this = this;
            if (speed != null) SetVelocity((double)speed);
            else SetVelocity(ScanMaxVelocity);
            _this.MoveAbsolute(x, y);
        }

        /// <summary>
        /// Only replaces the stored timing, without pausing the scan; the thread uses the new rates
        /// the next time it computes a velocity or overscan.
        /// </summary>
        void IScanController.SetRate(StageScanTiming timing)
        {
            scanCtrl_Timing = timing.Clone() as StageScanTiming;

            IScanController _this = this;
            bool isScanActive = _this.IsScanning;
        }
        /// <summary>
        /// Pauses a running scan for up to one second and stores the new settings. It then picks
        /// the line nearest the Y axis's current position so the scan resumes where the stage is,
        /// and restarts if the scan was running.
        /// </summary>
        void IScanController.Update(StageScanTiming timing, StageRange range, int resolutionX, int resolutionY)
        {
            // Called from main UI thread
            IScanController _this = this;
            bool isScanActive = _this.IsScanning;
            if (isScanActive)
            {
                ScanStopAndWait(TimeSpan.FromSeconds(1));
            }
            scanCtrl_Timing = timing.Clone() as StageScanTiming;
            scanCtrl_Range = range.Clone() as StageRange;
            scanCtrl_resX = resolutionX;
            scanCtrl_resY = resolutionY;
            // GetLineByY uses the new range and resY but the previous scanCtrl_curLine to choose
            // the leg.
            scanCtrl_curLine = GetLineByY(axisY.GetPosition());
            if (isScanActive)
            {
                _this.Start();
            }
        }

        #endregion
    }
}
