/*
 * Simulates a laser entirely in memory: connection, warm-up and emission are boolean flags. A tune
 * only records when it would finish, at TuningSpeed cm-1 per second from the current wavelength,
 * and ASyncSetWaveLengthComplete then sleeps out that time. Pulse, duty cycle, M12 and bandwidth
 * settings are checked against fixed limits, partly narrowed by the base's config checks, and the
 * Virtual configuration can restrict emit modes and bandwidths. Sweeps step through their points
 * on a Stopwatch schedule, raising wavelength events and the static TriggerOut event at each
 * point. Asynchronous Tune and Sweep run the synchronous path on a thread-pool thread and report
 * through callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// A simulated laser (the default laser of a new IRLaser.config): it connects, warms up, emits, tunes over its
    /// configured stages at a finite speed and takes pulse, M12, DG, emit-mode and bandwidth settings within its limits,
    /// with no hardware behind it. Its stages sweep: a sweep runs through its points at the sweep rate, giving out a
    /// trigger pulse at each point.
    /// </summary>
    public class IRLaserCtrlVirtual : IRLaserCtrl, ILaserSweepable2
    {
        #region Configuration

        /// <summary>
        /// Both sets are empty by default, and an empty set means the built-in emit-mode list or
        /// the base's bandwidths are used.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "Virtual")]
        public class Configuration : LaserConfig
        {
            public Configuration() : base() { }

            [XmlArray("SupportedBandwidths"), XmlArrayItem("Bandwidth")]
            public HashSet<Bandwidth> SupportedBandwidths { get; set; } = new HashSet<Bandwidth>();

            [XmlArray("SupportedEmitModes"), XmlArrayItem("EmitMode")]
            public HashSet<EmitMode> SupportedEmitModes { get; set; } = new HashSet<EmitMode>();
        }

        #endregion

        /// <summary>Tuning speed of the simulated stages, cm-1 per second.</summary>
        public const double TuningSpeed = 10000.0;

        /// <summary>
        /// Fixed limits of the simulation; the pulse rate, width and duty limits still pass through
        /// the base's config checks, but the M12 limits do not.
        /// </summary>
        private const double MinPulseRate_kHz = 1.0, MaxPulseRate_kHz = 2000.0;
        private const double MinPulseWidth_ns = 20.0, MaxPulseWidth_ns = 500.0;
        private const double MinDutyCycle_percent = 0.0, MaxDutyCycle_percent = 20.0;
        private const int MinM12 = 0, MaxM12 = 100000;

        /// <summary>
        /// The flags form a chain of connected, warmed up and emitting: Disconnect clears all
        /// three, RunShutdown and IdleLaser clear the last two, and RunStartLaser needs the first
        /// two.
        /// </summary>
        private bool m_connected;
        private bool m_warmedUp;
        private bool m_emitting;
        private EmitMode m_emitMode = EmitMode.InternalPulse;
        /// <summary>
        /// Null until SetBandwidth changes it; until then GetBandwidth defers to the base.
        /// </summary>
        private Bandwidth? m_bandwidth;
        /// <summary>
        /// Time at which the current simulated tune ends; MinValue makes the first completion wait
        /// return at once.
        /// </summary>
        private DateTime m_tuneDone = DateTime.MinValue;

        public IRLaserCtrlVirtual() : base()
        {
            PulseRate = 100.0;
            PulseWidth = 100.0;
        }

        public override ConfigFileLaser.LaserType LaserType
        {
            get { return ConfigFileLaser.LaserType.VIRTUAL; }
        }

        /// <summary>
        /// Null when the loaded laser configuration is another type, which is why every reader
        /// checks for null.
        /// </summary>
        private Configuration Config { get { return m_fileLaserConfig.Laser as Configuration; } }

        /// <summary>The sweep trigger output: a pulse at each point of a sweep (wired to the controller's trigger input).</summary>
        public static event Action TriggerOut;

        /// <summary>The configured stages, each a sweepable stage.</summary>
        public override LaserStage[] ActiveLaserStages
        {
            // Each read builds new wrappers, numbering the stages from 1 in configured order.
            get { return base.ActiveLaserStages.Select((stage, i) => new LaserStageSweepable(stage, i + 1)).ToArray(); }
        }

        /// <summary>True while the simulated laser emits.</summary>
        public bool IsEmitting { get { return m_emitting; } }

        #region Connection

        protected override void RunConnect()
        {
            m_connected = true;
        }

        public override void Disconnect()
        {
            m_emitting = false;
            m_warmedUp = false;
            m_connected = false;
        }

        public override bool IsConnected()
        {
            return m_connected;
        }

        public override bool TestConnection()
        {
            return m_connected;
        }

        #endregion

        #region Startup / emission

        private void CheckConnected()
        {
            if (!m_connected)
                throw new Exception("Virtual laser is not connected.");
        }

        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            CheckConnected();
            // Cancellation is polled once, without waiting, and warm-up is instant.
            if (cxEvent != null && cxEvent.WaitOne(0))
                throw new OperationCanceledException("Virtual laser startup canceled.");
            m_warmedUp = true;
        }

        protected override void RunShutdown()
        {
            m_emitting = false;
            m_warmedUp = false;
        }

        protected override void RunStartLaser()
        {
            CheckConnected();
            if (!m_warmedUp)
                throw new Exception("Virtual laser has not been started up.");
            // Emission is refused while the base reports the laser idle.
            if (IsIdle)
                throw new Exception("Virtual laser is idle.");
            m_emitting = true;
        }

        protected override void RunStopLaser()
        {
            CheckConnected();
            m_emitting = false;
        }

        /// <summary>
        /// After the configured inactivity the simulated laser stops and cools down like a real one.
        /// </summary>
        protected override bool IdleLaser()
        {
            // Idling drops both emission and warm-up, so RunStartLaser throws until ActivateLaser
            // or RunStartup warms the laser again.
            m_emitting = false;
            m_warmedUp = false;
            return true;
        }

        protected override bool ActivateLaser()
        {
            CheckConnected();
            m_warmedUp = true;
            return true;
        }

        #endregion

        #region Tuning

        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            CheckConnected();
            // The connection check and validation come before the lock, so a rejected request
            // changes no state.
            if (!IsValidWavenumber(invCm))
                throw new ArgumentOutOfRangeException(nameof(invCm), invCm, string.Format("The wavenumber '{0} cm-1' is outside the laser range {1}.", invCm, m_fileLaserConfig.Laser.StagesToString()));

            lock (this)
            {
                // Tuning time is the distance from the current wavelength divided by TuningSpeed:
                // going from 1500 to 1700 cm-1 takes 200 / 10000 = 0.02 s. The time is computed
                // before the update event fires.
                m_tuneDone = DateTime.Now + TimeSpan.FromSeconds(Math.Abs(invCm - CurrentWavelength) / TuningSpeed);
                SetDGMode(dgMode);
                // SetM12 throws for values outside 0 to 100000, after m_tuneDone has already been
                // set.
                SetM12(m12);
                FireWavelengthUpdatedEvent(invCm);
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            CheckConnected();
            // A remaining wait longer than DefaultTimeout throws at once instead of sleeping; a
            // finished tune gives a negative wait and no sleep.
            var wait = m_tuneDone - DateTime.Now;
            if (wait > DefaultTimeout)
                throw new TimeoutException("Virtual laser did not finish tuning in time.");
            if (wait > TimeSpan.Zero)
                Thread.Sleep(wait);
        }

        #endregion

        #region Sweep

        /// <summary>
        /// Point spacing is free, so no fixed interval is reported.
        /// </summary>
        bool ILaserSweepable2.IsFixedInterval { get { return false; } }
        double ILaserSweepable2.FixedInterval { get { return 0; } }

        void ILaserSweepable2.Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            // Without a callback, the tune runs and waits on the calling thread. With one, it runs
            // on the thread pool, and the callback gets the wavelength reached and any exception.
            if (callback == null)
            {
                SetWavelength(wavenumber);
                return;
            }
            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                Exception err = null;
                try { SetWavelength(wavenumber); }
                catch (Exception ex) { err = ex; }
                callback(CurrentWavelength, err);
            }))
                throw new Exception("Insufficient system resources.");
        }

        /// <summary>
        /// Sweeps from the start through the points at sweepRate (cm-1/s), the wavenumber advancing with time; a trigger
        /// pulse is given out at each point. stageReadyCallback is asked before each repeat.
        /// </summary>
        void ILaserSweepable2.Sweep(double wavenumStart, double wavenumInterval, int numPoints, double sweepRate, int repeatCount, WaitHandle cxEvent, Func<double, ILaserStage, bool> stageReadyCallback, Action<Exception> completeCallback)
        {
            // A repeatCount of zero or less means endless sweeps, which this laser refuses before
            // anything else is checked.
            if (repeatCount <= 0)
                throw new NotImplementedException("Laser module does not support infinite number of sweeps.");
            if (completeCallback != null)
            {
                // With a completion callback, the method reruns itself synchronously on a pool
                // thread. Every check below and any sweep failure therefore reach
                // completeCallback, and a cancelled or declined sweep reports null.
                if (!ThreadPool.QueueUserWorkItem(_ =>
                {
                    Exception err = null;
                    try { ((ILaserSweepable2)this).Sweep(wavenumStart, wavenumInterval, numPoints, sweepRate, repeatCount, cxEvent, stageReadyCallback, null); }
                    catch (Exception ex) { err = ex; }
                    completeCallback(err);
                }))
                    throw new Exception("Insufficient system resources.");
                return;
            }
            CheckConnected();
            if (sweepRate <= 0)
                throw new ArgumentOutOfRangeException(nameof(sweepRate), sweepRate, "Sweep rate must be > 0.");
            // Both ends are validated: a start of 1000, an interval of 2 and 51 points give an end
            // of 1000 + 50 * 2 = 1100. A negative interval sweeps downward.
            double wavenumEnd = wavenumStart + (numPoints - 1) * wavenumInterval;
            if (!IsValidWavenumber(wavenumStart) || !IsValidWavenumber(wavenumEnd))
                throw new ArgumentOutOfRangeException(nameof(wavenumStart), wavenumStart, string.Format("The sweep {0} to {1} cm-1 is outside the laser range {2}.", wavenumStart, wavenumEnd, m_fileLaserConfig.Laser.StagesToString()));
            // Without a cancel event, a new unsignalled one is used, so the WaitOne below acts as
            // a plain timed wait.
            cxEvent = cxEvent ?? new ManualResetEvent(false);
            for (int repeat = 0; repeat < repeatCount; ++repeat)
            {
                SetWavelength(wavenumStart);
                // stageReadyCallback gets the start and the stage containing it, or null if no
                // stage does; returning false ends the whole sweep without an error.
                if (stageReadyCallback != null && !stageReadyCallback(wavenumStart, ActiveLaserStages.FirstOrDefault(s => s.Contains(wavenumStart))))
                    return;
                // The clock restarts for each repeat, so every repeat runs from the start on its
                // own schedule.
                var clock = System.Diagnostics.Stopwatch.StartNew();
                for (int i = 0; i < numPoints; ++i)
                {
                    // Point i is due i * |interval| / sweepRate seconds after the repeat starts,
                    // less the time already spent; an interval of 2 cm-1 at 100 cm-1/s puts point
                    // 5 at 0.1 s. A late point gets a zero wait, which still polls for
                    // cancellation.
                    var wait = TimeSpan.FromSeconds(i * Math.Abs(wavenumInterval) / sweepRate) - clock.Elapsed;
                    if (cxEvent.WaitOne(wait > TimeSpan.Zero ? wait : TimeSpan.Zero))
                        return;
                    // Point 0 raises no wavelength event because the start was just set, but every
                    // point, point 0 included, gives one TriggerOut pulse.
                    if (i > 0)
                        FireWavelengthUpdatedEvent(wavenumStart + i * wavenumInterval);
                    TriggerOut?.Invoke();
                }
            }
        }

        #endregion

        #region Parameters

        protected override bool SupportsPulseRate { get { return true; } }
        protected override bool SupportsPulseWidth { get { return true; } }
        protected override bool SupportsDutyCycle { get { return true; } }
        protected override bool SupportsM12 { get { return true; } }
        protected override bool SupportsDGMode { get { return true; } }
        public override bool SupportsEmitMode { get { return true; } }

        /// <summary>
        /// Bounds are inclusive, and the value is returned unchanged so callers can assign through
        /// the call.
        /// </summary>
        private static double CheckLimits(string name, double value, double min, double max)
        {
            if (value < min || value > max)
                throw new ArgumentOutOfRangeException(name, value, string.Format("{0} must be within [{1}, {2}].", name, min, max));
            return value;
        }

        protected override void GetLimitsPulseRate(out double minkHz, out double maxkHz)
        {
            minkHz = MinPulseRate_kHz;
            maxkHz = MaxPulseRate_kHz;
            CheckConfigPulseRateLimits(ref minkHz, ref maxkHz);
        }

        protected override void GetLimitsPulseWidth(out double minNanoSec, out double maxNanoSec)
        {
            minNanoSec = MinPulseWidth_ns;
            maxNanoSec = MaxPulseWidth_ns;
            CheckConfigPulseWidthLimits(ref minNanoSec, ref maxNanoSec);
        }

        protected override void GetLimitsDutyCycle(out double minPercent, out double maxPercent)
        {
            minPercent = MinDutyCycle_percent;
            maxPercent = MaxDutyCycle_percent;
            CheckConfigDutyCycleLimits(ref minPercent, ref maxPercent);
        }

        /// <summary>
        /// The M12 limits are fixed, and no config check narrows them.
        /// </summary>
        protected override void GetLimitsM12(out int minM12, out int maxM12)
        {
            minM12 = MinM12;
            maxM12 = MaxM12;
        }

        protected override void SetPulseRate(double kHz)
        {
            double min, max;
            GetLimitsPulseRate(out min, out max);
            PulseRate = CheckLimits("Pulse rate (kHz)", kHz, min, max);
        }

        protected override void SetPulseWidth(double widthNanoSec)
        {
            double min, max;
            GetLimitsPulseWidth(out min, out max);
            PulseWidth = CheckLimits("Pulse width (ns)", widthNanoSec, min, max);
        }

        /// <summary>The duty cycle follows from rate and width; setting it sets the width.</summary>
        protected override double GetDutyCycle()
        {
            // A rate of 100 kHz and a width of 100 ns give 100 * 1e-4 * 100 = 1 %.
            return new PulseParams(PulseRate, PulseWidth).DutyCycle_percent;
        }

        protected override void SetDutyCycle(double percent)
        {
            double min, max;
            GetLimitsDutyCycle(out min, out max);
            // The rate is kept and the width is solved: 2 % at 100 kHz gives 2 * 1e4 / 100 = 200
            // ns. SetPulseWidth then checks that width against its own limits, so a duty cycle
            // within limits can still fail there.
            var p = new PulseParams(PulseRate, PulseWidth) { DutyCycle_percent = CheckLimits("Duty cycle (%)", percent, min, max) };
            SetPulseWidth(p.Width_ns);
        }

        protected override void SetM12(int m12)
        {
            // The int goes through the double check and back, which is exact over this range.
            localM12 = (int)CheckLimits("M12", m12, MinM12, MaxM12);
        }

        public override IEnumerable<EmitMode> SupportedEmitModes
        {
            // Without configured modes, all five listed modes are offered; a non-empty configured
            // set replaces them.
            get { return Config != null && Config.SupportedEmitModes != null && Config.SupportedEmitModes.Count > 0 ? Config.SupportedEmitModes.ToArray() : new[] { EmitMode.InternalPulse, EmitMode.ExternalTrig, EmitMode.ExternalPulse, EmitMode.CW, EmitMode.OPO }; }
        }

        public override EmitMode GetEmitMode()
        {
            return m_emitMode;
        }

        public override void SetEmitMode(EmitMode emitMode)
        {
            // Any supported mode is accepted and only stored; nothing else changes with it.
            if (!SupportedEmitModes.Contains(emitMode))
                throw new ArgumentOutOfRangeException(nameof(emitMode), emitMode, "Emit mode not supported.");
            m_emitMode = emitMode;
        }

        public override bool IsCW { get { return m_emitMode == EmitMode.CW; } }

        public override IEnumerable<Bandwidth> SupportedBandwidths
        {
            get
            {
                var config = Config;
                if (config != null && config.SupportedBandwidths != null && config.SupportedBandwidths.Count > 0)
                    return config.SupportedBandwidths.OrderBy(bw => bw).ToArray();
                return base.SupportedBandwidths;
            }
        }

        public override Bandwidth GetBandwidth()
        {
            return m_bandwidth ?? base.GetBandwidth();
        }

        public override void SetBandwidth(Bandwidth bandwidth)
        {
            if (!SupportedBandwidths.Contains(bandwidth))
                throw new ArgumentOutOfRangeException(nameof(bandwidth), bandwidth, "Bandwidth not supported by the laser.");
            // The event fires only on a real change, so setting the current bandwidth again does
            // nothing.
            if (GetBandwidth() != bandwidth)
            {
                m_bandwidth = bandwidth;
                FireBandwidthChangedEvent();
            }
        }

        #endregion
    }
}
