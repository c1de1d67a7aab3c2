/*
 * Controls a Firefly IR laser over a network link as one IRLaserCtrl implementation, and also
 * offers wavelength tuning and continuous sweeps through ILaserSweepable2. RunConnect reads the
 * nested Configuration from the laser config file, creates the Firefly link object and pings it.
 * Later operations use that shared firefly field, and many of them take lock(this) and throw
 * unless IsConnected() is true. Startup waits for the temperature to stabilize before switching
 * the diode on, shutdown switches the diode off, and Disconnect stops and shuts down the laser
 * before dropping the link. Pulse-rate calibration maps a requested frequency to a configured
 * Q-switch calibration index and reports that entry's range center back. Tuning and sweeping poll
 * device status in short sleep loops against deadlines, and their callback forms rerun the
 * synchronous code on a thread-pool thread.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using CallCenter.Utilities;

namespace Lorvovia.IRLaserCtrl
{
    /// <summary>
    /// M2 Firefly Laser controller class, for M2 IR lasers.
    /// </summary>
    public class IRLaserCtrlM2Firefly : IRLaserCtrl, ILaserSweepable2
    {
        /// <summary>
        /// Link object to the device. It is null until RunConnect succeeds, and null again after
        /// Disconnect or a failed connect; IsConnected() treats null as disconnected. SetParameter
        /// and GetParameter use it directly, so they need a successful connect first.
        /// </summary>
        private Firefly firefly = null;
        /// <summary>
        /// Settings cast from the laser config file in RunConnect. The Q-switch calibration
        /// lookups, SupportsParameter and the sweep offsets all read it, so they need RunConnect to
        /// have run first.
        /// </summary>
        private Configuration config;

        /// <summary>
        /// Nothing is set up here; the link and configuration are created by RunConnect.
        /// </summary>
        public IRLaserCtrlM2Firefly() { }

        // Private helper functions
        //

        protected override bool IdleLaser()
        {
            // Idling calls Shutdown(). The result is always true, so a failure surfaces as an
            // exception rather than as false.
            LogLine("++IdleLaser--", "IdleLaser", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 204);
            Shutdown();
            return true;
        }

        protected override bool ActivateLaser()
        {
            // Activating calls Startup(). The return value is always true, and failures propagate
            // as exceptions.
            LogLine("++ActivateLaser--", "ActivateLaser", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 210);
            Startup();
            return true;
        }

        /// <summary>
        /// Queries the device on every read. Power, the other numeric output and the interlock
        /// state are discarded. The result is true only for the On state, so every other diode
        /// state counts as off.
        /// </summary>
        private bool IsDiodeOn
        {
            get
            {
                Firefly.LaserDiodeStatus lds;
                Firefly.InterlockStatus ils;
                double power, ttt;

                firefly.DiodeStatus(out lds, out power, out ttt, out ils);
                // Min threshold is same as "ON" threshold, just check for diode "ON" status.
                return (Firefly.LaserDiodeStatus.On == lds);
            }
        }

        /// <summary>
        /// Turns the diode on and blocks until the device reports it On. If the interlock reads
        /// Removed, it first sends an interlock reset and polls every 250 ms for up to 5 seconds
        /// until the interlock reads OK; any other interlock state keeps polling until that
        /// deadline. It then polls the diode every 50 ms until it is On, or throws TimeoutException
        /// once DefaultTimeout has passed. Every failure, including no connection, is logged and
        /// rethrown wrapped, so callers see one error with the cause inside.
        /// </summary>
        private void DiodeStart()
        {
            try {
                LogLine("++DiodeStart()++", "DiodeStart", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 233);

                // lock(this) is re-entrant for the same thread, so the IsConnected() call below
                // does not deadlock, and neither do callers such as RunStartup that already hold
                // the lock.
                lock (this) {
                    if (!IsConnected()) {
                        throw new Exception("No connection.");
                    }

                    Firefly.LaserDiodeStatus lds;
                    Firefly.InterlockStatus ils;
                    double power, ttt;

                    // Initial status read; its interlock value decides whether a reset is needed
                    // before switching on.
                    firefly.DiodeStatus(out lds, out power, out ttt, out ils);
                    // First if interlock has been removed, we need to do interlock reset
                    if (Firefly.InterlockStatus.Removed == ils) {
                        firefly.InterlockReset();
                        DateTime tout = DateTime.Now + TimeSpan.FromSeconds(5);
                        // The first test uses the status read before the reset, so the loop always
                        // sleeps and re-reads at least once. For example, with the reset sent at 0
                        // s, the status is polled at about 0.25 s, 0.5 s and so on, until it is OK
                        // or 5 s have passed.
                        while (Firefly.InterlockStatus.OK != ils) {
                            if (DateTime.Now > tout) {
                                throw new Exception("Interlock could not be reset.");
                            }

                            Thread.Sleep(TimeSpan.FromMilliseconds(250));
                            firefly.DiodeStatus(out lds, out power, out ttt, out ils);
                        }
                    }
                    
                    // This only requests switch-on; the loop below confirms the state change.
                    firefly.DiodeControl(true);

                    // DefaultTimeout comes from the base class and also bounds the tuning wait in
                    // ASyncSetWavelength.
                    DateTime timeout = DateTime.Now + DefaultTimeout;

                    while (true) {
                        firefly.DiodeStatus(out lds, out power, out ttt, out ils);

                        if (Firefly.LaserDiodeStatus.On == lds) {
                            break;
                        }
                        // The On check comes before the deadline check, so a diode that turns on
                        // right at the deadline still counts as success.
                        if (DateTime.Now > timeout) {
                            throw new TimeoutException();
                        }

                        Thread.Sleep(TimeSpan.FromMilliseconds(50));
                    }

                    LogLine("--DiodeStart:ok--", "DiodeStart", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 300);
                }
            } catch(Exception e) {
                LogLine(string.Format("--DiodeStart:fail-- : {0}", e.Message), "DiodeStart", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 305);
                throw new Exception("Error starting laser.", e);
            }
        }

        /// <summary>
        /// Sends the diode-off command and returns without polling for confirmation, unlike
        /// DiodeStart. Failures, including no connection, are logged and rethrown wrapped.
        /// </summary>
        private void DiodeStop()
        {
            try {
                LogLine("++DiodeStop()++", "DiodeStop", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 314);

                lock (this) {
                    if (!IsConnected()) {
                        throw new Exception("No connection.");
                    }

                    firefly.DiodeControl(false);

                    LogLine("--DiodeStop:ok--", "DiodeStop", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 325);
                }
            } catch(Exception e) {
                LogLine(string.Format("--DiodeStop:fail-- : {0}", e.Message), "DiodeStop", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 330);
                throw new Exception("Error starting laser diode.", e);
            }
        }

        /// <summary>
        /// Sends the calibration index straight to the device without checking it against
        /// config.QSwitchCal.
        /// </summary>
        private void SetQSwitchCalByIndex(int index)
        {
            firefly.PulseWidthCalibration(index);
        }

        /// <summary>
        /// Chains the frequency-to-index lookup with SetQSwitchCalByIndex, so some configured
        /// calibration is applied even when no range holds the frequency.
        /// </summary>
        private void SetQSwitchCalByPulseFreq(double pulseFreq_kHz)
        {
            SetQSwitchCalByIndex(GetQSwitchCalIndex(pulseFreq_kHz));
        }

        /// <summary>
        /// Returns the range of the calibration whose Index is closest to the given index, so a
        /// device index missing from the config still maps to a neighbour. OrderBy is stable, so
        /// ties keep config order. For example, with indexes 1, 3 and 5 and a request for 4,
        /// entries 3 and 5 are both 1 away and 3 wins. First() throws InvalidOperationException
        /// when QSwitchCal is empty.
        /// </summary>
        private Range GetQSwitchCalRange(int index)
        {
            return (from q in
                                (from q in config.QSwitchCal
                                 orderby Math.Abs(q.Index - index)
                                 select q)
                            select q.Range_kHz).First();
        }

        /// <param name="pulseFreq_kHz">in kHz</param>
        private int GetQSwitchCalIndex(double pulseFreq_kHz)
        {
            // Orders calibrations by how far each Range_kHz.Center lies from the requested
            // frequency. The query is lazy, so FirstOrDefault and First each sort it again.
            var calSortedByClosest = from q in config.QSwitchCal
                                     orderby Math.Abs(q.Range_kHz.Center - pulseFreq_kHz)
                                     select q;

            // Prefers the nearest-centered entry whose range Contains the frequency, and otherwise
            // takes the nearest center anyway. For example, with centers 15 and 29 kHz, a 19 kHz
            // request contained only by the second range selects that range, even though 15 is
            // nearer. A 50 kHz request contained by neither selects the 29 kHz entry. An empty
            // list throws from First().
            var cal = calSortedByClosest.FirstOrDefault(q => q.Range_kHz.Contains(pulseFreq_kHz)) ?? calSortedByClosest.First();

            return cal.Index;
        }

        /// <summary>
        /// Blocks until the beam stops reporting Tuning.Pending, polling every 50 ms. It throws if
        /// the deadline passes or the final state is Error. The deadline is set before
        /// TestAndReconnect, so time spent in that call counts against the timeout. Every failure,
        /// including the TimeoutException, reaches the caller wrapped in a plain Exception.
        /// </summary>
        private void WaitLaserIsTuned(Firefly.Beam beam, TimeSpan timeout, System.Threading.EventWaitHandle _cxEvent = null)
        {
            try
            {
                DateTime tout = DateTime.Now + timeout;

                LogLine("firefly.TestAndReconnect()", "WaitLaserIsTuned", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 363);
                firefly.TestAndReconnect();

                double wavenum;
                Firefly.Tuning ts;
                firefly.WavelengthStatus(beam, out wavenum, out ts);
                LogLine(string.Format("firefly.WavelengthStatus({0}, {1}, {2})", beam, wavenum, ts), "WaitLaserIsTuned", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 367);

                // A first reading that is neither Pending nor Error returns at once, without
                // sleeping.
                while (Firefly.Tuning.Pending == ts) {
                    if (DateTime.Now > tout)
                        throw new TimeoutException();

                    Thread.Sleep(TimeSpan.FromMilliseconds(50));
                    firefly.WavelengthStatus(beam, out wavenum, out ts);
                    LogLine(string.Format("firefly.WavelengthStatus({0}, {1}, {2})", beam, wavenum, ts), "WaitLaserIsTuned", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 379);
                }

                if (Firefly.Tuning.Error == ts) {
                    throw new Exception("Firefly is reporting an error condition.");
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error waiting for laser to tune.", e);
            }
        }

        /// <summary>
        /// Polls the temperature channels until none reports OutOfTolerance, the cancel handle is
        /// signalled, or the timeout passes; a timeout throws TimeoutException. Cancellation
        /// returns normally, so callers must test the handle afterwards, as RunStartup does. A null
        /// handle is replaced by one that is never signalled, which turns WaitOne into a plain 100
        /// ms pause between polls.
        /// </summary>
        private void WaitLaserTemperatureStabilized(TimeSpan timeout, WaitHandle cxEvt)
        {
            cxEvt = cxEvt ?? new ManualResetEvent(false);

            DateTime tout = DateTime.Now + timeout;

            // The order of the two tests matters. Temperatures are read first, so a stable laser
            // returns without any wait, and the 100 ms WaitOne runs only while some channel is out
            // of tolerance.
            while (
                firefly.TemperatureStatus().Any(t => (t.status == Firefly.ChannelStatus.Status.OutOfTolerance)) &&
                (!cxEvt.WaitOne(TimeSpan.FromMilliseconds(100))))
            {
                // The deadline is checked only after a full 100 ms wait and a status read, so the
                // timeout can overrun by about one poll.
                if (DateTime.Now > tout)
                {
                    throw new System.TimeoutException("IR Laser temperature did not stabilize.");
                }
            }
        }

        // LockableMDev overrides
        //
        public override ConfigFileLaser.LaserType LaserType 
        { 
            // Reports the config-file laser type that this controller handles.
            get { return ConfigFileLaser.LaserType.M2_FIREFLY; }
        }

        /// <summary>
        /// Wraps each base stage in a LaserStageSweepable numbered from 1, so the first stage gets
        /// 1 and the second gets 2. A new array is built on every read; Sweep uses element 0 of it.
        /// </summary>
        public override LaserStage[] ActiveLaserStages
        {
            get
            {
                LaserStageSweepable[] stages = base
                    .ActiveLaserStages
                    .Select((stage, i) => new LaserStageSweepable(stage, i + 1))
                    .ToArray();

                return stages;
            }
        }

        // LockableMDev overrides
        //
        protected override void RunConnect()
        {
            // Builds the link under the lock in this order: cast the config, create the Firefly
            // object, connect to the configured address and port, start the link from the local
            // address, then ping. If any step fails, the partial connection is undone so that
            // IsConnected() stays false.
            lock (this)
            {
                try
                {
                    LogLine("++Connect()++", "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 441);

                    // The as-cast yields null both for a missing laser entry and for one of
                    // another laser type; either case is reported as a missing configuration.
                    config = m_fileLaserConfig.Laser as Configuration;
                    if (config == null)
                    {
                        throw new Exception("No M2 Firefly laser configuration was located.");
                    }

                    firefly = new Firefly(this);

                    LogLine(string.Format("firefly.Connect({0}, {1})", config.IPAddress, config.Port), "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 452);
                    firefly.Connect(config.IPAddress, config.Port);
                    // LocalIP is null when the LocalIPAddress setting is absent or unparsable, and
                    // then Firefly.GetLocalIPAddress() supplies the address. The fallback is
                    // evaluated separately for the log line and for the call.
                    LogLine(string.Format("firefly.StartLink({0})", config.LocalIP ?? Firefly.GetLocalIPAddress()), "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 455);
                    firefly.StartLink(config.LocalIP ?? Firefly.GetLocalIPAddress());

                    LogLine(string.Format("firefly.Ping({0})", "TestyTestTEST"), "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 458);
                    // The ping round trip confirms the device answers before the connection is
                    // treated as good.
                    firefly.Ping("TestyTestTEST");

                    LogLine("--Connect:ok--", "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 461);
                }
                catch (Exception e)
                {
                    // Cleanup errors are swallowed so that the original connect error is the one
                    // rethrown. firefly is cleared in finally either way.
                    try
                    {
	                    if ((firefly != null) && firefly.IsConnected)
	                    {
	                        LogLine("firefly.Disconnect()", "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 469);
	                        firefly.Disconnect();
	                    }
                    } catch { }
                    finally
                    {
                        firefly = null;
                    }

                    LogLine(e, "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 481);
                    LogLine("--Connect:fail--", "RunConnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 482);
                    throw new Exception("Error connecting to laser.", e);
                }
            }
        }

        // LockableMDev overrides
        //
        public override void Disconnect()
        {
            // Stops and shuts down the laser before closing the link, all under the lock, so the
            // diode is switched off while the connection is still open. If any step fails, firefly
            // stays set, and the error is logged and rethrown wrapped.
            lock (this)
            {
                try
                {
                    LogLine("++Disconnect()++", "Disconnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 494);

	                StopLaser();
	                Shutdown();

	                LogLine("firefly.Disconnect()", "Disconnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 499);
	                firefly.Disconnect();
                    firefly = null;

                    LogLine("--Disconnect:ok--", "Disconnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 503);
                }
                catch (Exception e)
                {
                    LogLine(e, "Disconnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 507);
                    LogLine("--Disconnect:fail--", "Disconnect", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 508);
                    throw new Exception("Error disconnecting from laser.", e);
                }
            }
        }

        // LockableMDev overrides
        //
        public override bool IsConnected()
        {
            // Connected means the link object exists and reports itself connected. The lock keeps
            // this check consistent with RunConnect and Disconnect, which replace the field under
            // the same lock.
            lock (this) { return ((firefly != null) && firefly.IsConnected); }
        }

        // LockableMDev overrides
        //
        public override bool TestConnection()
        {
            // Returns false without contacting the device when there is no link. Otherwise a ping
            // failure is logged and rethrown, so a live but unresponsive link raises an exception
            // instead of returning false.
            try
            {
                LogLine("++TestConnection()++", "TestConnection", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 525);

                if (IsConnected())
                {
                    LogLine(string.Format("firefly.Ping({0})", "TestyTestTEST"), "TestConnection", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 529);
                    firefly.Ping("TestyTestTEST");

                    LogLine("--TestConnection:ok--", "TestConnection", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 532);
                    return true;
                }
                else
                {
                    LogLine("--TestConnection:fail--", "TestConnection", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 536);
                    return false;
                }
            }
            catch (Exception e)
            {
                LogLine(e, "TestConnection", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 541);
                throw e;
            }
        }

        // LockableMDev overrides
        //
        protected override void RunStartup(EventWaitHandle cxEvent = null)
        {
            // A null cancel handle becomes one that is never set, so the temperature wait and the
            // cancel check below need no null tests. The lock is held for the whole temperature
            // wait, so other locked calls on this controller block until it ends.
            try
            {
                LogLine("++Startup()++", "RunStartup", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 550);

                cxEvent = cxEvent ?? new ManualResetEvent(false);

                // Start up, but wait for temp stabilization first...
                lock (this)
                {
                    if (!IsConnected())
                    {
                        throw new Exception("No connection.");
                    }

                    // Returns early, without error, if cxEvent is signalled. After 10 minutes it
                    // throws TimeoutException, which the catch below wraps.
                    WaitLaserTemperatureStabilized(TimeSpan.FromMinutes(10), cxEvent);

                    // Skip the diode start if we're canceling
                    if (!cxEvent.WaitOne(0))
                        DiodeStart();

                    // A cancelled startup still logs success and returns normally, with the diode
                    // left as it was.
                    LogLine("--Startup:ok--", "RunStartup", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 570);
                }
            }
            catch (Exception e)
            {
                LogLine(string.Format("--Startup:fail-- : {0}", e.Message), "RunStartup", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 575);
                throw new Exception("Error starting up laser.", e);
            }
        }

        // LockableMDev overrides
        //
        protected override void RunShutdown()
        {
            // Switches the diode off through DiodeStop. An unconnected laser is reported as an
            // error, not ignored, and every failure is logged and wrapped.
            try
            {
                LogLine("++Shutdown()++", "RunShutdown", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 584);
                lock (this)
                {
                    if (!IsConnected()) { throw new Exception("No connection."); }

                    DiodeStop();

                    LogLine("--Shutdown:ok--", "RunShutdown", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 595);
                }
            }
            catch (Exception e)
            {
                LogLine(string.Format("--Shutdown:fail-- : {0}", e.Message), "RunShutdown", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 600);
                throw new Exception("Error shutting down laser.", e);
            }
        }

        /// <summary>
        /// Turns the diode on only when it is not already on, so repeated starts skip the interlock
        /// and polling sequence in DiodeStart. Unlike RunStartup, it does not wait for temperature
        /// stabilization.
        /// </summary>
        protected override void RunStartLaser()
        {
            try
            {
                LogLine("++StartLaser()++", "RunStartLaser", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 609);
                lock (this)
                {
                    if (!IsConnected())
                    {
                        throw new Exception("No connection.");
                    }

                    if (!IsDiodeOn)
                    {
                        DiodeStart();
                    }

                    LogLine("--StartLaser:ok--", "RunStartLaser", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 623);
                }
            }
            catch (Exception e)
            {
                LogLine(string.Format("--StartLaser:fail-- : {0}", e.Message), "RunStartLaser", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 628);
                throw new Exception("Error starting laser.", e);
            }
        }

        /// <summary>
        /// Sends nothing to the device; the diode is switched off only through RunShutdown, via
        /// DiodeStop.
        /// </summary>
        protected override void RunStopLaser()
        {
        }

        /// <summary>
        /// Pulse-rate calibration is offered only when the configuration lists at least one
        /// Q-switch calibration, which also keeps the First() calls in the lookups from throwing.
        /// Sweep speed is reported as unsupported, and every other parameter defers to the base
        /// class.
        /// </summary>
        public override bool SupportsParameter(Parameter param)
        {
            switch (param)
            {
                case Parameter.PULSE_RATE_CALIBRATION:
                    return (
                        (config.QSwitchCal != null) &&
                        (config.QSwitchCal.Length > 0));

                case Parameter.SWEEP_SPEED:
                    return false;

                default:
                    return base.SupportsParameter(param);
            }
        }

        /// <summary>
        /// Only pulse-rate calibration is overridden here. Its limits are fixed constants, not
        /// derived from the configured calibration ranges.
        /// </summary>
        public override void GetParameterLimits(
            Parameter param, out double min, out double max)
        {
            if (param == Parameter.PULSE_RATE_CALIBRATION)
            {
                // We always allow any data entry, but let the set select the closest
                min = 0;
                max = 5000000;
            }
            else
            {
                base.GetParameterLimits(param, out min, out max);
            }
        }

        /// <summary>
        /// For pulse-rate calibration, converts the value to double, picks an index with
        /// GetQSwitchCalIndex and applies it. It returns the center of that index's range as the
        /// value now in effect. For example, with centers 15 and 29 kHz, unique indexes and no
        /// containing range, a request for 25 applies the 29 kHz entry and returns 29.
        /// </summary>
        public override TArg SetParameter<TArg>(Parameter param, TArg value)
        {
            if (param == Parameter.PULSE_RATE_CALIBRATION)
            {
                var index = GetQSwitchCalIndex(System.Convert.ToDouble(value));
                firefly.PulseWidthCalibration(index);

                var range = GetQSwitchCalRange(index);

                // The boxing and unboxing mean TArg must be double. Any other type argument throws
                // InvalidCastException here, after the calibration has already been sent to the
                // device.
                return (TArg)(object)range.Center;
            }
            else
            {
                return base.SetParameter(param, value);
            }
        }

        public override object GetParameter(Parameter param)
        {
            if (param == Parameter.PULSE_RATE_CALIBRATION)
            {
                // Reads the index currently set on the device and reports the center of the
                // closest configured calibration range, which matches what SetParameter returns.
                var index = firefly.QCalibration;
                var range = GetQSwitchCalRange(index);

                return range.Center;
            }
            else
            {
                return base.GetParameter(param);
            }
        }

        /// <summary>
        /// Always reports external triggering; the device is not queried.
        /// </summary>
        public override EmitMode GetEmitMode()
        {
            try
            {
                return EmitMode.ExternalTrig;
            }
            catch (Exception e)
            {
                LogLine(e, "GetEmitMode", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 733);
                LogLine("--GetEmitMode:fail--", "GetEmitMode", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 734);
                throw new Exception("Failed to determine laser emit mode.", e);
            }
        }

        /// <summary>
        /// Yields internal pulse and then external trigger, in that order, lazily on each
        /// enumeration.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<EmitMode> SupportedEmitModes
        {
            get
            {
                yield return EmitMode.InternalPulse;
                yield return EmitMode.ExternalTrig;
            }
        }

        /// <summary>
        /// Despite the name, this blocks. It sends the idler beam to the target wavenumber, waits
        /// for tuning to start, then waits up to DefaultTimeout for it to finish. Only then does it
        /// raise the wavelength-updated event. All failures are logged and rethrown wrapped.
        /// </summary>
        public override void ASyncSetWavelength(double invCm, DGMode dgMode, int m12)
        {
            try
            {
                LogLine("++ASyncSetWavelength()++", "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 751);
                lock (this)
                {
                    if (!IsConnected())
                    {
                        throw new Exception("No connection.");
                    }

                    LogLine("<Note: we currently only support Idler>", "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 760);
                    var beam = Firefly.Beam.Idler;

                    LogLine("firefly.TestAndReconnect", "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 763);
                    firefly.TestAndReconnect();

                    LogLine(string.Format("firefly.GoToWavelength({0}, {1})", invCm, beam), "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 766);
                    firefly.GoToWavelength(invCm, beam);

                    // Wait for GoToWavelength() command to begin processing..
                    var t0 = DateTime.Now + TimeSpan.FromSeconds(2);
                    // Gives the device up to 2 seconds to leave its previous state, so that
                    // WaitLaserIsTuned does not read a stale non-Pending status and return at
                    // once. The loop ends early when tuning is Pending or the reading is already
                    // within 0.9 of the target. For a target of 2000, a reading of 2000.5 ends it
                    // and 2001 does not. If neither happens within 2 seconds, execution simply
                    // continues.
                    while (DateTime.Now < t0)
                    {
                        Firefly.Tuning ts;
                        double wavenum;
                        firefly.WavelengthStatus(beam, out wavenum, out ts);
                        if ((ts == Firefly.Tuning.Pending) ||                             // tuning has started OR
                            (Math.Abs(invCm - wavenum) < 0.9))       // Tuning finished already! Let's get out of here
                            break;

                        Thread.Sleep(TimeSpan.FromMilliseconds(50));
                    }

                    WaitLaserIsTuned(beam, DefaultTimeout);

                    // The event carries the requested wavenumber, not the reading from the device.
                    FireWavelengthUpdatedEvent(invCm);

                    LogLine("--ASyncSetWavelength:ok--", "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 795);
                }
            }
            catch (Exception e)
            {
                LogLine(string.Format("--ASyncSetWavelength:fail-- : {0}", e.Message), "ASyncSetWavelength", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 800);
                throw new Exception("Error setting laser wavelength.", e);
            }
        }

        public override void ASyncSetWaveLengthComplete()
        {
            // Unnecessary, ASyncSetWavelength already waited for the laser to tune.
        }

        /// <summary>
        /// No fixed tuning interval is advertised, so FixedInterval returns 0 to match.
        /// </summary>
        bool ILaserSweepable2.IsFixedInterval { get { return false; } }
        double ILaserSweepable2.FixedInterval { get { return 0; } }

        /// <summary>
        /// Without a callback, tuning runs synchronously on the caller's thread. With a callback, a
        /// thread-pool work item runs the synchronous form and always calls back. It passes the
        /// wavelength read after tuning, or, if tuning failed, the wavelength read before it
        /// together with the exception.
        /// </summary>
        void ILaserSweepable2.Tune(
            double wavenumber,
            WaitHandle cxEvent,
            Action<double, Exception> callback)
        {
            if (callback == null)
            {
                ASyncSetWavelength(wavenumber);
                ASyncSetWaveLengthComplete();
            }
            else
            {
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(_ =>
                {
                    Exception err = null;
                    // Captured before tuning so that the callback still receives a wavelength if
                    // tuning throws.
                    double actualWavenum = CurrentWavelength;

                    try
                    {
                        (this as ILaserSweepable2).Tune(wavenumber, cxEvent, null);
                        actualWavenum = CurrentWavelength;
                    }
                    catch (Exception e)
                    {
                        err = e;
                    }
                    finally
                    {
                        callback(actualWavenum, err);
                    }
                })))
                {
                    // A false return from QueueUserWorkItem means nothing was queued and the
                    // callback will never run, so the caller learns of it through this exception.
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// Runs repeatCount continuous scans on the idler beam between the first and last requested
        /// points, shifted by the configured offsets. With no completeCallback, it blocks under the
        /// lock until every scan ends, cancellation is seen, or an error is thrown. With one, it
        /// reruns itself on a thread-pool thread and reports the result through the callback. A
        /// repeatCount of zero or less is rejected before either path.
        /// </summary>
        void ILaserSweepable2.Sweep(
            double wavenumStart,
            double wavenumInterval,
            int numPoints,
            double sweepRate,
            int repeatCount,
            WaitHandle cxEvent,
            Func<double, ILaserStage, bool> stageReadyCallback,
            Action<Exception> completeCallback)
        {
            if (repeatCount <= 0)
            {
                throw new NotImplementedException("Laser module does not support infinite number of sweeps.");
            }

            if (completeCallback == null)
            {
                // Synchronous blocking sweep
                try
                {
                    LogLine("++ILaserSweepable2.Sweep++", "Sweep", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 914);
                    lock (this)
                    {
                        cxEvent = cxEvent ?? new ManualResetEvent(false);

                        var beam = Firefly.Beam.Idler;

                        var first = wavenumStart;
                        // For example, start 1000, interval 2 and 51 points give last = 1000 + 50
                        // * 2 = 1100. A negative interval puts last below first, giving a
                        // descending scan.
                        var last = wavenumStart + ((numPoints - 1) * wavenumInterval);
                        var syncMode = Firefly.SyncMode.Wavelength;
                        var interval = wavenumInterval;
                        // For example, a requested rate of 250 is clamped to 100, while 40 is
                        // kept.
                        var speed = Math.Min(100, sweepRate);	// M2 Spec is max speed = 100 cm-1 / sec

                        Firefly.CVScanStartStatus status;
                        Firefly.Tuning tuningStatus;
                        double actualWavelen;
                        // Only the first active stage is passed to stageReadyCallback.
                        var stage = ActiveLaserStages[0];
                        // Direction sign. Equal endpoints, as with a single point, count as
                        // descending.
                        var sg = (first < last) ? 1.0 : -1.0;
                        // Both ends shift by their offsets in the scan direction. Ascending 1000
                        // to 1100 with start offset 5 and end offset 3 becomes 1005 to 1103, and
                        // descending 1100 to 1000 becomes 1095 to 997.
                        first += sg * config.SweepStartOffset;
                        last += sg * config.SweepEndOffset;

                        // A scan still reported as Pending is stopped first, so a new scan does
                        // not start over a running one.
                        firefly.CVScanStatus(beam, out actualWavelen, out tuningStatus);
                        if (tuningStatus == Firefly.Tuning.Pending)
                        {
                            firefly.CVScanStop();
                        }

                        // The readiness callback runs once, before the first repeat, with the
                        // unshifted start wavenumber. A false result or a pending cancel ends the
                        // sweep quietly, without scanning.
                        bool cont = ((stageReadyCallback == null) || stageReadyCallback(wavenumStart, stage));
                        if (!cont || cxEvent.WaitOne(0))
                            return;

                        for (int scan = 0; scan < repeatCount; ++scan)
                        {
                            // Every status other than Ok throws, which also abandons all remaining
                            // repeats.
                            firefly.CVScanStart(beam, first, last, syncMode, interval, speed, out status);
                            switch (status)
                            {
                                default:
                                    throw new Exception("An unknown error occurred.");
                                case Firefly.CVScanStartStatus.SpeedOutOfRange:
                                    throw new Exception("Speed out of range.");
                                case Firefly.CVScanStartStatus.TooManySyncPoints:
                                    throw new Exception("Too many sync points.");
                                case Firefly.CVScanStartStatus.ScanDirectionError:
                                    throw new Exception("Scan direction error.");
                                case Firefly.CVScanStartStatus.ScanAlreadyRunning:
                                    throw new Exception("Scan already running.");
                                case Firefly.CVScanStartStatus.Ok:
                                    // Wait for sweep to complete

                                    do
                                    {
                                        // Reads the scan status once, then repeats every 50 ms
                                        // through the cancel wait, until the scan leaves Pending
                                        // or cancellation is signalled.
                                        firefly.CVScanStatus(beam, out actualWavelen, out tuningStatus);
                                    }
                                    while ((tuningStatus == Firefly.Tuning.Pending) &&
                                            (!cxEvent.WaitOne(TimeSpan.FromMilliseconds(50))));

                                    // The scan is stopped after every repeat, finished or
                                    // cancelled, before the cancel and error checks.
                                    firefly.CVScanStop();

                                    // Cancellation ends the whole sweep, including later repeats,
                                    // without an error.
                                    if (cxEvent.WaitOne(0))
                                        return;
                                    if (Firefly.Tuning.Error == tuningStatus)
                                    {
                                        throw new Exception("Laser reported a tuning error.");
                                    }

                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Logged here and rethrown as is, not wrapped like the errors in most methods
                    // of this class.
                    LogLine(e, "Sweep", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 1005);
                    throw e;
                }
                finally
                {
                    LogLine("--ILaserSweepable2.Sweep--", "Sweep", "C:\\Builds\\Jenkins\\workspace\\AnalysisStudio_317_Release\\src\\pc\\libs\\IRLaserCtrl\\IRLaserCtrlM2Firefly.cs", 1010);
                }
            }
            else
            {
                // Asynchronous sweep
                // To make "completeCallback" work properly,
                //    Queue a workitem to call this function
                //    but avoid the final "null" completeCallback,
                //    using a private lambda function
                if (!ThreadPool.QueueUserWorkItem(new WaitCallback(_ =>
                {
                    // completeCallback always runs: with the exception from the synchronous sweep,
                    // or with null on success. A cancelled sweep also reports null.
                    Exception complete_error = null;
                    try
                    {
                        (this as ILaserSweepable2).Sweep(
                            wavenumStart, wavenumInterval, numPoints, sweepRate, repeatCount,
                            cxEvent, stageReadyCallback, null);
                    }
                    catch (Exception e)
                    {
                        complete_error = e;
                    }
                    finally
                    {
                        completeCallback(complete_error);
                    }
                })))
                {
                    // As in Tune, nothing was queued, so completeCallback will never be called.
                    throw new Exception("Insufficient system resources.");
                }
            }
        }

        /// <summary>
        /// XML-serialized settings for this laser, stored under the type name M2Firefly. Most
        /// values are kept as strings for serialization and parsed on every read by the XmlIgnore
        /// properties, so a malformed entry fails where it is used, not when the file loads.
        /// </summary>
        [System.Xml.Serialization.XmlTypeAttribute(TypeName = "M2Firefly")]
        public class Configuration : LaserConfig, INetCom
        {
            public Configuration()
            {
                // Every new configuration, including one the XML serializer creates, starts with a
                // one-minute command timeout.
                CommandTimeout = TimeSpan.FromMinutes(1);
            }

            [System.Xml.Serialization.XmlElement("IPAddress")]
            public string ipAddressStr { get; set; }
            [System.Xml.Serialization.XmlElement("Port")]
            public int Port { get; set; }

            [System.Xml.Serialization.XmlElement("LocalIPAddress")]
            public string localIPStr { get; set; }
            /// <summary>
            /// Follows the XmlSerializer Specified convention for localIPStr, so the LocalIPAddress
            /// element is written only when the string parses as an address. LocalIP uses the same
            /// test and returns null otherwise.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public bool localIPStrSpecified
            {
                get
                {
                    System.Net.IPAddress addr;
                    return ((!string.IsNullOrWhiteSpace(localIPStr)) &&
                            (System.Net.IPAddress.TryParse(localIPStr, out addr)));
                }
            }

            /// <summary>
            /// Kept as text; SweepStartOffset and SweepEndOffset parse these strings and default to
            /// 0 when blank.
            /// </summary>
            [System.Xml.Serialization.XmlElement("SweepStartOffset")]
            public string strSweepStartOffset { get; set; }
            [System.Xml.Serialization.XmlElement("SweepEndOffset")]
            public string strSweepEndOffset { get; set; }

            /// <summary>
            /// One calibration entry: a device calibration index and the pulse-frequency range it
            /// covers, read as text from the Index, Min and Max elements.
            /// </summary>
            public class QSwitchCalibration
            {
                [System.Xml.Serialization.XmlElement("Index")]
                public string strIndex { get; set; }
                [System.Xml.Serialization.XmlElement("Min")]
                public string strLimit1 { get; set; }
                [System.Xml.Serialization.XmlElement("Max")]
                public string strLimit2 { get; set; }

                [System.Xml.Serialization.XmlIgnore]
                public int Index
                {
                    get
                    {
                        try
                        {
                            // Parse errors, including a missing element, are rethrown as
                            // ArgumentOutOfRangeException with the property path as the message
                            // and the parse error inside. The controller's calibration lookups
                            // therefore fail with that type.
                            return Int32.Parse(strIndex);
                        }
                        catch (Exception e)
                        {
                            throw new ArgumentOutOfRangeException("QSwitchCalibration.Index", e);
                        }
                    }
                }

                [System.Xml.Serialization.XmlIgnore]
                public Range Range_kHz
                {
                    get
                    {
                        // Both limit strings pass through the same DataValue and are converted
                        // with the kilo prefix, so the numbers given to Range are in kHz.
                        var dv = new Lorvovia.Metric.DataValue("0 kHz", 0, Double.PositiveInfinity);

                        dv.String = strLimit1;
                        double limit1 = dv.ConvertValue(Lorvovia.Metric.Prefix.kilo);

                        dv.String = strLimit2;
                        double limit2 = dv.ConvertValue(Lorvovia.Metric.Prefix.kilo);

                        // Min becomes the first Range argument and Max the second; their order is
                        // not checked here.
                        return new Range(limit1, limit2);
                    }
                }
            }

            /// <summary>
            /// Serialized as a QSwitchCalibration element holding one Calibration element per
            /// entry. SupportsParameter treats a null array and an empty one alike, as no
            /// calibration support.
            /// </summary>
            [System.Xml.Serialization.XmlArray("QSwitchCalibration")]
            [System.Xml.Serialization.XmlArrayItem("Calibration")]
            public QSwitchCalibration[] QSwitchCal { get; set; }

            [System.Xml.Serialization.XmlIgnore]
            public System.Net.IPAddress IPAddress
            {
                get
                {
                    // Parsed on every read. A missing or malformed IPAddress element throws here,
                    // and RunConnect reports it as a connect failure.
                    return System.Net.IPAddress.Parse(ipAddressStr);
                }
                set
                {
                    ipAddressStr = value.ToString();
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public System.Net.IPAddress LocalIP
            {
                get
                {
                    // Returns null instead of throwing when the local address is absent or
                    // unparsable, which lets RunConnect fall back to Firefly.GetLocalIPAddress().
                    return localIPStrSpecified ? System.Net.IPAddress.Parse(localIPStr) : null;
                }
                set
                {
                    // Assigning null clears the string, so the element is not serialized.
                    localIPStr = (value == null) ? null : value.ToString();
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public double SweepStartOffset
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(strSweepStartOffset))
                    {
                        // Double.Parse uses the current culture, so reading a value such as 2.5
                        // depends on the machine's decimal separator. Malformed text throws when
                        // Sweep reads the offset.
                        return Double.Parse(strSweepStartOffset);
                    }
                    return 0;
                }
            }

            [System.Xml.Serialization.XmlIgnore]
            public double SweepEndOffset
            {
                get
                {
                    if (!string.IsNullOrWhiteSpace(strSweepEndOffset))
                    {
                        // Same parsing and zero default as SweepStartOffset.
                        return Double.Parse(strSweepEndOffset);
                    }
                    return 0;
                }
            }
        }
    }
}
