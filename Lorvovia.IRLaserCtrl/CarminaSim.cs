/*
 * Stands in for the laser communicator so higher layers can run without hardware. Getters return
 * fields held in this object. Setters either write those fields at once or pass the write to
 * SimulateActionAsync, which marks the device busy, sleeps on a new thread and then applies the
 * change. Callers therefore see a new wavenumber, bandwidth, emit mode or shutter state only after
 * a delay, and IsBusy reports true in the meantime. Connection is a plain flag, warm-up is timed
 * from leaving standby, and a sweep only holds the busy flag for a time computed from the
 * configured range and rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Lorvovia.Logger;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Carmina simulation
    /// </summary>
    /// <remarks>
    /// For use in debugging and testing of the Carmina interface layer and higher layers, but without utilizaing
    /// the actual hardware.
    /// </remarks>
    public class CarminaSim : CarminaCommunicator
    {
        OutputUnit m_outputUnit = OutputUnit.WaveNumber;
        bool m_isShutterOpen = false;
        /// <summary>
        /// Marked volatile because the worker thread started by SimulateActionAsync clears it,
        /// while IsBusy reads it on the caller's thread.
        /// </summary>
        volatile bool m_isBusy = false;
        bool m_isStandingBy = true;
        bool m_isConnected = false;
        /// <summary>
        /// Stays at DateTime.MinValue until SetStandbyState(false) is first called, so
        /// GetWarmupTime reports zero remaining before then.
        /// </summary>
        DateTime m_warmupStartTime;
        /// <summary>
        /// Total warm-up that GetWarmupTime counts down from after standby is left.
        /// </summary>
        TimeSpan m_warmupDuration = TimeSpan.FromMinutes(1.0);
        /// <summary>
        /// The four sweep fields below are written only by ConfigureSweep and read by
        /// GetSweepParameters; StartSweep uses start, end and rate, and the interval is only
        /// stored.
        /// </summary>
        int m_sweepStartInWN;
        int m_sweepEndInWN;
        int m_sweepRateInWNPerSec;
        int m_sweepIntervalInWN;

        /// <summary>
        /// initalize a new instance of the <see cref="CarminaSim"/> class.
        /// </summary>
        /// <param name="logger">logging control.</param>
        public CarminaSim(Logger.Logger logger)
            : base(logger)
        {
            // The cached output values below are assigned after this call, so they take precedence
            // over anything Initialize puts in the same fields.
            Initialize();

            // initialize all the cached output values
            m_cachedWavenumber = PULSE_RATE_MAX;
            m_cachedBandwidth = Bandwidth.Narrowband;
            m_cachedEmitMode = EmitMode.CW;
        }

        /// <inheritdoc/>
        public override bool IsConnected => m_isConnected;

        /// <summary>
        /// Sets the busy flag on the caller's thread before the worker starts, so IsBusy is already
        /// true when this returns. The worker sleeps durationInMS, runs the action (null is
        /// allowed, as StartSweep passes), then clears the flag.
        /// </summary>
        private void SimulateActionAsync(Action action, int durationInMS = 1000)
        {
            m_isBusy = true;

            new Thread(() =>
            {
                LogLine("Laser simulating async action.");
                Thread.Sleep(durationInMS);
                action?.Invoke();
                m_isBusy = false;
            }).Start();
        }

        /// <inheritdoc/>
        protected override bool VerifyAlive() => true;

        /// <inheritdoc/>
        /// <remarks>
        /// For this simulator, IsConnected will always return True.
        /// </remarks>
        public override void Connect(IPAddress ipAddress, int port)
        {
            // Address and port are ignored; only the flag behind IsConnected changes.
            m_isConnected = true;
            return;
        }

        /// <inheritdoc/>
        /// <remarks>
        /// For this simulator, IsConnected will always return True.
        /// </remarks>
        public override void Connect(string ipAddress, int port)
        {
            m_isConnected = true;
            return;
        }

        /// <inheritdoc/>
        /// <remarks>
        /// For this simulator, IsConnected will always return False.
        /// </remarks>
        public override void Disconnect()
        {
            // Only clears the flag behind IsConnected; nothing else is reset.
            m_isConnected = false;
            return;
        }

        /// <inheritdoc/>
        public override void Reconnect()
        {
            // Leaves the connection flag as it is.
            return;
        }

        /// <inheritdoc/>
        public override string GetIdentity()
        {
            LogLine("CarminaSim: Getting Identity");
            return "Carmina Simulator";
        }

        /// <inheritdoc/>
        protected override void KeepAlive()
        { }

        /// <inheritdoc/>
        /// <remarks>
        /// Carmina simulator doesn't have a keep alive functionality, so this method doesn't do anything and
        /// always returns the same value. Overriden from base to explicitly specify *no* operation is to occur.
        /// </remarks>
        public override double GetKeepAliveIntervalMS(int rxTimeoutMS = 5000)
        {
            // Returns -1.0 whatever rxTimeoutMS is.
            return -1.0;
        }

        /// <inheritdoc/>
        public override EmitMode GetEmitMode()
        {
            LogLine("CarminaSim: Getting Emit Mode");
            return m_cachedEmitMode;
        }

        /// <inheritdoc/>
        public override Bandwidth GetBandwidth()
        {
            // Unlike the other getters, this one logs only when DoLogTxRx is set.
            if (DoLogTxRx)
            {
                LogLine("CarminaSim: Getting Bandwidth");
            }
            return m_cachedBandwidth;
        }

        /// <inheritdoc/>
        public override OutputUnit GetOutputUnit()
        {
            LogLine("CarminaSim: Getting Output Units");

            return m_outputUnit;
        }

        /// <inheritdoc/>
        public override void SetOutputUnit(OutputUnit outputUnit)
        {
            LogLine("CarminaSim: Getting Output Units");
            m_outputUnit = outputUnit;
        }

        /// <inheritdoc/>
        public override double GetWavenumber()
        {
            LogLine("CarminaSim: Getting Wavenumber");

            return m_cachedWavenumber;
        }

        /// <inheritdoc/>
        protected override void SetOutputValues(double wavenumber, Bandwidth bandwidth, EmitMode emitMode)
        {
            // check support for all desired states.
            if (!SupportedBandwidths.Contains(bandwidth))
            {
                // Both checks throw before anything is scheduled, so a rejected request leaves the
                // cached values and the busy flag untouched.
                throw LogAndCreateException($"Bandwidth, {bandwidth}, not supported by Carmina");
            }

            if (!SupportedEmitModes.Contains(emitMode))
            {
                throw LogAndCreateException($"Emission type, {emitMode}, not supported by Carmina");
            }

            LogLine("CarminaSim: Setting Output Values");

            // apply configuration to the system.
            Action act = () =>
            {
                m_cachedWavenumber = wavenumber;
                m_cachedBandwidth = bandwidth;
                m_cachedEmitMode = emitMode;
            };

            // All three values change together 3000 ms later. Until then the getters and
            // GetOutputValues still return the previous values while IsBusy is true.
            SimulateActionAsync(act, 3000);
        }

        /// <inheritdoc/>
        protected override void GetOutputValues(out double wavenumber, out Bandwidth bandwidth, out EmitMode emitMode)
        {
            // Reads the cached fields directly, without logging or waiting, so it yields the old
            // values while a SetOutputValues call is still pending.
            wavenumber = m_cachedWavenumber;
            bandwidth = m_cachedBandwidth;
            emitMode = m_cachedEmitMode;
        }

        /// <inheritdoc/>
        public override bool GetIsShutterOpen()
        {
            LogLine("CarminaSim: Getting Shutter State");

            return m_isShutterOpen;
        }

        /// <inheritdoc/>
        public override void SetIsShutterOpen(bool doOpenShutter)
        {
            LogLine("CarminaSim: Setting Shutter State");

            Action act = () =>
            {
                m_isShutterOpen = doOpenShutter;
            };

            // The shutter state changes one second after the call, and IsBusy is true until it
            // does.
            SimulateActionAsync(act, 1000);
        }

        /// <inheritdoc/>
        public override bool GetIsStandingby()
        {
            LogLine("CarminaSim: Getting Standby State");

            return m_isStandingBy;
        }

        /// <inheritdoc/>
        public override void SetStandbyState(bool doStandby)
        {
            LogLine("CarminaSim: Setting Standby State");
            m_isStandingBy = doStandby;
            // Only leaving standby restarts the warm-up clock; entering standby leaves the last
            // start time in place.
            if (!doStandby)
            {
                // while standing by, no need to keep track of system warm-up time.
                m_warmupStartTime = DateTime.Now;
            }
        }

        /// <inheritdoc/>
        public override TimeSpan GetWarmupTime()
        {
            // Example: standby was left 20 s ago, so 60 s − 20 s = 40 s remains. After 75 s the
            // result is −15 s, which is clamped to zero below.
            TimeSpan warmupTime = DateTime.Now - m_warmupStartTime;

            TimeSpan timeRemaining = m_warmupDuration - warmupTime;

            if (timeRemaining < TimeSpan.Zero)
            {
                timeRemaining = TimeSpan.Zero;
            }
            return (timeRemaining);
        }

        /// <inheritdoc/>
        public override bool IsBusy()
        {
            LogLine("CarminaSim: Checking Is Busy");
            return m_isBusy;
        }

        /// <inheritdoc/>
        public override IEnumerable<BusyStatus> GetBusyStates()
        {
            LogLine("CarminaSim: Getting Busy States");
            // The simulator never reports busy reasons or errors; the three getters here return
            // empty sequences.
            return Enumerable.Empty<BusyStatus>();
        }

        /// <inheritdoc/>
        public override IEnumerable<DeviceError> GetDeviceErrors()
        {
            LogLine("CarminaSim: Getting Device Errors");
            return Enumerable.Empty<DeviceError>();
        }

        /// <inheritdoc/>
        public override IEnumerable<TuningError> GetTuningErrors()
        {
            LogLine("CarminaSim: Getting Tuning Errors");
            return Enumerable.Empty<TuningError>();
        }

        /// <inheritdoc/>
        public override bool IsSweeping()
        {
            LogLine("CarminaSim: Checking Is Sweeping");
            // Returns false even while a simulated sweep is running; that sweep shows only through
            // IsBusy.
            return false;
        }

        /// <inheritdoc/>
        public override void StartSweep()
        {
            LogLine("CarminaSim: Starting Sweep");

            // expected duration for the sweep.
            int durMS = m_sweepRateInWNPerSec > 0 ? (int)((Math.Abs(m_sweepEndInWN - m_sweepStartInWN) * 1000.0 / m_sweepRateInWNPerSec) + 0.5) : 0;
            // Example: start 1000, end 1500, rate 100 gives |500| × 1000 / 100 = 5000 ms, with
            // +0.5 rounding to the nearest millisecond. A rate of zero or less gives 0 ms, so busy
            // clears almost at once. No action is passed, so a sweep changes none of the cached
            // output values.
            SimulateActionAsync(null, durMS);
        }

        /// <inheritdoc/>
        public override void StopSweep()
        {
            LogLine("CarminaSim: Stopping Sweep");

            // Only clears the flag; the worker thread from StartSweep keeps sleeping and clears
            // the flag again when its duration ends.
            m_isBusy = false;
        }

        /// <inheritdoc/>
        public override void ConfigureSweep(int startWN, int endWN, int wnPerSec, int wnInterval)
        {
            LogLine("CarminaSim: Configuring Sweep");

            // Stored as given, with no range checks; start may exceed end because StartSweep uses
            // the absolute difference.
            m_sweepStartInWN = startWN;
            m_sweepEndInWN = endWN;
            m_sweepRateInWNPerSec = wnPerSec;
            m_sweepIntervalInWN = wnInterval;
        }

        /// <inheritdoc/>
        public override void GetSweepParameters(out int startWN, out int endWN, out int wnPerSec, out int wnInterval)
        {
            LogLine("CarminaSim: Getting Sweep Parameters");

            startWN = m_sweepStartInWN;
            endWN = m_sweepEndInWN;
            wnPerSec = m_sweepRateInWNPerSec;
            wnInterval = m_sweepIntervalInWN;
        }
    }
}
