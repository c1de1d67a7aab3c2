/*
 * Supplies synthetic hyperspectral data through IHyperProvider. Acquire walks the scan path from
 * GeneratePath, sends every channel at each location a generated spectrum, reports progress, and
 * stops early once any cancel handle is signaled. A ManualResetEvent records whether an
 * acquisition is running: it is reset on entry and set after consumers are told the data is
 * complete. With a callback, the same synchronous routine runs on a thread-pool thread and
 * delivers its result through the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;

namespace AnalysisStudio.Hyperspectral
{
    internal class HyperTestObject : IHyperProvider
    {
        /// <summary>
        /// Signaled means idle; it starts signaled, so IsAcquiring is false before any scan.
        /// </summary>
        ManualResetEvent acqComplete = new ManualResetEvent(true);

        private int curScanIndex;

        bool IHyperProvider.Enabled
        {
            get { return true; }
        }

        bool IHyperProvider.IsAcquiring
        {
            // A zero-timeout wait only tests the state, so this is true while the event is reset.
            get { return !acqComplete.WaitOne(0); }
        }

        int IHyperProvider.CurrentScan
        {
            get { return curScanIndex; }
        }

        ScanResult? IHyperProvider.Acquire(
            SampledRange xRange,
            SampledRange yRange,
            SampledRange wnRange,
            NanoIR.Pattern pattern,
            double irPower,
            int spectraCoAvg,
            IEnumerable<Lorvovia.Data.DataChannel> acqChannels,
            IEnumerable<IHyperConsumer> targets,
            IEnumerable<WaitHandle> cxEvents,
            Action<int /*scanIndex*/, double /*scanProgress*/> progress,
            Action<ScanResult, Exception> callback)
        {
            // Reset on the caller's thread before branching, so IsAcquiring is already true when
            // an asynchronous call returns.
            acqComplete.Reset();
            // Without cancel events, a single event that is never set is used, so WaitAny gets a
            // non-empty array and never reports cancellation.
            var cxHandles = (cxEvents ?? new ManualResetEvent[] { new ManualResetEvent(false) }).ToArray();
            if (callback == null)
            {
                try
                {
                    foreach (var target in targets)
                        target.DataBegin(xRange, yRange, wnRange, irPower, acqChannels);

                    // A 4 by 5 grid gives 20 locations, so after the fifth location the reported
                    // progress is 5/20 = 0.25.
                    var scanCt = xRange.NumPoints * yRange.NumPoints;
                    curScanIndex = 0;
                    foreach (var loc in NanoIR.ManagerRealTimeNanoIR.GeneratePath(pattern, xRange, yRange))
                    {
                        //send data only if there is no cx request including immediately after progress has been reported
                        foreach (var target in targets)
                        {
                            foreach (var chan in acqChannels)
                            {
                                // Checked with zero timeout before every send, so no data reaches
                                // a target once a cancel handle is set; returning here still runs
                                // the finally block.
                                if (WaitHandle.WaitAny(cxHandles, 0) == WaitHandle.WaitTimeout)
                                    target.ReceiveData(curScanIndex, loc.X, loc.Y, chan, CreateTestData(curScanIndex, wnRange.NumPoints));
                                else
                                    return ScanResult.Canceled;
                            }
                        }
                        curScanIndex++;
                        if (progress != null)
                        {
                            double scanProgress = Math.Min(1.0, Math.Max(0.0, (double)curScanIndex / scanCt));
                            progress(curScanIndex, scanProgress);
                        }
                        // The 1 ms wait paces the generated scan and adds a cancellation check
                        // between locations.
                        if (WaitHandle.WaitAny(cxHandles, TimeSpan.FromMilliseconds(1.0)) != WaitHandle.WaitTimeout)
                            return ScanResult.Canceled;
                    }
                    return ScanResult.Complete;
                }
                catch (Exception x)
                {
                    // Wraps any failure, including one thrown by a consumer, keeping it as the
                    // inner exception.
                    throw new Exception("Hyperspectral data acquisition error.", x);
                }
                finally
                {
                    // DataComplete errors are shown rather than thrown, and the inner finally sets
                    // the event even if a consumer fails, so IsAcquiring cannot stay true.
                    try { foreach (var target in targets) target.DataComplete(); } catch (Exception x) { Program.ShowErrorMessage(x, "'DataComplete' error."); }
                    finally { acqComplete.Set(); }
                }
            }
            else
            {
                // valid callback
                bool accepted = ThreadPool.QueueUserWorkItem((object _) =>
                {
                    Exception exc = null;
                    ScanResult? res = null;
                    try
                    {
                        // Passing a null callback runs the synchronous path on the pool thread.
                        res = ((IHyperProvider)this).Acquire(xRange, yRange, wnRange, pattern, irPower, spectraCoAvg, acqChannels, targets, cxEvents, progress, null);
                    }
                    catch (Exception x)
                    {
                        exc = x;
                    }
                    finally
                    {
                        // A null result means the run threw, so ScanResult.Exception is reported
                        // together with the caught exception.
                        try { callback(res ?? ScanResult.Exception, exc); } catch (Exception x) { Program.ShowErrorMessage(x, "Hyperspectral acquisition callback error."); }
                    }
                });
                // If the work item cannot be queued, the event is set again so no scan is reported
                // as running.
                if (!accepted)
                {
                    acqComplete.Set();
                    throw new Exception("Insufficient system resources.");
                }
                // Null tells the caller the result will arrive through the callback.
                return null;
            }
        }

        /// <summary>
        /// Each element is its index plus yOffset, and the scan index is passed as yOffset, so scan
        /// 2 with three points gives [2, 3, 4].
        /// </summary>
        private float[] CreateTestData(float yOffset, int length)
        {
          float[] datum = new float[length];
          for (int i = 0; i < datum.Length; i++)
          {
            datum[i] = i + yOffset;
          }
          return datum;
        }
    }
}
