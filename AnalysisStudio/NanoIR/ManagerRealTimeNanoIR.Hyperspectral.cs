/*
 * Runs a hyperspectral scan: the AFM tip steps through a path of points, and at each point the IR
 * laser sweeps across a wavenumber range, giving one spectrum per point and channel. Acquire
 * checks all preconditions first, then either runs the scan on the calling thread or, when a
 * callback is given, runs the same synchronous path on a thread-pool thread. The synchronous path
 * steers the beam, sets up and arms the AFM array controller, then starts SweepIR. SweepIR streams
 * samples into a local handler that builds whole spectra, corrects them and passes them to every
 * consumer. The shared acqComplete event is reset at the start and set in the final cleanup, and
 * the status properties read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using Lorvovia;
using Lorvovia.Config;
using Lorvovia.Data;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Metric;
using Lorvovia.Plot;
using AnalysisStudio.AFM;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.Hyperspectral;
using Lorvovia.PlugIns.Analysis;
using System.Text;
using System.Data;


namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region Public Methods
        /// <summary>
        /// Returns Completed or Canceled when run synchronously, and null when a callback is given
        /// because the work is queued and the result goes to the callback. Checked exceptions are
        /// thrown before acqComplete is reset.
        /// </summary>
        ScanResult? IHyperProvider.Acquire(SampledRange xRange, SampledRange yRange, SampledRange wnRange, Pattern pattern, double irPower,
          int spectraCoAvg, IEnumerable<DataChannel> acqChannels, IEnumerable<IHyperConsumer> targets, IEnumerable<WaitHandle> cxEvents, Action<int, double> progress, Action<ScanResult, Exception> callback)
        {
            // Poll interval, in milliseconds, used while waiting for beam steering and AFM motion
            // to finish.
            const int scanLoopWait_ms = 50;
            // When FastSpectra is not configured, a default settings object is used, so
            // stageSteeringEnabled is always defined.
            ConfigFileNanoIR.FastSpectraSettings settings = (ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings());
            bool stageSteeringEnabled = settings.PerStageBeamSteering;
            bool useLinearWaitForMotors = ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;
            ILaserSweepable2 bwSource = rtDirector.NanoIR.IRLaser as ILaserSweepable2;
            IArrayProvider2 afmArrCtrl = rtDirector.AFM.Controller as IArrayProvider2;
            ILaserControl laserCtrl = rtDirector.NanoIR;
            IRBackground background = IRBackground;
            INanoIRProviderLS irProviderLS = GetNanoIRProviderLS(acqChannels);
            List<Exception> errors = new List<Exception>();
            // Each failed check is collected rather than thrown at once, so the caller sees every
            // problem from one call.
            if (spectraCoAvg != 1) { errors.Add(new Exception("This instance of the hyperspectral provider does not support spectra coaveraging.")); }
            if (afmArrCtrl == null) { errors.Add(new Exception("AFM controller does not have native array support.")); }
            if (bwSource == null) { errors.Add(new Exception("Laser does not support fast sweeps.")); }
            if (laserCtrl == null) { errors.Add(new Exception("Could not find common laser control interface.")); }
            // X and Y must be in micrometres and the wavenumber range in cm-1. A range in another
            // prefix, such as nm, is rejected rather than converted.
            if (xRange.DataUnit.Prefix != Prefix.Micro || xRange.DataUnit.Metric != Lorvovia.Metric.Metric.Meter)
            {
                errors.Add(new ArgumentOutOfRangeException("xRange", xRange.DataUnit.String, "AFM tip path must be specified in um."));
            }
            if (yRange.DataUnit.Prefix != Prefix.Micro || yRange.DataUnit.Metric != Lorvovia.Metric.Metric.Meter)
            {
                errors.Add(new ArgumentOutOfRangeException("yRange", yRange.DataUnit.String, "AFM tip path must be specified in um."));
            }
            if (wnRange.DataUnit.Prefix != Prefix.Centi || wnRange.DataUnit.Metric != Lorvovia.Metric.Metric.Kayser)
            {
                errors.Add(new ArgumentOutOfRangeException("wnRange", wnRange.DataUnit.String, "Laser tune range must be specified in wavenumbers."));
            }
            if (irProviderLS == null) { errors.Add(new Exception("Hardware does not support a required data interface.")); }
            if (background == null) { errors.Add(new Exception("A background calibration file must be loaded before spectra may be acquired.")); }
            if (ConfigFile<ConfigFileNanoIR>.Config.HyperspectraConfig == null)
            {
                errors.Add(new Exception("Hyperspectral data acquisition is not configured."));
            }
            // A single problem is thrown as it is, and several are wrapped together in one
            // AggregateException.
            if (errors.Any()) { throw errors.Count() == 1 ? errors.First() : new AggregateException(errors); }

            // acqComplete stays unset for the whole scan, and MirageHyperspectral_IsAcquiring
            // reports true while it is unset. cxEvent is cleared so a cancel from an earlier run
            // does not end this one.
            acqComplete.Reset();
            cxEvent.Reset();

            // If the caller passes cancel handles, only those handles are watched. Otherwise only
            // the internal cxEvent is watched.
            WaitHandle[] allCxEvents = (cxEvents ?? (new ManualResetEvent[] { cxEvent })).ToArray();
            // The feedback state is read before anything changes it, so Setup can choose Suspend
            // or Off to match it.
            bool feedbackWasEnabled = rtDirector.AFM.Controller.FeedbackIsEnabled;

            if (callback == null)
            {
                try
                {
                    // Actuators are moved into the hyperspectral position first. The finally block
                    // below moves them back with MoveHyperspecOffActuators.
                    rtDirector.Actuators.MoveHyperspecOnActuators(rtDirector.AcquisitionMode);

                    ConfigFileNanoIR.HyperspectraSettings settingsHP = ConfigFile<ConfigFileNanoIR>.Config.HyperspectraConfig;
                    if (settingsHP == null)
                    {   // Generate some preliminary hyperspectral settings if they are null.
                        settingsHP = new ConfigFileNanoIR.HyperspectraSettings();
                        settingsHP.strTipMoveDuration = XmlConvert.ToString(TimeSpan.FromMilliseconds(100));
                        settingsHP.strTipMoveTrigIn = TriggerIn.TTL0.ToString();
                        settingsHP.strTipMoveTrigEdge = TTLEdge.Rising.ToString();
                        settingsHP.strTipMoveFirstIndex = 0.ToString();
                        settingsHP.strNumPreAcqPts = 10.ToString();
                        settingsHP.strSkipDataCount = 0.ToString();
                    }

                    TimeSpan tipMoveDuration = settingsHP.TipMoveDuration;
                    TriggerIn tipMoveTrigIn = settingsHP.TipMoveTrigIn;
                    TTLEdge tipMoveTrigEdge = settingsHP.TipMoveTrigEdge;
                    // The trigger divisor comes from CalculateSweepWWTriggerCount only when
                    // TipMoveUseWWTrigger is set; otherwise every trigger counts.
                    int tipMoveWWTrigDiv = settingsHP.TipMoveUseWWTrigger ? CalculateSweepWWTriggerCount(bwSource, wnRange) : 1;
                    int tipMoveFirstIndex = settingsHP.TipMoveFirstIndex;

                    int numPreAcqPts = settingsHP.NumPreAcqPts;
                    int skipDataCount = settingsHP.SkipDataCount;

                    // Background parameters
                    double speed = (background.fastIRSweepSpeed ?? 100d);
                    // These fallbacks apply when the loaded background lacks fast-sweep values: a
                    // speed of 100, a 1 ms time constant and no sample delay.
                    double tc = (background.fastIRTimeConstantSec ?? 0.001d);
                    double sd = (background.fastIRSampleDelaySec ?? 0.0d);

                    // Off replaces the loaded background with a flat wrapper, and Normal uses it
                    // as loaded. The other three options throw, and the outer catch wraps that
                    // exception.
                    switch (ConfigFile<ConfigFileNanoIR>.Config.backgroundOption)
                    {
                        case ConfigFileNanoIR.BackgroundOption.Off:
                            background = new IRBackgroundFlat(background);
                            break;
                        case ConfigFileNanoIR.BackgroundOption.Correlate:
                            throw new NotImplementedException("Correlated background correction is not supported in hyperspectral imaging at this time.");
                        case ConfigFileNanoIR.BackgroundOption.Smoothed:
                            throw new NotImplementedException("Smoothed background correction is not supported in hyperspectral imaging at this time.");
                        case ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral:
                            throw new NotImplementedException("Beam shape integral background correction is not supported in hyperspectral imaging at this time.");
                        case ConfigFileNanoIR.BackgroundOption.Normal:
                        default:
                            break;
                    }

                    // Round the input wavenumber range to the nearest 0.1 cm-1
                    double wavenumberBegin = Math.Round(wnRange.Start, 1);
                    // The spacing is rounded to 0.1 as well. For example, Start 1000, End 1099.96
                    // and 3 points give begin 1000.0, end 1100.0 and spacing 50.0; the recomputed
                    // end 1100.0 is past 1099.96, so the loop trims to 2 points ending at 1050.0.
                    double wavenumberEnd = Math.Round(wnRange.End, 1);
                    int numPts = wnRange.NumPoints;
                    double zwPointSpacing = Math.Round(Math.Round(wavenumberEnd - wavenumberBegin, 1) / (numPts - 1), 1);

                    // Ensure that the final value given the rounded wn spacing and rouned initial wn value does not exceed the input final value
                    wavenumberEnd = wavenumberBegin + ((numPts - 1) * zwPointSpacing);
                    // The two loops mirror each other for ascending and descending sweeps. Both
                    // stop at one point, so numPts never drops below 1.
                    if (wavenumberBegin < wavenumberEnd)
                    {
                        while (wavenumberEnd > wnRange.End && numPts > 1)
                        {
                            numPts--;
                            wavenumberEnd = wavenumberBegin + ((numPts - 1) * zwPointSpacing);
                        }
                    }
                    else if (wavenumberBegin > wavenumberEnd)
                    {
                        while (wavenumberEnd < wnRange.End && numPts > 1)
                        {
                            numPts--;
                            wavenumberEnd = wavenumberBegin + ((numPts - 1) * zwPointSpacing);
                        }
                    }

                    // Start, Increment and NumPoints are written to the object returned by Clone,
                    // not to the caller's instance. From here on, wnRange holds the adjusted sweep
                    // that consumers and SweepIR receive.
                    wnRange = (wnRange.Clone() as SampledRange);
                    wnRange.Start = wavenumberBegin;
                    wnRange.Increment = zwPointSpacing;
                    wnRange.NumPoints = numPts;

                    // Each path point is the location of one spectrum. The index that SweepIR
                    // reports to hyperDataAcq is used directly into this array.
                    Location[] path = GeneratePath(pattern, xRange, yRange).Select(p => new Location(p.X, p.Y)).ToArray();
                    int numSpectraIter = path.Count();
                    afmArrCtrl.MoveTo(path[0]);

                    // The beam is steered at the focus offset at the sweep's starting end, if any
                    // offset lies inside the range. Offsets are sorted ascending, so a descending
                    // sweep (negative Increment) takes the last one and an ascending sweep takes
                    // the first.
                    double wavenumber = wnRange.Start;
                    IOrderedEnumerable<IRLaserOffset> irLaserOffsets =
                        from obj in IRLaser.LaserCtrl.FocusOffsets
                        where wnRange.Contains(obj.Wavenumber)
                        orderby obj.Wavenumber
                        select obj;
                    if (irLaserOffsets.Count() > 0)
                    {
                        wavenumber = (wnRange.Increment < 0 ? irLaserOffsets.Last() : irLaserOffsets.First()).Wavenumber;
                    }

                    Exception beamErr = null;
                    ManualResetEvent beamComplete = new ManualResetEvent(false);
                    // Steering runs asynchronously. Its callback records any error, and on success
                    // it moves the laser actuators, tunes to wnRange.Start and starts emission.
                    // beamComplete is set in the finally block, so the wait loop below ends even
                    // if those steps throw.
                    laserCtrl.SteerBeam(new BeamSteeringControl
                    {
                        Target = BeamTarget.Tip,
                        Wavenumber = wavenumber,
                        UseSoftOffsets = true,
                        Power = irPower,
                        Polarization = RotaryPolarization,
                        BlockBeam = false
                    }, cxEvent, err =>
                    {
                        try
                        {
                            beamErr = err;
                            if (err == null)
                            {
                                rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);
                                laserCtrl.Tune(wnRange.Start, cxEvent, null);
                                laserCtrl.StartEmit(cxEvent, null);
                            }
                        }
                        catch (Exception ex)
                        {
                            beamErr = (err == null ? ex : new AggregateException(err, ex));
                        }
                        finally
                        {
                            beamComplete.Set();
                        }
                    });

                    // Consumers receive the adjusted wnRange, so its point count matches the
                    // length of every spectrum they get later.
                    foreach (IHyperConsumer consumer in targets)
                    {
                        consumer.DataBegin(xRange, yRange, wnRange, irPower, acqChannels);
                    }

                    Dictionary<DataChannel, List<double>> preAcqData = new Dictionary<DataChannel, List<double>>();
                    Dictionary<DataChannel, double> preAcqAvg = new Dictionary<DataChannel, double>();
                    Dictionary<DataChannel, Dictionary<int, List<double>>> partialData = new Dictionary<DataChannel, Dictionary<int, List<double>>>();
                    Dictionary<DataChannel, Dictionary<int, List<double>>> partialPower = new Dictionary<DataChannel, Dictionary<int, List<double>>>();
                    Dictionary<DataChannel, Dictionary<int, List<double>>> partialWn = new Dictionary<DataChannel, Dictionary<int, List<double>>>();

                    // Called by SweepIR with chunks of samples. A negative index marks
                    // pre-acquisition samples taken before the sweep. A non-negative index is the
                    // path position, and its samples are buffered per channel and index until a
                    // whole spectrum is present.
                    Action<int, DataChannel, double[], double[], double[]> hyperDataAcq = (index, channel, data, wn, pwr) =>
                    {
                        if (index < 0)
                        {
                            // Capture a reference level prior to begin of sweep
                            if (data.Count() > 0 && DataChannels.IR.ChannelRequiresZeroOffset(channel.DataSignal))
                            {
                                if (!preAcqData.ContainsKey(channel) || preAcqData[channel] == null) { preAcqData[channel] = new List<double>(); }
                                preAcqData[channel].AddRange(data);
                                preAcqAvg[channel] = preAcqData[channel].Average();
                            }
                            return;
                        }

                        // Data, power and wavenumber buffers are created together, so the three
                        // lists for a channel and index stay the same length and line up sample by
                        // sample.
                        if (!partialData.ContainsKey(channel)) { partialData[channel] = new Dictionary<int, List<double>>(); }
                        if (!partialData[channel].ContainsKey(index)) { partialData[channel][index] = new List<double>(); }
                        if (!partialPower.ContainsKey(channel)) { partialPower[channel] = new Dictionary<int, List<double>>(); }
                        if (!partialPower[channel].ContainsKey(index)) { partialPower[channel][index] = new List<double>(); }
                        if (!partialWn.ContainsKey(channel)) { partialWn[channel] = new Dictionary<int, List<double>>(); }
                        if (!partialWn[channel].ContainsKey(index)) { partialWn[channel][index] = new List<double>(); }

                        partialData[channel][index].AddRange(data);
                        partialPower[channel][index].AddRange(pwr);
                        partialWn[channel][index].AddRange(wn);

                        List<double> localData = partialData[channel][index];
                        List<double> localPwr = partialPower[channel][index];
                        List<double> localWn = partialWn[channel][index];
                        // Chunks need not match a spectrum in size. With NumPoints 100, chunks of
                        // 60 and then 60 give 120 buffered samples: the first 100 are sent, and 20
                        // stay for the next call.
                        if (localData.Count >= wnRange.NumPoints)
                        {
                            IEnumerable<double> localDataA = localData.Take(wnRange.NumPoints);

                            // Find the min/avg for data offset
                            double offset = 0d;
                            // The offset is either the smallest non-NaN value in this spectrum or
                            // the channel's pre-sweep average. It falls back to 0 when no
                            // pre-sweep data was captured.
                            if (ConfigFile<ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset)
                            {
                                offset = localDataA.Where(item => !double.IsNaN(item)).Min();
                            }
                            else
                            {
                                offset = (preAcqAvg.ContainsKey(channel) ? preAcqAvg[channel] : 0d);
                            }

                            // A flat background is shared by all channels, so its scale factor is
                            // reset to the current channel's prefix before scale uses it.
                            if (background is IRBackgroundFlat)
                            {
                                ((IRBackgroundFlat)background).ScaleFactor = DataUnit.GetPrefixScale(channel.Prefix);
                            }

                            // The factor is background.Scale(wn) divided by the measured power at
                            // each sample. Zero or NaN power gives 0 rather than a division by
                            // zero, and channels that do not scale by background get 1.
                            Func<int, double> scale = i =>
                                (channel.DoScaleByBackground == false) ? 1.0 :
                                (double.IsNaN(localPwr[i]) || localPwr[i] == 0 ? 0.0 :
                                background.Scale(localWn[i]) / localPwr[i]);

                            // Each value has the offset removed, is converted from nano to the
                            // channel's prefix, is multiplied by its scale factor and is narrowed
                            // to float.
                            float[] dataOut = localDataA.Select((y, i) => Convert.ToSingle(DataValue.Convert(y - offset, Prefix.Nano, channel.Prefix) * scale(i))).ToArray();
                            foreach (IHyperConsumer consumer in targets)
                            {
                                consumer.ReceiveData(index, path[index].X, path[index].Y, channel, dataOut);
                            }

                            // Only the samples just sent are removed, so any surplus stays at the
                            // front of the buffer for the next spectrum at this index.
                            localData.RemoveRange(0, wnRange.NumPoints);
                            localPwr.RemoveRange(0, wnRange.NumPoints);
                            localWn.RemoveRange(0, wnRange.NumPoints);
                        }
                    };

                    // Setup receives the same pattern and ranges used to build path, so the
                    // controller's point order matches the indexes.
                    afmArrCtrl.Setup(pattern, xRange, yRange, tipMoveDuration.TotalSeconds, tipMoveTrigIn, tipMoveTrigEdge, tipMoveWWTrigDiv,
                      tipMoveFirstIndex, (feedbackWasEnabled ? ZFBState.Suspend : ZFBState.Off), ZFBState.Off);
                    // The loop keeps waiting until beam steering has finished and the tip has
                    // stopped moving, checking for cancellation every 50 ms.
                    while (!beamComplete.WaitOne(TimeSpan.FromMilliseconds(scanLoopWait_ms)) || afmArrCtrl.IsMoving)
                    {
                        if (IsCanceled(allCxEvents))
                        {
                            cxEvent.Set();
                            afmArrCtrl.Stop();
                            return ScanResult.Canceled;
                        }
                    }
                    // A steering or laser-start error is raised only after the wait, once
                    // beamComplete has been set.
                    if (beamErr != null) { throw new Exception("Encountered a laser or beam steering error.", beamErr); };

                    // Cancellation is checked again in case it was signalled as the wait loop
                    // ended.
                    if (IsCanceled(allCxEvents))
                    {
                        cxEvent.Set();
                        afmArrCtrl.Stop();
                        return ScanResult.Canceled;
                    }

                    // turn off any AFM feedback
                    rtDirector.AFM.Controller.DisableFeedback();

                    // The controller is armed only after feedback is off, just before the sweep
                    // starts.
                    afmArrCtrl.Arm(true);
                    IRCollectingBackground = false;
                    IRLaser.LaserCtrl.Focus = IRLaserCtrl.FocusLocation.Normal;
                    if (IsCanceled(allCxEvents))
                    {
                        cxEvent.Set();
                        return ScanResult.Canceled;
                    }

                    Exception sweepProcErr = null;
                    ManualResetEvent sweepProcComplete = new ManualResetEvent(false);
                    // SweepIR runs numSpectraIter sweeps, one per path point, at a constant power
                    // for every wavenumber, and feeds samples to hyperDataAcq. Its completion
                    // callback stores any error and sets sweepProcComplete.
                    SweepIR(wnRange.Start, wnRange.End, wnRange.NumPoints, speed, numPreAcqPts, false, tc, sd, true, stageSteeringEnabled, useLinearWaitForMotors, ww => irPower,
                      numSpectraIter, allCxEvents, acqChannels, hyperDataAcq, ex =>
                      {
                          sweepProcErr = ex;
                          sweepProcComplete.Set();
                      },
                      irProviderLS, skipDataCount);
                    // The loop ends when any cancel handle or the sweep-complete event is set. The
                    // iteration that ends it still sends a final progress update.
                    WaitHandle[] waitHandles = allCxEvents.Concat(new WaitHandle[] { sweepProcComplete }).ToArray();
                    int iLastPointNum = -1;
                    bool loop = true;
                    while (loop)
                    {
                        int waitIndex = WaitHandle.WaitAny(waitHandles, TimeSpan.FromMilliseconds(50));
                        if (waitIndex != WaitHandle.WaitTimeout) { loop = false; }
                        int iPointNum = afmArrCtrl.CurPointNum;
                        if (progress != null && iPointNum != iLastPointNum)
                        {
                            // The fraction is the controller's current point over the path length,
                            // clamped to 0 to 1. For example, point 50 of 200 gives 0.25.
                            double percent = Math.Min(1.0, Math.Max(0.0, ((double)iPointNum) / (double)numSpectraIter));
                            progress(iPointNum, percent);
                        }
                        iLastPointNum = iPointNum;
                    }

                    // A sweep error is ignored if the scan was canceled, and the result then
                    // reports Canceled.
                    if (sweepProcErr != null && !IsCanceled(allCxEvents)) { throw new Exception("The laser sweep reported an error.", sweepProcErr); }
                    return (IsCanceled(allCxEvents) ? ScanResult.Canceled : ScanResult.Completed);
                }
                catch (Exception err)
                {
                    throw new Exception("Hyperspectral data acquisition error.", err);
                }
                finally
                {
                    // Each cleanup step has its own try block, so a failure in one still lets the
                    // actuator restore, consumer completion and acqComplete steps run.
                    try
                    {
                        afmArrCtrl.Clear();
                        rtDirector.AFM.DoUpdateZFeedback();
                    }
                    catch (Exception err)
                    {
                        Program.ShowErrorMessage(err, "AFM array controller error.");
                    }

                    // Restore the laser setting to the multi-mode settings used in tip mode
                    try
                    {
                        // The laser returns to the manager's own Wavenumber and Power, not the
                        // values used for the scan. Errors are shown to the user and not thrown.
                        laserCtrl.Start(new BeamSteeringControl
                        {
                            Target = BeamTarget.Tip,
                            Wavenumber = Wavenumber,
                            Power = Power,
                            Polarization = RotaryPolarization,
                            UseSoftOffsets = true,
                            BlockBeam = false,
                        }, null, LaserStopRequested, (ww, e) =>
                        {
                            if (e != null) { Program.ShowErrorMessage(e, "Error restoring laser settings."); }
                        });
                    }
                    catch (Exception err)
                    {
                        Program.ShowErrorMessage(err, "Error restoring laser settings.");
                    }

                    try
                    {
                        rtDirector.Actuators.MoveHyperspecOffActuators(rtDirector.AcquisitionMode);
                    }
                    catch (Exception err)
                    {
                        Program.ShowErrorMessage(err, "Actuator error.");
                    }

                    try
                    {
                        // DataComplete is called on every consumer, even after an error or cancel,
                        // so consumers can close what DataBegin opened.
                        foreach (IHyperConsumer consumer in targets)
                        {
                            consumer.DataComplete();
                        }
                    }
                    catch (Exception err)
                    {
                        Program.ShowErrorMessage(err, "'DataComplete' error.");
                    }
                    finally
                    {
                        // Setting acqComplete here, in a nested finally, means the acquiring
                        // status clears even if DataComplete throws.
                        acqComplete.Set();
                    }
                }
            }
            else
            {
                // The queued work calls this method again with a null callback, which takes the
                // synchronous path. It then passes the result, or Error when an exception left no
                // result, to the callback.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception error = null;
                    ScanResult? result = null;
                    try { result = ((IHyperProvider)this).Acquire(xRange, yRange, wnRange, pattern, irPower, spectraCoAvg, acqChannels, targets, cxEvents, progress, null); }
                    catch (Exception err) { error = err; }
                    finally
                    {
                        try { callback(result ?? ScanResult.Error, error); }
                        catch (Exception err) { Program.ShowErrorMessage(err, "Hyperspectral acquisition callback error."); }
                    }
                }))
                {
                    // If the work item cannot be queued, acqComplete is set again so the scan does
                    // not appear to be running.
                    acqComplete.Set();
                    throw new Exception("Insufficient system resources.");
                };
            }
            return null;
        }

        /// <summary>
        /// True only when IsMirage is set and the laser supports sweeps.
        /// </summary>
        private bool MirageHyperspectral_Enabled { get { return IsMirage && IRLaser is ILaserSweepable2; } }
        /// <summary>
        /// WaitOne(0) polls without blocking; an unset acqComplete means a scan is in progress.
        /// </summary>
        private bool MirageHyperspectral_IsAcquiring { get { return !acqComplete.WaitOne(0); } }
        /// <summary>
        /// The cast reaches the explicit IHyperProvider implementation of CurrentScan.
        /// </summary>
        private int MirageHyperspectral_CurrentScan { get { return ((Hyperspectral.IHyperProvider)this).CurrentScan; } }
        #endregion

    }
}
