/*
 * Runs a fast, triggered IR laser sweep across a wavenumber range and streams the acquired
 * detector data to a caller-supplied callback, one packet per channel. With no completion callback
 * the sweep runs on the calling thread; with one, the same method is queued on the thread pool and
 * the callback receives the final exception or null. The synchronous path conditions the laser and
 * beam path, optionally collects pre-ring data, starts the data provider, starts the laser sweep,
 * and then polls the provider until every expected point has been dispatched or an error or
 * timeout occurs. The laser's completion callback and two background workers share state with the
 * polling loops: the sweep-complete flag, the retrieved-point counters, the dispatched-point
 * counter and the current sweep specifier. When stage beam adjustment is on, the polling thread
 * also re-steers the beam between consecutive stage sweeps while the beam-steer worker dispatches
 * each segment's data.
 */
using Aerotech.Ensemble;
using Lorvovia.Data;
using Lorvovia.DAQmx;
using Lorvovia.Exceptions;
using Lorvovia.IIC;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Ir6455Usb;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Stage;
using Lorvovia.Logger;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AnalysisStudio.Controls;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, AnalysisStudio.Hyperspectral.IHyperProvider
    {
        /// <summary>
        /// Sweeps nPoints evenly spaced wavenumbers from wnStart to wnEnd, repeated `iterations`
        /// times, acquiring acqChannels through nanoIRProvider. cxEvents are cancellation handles;
        /// signalling any of them ends the polling loops. irPower maps a wavenumber to the power
        /// used when steering the beam. skipDataCount and iSubsample are passed straight through to
        /// the provider's Start call.
        /// </summary>
        public void SweepIR_A(
            double wnStart,
            double wnEnd,
            int nPoints,
            double sweepRate,
            int nPreRings,
            bool retunePulseRate,
            double timeConstSec,
            double delaySec,
            bool useFocusOffsets,
            bool useStageBeamAdjust,
            bool waitForBeamAdjust,
            Func<double, double> irPower,
            int iterations,
            IEnumerable<WaitHandle> cxEvents,
            IEnumerable<DataChannel> acqChannels,
            Action<int/*iteration*/, DataChannel, double[]/*data*/, double[]/*wn*/, double[]/*irpwr*/> rxDataPacketCallback,
            Action<Exception> acqCompleteCallback,
            [Optional]INanoIRProviderLS nanoIRProvider,
            [Optional]
            [DefaultParameterValue(0)] int skipDataCount
            )
        {
            // The data callback is required in both the synchronous and the asynchronous mode,
            // because every dispatched packet goes through it.
            if (null == rxDataPacketCallback)
            {
                throw new ArgumentNullException("Callback may not be null.");
            }

            // A null completion callback selects the blocking path below. The asynchronous branch
            // reuses this path by calling the method again on a pool thread with this argument set
            // to null.
            if (null == acqCompleteCallback)
            {
                /* Synchronous sweep */
                HaltACQThread();
                // The matching finally block clears this flag and stops the provider, including
                // after the early returns taken when the reference lock test fails or the sweep is
                // cancelled.
                IRAcquiring = true;
                try
                {
                    // Start and step are rounded to 0.1 cm-1. For example, wnStart 1000, wnEnd
                    // 1800 and nPoints 401 give a start of 1000.0 and a step of 2.0. The end value
                    // is then rebuilt from the rounded step, giving 1800.0.
                    float fSweepStart = Convert.ToSingle(Math.Round(wnStart, 1));
                    // With nPoints of 1 the divisor is zero. Double division then yields infinity
                    // or NaN instead of throwing.
                    float fInterval = Convert.ToSingle(Math.Round((wnEnd - wnStart) / (nPoints - 1), 1));
                    float fSweepEnd = Convert.ToSingle(Math.Round(fSweepStart + (nPoints - 1) * fInterval, 1));
                    // Any zero or negative time constant becomes 0.001 s. It is later used to size
                    // the settle waits (twice the time constant, at least 0.05 s).
                    if (0 >= timeConstSec)
                    {
                        timeConstSec = Math.Max(0.001, timeConstSec);
                    }

                    // Fast sweeping needs ILaserSweepable2. Any other laser type, or a null laser,
                    // ends the sweep with an exception before any hardware is touched.
                    ILaserSweepable2 ls0 = (IRLaser as ILaserSweepable2);
                    if (null == ls0)
                        throw new Exception("IR Laser interface does not support fast IR sweeps.");

                    // Calc trigger subsample
                    int iSubsample = 1;
                    // A laser with a fixed native step can only be sampled at whole multiples of
                    // that step. iSubsample is that multiple. The laser later runs at the native
                    // step and the provider is told to keep every iSubsample-th trigger.
                    if (ls0.IsFixedInterval)
                    {
                        double fixedInterval = ls0.FixedInterval;
                        iSubsample = Convert.ToInt32(Math.Round(Math.Abs(fInterval / fixedInterval)));
                        // The multiple must be at least 1 and must reproduce the requested step to
                        // two decimals. With a native step of 0.5, a 2.0 step gives 4 (4 x 0.5 =
                        // 2.0, accepted). A 1.3 step rounds to 3, and 1.5 does not equal 1.3, so
                        // it is rejected.
                        if (1 > iSubsample || !object.Equals(Math.Round((double)(iSubsample * fixedInterval), 2), Math.Round((double)Math.Abs(fInterval), 2)))
                        {
                            throw new Exception(string.Format("Unable to calculate an valid trigger subsample value.\nIR source has fixed sweep resolution of {0} cm-1, and {1:0.###} was specified.", fixedInterval, fInterval));
                        }
                    }

                    // Splits the sweep into one specifier per laser stage. The provider is started
                    // with the total of their point counts.
                    Dictionary<ILaserStage, SweepSpecifier> sweepsByStage = BuildSweepsByStages(IRLaser, fSweepStart, fInterval, nPoints);

                    //calculate the total sweep points
                    int irNumSweepPoints = sweepsByStage.Sum(kvp => kvp.Value.numPoints);

                    // Condition hardware
                    rtDirector.AFM.ConfigTTLSync();

                    // Pre-tune monitoring
                    if (MirageAutoFocusOptimize && IsMirage && ArrayMode)
                    {
                        // Optional focus optimisation runs before the sweep. It uses the
                        // configured autofocus wavenumber, or the sweep start if the laser cannot
                        // reach that wavenumber.
                        double _wn = MirageAutoFocusWavenumber;
                        ILaserControl lc = this.LaserController;
						WaitAnyAggregate xw = new WaitAnyAggregate(cxEvents);
                        if (!lc.ValidWavenumber(_wn))
                        {
                            _wn = fSweepStart;
                        }
                        // Starts the laser at the chosen wavenumber, aimed at the tip with soft
                        // offsets and with power taken from irPower. xw lets the cancellation
                        // handles interrupt the start.
                        lc.Start(new BeamSteeringControl() { Wavenumber = _wn, BlockBeam = false, Exclude = null, Polarization = this.RotaryPolarization, Power = irPower((double)_wn), Target = BeamTarget.Tip, UseSoftOffsets = true }, null, xw, null);

                        // A failed reference lock test returns early. The outer finally still
                        // clears IRAcquiring and stops the provider.
                        if ((rtDirector.AcquisitionMode != DirectorOfRealtimeManagement.AcqMode.NanoIR) || (rtDirector.AFM.AFMMode == AFM.AFMMode.TapAFMIR))
                        {
                            if (!TestForRefLock(acqChannels, cxEvents))
                            {
                                return;
                            }
                        }
                        new Action(() => // apart, so that Mono (no WPF to load the focus window) still compiles this method
                        {
                        // The focus utility is constructed on the main form's thread through
                        // AssureInvoke. PerformOptimize then runs on the current thread with the
                        // same cancellation aggregate.
                        AnalysisStudio.Mirage.UtilityOptimizeMirageFocus mf = (Program.AssureInvoke<object>(Program.TheMainForm, () => new AnalysisStudio.Mirage.UtilityOptimizeMirageFocus())) as AnalysisStudio.Mirage.UtilityOptimizeMirageFocus;
                        mf.PerformOptimize(xw, null);
                        })();
                    }
                    
                    /* --- Move to front-edge of first direction ---
                     * tune to the point before the sweep to ensure that if the sweep starts at wn = 0.0; 
                     * artificial wn does not 'wrap' to the end of the wn-to-wavepoint lookup table.
                     */
                    {
                        // For example, start 1000.0 and step 2.0 tune first to 998.0. If 998.0 is
                        // not a valid wavenumber for the laser, it tunes to 1000.0 instead.
                        float wn = fSweepStart - fInterval;
                        ILaserControl lc = this.LaserController;
                        WaitAnyAggregate xw = new WaitAnyAggregate(cxEvents);
                        if (!lc.ValidWavenumber(wn)) 
                        {
                            wn = fSweepStart;
                        }
                        // Tunes first, then starts emission only if the laser is not yet emitting.
                        lc.Tune(wn, xw, null);
                        if (!lc.IsEmitting)
                        {
                            lc.StartEmit(xw, null);            
                        }
                        else
                        {
                            // When the laser is already emitting, only the actuators for the
                            // current acquisition mode are moved into the beam.
                            rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);           
                        }

                        /* Make sure we don't perpetuate a problem  
                         * where we may be starting a sweep from a non-locked state*/
                        if ((rtDirector.AcquisitionMode != DirectorOfRealtimeManagement.AcqMode.NanoIR) || (rtDirector.AFM.AFMMode == AFM.AFMMode.TapAFMIR))
                        {
                            if (!TestForRefLock(acqChannels, cxEvents))
                            {
                                return;
                            }
                        }
                        
                        // Pre-rings are a short untriggered acquisition of nPreRings points at the
                        // sweep start. They are delivered before the sweep proper and skipped when
                        // cancellation is already signalled.
                        if (0 != nPreRings && !IsCanceled(cxEvents, 0))
                        {
                            IRMoveBeamPath2(
                                    wn: fSweepStart,
                                    pwr: irPower(fSweepStart),
                                    rotary: RotaryPolarization,
                                    useFocusOffsets: useFocusOffsets,
                                    useStageBeamAdj: true,
                                    optimizeWithAmp: null,
                                    xw: new WaitAnyAggregate(cxEvents),
                                    sg: null
                            );

                            // wait for beam movement to 'stablize' before firing up prerings acq.
                            IsCanceled(cxEvents, TimeSpan.FromSeconds(Math.Max(0.05, 2 * timeConstSec)));

                            //Pre rings acq
                            nanoIRProvider.Start(acqChannels, nPreRings, timeConstSec, delaySec, AcqTrigger.None, 1, 0, 1);
                            // Polls every 50 ms until the provider reports a first completed line,
                            // its state moves past RUNNING in the AcqState ordering, or
                            // cancellation is signalled.
                            while ((AcqState.RUNNING >= nanoIRProvider.State) && (0 == nanoIRProvider.CurrentLineNumber) && !IsCanceled(cxEvents, TimeSpan.FromMilliseconds(50)))
                            { ; }
                            if (IsCanceled(cxEvents, 0))
                            {
                                return;
                            }

                            LineInfo info = nanoIRProvider.GetLineInfo(0);
                            if (info.DataLength != nPreRings)
                            {
                                throw new Exception("'Prering' data different length than expected.");
                            }
                            foreach (DataChannel acqChannel in acqChannels)
                            {
                                double[] data = nanoIRProvider.GetData(acqChannel, info.DataStartIndex, info.DataLength);
                                // Channels whose signal is "cafm", in any letter case, are scaled
                                // in place by the AFM's CAFM sample scalar before delivery. The
                                // dispatcher receives the same scalar for the sweep data.
                                if (string.Equals("cafm", acqChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    for (int i = 0; i < data.Length; i++)
                                    {
                                        data[i] *= rtDirector.AFM.CAFMSampleScalar;
                                    }
                                }
                                // Iteration -1 with null wavenumber and power arrays marks a
                                // pre-ring packet for the callback.
                                rxDataPacketCallback(-1, acqChannel, data, null, null);
                            }
                            nanoIRProvider.Stop();
                        }

                        // This variable is captured by the beamSteer closure. Later code replaces
                        // it with a fresh event before each steer, so each steer waits on the
                        // current event and not on an already consumed one.
                        AutoResetEvent beamSteerComplete = new AutoResetEvent(false);
                        // Steers the beam for a wavenumber. With stage beam adjust it applies the
                        // stage's own steering. Otherwise it moves the beam path with the power
                        // from irPower, and that move can be interrupted by the completion event
                        // or any cancellation handle.
                        Func<double/*wn*/, ILaserStage, bool/*useFocusOffsets*/, bool> beamSteer = (_wn, stage, useFOS) =>
                        {
                            if (useStageBeamAdjust)
                            {
                                return ApplyStageBeamSteer(_wn, stage, useFOS);
                            }
                            return IRMoveBeamPath2(
                                    _wn,
                                    irPower((double)_wn),
                                    RotaryPolarization,
                                    useFocusOffsets,
                                    waitForBeamAdjust,
                                    null,
                                    new WaitAnyAggregate(new WaitHandle[] { beamSteerComplete }.Concat(cxEvents)),
                                    null
                                );
                        };
                        // Slot 0 holds the beam-steer completion event and the rest are the
                        // cancellation handles. Slot 0 is overwritten with each new event before
                        // every wait.
                        WaitHandle[] stageReadyWaitEvents =
                            new WaitHandle[] { beamSteerComplete }.Concat(cxEvents).ToArray();

                        // Passed to the laser as the mid-sweep callback so it can re-steer the
                        // beam for a stage while the sweep is running.
                        Func<double/*_wn*/, ILaserStage, bool> doMidSweepOperation = (_wn, _stage) =>
                        {
                            return beamSteer(_wn, _stage, useFocusOffsets);
                        };
                        if (!useStageBeamAdjust) /* If not using any of the stages then set this func to null so it will always return true */
                        {
                            doMidSweepOperation = null;
                        }

                        // Stage sweeps are ordered by expected start time. The modulo indexing
                        // further down therefore cycles through them in the order the laser visits
                        // them.
                        SweepSpecifier[] stageSweeps = sweepsByStage.Values.OrderBy(ss => ss.ExpectedStartTime).ToArray();

                        //Start the sweep at the wn for the first stage
                        beamSteer(fSweepStart, stageSweeps.First().stage, true);
                        // The provider is armed for per-point triggering before the laser starts.
                        // Each trigger the laser sends during the sweep can then become a data
                        // point.
                        nanoIRProvider.Start(acqChannels, irNumSweepPoints, timeConstSec, delaySec, AcqTrigger.DataPoint, iterations, skipDataCount, iSubsample);
                        bool sweepComplete = false;
                        // These three values are written by the laser's completion callback and
                        // read by the worker and polling loops. sweepCompleteTime is the start of
                        // the 5 s and 10 s grace periods.
                        DateTime sweepCompleteTime = DateTime.MinValue;
                        Exception sweepError = null;

                        //Wait a little after starting the sweep to allow the IR interferometer to speed up
                        IsCanceled(cxEvents, TimeSpan.FromSeconds(Math.Max(0.05, 2 * timeConstSec)));
                        // The laser runs at the native step: a step of 2.0 with iSubsample 4
                        // becomes 0.5 per step over nPoints x 4 points. The polling loops below
                        // only learn that the sweep has ended through the callback flags.
                        ls0.Sweep(
                            startWn: fSweepStart,
                            increment: fInterval / iSubsample,
                            numberOfPoints: nPoints * iSubsample,
                            sweepRate: sweepRate,
                            iterations: iterations,
                            xw: new WaitAnyAggregate(cxEvents),
                            midCxSweep: doMidSweepOperation,
                            sweepComplete: (sweepEx) =>
                            {
                                // The error is stored before the flag is set, so a loop that sees
                                // sweepComplete also sees the result.
                                sweepError = sweepEx;
                                sweepCompleteTime = DateTime.Now;
                                sweepComplete = true;
                            }
                        );

                        AsyncUpdateWorker beamSteerWorker = null;
                        AsyncUpdateWorker dataReadBackWorker = null;
                        try
                        {
                            // Absolute index, across all iterations, of the next point not yet
                            // passed to the dispatcher. Both workers and the final loop read it,
                            // and the workers advance it.
                            uint pointsDispatched = 0;
                            LineInfo nextDispatchInfo = new LineInfo()
                            {
                                DataLength = 0,
                                DataStartIndex = 0,
                                LineNumber = 0
                            };

                            // Turns provider point ranges into callback packets, using the start,
                            // step, iteration count, stage sweeps and power function given here.
                            SpectraDataDispatcher dispatcher =
                                new SpectraDataDispatcher(
                                fSweepStart,
                                fInterval,
                                iterations,
                                stageSweeps,
                                irPower,
                                rxDataPacketCallback/*retrieved data callback*/
                                ) { Provider = nanoIRProvider, Channels = acqChannels, CAFMScalar = rtDirector.AFM.CAFMSampleScalar };

                            // Total points expected over all iterations. For example, stages of
                            // 200 and 201 points with 3 iterations give 3 x 401 = 1203.
                            uint irNumAcqPoints = Convert.ToUInt32(iterations * stageSweeps.Sum(obj => obj.numPoints));
                            uint irAcqPointsRetrieved = 0;

                            // Background loop that tracks the provider's newest point and nudges
                            // the beam-steer worker when it grows. Without stage beam adjust it
                            // also does all of the dispatching. It exits once all points are read,
                            // and throws on a sweep error or a stall.
                            dataReadBackWorker = new AsyncUpdateWorker(
                            () =>
                            {
                                /* Keep retrieving latest data */
                                do
                                {
                                    // The end of the newest line (its start index plus its length)
                                    // is the count of points the provider has acquired so far.
                                    uint nLineNumber = nanoIRProvider.CurrentLineNumber;
                                    LineInfo dataLineInfo = nanoIRProvider.GetLineInfo(nLineNumber);
                                    uint nLatest = dataLineInfo.DataStartIndex + dataLineInfo.DataLength;
                                    if (nLatest > irAcqPointsRetrieved)
                                    {
                                        irAcqPointsRetrieved = nLatest;
                                        if (null != beamSteerWorker)
                                        {
                                            beamSteerWorker.NotifyUpdate();
                                        }
                                    }
                                    // Without stage beam adjust there is no repositioning, so
                                    // every newly arrived range is dispatched at once against the
                                    // stage sweep that contains its first point, or against the
                                    // first stage sweep if none does.
                                    if (!useStageBeamAdjust && nLatest > pointsDispatched)
                                    {
                                        SweepSpecifier dispatchSpec = stageSweeps.Where(_ss => _ss.firstPointIndex <= pointsDispatched && (_ss.firstPointIndex + _ss.numPoints) > pointsDispatched).FirstOrDefault() ?? stageSweeps.First();
                                        dispatcher.DispatchData(pointsDispatched, dispatchSpec, nLatest - pointsDispatched);
                                        pointsDispatched = nLatest;
                                    }
                                    // Ends the worker once every expected point across all
                                    // iterations has been seen.
                                    if (irAcqPointsRetrieved >= irNumAcqPoints/*all data has been read*/)
                                    {
                                        break;
                                    }
                                    else if (sweepComplete)
                                    {
                                        // A laser error after the sweep ends becomes an exception
                                        // that reports the shortfall against the total and carries
                                        // the laser's error as the inner exception.
                                        if (null != sweepError)
                                        {
                                            uint nIRPointsMissing = irNumAcqPoints - nLatest;
                                            throw new Exception(string.Format(
                                                "Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.",
                                                nIRPointsMissing,
                                                (1 == nIRPointsMissing) ? (string.Empty) : ("s"),
                                                stageSweeps.First().wnEnd,
                                                stageSweeps.Last().wnEnd
                                                ),
                                                sweepError
                                            );
                                        }
                                        // With no laser error, up to 5 s are allowed after the
                                        // sweep ends for the remaining triggers to arrive. After
                                        // that the worker throws a TimeoutException.
                                        TimeSpan delay = DateTime.Now.Subtract(sweepCompleteTime);
                                        if (delay > TimeSpan.FromSeconds(5))
                                        {
                                            uint nIRPointsMissing = irNumAcqPoints - nLatest;

                                            throw new TimeoutException(string.Format(
                                                "Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.\nCheck trigger connections.",
                                                nIRPointsMissing,
                                                (1 == nIRPointsMissing) ? (string.Empty) : ("s"),
                                                stageSweeps.First().wnEnd,
                                                stageSweeps.Last().wnEnd
                                                )
                                            );

                                        }
                                    }
                                } while (!IsCanceled(cxEvents, TimeSpan.FromMilliseconds(5)));
                            }, "dataDispatchWorker");
                            // Absolute point index marking the end of the last stage sweep known
                            // to be complete. The loop below raises it one sweep at a time, and
                            // the beam-steer worker only dispatches up to it.
                            uint nSweepPointsRetrieved = 0;

                            if (useStageBeamAdjust)
                            {
                                SweepSpecifier beamSteerSweepSpec = null;
                                // Dispatches data per stage sweep while the main thread
                                // repositions the beam between sweeps. It runs whenever the
                                // read-back loops signal new points, and it shares
                                // pointsDispatched and beamSteerSweepSpec with them.
                                beamSteerWorker = new AsyncUpdateWorker(
                                    () =>
                                    {
                                        /* Dispatch whatever's there */
                                        uint nLineNumber = nanoIRProvider.CurrentLineNumber;
                                        LineInfo dataLineInfo = nanoIRProvider.GetLineInfo(nLineNumber);
                                        uint nLatest = dataLineInfo.DataStartIndex + dataLineInfo.DataLength;
                                        // Once a segment is known, data is dispatched only when
                                        // the completed-sweep boundary has been reached, not
                                        // everything up to it has been dispatched, and more than
                                        // 100 points are pending. Smaller remainders stay pending.
                                        if ((null != beamSteerSweepSpec))
                                        {
                                            /* Dispatch at the completion of a sweep or partial sweep, 
                                             * and keep too few data point remaining 'pending' to prevent bump in data */
                                            if (nLatest >= nSweepPointsRetrieved &&
                                                pointsDispatched != nSweepPointsRetrieved &&
                                                (nLatest - pointsDispatched) > 100)
                                            {
                                                uint nCount = nLatest - pointsDispatched;
                                                dispatcher.DispatchData(pointsDispatched, beamSteerSweepSpec, nCount);
                                                pointsDispatched += nCount;
                                            }

                                            // Wavenumber of the next undispatched point. For
                                            // example, a segment starting at 1000 with a step of 2
                                            // and first index 200 gives 1000 + 2 x (250 - 200) =
                                            // 1100 when 250 points have been dispatched.
                                            double wnNow = beamSteerSweepSpec.wnStart + beamSteerSweepSpec.wnIncrement * (pointsDispatched - beamSteerSweepSpec.firstPointIndex);
                                            ILaserStage stage = IRLaser.GetStage(wnNow);

                                            bool skipReposition = false;
                                            // When no stage covers that wavenumber, acquisition is
                                            // paused while the beam is steered and the wait
                                            // completes. Cancellation during the wait ends the
                                            // worker with OperationCanceledException.
                                            if (null == stage) /* no active stage holds the wavenumber */
                                            {
                                                /* Will wait for beam optics to 'settle' */
                                                nanoIRProvider.IsInstrumentPaused = true;

                                                // An immediate cancellation check. If cancellation
                                                // is already signalled the steer is skipped, but the
                                                // instrument is still un-paused.
                                                skipReposition = IsCanceled(cxEvents, 0);/* Get results of immediate check */
                                                if (!skipReposition)
                                                {
                                                    // A fresh event for each steer, written into slot 0
                                                    // of the wait array so the wait uses this steer's
                                                    // event.
                                                    beamSteerComplete = new AutoResetEvent(false);
                                                    beamSteer((double)wnNow, stage, useFocusOffsets);
                                                    stageReadyWaitEvents[0] = beamSteerComplete;
                                                    WaitForAll(stageReadyWaitEvents);
                                                    if (IsCanceled(cxEvents, 0))
                                                        throw new OperationCanceledException();
                                                }

                                                /* Resume acquisition and dispatching */
                                                nanoIRProvider.IsInstrumentPaused = false;
                                            }
                                        }

                                        // Advances through completed sweeps. The segment is chosen
                                        // by which stage sweep's index range contains
                                        // pointsDispatched.
                                        while (pointsDispatched < nSweepPointsRetrieved)
                                        {
                                            var prevBeamSteerSweepSpec = beamSteerSweepSpec;
                                            beamSteerSweepSpec =
                                                   stageSweeps.Where(_ss => _ss.firstPointIndex <= pointsDispatched && (_ss.firstPointIndex + _ss.numPoints) > pointsDispatched)
                                                   .FirstOrDefault();
                                            // No match occurs on the first call, when nothing has
                                            // been dispatched yet. The worker then adopts the
                                            // first stage sweep, starts from its first index and
                                            // stops for this round.
                                            if (null == beamSteerSweepSpec)
                                            {
                                                beamSteerSweepSpec = stageSweeps.First();
                                                pointsDispatched = beamSteerSweepSpec.firstPointIndex;/* Initial dispatch of first sweep */
                                                break;
                                            }

                                            // When the segment changes, the points from the new
                                            // segment's first index up to pointsDispatched are
                                            // dispatched against the new specifier, but only if
                                            // they lie inside the completed boundary.
                                            if (beamSteerSweepSpec != prevBeamSteerSweepSpec && prevBeamSteerSweepSpec != null) 
                                            {
                                                /* Dispatch at the completion of a full sweep */
                                                uint nCount = pointsDispatched - beamSteerSweepSpec.firstPointIndex;

                                                if ((nCount + beamSteerSweepSpec.firstPointIndex) <= nSweepPointsRetrieved)
                                                {
                                                    dispatcher.DispatchData(beamSteerSweepSpec.firstPointIndex, beamSteerSweepSpec, nCount);
                                                    pointsDispatched += nCount;
                                                }
                                            }
                                            else if (nLatest > pointsDispatched)
                                            {
                                                // Otherwise everything that has arrived beyond
                                                // pointsDispatched is dispatched against the current
                                                // segment.
                                                uint nCount = nLatest - pointsDispatched;
                                                dispatcher.DispatchData(pointsDispatched, beamSteerSweepSpec, nCount);
                                                pointsDispatched += nCount;
                                            }

                                            // Stops advancing after the laser reports completion.
                                            // The final loop and later notifications handle the
                                            // rest.
                                            if (sweepComplete)
                                            {
                                                break;
                                            }
                                        }
                                    }, "beamSteerWorker");

                                // Walks every sweep boundary except the very first start. For
                                // example, 2 stages and 3 iterations give c = 6, and i from 1 to 5
                                // visits sweeps 1,0,1,0,1, each following sweeps 0,1,0,1,0.
                                for (int c = iterations * stageSweeps.Length, i = 1; i < c; i++)
                                {
                                    int jPrev = (i - 1) % stageSweeps.Length;
                                    int j = i % stageSweeps.Length;
                                    SweepSpecifier prevStageSweep = stageSweeps[jPrev];
                                    SweepSpecifier stageSweep = stageSweeps[j];

                                    /* Check for completion of sweep */
                                    nSweepPointsRetrieved += Convert.ToUInt32(prevStageSweep.numPoints);
                                    // Every 5 ms, waits for the provider to pass the end of the
                                    // previous sweep. While waiting it wakes the read-back worker
                                    // with any progress, and it exits the wait on cancellation.
                                    while (!IsCanceled(cxEvents, TimeSpan.FromMilliseconds(5)))
                                    {
                                        uint nLineNumber = nanoIRProvider.CurrentLineNumber;
                                        LineInfo dataLineInfo = nanoIRProvider.GetLineInfo(nLineNumber);
                                        uint nLatest = dataLineInfo.DataStartIndex + dataLineInfo.DataLength;
                                        if (nLatest > irAcqPointsRetrieved)
                                        {
                                            irAcqPointsRetrieved = nLatest;
                                            dataReadBackWorker.NotifyUpdate();
                                        }
                                        // The previous sweep is fully acquired, so the beam can be
                                        // moved for the next one.
                                        if (nLatest >= nSweepPointsRetrieved)
                                        {
                                            break;
                                        }
                                        else if (sweepComplete)
                                        {
                                            // A laser error or a stall longer than 5 s after
                                            // completion is reported against the range of the
                                            // sweep being waited for.
                                            if (null != sweepError)
                                            {
                                                uint nIRPointsMissing = nSweepPointsRetrieved - nLatest;
                                                throw new Exception(string.Format(
                                                    "Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.",
                                                    nIRPointsMissing,
                                                    (1 == nIRPointsMissing) ? (string.Empty) : ("s"),
                                                    prevStageSweep.wnStart,
                                                    prevStageSweep.wnEnd
                                                    ),
                                                    sweepError
                                                );
                                            }
                                            // Missing triggers after the laser has finished mean
                                            // the boundary will never be reached, so the wait
                                            // gives up after 5 s with a TimeoutException.
                                            TimeSpan delay = DateTime.Now.Subtract(sweepCompleteTime);
                                            if (delay > TimeSpan.FromSeconds(5))
                                            {
                                                uint nIRPointsMissing = nSweepPointsRetrieved - nLatest;
                                                throw new TimeoutException(string.Format(
                                                    "Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.\nCheck trigger connections.",
                                                    nIRPointsMissing,
                                                    (1 == nIRPointsMissing) ? (string.Empty) : ("s"),
                                                    prevStageSweep.wnStart,
                                                    prevStageSweep.wnEnd
                                                    )
                                                );
                                            }
                                        }
                                    }
                                    // Cancellation stops repositioning. Any acquisition still in
                                    // progress then runs down in the final loop.
                                    if (IsCanceled(cxEvents, 0))/* Get results of immediate check */
                                        break;

                                    // Before stepping to the next sweep, points the beam at that
                                    // sweep's start wavenumber with focus offsets, and blocks
                                    // until the steer completes or cancellation is signalled.
                                    Action<SweepSpecifier> repositionToNextSweep = (_stageSweep) =>
                                    {
                                        double wnNext = _stageSweep.wnStart;

                                        // Move to front-edge of next direction...
                                        beamSteerComplete = new AutoResetEvent(false);
                                        // Setting the shared segment here lets the beam-steer
                                        // worker attribute incoming data to the sweep now
                                        // starting.
                                        beamSteerSweepSpec = _stageSweep;
                                        beamSteer(wnNext, _stageSweep.stage, true);
                                        stageReadyWaitEvents[0] = beamSteerComplete;
                                        WaitForAll(stageReadyWaitEvents);
                                    };

                                    repositionToNextSweep(stageSweep);
                                }
                                nSweepPointsRetrieved = irNumAcqPoints; // the last (or only) stage's points are dispatched as they come
                            }

                            
                            /* Await completion of reading or error */
                            do
                            {
                                // Main-thread wait for the end. Every 50 ms it forwards progress
                                // to both workers, and it ends when everything is dispatched, on
                                // cancellation, or with an exception.
                                uint nLineNumber = nanoIRProvider.CurrentLineNumber;
                                LineInfo dataLineInfo = nanoIRProvider.GetLineInfo(nLineNumber);
                                uint nLatest = dataLineInfo.DataStartIndex + dataLineInfo.DataLength;
                                if (nLatest > irAcqPointsRetrieved)
                                {
                                    irAcqPointsRetrieved = nLatest;
                                    dataReadBackWorker.NotifyUpdate();
                                    beamSteerWorker?.NotifyUpdate(); // the points this loop saw first are dispatched too
                                }
                                // Completion is judged by dispatched points, not acquired ones.
                                if (pointsDispatched >= irNumAcqPoints)/* DAQ doesn't have all data read in yet, but we've all been dispatched */
                                {
                                    break;
                                }

                                // A laser error is rethrown unchanged here. The worker loops
                                // instead wrap it with a count of missing points.
                                if (sweepComplete)
                                {
                                    if (null != sweepError)
                                    {
                                        throw sweepError;
                                    }

                                    TimeSpan delay = DateTime.Now.Subtract(sweepCompleteTime);
                                    // The 5 s grace period and cancellation also apply here. The
                                    // two checks below separate points never acquired from points
                                    // acquired but not yet dispatched.
                                    if (delay > TimeSpan.FromSeconds(5) && !IsCanceled(cxEvents, 0))
                                    {
                                        uint nIRPointsMissing = irNumAcqPoints - irAcqPointsRetrieved,
                                            nIRPointsNotRetrieved = irNumAcqPoints - pointsDispatched;
                                        // Fewer acquired points than expected after the grace
                                        // period means triggers were lost.
                                        if (0 < nIRPointsMissing)
                                        {
                                            throw new TimeoutException(string.Format(
                                                "Laser sweep completed. Missing {0} data point{1}.\nCheck trigger connections.",
                                                nIRPointsMissing,
                                                (1 == nIRPointsMissing) ? (string.Empty) : ("s")
                                                )
                                            );
                                        }
                                        else if (0 < nIRPointsNotRetrieved)
                                        {
                                            /* Assume it too long because all the needed data is there, 
                                             * and it just needs to be retrieved from the DAQ interface */
                                            if (delay > TimeSpan.FromSeconds(10))
                                            {
                                                // Everything was acquired but not dispatched. This
                                                // gets a longer 10 s allowance before the
                                                // TimeoutException.
                                                throw new TimeoutException(string.Format(
                                                    "Laser sweep completed and all data detected.\nHowever {0} data point{1} not retrieved from the hardware data source.",
                                                    nIRPointsNotRetrieved,
                                                    (1 == nIRPointsNotRetrieved) ? (" was") : ("s were")
                                                    )
                                                );
                                            }
                                        }
                                    }
                                }
                            } while (!IsCanceled(cxEvents, TimeSpan.FromMilliseconds(50)));
                        }
                        finally
                        {
                            // Each worker is disposed in its own try, so a failure in the first
                            // still lets the second be disposed. Failures are shown to the user
                            // and are not rethrown.
                            try
                            {
                                if (null != beamSteerWorker)
                                {
                                    beamSteerWorker.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                Program.ShowErrorMessage(
                                    new Exception("Error cleaning up beam-steer worker.", ex),
                                    "Error");
                            }
                            finally
                            {
                                try
                                {
                                    if (null != dataReadBackWorker)
                                    {
                                        dataReadBackWorker.Dispose();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Program.ShowErrorMessage(
                                        new Exception("Error cleaning up data-dispatch worker.", ex),
                                        "Error");
                                }
                            }
                        }
                    }
                }
                finally
                {
                    /* It won't stop itself */
                    IRAcquiring = false;
                    // Stop runs after every synchronous exit, whether it finishes normally,
                    // returns early, is cancelled or throws. A failure while stopping is shown to
                    // the user.
                    try
                    {
                        nanoIRProvider.Stop();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Acquisition Error");
                    }
                }
                // Keeps the synchronous path from falling into the asynchronous branch.
                return;
            }
            else
            {
                // Background variant: runs the synchronous sweep on a pool thread and turns any
                // exception into the argument of the completion callback.
                WaitCallback acqWork = obj =>
                {
                    Exception error = null;
                    try
                    {
                        // Passes null as the completion callback so this call takes the
                        // synchronous path. All other arguments are forwarded unchanged.
                        this.SweepIR_A(
                            wnStart, wnEnd, nPoints, sweepRate, nPreRings, retunePulseRate,
                            timeConstSec, delaySec, useFocusOffsets, useStageBeamAdjust,
                            waitForBeamAdjust,
                            irPower, 
                            iterations, cxEvents,
                            acqChannels,
                            rxDataPacketCallback,
                            null,
                            nanoIRProvider,
                            skipDataCount
                        );
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        try
                        {
                            IRAcquiring = false;
                            // Stop is repeated here after the synchronous path has already stopped
                            // the provider in its own finally.
                            nanoIRProvider.Stop();
                        }
                        catch (Exception ex2)
                        {
                            Program.ShowErrorMessage(ex2);
                        }
                        finally
                        {
                            // Placed in the innermost finally so the callback is invoked even when
                            // clearing state or stopping the provider throws. The error is null on
                            // success.
                            acqCompleteCallback(error);
                        }
                    }
                };

                // The sweep is only queued here, so this method returns before any data arrives.
                // If the pool refuses the work item, the caller gets an exception and the
                // completion callback is never invoked.
                if (!ThreadPool.QueueUserWorkItem(acqWork))
                {
                    throw new Exception("Insufficient system resources.");
                }
            }
        }
    }
}
