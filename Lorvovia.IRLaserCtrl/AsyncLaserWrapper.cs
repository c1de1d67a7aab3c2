/*
 * Adapts an IRLaserCtrl to ILaser. Queries go straight to the controller without locking, and
 * commands go through Run, which serializes them on one lock and either runs them inline or queues
 * them to the thread pool with a completion callback. Disconnect takes the same lock directly, so
 * it waits for any running command. Emission state is tracked here in a flag that StartEmit sets
 * and StopEmit and Disconnect clear. The sweepable subclass hands tuning and sweeping to a
 * controller implementing ILaserSweepable2; otherwise it steps the wavelength point by point
 * inside one serialized command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// Gives an <see cref="IRLaserCtrl"/> the <see cref="ILaser"/> face the application drives.
    /// <remarks>
    /// A call given a callback runs on a worker thread and reports its result (or its exception) through the callback;
    /// a call given no callback runs on the caller's thread and throws. The laser's commands are run one at a time.
    /// </remarks>
    /// </summary>
    public class AsyncLaserWrapper : ILaser
    {
        private readonly IRLaserCtrl m_laser;
        /// <summary>
        /// Every command run through Run, and Disconnect, holds this lock, so controller commands
        /// from different threads never overlap.
        /// </summary>
        private readonly object m_commandLock = new object();
        /// <summary>
        /// It is volatile because worker threads write it and any thread may read it through
        /// IsEmitting.
        /// </summary>
        private volatile bool m_isEmitting;

        public AsyncLaserWrapper(IRLaserCtrl laser)
        {
            m_laser = laser ?? throw new ArgumentNullException(nameof(laser));
        }

        public IRLaserCtrl LaserCtrl { get { return m_laser; } }

        /// <summary>
        /// Runs the command now when no callback is given, else on a worker thread handing the result to the callback.
        /// </summary>
        protected void Run<TResult>(Func<TResult> command, Action<TResult, Exception> callback)
        {
            // The lock is taken inside the delegate, so it is held on whichever thread runs the
            // command, the caller's or a pool thread.
            Func<TResult> serialized = () => { lock (m_commandLock) { return command(); } };
            if (callback == null)
            {
                // Without a callback the result is discarded and any exception reaches the caller.
                serialized();
                return;
            }
            if (!ThreadPool.QueueUserWorkItem(_ =>
            {
                // The result stays default when the command throws, so the callback gets, for
                // example, (0.0, ex) for a double command.
                TResult result = default(TResult);
                Exception error = null;
                try
                {
                    result = serialized();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                // The callback runs on the pool thread after the lock is released and outside the
                // try.
                callback(result, error);
            }))
            {
                // A false return means the item was not queued, so the callback would never run.
                throw new Exception("Insufficient system resources.");
            }
        }

        protected void Run(Action command, Action<Exception> callback)
        {
            // Turns a void command into one returning null and drops the result for the callback.
            // A null callback stays null, so the command still runs inline.
            Run<object>(() => { command(); return null; }, callback == null ? (Action<object, Exception>)null : (r, ex) => callback(ex));
        }

        public void Connect(Action<Exception> callback = null)
        {
            Run(() =>
            {
                // Startup follows Connect inside the same locked command, so no other command can
                // run between them.
                m_laser.Connect();
                m_laser.Startup();
            }, callback);
        }

        public void Disconnect()
        {
            // Not routed through Run, so it always runs on the caller's thread, after any running
            // command finishes.
            lock (m_commandLock)
            {
                m_laser.Disconnect();
                m_isEmitting = false;
            }
        }

        public void TestForErrors(Action<Exception> callback = null)
        {
            Run(() => m_laser.TestForErrors(), callback);
        }

        public void StartEmit(Action<Exception> callback = null)
        {
            Run(() =>
            {
                m_laser.StartLaser();
                // The flag is set once StartLaser returns, before the settle wait, so IsEmitting
                // is true during the wait. If StartLaser throws, the flag is unchanged.
                m_isEmitting = true;
                var settle = m_laser.StartEmitSettleTime;
                // Sleeping inside the command keeps the lock held, so the next command and this
                // callback both wait out the settle time.
                if (settle > TimeSpan.Zero) Thread.Sleep(settle);
            }, callback);
        }

        public void StopEmit(Action<Exception> callback = null)
        {
            Run(() =>
            {
                m_laser.StopLaser();
                m_isEmitting = false;
            }, callback);
        }

        public bool IsConnected { get { return m_laser.IsConnected(); } }

        public bool IsEmitting { get { return m_isEmitting; } }

        public Range WavenumberRange { get { return new Range(m_laser.MinWavenumber, m_laser.MaxWavenumber); } }

        public IEnumerable<ILaserStage> ActiveStages { get { return m_laser.ActiveLaserStages; } }

        public ILaserStage GetStage(double wavenumber)
        {
            // Each stage tests the wavenumber converted to its own hardware units. The first
            // active stage containing it is returned, and null means no stage does.
            return m_laser.ActiveLaserStages.FirstOrDefault(stage => stage.Contains(stage.ConvertWavenumToHardware(wavenumber)));
        }

        public double GetGainScalar(double wavenumber)
        {
            var stage = GetStage(wavenumber);
            // Outside every stage the gain is 1.0.
            return stage == null ? 1.0 : stage.GainScalar;
        }

        public IEnumerable<Parameter> SupportedParameters
        {
            // Distinct drops duplicate values from enum members that share a number. ToArray takes
            // a snapshot now instead of querying the controller on each enumeration.
            get { return Enum.GetValues(typeof(Parameter)).Cast<Parameter>().Distinct().Where(m_laser.SupportsParameter).ToArray(); }
        }

        public bool SupportsParameter(Parameter param)
        {
            return m_laser.SupportsParameter(param);
        }

        public void GetParameterLimits(Parameter param, out double min, out double max)
        {
            m_laser.GetParameterLimits(param, out min, out max);
        }

        public void GetParameterLimits(Parameter param, out double min, out double max, out double? granularity)
        {
            m_laser.GetParameterLimits(param, out min, out max, out granularity);
        }

        public Range GetParameterRange(Parameter param)
        {
            double min, max;
            m_laser.GetParameterLimits(param, out min, out max);
            return new Range(min, max);
        }

        public void SetParameter<TArg>(Parameter param, TArg value, Action<TArg, Exception> callback = null)
        {
            // Whatever the controller's SetParameter returns is passed to the callback as TArg.
            Run(() => m_laser.SetParameter(param, value), callback);
        }

        public object GetParameter(Parameter param)
        {
            return m_laser.GetParameter(param);
        }

        public IEnumerable<EmitMode> SupportedEmitModes { get { return m_laser.SupportedEmitModes; } }

        public IEnumerable<Bandwidth> SupportedBandwidths { get { return m_laser.SupportedBandwidths; } }

        public void SetWavelength(double invCm, Action<double, Exception> callback = null)
        {
            Run(() =>
            {
                m_laser.SetWavelength(invCm);
                // The callback gets the wavelength the controller reports after tuning, not invCm.
                return m_laser.GetWavelength();
            }, callback);
        }

        public void SetWavelength(double invCm, int m12, Action<double, Exception> callback = null)
        {
            Run(() =>
            {
                // Keeps the controller's current DG mode and changes only m12.
                m_laser.SetWavelength(invCm, m_laser.GetDGMode(), m12);
                return m_laser.GetWavelength();
            }, callback);
        }

        public double GetWavelength()
        {
            return m_laser.GetWavelength();
        }
    }

    /// <summary>
    /// <see cref="AsyncLaserWrapper"/> of a laser that can be swept. A laser that sweeps by itself
    /// (<see cref="ILaserSweepable2"/>) is handed the calls; any other is stepped through the sweep points.
    /// </summary>
    public class AsyncLaserWrapperSweepable : AsyncLaserWrapper, ILaserSweepable2
    {
        public AsyncLaserWrapperSweepable(IRLaserCtrl laser) : base(laser) { }

        /// <summary>
        /// Null when the controller does not implement ILaserSweepable2, and each member below
        /// checks for that.
        /// </summary>
        private ILaserSweepable2 Sweepable { get { return LaserCtrl as ILaserSweepable2; } }

        public bool IsFixedInterval { get { return Sweepable != null && Sweepable.IsFixedInterval; } }

        /// <summary>
        /// 0.0 when the controller cannot sweep itself, which matches IsFixedInterval being false.
        /// </summary>
        public double FixedInterval { get { return Sweepable != null ? Sweepable.FixedInterval : 0.0; } }

        public void Tune(double wavenumber, WaitHandle cxEvent, Action<double, Exception> callback)
        {
            if (Sweepable != null)
            {
                // Called directly rather than through Run, so the wrapper's lock does not
                // serialize it.
                Sweepable.Tune(wavenumber, cxEvent, callback);
                return;
            }
            // The fallback ignores cxEvent, and the callback gets the read-back wavelength from
            // SetWavelength.
            SetWavelength(wavenumber, callback);
        }

        public void Sweep(double wavenumStart, double wavenumInterval, int numPoints, double sweepRate,
            int repeatCount, WaitHandle cxEvent,
            Func<double, ILaserStage, bool> stageReadyCallback, Action<Exception> completeCallback)
        {
            if (Sweepable != null)
            {
                Sweepable.Sweep(wavenumStart, wavenumInterval, numPoints, sweepRate, repeatCount, cxEvent, stageReadyCallback, completeCallback);
                return;
            }
            // Only the stepped fallback refuses repeatCount <= 0, and it throws on the caller's
            // thread before anything runs.
            if (repeatCount <= 0)
            {
                throw new NotImplementedException("Laser module does not support infinite number of sweeps.");
            }
            // The whole sweep is one locked command, so other commands wait until it ends. With no
            // completeCallback it runs on the caller's thread.
            Run(() =>
            {
                for (int scan = 0; scan < repeatCount; ++scan)
                {
                    for (int i = 0; i < numPoints; ++i)
                    {
                        // Cancellation is polled without waiting before each point. Returning ends
                        // the sweep normally, so completeCallback gets no exception.
                        if (cxEvent != null && cxEvent.WaitOne(0))
                            return;
                        // Points are start + i * interval; for example, start 1000, interval 2 and
                        // 3 points give 1000, 1002, 1004 on each repeat.
                        double wavenumber = wavenumStart + i * wavenumInterval;
                        // The controller is called directly, with no wavelength read-back.
                        LaserCtrl.SetWavelength(wavenumber);
                        // A false return from stageReadyCallback stops the sweep early, also
                        // without an exception.
                        if (stageReadyCallback != null && !stageReadyCallback(wavenumber, GetStage(wavenumber)))
                            return;
                    }
                }
            }, completeCallback);
        }
    }
}
