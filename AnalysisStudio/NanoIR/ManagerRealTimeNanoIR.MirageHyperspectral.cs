/*
 * Acquires a hyperspectral image: the AFM tip is moved along a path generated from the x and y
 * ranges, and a full laser wavenumber sweep runs at each position. Each finished spectrum is
 * zero-offset, background and power corrected, and then passed to every IHyperConsumer target.
 * With a null callback the work runs on the calling thread. Otherwise the method queues itself on
 * the thread pool with a null callback and reports through the callback. The shared acqComplete
 * and cxEvent handles are reset at the start, and acqComplete is set again once cleanup finishes.
 * The region also holds a log-parabola peak finder, a mean-removed FFT wrapper, small
 * hardware-stop helpers and the PulseParams value type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using NationalInstruments.DAQmx;

using PointF = System.Windows.Point;
using RectangleF = System.Windows.Rect;

using Lorvovia.Config;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis;
using Lorvovia.Metric;
using Lorvovia.Data;
using Lorvovia.Utilities;
using Lorvovia.Ir6455Usb;
using Lorvovia.Exceptions;
using Lorvovia.IRLaserCtrl;
using Lorvovia.Exceptions;
using Lorvovia.Logger;

using AnalysisStudio.AFM;
using AnalysisStudio.Document.Calibration;
using AnalysisStudio.Hyperspectral;

namespace AnalysisStudio.NanoIR
{
    public partial class ManagerRealTimeNanoIR : ManagerRealTime, IOptimizeProvider, ILaserControl, IHyperProvider
    {
        #region IR Hyperspectral

        /// <summary>Collects a hyperspectral image using the mirage IR.</summary>
        /// <param name="xRange">The range of the image's x-axis.</param>
        /// <param name="yRange">The range of the image's y-axis.</param>
        /// <param name="wnRange">The laser wavenumber sweep range.</param>
        /// <param name="pattern">The pattern to use, i.e., the path taken when traversing the AFM tip.</param>
        /// <param name="irPower">The percent power of the laser.</param>
        /// <param name="spectraCoAvg">The quantity of laser sweeps to co-average for each point in the image.</param>
        /// <param name="acqChannels">The acquisition data channels.</param>
        /// <returns>The scan result when called synchronously, null when called asynchronously.</returns>
        private ScanResult? MirageHyperspectral_Acquire(
            SampledRange xRange,
            SampledRange yRange,
            SampledRange wnRange,
            Pattern pattern,
            double irPower,
            int spectraCoAvg,
            IEnumerable<DataChannel> acqChannels,
            IEnumerable<IHyperConsumer> targets,
            IEnumerable<WaitHandle> cxEvents,
            Action<int, double> progress,
            Action<ScanResult, Exception> callback)
        {
            // When the configuration has no fast-spectra section, a default-constructed settings
            // object supplies the two flags used below.
            var fastSpectra = ConfigFile<ConfigFileNanoIR>.Config.FastSpectra ?? new ConfigFileNanoIR.FastSpectraSettings { };
            bool perStageBeamSteering = fastSpectra.PerStageBeamSteering;
            bool waitForMotors = ConfigFile<ConfigFileIR6455>.Config.WaitForMotors;
            // Both casts give null if the hardware lacks the interface. The checks below turn that
            // into an exception before any hardware is touched.
            var laserSweep = (rtDirector.NanoIR.IRLaser as ILaserSweepable2);
            var laserCtrl = (rtDirector.NanoIR as ILaserControl);
            // The background is copied into a local. The Off option can replace this local with a
            // flat wrapper without changing the IRBackground property.
            var background = IRBackground;

            var irMngr = GetNanoIRProviderLS(acqChannels);

            // positional checks
            var badness = new List<Exception>();
            // Every precondition failure is collected first. A single failure is thrown as itself,
            // and two or more are thrown together as one AggregateException.
            if (null == laserSweep)
                badness.Add(new Exception("Laser does not support fast sweeps."));
            if (null == laserCtrl)
                badness.Add(new Exception("Could not find common laser control interface."));
            // Both axes must be in micrometers. A failure on either axis is reported under the
            // xRange parameter name.
            if (Prefix.micro != xRange.DataUnit.Prefix || Metric.meter != xRange.DataUnit.Metric || Prefix.micro != yRange.DataUnit.Prefix || Metric.meter != yRange.DataUnit.Metric)
                badness.Add(new ArgumentOutOfRangeException("xRange", xRange.DataUnit.String, "AFM tip path must be specified in um."));
            // The sweep range must be in cm⁻¹ with no metric prefix. For example, a range given in
            // kilo-units is rejected.
            if (Prefix.none != wnRange.DataUnit.Prefix || Metric.cm_1 != wnRange.DataUnit.Metric)
                badness.Add(new ArgumentOutOfRangeException("wnRange", wnRange.DataUnit.String, "Laser tune range must be specified in wavenumbers."));
            if (null == irMngr)
                badness.Add(new Exception("Hardware does not support a required data interface."));
            if (null == background)
                badness.Add(new Exception("A background calibration file must be loaded before spectra may be acquired."));
            if (badness.Any())
                throw 1 == badness.Count() ? badness.First() : new AggregateException(badness);

            // Both handles are reset before work starts. Waiters on acqComplete then block until
            // this run's cleanup sets it, and a cancel left over from an earlier run does not
            // abort this one.
            acqComplete.Reset();
            cxEvent.Reset();
            // If the caller passes no cancel handles, the internal cxEvent becomes the only one.
            // This array is used for the beam-steering wait and the first cancel check.
            var cancelEvents = (cxEvents ?? new[] { cxEvent }).ToArray();
            // A null callback selects the synchronous path. The thread-pool worker below also
            // lands here, because it passes a null callback.
            if (null == callback)
            {
                try
                {
                    // ready hardware
                    ArrayMode = true;
                    // ArrayMode and the hyperspectral actuator positions set here are undone in
                    // the finally block, whatever the outcome.
                    rtDirector.Actuators.MoveHyperspecOnActuators(rtDirector.AcquisitionMode);

                    // initial params
                    var hyperConfig = ConfigFile<ConfigFileNanoIR>.Config.HyperspectraConfig ?? new ConfigFileNanoIR.HyperspectraSettings
                    {
                        strTipMoveDuration = System.Xml.XmlConvert.ToString(TimeSpan.FromMilliseconds(100)),
                        strTipMoveTrigIn = TriggerIn.TTL0.ToString(),
                        strTipMoveTrigEdge = TTLEdge.Rising.ToString(),
                        strTipMoveFirstIndex = 0.ToString(),
                        strNumPreAcqPts = 10.ToString(),
                        strSkipDataCount = 0.ToString()
                    };
                    // Pre-acquisition points are requested only for the first tip position's
                    // sweep. Their average becomes a channel's zero level when minimum-offset mode
                    // is off.
                    int preAcqCount = hyperConfig.NumPreAcqPts;
                    // Sweep speed, time constant and sample delay come from the loaded background
                    // calibration. When a value is absent, the defaults are 100, 0.001 s and 0 s.
                    double sweepSpeed = (null != background.fastIRSweepSpeed) ? background.fastIRSweepSpeed.GetValueOrDefault() : 100;
                    double timeConst = (null != background.fastIRTimeConstantSec) ? background.fastIRTimeConstantSec.GetValueOrDefault() : 0.001;
                    double sampleDelay = (null != background.fastIRSampleDelaySec) ? background.fastIRSampleDelaySec.GetValueOrDefault() : 0;

                    var backgroundOption = ConfigFile<ConfigFileNanoIR>.Config.backgroundOption;
                    // Only Off, Normal and any unlisted option continue. The three other options
                    // throw NotSupportedException, which the outer catch wraps as a hyperspectral
                    // acquisition error.
                    switch (backgroundOption)
                    {
                        case ConfigFileNanoIR.BackgroundOption.Correlate:
                            throw new NotSupportedException("Correlated background correction is not supported in hyperspectral imaging at this time.");
                        case ConfigFileNanoIR.BackgroundOption.Smoothed:
                            throw new NotSupportedException("Smoothed background correction is not supported in hyperspectral imaging at this time.");
                        case ConfigFileNanoIR.BackgroundOption.BeamShapeIntegral:
                            throw new NotSupportedException("Beam shape integral background correction is not supported in hyperspectral imaging at this time.");
                        default:
                        case ConfigFileNanoIR.BackgroundOption.Off:
                        case ConfigFileNanoIR.BackgroundOption.Normal:
                            {
                                // With the Off option, the background becomes an IRBackgroundFlat
                                // built from the loaded one. Its scale factor is set per channel
                                // when each spectrum is processed.
                                if (ConfigFileNanoIR.BackgroundOption.Off == backgroundOption)
                                    background = new IRBackgroundFlat(background);

                                // setup wavenumber sampling
                                double wnStart = Math.Round(wnRange.Start, 1);
                                // Both ends are rounded to 0.1 cm⁻¹ before the step size is
                                // derived.
                                double wnEnd = Math.Round(wnRange.End, 1);
                                int wnCount = wnRange.NumPoints;
                                // The step is the rounded span divided by the gaps, rounded again
                                // to 0.1, and the end is rebuilt from that step. Example: start
                                // 1000, end 1000.5 and 4 points give a step of 0.1667, rounded to
                                // 0.2, so the end becomes 1000.6.
                                double wnStepSize = Math.Round(Math.Round(wnEnd - wnStart, 1) / (wnCount - 1), 1);
                                wnEnd = wnStart + (wnCount - 1) * wnStepSize;
                                // The grid end must not pass the requested end, so points are
                                // dropped while it overshoots, keeping at least one. Continuing
                                // the example: 4 points reach 1000.6 > 1000.5, so the count drops
                                // to 3 and the end to 1000.4. The descending branch mirrors this.
                                if (wnStart < wnEnd)
                                {
                                    while (wnEnd > wnRange.End && wnCount > 1)
                                    {
                                        wnCount--;
                                        wnEnd = wnStart + (wnCount - 1) * wnStepSize;
                                    }
                                }
                                else if (wnStart > wnEnd)
                                {
                                    while (wnEnd < wnRange.End && wnCount > 1)
                                    {
                                        wnCount--;
                                        wnEnd = wnStart + (wnCount - 1) * wnStepSize;
                                    }
                                }
                                // The resolved grid is written to a clone, so the caller's range
                                // object is left unchanged. The clone is what DataBegin, the
                                // sweeps and the spectrum-length check see.
                                wnRange = (wnRange.Clone() as SampledRange);
                                wnRange.Start = wnStart;
                                wnRange.Increment = wnStepSize;
                                wnRange.NumPoints = wnCount;

                                // A position in this array is the pixel index handed to consumers.
                                // The tip starts moving to the first point now, and the wait loop
                                // below polls IsMoving so the move can run alongside beam
                                // steering.
                                var iaxPath = GeneratePath(pattern, xRange, yRange).Select(p => new AFM.Location(p.X, p.Y)).ToArray();
                                int axInvocations = iaxPath.Count();
                                rtDirector.AFM.Stage.SetPosition(iaxPath[0].X, iaxPath[0].Y);

                                // The beam is steered at the sweep start unless a focus offset
                                // lies inside the range. In that case the in-range offset nearest
                                // the sweep's starting end is used: the lowest for ascending
                                // sweeps, the highest for descending.
                                double wnBG = wnRange.Start;
                                var filteredOffsets = from obj in IRLaser.LaserCtrl.FocusOffsets where wnRange.Contains(obj.Wavenumber) orderby obj.Wavenumber select obj;
                                if (filteredOffsets.Count() > 0)
                                    wnBG = (wnRange.Increment < 0 ? filteredOffsets.Last() : filteredOffsets.First()).Wavenumber;

                                // setup laser sweep parameters
                                Exception beamErr = null;
                                // The steering callback's finally always sets this event, on
                                // success or failure, so the polling loop below cannot hang on a
                                // failed steer.
                                var beamComplete = new ManualResetEvent(false);
                                // After a successful steer, the callback moves the laser actuators
                                // in, tunes to the sweep start and starts emission. A failure in
                                // these steps is stored in beamErr, combined with any steering
                                // error, and rethrown on this thread after the wait.
                                laserCtrl.SteerBeam(
                                    new BeamSteeringControl { Target = BeamTarget.Tip, Wavenumber = wnBG, UseSoftOffsets = true, Power = irPower, Polarization = RotaryPolarization, BlockBeam = false },
                                    cxEvent,
                                    new Action<Exception>((err) =>
                                    {
                                        try
                                        {
                                            beamErr = err;
                                            if (null == err)
                                            {

                                                rtDirector.Actuators.MoveLaserOnActuators(rtDirector.AcquisitionMode);
                                                laserCtrl.Tune(wnRange.Start, cxEvent);
                                                laserCtrl.StartEmit(cxEvent);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            beamErr = null == err ? ex : new AggregateException(new[] { err, ex });
                                        }
                                        finally { beamComplete.Set(); }
                                    })
                                );

                                // complete device preparations
                                foreach (IHyperConsumer obj in targets)
                                    obj.DataBegin(xRange, yRange, wnRange, irPower, acqChannels);

                                // sweep callback
                                var preAcqData = new Dictionary<DataChannel, List<double>>();
                                // Holds the running mean of all pre-acquisition samples per
                                // channel. It is recomputed over the whole list as each packet
                                // arrives.
                                var preAcqAvg = new Dictionary<DataChannel, double>();
                                // The three maps buffer data, power and wavenumber per channel and
                                // per pixel. A packet may hold part of a spectrum or more than
                                // one, so a spectrum is processed only once enough samples have
                                // accumulated.
                                var partialData = new Dictionary<DataChannel, Dictionary<int, List<double>>>();
                                var partialPower = new Dictionary<DataChannel, Dictionary<int, List<double>>>();
                                var partialWn = new Dictionary<DataChannel, Dictionary<int, List<double>>>();
                                // Packets with a negative index are pre-acquisition data. Any
                                // other index is the pixel that the sweep wrapper below assigned.
                                var rxDataPacket = new Action<int, DataChannel, double[], double[], double[]>((index, channel, data, wn, pwr) =>
                                {
                                    if (index < 0)
                                    {
                                        // handle pre-acquisition data
                                        if (0 < data.Count() && DataChannels.IR.ChannelRequiresZeroOffset(channel.DataSignal))
                                        {
                                            // Pre-acquisition samples are kept only for non-empty
                                            // packets on channels that need a zero offset. Other
                                            // channels' pre-acquisition data is dropped.
                                            if (!preAcqData.ContainsKey(channel) || null == preAcqData[channel])
                                                preAcqData[channel] = new List<double>();
                                            preAcqData[channel].AddRange(data);
                                            preAcqAvg[channel] = preAcqData[channel].Average();
                                        }
                                    }
                                    else
                                    {
                                        // handle main acquisition data
                                        if (!partialData.ContainsKey(channel))
                                            partialData[channel] = new Dictionary<int, List<double>>();
                                        if (!partialData[channel].ContainsKey(index))
                                            partialData[channel][index] = new List<double>();
                                        if (!partialPower.ContainsKey(channel))
                                            partialPower[channel] = new Dictionary<int, List<double>>();
                                        if (!partialPower[channel].ContainsKey(index))
                                            partialPower[channel][index] = new List<double>();
                                        if (!partialWn.ContainsKey(channel))
                                            partialWn[channel] = new Dictionary<int, List<double>>();
                                        if (!partialWn[channel].ContainsKey(index))
                                            partialWn[channel][index] = new List<double>();
                                        partialData[channel][index].AddRange(data);
                                        partialPower[channel][index].AddRange(pwr);
                                        partialWn[channel][index].AddRange(wn);

                                        var localData = partialData[channel][index];
                                        var localPwr = partialPower[channel][index];
                                        var localWn = partialWn[channel][index];

                                        // Once at least NumPoints samples are buffered, the first
                                        // NumPoints become one spectrum. Any surplus stays
                                        // buffered and counts toward the next spectrum for the
                                        // same pixel.
                                        if (localData.Count >= wnRange.NumPoints)
                                        {
                                            // process data
                                            var localPowerCorrection = DataChannels.IR.ChannelRequiresPowerCorrection(channel.DataSignal);
                                            var localBgrnd = DataChannels.IR.ChannelRequiresBackgroundCorrection(channel.DataSignal);
                                            var localZeroOffset = DataChannels.IR.ChannelRequiresZeroOffset(channel.DataSignal);
                                            var series = localData.Take(wnRange.NumPoints);
                                            var localZeroLevel = 0.0;
                                            if (localZeroOffset)
                                            {
                                                // The zero level is the minimum of the spectrum's
                                                // non-NaN values, or 0 if all are NaN. Otherwise it
                                                // is the pre-acquisition mean, or 0 when no
                                                // pre-acquisition data arrived for the channel.
                                                if (ConfigFile<ConfigFileNanoIR>.Config.SpectraOptions.UseMinOffset)
                                                {
                                                    var series_ = series.Where(item => !double.IsNaN(item));
                                                    localZeroLevel = series_.Any() ? series_.Min() : 0.0;
                                                }
                                                else
                                                    localZeroLevel = preAcqAvg.ContainsKey(channel) ? preAcqAvg[channel] : 0;
                                            }
                                            // Because one flat background serves every channel,
                                            // its scale is reassigned to the current channel's
                                            // prefix before each spectrum is scaled.
                                            if (background is IRBackgroundFlat)
                                                (background as IRBackgroundFlat).ScaleFactor = DataUnit.GetPrefixScale(channel.Prefix);
                                            // Each point's factor is the background scale at that
                                            // point's measured wavenumber times the inverse of its
                                            // laser power. NaN or zero power gives a factor of 0
                                            // rather than an infinity. Example: a background of 2
                                            // and power of 0.5 give 4.
                                            var scaleFives = new Func<int, double>(i =>
                                            {
                                                var bg = localBgrnd ? background.Scale(localWn[i]) : 1;
                                                var pwr = localPowerCorrection ? (double.IsNaN(localPwr[i]) || 0 == localPwr[i]) ? 0 : 1 / localPwr[i] : 1;
                                                return bg * pwr;
                                            });
                                            // Each value has the zero level subtracted, is
                                            // converted from nano to the channel's prefix, is
                                            // multiplied by its factor and is narrowed to float.
                                            // Example: raw 12 with zero level 2 and factor 4 gives
                                            // 10 converted units times 4.
                                            var scaled = series.Select((y, i) => DataValue.Convert(y - localZeroLevel, Prefix.nano, channel.Prefix) * scaleFives(i)).Select(Convert.ToSingle).ToArray();
                                            foreach (IHyperConsumer obj in targets)
                                                obj.ReceiveData(index, iaxPath[index].X, iaxPath[index].Y, channel, scaled);
                                            // The consumed samples are removed from all three
                                            // buffers, so their indexes stay aligned for the next
                                            // spectrum.
                                            localData.RemoveRange(0, wnRange.NumPoints);
                                            localPwr.RemoveRange(0, wnRange.NumPoints);
                                            localWn.RemoveRange(0, wnRange.NumPoints);
                                        }
                                    }
                                });
                                // This loop polls every 50 ms until the beam callback has finished
                                // and the stage has stopped. On cancel it sets cxEvent, which the
                                // steering and tuning calls were given, and stops the stage.
                                while (!beamComplete.WaitOne(TimeSpan.FromMilliseconds(50)) || rtDirector.AFM.Stage.IsMoving())
                                    if (IsCanceled(cancelEvents))
                                    {
                                        cxEvent.Set();
                                        rtDirector.AFM.Stage.Stop();
                                        return ScanResult.Canceled;
                                    }
                                if (null != beamErr)
                                    throw new Exception("Encountered a laser or beam steering error.", beamErr);

                                // loop over tip positions
                                if (IsCanceled(cancelEvents))
                                {
                                    cxEvent.Set();
                                    rtDirector.AFM.Stage.Stop();
                                    return ScanResult.Canceled;
                                }
                                // Background collection is turned off and focus is switched to
                                // beam B before any sweep starts.
                                IRCollectingBackground = false;
                                IRLaser.LaserCtrl.Focus = IRLaserCtrl.FocusLocation.BeamB;
                                if (IsCanceled(cxEvents))
                                {
                                    cxEvent.Set();
                                    return ScanResult.Canceled;
                                }
                                // The tip positions are visited in path order, with one complete
                                // sweep per position.
                                for (int axIndex = 0; axIndex < axInvocations; axIndex++)
                                {
                                    rtDirector.AFM.Stage.SetPosition(iaxPath[axIndex].X, iaxPath[axIndex].Y);
                                    if (null != progress)
                                    {
                                        // The fraction runs from 0 at the first position to 1 at
                                        // the last. Example: with 5 positions, index 2 reports
                                        // 0.5.
                                        var p = Math.Min(1, Math.Max(0, (double)axIndex / (double)(axInvocations - 1)));
                                        progress(axIndex, p);
                                    }

                                    // wait for stage to be in position
                                    do { } while (rtDirector.AFM.Stage.IsMoving() && !IsCanceled(cxEvents, TimeSpan.FromMilliseconds(10)));
                                    // The check after the stage wait catches a cancel that arrived
                                    // while the tip was settling, before the sweep starts.
                                    if (IsCanceled(cxEvents))
                                    {
                                        cxEvent.Set();
                                        return ScanResult.Canceled;
                                    }

                                    // initiate the laser sweep
                                    try
                                    {
                                        // The wrapper keeps negative indexes for pre-acquisition
                                        // and maps every other index to the current axIndex, so
                                        // all of this sweep's main data lands in one pixel. The
                                        // power function is constant, and pre-acquisition runs
                                        // only at position 0.
                                        SweepIR(wnRange.Start, wnRange.End, wnRange.NumPoints, sweepSpeed, 0 == axIndex ? preAcqCount : 0, false, timeConst, sampleDelay, true, perStageBeamSteering, waitForMotors, ww => irPower, spectraCoAvg, cxEvents, acqChannels,
                                            new Action<int, DataChannel, double[], double[], double[]>(
                                                (index, channel, data, wn, pwr) => rxDataPacket(index < 0 ? index : axIndex, channel, data, wn, pwr)),
                                            null, irMngr);
                                    }
                                    catch (Exception ex)
                                    {
                                        throw new Exception("The laser sweep reported an error.", ex);
                                    }
                                }
                            }
                            {
                                // The result is Canceled if a cancel is signaled when the loop
                                // ends, and Success otherwise.
                                return (IsCanceled(cxEvents) ? ScanResult.Canceled : ScanResult.Success);
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure inside the acquisition, including validation of the background
                    // option, surfaces wrapped in this one exception type.
                    throw new Exception("Hyperspectral data acquisition error.", ex);
                }
                finally
                {
                    try
                    {

                        // The laser is restored to the manager's own Wavenumber and Power
                        // settings. Each cleanup step reports its errors in a message instead of
                        // throwing, so the later steps still run.
                        laserCtrl.Start(new BeamSteeringControl { Target = BeamTarget.Tip, Wavenumber = Wavenumber, Power = Power, Polarization = RotaryPolarization, UseSoftOffsets = true, BlockBeam = false }, null, LaserStopRequested, (ww, e) =>
                        {
                            if (null != e)
                                Program.ShowErrorMessage(e, "Error restoring laser settings.");
                        });
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Error restoring laser settings.");
                    }
                    try
                    {
                        // This reverses the actuator move made when the hardware was readied.
                        rtDirector.Actuators.MoveHyperspecOffActuators(rtDirector.AcquisitionMode);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Actuator error.");
                    }
                    try
                    {
                        // Every target gets DataComplete. acqComplete is set in the inner finally
                        // even if a consumer throws.
                        foreach (IHyperConsumer obj in targets)
                            obj.DataComplete();
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "'DataComplete' error.");
                    }
                    finally
                    {
                        acqComplete.Set();
                    }
                    try
                    {
                        // ArrayMode is cleared last, after consumers have been told the data is
                        // complete.
                        ArrayMode = false;
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "'Array 'Clear' Error");

                    }
                }
            }

            // async call
            if (false == System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                // The worker runs the synchronous path by calling this method again with a null
                // callback. A thrown exception leaves res null, so the callback receives Failure
                // and the error. Errors thrown by the callback itself are shown as messages.
                Exception err = null;
                ScanResult? res = null;
                try
                {
                    res = MirageHyperspectral_Acquire(xRange, yRange, wnRange, pattern, irPower, spectraCoAvg, acqChannels, targets, cxEvents, progress, null);
                }
                catch (Exception ex)
                {
                    err = ex;
                }
                finally
                {
                    try
                    {
                        callback(res ?? ScanResult.Failure, err);
                    }
                    catch (Exception ex)
                    {
                        Program.ShowErrorMessage(ex, "Hyperspectral acquisition callback error.");
                    }
                }
            }))
            {
                // If the work item cannot be queued, acqComplete is set so anything waiting on it
                // is not left blocked.
                acqComplete.Set();
                throw new Exception("Insufficient system resources.");
            }

            // On the asynchronous path the method returns at once, and the outcome arrives only
            // through the callback.
            return null;
        }

        /// <summary>
        /// The peak is taken at the first maximum sample. When that sample is not at either edge, a
        /// sub-sample offset refines it. The result is mapped linearly onto xStart..xEnd. Example:
        /// 5 points over 1000..1100 with the maximum at index 2 and offset 0.25 give 1000 + 2.25 ×
        /// 25 = 1056.25.
        /// </summary>
        private static double FindPeak(double[] yData, out double max, double xStart, double xEnd)
        {
            max = double.NegativeInfinity;
            int midx = 0;
            for (int i = 0; i < yData.Length; i++)
                if (yData[i] > max)
                {
                    max = yData[i];
                    midx = i;
                }
            double mdelta = 0;
            if (midx > 0 && midx < yData.Length - 1)
                mdelta = GaussianPeakIndexDelta(yData[midx - 1], yData[midx], yData[midx + 1]);
            return xStart + (midx + mdelta) * (xEnd - xStart) / (yData.Length - 1);
        }

        /// <summary>
        /// Fits a parabola through the logs of three samples and returns the vertex offset, clamped
        /// to [-1, 1]. A zero sample is treated as a log of -20. Example: logs of -1, 0 and -3 give
        /// numerator 2 and denominator -8, so -0.25, toward the larger neighbor. If the center is
        /// not the largest, the result is ±1 toward the bigger neighbor.
        /// </summary>
        private static double GaussianPeakIndexDelta(double peakMinus, double peakZero, double peakPlus)
        {
            if (peakMinus > peakZero || peakPlus > peakZero)
                return peakPlus > peakMinus ? 1 : -1;
            var lpeakMinus = 0.0 == peakMinus ? -20 : Math.Log(peakMinus);
            var lpeakZero = 0.0 == peakZero ? -20 : Math.Log(peakZero);
            var lpeakPlus = 0.0 == peakPlus ? -20 : Math.Log(peakPlus);
            double denom = 2 * (lpeakMinus - 2 * lpeakZero + lpeakPlus);
            double numer = lpeakMinus - lpeakPlus;
            return 0 != denom ? Math.Min(1, Math.Max(-1, numer / denom)) : 0;
        }

        /// <summary>
        /// Null or empty input returns an empty array.
        /// </summary>
        private static double[] CalculateFFT(double[] _data)
        {
            if (null == _data || 0 == _data.Length)
                return new double[0];
            PlugInFFT plugIn = new PlugInFFT();
            double average = 0;
            foreach (double d in _data)
                average += d;
            average /= _data.Length;
            // The mean is removed, and each sample is written into both slots of a consecutive
            // pair. Example: [1, 3] has mean 2 and becomes [-1, -1, 1, 1].
            double[] _data2 = new double[2 * _data.Length];
            for (int i = 0; i < _data.Length; i++)
                _data2[2 * i] = _data2[2 * i + 1] = _data[i] - average;
            var inputData = new PlugInData1D(_data2);
            double[] outData = null;
            plugIn.Input.Clear();
            plugIn.Input.Add(inputData);
            plugIn.ZeroPad = false;
            plugIn.Do();
            if (plugIn.Output.Count > 0 && (plugIn.Output[0] is PlugInData1D))
                outData = (plugIn.Output[0] as PlugInData1D).Data;
            // The FFT output is scaled by √2 over the doubled length, then multiplied by a further
            // constant of 45.
            double scaleFactor = Math.Sqrt(2) / _data2.Length;
            for (int i = 0; i < outData.Length; i++)
            {
                outData[i] *= scaleFactor;
                outData[i] *= 45;
            }
            return outData;
        }
        #endregion

        #region Test Functions
        // testing object
        public static object TestObject { get { return new NanoIRTestObject(); } }
        #endregion

        #region Hardware State Helpers
        /// <summary>
        /// These helpers forward a stop or abort to the matching director subsystem.
        /// </summary>
        private void StopAfmScan()
        {
            rtDirector.AFM.ScanStop();
        }

        private void AbortNuDma()
        {
            rtDirector.NuDMA.Abort();
        }

        private void AbortForce()
        {
            rtDirector.Force.Abort();
        }
        #endregion

        #region PulseParams
        public partial class PulseParams : IEquatable<PulseParams>, ICloneable
        {
            /// <summary>
            /// Stores rate, width and duty cycle together. DutyCyclePrimacy records whether duty
            /// cycle or pulse width is the governing setting.
            /// </summary>
            public double PulseRate_kHz;
            public double PulseWidth_ns;
            public double DutyCycle_Percent;
            public bool DutyCyclePrimacy;

            /// <summary>
            /// PulseWidthPrimacy is the inverse view of DutyCyclePrimacy. XmlIgnore keeps
            /// serialization down to the single stored flag.
            /// </summary>
            [XmlIgnore]
            public bool PulseWidthPrimacy { get { return !DutyCyclePrimacy; } set { DutyCyclePrimacy = !value; } }

            public PulseParams() { }

            /// <summary>
            /// The copy constructor reads from obj without a null check, so a null argument throws.
            /// </summary>
            public PulseParams(PulseParams obj)
            {
                Copy(obj);
            }

            public object Clone()
            {
                return new PulseParams(this);
            }

            /// <summary>
            /// All four fields are compared with double.Equals, under which two NaN values count as
            /// equal. A null argument is never equal.
            /// </summary>
            public bool Equals(PulseParams obj)
            {
                if (null == obj)
                    return false;
                if (object.ReferenceEquals(this, obj))
                    return true;
                return PulseRate_kHz.Equals(obj.PulseRate_kHz) && PulseWidth_ns.Equals(obj.PulseWidth_ns) && DutyCycle_Percent.Equals(obj.DutyCycle_Percent) && DutyCyclePrimacy.Equals(obj.DutyCyclePrimacy);
            }

            /// <summary>
            /// Field hashes are folded with the FNV-1 offset basis and prime. unchecked lets the
            /// multiplications wrap around instead of throwing.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = (int)2166136261;
                    hash = (hash * 16777619) ^ PulseRate_kHz.GetHashCode();
                    hash = (hash * 16777619) ^ PulseWidth_ns.GetHashCode();
                    hash = (hash * 16777619) ^ DutyCycle_Percent.GetHashCode();
                    hash = (hash * 16777619) ^ DutyCyclePrimacy.GetHashCode();
                    return hash;
                }
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as PulseParams);
            }

            /// <summary>
            /// Each value is shown with at most two decimals, for example "100 kHz, 20 ns, 0.2 %".
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0:0.##} kHz, {1:0.##} ns, {2:0.##} %", PulseRate_kHz, PulseWidth_ns, DutyCycle_Percent);
            }

            /// <summary>
            /// All four fields are copied, so the clone and the original compare equal.
            /// </summary>
            public void Copy(PulseParams obj)
            {
                PulseRate_kHz = obj.PulseRate_kHz;
                PulseWidth_ns = obj.PulseWidth_ns;
                DutyCycle_Percent = obj.DutyCycle_Percent;
                DutyCyclePrimacy = obj.DutyCyclePrimacy;
            }

            /// <summary>
            /// Duty cycle in percent is width × rate × 1e-4. Example: 20 ns at 100 kHz gives 20 ×
            /// 1e-4 × 100 = 0.2 %, which is a 20 ns pulse within each 10 µs period.
            /// </summary>
            public static double CalcDutyCycle(double pulseRate_kHz, double pulseWidth_ns)
            {
                // [%] = [ns] * 1e-9 [s/ns] * [kHz] * 1e3 [Hz/kHz] * 100 [%]
                return pulseWidth_ns * 1e-4 * pulseRate_kHz;
            }
        }
        #endregion
    }
}
