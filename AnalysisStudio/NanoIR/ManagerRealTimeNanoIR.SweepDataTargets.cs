/*
 * Runs a hardware-triggered fast IR laser sweep with high-speed capture and forwards each captured
 * block to a caller-supplied callback; it also sizes the sweep coaverager, keeps the list of data
 * consumers and answers optimizer steering queries. SweepIR blocks when no completion callback is
 * given; otherwise it queues the same call on the thread pool with a null completion callback and
 * reports the outcome through that callback. The blocking path checks its inputs, starts the laser
 * and an optional oscillator, steers the beam to the first stage, arms capture and starts the
 * laser sweep. It then polls the capture counter while a dispatch worker forwards data and an
 * optional beam-steer worker moves the beam at each stage boundary. Cleanup stops the oscillator,
 * disposes the workers, clears IRAcquiring and stops capture. The consumer methods share the
 * dataTargets list and call every registered target in list order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lorvovia.Data;
using Lorvovia.PlugIns;
using Lorvovia.Metric;
using Lorvovia.Config;
using AnalysisStudio.Actuators;
using AnalysisStudio.Hyperspectral;
using Lorvovia.IIC;
using Lorvovia.IRLaserCtrl;
using AnalysisStudio.Controls;


namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Defines the manager for when in real time (remote) mode
    /// </summary>
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region IR Controller Interface

        /// <summary>
        /// Sweeps nPoints evenly spaced wavenumbers from wnStart toward wnEnd, repeated iterations
        /// times; irPower maps a wavenumber to the requested power, and osc, when given, is
        /// oscillated at oscFreq and oscAmp for the whole sweep.
        /// </summary>
        public void SweepIR(double wnStart, double wnEnd, int nPoints, double sweepRate, int nPreRings, bool retunePulseRate, bool useFocusOffsets, bool useStageBeamAdjust, bool waitForBeamAdjust, Func<double, double> irPower, int coAvgLog2, double sampleRateHz, int captureSetSize, double captureDelayUs, WaitHandle cxEvent, IEnumerable<HSDataChannel> acqHSChannels, Action<int, double, HSDataChannel, double[]> rxHSDataPacketCallback, Action<Exception> acqCompleteCallback, int iterations = 1, IActuator osc = null, double oscFreq = 0, double oscAmp = 0)
        {
            // The data callback is checked before the mode is chosen, so a null callback throws on
            // the caller's thread even in queued mode.
            if(rxHSDataPacketCallback == null)
            {
                throw new ArgumentNullException("Callback may not be null.");
            }

            // A null completion callback selects the blocking path; the queued path below calls
            // this method again with null so that it lands here on a pool thread.
            if(acqCompleteCallback == null)
            {
                // Runs before IRAcquiring is set; the outer finally clears IRAcquiring and stops
                // capture but restarts nothing that this call halted.
                this.HaltACQThread();

                this.IRAcquiring = true;

                // Build our master wait event set that we will use 
                WaitHandle[] cxEvents = new WaitHandle[] {
                cxEvent ?? new ManualResetEvent(false) };

                // The matching finally resets IRAcquiring and calls StopHS even when one of the
                // checks below throws before any hardware has started.
                try
                {
                    // Start and interval are rounded to 0.1 cm-1, e.g. wnStart 1000.04, wnEnd
                    // 1800, nPoints 5 gives start 1000.0 and interval round(799.96/4 = 199.99) =
                    // 200.0; nPoints must be at least 2 for a finite interval.
                    Single fSweepStart = Convert.ToSingle(Math.Round(wnStart, 1));
                    Single fInterval = Convert.ToSingle(Math.Round((wnEnd - wnStart) / (nPoints - 1), 1));
                    Single fSweepEnd = Convert.ToSingle(Math.Round(fSweepStart + ((nPoints - 1) * fInterval), 1));

                    // IRController is the hardware interface cast to INanoIRProvider, so it is
                    // null when that interface does not support high-speed capture.
                    INanoIRProvider nanoIRProvider = this.IRController;
                    if(nanoIRProvider == null)
                    {
                        throw new Exception("Controller interface does not support fast IR sweeps.");
                    }

                    // An oscillator is optional, but when one is given it must implement
                    // IAnalogWaveform.
                    IAnalogWaveform oscAct = osc as IAnalogWaveform;
                    if((osc != null) && (oscAct == null))
                    {
                        throw new ArgumentException(String.Format("Actuator '{0}' can not be oscillated.", osc.Name), "osc");
                    }

                    ILaserSweepable2 irLaserSweepable = IRLaser as ILaserSweepable2;
                    if(irLaserSweepable == null)
                    {
                        throw new Exception("IR Laser interface does not support fast IR sweeps.");
                    }

                    // When the laser only steps in fixed increments, each requested point is split
                    // into subSteps laser steps, e.g. a fixed interval of 0.5 and fInterval 2.0
                    // give subSteps 4 because 4 × 0.5 = 2.00. With fInterval 1.2 the count rounds
                    // from 2.4 to 2, and 1.00 ≠ 1.20 throws; the check compares magnitudes to two
                    // decimals.
                    int subSteps = 1;
                    if(irLaserSweepable.IsFixedInterval)
                    {
                        double sweepRes = irLaserSweepable.FixedInterval;
                        subSteps = Convert.ToInt32(Math.Round(Math.Abs(fInterval / sweepRes)));
                        if((subSteps < 1) || !Object.Equals(Math.Round(subSteps * sweepRes, 2), Math.Round(Math.Abs(fInterval), 2)))
                        {
                            throw new Exception(String.Format("Unable to calculate an valid trigger subsample value.\nIR source has fixed sweep resolution of {0} cm-1, and {1:0.###} was specified.", sweepRes, fInterval));
                        }
                    }

                    // Builds one SweepSpecifier per laser stage; totalMeasures is the sum of their
                    // numPoints for a single pass and sizes the capture armed below.
                    Dictionary<ILaserStage, SweepSpecifier> sweepsByStage = this.BuildSweepsByStages(this.IRLaser, fSweepStart, fInterval, nPoints);
                    int totalMeasures = sweepsByStage.Sum(kvp => kvp.Value.numPoints);

                    // Setup and start hardware ...
                    this.rtDirector.AFM.ConfigTTLSync();
                    // The laser start may take up to 10 s and ends early if any cancel event is
                    // signaled.
                    if(!this.IRLaser.IsEmitting)
                    {
                        // Allow for up to 10 s to fully start the laser (alsow cancelable)
                        this.IRStartLaser(TimeSpan.FromSeconds(10),
                            new WaitAnyAggregate(cxEvents));
                    }

                    if((nPreRings != 0) && !ProcessManager.IsCanceled(cxEvents))
                    {
                        this.IRMoveBeamPath2(fSweepStart, irPower(fSweepStart), this.RotaryPolarization, useFocusOffsets, true, null, new WaitAnyAggregate(cxEvents), null);

                        nanoIRProvider.StartHS(acqHSChannels, nPreRings, coAvgLog2, sampleRateHz, captureSetSize, captureDelayUs, AcqTrigger.DataPoint, 1, 1);

                        throw new NotImplementedException("The HS capture method does not support prering data at this time.");
                    }

                    // The oscillator is stopped and waited on, exercised once if enabled, then
                    // restarted around its current value; the finally block repeats the same stop
                    // and exercise sequence.
                    if((oscAct != null) && !ProcessManager.IsCanceled(cxEvents))
                    {
                        WaitAnyAggregate cancelWaiter = new WaitAnyAggregate(cxEvents);

                        oscAct.StopWaveform();
                        oscAct.WaitStopped(TimeSpan.FromSeconds(6), cancelWaiter);

                        if(oscAct.ExerciseEnable)
                        {
                            oscAct.Exercise(1, cancelWaiter);
                            oscAct.WaitStopped(TimeSpan.FromSeconds(6), cancelWaiter);
                        }
                        oscAct.StartWaveform(oscFreq, oscAct.Value, oscAmp);
                    }

                    // Auto-reset event that the beam-steer worker sets after each repositioning;
                    // it releases a pending stage-ready wait.
                    AutoResetEvent beamSteerComplete = new AutoResetEvent(false);
                    // Moves the beam path for a wavenumber, passing the stage only on the initial
                    // set. On that set, if measured power is below the request, it waits for 85%
                    // of the request, e.g. 8.5 for a request of 10. The result of the initial call
                    // below is not checked.
                    Func<double, ILaserStage, bool, bool> beamSteer = (double wavenumber, ILaserStage stage, bool isInitialSet) =>
                    {
                        var irPowerStart = 0.0;
                        this.IRMoveBeamPath2(wavenumber, irPower(wavenumber), this.RotaryPolarization, useFocusOffsets, useStageBeamAdjust, isInitialSet ? stage : null, new WaitAnyAggregate(cxEvents));
                        irPowerStart = this.IRLaserPower(wavenumber);
                        return (isInitialSet && (irPowerStart < irPower(wavenumber)))//  we just overrode it, so now it must have power up
                              ? this.IRLaserPowerWait(wavenumber, 0.85 * irPower(wavenumber), true, cxEvents)// use force cancel interlock to stop if we close the shutter
                              : true;
                    };

                    // The steer-complete event comes first and the cancel events follow, so the
                    // stage-ready wait ends on whichever of them signals first.
                    var stageReadyWaitEvents = new WaitHandle[] { beamSteerComplete }.Concat(cxEvents).ToArray();
                    // Handed to the laser sweep, which calls it per stage; it returns false once
                    // cancel is signaled.
                    Func<double, ILaserStage, bool> stageReadyCallback = (wavenumber, stage) =>
                    {
                        this.IRLaserStageIsReadyForStep(stage, waitHandle: new WaitAnyAggregate(stageReadyWaitEvents));
                        return !ProcessManager.IsCanceled(cxEvents);
                    };
                    // Without stage beam adjustment no stage-ready callback is passed, and the
                    // stage-boundary loop further down is also skipped.
                    if(!useStageBeamAdjust)
                    {
                        stageReadyCallback = null;
                    }

                    // Stages are ordered by ascending maximum wavenumber; the initial beam move,
                    // the dispatcher and the boundary loop all rely on this one order.
                    SweepSpecifier[] sweepOrder = sweepsByStage.Values.OrderBy(obj => obj.stage.WavenumberRange.Max).ToArray();
                    //- Let sweepers move to their initial position first
                    beamSteer(fSweepStart, sweepOrder.First().stage, true);

                    // Capture is armed for totalMeasures points per iteration before the laser
                    // sweep is started, so triggers from the first laser steps have an armed
                    // capture.
                    nanoIRProvider.StartHS(acqHSChannels, totalMeasures, coAvgLog2, sampleRateHz, captureSetSize, captureDelayUs, AcqTrigger.DataPoint, iterations, subSteps);

                    // These three locals are written by the sweep-completion delegate on another
                    // thread and read by the polling loops below.
                    bool sweepComplete = false;
                    Exception sweepError = null;
                    DateTime sweepCompleteTime = DateTime.MinValue;
                    // The laser steps at fInterval / subSteps for nPoints × subSteps steps, e.g.
                    // interval 2.0, subSteps 4 and 5 points give 20 steps of 0.5.
                    irLaserSweepable.Sweep(fSweepStart, fInterval / subSteps, nPoints * subSteps, sweepRate, iterations, new WaitAnyAggregate(cxEvents), stageReadyCallback, delegate(Exception obj)
                    {
                        sweepError = obj;
                        sweepCompleteTime = DateTime.Now;
                        sweepComplete = true;
                    });

                    // Declared outside the try so the finally can dispose whichever workers were
                    // created.
                    AsyncUpdateWorker beamSteerWorker = null; 
                    SpectraDataDispatcher dispatcher = null;
                    AsyncUpdateWorker dataDispatchWorker = null;
                    try
                    {
                        // pointsDispatched is advanced only inside the dispatch worker and marks
                        // the first acquisition not yet forwarded.
                        UInt32 pointsDispatched = 0;
                        uint curDataAcqNumber = 0;
                        // The dispatcher gets the start, interval, iteration count, stage order
                        // and power function, and passes dispatched data on to
                        // rxHSDataPacketCallback.
                        dispatcher = new SpectraDataDispatcher(fSweepStart, fInterval, iterations, sweepOrder, irPower, rxHSDataPacketCallback);

                        // Spectra dispatch worker - Runs the dispatcher as new captures are acquired
                        dataDispatchWorker = new AsyncUpdateWorker(delegate()
                        {
                            // Forwards every acquisition from pointsDispatched up to the current
                            // count, one channel at a time, using each acquisition's start index
                            // and length, e.g. pointsDispatched 3 and count 6 send acquisitions 3,
                            // 4 and 5, then set pointsDispatched to 6.
                            curDataAcqNumber = nanoIRProvider.CurrentHSAcqNumber;
                            if(curDataAcqNumber > pointsDispatched)
                            {
                                for(uint acqNumber = pointsDispatched; acqNumber < curDataAcqNumber; ++acqNumber)
                                {
                                    LineInfo acqInfo = nanoIRProvider.GetHSAcqInfo(acqNumber);
                                    foreach(HSDataChannel hsChannel in acqHSChannels)
                                    {
                                        dispatcher.DispatchHS(hsChannel, nanoIRProvider.GetHSData(hsChannel, acqInfo.DataStartIndex, acqInfo.DataLength));
                                    }
                                }
                                pointsDispatched = curDataAcqNumber;
                                // Asks for another run after finding data, so captures that land
                                // during this run are picked up; a run that finds nothing new does
                                // not re-request itself.
                                dataDispatchWorker.NotifyUpdate();
                            }
                        }, "dataDispatchWorker");

                        // stageEndAcqNumber is the running acquisition count at which the current
                        // stage ends, totalSweepPoints covers every iteration of every stage, and
                        // acqNumberNotified is the last count that woke the dispatch worker.
                        uint stageEndAcqNumber = 0;
                        uint totalSweepPoints = Convert.ToUInt32(iterations * sweepOrder.Sum(obj => obj.numPoints));
                        uint acqNumberNotified = 0;

                        if(useStageBeamAdjust)
                        {
                            SweepSpecifier beamSteerSweepSpec = null;
                            // Steers to the pending stage start, not as an initial set, and always
                            // sets beamSteerComplete so a waiting stage-ready callback is released
                            // even when no stage is pending.
                            beamSteerWorker = new AsyncUpdateWorker(delegate()
                            {
                                SweepSpecifier spec = beamSteerSweepSpec;
                                if(spec != null)
                                {
                                    beamSteer(spec.wnStart, spec.stage, false);
                                }
                                beamSteerComplete.Set();
                            }, "beamSteerWorker");

                            // Only the most recent stage is kept; the worker reads it when it
                            // runs.
                            Action<SweepSpecifier> beamSteerTo = delegate(SweepSpecifier spec)
                            {
                                beamSteerSweepSpec = spec;
                                beamSteerWorker.NotifyUpdate();
                            };

                            // Handles each stage boundary; index 0 was positioned before the sweep
                            // started. With 2 stages and 2 iterations, indices 1 to 3 give stage
                            // pairs (0,1), (1,0), (0,1), and the stage ends are n0, n0+n1 and
                            // 2n0+n1.
                            int stageSweepCount = iterations * sweepOrder.Length;
                            for(int stageIndex = 1; stageIndex < stageSweepCount; ++stageIndex)
                            {
                                SweepSpecifier prevSpec = sweepOrder[(stageIndex - 1) % sweepOrder.Length];
                                SweepSpecifier nextSpec = sweepOrder[stageIndex % sweepOrder.Length];
                                stageEndAcqNumber += Convert.ToUInt32(prevSpec.numPoints);

                                // wait for the current stage's sweep to finish
                                while(!ProcessManager.IsCanceled(cxEvents, TimeSpan.FromMilliseconds(5)))
                                {
                                    // Polls every 5 ms, waking the dispatch worker whenever the
                                    // capture count grows, until the count reaches the end of the
                                    // stage.
                                    uint acqNumber = nanoIRProvider.CurrentHSAcqNumber;
                                    if(acqNumber > acqNumberNotified)
                                    {
                                        acqNumberNotified = acqNumber;
                                        dataDispatchWorker.NotifyUpdate();
                                    }

                                    if(acqNumber >= stageEndAcqNumber)
                                    {
                                        break;
                                    }

                                    // After the laser reports completion, an error is rethrown
                                    // with the shortfall, e.g. stage end 100 and count 97 report 3
                                    // missing points. Without an error, 5 s are allowed before a
                                    // timeout.
                                    if(sweepComplete)
                                    {
                                        if(sweepError != null)
                                        {
                                            uint missing = stageEndAcqNumber - acqNumber;
                                            throw new Exception(String.Format("Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.",
                                                missing, (1 == missing) ? string.Empty : "s", prevSpec.wnStart, prevSpec.wnEnd), sweepError);
                                        }

                                        if(DateTime.Now.Subtract(sweepCompleteTime) > TimeSpan.FromSeconds(5))
                                        {
                                            uint missing = stageEndAcqNumber - acqNumber;
                                            throw new TimeoutException(String.Format("Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.\nCheck trigger connections.",
                                                missing, (1 == missing) ? string.Empty : "s", prevSpec.wnStart, prevSpec.wnEnd));
                                        }
                                    }
                                }

                                // On cancel the remaining boundaries are skipped; otherwise the
                                // beam is moved to the next stage's start.
                                if(ProcessManager.IsCanceled(cxEvents))
                                {
                                    break;
                                }

                                beamSteerTo(nextSpec);
                            }
                        }

                        // Polls every 50 ms until every point has been dispatched or cancel is
                        // signaled; the test uses dispatched points, not captured ones.
                        do
                        {
                            curDataAcqNumber = nanoIRProvider.CurrentHSAcqNumber;
                            if(curDataAcqNumber > acqNumberNotified)
                            {
                                acqNumberNotified = curDataAcqNumber;
                                dataDispatchWorker.NotifyUpdate();
                            }

                            if(pointsDispatched >= totalSweepPoints)
                            {
                                break;
                            }
                            else if(sweepComplete) // check if done with sweeping ...
                            {
                                // A laser sweep error is rethrown unchanged once the sweep reports
                                // completion.
                                if(sweepError != null)
                                {
                                    throw sweepError;
                                }
                                else if((DateTime.Now.Subtract(sweepCompleteTime) > TimeSpan.FromSeconds(5)) && !ProcessManager.IsCanceled(cxEvents))
                                {
                                    // After 5 s past completion, captures still short of the total
                                    // mean triggers went missing. If all were captured but some
                                    // were not yet dispatched, up to 10 s are allowed, e.g. 200
                                    // captured and 190 dispatched waits until 10 s before
                                    // throwing.
                                    uint remaining = totalSweepPoints - acqNumberNotified;
                                    UInt32 missingCount = totalSweepPoints - pointsDispatched;
                                    if(remaining > 0) // determine if device still working on data?
                                    {
                                        throw new TimeoutException(String.Format("Laser sweep completed. Missing {0} data point{1}.\nCheck trigger connections.", remaining, (1 == remaining) ? string.Empty : "s"));
                                    }
                                    else if(missingCount > 0)
                                    {
                                        TimeSpan allStats = DateTime.Now.Subtract(sweepCompleteTime);
                                        if(allStats > TimeSpan.FromSeconds(10))
                                        {
                                            throw new TimeoutException(String.Format("Laser sweep completed and all data detected.\nHowever {0} data point{1} not retrieved from the hardware data source.",
                                                missingCount, (1 == missingCount) ? " was" : "s were"));
                                        }
                                    }
                                }
                            }
                        } while(!ProcessManager.IsCanceled(cxEvents, TimeSpan.FromMilliseconds(50)));
                    }
                    finally // sweeping halted, need to cleanup ...
                    {
                        // Each cleanup step has its own try and shows its error, so one failure
                        // does not skip the rest or replace the exception that ended the sweep.
                        try
                        {
                            // Stop the oscillator
                            if(oscAct != null)
                            {
                                WaitAnyAggregate cancelWaiter = new WaitAnyAggregate(cxEvents);

                                oscAct.StopWaveform();
                                oscAct.WaitStopped(TimeSpan.FromSeconds(6), cancelWaiter);

                                if(oscAct.ExerciseEnable)
                                {
                                    oscAct.Exercise(1, cancelWaiter);
                                    oscAct.WaitStopped(TimeSpan.FromSeconds(6), cancelWaiter);
                                }
                            }
                        }
                        catch(Exception e)
                        {
                            Program.ShowErrorMessage(new Exception("An error occurred while trying halt oscillator waveform.", e),
                                "Actuator Error");
                        }

                        try
                        {
                            if(beamSteerWorker != null)
                            {
                                beamSteerWorker.Dispose();
                            }
                        }
                        catch(Exception e)
                        {
                            Program.ShowErrorMessage(new Exception(@"Error cleaning up beam-steer worker.", e));
                        }

                        try
                        {
                            if(dataDispatchWorker != null)
                            {
                                dataDispatchWorker.Dispose();
                            }
                        }
                        catch(Exception e)
                        {
                            Program.ShowErrorMessage(new Exception(@"Error cleaning up data-dispatch worker.", e));
                        }
                    }
                }
                finally
                {
                    // Runs for every exit from the blocking path, including checks that throw
                    // before capture is armed.
                    this.IRAcquiring = false;

                    // Stop our fast IR sweeping action (and associated data stream)
                    try { this.IRController.StopHS(); }
                    catch(Exception exc)
                    {
                        Program.ShowErrorMessage(exc, "Controller Error");
                    }
                }
            }
            else
            {
                // The queued work runs the blocking path and hands any exception, or null on
                // success, to the completion callback; an exception from that callback is shown.
                if(!ThreadPool.QueueUserWorkItem(delegate
                    {
                        Exception acqError = null;
                        try
                        {
                            this.SweepIR(wnStart, wnEnd, nPoints, sweepRate,
                                nPreRings, retunePulseRate,
                                useFocusOffsets, useStageBeamAdjust, waitForBeamAdjust,
                                irPower, coAvgLog2, sampleRateHz, captureSetSize,
                                captureDelayUs,
                                cxEvent, acqHSChannels, rxHSDataPacketCallback, null, iterations, osc, oscFreq, oscAmp);
                        }
                        catch(Exception e)
                        {
                            acqError = e;
                        }
                        finally
                        {
                            try
                            {
                                acqCompleteCallback(acqError);
                            }
                            catch(Exception e)
                            {
                                Program.ShowErrorMessage(new Exception("An error occurred while attempting to run sweepp completion callback.", e));
                            }
                        }
                    }))
                {
                    // QueueUserWorkItem returning false means nothing was queued and the
                    // completion callback will never run.
                    throw new Exception("Insufficient system resourdces.");
                }
            }
        }

        /// <summary>
        /// Picks the largest power of two, up to 256 (log2 8), whose capture burst fits in the
        /// scaled time for one resolution step. For example, 1 cm-1 at 100 cm-1/s gives 0.01 s;
        /// with a 20 µs capture and scalar 0.5 the budget is 0.005 s. Then 256 × 20 µs = 5.12 ms is
        /// too long, and 128 gives 2.56 ms, returning 7.
        /// </summary>
        public int CalculateSweepIRCoavgLog2(double wnResolution)
        {
            double laserSweepRate = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.LaserSweepRate;
            double sweepLengthSecs = wnResolution / laserSweepRate;

            double coAvgScalar = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileNanoIR>.Config.FastSpectra.coAvgScalar;
            var ir6455config = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config;
            // The minimum capture width is the trigger delay, hold and rest times added together,
            // converted from µs to seconds.
            double captureWidthMinSeconds = (ir6455config.Trig2LaserPulseDelayUS + ir6455config.Trig2LaserPulseHoldUS + ir6455config.Trig2LaserPulseRestUS) * 1e-6;

            // Even a single capture must fit in one resolution step's sweep time.
            if(captureWidthMinSeconds > sweepLengthSecs)
            {
                throw new ArgumentOutOfRangeException(String.Format("The specified point resolution is too low for the current laser tune rate of {0} cm-1/s.", laserSweepRate));
            }
            int tryLog2 = 8;
            double pulseWidth = captureWidthMinSeconds * (1 << tryLog2);
            // Halves the burst until it fits within sweepLengthSecs × coAvgScalar, stopping at 0.
            while(pulseWidth > (sweepLengthSecs * coAvgScalar))
            {
                --tryLog2;
                if(tryLog2 < 0)
                {
                    tryLog2 = 0;
                    break;
                }
                pulseWidth = captureWidthMinSeconds * (1 << tryLog2);
            }

            // Fails when the chosen burst exceeds the unscaled step time, which a coAvgScalar
            // above 1 can allow.
            if((tryLog2 < 0) || (tryLog2 > 8) || (captureWidthMinSeconds * (1 << tryLog2) > sweepLengthSecs))
            {
                throw new ArgumentOutOfRangeException("Boxcar coaverager value is invalid for the current sweep settings.");
            }

            return tryLog2;
        }

        /// <summary>
        /// Determines the effective time constant for given resolution based upon 
        /// current settings.
        /// </summary>
        /// <param name="wnResolution">Sweep spectra resolution.</param>
        /// <returns>Time constant in seconds.</returns>
        public double CalculateSweepIRTimeConstant(double wnResolution)
        {
            var ir6455config = Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config;
            double captureWidthMinSeconds = (ir6455config.Trig2LaserPulseDelayUS + ir6455config.Trig2LaserPulseHoldUS + ir6455config.Trig2LaserPulseRestUS) * 1e-6;

            int coAvgLog2 = this.CalculateSweepIRCoavgLog2(wnResolution);

            return captureWidthMinSeconds * (1 << coAvgLog2);
        }
        #endregion

        #region Data Consumer Interface

        /// <summary>
        /// A target that is already listed is not added again, so each target is notified once per
        /// event.
        /// </summary>
        public void RegisterDataTarget(INanoIRConsumer obj)
        {
            if(!this.dataTargets.Contains(obj))
            {
                this.dataTargets.Add(obj);
            }
        }

        /// <summary>
        /// Removing a target that is not listed does nothing.
        /// </summary>
        public void UnregisterDataTarget(INanoIRConsumer obj)
        {
            if(this.dataTargets.Contains(obj))
            {
                this.dataTargets.Remove(obj);
            }
        }

        private void ClearAllDataTargets()
        {
            this.dataTargets.Clear();
        }

        /// <summary>
        /// Targets are called in registration order; an exception from one target propagates and
        /// the later targets are not called.
        /// </summary>
        private void DataTargetsBeginNotify(double wnStart, double wnEnd, int nPoints, int coavgSpectraCount, double irPower, IEnumerable<DataChannel> acqChannels)
        {
            foreach(var target in this.dataTargets)
            {
                target.DataBegin(wnStart, wnEnd, nPoints, coavgSpectraCount, irPower, acqChannels);
            }
        }

        /// <summary>
        /// Per-capture form: one data block with a single wavenumber and power value.
        /// </summary>
        private void DataTargetsReceiveNotify(int sweepNumber, HSCaptureChannel acqChannel, double[] data, double wavenumber, double irPower)
        {
            foreach(var target in this.dataTargets)
            {
                target.ReceiveHSCaptureData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        /// <summary>
        /// Array form: wavenumbers and power values are given per data point.
        /// </summary>
        private void DataTargetsReceiveNotify(int sweepNumber, DataChannel acqChannel, double[] data, double[] wavenumber, double[] irPower)
        {
            foreach(var target in this.dataTargets)
            {
                target.ReceiveData(sweepNumber, acqChannel, data, wavenumber, irPower);
            }
        }

        private void DataTargetsCompleteNotify()
        {
            foreach(var target in this.dataTargets)
            {
                target.DataComplete();
            }
        }

        #endregion

        /// <summary>
        /// Gets a list of steering sets that are available for this provider
        /// </summary>
        SteeringSet[] IOptimizeProvider.AvailableSteeringSets
        {
            get
            {
                // Starts from the actuator manager's sets and adds a tip-position set when both
                // head axes are configured and enabled. Any exception, including First finding no
                // match, returns the list without that entry.
                var result = rtDirector.Actuators.GetAvailableSteeringSets();
                try
                {
                    Lorvovia.Config.ConfigFileStage cfg = rtDirector.AFM.StageConfig;
                    if((cfg != null) && (cfg.HeadX != null) && (cfg.HeadY != null))
                    {
                        var actuators = rtDirector.AFM.GetActuators();

                        var x = actuators.First(item => item.Configuration.Equals(cfg.HeadX));
                        var y = actuators.First(item => item.Configuration.Equals(cfg.HeadY));
                        if((x != null) && x.IsEnabled && (y != null) && y.IsEnabled)
                        {
                            result.Add(new SteeringSet()
                            {
                                Value = ConfigFileIR6455.SteeringSet.MOVETIP,
                                Name = "Tip Position",
                                Units = new DataUnit("um"),
                                UnitsPerX = 1,
                                UnitsPerY = 1,
                                X = x,
                                Y = y
                            });
                        }
                    }
                }
                catch { }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Gets raw data X info in configured Units
        /// </summary>
        void IOptimizeProvider.GetHSDataXInfo(out string unitStr, out double xStart, out double xIncrement)
        {
            // Samples are spaced one sample period apart from zero, given in ms, e.g. a 1 MHz rate
            // gives 1 µs, or 0.001 ms.
            unitStr = "ms";

            xStart = 0;

            xIncrement = DataValue.Convert(1 / this.IR6455Config.SampleRateValue(), Prefix.Unit, Prefix.milli);
        }


        /// <summary>
        /// Gets an array of pixel range values, in terms of microns, based on the specified actuator and the number of zooms
        /// </summary>
        /// <param name="set">Steering set for range information</param>
        /// <param name="numZooms">Number of zooms from the current setting.  This value can be negative to indicate a zoom out from the current setting.</param>
        /// <param name="resolution">Requested resolution of range.  This is levels per zoom step. Resoluiton is expected to be between 0 and 100.</param>
        /// <returns>Returns an array of sorted (low to high) doubles describing the range</returns>
        double[] IOptimizeProvider.GetRangeArrayUm(SteeringSet set, int numZooms, int resolution)
        {
            // Forwards the request to the actuator manager unchanged.
            return rtDirector.Actuators.GetRangeArrayUm(set, numZooms, resolution);
        }

        /// <summary>
        /// Gets the offset associated with a specific actuator and wavenumber
        /// </summary>
        /// <param name="actuator">Actuator of interest</param>
        /// <param name="wavenumber">Wavenumber actuator is associated with</param>
        /// <returns>Offset value in microns, if actuator exists in table, else returns 0</returns>
        double IOptimizeProvider.GetActuatorTableOffset(IActuator actuator, double wavenumber)
        {
            // Forwards the request to the actuator manager unchanged.
            return rtDirector.Actuators.GetActuatorTableOffset(actuator, wavenumber);
        }
    }
}
