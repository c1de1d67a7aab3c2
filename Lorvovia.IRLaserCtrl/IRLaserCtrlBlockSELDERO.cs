/*
 * Drives a SELDERO laser through a proxy, adding step tuning and programmed fast sweeps to the
 * IXROTOR15 base controller. AlarmExtensions sorts controller alarm codes into severity groups,
 * and the sweep retry loop uses them to decide whether the alarms after a SweepTune call count as
 * a failure. While connected, the configured laser stages are checked against the factory tuner
 * ranges, tagged with a tuner number and cached in activeQcls. BuildSweep then cuts a list of
 * wavenumber points into one segment per stage. Tune and Sweep run synchronously when given no
 * completion callback; with one, they rerun themselves on a thread-pool thread and report through
 * it. A cancel wait handle is watched alongside the work, and signalling it calls StopLasers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using Block.SELDERO;
using Block.SELDERO.Controller;

namespace Lorvovia.IRLaserCtrl
{
    public static class AlarmExtensions
    {
        /// <summary>
        /// Severity buckets, most severe first, returned by GetAlarmGroup and tested by the Is*
        /// helpers below.
        /// </summary>
        public enum AlarmGroup
        {
            Critical,
            Error,
            Warning,
            Information,
        }

        /// <summary>
        /// Maps an alarm code to its group with a switch. Codes with no case fall to the final
        /// return and are treated as Critical.
        /// </summary>
        public static AlarmGroup GetAlarmGroup(this AlarmType alarm)
        {
            switch (alarm)
            {
                case AlarmType.kDGErrorAlarm:
                case AlarmType.kJumpErrorAlarm:
                case AlarmType.kPRStepErrorAlarm:
                case AlarmType.kPumpStepErrorAlarm:
                case AlarmType.kLaserTemp:
                case AlarmType.kLaserSHG:
                case AlarmType.kPumpTemp:
                case AlarmType.kPumpWLock:
                case AlarmType.kPumpSHG:
                case AlarmType.kCommandFIFOOverflow:
                case AlarmType.kSourceOnError:
                case AlarmType.kESRInterlock:
                    return AlarmGroup.Critical;

                case AlarmType.kLaserDown:
                case AlarmType.kErrorIOError:
                case AlarmType.kErrorNVMemory:
                    return AlarmGroup.Error;

                case AlarmType.kUnableToCalibrate:
                case AlarmType.kMirrorPos:
                case AlarmType.kAigleHelperPower:
                    return AlarmGroup.Warning;

                case AlarmType.kExternalInterlock:
                    return AlarmGroup.Information;
            }

            // Unlisted codes count as Critical, so Sweep treats an unknown alarm as a failure and
            // retries.
            return AlarmGroup.Critical;
        }

        /// <summary>
        /// True for Critical codes, including every code not named in GetAlarmGroup.
        /// </summary>
        public static bool IsCritical(this AlarmType alarm)
        {
            return alarm.GetAlarmGroup() == AlarmGroup.Critical;
        }

        public static bool IsError(this AlarmType alarm)
        {
            return alarm.GetAlarmGroup() == AlarmGroup.Error;
        }

        public static bool IsWarning(this AlarmType alarm)
        {
            return alarm.GetAlarmGroup() == AlarmGroup.Warning;
        }

        public static bool IsInformation(this AlarmType alarm)
        {
            return alarm.GetAlarmGroup() == AlarmGroup.Information;
        }
    }

    public class IRLaserCtrlBlockSELDERO : IRLaserCtrlBlockIXROTOR15, ILaserSweepable2
    {
        /// <summary>
        /// Hides the base Config with this class's own Configuration type. The as-cast yields null
        /// when the loaded configuration object is of another type.
        /// </summary>
        protected new Configuration Config { get { return base.Config as Configuration; } }
        /// <summary>
        /// Validated, tuner-tagged stages. ActiveLaserStages fills this on its first read while
        /// connected and returns the same array on later reads.
        /// </summary>
        private LaserStageSweepable[] activeQcls;

        [XmlType(TypeName = "BlockSELDERO")]
        public class Configuration : IRLaserCtrlBlockIXROTOR15.Configuration
        {
            /// <summary>
            /// Kept as text so that a missing or blank XML element reads as an offset of 0 rather
            /// than failing deserialization.
            /// </summary>
            [XmlElement("SweepStartOffset")]
            public string strSweepStartOffset;

            /// <summary>
            /// Blank or null text gives 0. Any other text goes through double.Parse with the
            /// current culture and throws FormatException if it is malformed. performSweep adds
            /// this to a segment's start along the sweep direction.
            /// </summary>
            [XmlIgnore]
            public double SweepStartOffset
            {
                get
                {
                    if( !string.IsNullOrWhiteSpace(this.strSweepStartOffset) )
                        return double.Parse(this.strSweepStartOffset);
                    else
                        return 0;
                }
            }

            [XmlElement("SweepEndOffset")]
            public string strSweepEndOffset;

            /// <summary>
            /// Same parsing rule as SweepStartOffset. performSweep adds this to the segment end
            /// along the sweep direction.
            /// </summary>
            [XmlIgnore]
            public double SweepEndOffset
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(this.strSweepEndOffset))
                        return double.Parse(this.strSweepEndOffset);
                    else
                        return 0;
                }

            }
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get
            {
                return ConfigFileLaser.LaserType.BLOCK_SELDERO;
            }
        }

        public IRLaserCtrlBlockSELDERO()
            : base()
        {
        }

        /// <summary>
        /// Builds one range per factory tuner, takes the envelope from the lowest to the highest
        /// bound, and requires both ends of each configured stage to fall inside it. Each accepted
        /// stage gets the number of the first tuner whose range holds its Min. For example, tuners
        /// [1000,1200] and [1150,1400] give the envelope [1000,1400], and stage [1180,1300] gets
        /// the first tuner's number. Any failure is rethrown wrapped as a configuration load error:
        /// no settings, no tuners (Min() on an empty sequence), a stage out of range, or no tuner
        /// containing a stage's Min.
        /// </summary>
        private LaserStageSweepable[] QueryLaserStages()
        {
            try
            {
                var activeStages = new List<LaserStageSweepable>();

                if (this.factorySettings == null)
                {
                    throw new Exception("Native laser settings were not found.");
                }
                var factoryTuners = new List<LaserStageSweepable>();
                foreach (var kvp in this.factorySettings.Tuners)
                {
                    var stageNum = (int)kvp.Key;
                    var settings = kvp.Value;
                    // The factory bounds are reordered with Min/Max so a tuner works whichever way
                    // round its lower and upper bounds are stored.
                    var a = settings.LaserWaveNumberRanges.lowerBound;
                    var b = settings.LaserWaveNumberRanges.upperBound;
                    factoryTuners.Add(new LaserStageSweepable(new LaserStage(Math.Min(a, b), Math.Max(a, b), 0), stageNum));
                }
                var min = factoryTuners.Select(obj => Math.Min(obj.Min, obj.Max)).Min();
                var max = factoryTuners.Select(obj => Math.Max(obj.Min, obj.Max)).Max();
                var factoryActiveRange = new Range(min, max);
                foreach (var stage in base.ActiveLaserStages)
                {
                    // The check uses only the overall envelope, and the tuner lookup uses only
                    // stage.Min. So a stage may span several tuners or a gap between them.
                    if (factoryActiveRange.Contains(stage.Min) && factoryActiveRange.Contains(stage.Max))
                        activeStages.Add(new LaserStageSweepable(stage, factoryTuners.First(obj => obj.Contains(stage.Min)).StageNum));
                    else
                        throw new Exception(string.Format("Laser range unsupported by hardware.  [{0:0.}, {1:0.}] cm-1", Math.Ceiling(factoryActiveRange.Min), Math.Floor(factoryActiveRange.Max)));
                }
                return activeStages.ToArray();
            }
            catch (Exception E)
            {
                // The original failure is kept as the inner exception.
                throw new Exception("Error loading SELDERO laser configuration.", E);
            }
        }

        /// <summary>
        /// Computes each point as fSweepStart + fInterval*i, assigns it to the first active stage
        /// whose range holds it, and opens a new segment whenever that stage changes. Points
        /// outside every stage are skipped. Example: start 1000, interval 0.5, 5 points, stages
        /// A[900,1001] and B[1001.5,1200] give the segments A 1000→1001 and B 1001.5→1002. A
        /// negative interval gives segments with wnStart above wnEnd.
        /// </summary>
        private QCLSweep[] BuildSweep(double fSweepStart, double fInterval, int numPoints)
        {
            var sweeps = new List<QCLSweep>();

            // The stages are read once. When disconnected, ActiveLaserStages builds new objects on
            // every read, so a single snapshot keeps the reference comparison below consistent.
            var stages = this.ActiveLaserStages;
            LaserStage prevStage = null;
            QCLSweep currSweep = null;
            for (var i = 0; i < numPoints; i++)
            {
                // Rounding to one decimal keeps the range tests and segment ends at
                // tenth-wavenumber values instead of raw products of the interval.
                double wavenumber = Math.Round(fSweepStart + fInterval * i, 1);
                var validStages = stages.Where(s => (s.Min <= wavenumber) && (s.Max >= wavenumber)).ToArray();
                // A point that fits no stage is dropped. If the following points fall back into
                // the same stage, prevStage has not changed, so the current segment simply extends
                // across the gap.
                if (validStages == null || validStages.Length <= 0) continue;

                var currStage = validStages.First();
                // Compares object references, not ranges.
                if (currStage != prevStage)
                {
                    prevStage = currStage;
                    // Index is the tuner number for tagged stages and 0 otherwise. Convert.ToByte
                    // throws OverflowException for values above 255.
                    currSweep = new QCLSweep
                    {
                        Stage = currStage,
                        wnStart = Convert.ToSingle(wavenumber),
                        Index = Convert.ToByte(currStage is LaserStageSweepable ? ((LaserStageSweepable)currStage).StageNum : 0),
                    };
                    sweeps.Add(currSweep);
                }
                // Updated on every point, so it ends as the last point assigned to this segment.
                currSweep.wnEnd = (float)wavenumber;
            }
            return sweeps.ToArray();
        }

        /// <summary>
        /// One contiguous run of points on a single stage. Index carries the tuner number; wnStart
        /// and wnEnd are the first and last points, in sweep order.
        /// </summary>
        private class QCLSweep
        {
            public LaserStage Stage;
            public byte Index;
            public float wnStart;
            public float wnEnd;
        }

        /// <summary>
        /// When connected, returns the validated stages from QueryLaserStages, cached after the
        /// first read. When not connected, returns the base stages, unvalidated, numbered 1..n by
        /// position and rebuilt on every read.
        /// </summary>
        public override LaserStage[] ActiveLaserStages
        {
            get
            {
                if (IsConnected())
                {
                    if (this.activeQcls == null)
                    {
                        activeQcls = this.QueryLaserStages();
                    }
                    return this.activeQcls;
                }
                else
                {
                    return base.ActiveLaserStages.Select((stage, i) => new LaserStageSweepable(stage, i + 1)).ToArray();
                }
            }
        }

        #region ILaserSweepable2 Members

        /// <summary>
        /// Together with FixedInterval, this tells callers that Sweep accepts only a 0.5 cm-1 step,
        /// which Sweep checks on entry.
        /// </summary>
        bool ILaserSweepable2.IsFixedInterval
        {
            get { return true; }
        }

        double ILaserSweepable2.FixedInterval
        {
            get { return 0.5; }
        }

        /// <summary>
        /// With no callback, tunes synchronously: a pool-thread watcher calls StopLasers if cxEvent
        /// fires before localComplete is set, while this thread clears the alarms and issues
        /// MoveTune until no alarms remain or three attempts have run. With a callback, the
        /// synchronous form runs on a pool thread, and the callback always receives the resulting
        /// CurrentWavelength and any exception.
        /// </summary>
        void ILaserSweepable2.Tune(double wavenumber, System.Threading.WaitHandle cxEvent, Action<double, Exception> callback)
        {
            if (callback == null)
            {
                // The watcher sets this when it exits, and the finally block waits on it so Tune
                // does not return while the watcher can still call StopLasers.
                var bkThreadHalt = new System.Threading.ManualResetEvent(false);
                var localComplete = new System.Threading.ManualResetEvent(false);
                Exception bkThreadEx = null;
                // QueueUserWorkItem returning false means no watcher will ever set bkThreadHalt,
                // so it is set here before throwing.
                if (!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        // Index 0 means the caller cancelled, so the lasers are stopped; index 1
                        // means Tune finished first.
                        switch (System.Threading.WaitHandle.WaitAny(new[] { cxEvent, localComplete }))
                        {
                            case 0:
                                this.proxy.StopLasers();
                                break;
                            case 1:
                                break;
                            default:
                                throw new Exception("logic error.");
                        }
                    }
                    catch (Exception E)
                    {
                        bkThreadEx = E;
                    }
                    finally
                    {
                        bkThreadHalt.Set();
                    }
                }))
                {
                    bkThreadHalt.Set();
                    throw new Exception("Insufficient system resources.");
                }
                try
                {
                    // The value returned by GetHardwareWavenumber is stored in m_lastWavenumber
                    // and reused on every MoveTune attempt below.
                    this.m_lastWavenumber = GetHardwareWavenumber(wavenumber);
                    // Trace: alarms after the first attempt leave 2, after the second 1, after the
                    // third 0, which breaks. So MoveTune runs at most 3 times, and any alarms
                    // still present are passed on to TryAlarms.
                    int retryTimeout = 3;
                    while (true)
                    {
                        // Cancelling between attempts returns without raising the wavelength
                        // event; the finally block still releases the watcher.
                        if (cxEvent.WaitOne(0)) return;
                        LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                        this.proxy.ClearAlarms(null);
                        // MoveTune is wrapped in TrapFPGAErrorAndRetry with a 20-second span.
                        TrapFPGAErrorAndRetry(delegate
                        {
                            LogMethod("Proxy.MoveTune", this.m_lastWavenumber);
                            LogResult(proxy.MoveTune(this.m_lastWavenumber, LaserOnOffTransitionType.kDG));
                        }, null, TimeSpan.FromSeconds(20));

                        LogMethod("Proxy.GetAlarms");
                        var alarms = proxy.GetAlarms();
                        LogResult((alarms == null) || (alarms.Count < 1) ? "<none>" : string.Join(", ", alarms));
                        if (alarms == null || alarms.Count <= 0)
                            break;
                        else
                            if (--retryTimeout <= 0)
                                break;
                    }
                    // Set before TryAlarms so the watcher ends and a late cancel no longer
                    // triggers StopLasers after tuning is done.
                    localComplete.Set();
                    this.TryAlarms();
                    FireWavelengthUpdatedEvent(wavenumber);
                }
                finally
                {
                    // Set again here to cover the early return and exception paths. The watcher
                    // then has 5 seconds to exit before a TimeoutException is thrown.
                    localComplete.Set();
                    if (!bkThreadHalt.WaitOne(TimeSpan.FromSeconds(5))) throw new TimeoutException();
                }
            }
            else
            {
                if (!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception cbEx = null;
                    // Read first so the callback still gets a wavelength when Tune throws.
                    var cbWavelength = this.CurrentWavelength;
                    try
                    {
                        ((ILaserSweepable2)this).Tune(wavenumber, cxEvent, null);
                        cbWavelength = this.CurrentWavelength;
                    }
                    catch (Exception E)
                    {
                        cbEx = E;
                    }
                    finally
                    {
                        callback(cbWavelength, cbEx);
                    }
                })) throw new Exception("Insufficient system resources.");
            }
        }

        /// <summary>
        /// Rejects any step other than 0.5 and any repeatCount below 1. Without completeCallback,
        /// it runs under lock(this) on a dedicated highest-priority thread while the caller waits
        /// for it or for cxEvent. A single segment is one SweepTune with the hardware repeat count.
        /// Several segments are looped in software, one pass each, repeatCount times. With
        /// completeCallback, the synchronous form runs on a pool thread, and the callback receives
        /// null or the exception.
        /// </summary>
        void ILaserSweepable2.Sweep(double wavenumStart, double wavenumInterval, int numPoints, double sweepRate, int repeatCount, System.Threading.WaitHandle cxEvent, Func<double, ILaserStage, bool> stageReadyCallback, Action<Exception> completeCallback)
        {
            // An exact equality test, so a computed step such as 0.49999 is rejected.
            if (!wavenumInterval.Equals(0.5))
            {
                throw new Exception("The IR source selected can only perform fast-sweeps with a step size of 0.5 cm-1.");
            }
            if (repeatCount <= 0)
            {
                throw new NotImplementedException("Laser module does not support infinite programmed sweeps.");
            }

            if (completeCallback == null)
            {
                // Works on a copy because the multi-segment path reuses the same QCLSweep objects
                // on every repeat. Without the copy, the offsets would accumulate once per pass.
                Action<QCLSweep, uint> performSweep = delegate(QCLSweep sweep, uint repeat)
                {
                    // Applies the offsets along the sweep direction. Example: start offset -2 and
                    // end offset 3 turn 1000→1100 into 998→1103, and turn 1100→1000 (sign -1) into
                    // 1102→997.
                    var sign = sweep.wnStart < sweep.wnEnd ? 1 : -1;
                    sweep = new QCLSweep()
                    {
                        Index = sweep.Index,
                        Stage = sweep.Stage,
                        wnStart = sweep.wnStart,
                        wnEnd = sweep.wnEnd,
                    };
                    sweep.wnStart += Convert.ToSingle(sign * this.Config.SweepStartOffset);
                    sweep.wnEnd += Convert.ToSingle(sign * this.Config.SweepEndOffset);
                    // Scales sweepRate by 0.001 for the per-millisecond rate passed to SweepTune,
                    // so 100 becomes 0.1.
                    var sweepRate_wnPerMsec = sweepRate * 0.001;
                    // Alarm failures and exceptions share this counter. The post-decrement test
                    // passes at 3, 2 and 1 and fails at 0, so SweepTune runs at most 4 times.
                    var retries = 3;
                    while (true)
                    {
                        try
                        {
                            TrapFPGAErrorAndRetry(delegate
                            {
                                LogMethod("Proxy.SweepTune", sweep.wnStart, sweep.wnEnd, sweepRate_wnPerMsec, repeat);
                                this.proxy.SweepTune(sweep.wnStart, sweep.wnEnd, sweepRate_wnPerMsec, repeat);
                            }, null, TimeSpan.FromSeconds(20));

                            LogMethod("Proxy.GetAlarms");
                            var alarms = proxy.GetAlarms();
                            LogResult((alarms == null) || (alarms.Count < 1) ? "<none>" : string.Join(", ", alarms));

                            // Only Critical or Error alarms count as failure; Warning and
                            // Information alarms let the sweep stand.
                            if (alarms == null || alarms.Count(alarm => alarm.IsCritical() || alarm.IsError()) <= 0)
                            {
                                break;
                            }

                            if (retries-- <= 0)
                            {
                                throw new Exception(string.Format("SELDERO has the following alarms:\n{0}", string.Join("\n  ", alarms)));
                            }

                            LogLine(string.Format("SELDERO has the following alarms:\n{0}", string.Join("\n ", alarms)));
                            LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                            this.proxy.ClearAlarms(null);
                            LogLine("Retrying...");
                            // A 200 ms pause before retrying, cut short if cxEvent is signalled.
                            cxEvent.WaitOne(TimeSpan.FromMilliseconds(200));
                        }
                        catch (Exception sweepEx)
                        {
                            LogLine(sweepEx);

                            // An exception after cancellation ends the loop quietly instead of
                            // retrying.
                            if (cxEvent.WaitOne(0))
                            {
                                break;
                            }

                            if (retries-- <= 0)
                            {
                                LogLine("Out of retry attempts: rethrowing exception.");
                                throw sweepEx;
                            }

                            LogLine("Retrying...");
                            cxEvent.WaitOne(TimeSpan.FromMilliseconds(200));
                        }
                    }
                };

                Exception sweepErr = null;
                // Stops the running sweep from the waiting thread. A failure is rethrown wrapped,
                // with the original as inner exception.
                System.Action stopSweep = delegate
                {
                    try
                    {
                        LogMethod("Proxy.StopLasers");
                        proxy.StopLasers();
                    }
                    catch (Exception E)
                    {
                        throw new Exception("Error canceling existing sweep.", E);
                    }
                };

                // An empty result means no point fell inside any active stage.
                var sweeps = this.BuildSweep(wavenumStart, wavenumInterval, numPoints);
                if( !sweeps.Any() ) throw new Exception("No valid sweep range found.");

                // Serializes synchronous sweeps on this instance; the asynchronous path reaches
                // this lock through its own recursive call.
                lock (this)
                {
                    // One segment lets the controller do the repeats itself. stageReadyCallback is
                    // asked once, before the thread starts, and returning false skips the sweep
                    // without error.
                    if (sweeps.Count() == 1)
                    {
                        var sweep = sweeps[0];

                        if (stageReadyCallback != null && !stageReadyCallback(sweep.wnStart, sweep.Stage)) return;
                        if (cxEvent.WaitOne(0)) return;

                        var sweepComplete = new System.Threading.ManualResetEvent(false);
                        var thread = new System.Threading.Thread(_ =>
                        {
                            try
                            {
                                LogMethod("Proxy.GetAlarms");
                                var alarms = proxy.GetAlarms();
                                LogResult((alarms == null) || (alarms.Count < 1) ? "<none>" : string.Join(", ", alarms));
                                // Pending alarms are cleared and TryAlarms is called before
                                // sweeping, so older alarms are not read as failures of this
                                // sweep.
                                if (alarms != null && alarms.Any())
                                {
                                    LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                                    this.proxy.ClearAlarms(null);
                                    this.TryAlarms();
                                }

                                performSweep(sweep, Convert.ToUInt32(repeatCount));
                            }
                            catch (Exception ex)
                            {
                                // An exception is dropped only when the caller has cancelled and
                                // its message contains "User Aborted". Any other exception is kept
                                // and rethrown on the calling thread.
                                if ((!cxEvent.WaitOne(0)) || (!ex.Message.Contains("User Aborted")))
                                    sweepErr = ex;
                            }
                            finally
                            {
                                sweepComplete.Set();
                            }
                        })
                        {
                            Name = "Block QCL Sweep",
                            Priority = System.Threading.ThreadPriority.Highest,
                        };
                        thread.Start();

                        // Index 0 means the sweep thread finished; index 1 means the caller
                        // cancelled.
                        var idx = System.Threading.WaitHandle.WaitAny(new[] { (System.Threading.WaitHandle)sweepComplete, cxEvent });
                        if (idx != 0)
                        {
                            if (idx == 1)
                            {
                                // On cancel, the lasers are stopped, then the caller waits with no
                                // time limit for the thread's finally block.
                                stopSweep();
                                sweepComplete.WaitOne();
                            }
                            else
                            {
                                throw new System.Exception("Wrong number of wait handles.");
                            }
                        }
                        // If the thread has not ended within 1 s of signalling completion, it is
                        // aborted and the caller pauses 0.5 s.
                        if (!thread.Join(TimeSpan.FromSeconds(1)))
                        {
                            thread.Abort();
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.5));
                        }
                        // A failure recorded on the sweep thread surfaces on the caller's thread.
                        if (sweepErr != null)
                        {
                            throw sweepErr;
                        }
                    }
                    else
                    {
                        // Several segments: repeats are done in software. Example: segments A and
                        // B with repeatCount 3 give six one-pass SweepTune calls in the order A,
                        // B, A, B, A, B.
                        var sweepComplete = new System.Threading.ManualResetEvent(false);
                        var thread = new System.Threading.Thread(_ =>
                        {
                            try
                            {
                                LogMethod("Proxy.GetAlarms");
                                var alarms = proxy.GetAlarms();
                                LogResult((alarms == null) || (alarms.Count < 1) ? "<none>" : string.Join(", ", alarms));
                                if (alarms != null && alarms.Any())
                                {
                                    LogMethod("Proxy.ClearAlarms", "Proxy.kAllAlarms");
                                    this.proxy.ClearAlarms(null);
                                    this.TryAlarms();
                                }

                                for (int i = 0; i < repeatCount; i++)
                                {
                                    foreach (var sweep in sweeps)
                                    {
                                        // stageReadyCallback is asked before every segment of
                                        // every repeat. A false answer or a cancel returns from
                                        // the thread, which ends the sweep with no error.
                                        if (stageReadyCallback != null && !stageReadyCallback(sweep.wnStart, sweep.Stage)) return;
                                        if (cxEvent.WaitOne(0)) return;

                                        performSweep(sweep, 1);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                if ((!cxEvent.WaitOne(0)) || (!ex.Message.Contains("User Aborted")))
                                    sweepErr = ex;
                            }
                            finally
                            {
                                sweepComplete.Set();
                            }
                        })
                        {
                            Name = "Block QCL Sweep",
                            Priority = System.Threading.ThreadPriority.Highest,
                        };
                        thread.Start();
                        var idx = System.Threading.WaitHandle.WaitAny(new[] { (System.Threading.WaitHandle)sweepComplete, cxEvent });
                        if (idx != 0)
                        {
                            if (idx == 1)
                            {
                                stopSweep();
                                sweepComplete.WaitOne();
                            }
                            else
                            {
                                throw new System.Exception("Wrong number of wait handles.");
                            }
                        }
                        if (!thread.Join(TimeSpan.FromSeconds(1)))
                        {
                            thread.Abort();
                            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(0.5));
                        }
                        if (sweepErr != null)
                        {
                            throw sweepErr;
                        }
                    }
                }
            }
            else
            {
                // Queues the synchronous form on a pool thread. completeCallback always runs and
                // gets null on success.
                if (!System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception sweepExc = null;
                    try
                    {
                        ((ILaserSweepable2)this).Sweep(wavenumStart, wavenumInterval, numPoints, sweepRate, repeatCount, cxEvent, stageReadyCallback, null);
                    }
                    catch (Exception ex)
                    {
                        sweepExc = ex;
                    }
                    finally
                    {
                        completeCallback(sweepExc);
                    }
                })) throw new Exception("Insufficient system resources.");
            }
        }

        #endregion
    }
}
