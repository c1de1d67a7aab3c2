/*
 * Runs infrared spectral sweeps on the nanoIR instrument and delivers the acquired samples to
 * callbacks and data targets. StartIRSweep snaps the requested range to 0.1 cm-1 steps, disables
 * the controls, notifies the data targets and then calls SweepIR with a completion callback. With
 * a callback, SweepIR runs on a thread-pool thread; without one, it runs SweepIR_A on the calling
 * thread. SweepMirageIR splits the range into per-stage segments with BuildSweepsByStages and may
 * take baseline samples first. For each iteration and segment it then steers the beam, starts a
 * triggered acquisition and sweeps the laser, while a background worker forwards new samples to a
 * SpectraDataDispatcher. The cxEvent field is the shared cancel handle: StartIRSweep resets it,
 * and StopIRSweep and the error paths set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AnalysisStudio.Hyperspectral;
using AnalysisStudio.Mirage;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.PlugIns;
using AnalysisStudio.Controls;

namespace AnalysisStudio.NanoIR
{
    /// <summary>
    /// Management of real-time control
    /// </summary>
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region Methods

        /// <summary>
        /// Starts an IR sweep.
        /// </summary>
        /// <param name="config">Configuration for the IR spectra</param>
        /// <param name="sweepRate">Sweep rate in cm-1/s</param>
        /// <param name="timeConstantSec">Acquisition time constant in seconds</param>
        /// <param name="delaySec">Acquisition delay in seconds</param>
        /// <param name="useAlternateSweepDirection">Determines if the alternate sweep direction should be used.</param>
        /// <param name="acqChannels">Acquisition channels</param>
        /// <param name="callback">Method to call when the IR sweep has completed.</param>
        public void StartIRSweep(SpectraConfiguration config, double sweepRate, double timeConstantSec, double delaySec, bool useAlternateSweepDirection, IEnumerable<DataChannel> acqChannels, Action<Exception> callback = null)
        {
            // The outer catch handles every failure, including errors rethrown by the inner
            // handler. It cancels, stops the sweep, re-enables the controls and wraps the error.
            try
            {
                // Clears any earlier cancellation, so that a StopIRSweep from a previous run does
                // not end this sweep at its first cancel check.
                cxEvent.Reset();

                //Calculate the 'safe' start/end
                double safeStart = Math.Round(config.Start, 1);
                double safeEnd = Math.Round(config.End, 1);
                int safeSize = config.Size;
                double safeIncrement = Math.Round(Math.Round((safeEnd - safeStart), 1) / (safeSize - 1), 1);
                safeEnd = safeStart + (safeSize - 1) * safeIncrement;
                // For an ascending range, points are dropped until the end no longer passes
                // config.End. Continuing the example, the size shrinks from 300 to 297, with an
                // end of 1000 + 296*2.7 = 1799.2.
                if (safeStart < safeEnd)
                {
                    while ((safeEnd > config.End) && (safeSize > 1))
                    {
                        safeSize--;
                        safeEnd = safeStart + (safeSize - 1) * safeIncrement;
                    }
                }
                else if (safeStart > safeEnd)
                {
                    // For a descending range the increment is negative, so points are dropped
                    // until the end is no longer below config.End.
                    while ((safeEnd < config.End) && (safeSize > 1))
                    {
                        safeSize--;
                        safeEnd = safeStart + (safeSize - 1) * safeIncrement;
                    }
                }
                // Swapping only the ends reverses the direction; the size and the step magnitude
                // stay the same, so data targets see the same points in reverse order.
                if (useAlternateSweepDirection)
                {
                    double tmp = safeStart;
                    safeStart = safeEnd;
                    safeEnd = tmp;
                }

                // With coaveraging the full sweep repeats spectraCount times; otherwise it runs
                // once.
                int acqIterations = (config.useSpectraCoaveraging) ? config.spectraCount : 1;

                // Controls stay disabled until the completion lambda, the inner catch or the outer
                // catch re-enables them.
                DoDisableControls(true);
                // Data targets receive the final snapped range, not the configured one. The power
                // they get is the value at the actual sweep start.
                DataTargetsBeginNotify(safeStart, safeEnd, safeSize, acqIterations, config.Power(safeStart), acqChannels);
                try
                {
                    // A configuration with no polarization keeps the current rotary polarization.
                    RotaryPolarization = config.Polarization ?? RotaryPolarization;

                    // A missing FastSpectra section falls back to default settings instead of
                    // failing.
                    var fastSpectraUpts = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings();
                    var irMotorsUpts = ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;

                    // Because a completion lambda is passed, SweepIR queues the work and returns
                    // at once. Completion is handled in the lambda, not here. The literal true is
                    // useFocusOffsets, and cxEvent is the only cancel handle given.
                    SweepIR(safeStart, safeEnd, safeSize,
                            sweepRate,
                            IR6455Config.NumberOfPreRings,
                            GetValidatedPulseTuneSettings().AutoTune.Spectra.Enabled,
                            timeConstantSec,
                            delaySec,
                            true,
                            fastSpectraUpts.PerStageBeamSteering,
                            irMotorsUpts,
                            config.Power,
                            acqIterations,
                            new WaitHandle[] { cxEvent },
                            acqChannels,
                            DataTargetsReceiveNotify,
                            (err) =>
                            {
                                // Errors while finishing the notification are shown to the user
                                // but still let the caller's callback run.
                                try
                                {
                                    DataTargetsCompleteNotify();
                                    DoEnableControls();
                                }
                                catch (Exception exc)
                                {
                                    Program.ShowErrorMessage(exc, "Serious Error");
                                }
                                finally
                                {
                                    // The caller always gets the sweep result: null on success,
                                    // otherwise the sweep's exception.
                                    if (callback != null) callback(err);
                                }
                            },
                            null);
                }
                catch (Exception cxExc)
                {
                    // Reached when the sweep could not be started. Setting cxEvent cancels
                    // anything already begun.
                    cxEvent.Set();

                    // Cleanup errors are collected rather than thrown, so the original start
                    // failure is not lost.
                    List<Exception> cxErrors = new List<Exception>();
                    try
                    {
                        DataTargetsCompleteNotify();
                    }
                    catch (Exception exc)
                    {
                        cxErrors.Add(new Exception("Error notifying data-targets.", exc));
                    }
                    try
                    {
                        DoEnableControls();
                    }
                    catch (Exception exc)
                    {
                        cxErrors.Add(new Exception("Error enabling controls.", exc));
                    }

                    if (cxErrors.Any())
                    {
                        // The start failure goes first, followed by any cleanup failures.
                        cxErrors.Insert(0, cxExc);
                        throw new AggregateException(cxErrors);
                    }
                    else
                    {
                        throw cxExc;
                    }
                }
            }
            catch (Exception exc)
            {
                // Cleanup failures here are swallowed, so the caller sees the wrapped original
                // error.
                cxEvent.Set();
                try
                {
                    StopIRSweep();
                }
                catch { }
                try
                {
                    DoEnableControls();
                }
                catch { }

                // Every failure in starting the sweep reaches the caller wrapped in one "IR Sweep
                // Error".
                throw new Exception("IR Sweep Error", exc);
            }
        }

        /// <summary>
        /// Stops the IR sweep, if sweeping
        /// </summary>
        public void StopIRSweep()
        {
            // The event is set before the controller stops, so waits polling cxEvent end promptly.
            cxEvent.Set();
            IRController.Stop();
        }


        /// <summary>
        /// Walks nPoints wavenumbers from wnStart in wnInterval steps and groups consecutive points
        /// by the laser stage covering them. Each entry holds the stage's first wavenumber, its
        /// point count and the index of its first point. The dictionary is keyed by stage, so a
        /// stage met again after a different stage makes Add throw.
        /// </summary>
        private Dictionary<ILaserStage, SweepSpecifier> BuildSweepsByStages(ILaser irLaser, double wnStart, double wnInterval, int nPoints)
        {
            Dictionary<ILaserStage, SweepSpecifier> sweepSpecifiers = new Dictionary<ILaserStage, SweepSpecifier>();

            //There must be at least one defined stage.
            var actStages = irLaser.ActiveStages;
            if (!actStages.Any()) { throw new Exception("There are no defined laser stages."); }

            //There must be at least sweepable stage.
            if (!actStages.Where((stage) => (stage is LaserStageSweepable)).Any()) { throw new Exception("Laser stage definitions are not sweepable type."); }

            // Both values are rounded to 0.1 cm-1 and held as float, matching the precision the
            // per-point wavenumbers are computed in.
            float currWn = Convert.ToSingle(Math.Round(wnStart, 1));
            float incrWn = Convert.ToSingle(Math.Round(wnInterval, 1));
            //Because the interval may not be 0.1, the wavenumber set for each 'sweep' must be set beforehand, lest the sweep not be performed.
            SweepSpecifier specifiers = new SweepSpecifier(irLaser.GetStage(currWn), currWn, incrWn, 1);
            // The first segment always starts at point 0 with one point counted.
            sweepSpecifiers.Add(specifiers.stage, specifiers);
            for (int n = 1; n < nPoints; ++n)
            {
                // Example: start 1000.0, interval 2.7 and 297 points. If points 0-147 map to stage
                // A and points 148-296 to stage B, A gets 148 points. B starts at point 148's
                // wavenumber with 149 points and firstPointIndex 148.
                float stageWn = currWn + n * incrWn;
                ILaserStage stage = irLaser.GetStage(stageWn);
                // Points with no covering stage belong to no segment, so the counts can add up to
                // fewer than nPoints.
                if (stage != null)
                {
                    if (stage.Equals(specifiers.stage)) { specifiers.numPoints++; }
                    else
                    {
                        // firstPointIndex records where this segment begins in the full point
                        // sequence.
                        specifiers = new SweepSpecifier(stage, stageWn, incrWn, 1) { firstPointIndex = (uint)n };
                        sweepSpecifiers.Add(specifiers.stage, specifiers);
                    }
                }
            }

            return sweepSpecifiers;
        }

        /// <summary>
        /// Returns the number of trigger pulses a sweep over the range produces: the sum of segment
        /// point counts, after expanding the range onto a fixed-interval laser's grid. Stages are
        /// looked up through the IRLaser property; the parameter is used only for the null and
        /// fixed-interval checks.
        /// </summary>
        private int CalculateSweepWWTriggerCount(ILaserSweepable2 irLaser, SampledRange wnRange)
        {
            if (irLaser == null) { throw new Exception("IR Laser interface does not support fast IR sweeps."); }

            //Validate the wavenumber range.
            if (Metric.Wavenumber != wnRange.DataUnit.Metric || Prefix.None != wnRange.DataUnit.Prefix) { throw new Exception("Range must have units of wavenumbers (cm-1)."); }

            // The same 0.1 cm-1 rounding as the sweep itself, so the count matches what
            // SweepMirageIR requests.
            float wnStart = Convert.ToSingle(Math.Round(wnRange.Start, 1));
            float wnInterval = Convert.ToSingle(Math.Round(wnRange.Increment, 1));
            int nPoints = wnRange.NumPoints;

            int triggerSubsample = 1;
            if (irLaser.IsFixedInterval)
            {
                double irFixedInterval = irLaser.FixedInterval;
                //The number of points in each sweep should be determined by the starting/ending wavenumbers and the interval size.
                //The trigger subsample should be the interval divided by the fixed interval.
                //the number of samples per sweep = (IR_END_WN - IR_START_WN) / wnIntv

                triggerSubsample = Convert.ToInt32(Math.Round(Math.Abs(wnInterval / irFixedInterval)));
                // The requested step must be a whole multiple of the fixed step, compared to two
                // decimals. Example: fixed 0.5 with 2.0 gives a subsample of 4 and passes. With
                // 1.2 it gives 2, and 1.00 is not 1.20, so it throws. With 0.2 it gives 0 and
                // throws.
                if (1 > triggerSubsample || !object.Equals(Math.Round(triggerSubsample * irFixedInterval, 2), Math.Round(Math.Abs(wnInterval), 2)))
                {
                    throw new Exception(string.Format("Unable to calculate an valid trigger subsample value.\nIR source has fixed sweep resolution of {0} cm-1, and {1:0.###} was specified.", irFixedInterval, wnInterval));
                }

                // The range is rebuilt on the laser's fine grid. Example: 100 points at 2.0 with a
                // fixed 0.5 becomes 400 points at 0.5.
                wnInterval = Convert.ToSingle(irFixedInterval);
                nPoints = nPoints * triggerSubsample;
            }

            var sweeps = this.BuildSweepsByStages(IRLaser, wnStart, wnInterval, nPoints);
            // The sum includes only points that fell inside a stage.
            return sweeps.Sum((kvp) => (kvp.Value.numPoints));
        }

        /// <summary>
        /// Picks the acquisition provider for the channels. IRController is always used, and the
        /// lock-in is added only when the channels include ZI source channels and the lock-in
        /// implements the interface.
        /// </summary>
        private INanoIRProviderLS GetNanoIRProviderLS(IEnumerable<DataChannel> channels)
        {
            List<INanoIRProviderLS> cxList = new List<INanoIRProviderLS>() { IRController }; //IRController must respect channel filtering.

            if (DataChannel.ZISourceChannels(channels).Any() && rtDirector.Hardware.Lockin is INanoIRProviderLS)
            {
                cxList.Add(rtDirector.Hardware.Lockin as INanoIRProviderLS);
            }

            // With one entry it is returned directly; otherwise an aggregate is built. Distinct
            // keeps the same object from being added twice when the lock-in and IRController are
            // one instance.
            INanoIRProviderLS retVal = (1 == cxList.Count) ? cxList.First() : new HardwareInterfaceAggregateLS(cxList.Distinct());

            // Null is possible here only in the single-entry case, when IRController itself is
            // null.
            if (retVal == null)
            {
                throw new Exception("Controller interface does not support fast IR sweeps.");
            }

            return retVal;
        }

        /// <summary>
        /// Builds an unblocked tip steering for a wavenumber. It throws when no active stage
        /// contains the wavenumber.
        /// </summary>
        private BeamSteeringControl GetOptimumSteering(double wavenumber)
        {
            ILaserStage stage = IRLaser.ActiveStages.FirstOrDefault((s) => s.WavenumberRange.Contains(wavenumber));
            if (stage == null)
            {
                throw new Exception("Invalid wavenumber.");
            }
            Lorvovia.IRLaserCtrl.Range actRange = stage.WavenumberRange;

            //Select the focus offset which has a wavenumber closest to the measurement.
            var focusOffsets = IRLaser.LaserCtrl.FocusOffsets.Where(obj => actRange.Contains(obj.Wavenumber)).OrderBy(obj => Math.Abs(obj.Wavenumber - wavenumber));
            // Snaps to the nearest calibrated point. Example: offsets at 1200 and 1250 with a
            // request of 1234 give 1250 (16 against 34). With no candidates, the request is kept.
            wavenumber = focusOffsets.Any() ? focusOffsets.First().Wavenumber : wavenumber;

            return new BeamSteeringControl()
            {
                BlockBeam = false,
                Exclude = null,
                Polarization = RotaryPolarization,
                Power = Power,
                Target = BeamTarget.Tip,
                UseSoftOffsets = true,
                Wavenumber = wavenumber
            };
        }

        /// <summary>
        /// Takes nBaselineSamples untriggered samples with the beam blocked at the given
        /// wavenumber. Each channel's data goes to the callback with index -1 before any sweep
        /// data. Cancellation at any step returns quietly without delivering data.
        /// </summary>
        private void AcquireBaselineSamples(int nBaselineSamples, IEnumerable<DataChannel> acqChannels, double wavenumber, bool useFocusOffsets, double timeConstSec, double delaySec, double settleTimeSec, INanoIRProviderLS nanoIRProv, Action<int, DataChannel, double[], double[], double[]> rxDataPacketCallback, WaitHandle cxEvent)
        {
            //If no samples are requested, do nothing
            if (1 > nBaselineSamples) { return; }

            #region Validate
            // Validation runs only when samples are requested, because a count below 1 has already
            // returned.
            if (timeConstSec < 0.001) { throw new ArgumentOutOfRangeException("time constant", timeConstSec, "Time constant must be >= 1 ms."); }
            if (delaySec < 0) { throw new ArgumentOutOfRangeException("delay", delaySec, "Delay must be >= 0."); }
            if (settleTimeSec < 0) { throw new ArgumentOutOfRangeException("settle time", settleTimeSec, "Settle time must be >= 0."); }

            if (null == nanoIRProv) { throw new ArgumentNullException("Hardware control object not found."); }
            if (null == rxDataPacketCallback) { throw new ArgumentNullException("Data callback may not be null."); }
            if (null == cxEvent) { throw new ArgumentNullException("cancel token"); }
            #endregion

            //If any cancelation event has occurred, stop being so gosh-darned insane and just quit.
            if (IsCanceled(cxEvent, TimeSpan.Zero)) { return; }

            #region Steer laser but block beam and wait settle time
            // Steering with BlockBeam set moves the optics to the starting position while keeping
            // IR off the sample for the baseline.
            this.LaserController.Start(
                new BeamSteeringControl()
                {
                    BlockBeam = true,
                    Exclude = null,
                    Polarization = RotaryPolarization,
                    Power = Power,
                    Target = BeamTarget.Tip,
                    UseSoftOffsets = useFocusOffsets,
                    Wavenumber = wavenumber
                },
                null,
                cxEvent,
                null);

            //Wait for the settle time to complete.
            if (IsCanceled(cxEvent, TimeSpan.FromSeconds(settleTimeSec))) { return; }
            #endregion

            #region Acquisition of baseline samples
            //Start the acquisition and wait for an update to line 0, which is the baseline samples.
            nanoIRProv.Start(acqChannels, nBaselineSamples, timeConstSec, delaySec, AcqTrigger.None, 1, 0, 1);
            do
            {
            } while (AcqState.RUNNING >= nanoIRProv.State && 0 == nanoIRProv.CurrentLineNumber && !IsCanceled(cxEvent, TimeSpan.FromMilliseconds(50)));
            //Export the baseline samples.
            if (IsCanceled(cxEvent, TimeSpan.Zero)) { return; }
            LineInfo lineInfo = nanoIRProv.GetLineInfo(0);
            // A short or long line throws, rather than delivering a partial baseline.
            if ((uint)nBaselineSamples != lineInfo.DataLength) { throw new Exception("'baseline' data different length than expected."); }

            foreach (var acqChannel in acqChannels)
            {
                double[] data = nanoIRProv.GetData(acqChannel, lineInfo.DataStartIndex, lineInfo.DataLength);

                //calibrate CAFM
                if (String.Equals("cafm", acqChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                {
                    for (int datIndex = 0; datIndex < data.Length; ++datIndex)
                    {
                        // CAFM samples get the same scalar as in the sweep worker, so the baseline
                        // and the sweep share one scale. The match on DataSignal ignores case.
                        data[datIndex] *= rtDirector.AFM.CAFMSampleScalar;
                    }
                }
                // Index -1 marks a baseline packet; the two extra arrays are not supplied.
                rxDataPacketCallback(-1, acqChannel, data, null, null);
            }

            // The baseline acquisition is stopped so that each sweep segment can start its own
            // triggered acquisition.
            nanoIRProv.Stop();
            #endregion
        }

        /// <summary>
        /// Sets the laser to a stationary position and if enabled, optimize the focus.
        /// </summary>
        private void MirageAutoFocus(WaitHandle cxEvent)
        {
            // Does nothing unless both the Mirage and auto-focus flags are on.
            if (!IsMirage || !MirageAutoFocusOptimize) return;

            if (cxEvent == null) throw new Exception("Cancel token may not be null.");

            double wavelength = this.MirageAutoFocusWavenumber;
            // Steers to the configured auto-focus wavenumber with the beam unblocked, so the
            // optimizer has IR signal to focus on.
            this.LaserController.Start(
                new BeamSteeringControl()
                {
                    Wavenumber = wavelength,
                    BlockBeam = false,
                    Exclude = null,
                    Polarization = RotaryPolarization,
                    Power = Power,
                    Target = BeamTarget.Tip,
                    UseSoftOffsets = true
                },
                null,
                cxEvent,
                null);

            // The optimizer is created on the main form's thread, with its saved state restored.
            // PerformOptimize then runs on the calling thread and stops on cxEvent.
            var utilOptimize = Program.AssureInvoke(Program.TheMainForm, () =>
            {
                var ret = new UtilityOptimizeMirageFocus(rtDirector, null);
                ret.RegistryRestoreState();
                return ret;
            }) as UtilityOptimizeMirageFocus;

            utilOptimize.PerformOptimize(cxEvent, null);
        }


        /// <summary>
        /// Sweep the mirage laser from start to end between a single sweep
        /// </summary>
        public void SweepMirageIR(double wnStart, double wnEnd, int nPoints, double sweepRate, int nBaselineSamples, double timeConstSec, double delaySec, bool useFocusOffsets, double settleTimeSec, int iterations, INanoIRProviderLS nanoIRProv, WaitHandle cxEvent, IEnumerable<DataChannel> acqChannels, Action<int, DataChannel, double[], double[], double[]> rxDataPacketCallback)
        {
            #region Validate
            // A null callback, an empty enabled-channel list, a bad iteration count, a negative
            // delay or a time constant under 1 ms all throw.
            if (rxDataPacketCallback == null) { throw new ArgumentNullException("Callback may not be null."); }
            if (null == acqChannels || !acqChannels.Where((ch) => ch.Enabled).Any()) { throw new ArgumentOutOfRangeException("channels", "Channels list may not be empty."); }
            // A null cancel handle becomes an event that is never set, so the sweep can then end
            // only by completing or failing.
            if (null == cxEvent) { cxEvent = new ManualResetEvent(false); }
            if (null == nanoIRProv) { throw new ArgumentNullException("RTM interface not found."); }
            if (iterations < 1) { throw new ArgumentOutOfRangeException("iterations", iterations, "Iterations must be > 0."); }
            if (delaySec < 0) { throw new ArgumentOutOfRangeException("delay", delaySec, "Delay must be >= 0."); }
            if (timeConstSec < 0.001) { throw new ArgumentOutOfRangeException("time constant", timeConstSec, "Time constant must be >= 1 ms."); }
            #region Settle time
            // A configured settle time acts as a minimum; a larger requested one is kept.
            var settleTime = (ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings()).SettleTime;
            if (TimeSpan.Zero < settleTime)
            { settleTimeSec = Math.Max(settleTimeSec, settleTime.TotalSeconds); }
            #endregion
            var laserCtrl = this.LaserController;
            if (null == laserCtrl) { throw new Exception("IR laser control interfaces not found."); }
            // Fast sweeps need the ILaserSweepable2 interface; other lasers are rejected.
            var irLaser = this.IRLaser as ILaserSweepable2;
            if (null == irLaser) { throw new Exception("IR laser interface does not support fast IR sweeps."); }

            float wnStartCd = Convert.ToSingle(Math.Round(wnStart, 1));

            // The interval is derived from the ends and rounded to 0.1 cm-1. A descending range
            // gives a negative interval.
            float wnInterval = Convert.ToSingle(Math.Round((wnEnd - wnStart) / (nPoints - 1), 1));
            
            // The check matches CalculateSweepWWTriggerCount. Here, though, the segments keep the
            // coarse interval, and the division by subsampleCount happens at the laser sweep.
            int subsampleCount = 1;
            if (irLaser.IsFixedInterval)
            {
                //The number of points in each sweep should be determined by the starting/ending wavenumbers and the interval size.
                //The trigger subsample should be the interval divided by the fixed interval.
                //the number of samples per sweep = (IR_END_WN - IR_START_WN) / wnIntv

                double irFixedInterval = irLaser.FixedInterval;

                subsampleCount = Convert.ToInt32(Math.Round(Math.Abs(wnInterval / irFixedInterval)));
                if (1 > subsampleCount || !object.Equals(Math.Round(subsampleCount * irFixedInterval, 2), Math.Round(Math.Abs(wnInterval), 2)))
                {
                    throw new Exception(string.Format("Unable to calculate an valid trigger subsample value.\nIR source has fixed sweep resolution of {0} cm-1, and {1:0.###} was specified.", irFixedInterval, wnInterval));
                }
            }

            var sweeps = this.BuildSweepsByStages(IRLaser, wnStartCd, wnInterval, nPoints);

            // Ordering by distance from the start puts segments in sweep order in either
            // direction. An ascending range's segment starts grow away from the start, and so do a
            // descending range's.
            var sweepArray = sweeps.Values.OrderBy((s) => Math.Abs(s.wnStart - wnStartCd)).ToArray();
            // Steering for every segment is computed once, before any hardware moves.
            var steeringControls = sweeps.Values.ToDictionary((SweepSpecifier obj) => obj, (SweepSpecifier obj) => GetOptimumSteering(obj.wnStart));
            #endregion

            //Set the wavenumbers accounting for all 'sweeps'.
            //Async data transfer.
            uint reqPointsIdx = 0, pointsDispatched = 0;
            // Shared between the sweep loop and the dispatch worker. reqPointsIdx is the data
            // count seen in the acquisition, and pointsDispatched is the count already forwarded.
            // The loop and the worker use these to wait for each other.
            object dispatchLock = new object();
            // The last line the worker has handled. Its start plus length marks where the next new
            // data begins.
            LineInfo lineInfo = new LineInfo() { DataLength = 0, DataStartIndex = 0, LineNumber = 0 };
            // Maps the incoming samples to wavenumbers across iterations and segments. The power
            // function ignores the wavenumber and returns the current Power.
            SpectraDataDispatcher dataDispatcher = new SpectraDataDispatcher(wnStartCd, wnInterval, iterations, sweepArray, (wn) => { return this.Power; }, rxDataPacketCallback);
            // The body is triggered by NotifyUpdate from the sweep loop and runs on a worker
            // thread at above-normal priority.
            var dataDispatchUpdateWorker = new AsyncUpdateWorker(
                () =>
                {
                    uint currLine = nanoIRProv.CurrentLineNumber;
                    lock (dispatchLock)
                    for (uint lnIdx = lineInfo.LineNumber; lnIdx <= currLine; lnIdx++)
                    {
                        LineInfo currInfo = nanoIRProv.GetLineInfo(lnIdx);
                        // New data lies between the end of the previously handled data and the end
                        // of this line. Example: the previous line ended at 40 and this one starts
                        // at 40 with length 25, so 25 points are read from index 40.
                        uint lnStart = lineInfo.DataStartIndex + lineInfo.DataLength;
                        uint lnEnd = currInfo.DataStartIndex + currInfo.DataLength;
                        if (lnEnd > lnStart)
                        {
                            uint newPoints = lnEnd - lnStart;
                            foreach (var acqChannel in acqChannels)
                            {
                                //Export the new IR data samples with correct scalars.
                                double[] data = nanoIRProv.GetData(acqChannel, lnStart, newPoints);

                                //calibrate CAFM
                                if (String.Equals("cafm", acqChannel.DataSignal, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    for (int datIndex = 0; datIndex < data.Length; ++datIndex)
                                    {
                                        data[datIndex] *= rtDirector.AFM.CAFMSampleScalar;
                                    }
                                }

                                // Each enabled or disabled channel in acqChannels is forwarded, in
                                // the order given.
                                dataDispatcher.Dispatch(acqChannel, data);
                            }
                            pointsDispatched += newPoints;
                        }
                        // Updated even when no new points arrived, so the next pass starts from
                        // this line.
                        lineInfo = currInfo;
                    }
                },
                "dataDispatchWorker", ThreadPriority.AboveNormal);

            try
            {
                // TTL sync is configured before any acquisition or steering.
                this.rtDirector.AFM.ConfigTTLSync();
                //If array mode then optimize the mirage laser focus before the sweep.
                if (MirageAutoFocusOptimize && IsMirage && ArrayMode)
                {
                    // In array mode, focus is optimized before the baseline and the sweep.
                    MirageAutoFocus(cxEvent);
                }

                //Acquire the baseline samples.
                AcquireBaselineSamples(nBaselineSamples, acqChannels, sweepArray.First().wnStart, useFocusOffsets, timeConstSec, delaySec, settleTimeSec, nanoIRProv, rxDataPacketCallback, cxEvent);

                //Do the IR sweep.
                bool start = true;
                for (int iter = 0; iter < iterations; iter++)
                {
                    foreach (var specifier in sweepArray)
                    {
                        #region Steering set
                        // Only the very first segment uses a full laser start and the
                        // reference-lock test. Every later segment, including the first one of a
                        // later iteration, only re-steers and tunes to its start.
                        if (start)
                        {
                            start = false;
                            laserCtrl.Start(steeringControls[specifier], null, cxEvent, null);
                            TestForRefLock(acqChannels, cxEvent);
                        }
                        else
                        {
                            laserCtrl.SteerBeam(steeringControls[specifier], cxEvent, null);
                            irLaser.Tune(specifier.wnStart, cxEvent, null);
                        }

                        // Waits out the settle time. A cancel returns here, while the finally
                        // block still cleans up.
                        bool completed = IsCanceled(cxEvent, TimeSpan.FromSeconds(settleTimeSec));
                        if (completed) { return; }
                        #endregion

                        #region Sync
                        //Ensure all triggers are accounted for.
                        if (pointsDispatched < reqPointsIdx)
                        {
                            // Before the counters are reset, the worker gets up to 5 s to forward
                            // what the previous segment produced; otherwise that data would be
                            // dropped by the reset.
                            var timeout = DateTime.Now + TimeSpan.FromSeconds(5);
                            do
                            {
                            } while (pointsDispatched < reqPointsIdx && DateTime.Now < timeout && !IsCanceled(cxEvent, TimeSpan.FromMilliseconds(5)));
                            if (pointsDispatched < reqPointsIdx) { throw new Exception("Some data was not transferred from the source. (All triggers were detected.)"); }
                        }
                        #endregion

                        #region Configure/Start Acquisition
                        //Configure and start IR sweep.
                        nanoIRProv.Stop();
                        // The acquisition restarts per segment and takes one point per data-point
                        // trigger. The subsample count lets it keep one of every subsampleCount
                        // laser triggers.
                        nanoIRProv.Start(acqChannels, specifier.numPoints, timeConstSec, delaySec, AcqTrigger.DataPoint, 1, 0, subsampleCount);

                        bool sweepCompleted = false;
                        var sweepCompleteTime = DateTime.MinValue;
                        Exception sweepErr = null;

                        // The laser runs on its fine grid. Example: 100 points at 2.0 with a
                        // subsample of 4 becomes 400 steps of 0.5. The completion lambda records
                        // the error and the finish time for the wait loop below.
                        irLaser.Sweep(
                            specifier.wnStart,
                            specifier.wnInterval / subsampleCount,
                            specifier.numPoints * subsampleCount,
                            sweepRate, 1, cxEvent, null,
                            (err) => { sweepErr = err; sweepCompleteTime = DateTime.Now; sweepCompleted = true; }
                            );
                        #endregion

                        #region Async data dispatch
                        // The reset happens under the lock, so the worker never combines the new
                        // acquisition's lines with the old segment's offsets.
                        lock (dispatchLock)
                        {
                            reqPointsIdx = 0; pointsDispatched = 0;
                            lineInfo.LineNumber = 0; lineInfo.DataStartIndex = 0; lineInfo.DataLength = 0;
                        }

                        // Polls every 5 ms; dataInAcq is the end index of the current line's data.
                        while (!IsCanceled(cxEvent, TimeSpan.FromMilliseconds(5)))
                        {
                            uint nanoIrLn = nanoIRProv.CurrentLineNumber;
                            LineInfo nanoIrInfo = nanoIRProv.GetLineInfo(nanoIrLn);
                            uint dataInAcq = nanoIrInfo.DataStartIndex + nanoIrInfo.DataLength;

                            // The worker is notified only when the count grows, which keeps
                            // reqPointsIdx non-decreasing within a segment.
                            if (dataInAcq > reqPointsIdx)
                            {
                                reqPointsIdx = dataInAcq;
                                dataDispatchUpdateWorker.NotifyUpdate();
                            }

                            // The segment is done once every point has arrived, whether or not the
                            // laser has reported completion.
                            if (dataInAcq >= specifier.numPoints) { break; }

                            // When the laser has finished but points are missing, a sweep error is
                            // thrown at once. Otherwise the triggers get 5 s to arrive before a
                            // TimeoutException. Example: 149 expected and 140 received reports 9
                            // missing points.
                            if (sweepCompleted)
                            {
                                if (sweepErr != null)
                                {
                                    long missing = specifier.numPoints - dataInAcq;
                                    throw new Exception(string.Format("Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.", missing, 1L == missing ? string.Empty : "s", specifier.wnStart, specifier.wnEnd), sweepErr);
                                }

                                if (DateTime.Now.Subtract(sweepCompleteTime) > TimeSpan.FromSeconds(5))
                                {
                                    long missing = specifier.numPoints - dataInAcq;
                                    throw new TimeoutException(string.Format("Missing {0} data point{1} sweeping from {2} cm-1 to {3} cm-1.\nCheck trigger connections.", missing, 1L == missing ? string.Empty : "s", specifier.wnStart, specifier.wnEnd));
                                }
                            }
                        }
                        #endregion
                    }
                }

                //Ensure all data is dispatched.
                if (pointsDispatched < reqPointsIdx)
                {
                    // After the last segment, the worker again gets up to 5 s to forward the
                    // remaining data before this fails.
                    var timeout = DateTime.Now + TimeSpan.FromSeconds(5);
                    do
                    {
                    } while (pointsDispatched < reqPointsIdx && DateTime.Now < timeout && !IsCanceled(cxEvent, TimeSpan.FromMilliseconds(50)));
                    if (pointsDispatched < reqPointsIdx) { throw new Exception("Some data was not transferred from the source. (All triggers were detected.)"); }
                }

                //Stop acquisition
                nanoIRProv.Stop();

            }
            finally
            {
                // Cleanup errors are shown rather than thrown, so an exception from the sweep
                // still reaches the caller.
                try
                {
                    if (null != dataDispatchUpdateWorker) { dataDispatchUpdateWorker.Dispose(); }
                }
                catch (Exception exc)
                {
                    Program.ShowErrorMessage(new Exception("Error cleaning up data-dispatch worker.", exc), "Error");
                }

                // Cleared on every exit, including cancellation and failure.
                IRAcquiring = false;
                try
                {
                    // Stopping again here covers exits that skipped the stop above.
                    nanoIRProv.Stop();
                }
                catch (Exception exc)
                {
                    Program.ShowErrorMessage(exc, "Acquisition Error");
                }
            }
        }

        /// <summary>
        /// Sweeps the IR source from the start to the stop wavenumber at the specified rate to acquire data.
        /// Range and masking required.
        /// </summary>
        /// <param name="wnStart">Wavenumber to start sweep</param>
        /// <param name="wnEnd">Wavenumber to stop sweep</param>
        /// <param name="nPoints">Number of points to acquire (i.e. number of trigger pulses</param>
        /// <param name="sweepRate">the rate of the IR sweep in cm-1/s</param> 
        /// <param name="nPreRings">the number of ring down samples to discard</param>
        /// <param name="retunePulseRate">determines if the pulse rate should be optimized</param>
        /// <param name="timeConstSec">time constant in seconds</param>
        /// <param name="delaySec">delay in seconds</param>
        /// <param name="useFocusOffsets">Determines if focus offsets should be used.</param>
        /// <param name="useStageBeamAdjust">Determines if stage beam adjust should be used (if supported)</param>
        /// <param name="waitForBeamAdjust">Determines if the IR sweep should wait for the beam to warm up.</param>
        /// <param name="irPower">Function to determine the power.</param>
        /// <param name="cxEvents">Cancel wait-handle.</param>
        /// <param name="acqChannels">List of enabled channels.</param>
        public void SweepIR(double wnStart, double wnEnd, int nPoints, double sweepRate, int nPreRings, bool retunePulseRate, double timeConstSec, double delaySec, bool useFocusOffsets, bool useStageBeamAdjust, bool waitForBeamAdjust, Func<double, double> irPower, int iterations, IEnumerable<WaitHandle> cxEvents, IEnumerable<DataChannel> acqChannels, Action<int, DataChannel, double[], double[], double[]> rxDataPacketCallback, Action<Exception> acqCompleteCallback, INanoIRProviderLS nanoIRProvider = null, int skipDataCount = 0)
        {
            // Without a completion callback, the sweep runs SweepIR_A on the calling thread and
            // throws its errors. A missing provider is resolved from the channels.
            if (acqCompleteCallback == null)
            {
                SweepIR_A(wnStart, wnEnd, nPoints, sweepRate, nPreRings, retunePulseRate, timeConstSec, delaySec, useFocusOffsets, useStageBeamAdjust, waitForBeamAdjust, irPower, iterations, cxEvents, acqChannels, rxDataPacketCallback, null, nanoIRProvider ?? GetNanoIRProviderLS(acqChannels), skipDataCount);
                return;
            }

            // With a callback, the method re-enters itself on a thread-pool thread with a null
            // callback, so the nested call takes the synchronous path.
            bool started = System.Threading.ThreadPool.QueueUserWorkItem((_) =>
            {
                Exception retVal = null;
                try
                {
                    // nanoIRProvider may still be null here; the nested call resolves it.
                    SweepIR(wnStart, wnEnd, nPoints, sweepRate,
                            nPreRings, retunePulseRate, timeConstSec,
                            delaySec, useFocusOffsets, useStageBeamAdjust,
                            waitForBeamAdjust, irPower, iterations,
                            cxEvents, acqChannels, rxDataPacketCallback,
                            null, nanoIRProvider, skipDataCount);
                }
                catch (Exception exc)
                {
                    // The error is captured so the callback receives it instead of it being lost
                    // on the pool thread.
                    retVal = exc;
                }
                finally
                {
                    try
                    {
                        // The callback receives null on success. Exceptions it throws are shown to
                        // the user and are not rethrown.
                        if (null != acqCompleteCallback) { acqCompleteCallback(retVal); }
                        else if (null != retVal) { Program.ShowErrorMessage(retVal, "IR Sweep Error"); }
                    }
                    catch (Exception serExc)
                    {
                        Program.ShowErrorMessage(serExc, "Serious Error");
                    }
                }
            });
            // QueueUserWorkItem returning false means no work was queued and the callback will
            // never run, so this throws.
            if (!started) { throw new Exception("Insufficient system resourdces."); }
        }
        #endregion
    }
}
